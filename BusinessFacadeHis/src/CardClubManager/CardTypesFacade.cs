/*
 * Card type operations on DataSets are exposed by forwarding each call to a new CardTypesRules
 * instance and returning its result unchanged. Any exception raised below is caught and rethrown
 * as a LogonException that carries the same message and keeps the original as its inner exception.
 * The class holds no fields, so calls share no state and need no set order.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.CardClubManager;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.CardClubManager
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets callers in another application domain use an instance
	/// through a proxy, so each call runs where the object lives.
	/// </summary>
	public class CardTypesFacade : MarshalByRefObject 
	{
		public CardTypesFacade(){}

		#region public methods
		/// <summary>
		/// The whole DataSet is handed on as given, and the rules layer decides which tables or
		/// rows are written.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
                CardTypesRules rules = new CardTypesRules();
				rules.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// The catch applies to every exception type, so a LogonException thrown below ends
				// up nested inside a new one.
				throw new LogonException(e.Message,e);
			}
		}

		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
                CardTypesRules rules = new CardTypesRules();
				rules.updateEntity(entityData);

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
                CardTypesRules rules = new CardTypesRules();
				rules.deleteEntity(entityData);

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Finds a particular record.
		/// </summary>
		/// <param name="strKeyValue">Key Value.</param>
		/// <returns>DataSet populated with record found.</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                CardTypesRules rules = new CardTypesRules();
				
				return rules.FindByPrimaryKey(strKeyValue);

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// This overload takes the key as an ArrayList instead of a single object, and overload
		/// resolution picks it whenever the argument's static type is ArrayList.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
                CardTypesRules rules = new CardTypesRules();
				
				return rules.FindByPrimaryKey(KeyValue);

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Selects all items.
		/// </summary>
		/// <returns>DataSet contaning all record found.</returns>
		public System.Data.DataSet SelectAllItems()
		{
			try
			{
                CardTypesRules rules = new CardTypesRules();
				
				return rules.SelectAllItems();

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Finds all items.
		/// </summary>
		/// <returns>DataSet contaning the records found.</returns>
		public System.Data.DataSet FindAllItems()
		{
			try
			{
                CardTypesRules rules = new CardTypesRules();
				
				return rules.FindAllItems();

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Gets the current items count.
		/// </summary>
		/// <returns>current items count, integer</returns>
		public int SelectCurrentItemsNo()
		{
			try
			{
                CardTypesRules rules = new CardTypesRules();
				return rules.SelectCurrentItemsNo();

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		#endregion
	}
}
