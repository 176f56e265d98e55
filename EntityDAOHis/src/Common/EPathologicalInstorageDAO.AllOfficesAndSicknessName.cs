/*
 * Runs read-only reports over hospital-stay data and returns the rows as DataSets. A single
 * pattern repeats in each query method: it builds Oracle-style named parameters (":NAME"), picks
 * one fixed SQL text, fills a DataSet through data.ExecuteDataset, and wraps any failure in a
 * LogonException. Each SQL text is a UNION ALL of two branches. One branch reads discharge rows
 * from H_LEAVEHOS_RECORD. The other reads in-hospital rows from H_INHOS_RECORD joined to
 * H_BALANCE_RECORD with OPERATETYPE = 1. The int flag parameters choose between rows whose
 * E_PATHOLOGICALFIRSTPAGE.ISPIGEONHOLE is 2, joined to E_PATHOLOGICAL_INSTORAGE, and rows whose
 * ISPIGEONHOLE is 0.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalInstorageDAO:IEntityDAO
    {
        /// <summary>
        /// Returns visits across all offices whose first-page leave date falls between BeginDate
        /// and the end of EndDate's day. With flag 0 it returns rows with ISPIGEONHOLE = 2 that
        /// also have an E_PATHOLOGICAL_INSTORAGE row. With any other flag value (1, -1 or anything
        /// else) it returns rows with ISPIGEONHOLE = 0, without the instorage columns. Unlike the
        /// other queries here, the raw rows go through RemoveRepateRecorda, and that call's result
        /// is what the caller receives.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyAllOffice(DateTime BeginDate, DateTime EndDate,int flag)
        {
            string CommandText = "";
            // This instance is never handed back. On success it is replaced by the object
            // RemoveRepateRecorda returns, and on failure the method throws.
            EPathologicalInstorageData ds = new EPathologicalInstorageData();
            // Receives the raw UNION ALL rows before they are passed to RemoveRepateRecorda.
            DataSet dataSet = new DataSet();
            // Constructed with 2, the number of parameters added below.
            QueryParameterCollection parameters = new QueryParameterCollection(2);

            // BeginDate is bound unchanged, so its time of day counts. A BeginDate at 08:00
            // excludes visits that left earlier that same day.
            parameters.Add(":BEGINDATE", BeginDate);
            // EndDate is reformatted with a fixed time of 23:59:59 and parsed back. That way the
            // "<=" tests take in the whole end day whatever time EndDate carried. For example, an
            // EndDate at 00:00 would otherwise drop a leave at 14:30 that day, but after this step
            // it passes.
            parameters.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
            try
            {
                // Only the value 0 selects the stored-record query. Every other value falls
                // through to the ISPIGEONHOLE = 0 query.
                if (flag == 0)
                {
                    // The first branch joins the instorage row, the first page and the leave
                    // record on INHOSID plus the visit counter (CURRENTINHOSMARK = INHOSTIMES). It
                    // dates rows by EP.LEAVEHOSDATE and keeps only leave records whose MARK is
                    // empty or null. The second branch joins the in-hospital record and its
                    // balance record with OPERATETYPE = 1, and it dates rows by HBR.LEAVEHOSDATE
                    // instead of the first-page date. The final ORDER BY INHOSID sorts the
                    // combined result, not just the second branch.
                    CommandText = @"SELECT E.INHOSID,
                                       E.CURRENTINHOSMARK,
                                       E.CASENUMBER,
                                       E.INSTORAGEOPTIME,
                                       E.INSTORAGEOPID,
                                       E.INSTORAGEOPSHOW,
                                       E.MARK,
                                       E.STORAGEMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE
                                  FROM E_PATHOLOGICAL_INSTORAGE  E,
                                       H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                                 WHERE EP.ISPIGEONHOLE = 2 AND
                                                  EP.LEAVEHOSDATE >= :BEGINDATE
                                               AND EP.LEAVEHOSDATE <= :ENDDATE
                                       AND E.INHOSID = EP.INHOSID
                                       AND E.CURRENTINHOSMARK =
                                              EP.CURRENTINHOSMARK
                                       AND E.INHOSID = H.INHOSID
                                       AND E.CURRENTINHOSMARK = H.INHOSTIMES
                                       AND H.DIAGNOSEID = T.DIAGNOSEID
                                       and (H.MARK='' or H.MARK is null)
                          UNION ALL
                          SELECT E.INHOSID,
                                 E.CURRENTINHOSMARK,
                                 E.CASENUMBER,
                                 E.INSTORAGEOPTIME,
                                 E.INSTORAGEOPID,
                                 E.INSTORAGEOPSHOW,
                                 E.MARK,
                                 E.STORAGEMARK,
                                 EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                 EP.ENTERHOSDATE AS INHOSDATE,
                                 EP.LEAVEHOSDATE AS OUTHOSDATE,
                                 EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                 EP.COMEHOSDOCTOR,
                                 T.DIAGNOSEID,
                                 T.PATIENTNAME,
                                 T.AGE,
                                 T.SEX,
                                 T.WORKUNIT AS REGISTEREDADDRESS,
                                 T.TELEPHONE
                            FROM E_PATHOLOGICAL_INSTORAGE  E,
                                 E_PATHOLOGICALFIRSTPAGE EP,
                                 H_INHOS_RECORD HIR,
                                 H_BALANCE_RECORD HBR,
                                 T_PATIENT_INFO T
                           WHERE EP.ISPIGEONHOLE = 2
                             AND E.INHOSID = EP.INHOSID
                             AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK
                             AND E.INHOSID=HIR.INHOSID
                             AND E.CURRENTINHOSMARK = HIR.INHOSTIMES
                             AND E.INHOSID=HBR.INHOSID
                             AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK
                             AND HIR.DIAGNOSEID = T.DIAGNOSEID
                             AND HBR.OPERATETYPE = 1
                             AND HBR.LEAVEHOSDATE >= :BEGINDATE
                             AND HBR.LEAVEHOSDATE <= :ENDDATE
                           ORDER BY INHOSID ";
                }
                else
                { 
                    // Same two-branch shape as the flag 0 text, but with ISPIGEONHOLE = 0 and no
                    // E_PATHOLOGICAL_INSTORAGE join. The rows therefore lack CASENUMBER,
                    // INSTORAGEOPTIME, INSTORAGEOPID, INSTORAGEOPSHOW, MARK and STORAGEMARK. Any
                    // caller reading those columns must check which flag it passed.
                    CommandText = @"SELECT EP.INHOSID,
                                       EP.CURRENTINHOSMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE
                                  FROM H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                                 WHERE EP.ISPIGEONHOLE = 0 AND
                                                  EP.LEAVEHOSDATE >= :BEGINDATE
                                               AND EP.LEAVEHOSDATE <= :ENDDATE
                                       AND EP.INHOSID = H.INHOSID
                                       AND EP.CURRENTINHOSMARK =
                                              H.INHOSTIMES
                                       AND H.DIAGNOSEID = T.DIAGNOSEID
                                       and (H.MARK='' or H.MARK is null)
                          UNION ALL
                          SELECT EP.INHOSID,
                                 EP.CURRENTINHOSMARK,
                                 EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                 EP.ENTERHOSDATE AS INHOSDATE,
                                 EP.LEAVEHOSDATE AS OUTHOSDATE,
                                 EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                 EP.COMEHOSDOCTOR,
                                 T.DIAGNOSEID,
                                 T.PATIENTNAME,
                                 T.AGE,
                                 T.SEX,
                                 T.WORKUNIT AS REGISTEREDADDRESS,
                                 T.TELEPHONE
                            FROM E_PATHOLOGICALFIRSTPAGE EP,
                                 H_INHOS_RECORD HIR,
                                 H_BALANCE_RECORD HBR,
                                 T_PATIENT_INFO T
                           WHERE EP.ISPIGEONHOLE = 0
                             AND EP.INHOSID=HIR.INHOSID
                             AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES
                             AND EP.INHOSID=HBR.INHOSID
                             AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK
                             AND HIR.DIAGNOSEID = T.DIAGNOSEID
                             AND HBR.OPERATETYPE = 1
                             AND HBR.LEAVEHOSDATE >= :BEGINDATE
                             AND HBR.LEAVEHOSDATE <= :ENDDATE
                        
                       ORDER BY INHOSID ";

                    
                }
                // Both flag variants are loaded into a table named "E_PATHOLOGICAL_INSTORAGE",
                // even though their column sets differ. Because UNION ALL keeps duplicates, a
                // visit that matches both branches arrives here twice.
                data.ExecuteDataset(CommandText, parameters, dataSet, "E_PATHOLOGICAL_INSTORAGE");
                // The DataSet filled above is the input to RemoveRepateRecorda. Whatever it
                // returns becomes the method's result.
                ds = RemoveRepateRecorda(dataSet);
                return ds;
            }
            catch (Exception e)
            {
                // Any failure, whether from SQL, the date parse or RemoveRepateRecorda, is
                // rethrown as a LogonException. The exception keeps the original message and holds
                // the original exception as its inner exception.
                throw new LogonException(e.Message, e);
            }
        }



        /// <summary>
        /// 查询全部科室未将病历归档的数据
        /// </summary>
        public DataSet QueryPIIbyAllOffice_NotInPageNotCallBack()
        {
            string CommandText = "";
            // A plain DataSet is returned here, not the typed EPathologicalInstorageData used by
            // the other queries.
            DataSet dataSet = new DataSet();
            try
            {
                // The first branch takes in-hospital records with INHOSSTATE = 1 that have a
                // balance row with OPERATETYPE = 1. The second takes leave records whose MARK is
                // empty or null. Both drop any visit that has an E_PATHOLOGICALFIRSTPAGE row,
                // matched on INHOSID and INHOSTIMES = CURRENTINHOSMARK. Office names come from
                // T_OFFICE joined twice. INOFFICE and LEAVEOFFICE both come from INHOSOFFICEID
                // (alias C), and OUTOFFICE comes from ENTERHOSOFFICEID (alias E). There is no date
                // filter and no ORDER BY, so row order is whatever the database yields.
                CommandText = @"SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.PATIENTNAME,B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE   FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E  WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID  
                             AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM  E_PATHOLOGICALFIRSTPAGE  WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.PATIENTNAME,B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE  FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E  WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID and (A.MARK='' or A.MARK is null)  
                             AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE  WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) ";
                // Called without parameters because the text has no placeholders. Rows land in a
                // table named "E_PATHOLOGICAL_Not_INSTORAGE", which callers must use instead of
                // the name the other queries use.
                data.ExecuteDataset(CommandText, dataSet, "E_PATHOLOGICAL_Not_INSTORAGE");
                return dataSet;
            }
            catch (Exception e)
            {
                // Failures are wrapped exactly as in the other queries here.
                throw new LogonException(e.Message, e);
            }
        }



        /// <summary>
        /// 查询全部科室未将病历归档的数据
        /// </summary>
        public DataSet QueryPIIbyAllOffice_NotInPageNotCallBack(DateTime BeginDate, DateTime EndDate)
        {
            string CommandText = "";
            DataSet dataSet = new DataSet();
            // Constructed with 2, matching the two date parameters.
            QueryParameterCollection parameters = new QueryParameterCollection(2);

            // BeginDate is bound as given, including its time of day.
            parameters.Add(":BEGINDATE", BeginDate);
            // The end bound is moved to 23:59:59 of EndDate's day, so a whole-day range such as
            // 00:00 to 00:00 of one day still covers that full day.
            parameters.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

            try
            {
                // Same text as the parameterless overload, plus a leave-date range in each branch.
                // The in-hospital branch filters on the balance record's D.LEAVEHOSDATE, and the
                // leave branch filters on its own A.LEAVEHOSDATE. A visit is therefore dated by
                // whichever table its branch reads.
                CommandText = @"SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.PATIENTNAME,B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE   FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E  WHERE D.LEAVEHOSDATE>=:BEGINDATE AND D.LEAVEHOSDATE<=:ENDDATE AND   A.INHOSSTATE=1 AND D.OPERATETYPE = 1 AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID  
                             AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM  E_PATHOLOGICALFIRSTPAGE  WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.PATIENTNAME,B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE  FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E  WHERE A.LEAVEHOSDATE>=:BEGINDATE AND A.LEAVEHOSDATE<=:ENDDATE AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID and (A.MARK='' or A.MARK is null)  
                             AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE  WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) ";
                // Uses the same "E_PATHOLOGICAL_Not_INSTORAGE" table name as the parameterless
                // overload, so both overloads can feed the same caller code.
                data.ExecuteDataset(CommandText, parameters, dataSet, "E_PATHOLOGICAL_Not_INSTORAGE");
                return dataSet;
            }
            catch (Exception e)
            {
                // Any exception, including one from the query, is wrapped with its message kept
                // and the original attached as the inner exception.
                throw new LogonException(e.Message, e);
            }
        }




        /// <summary>
        /// Returns visits whose first-page primary leave diagnosis equals sicknessname, with no
        /// date limit. Flag 0 selects ISPIGEONHOLE = 2 rows joined to E_PATHOLOGICAL_INSTORAGE, and
        /// any other value selects ISPIGEONHOLE = 0 rows. Unlike QueryPIIbyAllOffice, the rows go
        /// straight into the typed result, so duplicates from the two UNION ALL branches are kept.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbySicknessName(string sicknessname,int flag)
        {
            string CommandText = "";
            // The typed result object, filled directly by ExecuteDataset and returned as is.
            EPathologicalInstorageData ds = new EPathologicalInstorageData();
            QueryParameterCollection parameters = new QueryParameterCollection(1);

            // The name is compared with "=", so only an exact match on EP.LEAVEHOSDIAGNOSE_0 is
            // returned. Partial text or a differently spaced name yields no rows.
            parameters.Add(":SICKNESSNAME", sicknessname);
            try
            {
                // Only 0 selects the stored-record query. Every other value, not just 1, selects
                // the ISPIGEONHOLE = 0 query.
                if (flag == 0)
                {
                    // The leave branch here excludes records whose MARK equals the fixed text in
                    // the query, rather than keeping only empty marks as QueryPIIbyAllOffice does.
                    // The explicit "OR H.MARK IS NULL" is needed because "<>" is never true
                    // against NULL, so NULL-marked rows would otherwise vanish. The balance branch
                    // has no mark filter at all.
                    CommandText = @"SELECT E.INHOSID,
                                       E.CURRENTINHOSMARK,
                                       E.CASENUMBER,
                                       E.INSTORAGEOPTIME,
                                       E.INSTORAGEOPID,
                                       E.INSTORAGEOPSHOW,
                                       E.MARK,
                                       E.STORAGEMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE
                                  FROM E_PATHOLOGICAL_INSTORAGE  E,
                                       H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                                 WHERE EP.LEAVEHOSDIAGNOSE_0 = :SICKNESSNAME
                                       AND EP.ISPIGEONHOLE = 2
                                       AND E.INHOSID = EP.INHOSID
                                       AND E.CURRENTINHOSMARK =
                                              EP.CURRENTINHOSMARK
                                       AND E.INHOSID = H.INHOSID
                                       AND E.CURRENTINHOSMARK = H.INHOSTIMES
                                       AND H.DIAGNOSEID = T.DIAGNOSEID
                                       AND (H.MARK<>'中途结转' OR H.MARK IS NULL)
                          UNION ALL
                          SELECT E.INHOSID,
                                 E.CURRENTINHOSMARK,
                                 E.CASENUMBER,
                                 E.INSTORAGEOPTIME,
                                 E.INSTORAGEOPID,
                                 E.INSTORAGEOPSHOW,
                                 E.MARK,
                                 E.STORAGEMARK,
                                 EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                 EP.ENTERHOSDATE AS INHOSDATE,
                                 EP.LEAVEHOSDATE AS OUTHOSDATE,
                                 EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                 EP.COMEHOSDOCTOR,
                                 T.DIAGNOSEID,
                                 T.PATIENTNAME,
                                 T.AGE,
                                 T.SEX,
                                 T.WORKUNIT AS REGISTEREDADDRESS,
                                 T.TELEPHONE
                            FROM E_PATHOLOGICAL_INSTORAGE  E,
                                 E_PATHOLOGICALFIRSTPAGE EP,
                                 H_INHOS_RECORD HIR,
                                 H_BALANCE_RECORD HBR,
                                 T_PATIENT_INFO T
                           WHERE EP.LEAVEHOSDIAGNOSE_0 = :SICKNESSNAME
                                 AND EP.ISPIGEONHOLE = 2
                                 AND E.INHOSID = EP.INHOSID
                                 AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK
                                 AND E.INHOSID=HIR.INHOSID
                                 AND E.CURRENTINHOSMARK = HIR.INHOSTIMES
                                 AND E.INHOSID=HBR.INHOSID
                                 AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK
                                 AND HIR.DIAGNOSEID = T.DIAGNOSEID
                                 AND HBR.OPERATETYPE = 1
                                 ORDER BY INHOSID ";
                }
                else
                {
                    // Same diagnosis and mark filters as the flag 0 text, but for ISPIGEONHOLE = 0
                    // and without the instorage join. As a result, the instorage columns such as
                    // CASENUMBER and STORAGEMARK are absent from these rows.
                    CommandText = @"SELECT EP.INHOSID,
                                       EP.CURRENTINHOSMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE
                                  FROM H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                                 WHERE EP.LEAVEHOSDIAGNOSE_0 = :SICKNESSNAME
                                       AND EP.ISPIGEONHOLE = 0
                                       AND (H.MARK<>'中途结转' OR H.MARK IS NULL)
                                       AND EP.INHOSID = H.INHOSID
                                       AND EP.CURRENTINHOSMARK = H.INHOSTIMES
                                       AND H.DIAGNOSEID = T.DIAGNOSEID
                          UNION ALL
                          SELECT EP.INHOSID,
                                 EP.CURRENTINHOSMARK,
                                 EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                 EP.ENTERHOSDATE AS INHOSDATE,
                                 EP.LEAVEHOSDATE AS OUTHOSDATE,
                                 EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                 EP.COMEHOSDOCTOR,
                                 T.DIAGNOSEID,
                                 T.PATIENTNAME,
                                 T.AGE,
                                 T.SEX,
                                 T.WORKUNIT AS REGISTEREDADDRESS,
                                 T.TELEPHONE
                            FROM E_PATHOLOGICALFIRSTPAGE EP,
                                 H_INHOS_RECORD HIR,
                                 H_BALANCE_RECORD HBR,
                                 T_PATIENT_INFO T
                           WHERE EP.LEAVEHOSDIAGNOSE_0 = :SICKNESSNAME
                                 AND EP.ISPIGEONHOLE = 0
                                 AND EP.INHOSID=HIR.INHOSID
                                 AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES
                                 AND EP.INHOSID=HBR.INHOSID
                                 AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK
                                 AND HIR.DIAGNOSEID = T.DIAGNOSEID
                                 AND HBR.OPERATETYPE = 1
                                 ORDER BY INHOSID ";
                
                }
                // Both variants fill a table named "E_PATHOLOGICAL_INSTORAGE" inside ds. No step
                // removes repeated rows here.
                data.ExecuteDataset(CommandText, parameters, ds, "E_PATHOLOGICAL_INSTORAGE");
                return ds;
            }
            catch (Exception e)
            {
                // Failures surface as a LogonException that wraps the original exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Combines the diagnosis match of the two-argument overload with a leave-date range from
        /// BeginDate to the end of EndDate's day. The column the range is tested against differs by
        /// branch and flag, so the same visit can be in range under one flag and out of range under
        /// the other.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbySicknessName(string sicknessname, DateTime BeginDate, DateTime EndDate, int flag)
        {
            string CommandText = "";
            EPathologicalInstorageData ds = new EPathologicalInstorageData();
            // Constructed with 3, the number of parameters added below.
            QueryParameterCollection parameters = new QueryParameterCollection(3);

            // An exact-match value for EP.LEAVEHOSDIAGNOSE_0, as in the overload without dates.
            parameters.Add(":SICKNESSNAME", sicknessname);
            parameters.Add(":BEGINDATE", BeginDate);
            // The end bound becomes 23:59:59 on EndDate's day. For example, a discharge at 18:00
            // on the end day passes, while with the raw midnight value it would not.
            parameters.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
            try
            {
                // A zero flag selects the stored-record query. Every other value selects the
                // ISPIGEONHOLE = 0 query.
                if (flag == 0)
                {
                    // The leave branch tests the range on EP.LEAVEHOSDATE. The balance branch
                    // tests it on HBR.BALANCEDATE, the settlement date, not on any leave date. A
                    // record settled inside the range but discharged outside it is therefore still
                    // returned by the second branch.
                    CommandText = @"SELECT E.INHOSID,
                                       E.CURRENTINHOSMARK,
                                       E.CASENUMBER,
                                       E.INSTORAGEOPTIME,
                                       E.INSTORAGEOPID,
                                       E.INSTORAGEOPSHOW,
                                       E.MARK,
                                       E.STORAGEMARK,
                                       EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                       EP.ENTERHOSDATE AS INHOSDATE,
                                       EP.LEAVEHOSDATE AS OUTHOSDATE,
                                       EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                       EP.COMEHOSDOCTOR,
                                       T.DIAGNOSEID,
                                       T.PATIENTNAME,
                                       T.AGE,
                                       T.SEX,
                                       T.WORKUNIT AS REGISTEREDADDRESS,
                                       T.TELEPHONE
                                  FROM E_PATHOLOGICAL_INSTORAGE  E,
                                       H_LEAVEHOS_RECORD  H,
                                       E_PATHOLOGICALFIRSTPAGE  EP,
                                       T_PATIENT_INFO  T
                                 WHERE EP.LEAVEHOSDIAGNOSE_0 = :SICKNESSNAME
                                       AND EP.ISPIGEONHOLE = 2
                                       AND EP.LEAVEHOSDATE >= :BEGINDATE AND
                                                  EP.LEAVEHOSDATE <= :ENDDATE
                                       AND E.INHOSID = EP.INHOSID
                                       AND E.CURRENTINHOSMARK =
                                              EP.CURRENTINHOSMARK
                                       AND E.INHOSID = H.INHOSID
                                       AND E.CURRENTINHOSMARK = H.INHOSTIMES
                                       AND H.DIAGNOSEID = T.DIAGNOSEID
                                       AND (H.MARK<>'中途结转' OR H.MARK IS NULL)
                          UNION ALL
                          SELECT E.INHOSID,
                                 E.CURRENTINHOSMARK,
                                 E.CASENUMBER,
                                 E.INSTORAGEOPTIME,
                                 E.INSTORAGEOPID,
                                 E.INSTORAGEOPSHOW,
                                 E.MARK,
                                 E.STORAGEMARK,
                                 EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                 EP.ENTERHOSDATE AS INHOSDATE,
                                 EP.LEAVEHOSDATE AS OUTHOSDATE,
                                 EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                 EP.COMEHOSDOCTOR,
                                 T.DIAGNOSEID,
                                 T.PATIENTNAME,
                                 T.AGE,
                                 T.SEX,
                                 T.WORKUNIT AS REGISTEREDADDRESS,
                                 T.TELEPHONE
                            FROM E_PATHOLOGICAL_INSTORAGE  E,
                                 E_PATHOLOGICALFIRSTPAGE EP,
                                 H_INHOS_RECORD HIR,
                                 H_BALANCE_RECORD HBR,
                                 T_PATIENT_INFO T
                           WHERE EP.LEAVEHOSDIAGNOSE_0 = :SICKNESSNAME
                                 AND EP.ISPIGEONHOLE = 2
                                 AND E.INHOSID = EP.INHOSID
                                 AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK
                                 AND E.INHOSID=HIR.INHOSID
                                 AND E.CURRENTINHOSMARK = HIR.INHOSTIMES
                                 AND E.INHOSID=HBR.INHOSID
                                 AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK
                                 AND HIR.DIAGNOSEID = T.DIAGNOSEID
                                 AND HBR.OPERATETYPE = 1
                                 AND HBR.BALANCEDATE >= :BEGINDATE
                                 AND HBR.BALANCEDATE <= :ENDDATE
                               ORDER BY INHOSID ";
                }
                else
                { 
                    // With a nonzero flag, both branches test the range on the first page's
                    // EP.LEAVEHOSDATE, unlike the flag 0 text. Here one date column decides
                    // inclusion for every row.
                    CommandText = @" SELECT EP.INHOSID,
                                     EP.CURRENTINHOSMARK,
                                     EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                     EP.ENTERHOSDATE AS INHOSDATE,
                                     EP.LEAVEHOSDATE AS OUTHOSDATE,
                                     EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                     EP.COMEHOSDOCTOR,
                                     T.DIAGNOSEID,
                                     T.PATIENTNAME,
                                     T.AGE,
                                     T.SEX,
                                     T.WORKUNIT AS REGISTEREDADDRESS,
                                     T.TELEPHONE 
                                FROM H_LEAVEHOS_RECORD  H,
                                     E_PATHOLOGICALFIRSTPAGE  EP,
                                     T_PATIENT_INFO  T
                                 WHERE EP.LEAVEHOSDIAGNOSE_0 = :SICKNESSNAME
                                       AND EP.ISPIGEONHOLE = 0 
                                       AND (H.MARK<>'中途结转' OR H.MARK IS NULL) 
                                       AND EP.INHOSID = H.INHOSID
                                       AND EP.CURRENTINHOSMARK = H.INHOSTIMES
                                       AND H.DIAGNOSEID = T.DIAGNOSEID 
                                       AND EP.LEAVEHOSDATE >= :BEGINDATE
                                               AND EP.LEAVEHOSDATE <= :ENDDATE
                          UNION ALL
                          SELECT EP.INHOSID,
                                 EP.CURRENTINHOSMARK,
                                 EP.LEAVEOFFICE AS OUTHOSOFFICE,
                                 EP.ENTERHOSDATE AS INHOSDATE,
                                 EP.LEAVEHOSDATE AS OUTHOSDATE,
                                 EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,
                                 EP.COMEHOSDOCTOR,
                                 T.DIAGNOSEID,
                                 T.PATIENTNAME,
                                 T.AGE,
                                 T.SEX,
                                 T.WORKUNIT AS REGISTEREDADDRESS,
                                 T.TELEPHONE
                            FROM E_PATHOLOGICALFIRSTPAGE EP,
                                 H_INHOS_RECORD HIR,
                                 H_BALANCE_RECORD HBR,
                                 T_PATIENT_INFO T
                           WHERE EP.LEAVEHOSDIAGNOSE_0 = :SICKNESSNAME
                                 AND EP.ISPIGEONHOLE = 0
                                 AND EP.INHOSID=HIR.INHOSID
                                 AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES
                                 AND EP.INHOSID=HBR.INHOSID
                                 AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK
                                 AND HIR.DIAGNOSEID = T.DIAGNOSEID
                                 AND HBR.OPERATETYPE = 1
                                 AND EP.LEAVEHOSDATE >= :BEGINDATE
                                 AND EP.LEAVEHOSDATE <= :ENDDATE
                               ORDER BY INHOSID ";
                }
                // Rows are written directly into ds under "E_PATHOLOGICAL_INSTORAGE", with UNION
                // ALL duplicates kept.
                data.ExecuteDataset(CommandText, parameters, ds, "E_PATHOLOGICAL_INSTORAGE");
                return ds;
            }
            catch (Exception e)
            {
                // Any error, whether from the date parse, the parameters or the query, is rethrown
                // as a LogonException carrying the original message and inner exception.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
