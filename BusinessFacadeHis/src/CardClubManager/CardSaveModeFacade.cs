/*
 * Passes card saving-mode requests to a rules object created fresh on each call and returns that
 * object's result unchanged. Entity writes take a DataSet. Lookups return a DataSet.
 * SelectAllItems filters by an integer usage value, and SelectCurrentItemsNo returns an integer.
 * Every method catches any exception and rethrows it as a Sylatro LogonException holding the
 * original message and exception. The class keeps no state, so call order does not matter.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.CardClubManager;

namespace BusinessFacade.His.CardClubManager
{

    /// <summary>
    /// As a MarshalByRefObject, an instance can be reached from another application domain through
    /// a proxy. Having no fields, one instance can serve many callers.
    /// </summary>
    public class CardSaveModeFacade : MarshalByRefObject
    {
        public CardSaveModeFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                CardSaveModeRules rules = new CardSaveModeRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The original exception goes in as the second argument, so its type and stack
                // stay available beneath the single LogonException type that callers catch.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                CardSaveModeRules rules = new CardSaveModeRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                CardSaveModeRules rules = new CardSaveModeRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                CardSaveModeRules rules = new CardSaveModeRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload resolution chooses this version only when the argument's compile-time type is
        /// ArrayList. Anything else, including an ArrayList typed as object, reaches the object
        /// overload above.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                CardSaveModeRules rules = new CardSaveModeRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The usage value is passed on unchanged, and this facade does not check its range.
        /// </summary>
        public DataSet SelectAllItems(int usage)
        {
            try
            {
                CardSaveModeRules rules = new CardSaveModeRules();
                return rules.SelectAllItems(usage);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int SelectCurrentItemsNo()
        {
            try
            {
                CardSaveModeRules rules = new CardSaveModeRules();
                return rules.SelectCurrentItemsNo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The body matches updateEntity: the same DataSet reaches the rules object untouched. Any
        /// difference between the two calls lies in the rules layer.
        /// </summary>
        public void UpdateChanged(DataSet entityData)
        {
            try
            {
                CardSaveModeRules rules = new CardSaveModeRules();
                rules.UpdateChanged(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(int SAVINGMODE)
        {
            try
            {
                CardAuthorizationModeRules rules = new CardAuthorizationModeRules();
                rules.deleteEntity(SAVINGMODE);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


    }
}
