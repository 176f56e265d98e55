/*
 * Hands PackageInitialize inserts, updates, deletes and lookups to PackageInitializeRules,
 * building one rules object per method call and returning its result unchanged. The only query
 * beyond key lookups is FindAll, which needs an office ID. Failures come back as
 * Sylatro.ExceptionManagement.LogonException wrapping the original exception.
 */
using BusinessRules.His.ProvideService;
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.ProvideService
{
    /// <summary>
    /// Derives from MarshalByRefObject so it can be called by reference through a remoting proxy.
    /// </summary>
    public class PackageInitializeFacade : MarshalByRefObject
    {
        /// <summary>
        /// Holds no state; the constructor does nothing.
        /// </summary>
        public PackageInitializeFacade()
        { }

        #region 常用方法
        public void insertEntity(DataSet entityData)
        {
            try
            {
                PackageInitializeRules Rules = new PackageInitializeRules();
                Rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching Exception covers both constructing the rules object and the insert
                // itself.
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                PackageInitializeRules Rules = new PackageInitializeRules();
                Rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                PackageInitializeRules Rules = new PackageInitializeRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                PackageInitializeRules Rules = new PackageInitializeRules();
                // A null key is passed on as is, and the result is whatever DataSet the rules
                // return.
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                PackageInitializeRules Rules = new PackageInitializeRules();
                // Picked over the Object overload only when the argument's static type is
                // ArrayList.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        #endregion
        #region 特有方法
        public DataSet FindAll(string officeId)
        {
            try
            {
                PackageInitializeRules Rules = new PackageInitializeRules();
                // Unlike the FindAll methods of the facades above, this one requires officeId and
                // forwards it unchecked. There is no parameterless FindAll here.
                return Rules.FindAll(officeId);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        #endregion


    }
}
