/*
 * Carries DataSet writes and key lookups for BusinessMidstRules to callers through a
 * MarshalByRefObject. Each method creates a new BusinessMidstRules, passes its argument through
 * untouched and returns the result, so the facade holds no state and needs no call order. Every
 * failure surfaces as LogonException with the original message, and the source exception is kept
 * as InnerException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// BusinessMidstFacade 的摘要说明。
	/// </summary>
	public class BusinessMidstFacade : MarshalByRefObject
	{
		#region 构造方法
		public BusinessMidstFacade()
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
				BusinessMidstRules r = new BusinessMidstRules();
				// The whole DataSet goes to the rules layer as received; the facade does not look
				// at its tables or rows, so BusinessMidstRules decides what happens with an empty
				// or null set.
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
                BusinessMidstRules r = new BusinessMidstRules();
                r.updateEntity(entityData);
            }
            catch (Exception ex)
            {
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
				BusinessMidstRules r = new BusinessMidstRules();
				// Delete is wrapped the same way as insert and update, so a single catch of
				// LogonException covers any call on this class.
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
				BusinessMidstRules r = new BusinessMidstRules();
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
				// A list typed as ArrayList binds here, but the same list passed through an object
				// variable binds to the object overload above.
				BusinessMidstRules r = new BusinessMidstRules();
				return r.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
