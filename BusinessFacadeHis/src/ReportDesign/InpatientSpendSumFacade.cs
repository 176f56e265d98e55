/*
 * Serves the inpatient spending summary report to remote callers. Its one method passes the
 * inpatient ID, the office and the time range to a new InpatientSpendSumRules object and returns
 * that object's DataSet. Any failure is rethrown as a LogonException that keeps the original as
 * its inner exception.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// InpatientSpendSumFacade × 住院病人消费明细账单
    /// </summary>
    public class InpatientSpendSumFacade : System.MarshalByRefObject
    {
        #region 住院病人消费明细账单

        public DataSet GetInpatientSpendSumReport(String inpatientID,
            String inHosOffice, DateTime startTime, DateTime endTime)
        {
            try
            {
                BusinessRules.His.ReportDesign.InpatientSpendSumRules rules =
                 new BusinessRules.His.ReportDesign.InpatientSpendSumRules();

                return rules.GetInpatientSpendSumReport(inpatientID, inHosOffice, startTime, endTime);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        #endregion

    }
}
