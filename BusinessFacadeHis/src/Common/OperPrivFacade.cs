/*
 * Manages operator permission records and answers which menus and toolbar items an operator may
 * use. Each call is forwarded to a new BusinessRules.His.Common.OperPrivRules object. Records go
 * in and out as DataSets, and the lookups take a key, a key list, an operator number, or an
 * operator plus a permission ID. Any exception is rethrown as a LogonException with the original
 * message and exception, so a failed permission lookup reaches the caller as an exception rather
 * than as an empty result. The class has no fields and keeps nothing between calls.
 */
namespace BusinessFacade.His.Common
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using System.Collections;

	/// <summary>
	/// 操作员权限控制业务逻辑门面.
	/// </summary>
    [Serializable]
	public class OperPrivFacade : MarshalByRefObject
	{
		public OperPrivFacade()
		{
		}

		#region 插入记录
		/// <summary>
		/// 插入记录.
		/// 插入一条或多条操作员权限控制记录
		/// </summary>
		/// <param name="entityData">操作员权限控制数据集</param>		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.OperPrivRules entityRules = new BusinessRules.His.Common.OperPrivRules();
                // Permission rows arrive in one DataSet and are forwarded as they are; duplicate
                // or empty input is for the rules class to deal with.
                entityRules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 更新记录
		/// <summary>
		/// 更新记录.
		/// 更新一条或多条操作员权限控制记录
		/// </summary>
		/// <param name="entityData">操作员权限控制数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.OperPrivRules entityRules = new BusinessRules.His.Common.OperPrivRules();
                entityRules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 删除记录
		/// <summary>
		/// 删除记录.
		/// 删除一条或多条操作员权限控制记录
		/// </summary>
		/// <param name="entityData">操作员权限控制数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.OperPrivRules entityRules = new BusinessRules.His.Common.OperPrivRules();
                entityRules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region 根据主键查询一条记录
		/// <summary>
		/// 根据主键查询一条记录.
		/// 查询一条操作员权限控制记录
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>操作员权限控制数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.OperPrivRules entityRules = new BusinessRules.His.Common.OperPrivRules();
				// This is the object key overload. An ArrayList or a bare null binds to the
				// overload below, and two strings bind to the operator-and-permission form at the
				// end.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据主键查询一条记录
		/// <summary>
		/// 根据主键查询记录.
		/// 查询操作员权限控制记录
		/// </summary>
		/// <param name="KeyValue">主键值列表</param>
		/// <returns>操作员权限控制数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Common.OperPrivRules entityRules = new BusinessRules.His.Common.OperPrivRules();
				return entityRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据操作员ID查找操作员所能使用的菜单列表
		/// <summary>
		/// 根据操作员ID来获得某操作员能看到或操作的菜单
		/// </summary>
		/// <param name="operatorNo">操作员ID</param>
		public DataSet GetAOperatorMenu(string operatorNo)
		{
			try
			{
				BusinessRules.His.Common.OperPrivRules entityRules = new BusinessRules.His.Common.OperPrivRules();
				// operatorNo is forwarded unchecked. Callers that build menus from the result get
				// whatever the rules query returns, including an empty DataSet if that is what it
				// returns.
				return entityRules.GetAOperatorMenu(operatorNo);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据操作员ID查找操作员所能使用的工具条列表
		/// <summary>
		/// 根据操作员ID来获得某操作员所能使用的工具条列表
		/// </summary>
		/// <param name="operatorNo">操作员ID</param>
		public DataSet GetAOperatorToolBar(string operatorNo)
		{
			try
			{
				BusinessRules.His.Common.OperPrivRules entityRules = new BusinessRules.His.Common.OperPrivRules();
				// Uses the same operator-number input as the menu query but goes through the
				// toolbar rules method, so the two are separate calls.
				return entityRules.GetAOperatorToolBar(operatorNo);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
        #region 根据操作员ID、权限ID查找符合条件的操作记录
        /// <summary>
        /// 根据操作员ID、权限ID查找符合条件的操作记录
        /// </summary>
        /// <param name="operatorNo">操作员ID</param>
        /// <param name="privId">权限ID</param>
        /// <returns>符合条件的操作记录</returns>
        public DataSet FindByPrimaryKey(string operatorNo, string privId)
        {
            try
            {
                BusinessRules.His.Common.OperPrivRules entityRules = new BusinessRules.His.Common.OperPrivRules();
                // The two strings are forwarded in the order operator, then permission. Swapping
                // them still compiles, since both are strings.
                return entityRules.FindByPrimaryKey(operatorNo, privId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
     }
}
