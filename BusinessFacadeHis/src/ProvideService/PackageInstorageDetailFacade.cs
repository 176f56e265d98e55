/*
 * Forwards inserts and primary-key lookups for package in-storage detail data to
 * PackageInstorageDetailRules. It creates a new rules object for each call and rethrows any
 * failure as a LogonException that carries the original message and exception.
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
	/// <summary>
	/// Because it derives from MarshalByRefObject, callers in another application domain reach this
	/// facade through a proxy rather than a copy.
	/// </summary>
	public class PackageInstorageDetailFacade: MarshalByRefObject
	{
		public PackageInstorageDetailFacade()
		{}

		public void insertEntity(DataSet entityData)
		{
			try
			{	
				PackageInstorageDetailRules rules = new PackageInstorageDetailRules();  
				rules.insertEntity(entityData); 
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}	 
	
		}

		public void updateEntity(DataSet entityData)
		{	
		}
		public void deleteEntity(DataSet entityData)
		{
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				PackageInstorageDetailRules rules = new PackageInstorageDetailRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
	}
}
