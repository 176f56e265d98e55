/*
 * Produces the inpatient spend detail report DataSet by passing an inpatient ID, an office, a time
 * range and six integer switches unchanged to InpatientSpendDetailRules. Any failure is rethrown
 * as a LogonException with the original exception inside.
 */
using System;

using Sylatro.ExceptionManagement;

using EntityData.His;

using BusinessRules.His;
using BusinessRules.His.ReportDesign;
using System.Data;

namespace BusinessFacade.His.ReportDesign
{
    public class InpatientSpendDetailFacade : MarshalByRefObject
    {
        public DataSet GetInpatientSpendDetailReport(string inpatientID, string inHosOffice, DateTime startTime, DateTime endTime, int statisticRefund, int statisticExpenseDetail, int statisticLeechdomDetail, int totalRollExpense, int totalExpense, int showZeroExpense)
        {
            // No argument is validated here, so a startTime later than endTime reaches the rules
            // layer exactly as given.
            try
            {
                InpatientSpendDetailRules rules = new InpatientSpendDetailRules();
                return rules.GetInpatientSpendDetailReport(inpatientID, inHosOffice, startTime, endTime, statisticRefund, statisticExpenseDetail, statisticLeechdomDetail, totalRollExpense, totalExpense, showZeroExpense);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
    }
}
