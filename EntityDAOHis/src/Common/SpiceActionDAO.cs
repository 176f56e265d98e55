/*
 * Reads and writes T_SPICEACTION rows for a SpiceActionData dataset through an IDataAccess
 * supplied at construction. Each write method fills one SqlStruct with a statement and
 * placeholder-to-column pairs, then passes it with each DataRow to ExecuteNonQuery, so the values
 * are bound from the row. updateEntity chooses insert, delete or update from each row's RowState.
 * insertEntity and deleteEntity apply one statement to every row. The find methods each fill a new
 * SpiceActionData under the table name T_SPICEACTION, and every method rethrows failures as a
 * LogonException that keeps the original as its inner exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
	public class SpiceActionDAO:IEntityDAO
	{
		/// <summary>
		/// Shared by all methods, but only the constructor taking IDataAccess sets it, so that
		/// constructor must be used before any query or write.
		/// </summary>
		private IDataAccess data;
		#region 构造函数
		public SpiceActionDAO()
		{
		}
		public SpiceActionDAO(IDataAccess data){this.data=data;}
		#endregion

		#region 接口实现部分
		/// <summary>
		/// 向数据源添加数据
		/// </summary>
		/// <param name="entityData">需要进行更新的数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// Rows are not filtered by RowState here: each row in the T_SPICEACTION table,
				// whatever its state, is sent to the same insert statement.
				SqlStruct modify=new SqlStruct();
				
				//向数据源插数据
				//insert表T_SPICEACTION，注意：inset语句字段需要对应于数据表的实际字段
				modify.SqlString="INSERT INTO T_SPICEACTION"+
					" (ACTIONID,SPICEACTION,ITEMID,CODENO,SPELLNO,CUSTOMNO,STROKENO)"+
					" values (@ACTIONID,@SPICEACTION,@ITEMID,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO)";

				//映射参数
				modify.ParamFields=new ParamField[7]
				{
					new ParamField("@ACTIONID","ACTIONID"),new ParamField("@SPICEACTION","SPICEACTION"),new ParamField("@ITEMID","ITEMID"),new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@STROKENO","STROKENO")
				};
				//增加新增记录的CODE
				
				foreach(DataRow row in entityData.Tables["T_SPICEACTION"].Rows)
				{
					//执行增加
					data.ExecuteNonQuery(row,modify);
				}
			}
			catch(Exception ex)
			{
				// The provider's message text and the inner exception carry through, under the
				// LogonException type.
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 从数据源更改数据
		/// </summary>
		/// <param name="entityData">需要进行更改的数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct modify=new SqlStruct();
				
				// GetChanges is null when nothing has changed; then nothing is written.
				if (entityData.GetChanges() == null) return;
				// GetChanges returns a copy holding only Added, Deleted and Modified rows, so
				// Unchanged rows never reach the switch.
				foreach(DataRow row in entityData.GetChanges().Tables["T_SPICEACTION"].Rows)
				{
					// Each case overwrites both SqlString and ParamFields on the shared SqlStruct,
					// so no row runs with the previous row's statement; other states fall through
					// doing nothing.
					switch(row.RowState)
					{
							//增加记录
						case DataRowState.Added:
							//向数据源插数据
							//insert表T_SPICEACTION，注意：inset语句字段需要对应于数据表的实际字段
							modify.SqlString="INSERT INTO T_SPICEACTION"+
								" (ACTIONID,SPICEACTION,ITEMID,CODENO,SPELLNO,CUSTOMNO,STROKENO)"+
								" values (@ACTIONID,@SPICEACTION,@ITEMID,@CODENO,@SPELLNO,@CUSTOMNO,@STROKENO)";
							//映射参数
							modify.ParamFields=new ParamField[7]{
															   new ParamField("@ACTIONID","ACTIONID"),new ParamField("@SPICEACTION","SPICEACTION"),new ParamField("@ITEMID","ITEMID"),new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@STROKENO","STROKENO")
														   };
							//执行增加
							data.ExecuteNonQuery(row,modify);
							break;
							//删除记录
						case DataRowState.Deleted:
							// A Deleted row's current values can't be read, so RejectChanges first
							// restores the row in the GetChanges copy to its original values,
							// which lets ACTIONID be bound; the caller's dataset is not touched.
							modify.SqlString="DELETE from T_SPICEACTION WHERE ACTIONID=@ACTIONID";
							modify.ParamFields=new ParamField[1]{new ParamField("@ACTIONID","ACTIONID")};
							//恢复被删除的记录的方法
							row.RejectChanges();
							//执行删除记录
							data.ExecuteNonQuery(row,modify);
							break;
							//修改记录
						case DataRowState.Modified:
							modify.SqlString="UPDATE T_SPICEACTION SET SPICEACTION=@SPICEACTION,ITEMID=@ITEMID,CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO"+
								" WHERE ACTIONID=@ACTIONID";
							// ACTIONID is listed last, after the SET columns, in the order its
							// placeholder appears in the statement.
							modify.ParamFields=new ParamField[7]{
															   new ParamField("@SPICEACTION","SPICEACTION"),new ParamField("@ITEMID","ITEMID"),new ParamField("@CODENO","CODENO"),new ParamField("@SPELLNO","SPELLNO"),new ParamField("@CUSTOMNO","CUSTOMNO"),new ParamField("@STROKENO","STROKENO"),new ParamField("@ACTIONID","ACTIONID")
														   };
							//执行更新
							data.ExecuteNonQuery(row,modify);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 从数据源删除数据
		/// </summary>
		/// <param name="entityData">需要进行删除的数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// Removes each row of the table by its ACTIONID whatever its RowState; the row
				// only has to supply ACTIONID.
				SqlStruct modify=new SqlStruct();
				
				//向数据源删除数据
				//delete表T_SPICEACTION，注意：delete语句字段需要对应于数据表的实际字段
				modify.SqlString="DELETE from T_SPICEACTION WHERE ACTIONID=@ACTIONID";
				//映射参数
				modify.ParamFields=new ParamField[1]{new ParamField("@ACTIONID","ACTIONID")};

				foreach(DataRow row in entityData.Tables["T_SPICEACTION"].Rows)
				{
					//执行删除
					data.ExecuteNonQuery(row,modify);
				}

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据主键查找并返回数据
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>返回得到的数据集</returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string strSql="";
				//select表T_SPICEACTION，注意：select语句字段需要和数据表的实际字段一致
				strSql ="SELECT T_SPICEACTION.ACTIONID,T_SPICEACTION.SPICEACTION,T_SPICEACTION.ITEMID,T_SPICEACTION.CODENO,T_SPICEACTION.SPELLNO,T_SPICEACTION.CUSTOMNO,T_SPICEACTION.STROKENO from T_SPICEACTION WHERE ACTIONID=@ACTIONID";

				//若有参数加入到QueryParameterCollection中去，若需要映射的话用ParamFields映射到QueryParameterCollection中去
				QueryParameterCollection p = new QueryParameterCollection(1);
				// The key is bound as passed, with no conversion, so its type has to suit the
				// ACTIONID column.
				p.Add("@ACTIONID",strKeyValue);
				
				SpiceActionData ds=new SpiceActionData();
				data.ExecuteDataset(strSql,p,ds,"T_SPICEACTION");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 根据主键查询查找并返回数据
		/// </summary>
		/// <param name="KeyValue">主键</param>
		/// <returns>返回得到的数据集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();
				string strSql="";
				//select表T_SPICEACTION，注意：select语句字段需要和数据表的实际字段一致
				strSql ="SELECT T_SPICEACTION.ACTIONID,T_SPICEACTION.SPICEACTION,T_SPICEACTION.ITEMID,T_SPICEACTION.CODENO,T_SPICEACTION.SPELLNO,T_SPICEACTION.CUSTOMNO,T_SPICEACTION.STROKENO from T_SPICEACTION WHERE ACTIONID=@ACTIONID";

				//若有参数加入到QueryParameterCollection中去，若需要映射的话用ParamFields映射到QueryParameterCollection中去
				QueryParameterCollection p = new QueryParameterCollection(1);
				// Only the first element is used; an empty list makes the indexer throw
				// ArgumentOutOfRangeException, reported as a LogonException.
				p.Add("@ACTIONID",KeyValue[0]);
				SpiceActionData ds=new SpiceActionData();
				data.ExecuteDataset(strSql,p,ds,"T_SPICEACTION");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 向数据库发送查询语句并返回得到的数据集
		/// </summary>
		/// <returns>返回得到的数据集</returns>
		public DataSet FindAll()
		{
			//Select语句要和表的实际字段一致
			string strSql="SELECT T_SPICEACTION.*,'' CHARGEITEM FROM T_SPICEACTION ";

			// The query has no WHERE clause, so the whole table is loaded, each row with an added
			// constant empty-string column named CHARGEITEM.
			try
			{
				SpiceActionData ds=new SpiceActionData();
				data.ExecuteDataset(strSql,ds,"T_SPICEACTION");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion 

        public DataSet FindItemByActionID(string ITEMID)
        {
            try
            {
                // The filter is on ITEMID, so every row whose ITEMID equals the argument is
                // returned; this query uses the colon placeholder style, the other queries here
                // use @.
                string strSql = "SELECT * FROM T_SPICEACTION WHERE ITEMID = :ITEMID";
                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add(":ITEMID", ITEMID);

                SpiceActionData ds = new SpiceActionData();
                data.ExecuteDataset(strSql, p, ds, "T_SPICEACTION");
                return ds;
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
