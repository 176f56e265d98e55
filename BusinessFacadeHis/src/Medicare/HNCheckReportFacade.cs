/*
 * Runs report and lookup queries keyed by a string identifier and, for most methods, an int times
 * value, each returning the DataSet built by a fresh HNCheckReportRules instance. Because the
 * class derives from MarshalByRefObject, a caller in another application domain works through a
 * proxy, and the calls run where the object lives. Each method wraps any exception in a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data ;
using BusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// 医保系统的报表相关的功能
    /// </summary>
    public class HNCheckReportFacade : MarshalByRefObject
    {
        #region 湖南医保系统相关的报表
        /// <summary>
        /// 根据住院号，住院次数查询费用审核信息
        /// </summary>
        public DataSet GetFeeChargeAudutinginfo(string INHOSID, int INHOSTIMES)
        {
            try
            {
                HNCheckReportRules hnCheckrpt = new HNCheckReportRules();
                // Both identifiers are passed on unchanged; the facade neither validates them nor
                // inspects the returned DataSet.
                return hnCheckrpt.GetFeeChargeAudutinginfo(INHOSID, INHOSTIMES);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 医保病人清单
        /// </summary>
        public System.Data.DataSet  BuildInvoice(string inhosID, int INHOSTIMES, string PERSONTYPE)
        {
            try
            {
                HNCheckReportRules hnCheckrpt = new HNCheckReportRules();
                // The three arguments go to the rules layer in the order given, and PERSONTYPE is
                // not checked here.
                return hnCheckrpt.BuildInvoice(inhosID, INHOSTIMES, PERSONTYPE);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion
      
        #region 湖南医保系统相关的功能
         /// <summary>
        /// 根据住院号的查询住院次数
        /// </summary>
        public DataSet FindInhosTimesByInhosID(string InhosID)
        {
            try
            {
                HNCheckReportRules hncheckrpt = new HNCheckReportRules();
                // The DataSet from this lookup is returned as is.
                return hncheckrpt.FindInhosTimesByInhosID( InhosID);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }    
        }

        /// <summary>
        /// 根据住院号和住院次数查询人员类别
        /// </summary>
        public DataSet FindPersonTypeByInhosID(string InhosID,int InhosTimes)
        {
            try
            {
                HNCheckReportRules hncheckrpt = new HNCheckReportRules();
                return hncheckrpt.FindPersonTypeByInhosID(InhosID,InhosTimes);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion
    }
}
