/*
 * Passes DataSet-based inserts, updates and deletes, key lookups and a per-unit record query
 * through to Card_AuthUnit_RecordRules, and returns whatever DataSet the rules call gives. The
 * class holds no fields, so the calls do not depend on one another and need no set order. It
 * derives from MarshalByRefObject, so a caller in another application domain reaches it through a
 * proxy, while the rules object is made and used on the facade's side.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.CardClubManager;

namespace BusinessFacade.His.CardClubManager
{
    /// <summary>
    /// Facade for card-holder unit authorisation records; every method builds its own rules object
    /// and rethrows errors as LogonException.
    /// </summary>
    public class Card_AuthUnit_RecordFacede: MarshalByRefObject
    {
        public Card_AuthUnit_RecordFacede()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The rules instance is made inside the try, so a failure in its constructor is
                // wrapped the same way as a failure in the call itself.
                Card_AuthUnit_RecordRules rules = new Card_AuthUnit_RecordRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Copying ex.Message keeps the text callers see unchanged; the original type and
                // stack trace survive only as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                Card_AuthUnit_RecordRules rules = new Card_AuthUnit_RecordRules();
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
                Card_AuthUnit_RecordRules rules = new Card_AuthUnit_RecordRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key is forwarded unchanged; the rules object decides what type it must have.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                Card_AuthUnit_RecordRules rules = new Card_AuthUnit_RecordRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The compiler picks this overload when the argument's static type is ArrayList; an
        /// ArrayList held in an object variable goes to the object overload instead.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                Card_AuthUnit_RecordRules rules = new Card_AuthUnit_RecordRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #region 获得持卡单位授权记录

        /// <summary>
        /// Returns every authorisation record for a single unit, given that unit's numeric ID.
        /// </summary>
        public DataSet GetAllUnitRecord(int UNITID)
        {

            try
            {
                Card_AuthUnit_RecordRules rules = new Card_AuthUnit_RecordRules();
                // The int ID goes to the rules call unchanged; there is no range check here, so
                // zero or a negative ID reaches the rules layer as is.
                return rules.GetAllUnitRecord(UNITID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
