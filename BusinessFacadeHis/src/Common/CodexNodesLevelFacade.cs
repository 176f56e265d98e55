using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common 
{
	/// <summary>
	/// Derives from MarshalByRefObject, so callers in another application domain use it through a
	/// proxy and each method runs where the instance lives. Every method builds a new
	/// CodexNodesLevelRules and wraps any exception in LogonException, keeping the original as
	/// InnerException.
	/// </summary>
	public class CodexNodesLevelFacade : MarshalByRefObject
	{

		/// <summary>
		/// The class has no fields, so any instance behaves the same as any other.
		/// </summary>
		public CodexNodesLevelFacade()
		{
		}
		/// <summary>
		/// Inserts a new entity into the collection.
		/// </summary>
		public void insertEntity(DataSet entityData) 
		{
			try 
			{
				// Created inside the try, so constructor failures are wrapped as well.
				CodexNodesLevelRules myCodexNodesLevelRules = new CodexNodesLevelRules();
				myCodexNodesLevelRules.insertEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}

		/// <summary>
		/// Updates an existing entity in the collection.
		/// </summary>
        public void updateEntity(DataSet entityData)
        {
            try 
			{
				CodexNodesLevelRules myCodexNodesLevelRules = new CodexNodesLevelRules();
				myCodexNodesLevelRules.updateEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#region public void deleteEntity(DataSet entityData) 

		/// <summary>
		/// Delete existing entity from  the collection.
		/// </summary>
		public void deleteEntity(DataSet entityData) 
		{
			try 
			{
				CodexNodesLevelRules myCodexNodesLevelRules = new CodexNodesLevelRules();
				myCodexNodesLevelRules.deleteEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion



		#region public DataSet FindByPrimaryKey(object strKeyValue)
		/// <summary>
		/// Returns Entity that matches the specified primary key value.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				CodexNodesLevelRules myCodexNodesLevelRules = new CodexNodesLevelRules();
				return myCodexNodesLevelRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion

		#region public DataSet FindByPrimaryKey(ArrayList KeyValue)
		/// <summary>
		/// Returns Entity that matches the specified primary key value.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// The key values go to the rules as one ArrayList, unchanged and unchecked.
			try
			{
				CodexNodesLevelRules myCodexNodesLevelRules = new CodexNodesLevelRules();
				return myCodexNodesLevelRules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion

		#region public DataSet FindAll()
		/// <summary>
		/// Obtains all the Entitys in the collection.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				CodexNodesLevelRules myCodexNodesLevelRules = new CodexNodesLevelRules();
				return myCodexNodesLevelRules.FindAll();
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion
	}
}
