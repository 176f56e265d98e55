/*
 * Wraps EntityDAO.His.Medicare.MIItemYPDAO so that each call gets its own database connection from
 * DataAccessFactory.instance. Each public method opens the connection, builds a new DAO over it,
 * passes its argument on, and closes the connection in finally. The insert, update and delete
 * methods also wrap the DAO call in a SingleTransaction, which commits on success and rolls back
 * on any exception. Every exception reaches the caller as a LogonException that carries the
 * original message and the original exception as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.Medicare
{
	/// <summary>
	/// MIItemYPRule 的摘要说明。
	/// </summary>
	public class MIItemYPRules
	{
		/// <summary>
		/// Has no fields, so one instance can serve any number of calls and nothing is shared
		/// between them.
		/// </summary>
		public MIItemYPRules()
		{
		
		}

		#region 插入操作
		/// <summary>
		/// 插入表记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
            //连接数据库，使用的是配置文件中的服务器
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			// The transaction is created on the same IDataAccess that is handed to the DAO below.
			SingleTransaction tr = new SingleTransaction(data);		//创建事物
			tr.Begin();							//开始事物
			try
			{						
				EntityDAO.His.Medicare.MIItemYPDAO dao = new EntityDAO.His.Medicare.MIItemYPDAO(data);
				dao.insertEntity(entityData);
				// Commit is reached only if the DAO call returned without throwing; any failure
				// skips it and goes to Rollback instead.
				tr.Commit();
			}
			catch (Exception exp) 
			{
				tr.Rollback();							//回滚
				// Whatever the cause, the caller sees a LogonException; the original exception
				// stays reachable as its inner exception.
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				// Runs on success and on failure, after either Commit or Rollback, so the
				// connection is closed in both cases.
				data.Close();							//关闭数据库
			}
		}
		#endregion

		#region 修改操作
		/// <summary>
		/// 更新表记录
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
            //连接数据库，使用的是配置文件中的服务器
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			SingleTransaction tr = new SingleTransaction(data);		//创建事物
			tr.Begin();							//开始事物
			try
			{						
				EntityDAO.His.Medicare.MIItemYPDAO dao = new EntityDAO.His.Medicare.MIItemYPDAO(data);
				dao.updateEntity(entityData);
				tr.Commit();
			}
			catch (Exception exp) 
			{
				tr.Rollback();							//回滚
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}
		#endregion

		#region 删除操作
		/// <summary>
		/// 删除表记录
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
            //连接数据库，使用的是配置文件中的服务器
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			SingleTransaction tr = new SingleTransaction(data);		//创建事物
			tr.Begin();							//开始事物
			try
			{						
				EntityDAO.His.Medicare.MIItemYPDAO dao = new EntityDAO.His.Medicare.MIItemYPDAO(data);
				dao.deleteEntity(entityData);
				tr.Commit();
			}
			catch (Exception exp) 
			{
				tr.Rollback();							//回滚
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}
		#endregion

		#region 查询操作
		/// <summary>
		/// 主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MIItemYPDAO dao = new EntityDAO.His.Medicare.MIItemYPDAO(data);
				// Read-only lookups use no transaction. The return value is computed first, and
				// then finally closes the connection before control returns to the caller.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}

		/// <summary>
		/// 根据主键唯一查询
		/// </summary>
		/// <param name="KeyValue">主键ArrayList</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MIItemYPDAO dao = new EntityDAO.His.Medicare.MIItemYPDAO(data);
				// Follows the same flow as the single-key lookup; the ArrayList is passed to the
				// DAO's overload as it is.
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}

		/// <summary>
		/// 全部
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAll()
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MIItemYPDAO dao = new EntityDAO.His.Medicare.MIItemYPDAO(data);
				return dao.FindAll();
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}

		/// <summary>
		/// Looks up a rate for ItemID through the DAO with the same open, query and close steps; a
		/// failure reaches the caller as a LogonException, not as a default value.
		/// </summary>
		public double GetPayRate(string ItemID)
		{
			//连接数据库，使用的是配置文件中的服务器
			IDataAccess data =  DataAccessFactory.instance.CreateDataAccess();
			data.Open();						//打开数据库连接
			try
			{						
				EntityDAO.His.Medicare.MIItemYPDAO dao = new EntityDAO.His.Medicare.MIItemYPDAO(data);
				return dao.GetPayRate(ItemID);
			}
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
			finally	
			{
				data.Close();							//关闭数据库
			}
		}
		#endregion
    }
}
