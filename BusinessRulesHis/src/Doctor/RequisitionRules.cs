/*
 * Runs requisition writes and lookups through RequisitionDAO, each call on its own connection from
 * the shared DataAccessFactory. Insert, update and delete open that connection, begin a
 * SingleTransaction, let the DAO apply the DataSet, and commit. If the DAO throws, they roll back
 * and rethrow as LogonException, keeping the message and the inner exception. The two
 * FindByPrimaryKey overloads use the same open, wrap and close pattern without a transaction. No
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Doctor;
using System.Collections;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Has no fields; every method builds and releases its own connection and DAO.
    /// </summary>
    public class RequisitionRules
    {
        public RequisitionRules()
        {
        }

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            // The transaction begins before the DAO is created, so the insert runs inside it and
            // the catch can roll it back.
            trans.Begin();
            try
            {
                RequisitionDAO dao = new RequisitionDAO(data);
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The close in finally runs after commit, after rollback, or while the wrapped
                // exception propagates.
                data.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                RequisitionDAO dao = new RequisitionDAO(data);
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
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
                RequisitionDAO dao = new RequisitionDAO(data);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Reads only, so no transaction is opened; the connection is still closed in finally after
        /// the DataSet is returned.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RequisitionDAO dao = new RequisitionDAO(data);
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

        /// <summary>
        /// Same as the single-key overload, but the DAO receives the ArrayList for a key made of
        /// several values.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RequisitionDAO dao = new RequisitionDAO(data);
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
    }

 }
