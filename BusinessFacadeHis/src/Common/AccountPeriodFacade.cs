/*
 * Exposes accounting-period operations as a remotable facade over AccountPeriodRules. Each method
 * creates a new rules object, forwards its arguments unchanged and returns the result, so no state
 * is kept between calls. Calls may come in any order. Nearly every method wraps failures in
 * LogonException, keeping the original message and inner exception. FindByCustom is the one method
 * that lets exceptions escape without wrapping, so a caller sees different exception types
 * depending on which method it uses.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Summary description for AccountPeriodFacade.
    /// </summary>
    public class AccountPeriodFacade : MarshalByRefObject
    {
        // Methods
        public AccountPeriodFacade()
        {
        }

        /// <summary>
        /// The DataSet is not checked here. An empty or null set is handled, or rejected, by
        /// AccountPeriodRules.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                rules1.insertEntity(entityData);
            }
            catch (Exception exception1)
            {
                // The original exception rides along as InnerException. The message text stays the
                // same, so logs show the underlying error.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Update is a pass-through. Row state and concurrency handling belong to the rules layer.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                rules1.updateEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                rules1.deleteEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// This overload takes the key as object. An argument statically typed as ArrayList binds
        /// to the next overload instead, because that type is more specific.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                return rules1.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The list is forwarded untouched. Its element count and order must match the key layout
        /// that AccountPeriodRules expects.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                return rules1.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Unlike the other methods, this one has no try/catch, so any exception from the rules
        /// constructor or FindByCustom propagates in its original type. A handler that catches only
        /// LogonException will miss it.
        /// </summary>
        public DataSet FindByCustom(string KeyValue)
        {
            AccountPeriodRules rules1 = new AccountPeriodRules();
            return rules1.FindByCustom(KeyValue);
        }

        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                return rules1.FindAll();
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The full DateTime, time of day included, is passed on. Mapping the date to a period
        /// string happens entirely in AccountPeriodRules.
        /// </summary>
        public string GetAccountantPeriod(DateTime date)
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                return rules1.GetAccountantPeriod(date);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Takes no input. Which period counts as current is decided by the rules layer at call
        /// time, so repeated calls can return different values.
        /// </summary>
        public string GetCurrAccountantPeriod()
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                return rules1.GetCurrAccountantPeriod();
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The period string is forwarded verbatim. Its expected format is set by
        /// AccountPeriodRules.
        /// </summary>
        public DataSet FindByPeriodp(string Periodp)
        {
            try
            {
                BusinessRules.His.Common.AccountPeriodRules rules1 = new BusinessRules.His.Common.AccountPeriodRules();
                return rules1.FindByPeriodp(Periodp);
            }
            catch (Exception exception1)
            {
                // The final method follows the standard wrap-and-rethrow pattern.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
    }
}
