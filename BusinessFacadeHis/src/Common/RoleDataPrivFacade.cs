/*
 * Forwards DataSet inserts, updates and deletes, key lookups and a per-role lookup to a
 * BusinessRules.His.Common.RoleDataPrivRules object created in each method. Results come back as
 * the DataSet the rules layer returns. No fields are held, so calls are independent and may come
 * in any order. Any exception, even one thrown by the rules constructor, is rethrown as
 * LogonException with its message and the original exception as the second argument.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using System.Collections;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 角色数据权限接口 的摘要说明。
	/// </summary>
	public class RoleDataPrivFacade : MarshalByRefObject
	{
		/// <summary>
		/// The constructor does nothing. As a MarshalByRefObject, instances can be used across
		/// application domains through a proxy.
		/// </summary>
		public RoleDataPrivFacade()
		{
		}
		#region 向后台发送命令的函数
		/// <summary>
		/// 增加新的‘角色数据权限接口’
		/// </summary>
		/// <param name="entityData">data:待增加的‘角色数据权限接口’数据</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.RoleDataPrivRules objRules = new BusinessRules.His.Common.RoleDataPrivRules();
				objRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 修改‘角色数据权限接口’
		/// </summary>
		/// <param name="entityData">data:待修改的‘角色数据权限接口’数据</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.RoleDataPrivRules objRules = new BusinessRules.His.Common.RoleDataPrivRules();
				objRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 删除‘角色数据权限接口’
		/// </summary>
		/// <param name="entityData">data:待删除的‘角色数据权限接口’数据</param>
		public void deleteEntity(System.Data.DataSet entityData)		
		{
			try
			{
				BusinessRules.His.Common.RoleDataPrivRules objRules = new BusinessRules.His.Common.RoleDataPrivRules();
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
		/// 根据主键查找‘角色数据权限接口’
		/// </summary>
		/// <param name="strKeyValue">strKeyValue:待查的‘角色数据权限接口’主键</param>
		/// <returns>DataSet:包含有‘角色数据权限接口’数据的数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Only an object overload and an ArrayList overload exist. A null literal or an
			// ArrayList-typed argument binds to the ArrayList version, and everything else comes
			// here.
			try
			{
				BusinessRules.His.Common.RoleDataPrivRules objRules = new BusinessRules.His.Common.RoleDataPrivRules();
				return objRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 根据联合主键查找‘角色数据权限接口’(参数类型为ArrayList)
		/// </summary>
		/// <param name="KeyValue">KeyValue:待查的‘角色数据权限接口’多个主键值的ArrayList</param>
		/// <returns>DataSet:包含有‘角色数据权限接口’数据的数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{	
			try
			{
				BusinessRules.His.Common.RoleDataPrivRules objRules = new BusinessRules.His.Common.RoleDataPrivRules();
				return objRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// Takes the role id as object, so any boxed key type compiles. Which types
		/// FindARoleDataPriv accepts is up to the rules layer.
		/// </summary>
		public DataSet FindARoleDataPriv(object roleID)
		{
			try
			{
				BusinessRules.His.Common.RoleDataPrivRules objRules = new BusinessRules.His.Common.RoleDataPrivRules();
				return objRules.FindARoleDataPriv(roleID);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}		
		}
        #endregion
    }
}
