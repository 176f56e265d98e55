/*
 * Gives callers insert, update, delete and query access to office patient-case amount data through
 * OfficePatientCaseAmountDAO. Every method opens its own connection, builds a DAO on it and closes
 * it in a finally block, so calls share no state. Writes run inside a SingleTransaction that
 * commits after the DAO call and rolls back on any exception. Reads, including the two bed-count
 * methods, call the DAO directly without a transaction. Failures are rethrown as LogonException
 * with the original exception as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.PatientCase.Report_BaseData;
using System.Collections;
namespace BusinessRules.His.PatientCase.Report_BaseData
{
	public class OfficePatientCaseAmountRules
	{
		public OfficePatientCaseAmountRules()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			// A new connection is opened per call, and the DAO below uses this same object, so its
			// writes fall inside the transaction.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction;
			transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				OfficePatientCaseAmountDAO dao = new OfficePatientCaseAmountDAO(dataAccess);
				dao.insertEntity(entityData);
				// Commit is reached only when the DAO call returns without throwing, and any
				// exception instead goes to the rollback below.
				transaction.Commit();
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				// Rollback runs first, then this wrapped exception leaves, and the finally closes
				// the connection afterwards.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction;
			transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				OfficePatientCaseAmountDAO dao = new OfficePatientCaseAmountDAO(dataAccess);
				// The DataSet is handed to the DAO as is. This class does no per-row checks or key
				// generation.
				dao.updateEntity(entityData);
				transaction.Commit();
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction;
			transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				OfficePatientCaseAmountDAO dao = new OfficePatientCaseAmountDAO(dataAccess);
				
				// The delete runs under the same commit-or-rollback rule as insert and update.
				dao.deleteEntity(entityData);
				transaction.Commit();
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// This is a read with no transaction. The result is obtained inside the try, before Close
		/// runs in the finally.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OfficePatientCaseAmountDAO dao = new OfficePatientCaseAmountDAO(dataAccess);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// This overload takes a list of key values and passes it unchanged to the matching DAO
		/// overload.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OfficePatientCaseAmountDAO dao = new OfficePatientCaseAmountDAO(dataAccess);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FindAllInfo()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OfficePatientCaseAmountDAO dao = new OfficePatientCaseAmountDAO(dataAccess);
				return dao.FindAllInfo();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 根据科室ID获取当前在床病人总数。
		/// </summary>
		public int FindAmountForEnddatebedtotalByOfficeIdRule(string officeID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OfficePatientCaseAmountDAO dao = new OfficePatientCaseAmountDAO(dataAccess);
				// officeID is passed through unchecked, so null or empty values reach the DAO as
				// given. The int result is returned unchanged.
				return dao.FindAmountForEnddatebedtotalByOfficeIdDAO(officeID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 全院当前在床病人总数。
		/// </summary>
		public int FindAmountForEnddatebedtotalByOfficeIdRule()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				OfficePatientCaseAmountDAO dao = new OfficePatientCaseAmountDAO(dataAccess);
				// This overload takes no office filter and calls the parameterless DAO method of
				// the same name.
				return dao.FindAmountForEnddatebedtotalByOfficeIdDAO();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
