/*
 * Forwards insert, update, delete and lookup calls for H_LEAVEHOS_SELFBALANCE data, passed as a
 * DataSet, an ArrayList or an object key, to H_LEAVEHOS_SELFBALANCERules. Each method creates a
 * new rules object, calls the method of the same name with the same argument, and returns its
 * result. Any exception is rethrown as a LogonException with the original as its inner exception.
 * Because the class derives from MarshalByRefObject, instances can be used by reference across
 * .NET remoting or AppDomain boundaries.
 */
using System;
using EntityData.His.Inpatient;
using BusinessRules.His.Inpatient;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// 类名：H_LEAVEHOS_SELFBALANCEFacade
    /// </summary>
    public class H_LEAVEHOS_SELFBALANCEFacade:MarshalByRefObject
    {
        /// <summary>
        /// The constructor is empty and the class has no fields, so every call is independent of
        /// earlier ones.
        /// </summary>
        public H_LEAVEHOS_SELFBALANCEFacade()
        { }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                // The DataSet is passed through whole, so which tables and rows become inserts is
                // decided by the rules layer.
                rule.insertEntity(entityData);
            }
            catch (Exception err)
            {

                throw new LogonException(err.Message, err);
            }
        }

      
        public void updateEntity(DataSet entityData)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                rule.updateEntity(entityData);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public void deleteEntity( DataSet entityData)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                rule.deleteEntity(entityData);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// strKeyValue is typed object, so any key type compiles here. An ArrayList argument binds
        /// to the overload below instead, because that overload is the more specific match.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet LoadDataInfo(System.Collections.ArrayList KeyValue)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                // The ArrayList is forwarded unchanged and the DataSet comes back as built by the
                // rules layer.
                return rule.LoadDataInfo(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet FindDataInfo(System.Collections.ArrayList KeyValue)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                return rule.FindDataInfo(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public DataSet FindByInHosID(System.Collections.ArrayList KeyValue)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                return rule.FindByInHosID(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public bool updateIndInfo(System.Collections.ArrayList KeyValue)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                // Returns the rules layer's bool unchanged. A false result is not turned into an
                // exception here.
                return rule.updateIndInfo(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public void delAllInfobyEmpty()
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                // Takes no arguments, so the rows it removes are chosen entirely by
                // rules.delAllInfobyEmpty.
                rule.delAllInfobyEmpty();
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        public void delDataInfo(System.Collections.ArrayList KeyValue)
        {
            try
            {
                H_LEAVEHOS_SELFBALANCERules rule = new H_LEAVEHOS_SELFBALANCERules();
                // The key list is forwarded unchanged and nothing is returned, so only an
                // exception signals a failed delete.
                rule.delDataInfo(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
    }
}
