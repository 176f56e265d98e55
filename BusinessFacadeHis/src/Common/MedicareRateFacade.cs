/*
 * Gives callers insert, update, delete and lookup operations on medicare rate DataSets. Each
 * method creates a new MedicareRateRules object, passes its argument straight through and returns
 * that object's result unchanged. No state is kept between calls, so they can come in any order.
 * Any exception from below is rethrown as a LogonException built from the original message and the
 * original exception.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.ExceptionManagement;
using BusinessFacade.His;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Deriving from MarshalByRefObject means calls from another application domain go through a
	/// proxy and run in the domain that created this object.
	/// </summary>
	public class MedicareRateFacade :System.MarshalByRefObject					
	{
		public MedicareRateFacade()
		{
		}

		/// <summary>
		/// 添加一个实体.  
		/// </summary>
		/// <param name="entityData">添加操作实体的数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				MedicareRateRules rule = new MedicareRateRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// The caller sees only LogonException from this class, whatever the rules layer
				// threw, and the original exception is handed over as the second argument.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新一个实体.  
		/// </summary>
		/// <param name="entityData">更新操作实体的数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				MedicareRateRules rule = new MedicareRateRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 删除一个实体.  
		/// </summary>
		/// <param name="entityData">删除操作实体的数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				MedicareRateRules rule = new MedicareRateRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按主键获取数据.  
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>返回一个实体数据集</returns>
		public DataSet FindByPrimaryKey(Object  strKeyValue)
		{
			try
			{
				MedicareRateRules rule = new MedicareRateRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 按主键获取数据.  
		/// </summary>
		/// <param name="KeyValue">主键值列表</param>
		/// <returns>返回一个实体数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				MedicareRateRules rule = new MedicareRateRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Unlike FindByPrimaryKey, this lookup takes a string and hands it to the rules object
		/// without checking it.
		/// </summary>
		public DataSet GetByRebateID(string  RebateID)
		{
			try
			{
				MedicareRateRules rule = new MedicareRateRules();
				return rule.GetByRebateID(RebateID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取所有数据.  
		/// </summary>
		/// <returns>返回一个实体数据集</returns>
		public DataSet FindAll()
		{
			try
			{
				MedicareRateRules rule = new MedicareRateRules();
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
