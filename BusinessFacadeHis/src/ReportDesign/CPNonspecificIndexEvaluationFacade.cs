/*
 * Serves one report query as a remotable object. GetStatementsSet hands the disease name, office
 * name and date range to a new CPNonspecificIndexEvaluationRules and returns its DataTable. Any
 * failure is rethrown as a LogonException that keeps the original as its inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary> 
    ///路径类门诊路径[2010/12/05]
    /// </summary> 
    public class CPNonspecificIndexEvaluationFacade: System.MarshalByRefObject
    {
        #region 查询
        /// <summary> 
        /// 路径类-非特异性病例指标评价表[2010/12/05]
        /// </summary> 
        /// <param name="diseasName">疾病名称</param> 
        /// <param name="officeName">科室名称</param>
        /// <param name="startDate">开始时间</param> 
        /// <param name="endDate">结束时间</param> 
        public DataTable GetStatementsSet(string diseasName, string officeName, DateTime startDate, DateTime endDate)
        {
            // Unlike the case-by-case report facade, this returns a DataTable rather than a
            // DataSet, passed back from the rules unchanged.
            try
            {
                CPNonspecificIndexEvaluationRules itemRules = new CPNonspecificIndexEvaluationRules();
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
