/*
 * Wraps the operation summary DAO so that each call opens its own data access, runs one DAO method
 * on it and closes it in finally. Insert, update and delete begin a SingleTransaction on that data
 * access before the try, commit after the DAO call and roll back in the catch. Reads open no
 * transaction. An exception thrown inside any try block is rethrown as LogonException, with its
 * message copied and the original kept as inner exception. The class holds no fields, so its
 * methods need no particular call order.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Operation;

namespace BusinessRules.His.Operation
{
    /// <summary>
    /// 住院手术通用表BusinessRules
    /// </summary>
    public class OperSummaryRules
    {
        /// <summary>
        /// Business rules for the common inpatient surgery table; each change runs in its own
        /// transaction and reads run without one.
        /// </summary>
        public OperSummaryRules()
        {
        }

        /// <summary>
        /// 添加对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Each call asks the factory for its own data access, and the finally below closes it
            // before the method returns.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            // Open and Begin run before the try, so if either fails, the error leaves unwrapped,
            // with no rollback and no Close from the finally.
            st.Begin();
            try
            {
                // The DAO is built on the same data access the transaction began on, which puts
                // its writes inside that transaction.
                OperSummaryDAO dao = new OperSummaryDAO(dataAccess);
                dao.insertEntity(entityData);

                // Commit is reached only if the DAO call returns normally; any exception skips it
                // and goes to the rollback below.
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                // Callers that need the database error itself have to read InnerException, because
                // the outer type is always LogonException here.
                throw new LogonException(e.Message,e);
            }
            finally
            {
                // Close runs after either commit or rollback, so the data access is released on
                // success and on failure alike.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                OperSummaryDAO dao = new OperSummaryDAO(dataAccess);
                // Update follows the same pattern as insert; which rows are written is left
                // entirely to the DAO and the row states in the data set.
                dao.updateEntity(entityData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            } 
        }

        /// <summary>
        /// 删除对象实体
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                OperSummaryDAO dao = new OperSummaryDAO(dataAccess);
                dao.deleteEntity(entityData);

                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

         /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="strKeyValue">实体数据编号</param>
        /// <returns>实体数据集</returns>
        public DataSet FindByPrimaryKey( Object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // Reads begin no transaction, and the return value is computed before the finally
            // closes the connection.
            try
            {
                OperSummaryDAO dao = new OperSummaryDAO(dataAccess);
                 return dao.FindByPrimaryKey( strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据关键字ArrayList查找数据
        /// </summary>
        /// <param name="KeyValue">关键字列表</param>
        /// <returns>实体数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperSummaryDAO dao = new OperSummaryDAO(dataAccess);
                // The ArrayList overload sends the whole key list to the DAO in one call over a
                // single connection, instead of one lookup per key.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

         /// <summary>
        /// 查找所有数据
        /// </summary>
        /// <returns>实体数据集</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperSummaryDAO dao = new OperSummaryDAO(dataAccess);
                // FindAll has no filter at this layer, so the size of the result depends only on
                // the table.
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// The type is passed straight to the DAO; no check is made on it here.
        /// </summary>
        public DataSet FindAllByTYPE(string TYPE)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperSummaryDAO dao = new OperSummaryDAO(dataAccess);
                return dao.FindAllByTYPE(TYPE);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }
    }
}
