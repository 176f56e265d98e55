/*
 * Queries pathological record storage entries joined with patient, first-page and discharge or
 * in-hospital balance data, either for one INHOSID or over a date range on storage time or
 * discharge date, and returns them as EPathologicalInstorageData. The page query picks ROWNUM or
 * ROW_NUMBER paging from the data member's DatabaseType and runs the SQL. It then copies rows into
 * a fresh typed set, keeping the first row of each INHOSID and CURRENTINHOSMARK pair and reporting
 * later ones through repeatlist. The count method runs the matching union without paging so a
 * caller can size pages. QueryPIIbyInhosId fetches one INHOSID's rows and passes them through
 * RemoveRepateRecorda for the same deduplication without a report. Failures inside each public
 * method's try block are rethrown as LogonException with the original as inner exception.
 */
using System;

using System.Data;

using System.Collections;

using Sylatro.ExceptionManagement;

using Sylatro.Data;

using Sylatro.Framework;

using EntityData.His.Common;




namespace EntityDAO.His.Common

{

    public partial class EPathologicalInstorageDAO : IEntityDAO

    {

        /// <summary>

        /// 依据入库日期和病案状态查询

        /// </summary>

        /// <param name="BeginDate">起始入库日期</param>

        /// <param name="EndDate">终止入库日期</param>

        /// <param name="imode"> 0：通过病案号 1：按入库时间查询 2：按出院时间查询</param>

        /// <param name="INHOSID">首页序号</param>

        /// <returns></returns>

        public EPathologicalInstorageData QueryPathologicalInstorageInfoCommon(DateTime BeginDate, DateTime EndDate, int imode, int startNO, int endNO, string INHOSID, out ArrayList repeatlist)

