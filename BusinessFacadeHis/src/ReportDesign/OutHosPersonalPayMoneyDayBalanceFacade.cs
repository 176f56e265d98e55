/*
 * Hands a start time, end time and operator id to OutHosPersonalPayMoneyDayBalanceRules, returns
 * its DataSet, and wraps any exception in a LogonException.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// 门诊个人收款日结表
    /// </summary>
    public class OutHosPersonalPayMoneyDayBalanceFacade:MarshalByRefObject
    {
        public DataSet GetOutHosPersonalPayMoney(DateTime startTime, DateTime endTime, string operatorID, out string error)
        {
            try
            {
                OutHosPersonalPayMoneyDayBalanceRules outHosPersonalPayMoneyDayBalanceRules = new OutHosPersonalPayMoneyDayBalanceRules();
                // Only the rules layer fills error. If an exception is thrown, the caller receives
                // the LogonException instead of any error text.
                return outHosPersonalPayMoneyDayBalanceRules.GetOutHosPersonalPayMoney(startTime, endTime, operatorID, out error);
            }
            catch (Exception excepiton)
            {
                throw new LogonException(excepiton.Message, excepiton);
            }
        }
    }
}
