/*
 * Exposes sickness records to callers through a SicknessDAO, with each public method running on
 * its own connection from DataAccessFactory.instance. Every method opens that connection, builds a
 * SicknessDAO over it, makes one DAO call and closes the connection in a finally block, so no
 * state is carried between calls. insertEntity, updateEntity and deleteEntity begin a
 * SingleTransaction before the DAO call and commit after it returns. insertEntity first gives each
 * newly added row a zero-padded SICKNESSID from a serial counter. Most methods rethrow failures as
 * LogonException with the original as inner exception; FindSicknessName and FindAllBySicknessName
 * throw a plain Exception instead.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls, and calls do not share a
    /// connection or a transaction.
    /// </summary>
    public class SicknessRules
    {
        /// <summary>
        /// 新增資料
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void insertEntity(DataSet entityData)
        {
            // A new data access object is made for each call and must be opened before
            // SingleTransaction.Begin is called on it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The transaction wraps the same dataAccess that both the serial-number lookup and the
            // DAO use, so the single Commit below covers both.
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // Only the first table of the DataSet is scanned. An empty table means no serial
                // number is fetched, but the DAO update still runs.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Rows in the Modified, Deleted or Unchanged state keep the SICKNESSID they
                    // already have; only new rows are numbered here.
                    if (row.RowState == DataRowState.Added)
                    {
                        // One counter value is fetched per added row. Three added rows therefore
                        // mean three GetMaxSerialNo calls on the "S_SICKNESSCODE" counter, all
                        // inside this transaction.
                        string MaxNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "S_SICKNESSCODE");

                        // PadLeft adds zeros on the left up to five characters, so "42" becomes
                        // "00042". A value already five or more long, such as "123456", is left as
                        // it is and not cut.
                        MaxNo = MaxNo.PadLeft(5, '0');
                        row["SICKNESSID"] = MaxNo;
                    }
                }

                // The whole DataSet goes to the DAO, not only the rows numbered above; what is
                // written for each row is decided by SicknessDAO.updateEntity.
                sicknessDAO.updateEntity(entityData);
                // The commit is reached only when both the numbering loop and the DAO update have
                // finished without throwing.
                transaction.Commit();
            }
            catch (Exception exception)
            {
                // The rollback runs before the rethrow. The wrapper keeps the message and passes
                // the original exception as the inner exception, so callers can still inspect it.
                transaction.Rollback();
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                // The connection is closed on both paths: after Commit on success, and after
                // Rollback and the rethrow on failure.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 資料修改
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void updateEntity(DataSet entityData)
        {
            // This follows the same open-then-begin order as insertEntity, but it assigns no IDs:
            // rows are handed over with whatever keys they already carry.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The same DAO method as in insertEntity, so new, changed and deleted rows in the
                // set are all handled there according to their RowState.
                sicknessDAO.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception exception)
            {
                // The original exception is wrapped in LogonException, and the connection is still
                // closed by the finally block.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 資料刪除
        /// </summary>
        /// <param name="entityData">entityData</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // Removal goes through the same SicknessDAO.updateEntity call used for inserts and
                // edits; which rows are affected follows from the RowState each row carries.
                sicknessDAO.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根據主鍵查詢出該條記錄
        /// </summary>
        /// <param name="strKeyValue">strKeyValue</param>
        /// <returns>sickness constant</returns>
        public DataSet FindByPrimerKey(object strKeyValue)
        {
            // This method uses no transaction, only an opened connection for the read.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The key has static type object, so the DAO overload that takes object is bound
                // at compile time, even when the caller passes a string. The finally block runs
                // Close after the result has been obtained.
                return sicknessDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根據主鍵查詢出該條記錄
        /// </summary>
        /// <param name="sicknessID">string</param>
        /// <returns>sickness constant</returns>
        public DataSet FindByPrimaryKey(string sicknessID)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // Because sicknessID is a string, this call binds to the DAO overload that takes a
                // string, which can differ from the object-keyed path used by FindByPrimerKey.
                return sicknessDAO.FindByPrimaryKey(sicknessID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 查詢出所有的數據
        /// </summary>
        /// <returns>sickness Data</returns>
        public DataSet FindAll()
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The DataSet is produced by the DAO and returned as is; the connection is closed
                // after it is obtained.
                return sicknessDAO.FindAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查詢出所有非葉子節點的數據 Sicknees
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindNoheAll()
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The choice of rows is made entirely by SicknessDAO.FindNoheAll; this layer adds
                // no filtering.
                return sicknessDAO.FindNoheAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查詢出根節點的數據
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindSome()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The result is passed straight through; the root-node selection happens in the
                // DAO.
                return sicknessDAO.FindSome();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根據條件模糊查詢 Sickness
        /// </summary>
        /// <param name="condition">string</param>
        /// <returns>Sickness DataSet</returns>
        public DataSet FindByLikeCustom(string condition)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The condition string goes to the DAO unchanged, so any escaping or wildcard
                // handling rests there.
                return sicknessDAO.FindByLikeCustom(condition);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根據parentID查詢 Sickness
        /// </summary>
        /// <param name="strKeyValue">strKeyValue</param>
        /// <returns>DataSet</returns>
        public DataSet FindByParentID(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                  EntityDAO.His.Common.SicknessDAO  sicknessDAO=new EntityDAO.His.Common.SicknessDAO (dataAccess);
                  // The parent key is typed as object and passed through unchanged, as in
                  // FindByPrimerKey.
                  return sicknessDAO.FindByParentID(strKeyValue);
             }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        
        /// <summary>
        ///根據ID查詢SicknessCode為空的 
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public bool FindChildValueIsNull(string strID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The boolean comes straight from the DAO; this layer adds no check of its own on
                // strID.
                return sicknessDAO.FindChildValueIsNull(strID);

            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根據病症拼音/國標碼/erCode/內外科名稱/科別ID
        /// 查詢Sickknass中症狀名稱
        /// 
        /// 先按病症名稱排序在按科別名稱的降序查询
        /// </summary>
        /// <param name="sickName"></param>
        /// <param name="parentID"></param>
        /// <returns></returns>
        public DataSet FindAllBySicknessNameAndParentID(string sickName,string parentID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // Both arguments go through unchanged, and the sort order described above is
                // applied in the DAO.
                return sicknessDAO.FindAllBySicknessNameAndParentID(sickName,parentID);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        
         /// <summary>
        /// function: 1.查詢icd常模檔的所有末節節點的記錄
        /// </summary>
        /// <returns></returns>
        public DataSet FindSomeIcdCaseAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // No transaction is begun, the same as the other read methods that take no
                // arguments.
                return sicknessDAO.FindSomeIcdCaseAll();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /*
     * function: 1.判斷病症名稱是否存在(true為存在;false為不存在)
     * */
        public bool FindSicknessName(string sickName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);

                // The DAO answer is returned directly: true means the name was found.
                return sicknessDAO.FindSicknessName(sickName);

            }
            catch (Exception exception)
            {
                // Unlike most methods here, this one rethrows a plain Exception carrying only the
                // message, so a caller that catches LogonException will not catch it. The original
                // exception is not attached as the inner exception.
                throw new Exception(exception.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /**
      * function:1.根據病症名稱查詢出該病症的所有相關的資訊
      * */
        public DataSet FindAllBySicknessName(string sickName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);

                return sicknessDAO.FindAllBySicknessName(sickName);
            }
            catch (Exception exception)
            {
                // As in FindSicknessName, only the message survives; the exception is not a
                // LogonException and has no inner exception.
                throw new Exception(exception.Message);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// 功能:查詢常模檔中所有根節點下的末節點資料(不重複);
        /// 按病症名稱升冪查詢
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNameByDistinct()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The distinct, name-ordered selection is done by the DAO; the result is returned
                // without change.
                return sicknessDAO.FindAllNameByDistinct();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查詢SickFile是否已加入是否引用中藥公司標準的內容，有的話，則返回true
        /// </summary>
        /// <returns></returns>
        public bool CheckChinaSickCodeIsExists(string strTableName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                // The table name is passed to the DAO as given, and the DAO's boolean answer is
                // returned unchanged.
                return sicknessDAO.CheckChinaSickCodeIsExists(strTableName);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Takes no arguments and follows the same pattern as the other reads: open a connection,
        /// make one DAO call, wrap any failure in LogonException, and close the connection in
        /// finally.
        /// </summary>
        public DataSet GetChinaSickCodeInfo()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.SicknessDAO sicknessDAO = new EntityDAO.His.Common.SicknessDAO(dataAccess);
                return sicknessDAO.GetChinaSickCodeInfo();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
