/*
 * Fetches the spending-detail report data for patients who have left hospital by forwarding every
 * filter to LeavePatientSpendDetailRules, wrapping any failure in a LogonException.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;

namespace BusinessFacade.His.ReportDesign
{
    public class LeavePatientSpendDetailFacade : MarshalByRefObject
    {
        /// <summary>
        /// Arguments are forwarded in this same order, and many adjacent parameters are ints, so
        /// swapping two of them would still compile but change the report.
        /// </summary>
        public DataSet GetLeavePatientSpendReportData(string InPatientID, 
            string InHosOffice, DateTime StartTime,
            DateTime EndTime, int StatisticRefund, int StatisticExpenseDetail, int StatisticLeechdomDetail, int TotalRollExpense, int TotalExpense, int ShowZeroExpense
            , int InHosTime, int MidMark)
        {
            try
            {
                LeavePatientSpendDetailRules rules = new LeavePatientSpendDetailRules();
                return rules.GetLeavePatientSpendData(InPatientID,InHosOffice, StartTime,
            EndTime, StatisticRefund, StatisticExpenseDetail, StatisticLeechdomDetail, TotalRollExpense, TotalExpense, ShowZeroExpense,InHosTime,MidMark);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
