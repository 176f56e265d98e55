/*
 * Forwards pack exchange list operations to PackExchangeListRules: the entity insert, update and
 * delete, primary-key lookups, and lookup or removal of an exchange by its number. Each call
 * creates its own rules object, so there is no shared state and no required call order. Any
 * exception is rethrown as LogonException, holding the original message and the original exception
 * as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.ProvideService;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.ProvideService
{
	public class PackExchangeListFacade:MarshalByRefObject
	{
		public PackExchangeListFacade()
		{

		}

		/// <summary>
		/// The DataSet is forwarded unchanged, so its contents are checked, if at all, only in
		/// PackExchangeListRules.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			
			try
			{
				BusinessRules.His.ProvideService.PackExchangeListRules _rule=new BusinessRules.His.ProvideService.PackExchangeListRules();
				_rule.insertEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		
		public void updateEntity(DataSet entityData)
		{
			
			try
			{
				BusinessRules.His.ProvideService.PackExchangeListRules _rule=new BusinessRules.His.ProvideService.PackExchangeListRules();
				_rule.updateEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		
		public void deleteEntity(DataSet entityData)
		{
			
			try
			{
				BusinessRules.His.ProvideService.PackExchangeListRules _rule=new BusinessRules.His.ProvideService.PackExchangeListRules();
				_rule.deleteEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackExchangeListRules _rule=new BusinessRules.His.ProvideService.PackExchangeListRules();
				return _rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		/// <summary>
		/// The compiler selects this overload when the argument is typed ArrayList, and the list is
		/// forwarded as it is.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.PackExchangeListRules _rule=new BusinessRules.His.ProvideService.PackExchangeListRules();
				return _rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public DataSet FindExchangeInfo(string exchangeNo,string officeId)
		{
			try
			{
				BusinessRules.His.ProvideService.PackExchangeListRules _rule=new BusinessRules.His.ProvideService.PackExchangeListRules();
				// The lookup takes both the exchange number and an office ID, and both are passed
				// on unchanged.
				return _rule.FindExchangeInfo(exchangeNo,officeId);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		public void DeleteExchangeInfo(string exchangeNo)
		{
			try
			{
				BusinessRules.His.ProvideService.PackExchangeListRules _rule=new BusinessRules.His.ProvideService.PackExchangeListRules();
				 // Unlike FindExchangeInfo, removal is keyed by the exchange number alone, with no
				 // office ID. It returns nothing, so a caller learns of a failure only through the
				 // LogonException.
				 _rule.DeleteExchangeInfo(exchangeNo);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
	}
}
