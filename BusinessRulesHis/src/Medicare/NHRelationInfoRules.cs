/*
 * Gives callers a service layer over NHRelationInfoDAO: each public method gets a new IDataAccess
 * from DataAccessFactory.instance, opens it, binds a new DAO to that connection, forwards the call
 * and closes the connection in a finally block. The insert, update and delete methods run inside a
 * SingleTransaction that is committed after the DAO returns and rolled back on an exception. Reads
 * and ImportData use no transaction. Exceptions raised inside the try reach callers as a
 * LogonException built from the original message and exception, and no state is kept between
 * calls.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Medicare{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls in any order.
    /// </summary>
    public class NHRelationInfoRules{
        public NHRelationInfoRules(){}

        /// <summary>
        /// Open and Begin come before the try, so an exception from either escapes as it is,
        /// without the LogonException wrapping and without Close.
        /// </summary>
        public void insertEntity(DataSet entityData){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try{
                EntityDAO.His.Medicare.NHRelationInfoDAO dao = new EntityDAO.His.Medicare.NHRelationInfoDAO(dataAccess);
                dao.insertEntity(entityData);
                // Commit follows the DAO call, so the inserted rows are kept only if the whole
                // DataSet is handled without an exception.
                trans.Commit();
            }
            catch(Exception ex){
                // Rollback comes before the rethrow, so the connection is closed with nothing
                // pending from this call.
                trans.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally{
                // Close runs after Commit, or after Rollback and the rethrow.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Same sequence as insertEntity; a failed update rolls back every change made through this
        /// connection.
        /// </summary>
        public void updateEntity(DataSet entityData){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try{
                EntityDAO.His.Medicare.NHRelationInfoDAO dao = new EntityDAO.His.Medicare.NHRelationInfoDAO(dataAccess);
                dao.updateEntity(entityData);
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

        /// <summary>
        /// Same sequence again; rows removed before a failure are restored by the Rollback.
        /// </summary>
        public void deleteEntity(DataSet entityData){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try{
                EntityDAO.His.Medicare.NHRelationInfoDAO dao = new EntityDAO.His.Medicare.NHRelationInfoDAO(dataAccess);
                dao.deleteEntity(entityData);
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

        /// <summary>
        /// Reads open no transaction; the DataSet is returned after the finally closes the
        /// connection.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try{
                EntityDAO.His.Medicare.NHRelationInfoDAO dao = new EntityDAO.His.Medicare.NHRelationInfoDAO(dataAccess);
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
        /// Overload for a key given as an ArrayList, passed unchanged to the DAO's matching
        /// overload.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try{
                EntityDAO.His.Medicare.NHRelationInfoDAO dao = new EntityDAO.His.Medicare.NHRelationInfoDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex){
                throw new LogonException(ex.Message,ex);
            }
            finally{
                dataAccess.Close();
            }
        }

        /// <summary>
        /// The DAO's import runs without a SingleTransaction, so nothing it writes is rolled back
        /// here when it fails; the error is still wrapped and the connection closed.
        /// </summary>
        public void ImportData()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.NHRelationInfoDAO dao = new EntityDAO.His.Medicare.NHRelationInfoDAO(dataAccess);
                dao.ImportData();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindAll(){
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try{
                EntityDAO.His.Medicare.NHRelationInfoDAO dao = new EntityDAO.His.Medicare.NHRelationInfoDAO(dataAccess);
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
        /// itemidHis and medType go straight to the DAO with no check here.
        /// </summary>
        public DataSet FindMeicareInfo(string itemidHis, int medType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.NHRelationInfoDAO dao = new EntityDAO.His.Medicare.NHRelationInfoDAO(dataAccess);
                return dao.FindMeicareInfo(itemidHis, medType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
