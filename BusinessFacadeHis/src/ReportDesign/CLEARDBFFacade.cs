/*
 * Declares a remotable report-design type whose one method takes two string arguments.
 */
using BusinessRules.His.ReportDesign;


namespace BusinessFacade.His.ReportDesign
{
    public class CLEARDBFFacade : System.MarshalByRefObject
    {
        public void SystemReset(string V_VESTSYSTEM, string V_CODETABLE)
        {
        }
    }
}
