/*
 * Reads and writes the minority dictionary table T_MINORITY through the IDataAccess passed to the
 * constructor. The write methods take a DataSet whose MinorityData._TABLE_NAME table holds the
 * rows. insertEntity sends only Added rows, deleteEntity deletes every row by MINORITYID, and
 * updateEntity picks INSERT, DELETE or UPDATE from each row's RowState and then accepts the
 * changes. The find methods fill a new MinorityData or DataSet and return it. Every method turns
 * any failure into a LogonException that keeps the original message, and the write methods also
 * count a statement that affects no row as a failure.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	/// <summary>
	/// MIS系统之系统权限管理中少数民族字典表的数据访问对象类：MinorityDAO
	/// 对表:少数民族字典表(T_MINORITY)的数据访问
	/// </summary>
	public class MinorityDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the parameterized constructor. With the parameterless constructor it stays
		/// null, and every method then fails on its first use, with the error wrapped in a
		/// LogonException.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// public类型构造函数
		/// </summary>
		public MinorityDAO()
		{
		}

		/// <summary>
		/// public类型带参构造函数
		/// </summary>
		public MinorityDAO(IDataAccess data)
		{
			this.data=data;
		}



		/// <summary>
		/// 对表T_MINORITY新增一条记录
		/// </summary>
		/// <param name="entityData">包含单表T_MINORITY实体数据的DataSet</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One statement object serves every row. Each ParamField pairs a placeholder with
				// the DataRow column that supplies its value, so only the row changes from one
				// execution to the next.
				SqlStruct sqlStruct=new SqlStruct();

				sqlStruct.SqlString="INSERT INTO T_MINORITY (MINORITYID,CODENO,SPEELNO,CUSTOMNO,STROKENO,MINORITY)"+
								" values (:MINORITYID,:CODENO,:SPEELNO,:CUSTOMNO,:STROKENO,:MINORITY)";

				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":MINORITYID","MINORITYID"),
					new ParamField(":CODENO","CODENO"),
					new ParamField(":SPEELNO","SPEELNO"),
					new ParamField(":CUSTOMNO","CUSTOMNO"),
					new ParamField(":STROKENO","STROKENO"),
					new ParamField(":MINORITY","MINORITY")
				};

				int result;

				// Only rows still marked Added are sent, and Unchanged, Modified and Deleted rows
				// are skipped. This method does not call AcceptChanges, so the rows stay Added
				// afterwards.
				foreach(DataRow dataRow in entityData.Tables[MinorityData._TABLE_NAME].Rows)
				{
					if(dataRow.RowState==DataRowState.Added)
					{
						result=this.data.ExecuteNonQuery(dataRow,sqlStruct);

						// A row count of 0 counts as failure and stops the loop. Rows inserted
						// before it are not undone here.
						if(result==0)
						{
							throw new LogonException("记录没有新增成功！");
						}

					}

				}

				

			}
			catch(Exception ex)
			{
				// Rewraps every exception, including the LogonException thrown above, so callers
				// always get a LogonException carrying the original message.
				throw new LogonException(ex.Message, ex);
			}
		}



		/// <summary>
		/// 对表T_MINORITY更新一条记录
		/// </summary>
		/// <param name="entityData">包含单表T_MINORITY实体数据的DataSet</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// GetChanges returns null when no row is Added, Modified or Deleted, so an
				// untouched DataSet makes no database call.
				if(entityData.GetChanges() == null)
				{
					return;
				}
				SqlStruct sqlStruct = new SqlStruct();

				// Walks the caller's own rows, not a copy of the changes. Unchanged rows match no
				// case and produce no statement.
				foreach (DataRow dataRow in entityData.Tables[MinorityData._TABLE_NAME].Rows)
				{
					switch(dataRow.RowState)
					{
						case DataRowState.Added:
							// The SQL and parameters are set again in every case because one
							// SqlStruct is shared by rows of different states.
							sqlStruct.SqlString="INSERT INTO T_MINORITY (MINORITYID,CODENO,SPEELNO,CUSTOMNO,STROKENO,MINORITY)"+
								" values (:MINORITYID,:CODENO,:SPEELNO,:CUSTOMNO,:STROKENO,:MINORITY)";
							sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":MINORITYID","MINORITYID"),
					new ParamField(":CODENO","CODENO"),
					new ParamField(":SPEELNO","SPEELNO"),
					new ParamField(":CUSTOMNO","CUSTOMNO"),
					new ParamField(":STROKENO","STROKENO"),
					new ParamField(":MINORITY","MINORITY")
				};
							int result = this.data.ExecuteNonQuery(dataRow, sqlStruct);

							if(result == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
						   
							break;

						case DataRowState.Deleted:
							sqlStruct.SqlString = "DELETE FROM T_MINORITY WHERE MINORITYID=@MINORITYID";
							sqlStruct.ParamFields = new ParamField[]{
					new ParamField("@MINORITYID","MINORITYID")
				};
							// The current values of a Deleted row cannot be read, so RejectChanges
							// restores its original values to supply MINORITYID. This acts on the
							// row in the caller's DataSet.
							dataRow.RejectChanges();
					   Console.WriteLine(sqlStruct.SqlString);
							int result1 = this.data.ExecuteNonQuery(dataRow, sqlStruct);

							if(result1 == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
						   
							break;

						case DataRowState.Modified:
							sqlStruct.SqlString="UPDATE T_MINORITY SET CODENO=:CODENO,SPEELNO=:SPEELNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,MINORITY=:MINORITY"+
								" WHERE MINORITYID=:MINORITYID";
							sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":CODENO","CODENO"),
					new ParamField(":SPEELNO","SPEELNO"),
					new ParamField(":CUSTOMNO","CUSTOMNO"),
					new ParamField(":STROKENO","STROKENO"),
					new ParamField(":MINORITY","MINORITY"),
					new ParamField(":MINORITYID","MINORITYID")
				};

							int result2 = this.data.ExecuteNonQuery(dataRow, sqlStruct);

							if(result2 == 0)
							{

								throw new LogonException("记录没有更新成功！");
							}
							
							break;

					}
				}  
				// Reached only when every statement affected a row. It marks all rows Unchanged,
				// so a second call finds no changes and returns early.
				entityData.AcceptChanges();

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}



		/// <summary>
		/// 对表T_MINORITY删除一条记录
		/// </summary>
		/// <param name="entityData">包含单表T_MINORITY实体数据的DataSet</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();

				sqlStruct.SqlString="DELETE FROM T_MINORITY WHERE MINORITYID=:MINORITYID";

				sqlStruct.ParamFields=new ParamField[]{
					new ParamField(":MINORITYID","MINORITYID")
				};

				int result;

				// Every row is deleted by its key, whatever its RowState. The first row that
				// matches nothing stops the rest.
				foreach(DataRow dataRow in entityData.Tables[MinorityData._TABLE_NAME].Rows)
				{
					result = this.data.ExecuteNonQuery(dataRow, sqlStruct);

					if(result == 0)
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
		/// 返回查询数据，供主键相关查询使用
		/// <param name="strKeyValue">关键字字段值</param>
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				String sql = "";

				QueryParameterCollection queryParameters;
				MinorityData aMinorityList = new MinorityData();
                                    
				sql = "SELECT T_MINORITY.MINORITYID,T_MINORITY.CODENO,T_MINORITY.SPEELNO,T_MINORITY.CUSTOMNO,T_MINORITY.STROKENO,T_MINORITY.MINORITY from T_MINORITY "+
					"WHERE MINORITYID=:MINORITYID";
				queryParameters = new QueryParameterCollection(1);
				// Looks up the single key column into a new MinorityData. A key that matches
				// nothing gives an empty table, not an error.
				queryParameters.Add(":MINORITYID",strKeyValue);

				this.data.ExecuteDataset(sql,queryParameters,aMinorityList,MinorityData._TABLE_NAME);

				return aMinorityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}






		/// <summary>
		/// 返回查询数据，供主键相关查询使用
		/// <param name="keyValue">复合主键集合</param>
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				String sql = "";

				QueryParameterCollection queryParameters;
				MinorityData aMinorityList = new MinorityData();
                                    
				sql = "SELECT T_MINORITY.MINORITYID,T_MINORITY.CODENO,T_MINORITY.SPEELNO,T_MINORITY.CUSTOMNO,T_MINORITY.STROKENO,T_MINORITY.MINORITY from T_MINORITY "+
					"WHERE MINORITYID=:MINORITYID";
				queryParameters = new QueryParameterCollection(1);
				// Only the first list element is used as MINORITYID. An empty list throws, and
				// that error is wrapped like any other.
				queryParameters.Add(":MINORITYID",KeyValue[0]);

				this.data.ExecuteDataset(sql,queryParameters,aMinorityList,MinorityData._TABLE_NAME);

				return aMinorityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 返回查询数据
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				string strSql;
                MinorityData aMinorityList = new MinorityData();
                // Returns all columns, sorted by MINORITYID, in the typed MinorityData set.
                strSql = "SELECT * FROM T_MINORITY ORDER BY MINORITYID";
				this.data.ExecuteDataset(strSql,aMinorityList,MinorityData._TABLE_NAME);

				return aMinorityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// 取得部分少数名族、
        /// </summary>
        /// <returns></returns>
        public DataSet GetMiNority()
        {
            try
            {
                String strSql = "";
                DataSet dsValue = new DataSet();
                // Only the MINORITY column is fetched, into a plain DataSet whose table is still
                // named MinorityData._TABLE_NAME, so other columns are absent from the result.
                strSql = "SELECT MINORITY FROM T_MINORITY";
                this.data.ExecuteDataset(strSql, dsValue, MinorityData._TABLE_NAME);
                return dsValue;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


	}
}
