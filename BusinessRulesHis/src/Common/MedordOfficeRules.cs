/*
 * Business-layer entry points for the medical order item office configuration, all delegating to
 * MedordOfficeDAO. Insert, update and delete open their own data access and run the DAO call
 * inside a SingleTransaction. They commit on success, and on any exception roll back and rethrow
 * as LogonException. The finds run without a transaction and wrap errors the same way: by primary
 * key, by office id, executing offices for an order item, offices for a subcategory, and offices
 * for an order id. No ids are generated here, and every method closes its data access in a finally
 * block.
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
	/// Summary description for MedordOfficeRules.
	/// </summary>
	public class MedordOfficeRules
	{
		/// <summary>
		/// Stateless; nothing is shared between calls.
		/// </summary>
		public MedordOfficeRules()
		{
		}

		

		/// <summary>
		/// 增加医嘱项目配置字典
		/// </summary>
		/// <param name="entityData">EntityData数据</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess dataAccess;
			SingleTransaction transaction;

			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
				
				// Unlike the numbering insert methods in the other rule classes, no key is
				// assigned here; the set reaches the DAO with whatever keys the caller put in.
				MedordOfficeDAO.insertEntity(entityData);

				// Commit is the last step in the try, so an exception from the DAO skips it and
				// reaches the Rollback.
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
		/// 更新医嘱项目配置字典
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
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
				
				// The set is passed as is, and the DAO call and the commit share this transaction.
				MedordOfficeDAO.updateEntity(entityData);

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
		/// 删除医嘱项目配置字典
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
				
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
			
				
				MedordOfficeDAO.deleteEntity(entityData);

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
				
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
			
				// A single key value of any type is passed through; the ArrayList overload below
				// handles a list of values.
				return MedordOfficeDAO.FindByPrimaryKey(strKeyValue);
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
				
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
			
				// The list is handed to the DAO unchanged, with no check for null or an empty
				// list.
				return MedordOfficeDAO.FindByPrimaryKey(KeyValue);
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
				
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
			
				// EXECOFFICEID goes to the DAO unchanged; no null or empty check is made here.
				return MedordOfficeDAO.FindAllByOfficeID(EXECOFFICEID);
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
		/// 医嘱项目执行科室
		/// </summary>
		/// <param name="medOrdID">医嘱项目字典ID</param>
		/// <param name="contion">查询条件</param>
		/// <returns>DataSet数据集</returns>
		public DataSet FindMedOrdExeOffice(string medOrdID, string contion)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
			
				// Both arguments go to the DAO unchanged, so whatever filter contion carries is
				// applied there rather than in this layer.
				return MedordOfficeDAO.FindMedOrdExeOffice(medOrdID, contion);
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
		/// 根据医嘱项目找医嘱项开具科室DataSet
		/// </summary>
		/// <param name="Subcategory">医嘱项目</param>
		public DataSet FindOfficeBySubcategory(string Subcategory)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
			
				// Subcategory is passed through unchanged on a connection used for this one
				// lookup.
				return MedordOfficeDAO.FindOfficeBySubcategory(Subcategory);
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
		/// Returns the DAO's result for MEDORDID on a fresh data access with no transaction. It
		/// closes the access afterwards and wraps any error in LogonException with the original as
		/// the inner exception.
		/// </summary>
		public DataSet FindMedordOffice(string MEDORDID)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.MedordOfficeDAO MedordOfficeDAO = new MedordOfficeDAO(dataAccess);
			
				return MedordOfficeDAO.FindMedordOffice(MEDORDID);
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
