/*
 * Gives callers the hang-account operations through a MarshalByRefObject, so a caller in another
 * application domain works through a proxy while each call runs where the object lives. Each
 * method builds a new DetailAccountHangRules, forwards its arguments unchanged and returns
 * whatever the rules object returns. The class keeps no fields, so calls share no state and need
 * no set order. Any exception, whether from the constructor or from the call, is rethrown as
 * LogonException with the same message and the source exception as InnerException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Clinic;
namespace BusinessFacade.His.Clinic
{
	/// <summary>
	/// DetailAccountHangFacade 的摘要说明。
	/// </summary>
	public class DetailAccountHangFacade : MarshalByRefObject
	{
		/// <summary>
		/// Takes no arguments and sets nothing, since none of the methods keep state between calls.
		/// </summary>
		public DetailAccountHangFacade()
		{
		}
		
		#region 增删改
		/// <summary>
		/// 统一挂帐
		/// </summary>
		public void InsertHang(DataSet detailAccountData, DataSet ecipeMedicineData, DataSet PatientData, ref string hangId)
		{
			try
			{
				// hangId is handed on by reference, so any value DetailAccountHangRules writes
				// into it reaches the caller; the facade itself neither reads nor sets it.
				DetailAccountHangRules r = new DetailAccountHangRules();
				r.InsertHang(detailAccountData, ecipeMedicineData, PatientData, ref hangId);
			}
			catch(Exception ex)
			{
				// Keeping the original as InnerException preserves its type and stack trace, even
				// though the caller always sees LogonException at the top level.
				throw new LogonException(ex.Message, ex);
			}			  
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="entityData">entityData</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				DetailAccountHangRules r = new DetailAccountHangRules();
				r.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除一个记录
		/// </summary>
		/// <param name="entityData">entityData</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				DetailAccountHangRules r = new DetailAccountHangRules();
				r.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
		#region 查询方法
		/// <summary>
		/// 根据主键查找用户表
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				DetailAccountHangRules r = new DetailAccountHangRules();
				return r.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据联合主盯查找用户表
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				// The argument's static type picks the overload at compile time: an ArrayList
				// variable reaches this one, but the same list held in an object variable goes to
				// the single-key FindByPrimaryKey.
				DetailAccountHangRules r = new DetailAccountHangRules();
				return r.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据挂帐单号，查询出完整的费用明细数据集合
		/// </summary>
		public DataSet SetFullDetailAccountData(string hangId)
		{
			try
			{
				DetailAccountHangRules r = new DetailAccountHangRules();
				return r.SetFullDetailAccountData(hangId);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 统计所选时间段内的挂帐费用信息和个人报销费用信息
		/// </summary>
		public DataSet FreeOfChargeStatic(DateTime startDate,DateTime endDate)
		{
			try
			{
				DetailAccountHangRules r = new DetailAccountHangRules();
				// startDate and endDate are forwarded in the given order, with no check here that
				// the start comes before the end.
				return r.FreeOfChargeStatic( startDate, endDate);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

		}

		/// <summary>
		/// 查询所选时间段内的挂帐人明细信息
		/// </summary>
		public DataSet HangInfoQuary(DateTime startDate,DateTime endDate)
		{
			try
			{
				DetailAccountHangRules r = new DetailAccountHangRules();
				return r.HangInfoQuary(startDate,endDate);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询所选时间段内的挂帐费用明细信息 
		/// </summary>
		public DataSet FreeChargeQuary()
		{
			try
			{
				// This method takes no parameters, so DetailAccountHangRules alone decides which
				// rows come back.
				DetailAccountHangRules r = new DetailAccountHangRules();
				return r.FreeChargeQuary();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询所选时间段内的挂帐费用统计信息 
		/// </summary>
		public DataSet FreeChargeSumQuary()
		{
			try
			{
				DetailAccountHangRules r = new DetailAccountHangRules();
				return r.FreeChargeSumQuary();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 把挂帐医生的未转账费用进行挂账转账
		/// </summary>
		public DataSet FreeTransferCharge(string OperatorID)
		{
			try
			{
				DetailAccountHangRules r = new DetailAccountHangRules();
				// OperatorID is not checked here, so a null or empty value reaches
				// DetailAccountHangRules as is, and the resulting DataSet is returned without
				// change.
				return r.FreeTransferCharge(OperatorID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion
	}
}
