/*
 * Passes MedicBed DataSets and key lookups through to MedicBedRules, creating a new rules object
 * for every call and keeping no state of its own. Each method wraps any failure in a
 * LogonException that carries the original message and exception. The MarshalByRefObject base lets
 * callers in another application domain use an instance by reference.
 */
namespace BusinessFacade.His.Medicare
{
    using System;
    using System.Data;
    using Sylatro.ExceptionManagement;
    using BusinessRules.His.Medicare;

    /// <summary>
    /// BusinessFacade for MedicBed
    /// </summary>
    public class MedicBedFacade : MarshalByRefObject 
    { 
        /// <summary>
        /// The constructor is empty, and no fields are ever set, so instances are interchangeable.
        /// </summary>
        public MedicBedFacade()
        {
        }
        /// <summary>
        /// Insert multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                MedicBedRules MedicBedRules  = new MedicBedRules ();
                MedicBedRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The original exception is kept only as InnerException, so a caller that needs
                // its type must look there.
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Update multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                MedicBedRules MedicBedRules  = new MedicBedRules ();
                MedicBedRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Delete multiple rows
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                MedicBedRules MedicBedRules  = new MedicBedRules ();
                MedicBedRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Search multiple rows and return the dataset
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                MedicBedRules MedicBedRules  = new MedicBedRules ();
                // A key whose compile-time type is ArrayList, or a bare null literal, binds to the
                // ArrayList overload instead of this one.
                return MedicBedRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Search multiple rows and return the dataset
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                MedicBedRules MedicBedRules  = new MedicBedRules ();
                return MedicBedRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有床位
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                MedicBedRules MedicBedRules = new MedicBedRules();
                // FindAll takes no filter. It returns the rules layer's DataSet with no paging or
                // filtering applied at this level.
                return MedicBedRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
