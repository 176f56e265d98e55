/*
 * Exposes a single report call that forwards to FinancingReportInvoiceRules, rethrowing any
 * failure as LogonException with the original inside.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ReportDesign;
namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	///v1_报表计算—发票使用情况
	/// </summary>
	public class FinancingReportInvoiceFacade : MarshalByRefObject
	{
		public FinancingReportInvoiceFacade()
		{
		
		}
		/// <summary>
		/// The public name FinancingReport maps to the rules method ReportDataSet, and the
		/// arguments keep their order.
		/// </summary>
		public DataSet FinancingReport(string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark)
		{
			try
			{
				FinancingReportInvoiceRules facadeRules = new FinancingReportInvoiceRules();
				return facadeRules.ReportDataSet(OperatorID, StartTime, EndTime, RegisterMark);
			}
			catch (Exception systemEx)
			{
				throw new LogonException(systemEx.Message,systemEx);
			}
		}
	}
}
