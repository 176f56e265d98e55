/*
 * Business-layer entry points for the decoction method dictionary, each delegating to DecoctDAO.
 * Insert, update and delete open a data access and begin a SingleTransaction on it, then call the
 * DAO and commit. On any exception they roll back before rethrowing as LogonException; the finds
 * skip the transaction and only wrap errors. Insert first gives each newly added row a DECOCTID
 * from MaxSerialNo, padded to four characters, and then saves the set through the DAO's
 * updateEntity. Every method closes its data access in a finally block.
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
	/// Summary description for DecoctRules.
	/// </summary>
	public class DecoctRules
	{
		/// <summary>
		/// Stateless; nothing is shared between calls.
		/// </summary>
		public DecoctRules()
		{}
		/// <summary>
		/// 增加煎药方式
		/// </summary>
		/// <param name="entityData">EntityData数据</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess dataAccess;
			SingleTransaction transaction;

			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			transaction = new SingleTransaction(dataAccess);
			// Begun before numbering, so the MaxSerialNo lookups and the DAO save all run on this
			// one data access after Begin, and a failure in either reaches the Rollback below.
			transaction.Begin();
            
			try
			{

				EntityDAO.His.Common.DecoctDAO DecoctDAO = new DecoctDAO(dataAccess);
			

				string MaxStr;
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					// Only rows in the Added state get a new id. Modified, deleted or unchanged
					// rows of Tables[0] keep theirs, and other tables in the set are not numbered.
					if(dr.RowState == DataRowState.Added)
					{
						MaxStr   =   MaxSerialNo.GetMaxSerialNo(dataAccess,"T_DECOCT");
						// PadLeft only widens: a serial of 7 becomes 0007, while 12345 stays 12345
						// because nothing is cut.
						MaxStr = MaxStr.PadLeft(4, '0');
						dr["DECOCTID"] = MaxStr;
					}
				}
				
				// The whole set, including any rows not in the Added state, goes to the DAO's
				// updateEntity rather than to an insert method.
				DecoctDAO.updateEntity(entityData);
                
				transaction.Commit();
			}
			catch(Exception ex)
			{
				// Rollback runs before the rethrow. Ids already written into the rows stay in the
				// caller's DataSet, because the rows were changed in place.
				transaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();				
			}
		}

		/// <summary>
		/// 更新煎药方式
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
				EntityDAO.His.Common.DecoctDAO DecoctDAO = new DecoctDAO(dataAccess);
				
				
				// Unlike insertEntity, no ids are assigned here; the set reaches the DAO exactly
				// as the caller built it.
				DecoctDAO.updateEntity(entityData);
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
		/// 删除煎药方式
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
				
				EntityDAO.His.Common.DecoctDAO DecoctDAO = new DecoctDAO(dataAccess);
			
				DecoctDAO.deleteEntity(entityData);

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
				
				EntityDAO.His.Common.DecoctDAO DecoctDAO = new DecoctDAO(dataAccess);
			
				// A single key value of any type is passed through; the ArrayList overload below
				// hands a list of values to the DAO instead.
				return DecoctDAO.FindByPrimaryKey(strKeyValue);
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
				
				EntityDAO.His.Common.DecoctDAO DecoctDAO = new DecoctDAO(dataAccess);
			
				// The ArrayList is passed to the DAO unchanged, with no check for null or an empty
				// list.
				return DecoctDAO.FindByPrimaryKey(KeyValue);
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
		/// 查找所有相关数据
		/// </summary>
		/// <returns>DataSet数据集</returns>
		public DataSet FindAll()
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.DecoctDAO DecoctDAO = new DecoctDAO(dataAccess);
			
				return DecoctDAO.FindAll();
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
		/// 判断是否被医嘱项目字典使用
		/// </summary>
		/// <param name="cus">判断内容</param>
		public DataSet FindByCustom(string cus)
		{
			IDataAccess dataAccess;
			dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try	
			{
				
				EntityDAO.His.Common.DecoctDAO DecoctDAO = new DecoctDAO(dataAccess);
			
				// cus goes to the DAO unchanged; no null or empty check is made here.
				return DecoctDAO.FindByCustom(cus);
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
