/*
 * Wraps one DAO in per-call database work. Each public method gets a fresh data access object from
 * the factory, opens it, and closes it in a finally block, so the connection is released whether
 * the work succeeds or fails. Write methods run inside a SingleTransaction that commits on success
 * and rolls back before rethrowing. Reads use the same connection pattern without a transaction.
 * Failures inside each try block surface as a LogonException that keeps the original message and
 * has the original exception as its inner exception.
 */
using System;
using System.Data;
using EntityData.His.ProvideService;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.ProvideService
{
    public class UnPackageDetailRules
    {
        #region 基本操作的实现
        /// <summary>
        /// Inserts the rows of entityData through UnPackageDetailDAO. The DAO is built on the same
        /// data access object that the transaction is bound to, so its writes commit or roll back
        /// together.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction tran = new SingleTransaction(m_DataAccess);
            tran.Begin();
            try
            {
                UnPackageDetailDAO unPackdt = new UnPackageDetailDAO(m_DataAccess);
                unPackdt.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back before wrapping, so nothing partly written stays committed when the
                // DAO throws.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }
        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction tran = new SingleTransaction(m_DataAccess);
            tran.Begin();
            try
            {
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction tran = new SingleTransaction(m_DataAccess);
            tran.Begin();
            try
            {
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// Looks up one record by key through the DAO. The filled DataSet is returned before the
        /// finally block closes the connection, so the caller still gets the result.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                UnPackageDetailDAO unPackdt = new UnPackageDetailDAO(m_DataAccess);
                return unPackdt.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

    }

}
