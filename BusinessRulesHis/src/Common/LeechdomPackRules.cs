/*
 * Business layer for leechdom pack records. Each public method opens its own connection from
 * DataAccessFactory, builds a LeechdomPackDAO on it, makes one DAO call and closes the connection
 * in a finally block. Reads run without a transaction. insertEntity, updateEntity and deleteEntity
 * wrap the DAO call in a SingleTransaction, committed on success and rolled back on failure. Every
 * caught exception is rethrown as a LogonException that keeps the original message and carries the
 * original exception as its inner exception. No fields are kept, so calls never share a connection
 * or a transaction.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityData.His;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no state, so an instance can be created per use and its methods called in any order.
    /// </summary>
    public class LeechdomPackRules
    {
        public LeechdomPackRules()
        {
        }

        public DataSet FindMaterialAll()
        {

            // The connection is opened before the try, so the finally below only ever closes a
            // connection that was actually opened.
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                LeechdomPackDAO dao = new LeechdomPackDAO(idac);
                return dao.FindMaterialAll();
            }
            catch (Exception ex)
            {
                // Callers see database and DAO failures only as LogonException; the underlying
                // exception stays reachable through InnerException.
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Saves the first table through the DAO's updateEntity, after giving each newly added row
        /// a generated LEECHDOMPACKID. Rows in other states go to the DAO unchanged, in the same
        /// transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            // Begin runs before the try, so the catch only ever rolls back a transaction that has
            // started.
            SingleTransaction st = new SingleTransaction(idac);
            st.Begin();
            try
            {
                LeechdomPackDAO dao = new LeechdomPackDAO(idac);
                string strCode;
                // Only Tables[0] is processed. A DataSet with no tables makes this indexer throw,
                // which leads to a rollback and a LogonException. An empty table skips the loop
                // and still reaches updateEntity.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    strCode = string.Empty;
                    // Only Added rows receive a key; Modified, Deleted and Unchanged rows keep
                    // whatever LEECHDOMPACKID they already hold.
                    if (dr.RowState == DataRowState.Added)
                    {
                        //获取新的编码
                        strCode = MaxSerialNo.GetMaxSerialNo(idac, "T_LEECHDOM_PACK");
                        // Pads the serial with zeros to at least four characters: "7" becomes
                        // "0007". A value such as "12345" stays whole, because PadLeft never
                        // truncates.
                        strCode = strCode.PadLeft(4, '0');
                        // The key is written into the caller's own DataRow, so the caller's
                        // DataSet shows the new ID after the call. The serial is fetched on the
                        // same connection after Begin.
                        dr["LEECHDOMPACKID"] = strCode;
                    }                   
                }
                // Runs once, after every added row has its key, so no new row reaches the DAO
                // without an ID.
                dao.updateEntity(entityData);
                // Commit is reached only if key generation and the DAO call both succeed; any
                // exception before it takes the rollback path instead.
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                // Runs after either Commit or Rollback, so the connection is released whether the
                // save succeeded or failed.
                idac.Close();
            }

        }

        /// <summary>
        /// The condition string is handed to the DAO exactly as received; this layer neither checks
        /// nor alters it.
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                 LeechdomPackDAO dao = new LeechdomPackDAO(idac);
                return dao.FindByCustom(condition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Generates no keys: added rows go to the DAO with whatever LEECHDOMPACKID the caller
        /// already put in them.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            st.Begin();
            try
            {
                LeechdomPackDAO dao = new LeechdomPackDAO(idac);
                dao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Passes the whole DataSet to the DAO's deleteEntity inside one transaction, so a failure
        /// rolls back the deletes together.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            st.Begin();
            try
            {
                LeechdomPackDAO dao = new LeechdomPackDAO(idac);
                dao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Single-value key lookup; the value is passed to the DAO as an object, without
        /// conversion.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                LeechdomPackDAO dao = new LeechdomPackDAO(idac);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Overload taking an ArrayList of key values, forwarded to the DAO's matching overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                LeechdomPackDAO dao = new LeechdomPackDAO(idac);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Plain read with no transaction; the DAO decides which rows are returned.
        /// </summary>
        public DataSet FindAll()
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                LeechdomPackDAO dao = new LeechdomPackDAO(idac);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        
    }
}
