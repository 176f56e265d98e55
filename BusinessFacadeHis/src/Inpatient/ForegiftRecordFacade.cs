/*
 * Each method hands a call on ForegiftRecord data to a newly created ForegiftRecordRules object
 * and returns that object's result unchanged. The class has no fields, so calls share no state
 * here and need no set order. Every method catches any exception from the rules call and throws a
 * LogonException built from the original message and the caught exception. Because the class
 * derives from MarshalByRefObject, a caller in another AppDomain works with it through a proxy
 * instead of a copy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;
using System.Data.OleDb;
using BusinessRules.His.Inpatient;
using EntityData.His.Inpatient;


namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Class ForegiftRecordFacade.
	/// </summary>
    public class ForegiftRecordFacade : MarshalByRefObject
    {
        /// <summary>
        /// Nothing to set up; each method builds its own rules object, so the facade carries
        /// nothing from one call to the next.
        /// </summary>
        public ForegiftRecordFacade()
        {

        }
        #region Public methods

        /// <summary>
        /// Insert the data of the specified fields into the table in the database.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The rules object is created per call and dropped when the method ends; the
                // facade keeps no reference to it.
                ForegiftRecordRules businessRules = new ForegiftRecordRules();
                businessRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Every failure, whatever its type, reaches callers as a LogonException; the
                // message is copied and the caught exception is passed as the second argument.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates the data of the specified fields.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                ForegiftRecordRules businessRules = new ForegiftRecordRules();
                businessRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Delete the data of the specified fields in the table.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ForegiftRecordRules businessRules = new ForegiftRecordRules();
                businessRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Finds by the primary key.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                ForegiftRecordRules businessRules = new ForegiftRecordRules();
                // This overload takes a single key value; a multi-part key goes through the
                // ArrayList overload below. The compiler picks the overload from the argument's
                // declared type, so an ArrayList held in a variable declared as object still binds
                // here.
                return businessRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Finds by the primary key.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                ForegiftRecordRules businessRules = new ForegiftRecordRules();
                return businessRules.FindByPrimaryKey(KeyValue);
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
                ForegiftRecordRules businessRules = new ForegiftRecordRules();
                // The DataSet comes back exactly as the rules object built it; the facade adds no
                // filtering or ordering.
                return  businessRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 转出时，判断转回转出涉及的押金数量
        /// </summary>
        /// <returns></returns>
        public decimal ReturnForegiftMoney()
        {
            try
            {
                ForegiftRecordRules businessRules = new ForegiftRecordRules();
                // Nothing is passed down, so the returned amount depends only on what the rules
                // object itself reads.
                return businessRules.ReturnForegiftMoney();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }

        }
        #endregion

    }
}
