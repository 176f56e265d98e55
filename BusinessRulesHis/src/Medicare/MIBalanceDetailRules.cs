/*
 * Wraps each data operation on MIBalanceDetail records in its own short-lived connection. Every
 * method gets a fresh IDataAccess from DataAccessFactory, opens it, builds a MIBalanceDetailDAO on
 * it, makes one DAO call and closes the connection in a finally block. Insert, update and delete
 * of a DataSet, and deletion by balance ID, run inside a SingleTransaction that commits after the
 * DAO call and rolls back on failure. The lookups run without a transaction. Caught exceptions are
 * rethrown as LogonException keeping the original message and inner exception.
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
    /// Holds no fields. Each call owns its connection, so calls need no order and share nothing.
    /// </summary>
    public class MIBalanceDetailRules
    {
        /// <summary>
        /// Writes the rows in entityData through the DAO. Begin precedes the try so the catch can
        /// roll back. The commit only follows a DAO call that returned, so a failure part-way
        /// leaves nothing committed.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            SingleTransaction lo_Tran = new SingleTransaction(im_DataAccess);
            lo_Tran.Begin();
            try
            {
                EntityDAO.His.Medicare.MIBalanceDetailDAO dao = new EntityDAO.His.Medicare.MIBalanceDetailDAO(im_DataAccess);      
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
        /// applying the DAO's updateEntity.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            SingleTransaction lo_Tran = new SingleTransaction(im_DataAccess);
            lo_Tran.Begin();
            try
            {
                EntityDAO.His.Medicare.MIBalanceDetailDAO dao = new EntityDAO.His.Medicare.MIBalanceDetailDAO(im_DataAccess);      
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
        /// Follows the same transactional sequence; the DAO decides from the DataSet passed in
        /// which rows are removed.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            SingleTransaction lo_Tran = new SingleTransaction(im_DataAccess);
            lo_Tran.Begin();
            try
            {
                EntityDAO.His.Medicare.MIBalanceDetailDAO dao = new EntityDAO.His.Medicare.MIBalanceDetailDAO(im_DataAccess);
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
        /// Read-only lookup by a single key. The connection is closed in finally even though the
        /// result is returned from inside the try.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.MIBalanceDetailDAO dao = new EntityDAO.His.Medicare.MIBalanceDetailDAO(im_DataAccess);      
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
                EntityDAO.His.Medicare.MIBalanceDetailDAO dao = new EntityDAO.His.Medicare.MIBalanceDetailDAO(im_DataAccess);      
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
        /// Returns the detail rows the DAO finds for one balance ID, with no transaction.
        /// </summary>
        public DataSet FindByBalanceID(string BalanceID)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            try
            {
                EntityDAO.His.Medicare.MIBalanceDetailDAO dao = new EntityDAO.His.Medicare.MIBalanceDetailDAO(im_DataAccess);      
                return dao.FindByBalanceID(BalanceID);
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
        /// Removes every row the DAO ties to BalanceID in one transaction, so a failure rolls back
        /// the whole delete rather than leaving some rows removed.
        /// </summary>
        public void DeleteByBalanceID(string BalanceID)
        {
            IDataAccess im_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            im_DataAccess.Open();
            SingleTransaction lo_Tran = new SingleTransaction(im_DataAccess);
            lo_Tran.Begin();
            try
            {
                EntityDAO.His.Medicare.MIBalanceDetailDAO dao = new EntityDAO.His.Medicare.MIBalanceDetailDAO(im_DataAccess);
                dao.DeleteByBalanceID(BalanceID);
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
    }
}
