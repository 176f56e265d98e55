/*
 * Business layer for dosage modes, each method wrapping one CdosageModeDAO call on a connection it
 * opens and closes itself. The writes (insertEntity, updateEntity and deleteEntity) run inside a
 * SingleTransaction begun on that connection: they commit on success, and on failure they roll
 * back and rethrow as a LogonException. insertEntity first reduces the incoming DataSet to its
 * changed rows and gives each added row a four-character ID before inserting. The reads open no
 * transaction and pass their arguments through unchanged.
 */
using Sylatro.Data; 
using System.Data;  
using System;
using System.Collections;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	public class CdosageModeRules
	{
		public CdosageModeRules()
		{
		} 
		/// <summary>
		///增加方法
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			//开始事物
			SingleTransaction tran = new SingleTransaction(data);
			// The DAO and the serial-number lookup below both use this same IDataAccess, so their
			// work happens on the connection where this transaction was begun.
			tran.Begin();
			try
			{
                EntityDAO.His.Common.CdosageModeDAO dao = new EntityDAO.His.Common.CdosageModeDAO(data);
				// GetChanges returns a copy holding only the added, modified and deleted rows.
				// When nothing has changed it returns null, the Add below then throws, and the
				// catch rolls back and wraps that error.
				DataTable dt = entityData.Tables[0].GetChanges();
				// Clearing and re-adding changes the caller's DataSet in place. After this call it
				// holds only this change table, and any other tables it had are gone.
				entityData.Tables.Clear();
				entityData.Tables.Add(dt);
                foreach (System.Data.DataRow row in entityData.Tables[0].Rows)
                {
                    // Only Added rows get a new ID; modified or deleted rows in the change set
                    // keep theirs and go to the DAO as they are.
                    if (row.RowState == DataRowState.Added)
                    {                        
                        // A separate lookup is made for each added row, always against
                        // C_DOSAGE_MODE.
                        string value = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "C_DOSAGE_MODE");
                        // Pads to four characters: "15" becomes "0015", while a value of four or
                        // more characters is left as it is.
                        value = value.PadLeft(4, '0');
            		    // BeginEdit and EndEdit bracket the ID assignment, so the row's edit is
            		    // completed in one step at EndEdit.
            		    row.BeginEdit();
            		    row["ID"] = value;
            		    row.EndEdit();
                    }
                }    
		
				dao.insertEntity(entityData);
				//提交事物
				tran.Commit();
			}
			catch (Exception ex)
			{
				// The transaction is rolled back before the rethrow, so it is ended before the
				// finally block closes the connection.
				tran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 修改方法
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			//开始事物
			SingleTransaction tran = new SingleTransaction(data);
			tran.Begin();
			try
			{
                EntityDAO.His.Common.CdosageModeDAO dao = new EntityDAO.His.Common.CdosageModeDAO(data);
				// Unlike insertEntity, the DataSet is passed untouched: it is not reduced to its
				// changes and no IDs are assigned.
				dao.updateEntity(entityData);
				//提交事物
				tran.Commit();
			}
			catch (Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}		
		/// <summary>
		/// 删除方法
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			//开始事物
			SingleTransaction tran = new SingleTransaction(data);
			tran.Begin();
			try
			{
                EntityDAO.His.Common.CdosageModeDAO dao = new EntityDAO.His.Common.CdosageModeDAO(data);
				dao.deleteEntity(entityData);				
				//提交事物
				tran.Commit();
			}
			catch (Exception ex)
			{
				tran.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 根据主键找记录
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.CdosageModeDAO dao = new EntityDAO.His.Common.CdosageModeDAO(data);
				// This overload takes a single key value; the ArrayList overload below takes
				// several key values for a multi-part key.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 多个主键(複)
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.CdosageModeDAO dao = new EntityDAO.His.Common.CdosageModeDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 查询全部
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.CdosageModeDAO dao = new EntityDAO.His.Common.CdosageModeDAO(data);
				return dao.FindAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 查询剂型分类
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllDosageType()
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.CdosageModeDAO dao = new EntityDAO.His.Common.CdosageModeDAO(data);
				// The two lookups below take no arguments and, like the other reads, run without a
				// transaction.
				return dao.FindAllDosageType();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 查询全部剂型批次
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllDosageBatch()
		{
			//声明数据访问类
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();   
			data.Open();
			try
			{
                EntityDAO.His.Common.CdosageModeDAO dao = new EntityDAO.His.Common.CdosageModeDAO(data);
				return dao.FindAllDosageBatch();
			}
			catch (Exception ex)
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
