/*
 * Forwards DataSet inserts, updates and deletes, key and invoice lookups and a two-argument bulk
 * delete to a fresh ChargeSegmentationRules object. Each method makes exactly one call and returns
 * its result as is. Failures come back as a LogonException wrapping the original exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	public class ChargeSegmentationFacade:MarshalByRefObject
	{
		/// <summary>
		/// The constructor does nothing, and instances carry no state between calls.
		/// </summary>
		public ChargeSegmentationFacade()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				ChargeSegmentationRules chargesegmentationrules = new ChargeSegmentationRules();
				chargesegmentationrules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public void updateEntity(DataSet entityData)
		{
			try
			{
				ChargeSegmentationRules chargesegmentationrules = new ChargeSegmentationRules();
				chargesegmentationrules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				ChargeSegmentationRules chargesegmentationrules = new ChargeSegmentationRules();
				chargesegmentationrules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				ChargeSegmentationRules chargesegmentationrules = new ChargeSegmentationRules();
				return chargesegmentationrules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// An ArrayList argument binds here rather than to the Object overload, because ArrayList
		/// is the more specific parameter type.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				ChargeSegmentationRules chargesegmentationrules = new ChargeSegmentationRules();
				return chargesegmentationrules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The invoice id string is passed on exactly as given, with no local check for null or
		/// empty.
		/// </summary>
		public DataSet FindByInvoiceID(string invoiceID)
		{
			try
			{
				ChargeSegmentationRules chargesegmentationrules = new ChargeSegmentationRules();
				return chargesegmentationrules.FindByInvoiceID(invoiceID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Both arguments go to the rules layer's deleteAll unchanged. The facade checks neither
		/// that inhosid is set nor that currentinhosmark falls in any range.
		/// </summary>
		public void deleteAll(string inhosid,int currentinhosmark)
		{
			try
			{
				ChargeSegmentationRules chargesegmentationrules = new ChargeSegmentationRules();
				chargesegmentationrules.deleteAll(inhosid,currentinhosmark);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}

		

	}
}
