/*
 * Relays CRUD and lookup requests for surgery staff records to OperationManRules from a
 * MarshalByRefObject, so a remote caller holds a proxy. Every method creates a new rules object,
 * passes its arguments through and returns the rules result unchanged. Any exception is wrapped in
 * a LogonException that carries the original message and the original exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Operation;

namespace BusinessFacade.His.Operation
{
	/// <summary>
	/// OperationManFacade 的摘要说明。
	/// </summary>
	public class OperationManFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// The constructor does nothing, because no method shares state with another.
		/// </summary>
		public OperationManFacade()
		{
		}    
		
		/// <summary>
		/// 增加实体
		/// </summary>
		/// <param name="entityData">实体DataSet(增加)</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				OperationManRules rules = new OperationManRules();
				// The DataSet is handed over as is; which rows count as new is decided below this
				// layer.
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// Because every error arrives as LogonException, callers must read InnerException
				// to tell one failure from another.
				throw new LogonException(ex.Message , ex);
			}	
		}
		

		/// <summary>
		/// 更新表
		/// </summary>
		/// <param name="entityData">更新内容(Entity构成的DataSet)</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				OperationManRules rules = new OperationManRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="entityData">删除内容(Entity构成的DataSet)</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				OperationManRules rules = new OperationManRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 根据ID查询指定的记录
		/// </summary>
		/// <param name="strKeyValue">主键ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				OperationManRules rules = new OperationManRules();
				// A single key goes through this overload, and several keys go through the
				// ArrayList one.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 根据多个主键ID查询指定的记录
		/// </summary>
		/// <param name="KeyValue">主键ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				OperationManRules rules = new OperationManRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 查询全部记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAll()
		{
			try
			{
				OperationManRules rules = new OperationManRules();
				// The full result set is returned with no paging or filtering at this level.
				return rules.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询获取手术编号的记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAllByOperationNO( string OperationNO )
		{
			try
			{
				OperationManRules rules = new OperationManRules();
				// OperationNO is passed without validation, so an empty value reaches the rules
				// layer.
				return rules.FindAllByOperationNO( OperationNO );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
	}
}
