/*
 * Maps rows of the C_LABORATORYREPORT table to CLaboratoryreportData entities and writes entities
 * back, all through the IDataAccess handed to the constructor. Every query that uses a reader
 * sends each row through GetData. GetData copies the non-null columns onto a new entity, lets an
 * optional callback fill in extra joined columns, and then calls AcceptChange. Insert, Update and
 * Delete run parameterised statements keyed on ID. The Get and GetAll families build their SELECT
 * text from optional where, order-by and replacement SQL strings, while two lookups return raw
 * DataSets instead. Most methods rewrap any failure as LogonException, keeping the original as the
 * inner exception; UpdateRegisterID rethrows the caught exception unwrapped.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;


namespace EntityDAO.His.ClinicDoctor
{
    /// <summary>
    /// The only state is the data-access object, and each method creates and disposes its own
    /// reader or parameter collection for that call.
    /// </summary>
    public class CLaboratoryreportDAO
    {

        /// <summary>
        /// Assigned only in the constructor and read by every query method below.
        /// </summary>
        IDataAccess data;

        /// <summary>
        /// No null check is made here, so a null argument surfaces only when a query method
        /// dereferences it, where the catch block wraps it like any other failure.
        /// </summary>
        public CLaboratoryreportDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Overload for SELECT lists that contain only the table's own columns, which need no extra
        /// mapping.
        /// </summary>
        CLaboratoryreportData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads only the current row, so the caller must already have called Read. Each column
        /// that is DBNull is skipped, and the entity keeps whatever default it was constructed
        /// with. Every column read here without a HasColumn guard must appear in each SELECT that
        /// reaches this method, or the reader's name lookup fails.
        /// </summary>
        CLaboratoryreportData GetData(IDataReader reader, Action<IDataReader, CLaboratoryreportData> action)
        {
            CLaboratoryreportData entity = new CLaboratoryreportData();

            // The casing here differs from some SELECT lists (Registerid against REGISTERID, for
            // example), so these lookups rely on the reader matching column names regardless of
            // case.
            if (reader["APPLYOFFICE"] != DBNull.Value) entity.Applyoffice = reader["APPLYOFFICE"].ToString();
            if (reader["APPLYPERSON"] != DBNull.Value) entity.Applyperson = reader["APPLYPERSON"].ToString();
            if (reader["APPLYTIME"] != DBNull.Value) entity.Applytime = Convert.ToDateTime(reader["APPLYTIME"]);
            if (reader["DIAGNOSEID"] != DBNull.Value) entity.Diagnoseid = reader["DIAGNOSEID"].ToString();
            if (reader["Registerid"] != DBNull.Value) entity.Registerid = reader["Registerid"].ToString();
            // Convert.ToInt32 rounds a fractional value rather than truncating it. A decimal 2.5
            // becomes 2 and 3.5 becomes 4 under round-half-to-even, which applies equally to
            // Amount and Precedence.
            if (reader["DOCSTATE"] != DBNull.Value) entity.Docstate = Convert.ToInt32(reader["DOCSTATE"]);
            if (reader["EXEMPLAR"] != DBNull.Value) entity.Exemplar = reader["EXEMPLAR"].ToString();
            if (reader["EXEMPLAREXPLAIN"] != DBNull.Value) entity.Exemplarexplain = reader["EXEMPLAREXPLAIN"].ToString();
            if (reader["Amount"] != DBNull.Value) entity.Amount = Convert.ToInt32(reader["Amount"]);
            if (reader["Unitprice"] != DBNull.Value) entity.Unitprice = Convert.ToDecimal(reader["Unitprice"]);
            if (reader["Totalmoney"] != DBNull.Value) entity.Totalmoney = Convert.ToDecimal(reader["Totalmoney"]);
            if (reader["ID"] != DBNull.Value) entity.Id = reader["ID"].ToString();
            if (reader["LABORATORYITEM"] != DBNull.Value) entity.Laboratoryitem = reader["LABORATORYITEM"].ToString();
            // These three names exist only as aliases in the joined queries such as
            // GetByLaboratoryreportno. HasColumn is checked first so that the plain SELECT used by
            // Get, GetAll and GetByPrimaryKey, which lacks them, leaves the fields at their
            // defaults instead of failing.
            if (DataRecordColumns.HasColumn(reader, "Laboratoryname") && reader["Laboratoryname"] != DBNull.Value) entity.Laboratoryname = reader["Laboratoryname"].ToString();
            if (DataRecordColumns.HasColumn(reader, "Laboratoryunit") && reader["Laboratoryunit"] != DBNull.Value) entity.Laboratoryunit = reader["Laboratoryunit"].ToString();
            if (reader["LABORATORYOFFICE"] != DBNull.Value) entity.Laboratoryoffice = reader["LABORATORYOFFICE"].ToString();
            if (DataRecordColumns.HasColumn(reader, "Officename") && reader["Officename"] != DBNull.Value) entity.Officename = reader["Officename"].ToString();
            if (reader["LABORATORYREPORTNO"] != DBNull.Value) entity.Laboratoryreportno = reader["LABORATORYREPORTNO"].ToString();
            if (reader["PRECEDENCE"] != DBNull.Value) entity.Precedence = Convert.ToInt32(reader["PRECEDENCE"]);

            // The callback runs after every standard column is set, so it can read extra aliases
            // and can also overwrite anything assigned above.
            if (action != null) action(reader, entity);

            // Called after the callback, so whatever AcceptChange records about the entity
            // includes the callback's assignments too.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>返回受影响的行数</returns>
        public int Insert(CLaboratoryreportData entity)
        {
            // Writes all sixteen table columns, including ID, which the caller must supply because
            // nothing here generates one. Joined-only fields such as Laboratoryname or Officename
            // are not persisted.
            try
            {
                string sqlText = "INSERT INTO C_LABORATORYREPORT (APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,REGISTERID,DOCSTATE,EXEMPLAR,EXEMPLAREXPLAIN,ID,LABORATORYITEM,LABORATORYOFFICE,LABORATORYREPORTNO,Unitprice,Amount,Totalmoney,PRECEDENCE) VALUES (@APPLYOFFICE,@APPLYPERSON,@APPLYTIME,@DIAGNOSEID,@REGISTERID,@DOCSTATE,@EXEMPLAR,@EXEMPLAREXPLAIN,@ID,@LABORATORYITEM,@LABORATORYOFFICE,@LABORATORYREPORTNO,@Unitprice,@Amount,@Totalmoney,@PRECEDENCE)";

                // Each parameter name added below must match a placeholder in sqlText; the two
                // lists correspond one to one and in the same order.
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@APPLYOFFICE", entity.Applyoffice);
                parameters.Add("@APPLYPERSON", entity.Applyperson);
                parameters.Add("@APPLYTIME", entity.Applytime);
                parameters.Add("@DIAGNOSEID", entity.Diagnoseid);
                parameters.Add("@REGISTERID", entity.Registerid);
                parameters.Add("@DOCSTATE", entity.Docstate);
                parameters.Add("@EXEMPLAR", entity.Exemplar);
                parameters.Add("@EXEMPLAREXPLAIN", entity.Exemplarexplain);
                parameters.Add("@ID", entity.Id);
                parameters.Add("@LABORATORYITEM", entity.Laboratoryitem);
                parameters.Add("@LABORATORYOFFICE", entity.Laboratoryoffice);
                parameters.Add("@LABORATORYREPORTNO", entity.Laboratoryreportno);
                parameters.Add("@Unitprice", entity.Unitprice);
                parameters.Add("@Amount", entity.Amount);
                parameters.Add("@Totalmoney", entity.Totalmoney);
                parameters.Add("@PRECEDENCE", entity.Precedence);

                // Returns the affected-row count reported by ExecuteNonQuery.
                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                // Only the message is copied to the new exception; the original stays reachable as
                // its inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">对象实体</param>
        /// <returns>返回受影响的行数</returns>
        public int Update(CLaboratoryreportData entity)
        {
            // Overwrites every column except ID from the entity. A partially filled entity
            // therefore replaces stored values with its defaults or nulls. A return of 0 means no
            // row had that ID.
            try
            {
                string sqlText = "UPDATE C_LABORATORYREPORT SET APPLYOFFICE=@APPLYOFFICE,APPLYPERSON=@APPLYPERSON,APPLYTIME=@APPLYTIME,DIAGNOSEID=@DIAGNOSEID,REGISTERID=@REGISTERID,DOCSTATE=@DOCSTATE,EXEMPLAR=@EXEMPLAR,EXEMPLAREXPLAIN=@EXEMPLAREXPLAIN,LABORATORYITEM=@LABORATORYITEM,LABORATORYOFFICE=@LABORATORYOFFICE,LABORATORYREPORTNO=@LABORATORYREPORTNO,Unitprice=@Unitprice,Amount=@Amount,Totalmoney=@Totalmoney,PRECEDENCE=@PRECEDENCE WHERE ID=@ID";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@APPLYOFFICE", entity.Applyoffice);
                parameters.Add("@APPLYPERSON", entity.Applyperson);
                parameters.Add("@APPLYTIME", entity.Applytime);
                parameters.Add("@DIAGNOSEID", entity.Diagnoseid);
                parameters.Add("@REGISTERID", entity.Registerid);
                parameters.Add("@DOCSTATE", entity.Docstate);
                parameters.Add("@EXEMPLAR", entity.Exemplar);
                parameters.Add("@EXEMPLAREXPLAIN", entity.Exemplarexplain);
                parameters.Add("@LABORATORYITEM", entity.Laboratoryitem);
                parameters.Add("@LABORATORYOFFICE", entity.Laboratoryoffice);
                parameters.Add("@LABORATORYREPORTNO", entity.Laboratoryreportno);
                parameters.Add("@Unitprice", entity.Unitprice);
                parameters.Add("@Amount", entity.Amount);
                parameters.Add("@Totalmoney", entity.Totalmoney);
                parameters.Add("@PRECEDENCE", entity.Precedence);
                // ID is added last, matching its position in the WHERE clause after the SET list.
                parameters.Add("@ID", entity.Id);

                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>返回受影响的行数</returns>
        public int Delete(string id)
        {
            // Deletes every row whose ID equals the argument and returns how many went; 0 when
            // none match.
            try
            {
                string sqlText = "DELETE FROM C_LABORATORYREPORT WHERE ID=@ID";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@ID", id);

                return this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 检索全部
        /// </summary>
        /// <returns>返回检索的实体集</returns>
        public EntityList<CLaboratoryreportData> GetAll()
        {
            // Null for both arguments means the default SELECT with no ORDER BY.
            return GetAll(null, null);
        }

        /// <summary>
        /// The flag decides what context means. When isOrderBy is true, context becomes the ORDER
        /// BY text on the default SELECT. Otherwise it replaces the whole SELECT statement, with no
        /// ordering.
        /// </summary>
        public EntityList<CLaboratoryreportData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy) return GetAll(context, null);

            return GetAll(null, context);
        }

        /// <summary>
        /// A non-empty orderBy is prefixed with " ORDER BY ". For example, "APPLYTIME DESC" turns
        /// the default statement into "...FROM C_LABORATORYREPORT ORDER BY APPLYTIME DESC". A
        /// supplied sqlText is used as given with that suffix, and it must select every unguarded
        /// column GetData reads.
        /// </summary>
        public EntityList<CLaboratoryreportData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<CLaboratoryreportData> list = new EntityList<CLaboratoryreportData>();

                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,REGISTERID,DOCSTATE,EXEMPLAR,EXEMPLAREXPLAIN,ID,LABORATORYITEM,LABORATORYOFFICE,LABORATORYREPORTNO,Unitprice,Amount,Totalmoney,PRECEDENCE FROM C_LABORATORYREPORT" + orderBy : sqlText + orderBy;

                // The using block disposes the reader even if GetData throws part way through; the
                // partly built list is then abandoned as the exception is rewrapped.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CLaboratoryreportData entity = GetData(reader);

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
        /// 带条件检索
        /// </summary>
        /// <param name="whereClause">条件语句（不包含 WHERE 字符）</param>
        /// <returns>返回检索的实体集</returns>
        public EntityList<CLaboratoryreportData> Get(string whereClause)
        {
            // Delegates with no ORDER BY and the default SELECT.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 带条件检索
        /// </summary>
        /// <param name="whereClause">条件语句（不包含 WHERE 字符）</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序字符串</param>
        /// <returns>返回检索的实体集</returns>
        public EntityList<CLaboratoryreportData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same switch as GetAll(bool, string): context is either the ORDER BY text or a
            // replacement SELECT, and the where clause applies in both cases.
            if (isOrderBy) return Get(whereClause, context, null);

            return Get(whereClause, null, context);
        }

        /// <summary>
        /// 带条件检索
        /// </summary>
        /// <param name="whereClause">条件语句（不包含 WHERE 字符）</param>
        /// <param name="orderBy">排序语句（不包含ORDER BY）</param>
        /// <returns>返回检索的实体集</returns>
        public EntityList<CLaboratoryreportData> Get(string whereClause, string orderBy, string sqlText)
        {
            // The where text is appended verbatim after " WHERE " with no parameters bound, so any
            // values in it must already be written as SQL literals. For example, whereClause
            // "DOCSTATE=1" with orderBy "ID" produces the default SELECT plus " WHERE DOCSTATE=1
            // ORDER BY ID". With a custom sqlText, WHERE is still appended, so that text must not
            // already contain its own WHERE clause when whereClause is given.
            try
            {
                EntityList<CLaboratoryreportData> list = new EntityList<CLaboratoryreportData>();

                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,REGISTERID,DOCSTATE,EXEMPLAR,EXEMPLAREXPLAIN,ID,LABORATORYITEM,LABORATORYOFFICE,LABORATORYREPORTNO,Unitprice,Amount,Totalmoney,PRECEDENCE FROM C_LABORATORYREPORT" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CLaboratoryreportData entity = GetData(reader);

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
        /// 根据关键字检索
        /// </summary>
        /// <returns>返回检索的实体</returns>
        public CLaboratoryreportData GetByPrimaryKey(string id)
        {
            // Delegates to the overload below with the default SELECT.
            return GetByPrimaryKey(id, null);
        }

        /// <summary>
        /// 根据关键字检索
        /// </summary>
        /// <returns>返回检索的实体</returns>
        public CLaboratoryreportData GetByPrimaryKey(string id, string sqlText)
        {
            // Returns null when no row matches. A custom sqlText must contain an @ID placeholder,
            // since that is the only parameter bound, and it must select the columns GetData
            // reads.
            try
            {
                CLaboratoryreportData entity = null;

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,REGISTERID,DOCSTATE,EXEMPLAR,EXEMPLAREXPLAIN,ID,LABORATORYITEM,LABORATORYOFFICE,LABORATORYREPORTNO,Unitprice,Amount,Totalmoney,PRECEDENCE FROM C_LABORATORYREPORT WHERE ID=@ID" : sqlText;

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@ID", id);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    // A while loop rather than a single read: if several rows share the ID, each
                    // one is mapped and the last one read is returned.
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
        /// 根据检验单号修改审查级别
        /// </summary>
        /// <param name="checklistNo">检验单号</param>
        /// <param name="docState">审查级别</param>
        public void UpdateDocstate(string checklistNo, string docState)
        {
            // Updates DOCSTATE on every row that shares the report number, not just one line, and
            // discards the affected-row count. docState is passed as text, while GetData reads the
            // column back through Convert.ToInt32.
            try
            {
                string sqlText = "UPDATE C_LABORATORYREPORT SET DOCSTATE = @DOCSTATE WHERE LABORATORYREPORTNO = @LABORATORYREPORTNO";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@DOCSTATE", docState);
                parameters.Add("@LABORATORYREPORTNO", checklistNo);

                this.data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据诊断号检索
        /// </summary>
        /// <param name="diagnoseid">诊断号</param>
        /// <returns>返回检索的数据集</returns>
        public DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state)
        {
            // Returns a DataSet rather than entities, with one row per distinct pair of report
            // number and lab office name. For example, three item lines under one report number
            // and one office collapse into a single row. The inner join to T_Office drops any
            // report whose LABORATORYOFFICE has no matching Officeid.
            try
            {
                string sqlText = @"select distinct a.LABORATORYREPORTNO,b.Office as Officename FROM C_LABORATORYREPORT a,T_Office b where a.LABORATORYOFFICE=b.Officeid and
                                  DIAGNOSEID=@DIAGNOSEID and DOCSTATE=@DOCSTATE
                                  and APPLYPERSON=@APPLYPERSON ";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@DIAGNOSEID", diagnoseid);
                parameters.Add("@DOCSTATE", state);
                parameters.Add("@APPLYPERSON", applyPerson);

                DataSet ds = data.ExecuteDataset(sqlText, parameters);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据就诊卡号检索
        /// </summary>
        /// <param name="RegisterID">就诊卡号</param>
        /// <param name="state">状态</param>
        /// <returns>返回检索的数据集</returns>
        public DataSet GetByRegisterID(string RegisterID, string applyPerson, int state)
        {
            // Same shape and DISTINCT collapsing as GetByDiagnoseid, but filtered on REGISTERID
            // instead of DIAGNOSEID.
            try
            {
                string sqlText = @"select distinct a.LABORATORYREPORTNO,b.Office as Officename FROM C_LABORATORYREPORT a,T_Office b where a.LABORATORYOFFICE=b.Officeid and
                                  REGISTERID=@REGISTERID and DOCSTATE=@DOCSTATE
                                  and APPLYPERSON=@APPLYPERSON ";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@REGISTERID", RegisterID);
                parameters.Add("@DOCSTATE", state);
                parameters.Add("@APPLYPERSON", applyPerson);

                DataSet ds = data.ExecuteDataset(sqlText, parameters);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据检验相关信息检索
        /// </summary>
        /// <param name="Laboratoryreportno">报告单号</param> 
        /// <returns>返回检索的实体集</returns>
        public EntityList<CLaboratoryreportData> GetByLaboratoryreportno(string Laboratoryreportno)
        {
            // Inner joins to the item, lab office, applying office, operator and user tables, so a
            // line is left out if any of those lookups has no match. The alias Officename here is
            // the lab office, while APPLYOFFICENAME comes from the second T_OFFICE join on
            // APPLYOFFICE.
            try
            {
                EntityList<CLaboratoryreportData> list = new EntityList<CLaboratoryreportData>();

                string sqlText = @"SELECT APPLYOFFICE,D.OFFICE APPLYOFFICENAME,APPLYPERSON,E.OPERATORNAME,APPLYTIME,DIAGNOSEID,REGISTERID,DOCSTATE,a.EXEMPLAR,EXEMPLAREXPLAIN,ID,LABORATORYITEM,
                                    c.Medordname as Laboratoryname,c.Unit as Laboratoryunit,LABORATORYOFFICE,b.Office as Officename,LABORATORYREPORTNO,
                                    Unitprice,Amount,Totalmoney,PRECEDENCE,E.OPERATORNAME AS APPLYPERSONNAME,U.USERID 
                                   FROM C_LABORATORYREPORT a,T_Office b,S_MEDORD_MAIN c,T_OFFICE D,T_OPERATOR E ,T_USERS U 
                                   where a.LABORATORYOFFICE=b.Officeid and a.LABORATORYITEM=c.Medordid AND A.APPLYPERSON=E.OPERATORID AND E.USERID=U.USERID
                                    AND A.APPLYOFFICE=D.OFFICEID and LABORATORYREPORTNO=@LABORATORYREPORTNO";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@LABORATORYREPORTNO", Laboratoryreportno);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        // Laboratoryname, Laboratoryunit and Officename arrive through GetData's
                        // guarded reads because this SELECT provides them as aliases. The callback
                        // adds the three fields that GetData does not know about.
                        CLaboratoryreportData entity = GetData(reader
                        , (iDataReader, entityEx) =>
                        {
                            if (iDataReader["APPLYPERSONNAME"] != DBNull.Value) entityEx.Applypersonname = iDataReader["APPLYPERSONNAME"].ToString();
                            if (iDataReader["APPLYOFFICENAME"] != DBNull.Value) entityEx.Applyofficename = iDataReader["APPLYOFFICENAME"].ToString();
                            if (iDataReader["USERID"] != DBNull.Value) entityEx.Applyuser = iDataReader["USERID"].ToString();
                        }
                        );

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
        /// 根据就诊卡号检索
        /// </summary>
        /// <param name="RegisterID">就诊卡号</param> 
        /// <returns>返回检索的实体集</returns>
        public EntityList<CLaboratoryreportData> GetByRegisterID(string RegisterID)
        {
            try
            {
                // Joins the same tables as GetByLaboratoryreportno except the applying-office
                // table, and selects no name aliases, so the callback fills only Applyuser. Lines
                // whose item, lab office, operator or user has no match are still excluded.
                EntityList<CLaboratoryreportData> list = new EntityList<CLaboratoryreportData>();

                string sqlText = @"SELECT APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,REGISTERID,DOCSTATE,A.EXEMPLAR,EXEMPLAREXPLAIN,ID,LABORATORYITEM,
                                    C.MEDORDNAME AS LABORATORYNAME,C.UNIT AS LABORATORYUNIT,LABORATORYOFFICE,B.OFFICE AS OFFICENAME,LABORATORYREPORTNO,
                                    UNITPRICE,AMOUNT,TOTALMONEY,PRECEDENCE,U.USERID 
                                   FROM C_LABORATORYREPORT A,T_OFFICE B,S_MEDORD_MAIN C,T_OPERATOR E,T_USERS U 
                                   WHERE A.LABORATORYOFFICE=B.OFFICEID AND A.LABORATORYITEM=C.MEDORDID  AND A.APPLYPERSON = E.OPERATORID
                                    AND E.USERID=U.USERID AND A.REGISTERID=@REGISTERID";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@REGISTERID", RegisterID);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
                {
                    while (reader.Read())
                    {
                        CLaboratoryreportData entity = GetData(reader
                        , (iDataReader, entityEx) =>
                        {
                            if (iDataReader["USERID"] != DBNull.Value) entityEx.Applyuser = iDataReader["USERID"].ToString();
                        }
                        );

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
        /// 根据就诊卡号修改检验报告就诊卡号
        /// </summary>
        /// <param name="oldRegisterID">旧就诊卡号</param>
        /// <param name="newRegisterID">新就诊卡号</param>
        public void UpdateRegisterID(string oldRegisterID, string newRegisterID)
        {
            // Moves every report row from the old register id to the new one in a single
            // statement. No check is made that the new id exists or differs from the old one, and
            // the affected count is discarded.
            try
            {
                //更新检验报告表就诊卡号
                string updateLabSql = "UPDATE C_LABORATORYREPORT SET REGISTERID = @NEWREGISTERID  WHERE  REGISTERID=@OLDREGISTERID";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@OLDREGISTERID", oldRegisterID);
                parameters.Add("@NEWREGISTERID", newRegisterID);
                data.ExecuteNonQuery(updateLabSql, parameters);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the caught exception is rethrown as is rather than
                // wrapped in LogonException, so callers see the original exception type here.
                throw ex;
            }
        }
    }
}
