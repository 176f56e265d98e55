/*
 * Forwards insert, update, delete and primary-key lookups for change records to a
 * LeaveLeechdomChangeRecordRules object. Each method creates its own rules object and makes a
 * single call on it. No state carries between calls, and the calls need no set order. Failures are
 * turned into a LogonException that keeps the original as its inner exception. Deriving from
 * MarshalByRefObject lets a remote caller use the object through a proxy.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Pharmacy;
using EntityData.His.Pharmacy;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// LeaveLeechdomChangeRecordFacade 的摘要说明。
	/// </summary>
	public class LeaveLeechdomChangeRecordFacade : MarshalByRefObject
	{
		/// <summary>
		/// Empty constructor; the class has no fields to set up.
		/// </summary>
		public LeaveLeechdomChangeRecordFacade()
		{
		}
		/// <summary>
		/// 插入一个实体
		/// </summary>

		public void insertEntity(DataSet entityData)
        {
            // The whole create-and-call sequence is inside the try, so a failing constructor is
            // reported in the same way as a failing insert.
            try
            {
                LeaveLeechdomChangeRecordRules rules = new LeaveLeechdomChangeRecordRules();
                //执行业务规则，插入实体数据
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Callers get one exception type, with the original error kept as the inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 更新一个实体
		/// </summary>

		public void updateEntity(DataSet entityData)
        {
            try
            {
                LeaveLeechdomChangeRecordRules rules = new LeaveLeechdomChangeRecordRules();
                //执行业务规则，更新实体数据
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除一个实体
		/// </summary>

		public void deleteEntity(DataSet entityData)
        {
            try
            {
                //执行业务规则，删除实体数据
                LeaveLeechdomChangeRecordRules rules = new LeaveLeechdomChangeRecordRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            }

        }

		/// <summary>
		/// 通过主键进行查找
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
            try
            {
                LeaveLeechdomChangeRecordRules rules = new LeaveLeechdomChangeRecordRules();
                // Lookup by a single key object, returned as the rules layer builds it.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Overload for keys made of several values, passed as an ArrayList without any check.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            try
            {
                LeaveLeechdomChangeRecordRules rules = new LeaveLeechdomChangeRecordRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
