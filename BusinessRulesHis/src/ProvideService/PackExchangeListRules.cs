/*
 * Runs PackExchangeListDAO operations, each on its own IDataAccess from DataAccessFactory, opened
 * at the start and closed in finally. The generic insert, update and delete wrap the DAO call in a
 * SingleTransaction, committing on success and rolling back on any exception. The lookups by key,
 * the exchange-info query and DeleteExchangeInfo call the DAO without a SingleTransaction. Every
 * exception reaches the caller as a LogonException with the original as its inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// PackExchangeListRules 的摘要说明。
    /// </summary>
    public class PackExchangeListRules
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PackExchangeListRules()
        { }
        #endregion

        #region 插入操作
        /// <summary>
        /// 在DataBase数据库中,在事务中向DATABASE类型的PACKEXCHANGELIST表插入一行.
        /// </summary>
        /// <param name="entityData">DataSet类型的插入数据</param>
        public void insertEntity(DataSet entityData)
        {
            // The connection is opened before SingleTransaction wraps it, so opening must come
            // before Begin.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            SingleTransaction tranDB = new SingleTransaction(m_DataAccess);
            tranDB.Begin();

            try
            {
                EntityDAO.His.ProvideService.PackExchangeListDAO packexchangelistDAO = new EntityDAO.His.ProvideService.PackExchangeListDAO(m_DataAccess);

                packexchangelistDAO.insertEntity(entityData);

                tranDB.Commit();
            }
            catch (Exception objEx)
            {
                // Rollback comes before the rethrow so the failed insert is not committed. The DAO
                // exception stays reachable as InnerException.
                tranDB.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                // Closes the connection after Commit, and also after Rollback and the rethrow.
                m_DataAccess.Close();
            }

        }
        #endregion

        #region 修改操作
        /// <summary>
        /// 在DataBase数据库中,在事务中向DATABASE类型的PACKEXCHANGELIST表修改一行.
        /// </summary>
        /// <param name="entityData">DataSet类型的更新数据</param>
        public void updateEntity(DataSet entityData)
        {
            // Uses the same transactional sequence as insertEntity, so the DAO's changes from
            // entityData are committed or rolled back together.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            SingleTransaction tranDB = new SingleTransaction(m_DataAccess);
            tranDB.Begin();

            try
            {
                EntityDAO.His.ProvideService.PackExchangeListDAO packexchangelistDAO = new EntityDAO.His.ProvideService.PackExchangeListDAO(m_DataAccess);

                packexchangelistDAO.updateEntity(entityData);

                tranDB.Commit();
            }
            catch (Exception objEx)
            {
                tranDB.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 在DataBase数据库中,删除DST_PACKEXCHANGELIST表中的记录
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Uses the same transactional sequence as the insert and update methods.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            SingleTransaction tranDB = new SingleTransaction(m_DataAccess);
            tranDB.Begin();
            try
            {
                EntityDAO.His.ProvideService.PackExchangeListDAO packexchangelistDAO = new EntityDAO.His.ProvideService.PackExchangeListDAO(m_DataAccess);

                packexchangelistDAO.deleteEntity(entityData);

                tranDB.Commit();
            }
            catch (Exception objEx)
            {
                tranDB.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 根据记录ID,查询PackExchangeList信息
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // A caller whose argument has static type object always binds to this overload, even
            // when the value it holds is an ArrayList.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                EntityDAO.His.ProvideService.PackExchangeListDAO packexchangelistDAO = new EntityDAO.His.ProvideService.PackExchangeListDAO(m_DataAccess);

                return packexchangelistDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 根据主健ID,查询PackExchangeList信息
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // An argument typed ArrayList binds to this overload because it is more specific than
            // object. It hands the whole list of key values to the DAO.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                EntityDAO.His.ProvideService.PackExchangeListDAO packexchangeJJD = new EntityDAO.His.ProvideService.PackExchangeListDAO(m_DataAccess);

                return packexchangeJJD.FindByPrimaryKey(KeyValue);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 根据记录ID查询调剂信息
        /// </summary>
        public System.Data.DataSet FindExchangeInfo(string exchangeNo, string officeId)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                EntityDAO.His.ProvideService.PackExchangeListDAO packexchangeDAO = new EntityDAO.His.ProvideService.PackExchangeListDAO(m_DataAccess);

                // Both the exchange number and the office ID are passed to the DAO. The resulting
                // DataSet is returned before finally closes the connection.
                return packexchangeDAO.FindExchangeInfo(exchangeNo, officeId);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 单据作废
        /// <summary>
        /// 删除指定的调剂单
        /// </summary>
        /// <param name="exchangeNo">调剂单号</param>
        public void DeleteExchangeInfo(string exchangeNo)
        {
            // This write runs on a plain open connection with no SingleTransaction, so nothing
            // here rolls back the DAO's work if it throws.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                EntityDAO.His.ProvideService.PackExchangeListDAO requestDAO = new EntityDAO.His.ProvideService.PackExchangeListDAO(m_DataAccess);

                // Any failure is rethrown as LogonException. The finally block still closes the
                // connection.
                requestDAO.DeleteExchangeInfo(exchangeNo);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion
    }
}
