/*
 * Moves rows of the C_OPSCODE table between a DataSet and the database through the injected
 * IDataAccess component. Write methods build a SqlStruct that holds an SQL statement and
 * ParamField entries pairing each :placeholder with a column name. They then run it once per
 * DataRow with ExecuteNonQuery, and a row count of zero stops the loop with a LogonException. Read
 * methods pass SQL and a QueryParameterCollection to ExecuteDataset, which fills a table inside a
 * new OPSCodeData or plain DataSet that is returned. Every method except FindAllNameByDistinct
 * rethrows any exception as a LogonException carrying the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// 手术目录表(C_OPSCODE)业务数据访问对象实现类。
	/// </summary>
	public class OPSCodeDAO : IEntityDAO
	{
		#region constructor and variable declare
		/// <summary>
		/// The data-access component that every method calls through; only the injecting
		/// constructor assigns it.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// Leaves data null, so a method called on an instance built this way fails when it reaches
		/// data; inside the try blocks that failure surfaces as a LogonException.
		/// </summary>
		public OPSCodeDAO()
		{ }
		/// <summary>
		/// 构造函数,注入数据访问类。
		/// </summary>
		/// <param name="data">数据访问组件</param>
		public OPSCodeDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		#region methods
		/// <summary>
		/// 数据插入。
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			// Every row of the C_OPSCODE table is inserted whatever its RowState; if the DataSet
			// has no C_OPSCODE table, Tables returns null, the loop throws, and the catch turns
			// that into a LogonException.
			try
			{
				//生成执行数据更新命令结构
				SqlStruct sqlStruct = new SqlStruct();
				//生成Insert SQL语句
				sqlStruct.SqlString = "INSERT INTO C_OPSCODE (OPSID,CODENO,SPELLNO,STROKENO,CUSTOMNO,OPERATIONS,OPERATIONDISTINCTION,INTERVENTIONALOPERATION ) values (:OPSID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:OPERATIONS,:OPERATIONDISTINCTION,:INTERVENTIONALOPERATION)";
				// Eight entries, one per column in the INSERT list; OPSID is among them, so each
				// row must already carry its key value.
				sqlStruct.ParamFields = new ParamField[8];
				sqlStruct.ParamFields[0] = new ParamField(":OPSID","OPSID");
				sqlStruct.ParamFields[1] = new ParamField(":CODENO","CODENO");
				sqlStruct.ParamFields[2] = new ParamField(":SPELLNO","SPELLNO");
				sqlStruct.ParamFields[3] = new ParamField(":STROKENO","STROKENO");
				sqlStruct.ParamFields[4] = new ParamField(":CUSTOMNO","CUSTOMNO");
				sqlStruct.ParamFields[5] = new ParamField(":OPERATIONS","OPERATIONS");
				sqlStruct.ParamFields[6] = new ParamField(":OPERATIONDISTINCTION","OPERATIONDISTINCTION");
				sqlStruct.ParamFields[7] = new ParamField(":INTERVENTIONALOPERATION","INTERVENTIONALOPERATION");

				foreach (DataRow row in entityData.Tables["C_OPSCODE"].Rows)
				{
					
					int count = data.ExecuteNonQuery(row, sqlStruct);
					// Stops at the first row that affects nothing; rows before it have already
					// been executed and rows after it are not attempted.
					if (count == 0)
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
				
			}
			catch(Exception ex)
			{
				// This also catches the LogonException thrown above, so a zero-count failure
				// reaches the caller as a LogonException wrapped in another with the same message.
				throw new LogonException(ex.Message, ex);
			}

		}		
		
		/// <summary>
		/// 数据修改（更新）。
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			// Each changed row gets its statement from its RowState, so one call can mix inserts,
			// deletes and updates; Unchanged rows are not in GetChanges and are not touched.
			try
			{
				//生成执行数据更新命令结构
				SqlStruct sqlStruct = new SqlStruct();

				// Only pending changes are processed. A DataSet with no changes makes GetChanges
				// return null, and the call does nothing.
				DataSet changes = entityData.GetChanges();
				if (changes == null)
				{
					return;
				}
				foreach (DataRow row in changes.Tables["C_OPSCODE"].Rows)
				{
					// The SqlStruct is refilled in every case because consecutive rows can need
					// different statements, e.g. an Added row followed by a Deleted one replaces
					// the eight-parameter INSERT with the one-parameter DELETE.
					switch (row.RowState)
					{
						case DataRowState.Added:
							//生成Insert SQL语句
							sqlStruct.SqlString = "INSERT INTO C_OPSCODE (OPSID,CODENO,SPELLNO,STROKENO,CUSTOMNO,OPERATIONS,OPERATIONDISTINCTION,INTERVENTIONALOPERATION) values (:OPSID,:CODENO,:SPELLNO,:STROKENO,:CUSTOMNO,:OPERATIONS,:OPERATIONDISTINCTION,:INTERVENTIONALOPERATION)";
							sqlStruct.ParamFields = new ParamField[8];
							sqlStruct.ParamFields[0] = new ParamField(":OPSID","OPSID");
							sqlStruct.ParamFields[1] = new ParamField(":CODENO","CODENO");
							sqlStruct.ParamFields[2] = new ParamField(":SPELLNO","SPELLNO");
							sqlStruct.ParamFields[3] = new ParamField(":STROKENO","STROKENO");
							sqlStruct.ParamFields[4] = new ParamField(":CUSTOMNO","CUSTOMNO");
							sqlStruct.ParamFields[5] = new ParamField(":OPERATIONS","OPERATIONS");
							sqlStruct.ParamFields[6] = new ParamField(":OPERATIONDISTINCTION","OPERATIONDISTINCTION");
							sqlStruct.ParamFields[7] = new ParamField(":INTERVENTIONALOPERATION","INTERVENTIONALOPERATION");
							
							int count1 = data.ExecuteNonQuery(row, sqlStruct);
							if (count1 == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
							//生成Delete SQL语句
							sqlStruct.SqlString = "DELETE FROM C_OPSCODE WHERE OPSID=:OPSID";
							sqlStruct.ParamFields = new ParamField[1];
							sqlStruct.ParamFields[0] = new ParamField(":OPSID","OPSID");
							
							// A Deleted row's current values cannot be read, so RejectChanges
							// returns it to Unchanged with its original values and OPSID can then
							// be taken from it; this affects only the row in the GetChanges copy,
							// not the caller's DataSet.
							row.RejectChanges();						
							int count2 = data.ExecuteNonQuery(row, sqlStruct);
							if (count2 == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						// OPSID is bound for the WHERE clause but is absent from the SET list, so
						// this UPDATE never rewrites the key; a row whose OPSID matches no stored
						// record gives a count of zero and throws.
						case DataRowState.Modified:
							//生成Update SQL语句
							sqlStruct.SqlString = "UPDATE C_OPSCODE SET CODENO=:CODENO,SPELLNO=:SPELLNO,STROKENO=:STROKENO,CUSTOMNO=:CUSTOMNO,OPERATIONS=:OPERATIONS,OPERATIONDISTINCTION=:OPERATIONDISTINCTION ,INTERVENTIONALOPERATION=:INTERVENTIONALOPERATION  WHERE OPSID=:OPSID";
							sqlStruct.ParamFields = new ParamField[8];
							sqlStruct.ParamFields[0] = new ParamField(":CODENO","CODENO");
							sqlStruct.ParamFields[1] = new ParamField(":SPELLNO","SPELLNO");
							sqlStruct.ParamFields[2] = new ParamField(":STROKENO","STROKENO");
							sqlStruct.ParamFields[3] = new ParamField(":CUSTOMNO","CUSTOMNO");
							sqlStruct.ParamFields[4] = new ParamField(":OPERATIONS","OPERATIONS");
							sqlStruct.ParamFields[5] = new ParamField(":OPERATIONDISTINCTION","OPERATIONDISTINCTION");
							sqlStruct.ParamFields[6] = new ParamField(":OPSID","OPSID");
							sqlStruct.ParamFields[7] = new ParamField(":INTERVENTIONALOPERATION","INTERVENTIONALOPERATION");
							int count3 = data.ExecuteNonQuery(row, sqlStruct);
							if (count3 == 0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
					}
				}

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// /数据删除。
		/// </summary>
		/// <param name="entityData">数据集</param>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			// Sends one DELETE by OPSID for every row of the C_OPSCODE table, whatever its
			// RowState; a key that matches no stored record gives a count of zero and throws.
			try
			{
				//生成执行数据操作命令结构
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE FROM C_OPSCODE WHERE OPSID=:OPSID";
				sqlStruct.ParamFields = new ParamField[1];
				sqlStruct.ParamFields[0] = new ParamField(":OPSID","OPSID");

				foreach (DataRow row in entityData.Tables["C_OPSCODE"].Rows)
				{
					
					int count = data.ExecuteNonQuery(row, sqlStruct);
					if (count == 0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按主键查询对象。
		/// </summary>
		/// <param name="strKeyValue">主健值</param>
		/// <returns>包含查询的数据结果对象。</returns>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Returns a new OPSCodeData whose C_OPSCODE table holds the record with the given
			// OPSID, or no rows when nothing matches.
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;

				OPSCodeData entityData = new OPSCodeData();
				
				strSql = "SELECT * from C_OPSCODE WHERE OPSID=:OPSID";
				parameters = new QueryParameterCollection(1);
				parameters.Add(":OPSID",strKeyValue);

				data.ExecuteDataset(strSql,parameters,entityData,"C_OPSCODE");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 按主键查询对象。
		/// </summary>
		/// <param name="KeyValue">包含主健值的ArrayList，该ArrayList的元素形成的复合键顺序依次为："OPSID"</param>
		/// <returns>包含查询的数据结果对象。</returns>
		public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue) 
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection parameters;

				OPSCodeData entityData = new OPSCodeData();
				
				strSql = "SELECT * from C_OPSCODE WHERE OPSID=:OPSID";
				parameters = new QueryParameterCollection(1);
				// Only the first list element is used, as OPSID; an empty list makes KeyValue[0]
				// throw ArgumentOutOfRangeException, which is rethrown as LogonException.
				parameters.Add(":OPSID",KeyValue[0]);

				data.ExecuteDataset(strSql,parameters,entityData,"C_OPSCODE");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询所有对象。
		/// </summary>
		/// <returns>包含所有对象数据集</returns>
		public System.Data.DataSet FindAll()
		{
			try
			{
				string strSql = "";
				OPSCodeData entityData = new OPSCodeData();

				// Loads the whole table, sorted by OPSID; because the SQL has no placeholders, the
				// ExecuteDataset overload without parameters is used.
				strSql = "SELECT * from C_OPSCODE C order by C.OPSID";
				data.ExecuteDataset(strSql, entityData, "C_OPSCODE");

				return entityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 查询所有的手术名称过滤得到唯一的手术名称			
		/// </summary>
		public System.Data.DataSet FindAllNameByDistinct()
		{		
			SqlStruct sqlStruct = new SqlStruct();
			string strSql = "";
			DataSet ds = new DataSet();

			// Builds one string per row from CODENO followed by OPERATIONS in square brackets,
			// e.g. CODENO A1 and OPERATIONS X give A1[X]; DISTINCT then drops repeats of the
			// combined string, not of either column alone.
			strSql = "select Distinct (CODENO||'['||OPERATIONS||']') as coName from C_OPSCODE";

			// The cast gives the null argument a type for overload resolution, since the query has
			// no placeholders; this method has no try block, so its errors reach the caller
			// without the LogonException wrapping.
			data.ExecuteDataset(strSql,(QueryParameterCollection)null, ds, "C_OPSCODE");

			return ds;
		}
		#endregion	
		
	}
}
