/*
 * Exposes create, update, delete and lookup calls for card authorization mode data by handing each
 * one to CardAuthorizationModeDAO over a connection newly opened from DataAccessFactory. Each
 * method opens its own connection and closes it in finally, so the class keeps no state and no
 * connection or DAO is shared between calls. The three DataSet writes wrap the DAO call in a
 * SingleTransaction that commits on success and rolls back on failure. The reads, UpdateChanged
 * and deleteEntity(int) call the DAO without a transaction. Any exception raised inside a try
 * reaches the caller as a LogonException built from the original message and exception.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.CardClubManager;

namespace BusinessRules.His.CardClubManager
{
    public class CardAuthorizationModeRules
    {
        public void insertEntity(DataSet entityData)
        {
            // The connection is opened and the transaction begun before the try, so a failure in
            // CreateDataAccess, Open or Begin propagates as thrown rather than as LogonException.
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            SingleTransaction dataAccessTransaction = new SingleTransaction(dataAccessInstance);
            dataAccessTransaction.Begin();
            try
            {
                // The DAO is built on the same connection the transaction wraps, which is what
                // puts its writes under Commit and Rollback.
                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                dao.insertEntity(entityData);
                // Commit is the last step in the try, so if insertEntity throws it is skipped and
                // the catch rolls back instead.
                dataAccessTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow, and the LogonException is given ex.Message
                // and ex itself, so callers still see the original text and cause.
                dataAccessTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs in every outcome, after Commit or Rollback has finished.
                dataAccessInstance.Close();
            }
        }
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            SingleTransaction dataAccessTransaction = new SingleTransaction(dataAccessInstance);
            dataAccessTransaction.Begin();
            try
            {
                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                dao.updateEntity(entityData);
                dataAccessTransaction.Commit();
            }
            catch (Exception ex)
            {
                dataAccessTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            SingleTransaction dataAccessTransaction = new SingleTransaction(dataAccessInstance);
            dataAccessTransaction.Begin();
            try
            {
                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                dao.deleteEntity(entityData);
                dataAccessTransaction.Commit();
            }
            catch (Exception ex)
            {
                dataAccessTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                // The returned DataSet is obtained before finally closes the connection; as a
                // disconnected ADO.NET DataSet it remains readable afterwards.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                // The cast to object makes the compiler pick the DAO's object overload, so the
                // whole ArrayList is handed over as a single key value.
                return dao.FindByPrimaryKey((object)KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public DataSet SelectAllItems(int usage)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                // usage is passed to the DAO unchanged.
                return dao.SelectAllItems(usage);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public int SelectCurrentItemsNo()
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                // The DAO's count is returned as is; on error a LogonException is thrown, never a
                // default value.
                return dao.SelectCurrentItemsNo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public void UpdateChanged(DataSet entityData)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();

            // No SingleTransaction is begun here, so this method neither commits nor rolls back
            // what UpdateChanged writes; the catch only wraps the error.
            dataAccessInstance.Open();
            try
            {

                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                dao.UpdateChanged(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
        }
        public void deleteEntity(int SAVINGMODE)
        {
            IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            // As in UpdateChanged, no transaction surrounds this DAO call; unlike the DataSet
            // overload, it takes a single int value.
            dataAccessInstance.Open();

            try
            {

                CardAuthorizationModeDAO dao = new CardAuthorizationModeDAO(dataAccessInstance);
                dao.deleteEntity(SAVINGMODE);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }

        }
    }
}
