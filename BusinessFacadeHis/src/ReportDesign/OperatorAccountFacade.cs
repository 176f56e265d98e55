/*
 * Gets an operator's current account data for a report by passing the operator ID, the period type
 * and the time range to OperatorAccountRules. Errors become a LogonException.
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
	/// 操作员当前帐
	/// </summary>
	public class OperatorAccountFacade :MarshalByRefObject
	{ 
		/// <summary>
		/// 操作员当前帐;按件取数时，参数Data中保存所有需要取的键值
		/// <param name="OperatorID">操作员ID</param>
		/// <param name="CountType">结转期间</param>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <returns>所有内容为Decimal类型的DataSet</returns>
		/// </summary>
		public DataSet OperatorAccount( string OperatorID,int CountType, DateTime StartTime,DateTime EndTime)
		{
			try
			{
				OperatorAccountRules Rules = new OperatorAccountRules();
				// All four arguments are passed through unchanged; this layer makes no check on
				// CountType or on the order of the times.
				return Rules.OperatorAccount( OperatorID , CountType , StartTime , EndTime );

			}
			catch ( Exception ex ) 
			{ 
				throw new LogonException( ex.Message , ex ); 
			} 
 
		}
	
	}
}
