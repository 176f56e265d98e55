/*
 * Wraps each ForegiftRecordDAO call with its own connection from DataAccessFactory, closed in
 * finally. insertEntity, updateEntity and deleteEntity run in a SingleTransaction, while the
 * finders and ReturnForegiftMoney only read. insertEntity differs from updateEntity only in first
 * giving Added rows a new FOREGIFTITEMID; both then hand the whole DataSet to the DAO's
 * updateEntity. Exceptions from the work inside try are rolled back where a transaction exists and
 * rethrown as LogonException with the original as inner exception. Each call creates a fresh data
 * access, DAO and transaction, so no state is shared.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Common;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// Has no fields, so calls do not depend on each other or on the instance.
    /// </summary>
    public class ForegiftRecordRules
    {
        public ForegiftRecordRules() { }

       

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            // Open and Begin come before the try block, so an exception from either is not wrapped
            // in LogonException and skips the rollback.
            trans.Begin();

            try
            {
                // The DAO shares the transaction's data access, so the key lookups below and the
                // final write run in one transaction.
                ForegiftRecordDAO recordDAO = new ForegiftRecordDAO(data);

                /***************************************************************
                 * 建立SQU
                 * *************************************************************/
                string key;
                // Only rows in the Added state receive a new key; modified or deleted rows in the
                // same table keep theirs and go to the same updateEntity call.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Unchanged rows are also skipped, so calling this on a DataSet with no Added
                    // rows assigns nothing and only passes the other rows on.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial number is taken on the same connection inside the
                        // transaction, so a rollback covers whatever this call writes through that
                        // connection.
                        key = MaxSerialNo.GetMaxSerialNo(data, "H_FOREGIFT_RECORD");
                        // PadLeft only widens: "7" becomes "0007", while a key of five or more
                        // digits, e.g. "12345", is kept unchanged.
                        key = key.PadLeft(4, '0');
                        // Each Added row calls GetMaxSerialNo separately, so a DataSet with three
                        // new rows makes three calls inside the same transaction.
                        dr["FOREGIFTITEMID"] = key;
                    }
                }

                // updateEntity is given the whole DataSet, so added, modified and deleted rows are
                // written together and committed or rolled back as one.
                recordDAO.updateEntity(entityData);
                // Reached only when every key lookup and the DAO write returned without throwing.
                trans.Commit();
            }
            catch (Exception exp)
            {
                // Rolls back both the written rows and whatever the serial-number calls wrote on
                // this connection.
                trans.Rollback();
                // The original exception stays reachable as InnerException.
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                // Closes after either commit or rollback.
                data.Close();
            }
        }

        /// <summary>
        /// No key is assigned here; rows added to the DataSet must already carry FOREGIFTITEMID.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                ForegiftRecordDAO recordDAO = new ForegiftRecordDAO(data);
                recordDAO.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception exp)
            {
                trans.Rollback();
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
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
                ForegiftRecordDAO recordDAO = new ForegiftRecordDAO(data);
                // A failure on any row rolls back the whole delete.
                recordDAO.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception exp)
            {
                trans.Rollback();
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ForegiftRecordDAO recordDAO = new ForegiftRecordDAO(data);

                // The result is produced before finally closes the connection.
                return recordDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ForegiftRecordDAO recordDAO = new ForegiftRecordDAO(data);

                // The ArrayList overload passes the key list to the DAO unchanged.
                return recordDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ForegiftRecordDAO recordDAO = new ForegiftRecordDAO(data);

                // Runs without a transaction, like the other finders.
                return recordDAO.FindAll();
            }
            catch (Exception exp)
            {
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Opens and closes its own connection, outside any transaction.
        /// </summary>
        public decimal ReturnForegiftMoney()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ForegiftRecordDAO recordDAO = new ForegiftRecordDAO(data);

                // The decimal is produced by the DAO, then finally closes the connection before
                // the value reaches the caller.
                return recordDAO.ReturnForegiftMoney();
            }
            catch (Exception exp)
            {
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                data.Close();
            }
        }
    }
}
