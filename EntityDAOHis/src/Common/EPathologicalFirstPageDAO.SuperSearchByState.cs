/*
 * Builds and runs the SQL behind a search over inpatient first-page records, plus a patient
 * lookup, and returns each result as a DataSet. Each query joins first-page rows onto in-hospital
 * or discharge records by inpatient id and visit number, then onto patient, doctor, office and
 * charge-kind tables. The two SupperFindAllInfo overloads build their SQL text with a ~@~ marker.
 * A switch on the search type replaces that marker with a doctor, office or inpatient-id filter,
 * using EscapeSqlText for free text and ToNumber or JoinNumbers for numbers. The date-range
 * overload and GetPatientInfo pass dates as query parameters, while the state overload writes a
 * configured day count into the SQL. Each public method passes its DataSet to ClearRepeatInhosID
 * before returning it.
 */
using EntityData.His;
using Sylatro.Data;
using Sylatro.Framework;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

//病案首页
namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {

        /// <summary>
        /// 超级查询取出符合条件的病历
        /// </summary>    
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns></returns>
        public DataSet SupperFindAllInfo(string type, string inputid, DateTime start, DateTime end, string[] state)
        {
            // Filled by the single ExecuteDataset call below, into a table named
            // E_PATHOLOGICALFIRSTPAGE.
            DataSet result = new DataSet();
            string theMonitoringPeriod = string.Empty;
            SystemConfigDAO sysConfigDao = new SystemConfigDAO(data);
            //取出病历管理——首页——出院未提交病历的显示有效期
            theMonitoringPeriod = sysConfigDao.GetDefaultValue("出院未提交病历的显示有效期");
            // Spliced into the discharged branch right after PIGEONHOLEDATE. In both variants
            // these are the last two inner columns, the leave date and the death date.
            string leavehosdateSql = "";
            if (data.DatabaseType == DatabaseType.Oracle)
            {
                // Under Oracle the discharged branch returns these two dates as raw column values,
                // matching the date columns of the in-hospital branch.
                leavehosdateSql = "B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE as DIEDATE";
            }
            else
            {
                // Same two columns as the Oracle branch. The unaliased A.DIEDATE keeps its own
                // column name, so the result column is still DIEDATE.
                leavehosdateSql = "B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE";
            }

            string searchSql = string.Empty;
            // Two branches are joined by UNION ALL and wrapped as ABC, so the combined rows are
            // sorted once by bed, inpatient id and visit numbers. The in-hospital branch takes
            // H_INHOS_RECORD rows with BEDDATE between start and end, both ends included, and
            // reports BEDDATE as LEAVEHOSDATE and TRANSACTDATE as DIEDATE. The discharged branch
            // filters H_LEAVEHOS_RECORD on LEAVEHOSDATE and drops rows marked 中途结转. Tips maps
            // ISPIGEONHOLE 5, 0 and 14 to labels and is null for any other value. Each branch
            // carries one ~@~ marker.
            searchSql = " SELECT * FROM  (" +
                                      " SELECT '在院' AS HOSSTATE,case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR," +
                                      "C.*  ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS  " +
                                      ",D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.EMPLOYMENT  " +
                                      ",D.TELEPHONE,D.MOBILE,D.WORKUNIT  " +
                                      ",D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO  " +
                                      ",E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID  " +
                                      "FROM " +
                                      "(SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID  " +
                                      ",B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      ",B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      ",B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  " +
                                      ",B.BALANCEMONEY,B.ADVANCEMONEY,B.TOTALCONSUMEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE   " +
                                      ",A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                                      ",B.BEDDATE AS LEAVEHOSDATE,B.TRANSACTDATE AS DIEDATE " +
                                      "FROM E_PATHOLOGICALFIRSTPAGE " +
                                      " A " +
                                      " RIGHT JOIN H_INHOS_RECORD " +
                                      " B " +
                                      " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                                      "AND B.INHOSSTATE='1' " +
                                      "WHERE ~@~ " +
                                      "and B.BEDDATE >= @STARTDATE and B.BEDDATE <= @ENDDATE " +
                                      " ) " +
                                      " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                                      " ,T_PATIENT_INFO " +
                                      " D " +
                                      " ,T_OFFICE " +
                                      " F " +
                                      " ,S_CHARGE_KIND " +
                                      " G " +
                                      " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                                      " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
                                      "   UNION ALL" +
                                      " SELECT '出院' AS HOSSTATE,case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR," +
                                      "C.*  ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS  " +
                                      ",D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.EMPLOYMENT  " +
                                      ",D.TELEPHONE,D.MOBILE,D.WORKUNIT  " +
                                      ",D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK " +
                                      ",D.SPELLNO  " +
                                      ",E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID  " +
                                      "FROM " +
                                      "(SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID  " +
                                      ",B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      ",B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      ",B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  " +
                                      ",B.BALANCEMONEY,B.ADVANCEMONEY,B.TOTALCONSUMEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE  " +
                                      ",A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                                      "," + leavehosdateSql + " " +
                                      "FROM E_PATHOLOGICALFIRSTPAGE " +
                                      " A " +
                                      " RIGHT JOIN H_LEAVEHOS_RECORD " +
                                      " B " +
                                      " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                                      " WHERE ~@~ " +
                                      "AND B.LEAVEHOSDATE >= @STARTDATE1 AND B.LEAVEHOSDATE <= @ENDDATE1 AND (B.MARK != '中途结转' or B.MARK is null) ) " +
                                      " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                                      " ,T_PATIENT_INFO " +
                                      " D " +
                                      " ,T_OFFICE " +
                                      " F " +
                                      " ,S_CHARGE_KIND " +
                                      " G " +
                                      " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                                      " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
                                      " )" +
                                      " ABC ORDER BY OFFICEBEDID, INHOSID ,INHOSTIMES,CURRENTINHOSMARK ";

            // Consultation text, used only when type is 会诊. It lists in-hospital admissions that
            // have E_CONSULTATION rows, one result row per matching consultation row, with
            // LEAVEHOSDATE fixed to a constant. It has no ~@~ marker and no date filter, so the
            // doctor condition is appended to its end. T_USERS is inner joined here, so an
            // admission whose charge doctor is not in T_USERS is left out.
            string hzresultSql = " SELECT '会诊' AS HOSSTATE,C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS  " +
                                      " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT  " +
                                      " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT,D.UNITPOSTCODE,D.POSTALCODE  " +
                                      " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO  " +
                                      " ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID  " +
                                      " FROM " +
                                      " (SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE  " +
                                      " ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID  " +
                                      " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  " +
                                      " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE  " +
                                      " ,A.ENTERHOSOFFICE " +
                                      " ,'1900-1-1-00.00.00' AS LEAVEHOSDATE  " +
                                      " FROM E_PATHOLOGICALFIRSTPAGE " +
                                      "  A " +
                                      " RIGHT JOIN H_INHOS_RECORD " +
                                      " B " +
                                      " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                                      " ) " +
                                      " C " +
                                      " ,T_PATIENT_INFO " +
                                      " D " +
                                      " ,T_USERS " +
                                      " E " +
                                      " ,T_OFFICE " +
                                      " F " +
                                      " ,S_CHARGE_KIND " +
                                      " G" +
                                      ",E_CONSULTATION " +
                                      " H  " +
                                      " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                                      " AND C.CHARGEDOCTORID = E.USERID " +
                                      " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
                                      " AND  C.INHOSID=H.INHOSID ";

            // Lending text, used only when type is 借阅. It returns discharged visits, excluding
            // 中途结转, that match E_PADRECORD_LEND rows on both inpatient id and visit with STATE=1.
            // A and B are inner joined, so a first-page row is required. Like the consultation
            // text, it has no marker and no date filter.
            string jyresultSql = " SELECT '借阅' AS HOSSTATE,C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS  " +
                                      " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT  " +
                                      " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT  " +
                                      " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO,D.UNITPOSTCODE,D.POSTALCODE  " +
                                      " ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID  " +
                                      " FROM " +
                                      " (SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE  " +
                                      " ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID  " +
                                      " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  " +
                                      " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE  " +
                                      " ,A.ENTERHOSOFFICE " +
                                      " ,B. LEAVEHOSDATE " +
                                      " FROM E_PATHOLOGICALFIRSTPAGE " +
                                      " A " +
                                      " ,H_LEAVEHOS_RECORD " +
                                      " B " +
                                      " WHERE " +
                                      " A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES and (B.MARK != '中途结转' or B.MARK is null) ) " +
                                      " C " +
                                      " ,T_PATIENT_INFO " +
                                      " D " +
                                      " ,T_USERS " +
                                      " E " +
                                      " ,T_OFFICE " +
                                      " F " +
                                      " ,S_CHARGE_KIND " +
                                      " G" +
                                      ",E_PADRECORD_LEND " +
                                      " H  " +
                                      " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                                      " AND C.CHARGEDOCTORID = E.USERID " +
                                      " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID" +
                                      " AND  C.INHOSID=H.INHOSID AND C.INHOSTIMES=H.INHOSTIMES AND H.STATE=1 ";

            #region 查询语句

            // Only the doctor and office filters use this list. A null array throws from Where. An
            // array with no integer entry gives an empty string, which leaves the IN parentheses
            // empty.
            string stateStr = JoinNumbers(state);

            // string.Replace substitutes every occurrence, so one filter lands in both the
            // in-hospital and the discharged branch. A type not listed here leaves searchSql as
            // built, with its ~@~ markers still in the text that is executed.
            switch (type)
            {
                // Doctor search. The first-page state must be one of the given numbers and the
                // charge doctor must equal inputid. Inpatient ids containing g or d are left out.
                // Because a null ISPIGEONHOLE never satisfies IN, admissions without a first-page
                // row are dropped too.
                case "医师":
                    searchSql = searchSql.Replace("~@~","(A.ISPIGEONHOLE IN ("+ stateStr + ")) AND B.CHARGEDOCTORID='" + EscapeSqlText(inputid) + "' AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'");
                    break;
                // Office search. It uses the same state test and id exclusions as the doctor case,
                // matched on the admitting office instead.
                case "科室":
                    searchSql = searchSql.Replace("~@~", "(A.ISPIGEONHOLE IN (" + stateStr + ") ) AND B.INHOSOFFICEID='" + EscapeSqlText(inputid) + "'  AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'");
                    break;
                case "个人":
                    // Personal search. inputid is either a bare inpatient id or id|visit. For
                    // example, "12345|2" yields B.INHOSID='12345' AND B.INHOSTIMES=2. No state
                    // filter applies, so admissions without a first-page row come back with null A
                    // columns. A null inputid throws here.
                    if (inputid.IndexOf('|') > -1)
                    {
                        string[] ids = inputid.Split('|');
                        // Only the first two parts are read. A visit part that is not an integer,
                        // as in "12345|x" or "12345|", becomes 0 through ToNumber.
                        searchSql = searchSql.Replace("~@~", " B.INHOSID='" + EscapeSqlText(ids[0]) + "' AND B.INHOSTIMES="+ToNumber(ids[1])+ " AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'");
                    }
                    else
                    {
                        searchSql = searchSql.Replace("~@~", " B.INHOSID='" + EscapeSqlText(inputid) + "' AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'");
                    }
                    break;
                case "会诊":
                    // The leading AND continues the WHERE clause of hzresultSql, which ends with
                    // the consultation join condition.
                    string hzSql = "AND H.DOCTORID ='" + EscapeSqlText(inputid) + "'";
                    searchSql = hzresultSql + hzSql;
                    break;
                case "借阅":
                    // Same pattern for lending, matched on the lending doctor instead of the
                    // consulting doctor.
                    string jySql = "AND H.LENDDOCTORID ='" + EscapeSqlText(inputid) + "'";
                    searchSql = jyresultSql + jySql;
                    break;
                default:
                    break;
            }
            #endregion

            // Each union branch names its own date pair, so start and end are each bound twice
            // under different names.
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add("@STARTDATE", start);
            parameter.Add("@ENDDATE", end);
            parameter.Add("@STARTDATE1", start);
            parameter.Add("@ENDDATE1", end);
            data.ExecuteDataset(searchSql, parameter, result, "E_PATHOLOGICALFIRSTPAGE");

            //去除重复的病人信息
            ClearRepeatInhosID(result);
            return result;
        }

        /// <summary>
        /// 超级查询取出符合条件的病历
        /// </summary>    
        /// <param name="type">查询类型，医师、科室、个人</param>
        /// <param name="inputid">医师、科室、个人ID</param>
        public DataSet SupperFindAllInfo(string type, string inputid,string state)
        {
            // Stays without tables when state is null or empty, or when type is not 个人, 医师 or 科室,
            // because no query runs in those cases.
            DataSet result = new DataSet();
            string theMonitoringPeriod = string.Empty;
            string hospitalDay = string.Empty;
            SystemConfigDAO sysConfigDao = new SystemConfigDAO(data);
            //取出病历管理——首页——出院未提交病历的显示有效期
            theMonitoringPeriod = sysConfigDao.GetDefaultValue("出院未提交病历的显示有效期");
            string time = string.Empty;
            // Builds the lower bound for discharge dates as an SQL expression written straight
            // into the text. With a configured period of 7, it becomes sysdate - 7 under Oracle
            // and CURRENT TIMESTAMP - 7 DAYS otherwise, both meaning seven days before the
            // database's current time. The configured text is inserted unchanged, so it has to be
            // a plain day count.
            if (data.DatabaseType == DatabaseType.Oracle)
            {
                time = "sysdate - "+theMonitoringPeriod;
            }
            else
            {
                time = "CURRENT TIMESTAMP - "+theMonitoringPeriod+" DAYS";
            }
            // searchSql stays empty unless the state test below picks one of the two statements.
            // searchSqlInHos holds the filter that replaces ~@~ in whichever statement is picked.
            string searchSql = string.Empty;
            string searchSqlInHos = string.Empty;
            string searchSqlLeaveHos = string.Empty;
            // In-hospital statement: admissions with INHOSSTATE=0, tested in WHERE. LEAVEHOSDATE
            // and DIEDATE are set to a far-future constant string. The right join keeps admissions
            // with no first-page row; their A columns, ISPIGEONHOLE included, come back null, and
            // the doctor and office filters admit them through IS NULL.
            string inHosSql = " SELECT '在院' AS HOSSTATE,case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR,C.*  ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.ADDRESS,D.TELEPHONE,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS" +
                                      " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
                                      " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
                                      " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO " +
                                      " ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID " +
                                      "FROM " +
                                      "(SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
                                      ",B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      ",B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      ",B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
                                      ",B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE,B.BESPEAKID   " +
                                      ",A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                                      ",'2900-1-1-00.00.00' AS LEAVEHOSDATE,'2900-1-1-00.00.00' AS DIEDATE" +
                                      " FROM " +
                                      "E_PATHOLOGICALFIRSTPAGE " +
                                      " A " +
                                      " RIGHT JOIN H_INHOS_RECORD " +
                                      " B " +
                                      " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                                      " WHERE ~@~ " +
                                      " AND  B.INHOSSTATE=0 " +
                                      ") " +
                                      " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                                      " ,T_PATIENT_INFO " +
                                      " D " +
                                      " ,T_OFFICE " +
                                      " F " +
                                      " ,S_CHARGE_KIND " +
                                      " G " +
                                      " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                                      " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
                                      " ORDER BY OFFICEBEDID, INHOSID ,INHOSTIMES,CURRENTINHOSMARK ";

            // Discharged statement. A derived table unions two kinds of rows before the patient,
            // doctor, office and charge-kind joins. 出院 rows are discharge records after the
            // configured cutoff, or with ISPIGEONHOLE 14 at any date, excluding 中途结转, with the
            // balance OPERATEDATE as SETTLEMENTDATE. 结算 rows are in-hospital admissions with
            // INHOSSTATE=1. Its OPERATETYPE=1 test sits in WHERE, so only admissions with a
            // matching balance record remain, and that record supplies LEAVEHOSDATE and
            // SETTLEMENTDATE. Each half holds one ~@~ marker.
            searchSqlLeaveHos = " SELECT  HOSSTATE,case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR,C.*  ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.ADDRESS,D.TELEPHONE,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS" +
                                      " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
                                      " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
                                      " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK " +
                                      " ,D.SPELLNO " +
                                      " ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID " +
                                      "FROM (" +
                                      " SELECT '出院' AS HOSSTATE,B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID  " +
                                      ",B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      ",B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      ",B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
                                      ",B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE  " +
                                      ",A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                                      ",B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE,B.LEAVEHOSTRANSACTDATE " +
                                      " ,h.OPERATEDATE as SETTLEMENTDATE" +
                                      " FROM " +
                                      "E_PATHOLOGICALFIRSTPAGE " +
                                      " A " +
                                      " RIGHT JOIN H_LEAVEHOS_RECORD " +
                                      " B " +
                                      " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                                      " left join H_BALANCE_RECORD h on b.INHOSID=h.INHOSID AND b.CURRENTINHOSMARK=h.CURRENTINHOSMARK " +
                                      " WHERE ~@~ " +
                                      " AND (B.LEAVEHOSDATE > "+time+" OR A.ISPIGEONHOLE=14) " +
                                      " AND (B.MARK != '中途结转' or B.MARK is null) " +
                                      " UNION ALL" +
                                      " SELECT '结算' AS HOSSTATE,B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID  " +
                                      ",B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      ",B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      ",B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
                                      ",B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE,B.ENTERHOSDATE  " +
                                      ",A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                                      ",C.LEAVEHOSDATE,'2900-1-1-00.00.00' AS DIEDATE,'2900-1-1-00.00.00' AS LEAVEHOSTRANSACTDATE " +
                                      " ,C.OPERATEDATE as SETTLEMENTDATE" +
                                      "  FROM " +
                                      "E_PATHOLOGICALFIRSTPAGE " +
                                      " A " +
                                      " RIGHT JOIN H_INHOS_RECORD " +
                                      " B " +
                                      " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES" +
                                      " left join H_BALANCE_RECORD C ON B.INHOSID=C.INHOSID AND B.CURRENTINHOSMARK=C.CURRENTINHOSMARK" +
                                      " WHERE  B.INHOSSTATE=1 AND C.OPERATETYPE=1 AND ~@~ " +
                                      " ) " +
                                      " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                                      " ,T_PATIENT_INFO " +
                                      " D " +
                                      " ,T_OFFICE " +
                                      " F " +
                                      " ,S_CHARGE_KIND " +
                                      " G " +
                                      " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                                      "  AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
                                      "  ORDER BY OFFICEBEDID, INHOSID ,INHOSTIMES,CURRENTINHOSMARK ";

            // Each case builds its filter first and runs a query only for a non-empty state. 在院
            // selects the in-hospital statement and 出院 the discharged one. Any other non-empty
            // state reaches ExecuteDataset with searchSql still empty.
            switch (type)
            {
                case "个人":
                    // Uses the same id or id|visit parsing as the date-range overload. Ids
                    // containing + are excluded as well, and there is no first-page state test.
                    if (inputid.IndexOf('|') > -1)
                    {
                        var ids = inputid.Split('|');
                        searchSqlInHos = " B.INHOSID='" + EscapeSqlText(ids[0]) + "' AND B.INHOSTIMES=" + ToNumber(ids[1]) + " AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%' and B.INHOSID not like '%+%'  ";
                    }
                    else
                    {
                        searchSqlInHos = " B.INHOSID='" + EscapeSqlText(inputid) + "' AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%' and B.INHOSID not like '%+%' ";
                    }
                    if (!string.IsNullOrEmpty(state))
                    {
                        if (state == "在院")
                            searchSql = inHosSql = inHosSql.Replace("~@~", searchSqlInHos);
                        else if (state == "出院")
                            searchSql = searchSqlLeaveHos = searchSqlLeaveHos.Replace("~@~", searchSqlInHos);
                        // Unlike the date-range overload, this call binds no parameters. The
                        // cutoff and every filter value are already written into the text.
                        data.ExecuteDataset(searchSql, result, "E_PATHOLOGICALFIRSTPAGE");
                    }
                    break;
                case "医师":
                    // Doctor filter: first-page state 0 or 14, or no first-page row at all, plus
                    // the charge doctor and the id exclusions. The parentheses keep the OR grouped
                    // when the filter follows other AND terms, as it does in the 结算 half.
                    searchSqlInHos = "(A.ISPIGEONHOLE IN (0 , 14) OR A.ISPIGEONHOLE IS NULL) AND B.CHARGEDOCTORID='" + EscapeSqlText(inputid) + "' AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%' and B.INHOSID not like '%+%'  ";
                    if (!string.IsNullOrEmpty(state))
                    {
                        if (state == "在院")
                        {
                            searchSql = inHosSql = inHosSql.Replace("~@~", searchSqlInHos);
                        }
                        else
                        {
                            if (state == "出院")
                                searchSql = searchSqlLeaveHos = searchSqlLeaveHos.Replace("~@~", searchSqlInHos);
                        }

                        data.ExecuteDataset(searchSql, result, "E_PATHOLOGICALFIRSTPAGE");
                    }
                    break;
                case "科室":
                    // Office filter: same as the doctor case, matched on the admitting office.
                    searchSqlInHos = "(A.ISPIGEONHOLE IN (0 , 14) OR A.ISPIGEONHOLE IS NULL) AND B.INHOSOFFICEID='" + EscapeSqlText(inputid) + "'  AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%' and B.INHOSID not like '%+%' ";
                    if (!string.IsNullOrEmpty(state))
                    {
                        if (state == "在院")
                        {
                            searchSql = inHosSql = inHosSql.Replace("~@~", searchSqlInHos);
                        }
                        else
                        {
                            if (state == "出院")
                                searchSql = searchSqlLeaveHos = searchSqlLeaveHos.Replace("~@~", searchSqlInHos);
                        }
                        data.ExecuteDataset(searchSql, result, "E_PATHOLOGICALFIRSTPAGE");
                    }
                    break;
                default:
                    break;
            }

            //去除重复的病人信息
            ClearRepeatInhosID(result);
            return result;
        }


        /// <summary>
        /// 获取病人基本信息
        /// </summary>
        /// <param name="patientType">病人类型，分为在院和出院</param>
        /// <param name="officeid">科室</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="begindate">出院时间段起始时间</param>
        /// <param name="enddate">出院时间段结束时间</param>
        /// <returns></returns>
        public DataSet GetPatientInfo(string patientType, string officeid, string inhosid, DateTime? begindate, DateTime? enddate)
        {

            // Only the exact text 在院 selects the in-hospital statement. Any other patientType,
            // null included, gets the discharged statement, the only one with a leave-date window.
            // Both accept first-page states 0, 14 and 18, or no first-page row. Tips labels only
            // 5, 0 and 14, so rows in state 18 get a null Tips.
            string commandText = patientType == "在院" ? "SELECT '在院' AS HOSSTATE,case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR,C.* " +
                                      " ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.ADDRESS,D.TELEPHONE,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS  " +
                                      " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT  " +
                                      " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT  " +
                                      " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO  " +
                                      " ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID  " +
                                      "FROM " +
                                      "(SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID  " +
                                      ",B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      ",B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      ",B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  " +
                                      ",B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE  " +
                                      ",A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                                      ",'2900-1-1-00.00.00' AS LEAVEHOSDATE,'2900-1-1-00.00.00' AS DIEDATE" +
                                      " FROM " +
                                      "E_PATHOLOGICALFIRSTPAGE " +
                                      " A " +
                                      " RIGHT JOIN H_INHOS_RECORD " +
                                      " B " +
                                      " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                                      " WHERE (A.ISPIGEONHOLE IN (0 , 14,18) OR A.ISPIGEONHOLE IS NULL) AND B.INHOSOFFICEID=@INHOSOFFICEID AND (B.INHOSID LIKE '%' || @INHOSID || '%' OR @INHOSID='0000000000')" +
                                      " AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'  " +
                                      ") " +
                                      " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                                      " ,T_PATIENT_INFO " +
                                      " D " +
                                      " ,T_OFFICE " +
                                      " F " +
                                      " ,S_CHARGE_KIND " +
                                      " G " +
                                      " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                                      " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " :
                                      " SELECT '出院' AS HOSSTATE,case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR,C.*  " +
                                      " ,D.UNITPOSTCODE,D.PATIENTNAME,D.POSTALCODE,D.IDENTITYCARD,D.ADDRESS,D.TELEPHONE,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS  " +
                                      " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT  " +
                                      " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT  " +
                                      " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK " +
                                      " ,D.SPELLNO  " +
                                      " ,E.USERNAME,F.OFFICE,G.CHARGEKIND,F.OFFICEID  " +
                                      "FROM " +
                                      "(SELECT B.RELATIONTELEPHONE,B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID  " +
                                      ",B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  " +
                                      ",B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  " +
                                      ",B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  " +
                                      ",B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE  " +
                                      ",A.ENTERHOSOFFICE,A.PIGEONHOLEDATE " +
                                      ",B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE" +
                                      " FROM " +
                                      "E_PATHOLOGICALFIRSTPAGE " +
                                      " A " +
                                      " RIGHT JOIN H_LEAVEHOS_RECORD " +
                                      " B " +
                                      " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                                      " WHERE (A.ISPIGEONHOLE IN (0 , 14,18) OR A.ISPIGEONHOLE IS NULL) AND B.INHOSOFFICEID=@INHOSOFFICEID AND (B.INHOSID LIKE '%' || @INHOSID || '%' OR @INHOSID='0000000000') " +
                                      " AND B.INHOSID not like '%g%' and B.INHOSID  not like '%d%'" +
                                      " AND B.LEAVEHOSDATE >= @BEGINDATE AND B.LEAVEHOSDATE < @ENDDATE AND (B.MARK != '中途结转' or B.MARK is null) " +
                                      ") " +
                                      " C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
                                      " ,T_PATIENT_INFO " +
                                      " D " +
                                      " ,T_OFFICE " +
                                      " F " +
                                      " ,S_CHARGE_KIND " +
                                      " G " +
                                      " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
                                      " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID ";

            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add("@INHOSOFFICEID", officeid);
            // The single @INHOSID value drives both id tests. With ||, "123" matches any inpatient
            // id containing 123, while 0000000000 makes the OR true for every admission of the
            // office.
            parameter.Add("@INHOSID", inhosid);
            parameter.Add("@INHOSID1", inhosid);

            // The date pair is bound only for the discharged statement, the only one that refers
            // to it.
            if (patientType != "在院")
            {
                // The window is half-open, since LEAVEHOSDATE must be below @ENDDATE. To cover all
                // of one day, pass midnight of the next day as enddate.
                parameter.Add("@BEGINDATE", begindate);
                parameter.Add("@ENDDATE", enddate);
            }

            DataSet result = new DataSet();
            // Rows go into a table named E_PATIENT, not the E_PATHOLOGICALFIRSTPAGE name used by
            // the search methods.
            data.ExecuteDataset(commandText, parameter, result, "E_PATIENT");

            //去除重复的病人信息
            ClearRepeatInhosID(result);

            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // SQL reads a doubled quote inside a quoted literal as one quote character, so O'Neil
            // becomes O''Neil. Null is returned as null, and concatenating null in C# adds
            // nothing, which leaves an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转换为数字，无法转换时为0
        /// </summary>
        private static int ToNumber(string value)
        {
            int number;
            // On failure TryParse sets number to 0. So "2" gives 2, while "x", "" or a value
            // beyond int range give 0.
            int.TryParse(value, out number);
            return number;
        }

        /// <summary>
        /// 只连接数字形式的状态值
        /// </summary>
        private static string JoinNumbers(string[] values)
        {
            // Keeps the original strings that parse as int and joins them with commas. For
            // example, {"0","14","abc"} becomes "0,14". Default parsing accepts a leading sign and
            // surrounding spaces, so "-1" and " 5" also pass through unchanged.
            return string.Join(",", values.Where(v => { int number; return int.TryParse(v, out number); }));
        }
    }

}
