/*
 * Forwards clinic-pharmacy daily sales settlement calls to ClinicPharmacyDaySaleStatRules. Each
 * call creates a new rules object and returns its result unchanged. The facade keeps no state: it
 * places no order on the query, summary and mark-update calls, so any sequencing between reading
 * unsettled records and marking them is up to the caller. Every exception is thrown again as a
 * LogonException with the original as its inner exception. MarshalByRefObject lets remoting
 * clients use the facade by reference.
 */
using System;
using System.Collections;
using System.Data;


using Sylatro.ExceptionManagement;
using SystemFramework;
using BusinessRules.His.Pharmacy;

namespace BusinessFacade.His.Pharmacy
{
	/// <summary>
	/// 功能说明: 门诊发药窗口售药统计日结外观类
	/// </summary>
	public class ClinicPharmacyDaySaleStatFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// 构造函数。
		/// </summary>
		public ClinicPharmacyDaySaleStatFacade(){}

		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				clinicPharmacyDaySaleStat.insertEntity(entityData);
			}
			catch(Exception exc)
			{ 
				// Wrapping keeps the original exception as InnerException. Even a LogonException
				// from the rules layer is wrapped once more.
				throw new LogonException(exc.Message, exc);
			}
		}


		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				clinicPharmacyDaySaleStat.updateEntity(entityData);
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
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				clinicPharmacyDaySaleStat.deleteEntity(entityData);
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
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				return clinicPharmacyDaySaleStat.FindByPrimaryKey(strKeyValue);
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
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				// No cast is applied here, so the ArrayList binds to the most specific rules
				// overload that accepts an ArrayList, which may not be the object overload.
				return clinicPharmacyDaySaleStat.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		//根据药房科室，操作员获取本次日销售结帐信息
		public System.Data.DataSet FindAccountInfo(string pharmacyId,string operatorId,string date)
		{
			try
			{
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				// The three FindAccountInfo overloads differ only in signature. Three strings add
				// an operator filter to the pharmacy and date.
				return clinicPharmacyDaySaleStat.FindAccountInfo(pharmacyId,operatorId,date);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}

		//根据药房科室获取本次日销售结帐信息
		public System.Data.DataSet FindAccountInfo(string pharmacyId,string date)
		{
			try
			{
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				return clinicPharmacyDaySaleStat.FindAccountInfo(pharmacyId,date);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		//上一次结帐所有未结帐信息
		public System.Data.DataSet FindAccountInfo(string pharmacyId,string sumDateTime,int sumMark)
		{
			try
			{
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				// An int third argument, as in FindAccountInfo(p, t, 0), binds to this sumMark
				// overload. A string third argument binds to the operator overload instead.
				return clinicPharmacyDaySaleStat.FindAccountInfo(pharmacyId,sumDateTime,sumMark);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		public System.Data.DataSet FindAccountSumInfo(string pharmacyId,string sumDateTime,int sumMark)
		{
			try
			{
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				// This takes the same arguments as the sumMark FindAccountInfo but calls the
				// rules' FindAccountSumInfo.
				return clinicPharmacyDaySaleStat.FindAccountSumInfo(pharmacyId,sumDateTime,sumMark);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}
		}
		/// <summary>
		/// 根据药房和当前日期，更新未结帐记录的结账标记。
		/// </summary>
		public System.Data.DataSet UpdateSumMark(string pharmacyId,string sumDateTime)
		{
			try
			{
				ClinicPharmacyDaySaleStatRules clinicPharmacyDaySaleStat = new ClinicPharmacyDaySaleStatRules();
				// The DataSet from the rules update is passed back unchanged. A failed update
				// raises a LogonException instead of returning.
				return clinicPharmacyDaySaleStat.UpdateSumMark(pharmacyId,sumDateTime);
			}
			catch(Exception exc)
			{ 
				throw new LogonException(exc.Message, exc);
			}

		}

	}
}
