/*
 * Routes nursing detail records between callers and TendDetailDAO. Each method opens its own
 * connection from the data-access factory, makes one DAO call on it and closes it in finally.
 * Writes run inside a SingleTransaction that commits after the DAO call and rolls back on an
 * exception, while the lookups run without one. Exceptions from inside the try blocks are rethrown
 * as LogonException, with the original as the inner exception. Before writing, insertEntity
 * numbers every row and updateEntity numbers only rows that still carry a marker ID. Both draw
 * from the C_TENDDETAIL sequence and pad to ten digits.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityDAO.His.Doctor;
using EntityData.His.Doctor;
using IBusinessRules.His.Doctor;
using EntityDAO.His.Common;

namespace BusinessRules.His.Doctor
{
	public class TendDetailRules
	{
		public TendDetailRules()
		{
		}

		#region Override Function

		/// <summary>
		/// 插入记录
		/// </summary>
		/// <param name="entityData">更改的数据</param>
		public void insertEntity(DataSet entityData)
		{
			// Every row of the first table gets a fresh ID, overwriting whatever the caller put
			// there. The IDs are assigned before the transaction starts, so they stay on the rows
			// if the insert rolls back.
			foreach (DataRow Row1 in entityData.Tables[0].Rows)
			{  
				Row1.BeginEdit();
				Row1["TENDDETAILID"] = EMaxValueDAO.GetMaxNo("C_TENDDETAIL").PadLeft(10,'0');
				Row1.EndEdit();
			}

			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				dao.insertEntity(entityData);
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 修改记录
		/// </summary>
		/// <param name="entityData">更改的数据</param>
		public void updateEntity(DataSet entityData)
		{
			// Rows whose TENDDETAILID contains the marker 新增 are given a real ID here before the
			// DAO call. All other rows keep their existing IDs.
			foreach (DataRow Row1 in entityData.Tables[0].Rows)
			{
				// Deleted rows are skipped because reading a column of a deleted DataRow through
				// its current version throws DeletedRowInaccessibleException.
				if(Row1.RowState == System.Data.DataRowState.Deleted)
				{
				}
				else
				{
					if(Row1["TENDDETAILID"].ToString().Contains("新增"))
					{
						Row1.BeginEdit();
						// Example: a row whose ID is 新增, with the sequence returning 108, ends up
						// with the ID 0000000108.
						Row1["TENDDETAILID"] = EMaxValueDAO.GetMaxNo("C_TENDDETAIL").PadLeft(10,'0');
						Row1.EndEdit();
					}
				}

			}

			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				// The whole DataSet goes to the DAO in this one call, including the deleted rows
				// skipped above, so its writes commit or roll back together.
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="entityData">删除的记录</param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();

			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch(System.Exception ex)
			{
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 按条件查找记录
		/// </summary>
		/// <param name="strKeyValue">键值</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 按条件查找记录
		/// </summary>
		/// <param name="KeyValue">键值</param>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		#endregion


		/// <summary>
		/// Passes the date as text, together with the in-hospital flag. The overload below takes a
		/// start and end DateTime instead.
		/// </summary>
		public DataSet FindTendDetailInfoByInHosIdTendDate(string inHosId,string tendDate,bool isInHos)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				return dao.FindTendDetailInfoByInHosIdTendDate(inHosId,tendDate,isInHos);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		public DataSet FindTendDetailInfoByInHosIdTendDate(string inHosId,DateTime tendStartDate,DateTime tendEndDate)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				return dao.FindTendDetailInfoByInHosIdTendDate(inHosId,tendStartDate,tendEndDate);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Filters the patient's records by a single mark. The next overload takes an array of
		/// marks in its place.
		/// </summary>
		public DataSet FindTendDetailInfoByInHosId(string inHosId,int currentInHosMark)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				return dao.FindTendDetailInfoByInHosId(inHosId,currentInHosMark);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		public DataSet FindTendDetailInfoByInHosId(string inHosId,string[] currentInHosMark)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				return dao.FindTendDetailInfoByInHosId(inHosId,currentInHosMark);
			}
			catch(System.Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// Follows the same pattern as the other lookups: no transaction, and the connection is
		/// closed after the DAO returns its DataSet.
		/// </summary>
		public DataSet GetTendRecord(string inHosID, DateTime startTime, DateTime endTime, bool isInHos)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			
			try
			{
				TendDetailDAO dao = new TendDetailDAO(dataAccess);
				return dao.GetTendRecord(inHosID, startTime, endTime, isInHos);
			}
			catch(System.Exception ex)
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
