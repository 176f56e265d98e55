/*
 * Wraps each SufferOccupationDAO call with its own connection from DataAccessFactory, opened at
 * the start of the method and closed in finally. insertEntity, updateEntity and deleteEntity run
 * inside a SingleTransaction begun right after Open and committed once the DAO returns. The
 * finders and DeleteByPrimaryKey open no transaction. Exceptions from the work inside try are
 * rethrown as LogonException with the original as inner exception, after a rollback where a
 * transaction exists. Each call builds a fresh data access, DAO and transaction, so nothing is
 * shared between calls.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Infection;
using EntityDAO.His.Common;
namespace BusinessRules.His.Infection
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls.
    /// </summary>
    public class SufferOccupationRules
    {
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // Open and Begin come before the try block, so an exception from either reaches the
            // caller as its original type, not as LogonException.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                // The DAO is built on the same data access as the transaction, so the statements
                // it issues belong to that transaction.
                SufferOccupationDAO occupationDAO = new SufferOccupationDAO(data);
                // Every row in the first table receives a new OCCUPATIONID, whatever its RowState,
                // so any existing key in the DataSet is overwritten.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit wrap the key assignment as one row edit.
                    dr.BeginEdit();
                    // Padded to ten characters: "42" becomes "0000000042"; longer values are kept
                    // as they are. The number is taken on the transaction's connection, so a
                    // rollback covers whatever this call writes through that connection.
                    dr["OCCUPATIONID"] = MaxSerialNo.GetMaxSerialNo(data, "IF_SUFFEROCCUPATION").PadLeft(10, '0');
                    dr.EndEdit();
                }
                // Keys are assigned to all rows before any row is inserted, and one failure rolls
                // back the whole batch.
                occupationDAO.insertEntity(entityData);
                // Commit is reached only when key assignment and the DAO insert both returned; if
                // Commit throws, the catch below still rolls back.
                trans.Commit();
            }
            catch (Exception exp)
            {
                // Rolling back before wrapping means the database is restored before the caller
                // sees the exception.
                trans.Rollback();
                // The message is copied and the original exception kept as InnerException, so its
                // type and stack trace stay reachable.
                LogonException e = new LogonException(exp.Message, exp);
                throw e;
            }
            finally
            {
                // Runs after either commit or rollback, so the connection is released on both
                // paths.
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
                SufferOccupationDAO occupationDAO = new SufferOccupationDAO(data);
                // Unlike insertEntity, no OCCUPATIONID is assigned here; the DataSet goes to the
                // DAO as given.
                occupationDAO.updateEntity(entityData);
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
                SufferOccupationDAO occupationDAO = new SufferOccupationDAO(data);
                // The whole DataSet is deleted in one transaction, so a failure on any part rolls
                // back all of it.
                occupationDAO.deleteEntity(entityData);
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
                SufferOccupationDAO occupationDAO = new SufferOccupationDAO(data);

                // The return expression is evaluated before finally closes the connection.
                return occupationDAO.FindByPrimaryKey(strKeyValue);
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
                SufferOccupationDAO occupationDAO = new SufferOccupationDAO(data);

                // The key list is passed to the DAO's ArrayList overload unchanged.
                return occupationDAO.FindByPrimaryKey(KeyValue);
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
                SufferOccupationDAO occupationDAO = new SufferOccupationDAO(data);

                // Reads without a transaction, like the other finders.
                return occupationDAO.FindAll();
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
        /// Unlike deleteEntity, this opens no transaction, so the delete is not covered by a
        /// rollback; failures are still wrapped and the connection is closed.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                SufferOccupationDAO occupationDAO = new SufferOccupationDAO(data);

                // Each statement takes effect on its own, with no Commit or Rollback around it.
                occupationDAO.DeleteByPrimaryKey(strKeyValue);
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
