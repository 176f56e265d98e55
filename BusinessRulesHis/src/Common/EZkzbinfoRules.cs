/*
 * Wraps each create, update, delete and primary-key lookup on EZkzbinfo data in its own database
 * session. Every method gets a fresh IDataAccess from DataAccessFactory, opens it, builds an
 * EZkzbinfoDAO on that same access object and delegates the work to it. The three write methods
 * also run the DAO call inside a SingleTransaction, committing on success and rolling back on any
 * exception. Failures in every method are rethrown as LogonException, with the original exception
 * kept as the inner exception. No connection or transaction is shared between calls.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    public class EZkzbinfoRules
    {
        private Sylatro.LoggingService.LogService logService;
        public EZkzbinfoRules()
        {			
            logService = Sylatro.LoggingService.LogService.Createinstance("HisServer");
        }


        /// <summary>
        /// The DAO is built on the same access object that the transaction wraps, so its inserts
        /// run inside the transaction. Commit happens only after the DAO returns without throwing.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            SingleTransaction trans = new SingleTransaction(access);
            trans.Begin();
            try
            {
                
                EntityDAO.His.Common.EZkzbinfoDAO dao = new EntityDAO.His.Common.EZkzbinfoDAO(access);
				
                dao.insertEntity(entityData);
                trans.Commit();
               
            }
            catch (Exception e)
            {
                // Rolling back before the rethrow undoes any rows the DAO had already written. The
                // caller receives a LogonException whose InnerException holds the original error
                // and its stack trace.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The finally block runs after either the commit or the rethrow, so the connection
                // is released on both paths.
                access.Close();
            }
        }

        /// <summary>
        /// Same sequence as insertEntity, calling the DAO's update in place of its insert.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            SingleTransaction trans = new SingleTransaction(access);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.EZkzbinfoDAO dao = new EntityDAO.His.Common.EZkzbinfoDAO(access);
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// Same sequence as insertEntity, calling the DAO's delete in place of its insert.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            SingleTransaction trans = new SingleTransaction(access);
            trans.Begin();
            try
            {
                EntityDAO.His.Common.EZkzbinfoDAO dao = new EntityDAO.His.Common.EZkzbinfoDAO(access);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// Read-only, so no transaction is begun. The returned DataSet is disconnected and stays
        /// usable after the finally block closes the access object.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Common.EZkzbinfoDAO dao = new EntityDAO.His.Common.EZkzbinfoDAO(access);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// Passes the list unchanged to the DAO's ArrayList overload, with the same open, close and
        /// exception wrapping as the single-key version.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Common.EZkzbinfoDAO dao = new EntityDAO.His.Common.EZkzbinfoDAO(access);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
    }
}
