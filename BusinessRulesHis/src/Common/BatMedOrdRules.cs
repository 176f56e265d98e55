/*
 * Manages batch medical-order records through BatMedOrdDAO, following the same pattern in every
 * method. Each method opens its own connection, closes it in finally, and wraps exceptions in
 * LogonException. Writes are wrapped in a SingleTransaction. On insert, one serial number for
 * "C_BATMEDORD" is fetched and padded to four digits. That serial becomes BATMEDORDMAINID on every
 * added row, and each added row also gets a running BATMEDORDID starting at 1. The batch is then
 * saved through the DAO's updateEntity. The remaining query methods forward their filter strings
 * unchanged to the DAO and return its DataSet.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	public class BatMedOrdRules
	{
		public BatMedOrdRules()
		{
		}

		/// <summary>
		/// Requires entityData.Tables[0]. If it is missing, the exception is raised inside the try,
		/// rolled back and wrapped.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);

				// Fetched once per call, before the loop and even if no row is added, so all added
				// rows in this DataSet share one main id.
				string maxMaxNo=MaxSerialNo.GetMaxSerialNo(accessHelper,"C_BATMEDORD");

				// Example: a serial of "42" becomes "0042". A value already four or more
				// characters long is left as is.
				maxMaxNo=maxMaxNo.PadLeft(4,'0');
				// Counts only added rows, so BATMEDORDID numbers the new rows 1, 2, 3 in table
				// order.
				int nexSeq=0;
				foreach (DataRow daRow in entityData.Tables[0].Rows)
				{
					if(daRow.RowState == DataRowState.Added)
					{
						// Incremented before use, so the first added row gets "1", not "0". Rows
						// in other states neither get a number nor advance the counter.
						nexSeq += 1;
						// Overwrites any main id the caller set on an added row.
						daRow["BATMEDORDMAINID"] = maxMaxNo;
						// Stored as a string. With rows Added, Unchanged, Added, the two new rows
						// get "1" and "2".
						daRow["BATMEDORDID"] = (nexSeq.ToString());
					}
				}
				// Saves the batch with the DAO's updateEntity after the keys are assigned, inside
				// the same transaction as the serial lookup.
				BatMedOrdDAO.updateEntity(entityData);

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

		/// <summary>
		/// Unlike insertEntity, assigns no keys and forwards the DataSet as is, in its own
		/// transaction.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				BatMedOrdDAO.updateEntity(entityData);
				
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
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				BatMedOrdDAO.deleteEntity(entityData);
				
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
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				return BatMedOrdDAO.FindByPrimaryKey(strKeyValue);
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
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				return BatMedOrdDAO.FindByPrimaryKey(KeyValue);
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
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				return BatMedOrdDAO.FindAll();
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

		/// <summary>
		/// Read-only query with no transaction. The result comes straight from the DAO.
		/// </summary>
		public DataSet FindBatMedOrd()
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				return BatMedOrdDAO.FindBatMedOrd();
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

		/// <summary>
		/// FindCondition is passed unchanged to the DAO. Any checking or escaping of it happens
		/// there, not here.
		/// </summary>
		public DataSet FindGroup(string FindCondition)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				return BatMedOrdDAO.FindGroup(FindCondition);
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
		
		/// <summary>
		/// 根据科室查询操作员组成名称的视图
		/// </summary>
		public DataSet GetBatMedOrd(string officeName,string operatorName,string condition)
		{
			// Forwards the three strings unchanged to the DAO and returns its result after closing
			// the connection.
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				return BatMedOrdDAO.GetBatMedOrd(officeName,operatorName,condition);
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
		/// <summary>
		/// Parameterless read forwarded to the DAO, using the same open, query and close pattern.
		/// </summary>
		public DataSet FindBatMedOrdName()
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				return BatMedOrdDAO.FindBatMedOrdName();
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
		/// <summary>
		/// Forwards operatorName and owerName unchanged to the DAO's query with the same name.
		/// </summary>
		public DataSet FindBatMedOrdNameByOwer(string operatorName,string owerName)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				BatMedOrdDAO  BatMedOrdDAO = new BatMedOrdDAO(accessHelper);
				return BatMedOrdDAO.FindBatMedOrdNameByOwer(operatorName,owerName);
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
