/*
 * Builds and runs reporting queries that total dispensed drug quantity and money over a half-open
 * time range, reading the outpatient, inpatient and discharge dispensing tables joined to T_CODEX
 * and T_CODEX_DETAIL. Each method builds one SQL string, splicing an optional pharmacy filter and
 * a condition in as fixed text while their values go into a QueryParameterCollection, then returns
 * what data.ExecuteDataset gives back. Multi-source reports sum inside each UNION ALL branch and
 * again in an outer query, so equal keys from different tables merge into one row. Failures are
 * rethrown as LogonException.
 */
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using System;
using System.Data;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// 提供医院住院执行数据访问。
    /// </summary>
    public partial class InHosSendLeechdomDAO:IEntityDAO
    {

        /// <summary>
        /// 药品销售明细汇总统计报表
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">截至时间</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="strLeechdomNo">药品指针</param>
        /// <returns></returns>
        public DataSet FindLeechdomSaleSum(string startTime, string endTime, string pharmacyId, string strLeechdomNo)
        {
            // Holds either nothing or the pharmacy clause; the same text is appended to all three
            // UNION ALL branches, so one @PHARMACYID value filters every source table at once.
            string pharmacyIdjoin = string.Empty;//药房ID连接语句
            string strSql = string.Empty;//查询SQL语句
            // A new, empty DataSet is handed to ExecuteDataset; the method returns whatever that
            // call returns rather than reading this variable afterwards.
            DataSet dataset = new DataSet();
            try
            {
                QueryParameterCollection pc = new QueryParameterCollection();
                // Only the exact empty string skips the pharmacy filter. A null pharmacyId
                // compares unequal to "", so it takes the else branch, adds the clause and binds
                // an empty string through the ?? below.
                if ("" == pharmacyId)
                {
                    pharmacyIdjoin = "";
                }
                else
                {
                    // The leading space keeps the clause from fusing with the preceding
                    // "@LEECHDOMNO" text when concatenated.
                    pharmacyIdjoin = " AND P.EXECPHARMACYID = @PHARMACYID";
                    // The parameter is added only when the clause is present, so the SQL never
                    // references a @PHARMACYID that has no value and no unused parameter is sent.
                    pc.Add("@PHARMACYID", pharmacyId ?? string.Empty);
                }
                // The inner branches read outpatient (P_DIAGSENDLEECHDOM, which sums TOTALMONEY),
                // inpatient and discharge records (which sum MONEY), each limited to one drug
                // detail number and OPERATEDATE from start inclusive to end exclusive. The outer
                // query sums those partial totals again by drug attributes plus unit price.
                // Example: 4 outpatient units and 6 inpatient units of the same drug at 2.50
                // become one row with AMOUNT 10; the same drug also sold at 3.00 gives a second
                // row. RECIPROCITY is returned under the column name LEECHDOMCLASS.
                strSql = "SELECT LEECHDOMNO,RECIPROCITY "
                    + " LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                    + " SUM(AMOUNT) "
                    + " AMOUNT,ROUND(UNITPRICE,2) "
                    + " RETAILPRICE,ROUND(SUM(MONEY),2) "
                    + " MONEY,LEECHDOMALIAS,CUSTOMNO "
                    + " FROM (  "
                    + "SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                    + " SUM(P.AMOUNT) "
                    + " AMOUNT,P.UNITPRICE "
                    + " ,SUM(TOTALMONEY) "
                    + " MONEY,tc.LEECHDOMALIAS,td.CUSTOMNO "
                    + " FROM P_DIAGSENDLEECHDOM "
                    + " P,T_CODEX "
                    + " TC,T_CODEX_DETAIL "
                    + " TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                    + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND P.LEECHDOMNO = @LEECHDOMNO"
                    + pharmacyIdjoin
                    + " GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                    + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,tc.LEECHDOMALIAS,td.CUSTOMNO"
                    + " UNION ALL"
                    + " SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                    + " SUM(P.AMOUNT) "
                    + " AMOUNT,P.UNITPRICE "
                    + " ,SUM(MONEY) "
                    + " MONEY,tc.LEECHDOMALIAS,td.CUSTOMNO "
                    + " FROM P_INHOSSENDLEECHDOM "
                    + " P,T_CODEX "
                    + " TC,T_CODEX_DETAIL "
                    + " TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                    + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND P.LEECHDOMNO = @LEECHDOMNO"
                    + pharmacyIdjoin
                    + " GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                    + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,tc.LEECHDOMALIAS,td.CUSTOMNO"
                    + " UNION ALL"
                    + " SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                    + " SUM(P.AMOUNT) "
                    + " AMOUNT,P.UNITPRICE "
                    + " ,SUM(MONEY) "
                    + " MONEY,tc.LEECHDOMALIAS,td.CUSTOMNO "
                    + " FROM P_LEAVEHOSSENDLEECHDOM "
                    + " P,T_CODEX "
                    + " TC,T_CODEX_DETAIL "
                    + " TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                    + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND P.LEECHDOMNO = @LEECHDOMNO"
                    + pharmacyIdjoin
                    + " GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                    + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,tc.LEECHDOMALIAS,td.CUSTOMNO)T"
                    + " GROUP BY RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,UNITPRICE,LEECHDOMALIAS,CUSTOMNO"
                    + " ORDER BY CUSTOMNO";
                // Dates are bound as the caller's strings with no parsing here, so their format
                // must be one the database can compare against OPERATEDATE. Because the end bound
                // uses "<", a record stamped exactly at endTime is excluded.
                pc.Add("@STARTTIME", startTime);
                pc.Add("@ENDTIME", endTime);
                pc.Add("@LEECHDOMNO", strLeechdomNo);
                // ROUND in the outer select only formats the output: grouping uses the unrounded
                // UNITPRICE, so prices 1.234 and 1.231 stay two rows that both show RETAILPRICE
                // 1.23. MONEY is rounded once, after the outer SUM.
                return data.ExecuteDataset(strSql, pc, dataset);
            }
            catch (Exception err)
            {
                // Every failure, whether from SQL execution or parameter handling, surfaces as
                // LogonException with the original message and the original exception kept as
                // inner exception.
                throw new LogonException(err.Message, err);

            }
        }

        /// <summary>
        /// 总药品进销存，总药品树
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">截至时间</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="leechdomNo">药品指针</param>
        /// <param name="type">门诊、住院、全部</param>
        /// <returns></returns>
        public DataSet FindOfficeLeechdomSaleSumByLeechdomNo(string startTime, string endTime, string pharmacyId, string leechdomNo, string type)
        {
            // Same pharmacy-clause handling as FindLeechdomSaleSum: the text is repeated in every
            // branch of whichever query is chosen below, while the value is bound once.
            string pharmacyIdjoin = string.Empty;//药房ID连接语句
            string strSql = string.Empty;//查询SQL语句
            DataSet dataset = new DataSet();
            try
            {
                QueryParameterCollection pc = new QueryParameterCollection();
                // An exact "" skips the filter; null still adds it and binds an empty string.
                if ("" == pharmacyId)
                {
                    pharmacyIdjoin = "";
                }
                else
                {
                    pharmacyIdjoin = " AND P.EXECPHARMACYID = @PHARMACYID";
                    pc.Add("@PHARMACYID", pharmacyId ?? string.Empty);
                }
                // type selects which query is built; it is compared by exact string match against
                // three values. Any other value, including null, leaves strSql as string.Empty,
                // and that empty string is passed to ExecuteDataset with the date and drug
                // parameters still added.
                if ("门诊" == type)
                {
                    // Outpatient-only report: dispensing rows are attributed to an office through
                    // P.REGISTEROFFICEID joined to T_OFFICE, so rows whose registering office has
                    // no T_OFFICE match are dropped by the inner join. Even with a single source,
                    // the outer query re-sums the inner groups, keeping the result shape identical
                    // to the other two branches.
                    strSql = "SELECT OFFICEID,OFFICE,LEECHDOMNO,RECIPROCITY "
                        + " LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                        + " SUM(AMOUNT) "
                        + " AMOUNT,ROUND(UNITPRICE,2) "
                        + " RETAILPRICE,ROUND(SUM(MONEY),2) "
                        + " MONEY,LEECHDOMALIAS,CUSTOMNO "
                        + " FROM (  "
                        + "SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(TOTALMONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_DIAGSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.REGISTEROFFICEID = TF.OFFICEID "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME " + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO)T"
                        + " GROUP BY OFFICEID,OFFICE,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,UNITPRICE,LEECHDOMALIAS,CUSTOMNO"
                        + " ORDER BY CUSTOMNO";
                }
                else if ("住院" == type)
                {
                    // Inpatient report over the inpatient and discharge tables, each read twice.
                    // One branch charges a row to BILLOFOFFICEID when OCCUROFFICEID is empty or
                    // NULL; the other charges it to OCCUROFFICEID when that matches an office.
                    // Example: a row billed to office A with OCCUROFFICEID B is counted only under
                    // B; with OCCUROFFICEID NULL it is counted only under A. The unqualified
                    // OCCUROFFICEID in the first branch resolves to P's column because only P is
                    // referenced for it here.
                    strSql = "SELECT OFFICEID,OFFICE,LEECHDOMNO,RECIPROCITY "
                        + " LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                        + " SUM(AMOUNT) "
                        + " AMOUNT,ROUND(UNITPRICE,2) "
                        + " RETAILPRICE,ROUND(SUM(MONEY),2) "
                        + " MONEY,LEECHDOMALIAS,CUSTOMNO "
                        + " FROM (  "
                        + "SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(MONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_INHOSSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.BILLOFOFFICEID = TF.OFFICEID "
                        + " AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL) " + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL"
                        + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(MONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_INHOSSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.OCCUROFFICEID = TF.OFFICEID "
                        + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL"
                        + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(MONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_LEAVEHOSSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.BILLOFOFFICEID = TF.OFFICEID "
                        + " AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL) " + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL"
                        + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(MONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_LEAVEHOSSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.OCCUROFFICEID = TF.OFFICEID "
                        + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO)T"
                        + " GROUP BY OFFICEID,OFFICE,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,UNITPRICE,LEECHDOMALIAS,CUSTOMNO"
                        + " ORDER BY CUSTOMNO";
                }
                else if ("全部" == type)
                {
                    // Combines the outpatient branch with the four inpatient and discharge
                    // branches from the 住院 query, so an office that both registered outpatient
                    // sales and was billed or charged for inpatient sales of the same drug at the
                    // same unit price ends up with one merged row whose AMOUNT and MONEY add both
                    // sides.
                    strSql = "SELECT OFFICEID,OFFICE,LEECHDOMNO,RECIPROCITY "
                        + " LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                        + " SUM(AMOUNT) "
                        + " AMOUNT,ROUND(UNITPRICE,2) "
                        + " RETAILPRICE,ROUND(SUM(MONEY),2) "
                        + " MONEY,LEECHDOMALIAS,CUSTOMNO "
                        + " FROM (  "
                        + "SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(TOTALMONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_DIAGSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.REGISTEROFFICEID = TF.OFFICEID  AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME " + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL"
                        + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(MONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_INHOSSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.BILLOFOFFICEID = TF.OFFICEID "
                        + " AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL)" + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL"
                        + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(MONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_INHOSSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.OCCUROFFICEID = TF.OFFICEID " + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL"
                        + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(MONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_LEAVEHOSSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.BILLOFOFFICEID = TF.OFFICEID "
                        + " AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL)" + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL"
                        + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT) "
                        + " AMOUNT,P.UNITPRICE "
                        + " ,SUM(MONEY) "
                        + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                        + " FROM P_LEAVEHOSSENDLEECHDOM "
                        + " P,T_CODEX "
                        + " TC,T_CODEX_DETAIL "
                        + " TD"
                        + ",T_OFFICE "
                        + " TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.OCCUROFFICEID = TF.OFFICEID " + " AND P.LEECHDOMNO = @LEECHDOMNO"
                        + pharmacyIdjoin
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                        + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO)T"
                        + " GROUP BY OFFICEID,OFFICE,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,UNITPRICE,LEECHDOMALIAS,CUSTOMNO"
                        + " ORDER BY CUSTOMNO";
                }
                // These three parameters are added after the if/else chain regardless of type, so
                // they are bound even when no query text was chosen; every built query references
                // all three.
                pc.Add("@STARTTIME", startTime);
                pc.Add("@ENDTIME", endTime);
                pc.Add("@LEECHDOMNO", leechdomNo);
                // As in FindLeechdomSaleSum, output rounding does not affect grouping: OFFICEID
                // and the unrounded UNITPRICE are both grouping keys, so one drug can appear
                // several times per office.
                return data.ExecuteDataset(strSql, pc, dataset);
            }
            catch (Exception err)
            {
                // Wraps any failure as LogonException with the original message and inner
                // exception, matching the other report methods.
                throw new LogonException(err.Message, err);

            }
        }


        /// <summary>
        /// 医生药品统计信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">截至时间</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="condition">剂型编码或药品指针</param>
        /// <param name="state">状态</param>
        /// <returns></returns>
        public DataSet FindAllDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // Unlike the two methods above, the filter text is built before the try block and the
            // pharmacy parameter is bound later inside it; the two checks must stay in step so the
            // clause and its value appear together.
            string strWhere = string.Empty;//查询条件
            string strSql = string.Empty;//查询SQL语句
            DataSet dataset = new DataSet();//声明数据集
            // state 0 matches @CONDITION against TC.RECIPROCITY, the code exposed as
            // LEECHDOMCLASS, so a whole class of drugs is totalled; any other state value,
            // negative included, matches it against one drug detail number.
            if (0 == state)
            {
                strWhere = " AND TC.RECIPROCITY = @CONDITION";
            }
            else
            {
                strWhere = " AND TD.LEECHDOMDETAILNO = @CONDITION";
            }
            // Appending "" leaves strWhere unchanged; only the exact empty string skips the
            // pharmacy clause, and null falls through to the else branch.
            if ("" == pharmacyId)
            {
                strWhere = strWhere + "";
            }
            else
            {
                // The condition and pharmacy clauses are joined into one strWhere so both are
                // repeated in each of the three UNION ALL branches below.
                strWhere = strWhere + " AND P.EXECPHARMACYID = @PHARMACYID";
            }
            try
            {
                QueryParameterCollection pc = new QueryParameterCollection();
                // Totals per prescribing doctor: outpatient rows join T_USERS through
                // CLINICDOCTORID, inpatient and discharge rows through BILLOFDOCTORID, so rows
                // without a matching user are dropped. The inner branches expose P.UNITPRICE as
                // RETAILPRICE and the outer query groups on that alias. Example: a doctor with 2
                // outpatient and 3 inpatient units of one drug at 5.00 gets one row with AMOUNT 5
                // and MONEY 25.00 if the stored money sums to that.
                strSql = "SELECT USERID,USERNAME,LEECHDOMNO,RECIPROCITY "
                    + " LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                    + " SUM(AMOUNT) "
                    + " AMOUNT,ROUND(RETAILPRICE,2) "
                    + " RETAILPRICE,ROUND(SUM(MONEY),2) "
                    + " MONEY,LEECHDOMALIAS,CUSTOMNO "
                    + " FROM (  "
                    + "SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                    + " SUM(P.AMOUNT) "
                    + " AMOUNT,P.UNITPRICE "
                    + " RETAILPRICE,SUM(TOTALMONEY) "
                    + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                    + " FROM P_DIAGSENDLEECHDOM "
                    + " P,T_CODEX "
                    + " TC,T_CODEX_DETAIL "
                    + " TD"
                    + ",T_USERS"
                    + " TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                    + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME " + " AND P.CLINICDOCTORID = TU.USERID"
                    + strWhere
                    + " GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                    + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,Tc.LEECHDOMALIAS,TD.CUSTOMNO"
                    + " UNION ALL"
                    + " SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                    + " SUM(P.AMOUNT) "
                    + " AMOUNT,P.UNITPRICE "
                    + " RETAILPRICE,SUM(MONEY) "
                    + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                    + " FROM P_INHOSSENDLEECHDOM "
                    + " P,T_CODEX "
                    + " TC,T_CODEX_DETAIL "
                    + " TD"
                    + ",T_USERS"
                    + " TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                    + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME " + " AND P.BILLOFDOCTORID = TU.USERID"
                    + strWhere
                    + " GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                    + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,Tc.LEECHDOMALIAS,TD.CUSTOMNO"
                    + " UNION ALL"
                    + " SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                    + " SUM(P.AMOUNT) "
                    + " AMOUNT,P.UNITPRICE "
                    + " RETAILPRICE,SUM(MONEY) "
                    + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                    + " FROM P_LEAVEHOSSENDLEECHDOM "
                    + " P,T_CODEX "
                    + " TC,T_CODEX_DETAIL "
                    + " TD"
                    + ",T_USERS"
                    + " TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 "
                    + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME " + " AND P.BILLOFDOCTORID = TU.USERID"
                    + strWhere
                    + " GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                    + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,Tc.LEECHDOMALIAS,TD.CUSTOMNO)T"
                    + " GROUP BY USERID,USERNAME,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,RETAILPRICE,LEECHDOMALIAS,CUSTOMNO"
                    + " ORDER BY CUSTOMNO";
                // The date bounds apply identically to all three source tables: OPERATEDATE from
                // startTime inclusive to endTime exclusive.
                pc.Add("@STARTTIME", startTime);
                pc.Add("@ENDTIME", endTime);
                // A null condition is bound as an empty string, so the filter still runs and
                // matches only rows whose code or detail number equals "".
                pc.Add("@CONDITION", condition ?? string.Empty);
                // Mirrors the earlier "" == pharmacyId test: null passes this check, so the clause
                // added for null above gets an empty-string value here rather than an unbound
                // parameter.
                if ("" != pharmacyId)
                {
                    pc.Add("@PHARMACYID", pharmacyId ?? string.Empty);
                }
                // Rows are ordered by CUSTOMNO only, so lines for different doctors with the same
                // drug are interleaved; callers needing per-doctor grouping must sort again.
                return data.ExecuteDataset(strSql, pc, dataset);
            }
            catch (Exception err)
            {
                // Failures surface as LogonException with the original message and inner
                // exception.
                throw new LogonException(err.Message, err);

            }
        }
        /// <summary>
        /// 医师药品统计信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">截至时间</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="condition">剂型编码或药品指针</param>
        /// <param name="state">状态</param>
        /// <returns></returns>
        public DataSet FindClinicDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // Builds the same condition and pharmacy clauses as FindAllDoctorLeechdomSum, and the
            // same null rules apply.
            string strWhere = string.Empty;//查询条件
            string strSql = string.Empty;//查询SQL语句
            DataSet dataset = new DataSet();//声明数据集
            // state 0 filters by TC.RECIPROCITY, returned as LEECHDOMCLASS; any other value
            // filters by one drug detail number.
            if (0 == state)
            {
                strWhere = " AND TC.RECIPROCITY = @CONDITION";
            }
            else
            {
                strWhere = " AND TD.LEECHDOMDETAILNO = @CONDITION";
            }
            // Exact "" omits the pharmacy clause; null adds it and later binds an empty string.
            if ("" == pharmacyId)
            {
                strWhere = strWhere + "";
            }
            else
            {
                strWhere = strWhere + " AND P.EXECPHARMACYID = @PHARMACYID";
            }
            try
            {
                QueryParameterCollection pc = new QueryParameterCollection();
                // Outpatient-only, single-level query: rows are attributed to the prescribing
                // doctor through CLINICDOCTORID and grouped once, with no union or outer re-sum.
                // ROUND is applied to each group's unit price and to its summed TOTALMONEY, while
                // grouping still uses the unrounded P.UNITPRICE, so two prices that differ only
                // beyond the second decimal produce two rows showing the same RETAILPRICE.
                strSql = "SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY "
                    + " LEECHDOMCLASS,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                    + " SUM(P.AMOUNT) "
                    + " AMOUNT,ROUND(P.UNITPRICE,2) "
                    + " RETAILPRICE,ROUND(SUM(TOTALMONEY),2) "
                    + " MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                    + " FROM P_DIAGSENDLEECHDOM "
                    + " P,T_CODEX "
                    + " TC,T_CODEX_DETAIL "
                    + " TD"
                    + ",T_USERS"
                    + " TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                    + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME " + " AND P.CLINICDOCTORID = TU.USERID"
                    + strWhere
                    + " GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,"
                    + "TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                    + " ORDER BY CUSTOMNO";
                // The half-open range means consecutive reports whose end and start bounds meet
                // never count the same record twice.
                pc.Add("@STARTTIME", startTime);
                pc.Add("@ENDTIME", endTime);
                pc.Add("@CONDITION", condition ?? string.Empty);
                // Binds @PHARMACYID exactly when the clause was appended above, including the null
                // case, which gets an empty string.
                if ("" != pharmacyId)
                {
                    pc.Add("@PHARMACYID", pharmacyId ?? string.Empty);
                }
                // Rows are ordered by CUSTOMNO only; lines for different doctors with the same
                // drug are not grouped together.
                return data.ExecuteDataset(strSql, pc, dataset);
            }
            catch (Exception err)
            {
                // Rethrows any failure as LogonException, keeping the original exception as inner
                // exception.
                throw new LogonException(err.Message, err);

            }
        }
    }
}
