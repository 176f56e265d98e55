/*
 * Reads and writes rows of the C_TRANCONCEIT table through an injected IDataAccess, using a
 * DataSet table of the same name as both input and output. Each write method builds one SqlStruct
 * of SQL text plus ParamField pairs that tie each colon-prefixed placeholder to a row column. It
 * then runs that statement once per row and treats zero affected rows as failure. updateEntity
 * picks INSERT, DELETE or UPDATE from each row's RowState and then accepts changes on the whole
 * DataSet, while the finders fill a CTranConceitData set. Every method rethrows any error as
 * LogonException, with the original error as the inner exception.
 */
using System;
using System.Data;
using EntityData.His;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.Common
{
	public class CTranConceitDAO
	{
		/// <summary>
		/// Shared by every method. It stays null after the parameterless constructor, so any call
		/// that reaches the database then fails and is rethrown as LogonException.
		/// </summary>
		private IDataAccess data;
		
		public CTranConceitDAO()
		{
		}

		public CTranConceitDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region IEntityDAO 成员

		/// <summary>
		/// Runs the INSERT once for every row of the C_TRANCONCEIT table, whatever its RowState.
		/// The first row that affects zero rows stops the loop, and rows already inserted are not
		/// undone by this method.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlClause = new SqlStruct();

				sqlClause.SqlString = 
					"INSERT INTO C_TRANCONCEIT (ID,CODENO,SPELLNO,CUSTOMNO,TRANCONCEIT) VALUES (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:TRANCONCEIT)";
				
				sqlClause.ParamFields = new ParamField[6];

				// Each ParamField pairs a placeholder in the SQL text with the row column that
				// supplies its value.
				sqlClause.ParamFields[0] = new ParamField(":ID","ID");
				sqlClause.ParamFields[1] = new ParamField(":CODENO","CODENO");
				sqlClause.ParamFields[2] = new ParamField(":SPELLNO","SPELLNO");
				sqlClause.ParamFields[3] = new ParamField(":CUSTOMNO","CUSTOMNO");
				sqlClause.ParamFields[4] = new ParamField(":TRANCONCEIT","TRANCONCEIT");
				
				foreach (DataRow dr in entityData.Tables["C_TRANCONCEIT"].Rows)
				{
					int rowAffected = data.ExecuteNonQuery(dr,sqlClause);

					if (rowAffected == 0)					
					{
						throw new Sylatro.ExceptionManagement.LogonException("处理意见没有新增成功！");
					}
				}
			}
			catch (Exception ex)
			{
				// Wraps both database errors and the zero-rows exception thrown above, so that
				// exception reaches callers nested inside a second LogonException with the same
				// message.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// GetChanges returns null when no row is added, deleted or modified, so an
				// unchanged DataSet causes no database call and keeps its row states.
				if(entityData.GetChanges()==null)
					return;

				SqlStruct sqlClause = new SqlStruct();
				

				// Walks the caller's own table rather than a copy, so the row-state changes made
				// below act directly on the caller's DataSet.
				foreach (DataRow dr in entityData.Tables["C_TRANCONCEIT"].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added: 
							#region DataRowState.Added

							sqlClause.SqlString = 
								"INSERT INTO C_TRANCONCEIT (ID,CODENO,SPELLNO,CUSTOMNO,TRANCONCEIT) VALUES (:ID,:CODENO,:SPELLNO,:CUSTOMNO,:TRANCONCEIT)";
							
							sqlClause.ParamFields = new ParamField[5];
	
							sqlClause.ParamFields[0] = new ParamField(":ID","ID");
							sqlClause.ParamFields[1] = new ParamField(":CODENO","CODENO");
							sqlClause.ParamFields[2] = new ParamField(":SPELLNO","SPELLNO");
							sqlClause.ParamFields[3] = new ParamField(":CUSTOMNO","CUSTOMNO");
							sqlClause.ParamFields[4] = new ParamField(":TRANCONCEIT","TRANCONCEIT");
							
							int rowAffected = data.ExecuteNonQuery(dr,sqlClause);

							if (rowAffected == 0)					
							{
								throw new Sylatro.ExceptionManagement.LogonException("处理意见没有新增成功！");
							}

							#endregion
							break;
						case DataRowState.Deleted: 
							#region DataRowState.Deleted

							sqlClause.SqlString = 
								"DELETE FROM C_TRANCONCEIT WHERE ID=:ID";
		
							sqlClause.ParamFields = new ParamField[1];
							sqlClause.ParamFields[0] = new ParamField(":ID","ID");
							// A Deleted row's current values can't be read, so RejectChanges
							// restores the row to Unchanged with its original values and the ID
							// can be bound. The row then stays in the table.
							dr.RejectChanges();
							int rowAffected1 = data.ExecuteNonQuery(dr,sqlClause);

							if (rowAffected1 == 0)					
							{
								throw new Sylatro.ExceptionManagement.LogonException("处理意见没有删除成功！");
							}

							#endregion
							break;
						case DataRowState.Modified:
							#region DataRowState.Modified

							sqlClause.SqlString = 
								"UPDATE C_TRANCONCEIT SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,TRANCONCEIT=:TRANCONCEIT WHERE ID=:ID";

							sqlClause.ParamFields = new ParamField[5];
							sqlClause.ParamFields[0] = new ParamField(":CODENO","CODENO");
							sqlClause.ParamFields[1] = new ParamField(":SPELLNO","SPELLNO");
							sqlClause.ParamFields[2] = new ParamField(":CUSTOMNO","CUSTOMNO");
							sqlClause.ParamFields[3] = new ParamField(":TRANCONCEIT","TRANCONCEIT");
							sqlClause.ParamFields[4] = new ParamField(":ID","ID");

							int rowAffected2 = data.ExecuteNonQuery(dr,sqlClause);

							if (rowAffected2 == 0)					
							{
								throw new Sylatro.ExceptionManagement.LogonException("处理意见没有更新成功！");
							}

							#endregion
							break;
						// Unchanged rows need no statement and are skipped.
						default : break;
					}
				}
				// Reached only when every statement succeeded. It marks all rows Unchanged so a
				// repeat call writes nothing. If an error occurs first, the remaining rows keep
				// their states.
				entityData.AcceptChanges(); 
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity (System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlClause = new SqlStruct();
				
				sqlClause.SqlString = 
					"DELETE FROM C_TRANCONCEIT WHERE ID=:ID";
		
				sqlClause.ParamFields = new ParamField[1];
				sqlClause.ParamFields[0] = new ParamField(":ID","ID");

				// Deletes by ID for every row present, regardless of RowState. An ID that matches
				// no stored record raises the not-deleted error.
				foreach (DataRow dr in entityData.Tables["C_TRANCONCEIT"].Rows)
				{
					int rowAffected = data.ExecuteNonQuery(dr,sqlClause);

					if (rowAffected == 0)					
					{
						throw new Sylatro.ExceptionManagement.LogonException("处理意见没有删除成功！");
					}
				}
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}

		}

		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlClause = new SqlStruct();

				string strSql = "";

				QueryParameterCollection qpc;

				CTranConceitData ds = new CTranConceitData();

				strSql = "SELECT ID,CODENO,SPELLNO,CUSTOMNO,TRANCONCEIT FROM C_TRANCONCEIT WHERE ID=:ID";
				
				qpc = new QueryParameterCollection(1);
				qpc.Add(":ID", strKeyValue);

				// Fills the C_TRANCONCEIT table of the typed set with the rows whose ID equals the
				// given key value.
				data.ExecuteDataset(strSql, qpc, ds, "C_TRANCONCEIT");

				return ds;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		#endregion

		/// <summary>
		/// 查询处理意见
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			try
			{
				string strSql = "";

				//创建严格数据集
				CTranConceitData ds = new CTranConceitData();

				// Selects all columns, ascending by ID.
				strSql = "SELECT * FROM C_TRANCONCEIT ORDER BY ID";
					
				data.ExecuteDataset(strSql,ds,"C_TRANCONCEIT");

				return ds;

			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
