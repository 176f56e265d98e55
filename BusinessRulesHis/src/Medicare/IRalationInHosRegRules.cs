//========================================================================
// $File    : IRalationInHosRegRules.cs
// $Description:
//     IRalationInHosRegRules.cs类功能描述:医保类别关联表
//========================================================================


using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;

namespace BusinessRules.His.Medicare
{
    
    /// <summary>
    /// Business rules that link inpatient registrations to insurance categories. Writes are
    /// transactional and failures are wrapped as LogonException.
    /// </summary>
    public class IRalationInHosRegRules
    {
        /// <summary>
        /// The constructor sets nothing, and the class has no fields, so an instance carries no
        /// state between calls; each method below creates and closes its own data access object.
        /// </summary>
        public IRalationInHosRegRules()
        {
        }

        /// <summary>
        /// 插入数据库，实体传入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Each call uses its own connection and transaction, so calling two of these methods
            // back to back is not atomic.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            // The connection is opened before SingleTransaction wraps it, and Begin follows, so
            // the DAO work below runs inside that transaction on this connection.
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                // The DAO is built on the same oda that holds the transaction, which is how its
                // insert becomes part of the transaction that is committed or rolled back here.
                EntityDAO.His.Medicare.IRalationInHosRegDAO myDao = new EntityDAO.His.Medicare.IRalationInHosRegDAO(oda);
                myDao.insertEntity(entityData);
                // Commit is the last statement in the try block, so if the DAO throws, Commit is
                // skipped and the catch block rolls the transaction back instead.
                st.Commit();
            }
            catch (Exception theException)
            {
                st.Rollback();
                // The original exception is kept as the inner exception and its message is copied,
                // so a caller can still reach the underlying database error through
                // InnerException.
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                // The finally block closes the connection after both paths, that is after Commit
                // on success or after Rollback and the rethrow on failure.
                oda.Close();
            }
        }

        

        /// <summary>
        /// 更新数据库数据，实体传入
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                EntityDAO.His.Medicare.IRalationInHosRegDAO myDao = new EntityDAO.His.Medicare.IRalationInHosRegDAO(oda);
                // Update follows the same order as insert: open, begin, DAO call, then commit, or
                // rollback and rethrow as LogonException.
                myDao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception theException)
            {
                st.Rollback();
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 删除数据库数据，实体传入
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                EntityDAO.His.Medicare.IRalationInHosRegDAO myDao = new EntityDAO.His.Medicare.IRalationInHosRegDAO(oda);
                // Delete uses the same single-transaction pattern, so a failure partway through
                // the DAO's delete leaves no rows removed once the rollback has run.
                myDao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception theException)
            {
                st.Rollback();
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 根据表的主键查找表的信息,返回DataSet结果集
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet
            FindByPrimaryKey(object strKeyValue)
        {
            // Reads start no transaction. The connection is opened only for this lookup and is
            // closed in finally.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.IRalationInHosRegDAO myDao = new EntityDAO.His.Medicare.IRalationInHosRegDAO(oda);
                // The return sits inside try, so finally closes the connection before the caller
                // gets the result. A DataSet is disconnected from its connection, so it stays
                // usable after the close.
                return myDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// KeyValue中存主键的ID
        /// </summary>
        /// <param name="KeyValue">ArrayList存储主键</param>
        /// <returns></returns>
        public DataSet
            FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.IRalationInHosRegDAO myDao = new EntityDAO.His.Medicare.IRalationInHosRegDAO(oda);
                // C# picks overloads by the compile-time type, so a call with an ArrayList
                // argument comes here rather than to the object overload. The list reaches the DAO
                // unchanged.
                return myDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        ///根据住院登记主键ID查找数据
        /// </summary>
        /// <param name="inhosId">住院登记主键ID</param>
        /// <returns></returns>
        public DataSet FindByInHosID(string inhosId)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.IRalationInHosRegDAO myDao = new EntityDAO.His.Medicare.IRalationInHosRegDAO(oda);
                // inhosId is passed through unchanged. Any handling of a null or empty id is left
                // to the DAO.
                return myDao.FindByInHosID(inhosId);
            }
            catch (Exception theException)
            {
                // Unlike the other methods here, this one rethrows a plain Exception. A caller
                // catching only LogonException will miss failures from this lookup.
                throw new Exception(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

    }
}
