/*
 * Wraps EPadControlTypeDAO so that each save, delete or lookup runs on its own connection from
 * DataAccessFactory.instance, which is closed in a finally block. The three writing methods begin
 * a SingleTransaction after Open, commit once the DAO call returns, and roll back on any
 * exception. The readers use no transaction. Every failure inside the try is rethrown as a
 * LogonException with the caught exception as its inner exception. insertEntity differs from
 * updateEntity only in first filling PADCONTROLID on newly added rows.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.LoggingService;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common {
    /// <summary>
    /// EPadControlTypeRules 
    /// </summary>
    public class EPadControlTypeRules {
        public EPadControlTypeRules() {
        }
        ///<summary>
        ///insert
        ///</summary>
        public void insertEntity(DataSet entityData) {
            // Open and Begin run before the try block, so an exception from either reaches the
            // caller unwrapped, and neither Rollback nor Close runs for it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            var trans = new SingleTransaction(data);
            trans.Begin();
            try {
                EPadControlTypeDAO dao = new EPadControlTypeDAO(data);
                //生成单据号
                string inspectionNo;
                // Only Tables[0] is scanned, and only rows in the Added state get a key. Modified
                // and deleted rows keep their PADCONTROLID, and an empty table goes straight to
                // the DAO call.
                foreach (DataRow dr in entityData.Tables[0].Rows) {
                    if (dr.RowState == DataRowState.Added) {
                        // A new number is fetched for each added row on the same connection the
                        // DAO uses, so three new rows mean three calls.
                        inspectionNo = MaxSerialNo.GetMaxSerialNo(data, "E_PADCONTROLTYPE");
                        // PadLeft pads to at least four characters: "7" becomes "0007", while
                        // "12345" stays as it is because PadLeft never truncates.
                        inspectionNo = inspectionNo.PadLeft(4, '0');
                        dr["PADCONTROLID"] = inspectionNo;
                    }
                }
                // The whole DataSet, including the keys just assigned, is written through
                // dao.updateEntity in one call inside the transaction.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception exx) {
                // Rollback comes before the rethrow, so neither the key assignment nor the DAO
                // write is committed.
                trans.Rollback();
                throw new LogonException(exx.Message, exx);
            }
            finally {
                data.Close();
            }
        }
        /// <summary>
        /// update
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            var trans = new SingleTransaction(data);
            trans.Begin();
            try {
                EPadControlTypeDAO dao = new EPadControlTypeDAO(data);
                // Same shape as insertEntity without key generation, so rows are written with
                // whatever PADCONTROLID they already hold.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception exx) {
                trans.Rollback();
                throw new LogonException(exx.Message, exx);
            }
            finally {
                data.Close();
            }
        }
        /// <summary>
        /// delete
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            var trans = new SingleTransaction(data);
            trans.Begin();
            try {
                EPadControlTypeDAO dao = new EPadControlTypeDAO(data);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception exx) {
                trans.Rollback();
                throw new LogonException(exx.Message, exx);
            }
            finally {
                data.Close();
            }
        }
        /// <summary>
        /// GetDataSet
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The DataSet is returned from inside try, and finally still closes the connection
            // before the caller receives it.
            try {
                EPadControlTypeDAO dao = new EPadControlTypeDAO(data);
                DataSet ds = dao.FindByPrimaryKey(strKeyValue);
                return ds;
            }
            catch (Exception exx) {
                throw new LogonException(exx.Message, exx);
            }
            finally {
                data.Close();
            }
        }
        /// <summary>
        /// get
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try {
                EPadControlTypeDAO dao = new EPadControlTypeDAO(data);
                DataSet ds = dao.FindByPrimaryKey(KeyValue);
                return ds;
            }
            catch (Exception exx) {
                throw new LogonException(exx.Message, exx);
            }
            finally {
                data.Close();
            }
        }
        /// <summary>
        /// getall
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll() {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try {
                EPadControlTypeDAO dao = new EPadControlTypeDAO(data);
                DataSet ds = dao.FindAll();
                return ds;
            }
            catch (Exception exx) {
                throw new LogonException(exx.Message, exx);
            }
            finally {
                data.Close();
            }
        }
        /// <summary>
        /// getall by pad name id
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByPadNameID(string PadNameID) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try {
                EPadControlTypeDAO dao = new EPadControlTypeDAO(data);
                DataSet ds = dao.FindAllByPadNameID(PadNameID);
                return ds;
            }
            catch (Exception exx) {
                throw new LogonException(exx.Message, exx);
            }
            finally {
                data.Close();
            }
        }
    }
}
