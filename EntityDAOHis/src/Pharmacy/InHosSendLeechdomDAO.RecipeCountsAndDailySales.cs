/*
 * Builds and runs reporting queries over drug-dispensing rows kept in three tables (clinic,
 * in-hospital and discharge dispensing), returning each result as a DataSet filled through the
 * class's shared data object. Each method assembles SQL text, optionally splices in filter
 * fragments, binds values into a QueryParameterCollection and calls data.ExecuteDataset. Any
 * exception is wrapped in a LogonException that carries the original message and the original
 * exception as its inner exception. Two methods total money and counts per operator and drug
 * class. Two pivot sales per office into one column pair per drug class, one lists herbal
 * dispensing rows for a temporary order, and one sums dispensed drugs per application.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// 住院发药统计药品
    /// </summary> 	
    public partial class InHosSendLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// 按照发药人统计药品 ：时间
        /// </summary>
        public DataSet FindChargeTimeOperatorRecipeAmount(DateTime startTime, DateTime endTime, string pharmacyID, string officeID, string officeType, bool isOccurOffice)
        {
            // Both filter fragments start empty and each ends in " AND ", so an absent filter lets
            // the WHERE clause go straight to the date conditions, and a present one chains in
            // front of them.
            string strSql;
            string sqlOffice = "";
            string sqlPharmacy = "";
            DataSet ds = new DataSet();
            QueryParameterCollection collection = new QueryParameterCollection();
            // An empty pharmacyID applies no pharmacy filter; the parameter is added only when the
            // fragment that references it is used.
            if ("" != pharmacyID)
            {
                sqlPharmacy = " EXECPHARMACYID = :PHARMACYID AND ";
                collection.Add(":PHARMACYID", pharmacyID);
            }
            try
            {
                if ("" != officeID)
                {
                    // Three office modes share the :BILLOFOFFICEID parameter: isOccurOffice false
                    // matches the billing office; true with officeType "临床" matches the billing
                    // office and requires an empty or null occurring office; true with any other
                    // officeType matches the occurring-office column against the given ID.
                    if (false == isOccurOffice)
                    {
                        //按开方科室查询
                        sqlOffice = " BILLOFOFFICEID = :BILLOFOFFICEID AND ";
                    }
                    else
                    {
                        //按发生科室查询
                        if ("临床" == officeType)
                        {
                            //如果是临床科室，则发生科室与开方科室时相同的
                            sqlOffice = " BILLOFOFFICEID = :BILLOFOFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null) AND ";
                        }
                        else
                        {
                            sqlOffice = " OCCUROFFICEID = :BILLOFOFFICEID AND ";
                        }
                    }

                    // Bound once, though the same fragment is spliced into both union branches, so
                    // both branches read this one value.
                    collection.Add(":BILLOFOFFICEID", officeID);
                }
                // Inner subquery D keeps only (INHOSID, DETAILACCOUNTID) pairs whose MONEY sums
                // above zero under the pharmacy, office and date filters; a pair with a 100 charge
                // and a 100 refund nets 0 and drops out. The pharmacy and office filters act only
                // inside D; the outer S rows for a kept pair are limited by dates alone. Each
                // union branch sums money per pair, operator and class, then the top level sums JE
                // as Money and counts those grouped rows as Amount per operator and class. Both
                // OPERATEDATE and Ecipeoperatedate must fall inside the window.
                strSql = @"SELECT  OperatorName,t.OPERATORID OperatorNo,LEECHDOMCLASS,SUM(JE) AS Money ,COUNT(DETAILACCOUNTID) AS Amount 
                        FROM (
                            SELECT S.OPERATORID,TC.LEECHDOMCLASS,SUM(S.MONEY) AS JE,S.INHOSID,S.DETAILACCOUNTID
                            FROM P_INHOSSENDLEECHDOM S,T_CODEX TC,T_CODEX_DETAIL TD,
                                    (SELECT P.INHOSID,
                                            P.DETAILACCOUNTID
                                        FROM P_INHOSSENDLEECHDOM  P  
                                        WHERE " + sqlPharmacy + sqlOffice +
                                            @" P.OPERATEDATE >= :STARTTIME 
                                        AND P.OPERATEDATE < :ENDTIME
	                                    and P.Ecipeoperatedate >= :STARTTIME 
                                        AND P.Ecipeoperatedate < :ENDTIME
                                    GROUP BY P.INHOSID,P.DETAILACCOUNTID HAVING SUM(MONEY) > 0) D
                                WHERE S.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO
	                                AND S.INHOSID = D.INHOSID
	                                AND S.DETAILACCOUNTID = D.DETAILACCOUNTID
	                                AND  S.OPERATEDATE >= :STARTTIME AND S.OPERATEDATE < :ENDTIME
	                                and s.Ecipeoperatedate >= :STARTTIME AND s.Ecipeoperatedate < :ENDTIME
                                GROUP BY  S.INHOSID,S.DETAILACCOUNTID, S.OPERATORID, TC.LEECHDOMCLASS
                            UNION ALL
	                            SELECT S.OPERATORID,TC.LEECHDOMCLASS,SUM(S.MONEY) AS JE,S.INHOSID,S.DETAILACCOUNTID
									    FROM P_LEAVEHOSSENDLEECHDOM S,T_CODEX TC,T_CODEX_DETAIL TD,
											    (SELECT P.INHOSID,
													    P.DETAILACCOUNTID
												    FROM P_LEAVEHOSSENDLEECHDOM  P  
												    WHERE " + sqlPharmacy + sqlOffice +
                                                           @" P.OPERATEDATE >= :STARTTIME 
                                                    AND P.OPERATEDATE < :ENDTIME
	                                                and P.Ecipeoperatedate >= :STARTTIME 
                                                    AND P.Ecipeoperatedate < :ENDTIME
                                                GROUP BY P.INHOSID,P.DETAILACCOUNTID HAVING SUM(MONEY) > 0) D
	                                    WHERE S.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO
		                                    AND S.INHOSID = D.INHOSID
		                                    AND S.DETAILACCOUNTID = D.DETAILACCOUNTID
		                                    AND  S.OPERATEDATE >= :STARTTIME AND S.OPERATEDATE < :ENDTIME
		                                    and s.Ecipeoperatedate >= :STARTTIME AND s.Ecipeoperatedate < :ENDTIME
	                                    GROUP BY  S.INHOSID,S.DETAILACCOUNTID, S.OPERATORID, TC.LEECHDOMCLASS
                            )T,T_Operator  
                        where t.OPERATORID = T_Operator.OPERATORID GROUP BY OperatorName,t.OPERATORID,LEECHDOMCLASS";
                // The window is half-open: a row stamped exactly at endTime is excluded, so
                // passing midnight of the following day covers a whole day.
                collection.Add(":STARTTIME", startTime);
                collection.Add(":ENDTIME", endTime);
                // ExecuteDataset fills the ds created above, and the method returns that same
                // instance.
                data.ExecuteDataset(strSql, collection, ds);
                return ds;
            }
            catch (Exception e)
            {
                // Any failure, including a database error, reaches callers as a LogonException
                // whose inner exception is the original, so code catching the original exception
                // type will not see it directly.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按照执行时间统计药品 ：时间
        /// </summary>
        public DataSet FindSendTimeOperatorRecipeAmount(DateTime startTime, DateTime endTime, string pharmacyID, string officeID, string officeType, bool isOccurOffice)
        {
            // Same filters, parameters and result columns as FindChargeTimeOperatorRecipeAmount;
            // only the date test inside the query differs.
            string strSql;
            string sqlOffice = "";
            string sqlPharmacy = "";
            DataSet ds = new DataSet();
            QueryParameterCollection collection = new QueryParameterCollection();
            if ("" != pharmacyID)
            {
                sqlPharmacy = " EXECPHARMACYID = :PHARMACYID AND ";
                collection.Add(":PHARMACYID", pharmacyID);
            }
            try
            {
                if ("" != officeID)
                {
                    if (false == isOccurOffice)
                    {
                        //按开方科室查询
                        sqlOffice = " BILLOFOFFICEID = :BILLOFOFFICEID AND ";
                    }
                    else
                    {
                        //按发生科室查询
                        if ("临床" == officeType)
                        {
                            //如果是临床科室，则发生科室与开方科室时相同的
                            sqlOffice = " BILLOFOFFICEID = :BILLOFOFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null) AND ";
                        }
                        else
                        {
                            sqlOffice = " OCCUROFFICEID = :BILLOFOFFICEID AND ";
                        }
                    }

                    collection.Add(":BILLOFOFFICEID", officeID);
                }
                // Only OPERATEDATE is bounded here, so rows whose Ecipeoperatedate lies outside
                // the window still count; the positive-net pair rule and the per-operator,
                // per-class totals work as in the query above.
                strSql = @"SELECT  OperatorName,t.OPERATORID OperatorNo,LEECHDOMCLASS,SUM(JE) AS Money ,COUNT(DETAILACCOUNTID) AS Amount 
                        FROM (
                            SELECT S.OPERATORID,TC.LEECHDOMCLASS,SUM(S.MONEY) AS JE,S.INHOSID,S.DETAILACCOUNTID
                            FROM P_INHOSSENDLEECHDOM S,T_CODEX TC,T_CODEX_DETAIL TD,
                                    (SELECT P.INHOSID,
                                            P.DETAILACCOUNTID
                                        FROM P_INHOSSENDLEECHDOM  P  
                                        WHERE " + sqlPharmacy + sqlOffice +
                                            @" P.OPERATEDATE >= :STARTTIME 
                                        AND P.OPERATEDATE < :ENDTIME
                                    GROUP BY P.INHOSID,P.DETAILACCOUNTID HAVING SUM(MONEY) > 0) D
                                WHERE S.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO
	                                AND S.INHOSID = D.INHOSID
	                                AND S.DETAILACCOUNTID = D.DETAILACCOUNTID
	                                AND  S.OPERATEDATE >= :STARTTIME AND S.OPERATEDATE < :ENDTIME
                                GROUP BY  S.INHOSID,S.DETAILACCOUNTID, S.OPERATORID, TC.LEECHDOMCLASS
                            UNION ALL
	                            SELECT S.OPERATORID,TC.LEECHDOMCLASS,SUM(S.MONEY) AS JE,S.INHOSID,S.DETAILACCOUNTID
									    FROM P_LEAVEHOSSENDLEECHDOM S,T_CODEX TC,T_CODEX_DETAIL TD,
											    (SELECT P.INHOSID,
													    P.DETAILACCOUNTID
												    FROM P_LEAVEHOSSENDLEECHDOM  P  
												    WHERE " + sqlPharmacy + sqlOffice +
                                                           @" P.OPERATEDATE >= :STARTTIME 
                                                    AND P.OPERATEDATE < :ENDTIME
                                                GROUP BY P.INHOSID,P.DETAILACCOUNTID HAVING SUM(MONEY) > 0) D
	                                    WHERE S.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO
		                                    AND S.INHOSID = D.INHOSID
		                                    AND S.DETAILACCOUNTID = D.DETAILACCOUNTID
		                                    AND  S.OPERATEDATE >= :STARTTIME AND S.OPERATEDATE < :ENDTIME
	                                    GROUP BY  S.INHOSID,S.DETAILACCOUNTID, S.OPERATORID, TC.LEECHDOMCLASS
                            )T,T_Operator  
                        where t.OPERATORID = T_Operator.OPERATORID GROUP BY OperatorName,t.OPERATORID,LEECHDOMCLASS";
                collection.Add(":STARTTIME", startTime);
                collection.Add(":ENDTIME", endTime);
                data.ExecuteDataset(strSql, collection, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        ///<summary>
        /// 按照执行药房统计药品销售日结存
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        public DataSet FindSendLeechdomSaleTotalByExecOffice(DateTime startTime, DateTime endTime)
        {
            // Offices appear only when at least one dispensing row joins to them through T_OFFICE;
            // drug classes other than the four named ones are summed inside the query but land in
            // no output column.
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection collection = new QueryParameterCollection();
            try
            {
                // The three innermost branches total retail money and purchase cost per executing
                // pharmacy and drug class for clinic, in-hospital and discharge dispensing; the
                // clinic branch reads TOTALMONEY where the other two read MONEY. Purchase cost per
                // row is BUYPRICE / CHANGERATIO * AMOUNT, e.g. 10 / 20 * 4 = 2.00. The middle
                // level merges the branches into one row per office and class, and the outer level
                // pivots: MAX(CASE ...) picks that row's value for each named class and 0
                // otherwise, so an office with only 西药 worth 120.50 gets XYMONEY 120.50 and zero
                // in the other money columns.
                strSql = @"SELECT OFFICE,OFFICEID,MAX(CASE LEECHDOMCLASS WHEN '西药' THEN BUYMONEY ELSE 0 END ) XYBUYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '西药' THEN MONEY ELSE 0 END ) XYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '中成药' THEN BUYMONEY ELSE 0 END ) ZCYBUYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '中成药' THEN MONEY ELSE 0 END ) ZCYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '中草药' THEN BUYMONEY ELSE 0 END ) CYBUYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '中草药' THEN MONEY ELSE 0 END ) CYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '医材' THEN BUYMONEY ELSE 0 END ) YCBUYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '医材' THEN MONEY ELSE 0 END ) YCMONEY
                        FROM (SELECT OFFICE,OFFICEID,LEECHDOMCLASS,ROUND(SUM(MONEY),2)  MONEY,ROUND(SUM(BUYMONEY),2) BUYMONEY FROM (
	                SELECT TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS,ROUND(SUM(TOTALMONEY),2) MONEY,ROUND(SUM(TD.BUYPRICE/TD.CHANGERATIO*P.AMOUNT),2) BUYMONEY FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF
	                WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  
	                AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME
	                AND P.EXECPHARMACYID = TF.OFFICEID   GROUP BY TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS
	                UNION ALL 
	                SELECT TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS,ROUND(SUM(MONEY),2)  MONEY,ROUND(SUM(TD.BUYPRICE/TD.CHANGERATIO*P.AMOUNT),2) BUYMONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF
	                WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO   AND P.OPERATEDATE >= @STARTTIME 
	                AND P.OPERATEDATE < @ENDTIME AND P.EXECPHARMACYID = TF.OFFICEID   GROUP BY TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS
	                UNION ALL 
	                SELECT TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS,ROUND(SUM(MONEY),2)  MONEY,ROUND(SUM(TD.BUYPRICE/TD.CHANGERATIO*P.AMOUNT),2) BUYMONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF
	                WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO   AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
	                AND P.EXECPHARMACYID = TF.OFFICEID   GROUP BY TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS)T GROUP BY OFFICE,OFFICEID,LEECHDOMCLASS ORDER BY OFFICE) AS AAA GROUP BY OFFICE,OFFICEID";
                // Same half-open window as the operator reports: rows at or after endTime are left
                // out.
                collection.Add(":STARTTIME", startTime);
                collection.Add(":ENDTIME", endTime);
                data.ExecuteDataset(strSql, collection, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }


        ///<summary>
        /// 按照开方科室统计药品销售日结存
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        public DataSet FindSendLeechdomSaleTotalByBillOffice(DateTime startTime, DateTime endTime)
        {
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection collection = new QueryParameterCollection();
            try
            {
                // Same pivot as FindSendLeechdomSaleTotalByExecOffice, but each sale is attributed
                // to the prescribing office: clinic rows join on REGISTEROFFICEID, in-hospital and
                // discharge rows on BILLOFOFFICEID. One sale can therefore fall under a different
                // office in the two reports.
                strSql = @"SELECT OFFICE,OFFICEID,MAX(CASE LEECHDOMCLASS WHEN '西药' THEN BUYMONEY ELSE 0 END ) XYBUYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '西药' THEN MONEY ELSE 0 END ) XYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '中成药' THEN BUYMONEY ELSE 0 END ) ZCYBUYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '中成药' THEN MONEY ELSE 0 END ) ZCYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '中草药' THEN BUYMONEY ELSE 0 END ) CYBUYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '中草药' THEN MONEY ELSE 0 END ) CYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '医材' THEN BUYMONEY ELSE 0 END ) YCBUYMONEY,
                        MAX(CASE LEECHDOMCLASS WHEN '医材' THEN MONEY ELSE 0 END ) YCMONEY
                        FROM (SELECT OFFICE,OFFICEID,LEECHDOMCLASS,ROUND(SUM(MONEY),2)  MONEY,ROUND(SUM(BUYMONEY),2) BUYMONEY FROM (
	                SELECT TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS,ROUND(SUM(TOTALMONEY),2) MONEY,ROUND(SUM(TD.BUYPRICE/TD.CHANGERATIO*P.AMOUNT),2) BUYMONEY 
                        FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF
	                WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  
	                AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME
	                AND P.REGISTEROFFICEID = TF.OFFICEID   GROUP BY TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS
	                UNION ALL 
	                SELECT TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS,ROUND(SUM(MONEY),2)  MONEY,ROUND(SUM(TD.BUYPRICE/TD.CHANGERATIO*P.AMOUNT),2) BUYMONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF
	                WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  AND P.OPERATEDATE >= @STARTTIME 
	                AND P.OPERATEDATE < @ENDTIME AND P.BILLOFOFFICEID = TF.OFFICEID   GROUP BY TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS
	                UNION ALL 
	                SELECT TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS,ROUND(SUM(MONEY),2)  MONEY,ROUND(SUM(TD.BUYPRICE/TD.CHANGERATIO*P.AMOUNT),2) BUYMONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF
	                WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
	                AND P.BILLOFOFFICEID = TF.OFFICEID   GROUP BY TF.OFFICE,TF.OFFICEID,TC.LEECHDOMCLASS)T GROUP BY OFFICE,OFFICEID,LEECHDOMCLASS ORDER BY OFFICE) AS AAA GROUP BY OFFICE,OFFICEID";
                collection.Add(":STARTTIME", startTime);
                collection.Add(":ENDTIME", endTime);
                data.ExecuteDataset(strSql, collection, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 获取暂存医嘱中草药数据(打印配方单)
        /// </summary>
        public DataSet GetTempMedOrdDataByInHosID(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            try
            {
                string strSql = "";
                // Parsed before the query so the mark binds as an integer; non-numeric text throws
                // here and is wrapped by the catch below, and a null string converts to 0.
                int intCurrentInhosMark = Convert.ToInt32(CurrentInhosMark);
                QueryParameterCollection collection;

                DataSet ds = new DataSet();
                // Links the temporary order (CT) to its execution rows (A) on inpatient ID, parent
                // and child numbers and admission mark, then to dispensing rows (L) on inpatient
                // ID and detail account. T is a drug catalogue view that renames LEECHDOMDETAILNO
                // to LEECHDOMNO and TRADENAME to LEECHDOMNAME so L can join on it; its inner join
                // to T_MEDICARE_CLASS drops drugs with no matching medicare class. Only 中草药 rows
                // with LEECHDOMSTATE 0 are kept, and patient, bed, operator and pharmacy data come
                // from inner joins, so a missing row in any of those tables removes the line.
                strSql = " SELECT CT.DOSECOUNT,A.OPERATORID,A.EXECDATE,A.BILLOFDOCTORID,A.PARENTNO,A.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,H.OFFICEBEDID,L.BILLOFOFFICEID,"
                    + " L.FREQ,L.DOSE,L.DOSEUNIT,L.DOSAGE,T.MEDICARECLASS, T.ALIASNO,T_PATIENT_INFO.TELEPHONE, T.LEECHDOMCLASS,T.LEECHDOMNAME,T.SPECS,T.MEDICARETYPE,L.INHOSID,L.DETAILACCOUNTID,L.LEECHDOMNO, "
                    + " L.AMOUNT,L.MONEY,L.UNITPRICE,L.OPERATEDATE,L.EXECPHARMACYID,P.OPERATORNAME,TF.OFFICE  EXECPHARMACY, "
                    + " T.CHANGERATIO,T.INHOSPITALUNIT,T.UNIT,T.PACK "
                    + " FROM C_TEMPMEDORD CT,C_TEMPMEDORDEXEC  A,P_INHOSSENDLEECHDOM  L,T_OPERATOR  P,T_OFFICE  TF,T_PATIENT_INFO,H_INHOS_RECORD  H,"
                    + " ( "
                    + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME,MEDICARECLASS, "
                    + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO "
                    + " FROM T_CODEX ,T_CODEX_DETAIL ,T_MEDICARE_CLASS "
                    + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID "
                    + " ) "
                    + " T"

                    + " WHERE A.INHOSID = L.INHOSID AND A.DETAILACCOUNTID = L.DETAILACCOUNTID "
                    + " AND CT.INHOSID = A.INHOSID AND CT.PARENTNO = A.PARENTNO AND CT.CHILDNO = A.CHILDNO AND CT.CURRENTINHOSMARK = A.CURRENTINHOSMARK "
                    + " AND A.CURRENTINHOSMARK = L.CURRENTINHOSMARK AND TF.OFFICEID = L.EXECPHARMACYID "
                    + " AND LEECHDOMCLASS = '中草药' "
                    + " AND L.LEECHDOMNO = T.LEECHDOMNO AND L.LEECHDOMSTATE = 0 AND L.OPERATORID = P.OPERATORID AND A.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                    + " AND L.INHOSID = :inHosId AND L.DETAILACCOUNTID = :detailAccountId AND L.CURRENTINHOSMARK = :CURRENTINHOSMARK AND A.DIAGNOSEID=H.DIAGNOSEID";
                // Capacity 3 matches the three placeholders the query uses.
                collection = new QueryParameterCollection(3);
                collection.Add(":inHosId", inHosId);
                collection.Add(":detailAccountId", detailAccountId);
                collection.Add(":CURRENTINHOSMARK", intCurrentInhosMark);
                data.ExecuteDataset(strSql, collection, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据申领单号统计领药明细
        /// </summary>
        /// <param name="applyId">申领单号</param>
        /// <param name="sendTime">申领时间</param>
        public DataSet GarrotraFindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime, string leechdomSource, string execType)
        {
            try
            {
                string strAnd = string.Empty;
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection collection = new QueryParameterCollection();

                // leechdomSource "长期" keeps source types beginning with that word, "临时" keeps
                // every other non-null source type, and any other value adds no source filter.
                if ("长期" == leechdomSource)
                {
                    strAnd = " AND (P.LEECHSOURCETYPE LIKE '长期%')";
                }
                else if ("临时" == leechdomSource)
                {
                    strAnd = " AND (P.LEECHSOURCETYPE NOT LIKE '长期%')";
                }

                // execType works the same way on EXECTYPE and its clause is appended, so both
                // filters can combine; each clause starts with " AND" so it follows the send-time
                // condition directly.
                if ("口服" == execType)
                {
                    strAnd += " AND P.EXECTYPE = '口服'";
                }
                else if ("非口服" == execType)
                {
                    strAnd += " AND P.EXECTYPE != '口服'";
                }

                // OPERATEDATE is compared for equality, so sendTime must match the stored value
                // exactly rather than fall in a range. Drugs whose TOXICITY contains 精, 麻 or 毒 are
                // left out, and so are rows with a null TOXICITY, since NOT LIKE on null is not
                // true. Amount and money are summed per application and drug, and the rows are
                // ordered by class, then drug number.
                strSql = @"SELECT P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT,SUM(P.AMOUNT) AS AMOUNT,SUM(P.MONEY) AS MONEY "
                        + "FROM P_INHOSSENDLEECHDOM AS P,T_CODEX AS TC,T_CODEX_DETAIL AS TD "
                        + "WHERE P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDTIME" + strAnd
                        + "	AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0"
                        + "	AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TOXICITY NOT LIKE '%精%' AND TOXICITY NOT LIKE '%麻%' AND TOXICITY NOT LIKE '%毒%' "
                        + "GROUP BY P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT "
                        + "ORDER BY LEECHDOMCLASS,LEECHDOMNO";
                collection.Add(":APPLYID", applyId);
                collection.Add(":SENDTIME", sendTime);
                collection.Add(":LEECHDOMSOURCE", leechdomSource);
                data.ExecuteDataset(strSql, collection, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
