/*
 * Wraps BusinessMidstDAO in the same per-call pattern: every method opens a fresh IDataAccess,
 * builds the DAO on it, makes one DAO call and closes the connection in finally. Inserts, updates
 * and deletes run inside a SingleTransaction that commits after the DAO returns and rolls back on
 * failure. The two primary-key lookups run without a transaction. Errors thrown inside the try are
 * rethrown as LogonException wrapping the original.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	public class BusinessMidstRules
	{
		public BusinessMidstRules()
		{
		}
		
		public void insertEntity(DataSet entityData)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open();  
			SingleTransaction tran = new SingleTransaction(accessObj);	
			tran.Begin();	
			try
			{
				EntityDAO.His.Common.BusinessMidstDAO entityDAO = new EntityDAO.His.Common.BusinessMidstDAO(accessObj);
				// Commit follows the DAO call directly, so the insert becomes permanent only if
				// insertEntity returns without throwing.
				entityDAO.insertEntity(entityData);
				tran.Commit();
			}
			catch(Exception exp)
			{
				tran.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{	
				accessObj.Close();   					
			}   			
		}
		
		public void updateEntity(DataSet entityData)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open();  
			SingleTransaction tran = new SingleTransaction(accessObj);	
			tran.Begin();	
			try
			{
				EntityDAO.His.Common.BusinessMidstDAO entityDAO = new EntityDAO.His.Common.BusinessMidstDAO(accessObj);
				entityDAO.updateEntity(entityData);
				tran.Commit();
			}
			catch(Exception exp)
			{
				tran.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{	
				accessObj.Close();  					
			}   			
		}
		
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open();  
			SingleTransaction tran = new SingleTransaction(accessObj);	
			tran.Begin();	
			try
			{
				EntityDAO.His.Common.BusinessMidstDAO entityDAO = new EntityDAO.His.Common.BusinessMidstDAO(accessObj);
				// As with insert and update, a DAO failure triggers Rollback before the
				// LogonException leaves the method.
				entityDAO.deleteEntity(entityData);
				tran.Commit();
			}
			catch(Exception exp)
			{
				tran.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{	
 
				accessObj.Close();   				
			}   			
		}
		//******************只取得需要的数据********************************
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Single-key lookup; the key object is passed to the DAO unchanged, with no type or
			// null check here.
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Common.BusinessMidstDAO entityDAO = new EntityDAO.His.Common.BusinessMidstDAO(accessObj);
				return entityDAO.FindByPrimaryKey(strKeyValue);
  			}
  			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				accessObj.Close();
			}
		}
  
		/// <summary>
		/// Composite-key overload: the ArrayList is forwarded as is, so its element order must
		/// match what the DAO's ArrayList overload expects.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess accessObj = DataAccessFactory.instance.CreateDataAccess();
			accessObj.Open(); 
  			try
  			{
	  			EntityDAO.His.Common.BusinessMidstDAO entityDAO = new EntityDAO.His.Common.BusinessMidstDAO(accessObj);
				return entityDAO.FindByPrimaryKey(KeyValue);
  			}
  			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				accessObj.Close();
			}
		}
  
 	
	}
}
