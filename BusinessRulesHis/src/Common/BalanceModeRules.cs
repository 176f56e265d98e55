/*
 * Handles balance-mode records through BalanceModeDAO. Each call opens its own connection from
 * DataAccessFactory and closes it in finally. Writes run in a SingleTransaction that commits on
 * success and rolls back before rethrowing as LogonException. The insert path differs from the
 * others: before saving, it stamps every newly added row with a serial number from MaxSerialNo for
 * table "D_BALANCE_MODE", padded to four digits. It then saves the whole DataSet through the DAO's
 * updateEntity. Lookups forward straight to the DAO without a transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using IBusinessRules.His.Common;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Common
{
	public class BalanceModeRules
	{
		public BalanceModeRules()
		{
		}

		/// <summary>
		/// Requires entityData to hold at least one table. A missing Tables[0] throws inside the
		/// try, so it is rolled back and wrapped like any other failure.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				BalanceModeDAO  BalanceModeDAO = new BalanceModeDAO(accessHelper);

				// Only rows whose RowState is Added get a key. Unchanged, modified and deleted
				// rows pass through untouched, and an empty table still reaches the DAO call.
				foreach (DataRow daRow in entityData.Tables[0].Rows)
				{
					if(daRow.RowState == DataRowState.Added)
					{
						// A fresh serial is requested for every added row, on the same
						// accessHelper the transaction was begun on. Three added rows mean three
						// calls.
						string MaxSerialNo=EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(accessHelper,"D_BALANCE_MODE");

						// PadLeft only widens, never truncates: "7" becomes "0007", while "12345"
						// stays "12345".
						MaxSerialNo=MaxSerialNo.PadLeft(4,'0');

						// Overwrites any ORDERID the caller put on an added row.
						daRow["ORDERID"] = MaxSerialNo;
					}
				}
				// After the keys are set, the DataSet is saved through updateEntity, not
				// insertEntity, in the same transaction as the serial lookups.
				BalanceModeDAO.updateEntity(entityData);

				t.Commit();
			}
			catch (Exception ex)
			{
				// Rolls back the save and anything the serial lookups did on this connection, then
				// wraps the exception.
				t.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}
		}

		public void updateEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				BalanceModeDAO  BalanceModeDAO = new BalanceModeDAO(accessHelper);
				BalanceModeDAO.updateEntity(entityData);
				
				t.Commit();
			}
			catch (Exception ex)
			{
				t.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				BalanceModeDAO  BalanceModeDAO = new BalanceModeDAO(accessHelper);
				BalanceModeDAO.deleteEntity(entityData);
				
				t.Commit();
			}
			catch (Exception ex)
			{
				t.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				BalanceModeDAO  BalanceModeDAO = new BalanceModeDAO(accessHelper);
				return BalanceModeDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				BalanceModeDAO  BalanceModeDAO = new BalanceModeDAO(accessHelper);
				return BalanceModeDAO.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}

		public DataSet FindAll()
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				BalanceModeDAO  BalanceModeDAO = new BalanceModeDAO(accessHelper);
				return BalanceModeDAO.FindAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				accessHelper.Close();
			}			
		}
	}
}
