/*
 * Wraps ExecFailLogDAO for DataSet-based insert, update and delete, two primary-key lookups, a
 * record check and an office-filtered listing. Every method creates and opens its own connection
 * through DataAccessFactory.instance, builds the DAO on it and closes the connection in finally.
 * Insert, update, delete and IsHaveRecord run inside a SingleTransaction that commits on success
 * and rolls back on failure; the lookups begin no transaction. All exceptions reach the caller as
 * a LogonException that wraps the caught exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Doctor;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
	public class ExecFailLogRules
	{		
		public ExecFailLogRules()
		{
		}

		/// <summary>
		/// The entire DataSet is written in one transaction, so any DAO exception rolls all of it
		/// back.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try
			{
				
				ExecFailLogDAO dao = new ExecFailLogDAO(data);
				dao.insertEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		public void updateEntity(System.Data.DataSet entityData)
		{		
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
        
			try
			{
				
				ExecFailLogDAO dao = new ExecFailLogDAO(data);
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();				
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		public void deleteEntity(System.Data.DataSet entityData)
		{		
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
        
			try
			{
				
				ExecFailLogDAO dao = new ExecFailLogDAO(data);
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();
				
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				ExecFailLogDAO dao = new ExecFailLogDAO(data);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				ExecFailLogDAO dao = new ExecFailLogDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Runs the DAO's IsHaveRecord with INHOSID, CURRENTINHOSMARK and FROMTYPE inside a
		/// transaction that is committed or rolled back. The method returns nothing, so the caller
		/// learns of a failure only through the rethrown LogonException.
		/// </summary>
		public void IsHaveRecord(string INHOSID, int CURRENTINHOSMARK, string FROMTYPE)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
        
			try
			{
				ExecFailLogDAO dao = new ExecFailLogDAO(data);

				// Whatever the DAO call writes to the database becomes permanent only at the
				// Commit below.
				dao.IsHaveRecord(INHOSID, CURRENTINHOSMARK, FROMTYPE);
				trans.Commit();
			}
			catch(Exception ex)
			{
				trans.Rollback();
				
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Both filters go straight to the DAO, and no transaction is begun for this lookup.
		/// </summary>
		public System.Data.DataSet FindAllByOfficeID(string officeID,string fromType)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				ExecFailLogDAO dao = new ExecFailLogDAO(data);
				return dao.FindAllByOfficeID(officeID,fromType);
			}
			catch(Exception ex)
			{
				throw new LogonException( ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
	}
}
