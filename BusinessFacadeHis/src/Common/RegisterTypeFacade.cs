/*
 * Passes registration-type reads and writes straight to RegisterTypeRules, with a new rules object
 * for every call. Any failure in the rules call is rethrown as a LogonException that keeps the
 * original as its inner exception.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using System.Runtime.Remoting.Messaging;
using EntityData.His.Common;
using SystemFramework.NewCommon;
using IBusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 挂号类型Facade类
	/// </summary>
	public class RegisterTypeFacade : MarshalByRefObject
	{
		public RegisterTypeFacade()
		{
			
		}
		public DataSet FindByCustom(object strValue)
		{
			
			// Here and in InsertEntity, UpdateEntity and FindAll, the rules object is created
			// before the try. An exception from its constructor therefore reaches the caller
			// unwrapped; only deleteEntity creates it inside the try.
			BusinessRules.His.Common.RegisterTypeRules rules = new BusinessRules.His.Common.RegisterTypeRules();
			try
			{				
				return rules.FindByCustom(strValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void InsertEntity(DataSet EntityData)
		{
			BusinessRules.His.Common.RegisterTypeRules rules = new BusinessRules.His.Common.RegisterTypeRules();
			try
			{
				rules.InsertEntity(EntityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public void UpdateEntity(DataSet EntityData)
		{
			
			BusinessRules.His.Common.RegisterTypeRules rules = new BusinessRules.His.Common.RegisterTypeRules();
			try
			{
				rules.UpdateEntity(EntityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Lower-case name, unlike InsertEntity and UpdateEntity, so callers must use this exact
		/// casing.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.RegisterTypeRules rules = new BusinessRules.His.Common.RegisterTypeRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public DataSet FindAll()
		{
			BusinessRules.His.Common.RegisterTypeRules rules = new BusinessRules.His.Common.RegisterTypeRules();
			try
			{				
				return rules.FindAll();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
}
