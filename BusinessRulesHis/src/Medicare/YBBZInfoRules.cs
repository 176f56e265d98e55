/*
 * Wraps YBBZInfoDAO operations so that each public method gets its own data access from
 * DataAccessFactory.instance, builds a DAO on it, and closes it in a finally block. The write
 * methods (insertEntity, updateEntity and the three deleteEntity overloads) run their DAO call
 * inside a SingleTransaction. That transaction is begun right after Open, committed on success,
 * and rolled back before rethrowing on failure. The read methods return the DAO's DataSet without
 * a transaction. Exceptions raised inside the try blocks are rethrown as a Sylatro LogonException,
 * with the original message and the original exception as the inner exception. The class has no
 * fields, so calls share no state.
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
	public class YBBZInfoRules
	{
		public YBBZInfoRules()
		{
		}
	
	public void insertEntity(DataSet entityData)
		{
		  // A new data access object is created on every call, so no two calls share a connection
		  // or a transaction.
		  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			// Open and Begin sit before the try, so an exception from either is not wrapped in
			// LogonException and is not handled by this method's catch.
			transaction.Begin();
			 
		   try
		   {
			   YBBZInfoDAO YBBZInfoDAO1 = new YBBZInfoDAO(data);
			   YBBZInfoDAO1.insertEntity(entityData);
		 
			  // Commit is the last step of the try, so if the DAO call throws, nothing is
			  // committed.
			  transaction.Commit();
		   }
		   catch(Exception e)
		   {     
		     // Rollback runs before the rethrow, which undoes any partial writes the DAO made in
		     // this transaction.
		     transaction.Rollback();
               throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
		   }
		   finally
		   {
			   // Close runs on both paths, after Commit on success or after Rollback on failure.
			   data.Close();
		   }
	 }
	 /// <summary>
	 /// Follows the same open, begin, commit or rollback, and close sequence as insertEntity,
	 /// delegating to the DAO's update.
	 /// </summary>
	 public void updateEntity(DataSet entityData)
		{
		  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			 
		   try
		   {
			   YBBZInfoDAO YBBZInfoDAO1 = new YBBZInfoDAO(data);
			   YBBZInfoDAO1.updateEntity(entityData);
		 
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
			   YBBZInfoDAO YBBZInfoDAO1 = new YBBZInfoDAO(data);
					   YBBZInfoDAO1.deleteEntity(entityData);
		 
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
	/// <summary>
	/// Read path with no transaction: the DataSet is returned from inside the try, and the finally
	/// still closes the connection after that value is computed.
	/// </summary>
	public DataSet FindByPrimaryKey(object strKeyValue)
	{
	  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
	  data.Open();
	  try
	  {
		  YBBZInfoDAO YBBZInfoDAO1=new YBBZInfoDAO(data);
		      return YBBZInfoDAO1.FindByPrimaryKey(strKeyValue);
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
	/// The ArrayList is handed unchanged to the DAO's matching overload, and the DAO decides how
	/// its items map to key columns.
	/// </summary>
	public DataSet FindByPrimaryKey(ArrayList KeyValue)
	{
	  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
	  data.Open();
	  try
	  {
		  YBBZInfoDAO YBBZInfoDAO1=new YBBZInfoDAO(data);
		      return YBBZInfoDAO1.FindByPrimaryKey(KeyValue);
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
	/// This parameterless delete runs under a transaction, but which rows are removed is decided
	/// entirely by the DAO.
	/// </summary>
	public void deleteEntity()
		{
		  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			 
		   try
		   {
			   YBBZInfoDAO YBBZInfoDAO1 = new YBBZInfoDAO(data);
			   YBBZInfoDAO1.deleteEntity();
		 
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
	public DataSet FindAll()
	{
	  IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
	  data.Open();
	  try
	  {
		  YBBZInfoDAO YBBZInfoDAO1=new YBBZInfoDAO(data);
		      return YBBZInfoDAO1.FindAll();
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
    /// Uses the same transactional pattern as the other deletes and forwards medicareType to the
    /// DAO's int overload.
    /// </summary>
    public void deleteEntity(int medicareType)
    {

        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        SingleTransaction transaction = new SingleTransaction(data);
        transaction.Begin();
 
        try
        {
            YBBZInfoDAO YBBZInfoDAO1 = new YBBZInfoDAO(data);
            YBBZInfoDAO1.deleteEntity(medicareType);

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

    /// <summary>
    /// This overload filters by an int medicareType, while FindByPrimaryKey below takes it as a
    /// string; each is passed unchanged to the DAO overload of that type.
    /// </summary>
    public DataSet FindAll(int medicareType)
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        try
        {
            YBBZInfoDAO YBBZInfoDAO1 = new YBBZInfoDAO(data);
            return YBBZInfoDAO1.FindAll(medicareType);
        }
        catch (Exception e)
        {
            throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
        }
        finally
        {
            data.Close();
        }
    }

    /// <summary>
    /// Both strings go straight to the DAO's two-argument lookup, with no transaction because it
    /// only reads.
    /// </summary>
    public DataSet FindByPrimaryKey(string strKeyValue, string medicareType)
    {
        IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
        data.Open();
        try
        {
            YBBZInfoDAO YBBZInfoDAO1 = new YBBZInfoDAO(data);
            return YBBZInfoDAO1.FindByPrimaryKey(strKeyValue, medicareType);
        }
        catch (Exception e)
        {
            throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
        }
        finally
        {
            data.Close();
        }
    }
}
}
