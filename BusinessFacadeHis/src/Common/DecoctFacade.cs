/*
 * Exposes DecoctRules through a MarshalByRefObject so that callers, local or remote, can write
 * DataSets and run lookups. Each method creates its own DecoctRules, forwards the arguments
 * unchanged and returns the rules result, so there is no shared state and no call order to keep.
 * Any exception is rethrown as LogonException with the same message and the source kept as
 * InnerException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// DecoctFacade 的摘要说明。
	/// </summary>
	public class DecoctFacade:MarshalByRefObject
	{
		#region 构造方法
		public DecoctFacade()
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
				DecoctRules r = new DecoctRules();
				// The DataSet is passed as received; the facade does not read it, so DecoctRules
				// handles whatever rows it holds.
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
				 DecoctRules r = new DecoctRules();
				 r.updateEntity(entityData);
			 }
			 catch(Exception ex)
			 {
				 throw new LogonException(ex.Message,ex);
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
				DecoctRules r = new DecoctRules();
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
				DecoctRules r = new DecoctRules();
				return r.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据联合主盯查找用户表
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				DecoctRules r = new DecoctRules();
				// Overload choice follows the argument's static type: ArrayList binds here, while
				// anything typed object binds to the single-key overload.
				return r.FindByPrimaryKey(KeyValue);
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
				DecoctRules r = new DecoctRules();
				// Takes no filter; the returned DataSet is exactly what DecoctRules.FindAll gives
				// back.
				return r.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByCustom(string cus)
		{
			try
			{
				// Builds the rules object inline rather than through a local, which behaves the
				// same way; cus is forwarded exactly as received, so DecoctRules.FindByCustom
				// alone decides its form.
				return new DecoctRules().FindByCustom(cus);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion
	}
}
