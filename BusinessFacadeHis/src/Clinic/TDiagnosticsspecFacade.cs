/*
 * Passes insert, update, delete and lookup requests straight through to TDiagnosticsspecRules,
 * adding no logic of its own. Every method builds a fresh rules object, makes one call with its
 * arguments unchanged and returns that call's result. No state is shared between calls, so no call
 * order is needed. Any exception from the rules layer is rethrown as a LogonException with the
 * same message, and the original is kept as the inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Clinic;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Clinic
{
    public class TDiagnosticsspecFacade : BusinessFacadeBase
    {
        /// <summary>
        /// The DataSet is passed through whole; the rules layer decides which rows and columns it
        /// must hold.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                TDiagnosticsspecRules rule = new TDiagnosticsspecRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Callers catching a specific exception type will only see LogonException here;
                // read InnerException to find the original exception type and stack trace.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                TDiagnosticsspecRules rule = new TDiagnosticsspecRules();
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
                TDiagnosticsspecRules rule = new TDiagnosticsspecRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                TDiagnosticsspecRules rule = new TDiagnosticsspecRules();
                // The rules layer's DataSet is returned as is, without checks or reshaping.
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the other finders, this returns a typed entity object rather than a DataSet.
        /// </summary>
        public EntityData.His.Clinic.TDiagnostisccpec FindByID(int id)
        {
            try
            {
                TDiagnosticsspecRules rule = new TDiagnosticsspecRules();
                return rule.FindByID(id);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public System.Data.DataSet FindAll()
        {
            try
            {
                TDiagnosticsspecRules rule = new TDiagnosticsspecRules();
                return rule.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public System.Data.DataSet FindBySpectypeID(int spectypeID)
        {
            try
            {
                TDiagnosticsspecRules rule = new TDiagnosticsspecRules();
                return rule.FindBySpectypeID(spectypeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// A failure surfaces as LogonException, not as a default count such as zero.
        /// </summary>
        public int FindDiagnosCount()
        {
            try
            {
                TDiagnosticsspecRules rule = new TDiagnosticsspecRules();
                return rule.FindDiagnosCount();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
