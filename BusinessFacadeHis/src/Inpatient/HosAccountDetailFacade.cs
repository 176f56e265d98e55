using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Summary description for HosAccountDetailFacade.
	/// </summary>
	public class HosAccountDetailFacade : MarshalByRefObject
	{
		/// <summary>
		/// Facade for hospital account detail rows. Deriving from MarshalByRefObject means that,
		/// under .NET remoting, calls reach this instance by reference.
		/// </summary>
		public HosAccountDetailFacade()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				HosAccountDetailRules iI = new HosAccountDetailRules();
				// Each operation creates its own HosAccountDetailRules, so nothing is shared
				// between calls.
				iI.insertEntity(entityData);
			} 
			catch (Exception ex)
			{		
				// The original exception is kept inside a LogonException, so callers see a single
				// exception type whatever the actual cause.
				throw new LogonException(ex.Message, ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				HosAccountDetailRules iI = new HosAccountDetailRules();
				iI.updateEntity(entityData);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				HosAccountDetailRules iI = new HosAccountDetailRules();
				iI.deleteEntity(entityData);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				HosAccountDetailRules iI = new HosAccountDetailRules();
				// The key is an untyped object and is passed on without any conversion or check.
				return iI.FindByPrimaryKey(strKeyValue);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			try
			{
				HosAccountDetailRules iI = new HosAccountDetailRules();
				return iI.FindByPrimaryKey(KeyValue);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
