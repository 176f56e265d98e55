/*
 * Business-layer entry points for the technical post dictionary, all delegating to
 * ETechnicalpostDAO. Write methods open a data access, begin a SingleTransaction, call the DAO and
 * commit; on an exception from the DAO they roll back and rethrow as LogonException. The reads
 * only wrap errors. Insert assigns TECHNICALPOSTID to every row of the first table from
 * EMaxValueDAO before any connection or transaction exists, then calls the DAO's insertEntity.
 * Every method closes its data access in a finally block.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// Summary description for ETechnicalpostRules.
	/// </summary>
	public class ETechnicalpostRules
	{
		/// <summary>
		/// Stateless; nothing is shared between calls.
		/// </summary>
		public ETechnicalpostRules()
		{}

		/// <summary>
		/// 增加字典
		/// </summary>
		/// <param name="entityData">EntityData数据</param>
		public void insertEntity(DataSet entityData)
		{
			// Every row of Tables[0] is numbered whatever its RowState, so an existing row passed
			// in here also gets a fresh id.
			foreach(DataRow dr in entityData.Tables[0].Rows)
			{
				// BeginEdit and EndEdit bracket the assignment so the change is applied to the row
				// as one edit.
				dr.BeginEdit();
				
				// The id comes from a static EMaxValueDAO call, not from the data access opened
				// below, and is padded to at least four characters, so 3 becomes 0003. This runs
				// outside the try, so a failure here propagates unchanged rather than as
				// LogonException, and there is nothing to roll back.
				dr["TECHNICALPOSTID"] = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_TECHNICALPOST").PadLeft(4, '0');
                
				dr.EndEdit();
			}
			
			IDataAccess dataAccess;
			SingleTransaction transaction;

			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			transaction = new SingleTransaction(dataAccess);
			// The transaction covers only the DAO insert. The ids set above are already in the
			// rows and stay there if it rolls back.
			transaction.Begin();

			try
			{
				EntityDAO.His.Common.ETechnicalpostDAO ETechnicalpostDAO = new ETechnicalpostDAO(dataAccess);
				
				ETechnicalpostDAO.insertEntity(entityData);

				transaction.Commit();
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();				
			}

		}

	
		/// <summary>
		/// 更新字典
		/// </summary>
		/// <param name="entityData">EntityData数据</param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess;
			SingleTransaction transaction;

			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				
				EntityDAO.His.Common.ETechnicalpostDAO ETechnicalpostDAO = new ETechnicalpostDAO(dataAccess);
				
				// The set is taken as is; no ids are assigned on update.
				ETechnicalpostDAO.updateEntity(entityData);

				transaction.Commit();
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();				
			}

		}

		


	/// <summary>
		/// 删除字典
		/// </summary>
		/// <param name="entityData">EntityData</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess;
			SingleTransaction transaction;

			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				EntityDAO.His.Common.ETechnicalpostDAO ETechnicalpostDAO = new ETechnicalpostDAO(dataAccess);
				ETechnicalpostDAO.deleteEntity(entityData);

				transaction.Commit();
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();				
			}
		}

		/// <summary>
		/// 根据主键查找满足条件的数据集合(DataSet)
		/// </summary>
		/// <param name="strKeyValue">主键值(string 型)</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				EntityDAO.His.Common.ETechnicalpostDAO ETechnicalpostDAO = new ETechnicalpostDAO(dataAccess);
				return ETechnicalpostDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();  
			}
		}

		/// <summary>
		/// 根据主键查找满足条件的数据集合(DataSet)
		/// </summary>
		/// <param name="KeyValue">主键值</param>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.ETechnicalpostDAO ETechnicalpostDAO = new ETechnicalpostDAO(dataAccess);
			
				// The ArrayList is passed unchanged to the DAO's list-based lookup.
				return ETechnicalpostDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();  
			}
		}


		/// <summary>
		/// 查询全部所有字典
		/// </summary>
		public DataSet FindAll()
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				EntityDAO.His.Common.ETechnicalpostDAO ETechnicalpostDAO = new ETechnicalpostDAO(dataAccess);
				return ETechnicalpostDAO.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();  
			}
		}

		/// <summary>
		/// 查询字典按条件
		/// </summary>
		/// <param name="Technicalpost">字典名称</param>
		public DataSet FindByTechnicalpost(string Technicalpost)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.ETechnicalpostDAO ETechnicalpostDAO = new ETechnicalpostDAO(dataAccess);
				
				// The name string is handed to the DAO unchanged; no null or empty check is made
				// here.
				return ETechnicalpostDAO.FindByTechnicalpost(Technicalpost);
			}
			catch(Exception ex)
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
