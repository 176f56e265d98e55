/*
 * Reads inpatient stays and their pathological filing records for several lookups: by discharge or
 * settlement date with a row cap, by filing time and office, by discharge date and office, and by
 * stay or case identifier. Each method builds one SQL string, adds named parameters to a
 * QueryParameterCollection and runs it through the class's data member with ExecuteDataset, always
 * into a table named E_PATHOLOGICAL_INSTORAGE. Date-range lookups widen the end date to the last
 * second of its day. Any exception is rethrown as a LogonException that keeps the original message
 * and inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalInstorageDAO : IEntityDAO      
    {
        /// <summary>
        /// Returns at most Amount stays by discharge date range, ordered by INHOSID. With bFlag
        /// true only stays that already have a row in E_PATHOLOGICAL_INSTORAGE are returned, with
        /// their filing location columns. With bFlag false the filing table is not joined, so the
        /// rows lack CASENUMBER, ARCHIVES, FRAME and the other filing columns, and they come from
        /// first-page rows whose ISPIGEONHOLE is not 2.
        /// </summary>
        public EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime BeginDate, DateTime EndDate, Int32 Amount, Boolean bFlag)
        {
            String strSQL = "";
            EPathologicalInstorageData dataSource = new EPathologicalInstorageData();
            // Sized for the two date parameters added after the switch; the row cap is written
            // into the SQL text instead.
            QueryParameterCollection parms = new QueryParameterCollection(2);
            try
            {
                // The row cap needs different SQL per database: Oracle gets ROWNUM, and every
                // other type falls to the default branch and gets FETCH FIRST.
                switch (data.DatabaseType)
                {
                    
                    case DatabaseType.Oracle:

                        if (bFlag)
                        {
                            // ROWNUM is assigned before an ORDER BY at the same level, so sorting
                            // happens in the inner query and the outer WHERE keeps the first
                            // Amount rows of that sorted set. For example, Amount 50 with 80
                            // matching stays gives the 50 lowest INHOSID values. A zero Amount
                            // gives no rows. The H.MARK condition drops stays carrying that mark
                            // but keeps those with a null mark.
                            strSQL = @" SELECT * FROM ( SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR  ,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE  ,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,  T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO  T  WHERE E.INHOSID=EP.INHOSID AND E.CURRENTINHOSMARK=EP.CURRENTINHOSMARK AND E.INHOSID=H.INHOSID  AND E.CURRENTINHOSMARK=H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID    AND EP.LEAVEHOSDATE>=:BEGINDATE  AND EP.LEAVEHOSDATE<=:ENDDATE  AND (H.MARK<>'中途结转' OR H.MARK IS NULL)  ORDER BY E.INHOSID ASC ) WHERE ROWNUM <="
                                                              + Amount // 医生站接口的借阅数量
                                + " ORDER BY INHOSID ASC ";
                        }
                        else
                        {
                            // The two branches date a stay differently: the first by
                            // EP.LEAVEHOSDATE from the leave-hospital record, the second by
                            // HBR.BALANCEDATE from a balance row with OPERATETYPE 1, returned
                            // under the same OUTHOSDATE alias. Only the first branch applies the
                            // H.MARK filter. UNION ALL keeps a stay twice if it matches both
                            // branches, and both copies count toward Amount.
                            strSQL = @"SELECT * FROM ( "+
                                     //已经出对象统计数据
                                     "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEHOSDIAGNOSE_0  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,  T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICALFIRSTPAGE  EP, H_LEAVEHOS_RECORD H, T_PATIENT_INFO  T  WHERE EP.ISPIGEONHOLE <> 2 AND EP.INHOSID=H.INHOSID AND EP.CURRENTINHOSMARK=H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID  AND EP.LEAVEHOSDATE >=:BEGINDATE  AND EP.LEAVEHOSDATE <=:ENDDATE  AND (H.MARK<>'中途结转' OR H.MARK IS NULL)  UNION ALL "+
                                     //还没有出对象统计的首页数据
                                     "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,HBR.BALANCEDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,  T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICALFIRSTPAGE EP, H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR, T_PATIENT_INFO  T  WHERE EP.ISPIGEONHOLE <> 2 AND EP.INHOSID = HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID = HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=1 AND HBR.BALANCEDATE>=:BEGINDATE  AND HBR.BALANCEDATE<=:ENDDATE  "+
                                     " ORDER BY INHOSID ASC ) T WHERE ROWNUM <=" + Amount // 医生站接口的借阅数量
                                         + " ORDER BY INHOSID ASC ";
                        }
                        break;

                    default:
                        if (bFlag)
                        {
                            // Same selection as the Oracle bFlag branch, but the cap is a FETCH
                            // FIRST clause after the ORDER BY, so no subquery is needed.
                            strSQL = @"SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE AS EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID  AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE AND (H.MARK<>'中途结转' OR H.MARK IS NULL) ORDER BY  INHOSID ASC  FETCH FIRST "
                                + Amount // 医生站接口的借阅数量
                                + " ROWS ONLY";
                        }
                        else
                        {
                            // The trailing ORDER BY and FETCH FIRST apply to the whole UNION ALL
                            // result, so the cap is taken after both branches are merged and
                            // sorted, just as the Oracle subquery does.
                            strSQL = 
                                     //已经出对象统计数据
                                     "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICALFIRSTPAGE AS EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T WHERE EP.ISPIGEONHOLE <> 2 AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE AND (H.MARK<>'中途结转' OR H.MARK IS NULL) UNION ALL " + 
                                     //还没有出对象统计的首页数据
                                     "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,HBR.BALANCEDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T WHERE EP.ISPIGEONHOLE <> 2 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND OPERATETYPE = 1 AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE ORDER BY INHOSID ASC FETCH FIRST "
                                     + Amount // 医生站接口的借阅数量
                                     + " ROWS ONLY ";
                        }
                        break;
                }
                // BeginDate is passed with its time of day unchanged, so a begin value later than
                // midnight excludes earlier records from that day.
                parms.Add(":BEGINDATE", BeginDate);
                // Formatting as yyyy-MM-dd 23:59:59 and parsing back moves the end to the last
                // whole second of that day. An EndDate at 08:30 becomes 23:59:59 the same day, so
                // the inclusive <= test covers the full day. Values after 23:59:59 but inside that
                // last second still fall outside the range.
                parms.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

               
                // The rows land in the E_PATHOLOGICAL_INSTORAGE table of the typed data set
                // whichever query ran, so callers read one table name for both bFlag shapes.
                data.ExecuteDataset(strSQL, parms, dataSource, "E_PATHOLOGICAL_INSTORAGE");

                return dataSource;
            }
            catch (Exception exp)
            {                
                // Database and parsing errors alike are rethrown as LogonException with the
                // original message, and the caught exception is kept as the inner exception.
                throw new LogonException(exp.Message, exp); 
            }
        }

        /// <summary>
        /// Finds filed stays by filing time (E.INSTORAGEOPTIME) rather than discharge date, for one
        /// office. There is no row cap and no switch on the database type.
        /// </summary>
        public EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime strBeginDate, DateTime strEndDate, String strOutHosOffice)
        {
            String strSQL = "";
            EPathologicalInstorageData dataSource = new EPathologicalInstorageData();
            QueryParameterCollection parms = new QueryParameterCollection(3);
            try
            {              
                // The first branch matches the office on the first page's EP.LEAVEOFFICEID and
                // keeps the H.MARK filter. The second branch matches it on the inpatient record's
                // HIR.INHOSOFFICEID and requires a balance row with OPERATETYPE 1. Both branches
                // join E_PATHOLOGICAL_INSTORAGE, so only filed stays appear. The final ORDER BY
                // INHOSID sorts the merged result.
                strSQL = @" SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR ,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE ,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO  T WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID   AND EP.LEAVEOFFICEID = :OFFICE AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE AND (H.MARK<>'中途结转' OR H.MARK IS NULL) UNION ALL SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR ,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK, EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE ,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO  T WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HIR.INHOSOFFICEID=:OFFICE and OPERATETYPE=1 and E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE "+
                      " ORDER BY INHOSID";

                // :OFFICE is added once but referenced in both branches of the union.
                parms.Add(":OFFICE", strOutHosOffice);
                parms.Add(":BEGINDATE", strBeginDate);
                parms.Add(":ENDDATE", Convert.ToDateTime(strEndDate.ToString("yyyy-MM-dd 23:59:59")));

                data.ExecuteDataset(strSQL, parms, dataSource, "E_PATHOLOGICAL_INSTORAGE");

                return dataSource;
            }
            catch (Exception exp)
            { 
                throw new LogonException(exp.Message, exp); 
            }
        }

        /// <summary>
        /// Overload of the capped discharge-date query: it takes an office instead of Amount and
        /// bFlag, returns every match, and uses one SQL text for all database types.
        /// </summary>
        public EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate, String strOutHosOffice)
        {
            String strSQL = "";
            EPathologicalInstorageData dataSource = new EPathologicalInstorageData();
            QueryParameterCollection parms = new QueryParameterCollection(3);
            try
            {              
                // Only stays with a filing row and a leave-hospital record are returned. Stays
                // known only through a balance record do not appear here.
                strSQL = @"SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR ,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE ,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO  T WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID   AND EP.LEAVEOFFICEID = :OFFICE AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE AND (H.MARK<>'中途结转' OR H.MARK IS NULL) ORDER BY E.INHOSID ASC"; 

                parms.Add(":OFFICE", strOutHosOffice);
                parms.Add(":BEGINDATE", strBeginDate);
                parms.Add(":ENDDATE", Convert.ToDateTime(strEndDate.ToString("yyyy-MM-dd 23:59:59")));

                data.ExecuteDataset(strSQL, parms, dataSource, "E_PATHOLOGICAL_INSTORAGE");

                return dataSource;
            }
            catch (Exception exp)
            { 
                throw new LogonException(exp.Message, exp); 
            }
        }

        /// <summary>
        /// Looks up one stay by INHOSID, even though the value is bound to a parameter named
        /// :CASENUMBER. bFlag selects the same two shapes as in the capped date query: filed stays
        /// with their filing columns, or first-page rows whose ISPIGEONHOLE is not 2 without them.
        /// No ORDER BY is applied.
        /// </summary>
        public EPathologicalInstorageData QueryPathologicalInstorageInfoByPathologicalNum(String strPathologicalNum,Boolean bFlag)
        {
            String strSQL = "";
            EPathologicalInstorageData dataSource = new EPathologicalInstorageData();
            QueryParameterCollection parms = new QueryParameterCollection(1);
            try
            {
                if (bFlag)
                {
                    strSQL = @" SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR  ,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE  ,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,  T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO  T  WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID  AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID    AND E.INHOSID = :CASENUMBER  AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"; 
                }
                else
                {
                    // Unlike the capped date query, the second branch takes OUTHOSDATE from
                    // HBR.LEAVEHOSDATE rather than HBR.BALANCEDATE, and it has no date filter.
                    strSQL = "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,  T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO  T  WHERE EP.ISPIGEONHOLE <>2 AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID   AND EP.INHOSID = :CASENUMBER  AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"+
                          "UNION ALL "+
                          "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,HBR.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,  T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR, T_PATIENT_INFO  T  WHERE EP.ISPIGEONHOLE <> 2 AND EP.INHOSID = HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID = HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID=T.DIAGNOSEID AND HBR.OPERATETYPE=1 AND EP.INHOSID = :CASENUMBER "; 
                }

                // The single value is bound to :CASENUMBER, which appears in each branch that uses
                // it.
                parms.Add(":CASENUMBER", strPathologicalNum);

                data.ExecuteDataset(strSQL, parms, dataSource, "E_PATHOLOGICAL_INSTORAGE");

                return dataSource;
            }
            catch (Exception exp)
            { 
                throw new LogonException(exp.Message, exp); 
            }
        }

        /// <summary>
        /// Overload without bFlag: it always joins the filing table and merges the leave-hospital
        /// route with the inpatient-plus-balance route for one INHOSID.
        /// </summary>
        public EPathologicalInstorageData QueryPathologicalInstorageInfoByPathologicalNum(String strPathologicalNum)
        {
            String strSQL = "";
            EPathologicalInstorageData dataSource = new EPathologicalInstorageData();
            // Results first go into this separate DataSet, and the dataSource created above is
            // replaced by the value RemoveRepateRecorda returns.
            DataSet dsSource=new DataSet();
            QueryParameterCollection parms = new QueryParameterCollection(1);
            try
            {
                // Here alias H names H_INHOS_RECORD in the second branch, not H_LEAVEHOS_RECORD,
                // and that branch has no H.MARK filter. Because of UNION ALL, a stay that matches
                // both routes comes back twice from this query.
                strSQL = " SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR  ,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE  ,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,  T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO  T  WHERE E.INHOSID=EP.INHOSID AND E.CURRENTINHOSMARK=EP.CURRENTINHOSMARK AND E.INHOSID=H.INHOSID  AND E.CURRENTINHOSMARK=H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND E.INHOSID=:CASENUMBER  AND (H.MARK<>'中途结转' OR H.MARK IS NULL)  UNION ALL  SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR  ,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE  ,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSSCENE_0,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,  T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_INHOS_RECORD H,T_PATIENT_INFO  T,H_BALANCE_RECORD HBR  WHERE E.INHOSID=EP.INHOSID AND E.CURRENTINHOSMARK=EP.CURRENTINHOSMARK AND E.INHOSID=H.INHOSID  AND E.CURRENTINHOSMARK=H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID  AND H.INHOSID=HBR.INHOSID AND H.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK AND OPERATETYPE=1   AND E.INHOSID=:CASENUMBER "; 


                parms.Add(":CASENUMBER", strPathologicalNum);

                data.ExecuteDataset(strSQL, parms, dsSource, "E_PATHOLOGICAL_INSTORAGE");
                // The merged rows, possibly including a stay twice, are handed to
                // RemoveRepateRecorda, and its result is what the caller receives.
                dataSource = RemoveRepateRecorda(dsSource);
                return dataSource;
            }
            catch (Exception exp)
            { 
                throw new LogonException(exp.Message, exp); 
            }
        }
        

        /// <summary>
        /// Despite the filing table being joined, the stay is found through the leave-hospital
        /// record's INHOSID, and filing rows are matched by E.CASENUMBER = H.CASEID instead of by
        /// INHOSID and stay number.
        /// </summary>
        public EPathologicalInstorageData QueryPathologicalInstorageInfoByInhosid(String strInhosid)
        {
            String strSQL = "";
            EPathologicalInstorageData dataSource = new EPathologicalInstorageData();
            QueryParameterCollection parms = new QueryParameterCollection(1);
            try
            {
                // The office name comes from T_OFFICE through the admitting office
                // H.INHOSOFFICEID, and INHOSTIMES is returned under its own name. A stay with no
                // filing row, no office row or a matching H.MARK yields an empty table.
                strSQL = @"SELECT E.CASENUMBER,H.INHOSID,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,
                         H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,H.LEAVEHOSDATE AS OUTHOSDATE,
                         T_o.OFFICE AS OUTHOSOFFICE,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,
                         E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK  
                         FROM E_PATHOLOGICAL_INSTORAGE E,T_PATIENT_INFO T,
                         H_LEAVEHOS_RECORD H,T_OFFICE T_o
                         WHERE E.CASENUMBER = H.CASEID AND H.DIAGNOSEID = T.DIAGNOSEID 
                         AND H.INHOSOFFICEID = T_o.OFFICEID 
                         AND (H.MARK<>'中途结转' OR H.MARK IS NULL)
                         AND H.INHOSID = :INHOSID"; 


                // The same INHOSID can have several leave-hospital rows, one per stay number, so
                // more than one row may come back.
                parms.Add(":INHOSID", strInhosid);

                data.ExecuteDataset(strSQL, parms, dataSource, "E_PATHOLOGICAL_INSTORAGE");

                return dataSource;
            }
            catch (Exception exp)
            { 
                throw new LogonException(exp.Message, exp); 
            }
        }
    }
}
