/*
 * Card audit records are written, changed, deleted and looked up by handing a DataSet or key to
 * Card_Audit_RecordDAO, with one fresh data access opened per call and closed in finally. The
 * three write methods each run inside a SingleTransaction that is rolled back on any exception.
 * Insert goes further: in the same transaction it also updates each row's account through
 * CardAuthorizationDAO. The two lookups open no transaction. Every failure is rethrown as a
 * LogonException that keeps the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using System.Data.Common;

namespace BusinessRules.His.CardClubManager
{
	public class Card_Audit_RecordRules
	{
		/// <summary>
		/// 添加数据实体
		/// </summary>
		/// <param name="entityData">数据实体</param>
		public void insertEntity(DataSet entityData)
		{
			// Each call builds its own data access from the factory singleton, so the class keeps
			// no state between calls.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			// The transaction is tied to this data access, so both DAOs below, built on the same
			// object, take part in it.
			SingleTransaction tran = new SingleTransaction(data);

			tran.Begin();

			try
			{
				EntityDAO.His.CardClubManager.Card_Audit_RecordDAO entityDAO = new EntityDAO.His.CardClubManager.Card_Audit_RecordDAO(data);

				//插入审核记录表
				entityDAO.insertEntity(entityData);

				//更新会员表中的审核状态
				EntityDAO.His.CardClubManager.CardAuthorizationDAO cardAuthorizationDAO = new EntityDAO.His.CardClubManager.CardAuthorizationDAO(data);

				// The table is looked up by this exact name; if the DataSet lacks it the indexer
				// returns null, the loop throws and the whole insert is rolled back. Each row
				// needs an ACCOUNT_ID column.
				foreach (DataRow dataRow in entityData.Tables["T_CARD_ADUIT_RECORD"].Rows)
				{
					// One update per row, always with state 0; two rows for the same account
					// simply update it twice.
					cardAuthorizationDAO.updateAUDITING_STATEbyAccount_ID(dataRow["ACCOUNT_ID"].ToString(), 0);
				}

				// Commit comes only after the audit insert and every account update have
				// succeeded, so they are stored together or not at all.
				tran.Commit();
			}
			catch (Exception ex)
			{
			    // Undoes the audit insert and any account updates already made before the
			    // exception is rewrapped.
			    tran.Rollback();

				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				// Runs on success and on rethrow alike, so the connection is closed on both paths.
				data.Close();
			}
		}

		/// <summary>
		/// 更新数据实体
		/// </summary>
		/// <param name="entityData">数据实体</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			SingleTransaction tran = new SingleTransaction(data);

			tran.Begin();

			try
			{
				EntityDAO.His.CardClubManager.Card_Audit_RecordDAO entityDAO = new EntityDAO.His.CardClubManager.Card_Audit_RecordDAO(data);

				entityDAO.updateEntity(entityData);

				tran.Commit();
			}
			catch (Exception ex)
			{
				tran.Rollback();

				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 删除数据实体
		/// </summary>
		/// <param name="entityData">数据实体</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			SingleTransaction tran = new SingleTransaction(data);

			tran.Begin();

			try
			{
				EntityDAO.His.CardClubManager.Card_Audit_RecordDAO entityDAO = new EntityDAO.His.CardClubManager.Card_Audit_RecordDAO(data);

				entityDAO.deleteEntity(entityData);

				tran.Commit();
			}
			catch (Exception ex)
			{
				tran.Rollback();

				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 根据主键返回数据集
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Read-only, so no transaction is begun; the DAO result is returned before finally
			// closes the connection.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			try
			{
				EntityDAO.His.CardClubManager.Card_Audit_RecordDAO entityDAO = new EntityDAO.His.CardClubManager.Card_Audit_RecordDAO(data);

				return entityDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 根据主键集返回数据集
		/// </summary>
		/// <param name="KeyValue">主键集</param>
		/// <returns>数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			try
			{
				EntityDAO.His.CardClubManager.Card_Audit_RecordDAO entityDAO = new EntityDAO.His.CardClubManager.Card_Audit_RecordDAO(data);

				// The key list is handed to the DAO unchanged; how the keys combine into a query
				// is left to the DAO.
				return entityDAO.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
	}
}
