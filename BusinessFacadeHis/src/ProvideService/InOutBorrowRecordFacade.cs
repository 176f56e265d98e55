/*
 * Exposes stock exchange and borrow records to remote callers through a MarshalByRefObject,
 * passing every request to InOutBorrowRecordRules. The methods cover inserting, updating and
 * deleting records by exchange number or primary key, and several query overloads. There is also
 * batch auditing of exchange orders and the recording of returned borrowed goods. Each method
 * creates a fresh rules object, passes its arguments on in the same order and returns the result
 * untouched. Any exception is rewrapped as LogonException with the original kept inside. Many
 * overloads share the names FindExchangeInfo and FindBorrowInfo, so the compiler picks among them
 * purely by the count and types of the arguments.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ProvideService;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	/// InOutBorrowRecordFacade 的摘要说明。
	/// </summary>
	public class InOutBorrowRecordFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// No state is set up; every method creates its own rules object.
		/// </summary>
		public InOutBorrowRecordFacade()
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
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The DataSet is forwarded as is, so the rules layer decides which rows are
				// written.
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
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
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// As with insert, all rows in the DataSet go to the rules update in one call.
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
		/// <param name="exchangeNo">调拨单号</param>
		public void deleteEntity(string exchangeNo)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// Unlike the other facades, delete takes an exchange number string rather than a
				// DataSet, so the rules layer decides which rows that number covers.
				rules.deleteEntity(exchangeNo);
			}
			catch(Exception ex)
			{
				// The caller must read InnerException to learn why the delete failed, because the
				// type seen here is always LogonException.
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
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The key is passed as object, so its runtime type must suit the rules lookup.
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
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// Several keys travel together as one ArrayList in a single call.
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
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// Nothing narrows this query at the facade level.
				return rules.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 按主键值删除记录
		/// </summary>
		/// <param name="strKeyValue">表的主键ID</param>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// This removes rows by primary key, whereas deleteEntity works by exchange number;
				// the two are separate rules calls.
				rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询调拨入库信息
		/// </summary>
		/// <param name="storeroomId">申请库房ID</param>
		/// <param name="exchangeMode">调拨方式</param>
		/// <param name="exchangeState">调拨状态</param>
		/// <returns>调拨单信息</returns>
		public DataSet FindExchangeInfo(string storeroomId, string exchangeMode, int exchangeState)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The argument types (string, string, int) pick this overload. Passing an exchange
				// number in place of storeroomId would still compile.
				return rules.FindExchangeInfo(storeroomId, exchangeMode, exchangeState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 按调拨单号查询调拨信息
		/// </summary>
		/// <param name="exchangeNo">调拨单号</param>
		/// <param name="exchangeState">调拨状态</param>
		/// <returns>调拨单信息</returns>
		public DataSet FindExchangeInfo(string exchangeNo, int exchangeState)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The (string, int) signature selects the lookup by exchange number and state.
				return rules.FindExchangeInfo(exchangeNo, exchangeState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 按调拨单号查询调拨数据
		/// </summary>
		/// <param name="exchangeNo">调拨单号</param>
		/// <param name="exchangeMode">调拨方式</param>
		/// <param name="exchangeState">调拨状态</param>
		/// <param name="storeroomId">申请库房ID</param>
		public DataSet FindExchangeInfo(string exchangeNo, string exchangeMode, int exchangeState, string storeroomId)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// This overload adds storeroomId as the fourth argument, after exchangeNo,
				// exchangeMode and exchangeState, and forwards them in that order.
				return rules.FindExchangeInfo(exchangeNo, exchangeMode, exchangeState, storeroomId);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 按调拨单号查询调拨数据
		/// </summary>
		/// <param name="exchangeNo">调拨单号</param>
		/// <param name="exchangeMode">调拨方式</param>
		/// <param name="exchangeState">调拨状态</param>
		/// <returns>调拨单信息</returns>
		public DataSet FindExchangeData(string exchangeNo, string exchangeMode, int exchangeState)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The three arguments are forwarded unchanged to FindExchangeData, which is a
				// different rules method from FindExchangeInfo.
				return rules.FindExchangeData(exchangeNo, exchangeMode, exchangeState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 调拨单串审
		/// </summary>
		/// <param name="ds">调拨单信息</param>
		/// <returns>结果信息集</returns>
		public DataSet ExchangeAuditing(DataSet ds)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The DataSet that comes back from the rules layer is returned as is, so callers
				// read the audit outcome from it.
				return rules.ExchangeAuditing(ds);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 库库调拨查询
		/// </summary>
		/// <param name="storeroomId">出库库房ID</param>
		/// <param name="officeId">申请库房ID</param>
		/// <param name="exchangeMode">调拨方式</param>
		/// <param name="exchangeState">调拨状态</param>
		/// <param name="returnState">退回状态</param>
		public DataSet FindBorrowInfo(string storeroomId, string officeId, string exchangeMode, int exchangeState, int returnState)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The five-argument form differs from the four-argument one below only by the
				// trailing returnState.
				return rules.FindBorrowInfo(storeroomId, officeId, exchangeMode, exchangeState, returnState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 按单号查询借用出库信息
		/// </summary>
		/// <param name="exchangeNo">调拨单号</param>
		/// <param name="exchangeState">调拨状态</param>
		/// <param name="returnState">退回状态</param>
		public DataSet FindBorrowInfo(string exchangeNo, int exchangeState, int returnState)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// A string followed by two ints picks this overload. exchangeState comes before
				// returnState, and both are plain ints, so swapping them still compiles.
				return rules.FindBorrowInfo(exchangeNo, exchangeState, returnState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 按用途查询借用出库信息
		/// </summary>
		/// <param name="exchangeState">调拨状态</param>
		/// <param name="exchangeMode">调拨方式</param>
		/// <param name="storeroomId">出库库房ID</param>
		/// <param name="officeId">申请库房ID</param>
		public DataSet FindBorrowInfo(int exchangeState, string exchangeMode, string storeroomId, string officeId)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// Putting the int first is what tells this overload apart from the other
				// FindBorrowInfo forms.
				return rules.FindBorrowInfo(exchangeState, exchangeMode, storeroomId, officeId);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 退回借用入库
		/// </summary>
		/// <param name="entityData">更新内容(Entity构成的DataSet)</param>
		public void UpdateReturnData(DataSet entityData)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// All rows in the DataSet go to the rules method in one call; the facade does not
				// inspect them.
				rules.UpdateReturnData(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询调拨入库信息
		/// </summary>
		/// <param name="exchangeNo">周转库房ID.调配单号</param>
		/// <param name="exchangeState">调拨状态</param>
		/// <param name="officeID">门诊库房</param>
		/// <param name="belongOfficeID">所属周转库</param>
		public DataSet FindExchangeInfo(string exchangeNo, int exchangeState , string officeID , string belongOfficeID)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The signature (string, int, string, string) tells this overload apart from the
				// other FindExchangeInfo forms by where the int sits.
				return rules.FindExchangeInfo(exchangeNo, exchangeState , officeID , belongOfficeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询调拨入库信息
		/// </summary>
		/// <param name="storeroomId">申请库房ID</param>
		/// <param name="officeId">出库库房ID</param>
		/// <param name="exchangeMode">调拨方式</param>
		/// <param name="exchangeState">调拨状态</param>
		public DataSet FindBorrowInfo(string storeroomId, string officeId, string exchangeMode, int exchangeState)
		{
			try
			{
				InOutBorrowRecordRules rules = new InOutBorrowRecordRules();
				// The parameter notes on this overload give storeroomId and officeId the opposite
				// roles from the five-argument version. The facade forwards both in the same
				// positions either way.
				return rules.FindBorrowInfo(storeroomId, officeId, exchangeMode, exchangeState);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
	}
}
