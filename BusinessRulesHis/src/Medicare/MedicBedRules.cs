/*
 * Wraps the medic bed DAO so that each call runs on a data access it creates itself. Insert,
 * update and delete open that access, begin a SingleTransaction, hand the DataSet to the DAO and
 * commit. The three lookups open the access without a transaction and return the DAO's DataSet.
 * Any exception inside the try is rolled back where a transaction exists, then rethrown as a
 * LogonException carrying the original message and exception, and the finally closes the access on
 * success and failure alike. No state is kept between calls.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// MedicBedRules ??????
    /// </summary>
	public class MedicBedRules
	{
		public MedicBedRules()
		{
		}

		//
		//???????
		//
		public void insertEntity(System.Data.DataSet entityData)
		{
			// A new access per call means no connection or transaction is shared between methods
			// or callers. Open and Begin run before the try, so a failure in either reaches the
			// caller unwrapped.
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
			currentAccess.Open();
			SingleTransaction trans = new SingleTransaction(currentAccess);
			trans.Begin();
			try
			{
				EntityDAO.His.Medicare.MedicBedDAO dao = new EntityDAO.His.Medicare.MedicBedDAO(currentAccess);
				dao.insertEntity(entityData);
				// Commit is inside the try, so a failing commit also leads to Rollback and the
				// wrapped rethrow.
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
			}
			finally 
			{
				currentAccess.Close();
			}
		}

		//
		//???????
		//
		public void updateEntity(System.Data.DataSet entityData)
		{
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
			currentAccess.Open();
			SingleTransaction trans = new SingleTransaction(currentAccess);
			trans.Begin();
			try
			{
				EntityDAO.His.Medicare.MedicBedDAO dao = new EntityDAO.His.Medicare.MedicBedDAO(currentAccess);
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
			}
			finally 
			{
				currentAccess.Close();
			}
		}

		//
		//???????????
		//
		public void deleteEntity(System.Data.DataSet entityData)
		{
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
			currentAccess.Open();
			SingleTransaction trans = new SingleTransaction(currentAccess);
			trans.Begin();
			try
			{
				EntityDAO.His.Medicare.MedicBedDAO dao = new EntityDAO.His.Medicare.MedicBedDAO(currentAccess);
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch (Exception ex)
			{
				trans.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);	
			}
			finally 
			{
				currentAccess.Close();
			}
		}

		//?????????????????????
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
			currentAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MedicBedDAO dao = new EntityDAO.His.Medicare.MedicBedDAO(currentAccess);
				// The DataSet is returned before the finally closes the access, and a DataSet
				// holds its rows without needing the open connection.
				return (dao.FindByPrimaryKey(strKeyValue));
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally 
			{
				currentAccess.Close();
			}
		}
		/// <summary>
		/// Takes the key as an ArrayList and passes it to the DAO unchanged, using the same
		/// open-query-close pattern as the single-key lookup.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
			currentAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MedicBedDAO dao = new EntityDAO.His.Medicare.MedicBedDAO(currentAccess);
				return (dao.FindByPrimaryKey(KeyValue));
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally 
			{
				currentAccess.Close();
			}
		}


		public DataSet FindAll()
		{
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
			currentAccess.Open();
			try
			{
				EntityDAO.His.Medicare.MedicBedDAO dao = new EntityDAO.His.Medicare.MedicBedDAO(currentAccess);
				return (dao.FindAll());
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
			finally 
			{
				currentAccess.Close();
			}
		}
	}
}
