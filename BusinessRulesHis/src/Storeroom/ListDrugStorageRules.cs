/*
 * Runs DataSet-based insert, update and delete plus several lookups through ListDrugStorageDAO.
 * Every method obtains a fresh connection from DataAccessFactory.instance, opens it, hands it to a
 * new DAO and closes it in finally, keeping no state between calls. The three write methods run
 * inside a SingleTransaction that is committed on success and rolled back on error, while the
 * lookups run without one. Any exception is rethrown as LogonException with the original as its
 * inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityDAO.His;
using Sylatro.Data;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Storeroom
{
	/// <summary>
	/// ListDrugStorageRules 的摘要说明。
	/// </summary>
	public class ListDrugStorageRules
	{
		public ListDrugStorageRules()
		{
		}
		public void insertEntity(DataSet entityData)
		{
			// The DAO must be built on this same connection object so that its writes belong to
			// the transaction begun on it.
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			SingleTransaction Lst = new SingleTransaction(LobjSqlca);
			Lst.Begin();
			try
			{
				ListDrugStorageDAO LobjListDrugStorageDAO=new EntityDAO.His.Storeroom.ListDrugStorageDAO(LobjSqlca);
				LobjListDrugStorageDAO.insertEntity(entityData);		
				Lst.Commit();
			}
			catch (Exception ex)
			{
				// Rollback comes before the rethrow, so a DataSet only partly written by the DAO
				// is undone.
				Lst.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}
		public void updateEntity(DataSet entityData)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			SingleTransaction Lst = new SingleTransaction(LobjSqlca);
			Lst.Begin();
			try
			{
				ListDrugStorageDAO LobjListDrugStorageDAO=new EntityDAO.His.Storeroom.ListDrugStorageDAO(LobjSqlca);
				LobjListDrugStorageDAO.updateEntity(entityData);
				Lst.Commit();
			}
			catch (Exception ex)
			{
				Lst.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			SingleTransaction Lst = new SingleTransaction(LobjSqlca);
			Lst.Begin();
			try
			{
				ListDrugStorageDAO LobjListDrugStorageDAO=new EntityDAO.His.Storeroom.ListDrugStorageDAO(LobjSqlca);
				LobjListDrugStorageDAO.deleteEntity(entityData);
				Lst.Commit();
			}
			catch (Exception ex)
			{
				Lst.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}
		/// <summary>
		/// Lookups use no transaction, and the key object is passed unchanged to the DAO.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				ListDrugStorageDAO LobjListDrugStorageDAO=new EntityDAO.His.Storeroom.ListDrugStorageDAO(LobjSqlca);
				return LobjListDrugStorageDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				ListDrugStorageDAO LobjListDrugStorageDAO=new EntityDAO.His.Storeroom.ListDrugStorageDAO(LobjSqlca);
				// The cast binds the call to the DAO's FindByPrimaryKey(object) overload, so the
				// whole list is passed as one key object.
				return LobjListDrugStorageDAO.FindByPrimaryKey((object)KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}
		/// <summary>
		/// strValue and ykID go to the DAO unchanged, and the resulting DataSet comes straight from
		/// it.
		/// </summary>
		public DataSet FindByCustom(string strValue ,string ykID)		
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				ListDrugStorageDAO LobjListDrugStorageDAO=new ListDrugStorageDAO(LobjSqlca);
				return LobjListDrugStorageDAO.FindByCustom(strValue ,ykID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}
		/// <summary>
		/// This uses the same connection pattern as FindByCustom, passing strValue and ykID through
		/// to FindCodexInfo.
		/// </summary>
		public DataSet FindCodexInfo(string strValue ,string ykID)		
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				ListDrugStorageDAO LobjListDrugStorageDAO=new ListDrugStorageDAO(LobjSqlca);
				return LobjListDrugStorageDAO.FindCodexInfo(strValue ,ykID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}

		/// <summary>
		/// The query runs without a transaction, and the open connection is shared with the DAO for
		/// this one call only.
		/// </summary>
		public DataSet FindALLByPharmacyID(string ykID) //仓位药品字典表的添加
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				ListDrugStorageDAO LobjListDrugStorageDAO=new ListDrugStorageDAO(LobjSqlca);
				return LobjListDrugStorageDAO.FindALLByPharmacyID(ykID);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}
	}
}
