/*
 * Business-layer wrapper for card logout records. Each public method opens its own connection from
 * DataAccessFactory, hands it to CardLogoutDAO (and, for insert, also to CardAuthorizationDAO),
 * and closes it in finally. Writes run inside a SingleTransaction that commits on success and
 * rolls back on any exception, while reads use no transaction. Every exception is rethrown as
 * LogonException carrying the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.CardClubManager
{ 
	/// <summary>
	///  The CardLogoutRules  class provides the business rules for the CardLogout.
	/// </summary>
	public class CardLogoutRules
	{
		/// <summary>
		/// constructor
		/// </summary>
		public CardLogoutRules()
		{
		}

		/// <summary>
		/// Records a card logout in two steps on one connection and one transaction. It first
		/// changes the account's circuit state, then inserts the logout row, and Commit runs only
		/// after both calls return.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{

			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();


			SingleTransaction objTran=new SingleTransaction(data);
			objTran.Begin();
			
			try 
			{
				//Create the Object of EntityDAO.CardLogoutDAO
				EntityDAO.His.CardClubManager.CardLogoutDAO objMaster=new EntityDAO.His.CardClubManager.CardLogoutDAO(data);
				String StrOldcardNo=string.Empty;
				//状态信息
				int stateInformation =-1;
				//删除卡
				stateInformation=2;
				// Takes ACCOUNT_ID from the first row of T_CARD_LOGOUT and trims it. An empty
				// table or a missing column throws here, before any write, and ends in rollback
				// and LogonException.
				StrOldcardNo=entityData.Tables["T_CARD_LOGOUT"].Rows[0]["ACCOUNT_ID"].ToString().Trim();
				EntityDAO.His.CardClubManager.CardAuthorizationDAO objCAuthorizationMaster = new EntityDAO.His.CardClubManager.CardAuthorizationDAO(data);
				// Writes state value 2 for that account through the same IDataAccess, ahead of the
				// logout insert.
				objCAuthorizationMaster.updateCIRCUIT_STATEbyAccount_ID(StrOldcardNo,stateInformation);
				objMaster.insertEntity(entityData);
				objTran.Commit();

			} 
			catch (Exception err) 
			{
					// Rollback comes before the rethrow, so a failure in either the state update
					// or the insert is not committed.
					objTran.Rollback();
					throw new LogonException(err.Message,err);
			} 
			finally 
			{
				// Runs after commit, rollback or rethrow alike, so the connection opened at the
				// top is closed on every path.
				data.Close();
			}
	    }


		/// <summary>
		/// Same begin, commit, rollback and close pattern as insertEntity, but with only the DAO
		/// update and no authorization step.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{

			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();


			SingleTransaction objTran=new SingleTransaction(data);
			objTran.Begin();
			
			try 
			{
				//Create the Object of EntityDAO.CardLogoutDAO
				EntityDAO.His.CardClubManager.CardLogoutDAO objMaster=new EntityDAO.His.CardClubManager.CardLogoutDAO(data);
				objMaster.updateEntity(entityData);
				objTran.Commit();

			} 
			catch (Exception err) 
			{
				objTran.Rollback();
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}

		public void deleteEntity(DataSet entityData){

			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction objTran=new SingleTransaction(data);
			objTran.Begin();
			
			try 
			{
				//Create the Object of EntityDAO.CardLogoutDAO
				EntityDAO.His.CardClubManager.CardLogoutDAO objMaster=new EntityDAO.His.CardClubManager.CardLogoutDAO(data);
				objMaster.deleteEntity(entityData);
				objTran.Commit();

			} 
			catch (Exception err) 
			{
					objTran.Rollback();
					throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}


		/// <summary>
		/// query EntityDAO by primary key
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue){
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try 
			{
				//Create the Object of EntityDAO.CardLogoutDAO
				EntityDAO.His.CardClubManager.CardLogoutDAO objMaster=new EntityDAO.His.CardClubManager.CardLogoutDAO(data);
				return objMaster.FindByPrimaryKey(strKeyValue);

			} 
			catch (Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}
		/// <summary>
		/// Overload that forwards a list of key values to the DAO instead of a single key; it only
		/// reads, so it opens no transaction.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try 
			{
				//Create the Object of EntityDAO.CardLogoutDAO
				EntityDAO.His.CardClubManager.CardLogoutDAO objMaster=new EntityDAO.His.CardClubManager.CardLogoutDAO(data);
				return objMaster.FindByPrimaryKey(KeyValue);

			} 
			catch (Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}
		//<summary>
		//根据AccountID 查询病人注销及卡信息
		//</summary>
		public DataSet SelectPatientAndCardInfoByAccount_ID_LOGOUT(String Account_ID) 
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			try 
			{
				//Create the Object of EntityDAO.CardLogoutDAO
				EntityDAO.His.CardClubManager.CardLogoutDAO objMaster=new EntityDAO.His.CardClubManager.CardLogoutDAO(data);
				return objMaster.SelectPatientAndCardInfoByAccount_ID_LOGOUT(Account_ID);

			} 
			catch (Exception err) 
			{
				throw new LogonException(err.Message,err);
			} 
			finally 
			{
				data.Close();
			}
		}
	}
}
