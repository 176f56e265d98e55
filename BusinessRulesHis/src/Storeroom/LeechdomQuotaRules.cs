/*
 * Runs insert, update, delete and lookup of ward drug quota records by handing each call to a
 * LeechdomQuotaDAO built on a new data access object from DataAccessFactory. Each method opens its
 * own connection and closes it in finally, so calls share no connection and the class holds no
 * fields. The three writes run inside a SingleTransaction that commits after the DAO call and
 * rolls back on an exception, while lookups use no transaction. Each caught exception is rethrown
 * as LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;



namespace BusinessRules.His.Storeroom
{
	public class LeechdomQuotaRules
	{
		public LeechdomQuotaRules()
		{
		}

		/// <summary>
		/// 添加病区药品额定
		/// </summary>
		/// <param name="entityData">DataSet形式xml数据</param>      
		
		public void  insertEntity(DataSet entityData)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			//创建事务管理对象
			ITransaction transactionManager = new SingleTransaction(dataAccess);

			// Begin is called before the try, so only exceptions from the DAO call or Commit reach
			// the Rollback in catch.
			transactionManager.Begin();

			try
			{
				//创建病区药品额定DAO
				LeechdomQuotaDAO leechdomQuotaDAO = new LeechdomQuotaDAO(dataAccess);

				//执行insert操作
				leechdomQuotaDAO.insertEntity(entityData);

				// Commit runs only after the DAO insert returns without throwing.
				transactionManager.Commit();
			}
			catch (Exception e)
			{
				// Undoes what the DAO wrote in this transaction before the exception is rethrown.
				transactionManager.Rollback();
				// Any exception type, database errors included, reaches the caller as
				// LogonException, with the message copied and the original kept as the inner
				// exception for its stack trace.
				throw new LogonException(e.Message,e);			
			}
			finally
			{
				//关闭数据连接
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 修改病区药品额定
		/// </summary>
		/// <param name="entityData">DataSet形式xml数据</param>
		
		public void  updateEntity(DataSet entityData)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			//创建事务管理对象
			ITransaction transactionManager = new SingleTransaction(dataAccess);

			transactionManager.Begin();

			try
			{
				//创建病区药品额定DAO
				LeechdomQuotaDAO leechdomQuotaDAO = new LeechdomQuotaDAO(dataAccess);

				//执行update操作
				leechdomQuotaDAO.updateEntity(entityData);

				transactionManager.Commit();
			}
			catch (Exception e)
			{
				transactionManager.Rollback();
				throw new LogonException(e.Message,e);			
			}
			finally
			{
				//关闭数据连接
				dataAccess.Close();
			}
		}
                
		/// <summary>
		/// 删除病区药品额定
		/// </summary>
		/// <param name="entityData">DataSet形式xml数据</param>
		
		public void deleteEntity(DataSet entityData)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			//创建事务管理对象
			ITransaction transactionManager = new SingleTransaction(dataAccess);

			transactionManager.Begin();

			try
			{
				//创建病区药品额定DAO
				LeechdomQuotaDAO leechdomQuotaDAO = new LeechdomQuotaDAO(dataAccess);

				//执行delete操作
				leechdomQuotaDAO.deleteEntity(entityData);

				transactionManager.Commit();
			}
			catch (Exception e)
			{
				transactionManager.Rollback();
				throw new LogonException(e.Message,e);			
			}
			finally
			{
				//关闭数据连接
				dataAccess.Close();
			}
		}
	   
		/// <summary>
		/// 根据主键查询病区药品额定
		/// </summary>
		
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			// The DataSet is returned from inside try, yet finally still closes the connection
			// before the caller gets it, so the caller uses it disconnected.
			try
			{
				//创建病区药品额定DAO
				LeechdomQuotaDAO leechdomQuotaDAO = new LeechdomQuotaDAO(dataAccess);
				//执行find操作
				return leechdomQuotaDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);			
			}
			finally
			{
				//关闭数据连接
				dataAccess.Close();
			}
		}
				
		/// <summary>
		/// 根据主键查询病区药品额定
		/// </summary>
		
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			// Overloads are chosen by compile-time type, so an ArrayList held in an object
			// variable goes to the object overload instead of this one.
			try
			{
				//创建病区药品额定DAO
				LeechdomQuotaDAO leechdomQuotaDAO = new LeechdomQuotaDAO(dataAccess);
				//执行find操作
				return leechdomQuotaDAO.FindByPrimaryKey(KeyValue);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);			
			}
			finally
			{
				//关闭数据连接
				dataAccess.Close();
			}
		}
		
		/// <summary>
		/// 根据主键查询病区药品额定
		/// </summary>
		
		public DataSet FindByPrimaryKey(string StoreroomID, string LeechdomID)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			// The storeroom ID and leechdom ID are passed to the DAO in this order as the two
			// parts of the key.
			try
			{
				//创建病区药品额定DAO
				LeechdomQuotaDAO leechdomQuotaDAO = new LeechdomQuotaDAO(dataAccess);
				//执行find操作
				return leechdomQuotaDAO.FindByPrimaryKey(StoreroomID, LeechdomID);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);			
			}
			finally
			{
				//关闭数据连接
				dataAccess.Close();
			}
		}
		
		/// <summary>
		/// 根据药库编码查找额定
		/// </summary>
		public DataSet FindByStoreRoomID(string storeRoomID)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				//创建病区药品额定DAO
				LeechdomQuotaDAO leechdomQuotaDAO = new LeechdomQuotaDAO(dataAccess);
				//执行find操作
				return leechdomQuotaDAO.FindByStoreRoomID(storeRoomID);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message,e);			
			}
			finally
			{
				//关闭数据连接
				dataAccess.Close();
			}
		}
	}
}
