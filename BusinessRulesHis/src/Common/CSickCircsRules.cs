/*
 * Provides create, update, delete and lookup calls for C_SICKCIRCS records by delegating each one
 * to CSickCircsDAO. Every public method creates its own connection from DataAccessFactory, opens
 * it, and closes it in a finally block, so calls share no connection or state. Writes wrap the DAO
 * call in a SingleTransaction that is committed on success and rolled back on any exception inside
 * the try, while lookups run without a transaction. Each exception caught is rethrown as
 * LogonException with the original kept as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using EntityDAO.His.Common;



namespace BusinessRules.His.Common
{
    /// <summary>
    /// Business rules for illness-condition codes (C_SICKCIRCS).
    /// </summary>
    public class CSickCircsRules
    {
         /// <summary>
         /// The class keeps no fields, so one instance can serve any number of calls; each method
         /// builds and closes its own connection.
         /// </summary>
         public CSickCircsRules()
        {
           
        }

        /// <summary>
        /// Gives new rows in the first table an ID and saves the whole set in one transaction. A
        /// DataSet with no tables fails at Tables[0] inside the try, so the transaction is rolled
        /// back and the exception is rethrown wrapped.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            // Open and Begin run before the try, so an exception from either escapes as its
            // original type, not wrapped, and the finally's Close does not run.
            trans.Begin();

            try
            {
                CSickCircsDAO dao = new CSickCircsDAO(entityConn);

                // Unlike the questionnaire rules, the serial is read through MaxSerialNo on this
                // same connection, after the transaction has begun.
                string strMaxId;
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state receive a new ID; other rows keep theirs and
                    // are still saved by updateEntity according to their row state.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // One serial is drawn per added row, so three new rows take three
                        // consecutive numbers.
                        strMaxId = MaxSerialNo.GetMaxSerialNo(entityConn, "C_SICKCIRCS");
                        // Padded to four characters: "7" becomes "0007"; a value longer than four
                        // digits is kept whole.
                        strMaxId = strMaxId.PadLeft(4, '0');
                        // The ID is written into the caller's DataRow; if the transaction later
                        // rolls back, the row keeps this ID in memory, and a later call draws a
                        // fresh serial for any row still in the Added state.
                        dr["ID"] = strMaxId;
                    }
                }
                // Passes the whole set, so modified and deleted rows are applied in the same
                // transaction as the new ones.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Saves the set without assigning IDs, so added rows reach the DAO with whatever ID they
        /// already carry.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();

            try
            {
                CSickCircsDAO dao = new CSickCircsDAO(entityConn);
                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        /// <summary>
        /// Hands the set to the DAO's delete method; which rows are removed is decided there.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();

            try
            {
                CSickCircsDAO dao = new CSickCircsDAO(entityConn);
                dao.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                CSickCircsDAO dao = new CSickCircsDAO(entityConn);

                // Returning from inside the try still runs the finally, so the connection closes
                // after the DAO has built its DataSet.
                return dao.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                CSickCircsDAO dao = new CSickCircsDAO(entityConn);
                // The ArrayList of key values goes to the DAO's matching overload unchanged.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        public DataSet FindAll()
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                CSickCircsDAO dao = new CSickCircsDAO(entityConn);
                return dao.FindAll();
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

    }
}
