/*
 * Forwards DataSet-based insert, update and delete calls, key lookups, a history purge and a
 * report-date existence check to a new ImproveUserDataTableRules instance created inside each
 * method. The class derives from MarshalByRefObject and keeps no fields, so nothing is shared
 * between calls. Every exception is rethrown as LogonException with the caught exception passed as
 * the second argument.
 */
using System;
using System.Data;
using EntityData.His.Nurse;
using BusinessRules.His.PatientCase.ReportCommon;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.PatientCase.ReportCommon 
{
    public class ImproveUserDataTableFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// Empty constructor; each method creates its own rules object, so there is nothing to
        /// initialise.
        /// </summary>
        public ImproveUserDataTableFacade()
        {
        }
        /// <summary>
        /// 插入实体
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Passes the DataSet whole; how its rows are written is decided by the rules class.
            try
            {
                ImproveUserDataTableRules rules = new ImproveUserDataTableRules();
                rules.insertEntity(entityData);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 修改实体
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Update forwards the same kind of DataSet as insert; which rows count as changed is
            // left to ImproveUserDataTableRules.
            try
            {
                ImproveUserDataTableRules rules = new ImproveUserDataTableRules();
                rules.updateEntity(entityData);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ImproveUserDataTableRules rules = new ImproveUserDataTableRules();
                rules.deleteEntity(entityData);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 单一主键表结果查询
        /// </summary>
        /// <param name="strKeyValue">要查询的主键的键值.</param>
        /// <returns>满足条件的记录集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Object-typed key, forwarded without conversion or null check.
            try
            {
                ImproveUserDataTableRules rules = new ImproveUserDataTableRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// DataTable 表查询
        /// </summary>
        /// <param name="KeyValue">要查询的主键的键值.</param>
        /// <returns>满足条件的记录集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Chosen over the object overload only when the argument's static type is ArrayList.
            try
            {
                ImproveUserDataTableRules rules = new ImproveUserDataTableRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    
        /// <summary>
        /// 根据报表，每次删除历史数据
        /// </summary>
        public void deleteHistorytDateBeforeEveryTimes()
        {
            // Takes no arguments, so the scope of what it removes is set entirely inside the rules
            // class; it returns nothing, and completion is known only by the absence of an
            // exception.
            try
            {
                ImproveUserDataTableRules rules = new ImproveUserDataTableRules();
                rules.deleteHistorytDateBeforeEveryTimes();
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
		/// 根据报表及起止日期,查询报表日期是否存在
		/// </summary>
		public string FindQuarterReportDateIsExist(string sReportId,int iReportType,int M_Q_A,DateTime dtStart,DateTime dtEnd)
		{
			// All five arguments, including M_Q_A and both dates, pass through unchanged, and the
			// answer comes back as a string rather than a bool; how that string signals existence
			// is defined by the rules class.
			try
			{
				ImproveUserDataTableRules rules = new ImproveUserDataTableRules();
                return rules.FindQuarterReportDateIsExist(sReportId,iReportType,M_Q_A,dtStart,dtEnd);
			}
			catch(Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
    }
}
