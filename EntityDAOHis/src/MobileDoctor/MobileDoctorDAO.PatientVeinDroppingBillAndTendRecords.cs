/*
 * Reads medication orders, their executions, nursing detail and record rows, critical-condition
 * orders and skin-test results for an inpatient, and adds, changes and deletes M_TEND_ASSISTANT
 * rows, as part of MobileDoctorDAO. Each method builds one SQL text with named placeholders and
 * fills a QueryParameterCollection. It runs the SQL through data and returns either a DataSet or
 * the count from data.ExecuteNonQuery. The methods share no state besides data and need no call
 * order. Each one catches any exception and rethrows it as a LogonException that carries the
 * original message and keeps the original exception as its inner exception.
 */
using System;
using System.Linq;
using Sylatro.Data;
using System.Data;
using System.Data.SqlClient;

namespace EntityDAO.His.MobileDoctor
{
    public partial class MobileDoctorDAO
    {
        /// <summary>
        /// 查询所有输液药品
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="state"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindAllVeinDroppingBillFromMedOrdByInhosIDV3(string inHosId,string state,string startTime,string endTime)
        {
            try
            {
                // strSql starts empty and at most one of the three texts below replaces it,
                // because the three state values exclude each other. A state other than '长期', '临时'
                // or '全部' leaves strSql as the empty string it started as.
                string strSql = "";
                // The '长期' text reads C_LONGTERMMEDORD orders of this INHOSID that have usage type
                // '静滴', no STOPDOCTORID and INVALIDMARK 0. No date filter applies, so every such
                // order is listed however old it is. Matching on both INHOSID and CURRENTINHOSMARK
                // keeps only orders whose mark equals the one on the H_INHOS_RECORD row.
                if (state == "长期")
                    strSql = "SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,"
                        + "C_LONGTERMMEDORD.PARENTNO, C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,"
                        + "C_LONGTERMMEDORD.doseunit,C_MEDUSAGE.MEDUSAGE, C_PERFORMFREQ.PERFORMFREQ,IRRRESULT "
                        + " FROM C_LONGTERMMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD "
                        + " where C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID and C_MEDUSAGE.type='静滴' and C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "
                        + " and T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID and "
                        + " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK "
                        + " AND C_LONGTERMMEDORD.INHOSID=:INHOSID "
                        + " AND C_LONGTERMMEDORD.STOPDOCTORID is null"
                        + " AND C_LONGTERMMEDORD.INVALIDMARK = 0 "

                        + " order by H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO,C_LONGTERMMEDORD.CHILDNO ";

                // The '临时' text reads C_TEMPMEDORD with the same usage and validity rules, but it
                // has no stop-doctor condition. It keeps only orders whose OCCURDATE lies between
                // :STARTTIME and :ENDTIME, and BETWEEN includes both ends.
                if (state == "临时")
                    strSql = "SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,"
                        + "C_TEMPMEDORD.PARENTNO, C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,"
                        + "C_TEMPMEDORD.DOSEUNIT,C_MEDUSAGE.MEDUSAGE, C_PERFORMFREQ.PERFORMFREQ,IRRRESULT "
                        + " FROM C_TEMPMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD "
                        + " where C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID and C_MEDUSAGE.type='静滴' and C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "
                        + " and T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID and "
                        + " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK "
                        + " AND C_TEMPMEDORD.INHOSID=:INHOSID "
                        + " AND C_TEMPMEDORD.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME "
                        + " and C_TEMPMEDORD.INVALIDMARK = 0 "

                        + " order by H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.CHILDNO ";

                // The '全部' text joins both sets with UNION ALL and inserts a literal type column
                // ('长期' or '临时') before IRRRESULT. Its rows therefore have one column more than
                // the single-state results, and callers that read columns by position must allow
                // for this. Sorting by A.type after bed and INHOSID groups each patient's orders
                // by kind before they are ordered by parent and child number.
                if (state == "全部")
                    strSql =
                     " select A.* from  ( "
                     + " SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,"
                     + "C_LONGTERMMEDORD.PARENTNO, C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,"
                     + "C_LONGTERMMEDORD.doseunit,C_MEDUSAGE.MEDUSAGE, C_PERFORMFREQ.PERFORMFREQ ,'长期' as type,IRRRESULT"
                     + " FROM C_LONGTERMMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD "
                     + " where C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID and C_MEDUSAGE.type='静滴' and C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "
                     + " and T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID and "
                     + " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LONGTERMMEDORD.INHOSID=:INHOSID "
                     + " AND  C_LONGTERMMEDORD.STOPDOCTORID is null "
                     + " AND C_LONGTERMMEDORD.INVALIDMARK = 0 "

                     + " union all" //临时医嘱
                     + " SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,"
                     + "C_TEMPMEDORD.PARENTNO, C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,"
                     + "C_TEMPMEDORD.doseunit,C_MEDUSAGE.MEDUSAGE, C_PERFORMFREQ.PERFORMFREQ ,'临时' as type,IRRRESULT"
                     + " FROM C_TEMPMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD "
                     + " where C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID and C_MEDUSAGE.type='静滴' and C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "
                     + " and T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID and "
                     + " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK "
                     + " AND C_TEMPMEDORD.INHOSID=:INHOSID "
                     + " AND C_TEMPMEDORD.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME "
                     + " and C_TEMPMEDORD.INVALIDMARK = 0 "
                     + " ) as A order by  A.OFFICEBEDID,A.INHOSID,A.type,A.PARENTNO,A.CHILDNO "; ;

                // A new DataSet is created on each call and handed to data.ExecuteDataset, and
                // that same instance is returned.
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(3);
                queryParam.Add(":INHOSID", inHosId); 
                // Both date strings are converted for every state, including '长期', whose text has
                // no date placeholders. An unparseable startTime or endTime therefore throws
                // FormatException, which ends in the catch below. Convert.ToDateTime turns a null
                // string into DateTime.MinValue.
                queryParam.Add(":STARTTIME", Convert.ToDateTime(startTime));
                queryParam.Add(":ENDTIME", Convert.ToDateTime(endTime));
                // The '全部' text uses :INHOSID in both halves, while :STARTTIME and :ENDTIME appear
                // only in the temporary-order half.
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                // Any failure, whether from date parsing or from the query, is rethrown as
                // LogonException. The original message and the original exception go with it as
                // the inner exception, so callers receive this one exception type.
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 获取34项
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="CURRENTINHOSMARK"></param>
        /// <param name="TENDDATE"></param>
        /// <returns></returns>
        public DataSet GetCTENDDETAIL(string INHOSID, int CURRENTINHOSMARK, DateTime TENDDATE)
        {
            try
            {
                // DATE(TENDDATE) strips the stored time of day before the comparison, so detail
                // rows written at any hour of a day compare equal to that day. CURRENTINHOSMARK
                // narrows the rows to one stay of the patient.
                string strSql = " SELECT * FROM C_TENDDETAIL " +
                                " WHERE INHOSID=:INHOSID " +
                                " AND CURRENTINHOSMARK=:CURRENTINHOSMARK " +
                                " AND DATE(TENDDATE)=:TENDDATE ";
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(3);              
                queryParam.Add(":INHOSID", INHOSID);
                queryParam.Add(":CURRENTINHOSMARK", CURRENTINHOSMARK);       
                queryParam.Add(":TENDDATE", TENDDATE);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 获取34项
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="CURRENTINHOSMARK"></param>
        /// <returns></returns>
        public DataSet GetCTENDDETAIL(string INHOSID, int CURRENTINHOSMARK)
        {
            try
            {
                // Uses the same table and filters as the overload above, minus the date condition,
                // so it returns every C_TENDDETAIL row for this INHOSID and CURRENTINHOSMARK.
                string strSql = " SELECT * FROM C_TENDDETAIL " +
                                " WHERE INHOSID=:INHOSID " +
                                " AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(3);
                queryParam.Add(":INHOSID", INHOSID);
                queryParam.Add(":CURRENTINHOSMARK", CURRENTINHOSMARK);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 获取入量
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="EXECDATE"></param>
        /// <returns></returns>
        public DataSet GetRuLiang(string INHOSID, DateTime EXECDATE)
        {
            try
            {
                // Collects executions of long-term and temporary orders whose usage type is '静滴',
                // '注射' or '口服'. Each execution is matched to its order by INHOSID, PARENTNO and
                // CHILDNO, and must have ISCHARGE neither 2 nor 0 while the order has INVALIDMARK
                // 0. Stopped long-term orders are not excluded here, so their past executions
                // still appear. A long-term execution needs EXECDATE strictly after :STAEXECDATE,
                // while a temporary one also accepts EXECDATE equal to it. Both must lie before
                // :ENDSTAEXECDATE.
                string strSql = " SELECT A.* FROM  (  SELECT '长期' AS ORDER_TYPE,C_LTMEDORDEXEC.DETAILACCOUNTID,C_LTMEDORDEXEC.EXECDATE,"
                                + "C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO, "
                                + " C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.DOSEUNIT,C_LONGTERMMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE, "
                                + " C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'长期' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_LTMEDORDEXEC.EXECTIMES "
                                + " FROM C_LONGTERMMEDORD ,C_MEDUSAGE , "
                                + " C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD,C_LTMEDORDEXEC "
                                + " WHERE C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
                                + " AND C_MEDUSAGE.TYPE IN ('静滴','注射','口服') "
                                + " AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "
                                + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND "
                                + " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LONGTERMMEDORD.INHOSID=:INHOSID "
                                + " AND C_LONGTERMMEDORD.INVALIDMARK = 0 "
                                + " AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO "
                                + " AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO AND C_LTMEDORDEXEC.ISCHARGE<>2 AND C_LTMEDORDEXEC.ISCHARGE<>0 "
                                + " AND (C_LTMEDORDEXEC.EXECDATE > :STAEXECDATE AND C_LTMEDORDEXEC.EXECDATE < :ENDSTAEXECDATE)" 
                                + " UNION ALL "

                                + " SELECT '临时' AS ORDER_TYPE,C_TEMPMEDORDEXEC.DETAILACCOUNTID,C_TEMPMEDORDEXEC.EXECDATE,"
                                + " CURRENT TIMESTAMP AS OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO, "
                                + " C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,C_TEMPMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE, "
                                + " C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'临时' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_TEMPMEDORDEXEC.EXECTIMES "
                                + " FROM C_TEMPMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,"
                                + " T_PATIENT_INFO,H_INHOS_RECORD,C_TEMPMEDORDEXEC "
                                + " WHERE C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE IN ('静滴','注射','口服')"
                                + " AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "
                                + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND "
                                + " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK "
                                + " AND C_TEMPMEDORD.INHOSID=:INHOSID "
                                + " AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO= C_TEMPMEDORDEXEC.PARENTNO "
                                + " AND C_TEMPMEDORD.CHILDNO= C_TEMPMEDORDEXEC.CHILDNO AND C_TEMPMEDORDEXEC.ISCHARGE<>2 AND C_TEMPMEDORDEXEC.ISCHARGE<>0"
                                 + " AND (C_TEMPMEDORDEXEC.EXECDATE >=:STAEXECDATE AND C_TEMPMEDORDEXEC.EXECDATE < :ENDSTAEXECDATE ) "
                                + " ) A "
                                + " ORDER BY A.OFFICEBEDID,A.PARENTNO,A.EXECDATE,A.OPERATETIME,A.CHILDNO ";
                // Temporary rows have no stored operate time in this query and take the database's
                // CURRENT TIMESTAMP as OPERATETIME. Their OPERATETIME sort key is therefore the
                // moment the query runs.
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(3);
                queryParam.Add(":INHOSID", INHOSID);
                queryParam.Add(":STAEXECDATE", EXECDATE);
                // The window is one day long, starting at the passed instant. An EXECDATE of 08:00
                // gives 08:00 to 08:00 the next day, and a midnight value covers exactly that
                // calendar day. Both bounds keep their time part.
                queryParam.Add(":ENDSTAEXECDATE", EXECDATE.AddDays(1));
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 获取入量
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="STAEXECDATE"></param>
        /// <param name="ENDEXECDATE"></param>
        /// <returns></returns>
        public DataSet GetRuLiang(string INHOSID, DateTime STAEXECDATE, DateTime ENDEXECDATE)
        {
            try
            {
                // This is the same text as the one-day overload; only the window bounds come from
                // the caller instead of being derived from one date.
                string strSql = " SELECT A.* FROM  (  SELECT '长期' AS ORDER_TYPE,C_LTMEDORDEXEC.DETAILACCOUNTID,C_LTMEDORDEXEC.EXECDATE,"
                                + "C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO, "
                                + " C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.DOSEUNIT,C_LONGTERMMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE, "
                                + " C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'长期' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_LTMEDORDEXEC.EXECTIMES "
                                + " FROM C_LONGTERMMEDORD ,C_MEDUSAGE , "
                                + " C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD,C_LTMEDORDEXEC "
                                + " WHERE C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
                                + " AND C_MEDUSAGE.TYPE IN ('静滴','注射','口服') "
                                + " AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "
                                + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND "
                                + " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LONGTERMMEDORD.INHOSID=:INHOSID "
                                + " AND C_LONGTERMMEDORD.INVALIDMARK = 0 "
                                + " AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO "
                                + " AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO AND C_LTMEDORDEXEC.ISCHARGE<>2 AND C_LTMEDORDEXEC.ISCHARGE<>0 "
                                + " AND (C_LTMEDORDEXEC.EXECDATE > :STAEXECDATE AND C_LTMEDORDEXEC.EXECDATE < :ENDSTAEXECDATE)" 
                                + " UNION ALL "

                                + " SELECT '临时' AS ORDER_TYPE,C_TEMPMEDORDEXEC.DETAILACCOUNTID,C_TEMPMEDORDEXEC.EXECDATE,"
                                + " CURRENT TIMESTAMP AS OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO, "
                                + " C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,C_TEMPMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE, "
                                + " C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'临时' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_TEMPMEDORDEXEC.EXECTIMES "
                                + " FROM C_TEMPMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,"
                                + " T_PATIENT_INFO,H_INHOS_RECORD,C_TEMPMEDORDEXEC "
                                + " WHERE C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE IN ('静滴','注射','口服')"
                                + " AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "
                                + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND "
                                + " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK "
                                + " AND C_TEMPMEDORD.INHOSID=:INHOSID "
                                + " AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO= C_TEMPMEDORDEXEC.PARENTNO "
                                + " AND C_TEMPMEDORD.CHILDNO= C_TEMPMEDORDEXEC.CHILDNO AND C_TEMPMEDORDEXEC.ISCHARGE<>2 AND C_TEMPMEDORDEXEC.ISCHARGE<>0"
                                 + " AND (C_TEMPMEDORDEXEC.EXECDATE >=:STAEXECDATE AND C_TEMPMEDORDEXEC.EXECDATE < :ENDSTAEXECDATE ) "
                                + " ) A "
                                + " ORDER BY A.OFFICEBEDID,A.PARENTNO,A.EXECDATE,A.OPERATETIME,A.CHILDNO ";
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(3);
                queryParam.Add(":INHOSID", INHOSID);
                queryParam.Add(":STAEXECDATE", STAEXECDATE);
                // ENDEXECDATE is bound to the placeholder :ENDSTAEXECDATE and is exclusive in both
                // halves. When the start and end are equal, or the start is later than the end, no
                // row can satisfy both bounds and the result is empty.
                queryParam.Add(":ENDSTAEXECDATE", ENDEXECDATE);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 根据住院号或原住院科室号获取信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="INHOSTIMES"></param>
        /// <param name="iszy"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="tendType"></param>
        /// <returns></returns>
        public DataSet GetTendRecord(string inHosID, int INHOSTIMES, bool iszy, DateTime startTime, DateTime endTime, int tendType)
        {
            try
            {
                string strSql = string.Empty;
                DataSet da = new DataSet();
                // iszy selects where admission data comes from. True joins H_INHOS_RECORD; false
                // joins H_LEAVEHOS_RECORD and also drops rows whose MARK is '删除住院'. Both texts
                // link M_TEND_RECORD to the admission by INHOSID and INHOSTIMES =
                // CURRENTINHOSMARK, so the INHOSTIMES argument picks one stay of the patient.
                if (iszy)
                {
                    // The LEFT JOINs keep nursing records that have no matching operator, or whose
                    // admission diagnosis has no sickness code. OPERATORNAME or SICKNESSNAME is
                    // then null. TENDDAY must fall in the half-open range from startTime up to but
                    // not including endTime, so midnight to the next midnight covers exactly one
                    // day. The results are sorted by TENDDAY.
                    strSql = " SELECT C.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE" +
                             " FROM M_TEND_RECORD C LEFT JOIN T_OPERATOR O ON C.OPERATORID = O.OPERATORID " +
                             " ,H_INHOS_RECORD H LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID " +
                             " ,T_PATIENT_INFO TP,T_OFFICE TF " +
                             " WHERE C.INHOSID = H.INHOSID AND C.INHOSTIMES = H.CURRENTINHOSMARK " +
                             " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID " +
                             " AND DELOPERATORID IS NULL AND C.INHOSID =:INHOSID " +
                             " AND TENDTYPE=:TENDTYPE " +
                             " AND C.TENDDAY>=:STARTTIME AND C.TENDDAY<:ENDTIME AND C.INHOSTIMES=:INHOSTIMES ORDER BY C.TENDDAY ";
                }
                else
                {
                    strSql = " SELECT C.*,TF.OFFICETYPE,H.OFFICEBEDID,H.ENTEROFFICEDATE,H.AGE,H.AGEUNIT,TP.PATIENTNAME,TP.SEX,S.SICKNESSNAME,O.OPERATORNAME,TF.OFFICE" +
                            " FROM M_TEND_RECORD C LEFT JOIN T_OPERATOR O ON C.OPERATORID = O.OPERATORID " +
                            " ,H_LEAVEHOS_RECORD H LEFT JOIN S_SICKNESSCODE S ON H.ENTERHOSDIAGNOSEID = S.SICKNESSID " +
                            " ,T_PATIENT_INFO TP,T_OFFICE TF " +
                            " WHERE C.INHOSID = H.INHOSID AND C.INHOSTIMES = H.CURRENTINHOSMARK " +
                            " AND H.DIAGNOSEID = TP.DIAGNOSEID AND H.INHOSOFFICEID = TF.OFFICEID " +
                            " AND C.DELOPERATORID IS NULL AND C.INHOSID =:INHOSID " +
                            " AND TENDTYPE=:TENDTYPE " +
                            " AND C.TENDDAY>=:STARTTIME AND C.TENDDAY<:ENDTIME AND C.INHOSTIMES = :INHOSTIMES AND H.MARK <> '删除住院' ORDER BY C.TENDDAY ";
                }

                // Five parameters are added by name, and each placeholder appears once in either
                // text, so the same collection serves both branches.
                QueryParameterCollection queryParam = new QueryParameterCollection();
                queryParam.Add(":INHOSID", inHosID);
                queryParam.Add(":TENDTYPE", tendType);
                queryParam.Add(":STARTTIME", startTime);
                queryParam.Add(":ENDTIME", endTime);
                queryParam.Add(":INHOSTIMES", INHOSTIMES);

                // Unlike the other readers in this file, this method returns whatever
                // data.ExecuteDataset returns, rather than the local DataSet variable itself.
                return data.ExecuteDataset(strSql, queryParam, da);
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 体温单配置新增加过敏显示
        /// 获取IRRRESULT不为空的医嘱 
        /// </summary>
        /// <returns></returns>
        public DataSet GetTEMPIRRRESULT(string INHOSID)
        {
            try
            {
                // Joins temporary orders to their usage and to their execution rows. It keeps only
                // skin-test usage ('皮试'), valid orders, and IRRRESULT values that contain a '+'
                // character anywhere. An order with several execution rows appears once per
                // execution, an order with none is not returned, and SELECT * returns the columns
                // of all three tables.
                string strSql = " SELECT * FROM C_TEMPMEDORD,C_MEDUSAGE,C_TEMPMEDORDEXEC " +
                                " WHERE C_TEMPMEDORD.USAGEID=C_MEDUSAGE.USAGEID " +
                                " AND C_MEDUSAGE.MEDUSAGE='皮试' " +
                                " AND C_TEMPMEDORD.IRRRESULT LIKE '%+%' " +
                                " AND C_TEMPMEDORD.INVALIDMARK=0 " +
                                " AND C_TEMPMEDORDEXEC.INHOSID=C_TEMPMEDORD.INHOSID " +
                                " AND C_TEMPMEDORDEXEC.PARENTNO=C_TEMPMEDORD.PARENTNO " +
                                " AND C_TEMPMEDORDEXEC.CHILDNO=C_TEMPMEDORD.CHILDNO " +
                                " AND C_TEMPMEDORD.INHOSID=:INHOSID ";

                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(3);
                queryParam.Add(":INHOSID", INHOSID);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 生命体征
        /// 查询最新病危病重医嘱 
        /// </summary>
        /// <returns></returns>
        public DataSet GetMEDORDBK(string INHOSID)
        {
            try
            {
                // Picks the confirmed (ISAFFIRM=1), valid long-term order for '重症监护' or '病危' that
                // has no STOPNURSEID and the latest AFFIRMTIME. FETCH FIRST 1 ROWS ONLY limits the
                // result to zero or one row. Only INHOSID is filtered, so orders from any stay
                // under that number can match.
                string strSql = " SELECT A.MEDORD,A.AFFIRMTIME FROM C_LONGTERMMEDORD A " +
                                " WHERE A.INHOSID=:INHOSID " +
                                " AND A.ISAFFIRM=1 AND A.INVALIDMARK=0 AND STOPNURSEID IS NULL " +
                                " AND A.MEDORD IN ('重症监护','病危') " +
                                " ORDER BY A.AFFIRMTIME DESC FETCH FIRST 1 ROWS ONLY ";

                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(3);
                queryParam.Add(":INHOSID", INHOSID);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 生命体征
        /// 查询病危病重医嘱 
        /// </summary>
        /// <returns></returns>
        public DataSet GetMEDORDBKData(string INHOSID)
        {
            try
            {
                // Unlike GetMEDORDBK, this keeps stopped and invalidated orders and returns their
                // STOPDATE, STOPNURSEID, INVALIDTIME and INVALIDOPERATOR with each row. Rows come
                // oldest confirmation first, and like GetMEDORDBK there is no stay filter beyond
                // INHOSID.
                string strSql = " SELECT A.MEDORD,A.AFFIRMTIME,A.STOPDATE,A.STOPNURSEID,A.INVALIDTIME,A.INVALIDOPERATOR FROM C_LONGTERMMEDORD A " +
                                " WHERE A.INHOSID=:INHOSID " +
                                " AND A.ISAFFIRM=1 " +
                                " AND A.MEDORD IN ('重症监护','病危') " +
                                " ORDER BY A.AFFIRMTIME ";

                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(3);
                queryParam.Add(":INHOSID", INHOSID);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// 获取生命体征的签名信息
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="TENDDATE"></param>
        /// <returns></returns>
        public DataSet GetCTENDRECORDOPERATORID(string INHOSID, DateTime TENDDATE)
        {
            try
            {
                // TENDDATE is compared with plain equality rather than through DATE() as in
                // GetCTENDDETAIL, so any time part in the argument takes part in the match.
                string strSql = "select * from C_TENDRECORD where INHOSID=:INHOSID and TENDDATE=:TENDDATE ";
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(2);
                queryParam.Add(":INHOSID", INHOSID);
                queryParam.Add(":TENDDATE", TENDDATE);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// Returns every M_TEND_ASSISTANT row, with no filter and no ORDER BY, so row order is
        /// whatever the database yields. The parameter collection stays empty.
        /// </summary>
        public DataSet GetMTENDASSISTANT()
        {
            try
            {
                string strSql = "select * from M_TEND_ASSISTANT ";
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(2);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// Returns the M_TEND_ASSISTANT rows whose ID equals the argument.
        /// </summary>
        public DataSet GetMTENDASSISTANT(string ID)
        {
            try
            {
                string strSql = "select * from M_TEND_ASSISTANT where ID=@ID";
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(1);
                queryParam.Add("@ID", ID);
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }

        /// <summary>
        /// Inserts one M_TEND_ASSISTANT row and returns the count reported by data.ExecuteNonQuery.
        /// The caller does not supply the ID, and OPERATORDATE is stamped here rather than passed
        /// in.
        /// </summary>
        public int AddASSISTANT(string SPELLNO, string NAME, string CONTENT,
                                string OPERATORID)
        {
            try
            {
                string strSql =
                    " INSERT INTO M_TEND_ASSISTANT(ID,SPELLNO,NAME,CONTENT,OPERATORID,"
                    + "OPERATORDATE)  VALUES (@ID,@SPELLNO,@NAME,@CONTENT,@OPERATORID,@OPERATORDATE) ";
                
                QueryParameterCollection queryParam = new QueryParameterCollection();
                
         
                // GetMaxSerialNo receives the same data instance and the table name, and its
                // string result becomes the new row's ID. Only the affected-row count is returned,
                // so the caller does not learn the new ID from this method.
                string ID =Common.MaxSerialNo.GetMaxSerialNo(data, "M_TEND_ASSISTANT");
                queryParam.Add("@ID", ID);
                queryParam.Add("@SPELLNO", SPELLNO);
                queryParam.Add("@NAME", NAME);
                queryParam.Add("@CONTENT", CONTENT);
                queryParam.Add("@OPERATORID", OPERATORID);
                // DateTime.Now reads the local clock of the process running this code, not the
                // database clock behind the CURRENT TIMESTAMP used in GetRuLiang.
                queryParam.Add("@OPERATORDATE", DateTime.Now);

                return data.ExecuteNonQuery(strSql, queryParam);
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }

        }

        /// <summary>
        /// Deletes the M_TEND_ASSISTANT rows with the given ID and returns what
        /// data.ExecuteNonQuery reports.
        /// </summary>
        public int DeleteASSISTANT(string ID)
        {
            try
            {
                string strSql =
                    " delete from M_TEND_ASSISTANT " +
                    " where  ID=@ID";

                QueryParameterCollection queryParam = new QueryParameterCollection();
                queryParam.Add("@ID", ID);
               
 
                return data.ExecuteNonQuery(strSql, queryParam);
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }

        }

        /// <summary>
        /// Rewrites SPELLNO, NAME and CONTENT of the rows with this ID. OPERATORID and OPERATORDATE
        /// keep the values written by AddASSISTANT.
        /// </summary>
        public int UpdateASSISTANT(string ID,string SPELLNO, string NAME, string CONTENT)
        {
            try
            {
                string strSql =
                    " update M_TEND_ASSISTANT set SPELLNO=@SPELLNO,NAME=@NAME,CONTENT=@CONTENT" +
                    " where  ID=@ID";
                
                QueryParameterCollection queryParam = new QueryParameterCollection();
                queryParam.Add("@SPELLNO", SPELLNO);
                queryParam.Add("@NAME", NAME);
                queryParam.Add("@CONTENT", CONTENT);
                queryParam.Add("@ID", ID);


                return data.ExecuteNonQuery(strSql, queryParam);
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }

        }
        /// <summary>
        /// Returns the latest M_TEND_RECORD row with TENDTYPE 2, ISSUM '1' and no DELOPERATORID,
        /// for this INHOSID on the calendar day of time. FETCH FIRST 1 ROWS ONLY makes it at most
        /// one row. No INHOSTIMES filter applies, so a row from any stay under this INHOSID can
        /// match.
        /// </summary>
        public DataSet GetMTENDRECORDISSUM(string INHOSID,DateTime time)
        {
            try
            {
                string strSql = " SELECT * FROM M_TEND_RECORD " +
                                " WHERE INHOSID=@INHOSID AND TENDTYPE=2 AND ISSUM='1' " +
                                " AND DELOPERATORID IS NULL " +
                                " AND DATE(TENDTIME)=@TENDDATE ORDER BY  TENDTIME DESC FETCH FIRST 1 ROWS ONLY ";
 
                DataSet emptyDataSet = new DataSet();
                QueryParameterCollection queryParam = new QueryParameterCollection(2);
                queryParam.Add("@INHOSID", INHOSID);
                // The day is passed as yyyy-MM-dd text, so the time of day in time is dropped.
                // Times of 23:59 and 00:01 on the same day give the same string and the same match
                // against DATE(TENDTIME).
                queryParam.Add("@TENDDATE", time.ToString("yyyy-MM-dd"));
                data.ExecuteDataset(strSql, queryParam, emptyDataSet);
                return emptyDataSet;
            }
            catch (Exception ExceptionManager)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ExceptionManager.Message, ExceptionManager);
            }
        }
    }
}
