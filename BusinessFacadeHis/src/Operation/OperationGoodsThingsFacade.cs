/*
 * Forwards insert, update, delete and lookup calls for surgery goods records to
 * OperationGoodsThingsRules, across a MarshalByRefObject boundary so that remote callers work
 * through a proxy. Each method creates its own rules object, passes its arguments on unchanged and
 * returns the result as it comes. Any failure is rethrown as LogonException, with the original
 * exception kept inside. Insert is the one call that takes two DataSets, and both are handed over
 * together.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Operation;

namespace BusinessFacade.His.Operation
{
	/// <summary>
	/// OperationGoodsThingsFacade 的摘要说明。
	/// </summary>
	public class OperationGoodsThingsFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// The class has no state to initialise; the rules object is created per call.
		/// </summary>
		public OperationGoodsThingsFacade()
		{
		}    
		
		/// <summary>
		/// 增加实体
		/// </summary>
		/// <param name="entityData">实体DataSet(增加)</param>
		public void insertEntity(DataSet entityData , DataSet menentityData)
		{
			try
			{
				OperationGoodsThingsRules rules = new OperationGoodsThingsRules();
				// Both DataSets reach the rules layer in a single call, so any ordering or
				// grouping between them is handled there, not in this facade.
				rules.insertEntity( entityData , menentityData );
			}
			catch(Exception ex)
			{
				// The wrapper keeps the original message, so the text shown to the caller matches
				// the underlying error.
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
				OperationGoodsThingsRules rules = new OperationGoodsThingsRules();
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
				OperationGoodsThingsRules rules = new OperationGoodsThingsRules();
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
				OperationGoodsThingsRules rules = new OperationGoodsThingsRules();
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
				OperationGoodsThingsRules rules = new OperationGoodsThingsRules();
				// The ArrayList of keys is passed as one argument, so lookup by several keys costs
				// one call through the remote proxy.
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
				OperationGoodsThingsRules rules = new OperationGoodsThingsRules();
				// No filter is passed, so how many rows come back depends only on the rules layer.
				return rules.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询手术编号的记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindByOperationNO( string OperationNO )
		{
			try
			{
				OperationGoodsThingsRules rules = new OperationGoodsThingsRules();
				// The one-argument form maps to the matching one-argument rules overload.
				return rules.FindByOperationNO( OperationNO );
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		
		/// <summary>
		/// 查询手术编号的记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindByOperationNO( string OperationNO , string type)
		{
			try
			{
				OperationGoodsThingsRules rules = new OperationGoodsThingsRules();
				// type is forwarded as given, including null, to the two-argument rules overload.
				return rules.FindByOperationNO( OperationNO,type);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
	}
}
