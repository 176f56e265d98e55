/*
 * Fetches billed inpatient charge amounts for clinical-pathway reports. It builds SQL text with
 * filter placeholders and runs it through the data-access object inherited from the base class.
 * GetInpathMoney makes two round trips: it first reads order-execution detail account IDs for the
 * given admissions, handing them back through the out DataSet. It then fetches the charge rows
 * whose detail account IDs are in that list. GetInpathMoney1 does the same ID matching inside one
 * query and joins the result with pathway, office, operator and admission data. Both methods
 * rethrow any exception as LogonException.
 */
using System;
using System.Data;
using System.Linq;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// Holds no state of its own; both methods use the _dataAccess member supplied by the base
    /// class.
    /// </summary>
    public class CPInPathDAO : CPReportBaseDAO
    {
        /// <summary>
        /// Only forwards the data-access object to the base class, which keeps it for the query
        /// calls below.
        /// </summary>
        public CPInPathDAO(IDataAccess dataaccess) : base(dataaccess)
        { 
        
        }
        /// <summary>
        /// 根据给定就诊号清单和标志清单获取该就诊的住院已计费金额
        /// </summary>
        /// <param name="inhosArr">就诊号清单</param>
        /// <param name="markArr">标志清单</param>
        /// <param name="cpds">放置各就诊的医嘱执行流水</param>
        /// <returns>就诊号和住院计费金额</returns>
        public DataSet GetInpathMoney(string[] inhosArr, string[] markArr, out DataSet cpds)
        {
            //放置医嘱执行流水和就诊标志
            string sqlCpds = @"SELECT DETAILACCOUNTID,pd.PATIENTSCLINICALID FROM  C_LTMEDORDEXEC AS C ,C_LONGTERMMEDORD AS D,CP_PATIENTSDOCTOR pd
                            WHERE D.PATIENTSDOCTORINFO!=''and SUBSTR(D.PATIENTSDOCTORINFO,1,LENGTH(D.PATIENTSDOCTORINFO) -2) = pd.PATIENTSDOCTORID 
                            AND C.PARENTNO=D.PARENTNO AND C.CHILDNO=D.CHILDNO
                            AND C.INHOSID=D.INHOSID AND C.CURRENTINHOSMARK=D.CURRENTINHOSMARK {0}
                            union  ALL
                            SELECT DETAILACCOUNTID,pd.PATIENTSCLINICALID FROM  C_TEMPMEDORDEXEC as c ,C_TEMPMEDORD as d,CP_PATIENTSDOCTOR pd
                            where d.PATIENTSDOCTORINFO!=''and SUBSTR(d.PATIENTSDOCTORINFO,1,LENGTH(d.PATIENTSDOCTORINFO) -2) = pd.PATIENTSDOCTORID    and c.PARENTNO=d.PARENTNO and c.CHILDNO=d.CHILDNO
                            and c.INHOSID=d.INHOSID and c.CURRENTINHOSMARK=d.CURRENTINHOSMARK {0}
                            
                            union  ALL

                            SELECT DETAILACCOUNTID,PD.PATIENTSCLINICALID FROM 
                             C_OUTHOSLTMEDORDEXEC AS C ,C_OUTHOSLTMEDORD AS D,CP_PATIENTSDOCTOR PD
                            WHERE D.PATIENTSDOCTORINFO!=''AND SUBSTR(D.PATIENTSDOCTORINFO,1,LENGTH(D.PATIENTSDOCTORINFO) -2) = PD.PATIENTSDOCTORID
                            AND C.PARENTNO=D.PARENTNO AND C.CHILDNO=D.CHILDNO
                            AND C.INHOSID=D.INHOSID AND C.CURRENTINHOSMARK=D.CURRENTINHOSMARK {0}
                            union ALL
                            SELECT DETAILACCOUNTID,PD.PATIENTSCLINICALID FROM 
                             C_OUTHOSTEMPMEDORDEXEC AS C ,C_OUTHOSTEMPMEDORD AS D,CP_PATIENTSDOCTOR PD
                            WHERE D.PATIENTSDOCTORINFO!=''AND SUBSTR(D.PATIENTSDOCTORINFO,1,LENGTH(D.PATIENTSDOCTORINFO) -2) = PD.PATIENTSDOCTORID
                            AND C.PARENTNO=D.PARENTNO AND C.CHILDNO=D.CHILDNO
                            AND C.INHOSID=D.INHOSID AND C.CURRENTINHOSMARK=D.CURRENTINHOSMARK {0}
";
            //放置当前住院金额的SQL
            string sql = @"
                    SELECT MONEY,C.INHOSID,C.CURRENTINHOSMARK,PATIENTSCLINICALID FROM  H_INHOSCHARGE_DETAIL AS C,CP_PATIENTSCLINICAL PC
                    WHERE
                    C.INHOSID = PC.INHOSID
                    and C.CURRENTINHOSMARK = pc.CURRENTINHOSMARK 
                    AND C.DETAILACCOUNTID IN ('{1}')  {0}
                    UNION ALL
                    SELECT MONEY,C.INHOSID,C.CURRENTINHOSMARK,PATIENTSCLINICALID FROM  H_LEAVEHOSCHARGE_DETAIL AS C,CP_PATIENTSCLINICAL PC
                    WHERE
                    C.INHOSID = PC.INHOSID
                    and C.CURRENTINHOSMARK = pc.CURRENTINHOSMARK 
                    AND C.DETAILACCOUNTID IN ('{1}')  {0}
                   ";

            // Any failure is rethrown as LogonException by the catch below. This includes a
            // markArr shorter than inhosArr, which makes the indexing fail.
            try
            {
                // Receives the charge rows from the second query and is the return value; cpds
                // receives the first query's rows.
                DataSet ds = new DataSet();

                //先填充医嘱
                cpds = new DataSet();
                // One collection serves both queries, because the same inhosStr fragment with the
                // same parameter names is placed into both SQL texts.
                QueryParameterCollection parameters = new QueryParameterCollection();
                //放置是否当前就诊号清单
                String inhosStr = String.Empty;
                // Builds one OR-joined condition per admission, pairing inhosArr[i] with
                // markArr[i]. For two admissions the result is " and ( (...@INHOSID0...@MARK0) OR
                // (...@INHOSID1...@MARK1) )".
                for (int i = 0; i < inhosArr.Length; i++)
                {
                    // The first pair opens the group with "and (", and later pairs are joined with
                    // OR.
                    if (i == 0)
                        inhosStr += " and (";
                    else
                        inhosStr += " OR ";
                    // Suffixing each name with the index keeps every pair's placeholders distinct,
                    // so @INHOSID0 and @INHOSID1 bind to different values.
                    inhosStr += String.Format(" (C.INHOSID  = @INHOSID{0} and C.CURRENTINHOSMARK = @MARK{0}) ", i);
                    parameters.Add("@INHOSID" + i, inhosArr[i]);
                    parameters.Add("@MARK" + i, markArr[i]);
                }
                // Closes the group opened at i == 0, so the OR list is evaluated as a unit and
                // does not loosen the join conditions ANDed before it.
                inhosStr += ")";
                // Fills all four {0} slots with the same fragment, one for each UNION ALL branch.
                // The branches cover long-term, temporary, and the two OUTHOS order tables. Each
                // branch aliases its execution table as C or c so the C.INHOSID filter applies.
                // Each branch also matches the order to CP_PATIENTSDOCTOR by dropping the last two
                // characters of PATIENTSDOCTORINFO.
                sqlCpds = String.Format(sqlCpds, inhosStr);
                // Must run before the charge query, because its DETAILACCOUNTID values become that
                // query's IN list. The caller also receives these rows, with their
                // PATIENTSCLINICALID, through cpds.
                _dataAccess.ExecuteDataset(sqlCpds, parameters, cpds);

                //用就诊号和就诊标志构建的医嘱执行流水转数组，放置全就诊的全部医嘱执行流水
                String[] cpdsArr = cpds.Tables[0].AsEnumerable().Select(o => o.Field<string>("DETAILACCOUNTID")).ToArray();

                // Places the admission filter into {0} again, this time against the charge detail
                // alias C. Puts the IDs into {1}, joined with "','" inside the quotes of IN
                // ('{1}'). For example, IDs A and B give IN ('A','B').
                sql = String.Format(sql, inhosStr, String.Join("','", cpdsArr));

                // Reuses the parameters already bound for the first query. The rows come from both
                // charge detail tables, one row per charge line, and are not summed here.
                _dataAccess.ExecuteDataset(sql, parameters, ds);

                return ds;
            }
            catch (Exception e)
            {
                // Keeps the original message and passes the caught exception as the inner
                // exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns one row per pathway enrollment. Each row carries office and path names, pathway
        /// dates, doctor, patient details, summed TOTALCONSUMEMONEY and the summed matched charge
        /// MONEY. Each argument left null or empty drops its filter.
        /// </summary>
        public DataSet GetInpathMoney1(DateTime? startTime, DateTime? endTime, string officeID, string pathid)
        {
            // {0} takes the office filter and {1} takes the outer enrollment filter on p and c.
            // {2} repeats the date and path conditions against pc inside every subquery, so the
            // inner scans are limited to the same enrollments. Subquery r sums TOTALCONSUMEMONEY
            // across the in-hospital and discharged records of each admission. Subquery m sums
            // charge MONEY only where the charge's DETAILACCOUNTID also appears among t1's order
            // executions for the same PATIENTSCLINICALID. The left join keeps enrollments with no
            // matched charge, leaving MONEY null.
            string sql = @"select T_OFFICE.OFFICE AS OFFICENAME,c.CLINICALPATHNAME,p.INTOPATHTIME,p.OUTPATHTIME,p.ISNORMAL,p.INHOSID,p.CURRENTINHOSMARK,p.PATIENTSCLINICALID,o.OPERATORNAME AS DOCTORNAME,r.PATIENTNAME,r.AGE,r.AGEUNIT,r.TOTALCONSUMEMONEY,r.CHARGEKIND,r.INHOSTIMES,r.INHOSDIAGNOSE,c.DATEOFADMISSION
                        ,m.MONEY
                        from CP_CLINICALPATH c, T_OFFICE,
                        T_OPERATOR o,
                         (
                            select INHOSID,CURRENTINHOSMARK,CHARGEKIND,INHOSTIMES,AGE,AGEUNIT,PATIENTNAME,SEX,INHOSOFFICEID,Sum(TOTALCONSUMEMONEY) as TOTALCONSUMEMONEY,INHOSDIAGNOSE
                            from (
                                    SELECT H.INHOSID,H.CURRENTINHOSMARK,S_CHARGE_KIND.CHARGEKIND,H.INHOSTIMES,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,INHOSOFFICEID,TOTALCONSUMEMONEY,e.INHOSDIAGNOSE
                                    FROM H_INHOS_RECORD H left join S_CHARGE_KIND on H.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID
                              
                                    ,T_PATIENT_INFO,CP_PATIENTSCLINICAL pc,E_PATHOLOGICALFIRSTPAGE e
                                    WHERE H.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID 
                                    and h.INHOSID = pc.INHOSID 
                                    and h.INHOSID = e.INHOSID  and h.INHOSTIMES = e.CURRENTINHOSMARK
                                    and h.CURRENTINHOSMARK = pc.CURRENTINHOSMARK
                                    {2}
                                    union ALL
                                    select H.INHOSID,H.CURRENTINHOSMARK,S_CHARGE_KIND.CHARGEKIND,H.INHOSTIMES,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,INHOSOFFICEID,TOTALCONSUMEMONEY,e.INHOSDIAGNOSE
                                    FROM H_LEAVEHOS_RECORD H left join S_CHARGE_KIND on H.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID
                                   
                                    ,T_PATIENT_INFO,CP_PATIENTSCLINICAL pc,E_PATHOLOGICALFIRSTPAGE e
                                    WHERE H.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID 
                                    and h.INHOSID = pc.INHOSID and h.CURRENTINHOSMARK = pc.CURRENTINHOSMARK
                                    and h.INHOSID = e.INHOSID  and h.INHOSTIMES = e.CURRENTINHOSMARK
                                    {2}
                            ) y 
                            group by INHOSID,CURRENTINHOSMARK,CHARGEKIND,INHOSTIMES,AGE,AGEUNIT,PATIENTNAME,SEX,INHOSOFFICEID,INHOSDIAGNOSE
                        ) r ,
                        CP_PATIENTSCLINICAL p
                        left join  
                    (  
					    select SUM(MONEY) as MONEY,INHOSID,CURRENTINHOSMARK,t.PATIENTSCLINICALID from 
                        (
                            SELECT MONEY,C.INHOSID,C.CURRENTINHOSMARK,PATIENTSCLINICALID,C.DETAILACCOUNTID 
                            FROM  H_INHOSCHARGE_DETAIL AS C,CP_PATIENTSCLINICAL PC
                            WHERE
                            C.INHOSID = PC.INHOSID
                            --and C.CURRENTINHOSMARK = pc.CURRENTINHOSMARK 
                            {2}
                            UNION ALL
                            SELECT MONEY,C.INHOSID,C.CURRENTINHOSMARK,PATIENTSCLINICALID,C.DETAILACCOUNTID 
                            FROM  H_LEAVEHOSCHARGE_DETAIL AS C,CP_PATIENTSCLINICAL PC
                            WHERE
                            C.INHOSID = PC.INHOSID
                            and C.CURRENTINHOSMARK = pc.CURRENTINHOSMARK 
                            {2}
                        ) t,
                        (
                            SELECT DETAILACCOUNTID,pd.PATIENTSCLINICALID FROM  
                            C_LTMEDORDEXEC AS C ,C_LONGTERMMEDORD AS D,CP_PATIENTSDOCTOR pd,CP_PATIENTSCLINICAL pc
                                    WHERE D.PATIENTSDOCTORINFO!=''and SUBSTR(D.PATIENTSDOCTORINFO,1,LENGTH(D.PATIENTSDOCTORINFO) -2) = pd.PATIENTSDOCTORID 
                                    AND C.PARENTNO=D.PARENTNO AND C.CHILDNO=D.CHILDNO
                                    AND C.INHOSID=D.INHOSID AND C.CURRENTINHOSMARK=D.CURRENTINHOSMARK 
                                    and pd.PATIENTSCLINICALID = pc.PATIENTSCLINICALID
                                    and c.INHOSID = pc.INHOSID 
                                    {2}
                                    union  ALL
                                    SELECT DETAILACCOUNTID,pd.PATIENTSCLINICALID FROM  
                                    C_TEMPMEDORDEXEC as c ,C_TEMPMEDORD as d,CP_PATIENTSDOCTOR pd,CP_PATIENTSCLINICAL pc
                                    where d.PATIENTSDOCTORINFO!=''and SUBSTR(d.PATIENTSDOCTORINFO,1,LENGTH(d.PATIENTSDOCTORINFO) -2) = pd.PATIENTSDOCTORID    and c.PARENTNO=d.PARENTNO and c.CHILDNO=d.CHILDNO
                                    and c.INHOSID=d.INHOSID and c.CURRENTINHOSMARK=d.CURRENTINHOSMARK 
                                    and pd.PATIENTSCLINICALID = pc.PATIENTSCLINICALID
                                    and c.INHOSID = pc.INHOSID 
                                    {2}

                                    union  ALL

                                    SELECT DETAILACCOUNTID,pd.PATIENTSCLINICALID FROM 
                                     C_OUTHOSLTMEDORDEXEC AS C ,C_OUTHOSLTMEDORD AS D,CP_PATIENTSDOCTOR PD,CP_PATIENTSCLINICAL pc
                                    WHERE D.PATIENTSDOCTORINFO!=''AND SUBSTR(D.PATIENTSDOCTORINFO,1,LENGTH(D.PATIENTSDOCTORINFO) -2) = PD.PATIENTSDOCTORID
                                    AND C.PARENTNO=D.PARENTNO AND C.CHILDNO=D.CHILDNO
                                    AND C.INHOSID=D.INHOSID AND C.CURRENTINHOSMARK=D.CURRENTINHOSMARK 
                                    and pd.PATIENTSCLINICALID = pc.PATIENTSCLINICALID
                                    and c.INHOSID = pc.INHOSID and c.CURRENTINHOSMARK = pc.CURRENTINHOSMARK
                                    {2}
                                    union ALL
                                    SELECT DETAILACCOUNTID,pd.PATIENTSCLINICALID FROM 
                                     C_OUTHOSTEMPMEDORDEXEC AS C ,C_OUTHOSTEMPMEDORD AS D,CP_PATIENTSDOCTOR PD,CP_PATIENTSCLINICAL pc
                                    WHERE D.PATIENTSDOCTORINFO!=''AND SUBSTR(D.PATIENTSDOCTORINFO,1,LENGTH(D.PATIENTSDOCTORINFO) -2) = PD.PATIENTSDOCTORID
                                    AND C.PARENTNO=D.PARENTNO AND C.CHILDNO=D.CHILDNO
                                    AND C.INHOSID=D.INHOSID AND C.CURRENTINHOSMARK=D.CURRENTINHOSMARK
                                    and pd.PATIENTSCLINICALID = pc.PATIENTSCLINICALID
                                    and c.INHOSID = pc.INHOSID and c.CURRENTINHOSMARK = pc.CURRENTINHOSMARK
                                    {2}
                          ) t1
                          where t.DETAILACCOUNTID = t1.DETAILACCOUNTID and t.PATIENTSCLINICALID = t1.PATIENTSCLINICALID
                          group by t.PATIENTSCLINICALID,INHOSID,CURRENTINHOSMARK
                      ) m on p.INHOSID = m.INHOSID and p.CURRENTINHOSMARK = m.CURRENTINHOSMARK and p.PATIENTSCLINICALID = m.PATIENTSCLINICALID

                        where c.CLINICALPATHID = p.CLINICALPATHID
                        and p.OPERATIONUSER = o.OPERATORID
                        and p.INHOSID = r.INHOSID 
                        and p.CURRENTINHOSMARK = r.CURRENTINHOSMARK
                        and c.ISENABLE = 1 
                        AND T_OFFICE.OFFICEID = c.OFFICEID  {0}
                        {1}
                     ";



            // Created outside the try and filled by the single query call below.
            DataSet ds = new DataSet();
            try
            {
                // Collects the parameters for all three fragments; each name is added at most
                // once, even when two fragments use it.
                QueryParameterCollection c = new QueryParameterCollection();
                // sql1, sql2 and sql3 fill placeholders {0}, {1} and {2} in that order. A fragment
                // left empty removes its filter entirely.
                string sql1 = string.Empty;
                string sql2 = string.Empty;
                string sql3 = string.Empty;
                // Both bounds must be present; if only one is given, no date condition is added at
                // all.
                if (startTime != null && endTime != null)
                {
                    // Targets the outer CP_PATIENTSCLINICAL alias p. The lower bound is strict, so
                    // an INTOPATHTIME equal to @STARTTIME is excluded.
                    sql2 += " and p.INTOPATHTIME > @STARTTIME AND p.INTOPATHTIME <= @ENDTIME";
                    // Same range against the alias pc used inside the subqueries. It shares the
                    // two parameters added next.
                    sql3 += " and pc.INTOPATHTIME > @STARTTIME AND pc.INTOPATHTIME <= @ENDTIME";
                    // Truncates the start to midnight, so any time-of-day part of startTime is
                    // ignored.
                    c.Add("@STARTTIME", startTime.Value.Date);
                    // Formats the end date as yyyy-MM-dd and parses it back with " 23:59:59". This
                    // moves the bound to the last second of that day, so the whole end day is
                    // included.
                    c.Add("@ENDTIME", DateTime.Parse(endTime.Value.ToString("yyyy-MM-dd") + " 23:59:59"));
                }
                // The office condition goes only into the outer query, which filters by the
                // pathway's office; the subqueries r and m are not limited by office.
                if (!string.IsNullOrEmpty(officeID))
                {
                    // Uses the T_OFFICE table name directly, matching the outer join
                    // T_OFFICE.OFFICEID = c.OFFICEID.
                    sql1 = " and T_OFFICE.OFFICEID=@OFFICEID";
                    c.Add("@OFFICEID", officeID);
                }
                if (!string.IsNullOrEmpty(pathid))
                {
                    // Here c is the CP_CLINICALPATH alias in the outer query, while sql3 applies
                    // the same ID to pc in the subqueries.
                    sql2 += " and c.CLINICALPATHID = @PATHID";
                    sql3 += " and pc.CLINICALPATHID = @PATHID";
                    c.Add("@PATHID", pathid);
                }

                // Argument order must match the placeholder numbers, because swapping sql2 and
                // sql3 would put the p and c aliases inside subqueries where they are not defined.
                _dataAccess.ExecuteDataset(string.Format(sql, sql1, sql2, sql3), c, ds);

                return ds;
            }
            catch (Exception ex)
            {
                // Wraps the error in the same way as GetInpathMoney, keeping the message and the
                // inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
    }

}
