/*
 * Passes requests about the records handled by TendRecordRules from callers to that rules class
 * and hands its results back as they are. Besides the DataSet insert, update and delete and the
 * key lookups, it offers queries by office, by inpatient number with a date or with admission
 * counts, in-and-out lookups, and a weight lookup that returns a string. Each method builds its
 * own TendRecordRules, makes a single call and drops it, so the facade holds no state and calls
 * need no particular order. Any exception from below is rethrown as a LogonException that carries
 * the original message and keeps the original as its inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework;
using System.Data;
using System.Collections ;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// 介绍：病人生命体征记录
	/// 说明：该文件由系统生成
	/// 时间：不详
	/// </summary>
	public class TendRecordFacade : MarshalByRefObject
	{
		#region  构造函数  
		public TendRecordFacade() 
		{
		}	
		#endregion
		#region Add
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				rule.insertEntity(entityData);
			}
			catch (System.Exception e)
			{
                // Keeping the original as the inner exception leaves its stack trace available to
                // any caller that unwraps the LogonException.
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region Update
		public void updateEntity(System.Data.DataSet entityData)
		{	
			try
			{
				TendRecordRules rule= new TendRecordRules();
				rule.updateEntity(entityData);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region Delete
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				rule.deleteEntity(entityData);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region Get

		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion
	

		#region  用户自定义部分   		
		/// <summary>
		/// InHosOffice is forwarded as a plain string, and the facade does no check for null or
		/// empty before the rules call.
		/// </summary>
		public System.Data.DataSet FindOfficePatient(string InHosOffice)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				return rule.FindOfficePatient(InHosOffice);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// TendDate and isInHos go to the rules layer untouched, and which rows they select is
		/// decided there.
		/// </summary>
		public System.Data.DataSet FindTendInfoByInHosIdTendDate(string inHosId,System.DateTime TendDate,bool isInHos)
		{
			try
			{
				TendRecordRules rule = new TendRecordRules();
				return rule.FindTendInfoByInHosIdTendDate(inHosId,TendDate,isInHos);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		
		/// <summary>
		/// An int admission count picks one stay, while the string[] overload below lets a caller
		/// ask for several stays of the same patient in one call.
		/// </summary>
		public System.Data.DataSet FindTendInfoByInHosId(string inHosId,int currentInHosMark)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				return rule.FindTendInfoByInHosId(inHosId,currentInHosMark);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public System.Data.DataSet FindTendInfoByInHosId(string inHosId,string[] currentInHosMark)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				return rule.FindTendInfoByInHosId(inHosId,currentInHosMark);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// The _InOut variants take only a patient or an office, with no admission count or date to
		/// narrow them.
		/// </summary>
		public System.Data.DataSet FindTendInfoByInHosId_InOut(string inHosId)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				return rule.FindTendInfoByInHosId_InOut(inHosId);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public System.Data.DataSet FindTendInfoByOffice_InOut(string OfficeID)
		{
			try
			{
				TendRecordRules rule=new TendRecordRules();
				return rule.FindTendInfoByOffice_InOut(OfficeID);
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// The argument named avoirdupois is handed on as the lookup key, and the weight comes back
		/// as a string, so a caller that needs a number has to convert it.
		/// </summary>
		public string FindWeightByInhosid(string avoirdupois) 
		{
			try 
			{
				TendRecordRules rule=new TendRecordRules();
				return rule.FindWeightByInhosid( avoirdupois);
			}
			catch (System.Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		#endregion

	}
}
