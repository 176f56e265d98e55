/*
 * Exposes package list storage operations by handing each call straight to a newly created
 * PackageListStorageRules: insert, update, delete, key lookups, a full listing and office-filtered
 * queries. The facade holds no fields, so its methods can be called in any order and nothing
 * carries over between calls. Every public method turns an exception from the rules layer into a
 * LogonException that keeps the original message and holds the caught exception as its inner
 * cause.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityData.His.ProvideService;
using BusinessRules.His;
using BusinessRules.His.ProvideService;

namespace BusinessFacade.His.ProvideService
{						
	/// <summary>
	/// As a MarshalByRefObject, this class can be used remotely through a proxy, so each call runs
	/// where the facade object lives.
	/// </summary>
	public class PackageListStorageFacade: MarshalByRefObject
	{
		public PackageListStorageFacade()
		{}

		public void insertEntity(DataSet entityData)
		{
			try
			{   
				PackageListStorageRules rules = new PackageListStorageRules();  
				rules.insertEntity(entityData); 
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}	 
	
		}

		public void updateEntity(DataSet entityData)
		{	
			try
			{
				PackageListStorageRules rules = new PackageListStorageRules();
				rules.updateEntity(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
	
		}
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				PackageListStorageRules rules = new PackageListStorageRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// C# overload resolution picks this overload for any argument not statically typed as
		/// ArrayList, including an ArrayList held in an object variable.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				PackageListStorageRules rules = new PackageListStorageRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// Takes several key values at once in an ArrayList; how they combine into one lookup is
		/// decided inside PackageListStorageRules.FindByPrimaryKey.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				PackageListStorageRules rules = new PackageListStorageRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		public DataSet FindAll()
		{
			try
			{
				PackageListStorageRules rules = new PackageListStorageRules();
				return rules.FindAll();
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// Unlike deleteEntity, which takes a whole DataSet, this deletes by a single key value and
		/// returns nothing.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				PackageListStorageRules rules = new PackageListStorageRules();
				rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}

		}

		public DataSet FindPackageInfo(string officeId, string strValue, string belongOfficeId)
		{
			try
			{
				PackageListStorageRules rules = new PackageListStorageRules();
				return rules.FindPackageInfo(officeId, strValue, belongOfficeId);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
        /// <summary>
        /// This overload filters by officeID only; the three-argument overload below also forwards
        /// packageID and belongOfficeID unchanged.
        /// </summary>
        public DataSet FindListStorageInfo(string officeID)
        {
            try
            {
                PackageListStorageRules rules = new PackageListStorageRules();
                return rules.FindListStorageInfo(officeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        public DataSet FindListStorageInfo(string officeID,int packageID, string belongOfficeID)
        {
            try
            {
                PackageListStorageRules rules = new PackageListStorageRules();
                return rules.FindListStorageInfo(officeID,packageID,belongOfficeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

    }
}
