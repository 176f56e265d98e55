/*
 * Reads and writes rows of the T_REQUESTINVALIDRECORD table through an injected IDataAccess. Each
 * write method walks that table in the passed DataSet and runs one statement per row, with the
 * row's columns bound to named placeholders. A statement that affects zero rows raises
 * LogonException, and every caught exception is rethrown as a LogonException carrying the same
 * message. updateEntity chooses INSERT, DELETE or UPDATE from each row's state. FindByPrimaryKey
 * loads matching rows into a CityData.
 */
using Sylatro.ExceptionManagement;
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;

using EntityData.His.Common;
namespace EntityDAO.His.Storeroom
{
	public class RequestInvalidRecordDAO : Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor; with the parameterless one it stays null, and
		/// every method dereferences it.
		/// </summary>
		private Sylatro.Data.IDataAccess data = null;
		public RequestInvalidRecordDAO()
		{
		}
		public RequestInvalidRecordDAO(IDataAccess IData)
		{
			data = IData;
		}
		/// <summary>
		/// 新增一条或多条申请作废记录实体
		/// </summary>
		/// <param name="entityData">构造实体结构的DataSet</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "INSERT INTO T_REQUESTINVALIDRECORD (REQUISITIONNO,OPERATORID,OPERATEDATE)" 
					+ " "
					+ "VALUES (:REQUISITIONNO,:OPERATORID,:OPERATEDATE)";
				// Each placeholder is listed beside the column of the same name, and
				// ExecuteNonQuery gets the row and this list together.
				sqlStruct.ParamFields = new ParamField[3]
				{ new ParamField(":REQUISITIONNO","REQUISITIONNO"),
							new ParamField(":OPERATORID","OPERATORID"),
							new ParamField(":OPERATEDATE","OPERATEDATE")};
				int i;
				foreach(DataRow dr in entityData.Tables["T_REQUESTINVALIDRECORD"].Rows)
				{
					i = data.ExecuteNonQuery(dr,sqlStruct);
					// A zero count is treated as a failed insert, and the loop stops at that row.
					if(i == 0)
					{
						throw new LogonException("作废申请记录没有新增成功！");
					}
				}
			}
			catch(Exception ex)
			{
				// The LogonException thrown inside the try also lands here, so callers receive it
				// wrapped in another LogonException with the same message.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 更新一条或多条申请作废记录实体
		/// </summary>
		/// <param name="entityData">构造实体结构的DataSet</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// GetChanges is null when no row is added, modified or deleted, so nothing is
				// executed and AcceptChanges is not reached.
				if ( entityData.GetChanges()==null )
					return;

				// One SqlStruct is shared across rows; each case sets both SqlString and
				// ParamFields before executing, so no row runs with the previous row's statement.
				SqlStruct sqlStruct = new SqlStruct();
				// Unchanged rows match no case and produce no statement.
				foreach(DataRow dr in entityData.Tables["T_REQUESTINVALIDRECORD"].Rows)
				{
					switch (dr.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString = "INSERT INTO T_REQUESTINVALIDRECORD (REQUISITIONNO,OPERATORID,OPERATEDATE)" 
							   + " "
							   + "VALUES (:REQUISITIONNO,:OPERATORID,:OPERATEDATE)";
							sqlStruct.ParamFields = new ParamField[3]
							   { new ParamField(":REQUISITIONNO","REQUISITIONNO"),
															  new ParamField(":OPERATORID","OPERATORID"),
															  new ParamField(":OPERATEDATE","OPERATEDATE")};
							int iAdd = data.ExecuteNonQuery(dr,sqlStruct);
							if( iAdd == 0 )
							{
								throw new LogonException("作废申请记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString = "DELETE FROM T_REQUESTINVALIDRECORD WHERE REQUISITIONNO=:REQUISITIONNO";
							sqlStruct.ParamFields = new ParamField[1]{ new ParamField(":REQUISITIONNO","REQUISITIONNO")};
							// A deleted row's current values cannot be read, so its original
							// values are restored first to bind REQUISITIONNO. The row is marked
							// deleted again once the statement has run.
							dr.RejectChanges();
							int iDel = data.ExecuteNonQuery(dr,sqlStruct);  
							dr.Delete();
							if(iDel == 0)
							{
								throw new LogonException("作废申请记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
							// One :REQUISITIONNO value feeds both SET and WHERE, so the key column
							// is matched and rewritten with the same value.
							sqlStruct.SqlString = "UPDATE T_REQUESTINVALIDRECORD SET REQUISITIONNO=:REQUISITIONNO,OPERATORID=:OPERATORID,OPERATEDATE=:OPERATEDATE"
												  + " WHERE REQUISITIONNO=:REQUISITIONNO";
							sqlStruct.ParamFields = new ParamField[3]
																  { new ParamField(":REQUISITIONNO","REQUISITIONNO"),
																  new ParamField(":OPERATORID","OPERATORID"),
																  new ParamField(":OPERATEDATE","OPERATEDATE")};
							int iCount = data.ExecuteNonQuery(dr,sqlStruct);    
							if(iCount == 0)
							{
								throw new LogonException("作废申请记录没有更新成功！");
							}
							break;
					}
				}
				// Runs only after every row succeeded: states reset to Unchanged and deleted rows
				// leave the table; a throw skips this, so the row states remain.
				entityData.AcceptChanges();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 删除一条或多条申请作废记录实体
		/// </summary>
		/// <param name="entityData">构造实体结构的DataSet</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Issued for every row whatever its RowState; a row whose REQUISITIONNO matches
				// nothing throws.
				sqlStruct.SqlString = "DELETE FROM T_REQUESTINVALIDRECORD WHERE REQUISITIONNO=:REQUISITIONNO";
				sqlStruct.ParamFields = new ParamField[1]{ new ParamField(":REQUISITIONNO","REQUISITIONNO")};
                int i;
				foreach(DataRow dr in entityData.Tables["T_REQUESTINVALIDRECORD"].Rows)
				{
					i = data.ExecuteNonQuery(dr,sqlStruct);     
					if(i == 0)
					{
						throw new LogonException("作废申请记录没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据申请作废记录主键查找满足条件的实体集合
		/// </summary>
		/// <param name="strKeyValue">申请作废记录主键</param>
		/// <returns>DataSet对象</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection qpc;
				// Returned to the caller with results placed in its T_REQUESTINVALIDRECORD table.
				CityData ds = new CityData();
				
				//构造SQL语句
				strSql = "SELECT T_REQUESTINVALIDRECORD.REQUISITIONNO,T_REQUESTINVALIDRECORD.OPERATORID,T_REQUESTINVALIDRECORD.OPERATEDATE"
					+ " FROM T_REQUESTINVALIDRECORD WHERE "
					+ "REQUISITIONNO"+"=:REQUISITIONNO";

			    //构造参数对象
				qpc = new Sylatro.Data.QueryParameterCollection(1);
				qpc.Add(":REQUISITIONNO",strKeyValue);

				data.ExecuteDataset(strSql,qpc,ds,"T_REQUESTINVALIDRECORD");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
