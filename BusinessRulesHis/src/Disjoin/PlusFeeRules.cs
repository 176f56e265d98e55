/*
 * Runs each PlusFeeDAO operation in its own database session. Every public method creates an
 * IDataAccess from DataAccessFactory, opens it, builds a PlusFeeDAO on that connection, delegates
 * to it, and closes the connection in finally. The insert, update and delete methods also begin a
 * SingleTransaction on the same connection, commit after the DAO call, and roll back on an
 * exception inside the try. The find methods run without a transaction. Exceptions raised inside a
 * try are rethrown as LogonException, carrying the original message and the original exception as
 * the inner exception. No state is kept between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Disjoin;
using EntityData.His.Disjoin;

namespace BusinessRules.His.Disjoin
{
	/// <summary>
	/// PlusFeeRules 规则类
	/// </summary>
	public class PlusFeeRules
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public PlusFeeRules()
		{
		}

		/// <summary>
		/// 插入实体数据
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			// Each call gets its own IDataAccess, so calls share no connection or transaction.
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
  
			iDataAccess.Open();
  
			// The transaction is bound to this connection, so the DAO created below on the same
			// IDataAccess writes inside it.
			SingleTransaction acctran = new SingleTransaction(iDataAccess);
			acctran.Begin();
			
			try
			{
				EntityDAO.His.Disjoin.PlusFeeDAO iPlusFeeDAO = new EntityDAO.His.Disjoin.PlusFeeDAO(iDataAccess);
				iPlusFeeDAO.insertEntity(entityData);
				// Commit runs only when the DAO call returns normally, so a partial insert is
				// never committed here.
				acctran.Commit();
			}
			catch(Exception e)
			{
				// Roll back before rethrowing so the failed write is undone; the finally block
				// still closes the connection afterwards.
				acctran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally	
			{
				iDataAccess.Close();
			}
		}

		/// <summary>
		/// 更新实体数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
  
			iDataAccess.Open();
  
			SingleTransaction acctran = new SingleTransaction(iDataAccess);
			acctran.Begin();
			
			try
			{
				EntityDAO.His.Disjoin.PlusFeeDAO iPlusFeeDAO = new EntityDAO.His.Disjoin.PlusFeeDAO(iDataAccess);
				// Which rows the DAO updates is decided inside PlusFeeDAO from the DataSet; this
				// layer only supplies the connection and the transaction.
				iPlusFeeDAO.updateEntity(entityData);
				acctran.Commit();
			}
			catch(Exception e)
			{
				acctran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally	
			{
				iDataAccess.Close();
			}
		}

		/// <summary>
		/// 删除实体数据
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
  
			iDataAccess.Open();
  
			SingleTransaction acctran = new SingleTransaction(iDataAccess);
			acctran.Begin();
			
			try
			{
				EntityDAO.His.Disjoin.PlusFeeDAO iPlusFeeDAO = new EntityDAO.His.Disjoin.PlusFeeDAO(iDataAccess);
				// Deletion follows the same pattern as insert: one transaction, committed only if
				// the DAO call succeeds.
				iPlusFeeDAO.deleteEntity(entityData);
				acctran.Commit();
			}
			catch(Exception e)
			{
				acctran.Rollback();
				throw new LogonException(e.Message, e);
			}
			finally	
			{
				iDataAccess.Close();
			}
		}

		/// <summary>
		/// 根据主键查询表实体
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Reads need no transaction; the connection is opened only for the lifetime of this
			// call.
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
			// 打开数据库连接
			iDataAccess.Open();
			// 添加异常处理
			try
			{
				// 定义并初始化数据处理类
				EntityDAO.His.Disjoin.PlusFeeDAO iPlusFeeDAO = new EntityDAO.His.Disjoin.PlusFeeDAO(iDataAccess);
				return iPlusFeeDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				// 关闭数据库连接
				iDataAccess.Close();
			}
		}

		/// <summary>
		/// 根据主键查询表实体
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
			// 打开数据库连接
			iDataAccess.Open();
			// 添加异常处理
			try
			{
				// 定义并初始化数据处理类
				EntityDAO.His.Disjoin.PlusFeeDAO iPlusFeeDAO = new EntityDAO.His.Disjoin.PlusFeeDAO(iDataAccess);
				// This overload passes a list of key values so the DAO can match a composite key,
				// instead of the single object key used above.
				return iPlusFeeDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				// 关闭数据库连接
				iDataAccess.Close();
			}
		}

		/// <summary>
		/// 查询所有的记录，返回DataSet类型
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
			// 打开数据库连接
			iDataAccess.Open();
			// 添加异常处理
			try
			{
				// 定义并初始化数据处理类
				EntityDAO.His.Disjoin.PlusFeeDAO iPlusFeeDAO = new EntityDAO.His.Disjoin.PlusFeeDAO(iDataAccess);
				return iPlusFeeDAO.FindAll();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				// 关闭数据库连接
				iDataAccess.Close();
			}
		}
		/// <summary>
		/// Same as FindAll, except that officeId is handed to the DAO, which uses it to narrow the
		/// rows returned.
		/// </summary>
		public DataSet FindAll(string officeId)
		{
			IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
			// 打开数据库连接
			iDataAccess.Open();
			// 添加异常处理
			try
			{
				// 定义并初始化数据处理类
				EntityDAO.His.Disjoin.PlusFeeDAO iPlusFeeDAO = new EntityDAO.His.Disjoin.PlusFeeDAO(iDataAccess);
				return iPlusFeeDAO.FindAll(officeId);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
			finally
			{
				// 关闭数据库连接
				iDataAccess.Close();
			}
		}
	}
}
