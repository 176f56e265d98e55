/*
 * Maintains MedicineType records in T_MEDICINE_TYPE through MedicineTypeDAO, opening and closing
 * one connection per call. Both insertEntity and updateEntity first give each added row of the
 * first table a four-digit MATERIAID from MaxSerialNo, so new rows get a key whichever method the
 * caller uses. insertEntity then calls the DAO's insertEntity, and updateEntity calls its
 * updateEntity. These two and deleteEntity run in a SingleTransaction that commits after the DAO
 * returns and rolls back on any exception. Lookups run without a transaction, and every error is
 * rethrown as LogonException wrapping the original exception.
 */
using System;
using Sylatro.Data;
using EntityData.His;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using System.Data;

namespace BusinessRules.His.Common
{
    public class MedicineTypeRules
    {
        public MedicineTypeRules()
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
                MedicineTypeDAO myDAO = new MedicineTypeDAO(dataAccess);

                String max_id;
                // Only the first table's rows are examined, and only those in the Added state are
                // changed.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        // MaxSerialNo is called once per added row, on the connection the
                        // transaction was begun on.
                        max_id = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_MEDICINE_TYPE");
                        // For example, "3" becomes "0003"; a value already four or more characters
                        // long is left unchanged.
                        max_id = max_id.PadLeft(4, '0');

                        dr["MATERIAID"] = max_id;
                    }
                }

                // The insert runs only after every added row has its MATERIAID.
                myDAO.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // A failure while assigning keys or inserting rolls back the whole transaction
                // before the rethrow.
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
                MedicineTypeDAO myDAO = new MedicineTypeDAO(dataAccess);

                String max_id;
                // Key stamping is the same as in insertEntity. For example, a set with two added
                // rows and one modified row gets two new MATERIAID values, and the modified row
                // keeps its key.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        max_id = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_MEDICINE_TYPE");
                        max_id = max_id.PadLeft(4, '0');

                        dr["MATERIAID"] = max_id;
                    }
                }

                // Added rows are saved through the DAO's updateEntity here, with their new keys
                // already in place.
                myDAO.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback covers both the key assignment and the save done through this
                // transaction.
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
                MedicineTypeDAO myDAO = new MedicineTypeDAO(dataAccess);
                // Deletions share one transaction and commit only if the DAO returns normally.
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
                MedicineTypeDAO myDAO = new MedicineTypeDAO(dataAccess);
                // The key object is passed to the DAO unchanged.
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
                MedicineTypeDAO myDAO = new MedicineTypeDAO(dataAccess);
                // The ArrayList is passed through as given; its contents are not checked here.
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
                MedicineTypeDAO myDAO = new MedicineTypeDAO(dataAccess);
                // The connection is closed before the caller receives this DataSet, and any error
                // is wrapped as LogonException.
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
    }
}
