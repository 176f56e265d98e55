/*
 * Wraps YBIllnessInfoDAO calls so that each one gets its own connection from
 * DataAccessFactory.instance, closed in a finally block. Insert, update and both delete methods
 * run the DAO call inside a SingleTransaction, committing on success and rolling back on any
 * exception. Find methods open the connection without a transaction. Every caught failure is
 * rethrown as a LogonException that keeps the original message and inner exception, and since each
 * call has its own connection, two calls never share a transaction.
 */
namespace BusinessRules.His.Medicare
{
    using EntityDAO.His.Medicare;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// Holds no state and takes no connection-string index; every method calls CreateDataAccess on
    /// the factory with no arguments.
    /// </summary>
    public class YBIllnessInfoRules
    {
        /// <summary>
        /// The DataSet is handed whole to the DAO, so whatever the DAO writes from it commits or
        /// rolls back together.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                new YBIllnessInfoDAO(data).insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Same transaction pattern as insertEntity, with the DAO's updateEntity in place of
        /// insertEntity.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                new YBIllnessInfoDAO(data).updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Deletes whatever the DAO derives from entityData, within one transaction.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                new YBIllnessInfoDAO(data).deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Looks up by a single key object; the ArrayList overload below passes a list of key
        /// values to the DAO instead.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                return new YBIllnessInfoDAO(data).FindByPrimaryKey(strKeyValue);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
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
                return new YBIllnessInfoDAO(data).FindByPrimaryKey(KeyValue );
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
          }


        /// <summary>
        /// Takes no argument, so the DAO's parameterless deleteEntity decides entirely which rows
        /// are removed. The work still commits or rolls back as one transaction.
        /// </summary>
        public void deleteEntity()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                new YBIllnessInfoDAO(data).deleteEntity();
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's DataSet after the finally block has closed the connection.
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                return new YBIllnessInfoDAO(data).FindAll();
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取单病种的待选项表的全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindDBZInfo()
        {
            // Follows the same open, query and close pattern as FindAll, with no transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                return new YBIllnessInfoDAO(data).FindDBZInfo();
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        } /// <summary>
        /// 获取疾病筛选项表的全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindSYBXInfo()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                return new YBIllnessInfoDAO(data).FindSYBXInfo();
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
