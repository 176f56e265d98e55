/*
 * Wraps YBMedicineInfoKFDAO for callers: each public method gets a new IDataAccess from
 * DataAccessFactory.instance, opens it, binds a new DAO to it, forwards the call and closes the
 * connection in a finally block. The three DataSet writes and the parameterless deleteEntity run
 * inside a SingleTransaction, committed once the DAO returns and rolled back on an exception,
 * while FindByPrimaryKey and FindAll read without one. Exceptions thrown inside the try reach
 * callers as a LogonException built from the original message and exception.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Medicare{
    /// <summary>
    /// Keeps no fields; every method builds its own connection and DAO, so calls share nothing.
    /// </summary>
    public class YBMedicineInfoKFRules{
        public YBMedicineInfoKFRules(){}

        /// <summary>
        /// Open and Begin sit before the try, so a failure in either is not wrapped and the
        /// connection is not closed by the finally.
        /// </summary>
        public void insertEntity(DataSet entityData){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try{
                EntityDAO.His.Medicare.YBMedicineInfoKFDAO dao = new EntityDAO.His.Medicare.YBMedicineInfoKFDAO(dataAccess);
                dao.insertEntity(entityData);
                // Commit only after the DAO returns, so a partly handled DataSet leaves no rows
                // behind.
                trans.Commit();
            }
            catch(Exception ex){
                trans.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally{
                dataAccess.Close();
            }
        }

        public void updateEntity(DataSet entityData){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try{
                EntityDAO.His.Medicare.YBMedicineInfoKFDAO dao = new EntityDAO.His.Medicare.YBMedicineInfoKFDAO(dataAccess);
                dao.updateEntity(entityData);
                // The update is kept only when the DAO finishes without an exception.
                trans.Commit();
            }
            catch(Exception ex){
                trans.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally{
                dataAccess.Close();
            }
        }

        public void deleteEntity(DataSet entityData){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try{
                EntityDAO.His.Medicare.YBMedicineInfoKFDAO dao = new EntityDAO.His.Medicare.YBMedicineInfoKFDAO(dataAccess);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch(Exception ex){
                // Rollback undoes whatever the DAO deleted before failing, then the error is
                // rethrown.
                trans.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally{
                dataAccess.Close();
            }
        }

        /// <summary>
        /// No transaction for reads; the DataSet is handed back after the finally closes the
        /// connection.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try{
                EntityDAO.His.Medicare.YBMedicineInfoKFDAO dao = new EntityDAO.His.Medicare.YBMedicineInfoKFDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex){
                throw new LogonException(ex.Message,ex);
            }
            finally{
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Overload for a key held in an ArrayList, passed unchanged to the DAO's matching
        /// overload.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try{
                EntityDAO.His.Medicare.YBMedicineInfoKFDAO dao = new EntityDAO.His.Medicare.YBMedicineInfoKFDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex){
                throw new LogonException(ex.Message,ex);
            }
            finally{
                dataAccess.Close();
            }
        }

        public DataSet FindAll(){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try{
                EntityDAO.His.Medicare.YBMedicineInfoKFDAO dao = new EntityDAO.His.Medicare.YBMedicineInfoKFDAO(dataAccess);
                return dao.FindAll();
            }
            catch(Exception ex){
                throw new LogonException(ex.Message,ex);
            }
            finally{
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Overload with no DataSet: runs the DAO's parameterless deleteEntity inside its own
        /// transaction, so on an exception every row it removed is rolled back.
        /// </summary>
        public void deleteEntity(){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try{
                EntityDAO.His.Medicare.YBMedicineInfoKFDAO dao = new EntityDAO.His.Medicare.YBMedicineInfoKFDAO(dataAccess);
                dao.deleteEntity();
                trans.Commit();
            }
            catch(Exception ex){
                trans.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally{
                // Closes the connection after Commit, or after Rollback and the rethrow.
                dataAccess.Close();
            }
        }
    }
}
