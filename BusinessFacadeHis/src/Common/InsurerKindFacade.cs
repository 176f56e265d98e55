/*
 * Passes insurance kind records between callers and BusinessRules.His.Common.InsurerKindRules.
 * Each method creates a rules object, forwards its arguments and returns the rules result
 * unchanged. Insert, update and delete take a whole DataSet, while the lookups take a key, a list
 * of conditions, or nothing. Any exception from the rules layer is rethrown as a LogonException
 * with the original message and exception, so callers see a single exception type. The class keeps
 * no state between calls.
 */
namespace BusinessFacade.His.Common
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using System.Collections;

	/// <summary>
	/// 保险类型业务逻辑门面.
	/// </summary>
    [Serializable]
	public class InsurerKindFacade : MarshalByRefObject
	{
		public InsurerKindFacade()
		{
		}

		#region 插入记录
		/// <summary>
		/// 插入记录.
		/// 插入一条或多条保险类型记录
		/// </summary>
		/// <param name="entityData">保险类型数据集</param>		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.InsurerKindRules entityRules = new BusinessRules.His.Common.InsurerKindRules();
                // The rows to insert arrive in the DataSet; how many rows it holds, including
                // none, is not checked here.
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
		/// 更新一条或多条保险类型记录
		/// </summary>
		/// <param name="entityData">保险类型数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.InsurerKindRules entityRules = new BusinessRules.His.Common.InsurerKindRules();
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
		/// 删除一条或多条保险类型记录
		/// </summary>
		/// <param name="entityData">保险类型数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.InsurerKindRules entityRules = new BusinessRules.His.Common.InsurerKindRules();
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
		/// 查询一条保险类型记录
		/// </summary>
		/// <param name="strKeyValue">保险类型代码</param>
		/// <returns>保险类型数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.InsurerKindRules entityRules = new BusinessRules.His.Common.InsurerKindRules();
				// A key of any static type other than ArrayList binds here; an ArrayList, or a
				// bare null, goes to the overload below instead.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据定量保险类型代码或者名称为例查询一条记录
		/// <summary>
		/// 根据主键查询记录.
		/// 查询保险类型记录
		/// </summary>
		/// <param name="KeyValue">查询条件列表</param>
		/// <returns>操保险类型数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Common.InsurerKindRules entityRules = new BusinessRules.His.Common.InsurerKindRules();
				// The list is a reference type, so within one process the rules method works on
				// the caller's own ArrayList. Anything that method does to the list is visible to
				// the caller afterwards.
				return entityRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

        #region 查询所有记录
        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <returns>保险类型数据集</returns>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.InsurerKindRules entityRules = new BusinessRules.His.Common.InsurerKindRules();
                // The full result set comes back in one DataSet, with no paging at this layer.
                return entityRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
		  }
}
