/*
 * Acts as the remote entry point for case-report work: loading report definitions and data, saving
 * report detail, computing reports and running context processing. Most methods build a
 * CaseReportRules object per call and pass their arguments straight through, but
 * LoadReportDataSet_Improve_sjd uses Report_BATJ_WT_yywsyjfjszqk instead. The params object[]
 * methods forward the array as received, so argument count, order and types are not checked in
 * this class. Every exception is rethrown as a LogonException that keeps the original as its inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.PatientCase.ReportCommon
{
	/// <summary>
    /// CaseReportFacade 的摘要说明。
	/// </summary>
    public class CaseReportFacade : MarshalByRefObject
    {
        public CaseReportFacade()
		{
		}

        /// <summary>
        /// reportName and flag reach ReportDataSet as given; the flag string is not interpreted
        /// here.
        /// </summary>
        public DataSet ReportDataSet(string reportName,string flag)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                return rule.ReportDataSet(reportName, flag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// dsDetail and Oprator are passed to the rules method of the same name, and nothing is
        /// returned. Failures surface only as LogonException.
        /// </summary>
        public void SavaReportData(DataSet dsDetail, string Oprator)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                rule.SavaReportData(dsDetail, Oprator);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Because the parameter is declared params, callers may pass zero, one or many values, or
        /// a single object[]. In every case the resulting array is what ReportCompute receives.
        /// </summary>
        public DataSet ReportCompute(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                return rule.ReportCompute(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

       

        public DataSet LoadReportDataSet(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                return rule.LoadReportDataSet(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// LoadReportDataSet, LoadReportDataSet_Improve, LoadReportDataSet_Improve_WT5B and
        /// LoadReportDataSet_YJ share one signature and forward the same array to different rules
        /// methods. The caller picks the variant by method name alone.
        /// </summary>
        public DataSet LoadReportDataSet_Improve(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                return rule.LoadReportDataSet_Improve(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet LoadReportDataSet_Improve_WT5B(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                return rule.LoadReportDataSet_Improve_WT5B(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet LoadReportDataSet_YJ(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                return rule.LoadReportDataSet_YJ(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void ProcessReportDateFromFistPage(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void SetReportObject_Context(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                // The facade name and the rules name differ here: SetReportObject_Context calls
                // ProcessCaseReport_Context and returns nothing to the caller.
                rule.ProcessCaseReport_Context(reportParams);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet SetReportObject_Context_Level2(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                // This Level2 variant maps to ProcessCaseReport_Context_Level2 and, unlike
                // SetReportObject_Context, returns the DataSet that call produces.
                return rule.ProcessCaseReport_Context_Level2(reportParams);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void SetReportObject_YJ_Context(params object[] reportParams)
        {
            try
            {
                BusinessRules.His.PatientCase.ReportCommon.CaseReportRules rule = new BusinessRules.His.PatientCase.ReportCommon.CaseReportRules();
                // This maps to ProcessCaseReport_YJ_Context; like SetReportObject_Context, it
                // returns nothing.
                rule.ProcessCaseReport_YJ_Context(reportParams);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet LoadReportDataSet_Improve_sjd(params object[] reportParams)
        {
            try
            {
                // The reportParams array goes to ProcessReportDate_BATJ_WT_yywsyjfjszqk_sjd on a
                // freshly built report object. A failure while constructing that object is wrapped
                // like any other.
                BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_WT_yywsyjfjszqk rule = new BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_WT_yywsyjfjszqk();
                return rule.ProcessReportDate_BATJ_WT_yywsyjfjszqk_sjd(reportParams);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
