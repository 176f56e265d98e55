/*
 * Gives remote callers access to in-hos leechdom detail data: insert, update, delete, key lookups,
 * two date-range queries and a lookup by LEECHDOMNO and BATCHSERIAL. Each method creates a new
 * InHosLeechdomDetailRules, calls the matching IInHosLeechdomDetailRules member, and returns that
 * result as is. No fields are kept, so calls share no state. Any exception is rethrown as
 * LogonException with the original message and the original exception as InnerException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets callers in another application domain use this facade
	/// through a proxy.
	/// </summary>
	public class InHosLeechdomDetailFacade : MarshalByRefObject 
	{
		public InHosLeechdomDetailFacade()
		{}

		/// <summary>
		/// The entity DataSet is forwarded unchanged, so which row states the rules layer acts on
		/// is decided there.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try 
			{
				IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules boInHosLeechdomDetailRules = new BusinessRules.His.Inpatient.InHosLeechdomDetailRules();
				boInHosLeechdomDetailRules.insertEntity(entityData);
			}
			catch(Exception exp) 
			{
				// A caller that needs the real error type must unwrap InnerException, since every
				// failure surfaces here as LogonException.
				throw new LogonException(exp.Message, exp);
			}
		} 

		public void updateEntity(DataSet entityData)
		{
			try 
			{
				IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules boInHosLeechdomDetailRules = new BusinessRules.His.Inpatient.InHosLeechdomDetailRules();
				boInHosLeechdomDetailRules.updateEntity(entityData);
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
				IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules boInHosLeechdomDetailRules = new BusinessRules.His.Inpatient.InHosLeechdomDetailRules();
				boInHosLeechdomDetailRules.deleteEntity(entityData);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 


		/// <summary>
		/// An ArrayList argument binds to the ArrayList overload, not to this one, because that
		/// parameter type is more specific than object.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try 
			{
				IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules boInHosLeechdomDetailRules = new BusinessRules.His.Inpatient.InHosLeechdomDetailRules();
				return boInHosLeechdomDetailRules.FindByPrimaryKey(strKeyValue);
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
				IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules boInHosLeechdomDetailRules = new BusinessRules.His.Inpatient.InHosLeechdomDetailRules();
				return boInHosLeechdomDetailRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 

		/// <summary>
		/// The four arguments are forwarded in the order pharmacyId, OfficeId, startedate, enddate.
		/// Nothing here checks that the dates are ordered or that the ids are non-empty.
		/// </summary>
		public DataSet FindInHosLeechdomInfo(string pharmacyId,string OfficeId,DateTime startedate,DateTime enddate)
		{
			try
			{
				 IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules boInHosLeechdomDetailRules = new BusinessRules.His.Inpatient.InHosLeechdomDetailRules();
				 return boInHosLeechdomDetailRules.FindInHosLeechdomInfo( pharmacyId, OfficeId ,startedate,enddate);
			}
			catch( Exception exp )
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		/// <summary>
		/// Takes the same four arguments as FindInHosLeechdomInfo and differs only in calling the
		/// rules layer's ByStoreRoom query.
		/// </summary>
		public DataSet FindInHosLeechdomInfoByStoreRoom( string pharmacyId , string OfficeId , DateTime startedate , DateTime enddate)
		{
			try
			{
				IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules boInHosLeechdomDetailRules = new BusinessRules.His.Inpatient.InHosLeechdomDetailRules( );
				return boInHosLeechdomDetailRules.FindInHosLeechdomInfoByStoreRoom( pharmacyId , OfficeId ,startedate , enddate );
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message , exp );
			}
		}
		/// <summary>
		/// LEECHDOMNO and BATCHSERIAL are passed unchanged as a pair, so swapping them still
		/// compiles because both are strings.
		/// </summary>
		public DataSet FindDateTimeByLeechdomAndBatchserial(string LEECHDOMNO,string BATCHSERIAL)
		{
			try
			{
				IBusinessRules.His.Inpatient.IInHosLeechdomDetailRules boInHosLeechdomDetailRules = new BusinessRules.His.Inpatient.InHosLeechdomDetailRules();
				return boInHosLeechdomDetailRules.FindDateTimeByLeechdomAndBatchserial(LEECHDOMNO,BATCHSERIAL);
			}
			catch(Exception exp)
			{
				throw new LogonException( exp.Message , exp );
			}
		}
	}
}
