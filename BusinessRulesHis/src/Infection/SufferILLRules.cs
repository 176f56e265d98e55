/*
 * Every public method gets its own IDataAccess from DataAccessFactory, opens it, makes one call on
 * a new SufferILLDAO and closes the connection in finally. No state is kept between calls, so the
 * methods can be called in any order. The three DataSet writers wrap the DAO call in a
 * SingleTransaction that commits on success and rolls back on any exception. The lookups and
 * DeleteByPrimaryKey run without a transaction. Every DAO failure reaches the caller as
 * LogonException, keeping the original message and carrying the original exception as its inner
 * exception.
 */
#region 命名空间

using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
#endregion

namespace BusinessRules.His.Infection 
{
	/// <summary>
	/// SufferILLRules
	/// 感染登记业务规则
	/// </summary>
	public class SufferILLRules 
	{
	    public void insertEntity(System.Data.DataSet entityData) 
	    {
            //开启数据库access
		    IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
		    // Open and Begin sit before the try, so an exception from either reaches the caller
		    // as-is, not wrapped in LogonException.
		    data.Open();
		    SingleTransaction transaction = new SingleTransaction(data);
		    transaction.Begin();
		    try 
		    {
			    EntityDAO.His.Infection.SufferILLDAO dao=new EntityDAO.His.Infection.SufferILLDAO(data);
			    dao.insertEntity(entityData);
			    // Commit is the last step in the try, so a throwing DAO call never reaches it and
			    // goes to Rollback instead.
			    transaction.Commit();
		    } 
		    catch (System.Exception ex) 
		    {
			    // Rollback runs before the rethrow while the connection is still open; Close in
			    // finally comes afterwards.
			    transaction.Rollback();
			    throw new LogonException(ex.Message,ex);
		    } 
		    finally
		    {
			    data.Close();
		       }
	        }

		public void updateEntity(System.Data.DataSet entityData) 
		{
            //开启数据库access
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try 
			{
				EntityDAO.His.Infection.SufferILLDAO dao=new EntityDAO.His.Infection.SufferILLDAO(data);
				dao.updateEntity(entityData);
				transaction.Commit();
			} 
			catch (System.Exception ex) 
			{
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			} 
			finally
			{
				data.Close();
			}
		}

		public void deleteEntity(System.Data.DataSet entityData) 
		{
            //开启数据库access
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try 
			{
				EntityDAO.His.Infection.SufferILLDAO dao=new EntityDAO.His.Infection.SufferILLDAO(data);
				dao.deleteEntity(entityData);
				transaction.Commit();
			} 
			catch (System.Exception ex) 
			{
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			} 
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// This is a read path, so no transaction is begun. The DAO's DataSet is returned as-is,
		/// and finally closes the connection after the return value has been computed.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue) 
		{
            //开启数据库access
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				EntityDAO.His.Infection.SufferILLDAO dao=new EntityDAO.His.Infection.SufferILLDAO(data);
				return dao.FindByPrimaryKey(strKeyValue);
			} 
			catch (System.Exception ex) 
			{ 
				throw new LogonException(ex.Message,ex);
			} 
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// This passes the ArrayList of key values unchanged to the DAO's ArrayList overload.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
		{
            //开启数据库access
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				EntityDAO.His.Infection.SufferILLDAO dao=new EntityDAO.His.Infection.SufferILLDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
			} 
			catch (System.Exception ex) 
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
            //开启数据库access
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				EntityDAO.His.Infection.SufferILLDAO dao=new EntityDAO.His.Infection.SufferILLDAO(data);
				return dao.FindAll();
			} 
			catch (System.Exception ex) 
			{ 
				throw new LogonException(ex.Message,ex);
			} 
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Unlike deleteEntity, no SingleTransaction is begun here, so nothing in this method calls
		/// Commit or Rollback.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue) 
		{
            //开启数据库access
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try 
			{
				EntityDAO.His.Infection.SufferILLDAO dao=new EntityDAO.His.Infection.SufferILLDAO(data);
				dao.DeleteByPrimaryKey(strKeyValue);
			} 
			catch (System.Exception ex) 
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
