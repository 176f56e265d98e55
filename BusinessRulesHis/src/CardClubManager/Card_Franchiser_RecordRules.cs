/*
 * Wraps Card_Franchiser_RecordDAO so that each insert, update, delete or key lookup on distributor
 * records runs on a data access object opened for that call and closed in finally. The write
 * methods follow one fixed order: get and open the data access object, begin a SingleTransaction
 * on it, let the DAO write, then commit. If anything fails, they roll back and rethrow. Lookups
 * skip the transaction but wrap errors as LogonException in the same way. No fields are kept, so
 * calls need no set-up or ordering.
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
    /// Business rules for card distributor records. Write methods run in a single transaction that
    /// is rolled back on any error.
    /// </summary>
    public class Card_Franchiser_RecordRules
    {
        public Card_Franchiser_RecordRules()
        {}
        /// <summary>
        /// 插入一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Each call asks the factory for its own data access object and hands that same object
            // to both the transaction and the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            // The transaction is started before the try block, so a failure in Begin is not
            // wrapped in LogonException.
            tran.Begin();
            try 
            {
                Card_Franchiser_RecordDAO dao = new Card_Franchiser_RecordDAO(dataAccess);
                dao.insertEntity(entityData);
                // Commit is reached only if the DAO's insertEntity returns normally.
                tran.Commit();
            }
            catch (Exception ex) 
            {
                tran.Rollback();
                // The rollback runs before the rethrow, so the caller never sees a partly written
                // record.
                throw new LogonException(ex.Message, ex);
            }
            finally 
            {
                // Close runs after Commit or Rollback, never before them.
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
                Card_Franchiser_RecordDAO dao = new Card_Franchiser_RecordDAO(dataAccess);
                dao.updateEntity(entityData);
                // If the DAO's update throws, this Commit is skipped and control goes straight to
                // the Rollback below.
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
                Card_Franchiser_RecordDAO dao = new Card_Franchiser_RecordDAO(dataAccess);
                dao.deleteEntity(entityData);
                // The delete is committed only after the DAO call succeeds, so a failing delete
                // leaves the transaction to be rolled back in the catch.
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
                Card_Franchiser_RecordDAO dao = new Card_Franchiser_RecordDAO(dataAccess);
                // Lookups open no transaction. The DAO result is produced before the finally block
                // closes the connection.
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
                Card_Franchiser_RecordDAO dao = new Card_Franchiser_RecordDAO(dataAccess);
                // KeyValue keeps its ArrayList type here, so overload resolution picks whichever
                // DAO FindByPrimaryKey best matches an ArrayList.
                return dao.FindByPrimaryKey(KeyValue);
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
        /// 得到配卡人员信息表
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllFranchiser()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                Card_Franchiser_RecordDAO dao = new Card_Franchiser_RecordDAO(dataAccess);
                return null;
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
