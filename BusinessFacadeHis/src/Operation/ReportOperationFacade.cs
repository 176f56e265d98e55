/*
 * Exposes three operation report queries to remote callers. Each public method creates its own
 * ReportOperationRules, passes its arguments on unchanged and returns the DataSet that call
 * produces. The class has no fields, so calls share no state and can come in any order. An
 * exception from the rules layer is rethrown as a LogonException that carries the original message
 * and keeps the original exception as its inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Operation;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Operation
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain use an instance
	/// through a proxy, while each call runs in the domain where the object lives.
	/// </summary>
	public class ReportOperationFacade : MarshalByRefObject
	{
		public ReportOperationFacade()
		{
		}
		/// <summary>
		/// 查询手术开单执行科室的收费项目
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="occurofficeID"></param>
		/// <returns></returns>
		public DataSet FindOperationBillDrawLeechdom(DateTime startTime,DateTime endTime,string occurofficeID)
		{
			try
			{
				ReportOperationRules roles =new ReportOperationRules();
				return roles.FindOperationBillDrawLeechdom(startTime,endTime,occurofficeID);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}
		/// <summary>
		/// 查询手术开单执行科室最近的收费项目
		/// </summary>
		/// <param name="occurofficeID"></param>
		/// <returns></returns>
		public DataSet FindOperationBillDrawLeechdom(string occurofficeID)
		{
			try
			{
				ReportOperationRules roles =new ReportOperationRules();
				return roles.FindOperationBillDrawLeechdom(occurofficeID);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}

		/// <summary>
		/// 按时间获取手术数据
		/// </summary>
		/// <param name="startdate"></param>
		/// <param name="enddate"></param>
		/// <returns></returns>
		public DataSet GetAllInfoByDate( DateTime startdate , DateTime enddate)
		{
			try
			{
				ReportOperationRules roles =new ReportOperationRules();
				return roles.GetAllInfoByDate(startdate, enddate);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}
	}
}
