/*
 * Forwards insert, update, delete and lookup calls on DataSet data to a new
 * BusinessRules.His.Common.BalanceModeRules object built in each call, returning its result
 * unchanged. Any failure is rethrown as LogonException with the original message and the original
 * exception as inner. The class derives from MarshalByRefObject, so it can be used through a proxy
 * across application domain boundaries, and it keeps no state between calls.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	public class BalanceModeFacade:MarshalByRefObject 
	{
		
		/// <summary>
		/// Has nothing to initialize, because the class keeps no fields and each method builds its
		/// own rules object.
		/// </summary>
		public BalanceModeFacade()
		{
			
		}
		
		
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.BalanceModeRules BalanceModeRules = new BusinessRules.His.Common.BalanceModeRules();
				BalanceModeRules.insertEntity(entityData);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}

		
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.BalanceModeRules BalanceModeRules = new BusinessRules.His.Common.BalanceModeRules();
				BalanceModeRules.updateEntity(entityData);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}
		
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.BalanceModeRules BalanceModeRules = new BusinessRules.His.Common.BalanceModeRules();
				BalanceModeRules.deleteEntity(entityData);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}
		}
		
		/// <summary>
		/// A key typed as object binds here even when it holds an ArrayList. A key typed as
		/// ArrayList, or a bare null, binds to the ArrayList overload below, because ArrayList is
		/// the more specific type.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.BalanceModeRules BalanceModeRules = new BusinessRules.His.Common.BalanceModeRules();
				return BalanceModeRules.FindByPrimaryKey (strKeyValue);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Common.BalanceModeRules BalanceModeRules = new BusinessRules.His.Common.BalanceModeRules();
				return BalanceModeRules.FindByPrimaryKey (KeyValue);
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}

		/// <summary>
		/// Returns the rules layer's DataSet as is, with no filtering here.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Common.BalanceModeRules BalanceModeRules = new BusinessRules.His.Common.BalanceModeRules();
				return BalanceModeRules.FindAll();
			}
			catch( Exception exp )
			{
				throw new Sylatro.ExceptionManagement.LogonException ( exp.Message, exp );
			}

		}
	}
}
