/*
 * Business rules for check type records. Each method opens a data access object from the factory,
 * builds a CheckTypeDAO on it, delegates one call, and closes the connection in finally. Inserts,
 * updates and deletes run in a SingleTransaction that commits on success and rolls back on
 * failure; reads use none. insertEntity first gives each Added row in the first table a CHECKID
 * from MaxSerialNo for T_CHECK_TYPE, left-padded with zeros to four characters, and then calls the
 * DAO's insertEntity in the same transaction. An exception raised inside a try is rethrown as a
 * LogonException that wraps the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// Check业务逻辑类文件
	/// </summary>
	public class CheckTypeRules
	{
		public CheckTypeRules(){}

		/// <summary>
		/// 通过DataSet增加数据库记录
		/// </summary>
		/// <param name="entityData">要增加的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			// Open and Begin run before the try, so a failure there skips Rollback, wrapping and
			// Close.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			dataAccess.Open();
			SingleTransaction singleTran=new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				CheckTypeDAO checktypeDAO=new CheckTypeDAO(dataAccess);
				string sql="";
				// Rows not in the Added state keep their existing CHECKID; only Added rows get a
				// new one.
				foreach(DataRow tempDR in entityData.Tables[0].Rows)
				{
					if(tempDR.RowState==DataRowState.Added)
					{
						// One serial lookup is made per added row through the transaction's own
						// dataAccess; sql holds that ID, not SQL text.
						sql=MaxSerialNo.GetMaxSerialNo(dataAccess,"T_CHECK_TYPE");
						// For example, "42" becomes "0042", while a value already four or more
						// characters long is unchanged.
						sql=sql.PadLeft(4,'0');
						tempDR["CHECKID"]=sql;
					}
				}
				// The set goes to insertEntity only after every added row has its CHECKID.
				checktypeDAO.insertEntity(entityData);
				// Commit covers the ID assignment and the insert together; if either step throws,
				// the catch rolls back.
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();
				// The caller sees LogonException, with the original exception as InnerException.
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}

		/// <summary>
		/// 修改数据库中对应表中的记录
		/// </summary>
		/// <param name="entityData">Dataset数据集</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			dataAccess.Open();
			SingleTransaction singleTran=new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				CheckTypeDAO checktypeDAO=new CheckTypeDAO(dataAccess);
				// Straight delegation; no row values are changed at this layer.
				checktypeDAO.updateEntity(entityData);
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();	
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}

		/// <summary>
		/// 从数据库中删除(状态为删除的)一些记录
		/// </summary>
		/// <param name="entityData">Dataset数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();//通过DataAccess工厂类实例化DataAccess实例
			dataAccess.Open();
			SingleTransaction singleTran=new SingleTransaction(dataAccess);
			singleTran.Begin();
			try
			{
				CheckTypeDAO checktypeDAO=new CheckTypeDAO(dataAccess);
				// The whole set is passed on; the DAO does the removal inside this transaction.
				checktypeDAO.deleteEntity(entityData);
				singleTran.Commit();
			}
			catch(Exception ex)
			{
				singleTran.Rollback();	
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close(); 
			}
		}
		
		/// <summary>
		/// 根据主键获取数据
		/// </summary>
		/// <param name="strKeyValue">要获取的数据的主键值</param>
		/// <returns>DataSet数据集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Read without a transaction; the connection is closed before the DataSet reaches the
			// caller.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				CheckTypeDAO checktypeDAO = new CheckTypeDAO(dataAccess);
				return checktypeDAO.FindByPrimaryKey(strKeyValue);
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
		/// 根据主键获取记录
		/// </summary>
		/// <param name="KeyValue">要获取的数据的主键值</param>
		/// <returns>DataSet数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			// The ArrayList of keys is passed as is to the DAO's ArrayList overload.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				CheckTypeDAO checktypeDAO = new CheckTypeDAO(dataAccess);
				return checktypeDAO.FindByPrimaryKey(KeyValue);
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
		/// 查询所有数据的方法
		/// </summary>
		/// <returns>DataSet数据集</returns>
		public DataSet FindAll()
		{
			// Unfiltered read with the same open, delegate and close pattern.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				CheckTypeDAO checktypeDAO = new CheckTypeDAO(dataAccess);
				return checktypeDAO.FindAll();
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
		/// CheckType is passed unchanged to the DAO, and the result comes back as a DataSet, with
		/// the usual LogonException wrapping.
		/// </summary>
		public DataSet HNFindCheckIDBytype(string CheckType)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				CheckTypeDAO checkTypeDAO=new CheckTypeDAO(dataAccess);
				return checkTypeDAO.HNFindCheckIDBytype(CheckType);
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
	}
}
