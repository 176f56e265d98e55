/*
 * Gives callers insert, update, delete and lookups on card saving-mode and payment-mode rows by
 * handing each call to CardSaveModeDAO. Every method gets an IDataAccess from
 * DataAccessFactory.instance, opens it, builds a DAO on it and closes it in finally, so the class
 * itself keeps no state between calls. The DataSet-based insert, update and delete run inside a
 * SingleTransaction that is committed on success and rolled back on error. The other methods run
 * without one. Exceptions raised inside the try blocks are rethrown as LogonException carrying the
 * original as inner exception.
 */
using System;
using System.Collections;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.CardClubManager;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.CardClubManager
{
    /// <summary>
    /// Business rules for card saving modes and payment modes. Both live in one table and are told
    /// apart by a usage value.
    /// </summary>
    public class CardSaveModeRules
    {
        /// <summary>
        /// There are no fields, so any method below can be called in any order on any instance.
        /// </summary>
        public CardSaveModeRules()
        {}
        /// <summary>
        /// 插入一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Open runs before the try block, so a failure to connect reaches the caller as the
            // provider's own exception, not as LogonException.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The transaction and the DAO share one data access object. Begin must run before the
            // DAO writes so that those writes sit between Begin and Commit.
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try 
            {
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                dao.insertEntity(entityData);
                // Commit is the last step in the try block; if the DAO throws, Commit is skipped
                // and the catch rolls back instead.
                tran.Commit();
            }
            catch (Exception ex) 
            {
                tran.Rollback();
                // Passing ex as the inner exception keeps the original type and stack trace
                // reachable for callers that catch LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally 
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="strKeyValue">主键的值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                // Lookups start no transaction. The DAO call completes before the finally block
                // closes the connection, and only then is the DataSet handed back.
                return dao.FindByPrimaryKey(strKeyValue);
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
        /// 根据复合主键查询
        /// </summary>
        /// <param name="KeyValue">复合主键的内容</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                // The cast to object makes overload resolution bind to the DAO's FindByPrimaryKey
                // that takes object, even if an ArrayList overload exists there.
                return dao.FindByPrimaryKey((object)KeyValue);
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
        /// 读取出所有使用方式
        /// </summary>
        /// <param name="usage">使用方式是：1节省方式;2付款方式</param>
        /// <returns></returns>
        public DataSet SelectAllItems(int usage)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                // usage is passed through unchecked, so values other than 1 and 2 reach the DAO as
                // they are.
                return dao.SelectAllItems(usage);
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
        /// 获得当前记录的最大序号
        /// </summary>
        /// <returns>当前记录的最大序号</returns>
        public int SelectCurrentItemsNo()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                // The DAO's value is returned unchanged, and no transaction is opened for this
                // read.
                return dao.SelectCurrentItemsNo(); ;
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
        /// 调整保存方式的使用方式
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateChanged(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {

                // The DAO decides which rows count as changed, so the caller should not call
                // AcceptChanges on the DataSet beforehand.
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                // Unlike insertEntity, no SingleTransaction is begun here, so this method issues
                // no Commit or Rollback of its own around the DAO's writes.
                dao.UpdateChanged(entityData);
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
        /// 删除一个实体
        /// </summary>
        /// <param name="MODE_NO"></param>
        public void deleteEntity(int MODE_NO)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                CardSaveModeDAO dao = new CardSaveModeDAO(dataAccess);
                // This deletes by mode number alone rather than by a DataSet. Like UpdateChanged
                // it opens no SingleTransaction, so nothing is rolled back here if the DAO fails.
                dao.deleteEntity(MODE_NO);
            }
            catch (Exception ex)
            {
                // Errors are still wrapped in LogonException even without a transaction.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
