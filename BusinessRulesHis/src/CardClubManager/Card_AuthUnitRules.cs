/*
 * Wraps Card_AuthUnitDAO so that each public method opens its own IDataAccess from
 * DataAccessFactory.instance, makes one DAO call and closes the connection in a finally block. The
 * three writes that take a DataSet (insert, update, delete) run inside a SingleTransaction. It
 * commits after the DAO call and rolls back when an exception is caught. Reads and the delete by
 * integer UNID run without a transaction. Failures inside the try blocks are rethrown as Sylatro
 * LogonException, with the original message and the original exception as the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.CardClubManager;  

namespace BusinessRules.His.CardClubManager
{
    /// <summary>
    /// Card_AuthUnitRules 的摘要说明。
    /// </summary>
	public class Card_AuthUnitRules
	{
		/// <summary>
		/// The constructor sets nothing. No method keeps a connection in a field, so one instance
		/// can be shared and its methods called in any order.
		/// </summary>
		public Card_AuthUnitRules()
		{
		}
         
        /// <summary>
        /// 向数据库中插入一条记录
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin run before the try block. If either throws, the exception escapes
            // unwrapped and the finally block that closes the connection is never reached.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction sTransAction = new SingleTransaction(dataAccess);
            sTransAction.Begin();
            try
            {
                Card_AuthUnitDAO objAuthUnit = new Card_AuthUnitDAO(dataAccess);
                // The DAO is built on the same dataAccess that was passed to SingleTransaction, so
                // the transaction and the insert work over one connection.
                objAuthUnit.insertEntity(entityData);
                // Commit sits inside the try, so a failing commit also reaches the catch and is
                // followed by Rollback.
                sTransAction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so a partly applied insert is not kept once
                // the error leaves this method.
                sTransAction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after a commit, after a rollback, and while the wrapped exception
                // propagates, so the connection is released in each case.
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 更新数据库中的一条记录
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction sTransAction = new SingleTransaction(dataAccess);
            sTransAction.Begin();
            try 
            {
                Card_AuthUnitDAO objAuthUnit = new Card_AuthUnitDAO(dataAccess);
                // Same open, begin, call, commit pattern as insertEntity. A failure in the DAO
                // update is rolled back before it is rethrown.
                objAuthUnit.updateEntity(entityData);
                sTransAction.Commit();
            }
            catch(Exception ex)
            {
                sTransAction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally 
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除数据库中的一条记录
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction sTransAction = new SingleTransaction(dataAccess);
            sTransAction.Begin();
            try
            {
                Card_AuthUnitDAO objAuthUnit = new Card_AuthUnitDAO(dataAccess);
                // This DataSet overload deletes inside a transaction, unlike deleteEntity(int
                // UNID) further down, which begins none.
                objAuthUnit.deleteEntity(entityData);
                sTransAction.Commit();
            }
            catch (Exception ex)
            {
                sTransAction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键返回一条记录
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            //得到一个数据库连接对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Reads open a connection but no transaction. The DataSet is obtained before the
            // finally block closes the connection.
            data.Open();
            try
            {
                Card_AuthUnitDAO Card_AuthUnitDAO = new Card_AuthUnitDAO(data);
                return Card_AuthUnitDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按复合主键查询一条记录
        /// </summary> 
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //得到一个数据库连接对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // A caller whose argument is typed as ArrayList binds to this overload at compile
                // time. Any other argument type, including an ArrayList held in an object
                // variable, goes to the object overload above.
                Card_AuthUnitDAO Card_AuthUnitDAO = new Card_AuthUnitDAO(data);
                return Card_AuthUnitDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// Returns every unit the DAO yields, using a short-lived connection and no transaction.
        /// </summary>
        public DataSet GetAllUnit()
        {
            //得到一个数据库连接对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                Card_AuthUnitDAO Card_AuthUnitDAO = new Card_AuthUnitDAO(data);
                return Card_AuthUnitDAO.GetAllUnit();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查找最大记录
        /// </summary> 
        public int SelectCurrentItemsNo()
        {
            //得到一个数据库连接对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                Card_AuthUnitDAO Card_AuthUnitDAO = new Card_AuthUnitDAO(data);
                // The int comes straight from the DAO; this layer does no arithmetic on it.
                return Card_AuthUnitDAO.SelectCurrentItemsNo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除数据库中的一条记录
        /// </summary>
        public void deleteEntity(int UNID) {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // No SingleTransaction is begun here, so the catch has no Rollback. The DAO delete for
            // UNID is not grouped into a transaction by this method.
            try {
                Card_AuthUnitDAO objAuthUnit = new Card_AuthUnitDAO(dataAccess);
                objAuthUnit.deleteEntity(UNID);
            }
            catch (Exception ex) {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 按Uid查询的记录集
        /// </summary>
        public DataSet GetlUnitByUid(int uid)
        {
            //得到一个数据库连接对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                Card_AuthUnitDAO Card_AuthUnitDAO = new Card_AuthUnitDAO(data);
                // Passes uid through unchanged and returns whatever DataSet the DAO builds for it.
                return Card_AuthUnitDAO.GetlUnitByUid(uid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

    }
}
