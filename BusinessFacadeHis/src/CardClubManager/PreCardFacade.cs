/*
 * Gives remote callers access to pre-card records. Each of its three methods builds a new
 * PreCardRules, passes its arguments on and returns the rules layer's DataSet. Failures are
 * rethrown as a LogonException with the original as the inner exception, and the facade keeps no
 * state between calls.
 */
using System;
using System.Data;
using BusinessRules.His.CardClubManager;

namespace BusinessFacade.His.CardClubManager
{
    public class PreCardFacade:MarshalByRefObject
    {

        public DataSet insertEntity(DataSet entityData)
        {
            try
            {
                PreCardRules rules = new PreCardRules();
                return rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                PreCardRules rules = new PreCardRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The facade neither checks nor adjusts the date range before passing it on.
        /// </summary>
        public DataSet FindByOperateDate(DateTime startTime, DateTime endTime)
        {
            try
            {
                PreCardRules rules = new PreCardRules();
                return rules.FindByOperateDate(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }  
    }
}
