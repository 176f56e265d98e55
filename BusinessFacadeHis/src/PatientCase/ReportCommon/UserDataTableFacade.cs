/*
 * Exposes counts, reports and record maintenance for a user data table by passing each request to
 * a new UserDataTableRules instance and returning its result unchanged. The class holds no fields,
 * so its methods need no call order and one instance can serve any number of callers. Every method
 * follows one path: create the rules object inside a try block, make a single call, and rethrow
 * any failure as a LogonException. That exception copies the original message and keeps the
 * original exception as its inner exception. Because the class derives from MarshalByRefObject, a
 * caller in another application domain reaches it through a proxy, and the work runs where the
 * facade lives.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.ReportCommon;

namespace BusinessFacade.His.PatientCase.ReportCommon
{
	/// <summary>
	///   UserDataTableRules 的摘要说明。
	/// </summary>
	public class UserDataTableFacade : MarshalByRefObject
	{
		/// <summary>
		/// Nothing is set up here because each method builds its own rules object.
		/// </summary>
		public UserDataTableFacade()
		{
		}
		
		public void insertEntity(DataSet entityData)
		{
			// The rules object is created inside the try, so a failure in its constructor also
			// surfaces as a LogonException, not only a failure in the insert.
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				userDataTable.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// The catch takes every exception type, so a LogonException raised below comes
				// back wrapped in a second one; callers looking for the first cause should follow
				// InnerException.
				throw (new LogonException(e.Message,e));
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				userDataTable.updateEntity(entityData);
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				userDataTable.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}
		
		/// <summary>
		/// Overloads are chosen at compile time. An argument whose static type is ArrayList, or a
		/// bare null literal, selects the ArrayList overload below, while an ArrayList held in an
		/// object variable lands here.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				return(userDataTable.FindByPrimaryKey(strKeyValue));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// The list is handed on as it is; this layer checks neither its length nor the types of
		/// its elements.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				return(userDataTable.FindByPrimaryKey(KeyValue));																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		#region 内部方法
		/// <summary>
		/// Takes no input and returns nothing, so success shows only as the absence of a
		/// LogonException.
		/// </summary>
		public void deleteHistorytDateBeforeEveryTimes()
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				userDataTable.deleteHistorytDateBeforeEveryTimes();																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 例公费病人集计（所有出院病人数）
		/// </summary>
		/// <param name="StartDate">开始时间</param>
		/// <param name="EndDate">结束时间</param>
		/// <returns>满足条件的公费病人数</returns>
		public int InhosPatientOriginAll(string officeID, DateTime StartDate, DateTime EndDate)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				// The office and the dates are forwarded as given. Nothing here checks that
				// StartDate comes before EndDate, so any such rule has to be kept by the rules
				// layer.
				return userDataTable.InhosPatientOriginAll(officeID, StartDate, EndDate);																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 例公费病人集计（所有出院病人数）
		/// </summary>
		/// <param name="StartDate">开始时间</param>
		/// <param name="EndDate">结束时间</param>
		/// <returns>满足条件的公费病人数</returns>
		public int InhosPatientOriginAll(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				// This is the same count without an office filter. Two DateTime arguments select
				// this overload, and a leading string selects the one above.
				return userDataTable.InhosPatientOriginAll(StartDate, EndDate);																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 不适当占床集计
		/// </summary>
		/// <param name="officeName">科室名称</param>
		/// <param name="StartDate">开始时间</param>
		/// <param name="EndDate">结束时间</param>
		/// <returns>满足条件的病人数</returns>
		public int IMPROPRIATESICKBEDCOUNT(string officeName, DateTime StartDate, DateTime EndDate)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				// officeName is not checked here, so a null name reaches the rules layer as null.
				return userDataTable.IMPROPRIATESICKBEDCOUNT(officeName, StartDate, EndDate);																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 不适当占床集计
		/// </summary>
		/// <param name="StartDate">开始时间</param>
		/// <param name="EndDate">结束时间</param>
		/// <returns>满足条件的病人数</returns>
		public int IMPROPRIATESICKBEDCOUNT(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				// This call leaves out the office name and passes only the date range.
				return userDataTable.IMPROPRIATESICKBEDCOUNT(StartDate, EndDate);																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 门诊特需工作量报表
		/// </summary>
		/// <param name="StartDate">开始时间</param>
		/// <param name="EndDate">结束时间</param>
		/// <returns>满足条件的数据集</returns>
		public DataSet Rep_mzzygzl_Week(DateTime StartDate, DateTime EndDate)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				// The DataSet comes straight from the rules layer, so whatever it returns,
				// including null, is what the caller receives.
				return userDataTable.Rep_mzzygzl_Week(StartDate, EndDate);																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}

		/// <summary>
		/// 病理统计报表
		/// </summary>
		/// <param name="ProcName">存储过程名</param>
		/// <param name="StartDate">开始时间</param>
		/// <param name="EndDate">结束时间</param>
		/// <returns>满足条件的数据集</returns>
		public DataSet PathologicalStatisticsReport_Proc(string ProcName, DateTime StartDate, DateTime EndDate)
		{
			try
			{
				UserDataTableRules userDataTable = new UserDataTableRules();				
				// ProcName is passed on as plain text and is not validated here, so which
				// procedure runs is decided by the caller's string and the rules layer.
				return userDataTable.PathologicalStatisticsReport_Proc( ProcName, StartDate, EndDate);																				
			}
			catch(Exception e)
			{
				throw (new LogonException(e.Message,e));
			}
		}
		#endregion
	}
}
