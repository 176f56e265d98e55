/*
 * Provides business rules for quality-control records exchanged as DataSets, each method
 * delegating to one EPadQualityCtrlRecordDAO method. Every method creates a connection from
 * DataAccessFactory.instance, opens it, and closes it in a finally block. There is no choice of
 * connection index here. Insert, update and delete run inside a SingleTransaction that commits on
 * success and rolls back on any exception. Key lookups and report queries run without a
 * transaction. Every exception is rethrown as LogonException carrying the original message and the
 * inner exception, and the class keeps no state between calls.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.ErpPad;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// EPadQualityCtrlRecordRules 业务规则
    /// </summary>
    public class EPadQualityCtrlRecordRules
    {
        public EPadQualityCtrlRecordRules()
        {
        }

        #region IBusinessRules接口函数

        /// <summary>
        /// 插入实体。
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A fresh connection per call means separate calls never share a transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            // The transaction begins after Open, so a failing Open throws before the try block and
            // neither rollback nor Close runs.
            tran.Begin();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                // The whole DataSet goes to the DAO, which decides which rows and tables it
                // writes.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (System.Exception exp)
            {
                // Rollback undoes whatever the DAO wrote before failing, then the error is
                // rethrown wrapped.
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 更新实体。
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (System.Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 删除实体。
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (System.Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据单键示实体。
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>实体</returns>

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The key is passed as object. For a single-key lookup the DAO receives it unchanged
            // and returns a DataSet.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据多键示实体。
        /// </summary>
        /// <param name="KeyValue">主键值数组</param>
        /// <returns>实体</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Overload resolution happens at compile time. An argument typed as ArrayList selects
            // this multi-key version over the object overload, while an ArrayList held in an
            // object variable goes to the single-key one.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 医疗质量报表对应的方法函数

        /// <summary>
        /// 获取质量报表的数据集合
        /// </summary>
        public DataSet GetQuilityContrlReportData(string strCondition)
        {
            // strCondition is handed to the DAO unchanged, and the report DataSet is returned
            // after the connection closes.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                return dao.GetQuilityContrlReportData(strCondition);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 质量报表查询相关方法。针对Tab签的病历质量控制检索
        /// <para>/// 获取质量报表的数据集合</para>
        /// </summary>
        public DataSet GetQuilityContrlReportDataforTabQCRecord(DateTime BegincheckdDate, DateTime EndcheckdDate, string strCondition)
        {
            // The begin and end check dates and strCondition are passed straight through. This
            // layer does not validate that the range is ordered.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                return dao.GetQuilityContrlReportDataforTabQCRecord(BegincheckdDate, EndcheckdDate, strCondition);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 质量报表查询相关方法。针对Tab签的科室病历质量检索
        /// <para>/// 获取质量报表的数据集合</para>
        /// </summary>
        public DataSet GetQuilityContrlReportDataforTabQCdoctor(DateTime BegincheckdDate, DateTime EndcheckdDate, string strCondition)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                return dao.GetQuilityContrlReportDataforTabQCdoctor(BegincheckdDate, EndcheckdDate, strCondition);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        
        public DataSet GetDistinctQuilityDoctor()
        {
            // This read takes no parameters and returns whatever DataSet the DAO builds.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EPadQualityCtrlRecordDAO dao = new EPadQualityCtrlRecordDAO(data);
                return dao.GetDistinctQuilityDoctor();
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
      
        #endregion
    }
}
