/*
 * Exposes the diagnosis operations of the clinic doctor module as a remotable facade, passing each
 * call unchanged to F_DIAGNOSERules and returning that layer's result. Because the class derives
 * from MarshalByRefObject, callers in another application domain or process work through a proxy,
 * and each call runs where the instance lives. The facade keeps no state. Every method builds a
 * fresh rules object, makes a single call on it, and drops it, so no order of calls is required.
 * Any exception raised on that path reaches the caller as a LogonException, with the original
 * message and the original exception as the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using BusinessRules.His.ClinicDoctor;

namespace BusinessFacade.His.ClinicDoctor
{
    /// <summary>
    /// Summary description for F_DIAGNOSEFacade.
    /// </summary>
    public class F_DIAGNOSEFacade : MarshalByRefObject
    {
        // Methods
        public F_DIAGNOSEFacade()
        {
        }

        /// <summary>
        /// The DataSet goes to the rules layer as given, with no null or content check here. Any
        /// validation, and any failure from it, comes from F_DIAGNOSERules.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The try also covers the rules constructor, so a failure while building the rules
            // object is wrapped the same way as a failure in the call itself.
            try
            {
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
                rules1.insertEntity(entityData);
            }
            catch (Exception exception1)
            {
                // Every failure type becomes LogonException, including database errors. A caller
                // that needs the real cause must read InnerException, because catching a specific
                // exception type here will not match.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
        /// <summary>
        /// Same pass-through pattern as insertEntity. Which rows are written depends entirely on
        /// the rules layer's handling of the DataSet.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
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
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
                rules1.deleteEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// A string argument selects this overload. An argument statically typed as ArrayList
        /// selects the one below.
        /// </summary>
        public DataSet FindByPrimaryKey(string Coordinatorid)
        {
            try
            {
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
                return rules1.FindByPrimaryKey(Coordinatorid);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The ArrayList is passed through as is, so the number and order of its values must match
        /// what F_DIAGNOSERules expects.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
                return rules1.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
                return rules1.FindAll();
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
        /// <summary>
        /// The key is typed object, so any value compiles here. How it is read is decided by
        /// F_DIAGNOSERules.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
                rules1.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Both parameters are strings, so swapping value and fieldName still compiles. The order
        /// must stay value first, then field name.
        /// </summary>
        public DataSet FindByCustomID(string value, string fieldName)
        {
            try
            {
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
                return rules1.FindByCustomID(value, fieldName);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
        /// <summary>
        /// Returns whatever DataSet the rules layer builds for the coordinator id. No extra
        /// filtering is done here.
        /// </summary>
        public DataSet FindF_SchedulAndPatientInfoByCoordinatorid(string coordinatorid)
        {
            try
            {
                BusinessRules.His.ClinicDoctor.F_DIAGNOSERules rules1 = new BusinessRules.His.ClinicDoctor.F_DIAGNOSERules();
                return rules1.FindF_SchedulAndPatientInfoByCoordinatorid(coordinatorid);
            }
            catch (Exception exception1)
            {
                // Last method of the facade. Like the others, its exceptions reach the caller only
                // in wrapped form.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
    }
}
