/*
 * Maps operation-space changes and lookups onto O_OPERATIONSPACEDAO, creating and opening a new
 * data access for each call and closing it in finally. Insert, both update overloads and the
 * DataSet delete run inside a SingleTransaction, committing after the DAO returns and rolling back
 * before rethrowing as LogonException. The finds and DeleteByPrimaryKey run without a transaction
 * and wrap failures the same way.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityDAO.His.OperationInfo;


namespace BusinessRules.His.OperationInfo
{
	public class O_OPERATIONSPACERules
	{
		public O_OPERATIONSPACERules()
		{

		}
		
		public void insertEntity(DataSet entityData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			
			SingleTransaction trans = new SingleTransaction(da);
			trans.Begin();
			
			try
			{
				O_OPERATIONSPACEDAO Dao=new O_OPERATIONSPACEDAO(da);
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
				// Close runs after Commit or Rollback has finished, so the transaction is settled
				// before the connection is released.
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
				O_OPERATIONSPACEDAO Dao=new O_OPERATIONSPACEDAO(da);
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
		
        /// <summary>
        /// 以操作场所Code更新整行
        /// </summary>
        public void updateEntity(DataSet entityData, string operationSpace)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();

            try
            {
                O_OPERATIONSPACEDAO Dao = new O_OPERATIONSPACEDAO(da);
                // operationSpace goes to the DAO together with the rows; this layer checks it
                // neither against the DataSet nor for null.
                Dao.updateEntity(entityData, operationSpace);

                trans.Commit();
            }
            catch (System.Exception ex)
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
				O_OPERATIONSPACEDAO Dao=new O_OPERATIONSPACEDAO(da);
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
				O_OPERATIONSPACEDAO Dao=new O_OPERATIONSPACEDAO(da);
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
				O_OPERATIONSPACEDAO Dao=new O_OPERATIONSPACEDAO(da);
				// This overload binds only when the argument is statically typed ArrayList; any
				// other argument, including an ArrayList typed as object, goes to the object
				// overload above.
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
				O_OPERATIONSPACEDAO Dao=new O_OPERATIONSPACEDAO(da);
				// The DataSet is returned from inside the try, and finally still runs Close before
				// the caller receives it, which works because a DataSet holds its rows in memory.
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
		/// Unlike deleteEntity, this delete uses no SingleTransaction, so there is no Rollback:
		/// whatever the DAO did before an exception is not undone here, only wrapped and rethrown.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();			
			da.Open();
			try
			{
				O_OPERATIONSPACEDAO Dao=new O_OPERATIONSPACEDAO(da);
				Dao.DeleteByPrimaryKey(strKeyValue);
			}
			catch(System.Exception ex)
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
