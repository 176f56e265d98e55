/*
 * Runs read-only SQL queries that feed printed order sheets and a per-department treatment fee
 * report for inpatients, each filling and returning a new DataSet through the class's data member.
 * Every method takes the same path: compose the SQL text, optionally splice in filter fragments
 * chosen from arguments or a system setting, bind named parameters, call data.ExecuteDataset, and
 * return the DataSet. Date-range arguments arrive as strings and are converted with
 * Convert.ToDateTime before binding, so only parsing is checked here. Any exception, including a
 * failed conversion, is caught and rethrown as LogonException with the original message and inner
 * exception.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.Common;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// 用途：处理医嘱单和执行单的报关
    /// </summary>
    public partial class ReportDoctorDAO  
    {
        #region 方法
        #region 按照科室查询处置费用
        /// <summary>
        /// 按照科室查询处置费用
        /// </summary>
        /// <param name="inOffice">科室</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="isOther">是否需要不显示本科室开的医嘱值为true为显示,false不显示</param>
        /// <returns></returns>
        public DataSet FindBillTempTreatByinOffice(string inOffice,string startTime,string endTime,bool isOther)
        {
            // Produces two tables in one DataSet. Table "sql" lists executions of type '处置' from
            // C_TEMPMEDORD and C_TEMPATTMEDORD for stays whose admitting department is inOffice.
            // Table "sql1" lists the matching fee rows, with a charge item name where one exists.
            // When isOther is false, both queries add conditions that drop rows whose executing
            // department equals inOffice.
            try
            {
                //模板临时医嘱
                string strSql = string.Empty;
                // The fee query is built in the same branch as the order query because both run
                // with one shared parameter collection. Each branch must therefore bind every name
                // that either of its two queries uses.
                string strFeeSql = string.Empty;
                // A single DataSet receives both result sets. The table names passed to
                // ExecuteDataset keep them apart, so callers must read the tables by those names
                // rather than by position.
                DataSet dsResult = new DataSet();

                // Created without a capacity. Each branch adds its own names; the isOther branch
                // never adds :INOFFICE2 because its SQL does not reference it.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection();

                // The true branch keeps rows whatever department executed them. Its fee query
                // covers C_TEMPMEDORD only, and the inner join to D_SUMMARY_INFO on ITEMID drops
                // any execution row whose item has no summary entry. In both branches' order
                // query, DISTINCT runs on the full joined row (order columns plus name, bed,
                // execution time and both department names) before projection. UNION ALL then
                // keeps every row from both halves, even identical ones.
                if (isOther)
                {
                    //临时医嘱
                    strSql = " SELECT C.MEDORD,C.DOSUNIT,C.AMOUNT,C.UNITPRICE,C.PAYSUM,C.PATIENTNAME,C.OFFICEBEDID,C.INHOSID,C.OFFICE,C.OFFICE1,C.EXECDATE "+
                             " FROM (SELECT A2.MEDORD,A2.DOSEUNIT DOSUNIT,A2.AMOUNT,A2.UNITPRICE,A2.PAYSUM,A2.PATIENTNAME,A2.OFFICEBEDID,A2.INHOSID,A2.OFFICE,A2.OFFICE1,A2.EXECDATE "+
                             " FROM (SELECT distinct A.*,T.PATIENTNAME,H.OFFICEBEDID,A1.EXECDATE,O.OFFICE,TOF.OFFICE  office1    "+
                             " FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF "+
                             " WHERE A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND "+
                             " A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND O.OFFICEID=H.INHOSOFFICEID "+
                             " AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE='处置' AND  A1.EXECDATE BETWEEN  :STARTTIME AND :ENDTIME "+
                             " )  A2 "+
                             " UNION ALL "+
                             " SELECT B2.MEDORD,B2.DOSEUNIT DOSUNIT,B2.AMOUNT,B2.UNITPRICE,B2.PAYSUM,B2.PATIENTNAME,B2.OFFICEBEDID,B2.INHOSID,B2.OFFICE,B2.OFFICE1,B2.EXECDATE "+
                             " FROM (SELECT distinct B.*,T.PATIENTNAME,H.OFFICEBEDID,B1.EXECDATE,O.OFFICE,TOF.OFFICE  office1 "+
                             " FROM C_TEMPATTMEDORD B,C_TEMPATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF "+
                             " WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND "+
                             " B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO=B1.ATTACHNO AND O.OFFICEID=H.INHOSOFFICEID "+
                             " AND TOF.OFFICEID=B.EXECOFFICEID AND B1.EXECTYPE='处置' AND B1.EXECDATE BETWEEN  :STARTTIME AND :ENDTIME "+
                             " ) B2 ) C ORDER BY C.INHOSID";
                    //处置费用
                    strFeeSql = " SELECT DSI.CHARGEITEM,A.MEDORD,A.DOSEUNIT  DOSUNIT,A1.AMOUNT,A1.UNITPRICE,A.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID, "+
                              " H.INHOSID,O.OFFICE,TOF.OFFICE  OFFICE1,A1.DETAILACCOUNTID,A1.EXECDATE "+
                              " FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE "+
                              " TOF,D_SUMMARY_INFO DSI "+
                              " WHERE A.INHOSID=H.INHOSID AND DSI.ITEMID = A1.ITEMID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND "+
                              " A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND O.OFFICEID "+
                              " =H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE='处置' AND A1.EXECDATE BETWEEN "+
                              " :STARTTIME AND :ENDTIME ";
                    // Each name is added once here even though :INOFFICE, :STARTTIME and :ENDTIME
                    // appear in both halves of the UNION ALL.
                    queryParameters.Add(":INOFFICE", inOffice);
                    // Convert.ToDateTime parses with the current culture. A string that cannot be
                    // parsed throws FormatException, which the catch below rewraps, and a null
                    // string gives DateTime.MinValue.
                    queryParameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    // BETWEEN includes both endpoints. If endTime holds only a date, it converts
                    // to midnight, so executions later on that final day fall outside the range.
                    queryParameters.Add(":ENDTIME", Convert.ToDateTime(endTime));
               
                }
                else
                {
                    //临时医嘱
                    strSql = " SELECT C.MEDORD,C.DOSUNIT,C.AMOUNT,C.UNITPRICE,C.PAYSUM,C.PATIENTNAME,C.OFFICEBEDID  "+
                             " ,C.INHOSID,C.OFFICE,C.OFFICE1,C.EXECDATE " +
                             " FROM (SELECT A2.MEDORD,A2.DOSEUNIT DOSUNIT,A2.AMOUNT,A2.UNITPRICE,A2.PAYSUM,A2.PATIENTNAME " +
                             " ,A2.OFFICEBEDID,A2.INHOSID,A2.OFFICE,A2.OFFICE1,A2.EXECDATE " +
                             " FROM (SELECT DISTINCT A.*,T.PATIENTNAME,H.OFFICEBEDID,A1.EXECDATE,O.OFFICE,TOF.OFFICE  " +
                             " OFFICE1  " +
                             " FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE " +
                             " TOF " +
                             " WHERE A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND " +
                             //执行科室相同的不需要
                             " A1.EXECOFFICEID<>:INOFFICE2 AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO  " +
                             " =A1.CHILDNO AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE  " +
                             " ='处置' AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) A2  " +
                             " UNION ALL  " +
                             " SELECT B2.MEDORD,B2.DOSEUNIT DOSUNIT,B2.AMOUNT,B2.UNITPRICE,B2.PAYSUM,B2.PATIENTNAME  " +
                             " ,B2.OFFICEBEDID,B2.INHOSID,B2.OFFICE,B2.OFFICE1,B2.EXECDATE  " +
                             " FROM (SELECT DISTINCT B.*,T.PATIENTNAME,H.OFFICEBEDID,B1.EXECDATE,O.OFFICE,TOF.OFFICE  " +
                             " OFFICE1  " +
                             " FROM C_TEMPATTMEDORD B,C_TEMPATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE  " +
                             " O,T_OFFICE TOF  " +
                             " WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND " +
                             //执行科室相同的不需要
                             " B.EXECOFFICEID<>:INOFFICE2 AND B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO  " +
                             " =B1.ATTACHNO AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID AND B1.EXECTYPE  " +
                             " ='处置' AND B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) B2 ) C  " +
                             " ORDER BY C.INHOSID ";
                    //处置费用
                    strFeeSql = " SELECT DSI.CHARGEITEM,A.MEDORD,A.DOSEUNIT  DOSUNIT,A1.AMOUNT,A1.UNITPRICE,A.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID,  " +
                                " H.INHOSID,O.OFFICE,TOF.OFFICE  OFFICE1,A1.DETAILACCOUNTID,A1.EXECDATE  " +
                                " FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE  " +
                                " TOF,D_SUMMARY_INFO DSI  " +
                                " WHERE A.INHOSID=H.INHOSID AND DSI.ITEMID = A1.ITEMID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND " +
                                " A1.EXECOFFICEID<>:INOFFICE2 AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO  " +
                                " =A1.CHILDNO AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE  " +
                                " ='处置' AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME  " +
                                " UNION ALL  " +
                                " SELECT ''  CHARGEITEM,B.MEDORD,B.DOSEUNIT  DOSUNIT,B.AMOUNT,B.UNITPRICE,B.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID,  " +
                                " H.INHOSID,O.OFFICE,TOF.OFFICE  OFFICE1,B1.DETAILACCOUNTID,B1.EXECDATE  " +
                                " FROM C_TEMPATTMEDORD B,C_TEMPATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE  " +
                                " O,T_OFFICE TOF  " +
                                " WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND " +
                                " B.EXECOFFICEID<>:INOFFICE2 AND B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO  " +
                                " =B1.ATTACHNO AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID AND B1.EXECTYPE  " +
                                " ='处置' AND B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME ";
                    // In this branch the fee query gains a second UNION ALL half for
                    // C_TEMPATTMEDORD rows, which carries an empty CHARGEITEM because it is not
                    // joined to D_SUMMARY_INFO. :INOFFICE matches the admitting department.
                    // :INOFFICE2, bound to the same value, is what the executing department must
                    // differ from.
                    queryParameters.Add(":INOFFICE", inOffice);
                    // The exclusion compares the execution record's department (A1.EXECOFFICEID)
                    // in the C_TEMPMEDORD halves and the order's own department (B.EXECOFFICEID)
                    // in the C_TEMPATTMEDORD halves. Rows with a NULL department there are also
                    // dropped, because a comparison with NULL is never true.
                    queryParameters.Add(":INOFFICE2", inOffice);
                    // Start and end are converted exactly as in the other branch, so both branches
                    // accept the same input strings.
                    queryParameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    queryParameters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                }
                // The order query runs first and creates table "sql"; its rows are sorted by
                // INHOSID only.
                data.ExecuteDataset(strSql, queryParameters, dsResult,"sql");
                // The fee query adds table "sql1" to the same DataSet. It has no ORDER BY, so its
                // row order is whatever the database returns.
                data.ExecuteDataset(strFeeSql, queryParameters, dsResult,"sql1");
                 // Both tables are present on success, even when empty. A failure in either query
                 // skips this return and surfaces as LogonException.
                 return dsResult;
            }
            catch (Exception ex)
            {
                // Every failure, including a database error or a bad date string, reaches the
                // caller as this one exception type, with the original message and the original
                // exception as inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 长期中草药 打印医嘱单、
        /// <summary>
        /// 长期中草药 打印医嘱单、
        /// </summary>
        /// <param name="inOffice"></param>
        /// <returns></returns>
        public DataSet FindBillLongChineseMedByinOffice(string inOffice,string startTime,string endTime)
        {
            // Lists long-term '中草药' orders whose executions in the inclusive EXECDATE range are
            // linked to charge detail rows billed to inOffice and not cancelled (CANCELMARK=0).
            // Each row carries the patient, bed, billing department, frequency, usage, billing
            // doctor's name and drug detail.
            try
            {
                // Assigned once below; the SQL has no placeholders to splice.
                string strSql;
                DataSet dsResult = new DataSet();
                
                // All joins here are inner joins. An order missing a usage, frequency, billing
                // doctor or drug detail row is therefore left out. No DISTINCT is applied, so an
                // order executed several times in the range appears once per execution and charge
                // row. Sorting by PARENTNO then CHILDNO keeps the child lines of a group together
                // in entry order.
                strSql = " SELECT H.AGE,A.AFFIRMANT,A.NOTE,A.UNITPRICE,A.INHOSID,A.MEDORD,A.PARENTNO,A.CHILDNO,A.DOSE,A.DOSEUNIT,A.DOSECOUNT,A.AMOUNT  " +
                         " ,T.PATIENTNAME,H.OFFICEBEDID,O.OFFICE  INHOSOFFICE,P.PERFORMFREQ,M.MEDUSAGE,A.UNITPRICE,  " +
                         " A.PAYSUM,A.NOTE,T_USERS.USERNAME  BILLOFDOCTOR,T_CODEX_DETAIL.UNIT,T.SEX,T.AGE,T_CODEX_DETAIL.TRADENAME  " +
                         " FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,C_PERFORMFREQ  " +
                         " P,C_MEDUSAGE M,H_INHOSCHARGE_DETAIL D,T_OFFICE O,T_USERS,T_CODEX_DETAIL  " +
                         " WHERE A.INHOSID=H.INHOSID AND A.INHOSID=D.INHOSID AND A1.DETAILACCOUNTID=D.DETAILACCOUNTID  " +
                         " AND D.CANCELMARK=0 AND D.BILLOFOFFICEID=:INOFFICE AND O.OFFICEID=D.BILLOFOFFICEID AND A.INHOSID  " +
                         " =A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE IN('中草药')  " +
                         " AND H.DIAGNOSEID=T.DIAGNOSEID AND A.USAGEID=M.USAGEID AND A.FREQID=P.FREQID  " +
                         " AND D.BILLOFDOCTORID = T_USERS.USERID  " +
                         " AND A.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  " +
                         " AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME  " +
                         " ORDER BY A.PARENTNO,A.CHILDNO ";
                // Capacity 3 matches the three names bound below.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection(3);
                // Filters on the charge detail's billing department (D.BILLOFOFFICEID), not on the
                // patient's admitting department.
                queryParameters.Add(":INOFFICE", inOffice);
                queryParameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                queryParameters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // No table name is given, so the result lands in whatever default table
                // ExecuteDataset uses for this overload.
                data.ExecuteDataset(strSql, queryParameters, dsResult);
                return dsResult;
            }
            catch (Exception ex)
            {
                // Same wrapping as the other methods: callers see only LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 按照住院号查询中长期中草药
        /// <summary>
        /// 按照住院号查询中长期中草药
        /// </summary>
        /// <param name="inHosid"></param>
        /// <returns></returns>
        public DataSet FindBillLongChineseMedByinHosid(string inHosid, string startTime, string endTime)
        {
            // Same query as the department version of long-term '中草药' orders, but it selects one
            // stay by A.INHOSID instead of a billing department. INHOSOFFICE still comes from the
            // charge detail's billing department, so rows of one stay can carry different
            // department names when charges were billed by different departments.
            try
            {
                string strSql;
                DataSet dsResult = new DataSet();

                // The join and filter rules match the department version: inner joins only,
                // uncancelled charges only, and executions inside the inclusive range. Only the
                // department condition is swapped for the stay condition.
                strSql = " SELECT H.AGE,A.AFFIRMANT,A.NOTE,A.UNITPRICE,A.INHOSID,A.MEDORD,A.PARENTNO,A.CHILDNO,A.DOSE,A.DOSEUNIT,A.DOSECOUNT,A.AMOUNT  "+
                         " ,T.PATIENTNAME,H.OFFICEBEDID,O.OFFICE  INHOSOFFICE,P.PERFORMFREQ,M.MEDUSAGE,A.UNITPRICE,  "+
                         " A.PAYSUM,A.NOTE,T_USERS.USERNAME  BILLOFDOCTOR,T_CODEX_DETAIL.UNIT,T.SEX,T.AGE,T_CODEX_DETAIL.TRADENAME  "+
                         " FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,C_PERFORMFREQ P,  " +
                         " C_MEDUSAGE M,H_INHOSCHARGE_DETAIL D,T_OFFICE O,T_USERS,T_CODEX_DETAIL  " +
                         " WHERE A.INHOSID=H.INHOSID AND A.INHOSID=D.INHOSID AND A1.DETAILACCOUNTID=D.DETAILACCOUNTID  " +
                         " AND D.CANCELMARK=0 AND A.INHOSID=:INHOSID AND O.OFFICEID=D.BILLOFOFFICEID AND A.INHOSID=  " +
                         " A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE IN('中草药')  " +
                         " AND H.DIAGNOSEID=T.DIAGNOSEID AND A.USAGEID=M.USAGEID AND A.FREQID=P.FREQID  " +
                         " AND D.BILLOFDOCTORID = T_USERS.USERID  " +
                         " AND A.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  " +
                         " AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME  " +
                         " ORDER BY A.PARENTNO,A.CHILDNO ";
                // Three names, three parameters; :INHOSID takes the stay identifier as a string.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection(3);
                queryParameters.Add(":INHOSID", inHosid);
                // Start and end go through Convert.ToDateTime, so an empty or malformed string
                // fails here and is rewrapped below.
                queryParameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                queryParameters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // Rows are returned in PARENTNO, CHILDNO order, ready for sheet printing.
                data.ExecuteDataset(strSql, queryParameters, dsResult);
                return dsResult;
            }
            catch (Exception ex)
            {
                // Wraps any failure as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 临时中草药 打印医嘱单
        /// <summary>
        /// 临时中草药 打印医嘱单
        /// </summary>
        /// <param name="inOffice"></param>
        /// <returns></returns>
        public DataSet FindBillTempChineseMedByinOffice(string inOffice, string startTime, string endTime)
        {
            // Lists temporary '中草药' orders from C_TEMPMEDORD whose executions in the range are
            // tied to uncancelled charge rows billed to inOffice. It mirrors the long-term
            // department query except for the source tables and one extra filter.
            try
            {
                string strSql;
                DataSet dsResult = new DataSet();
                // A.ISAPPLICATION<>-1 drops rows flagged -1. It also drops rows where
                // ISAPPLICATION is NULL, since that comparison is not true for NULL.
                strSql = " SELECT H.AGE,A.AFFIRMANT,A.NOTE,A.UNITPRICE,A.INHOSID,A.MEDORD,A.PARENTNO,A.CHILDNO,A.DOSE,A.DOSEUNIT,A.DOSECOUNT,A.AMOUNT  " +
                         " ,T.PATIENTNAME,H.OFFICEBEDID,O.OFFICE  INHOSOFFICE,P.PERFORMFREQ,M.MEDUSAGE,A.UNITPRICE,  " +
                         " A.PAYSUM,A.NOTE,T_USERS.USERNAME  BILLOFDOCTOR,T_CODEX_DETAIL.UNIT,T.SEX,T.AGE,T_CODEX_DETAIL.TRADENAME  " +
                         " FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,C_PERFORMFREQ  " +
                         " P,C_MEDUSAGE M,H_INHOSCHARGE_DETAIL D,T_OFFICE O,T_USERS,T_CODEX_DETAIL  " +
                         " WHERE A.INHOSID=H.INHOSID AND A.INHOSID=D.INHOSID AND A1.DETAILACCOUNTID=D.DETAILACCOUNTID  " +
                         " AND D.CANCELMARK=0 AND D.BILLOFOFFICEID=:INOFFICE AND O.OFFICEID=D.BILLOFOFFICEID  " +
                         " AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE IN('中草药')  " +
                         " AND H.DIAGNOSEID=T.DIAGNOSEID AND A.USAGEID=M.USAGEID AND A.FREQID=P.FREQID  " +
                         " AND D.BILLOFDOCTORID = T_USERS.USERID  " +
                         " AND A.ISAPPLICATION<>-1  " +
                         " AND A.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  " +
                         " AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME  " +
                         " ORDER BY A.PARENTNO,A.CHILDNO ";
                // The same three names as the long-term version, so callers can pass identical
                // arguments to either query.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection(3);
                queryParameters.Add(":INOFFICE", inOffice);
                queryParameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                queryParameters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // Each execution and charge pair yields its own row; nothing is aggregated.
                data.ExecuteDataset(strSql, queryParameters, dsResult);
                return dsResult;
            }
            catch (Exception ex)
            {
                // Wraps any failure as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 按照住院号 临时中草药 打印医嘱单
        /// <summary>
        /// 按照住院号 临时中草药 打印医嘱单
        /// </summary>
        /// <param name="inHosid"></param>
        /// <returns></returns>
        public DataSet FindBillTempChineseMedByinHosid(string inHosid, string startTime, string endTime)
        {
            // Temporary '中草药' orders for one stay (A.INHOSID), with the same ISAPPLICATION,
            // cancellation and date-range rules as the department version.
            try
            {
                string strSql;
                DataSet dsResult = new DataSet();
                // INHOSOFFICE is the billing department of each charge row, as in the long-term
                // version by stay.
                strSql = " SELECT H.AGE,A.AFFIRMANT,A.NOTE,A.UNITPRICE,A.INHOSID,A.MEDORD,A.PARENTNO,A.CHILDNO,A.DOSE,A.DOSEUNIT,A.DOSECOUNT,A.AMOUNT  " +
                         " ,T.PATIENTNAME,H.OFFICEBEDID,O.OFFICE  INHOSOFFICE,P.PERFORMFREQ,M.MEDUSAGE,A.UNITPRICE,  " +
                         " A.PAYSUM,A.NOTE,T_USERS.USERNAME  BILLOFDOCTOR,T_CODEX_DETAIL.UNIT,T.SEX,T.AGE,T_CODEX_DETAIL.TRADENAME  " +
                         " FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,C_PERFORMFREQ  " +
                         " P,C_MEDUSAGE M,H_INHOSCHARGE_DETAIL D,T_OFFICE O,T_USERS,T_CODEX_DETAIL  " +
                         " WHERE A.INHOSID=H.INHOSID AND A.INHOSID=D.INHOSID AND A1.DETAILACCOUNTID=D.DETAILACCOUNTID  " +
                         " AND D.CANCELMARK=0 AND A.INHOSID=:INHOSID AND O.OFFICEID=D.BILLOFOFFICEID  " +
                         " AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE IN('中草药')  " +
                         " AND H.DIAGNOSEID=T.DIAGNOSEID AND A.USAGEID=M.USAGEID AND A.FREQID=P.FREQID  " +
                         " AND D.BILLOFDOCTORID = T_USERS.USERID  " +
                         " AND A.ISAPPLICATION<>-1  " +
                         " AND A.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                         " AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME  " +
                         " ORDER BY A.PARENTNO,A.CHILDNO ";
                // Binds the stay identifier and the converted range bounds.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection(3);
                queryParameters.Add(":INHOSID", inHosid);
                queryParameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                queryParameters.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // Results are sorted by PARENTNO, CHILDNO.
                data.ExecuteDataset(strSql, queryParameters, dsResult);
                return dsResult;
            }
            catch (Exception ex)
            {
                // Wraps any failure as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 长期医嘱 住院医嘱单打印查询
        /// <summary>
        /// 长期医嘱 住院医嘱单打印查询 
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <returns></returns>
        public DataSet FindBillLongInDoctor(string inHosid)
        {

            // Builds the long-term order sheet for one stay. It includes only orders executed at
            // least once (EXECTIMES>0), and it includes voided orders unless the system setting
            // forbids printing them.
            try
            {
                string strSql;
                DataSet dsResult = new DataSet();

                // Nested subqueries left-join each order to its usage (alias C) and then its
                // frequency (alias E), so orders with no usage or frequency still appear with
                // NULLs. Inner joins then attach the stay, patient and admitting department. The
                // drug detail and drug master are also left-joined, so non-drug orders keep NULL
                // SPECS, TRADENAME and CURRENCYNAME. The outer DISTINCT collapses rows duplicated
                // by these joins. MARK is always an empty string column, and ~@~ is a splice point
                // for the voided-order filter.
                strSql = " SELECT DISTINCT TC.SPECS,TT.*,PATIENTNAME,SEX,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC2.CURRENCYNAME,BESPEAKID FROM (  "+
                         " SELECT E.*,PATIENTNAME,SEX,H.AGE,H.AGEUNIT,T.AGE  AGE1,OFFICEBEDID,O.OFFICE  "+
                         " INHOSOFFICE,H.BESPEAKID  " +
                         " FROM (SELECT C.*,D.PERFORMFREQ,D.CHINESENAME,D.CUSTOMNO  "+
                         " PERFORMFREQCUSTOM  " +
                         " FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  "+
                         " MEDUSAGECUSTOMNO  " +
                         " FROM C_LONGTERMMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  "+
                         " LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_INHOS_RECORD H,T_PATIENT_INFO T,  " +
                         " T_OFFICE O  " +
                         " WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  "+
                         " AND E.INHOSID=@INHOSID ~@~ AND E.EXECTIMES>0) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO  " +
                         " LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO  "+
                         " ORDER BY TT.PARENTNO,TT.CHILDNO ";
                // An empty fragment removes the splice token, leaving voided orders in the result.
                string strInvalidmark="";
                // The setting is read on every call through a SystemConfigDAO that shares this
                // instance's data member.
                SystemConfigDAO dao = new SystemConfigDAO(data);
                // Only the exact value "0" enables the filter; any other returned value leaves
                // voided orders in.
                if(dao.GetDefaultValue("医嘱单打印是否允许打印作废医嘱")=="0") //医嘱单打印是否允许打印作废医嘱
                 {
                     // Keeps only rows with INVALIDMARK=0. The leading space is needed because the
                     // fragment is pasted directly after the INHOSID condition.
                     strInvalidmark =" AND E.INVALIDMARK=0";
                 }
                // Replace substitutes every ~@~ in the text. The only one sits inside the inner
                // WHERE, where alias E is in scope, just before AND E.EXECTIMES>0.
                strSql = strSql.Replace("~@~",strInvalidmark);
                // One parameter, the stay identifier.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection(1);
                queryParameters.Add(":INHOSID", inHosid);
                // Rows come back sorted by PARENTNO, CHILDNO.
                data.ExecuteDataset(strSql, queryParameters, dsResult);
                // The DataSet has a single result table.
                return dsResult;
            }
            catch (Exception ex)
            {
                // Wraps any failure, including one from the setting lookup, as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 长期医嘱 住院医嘱单打印查询 
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <param name="isDoctor">为"1"时只查询已确认的医嘱</param>
        /// <returns></returns>
        public DataSet FindBillLongInDoctor(string inHosid, string isDoctor)
        {

            // Variant of the stay order sheet with an optional confirmed-only filter. It drops
            // orders whose text contains '重整医嘱' and has no EXECTIMES condition. It also selects
            // TC.UNIT and sorts by AFFIRMTIME before PARENTNO and CHILDNO.
            try
            {
                string strSql;
                DataSet dsResult = new DataSet();

                // The SQL has two splice tokens, both inside the inner WHERE: ~@~ for the
                // voided-order filter and & for the confirmed-only filter. NOT LIKE '%重整医嘱%' also
                // drops rows whose MEDORD is NULL, because LIKE on NULL is never true.
                strSql = " SELECT DISTINCT TC.SPECS,TC.UNIT,TT.*,PATIENTNAME,SEX,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC2.CURRENCYNAME,BESPEAKID FROM (  " +
                         " SELECT E.*,PATIENTNAME,SEX,H.AGE,H.AGEUNIT,T.AGE  AGE1,OFFICEBEDID,O.OFFICE  " +
                         " INHOSOFFICE,H.BESPEAKID  " +
                         " FROM (SELECT C.*,D.PERFORMFREQ,D.CHINESENAME,D.CUSTOMNO  " +
                         " PERFORMFREQCUSTOM  " +
                         " FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  " +
                         " MEDUSAGECUSTOMNO  " +
                         " FROM C_LONGTERMMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  " +
                         " LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_INHOS_RECORD H,T_PATIENT_INFO T,  " +
                         " T_OFFICE O  " +
                         " WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  " +
                         " AND E.INHOSID=@INHOSID  AND E.MEDORD not like '%重整医嘱%' ~@~ &) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO  " +
                         " LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO  " +
                         " ORDER BY TT.AFFIRMTIME,TT.PARENTNO,TT.CHILDNO ";
                // Stays empty unless isDoctor is "1", in which case it removes the & token without
                // adding a condition.
                string strCondition = "";
                // Stays empty unless the setting equals "0", in which case it removes the ~@~
                // token.
                string strInvalidmark = "";
                // Plain string comparison: "1" enables the filter, while null, "0" or any other
                // text leaves unconfirmed orders in.
                if (isDoctor == "1")
                {
                    // Keeps only orders with ISAFFIRM = 1.
                    strCondition = " AND ISAFFIRM = 1";
                }
                // Reads the same print setting as the single-argument overload, on every call.
                SystemConfigDAO dao = new SystemConfigDAO(data);
                // The exact value "0" hides voided orders; anything else shows them.
                if (dao.GetDefaultValue("医嘱单打印是否允许打印作废医嘱") == "0") //医嘱单打印是否允许打印作废医嘱
                {
                    // The inserted filter starts with a space so it stays separate from the
                    // preceding condition.
                    strInvalidmark = " AND E.INVALIDMARK=0";
                }
                // The voided-order token is replaced first.
                strSql = strSql.Replace("~@~",strInvalidmark);
                // Replace swaps every ampersand in the text. Neither the query nor either inserted
                // fragment may contain another & character, or that text would be replaced as
                // well.
                strSql = strSql.Replace("&", strCondition);
                // One parameter, the stay identifier.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection(1);
                queryParameters.Add(":INHOSID", inHosid);
                // Within one AFFIRMTIME, rows keep PARENTNO, CHILDNO order.
                data.ExecuteDataset(strSql, queryParameters, dsResult);
                // The DataSet has a single result table.
                return dsResult;
            }
            catch (Exception ex)
            {
                // Wraps any failure as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
      /// <summary>
        /// 长期医嘱 住院医嘱单打印查询 
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <param name="parentNoStart"></param>
        /// <param name="childNoStart"></param>
        /// <param name="parentNoEnd"></param>
        /// <param name="childNoEnd"></param>
        /// <returns></returns>
        public DataSet FindBillLongInDoctor(string inHosid, int  parentNoStart ,int childNoStart,int parentNoEnd, int childNoEnd)
        {
            // Returns the long-term orders of one stay whose (PARENTNO, CHILDNO) position lies
            // between a start and an end position, for printing part of a sheet. It has no
            // voided-order, execution-count or DISTINCT handling and no T_CODEX join.
            try
            {
                string strSql;
                DataSet dsResult = new DataSet();

                // AND binds tighter than OR, so a row matches when its parent number lies strictly
                // between the two bounds, or equals the start parent with child at or above
                // childNoStart, or equals the end parent with child at or below childNoEnd.
                // Example: a start of 3,2 and an end of 5,1 returns every child of parent 4,
                // children 2 and up of parent 3, and children 1 and below of parent 5. Sorting is
                // by PARENTNO only, so child order within a parent is left to the database.
                strSql = "  SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,BESPEAKID FROM ( "+
                          " SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  "+
                          " INHOSOFFICE,H.BESPEAKID " +
                          " FROM (SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO "+
                          " PERFORMFREQCUSTOM " +
                          " FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  " +
                          " MEDUSAGECUSTOMNO " +
                          " FROM C_LONGTERMMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  " +
                          " LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O  " +
                          " WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID " +
                          " AND E.INHOSID=:INHOSID AND (E.PARENTNO>:PARENTNOSTART AND " +
                          " E.PARENTNO<:PARENTNOEND OR (E.PARENTNO=:PARENTNOSTART2 AND " +
                          " E.CHILDNO>=:CHILDNOSTART) OR (E.PARENTNO=:PARENTNOEND2 AND " +
                          " E.CHILDNO<=:CHILDNOEND))) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO ORDER BY TT.PARENTNO";
                // Seven names are added below because each bound is used twice in the SQL under
                // different names.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection(5);
                queryParameters.Add(":INHOSID", inHosid);
                // Used in the strict lower-bound test on parent numbers.
                queryParameters.Add(":PARENTNOSTART", parentNoStart);
                // Used in the strict upper-bound test on parent numbers.
                queryParameters.Add(":PARENTNOEND", parentNoEnd);
                // The same start value under its own name, for the equal-parent test.
                queryParameters.Add(":PARENTNOSTART2", parentNoStart);
                // Inclusive lower bound on the child number within the start parent.
                queryParameters.Add(":CHILDNOSTART", childNoStart);
                // The same end value under its own name, for the equal-parent test.
                queryParameters.Add(":PARENTNOEND2", parentNoEnd);
                // Inclusive upper bound on the child number within the end parent.
                queryParameters.Add(":CHILDNOEND", childNoEnd);
                // The result contains one table, with position-filtered rows.
                data.ExecuteDataset(strSql, queryParameters, dsResult);
                return dsResult;
            }
            catch (Exception ex)
            {
                // Wraps any failure as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
      /// <summary>
      /// 长期医嘱 住院医嘱单打印查询 非中药
      /// </summary>
      /// <param name="inHosid"></param>
      /// <param name="parentNoStart"></param>
      /// <param name="childNoStart"></param>
      /// <param name="parentNoEnd"></param>
      /// <param name="childNoEnd"></param>
      /// <returns></returns>
        public DataSet FindBillLongInDoctorNoCh(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
        {
            // Same positional range query for one stay as the five-argument overload, but it
            // leaves out '中草药' orders. The outer WHERE applies after the drug detail left join.
            try
            {
                string strSql;
                DataSet dsResult = new DataSet();
                 // TT.MEDORDTYPE<>'中草药' also drops rows whose MEDORDTYPE is NULL, because a
                 // comparison with NULL is not true. Otherwise the range rule matches the previous
                 // method: parent strictly between the bounds, or an equal parent with the
                 // inclusive child bound.
                 strSql = "  SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,BESPEAKID FROM ( "+
                          " SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  "+
                          " INHOSOFFICE,H.BESPEAKID " +
                          " FROM (SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO "+
                          " PERFORMFREQCUSTOM " +
                          " FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  "+
                          " MEDUSAGECUSTOMNO  " +
                          " FROM C_LONGTERMMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  " +
                          " LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O  " +
                          " WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID " +
                          " AND E.INHOSID=:INHOSID AND (E.PARENTNO>:PARENTNOSTART AND " +
                          " E.PARENTNO<:PARENTNOEND OR (E.PARENTNO=:PARENTNOSTART2 AND " +
                          " E.CHILDNO>=:CHILDNOSTART) OR (E.PARENTNO=:PARENTNOEND2 AND " +
                          " E.CHILDNO<=:CHILDNOEND))) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO " +
                          " WHERE TT.MEDORDTYPE<> '中草药' ORDER BY TT.PARENTNO";
                // The seven bindings match those of the previous method name for name.
                Sylatro.Data.QueryParameterCollection queryParameters = new Sylatro.Data.QueryParameterCollection(5);
                queryParameters.Add(":INHOSID", inHosid);
                // The start parent number is used for the strict test.
                queryParameters.Add(":PARENTNOSTART", parentNoStart);
                queryParameters.Add(":PARENTNOEND", parentNoEnd);
                // The start parent number again, for the equal-parent test with the child lower
                // bound.
                queryParameters.Add(":PARENTNOSTART2", parentNoStart);
                queryParameters.Add(":CHILDNOSTART", childNoStart);
                // The end parent number again, for the equal-parent test with the child upper
                // bound.
                queryParameters.Add(":PARENTNOEND2", parentNoEnd);
                queryParameters.Add(":CHILDNOEND", childNoEnd);
                // Rows are sorted by PARENTNO only.
                data.ExecuteDataset(strSql, queryParameters, dsResult);
                // The DataSet has a single result table.
                return dsResult;
            }
            catch (Exception ex)
            {
                // Wraps any failure as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion
    }
}
