/*
 * Gives remote access to package count storage records. Each method makes a new
 * PackageCountStorageRules, forwards its arguments and returns that call's result, so no state is
 * shared. The region holds the DataSet-based entity operations, two key lookups, a full listing
 * and a delete by key. Two further queries take an office ID. In every method the caught
 * exception, named saveData even in the read methods, is rethrown as a LogonException with the
 * original message and inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.ProvideService;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ProvideService
{
	public class PackageCountStorageFacade:  MarshalByRefObject
	{
		public PackageCountStorageFacade()
		{
		}
		#region 继承接口
		/// <summary>
		/// The DataSet is handed over unchanged, and no row checks are made before the rules call.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
		   try
		   {
			PackageCountStorageRules rules = new PackageCountStorageRules();
			rules.insertEntity(entityData); 
		   }
		   catch(Exception saveData)
		   {
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
		   }
		}
 
		public void updateEntity(DataSet entityData)
		{
		   try
		   {
			PackageCountStorageRules rules = new PackageCountStorageRules();
			rules.updateEntity(entityData); 
		   }
		   catch(Exception saveData)
		   {
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
		   }
		}

		public void deleteEntity(DataSet entityData)
		{
		   try
		   {
			PackageCountStorageRules rules = new PackageCountStorageRules();
			rules.deleteEntity(entityData); 
		   }
		   catch(Exception saveData)
		   {
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
		   }
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
		   try
		   {
			PackageCountStorageRules rules = new PackageCountStorageRules();
			return rules.FindByPrimaryKey(strKeyValue);
		   }
		   catch(Exception saveData)
		   {
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
		   }
		}
		/// <summary>
		/// The list overload passes all key values at once. Their count and order must match what
		/// the rules overload expects, and nothing checks this here.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				PackageCountStorageRules rules = new PackageCountStorageRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}

		public DataSet FindAll()
		{
		   try
		   {
			PackageCountStorageRules rules = new PackageCountStorageRules();
			return rules.FindAll(); 
		   }
		   catch(Exception saveData)
		   {
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
		   }
		}
		/// <summary>
		/// Deletes by a key value rather than a DataSet. It takes the same kind of key object as
		/// FindByPrimaryKey(object), so a key read from one can be passed to the other.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				PackageCountStorageRules rules = new PackageCountStorageRules();
				rules.DeleteByPrimaryKey(strKeyValue); 
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}
		#endregion
		/// <summary>
		/// 按药剂科ID---获取维护库房的所有库房基本信息
		/// </summary>
		/// <param name="officeID">药剂科ID</param>
		/// <returns>记录集合</returns>
		public DataSet FindByOfficeID(string officeID)
		{
			try
			{
				PackageCountStorageRules rules = new PackageCountStorageRules();
				return rules.FindByOfficeID(officeID); 
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}
		/// <summary>
		/// 按药剂科ID---获取维护库房的所有库房基本信息
		/// </summary>
		/// <param name="officeID">药剂科ID</param>
		/// <returns>记录集合</returns>

		public DataSet FindCountStorageInfo(string officeID)
		{
			try
			{
				// Shares the doc text of FindByOfficeID but calls a different rules method,
				// FindCountStorageInfo, so the two return separate query results for the same
				// officeID.
				PackageCountStorageRules rules = new PackageCountStorageRules();
				return rules.FindCountStorageInfo(officeID); 
			}
			catch(Exception saveData)
			{
				LogonException Fac=new LogonException(saveData.Message,saveData);
				throw Fac;
				
			}
		}

	}
}
