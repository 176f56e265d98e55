/*
 * Fetches a statistics DataSet for a start and end time from a new StatDataByOfficeDoctorRules,
 * rethrowing any failure as LogonException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ReportDesign;
namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// 日门诊量，科室、日期,医生组合。
	/// </summary>
	public class StatDataByOfficeDoctorFacade : MarshalByRefObject
	{
		/// <summary>
		/// Neither bound is checked here; both DateTime values reach the rules method as given.
		/// </summary>
		public DataSet FindStatDataByOfficeDoctor(DateTime startTime,DateTime endTime)
		{
			try
			{
				StatDataByOfficeDoctorRules facadeRules = new StatDataByOfficeDoctorRules();
				return facadeRules.FindStatDataByOfficeDoctor(startTime,endTime);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}
	}
}
