/*
 * Each public method here opens its own data access from the factory, builds a fresh
 * YBExamineInfoDAO on it, hands it one call, and closes the connection in a finally block. The
 * writes (insert, update, delete by DataSet, and the parameterless delete) run inside a
 * SingleTransaction. That transaction is committed after the DAO call returns and rolled back if
 * anything in the try throws. The three finders run without a transaction. Every failure caught
 * inside a try is rethrown as a LogonException that carries the original message and keeps the
 * original exception as its inner exception. No fields exist, so nothing is shared between calls
 * and they can be made in any order.
 */
using System;
using System.Data;

using Sylatro.Data;

namespace BusinessRules.His.Medicare
{
	/// <summary>
	/// 医保审核信息业务规则。
	/// </summary>
	public class YBExamineInfoRules
	{
		#region 构造方法
		/// <summary>
		/// Empty constructor; the class keeps no state, so any instance behaves the same as any
		/// other.
		/// </summary>
		public YBExamineInfoRules()
		{
		}
		#endregion 

		#region 方法
		/// <summary>
		/// 写数据库
		/// </summary>
		/// <param name="entityData">需要插入的数据源</param>
		public void insertEntity(DataSet entityData)
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Open and Begin sit before the try, so an exception from either leaves the method as
			// thrown, without rollback, wrapping or the finally block.
			data.Open();
			//开始事务：
			SingleTransaction trans = new SingleTransaction(data);
			// The transaction is bound to this one data access, and the DAO below is built on the
			// same object so its insert belongs to this transaction.
			trans.Begin();
			try 
			{
				//创建业务对象
				EntityDAO.His.Medicare.YBExamineInfoDAO dao = new EntityDAO.His.Medicare.YBExamineInfoDAO(data);

				//插入数据
				dao.insertEntity(entityData);
				//提交事务
				trans.Commit();        
			}
			catch(Exception ex) 
			{
				//回滚事务
				trans.Rollback();
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭连接
				data.Close();
			}
		
		}

		/// <summary>
		/// 修改数据库
		/// </summary>
		/// <param name="entityData">需要修改的数据源</param>
		public void updateEntity(DataSet entityData)
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Same connection, transaction and error flow as insertEntity; only the DAO method
			// called differs.
			data.Open();
			//开始事务：
			SingleTransaction trans = new SingleTransaction(data);
			// Commit is reached only if updateEntity returns without throwing; otherwise the catch
			// rolls the whole DataSet back.
			trans.Begin();
			try 
			{
				//创建业务对象
				EntityDAO.His.Medicare.YBExamineInfoDAO dao = new EntityDAO.His.Medicare.YBExamineInfoDAO(data);
				//修改数据
				dao.updateEntity(entityData);
				//提交事务
				trans.Commit();        
			}
			catch(Exception ex) 
			{
				//回滚事务
				trans.Rollback();
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭连接
				data.Close();
			}
		}

		/// <summary>
		/// 删除数据库
		/// </summary>
		/// <param name="entityData">需要删除的数据源</param>
		public void deleteEntity(DataSet entityData)
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Same pattern again, with the DAO's DataSet-based delete as the single step inside
			// the transaction.
			data.Open();
			//开始事务：
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try 
			{
				//创建业务对象
				EntityDAO.His.Medicare.YBExamineInfoDAO dao = new EntityDAO.His.Medicare.YBExamineInfoDAO(data);
				//删除数据
				dao.deleteEntity(entityData);
				//提交事务
				trans.Commit();        
			}
			catch(Exception ex) 
			{
				//回滚事务
				trans.Rollback();
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭连接
				data.Close();
			}
		}

		/// <summary>
		/// 主键查询
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>DataSet</returns>	
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Reads open a connection but no transaction, so there is nothing to roll back in the
			// catch below.
			data.Open();
			try 
			{
				//创建业务对象
				EntityDAO.His.Medicare.YBExamineInfoDAO dao = new EntityDAO.His.Medicare.YBExamineInfoDAO(data);
				// The return value is computed inside the try, but the finally still closes the
				// connection before the caller receives the DataSet.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭连接
				data.Close();
			}
		
		}

		/// <summary>
		/// 主键查询
		/// </summary>
		/// <param name="KeyValue">主键值集</param>
		/// <returns>DataSet</returns>	
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				//创建业务对象
				EntityDAO.His.Medicare.YBExamineInfoDAO dao = new EntityDAO.His.Medicare.YBExamineInfoDAO(data);
				// The whole ArrayList of key values goes to the DAO in one call over a single
				// connection.
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭连接
				data.Close();
			}
	
		}

		/// <summary>
		/// 查询全部数据
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAll()
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				//创建业务对象
				EntityDAO.His.Medicare.YBExamineInfoDAO dao = new EntityDAO.His.Medicare.YBExamineInfoDAO(data);
				// Nothing is filtered here; the DAO's complete result is returned as one DataSet.
				return dao.FindAll();
			}
			catch(Exception ex)
			{
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭连接
				data.Close();
			}
		}
		/// <summary>
		/// 删除全部数据
		/// </summary>
		public void deleteEntity()
		{
			//创建数据库连接：
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Like the other writes, Open happens before the try, so a failed open escapes
			// unwrapped and the finally is never entered.
			data.Open();
			//开始事务：
			SingleTransaction trans = new SingleTransaction(data);
			// The parameterless DAO delete runs in its own transaction, so a failure in it is
			// rolled back rather than partly applied.
			trans.Begin();
			try 
			{
				//创建业务对象
				EntityDAO.His.Medicare.YBExamineInfoDAO dao = new EntityDAO.His.Medicare.YBExamineInfoDAO(data);

				//删除数据
				dao.deleteEntity();
				//提交事务
				trans.Commit();        
			}
			catch(Exception ex) 
			{
				//回滚事务
				trans.Rollback();
				//异常由核心抛出
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				//关闭连接
				data.Close();
			}
		}
		#endregion

	}
}
