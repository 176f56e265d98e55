/*
 * Produces a statistics DataSet filtered by patient type, jzType, time range, inhosState, office
 * and doctor name by forwarding all eight arguments in order to InHosIncomeByDoctorStaticRules.
 * Failures come back as LogonException wrapping the original.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// InHosIncomeByDoctorStaticFacade 的摘要说明。
    /// </summary>
    public class InHosIncomeByDoctorStaticFacade : MarshalByRefObject
    {
        /// <summary>
        /// The parameter order differs from INHOSINCOMESTATICFacade, which takes the time range
        /// first, so arguments cannot be copied between the two calls unchanged.
        /// </summary>
        public DataSet GetDoctorInComeStatic(string patientType, int jzType, DateTime startTime, DateTime endTime, int inhosState, int officeType, string office, string doctorName)
        {
            try
            {
                InHosIncomeByDoctorStaticRules rules = new InHosIncomeByDoctorStaticRules();
                return rules.GetDoctorInComeStatic(patientType, jzType, startTime, endTime, inhosState, officeType, office, doctorName);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
    }
}