        {

            // Builds one SQL text per database type and imode, runs it into ds, then copies ds
            // into the typed result ods so each INHOSID and CURRENTINHOSMARK pair appears once,
            // sending duplicates to repeatlist instead. startNO and endNO are inclusive row
            // positions used only by modes 1 and 2; mode 0 ignores them and returns every match.
            string strSql = string.Empty;

            EPathologicalInstorageData ods = new EPathologicalInstorageData();

            DataSet ds = new DataSet();



            // The same collection is cleared and refilled inside whichever case runs, so only the
            // parameters of the chosen query are sent.
            QueryParameterCollection qpc = new QueryParameterCollection(1);           

            try

            {

                // The default arm below serves every database type other than DB2 and uses ROWNUM
                // paging; C# still matches the DB2 case even though the default label comes first.
                DatabaseType CurrentDatabase = data.DatabaseType;

                switch (CurrentDatabase)

                {

                    default:

                        switch (imode)

                        {

                            // Mode 0 joins on E.CASENUMBER = H.CASEID and takes the discharge
                            // office name from T_OFFICE, whereas the date modes take dates and
                            // office from E_PATHOLOGICALFIRSTPAGE.
                            case 0: //通过病案号查询

                                // The MARK test keeps rows whose MARK is NULL through the explicit
                                // IS NULL branch, because a <> comparison with NULL is not true in
                                // SQL and would drop those rows.
                                strSql = "SELECT E.CASENUMBER,H.INHOSID,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,H.INHOSTIMES,E.CURRENTINHOSMARK,H.ENTERHOSDATE AS INHOSDATE," +

                                    "H.LEAVEHOSDATE AS OUTHOSDATE,T_o.OFFICE AS OUTHOSOFFICE,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID," +

                                    "E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK " +

                                    //2012-07-25 新产品对用户默认结果集屏蔽"中途结转又转回"病人   
                                    "FROM E_PATHOLOGICAL_INSTORAGE E,T_PATIENT_INFO T,H_LEAVEHOS_RECORD H,T_OFFICE T_o " +

                                    "WHERE E.CASENUMBER = H.CASEID AND H.DIAGNOSEID = T.DIAGNOSEID " +

                                    "AND H.INHOSOFFICEID = T_o.OFFICEID " +
                                    "AND (H.MARK<>'中途结转' OR H.MARK IS NULL)  " +
 
                                    "AND H.INHOSID = :INHOSID";

                                qpc.Clear();

                                qpc.Add("@INHOSID", INHOSID);

                                break;



                            // Mode 1 filters on the storage time E.INSTORAGEOPTIME and unions two
                            // sources: stays with a discharge record in H_LEAVEHOS_RECORD, and
                            // stays in H_INHOS_RECORD that have an H_BALANCE_RECORD row with
                            // OPERATETYPE = 1. UNION ALL keeps rows from both arms, so one stay
                            // matching both comes back twice and is caught by the deduplication
                            // loop below.
                            case 1://按首页入库时间查询

                                // endNO caps ROWNUM in the middle query and the outer query keeps
                                // RN >= startNO, so both ends are inclusive: startNO 21 and endNO
                                // 40 return positions 21 through 40, twenty rows. The bounds are
                                // ints formatted into the text rather than bound as parameters.
                                strSql = @" SELECT * FROM (SELECT ROWNUM RN, T1.* FROM (
  
  SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,
  EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,
  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE
  FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T
  WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID
  AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) 
  AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE

  UNION ALL

  SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,
  EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,
  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE
  FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T
  WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES
  AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND OPERATETYPE = 1
  AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE
  
  )  T1
  WHERE ROWNUM <= " + endNO.ToString() + ") T2 WHERE T2.RN >= " + startNO.ToString();



                                qpc.Clear();

                                // BeginDate is bound as given, so its time of day counts: a
                                // BeginDate at noon skips rows stored earlier that same day.
                                qpc.Add(":BEGINDATE", BeginDate);

                                // Rewriting EndDate as its own day at 23:59:59 makes the range
                                // include the whole end day whatever time EndDate carried; a value
                                // at midnight would otherwise exclude everything stored later that
                                // day.
                                qpc.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                                break;



                            // Mode 2 filters on the discharge date EP.LEAVEHOSDATE and reads only
                            // the H_LEAVEHOS_RECORD source, so stays without a discharge record
                            // are not returned here.
                            case 2://按出院时间查询

                                // Paging here numbers rows with ROWNUM in a wrapping query, the
                                // same way as in mode 1. With startNO 1 and endNO 20 the first 20
                                // rows are returned; a later page is taken by filtering on that
                                // row number in the outermost query.
                                strSql = @" SELECT * FROM (SELECT ROWNUM RN, T1.* FROM (
  
  SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,
  E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,
  EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,
  EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,
  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE
  FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T
  WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK 
  AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) 
  AND EP.LEAVEHOSDATE >= :BEGINDATE 
  AND EP.LEAVEHOSDATE <= :ENDDATE
  
  ) T1 WHERE ROWNUM <= " + endNO.ToString() + ") T2 WHERE T2.RN >= " + startNO.ToString();

                                qpc.Clear();

                                qpc.Add(":BEGINDATE", BeginDate);

                                qpc.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                                break;

                        }

                        break;

                    #region DB2

                    // The DB2 queries match the default ones column for column and filter for
                    // filter; only the paging syntax differs.
                    case DatabaseType.DB2:

                        switch (imode)

                        {

                            case 0:
                                strSql = "SELECT E.CASENUMBER,H.INHOSID,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,H.INHOSTIMES,E.CURRENTINHOSMARK,H.ENTERHOSDATE AS INHOSDATE," +

                                    "H.LEAVEHOSDATE AS OUTHOSDATE,T_o.OFFICE AS OUTHOSOFFICE,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID," +

                                    "E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK " +

                                //2012-07-25 新产品对用户默认结果集屏蔽"中途结转又转回"病人                                                                              
                                "FROM E_PATHOLOGICAL_INSTORAGE E,T_PATIENT_INFO T,H_LEAVEHOS_RECORD H,T_OFFICE T_o " +

                                    "WHERE E.CASENUMBER = H.CASEID AND H.DIAGNOSEID = T.DIAGNOSEID " +

                                    "AND H.INHOSOFFICEID = T_o.OFFICEID " +
                                    "AND (H.MARK <>'中途结转'  OR H.MARK IS NULL) " +
 
                                    "AND H.INHOSID = :INHOSID";

                                qpc.Clear();

                                qpc.Add("@INHOSID", INHOSID);

                                break;



                            case 1:

                                // ROW_NUMBER() OVER() numbers the union as N, and BETWEEN keeps N
                                // from startNO to endNO inclusive, giving the same page bounds as
                                // the ROWNUM form: startNO 41 and endNO 60 yield N 41 to 60.
                                strSql = " SELECT * FROM ( " +

                                    " SELECT ROW_NUMBER()OVER()N,T1.* FROM" +

                                    " (SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK," +

                                    "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE," +

                                    "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE" +

                                    " FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T" +

                                    " WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID" +

                                    " AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +

                                    " AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE" +

                                    " UNION ALL" +

                                    " SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK," +

                                    " EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE," +

                                    " T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE" +

                                    " FROM E_PATHOLOGICAL_INSTORAGE  e,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T" +

                                    " WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES" +

                                    " AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND OPERATETYPE = 1" +

                                    " AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE" +

                                    " ) AS T1) AS T2 WHERE T2.N BETWEEN " + startNO.ToString() + " AND " + endNO.ToString() + " ";


                                qpc.Clear();

                                qpc.Add(":BEGINDATE", BeginDate);

                                qpc.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                                break;



                            // Same discharge-date filter and single discharge-record source as the
                            // default mode 2, paged with ROW_NUMBER instead of ROWNUM.
                            case 2:

                                strSql = "SELECT * FROM (" +

                                                    "SELECT ROW_NUMBER() OVER() N,T1.* FROM" +

                                                    " (SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.ARCHIVES,E.FRAME,E.SURFACE,E.FLOOR,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE" +

                                                    " FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T" +

                                                    " WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID" +

                                                    " AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +

                                                    " AND EP.LEAVEHOSDATE >= :BEGINDATE" +

                                                    " AND EP.LEAVEHOSDATE <= :ENDDATE" +

                                                    " ) AS T1)AS T2 WHERE T2.N BETWEEN " + startNO.ToString() + " AND " + endNO.ToString() + " ";



                                qpc.Clear();

                                qpc.Add(":BEGINDATE", BeginDate);

                                qpc.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                                break;

                        }

                        break;

                        #endregion

                }

                // Results land in ds under the table name E_PATHOLOGICAL_INSTORAGE; only
                // ds.Tables[0] is read afterwards.
                data.ExecuteDataset(strSql, qpc, ds, "E_PATHOLOGICAL_INSTORAGE");

                // repeatlist is created only after the query succeeds; on failure the method
                // throws, so callers never read it unassigned.
                repeatlist = new ArrayList();

                DataRow[] dr = null;

                foreach (DataRow dre in ds.Tables[0].Rows)

                {

                    // Looks up whether ods already holds a row for this INHOSID and
                    // CURRENTINHOSMARK. INHOSID is quoted as text while CURRENTINHOSMARK is
                    // written bare and so compared as a number: a row with 'A1' and 3 yields the
                    // filter INHOSID='A1' AND CURRENTINHOSMARK =3.
                    dr = ods.Tables[0].Select("INHOSID='" + dre["INHOSID"].ToString() + "' AND CURRENTINHOSMARK =" + dre["CURRENTINHOSMARK"].ToString());

                    // A match means an earlier row already holds this stay; the first row wins and
                    // later ones are only reported.
                    if (dr.Length > 0)

                    {

                        // Each repeatlist entry is a two-element string array, INHOSID then
                        // CURRENTINHOSMARK. If three rows share a pair, that pair is added twice.
                        string[] str = new string[2];

                        str[0] = dre["INHOSID"].ToString();

                        str[1] = dre["CURRENTINHOSMARK"].ToString(); ;

                        repeatlist.Add(str);

                        // TrimToSize shrinks capacity to the current count after each addition and
                        // leaves the contents unchanged.
                        repeatlist.TrimToSize();

                        continue;

                    }

                    // New rows are built from the typed table's own schema, so copied values take
                    // that table's columns and types.
                    DataRow newdr = ods.Tables[0].NewRow();

                    newdr.BeginEdit();

                    // Every column of the query result is copied by name; a result column missing
                    // from the typed table is first added with the result column's data type, so
                    // later rows and the caller see it too.
                    foreach (DataColumn dc in ds.Tables[0].Columns)

                    {

                        if (ods.Tables[0].Columns.Contains(dc.ColumnName))

                        {

                            newdr[dc.ColumnName] = dre[dc.ColumnName];

                        }

                        else

                        {

                            ods.Tables[0].Columns.Add(dc.ColumnName, dc.DataType);

                            newdr[dc.ColumnName] = dre[dc.ColumnName];

                        }

                    }

                    newdr.EndEdit();

                    ods.Tables[0].Rows.Add(newdr);

                    // AcceptChanges after each add leaves every copied row Unchanged, so the
                    // returned set carries no pending insertions; Select above still sees these
                    // rows as current.
                    ods.Tables[0].AcceptChanges();

                }



            }

            catch (Exception ex)

            {

                // Any failure here, a database error or a bad filter value in Select, is rethrown
                // as LogonException carrying the original message and inner exception.
                throw new LogonException(ex.Message, ex);

            }

            // ods holds at most one row per pair, so its row count can be smaller than the page
            // size the caller asked for.
            return ods;

        }





        /// <summary>
        /// Counts the rows a date or INHOSID query would return, without paging or deduplication,
        /// so a caller can work out how many pages there are. One SQL text serves every database
        /// type, since COUNT over a derived table needs no paging syntax.
        /// </summary>
        public int QueryPathologicalInstorageRecordCountCommon(DateTime BeginDate, DateTime EndDate, int imode, string INHOSID)

        {

            string strSql = string.Empty;

            DataSet ds = new DataSet();

            int iCount = 0;

            QueryParameterCollection qpc = new QueryParameterCollection(1);

            try

            {

                switch (imode)

                {

                    // Mode 0 counts the same joins and MARK filter as the page query's mode 0,
                    // selecting only key columns.
                    case 0: //通过病案号查询

                        strSql = "SELECT COUNT(*) AS RecordCount FROM ( " +

                            "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER " +

                            "FROM E_PATHOLOGICAL_INSTORAGE E,T_PATIENT_INFO T,H_LEAVEHOS_RECORD H,T_OFFICE T_o " +

                            "WHERE E.CASENUMBER = H.CASEID AND H.DIAGNOSEID = T.DIAGNOSEID " +

                            "AND H.INHOSOFFICEID = T_o.OFFICEID " +
                            "AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +

                            "AND H.INHOSID = :INHOSID )  T";



                        qpc.Clear();

                        qpc.Add("@INHOSID", INHOSID);

                        break;



                    // Mirrors mode 1 of the page query with UNION ALL included, so a stay found by
                    // both arms is counted twice; the count can therefore exceed the rows that
                    // survive deduplication.
                    case 1: //按首页入库时间查询

                        strSql = @"SELECT COUNT(*) AS RecordCount FROM (
  SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER
  FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T
  WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID
  AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL)
  AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE
  
  UNION ALL
  
  SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER  
  FROM E_PATHOLOGICAL_INSTORAGE  e,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T
  WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES
  AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND OPERATETYPE = 1
  AND E.INSTORAGEOPTIME >= :BEGINDATE AND E.INSTORAGEOPTIME <= :ENDDATE  
  
  )  T";


                        qpc.Clear();

                        qpc.Add(":BEGINDATE", BeginDate);

                        qpc.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                        break;



                    case 2: //按出院时间查询

                        // Mirrors mode 2 of the page query, so the result equals that query's row
                        // total before deduplication.
                        strSql = @"SELECT COUNT(*) AS RecordCount FROM (
  SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER
  FROM E_PATHOLOGICAL_INSTORAGE E,E_PATHOLOGICALFIRSTPAGE  EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T
  WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID
  AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID 
  AND (H.MARK<>'中途结转' OR H.MARK IS NULL) 
  AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE
  
  )  T";

                        qpc.Clear();

                        qpc.Add(":BEGINDATE", BeginDate);

                        qpc.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

                        break;

                }

                data.ExecuteDataset(strSql, qpc, ds, "E_PATHOLOGICAL_INSTORAGE");

                // A COUNT query returns one row, so Rows[0] is read directly; a DBNull count is
                // taken as 0.
                if (ds == null || ds.Tables[0].Rows.Count < 0 || ds.Tables[0].Rows[0]["RecordCount"] == System.DBNull.Value)

                {

                    iCount = 0;

                }

                else

                {

                    // Convert.ToInt32 takes whatever numeric type the provider hands back for
                    // COUNT(*) and turns it into int.
                    iCount = Convert.ToInt32(ds.Tables[0].Rows[0]["RecordCount"]);

                }

            }

            catch (Exception ex)

            {

                throw new LogonException(ex.Message, ex);

            }

            return iCount;

        }



        /// <summary>

        /// 剔出重复记录

        /// </summary>

        /// <param name="dds"></param>

        /// <returns></returns>

        private EPathologicalInstorageData RemoveRepateRecorda(DataSet dds)

        {

            // Returns a new typed set with the first row of each INHOSID and CURRENTINHOSMARK pair
            // from dds and drops the rest without reporting them, copying columns by the same
            // rules as the page query's loop. A null dds, or one whose first table has no rows,
            // gives an empty typed set.
            EPathologicalInstorageData EpPi = new EPathologicalInstorageData();

            DataRow[] dr = null;

            if (dds == null || dds.Tables[0].Rows.Count <= 0)

            {

                return EpPi;

            }

            else

            {

                foreach (DataRow dre in dds.Tables[0].Rows)

                {

                    // Same lookup as in the page query: INHOSID quoted as text, CURRENTINHOSMARK
                    // compared as a number.
                    dr = EpPi.Tables[0].Select("INHOSID='" + dre["INHOSID"].ToString() + "' AND CURRENTINHOSMARK =" + dre["CURRENTINHOSMARK"].ToString());

                    if (dr.Length > 0)

                    {

                        continue;

                    }

                    DataRow newdr = EpPi.Tables[0].NewRow();

                    newdr.BeginEdit();

                    foreach (DataColumn dc in dds.Tables[0].Columns)

                    {

                        if (EpPi.Tables[0].Columns.Contains(dc.ColumnName))

                        {

                            newdr[dc.ColumnName] = dre[dc.ColumnName];

                        }

                        else

                        {

                            // Columns the typed table lacks are added with the source column's
                            // type before the value is set.
                            EpPi.Tables[0].Columns.Add(dc.ColumnName, dc.DataType);

                            newdr[dc.ColumnName] = dre[dc.ColumnName];

                        }

                    }

                    newdr.EndEdit();

                    EpPi.Tables[0].Rows.Add(newdr);

                    // Accepting each added row leaves the returned set with no pending changes.
                    EpPi.Tables[0].AcceptChanges();

                }

                return EpPi;

            }

        }



        /// <summary>

        /// 通过首页序号查询（阅览借)

        /// </summary>

        /// <param name="inhosid"></param>

        /// <returns></returns>

        public EPathologicalInstorageData QueryPIIbyInhosId(string inhosid, int flag)

        {

            // Fetches rows for one INHOSID, sorted by INHOSID, and removes duplicate stays through
            // RemoveRepateRecorda. flag 0 returns stays that have storage entries and
            // EP.ISPIGEONHOLE = 2, storage columns included; any other flag returns first-page
            // rows with EP.ISPIGEONHOLE = 0 and no storage columns.
            string strsqlbyinhosid = "";

            EPathologicalInstorageData EPis = new EPathologicalInstorageData();

            DataSet ds = new DataSet();

            QueryParameterCollection qpc = new QueryParameterCollection(1);

            // The parameter is added once before the try and serves both query texts, each of
            // which uses :INHOSID in both union arms.
            qpc.Add(":INHOSID", inhosid);

            try

            {

                //出院科室等以病案首页中的数据为准，flag为标志位

                if (flag == 0)

                {

                    // Both union arms use the same sources as the date queries, discharge records
                    // and in-hospital stays with an OPERATETYPE = 1 balance row, but filter on
                    // E.INHOSID instead of a date; the ORDER BY after the last arm sorts the whole
                    // union.
                    strsqlbyinhosid = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE  E,H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T WHERE E.INHOSID = :INHOSID AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) UNION ALL SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T WHERE E.INHOSID = :INHOSID AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";

                }

                else

                {

                    // This text starts from E_PATHOLOGICALFIRSTPAGE without joining
                    // E_PATHOLOGICAL_INSTORAGE, so stays with no storage entry can be returned;
                    // only its first arm applies the MARK filter.
                    strsqlbyinhosid = "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T WHERE EP.INHOSID = :INHOSID AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID UNION ALL SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T WHERE EP.INHOSID = :INHOSID AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";

                }

                data.ExecuteDataset(strsqlbyinhosid, qpc, ds, "E_PATHOLOGICAL_INSTORAGE");

                // RemoveRepateRecorda drops any stay returned by both arms, keeping the first one
                // in INHOSID order.
                EPis = RemoveRepateRecorda(ds);

                return EPis;

            }

            catch (Exception ex)

            {

                // Failures are rethrown as LogonException, as in the other queries here.
                throw new LogonException(ex.Message, ex);

            }

        }

    }

}
