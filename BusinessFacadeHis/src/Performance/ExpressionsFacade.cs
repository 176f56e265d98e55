/*
 * Forwards inserts, updates, deletes and lookups of expression records to a new
 * BusinessRules.His.Performance.ExpressionRules object on each call, passing the data as DataSets
 * and returning what the rules layer gives back. It derives from MarshalByRefObject, so callers in
 * another application domain use it through a proxy. Every method rethrows any exception as a
 * LogonException carrying the original message and exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Performance
{
	/// <summary>
	/// ExpressionsFacade 的摘要说明
	/// </summary>
	public class ExpressionsFacade : MarshalByRefObject
	{
		/// <summary>
		/// Empty constructor; no state is needed, since each method makes its own rules object.
		/// </summary>
		public ExpressionsFacade()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.ExpressionRules rules= new BusinessRules.His.Performance.ExpressionRules();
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
				BusinessRules.His.Performance.ExpressionRules rules= new BusinessRules.His.Performance.ExpressionRules();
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
				BusinessRules.His.Performance.ExpressionRules rules= new BusinessRules.His.Performance.ExpressionRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}
		public DataSet FindByPrimaryKey( object strKeyValue)
		{
			try
			{
				BusinessRules.His.Performance.ExpressionRules rules= new BusinessRules.His.Performance.ExpressionRules();
				return rules.FindByPrimaryKey( strKeyValue);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Performance.ExpressionRules rules= new BusinessRules.His.Performance.ExpressionRules();
				// The cast to object sends the ArrayList to the rules method that takes an object,
				// so both facade FindByPrimaryKey overloads end up calling the same rules method.
				return rules.FindByPrimaryKey((object)KeyValue);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}
		public DataSet FindGroupAll()
		{
			try
			{
				BusinessRules.His.Performance.ExpressionRules rules= new BusinessRules.His.Performance.ExpressionRules();
				return rules.FindGroupAll();
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}

		public void DeleteExpressionsInfo(string expCode, string serialNo)
		{
			try
			{
				BusinessRules.His.Performance.ExpressionRules rules = new BusinessRules.His.Performance.ExpressionRules();
				// Both codes are passed as strings, unchanged; the choice of rows to remove is
				// made in the rules layer.
				rules.DeleteExpressionsInfo(expCode, serialNo);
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
				BusinessRules.His.Performance.ExpressionRules rules= new BusinessRules.His.Performance.ExpressionRules();
				return rules.FindAll();
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}

		public string GetExpressionOrder(int ExpID)
		{
			try
			{
				BusinessRules.His.Performance.ExpressionRules rules= new BusinessRules.His.Performance.ExpressionRules();
				// The integer ExpID is forwarded, and the result comes back as a string exactly as
				// the rules layer builds it.
				return rules.GetExpressionOrder(ExpID);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}
	}
}
