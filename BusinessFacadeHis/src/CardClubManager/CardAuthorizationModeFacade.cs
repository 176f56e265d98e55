/*
 * Forwards inserts, updates, deletes and lookups on card authorization mode data to the
 * CardAuthorizationModeRules layer, acting as a remotable facade. Every method creates its own
 * rules object inside a try block, passes its arguments through unchanged and returns whatever the
 * rules layer returns. Any exception raised there is caught and rethrown as a LogonException that
 * keeps the original message and carries the original as its inner exception. The class holds no
 * fields, so no state is shared between calls and they may be made in any order.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.CardClubManager;

namespace BusinessFacade.His.CardClubManager
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain reach this
    /// object through a proxy instead of receiving a serialized copy.
    /// </summary>
    public class CardAuthorizationModeFacade : MarshalByRefObject
    {
        public CardAuthorizationModeFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The rules object is created inside the try, so a failure in its constructor is
                // wrapped the same way as a failure in the call itself.
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Every failure type becomes a LogonException, so a caller that catches by type
                // must read InnerException to tell a data error from any other cause.
                throw new LogonException(ex.Message, ex);

            }

        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>根据主键获取实体</summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// The overload for a key given as a list hands the ArrayList to the rules layer as is,
        /// with no null or count check here.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }

        /// <summary>
        /// The usage value is forwarded without validation; which values are accepted is decided in
        /// the rules layer.
        /// </summary>
        public DataSet SelectAllItems(int usage)
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                return rules.SelectAllItems(usage);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }
        public int SelectCurrentItemsNo()
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                return rules.SelectCurrentItemsNo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }
        public void UpdateChanged(DataSet entityData)
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                rules.UpdateChanged(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// This overload deletes by an int argument instead of a DataSet, and C# picks between the
        /// two deleteEntity methods at compile time from the argument type.
        /// </summary>
        public void deleteEntity(int SAVINGMODE)
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                rules.deleteEntity(SAVINGMODE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }
    }
}
