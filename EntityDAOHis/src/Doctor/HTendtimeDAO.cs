/*
 * Reads and writes H_TENDTIME records as Doctor.HTendtimeData entities through the IDataAccess
 * passed to the constructor. Insert, Update and Delete send parameterized statements and return
 * the affected-row count reported by ExecuteNonQuery. The GetAll and Get overloads build a SELECT
 * from optional where, order-by and replacement SQL text, then turn each row into an entity
 * through GetData. GetByPrimaryKey does the same for one key and returns a single entity or null.
 * Every public method rethrows failures as a LogonException, keeping the original as its inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Doctor
{
    using Doctor = global::EntityData.His.Doctor;

    /// <summary>
    /// HTendtimeDAO
    /// </summary>
    public class HTendtimeDAO
    {
        #region Contructor

        /// <summary>
        /// The only constructor requires this field, and every query uses it; it is not checked for
        /// null here.
        /// </summary>
        private IDataAccess data;

        public HTendtimeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion Contructor

        #region Common Methods

        #region GetData

        /// <summary>
        /// 根据查询数据创建数据实体
        /// </summary>
        /// <param name="reader">查询数据</param>
        /// <returns></returns>
        private Doctor.HTendtimeData GetData(IDataReader reader)
        {
            // Passing no action maps only the three standard columns.
            return GetData(reader, null);
        }

        /// <summary>
        /// 根据查询数据创建数据实体
        /// </summary>
        /// <param name="reader">查询数据</param>
        /// <param name="action">数据对应关系</param>
        /// <returns></returns>
        private Doctor.HTendtimeData GetData(IDataReader reader, Action<IDataReader, Doctor.HTendtimeData> action)
        {
            // MARK, TENDTIME and TENDTIMEID are each read by name, so a custom sqlText must return
            // all three. A DBNull value leaves that property at its default. Any other value is
            // stored as its ToString text, whatever the column type.
            Doctor.HTendtimeData entity = new Doctor.HTendtimeData();
            if (reader["MARK"] != DBNull.Value)
            {
                entity.Mark = reader["MARK"].ToString();
            }
            if (reader["TENDTIME"] != DBNull.Value)
            {
                entity.Tendtime = reader["TENDTIME"].ToString();
            }
            if (reader["TENDTIMEID"] != DBNull.Value)
            {
                entity.Tendtimeid = reader["TENDTIMEID"].ToString();
            }
            // The optional action runs after the standard columns are set, so it can fill extra
            // values or overwrite them from columns a custom query returns.
            if (action != null)
            {
                action(reader, entity);
            }
            // AcceptChange comes last, so values set by both the mapping above and the action are
            // included in what is accepted before the entity is returned.
            entity.AcceptChange();

            return entity;
        }

        #endregion GetData

        /// <summary>
        /// 根据实体对象插入记录
        /// </summary>
        /// <param name="entity">实体数据</param>
        /// <returns></returns>
        public int Insert(Doctor.HTendtimeData entity)
        {
            try
            {
                // The parameter names match the placeholders in the statement. The return value is
                // the row count reported by ExecuteNonQuery.
                string strSql = "INSERT INTO H_TENDTIME (MARK,TENDTIME,TENDTIMEID) VALUES (@MARK,@TENDTIME,@TENDTIMEID)";

                QueryParameterCollection strParams = new QueryParameterCollection();
                strParams.Add("@MARK", entity.Mark);
                strParams.Add("@TENDTIME", entity.Tendtime);
                strParams.Add("@TENDTIMEID", entity.Tendtimeid);

                return this.data.ExecuteNonQuery(strSql, strParams);
            }
            catch (Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }

        /// <summary>
        /// 根据实体对象修改记录
        /// </summary>
        /// <param name="entity">实体数据</param>
        /// <returns></returns>
        public int Update(Doctor.HTendtimeData entity)
        {
            try
            {
                // Only MARK and TENDTIME are rewritten. TENDTIMEID only identifies the row, so an
                // entity whose id is not in the table changes no row.
                string strSql = "UPDATE H_TENDTIME SET MARK=@MARK,TENDTIME=@TENDTIME WHERE TENDTIMEID=@TENDTIMEID";

                QueryParameterCollection strParams = new QueryParameterCollection();
                strParams.Add("@MARK", entity.Mark);
                strParams.Add("@TENDTIME", entity.Tendtime);
                strParams.Add("@TENDTIMEID", entity.Tendtimeid);

                return this.data.ExecuteNonQuery(strSql, strParams);
            }
            catch (Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }

        /// <summary>
        /// 根据主键TENDTIMEID删除记录
        /// </summary>
        /// <param name="tendtimeid">主键值</param>
        /// <returns></returns>
        public int Delete(string tendtimeid)
        {
            try
            {
                // The delete is keyed on TENDTIMEID alone, so only rows with that exact id are
                // removed.
                string strSql = "DELETE FROM H_TENDTIME WHERE TENDTIMEID=@TENDTIMEID";

                QueryParameterCollection strParams = new QueryParameterCollection();
                strParams.Add("@TENDTIMEID", tendtimeid);

                return this.data.ExecuteNonQuery(strSql, strParams);
            }
            catch (Exception Ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(Ex.Message, Ex);
            }
        }

        /// <summary>
        /// 查询指定条件记录(默认方法)
        /// </summary>
        /// <returns></returns>
        public EntityList<Doctor.HTendtimeData> GetAll()
        {
            // Passing both as null gives the default SELECT of all rows with no ORDER BY, so the
            // database decides the row order.
            return GetAll(null, null);
        }

        /// <summary>
        /// 查询指定条件记录
        /// </summary>
        /// <param name="isOrderBy">是否按orderBy字段排序,true按orderBy排序,false按context</param>
        /// <param name="context">如果isOrderBy为true标识排序字段,false标识sql语句</param>
        /// <returns></returns>
        public EntityList<Doctor.HTendtimeData> GetAll(bool isOrderBy, string context)
        {
            // context fills exactly one of the two slots. When isOrderBy is true it becomes the
            // ORDER BY expression on the default query. When false it becomes the whole query
            // text, with no ordering added.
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
        /// 查询指定条件记录
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns></returns>
        public EntityList<Doctor.HTendtimeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<Doctor.HTendtimeData> entityList = new EntityList<Doctor.HTendtimeData>();

                // Both strings are inserted as SQL text, not as parameters, so they must be valid
                // SQL fragments. With orderBy "TENDTIMEID DESC" and no sqlText, the statement
                // becomes "SELECT MARK,TENDTIME,TENDTIMEID FROM H_TENDTIME ORDER BY TENDTIMEID
                // DESC". A custom sqlText gets the ORDER BY appended to its end.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MARK,TENDTIME,TENDTIMEID FROM H_TENDTIME" + orderBy : sqlText + orderBy;

                // The using block closes the reader even when mapping a row throws.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        Doctor.HTendtimeData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取符合条件的记录
        /// </summary>
        /// <param name="whereClause">expression of as the sql language where</param>
        /// <returns></returns>
        public EntityList<Doctor.HTendtimeData> Get(string whereClause)
        {
            // A null or empty whereClause adds no filter, which makes this the same as GetAll().
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 获取符合条件的记录
        /// </summary>
        /// <param name="whereClause">expression of as the sql language where</param>
        /// <param name="isOrderBy">是否按orderBy字段排序,true按orderBy排序,false按context</param>
        /// <param name="context">如果isOrderBy为true标识排序字段,false标识sql语句</param>
        /// <returns></returns>
        public EntityList<Doctor.HTendtimeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // This routes context the same way as GetAll(bool, string) and passes whereClause
            // through unchanged.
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
        /// 获取符合条件的记录
        /// </summary>
        /// <param name="whereClause">expression of as the sql language where</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns></returns>
        public EntityList<Doctor.HTendtimeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<Doctor.HTendtimeData> entityList = new EntityList<Doctor.HTendtimeData>();

                // The pieces are appended as WHERE first, then ORDER BY. With whereClause
                // "MARK='1'" and orderBy "TENDTIME", the default query becomes "SELECT
                // MARK,TENDTIME,TENDTIMEID FROM H_TENDTIME WHERE MARK='1' ORDER BY TENDTIME".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // A custom sqlText gets " WHERE ..." appended directly. When a whereClause is also
                // given, the text must end where a WHERE can follow and must not contain a WHERE
                // or ORDER BY of its own.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MARK,TENDTIME,TENDTIMEID FROM H_TENDTIME" + whereClause + orderBy
                                                        : sqlText + whereClause + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        Doctor.HTendtimeData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取符合条件的记录
        /// </summary>
        /// <param name="tendtimeid">主键值</param>
        /// <returns></returns>
        public Doctor.HTendtimeData GetByPrimaryKey(string tendtimeid)
        {
            // Passing null selects the default key query.
            return GetByPrimaryKey(tendtimeid, null);
        }

        /// <summary>
        /// 根据指定条件和sql语句获取记录
        /// </summary>
        /// <param name="tendtimeid">主键值</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns></returns>
        public Doctor.HTendtimeData GetByPrimaryKey(string tendtimeid, string sqlText)
        {
            try
            {
                Doctor.HTendtimeData entity = null;

                // The @TENDTIMEID parameter is supplied whether or not sqlText is replaced, so a
                // custom query can refer to it for the key.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MARK,TENDTIME,TENDTIMEID FROM H_TENDTIME WHERE TENDTIMEID=@TENDTIMEID"
                                                        : sqlText;

                QueryParameterCollection strParams = new QueryParameterCollection();
                strParams.Add("@TENDTIMEID", tendtimeid);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, strParams))
                {
                    // If the query returns several rows, each is mapped in turn and only the last
                    // one is kept.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                // Returns null when no row matched.
                return entity;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion Common Methods
    }
}
