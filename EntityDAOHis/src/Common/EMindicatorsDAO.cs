/*
 * Maps rows of the EM_INDICATORS table to EMindicatotsData entities and back, through an injected
 * IDataAccess. Insert, Update and Delete each build a parameterized statement and return the
 * affected-row count from ExecuteNonQuery. The query methods build or accept a SELECT, read it
 * with ExecuteReader and turn each row into an entity through the shared GetData mapper. The
 * overloads taking a bool only route one string into either the ORDER BY slot or the full-SQL slot
 * of the string-pair overload. Every public method rethrows any failure as a LogonException that
 * keeps the original exception as its inner exception.
 */
using System;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;


namespace EntityDAO.His.Common
{
    /// <summary>
    /// EM_INDICATORS 指标数据访问
    /// </summary>
    public class EMindicatorsDAO
    {
        /// <summary>
        /// Set only by the constructor and used by every public method, so a null passed in fails
        /// on the first call.
        /// </summary>
        private IDataAccess data = null;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">IDataAccess data对象</param>
        public EMindicatorsDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region Get Data Method
        /// <summary>
        /// 获取数据 方法
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private EMindicatotsData GetData(IDataReader reader)
        {
            // Plain mapping with no extra per-row step; every query method in this class uses this
            // overload.
            return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row. The caller must already have called
        /// Read, and the row must expose all nine EM_INDICATORS column names, or the name lookup
        /// fails. The optional callback can copy further columns onto the entity.
        /// </summary>
        private EMindicatotsData GetData(IDataReader reader, Action<IDataReader, EMindicatotsData> action)
        {
            EMindicatotsData data = new EMindicatotsData();
            // Columns holding DBNull are skipped, so the matching property keeps the value the new
            // entity starts with; a non-null value of any type is stored as its ToString text.
            if (reader["INDICATORSID"] != DBNull.Value)
            {
                data.Indicatorsid = reader["INDICATORSID"].ToString();
            }
            if (reader["INDICATORSTYPEID"] != DBNull.Value)
            {
                data.Indicatorstypeid = reader["INDICATORSTYPEID"].ToString();
            }
            if (reader["INDICATORSCLASS"] != DBNull.Value)
            {
                data.Indicatorsclass = reader["INDICATORSCLASS"].ToString();
            }
            if (reader["INDICATORSCLASS1"] != DBNull.Value)
            {
                data.Indicatorsclass1 = reader["INDICATORSCLASS1"].ToString();
            }
            if (reader["INDICATORSNAME"] != DBNull.Value)
            {
                data.Indicatorsname = reader["INDICATORSNAME"].ToString();
            }
            if (reader["CUSTOMCODE"] != DBNull.Value)
            {
                data.Customcode = reader["CUSTOMCODE"].ToString();
            }
            if (reader["ICD"] != DBNull.Value)
            {
                data.Icd = reader["ICD"].ToString();
            }
            if (reader["CALCULATIONMODE"] != DBNull.Value)
            {
                data.Calculationmode = reader["CALCULATIONMODE"].ToString();
            }
            if (reader["MEMO"] != DBNull.Value)
            {
                data.Memo = reader["MEMO"].ToString();
            }

            // The callback runs after the standard columns are copied, so it can read or overwrite
            // them.
            if (action != null)
            {
                action(reader, data);
            }

            // AcceptChange runs last, so any values set by the callback are already in place when
            // it is called.
            data.AcceptChange();
            return data;
        }

        #endregion

        #region Insert data Method
        /// <summary>
        /// 插入当前实体数据
        /// </summary>
        /// <param name="entity">实体数据</param>
        /// <returns>是否执行成功</returns>
        public int Insert(EMindicatotsData entity)
        {
            // All nine columns are written, including INDICATORSID, so the caller must supply the
            // key. The result is the count ExecuteNonQuery reports, which is 1 for this single-row
            // insert when it succeeds.
            try
            {
                string sql;
                QueryParameterCollection parameters;
                sql = "INSERT INTO EM_INDICATORS "
                   + "(INDICATORSID,INDICATORSTYPEID,INDICATORSCLASS,INDICATORSCLASS1,INDICATORSNAME,CUSTOMCODE,"
                   + "ICD,CALCULATIONMODE,MEMO) "
                   + "VALUES "
                   + "(@INDICATORSID,@INDICATORSTYPEID,@INDICATORSCLASS,@INDICATORSCLASS1,@INDICATORSNAME,@CUSTOMCODE,"
                   + "@ICD,@CALCULATIONMODE,@MEMO)";
                parameters = new QueryParameterCollection();
                parameters.Add("@INDICATORSID", entity.Indicatorsid);
                parameters.Add("@INDICATORSTYPEID", entity.Indicatorstypeid);
                parameters.Add("@INDICATORSCLASS", entity.Indicatorsclass);
                parameters.Add("@INDICATORSCLASS1", entity.Indicatorsclass1);
                parameters.Add("@INDICATORSNAME", entity.Indicatorsname);
                parameters.Add("@CUSTOMCODE", entity.Customcode);
                parameters.Add("@ICD", entity.Icd);
                parameters.Add("@CALCULATIONMODE", entity.Calculationmode);
                parameters.Add("@MEMO", entity.Memo);

                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                // The message is copied and the original is kept as the inner exception, so
                // callers catch LogonException for any database error from this class.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Update data Method
        /// <summary>
        /// 更新数据 方法
        /// </summary>
        /// <param name="entity">实体数据</param>
        /// <returns>是否成功</returns>
        public int Update(EMindicatotsData entity)
        {
            try
            {
                string sql;
                QueryParameterCollection parameters;
                // Every non-key column is overwritten from the entity, not only the changed ones.
                // The key is never updated, and a return of 0 means no row had this INDICATORSID.
                sql = "UPDATE EM_INDICATORS SET INDICATORSTYPEID=@INDICATORSTYPEID,INDICATORSCLASS=@INDICATORSCLASS,INDICATORSCLASS1=@INDICATORSCLASS1,"
                    + "INDICATORSNAME=@INDICATORSNAME,CUSTOMCODE=@CUSTOMCODE,ICD=@ICD,"
                    + "CALCULATIONMODE=@CALCULATIONMODE,MEMO=@MEMO "
                    + "WHERE INDICATORSID=@INDICATORSID";
                parameters = new QueryParameterCollection();
                parameters.Add("@INDICATORSTYPEID", entity.Indicatorstypeid);
                parameters.Add("@INDICATORSCLASS", entity.Indicatorsclass);
                parameters.Add("@INDICATORSCLASS1", entity.Indicatorsclass1);
                parameters.Add("@INDICATORSNAME", entity.Indicatorsname);
                parameters.Add("@CUSTOMCODE", entity.Customcode);
                parameters.Add("@ICD", entity.Icd);
                parameters.Add("@CALCULATIONMODE", entity.Calculationmode);
                parameters.Add("@MEMO", entity.Memo);
                // The key parameter is added last, in the order its placeholder appears in the
                // statement.
                parameters.Add("@INDICATORSID", entity.Indicatorsid);
                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Delete data Method
        /// <summary>
        /// 删除数据 方法
        /// </summary>
        /// <param name="indicatorsid">Indicatorsid</param>
        /// <returns>是否成功</returns>
        public int Delete(string indicatorsid)
        {
            try
            {
                string sql;
                QueryParameterCollection parameters;
                // Returns 0 without error when no row has this key.
                sql = "DELETE FROM EM_INDICATORS WHERE INDICATORSID=@INDICATORSID";
                parameters = new QueryParameterCollection();
                parameters.Add("@INDICATORSID", indicatorsid);
                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Get All Method
        /// <summary>
        /// 查询数据库中实体集所有数据 方法
        /// </summary>
        /// <returns>实体数据集</returns>
        public EntityList<EMindicatotsData> GetAll()
        {
            // Null for both arguments selects the string-pair overload, which reads the whole
            // table with no ordering.
            return GetAll(null, null);
        }

        /// <summary>
        /// 查询数据库中实体集所有数据 方法
        /// </summary>
        /// <returns>实体数据集</returns>
        /// <param name="isOrderBy">true 只需要Oder By语句，false 只需要语句查询 </param>
        /// <param name="context">sql语句 或者order by 语句</param>
        /// <returns></returns>
        public EntityList<EMindicatotsData> GetAll(bool isOrderBy, string context)
        {
            // Example: GetAll(true, "INDICATORSNAME") becomes GetAll("INDICATORSNAME", null).
            // GetAll(false, text) runs the text as the whole query, with no ORDER BY added.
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
        /// 查询数据库中实体集所有数据 方法
        /// </summary>
        /// <param name="orderBy">排序方式</param>
        /// <param name="sqlText">sql语句 需要代where条件或者order by 排序</param>
        /// <returns></returns>
        public EntityList<EMindicatotsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EMindicatotsData> entityList = new EntityList<EMindicatotsData>();
                // A null or empty orderBy adds nothing. Any other value is appended after ORDER BY
                // exactly as given, so it must be a valid sort list.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With no sqlText, the fixed nine-column SELECT is used; a supplied sqlText
                // becomes the whole query, with only the ORDER BY suffix appended. Example:
                // orderBy "CUSTOMCODE" and no sqlText give "SELECT ... FROM EM_INDICATORS ORDER BY
                // CUSTOMCODE".
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT " + "INDICATORSID,INDICATORSTYPEID,INDICATORSCLASS,INDICATORSCLASS1,INDICATORSNAME,CUSTOMCODE,"
                    + "ICD,CALCULATIONMODE,MEMO "
                    + "FROM EM_INDICATORS" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even if mapping a row throws; rows become
                // entities in read order.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EMindicatotsData entity = new EMindicatotsData();
                        entity = GetData(reader);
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

        #region Get data Method
        /// <summary>
        /// 以实体的方式执行sql语句
        /// </summary>
        /// <param name="whereClause">Where条件</param>
        /// <returns>实体数据集</returns>
        public EntityList<EMindicatotsData> Get(string whereClause)
        {
            // Filters the fixed SELECT by whereClause, with no ordering.
            return Get(whereClause, null, null);
        }

        /// <summary>
        ///  以实体的方式执行sql语句
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="isOrderBy">true orderBy ；false sqlText</param>
        /// <param name="context">order by 内容 或者 完整的sql语句</param>
        /// <returns>实体数据集</returns>
        public EntityList<EMindicatotsData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string), with whereClause passed through unchanged in
            // both branches.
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
        ///  以实体的方式执行sql语句
        /// </summary>
        /// <param name="whereClause">where 条件 不包含where</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">完整的sql语句(sqlText,为null时构造sql,不使用sql)</param>
        /// <returns>实体数据集</returns>
        public EntityList<EMindicatotsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EMindicatotsData> entityList = new EntityList<EMindicatotsData>();
                // whereClause is given without the WHERE keyword. Example: "ICD='A01'" becomes "
                // WHERE ICD='A01'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // WHERE and then ORDER BY are appended to either the fixed SELECT or a supplied
                // sqlText. A supplied sqlText must therefore not already contain its own WHERE
                // when whereClause is also passed. Example: whereClause "ICD='A01'" and orderBy
                // "INDICATORSNAME" give "SELECT ... FROM EM_INDICATORS WHERE ICD='A01' ORDER BY
                // INDICATORSNAME".
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT " + "INDICATORSID,INDICATORSTYPEID,INDICATORSCLASS,INDICATORSCLASS1,INDICATORSNAME,CUSTOMCODE,"
                    + "ICD,CALCULATIONMODE,MEMO "
                    + "FROM EM_INDICATORS" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EMindicatotsData entity = GetData(reader);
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

        #region Get by primaryKeys Method
        /// <summary>
        /// 通过主键获取数据 方法
        /// </summary>
        /// <param name="indicatorsid">indicatorsid</param>
        /// <returns>实体数据</returns>
        public EMindicatotsData GetByPrimaryKey(string indicatorsid)
        {

            // string.Empty selects the built-in single-key SELECT in the overload below.
            return GetByPrimaryKey(indicatorsid, string.Empty);
        }

        /// <summary>
        /// 通过主键获取数据 方法
        /// </summary>
        /// <param name="indicatorsid">indicatorsid</param>
        /// <param name="sqlText">sql语句</param>
        /// <returns>实体数据</returns>
        public EMindicatotsData GetByPrimaryKey(string indicatorsid, string sqlText)
        {
            try
            {
                // Stays null when no row matches, which is how callers learn that the key is
                // absent.
                EMindicatotsData entity = null;
                // A supplied sqlText replaces the whole query but still receives the @INDICATORSID
                // parameter, so it may refer to that placeholder.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT " + "INDICATORSID,INDICATORSTYPEID,INDICATORSCLASS,INDICATORSCLASS1,INDICATORSNAME,CUSTOMCODE,"
                    + "ICD,CALCULATIONMODE,MEMO "
                    + "FROM EM_INDICATORS WHERE INDICATORSID=@INDICATORSID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INDICATORSID", indicatorsid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If the query returns several rows, each is mapped and the last one read is
                    // returned.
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
