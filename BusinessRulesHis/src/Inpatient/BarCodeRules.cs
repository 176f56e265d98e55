/*
 * Wraps BarCodeDAO calls, each on its own connection opened from the factory and closed in
 * finally. The DataSet writes run inside a SingleTransaction that commits after the DAO call and
 * rolls back on failure, while the key lookups and insertData only open and close the connection.
 * Failures inside a try come back as LogonException with the original as inner.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;


namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// BarCodeRules 摘要说明。
	/// </summary>
	public class BarCodeRules
	{

		public BarCodeRules()
		{
		
		}
       
		/// <summary>
		/// 保存到数据库中
		/// </summary>
		public  void insertEntity(DataSet entityData)
		{
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

			currentAccess.Open();

			// The DAO below is built on the same access, so its insert joins this transaction.
			SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
			currentTransaction.Begin();

			try
			{
				BarCodeDAO dao=new BarCodeDAO(currentAccess);
 
				dao.insertEntity(entityData);

				currentTransaction.Commit();

			}
			catch(Exception ex)
			{
				currentTransaction.Rollback();

				// ex is kept as the inner exception, so the database error stays reachable by the
				// caller.
				throw new LogonException(ex.Message, ex );
			}
			finally
			{
				currentAccess.Close(); 
			}

		}

		/// <summary>
		/// 更新到数据库中
		/// </summary>
		public  void updateEntity(DataSet entityData)
		{
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
			currentAccess.Open();

			SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
			currentTransaction.Begin();

			try
			{
				// Update uses the same steps as insertEntity, on a DAO bound to this transaction.
				BarCodeDAO dao=new BarCodeDAO(currentAccess);
				dao.updateEntity(entityData);

				currentTransaction.Commit();

			}
			catch(Exception ex)
			{
				currentTransaction.Rollback();
				throw new LogonException(ex.Message, ex );
			}
			finally
			{
				currentAccess.Close(); 
			}
		}

		/// <summary>
		/// 删除从数据库中
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

			currentAccess.Open();

			SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
			currentTransaction.Begin();

			try
			{
				// Delete follows the same steps; a failure rolls back what the DAO did through
				// this access.
				BarCodeDAO dao=new BarCodeDAO(currentAccess);
				dao.deleteEntity(entityData);

				currentTransaction.Commit();

			}
			catch(Exception ex)
			{
				currentTransaction.Rollback();

				throw new LogonException(ex.Message, ex );
			}
			finally
			{
				currentAccess.Close(); 
			}
		}

		/// <summary>
		/// 通过主键查找数据库
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Read only: the connection is opened and closed around a single DAO call.
			IDataAccess currentAccess= DataAccessFactory.instance.CreateDataAccess();

			currentAccess.Open();

			try
			{
	
				BarCodeDAO dao=new BarCodeDAO(currentAccess);

                return dao.FindByPrimaryKey( strKeyValue);

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex );
			}
			finally
			{

				currentAccess.Close(); 
			}
		}	
        
		/// <summary>
		/// 通过主键查找数据库
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Multi-value key overload; the ArrayList goes to the DAO unchanged.
			IDataAccess currentAccess= DataAccessFactory.instance.CreateDataAccess();

			currentAccess.Open();

			try
			{
	
				BarCodeDAO dao=new BarCodeDAO(currentAccess);

                return dao.FindByPrimaryKey( KeyValue);

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex );
			}
			finally
			{

				currentAccess.Close(); 
			}
		}	
        
        
        /// <summary>
        /// Forwards txm, sct, czy and dyt to the DAO's insertData in the same order. No transaction
        /// is begun, so this method has no Commit or Rollback; an error is only wrapped and the
        /// connection closed.
        /// </summary>
        public void insertData(string txm,string sct,string czy,string dyt)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {
             
                BarCodeDAO dao = new BarCodeDAO(currentAccess);

                dao.insertData(txm, sct, czy, dyt);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }

        }
        
	}
}
