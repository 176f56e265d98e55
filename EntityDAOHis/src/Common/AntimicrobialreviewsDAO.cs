/*
 * Reads and writes antibiotic review rows in T_ANTIMICROBIALREVIEWS, each identified by the four
 * columns CURRENTINHOSMARK, INHOSID, LEECHDOMNO and MEDICATIONTIME. It also runs report queries
 * that find stays with two or more antibiotic items executed together. The entity Insert looks the
 * key up first and falls through to Update when a row exists, so it acts as an upsert; a second
 * Insert overload writes a row from a positional ArrayList. Readers build SELECT text from
 * optional WHERE, ORDER BY and caller SQL and map rows through GetData, while the report methods
 * return raw DataSets. Every public method rethrows failures as LogonException with the original
 * as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 抗菌药品点评
    /// </summary>
    public class AntimicrobialreviewsDAO
    {
        /// <summary>
        /// Injected data-access object that every statement below runs through.
        /// </summary>
        private IDataAccess data;
        public AntimicrobialreviewsDAO(IDataAccess data)
        {
            this.data = data;
        }
        private AntimicrobialreviewsData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Copies the six columns of the default SELECT: CURRENTINHOSMARK is converted to int,
        /// MEDICATIONTIME to DateTime, and a DBNull column leaves its property at the default.
        /// COMMENTPERSON and COMMENTTIME are written by the inserts but never read here, so
        /// entities from these readers carry no comment author or time unless an action callback
        /// sets them.
        /// </summary>
        private AntimicrobialreviewsData GetData(IDataReader reader, Action<IDataReader, AntimicrobialreviewsData> action)
        {
            AntimicrobialreviewsData entity = new AntimicrobialreviewsData();
            if (reader["CURRENTINHOSMARK"] != DBNull.Value) entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
            if (reader["DRUGCOMBINATION"] != DBNull.Value) entity.Drugcombination = reader["DRUGCOMBINATION"].ToString();
            if (reader["DRUGCOMBINATIONRESULT"] != DBNull.Value) entity.Drugcombinationresult = reader["DRUGCOMBINATIONRESULT"].ToString();
            if (reader["INHOSID"] != DBNull.Value) entity.Inhosid = reader["INHOSID"].ToString();
            if (reader["LEECHDOMNO"] != DBNull.Value) entity.Leechdomno = reader["LEECHDOMNO"].ToString();
            if (reader["MEDICATIONTIME"] != DBNull.Value) entity.Medicationtime = Convert.ToDateTime(reader["MEDICATIONTIME"]);
            if (action != null) action(reader, entity);
            entity.AcceptChange();
            return entity;
        }
        /// <summary>
        ///  抗菌药品点评表新增映射
        /// </summary>
        /// <param name="entity">传入实体表</param>
        /// <returns>表示成功与否</returns>
        public int Insert(AntimicrobialreviewsData entity)
        {
            try
            {
                // Existence check on the four key columns; the rows are fetched into a DataSet
                // only so they can be counted.
                string sql = "select * from T_ANTIMICROBIALREVIEWS where CURRENTINHOSMARK=@CURRENTINHOSMARK and LEECHDOMNO=@LEECHDOMNO and MEDICATIONTIME=@MEDICATIONTIME and INHOSID=@INHOSID ";

                QueryParameterCollection dparms = new QueryParameterCollection();
                dparms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                dparms.Add("@INHOSID", entity.Inhosid);
                dparms.Add("@LEECHDOMNO", entity.Leechdomno);
                dparms.Add("@MEDICATIONTIME", entity.Medicationtime);
                DataSet ds = data.ExecuteDataset(sql, dparms);
                int i = ds.Tables[0].Rows.Count;
                // With no matching row, all eight columns are inserted, including commenter and
                // comment time. A match goes to Update instead, which rewrites only
                // DRUGCOMBINATION and DRUGCOMBINATIONRESULT, so a repeated Insert keeps the first
                // COMMENTPERSON and COMMENTTIME. Either way the caller gets the affected-row
                // count.
                if (i == 0)
                {
                    #region 新增抗菌药品点评
                    sql = "INSERT INTO T_ANTIMICROBIALREVIEWS (CURRENTINHOSMARK,DRUGCOMBINATION,DRUGCOMBINATIONRESULT,INHOSID,LEECHDOMNO,MEDICATIONTIME,COMMENTPERSON,COMMENTTIME) VALUES (@CURRENTINHOSMARK,@DRUGCOMBINATION,@DRUGCOMBINATIONRESULT,@INHOSID,@LEECHDOMNO,@MEDICATIONTIME,@COMMENTPERSON,@COMMENTTIME) ";

                    QueryParameterCollection parms = new QueryParameterCollection();
                    parms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                    parms.Add("@DRUGCOMBINATION", entity.Drugcombination);
                    parms.Add("@DRUGCOMBINATIONRESULT", entity.Drugcombinationresult);
                    parms.Add("@INHOSID", entity.Inhosid);
                    parms.Add("@LEECHDOMNO", entity.Leechdomno);
                    parms.Add("@MEDICATIONTIME", entity.Medicationtime);
                    parms.Add("@COMMENTPERSON", entity.Commentperson);
                    parms.Add("@COMMENTTIME", entity.Commenttime);
                    #endregion

                    return data.ExecuteNonQuery(sql, parms);
                }
                else
                {
                    return Update(entity);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 抗菌药品点评表更新映射
        /// </summary>
        /// <param name="entity">传入实体表</param>
        /// <returns>表示成功与否</returns>
        public int Update(AntimicrobialreviewsData entity)
        {
            try
            {
                // Matches on all four key columns and sets only the two combination fields; the
                // result is 0 when no row matches.
                string sql = "UPDATE T_ANTIMICROBIALREVIEWS SET DRUGCOMBINATION=@DRUGCOMBINATION,DRUGCOMBINATIONRESULT=@DRUGCOMBINATIONRESULT WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND LEECHDOMNO=@LEECHDOMNO AND MEDICATIONTIME=@MEDICATIONTIME ";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
                parms.Add("@DRUGCOMBINATION", entity.Drugcombination);
                parms.Add("@DRUGCOMBINATIONRESULT", entity.Drugcombinationresult);
                parms.Add("@INHOSID", entity.Inhosid);
                parms.Add("@LEECHDOMNO", entity.Leechdomno);
                parms.Add("@MEDICATIONTIME", entity.Medicationtime);


                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 抗菌药品点评表删除映射
        /// </summary>
        /// <param name="currentinhosmark">住院号次</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="leechdomno">药品编号</param>
        /// <param name="medicationtime">执行时间</param>
        /// <returns>表示成功与否</returns>
        public int Delete(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime)
        {
            try
            {
                // MEDICATIONTIME is compared exactly, including time of day, unlike the date-only
                // join in GetCombinationinInfo, so the DateTime passed must equal the stored
                // value.
                string sql = "DELETE FROM T_ANTIMICROBIALREVIEWS WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND LEECHDOMNO=@LEECHDOMNO AND MEDICATIONTIME=@MEDICATIONTIME";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CURRENTINHOSMARK", currentinhosmark);
                parms.Add("@INHOSID", inhosid);
                parms.Add("@LEECHDOMNO", leechdomno);
                parms.Add("@MEDICATIONTIME", medicationtime);

                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 抗菌药品点评实体集
        /// </summary>
        /// <returns>抗菌药品点评实体集</returns>
        public EntityList<AntimicrobialreviewsData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// 抗菌药品点评实体集
        /// </summary>
        /// <param name="isOrderBy">是否需要排序</param>
        /// <param name="context">排序字段或者完整的SQL语句</param>
        /// <returns>抗菌药品点评实体集</returns>
        public EntityList<AntimicrobialreviewsData> GetAll(bool isOrderBy, string context)
        {
            // true reads context as ORDER BY text, false as a complete SQL statement; e.g.
            // GetAll(true, "MEDICATIONTIME DESC") returns every row newest first.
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
        /// 抗菌药品点评实体
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">完整的SQL语句</param>
        /// <returns>抗菌药品点评实体集</returns>
        public EntityList<AntimicrobialreviewsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<AntimicrobialreviewsData> entityList = new EntityList<AntimicrobialreviewsData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText replaces the default six-column SELECT but still receives the
                // ORDER BY suffix, and it must return every column GetData reads by name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CURRENTINHOSMARK,DRUGCOMBINATION,DRUGCOMBINATIONRESULT,INHOSID,LEECHDOMNO,MEDICATIONTIME FROM T_ANTIMICROBIALREVIEWS" + orderBy : sqlText + orderBy;
                // The using block disposes the reader; no rows gives an empty list, not null.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        AntimicrobialreviewsData entity = GetData(reader);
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
        /// 抗菌药品点评表实体集
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <returns>抗菌药品点评实体集</returns>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// 抗菌药品点评表实体集
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="isOrderBy">是否需要排序</param>
        /// <param name="context">排序字段或者完整的SQL语句</param>
        /// <returns>抗菌药品点评实体集</returns>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same flag rule as GetAll: true puts context into ORDER BY, false uses it as the full
            // statement that the WHERE suffix is appended to.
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
        /// 抗菌药品点评表实体集
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">完整的SQL语句</param>
        /// <returns>抗菌药品点评实体集</returns>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<AntimicrobialreviewsData> entityList = new EntityList<AntimicrobialreviewsData>();
                // Condition text comes without the WHERE keyword and is concatenated verbatim;
                // e.g. whereClause "INHOSID='H1'" with orderBy "MEDICATIONTIME" yields the default
                // SELECT followed by WHERE INHOSID='H1' ORDER BY MEDICATIONTIME.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CURRENTINHOSMARK,DRUGCOMBINATION,DRUGCOMBINATIONRESULT,INHOSID,LEECHDOMNO,MEDICATIONTIME FROM T_ANTIMICROBIALREVIEWS" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        AntimicrobialreviewsData entity = GetData(reader);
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
        /// 抗菌药品点评表实体
        /// </summary>
        /// <param name="currentinhosmark">住院号次</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="leechdomno">药品编号</param>
        /// <param name="medicationtime">执行时间</param>
        /// <returns>抗菌药品点评实体</returns>
        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime)
        {
            return GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime, null);
        }
        /// <summary>
        /// 抗菌药品点评表实体
        /// </summary>
        /// <param name="sqlText">完整的SQL语句</param>
        /// <param name="currentinhosmark">住院号次</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="leechdomno">药品编号</param>
        /// <param name="medicationtime">执行时间</param>
        /// <returns>抗菌药品点评实体</returns>
        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, string sqlText)
        {
            try
            {
                AntimicrobialreviewsData entity = null;
                // A custom sqlText is run with the same four parameters in place of the default
                // key lookup.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CURRENTINHOSMARK,DRUGCOMBINATION,DRUGCOMBINATIONRESULT,INHOSID,LEECHDOMNO,MEDICATIONTIME FROM T_ANTIMICROBIALREVIEWS WHERE CURRENTINHOSMARK=@CURRENTINHOSMARK AND INHOSID=@INHOSID AND LEECHDOMNO=@LEECHDOMNO AND MEDICATIONTIME=@MEDICATIONTIME" : sqlText;

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CURRENTINHOSMARK", currentinhosmark);
                parms.Add("@INHOSID", inhosid);
                parms.Add("@LEECHDOMNO", leechdomno);
                parms.Add("@MEDICATIONTIME", medicationtime);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // Several rows leave the last one mapped; no rows leave the result null.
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
        /// 获取数据
        /// </summary>
        /// <param name="startTime">查询起时间</param>
        /// <param name="endTime">查询结束时间</param>
        /// <returns>返回dataset</returns>
        public DataSet GetCombinationinInfo(DateTime startTime, DateTime endTime)
        {
            try
            {
                // Two branches, one over C_OUTHOSTEMPMEDORD (item ITEMNO, time LSTEXECDATE) and
                // one over C_OUTHOSLTMEDORDEXEC (item ITEMID, time execdate). Each joins drug
                // details whose ANTIBACTERIALLEVEL differs from the literal '非抗菌素', the patient
                // name by DIAGNOSEID, and the office through h_LEAVEHOS_RECORD, and HAVING keeps
                // groups of at least two distinct items inside the window. Reviews are left-joined
                // by stay, item and calendar day, so DRUGCOMBINATIONRESULT is null until a review
                // exists. The first branch groups on the raw LSTEXECDATE, so items are counted
                // among rows sharing that exact value, and the outer DISTINCT then merges rows of
                // the same date.
                string strSql = @"select distinct inhosid,CURRENTINHOSMARK,PATIENTNAME,OFFICE,execdate,DRUGCOMBINATIONRESULT from (
                                    select cle.inhosid,CLE.CURRENTINHOSMARK ,TPI.PATIENTNAME,T_OFFICE.OFFICE,date(cle.LSTEXECDATE) execdate,TA.DRUGCOMBINATIONRESULT from C_OUTHOSTEMPMEDORD cle
                                    left join T_ANTIMICROBIALREVIEWS TA on cle.INHOSID=TA.INHOSID AND CLE.CURRENTINHOSMARK=TA.CURRENTINHOSMARK and cle.ITEMNO = TA.LEECHDOMNO and date(cle.LSTEXECDATE)=date(TA.MEDICATIONTIME),t_codex_detail tcd
                                    ,T_PATIENT_INFO TPI,T_OFFICE,h_LEAVEHOS_RECORD
                                    where cle.ITEMNO=tcd.LEECHDOMDETAILNO and tcd.ANTIBACTERIALLEVEL<>'非抗菌素'
                                    and cle.DIAGNOSEID=TPI.DIAGNOSEID AND CLE.INHOSID=h_LEAVEHOS_RECORD.INHOSID
                                    AND cle.CURRENTINHOSMARK = h_LEAVEHOS_RECORD.CURRENTINHOSMARK
                                    AND T_OFFICE.OFFICEID = h_LEAVEHOS_RECORD.INHOSOFFICEID
                                    group by cle.inhosid,CLE.CURRENTINHOSMARK,LSTEXECDATE,TPI.PATIENTNAME,T_OFFICE.OFFICE,TA.DRUGCOMBINATIONRESULT
                                    having count(distinct ITEMNO)>=2 AND LSTEXECDATE>=@STARTIME AND LSTEXECDATE<=@ENDTIME
                                    union all
                                    select cle.inhosid,CLE.CURRENTINHOSMARK ,TPI.PATIENTNAME,T_OFFICE.OFFICE,date(cle.execdate) execdate,TA.DRUGCOMBINATIONRESULT  from C_OUTHOSLTMEDORDEXEC cle
                                    LEFT JOIN T_ANTIMICROBIALREVIEWS TA ON CLE.INHOSID = TA.INHOSID AND CLE.CURRENTINHOSMARK = TA.CURRENTINHOSMARK and cle.ITEMID = TA.LEECHDOMNO and date(cle.execdate)=date(TA.MEDICATIONTIME)
                                    ,t_codex_detail tcd ,T_PATIENT_INFO TPI,T_OFFICE,h_LEAVEHOS_RECORD 
                                    where cle.ITEMID=tcd.LEECHDOMDETAILNO and tcd.ANTIBACTERIALLEVEL<>'非抗菌素' 
                                    AND cle.DIAGNOSEID = TPI.DIAGNOSEID AND cle.INHOSID = h_LEAVEHOS_RECORD.INHOSID 
                                    AND cle.CURRENTINHOSMARK = h_LEAVEHOS_RECORD.CURRENTINHOSMARK AND T_OFFICE.OFFICEID = h_LEAVEHOS_RECORD.INHOSOFFICEID 
                                    group by cle.inhosid,CLE.CURRENTINHOSMARK,execdate,TPI.PATIENTNAME,T_OFFICE.OFFICE,TA.DRUGCOMBINATIONRESULT
                                    having count(distinct itemid)>=2 AND execdate>=@STARTIME  AND execdate<=@ENDTIME 
                                    ) a order by inhosid";
                QueryParameterCollection parms = new QueryParameterCollection();
                // Stretches the end bound to 23:59:59 of its own day, so executions at any time on
                // the end date pass the <= test. startTime is used as given, so a start that has a
                // time of day excludes the earlier hours of the first day. Example: an end of
                // 08:00 on some day becomes 23:59:59 on that same day.
                endTime = Convert.ToDateTime(endTime.ToString("yyyy-MM-dd") + " 23:59:59");
                parms.Add("@STARTIME", startTime);
                parms.Add("@ENDTIME", endTime);
                return data.ExecuteDataset(strSql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="TRUEEXECDATE">执行起时间</param>
        /// <returns>返回dataset</returns>
        public DataSet GetDrugList(string inhosid, DateTime TRUEEXECDATE)
        {
            try
            {
                // Lists the antibiotic drugs one stay received inside the window from both order
                // sources, summing AMOUNT per trade name, spec, dosage type and item. Each branch
                // applies DISTINCT before the union, so rows identical in all five columns, such
                // as two doses of the same amount, count once in the sum. UNION ALL keeps matching
                // rows from the two sources separate until the outer GROUP BY adds them together.
                string strSql = @"select  DISTINCT TRADENAME,SPECS,sum(AMOUNT) amount,DOSAGETYPE,LEECHDOMDETAILNO from
                                    (
                                    select  DISTINCT  TRADENAME,SPECS,AMOUNT,DOSAGETYPE,T_CODEX_DETAIL.LEECHDOMDETAILNO  from T_CODEX_DETAIL,C_OUTHOSTEMPMEDORD c,T_CODEX 
                                     where T_CODEX_DETAIL.LEECHDOMDETAILNO=c.ITEMNO and c.INHOSID=@InHosID and  c.LSTEXECDATE>=@startTime  and c.LSTEXECDATE<=@endTime 
                                     and T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO   and T_CODEX_DETAIL.ANTIBACTERIALLEVEL<>'非抗菌素'
                                     union all
                                     select DISTINCT TRADENAME,SPECS,AMOUNT,DOSAGETYPE,T_CODEX_DETAIL.LEECHDOMDETAILNO from T_CODEX_DETAIL,C_OUTHOSLTMEDORDEXEC,T_CODEX 
                                     where T_CODEX_DETAIL.LEECHDOMDETAILNO=C_OUTHOSLTMEDORDEXEC.ITEMID 
                                    and C_OUTHOSLTMEDORDEXEC.INHOSID=@InHosID and  C_OUTHOSLTMEDORDEXEC.execdate>=@startTime and C_OUTHOSLTMEDORDEXEC.execdate<=@endTime
                                    and T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.ANTIBACTERIALLEVEL<>'非抗菌素'
                                    ) B group by TRADENAME,SPECS,DOSAGETYPE,LEECHDOMDETAILNO ORDER BY TRADENAME";
                QueryParameterCollection parms = new QueryParameterCollection();

                // The window runs from TRUEEXECDATE exactly as passed to 23:59:59 of that date; a
                // midnight value covers the whole day, a later time only the rest of it.
                string middleTime = TRUEEXECDATE.ToString("yyyy-MM-dd") + " 23:59:59";
                parms.Add("@InHosID", inhosid);
                parms.Add("@startTime", TRUEEXECDATE);
                parms.Add("@endTime", Convert.ToDateTime(middleTime));
                return data.ExecuteDataset(strSql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="KeyValue">参数键值对</param>
        /// <returns>dataset</returns>
        public DataSet Insert(ArrayList KeyValue)
        {
            try
            {
                // The statement has no column list, so the VALUES order must match the table's
                // column order. Parameter names here use the ':' prefix, unlike the '@' names used
                // elsewhere in the class.
                string strSql = "insert into T_ANTIMICROBIALREVIEWS values(:INHOSID,:CURRENTINHOSMARK,:LEECHDOMNO,:MEDICATIONTIME,:DRUGCOMBINATION,:DRUGCOMBINATIONRESULT,:COMMENTPERSON,:COMMENTTIME)";
                QueryParameterCollection parms = new QueryParameterCollection();
                // KeyValue must hold at least eight elements: 0 INHOSID, 1 CURRENTINHOSMARK
                // (converted to int), 2 LEECHDOMNO, 3 MEDICATIONTIME, 4 DRUGCOMBINATION, 5
                // DRUGCOMBINATIONRESULT, 6 COMMENTPERSON, 7 COMMENTTIME (both times converted to
                // DateTime). With fewer elements the ArrayList indexer throws, and the catch
                // rewraps that exception.
                parms.Add(":INHOSID", KeyValue[0]);
                parms.Add(":CURRENTINHOSMARK", Convert.ToInt32(KeyValue[1]));
                parms.Add(":LEECHDOMNO", KeyValue[2]);
                parms.Add(":MEDICATIONTIME", Convert.ToDateTime(KeyValue[3]));
                parms.Add(":DRUGCOMBINATION", KeyValue[4]);
                parms.Add(":DRUGCOMBINATIONRESULT", KeyValue[5]);
                parms.Add(":COMMENTPERSON", KeyValue[6]);
                parms.Add(":COMMENTTIME", Convert.ToDateTime(KeyValue[7]));

                // The insert runs through ExecuteDataset, so the caller receives the DataSet the
                // data layer returns rather than a row count; unlike the entity Insert, there is
                // no existence check first.
                return data.ExecuteDataset(strSql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <returns>DataSet集</returns>
        public DataSet GetOfficeInfo()
        {
            try
            {
                // Returns every office with its SPELLNO as a DataSet, with no filter and no ORDER
                // BY.
                string strSql = @"SELECT OFFICE,SPELLNO FROM T_OFFICE";
                return data.ExecuteDataset(strSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
