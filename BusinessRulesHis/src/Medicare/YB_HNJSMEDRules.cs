/*
 * Gives callers transactional writes and plain reads over YB_HNJSMEDDAO, with a fresh connection
 * from DataAccessFactory.instance for each call. Insert, update and delete each make one DAO call
 * inside a SingleTransaction. That transaction is committed on success, or rolled back on any
 * exception from the try and rethrown as LogonException with the original as inner exception.
 * SelectEntity and FindAll read without a transaction. Every method closes its connection in
 * finally, so nothing persists between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
    public class YB_HNJSMEDRules
    {
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                YB_HNJSMEDDAO dao = new YB_HNJSMEDDAO(data);
                // The public method here is insertEntity while the DAO member is InsertEntity; C#
                // names are case-sensitive, so the casing on each side decides which member binds.
                dao.InsertEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public void UpdateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                YB_HNJSMEDDAO dao = new YB_HNJSMEDDAO(data);
                dao.UpdateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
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
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                YB_HNJSMEDDAO dao = new YB_HNJSMEDDAO(data);
                dao.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet SelectEntity(string InhosID, int CURRENTINHOSMARK)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YB_HNJSMEDDAO dao = new YB_HNJSMEDDAO(data);
                // Both arguments go to the DAO unchanged; this layer applies no check to an empty
                // or null InhosID or to the value of CURRENTINHOSMARK.
                return dao.SelectEntity(InhosID, CURRENTINHOSMARK);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped the same way as write failures, but there is no
                // transaction here to roll back.
                throw new LogonException(ex.Message, ex);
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
                YB_HNJSMEDDAO dao = new YB_HNJSMEDDAO(data);
                return dao.FindAll();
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
