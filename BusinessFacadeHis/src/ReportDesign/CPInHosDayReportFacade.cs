/*
 * Passes a report query to the rules layer for callers across application domains. Each call
 * builds a new rules object and forwards the nullable dates, office and path id unchanged,
 * returning its DataSet.
 */
using System; 
using System.Data; 
using BusinessRules.His.ReportDesign; 
using Sylatro.ExceptionManagement; 

namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// inhosdayreport 的摘要说明
	/// </summary>
	public class CPInHosDayReportFacade:System.MarshalByRefObject
	{
		/// <summary>
		/// 住院日报表中检索合计
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="office"></param>
		/// <returns></returns>
		public DataSet GetInHosDayReport(DateTime? start,DateTime? end,string office,string pathid)
		{
			try
			{
				BusinessRules.His.ReportDesign.CPInHosDayReportRules InhosDayReportRules=new CPInHosDayReportRules();
				return InhosDayReportRules.GetInHosDayReport(start,end,office,pathid);
			}
			catch(Exception ex)
			{
				// Any failure is rethrown as LogonException, keeping the original message and
				// inner exception.
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
