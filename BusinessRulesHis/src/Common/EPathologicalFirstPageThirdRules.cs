/*
 * Runs inserts, updates, deletes and key lookups for EPathologicalFirstPageThird data through
 * EPathologicalFirstPageThirdDAO. Each call gets its own connection from
 * DataAccessFactory.instance and closes it in finally. Writes run inside a SingleTransaction begun
 * after Open and committed after the DAO returns. On any exception the transaction is rolled back
 * and the exception is rethrown as a LogonException with the original as its inner exception.
 * Lookups open no transaction.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.LoggingService;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common {
    /// <summary>
    /// EPathologicalFirstPageThirdRules 的摘要说明。
    /// </summary>
    public class EPathologicalFirstPageThirdRules {
        /// <summary>
        /// Created per instance in the constructor under the "HisServer" name.
        /// </summary>
        private LogService logService;
        public EPathologicalFirstPageThirdRules() {
            logService = LogService.Createinstance("HisServer");
        }

        public void insertEntity(DataSet entityData) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            var trans = new SingleTransaction(data);
            trans.Begin();
            try {
                EPathologicalFirstPageThirdDAO dao = new EPathologicalFirstPageThirdDAO(data);
                // No key columns are filled before this call, unlike
                // EPadControlTypeRules.insertEntity, so the DataSet reaches dao.insertEntity
                // exactly as the caller built it.
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception exx) {
                // Rollback undoes whatever the DAO wrote in this transaction before the exception
                // is rewrapped.
                trans.Rollback();
                throw new LogonException(exx.Message, exx);
            }
            finally {
                data.Close();
            }
        }

        public void updateEntity(DataSet entityData) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            var trans = new SingleTransaction(data);
            trans.Begin();
            try {
                EPathologicalFirstPageThirdDAO dao = new EPathologicalFirstPageThirdDAO(data);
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

        public void deleteEntity(DataSet entityData) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            var trans = new SingleTransaction(data);
            trans.Begin();
            try {
                EPathologicalFirstPageThirdDAO dao = new EPathologicalFirstPageThirdDAO(data);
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
        /// Reads need no transaction, and returning inside try still lets finally close the
        /// connection first.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try {
                EPathologicalFirstPageThirdDAO dao = new EPathologicalFirstPageThirdDAO(data);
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
        /// Forwards the ArrayList of key values unchanged to the DAO overload of the same name.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try {
                EPathologicalFirstPageThirdDAO dao = new EPathologicalFirstPageThirdDAO(data);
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
    }
}
