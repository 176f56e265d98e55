/*
 * Wraps each call to YBZYSJGSDAO in its own connection from DataAccessFactory.instance, so calls
 * share no state and no two calls join one transaction. The three write methods open the
 * connection, begin a SingleTransaction, make one DAO call, then commit. Any exception thrown
 * inside the try rolls back and is rethrown as LogonException, carrying the original message and
 * the original as inner exception. The read methods follow the same shape without a transaction.
 * Every method closes its connection in finally, after the commit or rollback has run.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
    public class YBZYSJGSRules
    {
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Open and Begin run before the try, so an exception from either leaves the method as
            // thrown, without rollback or wrapping.
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                YBZYSJGSDAO dao = new YBZYSJGSDAO(data);
                dao.insertEntity(entityData);
                // Commit is the last step in the try; if the DAO throws, it is skipped and the
                // catch rolls back whatever the DAO had written.
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                // Callers receive LogonException for every failure inside the try, whatever its
                // cause; the original exception stays reachable as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                YBZYSJGSDAO dao = new YBZYSJGSDAO(data);
                dao.updateEntity(entityData);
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
                YBZYSJGSDAO dao = new YBZYSJGSDAO(data);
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

        /// <summary>
        /// C# picks the most specific overload, so an ArrayList argument, and also a bare null
        /// literal, binds to the ArrayList overload below; any other value, including a string,
        /// comes here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBZYSJGSDAO dao = new YBZYSJGSDAO(data);
                // The return happens inside the try, so the finally closes the connection before
                // the caller receives the DataSet.
                return dao.FindByPrimaryKey(strKeyValue);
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

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBZYSJGSDAO dao = new YBZYSJGSDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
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

        /// <summary>
        /// No criteria are passed to the DAO, so its parameterless deleteEntity alone decides which
        /// rows are removed; it still runs under the same commit-or-rollback pattern as the other
        /// writes.
        /// </summary>
        public void deleteEntity()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                YBZYSJGSDAO dao = new YBZYSJGSDAO(data);
                dao.deleteEntity();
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

        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBZYSJGSDAO dao = new YBZYSJGSDAO(data);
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
