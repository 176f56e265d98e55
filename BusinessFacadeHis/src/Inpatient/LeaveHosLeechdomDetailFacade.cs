/*
 * Passes DataSet records and queries through to LeaveHosLeechdomDetailRules: inserts, updates,
 * deletes, key lookups, a full listing, a lookup by in-hospital ID and two date-range material
 * queries. Each method creates a new rules object, so calls share no state and their order does
 * not matter. Every failure reaches the caller as a LogonException that carries the original
 * message and keeps the original exception as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Summary description for LeaveHosLeechdomDetailFacade.
	/// </summary>
	public class LeaveHosLeechdomDetailFacade : MarshalByRefObject
	{
		public LeaveHosLeechdomDetailFacade()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				rules.insertEntity(entityData);
			} 
			catch (Exception ex)
			{		
				throw new LogonException(ex.Message, ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				rules.updateEntity(entityData);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				rules.deleteEntity(entityData);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				return rules.FindByPrimaryKey(strKeyValue);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				// The ArrayList is passed on unchanged, and the rules class decides how its items
				// map to key values.
				return rules.FindByPrimaryKey(KeyValue);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindAll()
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				// The DataSet returned is the one the rules layer builds, and nothing here trims
				// or sorts it.
				return rules.FindAll();
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据病人住院流水号获取病人退医嘱之前，所有使用的材料明细
		/// </summary>
		public DataSet FindByInHosID(string strInHosID)
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				// The ID string is passed on without a null or empty check, so the rules layer
				// decides how such input is handled.
				return rules.FindByInHosID(strInHosID);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据一段时间范围获取相关材料的统计情况
		/// </summary>
		public DataSet FindHLLMaterialsUse(DateTime startDate , DateTime endDate)
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				// Both dates are passed unchanged, so the rules class decides whether the end date
				// is included and what happens when startDate is later than endDate.
				return rules.FindHLLMaterialsUse(startDate , endDate);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据病区以及一段时间获取材料的使用情况
		/// </summary>
		public DataSet FindHLLMaterialsUse(string OfficeID , DateTime startDate , DateTime endDate)
		{
			try
			{
				LeaveHosLeechdomDetailRules rules = new LeaveHosLeechdomDetailRules();
				// This works like the two-date overload, but OfficeID is passed on ahead of the
				// dates as an extra argument.
				return rules.FindHLLMaterialsUse(OfficeID , startDate , endDate);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

	}
}
