/*
 * Reads and writes rows of the T_OPERATIONLOG table through the IDataAccess instance given to the
 * constructor. Write methods bind entity values to a fixed statement and pass it to
 * ExecuteNonQuery. Read methods build SQL text, open a reader and turn each row into a
 * TOperationlogData through the private GetData. Update, Delete and GetByPrimaryKey identify a row
 * by the pair OPERATORID and OPERATORTIME. Every public database method rethrows any exception as
 * a LogonException that keeps the original message and the inner exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Common {
    /// <summary>
    /// T_OPERATIONLOG表DAO
    /// </summary>
    public class TOperationlogDAO
    {
        /// <summary>
        /// Set only by the constructor; every statement in the class runs through it.
        /// </summary>
        IDataAccess data;

        public TOperationlogDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region GetData
        /// <summary>
        /// T_OPERATIONLOG表获取实体数据
        /// </summary>
        private EntityData.His.Common.TOperationlogData GetData(IDataReader reader)
        {
            // Overload used by all the read methods; no extra mapping step is applied.
            return GetData(reader, null);
        }
        /// <summary>
        /// T_OPERATIONLOG表获取实体数据
        /// </summary>
        private EntityData.His.Common.TOperationlogData GetData(IDataReader reader, Action<IDataReader, EntityData.His.Common.TOperationlogData> action)
        {
            // Each column is copied only when it is not DBNull, so a NULL column leaves the
            // property at the value a new entity starts with. Columns are looked up by name, so
            // any custom SELECT passed to GetAll or Get must return all five names. EXECUTIONTIME
            // is kept as a string through ToString, while OPERATORTIME goes through
            // Convert.ToDateTime, which throws on a value it cannot convert.
            EntityData.His.Common.TOperationlogData entity = new EntityData.His.Common.TOperationlogData();

if (reader["DLLNAME"] != DBNull.Value)
{
entity.Dllname = reader["DLLNAME"].ToString();
}
				if (reader["EXECUTIONTIME"] != DBNull.Value)
{
entity.Executiontime = reader["EXECUTIONTIME"].ToString();
}
				if (reader["MODULE"] != DBNull.Value)
{
entity.Module = reader["MODULE"].ToString();
}
				if (reader["OPERATORID"] != DBNull.Value)
{
entity.Operatorid = reader["OPERATORID"].ToString();
}
				if (reader["OPERATORTIME"] != DBNull.Value)
{
entity.Operatortime = Convert.ToDateTime(reader["OPERATORTIME"]);
}
 			// The callback runs after the five standard columns are mapped, so it can read further
 			// columns of the same row or overwrite mapped values.
 			if (action != null)
            {
                action(reader, entity);
            }
            // Called last, after the callback, so anything the callback set is included in this
            // call as well.
            entity.AcceptChange();
            return entity;
        }
        #endregion

		#region Insert/Update/Delete
        /// <summary>
        /// 添加一条T_OPERATIONLOG表数据
        /// </summary>
        public int Insert(EntityData.His.Common.TOperationlogData entity)
        {
            try
            {
                // All five columns are written, including the key pair. The values are bound as
                // parameters rather than placed in the text, and the int from ExecuteNonQuery is
                // returned unchanged.
                string sqlText = "INSERT INTO T_OPERATIONLOG (DLLNAME,EXECUTIONTIME,MODULE,OPERATORID,OPERATORTIME) VALUES (@DLLNAME,@EXECUTIONTIME,@MODULE,@OPERATORID,@OPERATORTIME)";
                QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@DLLNAME", entity.Dllname);
				paramCol.Add("@EXECUTIONTIME", entity.Executiontime);
				paramCol.Add("@MODULE", entity.Module);
				paramCol.Add("@OPERATORID", entity.Operatorid);
				paramCol.Add("@OPERATORTIME", entity.Operatortime);
                return data.ExecuteNonQuery(sqlText, paramCol);
				
            }
            catch (Exception ex)
            {
                // The caught exception becomes the inner exception, so its type and stack trace
                // stay available to code that catches LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新一条T_OPERATIONLOG表数据
        /// </summary>
        public int Update(EntityData.His.Common.TOperationlogData entity)
        {
            try
            {
                // Only DLLNAME, EXECUTIONTIME and MODULE change. OPERATORID and OPERATORTIME only
                // select the row, so they cannot be altered here; changing a key takes a Delete
                // followed by an Insert.
                string sqlText = "UPDATE T_OPERATIONLOG SET DLLNAME=@DLLNAME,EXECUTIONTIME=@EXECUTIONTIME,MODULE=@MODULE WHERE OPERATORID=@OPERATORID AND OPERATORTIME=@OPERATORTIME";
                QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@DLLNAME", entity.Dllname);
				paramCol.Add("@EXECUTIONTIME", entity.Executiontime);
				paramCol.Add("@MODULE", entity.Module);
				paramCol.Add("@OPERATORID", entity.Operatorid);
				paramCol.Add("@OPERATORTIME", entity.Operatortime);
                return data.ExecuteNonQuery(sqlText, paramCol);
				
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除一条T_OPERATIONLOG表数据
        /// </summary>
        public int Delete(string operatorid, System.DateTime operatortime)
        {
            try
            {
                // The row is matched by plain equality on both key columns, so operatortime has to
                // equal the stored OPERATORTIME for anything to be removed.
                string sqlText = "DELETE FROM T_OPERATIONLOG WHERE OPERATORID=@OPERATORID AND OPERATORTIME=@OPERATORTIME";
                QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@OPERATORID" , operatorid);
				paramCol.Add("@OPERATORTIME" , operatortime);
                return data.ExecuteNonQuery(sqlText, paramCol);
				
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetAll/Get/GetByPrimaryKey
        /// <summary>
        /// 获取所有T_OPERATIONLOG表数据
        /// </summary>
        public EntityList<EntityData.His.Common.TOperationlogData> GetAll()
        {
            // Passing both strings as null gives the built-in SELECT of all five columns with no
            // ORDER BY.
            return GetAll(null, null );
        }
        /// <summary>
        /// 获取所有T_OPERATIONLOG表数据
        /// </summary>
        /// <param name="isOrderBy">设置为true时, 表示context是OrderBy数据</param>
        /// <param name="context">可以是OrderBy, 也可以是整个SqlText</param>
        public EntityList<EntityData.His.Common.TOperationlogData> GetAll(bool isOrderBy, string context)
        {
            // Exactly one of the two string parameters receives context and the other gets null;
            // for example GetAll(true, "OPERATORTIME DESC") becomes GetAll("OPERATORTIME DESC",
            // null).
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        /// <summary>
        /// 获取所有T_OPERATIONLOG表数据
        /// </summary>
        /// <param name="orderBy">OrderBy字句</param>
        /// <param name="sqlText">整句SQL字句</param>
        public EntityList<EntityData.His.Common.TOperationlogData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Common.TOperationlogData> entityList = new EntityList<EntityData.His.Common.TOperationlogData>();
                // A null or empty orderBy adds nothing; otherwise it is prefixed, so "OPERATORTIME
                // DESC" becomes " ORDER BY OPERATORTIME DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A supplied sqlText replaces the built-in SELECT, but the ORDER BY clause is
                // still appended to it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DLLNAME,EXECUTIONTIME,MODULE,OPERATORID,OPERATORTIME FROM T_OPERATIONLOG" + orderBy : sqlText + orderBy;
                // No parameters are passed, so the text runs exactly as built. The reader is
                // disposed both when the loop ends and when an exception leaves the block.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Common.TOperationlogData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                // When no rows are read, an empty list is returned, not null.
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取一批T_OPERATIONLOG表数据实体
        /// </summary>
        /// <param name="whereClause">条件子句</param>
        public EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause)
        {
            // Passing null for both orderBy and sqlText means the built-in SELECT is used with the
            // given condition and no ordering.
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// 获取一批T_OPERATIONLOG表数据实体
        /// </summary>
        /// <param name="whereClause">条件子句</param>
        /// <param name="isOrderBy">设置为true时, 表示context是OrderBy数据</param>
        /// <param name="context">可以是OrderBy, 也可以是整个SqlText</param>
        public EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Routes context the same way as GetAll(bool, string), while whereClause is passed
            // through unchanged.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }
        /// <summary>
        /// 获取一批T_OPERATIONLOG表数据实体
        /// </summary>
        /// <param name="whereClause">条件子句</param>
        /// <param name="orderBy">OrderBy字句</param>
        /// <param name="sqlText">整句SQL字句</param>
        public EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Common.TOperationlogData> entityList = new EntityList<EntityData.His.Common.TOperationlogData>();
                // The condition text is used as given, so any literals in it must already be
                // quoted; "OPERATORID='A1'" becomes " WHERE OPERATORID='A1'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The pieces are always joined as SELECT text, then WHERE, then ORDER BY. A custom
                // sqlText gets both clauses appended after it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DLLNAME,EXECUTIONTIME,MODULE,OPERATORID,OPERATORTIME FROM T_OPERATIONLOG" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Common.TOperationlogData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键获取一条T_OPERATIONLOG表数据实体
        /// </summary>
        public EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid, System.DateTime operatortime)
        {
            return GetByPrimaryKey(operatorid, operatortime, null );
        }

        /// <summary>
        /// 根据主键获取一条T_OPERATIONLOG表数据实体
        /// </summary>
        public EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid, System.DateTime operatortime, string sqlText)
        {
            try
            {
                EntityData.His.Common.TOperationlogData entity = null;
                // A custom sqlText is used as is, but the same two key parameters are bound in
                // every case, so the key values reach it only through @OPERATORID and
                // @OPERATORTIME.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT DLLNAME,EXECUTIONTIME,MODULE,OPERATORID,OPERATORTIME FROM T_OPERATIONLOG WHERE OPERATORID=@OPERATORID AND OPERATORTIME=@OPERATORTIME" : sqlText;
                QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@OPERATORID", operatorid);
				paramCol.Add("@OPERATORTIME", operatortime);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    // Each row that is read overwrites entity, so the result is null when nothing
                    // matches and the last row read when more than one does.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
