/*
 * Forwards each call, with its arguments unchanged, to the same-named method on a new
 * LTAttMedOrdRules object, and returns that method's DataSet (the write methods return nothing).
 * The class has no fields, so calls may come in any order and no rules object is shared between
 * calls. Any exception raised while creating or calling the rules object is rethrown as a
 * LogonException with the same message and the original as its inner exception, so callers only
 * need to catch one type.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Doctor
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain hold a proxy to
    /// this object, so its methods run where the object lives rather than on a copy.
    /// </summary>
    public class LTAttMedOrdFacade : System.MarshalByRefObject
    {

        /// <summary>
        /// The constructor is empty because the class keeps no state; any instance behaves the
        /// same.
        /// </summary>
        public LTAttMedOrdFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.LTAttMedOrdRules rules = new BusinessRules.His.Doctor.LTAttMedOrdRules();
                // The DataSet reaches the rules layer exactly as given; this facade neither checks
                // nor changes its tables or rows.
                rules.insertEntity(entityData);
            }
            catch (System.Exception ex)
            {
                // Keeping ex as the inner exception preserves the original type and stack trace
                // behind the copied message.
                throw new LogonException(ex.Message, ex);
            }
        }


        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.LTAttMedOrdRules rules = new BusinessRules.His.Doctor.LTAttMedOrdRules();
                rules.updateEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Doctor.LTAttMedOrdRules rules = new BusinessRules.His.Doctor.LTAttMedOrdRules();
                rules.deleteEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.LTAttMedOrdRules rules = new BusinessRules.His.Doctor.LTAttMedOrdRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// An ArrayList argument binds to this overload rather than the object one, because
        /// ArrayList is the more specific parameter type.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Doctor.LTAttMedOrdRules rules = new BusinessRules.His.Doctor.LTAttMedOrdRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// A call that passes only InHosID binds to the one-argument overload below, not to this
        /// one with some default ParentNo.
        /// </summary>
        public DataSet FindAttMedOrd(string InHosID, int ParentNo)
        {
            try
            {
                BusinessRules.His.Doctor.LTAttMedOrdRules rules = new BusinessRules.His.Doctor.LTAttMedOrdRules();
                return rules.FindAttMedOrd(InHosID, ParentNo);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAttMedOrd(string InHosID)
        {
            try
            {
                BusinessRules.His.Doctor.LTAttMedOrdRules rules = new BusinessRules.His.Doctor.LTAttMedOrdRules();
                return rules.FindAttMedOrd(InHosID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindInvalidMark(string InHosID)
        {
            try
            {
                BusinessRules.His.Doctor.LTAttMedOrdRules rules = new BusinessRules.His.Doctor.LTAttMedOrdRules();
                return rules.FindInvalidMark(InHosID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
