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
		/// Remoting facade for the report tables; it keeps no state between calls.
		/// </summary>
		public FixedDataTableFacade()
		{
		}
		/// <summary>
		/// 插入一个实体
		/// </summary>

		public void insertEntity(DataSet entityData)
        {
            // Failures are rethrown as LogonException with the original exception as inner
            // exception.
            try
            {
                FixedDataTableRules accessdata = new FixedDataTableRules();
                //执行业务规则，插入实体数据
                accessdata.insertEntity(entityData);
            }
            catch (Exception ex)
            {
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
                FixedDataTableRules accessdata = new FixedDataTableRules();
                //执行业务规则，更新实体数据
                accessdata.updateEntity(entityData);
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
            // The rules object is created inside the try so its construction errors are wrapped
            // too.
            try
            {
                //执行业务规则，删除实体数据
                FixedDataTableRules accessdata = new FixedDataTableRules();
                accessdata.deleteEntity(entityData);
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
                FixedDataTableRules accessdata = new FixedDataTableRules();
                return accessdata.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Lookup by a composite key given as a list of values.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            try
            {
                FixedDataTableRules accessdata = new FixedDataTableRules();
                return accessdata.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
