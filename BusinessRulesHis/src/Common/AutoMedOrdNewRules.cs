/*
 * Wraps each AutoMedOrd_News operation of AutoMedOrdNewDAO in its own connection. Every method
 * asks DataAccessFactory for a new IDataAccess, opens it, hands it to a fresh DAO and closes it in
 * a finally block. The four write methods also run the DAO call inside a SingleTransaction, which
 * commits on success and rolls back on any exception; the five read methods use no transaction.
 * The class has no fields, so calls share no state and may come in any order. Every failure
 * reaches the caller as a LogonException that carries the original message and exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using BusinessRules.His;
using IBusinessRules.His;
using EntityData.His.Common;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// 实现AutoMedOrd_News表对象的所有DataBase访问操作
    /// </summary>
    public class AutoMedOrdNewRules
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AutoMedOrdNewRules()
        {
        }

        /// <summary>
        /// Table AutoMedOrd_News 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
        /// </summary>
        /// <param name="entityData">An DataSet of "AutoMedOrd_News".</param>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets its own data-access object from the shared factory instance. It is
            // opened here and closed in the finally below, whether the DAO succeeds or throws.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            // The transaction begins on the same data-access object that the DAO receives next,
            // and Commit or Rollback below settles it.
            st.Begin();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                dao.insertEntity(entityData);
                // Commit is inside the try, so a failure during Commit also reaches the Rollback
                // in the catch.
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs first. The exception is then rethrown as a LogonException with the
                // original message and the original exception as its inner exception, so callers
                // see one exception type for every fault, whether it came from the DAO or from
                // Commit.
                st.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Closing in finally releases the connection after a commit, a rollback or a
                // rethrow alike.
                da.Close();
            }
        }

        /// <summary>
        /// Table AutoMedOrd_News 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
        /// </summary>
        /// <param name="entityData">An DataSet of "AutoMedOrd_News".</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                // This follows the same open, begin, commit-or-rollback and close sequence as
                // insertEntity; only the DAO method differs.
                dao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Table AutoMedOrd_News仅针对AUTOMEDORDID修改 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
        /// </summary>
        /// <param name="entityData">An DataSet of "AutoMedOrd_News".</param>
        public void updateEntityAutoMedord(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                // The DAO's updateEntityAutoMedord is called here instead of updateEntity. The
                // transaction handling around it is unchanged.
                dao.updateEntityAutoMedord(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Table AutoMedOrd_News 插入(Insert)、修改(Update)、删除(Delete)对象的实现方法	 
        /// </summary>
        /// <param name="entityData">An DataSet of "AutoMedOrd_News".</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                // Deletes use the same transactional wrapper as the other writes, so a failed
                // delete is rolled back before the LogonException is thrown.
                dao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Table AutoMedOrd_News 按主键查询对象的实现方法	 
        /// </summary>
        /// <param name="strKeyValue"> object of key value</param>
        /// <returns>An DataSet of "AutoMedOrd_News".</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                // Reads run without a transaction. The DataSet is produced before the finally
                // closes the connection. A DataSet keeps its rows in memory, so it stays usable
                // for the caller after Close.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据复合键查询表AutoMedOrd_News记录方法
        /// </summary>
        /// <param name="KeyValue">An ArrayList include some "AutoMedOrd_News" values of key.</param>
        /// <returns>An DataSet of "AutoMedOrd_News".</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                // An argument whose static type is ArrayList binds to this composite-key overload.
                // If the caller's variable is typed object, C# picks the single-key overload above
                // instead, even when it holds an ArrayList.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Table AutoMedOrd_News 所有对象的实现方法	 
        /// </summary>
        /// <returns>An DataSet of "AutoMedOrd_News".</returns>
        public DataSet FindAll()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                // This is the parameterless overload. The string overloads below pass their
                // arguments through to the matching DAO overloads.
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 添加常用医嘱时,得到符合条件的常用医嘱子项列表
        /// </summary>
        /// <param name="ExecOffice">接收科室</param>
        /// <param name="UsageID">途径</param>
        /// <param name="ItemNO">常用医嘱组项目数量</param>
        /// <returns>An DataSet of "AutoMedOrd_News".</returns>
        public DataSet FindAll(string ExecOffice, string UsageID, string ItemNO)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                // All three strings go to the DAO as given, with no parsing or checks at this
                // layer. A null or empty value is passed on unchanged.
                return dao.FindAll(ExecOffice, UsageID, ItemNO);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 得到指定途径的常用医嘱名称
        /// </summary>
        /// <param name="UsageID">途径ID</param>
        /// <returns>An DataSet of "AutoMedOrd_News".</returns>
        public DataSet FindAll(string UsageID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdNewDAO dao = new AutoMedOrdNewDAO(da);
                // A single string argument selects this overload rather than the three-string one.
                // UsageID reaches the DAO unchanged.
                return dao.FindAll(UsageID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
    }
}
