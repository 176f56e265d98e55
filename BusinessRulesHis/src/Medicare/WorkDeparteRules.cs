/*
 * Runs WorkDeparteDAO operations, each on its own IDataAccess taken from DataAccessFactory, opened
 * at the start and closed in finally on every path. The insert, update and delete methods wrap the
 * DAO call in a SingleTransaction. It commits on success and rolls back on any exception before
 * rethrowing. FindAll reads without a transaction. Every exception reaches the caller as a
 * LogonException that keeps the original message and carries the original exception as its inner
 * exception.
 */
namespace BusinessRules.His.Medicare
{
    using System;
    using System.Data;

    using Sylatro.Data;
    using Sylatro.ExceptionManagement;

    using EntityDAO.His.Medicare;

    /// <summary>
    /// WorkDeparte 的摘要说明。
    /// </summary>
    public class WorkDeparteRules
    {
        #region 添加操作

        /// <summary>
        /// 在DataBase数据库中,在事务中向WorkDeparte表插入一行。
        /// </summary>
        /// <param name="entityData">DataSetEntity类对象</param>
        public void insertEntity(DataSet entityData)
        {
            // The connection must be open before SingleTransaction wraps it and Begin is called,
            // so these three steps keep this order.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();
            SingleTransaction tranDB = new SingleTransaction(dataAccess);

            tranDB.Begin();
            try
            {
                WorkDeparteDAO workDeparteDAO = new WorkDeparteDAO(dataAccess);
                workDeparteDAO.InsertEntity(entityData);

                tranDB.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow so that a partly applied insert is not
                // committed. The caller then sees only the LogonException.
                tranDB.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after Commit, and also after Rollback and the rethrow, so the connection
                // from this call is closed whether or not the insert succeeded.
                dataAccess.Close();
            }
        }
        #endregion

        #region 修改操作

        /// <summary>
        /// Uses the same open, begin, commit or roll back, close sequence as insertEntity, so the
        /// DAO's changes from entityData are applied in one transaction.
        /// </summary>
        public void UpdateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tranDB = new SingleTransaction(dataAccess);

            tranDB.Begin();

            try
            {
                WorkDeparteDAO workDeparteDAO = new WorkDeparteDAO(dataAccess);
                workDeparteDAO.UpdateEntity(entityData);

                tranDB.Commit();
            }
            catch (Exception ex)
            {
                tranDB.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        } 
        #endregion

        /// <summary>
        /// 在DataBase数据库中,删除WORKDEPARTE表中的记录
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tranDB = new SingleTransaction(dataAccess);

            tranDB.Begin();
            try
            {
                WorkDeparteDAO workDeparteDAO = new WorkDeparteDAO(dataAccess);

                workDeparteDAO.deleteEntity(entityData);

                tranDB.Commit();
            }
            catch (Exception ex)
            {
                tranDB.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #region 查询操作
        /// <summary>
        /// 返回所有记录的结果数据集
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WorkDeparteDAO workDeparteDAO = new WorkDeparteDAO(dataAccess);

                // The DataSet is obtained while the connection is open. The finally block closes
                // the connection only after the return value has been computed.
                return workDeparteDAO.FindAll();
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
        #endregion
    }
}
