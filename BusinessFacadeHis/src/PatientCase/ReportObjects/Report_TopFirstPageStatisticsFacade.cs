/*
 * Passes report queries from a remotable facade to a rules object. Each of the four public methods
 * builds a new Report_TopFirstPageStatistics, forwards its arguments unchanged and returns the
 * rules result as it is. No field is kept, so calls share no state and need no particular order.
 * Any exception on that path, including one from the rules constructor, is rethrown as a
 * LogonException that carries the same message and keeps the original as its inner exception.
 */
using System;
using System.Data; 
using BusinessRules.His.PatientCase.ReportObjects;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.PatientCase.ReportObjects
{
	/// <summary>
	/// Report_TopFirstPageStatisticsFacade 的摘要说明。
	/// </summary>
	public class Report_TopFirstPageStatisticsFacade: System.MarshalByRefObject
	{
		/// <summary>
		/// The empty public constructor lets the type be created with no arguments. Because the
		/// class derives from MarshalByRefObject, a remoting client holds a proxy while the calls
		/// run in the domain where the instance lives.
		/// </summary>
		public Report_TopFirstPageStatisticsFacade()
		{
		}

		#region 

		/// <summary>
		/// 评价情况：存储过程：RptTopFirstPageStatistics...（按科室统计）
		/// </summary>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <param name="iTopType"></param>
		/// <returns></returns>
		public System.Data.DataSet CommTopFirstPageStatisticsDaoForRptOne(System.DateTime StartDate, System.DateTime EndDate, string iTopType) 
		{ 
			// Constructing the rules object is inside the try, so a failure while building it is
			// wrapped the same way as a failure in the query itself.
			try
			{  
				Report_TopFirstPageStatistics report_TopFirstPageStatistics = new Report_TopFirstPageStatistics();
				// iTopType is a string and goes through untouched, like the two dates. This layer
				// neither checks nor converts any of them.
				return report_TopFirstPageStatistics.CommTopFirstPageStatisticsDaoForRptOne(  StartDate,  EndDate, iTopType ); 
			}
			catch( Exception exp )
			{
				// Only the type changes here: the message is the original one, and the caught
				// exception is kept as the inner exception for callers that need it.
				throw (new LogonException ( exp.Message , exp ));
			}
		}

		/// <summary>
		/// 评价情况：存储过程：RptTopFirstPageStatistics...（按医生统计）
		/// </summary>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <param name="iTopType"></param>
		/// <returns></returns>
		public System.Data.DataSet CommTopFirstPageStatisticsDaoForRptTwo(System.DateTime StartDate, System.DateTime EndDate, string iTopType) 
		{ 
			try
			{  
				Report_TopFirstPageStatistics report_TopFirstPageStatistics = new Report_TopFirstPageStatistics();
				return report_TopFirstPageStatistics.CommTopFirstPageStatisticsDaoForRptTwo(  StartDate,  EndDate, iTopType ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
        
		/// <summary>
		/// 评价情况：存储过程：RptTopFirstPageStatistics...（按病种统计）
		/// </summary>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <param name="iTopType"></param>
		/// <returns></returns>
		public System.Data.DataSet CommTopFirstPageStatisticsDaoForRptThree(System.DateTime StartDate, System.DateTime EndDate, string iTopType) 
		{ 
			try
			{  
				Report_TopFirstPageStatistics report_TopFirstPageStatistics = new Report_TopFirstPageStatistics();
				return report_TopFirstPageStatistics.CommTopFirstPageStatisticsDaoForRptThree(  StartDate,  EndDate, iTopType ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		}
         

		/// <summary>
		/// 通过时间段查找在院人数（出院的病人）
		/// </summary>
		/// <returns></returns> 
        public int GetLeaveHosCountFacade(DateTime StartDate, DateTime EndDate) 
		{ 
			try
			{  
				Report_TopFirstPageStatistics report_TopFirstPageStatistics = new Report_TopFirstPageStatistics();
				// The count comes straight from the rules layer. A failed count throws through the
				// wrapper rather than returning a default such as zero.
				return report_TopFirstPageStatistics.GetLeaveHosCountRules(StartDate, EndDate  ); 
			}
			catch( Exception exp )
			{
				throw (new LogonException ( exp.Message , exp ));
			}
		} 

		#endregion 
	}
}
