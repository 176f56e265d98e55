/*
 * Gives remote callers a by-reference entry point to card saving and balance operations. Every
 * public method builds a fresh CardSavingRules, passes its arguments on unchanged and returns
 * whatever that call returns. No instance state is kept, so calls can arrive in any order and each
 * one works on its own rules object. Any exception raised while constructing or calling the rules
 * object is rethrown as a LogonException that carries the original message, with the original
 * exception kept as its inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.CardClubManager;
using System.Collections; 

namespace BusinessFacade.His.CardClubManager
{
    /// <summary>
    /// Deriving from MarshalByRefObject means a client in another application domain reaches this
    /// object through a proxy, so the DataSets and values passed in and out cross that boundary.
    /// </summary>
    public class CardSavingFacade:MarshalByRefObject
    {

        public DataSet insertEntity(DataSet entityData)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                return rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The catch covers the constructor as well as the call, so a failure in either
                // reaches the caller as the same wrapper type. The original exception and its
                // stack trace are reachable only through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Unlike insertEntity, the outcome comes back as a string produced by the rules layer
        /// rather than as a DataSet.
        /// </summary>
        public String Refund(DataSet entityData)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                return rules.Refund(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void insertEntity_Batch(DataSet entityData)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                rules.insertEntity_Batch(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// An ArrayList argument binds to the ArrayList overload below because it is the more
        /// specific match, and so does a bare null, since ArrayList converts to object. Any other
        /// key value, such as a single string, binds here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindCardMoneyByCardID(string CardID)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                return rules.FindCardMoneyByCardID(CardID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the rules layer's decimal directly. The facade adds no rounding or default, so
        /// whatever the rules return for an unknown id reaches the caller unchanged.
        /// </summary>
        public decimal FindBalanceMoneyByDiagnoseID(string diagnoseID)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                return rules.FindBalanceMoneyByDiagnoseID(diagnoseID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// All four filters are passed on in the order received. The facade does not check that
        /// startTime precedes endTime and does not interpret DetailMark.
        /// </summary>
        public DataSet ClinicAdvanceReport(DateTime startTime, DateTime endTime,string strOperatorID,int DetailMark)
        {
            try
            {
                CardSavingRules rules = new CardSavingRules();
                return rules.ClinicAdvanceReport(startTime, endTime, strOperatorID, DetailMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
