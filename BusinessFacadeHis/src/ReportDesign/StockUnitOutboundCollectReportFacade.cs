/*
 * Returns the outbound collect report DataSet for a time range, unit and office by forwarding to
 * StockUnitOutboundCollectReportRules, rethrowing any failure as a LogonException that holds the
 * original exception.
 */
namespace BusinessFacade.His.ReportDesign
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using BusinessRules.His.ReportDesign;

	public class StockUnitOutboundCollectReportFacade : MarshalByRefObject
	{
		public DataSet GetStockUnitOutboundCollectReport(DateTime startTime,DateTime endTime,string unitID,string officeID)
		{	
			try
			{
				StockUnitOutboundCollectReportRules rules=new StockUnitOutboundCollectReportRules();
				return rules.GetStockUnitOutboundCollectReport(startTime,endTime,unitID,officeID);
			}
			catch(Exception exc)
			{
				throw(new LogonException(exc.Message,exc));
			}
		}

	}
}
