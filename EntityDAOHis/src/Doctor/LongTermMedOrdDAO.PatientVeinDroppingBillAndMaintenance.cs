/*
 * Runs SQL against the long-term and temporary medical-order tables for a patient. It builds
 * intravenous-drip (静滴) listings in four formats, clears a doctor's stop on a long-term order,
 * reads or updates single order lines, and lists patients per office. Each method builds command
 * text and a QueryParameterCollection, passes both to the shared data accessor `data`, and shapes
 * what comes back. An order line is identified by INHOSID, CURRENTINHOSMARK, PARENTNO and CHILDNO
 * together. Each catch block rethrows any failure, including the LogonExceptions thrown inside the
 * try, as a new LogonException that wraps the original.
 */
using System;
using System.Data;
using EntityData.His.Doctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Doctor
{
    public partial class LongTermMedOrdDAO:Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        ///查询所有的静滴项目(如果参数state传临时，则查临时的静滴,如果传长期，则查长期的,如果是"全部格式1"或"全部格式3"，则查长期和临时的)
        /// </summary>
        /// <returns>综合查询数据集</returns>
        public DataSet FindAllVeinDroppingBillFromMedOrdByInhosID(string inHosId, string state, string startTime, string endTime)
        {
            // The whole body sits in one try, so both a date-parse failure and a database error
            // reach the caller as a LogonException wrapping the original exception.
            try
            {
                #region  变量区
                //查询所有的长期静滴项目
                string cmdText = "";
                // Long-term branch: one row per execution record in C_LTMEDORDEXEC, joined back to
                // its order on INHOSID, PARENTNO and CHILDNO. Rows are limited to orders whose
                // usage type is 静滴, that have no stop doctor id and INVALIDMARK 0, and whose
                // execution ISCHARGE is neither 0 nor 2.
                if (state == "长期")
                {
                    // The window on EXECDATE is half-open: a record executed exactly at startTime
                    // is left out, and one executed exactly at endTime is kept. The GROUP BY over
                    // every selected column collapses identical rows. Sorting by bed, parent
                    // number, execution date and operate time keeps the children of one parent
                    // order together.
                    cmdText = " SELECT "
                        + " C_LONGTERMMEDORD.AMOUNT,"
                        + " C_LONGTERMMEDORD.OCCURDATE,"
                        + " H_INHOS_RECORD.AGE,"
                        + " H_INHOS_RECORD.AGEUNIT,"
                        + " C_LTMEDORDEXEC.EXECDATE,"
                        + " C_LTMEDORDEXEC.OPERATETIME,"
                        + " T_PATIENT_INFO.PATIENTNAME,"
                        + " H_INHOS_RECORD.OFFICEBEDID,"
                        + " H_INHOS_RECORD.INHOSID,"
                        + " C_LONGTERMMEDORD.PARENTNO, "
                        + " C_LONGTERMMEDORD.CHILDNO,"
                        + " C_LONGTERMMEDORD.MEDORD,"
                        + " C_LONGTERMMEDORD.DOSE,"
                        + " C_LONGTERMMEDORD.DOSEUNIT,"
                        + " C_MEDUSAGE.MEDUSAGE, "
                        + " C_PERFORMFREQ.PERFORMFREQ "
                        + " ,'长期' AS TYPE "
                        + " ,T_PATIENT_INFO.SEX "
                        + " ,T_OFFICE.OFFICE as INHOSOFFICE "
                        + " ,C_LONGTERMMEDORD.NOTE "
                        + " FROM C_LONGTERMMEDORD,C_LTMEDORDEXEC ,"
                        + " C_MEDUSAGE ,"
                        + " C_PERFORMFREQ,"
                        + " T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE "
                        + " WHERE C_LTMEDORDEXEC.ISCHARGE<>2 AND "
                        + " C_LTMEDORDEXEC.ISCHARGE<>0 AND C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
                        + "AND C_MEDUSAGE.TYPE='静滴'"
                        + " AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "
                        + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID "
                        + " AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND "
                        + " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK "
                        + " AND C_LONGTERMMEDORD.INHOSID=@INHOSID "
                        + "  AND (C_LONGTERMMEDORD.STOPDOCTORID IS NULL or C_LONGTERMMEDORD.STOPDOCTORID = '') AND "
                        + "C_LONGTERMMEDORD.INVALIDMARK = 0 "
                        + " AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO "
                        + " AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO and T_OFFICE.OFFICEID=H_INHOS_RECORD.INHOSOFFICEID "
                        + " AND (C_LTMEDORDEXEC.EXECDATE >@STARTTIME AND C_LTMEDORDEXEC.EXECDATE <= @ENDTIME) "
                        + "GROUP BY H_INHOS_RECORD.OFFICEBEDID,C_LONGTERMMEDORD.PARENTNO,C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.AMOUNT,C_LONGTERMMEDORD.OCCURDATE,"
                        + "H_INHOS_RECORD.AGE,"
                        + "H_INHOS_RECORD.AGEUNIT,"
                        + "C_LTMEDORDEXEC.EXECDATE,"
                        + "C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME,"
                        + "H_INHOS_RECORD.INHOSID, "
                        + " C_LONGTERMMEDORD.MEDORD,"
                        + " C_LONGTERMMEDORD.DOSE,"
                        + " C_LONGTERMMEDORD.DOSEUNIT,"
                        + " C_MEDUSAGE.MEDUSAGE, "
                        + " C_PERFORMFREQ.PERFORMFREQ  "
                        + " , "
                        + " TYPE "
                        + " ,T_PATIENT_INFO.SEX "
                        + ",T_OFFICE.OFFICE "
                        + " ,C_LONGTERMMEDORD.NOTE "
                        + " ORDER BY H_INHOS_RECORD.OFFICEBEDID,C_LONGTERMMEDORD.PARENTNO,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.OPERATETIME ";

                }
                // Temporary branch: same patient, usage-type and ISCHARGE filters, but orders come
                // from C_TEMPMEDORD. Rows with ISAPPLICATION = -1 are dropped, and there is no
                // stop-doctor or INVALIDMARK filter.
                if (state == "临时")//如果参数传临时，查临时的静滴
                {
                    // The date window is tested on C_TEMPMEDORDEXEC.EXECDATE, but no execution
                    // column is selected. DISTINCT plus GROUP BY therefore leave one row per order
                    // even when several of its executions fall in the window. The order's own
                    // LSTEXECDATE is what is shown and sorted on.
                    cmdText = " SELECT DISTINCT "
                        + " C_TEMPMEDORD.AMOUNT,"
                        + "C_TEMPMEDORD.OCCURDATE,"
                        + " H_INHOS_RECORD.AGE,"
                        + " H_INHOS_RECORD.AGEUNIT,"
                        + " T_PATIENT_INFO.PATIENTNAME,"
                        + " H_INHOS_RECORD.OFFICEBEDID,"
                        + " H_INHOS_RECORD.INHOSID,"
                        + " C_TEMPMEDORD.LSTEXECDATE,"
                        + " C_TEMPMEDORD.PARENTNO, "
                        + " C_TEMPMEDORD.CHILDNO,"
                        + " C_TEMPMEDORD.MEDORD,"
                        + " C_TEMPMEDORD.DOSE,"
                        + " C_TEMPMEDORD.DOSEUNIT,"
                        + " C_MEDUSAGE.MEDUSAGE, "
                        + " C_PERFORMFREQ.PERFORMFREQ  "
                        + " ,'临时' AS TYPE "
                        + " ,T_PATIENT_INFO.SEX "
                        + " ,T_OFFICE.OFFICE as INHOSOFFICE"
                        + " ,C_TEMPMEDORD.NOTE "
                        + " FROM C_TEMPMEDORD ,C_TEMPMEDORDEXEC,C_MEDUSAGE ,"
                        + " C_PERFORMFREQ,"
                        + " T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE "
                        + " WHERE C_TEMPMEDORDEXEC.ISCHARGE<>2 AND C_TEMPMEDORDEXEC.ISCHARGE<>0 AND C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID  "
                        + "AND C_MEDUSAGE.TYPE='静滴'"
                        + " AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "
                        + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID "
                        + " AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND "
                        + " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK "
                        + " AND C_TEMPMEDORD.INHOSID=@INHOSID "
                        + "  AND C_TEMPMEDORD.ISAPPLICATION<>-1 "
                        + " AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO=C_TEMPMEDORDEXEC.PARENTNO "
                        + " AND C_TEMPMEDORD.CHILDNO=C_TEMPMEDORDEXEC.CHILDNO and T_OFFICE.OFFICEID=H_INHOS_RECORD.INHOSOFFICEID "
                        + " AND (C_TEMPMEDORDEXEC.EXECDATE > @STARTTIME AND C_TEMPMEDORDEXEC.EXECDATE <= @ENDTIME) "
                        + "GROUP BY H_INHOS_RECORD.OFFICEBEDID,C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.CHILDNO,"
                        + "C_TEMPMEDORD.AMOUNT,"
                        + "C_TEMPMEDORD.OCCURDATE,"
                        + "H_INHOS_RECORD.AGE,"
                        + "H_INHOS_RECORD.AGEUNIT,"
                        + " T_PATIENT_INFO.PATIENTNAME,"
                        + "H_INHOS_RECORD.INHOSID,"
                        + " C_TEMPMEDORD.LSTEXECDATE, "
                        + " C_TEMPMEDORD.MEDORD,"
                        + " C_TEMPMEDORD.DOSE,"
                        + " C_TEMPMEDORD.DOSEUNIT,"
                        + " C_MEDUSAGE.MEDUSAGE, "
                        + " C_PERFORMFREQ.PERFORMFREQ  "
                        + " , "
                        + " TYPE "
                        + " ,T_PATIENT_INFO.SEX "
                        + ",T_OFFICE.OFFICE"
                        + " ,C_TEMPMEDORD.NOTE "
                        + " ORDER BY H_INHOS_RECORD.OFFICEBEDID,C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.LSTEXECDATE ";

                }
                // 全部格式1 stacks the long-term and temporary row shapes into one table with UNION
                // ALL. Both halves must keep the same column count and order, because UNION
                // matches columns by position. Unlike the single-type formats, NOTE is not
                // selected here.
                if (state == "全部格式1")
                {
                    // The temporary half has no execution date or operate time of its own, so it
                    // reuses LSTEXECDATE for both EXECDATE and OPERATETIME. DISTINCT over derived
                    // table A removes repeats produced by the union. The ORDER BY puts TYPE right
                    // after bed, so each bed's long-term and temporary rows form separate runs
                    // before parent number and times.
                    cmdText = " SELECT DISTINCT A.* FROM "
                        + " (  SELECT "
                        + " C_LONGTERMMEDORD.AMOUNT,"
                        + " C_LONGTERMMEDORD.OCCURDATE,"
                        + " H_INHOS_RECORD.AGE,"
                        + " H_INHOS_RECORD.AGEUNIT,"
                        + " C_LTMEDORDEXEC.EXECDATE,"
                        + " C_LTMEDORDEXEC.OPERATETIME,"
                        + " T_PATIENT_INFO.PATIENTNAME,"
                        + " H_INHOS_RECORD.OFFICEBEDID,"
                        + " H_INHOS_RECORD.INHOSID,"
                        + " C_LONGTERMMEDORD.PARENTNO, "
                        + " C_LONGTERMMEDORD.CHILDNO,"
                        + " C_LONGTERMMEDORD.MEDORD,"
                        + " C_LONGTERMMEDORD.DOSE,"
                        + " C_LONGTERMMEDORD.DOSEUNIT,"
                        + " C_MEDUSAGE.MEDUSAGE,"
                        + " t_office.office as INHOSOFFICE,"
                        + " C_PERFORMFREQ.PERFORMFREQ "
                        + " ,'长期' AS TYPE "
                        + " ,T_PATIENT_INFO.SEX "
                        + " FROM C_LONGTERMMEDORD ,C_MEDUSAGE,t_office ,"
                        + " C_PERFORMFREQ,"
                        + " T_PATIENT_INFO,H_INHOS_RECORD,C_LTMEDORDEXEC "
                        + " WHERE C_LTMEDORDEXEC.ISCHARGE<>2 AND "
                        + " C_LTMEDORDEXEC.ISCHARGE<>0 AND C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID  "
                        + "AND C_MEDUSAGE.TYPE='静滴'"
                        + " AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "
                        + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID "
                        + " AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND "
                        + " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK "
                        + " AND C_LONGTERMMEDORD.INHOSID=@INHOSID  AND "
                        + " ("
                        + "  C_LONGTERMMEDORD.STOPDOCTORID IS NULL or C_LONGTERMMEDORD.STOPDOCTORID = ''"
                        + " ) "
                        + "  AND C_LONGTERMMEDORD.INVALIDMARK = 0 AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO "
                        + " AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO and t_office.officeid=H_INHOS_RECORD.INHOSOFFICEID  "
                        + " AND (C_LTMEDORDEXEC.EXECDATE > @STARTTIME AND C_LTMEDORDEXEC.EXECDATE <= @ENDTIME) "
                        + " UNION ALL"
                        + " SELECT "
                        + " C_TEMPMEDORD.AMOUNT,"
                        + "C_TEMPMEDORD.OCCURDATE,"
                        + " H_INHOS_RECORD.AGE,"
                        + " H_INHOS_RECORD.AGEUNIT,"
                        + " C_TEMPMEDORD.LSTEXECDATE as EXECDATE,"
                        + " C_TEMPMEDORD.LSTEXECDATE AS OPERATETIME,"
                        + " T_PATIENT_INFO.PATIENTNAME,"
                        + " H_INHOS_RECORD.OFFICEBEDID,"
                        + " H_INHOS_RECORD.INHOSID,"
                        + " C_TEMPMEDORD.PARENTNO, "
                        + " C_TEMPMEDORD.CHILDNO,"
                        + " C_TEMPMEDORD.MEDORD,"
                        + " C_TEMPMEDORD.DOSE,"
                        + " C_TEMPMEDORD.DOSEUNIT,"
                        + " C_MEDUSAGE.MEDUSAGE,t_office.office as INHOSOFFICE, "
                        + " C_PERFORMFREQ.PERFORMFREQ "
                        + " ,'临时' AS TYPE "
                        + " ,T_PATIENT_INFO.SEX "
                        + " FROM C_TEMPMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,t_office,"
                        + " T_PATIENT_INFO,H_INHOS_RECORD,C_TEMPMEDORDEXEC "
                        + " WHERE C_TEMPMEDORDEXEC.ISCHARGE<>2 AND C_TEMPMEDORDEXEC.ISCHARGE<>0 AND C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴'"
                        + " AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "
                        + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID "
                        + " AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND "
                        + " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK "
                        + " AND C_TEMPMEDORD.INHOSID=@INHOSID and t_office.officeid=H_INHOS_RECORD.INHOSOFFICEID  "
                        + " AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO= C_TEMPMEDORDEXEC.PARENTNO "
                        + " AND C_TEMPMEDORD.CHILDNO= C_TEMPMEDORDEXEC.CHILDNO "
                        + " AND C_TEMPMEDORD.ISAPPLICATION<>-1 "
                        + " AND (C_TEMPMEDORDEXEC.EXECDATE > @STARTTIME AND C_TEMPMEDORDEXEC.EXECDATE <= @ENDTIME) "
                        + " ) A "
                        + " GROUP BY A.OFFICEBEDID,A.PARENTNO,A.CHILDNO,A.AMOUNT,A.OCCURDATE,A.AGE,A.AGEUNIT,A.EXECDATE,A.OPERATETIME,A.PATIENTNAME,A.INHOSID, "
                        + " A.MEDORD,A.DOSE,A.DOSEUNIT,A.MEDUSAGE,A.INHOSOFFICE ,"
                        + " A.PERFORMFREQ  , "
                        + " TYPE "
                        + " ,A.SEX "
                        + " ORDER BY A.OFFICEBEDID,A.TYPE,A.PARENTNO,A.EXECDATE,A.OPERATETIME ";
                }
                // 全部格式3 is a per-order-line summary rather than an execution list. It joins no
                // execution table, filters on the order's OCCURDATE instead of EXECDATE, and sums
                // TOTALAMOUNT over each group.
                if (state == "全部格式3")
                {
                    // The drug's TRADENAME and SPECS come from T_CODEX_DETAIL, matched on ITEMNO =
                    // LEECHDOMDETAILNO. TRADENAME is returned as MEDORD so the column name matches
                    // the other formats. The long-term half also requires H.INHOSSTATE = 0 and an
                    // unstopped, valid order; the temporary half only drops ISAPPLICATION = -1.
                    // The final ORDER BY covers the whole union, using the output names
                    // OFFICEBEDID and PARENTNO.
                    cmdText = " SELECT '长期' AS TYPE ,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, "
                        + " B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME AS MEDORD,T_CODEX_DETAIL.SPECS,B.DIAGNOSEID, "
                        + " E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO,"
                        + " B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, H.OFFICEBEDID ,D.PATIENTNAME,D.SEX,H.AGE,H.AGEUNIT "
                        + " FROM C_LONGTERMMEDORD B,C_MEDUSAGE E,C_PERFORMFREQ F,H_INHOS_RECORD H,T_CODEX_DETAIL,T_PATIENT_INFO D "
                        + " WHERE "
                        + " B.INHOSID=H.INHOSID AND B.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND E.USAGEID=B.USAGEID "
                        + " AND F.FREQID=B.FREQID AND B.DIAGNOSEID=D.DIAGNOSEID "
                        + " AND B.INHOSID=@INHOSID "
                        + " AND (B.OCCURDATE > :STARTTIME AND B.OCCURDATE <=:ENDTIME) "
                        + " AND E.TYPE='静滴' "
                        + "  AND H.INHOSSTATE=0 "
                        + " AND B.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO  AND B.INVALIDMARK = 0 AND (B.STOPDOCTORID IS NULL or B.STOPDOCTORID = '') "
                        + " GROUP BY B.INHOSID,B.CURRENTINHOSMARK,TYPE,B.PARENTNO,B.CHILDNO, "
                        + " B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,B.DIAGNOSEID, "
                        + " E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO,"
                        + " B.MEDORDTYPE,B.EXECOFFICEID,H.OFFICEBEDID,D.PATIENTNAME,D.SEX,H.AGE,H.AGEUNIT "
                        + " UNION ALL"
                        + " SELECT '临时' AS TYPE,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, "
                        + " B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME AS MEDORD,T_CODEX_DETAIL.SPECS,B.DIAGNOSEID, "
                        + " E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO,"
                        + " B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, H.OFFICEBEDID ,D.PATIENTNAME,D.SEX,H.AGE,H.AGEUNIT "
                        + " FROM C_TEMPMEDORD B,C_MEDUSAGE E,C_PERFORMFREQ F,T_CODEX_DETAIL,H_INHOS_RECORD H,T_PATIENT_INFO D "
                        + " WHERE "
                        + " E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID AND B.INHOSID=@INHOSID "
                        + " AND (B.OCCURDATE > :STARTTIME AND B.OCCURDATE <=:ENDTIME) "
                        + " AND E.TYPE='静滴' AND B.DIAGNOSEID=D.DIAGNOSEID "
                        + " AND B.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + " AND B.INHOSID = H.INHOSID AND B.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                        + " AND B.ISAPPLICATION<>-1 "
                        + " GROUP BY H.OFFICEBEDID,B.PARENTNO,TYPE,B.CHILDNO,B.INHOSID,B.CURRENTINHOSMARK,B.ISAPPLICATION, "
                        + " B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,B.DIAGNOSEID, "
                        + " E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO,"
                        + " B.MEDORDTYPE,B.EXECOFFICEID,D.PATIENTNAME,D.SEX,H.AGE,H.AGEUNIT "
                        + " ORDER BY OFFICEBEDID,PARENTNO ";
                }
                #endregion

                #region 主体
                // Only 长期 and 全部格式1 take the plain DataSet branch. 临时, 全部格式3 and any other state
                // value fill a VeinDroppingBillData under the table name VEINDROPPINGBILL; any
                // other value leaves cmdText as the empty string set above. Callers therefore
                // receive either the typed dataset or an untyped one, depending on state.
                if (state != "长期" && state != "全部格式1")
                {
                    // VeinDroppingBillData is returned directly where a DataSet is expected, so it
                    // is a DataSet type.
                    VeinDroppingBillData vein = new VeinDroppingBillData();
                    QueryParameterCollection parm = new QueryParameterCollection(3);
                    parm.Add(":INHOSID", inHosId);
                    // Convert.ToDateTime parses with the current culture. A null string yields
                    // DateTime.MinValue, and text it cannot parse throws FormatException, which
                    // the catch below turns into a LogonException.
                    parm.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    parm.Add(":ENDTIME", Convert.ToDateTime(endTime));
                    data.ExecuteDataset(cmdText, parm, vein, "VEINDROPPINGBILL");
                    return vein;
                }
                else
                {
                    // Same three parameters as the typed branch; only the receiving dataset
                    // differs, and no table name is passed.
                    DataSet ds = new DataSet();
                    QueryParameterCollection parm = new QueryParameterCollection(3);
                    parm.Add(":INHOSID", inHosId);
                    parm.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    parm.Add(":ENDTIME", Convert.ToDateTime(endTime));
                    data.ExecuteDataset(cmdText, parm, ds);
                    return ds;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The original message is copied into the wrapper, and the original exception is
                // kept as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 撤销医生的长期医嘱停止信息
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentInhosMark">当前住院标识</param>
        /// <param name="parentNo">父项序号</param>
        /// <param name="childNo">子项序号</param>
        public void stopActive(string inhosID, int currentInhosMark, int parentNo, int childNo)
        {
            // Clearing STOPDOCTORID puts the order back into the long-term 静滴 queries above and
            // into GetNonExecPatient, since both require STOPDOCTORID to be null or empty.
            try
            {
                #region 变量区
                //更新医生医嘱信息
                string cmdText = "";
                // STOPNURSEID and STOPDATE are cleared together with STOPDOCTORID, so the row also
                // stops matching FindNoStopAllPatient, which looks for a doctor stop without a
                // nurse stop.
                cmdText = "UPDATE C_LONGTERMMEDORD SET STOPDOCTORID = null ,STOPNURSEID = null ,STOPDATE = null "
                    + " WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
                // All four key parts are bound, so the update touches only one parent/child line
                // of one stay.
                QueryParameterCollection parm = new QueryParameterCollection(4);
                parm.Add(":INHOSID", inhosID);
                parm.Add(":CURRENTINHOSMARK", currentInhosMark);
                parm.Add(":PARENTNO", parentNo);
                parm.Add(":CHILDNO", childNo);
                #endregion

                #region 主体
                // ExecuteNonQuery returns the affected row count, and zero means nothing matched
                // the four-part key. The LogonException thrown here is caught by the catch below
                // and wrapped again with the same message.
                int iValue = data.ExecuteNonQuery(cmdText, parm);
                if (iValue <= 0)
                {
                    throw new LogonException("没有找到住院号是[" + inhosID + "],主医嘱号是[" + parentNo + "],子医嘱号是[" + childNo + "]的病人医嘱信息");
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询医嘱开始时间
        /// </summary>
        /// <param name="inHosID">住院流水号</param>
        /// <param name="currentMark">当前住院标识</param>
        /// <param name="parentNO">父项序号</param>
        public DateTime FindStartTime(string inHosID, int currentMark, int parentNO)
        {
            try
            {
                #region 变量区
                // Only child 1 of the parent is read, so its STARTTIME stands for the whole parent
                // order.
                string cmdText = "SELECT * FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK " +
                    "AND PARENTNO=:PARENTNO AND CHILDNO=1";
                DataSet ds = new DataSet();
                QueryParameterCollection parm = new QueryParameterCollection(3);
                parm.Add(":INHOSID", inHosID);
                parm.Add(":CURRENTINHOSMARK", currentMark);
                parm.Add(":PARENTNO", parentNO);
                #endregion

                #region 主体
                // The new DataSet receives a single table named C_LONGTERMMEDORD, which is then
                // read as Tables[0].
                data.ExecuteDataset(cmdText, parm, ds, "C_LONGTERMMEDORD");
                // The current time is returned in three cases: no matching row, a null STARTTIME
                // (DBNull.ToString() gives an empty string), or an empty STARTTIME. A caller gets
                // the same type of value whether or not a start time is stored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["STARTTIME"].ToString() == "")
                    {
                        return DateTime.Now;
                    }
                    else
                        return Convert.ToDateTime(ds.Tables[0].Rows[0]["STARTTIME"]);
                }
                return DateTime.Now;
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新相应路径医嘱每日总量
        /// </summary>
        public void updateDayAmount(string inHosID, int currentMark, int parentNO, int childNO, int dayAmount)
        {
            try
            {
                #region 变量区
                // Writes DAYAMOUNT on exactly the order line named by all four key parts.
                string cmdText = " update C_LONGTERMMEDORD set DAYAMOUNT=:DAYAMOUNT WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK "
                    + "AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
                QueryParameterCollection parm = new QueryParameterCollection(3);
                parm.Add(":INHOSID", inHosID);
                parm.Add(":CURRENTINHOSMARK", currentMark);
                parm.Add(":PARENTNO", parentNO);
                parm.Add(":CHILDNO", childNO);
                parm.Add(":DAYAMOUNT", dayAmount);
                #endregion

                #region 主体
                int intvalue = data.ExecuteNonQuery(cmdText, parm);
                // Zero rows means the key matched nothing; this message is then rewrapped by the
                // catch. More than one matched row is not treated as an error.
                if (intvalue == 0)
                {
                    throw new LogonException("更新没有成功");
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取最大子醫嘱序号
        /// </summary>
        public int GetMaxChildNO(string inHosID, int currentMark, int parentNO)
        {
            try
            {
                #region 变量区
                int Value = 0;
                // MAX runs over every child of the parent, whatever its INVALIDMARK or stop
                // fields, so invalidated children still count. Example: children 1, 2 and 5 give
                // 5.
                string cmdText = " SELECT MAX(CHILDNO) FROM C_LONGTERMMEDORD "
                              + " WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO";

                QueryParameterCollection parm = new QueryParameterCollection(3);
                parm.Add(":INHOSID", inHosID);
                parm.Add(":CURRENTINHOSMARK", currentMark);
                parm.Add(":PARENTNO", parentNO);
                #endregion

                #region 主体
                // With no children, MAX yields SQL NULL. Convert.ToInt32 turns a null reference
                // into 0 but throws InvalidCastException on DBNull.Value, so the result for a
                // parent without children depends on what ExecuteScalar returns for NULL.
                Value = Convert.ToInt32(data.ExecuteScalar(cmdText, parm));

                return Value;
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据医嘱号得到类型
        /// </summary>
        public string GetMedordtype(string InHosID, int CurrentInHosMark, int ParentNo, int ChildNo)
        {
            try
            {
                #region 变量区
                string cmdTxt;
                DataSet ds = new DataSet();
                // Reads MEDORDTYPE of one order line by its four-part key.
                cmdTxt = "SELECT Medordtype FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO "
                    + " AND CHILDNO=:CHILDNO";
                QueryParameterCollection parm = new QueryParameterCollection(3);
                parm.Add(":INHOSID", InHosID);
                parm.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                parm.Add(":PARENTNO", ParentNo);
                parm.Add(":CHILDNO", ChildNo);
                #endregion

                #region 主体
                // A NULL column value read as DBNull gives an empty string here. If ExecuteScalar
                // returns null because no row matched, ToString throws, and the catch reports it
                // with the 长医嘱类型为空 prefix added to the original message.
                string ordertype = data.ExecuteScalar(cmdTxt, parm).ToString();
                return ordertype;
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException("长医嘱类型为空" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 医生已停止但护士未确认停止的长期医嘱病人
        /// </summary>
        public DataSet FindNoStopAllPatient(string OfficeID, int isAffirm)
        {
            try
            {
                #region 变量区
                string cmdText;
                DataSet ds = new DataSet();
                // Returns each INHOSID in the office that has at least one long-term order with a
                // stop doctor id greater than the empty string and no nurse stop id, filtered by
                // the given ISAFFIRM. DISTINCT lists each INHOSID once however many such orders it
                // has. The join to H_INHOS_RECORD is on INHOSID alone, so the office test applies
                // to any matching inpatient record.
                cmdText = " SELECT DISTINCT( C_LONGTERMMEDORD.INHOSID) " + " FROM C_LONGTERMMEDORD,H_INHOS_RECORD "
                        + " WHERE C_LONGTERMMEDORD.INHOSID = H_INHOS_RECORD.INHOSID "
                        + " AND STOPDOCTORID >'' AND (STOPNURSEID IS NULL OR STOPNURSEID='') "
                        + " AND H_INHOS_RECORD.INHOSOFFICEID =:OFFICEID "
                        + " AND ISAFFIRM=:ISAFFIRM ";

                QueryParameterCollection parm = new QueryParameterCollection(2);
                parm.Add(":OFFICEID", OfficeID);
                parm.Add(":ISAFFIRM", isAffirm);
                #endregion

                #region 主体
                // The result is a single INHOSID column in an untyped DataSet whose table name is
                // chosen by ExecuteDataset.
                data.ExecuteDataset(cmdText, parm, ds);
                return ds;
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有执行日期为空的病人
        /// </summary>
        public DataSet GetNonExecPatient(string OfficeID, int isAffirm)
        {
            try
            {
                #region 变量区
                string cmdText;
                DataSet ds = new DataSet();
                // Same shape as FindNoStopAllPatient, but for orders with LSTEXECDATE null that
                // have no doctor stop and INVALIDMARK 0. An order whose stop is cleared by
                // stopActive can appear here again if it has never been executed.
                cmdText = " SELECT DISTINCT( C_LONGTERMMEDORD.INHOSID)" + " FROM C_LONGTERMMEDORD,H_INHOS_RECORD "
                        + " WHERE C_LONGTERMMEDORD.INHOSID = H_INHOS_RECORD.INHOSID "
                        + " AND LSTEXECDATE is null "
                        + " AND H_INHOS_RECORD.INHOSOFFICEID =:OFFICEID "
                        + " AND (STOPDOCTORID IS NULL or STOPDOCTORID = '') AND INVALIDMARK=0 "
                        + "AND ISAFFIRM=:ISAFFIRM";

                QueryParameterCollection parm = new QueryParameterCollection(2);
                parm.Add(":OFFICEID", OfficeID);
                parm.Add(":ISAFFIRM", isAffirm);
                #endregion

                #region 主体
                // One INHOSID per patient; an empty table means no such patient in the office for
                // that ISAFFIRM value.
                data.ExecuteDataset(cmdText, parm, ds);
                return ds;
                #endregion
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
