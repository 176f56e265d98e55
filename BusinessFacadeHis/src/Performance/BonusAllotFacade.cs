/*
 * Passes bonus-allotment operations through to BonusAllotRules as a remotable facade. Each public
 * method builds a new BonusAllotRules, hands it the arguments unchanged and returns whatever it
 * returns. Nothing is kept between calls, so methods can run in any order and no two calls share
 * state. Every exception from the rules layer, whatever its type, is caught and thrown again as a
 * LogonException that carries the original message and keeps the original exception as its inner
 * exception. Because the class derives from MarshalByRefObject, remoting clients can call it by
 * reference across application-domain boundaries.
 */
using System;
using System.Collections;
using System.Data;

using BusinessRules.His.Performance;
using Sylatro.ExceptionManagement;
using SystemFramework;

namespace BusinessFacade.His.Performance
{
	/// <summary>
	/// 功能说明: His-绩效分配外观类
	/// </summary>
	public class BonusAllotFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// 构造函数。
		/// </summary>
		public BonusAllotFacade(){}
	
		/// <summary>
		/// The DataSet is handed over as is. Any checking or writing happens in the rules layer,
		/// and a failure there reaches the caller only as a LogonException.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// A new rules object on every call means no connection or cached data carries over
				// from an earlier call.
				BonusAllotRules bonusAllot = new BonusAllotRules();
				bonusAllot.insertEntity(entityData);
			}
			catch(Exception exc)
			{ 
				// The real cause stays reachable through InnerException, so callers must unwrap
				// it. A LogonException raised below is wrapped again inside a new one.
				throw new LogonException(exc.Message, exc);
			}
		}


		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				bonusAllot.updateEntity(entityData);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				bonusAllot.deleteEntity(entityData);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}	
		}

		public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				return bonusAllot.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				// The cast to object makes overload resolution pick the rules' object-taking
				// FindByPrimaryKey. The whole list is therefore passed as a single key value, not
				// to any ArrayList-specific overload.
				return bonusAllot.FindByPrimaryKey((object)KeyValue);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		#region 获取-HIS中已登记的，已分配未提交的绩效分配单号，并检测该月份是否已有已经分配未提交的绩效单（True-有；False-无）
		/// <summary>
		/// 获取-HIS中已登记的，已分配未提交的绩效分配单号，并检测该月份是否已有已经分配未提交的绩效单（True-有；False-无）
		/// </summary>
		/// <param name="FormsID">FormsID（3-医师；4-科室；）</param>
		/// <param name="BgMonth">当前月份</param>
		public bool FindBonusAllotInfo_SH(int FormsID, string BgMonth)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				// The boolean comes straight from the rules layer. A failure there surfaces as a
				// LogonException, never as a false result.
				return bonusAllot.FindBonusAllotInfo_SH(FormsID,BgMonth);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region 获取-HIS中已建的绩效单表头数据（根据User获取当前操作员的已分配未提交绩效单）
		public DataSet BuildBonusAllotInfo(int FormsID, string BonusObject, int ObjectType)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				// FormsID, BonusObject and ObjectType are forwarded untouched. Which header rows
				// they select is decided entirely by the rules' query.
				return bonusAllot.BuildBonusAllotInfo(FormsID,BonusObject,ObjectType);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
		
		#region 获取-HIS中已登记的，已分配提交的绩效分配单信息（根据操作员ID）
		/// <summary>
		/// 获取-HIS中已登记的，已分配已提交的绩效分配单信息
		/// </summary>
		public DataSet FindBonusAllotInfoByOperatorID(string OperatorID)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				return bonusAllot.FindBonusAllotInfoByOperatorID(OperatorID);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region 获取-HIS中已登记的，已分配提交的绩效分配单信息（根据科室ID）
		/// <summary>
		/// 获取-HIS中已登记的，已分配已提交的绩效分配单信息
		/// </summary>
		public DataSet FindBonusAllotInfoByOfficeID(string OfficeID)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				return bonusAllot.FindBonusAllotInfoByOfficeID(OfficeID);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

		#region 根据BonusID获取HIS中绩效分配单表体数据
		/// <summary>
		/// 获取-HIS中绩效分配单的表体数据
		/// </summary>
		public DataSet FindBonusAllotDataByBonusID(string BonusID)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				return bonusAllot.FindBonusAllotDataByBonusID(BonusID);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion
	
		#region 根据BonusID，设置HIS绩效单提交人及其姓名、提交时间（单据确认时调用）
		/// <summary>
		/// 根据BonusID，设置HIS绩效单提交人及其姓名、提交时间（单据确认时调用）
		/// </summary>
		public void UpdateBonusAllotCommitInfo(string BonusID, string Person, string OperateState)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				// This returns nothing, so a caller learns that the commit update failed only from
				// the LogonException thrown below.
				bonusAllot.UpdateBonusAllotCommitInfo(BonusID,Person,OperateState);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			} 
		}
		#endregion

		#region 自动计算绩效分配单中的各行显示数据指标
		public ArrayList AutoCalcBonusAllot(int FormsID, int HeadID, DateTime StartTime ,DateTime EndTime, string OperatorID, int ExpID)
		{
			try
			{
				BonusAllotRules bonusAllot = new BonusAllotRules();
				// The whole calculation for the period and IDs runs in the rules layer. The
				// ArrayList it builds is returned without change.
				return bonusAllot.AutoCalcBonusAllot(FormsID,HeadID,StartTime,EndTime,OperatorID,ExpID);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		#endregion

	}
}
