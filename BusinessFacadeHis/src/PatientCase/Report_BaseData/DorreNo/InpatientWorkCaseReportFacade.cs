/*
 * Hands DataSet inserts, updates, deletes and primary-key lookups to InpatientWorkCaseReportRules.
 * It also adds FindRecordByOfficeId, which returns a typed InpatientWorkCaseReportData for an
 * office ID and start date instead of a DataSet. Each call makes its own rules object, so no state
 * passes between calls, and every failure comes back as LogonException with the original exception
 * inside.
 */
using System;
using System.Data;
using System.Collections;
using EntityData.His.PatientCase.Report_BaseData.DorreNo;
using BusinessRules.His.PatientCase.Report_BaseData.DorreNo;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Transactions;



namespace BusinessFacade.His.PatientCase.Report_BaseData.DorreNo
{
    /// <summary>
    /// 说明:Facade	
    /// 创建日期：2007-9-26
    /// </summary>
    public class InpatientWorkCaseReportFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                InpatientWorkCaseReportRules rules = new BusinessRules.His.PatientCase.Report_BaseData.DorreNo.InpatientWorkCaseReportRules();
                // The DataSet is passed on untouched, and its rows and tables are read only by the
                // rules layer.
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // The caller sees LogonException, and the real cause is in its InnerException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                InpatientWorkCaseReportRules rules = new BusinessRules.His.PatientCase.Report_BaseData.DorreNo.InpatientWorkCaseReportRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                InpatientWorkCaseReportRules rules = new BusinessRules.His.PatientCase.Report_BaseData.DorreNo.InpatientWorkCaseReportRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更据主键值查询数据
        /// </summary>
        /// <param name="strKeyValue">主键值，如果为组合主键值，用逗号隔开（其中字符串类型的用单引号引上）</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                InpatientWorkCaseReportRules rules = new BusinessRules.His.PatientCase.Report_BaseData.DorreNo.InpatientWorkCaseReportRules();
                // A composite key such as 5,'ABC' is handed over as one Object, and the rules
                // class splits it.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更据主键值查询数据
        /// </summary>
        /// <param name="KeyValue">键值集合</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                InpatientWorkCaseReportRules rules = new BusinessRules.His.PatientCase.Report_BaseData.DorreNo.InpatientWorkCaseReportRules();
                // Key parts arrive as ArrayList items, and their order has to match what the rules
                // class expects.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This is the only method here that returns an entity object rather than a DataSet, and
        /// the facade passes officeID and StartDate through without checking either.
        /// </summary>
        public InpatientWorkCaseReportData FindRecordByOfficeId(string officeID, DateTime StartDate)
        {
            try
            {
                // Written with the short class name from the imported namespace, which refers to
                // the same InpatientWorkCaseReportRules class as the fully qualified name used
                // above.
                InpatientWorkCaseReportRules rules = new InpatientWorkCaseReportRules();
                return rules.FindRecordByOfficeId(officeID, StartDate);
            }
            catch (Exception e)
            {
                // Wrapped like the other methods, so a failed report lookup also surfaces as
                // LogonException.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
