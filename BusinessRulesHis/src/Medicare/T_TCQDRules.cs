/*
 * Writes a DataSet to the database through T_TCQDDAO, either as an insert or as an update. Each
 * public method opens its own connection from DataAccessFactory and makes the single DAO call
 * inside a SingleTransaction, committing when the call succeeds. On any exception it rolls back
 * and rethrows as a LogonException that keeps the original message and inner exception. The
 * connection is closed in finally either way.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;
using EntityDAO.His.Medicare;
using IBusinessRules.His.Medicare;
namespace BusinessRules.His.Medicare
{
    public class T_TCQDRules
    {
        /// <summary>
        /// 添加体测清单
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                T_TCQDDAO dao = new T_TCQDDAO(dataAccess);
                // The whole DataSet goes to the DAO in one call, so a failure anywhere in it rolls
                // back everything this call wrote.
                dao.InsertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                // Callers only ever see LogonException from this method, even for database errors;
                // the real cause stays in InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 更新体测清单
        /// </summary>
        /// <param name="entityData"></param>
        public void updataEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                T_TCQDDAO dao = new T_TCQDDAO(dataAccess);
                dao.UpdataEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

    }

}
