/*
 * Wraps LeaveHosRollFeeDAO calls so that each public call gets its own data access object from
 * DataAccessFactory, opens it, and closes it in a finally block. The insert, update and delete
 * methods pass a DataSet to the DAO inside a SingleTransaction, which commits after the DAO call
 * and rolls back if anything throws. The read methods run without a transaction. Every exception
 * is rethrown as a LogonException that carries the original message and the inner exception. No
 * state is kept between calls, so the methods need no particular call order.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;
using SystemFramework.NewCommon;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// Has no fields, so instances can be shared or created per call.
    /// </summary>
    public class LeaveHosRollFeeRules
    {
        #region Constructor
        public LeaveHosRollFeeRules()
        {
        }
        #endregion

        #region Insert
        /// <summary>
        /// The whole DataSet goes to the DAO in one transaction, so a DAO failure partway through
        /// commits none of its writes.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess;
            dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The transaction is bound to this data access object, so the DAO built on the same
            // object below works inside it.
            SingleTransaction cmdtran = new SingleTransaction(dataAccess);
            cmdtran.Begin();
            try
            {
                LeaveHosRollFeeDAO dao = new LeaveHosRollFeeDAO(dataAccess);
                dao.insertEntity(entityData);
                // Commit is the last step in the try, so an exception from the DAO skips it and
                // reaches the Rollback.
                cmdtran.Commit();
            }
            catch (Exception e)
            {
                cmdtran.Rollback();
                // Rollback runs before the rethrow, so the transaction is ended before the finally
                // block closes the connection.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on success and on the rethrow path alike.
                dataAccess.Close();
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// Follows the same open, begin, DAO call, commit or rollback, close sequence as
        /// insertEntity, using the DAO's update.
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess;
            dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction cmdtran = new SingleTransaction(dataAccess);
            cmdtran.Begin();
            try
            {
                LeaveHosRollFeeDAO dao = new LeaveHosRollFeeDAO(dataAccess);
                dao.updateEntity(entityData);
                cmdtran.Commit();
            }
            catch (Exception e)
            {
                cmdtran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Follows the same transactional sequence, passing the DataSet to the DAO's delete.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess;
            dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction cmdtran = new SingleTransaction(dataAccess);
            cmdtran.Begin();
            try
            {
                LeaveHosRollFeeDAO dao = new LeaveHosRollFeeDAO(dataAccess);
                dao.deleteEntity(entityData);
                cmdtran.Commit();
            }
            catch (Exception e)
            {
                cmdtran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// This is a read path, so no transaction is begun; the DAO's DataSet is returned as is,
        /// and Close still runs after the return value is produced.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess;
            dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeaveHosRollFeeDAO dao = new LeaveHosRollFeeDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// This overload hands an ArrayList of key values to the DAO's matching overload instead of
        /// a single key object.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess;
            dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeaveHosRollFeeDAO dao = new LeaveHosRollFeeDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region FindAll
        /// <summary>
        /// Returns whatever the DAO's FindAll yields, with the same open, close and exception
        /// wrapping as the other reads.
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            IDataAccess dataAccess;
            dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeaveHosRollFeeDAO dao = new LeaveHosRollFeeDAO(dataAccess);
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        // FindByInHosID
        public DataSet FindByInHosID(string strInHosID)
        {
            // The string is passed unchanged to the DAO's FindByInHosID, with no transaction, as
            // in the other reads.
            IDataAccess dataAccess;
            dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeaveHosRollFeeDAO dao = new LeaveHosRollFeeDAO(dataAccess);
                return dao.FindByInHosID(strInHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
   
     }
}
