/*
 * Reads and marks ward records for a mobile doctor app: temperature-style tend records, inpatients
 * currently in an office, cancelled infusions, and order executions filtered or counted per
 * office. Each method builds its SQL text, binds values into a fresh QueryParameterCollection and
 * hands both to the class's shared data object, so the only state used across calls is that
 * object. Optional filters such as a single admission ID are appended to the SQL text, and their
 * parameter is added only when the filter is used. Date windows are half-open (start included, end
 * excluded). The detail overloads and the counting overloads of GetCzByOFFICEID and
 * GetKfByOFFICEID apply the same office, date and executor rules, so changes to one usually belong
 * in its pair.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
namespace EntityDAO.His.MobileDoctor
{
    /// <summary>
    /// 医生下班移动App数据访问
    /// </summary>
    public partial class MobileDoctorDAO
    {
        /// <summary>
        /// 获取体温统计数据
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="STATENDTIME"></param>
        /// <param name="ENDTENDTIME"></param>
        /// <returns></returns>
        public DataSet GetMTENDRECORDISSUM(string INHOSID, DateTime STATENDTIME, DateTime ENDTENDTIME)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Keeps only rows with TENDTYPE 2 whose ISSUM is null or anything other than '1'.
                // It also skips rows that DeleteMTENDRECORD has marked with a DELOPERATORID, and
                // limits TENDDAY to the range from STATENDTIME up to but not including
                // ENDTENDTIME.
                strSql = @"SELECT * FROM M_TEND_RECORD WHERE  TENDTYPE=2  AND (ISSUM IS NULL OR ISSUM<>'1')  AND DELOPERATORID IS NULL AND INHOSID=:INHOSID AND  TENDDAY>=:STATENDTIME AND  TENDDAY<:ENDTENDTIME ";
                qpc.Add("@INHOSID", INHOSID);
                qpc.Add("@STATENDTIME", STATENDTIME);
                qpc.Add("@ENDTENDTIME", ENDTENDTIME);
                return data.ExecuteDataset(strSql, qpc, tempDataSet);
            }
            catch (System.Exception e)
            {
                // Any exception, whether from building the query or from the database call,
                // reaches the caller as LogonException, with the original message and the original
                // exception kept as the inner exception; the other methods here wrap failures the
                // same way.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 删除体温记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="tendtime"></param>
        /// <param name="deloperatorid"></param>
        /// <returns></returns>
        public int DeleteMTENDRECORD(string inhosid, System.DateTime tendtime, string deloperatorid)
        {
            try
            {
                // Rows are not removed; they are stamped with who deleted them and when, which is
                // what makes GetMTENDRECORDISSUM leave them out. Every row with this admission ID
                // and exactly this TENDTIME is stamped, so duplicate rows are all marked together.
                string strSql = "UPDATE M_TEND_RECORD SET DELOPERATORID=@DELOPERATORID,DELOPERATORTIME=@DELOPERATORTIME  WHERE INHOSID=@INHOSID AND TENDTIME=@TENDTIME";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@DELOPERATORID", deloperatorid);
                // The deletion time is the local clock of the process at the moment of the call,
                // not a value supplied by the caller.
                qpc.Add("@DELOPERATORTIME", System.DateTime.Now);
                qpc.Add("@INHOSID", inhosid);
                qpc.Add("@TENDTIME", tendtime);
                // Returns the number of rows stamped, which is zero when nothing matches the
                // admission ID and time.
                return data.ExecuteNonQuery(strSql, qpc);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e); ;
            }
        }
        /// <summary>
        /// 根据科室获取当前在院病人
        /// </summary>
        /// <param name="OFFICEID"></param>
        /// <returns></returns>
        public DataSet GetINHOSRECORDTJByOFFICEID( string OFFICEID)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Returns admission ID, admission count and entry date for rows with INHOSSTATE 0
                // in the given office, skipping any admission ID that contains the letter G or D
                // anywhere.
                strSql = @" SELECT B.INHOSID,B.INHOSTIMES,B.ENTERHOSDATE FROM H_INHOS_RECORD B WHERE  B.INHOSOFFICEID=@OFFICEID  AND B.INHOSSTATE=0 AND B.INHOSID NOT LIKE '%G%' AND B.INHOSID NOT LIKE '%D%' ";
                qpc.Add("@OFFICEID", OFFICEID);
                return data.ExecuteDataset(strSql, qpc, tempDataSet);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取输液取消列表
        /// </summary>
        /// <param name="OFFICEID"></param>
        /// <param name="EXECDATE"></param>
        /// <param name="LONGTEMPTYPE"></param>
        /// <param name="INHOSID"></param>
        /// <returns></returns>
        public DataSet GetINFUSIONCANCEL(string OFFICEID,DateTime EXECDATE,int LONGTEMPTYPE,string INHOSID)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Cancellation rows from C_INFUSION_CANCEL are joined to their execution, order,
                // patient, operator, frequency and usage rows. The WHERE clause repeats the key
                // matches and also requires equal EXECTIMES and OPERATETIME on the execution row,
                // so a cancellation with no matching execution or order row is dropped despite the
                // LEFT JOINs. It selects only rows whose LONGTEMPTYPE is '长期'.
                string longTermSql = @" SELECT A.LONGTEMPTYPE AS ORDER_TYPE,A.PARENTNO,A.CHILDNO,B.OPERATETIME,B.DETAILACCOUNTID,B.EXECDATE,B.TRUEEXECOPERATORID,A.EXECTIMES,A.INHOSID,
  C.INHOSTIMES,C.OFFICEBEDID,D.PATIENTNAME,CL.MEDORD,
  G.MEDUSAGE,F.PERFORMFREQ,
  CL.DOSE,CL.DOSEUNIT,
  CL.MEDORDTYPE,
  E.OPERATORNAME,
  B.TRUEOPERATEDATE,A.CANCEIREASON FROM C_INFUSION_CANCEL A
  LEFT JOIN H_INHOS_RECORD C ON A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK
  LEFT JOIN C_LTMEDORDEXEC B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO
  LEFT JOIN C_LONGTERMMEDORD CL ON CL.INHOSID=A.INHOSID
  AND CL.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  AND A.PARENTNO=CL.PARENTNO AND A.CHILDNO=CL.CHILDNO
  LEFT JOIN T_PATIENT_INFO D ON C.DIAGNOSEID=D.DIAGNOSEID
  LEFT JOIN T_OPERATOR E ON B.OPERATORID=E.OPERATORID
  LEFT JOIN C_PERFORMFREQ F ON F.FREQID=CL.FREQID
  LEFT JOIN C_MEDUSAGE G ON G.USAGEID=CL.USAGEID
  
  WHERE
  CL.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  AND A.PARENTNO=CL.PARENTNO AND A.CHILDNO=CL.CHILDNO
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO
  AND A.EXECTIMES=B.EXECTIMES

  AND A.OPERATETIME=B.OPERATETIME

  AND C.INHOSOFFICEID=@OFFICEID
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.LONGTEMPTYPE='长期'  ";
                // Has the same column list and order as longTermSql so the two can be joined by
                // UNION ALL. It reads the C_TEMPMEDORDEXEC and C_TEMPMEDORD tables and outputs a
                // fixed text in place of OPERATETIME, does not match on OPERATETIME, and selects
                // LONGTEMPTYPE '临时'.
                string tempSql = @" SELECT A.LONGTEMPTYPE AS ORDER_TYPE,A.PARENTNO,A.CHILDNO,'1900-01-01-00.00.00' AS OPERATETIME ,B.DETAILACCOUNTID,B.EXECDATE,B.TRUEEXECOPERATORID,A.EXECTIMES,A.INHOSID,
  C.INHOSTIMES,C.OFFICEBEDID,D.PATIENTNAME,CL.MEDORD,
  G.MEDUSAGE,F.PERFORMFREQ,
  CL.DOSE,CL.DOSEUNIT,
  CL.MEDORDTYPE,
  E.OPERATORNAME,
  B.TRUEOPERATEDATE,A.CANCEIREASON FROM C_INFUSION_CANCEL A
  LEFT JOIN H_INHOS_RECORD C ON A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK
  LEFT JOIN C_TEMPMEDORDEXEC B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO
  LEFT JOIN C_TEMPMEDORD CL ON CL.INHOSID=A.INHOSID
  AND CL.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  AND A.PARENTNO=CL.PARENTNO AND A.CHILDNO=CL.CHILDNO
  LEFT JOIN T_PATIENT_INFO D ON C.DIAGNOSEID=D.DIAGNOSEID
  LEFT JOIN T_OPERATOR E ON B.OPERATORID=E.OPERATORID
  LEFT JOIN C_PERFORMFREQ F ON F.FREQID=CL.FREQID
  LEFT JOIN C_MEDUSAGE G ON G.USAGEID=CL.USAGEID
  
  WHERE
  CL.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  AND A.PARENTNO=CL.PARENTNO AND A.CHILDNO=CL.CHILDNO
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO
  AND A.EXECTIMES=B.EXECTIMES

  AND C.INHOSOFFICEID=@OFFICEID
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.LONGTEMPTYPE='临时'  ";
                qpc.Add("@OFFICEID", OFFICEID);
                // The date is formatted to day precision and parsed back, which strips the time of
                // day. For example, an EXECDATE at 14:30 on some day gives a start of 00:00 that
                // day and an end of 00:00 the next day, so the half-open window covers exactly
                // that one calendar day.
                qpc.Add("@STAEXECDATE", Convert.ToDateTime(EXECDATE.ToString("yyyy-MM-dd")));
                qpc.Add("@ENDEXECDATE", Convert.ToDateTime(EXECDATE.AddDays(1).ToString("yyyy-MM-dd")));
                // The admission filter is appended to both texts before one is chosen, so
                // whichever query runs carries it; the parameter is added once and serves both
                // halves of a UNION ALL. A null INHOSID is not equal to "", so null also takes
                // this branch.
                if (INHOSID != "")
                {
                    longTermSql += " AND A.INHOSID=@INHOSID ";
                    tempSql += " AND A.INHOSID=@INHOSID ";
                    qpc.Add("@INHOSID", INHOSID);
                }
                 // LONGTEMPTYPE 1 runs only longTermSql, 2 runs only tempSql, and 3 runs both
                 // combined.
                 if(LONGTEMPTYPE==1)
                {
                    strSql = longTermSql;
                }
                else if(LONGTEMPTYPE==2)
                {
                    // strSql is still empty at this point, so appending leaves it equal to
                    // tempSql.
                    strSql += tempSql;
                }
                else if(LONGTEMPTYPE==3)
                {
                    // UNION ALL keeps every row from both halves without removing duplicates. The
                    // halves use the same parameter names, so the single parameter collection
                    // binds both.
                    strSql = longTermSql + " UNION ALL " + tempSql;
                }
                return data.ExecuteDataset(strSql, qpc, tempDataSet);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据科室为操作单位统计
        /// </summary>
        /// <param name="OFFICEID"></param>
        /// <param name="type">1：已执行，2：未执行</param>
        /// <param name="INHOSID"></param>
        /// <param name="statime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetCzByOFFICEID(string OFFICEID, int type,string INHOSID,DateTime statime,DateTime endtime)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                string strSql = string.Empty;
                string strWhere = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                // type 1 keeps executions that have a TRUEEXECOPERATORID and type 2 keeps those
                // without one; any other value adds no executor condition, so both kinds are
                // returned.
                if (type == 1)
                {
                    strWhere = "  AND A.TRUEEXECOPERATORID IS  NOT NULL  ";
                }
                else if (type == 2)
                {
                    strWhere = "  AND A.TRUEEXECOPERATORID IS  NULL  ";
                }
                // The executor condition and the optional admission condition are placed in one
                // strWhere, which is pasted into all four branches of the query below, so every
                // branch is filtered the same way.
                if (INHOSID != "")
                {
                    strWhere+=" AND A.INHOSID=@INHOSID ";
                    qpc.Add("@INHOSID", INHOSID);
                }
                qpc.Add("@OFFICEID", OFFICEID);
                qpc.Add("@STAEXECDATE", statime);
                qpc.Add("@ENDEXECDATE", endtime);
                // Four branches are combined by UNION ALL: executions of C_LONGTERMMEDORD orders
                // and then of C_TEMPMEDORD orders, each tested once through C_GLOSSARY (which also
                // requires MEDORDTYPE '医嘱术语') and once through S_MEDORD_MAIN by MEDORDID. An
                // execution that passes both tests in its pair appears twice. The WHERE tests on
                // the joined tables B, C and G drop rows where those joins found no match. Each
                // execution row reports EXECTIMES as the constant '1', and the temporary branches
                // output a fixed OPERATETIME text.
                strSql = @" SELECT A.INHOSID,G.OFFICEBEDID,F.PATIENTNAME,A.PARENTNO,A.CHILDNO,A.OPERATETIME,'1' as EXECTIMES,B.MEDORDTYPE,B.MEDORD,E.PERFORMFREQ,B.DOSEUNIT AS UNIT,
  B.UNITPRICE,A.AMOUNT,A.MONEY,A.TRUEOPERATEDATE,A.TRUEEXECOPERATORID,T.OPERATORNAME
  FROM C_LTMEDORDEXEC A
  LEFT JOIN C_LONGTERMMEDORD B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO
  AND A.CHILDNO=B.CHILDNO
  LEFT JOIN C_GLOSSARY C ON B.ITEMNO=C.GLOSSARYID
  LEFT JOIN T_OPERATOR D ON A.OPERATORID=D.OPERATORID
  LEFT JOIN C_PERFORMFREQ E ON B.FREQID=E.FREQID
  LEFT JOIN T_PATIENT_INFO F ON F.DIAGNOSEID=A.DIAGNOSEID
  LEFT JOIN H_INHOS_RECORD G ON G.INHOSID=A.INHOSID AND G.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  LEFT JOIN T_OPERATOR T ON A.TRUEEXECOPERATORID=T.OPERATORID
  WHERE B.MEDORDTYPE='医嘱术语'
  AND C.ISMANAGEMENT='是'
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.INHOSID NOT LIKE '%G%' AND A.INHOSID NOT LIKE '%D%'
  AND A.INVALIDMARK=0
  AND G.INHOSOFFICEID=@OFFICEID " + strWhere + @"
  UNION ALL
  SELECT A.INHOSID,G.OFFICEBEDID,F.PATIENTNAME,A.PARENTNO,A.CHILDNO,A.OPERATETIME,'1' as EXECTIMES,B.MEDORDTYPE,B.MEDORD,E.PERFORMFREQ,B.DOSEUNIT AS UNIT,
  B.UNITPRICE,A.AMOUNT,A.MONEY,A.TRUEOPERATEDATE,A.TRUEEXECOPERATORID,T.OPERATORNAME
  FROM C_LTMEDORDEXEC A
  LEFT JOIN C_LONGTERMMEDORD B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO
  AND A.CHILDNO=B.CHILDNO

  LEFT JOIN S_MEDORD_MAIN C ON C.MEDORDID=A.MEDORDID
  LEFT JOIN C_PERFORMFREQ E ON B.FREQID=E.FREQID
  LEFT JOIN T_PATIENT_INFO F ON F.DIAGNOSEID=A.DIAGNOSEID
  LEFT JOIN H_INHOS_RECORD G ON G.INHOSID=A.INHOSID AND G.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  LEFT JOIN T_OPERATOR T ON A.TRUEEXECOPERATORID=T.OPERATORID
  WHERE C.ISMANAGEMENT='是'
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.INHOSID NOT LIKE '%G%' AND A.INHOSID NOT LIKE '%D%'
  AND A.INVALIDMARK=0
  AND G.INHOSOFFICEID=@OFFICEID " + strWhere + @"
  UNION ALL
  SELECT A.INHOSID,G.OFFICEBEDID,F.PATIENTNAME,A.PARENTNO,A.CHILDNO,'1900-01-01-00.00.00' AS OPERATETIME,'1' as EXECTIMES,B.MEDORDTYPE,B.MEDORD,E.PERFORMFREQ,B.DOSEUNIT AS UNIT,
  B.UNITPRICE,A.AMOUNT,A.MONEY,A.TRUEOPERATEDATE,A.TRUEEXECOPERATORID,T.OPERATORNAME
  FROM C_TEMPMEDORDEXEC A
  LEFT JOIN C_TEMPMEDORD B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO
  AND A.CHILDNO=B.CHILDNO
  LEFT JOIN C_GLOSSARY C ON B.ITEMNO=C.GLOSSARYID
  LEFT JOIN T_OPERATOR D ON A.OPERATORID=D.OPERATORID
  LEFT JOIN C_PERFORMFREQ E ON B.FREQID=E.FREQID
  LEFT JOIN T_PATIENT_INFO F ON F.DIAGNOSEID=A.DIAGNOSEID
  LEFT JOIN H_INHOS_RECORD G ON G.INHOSID=A.INHOSID AND G.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  LEFT JOIN T_OPERATOR T ON A.TRUEEXECOPERATORID=T.OPERATORID
  WHERE B.MEDORDTYPE='医嘱术语'
  AND C.ISMANAGEMENT='是'
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.INHOSID NOT LIKE '%G%' AND A.INHOSID NOT LIKE '%D%'
  AND A.INVALIDMARK=0
  AND G.INHOSOFFICEID=@OFFICEID " + strWhere + @"
  UNION ALL
  SELECT A.INHOSID,G.OFFICEBEDID,F.PATIENTNAME,A.PARENTNO,A.CHILDNO,'1900-01-01-00.00.00' AS OPERATETIME,'1' as EXECTIMES,B.MEDORDTYPE,B.MEDORD,E.PERFORMFREQ,B.DOSEUNIT AS UNIT,
  B.UNITPRICE,A.AMOUNT,A.MONEY,A.TRUEOPERATEDATE,A.TRUEEXECOPERATORID,T.OPERATORNAME
  FROM C_TEMPMEDORDEXEC A
  LEFT JOIN C_TEMPMEDORD B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO
  AND A.CHILDNO=B.CHILDNO

  LEFT JOIN S_MEDORD_MAIN C ON C.MEDORDID=A.MEDORDID
  LEFT JOIN C_PERFORMFREQ E ON B.FREQID=E.FREQID
  LEFT JOIN T_PATIENT_INFO F ON F.DIAGNOSEID=A.DIAGNOSEID
  LEFT JOIN H_INHOS_RECORD G ON G.INHOSID=A.INHOSID AND G.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  LEFT JOIN T_OPERATOR T ON A.TRUEEXECOPERATORID=T.OPERATORID
  WHERE 
  C.ISMANAGEMENT='是'
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.INHOSID NOT LIKE '%G%' AND A.INHOSID NOT LIKE '%D%'
  AND A.INVALIDMARK=0
  AND G.INHOSOFFICEID=@OFFICEID " + strWhere + "";
                return data.ExecuteDataset(strSql, qpc, tempDataSet);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据科室为操作单位统计
        /// </summary>
        /// <param name="OFFICEID"></param>
        /// <param name="type"></param>
        /// <param name="statime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetCzByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                string strSql = string.Empty;
                string strWhere1 = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@OFFICEID", OFFICEID);
                qpc.Add("@STAEXECDATE", statime);
                qpc.Add("@ENDEXECDATE", endtime);
                // Uses the same four branches and filters as the detail overload, fixed to
                // executed rows only, and counts rows per order type, order text, executor ID and
                // executor name. Grouping is done inside each branch, so one key can appear in
                // several result rows. For example, a key counted 2 in a long-term branch and 1 in
                // a temporary branch gives two rows with 2 and 1, not one row with 3.
                strSql = @" SELECT B.MEDORDTYPE,B.MEDORD,A.TRUEEXECOPERATORID,T.OPERATORNAME,count(*) as num
  FROM C_LTMEDORDEXEC A
  LEFT JOIN C_LONGTERMMEDORD B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO
  AND A.CHILDNO=B.CHILDNO
  LEFT JOIN C_GLOSSARY C ON B.ITEMNO=C.GLOSSARYID
  LEFT JOIN T_OPERATOR D ON A.OPERATORID=D.OPERATORID
  LEFT JOIN C_PERFORMFREQ E ON B.FREQID=E.FREQID
  LEFT JOIN T_PATIENT_INFO F ON F.DIAGNOSEID=A.DIAGNOSEID
  LEFT JOIN H_INHOS_RECORD G ON G.INHOSID=A.INHOSID AND G.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  LEFT JOIN T_OPERATOR T ON A.TRUEEXECOPERATORID=T.OPERATORID
  WHERE B.MEDORDTYPE='医嘱术语'
  AND C.ISMANAGEMENT='是'
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.INHOSID NOT LIKE '%G%' AND A.INHOSID NOT LIKE '%D%'
  AND A.INVALIDMARK=0
  AND G.INHOSOFFICEID=@OFFICEID AND A.TRUEEXECOPERATORID IS  NOT NULL  GROUP BY B.MEDORDTYPE,B.MEDORD,A.TRUEEXECOPERATORID,T.OPERATORNAME
  UNION ALL
   SELECT B.MEDORDTYPE,B.MEDORD,A.TRUEEXECOPERATORID,T.OPERATORNAME,count(*) as num
  FROM C_LTMEDORDEXEC A
  LEFT JOIN C_LONGTERMMEDORD B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO
  AND A.CHILDNO=B.CHILDNO

  LEFT JOIN S_MEDORD_MAIN C ON C.MEDORDID=A.MEDORDID
  LEFT JOIN C_PERFORMFREQ E ON B.FREQID=E.FREQID
  LEFT JOIN T_PATIENT_INFO F ON F.DIAGNOSEID=A.DIAGNOSEID
  LEFT JOIN H_INHOS_RECORD G ON G.INHOSID=A.INHOSID AND G.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  LEFT JOIN T_OPERATOR T ON A.TRUEEXECOPERATORID=T.OPERATORID
  WHERE C.ISMANAGEMENT='是'
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.INHOSID NOT LIKE '%G%' AND A.INHOSID NOT LIKE '%D%'
  AND A.INVALIDMARK=0
  AND G.INHOSOFFICEID=@OFFICEID  
    AND A.TRUEEXECOPERATORID IS  NOT NULL  GROUP BY B.MEDORDTYPE,B.MEDORD,A.TRUEEXECOPERATORID,T.OPERATORNAME
  UNION ALL
  SELECT B.MEDORDTYPE,B.MEDORD,A.TRUEEXECOPERATORID,T.OPERATORNAME,count(*) as num
  FROM C_TEMPMEDORDEXEC A
  LEFT JOIN C_TEMPMEDORD B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO
  AND A.CHILDNO=B.CHILDNO
  LEFT JOIN C_GLOSSARY C ON B.ITEMNO=C.GLOSSARYID
  LEFT JOIN T_OPERATOR D ON A.OPERATORID=D.OPERATORID
  LEFT JOIN C_PERFORMFREQ E ON B.FREQID=E.FREQID
  LEFT JOIN T_PATIENT_INFO F ON F.DIAGNOSEID=A.DIAGNOSEID
  LEFT JOIN H_INHOS_RECORD G ON G.INHOSID=A.INHOSID AND G.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  LEFT JOIN T_OPERATOR T ON A.TRUEEXECOPERATORID=T.OPERATORID
  WHERE B.MEDORDTYPE='医嘱术语'
  AND C.ISMANAGEMENT='是'
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.INHOSID NOT LIKE '%G%' AND A.INHOSID NOT LIKE '%D%'
  AND A.INVALIDMARK=0
  AND G.INHOSOFFICEID=@OFFICEID  
    AND A.TRUEEXECOPERATORID IS  NOT NULL GROUP BY B.MEDORDTYPE,B.MEDORD,A.TRUEEXECOPERATORID,T.OPERATORNAME
        UNION ALL
  SELECT B.MEDORDTYPE,B.MEDORD,A.TRUEEXECOPERATORID,T.OPERATORNAME,count(*) as num
  FROM C_TEMPMEDORDEXEC A
  LEFT JOIN C_TEMPMEDORD B ON A.INHOSID=B.INHOSID
  AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO
  AND A.CHILDNO=B.CHILDNO
  LEFT JOIN S_MEDORD_MAIN C ON C.MEDORDID=A.MEDORDID
  LEFT JOIN C_PERFORMFREQ E ON B.FREQID=E.FREQID
  LEFT JOIN T_PATIENT_INFO F ON F.DIAGNOSEID=A.DIAGNOSEID
  LEFT JOIN H_INHOS_RECORD G ON G.INHOSID=A.INHOSID AND G.CURRENTINHOSMARK=A.CURRENTINHOSMARK
  LEFT JOIN T_OPERATOR T ON A.TRUEEXECOPERATORID=T.OPERATORID
  WHERE 
  C.ISMANAGEMENT='是'
  AND A.EXECDATE>=@STAEXECDATE
  AND A.EXECDATE<@ENDEXECDATE
  AND A.INHOSID NOT LIKE '%G%' AND A.INHOSID NOT LIKE '%D%'
  AND A.INVALIDMARK=0
  AND G.INHOSOFFICEID=@OFFICEID 
   AND A.TRUEEXECOPERATORID IS  NOT NULL  GROUP BY B.MEDORDTYPE,B.MEDORD,A.TRUEEXECOPERATORID,T.OPERATORNAME";
                return data.ExecuteDataset(strSql, qpc, tempDataSet);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据科室统计全部口服药
        /// </summary>
        /// <param name="OFFICEID"></param>
        /// <param name="type"></param>
        /// <param name="INHOSID"></param>
        /// <param name="statime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetKfByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                string strSql = string.Empty;
                string strWhere = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                // The admission filter goes into both branches of the query below, and its
                // parameter is added only when the filter is used.
                if (INHOSID != "")
                {
                    strWhere += " AND A.INHOSID=@INHOSID ";
                    qpc.Add("@INHOSID", INHOSID);
                }
                qpc.Add("@OFFICEID", OFFICEID);
                qpc.Add("@STAEXECDATE", statime);
                qpc.Add("@ENDEXECDATE", endtime);
                // Comma joins with equality tests in WHERE act as inner joins, so an execution is
                // returned only when its order, patient, admission, executing operator and
                // frequency rows all exist. Only rows with EXECTYPE '口服' that have a
                // TRUEEXECOPERATORID inside the office and date window are kept, from the
                // long-term tables and then the temporary ones, and EXECTIMES is reported as the
                // constant '1'.
                strSql = @" SELECT A.INHOSID,C.PATIENTNAME,D.OFFICEBEDID,A.MEDORDTYPE,A.MEDORD,F.PERFORMFREQ,'1' as EXECTIMES,B.TRUEOPERATEDATE,E.OPERATORNAME
  FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC B,T_PATIENT_INFO C,H_INHOS_RECORD D,T_OPERATOR E,C_PERFORMFREQ F
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO
  AND B.TRUEEXECOPERATORID=E.OPERATORID
  AND A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK=D.CURRENTINHOSMARK
  AND B.DIAGNOSEID=C.DIAGNOSEID
  AND A.FREQID=F.FREQID
  AND B.EXECTYPE='口服'
  AND B.TRUEEXECOPERATORID IS NOT NULL " + strWhere + @"
  AND D.INHOSOFFICEID=@OFFICEID
  AND B.EXECDATE>=@STAEXECDATE AND B.EXECDATE<@ENDEXECDATE
  UNION ALL
  SELECT A.INHOSID,C.PATIENTNAME,D.OFFICEBEDID,A.MEDORDTYPE,A.MEDORD,F.PERFORMFREQ,'1' as EXECTIMES,B.TRUEOPERATEDATE,E.OPERATORNAME
  FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC B,T_PATIENT_INFO C,H_INHOS_RECORD D,T_OPERATOR E,C_PERFORMFREQ F
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO
  AND B.TRUEEXECOPERATORID=E.OPERATORID
  AND A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK=D.CURRENTINHOSMARK
  AND B.DIAGNOSEID=C.DIAGNOSEID
  AND A.FREQID=F.FREQID
  AND B.EXECTYPE='口服'
  AND B.TRUEEXECOPERATORID IS NOT NULL " + strWhere + @"
  AND D.INHOSOFFICEID=@OFFICEID
  AND B.EXECDATE>=@STAEXECDATE AND B.EXECDATE<@ENDEXECDATE";
                return data.ExecuteDataset(strSql, qpc, tempDataSet);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据科室统计全部口服药
        /// </summary>
        /// <param name="OFFICEID"></param>
        /// <param name="type"></param>
        /// <param name="statime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetKfByOFFICEID(string OFFICEID, int type,  DateTime statime, DateTime endtime)
        {
            try
            {
                DataSet tempDataSet = new DataSet();
                string strSql = string.Empty;
                string strWhere1 = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
               
                qpc.Add("@OFFICEID", OFFICEID);
                qpc.Add("@STAEXECDATE", statime);
                qpc.Add("@ENDEXECDATE", endtime);
                // The two branches of the detail query are combined in a derived table before
                // grouping, so unlike the counting overload of GetCzByOFFICEID each key appears
                // once with a combined count. Results are sorted by executor and then by count in
                // descending order. For example, an executor with one order run 3 times and
                // another run once gets the 3-count row first.
                strSql = @" SELECT MEDORDTYPE,MEDORD,TRUEEXECOPERATORID,OPERATORNAME,COUNT(*) as NUM FROM (
  SELECT A.INHOSID,C.PATIENTNAME,D.OFFICEBEDID,A.MEDORDTYPE,A.MEDORD,F.PERFORMFREQ,B.EXECTIMES,B.TRUEOPERATEDATE,E.OPERATORNAME,B.TRUEEXECOPERATORID
  FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC B,T_PATIENT_INFO C,H_INHOS_RECORD D,T_OPERATOR E,C_PERFORMFREQ F
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO
  AND B.TRUEEXECOPERATORID=E.OPERATORID
  AND A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK=D.CURRENTINHOSMARK
  AND B.DIAGNOSEID=C.DIAGNOSEID
  AND A.FREQID=F.FREQID
  AND B.EXECTYPE='口服'
  AND D.INHOSOFFICEID=@OFFICEID
  AND B.TRUEEXECOPERATORID IS NOT NULL
  AND B.EXECDATE>=@STAEXECDATE AND B.EXECDATE<@ENDEXECDATE
  UNION ALL
  SELECT A.INHOSID,C.PATIENTNAME,D.OFFICEBEDID,A.MEDORDTYPE,A.MEDORD,F.PERFORMFREQ,B.EXECTIMES,B.TRUEOPERATEDATE,E.OPERATORNAME,B.TRUEEXECOPERATORID
  FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC B,T_PATIENT_INFO C,H_INHOS_RECORD D,T_OPERATOR E,C_PERFORMFREQ F
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO
  AND B.TRUEEXECOPERATORID=E.OPERATORID
  AND A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK=D.CURRENTINHOSMARK
  AND B.DIAGNOSEID=C.DIAGNOSEID
  AND A.FREQID=F.FREQID
  AND B.EXECTYPE='口服' 

  AND D.INHOSOFFICEID=@OFFICEID
  AND B.TRUEEXECOPERATORID IS NOT NULL
  AND B.EXECDATE>=@STAEXECDATE AND B.EXECDATE<@ENDEXECDATE
  )A
  GROUP BY MEDORDTYPE,MEDORD,TRUEEXECOPERATORID,OPERATORNAME ORDER BY TRUEEXECOPERATORID,NUM DESC";
                return data.ExecuteDataset(strSql, qpc, tempDataSet);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
} 
