/*
 * Maps rows of the YB_MEDICARETYPE table to YBMedicaretypeData entities and back, using the
 * IDataAccess given to the constructor. Insert, Update and Delete send parameterised statements
 * and return the affected row count. The read methods build a SELECT, run it through a data reader
 * and convert each row with GetData. Each group of GetAll, Get and GetByPrimaryKey overloads
 * forwards to one worker, which uses the built-in five-column SELECT when no SQL text is supplied.
 * Every worker rethrows any failure as a LogonException that carries the original message and the
 * inner exception.
 */
using System;
using System.Data;
using EntityData.His.Medicare;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Medicare
{
    public class YBMedicaretypeDAO
    {
        /// <summary>
        /// Used by every query and statement; the constructor sets it and nothing replaces it
        /// afterwards.
        /// </summary>
        private IDataAccess data;

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="data">IDataAccess</param>
        public YBMedicaretypeDAO(IDataAccess data)
        {
            // No null check is made here, so the first query is the first point where a null data
            // object is touched.
            this.data = data;
        }

        #endregion

        #region 方法
        /// <summary>
        /// 分析DataReader返回YBMedicaretypeData实体
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>YBMedicaretypeData实体</returns>
        private YBMedicaretypeData GetData(IDataReader reader)
        {
            // Passing null for the callback means only the five standard columns are copied.
            return GetData(reader, null);
        }
        /// <summary>
        /// 分析DataReader返回YBMedicaretypeData实体
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <param name="action">Action</param>
        /// <returns>YBMedicaretypeData实体</returns>
        private YBMedicaretypeData GetData(IDataReader reader, Action<IDataReader, YBMedicaretypeData> action)
        {
            YBMedicaretypeData entity = new YBMedicaretypeData();

            // A DBNull column is skipped and its property keeps the value of a freshly constructed
            // entity, so database nulls are never turned into strings.
            if (reader["CODENO"] != DBNull.Value)
            {
                entity.Codeno = reader["CODENO"].ToString();
            }
            if (reader["LID"] != DBNull.Value)
            {
                entity.Lid = reader["LID"].ToString();
            }
            if (reader["MEMO"] != DBNull.Value)
            {
                entity.Memo = reader["MEMO"].ToString();
            }
            if (reader["SPEELNO"] != DBNull.Value)
            {
                entity.Speelno = reader["SPEELNO"].ToString();
            }
            if (reader["TYPENAME"] != DBNull.Value)
            {
                entity.Typename = reader["TYPENAME"].ToString();
            }

            // The callback runs after the five standard columns are copied, so it can read extra
            // reader columns or overwrite copied values.
            if (action != null)
            {
                action(reader, entity);
            }

            // Runs last, so it applies to the entity after both the column copies and the
            // callback.
            entity.AcceptChange();
            return entity;
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">YB_MEDICARETYPE实体</param>
        /// <returns>添加受影响行数</returns>
        public int Insert(YBMedicaretypeData entity)
        {
            try
            {
                string sqlText = "INSERT INTO YB_MEDICARETYPE (CODENO,LID,MEMO,SPEELNO,TYPENAME) VALUES (@CODENO,@LID,@MEMO,@SPEELNO,@TYPENAME)";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@CODENO", entity.Codeno);
                parameters.Add("@LID", entity.Lid);
                parameters.Add("@MEMO", entity.Memo);
                parameters.Add("@SPEELNO", entity.Speelno);
                parameters.Add("@TYPENAME", entity.Typename);

                // Returns the count reported by ExecuteNonQuery, which is 1 when the single row is
                // inserted.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                // Every failure surfaces as LogonException, so callers cannot catch the original
                // provider exception type directly.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///更新
        /// </summary>
        /// <param name="entity">YB_MEDICARETYPE实体</param>
        /// <returns>更新受影响的行数</returns>
        public int Update(YBMedicaretypeData entity)
        {
            try
            {
                // LID serves only as the key and is never changed; if no row has the entity's LID,
                // nothing is updated and 0 is returned.
                string sqlText = "UPDATE YB_MEDICARETYPE SET CODENO=@CODENO,MEMO=@MEMO,SPEELNO=@SPEELNO,TYPENAME=@TYPENAME WHERE LID=@LID";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@CODENO", entity.Codeno);
                parameters.Add("@MEMO", entity.Memo);
                parameters.Add("@SPEELNO", entity.Speelno);
                parameters.Add("@TYPENAME", entity.Typename);
                parameters.Add("@LID", entity.Lid);

                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="lid">ID</param>
        /// <returns>删除受影响行数</returns>
        public int Delete(string lid)
        {
            try
            {
                string sqlText = "DELETE FROM YB_MEDICARETYPE WHERE LID=@LID";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@LID", lid);

                // Returns 0 when no row has the given lid.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有
        /// </summary>
        /// <returns>YB_MEDICARETYPE列表</returns>
        public EntityList<YBMedicaretypeData> GetAll()
        {
            // Passing two nulls gives the default SELECT with no ordering.
            return GetAll(null, null);
        }
        /// <summary>
        /// 获取所有
        /// </summary>
        /// <param name="isOrderBy">是否是排序</param>
        /// <param name="context">条件语句、Sql语句</param>
        /// <returns>YB_MEDICARETYPE列表</returns>
        public EntityList<YBMedicaretypeData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides how context is used: true makes it the ORDER BY list over the
            // default SELECT, false makes it a complete SQL statement with no ordering.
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
        /// 获取所有
        /// </summary>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">Sql语句</param>
        /// <returns>YB_MEDICARETYPE列表</returns>
        public EntityList<YBMedicaretypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMedicaretypeData> allData = new EntityList<YBMedicaretypeData>();

                // A null or empty orderBy adds nothing; otherwise it is appended after the
                // keyword, e.g. "TYPENAME DESC" gives "... FROM YB_MEDICARETYPE ORDER BY TYPENAME
                // DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Custom SQL text is used as written, and GetData reads all five columns by name,
                // so that text must return every one of them.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CODENO,LID,MEMO,SPEELNO,TYPENAME FROM YB_MEDICARETYPE" + orderBy : sqlText + orderBy;

                // The using block disposes the reader even when converting a row throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMedicaretypeData entity = GetData(reader);
                        allData.Add(entity);
                    }
                }

                // A query with no rows gives an empty list, not null.
                return allData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">条件语句</param>
        /// <returns>YB_MEDICARETYPE列表</returns>
        public EntityList<YBMedicaretypeData> Get(string whereClause)
        {
            // Only the condition is applied; ordering and base SQL fall back to the defaults.
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">条件语句</param>
        /// <param name="isOrderBy">是否是排序</param>
        /// <param name="context">条件语句、Sql语句</param>
        /// <returns>YB_MEDICARETYPE列表</returns>
        public EntityList<YBMedicaretypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As in GetAll, true makes context the ORDER BY list and false makes it the base SQL;
            // whereClause is applied in both cases.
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
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">条件语句</param>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">Sql语句</param>
        /// <returns>YB_MEDICARETYPE列表</returns>
        public EntityList<YBMedicaretypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMedicaretypeData> allData = new EntityList<YBMedicaretypeData>();

                // whereClause is condition text without the keyword, appended as written.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Example: Get("CODENO='01'", "TYPENAME", null) gives "SELECT
                // CODENO,LID,MEMO,SPEELNO,TYPENAME FROM YB_MEDICARETYPE WHERE CODENO='01' ORDER BY
                // TYPENAME"; with custom sqlText the WHERE and ORDER BY parts are added after it,
                // so that text must not already hold a WHERE clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CODENO,LID,MEMO,SPEELNO,TYPENAME FROM YB_MEDICARETYPE" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMedicaretypeData entity = GetData(reader);
                        allData.Add(entity);
                    }
                }

                return allData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据ID获取记录
        /// </summary>
        /// <param name="lid">ID</param>
        /// <returns>YB_MEDICARETYPE实体</returns>
        public YBMedicaretypeData GetByPrimaryKey(string lid)
        {
            // Uses the default SELECT keyed on LID.
            return GetByPrimaryKey(lid, null);
        }
        /// <summary>
        /// 根据ID获取记录
        /// </summary>
        /// <param name="lid">ID</param>
        /// <param name="sqlText">Sql语句</param>
        /// <returns>YB_MEDICARETYPE实体</returns>
        public YBMedicaretypeData GetByPrimaryKey(string lid, string sqlText)
        {
            try
            {
                YBMedicaretypeData entity = null;
                // @LID is always added as a parameter, so a custom sqlText has to reference @LID.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CODENO,LID,MEMO,SPEELNO,TYPENAME FROM YB_MEDICARETYPE WHERE LID=@LID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@LID", lid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read replaces the previous entity, so if several rows come back the
                    // last one is returned; with no rows the result stays null.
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
