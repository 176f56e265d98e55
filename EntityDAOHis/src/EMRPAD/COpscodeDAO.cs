/*
 * Maps the C_OPSCODE table to COpscodeData objects: insert, update and delete by OPSID, plus list
 * queries that build SQL from a default column list, an optional WHERE text and an optional ORDER
 * BY text. All reads go through an IDataReader, and each row is turned into an entity by GetData.
 * Every statement runs on the injected IDataAccess with '@' placeholders, and any failure is
 * rethrown as a LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.EMRPAD;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using SystemFramework.NewCommon;

namespace EntityDAO.His.EMRPAD
{
    /// <summary>
    /// COpscodeDAO层业务实体类
    /// </summary>
    public class COpscodeDAO
    {
       
       private IDataAccess data;

        public COpscodeDAO(IDataAccess data)
		{
            this.data = data;
		}

        #region 将数据记录映射为业务实体

		/// <summary>
		/// Maps one row with no extra Action.
		/// </summary>
		private COpscodeData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// 绑定数据
		/// </summary>
		/// <param name="reader">DataAccess返回的结果集</param>
		/// <param name="action">自定义Action</param>
		/// <returns>实体</returns>
		private COpscodeData GetData(IDataReader reader, Action<IDataReader, COpscodeData> action)
		{
			//使用列名为实体赋值

			COpscodeData entity = new COpscodeData();
						// Each column that holds DBNull is skipped, leaving that property at
						// whatever value a new COpscodeData starts with.
						if (reader["CODENO"] != DBNull.Value)
				entity.Codeno = reader["CODENO"].ToString();
						if (reader["CUSTOMNO"] != DBNull.Value)
				entity.Customno = reader["CUSTOMNO"].ToString();
						if (reader["OPERATIONS"] != DBNull.Value)
				entity.Operations = reader["OPERATIONS"].ToString();
						if (reader["OPSID"] != DBNull.Value)
				entity.Opsid = reader["OPSID"].ToString();
						if (reader["SPELLNO"] != DBNull.Value)
				entity.Spellno = reader["SPELLNO"].ToString();
						if (reader["STROKENO"] != DBNull.Value)
				entity.Strokeno = reader["STROKENO"].ToString();

			// The optional action runs after the standard columns, so it can read further columns
			// or overwrite mapped values.
			if (action != null)
			{
				action(reader, entity);
			}

			// Called after action, so assignments made inside the action are covered as well.
			entity.AcceptChange();
			return entity;
		}
        #endregion

        #region IEntityDAO 成员

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(COpscodeData entity)
        {
			try
			{
				// Returns the affected row count from ExecuteNonQuery instead of checking it, so
				// the caller decides what a count of zero means.
				String sqlText="INSERT INTO C_OPSCODE (CODENO,CUSTOMNO,OPERATIONS,OPSID,SPELLNO,STROKENO) VALUES (@CODENO,@CUSTOMNO,@OPERATIONS,@OPSID,@SPELLNO,@STROKENO)";
				QueryParameterCollection qpc = new QueryParameterCollection();
									qpc.Add("@CODENO", entity.Codeno);
									qpc.Add("@CUSTOMNO", entity.Customno);
									qpc.Add("@OPERATIONS", entity.Operations);
									qpc.Add("@OPSID", entity.Opsid);
									qpc.Add("@SPELLNO", entity.Spellno);
									qpc.Add("@STROKENO", entity.Strokeno);
				return data.ExecuteNonQuery(sqlText, qpc);
			}
			catch(Exception exp)
			{
				LogonException dalException = new LogonException(exp.Message,exp);
				throw dalException;
			}
        }

        /// <summary>
        /// 按主键更新
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(COpscodeData entity)
        {
			try
			{
				// OPSID is the row selector and is not itself rewritten; the other five columns
				// are all overwritten, including with null values from the entity.
				String sqlText="UPDATE C_OPSCODE SET CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,OPERATIONS=@OPERATIONS,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE OPSID=@OPSID";
				QueryParameterCollection qpc = new QueryParameterCollection();
									qpc.Add("@CODENO", entity.Codeno);
									qpc.Add("@CUSTOMNO", entity.Customno);
									qpc.Add("@OPERATIONS", entity.Operations);
									qpc.Add("@SPELLNO", entity.Spellno);
									qpc.Add("@STROKENO", entity.Strokeno);
									qpc.Add("@OPSID", entity.Opsid);
				return data.ExecuteNonQuery(sqlText, qpc);
			}
			catch(Exception exp)
			{
				LogonException dalException = new LogonException(exp.Message,exp);
				throw dalException;
			}
        }

        /// <summary>
        /// 按主键删除
        /// </summary>
        /// <returns></returns>
        public int Delete(string opsid)
        {
			try
			{
				// Returns 0 rather than throwing when no row has this OPSID.
				String sqlText="DELETE FROM C_OPSCODE WHERE OPSID=@OPSID";
				QueryParameterCollection qpc = new QueryParameterCollection();
									qpc.Add("@OPSID", opsid);
								return data.ExecuteNonQuery(sqlText, qpc);
			}
			catch(Exception exp)
			{
				LogonException dalException = new LogonException(exp.Message,exp);
				throw dalException;
			}
        }
        
        /// <summary>
        /// 得到C_OPSCODE所有数据
        /// </summary>
        public EntityList<COpscodeData> GetAll()
        {
			return GetAll(null, null);
        }

		/// <summary>
		/// 得到C_OPSCODE所有数据
		/// </summary>
		/// <param name="isOrderBy">参数为orderBy或sqlText</param>
		/// <param name="context">根据isOrderBy的类型分别为orderBy或sqlText</param>
		public EntityList<COpscodeData> GetAll(bool isOrderBy, string context)
		{
			if(isOrderBy)
				return GetAll(context, null);

			return GetAll(null, context);
		}
		
		/// <summary>
		/// 得到C_OPSCODE所有数据
		/// </summary>
		/// <param name="orderBy">排序方式，与sqlText选其一</param>
		/// <param name="sqlText">完整的查询语句，与orderBy选其一</param>
		public EntityList<COpscodeData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<COpscodeData> entityList = new EntityList<COpscodeData>();
				
				// The order text is appended as given, e.g. "CODENO DESC" yields "SELECT ... FROM
				// C_OPSCODE ORDER BY CODENO DESC".
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// When sqlText is supplied, orderBy is still appended to it, so the custom query
				// must be able to take a trailing ORDER BY.
				sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT CODENO,CUSTOMNO,OPERATIONS,OPSID,SPELLNO,STROKENO FROM C_OPSCODE" + orderBy) : (sqlText + orderBy);
				

				
				// The reader is disposed when the block ends, so every row is mapped inside it.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						COpscodeData entity = this.GetData(reader);
						entityList.Add(entity);
					}

				}

				return entityList;
			}
			catch(Exception exp)
			{
				LogonException dalException = new LogonException(exp.Message,exp);
				throw dalException;
			}
			
		}

        /// <summary>
        /// 按WhereClause条件得到C_OPSCODE数据
        /// </summary>
        public EntityList<COpscodeData> Get(string whereClause)
        {
			return Get(whereClause,null, null);
        }

		/// <summary>
		/// 按WhereClause条件得到C_OPSCODE数据
		/// </summary>
		/// <param name="isOrderBy">参数为orderBy或sqlText</param>
		/// <param name="context">根据isOrderBy的类型分别为orderBy或sqlText</param>
		public EntityList<COpscodeData> Get(string whereClause, bool isOrderBy, string context)
		{
			if(isOrderBy)
				return Get(whereClause, context, null);

			return Get(whereClause, null, context);
		}
		
		/// <summary>
		/// 按WhereClause条件得到C_OPSCODE数据
		/// </summary>
		/// <param name="orderBy">排序方式，与sqlText选其一</param>
		/// <param name="sqlText">完整的查询语句，与orderBy选其一</param>
		public EntityList<COpscodeData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<COpscodeData> entityList = new EntityList<COpscodeData>();
				
				// whereClause is raw SQL text placed after WHERE, not a bound parameter.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A supplied sqlText is followed by " WHERE " and the condition, so it must not
				// already contain its own WHERE when whereClause is non-empty.
				sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT CODENO,CUSTOMNO,OPERATIONS,OPSID,SPELLNO,STROKENO FROM C_OPSCODE" + whereClause +  orderBy) : (sqlText + whereClause + orderBy);
				
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						COpscodeData entity = this.GetData(reader);
						entityList.Add(entity);
					}

				}

				return entityList;
			}
			catch(Exception exp)
			{
				LogonException dalException = new LogonException(exp.Message,exp);
				throw dalException;
			}
			
		}
		
		public COpscodeData GetByPrimaryKey(string opsid)
		{
			return GetByPrimaryKey(opsid, null);
		}

		public COpscodeData GetByPrimaryKey(string opsid, string sqlText)
		{
			try
			{
				// Stays null when no row matches.
				COpscodeData entity = null;
				// A replacement sqlText still receives the @OPSID parameter, so it can use that
				// placeholder.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CODENO,CUSTOMNO,OPERATIONS,OPSID,SPELLNO,STROKENO FROM C_OPSCODE WHERE OPSID=@OPSID" : sqlText;
			QueryParameterCollection qpc = new QueryParameterCollection();
							qpc.Add("@OPSID", opsid);
						
				
				using (IDataReader reader = data.ExecuteReader(sqlText, qpc))
				{
					// Every returned row is mapped and the last one read is kept; with the default
					// query on a unique OPSID there is at most one.
					while(reader.Read()) {
						entity = this.GetData(reader);
					}
				}
				
				return entity;
			}
			catch(Exception exp)
			{
				LogonException dalException = new LogonException(exp.Message,exp);
				throw dalException;
			}

		}
        #endregion  
      }
}
