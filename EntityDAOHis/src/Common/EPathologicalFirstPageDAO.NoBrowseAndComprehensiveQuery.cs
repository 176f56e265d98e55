/*
 * Builds and runs SQL that lists patients and their medical-record first-page data, returning the
 * rows in DataSets. The `_NoBrowse` methods find stays that have no row in E_PATHOLOGICALFIRSTPAGE
 * yet, filtered by discharge date, hospital number, case number or office. Each one unions current
 * in-hospital stays with discharged stays and binds its filters as parameters. The
 * ComprehensiveQuery methods and the count method go the other way: they start from existing first
 * pages and append caller-supplied condition text, passed through CASTDATE first on Oracle. Every
 * method wraps any failure in a LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using System.Collections;


namespace EntityDAO.His.Common
{
    /// <summary>
    /// EPathologicalFirstPage 的摘要说明。
    /// </summary>
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {

        /// <summary>
        ///  查询病案首页，不带Browser模式 根据出院时间查询
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns>病人首页信息</returns>
        public DataSet FindAllOutHosFirstPagePatientEntity_NoBrowser(DateTime startDate, DateTime endDate)
        {
            try
            {
                // The SQL has two branches joined by UNION ALL. The first takes stays from
                // H_INHOS_RECORD with INHOSSTATE=1, joined to H_BALANCE_RECORD rows with
                // OPERATETYPE = 1. The second takes stays from H_LEAVEHOS_RECORD. Both branches
                // drop any stay whose INHOSID and CURRENTINHOSMARK pair already has a row in
                // E_PATHOLOGICALFIRSTPAGE.
                String strSql;

                // A new DataSet is made on each call, so callers never share result tables between
                // queries.
                DataSet dataSet = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(2);
                // Both branches use the same two parameters. Because the SQL wraps the compared
                // column in DATE(), only the day part is compared, so a balance made late in the
                // afternoon of the end day still falls inside the range.
                parms.Add("@OPERATORDATETIME1", startDate);
                parms.Add("@OPERATORDATETIME2", endDate);
                
                //查询条件里应该BALANCEDATE是有时分秒的，但是查询标准的是没有的，导致查询出来的结果和所选结束日期不相符
                 strSql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY," +
                     " A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,"+
                     " B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +
                     " FROM H_INHOS_RECORD A,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 " +
                     "AND DATE(D.BALANCEDATE)>=@OPERATORDATETIME1 AND  DATE(D.BALANCEDATE)<=@OPERATORDATETIME2 "+
                     " AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK " +
                     " AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID" +
                     " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                     " UNION ALL " +
                     " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY," +
                     " A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*" +
                     ",C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +                     
                     " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE "+
                     " NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                     "AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID " +
                     "AND DATE(A.LEAVEHOSTRANSACTDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSTRANSACTDATE) <=@OPERATORDATETIME2 ";
                // Results go into a table named "NoBrowser". The second branch aliases
                // ENTERHOSTRANSACTDATE as TRANSACTDATE and LEAVEHOSTRANSACTDATE as BALANCEDATE so
                // that its columns line up position by position with the first branch, which UNION
                // ALL requires. A stay that joins to several balance rows with OPERATETYPE = 1
                // appears once per balance row.
                data.ExecuteDataset(strSql, parms, dataSet, "NoBrowser");
                 
                return dataSet;

            }
            catch (Exception ex)
            {
                // Every exception, including database errors, is rethrown as a LogonException that
                // carries the original message and keeps the original as its inner exception.
                throw new LogonException(ex.Message, ex);
            }


        }

        /// <summary>
        /// 根据住院号查询病人首页
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByInhosid_NoBrowse(string inhosid)
        {
            // strSql is declared outside the try block, so it stays in scope in the catch block as
            // well.
            string strSql = string.Empty;
            try
            {
                DataSet dataSet = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(1);
                // No date filter is applied here. A.INHOSID = @INHOSID appears in both branches,
                // so a hospital number with several stays that lack a first page yields one row
                // per stay, from either table.
                parms.Add("@INHOSID", inhosid);

                // The column list matches the date query exactly. In both branches INOFFICE and
                // LEAVEOFFICE are both read from C, which is joined on INHOSOFFICEID, while
                // OUTOFFICE comes from E, which is joined on ENTERHOSOFFICEID.
                strSql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY," + 
                                "A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.*" +
                                ",C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE " +
                         "FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 " +
                          "AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK " +
                                    " AND A.INHOSID =@INHOSID " +
                                    " AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID" +
                                    " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                        " UNION ALL " +
                        "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY," +
                        " A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*" +
                        ",C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +
                    " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE " +
                        " A.INHOSID =@INHOSID AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                        " AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID";
             
                // The table name "NoBrowser" is the same one the other `_NoBrowse` methods use, so
                // callers can read any of their results the same way.
                data.ExecuteDataset(strSql, parms, dataSet, "NoBrowser");
                return dataSet;
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a LogonException in the same way as in the date query.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  根据合同号查询病人首页
        /// </summary>
        /// <param name="caseid">合同号</param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByCaseid_NoBrowse(string caseid)
        {
            string strSql = string.Empty;
            try
            {
                DataSet dataSet = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection(1);
                // The parameter is named @CASENUMBER but is bound from caseid. Both branches
                // compare it with A.CASEID.
                parms.Add("@CASENUMBER", caseid);

                // The SQL has the same two-branch shape as the hospital-number query. Some column
                // names are in mixed case here, for example CurrentInHosMark and EnterHosDate.
                // Whether the returned column names keep that casing depends on the database.
                strSql = "SELECT A.INHOSID,A.CurrentInHosMark,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, " +
                                "A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.*" +
                        ",C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.EnterHosDate,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +
                    " FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 " +
                    "AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK AND A.CASEID = @CASENUMBER" +
                        " AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID " +
                        " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                        " UNION ALL " +
                        "SELECT A.INHOSID,A.CurrentInHosMark,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY," +
                        " A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*" +
                        ",C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.EnterHosDate,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +
                        " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE " +
                        " A.CASEID = @CASENUMBER AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                        " AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID";
               
                // If no stay matches, the query still runs and returns whatever the ExecuteDataset
                // call puts into the "NoBrowser" table.
                data.ExecuteDataset(strSql, parms, dataSet, "NoBrowser");
                
                return dataSet;
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a LogonException as in the other methods.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室ID查询病人首页
        /// </summary>
        /// <param name="officeid">科室ID</param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByOfficeid_NoBrowse(string officeid,DateTime startDate,DateTime endDate)
        {
            string strSql = string.Empty;
            try
            {
                DataSet dataSet = new DataSet();

                QueryParameterCollection parms = new QueryParameterCollection(3);
                // Although the parameter is named @LEAVEOFFICEID, both branches compare it with
                // A.INHOSOFFICEID. The same column also supplies the INOFFICE and LEAVEOFFICE
                // values.
                parms.Add("@LEAVEOFFICEID", officeid);
                parms.Add("@OPERATORDATETIME1", startDate);
                parms.Add("@OPERATORDATETIME2", endDate);
                
                // The office filter is combined with the day-only date windows from the first
                // method. The in-hospital branch is limited by DATE(D.BALANCEDATE) and the
                // discharged branch by DATE(A.LEAVEHOSTRANSACTDATE). A row must pass both the
                // office filter and the date filter.
                strSql = " SELECT A.INHOSID,A.CurrentInHosMark,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY,"+
                    " A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,"+
                    " B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.EnterHosDate,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +
                    " FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 " +
                     "AND DATE(D.BALANCEDATE)>=@OPERATORDATETIME1 AND  DATE(D.BALANCEDATE)<=@OPERATORDATETIME2 " +
                     " AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK " +
                    " AND A.INHOSOFFICEID = @LEAVEOFFICEID" +
                    " AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID" +
                    " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                         " UNION ALL " +
                                                 " SELECT A.INHOSID,A.CurrentInHosMark,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY," +
                         " A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*" +
                         ",C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.EnterHosDate,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +
                    " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE" +
                    " A.INHOSOFFICEID = @LEAVEOFFICEID AND  DATE(A.LEAVEHOSTRANSACTDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSTRANSACTDATE) <=@OPERATORDATETIME2 " +
                    " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                    " AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID";
                
                // Results go into the "NoBrowser" table, like the other lookups.
                data.ExecuteDataset(strSql, parms, dataSet, "NoBrowser");
                return dataSet;
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a LogonException as in the other methods.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据床位余额时间查询住院病人的列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByDateTime_Balance_NoBrowse(DateTime startDate, DateTime endDate)
        {
            string strSql = string.Empty;
            try
            {
                DataSet dataSet = new DataSet();


                // Two date parameters are bound. Both are compared against day-only values in each
                // branch.
                QueryParameterCollection parms = new QueryParameterCollection(2);
                parms.Add("@OPERATORDATETIME1", startDate);
                parms.Add("@OPERATORDATETIME2", endDate);

                // The filters are the same as in FindAllOutHosFirstPagePatientEntity_NoBrowser,
                // only in a different clause order. The in-hospital branch filters on the balance
                // date, the discharged branch on the discharge transaction date, and both exclude
                // stays that already have a first page.
                strSql = " SELECT A.INHOSID,A.CurrentInHosMark,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY," +
                    " A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,"+
                    " B.*,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.EnterHosDate,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +
                    " FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSSTATE=1 AND D.OPERATETYPE = 1 " +
                    "AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.CURRENTINHOSMARK"+
                    " AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID" +
                    " AND DATE(D.BALANCEDATE)>=@OPERATORDATETIME1 AND  DATE(D.BALANCEDATE) <=@OPERATORDATETIME2 " +
                     " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                     " UNION ALL " +
                     "SELECT A.INHOSID,A.CurrentInHosMark,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,"+
                          " A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.*" +
                          ",C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.EnterHosDate,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE" +
                    " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE " +
                     " DATE(A.LEAVEHOSTRANSACTDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSTRANSACTDATE) <=@OPERATORDATETIME2 " +
                     " AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.CURRENTINHOSMARK=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
                        " AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID";
                
                // The same column alignment across the UNION ALL applies here. TRANSACTDATE and
                // BALANCEDATE mean different source columns in each branch.
                data.ExecuteDataset(strSql, parms, dataSet, "NoBrowser");

                return dataSet;
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a LogonException as in the other methods.
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 综合病案查询
        /// <summary>
        /// 综合查询
        /// </summary>
        /// <param name="sql">条件SQL</param>
        /// <param name="imode">0:在院病人列表，1：出院病人列表</param>
        /// <returns></returns>
        public EPathologicalFirstPageData ComprehensiveQuery(string sql, int imode)
        {
            // strSql starts empty. It is assigned only in the imode 1 and imode 0 branches below.
            string strSql = string.Empty;
            try
            {
                // The caller's condition text is passed through CASTDATE only when the database
                // type is Oracle. SqlServer, and any type not listed, uses the text unchanged.
                switch (data.DatabaseType)
                {
                   case DatabaseType.SqlServer:
                        break;
                   case DatabaseType.Oracle:
                        sql = CASTDATE(sql);
                        break;
                }
                // The typed EPathologicalFirstPageData is filled directly, so every row from the
                // query, duplicates included, ends up in its E_PATHOLOGICALFIRSTPAGE table.
                EPathologicalFirstPageData EPathologicalFirstPageDataSet = new EPathologicalFirstPageData();
                // Discharged list: existing first pages are joined to H_LEAVEHOS_RECORD, with
                // EPG.CURRENTINHOSMARK matched to HLR.INHOSTIMES. Balance rows must have
                // OPERATETYPE = 3. Rows whose MARK equals the fixed text shown are excluded, and a
                // NULL MARK is kept explicitly because `<>` alone would drop it. The rebate name
                // comes from T_REBATETYPE, joined on TPI.MEDICARETYPE.
                if (imode == 1) //出院病人
                {
                    // The sql argument is inserted after "AND" and before another "AND", so it
                    // must be a single boolean condition using the aliases EPG, HLR, HBR, TPI or
                    // TR. A top-level OR has to be wrapped in parentheses. For example, `X OR Y`
                    // would bind as `... AND X OR (Y AND TR.REBATEID = ...)`.
                    strSql = " SELECT EPG.*,HLR.*,TPI.*,TR.REBATENAME " +  
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO  TPI,T_REBATETYPE  TR " +
                             " WHERE  " +
                             " (HLR.MARK is null or HLR.MARK <> '中途结转')  " + 
                             "AND EPG.INHOSID = HLR.INHOSID AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES" +
                             " AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID" +
                             " AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND HBR.OPERATETYPE = 3 AND " +
                             sql + " AND TR.REBATEID = TPI.MEDICARETYPE";
                } 
                else if(imode==0)  //在院病人
                {
                    // In-hospital list: discharged stays with OPERATETYPE = 3 are unioned with
                    // current stays from H_INHOS_RECORD with OPERATETYPE = 1. The MARK exclusion
                    // applies only to the first branch. The caller's condition is appended to both
                    // branches, so it must be valid when HLR means either table.
                    strSql = " SELECT EPG.*,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY,TPI.*" +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO  TPI " +
                             " WHERE  " +
                             " (HLR.MARK IS NULL OR HLR.MARK <> '中途结转')  " + 
                             "AND EPG.INHOSID = HLR.INHOSID" +
                             " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID" +
                             " AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND HBR.OPERATETYPE = 3 AND " +
                             sql +
                             " UNION ALL" +
                             " SELECT EPG.*,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY,TPI.*" +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_INHOS_RECORD  HLR,T_PATIENT_INFO  TPI ,H_BALANCE_RECORD HBR " +
                             " WHERE  " +
                             " EPG.INHOSID = HLR.INHOSID" +
                             " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID" +
                             " AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK " +
                             " AND HBR.OPERATETYPE = 1 AND " +
                             sql;
                }
                // The rows are loaded into the typed dataset's E_PATHOLOGICALFIRSTPAGE table.
                data.ExecuteDataset(strSql, EPathologicalFirstPageDataSet, "E_PATHOLOGICALFIRSTPAGE");
                return EPathologicalFirstPageDataSet;
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a LogonException as in the other methods.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 综合查询
        /// 重复登记病人列表
        /// </summary>
        /// <param name="sql">条件SQL</param>
        /// <param name="imode">0:在院病人列表，1：出院病人列表</param>
        /// <param name="repeatlist">重复建档病人列表</param>
        /// <returns></returns>
        public EPathologicalFirstPageData ComprehensiveQuery(string sql, int imode, out ArrayList repeatlist)
        {
            string strSql = string.Empty;
            try
            {
                switch (data.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        break;
                    case DatabaseType.Oracle:
                        sql = CASTDATE(sql);
                        break;
                }
                EPathologicalFirstPageData EPathologicalFirstPageDataSet = new EPathologicalFirstPageData();
                // The query result is loaded into a plain DataSet first so that duplicate stays
                // can be separated out before anything reaches the typed table.
                DataSet tempDataSet = new DataSet();
                // The SQL for both imode values matches the overload without repeatlist, so both
                // return the same row sets for the same arguments.
                if (imode == 1)//出院病人
                {
                    strSql = " SELECT EPG.*,HLR.*,TPI.*,TR.REBATENAME" +  
                            " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO  TPI,T_REBATETYPE  TR " +
                             " WHERE  " +
                             " (HLR.MARK is null or HLR.MARK <> '中途结转')  " + 
                             "AND EPG.INHOSID = HLR.INHOSID AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES" +
                             " AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID" +
                             " AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND HBR.OPERATETYPE = 3 AND " +
                        sql + " AND TR.REBATEID = TPI.MEDICARETYPE";
                } 
                else if (imode == 0)//在院病人
                {
                    strSql = " SELECT EPG.*,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY,TPI.*" +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO  TPI " +
                             " WHERE  " +
                             " (HLR.MARK IS NULL OR HLR.MARK <> '中途结转')  " + 
                             "AND EPG.INHOSID = HLR.INHOSID" +
                             " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID" +
                             " AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND HBR.OPERATETYPE = 3 AND " +
                             sql +
                             " UNION ALL" +
                             " SELECT EPG.*,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY,TPI.*" +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_INHOS_RECORD  HLR,T_PATIENT_INFO  TPI ,H_BALANCE_RECORD HBR " +
                             " WHERE  " +
                             " EPG.INHOSID = HLR.INHOSID" +
                             " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID" +
                             " AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK " +
                             " AND HBR.OPERATETYPE = 1 AND "+
                             sql;
                }
                // No table name is given here, and the loop below reads the result from Tables[0].
                data.ExecuteDataset(strSql, tempDataSet);
                // repeatlist is created only after the query succeeds.
                repeatlist = new ArrayList();
                DataRow[] drs = null;
                // The typed table starts empty and only grows inside this loop. The lookup below
                // therefore compares each row only with rows already copied from this same result
                // set.
                foreach (DataRow dr in tempDataSet.Tables[0].Rows)
                {

                    // INHOSID is quoted in the filter as a string, while CURRENTINHOSMARK is
                    // inserted bare, so it is compared as a number. A stay counts as repeated when
                    // both values match a row that was copied earlier.
                    drs = EPathologicalFirstPageDataSet.Tables[0].Select("INHOSID='" + dr["INHOSID"].ToString() + "' AND CURRENTINHOSMARK =" + dr["CURRENTINHOSMARK"]);
                    if (drs.Length > 0)
                    {
                        // The repeated row is added to repeatlist as the DataRow from tempDataSet,
                        // not as a copy. TrimToSize is then called, which shrinks the list's
                        // capacity to its current count. Example: rows for hospital number
                        // 1001/mark 2, 1001/mark 2, then 1002/mark 1 give two typed rows and one
                        // entry in repeatlist, the second row.
                        repeatlist.Add(dr);
                        repeatlist.TrimToSize();
                    }
                    else
                    {
                        // Only columns whose names exist in both tables are copied. Typed columns
                        // that the query does not return keep the values NewRow gave them.
                        DataRow newdr = EPathologicalFirstPageDataSet.Tables[0].NewRow();
                        newdr.BeginEdit();
                        foreach (DataColumn tempdc in EPathologicalFirstPageDataSet.Tables[0].Columns)
                        {
                            if (tempDataSet.Tables[0].Columns.Contains(tempdc.ColumnName))
                                newdr[tempdc.ColumnName] = dr[tempdc.ColumnName];

                        }
                        newdr.EndEdit();
                        // Adding the row here makes it visible to the Select lookup for the rows
                        // that follow.
                        EPathologicalFirstPageDataSet.Tables[0].Rows.Add(newdr);
                    }
                }
                // The typed dataset returned here holds only the first occurrence of each stay.
                return EPathologicalFirstPageDataSet;
               
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a LogonException as in the other methods.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 综合查询
        /// 重复登记病人数量
        /// </summary>
        /// <param name="sql">条件SQL</param>
        /// <param name="imode">0:在院病人列表，1：出院病人列表</param>
        /// <returns></returns>
        public int ComprehensiveQueryResultRecordCount(string sql, int imode)
        {
            string strSql = string.Empty;
            try
            {
                switch (data.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        break;
                    case DatabaseType.Oracle:
                        // As in ComprehensiveQuery, only Oracle passes the condition through
                        // CASTDATE.
                        sql = CASTDATE(sql);
                        break;
                }
                DataSet tempDataSet = new DataSet();
                // count stays 0 if the query returns no row or a NULL count.
                int count = 0;
                // The inner query repeats the discharged-list joins and filters but selects only
                // the key columns. The outer COUNT(*) therefore counts every joined row,
                // duplicates included, unlike the repeatlist overload, which keeps one row per
                // stay.
                if (imode == 1)//出院病人
                {
                    //须满足通过床位费结算，并且没有中途结算的病人
                    strSql = "SELECT COUNT(*) AS ResultCount FROM " +
                             "( SELECT EPG.INHOSID ,EPG.CURRENTINHOSMARK " +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO  TPI,T_REBATETYPE  TR " +
                             " WHERE  " +
                             " (HLR.MARK is null or HLR.MARK <> '中途结转')  " + 
                             "AND EPG.INHOSID = HLR.INHOSID AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES" +
                             " AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID" +
                             " AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND HBR.OPERATETYPE = 3 AND " +
                             sql + " AND TR.REBATEID = TPI.MEDICARETYPE)  T";
                } 
                else if (imode == 0)//在院病人
                {
                    // The inner query repeats the two in-hospital branches with UNION ALL. Both
                    // branches select the same three columns so that the union lines up, and the
                    // derived table is given the alias T.
                    strSql = "SELECT COUNT(*) AS ResultCount FROM " +
                       " (SELECT EPG.INHOSID ,EPG.CURRENTINHOSMARK ,TPI.DIAGNOSEID " +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO  TPI " +
                             " WHERE  " +
                             "EPG.INHOSID = HLR.INHOSID" +
                             " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES " +
                             " AND (HLR.MARK IS NULL OR HLR.MARK <> '中途结转') AND " +
                             " HLR.DIAGNOSEID = TPI.DIAGNOSEID" +
                             " AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND HBR.OPERATETYPE = 3 AND " +
                             sql +
                             " UNION ALL" +
                             " SELECT EPG.INHOSID ,EPG.CURRENTINHOSMARK ,TPI.DIAGNOSEID " +
                             " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_INHOS_RECORD  HLR,T_PATIENT_INFO  TPI ,H_BALANCE_RECORD HBR " +
                             " WHERE  " +
                             " EPG.INHOSID = HLR.INHOSID" +
                             " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID " +
                             " AND  HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK" +
                             " AND HBR.OPERATETYPE = 1  AND " +
                             sql +")  T";
                }
                // The count query returns a single row with a ResultCount column.
                data.ExecuteDataset(strSql, tempDataSet, "E_PATHOLOGICALFIRSTPAGE");
                if (tempDataSet.Tables[0].Rows.Count > 0)
                {
                    // The row and DBNull checks let an empty result or a NULL count fall back to
                    // the default of 0. Convert.ToInt32 also accepts the decimal or long values
                    // that some providers return for COUNT.
                    if (tempDataSet.Tables[0].Rows[0]["ResultCount"] != DBNull.Value)
                    {
                        count = Convert.ToInt32(tempDataSet.Tables[0].Rows[0]["ResultCount"]);
                    }
                }
                return count;
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a LogonException as in the other methods.
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
