/*
 * Reads and writes E_PADRULE rows as EPadruleData entities through one injected IDataAccess,
 * treating the combination of AIMELEMENTNAME, KEYWORD and PADRULETYPEID as the row key. Insert,
 * Update, Delete and the keyed lookup bind those three values as named parameters. The general
 * select methods assemble SQL from optional WHERE, ORDER BY and whole-statement fragments. Further
 * queries filter rules by type id, or join E_PADRULETYPE to select rules by the PADTYPEID column;
 * one of them also copies two type columns into the entity through the GetData callback. Every
 * public method that runs SQL rethrows any exception as LogonException with the original inside.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
    public class EPadruleDAO
    {
        #region Construct
        /// <summary>
        /// Shared connection for all queries, assigned only in the constructor with no null check.
        /// A null value therefore surfaces at the first query as a LogonException.
        /// </summary>
        private IDataAccess data;

        public EPadruleDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion
        #region GetData
        /// <summary>
        /// Maps only the three E_PADRULE columns; no extra columns are read.
        /// </summary>
        private EPadruleData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Copies AIMELEMENTNAME, KEYWORD and PADRULETYPEID by name, skipping DBNull values.
        /// Because columns are read by name, any query whose result holds these three columns
        /// works, which is why the join queries can select E_PADRULE.* alongside other columns. A
        /// custom sqlText that lacks one of them throws on read.
        /// </summary>
        private EPadruleData GetData(IDataReader reader, Action<IDataReader, EPadruleData> action)
        {
            EPadruleData entity = new EPadruleData();

            if (reader["AIMELEMENTNAME"] != DBNull.Value)
            {
                entity.Aimelementname = reader["AIMELEMENTNAME"].ToString();
            }
            if (reader["KEYWORD"] != DBNull.Value)
            {
                entity.Keyword = reader["KEYWORD"].ToString();
            }
            if (reader["PADRULETYPEID"] != DBNull.Value)
            {
                entity.Padruletypeid = reader["PADRULETYPEID"].ToString();
            }

            // Lets a caller map extra columns from the same row, as GetFullTypeAndByMedrecid does
            // for the two type columns.
            if (action != null)
            {
                action(reader, entity);
            }

            // Runs after the callback, so values the callback sets are covered as well.
            entity.AcceptChange();

            return entity;
        }
        #endregion                     

        #region Basic Operation

        /// <summary>
        /// 向数据库中插入一条记录
        /// </summary>
        /// <param name="entity">强类型实体类</param>
        public int Insert(EPadruleData entity)
        {
            try
            {
                // Writes all three key columns, which are the only columns this class stores in
                // the table.
                string sqlText = @"INSERT INTO E_PADRULE (AIMELEMENTNAME,KEYWORD,PADRULETYPEID) VALUES (@AIMELEMENTNAME,@KEYWORD,@PADRULETYPEID)";
                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@AIMELEMENTNAME", entity.Aimelementname);
                paramCol.Add("@KEYWORD", entity.Keyword);
                paramCol.Add("@PADRULETYPEID", entity.Padruletypeid);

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
        public int Update(EPadruleData entity)
        {
            try
            {
                // The WHERE matches all three key columns, and the SET writes AIMELEMENTNAME from
                // that same parameter. UpdateByPrimaryKey is the method that takes the old name
                // and keyword separately from the new ones.
                string sqlText =
@"UPDATE E_PADRULE SET AIMELEMENTNAME=@AIMELEMENTNAME
 WHERE AIMELEMENTNAME=@AIMELEMENTNAME AND KEYWORD=@KEYWORD AND PADRULETYPEID=@PADRULETYPEID";

                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@AIMELEMENTNAME", entity.Aimelementname);
                paramCol.Add("@KEYWORD", entity.Keyword);
                paramCol.Add("@PADRULETYPEID", entity.Padruletypeid);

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
        public int Delete(string aimelementname, string keyword, string padruletypeid)
        {
            try
            {
                // Only the row matching all three values is targeted. To clear every rule of one
                // type, use DeleteByPadRuleTypeId.
                string sqlText = @"DELETE FROM E_PADRULE WHERE AIMELEMENTNAME=@AIMELEMENTNAME AND KEYWORD=@KEYWORD AND PADRULETYPEID=@PADRULETYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@AIMELEMENTNAME", aimelementname);
                paramCol.Add("@KEYWORD", keyword);
                paramCol.Add("@PADRULETYPEID", padruletypeid);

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
        public EntityList<EPadruleData> GetAll()
        {
            // Both arguments are null, giving the default SELECT of all rules, unordered.
            return GetAll(null, null);
        }

        /// <summary>
        /// 根据上下文件查询记录，condition指定为order by还是where
        /// </summary>
        /// <returns>强类型泛型集合</returns>
        /// <param name="isOrderBy">为真则上下文件condition为order by条件，否则为where条件</param>
        /// <param name="context">上下文</param>
        public EntityList<EPadruleData> GetAll(bool isOrderBy, string context)
        {
            // When isOrderBy is false, context is used as the complete SQL statement rather than a
            // WHERE clause. For example, GetAll(false, "SELECT ... FROM E_PADRULE WHERE
            // KEYWORD='K'") runs that text as given.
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
        public EntityList<EPadruleData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EPadruleData> entityList = new EntityList<EPadruleData>();
                // Null or empty means no ordering; "KEYWORD" becomes " ORDER BY KEYWORD".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // Caller text replaces the default SELECT and gets the ORDER BY appended at its
                // end.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AIMELEMENTNAME,KEYWORD,PADRULETYPEID FROM E_PADRULE" + orderBy : (sqlText + orderBy);

                // The using block disposes the reader even if a row fails to map.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadruleData entity = GetData(reader);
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
        public EntityList<EPadruleData> Get(string whereClause)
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
        public EntityList<EPadruleData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same switch as above: false makes context the statement to which the WHERE clause is
            // appended.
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
        public EntityList<EPadruleData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EPadruleData> entityList = new EntityList<EPadruleData>();
                // "PADRULETYPEID='01'" becomes " WHERE PADRULETYPEID='01'"; null or empty adds
                // nothing.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // Pieces are joined as base text, then WHERE, then ORDER BY. For example,
                // whereClause "KEYWORD='K'" and orderBy "AIMELEMENTNAME" give "SELECT
                // AIMELEMENTNAME,KEYWORD,PADRULETYPEID FROM E_PADRULE WHERE KEYWORD='K' ORDER BY
                // AIMELEMENTNAME". Caller text must therefore contain no WHERE of its own.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AIMELEMENTNAME,KEYWORD,PADRULETYPEID FROM E_PADRULE" + whereClause + orderBy : (sqlText + whereClause + orderBy);

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadruleData entity = GetData(reader);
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
        public EPadruleData GetByPrimaryKey(string aimelementname, string keyword, string padruletypeid)
        {
            // Uses the default three-column keyed SELECT.
            return GetByPrimaryKey(aimelementname, keyword, padruletypeid, null);
        }

        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <param name="sqlText">sql语句</param>
        /// <returns>强类型实体类</returns>
        public EPadruleData GetByPrimaryKey(string aimelementname, string keyword, string padruletypeid, string sqlText)
        {
            try
            {
                EPadruleData entity = null;
                // A custom sqlText still receives all three parameters, so it should reference
                // them.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AIMELEMENTNAME,KEYWORD,PADRULETYPEID FROM E_PADRULE WHERE AIMELEMENTNAME=@AIMELEMENTNAME AND KEYWORD=@KEYWORD AND PADRULETYPEID=@PADRULETYPEID" : sqlText;
                QueryParameterCollection paramCol = new QueryParameterCollection();

                paramCol.Add("@AIMELEMENTNAME", aimelementname);
                paramCol.Add("@KEYWORD", keyword);
                paramCol.Add("@PADRULETYPEID", padruletypeid);


                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    // Every row overwrites entity, so the last matching row is returned, and null
                    // when nothing matches.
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

        /// <summary>
        ///获取病历类型字典表的自定义规则
        /// </summary>
        public EntityList<EPadruleData> GetByPadRuleTypeId(string padruletypeid)
        {
            // Returns every rule of one type. An id with no rules gives an empty list, not null.
            try
            {
                EntityList<EPadruleData> entityList = new EntityList<EPadruleData>();
                string sqlText = @"SELECT AIMELEMENTNAME,KEYWORD,PADRULETYPEID FROM E_PADRULE WHERE PADRULETYPEID=@PADRULETYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@PADRULETYPEID", padruletypeid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    while (reader.Read())
                    {
                        EPadruleData entity = GetData(reader);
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
        /// 获取指定病历类型的自定义规则
        /// </summary>
        public EntityList<EPadruleData> GetByPadMedrecid(string medrecid)
        {
            try
            {
                EntityList<EPadruleData> entityList = new EntityList<EPadruleData>();
                // Joins each rule to its type on PADRULETYPEID and keeps rules whose PADTYPEID
                // equals medrecid. Selecting E_PADRULE.* gives GetData the three columns it reads,
                // so the type table's columns are not mapped here.
                string sqlText = @"SELECT  E_PADRULE.* FROM E_PADRULE,E_PADRULETYPE WHERE E_PADRULE.PADRULETYPEID = E_PADRULETYPE.PADRULETYPEID AND PADTYPEID=@PADTYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@PADTYPEID", medrecid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    while (reader.Read())
                    {
                        EPadruleData entity = GetData(reader);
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
        ///删除病历类型字典表的自定义规则
        /// </summary>
        public void DeleteByPadRuleTypeId(string padruletypeid)
        {
            try
            {
                // Removes every rule of the type at once. The count from ExecuteNonQuery is
                // discarded because the method returns void.
                string sqlText = @"DELETE FROM E_PADRULE WHERE PADRULETYPEID=@PADRULETYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@PADRULETYPEID", padruletypeid);
                data.ExecuteNonQuery(sqlText, paramCol);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public void UpdateByPrimaryKey(string aimelementname, string keyword, string oldAimelementname, string oldKeyword, string padruletypeid)
        {
            try
            {
                // Renames a rule in place. The row is found by the old name and keyword within
                // padruletypeid and receives the new name and keyword, while its type id stays the
                // same. For example, old ("A","K") under type "T" changed to new ("B","K") affects
                // only that row.
                string sqlText = @"UPDATE E_PADRULE SET AIMELEMENTNAME=@AIMELEMENTNAME,KEYWORD=@KEYWORD WHERE AIMELEMENTNAME=@OLDAIMELEMENTNAME AND KEYWORD=@OLDKEYWORD AND PADRULETYPEID=@PADRULETYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@AIMELEMENTNAME", aimelementname);
                paramCol.Add("@KEYWORD", keyword);
                paramCol.Add("@OLDAIMELEMENTNAME", oldAimelementname);
                paramCol.Add("@OLDKEYWORD", oldKeyword);
                paramCol.Add("@PADRULETYPEID", padruletypeid);
                data.ExecuteNonQuery(sqlText, paramCol);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public EntityList<EPadruleData> GetFullTypeAndByMedrecid(string medrecid)
        {
            try
            {
                EntityList<EPadruleData> entityList = new EntityList<EPadruleData>();
                // Both tables carry KEYWORD, so the type's column is aliased TYPEKEYWORD, which
                // leaves reader["KEYWORD"] in GetData reading E_PADRULE's own value. Rows are kept
                // when PADTYPEID equals medrecid or equals the fixed value '0000', so the result
                // can hold rules beyond the requested id.
                string sqlText = @"SELECT E_PADRULETYPE.ELEMENTNAME,E_PADRULETYPE.KEYWORD AS TYPEKEYWORD,E_PADRULE.* FROM E_PADRULE,E_PADRULETYPE WHERE E_PADRULE.PADRULETYPEID = E_PADRULETYPE.PADRULETYPEID AND (PADTYPEID=@PADTYPEID OR PADTYPEID='0000')";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@PADTYPEID", medrecid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    while (reader.Read())
                    {
                        // The callback copies the two joined type columns, skipping DBNull, before
                        // GetData calls AcceptChange.
                        EPadruleData entity = GetData(reader, (iDataReader, ePadruleData) =>
                       {
                           if (iDataReader["ELEMENTNAME"] != DBNull.Value)
                           {
                               ePadruleData.Elementname = iDataReader["ELEMENTNAME"].ToString();
                           }
                           if (iDataReader["TYPEKEYWORD"] != DBNull.Value)
                           {
                               ePadruleData.Typekeyword = iDataReader["TYPEKEYWORD"].ToString();
                           }
                       });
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



        #endregion
    }
}
