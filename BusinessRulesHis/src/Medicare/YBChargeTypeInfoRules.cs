/*
 * Wraps YBChargeTypeInfoDAO in the same per-call pattern used for YBBZInfoDAO. Each method opens a
 * fresh data access, runs one DAO call, and closes it in finally. The insert, update and both
 * delete methods run inside a SingleTransaction that commits on success and rolls back on failure.
 * The two lookups return the DAO's DataSet without a transaction. Exceptions raised in the try
 * blocks are rethrown as LogonException, keeping the original as the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using IBusinessRules.His.Medicare;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;
namespace BusinessRules.His.Medicare
{
	public class YBChargeTypeInfoRules
	{
		public YBChargeTypeInfoRules()
		{
		}
	
	public void insertEntity(DataSet entityData)
		{
		  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			 
		   try
		   {
			   // The DAO is built on the same data object that owns the transaction, so its insert
			   // takes part in it.
			   YBChargeTypeInfoDAO DAO = new YBChargeTypeInfoDAO(data);
			   DAO.insertEntity(entityData);
		 
			  transaction.Commit();
		   }
		   catch(Exception e)
		   {     
		     transaction.Rollback();
               throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
		   }
		   finally
		   {
			   data.Close();
		   }
	 }
	 public void updateEntity(DataSet entityData)
		{
		  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			 
		   try
		   {
			   YBChargeTypeInfoDAO DAO = new YBChargeTypeInfoDAO(data);
			   // If the update throws, Rollback below undoes it before the exception is wrapped
			   // and rethrown.
			   DAO.updateEntity(entityData);
		 
			  transaction.Commit();
		   }
		   catch (Exception ex)
		   {
			   transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
		   } 
		   finally
		   {
			   data.Close();
		   }
	 }
	public void deleteEntity(DataSet entityData)
		{
		  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			 
		   try
		   {
			   YBChargeTypeInfoDAO DAO = new YBChargeTypeInfoDAO(data);
			   // Deletes the rows the DAO takes from entityData, inside the same transaction as
			   // the other writes in this method.
			   DAO.deleteEntity(entityData);
		 
			  transaction.Commit();
		   }
		   catch (Exception ex)
		   {
			   transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
		   } 
		   finally
		   {
			   data.Close();
		   }
	}
	public DataSet FindByPrimaryKey(object strKeyValue)
	{
	  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
	  data.Open();
	  try
	  {
		  YBChargeTypeInfoDAO DAO=new YBChargeTypeInfoDAO(data);
		      // No transaction is used here, and the finally closes the connection after the
		      // DataSet is returned.
		      return DAO.FindByPrimaryKey(strKeyValue);
	  }
	  catch(Exception e)
	  {
         throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
	  }
	  finally
	  {
		  data.Close();
	  }

	}
    public DataSet FindByPrimaryKey(ArrayList KeyValue)
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        try
        {
            YBChargeTypeInfoDAO DAO=new YBChargeTypeInfoDAO(data);
            // The ArrayList of key values is passed unchanged to the DAO's list overload.
            return DAO.FindByPrimaryKey(KeyValue);
        }
        catch(Exception e)
        {
            throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
        }
        finally
        {
            data.Close();
        }

    }
    /// <summary>
    /// This parameterless delete still runs in a transaction, and its scope is decided by the DAO.
    /// </summary>
    public void deleteEntity()
		{
		  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			 
		   try
		   {
			   YBChargeTypeInfoDAO DAO = new YBChargeTypeInfoDAO(data);
			   DAO.deleteEntity();
		 
			  transaction.Commit();
		   }
		   catch (Exception ex)
		   {
			   transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
		   }
		   finally
		   {
			   data.Close();
		   }
	 }
	}
}
