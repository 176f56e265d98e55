/*
 * Provides DataSet-based insert, update, delete and lookups over T_SINGLEDISEASEDAO. Each public
 * method creates its own connection from DataAccessFactory.instance, opens it, builds a DAO on it
 * and closes it in a finally block, so calls share no connection or state. The three write methods
 * run the DAO call inside a SingleTransaction that commits on success and rolls back on failure;
 * the reads begin no transaction. Any exception is rethrown as a LogonException that carries the
 * caught message and keeps the caught exception as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
	public class T_SINGLEDISEASERules
	{		
		public T_SINGLEDISEASERules()
		{
		}

		/// <summary>
		/// The whole DataSet goes to the DAO in one call under one transaction, so on any exception
		/// none of its inserts are kept.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();

			try
			{
				
				T_SINGLEDISEASEDAO dao = new T_SINGLEDISEASEDAO(data);
				dao.insertEntity(entityData);
				trans.Commit();
			}
			catch(Exception ex)
			{
				// Rollback comes before the rethrow so a partial write is undone; the finally
				// block then closes the connection on either path.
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
				
				T_SINGLEDISEASEDAO dao = new T_SINGLEDISEASEDAO(data);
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
				
				T_SINGLEDISEASEDAO dao = new T_SINGLEDISEASEDAO(data);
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
		/// <summary>
		/// On this read path no transaction is begun, and the connection is closed in finally even
		/// after the return value has been produced.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				T_SINGLEDISEASEDAO dao = new T_SINGLEDISEASEDAO(data);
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

		/// <summary>
		/// Works like the single-key lookup but hands the ArrayList of key values unchanged to the
		/// DAO's ArrayList overload.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				T_SINGLEDISEASEDAO dao = new T_SINGLEDISEASEDAO(data);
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
		public System.Data.DataSet FindAll()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				T_SINGLEDISEASEDAO dao = new T_SINGLEDISEASEDAO(data);
				return dao.FindAll();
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

		public DataSet FindBySicknessID(string sicknessID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				T_SINGLEDISEASEDAO dao = new T_SINGLEDISEASEDAO(data);
				// The sickness ID is passed as the primary-key value, so this returns the same
				// DataSet as FindByPrimaryKey(sicknessID).
				return dao.FindByPrimaryKey(sicknessID);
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
