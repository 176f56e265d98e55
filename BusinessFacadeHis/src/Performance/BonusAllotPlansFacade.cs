/*
 * Manages bonus allotment plans by sending each request to a new
 * BusinessRules.His.Performance.BonusAllotPlansRules instance and returning its result unchanged.
 * The facade keeps no state, so its calls can come in any order. Any exception, including one from
 * the rules constructor, is rethrown as a LogonException that carries the original message and the
 * original exception. The class derives from MarshalByRefObject, so remote callers reach it
 * through a proxy.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Performance
{
	/// <summary>
	///   BonusAllotPlanRules 的摘要说明。
	/// </summary>
	public class BonusAllotPlansFacade : MarshalByRefObject
	{
		/// <summary>
		/// No setup is needed, since every method builds its own rules object.
		/// </summary>
		public BonusAllotPlansFacade()
		{
		}
		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The rules type is written with its full namespace because this file has no using
				// directive for it.
				BusinessRules.His.Performance.BonusAllotPlansRules bonusAllotPlan = new BusinessRules.His.Performance.BonusAllotPlansRules();				
				bonusAllotPlan.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// Every exception type is caught, so a LogonException from below ends up wrapped
				// inside another.
				throw (new LogonException(e.Message,e));
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.BonusAllotPlansRules bonusAllotPlan = new BusinessRules.His.Performance.BonusAllotPlansRules();				
				bonusAllotPlan.updateEntity(entityData);
			}
			catch (Exception e)
			{
				throw (new LogonException(e.Message, e));
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.BonusAllotPlansRules bonusAllotPlan = new BusinessRules.His.Performance.BonusAllotPlansRules();				
				bonusAllotPlan.deleteEntity(entityData);
			}
			catch (Exception e)
			{
				throw (new LogonException(e.Message, e));
			}
		}
		
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Performance.BonusAllotPlansRules bonusAllotPlan = new BusinessRules.His.Performance.BonusAllotPlansRules();
				// The static argument type decides the overload: ArrayList-typed values and a
				// literal null go to the next method, and object-typed values come here.
				return (bonusAllotPlan.FindByPrimaryKey(strKeyValue));																				
			}
			catch (Exception e)
			{
				throw (new LogonException(e.Message, e));
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Performance.BonusAllotPlansRules bonusAllotPlan = new BusinessRules.His.Performance.BonusAllotPlansRules();
				return (bonusAllotPlan.FindByPrimaryKey(KeyValue));																				
			}
			catch (Exception e)
			{
				throw (new LogonException(e.Message, e));
			}
		}

		#region 奖金分配方案管理
		/// <summary>
		/// 从奖金分配计划表BonusAllotPlan中删除重复的记录
		/// </summary>
		/// <param name="PlanID">方案号</param>
		public void DeleteBonusAllotPlanInfo(Int32 PlanID)
		{
			try
			{
				BusinessRules.His.Performance.BonusAllotPlansRules bonusAllotPlan = new BusinessRules.His.Performance.BonusAllotPlansRules();				
				// PlanID is passed as a plain int. Which rows count as duplicates is decided by
				// the rules layer, and nothing is returned to confirm how many were removed.
				bonusAllotPlan.DeleteBonusAllotPlanInfo(PlanID);																				
			}
			catch (Exception e)
			{
				throw (new LogonException(e.Message, e));
			}
		}

		/// <summary>
		/// 查询全部奖金分配方案
		/// </summary>
		/// <returns>奖金分配方案列表</returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Performance.BonusAllotPlansRules bonusAllotPlan = new BusinessRules.His.Performance.BonusAllotPlansRules();
				// Takes no filter; the DataSet holding every plan is returned as the rules layer
				// builds it.
				return (bonusAllotPlan.FindAll());
			}
			catch (Exception e)
			{
				throw (new LogonException(e.Message, e));
			}
		}
		#endregion
	}
}
