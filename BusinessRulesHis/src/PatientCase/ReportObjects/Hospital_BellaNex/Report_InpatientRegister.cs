/*
 * A business-rule entry point for the inpatient register report. Its one method opens a fresh
 * IDataAccess, hands it to Report_InpatientRegisterDAO, returns the DataSet that the DAO builds
 * and closes the access object in finally. No transaction is started. Any exception is rethrown as
 * LogonException with the original exception as inner exception.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.PatientCase.ReportObjects.Hospital_BellaNex;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex
{
    /// <summary>
    /// 业务规则类，对外提供操作接口
    /// </summary>
    public class Report_InpatientRegister
    {
        #region ============================ 数据操作 ===========================
        /// <summary>
        /// 查询入院病人信息
        /// </summary>
        /// <param name="iFlag">查询方式：0科室汇总，1科室内汇总，3批量查看，4单独查看个人</param>
        /// <param name="officeid">科室编号</param>
        /// <param name="StartDate">开始时间（格式YYYY-MM-DD 00:00:00）</param>
        /// <param name="EndDate">结束时间（格式YYYY-MM-DD 23:59:59）</param>
        /// <returns>数据集,记录集依次为：
        /// 所有数据记录</returns>
        public DataSet ReturnReport_InpatientRegInfo(int iFlag, string officeid, DateTime StartDate, DateTime EndDate)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                Report_InpatientRegisterDAO report_InpatientRegisterDAO =
                    new Report_InpatientRegisterDAO(iDataAccess);
                // iFlag, officeid and both dates pass through unchanged. The DAO alone interprets
                // the flag values and the time-of-day bounds given in the doc comment.
                return report_InpatientRegisterDAO.ReturnReport_InpatientRegInfo(iFlag, officeid, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }
        #endregion
    }
}
