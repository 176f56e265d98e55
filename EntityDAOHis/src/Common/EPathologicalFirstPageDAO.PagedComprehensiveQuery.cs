/*
 * Builds SQL text over a medical-record first-page table (E_PATHOLOGICALFIRSTPAGE) joined with
 * discharge, in-hospital, balance and patient tables, runs it through the shared data member, and
 * returns filled data sets. Most methods splice a caller-supplied condition fragment after a
 * trailing AND. On Oracle, several methods first rewrite quoted timestamp literals in that
 * fragment with CASTDATE. The paged ComprehensiveQuery numbers rows in the database, then copies
 * them into the typed data set and diverts repeated INHOSID/CURRENTINHOSMARK pairs into a list.
 * Every method rethrows any failure as LogonException, carrying the original message and inner
 * exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO : Sylatro.Framework.IEntityDAO
    {

        

        /// <summary>
        /// 综合查询
        /// </summary>
        /// <param name="sql">查询条件</param>
        /// <param name="imode">1:病案质控 0:在院病人查询</param>
        /// <param name="repeatlist">重复记录</param>
        public EPathologicalFirstPageData ComprehensiveQuery(string sql, int imode, int startRedordNO, int endRecordNO, out ArrayList repeatlist)
        {
            string strSql = string.Empty;

            try
            {

                // dataset is the typed result that is returned, while dsSource only receives the
                // raw query rows before they are copied across below.
                EPathologicalFirstPageData dataset = new EPathologicalFirstPageData();

                DataSet dsSource = new DataSet();
                // Only Oracle gets its own branch; every other DatabaseType value falls to
                // default, which pages with ROW_NUMBER() and uses AS table aliases. Only imode
                // values 0 and 1 build a statement.
                switch (data.DatabaseType)
                {
                    default:
                        // Mode 1 reads discharged stays only: the balance row must have
                        // OPERATETYPE 3, and rows whose MARK equals the quoted marker are
                        // excluded, while a NULL MARK is kept explicitly because a <> test alone
                        // would drop it.
                        if (imode == 1)//病案质控
                        {
                            // Rows are numbered by INHOSID ascending inside the subquery, so the
                            // outer WHERE can page on N. For example, start 21 and end 40 yield at
                            // most 20 rows.
                            strSql = " SELECT * FROM (SELECT ROW_NUMBER() OVER(ORDER BY EPG.INHOSID ASC)N,EPG.*,HLR.*,TPI.*,TR.REBATENAME ";
                            strSql += " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,H_LEAVEHOS_RECORD AS HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO AS TPI,T_REBATETYPE TR ";
                            strSql += " WHERE   (HLR.MARK is null or HLR.MARK <> '中途结转') ";
                            strSql += " 	AND EPG.INHOSID = HLR.INHOSID AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES ";
                            strSql += " 	AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID ";
                            strSql += " 	AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK ";
                            strSql += " 	AND HBR.OPERATETYPE = 3 AND ";
                            // The caller's fragment sits between two ANDs here, so it must be a
                            // complete boolean condition. An OR inside it needs its own
                            // parentheses, or AND precedence will regroup it with the neighbouring
                            // join terms.
                            strSql += sql;
                            // Paging bounds are inclusive row numbers counted from 1, and a start
                            // greater than the end returns no rows.
                            strSql += " AND TR.REBATEID = TPI.MEDICARETYPE) T  WHERE T.N BETWEEN " + startRedordNO.ToString() + " AND " + endRecordNO.ToString();
                        }
                        else if (imode == 0)//在院病人查询
                        {
                            // Mode 0 unions discharged stays (OPERATETYPE 3) with current
                            // inpatients from H_INHOS_RECORD (OPERATETYPE 1), then numbers the
                            // combined rows. OVER() has no ORDER BY, so the rows on a given page
                            // follow whatever order the database produces.
                            strSql = "SELECT * FROM   (SELECT  ROW_NUMBER()OVER()N,T1.* FROM ";
                            // sql is appended to both union branches, so it may reference only
                            // aliases that both branches define: EPG, HLR, HBR and TPI.
                            strSql += " ( SELECT EPG.*,TPI.* ,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY  FROM E_PATHOLOGICALFIRSTPAGE AS EPG,H_LEAVEHOS_RECORD AS HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO AS TPI  WHERE  (HLR.MARK IS NULL OR HLR.MARK <> '中途结转')  AND EPG.INHOSID = HLR.INHOSID  AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID  AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND HBR.OPERATETYPE = 3 AND " + sql;
                            strSql += " UNION ALL  SELECT EPG.*,TPI.* ,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY  FROM E_PATHOLOGICALFIRSTPAGE AS EPG,H_INHOS_RECORD AS HLR,T_PATIENT_INFO AS TPI ,H_BALANCE_RECORD HBR  WHERE   EPG.INHOSID = HLR.INHOSID  AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID  AND HBR.INHOSID = HLR.INHOSID AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK  AND HBR.OPERATETYPE = 1 AND " + sql;
                            strSql += " ) AS T1 ) AS T2 WHERE T2.N BETWEEN " + startRedordNO.ToString() + " AND " + endRecordNO.ToString();
                        }
                        break;
                    /*ORACLE*/
                    case DatabaseType.Oracle:

                        // Rewrites quoted timestamp literals in the fragment into to_date calls
                        // before it is spliced in; see CASTDATE for the exact pattern matched.
                        sql = CASTDATE(sql);

                        if (imode == 1)//病案质控
                        {
                            // The Oracle form pages only the key columns INHOSID, CURRENTINHOSMARK
                            // and DIAGNOSEID, then joins the full first-page and patient rows
                            // back. ROWNUM is assigned inside subquery T so the outer BETWEEN on
                            // RN can skip earlier rows; filtering ROWNUM directly with a lower
                            // bound above 1 returns nothing.
                            strSql = " SELECT T.RN N,EPF.*,TP.*  ";
                            strSql += " FROM (SELECT ROWNUM RN,T0.* FROM (SELECT EPG.INHOSID ,EPG.CURRENTINHOSMARK ,TPI.DIAGNOSEID  ";
                            strSql += " FROM E_PATHOLOGICALFIRSTPAGE  EPG, ";
                            strSql += " 	H_LEAVEHOS_RECORD  HLR,"; 
							strSql += " 	H_BALANCE_RECORD HBR,"; 
							strSql += " 	T_PATIENT_INFO  TPI,"; 
							// TR only constrains the join here: a row needs a matching rebate
							// type, but unlike the default branch no REBATENAME column is
							// returned.
							strSql += " 	T_REBATETYPE  TR ";
                            strSql += " WHERE  ";
                            strSql += " 	EPG.INHOSID = HLR.INHOSID AND ";
                            strSql += " 	EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND ";
							strSql += " 	HLR.DIAGNOSEID = TPI.DIAGNOSEID  ";
							strSql += " 	AND TR.REBATEID = TPI.MEDICARETYPE ";
							strSql += " 	AND (HLR.MARK is null or HLR.MARK <> '中途结转') ";  
							strSql += " 	AND HBR.INHOSID = HLR.INHOSID ";
							strSql += " 	AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK ";
							strSql += " 	AND HBR.OPERATETYPE = 3 AND ";
                            strSql += sql;
                            // The join-back uses the same stay keys as the paging subquery, so
                            // each numbered key brings its full E_PATHOLOGICALFIRSTPAGE and
                            // T_PATIENT_INFO columns under the row number N.
                            strSql += " ) T0 )  T LEFT JOIN E_PATHOLOGICALFIRSTPAGE EPF ON T.INHOSID = EPF.INHOSID ";
                            strSql += " AND T.CURRENTINHOSMARK=EPF.CURRENTINHOSMARK ";
                            strSql += " LEFT JOIN T_PATIENT_INFO  TP ON T.DIAGNOSEID =TP.DIAGNOSEID ";
                            strSql += " WHERE T.RN BETWEEN " + startRedordNO.ToString() + " AND " + endRecordNO.ToString();
                        }
                        else if (imode == 0)//在院病人查询
                        {
                            // This is the same union of discharged and in-hospital stays as
                            // default mode 0, but paged by ROWNUM over key columns and widened by
                            // the same join-back as mode 1.
                            strSql = "SELECT  T.RN N,EPF.*,TP.* FROM ";
                            strSql += " (SELECT ROWNUM RN,T0.* FROM ( SELECT EPG.INHOSID ,EPG.CURRENTINHOSMARK ,TPI.DIAGNOSEID ";
                            strSql += " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,H_BALANCE_RECORD HBR,T_PATIENT_INFO  TPI  ";
                            strSql += " WHERE  (HLR.MARK IS NULL OR HLR.MARK <> '中途结转') ";
							strSql += " 	AND  EPG.INHOSID = HLR.INHOSID ";
							strSql += " 	AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES ";
							strSql += " 	AND HLR.DIAGNOSEID = TPI.DIAGNOSEID ";
							strSql += " 	AND HBR.INHOSID = HLR.INHOSID ";
							strSql += " 	AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK ";
							strSql += " 	AND HBR.OPERATETYPE = 3 AND ";
                            strSql += sql;
                            // UNION ALL keeps duplicates, so a stay key produced by both branches
                            // appears twice and is diverted to repeatlist by the copy loop.
                            strSql += " UNION ALL ";
                            strSql += " SELECT EPG.INHOSID ,EPG.CURRENTINHOSMARK ,TPI.DIAGNOSEID  ";
                            strSql += "FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_INHOS_RECORD  HLR,T_PATIENT_INFO  TPI ,H_BALANCE_RECORD HBR ";
							strSql += " 	WHERE  ";
                            strSql += " 	EPG.INHOSID = HLR.INHOSID  ";
							strSql += " 	AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES ";
							strSql += " 	AND   HBR.INHOSID = HLR.INHOSID ";
							strSql += " 	AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK ";
							strSql += " 	AND HLR.DIAGNOSEID = TPI.DIAGNOSEID ";
							strSql += " 	AND HBR.OPERATETYPE = 1 AND ";
                            strSql += sql;
                            strSql += " ) T0 ) T LEFT JOIN E_PATHOLOGICALFIRSTPAGE EPF ON T.INHOSID = EPF.INHOSID  ";
                            strSql += " 	AND T.CURRENTINHOSMARK=EPF.CURRENTINHOSMARK ";
                            strSql += " 	LEFT JOIN T_PATIENT_INFO  TP ON T.DIAGNOSEID =TP.DIAGNOSEID  ";
                            strSql += " 	WHERE T.RN BETWEEN " + startRedordNO.ToString() + " AND " + endRecordNO.ToString();
                        }
                        break;
                }
                // The loop below reads only the first table of dsSource.
                this.data.ExecuteDataset(strSql, dsSource);
                // repeatlist is created only after the query has run; if anything fails, the
                // method throws instead of returning it.
                repeatlist = new ArrayList();
                DataRow[] rows = null;
                foreach (DataRow dr in dsSource.Tables[0].Rows)
                {
                    // Looks for a row already copied with the same stay key, quoting INHOSID as a
                    // string and comparing CURRENTINHOSMARK unquoted. With incoming keys (A,1),
                    // (A,1), (B,2), the second (A,1) matches, so only two rows are added.
                    rows = dataset.Tables[0].Select("INHOSID='" + dr["INHOSID"].ToString() + "' AND CURRENTINHOSMARK =" + dr["CURRENTINHOSMARK"]);
                    if (rows.Length > 0)
                    {
                        string[] recordID = new string[2];
                        recordID[0] = dr["INHOSID"].ToString();
                        recordID[1] = dr["CURRENTINHOSMARK"].ToString();
                        // Each repeat is stored as a two-element string array {INHOSID,
                        // CURRENTINHOSMARK}, and the copy kept in the result is the first one seen
                        // in query order.
                        repeatlist.Add(recordID);
                        repeatlist.TrimToSize();
                        continue;
                    }
                    else
                    {
                        DataRow newrow = dataset.Tables[0].NewRow();
                        newrow.BeginEdit();
                        foreach (DataColumn col in dsSource.Tables[0].Columns)
                        {
                            // Query columns the typed table lacks, such as N or REBATENAME, are
                            // added on the fly with the source column's type. The returned table
                            // can therefore carry more columns than its typed definition.
                            if (dataset.Tables[0].Columns.Contains(col.ColumnName))
                            {
                                newrow[col.ColumnName] = dr[col.ColumnName];
                            }
                            else
                            {
                                dataset.Tables[0].Columns.Add(col.ColumnName, col.DataType);
                                newrow[col.ColumnName] = dr[col.ColumnName];
                            }
                        }

                        newrow.EndEdit();
                        dataset.Tables[0].Rows.Add(newrow);
                        // Calling AcceptChanges after each add leaves every copied row Unchanged,
                        // so the result looks freshly loaded rather than holding pending inserts.
                        dataset.Tables[0].AcceptChanges();
                    }
                }
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public string CASTDATE(string oriText)
        {
            // Matches single-quoted literals shaped like 'YYYY-MM-DD-HH.MI.SS', with a
            // two-to-four-digit year and one or two digits elsewhere, and rewrites each as to_date
            // with the mask yyyy-mm-dd-HH24.MI.SS. The separators after the hour and minute are
            // regex dots, so any single character there matches, and text without such literals
            // comes back unchanged.
            string _strReg = "'(?<year>\\d{2,4})-(?<month>\\d{1,2})-(?<day>\\d{1,2})-(?<hour>\\d{1,2}).(?<min>\\d{1,2}).(?<sec>\\d{1,2})'";

            return System.Text.RegularExpressions.Regex.Replace(oriText, _strReg,
                 "to_date('${year}-${month}-${day}-${hour}.${min}.${sec}','yyyy-mm-dd-HH24.MI.SS')");

        }
        public DataSet ComprehensiveQuery(string sql, string OpIndex, bool iLeaveInfoOrOpsInfo)
        {
            string strSql = string.Empty;

            try
            {
                // The default not-empty test compares against ''. Oracle stores an empty string as
                // NULL, so on Oracle the test becomes IS NOT NULL and the fragment is also passed
                // through CASTDATE.
                string strNotEmpty = "<>''";
                switch (data.DatabaseType)
                {

                    case DatabaseType.Oracle:
                        sql = CASTDATE(sql);
                        strNotEmpty = " IS NOT NULL";
                        break;
                }



                DataSet dataset = new DataSet();
                // true selects the discharge-diagnosis column set and false the operation column
                // set; both read the numbered slot named by OpIndex.
                if (iLeaveInfoOrOpsInfo)
                {
                    // OpIndex is a column-name suffix: with OpIndex "3", EPG.LeaveHosDiagnose_3 is
                    // read but returned as LEAVEHOSDIAGNOSE_0, so callers use the same _0 names
                    // whatever slot they asked for. The first branch covers discharged stays and
                    // the second covers current inpatients with an OPERATETYPE 1 balance row. Only
                    // rows whose chosen diagnosis slot passes the not-empty test are returned.
                    strSql = " SELECT EPG.INHOSID,EPG.INHOSCIRCS_" + OpIndex + " as INHOSCIRCS_0,EPG.LeaveHosDiagnose_" + OpIndex + " As LEAVEHOSDIAGNOSE_0, " +
                          " EPG.LeaveHosScene_" + OpIndex + " As LEAVEHOSSCENE_0," +
                          " EPG.ICD_10Code_" + OpIndex + " As ICD_10CODE_0," +
                          " StarCode_" + OpIndex + " As STARCODE_0," +
                          "EPG.PATHOLOGYDIAGNOSENO,EPG.LEAVEOFFICE,EPG.LEAVEHOSDATE,EPG.INHOSDAYS,EPG.ENTERHOSMETHOD,EPG.LEAVEHOSMODE,EPG.CURETYPE,EPG.ISOTHERCURE,EPG.SELFCHINESEMED, " +
                          "EPG.CHARGEDOCTOR,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY,TPI.* " +
                          " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,T_PATIENT_INFO  TPI WHERE " +
                          " (HLR.MARK IS NULL OR HLR.MARK <> '中途结转') " +
                          " AND EPG.INHOSID = HLR.INHOSID " +
                          " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES " +
                          " AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID " +
                          " AND EPG.LeaveHosDiagnose_" + OpIndex + strNotEmpty + " and " + sql +
                          " UNION ALL " +
                          " SELECT EPG.INHOSID,EPG.INHOSCIRCS_" + OpIndex + " as INHOSCIRCS_0,EPG.LeaveHosDiagnose_" + OpIndex + " As LEAVEHOSDIAGNOSE_0," +
                          " EPG.LeaveHosScene_" + OpIndex + " As LEAVEHOSSCENE_0," +
                          " EPG.ICD_10Code_" + OpIndex + " As ICD_10CODE_0," +
                          " StarCode_" + OpIndex + " As StarCode_0," +
                          "EPG.PATHOLOGYDIAGNOSENO,EPG.LEAVEOFFICE,EPG.LEAVEHOSDATE,EPG.INHOSDAYS,EPG.ENTERHOSMETHOD,EPG.LEAVEHOSMODE,EPG.CURETYPE,EPG.ISOTHERCURE,EPG.SELFCHINESEMED, " +
                          "EPG.CHARGEDOCTOR,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY,TPI.* " +
                          " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_INHOS_RECORD  HLR,T_PATIENT_INFO  TPI , " +
                          " H_BALANCE_RECORD B WHERE  EPG.INHOSID = HLR.INHOSID " +
                            " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES " +
                            " AND HLR.DIAGNOSEID = TPI.DIAGNOSEID " +
                            " AND B.INHOSID = HLR.INHOSID " +
                            " AND B.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK " +
                            " AND B.OPERATETYPE = 1 " +
                            " AND EPG.LeaveHosDiagnose_" + OpIndex + strNotEmpty + " and " + sql;
                }
                else
                {
                    // Operation slots use the same aliasing. A row is kept only when its
                    // OPSHandleNo slot is non-null and, outside Oracle, also not ''; on Oracle the
                    // test reads IS NOT NULL twice. sql is appended to both branches, so it may
                    // use only EPG, HLR and TPI.
                    strSql = " SELECT EPG.INHOSID,EPG.OPERATIONLEVEL_" + OpIndex + " as OPERATIONLEVEL_0," +
                             "EPG.OPSHandleNo_" + OpIndex + " As OPSHANDLENO_0," +
                              " EPG.OPSHandleName_" + OpIndex + " As OPSHANDLENAME_0," +
                              " EPG.OPSDATE_" + OpIndex + " As OPSDATE_0," +
                              " OPSDoctor_" + OpIndex + " As OPSDOCTOR_0," +
                              " EPG.FIRSTASSISTANT_" + OpIndex + " AS FIRSTASSISTANT_0," +
                              " SECONDASSISTANT_" + OpIndex + " AS SECONDASSISTANT_0," +
                              "NarcosisWay_" + OpIndex + " AS NARCOSISWAY_0," +
                              " Cut_" + OpIndex + "  AS CUT_0," +
                              "CloseUp_" + OpIndex + " AS CLOSEUP_0," +
                              "NarcosisDoctor_" + OpIndex + " AS NARCOSISDOCTOR_0," +
                              " EPG.PATHOLOGYDIAGNOSENO,EPG.LEAVEOFFICE,EPG.LEAVEHOSDATE,EPG.INHOSDAYS, " +
                              "EPG.CHARGEDOCTOR,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY,TPI.* " +
                              " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_LEAVEHOS_RECORD  HLR,T_PATIENT_INFO  TPI WHERE " +
                              " (HLR.MARK IS NULL OR HLR.MARK <> '中途结转') " +
                              " AND EPG.INHOSID = HLR.INHOSID " +
                              " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES " +
                              " AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID " +
                              " AND (EPG.OPSHandleNo_" + OpIndex + " IS NOT NULL AND EPG.OPSHandleNo_" + OpIndex + ""
                                + strNotEmpty + " ) AND " + sql +
                              " UNION ALL " +
                              " SELECT EPG.INHOSID,EPG.OPERATIONLEVEL_" + OpIndex + " as OPERATIONLEVEL_0," +
                             "EPG.OPSHandleNo_" + OpIndex + " As OPSHANDLENO_0," +
                              " EPG.OPSHandleName_" + OpIndex + " As OPSHANDLENAME_0," +
                              " EPG.OPSDATE_" + OpIndex + " As OPSDATE_0," +
                              " OPSDoctor_" + OpIndex + " As OPSDOCTOR_0," +
                              " EPG.FIRSTASSISTANT_" + OpIndex + " AS FIRSTASSISTANT_0," +
                              " SECONDASSISTANT_" + OpIndex + " AS SECONDASSISTANT_0," +
                              "NarcosisWay_" + OpIndex + " AS NARCOSISWAY_0," +
                              " Cut_" + OpIndex + "  AS CUT_0," +
                              "CloseUp_" + OpIndex + " AS CLOSEUP_0," +
                              "NarcosisDoctor_" + OpIndex + " AS NARCOSISDOCTOR_0," +
                              " EPG.PATHOLOGYDIAGNOSENO,EPG.LEAVEOFFICE,EPG.LEAVEHOSDATE,EPG.INHOSDAYS, " +
                              "EPG.CHARGEDOCTOR,HLR.ENTERHOSDATE,HLR.CLINICDOCTORID,HLR.TOTALCONSUMEMONEY,TPI.* " +
                              " FROM E_PATHOLOGICALFIRSTPAGE  EPG,H_INHOS_RECORD  HLR,T_PATIENT_INFO  TPI,H_BALANCE_RECORD B WHERE  " +
                              " EPG.INHOSID = HLR.INHOSID " +
                              " AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES " +
                              " AND  HLR.DIAGNOSEID = TPI.DIAGNOSEID " +
                              " AND B.INHOSID = HLR.INHOSID AND B.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK " +
                              " AND B.OPERATETYPE = 1 " +
                              " AND (EPG.OPSHandleNo_" + OpIndex + " IS NOT NULL AND EPG.OPSHandleNo_" + OpIndex + ""
                                + strNotEmpty + " ) AND " + sql;
                }

                // Results land in a table named E_PATHOLOGICALFIRSTPAGE inside an untyped DataSet,
                // under the aliased _0 column names.
                this.data.ExecuteDataset(strSql, dataset, "E_PATHOLOGICALFIRSTPAGE");
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EPathologicalFirstPageData ComprehensiveQueryTem(string sql)
        {
            string strSql = string.Empty;

            try
            {
                EPathologicalFirstPageData dataset = new EPathologicalFirstPageData();
                
                // Unlike the paged query, this has no MARK, balance or paging filter, so every
                // joined stay that satisfies sql is returned. The first-page table is unaliased,
                // so the fragment must name it in full.
                strSql = "SELECT E_PATHOLOGICALFIRSTPAGE.*,HLR.*,TPI.* FROM "
                    + "E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD AS HLR,T_PATIENT_INFO AS TPI WHERE "
                    + "E_PATHOLOGICALFIRSTPAGE.INHOSID = HLR.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK = HLR.INHOSTIMES AND "
                    + " HLR.DIAGNOSEID = TPI.DIAGNOSEID AND " + sql;
                this.data.ExecuteDataset(strSql, dataset, "E_PATHOLOGICALFIRSTPAGE");
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet SelectAnyoneField(string strField)
        {
            string strSql = string.Empty;

            try
            {
                DataSet dataset = new DataSet();
                // TOTALCONSUMEMONEY is computed rather than read: eighteen charge columns are
                // added per row and summed per INHOSID. A NULL in any of them makes that row's
                // addition NULL, and SUM skips such rows.
                if (strField == "TOTALCONSUMEMONEY")
                {
                    // DISTINCT applies after grouping, so patients with equal totals collapse into
                    // one row. Totals of 100, 100 and 250 return two rows, and no INHOSID comes
                    // back to tell them apart.
                    strSql = "SELECT DISTINCT  SUM(CHARGEBED+CHARGEWESTMED+CHARGEMIDMED+CHARGECHINESEMED+CHARGEOPS+CHARGENURSE+CHARGERADIA+CHARGEASSAY+CHARGEOXYGEN"
                            + "+CHARGEBLOOD+CHARGEDIAGNOSE+CHARGETREATMENT+CHARGEACCOUCHE+CHARGECHECK+CHARGENARCOSIS+CHARGEBABA+CHARGEACCOMPANYBED+CHARGEOTHER) "
                            + " AS TOTALCONSUMEMONEY  FROM  E_PATHOLOGICALFIRSTPAGE GROUP BY INHOSID";
                }
                else
                {
                    // Any other name is used verbatim as the select list, returning the distinct
                    // values of that column across all first-page rows.
                    strSql = "SELECT DISTINCT " + strField + " FROM E_PATHOLOGICALFIRSTPAGE";
                }
                this.data.ExecuteDataset(strSql, dataset, "E_PATHOLOGICALFIRSTPAGE");
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet SelectPatientInfo(string strField, string tlbType)
        {
            string strSql = string.Empty;

            try
            {
                DataSet dataset = new DataSet();
                string tlrName = "";
                // tlbType picks the table alias that qualifies strField; only EPG, TPI and HLR
                // produce a column reference.
                if (tlbType == "EPG")
                {
                    tlrName = " EPG." + strField;
                }
                else if (tlbType == "TPI")
                {
                    tlrName = " TPI." + strField;
                }
                else if (tlbType == "HLR")
                {
                    tlrName = " HLR." + strField;
                }
                // Takes no caller condition and returns the distinct values of that column over
                // every stay joined through HLR.INHOSTIMES, in a table named T_PATIENT_INFO.
                strSql = "SELECT  DISTINCT " + tlrName + " FROM E_PATHOLOGICALFIRSTPAGE as EPG,H_LEAVEHOS_RECORD AS HLR,T_PATIENT_INFO AS TPI WHERE " + "EPG.INHOSID = HLR.INHOSID AND EPG.CURRENTINHOSMARK = HLR.INHOSTIMES AND" + "  HLR.DIAGNOSEID = TPI.DIAGNOSEID ";
                this.data.ExecuteDataset(strSql, dataset, "T_PATIENT_INFO");
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        public DataSet Comprehensive(string strField)
        {
            string strSql = string.Empty;

            try
            {
                EPathologicalFirstPageData dataset = new EPathologicalFirstPageData();
                // Uses the same join as ComprehensiveQueryTem, except the discharge record is
                // matched on HLR.CURRENTINHOSMARK rather than HLR.INHOSTIMES. strField is a
                // condition fragment, not a column name, and the typed set is returned as a plain
                // DataSet.
                strSql = "SELECT E_PATHOLOGICALFIRSTPAGE.*,HLR.*,TPI.* FROM "
                    + "E_PATHOLOGICALFIRSTPAGE,H_LEAVEHOS_RECORD AS HLR,T_PATIENT_INFO AS TPI WHERE "
                    + "E_PATHOLOGICALFIRSTPAGE.INHOSID = HLR.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK AND "
                    + " HLR.DIAGNOSEID = TPI.DIAGNOSEID AND " + strField;
                this.data.ExecuteDataset(strSql, dataset, "E_PATHOLOGICALFIRSTPAGE");
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 网上报表查询所有
        /// </summary>
        /// <returns>完整数据集</returns>
        public DataSet NHSIWebReport(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // The report column list is fixed: it includes only diagnosis slots 0, 1 and 7 and
                // operation slot 0, plus MONEY from subquery A.
                strSql = "SELECT " +
                  "TPI.SEX,TPI.AGE,TPI.MARRIAGESTATUS,TPI.EMPLOYMENT," +

                  "EPI.INHOSID, EPI.CURRENTINHOSMARK, EPI.CHARGETYPEID,HLR.ENTERHOSDATE,HLR.ENTERHOSOFFICEID,HLR.LEAVEHOSDATE, EPI.LEAVEOFFICEID,EPI.INHOSSCENE," +


                  " EPI.INHOSDIAGNOSE, EPI.INHOSDIAGNOSENO,EPI.INHOSDIAGNOSEDATE,EPI.LEAVEHOSDIAGNOSE_0,EPI.LEAVEHOSSCENE_0," +
                  " EPI.ICD_10CODE_0, EPI.STARCODE_0, EPI.LEAVEHOSDIAGNOSE_1,EPI.LEAVEHOSSCENE_1," +
                  " EPI.ICD_10CODE_1, EPI.STARCODE_1,EPI.LEAVEHOSDIAGNOSE_7,EPI.LEAVEHOSSCENE_7,EPI.ICD_10CODE_7,EPI.OUTERFACTORICD,EPI.OPSHANDLENO_0," +
                  " EPI.OPSDATE_0, EPI.OPSHANDLENAME_0, EPI.OPSDOCTOR_0,EPI.TRANSBLOODTYPE,EPI.REDCELL," +
                  " EPI.BLOODPLATELET, EPI.BLOODPLASMA, EPI.WHOLEBLOOD,EPI.BLOODOTHER,EPI.CHARGEBED, EPI.CHARGENURSE," +


                  " EPI.CHARGEWESTMED, EPI.CHARGEMIDMED, EPI.CHARGECHINESEMED,EPI.CHARGEDIAGNOSE,EPI.CHARGEOPS," +
                  "EPI.CHARGECHECK,EPI.CHARGEOTHER,A.MONEY " +
                  "FROM E_PATHOLOGICALFIRSTPAGE AS EPI,H_LEAVEHOS_RECORD AS HLR,T_PATIENT_INFO AS TPI ,";


                // A totals the eighteen charge columns per stay (INHOSID, CURRENTINHOSMARK).
                // Because the outer query joins A on the same pair, each report row gets its own
                // stay's total. The subquery itself ignores the date range.
                strSql += "(SELECT  EPI.INHOSID,EPI.CURRENTINHOSMARK," +
                  "SUM(EPI.CHARGEBED+EPI.CHARGEWESTMED+EPI.CHARGEMIDMED+EPI.CHARGECHINESEMED+EPI.CHARGEOPS+EPI.CHARGENURSE+EPI.CHARGERADIA+EPI.CHARGEASSAY+EPI.CHARGEOXYGEN+EPI.CHARGEBLOOD+EPI.CHARGEDIAGNOSE" +
                   "+EPI.CHARGETREATMENT+EPI.CHARGEACCOUCHE+EPI.CHARGECHECK+EPI.CHARGENARCOSIS+EPI.CHARGEBABA+EPI.CHARGEACCOMPANYBED+EPI.CHARGEOTHER) " +
                  "AS MONEY FROM E_PATHOLOGICALFIRSTPAGE AS EPI,H_LEAVEHOS_RECORD AS HLR,T_PATIENT_INFO AS TPI " +
                  "WHERE EPI.INHOSID = HLR.INHOSID AND EPI.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK AND HLR.DIAGNOSEID = TPI.DIAGNOSEID " +
                  "GROUP BY EPI.INHOSID,EPI.CURRENTINHOSMARK) A ";

                // DATE() drops the time part, so both bounds cover inclusive whole days: a
                // discharge late on EndDate still counts.
                strSql += "WHERE EPI.INHOSID = HLR.INHOSID AND EPI.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK AND HLR.DIAGNOSEID = TPI.DIAGNOSEID AND A.INHOSID = EPI.INHOSID AND A.CURRENTINHOSMARK = EPI.CURRENTINHOSMARK "
                  + "AND DATE(EPI.LEAVEHOSDATE)>=@StartDate AND DATE(EPI.LEAVEHOSDATE)<=@EndDate";

                // The dates travel as query parameters rather than spliced text, so the two names
                // here must match the @StartDate and @EndDate placeholders above.
                QueryParameterCollection dateParams = new QueryParameterCollection(2);
                dateParams.Add("@StartDate", StartDate);
                dateParams.Add("@EndDate", EndDate);
                this.data.ExecuteDataset(strSql, dateParams, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过CASEID查询病案主表
        /// </summary>
        public DataSet FindCaseidLeavePatientEntity(string inhosid, string caseid)
        {
            try
            {
                string strSql;
                DataSet dsReslut = new DataSet();
                // Reads the discharge record and patient row for one INHOSID/CASEID pair, with the
                // admission office's name returned as ENTERHOSOFFICE. The inner join on T_OFFICE
                // drops the record if its ENTERHOSOFFICEID has no office row.
                strSql = "SELECT A.*,B.*,T_OFFICE.OFFICE AS ENTERHOSOFFICE "
                    + " FROM H_LEAVEHOS_RECORD A ,T_PATIENT_INFO B,T_OFFICE "
                    + " WHERE A.INHOSID = @INHOSID AND A.CASEID=@CASEID"
                    + " AND A.DIAGNOSEID=B.DIAGNOSEID AND A.ENTERHOSOFFICEID = T_OFFICE.OFFICEID";



                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", inhosid);
                param.Add("@CASEID", caseid);


                // The result table is named E_PATHOLOGICALFIRSTPAGE even though no first-page
                // columns are selected, so callers must look it up by that name.
                this.data.ExecuteDataset(strSql, param, dsReslut, "E_PATHOLOGICALFIRSTPAGE");
                return dsReslut;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
