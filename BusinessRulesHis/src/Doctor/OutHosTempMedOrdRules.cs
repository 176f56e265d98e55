/*
 * Wraps each OutHosTempMedOrdDAO call in its own data-access lifetime: every method gets a fresh
 * connection from DataAccessFactory.instance, opens it, builds the DAO on it, and closes it in
 * finally whether the call succeeds or throws. The three writes run inside a SingleTransaction
 * that commits after the DAO call and rolls back on any exception, while the four lookups run
 * without a transaction. Failures raised inside the try blocks reach the caller as a
 * LogonException carrying the original message and inner exception. No state lives between calls,
 * so two writes never share one transaction.
 */
using System;
using System.Data;
using System.Collections;

using SystemFramework.NewCommon;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;

using EntityData.His;
using EntityDAO.His.Doctor;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Has no fields, so instances carry no state from one call to the next.
    /// </summary>
    public class OutHosTempMedOrdRules
    {
        #region Constructor
        public OutHosTempMedOrdRules()
        {

        }
        #endregion  

        public void insertEntity(DataSet entityData)
        {
            // The connection is created per call and never reused, which keeps the transaction
            // confined to this one method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                OutHosTempMedOrdDAO dao = new OutHosTempMedOrdDAO(data);
                dao.insertEntity(entityData);
                // Commit comes only after the DAO returns, so an exception from dao.insertEntity
                // skips it and lands in the catch.
                trans.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before the rethrow, so work done through this connection before
                // the failure is undone before the caller sees the error.
                trans.Rollback();
                // Callers catch LogonException; the original exception stays reachable as the
                // inner exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Close in finally runs after Commit and after Rollback with rethrow alike, so
                // every path through the try releases the connection.
                data.Close();
            }

        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                OutHosTempMedOrdDAO dao = new OutHosTempMedOrdDAO(data);
                // Same pattern as insertEntity with only the DAO method changed, so any change to
                // the transaction handling has to be repeated in all three writes.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                OutHosTempMedOrdDAO dao = new OutHosTempMedOrdDAO(data);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Reads open no transaction; the connection is closed in finally after the DAO result has
        /// been taken as the return value, so the DataSet is used with the connection already
        /// closed.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutHosTempMedOrdDAO dao = new OutHosTempMedOrdDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same as the single-value lookup but hands the whole ArrayList of key values to the DAO's
        /// matching overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutHosTempMedOrdDAO dao = new OutHosTempMedOrdDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindAllByInHosID(string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutHosTempMedOrdDAO dao = new OutHosTempMedOrdDAO(data);
                return dao.FindAllByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same lookup as the single-argument FindAllByInHosID with CurrentInHosMark also passed to
        /// the DAO.
        /// </summary>
        public DataSet FindAllByInHosID(string InHosID, int CurrentInHosMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutHosTempMedOrdDAO dao = new OutHosTempMedOrdDAO(data);
                return dao.FindAllByInHosID(InHosID, CurrentInHosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
    }

}
