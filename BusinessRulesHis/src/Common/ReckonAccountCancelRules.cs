// 版本: 1.0.0 
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common 
{
	/// <summary>
	/// 销售核算业务类
	/// </summary>
	public class ReckonAccountCancelRules 
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public ReckonAccountCancelRules()
		{

		}
		/// <summary>
		/// 插入新建数据到数据库中
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void insertEntity(DataSet entityData)
		{
            // Open and Begin happen before the try. If either throws, the exception is not wrapped
            // and finally does not close the connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                // The DAO works on the same dataAccess the transaction was begun on. This class
                // adds no ID generation or validation before the write.
                ReckonAccountCancelDAO reckonAccountCancelDAO = new ReckonAccountCancelDAO(dataAccess);
                reckonAccountCancelDAO.insertEntity(entityData);
                // Commit is reached only if the DAO call returns normally, and a throwing Commit
                // is itself caught below.
                tx.Commit();
            }
            catch (Exception ex) 
            {
                // Rollback runs before the rethrow. The LogonException takes the original
                // exception's message as its own and keeps the original as its inner exception.
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after Commit or after the rethrow, so the connection is closed on both
                // paths.
                dataAccess.Close();                
            }
		}

		/// <summary>
		/// 保存更新数据到数据库中
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void updateEntity(DataSet entityData)
		{
            // Each write method opens a fresh connection, so two calls never share a transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                ReckonAccountCancelDAO reckonAccountCancelDAO = new ReckonAccountCancelDAO(dataAccess);
                // Update uses the same open, begin, call, then commit or roll back sequence as
                // insert.
                reckonAccountCancelDAO.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex) 
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void deleteEntity(DataSet entityData)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                ReckonAccountCancelDAO reckonAccountCancelDAO = new ReckonAccountCancelDAO(dataAccess);
                // Delete likewise wraps the DAO call in its own transaction.
                reckonAccountCancelDAO.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex) 
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
		}

		#region override method

		/// <summary>
		/// 按主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值,格式: value 或者  value,value2,value3</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
            // Reads start no transaction. The result is computed, finally closes the connection,
            // and only then is the result returned.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountCancelDAO reckonAccountCancelDAO = new ReckonAccountCancelDAO(dataAccess);
                // The key object is forwarded as is; any splitting of a comma-separated key is up
                // to the DAO.
                return reckonAccountCancelDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
            
		}

		/// <summary>
        /// 按主键查询
        /// </summary>
        /// <param name="KeyValue">主键数据集合，主键顺序不能调整</param>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ReckonAccountCancelDAO reckonAccountCancelDAO = new ReckonAccountCancelDAO(dataAccess);
                // The ArrayList is passed to the DAO with the caller's key order unchanged.
                return reckonAccountCancelDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();                
            }
            
		}

		#endregion
	}
}
