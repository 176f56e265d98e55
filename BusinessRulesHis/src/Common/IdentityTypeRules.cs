/*
 * Business-layer entry points for the identity document type dictionary, delegating to
 * IdentityTypeDAO. Insert, update and delete each run on a newly opened data access inside a
 * SingleTransaction. They commit on success, and on failure roll back and rethrow as
 * LogonException. FindByPrimaryKey and FindAll only wrap errors. Insert numbers newly added rows
 * with MaxSerialNo on the open data access, then saves through the DAO's updateEntity. Every
 * method closes its data access in a finally block.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// Summary description for IdentityTypeRules.
	/// </summary>
	public class IdentityTypeRules
	{
		/// <summary>
		/// Stateless; nothing is shared between calls.
		/// </summary>
		public IdentityTypeRules()
		{}

		/// <summary>
		/// 增加证件类别项目
		/// </summary>
		/// <param name="entityData">EntityData数据</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess dataAccess;
			SingleTransaction transaction;
			string MaxStr;

			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			transaction = new SingleTransaction(dataAccess);
			// Begun before numbering, so the serial lookups and the save both fall between Begin
			// and Commit on this data access.
			transaction.Begin();
			try
			{
				
				EntityDAO.His.Common.IdentityTypeDAO IdentityTypeDAO = new IdentityTypeDAO(dataAccess);
				
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					// Only Added rows get an IDENTITYID; other rows of Tables[0] are saved with
					// their current ids.
					if(dr.RowState == DataRowState.Added)
					{
						MaxStr   =  MaxSerialNo.GetMaxSerialNo(dataAccess,"T_IDENTITYTYPE");
						// Padded to at least four characters, so a serial of 12 becomes 0012,
						// while longer serials are kept whole.
						MaxStr = MaxStr.PadLeft(4, '0');
						dr["IDENTITYID"] = MaxStr;
					}

				}
				
				// The DAO's updateEntity takes the whole set, so rows added and numbered above go
				// through the same call as any edited ones.
				IdentityTypeDAO.updateEntity(entityData);

				transaction.Commit();
			}
			catch(Exception ex)
			{
				// Rolls back before rethrowing; numbers already written into the rows remain in
				// the caller's DataSet.
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();				
			}

		}

		/// <summary>
		/// 更新证件类别项目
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
				EntityDAO.His.Common.IdentityTypeDAO IdentityTypeDAO = new IdentityTypeDAO(dataAccess);

				
				IdentityTypeDAO.updateEntity(entityData);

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
		/// 删除证件类别项目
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
				
				EntityDAO.His.Common.IdentityTypeDAO IdentityTypeDAO = new IdentityTypeDAO(dataAccess);
			
				IdentityTypeDAO.deleteEntity(entityData);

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
				
				EntityDAO.His.Common.IdentityTypeDAO IdentityTypeDAO = new IdentityTypeDAO(dataAccess);
			
				// A key of any type is passed through unchanged.
				return IdentityTypeDAO.FindByPrimaryKey(strKeyValue);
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
		/// 查询所有证件类别项目
		/// </summary>
		public DataSet FindAll()
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.IdentityTypeDAO IdentityTypeDAO = new IdentityTypeDAO(dataAccess);
			
				return IdentityTypeDAO.FindAll();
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
