/*
 * Exposes insert, update, delete and lookup operations on CTranConceit data as a remotable
 * service. Each public method builds a fresh CTranConceitRules, hands its argument straight to the
 * rules method of the same name, and returns that result unchanged. No fields are kept, so calls
 * share no state and need no particular order. Any exception, including one from the rules
 * constructor, is caught and rethrown as a LogonException that carries the original message and
 * holds the original exception as its inner exception.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// CTranConceit's service
	/// </summary>
    public class CTranConceitFacade : MarshalByRefObject
	{
		/// <summary>
		/// default construction
		/// </summary>
        public CTranConceitFacade() { }

		/// <summary>
		/// set Entity
		/// </summary>
		/// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
		{
			// The rules object is created inside the try, so a failure while constructing it is
			// wrapped exactly like a failure inside insertEntity.
			try
			{
                BusinessRules.His.Common.CTranConceitRules business = new BusinessRules.His.Common.CTranConceitRules();
				business.insertEntity(entityData);
			}
			catch(Exception exp)
			{
                // Callers see only LogonException here; the type and stack trace of the first
                // failure are reached through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// update entity
		/// </summary>
		/// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.CTranConceitRules business
					= new BusinessRules.His.Common.CTranConceitRules();
				business.updateEntity(entityData);
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// delete entity
		/// </summary>
		/// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.CTranConceitRules business
					= new BusinessRules.His.Common.CTranConceitRules();
				business.deleteEntity(entityData);
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// find entity by primary key
		/// </summary>
		/// <param name="strKeyValue"> </param>
		/// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
                BusinessRules.His.Common.CTranConceitRules business
					= new BusinessRules.His.Common.CTranConceitRules();
				// The key is typed Object and is forwarded without any check, so null or a key of
				// any type reaches the rules class as given.
				return business.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// cursor
		/// </summary>
		/// <returns></returns>
		public System.Data.DataSet FindAll()
		{
			try
			{
                BusinessRules.His.Common.CTranConceitRules business
					= new BusinessRules.His.Common.CTranConceitRules();
				return business.FindAll();
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

	
	}
}
