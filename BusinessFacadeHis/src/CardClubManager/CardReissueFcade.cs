/*
 * Exposes card reissue operations by passing each request to a new CardReissueRules instance and
 * returning its result unchanged. Deriving from MarshalByRefObject lets remoting clients in
 * another application domain call it through a proxy rather than a copy. The class holds no
 * fields, so calls share no state and can come in any order. Every method catches any exception
 * and throws a LogonException built from the original message and the caught exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.CardClubManager
{
	/// <summary>
	/// Summary description for CardReissueFcade.
	/// </summary>
	public class CardReissueFcade:MarshalByRefObject
	{
		/// <summary>
		/// Nothing to set up, because each method builds its own rules object.
		/// </summary>
		public CardReissueFcade()
		{

		}
		
		/// <summary>
		/// 增加实体数据
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardReissueRules Rules = new BusinessRules.His.CardClubManager.CardReissueRules();
				Rules.insertEntity(entityData);
			}
			catch (Exception exp)
			{
				// Callers get a LogonException for every failure, whatever its cause, and the
				// caught exception is handed to it together with its message.
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// 实体更新
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{			
				BusinessRules.His.CardClubManager.CardReissueRules Rules = new BusinessRules.His.CardClubManager.CardReissueRules();
				Rules.updateEntity(entityData);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// 实体删除
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{			
				BusinessRules.His.CardClubManager.CardReissueRules Rules = new BusinessRules.His.CardClubManager.CardReissueRules();
				Rules.deleteEntity(entityData);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// FindByPrimaryKey(ArrayList) also exists, so an ArrayList argument or a bare null goes to
		/// that overload, since ArrayList is more specific than object. A single key such as the
		/// string "A01" lands here.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardReissueRules Rules = new BusinessRules.His.CardClubManager.CardReissueRules();
				return Rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
				
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardReissueRules Rules = new BusinessRules.His.CardClubManager.CardReissueRules();
				return Rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
				
		}
		
		/// <summary>
		/// 根据CardID骰子子信息
		/// </summary>
		/// <param name="CardID"></param>
		/// <returns></returns>
		public DataSet SelectPatientAndCardInfoByCardID_Reissue(string CardID)
		{
			try
			{
				BusinessRules.His.CardClubManager.CardReissueRules Rules = new BusinessRules.His.CardClubManager.CardReissueRules();
				return Rules.SelectPatientAndCardInfoByCardID_Reissue(CardID);
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		/// <summary>
		/// A failure during the check reaches the caller as a LogonException, not as false, so
		/// false only ever comes from the rules object itself.
		/// </summary>
		public bool IsReissued(string CardID,string AccountID)
		{
			try 
			{
				BusinessRules.His.CardClubManager.CardReissueRules CRules=new BusinessRules.His.CardClubManager.CardReissueRules();
				return CRules.IsReissued(CardID,AccountID);
			}
			catch (System.Exception exp) 
			{
				throw new LogonException(exp.Message, exp);
			}
		}		



	}
}
