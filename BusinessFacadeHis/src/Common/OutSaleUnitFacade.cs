/*
 * Wraps OutSaleUnitRules for remote callers. Each method creates a new rules object per call,
 * forwards its arguments unchanged and returns whatever DataSet the rules build, so the facade
 * holds no state and its methods can be called in any order. Deriving from MarshalByRefObject lets
 * remoting clients call it through a proxy. Failures from the rules surface only as
 * LogonException, whose message copies the original and whose inner exception is the original.
 */
using System;
using System.Collections;
using System.Data;

using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
	/// <summary>
	/// OutSaleUnitFacade 的摘要说明。
	/// </summary>
	public class OutSaleUnitFacade:MarshalByRefObject
	{
		public OutSaleUnitFacade()
		{
		}
		#region 插入用
		public void insertEntity(DataSet entityData)
		{
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				entityOpblRule.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// A LogonException thrown by the rules is wrapped again here too, so callers may
				// need to walk more than one InnerException level.
				throw new LogonException(e.Message,e); 
			}

		}
		#endregion
		#region 修改用
		public void updateEntity(  DataSet  entityData)
		{
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				entityOpblRule.updateEntity(entityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}

		}
		#endregion 
		#region 删除用
		public void deleteEntity(DataSet entityData) 
		{
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				entityOpblRule.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}

		}
		#endregion 
		#region Find
		/// <summary>
		/// 根据主键查找对应的数据集
		/// </summary>
		/// <param name="strKeyValue">主键对象</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				return entityOpblRule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}

		}
		/// <summary>
		/// 根据主键查找对应的数据集
		/// </summary>
		/// <param name="KeyValue">主键对象</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{

			// This overload is chosen when the key is passed as an ArrayList, because the more
			// specific parameter type wins over the Object overload.
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				return entityOpblRule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}

		}
		#endregion Find
		#region 查找所用信息
		public DataSet FindAllInfo() 
		{
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				return entityOpblRule.FindAllInfo();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}
		}
		#endregion
		#region 查找计量
		/// <summary>
		/// The facade does not check outSaleUnitId; null or empty values reach OutSaleUnitRules as
		/// given.
		/// </summary>
		public DataSet FindOutSaleUnit(string outSaleUnitId)
		{
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				return entityOpblRule.FindOutSaleUnit(outSaleUnitId);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}
		}
		#endregion
		#region 统计发药单位列表信息
		/// <summary>
		/// 统计药品发药单位列表信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindMaterialOutSaleUnit()
		{
			// Unlike FindAllByOfficeID in the office facade, the result here keeps whatever
			// RemotingFormat the rules gave it.
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				return entityOpblRule.FindMaterialOutSaleUnit();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}
		}
		#endregion
		#region 统计药品计量单位列表信息
		/// <summary>
		/// 统计药品计量单位列表信息
		/// </summary>
		/// <returns></returns>
		public DataSet FindMaterialUnit()
		{
			try
			{
				OutSaleUnitRules entityOpblRule = new OutSaleUnitRules();
				return entityOpblRule.FindMaterialUnit();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}
		}
		#endregion
	}
}
