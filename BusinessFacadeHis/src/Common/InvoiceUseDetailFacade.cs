/*
 * Exposes invoice usage detail records to remote callers by forwarding each call to a new
 * InvoiceUseDetailRules object and returning its result unchanged. Besides record insert, update,
 * delete and lookup, it offers queries by invoice type and operator. Several of these return a
 * plain string rather than a DataSet, so callers have to parse any number they need from it. Every
 * method converts any exception into a Sylatro.ExceptionManagement.LogonException that keeps the
 * original message and holds the original as inner exception. The class has no fields, so calls
 * are independent and can come in any order, and MarshalByRefObject allows by-reference use across
 * application domains.
 */
using System;
using System.Data;
using System.Collections;

using EntityData.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	public class InvoiceUseDetailFacade : MarshalByRefObject
	{
		public InvoiceUseDetailFacade()
		{
		}
		///<summary>
		///插入一条记录 返回 操作结果
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// The DataSet goes through untouched, so row checks and any key handling belong to
				// InvoiceUseDetailRules.
				rules.insertEntity(entityData);
			}
			catch (Exception  exc) 
			{
				// Every exception is caught here, including a LogonException from the rules layer,
				// which is then wrapped a second time.
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///更改一条记录 返回 操作结果
		///</summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				rules.updateEntity(entityData);
			}
			catch (Exception exc) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///删除一条记录 返回 操作结果
		///</summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				rules.deleteEntity(entityData);
			}
			catch (Exception exc) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}

		///<summary>
		///根据 主键 查询一条记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// A key typed as ArrayList binds to the next overload at compile time, and any
				// other type binds here.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception exc) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///根据 主键 查询所记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				return  rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception exc) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///查询所有记录 返回 操作结果
		///</summary>
		public DataSet FindAll()
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				return  rules.FindAll();
			}
			catch (Exception exc) 
			{
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///根据 开票员 发票种类 显示 最大的发票段的ID
		///</summary>
		public string FindByInvoiceAndOperator(string InvoiceType,string Operator,int InvoiceState)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// InvoiceState is an int forwarded unchanged, and the identifier comes back as a
				// string, not a DataSet.
				return rules.FindByInvoiceAndOperator(InvoiceType,Operator,InvoiceState);
			}
			catch(Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///根据 查询所有开票员 和发票种类
		///</summary>
		public DataSet FindAllDisTinctOperatorAndInvoiceType()
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// The overload without arguments passes no invoice type, while the one below
				// narrows the query by invoiceType.
				return rules.FindAllDisTinctOperatorAndInvoiceType();
			}
			catch(Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///根据 查询所有开票员 和发票种类
		///</summary>
		public DataSet FindAllDisTinctOperatorAndInvoiceType(string invoiceType)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// invoiceType is forwarded as given, with no null or empty check in this facade.
				return rules.FindAllDisTinctOperatorAndInvoiceType(invoiceType);
			}
			catch(Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		
		///<summary>
		///查询 已部分使用和使用完的发票个数
		///</summary>
		public string FindByCountOverType(string InvoiceType,string Operator)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// The result is a string, so a caller that needs a number has to parse it.
				return rules.FindByCountOverType(InvoiceType,Operator);
			}
			catch(Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///根据 查询作废发票的个数
		///</summary>
		public string FindByCountMangle(string InvoiceType,string Operator)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// Takes the same InvoiceType and Operator pair as the method above, and also
				// returns a string.
				return rules.FindByCountMangle(InvoiceType,Operator);
			}
			catch(Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		///<summary>
		///根据 查询退票发票的个数
		///</summary>
		public string FindByCountreturnInvoice(string InvoiceType,string Operator)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// Same argument pair and string return as the two methods above, with the
				// selection done by the rules layer.
				return rules.FindByCountreturnInvoice(InvoiceType,Operator);
			}
			catch(Exception exc)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		
		
		/// <summary>
		/// Takes the same InvoiceType and Operator pair as the three methods above, and returns the
		/// rules layer's string result unchanged.
		/// </summary>
		public string FindByCountCancelletion(string InvoiceType,string Operator)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				return rules.FindByCountCancelletion(InvoiceType,Operator);
			}
			catch(Exception exc)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
			}
		}
		/// <summary>
		/// 挂号收费时选择发票用
		/// </summary>
		public DataSet FindData()
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// Takes no arguments, so which invoices are offered is decided entirely by the
				// rules layer.
				return rules.FindData();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据发票号,发票类型查询发票是什么状态
		/// </summary>
		/// <returns></returns>
		public DataSet FindInvoiceStateByInvoiceID(string oldInvoice,string InvoiceType)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// The first argument is named oldInvoice here, and both strings are forwarded in
				// the same order.
				return rules.FindInvoiceStateByInvoiceID(oldInvoice,InvoiceType);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据当前的发票号查出前一张发票号
		/// </summary>
		/// <param name="currentInvoice"></param>
		/// <returns></returns>
		public string GetOldInvoice(string currentInvoice)
		{
			try
			{
				InvoiceUseDetailRules rules = new InvoiceUseDetailRules();
				// Only currentInvoice is forwarded; working out the previous number happens in the
				// rules layer, and its string is returned unchanged.
				return rules.GetOldInvoice(currentInvoice);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	}
}
