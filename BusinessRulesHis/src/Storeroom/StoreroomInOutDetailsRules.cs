/*
 * Declares storeroom in/out detail operations as DataSet-based methods, but none of them touches a
 * data source: the write methods return at once and every Find method returns null. Callers
 * therefore receive no DataSet for any period, storeroom, drug number or key, and must check for
 * null before using a result.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Storeroom
{
	/// <summary>
	/// StoreroomInOutDetailsRules 的摘要说明。
	/// </summary>
	public class StoreroomInOutDetailsRules
	{
		public StoreroomInOutDetailsRules()
		{
		}
		public void insertEntity(DataSet entityData)
		{
		}
		public void updateEntity(DataSet entityData)
		{
		}
		public void deleteEntity(DataSet entityData)
		{
		}
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			return null;
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			return null;
		}
		public DataSet FindByStoreroomID(string StoreroomID)
		{
			return null;
		}
		public DataSet FindByLeechdomNO(string LeechdomNO)
		{
			return null;
		}

		/// <summary>
		/// 药品汇总表按账簿统计入出库明细汇总表
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindStoreroomInoutdetailsMoney(DateTime startTime,DateTime endTime) 
		{
			return null;
		}

		/// <summary>
		/// 药品汇总表按账簿统计入出库总明细表
		/// </summary>
		/// <param name="startTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindStoreroomInoutSumMoney(DateTime startTime,DateTime endTime) 
		{
			return null;
		}

		/// <summary>
		/// 查询传入时间段、传入科室、传入帐簿的明细
		/// </summary>
		/// <param name="StartTime">开始时间</param>
		/// <param name="EndTime">结束时间</param>
		/// <returns></returns>
		public DataSet FindLeechdomDetails(string StartTime,string EndTime,int DepType,string DepNO,string LeechdomNO)
		{
			return null;
		}
	}
}
