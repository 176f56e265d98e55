/*
 * Forwards head-item relation operations to HeadItemsRelationRules and creates a new rules object
 * for every call, so no state is shared between calls. Besides insert, update, delete and
 * primary-key lookups, it offers a lookup by form and head ID and a single-row delete by form,
 * head and item ID. Every method rethrows failures as LogonException, keeping the original message
 * and the original exception as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Performance;

namespace BusinessFacade.His.Performance
{
	public class  HeadItemsRelationFacade : MarshalByRefObject
	{
		public HeadItemsRelationFacade()
		{			
		}

		public void  insertEntity(DataSet entityData)
		{
			try
			{
				HeadItemsRelationRules currentRule = new HeadItemsRelationRules();
				currentRule.insertEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public void  updateEntity(DataSet entityData)
		{
			try
			{
				HeadItemsRelationRules currentRule = new HeadItemsRelationRules();
				currentRule.updateEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public void  deleteEntity(DataSet entityData)
		{
			try
			{
				HeadItemsRelationRules currentRule = new HeadItemsRelationRules();
				currentRule.deleteEntity(entityData);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

		public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
				HeadItemsRelationRules currentRule = new HeadItemsRelationRules();
				return currentRule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}

    
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				HeadItemsRelationRules currentRule = new HeadItemsRelationRules();
				// The explicit cast to object makes the compiler bind to the rules class's
				// object-typed FindByPrimaryKey, so the whole list goes down as a single key
				// argument.
				return currentRule.FindByPrimaryKey((object)KeyValue);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		/// <summary>
		/// FindByHeadInfo
		/// </summary>
		public DataSet FindByHeadInfo(int FormsID, int HeadID)
		{
			try
			{
				HeadItemsRelationRules currentRule = new HeadItemsRelationRules();
				// FormsID and HeadID are passed through with no range check, so what an unmatched
				// pair returns is left to the rules layer.
				return currentRule.FindByHeadInfo(FormsID,HeadID);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
		/// <summary>
		/// DeleteRow
		/// </summary>
		public void DeleteRow(int FormsID, int HeadID, string ItemID)
		{
			try
			{
				HeadItemsRelationRules currentRule = new HeadItemsRelationRules();
				// Deletion is keyed by the three identifiers rather than by a DataSet, so the
				// caller supplies the IDs directly instead of passing row data.
				currentRule.DeleteRow(FormsID,HeadID,ItemID);
			}
			catch(Exception ee)
			{
			    throw new LogonException(ee.Message,ee);
			}
		}
	}
}
