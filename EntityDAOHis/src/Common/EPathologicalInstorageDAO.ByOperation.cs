/*
 * Looks up surgical medical-record front-page rows by operation name or by operation code, with or
 * without a date range, and returns them in an EPathologicalInstorageData dataset. All four
 * queries follow the same path: fill a parameter collection, pick one of two SQL texts by flag,
 * run it through the class's data member into a new dataset, and rethrow any failure as a
 * LogonException. With flag 0 the SQL joins E_PATHOLOGICAL_INSTORAGE and keeps front pages whose
 * ISPIGEONHOLE is 2. With any other flag it leaves that table out, keeps ISPIGEONHOLE 0 and
 * appends EP.*. Every SQL text joins, with UNION ALL, a branch reached through H_LEAVEHOS_RECORD
 * and a branch reached through H_INHOS_RECORD plus H_BALANCE_RECORD rows whose OPERATETYPE is 1.
 */
using EntityData.His.Common;


namespace EntityDAO.His.Common
{
    public partial class EPathologicalInstorageDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// 根据手术名称查找手术病历首页信息
        /// </summary>
        /// <param name="OPSName">术式名称</param>
        public EPathologicalInstorageData QueryPIIbyOPSName(string OPSName,int flag)
        {

            // strsql starts empty and is replaced by one of the two branches below before it is
            // executed.
            string strsql = "";
            EPathologicalInstorageData ds = new EPathologicalInstorageData();
            // The capacity of 1 matches the single parameter added. Because the parameter is added
            // before the try block, an exception raised here is not rewrapped as LogonException.
            Sylatro.Data.QueryParameterCollection pc = new Sylatro.Data.QueryParameterCollection(1);
            // The name is bound under a colon-prefixed placeholder, the form the SQL text refers
            // to. It is matched with plain equality against EP.OPSHANDLENAME_0, so only exact
            // names are found.
            pc.Add(":OPSName", OPSName);

            try
            {
                // Only 0 selects the query that joins the instorage table. Every other value,
                // including negatives, takes the else branch.
                if (flag == 0)
                {
                    // The first branch reaches the patient through the leave-hospital record,
                    // matched on INHOSID and INHOSTIMES. It drops rows marked '中途结转' and keeps
                    // rows with a null mark; the IS NULL test is needed because a <> comparison
                    // with NULL is never true. The second branch reaches the patient through the
                    // in-hospital record and a balance record of OPERATETYPE 1. UNION ALL keeps
                    // duplicates, so a stay that matches both branches appears twice. ORDER BY
                    // INHOSID sorts the combined result.
                    strsql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                    + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE "
                    + " E,H_LEAVEHOS_RECORD "
                    + " H,E_PATHOLOGICALFIRSTPAGE "
                    + " EP,T_PATIENT_INFO "
                    + " T WHERE EP.OPSHANDLENAME_0 = :OPSName AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK"
                    + " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"
                    + " UNION ALL"
                    + " SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                    + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE "
                    + " E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO"
                    + " T WHERE EP.OPSHANDLENAME_0 = :OPSName AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID"
                    + " AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1"
                    + " ORDER BY INHOSID ";
                }
                else
                {
                    // Without E_PATHOLOGICAL_INSTORAGE this query has no CASENUMBER or
                    // storage-operation columns. It appends EP.* instead, so each row also carries
                    // the whole front page. There is no ORDER BY, so row order is left to the
                    // database.
                    strsql = " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                          +"EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"
                          +"EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,"
                          +"T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,EP.* "
                          + " FROM H_LEAVEHOS_RECORD "
                          + " H,E_PATHOLOGICALFIRSTPAGE "
                          + " EP,T_PATIENT_INFO "
                          + " T  WHERE EP.OPSHANDLENAME_0 = :OPSNAME"
                          + " AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                          + " AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES"
                          + " AND H.DIAGNOSEID = T.DIAGNOSEID "
                          + " UNION ALL "
                          + " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                          + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"
                          + "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,"
                          + "T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,EP.* "
                          + " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,"
                          + "T_PATIENT_INFO T "
                          + " WHERE EP.OPSHANDLENAME_0 = :OPSNAME "
                          + " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES " 
                          + " AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK"
                          + " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 ";
                }

               
                // The rows go into the E_PATHOLOGICAL_INSTORAGE table of ds whichever flag was
                // used, even though the else query never reads that table, so callers look in the
                // same table either way.
                data.ExecuteDataset(strsql, pc, ds, "E_PATHOLOGICAL_INSTORAGE");
                return ds;
            }
            catch (System.Exception ex)
            {
                // Any exception from running the query is rethrown as LogonException. It keeps the
                // original message and carries the original exception as its inner exception, and
                // no partly filled dataset is returned.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据手术名称，开始时间，结束时间查找手术病历首页信息
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyOPSName(string OPSName, System.DateTime BeginDate, System.DateTime EndDate,int flag)
        {
            string strsql = "";
            EPathologicalInstorageData ds = new EPathologicalInstorageData();
            // Capacity 3 covers the name and the two date bounds added next. As in the undated
            // overload, these additions happen outside the try block.
            Sylatro.Data.QueryParameterCollection pc = new Sylatro.Data.QueryParameterCollection(3);
            pc.Add(":OPSHANDLENAME_0", OPSName);
            // BeginDate keeps its time of day. A BeginDate at 10:00 therefore skips rows earlier
            // on that same day.
            pc.Add(":BEGINDATE", BeginDate);
            // EndDate is formatted with a fixed 23:59:59 time and parsed back, so the <=
            // comparisons take in the whole end day. For example, an EndDate at 08:30 becomes
            // 23:59:59 of that day.
            pc.Add(":ENDDATE", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));

            try
            {
                // As in the undated overload, 0 selects the stored query and any other value
                // selects the unstored one.
                if (flag == 0)
                {
                    // The date bounds apply to different columns in the two branches. The
                    // leave-hospital branch filters on EP.LEAVEHOSDATE; the balance branch filters
                    // on HBR.BALANCEDATE. A stay can therefore qualify through its balance date
                    // even when its leave date falls outside the range.
                    strsql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                    + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE "
                    + " E,H_LEAVEHOS_RECORD "
                    + " H,E_PATHOLOGICALFIRSTPAGE "
                    + " EP,T_PATIENT_INFO "
                    + " T WHERE EP.OPSHANDLENAME_0 = :OPSHANDLENAME_0 AND EP.ISPIGEONHOLE = 2 AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK"
                    + " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"
                    + " UNION ALL"
                    + " SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                    + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE "
                    + " E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO"
                    + " T WHERE EP.OPSHANDLENAME_0 = :OPSHANDLENAME_0 AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID"
                    + " AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1"
                    + " AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE ORDER BY INHOSID ";

                }
                else
                {
                    // Here both branches filter on EP.LEAVEHOSDATE. The flag 0 query, by contrast,
                    // uses the balance date in its second branch, so the two flags can differ on
                    // which stays fall inside the same range.
                    strsql = " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                          + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"
                          + "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,"
                          + "T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,EP.* "
                          + " FROM H_LEAVEHOS_RECORD "
                          + " H,E_PATHOLOGICALFIRSTPAGE "
                          + " EP,T_PATIENT_INFO "
                          + " T  WHERE EP.OPSHANDLENAME_0 =:OPSHANDLENAME_0"
                          + " AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                          + " AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES"
                          + " AND H.DIAGNOSEID = T.DIAGNOSEID AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE "
                          + " UNION ALL "
                          + " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                          + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"
                          + "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,"
                          + "T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,EP.* "
                          + " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,"
                          + "T_PATIENT_INFO T "
                          + " WHERE EP.OPSHANDLENAME_0 = :OPSHANDLENAME_0 "
                          + " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES "
                          + " AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK"
                          + " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 "
                          + " AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE ";
                }
                // As in the other overloads, the result table is named E_PATHOLOGICAL_INSTORAGE
                // for both flags.
                data.ExecuteDataset(strsql, pc, ds, "E_PATHOLOGICAL_INSTORAGE");
                return ds;
            }
            catch (System.Exception ex)
            {
                // Failures are wrapped the same way as in the undated name query, keeping the
                // inner exception for diagnosis.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据手术编码查找手术病历首页信息
        /// </summary>
        /// <param name="OPSCode">手术编码</param>
        public EPathologicalInstorageData QueryPIIbyOPSCode(string OPSCode, int flag)
        {
            // Unlike the name overloads, ds is declared here and created after the parameters are
            // added, but still before the try block.
            string strsql = "";
            EPathologicalInstorageData ds;
            Sylatro.Data.QueryParameterCollection pc = new Sylatro.Data.QueryParameterCollection(1);
            // The code is matched with equality against EP.OPSHANDLENO_0, not the name column that
            // QueryPIIbyOPSName uses.
            pc.Add(":OPSCode", OPSCode);
            ds = new EPathologicalInstorageData();
            try
            {
                // A flag of 0 picks the instorage join; any other value gives the unstored front
                // pages with EP.* appended.
                if (flag == 0)
                {
                    // This has the same two-branch UNION ALL shape as the flag 0 name query,
                    // sorted on INHOSID, but it matches on the operation code. The leave-hospital
                    // branch filters H.MARK with its own condition.
                    strsql = " SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK, "
                    + " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
                    + " FROM E_PATHOLOGICAL_INSTORAGE "
                    + " E,H_LEAVEHOS_RECORD "
                    + " H,E_PATHOLOGICALFIRSTPAGE "
                    + " EP,T_PATIENT_INFO "
                    + " T  WHERE EP.OPSHANDLENO_0 = :OPSCODE AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK "
                    + " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID  AND (H.MARK='' OR H.MARK IS NULL) "
                    + " UNION ALL "
                    + " SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK, "
                    + " EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE "
                    + " FROM E_PATHOLOGICAL_INSTORAGE "
                    + " E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO"
                    + " T  WHERE EP.OPSHANDLENO_0 = :OPSCODE AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID"
                    + " AND E.CURRENTINHOSMARK = HIR.INHOSTIMES  AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1"
                    + " ORDER BY INHOSID ";
                }
                else
                {
                    // The \t after :OPSCODE is only whitespace inside the SQL text and does not
                    // change the comparison. Both branches repeat the same code, ISPIGEONHOLE and
                    // join conditions.
                    strsql = " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                          + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"
                          + "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,"
                          + "T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,EP.* "
                          + " FROM H_LEAVEHOS_RECORD "
                          + " H,E_PATHOLOGICALFIRSTPAGE "
                          + " EP,T_PATIENT_INFO "
                          + " T  WHERE EP.OPSHANDLENO_0 = :OPSCODE\t"
                          + " AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                          + " AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES"
                          + " AND H.DIAGNOSEID = T.DIAGNOSEID "
                          + " UNION ALL "
                          + " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                          + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"
                          + "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,"
                          + "T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,EP.* "
                          + " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,"
                          + "T_PATIENT_INFO T "
                          + " WHERE EP.OPSHANDLENO_0 = :OPSCODE\t"
                          + " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES " 
                          + " AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK"
                          + " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 ";
                }
                // The rows are loaded under the same table name as the other queries, so callers
                // can treat the results of all four methods alike.
                data.ExecuteDataset(strsql, pc, ds, "E_PATHOLOGICAL_INSTORAGE");
                return ds;
            }
            catch (System.Exception ex)
            {
                // Any exception from the query becomes a LogonException with the original
                // exception preserved as its inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据手术编码、开始日期、结束日期查找手术病历首页信息
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyOPSCode(string OPSCode, System.DateTime BeginDate, System.DateTime EndDate,int flag)
        {
            string strsql = "";
            EPathologicalInstorageData ds;

            // Three parameters are expected: the code and the two date bounds.
            Sylatro.Data.QueryParameterCollection pc = new Sylatro.Data.QueryParameterCollection(3);
            pc.Add(":OPSCODE", OPSCode);
            pc.Add(":BEGINDATE", BeginDate);
            // EndDate is moved to 23:59:59 of its own day, so rows on the end day itself pass the
            // <= test; BeginDate is used exactly as given.
            pc.Add(":ENDDATE", System.Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
            ds = new EPathologicalInstorageData();
            try
            {
                // Only a flag of exactly 0 takes the instorage join with ISPIGEONHOLE 2.
                if (flag == 0)
                {
                    // As in the dated name query, the leave-hospital branch filters on
                    // EP.LEAVEHOSDATE and the balance branch on HBR.BALANCEDATE. The combined rows
                    // are then ordered by INHOSID.
                    strsql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                    + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE "
                    + " E,H_LEAVEHOS_RECORD "
                    + " H,E_PATHOLOGICALFIRSTPAGE "
                    + " EP,T_PATIENT_INFO "
                    + " T WHERE EP.OPSHANDLENO_0 = :OPSCode AND EP.ISPIGEONHOLE = 2 AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK"
                    + " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL)"
                    + " UNION ALL"
                    + " SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                    + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE "
                    + " E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO"
                    + " T WHERE EP.OPSHANDLENO_0 = :OPSCode AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID"
                    + " AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1"
                    + " AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE ORDER BY INHOSID ";
                }
                else
                {
                    // Both branches filter on EP.LEAVEHOSDATE. The '中途结转' exclusion here sits
                    // after the date tests, which does not change the result because all
                    // conditions are joined with AND.
                    strsql = " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                           + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"
                          + "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,"
                          + "T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,EP.* "
                          + " FROM H_LEAVEHOS_RECORD "
                          + " H,E_PATHOLOGICALFIRSTPAGE "
                          + " EP,T_PATIENT_INFO "
                          + " T  WHERE EP.OPSHANDLENO_0 = :OPSCODE"
                          + " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES"
                          + " AND H.DIAGNOSEID = T.DIAGNOSEID  AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE"
                          + " AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " 
                          + " UNION ALL "
                          + " SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,"
                          + "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,"
                          + "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,"
                          + "T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,EP.* "
                          + " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,"
                          + "T_PATIENT_INFO T "
                          + " WHERE EP.OPSHANDLENO_0 = :OPSCODE"
                          + " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES "
                          + " AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK"
                          + " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 "
                          + " AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE ";
                }
                // The rows are loaded into the E_PATHOLOGICAL_INSTORAGE table of ds, matching the
                // other three methods.
                data.ExecuteDataset(strsql, pc, ds, "E_PATHOLOGICAL_INSTORAGE");
                return ds;
            }
            catch (System.Exception ex)
            {
                // Failures are rethrown as LogonException with the original message and inner
                // exception, as in every other query in this class.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
