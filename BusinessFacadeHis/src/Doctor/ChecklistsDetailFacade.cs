/*
 * Passes checklist-detail operations straight through to ChecklistsDetailRules. Each method builds
 * a new rules object, forwards its arguments unchanged and returns whatever the rules call
 * returns. No state is kept between calls, so the methods can be called in any order. Any
 * exception from the rules layer is rethrown as LogonException with the same message and the
 * original exception as InnerException, so callers see one exception type. The class derives from
 * MarshalByRefObject, so it can be used by reference across application-domain or remoting
 * boundaries.
 */
using System;
using System.Data;

using BusinessRules.His.Doctor;

using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// 服务提供类
	/// </summary>
	public class ChecklistsDetailFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// The class holds no fields, so there is nothing to initialise; each method creates its
		/// own rules object.
		/// </summary>
		public ChecklistsDetailFacade()
		{
		}
		/// <summary>
		/// 实体的插入方法
		/// </summary>
		/// <param name="entityData">被操作实体</param>
		/// <param name="checklistno">请检单号</param>
		public void insertEntity(System.Data.DataSet entityData, string checklistno)
		{
			try
			{
				// A fresh rules object per call means no rules-object state carries over from one
				// insert to the next.
				ChecklistsDetailRules rule = new ChecklistsDetailRules();
				// The checklist number travels beside the DataSet rather than inside it; how it is
				// applied to the rows is settled by the rules layer.
				rule.insertEntity(entityData, checklistno);

			}
			catch(Exception ex)
			{
				// The message text stays identical, so a caller that shows ex.Message gets the
				// rules layer's wording, while the real exception type is only reachable through
				// InnerException.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 实体的更新方法
		/// </summary>
		/// <param name="entityData">被操作实体</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				ChecklistsDetailRules rule = new ChecklistsDetailRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 实体的删除方法
		/// </summary>
		/// <param name="entityData">被操作实体</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				ChecklistsDetailRules rule = new ChecklistsDetailRules();
				rule.deleteEntity(entityData);

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 通过主键查找数据（字符串）
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>操作返回表名描述Data集合对象</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				ChecklistsDetailRules rule = new ChecklistsDetailRules();
				// The key is typed object and the facade does not check its type, so whatever the
				// rules layer does with it decides the result.
				return rule.FindByPrimaryKey(strKeyValue);

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 通过主键查找数据（ArrayList）
		/// </summary>
		/// <param name="KeyValue">主键值列表</param>
		/// <returns>操作返回表名描述Data集合对象</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				ChecklistsDetailRules rule = new ChecklistsDetailRules();
				// Overload resolution picks this version only when the argument's static type is
				// ArrayList; an ArrayList held in an object variable goes to the object overload
				// above.
				return rule.FindByPrimaryKey(KeyValue);

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据请检单号获取检验单明细信息
		/// </summary>
		/// <param name="checklistno">请检单号</param>
		/// <returns></returns>
		public System.Data.DataSet GetAllByCheckListNo(string checklistno)
		{
			try
			{
				ChecklistsDetailRules rule = new ChecklistsDetailRules();
				return rule.GetAllByCheckListNo(checklistno);

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
