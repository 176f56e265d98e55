/*
 * Serves the clinic-income-by-doctor report as a remotable object. The single query method passes
 * its eight parameters in order to a new ClinicIncomeByDoctorStaticRules and returns the resulting
 * DataSet. Any failure is rethrown as a LogonException that keeps the original as its inner
 * exception.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// Derives from MarshalByRefObject, so clients in another application domain call it through a
    /// proxy.
    /// </summary>
    public class ClinicIncomeByDoctorStaticFacade : MarshalByRefObject
    {
        #region 门诊医生收入统计查询
        /// <summary>
        /// 门诊医生收入统计查询
        /// </summary>
        /// <param name="p_OfficeType">查询类型、科室或业务员</param>
        /// <param name="p_Office">科室或业务员编码，科室类型还是业务员类型</param>
        /// <param name="p_DoctorName">医生ID</param>
        /// <param name="p_TJLX">统计类型</param>
        /// <param name="p_Tjzfje">统计总费用</param>
        /// <param name="p_PatientType">病人类型，全部，自费，劳保</param>
        /// <param name="StartTime">统计开始时间</param>
        /// <param name="EndTime">统计结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet GetClinicIncomeByDoctorStaticReport(int p_OfficeType, string p_Office, string p_DoctorName, int p_TJLX, int p_Tjzfje, string p_PatientType, DateTime StartTime, DateTime EndTime)
        {
            // p_OfficeType, p_TJLX and p_Tjzfje are not range-checked here; the rules decide which
            // values are valid.
            try
            {
                ClinicIncomeByDoctorStaticRules itemRules = new ClinicIncomeByDoctorStaticRules();
                return itemRules.GetClinicIncomeByDoctorStaticReport(p_OfficeType, p_Office, p_DoctorName, p_TJLX, p_Tjzfje, p_PatientType, StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        # endregion
    } 
}
