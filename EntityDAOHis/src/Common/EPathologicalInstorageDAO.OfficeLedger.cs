/*
 * Gathers the base rows for the archive ledger and case analysis by running SQL through the
 * class's data object and returning the results as DataSets. Each query joins two sources with
 * UNION ALL: discharge records from H_LEAVEHOS_RECORD, and in-hospital records that have a balance
 * entry with OPERATETYPE 1. Both are linked to the first-page table and patient info through
 * INHOSID plus the stay counter. For the ledger queries, flag 0 picks archived first pages
 * (ISPIGEONHOLE 2, joined to the instorage table) and any other value picks unarchived ones
 * (ISPIGEONHOLE 0). The first overload keeps one row per stay itself, the other ledger queries
 * hand the raw DataSet to RemoveRepateRecorda, and the NotInPageNotCallBack queries return stays
 * lacking a first-page row as fetched.
 */
using System;
using System.Data ;
using EntityData.His.Common ;

namespace EntityDAO.His.Common
{ public partial class EPathologicalInstorageDAO : Sylatro.Framework.IEntityDAO
    {   
         #region 方法
         /// <summary>
         /// 取得病理归档台帐/病案分析需要的基础数据，去重复
         /// </summary>
         /// <param name="officeid">科室ID</param>
         /// <param name="flag">flag==0为科室患者，1为本科出院数据</param>
         /// <returns></returns>
         public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyOfficeId(string officeid, int flag)
         {
             string stringsql = "";
             // Starts empty; the loop below fills its first table one stay at a time, so the
             // result holds only what the query returned after duplicates are dropped.
             EPathologicalInstorageData epids = new EPathologicalInstorageData();
             DataSet ds = new DataSet();
             // One named value, :OFFICEID, is bound here and used by both UNION ALL branches of
             // whichever query is chosen.
             Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(1);
             Parameters.Add(":OFFICEID", officeid);
             try
             {
                 // Only 0 selects archived rows; every other value, not just 1, falls to the else
                 // branch and lists unarchived first pages.
                 if (flag == 0) //科室患者
                 {
                     // The first branch reaches patient info through discharge records matched on
                     // INHOSID and INHOSTIMES. Its MARK test needs the IS NULL arm because a NULL
                     // MARK makes <> unknown in SQL, which would drop those rows. The second
                     // branch covers stays found through H_INHOS_RECORD with a balance row of
                     // OPERATETYPE 1. The trailing ORDER BY sorts the combined result by INHOSID.
                     stringsql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK," +
             "E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICAL_INSTORAGE  E,H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T  " +
             "WHERE EP.LEAVEOFFICEID = :OFFICEID AND EP.ISPIGEONHOLE = 2 " +
             "AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
             "AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
             "UNION ALL " +
             "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK," +
             "E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T " +
             "WHERE EP.LEAVEOFFICEID = :OFFICEID AND EP.ISPIGEONHOLE = 2 " +
             "AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
             "AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID " +
             "AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";
                 }
                 else
                 {
                     // Same two-branch shape but without E_PATHOLOGICAL_INSTORAGE, so the result
                     // has no CASENUMBER, INSTORAGE* or STORAGEMARK columns. The copy loop below
                     // only transfers the columns the query actually returns.
                     stringsql = "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T " +
             "WHERE EP.LEAVEOFFICEID = :OFFICEID AND EP.ISPIGEONHOLE = 0 and (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
             "AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID " +
             "UNION ALL " +
             "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T " +
             "WHERE EP.LEAVEOFFICEID = :OFFICEID AND EP.ISPIGEONHOLE = 0 " +
             "AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID " +
             "AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";
                 }
                 // Results are stored in ds under the table name E_PATHOLOGICAL_INSTORAGE, and the
                 // loop reads them through ds.Tables[0].
                 data.ExecuteDataset(stringsql, Parameters, ds, "E_PATHOLOGICAL_INSTORAGE");

                 DataRow[] epirs = null;
                 DataRow epidNew;
                 //检查是否有相同各列
                 foreach (DataRow epid in ds.Tables[0].Rows)
                 {
                     // Looks for an already copied row of the same stay. INHOSID is compared as
                     // quoted text and CURRENTINHOSMARK as a bare value, so INHOSID A01 with mark
                     // 2 gives the filter INHOSID='A01' AND CURRENTINHOSMARK =2. The first row of
                     // each stay wins, and later UNION ALL duplicates of it are skipped.
                     epirs = epids.Tables[0].Select("INHOSID='" + epid["INHOSID"].ToString() + "' AND CURRENTINHOSMARK =" + epid["CURRENTINHOSMARK"]);
                     if (epirs.Length <= 0)
                     {
                         epidNew = epids.Tables[0].NewRow();
                         epidNew.BeginEdit();

                         // Copies every query column by name. If the target table lacks a column,
                         // it is first added with the source column's type, so the target widens
                         // to fit whichever query ran.
                         foreach (DataColumn m in ds.Tables[0].Columns)
                         {
                             if (epids.Tables[0].Columns.Contains(m.ColumnName))
                             {
                                 epidNew[m.ColumnName] = epid[m.ColumnName];

                             }
                             else
                             {
                                 epids.Tables[0].Columns.Add(m.ColumnName, m.DataType);

                                 epidNew[m.ColumnName] = epid[m.ColumnName];


                             }
                         }

                         // BeginEdit and EndEdit bracket the column writes on the detached row
                         // before it joins the table.
                         epidNew.EndEdit();
                         epids.Tables[0].Rows.Add(epidNew);
                         // AcceptChanges after each add marks all rows Unchanged, so the returned
                         // data carries no pending Added rows.
                         epids.Tables[0].AcceptChanges();
                     }

                 }
                 // With no matching rows the loop never runs, and epids is returned with its
                 // tables as constructed.
                 return epids;
             }
             catch (Exception ex)
             {

                 // Any failure, from the SQL call, the row filter or the column copy, is rethrown
                 // as LogonException with the message kept and the original as inner exception.
                 throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
             }
         }
         /// <summary>
         /// 取得病理归档台帐/病案分析需要的基础数据
         /// </summary>
         /// <param name="officeid">科室ID</param>
         /// <param name="flag">flag==0为科室患者，1为本科出院数据</param>
         /// <returns></returns>
         public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyOfficeId(string officeid, DateTime BeginDate, DateTime EndDate, int flag)
         {
             string stringsql = "";
             EPathologicalInstorageData epids = new EPathologicalInstorageData();
             DataSet ds = new DataSet();
             // Three named values are bound: the office and both date bounds, each used by both
             // UNION ALL branches.
             Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(3);
             Parameters.Add(":OFFICEID", officeid);
             Parameters.Add(":BEGINDATE", BeginDate);//--日期起
             // The end bound becomes 23:59:59 on EndDate's day, so an EndDate at 08:30 still
             // admits rows from later that day. The formatted text is parsed back by
             // Convert.ToDateTime using the current culture.
             Parameters.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));//--日期止

