/*
 * Forwards insert, update, delete and primary-key lookups of DataSet records to
 * HosAccountDetailRules, and turns any failure into a LogonException. Each call builds its own
 * rules object, so the facade keeps no state and its methods may be called in any order. Deriving
 * from MarshalByRefObject lets remoting callers in another application domain use an instance by
 * reference.
 */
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
		public HosAccountDetailFacade()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				// Creating the rules object inside the try means a failure in its constructor is
				// also reported as a LogonException.
				HosAccountDetailRules rules = new HosAccountDetailRules();
				rules.insertEntity(entityData);
			} 
			catch (Exception ex)
			{		
				// Every exception is wrapped, even one that is already a LogonException; the
				// message is copied and the original is kept as InnerException, so its type and
				// stack trace can still be reached.
				throw new LogonException(ex.Message, ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				HosAccountDetailRules rules = new HosAccountDetailRules();
				rules.updateEntity(entityData);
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
				HosAccountDetailRules rules = new HosAccountDetailRules();
				rules.deleteEntity(entityData);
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
				HosAccountDetailRules rules = new HosAccountDetailRules();
				return rules.FindByPrimaryKey(strKeyValue);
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
				HosAccountDetailRules rules = new HosAccountDetailRules();
				return rules.FindByPrimaryKey(KeyValue);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
