/*
 * Reads and writes certificate records in the T_USERCERT_INFO table through an injected
 * IDataAccess, and maps each row to a TUsercertInfoData entity. The query methods either build SQL
 * or take it from the caller, run it through ExecuteReader, and pass every row to GetData, which
 * fills the entity and then calls AcceptChange on it. Writes use @-named parameters. Update finds
 * rows by CODENO, while Delete and GetByPrimaryKey use CERTSN. Every failure, whether in SQL or in
 * mapping, is rethrown as a LogonException that keeps the original message and inner exception.
 */
namespace EntityDAO.His.ErpPad
{
    using System;
    using System.Data;
    using SystemFramework.NewCommon;
    using EntityData.His.ErpPad;
    using Sylatro.Data;
    using Sylatro.Framework;
    using Sylatro.ExceptionManagement;

    /// <summary>
    /// T_USERCERT_INFO
    /// </summary>
    public class TUsercertInfoDAO
    {
        /// <summary>
        /// Set once by the constructor and used by every method for reads, writes and CLOB access.
        /// </summary>
        IDataAccess data;
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="data"></param>
        public TUsercertInfoDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 获取实体对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private TUsercertInfoData GetData(IDataReader reader)
        {
            // Shortcut used by GetAll, Get and GetByPrimaryKey: it maps the row with no extra
            // per-row step.
            return GetData(reader, null);
        }

