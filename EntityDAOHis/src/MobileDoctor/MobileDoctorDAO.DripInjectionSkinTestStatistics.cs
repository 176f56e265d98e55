/*
 * Builds and runs Oracle queries over executed medical orders for one department (科室) and a
 * half-open date range, for three kinds of execution: 静滴, 注射 and 皮试. Each kind has two overloads:
 * the one taking INHOSID returns one row per matching execution and can be narrowed to a single
 * patient; the one without it returns counts grouped by order type, order text and executing
 * operator. Every method adds named parameters to a fresh QueryParameterCollection, passes the
 * SQL, the parameters and an empty DataSet to the class's data.ExecuteDataset, and rethrows any
 * failure as LogonException. GetINHOSTIMESByINHOSID stands apart and lists the distinct INHOSTIMES
 * recorded for one INHOSID.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.MobileDoctor
{
    /// <summary>
    /// 移动医嘱执行
    /// </summary>
    public partial class MobileDoctorDAO
    {
        /// <summary>
        /// 静滴
        /// </summary>
        /// <param name="OFFICEID">科室ID</param>
        /// <param name="type">类型 0-按病人 1-按药品</param>
        /// <param name="INHOSID">条码ID</param>
        /// <returns></returns>
        public DataSet GetJdByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
        {
            // Everything, including building the parameters and running the query, sits inside the
            // try, so any exception reaches the caller as a LogonException carrying the original
            // message and the original exception as its inner exception.
            try
            {
                DataSet dt = new DataSet();
                string sql = string.Empty,strWhere=string.Empty;
                QueryParameterCollection par = new QueryParameterCollection();
                // The patient filter is added only when INHOSID differs from the empty string; an
                // empty string lists every patient in the department. A null INHOSID is not equal
                // to "" and so still adds the filter. The same strWhere is spliced into both UNION
                // ALL branches, and the single @INHOSID parameter serves both.
                if (INHOSID != "")
                {
                    strWhere += " AND A.INHOSID=@INHOSID ";
                    par.Add("@INHOSID", INHOSID);
                }
                // The date bounds are compared as EXECDATE >= start and EXECDATE < end. With
                // midnight of one day as start and midnight of the next as end, exactly that day's
                // executions are returned.
                par.Add("@OFFICEID", OFFICEID);
                par.Add("@STAEXECDATE", statime);
                par.Add("@ENDEXECDATE", endtime);
                // The first branch joins long-term executions (C_LTMEDORDEXEC) and the second
                // joins temporary executions (C_TEMPMEDORDEXEC) to their orders, stay record,
                // patient, usage, frequency and the C_MEDORD_CHECK row. D.MEDORDTYPE is '长期' in
                // the first branch and '临时' in the second. Only the long-term branch also matches
                // OPERATETIME against the check row. EXECTIMES is the constant string '1' on every
                // row, and D.MEDORDTYPE and B.MEDORDTYPE both come back under the same column
                // name.
                sql = @" SELECT D.MEDORDTYPE,A.INHOSID,H.PATIENTNAME,C.OFFICEBEDID,B.MEDORDTYPE,B.MEDORD,G.PERFORMFREQ,'1' AS EXECTIMES,
  D.CHECKOPERATORID1,D.CHECKTIME1,D.CHECKOPERATORID2,D.CHECKTIME2,A.TRUEEXECOPERATORID,A.TRUEOPERATEDATE,A.PARENTNO,A.CHILDNO 
 FROM C_LTMEDORDEXEC A,C_LONGTERMMEDORD B,H_INHOS_RECORD C,C_MEDORD_CHECK D,
  C_MEDUSAGE F,C_PERFORMFREQ G,T_PATIENT_INFO H
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK 
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO 
  AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK
  AND C.DIAGNOSEID=H.DIAGNOSEID 
  AND A.INHOSID=D.INHOSID AND C.INHOSTIMES=D.INHOSTIMES 
  AND A.PARENTNO=D.PARENTNO AND A.EXECTIMES=D.EXECTIMES AND A.OPERATETIME=D.OPERATETIME  
  AND B.USAGEID=F.USAGEID AND B.FREQID=G.FREQID 
  AND D.MEDORDTYPE='长期' "+strWhere+@" AND C.INHOSOFFICEID=@OFFICEID 
  AND A.EXECDATE>=@STAEXECDATE AND A.EXECDATE<@ENDEXECDATE 
 UNION ALL 
 SELECT D.MEDORDTYPE,A.INHOSID,H.PATIENTNAME,C.OFFICEBEDID,B.MEDORDTYPE,B.MEDORD,G.PERFORMFREQ,'1' AS EXECTIMES,
  D.CHECKOPERATORID1,D.CHECKTIME1,D.CHECKOPERATORID2,D.CHECKTIME2,A.TRUEEXECOPERATORID,A.TRUEOPERATEDATE,A.PARENTNO,A.CHILDNO  
 FROM C_TEMPMEDORDEXEC A,C_TEMPMEDORD B,H_INHOS_RECORD C,C_MEDORD_CHECK D,
  C_MEDUSAGE F,C_PERFORMFREQ G,T_PATIENT_INFO H
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK 
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO 
  AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK
  AND C.DIAGNOSEID=H.DIAGNOSEID 
  AND A.INHOSID=D.INHOSID AND C.INHOSTIMES=D.INHOSTIMES 
  AND A.PARENTNO=D.PARENTNO AND A.EXECTIMES=D.EXECTIMES 
  AND B.USAGEID=F.USAGEID AND B.FREQID=G.FREQID 
  AND D.MEDORDTYPE='临时' " + strWhere + @" AND C.INHOSOFFICEID=@OFFICEID 
  AND A.EXECDATE>=@STAEXECDATE AND A.EXECDATE<@ENDEXECDATE ";
                // UNION ALL keeps duplicates, so an execution that matches several check rows
                // appears once for each match.
                return data.ExecuteDataset(sql,par,dt);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 静滴
        /// </summary>
        /// <param name="OFFICEID">科室ID</param>
        /// <param name="type">类型 0-按病人 1-按药品</param>
        /// <returns></returns>
        public DataSet GetJdByOFFICEID(string OFFICEID, int type,DateTime statime, DateTime endtime)
        {
            try
            {
                DataSet dt = new DataSet();
                string sql = string.Empty, strWhere = string.Empty;
                QueryParameterCollection par = new QueryParameterCollection();
                par.Add("@OFFICEID", OFFICEID);
                par.Add("@STAEXECDATE", statime);
                par.Add("@ENDEXECDATE", endtime);
                  // The inner query takes executions whose EXECTYPE is '静滴', have a non-null
                  // TRUEEXECOPERATORID with a matching T_OPERATOR row, and have CHILDNO = 1, so a
                  // multi-drug order counts once per execution instead of once per drug. The outer
                  // query counts those rows per order type, order text and operator. ORDER BY
                  // TRUEEXECOPERATORID, NUM DESC keeps each operator's rows together with the
                  // largest count first. For example, an operator who ran order X five times and
                  // order Y twice gets X (5) and then Y (2).
                  sql = @" SELECT MEDORDTYPE,MEDORD,TRUEEXECOPERATORID,OPERATORNAME,COUNT(*) as NUM FROM (
  SELECT A.INHOSID,C.PATIENTNAME,D.OFFICEBEDID,A.MEDORDTYPE,A.MEDORD,F.PERFORMFREQ,B.EXECTIMES,B.TRUEOPERATEDATE,E.OPERATORNAME,B.TRUEEXECOPERATORID
  FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC B,T_PATIENT_INFO C,H_INHOS_RECORD D,T_OPERATOR E,C_PERFORMFREQ F
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK 
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO 
  AND B.TRUEEXECOPERATORID=E.OPERATORID 
  AND A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK=D.CURRENTINHOSMARK
  AND B.DIAGNOSEID=C.DIAGNOSEID 
  AND A.FREQID=F.FREQID 
  AND A.CHILDNO=1 
  AND B.EXECTYPE='静滴' 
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
  AND A.CHILDNO=1 
  AND B.EXECTYPE='静滴'  
  AND D.INHOSOFFICEID=@OFFICEID 
  AND B.TRUEEXECOPERATORID IS NOT NULL 
  AND B.EXECDATE>=@STAEXECDATE AND B.EXECDATE<@ENDEXECDATE )A
  GROUP BY MEDORDTYPE,MEDORD,TRUEEXECOPERATORID,OPERATORNAME ORDER BY TRUEEXECOPERATORID,NUM DESC";
                // Long-term and temporary executions are merged with UNION ALL before grouping, so
                // identical order text under the same MEDORDTYPE and operator from both tables
                // adds into one count.
                return data.ExecuteDataset(sql, par, dt);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 注射
        /// </summary>
        /// <param name="OFFICEID">科室ID</param>
        /// <param name="type">类型 0-按病人 1-按药品</param>
        /// <param name="INHOSID">条码ID</param>
        /// <returns></returns>
        public DataSet GetZsByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
        {
            try
            {
                DataSet dt = new DataSet();
                string sql = string.Empty, strWhere = string.Empty;
                QueryParameterCollection par = new QueryParameterCollection();
                // This works like the 静滴 detail method. The patient filter is optional, and
                // strWhere is placed after the TRUEEXECOPERATORID check in both branches.
                if (INHOSID != "")
                {
                    strWhere += " AND A.INHOSID=@INHOSID ";
                    par.Add("@INHOSID", INHOSID);
                }
                par.Add("@OFFICEID", OFFICEID);
                par.Add("@STAEXECDATE", statime);
                par.Add("@ENDEXECDATE", endtime);
                // Rows are limited to EXECTYPE '注射' and to executions with an operator that exists
                // in T_OPERATOR, so OPERATORNAME is filled on every row. There is no CHILDNO
                // condition, so each child line of an order executed at one time becomes its own
                // row. EXECTIMES is again the constant '1'.
                sql = @" SELECT A.INHOSID,C.PATIENTNAME,D.OFFICEBEDID,A.MEDORDTYPE,A.MEDORD,F.PERFORMFREQ,'1' as EXECTIMES,B.TRUEOPERATEDATE,E.OPERATORNAME
  FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC B,T_PATIENT_INFO C,H_INHOS_RECORD D,T_OPERATOR E,C_PERFORMFREQ F
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK 
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO 
  AND B.TRUEEXECOPERATORID=E.OPERATORID 
  AND A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK=D.CURRENTINHOSMARK
  AND B.DIAGNOSEID=C.DIAGNOSEID 
  AND A.FREQID=F.FREQID 
  AND B.EXECTYPE='注射' 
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
  AND B.EXECTYPE='注射' 
  AND B.TRUEEXECOPERATORID IS NOT NULL " + strWhere + @"
  AND D.INHOSOFFICEID=@OFFICEID 
  AND B.EXECDATE>=@STAEXECDATE AND B.EXECDATE<@ENDEXECDATE ";
                return data.ExecuteDataset(sql, par, dt);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 注射
        /// </summary>
        /// <param name="OFFICEID">科室ID</param>
        /// <param name="type">类型 0-按病人 1-按药品</param>
        /// <returns></returns>
        public DataSet GetZsByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
        {
            try
            {
                DataSet dt = new DataSet();
                string sql = string.Empty, strWhere = string.Empty;
                QueryParameterCollection par = new QueryParameterCollection();
                par.Add("@OFFICEID", OFFICEID);
                par.Add("@STAEXECDATE", statime);
                par.Add("@ENDEXECDATE", endtime);
                // The grouping and ordering match the 静滴 statistics. Because this query has no
                // CHILDNO = 1 condition, an order with three child drugs executed once adds 3 to
                // NUM for that order text and operator.
                sql = @" SELECT MEDORDTYPE,MEDORD,TRUEEXECOPERATORID,OPERATORNAME,COUNT(*) as NUM FROM (
  SELECT A.INHOSID,C.PATIENTNAME,D.OFFICEBEDID,A.MEDORDTYPE,A.MEDORD,F.PERFORMFREQ,B.EXECTIMES,B.TRUEOPERATEDATE,E.OPERATORNAME,B.TRUEEXECOPERATORID
  FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC B,T_PATIENT_INFO C,H_INHOS_RECORD D,T_OPERATOR E,C_PERFORMFREQ F
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK 
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO 
  AND B.TRUEEXECOPERATORID=E.OPERATORID 
  AND A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK=D.CURRENTINHOSMARK
  AND B.DIAGNOSEID=C.DIAGNOSEID 
  AND A.FREQID=F.FREQID 
  AND B.EXECTYPE='注射' 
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
  AND B.EXECTYPE='注射' 
  AND D.INHOSOFFICEID=@OFFICEID 
  AND B.TRUEEXECOPERATORID IS NOT NULL 
  AND B.EXECDATE>=@STAEXECDATE AND B.EXECDATE<@ENDEXECDATE )A
  GROUP BY MEDORDTYPE,MEDORD,TRUEEXECOPERATORID,OPERATORNAME ORDER BY TRUEEXECOPERATORID,NUM DESC";
                return data.ExecuteDataset(sql, par, dt);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 皮试药品执行
        /// </summary>
        /// <param name="OFFICEID">科室ID</param>
        /// <param name="type">类型 0-按病人 1-按药品</param>
        /// <param name="INHOSID">条码ID</param>
        /// <param name="statime">开始日期</param>
        /// <param name="endtime">结束日期</param>
        /// <returns></returns>
        public DataSet GetPsByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
        {
            try
            {
                DataSet dt = new DataSet();
                string sql = string.Empty, strWhere = string.Empty;
                QueryParameterCollection par = new QueryParameterCollection();
                // The patient filter is optional, as in the other detail methods. Here strWhere
                // lands just after the operator join and before the usage subquery.
                if (INHOSID != "")
                {
                    strWhere += " AND A.INHOSID=@INHOSID ";
                    par.Add("@INHOSID", INHOSID);
                }
                par.Add("@OFFICEID", OFFICEID);
                par.Add("@STAEXECDATE", statime);
                par.Add("@ENDEXECDATE", endtime);
                // Only temporary orders are read, and MEDORDTYPE is hard-coded as '临时'. A usage
                // counts as a skin test when its C_MEDUSAGE.MEDUSAGE text contains 皮试 anywhere
                // (LIKE '%皮试%'). Inside the subquery, alias A names C_MEDUSAGE and hides the outer
                // A. IRRRESULT is read from the order row. The inner join on A.TRUEEXECOPERATORID
                // = G.OPERATORID drops executions whose operator has no T_OPERATOR row.
                sql = @" SELECT '临时' AS MEDORDTYPE, A.INHOSID,D.PATIENTNAME,C.OFFICEBEDID,B.MEDORDTYPE,B.MEDORD,F.PERFORMFREQ,
  '1' AS EXECTIMES,B.IRRRESULT,G.OPERATORNAME,A.TRUEOPERATEDATE  FROM C_TEMPMEDORDEXEC A,C_TEMPMEDORD B,H_INHOS_RECORD C,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ F,T_OPERATOR G
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK 
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO 
  AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK
  AND C.DIAGNOSEID=D.DIAGNOSEID 
  AND B.USAGEID=E.USAGEID AND B.FREQID=F.FREQID 
  AND C.INHOSOFFICEID=@OFFICEID 
  AND A.TRUEEXECOPERATORID=G.OPERATORID " + strWhere + @"
  AND B.USAGEID IN
  (SELECT A.USAGEID FROM C_MEDUSAGE A WHERE A.MEDUSAGE LIKE '%皮试%')
  AND A.EXECDATE>=@STAEXECDATE AND A.EXECDATE<@ENDEXECDATE ";
                // Because the query has no UNION, rows come back in whatever order the database
                // chooses.
                return data.ExecuteDataset(sql, par, dt);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 皮试药品执行
        /// </summary>
        /// <param name="OFFICEID">科室ID</param>
        /// <param name="type">类型 0-按病人 1-按药品</param>
        /// <param name="statime">开始日期</param>
        /// <param name="endtime">结束日期</param>
        /// <returns></returns>
        public DataSet GetPsByOFFICEID(string OFFICEID, int type,DateTime statime, DateTime endtime)
        {
            try
            {
                DataSet dt = new DataSet();
                string sql = string.Empty, strWhere = string.Empty;
                QueryParameterCollection par = new QueryParameterCollection();
                par.Add("@OFFICEID", OFFICEID);
                par.Add("@STAEXECDATE", statime);
                par.Add("@ENDEXECDATE", endtime);
                // Unlike the 静滴 and 注射 statistics, this groups directly over the joined rows with
                // no inner query and no UNION, so only temporary orders are counted. The joins and
                // the 皮试 usage subquery match the detail overload. The result is sorted by
                // operator and then by descending count.
                sql = @" SELECT MEDORDTYPE,MEDORD,TRUEEXECOPERATORID,OPERATORNAME,COUNT(*) AS NUM 
  FROM C_TEMPMEDORDEXEC A,C_TEMPMEDORD B,H_INHOS_RECORD C,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ F,T_OPERATOR G
  WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK 
  AND A.PARENTNO=B.PARENTNO AND A.CHILDNO=B.CHILDNO 
  AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK
  AND C.DIAGNOSEID=D.DIAGNOSEID 
  AND B.USAGEID=E.USAGEID AND B.FREQID=F.FREQID 
  AND C.INHOSOFFICEID=@OFFICEID 
  AND A.TRUEEXECOPERATORID=G.OPERATORID
  AND B.USAGEID IN
  (SELECT A.USAGEID FROM C_MEDUSAGE A WHERE A.MEDUSAGE LIKE '%皮试%')
  AND A.EXECDATE>=@STAEXECDATE AND A.EXECDATE<@ENDEXECDATE
  GROUP BY MEDORDTYPE,MEDORD,TRUEEXECOPERATORID,OPERATORNAME ORDER BY TRUEEXECOPERATORID,NUM DESC ";
                return data.ExecuteDataset(sql, par, dt);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按照状态获取就诊时间列表
        /// </summary>
        /// <param name="INHOSID">条码</param>
        /// <returns></returns>
        public DataSet GetINHOSTIMESByINHOSID(string INHOSID)
        {
            try
            {
                DataSet dt = new DataSet();
                QueryParameterCollection par = new QueryParameterCollection();
                // GROUP BY INHOSTIMES makes each value appear once however many M_TEND_RECORD rows
                // share it. The query has no ORDER BY, so the order of the values is not fixed.
                string sql = @" SELECT INHOSTIMES FROM M_TEND_RECORD WHERE INHOSID=@INHOSID GROUP BY INHOSTIMES ";
                par.Add("@INHOSID", INHOSID);
                // An INHOSID with no rows gives an empty result rather than an error.
                return data.ExecuteDataset(sql, par, dt);
            }
            catch (Exception ex)
            {
                // This follows the same wrapping as the other methods, so callers have to catch
                // LogonException even for query errors.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
