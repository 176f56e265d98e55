/*
 * Routes LisItem records between remote callers and LisItemRules. Insert, update and delete hand
 * over a DataSet, while the two FindByPrimaryKey overloads and FindAll hand one back. Each method
 * creates its own LisItemRules object and keeps nothing after it returns, so the facade is
 * stateless and calls can arrive in any order. Failures of any kind are rethrown as
 * LogonException, with the message copied and the original exception kept as InnerException.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data ;
using System.Runtime.Remoting;

namespace BusinessFacade.His.Common
{
	/// <summary>
	///试验项目
	/// </summary>
	public class LisItemFacade : MarshalByRefObject
	{
		/// <summary>
		/// Holds no fields, so there is nothing to set up.
		/// </summary>
		public LisItemFacade()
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
				// A new rules object is made per call, so this facade holds nothing from one
				// insert for the next.
				BusinessRules.His.Common.LisItemRules rulesLisItem = new BusinessRules.His.Common.LisItemRules() ;
				// 获得数据及信息
				rulesLisItem.insertEntity(entityData);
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
				BusinessRules.His.Common.LisItemRules rulesLisItem = new BusinessRules.His.Common.LisItemRules() ;
				// 获得数据及信息				
				rulesLisItem.updateEntity(entityData);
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
				BusinessRules.His.Common.LisItemRules rulesLisItem = new BusinessRules.His.Common.LisItemRules() ;
				// 获得数据及信息				
				rulesLisItem.deleteEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据主键查询试验项目表，得到的结果集作为返回值。
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{		
			// 创建实例
			try
			{
				// The overload is chosen at compile time: an argument typed object, string or any
				// other non-ArrayList type lands here, while an ArrayList-typed one goes to the
				// next overload.
				BusinessRules.His.Common.LisItemRules rulesMedOrdClassify = new BusinessRules.His.Common.LisItemRules();
				// 获得结果集
				return rulesMedOrdClassify.FindByPrimaryKey(strKeyValue);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据主键查询试验项目表，得到的为试验一级类类，得到的结果集作为返回值。
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns>执行结果集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{		
			// 创建实例
			try
			{
				// The ArrayList is forwarded without checking its count or contents; an empty or
				// null list is handled by the rules layer, not here.
				BusinessRules.His.Common.LisItemRules rulesMedOrdClassify = new BusinessRules.His.Common.LisItemRules();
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
		/// 查询试验项目表的中所有试验类别
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			// 创建实例
			try
			{
				// No parameters; all rows come from LisItemRules.FindAll unchanged.
				BusinessRules.His.Common.LisItemRules rulesMedOrdClassify = new BusinessRules.His.Common.LisItemRules();
				// 获得结果集
				return rulesMedOrdClassify.FindAll();
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	}
}
