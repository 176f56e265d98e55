/*
 * Wraps each YBMZSJGSDAO operation in its own connection from DataAccessFactory.instance, opened
 * at the start of the call and closed in a finally block. Writes (insertEntity, updateEntity and
 * both deleteEntity overloads) also run inside a SingleTransaction, which is begun before the DAO
 * is built, committed after the DAO call returns and rolled back on any exception. Reads use no
 * transaction and return the DAO's DataSet as is. Every failure is rethrown as LogonException,
 * with the original message and the original exception as its inner exception. No state is kept
 * between calls.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Medicare;


namespace BusinessRules.His.Medicare
{
    public class YBMZSJGSRules
    {

        /// <summary>
        /// Holds no fields, so one instance can serve any number of calls; each method builds and
        /// closes its own connection.
        /// </summary>
        public YBMZSJGSRules()
        {

        }

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            // The transaction is begun on the same data access that is handed to the DAO below, so
            // the DAO's statements fall inside it.
            st.Begin();


            try
            {
                YBMZSJGSDAO dao = new YBMZSJGSDAO(data);
                dao.insertEntity(entityData);
                // Commit is reached only if the DAO call returned without throwing; otherwise the
                // catch rolls back all the DAO did with entityData.
                st.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before the rethrow, so the caller receives the LogonException only
                // after the transaction has been undone.
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on both the commit path and the rollback path, so the connection opened
                // above is never left open by this method.
                data.Close();
            }

        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                YBMZSJGSDAO dao = new YBMZSJGSDAO(data);
                dao.updateEntity(entityData);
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

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                YBMZSJGSDAO dao = new YBMZSJGSDAO(data);
                dao.deleteEntity(entityData);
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
        /// The return statement is inside try, so finally closes the connection before the caller
        /// reads the DataSet.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBMZSJGSDAO dao = new YBMZSJGSDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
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
        /// Same flow as the single-key overload; the ArrayList is passed through unchanged, and how
        /// its values map to key columns is left to the DAO.
        /// </summary>
        public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue)
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                YBMZSJGSDAO dao = new YBMZSJGSDAO(data);
                return dao.FindByPrimaryKey( KeyValue);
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
                YBMZSJGSDAO dao = new YBMZSJGSDAO(data);
                return dao.FindAll();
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
        /// 清空试算表中的数据
        /// </summary>
        public void deleteEntity()
        {
            // Takes no argument, so the DAO decides which rows are removed; a failure rolls the
            // whole clear back in one transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                YBMZSJGSDAO dao = new YBMZSJGSDAO(data);
                dao.deleteEntity();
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
    }
}
