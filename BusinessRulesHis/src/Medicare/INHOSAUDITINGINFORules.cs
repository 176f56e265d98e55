/*
 * Wraps INHOSAUDITINGDAO for the business layer. Each public method gets a new IDataAccess from
 * DataAccessFactory.instance, opens it, begins a SingleTransaction on it and builds the DAO on
 * that same connection. Inserts and updates commit only after the DAO call returns. Any exception
 * rolls the transaction back and is rethrown as a LogonException that carries the original message
 * and the original exception as its inner exception. The finally block closes the connection on
 * success and on failure, so no connection or transaction is shared between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;

namespace BusinessRules.His.Medicare
{
    public class INHOSAUDITINGINFORules
    {
        #region 数据操作

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">插入数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Every call creates and opens its own connection, so two calls on this class never
            // run in the same transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            // The transaction is begun after Open and before the DAO is built, so the DAO is
            // created on a connection whose transaction has already started.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                INHOSAUDITINGDAO dao = new INHOSAUDITINGDAO(data);
                dao.InsertEntity(entityData);
                // Commit is reached only if the DAO insert returned without throwing.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so a partly applied insert is undone before
                // the caller sees the error.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both the success and failure paths, so the connection is released even
                // when a LogonException is propagating.
                data.Close();
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entityData">修改数据集</param>
        public void updataEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                INHOSAUDITINGDAO dao = new INHOSAUDITINGDAO(data);
                // The whole DataSet goes to the DAO in one call, so all of its changes commit or
                // roll back together.
                dao.UpdataEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询审核表
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <param name="INHOSTIMES">住院次数</param>
        public DataSet SelectEntity(string INHOSID, int INHOSTIMES)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                INHOSAUDITINGDAO dao = new INHOSAUDITINGDAO(data);
                // The DataSet is returned from inside the try and the finally then closes the
                // connection. The caller still gets usable data because an ADO.NET DataSet is an
                // in-memory copy, not tied to the open connection.
                return dao.SelectEntity(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 判断病人类型与是否新农合
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        public DataSet GetPersontype(String INHOSID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                INHOSAUDITINGDAO dao = new INHOSAUDITINGDAO(dataAccess);
                // Looks up by INHOSID alone. The overload below also passes INHOSTIMES to the DAO.
                return dao.GetPersontype(INHOSID);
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
        /// 判断病人类型与是否新农合
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <param name="INHOSTIMES">住院次数</param>
        public DataSet GetPersontype(String INHOSID,int INHOSTIMES)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                INHOSAUDITINGDAO dao = new INHOSAUDITINGDAO(dataAccess);
                // Same lookup as the single-argument overload, with INHOSTIMES also passed to the
                // DAO.
                return dao.GetPersontype(INHOSID, INHOSTIMES);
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

        #endregion
    }
}
