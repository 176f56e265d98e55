/*
 * Passes YBZLInfo work through to YBZLInfoDAO: each method creates and opens its own data access,
 * builds the DAO on it and closes it in finally, so calls share no connection. Mutating methods,
 * including the parameterless clear and the per-medicareType clear, run inside a SingleTransaction
 * that commits after the DAO returns and rolls back before rethrowing. Query methods run without a
 * transaction and return the DAO's DataSet, which stays usable after Close because a DataSet keeps
 * its rows in memory. Every failure inside the try surfaces as LogonException wrapping the
 * original exception.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityDAO.His.Medicare;


namespace BusinessRules.His.Medicare
{
	public class YBZLInfoRules
	{
		public YBZLInfoRules()
		{

		}

		/// <summary>
		/// The same open, begin, try, commit, rollback-and-wrap, close sequence is repeated in
		/// every write below, so a change to error handling has to be made in each copy.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			
			SingleTransaction trans = new SingleTransaction(da);
			trans.Begin();
			
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
				Dao.insertEntity(entityData);				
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

		public void updateEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			
			SingleTransaction trans = new SingleTransaction(da);
			trans.Begin();
			
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
				Dao.updateEntity(entityData);

				// Commit is reached only after the DAO call returns; an exception from
				// updateEntity skips it and goes to Rollback.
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
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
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

		/// <summary>
		/// No transaction here; the connection is open only for this lookup, and finally closes it
		/// even though the return happens inside the try.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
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
		
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();			
			da.Open();
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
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
		
		public DataSet FindAll()
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
 			da.Open();
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
				return Dao.FindAll();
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
		/// 清空项目类型月份数据
		/// </summary>
		public void deleteEntity()
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			
			SingleTransaction trans = new SingleTransaction(da);
			trans.Begin();
			
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
				// The parameterless DAO delete gets no filter from this layer, and the clear is
				// committed as one unit or rolled back as a whole.
				Dao.deleteEntity();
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
		
		/// <summary>
		/// 统筹区全部项目查询
		/// </summary>
		public DataSet FindAll(int medicareType)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
				return Dao.FindAll(medicareType);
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
		/// 清空统筹区项目信息
		/// </summary>
		public void deleteEntity(int medicareType)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			
			SingleTransaction trans = new SingleTransaction(da);
			trans.Begin();
			
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
				// medicareType is passed straight through with no check here, so any int, zero or
				// negative included, reaches the DAO.
				Dao.deleteEntity(medicareType);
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
		
		/// <summary>
		/// 根据项目编码获取数据
		/// </summary>
		public DataSet GetYBZLInfoByXMBM(int medicareType, string XMBM)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				YBZLInfoDAO Dao=new YBZLInfoDAO(da);
				// Both arguments go to the DAO unchanged; a null or empty XMBM is not rejected at
				// this layer.
				return Dao.GetYBZLInfoByXMBM(medicareType, XMBM);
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
