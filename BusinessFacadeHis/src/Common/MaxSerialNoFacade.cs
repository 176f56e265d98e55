/*
 * Remotable wrapper that asks a new MaxSerialNoRules for the string its GetMaxSerialNo returns for
 * the given operation mark name, and rethrows any failure as a LogonException wrapping the
 * original.
 */
using System;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// MaxSerialNo 的摘要说明。
    /// </summary>
    public class MaxSerialNoFacade:MarshalByRefObject
    {

        public string GetMaxSerialNo(string OperationMarkName)
        {
          
            try
            {
                BusinessRules.His.Common.MaxSerialNoRules maxRuls = new BusinessRules.His.Common.MaxSerialNoRules();
                return maxRuls.GetMaxSerialNo(OperationMarkName );
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        } 
    }
}
