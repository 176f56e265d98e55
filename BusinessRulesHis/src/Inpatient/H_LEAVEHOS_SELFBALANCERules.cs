/*
 * Forwards inpatient self-balance records to H_LEAVEHOS_SELFBALANCEDAO, giving each call its own
 * newly opened IDataAccess that is closed in a finally block, so no state is shared between calls.
 * insertEntity, updateEntity and deleteEntity wrap the DAO call in a SingleTransaction, committing
 * on success and rolling back on any exception. The lookups and the ArrayList-based update and
 * delete methods run on the connection without a transaction. insertEntity assigns no IDs and
 * passes the DataSet on as given. Every failure reaches the caller as a LogonException holding the
 * original message and exception.
 */
using EntityDAO.His.Inpatient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Inpatient
{
   
    public class H_LEAVEHOS_SELFBALANCERules
	{
		/// <summary>
		/// Parameterless constructor with no setup; the class keeps no fields, so one instance can
		/// serve any number of calls.
		/// </summary>
		public H_LEAVEHOS_SELFBALANCERules(){}
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                // The DAO is built on the transaction's data, so its inserts commit or roll back
                // together; no row values are filled in here.
                H_LEAVEHOS_SELFBALANCEDAO dao = 
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception err)
            {
                // Rollback runs before the rethrow, so whatever the DAO wrote in this call is
                // undone first; the finally block then closes the connection.
                transaction.Rollback();
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                // The DataSet goes to the DAO unchanged, and the commit follows only if the DAO
                // returns without throwing.
                H_LEAVEHOS_SELFBALANCEDAO dao = 
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception err)
            {
                transaction.Rollback();
                throw new LogonException(err.Message, err);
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
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao = 
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                // Deletion is decided by the DAO from the DataSet; this layer only adds the
                // transaction and the error wrapping.
                dao.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception err)
            {
                transaction.Rollback();
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Read-only lookup with no transaction. myData is set only inside try, and a failure
        /// throws instead of returning, so the return always carries the DAO result.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            DataSet myData;

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao = 
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                myData = dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }

            return myData;
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            DataSet myData;

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao = 
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                myData = dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }

            return myData;
        }

        /// <summary>
        /// Forwards an ArrayList of key values to the DAO's LoadDataInfo; what the list must hold
        /// is set by the DAO and is not checked here.
        /// </summary>
        public DataSet LoadDataInfo(ArrayList KeyValue)
        {
            DataSet myData;

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao = 
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                myData = dao.LoadDataInfo(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }

            return myData;
        }

        /// <summary>
        /// Same shape as LoadDataInfo, but calls the DAO's FindDataInfo with the same unchecked
        /// ArrayList.
        /// </summary>
        public DataSet FindDataInfo(ArrayList KeyValue)
        {
            DataSet myData;

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao = 
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                myData = dao.FindDataInfo(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }

            return myData;
        }

        /// <summary>
        /// Passes the ArrayList to the DAO's FindByInHosID and returns its DataSet once the
        /// connection has been closed.
        /// </summary>
        public DataSet FindByInHosID(ArrayList KeyValue)
        {
            DataSet myData;

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao =
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                myData = dao.FindByInHosID(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }

            return myData;
        }

        /// <summary>
        /// Returns the DAO's result. isUpdate starts false, but a normal return always replaces it
        /// with the DAO value, and a failure throws instead, so false here means the DAO itself
        /// reported false.
        /// </summary>
        public bool updateIndInfo(ArrayList KeyValue) {

            bool isUpdate = false;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao = 
                    new H_LEAVEHOS_SELFBALANCEDAO(data);
                isUpdate=dao.updateIndInfo(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
            return isUpdate;

        }

        /// <summary>
        /// Deletes through the DAO without a SingleTransaction, so there is no rollback step; an
        /// exception is only wrapped, and the finally block closes the connection as it propagates.
        /// </summary>
        public void delDataInfo(ArrayList KeyValue)
        {
            
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao = new H_LEAVEHOS_SELFBALANCEDAO(data);
                dao.delDataInfo(KeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Takes no arguments and forwards to the DAO's delAllInfobyEmpty, which decides which rows
        /// go; this delete also runs without a transaction.
        /// </summary>
        public void delAllInfobyEmpty()
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                H_LEAVEHOS_SELFBALANCEDAO dao = new H_LEAVEHOS_SELFBALANCEDAO(data);
                dao.delAllInfobyEmpty();
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
