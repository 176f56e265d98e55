/*
 * Wraps MedordExcludeTypeRules for remote callers. Insert, update and delete pass a DataSet
 * straight through, and the two FindByPrimaryKey overloads and FindAll return whatever DataSet the
 * rules produce. There is no instance state, so any instance can serve any call in any order.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	public class MedordExcludeTypeFacade : MarshalByRefObject
	{
		public MedordExcludeTypeFacade()
		{
		}

		/// <summary>
		/// new
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			// Because every exception is wrapped in LogonException, callers always see one
			// exception type. The underlying cause is reachable only through InnerException.
			try
			{	
				MedordExcludeTypeRules theSysRole = new MedordExcludeTypeRules();
				theSysRole.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		///update 
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{	
				MedordExcludeTypeRules theSysRole = new MedordExcludeTypeRules();
				theSysRole.updateEntity(entityData);	
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
	
		}
		/// <summary>
		/// delete
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{	
				MedordExcludeTypeRules theSysRole = new MedordExcludeTypeRules();
				theSysRole.deleteEntity(entityData);	
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{	
				MedordExcludeTypeRules theMedordExcludeTypeRole = new MedordExcludeTypeRules();
				return theMedordExcludeTypeRole.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}
		/// <summary>
		/// This overload is chosen only when the argument's compile-time type is ArrayList. A key
		/// list typed as object goes to the single-key overload above instead.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			try
			{	
				MedordExcludeTypeRules theMedordExcludeTypeRole = new MedordExcludeTypeRules();
				return theMedordExcludeTypeRole.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}
		/// <summary>
		/// 查询所有医嘱配伍类型信息
		/// </summary>
		public DataSet FindAll()
		{
			try
			{	
				MedordExcludeTypeRules theSysRole = new MedordExcludeTypeRules();
				return theSysRole.FindAll();			
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

	}
}
