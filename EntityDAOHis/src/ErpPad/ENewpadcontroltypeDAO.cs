/*
 * Maps rows of the E_NEWPADCONTROLTYPE table to ENewpadcontroltypeData entities and writes
 * entities back, all through the IDataAccess object given to the constructor. Each read method
 * runs a query, walks the reader row by row and hands each row to the private GetData. GetData
 * copies the twelve table columns and can then run a callback that copies extra joined columns.
 * Insert, Update and Delete run parameterized statements keyed on PADCONTROLID and return the
 * count from ExecuteNonQuery. Overloads of GetAll, Get and GetByPrimaryKey each funnel into one
 * worker, which uses the default column list when no SQL text is given. Each method that queries
 * the database rethrows any exception as LogonException, keeping the message and the original as
 * inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;
using Sylatro.Data;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ErpPad
{
    /// <summary>
    /// Holds no state besides the data access object, and opens no connection itself, so every call
    /// goes straight to that object.
    /// </summary>
    public class ENewpadcontroltypeDAO
    {
        /// <summary>
        /// Set once in the constructor and used by every ExecuteReader and ExecuteNonQuery call
        /// below.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据库访问对象</param>
        public ENewpadcontroltypeDAO(IDataAccess data)
        {
            // Stored as given; if it is null, the first query throws inside its try block and the
            // caller receives a LogonException.
            this.data = data;
        }

        #region 获得实体

        /// <summary>
        /// 获得实体
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private ENewpadcontroltypeData GetData(IDataReader reader)
        {
            // Used by queries that return only the table's own columns, so no callback is needed.
            return this.GetData(reader, null);
        }

        /// <summary>
        /// 获得实体
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private ENewpadcontroltypeData GetData(IDataReader reader, Action<IDataReader, ENewpadcontroltypeData> action)
        {
            // The reader must already be positioned on a row and must expose every column name
            // read below, or the indexer throws; the calling method's catch then turns that into
            // LogonException.
            ENewpadcontroltypeData entity = new ENewpadcontroltypeData();

            #region 给实体赋值
            // Each column is checked against DBNull first, so a NULL leaves the property at the
            // new entity's starting value instead of making Convert throw or storing an empty
            // string.
            if (reader["KEYWORDS"] != DBNull.Value)
            {
                entity.KeyWords = reader["KEYWORDS"].ToString();
            }
            if (reader["ISAUDIT"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts whatever numeric type the provider returns, e.g. a
                // decimal 1 becomes 1; a non-numeric string would throw.
                entity.Isaudit = System.Convert.ToInt32( reader["ISAUDIT"]);
            }
            if (reader["ISINVOCATION"] != DBNull.Value)
            {
                entity.Isinvocation = System.Convert.ToInt32( reader["ISINVOCATION"]);
            }
            if (reader["OPERATORDATE"] != DBNull.Value)
            {
                // Only OPERATORDATE becomes a DateTime; PADCONTROLDATE below is kept as text.
                entity.Operatordate =System.Convert.ToDateTime( reader["OPERATORDATE"]);
            }
            if (reader["OPERATORID"] != DBNull.Value)
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["PADCONTROLDATE"] != DBNull.Value)
            {
                // Kept as a string, so GetPadControlTypeByPadControlDate must match it with text
                // formatted exactly as stored.
                entity.Padcontroldate = reader["PADCONTROLDATE"].ToString();
            }
            if (reader["PADCONTROLID"] != DBNull.Value)
            {
                // PADCONTROLID is the key that Update, Delete and GetByPrimaryKey select on.
                entity.Padcontrolid = reader["PADCONTROLID"].ToString();
            }
            if (reader["PADCONTROLMEDRECTYPE"] != DBNull.Value)
            {
                entity.Padcontrolmedrectype = reader["PADCONTROLMEDRECTYPE"].ToString();
            }
            if (reader["PADCONTROLRELATIONSHIP"] != DBNull.Value)
            {
                entity.Padcontrolrelationship = reader["PADCONTROLRELATIONSHIP"].ToString();
            }
            if (reader["PADCONTROLTIME"] != DBNull.Value)
            {
                // PADCONTROLTIME and the two flags above are the only integer columns in the
                // entity.
                entity.Padcontroltime = System.Convert.ToInt32( reader["PADCONTROLTIME"]);
            }
            if (reader["PADNAMEID"] != DBNull.Value)
            {
                entity.Padnameid = reader["PADNAMEID"].ToString();
            }
            if (reader["ISCYCLE"] != DBNull.Value)
            {
                entity.Iscycle = reader["ISCYCLE"].ToString();
            }
            #endregion

            // The callback runs after the base columns are set, so it can add joined columns such
            // as PADNAME without being overwritten; it receives the same reader and the same
            // entity.
            if (action != null) { action(reader, entity); }
            // Called after both the column copy and the callback, so it sees the entity in its
            // final loaded state.
            entity.AcceptChange();
            return entity;
        }

        #endregion

        #region 增删改
        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="entity">数据库实体</param>
        /// <returns></returns>
        public int Insert(ENewpadcontroltypeData entity)
        {
            // All twelve columns are supplied, PADCONTROLID included, so the caller must set the
            // key; nothing here generates one. Returns the row count reported by ExecuteNonQuery.
            try
            {
                string sqlText =@"INSERT INTO E_NEWPADCONTROLTYPE (ISAUDIT,ISINVOCATION,OPERATORDATE,OPERATORID,PADCONTROLDATE,PADCONTROLID,PADCONTROLMEDRECTYPE,PADCONTROLRELATIONSHIP,PADCONTROLTIME,PADNAMEID,KEYWORDS,ISCYCLE) VALUES (@ISAUDIT,@ISINVOCATION,@OPERATORDATE,@OPERATORID,@PADCONTROLDATE,@PADCONTROLID,@PADCONTROLMEDRECTYPE,@PADCONTROLRELATIONSHIP,@PADCONTROLTIME,@PADNAMEID,@KEYWORDS,@ISCYCLE)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ISAUDIT", entity.Isaudit);
                parameters.Add("@ISINVOCATION", entity.Isinvocation);
                parameters.Add("@OPERATORDATE", entity.Operatordate);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@PADCONTROLDATE", entity.Padcontroldate);
                parameters.Add("@PADCONTROLID", entity.Padcontrolid);
                parameters.Add("@PADCONTROLMEDRECTYPE", entity.Padcontrolmedrectype);
                parameters.Add("@PADCONTROLRELATIONSHIP", entity.Padcontrolrelationship);
                parameters.Add("@PADCONTROLTIME", entity.Padcontroltime);
                parameters.Add("@PADNAMEID", entity.Padnameid);
                parameters.Add("@KEYWORDS", entity.KeyWords);
                parameters.Add("@ISCYCLE", entity.Iscycle);
                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (System.Exception ex)
            {
                // Only the message and the inner exception are carried over; callers catch
                // LogonException rather than provider exceptions.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更改一条数据(依照缺省健)
        /// </summary>
        /// <param name="entity">数据库实体</param>
        /// <returns></returns>
        public int Update(ENewpadcontroltypeData entity)
        {
            try
            {
                // Every column except PADCONTROLID is overwritten, so properties the caller never
                // set are written back as they stand on the entity. The key only selects the row;
                // a return of 0 means no row had that PADCONTROLID.
                string sqlText = @"UPDATE E_NEWPADCONTROLTYPE SET KEYWORDS=@KEYWORDS,ISAUDIT=@ISAUDIT,ISINVOCATION=@ISINVOCATION,OPERATORDATE=@OPERATORDATE,OPERATORID=@OPERATORID,PADCONTROLDATE=@PADCONTROLDATE,PADCONTROLMEDRECTYPE=@PADCONTROLMEDRECTYPE,PADCONTROLRELATIONSHIP=@PADCONTROLRELATIONSHIP,PADCONTROLTIME=@PADCONTROLTIME,PADNAMEID=@PADNAMEID,ISCYCLE=@ISCYCLE WHERE PADCONTROLID=@PADCONTROLID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@KEYWORDS", entity.KeyWords);
                parameters.Add("@ISAUDIT", entity.Isaudit);
                parameters.Add("@ISINVOCATION", entity.Isinvocation);
                parameters.Add("@OPERATORDATE", entity.Operatordate);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@PADCONTROLDATE", entity.Padcontroldate);
                parameters.Add("@PADCONTROLMEDRECTYPE", entity.Padcontrolmedrectype);
                parameters.Add("@PADCONTROLRELATIONSHIP", entity.Padcontrolrelationship);
                parameters.Add("@PADCONTROLTIME", entity.Padcontroltime);
                parameters.Add("@PADNAMEID", entity.Padnameid);
                parameters.Add("@ISCYCLE", entity.Iscycle);
                // The key is bound only as the WHERE value, so a changed key cannot be saved
                // through Update.
                parameters.Add("@PADCONTROLID", entity.Padcontrolid);
                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="padcontrolid">主键</param>
        /// <returns></returns>
        public int Delete(string padcontrolid)
        {
            try
            {
                // Removes every row with that PADCONTROLID and returns how many were removed, 0 if
                // none matched.
                string sqlText = @"DELETE FROM E_NEWPADCONTROLTYPE WHERE PADCONTROLID=@PADCONTROLID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@PADCONTROLID", padcontrolid);
                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region Get
        /// <summary>
        /// 获取全表
        ///</summary>
        public EntityList<ENewpadcontroltypeData> GetAll()
        {
            // Both null: no ORDER BY and the default column list.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// 获取全表
        ///</summary>
        public EntityList<ENewpadcontroltypeData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills: true treats it as an ORDER BY
            // expression, false as a replacement SELECT statement.
            if (isOrderBy == true)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 获取全表
        ///</summary>
        public EntityList<ENewpadcontroltypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {

                EntityList<ENewpadcontroltypeData> List = new EntityList<ENewpadcontroltypeData>();
                // Example: "PADCONTROLTIME DESC" becomes " ORDER BY PADCONTROLTIME DESC"; null or
                // empty adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller-supplied sqlText replaces the whole default SELECT and gets the ORDER
                // BY appended; it must still return every column GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT KEYWORDS,ISAUDIT,ISINVOCATION,OPERATORDATE,OPERATORID,PADCONTROLDATE,PADCONTROLID,PADCONTROLMEDRECTYPE,PADCONTROLRELATIONSHIP,PADCONTROLTIME,PADNAMEID,ISCYCLE FROM E_NEWPADCONTROLTYPE" + orderBy : sqlText + orderBy;
                // The using block closes the reader even if GetData throws partway, before the
                // catch wraps the error.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ENewpadcontroltypeData entity = this.GetData(reader);
                        List.Add(entity);
                    }
                }
                // A table with no rows yields an empty list, not null.
                return List;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        #endregion

        #region Get(By Where Language)
        /// <summary>
        /// 获取全部(请输入查询条件,无需输入'WHERE')
        /// </summary>
        public EntityList<ENewpadcontroltypeData> Get(string whereClause)
        {
            // No ORDER BY and the default column list, so only the condition is applied.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 获取全部(请输入查询条件,无需输入'WHERE')
        /// </summary>
        public EntityList<ENewpadcontroltypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same mapping as GetAll: true makes context the ORDER BY expression, false makes it
            // the base SELECT.
            if (isOrderBy == true)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        /// <summary>
        /// 获取全部(请输入查询条件,无需输入'WHERE')
        /// </summary>
        public EntityList<ENewpadcontroltypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<ENewpadcontroltypeData> List = new EntityList<ENewpadcontroltypeData>();
                // Callers pass the condition without the WHERE keyword, e.g. "ISINVOCATION = 1"
                // becomes " WHERE ISINVOCATION = 1"; the text is concatenated as given, with no
                // parameters.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, both WHERE and ORDER BY are appended to it, so that text
                // must not already carry its own WHERE clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT KEYWORDS,ISAUDIT,ISINVOCATION,OPERATORDATE,OPERATORID,PADCONTROLDATE,PADCONTROLID,PADCONTROLMEDRECTYPE,PADCONTROLRELATIONSHIP,PADCONTROLTIME,PADNAMEID,ISCYCLE FROM E_NEWPADCONTROLTYPE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ENewpadcontroltypeData entity = this.GetData(reader);
                        List.Add(entity);
                    }
                }
                return List;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        #endregion

        #region Get By PrimaryKey
        /// <summary>
        /// 依据主键获取实体
        /// </summary>
        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid)
        {
            // Null sqlText selects the default query filtered on PADCONTROLID.
            return GetByPrimaryKey(padcontrolid, null);
        }

        /// <summary>
        /// 依据主键获取实体
        /// </summary>
        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers must check the result.
                ENewpadcontroltypeData entity = null;
                // A custom sqlText must still use the @PADCONTROLID placeholder, because that
                // parameter is always added.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT KEYWORDS,ISAUDIT,ISINVOCATION,OPERATORDATE,OPERATORID,PADCONTROLDATE,PADCONTROLID,PADCONTROLMEDRECTYPE,PADCONTROLRELATIONSHIP,PADCONTROLTIME,PADNAMEID,ISCYCLE FROM E_NEWPADCONTROLTYPE WHERE PADCONTROLID=@PADCONTROLID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@PADCONTROLID", padcontrolid);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows share the key, each pass overwrites entity and the last row
                    // read is returned.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }
                return entity;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        #region 其他
        /// <summary>
        /// 获取全表
        ///</summary>
        public EntityList<ENewpadcontroltypeData> FindAll()
        {
            try
            {
                EntityList<ENewpadcontroltypeData> List = new EntityList<ENewpadcontroltypeData>();
                // Inner joins on three other tables, so a row whose PADNAMEID,
                // PADCONTROLMEDRECTYPE or OPERATORID has no match there is left out. EN.* supplies
                // the table's own columns that GetData needs.
                string sql = " SELECT EN.*,EP.PADNAME,CM.MEDRECTYPE,"
                             + "  TF.OPERATORNAME  FROM E_NEWPADCONTROLTYPE EN,C_MEDRECTYPE CM,E_PADTYPE EP,T_OPERATOR TF "
                             + " WHERE EN.PADNAMEID = EP.PADNAMEID AND EN.PADCONTROLMEDRECTYPE = CM.MEDRECID AND EN.OPERATORID = TF.OPERATORID ";
                using (IDataReader reader = this.data.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        // The callback copies three joined display columns; it reads them through
                        // the captured reader, which is the same object GetData received.
                        ENewpadcontroltypeData entity = this.GetData(reader, (dd, item) =>
                            {
                                // No DBNull check here; ToString on a NULL value yields an empty
                                // string.
                                item.PadName = reader["PADNAME"].ToString();
                                item.MedrecType = reader["MEDRECTYPE"].ToString();
                                item.OperatorName = reader["OPERATORNAME"].ToString();
                            });
                        List.Add(entity);
                    }
                }
                return List;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据偏爱药品名ID查询数据
        ///</summary>
        public EntityList<ENewpadcontroltypeData> GetByPadNameID(string padNameID)
        {
            try
            {
                EntityList<ENewpadcontroltypeData> List = new EntityList<ENewpadcontroltypeData>();
                // SELECT * works with GetData only while the table keeps every column name GetData
                // reads.
                string sql = "SELECT * FROM E_NEWPADCONTROLTYPE WHERE PADNAMEID = @PADNAMEID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Exact match on PADNAMEID; an ID with no rows gives an empty list.
                parameters.Add("@PADNAMEID", padNameID); 
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        ENewpadcontroltypeData entity = this.GetData(reader);
                        List.Add(entity);
                    }
                }
                return List;

            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据偏爱药品管制日期查询数据
        ///</summary>
        public EntityList<ENewpadcontroltypeData> GetPadControlTypeByPadControlDate(string padControlDate)
        {
            try
            {
                EntityList<ENewpadcontroltypeData> List = new EntityList<ENewpadcontroltypeData>();
                // Returns only rows with ISINVOCATION = 1 for one PADCONTROLDATE, joined to
                // E_PADTYPE for the name and control type; rows whose PADNAMEID has no match there
                // are dropped. The date is compared as text.
                string sql = "SELECT PADNAME,PADCONTROLTYPE,E_NEWPADCONTROLTYPE.* FROM E_NEWPADCONTROLTYPE,E_PADTYPE WHERE E_NEWPADCONTROLTYPE.PADNAMEID = E_PADTYPE.PADNAMEID " +
                             "AND ISINVOCATION = 1 AND PADCONTROLDATE = @PADCONTROLDATE";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add( "@PADCONTROLDATE",padControlDate ); 
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        ENewpadcontroltypeData entity = this.GetData(reader, (de, item) =>
                            {
                                // Adds PADNAME and PADCONTROLTYPE from the joined table on top of
                                // the base columns.
                                item.PadName = reader["PADNAME"].ToString();
                                item.PadControlType = reader["PADCONTROLTYPE"] == null ? "" : reader["PADCONTROLTYPE"].ToString();
                            });
                        List.Add(entity);
                    }
                }
                return List;

            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查询所有的禁忌症数据
        ///</summary>
        public EntityList<ENewpadcontroltypeData> GetPadControlTypeByPadControlDate()
        {
            try
            {
                EntityList<ENewpadcontroltypeData> List = new EntityList<ENewpadcontroltypeData>();
                // Same join and ISINVOCATION = 1 filter as the date overload but with no date
                // condition, so every active row with a matching E_PADTYPE entry is returned.
                string sql = "SELECT PADNAME,PADCONTROLTYPE,E_NEWPADCONTROLTYPE.* FROM E_NEWPADCONTROLTYPE,E_PADTYPE WHERE E_NEWPADCONTROLTYPE.PADNAMEID = E_PADTYPE.PADNAMEID " +
                             "AND ISINVOCATION = 1";
                using (IDataReader reader = this.data.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        // The callback sets the same two joined fields as the date overload.
                        ENewpadcontroltypeData entity = this.GetData(reader, (df, item) =>
                            {
                                item.PadName = reader["PADNAME"].ToString();
                                item.PadControlType = reader["PADCONTROLTYPE"] == null ? "" : reader["PADCONTROLTYPE"].ToString();
                            });
                        List.Add(entity);
                    }
                }
                return List;

            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查询所有相关联的列表
        ///</summary>
        public EntityList<ENewpadcontroltypeData> GetPadNameIDByRelationShipPadID(string padNameID)
        {
            try
            {
                EntityList<ENewpadcontroltypeData> List = new EntityList<ENewpadcontroltypeData>();
                // PADCONTROLRELATIONSHIP is searched as text that contains the given ID anywhere.
                string sql = "SELECT * FROM E_NEWPADCONTROLTYPE WHERE PADCONTROLRELATIONSHIP like @PADNAMEID ";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Example: "12" becomes "%12%", which also matches relationship text containing
                // "112" or "120"; a null or empty ID gives "%%", matching every non-NULL value.
                parameters.Add("@PADNAMEID", "%" + padNameID + "%");
                using (IDataReader reader = this.data.ExecuteReader(sql, parameters))
                {
                    while (reader.Read())
                    {
                        ENewpadcontroltypeData entity = this.GetData(reader);
                        List.Add(entity);
                    }
                }
                // Rows come back in whatever order the database returns them, since no ORDER BY is
                // given.
                return List;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        #endregion
    }
}
