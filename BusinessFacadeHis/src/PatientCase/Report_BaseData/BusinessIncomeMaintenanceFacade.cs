/*
 * Forwards DataSet-based insert, update, delete and key-lookup operations for business-income
 * settings to BusinessIncomeMaintenanceRules. It also forwards one query for first-level items.
 * Each call builds its own rules object, and no state is kept between calls. The five record
 * operations rethrow any failure as LogonException with the original kept as InnerException, while
 * the item query lets exceptions pass through unchanged. The class derives from MarshalByRefObject
 * so it can be reached across an application-domain boundary by reference.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.Report_BaseData;
using EntityData.His.PatientCase.Report_BaseData;

namespace BusinessFacade.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// 用于收入业务参数设置的操作逻辑接口实现
	/// </summary>
	/// <class>BusinessFacade.His.PatientCase.Report_BaseData.BusinessIncomeMaintenanceFacade</class>
	/// <date>2008-03-06</date>
	public class BusinessIncomeMaintenanceFacade: MarshalByRefObject
	{
        /// <summary>
        /// The constructor does nothing; every rules object is created inside the method that uses
        /// it.
        /// </summary>
        public BusinessIncomeMaintenanceFacade()
		{
		}

		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <function>insertEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessIncomeMaintenanceRules businessIncomeMaintenanceRules = new BusinessIncomeMaintenanceRules();
				businessIncomeMaintenanceRules.insertEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <function>updateEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessIncomeMaintenanceRules businessIncomeMaintenanceRules = new BusinessIncomeMaintenanceRules();
				businessIncomeMaintenanceRules.updateEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <function>deleteEntity</function>
		/// <param name="entityData">记录数据集</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessIncomeMaintenanceRules businessIncomeMaintenanceRules = new BusinessIncomeMaintenanceRules();
				businessIncomeMaintenanceRules.deleteEntity(entityData);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 根据主键值查询记录
		/// </summary>
		/// <function>FindByPrimaryKey</function>
		/// <param name="strKeyValue">主键数据</param>
		/// <returns>记录数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessIncomeMaintenanceRules businessIncomeMaintenanceRules = new BusinessIncomeMaintenanceRules();
                // A single key passed as object; an argument whose static type is ArrayList picks
                // the overload below instead.
                return businessIncomeMaintenanceRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
		}
		/// <summary>
		/// 重载FindByPrimaryKey方法
		/// </summary>
		/// <function>FindByPrimaryKey</function>
		/// <param name="KeyValue">多个主键值</param>
		/// <returns>记录数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessIncomeMaintenanceRules businessIncomeMaintenanceRules = new BusinessIncomeMaintenanceRules();
                // Multi-key lookup; the ArrayList goes to the rules layer unchanged, and its
                // element order and count are not checked here.
                return businessIncomeMaintenanceRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exceptionThrown)
			{
				throw new LogonException(exceptionThrown.Message, exceptionThrown);
			}
        }
        /// <summary>
        /// 查询所有层一指标信息
        /// </summary>
        public DataSet FindALLFirstPageItemsFacade()
        {
            // Calls the rules method named with a Rules suffix, and has no try/catch, so
            // exceptions here keep their original type rather than becoming LogonException.
            BusinessIncomeMaintenanceRules bBusinessIncomeMaintenanceRules = new BusinessIncomeMaintenanceRules();
            return bBusinessIncomeMaintenanceRules.FindALLFirstPageItemsRules();
        }
	}
}
