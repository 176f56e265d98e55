/*
 * Reads and writes rows of T_OPERLEVEANDAUTIMICROBIAL, which holds four class flag columns for
 * each LEECHDOMDETAILNO, through an IDataAccess object supplied to the constructor. Write methods
 * bind entity properties to named parameters and run one non-query statement. Read methods build
 * SQL text, open a reader and turn each row into an OperleveandautimicrobialData through GetData.
 * Some reads join T_CODEX_DETAIL and T_CODEX to add name, spec, dosage type and SPELLNO columns,
 * which GetData copies only when they are present. GetInit adds rows for codex details not yet in
 * the table, and each method rethrows a failure as a LogonException that keeps the original as its
 * inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// OperleveandautimicrobialDAO:实体类OperleveandautimicrobialData的数据访问类
    /// </summary>
    public class OperleveandautimicrobialDAO
    {
        /// <summary>
        /// 数据操作对象
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="data">IDataAccess</param>
        public OperleveandautimicrobialDAO(IDataAccess data)
        {
            // Every query and command in this class runs through this one object, and the class
            // neither opens nor disposes it.
            this.data = data;
        }

        /// <summary>
        /// 将reader数据库当前行直接转换为实体类OperleveandautimicrobialData
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>OperleveandautimicrobialData</returns>
        private OperleveandautimicrobialData GetData(IDataReader reader)
        {
            // The two-argument overload is only reached through this call in this class, so its
            // delegate is always null here.
            return GetData(reader, null);
        }

        /// <summary>
        /// 将reader数据库当前行直接转换为实体类OperleveandautimicrobialData并调用委托方法
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <param name="action">委托方法</param>
        /// <returns>OperleveandautimicrobialData</returns>
        private OperleveandautimicrobialData GetData(IDataReader reader, Action<IDataReader, OperleveandautimicrobialData> action)
        {
            // Properties start at their defaults and are set only for non-null column values, so a
            // DBNull leaves a property untouched rather than writing an empty string.
            OperleveandautimicrobialData entity = new OperleveandautimicrobialData();
            #region 初始化Entity
            // Only the joined queries in GetAll and GetCodeDetail supply these four columns, and
            // the plain selects in Get and GetByPrimaryKey lack them, so each read is guarded by
            // HasColumn and skipped when the column is absent.
            if (DataRecordColumns.HasColumn(reader, "TRADENAME") && reader["TRADENAME"] != DBNull.Value)
            {
                entity.Tradname = reader["TRADENAME"].ToString();
            }
            if (DataRecordColumns.HasColumn(reader, "SPECS") && reader["SPECS"] != DBNull.Value)
            {
                entity.Specs = reader["SPECS"].ToString();
            }
            if (DataRecordColumns.HasColumn(reader, "DOSAGETYPE") && reader["DOSAGETYPE"] != DBNull.Value)
            {
                entity.DosageType = reader["DOSAGETYPE"].ToString();
            }
            if (DataRecordColumns.HasColumn(reader, "SPELLNO") && reader["SPELLNO"] != DBNull.Value)
            {
                entity.Spellno = reader["SPELLNO"].ToString();
            }
            // The four class flags and LEECHDOMDETAILNO are read without a column check, so any
            // custom query passed to GetAll, Get or GetByPrimaryKey must select all five or the
            // lookup by name fails.
            if (reader["FIRSTCLASS"] != DBNull.Value)
            {
                entity.Firstclass = reader["FIRSTCLASS"].ToString();
            }
            if (reader["FOURCLASS"] != DBNull.Value)
            {
                entity.Fourclass = reader["FOURCLASS"].ToString();
            }
            if (reader["LEECHDOMDETAILNO"] != DBNull.Value)
            {
                entity.Leechdomdetailno = reader["LEECHDOMDETAILNO"].ToString();
            }
            if (reader["SECODECLASS"] != DBNull.Value)
            {
                entity.Secodeclass = reader["SECODECLASS"].ToString();
            }
            if (reader["THREECLASS"] != DBNull.Value)
            {
                entity.Threeclass = reader["THREECLASS"].ToString();
            }
            #endregion

            //调用委托方法
            if (action != null)
            {
                // The hook runs after the standard columns are copied, so it can read further
                // columns or overwrite any value set above.
                action(reader, entity);
            }

            //初始化完成
            entity.AcceptChange();

            return entity;
        }

        /// <summary>
        /// 新增操作-运用实体OperleveandautimicrobialData中的数据当作新行添加到数据库中
        /// </summary>
        /// <param name="entity">OperleveandautimicrobialData</param>
        /// <returns>操作记录数</returns>
        public int Insert(OperleveandautimicrobialData entity)
        {
            try
            {
                // The column list and the parameter list line up one to one, so adding a column
                // means adding it in both places and adding it to the Add calls below.
                string sqlText = "INSERT INTO T_OPERLEVEANDAUTIMICROBIAL (EDITPEOPLE,EDITTIME,FIRSTCLASS,FOURCLASS,LEECHDOMDETAILNO,SECODECLASS,THREECLASS) VALUES (@EDITPEOPLE,@EDITTIME,@FIRSTCLASS,@FOURCLASS,@LEECHDOMDETAILNO,@SECODECLASS,@THREECLASS)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@EDITPEOPLE", entity.Editpeople);
                parameters.Add("@EDITTIME", entity.Edittime);
                parameters.Add("@FIRSTCLASS", entity.Firstclass);
                parameters.Add("@FOURCLASS", entity.Fourclass);
                parameters.Add("@LEECHDOMDETAILNO", entity.Leechdomdetailno);
                parameters.Add("@SECODECLASS", entity.Secodeclass);
                parameters.Add("@THREECLASS", entity.Threeclass);
                // Returns whatever count ExecuteNonQuery reports for the statement.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                // Only the message and the inner exception are carried over, so callers catch
                // LogonException rather than the provider's exception type.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新操作-运用实体OperleveandautimicrobialData中的数据更新数据库中的相应数据行
        /// </summary>
        /// <param name="entity">OperleveandautimicrobialData</param>
        /// <returns>操作记录数</returns>
        public int Update(OperleveandautimicrobialData entity)
        {
            try
            {
                // LEECHDOMDETAILNO is the row key and appears only in the WHERE clause, so an
                // update never changes it, and a key that matches no row updates nothing.
                string sqlText = "UPDATE T_OPERLEVEANDAUTIMICROBIAL SET EDITPEOPLE=@EDITPEOPLE,EDITTIME=@EDITTIME,FIRSTCLASS=@FIRSTCLASS,FOURCLASS=@FOURCLASS,SECODECLASS=@SECODECLASS,THREECLASS=@THREECLASS WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@EDITPEOPLE", entity.Editpeople);
                parameters.Add("@EDITTIME", entity.Edittime);
                parameters.Add("@FIRSTCLASS", entity.Firstclass);
                parameters.Add("@FOURCLASS", entity.Fourclass);
                parameters.Add("@SECODECLASS", entity.Secodeclass);
                parameters.Add("@THREECLASS", entity.Threeclass);
                parameters.Add("@LEECHDOMDETAILNO", entity.Leechdomdetailno);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除操作-根据指定的主键值删除数据库中的相应数据行
        /// </summary>
        /// <param name="leechdomdetailno">主键</param>
        /// <returns>操作记录数</returns>
        public int Delete(string leechdomdetailno)
        {
            try
            {
                // Only this table is touched, and the T_CODEX_DETAIL row with the same key stays
                // in place.
                string sqlText = "DELETE FROM T_OPERLEVEANDAUTIMICROBIAL WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@LEECHDOMDETAILNO", leechdomdetailno);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询操作-取得OperleveandautimicrobialData表的所有记录
        /// </summary>
        /// <returns>EntityList(OperleveandautimicrobialData)</returns>
        public EntityList<OperleveandautimicrobialData> GetAll()
        {
            // Uses the default joined query, sorted by LEECHDOMDETAILNO.
            return GetAll("LEECHDOMDETAILNO", null);
        }

        /// <summary>
        /// 查询操作-取得OperleveandautimicrobialData表的所有记录
        /// </summary>
        /// <param name="isOrderBy">如果以此参数值为true则按照参数context进行排序
        /// 如果以此参数值为false则按照参数context进行自由方式查询</param>
        /// <param name="context">排序或自由方式查询文本</param>
        /// <returns>EntityList(OperleveandautimicrobialData)</returns>
        public EntityList<OperleveandautimicrobialData> GetAll(bool isOrderBy, string context)
        {
            // context is either a sort expression or a full query text, never both, and the other
            // argument is passed as null so its default applies.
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
        /// 查询操作-取得OperleveandautimicrobialData表的所有记录
        /// </summary>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns>EntityList(OperleveandautimicrobialData)</returns>
        public EntityList<OperleveandautimicrobialData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                DataTable table = new DataTable();
                EntityList<OperleveandautimicrobialData> list = new EntityList<OperleveandautimicrobialData>();
                // ORDER BY is appended only when orderBy has text. For example, orderBy
                // "TRADENAME" with a null sqlText yields the default join followed by " ORDER BY
                // TRADENAME".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The default is an inner join, so a detail row appears only when it has a row in
                // this table and its LEECHDOMNO has a T_CODEX row. A caller's sqlText is used as
                // given with the orderBy fragment appended, so it must not already end in an ORDER
                // BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? "select A.LEECHDOMDETAILNO,A.TRADENAME,A.SPECS,C.DOSAGETYPE,A.SPELLNO,B.FIRSTCLASS,B.SECODEClASS,B.THREECLASS,B.FOURCLASS  FROM T_CODEX_DETAIL A ,T_OPERLEVEANDAUTIMICROBIAL B,T_CODEX C  WHERE  A.LEECHDOMDETAILNO=B.LEECHDOMDETAILNO AND C.LEECHDOMNO=A.LEECHDOMNO " + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // Each row becomes a new entity, and the list keeps the reader's order.
                        OperleveandautimicrobialData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询操作-取得OperleveandautimicrobialData表的符合查询条件的记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>EntityList(OperleveandautimicrobialData)</returns>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause)
        {
            // No join is used here, so the name, spec, dosage type and SPELLNO properties stay
            // unset.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 查询操作-取得OperleveandautimicrobialData表的所有记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">如果以此参数值为true则按照参数context进行排序
        /// 如果以此参数值为false则按照参数context进行自由方式查询</param>
        /// <param name="context">排序或自由方式查询文本</param>
        /// <returns>EntityList(OperleveandautimicrobialData)</returns>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll: context goes either to orderBy or to sqlText, and the other
            // gets null.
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
        /// 查询操作-取得OperleveandautimicrobialData表的符合查询条件的记录
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns>EntityList(OperleveandautimicrobialData)</returns>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<OperleveandautimicrobialData> list = new EntityList<OperleveandautimicrobialData>();
                // Both fragments are pasted into the SQL text, so string values in them need their
                // own quotes. For example, whereClause "FIRSTCLASS='1'" with orderBy
                // "LEECHDOMDETAILNO" gives "...FROM T_OPERLEVEANDAUTIMICROBIAL WHERE
                // FIRSTCLASS='1' ORDER BY LEECHDOMDETAILNO".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText gets the WHERE and ORDER BY fragments appended after it, so
                // it should end where a WHERE clause may begin.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT EDITPEOPLE,EDITTIME,FIRSTCLASS,FOURCLASS,LEECHDOMDETAILNO,SECODECLASS,THREECLASS FROM T_OPERLEVEANDAUTIMICROBIAL" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        OperleveandautimicrobialData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询操作-取得OperleveandautimicrobialData表唯一符合逐渐条件的记录
        /// </summary>
        /// <param name="leechdomdetailno">主键</param>
        /// <returns>OperleveandautimicrobialData</returns>
        public OperleveandautimicrobialData GetByPrimaryKey(string leechdomdetailno)
        {
            // Uses the default single-table select, so the joined name and spec fields stay unset.
            return GetByPrimaryKey(leechdomdetailno, null);
        }

        /// <summary>
        /// 查询操作-取得OperleveandautimicrobialData表唯一符合逐渐条件的记录
        /// </summary>
        /// <param name="leechdomdetailno">主键</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns>OperleveandautimicrobialData</returns>
        public OperleveandautimicrobialData GetByPrimaryKey(string leechdomdetailno, string sqlText)
        {
            try
            {
                OperleveandautimicrobialData entity = null;
                // A caller's sqlText replaces the whole query but still receives the
                // @LEECHDOMDETAILNO parameter, so it is expected to filter on that name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT EDITPEOPLE,EDITTIME,FIRSTCLASS,FOURCLASS,LEECHDOMDETAILNO,SECODECLASS,THREECLASS FROM T_OPERLEVEANDAUTIMICROBIAL WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@LEECHDOMDETAILNO", leechdomdetailno);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Every row is read and the last one wins. With no matching row, entity stays
                    // null and null is returned.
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
        /// Takes no input and returns nothing, so a caller learns of a failure only through the
        /// LogonException.
        /// </summary>
        public void GetInit()
        {
            try
            {

                // Adds one row for each T_CODEX_DETAIL entry whose ANTIBACTERIALLEVEL is not
                // '非抗菌素' and that has no row here yet, with all four flags set to '0', the current
                // timestamp and an empty EDITPEOPLE. The insert has no column list, so values land
                // by position, and the table's column order must be LEECHDOMDETAILNO, FIRSTCLASS,
                // SECODECLASS, THREECLASS, FOURCLASS, EDITTIME, EDITPEOPLE. Because of the NOT
                // EXISTS test, running it again adds only details that have appeared since.
                string sqlText = "insert into T_OPERLEVEANDAUTIMICROBIAL select LEECHDOMDETAILNO,'0' as FIRSTCLASS,'0' as SECODEClASS,'0' as THREECLASS,'0' as FOURCLASS,current timestamp as EDITTIME,'' as EDITPEOPLE  from T_CODEX_DETAIL where not exists (select LEECHDOMDETAILNO from T_OPERLEVEANDAUTIMICROBIAL where T_OPERLEVEANDAUTIMICROBIAL.LEECHDOMDETAILNO = T_CODEX_DETAIL.LEECHDOMDETAILNO) and T_CODEX_DETAIL.ANTIBACTERIALLEVEL<>'非抗菌素'";
                // The inserted row count is discarded.
                data.ExecuteNonQuery(sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the joined drug rows, excluding '非抗菌素' details, filtered by a SPELLNO prefix and
        /// by a category label taken from combox.
        /// </summary>
        public EntityList<OperleveandautimicrobialData> GetCodeDetail(string text, string combox)
        {
            string sqlText = "";
            try
            {

                QueryParameterCollection parameters = new QueryParameterCollection();
                EntityList<OperleveandautimicrobialData> list = new EntityList<OperleveandautimicrobialData>();

                // combox is trimmed and compared against five fixed labels, and 全部 applies no
                // class filter. A null combox throws here and comes back as a LogonException. A
                // label that matches none of the five leaves sqlText empty, and that empty text is
                // what gets executed.
                if (combox.Trim().Equals("全部"))
                {
                    sqlText = "select A.LEECHDOMDETAILNO,A.TRADENAME,A.SPECS,C.DOSAGETYPE,A.SPELLNO,B.FIRSTCLASS,B.SECODEClASS,B.THREECLASS,B.FOURCLASS  FROM T_CODEX_DETAIL A ,T_OPERLEVEANDAUTIMICROBIAL B,T_CODEX C  WHERE  A.LEECHDOMDETAILNO=B.LEECHDOMDETAILNO  AND A.ANTIBACTERIALLEVEL<>'非抗菌素' AND C.LEECHDOMNO=A.LEECHDOMNO AND A.SPELLNO LIKE @text ORDER BY LEECHDOMDETAILNO";
                    // Only this branch rewrites an empty text, and a null text throws here. In the
                    // other branches an empty or null text still becomes "%" through the suffix
                    // below, so an empty prefix matches every SPELLNO under all five labels.
                    if (text.Equals(""))
                    {
                        text = "%";

                    }
                }
                else if (combox.Trim().Equals("一类"))
                {
                    // Each category label filters on its own flag column equal to '1': 一类 on
                    // FIRSTCLASS, 二类 on SECODEClASS, 三类 on THREECLASS and 四类 on FOURCLASS.
                    sqlText = "select A.LEECHDOMDETAILNO,A.TRADENAME,A.SPECS,C.DOSAGETYPE,A.SPELLNO,B.FIRSTCLASS,B.SECODEClASS,B.THREECLASS,B.FOURCLASS  FROM T_CODEX_DETAIL A ,T_OPERLEVEANDAUTIMICROBIAL B,T_CODEX C  WHERE  A.LEECHDOMDETAILNO=B.LEECHDOMDETAILNO  AND A.ANTIBACTERIALLEVEL<>'非抗菌素' AND C.LEECHDOMNO=A.LEECHDOMNO AND A.SPELLNO LIKE @text AND B.FIRSTCLASS='1'  ORDER BY LEECHDOMDETAILNO";

                }
                else if (combox.Trim().Equals("二类"))
                {
                    sqlText = "select A.LEECHDOMDETAILNO,A.TRADENAME,A.SPECS,C.DOSAGETYPE,A.SPELLNO,B.FIRSTCLASS,B.SECODEClASS,B.THREECLASS,B.FOURCLASS  FROM T_CODEX_DETAIL A ,T_OPERLEVEANDAUTIMICROBIAL B,T_CODEX C  WHERE  A.LEECHDOMDETAILNO=B.LEECHDOMDETAILNO AND A.ANTIBACTERIALLEVEL<>'非抗菌素' AND C.LEECHDOMNO=A.LEECHDOMNO AND A.SPELLNO LIKE @text AND B.SECODEClASS='1' ORDER BY LEECHDOMDETAILNO";
                }
                else if (combox.Trim().Equals("三类"))
                {
                    sqlText = "select A.LEECHDOMDETAILNO,A.TRADENAME,A.SPECS,C.DOSAGETYPE,A.SPELLNO,B.FIRSTCLASS,B.SECODEClASS,B.THREECLASS,B.FOURCLASS  FROM T_CODEX_DETAIL A ,T_OPERLEVEANDAUTIMICROBIAL B,T_CODEX C  WHERE  A.LEECHDOMDETAILNO=B.LEECHDOMDETAILNO  AND A.ANTIBACTERIALLEVEL<>'非抗菌素' AND C.LEECHDOMNO=A.LEECHDOMNO AND A.SPELLNO LIKE @text AND B.THREECLASS='1'  ORDER BY LEECHDOMDETAILNO";

                }
                else if (combox.Trim().Equals("四类"))
                {
                    sqlText = "select A.LEECHDOMDETAILNO,A.TRADENAME,A.SPECS,C.DOSAGETYPE,A.SPELLNO,B.FIRSTCLASS,B.SECODEClASS,B.THREECLASS,B.FOURCLASS  FROM T_CODEX_DETAIL A ,T_OPERLEVEANDAUTIMICROBIAL B,T_CODEX C  WHERE  A.LEECHDOMDETAILNO=B.LEECHDOMDETAILNO  AND A.ANTIBACTERIALLEVEL<>'非抗菌素' AND C.LEECHDOMNO=A.LEECHDOMNO AND A.SPELLNO LIKE @text AND  B.FOURCLASS='1' ORDER BY LEECHDOMDETAILNO";

                }
                // text is treated as a prefix. For example, text "ab" with label 二类 binds "ab%"
                // and returns details whose SPELLNO starts with "ab" and whose SECODEClASS is '1',
                // ordered by LEECHDOMDETAILNO. Wildcard characters typed into text pass straight
                // into the pattern.
                parameters.Add("@text", text + "%");
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        // The joined select supplies all four guarded columns, so these entities
                        // carry name, spec, dosage type and SPELLNO.
                        OperleveandautimicrobialData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
