/*
 * Forwards DataSet inserts, updates, deletes and key lookups to a new CostTotalRules object for
 * each call. Results are returned unchanged, and any failure is rethrown as a LogonException with
 * the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	public class CostTotalFacade:MarshalByRefObject
	{
		public CostTotalFacade()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				CostTotalRules costtotalrules = new CostTotalRules();
				costtotalrules.insertEntity(entityData);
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
				CostTotalRules costtotalrules = new CostTotalRules();
				costtotalrules.updateEntity(entityData);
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
				CostTotalRules costtotalrules = new CostTotalRules();
				costtotalrules.deleteEntity(entityData);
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
				CostTotalRules costtotalrules = new CostTotalRules();
				return costtotalrules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
	
		/// <summary>
		/// An ArrayList argument resolves to this overload instead of the Object one, and it is
		/// handed to the rules layer as it is.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				CostTotalRules costtotalrules = new CostTotalRules();
				return costtotalrules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
