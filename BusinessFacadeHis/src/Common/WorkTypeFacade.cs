/*
 * Handles adding, changing, deleting and looking up DataSet records by passing each call to a new
 * BusinessRules.His.Common.WorkTypeRules instance. The class keeps no state, so calls may come in
 * any order. Any failure from the rules layer is rethrown as a
 * Sylatro.ExceptionManagement.LogonException with the same message and the original as its inner
 * exception.
 */
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Because the class derives from MarshalByRefObject, callers in another application domain or
	/// remoting context reach an instance through a proxy rather than a copy.
	/// </summary>
	public class WorkTypeFacade:System.MarshalByRefObject
	{
		public WorkTypeFacade()
		{
			
		}

		#region 数据增删改查

		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.WorkTypeRules rules = new BusinessRules.His.Common.WorkTypeRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// The original exception type is lost here, so callers that need it must read
				// InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.WorkTypeRules rules = new BusinessRules.His.Common.WorkTypeRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Common.WorkTypeRules rules = new BusinessRules.His.Common.WorkTypeRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Common.WorkTypeRules rules = new BusinessRules.His.Common.WorkTypeRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This overload runs only when the argument's static type is ArrayList. The same list held
		/// in an object variable goes to the object overload above.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Common.WorkTypeRules rules = new BusinessRules.His.Common.WorkTypeRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Common.WorkTypeRules rules = new BusinessRules.His.Common.WorkTypeRules();
				return rules.FindAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
