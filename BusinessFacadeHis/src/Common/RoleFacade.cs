/*
 * Forwards DataSet inserts, updates and deletes, key lookups and an unfiltered read of all records
 * to a BusinessRules.His.Common.RoleRules object created in each method. Returned DataSets pass
 * straight through. The class keeps no fields, so calls need no particular order and share
 * nothing. Any exception, including one from constructing the rules object, is rethrown as
 * LogonException with the original message and the original exception as the second argument.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using System.Collections;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 用户角色设置 的摘要说明。
	/// </summary>
	public class RoleFacade : MarshalByRefObject
	{
		/// <summary>
		/// The constructor does nothing. As a MarshalByRefObject, instances can be used by remote
		/// callers through a proxy.
		/// </summary>
		public RoleFacade()
		{
		}
		#region 向后台发送命令的函数
		/// <summary>
		/// 增加新的‘用户角色设置’
		/// </summary>
		/// <param name="entityData">data:待增加的‘用户角色设置’数据</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// Because the rules object is created per call, concurrent remote callers do not
				// share one rules instance through this facade.
				BusinessRules.His.Common.RoleRules objRules = new BusinessRules.His.Common.RoleRules();
				objRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 修改‘用户角色设置’
		/// </summary>
		/// <param name="entityData">data:待修改的‘用户角色设置’数据</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.RoleRules objRules = new BusinessRules.His.Common.RoleRules();
				objRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 删除‘用户角色设置’
		/// </summary>
		/// <param name="entityData">data:待删除的‘用户角色设置’数据</param>
		public void deleteEntity(System.Data.DataSet entityData)		
		{
			try
			{
				BusinessRules.His.Common.RoleRules objRules = new BusinessRules.His.Common.RoleRules();
				objRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}		
        #endregion
		#region 向前台发送命令的函数
		
		
		/// <summary>
		/// 根据主键查找‘用户角色设置’
		/// </summary>
		/// <param name="strKeyValue">strKeyValue:待查的‘用户角色设置’主键</param>
		/// <returns>DataSet:包含有‘用户角色设置’数据的数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// A null literal or an ArrayList-typed argument binds to the ArrayList overload below
			// instead of this one, because ArrayList is more specific than object.
			try
			{
				BusinessRules.His.Common.RoleRules objRules = new BusinessRules.His.Common.RoleRules();
				return objRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 根据联合主键查找‘用户角色设置’(参数类型为ArrayList)
		/// </summary>
		/// <param name="KeyValue">KeyValue:待查的‘用户角色设置’多个主键值的ArrayList</param>
		/// <returns>DataSet:包含有‘用户角色设置’数据的数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{	
			try
			{
				BusinessRules.His.Common.RoleRules objRules = new BusinessRules.His.Common.RoleRules();
				return objRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

               /// <summary>
       	/// 查询所有‘用户角色设置’
       	/// </summary>
       	/// <returns>DataSet:包含有所有‘用户角色设置’数据的数据集</returns>
       	public DataSet FindAll()
       	{	
       		// Takes no filter argument and returns whatever DataSet the rules layer reads.
       		try
       		{
       			BusinessRules.His.Common.RoleRules objRules = new BusinessRules.His.Common.RoleRules();
       			return objRules.FindAll();			
       		}
       		catch(Exception ex)
       		{
       			throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
       		}			
       	}


        #endregion
    }
}
