/*
 * Maintains MedicineClass records in T_MEDICINE_CLASS through MedicineClassDAO, with one
 * connection opened and closed per call. insertEntity writes a four-digit key from MaxSerialNo
 * into CLASSID for each added row of the first table. It then saves the set through the DAO's
 * updateEntity. That method and the other two write methods run inside a SingleTransaction, which
 * commits after the DAO returns and rolls back on any exception. The lookups, including
 * FindMaterialAll and GetClassIdByMedicineclass, run on an open connection without a transaction.
 * Errors are rethrown as LogonException wrapping the original exception.
 */
using System;
using Sylatro.Data;
using EntityData.His;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Common
{
    public class MedicineClassRules
    {
        public MedicineClassRules()
        {
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                MedicineClassDAO myDAO = new MedicineClassDAO(dataAccess);

                String max_id = "";

                // Only the first table of the set is walked; every row is visited, but only added
                // rows are changed.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    max_id = string.Empty;
                    // Rows that are not in the Added state keep their existing CLASSID.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // Each added row triggers its own MaxSerialNo call on the connection the
                        // transaction uses.
                        max_id = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_MEDICINE_CLASS");
                        // For example, "5" becomes "0005", and "123456" is kept in full because
                        // PadLeft never shortens a string.
                        max_id = max_id.PadLeft(4, '0');

                        // CLASSID must be set here, before the save below, because the DAO
                        // receives the rows only after this loop ends.
                        dr["CLASSID"] = max_id;
                    }
                }

                // The set is saved with the DAO's updateEntity once every added row has its
                // CLASSID.
                myDAO.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Any exception from the loop or from the save rolls back the whole transaction
                // before it is rethrown.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                MedicineClassDAO myDAO = new MedicineClassDAO(dataAccess);
                // Update assigns no keys; added rows keep whatever CLASSID the caller set.
                myDAO.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                MedicineClassDAO myDAO = new MedicineClassDAO(dataAccess);
                // All deletions in the set commit together or roll back together.
                myDAO.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicineClassDAO myDAO = new MedicineClassDAO(dataAccess);
                // The key is passed through unchanged; a missing record is handled by the DAO, not
                // here.
                return myDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicineClassDAO myDAO = new MedicineClassDAO(dataAccess);
                // The ArrayList goes to the DAO as given, with no check on its count.
                return myDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicineClassDAO myDAO = new MedicineClassDAO(dataAccess);
                // The DataSet is returned after the connection has been closed in the finally
                // block.
                return myDAO.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// FindMaterialAll follows the same read pattern as FindAll but calls the DAO's
        /// FindMaterialAll instead; there is no transaction, and errors are wrapped as
        /// LogonException.
        /// </summary>
        public DataSet FindMaterialAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicineClassDAO myDAO = new MedicineClassDAO(dataAccess);
                return myDAO.FindMaterialAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据物资科目查询科目编号
        /// </summary>
        /// <param name="medicineclass">物资科目</param>
        /// <returns>String</returns>
        public String GetClassIdByMedicineclass(String medicineclass)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try {
                MedicineClassDAO myDAO = new MedicineClassDAO(dataAccess);
                // The string comes straight from the DAO; what is returned when no class matches
                // is decided there, not in this method.
                return myDAO.GetClassIdByMedicineclass(medicineclass);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                // The connection is closed even when the lookup throws.
                dataAccess.Close();
            }
        }
    }
}
