/*
 * Forwards remote calls for rebate settings to RebateSettingRules: inserts, updates and deletes
 * take a DataSet, and lookups return one. Each method creates its rules object inside a try block,
 * so a failure while constructing it is wrapped the same way as a failure in the call itself.
 * Apart from passing arguments and results through and wrapping exceptions, the facade adds no
 * logic.
 */
using System;
using System.Data;
using System.IO;using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
    /// <summary>
    /// The class derives from MarshalByRefObject, so it is used remotely by reference, and each
    /// method wraps errors in LogonException.
    /// </summary>
    public class RebateSettingFacade :MarshalByRefObject
    {
        public RebateSettingFacade():base()
        {
            
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules instance is made per call, so the facade holds no state of its own.
                BusinessRules.His.Common.RebateSettingRules rules = new BusinessRules.His.Common.RebateSettingRules();
                // entityData is handed over as received; this layer adds no null or content check.
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching Exception also catches a LogonException from below and wraps it again,
                // so the outer message stays the same but the nesting grows by one level.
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
                BusinessRules.His.Common.RebateSettingRules rules = new BusinessRules.His.Common.RebateSettingRules();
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
                BusinessRules.His.Common.RebateSettingRules rules = new BusinessRules.His.Common.RebateSettingRules();
                // Which rows of entityData get deleted is decided by the rules layer; the facade
                // forwards the whole DataSet.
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
                 BusinessRules.His.Common.RebateSettingRules rules = new BusinessRules.His.Common.RebateSettingRules();
                 // The key is typed object and goes down unchanged; type checking happens below
                 // this layer.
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
                // Passing a variable declared as ArrayList selects this overload, while the same
                // list stored in an object variable goes to the single-key method above.
                BusinessRules.His.Common.RebateSettingRules rules = new BusinessRules.His.Common.RebateSettingRules();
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
                BusinessRules.His.Common.RebateSettingRules rules = new BusinessRules.His.Common.RebateSettingRules();
                // The DataSet from the rules layer is returned unchanged, including a null result.
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// rebateID is a string here, unlike the object parameter in RebateTypeFacade.
        /// </summary>
        public DataSet FindByRebateID(string rebateID)
        {
            try
            {
                BusinessRules.His.Common.RebateSettingRules rules = new BusinessRules.His.Common.RebateSettingRules();
                // A null or empty rebateID is passed down as is; what it matches is left to the
                // rules layer.
                return rules.FindByRebateID(rebateID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
