/*
 * Exposes the ZYCBZD report query as a single remotable method that forwards to ZYCBZDRules and
 * rethrows any failure as LogonException.
 */
using System;
using System.Data;


namespace BusinessFacade.His.ReportDesign
{
	/// <summary>
	///ZYCBZDFacade 的摘要说明。
	/// </summary>
	public class ZYCBZDFacade:MarshalByRefObject
	{

        /// <summary>
        /// All four arguments are forwarded unchanged; CountType is not range-checked here.
        /// </summary>
        public DataSet ZYCBZD(DateTime StartTime, DateTime EndTime, int CountType, string OperatortID)
        {
            try
            {
                BusinessRules.His.ReportDesign.ZYCBZDRules rule = new BusinessRules.His.ReportDesign.ZYCBZDRules();
                return rule.ZYCBZD(StartTime, EndTime, CountType, OperatortID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		public ZYCBZDFacade()
		{
		}


	}
}
