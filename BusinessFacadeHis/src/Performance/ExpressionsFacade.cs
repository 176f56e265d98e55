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
		public ExpressionsFacade()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Performance.ExpressionRules info= new BusinessRules.His.Performance.ExpressionRules();
				info.insertEntity(entityData);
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
				BusinessRules.His.Performance.ExpressionRules info= new BusinessRules.His.Performance.ExpressionRules();
				info.updateEntity(entityData);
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
				BusinessRules.His.Performance.ExpressionRules info= new BusinessRules.His.Performance.ExpressionRules();
				info.deleteEntity(entityData);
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
				BusinessRules.His.Performance.ExpressionRules info= new BusinessRules.His.Performance.ExpressionRules();
				return info.FindByPrimaryKey( strKeyValue);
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
				BusinessRules.His.Performance.ExpressionRules info= new BusinessRules.His.Performance.ExpressionRules();
				return info.FindByPrimaryKey((object)KeyValue);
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
				BusinessRules.His.Performance.ExpressionRules info= new BusinessRules.His.Performance.ExpressionRules();
				return info.FindGroupAll();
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
				BusinessRules.His.Performance.ExpressionRules info = new BusinessRules.His.Performance.ExpressionRules();
				info.DeleteExpressionsInfo(expCode, serialNo);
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
				BusinessRules.His.Performance.ExpressionRules info= new BusinessRules.His.Performance.ExpressionRules();
				return info.FindAll();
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
				BusinessRules.His.Performance.ExpressionRules info= new BusinessRules.His.Performance.ExpressionRules();
				return info.GetExpressionOrder(ExpID);
			}
			catch(Exception oEx)  
			{ 
				throw new LogonException(oEx.Message, oEx);
			}
		}
	}
}
