/*
 * Forwards clinical-pathway report queries to CPPatientsMonthReportRules from a
 * MarshalByRefObject, so remote callers reach them by reference. Each method builds a new rules
 * object, passes its arguments through and returns the DataSet or array unchanged. Any exception
 * becomes a LogonException that wraps the original.
 */
using System;
using BusinessRules.His.ReportDesign;
using System.Data;

  namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// 参与临床路径患者名单，业务实体
    /// </summary>
    public class CPPatientsMonthReportFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// 通过入组时间段查询临床路径患者名单
        /// </summary>
        /// <param name="firstTime">入组起始时间</param>
        /// <param name="lastTime">入组结束时间</param>
        /// <param name="officeid">科室</param>
        /// <param name="pathid">路径Id</param>
        /// <returns>临床路径</returns>
        public DataSet GetMonthReport(DateTime firstTime, DateTime lastTime, string officeid, string pathid)
        {
            try
            {
                CPPatientsMonthReportRules iRule = new CPPatientsMonthReportRules();
                // The date range and the office and path ids go through as given. The facade does
                // not check that firstTime comes before lastTime or that the ids are set.
                return iRule.GetMonthReport(firstTime, lastTime, officeid, pathid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询药物临床路径符合条件的记录
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="officeid"></param>
        /// <param name="pathid"></param>
        /// <returns></returns>
        public DataSet GetPathReport(DateTime start, DateTime end, string officeid, string pathid)
        {
            try
            {
                CPPatientsMonthReportRules iRule = new CPPatientsMonthReportRules();
                // Takes the same kinds of arguments as GetMonthReport but routes them to the
                // rules' GetPathReport query.
                return iRule.GetPathReport(start, end, officeid, pathid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #region 取医生入径患者年度报表用方法

        /// <summary>
        /// 取医生入径患者年度报表用方法 获取本年度最早的一条路径记录 年份
        /// </summary>
        /// <returns></returns>
        public int[] GetCPYears()
        {
            try
            {
                CPPatientsMonthReportRules iRule = new CPPatientsMonthReportRules();
                // Returns the rules' int array of years as is; the rules decide whether it can be
                // empty.
                return iRule.GetCPYears();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
