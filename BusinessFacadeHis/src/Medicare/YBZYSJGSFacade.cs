/*
 * Forwards inserts, updates, deletes and lookups of DataSet records to a new
 * BusinessRules.His.Medicare.YBZYSJGSRules object on each call and returns its results. Because
 * the class derives from MarshalByRefObject, callers in another application domain reach it
 * through a proxy. Any exception is rethrown as a LogonException carrying the original message and
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// 住院实际结算时间段 的摘要说明。
	/// </summary>
	public class YBZYSJGSFacade:MarshalByRefObject
	{
		/// <summary>
		/// The constructor is empty: there is nothing to set up, since each method builds its own
		/// rules object.
		/// </summary>
		public YBZYSJGSFacade()
		{
		}
		public  void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.YBZYSJGSRules rules = new BusinessRules.His.Medicare.YBZYSJGSRules();
				rules.insertEntity(entityData);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.YBZYSJGSRules rules = new BusinessRules.His.Medicare.YBZYSJGSRules();
				rules.updateEntity(entityData);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.YBZYSJGSRules rules = new BusinessRules.His.Medicare.YBZYSJGSRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}


		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try
			{
				BusinessRules.His.Medicare.YBZYSJGSRules rules = new BusinessRules.His.Medicare.YBZYSJGSRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}

		/// <summary>
		/// C# picks this overload when the argument is typed as ArrayList, and the list is passed
		/// on to the rules layer as an ArrayList.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Medicare.YBZYSJGSRules rules = new BusinessRules.His.Medicare.YBZYSJGSRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}


		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Medicare.YBZYSJGSRules rules = new BusinessRules.His.Medicare.YBZYSJGSRules();
				return rules.FindAll();
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}

		/// <summary>
		/// Takes no DataSet and no key, so what gets removed is decided entirely by the
		/// parameterless rules method.
		/// </summary>
		public void deleteEntity()
		{
			try
			{
				BusinessRules.His.Medicare.YBZYSJGSRules rules = new BusinessRules.His.Medicare.YBZYSJGSRules();
				rules.deleteEntity();
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}
	}
}
