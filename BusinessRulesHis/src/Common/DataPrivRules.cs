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

        public DataPrivRules()
		{
           
		}

        /// <summary>
        /// Rows are inserted as given; no key is generated here, so the caller supplies any key the
        /// table needs.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction ecoreTrans = new SingleTransaction(entityConn);
            ecoreTrans.Begin();

            try
            {
                DataPrivDAO egovernClient = new DataPrivDAO(entityConn);
                egovernClient.insertEntity(entityData);

                ecoreTrans.Commit();
            }
            catch (Exception comException)
            {
                ecoreTrans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction ecoreTrans = new SingleTransaction(entityConn);
            ecoreTrans.Begin();

            try
            {
                DataPrivDAO egovernClient = new DataPrivDAO(entityConn);
                egovernClient.updateEntity(entityData);

                ecoreTrans.Commit();
            }
            catch (Exception comException)
            {
                ecoreTrans.Rollback();			// 如果发生异常，回滚事务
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
            SingleTransaction ecoreTrans = new SingleTransaction(entityConn);
            ecoreTrans.Begin();

            try
            {
                DataPrivDAO egovernClient = new DataPrivDAO(entityConn);
                egovernClient.deleteEntity(entityData);

                ecoreTrans.Commit();
            }
            catch (Exception comException)
            {
                ecoreTrans.Rollback();			// 如果发生异常，回滚事务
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
                DataPrivDAO egovernClient = new DataPrivDAO(entityConn);
                return egovernClient.FindByPrimaryKey(strKeyValue);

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
                DataPrivDAO egovernClient = new DataPrivDAO(entityConn);
                return egovernClient.FindByPrimaryKey(KeyValue);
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
                DataPrivDAO egovernClient = new DataPrivDAO(entityConn);
                return egovernClient.FindAll();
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
                DataPrivDAO egovernClient = new DataPrivDAO(entityConn);
                return egovernClient.QueryDataPrivID(strOperator, strPrivid);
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
                DataPrivDAO egovernClient = new DataPrivDAO(entityConn);
                return egovernClient.QueryDataPrivByPrivName(strOperator, strPrivName);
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

    }
}
