/*
 * Passes drug-change records between callers and LeechdomChangeDAO, opening a separate connection
 * for each call and closing it in a finally block. insertEntity, updateEntity and deleteEntity
 * wrap their DAO call in a SingleTransaction that commits on success and rolls back on any
 * exception. updateInfo and the find methods call the DAO without any transaction. Three
 * FindChangeInfo overloads select by old and new numbers, by old number only, or with no filter.
 * Every caught exception is rethrown as LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Pharmacy;
using System.Collections;
namespace BusinessRules.His.Pharmacy
{
	public class LeechdomChangeRules
	{
		public LeechdomChangeRules()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			// This connection belongs to this call alone. The DAO is built on it so that its
			// writes run inside the transaction begun below.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction;
			transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
				dao.insertEntity(entityData);
				// Commit follows the DAO call, so a failure in either leaves nothing written once
				// the rollback below runs.
				transaction.Commit();
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				// Rollback has already run when this wrapped exception leaves, and the finally
				// still closes the connection.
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
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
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
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
				
				// The delete runs under the same commit-or-rollback handling as insert and update.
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

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
				// This is a read with no transaction. The result is obtained before Close runs in
				// the finally.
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
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
				// This overload passes the list of key values unchanged to the matching DAO
				// overload.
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
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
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
		public DataSet FindChangeInfo(string oldLeechdomNo,string newLeechdomNo)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
				// Both numbers are passed to the DAO as given. This class adds no validation or
				// null handling.
				return dao.FindChangeInfo(oldLeechdomNo,newLeechdomNo);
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
		/// No SingleTransaction is created here, so there is no Commit or Rollback in this method.
		/// Whatever the DAO writes is not wrapped in a transaction by this class.
		/// </summary>
		public void updateInfo(string oldno,string newno,string newWetNo)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
				// The three strings go to the DAO unchanged, and nothing is returned to the
				// caller.
				dao.updateInfo(oldno,newno,newWetNo);
				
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
		public DataSet FindChangeInfo(string oldLeechdomNo)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
				// This overload filters on the old number only, using the one-argument DAO method.
				return dao.FindChangeInfo(oldLeechdomNo);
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
		public DataSet FindChangeInfo()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				LeechdomChangeDAO dao = new LeechdomChangeDAO(dataAccess);
				// This overload applies no filter and returns whatever the parameterless DAO
				// method produces.
				return dao.FindChangeInfo();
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
