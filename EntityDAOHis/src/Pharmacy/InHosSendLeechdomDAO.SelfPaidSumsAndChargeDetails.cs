/*
 * Builds reporting queries over the pharmacy dispensing tables and the inpatient charge-record
 * tables, and returns each result as a DataSet. Every method follows the same path. It starts from
 * an empty QueryParameterCollection and splices in optional SQL filter fragments, binding their
 * parameters only for non-empty arguments. It then binds the time window and hands the text and
 * parameters to the class's data member together with a new DataSet. In-window tests use >= start
 * and < end, so rows at startTime count and rows at endTime do not. Exceptions raised inside each
 * try are rethrown as LogonException with the original message and the original exception as
 * inner.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Pharmacy
{
    public partial class InHosSendLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// Returns one row per office with OFFICE, OFFICEID and summed MONEY of state-0 rows from
        /// the diagnosis, inpatient and leave-hospital dispensing tables for one executing
        /// pharmacy. Only catalog details whose medicare class is neither '甲类' nor '乙类' count. The
        /// subquery tests the left-joined class column in its WHERE, so a detail without a
        /// T_MEDICARE_CLASS row has a null class and is left out too.
        /// </summary>
        public DataSet FindSendSelfLeechdomSum(string startTime,string endTime,string pharmacyId)
        {
            string commandText = string.Empty;
            string sql = string.Empty;
            DataSet objDataSet = new DataSet();             
            try
            {
                // Each union branch attributes money to an office. Diagnosis rows go by
                // REGISTEROFFICEID. Inpatient and leave-hospital rows each have two branches:
                // BILLOFOFFICEID when OCCUROFFICEID is empty or null, otherwise OCCUROFFICEID.
                // Branches round their per-office sums to 2 places, and the outer query adds those
                // rounded sums per office, rounds again and sorts by office name. Example: 12.344
                // from inpatient and 1.006 from diagnosis become 12.34 and 1.01, giving 13.35.
                QueryParameterCollection qp = new QueryParameterCollection();
                //出库时间统计

                sql = @"SELECT OFFICE,OFFICEID,ROUND(SUM(MONEY),2)  MONEY FROM 
                                        (
                                        SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(TOTALMONEY),2)  MONEY FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,
	                                        (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
	                                        TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO 
	                                        AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
	                                        AND P.REGISTEROFFICEID = TF.OFFICEID AND P.EXECPHARMACYID = @PHARMACYID GROUP BY TF.OFFICE,TF.OFFICEID 
	                                        UNION ALL 
	                                        SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,
	                                        (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
	                                        TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO 
	                                        AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
	                                        AND P.BILLOFOFFICEID = TF.OFFICEID AND P.EXECPHARMACYID = @PHARMACYID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) GROUP BY TF.OFFICE,TF.OFFICEID 
	                                        UNION ALL 
	                                        SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,
	                                        (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
	                                        TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO 
	                                        AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
	                                        AND P.OCCUROFFICEID = TF.OFFICEID AND P.EXECPHARMACYID = @PHARMACYID  GROUP BY TF.OFFICE,TF.OFFICEID 
	                                        UNION ALL  
	                                        SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,
	                                        (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
	                                        TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO 
	                                        AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
	                                        AND P.BILLOFOFFICEID = TF.OFFICEID AND P.EXECPHARMACYID = @PHARMACYID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) GROUP BY TF.OFFICE,TF.OFFICEID 
	                                        UNION ALL 
	                                        SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,
	                                        (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
	                                        TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO 
	                                        AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
	                                        AND P.OCCUROFFICEID = TF.OFFICEID AND P.EXECPHARMACYID = @PHARMACYID GROUP BY TF.OFFICE,TF.OFFICEID) T  
                                         GROUP BY OFFICE,OFFICEID ORDER BY OFFICE";

                // pharmacyId is bound unconditionally, so an empty string is matched as a value
                // rather than dropping the pharmacy condition as the overload does.
                qp.Add("@STARTTIME", startTime);
                qp.Add("@ENDTIME", endTime);
                qp.Add("@PHARMACYID", pharmacyId);

                return data.ExecuteDataset(sql, qp, objDataSet);
            }
            catch (Exception ex)
            {
                // Callers see LogonException, with the provider's error kept as the inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Reports P_INHOSSENDLEECHDOM rows in state 0, excluding items whose catalog class is
        /// '医材', as two sums side by side. MONEY covers details whose medicare class is neither
        /// '甲类' nor '乙类', and ALLMONEY covers all details. statType picks the grouping: '按科室统计'
        /// gives one row per office, and '按医师统计' gives one row per office and billing doctor.
        /// </summary>
        public DataSet FindSendSelfLeechdomSum(string startTime,string endTime,string statType,string pharmacyID,string officeID,string doctorID)
        {
            // Each fragment stays empty unless its argument differs from "". A null argument is
            // not equal to "", so it also takes the filter and binds a null value.
            string subSQLStrPharmacy = "";
            string subSQLStrOffice = "";
            string officeFilter="";
            string doctorFilter="";
            string commandText = string.Empty;
            DataSet objDataSet = new DataSet();
            QueryParameterCollection qp = new QueryParameterCollection();             
            try
            {
                //出库时间统计
                qp.Add("@STARTTIME", startTime);
                qp.Add("@ENDTIME", endTime);
                
                if ("" != pharmacyID)
                {
                    subSQLStrPharmacy = " AND P.EXECPHARMACYID = @EXECPHARMACYID";
                    
                    qp.Add("@EXECPHARMACYID", pharmacyID);
                }

                if ("" != officeID)
                {
                    // Both variables hold the same text. subSQLStrOffice goes into branches where
                    // TF is joined on BILLOFOFFICEID (or on the doctor's office in doctor mode),
                    // and officeFilter into branches joined on OCCUROFFICEID, so either way it
                    // selects rows attributed to that office.
                    subSQLStrOffice = " AND TF.OFFICEID = @OFFICEID";
                    officeFilter = " AND TF.OFFICEID = @OFFICEID";
                    qp.Add("@OFFICEID", officeID);
                }

                if ("" != doctorID)
                {
                    // The doctor condition is applied in both statistic modes and matches the
                    // billing doctor.
                    doctorFilter = " AND P.BILLOFDOCTORID = @BILLOFDOCTORID";
                    qp.Add("@BILLOFDOCTORID", doctorID);
                }

                // Four branches are unioned here. The first two yield MONEY with ALLMONEY 0
                // through the medicare-class subquery, and the last two yield ALLMONEY with MONEY
                // 0 by joining T_CODEX_DETAIL directly. Within each pair, rows go to the billing
                // office when OCCUROFFICEID is empty or null and to OCCUROFFICEID otherwise.
                // Example: an office with 100 from those classes and 300 overall gets rows (100,0)
                // and (0,300), which the outer SUM turns into MONEY 100, ALLMONEY 300.
                if ("按科室统计" == statType)
                {
                    //出库时间统计
                    commandText = " SELECT OFFICE,OFFICEID,SUM(MONEY) MONEY,  "
                                    + "        SUM(ALLMONEY) ALLMONEY FROM ("
                                    + " SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY, "
                                    + "        0 ALLMONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,"
                                    + "      T_OFFICE  TF, (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类') "
                                    + "      TD "
                                    + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                                    + "   AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME "
                                    + "   AND P.OPERATEDATE < @ENDTIME AND P.BILLOFOFFICEID = TF.OFFICEID " + subSQLStrPharmacy + subSQLStrOffice + doctorFilter
                                    + "   AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) "
                                    + " AND TC.LEECHDOMCLASS <> '医材' GROUP BY TF.OFFICE,TF.OFFICEID "
                                    + " UNION ALL "
                                    + " SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY, "
                                    + "        0 ALLMONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,"
                                    + "      T_OFFICE  TF, (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类') "
                                    + "      TD "
                                    + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                                    + "   AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME "
                                    + "   AND P.OPERATEDATE < @ENDTIME "
                                    + "   AND P.OCCUROFFICEID = TF.OFFICEID " + subSQLStrPharmacy + officeFilter + doctorFilter
                                    + "   AND TC.LEECHDOMCLASS <> '医材' GROUP BY TF.OFFICE,TF.OFFICEID "
                                    + " UNION ALL "
                                    + " SELECT TF.OFFICE,TF.OFFICEID,0 MONEY,ROUND(SUM(MONEY),2)  ALLMONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,"
                                    + "   T_OFFICE  TF,T_CODEX_DETAIL TD "
                                    + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                                    + "   AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME "
                                    + "   AND P.OPERATEDATE < @ENDTIME AND P.BILLOFOFFICEID = TF.OFFICEID " + subSQLStrPharmacy + subSQLStrOffice + doctorFilter
                                    + "   AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) "
                                    + " AND TC.LEECHDOMCLASS <> '医材' GROUP BY TF.OFFICE,TF.OFFICEID "
                                    + " UNION ALL "
                                    + " SELECT TF.OFFICE,TF.OFFICEID,0 MONEY,ROUND(SUM(MONEY),2)  ALLMONEY "
                                    + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_OFFICE  TF,T_CODEX_DETAIL TD "
                                    + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                                    + " AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME "
                                    + " AND P.OPERATEDATE < @ENDTIME "
                                    + " AND P.OCCUROFFICEID = TF.OFFICEID " + subSQLStrPharmacy + officeFilter + doctorFilter
                                    + " AND TC.LEECHDOMCLASS <> '医材' GROUP BY TF.OFFICE,TF.OFFICEID) T "
                                    + " GROUP BY OFFICE,OFFICEID ORDER BY OFFICE";
                }
                else if ("按医师统计" == statType)
                {
                    //出库时间统计
                    commandText = " SELECT OFFICE,OFFICEID,USERID,USERNAME,SUM(MONEY) MONEY,SUM(ALLMONEY) ALLMONEY FROM( "
                                    + " SELECT TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME,ROUND(SUM(MONEY),2)  MONEY,0 ALLMONEY "
                                    + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,"
                                    + " T_OFFICE  TF,T_USERS TU, (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类') TD "
                                    + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                                    + " AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME "
                                    + " AND P.OPERATEDATE < @ENDTIME AND TU.OFFICEID = TF.OFFICEID " + subSQLStrPharmacy + subSQLStrOffice + doctorFilter
                                    + " AND P.BILLOFDOCTORID = TU.USERID "
                                    + " AND TC.LEECHDOMCLASS <> '医材' GROUP BY TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME UNION ALL "
                                    + " SELECT TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME,0 MONEY, "
                                    + "        ROUND(SUM(MONEY),2) ALLMONEY "
                                    + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,"
                                    + " T_OFFICE  TF,T_USERS TU,T_CODEX_DETAIL TD "
                                    + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 "
                                    + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME AND TU.OFFICEID = TF.OFFICEID "
                                    + subSQLStrPharmacy + subSQLStrOffice + doctorFilter + " AND P.BILLOFDOCTORID = TU.USERID "
                                    + " AND TC.LEECHDOMCLASS <> '医材' GROUP BY TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME) T GROUP BY OFFICE,OFFICEID,USERID,USERNAME ORDER BY OFFICE,USERNAME";
                }

                // In '按医师统计' mode each row is joined to T_USERS on BILLOFDOCTORID, and the office
                // comes from the user's OFFICEID, not from the billing or occurring office. The
                // office filter therefore matches the doctor's office, and rows whose billing
                // doctor has no T_USERS entry drop out. Any other statType leaves commandText
                // empty, and that empty string is what gets executed.
                return data.ExecuteDataset(commandText, qp, objDataSet);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按治疗时间和科室查询未发送医嘱明细信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyID">药局ID</param>
        /// <param name="officeID">科室ID</param>
        /// <returns>数据集</returns>
        public DataSet FindChargeTimeNotSendLeechdom(DateTime startTime, DateTime endTime, string pharmacyID, string officeID)
        {
            string commandText = "";
            string officeFilter = "";
            string pharmacyFilter = "";
            string occurTimeFilter = "";
            DataSet objDataSet = new DataSet();
            QueryParameterCollection qp = new QueryParameterCollection();

            // One pharmacy parameter serves two columns: charge-record tables are filtered on
            // STOREROOMID and dispensing tables on EXECPHARMACYID.
            if ("" != pharmacyID)
            {
                occurTimeFilter = " AND STOREROOMID = :PHARMACYID";
                pharmacyFilter = " AND EXECPHARMACYID = :PHARMACYID";
                qp.Add(":PHARMACYID", pharmacyID);
            }

            // The office condition uses BILLOFOFFICEID in every part of the query, for record and
            // dispensing tables alike.
            if ("" != officeID)
            {
                officeFilter = " AND BILLOFOFFICEID = :BILLOFOFFICEID";
                qp.Add(":BILLOFOFFICEID", officeID);
            }

            try
            {
                // For each pair, three parts are unioned per stay, account, drug and price. The
                // first is charge records with SENDLEECHDOMMARK 0 in the window, kept when their
                // money is positive. The second is dispensing rows in state 0 or 1 whose
                // OPERATEDATE lies outside the window while ECIPEOPERATEDATE lies inside, taken
                // row by row. The third is state-2 charge records with mark 1 minus state-2
                // dispensing rows with both dates in the window, kept when positive. Example: 5
                // against 3 nets to 2 and is kept, while 5 against 5 is dropped.
                commandText = @"select td.TRADENAME Name,tC.LeechdomClass Class,t.LeechdomNo,td.Specs,t.UnitPrice,tC.LEECHDOMALIAS,tC.DOSAGETYPE,td.CUSTOMNO,SUM(t.AMOUNT)AS AMOUNT,SUM(t.MONEY) AS SendLeechdomMoney
  FROM(
                  SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY)AS MONEY
  FROM  H_INHOSLEECHDOM_RECORD
  WHERE  SENDLEECHDOMMARK = 0 " + occurTimeFilter + officeFilter + @"
  AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME GROUP BY INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE
  HAVING  SUM(MONEY) > 0
  UNION ALL SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY
  FROM P_INHOSSENDLEECHDOM
  WHERE (LEECHDOMSTATE = 0 OR LEECHDOMSTATE =1) " + pharmacyFilter + officeFilter + @"
  AND (OPERATEDATE < :STARTTIME OR OPERATEDATE >= :ENDTIME) and ECIPEOPERATEDATE >= :STARTTIME and ECIPEOPERATEDATE < :ENDTIME
  UNION ALL
  SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY
  FROM(
  SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,-1*SUM(AMOUNT) AS AMOUNT,-1*SUM(MONEY) AS MONEY
  FROM  P_INHOSSENDLEECHDOM
  WHERE  LEECHDOMSTATE = 2 " + pharmacyFilter + officeFilter + @"
  AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME and ECIPEOPERATEDATE >= :STARTTIME and ECIPEOPERATEDATE < :ENDTIME GROUP BY
  INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE
  UNION ALL SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY
  FROM  H_INHOSLEECHDOM_RECORD
  WHERE  LEECHDOMSTATE = 2 AND SENDLEECHDOMMARK = 1 " + occurTimeFilter + officeFilter + @"
  AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME
  ) T GROUP BY INHOSID,DETAILACCOUNTID,LEECHDOMNO,
  UNITPRICE
  HAVING SUM(AMOUNT) > 0

  UNION ALL SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY)AS MONEY
  FROM  H_LeaveHOSLEECHDOM_RECORD
  WHERE  SENDLEECHDOMMARK = 0 " + occurTimeFilter + officeFilter + @"
  AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME GROUP BY INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE
  HAVING  SUM(MONEY) > 0
  UNION ALL SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY
  FROM P_LeaveHOSSENDLEECHDOM
  WHERE (LEECHDOMSTATE = 0 OR LEECHDOMSTATE =1) " + pharmacyFilter + officeFilter + @"
  AND (OPERATEDATE < :STARTTIME OR OPERATEDATE >= :ENDTIME) and ECIPEOPERATEDATE >= :STARTTIME and ECIPEOPERATEDATE < :ENDTIME
  UNION ALL
  SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY
  FROM(
  SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,-1*SUM(AMOUNT) AS AMOUNT,-1*SUM(MONEY) AS MONEY
  FROM  P_LeaveHOSSENDLEECHDOM
  WHERE  LEECHDOMSTATE = 2 " + pharmacyFilter + officeFilter + @"
  AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME and ECIPEOPERATEDATE >= :STARTTIME and ECIPEOPERATEDATE < :ENDTIME GROUP BY
  INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE
  UNION ALL SELECT INHOSID,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY
  FROM  H_LeaveHOSLEECHDOM_RECORD
  WHERE  LEECHDOMSTATE = 2 AND SENDLEECHDOMMARK = 1 " + occurTimeFilter + officeFilter + @"
  AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME
  ) T GROUP BY INHOSID,DETAILACCOUNTID,LEECHDOMNO,
  UNITPRICE
  HAVING SUM(AMOUNT) > 0
  )T,T_CODEX_DETAIL  td,T_Codex tc
  WHERE T.LEECHDOMNO = td.LEECHDOMDETAILNO and tc.LEECHDOMNO = td.LEECHDOMNO GROUP BY td.TRADENAME,tC.LeechdomClass,t.LeechdomNo,td.Specs,t.UnitPrice,tC.LEECHDOMALIAS,tC.DOSAGETYPE,td.CUSTOMNO";


                // The window values are DateTime, and each name appears many times in the text
                // under one binding. The pharmacy and office parameters were added earlier, and
                // only when their fragments were spliced in.
                qp.Add(":STARTTIME", startTime);
                qp.Add(":ENDTIME", endTime);

                // The return value of ExecuteDataset is not used; the method returns the DataSet
                // it passed in.
                data.ExecuteDataset(commandText, qp, objDataSet);
                return objDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按开单时间查询药品明细信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyID">药局ID</param>
        /// <param name="officeID">科室ID</param>
        /// <returns>数据集</returns>
        public DataSet FindChargeTimeSendLeechdom(DateTime startTime, DateTime endTime, string pharmacyID, string officeID, string officeType, bool isOccurOffice)
        {
            string commandText = "";
            string officeFilter = "";
            string pharmacyFilter = "";
            DataSet objDataSet = new DataSet();
            QueryParameterCollection qp = new QueryParameterCollection();

            // Fragments here end in " AND " because they sit right after WHERE and before the date
            // conditions. An empty fragment leaves WHERE followed directly by the dates.
            if ("" != pharmacyID)
            {
                pharmacyFilter = " EXECPHARMACYID = :PHARMACYID AND ";
                qp.Add(":PHARMACYID", pharmacyID);
            }

            try
            {
                // officeType and isOccurOffice matter only when officeID is non-empty. With
                // isOccurOffice false the match is on BILLOFOFFICEID. With it true, '临床' matches
                // the billing office only for rows with no OCCUROFFICEID, and any other officeType
                // matches OCCUROFFICEID. All three variants bind the value as :BILLOFOFFICEID.
                if ("" != officeID)
                {
                    if (!isOccurOffice)
                    {
                        officeFilter = " BILLOFOFFICEID = :BILLOFOFFICEID AND ";
                    }
                    else
                    {
                        if ("临床" == officeType)
                        {
                            officeFilter = " BILLOFOFFICEID = :BILLOFOFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null) AND ";
                        }
                        else
                        {
                            officeFilter = " OCCUROFFICEID = :BILLOFOFFICEID AND ";
                        }
                    }

                    qp.Add(":BILLOFOFFICEID", officeID);
                }

                // Both table branches receive the same fragments, so any column a filter names is
                // read from both P_INHOSSENDLEECHDOM and P_LEAVEHOSSENDLEECHDOM.
                commandText = @"select td.TRADENAME Name,tC.LeechdomClass Class,t.LeechdomNo,td.Specs,t.UnitPrice,tC.LEECHDOMALIAS,tC.DOSAGETYPE,td.CUSTOMNO,SUM(t.AMOUNT)AS AMOUNT,SUM(t.MONEY) AS SendLeechdomMoney
      from (
       select s.LeechdomNo,s.UnitPrice,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY
       FROM P_INHOSSENDLEECHDOM S WHERE " + pharmacyFilter + officeFilter + @"
       S.OPERATEDATE >= :STARTTIME AND S.OPERATEDATE < :ENDTIME
       and s.ECIPEOPERATEDATE >= :STARTTIME and s.ECIPEOPERATEDATE < :ENDTIME   
       GROUP BY s.LeechdomNo,s.UnitPrice
       union all select s.LeechdomNo,s.UnitPrice,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY
       FROM P_LEAVEHOSSENDLEECHDOM S WHERE " + pharmacyFilter + officeFilter + @"
       S.OPERATEDATE >= :STARTTIME AND S.OPERATEDATE < :ENDTIME
       and s.ECIPEOPERATEDATE >= :STARTTIME and s.ECIPEOPERATEDATE < :ENDTIME   
       GROUP BY s.LeechdomNo,s.UnitPrice
       )T ,T_Codex tc,
       t_Codex_Detail td
where t.LEECHDOMNO = td.leechdomdetailno and tc.leechdomno = td.leechdomno GROUP BY td.tradename,tC.LeechdomClass,t.LeechdomNo,td.Specs,t.UnitPrice,tC.LEECHDOMALIAS,tC.DOSAGETYPE,td.CUSTOMNO
Having sum(Amount) > 0";


                qp.Add(":STARTTIME", startTime);
                qp.Add(":ENDTIME", endTime);

                // As above, the filled result is read from the DataSet created here, not from the
                // call's return value.
                data.ExecuteDataset(commandText, qp, objDataSet);
                return objDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按发药时间查询药品明细信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyID">药局ID</param>
        /// <param name="officeID">科室ID</param>
        /// <returns>数据集</returns>
        public DataSet FindSendTimeSendLeechdomInfo(DateTime startTime, DateTime endTime, string pharmacyID, string officeID, string officeType, bool isOccurOffice)
        {
            string commandText = "";
            string officeFilter = "";
            string pharmacyFilter = "";
            DataSet objDataSet = new DataSet();
            QueryParameterCollection qp = new QueryParameterCollection();

            if ("" != pharmacyID)
            {
                pharmacyFilter = " EXECPHARMACYID = :PHARMACYID AND ";
                qp.Add(":PHARMACYID", pharmacyID);
            }

            try
            {
                // Office variants are the same as in FindChargeTimeSendLeechdom: billing office,
                // billing office with no occurring office for '临床', or occurring office, all bound
                // as :BILLOFOFFICEID.
                if ("" != officeID)
                {
                    if (!isOccurOffice)
                    {
                        officeFilter = " BILLOFOFFICEID = :BILLOFOFFICEID AND ";
                    }
                    else
                    {
                        if ("临床" == officeType)
                        {
                            officeFilter = " BILLOFOFFICEID = :BILLOFOFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null) AND ";
                        }
                        else
                        {
                            officeFilter = " OCCUROFFICEID = :BILLOFOFFICEID AND ";
                        }
                    }

                    qp.Add(":BILLOFOFFICEID", officeID);
                }

                // With no outer HAVING, a drug whose groups are all non-positive yields no row. A
                // drug with at least one positive group reports the sum of its positive groups
                // only.
                commandText = @"select td.TRADENAME Name,tC.LeechdomClass Class,t.LeechdomNo,td.Specs,t.UnitPrice,tC.LEECHDOMALIAS,tC.DOSAGETYPE,td.CUSTOMNO,SUM(t.AMOUNT)AS AMOUNT,SUM(t.MONEY) AS SendLeechdomMoney
      from (
       select s.LeechdomNo,s.UnitPrice,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY
       FROM P_INHOSSENDLEECHDOM S WHERE " + pharmacyFilter + officeFilter + @"
       S.OPERATEDATE >= :STARTTIME AND S.OPERATEDATE < :ENDTIME
       GROUP BY s.LeechdomNo,s.UnitPrice having sum(Amount) > 0
       union all select s.LeechdomNo,s.UnitPrice,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY
       FROM P_LEAVEHOSSENDLEECHDOM S WHERE " + pharmacyFilter + officeFilter + @"
       S.OPERATEDATE >= :STARTTIME AND S.OPERATEDATE < :ENDTIME
       GROUP BY s.LeechdomNo,s.UnitPrice Having sum(Amount) > 0
       )T ,T_Codex tc,
       t_Codex_Detail td
where t.LEECHDOMNO = td.leechdomdetailno and tc.leechdomno = td.leechdomno GROUP BY td.tradename,tC.LeechdomClass,t.LeechdomNo,td.Specs,t.UnitPrice,tC.LEECHDOMALIAS,tC.DOSAGETYPE,td.CUSTOMNO";

                qp.Add(":STARTTIME", startTime);
                qp.Add(":ENDTIME", endTime);

                data.ExecuteDataset(commandText, qp, objDataSet);
                return objDataSet;
            }
            catch (Exception ex)
            {
                // Errors are wrapped in LogonException the same way as in the other queries,
                // keeping the cause as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
