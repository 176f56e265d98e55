/*
 * Passes charge-item inserts, updates, deletes and lookups straight to ChargeItemRules, one new
 * rules object per call, and returns its results untouched. Nothing is shared between methods, so
 * they can be called in any order. Any exception is rethrown as LogonException carrying the
 * original message and the original exception as inner exception, so callers cannot catch the
 * rules layer's own exception types directly.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    public class ChargeItemFacade : MarshalByRefObject
    {
        public ChargeItemFacade()
        {

        }

        /// <summary>
        /// Handed over without checks; an empty or null DataSet reaches the rules layer as is.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                ChargeItemRules CRules = new ChargeItemRules();
                CRules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        public void updateEntity(DataSet entityData)
        {
            try
            {
                ChargeItemRules CRules = new ChargeItemRules();
                CRules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ChargeItemRules CRules = new ChargeItemRules();
                CRules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// A single key of any type binds here; an ArrayList-typed argument or a bare null literal
        /// binds to the ArrayList overload, the more specific type.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ChargeItemRules CRules = new ChargeItemRules();
                return CRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByPrimaryKey(System.Collections.ArrayList  KeyValue)
        {
            try
            {
                ChargeItemRules CRules = new ChargeItemRules();
                return CRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindAll()
        {
            try
            {
                ChargeItemRules CRules = new ChargeItemRules();
                return CRules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按权限查询
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByRoll()
        {
            // Takes no role or user argument, so whatever limits the result is worked out inside
            // the rules layer.
            try
            {
                ChargeItemRules CRules = new ChargeItemRules();
                return CRules.FindAllByRoll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindBySubjectID(object strKeyValue)
        {
            try
            {
                ChargeItemRules rules = new ChargeItemRules();
                return rules.FindBySubjectID(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// A string argument binds to the string overload further down, so this one is reached with
        /// non-string values or a string typed as object; a null literal also goes to the string
        /// overload.
        /// </summary>
        public DataSet FindByItemID(object strKeyValue)
        {
            try
            {
                ChargeItemRules rules = new ChargeItemRules();
                return rules.FindByItemID(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Returns the rules layer's string unchanged; no lookup or fallback is added here, so a
        /// missing item yields whatever the rules return.
        /// </summary>
        public string GetItemID(string ChargeItem)
        {
            try
            {
                ChargeItemRules CRules = new ChargeItemRules();
                return CRules.GetItemID(ChargeItem);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// The argument is typed string here, so the rules call binds to whichever FindByItemID
        /// overload best matches string.
        /// </summary>
        public DataSet FindByItemID(string itemID)
        {
            try
            {
                ChargeItemRules rules = new ChargeItemRules();
                return rules.FindByItemID(itemID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
