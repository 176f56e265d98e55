/*
 * Maps rows of the E_PADTYPE table to EPadtypeData objects and back, through an IDataAccess
 * supplied by the caller. Write methods bind each entity property to a named parameter and pass
 * the statement to ExecuteNonQuery. Read methods build or accept SQL text, open a reader and turn
 * each row into an entity through the private GetData. PADNAMEID is the row key for update, delete
 * and single-row lookup. Every public method that reaches the database rethrows any failure as a
 * Sylatro LogonException, with the original exception as its inner exception.
 */
using EntityData.His.EMRPAD;
using Sylatro.Data;
using SystemFramework.NewCommon;
using System;
using System.Data;

namespace EntityDAO.His.EMRPAD
{
    /// <summary>
    /// EPadtypeDAO:E_PADTYPE数据库层
    /// </summary>
    public class EPadtypeDAO
    {
        /// <summary>
        /// Data-access object used by every method of this instance; it is set only in the
        /// constructor.
        /// </summary>
        private IDataAccess data;
        public EPadtypeDAO(IDataAccess data)
        {
            // Stored as given with no null check, so a null argument only fails when a method
            // first uses it.
            this.data = data;
        }
        #region 获取数据
        private EPadtypeData GetData(IDataReader reader)
        {
            return this.GetData(reader, (Action<IDataReader, EPadtypeData>)null);
        }

        /// <summary>
        /// Copies each of the eight selected columns into a new entity. A column holding DBNull is
        /// skipped, so that property keeps its initial value. The optional action then runs with
        /// the same reader. The reader must expose every one of these column names, which is why
        /// each query routed here selects all eight. Inside this method the local named data is the
        /// entity and hides the data-access field.
        /// </summary>
        private EPadtypeData GetData(IDataReader reader, Action<IDataReader, EPadtypeData> action)
        {
            EPadtypeData data = new EPadtypeData();
            if (reader["ALLOWMANYPAD"] != DBNull.Value)
            {
                // Allowmanypad takes a plain int, while Padnameorder below is stored as a nullable
                // int.
                data.Allowmanypad = Convert.ToInt32(reader["ALLOWMANYPAD"]);
            }
            if (reader["PADNAME"] != DBNull.Value)
            {
                data.Padname = reader["PADNAME"].ToString();
            }
            if (reader["PADNAMEID"] != DBNull.Value)
            {
                data.Padnameid = reader["PADNAMEID"].ToString();
            }
            if (reader["PADNAMEORDER"] != DBNull.Value)
            {
                data.Padnameorder = new int?(Convert.ToInt32(reader["PADNAMEORDER"]));
            }
            if (reader["PADTYPEID"] != DBNull.Value)
            {
                data.Padtypeid = reader["PADTYPEID"].ToString();
            }
            if (reader["PADWRITER"] != DBNull.Value)
            {
                data.Padwriter = reader["PADWRITER"].ToString();
            }
            if (reader["REMARK"] != DBNull.Value)
            {
                data.Remark = reader["REMARK"].ToString();
            }
            if (reader["TYPE"] != DBNull.Value)
            {
                data.Type = reader["TYPE"].ToString();
            }
            if (action != null)
            {
                // Runs before AcceptChange, so whatever the action assigns is already set when
                // that call is made.
                action(reader, data);
            }
            data.AcceptChange();
            return data;
        }
        #endregion

