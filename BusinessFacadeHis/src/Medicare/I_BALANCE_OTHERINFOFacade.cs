/*
 * Exposes insert, update, delete and lookup operations on I_BALANCE_OTHERINFO data by forwarding
 * each call to I_BALANCE_OTHERINFORules. Every method builds a new rules object, passes its
 * arguments through unchanged and returns whatever the rules call returns, so the facade keeps no
 * state and needs no particular call order. Any exception raised inside is caught and rethrown as
 * a LogonException built from the original message and exception, including one from constructing
 * the rules object.
 */
using System;
using System.Data;
using BusinessRules.His.Medicare;
using EntityData.His.Medicare ;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain use an instance
    /// through a proxy instead of a copy.
    /// </summary>
    public class I_BALANCE_OTHERINFOFacade : MarshalByRefObject
    {
        public I_BALANCE_OTHERINFOFacade()
        { }

        /// <summary>
        /// The DataSet is not checked here; an empty or null one reaches rule.insertEntity exactly
        /// as received.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching the base Exception means callers only see LogonException from this
                // method; the original exception is passed as its second constructor argument.
                throw new LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Overloads are chosen at compile time by static type: a key declared as ArrayList goes to
        /// the next overload, while the same list held in an object variable comes here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAll()
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                return rule.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                rule.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAllByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                return rule.FindAllByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by a diagnoseId and medtype pair rather than by DataSet or key object; both
        /// strings reach rule.DeleteOtherInfo as given.
        /// </summary>
        public void DeleteOtherInfo(string diagnoseId, string medtype)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                rule.DeleteOtherInfo(diagnoseId,medtype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Passing both strings selects the rules overload taking diagnoseID and medType, while the
        /// parameterless FindAll above reaches rule.FindAll() with no arguments.
        /// </summary>
        public DataSet FindAll(string diagnoseID, string medType)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                return rule.FindAll(diagnoseID, medType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Two strings land here as ITEMNAME and MEDTYPE, yet the same argument shape under the
        /// name FindAll reaches a different rules method, so only the method name picks the query.
        /// </summary>
        public DataSet FindByPrimaryKey(string ITEMNAME, string MEDTYPE)
        {
            try
            {
                I_BALANCE_OTHERINFORules rule = new I_BALANCE_OTHERINFORules();
                return rule.FindByPrimaryKey(ITEMNAME, MEDTYPE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
	    }
    }
}
