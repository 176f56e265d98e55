using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// Business Rule for Examine.
	/// </summary>
	public class ExamineRules 
	{
		public ExamineRules()
		{
		}
		/// <summary>
		/// insert a dataset into database
		/// </summary>
		/// <param name="entityData">a dataset with the data</param>
		public void insertEntity(DataSet entityData)
		{
			// The shared factory instance supplies the default connection; this class has no way
			// to choose another database.
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			// The insert runs in its own transaction, so a partial insert of the DataSet is rolled
			// back as a whole.
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try 
			{
				ExamineDAO dao = new ExamineDAO(data);	
				// Every row passed in is handed to the DAO in one call, so the commit covers all
				// of it or none of it.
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
				ExamineDAO dao = new ExamineDAO(data);
				// The whole DataSet is updated in one transaction; on any error none of its rows
				// are kept.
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
				ExamineDAO dao = new ExamineDAO(data);
				// Deletions from the DataSet commit together or not at all.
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
				ExamineDAO dao = new ExamineDAO(data);
				// Reads run without a transaction, and the connection is closed even if the lookup
				// throws.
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
				ExamineDAO dao = new ExamineDAO(data);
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
		/// <summary>
		/// find the assemble department by officeid
		/// </summary>
		/// <param name="OfficeID">the id of office</param>
		public DataSet FindExamByOfficeID(string OfficeID)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			try 
			{
				ExamineDAO dao = new ExamineDAO(data);
				return dao.FindExamByOfficeID(OfficeID);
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
		/// cheak if the data is repeated
		/// </summary>
		public int IsReapeatData(string officeid,string examinename)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			try 
			{
				ExamineDAO dao = new ExamineDAO(data);
				// The int comes straight from the DAO; how it shows a repeat is defined there.
				return dao.IsReapeatData(officeid,examinename);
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
		/// 根据医生ID查询归属科室名称
		/// </summary>
		public string FindExambyUserID(string userid)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			try 
			{
				ExamineDAO dao = new ExamineDAO(data);
				// Returns a single string rather than a DataSet; what comes back when nothing
				// matches is decided by the DAO.
				return dao.FindExambyUserID(userid);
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
		/// 返回代表所有医疗小组的数据集
		/// </summary>
		public DataSet FindAllExamine()
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			try
			{
				ExamineDAO dao = new ExamineDAO(data);
				return dao.FindAllExamine();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// Looks up examination groups by the Office string. Like the other reads, any failure
		/// comes back as a LogonException.
		/// </summary>
		public DataSet FindExamByOffice(string Office)
		{
			DataAccessFactory daFactory = DataAccessFactory.instance;
			IDataAccess data = daFactory.CreateDataAccess();
			data.Open();
			try
			{
				ExamineDAO dao = new ExamineDAO(data);
				return dao.FindExamByOffice(Office);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
	}
}