        #region 增删改
        public int Insert(EPadtypeData entity)
        {
            try
            {
                // PADNAMEID comes from the caller; this statement does not generate a key.
                string sqlText = "INSERT INTO E_PADTYPE (ALLOWMANYPAD,PADNAME,PADNAMEID,PADNAMEORDER,PADTYPEID,PADWRITER,REMARK,TYPE) VALUES (@ALLOWMANYPAD,@PADNAME,@PADNAMEID,@PADNAMEORDER,@PADTYPEID,@PADWRITER,@REMARK,@TYPE)";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@ALLOWMANYPAD", entity.Allowmanypad);
                paramCollection.Add("@PADNAME", entity.Padname);
                paramCollection.Add("@PADNAMEID", entity.Padnameid);
                paramCollection.Add("@PADNAMEORDER", entity.Padnameorder);
                paramCollection.Add("@PADTYPEID", entity.Padtypeid);
                paramCollection.Add("@PADWRITER", entity.Padwriter);
                paramCollection.Add("@REMARK", entity.Remark);
                paramCollection.Add("@TYPE", entity.Type);
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                // The original exception stays attached as the inner exception, so callers can
                // reach the database error by unwrapping it.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int Update(EPadtypeData entity)
        {
            try
            {
                // PADNAMEID appears only in the WHERE clause, so Update can change every column
                // except the key. An entity whose Padnameid matches no row changes nothing.
                string sqlText = "UPDATE E_PADTYPE SET ALLOWMANYPAD=@ALLOWMANYPAD,PADNAME=@PADNAME,PADNAMEORDER=@PADNAMEORDER,PADTYPEID=@PADTYPEID,PADWRITER=@PADWRITER,REMARK=@REMARK,TYPE=@TYPE WHERE PADNAMEID=@PADNAMEID";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@ALLOWMANYPAD", entity.Allowmanypad);
                paramCollection.Add("@PADNAME", entity.Padname);
                paramCollection.Add("@PADNAMEORDER", entity.Padnameorder);
                paramCollection.Add("@PADTYPEID", entity.Padtypeid);
                paramCollection.Add("@PADWRITER", entity.Padwriter);
                paramCollection.Add("@REMARK", entity.Remark);
                paramCollection.Add("@TYPE", entity.Type);
                paramCollection.Add("@PADNAMEID", entity.Padnameid);
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public int Delete(string padnameid)
        {
            try
            {
                // Removes every row whose PADNAMEID equals the argument.
                string sqlText = "DELETE FROM E_PADTYPE WHERE PADNAMEID=@PADNAMEID";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@PADNAMEID", padnameid);
                return data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询
        public EntityList<EPadtypeData> GetAll()
        {
            // Two nulls select the built-in query over all eight columns, with no ordering.
            return this.GetAll((string)null, (string)null);
        }

        /// <summary>
        /// The flag decides how context is used: true treats it as an ORDER BY expression, false as
        /// complete replacement SQL text. For example, GetAll(true, "PADNAMEORDER") runs the
        /// default SELECT followed by " ORDER BY PADNAMEORDER".
        /// </summary>
        public EntityList<EPadtypeData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, (string)null);
            }
            else
            {
                return this.GetAll((string)null, context);
            }
        }

        public EntityList<EPadtypeData> GetAll(string orderBy, string sqlText)
        {
            EntityList<EPadtypeData> list = new EntityList<EPadtypeData>();
            try
            {
                // A null or empty orderBy adds nothing, so no bare ORDER BY keyword is left in the
                // text.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller-supplied sqlText replaces the default SELECT but still gets the ORDER
                // BY suffix; it must return all eight columns that GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ALLOWMANYPAD,PADNAME,PADNAMEID,PADNAMEORDER,PADTYPEID,PADWRITER,REMARK,TYPE FROM E_PADTYPE" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadtypeData entity = this.GetData(reader);
                        list.Add(entity);
                    }
                }
                // When no rows come back, the result is an empty list rather than null.
                return list;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadtypeData> Get(string whereClause)
        {
            return this.Get(whereClause, (string)null, (string)null);
        }

        /// <summary>
        /// Same flag rule as GetAll: true makes context the ORDER BY expression, false makes it the
        /// replacement SQL text, and the filter is appended in both cases.
        /// </summary>
        public EntityList<EPadtypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, (string)null);
            }
            else
            {
                return this.Get(whereClause, (string)null, context);
            }
        }

        public EntityList<EPadtypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            EntityList<EPadtypeData> list = new EntityList<EPadtypeData>();
            try
            {
                // whereClause is the condition only, without the WHERE keyword, and it is inserted
                // into the SQL text as written rather than bound as a parameter.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Get("TYPE='A'", "PADNAME", null) gives the default SELECT plus " WHERE TYPE='A'
                // ORDER BY PADNAME". A custom sqlText gets the same suffixes, so it must be text
                // to which a WHERE clause can be appended.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ALLOWMANYPAD,PADNAME,PADNAMEID,PADNAMEORDER,PADTYPEID,PADWRITER,REMARK,TYPE FROM E_PADTYPE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadtypeData entity = this.GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public EPadtypeData GetByPrimaryKey(string padnameid)
        {
            return this.GetByPrimaryKey(padnameid, (string)null);
        }

        public EPadtypeData GetByPrimaryKey(string padnameid, string sqlText)
        {
            try
            {
                EPadtypeData entity = null;
                // A custom sqlText replaces the query entirely but @PADNAMEID is still bound, so
                // it should use that parameter name to filter by key.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ALLOWMANYPAD,PADNAME,PADNAMEID,PADNAMEORDER,PADTYPEID,PADWRITER,REMARK,TYPE FROM E_PADTYPE WHERE PADNAMEID=@PADNAMEID" : sqlText;
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                paramCollection.Add("@PADNAMEID", padnameid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCollection))
                {
                    // Each row read overwrites entity, so if several rows match, the last one
                    // wins; with no match the method returns null.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///  查询全部文书类型分类
        /// </summary>
        /// <returns></returns>
        public EntityList<EPadtypeData> GetAllPadType()
        {
            EntityList<EPadtypeData> list = new EntityList<EPadtypeData>();
            try
            {
                // Returns one row per distinct PADTYPEID and TYPE pair. Rows whose TYPE is '病案首页'
                // are left out, and so are rows with a NULL TYPE, because the <> comparison is not
                // true for NULL.
                string sqlText = "SELECT PADTYPEID,TYPE FROM E_PADTYPE WHERE TYPE<>'病案首页' GROUP BY PADTYPEID,TYPE";
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Built directly instead of through GetData, because this query returns
                        // only two of the eight columns that GetData reads. The other properties
                        // keep their initial values.
                        EPadtypeData entity = new EPadtypeData();
                        if (reader["PADTYPEID"] != DBNull.Value)
                        {
                            entity.Padtypeid = reader["PADTYPEID"].ToString();
                        }
                        if (reader["TYPE"] != DBNull.Value)
                        {
                            entity.Type = reader["TYPE"].ToString();
                        }
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
