/*
 * Runs insert, update, delete and key lookup of system module records through a SystemModuleDAO
 * built on a new connection from DataAccessFactory for each call, closed in finally. Writes run in
 * a SingleTransaction that commits after the DAO call and rolls back on an exception, and failures
 * are rethrown as LogonException. Insert differs from the rest: before the DAO insert it fills
 * MODULENO on each row of the first table with a serial number from MaxSerialNo, fetched on the
 * same connection inside the same transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Storeroom
{
	public class SystemModuleRules
	{
		public SystemModuleRules()
		{
		}

		/// <summary>
		/// 新增系统模块
		/// </summary>
		/// <param name="entityData">DataSet形式xml数据</param>
		public void  insertSystemModule(DataSet entityData)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			//创建事务管理对象
			ITransaction transactionManager = new SingleTransaction(dataAccess);

			try
			{
				// Begin sits inside try here, so an exception from it also goes through the catch
				// and is rethrown as LogonException.
				transactionManager.Begin();

				//创建系统模块DAO
				SystemModuleDAO systemModuleDAO = new SystemModuleDAO(dataAccess);

				string strNo;
				//得到模块编码
				foreach (DataRow dr in entityData.Tables[0].Rows)
				{
					// One serial number is fetched per row of Tables[0] on the open connection; an
					// empty table fetches none and the DAO still receives the DataSet, and rows in
					// other tables get no MODULENO.
					strNo = MaxSerialNo.GetMaxSerialNo(dataAccess,"T_SYSTEM_MODULE");
					// Any MODULENO the caller supplied is overwritten.
					dr["MODULENO"] = strNo;
				}
				//执行insert操作
				systemModuleDAO.insertEntity(entityData);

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
		/// 修改系统模块
		/// </summary>
		/// <param name="entityData">DataSet形式xml数据</param>
		public void  updateSystemModule(DataSet entityData)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			//创建事务管理对象
			ITransaction transactionManager = new SingleTransaction(dataAccess);

			try
			{
				transactionManager.Begin();

				//创建系统模块DAO
				SystemModuleDAO systemModuleDAO = new SystemModuleDAO(dataAccess);

				//执行update操作
				systemModuleDAO.updateEntity(entityData);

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
		/// 删除系统模块
		/// </summary>
		/// <param name="entityData">DataSet形式xml数据</param>
		public void deleteSystemModule(DataSet entityData)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			//创建事务管理对象
			ITransaction transactionManager = new SingleTransaction(dataAccess);

			try
			{
				transactionManager.Begin();

				//创建系统模块DAO
				SystemModuleDAO systemModuleDAO = new SystemModuleDAO(dataAccess);

				//执行delete操作
				systemModuleDAO.deleteEntity(entityData);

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
		/// 根据主键查询系统模块
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			//创建数据连接对象
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			// No transaction is begun for this read, and the returned DataSet is used after
			// finally has closed the connection.
			try
			{
				//创建系统模块DAO
				SystemModuleDAO systemModuleDAO = new SystemModuleDAO(dataAccess);
				//执行find操作
				return systemModuleDAO.FindByPrimaryKey(strKeyValue);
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
