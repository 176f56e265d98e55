/*
 * Wraps MedicareCancelDAO for the business layer. Each write (insert, update, delete) opens its
 * own connection from DataAccessFactory.instance and runs one DAO call inside a SingleTransaction,
 * committing on success and rolling back on any exception. The lookup methods open a connection
 * without a transaction, store the DAO's DataSet in a local, close the connection in finally and
 * only then return the result. Every failure, on a read or a write, reaches callers as a
 * LogonException that wraps the original exception and its message.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
    public class MedicareCancelRules
    {
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">插入数据集</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            // Begun before the DAO is created, so the DAO is built on a connection whose
            // transaction has already started.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                MedicareCancelDAO dao = new MedicareCancelDAO(data);
                // The entire DataSet is passed in one call, so all rows written fall in one
                // transaction. If any row fails, Commit is skipped and the rollback discards the
                // rows already written.
                dao.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Undo the partial write first, then rethrow the wrapped exception.
                trans.Rollback();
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
                MedicareCancelDAO dao = new MedicareCancelDAO(data);
                // Same pattern as insertEntity: the DataSet's changes commit together or are
                // rolled back together.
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
                MedicareCancelDAO dao = new MedicareCancelDAO(data);
                // The rows to delete come from the supplied DataSet. A failure partway rolls back
                // the deletes already issued.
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

            // Declared outside the try so it can be returned after finally has closed the
            // connection. The compiler accepts the later return because every catch path throws.
            DataSet ds;

            try
            {
                MedicareCancelDAO dao = new MedicareCancelDAO(data);
                ds = dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // No rollback is needed on this path because no transaction was begun for this
                // read.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

            // The connection is already closed here. The DataSet remains readable because it holds
            // its data in memory.
            return ds;
        }

        /// <summary>
        /// 根据组合索引查找数据
        /// </summary>
        /// <param name="KeyValue">组合索引的值</param>
        /// <param name="Type">索取类别（0：全新农合病人;  1：全新农合病人中余额大于0的病人  2：全新农合病人中余额小于0的病人）</param>
        /// <returns>查找到的数据表</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue,int Type)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            DataSet ds;

            try
            {
                MedicareCancelDAO dao = new MedicareCancelDAO(data);
                // Type is passed through as given. This layer does not check it against the values
                // listed in the summary, so any other value reaches the DAO unchanged.
                ds = dao.FindByPrimaryKey(KeyValue,Type);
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
        /// 通过病人的住院号取得病人信息
        /// </summary>
        /// <param name="inhosid"> 住院号 </param>
        /// <returns> 病人信息 </returns>
        public DataSet GetPatientInfoByInhosId(string inhosid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            DataSet ds;

            try
            {
                MedicareCancelDAO dao = new MedicareCancelDAO(data);
                // The inhosid string goes to the DAO unchanged. This method does no null or empty
                // check.
                ds = dao.GetPatientInfoByInhosId(inhosid);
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
    }
}
