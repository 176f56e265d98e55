/*
 * Gives remote callers a single reporting method. It creates a ClinicLeechdomRules, passes on the
 * two names, the time range and three integer flags in the same order, and returns the resulting
 * DataSet, wrapping any failure in a LogonException.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// HIS客户端访问中间层的代理
    /// </summary>
    public class ClinicLeechdomFacade : MarshalByRefObject
    {
        /// <summary>
        /// 中药房统计报表
        /// </summary>
        /// <param name="PharmacyName">输出参数</param>
        /// <param name="OfficeName">输出参数</param>
        /// <param name="StartTime">统计开始时间</param>
        /// <param name="EndTime">统计结束时间</param>
        /// <param name="IsRecipeNumber">是否选择处方张数</param>
        /// <param name="IsSendTime">是否选择送药时间</param>
        /// <param name="IsSendLeechdom">是否选择送药时间</param>
        /// <returns></returns>
        public DataSet ClinicLeechdomRep
            (string PharmacyName, string OfficeName
            , DateTime StartTime, DateTime EndTime
            , int IsRecipeNumber, int IsSendTime, int IsSendLeechdom)
        {
            try
            {
                ClinicLeechdomRules rules = new ClinicLeechdomRules();
                // PharmacyName and OfficeName are plain by-value strings, so the rules layer
                // cannot replace the caller's variables. The three int flags are passed on without
                // any check on their values.
                return rules.ClinicLeechdomRep(PharmacyName, OfficeName, StartTime, EndTime, IsRecipeNumber, IsSendTime, IsSendLeechdom);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
