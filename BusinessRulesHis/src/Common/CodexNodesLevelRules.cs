using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// Business Rule for codexnodeslevel.
	/// </summary>
	public class CodexNodesLevelRules 
	{
		public CodexNodesLevelRules()
		{
		}
		/// <summary>
		/// insert a dataset into database
		/// </summary>
		/// <param name="entityData">a dataset with the data</param>
		public void insertEntity(DataSet entityData)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try 
			{
				CodexNodesLevelDAO dao = new CodexNodesLevelDAO(data);
			    // Every existing row is removed before the new rows go in, so the DataSet passed
			    // in becomes the complete content of the table. An empty DataSet leaves the table
			    // empty.
			    dao.DeleteAll();
				// The delete and the insert share one transaction; if the insert fails, the
				// rollback brings the deleted rows back.
				dao.insertEntity(entityData);
				trans.Commit();
			}
			catch (Exception ex) 
			{			
				trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// update a set of data
		/// </summary>
		/// <param name="entityData">a dataset with the data</param>
		public void updateEntity(DataSet entityData)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try 
			{
				CodexNodesLevelDAO dao = new CodexNodesLevelDAO(data);
				// Unlike insertEntity, this changes only the rows given and leaves the others in
				// place.
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch (Exception ex) 
			{			
				trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// delete a dataset from the database
		/// </summary>
		/// <param name="entityData">a dataset with the data</param>
		public void deleteEntity(DataSet entityData)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try 
			{
				CodexNodesLevelDAO dao = new CodexNodesLevelDAO(data);
				// Only the rows given are deleted; this call never clears the whole table.
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch (Exception ex) 
			{			
				trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// query a dataset included the only one row according to the pk value
		/// </summary>
		/// <param name="strKeyValue">the value of pk</param>
		/// <returns>Dataset</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			try 
			{
				CodexNodesLevelDAO dao = new CodexNodesLevelDAO(data);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// query a dataset include the only one row according to the pk value
		/// </summary>
		/// <param name="KeyValue">the values of pk in arraylist</param>
		/// <returns>Dataset</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			try 
			{
				CodexNodesLevelDAO dao = new CodexNodesLevelDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet FindAll()
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			try 
			{
				CodexNodesLevelDAO dao = new CodexNodesLevelDAO(data);
				// Returns every row in one DataSet, with no filter or ordering applied here.
				return dao.FindAll();
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
	}
}
