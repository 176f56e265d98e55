/*
 * Queries and updates for in-patient medication orders and leave-hospital medicine lists, run
 * through the class's shared data access object `data`. Two methods read fixed rows from the
 * system configuration table, one reads confirmed orders for a patient, and one marks the child
 * orders of a parent as executed. The two statistics methods choose one of three SQL texts from
 * the state argument and append an optional patient filter. They then bind the same date,
 * department and optional patient parameters to whichever text was chosen. Every method wraps any
 * failure in a LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// DAO 类，完成所有与数据库有关的操作。
    /// </summary>
    public partial class LongTermMedOrdDAO : IEntityDAO
    {
        ///<summary>
        /// 根据住院号查询皮试信息
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <returns>DataSet</returns>
        public DataSet GetSkinTestByInHos(string INHOSID)
        {
            try
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection collec = new QueryParameterCollection();
                // Only orders with ISAFFIRM=1 are returned. The left join keeps orders whose
                // USAGEID has no matching C_MEDUSAGE row, and those rows have null usage columns.
                strSql = @" SELECT * FROM C_LONGTERMMEDORD LEFT JOIN C_MEDUSAGE " +
                         @" ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID " +
                         @" WHERE C_LONGTERMMEDORD.ISAFFIRM=1 " +
                         @" AND C_LONGTERMMEDORD.INHOSID=:INHOSID ";
                collec.Add("@INHOSID", INHOSID);

                // ExecuteDataset fills ds and its return value is handed straight back. SELECT *
                // returns every column of both joined tables, so callers must read columns by
                // name.
                return data.ExecuteDataset(strSql, collec, ds);
            }
            catch (Exception ex)
            {
                // Any failure, including a database error, surfaces as a LogonException with the
                // original exception as its inner exception, so callers catch that type rather
                // than provider exceptions.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据配置判断自备药品医嘱是否允许自由录入
        /// </summary>        
        /// <returns>DataSet</returns>
        public DataSet IsYesOrNo()
        {
            try
            {
                string strSql = string.Empty;
                // Returns the whole configuration row whose SETCONTENT equals the fixed setting
                // text, and the caller reads the setting's value from the returned columns. The
                // match is exact, so an empty table means no setting is stored under that text.
                strSql = "SELECT * FROM T_SYSTEM_CONFIG WHERE SETCONTENT='自备药品医嘱是否允许自由录入'";
                return data.ExecuteDataset(strSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 抗菌药物判断使用
        /// </summary>
        /// <returns></returns>
        public DataSet IsYesOrNoKANNGJUN()
        {
            try
            {
                string strSql = string.Empty;
                // This is the same lookup as IsYesOrNo but for a different fixed setting text. If
                // the stored text differs in any character, the method returns an empty table.
                strSql = "SELECT * FROM T_SYSTEM_CONFIG WHERE SETCONTENT='是否启用抗菌药物管理系统'";
                return data.ExecuteDataset(strSql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 点停止时，去修改子医嘱的EXECTIMES为1
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="parentno"></param>
        /// <param name="operatorid"></param>
        public void UpdateExectimesCZ(string inhosid, string parentno, string operatorid)
        {
            try
            {
                string strSql = string.Empty;
                // Every row of the patient whose PARENTNO equals parentno is updated, so all child
                // orders under one parent change together. EXECTIMES becomes 1 and STOPNURSEID
                // records the operator.
                strSql = "UPDATE C_LONGTERMMEDORD SET EXECTIMES=1, STOPNURSEID=:STOPNURSEID WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO ";

                QueryParameterCollection collec = new QueryParameterCollection();
                collec.Add("@INHOSID", inhosid);
                collec.Add("@PARENTNO", parentno);
                collec.Add("@STOPNURSEID", operatorid);
                // The update runs through ExecuteDataset and its result is discarded. No count of
                // affected rows is checked, so a parentno that matches nothing is not reported.
                data.ExecuteDataset(strSql, collec);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 药品清单查询统计功能
        /// </summary>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <param name="inHosOfficeId">科室编号</param>
        /// <param name="state">状态</param>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet FindOutMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection collec = new QueryParameterCollection(3);
                DataSet ds = new DataSet();

                // Any inhosid other than the empty string adds a patient filter, while the empty
                // string totals the whole department. The same test guards adding the INHOSID
                // parameter below, which keeps placeholders and parameters in step.
                string sqlwhere = "";
                if (inhosid != string.Empty)
                {
                    sqlwhere = "AND H_LEAVEHOS_RECORD.INHOSID=:INHOSID ";
                }

                #region 状态为0:发药
                if (0 == state)
                {
                    // State 0 totals dispensed leave-hospital medicine: rows of
                    // P_LEAVEHOSSENDLEECHDOM with LEECHDOMSTATE 0 inside the date range. They are
                    // joined to the leave record by both INHOSID and CURRENTINHOSMARK so that only
                    // the matching admission counts, and the office comes from the executing
                    // pharmacy. Rows are grouped per item, name, spec, unit price and office, so
                    // one item sold at two prices yields two rows.
                    strSql = @" SELECT P.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,P.UNITPRICE,TC.SPECS,SUM(P.AMOUNT) AS TOTALAMOUNT,SUM(P.AMOUNT*P.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE " +
                            @" FROM T_OFFICE,H_LEAVEHOS_RECORD,P_LEAVEHOSSENDLEECHDOM P,T_CODEX_DETAIL TC " +
                            @" WHERE T_OFFICE.OFFICEID = P.EXECPHARMACYID " +
                            @" AND H_LEAVEHOS_RECORD.INHOSID = P.INHOSID " +
                            @" AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = P.CURRENTINHOSMARK " +
                            @" AND P.OPERATEDATE BETWEEN :STARTTIME " +
                            @" AND :ENDTIME " +
                            @" AND H_LEAVEHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID " +
                            @" AND P.LEECHDOMSTATE = 0 " + sqlwhere +
                            @" AND P.LEECHDOMNO=TC.LEECHDOMDETAILNO " +
                            @" GROUP BY P.LEECHDOMNO,TC.TRADENAME,TC.SPECS,P.UNITPRICE,T_OFFICE.OFFICE ";
                }
                #endregion
                #region 状态为1:未发药
                if (1 == state)
                {
                    // State 1 totals pending rows of H_INHOSLEECHDOM_RECORD_HANG whose
                    // SENDLEECHDOMMARK is 0, taking the office from STOREROOMID instead of a
                    // pharmacy column. Its columns and grouping match state 0, so the two results
                    // line up.
                    strSql = @" SELECT H.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,H.UNITPRICE,TC.SPECS,SUM(H.AMOUNT) AS TOTALAMOUNT, " +
                    @" SUM(H.AMOUNT*H.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE " +
                    @" FROM T_OFFICE,H_LEAVEHOS_RECORD,H_INHOSLEECHDOM_RECORD_HANG H,T_CODEX_DETAIL TC " +
                    @" WHERE T_OFFICE.OFFICEID = H.STOREROOMID " +
                    @" AND H.OPERATEDATE BETWEEN :STARTTIME " +
                    @" AND :ENDTIME  " +
                    @" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID " +
                    @" AND H.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
                    @" AND H.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                    @" AND H.SENDLEECHDOMMARK = 0 " +
                    @" AND H.LEECHDOMSTATE = 0 " + sqlwhere +
                    @" AND H.LEECHDOMNO=TC.LEECHDOMDETAILNO " +
                    @" GROUP BY H.LEECHDOMNO,TC.TRADENAME,H.UNITPRICE,TC.SPECS,T_OFFICE.OFFICE ";
                }
                #endregion
                #region 状态为2:合计
                if (2 == state)
                {
                    // State 2 stacks the grouped state 0 and state 1 results and groups them again
                    // to add them up. UNION ALL matters here, because plain UNION would drop a
                    // pending row identical to a dispensed one and undercount. Example: an item at
                    // unit price 2.5 with 4 dispensed (PAYSUM 10) and 2 pending (PAYSUM 5) in one
                    // office gives one row with TOTALAMOUNT 6 and PAYSUM 15.
                    string by = @" SELECT ITEMNO,MEDORD,UNITPRICE,SPECS,SUM(TOTALAMOUNT) AS TOTALAMOUNT,SUM(PAYSUM) AS PAYSUM,OFFICE " +
                    " FROM( SELECT P.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,P.UNITPRICE,TC.SPECS,SUM(P.AMOUNT) AS TOTALAMOUNT, "+
                    " SUM(P.AMOUNT*P.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE "+
                    " FROM T_OFFICE,H_LEAVEHOS_RECORD,P_LEAVEHOSSENDLEECHDOM P,T_CODEX_DETAIL TC "+
                    " WHERE T_OFFICE.OFFICEID = P.EXECPHARMACYID "+
                    " AND H_LEAVEHOS_RECORD.INHOSID = P.INHOSID "+
                    " AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = P.CURRENTINHOSMARK "+
                    " AND P.OPERATEDATE BETWEEN :STARTTIME "+
                    " AND :ENDTIME "+
                    " AND H_LEAVEHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID "+
                    " AND P.LEECHDOMSTATE = 0 " + sqlwhere +
                    " AND P.LEECHDOMNO=TC.LEECHDOMDETAILNO " +
                    " GROUP BY P.LEECHDOMNO,TC.TRADENAME,P.UNITPRICE,TC.SPECS,T_OFFICE.OFFICE " +
                    " UNION ALL "+
                    " SELECT H.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,H.UNITPRICE,TC.SPECS,SUM(H.AMOUNT) AS TOTALAMOUNT, "+
                    " SUM(H.AMOUNT*H.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE "+
                    " FROM T_OFFICE,H_LEAVEHOS_RECORD,H_INHOSLEECHDOM_RECORD_HANG H,T_CODEX_DETAIL TC "+
                    " WHERE T_OFFICE.OFFICEID = H.STOREROOMID "+
                    " AND H.OPERATEDATE BETWEEN :STARTTIME "+
                    " AND :ENDTIME "+
                    " AND H_LEAVEHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID "+
                    " AND H.INHOSID = H_LEAVEHOS_RECORD.INHOSID "+
                    " AND H.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "+
                    " AND H.SENDLEECHDOMMARK = 0 "+
                    " AND H.LEECHDOMSTATE = 0 " + sqlwhere +
                    " AND H.LEECHDOMNO=TC.LEECHDOMDETAILNO " +
                    " GROUP BY H.LEECHDOMNO,TC.TRADENAME,H.UNITPRICE,TC.SPECS,T_OFFICE.OFFICE " +
                    " )T " +
                    " GROUP BY ITEMNO,MEDORD,UNITPRICE,SPECS,OFFICE ";
                    strSql = by;
                }
                #endregion
                // A state other than 0, 1 or 2 leaves strSql empty, and the parameters are still
                // bound to that empty text. BETWEEN includes both startTime and endTime, so the
                // time part of endTime decides whether later records on that day count.
                collec.Add(":STARTTIME", startTime);
                collec.Add(":ENDTIME", endTime);
                collec.Add(":INHOSOFFICEID", inHosOfficeId);
                if (inhosid != string.Empty)
                {
                    collec.Add(":INHOSID", inhosid);
                }
                // The query fills ds, which is returned even when no rows match.
                data.ExecuteDataset(strSql, collec, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }   

        /// <summary>
        /// 药品清单查询统计功能(连卡号码)
        /// </summary>
        /// <param name="startTime">开始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <param name="inHosOfficeId">科室编号</param>
        /// <param name="state">状态</param>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet FindOutPatientMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection collec = new QueryParameterCollection(3);
                DataSet ds = new DataSet();

                string sqlwhere = "";
                if (inhosid != string.Empty)
                {
                    // This clause has no trailing space, but every fragment appended after it
                    // starts with one, so the joined SQL still parses.
                    sqlwhere = "AND H_LEAVEHOS_RECORD.INHOSID=:INHOSID";
                }
                #region 状态为0:发药
                if (0 == state)
                {
                    // This reads the same dispensed source as FindOutMedOrdInfo, but adds the
                    // patient name from T_PATIENT_INFO through the leave record's DIAGNOSEID. The
                    // grouping also adds INHOSID, bed and name, so totals are per patient per
                    // item. Ordering by item and then patient keeps each medicine's patients
                    // together.
                    strSql = @" SELECT P.INHOSID,H_LEAVEHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,P.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,TC.SPECS, " +
                            @" P.UNITPRICE,SUM(P.AMOUNT) AS TOTALAMOUNT, " +
                            @" SUM(P.AMOUNT*P.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE " +
                            @" FROM T_OFFICE,H_LEAVEHOS_RECORD,P_LEAVEHOSSENDLEECHDOM P,T_CODEX_DETAIL TC,T_PATIENT_INFO TP " +
                            @" WHERE T_OFFICE.OFFICEID = P.EXECPHARMACYID " +
                            @" AND H_LEAVEHOS_RECORD.INHOSID = P.INHOSID AND H_LEAVEHOS_RECORD.DIAGNOSEID=TP.DIAGNOSEID " +
                            @" AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = P.CURRENTINHOSMARK " +
                            @" AND P.OPERATEDATE BETWEEN :STARTTIME " +
                            @" AND :ENDTIME " +
                            @" AND H_LEAVEHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID " +
                            @" AND P.LEECHDOMSTATE = 0 " + sqlwhere +
                            @" AND P.LEECHDOMNO=TC.LEECHDOMDETAILNO " +
                            @" GROUP BY P.INHOSID,H_LEAVEHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,P.LEECHDOMNO,TC.TRADENAME,TC.SPECS,P.UNITPRICE,T_OFFICE.OFFICE " +
                            @" ORDER BY P.LEECHDOMNO,P.INHOSID ";
                }
                #endregion
                #region 状态为1:未发药
                if (1 == state)
                {
                    // This is the pending counterpart of the state 0 query, with the same extra
                    // patient join and per-patient grouping.
                    strSql = @" SELECT H.INHOSID,H_LEAVEHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,H.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,TC.SPECS, " +
                    @" H.UNITPRICE,SUM(H.AMOUNT) AS TOTALAMOUNT, " +
                    @" SUM(H.AMOUNT*H.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE " +
                    @" FROM T_OFFICE,H_LEAVEHOS_RECORD,H_INHOSLEECHDOM_RECORD_HANG H,T_CODEX_DETAIL TC,T_PATIENT_INFO TP " +
                    @" WHERE T_OFFICE.OFFICEID = H.STOREROOMID AND H_LEAVEHOS_RECORD.DIAGNOSEID=TP.DIAGNOSEID " +
                    @" AND H.OPERATEDATE BETWEEN :STARTTIME " +
                    @" AND :ENDTIME  " +
                    @" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID " +
                    @" AND H.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
                    @" AND H.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                    @" AND H.SENDLEECHDOMMARK = 0 " +
                    @" AND H.LEECHDOMSTATE = 0 " + sqlwhere +
                    @" AND H.LEECHDOMNO=TC.LEECHDOMDETAILNO " +
                    @" GROUP BY H.INHOSID,H_LEAVEHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,H.LEECHDOMNO,TC.TRADENAME,TC.SPECS,H.UNITPRICE,T_OFFICE.OFFICE " +
                    @" ORDER BY H.LEECHDOMNO,H.INHOSID ";
                }
                #endregion
                #region 状态为2:合计
                if (2 == state)
                {
                    // State 2 only stacks the two per-patient results and sorts them, with no
                    // outer GROUP BY. A patient with both dispensed and pending amounts of one
                    // item at one price therefore appears on two rows rather than one summed row.
                    strSql = @" SELECT INHOSID,OFFICEBEDID,PATIENTNAME,ITEMNO,MEDORD,SPECS,UNITPRICE,TOTALAMOUNT,PAYSUM,OFFICE " +
                             @" FROM " +
                             @" (SELECT P.INHOSID,H_LEAVEHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,P.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,TC.SPECS,P.UNITPRICE,SUM(P.AMOUNT) AS TOTALAMOUNT, " +
                             @" SUM(P.AMOUNT*P.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE " +
                             @" FROM T_OFFICE,H_LEAVEHOS_RECORD,P_LEAVEHOSSENDLEECHDOM P,T_CODEX_DETAIL TC,T_PATIENT_INFO TP " +
                             @" WHERE T_OFFICE.OFFICEID = P.EXECPHARMACYID AND H_LEAVEHOS_RECORD.INHOSID = P.INHOSID AND H_LEAVEHOS_RECORD.DIAGNOSEID=TP.DIAGNOSEID " +
                             @" AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = P.CURRENTINHOSMARK AND P.OPERATEDATE BETWEEN :STARTTIME " +
                             @" AND :ENDTIME AND H_LEAVEHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID AND P.LEECHDOMSTATE = 0 " + sqlwhere +
                             @" AND P.LEECHDOMNO=TC.LEECHDOMDETAILNO GROUP BY P.INHOSID,H_LEAVEHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,P.LEECHDOMNO,TC.TRADENAME,TC.SPECS,P.UNITPRICE,T_OFFICE.OFFICE " +
                             @" UNION ALL " +
                             @" SELECT H.INHOSID,H_LEAVEHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,H.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,TC.SPECS,H.UNITPRICE,SUM(H.AMOUNT) AS TOTALAMOUNT, " +
                             @" SUM(H.AMOUNT*H.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE " +
                             @" FROM T_OFFICE,H_LEAVEHOS_RECORD,H_INHOSLEECHDOM_RECORD_HANG H,T_CODEX_DETAIL TC,T_PATIENT_INFO TP " +
                             @" WHERE T_OFFICE.OFFICEID = H.STOREROOMID AND H_LEAVEHOS_RECORD.DIAGNOSEID=TP.DIAGNOSEID " +
                             @" AND H.OPERATEDATE BETWEEN :STARTTIME  " +
                             @" AND :ENDTIME  AND H_LEAVEHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID " +
                             @" AND H.INHOSID = H_LEAVEHOS_RECORD.INHOSID AND H.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                             @" AND H.SENDLEECHDOMMARK = 0 AND H.LEECHDOMSTATE = 0 " + sqlwhere +
                             @" AND H.LEECHDOMNO=TC.LEECHDOMDETAILNO GROUP BY H.INHOSID,H_LEAVEHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,H.LEECHDOMNO,TC.TRADENAME,TC.SPECS,H.UNITPRICE,T_OFFICE.OFFICE " +
                             @" )T ORDER BY ITEMNO,INHOSID ";
                }
                #endregion
                // Parameters are bound the same way as in FindOutMedOrdInfo, and INHOSID is added
                // only when the patient clause was appended.
                collec.Add(":STARTTIME", startTime);
                collec.Add(":ENDTIME", endTime);
                collec.Add(":INHOSOFFICEID", inHosOfficeId);
                if (inhosid != string.Empty)
                {
                    collec.Add(":INHOSID", inhosid);
                }
                data.ExecuteDataset(strSql, collec, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }   
    }
}
