/*
 * Forwards the variation report request to a new CPVariationReportRules and returns its DataSet,
 * rethrowing any failure as LogonException with the original as inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ReportDesign;
namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// v5临床路径_报表统计分析
	/// </summary>
	public class CPVariationReportFacade : MarshalByRefObject
	{
		public CPVariationReportFacade()
		{
		
		}

        /// <summary>
        /// start and end are nullable and passed through as is, so a null bound reaches
        /// GetVariationReport unchanged.
        /// </summary>
        public DataSet GetVariationReport(DateTime? start, DateTime? end, string officeid, string pathid)
        {
            try
            {
                CPVariationReportRules facadeRules = new CPVariationReportRules();
                return facadeRules.GetVariationReport(start, end, officeid, pathid);
            }
            catch (Exception systemEx)
            {
                throw new LogonException(systemEx.Message, systemEx);
            }
        }
	}
}
