/*
 * Wraps InHosLeechdomRecordHangDAO for the business layer: each public method opens a fresh
 * connection from DataAccessFactory, builds the DAO on it, forwards its argument and closes the
 * connection in a finally block. The three write methods run the DAO call inside a
 * SingleTransaction that is committed on success and rolled back on any exception, while the reads
 * use no transaction. Every exception caught is rethrown as a LogonException carrying the original
 * message with the original exception inside. No state is kept between calls.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Inpatient;
using BusinessRules;
using SystemFramework;
using System;
using System.Collections;

namespace BusinessRules.His.Inpatient
{
    public class InHosLeechdomRecordHangRules
    {
        public InHosLeechdomRecordHangRules()
        {
        }

        /// <summary>
        /// The DataSet goes straight to the DAO, which decides which rows it writes; the commit
        /// covers whatever the DAO did on this connection.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            // Begin is called before the try block, so an exception from it escapes unwrapped and
            // skips both the rollback and the finally block.
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO dao = new EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO(data);
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow so nothing the DAO wrote in this transaction
                // remains after a failure; the finally block then closes the connection.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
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
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO dao = new EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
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
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO dao = new EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Reads need no transaction: the DAO's DataSet is returned as is, and the finally block
        /// closes the connection after the return value has been taken.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO dao = new EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO(data);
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
        /// Overload for keys given as an ArrayList, forwarded unchanged to the matching DAO
        /// overload, which decides how the list maps to key columns.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO dao = new EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO(data);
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


        /// <summary>
        /// Forwards hangId to the DAO and returns its DataSet; like the other reads, it runs
        /// without a transaction.
        /// </summary>
        public DataSet SetFullEcipeMedicineData(string hangId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO dao = new EntityDAO.His.Inpatient.InHosLeechdomRecordHangDAO(data);
                return dao.SetFullEcipeMedicineData(hangId);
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
