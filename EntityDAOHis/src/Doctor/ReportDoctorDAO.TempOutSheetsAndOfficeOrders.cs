/*
 * Reads discharge temporary medical orders from C_OUTHOSTEMPMEDORD for printing order sheets,
 * finds today's order-number range for an admission, and reads long-term and temporary orders by
 * department and date. Every method follows one pattern: build an SQL string, bind values into a
 * QueryParameterCollection, then fill a new DataSet or read a scalar through this.data. Any
 * failure is rethrown as a LogonException that carries the original message and exception. The
 * sheet queries use nested left joins, so usage, frequency and drug-detail columns come back null
 * instead of dropping the order. Some of them read SystemConfigDAO settings on each call and
 * splice extra WHERE fragments into the placeholders ~@~ and &. FindTempOutDoctor returns its
 * range values in the same order as the start and end parameters of the range queries.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Doctor
{
    public partial class ReportDoctorDAO
    {
        /// <summary>
        /// 查询出院临时医嘱
        /// 调用方法:IDataAccess.ExecuteDataset(...)
        /// </summary>
        /// <returns>医嘱单DataSet</returns>
        public DataSet FindBillTempOutDoctor(string inHosid)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();
                // From innermost to outermost, A gains usage text and C gains frequency. E is then
                // inner-joined to leave record H, patient T and office O, so an order with no
                // matching leave record, patient or office is not returned. The outer left join to
                // T_CODEX_DETAIL adds SPECS and TRADENAME, which are null when ITEMNO has no
                // match. '' MARK adds an empty column named MARK, and ~@~ marks where an optional
                // filter goes inside the inner WHERE.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME FROM " +
                        "( SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  INHOSOFFICE FROM " +
                        "(SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO  PERFORMFREQCUSTOM FROM " +
                        "(SELECT A.*,B.MEDUSAGE FROM C_OUTHOSTEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B " +
                        "ON A.USAGEID=B.USAGEID) C LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T," +
                        "T_OFFICE O WHERE E.INHOSID=H.INHOSID " +
                        "  AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND E.INHOSID=:INHOSID " +
                        " ~@~" +
                        ") TT  LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO ORDER BY TT.PARENTNO,TT.CHILDNO";
                // Starts empty, so when the setting is not "1" the placeholder is replaced by
                // nothing and the query runs with no extra filter.
                string strNoCH = string.Empty;
                //是否打印中草药详细
                Common.SystemConfigDAO systemConfigDao = new Common.SystemConfigDAO(this.data);
                // The setting is compared with the exact string "1". Any other value, including
                // null, leaves Chinese herbal orders in the result.
                if (systemConfigDao.GetDefaultValue("临时医嘱单是否打印中草药明细") == "1")
                {
                    // The leading space keeps the fragment apart from the preceding E.INHOSID
                    // condition after substitution.
                    strNoCH += " AND E.MEDORDTYPE<>'中草药' ";
                }
                // Replace swaps every occurrence, and the template holds one ~@~ inside the
                // subquery, so the filter applies to E before the codex join.
                sql = sql.Replace("~@~", strNoCH);

                QueryParameterCollection paras = new QueryParameterCollection(1);
                // The admission ID is passed as a bound value rather than concatenated into the
                // SQL text.
                paras.Add(":INHOSID", inHosid);
                this.data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Any failure, from the configuration reads or the query, is rethrown as
                // LogonException with the original message and the original exception as inner
                // exception, so callers deal with one exception type.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出院临时医嘱特定住院次数以及相关信息
        /// </summary>
        public DataSet FindBillTempOutDoctor(string inHosid, int inhostimes)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();
                // Narrows the first overload to one stay: H.INHOSTIMES picks the admission number,
                // and CURRENTINHOSMARK pairs each order with the leave record of the same stay.
                // The result also gains SEX, the age from the leave record and from the patient
                // (as AGE1), usage and frequency custom numbers, UNIT and the drug's CURRENCYNAME.
                // E.EXECTIMES>0 stays after the placeholder, so it applies whether the placeholder
                // is empty or not.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,SEX,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC.UNIT,TC2.CURRENCYNAME FROM " +
                         "(  SELECT E.*,PATIENTNAME,SEX,H.AGE,H.AGEUNIT,T.AGE  AGE1,OFFICEBEDID,O.OFFICE  INHOSOFFICE  FROM " +
                         "(SELECT C.*,D.PERFORMFREQ,D.CHINESENAME,D.CUSTOMNO  PERFORMFREQCUSTOM  FROM " +
                         "(SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO  FROM C_OUTHOSTEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B " +
                         "ON A.USAGEID=B.USAGEID) C  LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,  " +
                         " T_OFFICE O " +
                         " WHERE E.INHOSID=H.INHOSID AND E.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.CURRENTINHOSMARK= E.CURRENTINHOSMARK " +
                         "  AND E.INHOSID=@INHOSID   AND H.INHOSTIMES=@INHOSTIMES ~@~ AND E.EXECTIMES>0 ) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO " +
                         " LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO " +
                         " ORDER BY TT.PARENTNO,TT.CHILDNO ";
                //******医嘱处理的时候，可能某几条长期医嘱改为临时医嘱，再把临时医嘱改为长期医嘱，这样子就会导致长期医嘱有两条，
                //第一条执行次数为0，  第二条执行次数大于0 这样打印时就会打印出些不需要打印的长期医嘱，
                //因此增加执行次数大于0的条件，这样子就能解决这个问题
                string strInValid = "";
                // Both settings are read on every call, each through its own GetDefaultValue
                // lookup.
                Common.SystemConfigDAO systemConfigDao = new Common.SystemConfigDAO(this.data);
                //医嘱单打印是否允许打印作废医嘱  如果值=0,则不允许  打印作废医嘱
                if (systemConfigDao.GetDefaultValue("医嘱单打印是否允许打印作废医嘱") == "0")
                {
                    // Setting "0" keeps only orders whose INVALIDMARK is 0 or NULL. NULL is listed
                    // because a plain INVALIDMARK=0 test is not true for NULL rows.
                    strInValid = " AND (E.INVALIDMARK=0 OR E.INVALIDMARK IS NULL)";
                }
                //是否打印中草药详细
                if (systemConfigDao.GetDefaultValue("临时医嘱单是否打印中草药明细") == "1")
                {
                    // Appended with += so both fragments can apply together. For example, settings
                    // "0" and "1" make the placeholder the invalid-mark test followed by the
                    // MEDORDTYPE test.
                    strInValid += " AND E.MEDORDTYPE<>'中草药' ";
                }
                sql = sql.Replace("~@~", strInValid);
                QueryParameterCollection paras = new QueryParameterCollection(2);
                paras.Add(":INHOSID", inHosid);
                // Two values are bound, the admission ID and the stay number, one for each named
                // placeholder in the SQL.
                paras.Add(":INHOSTIMES", inhostimes);
                this.data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出院临时医嘱特定住院次数以及是否审批
        /// </summary>
        public DataSet FindBillTempOutDoctor(string inHosid, int inhostimes, string isDoctor)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();
                // Same query as the two-argument overload, except that E.EXECTIMES>0 is not
                // applied and a second placeholder & carries the approval filter. The
                // invalid-order fragment goes to ~@~; the approval and herbal fragments go to &.
                sql = " SELECT TC.SPECS,TC.UNIT,TT.*,PATIENTNAME,SEX,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC.UNIT,TC2.CURRENCYNAME FROM " +
                         "(  SELECT E.*,PATIENTNAME,SEX,H.AGE,H.AGEUNIT,T.AGE  AGE1,OFFICEBEDID,O.OFFICE  INHOSOFFICE  FROM " +
                         "(SELECT C.*,D.PERFORMFREQ,D.CHINESENAME,D.CUSTOMNO  PERFORMFREQCUSTOM  FROM " +
                         "(SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO  FROM C_OUTHOSTEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B " +
                         "ON A.USAGEID=B.USAGEID) C  LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,  " +
                         " T_OFFICE O " +
                         " WHERE E.INHOSID=H.INHOSID AND E.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.CURRENTINHOSMARK= E.CURRENTINHOSMARK " +
                         "  AND E.INHOSID=@INHOSID   AND H.INHOSTIMES=@INHOSTIMES ~@~ &) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO " +
                         " LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO " +
                         " ORDER BY TT.PARENTNO,TT.CHILDNO ";
                string strIsAffirm="";
                string strInValid = "";
                // Only the exact string "1" turns the approval filter on. "0", null or any other
                // value returns approved and unapproved orders alike.
                if (isDoctor == "1")//判断是否只打印医生审批过的医嘱,1-是 0-否
                {
                    strIsAffirm = " AND ISAFFIRM = 1";
                }
                Common.SystemConfigDAO systemConfigDao = new Common.SystemConfigDAO(this.data);
                //医嘱单打印是否允许打印作废医嘱  如果值=0,则不允许  打印作废医嘱
                if (systemConfigDao.GetDefaultValue("医嘱单打印是否允许打印作废医嘱") == "0")
                {
                    strInValid = " AND (E.INVALIDMARK=0 OR E.INVALIDMARK IS NULL)";
                }
                //是否打印中草药详细
                if (systemConfigDao.GetDefaultValue("临时医嘱单是否打印中草药明细") == "1")
                {
                    // The herbal filter is appended to strIsAffirm, so it lands at & rather than
                    // ~@~. Both sit in the same WHERE, so the position does not change which rows
                    // come back.
                    strIsAffirm += " AND E.MEDORDTYPE<>'中草药' ";
                }
                // ~@~ is replaced first. Replace swaps every "&" in the text, so the template may
                // contain only this one & and no fragment may contain one.
                sql = sql.Replace("~@~", strInValid);
                sql = sql.Replace("&", strIsAffirm);
                QueryParameterCollection paras = new QueryParameterCollection(2);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":INHOSTIMES", inhostimes);
                this.data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询出院临时医嘱单打印医嘱
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <param name="parentNoStart">父医嘱号开始</param>
        /// <param name="childNoStart">子医嘱号开始</param>
        /// <param name="parentNoEnd">父医嘱号结束</param>
        /// <param name="childNoEnd">子医嘱号结束</param>
        /// <returns>DataSet</returns>
        public DataSet FindBillTempOutDoctor(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();
                // AND binds tighter than OR, so the range reads: any parent strictly between the
                // two parents, or the start parent from childNoStart on, or the end parent up to
                // childNoEnd. For example, start (3,2) and end (5,1) returns parent 4 with all its
                // children, parent 3 children 2 and up, and parent 5 child 1 or below. No
                // configuration filter and no stay-number match apply here.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME FROM " +
                          "( SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  INHOSOFFICE FROM " +
                          "(SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO  PERFORMFREQCUSTOM FROM " +
                          "(SELECT A.*,B.MEDUSAGE FROM C_OUTHOSTEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B " +
                          "ON A.USAGEID=B.USAGEID) C LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T," +
                          "T_OFFICE O " +
                          "WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID  " +
                          "AND H.DIAGNOSEID=T.DIAGNOSEID AND E.INHOSID=:INHOSID AND (E.PARENTNO>:PARENTNOSTART AND " +
                          " E.PARENTNO<:PARENTNOEND OR (E.PARENTNO=:PARENTNOSTART2 AND " +
                          " E.CHILDNO>=:CHILDNOSTART) OR (E.PARENTNO=:PARENTNOEND2 AND " +
                          " E.CHILDNO<=:CHILDNOEND ))) TT " +
                          " LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO ORDER BY TT.PARENTNO,TT.CHILDNO";
                // Start and end parents are each bound twice under distinct names
                // (PARENTNOSTART/PARENTNOSTART2, PARENTNOEND/PARENTNOEND2) because every
                // placeholder in the SQL gets its own entry. Seven values are bound in all.
                QueryParameterCollection paras = new QueryParameterCollection(5);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":PARENTNOSTART", parentNoStart);
                paras.Add(":PARENTNOEND", parentNoEnd);
                paras.Add(":PARENTNOSTART2", parentNoStart);
                paras.Add(":CHILDNOSTART", childNoStart);
                paras.Add(":PARENTNOEND2", parentNoEnd);
                paras.Add(":CHILDNOEND", childNoEnd);
                this.data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询出院临时医嘱单打印医嘱(不显示中草药详细)
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <param name="parentNoStart">父医嘱号开始</param>
        /// <param name="childNoStart">子医嘱号开始</param>
        /// <param name="parentNoEnd">父医嘱号结束</param>
        /// <param name="childNoEnd">子医嘱号结束</param>
        /// <returns>DataSet</returns>
        public DataSet FindBillTempOutDoctorNoCh(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
        {
            // Always drops Chinese herbal orders without consulting configuration; otherwise the
            // range, joins and sort match the five-argument FindBillTempOutDoctor.
            try
            {
                string sql;
                DataSet ds = new DataSet();
                // MEDORDTYPE <> '中草药' is a row filter after the codex join. The range predicate
                // is the same as in FindBillTempOutDoctor with five arguments.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME FROM " +
                          "( SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  INHOSOFFICE FROM " +
                          "(SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO  PERFORMFREQCUSTOM FROM " +
                          "(SELECT A.*,B.MEDUSAGE FROM C_OUTHOSTEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B " +
                          "ON A.USAGEID=B.USAGEID) C LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T," +
                          "T_OFFICE O WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID  " +
                          "AND H.DIAGNOSEID=T.DIAGNOSEID AND E.INHOSID=:INHOSID " +
                          " AND (E.PARENTNO>:PARENTNOSTART AND " +
                          " E.PARENTNO<:PARENTNOEND OR (E.PARENTNO=:PARENTNOSTART2 AND " +
                          " E.CHILDNO>=:CHILDNOSTART) OR (E.PARENTNO=:PARENTNOEND2 AND " +
                          " E.CHILDNO<=:CHILDNOEND ))) TT " +
                          " LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO " +
                          " WHERE " +
                          " TT.MEDORDTYPE<> '中草药' ORDER BY TT.PARENTNO,TT.CHILDNO";
                QueryParameterCollection paras = new QueryParameterCollection(5);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":PARENTNOSTART", parentNoStart);
                paras.Add(":PARENTNOEND", parentNoEnd);
                paras.Add(":PARENTNOSTART2", parentNoStart);
                paras.Add(":CHILDNOSTART", childNoStart);
                paras.Add(":PARENTNOEND2", parentNoEnd);
                paras.Add(":CHILDNOEND", childNoEnd);
                // Rows whose MEDORDTYPE is NULL are excluded too, since NULL <> '中草药' is not true
                // in SQL.
                this.data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出院临时医嘱数量及医嘱号范围
        /// 调用方法:IDataAccess.ExecuteScalar(...)
        /// </summary>
        /// <returns>整数数组，0:医嘱数量 1:父医嘱号(开始用)  2: 子医嘱号(开始用)  3: 父医嘱号(结束用)  4: 子医嘱号(结束用)</returns>
        /// 返回最早，最大
        public int[] FindTempOutDoctor(string inHosid)
        {
            try
            {
                // The slot order matches the parentNoStart, childNoStart, parentNoEnd, childNoEnd
                // parameters of the range queries, so the array can feed them directly.
                int[] result = new int[5];

                int amount = 0;
                int firstparentno = 0;
                int firstchildno = 0;
                int lastparentno = 0;
                int lastchildno = 0;

                string sqlCount = "";
                string sqlFirstParentNo = "";
                string sqlFirstChildNo = "";
                string sqlLastParentNo = "";
                string sqlLastChildNo = "";

                // The count has no time condition, so it covers all discharge temporary orders of
                // the admission. The four number queries look only at orders started between
                // midnight today and now, so the count can exceed the number of orders inside the
                // returned range.
                sqlCount = "SELECT COUNT(*) FROM C_OUTHOSTEMPMEDORD WHERE INHOSID=:INHOSID";
                sqlFirstParentNo = "SELECT PARENTNO FROM C_OUTHOSTEMPMEDORD WHERE INHOSID=:INHOSID AND " +
                        " STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO FETCH FIRST 1 ROWS ONLY";

                // Sorting by parent then child and taking the first row gives the smallest child
                // of the smallest parent, not the smallest child overall. For example, rows (3,2),
                // (3,1), (5,4) give first parent 3 and first child 1; the descending sorts give
                // last parent 5 and last child 4.
                sqlFirstChildNo = "SELECT A.CHILDNO FROM (SELECT PARENTNO,CHILDNO FROM C_OUTHOSTEMPMEDORD WHERE INHOSID=:INHOSID AND " +
                        " STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO ,CHILDNO ) A FETCH FIRST 1 ROWS " +
                        " ONLY";
                sqlLastParentNo = "SELECT PARENTNO FROM C_OUTHOSTEMPMEDORD WHERE INHOSID=:INHOSID AND " +
                        " STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO DESC FETCH FIRST 1 ROWS ONLY";

                // Sorting descending on both columns gives the largest child under the largest
                // parent. This is the end point that matches sqlLastParentNo.
                sqlLastChildNo = "SELECT A.CHILDNO FROM (SELECT PARENTNO,CHILDNO FROM C_OUTHOSTEMPMEDORD WHERE INHOSID=:INHOSID AND " +
                        " STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO DESC,CHILDNO DESC) A FETCH FIRST 1 ROWS " +
                        " ONLY";

                QueryParameterCollection paras = new QueryParameterCollection(3);
                paras.Add(":INHOSID", inHosid);
                // DateTime.Today is local midnight, and DateTime.Now is read once here, so all
                // four window queries share the same end time even though they run one after
                // another.
                paras.Add(":STARTTIME", DateTime.Today);
                paras.Add(":ENDTIME", DateTime.Now);

                amount = Convert.ToInt32(this.data.ExecuteScalar(sqlCount, paras));
                // Convert.ToInt32 turns a null reference into 0, so when no row falls inside
                // today's window the slot reads 0 instead of throwing.
                firstparentno = Convert.ToInt32(this.data.ExecuteScalar(sqlFirstParentNo, paras));
                firstchildno = Convert.ToInt32(this.data.ExecuteScalar(sqlFirstChildNo, paras));
                lastparentno = Convert.ToInt32(this.data.ExecuteScalar(sqlLastParentNo, paras));
                lastchildno = Convert.ToInt32(this.data.ExecuteScalar(sqlLastChildNo, paras));

                result[0] = amount;
                result[1] = firstparentno;
                result[2] = firstchildno;
                result[3] = lastparentno;
                result[4] = lastchildno;

                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询长/临时医嘱 -》 to ERP
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <returns>DataSet</returns>
        public DataSet FindDoctorForERP(string inHosid)
        {
            try
            {
                string sqlLongTerm = string.Empty;
                string sqlTemp = string.Empty;
                DataSet ds = new DataSet();

                // Reads every column of both order tables for one admission, with no joins and no
                // filters beyond the admission ID.
                sqlLongTerm = @"SELECT * FROM C_LONGTERMMEDORD where INHOSID=@INHOSID";
                sqlTemp = @"SELECT * FROM C_TEMPMEDORD  where INHOSID=@INHOSID";

                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add("@INHOSID", inHosid);
                // Both calls fill the same DataSet, under the table names C_LONGTERMMEDORD and
                // C_TEMPMEDORD, so callers look the tables up by those names. The one parameter
                // collection is reused for both queries.
                this.data.ExecuteDataset(sqlLongTerm, paras, ds, "C_LONGTERMMEDORD");
                this.data.ExecuteDataset(sqlTemp, paras, ds, "C_TEMPMEDORD");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室医嘱 ----> 根据日期
        /// 住院据此单
        /// ListBill【6】
        /// </summary>
        /// <param name="inHosOfficeId">科室编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindInHosLongTermMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
        {
            try
            {
                string sqlLongTermMedOrdInfo = string.Empty;
                DataSet dsLongTermMedOrdInfo = new DataSet();
                QueryParameterCollection paras = new QueryParameterCollection();

                // Plain inner joins: an order whose USAGEID or FREQID has no row in C_MEDUSAGE or
                // C_PERFORMFREQ is left out, unlike the left joins of the sheet queries. The
                // department is matched through the inpatient record H_INHOS_RECORD. The OCCURDATE
                // window includes its start and excludes its end, so passing one midnight and the
                // next covers exactly one day, and back-to-back windows never overlap. Rows are
                // sorted by date, then admission, then order number.
                sqlLongTermMedOrdInfo = @"SELECT CL.*, CU.MEDUSAGE,CP.PERFORMFREQ,PATIENTNAME,OFFICEBEDID,OFFICE  INHOSOFFICE, ''  MARK " +
                                       " FROM C_LONGTERMMEDORD  CL,C_MEDUSAGE  CU,C_PERFORMFREQ  CP,H_INHOS_RECORD H,T_PATIENT_INFO TP,T_OFFICE TF " +
                                       " WHERE CL.USAGEID = CU.USAGEID AND CL.FREQID = CP.FREQID AND CL.INHOSID = H.INHOSID AND H.DIAGNOSEID = TP.DIAGNOSEID" +
                                       "\tAND H.INHOSOFFICEID = TF.OFFICEID AND H.INHOSOFFICEID = :INHOSOFFICEID " +
                                       "\tAND OCCURDATE >= :STARTTIME AND OCCURDATE < :ENDTIME  ORDER BY OCCURDATE,INHOSID,PARENTNO,CHILDNO";

                paras.Add(":INHOSOFFICEID", inHosOfficeId);
                // Convert.ToDateTime parses using the current culture. A string it cannot parse
                // throws FormatException, which the catch rewraps as LogonException; a null string
                // gives DateTime.MinValue.
                paras.Add(":STARTTIME", Convert.ToDateTime(startTime));
                paras.Add(":ENDTIME", Convert.ToDateTime(endTime));

                this.data.ExecuteDataset(sqlLongTermMedOrdInfo, paras, dsLongTermMedOrdInfo);
                return dsLongTermMedOrdInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室医嘱 ----> 根据日期
        /// ListBill【6】
        /// </summary>
        /// <param name="inHosOfficeId">科室编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindInHosTempMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
        {
            try
            {
                string sqlTempMedOrdInfo = string.Empty;
                DataSet dsTempMedOrdInfo = new DataSet();
                QueryParameterCollection paras = new QueryParameterCollection();

                // Same shape as the long-term inpatient query, reading C_TEMPMEDORD instead. The
                // inner joins, the start-inclusive, end-exclusive date window and the sort are
                // identical.
                sqlTempMedOrdInfo = @"SELECT C.*, CU.MEDUSAGE,CP.PERFORMFREQ,PATIENTNAME,OFFICEBEDID,OFFICE  INHOSOFFICE, ''  MARK " +
                                    " FROM C_TEMPMEDORD C,C_MEDUSAGE  CU,C_PERFORMFREQ  CP,H_INHOS_RECORD H,T_PATIENT_INFO TP,T_OFFICE TF " +
                                    " WHERE C.USAGEID = CU.USAGEID AND C.FREQID = CP.FREQID AND C.INHOSID = H.INHOSID AND H.DIAGNOSEID = TP.DIAGNOSEID" +
                                    "\tAND H.INHOSOFFICEID = TF.OFFICEID AND H.INHOSOFFICEID = :INHOSOFFICEID " +
                                    "\tAND OCCURDATE >= :STARTTIME AND OCCURDATE < :ENDTIME  ORDER BY OCCURDATE,INHOSID,PARENTNO,CHILDNO";

                paras.Add(":INHOSOFFICEID", inHosOfficeId);
                paras.Add(":STARTTIME", Convert.ToDateTime(startTime));
                // Both bounds go through Convert.ToDateTime, so the same parsing and null rules as
                // the long-term method apply.
                paras.Add(":ENDTIME", Convert.ToDateTime(endTime));

                this.data.ExecuteDataset(sqlTempMedOrdInfo, paras, dsTempMedOrdInfo);
                return dsTempMedOrdInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询科室医嘱 ----> 根据日期
        /// 出院据此单
        /// ListBill【6】
        /// </summary>
        /// <param name="inHosOfficeId">科室编号</param>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <returns>DataSet</returns>
        public DataSet FindOutHosLongTermMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
        {
            try
            {
                string sqlOutHosLongTermMedOrdInfo = string.Empty;
                DataSet dsOutHosLongTermMedOrdInfo = new DataSet();
                QueryParameterCollection paras = new QueryParameterCollection();

                // Reads C_OUTHOSLTMEDORD against H_LEAVEHOS_RECORD. The extra CURRENTINHOSMARK
                // match pairs each order with the leave record carrying the same mark, not with
                // every leave record of the admission. The office, date window and sort work as in
                // the inpatient queries.
                sqlOutHosLongTermMedOrdInfo = @"SELECT C.*, CU.MEDUSAGE,CP.PERFORMFREQ,PATIENTNAME,OFFICEBEDID,OFFICE  INHOSOFFICE, ''  MARK " +
                                                " FROM C_OUTHOSLTMEDORD C,C_MEDUSAGE  CU,C_PERFORMFREQ  CP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO TP,T_OFFICE TF " +
                                                " WHERE C.USAGEID = CU.USAGEID AND C.FREQID = CP.FREQID AND C.INHOSID = H.INHOSID AND H.DIAGNOSEID = TP.DIAGNOSEID" +
                                                "\tAND H.INHOSOFFICEID = TF.OFFICEID AND H.INHOSOFFICEID = :INHOSOFFICEID " +
                                                "\tAND OCCURDATE >= :STARTTIME AND OCCURDATE < :ENDTIME AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK ORDER BY OCCURDATE,INHOSID,PARENTNO,CHILDNO";

                paras.Add(":INHOSOFFICEID", inHosOfficeId);
                paras.Add(":STARTTIME", Convert.ToDateTime(startTime));
                // The end bound is excluded by the query, so an end at midnight leaves out orders
                // that occur exactly at that moment.
                paras.Add(":ENDTIME", Convert.ToDateTime(endTime));

                this.data.ExecuteDataset(sqlOutHosLongTermMedOrdInfo, paras, dsOutHosLongTermMedOrdInfo);
                return dsOutHosLongTermMedOrdInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室医嘱 ----> 根据日期
        /// ListBill【6】
        /// </summary>
        /// <param name="inHosOfficeId">科室编号</param>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <returns>DataSet</returns>
        public DataSet FindOutHosTempMedOrdInfo(string inHosOfficeId, string startTime, string endTime)
        {
            try
            {
                string sqlOutHosTempMedOrdInfo = string.Empty;
                DataSet dsOutHosTempMedOrdInfo = new DataSet();
                QueryParameterCollection paras = new QueryParameterCollection();

                // Discharge temporary counterpart of the method above, reading C_OUTHOSTEMPMEDORD
                // with the same inner joins, mark match, date window and sort.
                sqlOutHosTempMedOrdInfo = @"SELECT C.*, CU.MEDUSAGE,CP.PERFORMFREQ,PATIENTNAME,OFFICEBEDID,OFFICE  INHOSOFFICE, ''  MARK " +
                                                " FROM C_OUTHOSTEMPMEDORD C,C_MEDUSAGE  CU,C_PERFORMFREQ  CP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO TP,T_OFFICE TF " +
                                                " WHERE C.USAGEID = CU.USAGEID AND C.FREQID = CP.FREQID AND C.INHOSID = H.INHOSID AND H.DIAGNOSEID = TP.DIAGNOSEID" +
                                                "\tAND H.INHOSOFFICEID = TF.OFFICEID AND H.INHOSOFFICEID = :INHOSOFFICEID " +
                                                "\tAND OCCURDATE >= :STARTTIME AND OCCURDATE < :ENDTIME AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK ORDER BY OCCURDATE,INHOSID,PARENTNO,CHILDNO";

                paras.Add(":INHOSOFFICEID", inHosOfficeId);
                paras.Add(":STARTTIME", Convert.ToDateTime(startTime));
                paras.Add(":ENDTIME", Convert.ToDateTime(endTime));

                // Fills a new DataSet that the method returns to its caller, so repeated calls
                // never share result tables.
                this.data.ExecuteDataset(sqlOutHosTempMedOrdInfo, paras, dsOutHosTempMedOrdInfo);
                return dsOutHosTempMedOrdInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
