/*
 * Maintains InStorageMode records in T_INSTORAGE_MODE through InStorageModeDAO, with one
 * connection per call. insertEntity stamps each newly added row of the first table with a serial
 * number from MaxSerialNo, padded to four digits. It then saves the whole set through the DAO's
 * updateEntity, all inside one SingleTransaction. updateEntity and deleteEntity pass the set
 * straight to the DAO, each in its own transaction. The query methods return the DAO's result,
 * cast to InStorageModeData where declared. Failures are rethrown as LogonException wrapping the
 * original exception.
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
    public class InStorageModeRules
    {
        public InStorageModeRules()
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
                InStorageModeDAO myDAO = new InStorageModeDAO(dataAccess);

                String max_id;
                // Only the first table is scanned, so rows in any other table keep whatever key
                // they have. If the set has no tables, indexing throws here and the transaction is
                // rolled back.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a key; modified, deleted and unchanged rows
                    // are left as they are.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // MaxSerialNo is called once per added row, on the same connection the
                        // transaction was begun on, so three added rows mean three calls.
                        max_id = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_INSTORAGE_MODE");
                        // PadLeft only pads and never cuts: "7" becomes "0007", while a value of
                        // four or more characters, such as "12345", stays as it is.
                        max_id = max_id.PadLeft(4, '0');

                        // The key is written into the row before any save, so the DAO receives
                        // rows whose INSTORAGEMODEID is already filled.
                        dr["INSTORAGEMODEID"] = max_id;
                    }
                }

                // The set is saved with the DAO's updateEntity, and only after every added row has
                // its key.
                myDAO.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback happens before the rethrow, so a failure on any row leaves none of this
                // set's changes committed through this transaction.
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
                InStorageModeDAO myDAO = new InStorageModeDAO(dataAccess);
                // No keys are assigned here; added rows reach the DAO with whatever
                // INSTORAGEMODEID they already carry.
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
                InStorageModeDAO myDAO = new InStorageModeDAO(dataAccess);
                // Deletions share one transaction and commit together after the DAO returns.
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
                InStorageModeDAO myDAO = new InStorageModeDAO(dataAccess);
                // The key is passed to the DAO as an object, without any type or null check here.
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
        /// 根据条件查询数据
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>DataSet</returns>
        public DataSet FindByCustom(string condition)
        {
            InStorageModeData resultDataset = new InStorageModeData();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                InStorageModeDAO myDAO = new InStorageModeDAO(dataAccess);
                // The cast needs the DAO's result to be an InStorageModeData; any other DataSet
                // type throws InvalidCastException, which is wrapped like any other error. The
                // condition string is passed through unchecked.
                resultDataset = (InStorageModeData)myDAO.FindByCustom(condition);

                return resultDataset;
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
            InStorageModeData resultDataset = new InStorageModeData();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                InStorageModeDAO myDAO = new InStorageModeDAO(dataAccess);
                // The same cast rule applies to FindAll's result.
                resultDataset = (InStorageModeData)myDAO.FindAll();

                return resultDataset;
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
        public DataSet FindZC()
        {
            InStorageModeData resultDataset = new InStorageModeData();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                InStorageModeDAO myDAO = new InStorageModeDAO(dataAccess);
                // FindZC takes no arguments; what it selects is decided by the DAO, and its result
                // is cast like the other queries.
                resultDataset = (InStorageModeData)myDAO.FindZC();

                return resultDataset;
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
