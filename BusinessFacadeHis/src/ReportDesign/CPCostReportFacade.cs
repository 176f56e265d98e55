using System;
using System.Data;
using System.Data.SqlClient;
using SystemFramework;
using Sylatro.ExceptionManagement;

using BusinessRules.His.ReportDesign;


namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// 功能说明: 临床路径、成本统计
	/// </summary>
	public class CPCostReportFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// 获取抗生素使用情况的报表
		/// </summary>
		/// <param name="start">开始日期</param>
		/// <param name="end">截至日期</param>
		/// <param name="officeid">科室</param>
		/// <param name="pathid">临床路径</param>
		/// <returns>returns a data set of the antibiotic usage</returns>
		public System.Data.DataSet GetAntibioticReport(System.DateTime start, System.DateTime end, string officeid, string pathid)
		{
			try
			{
				// No constructor is declared, so the implicit public parameterless one is used.
				// Each report call creates its own CPCostReportRules.
				CPCostReportRules cost = new CPCostReportRules();
				return cost.GetAntibioticReport(start,end,officeid,pathid);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		/// <summary>
		/// 获取种类费用超过指定比例的报表
		/// </summary>
		/// <param name="start">开始日期</param>
		/// <param name="end">截至日期</param>
		/// <param name="officeid">科室Id</param>
		/// <param name="pathid">临床路径</param>
		/// <param name="drugFilter">药品类型的比较关系("&gt;","&lt;","&gt;=","&lt;=")</param>
		/// <param name="drugParam">药品费用的比例</param>
		/// <param name="allFilter">总费用的比较关系("&gt;","&lt;","&gt;=","&lt;=")</param>
		/// <param name="allParam">总费用</param>
		public System.Data.DataSet GetNotDrugReport(System.DateTime start, System.DateTime end, string officeid, string pathid, string drugFilter, decimal drugParam, string allFilter, decimal allParam)
		{
			try
			{
				CPCostReportRules cost = new CPCostReportRules();
				// The comparison strings and both thresholds are forwarded as given. Only the
				// rules layer interprets the operator text and the drug ratio against the total
				// amount.
				return cost.GetNotDrugReport(start, end, officeid, pathid,drugFilter,drugParam,allFilter,allParam);
			}
			catch (Exception exc)
			{
				throw new LogonException(exc.Message, exc);
			}
		}
	}
}
