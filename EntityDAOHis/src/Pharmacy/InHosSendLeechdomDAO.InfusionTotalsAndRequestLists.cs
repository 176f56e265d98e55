/*
 * Builds and runs read-only pharmacy queries over dispensing records and returns each result as a
 * filled DataSet. Two methods total infusion-drug sends and returns per drug from both
 * P_INHOSSENDLEECHDOM and P_LEAVEHOSSENDLEECHDOM: one for a single office, one across all offices.
 * Each takes a flag that drops the lower time bound. The other two form an overload pair: the
 * date-and-pharmacy version lists application headers whose OFFICESENDLEENUM column carries
 * P.APPLYID, and the string version takes such a value and lists that application's drug lines.
 * All four run their SQL through the class's data member and rethrow any failure as
 * LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;

namespace EntityDAO.His.Pharmacy
{
    public partial class InHosSendLeechdomDAO
    {
        /// <summary>
        /// 科室输液发药明细汇总
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="sumState"></param>
        /// <returns></returns>
        public System.Data.DataSet FindOfficeInfusionSum(string officeId, string pharmacyId, System.DateTime startTime, System.DateTime endTime, bool sumState)
        {
            // The whole build-and-run sequence sits in one try, so an error from parameter
            // formatting or from the database reaches the caller the same way.
            try
            {
                string sqlStr = string.Empty;
                DataSet ds = new DataSet();
                // Every placeholder written into the SQL text must get a matching entry here, with
                // the same colon-prefixed name.
                QueryParameterCollection queryParams = new QueryParameterCollection();
                // When sumState is true the query has no lower bound and totals every matching row
                // up to endTime. When it is false only rows with startTime < OPERATEDATE <=
                // endTime count. The start is exclusive, so a row stamped exactly at startTime is
                // left out, and consecutive windows that share a boundary do not double count.
                if (sumState)
                {
                    // Eight branches are joined by UNION ALL: two tables × two states (0 = sent, 2
                    // = returned) × two office rules. A row matches the office either by being
                    // billed to it with an empty or null OCCUROFFICEID, or by having OCCUROFFICEID
                    // equal to it. A row billed to this office but with OCCUROFFICEID set to
                    // another office is therefore excluded here. Only drugs whose
                    // T_CODEX_DETAIL.EXECTYPE equals the literal '输液' are included.
                    sqlStr = "SELECT LEECHDOMNO,TRADENAME,SPECS,SUM(AMOUNT)  AMOUNT,SUM(-RETURNAMOUNT)  RETURNAMOUNT,SUM(AMOUNT)+SUM(-RETURNAMOUNT)  TOTALAMOUNT,SUM(MONEY)  MONEY,LEECHDOMALIAS,DOSAGETYPE FROM ( " +
                "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 " +
                "AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.BILLOFOFFICEID = :OFFICEID AND T.EXECTYPE = '输液' AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) " +
                "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 " +
                "AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.OCCUROFFICEID = :OFFICEID AND T.EXECTYPE = '输液' " +
                "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 " +
                "AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.BILLOFOFFICEID = :OFFICEID AND T.EXECTYPE = '输液' AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) " +
                "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 " +
                "AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.OCCUROFFICEID = :OFFICEID AND T.EXECTYPE = '输液' " +
                "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE  FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 " +
                "AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.BILLOFOFFICEID = :OFFICEID AND T.EXECTYPE = '输液' AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) " +
                "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE  FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 " +
                "AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.OCCUROFFICEID = :OFFICEID AND T.EXECTYPE = '输液' " +
                "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE  FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 " +
                "AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.BILLOFOFFICEID = :OFFICEID AND T.EXECTYPE = '输液' AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) " +
                "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE  FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 " +
                "AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.OCCUROFFICEID = :OFFICEID AND T.EXECTYPE = '输液' " +
                "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE ) T GROUP BY LEECHDOMNO,TRADENAME,SPECS,LEECHDOMALIAS,DOSAGETYPE";
                    // The end time is passed as text in the pattern yyyy-MM-dd-HH.mm.ss, with a
                    // hyphen before the hour and dots between time parts. The comparison with
                    // OPERATEDATE therefore depends on the database accepting that string form.
                    queryParams.Add(":ENDTIME", endTime.ToString("yyyy-MM-dd-HH.mm.ss"));
                    queryParams.Add(":PHARMACYID", pharmacyId);
                    // :OFFICEID appears in every branch, once as the billing-office match and once
                    // as the occurring-office match. This single value drives both rules.
                    queryParams.Add(":OFFICEID", officeId);
                }
                else
                {
                    // This is the same eight-branch query as the cumulative case, with OPERATEDATE
                    // > :STARTTIME added to every branch. Any change to columns or filters has to
                    // be made in both strings to keep the two modes consistent.
                    sqlStr = "SELECT LEECHDOMNO,TRADENAME,SPECS,SUM(AMOUNT)  AMOUNT,SUM(-RETURNAMOUNT)  RETURNAMOUNT,SUM(AMOUNT)+SUM(-RETURNAMOUNT)  TOTALAMOUNT,SUM(MONEY)  MONEY,LEECHDOMALIAS,DOSAGETYPE FROM ( " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 " +
                    "AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.BILLOFOFFICEID = :OFFICEID AND T.EXECTYPE = '输液' AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) " +
                    "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 " +
                    "AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.OCCUROFFICEID = :OFFICEID AND T.EXECTYPE = '输液' " +
                    "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 " +
                    "AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.BILLOFOFFICEID = :OFFICEID AND T.EXECTYPE = '输液' AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) " +
                    "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 " +
                     "AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.OCCUROFFICEID = :OFFICEID AND T.EXECTYPE = '输液' " +
                     "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                     "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE   FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 " +
                     "AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.BILLOFOFFICEID = :OFFICEID AND T.EXECTYPE = '输液' AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) " +
                     "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                     "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE   FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 " +
                     "AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.OCCUROFFICEID = :OFFICEID AND T.EXECTYPE = '输液' " +
                     "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                     "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE   FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 " +
                     "AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.BILLOFOFFICEID = :OFFICEID AND T.EXECTYPE = '输液' AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) " +
                     "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY ,TC.LEECHDOMALIAS,TC.DOSAGETYPE   FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  TC WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 " +
                    "AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND P.OCCUROFFICEID = :OFFICEID AND T.EXECTYPE = '输液' " +
                    "AND T.LEECHDOMNO = TC.LEECHDOMNO  GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,TC.LEECHDOMALIAS,TC.DOSAGETYPE ) T GROUP BY LEECHDOMNO,TRADENAME,SPECS,LEECHDOMALIAS,DOSAGETYPE";

                    // :STARTTIME is formatted with the same text pattern as :ENDTIME, so both
                    // bounds are compared the same way.
                    queryParams.Add(":STARTTIME", startTime.ToString("yyyy-MM-dd-HH.mm.ss"));
                    queryParams.Add(":ENDTIME", endTime.ToString("yyyy-MM-dd-HH.mm.ss"));
                    queryParams.Add(":PHARMACYID", pharmacyId);
                    queryParams.Add(":OFFICEID", officeId);
                }

                // The data member runs the SQL with the collected parameters and fills ds, which
                // is then returned to the caller as is.
                data.ExecuteDataset(sqlStr, queryParams, ds);
                return ds;
            }
            catch (Exception e)
            {
                // Any exception is rethrown as LogonException, keeping the original message and
                // the original exception as the inner one. Callers see that type no matter what
                // failed.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 全部科室输液汇总
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="isFirst"></param>
        /// <returns></returns>
        public System.Data.DataSet FindAllOfficeInfusionSum(string pharmacyId, System.DateTime startTime, System.DateTime endTime, bool isFirst)
        {
            try
            {
                string sqlStr = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection queryParams = new QueryParameterCollection();

                // isFirst plays the same role as sumState above. True totals everything up to
                // endTime; false restricts to startTime < OPERATEDATE <= endTime.
                if (isFirst)
                {
                    // Four branches: in-hospital and leave-hospital tables, each split into sent
                    // (state 0) and returned (state 2) rows. There is no office filter, so rows
                    // from every office served by the pharmacy are pooled per drug. Unlike the
                    // per-office query, there is no TOTALAMOUNT column, and DOSAGETYPE and
                    // LEECHDOMALIAS come before the amounts in the column order.
                    sqlStr = sqlStr = "SELECT LEECHDOMNO,TRADENAME,SPECS,DOSAGETYPE,LEECHDOMALIAS ,SUM(AMOUNT)  AMOUNT,SUM(-RETURNAMOUNT)  RETURNAMOUNT,SUM(MONEY)  MONEY FROM ( " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS ,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 AND T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND T.EXECTYPE = '输液' GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS  UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS ,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 AND T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND T.EXECTYPE = '输液' GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS  UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS ,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 AND T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND T.EXECTYPE = '输液' GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS  UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS ,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 AND T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND T.EXECTYPE = '输液' GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS  ) T GROUP BY LEECHDOMNO,TRADENAME,SPECS,DOSAGETYPE,LEECHDOMALIAS ";
                    queryParams.Add(":ENDTIME", endTime.ToString("yyyy-MM-dd-HH.mm.ss"));
                    queryParams.Add(":PHARMACYID", pharmacyId);
                }
                else
                {
                    // This matches the cumulative string except that every branch also carries
                    // OPERATEDATE > :STARTTIME. Keep the two strings in step when editing.
                    sqlStr = "SELECT LEECHDOMNO,TRADENAME,SPECS,DOSAGETYPE,LEECHDOMALIAS ,SUM(AMOUNT)  AMOUNT,SUM(-RETURNAMOUNT)  RETURNAMOUNT,SUM(MONEY)  MONEY FROM ( " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS ,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 AND T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND T.EXECTYPE = '输液' GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS  UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS ,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 AND T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND T.EXECTYPE = '输液' GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS  UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS ,SUM(P.AMOUNT)  AMOUNT,0  RETURNAMOUNT,SUM(MONEY)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0 AND T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND T.EXECTYPE = '输液' GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS  UNION ALL " +
                    "SELECT P.LEECHDOMNO,T.TRADENAME,T.SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS ,0  AMOUNT,SUM(P.AMOUNT)  RETURNAMOUNT,0  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX_DETAIL  T,T_CODEX  WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 2 AND T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME AND P.EXECPHARMACYID = :PHARMACYID AND T.EXECTYPE = '输液' GROUP BY P.LEECHDOMNO,TRADENAME,SPECS,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMALIAS  ) T GROUP BY LEECHDOMNO,TRADENAME,SPECS,DOSAGETYPE,LEECHDOMALIAS ";


                    // The bounds use the yyyy-MM-dd-HH.mm.ss text pattern, the same one used by
                    // the per-office query.
                    queryParams.Add(":STARTTIME", startTime.ToString("yyyy-MM-dd-HH.mm.ss"));
                    queryParams.Add(":ENDTIME", endTime.ToString("yyyy-MM-dd-HH.mm.ss"));
                    queryParams.Add(":PHARMACYID", pharmacyId);
                }


                // The query runs through the shared data member and fills ds, which becomes the
                // return value.
                data.ExecuteDataset(sqlStr, queryParams, ds);
                return ds;
            }
            catch (Exception e)
            {
                // Failures are rethrown as LogonException with the inner exception attached, the
                // same as the other methods.
                throw new LogonException(e.Message, e);
            }
        }



        /// <summary>
        /// 查找发药申请单
        /// </summary>
        /// <param name="sendDate"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public System.Data.DataSet FindOfficeSendLeeInfo(System.DateTime sendDate, string pharmacyId)
        {
            // strTemp holds an extra filter on APPLYID that depends on the database type. It is
            // spliced into both halves of the union below.
            string strTemp = "";
            string sqlStr = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParams = new QueryParameterCollection();
            try
            {
                // On SQL Server only null APPLYIDs are excluded. On any other database type,
                // empty-string APPLYIDs are excluded as well. Rows without an application number
                // therefore never appear in the list.
                if (data.DatabaseType == DatabaseType.SqlServer)
                {
                    strTemp = " AND P.APPLYID IS NOT NULL";
                }
                else
                {
                    strTemp = " AND P.APPLYID IS NOT NULL AND P.APPLYID <> ''";
                }

                // The first half covers rows billed to a clinical office with no occurring office.
                // It takes the office name from the billing office and labels the row with the
                // literal '临床科室'.
                sqlStr = "SELECT DISTINCT P.APPLYID  OFFICESENDLEENUM," +
                "T.OFFICE  OFFICE,T.OFFICETYPE,OPERATEDATE,T1.OFFICE  EXECPHARMACY,TP.OPERATORNAME,TP.CODENO,'临床科室'  OFFICETYPE2,P.BILLOFOFFICEID,P.EXECPHARMACYID,P.OCCUROFFICEID FROM P_INHOSSENDLEECHDOM  P," +
                "T_OFFICE  T,T_OFFICE  T1,T_OPERATOR  TP WHERE OPERATEDATE >= :SENDDATE AND P.BILLOFOFFICEID = T.OFFICEID AND P.EXECPHARMACYID = T1.OFFICEID AND P.OPERATORID = TP.OPERATORID AND P.EXECPHARMACYID = :EXECPHARMACYID" + strTemp +
                " AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) AND P.LEECHDOMSTATE = 0 " +
                "union all SELECT DISTINCT P.APPLYID OFFICESENDLEENUM,T.OFFICE  OFFICE,T.OFFICETYPE,OPERATEDATE,T1.OFFICE  EXECPHARMACY,TP.OPERATORNAME,TP.CODENO,'发生科室'  OFFICETYPE2," +
                "''  BILLOFOFFICEID,P.EXECPHARMACYID,P.OCCUROFFICEID FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T,T_OFFICE  T1,T_OPERATOR  TP WHERE OPERATEDATE >= :SENDDATE AND P.OCCUROFFICEID = T.OFFICEID AND P.EXECPHARMACYID = T1.OFFICEID AND P.OPERATORID = TP.OPERATORID AND P.EXECPHARMACYID = :EXECPHARMACYID AND P.LEECHDOMSTATE = 0" + strTemp + " ORDER BY OPERATEDATE DESC";

                // Only the date part of sendDate is bound, and the bound is inclusive. A call made
                // at 15:30 therefore returns everything from midnight of that day onward, with no
                // upper limit.
                queryParams.Add(":SENDDATE", sendDate.Date);
                // The same :EXECPHARMACYID value filters both halves of the union.
                queryParams.Add(":EXECPHARMACYID", pharmacyId);

                // The query runs through the data member; the filled ds is returned.
                data.ExecuteDataset(sqlStr, queryParams, ds);
                return ds;
            }
            catch (Exception e)
            {
                // All failures are wrapped in LogonException with the original attached.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查找发药申请单明细
        /// </summary>
        /// <param name="officeSendLeeNum"></param>
        /// <returns></returns>
        public System.Data.DataSet FindOfficeSendLeeInfo(string officeSendLeeNum)
        {
            try
            {
                string sqlStr = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection(1);
                DataSet ds = new DataSet();
                // This takes the OFFICESENDLEENUM value produced by the date-and-pharmacy overload
                // and matches it against P.APPLYID, keeping only state-0 lines. Each line is
                // joined to its inpatient record by INHOSID for the bed, to patient info by
                // DIAGNOSEID for sex and age, and to T_CODEX_DETAIL for name, specs, origin, ratio
                // and pack.
                sqlStr = "SELECT LEECHDOMNO,LEECHDOMNAME,SPECS,UNITPRICE,PRODUCTAREA,OFFICEBEDID,AMOUNT,MONEY,CHANGERATIO,FREQ,APPLYID,SEX,AGE,PACK " +
                " FROM (SELECT P.LEECHDOMNO,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA,H_INHOS_RECORD.OFFICEBEDID,SUM(P.AMOUNT)  AMOUNT," +
                "SUM(P.MONEY)  MONEY,TD.CHANGERATIO,P.FREQ,P.APPLYID,TP.SEX,TP.AGE,TD.PACK FROM P_INHOSSENDLEECHDOM  P,H_INHOS_RECORD,T_PATIENT_INFO  TP,T_CODEX_DETAIL  TD " +
                " WHERE P.LEECHDOMSTATE = 0 AND P.INHOSID = H_INHOS_RECORD.INHOSID AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND " +
                " H_INHOS_RECORD.DIAGNOSEID = TP.DIAGNOSEID  AND P.APPLYID = :OFFICESENDLEENUM GROUP BY P.LEECHDOMNO,TD.TRADENAME,TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA,H_INHOS_RECORD.OFFICEBEDID,TD.CHANGERATIO," +
                " P.FREQ,P.APPLYID,TP.PATIENTNAME,TP.SEX,TP.AGE,TD.PACK)T ORDER BY LEECHDOMNO";
                 
                // The argument is bound as a parameter rather than concatenated into the SQL text.
                queryParams.Add(":OFFICESENDLEENUM", officeSendLeeNum);

                // Executes the detail query through the data member and returns the filled ds.
                data.ExecuteDataset(sqlStr, queryParams, ds);
                return ds;
            }
            catch (Exception e)
            {
                // Errors leave as LogonException with the inner exception preserved, the same as
                // the other methods.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
