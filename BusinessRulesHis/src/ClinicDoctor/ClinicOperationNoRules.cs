/*
 * Wraps each ClinicOperationNoDAO call in its own data access: every method creates and opens a
 * connection, builds the DAO on it, and closes the connection in finally. Insert, update and
 * delete also run inside a SingleTransaction that commits only if the DAO call returns normally.
 * On failure they roll back and rethrow as LogonException, with the original exception as the
 * inner exception. The two FindByPrimaryKey reads use no transaction. No state is kept between
 * calls.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.ClinicDoctor
{
	public class ClinicOperationNoRules
	{
		public ClinicOperationNoRules()
		{
		}
		/// <summary>
		/// The DAO is built on the same data access that the transaction wraps, so its insert runs
		/// inside that transaction; Commit is reached only if the DAO's insertEntity returns
		/// without throwing.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO entityDAO = new EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO(dataAccess);
                    entityDAO.insertEntity(entityData);
                    trans.Commit();
			}
			catch(Exception exp)
			{
				// Rollback undoes whatever the DAO wrote before the failure, and the finally block
				// still closes the connection after the LogonException is thrown.
				trans.Rollback();
				throw new LogonException(exp.Message,exp);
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
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO entityDAO = new EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO(dataAccess);
                    entityDAO.updateEntity(entityData);
                    trans.Commit(); 
			}
			catch(Exception exp)
			{
				trans.Rollback();
				throw new LogonException(exp.Message,exp);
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
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO entityDAO = new EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO(dataAccess);
                    entityDAO.deleteEntity(entityData);
                    trans.Commit(); 
			}
			catch(Exception exp)
			{
				trans.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// Reads open a connection but no transaction; the DataSet comes straight from the DAO, and
		/// the connection is closed in finally after the return value is taken.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
                EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO entityDAO = new EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO(dataAccess);
                return entityDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// Overload for keys given as a list; the ArrayList is passed to the DAO unchanged.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO entityDAO = new EntityDAO.His.ClinicDoctor.ClinicOperationNoDAO(dataAccess);
                return entityDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
