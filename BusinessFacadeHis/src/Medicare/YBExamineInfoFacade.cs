/*
 * Forwards insert, update, delete and lookup requests for YBExamineInfo data to
 * YBExamineInfoRules, building a fresh rules object in each method and returning its result
 * unchanged. Every exception is caught and rethrown as a LogonException made from the original
 * message and exception, so callers receive that type rather than the original one.
 */
using System;
using System.Data;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using System.Collections;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	public class YBExamineInfoFacade: MarshalByRefObject
	{
		public YBExamineInfoFacade()
		{}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				YBExamineInfoRules rule=new YBExamineInfoRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void updateEntity(DataSet entityData)
		{
			try
			{
				YBExamineInfoRules rule=new YBExamineInfoRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				YBExamineInfoRules rule = new YBExamineInfoRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Arguments resolve by static type: an ArrayList-typed key goes to the overload below,
		/// while the same list in an object variable lands here.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				YBExamineInfoRules rule = new YBExamineInfoRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				YBExamineInfoRules rule = new YBExamineInfoRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public DataSet FindAll()
		{
			try
			{
				YBExamineInfoRules rule = new YBExamineInfoRules();
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// This overload of deleteEntity has no DataSet argument, so what it removes is determined
		/// entirely by YBExamineInfoRules.deleteEntity().
		/// </summary>
		public void deleteEntity()
		{
			try
			{
				YBExamineInfoRules rule = new YBExamineInfoRules();
				rule.deleteEntity();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
