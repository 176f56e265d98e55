/*
 * Gives remote callers one balance-statistics query over a start and end time, creating a new
 * OutHosPayMoneyDayBalanceStatisticRules per call and returning its DataSet unchanged. The out
 * error string is set only by the rules call. If that call throws, the caller gets a
 * LogonException and no result.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;

using BusinessRules.His.ReportDesign;

namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	///  BusinessFacade.His.ReportDesign.OutHosPayMoneyDayBalanceStatisticFacade 的摘要说明。
	/// </summary>
	public class OutHosPayMoneyDayBalanceStatisticFacade : MarshalByRefObject
	{
		public OutHosPayMoneyDayBalanceStatisticFacade()
		{
		}

		#region  选择查询记录方法

		/// <summary>
		/// 查询符合条件的记录集
		/// </summary>
		/// <param name="StartTime">起始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <retruns>DataSet</retruns>
		public DataSet GetOutHosPayMoneyDayBalanceStatistic(DateTime StartTime, DateTime EndTime, out string error)
		{
			try
			{
				OutHosPayMoneyDayBalanceStatisticRules rules = new OutHosPayMoneyDayBalanceStatisticRules();
				return rules.GetOutHosPayMoneyDayBalanceStatistic(StartTime,EndTime,out error);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion
	}
}
