/*
 * Passes HQMSInterface records between remote callers and HQMSInterfaceRules. Inserts, updates and
 * deletes take a whole DataSet, while lookups by key, by filter string, as a distinct name list
 * and as an existence check return whatever the rules layer returns. Because the class derives
 * from MarshalByRefObject, a caller in another application domain works through a proxy while the
 * object stays on the server side. No fields are kept and each method builds its own rules
 * instance, so calls need no particular order and share no state. Every failure reaches the caller
 * as a LogonException carrying the original message, with the original exception as
 * InnerException.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data ;
using System.Runtime.Remoting;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// HQMSInterfaceFacade 的摘要说明。医学质量数据接口定义表
	/// </summary>
	public class HQMSInterfaceFacade:MarshalByRefObject
	{
		#region 默认函数
		/// <summary>
		/// Nothing to initialise, since the facade holds no fields.
		/// </summary>
		public HQMSInterfaceFacade()
		{}
		#endregion 

		/// <summary>
		/// 插入记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void insertEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				// The facade only forwards the DataSet, so how the insert is carried out is left
				// entirely to HQMSInterfaceRules.
				BusinessRules.His.Common.HQMSInterfaceRules rulesHQMSItemDict = new BusinessRules.His.Common.HQMSInterfaceRules() ;
				// 获得数据及信息
				rulesHQMSItemDict.insertEntity(entityData);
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
				BusinessRules.His.Common.HQMSInterfaceRules rulesHQMSItemDict = new BusinessRules.His.Common.HQMSInterfaceRules() ;
				// 获得数据及信息				
				rulesHQMSItemDict.updateEntity(entityData);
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
				BusinessRules.His.Common.HQMSInterfaceRules rulesHQMSItemDict = new BusinessRules.His.Common.HQMSInterfaceRules() ;
				// 获得数据及信息				
				rulesHQMSItemDict.deleteEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据主键查询医学质量数据接口定义表，得到的结果集作为返回值。
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{		
			// 创建实例
			try
			{
				// 获得结果集
				BusinessRules.His.Common.HQMSInterfaceRules rulesHQMSItemDict = new BusinessRules.His.Common.HQMSInterfaceRules();
				// This overload is picked whenever the argument's static type is not ArrayList; a
				// key held in an object variable comes here even if it is an ArrayList at run
				// time.
				return rulesHQMSItemDict.FindByPrimaryKey(strKeyValue);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
        /// <summary>
		/// 根据主键查询医学质量数据接口定义表，得到的为医学质量数据接口定义类，得到的结果集作为返回值。
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns>执行结果集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{		
			// 创建实例
			try
			{
				// 获得结果集
				BusinessRules.His.Common.HQMSInterfaceRules rulesHQMSItemDict = new BusinessRules.His.Common.HQMSInterfaceRules();
				// Chosen at compile time only when the argument's static type is ArrayList; the
				// list is forwarded as is and its contents are interpreted by the rules layer.
				return rulesHQMSItemDict.FindByPrimaryKey(KeyValue);

			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}		
		}
		/// <summary>
		/// 根据维护表名，查询接口定义表
		/// </summary>
		/// <returns></returns>
		public DataSet FindByWhere ( System.String where)
		{
			// A null or empty where is not rejected here; it reaches FindByWhere in the rules
			// layer unchanged.
			try
			{
				BusinessRules.His.Common.HQMSInterfaceRules rulesHQMSItemDict = new BusinessRules.His.Common.HQMSInterfaceRules();
				// 获得结果集 
				return rulesHQMSItemDict.FindByWhere ( where ) ;
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		
		/// <summary>
		/// 查询接口表的中所有维护表别名（去重复后）
		/// </summary>
		/// <returns></returns>
		public DataSet FindInterfaceNameByDistinct ()
		{
			// Takes no input; the distinct list comes wholly from
			// HQMSInterfaceRules.FindInterfaceNameByDistinct.
			try
			{
				BusinessRules.His.Common.HQMSInterfaceRules rulesHQMSItemDict = new BusinessRules.His.Common.HQMSInterfaceRules();
				// 获得结果集 
				return rulesHQMSItemDict.FindInterfaceNameByDistinct () ;
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}	
 
		/// <summary>
		///  根据条件，判断接口表是否有记录
		/// </summary>
		/// <returns></returns>
		public bool IsHasInfo(string where)
		{
			try
			{
				BusinessRules.His.Common.HQMSInterfaceRules rulesHQMSItemDict = new BusinessRules.His.Common.HQMSInterfaceRules();
				// False means the rules layer answered, while any error in reaching that answer
				// surfaces as LogonException rather than as false.
				return rulesHQMSItemDict.IsHasInfo(where); 
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}	
	}
}
