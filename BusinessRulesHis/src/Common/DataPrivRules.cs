/*
 * Wraps DataPrivDAO so that inserts, updates and deletes each run in a SingleTransaction on a
 * fresh connection, while queries run on a fresh connection without one. Each call creates, opens
 * and closes its own IDataAccess, so calls share no state and may come in any order. Failures
 * inside the try are rolled back where a transaction exists and rethrown as LogonException
 * wrapping the original. Beyond the basic read and write set, two queries look up privileges for
 * an operator together with a privilege id or a privilege name.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// DataPrivRules 用于操作E_DATAPRIV表的业务规则类。
    /// </summary>
    public class DataPrivRules
    {

        /// <summary>
        /// No fields are kept, so the constructor has nothing to set up and instances are
        /// interchangeable.
        /// </summary>
        public DataPrivRules()
		{
           
		}

        /// <summary>
        /// Rows are inserted as given; no key is generated here, so the caller supplies any key the
        /// table needs.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // This calls the DAO's insertEntity rather than updateEntity, which
            // CSickCircsRules.insertEntity uses, so the rows go through the DAO's insert path
            // instead of its row-state update.
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            // Open and Begin happen before the try, so a failure there is neither wrapped nor
            // rolled back, and the finally's Close is not reached.
            trans.Begin();

            try
            {
                DataPrivDAO dao = new DataPrivDAO(entityConn);
                dao.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                // Rollback undoes the DAO's work on this connection before the exception is
                // wrapped and rethrown.
                trans.Rollback();			// 如果发生异常，回滚事务
                // The new exception carries the original message and keeps the original as its
                // inner exception, so the underlying cause and stack trace stay reachable.
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Writes the set through the DAO's update path in one transaction; no row values are
        /// changed here beforehand.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();

            try
            {
                DataPrivDAO dao = new DataPrivDAO(entityConn);
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
		/// <summary>
		/// Deletion runs in its own transaction; if any row fails, the whole set is rolled back.
		/// </summary>
		public void deleteEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();

            try
            {
                DataPrivDAO dao = new DataPrivDAO(entityConn);
                dao.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                DataPrivDAO dao = new DataPrivDAO(entityConn);
                // The key is passed through as an object without conversion.
                return dao.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                DataPrivDAO dao = new DataPrivDAO(entityConn);
                // The list of key values is forwarded as one ArrayList to the DAO's overload.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                DataPrivDAO dao = new DataPrivDAO(entityConn);
                // No transaction is begun for this read, so nothing needs committing or rolling
                // back; the catch only wraps.
                return dao.FindAll();
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's integer result for this operator and privilege id; reads run without a
        /// transaction.
        /// </summary>
        public int QueryDataPrivID(string strOperator, string strPrivid)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                DataPrivDAO dao = new DataPrivDAO(entityConn);
                // The int is whatever the DAO computes for the two strings; neither is trimmed or
                // checked for null here.
                return dao.QueryDataPrivID(strOperator, strPrivid);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// 根据制定的权限名获取数据权限信息
        /// </summary>
        /// <param name="strOperator"></param>
        /// <param name="strPrivName"></param>
        /// <returns></returns>
        public DataSet QueryDataPrivByPrivName(string strOperator,string strPrivName)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                DataPrivDAO dao = new DataPrivDAO(entityConn);
                // Both names go to the DAO as given, and the DataSet it builds is returned after
                // the finally closes the connection.
                return dao.QueryDataPrivByPrivName(strOperator, strPrivName);
            }
            catch (Exception comException)
            {
                // A DAO failure surfaces as the wrapped exception; no empty DataSet is returned in
                // its place.
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

    }
}
