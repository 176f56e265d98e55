/*
 * Gives remote callers one income-statistics query. FindInhosData creates a new
 * InhosIncomeStatisticRules per call, forwards the time, the Checked integer and the report item
 * unchanged, and returns the rules' DataSet, rethrowing any failure as LogonException.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using BusinessRules.His.ReportDesign;
namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	///  BusinessFacade.His.ReportDesign.InhosIncomeStatisticFacade 的摘要说明。
	/// </summary>
	public class InhosIncomeStatisticFacade:MarshalByRefObject
	{
		

		
		#region  选择查询记录方法
		public DataSet FindInhosData(DateTime QueryTime, Int32 Checked,string ReportItem)
		{
			try
			{
				InhosIncomeStatisticRules rules = new InhosIncomeStatisticRules();
				return rules.FindInhosData(QueryTime,Checked,ReportItem);
			}
			catch(Exception error)
			{
                throw new LogonException(error.Message,error);
			}
			
		}
		#endregion

		public InhosIncomeStatisticFacade()
		{
		}
	}
}
