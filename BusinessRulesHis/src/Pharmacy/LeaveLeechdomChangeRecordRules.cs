/*
 * Wraps LeaveLeechdomChangeRecordDAO so that insert, update and delete each run inside their own
 * SingleTransaction. Each write is committed on success and rolled back before the error is
 * rethrown as LogonException. The two primary-key lookups open a connection without a transaction,
 * and every method closes its connection in finally.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Pharmacy;

namespace BusinessRules.His.Pharmacy
{
	public class LeaveLeechdomChangeRecordRules
	{
		public LeaveLeechdomChangeRecordRules()
		{
			
		}

		#region 基本的新建、修改、删除
		public void insertEntity(DataSet entityData)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			SingleTransaction Tran = new SingleTransaction(Dal);
            Tran.Begin();
			try
			{
				LeaveLeechdomChangeRecordDAO leechdon = new LeaveLeechdomChangeRecordDAO(Dal);
				leechdon.insertEntity(entityData);
				Tran.Commit();
			}
			catch(Exception e)
			{
				// Rollback runs before the error is wrapped so a failed write leaves nothing
				// behind; updateEntity and deleteEntity use the same pattern.
				Tran.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			} 
		}

		public void updateEntity(DataSet entityData)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			SingleTransaction Tran = new SingleTransaction(Dal);
			Tran.Begin();
			try
			{
				LeaveLeechdomChangeRecordDAO leechdon = new LeaveLeechdomChangeRecordDAO(Dal);
				leechdon.updateEntity(entityData);
				Tran.Commit();
			}
			catch(Exception e)
			{
				Tran.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			} 
		}

		public void deleteEntity(DataSet entityData)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			SingleTransaction Tran = new SingleTransaction(Dal);
			Tran.Begin();
			try
			{
				LeaveLeechdomChangeRecordDAO leechdon = new LeaveLeechdomChangeRecordDAO(Dal);
				leechdon.deleteEntity(entityData);
				Tran.Commit();
			}
			catch(Exception e)
			{
				Tran.Rollback();
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			} 
		}
		#endregion
		
		#region 通过主键获取EntityData
		/// <summary>
		/// Single-key lookup that opens no transaction, because it only reads.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			try
			{
				LeaveLeechdomChangeRecordDAO dao = new LeaveLeechdomChangeRecordDAO(Dal);
				DataSet dataset = dao.FindByPrimaryKey(strKeyValue);
				return dataset;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			}
		}

		/// <summary>
		/// Overload that passes the whole ArrayList of key values to the DAO's matching overload.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess Dal = DataAccessFactory.instance.CreateDataAccess();
			Dal.Open();
			try
			{
				LeaveLeechdomChangeRecordDAO dao = new LeaveLeechdomChangeRecordDAO(Dal);
				DataSet dataset = dao.FindByPrimaryKey(KeyValue);
				return dataset;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
			finally
			{
				Dal.Close();
			}
		}
		#endregion
		
	}
}
