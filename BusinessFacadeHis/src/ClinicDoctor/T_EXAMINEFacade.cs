/*
 * Passes examination-record operations from callers straight through to T_EXAMINERules. Every
 * method builds a fresh rules object, forwards its arguments unchanged, and returns the rules
 * result if there is one. Any exception becomes a Sylatro LogonException carrying the original
 * message and exception. The facade keeps no state between calls, so its methods can be called in
 * any order.
 */
using System;
using System.Data;
using System.Collections;
using EntityData.His.ClinicDoctor;
using BusinessRules.His.ClinicDoctor;

namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets remote or cross-AppDomain callers reach an instance by
    /// reference through a proxy instead of getting a serialized copy.
    /// </summary>
    public  class T_EXAMINEFacade:MarshalByRefObject
    {
        public T_EXAMINEFacade()
        {
        }

        public  void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object per call means nothing is cached or shared between calls on
                // this facade.
                T_EXAMINERules rules = new T_EXAMINERules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Failures of every kind reach callers as LogonException, and the original
                // exception's type and stack trace stay available through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public  void updateEntity(DataSet entityData)
        {
            try
            {
                T_EXAMINERules rules = new T_EXAMINERules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public  void deleteEntity(DataSet entityData)
        {
            try
            {
                T_EXAMINERules rules = new T_EXAMINERules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Overload resolution picks by the argument's static type: a variable declared as
        /// ArrayList binds to the ArrayList overload below, but the same list held in an object
        /// variable binds here.
        /// </summary>
        public  DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                T_EXAMINERules rules = new T_EXAMINERules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public  DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                T_EXAMINERules rules = new T_EXAMINERules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public  DataSet FindAll()
        {
            try
            {
                T_EXAMINERules rules = new T_EXAMINERules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike deleteEntity, this takes a bare key value rather than a DataSet, and how null or
        /// missing keys are handled is left to the rules layer.
        /// </summary>
        public  void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                T_EXAMINERules rules = new T_EXAMINERules();
                rules.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #region
        /// <summary>
        /// The office ID string is forwarded as is, with no null or empty check here.
        /// </summary>
        public DataSet FindByOfficeID(string officeID)
        {
            try
            {
                T_EXAMINERules rules = new T_EXAMINERules();
                return rules.FindByOfficeID(officeID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