        /// <summary>
        /// 获取实体对象
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        private TUsercertInfoData GetData(IDataReader reader, Action<IDataReader, TUsercertInfoData> action)
        {
            TUsercertInfoData entity = new TUsercertInfoData();
            // CAPIC and CERTINFO are read through GetClob by position, not by name. Any query
            // given to this mapper must therefore return CAPIC as column 0 and CERTINFO as column
            // 2, as the built-in SELECT list does (CAPIC, CERTID, CERTINFO, ...). The other
            // columns are found by name, in any order.
            entity.Capic = data.GetClob(reader, 0);
            // Each nullable column is copied only when it is not DBNull, so a NULL leaves that
            // property at its default. For example, a NULL STATUS never reaches Convert.ToInt32.
            if (reader["CERTID"] != DBNull.Value)
            {
                entity.Certid = reader["CERTID"].ToString();
            }
            entity.Certinfo = data.GetClob(reader, 2);
            if (reader["CERTSN"] != DBNull.Value)
            {
                entity.Certsn = reader["CERTSN"].ToString();
            }
            if (reader["CODENO"] != DBNull.Value)
            {
                entity.Codeno = reader["CODENO"].ToString();
            }
            if (reader["REGISTTIME"] != DBNull.Value)
            {
                entity.Registtime = Convert.ToDateTime(reader["REGISTTIME"]);
            }
            if (reader["REGOPERATORID"] != DBNull.Value)
            {
                entity.Regoperatorid = reader["REGOPERATORID"].ToString();
            }
            if (reader["STATUS"] != DBNull.Value)
            {
                entity.Status = Convert.ToInt32(reader["STATUS"]);
            }
            // The optional callback runs after the standard columns and before AcceptChange. It
            // can read extra columns or override values, and its assignments are made before
            // AcceptChange is called.
            if (action != null)
            {
                action(reader, entity);
            }

            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 增加方法
        /// </summary>
        /// <param name="entity">实体对象</param>
        public int Insert(TUsercertInfoData entity)
        {
            try
            {
                // All eight columns are written, including both CLOB columns. The result is the
                // affected-row count from ExecuteNonQuery.
                string sql = @"INSERT INTO T_USERCERT_INFO (CAPIC,CERTID,CERTINFO,CERTSN,CODENO,REGISTTIME,REGOPERATORID,STATUS) VALUES (@CAPIC,@CERTID,@CERTINFO,@CERTSN,@CODENO,@REGISTTIME,@REGOPERATORID,@STATUS)";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CAPIC", entity.Capic);
                parms.Add("@CERTID", entity.Certid);
                parms.Add("@CERTINFO", entity.Certinfo);
                parms.Add("@CERTSN", entity.Certsn);
                parms.Add("@CODENO", entity.Codeno);
                parms.Add("@REGISTTIME", entity.Registtime);
                parms.Add("@REGOPERATORID", entity.Regoperatorid);
                parms.Add("@STATUS", entity.Status);
                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception e)
            {
                // The original exception is kept as InnerException, so the database error is still
                // available to callers of the LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="entity">实体对象</param>
        public int Update(TUsercertInfoData entity)
        {
            try
            {
                // Rows are matched by CODENO, not CERTSN, and REGISTTIME and REGOPERATORID are not
                // in the SET list, so registration data stays as it was inserted. If several
                // certificates share a CODENO, all of them get these values and the returned count
                // is greater than one.
                string sql = "UPDATE T_USERCERT_INFO SET CAPIC=@CAPIC,CERTID=@CERTID,CERTINFO=@CERTINFO,STATUS=@STATUS,CERTSN=@CERTSN" +
                             "  WHERE CODENO=@CODENO";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CAPIC", entity.Capic);
                parms.Add("@CERTID", entity.Certid);
                parms.Add("@CERTINFO", entity.Certinfo);
                parms.Add("@STATUS", entity.Status);
                parms.Add("@CERTSN", entity.Certsn);
                parms.Add("@CODENO", entity.Codeno);
                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="certsn">证书序列号</param>
        public int Delete(string certsn)
        {
            try
            {
                // Returns 0 when no row has that serial number; that case raises no exception.
                string sql = "DELETE FROM T_USERCERT_INFO WHERE CERTSN=@CERTSN";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CERTSN", certsn);
                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取全部对象
        /// </summary>
        public EntityList<TUsercertInfoData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取全部对象
        /// </summary>
        public EntityList<TUsercertInfoData> GetAll(bool isOrderBy, string context)
        {
            // The bool decides how context is used: true treats it as the ORDER BY expression,
            // false as a replacement SELECT. For example, GetAll(true, "REGISTTIME DESC") runs the
            // default SELECT with " ORDER BY REGISTTIME DESC" appended.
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
        /// 获取全部对象
        /// </summary>
        public EntityList<TUsercertInfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TUsercertInfoData> datas = new EntityList<TUsercertInfoData>();
                // Null or empty arguments fall back to no ORDER BY and to the default SELECT of
                // all eight columns. A caller-supplied sqlText gets only the ORDER BY appended,
                // and it must keep the column positions that GetData relies on.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CAPIC,CERTID,CERTINFO,CERTSN,CODENO,REGISTTIME,REGOPERATORID,STATUS FROM T_USERCERT_INFO" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even when mapping a row throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TUsercertInfoData entity = GetData(reader);
                        datas.Add(entity);
                    }
                }
                return datas;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照指定条件获取对象集
        /// </summary>
        /// <param name="whereClause">条件语句,不需要WHERE</param>
        public EntityList<TUsercertInfoData> Get(string whereClause)
        {
            return Get(whereClause, (string)null, (string)null);
        }

        /// <summary>
        /// 按照指定条件获取对象集
        /// </summary>
        /// <param name="whereClause">条件语句,不需要WHERE</param>
        public EntityList<TUsercertInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same switch as GetAll(bool, string): context becomes the ORDER BY when isOrderBy is
            // true; otherwise it is the base SELECT that the WHERE clause is appended to.
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null);
            }
            else
            {
                return Get(whereClause, (string)null, context);
            }
        }
        /// <summary>
        /// 按照指定条件获取对象集
        /// </summary>
        /// <param name="whereClause">条件语句,不需要WHERE</param>
        public EntityList<TUsercertInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TUsercertInfoData> datas = new EntityList<TUsercertInfoData>();
                // The WHERE keyword is added here, so whereClause must not start with it, and its
                // text is placed into the SQL as it stands. With a custom sqlText, the WHERE is
                // appended after that text. For example, Get("STATUS=1", "CERTSN", null) runs the
                // default SELECT followed by " WHERE STATUS=1 ORDER BY CERTSN".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CAPIC,CERTID,CERTINFO,CERTSN,CODENO,REGISTTIME,REGOPERATORID,STATUS FROM T_USERCERT_INFO" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TUsercertInfoData entity = GetData(reader);
                        datas.Add(entity);
                    }
                }
                return datas;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照主键获取实体
        /// </summary>
        public TUsercertInfoData GetByPrimaryKey(string certsn)
        {
            return GetByPrimaryKey(certsn, null);
        }
        /// <summary>
        /// 按照主键获取实体
        /// </summary>
        public TUsercertInfoData GetByPrimaryKey(string certsn, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers get null for an unknown serial
                // number.
                TUsercertInfoData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CAPIC,CERTID,CERTINFO,CERTSN,CODENO,REGISTTIME,REGOPERATORID,STATUS FROM T_USERCERT_INFO" +
                          " WHERE CERTSN=@CERTSN" : sqlText;
                QueryParameterCollection parms = new QueryParameterCollection();
                // @CERTSN is bound even when a replacement sqlText is given, so that text receives
                // the serial number as its parameter.
                parms.Add("@CERTSN", certsn);
                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // Each matching row overwrites entity, so if the query returns several rows,
                    // the last one read is returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询证书信息和操作人信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetCertInfo()
        {
            try
            {
                string strSQL = "";
                DataSet dsCertInfo = new DataSet();

                // T_OPERATOR is joined twice. Alias B, joined through REGOPERATORID, supplies the
                // registering operator's name as REGNAME; alias C, joined through CODENO, supplies
                // OPERATORNAME. The LEFT JOINs keep certificates that have no matching operator,
                // with those names NULL, and a certificate appears once for each operator that
                // shares its CODENO.
                strSQL = @" SELECT A.*,B.OPERATORNAME REGNAME,C.OPERATORNAME  FROM T_USERCERT_INFO A LEFT JOIN T_OPERATOR B ON A.REGOPERATORID=B.OPERATORID " +
                        @" LEFT JOIN T_OPERATOR C ON A.CODENO=C.CODENO ";
                // The results are loaded into a table named T_USERCERT_INFO in the new DataSet,
                // holding every column of A plus the two name columns.
                data.ExecuteDataset(strSQL, dsCertInfo, "T_USERCERT_INFO");
                return dsCertInfo;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
