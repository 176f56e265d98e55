/*
 * Produces a statistics DataSet by forwarding the time range, JzType, patient type, INHOSSTATE and
 * office filters, in declaration order, to INHOSINCOMESTATICRules. Any exception is rethrown as
 * LogonException around the original.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// InHosIncomeStaticFacade 的摘要说明。
    /// </summary>
    public class INHOSINCOMESTATICFacade : MarshalByRefObject
    {
        /// <summary>
        /// No argument is checked or converted here, so a reversed or empty time range reaches the
        /// rules layer as given.
        /// </summary>
        public DataSet GetInComeStatic(DateTime StartTime, DateTime EndTime, int JzType, string p_PatientType, int INHOSSTATE, int officeType, string office)
        {
            try
            {
                INHOSINCOMESTATICRules rules = new INHOSINCOMESTATICRules();
                return rules.GetInComeStatic(StartTime, EndTime, JzType, p_PatientType, INHOSSTATE, officeType, office);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
    }
}
