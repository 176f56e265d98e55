/*
 * Passes an inpatient register report request to the rules layer's Report_InpatientRegister and
 * returns its DataSet unchanged; the class is COM-visible by ProgId and remotable as a
 * MarshalByRefObject.
 */
using System;
using System.Data;

namespace BusinessFacade.His.PatientCase.ReportObjects.Hospital_BellaNex
{
    /// <summary>
    /// Summary description for Report_InpatientRegisterFacade.
    /// </summary>
    // Remark:这个一定要生成COM，否则无法访问数据库
    [System.Runtime.InteropServices.ProgId("BusinessFacade_His.PatientCase.ReportObjects.Hospital_BellaNex.Report_InpatientRegisterFacade")]

    public class Report_InpatientRegisterFacade : MarshalByRefObject
    {
        public Report_InpatientRegisterFacade()
        {
        }

        public DataSet ReturnReport_InpatientRegInfo(int iFlag, string officeid, DateTime StartDate, DateTime EndDate)
        {
            // With no try/catch here, rules-layer exceptions reach the caller with their original
            // type, and the dates are not checked against each other.
            BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex.Report_InpatientRegister rule = new BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex.Report_InpatientRegister();
            return rule.ReturnReport_InpatientRegInfo(iFlag, officeid, StartDate, EndDate);
        }
    }
}
