/*
 * Gives remote access to office summary data. Each method builds a new OfficeInfusionSumRules
 * inside its own body and forwards to the rules method of the same name, so the facade keeps no
 * state between calls and needs no call order. The region holds the generic entity operations,
 * which take a whole DataSet or a key. The later methods look up summary dates and details by
 * office ID, alone or with a time bound. Every method catches any exception and rethrows it as a
 * LogonException built from the original message, with the original kept as the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Pharmacy;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Pharmacy
{
	public class OfficeInfusionSumFacade : MarshalByRefObject
	{
		public OfficeInfusionSumFacade()
		{
		}
		#region 继承接口
		public void insertEntity(DataSet entityData)
		{
			try
			{
				OfficeInfusionSumRules dictRoles = new OfficeInfusionSumRules();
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
				OfficeInfusionSumRules dictRoles = new OfficeInfusionSumRules();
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
				OfficeInfusionSumRules dictRoles = new OfficeInfusionSumRules();
				dictRoles.deleteEntity(entityData); 
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}

		/// <summary>
		/// FindByPrimaryKey has two overloads, one for a single key object and one for an ArrayList
		/// of key values. C# picks between them by the static type of the argument, so an ArrayList
		/// held in a variable typed object reaches this single-key overload.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				OfficeInfusionSumRules dictRoles = new OfficeInfusionSumRules();
				return dictRoles.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				OfficeInfusionSumRules dictRoles = new OfficeInfusionSumRules();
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
		/// 根据药剂科编码查询最后日结时间
		/// </summary>
		/// <param name="officeId"></param>
		/// <returns></returns>
		public DataSet FindOfficeSumDateTime(string officeId)
		{
			try
			{
				OfficeInfusionSumRules roles =new OfficeInfusionSumRules();
				return roles.FindOfficeSumDateTime(officeId);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}

		/// <summary>
		/// The endTime value is forwarded unchanged and unchecked. An endTime earlier than the date
		/// FindOfficeSumDateTime reports reaches the rules layer as is.
		/// </summary>
		public DataSet FindOfficeSumInfo(string officeId,DateTime endTime)
		{
			try
			{
				OfficeInfusionSumRules roles =new OfficeInfusionSumRules();
				return roles.FindOfficeSumInfo(officeId,endTime);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}

		/// <summary>
		/// 据药剂科编码查询药剂科记账信息
		/// </summary>
		/// <param name="officeId"></param>
		/// <returns></returns>
		public DataSet FindOfficeInfo(string officeId)
		{
			try
			{
				OfficeInfusionSumRules roles =new OfficeInfusionSumRules();
				return roles.FindOfficeInfo(officeId);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}
		/// <summary>
		/// This overload adds a startTime to the office ID and sends both to the matching rules
		/// overload. The one-argument FindOfficeInfo above sends only the ID.
		/// </summary>
		public DataSet FindOfficeInfo(string officeId,DateTime startTime)
		{
			try
			{
				OfficeInfusionSumRules roles =new OfficeInfusionSumRules();
				return roles.FindOfficeInfo(officeId,startTime);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;
				
			}
		}
	}
}
