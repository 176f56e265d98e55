/*
 * Exposes the report queries for one operator and time range as a remotable facade: each public
 * method builds a fresh AdvanceDayBalanceStatisticRules and forwards the operator ID, start time
 * and end time unchanged. It returns the rules' result as it is. No state is kept between calls,
 * so the methods can be called in any order and each call does its own lookup. Any exception
 * raised inside a method's try block reaches the caller as a LogonException that carries the
 * original message and keeps the original exception as its inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Sylatro.ExceptionManagement;
using BusinessRules.His.ReportDesign;


namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// 预缴金日结统计表
	/// </summary>
	public class AdvanceDayBalanceStatisticFacade : System.MarshalByRefObject
	{
        /// <summary>
        /// 查询发票起始号
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        public string FindTinvoiceList(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            // The rules object is created inside the try, so a failure in its constructor is
            // wrapped in the same way as a failure in the query.
            try
            {
                AdvanceDayBalanceStatisticRules rules = new AdvanceDayBalanceStatisticRules();
                return rules.FindTinvoiceList(operatorID, StartTime, EndTime);
            }
            catch (Exception ex)
            {
                // The caller always sees LogonException whatever the original type was; the real
                // cause stays reachable through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询发票终止号
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        public string FindFinvoiceList(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                AdvanceDayBalanceStatisticRules rules = new AdvanceDayBalanceStatisticRules();
                return rules.FindFinvoiceList(operatorID, StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询日结表头信息
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindInvoiceID(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                AdvanceDayBalanceStatisticRules rules = new AdvanceDayBalanceStatisticRules();
                return rules.FindInvoiceID(operatorID, StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		///查询预交金日结统计表
		/// </summary>
        public DataSet FindAllData(string operatorID, DateTime StartTime, DateTime EndTime)
        {
			try
			{
				// A new rules instance per call means nothing from an earlier query can leak into
				// this one.
				BusinessRules.His.ReportDesign.AdvanceDayBalanceStatisticRules rules=new  BusinessRules.His.ReportDesign.AdvanceDayBalanceStatisticRules();
                return rules.FindAllData(operatorID, StartTime, EndTime);
			}
			catch (Exception ex)
			{
				// Rewrapping keeps only the message and inner exception, so a caller that needs
				// the original exception type must inspect InnerException.
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
