/*
 * Wraps calls to MIItemZLDAO so that each public method works on its own connection. Each method
 * creates an IDataAccess from DataAccessFactory.instance, opens it, passes it to a new DAO, and
 * closes it in a finally block whether the call succeeds or fails. The three write methods also
 * run the DAO call inside a SingleTransaction, which is committed on success and rolled back on
 * any exception; the read methods open no transaction. Every failure reaches the caller as a
 * LogonException carrying the original message, with the original exception as its inner
 * exception. The methods share no state, so they may be called in any order.
 */
using System; 
using System.Collections; 
using System.Data; 

using Sylatro.Data; 
using Sylatro.LoggingService; 
using Sylatro.ExceptionManagement; 
using SystemFramework.NewCommon;
using EntityDAO.His.Medicare; 
 
namespace BusinessRules.His.Medicare 
{ 
	public class MIItemZLRules 
	{ 
        public MIItemZLRules()
        {
        }
        /// <summary>
        /// Inserts the rows of entityData through the DAO within one transaction. The whole DataSet
        /// is passed to the DAO unchanged.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction is begun on the same IDataAccess that the DAO receives, which is
            // what makes the DAO's statements part of it.
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                MIItemZLDAO miitemZLDao = new MIItemZLDAO(data);
                miitemZLDao.insertEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Uses the same connection, transaction and error handling as insertEntity, but calls the
        /// DAO's updateEntity.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                MIItemZLDAO miitemZLDao = new MIItemZLDAO(data);
                miitemZLDao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Follows the same pattern again with the DAO's deleteEntity; the DAO decides from
        /// entityData which rows are removed.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                MIItemZLDAO miitemZLDao = new MIItemZLDAO(data);
                miitemZLDao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Looks up a single key of any type without opening a transaction. The connection is still
        /// closed in finally after the DAO's result has been produced for the return.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MIItemZLDAO MIItemZLDao = new MIItemZLDAO(data);
                return MIItemZLDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Overload for a key given as an ArrayList of values; the list goes to the DAO as it is.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MIItemZLDAO MIItemZLDao = new MIItemZLDAO(data);
                return MIItemZLDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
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
                MIItemZLDAO MIItemZLDao = new MIItemZLDAO(data);
                return MIItemZLDao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's pay rate for ItemID as a double, with no transaction. Any exception
        /// from the DAO is rethrown as LogonException.
        /// </summary>
        public double GetPayRate(string ItemID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MIItemZLDAO MIItemZLDao = new MIItemZLDAO(data);
                return MIItemZLDao.GetPayRate(ItemID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
	} 
} 
