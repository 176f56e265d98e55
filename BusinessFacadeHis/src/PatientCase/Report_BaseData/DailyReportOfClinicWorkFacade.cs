/*
 * Forwards requests for the daily clinic workload statistics to a new DailyReportOfClinicWorkRules
 * instance made in each method: record maintenance, per-office and per-date queries, existence
 * checks, and register and clinic figures for the office report. It derives from
 * MarshalByRefObject and has no fields, so calls share no state. Only some methods wrap failures:
 * the insert, update, delete, primary-key lookups, the office-and-date existence query and the
 * report methods rethrow any exception as LogonException. The remaining query, existence-check and
 * delete-by-office methods have no try block, so their exceptions reach the caller with their
 * original type. A caller that needs one failure type must handle both.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.PatientCase.Report_BaseData
{
	/// <summary>
	///DailyReportOfClinicWorkFacade 的摘要说明。
	/// </summary>
	public class DailyReportOfClinicWorkFacade:MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DailyReportOfClinicWorkFacade(){}

        #region

        /// <summary>
        /// 插入每日工作量统计
        /// </summary>
        /// <param name="entityData">每日工作量统计实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Any exception from the rules layer, including one from its constructor, is rethrown
            // below as LogonException with the original message.
            try
            {
                // A new rules object is built for each call; no instance is shared between
                // methods.
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule = new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新每日工作量统计
        /// </summary>
        /// <param name="entityData">每日工作量统计实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // The dataset is handed over unchanged; which rows get updated is decided by the
                // rules layer.
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                rule.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }	
	
        /// <summary>
        /// 删除每日工作量统计
        /// </summary>
        /// <param name="entityData">每日工作量统计实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // This overload deletes by the rows in the dataset; the overload below takes an
                // office and a date instead.
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                rule.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }	

	    /// <summary>
		/// 由科室和日期删除每日工作量统计实体数据
	    /// </summary>
		/// <param name="officeID">科室Id</param>
		/// <param name="Date">日期</param>
	    public void deleteEntity(string officeID,DateTime Date)
        {
		    // Deletion by office and date is wrapped in LogonException, unlike
		    // deleteRecordByOfficeId further down, which calls a different rules method, returns
		    // an int and is not wrapped.
		    try
		    {
			    BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule=new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                // The DateTime is passed as is, time part included; whether only the date part is
                // used depends on the rules layer.
                rule.deleteEntity(officeID,Date);
		    }
		    catch(Exception ex)
		    {
			    throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
		    }
	    }	

        /// <summary>
        /// 由主键获取每日工作量统计实体数据
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                // Returns the rules layer's DataSet directly, with no null or empty check.
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 由主键集合获取每日工作量统计实体数据
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                // The key list goes through unchanged; an empty list or repeated keys are handled,
                // if at all, by the rules layer.
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        #endregion


        /// <summary>
        /// 按照给出的时间段统计并保存记录(可按照医生分别统计)
        /// </summary>
        public DataSet FindRecordByOfficeId(string officeID,string StartDate,string EndDate)
        {
            // No try block here, so a failure in the rules layer reaches the caller with its own
            // type, not as LogonException.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            // The start and end dates arrive as strings and are passed through without parsing, so
            // their format must be the one the rules layer expects.
            return rule.FindRecordByOfficeIdRules(officeID,StartDate,EndDate);
        }

        /// <summary>
        /// 按照给出的时间统计并保存记录(可按照医生分别统计)
        /// </summary>
        public DataSet FindRecordByOfficeId(string officeID,string Date)
        {
            // Single-date overload; the date string is forwarded unparsed, just as in the range
            // overload above.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindRecordByOfficeIdRules(officeID,Date);
        }

        /// <summary>
        /// 按照给出的时间段按照某个医生统计记录(可按照医生分别统计)
        /// </summary>
        public DataSet FindRecordByOfficeIdAndOperatorFacade(string officeID,string StartDate,string EndDate,string Operator)
        {
            // Adds an operator filter to the range query; all four strings are forwarded as
            // received.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindRecordByOfficeIdAndOperatorRules(officeID,StartDate,EndDate,Operator);
        }

        /// <summary>
        /// 根据日期查询当日所有的统计记录
        /// </summary>
        public DataSet FindRecordExistByDateTimeFacade(DateTime Date)
        {
            // Unwrapped: exceptions propagate with their original type.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindRecordExistByDateTimeRules(Date);
        }

        /// <summary>
        /// 根据日期查询当日所有的统计记录
        /// </summary>
        public DataSet FindRecordExistByDateTimeFacade(string officeID,DateTime Date)
        {
            // Of the date-based lookups, only this office-and-date overload wraps failures in
            // LogonException.
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                return rule.FindRecordExistByDateTimeRules(officeID,Date);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据日期查询当日所有的统计记录
        /// </summary>
        public DataSet FindOneRecordExistByDateTimeFacade(string officeID,DateTime Date)
        {
            // Calls the rules layer's "One" variant, a different method from the one used by the
            // overload just above for the same arguments; exceptions are not wrapped.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindOneRecordExistByDateTimeRules(officeID,Date);
        }

        /// <summary>
        /// 根据日期查询是否有统计记录
        /// </summary>
        public bool FindRecordIsExistByDateTimeFacade(DateTime Date)
        {
            // Returns the rules layer's boolean directly; because there is no try block, a failed
            // query throws instead of returning false.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindRecordIsExistByDateTimeRules(Date);
        }

        /// <summary>
        /// 根据日期查询是否有统计记录和科室的范围
        /// </summary>
        public bool FindRecordIsExistByDateTimeFacade(string officeID,DateTime Date)
        {
            // Office-scoped form of the existence check; same unwrapped error behavior.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindRecordIsExistByDateTimeRules(officeID,Date);
        }
        /// <summary>
        /// 根据日期查询是否有统计记录和科室的范围
        /// </summary>
        public bool FindOneRecordIsExistByDateTimeFacade(string officeID,DateTime Date)
        {
            // Forwards to the rules layer's "One" existence check; unwrapped, so a failure throws
            // rather than yielding false.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindOneRecordIsExistByDateTimeRules(officeID,Date);
        }

        /// <summary>
        /// 查询昨日统计信息
        /// </summary>
        public DataSet FindYestodayRecordExistByDateTimeFacade(DateTime Date)
        {
            // The given Date is passed unchanged; any stepping back a day happens in the rules
            // layer, not here.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindYestodayRecordExistByDateTimeRules(Date);
        }

        /// <summary>
        /// 根据日期查询该日是否手工统计过
        /// </summary>
        public bool FindRecordIsOperatorMarkByDateTimeFacade(DateTime Date)
        {
            // Boolean from the rules layer is returned directly; exceptions are not wrapped.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.FindRecordIsOperatorMarkByDateTimeRules(Date);
        }

        /// <summary>
        /// 按照科室和日期删除统计记录
        /// </summary>
        public int deleteRecordByOfficeId(string officeID,DateTime Date)
        {
            // Unlike deleteEntity(string, DateTime), this call returns the rules layer's int and
            // lets exceptions escape unwrapped.
            BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
            return rule.deleteRecordByOfficeIdRules(officeID,Date);
        }

        #region 科室统计报表

        /// <summary>
        /// 获取挂号信息
        /// </summary>
        /// <param name="dateTime">日期</param>
        public DataSet GetRegisterInfo(DateTime dateTime)
        {
            // The report methods that follow all wrap failures in LogonException.
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                return rule.GetRegisterInfo(dateTime);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 获取某科室的挂号信息
        /// </summary>
        /// <param name="dateTime">日期</param>
        /// <param name="registerOfficeId">科室Id</param>
        public DataSet GetRegisterInfo(DateTime dateTime, string registerOfficeId)
        {
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                // The office id is forwarded as received, with no check for null or empty.
                return rule.GetRegisterInfo(dateTime,registerOfficeId);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 获取就诊信息
        /// </summary>
        /// <param name="dateTime">日期</param>
        public DataSet GetClinicInfo(DateTime dateTime)
        {
           // Any exception in the clinic query is rethrown as LogonException.
           try
            {
               BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
               return rule.GetClinicInfo(dateTime);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 获取某科室就诊统计
        /// </summary>
        public DataSet GetClinicInfo(DateTime dateTime, string registerOfficeId)
        {
            try
            {
                BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules rule =new BusinessRules.His.PatientCase.Report_BaseData.DailyReportOfClinicWorkRules();
                // Office-scoped clinic figures; both arguments pass through unchanged.
                return rule.GetClinicInfo(dateTime,registerOfficeId);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
		#endregion
	}
}
