/*
 * Passes doctor-group data operations from callers to DoctorGroupMgrDataRules, creating a new
 * rules object inside every method. The facade holds no state, so calls are independent and have
 * no required order. Because it derives from MarshalByRefObject, callers in another application
 * domain can hold a reference to it. Every failure from the rules layer is rethrown as
 * LogonException, keeping the original exception as the inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// 表BBInHosDoctorGroupInfo的增删改查操作
	/// </summary> 
	public class DoctorGroupMgrDataFacade: MarshalByRefObject 
	{	
        /// <summary>
        /// The constructor needs no setup, because each method builds its own rules object.
        /// </summary>
        public DoctorGroupMgrDataFacade()
        {
        }

		/// <summary>
		/// 给没有主键的表的一条记录增加记录
		/// </summary>
		/// <param name="EntityData"></param>
		/// <returns></returns>
		public void insertEntity(System.Data.DataSet entityData)
		{
			// Rows in the DataSet reach the rules layer exactly as the caller built them.
			try
			{
				DoctorGroupMgrDataRules rule = new DoctorGroupMgrDataRules();
				rule.insertEntity( entityData);
			}
			catch(System.Exception e)
			{
                throw new LogonException(e.Message,e);
			}
		}
	
		/// <summary>
		/// 保存一个表的全部数据
		/// </summary>
		/// <param name="EntityData"></param>
		/// <returns></returns>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				DoctorGroupMgrDataRules rule = new DoctorGroupMgrDataRules();
				rule.updateEntity( entityData);
			}
			catch(System.Exception e)
			{
                throw new LogonException(e.Message,e);
			}
		}	

		/// <summary>
		/// 删除表BBInHosDoctorGroupInfo中的一条或多条记录
		/// </summary>
		/// <param name="EntityData"></param>
		/// <returns></returns>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				DoctorGroupMgrDataRules rule = new DoctorGroupMgrDataRules();
				rule.deleteEntity( entityData);
			}
			catch(System.Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	
	
		/// <summary>
		/// 根据主键查询表BBInHosDoctorGroupInfo中的一条或多条数据
		/// </summary>

		public System.Data.DataSet  FindByPrimaryKey(object strKeyValue)
		{
			// Overloads are chosen by compile-time type, so only arguments statically typed as
			// ArrayList go to the composite-key overload. Everything else comes here.
			try
			{
				DoctorGroupMgrDataRules rule=new DoctorGroupMgrDataRules();
                return rule.FindByPrimaryKey(strKeyValue);
			}
            catch (System.Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据组合主键查询表BBInHosDoctorGroupInfo中的一条或多条数据
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				DoctorGroupMgrDataRules rule=new DoctorGroupMgrDataRules();
                return rule.FindByPrimaryKey(KeyValue);
			}
            catch (System.Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询表BBInHosDoctorGroupInfo中的全部数据
		/// </summary>

		public System.Data.DataSet GetAll()
		{
			try
			{
				DoctorGroupMgrDataRules rule=new DoctorGroupMgrDataRules();
				// The DataSet created here is replaced on the next line, so the caller receives
				// exactly what rule.GetAll returns.
				System.Data.DataSet ds = new System.Data.DataSet();
				ds=rule.GetAll();
				return ds;
			}
			catch(System.Exception e)
			{
                throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 查询表BBInHosDoctorGroupInfo中的全部数据
		/// </summary>

		public System.Data.DataSet GetAll2()
		{
			try
			{
				DoctorGroupMgrDataRules rule=new DoctorGroupMgrDataRules();
				// Uses the same pattern as GetAll: the caller gets the GetAll2 result, not the
				// freshly created DataSet.
				System.Data.DataSet   ds = new System.Data.DataSet();
				ds = rule.GetAll2();
				return ds;
			}
			catch(System.Exception e)
			{
                throw new LogonException(e.Message,e);
			}
		}
	}
}
