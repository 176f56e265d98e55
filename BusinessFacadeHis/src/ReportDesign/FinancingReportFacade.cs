/*
 * Runs one report query for remote callers: FinancingReport forwards the operator, time range and
 * register mark to FinancingReportRules and returns its DataSet, and any failure becomes a
 * LogonException that wraps the original. The register mark is passed as given, with no range
 * check, and a new rules object is made for each call.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// FinancingReportFacade 的摘要说明。
    /// </summary>
    public class FinancingReportFacade : MarshalByRefObject
    {
        /// <summary>
        /// 获得报表返回的结果集
        /// </summary>
        /// <param name="OperatorID">操作员流水号</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="RegisterMark">记帐标志1药剂科记帐2药库记帐</param>
        /// <returns></returns>
        public DataSet FinancingReport(string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark)
        {
            try
            {
                FinancingReportRules rules = new FinancingReportRules();
                return rules.FinancingReport(OperatorID, StartTime, EndTime, RegisterMark);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
    }
}
