/*
 * Passes card logout requests to a new CardLogoutRules object created on each call and returns its
 * result unchanged. Writes take a whole DataSet. Lookups return a DataSet. Nothing is kept between
 * calls, so the methods can be called in any order. Any exception is rethrown as a Sylatro
 * LogonException that carries the original message and exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.CardClubManager;

namespace BusinessFacade.His.CardClubManager {
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain use an instance
    /// through a proxy. The class has no fields, so a shared instance carries nothing from one call
    /// to the next.
    /// </summary>
    public class CardLogoutFacade : MarshalByRefObject{
        public CardLogoutFacade(){
        }

        public void insertEntity(DataSet entityData){
            try {
                CardLogoutRules rules = new CardLogoutRules();
                rules.insertEntity(entityData);
            } catch (Exception ex){
                // Because the catch also covers the rules constructor, callers get a
                // LogonException even when the failure happened before any rules method ran.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData){
            try {
                CardLogoutRules rules = new CardLogoutRules();
                rules.updateEntity(entityData);
            } catch (Exception ex){
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData){
            try{
                CardLogoutRules rules = new CardLogoutRules();
                rules.deleteEntity(entityData);
            } catch (Exception ex){
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue){
            try{
                CardLogoutRules rules = new CardLogoutRules();
                return rules.FindByPrimaryKey(strKeyValue);
            } catch(Exception ex){
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The compiler picks this overload when the argument's compile-time type is ArrayList. An
        /// ArrayList held in a variable typed object goes to the object overload instead.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue){
            try {
                CardLogoutRules rules = new CardLogoutRules();
                return rules.FindByPrimaryKey(KeyValue);
            } catch(Exception ex){
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        public DataSet SelectPatientAndCardInfoByAccount_ID_LOGOUT(string Account_ID)
        {
            try
            {
                CardLogoutRules rules = new CardLogoutRules();
                return rules.SelectPatientAndCardInfoByAccount_ID_LOGOUT(Account_ID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
