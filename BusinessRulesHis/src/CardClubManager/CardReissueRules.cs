/*
 * Business rules for card reissue records, each method opening its own data-access connection and
 * handing it to a CardReissueDAO. Writes run inside a SingleTransaction that is committed on
 * success and rolled back on any exception. Reads run without a transaction. Every failure is
 * rethrown as LogonException with the original as inner exception, and the connection is closed in
 * finally. Insert also assigns a transaction id and passes the account and new card id to
 * CardAuthorizationDAO within the same transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.CardClubManager
{
	public class CardReissueRules
	{
		public CardReissueRules()
		{
		}

		//insert
		public void insertEntity(DataSet entityData)
		{
			// Each call gets a fresh connection, so nothing is shared between calls or between
			// instances.
			IDataAccess pDA = DataAccessFactory.instance.CreateDataAccess();
			pDA.Open();
			SingleTransaction tran = new SingleTransaction(pDA);
			tran.Begin();
			try
			{
				// Both DAOs are built on pDA, so their writes join the transaction begun above.
				EntityDAO.His.CardClubManager.CardReissueDAO dao=new EntityDAO.His.CardClubManager.CardReissueDAO(pDA);
				EntityDAO.His.CardClubManager.CardAuthorizationDAO ca1dao=new EntityDAO.His.CardClubManager.CardAuthorizationDAO(pDA);
				string TRANSACTION_ID=string.Empty;
				string OldAccountID=string.Empty;
				string NEWCARDID=string.Empty;
				// Only the first row of T_CARD_REISSUE is read; an empty table throws here and
				// ends in the rollback below.
				OldAccountID=entityData.Tables["T_CARD_REISSUE"].Rows[0]["ACCOUNT_ID"].ToString();
				NEWCARDID=entityData.Tables["T_CARD_REISSUE"].Rows[0]["NEWCARDID"].ToString();
				// The id is the operator text, a 14-digit local timestamp, then the new card id:
				// operator "A7" and card "9001" give "A7", fourteen digits, then "9001".
				TRANSACTION_ID=entityData.Tables["T_CARD_REISSUE"].Rows[0]["OPERATOR"].ToString()+DateTime.Now.ToString("yyyyMMddHHmmss")+entityData.Tables["T_CARD_REISSUE"].Rows[0]["NEWCARDID"].ToString();
				entityData.Tables["T_CARD_REISSUE"].Rows[0].BeginEdit();
				// The id goes into the caller's row before the DAO insert, so it is part of the
				// inserted data and stays in the caller's DataSet.
				entityData.Tables["T_CARD_REISSUE"].Rows[0]["TRANSACTION_ID"]=TRANSACTION_ID;
				entityData.Tables["T_CARD_REISSUE"].Rows[0].EndEdit();
				// Runs before the reissue insert; if that insert fails, both writes reach the same
				// Rollback.
				ca1dao.updateCARDIDByAccount_ID(OldAccountID,NEWCARDID);
				dao.insertEntity(entityData);
				tran.Commit();
			}
			catch(Exception ex)
			{
				tran.Rollback();
				// Every exception, data or otherwise, reaches callers as LogonException.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				pDA.Close();
			}
		}

		//update
		public void updateEntity(DataSet entityData)
		{
			IDataAccess pDA = DataAccessFactory.instance.CreateDataAccess();
			pDA.Open();
			SingleTransaction tran = new SingleTransaction(pDA);
			tran.Begin();
			try
			{
				EntityDAO.His.CardClubManager.CardReissueDAO dao=new EntityDAO.His.CardClubManager.CardReissueDAO(pDA);
				dao.updateEntity(entityData);
				tran.Commit();
			}
			catch(Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				pDA.Close();
			}
		}

		//delete
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess pDA = DataAccessFactory.instance.CreateDataAccess();
			pDA.Open();
			SingleTransaction tran = new SingleTransaction(pDA);
			tran.Begin();
			try
			{
				EntityDAO.His.CardClubManager.CardReissueDAO dao=new EntityDAO.His.CardClubManager.CardReissueDAO(pDA);
				dao.deleteEntity(entityData);
				tran.Commit();
			}
			catch(Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				pDA.Close();
			}
		}

		//find
		public DataSet FindByPrimaryKey(System.Object strKeyValue)
		{
			IDataAccess pDA = DataAccessFactory.instance.CreateDataAccess();
			pDA.Open();
			try
			{
				EntityDAO.His.CardClubManager.CardReissueDAO dao=new EntityDAO.His.CardClubManager.CardReissueDAO(pDA);
				// Reads open no transaction; the connection is still closed in finally after the
				// result is returned.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				pDA.Close();
			}
		}

		/// <summary>
		/// Overload for a composite key passed as an ArrayList, forwarded unchanged to the DAO.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess pDA = DataAccessFactory.instance.CreateDataAccess();
			pDA.Open();
			try
			{
				EntityDAO.His.CardClubManager.CardReissueDAO dao=new EntityDAO.His.CardClubManager.CardReissueDAO(pDA);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				pDA.Close();
			}
		}

		public DataSet SelectPatientAndCardInfoByCardID_Reissue(string CardID)
		{
			IDataAccess pDA = DataAccessFactory.instance.CreateDataAccess();
			pDA.Open();
			try
			{
				EntityDAO.His.CardClubManager.CardReissueDAO dao=new EntityDAO.His.CardClubManager.CardReissueDAO(pDA);
				return dao.SelectPatientAndCardInfoByCardID_Reissue(CardID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				pDA.Close();
			}
		}
	

		public bool IsReissued(string CardID,string AccountID)
		{
			IDataAccess pDA = DataAccessFactory.instance.CreateDataAccess();
			pDA.Open();
			try
			{
				EntityDAO.His.CardClubManager.CardReissueDAO dao=new EntityDAO.His.CardClubManager.CardReissueDAO(pDA);
				return dao.IsReissued(CardID,AccountID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				pDA.Close();
			}
		}
	}
}
