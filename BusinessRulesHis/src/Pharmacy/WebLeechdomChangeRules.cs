/*
 * Maintains WebLeechdomChange records through WebLeechdomChangeDAO, and each method opens a
 * connection from DataAccessFactory and closes it in finally. insertEntity, updateEntity and
 * deleteEntity wrap the DAO call in a SingleTransaction bound to that connection and roll back on
 * any exception. updateInfo writes with no transaction at all. The FindChangeInfo overloads narrow
 * the lookup first by old number, then by old plus new number, and every exception reaches the
 * caller as a LogonException wrapping the original.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His;
using EntityDAO.His.Pharmacy;

namespace BusinessRules.His.Pharmacy
{
	/// <summary>
	/// Holds no fields, so each call stands alone with its own connection.
	/// </summary>
	public class WebLeechdomChangeRules
	{
		public WebLeechdomChangeRules()
		{
		}

		/// <summary>
		/// 插入一个新的实体对象到数据库
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData) 
		{
			//创建数据存取员对象
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			//连接数据库
			data.Open();
						
			//开启事务
			SingleTransaction transaction = new SingleTransaction(data);
			// Begin precedes the DAO call, so the insert is committed only after that call returns
			// without error.
			transaction.Begin();
			try 
			{		
								
				//新增实体对象
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);
				WebLeechdomChangeDAO.insertEntity(entityData);
			
				//提交事务
				transaction.Commit();
			} 
			catch(Exception e) 
			{
				//回滚事务
				transaction.Rollback();
				// Rollback runs before the rethrow, and finally then closes the connection.
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				//断开数据库连接
				data.Close();
			}			
		}

		/// <summary>
		/// 更新数据库存放的实体对象
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
						
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try 
			{			
			
				//更新实体对象
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);
				// Whatever the DAO writes from this DataSet commits or rolls back together.
				WebLeechdomChangeDAO.updateEntity(entityData);
		
				transaction.Commit();
			} 
			catch(Exception e) 
			{
				transaction.Rollback();
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// 删除数据库中的实体对象
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try 
			{			
			
				//删除实体对象
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);
				// Same transaction and rollback handling as insertEntity, applied to the delete.
				WebLeechdomChangeDAO.deleteEntity(entityData);
						
				transaction.Commit();
			} 
			catch(Exception e) 
			{
				transaction.Rollback();
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
	
		/// <summary>
		/// 根据键值查询某个实体对象
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);

				// A read-only call, so no transaction is started. The connection closes in finally
				// after the result is computed.
				return WebLeechdomChangeDAO.FindByPrimaryKey(strKeyValue);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// 根据复合主键查询某个实体对象
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);

				// Composite-key overload; the ArrayList is passed through unchanged, so its order
				// must match the DAO's key order.
				return WebLeechdomChangeDAO.FindByPrimaryKey(KeyValue);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// 查询所有的信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindChangeInfo() 
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);

				// Parameterless form; the overloads below add filters on old and new numbers.
				return WebLeechdomChangeDAO.FindChangeInfo();
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}

		/// <summary>
		/// oldno, newno and newWetNo go to the DAO in that order with no Begin/Commit around the
		/// call and no Rollback on failure.
		/// </summary>
		public void updateInfo(string oldno,string newno,string newWetNo)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				WebLeechdomChangeDAO webLeechdomChangeDAO = new WebLeechdomChangeDAO(data);

				webLeechdomChangeDAO.updateInfo(oldno,newno,newWetNo);
				
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
		/// <summary>
		/// Filters by the old number only; the value is forwarded untrimmed.
		/// </summary>
		public DataSet FindChangeInfo(string oldLeechdomNo)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);

				return WebLeechdomChangeDAO.FindChangeInfo(oldLeechdomNo);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
		/// <summary>
		/// Filters by both numbers, and the argument order, old then new, must be kept when
		/// calling.
		/// </summary>
		public DataSet FindChangeInfo(string oldLeechdomNo,string newLeechdomNo)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);

				return WebLeechdomChangeDAO.FindChangeInfo(oldLeechdomNo,newLeechdomNo);
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
		/// <summary>
		/// 查找全部的因数据库Bug的数据信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllInfo()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				WebLeechdomChangeDAO WebLeechdomChangeDAO = new WebLeechdomChangeDAO(data);

				// Another unfiltered read; the DAO's FindAllInfo decides which rows come back.
				return WebLeechdomChangeDAO.FindAllInfo();
			
			} 
			catch(Exception e) 
			{
				throw new LogonException(e.Message, e);
			} 
			finally 
			{
				data.Close();
			}
		}
		
	}
}
