/*
 * Forwards medical-insurance report queries to BusinessRules.His.Medicare.MedicareReporteRules and
 * returns their DataSets unchanged. A rules object is created inline for each call and discarded
 * after it, so nothing is shared between calls. Any exception comes back as LogonException
 * wrapping the original.
 */
using System;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Medicare
{
	public class MedicareReporteFacade:System.MarshalByRefObject
	{
		public System.Data.DataSet GetPatienInfo(string PERSONTYPE ,DateTime StarteTime,DateTime EndTime)
		{
			try
			{
				// PERSONTYPE and both times are passed as given, and the patient-info DataSet is
				// returned directly.
				return new BusinessRules.His.Medicare.MedicareReporteRules().GetPatienInfo(PERSONTYPE,StarteTime,EndTime);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 查找病人类别
        /// </summary>
		public System.Data.DataSet FindPersontype()
		{
			try
			{
				// This takes no argument and returns the rules' list of patient categories, which
				// callers can use as PERSONTYPE values.
				return new BusinessRules.His.Medicare.MedicareReporteRules().FindPersontype();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 通过条件得到报表
		/// </summary>
		/// <param name="PERSONTYPE">病人类别ID</param>
		/// <param name="StarteTime">起始时间</param>
		/// <param name="EndTime">结束时间</param>
		public System.Data.DataSet MedicareReporte(string PERSONTYPE ,DateTime StarteTime,DateTime EndTime)
		{
			try
			{
                return new BusinessRules.His.Medicare.MedicareReporteRules().MedicareReporte(PERSONTYPE,StarteTime,EndTime);
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 通过条件得到离休报表
		/// </summary>
		/// <param name="PERSONTYPE">病人类别ID</param>
		/// <param name="StarteTime">起始时间</param>
		/// <param name="EndTime">结束时间</param>
		public System.Data.DataSet ClinicMedicareReporte(string PERSONTYPE ,DateTime StarteTime,DateTime EndTime)
		{
			try
			{
                // This takes the same three arguments as MedicareReporte but routes them to
                // ClinicMedicareReporte on the rules class.
                return new BusinessRules.His.Medicare.MedicareReporteRules().ClinicMedicareReporte(PERSONTYPE,StarteTime,EndTime);
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
	}
}
