/*
 * Gives callers insert, update, delete and lookup of inspection work categories. Each request goes
 * to a new BusinessRules.His.Common.InspectCategoryRules object, and the facade returns that
 * object's result. Any exception along the way is replaced by a LogonException carrying the
 * original message and exception. With no fields and one rules object per call, the methods keep
 * no state between calls and may be called in any order.
 */
namespace BusinessFacade.His.Common
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;

	/// <summary>
	/// 检验工作类别业务逻辑门面.
	/// </summary>
    [Serializable]
	public class InspectCategoryFacade : MarshalByRefObject
	{
		public InspectCategoryFacade()
		{
		}

		#region 插入记录
		/// <summary>
		/// 插入记录.
		/// 插入一条或多条检验工作类别
		/// </summary>
		/// <param name="entityData">检验工作类别数据集</param>		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.InspectCategoryRules entityRules = new BusinessRules.His.Common.InspectCategoryRules();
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
		/// 更新一条或多条检验工作类别记录
		/// </summary>
		/// <param name="entityData">检验工作类别数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.InspectCategoryRules entityRules = new BusinessRules.His.Common.InspectCategoryRules();
				// The DataSet is forwarded unchanged; empty or null input is left for the rules
				// class to handle or reject.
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
		/// 删除一条或多条检验工作类别记录
		/// </summary>
		/// <param name="entityData">检验工作类别数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.InspectCategoryRules entityRules = new BusinessRules.His.Common.InspectCategoryRules();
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
		/// 查询一条检验工作类别记录
		/// </summary>
		/// <param name="strKeyValue">检验工作类别</param>
		/// <returns>检验工作类别数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.InspectCategoryRules entityRules = new BusinessRules.His.Common.InspectCategoryRules();
				// Only this object overload exists here, so a string, a number, an ArrayList or a
				// null argument all reach the same rules method.
				return entityRules.FindByPrimaryKey(strKeyValue);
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
        /// <returns>检验工作类别数据集</returns>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.InspectCategoryRules entityRules = new BusinessRules.His.Common.InspectCategoryRules();
                // Returns the rules result as it is. A failing query reaches the caller as a
                // LogonException, not as the data layer's own exception type.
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
