/*
 * Exposes insert, update, delete, key lookups, a full-table query and queries by ILL type and
 * report ID. Each method builds a fresh InfectionsILLRules, forwards its arguments to the rules
 * method of the same name, and returns that result unchanged. The facade keeps no state, so the
 * methods can be called in any order and each call stands alone. Any exception raised while
 * building or calling the rules object reaches the caller as a LogonException that carries the
 * original message and holds the original exception as its inner exception. Deriving from
 * MarshalByRefObject lets a remote or cross-AppDomain client call an instance through a proxy
 * rather than a copy.
 */
using System;
using System.Data;
using BusinessRules.His.Infection;
using BusinessFacade.His.Infection;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Infection
{
	/// <summary>
	/// 业务实体InfectionsILLFacade的Facade类。
	/// 完成事务的提交，数据的验证。
	/// </summary>
	public class InfectionsILLFacade:MarshalByRefObject
	{
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <param name="entityData">DataSet实例</param>
		public void insertEntity(DataSet entityData)
		{
			// The rules object is created inside the try, so a failure in its constructor is
			// wrapped the same way as a failure in insertEntity.
			try
			{
				InfectionsILLRules rules = new InfectionsILLRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// Only LogonException escapes here, so a caller that needs the underlying error
				// type, such as a database exception, must read InnerException.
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
				InfectionsILLRules rules = new InfectionsILLRules();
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
				InfectionsILLRules rules = new InfectionsILLRules();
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
				InfectionsILLRules rules = new InfectionsILLRules();
				// The key object is handed on as given, with no type or null check at this layer.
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
				InfectionsILLRules rules = new InfectionsILLRules();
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
				InfectionsILLRules rules = new InfectionsILLRules();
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
				InfectionsILLRules rules = new InfectionsILLRules();
				rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询信息ID列表
		/// </summary>
		/// <returns></returns>
		public DataSet FindByILLType()
		{
			try
			{
				InfectionsILLRules rules = new InfectionsILLRules();
				return rules.FindByILLType();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据报告单ID查询
		/// </summary>
		/// <param name="rid"></param>
		/// <returns></returns>
		public DataSet FindByReportID(int rid)
		{
			try
			{
				InfectionsILLRules rules = new InfectionsILLRules();
				return rules.FindByReportID(rid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

	}
}
