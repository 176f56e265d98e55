/*
 * Runs read-only SQL reports over inpatient charge detail rows (H_INHOSCHARGE_DETAIL) and related
 * patient, stay, office and summary tables, for daily pharmacy and nursing statistics, patient
 * charge totals, operator lists and specimen barcode printing. Every method builds one SQL string,
 * binds named ':' parameters into a QueryParameterCollection and passes both to the shared data
 * field, which either fills a new DataSet or returns one scalar. No state is kept between calls,
 * so the methods can be called in any order. Methods wrapped in try/catch rethrow any failure as
 * LogonException carrying the original message and inner exception; the others let exceptions pass
 * unchanged. Three methods filter by whole day, either with DATE(...) against a time-stripped
 * value or with a 00:00:00 to 23:59:59 range, while the others that take times compare them as
 * given.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Inpatient
{
    public partial class InHosChargeDetailDAO : IEntityDAO
    {
        #region 查询住院药品发药统计报表相关信息

        /// <summary>
        /// 查询住院药品发药统计报表相关信息
        /// </summary>
        /// <param name="statDateTime"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindDaySaleStatReportInfo(DateTime statDateTime, string pharmacyId)
        {
            // Sums MONEY per office for items '01', '02' and '04' executed by the given pharmacy
            // on one day. Rows with no occurring office are counted under their billing office in
            // the first half, and rows with one are counted under that occurring office in the
            // second half. UNION ALL keeps the halves apart, so an office can appear in two rows,
            // one from each half, and the caller receives both.
            string queryStr = "";

            DataSet dataSet = new DataSet();

            QueryParameterCollection queryParameters = new QueryParameterCollection();

            // The first half treats both '' and NULL as "no occurring office". :STATDATETIME and
            // :PHARMACYID each appear in both halves but are added only once below.
            queryStr = "SELECT SUM(MONEY) AS MONEY,T.OFFICEID,T.OFFICE FROM H_INHOSCHARGE_DETAIL H,T_OFFICE T "
                       + "WHERE (H.ITEMID = '01' OR H.ITEMID = '02' OR H.ITEMID = '04') AND "
                       + "H.BILLOFOFFICEID = T.OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL) AND "
                       + "DATE(H.OPERATEDATE) = :STATDATETIME" + " AND H.EXECOFFICEID = :PHARMACYID" +
                       " GROUP BY T.OFFICEID,T.OFFICE " +
                       "UNION ALL " +
                       "SELECT SUM(MONEY) AS MONEY,T.OFFICEID,T.OFFICE FROM H_INHOSCHARGE_DETAIL H,T_OFFICE T" +
                       " WHERE (H.ITEMID = '01' OR H.ITEMID = '02' OR H.ITEMID = '04') AND " +
                       "H.OCCUROFFICEID = T.OFFICEID AND " +
                       "DATE(H.OPERATEDATE) = :STATDATETIME" + " AND H.EXECOFFICEID = :PHARMACYID " +
                       "GROUP BY T.OFFICEID,T.OFFICE";
            // Date strips the time part so the value matches DATE(H.OPERATEDATE); a call made at
            // 15:40 still selects the whole day.
            queryParameters.Add(":STATDATETIME", statDateTime.Date);
            queryParameters.Add(":PHARMACYID", pharmacyId);

            // ExecuteDataset fills the DataSet created above instead of returning a new one, so
            // that same object is what the caller gets back.
            this.data.ExecuteDataset(queryStr, queryParameters, dataSet);

            return dataSet;
        }
        #endregion

        #region 查询病人指定时间截至的费用总和(已计费)

        /// <summary>
        /// 查询病人指定时间截至的费用总和(已计费)
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public decimal FindTotalMoneyByEndTime(string InHosID, int CurrentInHosMark, DateTime endTime)
        {
            // Adds up a patient's charges for one stay, identified by INHOSID and
            // CURRENTINHOSMARK, that were booked at or before endTime. It combines
            // H_INHOSCHARGE_DETAIL rows whose ACCOUNTSTYPE differs from '划价' with all matching
            // P_INHOSSENDLEECHDOM rows. Any failure, including a failed conversion, is rethrown as
            // LogonException with the original exception as the inner exception.
            try
            {
                string queryStr = "";

                // Each inner SELECT wraps its SUM in COALESCE, so the derived table always has two
                // non-null rows and the outer SUM never yields NULL. For example, 350.00 of detail
                // charges and no dispensing rows gives 350.00 + 0 = 350.00, and a patient with no
                // rows at all gets 0. Detail rows whose ACCOUNTSTYPE is NULL fail the <> test and
                // are left out. endTime is compared with its time part intact, unlike the
                // day-based reports here.
                queryStr = "SELECT SUM(MONEY) FROM (SELECT COALESCE(SUM(MONEY),0) AS MONEY FROM H_INHOSCHARGE_DETAIL "
                           + "WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND OPERATEDATE <=:ENDTIME AND ACCOUNTSTYPE <> '划价' " +
                           "UNION ALL " +
                           "SELECT COALESCE(SUM(MONEY),0) AS MONEY FROM P_INHOSSENDLEECHDOM " +
                           "WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND OPERATEDATE <=:ENDTIME) T";

                // Capacity 3 matches the three distinct placeholders; :INHOSID, :CURRENTINHOSMARK
                // and :ENDTIME each appear in both inner queries but are bound once.
                QueryParameterCollection queryParameters = new QueryParameterCollection(3);

                queryParameters.Add(":INHOSID", InHosID);
                queryParameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                queryParameters.Add(":ENDTIME", endTime);

                // Convert.ToDecimal turns the provider's scalar into a decimal. Because the outer
                // SUM always has a value, this query does not produce the DBNull that
                // Convert.ToDecimal would reject.
                decimal TotalMoney = Convert.ToDecimal(this.data.ExecuteScalar(queryStr, queryParameters));
                return TotalMoney;

            }
            catch (Exception ex)
            {
                //记录异常日志
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 科室护士费用清单统计查询

        /// <summary>
        /// 查询患者退费项目名称
        /// </summary>
        /// <param name="statDateTime"></param>
        /// <param name="execOfficeID"></param>
        /// <returns></returns>
        public DataSet QuaryChargeReturnInfo(DateTime statDateTime, string execOfficeID)
        {
            // Lists each charge row on one day for one executing office whose CANCELMARK is 2 and
            // whose item is not '01' to '04', with the patient's name, bed and ward office (the
            // stay's INHOSOFFICEID). The charge row is tied to its stay by both INHOSID and
            // CURRENTINHOSMARK, so it matches only the stay record with the same mark. There is no
            // try/catch, so errors reach the caller unwrapped.
            string queryStr = "";

            DataSet dataSet = new DataSet();

            QueryParameterCollection queryParameters = new QueryParameterCollection(2);

            // Inner joins through D_SUMMARY_INFO, H_INHOS_RECORD, T_PATIENT_INFO and T_OFFICE mean
            // a charge row missing any of those links is not listed. Rows are ordered by ward
            // office name, then OFFICEBEDID.
            queryStr = "SELECT H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.OFFICEBEDID,T_OFFICE.OFFICE AS INHOSOFFICE,"
                       + "T_PATIENT_INFO.PATIENTNAME,D_SUMMARY_INFO.CHARGEITEM,H_INHOSCHARGE_DETAIL.MONEY,"
                       + "H_INHOSCHARGE_DETAIL.OPERATEDATE FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,H_INHOS_RECORD,"
                       +
                       "T_PATIENT_INFO,T_OFFICE WHERE H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID" +
                       " AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = :EXECOFFICEID" +
                       " AND H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID" +
                       " AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK" +
                       " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID" +
                       " AND DATE(H_INHOSCHARGE_DETAIL.OPERATEDATE) = :STATDATETIME" +
                       " AND D_SUMMARY_INFO.ITEMID NOT IN ('01','02','03','04') AND H_INHOSCHARGE_DETAIL.CANCELMARK = 2" +
                       " AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID" +
                       " ORDER BY T_OFFICE.OFFICE,H_INHOS_RECORD.OFFICEBEDID";

            // The time part is stripped so the value matches DATE(OPERATEDATE).
            queryParameters.Add(":STATDATETIME", statDateTime.Date);
            queryParameters.Add(":EXECOFFICEID", execOfficeID);

            this.data.ExecuteDataset(queryStr, queryParameters, dataSet);

            return dataSet;
        }
        #endregion

               #region 查询操作员

        /// <summary>
        /// 查询操作员
        /// </summary>
        /// <returns></returns>
        public DataSet FindOperatorIDByOperateDate(DateTime startDate, DateTime endDate)
        {
            // Returns the distinct operator IDs found in advance records, advance dealings or
            // discharge records within [startDate, endDate]. UNION ALL gathers the three ID lists
            // and the outer DISTINCT collapses repeats, so an operator present in all three tables
            // appears once. BETWEEN is inclusive at both ends and the times are used as passed, so
            // a caller who wants whole days must pass 00:00:00 and an end-of-day time itself.
            try
            {
                string queryStr = string.Empty;

                DataSet dataSet = new DataSet();

                QueryParameterCollection queryParameters = new QueryParameterCollection();

                // The discharge table stores its operator in LEAVEHOSOPERATORID and its date in
                // LEAVEHOSTRANSACTDATE; the alias gives all three SELECTs the single column name
                // OPERATORID that the outer DISTINCT reads.
                queryStr = "SELECT DISTINCT OPERATORID FROM ( SELECT OPERATORID FROM H_ADVANCE_RECORD WHERE OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE " +
                           "UNION ALL SELECT OPERATORID FROM H_DEAL_ADVANCE WHERE OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE " +
                           "UNION ALL SELECT LEAVEHOSOPERATORID AS OPERATORID FROM H_LEAVEHOS_RECORD WHERE LEAVEHOSTRANSACTDATE BETWEEN :STARTDATE AND :ENDDATE " +
                           ") T";

                queryParameters.Add(":STARTDATE", startDate);
                queryParameters.Add(":ENDDATE", endDate);

                // The result has one column, OPERATORID, in whatever order the database produces,
                // because there is no ORDER BY.
                this.data.ExecuteDataset(queryStr, queryParameters, dataSet);

                return dataSet;
            }
            catch (Exception ex)
            {
                //记录异常日志
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 住院病人条码管理

        /// <summary>
        /// 查询住院病人条码管理(Oracle)
        /// </summary>
        /// <param name="OperatorDate"></param>
        /// <returns></returns>
        public DataSet FindBarCode(DateTime operatorDate, string operID, string officeID)
        {
            // Builds the day range for operatorDate by formatting it with a fixed time and parsing
            // it back. For example, a value at 14:20 becomes 00:00:00 and 23:59:59 of the same
            // day.
            DateTime DateSearch = Convert.ToDateTime(operatorDate.ToString("yyyy-MM-dd 00:00:00"));
            DateTime DateSearchNext = Convert.ToDateTime(operatorDate.ToString("yyyy-MM-dd 23:59:59"));

            // Lists non-drug charge rows (items other than '01' to '04') that have a CHECKID, are
            // not cancelled (CANCELMARK = 0) and were entered during that day for one office, each
            // tagged with PRINTMARK 0 or 1. PRINTMARK is 1 when H_BAR_CODE holds a row whose
            // CODEID equals the CHECKID and whose CREATEDATE is at or after the start of the day,
            // and 0 otherwise. A row matches the office by BILLOFOFFICEID when it has no occurring
            // office, or by OCCUROFFICEID when it has one. Four UNION ALL branches cover the two
            // marks crossed with the two office rules, and the whole result is sorted newest
            // OPERATEDATE first.
            try
            {
                string queryStr = string.Empty;

                DataSet dataSet = new DataSet();

                QueryParameterCollection queryParameters = new QueryParameterCollection();

                // Oracle and the other database use the same four branches and differ only in how
                // a missing occurring office is tested. Oracle stores an empty string as NULL, so
                // IS NULL and IS NOT NULL are enough there, while the other text also checks for
                // '' explicitly.
                if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                {
                    // Branch one covers charges with no bar code yet, a matching billing office
                    // and no occurring office. GROUP BY over every selected column collapses rows
                    // that agree on all of them, so two identical charge lines for the same
                    // CHECKID at the same OPERATEDATE show up once.
                    queryStr = " SELECT 0 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID, " +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE AS EXECOFFICE " +
                                "FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF " +
                                " WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' " +
                                "AND A.ITEMID <> '02' AND A.ITEMID <> '03' AND A.ITEMID <> '04' " +

                                " AND (A.CHECKID is not null AND NOT exists (SELECT CODEID FROM H_BAR_CODE where " +
                                "A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE1)) " +

                                " AND A.OPERATEDATE>=:OPERATEDATE2 " +

                                " AND A.OPERATEDATE<=:OPERATEDATE3 " +

                                " AND A.BILLOFOFFICEID=:OFFICEID1 AND A.ITEMID=D_SUMMARY_INFO.ITEMID AND A.CANCELMARK=0 " +
                                " AND (A.OCCUROFFICEID IS NULL ) " +

                                "  AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID " +
                                " " +
                                "GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID," +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE  " +
                                "" +
                                "UNION ALL " +
                                "SELECT 1 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID, " +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE AS EXECOFFICE " +
                                "FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF " +
                                " WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' " +
                                "AND A.ITEMID <>'02' AND A.ITEMID <> '03' AND A.ITEMID <> '04'" +

                                "AND (A.CHECKID is not null " +
                                "  AND exists (SELECT CODEID FROM H_BAR_CODE where " +
                                "A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE4)) " +

                                "  AND A.OPERATEDATE>=:OPERATEDATE5 " +

                                " AND A.OPERATEDATE<=:OPERATEDATE6 " +

                                "  AND A.BILLOFOFFICEID=:OFFICEID2 AND A.ITEMID=D_SUMMARY_INFO.ITEMID " +
                                " AND A.CANCELMARK=0 AND (A.OCCUROFFICEID IS NULL ) " +
                                "AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID " +
                                "" +
                                "GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID," +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE" +
                                " " +
                                "UNION ALL " +
                                "SELECT 0 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID, " +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE AS EXECOFFICE " +
                                "FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF " +
                                " WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' " +
                                "AND A.ITEMID <> '02' AND A.ITEMID <> '03' AND A.ITEMID <> '04'" +

                                "AND (A.CHECKID is not null " +
                                "  AND NOT exists (SELECT CODEID FROM H_BAR_CODE where " +
                                "A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE7)) " +

                                "  AND A.OPERATEDATE>=:OPERATEDATE8 " +

                                " AND A.OPERATEDATE<=:OPERATEDATE9 " +

                                "  AND A.OCCUROFFICEID=:OFFICEID3 AND A.ITEMID=D_SUMMARY_INFO.ITEMID " +
                                " AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NOT NULL " +
                                "AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID " +
                                "" +
                                "GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID," +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE  " +
                                "" +
                                "UNION ALL " +
                                "SELECT 1 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID, " +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE AS EXECOFFICE " +
                                "FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF " +
                                " WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' " +
                                "AND A.ITEMID <>'02' AND A.ITEMID <> '03' AND A.ITEMID <> '04'" +

                                "AND (A.CHECKID is not null " +
                                "  AND exists (SELECT CODEID FROM H_BAR_CODE where " +
                                "A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE10)) " +

                                "  AND A.OPERATEDATE>=:OPERATEDATE11 " +

                                " AND A.OPERATEDATE<=:OPERATEDATE12 " +

                                "  AND A.OCCUROFFICEID=:OFFICEID4 AND A.ITEMID=D_SUMMARY_INFO.ITEMID " +
                                " AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NOT NULL " +
                                "AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID " +
                                "" +
                                "GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID," +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE  " +

                                " ORDER BY OPERATEDATE DESC";
                }
                else
                {
                    // This has the same four branches as the Oracle text, with '' treated like
                    // NULL for OCCUROFFICEID. Branches one and two accept NULL or '', and branches
                    // three and four require a value that is neither. The bar-code subqueries and
                    // parameter names match the Oracle text, so one set of Add calls below serves
                    // both.
                    queryStr = " SELECT 0 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID, " +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE AS EXECOFFICE " +
                                "FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF " +
                                " WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' " +
                                "AND A.ITEMID <> '02' AND A.ITEMID <> '03' AND A.ITEMID <> '04' " +

                                " AND (A.CHECKID is not null AND NOT exists (SELECT CODEID FROM H_BAR_CODE where " +
                                "A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE1)) " +

                                " AND A.OPERATEDATE>=:OPERATEDATE2 " +

                                " AND A.OPERATEDATE<=:OPERATEDATE3 " +

                                " AND A.BILLOFOFFICEID=:OFFICEID1 AND A.ITEMID=D_SUMMARY_INFO.ITEMID AND A.CANCELMARK=0 " +
                                " AND (A.OCCUROFFICEID IS NULL OR A.OCCUROFFICEID = '') " +

                                "  AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID " +
                                " " +
                                "GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID," +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE  " +
                                "" +
                                "UNION ALL " +
                                "SELECT 1 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID, " +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE AS EXECOFFICE " +
                                "FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF " +
                                " WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' " +
                                "AND A.ITEMID <>'02' AND A.ITEMID <> '03' AND A.ITEMID <> '04'" +

                                "AND (A.CHECKID is not null " +
                                "  AND exists (SELECT CODEID FROM H_BAR_CODE where " +
                                "A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE4)) " +

                                "  AND A.OPERATEDATE>=:OPERATEDATE5 " +

                                " AND A.OPERATEDATE<=:OPERATEDATE6 " +

                                "  AND A.BILLOFOFFICEID=:OFFICEID2 AND A.ITEMID=D_SUMMARY_INFO.ITEMID " +
                                " AND A.CANCELMARK=0 AND (A.OCCUROFFICEID IS NULL OR A.OCCUROFFICEID = '') " +
                                "AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID " +
                                "" +
                                "GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID," +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE" +
                                " " +
                                "UNION ALL " +
                                "SELECT 0 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID, " +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE AS EXECOFFICE " +
                                "FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF " +
                                " WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' " +
                                "AND A.ITEMID <> '02' AND A.ITEMID <> '03' AND A.ITEMID <> '04'" +

                                "AND (A.CHECKID is not null " +
                                "  AND NOT exists (SELECT CODEID FROM H_BAR_CODE where " +
                                "A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE7)) " +

                                "  AND A.OPERATEDATE>=:OPERATEDATE8 " +

                                " AND A.OPERATEDATE<=:OPERATEDATE9 " +

                                "  AND A.OCCUROFFICEID=:OFFICEID3 AND A.ITEMID=D_SUMMARY_INFO.ITEMID " +
                                " AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NOT NULL AND A.OCCUROFFICEID <> ''" +
                                "AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID " +
                                "" +
                                "GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID," +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE  " +
                                "" +
                                "UNION ALL " +
                                "SELECT 1 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID, " +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE AS EXECOFFICE " +
                                "FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF " +
                                " WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' " +
                                "AND A.ITEMID <>'02' AND A.ITEMID <> '03' AND A.ITEMID <> '04'" +

                                "AND (A.CHECKID is not null " +
                                "  AND exists (SELECT CODEID FROM H_BAR_CODE where " +
                                "A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE10)) " +

                                "  AND A.OPERATEDATE>=:OPERATEDATE11 " +

                                " AND A.OPERATEDATE<=:OPERATEDATE12 " +

                                "  AND A.OCCUROFFICEID=:OFFICEID4 AND A.ITEMID=D_SUMMARY_INFO.ITEMID " +
                                " AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NOT NULL AND A.OCCUROFFICEID <> ''" +
                                "AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID " +
                                "" +
                                "GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID," +
                                "D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY, " +
                                "P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE  " +

                                " ORDER BY OPERATEDATE DESC";
                }
                // Every placeholder in the query text has its own name, even where values repeat.
                // In each branch, the bar-code cutoff and the range start both get DateSearch, the
                // range end gets DateSearchNext, and the office slot gets officeID. Adding,
                // removing or reordering a branch means keeping these names and Add calls in step
                // with the text. These four entries belong to branch one (PRINTMARK 0, billing
                // office).
                queryParameters.Add(":OPERATEDATE1", DateSearch);
                queryParameters.Add(":OPERATEDATE2", DateSearch);
                queryParameters.Add(":OPERATEDATE3", DateSearchNext);
                queryParameters.Add(":OFFICEID1", officeID);

                // Branch two: PRINTMARK 1, matched by billing office.
                queryParameters.Add(":OPERATEDATE4", DateSearch);
                queryParameters.Add(":OPERATEDATE5", DateSearch);
                queryParameters.Add(":OPERATEDATE6", DateSearchNext);
                queryParameters.Add(":OFFICEID2", officeID);

                // Branch three: PRINTMARK 0, matched by occurring office.
                queryParameters.Add(":OPERATEDATE7", DateSearch);
                queryParameters.Add(":OPERATEDATE8", DateSearch);
                queryParameters.Add(":OPERATEDATE9", DateSearchNext);
                queryParameters.Add(":OFFICEID3", officeID);

                // Branch four: PRINTMARK 1, matched by occurring office.
                queryParameters.Add(":OPERATEDATE10", DateSearch);
                queryParameters.Add(":OPERATEDATE11", DateSearch);
                queryParameters.Add(":OPERATEDATE12", DateSearchNext);
                queryParameters.Add(":OFFICEID4", officeID);

                this.data.ExecuteDataset(queryStr, queryParameters, dataSet);

                return dataSet;
            }
            catch (Exception ex)
            {
                //记录异常日志
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 查询耗材

        /// <summary>
        /// 查询eip单据下的所有耗材
        /// </summary>
        /// <param name="ecip"></param>
        /// <returns></returns>
        public DataSet FindItemByEcipenum(string ecip)
        {
            // Returns the charge rows carrying one CHECKID (the ecip argument), with item texts,
            // the patient's name and sex, age, bed, billing office and executing office. T_OFFICE
            // is joined twice, once under its own name for BILLOFOFFICEID and once as A for
            // EXECOFFICEID. There is no date or CANCELMARK filter, so every row with that CHECKID
            // that has all the joined links is returned. Failures are rethrown as LogonException.
            string queryStr = "";
            DataSet dataSet = new DataSet();

            try
            {
                // The patient is reached through the stay record (H_INHOS_RECORD.DIAGNOSEID),
                // unlike FindBarCode, which joins the charge row's DIAGNOSEID to T_PATIENT_INFO
                // directly.
                queryStr = "SELECT H_INHOSCHARGE_DETAIL.CHECKID,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE ," +
                           "T_PATIENT_INFO.SEX,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,H_INHOSCHARGE_DETAIL.UNITECODE,H_INHOSCHARGE_DETAIL.UNITENAME,A.OFFICE AS EXECOFFICE,H_INHOS_RECORD.OFFICEBEDID " +
                           "FROM D_SUMMARY_INFO,H_INHOSCHARGE_DETAIL,T_PATIENT_INFO,T_OFFICE,H_INHOS_RECORD,T_OFFICE A " +
                           "WHERE H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID " +
                           "AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = T_OFFICE.OFFICEID AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = A.OFFICEID " +
                           "AND T_PATIENT_INFO.DIAGNOSEID = H_INHOS_RECORD.DIAGNOSEID AND H_INHOSCHARGE_DETAIL.CHECKID = :CHECKID";

                QueryParameterCollection queryParameters = new QueryParameterCollection(1);

                queryParameters.Add(":CHECKID", ecip);

                this.data.ExecuteDataset(queryStr, queryParameters, dataSet);

                return dataSet;

            }
            catch (Exception ex)
            {
                //记录异常日志
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 查询药库管理的药房进销存数据药剂收入明细报表

        /// <summary>
        /// 查询药库管理药房进销存数据药剂收入明细报表
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryDrugstoreMoneyByTempTable(DateTime startTime,DateTime endTime)
        {

            //获取数据
            string queryStr = string.Empty;
            // Sums MONEY per executing office and report item from H_INHOSINCOMESTATIC over
            // [startTime, endTime], counting only offices whose OFFICETYPE is '药房' and rows with
            // INHOSSTATE 0. The income table names the office as text, so the join to T_OFFICE is
            // on the OFFICE name rather than an ID, and EXECOFFICE must equal T_OFFICE.OFFICE
            // character for character. There is no try/catch, so errors propagate unwrapped.
            DataSet dataSet = new DataSet();
            QueryParameterCollection queryParameters = new QueryParameterCollection();

            queryStr = " SELECT EXECOFFICE,REPORTITEM,SUM(MONEY) AS MONEY " +
            " FROM H_INHOSINCOMESTATIC,T_OFFICE " +
            " WHERE OPERATEDATE >= :STARTTIME and OPERATEDATE <= :ENDTIME " +
            " AND H_INHOSINCOMESTATIC.EXECOFFICE = T_OFFICE.OFFICE " +
            " AND T_OFFICE.OFFICETYPE='药房' AND INHOSSTATE = 0" +
            " GROUP BY EXECOFFICE,REPORTITEM ";

            // Both bounds are inclusive and keep their time parts. Passing midnight as endTime
            // stops at the start of that day and leaves the rest of that day out.
            queryParameters.Add(":STARTTIME", startTime);
            queryParameters.Add(":ENDTIME", endTime);
            this.data.ExecuteDataset(queryStr,queryParameters, dataSet);

            return dataSet;
        }

        #endregion

    }

}
