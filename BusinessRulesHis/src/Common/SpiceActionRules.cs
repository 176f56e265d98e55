/*
 * Wraps the data-access object for the spice-action table in connection and transaction handling.
 * Each public method opens its own data access, makes a new DAO on it, makes one DAO call and
 * closes the connection in a finally block, so no state is kept between calls. The write methods
 * run inside a single transaction that commits on success and rolls back on any exception. Insert
 * also assigns keys first, drawing a serial number for each newly added row. Every failure is
 * rethrown as a LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

using Sylatro.Data;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	public class SpiceActionRules
	{
		public SpiceActionRules()
		{

		}
		#region 增删改

		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity (DataSet entityData)
		{
			// The data access is made per call and closed in the finally block, so a caller may
			// invoke these methods in any order without opening anything first.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			// The transaction starts before any key is drawn, so the serial lookups and the insert
			// commit or roll back as one unit.
			transaction.Begin();
			try
			{
				SpiceActionDAO spiceActionDAO=new SpiceActionDAO(dataAccess);
				//主键
				string strKeyValue;
				foreach (DataRow dr in entityData.Tables[0].Rows)
				{
					// Only rows in the Added state get a new ACTIONID; rows in any other state
					// keep their current key and are still passed to the DAO as they are.
					if(dr.RowState == DataRowState.Added)
					{
						// The serial number is looked up on the same data access, and so inside
						// the open transaction, once per added row.
						strKeyValue = MaxSerialNo.GetMaxSerialNo(dataAccess,"T_SPICEACTION");
						// Short values are padded to four characters, for example "7" becomes
						// "0007"; a value already four or more characters long, such as "12345",
						// is left unchanged.
						strKeyValue = strKeyValue.PadLeft(4,'0');
						dr["ACTIONID"] = strKeyValue;
					}
					
				}
				spiceActionDAO.insertEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				// Rolling back before rethrowing discards every key written into the DataSet's
				// target table for this batch; the ACTIONID values already set on the in-memory
				// rows stay set.
				transaction.Rollback();
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				SpiceActionDAO spiceActionDAO=new SpiceActionDAO(dataAccess);
				spiceActionDAO.updateEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}

		}
		
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				SpiceActionDAO spiceActionDAO=new SpiceActionDAO(dataAccess);
				spiceActionDAO.deleteEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}

		}

		#endregion
		
		#region FindByPrimaryKey

		/// <summary>
		/// 根据关键字查找
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			// Reads open no transaction; only the connection is managed here.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SpiceActionDAO spiceActionDAO=new SpiceActionDAO(dataAccess);
				return spiceActionDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据关键字查找
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SpiceActionDAO spiceActionDAO=new SpiceActionDAO(dataAccess);
				return spiceActionDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion

		/// <summary>
		/// 查询全部记录
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SpiceActionDAO spiceActionDAO=new SpiceActionDAO(dataAccess);
				return spiceActionDAO.FindAll();
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}


		/// <summary>
		/// 按检查项目查询队列信息
		/// </summary>
		/// <param name="ITEMID"></param>
		/// <returns></returns>
		public DataSet FindItemByActionID(string ITEMID)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				SpiceActionDAO spiceActionDAO=new SpiceActionDAO(dataAccess);
				// The ITEMID argument is passed straight through to the DAO's FindItemByActionID.
				return spiceActionDAO.FindItemByActionID(ITEMID);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
