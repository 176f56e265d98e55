/*
 * Gives remote callers access to LeechdomPackRules through a MarshalByRefObject, so they reach it
 * through a proxy and its methods run where the object was created. Each method builds a rules
 * object, forwards its arguments unchanged and returns the rules result, so the facade adds no
 * filtering, caching or validation. The class has no fields, so its methods may be called in any
 * order.
 */
using System;
using System.Data;
using System.IO;using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
    /// <summary>
    /// A remote facade over LeechdomPackRules; all methods rethrow failures as LogonException.
    /// </summary>
    public class LeechdomPackFacade :MarshalByRefObject
    {
        public LeechdomPackFacade():base()
        {
            
        }

        public DataSet FindMaterialAll()
        {
            try
            {
                // A rules object is created per call and is not reused.
                BusinessRules.His.Common.LeechdomPackRules rules = new BusinessRules.His.Common.LeechdomPackRules();
                // The DataSet from the rules layer is returned as is, so a null result reaches the
                // caller unchanged.
                return rules.FindMaterialAll();
            }
            catch (Exception ex)
            {
                // Catching Exception also catches a LogonException thrown below, which is then
                // wrapped a second time; callers that need the original type must read the
                // exception passed as the second argument.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.LeechdomPackRules rules = new BusinessRules.His.Common.LeechdomPackRules();
                // No null or empty check is made on entityData here; how such input is handled is
                // left to the rules layer.
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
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
                BusinessRules.His.Common.LeechdomPackRules rules = new BusinessRules.His.Common.LeechdomPackRules();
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
        public DataSet FindByCustom( string condition)
        {
            // The condition string is passed through without checks; its meaning and any escaping
            // are up to the rules layer.
            try
            {
                BusinessRules.His.Common.LeechdomPackRules rules = new BusinessRules.His.Common.LeechdomPackRules();
                return rules.FindByCustom(condition);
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
                BusinessRules.His.Common.LeechdomPackRules rules = new BusinessRules.His.Common.LeechdomPackRules();
                // The DataSet is forwarded unchanged; which of its rows are deleted is decided by
                // the rules layer.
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
                BusinessRules.His.Common.LeechdomPackRules rules = new BusinessRules.His.Common.LeechdomPackRules();
                // The key is typed object, so any value compiles here and the facade makes no type
                // check on it.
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
            // Overload choice depends on the static type: an ArrayList variable binds here, but
            // the same ArrayList held in an object variable binds to the single-key overload
            // above.
            try
            {
                BusinessRules.His.Common.LeechdomPackRules rules = new BusinessRules.His.Common.LeechdomPackRules();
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
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.LeechdomPackRules rules = new BusinessRules.His.Common.LeechdomPackRules();
                // Returns whatever DataSet the rules layer builds, so the amount of data sent back
                // is not limited here.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

    }
}
