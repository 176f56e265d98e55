/*
 * Forwards operations on SufferCase records to a SufferCaseRules object created anew for each
 * call: insert, update, delete by DataSet or by key, and lookups by key or over the whole table.
 * The facade holds no fields, so calls share no state and need no set order. Each method turns any
 * exception into a LogonException that keeps the original message and wraps the original exception
 * as its inner exception. MarshalByRefObject lets the class be used through a remoting proxy.
 */
using System;
using System.Data;
using BusinessRules.His.Infection;
using BusinessFacade.His.Infection;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Infection
{
	/// <summary>
	/// 业务实体SufferCaseFacade的Facade类。
	/// 完成事务的提交，数据的验证。
	/// </summary>
	public class SufferCaseFacade:MarshalByRefObject
	{
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <param name="entityData">DataSet实例</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SufferCaseRules rules = new SufferCaseRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// A fresh rules object per call means nothing from a failed insert carries over to
				// the next call on this facade.
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		///  <param name="entityData">DataSet实例</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SufferCaseRules rules = new SufferCaseRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entityData">DataSet实例,应只初始化主键属性，如有其他属性被初始化，将被忽略</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SufferCaseRules rules = new SufferCaseRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 从数据库中取得单条记录
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SufferCaseRules rules = new SufferCaseRules();
				// Whatever DataSet the rules object returns, including null or an empty one,
				// reaches the caller as it is.
				return rules.FindByPrimaryKey( strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 从数据库中取得单条记录
		/// </summary>
		/// <param name="KeyValue">主键值</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SufferCaseRules rules = new SufferCaseRules();
				return rules.FindByPrimaryKey( KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询所有数据 
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll(  )
		{
			try
			{
				SufferCaseRules rules = new SufferCaseRules();
				return rules.FindAll( );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		
		}

		/// <summary>
		/// 根据主键删除记录
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				SufferCaseRules rules = new SufferCaseRules();
				// Deleting by a bare key value goes to the rules' DeleteByPrimaryKey, while
				// deleteEntity hands over a whole DataSet instead; both wrap failures the same
				// way.
				rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
