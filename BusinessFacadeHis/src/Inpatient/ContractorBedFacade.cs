/*
 * Forwards each call, with its arguments unchanged, to the same-named method on a new
 * ContractorBedRules object and returns that method's DataSet, or nothing for the write methods.
 * The class has no fields, so calls need no particular order and never share a rules object. Every
 * exception from creating or calling the rules object is rethrown as a LogonException that carries
 * the original message and keeps the original exception as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// As a MarshalByRefObject, this class can be used through a proxy from another application
    /// domain, with the calls running on this instance.
    /// </summary>
    public class ContractorBedFacade : System.MarshalByRefObject
    {

        /// <summary>
        /// The constructor does nothing because there is no state to set up.
        /// </summary>
        public ContractorBedFacade()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Inpatient.ContractorBedRules rules = 
                    new BusinessRules.His.Inpatient.ContractorBedRules();
                // The DataSet is handed to the rules layer as received; this facade does not check
                // which tables or rows it holds.
                rules.insertEntity( entityData );
            }
            catch (System.Exception ex)
            {
                // The copied message keeps the caller-visible text the same, while the inner
                // exception keeps the original type and stack trace.
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Inpatient.ContractorBedRules rules = 
                    new BusinessRules.His.Inpatient.ContractorBedRules();
                rules.updateEntity( entityData );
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
                BusinessRules.His.Inpatient.ContractorBedRules rules =
                    new BusinessRules.His.Inpatient.ContractorBedRules();
                // Delete follows the same pattern as insert and update: the whole DataSet goes to
                // the rules object in one call.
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
                BusinessRules.His.Inpatient.ContractorBedRules rules = 
                    new BusinessRules.His.Inpatient.ContractorBedRules();
                return rules.FindByPrimaryKey( strKeyValue );
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// An ArrayList argument binds here instead of to the object overload above, because
        /// ArrayList is the more specific parameter type.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Inpatient.ContractorBedRules rules =
                    new BusinessRules.His.Inpatient.ContractorBedRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按住院流水号查询费用
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetRollFeeByInHosID(string InHosID)
        {
            try
            {
                BusinessRules.His.Inpatient.ContractorBedRules rules =
                    new BusinessRules.His.Inpatient.ContractorBedRules();
                // InHosID is passed on without being checked, so a null or empty string reaches
                // the rules layer as it is.
                return rules.GetRollFeeByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// All five parameters are strings, so a call that swaps two of them still compiles; they
        /// are forwarded in the same order they arrive.
        /// </summary>
        public void updateMarkByCid(string Cid,string BedId,string inHosId,string inHosMarkID,string OfficeId)
        {
            try
            {
                BusinessRules.His.Inpatient.ContractorBedRules rules =
                    new BusinessRules.His.Inpatient.ContractorBedRules();
                // No result is returned, so callers find out about a failure only through the
                // LogonException.
                rules.updateMarkByCid(Cid, BedId,inHosId,inHosMarkID,OfficeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按科室id查询
        /// </summary>
        /// <param name="officeid">科室id</param>
        /// <returns></returns>
        public DataSet FindByInOfficeID(string officeid)
        {
            try
            {
                BusinessRules.His.Inpatient.ContractorBedRules rules =
                    new BusinessRules.His.Inpatient.ContractorBedRules();
                // officeid is forwarded unchanged, and the rules object's DataSet is returned as
                // is.
                return rules.FindByInOfficeID(officeid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
