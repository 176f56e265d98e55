/*
 * Offers insert, update, delete and primary-key lookups for upload success records by creating and
 * opening a fresh data access per call and handing it to UploadSeccessRecordsDAO. The three writes
 * wrap the DAO call in a SingleTransaction that commits on success and rolls back on any
 * exception, while lookups run without a transaction. Every method closes its connection in
 * finally and rethrows failures from inside the try as LogonException, carrying the original
 * message and inner exception, so calls share no connection or state.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityDAO.His.Medicare;


namespace BusinessRules.His.Medicare
{
	public class UploadSeccessRecordsRules
	{
		public UploadSeccessRecordsRules()
		{

		}

		/// <summary>
		/// Open and Begin run before the try, so a failure in either reaches the caller as thrown
		/// rather than as LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			
			SingleTransaction trans = new SingleTransaction(da);
			trans.Begin();
			
			try
			{
				UploadSeccessRecordsDAO Dao=new UploadSeccessRecordsDAO(da);
				Dao.insertEntity(entityData);				
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				// Rollback comes before the rethrow so the failed insert is not committed; Close
				// in finally runs after it.
				trans.Rollback();
				throw new LogonException(ex.Message, ex); 
			}
			finally
			{
				da.Close();
			}
		}

		public void updateEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			
			SingleTransaction trans = new SingleTransaction(da);
			trans.Begin();
			
			try
			{
				UploadSeccessRecordsDAO Dao=new UploadSeccessRecordsDAO(da);
				Dao.updateEntity(entityData);

				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex); 
			}
			finally
			{
				da.Close();
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			
			SingleTransaction trans = new SingleTransaction(da);
			trans.Begin();
			
			try
			{
				UploadSeccessRecordsDAO Dao=new UploadSeccessRecordsDAO(da);
				Dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex); 
			}
			finally
			{
				da.Close();
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				UploadSeccessRecordsDAO Dao=new UploadSeccessRecordsDAO(da);
				return Dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
		
		/// <summary>
		/// Chosen over the object overload only when the argument's static type is ArrayList; an
		/// ArrayList held in an object variable binds to the overload above.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();			
			da.Open();
			try
			{
				UploadSeccessRecordsDAO Dao=new UploadSeccessRecordsDAO(da);
				return Dao.FindByPrimaryKey(KeyValue);	
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				da.Close();
			}
		}
	}
}
