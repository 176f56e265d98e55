/*
 * Passes insert, update, delete and primary-key lookup calls to a FixedDataTableRules object and
 * returns its results unchanged. Each call works with a fresh rules object, so no state carries
 * from one call to the next. Any failure comes back to the caller as a LogonException whose inner
 * exception is the original. The class extends MarshalByRefObject so it can be used by reference
 * across application domain boundaries.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.PatientCase.ReportCommon
{
	/// <summary>
	/// FixedDataTableFacade 的摘要说明。
	/// </summary>
	public class FixedDataTableFacade : MarshalByRefObject
	{
		/// <summary>
		/// Nothing to set up, since no method reads or writes instance fields.
		/// </summary>
		public FixedDataTableFacade()
		{
		}
		/// <summary>
		/// 插入一个实体
		/// </summary>

		public void insertEntity(DataSet entityData)
        {
            // The insert, update and delete methods return nothing, so callers learn of success
            // only by the absence of an exception.
            try
            {
                FixedDataTableRules rules = new FixedDataTableRules();
                //执行业务规则，插入实体数据
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The message is copied and the original exception kept as inner exception, so its
                // details are not lost.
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
                FixedDataTableRules rules = new FixedDataTableRules();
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
                FixedDataTableRules rules = new FixedDataTableRules();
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
                FixedDataTableRules rules = new FixedDataTableRules();
                // Lookup by a single key object; the result is the DataSet built by the rules
                // layer.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Overload for keys made of several values, given as an ArrayList that is passed through
		/// as it stands.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            try
            {
                FixedDataTableRules rules = new FixedDataTableRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
