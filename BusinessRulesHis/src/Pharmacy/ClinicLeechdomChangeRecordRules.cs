/*
 * Gives callers insert, update, delete and primary-key lookup for the clinic change records by
 * forwarding each call to ClinicLeechdomChangeRecordDAO. Each method opens a fresh data access,
 * builds the DAO on it and closes the data access in a finally block. Writes are wrapped in a
 * SingleTransaction that is committed on success and rolled back on any exception. Every error is
 * rethrown as a LogonException with the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using EntityDAO.His.Pharmacy;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// Contains rules for Modules
    /// </summary>
    public class ClinicLeechdomChangeRecordRules
    {
        /// <summary>
        /// Initializes the ClinicLeechdomChangeRecordRules class
        /// </summary>
        public ClinicLeechdomChangeRecordRules()
        {
        }

        #region insertEntity
        /// <summary>
        /// Inserts the DataSet exactly as given. Unlike the bonus plan rules, no keys are generated
        /// here, so the caller must fill them in first.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                // The DAO is built on the same data access as the transaction, so its statements
                // take part in the commit or rollback.
                ClinicLeechdomChangeRecordDAO dao = new ClinicLeechdomChangeRecordDAO(data);
                dao.insertEntity(entityData);

                ta.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back before the rethrow undoes any rows the DAO had already written in
                // this call.
                ta.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closing in finally frees the data access whether the call commits, rolls back or
                // throws.
                data.Close();
            }
        }
        #endregion

        #region updateEntity
        /// <summary>
        /// Forwards the DataSet to the DAO's update inside one transaction. A failure on any row
        /// undoes the whole call.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                ClinicLeechdomChangeRecordDAO dao = new ClinicLeechdomChangeRecordDAO(data);
                dao.updateEntity(entityData);

                ta.Commit();
            }
            catch (Exception ex)
            {
                ta.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region deleteEntity
        /// <summary>
        /// Forwards the DataSet to the DAO's delete inside one transaction, with the same rollback
        /// on failure.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction ta = new SingleTransaction(data);
            ta.Begin();
            try
            {
                ClinicLeechdomChangeRecordDAO dao = new ClinicLeechdomChangeRecordDAO(data);
                dao.deleteEntity(entityData);

                ta.Commit();
            }
            catch (Exception ex)
            {
                ta.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// A read with no transaction. The DAO's result is returned, and only then does the finally
        /// block close the data access.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicLeechdomChangeRecordDAO dao = new ClinicLeechdomChangeRecordDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// The overload that takes an ArrayList of key values and passes it to the DAO as is.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicLeechdomChangeRecordDAO dao = new ClinicLeechdomChangeRecordDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
