/*
 * Builds treatment-execution reports for inpatients. Each method runs two queries over execution
 * records typed '处置' whose EXECDATE falls between two parsed times, filtered either by the
 * admitting office or by one inpatient id. The first query unions main orders with their attached
 * orders and orders rows by INHOSID. The second joins execution records to D_SUMMARY_INFO to add
 * CHARGEITEM and DETAILACCOUNTID. Both run through the class's data member with one shared
 * parameter collection, filling one new DataSet as tables "sql" and "sql1". The isOther flag
 * chooses between all executions and only those done outside the patient's admitting office, and
 * any failure is rethrown as LogonException.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data; 

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// 对医生站报表进行DAO
    /// </summary>
    public partial class ReportDoctorDAO
    {
        /// <summary>
        /// 根据申请科室、时间段组合查询检验项目明细数据
        /// </summary>
        /// <param name="inOffice">必填</param>
        /// <param name="startTime">必填</param>
        /// <param name="endTime">必填</param>
        /// <param name="isOther">科室自开是为true，其科室开药为false</param>
        /// <returns></returns>
        public DataSet FindBillLongTreatByinOffice(string inOffice, string startTime, string endTime, Boolean isOther)
        {
            // Everything, including the date parsing below, runs inside this try, so a bad
            // startTime or endTime surfaces as the wrapping LogonException rather than as a
            // FormatException.
            try
            {
                string strPubSql = string.Empty;
                string strFeeSql = string.Empty;
                // Both queries fill this one DataSet in turn, each adding its own named table.
                DataSet ds = new DataSet();
                // Created before the branch so each branch binds exactly the placeholders its SQL
                // uses: three when isOther is true, four when it is false.
                QueryParameterCollection pc = new QueryParameterCollection();
                // True keeps every treatment execution for patients admitted to inOffice; false
                // keeps only executions whose executing office differs from inOffice.
                if (isOther)
                {
                    // The inner DISTINCT runs over A.* plus patient name, bed, EXECDATE and both
                    // office names, so two executions of the same order stamped with the same
                    // EXECDATE collapse into one row. AMOUNT, UNITPRICE and PAYSUM here come from
                    // the order rows, not the execution rows. UNION ALL then appends
                    // attached-order rows, matched to their executions by PARENTNO and ATTACHNO
                    // instead of CHILDNO, and keeps duplicates between the halves. T_OFFICE is
                    // joined twice: O names the admitting office and TOF, aliased OFFICE1, names
                    // the executing office.
                    strPubSql = @" SELECT C.MEDORD,C.DOSUNIT,C.AMOUNT,C.UNITPRICE,C.PAYSUM,C.PATIENTNAME,C.OFFICEBEDID
                                  ,C.INHOSID,C.OFFICE,C.OFFICE1,C.EXECDATE
                                  FROM (SELECT A2.MEDORD,A2.DOSEUNIT DOSUNIT,A2.AMOUNT,A2.UNITPRICE,A2.PAYSUM,A2.PATIENTNAME
                                  ,A2.OFFICEBEDID,A2.INHOSID,A2.OFFICE,A2.OFFICE1,A2.EXECDATE
                                  FROM (SELECT distinct A.*,T.PATIENTNAME,H.OFFICEBEDID,A1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                  office1 FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF
                                  WHERE A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE 
                                  AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO
                                  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID
                                  AND A1.EXECTYPE='处置' AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) A2
                                  UNION ALL SELECT B2.MEDORD,B2.DOSUNIT,B2.AMOUNT,B2.UNITPRICE,B2.PAYSUM,B2.PATIENTNAME
                                  ,B2.OFFICEBEDID,B2.INHOSID,B2.OFFICE,B2.OFFICE1,B2.EXECDATE
                                  FROM (SELECT distinct B.*,T.PATIENTNAME,H.OFFICEBEDID,B1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                  office1 FROM C_LTATTMEDORD B,C_LTATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF
                                  WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE 
                                  AND B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO=B1.ATTACHNO
                                  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID
                                  AND B1.EXECTYPE='处置' AND B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) B2 ) C ORDER BY C.INHOSID";

                    // Reads main long-term orders only, not attached ones. AMOUNT and UNITPRICE
                    // come from the execution row while PAYSUM still comes from the order. The
                    // inner join on D_SUMMARY_INFO by ITEMID drops executions whose item has no
                    // summary row. There is no DISTINCT or ORDER BY, so rows come back one per
                    // matching execution in whatever order the database returns.
                    strFeeSql = @" SELECT DSI.CHARGEITEM,A.MEDORD,A.DOSEUNIT 	DOSUNIT,A1.AMOUNT,A1.UNITPRICE,A.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID, 	H.INHOSID,O.OFFICE,TOF.OFFICE 	OFFICE1,A1.DETAILACCOUNTID,A1.EXECDATE 	FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O, 	T_OFFICE TOF,D_SUMMARY_INFO DSI 	WHERE A.INHOSID=H.INHOSID AND DSI.ITEMID = A1.ITEMID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND 	A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND O.OFFICEID 	=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE='处置' AND A1.EXECDATE BETWEEN 	:STARTTIME AND :ENDTIME ";

                    // The same placeholder names appear in both queries, so this one collection
                    // serves both executions below.
                    pc.Add(":INOFFICE", inOffice);
                    // Convert.ToDateTime parses with the current culture. A date without a time
                    // part becomes midnight, so with BETWEEN an endTime given as a bare date
                    // excludes executions later on that day. A null string yields
                    // DateTime.MinValue rather than an error.
                    pc.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    pc.Add(":ENDTIME", Convert.ToDateTime(endTime));
                }
                else
                {
                    // Same shape as the branch above, with one extra filter per half. The
                    // main-order half compares the execution row's EXECOFFICEID with inOffice,
                    // while the attached-order half compares the order row's EXECOFFICEID. In both
                    // halves, rows whose executing office equals the admitting office inOffice are
                    // dropped. Rows with a NULL office id also drop out, since a <> comparison
                    // against NULL is never true.
                    strPubSql = @" SELECT C.MEDORD,C.DOSUNIT,C.AMOUNT,C.UNITPRICE,C.PAYSUM,C.PATIENTNAME,C.OFFICEBEDID
                                    ,C.INHOSID,C.OFFICE,C.OFFICE1,C.EXECDATE
                                    FROM (SELECT A2.MEDORD,A2.DOSEUNIT DOSUNIT,A2.AMOUNT,A2.UNITPRICE,A2.PAYSUM,A2.PATIENTNAME
                                    ,A2.OFFICEBEDID,A2.INHOSID,A2.OFFICE,A2.OFFICE1,A2.EXECDATE
                                    FROM (SELECT DISTINCT A.*,T.PATIENTNAME,H.OFFICEBEDID,A1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                    OFFICE1
                                    FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,
                                    T_OFFICE TOF
                                    WHERE A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND
                                     A1.EXECOFFICEID <> :INOFFICE2 AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO
                                    =A1.CHILDNO AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE
                                    ='处置' AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) A2
                                    UNION ALL
                                    SELECT B2.MEDORD,B2.DOSUNIT,B2.AMOUNT,B2.UNITPRICE,B2.PAYSUM,B2.PATIENTNAME,B2.OFFICEBEDID
                                    ,B2.INHOSID,B2.OFFICE,B2.OFFICE1,B2.EXECDATE
                                    FROM (SELECT DISTINCT B.*,T.PATIENTNAME,H.OFFICEBEDID,B1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                    OFFICE1
                                    FROM C_LTATTMEDORD B,C_LTATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,
                                    T_OFFICE TOF
                                    WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND
                                     B.EXECOFFICEID<>:INOFFICE2 AND B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO
                                    =B1.ATTACHNO AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID AND B1.EXECTYPE
                                    ='处置' AND B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) B2 ) C
                                   ORDER BY C.INHOSID ";

                    // Adds the execution-row office test to the fee rows. Like the true branch, it
                    // reads main long-term orders only.
                    strFeeSql = @" SELECT DSI.CHARGEITEM,A.MEDORD,A.DOSEUNIT 	DOSUNIT,A1.AMOUNT,A1.UNITPRICE,A.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID, 	H.INHOSID,O.OFFICE,TOF.OFFICE 	OFFICE1,A1.DETAILACCOUNTID,A1.EXECDATE 	FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O, 	T_OFFICE TOF,D_SUMMARY_INFO DSI 	WHERE A.INHOSID=H.INHOSID AND DSI.ITEMID = A1.ITEMID AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=:INOFFICE AND 	A1.EXECOFFICEID<>:INOFFICE2 AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO 	=A1.CHILDNO AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE 	='处置' AND A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME ";
                    // The same inOffice value is bound a second time under :INOFFICE2, which is
                    // the placeholder the <> filters use in both queries.
                    pc.Add(":INOFFICE", inOffice);
                    pc.Add(":INOFFICE2", inOffice);
                    pc.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    pc.Add(":ENDTIME", Convert.ToDateTime(endTime));
                }
                // The union query runs first and lands in table "sql", then the fee query fills
                // "sql1". Readers of the returned DataSet can tell the two result sets apart only
                // by these table names.
                data.ExecuteDataset(strPubSql, pc, ds, "sql");
                data.ExecuteDataset(strFeeSql, pc, ds, "sql1");
                return ds;
            }
            catch (Exception e)
            {
                // The new exception reuses the original message and keeps the original exception
                // as its inner exception, so the original type is still reachable.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据时间段组合查询检验项目明细数据
        /// </summary>
        /// <param name="inHosid">必填</param>
        /// <param name="startTime">必填</param>
        /// <param name="endTime">必填</param>
        /// <param name="isOther">显示跨科室执行处置是为true，不跨科室是为false</param>
        /// <returns></returns>
        public DataSet FindBillLongTreatByinHosid(string inHosid, string startTime, string endTime, Boolean isOther)
        {
            // As in the office method, parsing and both queries sit inside the try, so any failure
            // leaves as LogonException and no partly filled DataSet is returned.
            try
            {
                string strPubSql = string.Empty;
                string strFeeSql = string.Empty;
                DataSet ds = new DataSet();
                // Here the filter key is one inpatient id instead of an office. True returns all
                // treatment executions for that stay; false keeps only those whose executing
                // office differs from the patient's own admitting office, H.INHOSOFFICEID.
                if (isOther)
                {
                    // Same union query as the true branch of FindBillLongTreatByinOffice, except
                    // both halves match A.INHOSID or B.INHOSID to :INHOSID instead of filtering on
                    // the admitting office. Every row carries that one id, so the ORDER BY leaves
                    // the row order unspecified.
                    strPubSql = @" SELECT C.MEDORD,C.DOSUNIT,C.AMOUNT,C.UNITPRICE,C.PAYSUM,C.PATIENTNAME,C.OFFICEBEDID
                                  ,C.INHOSID,C.OFFICE,C.OFFICE1,C.EXECDATE
                                  FROM (SELECT A2.MEDORD,A2.DOSEUNIT DOSUNIT,A2.AMOUNT,A2.UNITPRICE,A2.PAYSUM,A2.PATIENTNAME
                                  ,A2.OFFICEBEDID,A2.INHOSID,A2.OFFICE,A2.OFFICE1,A2.EXECDATE
                                  FROM (SELECT distinct A.*,T.PATIENTNAME,H.OFFICEBEDID,A1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                  office1 FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF
                                  WHERE A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=:INHOSID 
                                  AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO
                                  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID
                                  AND A1.EXECTYPE='处置' AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) A2
                                  UNION ALL SELECT B2.MEDORD,B2.DOSUNIT,B2.AMOUNT,B2.UNITPRICE,B2.PAYSUM,B2.PATIENTNAME
                                  ,B2.OFFICEBEDID,B2.INHOSID,B2.OFFICE,B2.OFFICE1,B2.EXECDATE
                                  FROM (SELECT distinct B.*,T.PATIENTNAME,H.OFFICEBEDID,B1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                  office1 FROM C_LTATTMEDORD B,C_LTATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF
                                  WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND B.INHOSID=:INHOSID 
                                  AND B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO=B1.ATTACHNO
                                  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID
                                  AND B1.EXECTYPE='处置' AND B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) B2 ) C ORDER BY C.INHOSID";

                    // Reads main long-term orders only, joined to D_SUMMARY_INFO for CHARGEITEM.
                    // Executions with no matching ITEMID are left out.
                    strFeeSql = @" SELECT DSI.CHARGEITEM,A.MEDORD,A.DOSEUNIT 	DOSUNIT,A1.AMOUNT,A1.UNITPRICE,A.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID, 	H.INHOSID,O.OFFICE,TOF.OFFICE 	OFFICE1,A1.DETAILACCOUNTID,A1.EXECDATE 	FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O, 	T_OFFICE TOF,D_SUMMARY_INFO DSI 	WHERE A.INHOSID=H.INHOSID AND DSI.ITEMID = A1.ITEMID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=:INHOSID AND A.INHOSID  =A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND O.OFFICEID=H.INHOSOFFICEID  AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE='处置' AND A1.EXECDATE BETWEEN :STARTTIME AND  :ENDTIME ";
                }
                else
                {
                    // The cross-office test compares against the patient's own H.INHOSOFFICEID
                    // from the joined admission row, so no office parameter is needed. As in the
                    // office method, the main-order half tests the execution row's EXECOFFICEID
                    // and the attached-order half tests the order row's.
                    strPubSql = @" SELECT C.MEDORD,C.DOSUNIT,C.AMOUNT,C.UNITPRICE,C.PAYSUM,C.PATIENTNAME,C.OFFICEBEDID
                                    ,C.INHOSID,C.OFFICE,C.OFFICE1,C.EXECDATE
                                    FROM (
                                    SELECT A2.MEDORD,A2.DOSEUNIT DOSUNIT,A2.AMOUNT,A2.UNITPRICE,A2.PAYSUM,A2.PATIENTNAME
                                    ,A2.OFFICEBEDID,A2.INHOSID,A2.OFFICE,A2.OFFICE1,A2.EXECDATE
                                    FROM (SELECT DISTINCT A.*,T.PATIENTNAME,H.OFFICEBEDID,A1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                    OFFICE1
                                    FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,
                                    T_OFFICE TOF
                                    WHERE A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=:INHOSID AND A1.EXECOFFICEID <> 
                                    H.INHOSOFFICEID AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO 
                                    AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE='处置' AND 
                                    A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) A2
                                    UNION ALL
                                    SELECT B2.MEDORD,B2.DOSUNIT,B2.AMOUNT,B2.UNITPRICE,B2.PAYSUM,B2.PATIENTNAME,B2.OFFICEBEDID
                                    ,B2.INHOSID,B2.OFFICE,B2.OFFICE1,B2.EXECDATE
                                    FROM (SELECT DISTINCT B.*,T.PATIENTNAME,H.OFFICEBEDID,B1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                    OFFICE1
                                    FROM C_LTATTMEDORD B,C_LTATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,
                                    T_OFFICE TOF
                                    WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND B.INHOSID=:INHOSID AND B.EXECOFFICEID <> 
                                    H.INHOSOFFICEID AND B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO=B1.ATTACHNO 
                                    AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID AND B1.EXECTYPE='处置' AND 
                                    B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) B2
                                    ) C
                                   ORDER BY C.INHOSID ";

                    // Same fee query as the true branch, with the execution-row office test added.
                    strFeeSql = @" SELECT DSI.CHARGEITEM,A.MEDORD,A.DOSEUNIT 	DOSUNIT,A1.AMOUNT,A1.UNITPRICE,A.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID, 	H.INHOSID,O.OFFICE,TOF.OFFICE 	OFFICE1,A1.DETAILACCOUNTID,A1.EXECDATE 	FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O, 	T_OFFICE TOF,D_SUMMARY_INFO DSI 	WHERE A.INHOSID=H.INHOSID AND DSI.ITEMID = A1.ITEMID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=:INHOSID AND A1.EXECOFFICEID<> H.INHOSOFFICEID AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE='处置' AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME ";
                }
                // Both branches use exactly :INHOSID, :STARTTIME and :ENDTIME, so one set of three
                // bindings, made after the branch, serves either SQL pair.
                QueryParameterCollection pc = new QueryParameterCollection(3);
                pc.Add(":INHOSID", inHosid);
                pc.Add(":STARTTIME", Convert.ToDateTime(startTime));
                pc.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // The table names match the office method's, so a caller can read either method's
                // result the same way.
                data.ExecuteDataset(strPubSql, pc, ds, "sql");
                data.ExecuteDataset(strFeeSql, pc, ds, "sql1");
                return ds;
            }
            catch (Exception e)
            {
                // Wrapped the same way as in the office method, so callers see a single exception
                // type from every method here.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据时间段组合查询临时医嘱处置项目明细数据
        /// </summary>
        /// <param name="inHosid">必填</param>
        /// <param name="startTime">必填</param>
        /// <param name="endTime">必填</param>
        /// <param name="isOther">显示跨科室执行处置是为true，不跨科室是为false</param>
        /// <returns></returns>
        public DataSet FindBillTempTreatByinHosid(string inHosid, string startTime, string endTime, Boolean isOther)
        {
            try
            {
                string strPubSql = string.Empty;
                string strFeeSql = string.Empty;
                DataSet ds = new DataSet();
                // This method is the temporary-order counterpart of FindBillLongTreatByinHosid and
                // follows the same two-query pattern over C_TEMPMEDORD, C_TEMPATTMEDORD and their
                // execution tables. As there, true keeps all treatment executions for the stay and
                // false keeps only those executed outside the admitting office.
                if (isOther)
                {
                    // Unlike the long-term queries, the attached half here selects B2.DOSEUNIT and
                    // aliases it DOSUNIT. This gives both halves the same column names and order
                    // for the UNION ALL and the outer SELECT.
                    strPubSql = @" SELECT C.MEDORD,C.DOSUNIT,C.AMOUNT,C.UNITPRICE,C.PAYSUM,C.PATIENTNAME,C.OFFICEBEDID
                                  ,C.INHOSID,C.OFFICE,C.OFFICE1,C.EXECDATE
                                  FROM (SELECT A2.MEDORD,A2.DOSEUNIT DOSUNIT,A2.AMOUNT,A2.UNITPRICE,A2.PAYSUM,A2.PATIENTNAME
                                  ,A2.OFFICEBEDID,A2.INHOSID,A2.OFFICE,A2.OFFICE1,A2.EXECDATE
                                  FROM (SELECT distinct A.*,T.PATIENTNAME,H.OFFICEBEDID,A1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                  office1 FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF
                                  WHERE A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=:INHOSID 
                                  AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO
                                  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID
                                  AND A1.EXECTYPE='处置' AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) A2
                                   UNION ALL 
                                  SELECT B2.MEDORD,B2.DOSEUNIT DOSUNIT,B2.AMOUNT,B2.UNITPRICE,B2.PAYSUM,B2.PATIENTNAME
                                  ,B2.OFFICEBEDID,B2.INHOSID,B2.OFFICE,B2.OFFICE1,B2.EXECDATE
                                  FROM (SELECT distinct B.*,T.PATIENTNAME,H.OFFICEBEDID,B1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                  office1 FROM C_TEMPATTMEDORD B,C_TEMPATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF
                                  WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND B.INHOSID=:INHOSID 
                                  AND B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO=B1.ATTACHNO
                                  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID
                                  AND B1.EXECTYPE='处置' AND B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) B2
                                  ) C ORDER BY C.INHOSID";

                    // Reads main temporary orders only, so attached temporary orders do not appear
                    // in the fee table when isOther is true.
                    strFeeSql = @" SELECT DSI.CHARGEITEM,A.MEDORD,A.DOSEUNIT 	DOSUNIT,A1.AMOUNT,A1.UNITPRICE,A.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID, 	H.INHOSID,O.OFFICE,TOF.OFFICE 	OFFICE1,A1.DETAILACCOUNTID,A1.EXECDATE 	FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE 	TOF,D_SUMMARY_INFO DSI 	WHERE A.INHOSID=H.INHOSID AND DSI.ITEMID = A1.ITEMID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=:INHOSID AND A.INHOSID  =A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND O.OFFICEID=H.INHOSOFFICEID  AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE='处置' AND A1.EXECDATE BETWEEN :STARTTIME AND  :ENDTIME ";
                }
                else
                {
                    // Same as the true branch plus the cross-office test. That test again reads
                    // the execution row's office for main orders and the order row's office for
                    // attached orders.
                    strPubSql = @" SELECT C.MEDORD,C.DOSUNIT,C.AMOUNT,C.UNITPRICE,C.PAYSUM,C.PATIENTNAME,C.OFFICEBEDID
                                    ,C.INHOSID,C.OFFICE,C.OFFICE1,C.EXECDATE
                                    FROM (SELECT A2.MEDORD,A2.DOSEUNIT DOSUNIT,A2.AMOUNT,A2.UNITPRICE,A2.PAYSUM,A2.PATIENTNAME
                                    ,A2.OFFICEBEDID,A2.INHOSID,A2.OFFICE,A2.OFFICE1,A2.EXECDATE
                                    FROM (SELECT distinct A.*,T.PATIENTNAME,H.OFFICEBEDID,A1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                    office1 FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF
                                    WHERE A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=:INHOSID AND A1.EXECOFFICEID<>H.INHOSOFFICEID AND 
                                     A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO
                                    AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID
                                    AND A1.EXECTYPE='处置' AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) A2 
                                     UNION ALL
                                    SELECT B2.MEDORD,B2.DOSEUNIT DOSUNIT,B2.AMOUNT,B2.UNITPRICE,B2.PAYSUM,B2.PATIENTNAME
                                    ,B2.OFFICEBEDID,B2.INHOSID,B2.OFFICE,B2.OFFICE1,B2.EXECDATE
                                    FROM (SELECT distinct B.*,T.PATIENTNAME,H.OFFICEBEDID,B1.EXECDATE,O.OFFICE,TOF.OFFICE 
                                    office1 FROM C_TEMPATTMEDORD B,C_TEMPATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE TOF
                                    WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND B.INHOSID=:INHOSID AND B.EXECOFFICEID<>H.INHOSOFFICEID AND 
                                     B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO=B1.ATTACHNO
                                    AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID
                                    AND B1.EXECTYPE='处置' AND B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME) B2
                                    ) C ORDER BY C.INHOSID";

                    // Unlike every other fee query in this class, this one also adds attached
                    // temporary orders through UNION ALL. That half has no D_SUMMARY_INFO join, so
                    // its CHARGEITEM is a literal instead of a looked-up item, and its AMOUNT and
                    // UNITPRICE come from the order row B rather than the execution row. Its
                    // column order matches the first half so both halves line up in one table.
                    strFeeSql = @" SELECT DSI.CHARGEITEM,A.MEDORD,A.DOSEUNIT 	DOSUNIT,A1.AMOUNT,A1.UNITPRICE,A.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID, 	H.INHOSID,O.OFFICE,TOF.OFFICE 	OFFICE1,A1.DETAILACCOUNTID,A1.EXECDATE 	FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O,T_OFFICE 	TOF,D_SUMMARY_INFO DSI 	WHERE A.INHOSID=H.INHOSID AND DSI.ITEMID = A1.ITEMID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=:INHOSID AND A1.EXECOFFICEID<>  H.INHOSOFFICEID AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=A.EXECOFFICEID AND A1.EXECTYPE='处置' AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME  UNION ALL  SELECT ''  CHARGEITEM,B.MEDORD,B.DOSEUNIT 	DOSUNIT,B.AMOUNT,B.UNITPRICE,B.PAYSUM,T.PATIENTNAME,H.OFFICEBEDID, 	H.INHOSID,O.OFFICE,TOF.OFFICE 	OFFICE1,B1.DETAILACCOUNTID,B1.EXECDATE 	FROM C_TEMPATTMEDORD B,C_TEMPATTMEDORDEXEC B1,H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE 	O,T_OFFICE TOF 	WHERE B.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND B.INHOSID=:INHOSID AND B.EXECOFFICEID<> 	H.INHOSOFFICEID AND B.INHOSID=B1.INHOSID AND B.PARENTNO=B1.PARENTNO AND B.ATTACHNO=B1.ATTACHNO  AND O.OFFICEID=H.INHOSOFFICEID AND TOF.OFFICEID=B.EXECOFFICEID AND B1.EXECTYPE='处置' AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME ";
                }
                // Both branches use the same three placeholders, so these bindings are shared by
                // either SQL pair.
                QueryParameterCollection pc = new QueryParameterCollection(3);
                pc.Add(":INHOSID", inHosid);
                pc.Add(":STARTTIME", Convert.ToDateTime(startTime));
                pc.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // Results go into "sql" and "sql1", matching the long-term methods, so the same
                // reading code fits all three reports.
                data.ExecuteDataset(strPubSql, pc, ds, "sql");
                data.ExecuteDataset(strFeeSql, pc, ds, "sql1");
                return ds;
            }
            catch (Exception e)
            {
                // Any failure from parsing or either query leaves as LogonException, as in the
                // other two methods.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
