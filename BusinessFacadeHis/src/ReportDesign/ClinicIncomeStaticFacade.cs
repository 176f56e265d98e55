/*
 * Passes seven report filters from a remote caller to ClinicIncomeStaticRules and returns its
 * DataSet. Any failure becomes a LogonException.
 */
using System;
using BusinessRules.His.ReportDesign;
using System.Data;

namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	/// 诊间收入汇总表业务实体
	/// </summary>
	public class ClinicIncomeStaticFacade : System.MarshalByRefObject
	{
		public System.Data.DataSet Exec_ClinicIncomeStatic_Proc(System.DateTime dtStart,System.DateTime dtEnd,int p_OfficeType,string p_Office,int p_TJLX,int p_Tjzfje,string p_PatientType)
		{

			try
			{
				ClinicIncomeStaticRules iRule = new ClinicIncomeStaticRules();
				// The arguments keep their order, and p_TJLX and p_Tjzfje are passed through
				// without checks.
				return iRule.Exec_ClinicIncomeStatic_Proc(dtStart,dtEnd,p_OfficeType,p_Office,p_TJLX,p_Tjzfje,p_PatientType);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	}
}
