/*
 * Passes DataSet writes and lookups through to AutoMedOrdDetailDAO without altering the data. Each
 * call opens its own IDataAccess from DataAccessFactory.instance and closes it in a finally block.
 * Insert, update and delete wrap the DAO call in a SingleTransaction, committing on success and
 * rolling back on any exception; reads use no transaction. Any exception inside the try is
 * rethrown as a LogonException carrying the original message and exception, and the class keeps no
 * state between calls.
 */
using System;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Data;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// AutoMedOrdDetailRules 的摘要说明。
	/// </summary>
    public class AutoMedOrdDetailRules
	{
		public AutoMedOrdDetailRules()
		{
		}

        /// <summary>
        /// 插入实体方法
        /// </summary>
        /// <param name="entityData">数据模型</param>
        public void insertEntity(DataSet entityData)
        {
            // A new connection per call; the transaction and the DAO below are both constructed
            // with this same object.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            //数据事务开始
            SingleTransaction trans = new SingleTransaction(data);
            // Open and Begin are outside the try, so their exceptions escape without Rollback and
            // without the LogonException wrapping.
            trans.Begin();

            try
            {
                AutoMedOrdDetailDAO dao = new AutoMedOrdDetailDAO(data);

                // No column is rewritten here, unlike the account-period insert; the DataSet goes
                // to the DAO as given.
                dao.insertEntity(entityData);

                //数据提交
                trans.Commit();
            }
            catch (Exception ex)
            {
                //数据回滚
                trans.Rollback();
                // Rollback comes before the rethrow, so nothing written through this transaction
                // is committed when the DAO call fails.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both the commit path and the rollback path.
                data.Close();
            }
        }

        /// <summary>
        /// 更新实体方法
        /// </summary>
        /// <param name="entityData">数据模型</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                AutoMedOrdDetailDAO dao = new AutoMedOrdDetailDAO(data);

                // The whole DataSet goes to the DAO in one transaction, so a failure anywhere in
                // it rolls back all of this call's changes.
                dao.updateEntity(entityData);

                //数据提交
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
        /// 删除实体方法
        /// </summary>
        /// <param name="entityData">数据模型</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                AutoMedOrdDetailDAO dao = new AutoMedOrdDetailDAO(data);

                // Same transaction pattern as insert and update; only the DAO method differs.
                dao.deleteEntity(entityData);

                //数据提交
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
        /// 根据Key查找数据方法
        /// </summary>
        /// <param name="strKeyValue">object类型的参数</param>
        /// <returns>dataset数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads open a connection but start no transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AutoMedOrdDetailDAO dao = new AutoMedOrdDetailDAO(data);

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

        /// <summary>
        /// 根据主键Key查找数据方法
        /// </summary>
        /// <param name="KeyValue">ArrayList类型的参数</param>
        /// <returns>dataset数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AutoMedOrdDetailDAO dao = new AutoMedOrdDetailDAO(data);

                // Chosen over the object overload when the argument's static type is ArrayList.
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
        /// 查找全部的数据方法
        /// </summary>
        /// <returns>dataset数据集</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AutoMedOrdDetailDAO dao = new AutoMedOrdDetailDAO(data);

                // Takes no filter; the DAO decides what all records means.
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

        /// <summary>
        /// 按明细级联查找数据方法
        /// </summary>
        /// <param name="strKeyValue">string类型的参数</param>
        /// <returns>dataset数据集</returns>
        public DataSet FindDetail(string strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AutoMedOrdDetailDAO dao = new AutoMedOrdDetailDAO(data);

                // The key string reaches the DAO's FindDetail unchanged. The result is computed
                // before the finally block closes the connection.
                return dao.FindDetail(strKeyValue);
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
