/*
 * Forwards record operations and per-department daily lookups for the inpatient effectiveness
 * daily report to InpatientDynamicEffectiveDailyReportRules. Insert, update, delete and key lookup
 * work on DataSets. The department lookup instead returns a typed
 * InpatientDynamicEffectiveDailyReportData, and the existence check returns a bool. Each method
 * builds a fresh rules object, so nothing is shared between calls. Every method wraps failures in
 * LogonException with the original as InnerException. Deriving from MarshalByRefObject lets
 * callers in another application domain use an instance through a proxy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.Report_BaseData.Hospital_BellaNex;
using EntityData.His.PatientCase.Report_BaseData.Hospital_BellaNex;

namespace BusinessFacade.His.PatientCase.Report_BaseData.Hospital_BellaNex
{
	/// <summary>
	/// 用于在院患者动态住院疗效日报表的操作逻辑接口实现
	/// </summary>
	/// <class>BusinessFacade.His.PatientCase.Report_BaseData.Hospital_BellaNex.InpatientDynamicEffectiveDailyReportFacade</class>
	/// <date>2008-02-27</date>
	public class InpatientDynamicEffectiveDailyReportFacade : MarshalByRefObject
	{
        /// <summary>
        /// Empty constructor; the class holds no state to set up.
        /// </summary>
        public InpatientDynamicEffectiveDailyReportFacade()
		{
		}

		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <function>insertEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				InpatientDynamicEffectiveDailyReportRules inpatientDynamicEffectiveDailyReportRules = new InpatientDynamicEffectiveDailyReportRules();
				inpatientDynamicEffectiveDailyReportRules.insertEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <function>updateEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				InpatientDynamicEffectiveDailyReportRules inpatientDynamicEffectiveDailyReportRules = new InpatientDynamicEffectiveDailyReportRules();
				inpatientDynamicEffectiveDailyReportRules.updateEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <function>deleteEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				InpatientDynamicEffectiveDailyReportRules inpatientDynamicEffectiveDailyReportRules = new InpatientDynamicEffectiveDailyReportRules();
				inpatientDynamicEffectiveDailyReportRules.deleteEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 根据主键值查询记录
		/// </summary>
		/// <function>FindByPrimaryKey</function>
		/// <param name="strKeyValue">主键数据</param>
		/// <returns>记录数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				InpatientDynamicEffectiveDailyReportRules inpatientDynamicEffectiveDailyReportRules = new InpatientDynamicEffectiveDailyReportRules();
                // Single-key lookup; as with the other facades, a key held in an object variable
                // comes here even if it is an ArrayList.
                return inpatientDynamicEffectiveDailyReportRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 重载FindByPrimaryKey方法
		/// </summary>
		/// <function>FindByPrimaryKey</function>
		/// <param name="KeyValue">多个主键值</param>
		/// <returns>记录数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				InpatientDynamicEffectiveDailyReportRules inpatientDynamicEffectiveDailyReportRules = new InpatientDynamicEffectiveDailyReportRules();
                // Multi-key lookup with the ArrayList forwarded unchanged.
                return inpatientDynamicEffectiveDailyReportRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}

        /// <summary>
        /// 根据OfficeId来查询记录
        /// </summary>
        /// <function>FindRecordByOfficeIdFacade</function>
        /// <param name="officeID">科室Id</param>
        /// <returns>记录数据集</returns>
        public InpatientDynamicEffectiveDailyReportData FindRecordByOfficeIdFacade(string officeID,DateTime  StartDate)
        {
            try
            {
                InpatientDynamicEffectiveDailyReportRules inpatientDynamicEffectiveDailyReportRules = new InpatientDynamicEffectiveDailyReportRules();
                // Returns a typed entity rather than a DataSet; officeID and StartDate are passed
                // as given, and whether a missing record yields null or an empty entity is decided
                // by the rules layer.
                return inpatientDynamicEffectiveDailyReportRules.FindRecordByOfficeIdRules(officeID,  StartDate);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// 根据officeid 和时间来判断记录是否存在
        /// </summary>
        public bool FindRecordIsExistByDateTimeFacade(string officeID, DateTime Date)
        {
            try
            {
                InpatientDynamicEffectiveDailyReportRules inpatientDynamicEffectiveDailyReportRules = new InpatientDynamicEffectiveDailyReportRules();
                // The bool comes straight from the rules layer; callers can use it before
                // insertEntity to see whether a record for this officeID and Date is already
                // there, and the facade itself enforces no such order.
                return inpatientDynamicEffectiveDailyReportRules.FindRecordIsExistByDateTimeRules(officeID,Date);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
	}
}
