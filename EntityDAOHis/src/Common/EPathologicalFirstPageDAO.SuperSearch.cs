/*
 * Searches inpatient stays joined to their pathological first-page rows and returns them as a
 * DataSet, choosing the SQL from a search type and a key. SupperFindAllInfo builds one large UNION
 * of in-hospital, recently discharged and settled stays, plus separate consultation and lending
 * queries, then inserts a type-specific condition, runs one query through the shared data object
 * and passes the result to ClearRepeatInhosID. FindPatientInfoByPatientName reuses nearly the same
 * union with a bound patient-name filter in place of the inserted condition. Both read the
 * discharge display window from SystemConfigDAO first and switch date syntax on data.DatabaseType.
 */
using System;

using System.Data;
using Sylatro.Data;




using Sylatro.Framework;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {


        /// <summary>
        /// Runs exactly one query chosen by type: "医师" matches inputid against the charge doctor,
        /// "科室" against the ward office, "个人" against the stay id, "会诊" against the consulting
        /// doctor and "借阅" against the lending doctor. Any other type runs no query, so ds reaches
        /// ClearRepeatInhosID without anything filled. For "个人" inputid must not be null, because
        /// IndexOf is called on it directly.
        /// </summary>
        public DataSet SupperFindAllInfo(string type, string inputid)
        {
            DataSet ds = new DataSet(); string stryxq = string.Empty;
            SystemConfigDAO sys = new SystemConfigDAO(data);
            // The config value is spliced unquoted into the date arithmetic below as a count of
            // days, so it has to be a bare number for the discharged branch to parse.
            stryxq = sys.GetDefaultValue("出院未提交病历的显示有效期");
            string OutDate = "";
            string DiedDate = "";
            // Example with a window of "7": Oracle gets "sysdate - 7", while any other database
            // gets "CURRENT TIMESTAMP - 7 DAYS" in labeled-duration form. The same value appears
            // later as the exact text that the "个人" case removes.
            if (data.DatabaseType == DatabaseType.Oracle)
            {
                OutDate = "sysdate - " + stryxq;
                // On Oracle the discharge and death dates are turned into strings so that their
                // column types match the '2900-1-1-00.00.00' text literals the other UNION ALL
                // branches put in the same positions.
                DiedDate = "to_char(B.LEAVEHOSDATE,'YYYY-MM-DD HH24:MI:SS') AS LEAVEHOSDATE,to_char(A.DIEDATE,'YYYY-MM-DD HH24:MI:SS') as DIEDATE";
            }
            else
            {
                OutDate = "CURRENT TIMESTAMP - " + stryxq + " DAYS";
                DiedDate = "B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE";
            }

            string strSql = string.Empty;
            // Three branches share one column layout: in-hospital stays (H_INHOS_RECORD,
            // INHOSSTATE=0), discharged stays newer than OutDate (H_LEAVEHOS_RECORD), and settled
            // stays (H_INHOS_RECORD, INHOSSTATE=1 with an H_BALANCE_RECORD row whose
            // OPERATETYPE=1). The RIGHT JOIN keeps stays that have no first page, which leaves the
            // A columns null. Tips maps ISPIGEONHOLE 5, 0 and 14 to labels and gives null for any
            // other value, including 18 and null. The placeholder ~@~ appears once in each branch.
            strSql = @" SELECT * FROM " +
                  " (" +
                  "   SELECT case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR,C.*" +
                  "       ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS" +
                  "       ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.EMPLOYMENT" +
                  "       ,D.TELEPHONE,D.MOBILE,D.WORKUNIT" +
                  "       ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO" +
                  "       ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID" +
                  " FROM (SELECT '在院' AS HOSSTATE,B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +
                  "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                  "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                  "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                  "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                  "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.TOTALCONSUMEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE " +
                  "       ,A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                  "       ,'2900-1-1-00.00.00' AS LEAVEHOSDATE,'2900-1-1-00.00.00' AS DIEDATE" +
                  " FROM E_PATHOLOGICALFIRSTPAGE " +
                  " A " +
                  " RIGHT JOIN H_INHOS_RECORD " +
                  " B " +
                  " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                  " WHERE B.INHOSSTATE=0 AND ~@~ " +
                  " ) " +
                  " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                  "   ,T_PATIENT_INFO " +
                  " D " +
                  " ,T_OFFICE " +
                  " F " +
                  " ,S_CHARGE_KIND " +
                  " G " +
                  " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                  " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID"+
                  " UNION ALL " +
                  "   SELECT case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR,C.*" +
                  "       ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS" +
                  "       ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.EMPLOYMENT" +
                  "       ,D.TELEPHONE,D.MOBILE,D.WORKUNIT" +
                  "       ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK ,D.SPELLNO" +
                  "       ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID" +
                  " FROM (SELECT '出院' AS HOSSTATE, B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +
                  "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                  "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                  "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                  "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                  "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.TOTALCONSUMEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE" +
                  "       ,A.ENTERHOSOFFICE,A.PIGEONHOLEDATE ," + DiedDate + 
                  " FROM E_PATHOLOGICALFIRSTPAGE " +
                  " A " +
                  " RIGHT JOIN H_LEAVEHOS_RECORD " +
                  " B " +
                  " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                  " WHERE ~@~ AND B.LEAVEHOSDATE > " + OutDate + " AND (B.MARK != '中途结转' or B.MARK is null) "+
                  " UNION ALL SELECT '结算' AS HOSSTATE, B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE  " +
                   "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                  "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                  "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                  "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                  "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.TOTALCONSUMEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE" +
                  "       ,A.ENTERHOSOFFICE,A.PIGEONHOLEDATE ," + (data.DatabaseType == DatabaseType.Oracle ? "to_char(C.LEAVEHOSDATE,'YYYY-MM-DD HH24:MI:SS') AS LEAVEHOSDATE" : "C.LEAVEHOSDATE") + ",'2900-1-1-00.00.00' AS DIEDATE " +
                  " FROM E_PATHOLOGICALFIRSTPAGE " +
                  " A " +
                  " RIGHT JOIN H_INHOS_RECORD " +
                  " B " +
                  " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                  " left join H_BALANCE_RECORD C ON B.INHOSID=C.INHOSID AND B.CURRENTINHOSMARK=C.CURRENTINHOSMARK" +
                  " WHERE ~@~ AND B.INHOSSTATE=1 AND (B.MARK != '中途结转' or B.MARK is null) AND C.OPERATETYPE=1 " +
                  " ) " +
                  " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                  "   ,T_PATIENT_INFO " +
                  " D " +
                  " ,T_OFFICE " +
                  " F " +
                  " ,S_CHARGE_KIND " +
                  " G " +
                  " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                  "   AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID" +
                  " )" +
                  " ABC ORDER BY OFFICEBEDID, INHOSID ,INHOSTIMES,CURRENTINHOSMARK ";

            // Consultation rows join E_CONSULTATION on INHOSID alone, so a stay yields one row per
            // consultation record, and the stay can be in any state. Every join here is inner, so
            // a stay whose doctor, patient, office or charge kind has no match is dropped.
            // LEAVEHOSDATE is a fixed 1900 text value.
            string strConsultationSql = @" SELECT '会诊' AS HOSSTATE,C.*" +
                  "       ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS" +
                  "       ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT" +
                  "       ,D.TELEPHONE,D.MOBILE,D.WORKUNIT,D.UNITPOSTCODE,D.POSTALCODE" +
                  "       ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO" + 
                  "       ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID" +
                  " FROM (SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +
                  "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                  "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                  "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                  "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                  "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE" +
                  "       ,A.ENTERHOSOFFICE ,'1900-1-1-00.00.00' AS LEAVEHOSDATE" +
                  " FROM E_PATHOLOGICALFIRSTPAGE A " +
                  " RIGHT JOIN H_INHOS_RECORD " +
                  " B " +
                  " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                  " ) C" +
                  " ,T_PATIENT_INFO D " +
                  " ,T_USERS E " +
                  " ,T_OFFICE F " +
                  " ,S_CHARGE_KIND G,E_CONSULTATION H" +
                  " WHERE C.DIAGNOSEID = D.DIAGNOSEID AND C.CHARGEDOCTORID = E.USERID AND C.FEETYPEID=G.CHARGEKINDID" +
                  "       AND C.INHOSOFFICEID= F.OFFICEID AND  C.INHOSID=H.INHOSID ";
            // Lending rows union discharged and in-hospital stays, with both halves excluding MARK
            // '中途结转'. Each half is a plain inner join to E_PATHOLOGICALFIRSTPAGE, so only stays
            // that already have a first page can appear. The join to E_PADRECORD_LEND matches both
            // INHOSID and INHOSTIMES, and only rows with STATE=1 are kept.
            string strLendSql = @" SELECT '借阅' AS HOSSTATE,C.*" +
                 "       ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS" +
                 "       ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT" +
                 "       ,D.TELEPHONE,D.MOBILE,D.WORKUNIT" +
                 "       ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO,D.UNITPOSTCODE,D.POSTALCODE" +
                 "       ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID" +
                 " FROM (SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +
                 "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                 "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                 "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                 "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                 "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE" +
                 "       ,A.ENTERHOSOFFICE ,B. LEAVEHOSDATE" +
                 " FROM E_PATHOLOGICALFIRSTPAGE A " +
                 " ,H_LEAVEHOS_RECORD " +
                 " B " +
                 " WHERE " +
                 " A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES and (B.MARK != '中途结转' or B.MARK is null) UNION ALL " +
                  " SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +
                  "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                 "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                 "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                 "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                 "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE" +
                 "       ,A.ENTERHOSOFFICE ,'1900-1-1-00.00.00' AS LEAVEHOSDATE" +
                 " FROM E_PATHOLOGICALFIRSTPAGE A " +
                 " ,H_INHOS_RECORD " +
                 " B " +
                 " WHERE " +
                 " A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES and (B.MARK != '中途结转' or B.MARK is null) " +
                 " ) C" +
                 " ,T_PATIENT_INFO D " +
                 " ,T_USERS E " +
                 " ,T_OFFICE F " +
                 " ,S_CHARGE_KIND G,E_PADRECORD_LEND H" +
                 " WHERE C.DIAGNOSEID = D.DIAGNOSEID AND C.CHARGEDOCTORID = E.USERID AND C.FEETYPEID=G.CHARGEKINDID" +
                 "       AND C.INHOSOFFICEID= F.OFFICEID AND  C.INHOSID=H.INHOSID AND C.INHOSTIMES=H.INHOSTIMES AND H.STATE=1 ";
            string condation;
            switch (type)
            {
                case "医师":
                    // Limits results to first pages whose ISPIGEONHOLE is 0, 14 or 18, plus stays
                    // that have no first page yet, and drops stay ids containing 'g' or 'd'.
                    // EscapeSql keeps a quote inside inputid within the literal.
                    condation = "(A.ISPIGEONHOLE IN (0 , 14,18) OR A.ISPIGEONHOLE IS NULL) AND B.CHARGEDOCTORID='" + EscapeSql(inputid) + "' AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'";
                    // string.Replace swaps every occurrence, so one condition filters all three
                    // branches. The condition uses aliases A and B, which each branch binds to its
                    // own stay table.
                    strSql=strSql.Replace("~@~",condation);
                    data.ExecuteDataset(strSql, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                case "科室":
                    // Same archive-state and id rules as the physician search, keyed on the stay's
                    // ward office instead of the charge doctor.
                    condation = "(A.ISPIGEONHOLE IN (0 , 14,18) OR A.ISPIGEONHOLE IS NULL) AND B.INHOSOFFICEID='" + EscapeSql(inputid) + "'  AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'";
                    strSql=strSql.Replace("~@~",condation);
                    data.ExecuteDataset(strSql, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                case "个人":
                    // inputid is either "stayId" or "stayId|times". For example, "A001|2" produces
                    // INHOSID='A001' AND INHOSTIMES=2. No archive-state filter is added, so pages
                    // in every ISPIGEONHOLE state are returned.
                    if (inputid.IndexOf('|') > -1)
                    {
                        string[] inp = inputid.Split('|');
                        int inhosTimes;
                        // If the part after '|' is empty or not a number, TryParse leaves
                        // inhosTimes at 0, so the query asks for INHOSTIMES=0. Any parts after a
                        // second '|' are ignored.
                        int.TryParse(inp[1], out inhosTimes);
                        condation = " B.INHOSID='" + EscapeSql(inp[0]) + "' AND B.INHOSTIMES=" + inhosTimes + " AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'";
                    }
                    else
                    {
                        condation = " B.INHOSID='" + EscapeSql(inputid) + "' AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'";
                    }

                    strSql = strSql.Replace("~@~", condation);
                    // Removes the discharge-window test so that one person's discharged stays
                    // appear regardless of date. This only works while the text matches the SQL
                    // exactly; any change to the spacing of that clause or to OutDate leaves the
                    // window in place.
                    strSql = strSql.Replace("AND B.LEAVEHOSDATE > " + OutDate, " ");
                    data.ExecuteDataset(strSql, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                case "会诊":
                    // The condition begins with AND because it is appended after the fixed WHERE
                    // clause of strConsultationSql. The "~@~" placeholder is not used here.
                    condation = "AND H.DOCTORID ='" + EscapeSql(inputid) + "'";
                    strConsultationSql += condation;
                    data.ExecuteDataset(strConsultationSql, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                case "借阅":
                    // Built the same way as the consultation condition, but compared with the
                    // lending doctor column, and appended to the fixed WHERE of strLendSql.
                    condation = "AND H.LENDDOCTORID ='" + EscapeSql(inputid) + "'";
                    strLendSql += condation;
                    data.ExecuteDataset(strLendSql, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
            }
            // Runs after every branch, including when type matched no case.
            ClearRepeatInhosID(ds);
            return ds;
        } 

        /// <summary>
        /// Doubles each single quote so that a value stays inside its quoted SQL literal; for
        /// example O'Neil becomes O''Neil. A null input returns null, which C# concatenation turns
        /// into an empty string, producing ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        
        /// <summary>
        /// Finds stays by a substring of the patient name across the in-hospital,
        /// discharged-in-window and settled branches. It adds no archive-state or 'g'/'d' id filter
        /// and does not call ClearRepeatInhosID.
        /// </summary>
        public System.Data.DataSet FindPatientInfoByPatientName(string patientname)
        {
            DataSet ds = new DataSet();
            string stryxq = string.Empty;
            SystemConfigDAO sys = new SystemConfigDAO(data);
            stryxq = sys.GetDefaultValue("出院未提交病历的显示有效期");
            string OutDate = "";
            string DiedDate = "";
            if (data.DatabaseType == DatabaseType.Oracle)
            {
                // Same window arithmetic and Oracle string conversion as in SupperFindAllInfo; see
                // the example there.
                OutDate = "sysdate - " + stryxq;
                DiedDate = "to_char(B.LEAVEHOSDATE,'YYYY-MM-DD HH24:MI:SS') AS LEAVEHOSDATE,to_char(A.DIEDATE,'YYYY-MM-DD HH24:MI:SS') as DIEDATE";
            }
            else
            {
                OutDate = "CURRENT TIMESTAMP - " + stryxq + " DAYS";
                DiedDate = "B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE";
            }
            string strSql=string.Empty;
         // The name filter sits in the outer WHERE of both halves of the union: once for
         // in-hospital rows, and once for the combined discharged and settled rows. The value is
         // concatenated with '%' on the database side, so a name such as "Li" matches any
         // PATIENTNAME containing it.
         strSql= @" SELECT * FROM " +
                  " (" +
                  "   SELECT case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR,C.*" +
                  "       ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS" +
                  "       ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.EMPLOYMENT" +
                  "       ,D.TELEPHONE,D.MOBILE,D.WORKUNIT" +
                  "       ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO" +
                  "       ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID" +
                  " FROM (SELECT '在院' AS HOSSTATE,B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +
                  "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                  "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                  "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                  "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                  "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.TOTALCONSUMEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE " +
                  "       ,A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                  "       ,'2900-1-1-00.00.00' AS LEAVEHOSDATE,'2900-1-1-00.00.00' AS DIEDATE" +
                  " FROM E_PATHOLOGICALFIRSTPAGE " +
                  " A " +
                  " RIGHT JOIN H_INHOS_RECORD " +
                  " B " +
                  " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                  " WHERE B.INHOSSTATE=0 " +
                  " ) " +
                  " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                  "   ,T_PATIENT_INFO " +
                  " D " +
                  " ,T_OFFICE " +
                  " F " +
                  " ,S_CHARGE_KIND " +
                  " G " +
                  " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                  " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
                  "AND (D.PATIENTNAME LIKE '%' || @PATIENTNAME || '%') " +
                  " UNION ALL " +
                  "   SELECT case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR,C.*" +
                  "       ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS" +
                  "       ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.EMPLOYMENT" +
                  "       ,D.TELEPHONE,D.MOBILE,D.WORKUNIT" +
                  "       ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK ,D.SPELLNO" +
                  "       ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID" +
                  " FROM (SELECT '出院' AS HOSSTATE, B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +
                  "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                  "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                  "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                  "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                  "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.TOTALCONSUMEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE" +
                  "       ,A.ENTERHOSOFFICE,A.PIGEONHOLEDATE ," + DiedDate +
                  " FROM E_PATHOLOGICALFIRSTPAGE " +
                  " A " +
                  " RIGHT JOIN H_LEAVEHOS_RECORD " +
                  " B " +
                  " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                  " WHERE  B.LEAVEHOSDATE > " + OutDate + " AND (B.MARK != '中途结转' or B.MARK is null) " +
                  " UNION ALL SELECT '结算' AS HOSSTATE, B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE  " +
                   "       ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID" +
                  "       ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID" +
                  "       ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION" +
                  "       ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL" +
                  "       ,B.BALANCEMONEY,B.ADVANCEMONEY,B.TOTALCONSUMEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE" +
                  "       ,A.ENTERHOSOFFICE,A.PIGEONHOLEDATE ," + (data.DatabaseType == DatabaseType.Oracle ? "to_char(C.LEAVEHOSDATE,'YYYY-MM-DD HH24:MI:SS') AS LEAVEHOSDATE" : "C.LEAVEHOSDATE") + ",'2900-1-1-00.00.00' AS DIEDATE " +
                  " FROM E_PATHOLOGICALFIRSTPAGE " +
                  " A " +
                  " RIGHT JOIN H_INHOS_RECORD " +
                  " B " +
                  " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                  " left join H_BALANCE_RECORD C ON B.INHOSID=C.INHOSID AND B.CURRENTINHOSMARK=C.CURRENTINHOSMARK" +
                  " WHERE  B.INHOSSTATE=1 AND (B.MARK != '中途结转' or B.MARK is null) AND C.OPERATETYPE=1 " +
                  " ) " +
                  " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                  "   ,T_PATIENT_INFO " +
                  " D " +
                  " ,T_OFFICE " +
                  " F " +
                  " ,S_CHARGE_KIND " +
                  " G " +
                  " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                  "   AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID" +
                  " AND (D.PATIENTNAME LIKE '%' || @PATIENTNAME || '%') " +
                  " )" +
                  " ABC ORDER BY OFFICEBEDID, INHOSID ,INHOSTIMES,CURRENTINHOSMARK ";

            // The single named parameter is referenced twice in the SQL, once in each half of the
            // union, and is supplied through the collection rather than spliced into the text, so
            // it needs no EscapeSql.
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@PATIENTNAME", patientname);
            data.ExecuteDataset(strSql, parameters, ds);

            return ds;
        }
        
    }
}
