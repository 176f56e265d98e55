/*
 * Serves one report query as a remotable object. GetStatementsSet builds a
 * CPClinicalPathCaseByCaseRules, passes on the disease name, office name and date range unchanged,
 * and returns the rules' DataSet. Any failure is rethrown as a LogonException that keeps the
 * original as its inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// 路径类门诊路径[2010/12/05]
    /// </summary>
    public class CPClinicalPathCaseByCaseFacade : System.MarshalByRefObject
    {
        #region 查询
        /// <summary> 
        /// 路径类-门诊路径病例逐一登记表[2010/12/04]
        /// </summary> 
        /// <param name="diseasName">疾病名称</param> 
        /// <param name="officeName">科室名称</param> 
        /// <param name="startDate">开始时间</param> 
        /// <param name="endDate">结束时间</param> 
        public DataSet GetStatementsSet(string diseasName, string officeName, DateTime startDate, DateTime endDate)
        {
            // The date range is passed on as given; nothing here checks that startDate comes
            // before endDate.
            try
            {
                CPClinicalPathCaseByCaseRules itemRules = new CPClinicalPathCaseByCaseRules();
                return itemRules.GetStatementsSet(diseasName, officeName, startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    } 
}
