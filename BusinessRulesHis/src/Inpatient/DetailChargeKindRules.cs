/*
 * Each public method forwards a DataSet or key values to DetailChargeKindDAO on a data-access
 * connection that it opens and closes itself, so no state is kept between calls. Insert, update
 * and delete wrap the DAO call in a SingleTransaction that commits on success and rolls back on
 * failure. The lookups and deleteAll use no transaction. Exceptions thrown inside the try blocks
 * are rethrown as LogonException, keeping the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using EntityDAO.His.Inpatient;
using IBusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// DetailChargeKindRules，提供以下三个方法
	/// insertEntity
	/// updateEntity
	/// deleteEntity
	/// </summary>
	public class DetailChargeKindRules
	{
		public DetailChargeKindRules()
		{
		}

		/// <summary>
		/// 插入一条新纪录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			// Open is called before the try block, so a failure to open propagates as thrown,
			// without being wrapped.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			// The DAO is built on the same dataAccess, so its writes fall inside this transaction.
			SingleTransaction tran = new SingleTransaction(dataAccess);
			tran.Begin();
			try
			{
				DetailChargeKindDAO dao = new DetailChargeKindDAO(dataAccess);
				dao.insertEntity(entityData);				
				tran.Commit();
			}
			catch (Exception ex)
			{
				// Rolling back before rethrowing undoes any partial write the DAO made.
				tran.Rollback();
				throw new LogonException(ex.Message , ex);
			}
			finally
			{
				// Close runs after either the commit or the rollback, so the connection is
				// released on success and on failure.
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 更新一条纪录
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction tran = new SingleTransaction(dataAccess);
			tran.Begin();
			try
			{
				DetailChargeKindDAO dao = new DetailChargeKindDAO(dataAccess);
				dao.updateEntity(entityData);				
				tran.Commit();
			}
			catch (Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}

		}
		/// <summary>
		/// 删除一条纪录
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			SingleTransaction tran = new SingleTransaction(dataAccess);
			tran.Begin();
			try
			{
				DetailChargeKindDAO dao = new DetailChargeKindDAO(dataAccess);
				dao.deleteEntity(entityData);				
				tran.Commit();
			}
			catch (Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Read-only, so no transaction is used. The DataSet is produced before finally closes the
		/// connection.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				DetailChargeKindDAO dao = new DetailChargeKindDAO(dataAccess);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Keys given as an ArrayList are passed to the DAO unchanged.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				DetailChargeKindDAO dao = new DetailChargeKindDAO(dataAccess);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

	
		
		/// <summary>
		/// Rows are deleted by inhosid and currentinhosmark without a SingleTransaction, so this
		/// relies on how the DAO behaves on the bare connection.
		/// </summary>
		public void deleteAll(string inhosid,int currentinhosmark)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			try
			{
				DetailChargeKindDAO dao=new DetailChargeKindDAO(da);
				dao.deleteAll(inhosid,currentinhosmark);
			}
			catch( Exception ex )
			{
				throw new LogonException(ex.Message ,ex);
			}
			finally
			{
				da.Close();
			}
		}


		
	}
}
