/*
 * Forwards insert, update, delete, key lookup and full-list calls from remote clients to
 * MedicineTypeRules. Each method creates its rules object inside a try block, passes its arguments
 * unchanged and returns the result, so failures in construction and in the call are wrapped the
 * same way. Nothing is validated or cached here.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// A remote facade over MedicineTypeRules; each method adds only exception wrapping.
    /// </summary>
    public class MedicineTypeFacade :MarshalByRefObject
    {
        public MedicineTypeFacade():base()
        {
            
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules instance per call means the facade keeps no state.
                BusinessRules.His.Common.MedicineTypeRules rules = new BusinessRules.His.Common.MedicineTypeRules();
                rules.insertEntity(entityData);

            }
            catch (Exception ex)
            {
                // The message of ex is copied and ex itself is handed to the new exception, so the
                // specific exception type is not what the caller catches first.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.MedicineTypeRules rules = new BusinessRules.His.Common.MedicineTypeRules();
                // entityData goes down as received; a null DataSet is not rejected here.
                rules.updateEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.MedicineTypeRules rules = new BusinessRules.His.Common.MedicineTypeRules();
                // Deletion follows the same pattern as insert and update, with no check of the
                // rows before they are forwarded.
                rules.deleteEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.MedicineTypeRules rules = new BusinessRules.His.Common.MedicineTypeRules();
                // The key is typed object, so a number or any other value compiles and is passed
                // on unchanged.
                return rules.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // An ArrayList argument selects this overload; the list and its element order go to
            // the rules layer unchanged.
            try
            {
                BusinessRules.His.Common.MedicineTypeRules rules = new BusinessRules.His.Common.MedicineTypeRules();
                return rules.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // Any read failure reaches the caller as LogonException with the original exception
            // inside.
            try
            {
                BusinessRules.His.Common.MedicineTypeRules rules = new BusinessRules.His.Common.MedicineTypeRules();
                // The rules result is returned directly; an empty or null DataSet is not replaced.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

    }
}
