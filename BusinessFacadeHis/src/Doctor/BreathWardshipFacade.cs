using System;
using System.Collections;

using System.Data;

using Sylatro.ExceptionManagement;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	///  Business Facade component for BreathWardshipFacade.
	/// </summary>
	public class BreathWardshipFacade :  System.MarshalByRefObject
	{
		/// <summary>
		/// This facade is reached through MarshalByRefObject proxies and keeps no state. Every call
		/// creates a fresh rules object, so nothing carries over between calls.
		/// </summary>
		public BreathWardshipFacade()
		{
		}
		#region Public Methods

		
		/// <summary>
		/// Creates a new Entity of type BreathWardship with modified Entity Attributes passed in DataSet.
		/// This method will call method in corresponding Business Rule Class.
		/// </summary>
		/// <param name="entityData">DataSet which consists one table containing all 
		///	attributes with modified values of a particular class </param>
		public void insertEntity(DataSet entityData) 
		{
			try
			{
                BreathWardshipRules objRule = new BreathWardshipRules();
				objRule.insertEntity(entityData);
			}
			catch(Exception exp)
			{
				// Every exception is wrapped in LogonException with the same message. The original
				// is kept as InnerException, so callers must look there for the real cause.
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Updates an existing Entity of type BreathWardship with modified Entity Attributes passed in DataSet.
		/// This method will call method in corresponding Business Rule Class.
		/// </summary>
		/// <param name="entityData">DataSet which consists one table containing all 
		///	attributes with modified values of a particular class </param>
		public void updateEntity(DataSet entityData) 
		{
			try
			{
                BreathWardshipRules objRule = new BreathWardshipRules();
                objRule.updateEntity(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// Deletes an existing Entity of type BreathWardship.
		/// This method will call method in corresponding Business Rule Class.
		/// </summary>
		/// <param name="entityData">DataSet which consists one table containing
		/// attribute with old values need to be deleted of a particular class </param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                BreathWardshipRules objRule = new BreathWardshipRules();
                objRule.deleteEntity(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		

		/// <summary>
		/// Load all attributes (fields) of Entity type BreathWardship contents 
		/// with specified Primary Key from database.
		/// This method will call the method in Business Rules Class.
		/// </summary>
		/// <param name="strKeyValue">Primary key</param>
		/// <returns>DataSet which consists all Row & Attributes of the Entity</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			
			try
			{
                BreathWardshipRules objRule = new BreathWardshipRules();
                return objRule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
				
			}
		}

		
		/// <summary>
		/// Load all attributes (fields) of Entity type BreathWardship contents 
		/// with specified Primary Key from database.
		/// This method will call the method in Business Rules Class.
		/// </summary>
		/// <param name="KeyValue">Primary key</param>
		/// <returns>DataSet which consists all Row & Attributes of the Entity</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{

			// The overload is picked from the argument's compile-time type. An ArrayList stored in
			// an object variable is routed to the object overload above.
			try
			{
                BreathWardshipRules objRule = new BreathWardshipRules();
                return objRule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);

			}
		}

		/// <summary>
		/// InhosID is forwarded unchanged, and a null or empty value is not checked here.
		/// </summary>
		public DataSet FindBreathInfo(string InhosID)
		{
			try
			{
                BreathWardshipRules objRule = new BreathWardshipRules();
				return objRule.FindBreathInfo(InhosID);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		#endregion


	}
}
