/*
 * Business-layer entry points for the source office dictionary, each delegating to OpsOfficeDAO.
 * Insert, update and delete open a data access, begin a SingleTransaction, call the DAO and
 * commit; on any exception they roll back and rethrow as LogonException. Lookups by primary key,
 * by office id and of executing offices run without a transaction and wrap errors the same way.
 * Every method closes its data access in a finally block, so nothing is held between calls.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// Summary description for OpsOfficeRules.
	/// </summary>
	public class OpsOfficeRules
	{
		/// <summary>
		/// Stateless; nothing is shared between calls.
		/// </summary>
		public OpsOfficeRules()
		{
		}

	

		/// <summary>
		/// 增加来源科室字典
		/// </summary>
		/// <param name="entityData">EntityData数据</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess dataAccess;
			SingleTransaction transaction;

			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			transaction = new SingleTransaction(dataAccess);
			// Begun before the DAO is created, so everything the DAO does on this data access
			// falls between Begin and Commit.
			transaction.Begin();
            
			try
			{
				EntityDAO.His.Common.OpsOfficeDAO OpsOfficeDAO = new OpsOfficeDAO(dataAccess);
				
				// No key is generated here; rows are passed exactly as the caller built them.
				OpsOfficeDAO.insertEntity(entityData);

				transaction.Commit();
			}
			catch(Exception ex)
			{
				// Rollback comes before the rethrow, so nothing written through this transaction
				// is committed when the LogonException leaves.
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();				
			}
		}

		/// <summary>
		/// 更新来源科室字典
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
				EntityDAO.His.Common.OpsOfficeDAO OpsOfficeDAO = new OpsOfficeDAO(dataAccess);
				
				OpsOfficeDAO.updateEntity(entityData);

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
		/// 删除来源科室字典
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
				
				EntityDAO.His.Common.OpsOfficeDAO OpsOfficeDAO = new OpsOfficeDAO(dataAccess);
			
				
				// Deletion follows the same pattern as the other writes: one DAO call, then
				// Commit, with Rollback on any exception.
				OpsOfficeDAO.deleteEntity(entityData);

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
				
				EntityDAO.His.Common.OpsOfficeDAO OpsOfficeDAO = new OpsOfficeDAO(dataAccess);
			
				return OpsOfficeDAO.FindByPrimaryKey(strKeyValue);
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
				
				EntityDAO.His.Common.OpsOfficeDAO OpsOfficeDAO = new OpsOfficeDAO(dataAccess);
			
				// The ArrayList is passed unchanged to the DAO's list-based lookup.
				return OpsOfficeDAO.FindByPrimaryKey(KeyValue);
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
		/// 找来源科室表中指定的科室
		/// </summary>
		/// <returns>DataSet数据集</returns>
		public DataSet FindAllByOfficeID(string EXECOFFICEID)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.OpsOfficeDAO OpsOfficeDAO = new OpsOfficeDAO(dataAccess);
			
				// EXECOFFICEID goes through unchanged; no null or empty check is made here.
				return OpsOfficeDAO.FindAllByOfficeID(EXECOFFICEID);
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
		/// 查询医嘱执行可选执行科室
		/// </summary>
		/// <returns>DataSet数据集</returns>
		public DataSet FindExeOffice()
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.OpsOfficeDAO OpsOfficeDAO = new OpsOfficeDAO(dataAccess);
			
				// Takes no filter; the set of executing offices the DAO returns is passed back as
				// is.
				return OpsOfficeDAO.FindExeOffice();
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
