/*
 * Builds and runs dispensing-sheet queries: one for ward orders of inpatients and two for
 * operation dispensing. Each method concatenates a SQL text and adds four parameters: storeroom,
 * office, and a start and end time parsed with Convert.ToDateTime. It then fills a new DataSet
 * through the class's data member's ExecuteDataset. The ward sheet picks its row source from a
 * sign argument. The operation sheet either takes office and times from the caller or first reads
 * them from an apply record through an ApplyDrawLeechdomDAO built on the same data member.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Doctor
{
    public partial class ReportDoctorDAO
    {
        #region 住院摆药台单
        /// <summary>
        /// 住院摆药台单
        /// </summary>
        /// <param name="sign">1 长期医嘱 2 临时医嘱 3 精麻毒</param>
        public DataSet GetBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string sign)
        {
            // Date parsing runs inside the try as well, so a bad time string is rethrown as a
            // LogonException below just like a database error.
            try
            {
                // The outer query runs over the derived table C, which is appended by the branches
                // below. It sums AMOUNT and MONEY again across all union branches, so an item that
                // several branches return with the same price, office and EXECTYPE ends up as one
                // line. Example: the long-term branch gives item X at price 2.5 with amount 4 and
                // money 10, and the temporary branch gives the same key with amount 2 and money 5.
                // Sign 3 then returns X once, with amount 6 and money 15.
                string sqlStr = "SELECT  C.ITEMNO,C.LEECHDOMNAME ,"
                                 + "SUM(C.AMOUNT) AMOUNT,C."
                                 + "SPECS,C.TOXICITY,SUM(C.MONEY) MONEY ,C.OFFICE,C.OFFICEID,C.EXECTYPE,C.UNITPRICE FROM ";
                // Stays empty until ExecuteDataset fills it; it is the value handed back to the
                // caller.
                DataSet tempDs = new DataSet();
                QueryParameterCollection prams = new QueryParameterCollection(4);
                // Sign 1 takes long-term orders. These are drug rows of type '药品费' from
                // C_LONGTERMMEDORD, matched to executions on PARENTNO and CHILDNO. They are joined
                // with attached material rows of type '医材费' from C_LTATTMEDORD, matched on
                // PARENTNO and ATTACHNO instead.
                if (sign == "1")
                {
                    // Each branch keeps only dispensing records with LEECHDOMSTATE 0 and
                    // SENDLEECHDOMMARK 0 for the billing office and storeroom. Their execution
                    // date must lie in the BETWEEN range, which includes both ends. The codex
                    // subquery keeps items whose TOXICITY is NULL or contains none of the three
                    // markers, so signs 1 and 2 never list what sign 3 lists. OFFICE is taken from
                    // the order's EXECOFFICEID, not from the billing office used as the filter.
                    sqlStr += "( SELECT A2.ITEMNO ,A2.UNITPRICE,SUM(A2.PAYSUM)  MONEY,A3.LEECHDOMNAME,"
                                     + "A3.SPECS,A3.TOXICITY, SUM(A2.AMOUNT)  AMOUNT,A4.OFFICE,A4.OFFICEID,A2.EXECTYPE FROM ("
                                     + " SELECT A.*,A1.EXECTYPE FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOSLEECHDOM_RECORD H WHERE (A1.DETAILACCOUNTID=H.DETAILACCOUNTID "
                                     + " AND H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND A.INHOSID=H.INHOSID "
                                     + " AND A.ITEMNO=H.LEECHDOMNO AND A.INHOSID=A1.INHOSID  AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE ='药品费' AND "
                                     + " A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) )  A2, (SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL "
                                     + "WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY is null or (T_CODEX.TOXICITY not like '%精%' and T_CODEX.TOXICITY not like '%麻%' and T_CODEX.TOXICITY not like '%毒%')) "
                                     + " )   A3,T_OFFICE  A4 WHERE A2.ITEMNO=A3.LEECHDOMNO AND A2.EXECOFFICEID=A4.OFFICEID "
                                     + "GROUP BY  A2.ITEMNO,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY,A2.UNITPRICE,A4.OFFICE,A2.EXECTYPE,A4.OFFICEID "
                                     + "UNION ALL SELECT M2.ITEMNO ,M2.UNITPRICE,SUM(M2.PAYSUM)  MONEY,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY, "
                                     + "SUM(M2.AMOUNT)  AMOUNT,M4.OFFICE,M4.OFFICEID,M2.EXECTYPE FROM ( SELECT M.* ,M1.EXECTYPE FROM C_LTATTMEDORD M,C_LTATTMEDORDEXEC M1,"
                                     + "H_INHOSLEECHDOM_RECORD H WHERE (M1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 "
                                     + "AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND M.INHOSID=H.INHOSID AND M.ITEMNO=H.LEECHDOMNO AND M.INHOSID=M1.INHOSID  "
                                     + "AND M.PARENTNO=M1.PARENTNO AND M.ATTACHNO=M1.ATTACHNO AND M.MEDORDTYPE ='医材费' AND  M1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) )  M2, "
                                     + "(SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL "
                                     + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY is null or (T_CODEX.TOXICITY not like '%精%' and T_CODEX.TOXICITY not like '%麻%' and T_CODEX.TOXICITY not like '%毒%')) "
                                     + " )  M3,T_OFFICE  M4 WHERE M2.ITEMNO=M3.LEECHDOMNO AND M2.EXECOFFICEID=M4.OFFICEID GROUP BY  M2.ITEMNO "
                                     + " ,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY,M2.UNITPRICE,M4.OFFICE ,M2.EXECTYPE,M4.OFFICEID )";
                }
                else if (sign == "2")
                {
                    // Sign 2 has the same shape for temporary orders. It reads C_TEMPMEDORD with
                    // C_TEMPMEDORDEXEC for drugs and C_TEMPATTMEDORD with C_TEMPATTMEDORDEXEC for
                    // attached materials, with the same filter that excludes toxic items.
                    sqlStr += "( SELECT  B2.ITEMNO ,B2.UNITPRICE,SUM(B2.PAYSUM)  MONEY,B3.LEECHDOMNAME,B3.SPECS,"
                                          + "B3.TOXICITY,SUM(B2.AMOUNT)  AMOUNT,B4.OFFICE,B4.OFFICEID,B2.EXECTYPE FROM ( SELECT B.*,B1.EXECTYPE FROM C_TEMPMEDORD B,"
                                          + "C_TEMPMEDORDEXEC B1,H_INHOSLEECHDOM_RECORD H WHERE (B1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 AND "
                                          + " H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND B.INHOSID=H.INHOSID AND B.ITEMNO=H.LEECHDOMNO AND B.INHOSID=B1.INHOSID  "
                                          + "AND B.PARENTNO=B1.PARENTNO AND B.CHILDNO=B1.CHILDNO AND B.MEDORDTYPE ='药品费' AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) )  B2, "
                                          + "( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL "
                                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY is null or (T_CODEX.TOXICITY not like '%精%' and T_CODEX.TOXICITY not like '%麻%' and T_CODEX.TOXICITY not like '%毒%')) "
                                          + " )    B3,T_OFFICE  B4 "
                                          + "WHERE B2.ITEMNO=B3.LEECHDOMNO AND B2.EXECOFFICEID=B4.OFFICEID GROUP BY B2.ITEMNO ,B3.LEECHDOMNAME,B3.SPECS,B3.TOXICITY"
                                          + ",B2.UNITPRICE,B4.OFFICE,B4.OFFICEID,B2.EXECTYPE  UNION ALL  "
                                          + "SELECT  N2.ITEMNO ,N2.UNITPRICE,SUM(N2.PAYSUM)  MONEY,N3.LEECHDOMNAME,N3.SPECS, N3.TOXICITY,SUM(N2.AMOUNT)  AMOUNT "
                                          + ",N4.OFFICE,N4.OFFICEID,N2.EXECTYPE FROM ( "
                                          + "SELECT N.*,N1.EXECTYPE FROM C_TEMPATTMEDORD N,C_TEMPATTMEDORDEXEC N1,H_INHOSLEECHDOM_RECORD H WHERE (N1.DETAILACCOUNTID=H.DETAILACCOUNTID "
                                          + " AND H.LEECHDOMSTATE =0  AND  H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID "
                                          + "AND N.INHOSID=H.INHOSID AND N.ITEMNO=H.LEECHDOMNO AND N.INHOSID=N1.INHOSID   AND N.PARENTNO=N1.PARENTNO AND N.ATTACHNO=N1.ATTACHNO "
                                          + " AND N.MEDORDTYPE ='医材费' AND  N1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) )  N2, "
                                          + "( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL "
                                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY is null or (T_CODEX.TOXICITY not like '%精%' and T_CODEX.TOXICITY not like '%麻%' and T_CODEX.TOXICITY not like '%毒%')) "
                                          + " )   N3,T_OFFICE   N4 WHERE N2.ITEMNO=N3.LEECHDOMNO AND N2.EXECOFFICEID=N4.OFFICEID GROUP BY "
                                          + " N2.ITEMNO,N3.LEECHDOMNAME,N3.SPECS,N3.TOXICITY,N2.UNITPRICE,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE )";
                }
                else if (sign == "3")
                {
                    // Sign 3 unions all four order sources: long-term and temporary, drugs and
                    // attached materials. It inverts the codex filter to items whose TOXICITY
                    // contains at least one of the three markers. A NULL TOXICITY never satisfies
                    // LIKE, so such items appear only under signs 1 and 2. The extra opening
                    // parenthesis is closed at the end of this string, so the whole four-way union
                    // becomes the single derived table C.
                    sqlStr += "(( SELECT A2.ITEMNO ,A2.UNITPRICE,SUM(A2.PAYSUM)  MONEY,A3.LEECHDOMNAME,"
                                     + "A3.SPECS,A3.TOXICITY, SUM(A2.AMOUNT)  AMOUNT,A4.OFFICE,A4.OFFICEID,A2.EXECTYPE FROM ("
                                     + " SELECT A.*,A1.EXECTYPE FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOSLEECHDOM_RECORD H WHERE (A1.DETAILACCOUNTID=H.DETAILACCOUNTID "
                                     + " AND H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND A.INHOSID=H.INHOSID "
                                     + " AND A.ITEMNO=H.LEECHDOMNO AND A.INHOSID=A1.INHOSID  AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE IN('药品费') AND "
                                     + " A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) )  A2, (SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL "
                                     + "WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY  like '%精%' or T_CODEX.TOXICITY  like '%麻%' or T_CODEX.TOXICITY  like '%毒%') "
                                     + " )   A3,T_OFFICE  A4 WHERE A2.ITEMNO=A3.LEECHDOMNO AND A2.EXECOFFICEID=A4.OFFICEID "
                                     + "GROUP BY  A2.ITEMNO,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY,A2.UNITPRICE,A4.OFFICE,A2.EXECTYPE,A4.OFFICEID "
                                     + "UNION ALL SELECT M2.ITEMNO ,M2.UNITPRICE,SUM(M2.PAYSUM)  MONEY,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY, "
                                     + "SUM(M2.AMOUNT)  AMOUNT,M4.OFFICE,M4.OFFICEID,M2.EXECTYPE FROM ( SELECT M.* ,M1.EXECTYPE FROM C_LTATTMEDORD M,C_LTATTMEDORDEXEC M1,"
                                     + "H_INHOSLEECHDOM_RECORD H WHERE (M1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 "
                                     + "AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND M.INHOSID=H.INHOSID AND M.ITEMNO=H.LEECHDOMNO AND M.INHOSID=M1.INHOSID  "
                                     + "AND M.PARENTNO=M1.PARENTNO AND M.ATTACHNO=M1.ATTACHNO AND M.MEDORDTYPE IN('医材费') AND  M1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) )  M2, "
                                     + "(SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL "
                                     + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY  like '%精%' or T_CODEX.TOXICITY  like '%麻%' or T_CODEX.TOXICITY  like '%毒%') "
                                     + " )  M3,T_OFFICE  M4 WHERE M2.ITEMNO=M3.LEECHDOMNO AND M2.EXECOFFICEID=M4.OFFICEID GROUP BY  M2.ITEMNO "
                                     + " ,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY,M2.UNITPRICE,M4.OFFICE ,M2.EXECTYPE,M4.OFFICEID )" + " UNION ALL ( SELECT  B2.ITEMNO ,B2.UNITPRICE,SUM(B2.PAYSUM)  MONEY,B3.LEECHDOMNAME,B3.SPECS,"
                                          + "B3.TOXICITY,SUM(B2.AMOUNT)  AMOUNT,B4.OFFICE,B4.OFFICEID,B2.EXECTYPE FROM ( SELECT B.*,B1.EXECTYPE FROM C_TEMPMEDORD B,"
                                          + "C_TEMPMEDORDEXEC B1,H_INHOSLEECHDOM_RECORD H WHERE (B1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 AND "
                                          + " H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND B.INHOSID=H.INHOSID AND B.ITEMNO=H.LEECHDOMNO AND B.INHOSID=B1.INHOSID  "
                                          + "AND B.PARENTNO=B1.PARENTNO AND B.CHILDNO=B1.CHILDNO AND B.MEDORDTYPE IN('药品费') AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) )  B2, "
                                          + "( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL "
                                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY  like '%精%' or T_CODEX.TOXICITY  like '%麻%' or T_CODEX.TOXICITY  like '%毒%') "
                                          + " )    B3,T_OFFICE  B4 "
                                          + "WHERE B2.ITEMNO=B3.LEECHDOMNO AND B2.EXECOFFICEID=B4.OFFICEID GROUP BY B2.ITEMNO ,B3.LEECHDOMNAME,B3.SPECS,B3.TOXICITY"
                                          + ",B2.UNITPRICE,B4.OFFICE,B4.OFFICEID,B2.EXECTYPE UNION ALL "
                                          + "SELECT  N2.ITEMNO ,N2.UNITPRICE,SUM(N2.PAYSUM)  MONEY,N3.LEECHDOMNAME,N3.SPECS, N3.TOXICITY,SUM(N2.AMOUNT)  AMOUNT "
                                          + ",N4.OFFICE,N4.OFFICEID,N2.EXECTYPE FROM ( "
                                          + "SELECT N.*,N1.EXECTYPE FROM C_TEMPATTMEDORD N,C_TEMPATTMEDORDEXEC N1,H_INHOSLEECHDOM_RECORD H WHERE (N1.DETAILACCOUNTID=H.DETAILACCOUNTID "
                                          + " AND H.LEECHDOMSTATE =0  AND  H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID "
                                          + "AND N.INHOSID=H.INHOSID AND N.ITEMNO=H.LEECHDOMNO AND N.INHOSID=N1.INHOSID   AND N.PARENTNO=N1.PARENTNO AND N.ATTACHNO=N1.ATTACHNO "
                                          + " AND N.MEDORDTYPE IN('医材费') AND  N1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) )  N2, "
                                          + "( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL "
                                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY  like '%精%' or T_CODEX.TOXICITY  like '%麻%' or T_CODEX.TOXICITY  like '%毒%') "
                                          + " )   N3,T_OFFICE   N4 WHERE N2.ITEMNO=N3.LEECHDOMNO AND N2.EXECOFFICEID=N4.OFFICEID GROUP BY "
                                          + " N2.ITEMNO,N3.LEECHDOMNAME,N3.SPECS,N3.TOXICITY,N2.UNITPRICE,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE ) ) ";

                }
                // Gives the derived table the alias C. The grouping leaves out AMOUNT and MONEY,
                // which the outer SELECT sums. Rows come out sorted by office, then drug name,
                // then specification.
                sqlStr += "  C GROUP BY  C.ITEMNO , C.LEECHDOMNAME ,"
                                   + "C.SPECS,C.TOXICITY,C.OFFICE,C.OFFICEID,C.EXECTYPE,C.UNITPRICE ORDER BY C.OFFICE,C.LEECHDOMNAME,C.SPECS";
                //参数
                prams.Add(":INOFFICE", inOfficeId);
                // Names carry the colon prefix used in this SQL text. Each placeholder appears in
                // several branches but is added only once here.
                prams.Add(":STOREROOMID", pharmacyId);
                // Convert.ToDateTime parses with the current culture. An unparsable string throws
                // FormatException, and a null string yields DateTime.MinValue.
                prams.Add(":STARTTIME", System.Convert.ToDateTime(startTime));
                prams.Add(":ENDTIME", System.Convert.ToDateTime(endTime));
                // Runs the assembled text with the four parameters and fills tempDs in place.
                data.ExecuteDataset(sqlStr, prams, tempDs);
                return tempDs;
            }
            catch (Exception e)
            {
                // Parse and database failures alike are rethrown as LogonException, keeping the
                // original message and the original exception as inner.
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 手术摆药台单
        /// <summary>
        /// 手术摆药台单
        /// </summary>
        /// <param name="pharmacyId">库房ID</param>
        /// <param name="inOfficeId">科室ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        public DataSet GetOperationDrawLeechdom(string pharmacyId, string inOfficeId, string startTime, string endTime)
        {
            try
            {
                string sqlStr = "";
                DataSet tempDs = new DataSet();
                QueryParameterCollection prams = new QueryParameterCollection(4);
                // Unlike the ward sheet, this reads H_INHOSLEECHDOM_RECORD directly. It filters on
                // the occurring office OCCUROFFICEID and on OPERATEDATE, with no LEECHDOMSTATE
                // condition and no TOXICITY filter, so ordinary and toxic items come back
                // together. MONEY and AMOUNT are summed per item, price, trade name,
                // specification, unit, toxicity, office and LEECHDOMCLASS. No ORDER BY is applied.
                sqlStr = " SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TC.TRADENAME,TC.SPECS,TC.UNIT,T.TOXICITY," +
                  "  SUM(H.AMOUNT)  AMOUNT,TOF.OFFICE,TOF.OFFICEID,T.LEECHDOMCLASS" +
                  "  FROM H_INHOSLEECHDOM_RECORD H,T_CODEX T,T_CODEX_DETAIL TC,T_OFFICE TOF" +
                  "  WHERE TC.LEECHDOMNO=T.LEECHDOMNO" +
                  "  AND H.LEECHDOMNO = TC.LEECHDOMDETAILNO AND H.OCCUROFFICEID =TOF.OFFICEID" +
                  "  AND H.STOREROOMID =@STOREROOMID AND H.OCCUROFFICEID =@OCCUROFFICEID AND H.SENDLEECHDOMMARK =0" +
                  "  AND H.OPERATEDATE BETWEEN @STARTTIME AND @ENDTIME" +
                  "  GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.TRADENAME,TC.SPECS,TC.UNIT,T.TOXICITY," +
                  "  TOF.OFFICE,TOF.OFFICEID,T.LEECHDOMCLASS ";
                // These names use the @ prefix, matching the placeholders in this text. inOfficeId
                // is bound to OCCUROFFICEID, the office where the record occurred.
                prams.Add("@STOREROOMID", pharmacyId);
                prams.Add("@OCCUROFFICEID", inOfficeId);
                // Parsed the same way as in the ward sheet. An unparsable string throws
                // FormatException before any query runs.
                prams.Add("@STARTTIME", Convert.ToDateTime(startTime));
                prams.Add("@ENDTIME", Convert.ToDateTime(endTime));
                data.ExecuteDataset(sqlStr, prams, tempDs);
                return tempDs;
            }
            catch (Exception ce)
            {
                // Failures are rethrown as a plain Exception with the original as inner, not as
                // the LogonException used by the ward sheet.
                throw new Exception(ce.Message, ce);
            }
        }
        /// <summary>
        /// 手术摆药台单
        /// </summary>
        /// <param name="applyId">摆药申请ID</param>
        /// <param name="pharmacyId">药房ID</param>
        public DataSet GetOperationDrawLeechdom(string applyId, string pharmacyId)
        {
            try
            {
                string sqlStr = "";
                DataSet tempDs = new DataSet();
                QueryParameterCollection prams = new QueryParameterCollection(4);
                // The apply record supplies the office, time range and drug type, so the caller
                // only passes the apply ID and the pharmacy.
                EntityData.His.Doctor.ApplyDrawLeechdomData appData = new EntityData.His.Doctor.ApplyDrawLeechdomData();
                // The helper DAO shares this class's data member, so the lookup and the query
                // below go through the same data access object.
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO appDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                appData = (EntityData.His.Doctor.ApplyDrawLeechdomData)appDAO.FindRequestInfo(applyId, 0);

                // When no apply row matches, an empty DataSet without tables is returned and no
                // dispensing query runs.
                if (appData.Tables[0].Rows.Count < 1)
                {
                    return tempDs;
                }
                // Only the first row of the apply lookup is used. The times are turned into
                // strings here and parsed again by Convert.ToDateTime below. A DBNull value
                // becomes an empty string, which fails to parse with FormatException.
                string starttime = appData.Tables[0].Rows[0]["STARTTIME"].ToString().Trim();
                string endtime = appData.Tables[0].Rows[0]["ENDTIME"].ToString().Trim();
                string officeId = appData.Tables[0].Rows[0]["OFFICEID"].ToString();
                string leechdomType = appData.Tables[0].Rows[0]["LEECHDOMTYPE"].ToString();
                // For '精麻毒', the query keeps items whose TOXICITY contains any of the three
                // markers. The rest of the query matches the date-range overload.
                if (leechdomType == "精麻毒")
                {
                    sqlStr = " SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TC.TRADENAME,TC.SPECS,TC.UNIT,T.TOXICITY," +
                     "  SUM(H.AMOUNT)  AMOUNT,TOF.OFFICE,TOF.OFFICEID,T.LEECHDOMCLASS" +
                     "  FROM H_INHOSLEECHDOM_RECORD H,T_CODEX T,T_CODEX_DETAIL TC,T_OFFICE TOF" +
                     "  WHERE TC.LEECHDOMNO=T.LEECHDOMNO" +
                     "  AND H.LEECHDOMNO = TC.LEECHDOMDETAILNO" +
                     "  AND H.OCCUROFFICEID =TOF.OFFICEID" +
                     "  AND H.STOREROOMID =@STOREROOMID" +
                     "  AND H.OCCUROFFICEID =@OCCUROFFICEID" +
                     "  AND H.SENDLEECHDOMMARK =0" +
                     "  AND (T.TOXICITY LIKE '%精%' OR T.TOXICITY LIKE '%麻%' OR T.TOXICITY LIKE '%毒%')" +
                     "  AND H.OPERATEDATE BETWEEN @STARTTIME AND @ENDTIME" +
                     "  GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.TRADENAME,TC.SPECS,TC.UNIT,T.TOXICITY," +
                     "  TOF.OFFICE,TOF.OFFICEID,T.LEECHDOMCLASS";
                }
                // For '普通', the query keeps items containing none of the markers. NOT LIKE on a
                // NULL TOXICITY is not true, so items with no TOXICITY value are returned by
                // neither branch, unlike signs 1 and 2 of the ward sheet.
                if (leechdomType == "普通")
                {
                    sqlStr = " SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TC.TRADENAME,TC.SPECS,TC.UNIT,T.TOXICITY," +
                  "  SUM(H.AMOUNT)  AMOUNT,TOF.OFFICE,TOF.OFFICEID,T.LEECHDOMCLASS" +
                  "  FROM H_INHOSLEECHDOM_RECORD H,T_CODEX T,T_CODEX_DETAIL TC,T_OFFICE TOF" +
                  "  WHERE TC.LEECHDOMNO=T.LEECHDOMNO" +
                  "  AND H.LEECHDOMNO = TC.LEECHDOMDETAILNO AND H.OCCUROFFICEID =TOF.OFFICEID" +
                  "  AND H.STOREROOMID =@STOREROOMID AND H.OCCUROFFICEID =@OCCUROFFICEID" +
                  "  AND H.SENDLEECHDOMMARK =0" +
                  "  AND TOXICITY NOT LIKE '%精%' AND T.TOXICITY NOT LIKE '%麻%' AND T.TOXICITY NOT LIKE '%毒%'" +
                  "  AND H.OPERATEDATE BETWEEN @STARTTIME AND @ENDTIME" +
                  "  GROUP BY H.LEECHDOMNO,H.UNITPRICE,TC.TRADENAME,TC.SPECS,TC.UNIT,T.TOXICITY," +
                  "  TOF.OFFICE,TOF.OFFICEID,T.LEECHDOMCLASS ";
                }
                // The storeroom comes from the caller, while the office and both times come from
                // the apply record read above.
                prams.Add("@STOREROOMID", pharmacyId);
                prams.Add("@OCCUROFFICEID", officeId);
                prams.Add("@STARTTIME", Convert.ToDateTime(starttime));
                prams.Add("@ENDTIME", Convert.ToDateTime(endtime));
                data.ExecuteDataset(sqlStr, prams, tempDs);
                return tempDs;
            }
            catch (Exception ce)
            {
                // Wrapped the same way as in the date-range overload, with the original exception
                // kept as inner.
                throw new Exception(ce.Message, ce);
            }
        }
        #endregion

    }
}
