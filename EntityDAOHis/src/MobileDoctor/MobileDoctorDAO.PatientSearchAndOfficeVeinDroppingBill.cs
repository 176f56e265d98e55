/*
 * Looks up admission and case-record rows for one patient, doctor or office, and lists '静滴' usage
 * medical orders for one office, returning each result as a DataSet. SupperFindAllInfo picks one
 * of three SQL templates by search type, splices the escaped input into it, runs it through the
 * data field and then passes the result to ClearRepeatInhosID, which drops neighbouring rows that
 * belong to the same admission. EscapeSqlValue doubles single quotes in every string value spliced
 * into those texts. FindAllVeinDroppingBillFromMedOrdByOfficeV3 instead binds its inputs as named
 * parameters and rethrows any failure as a LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Data.OracleClient;


namespace EntityDAO.His.MobileDoctor
{
    public partial class MobileDoctorDAO
    {
        /// <summary>
        /// 根据输入类型得到查询结果
        /// </summary>
        /// <param name="type"></param>
        /// <param name="inputid"></param>
        /// <returns></returns>
        public DataSet SupperFindAllInfo(String type, String inputid)
        {
            // Every branch below writes into this one DataSet, so at most one query runs per call.
            // The templates that follow share a derived table C of admission fields joined to
            // patient, office and charge-kind rows. sql_zy unions in-hospital and discharged
            // admissions and marks its filter spot with ~@~. sql_hz and sql_jy end in a complete
            // WHERE clause, so a branch appends an AND condition. In sql_zy the in-hospital half
            // fills LEAVEHOSDATE and DIEDATE with a fixed literal so its columns line up with the
            // discharged half for UNION ALL.
            DataSet ds = new DataSet();

            //在院
            String sql_zy = string.Empty;

            // 2015/01/06 修改： 在病案计划回收的查询页面中，显示超期标识
            // 住院病人查询界面  住院号查询、个人查询为有权限查询，医师和科室查询为没有权限查询
            sql_zy = " SELECT * FROM  " +
               "(  SELECT '在院' AS HOSSTATE," +
               "case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR," +
               "C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS,D.ISBLOCKADE " +
               " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
               " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
               " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO " +
               " ,E.USERNAME,F.OFFICE,G.CHARGEKIND " +
               " FROM (" +
               "SELECT B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
               " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID " +
               " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION " +
               " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
               " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE " +
               " ,A.ENTERHOSOFFICE ,'2900-1-1-00.00.00' AS LEAVEHOSDATE,'2900-1-1-00.00.00' AS DIEDATE " +
               "FROM E_PATHOLOGICALFIRSTPAGE AS A " +
                " RIGHT JOIN H_INHOS_RECORD AS B " + //添加以解决新增病人首页无信息导致此病人没有出现在案卷情况列表中
               " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
               " WHERE ~@~ " +
               " ) AS C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID" +            
               " ,T_PATIENT_INFO AS D " +
               " ,T_OFFICE AS F " +
               " ,S_CHARGE_KIND AS G " +
               " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
               " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
               " UNION ALL " +
               " SELECT '出院' AS HOSSTATE,"+
               "case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,"+
               "  0 as COLOR,"+
               "C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS,ISBLOCKADE " +
               " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
               " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
               " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK ,D.SPELLNO " +
               " ,E.USERNAME,F.OFFICE,G.CHARGEKIND " +
               " FROM (" +
               "SELECT B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
               " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID " +
               " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION " +
               " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
               " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE " +
               " ,A.ENTERHOSOFFICE ,B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE " +
               "FROM E_PATHOLOGICALFIRSTPAGE AS A "+
               " RIGHT JOIN H_LEAVEHOS_RECORD AS B " +
               " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
               " WHERE ~@~ AND B.LEAVEHOSDATE > CURRENT TIMESTAMP - 120 DAYS AND B.MARK != '中途结转' " + //2015/01/07 添加：病案计划回收界面只显示最近120天内的数据 
               " ) AS C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
               " ,T_PATIENT_INFO AS D " +
               " ,T_OFFICE AS F " +
               " ,S_CHARGE_KIND AS G " +
               " WHERE C.DIAGNOSEID = D.DIAGNOSEID  " +
               " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
               " ) AS ABC ORDER BY OFFICEBEDID ,INHOSID ,INHOSTIMES,CURRENTINHOSMARK ";
  



            //会诊病人查询界面，医师查询有权限查询
            String sql_hz = " SELECT '会诊' AS HOSSTATE,C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS " +
               " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
               " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
               " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO " +
               " ,E.USERNAME,F.OFFICE,G.CHARGEKIND " +
               " FROM (" +
               "SELECT B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +//在院
               " ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
               " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID " +
               " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION " +
               " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
               " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE " +
               " ,A.ENTERHOSOFFICE ,'1900-1-1-00.00.00' AS LEAVEHOSDATE " +
               " FROM E_PATHOLOGICALFIRSTPAGE AS A " +
               " RIGHT JOIN H_INHOS_RECORD AS B " +
               " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
               " ) AS C " +
               " ,T_PATIENT_INFO AS D " +
               " ,T_USERS AS E " +
               " ,T_OFFICE AS F " +
               " ,S_CHARGE_KIND AS G,E_CONSULTATION AS H " +
               " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
               " AND C.CHARGEDOCTORID = E.USERID " +
               " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID AND " +
               " C.INHOSID=H.INHOSID ";

            //借阅查询界面，医师查询有权限查询
            String sql_jy = " SELECT '借阅' AS HOSSTATE,C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS " +
               " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
               " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
               " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO " +
               " ,E.USERNAME,F.OFFICE,G.CHARGEKIND " +
               " FROM (" +
               "SELECT B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE " +
               " ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
               " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID " +
               " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION " +
               " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
               " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE " +
               " ,A.ENTERHOSOFFICE ,B. LEAVEHOSDATE " +
               " FROM E_PATHOLOGICALFIRSTPAGE AS A " +
               " ,H_LEAVEHOS_RECORD AS B " +
               " WHERE  A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES AND B.MARK != '中途结转'" +
               " ) AS C " +
               " ,T_PATIENT_INFO AS D " +
               " ,T_USERS AS E " +
               " ,T_OFFICE AS F " +
               " ,S_CHARGE_KIND AS G,E_PADRECORD_LEND AS H " +
               " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
               " AND C.CHARGEDOCTORID = E.USERID " +
               " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID AND " +
               " C.INHOSID=H.INHOSID AND C.INHOSTIMES=H.INHOSTIMES AND H.STATE=1 ";


            // Holds the filter text. For sql_zy it replaces ~@~, and for sql_hz and sql_jy it is
            // appended, which is why those two filters start with AND.
            string sqlwhere = "";
            // type must match one of the labels exactly; any other value, including null, falls to
            // default and runs no query.
            switch (type)
            {
                //如果按医师查询
                case "医师":
                    // The IN list keeps first pages with ISPIGEONHOLE 0, 14 or 18, and IS NULL
                    // keeps admissions the RIGHT JOIN found no first page for. The Tips CASE
                    // labels only 5, 0 and 14, so rows with 18 or no first page get a null Tips. A
                    // null inputid stays null through EscapeSqlValue and concatenates as an empty
                    // string, giving CHARGEDOCTORID=''.
                    sqlwhere = "(A.ISPIGEONHOLE IN (0 , 14,18) OR A.ISPIGEONHOLE IS NULL) AND B.CHARGEDOCTORID='" + EscapeSqlValue(inputid) + "'";
                    // String.Replace swaps every ~@~, so the same filter lands in both the
                    // in-hospital and discharged halves; it is valid in both because each inner
                    // select aliases the first page as A and the admission record as B.
                    sql_zy = sql_zy.Replace("~@~", sqlwhere);
                    // Every branch passes E_PATHOLOGICALFIRSTPAGE as the table name, and
                    // ClearRepeatInhosID later reads the result positionally as Tables[0].
                    data.ExecuteDataset(sql_zy, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                //如果按科室查询
                case "科室":
                    // Same status filter as the doctor case, keyed on the admitting office,
                    // through the shared template whose discharged half keeps only leave dates
                    // within the last 120 days and excludes MARK '中途结转'.
                    sqlwhere = "(A.ISPIGEONHOLE IN (0 , 14,18) OR A.ISPIGEONHOLE IS NULL) AND B.INHOSOFFICEID='" + EscapeSqlValue(inputid) + "'";
                    sql_zy = sql_zy.Replace("~@~", sqlwhere);
                    data.ExecuteDataset(sql_zy, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                //如果按住院号查询
                case "住院号":
                    // 2015/01/06 修改： 在病案计划回收的查询页面中，显示超期标识
                    sql_zy = " SELECT * FROM  " +
               "(  SELECT '在院' AS HOSSTATE," +
               "case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,0 as COLOR," +
               "C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS " +
               " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
               " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
               " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO " +
               " ,E.USERNAME,F.OFFICE,G.CHARGEKIND " +
               " FROM (" +
               "SELECT B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
               " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID " +
               " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION " +
               " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
               " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE " +
               " ,A.ENTERHOSOFFICE ,'2900-1-1-00.00.00' AS LEAVEHOSDATE,'2900-1-1-00.00.00' AS DIEDATE " +
               "FROM E_PATHOLOGICALFIRSTPAGE AS A " + 
               " RIGHT JOIN H_INHOS_RECORD AS B " + //添加以解决新增病人首页无信息导致此病人没有出现在案卷情况列表中
               " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK " +
               " WHERE ~@~ " +
               " ) AS C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID" +
               " ,T_PATIENT_INFO AS D " +
               " ,T_OFFICE AS F " +
               " ,S_CHARGE_KIND AS G " +
               " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
               " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
               " UNION ALL " +
               " SELECT '出院' AS HOSSTATE," +
               "case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips," +
               "  0 as COLOR," +
               "C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS " +
               " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
               " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
               " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK ,D.SPELLNO " +
               " ,E.USERNAME,F.OFFICE,G.CHARGEKIND " +
               " FROM (" +
               "SELECT B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
               " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID " +
               " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION " +
               " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
               " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE " +
               " ,A.ENTERHOSOFFICE ,B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE " +
               "FROM E_PATHOLOGICALFIRSTPAGE AS A " +
                " RIGHT JOIN H_LEAVEHOS_RECORD AS B " +
               " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK " +
               " WHERE ~@~ AND B.MARK != '中途结转' " +
               " ) AS C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
               " ,T_PATIENT_INFO AS D " +
               " ,T_OFFICE AS F " +
               " ,S_CHARGE_KIND AS G " +
               " WHERE C.DIAGNOSEID = D.DIAGNOSEID  " +
               " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
               " ) AS ABC ORDER BY OFFICEBEDID ,INHOSID ,INHOSTIMES,CURRENTINHOSMARK ";

                    // The template above differs from the shared one. It has no 120-day limit, so
                    // every discharged admission with this ID can return. It joins the first page
                    // on CURRENTINHOSMARK on both sides rather than on INHOSTIMES, and it does not
                    // select ISBLOCKADE. Only the INHOSID filter is applied, with no ISPIGEONHOLE
                    // condition.
                    sqlwhere = " B.INHOSID='" + EscapeSqlValue(inputid) + "'";
                    sql_zy = sql_zy.Replace("~@~", sqlwhere);
                    data.ExecuteDataset(sql_zy, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                //如果按患者姓名查询---个人查询
                case "个人":
                    // 2015/01/06 修改： 在病案计划回收的查询页面中，显示超期标识
                    sql_zy = " SELECT * FROM  " +
               "(  SELECT '在院' AS HOSSTATE," +
               "case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips," +
               "0 as COLOR,C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS,D.ISBLOCKADE " +
               " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
               " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
               " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK,D.SPELLNO " +
               " ,E.USERNAME,F.OFFICE,G.CHARGEKIND " +
               " FROM (" +
               "SELECT B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
               " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID " +
               " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION " +
               " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
               " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE ,B.TOTALCONSUMEMONEY,b.ENTERHOSDATE" +
               " ,A.ENTERHOSOFFICE ,'2900-1-1-00.00.00' AS LEAVEHOSDATE,'2900-1-1-00.00.00' AS DIEDATE " +
               "FROM E_PATHOLOGICALFIRSTPAGE AS A " +
               " RIGHT JOIN H_INHOS_RECORD AS B " +//添加以解决新增病人首页无信息导致此病人没有出现在案卷情况列表中
               " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
               " WHERE ~@~ " +
               " ) AS C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID" +
               " ,T_PATIENT_INFO AS D " +
               " ,T_OFFICE AS F " +
               " ,S_CHARGE_KIND AS G " +
               " WHERE C.DIAGNOSEID = D.DIAGNOSEID " +
               " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
               " UNION ALL " +
               " SELECT '出院' AS HOSSTATE,"+
               "case when ISPIGEONHOLE=5 then '超期' when ISPIGEONHOLE=0 then '正常' when ISPIGEONHOLE=14 then '打回' end as Tips,"+
               "  0 as COLOR," +
               "C.*  ,D.PATIENTNAME,D.SEX,D.HOMEPLACE,D.REGISTEREDADDRESS,D.ADDRESS,ISBLOCKADE " +
               " ,D.BIRTHDAY,D.MARRIAGESTATUS,D.NATION,D.IDENTITYCARD,D.EMPLOYMENT " +
               " ,D.TELEPHONE,D.MOBILE,D.WORKUNIT " +
               " ,D.NATIONALITY,D.IDENTITYNAME,D.COUNTYSANJAK ,D.SPELLNO " +
               " ,E.USERNAME,F.OFFICE,G.CHARGEKIND " +
               " FROM (" +
               "SELECT B.INHOSID,B.INHOSTIMES,B.CURRENTINHOSMARK ,B.INHOSSTATE ,A.ISPIGEONHOLE,A.INHOSDIAGNOSE,A.CASEID " +
               " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID " +
               " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION " +
               " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL " +
               " ,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE ,B.TOTALCONSUMEMONEY,b.ENTERHOSDATE" +
               " ,A.ENTERHOSOFFICE ,B.LEAVEHOSDATE AS LEAVEHOSDATE,A.DIEDATE " +
               "FROM E_PATHOLOGICALFIRSTPAGE AS A " +
               " RIGHT JOIN H_LEAVEHOS_RECORD AS B " +
               " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
               " WHERE ~@~ " +
                " AND B.MARK != '中途结转' " +
               " ) AS C LEFT JOIN T_USERS E ON C.CHARGEDOCTORID = E.USERID " +
               " ,T_PATIENT_INFO AS D " +
               " ,T_OFFICE AS F " +
               " ,S_CHARGE_KIND AS G " +
               " WHERE C.DIAGNOSEID = D.DIAGNOSEID  " +
               " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID " +
               " ) AS ABC ORDER BY OFFICEBEDID ,INHOSID ,INHOSTIMES,CURRENTINHOSMARK ";

                    // The template above adds TOTALCONSUMEMONEY and ENTERHOSDATE, keeps the
                    // INHOSTIMES join and has no 120-day limit. An input such as '12345|2' narrows
                    // the result to one admission. A null inputid throws NullReferenceException at
                    // IndexOf, and this method does not catch it.
                    if (inputid.IndexOf('|') > -1)
                    {
                        // Once '|' is present, Split yields at least two parts, so index 1 always
                        // exists; text after a second '|' is ignored, e.g. '12345|2|9' uses only
                        // '12345' and '2'.
                        String[] inputidSplit = inputid.Split('|');
                        int inhosTimes;
                        // A non-numeric or empty part leaves inhosTimes at 0, so '12345|' or
                        // '12345|x' filters on INHOSTIMES=0. The parsed int is spliced without
                        // quotes, and only the ID part goes through EscapeSqlValue.
                        int.TryParse(inputidSplit[1], out inhosTimes);
                        sqlwhere = " B.INHOSID='" + EscapeSqlValue(inputidSplit[0]) + "' AND B.INHOSTIMES=" + inhosTimes + " ";
                    }
                    else
                    {
                        // Without a separator the whole input is the ID, and every admission for
                        // it matches, whether in-hospital or discharged.
                        sqlwhere = " B.INHOSID='" + EscapeSqlValue(inputid) + "'";
                    }
                    sql_zy = sql_zy.Replace("~@~", sqlwhere);
                    data.ExecuteDataset(sql_zy, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                //如果按会诊查询，医师查询进来查询自己会诊的病人
                case "会诊":
                    // sql_hz ends with 'C.INHOSID=H.INHOSID ', so this clause attaches directly.
                    // Consultation rows are matched on INHOSID alone, so each consultation row for
                    // an ID yields its own result row, across all of that ID's in-hospital
                    // records.
                    sqlwhere = "AND H.DOCTORID ='" + EscapeSqlValue(inputid) + "'";

                    // sql_hz joins T_USERS with an inner join, so admissions whose CHARGEDOCTORID
                    // matches no user are left out, unlike sql_zy, which uses LEFT JOIN.
                    sql_hz = sql_hz + sqlwhere;
                    data.ExecuteDataset(sql_hz, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                //如果按借阅查询，医师查询进来查询自己借阅的病人
                case "借阅":
                    // sql_jy needs a first page (comma join, not RIGHT JOIN), a discharged record
                    // not marked '中途结转', and a lend row with STATE=1 for the same INHOSID and
                    // INHOSTIMES; this clause adds the lending-doctor match.
                    sqlwhere = "AND H.LENDDOCTORID ='" + EscapeSqlValue(inputid) + "'";

                    sql_jy = sql_jy + sqlwhere;
                    data.ExecuteDataset(sql_jy, ds, "E_PATHOLOGICALFIRSTPAGE");
                    break;
                //do nothing
                default:
                    // No query runs, so ds has no tables; ClearRepeatInhosID's Tables[0] access
                    // then throws inside its own catch, and an empty DataSet is returned.
                    break;
            }

            
            // Runs on every path. sql_zy sorts by OFFICEBEDID, then INHOSID and INHOSTIMES, so
            // rows for one admission sit together when they share a bed. sql_hz and sql_jy carry
            // no ORDER BY, so their repeats are removed only when the database returns them side
            // by side.
            ClearRepeatInhosID(ds);
            return ds;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubling quotes keeps the value inside its literal, e.g. ab'c becomes 'ab''c'. Null
            // is returned as is.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 过滤重复住院处方ID
        /// </summary>
        /// <param name="ds"></param>
        public void ClearRepeatInhosID(DataSet ds)
        { 
            // The empty catch swallows any failure, such as a DataSet with no tables or a table
            // lacking INHOSID or INHOSTIMES, and leaves ds as it stood at that moment.
            try
            {
                // These hold the keys of the row just after index i, the one visited last; they
                // start empty because nothing follows the last row.
                string firstCurrId = string.Empty;
                string firsttimes = string.Empty;

                // Walking backward means RemoveAt(i + 1) only drops an already visited row, so the
                // indexes still to visit do not shift. Trace with rows [X/1, X/1, Y/1]: i=2 stores
                // Y/1, i=1 stores X/1, and i=0 matches and removes index 1, leaving [X/1, Y/1]. In
                // any run of equal neighbours, the lowest-index row survives.
                for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    // INHOSID and INHOSTIMES must both match as strings; the same INHOSID with
                    // another INHOSTIMES counts as a separate admission and stays.
                    if (ds.Tables[0].Rows[i]["INHOSID"].ToString() == firstCurrId && ds.Tables[0].Rows[i]["INHOSTIMES"].ToString() == firsttimes)
                    {
                        // DataRowCollection.RemoveAt takes the row out of the table instead of
                        // marking it deleted.
                        ds.Tables[0].Rows.RemoveAt(i + 1);
                    }
                    // Updated on every pass, including after a removal, so row i becomes the
                    // comparison target for row i-1.
                    firstCurrId = ds.Tables[0].Rows[i]["INHOSID"].ToString();
                    firsttimes = ds.Tables[0].Rows[i]["INHOSTIMES"].ToString();
                }

                // Commits all row states to Unchanged, so the filtered table carries no pending
                // changes back to the caller.
                ds.Tables[0].AcceptChanges();
            }
            catch(Exception)
            {
            
            }
        }

 #region H5-功能[脉滴查询] 科室脉滴药品查询

        /// <summary>
        /// 脉滴查询
        /// </summary>
        /// <param name="inHosOfficeId">科室ID</param>
        /// <param name="state">状态</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindAllVeinDroppingBillFromMedOrdByOfficeV3(
            String inHosOfficeId,String state,String startTime,String endTime)
        {
            try
            {
                // Stays empty when state matches none of the three labels, and that empty text is
                // still passed to ExecuteDataset.
                string sql = "";
                // Long-term orders: usage type '静滴', no STOPDOCTORID, INVALIDMARK 0, INHOSSTATE 0,
                // in the given office. There is no date filter, so :STARTTIME and :ENDTIME are
                // bound but not used here.
                if (state == "长期")
                {
                    sql =
                     "SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO,"+
                    " C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.doseunit,C_MEDUSAGE.MEDUSAGE," +
                    " C_PERFORMFREQ.PERFORMFREQ,IRRRESULT  FROM C_LONGTERMMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD  where " +
                    "C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID and C_MEDUSAGE.type='静滴' and C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "+
                     " and T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID and "+
                     " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND H_INHOS_RECORD.INHOSOFFICEID=:INHOSOFFICEID AND "+
                    " C_LONGTERMMEDORD.STOPDOCTORID is null AND C_LONGTERMMEDORD.INVALIDMARK=0 AND H_INHOS_RECORD.INHOSSTATE=0 "+
                     " order by H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO,C_LONGTERMMEDORD.CHILDNO ";
                }
                // Temporary orders: the same usage, INVALIDMARK and INHOSSTATE filters, no
                // STOPDOCTORID condition, and OCCURDATE between start and end, with both ends
                // inclusive under SQL BETWEEN.
                if (state == "临时")
                {
                    sql =
                    "SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO," +
                    " C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.doseunit,C_MEDUSAGE.MEDUSAGE," +
                    " C_PERFORMFREQ.PERFORMFREQ,IRRRESULT  FROM C_TEMPMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD  where " +
                    "C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID and C_MEDUSAGE.type='静滴' and C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID " +
                     " and T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID and " +
                     " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK AND C_TEMPMEDORD.INVALIDMARK=0 AND H_INHOS_RECORD.INHOSSTATE=0 " +
                     "  AND H_INHOS_RECORD.INHOSOFFICEID=:INHOSOFFICEID " +
                     " AND C_TEMPMEDORD.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME" +
                     " order by H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.CHILDNO ";

                }
                // UNION ALL of the two queries above, each row tagged with a type column of '长期'
                // or '临时'; only the temporary half is limited by date. The sort puts type between
                // INHOSID and PARENTNO, so each patient's orders are grouped by kind before their
                // group and child numbers.
                if (state == "全部")
                {
                    sql =
                       " select A.* from " +
                           " ( SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO," +
                    " C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.doseunit,C_MEDUSAGE.MEDUSAGE," +
                    " C_PERFORMFREQ.PERFORMFREQ ,'长期' as type,IRRRESULT FROM C_LONGTERMMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD  where " +
                    "C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID and C_MEDUSAGE.type='静滴' and C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "+
                     " and T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID and "+
                     " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND H_INHOS_RECORD.INHOSOFFICEID=:INHOSOFFICEID AND " +
                      "C_LONGTERMMEDORD.STOPDOCTORID is null  AND C_LONGTERMMEDORD.INVALIDMARK=0 AND H_INHOS_RECORD.INHOSSTATE=0"+
                     "  " +
                     " union all " +
                     " SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO," +
                    " C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.doseunit,C_MEDUSAGE.MEDUSAGE," +
                    " C_PERFORMFREQ.PERFORMFREQ ,'临时' as type,IRRRESULT FROM C_TEMPMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD  where " +
                    "C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID and C_MEDUSAGE.type='静滴' and C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "+
                     " and T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID and "+
                     " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK " +
                      " AND C_TEMPMEDORD.INVALIDMARK=0 AND H_INHOS_RECORD.INHOSSTATE=0 " +
                     "  AND H_INHOS_RECORD.INHOSOFFICEID=:INHOSOFFICEID " +
                     " AND C_TEMPMEDORD.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME" +
                     ") as A order by A.OFFICEBEDID,A.INHOSID,A.type,A.PARENTNO,A.CHILDNO ";

                }
                DataSet result = new DataSet();
                // All three parameters are added whatever the state, so both date strings are
                // always converted.
                QueryParameterCollection qpc = new QueryParameterCollection(3);
                qpc.Add(":INHOSOFFICEID",inHosOfficeId);
                // Convert.ToDateTime parses with the current culture. A null string yields
                // DateTime.MinValue, and an unparseable one throws FormatException, which the
                // catch wraps even for the long-term query that never uses the dates.
                qpc.Add(":STARTTIME",Convert.ToDateTime(startTime));
                qpc.Add(":ENDTIME",Convert.ToDateTime(endTime));
                // The SQL texts use the same colon-prefixed names as these keys; rows land in the
                // fresh result DataSet rather than in any shared one.
                data.ExecuteDataset(sql, qpc, result);
                return result;
            }
            catch (Exception ex)
            {
                // Callers only ever see LogonException, which carries the original message and
                // keeps the original exception as its inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
#endregion
    }
}
