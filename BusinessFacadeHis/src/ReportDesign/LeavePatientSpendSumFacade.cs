/*
 * Forwards the discharged-patient expense summary query to LeavePatientSpendSumRules with all six
 * arguments unchanged and returns its DataSet. Any failure inside the try is rethrown as a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;

namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// 出院病人费用汇总
	/// </summary>
	public class LeavePatientSpendSumFacade : System.MarshalByRefObject
	{
		/// <summary>
		///查询出院病人费用汇总表
		/// </summary>
        public DataSet GetLeavePatientSpendSumReportData(string InPatientID, string inhosOffice, DateTime StartTime, DateTime EndTime, int InHosTime, int MidMark)
        {
			try
			{
				// A fresh rules instance per call, so the facade holds no state between requests.
				BusinessRules.His.ReportDesign.LeavePatientSpendSumRules rules=new  BusinessRules.His.ReportDesign.LeavePatientSpendSumRules();
                return rules.GetLeavePatientSpendSumData(InPatientID, inhosOffice, StartTime, EndTime, InHosTime, MidMark);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
