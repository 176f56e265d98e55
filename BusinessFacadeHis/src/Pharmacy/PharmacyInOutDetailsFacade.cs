/*
 * Gives remote access to pharmacy in/out detail records. Each method creates a fresh
 * PharmacyInOutDetailsRules, hands over its arguments and returns whatever that call returns, so
 * no state is shared between calls. The region covers insert, update, delete and primary-key
 * lookup on whole DataSets. The methods after it query by pharmacy ID, by voucher number, by time
 * range, or by pharmacy and voucher type. Failures from the rules layer come back as a
 * LogonException wrapping the original exception and its message.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Pharmacy;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Pharmacy
{
	public class PharmacyInOutDetailsFacade :MarshalByRefObject
	{
		public PharmacyInOutDetailsFacade()
		{
		}
		#region 继承接口
		/// <summary>
		/// The DataSet is passed on without any validation or copying here, so its rows and row
		/// states are exactly what the caller sent.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				PharmacyInOutDetailsRules dictRoles = new PharmacyInOutDetailsRules();
				dictRoles.insertEntity(entityData); 
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
 
		public void updateEntity(DataSet entityData)
		{
			try
			{
				PharmacyInOutDetailsRules dictRoles = new PharmacyInOutDetailsRules();
				dictRoles.updateEntity(entityData); 
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				PharmacyInOutDetailsRules dictRoles = new PharmacyInOutDetailsRules();
				dictRoles.deleteEntity(entityData); 
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				PharmacyInOutDetailsRules dictRoles = new PharmacyInOutDetailsRules();
				return dictRoles.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
			}
		}
		/// <summary>
		/// The list overload forwards the whole ArrayList, so the number and order of key values
		/// must match what the rules overload expects. Nothing is checked at this level.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				PharmacyInOutDetailsRules dictRoles = new PharmacyInOutDetailsRules();
				return dictRoles.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
			}
		}
		#endregion
		/// <summary>
		/// 根据药剂科编码查询药剂科记账信息
		/// </summary>
		/// <param name="PharmacyID"></param>
		/// <returns></returns>
		public DataSet FindByPharmacyID(string PharmacyID)
		{
			try
			{
				PharmacyInOutDetailsRules roles =new PharmacyInOutDetailsRules();
				return roles.FindByPharmacyID(PharmacyID);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		/// <summary>
		/// 根据出入库单号获取药剂科记账信息
		/// </summary>
		/// <param name="LeechdomNO"></param>
		/// <returns></returns>
		public DataSet FindByLeechdomNO(string LeechdomNO)
		{
			try
			{
				PharmacyInOutDetailsRules roles =new PharmacyInOutDetailsRules();
				return roles.FindByLeechdomNO(LeechdomNO);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}
		/// <summary>
		/// 根据时间查询药房记账单信息
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public DataSet FindPharmacyInoutdetailsMoney(DateTime startTime,DateTime endTime)
		{
			try
			{
				// startTime and endTime go through unchanged, and no check that startTime comes
				// before endTime is made in this facade.
				PharmacyInOutDetailsRules roles =new PharmacyInOutDetailsRules();
				return roles.FindPharmacyInoutdetailsMoney(startTime,endTime);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}
		/// <summary>
		/// 获得药药库从上次日结后到现在时间的每个药品的量
		/// </summary>
		/// <param name="pharmacyID"></param>
		/// <param name="voucherType"></param>
		/// <returns></returns>
		public DataSet FindEndTime(string pharmacyID,string voucherType)
		{
			try
			{
				// Both string arguments are forwarded without trimming or null checks, so an empty
				// voucherType reaches the rules query as an empty string.
				PharmacyInOutDetailsRules roles =new PharmacyInOutDetailsRules();
				return roles.FindEndTime(pharmacyID,voucherType);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
	}
}
