/*
 * Builds and runs the read queries for the pathological first page: listing in-hospital patients,
 * listing discharged or settled patients filtered by whether and how their stay has a first page,
 * counting first pages in chosen archive states, and loading one stay's first page with its
 * attached page and cost rows. The private builders choose SQL text from the operator work-kind
 * string and the ERP flag, and the public finders run it through the data field into a DataSet
 * whose table is named E_PATHOLOGICALFIRSTPAGE. A work kind that yields no SQL produces an empty
 * table of that name, and any exception from the finders is rethrown as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO:IEntityDAO
    {

        private object[] ReuturnSqlEdit(string OperatorWorkkind, bool bStartUsingERP, string INHOSID)
        {
            string strSql = string.Empty;
            QueryParameterCollection paraCollection = new QueryParameterCollection(1);
            paraCollection.Add("@INHOSID", INHOSID);
            // The array is filled here with the empty string. Assigning a new string to strSql
            // later does not change slot 0, so the value is written back into the array at the end
            // of the method.
            object[] result = new object[] { strSql, paraCollection };
            switch (OperatorWorkkind)
            {
                // With ERP, a stay is listed only if a first page row for the same INHOSID and
                // CURRENTINHOSMARK has ISPIGEONHOLE 18. Without ERP, a stay is listed only if it
                // has no first page row at all. In both queries the in-hospital half joins balance
                // rows with OPERATETYPE 1 and takes INHOSDAYS from the balance record, while the
                // leave-hospital half uses OPERATETYPE 3 and takes INHOSDAYS from the leave
                // record.
                case "病案":
                    if (bStartUsingERP)
                    {
                        // "@INHOSID" is joined in as literal text, so the placeholder stays in the
                        // SQL and its value is bound from the parameter collection, not pasted
                        // into the string. This query contains no '|' character, so the caller's
                        // split yields exactly two halves.
                        strSql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID FROM H_INHOS_RECORD A ,H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK WHERE A.INHOSID="+"@INHOSID" +" AND\tA.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = EPG.INHOSID AND A.CURRENTINHOSMARK = EPG.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 1 AND EPG.ISPIGEONHOLE = 18 AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID "+"UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK WHERE A.INHOSID="+"@INHOSID" +" AND A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = EPG.INHOSID AND A.CURRENTINHOSMARK = EPG.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 3 AND EPG.ISPIGEONHOLE = 18 AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID ";
                    }
                    else
                    {
                        // The NOT IN test compares INHOSID||CHAR(mark) strings: id "A1" with mark
                        // 2 gives "A12", which is excluded when a first page row gives the same
                        // string. These || operators also matter to the caller, because it splits
                        // on '|'.
                        strSql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID FROM H_INHOS_RECORD A ,H_BALANCE_RECORD,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK WHERE A.INHOSID=" + "@INHOSID" + " AND\tA.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 1 AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID AND A.INHOSID||CHAR(A.CURRENTINHOSMARK) NOT IN(SELECT INHOSID||CHAR(CURRENTINHOSMARK) FROM E_PATHOLOGICALFIRSTPAGE ) "
                               + "UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK WHERE A.INHOSID=" + "@INHOSID" + " AND A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 3 AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID AND A.INHOSID||CHAR(A.CURRENTINHOSMARK) NOT IN(SELECT INHOSID||CHAR(CURRENTINHOSMARK) FROM E_PATHOLOGICALFIRSTPAGE )";
                    }
                    break;
                // Both spellings lead to the same branch. Whatever the flag, the SQL stays empty,
                // as it also does for the clinical doctor kind below.
                case "病历质控":
                case "病例质控":
                    if (bStartUsingERP)
                    {
                        strSql = "";
                    }
                    break;
                case "临床医生":
                    if (bStartUsingERP)
                    {
                        strSql = "";
                    }
                    break;
                // Any other work kind leaves the SQL empty, and the caller then returns an empty
                // table.
                default:
                    break;
            }
            result.SetValue(strSql, 0);
            result.SetValue(paraCollection, 1);
            return result;

        }

        /// <summary>
        /// 查找所有病人
        /// </summary>
        /// <returns>病人信息DataSet</returns>
        public System.Data.DataSet FindAllInHosPatientEntity()
        {
            try
            {
                string sql;
                System.Data.DataSet ds = new DataSet();
                // These are inner joins, so an in-hospital row with no matching patient info,
                // entering office or charge doctor is left out.
                sql = " SELECT D.UserName,A.*,B.*,T_OFFICE.OFFICE AS ENTERHOSOFFICE "
                  + " FROM H_INHOS_RECORD A ,T_PATIENT_INFO B,T_OFFICE,T_Users D "
                  + " WHERE A.DIAGNOSEID=B.DIAGNOSEID "
                  + " AND A.ENTERHOSOFFICEID = T_OFFICE.OFFICEID "
                  + " AND A.CHARGEDOCTORID=D.USERID ";
                // The table is named E_PATHOLOGICALFIRSTPAGE even though its rows come from the
                // in-hospital records, so callers look it up by that name.
                this.data.ExecuteDataset(sql, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception.
                throw new LogonException(e.Message, e);
            }
        
        }
        /// <summary>
        /// 按状态查找病人（已出院病人，已结算病人）
        /// </summary>
        /// <param name="OperatorWorkkind">状态</param>
        /// <param name="bStartUsingERP">是否启用ERP</param>
        /// <param name="INHOSID">病历号</param>
        /// <returns>已出院病人，已结算病人信息DataSet</returns>
        public System.Data.DataSet FindAllLeaveOrBalancePatientEntity(string OperatorWorkkind, bool bStartUsingERP,
            string INHOSID)
        { 
            try{ 
                string sql;  
                System.Data.DataSet ds = new System.Data.DataSet();
                // Slot 0 is the SQL text, which may be empty, and slot 1 is the @INHOSID parameter
                // collection.
                object[] result = ReuturnSqlEdit(OperatorWorkkind,bStartUsingERP, INHOSID);
                sql = result.GetValue(0).ToString();
                QueryParameterCollection paraColletion = (QueryParameterCollection)result.GetValue(1);
                // A UNION ALL statement is run as separate halves when it splits cleanly. The rows
                // are merged afterwards.
                if (sql.Contains("UNION ALL"))
                {
                    string matchword = "UNION ALL";
                    string SQL = sql;
                    // Each "UNION ALL" becomes '|' before the split. The ERP query splits into two
                    // parts. The non-ERP query already contains "||", so its split gives more than
                    // two parts and it falls through to run whole.
                    SQL = SQL.Replace(matchword, "|");
                    string[] arrSql = SQL.Split('|');
                    System.Data.DataSet tempDataSet=new DataSet();
                    if (arrSql.Length == 2)
                    {
                        // The same parameter collection is bound to both halves, since each half
                        // uses @INHOSID.
                        this.data.ExecuteDataset(arrSql[0], paraColletion, ds, "E_PATHOLOGICALFIRSTPAGE");
                        this.data.ExecuteDataset(arrSql[1], paraColletion, tempDataSet, "E_PATHOLOGICALFIRSTPAGE");
                        // ImportRow copies each row of the second half into the first table, so
                        // the merged table keeps UNION ALL order, with in-hospital rows first.
                        foreach (DataRow dr in tempDataSet.Tables[0].Rows)
                        {
                            ds.Tables[0].ImportRow(dr); 
                        }
                    }
                    else
                    {
                        // A split that does not yield exactly two parts runs the full UNION ALL
                        // statement in one call.
                        this.data.ExecuteDataset(sql, paraColletion, ds, "E_PATHOLOGICALFIRSTPAGE");
                    }
                }
                else if (sql.Length > 0)
                    this.data.ExecuteDataset(sql, paraColletion, ds, "E_PATHOLOGICALFIRSTPAGE"); 
                else
                    ds.Tables.Add("E_PATHOLOGICALFIRSTPAGE");
                
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            
        }
        /// <summary>
        /// 按状态查找病人（已出院病人，已结算病人）
        /// </summary>
        /// <param name="OperatorWorkkind">状态</param>
        /// <param name="bStartUsingERP">是否启用ERP</param>
        /// <returns>已出院病人，已结算病人信息DataSet</returns>
        public System.Data.DataSet FindAllLeaveOrBalancePatientEntity(string OperatorWorkkind, bool bStartUsingERP)
        { 
            try{ 
                string sql; 
                System.Data.DataSet ds = new System.Data.DataSet();
                // This overload has no parameters to bind, so the whole statement, UNION ALL
                // included, runs in a single call.
                sql = ReuturnSql(OperatorWorkkind, bStartUsingERP);
                if (sql.Length > 0)
                    this.data.ExecuteDataset(sql, ds, "E_PATHOLOGICALFIRSTPAGE");
                else
                    ds.Tables.Add("E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            
        }
        /// <summary>
        /// Returns the unparameterised SQL for the work kind and ERP flag, or an empty string when
        /// the kind has no query.
        /// </summary>
        private string ReuturnSql(string OperatorWorkkind, bool bStartUsingERP)
        {
            string strSql = string.Empty; 
            switch (OperatorWorkkind)
            {
                case "病案":
                    // With ERP, a first page is matched on A.INHOSTIMES = EPG.CURRENTINHOSMARK,
                    // unlike the CURRENTINHOSMARK match in ReuturnSqlEdit, and ISPIGEONHOLE may be
                    // 18 or 20. Only the leave-hospital half excludes rows whose MARK equals the
                    // '中途结转' literal.
                    if (bStartUsingERP)
                    {
                        strSql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE FROM H_INHOS_RECORD A ,H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D WHERE A.INHOSID = H_BALANCE_RECORD.INHOSID AND A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK "
                                 + " AND " 
                                 + " H_BALANCE_RECORD.OPERATETYPE = 1 AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID "
                                 + "UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D WHERE A.INHOSID = H_BALANCE_RECORD.INHOSID AND A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK "
                                 + "AND "
                                 + " (A.MARK <>'中途结转'  OR A.MARK IS NULL)  AND "
                                 + " H_BALANCE_RECORD.OPERATETYPE = 3 AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID ";
                    }
                    else
                    {
                        // Without ERP, both halves keep only stays with no first page row for that
                        // INHOSID and INHOSTIMES. The leave-hospital half does not join
                        // H_BALANCE_RECORD and takes LEAVEHOSDATE from the leave record. It skips
                        // INHOSIDs matching 'd%' and keeps rows whose MARK differs from the
                        // literal or is NULL. The IS NULL test is needed because comparing NULL
                        // with <> is never true, so those rows would otherwise be dropped.
                        strSql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,"
                                 +" A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID, "
                                 +" H_BALANCE_RECORD.LEAVEHOSDATE,H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*, "
                                 +" C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE "
                                 +" FROM H_INHOS_RECORD A ,H_BALANCE_RECORD,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D "
                                 +" WHERE A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK "
                                 +" AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 1 "
                                 +" AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID "
                                 +" AND NOT EXISTS(SELECT * "
                                 +" FROM E_PATHOLOGICALFIRSTPAGE WHERE "
                                 +" E_PATHOLOGICALFIRSTPAGE.INHOSID = A.INHOSID " 
                                 +" AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK = A.INHOSTIMES) "
                                 +" UNION ALL "
                                 +" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN, "
                                 +" A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID, "
                                 +" A.LEAVEHOSDATE,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE, "
                                 +" D.OFFICE AS ENTERHOSOFFICE "
                                 +" FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D "
                                 +" WHERE  ( A.INHOSID not like 'd%' and " +
                                 "(A.MARK <>'中途结转'" +
                                 " OR" +
                                 " A.MARK IS NULL)) AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID "
                                 +" AND A.ENTERHOSOFFICEID = D.OFFICEID "
                                 +" AND NOT EXISTS(SELECT * "
                                 +" FROM E_PATHOLOGICALFIRSTPAGE WHERE "
                                 +" E_PATHOLOGICALFIRSTPAGE.INHOSID = A.INHOSID "
                                 +" AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK = A.INHOSTIMES) "; 
                    }
                    break;
                // Quality-control kinds produce no SQL here, so the caller returns an empty table.
                case "病历质控":
                case "病例质控":
                    if (bStartUsingERP)
                    {
                        strSql = "";
                    }
                  

                    break;
                // The clinical doctor kind also produces no SQL, whatever the flag.
                case "临床医生":
                    if (bStartUsingERP)
                    {
                        strSql = "";
                    }
                     
                    break;
                default:
                    break;
            }
            return strSql;

        }
        #region 通过状态，病历号，来判断是否病人做过归档操作

        private object[] ReuturnSqlForIsExist(string OperatorWorkkind, bool bStartUsingERP, string INHOSID, int InhosMark)
        {
            string strSql = string.Empty;
            QueryParameterCollection paraCollection = new QueryParameterCollection(2);
            paraCollection.Add("@INHOSID", INHOSID);
            paraCollection.Add("@CURRENTINHOSMARK",InhosMark);
            object[] result = new object[] { strSql, paraCollection };
            switch (OperatorWorkkind)
            {
                // For the case-record kind, ERP counts archive states 18 and 20, and non-ERP
                // counts 0, 14, 15, 1 and 18.
                case "病案":
                    if (bStartUsingERP)
                    {
                        strSql = " SELECT COUNT(A.INHOSID)  FROM E_PATHOLOGICALFIRSTPAGE A WHERE A.INHOSID="
                                 + "@INHOSID" + " AND A.CURRENTINHOSMARK = "
                                 + "@CURRENTINHOSMARK" + " AND A.ISPIGEONHOLE IN (18,20) ";
                    }
                    else
                    {
                        strSql = " SELECT COUNT(A.INHOSID)  FROM E_PATHOLOGICALFIRSTPAGE A WHERE A.INHOSID="
                                 + "@INHOSID" + " AND A.CURRENTINHOSMARK = "
                                 + "@CURRENTINHOSMARK" + " AND A.ISPIGEONHOLE IN (0,14,15,1,18) ";
                    }
                    break;
                // For quality control, only ERP has a query, counting state 15. Without ERP the
                // SQL stays empty.
                case "病历质控":
                case "病例质控":
                    if (bStartUsingERP)
                    {
                        strSql = " SELECT COUNT(A.INHOSID)  FROM E_PATHOLOGICALFIRSTPAGE A WHERE A.INHOSID="
                                 + "@INHOSID" + " AND A.CURRENTINHOSMARK = "
                                 + "@CURRENTINHOSMARK" + " AND A.ISPIGEONHOLE IN (15) ";
                    }
                    break;
                // The default case also covers the clinical doctor kind, which has no case of its
                // own here. ERP counts states 0 and 14, and non-ERP gets no query.
                default:
                    if (bStartUsingERP)
                    {
                        strSql = " SELECT COUNT(A.INHOSID)  FROM E_PATHOLOGICALFIRSTPAGE A WHERE A.INHOSID="
                                 + "@INHOSID" + " AND A.CURRENTINHOSMARK = "
                                 + "@CURRENTINHOSMARK" + " AND A.ISPIGEONHOLE IN (0,14) ";
                    }
                    else
                    {
                        strSql = "";
                    }
                    break;
            }
            result.SetValue(strSql, 0);
            result.SetValue(paraCollection, 1);
            return result;
        }
        #endregion

        #region 通过病历号查询病案内容
        /// <summary>
        /// Loads every first page row for one stay, together with its attached page and cost
        /// columns. The LEFT JOINs keep the first page row when either joined table has no match,
        /// and several cost rows for one stay give several result rows.
        /// </summary>
        public System.Data.DataSet FindE_PathologicalFirstpageInfoByCaseid(string inhosid, string currentMark)
        { 
            try{ 
                string sql;
                System.Data.DataSet ds = new System.Data.DataSet();
                sql = "SELECT EPG.*,EPA.*,EC.* FROM E_PATHOLOGICALFIRSTPAGE EPG "
                    +" LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK "
                    +" left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "
                    +" WHERE EPG.INHOSID = @INHOSID AND EPG.CURRENTINHOSMARK = @CURRENTINHOSMARK";
                QueryParameterCollection paraCollection = new QueryParameterCollection(2);
                paraCollection.Add("@INHOSID", inhosid);
                // currentMark must be numeric text. Convert.ToInt32 throws FormatException
                // otherwise, which the catch rethrows as LogonException, and a null string becomes
                // 0.
                paraCollection.Add("@CURRENTINHOSMARK", Convert.ToInt32(currentMark));
                this.data.ExecuteDataset(sql, paraCollection,ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception e)
            {
                // Parse and database errors alike are wrapped here with their message.
                throw new LogonException(e.Message, e);
            }
            
        }
        #endregion


    }

}
