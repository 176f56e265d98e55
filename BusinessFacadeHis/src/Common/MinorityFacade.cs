/*
 * Routes remote requests for MinorityRules through a MarshalByRefObject: each method makes a rules
 * object, forwards its arguments and returns the result unchanged. The insert, update, delete, key
 * lookup and full-list methods match the other facades in this namespace, and GetMiNority adds one
 * extra read. No fields exist, so calls share no state and need no order.
 */
using System;
using System.Data;
using System.IO;using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
    /// <summary>
    /// A remote facade over MinorityRules; every failure reaches the client as LogonException.
    /// </summary>
    public class MinorityFacade :MarshalByRefObject
    {
        public MinorityFacade():base()
        {
            
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A fresh rules object per call keeps calls independent of each other.
                BusinessRules.His.Common.MinorityRules rules = new BusinessRules.His.Common.MinorityRules();
                // A null or empty entityData is forwarded, not rejected, so this layer adds no
                // such check.
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The rethrow replaces the original exception at the top; its message becomes the
                // new message and the exception itself is passed along.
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
                BusinessRules.His.Common.MinorityRules rules = new BusinessRules.His.Common.MinorityRules();
                // Updates take the whole DataSet; the facade does not inspect which rows changed.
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
                BusinessRules.His.Common.MinorityRules rules = new BusinessRules.His.Common.MinorityRules();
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
                BusinessRules.His.Common.MinorityRules rules = new BusinessRules.His.Common.MinorityRules();
                // The object-typed key accepts any value at compile time and is forwarded without
                // conversion.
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
            try
            {
                BusinessRules.His.Common.MinorityRules rules = new BusinessRules.His.Common.MinorityRules();
                // A call with a variable declared as ArrayList lands here; the same list typed as
                // object would pick the single-key overload.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.MinorityRules rules = new BusinessRules.His.Common.MinorityRules();
                // FindAll and GetMiNority both take no arguments and return a whole DataSet from
                // the rules layer; they differ only in which rules method runs.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet GetMiNority()
        {
            // The rules object is built outside the try block, so a failure in its constructor is
            // not wrapped in LogonException, unlike in the other methods.
            BusinessRules.His.Common.MinorityRules rules = new BusinessRules.His.Common.MinorityRules();

            try
            {
                // Only this call is covered by the wrapping catch.
                return rules.GetMiNority();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
        }

    }
}
