/*
 * Serves outpatient workload and cash-collection reports, along with record maintenance, through
 * two facades, each backed by its own rules class. Every method creates a new rules object and
 * makes one call with its arguments unchanged. For most methods the result of that call is
 * returned as is, so neither class keeps state between calls or needs the calls in any order. Any
 * exception from the rules constructor or from the call is rethrown as a LogonException, which
 * carries the original message and keeps the original as its inner exception. Both classes derive
 * from MarshalByRefObject, so callers in another application domain use them through a proxy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.Report_BaseData.DorreNo;
using EntityData.His.PatientCase.Report_BaseData.DorreNo;

namespace BusinessFacade.His.PatientCase.Report_BaseData.DorreNo
{
	/// <summary>
	///   OutpatientWorkCaseReportRules 的摘要说明。
	/// </summary>
    public class OutpatientWorkCaseReportFacade : MarshalByRefObject
	{
		/// <summary>
		/// Holds no state, so one instance can be shared by all callers.
		/// </summary>
		public OutpatientWorkCaseReportFacade()
		{
		}
		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The rules object is built inside the try, so failures in its constructor are
				// wrapped the same way as failures in the call.
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();				
				rules.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// Every exception type is caught here, so a LogonException thrown further down
				// arrives wrapped in another LogonException.
				throw (new LogonException(e.Message,e));
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();				
				rules.updateEntity(entityData);
			}
			catch (Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();				
				rules.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}
		
		/// <summary>
		/// The static type of the argument decides the overload. A value typed as ArrayList, or a
		/// literal null, goes to the ArrayList overload below, and anything typed as object comes
		/// here.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();				
				return(rules.FindByPrimaryKey(strKeyValue));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();				
				// The key list is not inspected at this layer; it is forwarded as it is.
				return(rules.FindByPrimaryKey(KeyValue));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		#region 特需门诊日工作量
		/// <summary>
		/// 根据科室和记录日期检索
		/// </summary>
		/// <param name="officeID">科室ID</param>
		/// <param name="doctorID">医生ID</param>
		/// <param name="StartDate">记录日期</param>
		/// <returns>一条门诊特需工作量记录</returns>
		public OutpatientWorkCaseReportData FindRecordByOfficeId(string officeID, string doctorID, DateTime StartDate)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();				
				// Returns the typed OutpatientWorkCaseReportData instead of a DataSet. Whether a
				// missing record gives null or an empty object is decided by the rules layer.
				return(rules.FindRecordByOfficeId(officeID, doctorID, StartDate));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// DoctorBonusRatio表中的数据返入门诊医生工作量日报表中
		/// </summary>
		/// <param name="StartDate">查询开始时间</param>
		/// <param name="EndDate">查询结束时间</param>
		/// <param name="OfficeID">门诊诊所ID</param>
		/// <returns>查询结果集</returns>
		public DataSet DoctorClinicAmountBackReport(DateTime StartDate, DateTime EndDate, string OfficeID)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();			
				// In this overload OfficeID comes last, after the two dates, so adding or removing
				// the third argument is the only thing that switches between the two overloads.
				return rules.DoctorClinicAmountBackReport(StartDate, EndDate, OfficeID);		
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// DoctorBonusRatio表中的数据返入门诊医生工作量日报表中
		/// </summary>
		/// <param name="StartDate">查询开始时间</param>
		/// <param name="EndDate">查询结束时间</param>
		/// <returns>查询结果集</returns>
		public DataSet DoctorClinicAmountBackReport(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();			
				// Without an office ID, only the date range is passed on.
				return rules.DoctorClinicAmountBackReport(StartDate, EndDate);		
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 统计科室工作量
		/// </summary>
		/// <param name="StartDate">统计开始时间</param>
		/// <param name="EndDate">统计结束时间</param>
		/// <returns>统计结果集</returns>
		public DataSet OfficeSumAmountReport(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();			
				// The date range reaches the rules layer unchecked, so a reversed range is
				// handled, or not, below this facade.
				return rules.OfficeSumAmountReport(StartDate, EndDate);		
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 挂号员领取现金统计
		/// </summary>
		/// <param name="StartDate">统计开始时间</param>
		/// <param name="EndDate">统计结束时间</param>
		/// <returns>满足条件的数据集</returns>
		public DataSet RegisterGetMoney(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();			
				// Takes a date range only and returns the DataSet produced below.
				return rules.RegisterGetMoney(StartDate, EndDate);		
			}
			catch(Exception e)
			{
				// Written in a different style from the other catch blocks but behaves the same:
				// any exception becomes a LogonException with the original as its inner exception.
				throw (new LogonException(e.Message, e));
			}

		}

		/// <summary>
		/// 医生现金领取统计记录表
		/// </summary>
		/// <param name="StartDate">统计开始时间</param>
		/// <param name="EndDate">统计结束时间</param>
		/// <returns>满足条件的数据集</returns>
		public DataSet DoctorGotMoneyReport(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();			
				// Takes a date range only; the DataSet is returned as the rules layer builds it.
				return rules.DoctorGotMoneyReport(StartDate, EndDate);		
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 保存门诊工作日报表所需数据
		/// </summary>
		/// <param name="StartDate">查询开始日期</param>
		/// <param name="EndDate">查询结束日期</param>
		/// <returns>查询结果集</returns>
		public DataSet FenneTixDayReport(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();			
				// Despite the description, no data is passed in here. Any saving is done by the
				// rules layer from the two dates, and the resulting DataSet is returned.
				return rules.FenneTixDayReport(StartDate, EndDate);		
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 急诊诊室工作量统计
		/// </summary>
		/// <param name="StartDate">统计开始日期</param>
		/// <param name="EndDate">统计结束日期</param>
		/// <returns>统计结果集</returns>
		public DataSet FenneTixWorkCaseReport(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				OutpatientWorkCaseReportRules rules = new OutpatientWorkCaseReportRules();			
				// This call has the same shape as the one above but goes to a different rules
				// method.
				return rules.FenneTixWorkCaseReport(StartDate, EndDate);		
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}
		#endregion
	}

    /// <summary>
    /// This class has no explicit constructor, so the compiler supplies a public parameterless one.
    /// Like the class above, it keeps no fields.
    /// </summary>
    public class DoctorGetMoneyFacade : MarshalByRefObject
    {
 
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object per call means no rules state carries over from one insert to
                // the next.
                DoctorGetMoneyRules rules = new DoctorGetMoneyRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // This wraps in the same way as the first facade, so callers can handle both
                // classes with one LogonException handler.
                throw (new LogonException(e.Message, e));
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                DoctorGetMoneyRules rules = new DoctorGetMoneyRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                DoctorGetMoneyRules rules = new DoctorGetMoneyRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            return null;
        }
        /// <summary>
        /// 返回医生领取金额统计表的最新数据
        /// </summary>
        /// <returns></returns>
        public DoctorGetMoneyData FindDoctorGetMoney()
        {
            try
            {
                DoctorGetMoneyRules rules = new DoctorGetMoneyRules();
                // Takes no arguments. Which record counts as the newest is decided by
                // DoctorGetMoneyRules, and its typed result is returned unchanged.
                return rules.FindDoctorGetMoney();
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }
	}
}
