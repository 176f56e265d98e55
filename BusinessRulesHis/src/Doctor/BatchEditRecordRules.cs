/*
 * Applies batch changes through BatchEditRecordDAO, and each public method opens its own
 * connection from DataAccessFactory and closes it in finally. insertEntity is the one with several
 * steps. It stamps OPERATEDATE on every row of Tables[0], then calls UpdateStateByParentNo with
 * the INHOSID, CURRENTINHOSMARK, PARENTNO, ORIBATCH and EXECDATE values from row 0. It then
 * inserts all rows, and one SingleTransaction covers both DAO calls. updateEntity and deleteEntity
 * also run in a transaction, while the queries and the public UpdateStateByParentNo do not. Every
 * exception reaches the caller as a LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Doctor;

namespace BusinessRules.His.Doctor
{
	/// <summary>
	/// 医嘱批次修改
	/// </summary>
	public class BatchEditRecordRules
	{
		public BatchEditRecordRules()
		{

		}

		/// <summary>
		/// 增加医嘱信息并修改原有医嘱信息状态
		/// </summary>
		/// <param name="entityData">医嘱信息和医嘱结构类EntityData.His.Doctor.BatchEditData</param>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction SingleTransaction = new SingleTransaction(data);
			SingleTransaction.Begin();
			try
			{
				// Tables[0] must have at least one row, with the five key columns set. An empty
				// table, or a DBNull EXECDATE given to Convert.ToDateTime, makes the state update
				// throw, and Rollback is called before anything is inserted.
				BatchEditRecordDAO objEditDAO = new BatchEditRecordDAO(data);
				//操作时间为当前时间
				foreach(System.Data.DataRow dr in entityData.Tables[0].Rows)
				{
					// DateTime.Now is read once per row, so rows stamped in one call can differ by
					// a few ticks.
					dr.BeginEdit();
					dr["OPERATEDATE"]= System.DateTime.Now;
					dr.EndEdit();
				}
				//更新批次
				objEditDAO.UpdateStateByParentNo(entityData.Tables[0].Rows[0]["INHOSID"].ToString(),entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString(),entityData.Tables[0].Rows[0]["PARENTNO"].ToString(),entityData.Tables[0].Rows[0]["ORIBATCH"].ToString(),Convert.ToDateTime(entityData.Tables[0].Rows[0]["EXECDATE"]));
				//插入医嘱信息	
				objEditDAO.insertEntity(entityData);

				// Commit is reached only after both the state update and the insert return. If
				// either throws, the catch rolls back the transaction that covers both.
				SingleTransaction.Commit();
			}
			catch(Exception Ex)
			{
				SingleTransaction.Rollback();
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entityData">病人信息和医嘱结构类</param>
		public void updateEntity(DataSet  entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction SingleTransaction = new SingleTransaction(data);
			SingleTransaction.Begin();
			
			try
			{
				BatchEditRecordDAO objEditDAO = new BatchEditRecordDAO(data);
				objEditDAO.updateEntity(entityData);
				SingleTransaction.Commit();
			}
			catch(Exception Ex)
			{
				SingleTransaction.Rollback();
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="entityData">病人信息和医嘱结构类</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction SingleTransaction = new SingleTransaction(data);
			SingleTransaction.Begin();
			try
			{
				BatchEditRecordDAO objEditDAO = new BatchEditRecordDAO(data);
				objEditDAO.deleteEntity(entityData);
				SingleTransaction.Commit();
			}
			catch(Exception Ex)
			{
				SingleTransaction.Rollback();
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Read-only lookup without a transaction; DAO errors come back wrapped in LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				BatchEditRecordDAO objEditDAO = new BatchEditRecordDAO(data);
				return objEditDAO.FindByPrimaryKey(strKeyValue);

			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 根据医嘱单ID、批次找医嘱基本信息
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				BatchEditRecordDAO objEditDAO = new BatchEditRecordDAO(data);
				return objEditDAO.FindByPrimaryKey(KeyValue);

			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 检索所有批次
		/// </summary>
		public DataSet QuaryAllActive()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				BatchEditRecordDAO objEditDAO = new BatchEditRecordDAO(data);
				// Takes no filter. QuaryAllActiveByInHosID is the form filtered by InHosID and
				// CurrentInHosMark.
				return objEditDAO.QuaryAllActive();
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 按病人检索所有批次
		/// </summary>
		public DataSet QuaryAllActiveByInHosID(string InHosID, string CurrentInHosMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				BatchEditRecordDAO objEditDAO = new BatchEditRecordDAO(data);
				return objEditDAO.QuaryAllActiveByInHosID(InHosID, CurrentInHosMark);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Runs without a transaction, so the update takes effect only through the DAO's own write.
		/// Unlike insertEntity, no rows are inserted here.
		/// </summary>
		public void UpdateStateByParentNo(string InHosID, string CurrentInHosMark, string ParentNo,   string Batch, DateTime ExecDate)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
                BatchEditRecordDAO
					batchEditRecordDAO = new BatchEditRecordDAO(data);
				// Takes the same five keys that insertEntity reads from row 0, but as arguments,
				// and inserts no rows.
				batchEditRecordDAO.UpdateStateByParentNo(InHosID, CurrentInHosMark,
					ParentNo, Batch, ExecDate);
			}
			catch(Exception Ex)
			{
				throw new LogonException(Ex.Message,Ex);
			}
			finally
			{
				data.Close();
			}
		
		}

	}
}
