/*
 * Exposes the attached-order execution operations of LTAttMedOrdExecRules. These cover insert,
 * update and delete of a DataSet, key lookups, and two queries keyed by inpatient ID, admission
 * count and parent order number. Each method creates a new rules object, delegates to it, and
 * wraps any failure in LogonException, keeping the original message and inner exception. Nothing
 * is stored on the facade, so calls are independent of each other.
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
	public class LTAttMedOrdExecFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// There are no fields to set up; all work is delegated per call.
		/// </summary>
		public LTAttMedOrdExecFacade()
		{
		}
		/// <summary>
		/// 实体的插入方法
		/// </summary>
		/// <param name="entityData">被操作实体</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				LTAttMedOrdExecRules rule = new LTAttMedOrdExecRules();
				// Only the DataSet is forwarded here, with no separate checklist or order number,
				// so the rows must carry what the rules layer reads.
				rule.insertEntity(entityData);

			}
			catch(Exception ex)
			{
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
				LTAttMedOrdExecRules rule = new LTAttMedOrdExecRules();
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
				LTAttMedOrdExecRules rule = new LTAttMedOrdExecRules();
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
				LTAttMedOrdExecRules rule = new LTAttMedOrdExecRules();
				// The object-typed key is forwarded without a type check, so its handling is
				// entirely the rules layer's.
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
				LTAttMedOrdExecRules rule = new LTAttMedOrdExecRules();
				return rule.FindByPrimaryKey(KeyValue);

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据住院号、当前住院次数、父医嘱编号查询新的附加医嘱编号
		/// </summary>
		/// <param name="inhosID">住院号</param>
		/// <param name="currentMark">当前住院次数</param>
		/// <param name="parentNO">父医嘱编号</param>
		/// <returns>附加医嘱编号</returns>
		public int FindLTAttMedOrdChildNo(string inhosID,string currentMark,string parentNO)
		{
			try
			{
				LTAttMedOrdExecRules rule = new LTAttMedOrdExecRules();
				// The three strings are forwarded without conversion or range checks, and the int
				// the rules layer computes is returned unchanged.
				return rule.FindLTAttMedOrdChildNo(inhosID,currentMark,parentNO);

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据附加医嘱执行表的主键，查询出附加医嘱执行表里未作废的信息
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="currentInHosMark">当前住院次数</param>
		/// <param name="parentno">附加医嘱父编号</param>
		/// <param name="attachno">附加医嘱子编号</param>
		/// <returns>附加医嘱执行表里未作废的信息</returns>
		public DataSet FindAttExecInfoForInvalid(string InHosID,int currentInHosMark,int parentno,int attachno)
		{
			// Here the admission count and both order numbers are ints, while
			// FindLTAttMedOrdChildNo takes the same kind of values as strings, so callers
			// converting between the two methods must do it themselves.
			try
			{
				LTAttMedOrdExecRules rule = new LTAttMedOrdExecRules();
				// All four key parts are passed as given; an empty InHosID or zero numbers are not
				// rejected here, so how they are handled depends on the rules query.
				return rule.FindAttExecInfoForInvalid(InHosID,currentInHosMark,parentno,attachno);

			}
			catch(Exception ex)
			{
				// Callers need only catch LogonException from this class; the rules layer's own
				// exception is kept in InnerException.
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
