/*
 * Offers insert, update, delete and two lookups of exemplar data through one remotable entry
 * point. Each method builds a fresh ExemplarRules, passes its argument on unchanged and returns
 * that call's result. The class keeps no fields, so calls share no state and need no set order.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	public class ExemplarFacade : MarshalByRefObject
	{
		public ExemplarFacade()
		{
		
		}

		/// <summary>
		/// 增加
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			// Any exception from the rules layer is rethrown wrapped in a LogonException,
			// including one that is already a LogonException. The original message becomes the new
			// message, and the original exception becomes InnerException.
			try
			{	
				ExemplarRules theExemplarRole = new ExemplarRules();
				theExemplarRole.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 修改
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{	
				ExemplarRules theExemplarRole = new ExemplarRules();
				theExemplarRole.updateEntity(entityData);	
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
	
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{	
				ExemplarRules theExemplarRole = new ExemplarRules();
				theExemplarRole.deleteEntity(entityData);	
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}

		/// <summary>
		/// 按主键查询
		/// </summary>
		public DataSet FindByPrimerKey(object strKeyValue) 
		{
			try
			{	
				ExemplarRules theExemplarRole = new ExemplarRules();
				// The DataSet comes back as the rules layer built it; this layer does not check it
				// for null or for an empty result.
				return theExemplarRole.FindByPrimerKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );
			}
		}

		/// <summary>
		/// 查询所有样本
		/// </summary>
		public DataSet FindAll()
		{
			try
			{	
				ExemplarRules theExemplarRole=new ExemplarRules();
				return theExemplarRole.FindAll();			
			}
			catch(Exception ex)
			{
				throw new LogonException (ex.Message,ex );	
			}
		}
	}
}
