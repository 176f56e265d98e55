/*
 * Runs report queries that find inpatient drug and supply orders executed in a time window whose
 * dispensing records are billed to a given ward, and returns each result as a DataSet. Every query
 * method follows one path: create an empty DataSet and parameter collection, build a SQL string,
 * bind the ward id, a storeroom id in two overloads, and a date range parsed from strings, then
 * pass all three to ExecuteDataset on the shared data field and return the DataSet. Each query
 * unions four order sources: long-term orders, long-term attached orders, temporary orders and
 * temporary attached orders. Any failure is rethrown as LogonException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Doctor;


namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// 统计报表的数据库查询类
    /// </summary>
    public partial class ReportDoctorDAO
    {
        /// <summary>
        /// Data access object that every query method runs through. No method checks it, so it must
        /// be set before any Find call.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Keeps the supplied data access object for all later queries. There is no null check, so
        /// a null argument only shows up when a Find method fails inside its try block, and it then
        /// surfaces as LogonException.
        /// </summary>
        public ReportDoctorDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Leaves data null. The Find methods dereference it inside their try blocks, so calling
        /// one on an instance built this way ends in a LogonException that wraps a
        /// NullReferenceException.
        /// </summary>
        public ReportDoctorDAO()
        {

        }

        #region 入出院日报表联查病区、药房
        /// <param name="inOffice">病区</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">最终时间</param>
        /// <returns>查询结果集</returns>
        public DataSet FindBillDrawPharmacy(string inOffice, string startTime, string endTime)
        {

            // Everything from building the parameters to running the query sits inside this try,
            // so date parse errors and database errors both leave the method as LogonException.
            try
            {
                string sql;
                // A new DataSet per call keeps one report's rows from mixing with another's. The
                // same object is passed to ExecuteDataset and then returned, so whatever is loaded
                // into it is the result.
                DataSet ds = new DataSet();
                // The argument 3 matches the three distinct names added below. :INOFFICE,
                // :STARTTIME and :ENDTIME each appear four times in the SQL, once per union
                // branch, yet each is added only once.
                QueryParameterCollection filters = new QueryParameterCollection(3);

                #region 药房数据集
                // Yields the distinct executing offices, with name and id from T_OFFICE via
                // EXECOFFICEID. Each of the four branches joins an order table to its execution
                // table and to H_INHOSLEECHDOM_RECORD. It keeps records with LEECHDOMSTATE 0 and
                // SENDLEECHDOMMARK 0 that are billed to :INOFFICE and executed between :STARTTIME
                // and :ENDTIME inclusive. Long-term and temporary branches match executions on
                // CHILDNO and take drug fee ('药品费') rows. Attached branches match on ATTACHNO and
                // take medical material fee ('医材费') rows. UNION ALL keeps cross-branch duplicates,
                // so the outer DISTINCT leaves one row per office, sorted by name.
                sql = "SELECT DISTINCT C.OFFICE,C.OFFICEID " +
                      "FROM ( " +
                      //长期
                      "SELECT DISTINCT TC.OFFICE,TC.OFFICEID FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOSLEECHDOM_RECORD H,T_OFFICE TC " +
                      "WHERE A1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0    " +
                      " AND H.SENDLEECHDOMMARK = 0 " +
                        "AND H.BILLOFOFFICEID=:INOFFICE AND A.INHOSID=H.INHOSID " +
                      "AND A.ITEMNO=H.LEECHDOMNO AND A.INHOSID=A1.INHOSID  AND A.PARENTNO=A1.PARENTNO " +
                      "AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE IN('药品费') " +
                      "AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME " +
                      "AND A.EXECOFFICEID=TC.OFFICEID " +
                      "UNION ALL " +
                      "SELECT DISTINCT TC.OFFICE,TC.OFFICEID FROM C_LTATTMEDORD M,C_LTATTMEDORDEXEC M1,H_INHOSLEECHDOM_RECORD H,T_OFFICE TC " +
                      "WHERE M1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 " +
                        "AND H.BILLOFOFFICEID=:INOFFICE AND M.INHOSID=H.INHOSID AND M.ITEMNO=H.LEECHDOMNO" +
                      "  AND M.INHOSID=M1.INHOSID  AND M.PARENTNO=M1.PARENTNO AND M.ATTACHNO=M1.ATTACHNO" +
                      "  AND M.MEDORDTYPE IN('医材费') AND  M1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME" +
                      "  AND M.EXECOFFICEID=TC.OFFICEID " +
                      //临时
                      "UNION ALL " +
                      "SELECT DISTINCT TC.OFFICE,TC.OFFICEID FROM C_TEMPMEDORD B,C_TEMPMEDORDEXEC B1,H_INHOSLEECHDOM_RECORD H,T_OFFICE TC " +
                      "WHERE B1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 " +
                        "AND  H.BILLOFOFFICEID=:INOFFICE AND B.INHOSID=H.INHOSID AND B.ITEMNO=H.LEECHDOMNO" +
                      "  AND B.INHOSID=B1.INHOSID  AND B.PARENTNO=B1.PARENTNO AND B.CHILDNO=B1.CHILDNO" +
                      "  AND B.MEDORDTYPE IN('药品费') AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME" +
                      "  AND B.EXECOFFICEID=TC.OFFICEID " +
                      "UNION ALL " +
                      "SELECT DISTINCT TC.OFFICE,TC.OFFICEID FROM C_TEMPATTMEDORD N,C_TEMPATTMEDORDEXEC N1,H_INHOSLEECHDOM_RECORD H,T_OFFICE TC " +
                      "WHERE N1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND  H.SENDLEECHDOMMARK = 0 " +
                        "AND H.BILLOFOFFICEID=:INOFFICE AND N.INHOSID=H.INHOSID AND N.ITEMNO=H.LEECHDOMNO " +
                      "  AND N.INHOSID=N1.INHOSID   AND N.PARENTNO=N1.PARENTNO AND N.ATTACHNO=N1.ATTACHNO " +
                      "  AND N.MEDORDTYPE IN('医材费') AND  N1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME " +
                      "  AND N.EXECOFFICEID=TC.OFFICEID " +
                      ") C " +
                      "ORDER BY C.OFFICE";

                // Bound by name to every :INOFFICE occurrence. The value is compared with
                // H.BILLOFOFFICEID, not with the executing office that the rows return.
                filters.Add(":INOFFICE", inOffice);
                // Convert.ToDateTime parses with the current culture. A null string becomes
                // DateTime.MinValue, and text it cannot parse throws FormatException, which the
                // catch turns into LogonException.
                filters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                // BETWEEN includes both ends. A date-only endTime parses to midnight, so it admits
                // executions at or before that instant and none later that day.
                filters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // The names given to Add carry the colon, so they match the placeholders in the
                // SQL text exactly. ds goes in as a reference and is returned as the method's
                // result.
                data.ExecuteDataset(sql, filters, ds);

                #endregion

                return ds;
            }
            catch (Exception exp)
            {
                // Only the message and the original exception, as inner exception, are carried
                // over. Callers that catch SqlException or FormatException directly will never see
                // them, because every failure arrives as LogonException.
                throw new LogonException(exp.Message, exp);

            }

        }
        #endregion

        #region 入出院日报表联查 药库
        /// <param name="inOffice">病区</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">最终时间</param>
        /// <returns>查询结果集</returns>
        public DataSet FindBillDrawLeechdom(string inOffice, string startTime, string endTime)
        {

            // Same failure handling as FindBillDrawPharmacy: parse errors and query errors become
            // LogonException.
            try
            {
                string sql;
                // A fresh DataSet per call, handed to ExecuteDataset and then returned.
                DataSet ds = new DataSet();
                // Three distinct names, matching the three Add calls below. Each placeholder
                // repeats across the four branches.
                QueryParameterCollection filters = new QueryParameterCollection(3);

                #region 药库数据集
                // Totals each item per executing office and EXECTYPE. Each branch picks order rows
                // plus their execution's EXECTYPE under the office query's filters. It then
                // inner-joins the T_CODEX/T_CODEX_DETAIL catalog view on ITEMNO and T_OFFICE on
                // EXECOFFICEID, so items missing from the catalog drop out. Branch groups include
                // UNITPRICE but the outer group does not, so price splits merge. Example: 2 units
                // paid 10 at 5.0 and 3 units paid 18 at 6.0 give branch rows (2, 10) and (3, 18),
                // then one outer row with AMOUNT 5 and MONEY 28.
                sql = "SELECT  C.ITEMNO,C.LEECHDOMNAME ,SUM(C.AMOUNT) AMOUNT,C.SPECS,C.TOXICITY,SUM(C.MONEY) MONEY " +
                "   ,C.OFFICE,C.OFFICEID,C.EXECTYPE " +
                      "FROM (" +
                        "( SELECT A2.ITEMNO ,A2.UNITPRICE,SUM(A2.PAYSUM)  MONEY,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY, SUM(A2.AMOUNT)  AMOUNT,A4.OFFICE,A4.OFFICEID " +
                      "  ,A2.EXECTYPE FROM (" +
                      " SELECT A.*,A1.EXECTYPE FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOSLEECHDOM_RECORD H WHERE " +
                      "(A1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND H.BILLOFOFFICEID=:INOFFICE AND A.INHOSID=H.INHOSID AND A.ITEMNO=H.LEECHDOMNO " +
                     "  AND A.INHOSID=A1.INHOSID  AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO" +
                     "  AND A.MEDORDTYPE IN('药品费') AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) " +
                      ")  A2," +
                      "(SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                     " FROM T_CODEX ,T_CODEX_DETAIL" +
                      " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) " +
                      "  A3,T_OFFICE A4 " +
                      "WHERE A2.ITEMNO=A3.LEECHDOMNO AND A2.EXECOFFICEID=A4.OFFICEID GROUP BY " +
                      "  A2.ITEMNO,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY,A2.UNITPRICE,A4.OFFICE,A2.EXECTYPE,A4.OFFICEID" +
                      " UNION ALL " +
                      "SELECT M2.ITEMNO ,M2.UNITPRICE,SUM(M2.PAYSUM)  MONEY,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY, SUM(M2.AMOUNT)  AMOUNT,M4.OFFICE,M4.OFFICEID " +
                      "  ,M2.EXECTYPE FROM (" +
                      " SELECT M.* ,M1.EXECTYPE FROM C_LTATTMEDORD M,C_LTATTMEDORDEXEC M1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (M1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND H.BILLOFOFFICEID=:INOFFICE AND M.INHOSID=H.INHOSID AND M.ITEMNO=H.LEECHDOMNO" +
                      "  AND M.INHOSID=M1.INHOSID  AND M.PARENTNO=M1.PARENTNO AND M.ATTACHNO=M1.ATTACHNO" +
                      "  AND M.MEDORDTYPE IN('医材费') AND  M1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) " +
                      ") M2," +
                      "(SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                      "  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) M3,T_OFFICE M4 " +
                      "WHERE M2.ITEMNO=M3.LEECHDOMNO AND M2.EXECOFFICEID=M4.OFFICEID GROUP BY " +
                      "  M2.ITEMNO ,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY,M2.UNITPRICE,M4.OFFICE " +
                      ",M2.EXECTYPE,M4.OFFICEID " +
                      ") UNION ALL " +
                      "( SELECT  B2.ITEMNO ,B2.UNITPRICE,SUM(B2.PAYSUM)  MONEY,B3.LEECHDOMNAME,B3.SPECS, B3.TOXICITY,SUM(B2.AMOUNT)  AMOUNT,B4.OFFICE,B4.OFFICEID " +
                      "  ,B2.EXECTYPE FROM (" +
                      " SELECT B.*,B1.EXECTYPE FROM C_TEMPMEDORD B,C_TEMPMEDORDEXEC B1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (B1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND  H.BILLOFOFFICEID=:INOFFICE AND B.INHOSID=H.INHOSID AND B.ITEMNO=H.LEECHDOMNO" +
                      "  AND B.INHOSID=B1.INHOSID  AND B.PARENTNO=B1.PARENTNO AND B.CHILDNO=B1.CHILDNO" +
                      "  AND B.MEDORDTYPE IN('药品费') AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME)" +
                      ") B2," +
                      "( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                      "  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) " +
                      "  B3,T_OFFICE B4 " +
                      "WHERE B2.ITEMNO=B3.LEECHDOMNO AND B2.EXECOFFICEID=B4.OFFICEID GROUP BY " +
                      "  B2.ITEMNO ,B3.LEECHDOMNAME,B3.SPECS,B3.TOXICITY,B2.UNITPRICE,B4.OFFICE,B4.OFFICEID " +
                      ",B2.EXECTYPE " +
                      " UNION ALL " +
                      " SELECT  N2.ITEMNO ,N2.UNITPRICE,SUM(N2.PAYSUM)  MONEY,N3.LEECHDOMNAME,N3.SPECS, N3.TOXICITY,SUM(N2.AMOUNT)  AMOUNT " +
                      "  ,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE FROM (" +
                      " SELECT N.*,N1.EXECTYPE FROM C_TEMPATTMEDORD N,C_TEMPATTMEDORDEXEC N1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (N1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND  H.SENDLEECHDOMMARK = 0 " +
                        "AND H.BILLOFOFFICEID=:INOFFICE AND N.INHOSID=H.INHOSID AND N.ITEMNO=H.LEECHDOMNO" +
                      "  AND N.INHOSID=N1.INHOSID   AND N.PARENTNO=N1.PARENTNO AND N.ATTACHNO=N1.ATTACHNO" +
                      "  AND N.MEDORDTYPE IN('医材费') AND  N1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                      ") N2," +
                      "( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                     " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) N3,T_OFFICE N4" +
                     " WHERE N2.ITEMNO=N3.LEECHDOMNO AND N2.EXECOFFICEID=N4.OFFICEID GROUP BY " +
                     " N2.ITEMNO ,N3.LEECHDOMNAME,N3.SPECS,N3.TOXICITY,N2.UNITPRICE,N4.OFFICE,N4.OFFICEID" +
                     ",N2.EXECTYPE)" +
                      ") C GROUP BY " +
                      "  C.ITEMNO , C.LEECHDOMNAME ,C.SPECS,C.TOXICITY,C.OFFICE,C.OFFICEID,C.EXECTYPE" +
                      " ORDER BY C.OFFICE,C.LEECHDOMNAME,C.SPECS";

                // The Add calls follow the order in which the placeholders first appear in the SQL
                // text.
                filters.Add(":INOFFICE", inOffice);
                // Parsed as in FindBillDrawPharmacy. Null gives DateTime.MinValue, and unparseable
                // text throws and is rethrown as LogonException.
                filters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                // Inclusive upper bound of the BETWEEN on each execution table's EXECDATE.
                filters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // Result columns are ITEMNO, LEECHDOMNAME, AMOUNT, SPECS, TOXICITY, MONEY, OFFICE,
                // OFFICEID and EXECTYPE, ordered by office, drug name and spec.
                data.ExecuteDataset(sql, filters, ds);

                #endregion

                return ds;
            }
            catch (Exception exp)
            {
                // Wraps every failure, including a null data field, in LogonException with the
                // original as inner exception.
                throw new LogonException(exp.Message, exp);

            }

        }
        #endregion

        #region 入出院日报表联查 药库
        /// <param name="inOfficeId">病区</param>
        /// <param name="pharmacyId">药房</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">最终时间</param>
        /// <returns>查询结果集</returns>
        public DataSet FindBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime)
        {

            // Same try pattern as the other overloads, with a storeroom filter bound alongside the
            // ward.
            try
            {
                string sql;
                DataSet ds = new DataSet();
                // Four distinct names: ward, storeroom, start and end. Each repeats in all four
                // branches.
                QueryParameterCollection filters = new QueryParameterCollection(4);

                #region 药库数据集
                // Differs from the three-argument overload in three ways. First, every branch also
                // requires H.STOREROOMID = :STOREROOMID. Second, long-term and temporary branches
                // accept Chinese herbal medicine ('中草药') rows as well as drug fee rows, while
                // attached branches still take only '医材费'. Third, LEECHDOMCLASS comes from the
                // catalog view, and the outer GROUP BY keeps UNITPRICE and LEECHDOMCLASS, so price
                // splits are not merged. The earlier example stays as two rows, (2, 10) at 5.0 and
                // (3, 18) at 6.0.
                sql = "SELECT  C.ITEMNO,C.LEECHDOMNAME ,SUM(C.AMOUNT) AMOUNT,C.SPECS,C.TOXICITY,SUM(C.MONEY) MONEY " +
                "   ,C.OFFICE,C.OFFICEID,C.EXECTYPE,C.UNITPRICE,C.LEECHDOMCLASS " +
                      "FROM (" +
                        "( SELECT A2.ITEMNO ,A2.UNITPRICE,SUM(A2.PAYSUM)  MONEY,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY, SUM(A2.AMOUNT)  AMOUNT,A4.OFFICE,A4.OFFICEID " +
                      "  ,A2.EXECTYPE,A3.LEECHDOMCLASS FROM (" +
                      " SELECT A.*,A1.EXECTYPE FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOSLEECHDOM_RECORD H WHERE " +
                      "(A1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND A.INHOSID=H.INHOSID AND A.ITEMNO=H.LEECHDOMNO " +
                     "  AND A.INHOSID=A1.INHOSID  AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO" +
                     "  AND (A.MEDORDTYPE IN('药品费') OR A.MEDORDTYPE IN('中草药')) AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) " +
                      ")  A2," +
                      "(SELECT LEECHDOMCLASS,TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                     " FROM T_CODEX ,T_CODEX_DETAIL" +
                      " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) " +
                      "  A3,T_OFFICE A4 " +
                      "WHERE A2.ITEMNO=A3.LEECHDOMNO AND A2.EXECOFFICEID=A4.OFFICEID GROUP BY " +
                      "  A2.ITEMNO,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY,A2.UNITPRICE,A4.OFFICE,A2.EXECTYPE,A4.OFFICEID,A3.LEECHDOMCLASS" +
                      " UNION ALL " +
                      "SELECT M2.ITEMNO ,M2.UNITPRICE,SUM(M2.PAYSUM)  MONEY,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY, SUM(M2.AMOUNT)  AMOUNT,M4.OFFICE,M4.OFFICEID " +
                      "  ,M2.EXECTYPE,M3.LEECHDOMCLASS FROM (" +
                      " SELECT M.* ,M1.EXECTYPE FROM C_LTATTMEDORD M,C_LTATTMEDORDEXEC M1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (M1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND M.INHOSID=H.INHOSID AND M.ITEMNO=H.LEECHDOMNO" +
                      "  AND M.INHOSID=M1.INHOSID  AND M.PARENTNO=M1.PARENTNO AND M.ATTACHNO=M1.ATTACHNO" +
                      "  AND M.MEDORDTYPE IN('医材费') AND  M1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) " +
                      ") M2," +
                      "(SELECT LEECHDOMCLASS,TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                      "  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) M3,T_OFFICE M4 " +
                      "WHERE M2.ITEMNO=M3.LEECHDOMNO AND M2.EXECOFFICEID=M4.OFFICEID GROUP BY " +
                      "  M2.ITEMNO ,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY,M2.UNITPRICE,M4.OFFICE " +
                      ",M2.EXECTYPE,M4.OFFICEID,M3.LEECHDOMCLASS " +
                      ") UNION ALL " +
                      "( SELECT  B2.ITEMNO ,B2.UNITPRICE,SUM(B2.PAYSUM)  MONEY,B3.LEECHDOMNAME,B3.SPECS, B3.TOXICITY,SUM(B2.AMOUNT)  AMOUNT,B4.OFFICE,B4.OFFICEID " +
                      "  ,B2.EXECTYPE,B3.LEECHDOMCLASS FROM (" +
                      " SELECT B.*,B1.EXECTYPE FROM C_TEMPMEDORD B,C_TEMPMEDORDEXEC B1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (B1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND  H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND B.INHOSID=H.INHOSID AND B.ITEMNO=H.LEECHDOMNO" +
                      "  AND B.INHOSID=B1.INHOSID  AND B.PARENTNO=B1.PARENTNO AND B.CHILDNO=B1.CHILDNO" +
                      "  AND (B.MEDORDTYPE IN('药品费') OR B.MEDORDTYPE IN('中草药'))  AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME)" +
                      ") B2," +
                      "( SELECT LEECHDOMCLASS,TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                      "  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) " +
                      "  B3,T_OFFICE B4 " +
                      "WHERE B2.ITEMNO=B3.LEECHDOMNO AND B2.EXECOFFICEID=B4.OFFICEID GROUP BY " +
                      "  B2.ITEMNO ,B3.LEECHDOMNAME,B3.SPECS,B3.TOXICITY,B2.UNITPRICE,B4.OFFICE,B4.OFFICEID " +
                      ",B2.EXECTYPE,B3.LEECHDOMCLASS" +
                      " UNION ALL " +
                      " SELECT  N2.ITEMNO ,N2.UNITPRICE,SUM(N2.PAYSUM)  MONEY,N3.LEECHDOMNAME,N3.SPECS, N3.TOXICITY,SUM(N2.AMOUNT)  AMOUNT " +
                      "  ,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE,N3.LEECHDOMCLASS FROM (" +
                      " SELECT N.*,N1.EXECTYPE FROM C_TEMPATTMEDORD N,C_TEMPATTMEDORDEXEC N1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (N1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND  H.SENDLEECHDOMMARK = 0 " +
                        "AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND N.INHOSID=H.INHOSID AND N.ITEMNO=H.LEECHDOMNO" +
                      "  AND N.INHOSID=N1.INHOSID   AND N.PARENTNO=N1.PARENTNO AND N.ATTACHNO=N1.ATTACHNO" +
                      "  AND N.MEDORDTYPE IN('医材费') AND  N1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                      ") N2," +
                      "( SELECT LEECHDOMCLASS,TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                     " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) N3,T_OFFICE N4" +
                     " WHERE N2.ITEMNO=N3.LEECHDOMNO AND N2.EXECOFFICEID=N4.OFFICEID GROUP BY " +
                     " N2.ITEMNO ,N3.LEECHDOMNAME,N3.SPECS,N3.TOXICITY,N2.UNITPRICE,N4.OFFICE,N4.OFFICEID" +
                     ",N2.EXECTYPE,N3.LEECHDOMCLASS)" +
                      ") C GROUP BY " +
                      "  C.ITEMNO , C.LEECHDOMNAME ,C.SPECS,C.TOXICITY,C.OFFICE,C.OFFICEID,C.EXECTYPE,C.UNITPRICE,C.LEECHDOMCLASS" +
                      " ORDER BY C.OFFICE,C.LEECHDOMNAME,C.SPECS";

                // Ward id, compared with H.BILLOFOFFICEID in every branch.
                filters.Add(":INOFFICE", inOfficeId);
                // Storeroom id, compared with H.STOREROOMID in every branch. A storeroom with no
                // matching records yields no rows.
                filters.Add(":STOREROOMID", pharmacyId);
                // Dates parse as in the other overloads, and a parse failure is rethrown as
                // LogonException.
                filters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                filters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // The columns are those of the three-argument overload plus UNITPRICE and
                // LEECHDOMCLASS. Rows are ordered by office, drug name and spec.
                data.ExecuteDataset(sql, filters, ds);

                #endregion

                return ds;
            }
            catch (Exception exp)
            {
                // Same wrapping as the other overloads: message kept, original exception as inner.
                throw new LogonException(exp.Message, exp);

            }

        }
        #endregion

        #region 入出院日报表联查 药库
        /// <param name="inOfficeId">病区</param>
        /// <param name="pharmacyId">药房</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">最终时间</param>
        /// <returns>查询结果集</returns>
        public DataSet FindBillDrawLeechdom(string inOfficeId, string pharmacyId, string startTime, string endTime, string leechdomType, string applyID)
        {

            // Same flow as the four-argument overload, with two more caller values copied into
            // every result row.
            try
            {
                string sql;
                DataSet ds = new DataSet();
                // Six distinct names: the two copied values plus ward, storeroom, start and end.
                QueryParameterCollection filters = new QueryParameterCollection(6);

                #region 药库数据集
                // Joins and the storeroom filter match the four-argument overload. However, only
                // '药品费' and '医材费' rows count, with no herbal rows, LEECHDOMCLASS is absent, and
                // the outer GROUP BY drops UNITPRICE, so price splits merge as in the
                // three-argument overload. :LEECHDOMTYPE and :APPLYID appear only in the outer
                // SELECT list, aliased LEECHDOMTYPE and APPLYID. They filter nothing, and every
                // returned row carries the caller's two values unchanged.
                sql = "SELECT  C.ITEMNO,C.LEECHDOMNAME ,SUM(C.AMOUNT) AMOUNT,C.SPECS,C.TOXICITY,SUM(C.MONEY) MONEY " +
                "   ,C.OFFICE,C.OFFICEID,C.EXECTYPE," + ":LEECHDOMTYPE" + "  LEECHDOMTYPE" +
                ", " + ":APPLYID" + "  APPLYID FROM (" +
                        "( SELECT A2.ITEMNO ,A2.UNITPRICE,SUM(A2.PAYSUM)  MONEY,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY, SUM(A2.AMOUNT)  AMOUNT,A4.OFFICE,A4.OFFICEID " +
                      "  ,A2.EXECTYPE FROM (" +
                      " SELECT A.*,A1.EXECTYPE FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOSLEECHDOM_RECORD H WHERE " +
                      "(A1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND A.INHOSID=H.INHOSID AND A.ITEMNO=H.LEECHDOMNO " +
                     "  AND A.INHOSID=A1.INHOSID  AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO" +
                     "  AND A.MEDORDTYPE IN('药品费') AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) " +
                      ")  A2," +
                      "(SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                     " FROM T_CODEX ,T_CODEX_DETAIL" +
                      " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) " +
                      "  A3,T_OFFICE A4 " +
                      "WHERE A2.ITEMNO=A3.LEECHDOMNO AND A2.EXECOFFICEID=A4.OFFICEID GROUP BY " +
                      "  A2.ITEMNO,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY,A2.UNITPRICE,A4.OFFICE,A2.EXECTYPE,A4.OFFICEID" +
                      " UNION ALL " +
                      "SELECT M2.ITEMNO ,M2.UNITPRICE,SUM(M2.PAYSUM)  MONEY,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY, SUM(M2.AMOUNT)  AMOUNT,M4.OFFICE,M4.OFFICEID " +
                      "  ,M2.EXECTYPE FROM (" +
                      " SELECT M.* ,M1.EXECTYPE FROM C_LTATTMEDORD M,C_LTATTMEDORDEXEC M1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (M1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND M.INHOSID=H.INHOSID AND M.ITEMNO=H.LEECHDOMNO" +
                      "  AND M.INHOSID=M1.INHOSID  AND M.PARENTNO=M1.PARENTNO AND M.ATTACHNO=M1.ATTACHNO" +
                      "  AND M.MEDORDTYPE IN('医材费') AND  M1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) " +
                      ") M2," +
                      "(SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                      "  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) M3,T_OFFICE M4 " +
                      "WHERE M2.ITEMNO=M3.LEECHDOMNO AND M2.EXECOFFICEID=M4.OFFICEID GROUP BY " +
                      "  M2.ITEMNO ,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY,M2.UNITPRICE,M4.OFFICE " +
                      ",M2.EXECTYPE,M4.OFFICEID " +
                      ") UNION ALL " +
                      "( SELECT  B2.ITEMNO ,B2.UNITPRICE,SUM(B2.PAYSUM)  MONEY,B3.LEECHDOMNAME,B3.SPECS, B3.TOXICITY,SUM(B2.AMOUNT)  AMOUNT,B4.OFFICE,B4.OFFICEID " +
                      "  ,B2.EXECTYPE FROM (" +
                      " SELECT B.*,B1.EXECTYPE FROM C_TEMPMEDORD B,C_TEMPMEDORDEXEC B1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (B1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 " +
                                        "AND  H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND B.INHOSID=H.INHOSID AND B.ITEMNO=H.LEECHDOMNO" +
                      "  AND B.INHOSID=B1.INHOSID  AND B.PARENTNO=B1.PARENTNO AND B.CHILDNO=B1.CHILDNO" +
                      "  AND B.MEDORDTYPE IN('药品费') AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME)" +
                      ") B2," +
                      "( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                      "  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) " +
                      "  B3,T_OFFICE B4 " +
                      "WHERE B2.ITEMNO=B3.LEECHDOMNO AND B2.EXECOFFICEID=B4.OFFICEID GROUP BY " +
                      "  B2.ITEMNO ,B3.LEECHDOMNAME,B3.SPECS,B3.TOXICITY,B2.UNITPRICE,B4.OFFICE,B4.OFFICEID " +
                      ",B2.EXECTYPE " +
                      " UNION ALL " +
                      " SELECT  N2.ITEMNO ,N2.UNITPRICE,SUM(N2.PAYSUM)  MONEY,N3.LEECHDOMNAME,N3.SPECS, N3.TOXICITY,SUM(N2.AMOUNT)  AMOUNT " +
                      "  ,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE FROM (" +
                      " SELECT N.*,N1.EXECTYPE FROM C_TEMPATTMEDORD N,C_TEMPATTMEDORDEXEC N1,H_INHOSLEECHDOM_RECORD H WHERE" +
                      " (N1.DETAILACCOUNTID=H.DETAILACCOUNTID " +
                      " AND H.LEECHDOMSTATE =0  AND  H.SENDLEECHDOMMARK = 0 " +
                        "AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND N.INHOSID=H.INHOSID AND N.ITEMNO=H.LEECHDOMNO" +
                      "  AND N.INHOSID=N1.INHOSID   AND N.PARENTNO=N1.PARENTNO AND N.ATTACHNO=N1.ATTACHNO" +
                      "  AND N.MEDORDTYPE IN('医材费') AND  N1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                      ") N2," +
                      "( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME" +
                      "  FROM T_CODEX ,T_CODEX_DETAIL " +
                     " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) N3,T_OFFICE N4" +
                     " WHERE N2.ITEMNO=N3.LEECHDOMNO AND N2.EXECOFFICEID=N4.OFFICEID GROUP BY " +
                     " N2.ITEMNO ,N3.LEECHDOMNAME,N3.SPECS,N3.TOXICITY,N2.UNITPRICE,N4.OFFICE,N4.OFFICEID" +
                     ",N2.EXECTYPE)" +
                      ") C GROUP BY " +
                      "  C.ITEMNO , C.LEECHDOMNAME ,C.SPECS,C.TOXICITY,C.OFFICE,C.OFFICEID,C.EXECTYPE " +
                      " ORDER BY C.OFFICE,C.LEECHDOMNAME,C.SPECS";

                // These two are bound first, matching the order of their first appearance in the
                // SQL text. Their values only label rows.
                filters.Add(":LEECHDOMTYPE", leechdomType);
                filters.Add(":APPLYID", applyID);
                filters.Add(":INOFFICE", inOfficeId);
                // Restricts every branch to records whose H.STOREROOMID equals pharmacyId.
                filters.Add(":STOREROOMID", pharmacyId);
                // Parsed as in the other overloads. Null gives DateTime.MinValue, and bad text
                // ends as LogonException.
                filters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                filters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // Result columns are those of the three-argument overload plus LEECHDOMTYPE and
                // APPLYID.
                data.ExecuteDataset(sql, filters, ds);

                #endregion

                return ds;
            }
            catch (Exception exp)
            {
                // Any failure, from parsing through the query, leaves here as LogonException with
                // the original as inner exception.
                throw new LogonException(exp.Message, exp);

            }

        }
        #endregion


    }
}
