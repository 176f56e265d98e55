/*
 * Gives callers insert, update, delete and lookup operations for sick-type records by wrapping
 * SickTypeDAO. Each call gets a new IDataAccess from DataAccessFactory, opens it, runs one DAO
 * operation, and closes it in a finally block, so no connection or other state is kept between
 * calls. The three writes run inside a SingleTransaction that commits only after the DAO call
 * returns and rolls back on any exception. Reads use no transaction. Exceptions raised inside the
 * try blocks are rethrown as LogonException, which keeps the original message and the inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using IBusinessRules.His.Common;
using EntityDAO.His.Clinic;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Clinic
{
	public class SickTypeRules
	{
		public SickTypeRules()
		{
		}

		/// <summary>
		/// Passes the whole DataSet unchanged to the DAO's insertEntity. No key values are assigned
		/// here, so the rows must already carry them.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			// The transaction is built on the same accessHelper that the DAO receives, so the
			// DAO's statements run on the connection the transaction controls.
			SingleTransaction t = new SingleTransaction( accessHelper );

			t.Begin();

			try
			{
				SickTypeDAO  SickTypeDAO = new SickTypeDAO(accessHelper);
				SickTypeDAO.insertEntity(entityData);
				
				// Commit runs only if the DAO call returned without throwing. A failure in Commit
				// itself still reaches the catch and the rollback.
				t.Commit();
			}
			catch (Exception ex)
			{
				// Undoes partial work before wrapping the exception. The caller sees only a
				// LogonException, with the real cause in InnerException.
				t.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// Runs after commit, after rollback, or while an exception propagates, so the
				// connection is released on every path that got past Open.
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
				SickTypeDAO  SickTypeDAO = new SickTypeDAO(accessHelper);
				SickTypeDAO.updateEntity(entityData);
				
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
				SickTypeDAO  SickTypeDAO = new SickTypeDAO(accessHelper);
				SickTypeDAO.deleteEntity(entityData);
				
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
		/// Read path with no transaction. The key object is forwarded unchanged to the DAO's
		/// single-key overload.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				SickTypeDAO  SickTypeDAO = new SickTypeDAO(accessHelper);
				return SickTypeDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// The finally runs after the DAO's DataSet has been evaluated for return, so the
				// caller gets the result, but the connection that produced it is already closed.
				accessHelper.Close();
			}			
		}

		/// <summary>
		/// Same as the object overload, but forwards an ArrayList of key values to the DAO's
		/// matching overload.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess accessHelper = DataAccessFactory.instance.CreateDataAccess();
			accessHelper.Open();

			try
			{
				SickTypeDAO  SickTypeDAO = new SickTypeDAO(accessHelper);
				return SickTypeDAO.FindByPrimaryKey(KeyValue);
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
				SickTypeDAO  SickTypeDAO = new SickTypeDAO(accessHelper);
				return SickTypeDAO.FindAll();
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
