/*
 * Lets remote callers reach InhosMedicalAlgorithmRules: a decimal result for one inhosID,
 * REBATETYPE and INHOSTIMES, invoice data, fee charge auditing info, and a DataSet looked up by
 * PERSONTYPE. Each method makes a new rules object, forwards its arguments, and turns any
 * exception into a LogonException that carries the original as its inner exception.
 */
using System;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, remote callers hold a proxy and each call
    /// runs where the instance lives. The class has no fields and no explicit constructor.
    /// </summary>
    public class InhosMedicalAlgorithmFacade : MarshalByRefObject
    {
        /// <summary>
        /// 获取住院病人医保报销金额
        /// </summary>
        /// <param name="inhosID">住院号</param>
        /// <param name="REBATETYPE">报销大类别</param>
        /// <param name="INHOSTIMES">住院次数</param>
        /// <returns>报销金额</returns>
        public decimal GetResult(string inhosID, string REBATETYPE,int INHOSTIMES)
        {
            try
            {
                BusinessRules.His.Medicare.InhosMedicalAlgorithmRules rule = new BusinessRules.His.Medicare.InhosMedicalAlgorithmRules();
                return rule.GetResult(inhosID, REBATETYPE,INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public System.Data.DataSet GetInvoiceData(string inhosID, int INHOSTIMES)
        {
            try
            {
                BusinessRules.His.Medicare.InhosMedicalAlgorithmRules rule = new BusinessRules.His.Medicare.InhosMedicalAlgorithmRules();
                return rule.GetInvoiceData(inhosID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet GetFeeChargeAudutinginfo(string INHOSID,int INHOSTIMES)
        {
            try
            {
                BusinessRules.His.Medicare.InhosMedicalAlgorithmRules rule = new BusinessRules.His.Medicare.InhosMedicalAlgorithmRules();
                return rule.GetFeeChargeAudutinginfo(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet getmedicarescal(string PERSONTYPE)
        {
            try
            {
                BusinessRules.His.Medicare.InhosMedicalAlgorithmRules rule = new BusinessRules.His.Medicare.InhosMedicalAlgorithmRules();
                System.Data.DataSet dsSource = rule.getmedicarescal(PERSONTYPE);
                // Switching the DataSet to binary remoting format makes it serialize in binary
                // rather than XML when it crosses the remoting boundary; this is the only method
                // here that sets it. If the rules layer returned null, this property access throws
                // and the catch turns it into a LogonException.
                dsSource.RemotingFormat = System.Data.SerializationFormat.Binary;
                return dsSource;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