             try
             {
                 if (flag == 0) //科室患者
                 {
                     // The date range applies to EP.LEAVEHOSDATE in the discharge branch but to
                     // HBR.BALANCEDATE in the in-hospital branch. A stay is therefore included by
                     // whichever date its source row carries.
                     stringsql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK," +
             "E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICAL_INSTORAGE  E,H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T  " +
             "WHERE EP.LEAVEOFFICEID = :OFFICEID AND EP.ISPIGEONHOLE = 2 " +
             "AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE " +
             "AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
             "AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
             "UNION ALL " +
             "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK," +
             "E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T " +
             "WHERE EP.LEAVEOFFICEID = :OFFICEID AND EP.ISPIGEONHOLE = 2 " +
             "AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
             "AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID " +
             "AND HBR.OPERATETYPE = 1 AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE ORDER BY INHOSID ";
                 }
                 else
                 {
                     // The unarchived variant filters discharge rows on EP.LEAVEHOSDATE and
                     // in-hospital rows on HBR.BALANCEDATE, and carries no instorage columns.
                     stringsql = "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T " +
             "WHERE EP.LEAVEOFFICEID = :OFFICEID AND EP.ISPIGEONHOLE = 0 AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE " +
             "AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
             "UNION ALL " +
             "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T " +
             "WHERE EP.LEAVEOFFICEID = :OFFICEID AND EP.ISPIGEONHOLE = 0  " +
             "AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID " +
             "AND HBR.OPERATETYPE = 1 AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE ORDER BY INHOSID ";
                 }
                 data.ExecuteDataset(stringsql, Parameters, ds, "E_PATHOLOGICAL_INSTORAGE");
                 // Duplicate handling is delegated to RemoveRepateRecorda, whose result replaces
                 // the empty epids created above.
                 epids = RemoveRepateRecorda(ds);
                 return epids;
             }
             catch (Exception ex)
             {

                 // Failures are wrapped the same way as in the undated overload.
                 throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
             }
         }
         /// <summary>
        /// 根据科室ID查找住院归档信息(未在首页未回传的病例)
        /// </summary>
         /// <param name="OfficeId">科室ID</param>
         /// <returns></returns>
         public DataSet QueryPIIbyOfficeId_NotInPageNotCallBack(string OfficeId)
         {

             string stringsql = "";
             DataSet Eds = new DataSet();
             Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(1);
             Parameters.Add(":OFFICEID", OfficeId);
             try
             {


                 // Lists stays of this office that have no E_PATHOLOGICALFIRSTPAGE row for the
                 // same INHOSID and INHOSTIMES. The in-hospital branch matches the office on
                 // ENTERHOSOFFICEID, while the discharge branch matches it on INHOSOFFICEID.
                 // Aliases make both branches line up: TRANSACTDATE and BALANCEDATE come from the
                 // balance row in the first branch and from ENTERHOSTRANSACTDATE and
                 // LEAVEHOSTRANSACTDATE in the second. INOFFICE and LEAVEOFFICE both give the
                 // office of INHOSOFFICEID, and OUTOFFICE gives the office of ENTERHOSOFFICEID.
                 stringsql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, " +
             "A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.PATIENTNAME,B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE, " +
             "C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE " +
             "FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E " +
             "WHERE A.ENTERHOSOFFICEID =:OFFICEID AND A.INHOSSTATE=1 AND D.OPERATETYPE = 1 " +
             "AND A.INHOSID = D.INHOSID AND A.INHOSTIMES = D.CURRENTINHOSMARK AND A.DIAGNOSEID=B.DIAGNOSEID " +
             "AND A.INHOSOFFICEID = C.OFFICEID  AND A.ENTERHOSOFFICEID = E.OFFICEID AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
              "UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.PATIENTNAME,B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSOFFICEID =:OFFICEID  AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)";

                 // Rows are returned as fetched, with no duplicate removal and no ORDER BY, under
                 // the table name E_PATHOLOGICAL_Not_INSTORAGE.
                 data.ExecuteDataset(stringsql, Parameters, Eds, "E_PATHOLOGICAL_Not_INSTORAGE");


                 return Eds;
             }
             catch (Exception ex)
             {

                 throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
             }
         }
         /// <summary>
         /// 根据科室ID查找住院归档信息(未在首页未回传的病例)
         /// </summary>
         /// <param name="officeid">科室ID</param>
         /// <returns></returns>
         public DataSet QueryPIIbyOfficeId_NotInPageNotCallBack(string officeid, DateTime BeginDate, DateTime EndDate)
         {
             string stringsql = "";
             // EPathologicalInstorageData is returned where a DataSet is declared, so it derives
             // from DataSet. Here the query fills it directly instead of a plain DataSet.
             EPathologicalInstorageData epids = new EPathologicalInstorageData();
             Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(3);
             Parameters.Add(":OFFICEID", officeid);
             Parameters.Add(":BEGINDATE", BeginDate);//--日期起
             // Same end-of-day widening as in the dated ledger query: rows up to 23:59:59 on
             // EndDate's day are included.
             Parameters.Add(":ENDDATE", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));//--日期止
             try
             {
                 // Adds date bounds on D.BALANCEDATE for in-hospital stays and on
                 // A.LEAVEHOSTRANSACTDATE for discharges. Unlike the undated overload, the
                 // discharge branch also keeps only rows whose MARK is empty or null.
                 stringsql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY, " +
             "A.TRANSACTDATE AS TRANSACTDATE,D.BALANCEDATE AS BALANCEDATE,D.LEAVEHOSDATE,B.PATIENTNAME,B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE, " +
             "C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE " +
             "FROM H_INHOS_RECORD A ,H_BALANCE_RECORD D,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E " +
             "WHERE A.ENTERHOSOFFICEID =:OFFICEID AND D.BALANCEDATE>=:BEGINDATE AND D.BALANCEDATE<=:ENDDATE AND A.INHOSSTATE=1 AND D.OPERATETYPE = 1 " +
             "AND A.INHOSID = D.INHOSID AND A.INHOSTIMES = D.CURRENTINHOSMARK AND A.DIAGNOSEID=B.DIAGNOSEID " +
             "AND A.INHOSOFFICEID = C.OFFICEID  AND A.ENTERHOSOFFICEID = E.OFFICEID AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK) " +
              "UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.ADDRESS,A.TOTALCONSUMEMONEY AS MONEY ,A.ENTERHOSTRANSACTDATE AS TRANSACTDATE,A.LEAVEHOSTRANSACTDATE AS BALANCEDATE,A.LEAVEHOSDATE,B.PATIENTNAME,B.AGE,B.SEX,B.WORKUNIT AS REGISTEREDADDRESS,B.TELEPHONE,C.OFFICE AS INOFFICE,E.OFFICE AS OUTOFFICE, A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,C.OFFICE AS LEAVEOFFICE FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE E WHERE A.INHOSOFFICEID =:OFFICEID AND A.LEAVEHOSTRANSACTDATE>=:BEGINDATE AND A.LEAVEHOSTRANSACTDATE<=:ENDDATE AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = E.OFFICEID and (A.MARK='' or A.MARK is null)  AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK FROM E_PATHOLOGICALFIRSTPAGE WHERE A.INHOSID=E_PATHOLOGICALFIRSTPAGE.INHOSID AND A.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)";


                 // The result table inside epids is named E_PATHOLOGICAL_Not_INSTORAGE.
                 data.ExecuteDataset(stringsql, Parameters, epids, "E_PATHOLOGICAL_Not_INSTORAGE");
                 return epids;
             }
             catch (Exception ex)
             {

                 throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
             }
         }
         /// <summary>
         /// 取得病理归档台帐/病案统计需要的基础数据
         /// </summary>
         /// <param name="flag">flag==0为科室患者，1为本科出院数据</param>
         /// <returns></returns>
		 public EntityData.His.Common.EPathologicalInstorageData QueryPIIbyAllOffice(int flag)
         {
             string stringsql = "";
			 // Replaced below by the value from RemoveRepateRecorda, so this instance only matters
			 // if that call is never reached.
			 EPathologicalInstorageData epids = new EPathologicalInstorageData();
             DataSet ds = new DataSet();


             try
             {
                 // As in the office overloads, 0 selects archived rows and every other value
                 // selects unarchived ones.
                 if (flag == 0) //科室患者
                 {
                     // There is no office filter and no parameter, so archived stays of every
                     // office are read. The discharge branch here keeps only rows whose MARK is
                     // empty or null, a different test from the <> check used in the office
                     // overloads.
                     stringsql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK," +
             "E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICAL_INSTORAGE  E,H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T  " +
             "WHERE EP.ISPIGEONHOLE = 2 " +
             "AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
             "AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID  and (H.MARK='' or H.MARK is null) " +
             "UNION ALL " +
             "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK," +
             "E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T " +
             "WHERE EP.ISPIGEONHOLE = 2 " +
             "AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
             "AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID " +
             "AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";
                 }
                 else
                 {
                     // The unarchived variant across all offices also keeps only discharge rows
                     // with an empty or null MARK.
                     stringsql = "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T " +
             "WHERE EP.ISPIGEONHOLE = 0 " +
             "AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID  and (H.MARK='' or H.MARK is null) " +
             "UNION ALL " +
             "SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR," +
             "T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
             "FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T " +
             "WHERE EP.ISPIGEONHOLE = 0 " +
             "AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID = T.DIAGNOSEID " +
             "AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";
                 }
                 // Uses the ExecuteDataset call without a parameter collection because this SQL
                 // has no placeholders.
                 data.ExecuteDataset(stringsql, ds, "E_PATHOLOGICAL_INSTORAGE");
                 // As in the dated office query, the raw rows go to RemoveRepateRecorda and its
                 // result is returned.
                 epids = RemoveRepateRecorda(ds);
                 return epids;
             }
             catch (Exception ex)
             {

                 throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
             }
         }
        #endregion
     
    }
}
