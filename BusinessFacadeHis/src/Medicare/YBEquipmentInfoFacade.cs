/*
 * Gives remote callers the YBEquipmentInfoRules operations: per-entity insert, update and delete
 * from a DataSet, lookups by one key or a key list, and a parameterless delete. Each call creates
 * a new rules object and converts any failure into a LogonException that keeps the original as its
 * inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// YBEquipmentInfoFacade 的摘要说明。
	/// </summary>
	public class YBEquipmentInfoFacade : MarshalByRefObject
	{
		public YBEquipmentInfoFacade()
		{
		}
        
         #region 方法
		/// <summary>
		/// 插入一条新纪录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.YBEquipmentInfoRules rule = new BusinessRules.His.Medicare.YBEquipmentInfoRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.YBEquipmentInfoRules rule = new BusinessRules.His.Medicare.YBEquipmentInfoRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
         
       
        
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.YBEquipmentInfoRules rule = new BusinessRules.His.Medicare.YBEquipmentInfoRules();
				// This is the DataSet overload. The parameterless deleteEntity below is a separate
				// overload, so which one runs depends only on whether an argument is passed.
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 逐一主键查询
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>包含一条记录的数据集合</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Medicare.YBEquipmentInfoRules rule = new BusinessRules.His.Medicare.YBEquipmentInfoRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 批量主键查询
		/// </summary>
		/// <param name="KeyValue">主键集</param>
		/// <returns>包含N条记录的数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Medicare.YBEquipmentInfoRules rule = new BusinessRules.His.Medicare.YBEquipmentInfoRules();
				// This overload is selected when the argument is statically an ArrayList; an
				// object-typed variable holding a list goes to the single-key overload instead.
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

        /// <summary>
        /// 删除所有仪器信息
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                BusinessRules.His.Medicare.YBEquipmentInfoRules rule = new BusinessRules.His.Medicare.YBEquipmentInfoRules();
                // No key or filter is forwarded, so what gets removed is decided entirely inside
                // YBEquipmentInfoRules.deleteEntity().
                rule.deleteEntity();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
