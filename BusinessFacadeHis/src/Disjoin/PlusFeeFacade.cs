/*
 * Exposes fee-record operations as a thin pass-through layer. Each public method builds a new
 * PlusFeeRules, hands its arguments over unchanged and returns the result. The class derives from
 * MarshalByRefObject, so remote callers reach it through a proxy. It has no fields, so no state
 * carries from one call to the next. Any exception from the rules layer is caught and rethrown as
 * a LogonException built from the original message and exception.
 */
using System;
using BusinessRules.His.Disjoin;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Disjoin
{
    public class PlusFeeFacade : MarshalByRefObject
    {
        public PlusFeeFacade()
        { }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The rules object is created inside the try, so a failure in its constructor is
                // wrapped the same way as a failure in the call itself.
                PlusFeeRules objRule = new PlusFeeRules();
                objRule.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Every exception type is wrapped again, including one that is already a
                // LogonException, so the root cause is the caught exception passed as the second
                // argument.
                throw new LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                PlusFeeRules objRule = new PlusFeeRules();
                objRule.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                PlusFeeRules objRule = new PlusFeeRules();
                objRule.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                PlusFeeRules objRule = new PlusFeeRules();
                return objRule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                PlusFeeRules objRule = new PlusFeeRules();
                return objRule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                PlusFeeRules objRule = new PlusFeeRules();
                return objRule.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    
        /// <summary>
        /// Unlike the parameterless FindAll, this overload forwards officeId so the rules layer can
        /// narrow the result; no null or empty check happens here.
        /// </summary>
        public DataSet FindAll(string officeId)
        {
            try
            {
                PlusFeeRules objRule = new PlusFeeRules();
                return objRule.FindAll(officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
