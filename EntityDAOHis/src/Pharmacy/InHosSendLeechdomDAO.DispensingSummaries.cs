/*
 * Builds dispensing-summary reports for one pharmacy over a time window by querying three
 * dispensing tables: P_DIAGSENDLEECHDOM (outpatient), P_INHOSSENDLEECHDOM (inpatient) and
 * P_LEAVEHOSSENDLEECHDOM (discharge). These are joined to the drug catalogue T_CODEX and its
 * detail table T_CODEX_DETAIL. The first four methods attribute each dispensing row to an office
 * or a doctor and return amount and money totals per drug and catalogue retail price. The last two
 * return per-drug totals, optionally filtered by a medicare type or a toxicity class. Each method
 * builds one SQL string, binds its arguments as named parameters, runs it through
 * data.ExecuteDataset with a fresh DataSet, and rethrows any failure as LogonException. The
 * methods share no state besides that data member, so they need no particular call order.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// 药剂发药汇总类
    /// </summary>
    public partial class InHosSendLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// 药剂发药清单：出库汇总（药剂分类）
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">终止时间</param>
        /// <param name="pharmacyId">药柜ID</param>
        public DataSet FindOfficeLeechdomSaleSumByLeechdomClass(string startTime, string endTime, string pharmacyId)
        {
            string sql = string.Empty;
            // A new DataSet is made on every call and handed to ExecuteDataset, and the caller
            // receives whatever that call returns.
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();

                // Each UNION ALL branch pre-aggregates one source table per office, drug and
                // retail price. Outpatient rows count under REGISTEROFFICEID and use TOTALMONEY.
                // Inpatient and discharge rows each get two branches: BILLOFOFFICEID when
                // OCCUROFFICEID is empty or NULL, otherwise OCCUROFFICEID, so each row lands in
                // one office; a row billed by office 12 with OCCUROFFICEID 7 counts under 7. The
                // outer GROUP BY merges the branches, so 3 outpatient and 5 inpatient units of one
                // drug in office 12 become one row with AMOUNT 8, and MONEY is rounded to 2 places
                // only after summing.
                sql = "SELECT OFFICEID,OFFICE,LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT," +
                "       SUM(AMOUNT)  AMOUNT,ROUND(RETAILPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY" +
                " FROM (" +
                "  SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(TOTALMONEY)  MONEY FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.REGISTEROFFICEID = TF.OFFICEID AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE UNION ALL SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(MONEY)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.BILLOFOFFICEID = TF.OFFICEID AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL) GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE UNION ALL SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(MONEY)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.OCCUROFFICEID = TF.OFFICEID  GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE UNION ALL SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(MONEY)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.BILLOFOFFICEID = TF.OFFICEID AND (OCCUROFFICEID = '' OR OCCUROFFICEID IS NULL) GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE UNION ALL SELECT TF.OFFICEID,TF.OFFICE,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(MONEY)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.OCCUROFFICEID = TF.OFFICEID  GROUP BY TF.OFFICEID,TF.OFFICE,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE)T GROUP BY OFFICEID,OFFICE,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,RETAILPRICE" +
                " ORDER BY OFFICE,RECIPROCITY,LEECHDOMUSE,TRADENAME";

                // OPERATEDATE is matched half-open, from @STARTTIME inclusive to @ENDTIME
                // exclusive, so two consecutive windows that share a boundary do not both count a
                // row stamped at that boundary.
                parm.Add("@PHARMACYID", pharmacyId);
                parm.Add("@STARTTIME", startTime);
                parm.Add("@ENDTIME", endTime);

                // Rows whose office id finds no match in T_OFFICE are left out by the inner join,
                // so these totals can be lower than a plain sum over the three dispensing tables.
                return data.ExecuteDataset(sql, parm,ds);
            }
            catch (Exception e)
            {
                // Any failure, including a database error, surfaces as LogonException carrying the
                // original message and the original exception as inner, so callers catch one
                // exception type from every method in this class.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂发药汇总(医生)
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">终止时间</param>
        /// <param name="pharmacyId">药柜ID</param>
        public DataSet FindAllDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();

                // Three branches attribute rows to a doctor: outpatient rows by CLINICDOCTORID
                // with TOTALMONEY, and inpatient and discharge rows by BILLOFDOCTORID with MONEY.
                // There is no OCCUR split here, so each source row appears in at most one branch.
                // The outer GROUP BY merges a doctor's totals for the same drug and retail price
                // across the three tables, and a row whose doctor id is not in T_USERS is dropped
                // by the join.
                sql = "SELECT USERID,USERNAME,LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT," +
                "       SUM(AMOUNT)  AMOUNT,ROUND(RETAILPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY" +
                " FROM (" +
                "	SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(TOTALMONEY)  MONEY FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_USERS  TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.CLINICDOCTORID = TU.USERID GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE UNION ALL SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(MONEY)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_USERS  TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.BILLOFDOCTORID = TU.USERID GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE UNION ALL SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(MONEY)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_USERS  TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.BILLOFDOCTORID = TU.USERID GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE)T GROUP BY USERID,USERNAME,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,RETAILPRICE" +
                " ORDER BY USERNAME,RECIPROCITY,DOSAGETYPE,TRADENAME";

                // The same half-open window as the office report applies, so a row stamped exactly
                // at @ENDTIME is excluded.
                parm.Add("@PHARMACYID", pharmacyId);
                parm.Add("@STARTTIME", startTime);
                parm.Add("@ENDTIME", endTime);

                // The result columns match FindClinicDoctorLeechdomSum, which covers only the
                // outpatient branch, and FindInHosDoctorLeechdomSum, which covers only the two
                // ward branches.
                return data.ExecuteDataset(sql, parm,ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 药剂发药清单：出库汇总（开方医生）
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">终止时间</param>
        /// <param name="pharmacyId">药柜ID</param>
        public DataSet FindClinicDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();

                // Only the outpatient table is read, so one level of GROUP BY per prescribing
                // doctor, drug and retail price gives the totals directly. No outer regrouping is
                // needed, and the output keeps the same column names and sort order as
                // FindAllDoctorLeechdomSum.
                sql = "SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY  LEECHDOMCLASS,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT," +
                       "       SUM(P.AMOUNT)  AMOUNT,ROUND(TD.RETAILPRICE,2)  RETAILPRICE,ROUND(SUM(TOTALMONEY),2)  MONEY" +
                " FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_USERS  TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.CLINICDOCTORID = TU.USERID GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE" +
                " ORDER BY USERNAME,RECIPROCITY,DOSAGETYPE,TRADENAME";

                parm.Add("@PHARMACYID", pharmacyId);
                parm.Add("@STARTTIME", startTime);
                parm.Add("@ENDTIME", endTime);

                // Rows whose CLINICDOCTORID has no T_USERS match are dropped by the join, just as
                // in the outpatient branch of FindAllDoctorLeechdomSum.
                return data.ExecuteDataset(sql, parm,ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂发药汇总(病区医师)
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">终止时间</param>
        /// <param name="pharmacyId">药柜ID</param>
        public DataSet FindInHosDoctorLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection();

                // Covers only the inpatient and discharge tables, attributed by BILLOFDOCTORID. It
                // is FindAllDoctorLeechdomSum without the outpatient branch, so for the same
                // window and pharmacy, 4 units here plus 2 units from FindClinicDoctorLeechdomSum
                // give AMOUNT 6 in FindAllDoctorLeechdomSum for that doctor, drug and price.
                sql = "SELECT USERID,USERNAME,LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,SUM(AMOUNT)  AMOUNT,ROUND(RETAILPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY" +
                " FROM (" +
                "	SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(MONEY)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_USERS  TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.BILLOFDOCTORID = TU.USERID GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE UNION ALL SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,  SUM(P.AMOUNT)  AMOUNT,TD.RETAILPRICE,SUM(MONEY)  MONEY FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_USERS  TU WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO	 AND P.EXECPHARMACYID = @PHARMACYID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME  AND P.BILLOFDOCTORID = TU.USERID GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,TD.RETAILPRICE)T" +
                "	 GROUP BY USERID,USERNAME,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,RETAILPRICE ORDER BY USERNAME,RECIPROCITY,DOSAGETYPE,TRADENAME";

                parm.Add("@PHARMACYID", pharmacyId);
                parm.Add("@STARTTIME", startTime);
                parm.Add("@ENDTIME", endTime);

                return data.ExecuteDataset(sql, parm,ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 药剂发药统计（医保类型）
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomMedicareID">医保类型id</param>
        /// <param name="pharmacyId">药柜ID</param>
        public DataSet GetLeechdomMedicareInfo(string startTime ,string endTime,string leechdomMedicareID,string pharmacyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                // The capacity of 4 matches the four parameters added below.
                QueryParameterCollection parm = new QueryParameterCollection(4);
               // The literal 全部 selects the unfiltered query; any other value is compared with
               // T_CODEX_DETAIL.MEDICARETYPE.
               if("全部" == leechdomMedicareID)
               {
                    // Unlike the office and doctor reports, rows are not pre-aggregated per branch
                    // and the window is closed at both ends (OPERATEDATE <= @ENDTIME), so a row
                    // stamped exactly at @ENDTIME is counted here but not there. Grouping uses
                    // each row's own P.UNITPRICE rather than the catalogue retail price, so one
                    // drug sold at two prices yields two rows; 10 units at 2.50 and 5 units at
                    // 2.80 stay separate.
                    sql = " SELECT TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE,SUM(AMOUNT)  AMOUNT " +
	                       " ,SUM(TOTALMONEY)  TOTALMONEY FROM (" +
	                       " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE " +
	                       " 	 ,P.TOTALMONEY  FROM P_DIAGSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
	                       " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
	                       " AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID" +
	                       " UNION ALL " +
	                       " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE " +
	                       " 	 ,P.MONEY TOTALMONEY  FROM P_INHOSSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
	                       " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
	                       " AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME  AND P.EXECPHARMACYID= @PHARMACYID" +
                           " UNION ALL" + 
	                       " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE" +
	                       " 	 ,P.MONEY TOTALMONEY  FROM P_LEAVEHOSSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
	                       " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
	                       " AND  OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID" +
	                       " ) A  GROUP BY TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE ";
               }
               else
               {
                   // The same query with TD.MEDICARETYPE = @MEDICARETYPE added to every branch, so
                   // all three tables are filtered alike before the outer grouping.
                   sql = " SELECT TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE,SUM(AMOUNT)  AMOUNT " +
                         " ,SUM(TOTALMONEY)  TOTALMONEY FROM (" +
                         " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE " +
                         " 	 ,P.TOTALMONEY  FROM P_DIAGSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                         " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                         " AND TD.MEDICARETYPE =@MEDICARETYPE AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID" +
                         " UNION ALL " +
                         " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE " +
                         " 	 ,P.MONEY TOTALMONEY  FROM P_INHOSSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                         " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                         " AND TD.MEDICARETYPE =@MEDICARETYPE AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME  AND P.EXECPHARMACYID= @PHARMACYID" +
                         " UNION ALL" +
                         " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE" +
                         " 	 ,P.MONEY TOTALMONEY  FROM P_LEAVEHOSSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                         " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                         " AND TD.MEDICARETYPE =@MEDICARETYPE AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID" +
                         " ) A  GROUP BY TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE ";
               }
               
                parm.Add("@MEDICARETYPE", leechdomMedicareID);
                parm.Add("@STARTTIME", startTime);
                // Both bounds are inclusive in this method, unlike the four office and doctor
                // reports above.
                parm.Add("@ENDTIME", endTime);
                parm.Add("@PHARMACYID", pharmacyId);

                // Results are returned in a table named T_SOURCE. There is no ORDER BY, so row
                // order is left to the database, and the summed AMOUNT and TOTALMONEY are not
                // rounded.
                return data.ExecuteDataset(sql, parm,ds,"T_SOURCE");
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 药剂发药统计（药剂分类）
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomToxicty">毒理分类</param>
        /// <param name="pharmacyId">药柜ID</param>
        public DataSet GetLeechdomToxictySortInfo(string startTime, string endTime, string leechdomToxicty, string pharmacyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection parm = new QueryParameterCollection(4);

                // As in GetLeechdomMedicareInfo, 全部 drops the filter. Here the filter is on the
                // catalogue header column T_CODEX.TOXICITY rather than the detail table, so it
                // applies alike to every detail entry sharing a LEECHDOMNO.
                if ("全部" == leechdomToxicty)
                {
                    sql = " SELECT TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE,SUM(AMOUNT)  AMOUNT " +
                         " ,SUM(TOTALMONEY)  TOTALMONEY FROM (" +
                         " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE " +
                         " 	 ,P.TOTALMONEY  FROM P_DIAGSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                         " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                         " AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID" +
                         " UNION ALL " +
                         " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE " +
                         " 	 ,P.MONEY TOTALMONEY  FROM P_INHOSSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                         " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                         " AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME  AND P.EXECPHARMACYID= @PHARMACYID" +
                         " UNION ALL" +
                         " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE" +
                         " 	 ,P.MONEY TOTALMONEY  FROM P_LEAVEHOSSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                         " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                         " AND  OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID" +
                         " ) A  GROUP BY TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE ";
                }
                else
                {
                    // Every branch adds TC.TOXICITY = @TOXICTY, and that placeholder name must
                    // match the one added to the parameter collection below.
                    sql = " SELECT TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE,SUM(AMOUNT)  AMOUNT " +
                          " ,SUM(TOTALMONEY)  TOTALMONEY FROM (" +
                          " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE " +
                          " 	 ,P.TOTALMONEY  FROM P_DIAGSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                          " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                          " AND TC.TOXICITY =@TOXICTY AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID" +
                          " UNION ALL " +
                          " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE " +
                          " 	 ,P.MONEY TOTALMONEY  FROM P_INHOSSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                          " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                          " AND TC.TOXICITY =@TOXICTY AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME  AND P.EXECPHARMACYID= @PHARMACYID" +
                          " UNION ALL" +
                          " SELECT TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.UNITPRICE" +
                          " 	 ,P.MONEY TOTALMONEY  FROM P_LEAVEHOSSENDLEECHDOM    P    ,T_CODEX_DETAIL    TD    ,T_CODEX    TC" +
                          " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                          " AND TC.TOXICITY =@TOXICTY AND OPERATEDATE >=@STARTTIME  AND OPERATEDATE <= @ENDTIME AND P.EXECPHARMACYID= @PHARMACYID" +
                          " ) A  GROUP BY TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,UNITPRICE ";
                }

                parm.Add("@TOXICTY", leechdomToxicty);
                parm.Add("@STARTTIME", startTime);
                parm.Add("@ENDTIME", endTime);
                parm.Add("@PHARMACYID", pharmacyId);

                // Returns the same T_SOURCE table and columns as GetLeechdomMedicareInfo, likewise
                // unordered and unrounded, with both time bounds inclusive.
                return data.ExecuteDataset(sql, parm,ds,"T_SOURCE");
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
