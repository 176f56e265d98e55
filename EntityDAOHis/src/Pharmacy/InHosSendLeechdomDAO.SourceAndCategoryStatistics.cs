/*
 * Builds read-only statistical reports on dispensed drugs. Each method assembles one SQL
 * statement, binds its values to a QueryParameterCollection and returns the DataSet filled by
 * data.ExecuteDataset. The reports draw on up to three dispensing tables, P_DIAGSENDLEECHDOM,
 * P_INHOSSENDLEECHDOM and P_LEAVEHOSSENDLEECHDOM, joined to the drug catalogue tables
 * T_CODEX_DETAIL and T_CODEX, stacked with UNION ALL and then re-aggregated by an outer GROUP BY.
 * Choices such as source, pharmacy or the type argument are made in C# by selecting or extending
 * the SQL text, while caller values travel only as named parameters. No state is kept between
 * calls apart from the shared data object, and each method rewraps any exception in a
 * LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using EntityData.His.Pharmacy;
using EntityData.His.MedicalRecord;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    // 住院药房药品发放-----取药药品  相关业务逻辑实现的类（包括：查询、编辑、新增、删除）;
    /// </summary>
    public partial class InHosSendLeechdomDAO : IEntityDAO
    {

        /// <summary>
        /// 查询药品按照来源分类的统计汇总数据（手工输入时从来源中选择。）
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomSource">药品来源</param>
        /// <returns> 药品按照来源分类的统计汇总数据</returns>
        public DataSet GetLeechdomSourceSortInfo(String startTime, String endTime,
           String leechdomSource, string pharmacyId)
        {
            // Rows are summed per distinct combination of trade name, alias, dosage type, specs
            // and unit price. The same drug dispensed at two prices therefore yields two rows, and
            // catalogue entries sharing all five values merge into one. Example: an outpatient row
            // with TOTALMONEY 20.00 and an inpatient row with MONEY 10.00, both at the same unit
            // price, give one row with TOTALMONEY 30.00.
            String strSql = string.Empty;
            DataSet dsExecute = new DataSet();
            try
            {

                // The branch below is chosen by exact string equality with '全部'. Any other value,
                // including null or an empty string, selects the source-filtered query.
                QueryParameterCollection parms = new QueryParameterCollection(4);

                //当全部情况下执行一下代码
                if ("全部" == leechdomSource)
                {
                    // Here both ends of the date range are inclusive (<=), unlike the other
                    // queries in this class, which exclude the end time. UNION ALL
                    // joins the three dispensing tables before the outer SUM.
                    strSql = @" SELECT TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE,SUM(AMOUNT)  AMOUNT  ,SUM(TOTALMONEY)  TOTALMONEY FROM  (
                             SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE  ,P.TOTALMONEY  FROM P_DIAGSENDLEECHDOM P,T_CODEX_DETAIL TD,T_CODEX TC
                              WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  
                              AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID
                               UNION ALL
                              SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE  ,P.MONEY TOTALMONEY  FROM P_INHOSSENDLEECHDOM P,T_CODEX_DETAIL TD,T_CODEX TC
                               WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  
                               AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME  AND P.EXECPHARMACYID= @PHARMACYID
                                UNION ALL
                              SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE  ,P.MONEY TOTALMONEY  FROM P_LEAVEHOSSENDLEECHDOM P,T_CODEX_DETAIL TD,T_CODEX TC
                               WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  
                               AND  OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID
                                ) A
                              GROUP BY TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE ";
                }
                else
                {
                    // This is the same three-table union as the branch above, with each part also
                    // restricted by TD.SOURCE = @SOURCE. A source that matches no catalogue detail
                    // therefore returns an empty table instead of all sources.
                    strSql = @" SELECT TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE,SUM(AMOUNT)  AMOUNT  ,SUM(TOTALMONEY)  TOTALMONEY FROM  (
                              SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE  ,P.TOTALMONEY  FROM P_DIAGSENDLEECHDOM P,T_CODEX_DETAIL TD,T_CODEX TC
                              WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  
                              AND TD.SOURCE =@SOURCE AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID
                               UNION ALL
                              SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE  ,P.MONEY TOTALMONEY  FROM P_INHOSSENDLEECHDOM P,T_CODEX_DETAIL TD,T_CODEX TC
                               WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  
                               AND TD.SOURCE =@SOURCE AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME  AND P.EXECPHARMACYID= @PHARMACYID
                                UNION ALL
                              SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE  ,P.MONEY TOTALMONEY  FROM P_LEAVEHOSSENDLEECHDOM P,T_CODEX_DETAIL TD,T_CODEX TC
                               WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  
                               AND TD.SOURCE =@SOURCE AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID
                                ) A
                              GROUP BY TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE ";
                }


                parms.Add("@SOURCE", leechdomSource);
                parms.Add("@STARTTIME", startTime);
                parms.Add("@ENDTIME", endTime);
                parms.Add("@PHARMACYID", pharmacyId);

                // Unlike the other methods here, this call passes a table name, so the result
                // table is named T_SOURCE inside the returned DataSet.
                return data.ExecuteDataset(strSql, parms, dsExecute, "T_SOURCE");
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }



        /// <summary>
        /// 查询药品按照科室统计数据;
        /// </summary>
        /// <param name="startTime">开始时间 </param>
        /// <param name="endTime"> 结束时间</param>
        /// <param name="leechdomClass"> 药品类别</param>
        /// <returns> 药品按照领药科室的统计汇总数据</returns>
        public DataSet FindOfficeLeechdomUsePercent(String startTime, String
            endTime, String leechdomClass)
        {
            // Produces one row per office holding three counts of distinct inpatient IDs. Each
            // count comes from its own UNION ALL branch, which fills one column and sets the other
            // two to zero. The outer SUM then folds an office's three branch rows into one, the
            // inner join to T_OFFICE drops offices absent from that table, and rows are ordered by
            // office name.
            string strSql = string.Empty;
            DataSet dsExecute = new DataSet();
            try
            {

                QueryParameterCollection parms = new QueryParameterCollection();
                // Branch one counts patients with any leave-hospital dispensing whose OPERATEDATE
                // lies in [start, end). Branch two selects by discharge date HR.LEAVEHOSDATE in
                // the same half-open range and keeps dispensing rows with LEECHDOMSTATE = 0 and
                // LEAVEHOSLEECHDOM = 0 whose drug's ANTIBACTERIALLEVEL is not '非抗菌素'. Branch three
                // counts discharged patients who have a charge item with ETIOLOGYCHECK = 1 and
                // appear in the antibacterial subquery, which itself has no date limit. Example:
                // office 7 yielding (12,0,0), (0,5,0) and (0,0,3) returns 12, 5 and 3.
                strSql = @" SELECT T.OFFICEID,T_OFFICE.OFFICE,SUM(TOTALPATIENTAMOUNT) AS TOTALPATIENTAMOUNT,SUM(USEAMOUNT) AS USEAMOUNT,
                                    SUM(BYXAMOUNT) AS BYXAMOUNT
                                    FROM (
                                    SELECT  BILLOFOFFICEID AS OFFICEID,COUNT(DISTINCT INHOSID) AS TOTALPATIENTAMOUNT,0 AS USEAMOUNT,0 AS BYXAMOUNT
                                           FROM    P_LEAVEHOSSENDLEECHDOM AS P
                                           WHERE   OPERATEDATE >= @STARTTIME AND OPERATEDATE < @ENDTIME
                                           GROUP BY BILLOFOFFICEID

                                    UNION ALL
                                    SELECT BILLOFOFFICEID AS OFFICEID,0 AS TOTALPATIENTAMOUNT,COUNT(DISTINCT P.INHOSID) AS USEAMOUNT,0 AS BYXAMOUNT
                                       FROM P_LEAVEHOSSENDLEECHDOM AS P,T_CODEX AS TC,T_CODEX_DETAIL AS TD ,H_LEAVEHOS_RECORD AS HR
                                       WHERE HR.LEAVEHOSDATE>=@STARTTIME AND  HR.LEAVEHOSDATE< @ENDTIME AND TD.ANTIBACTERIALLEVEL<>'非抗菌素'AND P.INHOSID=HR.INHOSID
                                       AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO and p.LEECHDOMSTATE=0 and p.LEAVEHOSLEECHDOM=0
                                          GROUP BY BILLOFOFFICEID

                                    UNION ALL
                                    SELECT BILLOFOFFICEID AS OFFICEID,0 AS TOTALPATIENTAMOUNT,0 AS USEAMOUNT,COUNT(DISTINCT HL.INHOSID ) AS BYXAMOUNT
                                       FROM H_LEAVEHOSCHARGE_DETAIL HL ,D_SUMMARY_INFO DS
                                       ,H_LEAVEHOS_RECORD AS HR
                                       WHERE HR.LEAVEHOSDATE>=@STARTTIME AND  HR.LEAVEHOSDATE< @ENDTIME AND HL.ITEMID=DS.ITEMID AND DS.ETIOLOGYCHECK=1
                                       AND HL.INHOSID IN(SELECT DISTINCT INHOSID FROM P_LEAVEHOSSENDLEECHDOM AS P,T_CODEX_DETAIL AS TD
                                       WHERE  TD.ANTIBACTERIALLEVEL<>'非抗菌素'
                                       AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO) AND HL.INHOSID=HR.INHOSID
									   GROUP BY HL.BILLOFOFFICEID 
                                        )T,T_OFFICE
                                        WHERE T.OFFICEID = T_OFFICE.OFFICEID
                                        GROUP BY T.OFFICEID,T_OFFICE.OFFICE
	                                    ORDER BY OFFICE
                    ";
                // No pharmacy filter is applied here: every leave-hospital row in range counts,
                // whatever its EXECPHARMACYID. DISTINCT applies only within one office's group, so
                // a patient seen by two offices is counted under each.
                parms.Add("@STARTTIME", startTime);
                parms.Add("@ENDTIME", endTime);
                parms.Add("@RECIPROCITY", leechdomClass);
                return data.ExecuteDataset(strSql, parms, dsExecute);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }

        }

        /// <summary>
        ///  根据药品类别查询  药品销售统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime"> 结束时间</param>
        /// <param name="reciprocity"> 药品报销类别</param>
        ///  <param name="pharmacyId"> 药房id</param>
        /// <returns>药品销售统计数据</returns>
        public DataSet FindLeechdomSaleSumByReciprocity(String startTime, String
           endTime, String pharmacyId, String reciprocity)
        {
            // strPharamacyId holds either nothing or one extra AND clause, which is appended to
            // each of the three union parts so that a single pharmacy filter governs the whole
            // report.
            String strPharamacyId = string.Empty;
            String strSql = string.Empty;
            DataSet dsExecute = new DataSet();
            try
            {

                QueryParameterCollection parms = new QueryParameterCollection();

                // Only the exact empty string skips the pharmacy filter. A null pharmacyId fails
                // this test, takes the else branch, and is bound as an empty string by the ??
                // below.
                if ("" == pharmacyId)
                {
                    strPharamacyId = "";
                }
                else
                {
                    // Only fixed text is appended to the SQL; the pharmacy value itself is bound
                    // through @PHARMACYID.
                    strPharamacyId = " AND P.EXECPHARMACYID = @PHARMACYID";
                    parms.Add("@PHARMACYID", pharmacyId ?? string.Empty);
                }

                // Each union part first groups its own table by drug, catalogue attributes and
                // unit price over [start, end). The outer query then merges matching groups across
                // the three tables, renames RECIPROCITY to LEECHDOMCLASS, rounds to two decimals
                // after summing, and sorts by CUSTOMNO. The outpatient table contributes
                // TOTALMONEY, and the two inpatient tables contribute MONEY. Example: unit price
                // 3.456 with 10 outpatient units (34.56) and 5 inpatient units (17.28) gives
                // AMOUNT 15, RETAILPRICE 3.46 and MONEY 51.84. Prices 3.456 and 3.458 stay as
                // separate rows, because grouping uses the unrounded UNITPRICE.
                strSql = "SELECT LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                         + " SUM(AMOUNT)  AMOUNT,ROUND(UNITPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY,LEECHDOMALIAS,CUSTOMNO"
                         + " FROM ("
                         + " SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                         + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(TOTALMONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                         + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND TC.RECIPROCITY = @RECIPROCITY" + strPharamacyId
                         + " GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " UNION ALL "
                         + " SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                         + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	"
                         + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND TC.RECIPROCITY = @RECIPROCITY" + strPharamacyId
                         + " GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " UNION ALL "
                         + " SELECT P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                         + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	"
                         + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND TC.RECIPROCITY = @RECIPROCITY" + strPharamacyId
                         + " GROUP BY TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " )T GROUP BY RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,UNITPRICE,LEECHDOMALIAS,CUSTOMNO"
                         + " ORDER BY CUSTOMNO";
                parms.Add("@STARTTIME", startTime);
                parms.Add("@ENDTIME", endTime);
                // @RECIPROCITY is matched exactly against TC.RECIPROCITY in every union part, so
                // no value of it selects all categories at once.
                parms.Add("@RECIPROCITY", reciprocity);
                return data.ExecuteDataset(strSql, parms, dsExecute);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        
        /// <summary>
        ///  根据药品类别查询按科室统计  药品销售统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime"> 结束时间</param>
        /// <param name="reciprocity"> 药品报销类别</param>
        ///  <param name="pharmacyId"> 药房id</param>
        /// <returns>药品销售统计数据</returns>
        public DataSet FindOfficeLeechdomSaleSumByReciprocity(String startTime, String
           endTime, String pharmacyId, String reciprocity, String type)
        {
            // Uses the same per-drug aggregation as FindLeechdomSaleSumByReciprocity, with
            // OFFICEID and OFFICE added to every grouping, so each drug gets one row per office
            // and price. The type argument decides which dispensing tables contribute and how each
            // row is credited to an office.
            String strPharamacyId = string.Empty;
            String strSql = string.Empty;
            DataSet dsExecute = new DataSet();
            try
            {

                QueryParameterCollection parms = new QueryParameterCollection();

                // Pharmacy filtering works as in FindLeechdomSaleSumByReciprocity, including a
                // null pharmacyId being bound as an empty string.
                if ("" == pharmacyId)
                {
                    strPharamacyId = "";
                }
                else
                {
                    // This clause is appended to every union part of whichever statement is chosen
                    // below, so outpatient and inpatient parts are filtered alike.
                    strPharamacyId = " AND P.EXECPHARMACYID = @PHARMACYID";
                    parms.Add("@PHARMACYID", pharmacyId ?? string.Empty);
                }
                // Only the exact values '门诊', '住院' and '全部' assign a statement; for any other
                // type, strSql keeps its initial string.Empty.
                if ("门诊" == type) {
                    // Outpatient rows from P_DIAGSENDLEECHDOM are credited to the office in
                    // REGISTEROFFICEID and contribute TOTALMONEY. With a single source table, the
                    // outer GROUP BY only reproduces the inner groups and applies the rounding.
                    strSql = "SELECT OFFICEID,OFFICE,LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                        + " SUM(AMOUNT)  AMOUNT,ROUND(UNITPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY,LEECHDOMALIAS,CUSTOMNO"
                        + " FROM ("
                        + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(TOTALMONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.REGISTEROFFICEID = TF.OFFICEID"
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND TC.RECIPROCITY = @RECIPROCITY " + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " )T GROUP BY OFFICEID,OFFICE,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,UNITPRICE,LEECHDOMALIAS,CUSTOMNO"
                        + " ORDER BY CUSTOMNO";

                }
                else if ("住院" == type)
                {
                    // Inpatient and leave-hospital tables are each read twice. One part credits
                    // rows whose OCCUROFFICEID is empty or null to BILLOFOFFICEID; the other
                    // credits rows to OCCUROFFICEID. Example: a row billed by office 3 with
                    // OCCUROFFICEID 9 appears only under office 9, while the same row with
                    // OCCUROFFICEID null appears only under office 3, because the join on a null
                    // value matches nothing.
                    strSql = "SELECT OFFICEID,OFFICE,LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                        + " SUM(AMOUNT)  AMOUNT,ROUND(UNITPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY,LEECHDOMALIAS,CUSTOMNO"
                        + " FROM ("
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	"
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND P.BILLOFOFFICEID = TF.OFFICEID AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL) "//获取开单科室为出库
                        + " AND TC.RECIPROCITY = @RECIPROCITY  " + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " UNION ALL "
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  "
                         + " AND P.OCCUROFFICEID = TF.OFFICEID AND TC.RECIPROCITY = @RECIPROCITY" + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " UNION ALL "
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	"
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.BILLOFOFFICEID = TF.OFFICEID AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL) "
                        + " AND TC.RECIPROCITY = @RECIPROCITY " + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL "
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  "
                         + " AND P.OCCUROFFICEID = TF.OFFICEID  AND TC.RECIPROCITY = @RECIPROCITY" + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " )T GROUP BY OFFICEID,OFFICE,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,UNITPRICE,LEECHDOMALIAS,CUSTOMNO"
                        + " ORDER BY CUSTOMNO";
                }
                else if ("全部" == type)
                {
                    // '全部' combines the outpatient part of the '门诊' query with the four parts of
                    // the '住院' query and keeps the same office attribution rules. The outer GROUP
                    // BY can therefore merge an office's outpatient and inpatient sales of one
                    // drug at one unit price into a single row.
                    strSql = "SELECT OFFICEID,OFFICE,LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT, "
                        + " SUM(AMOUNT)  AMOUNT,ROUND(UNITPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY,LEECHDOMALIAS,CUSTOMNO"
                        + " FROM ("
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(TOTALMONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.REGISTEROFFICEID = TF.OFFICEID"
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME "
                        + " AND TC.RECIPROCITY = @RECIPROCITY " + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL "
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	"
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  "
                        + " AND P.BILLOFOFFICEID = TF.OFFICEID AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL)"
                        + " AND TC.RECIPROCITY = @RECIPROCITY " + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                         + " UNION ALL "
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME   "
                         + " AND P.OCCUROFFICEID = TF.OFFICEID AND TC.RECIPROCITY = @RECIPROCITY" + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL "
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	"
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME   AND P.BILLOFOFFICEID = TF.OFFICEID AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL) "
                        + " AND TC.RECIPROCITY = @RECIPROCITY " + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " UNION ALL "
                         + " SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT, "
                        + " SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE,SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME   "
                         + " AND P.OCCUROFFICEID = TF.OFFICEID  AND TC.RECIPROCITY = @RECIPROCITY" + strPharamacyId
                        + " GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO"
                        + " )T GROUP BY OFFICEID,OFFICE,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,UNITPRICE,LEECHDOMALIAS,CUSTOMNO"
                        + " ORDER BY CUSTOMNO";
                }
                // These three parameters are bound for every type value, after the SQL text has
                // been chosen; @PHARMACYID, when needed, was bound earlier.
                parms.Add("@STARTTIME", startTime);
                parms.Add("@ENDTIME", endTime);
                parms.Add("@RECIPROCITY", reciprocity);
                return data.ExecuteDataset(strSql, parms, dsExecute);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }



    }
}
