/*
 * Passes LeaveHosMode data operations from remote callers to LeaveHosModeRules. Each method
 * constructs a new rules object, calls the rules method of the same name with the same arguments,
 * and returns its result. The class keeps no fields, so calls are independent of one another. Any
 * exception, whether thrown while constructing the rules object or during the call, is rethrown as
 * a LogonException with the original message and with the original as InnerException.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// LeaveHosMode's service
    /// </summary>
    public class LeaveHosModeFacade: MarshalByRefObject
    {
        /// <summary>
        /// Does no work itself; everything happens per call in the methods below.
        /// </summary>
        public LeaveHosModeFacade() { }

        public  void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.LeaveHosModeRules business = new BusinessRules.His.Common.LeaveHosModeRules();
                business.insertEntity(entityData);
            }
            catch (Exception exp)
            {
                // Callers must read InnerException to learn the type of the first failure.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        public  void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.LeaveHosModeRules business
                    = new BusinessRules.His.Common.LeaveHosModeRules();
                business.updateEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        public  void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.LeaveHosModeRules business
                    = new BusinessRules.His.Common.LeaveHosModeRules();
                business.deleteEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Chosen unless the argument's static type is ArrayList; an ArrayList typed as object
        /// still lands here.
        /// </summary>
        public  System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.LeaveHosModeRules business
                    = new BusinessRules.His.Common.LeaveHosModeRules();
                return business.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Chosen for an argument statically typed as ArrayList, which is forwarded as is to the
        /// rules overload that takes a list.
        /// </summary>
        public  System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.LeaveHosModeRules business
                    = new BusinessRules.His.Common.LeaveHosModeRules();
                return business.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// find all
        /// </summary>
        /// <returns></returns>
        public  System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.LeaveHosModeRules business = new BusinessRules.His.Common.LeaveHosModeRules();
                // Returns the rules FindAll result without filtering it or building a new DataSet.
                return business.FindAll();
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }


    }
}
