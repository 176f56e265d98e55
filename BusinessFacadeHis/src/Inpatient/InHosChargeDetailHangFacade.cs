/*
 * Gives remote callers access to charge-detail hang records: insert, update, delete, key lookups,
 * a full list, and three operations keyed by a hangId string. Each method builds a new
 * InHosChargeDetailHangRules, calls the matching IInHosChargeDetailHangRules member, and returns
 * its result untouched. The facade has no fields, so calls are independent and their order does
 * not matter. Every exception, including one from the rules constructor, comes back as
 * LogonException with the original message and the original exception as InnerException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// As a MarshalByRefObject, the facade can be reached through a proxy from another application
	/// domain, and DataSet arguments and results are marshalled across.
	/// </summary>
	public class InHosChargeDetailHangFacade:MarshalByRefObject
	{
		public InHosChargeDetailHangFacade()
		{}

		public void insertEntity(DataSet entityData)
		{
			try 
			{
				// The rules types are written with full namespaces because this file imports only
				// System, System.Data and the exception namespace.
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				boInHosChargeDetailHangRules.insertEntity(entityData);
			}
			catch(Exception exp) 
			{
				// A LogonException created here has a stack trace that starts in this catch, so
				// the frame that actually failed is only in InnerException's trace.
				throw new LogonException(exp.Message, exp);
			}
		} 

		public void updateEntity(DataSet entityData)
		{
			try 
			{
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				boInHosChargeDetailHangRules.updateEntity(entityData);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 

		public void deleteEntity(DataSet entityData)
		{
			try 
			{
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				boInHosChargeDetailHangRules.deleteEntity(entityData);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 

		/// <summary>
		/// Single-value key. An ArrayList argument resolves to the overload below instead, because
		/// it is the more specific match.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try 
			{
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				return boInHosChargeDetailHangRules.FindByPrimaryKey(strKeyValue);
			
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			try 
			{
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				return boInHosChargeDetailHangRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 

		/// <summary>
		/// Takes no filter, so the rows returned depend entirely on the rules layer.
		/// </summary>
		public DataSet GetHangList()
		{
			try
			{
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				return boInHosChargeDetailHangRules.GetHangList();
			}
			catch(Exception exp)
			{
				throw new LogonException( exp.Message , exp);
			}

		}

		/// <summary>
		/// Returns the DataSet the rules layer builds for hangId. The facade does not check whether
		/// hangId is null or empty.
		/// </summary>
		public DataSet SetFullDetailAccountData( string hangId )
		{
			try
			{
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				return boInHosChargeDetailHangRules.SetFullDetailAccountData( hangId );
			}
			catch(Exception exp)
			{
				throw new LogonException( exp.Message , exp);
			}
		}
		
		public DataSet FindHangData( string hangId )
		{
			try
			{
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				return boInHosChargeDetailHangRules.FindHangData( hangId );
			}
			catch(Exception exp)
			{
				throw new LogonException( exp.Message , exp);
			}
		}

		/// <summary>
		/// Returns nothing, so the caller learns of a failure only through LogonException and gets
		/// no count of affected rows.
		/// </summary>
		public void UpdateHangData( string hangId )
		{
			try
			{
				IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules boInHosChargeDetailHangRules = new BusinessRules.His.Inpatient.InHosChargeDetailHangRules();
				boInHosChargeDetailHangRules.UpdateHangData( hangId );
			}
			catch(Exception exp)
			{
				throw new LogonException( exp.Message , exp);
			}
		}

	}
}
