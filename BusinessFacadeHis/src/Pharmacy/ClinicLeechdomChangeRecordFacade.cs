/*
 * Passes insert, update and delete operations and primary-key lookups for clinic leechdom change
 * records straight through to ClinicLeechdomChangeRecordRules. Each call builds its own rules
 * instance, so calls are independent and need no set-up order. Any exception comes back as a
 * LogonException that keeps the original message and holds the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Pharmacy;
namespace BusinessFacade.His.Pharmacy
{
	public class  ClinicLeechdomChangeRecordFacade : MarshalByRefObject
	{
		public ClinicLeechdomChangeRecordFacade()
		{			
		}

		public  void  insertEntity(DataSet entityData)
		{
			try
			{
				// The fully qualified name used here and the short name in the ArrayList overload
				// refer to the same class through the using directive.
				ClinicLeechdomChangeRecordRules _rule = new BusinessRules.His.Pharmacy.ClinicLeechdomChangeRecordRules();
				_rule.insertEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public  void  updateEntity(DataSet entityData)
		{
			try
			{
				ClinicLeechdomChangeRecordRules _rule = new BusinessRules.His.Pharmacy.ClinicLeechdomChangeRecordRules();
				_rule.updateEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public  void  deleteEntity(DataSet entityData)
		{
			try
			{
				ClinicLeechdomChangeRecordRules _rule = new BusinessRules.His.Pharmacy.ClinicLeechdomChangeRecordRules();
				_rule.deleteEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				ClinicLeechdomChangeRecordRules _rule = new BusinessRules.His.Pharmacy.ClinicLeechdomChangeRecordRules();
				return _rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

    
		/// <summary>
		/// This overload is chosen over the object one when the argument's static type is
		/// ArrayList, which lets a multi-part key travel as one list.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				ClinicLeechdomChangeRecordRules _rule = new ClinicLeechdomChangeRecordRules();
				return _rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
	}
}
