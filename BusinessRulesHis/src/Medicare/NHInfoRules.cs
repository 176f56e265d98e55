/*
 * Wraps NHInfoDAO for the business layer. Each call opens its own connection from
 * DataAccessFactory.instance and closes it in finally. Insert, update and delete run their one DAO
 * call inside a SingleTransaction: they commit after the call returns and roll back when it
 * throws. The lookups (by key, by composite key, all rows) store the DAO's DataSet and return it
 * after the connection is closed. DeleteAll calls the DAO without beginning a SingleTransaction,
 * so there is no Commit or Rollback around it. Failures from any method are rethrown as a
 * LogonException that wraps the original exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 新农合业务逻辑类
    /// </summary>
    public class NHInfoRules
    {
        #region 数据操作接口

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">插入数据集</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Opened before the transaction is created, because SingleTransaction is built on this
            // already open connection.
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {              
                NHInfoDAO dao = new NHInfoDAO(data);
                // All rows in the DataSet are inserted by this one DAO call inside the
                // transaction. A failure on any of them rolls back the whole batch.
                dao.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // The rollback has already run at this point. The rethrow keeps the original
                // exception as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entityData">修改数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                NHInfoDAO dao = new NHInfoDAO(data);
                // Commit below is reached only if the DAO applied every change without throwing.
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
                data.Close();
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">要删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                NHInfoDAO dao = new NHInfoDAO(data);
                // A failure partway rolls back any rows this call already deleted.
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
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            // Declared outside the try so it can be returned once the finally block has closed the
            // connection.
            DataSet ds;

            try
            {
                NHInfoDAO dao = new NHInfoDAO(data);
                // A read, so no transaction is begun for it and no rollback runs on failure.
                ds = dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

            return ds;
        }

        /// <summary>
        /// 根据组合索引查找数据
        /// </summary>
        /// <param name="KeyValue">组合索引的值</param>
        /// <returns>查找到的数据表</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            DataSet ds;

            try
            {
                NHInfoDAO dao = new NHInfoDAO(data);
                // The ArrayList of composite-key values is handed to the DAO as is. Their order
                // and count are whatever the DAO expects.
                ds = dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

            return ds;
        }

        /// <summary>
        /// 读取全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            DataSet ds;

            try
            {
                NHInfoDAO dao = new NHInfoDAO(data);
                // Loads every row the DAO returns into one DataSet. The data stays readable after
                // the connection closes.
                ds = dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

            return ds;
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public void DeleteAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            // No SingleTransaction is begun around this call, so it runs directly on the opened
            // connection.
            try
            {
                NHInfoDAO dao = new NHInfoDAO(data);
                dao.DeleteAll();
            }
            catch (Exception ex)
            {
                // There is no rollback here because no transaction exists, only the wrap into
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }       

        #endregion
    }
}
