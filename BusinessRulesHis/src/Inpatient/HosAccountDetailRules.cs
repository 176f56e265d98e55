/*
 * Runs each daily ledger (HosAccountDetail) operation against a context of its own. Every public
 * method builds a new IDataAccess from DataAccessFactory.instance, opens it, gives it to a fresh
 * HosAccountDetailDAO, and closes it in a finally block. Inserts, updates and deletes are wrapped
 * in a SingleTransaction: Commit follows a normal DAO return, and Rollback follows a throw. The
 * primary-key lookups use no transaction. In every method, an exception raised inside the try is
 * rethrown as LogonException, with the original message and the original exception kept as the
 * inner one. The class has no fields, so no call depends on an earlier one.
 */
namespace BusinessRules.His.Inpatient
{
    using System;
    using System.Collections;
    using System.Data;
    using Sylatro.Data;
    using EntityData.His.Inpatient;
    using Sylatro.ExceptionManagement;
    using EntityDAO.His.Inpatient;

    /// <summary>
    /// 住院日记账基础实体的规则类
    /// </summary>
    public class HosAccountDetailRules
    {

        #region 构造函数
        /// <summary>
        /// 住院日记账类的构造函数
        /// </summary>
        public HosAccountDetailRules()
        {

        }
        #endregion
        #region 插入方法
        /// <summary>
        /// Inserts entityData's rows through HosAccountDetailDAO. Either the whole call commits or
        /// the transaction is rolled back.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            //获取数据上下文环境
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            //给上下文环境赋值
            m_sqlHelper.Open();
            // This transaction wraps the same context instance that the DAO receives.
            SingleTransaction m_transaction = new SingleTransaction(m_sqlHelper);
            // Begin sits before the try, so an exception from it is neither wrapped nor followed
            // by Close.
            m_transaction.Begin();
            try
            {
                HosAccountDetailDAO dao = new HosAccountDetailDAO(m_sqlHelper);
                dao.insertEntity(entityData);
                // Only a DAO call that returned normally reaches Commit.
                m_transaction.Commit();
            }
            catch (Exception ex)
            {
                //写异常日志
                m_transaction.Rollback();
                // The rollback happens before rethrowing, and the caller receives LogonException
                // with the cause attached.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The context is closed in finally whichever way the try ends.
                m_sqlHelper.Close();
            }
        }
        #endregion

        #region 修改方法
        /// <summary>
        /// Update path with the identical sequence: open, begin, DAO call, then commit, or rollback
        /// and rethrow, then close.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            //获取数据上下文环境
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            //给上下文环境赋值
            m_sqlHelper.Open();
            SingleTransaction m_transaction = new SingleTransaction(m_sqlHelper);
            m_transaction.Begin();
            try
            {
                HosAccountDetailDAO dao = new HosAccountDetailDAO(m_sqlHelper);
                dao.updateEntity(entityData);
                m_transaction.Commit();
            }
            catch (Exception ex)
            {
                //写异常日志
                m_transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_sqlHelper.Close();
            }
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// Delete path with the identical sequence. entityData is handed to the DAO as it stands.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            //获取数据上下文环境
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            //给上下文环境赋值
            m_sqlHelper.Open();
            SingleTransaction m_transaction = new SingleTransaction(m_sqlHelper);
            m_transaction.Begin();
            try
            {
                HosAccountDetailDAO dao = new HosAccountDetailDAO(m_sqlHelper);
                dao.deleteEntity(entityData);
                m_transaction.Commit();
            }
            catch (Exception ex)
            {
                //写异常日志
                m_transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_sqlHelper.Close();

            }
        }
        #endregion

        #region 根据主键查找数据实体
        /// <summary>
        /// 通过单个主键得到相应的数据记录集对象的一个数据行
        /// </summary>
        /// <param name="strKeyValue">业务对象主键</param>
        /// <returns>数据记录集对象的一个数据行</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Lookup opens a private context and begins no transaction.
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            //打开数据上下文环境
            m_sqlHelper.Open();
            // A DAO failure becomes LogonException with no rollback. The finally closes the
            // context once the DAO's DataSet is ready to be returned.
            try
            {
                // 获取DAO的目标实例
                HosAccountDetailDAO dao = new HosAccountDetailDAO(m_sqlHelper);
                // 返回数据记录集对象的一个数据行
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // 写异常日志
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭数据上下文环境
                m_sqlHelper.Close();
            }
        }
        #endregion

        #region 根据主键查找数据实体
        /// <summary>
        /// 通过复合主键查找数据记录集对象的一个数据行
        /// </summary>
        /// <param name="KeyValue">复合主键对象数组</param>
        /// <returns>数据记录集对象的一个数据行</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // 获取数据上下文环境
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            // 打开数据上下文环境
            m_sqlHelper.Open();
            // Composite-key overload: the ArrayList is forwarded to the DAO untouched. Otherwise
            // the same as the single-key lookup.
            try
            {
                // 获取DAO的目标实例
                HosAccountDetailDAO dao = new HosAccountDetailDAO(m_sqlHelper);
                // 返回数据记录集对象的一个数据行
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                // 写异常日志
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭数据上下文环境
                m_sqlHelper.Close();
            }
        }
        #endregion
    }
}
