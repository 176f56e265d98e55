/*
 * Gives remote access to disinfection mode records through DesinfectionModeRoles: insert, update,
 * delete, single-key lookup and a full listing. The class declares no constructor, so the default
 * one is used. Each method creates its own rules object and rethrows failures as a LogonException
 * wrapping the original.
 */
using System;
using System.Data;
using BusinessRules.His.ProvideService;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ProvideService
{
	public class DesinfectionModeFacade:MarshalByRefObject
	{
		public void insertEntity(DataSet entityData)
		{
			try
			{
				DesinfectionModeRoles roles =new DesinfectionModeRoles();
				roles.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
 
		public void updateEntity(DataSet entityData)
		{
			try
			{
				DesinfectionModeRoles roles =new DesinfectionModeRoles();
				roles.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				DesinfectionModeRoles roles =new DesinfectionModeRoles();
				roles.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

		/// <summary>
		/// Only the single-key overload exists here. Unlike the other facades, there is no
		/// ArrayList version, so a composite key cannot be passed through this class.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				DesinfectionModeRoles roles =new DesinfectionModeRoles();
				return roles.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}
		
		/// <summary>
		/// Takes no filter and returns whatever the rules layer's FindAll returns.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				DesinfectionModeRoles roles =new DesinfectionModeRoles();
				return roles.FindAll();
			}
			catch(Exception ex)
			{
				LogonException Fac=new LogonException(ex.Message,ex);
				throw Fac;				
			}
		}

	}
}
