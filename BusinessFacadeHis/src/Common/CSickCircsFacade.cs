/*
 * Forwards DataSet writes and lookups to CSickCircsRules for local or remote callers, since the
 * class derives from MarshalByRefObject. Each call makes a fresh rules object and returns its
 * result unchanged, so nothing carries over from one call to the next. Any error is rethrown as
 * LogonException with the original exception kept as InnerException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// CSickCircsFacade 的摘要说明。
	/// </summary>
	public class CSickCircsFacade : MarshalByRefObject
	{
		#region 构造方法
		/// <summary>
		/// Empty, because each method builds the CSickCircsRules object it needs.
		/// </summary>
		public CSickCircsFacade()
		{
		}
		#endregion
		#region 增删改
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <param name="entityData">entityData</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				CSickCircsRules r = new CSickCircsRules();
				r.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="entityData">entityData</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                CSickCircsRules r = new CSickCircsRules();
                r.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                // The update path wraps errors like the other methods, so catching LogonException
                // around any call here is enough.
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// 删除一个记录
		/// </summary>
		/// <param name="entityData">entityData</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				CSickCircsRules r = new CSickCircsRules();
				r.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 查询方法
		/// <summary>
		/// 根据主键查找用户表
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				CSickCircsRules r = new CSickCircsRules();
				// Unlike the other DataSet facades, this one has only the single-key lookup, so an
				// ArrayList argument also lands here as an object.
				return r.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 查找用户表所有记录
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				CSickCircsRules r = new CSickCircsRules();
				// FindAll takes no filter, so the size of the returned DataSet is whatever
				// CSickCircsRules.FindAll produces.
				return r.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
