/*
 * Gives remote callers access to message records and rollback report queries. Each method creates
 * a new MessageRules object, calls the matching IMessageRules member, and returns that result
 * unchanged. The facade has no fields, so calls share no state and can be made in any order. Every
 * failure, including one thrown while the rules object is being built, is rethrown as
 * LogonException with the original message and the original exception as InnerException.
 */
using System;
using System.Data;
using BusinessRules.His.ErpPad;
using IBusinessRules.His.ErpPad;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain work through a
	/// proxy, so each call runs where the facade lives and DataSets cross that boundary.
	/// </summary>
	public class MessageFacade:System.MarshalByRefObject
	{
		public MessageFacade()
		{}

		/// <summary>
		/// The caller's DataSet goes straight to the rules layer with no checks here, so that layer
		/// decides which rows and columns are required.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try 
			{
				IBusinessRules.His.ErpPad.IMessageRules boMessageRules = new MessageRules();
				boMessageRules.insertEntity(entityData);
			}
			catch(Exception exp) 
			{
				// The wrapper replaces the original exception type, so a caller that needs the
				// underlying database or validation error must read InnerException.
				throw new LogonException(exp.Message, exp);
			}
		} 

		public void updateEntity(System.Data.DataSet entityData)
		{
			try 
			{
				IBusinessRules.His.ErpPad.IMessageRules boMessageRules = new MessageRules();
				boMessageRules.updateEntity(entityData);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 

		public void deleteEntity(System.Data.DataSet entityData)
		{
			try 
			{
				IBusinessRules.His.ErpPad.IMessageRules boMessageRules = new MessageRules();
				boMessageRules.deleteEntity(entityData);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 


		/// <summary>
		/// Single-key lookup. An ArrayList argument binds to the ArrayList overload below, because
		/// C# picks the more specific parameter type over object.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
			try 
			{
				IBusinessRules.His.ErpPad.IMessageRules boMessageRules = new MessageRules();
				return boMessageRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 

		/// <summary>
		/// The same ArrayList instance is passed on, and its count is not checked here.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
			try 
			{
				IBusinessRules.His.ErpPad.IMessageRules boMessageRules = new MessageRules();
				return boMessageRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		} 
		
		public DataSet FindMessage(string MessageID)
		{
			try
			{
				IMessageRules boMessageRules = new MessageRules();
				return boMessageRules.FindMessage(MessageID);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// The three strings are forwarded in the order Content, MessageID, Fromer, so swapping two
		/// of them still compiles but sends the wrong values.
		/// </summary>
		public void updateMessage(string Content,string MessageID,string Fromer)
		{
			try 
			{
				IMessageRules boMessageRules = new MessageRules();
				boMessageRules.updateMessage(Content,MessageID,Fromer);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// 取撤销发药报表信息
		/// </summary>
		/// <param name="beginTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="inHosID">病区编码</param>
		/// <param name="officeID">科室编码</param>
		public DataSet FindRollBackInfo(DateTime beginTime,DateTime endTime,string inHosID,string officeID)
		{
			// The dates and codes are forwarded as given, and the facade does not check that
			// beginTime precedes endTime.
			try
			{
				IMessageRules boMessageRules = new MessageRules();
				return boMessageRules.FindRollBackInfo(beginTime, endTime,inHosID ,officeID);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// FindRollBackInfo_Current
		/// </summary>
		/// <param name="beginTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <param name="inHosID">病区编码</param>
		/// <param name="officeID">科室编码</param>
		/// <returns>撤销发药报表的当前数据（已收费，未发药，发出消息）</returns>
		public DataSet FindRollBackInfo_Current(DateTime beginTime,DateTime endTime,string inHosID,string officeID)
		{
			// Takes the same inputs and uses the same wrapping as FindRollBackInfo, but calls the
			// rules layer's _Current query.
			try
			{
				IMessageRules boMessageRules = new MessageRules();
				return boMessageRules.FindRollBackInfo_Current(beginTime, endTime,inHosID ,officeID);
			}
			catch(Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}
	}
}
