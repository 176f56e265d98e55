/*
 * Exposes DataSet-based insert, update and delete, plus primary-key lookup, as a
 * MarshalByRefObject that callers can reach by reference across application domains. Each call
 * passes its argument straight to a new ClinicBalanceRules instance. The facade keeps no fields,
 * so its methods share no state and can be called in any order. Any exception from the rules layer
 * reaches the caller as a LogonException that carries the original message and keeps the original
 * exception as InnerException.
 */
using System;
using System.Data;
using System.Collections;
using IBusinessRules.His.Clinic;
using BusinessRules.His.Clinic;
using SystemFramework.NewCommon;
using EntityData.His.Clinic;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Clinic
{
    public class ClinicBalanceFacade:MarshalByRefObject
    {
        public ClinicBalanceFacade()
        { 
        
        }

        #region "概算清单 "
        /// <summary>
        /// Hands the whole DataSet to the rules layer unchanged; which tables and rows are written
        /// is decided there.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                ClinicBalanceRules rules = new ClinicBalanceRules();
                rules.insertEntity(entityData);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public void updateEntity(DataSet entityData)
        {
            try
            {
                ClinicBalanceRules rules = new ClinicBalanceRules();
                rules.updateEntity(entityData);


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
                ClinicBalanceRules rules = new ClinicBalanceRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Takes a single key as object; an ArrayList argument binds at compile time to the
        /// ArrayList overload below instead, because that parameter type is more specific.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            DataSet ds;
            try
            {

                ClinicBalanceRules rules = new ClinicBalanceRules();
                ds = rules.FindByPrimaryKey(strKeyValue);
                return ds;
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            DataSet ds;
            try
            {
                ClinicBalanceRules rules = new ClinicBalanceRules();
                ds = rules.FindByPrimaryKey(KeyValue);
                return ds;
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
