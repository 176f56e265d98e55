/*
 * Forwards insert, update, delete and lookup requests on DataSet data to a new
 * SufferOccupationRules object for each call, and returns its results unchanged. No state is kept
 * between calls, so they can be made in any order. Any exception from the rules layer is rethrown
 * as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Infection;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Infection
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a client in another AppDomain or process call these
    /// methods through a proxy, while the object itself stays where it was created.
    /// </summary>
    public class SufferOccupationFacade : MarshalByRefObject
    {
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SufferOccupationRules sufferoccupationrules = new SufferOccupationRules();
                sufferoccupationrules.insertEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                SufferOccupationRules sufferoccupationrules = new SufferOccupationRules();
                sufferoccupationrules.updateEntity(entityData);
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
                SufferOccupationRules sufferoccupationrules = new SufferOccupationRules();
                sufferoccupationrules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SufferOccupationRules sufferoccupationrules = new SufferOccupationRules();
                return sufferoccupationrules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// C# overload resolution picks this version whenever the argument's static type is
        /// ArrayList. An ArrayList therefore reaches the Object overload only if the caller first
        /// casts it to Object.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SufferOccupationRules sufferoccupationrules = new SufferOccupationRules();
                return sufferoccupationrules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                SufferOccupationRules sufferoccupationrules = new SufferOccupationRules();
                return sufferoccupationrules.FindAll();
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by key value instead of by a DataSet and returns nothing, so a failure shows
        /// only as the thrown LogonException.
        /// </summary>
        public void DeleteByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SufferOccupationRules sufferoccupationrules = new SufferOccupationRules();
                sufferoccupationrules.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
