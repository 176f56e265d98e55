/*
 * Forwards an office-type and date-range report request to StatDataByOfficeRules for remote
 * callers and returns its DataSet. Any exception is rethrown as a LogonException that wraps the
 * original.
 */
using System;
using BusinessRules.His.ReportDesign;
using System.Data;

namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// StatDataByOfficeFacade 的摘要说明。
	/// </summary>
	public class StatDataByOfficeFacade:System.MarshalByRefObject
	{
	    public DataSet GetReportForStatDataByOffice(string OfficeType,DateTime StartTime,DateTime EndTime)
		{
			try
			{
				StatDataByOfficeRules iRule=new StatDataByOfficeRules();
				return iRule.GetReportForStatDataByOffice(OfficeType,StartTime,EndTime);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		public StatDataByOfficeFacade()
		{
		}

	}
}
