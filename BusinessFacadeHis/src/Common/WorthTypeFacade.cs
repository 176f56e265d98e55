using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common 
{
	/// <summary>
	/// Remotable facade over WorthTypeRules. Every call builds a new rules object, and any
	/// exception surfaces as a LogonException keeping the original as InnerException.
	/// </summary>
	public class WorthTypeFacade : MarshalByRefObject
	{

		/// <summary>
		/// No fields are kept, so any instance behaves like any other.
		/// </summary>
		public WorthTypeFacade()
		{
		}
		/// <summary>
		/// Inserts a new entity into the collection.
		/// </summary>
		public void insertEntity(DataSet entityData) 
		{
			try 
			{
				// Created inside the try, so a failure in the rules constructor is wrapped too.
				WorthTypeRules myWorthTypeRules = new WorthTypeRules();
				myWorthTypeRules.insertEntity(entityData);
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
				WorthTypeRules myWorthTypeRules = new WorthTypeRules();
				myWorthTypeRules.updateEntity(entityData);
			} 
			catch (Exception myexception) 
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}

		/// <summary>
		///  Finds all the Entitys in the collection that matches the specified custom pattern. 
		/// </summary>
		public DataSet FindByCustom(string condition)
		{
			// condition reaches the rules exactly as given. No check or escaping happens here.
			try
			{
				WorthTypeRules myWorthTypeRules = new WorthTypeRules();
				return myWorthTypeRules.FindByCustom(condition);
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
				WorthTypeRules myWorthTypeRules = new WorthTypeRules();
				myWorthTypeRules.deleteEntity(entityData);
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
				WorthTypeRules myWorthTypeRules = new WorthTypeRules();
				return myWorthTypeRules.FindByPrimaryKey(strKeyValue);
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
			// The ArrayList of key values goes on unchanged, and nothing here checks for null or
			// empty.
			try
			{
				WorthTypeRules myWorthTypeRules = new WorthTypeRules();
				return myWorthTypeRules.FindByPrimaryKey(KeyValue);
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
				WorthTypeRules myWorthTypeRules = new WorthTypeRules();
				return myWorthTypeRules.FindAll();
			}
			catch (Exception myexception)
			{
				throw new LogonException(myexception.Message, myexception);
			}
		}
		#endregion
	}
}
