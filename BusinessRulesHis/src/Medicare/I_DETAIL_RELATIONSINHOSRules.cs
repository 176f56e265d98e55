/*
 * Wraps each data operation on I_DETAIL_RELATIONSINHOS records in its own short-lived connection.
 * Every method gets a fresh IDataAccess from DataAccessFactory, opens it, builds an
 * I_DETAIL_RELATIONSINHOSDAO on it, makes one DAO call and closes the connection in a finally
 * block. Insert, update and delete of a DataSet run inside a SingleTransaction that commits after
 * the DAO call and rolls back on failure. Lookups and the key delete run without a transaction.
 * Caught exceptions are rethrown as LogonException carrying the original message and inner
 * exception, so callers handle one exception type.
 */
using EntityData.His.Inpatient;
using EntityData.His.Medicare;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Holds no fields. Each call owns its connection from open to close, so calls need no order
    /// and share nothing.
    /// </summary>
    public class I_DETAIL_RELATIONSINHOSRules
    {
        /// <summary>
        /// Writes the rows in entityData through the DAO. The transaction is begun before the try
        /// so the catch can roll it back. The commit comes only after the DAO call returns, so a
        /// failure part-way leaves nothing committed.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            SingleTransaction lo_Tran = new SingleTransaction(im_DataAccess);
            lo_Tran.Begin();
            try
            {
                EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO dao = new EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO(im_DataAccess);      
                dao.insertEntity(entityData);
                lo_Tran.Commit();
            }
            catch (Exception e)
            {
                lo_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }




        /// <summary>
        /// Follows the same open, begin, commit-or-rollback and close sequence as insertEntity,
        /// with the DAO's updateEntity applied to the DataSet.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            SingleTransaction lo_Tran = new SingleTransaction(im_DataAccess);
            lo_Tran.Begin();
            try
            {
                EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO dao = new EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO(im_DataAccess);      
                dao.updateEntity(entityData);
                lo_Tran.Commit();
            }
            catch (Exception e)
            {
                lo_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }




        /// <summary>
        /// Follows the same transactional sequence as insertEntity; the DAO decides from the
        /// DataSet passed in which rows are removed.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            SingleTransaction lo_Tran = new SingleTransaction(im_DataAccess);
            lo_Tran.Begin();
            try
            {
                EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO dao = new EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO(im_DataAccess);
                dao.deleteEntity(entityData);
                lo_Tran.Commit();
            }
            catch (Exception e)
            {
                lo_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }




        /// <summary>
        /// Read-only lookup by a single key, with no transaction. The connection is closed in
        /// finally even though the DataSet is returned from inside the try.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO dao = new EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO(im_DataAccess);      
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }




        /// <summary>
        /// Overload for a key made of several parts, passed as an ArrayList and handed to the DAO
        /// unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO dao = new EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO(im_DataAccess);      
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }

     




        /// <summary>
        /// Returns whatever the DAO's FindAll yields; the connection is closed before the caller
        /// receives the DataSet.
        /// </summary>
        public DataSet FindAll()
        {
             IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO dao = new EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO(im_DataAccess);      
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }

        /// <summary>
        /// Unlike deleteEntity, no SingleTransaction wraps this delete. The DAO call runs directly
        /// on the open connection, and a failure is only rewrapped, with no rollback step.
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO dao = new EntityDAO.His.Medicare.I_DETAIL_RELATIONSINHOSDAO(im_DataAccess);
                dao.DeleteByPrimaryKey(strKeyValue); ;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                im_DataAccess.Close();
            }
        }
    }
}
