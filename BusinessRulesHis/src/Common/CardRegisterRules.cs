/*
 * Business rules for card register records. Each method gets a data access object from the
 * factory, opens it, builds a CardRegisterDAO on it, delegates one call, and closes the connection
 * in a finally block. The insert, update and delete methods run that call inside a
 * SingleTransaction, committing on success and rolling back on failure; the read methods use no
 * transaction. An exception raised inside a try is rethrown as a LogonException that carries the
 * original message and keeps the original exception as its inner exception. Only insertEntity
 * changes the data first, stamping REGISTERDATE on each row.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// CardRegister业务逻辑类文件
	/// </summary>
	public class CardRegisterRules
	{
		public CardRegisterRules(){}

		/// <summary>
		/// 通过DataSet增加数据库记录
		/// </summary>
		/// <param name="entityData">要增加的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			// Open and Begin run before the try, so an exception from either one escapes
			// unwrapped, with no Rollback and no Close.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			dataAccess.Open();
			SingleTransaction singleTran=new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				CardRegisterDAO cardregisterDAO = new CardRegisterDAO(dataAccess);
				// Only the first table of the set is touched. Every row in it, whatever its
				// RowState, has REGISTERDATE overwritten with the local clock of the running
				// process, so any value the caller supplied is lost. An empty table skips the loop
				// and the DAO is still called.
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					dr["REGISTERDATE"] = DateTime.Now;
				}
				cardregisterDAO.insertEntity(entityData);
				// Commit is reached only after the DAO insert returns; if the insert throws, the
				// catch rolls back instead.
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();
				// Callers must catch LogonException, not the provider's exception type; the
				// original stays available as InnerException.
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				// Runs after either Commit or Rollback, so the connection is closed on both
				// success and failure.
				dataAccess.Close(); 
			}
		}

		/// <summary>
		/// 修改数据库中对应表中的记录
		/// </summary>
		/// <param name="entityData">Dataset数据集</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			dataAccess.Open();
			SingleTransaction singleTran=new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				CardRegisterDAO cardregisterDAO=new CardRegisterDAO(dataAccess);
				cardregisterDAO.updateEntity(entityData);
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();	
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}

		/// <summary>
		/// 从数据库中删除(状态为删除的)一些记录
		/// </summary>
		/// <param name="entityData">Dataset数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			dataAccess.Open();
			SingleTransaction singleTran = new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				CardRegisterDAO cardregisterDAO = new CardRegisterDAO(dataAccess);
				cardregisterDAO.deleteEntity(entityData);
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();	
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}
		
		/// <summary>
		/// 根据主键获取数据
		/// </summary>
		/// <param name="strKeyValue">要获取的数据的主键值</param>
		/// <returns>DataSet数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Reads take no transaction, and the connection is closed before the caller uses the
			// returned DataSet.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				CardRegisterDAO cardregisterDAO=new CardRegisterDAO(dataAccess);
				return cardregisterDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}	

		/// <summary>
		/// 根据主键获取记录
		/// </summary>
		/// <param name="KeyValue">要获取的数据的主键值</param>
		/// <returns>DataSet数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			// Overload that passes an ArrayList of key values unchanged to the DAO's matching
			// overload.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				CardRegisterDAO cardregisterDAO=new CardRegisterDAO(dataAccess);
				return cardregisterDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}			
		}

		/// <summary>
		/// 查询所有数据的方法
		/// </summary>
		/// <returns>DataSet数据集</returns>
		public DataSet FindAll()
		{
			// Same read pattern as the lookups above, with no filter supplied at this layer.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				CardRegisterDAO cardregisterDAO=new CardRegisterDAO(dataAccess);
				return cardregisterDAO.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}
	}
}
