/*
 * Maps rows of the E_MSGTEMPLATE table to EMsgtemplateData entities and back, running INSERT,
 * UPDATE and DELETE statements with named parameters, and assembled SELECT statements, through one
 * injected IDataAccess. Writes bind every entity property to a named parameter and identify rows
 * by TEMPLATEID alone. Reads build SQL text from optional WHERE, ORDER BY and whole-statement
 * fragments, open a reader, and turn each row into an entity through the private GetData. Every
 * public method that runs SQL catches any exception and rethrows it as LogonException, carrying
 * the original message with the original exception inside.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
    public class EMsgtemplateDAO
    {
        #region Construct
        /// <summary>
        /// Connection used by every query, assigned only by the constructor. No null check is made
        /// there, so a null value surfaces at the first query, where the resulting exception is
        /// rethrown as LogonException.
        /// </summary>
        private IDataAccess data;

        public EMsgtemplateDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion
        #region GetData
        /// <summary>
        /// Shortcut for rows that carry only the six table columns, so no extra mapping runs.
        /// </summary>
        private EMsgtemplateData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Copies the six columns by name into a new entity. Any column whose value is DBNull is
        /// skipped, so that property keeps whatever the new entity starts with. Because columns are
        /// read by name, any custom SQL passed to the select methods must return all six columns,
        /// or the read throws and the caller rethrows it as LogonException.
        /// </summary>
        private EMsgtemplateData GetData(IDataReader reader, Action<IDataReader, EMsgtemplateData> action)
        {
            EMsgtemplateData entity = new EMsgtemplateData();

            if (reader["CODENO"] != DBNull.Value)
            {
                entity.Codeno = reader["CODENO"].ToString();
            }
            if (reader["CONTENT"] != DBNull.Value)
            {
                entity.Content = reader["CONTENT"].ToString();
            }
            if (reader["OWER"] != DBNull.Value)
            {
                entity.Ower = reader["OWER"].ToString();
            }
            if (reader["SPELLNO"] != DBNull.Value)
            {
                entity.Spellno = reader["SPELLNO"].ToString();
            }
            if (reader["STROKENO"] != DBNull.Value)
            {
                entity.Strokeno = reader["STROKENO"].ToString();
            }
            if (reader["TEMPLATEID"] != DBNull.Value)
            {
                entity.Templateid = reader["TEMPLATEID"].ToString();
            }

            // Optional hook for callers whose query returns extra columns; it sees the same row
            // and the same entity.
            if (action != null)
            {
                action(reader, entity);
            }

            // Called only after both the fixed columns and the hook have filled the entity, so
            // values from either are handled alike.
            entity.AcceptChange();

            return entity;
        }
        #endregion                     

        #region Basic Operation

        /// <summary>
        /// 向数据库中插入一条记录
        /// </summary>
        /// <param name="entity">强类型实体类</param>
        public int Insert(EMsgtemplateData entity)
        {
            try
            {
                // Column list and parameter names must match one for one. The returned value is
                // whatever data.ExecuteNonQuery reports.
                string sqlText = @"INSERT INTO E_MSGTEMPLATE (CODENO,CONTENT,OWER,SPELLNO,STROKENO,TEMPLATEID) VALUES (@CODENO,@CONTENT,@OWER,@SPELLNO,@STROKENO,@TEMPLATEID)";
                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@CODENO", entity.Codeno);
                paramCol.Add("@CONTENT", entity.Content);
                paramCol.Add("@OWER", entity.Ower);
                paramCol.Add("@SPELLNO", entity.Spellno);
                paramCol.Add("@STROKENO", entity.Strokeno);
                paramCol.Add("@TEMPLATEID", entity.Templateid);

                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 向数据库中更新一条记录
        /// </summary>
        /// <param name="entity">强类型实体类</param>
        public int Update(EMsgtemplateData entity)
        {
            try
            {
                // TEMPLATEID appears only in the WHERE clause, so this method cannot change the
                // key. Every other column is overwritten from the entity.
                string sqlText =
@"UPDATE E_MSGTEMPLATE SET 
CODENO=@CODENO, 
CONTENT=@CONTENT, 
OWER=@OWER, 
SPELLNO=@SPELLNO, 
STROKENO=@STROKENO 
WHERE TEMPLATEID=@TEMPLATEID";

                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@CODENO", entity.Codeno);
                paramCol.Add("@CONTENT", entity.Content);
                paramCol.Add("@OWER", entity.Ower);
                paramCol.Add("@SPELLNO", entity.Spellno);
                paramCol.Add("@STROKENO", entity.Strokeno);
                paramCol.Add("@TEMPLATEID", entity.Templateid);

                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        public int Delete(string templateid)
        {
            try
            {
                // Targets the row whose TEMPLATEID equals the argument. A value that matches no
                // row is not treated as an error here.
                string sqlText = @"DELETE FROM E_MSGTEMPLATE WHERE TEMPLATEID=@TEMPLATEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@TEMPLATEID", templateid);

                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Select Operation

        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <returns>强类型泛型集合</returns>
        public EntityList<EMsgtemplateData> GetAll()
        {
            // Both arguments are null, so the statement is the fixed SELECT of all rows with no
            // ordering.
            return GetAll(null, null);
        }

        /// <summary>
        /// 根据上下文件查询记录，condition指定为order by还是where
        /// </summary>
        /// <returns>强类型泛型集合</returns>
        /// <param name="isOrderBy">为真则上下文件condition为order by条件，否则为where条件</param>
        /// <param name="context">上下文</param>
        public EntityList<EMsgtemplateData> GetAll(bool isOrderBy, string context)
        {
            // When isOrderBy is false, context is passed on as the whole SQL statement, not as a
            // WHERE clause. For example, GetAll(false, "SELECT ... FROM E_MSGTEMPLATE WHERE
            // OWER='A'") runs that text unchanged.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 根据上下文件查询记录，condition指定为order by还是where
        /// </summary>
        /// <param name="orderBy">order by条件子句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>强类型泛型集合</returns>
        public EntityList<EMsgtemplateData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EMsgtemplateData> entityList = new EntityList<EMsgtemplateData>();
                // Null and empty both mean no ordering; otherwise the prefix is added, so "CODENO
                // DESC" becomes " ORDER BY CODENO DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // A caller's sqlText replaces the default SELECT, and the ORDER BY suffix is
                // appended to its end, so that text must not already end in an ORDER BY of its
                // own.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CONTENT,OWER,SPELLNO,STROKENO,TEMPLATEID FROM E_MSGTEMPLATE" + orderBy : (sqlText + orderBy);

                // The using block closes the reader even when mapping a row throws. Entities are
                // added in the order the reader returns them.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EMsgtemplateData entity = GetData(reader);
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
        /// 根据where子句查询记录
        /// </summary>
        /// <param name="whereClause">where条件子句</param>
        /// <returns>强类型泛型集合</returns>
        public EntityList<EMsgtemplateData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据上下文件查询记录，condition指定为order by还是where
        /// </summary>
        /// <param name="isOrderBy">为真则上下文件condition为order by条件，否则为where条件</param>
        /// <param name="whereClause">where条件子句</param>
        /// <param name="context">上下文</param>
        /// <returns>强类型泛型集合</returns>
        public EntityList<EMsgtemplateData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 根据where子句、上下文件查询记录，condition指定为order by还是where
        /// </summary>
        /// <param name="whereClause">where条件子句</param>
        /// <param name="orderBy">order by条件子句</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>强类型泛型集合</returns>
        public EntityList<EMsgtemplateData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EMsgtemplateData> entityList = new EntityList<EMsgtemplateData>();
                // Follows the same null-or-empty rule as the ordering: "OWER='A'" becomes " WHERE
                // OWER='A'", while null adds nothing.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // With caller text, the WHERE is appended directly, so that text must contain no
                // WHERE or ORDER BY of its own. For example, whereClause "CODENO='1'" and orderBy
                // "SPELLNO" on the default give "SELECT ... FROM E_MSGTEMPLATE WHERE CODENO='1'
                // ORDER BY SPELLNO".
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CONTENT,OWER,SPELLNO,STROKENO,TEMPLATEID FROM E_MSGTEMPLATE" + whereClause + orderBy : (sqlText + whereClause + orderBy);

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EMsgtemplateData entity = GetData(reader);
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
        /// 根据主键查询记录
        /// </summary>
        /// <returns>强类型实体类</returns>
        public EMsgtemplateData GetByPrimaryKey(string templateid)
        {
            // Uses the default keyed SELECT.
            return GetByPrimaryKey(templateid, null);
        }

        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <param name="sqlText">sql语句</param>
        /// <returns>强类型实体类</returns>
        public EMsgtemplateData GetByPrimaryKey(string templateid, string sqlText)
        {
            try
            {
                EMsgtemplateData entity = null;
                // A custom sqlText still receives the @TEMPLATEID parameter, so it should
                // reference it.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CODENO,CONTENT,OWER,SPELLNO,STROKENO,TEMPLATEID FROM E_MSGTEMPLATE WHERE TEMPLATEID=@TEMPLATEID" : sqlText;
                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@TEMPLATEID", templateid);


                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    // Each row overwrites entity, so when several rows match, the last one read is
                    // returned. When no rows match, the result stays null.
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
