/*
 * Gives callers a transactional facade over MedTechniqueMaintenanceDAO for one kind of record.
 * Each public method builds its own IDataAccess from DataAccessFactory.instance and opens it. It
 * then hands that connection to a fresh DAO and closes it in a finally block, so nothing is shared
 * between calls. Insert, update and delete run inside a SingleTransaction that commits after the
 * DAO call and rolls back on any exception, while the lookups run without one. Every failure
 * reaches the caller as a LogonException carrying the original message, with the original
 * exception as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.PatientCase.Report_BaseData;

namespace BusinessRules.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// 治疗工作量业务类
    /// </summary>
    public class MedTechniqueMaintenanceRules
    {
        /// <summary>
        /// Nothing is initialised here: the class has no fields, so one instance can serve any
        /// number of calls.
        /// </summary>
        public MedTechniqueMaintenanceRules()
        {
        }

        /// <summary>
        /// 增加对象实体到数据库，在本方法里面进行数据访问权限对象的创建及打开和释放，并进行异常捕获
        /// </summary>
        /// <param name="entityData">包含对象实体的数据集对象</param>
        public void insertEntity(DataSet entityData)
        {
            // A new connection is made for each call, and the DAO below receives this same object,
            // so its statements run on this connection and inside the transaction begun next.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            // Open and Begin sit before the try, so the catch and finally below cover only the DAO
            // work and the Commit.
            m_SingleTransaction.Begin();
            try
            {
                MedTechniqueMaintenanceDAO m_MedTechniqueMaintenanceDAO = new MedTechniqueMaintenanceDAO(m_DataAccess);
                m_MedTechniqueMaintenanceDAO.insertEntity(entityData);
                // Commit comes last inside the try: if the DAO throws, this line is skipped and
                // the catch undoes whatever the DAO had already written.
                m_SingleTransaction.Commit();
            }
            catch (Exception theEx)
            {
                // Rollback runs before rethrowing so the caller never sees a half-applied change;
                // the wrapper keeps theEx as InnerException, so the original stack trace is still
                // available.
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                // Runs on success and failure alike, after Commit or Rollback, and releases the
                // connection opened above.
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 更新数据库对应对象实体，在本方法里面进行数据访问权限对象的创建及打开和释放，并进行异常捕获
        /// </summary>
        /// <param name="entityData">包含对象实体的数据集对象</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                MedTechniqueMaintenanceDAO m_MedTechniqueMaintenanceDAO = new MedTechniqueMaintenanceDAO(m_DataAccess);
                // Same pattern as insertEntity; which rows are written, and how, is decided by the
                // DAO from the DataSet passed in.
                m_MedTechniqueMaintenanceDAO.updateEntity(entityData);
                m_SingleTransaction.Commit();
            }
            catch (Exception theEx)
            {
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 从数据库中删除对应对象实体(根据对象实体进行删除)，在本方法里面进行数据访问权限对象的创建及打开和释放，并进行异常捕获
        /// </summary>
        /// <param name="entityData">包含对象实体的数据集对象</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try
            {
                MedTechniqueMaintenanceDAO m_MedTechniqueMaintenanceDAO = new MedTechniqueMaintenanceDAO(m_DataAccess);
                // Deletion is driven by the DataSet rather than by a key, and is undone along with
                // everything else in this call if it fails.
                m_MedTechniqueMaintenanceDAO.deleteEntity(entityData);
                m_SingleTransaction.Commit();
            }
            catch (Exception theEx)
            {
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 查找出对应主键的数据，在本方法里面进行数据访问权限对象的创建及打开和释放，并进行异常捕获
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>对应主键的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                MedTechniqueMaintenanceDAO m_MedTechniqueMaintenanceDAO = new MedTechniqueMaintenanceDAO(m_DataAccess);
                // The return value is computed before the finally runs; a DataSet holds its rows
                // in memory, so it stays readable after Close.
                return m_MedTechniqueMaintenanceDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 查找出对应主键的数据，在本方法里面进行数据访问权限对象的创建及打开和释放，并进行异常捕获
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>对应主键的数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                MedTechniqueMaintenanceDAO m_MedTechniqueMaintenanceDAO = new MedTechniqueMaintenanceDAO(m_DataAccess);
                // The ArrayList is passed through unchanged to the DAO overload that takes a list
                // of key values.
                return m_MedTechniqueMaintenanceDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据时间查找是否已经保存了数据
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>对应日期的数据集</returns>
        public DataSet FindRecordExistByDateTimeRules(DateTime Date)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                MedTechniqueMaintenanceDAO m_MedTechniqueMaintenanceDAO = new MedTechniqueMaintenanceDAO(m_DataAccess);
                // Returns the DataSet the DAO builds for Date, whereas
                // FindRecordIsExistByDateTimeRules reduces the same question to a bool; both open
                // their own connection.
                return m_MedTechniqueMaintenanceDAO.FindRecordExistByDateTimeDAO(Date);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 根据时间查找是否已经保存了数据(TRUE or FALSE)
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>是否已保存</returns>
        public bool FindRecordIsExistByDateTimeRules(DateTime Date)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                MedTechniqueMaintenanceDAO m_MedTechniqueMaintenanceDAO = new MedTechniqueMaintenanceDAO(m_DataAccess);
                // Lookups take no transaction: nothing is written, so there is nothing to roll
                // back.
                return m_MedTechniqueMaintenanceDAO.FindRecordIsExistByDateTimeDAO(Date);
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 从数据库中找出所有的选项在本方法里面进行数据访问权限对象的创建及打开和释放，并进行异常捕获
        /// </summary>
        /// <returns>包含实体类的数据集对象</returns>
        public DataSet FindAllItemsRules()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                MedTechniqueMaintenanceDAO m_MedTechniqueMaintenanceDAO = new MedTechniqueMaintenanceDAO(m_DataAccess);
                // No filter is applied in this layer; whatever the DAO returns is handed back
                // unchanged.
                return m_MedTechniqueMaintenanceDAO.FindAllItemsDAO();
            }
            catch (Exception theEx)
            {
                throw new LogonException(theEx.Message, theEx);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
    }
}
