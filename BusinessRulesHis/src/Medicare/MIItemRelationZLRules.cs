/*
 * Exposes medicare item-relation data to callers through MIItemRelationZLDAO, giving each call a
 * connection of its own. An IDataAccess is created from the factory, opened, passed to a new DAO
 * and closed in a finally block whether the call succeeds or throws. insertEntity, updateEntity
 * and deleteEntity run their DAO call inside a SingleTransaction, committing on success and
 * rolling back before rethrowing. The other methods, including both ImportNewData overloads and
 * UpdateAuditingState, call the DAO with no SingleTransaction around it. Exceptions inside the try
 * reach callers as LogonException with the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Medicare;
namespace BusinessRules.His.Medicare
{
	public class MIItemRelationZLRules
	{
		/// <summary>
		/// The class holds no fields, so nothing carries over from one call to the next.
		/// </summary>
		public MIItemRelationZLRules()
		{
		}
		public void insertEntity(System.Data.DataSet entityData)
		{
			// CreateDataAccess and Open sit outside the try, so a failure here reaches the caller
			// unwrapped, and there is no connection to close.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			// Begun on the same dataAccess the DAO receives, so the commit or rollback below
			// applies to the connection the DAO works through.
			transaction.Begin();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				dao.insertEntity(entityData);
				transaction.Commit();
				
			}
			catch(Exception ex)
			{
				// Rollback comes before the rethrow; the finally block then closes the connection.
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public void updateEntity(System.Data.DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				dao.updateEntity(entityData);
				transaction.Commit();
				
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public void deleteEntity(System.Data.DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				dao.deleteEntity(entityData);
				transaction.Commit();
				
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// This overload takes one key value of any type, the next an ArrayList of key values; each
		/// passes its argument unchanged to the DAO overload of the same shape.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.FindByPrimaryKey(strKeyValue);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.FindByPrimaryKey(KeyValue);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// The parameterless FindAll and the clinicType overload below each map to the DAO overload
		/// with the same arguments.
		/// </summary>
		public DataSet FindAll()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.FindAll();
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FindAll(int	clinicType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.FindAll(clinicType);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// Returns a single string from the DAO rather than a DataSet; the next overload adds
		/// clinicType.
		/// </summary>
		public string GetItemID(string itemid)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.GetItemID(itemid);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public string GetItemID(string itemid,int clinicType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.GetItemID(itemid,clinicType);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// No transaction is begun here, so this class issues no Rollback if the DAO call fails;
		/// the exception is still wrapped and the connection still closed.
		/// </summary>
		public void ImportNewData()
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				dao.ImportNewData();
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// FindByItemIDMed and FindByItemIDMedAllInfo take the same medicareType and item id
		/// arguments and differ only in which DAO query they call.
		/// </summary>
		public DataSet FindByItemIDMed(int medicareType,string itemidHis)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.FindByItemIDMed(medicareType,itemidHis);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FindByItemIDMedAllInfo(int medicareType,string itemidHis)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.FindByItemIDMedAllInfo(medicareType,itemidHis);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FindMedInfoByType(int medicareType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.FindMedInfoByType(medicareType);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// Same shape as the parameterless ImportNewData, with medicareType passed to the DAO and
		/// again no SingleTransaction.
		/// </summary>
		public void ImportNewData(int medicareType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				dao.ImportNewData(medicareType);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// medicareType is an int here, while UpdateAuditingState below takes it as a string.
		/// </summary>
		public DataSet FinAllRelation(int medicareType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				return dao.FinAllRelation(medicareType);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// All four arguments are strings passed unchanged to the DAO; as with ImportNewData, no
		/// SingleTransaction is begun around this call, and nothing is returned to report how many
		/// rows were touched.
		/// </summary>
		public void UpdateAuditingState(string medicareType, string hisNo,string nhNo,string auditingState)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MIItemRelationZLDAO dao = new MIItemRelationZLDAO(dataAccess);
				dao.UpdateAuditingState(medicareType,hisNo,nhNo,auditingState);
				
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}


	}
}
