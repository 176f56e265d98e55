/*
 * Passes report records and lookups through to InpatientDynamicEffectiveDailyReportDAO, giving
 * each call its own connection. Every public method except the constructor does the same steps: it
 * gets an IDataAccess from DataAccessFactory, opens it, builds a DAO on it, makes one DAO call and
 * closes the connection in a finally block. Insert, update and delete wrap that call in a
 * SingleTransaction, which is committed after the DAO returns and rolled back on any exception.
 * The lookups run without a transaction. No state is kept between calls, so the methods need no
 * particular order.
 */
using System;
using System.Data;


using System.Data.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.PatientCase.Report_BaseData.Hospital_BellaNex;
using EntityData.His.PatientCase.Report_BaseData.Hospital_BellaNex;

namespace BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex
{
    /// <summary>
    /// 住院动态有效床日数日报报表统计表 业务逻辑规则
    /// </summary>
    public class InpatientDynamicEffectiveDailyReportRules
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public InpatientDynamicEffectiveDailyReportRules()
        {
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">数据集</param>  
        public void insertEntity(DataSet entityData)
        {
            // The data access object is a local rather than a field, so the instance holds no
            // state and each call opens and closes its own connection.
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            // Begin sits outside both try blocks, so an exception from Begin itself is not turned
            // into a LogonException.
            trans.Begin();
            try
            {
                try
                {
                    InpatientDynamicEffectiveDailyReportDAO objorderDAO = new InpatientDynamicEffectiveDailyReportDAO(objIDAReadWrite);
                    objorderDAO.insertEntity(entityData);
                    // Commit is inside the inner try, so if the commit fails, Rollback still runs
                    // and the error is wrapped.
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    // The error is rethrown as LogonException with the original message and the
                    // original exception as its inner exception. The rollback runs first, so the
                    // DAO's writes are undone before the caller sees the error.
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                // The outer finally closes the connection after a successful commit and after a
                // rollback and rethrow alike.
                objIDAReadWrite.Close();
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    InpatientDynamicEffectiveDailyReportDAO objorderDAO = new InpatientDynamicEffectiveDailyReportDAO(objIDAReadWrite);
                    // This follows the same transaction pattern as insertEntity. The DataSet is
                    // passed on unchanged, and the single commit covers everything the DAO writes.
                    objorderDAO.updateEntity(entityData);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess objIDAReadWrite = DataAccessFactory.instance.CreateDataAccess();
            objIDAReadWrite.Open();
            // Like insert and update, the delete runs in a transaction and is rolled back on
            // failure.
            SingleTransaction trans = new SingleTransaction(objIDAReadWrite);
            trans.Begin();
            try
            {
                try
                {
                    InpatientDynamicEffectiveDailyReportDAO objorderDAO = new InpatientDynamicEffectiveDailyReportDAO(objIDAReadWrite);
                    objorderDAO.deleteEntity(entityData);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                objIDAReadWrite.Close();
            }
        }
        /// <summary>
        /// 按照主键查询
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>查询到的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Lookups use the connection without a transaction. The finally block closes it only
            // after the DAO's return value has been obtained.
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                InpatientDynamicEffectiveDailyReportDAO objorderDAO = new InpatientDynamicEffectiveDailyReportDAO(objIDARead);
                return objorderDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 按照主键组合项查询
        /// </summary>
        /// <param name="KeyValue">主键组合值</param>
        /// <returns>查询到的数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                InpatientDynamicEffectiveDailyReportDAO objorderDAO = new InpatientDynamicEffectiveDailyReportDAO(objIDARead);
                // The cast makes overload resolution bind to the DAO's FindByPrimaryKey(object),
                // so the whole key list is passed as one argument.
                return objorderDAO.FindByPrimaryKey((object)KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 根据科室ID和当前日期查找记录数
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="StartDate">上一日的日期</param>
        /// <returns>上日的记录</returns>
        public InpatientDynamicEffectiveDailyReportData FindRecordByOfficeIdRules(string officeID, DateTime StartDate)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                InpatientDynamicEffectiveDailyReportDAO objorderDAO = new InpatientDynamicEffectiveDailyReportDAO(objIDARead);
                // The DAO's typed record is returned directly, and the DAO decides what it holds
                // when no row matches the office and date.
                return objorderDAO.FindRecordByOfficeIdDAO(officeID, StartDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
        /// <summary>
        /// 根据科室ID和当前日期查检查记录是否存在
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="Date">当前日期</param>
        /// <returns></returns>
        public bool FindRecordIsExistByDateTimeRules(string officeID, DateTime Date)
        {
            IDataAccess objIDARead = DataAccessFactory.instance.CreateDataAccess();
            objIDARead.Open();
            try
            {
                InpatientDynamicEffectiveDailyReportDAO objorderDAO = new InpatientDynamicEffectiveDailyReportDAO(objIDARead);
                // The DAO's existence check is returned as is. Any error, including a failed
                // query, becomes a LogonException rather than a false result.
                return objorderDAO.FindRecordIsExistByDateTimeDAO(officeID, Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                objIDARead.Close();
            }
        }
    }
}
