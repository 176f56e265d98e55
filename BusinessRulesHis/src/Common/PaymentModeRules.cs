/*
 * Business-layer entry points for the charge type dictionary, delegating to PaymentModeDAO.
 * Insert, update and delete each open a data access, begin a SingleTransaction, call the DAO and
 * commit; on any exception they roll back and rethrow as LogonException. FindByPrimaryKey and
 * FindAll only wrap errors. Insert numbers newly added rows with MaxSerialNo on the open data
 * access, then saves through the DAO's insertEntity. Every method closes its data access in a
 * finally block.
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
	/// Summary description for PaymentModeRules.
	/// </summary>
	public class PaymentModeRules
	{
		/// <summary>
		/// Stateless; nothing is shared between calls.
		/// </summary>
		public PaymentModeRules()
		{}

		/// <summary>
		/// 增加收费类别项目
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
			// Begun before numbering, so the serial lookups and the insert both run on this data
			// access between Begin and Commit.
			transaction.Begin();
			try
			{
				
				EntityDAO.His.Common.PaymentModeDAO PaymentModeDAO = new PaymentModeDAO(dataAccess);
				
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					MaxStr   = ""; 
					// Only Added rows get a CHARGETYPEID; rows in other states keep the id they
					// carry.
					if(dr.RowState == DataRowState.Added)
					{
						MaxStr   =  MaxSerialNo.GetMaxSerialNo(dataAccess,"H_CHARGE_TYPE");
						// Padded to at least four characters, so serial 5 becomes 0005 and a
						// five-digit serial is left whole.
						MaxStr = MaxStr.PadLeft(4, '0');
                        dr["CHARGETYPEID"] = MaxStr;
					}
				}

				// Unlike the identity type and decoction rules, the numbered set is saved through
				// the DAO's insertEntity, not updateEntity.
				PaymentModeDAO.insertEntity(entityData);				

				transaction.Commit();
			}
			catch(Exception ex)
			{
				// Rolls back before rethrowing; ids already set in the rows remain in the caller's
				// DataSet.
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();				
			}

		}

		/// <summary>
		/// 更新收费类别项目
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
				EntityDAO.His.Common.PaymentModeDAO PaymentModeDAO = new PaymentModeDAO(dataAccess);
				
				// No ids are assigned on update; the set goes to the DAO as the caller built it.
				PaymentModeDAO.updateEntity(entityData);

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
		/// 删除收费类别项目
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
				
				EntityDAO.His.Common.PaymentModeDAO PaymentModeDAO = new PaymentModeDAO(dataAccess);
				
				PaymentModeDAO.deleteEntity(entityData);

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
				
				EntityDAO.His.Common.PaymentModeDAO PaymentModeDAO = new PaymentModeDAO(dataAccess);
			
				// A key of any type is passed through unchanged.
				return PaymentModeDAO.FindByPrimaryKey(strKeyValue);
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
		/// 查询所有收费类别项目
		/// </summary>
		public DataSet FindAll()
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.PaymentModeDAO PaymentModeDAO = new PaymentModeDAO(dataAccess);
			
				return PaymentModeDAO.FindAll();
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
