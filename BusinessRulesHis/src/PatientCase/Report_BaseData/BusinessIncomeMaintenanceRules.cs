/*
 * Exposes the BusinessIncomeMaintenanceDAO operations on DataSets. Each call opens its own data
 * access from DataAccessFactory.instance and closes it in a finally block. The three write methods
 * wrap their single DAO call in a SingleTransaction, committing on success and rolling back on
 * failure. The lookups run without a transaction. Every exception is rethrown as LogonException
 * carrying the original message and inner exception. No state is kept between calls, so the
 * methods can be called in any order.
 */
namespace BusinessRules.His.PatientCase.Report_BaseData
{
    using EntityDAO.His.PatientCase.Report_BaseData;
    using SystemFramework.NewCommon;
    using Sylatro.Data;
    using System;
    using System.Collections;
    using System.Data;
    
    /// <summary>
    /// BusinessIncomeMaintenanceRules 
    /// </summary>
    /// 
    public class BusinessIncomeMaintenanceRules 
    {
        #region //对类DataSet和DataTable的增删改

        /// <summary>
        /// 用DataSet增加数据
        /// </summary>
        /// <param name="entityData">数据DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            // The factory's data access is used for every call; this class takes no connection
            // index, so it cannot target another source.
            Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            Sylatro.Data.SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                BusinessIncomeMaintenanceDAO myBusinessIncomeMaintenanceDao = new BusinessIncomeMaintenanceDAO(m_DataAccess);

                // The whole DataSet goes to the DAO in one call on the transaction's connection,
                // so its rows are committed or rolled back as one batch.
                myBusinessIncomeMaintenanceDao.insertEntity(entityData);
                m_SingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                m_SingleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }             
        }
        /// <summary>
        /// DataSet修改数据
        /// </summary>
        /// <param name="entityData">数据DataSet</param>
        public void updateEntity(DataSet entityData)
        {          
            Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            Sylatro.Data.SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                BusinessIncomeMaintenanceDAO myBusinessIncomeMaintenanceDao = new BusinessIncomeMaintenanceDAO(m_DataAccess);
                // Same transaction pattern as insertEntity, with the DataSet handed to the DAO's
                // update.
                myBusinessIncomeMaintenanceDao.updateEntity(entityData);
                m_SingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                m_SingleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// DataSet删除数据
        /// </summary>
        /// <param name="entityData">数据DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            Sylatro.Data.SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                BusinessIncomeMaintenanceDAO myBusinessIncomeMaintenanceDao = new BusinessIncomeMaintenanceDAO(m_DataAccess);
                // Deletion likewise runs in one transaction that rolls back if the DAO throws.
                myBusinessIncomeMaintenanceDao.deleteEntity(entityData);
                m_SingleTransaction.Commit();
            }
            catch (Exception ex)
            {
                m_SingleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
          }
        #endregion        

        #region //按主键进行查找
        /// <summary>
        /// 按主键来查询数据库并返回DataSet
        /// </summary>
        /// <param name="strKeyValue">主键的值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {

            Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BusinessIncomeMaintenanceDAO myBusinessIncomeMaintenanceDao = new BusinessIncomeMaintenanceDAO(m_DataAccess);
                // A single key value is passed as object; the ArrayList overload below takes the
                // parts of a composite key.
                return myBusinessIncomeMaintenanceDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// 通过复合主键ArrayList查询
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {

            Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BusinessIncomeMaintenanceDAO myBusinessIncomeMaintenanceDao = new BusinessIncomeMaintenanceDAO(m_DataAccess);
                // The list is passed to the DAO unchanged; this method adds no checks on its
                // contents.
                return myBusinessIncomeMaintenanceDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion        

        #region //其它方法-仅提供类DataSet形式返回值的其它方法，如有其它方法请放置在这里
        /// <summary>
        /// 获取收入维护表中的所有类别
        /// </summary>
        /// <returns>获取所有类别的数据集</returns>
        public DataSet FindALLFirstPageItemsRules()
        {
            Sylatro.Data.IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BusinessIncomeMaintenanceDAO myBusinessIncomeMaintenanceDao = new BusinessIncomeMaintenanceDAO(m_DataAccess);
                // The DAO method called here is named FindALLFirstPageItemsDAO, and its DataSet is
                // returned directly without a transaction.
                return myBusinessIncomeMaintenanceDao.FindALLFirstPageItemsDAO();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion        
    }
}
