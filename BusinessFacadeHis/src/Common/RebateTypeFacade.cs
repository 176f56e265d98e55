/*
 * Forwards rebate type work to RebateTypeRules. Besides insert, update, delete and key lookups, it
 * offers lookups by charge kind, rebate id and rebate name, and one that reads the highest rebate
 * id. Each method creates its own RebateTypeRules inside a try block and passes its arguments
 * through unchanged, so instances hold no state and methods can be called in any order. Every
 * failure, including one from constructing the rules object, surfaces as a LogonException that
 * keeps the original message and holds the original exception as its inner exception.
 */
using System;
using System.Data;
using System.IO;using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// As a MarshalByRefObject, an instance can be used across application domains through a proxy
    /// rather than being copied.
    /// </summary>
    public class RebateTypeFacade :MarshalByRefObject
    {
        public RebateTypeFacade():base()
        {
            
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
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
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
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
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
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
             // The key goes through typed as object, so whatever the caller supplies reaches the
             // rules unchanged; the ArrayList overload below takes a list of key values instead.
             try
             {
                 BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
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
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
				return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// The highest rebate id comes back as a string exactly as the rules produce it; the facade
        /// does not parse or increment it.
        /// </summary>
        public string FindMaxRebateID()
        {
            try
            {
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
                return rules.FindMaxRebateID();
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
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                // A failure while reading all rows is wrapped the same way as in the other
                // methods, so callers catch LogonException here too.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            } 
        }

        /// <summary>
        /// Calls with one argument pick this overload; adding a rebate area string selects the
        /// two-argument overload further down, which forwards both values.
        /// </summary>
        public DataSet FindByChargKindID(object  ChargKindID)
        {
            try
            {
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
                return rules.FindByChargKindID(ChargKindID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            } 
        }
        /// <summary>
        /// Unlike FindByPrimaryKey, this calls the rules' own FindByRebateID, so any difference
        /// between the two lookups lies in the rules class.
        /// </summary>
        public DataSet FindByRebateID(object rebateID)
        {
            try
            {
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
                return rules.FindByRebateID(rebateID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            } 
        }


        /// <summary>
        /// The name string is forwarded as is, with no trimming or null check here.
        /// </summary>
        public DataSet getRebateByName(string rebateName)
        {
            try
            {
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
                return rules.getRebateByName(rebateName);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  查找优惠类型,按结算区分开来
        /// </summary>
        public DataSet FindByChargKindID(object ChargKindID, string RebateArea)
        {
            try
            {
                BusinessRules.His.Common.RebateTypeRules rules = new BusinessRules.His.Common.RebateTypeRules();
                // Both the charge kind and the rebate area reach the rules in the same order they
                // arrive.
                return rules.FindByChargKindID(ChargKindID, RebateArea);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

	}
}
