/*
 * Forwards disinfection management calls to DesinfectionManageRules: the entity insert, update and
 * delete, primary-key lookups, a package search, and a separate insert of disinfection data. A
 * fresh rules object is built on each call, so calls are independent and may come in any order.
 * All failures are rethrown as LogonException, carrying the original message and keeping the
 * original exception as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.ProvideService;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.ProvideService
{ 
	public class DesinfectionManageFacade:MarshalByRefObject
	{
		public DesinfectionManageFacade()
		{}
		/// <summary>
		/// Any failure in the rules layer surfaces to callers only as a LogonException, with the
		/// real cause kept as its inner exception.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			
			try
			{
				BusinessRules.His.ProvideService.DesinfectionManageRules _rule=new BusinessRules.His.ProvideService.DesinfectionManageRules();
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
				BusinessRules.His.ProvideService.DesinfectionManageRules _rule=new BusinessRules.His.ProvideService.DesinfectionManageRules();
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
				BusinessRules.His.ProvideService.DesinfectionManageRules _rule=new BusinessRules.His.ProvideService.DesinfectionManageRules();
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
				BusinessRules.His.ProvideService.DesinfectionManageRules _rule=new BusinessRules.His.ProvideService.DesinfectionManageRules();
				return _rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		/// <summary>
		/// The compiler selects this overload when the argument is typed ArrayList, and the list is
		/// handed to the rules class unchanged.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.DesinfectionManageRules _rule=new BusinessRules.His.ProvideService.DesinfectionManageRules();
				return _rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public DataSet FindPackageInfo(string storeroomId,int packState,string strValue,int addState)
		{
			
			try
			{
				BusinessRules.His.ProvideService.DesinfectionManageRules _rule=new BusinessRules.His.ProvideService.DesinfectionManageRules();
				// All four filters pass through untouched, so how packState, strValue and addState
				// narrow the search is decided by the rules layer.
				return _rule.FindPackageInfo(storeroomId,packState,strValue,addState);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		public void insertDesinfectionData(DataSet entityData)
		{
			
			try
			{
				BusinessRules.His.ProvideService.DesinfectionManageRules _rule=new BusinessRules.His.ProvideService.DesinfectionManageRules();
				// This is a write path separate from insertEntity: the DataSet goes to the rules
				// method insertDesinfectionData, not to insertEntity.
				_rule.insertDesinfectionData(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
	}
}
