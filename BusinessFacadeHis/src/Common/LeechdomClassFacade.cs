/*
 * Wraps LeechdomClassRules for remote callers. Writes take a DataSet, and reads return either a
 * DataSet or a single string. Each method creates its own rules instance, so the facade keeps no
 * state between calls. Besides key and full-table lookups, it offers GetIDByName, GetNameByID and
 * FindByName, each forwarding its argument unchanged. Any exception is rethrown as LogonException
 * with the same message and the original attached as InnerException, so a caller catching
 * LogonException sees every failure of the rules layer.
 */
using System;

using Sylatro.ExceptionManagement;
using System.Data ;
using System.Runtime.Remoting;

namespace BusinessFacade.His.Common
{
	/// <summary>
	///药品一级类
	/// </summary>
	public class LeechdomClassFacade : MarshalByRefObject
	{	
		public LeechdomClassFacade()
		{
		}
		/// <summary>
		/// 插入记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void insertEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				// Any failure in the insert reaches the caller as LogonException; the original
				// exception type is only visible through InnerException.
				BusinessRules.His.Common.LeechdomClassRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomClassRules() ;
				// 获得数据及信息
				rulesMedOrdClassify.insertEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 更新记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void updateEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				BusinessRules.His.Common.LeechdomClassRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomClassRules() ;
				// 获得数据及信息				
				rulesMedOrdClassify.updateEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 删除记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void deleteEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				BusinessRules.His.Common.LeechdomClassRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomClassRules() ;
				// 获得数据及信息				
				rulesMedOrdClassify.deleteEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据主键查询药品一级类表，得到的结果集作为返回值。
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue )
		{		
			// 创建实例
			try
			{
				// The object and ArrayList overloads are told apart by static type at compile
				// time: FindByPrimaryKey(someArrayList) goes to the next overload, while
				// FindByPrimaryKey((object)someArrayList) comes here.
				BusinessRules.His.Common.LeechdomClassRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomClassRules();
				// 获得数据结果集
				return rulesMedOrdClassify.FindByPrimaryKey(strKeyValue);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// 根据主键查询药品一级类表，得到的为药品一级类类，得到的结果集作为返回值。
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns>执行结果集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{		
			// 创建实例
			try
			{
				BusinessRules.His.Common.LeechdomClassRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomClassRules();
				// 获得结果集
				return rulesMedOrdClassify.FindByPrimaryKey(KeyValue);

			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		
		}
		/// <summary>
		/// 查询药品一级类表的中所有药品类别
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			// 创建实例
			try
			{
				// No arguments; the rows returned are exactly those LeechdomClassRules.FindAll
				// produces.
				BusinessRules.His.Common.LeechdomClassRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomClassRules();
				// 获得结果集
				return rulesMedOrdClassify.FindAll();
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Returns the string from LeechdomClassRules.GetIDByName as is; what comes back for an
		/// unknown, null or empty name is decided there.
		/// </summary>
		public string GetIDByName(string name)
		{
			try
			{
				BusinessRules.His.Common.LeechdomClassRules rul = new BusinessRules.His.Common.LeechdomClassRules();
				return rul.GetIDByName(name);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Returns a DataSet rather than a single ID, so the caller can see every row the rules
		/// layer matches for the name.
		/// </summary>
		public DataSet FindByName(string name)
		{
			try
			{
				BusinessRules.His.Common.LeechdomClassRules rul = new BusinessRules.His.Common.LeechdomClassRules();
				return rul.FindByName(name);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Takes the class number and returns the string from LeechdomClassRules.GetNameByID; no
		/// trimming or null check is done here.
		/// </summary>
		public string GetNameByID(string ClassNo)
		{
			try
			{
				BusinessRules.His.Common.LeechdomClassRules rul = new BusinessRules.His.Common.LeechdomClassRules();
				return rul.GetNameByID(ClassNo);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	}
}
