/*
 * Exposes check-type records to callers as a thin layer over
 * BusinessRules.His.Common.CheckTypeRules. Every public method builds a new rules object, forwards
 * its arguments unchanged and hands back whatever the rules object returns. Any exception raised
 * while building or calling the rules object is caught and rethrown as a LogonException that
 * carries the original message and the caught exception. The class holds no fields, so calls share
 * no state and need no particular order. Deriving from MarshalByRefObject lets a remote caller
 * reach an instance through a proxy instead of a copy.
 */
namespace BusinessFacade.His.Common
{
	using System;
	using System.Data;
	using Sylatro.ExceptionManagement;
	using System.Collections;

	/// <summary>
	/// 检查类型业务逻辑门面
	/// </summary>
    [Serializable]
	public class CheckTypeFacade : MarshalByRefObject
	{
		/// <summary>
		/// Takes no arguments and does nothing; the rules object is created inside each method
		/// instead of being held here.
		/// </summary>
		public CheckTypeFacade()
		{
		}

		#region 插入记录
		/// <summary>
		/// 插入记录.
		/// 插入一条或多条检查类型
		/// </summary>
		/// <param name="entityData">检查类型数据集</param>		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// A fresh rules object per call means nothing carries over between inserts. The
				// DataSet goes on without any check here, whether it is null, empty or full.
				BusinessRules.His.Common.CheckTypeRules entityRules = new BusinessRules.His.Common.CheckTypeRules();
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
		/// 更新一条或多条检查类型记录
		/// </summary>
		/// <param name="entityData">检查类型数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.CheckTypeRules entityRules = new BusinessRules.His.Common.CheckTypeRules();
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
		/// 删除一条或多条检查类型记录
		/// </summary>
		/// <param name="entityData">检查类型数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.CheckTypeRules entityRules = new BusinessRules.His.Common.CheckTypeRules();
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
		/// 查询一条检查类型记录
		/// </summary>
		/// <param name="strKeyValue">检查类型ID</param>
		/// <returns>检查类型数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.CheckTypeRules entityRules = new BusinessRules.His.Common.CheckTypeRules();
				// A string, a number or any other key lands in this object overload. An ArrayList
				// argument, or a bare null literal, binds to the ArrayList overload below instead,
				// because that type is more specific.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 根据检查代码或者名称为例查询一条记录
		/// <summary>
		/// 根据主键查询记录.
		/// 查询检查类型记录
		/// </summary>
		/// <param name="KeyValue">查询检查类型记录</param>
		/// <returns>检查类型数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Common.CheckTypeRules entityRules = new BusinessRules.His.Common.CheckTypeRules();
				return entityRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

        #region 查找所有检查类型
        /// <summary>
        /// 查找所有检查类型
        /// </summary>
        /// <returns>检查类型数据集</returns>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.CheckTypeRules  entityRules = new BusinessRules.His.Common.CheckTypeRules();
                return entityRules.FindAll();
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        #endregion

		 
        #region 根据类型获取检查名称
        /// <summary>
        /// 根据检查类型ID获得检查类型名称和医院检查类型ID 
        /// </summary>
        /// <param name="CheckType">检查类型ID</param>
        public DataSet HNFindCheckIDBytype(string CheckType)
        {
            try
            {
                BusinessRules.His.Common.CheckTypeRules rules = new BusinessRules.His.Common.CheckTypeRules();
                // CheckType is passed as given, so null or an empty string reaches the rules query
                // untouched; whatever DataSet that query builds goes back to the caller.
                return rules.HNFindCheckIDBytype(CheckType);
            }
            catch(System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
        #endregion
		
		
	}
}
