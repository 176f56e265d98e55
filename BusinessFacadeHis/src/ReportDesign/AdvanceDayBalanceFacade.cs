/*
 * Fetches data for a daily settlement report between two times by handing them to
 * AdvanceDayBalanceRules, and wraps any failure in a LogonException.
 */
using System;
using System.Data;

using BusinessRules.His.ReportDesign;

using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// 报表业务操作类
	/// 提前返回的结帐日报
	/// </summary>
	public class AdvanceDayBalanceFacade :MarshalByRefObject
	{ 
		/// <summary>
		/// 提前返回的结帐日报;按件取数时，参数Data中保存所有需要取的键值
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <returns>所有内容为Decimal类型的DataSet</returns>
		/// </summary>
		public DataSet GetDayBalanceReportData( DateTime StartTime,DateTime EndTime)
		{
			try
			{
				AdvanceDayBalanceRules Rules = new AdvanceDayBalanceRules();
				return Rules.GetDayBalanceReportData( StartTime , EndTime );
			}
			catch ( Exception ex ) 
			{ 
				// Both a failing rules constructor and a failing query end up here with the
				// original exception as the inner exception.
				throw new LogonException( ex.Message , ex ); 
			} 
 
		}
	}
}
