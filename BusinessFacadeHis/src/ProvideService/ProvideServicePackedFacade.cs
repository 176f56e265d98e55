/*
 * Wraps ProvideServicePackedRules for inserting, updating, looking up and listing packed service
 * packages, and for setting a package's stop flag. Each call creates a new rules object and
 * rethrows any failure as a LogonException around the original exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityData.His.ProvideService;
using BusinessRules.His;
using BusinessRules.His.ProvideService;

namespace BusinessFacade.His.ProvideService
{						
	public class ProvideServicePackedFacade: MarshalByRefObject
	{
		public ProvideServicePackedFacade()
		{}

		public void insertEntity(DataSet entityData)
		{
			try
			{   
				ProvideServicePackedRules rules = new ProvideServicePackedRules();  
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
				ProvideServicePackedRules rules = new ProvideServicePackedRules();
				rules.updateEntity(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
	
		}

		public void deleteEntity(DataSet entityData)
		{
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				ProvideServicePackedRules rules = new ProvideServicePackedRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		public DataSet FindAllInfo()
		{
			try
			{
				ProvideServicePackedRules rules = new ProvideServicePackedRules();
				return rules.FindAllInfo();
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// The single search value goes to the rules layer unchanged; this method does not trim it
		/// or check it for null or empty.
		/// </summary>
		public DataSet FindPackageInfo(string value)
		{
			try
			{
				ProvideServicePackedRules rules = new ProvideServicePackedRules();
				return rules.FindPackageInfo(value);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// packageID arrives as a string and stopFlag as an int, and both are passed on unchanged;
		/// this method checks neither value.
		/// </summary>
		public void updateStopFlag(string packageID,int stopFlag)
		{
			try
			{
				ProvideServicePackedRules rules = new ProvideServicePackedRules();
				rules.updateStopFlag(packageID, stopFlag);
                return ;
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
	}
}
