/*
 * Passes create, update, delete and lookup calls for operation records to OperationRecodeDAO.
 * Every method gets a fresh IDataAccess from DataAccessFactory, opens it, builds the DAO on it and
 * closes it in finally, so no state carries over between calls. The three write methods wrap their
 * single DAO call in a SingleTransaction that is committed on success and rolled back on failure.
 * The lookups run without a transaction. All errors come back to the caller as LogonException,
 * with the original message and inner exception kept.
 */
using System;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Operation
{
	public class OperationRecodeRules
	{
		public OperationRecodeRules()
		{
		}

        #region 新加入的代码
        //增

        public void insertEntity(System.Data.DataSet entityData)
        {
            // Each call owns its connection from open to close.
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            SingleTransaction trans = new SingleTransaction(DataAccess);
            // The transaction is begun before the try, so the catch below can always roll it back.
            trans.Begin();
            try
            {
                EntityDAO.His.Operation.OperationRecodeDAO dao = new EntityDAO.His.Operation.OperationRecodeDAO(DataAccess);
                dao.insertEntity(entityData);
                // Commit only after the DAO insert returns without throwing.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Roll back first so no partial insert stays, then rethrow in the wrapper type.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closing in finally frees the connection after either commit or rollback.
                DataAccess.Close();
            }
        }


        //改

        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            SingleTransaction trans = new SingleTransaction(DataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Operation.OperationRecodeDAO dao = new EntityDAO.His.Operation.OperationRecodeDAO(DataAccess);
                // Same transaction pattern as insertEntity, applied to an update.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        //删

        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            SingleTransaction trans = new SingleTransaction(DataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Operation.OperationRecodeDAO dao = new EntityDAO.His.Operation.OperationRecodeDAO(DataAccess);
                // Same transaction pattern, applied to a delete.
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        //查
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            // A lookup needs no transaction; the connection is only opened and closed.
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationRecodeDAO dao = new EntityDAO.His.Operation.OperationRecodeDAO(DataAccess);
                // The DataSet is returned before finally closes the connection and remains usable
                // in memory afterwards.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationRecodeDAO dao = new EntityDAO.His.Operation.OperationRecodeDAO(DataAccess);
                // The key values go to the DAO's ArrayList overload.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        public System.Data.DataSet FindAll()
        {
            IDataAccess DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationRecodeDAO dao = new EntityDAO.His.Operation.OperationRecodeDAO(DataAccess);
                // Returns the DAO's full result set as is.
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        #endregion

    }
}
