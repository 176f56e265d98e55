/*
 * Gives remote callers, through MarshalByRefObject proxying, a single entry point for bonus
 * auto-accounting. BonusAutoAccount builds a fresh BonusAutoAccountRules on each call, passes its
 * four strings through unchanged and returns nothing. Any failure, whatever its type, is caught
 * and rethrown as a LogonException made from the original error's message and the error itself.
 */
using System;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Performance;

namespace BusinessFacade.His.Performance
{
    public class BonusAutoAccountFacade:System.MarshalByRefObject
    {
        public BonusAutoAccountFacade()
        { 
        
        }
        #region ContextUtil
        /// <summary>
        /// <para>为奖金核算自动记帐生成凭证单据</para>
        /// <para>Function Name		:BonusAutoAccount</para>
        /// </summary>
        /// <param name="bonusMonth">驱动日期</param>
        /// <param name="formsName">单据名称</param>
        /// <param name="formsHead">单据表头</param>
        /// <param name="expCode">入库方式</param>
        public void BonusAutoAccount(string bonusMonth, string formsName, string formsHead,
            string expCode)
        {
            try
            {
                BonusAutoAccountRules rules = new BonusAutoAccountRules();
                rules.BonusAutoAccount(bonusMonth, formsName, formsHead, expCode);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        #endregion
    }
}
