/*
 * Reads hospital stay data for the medical record first page, with each public method running one
 * or two parameterised SQL queries and returning the rows in a DataSet table named
 * E_PATHOLOGICALFIRSTPAGE. Lookups key on a stay id bound as @INHOSID and, in most methods, a stay
 * number bound as @CURRENTINHOSMARK that is matched against INHOSTIMES or CURRENTINHOSMARK.
 * Several queries combine the in-hospital table H_INHOS_RECORD and the discharge table
 * H_LEAVEHOS_RECORD with UNION ALL, pairing each with a different balance OPERATETYPE.
 * FindOneLeaveOrBalancePatientEntry takes its statement and parameters from the private
 * ReuturnSql, which appends a filter chosen by the operator's work kind, and then runs the two
 * union halves one after another. Every public method rethrows any failure as a LogonException
 * that keeps the original message and inner exception.
 */
using System;
using Sylatro.Framework;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 描 述:理病案首页DAO
    /// </summary>
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {
        #region 成员变量
        #endregion

        #region 公共方法
        /// <summary>
        /// 在院病人/病史未封存:查询整个病人的住院情况
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns>DATASET</returns>
        public DataSet FindAllInHosPatientEntity(string inhosid)
        {
            // Returns every H_INHOS_RECORD row for the stay id with no stay-number or MARK filter,
            // so a stay id with several in-hospital rows yields several rows; department, doctor
            // names, charge kind and admission diagnosis come from left joins and are null where
            // nothing matches.
            try
            {
                string strSql;
                DataSet ds = new DataSet();

                // The diagnosis join only matches sickness codes whose ICD is non-empty and
                // non-null, so an admission diagnosis without an ICD leaves CLINICDIAGNOSE null
                // while CLINICDIAGNOSENO still carries A.ENTERHOSDIAGNOSEID.
                strSql = @"  SELECT C.OFFICE AS ENTERHOSOFFICE ,E.USERNAME AS CHARGEDOCTOR,F.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID, SCK.CHARGEKINDID AS CHARGETYPEIDID,A.ENTERHOSDIAGNOSEID AS CLINICDIAGNOSENO,SICK.SICKNESSNAME AS CLINICDIAGNOSE, B.* ,A.*,D.*  FROM H_INHOS_RECORD A LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID  LEFT JOIN H_BALANCE_RECORD D ON D.INHOSID=A.INHOSID AND D.CURRENTINHOSMARK=A.CURRENTINHOSMARK  LEFT JOIN T_OFFICE C ON A.ENTERHOSOFFICEID = C.OFFICEID  LEFT JOIN T_USERS  E ON E.USERID = A.CHARGEDOCTORID   LEFT JOIN T_USERS  F ON F.USERID = A.CLINICDOCTORID   LEFT JOIN S_CHARGE_KIND SCK  ON A.FEETYPEID=SCK.CHARGEKINDID  LEFT JOIN S_SICKNESSCODE SICK ON SICK.SICKNESSID=A.ENTERHOSDIAGNOSEID AND  SICK.ICD <>'' AND SICK.ICD IS NOT NULL WHERE A.INHOSID = @INHOSID   ";

                QueryParameterCollection paramValues = new QueryParameterCollection(1);
                paramValues.Add("@INHOSID", inhosid);

                data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
      
        /// <summary>
        /// 在院病人/病史未封存:查询最近一次入院情况
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentinhosmark">住院次数</param>
        /// <returns>DATASET</returns>
        public DataSet FindOneInHosPatientEntry(string inhosid,int currentinhosmark)
        {
            // Narrows to one stay by matching the stay number against A.INHOSTIMES and drops rows
            // whose MARK is 中途结转; the MARK IS NULL branch is needed because a plain <> comparison
            // is not true for NULL, which would otherwise drop unmarked rows.
            try
            {
                string strSql;
                DataSet ds = new DataSet();
                
                // Balance fields come only from the balance row whose CURRENTINHOSMARK equals the
                // in-hospital row's, and CLINICDIAGNOSENO here is the ICD code rather than the
                // diagnosis id returned by FindAllInHosPatientEntity.
                strSql = @"  SELECT C.OFFICE AS ENTERHOSOFFICE ,D.INHOSDAYS,D.LEAVEHOSDATE,D.OPERATETYPE,D.TOTALCONSUMEMONEY,E.USERNAME AS CHARGEDOCTOR,F.USERNAME AS CLINICDOCTOR, SCK.CHARGEKIND AS CHARGETYPEID,SCK.CHARGEKINDID AS CHARGETYPEIDID,SICK.ICD AS CLINICDIAGNOSENO,SICK.SICKNESSNAME AS CLINICDIAGNOSE, B.*,A.*  FROM H_INHOS_RECORD A LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID  LEFT JOIN H_BALANCE_RECORD D ON A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK=D.CURRENTINHOSMARK LEFT JOIN T_OFFICE C ON A.ENTERHOSOFFICEID = C.OFFICEID  LEFT JOIN T_USERS E ON E.USERID = A.CHARGEDOCTORID   LEFT JOIN T_USERS F ON F.USERID = A.CLINICDOCTORID   LEFT JOIN S_CHARGE_KIND SCK  ON A.FEETYPEID=SCK.CHARGEKINDID  LEFT JOIN S_SICKNESSCODE SICK ON SICK.SICKNESSID=A.ENTERHOSDIAGNOSEID AND  SICK.ICD <>'' AND SICK.ICD IS NOT NULL WHERE A.INHOSID = @INHOSID AND A.INHOSTIMES =@CURRENTINHOSMARK  AND (A.MARK<>'中途结转' or A.MARK IS NULL) ";


                QueryParameterCollection paramValues = new QueryParameterCollection(2);
                paramValues.Add("@INHOSID", inhosid);
                paramValues.Add("@CURRENTINHOSMARK", currentinhosmark);
                data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");
                 
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 出院病人/病史未封存:查询整个病人的住院情况
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentinhosmark">住院次数</param>
        /// <returns>DATASET</returns>
        public DataSet FindOneOutHosPatientEntry(string inhosid, int currentinhosmark)
        {
            // Searches both the in-hospital and discharge tables for the given stay, taking
            // in-hospital rows only with a balance OPERATETYPE of 1 and discharge rows only with
            // OPERATETYPE 3 and a MARK other than 中途结转; both halves list the same columns in the
            // same order, as UNION ALL requires.
            try
            {
                string strSql;
                DataSet ds = new DataSet();

                // Testing D.OPERATETYPE in the WHERE clause drops a stay that has no balance row
                // even though D is left-joined, since the comparison with NULL fails. LEAVEOFFICE
                // is resolved from A.INHOSOFFICEID through a second T_OFFICE join, while
                // ENTERHOSOFFICE uses ENTERHOSOFFICEID. Only the discharge half has a MARK filter.
                strSql = @" SELECT C.OFFICE AS ENTERHOSOFFICE ,E.USERNAME AS CHARGEDOCTOR,F.USERNAME AS CLINICDOCTOR,D.INHOSDAYS,D.LEAVEHOSDATE,D.OPERATETYPE,D.TOTALCONSUMEMONEY,A.INHOSOFFICEID AS LEAVEOFFICEID,C1.OFFICE AS LEAVEOFFICE,  SCK.CHARGEKIND AS CHARGETYPEID,SCK.CHARGEKINDID AS CHARGETYPEIDID, SICK.ICD AS CLINICDIAGNOSENO,SICK.SICKNESSNAME AS CLINICDIAGNOSE,  A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,  A.CLINICDOCTORID,A.OFFICEBEDID,A.ENTERMODE,A.INHOSTRACK,B.*  FROM H_INHOS_RECORD A LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID  LEFT JOIN H_BALANCE_RECORD D ON D.INHOSID=A.INHOSID AND D.CURRENTINHOSMARK=A.CURRENTINHOSMARK  LEFT JOIN T_OFFICE C ON A.ENTERHOSOFFICEID = C.OFFICEID  LEFT JOIN T_OFFICE C1 ON A.INHOSOFFICEID = C1.OFFICEID  LEFT JOIN T_USERS E ON E.USERID = A.CHARGEDOCTORID  LEFT JOIN T_USERS F ON F.USERID = A.CLINICDOCTORID  LEFT JOIN S_CHARGE_KIND SCK  ON A.FEETYPEID=SCK.CHARGEKINDID  LEFT JOIN S_SICKNESSCODE SICK ON  SICK.SICKNESSID=A.ENTERHOSDIAGNOSEID AND  SICK.ICD <>'' AND SICK.ICD IS NOT NULL  WHERE A.INHOSID = @INHOSID  AND A.INHOSTIMES =@CURRENTINHOSMARK   AND D.OPERATETYPE=1  UNION ALL  SELECT C.OFFICE AS ENTERHOSOFFICE ,E.USERNAME AS CHARGEDOCTOR,F.USERNAME AS CLINICDOCTOR,D.INHOSDAYS,D.LEAVEHOSDATE,D.OPERATETYPE,D.TOTALCONSUMEMONEY,A.INHOSOFFICEID AS LEAVEOFFICEID,C1.OFFICE AS LEAVEOFFICE,  SCK.CHARGEKIND AS CHARGETYPEID,SCK.CHARGEKINDID AS CHARGETYPEIDID,SICK.ICD AS CLINICDIAGNOSENO,SICK.SICKNESSNAME AS CLINICDIAGNOSE,  A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID  ,A.CLINICDOCTORID,A.OFFICEBEDID,A.ENTERMODE,A.INHOSTRACK,B.* FROM H_LEAVEHOS_RECORD A LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID  LEFT JOIN H_BALANCE_RECORD D ON D.INHOSID=A.INHOSID AND D.CURRENTINHOSMARK=A.CURRENTINHOSMARK  LEFT JOIN T_OFFICE C ON A.ENTERHOSOFFICEID = C.OFFICEID  LEFT JOIN T_OFFICE C1 ON A.INHOSOFFICEID = C1.OFFICEID  LEFT JOIN T_USERS E ON E.USERID = A.CHARGEDOCTORID  LEFT JOIN T_USERS F ON F.USERID = A.CLINICDOCTORID  LEFT JOIN S_CHARGE_KIND SCK  ON A.FEETYPEID=SCK.CHARGEKINDID  LEFT JOIN S_SICKNESSCODE SICK ON  SICK.SICKNESSID=A.ENTERHOSDIAGNOSEID AND  SICK.ICD <>'' AND SICK.ICD IS NOT NULL  WHERE A.INHOSID = @INHOSID  AND A.INHOSTIMES =@CURRENTINHOSMARK  AND D.OPERATETYPE = 3 AND (A.MARK<>'中途结转' OR A.MARK IS NULL) ";
                QueryParameterCollection paramValues = new QueryParameterCollection(2);
                paramValues.Add("@INHOSID", inhosid);
                paramValues.Add("@CURRENTINHOSMARK", currentinhosmark);
                data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询已出院状态为完成的病案
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllOutHosFirstPagePatientEntity()
        {
            // Takes no parameters and returns first pages for all patients; comma-listed tables
            // are inner joins, so a first page appears only if its stay, patient and department
            // rows exist, while the attached page and cost tables stay optional through left
            // joins.
            try
            {
                string strSql;
                DataSet ds = new DataSet();

                // The in-hospital half matches the first page's CURRENTINHOSMARK to B.INHOSTIMES,
                // joins balance on B.CURRENTINHOSMARK with OPERATETYPE 1 and takes LEAVEHOSDATE
                // from that balance row; the discharge half takes LEAVEHOSDATE from the discharge
                // record itself and skips 中途结转 rows.
                strSql = @" SELECT T.OFFICE  AS LEAVEOFFICE,A.*,EPA.*,EC.*,C.LEAVEHOSDATE,B.INHOSTIMES,D.* FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T  WHERE A.INHOSID = B.INHOSID AND  B.INHOSID = C.INHOSID AND B.CURRENTINHOSMARK = C.CURRENTINHOSMARK  AND A.CURRENTINHOSMARK = B.INHOSTIMES AND C.OPERATETYPE = 1  AND B.DIAGNOSEID=D.DIAGNOSEID AND B.INHOSOFFICEID = T.OFFICEID  UNION ALL  SELECT T.OFFICE  AS LEAVEOFFICE,A.*,EPA.*,EC.*,B.LEAVEHOSDATE,B.INHOSTIMES, D.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B ,T_PATIENT_INFO D,T_OFFICE T  WHERE A.INHOSID = B.INHOSID  AND A.CURRENTINHOSMARK = B.INHOSTIMES AND (B.MARK <>'中途结转' OR B.MARK IS NULL)  AND B.DIAGNOSEID=D.DIAGNOSEID  AND B.INHOSOFFICEID = T.OFFICEID ";
                
                // Uses the overload without a parameter collection because the statement has no
                // placeholders.
                data.ExecuteDataset(strSql, ds, "E_PATHOLOGICALFIRSTPAGE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询某个病人的在院病案首页专案
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindOneInHosFirstPagePatientEntity(string inhosid, int InhosMark)
        {
            // Starts from the first page row, so nothing is returned for a stay that has no
            // E_PATHOLOGICALFIRSTPAGE row; in-hospital, balance, patient and department data are
            // attached only when present.
            try
            {
                string strSql;
                // The result is an EPathologicalFirstPageData instance, filled and returned as a
                // DataSet.
                EPathologicalFirstPageData ds = new EPathologicalFirstPageData();

                // The OPERATETYPE<>4 OR IS NULL test excludes stays whose balance row has
                // OPERATETYPE 4 while keeping first pages with no balance row at all; a stay with
                // several non-4 balance rows produces one output row per balance row.
                strSql = @" SELECT T.OFFICE AS LEAVEOFFICE,A.*,EPA.*,EC.*,TP.*,HIR.* ,HBR.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK  LEFT JOIN H_INHOS_RECORD HIR ON A.INHOSID=HIR.INHOSID AND A.CURRENTINHOSMARK=HIR.INHOSTIMES  LEFT JOIN H_BALANCE_RECORD HBR ON HIR.INHOSID=HBR.INHOSID AND HIR.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK  LEFT JOIN T_PATIENT_INFO TP ON HIR.DIAGNOSEID=TP.DIAGNOSEID  left join T_OFFICE T on T.officeid=HIR.INHOSOFFICEID  WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK AND (HBR.OPERATETYPE<>4 OR  HBR.OPERATETYPE IS NULL) ";

                QueryParameterCollection paramValues = new QueryParameterCollection(2);
                paramValues.Add("@INHOSID", inhosid);
                paramValues.Add("@CURRENTINHOSMARK", InhosMark);
                data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询某个病人的出院未归档病案首页专案
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindOneOutHosNotPigeonholeFirstPagePatientEntity(string inhosid, int InhosMark)
        {
            // Returns the first page only when a discharge record exists for the same stay id and
            // stay number, is not marked 中途结转, and has a matching patient row, because those two
            // tables are inner-joined through the comma list.
            try
            {
                string strSql;
                EPathologicalFirstPageData ds = new EPathologicalFirstPageData();

                strSql = @"SELECT A.*,EPA.*,EC.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE  A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK =B.INHOSTIMES  AND B.DIAGNOSEID = C.DIAGNOSEID AND (B.MARK<>'中途结转' OR B.MARK IS NULL) AND A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK ";

                QueryParameterCollection paramValues = new QueryParameterCollection(2);
                paramValues.Add("@INHOSID", inhosid);
                paramValues.Add("@CURRENTINHOSMARK", InhosMark);
                data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询某个病人的出院已归档病案首页专案
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindOneOutHosFirstPagePatientEntity(string inhosid, int InhosMark)
        {
            // Tries the discharge table first and, only if that finds no row, repeats the lookup
            // against the in-hospital table.
            try
            {
                string strSql;
                EPathologicalFirstPageData ds = new EPathologicalFirstPageData();

                // The discharge record drives the query and the first page is left-joined, so a
                // discharged stay with no first page still returns one row with null first-page
                // columns; the leaving department id is returned as LEAVEOFFICEID.
                strSql = @" SELECT B.*,EPG.*,EPA.*,EC.*,A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,  A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID, A.CLINICDOCTORID, A.INHOSOFFICEID AS LEAVEOFFICEID  FROM H_LEAVEHOS_RECORD  A LEFT JOIN E_PATHOLOGICALFIRSTPAGE EPG ON A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK  LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK  LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID  WHERE A.INHOSID=@INHOSID AND A.INHOSTIMES = @CURRENTINHOSMARK   AND (A.MARK <>'中途结转' OR A.MARK IS NULL) ";

                
                QueryParameterCollection paramValues = new QueryParameterCollection(2);
                paramValues.Add("@INHOSID", inhosid);
                paramValues.Add("@CURRENTINHOSMARK", InhosMark);
                data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");

                // Zero rows means no discharge record outside 中途结转 matched this stay id and stay
                // number, which switches to the in-hospital query.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    // Clear removes the rows of every table but keeps the schema, so the second
                    // query fills the same E_PATHOLOGICALFIRSTPAGE table from empty.
                    ds.Clear();
                    strSql = string.Empty;
                    // Same column list against H_INHOS_RECORD but without the MARK filter, so the
                    // fallback returns the in-hospital row whatever its mark.
                    strSql = @" SELECT B.*,EPG.*,EPA.*,EC.*,A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,  A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID, A.CLINICDOCTORID, A.INHOSOFFICEID AS LEAVEOFFICEID  FROM H_INHOS_RECORD A LEFT JOIN E_PATHOLOGICALFIRSTPAGE EPG ON A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK  LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK  LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID  WHERE A.INHOSID=@INHOSID AND A.INHOSTIMES = @CURRENTINHOSMARK   ";


                    // A fresh collection is built with the same two values for the second
                    // execution.
                    paramValues = new QueryParameterCollection(2);
                    paramValues.Add("@INHOSID", inhosid);
                    paramValues.Add("@CURRENTINHOSMARK", InhosMark);
                    data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");
                }
                

                // No exception is raised here when both lookups find nothing; the caller receives
                // an empty table.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询某个病人的某次住院信息，包括已出或未出院的
        /// </summary>
        /// <param name="INHOSID">病案号</param>
        /// <param name="currenthosmark">住院次数</param>
        /// <returns></returns>
        public DataSet FindOneLeaveOrBalancePatientEntry(string OperatorWorkkind, bool bStartUsingERP,string INHOSID, int currenthosmark)
        {
            // OperatorWorkkind and bStartUsingERP decide only the extra filter that ReuturnSql
            // appends; the stay id and stay number become the query parameters.
            try
            {
                string strSql;
                DataSet ds = new DataSet();


                // ReuturnSql returns the statement at index 0 and the parameter collection at
                // index 1; the cast on the following lines depends on that order.
                object[] objSqlAndParam = ReuturnSql(OperatorWorkkind, bStartUsingERP,INHOSID,currenthosmark);
                strSql = objSqlAndParam[0].ToString();
                QueryParameterCollection paramValues = (QueryParameterCollection)objSqlAndParam[1];
                
                // The statement is split at UNION ALL and each half run on its own, then the
                // second half's rows are appended to the first half's table.
                if(strSql.Contains("UNION ALL"))//如果字符串里有UNION ALL
                {
                    string pUnion = "UNION ALL";
                    string pStrSql = strSql;
                    // Replacing the keyword with a single '|' lets Split work with a char
                    // separator; for example "SELECT … OPERATETYPE = 1 … UNION ALL SELECT …
                    // OPERATETYPE = 3 …" becomes "SELECT … OPERATETYPE = 1 … " and " SELECT …
                    // OPERATETYPE = 3 …". A '|' anywhere else in the SQL would yield extra pieces.
                    pStrSql = pStrSql.Replace(pUnion, "|");
                    string[] preSql = pStrSql.Split(new char[] {'|'});
                    DataSet dsTemp = new DataSet();
                    // Exactly two pieces means one UNION ALL: the in-hospital half fills ds and
                    // the discharge half fills the separate dsTemp.
                    if (preSql.Length==2)//如果切割后有两个，说明查出院病人的
                    {

                        data.ExecuteDataset(preSql[0], paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");
                        // Both executions pass the same parameter collection, since each half
                        // refers to @INHOSID and @CURRENTINHOSMARK.
                        data.ExecuteDataset(preSql[1], paramValues, dsTemp, "E_PATHOLOGICALFIRSTPAGE");
                        foreach (DataRow dr in dsTemp.Tables[0].Rows)
                        {
                            // ImportRow copies each row's values into ds.Tables[0] by column name;
                            // both halves select the same column list, so every value finds its
                            // column.
                            ds.Tables[0].ImportRow(dr);
                        }

                    }
                    else//如果切割后只有1个，说明查病人未结算的信息
                    {
                        // Runs the whole statement unsplit when the split does not give two
                        // pieces.
                        data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");
                    }
                }
                else
                    data.ExecuteDataset(strSql, paramValues, ds, "E_PATHOLOGICALFIRSTPAGE");
                 
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// Builds the statement and parameters for FindOneLeaveOrBalancePatientEntry and returns
        /// them as a two-element object array.
        /// </summary>
        private object[] ReuturnSql(string OperatorWorkkind, bool bStartUsingERP, string INHOSID, int currenthosmark)
        {
            string strSql = string.Empty;
            QueryParameterCollection paramValues = new QueryParameterCollection(2);

            // Both placeholders appear in each UNION ALL half, so one collection serves the whole
            // statement and each half on its own.
            paramValues.Add("@INHOSID", INHOSID);
            paramValues.Add("@CURRENTINHOSMARK", currenthosmark);

            // The array starts with the initial empty string and the parameter collection; slot 0
            // is overwritten once the final statement is built.
            object[] objSqlAndParam = new object[] { strSql, paramValues };

            string strSqlWhere = string.Empty;
            // The work kind is compared as an exact string; any value not listed, including null,
            // goes to the default branch.
            switch (OperatorWorkkind)
            {
                // Because the appended filter tests EPG columns from a left join, an ISPIGEONHOLE
                // filter also drops stays that have no first page row; with bStartUsingERP false
                // the filter is only whitespace and narrows nothing.
                case "病案":
                    //预检失败(18) or 已归档(20)
                    if (bStartUsingERP)//只有启用了病案系统才有以下判断
                        strSqlWhere = @" AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) ";
                    else
                        strSqlWhere = @"  ";

                    break;
                // Both spellings share one branch, which filters on ISPIGEONHOLE 15 when
                // bStartUsingERP is true.
                case "病历质控":
                case "病例质控":
                    //已归档(15)
                    if (bStartUsingERP)//只有启用了病案系统才有以下判断
                        strSqlWhere = @" AND (EPG.ISPIGEONHOLE = 15) ";
                    else
                        strSql = "";
                    break;
                // The default filter accepts ISPIGEONHOLE null, 0 or 14; the IS NULL test keeps
                // stays that have no first page row yet, which the left join returns with null EPG
                // columns.
                default:
                    if (bStartUsingERP)//只有启用了病案系统才有以下判断
                        strSqlWhere = @" AND (EPG.ISPIGEONHOLE IS NULL OR EPG.ISPIGEONHOLE = 0 OR EPG.ISPIGEONHOLE = 14) ";
                    else
                        strSql = "";
                    break;

            }
            // The filter is appended to both halves, after OPERATETYPE = 1 on the in-hospital half
            // and after the MARK test on the discharge half; for example "病案" with bStartUsingERP
            // true ends each half with AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20). Both
            // halves select identical columns in order, as UNION ALL and the caller's ImportRow
            // rely on.
            strSql = @" SELECT B.*,C.OFFICE AS LEAVEOFFICE,EPG.*,EPA.*,EC.*,A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,  A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,D.OFFICE AS ENTERHOSOFFICE,A.OFFICEBEDID,  A.CLINICDOCTORID,E.USERNAME AS CLINICDOCTOR,  H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,H_BALANCE_RECORD.LEAVEHOSDATE,  SCK.CHARGEKIND AS CHARGETYPEID,A.INHOSTRACK  FROM H_INHOS_RECORD A LEFT JOIN E_PATHOLOGICALFIRSTPAGE  EPG ON  A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK  LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK  LEFT JOIN H_BALANCE_RECORD ON A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK  AND A.INHOSID = H_BALANCE_RECORD.INHOSID  LEFT JOIN T_PATIENT_INFO B ON A.DIAGNOSEID=B.DIAGNOSEID  LEFT JOIN T_OFFICE C ON A.INHOSOFFICEID = C.OFFICEID  LEFT JOIN T_OFFICE D ON A.ENTERHOSOFFICEID = D.OFFICEID  LEFT JOIN T_USERS E ON A.CLINICDOCTORID = E.USERID  LEFT JOIN S_CHARGE_KIND  SCK ON A.FEETYPEID=SCK.CHARGEKINDID  WHERE A.INHOSID=@INHOSID AND A.INHOSTIMES=@CURRENTINHOSMARK  AND H_BALANCE_RECORD.OPERATETYPE = 1 " + strSqlWhere + @" UNION ALL  SELECT B.*,C.OFFICE AS LEAVEOFFICE,EPG.*,EPA.*,EC.*,A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES ,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,  A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,D.OFFICE AS ENTERHOSOFFICE,A.OFFICEBEDID,  A.CLINICDOCTORID,E.USERNAME AS CLINICDOCTOR,  H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,H_BALANCE_RECORD.LEAVEHOSDATE,  SCK.CHARGEKIND AS CHARGETYPEID,A.INHOSTRACK  FROM H_LEAVEHOS_RECORD  A LEFT JOIN E_PATHOLOGICALFIRSTPAGE  EPG  ON A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK  LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK  LEFT JOIN T_USERS E ON A.CLINICDOCTORID = E.USERID  LEFT JOIN H_BALANCE_RECORD ON  A.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK  AND A.INHOSID = H_BALANCE_RECORD.INHOSID  LEFT JOIN T_PATIENT_INFO B ON  A.DIAGNOSEID=B.DIAGNOSEID  LEFT JOIN T_OFFICE C ON  A.INHOSOFFICEID = C.OFFICEID  LEFT JOIN T_OFFICE D ON A.ENTERHOSOFFICEID = D.OFFICEID  LEFT JOIN S_CHARGE_KIND  SCK ON A.FEETYPEID=SCK.CHARGEKINDID  WHERE A.INHOSID=@INHOSID AND A.INHOSTIMES=@CURRENTINHOSMARK  AND H_BALANCE_RECORD.OPERATETYPE = 3  AND  (A.MARK<>'中途结转' OR A.MARK IS NULL) " + strSqlWhere ;
            // SetValue writes the final statement and parameters into slots 0 and 1, which the
            // caller casts back to string and QueryParameterCollection.
            objSqlAndParam.SetValue(strSql,0);
            objSqlAndParam.SetValue(paramValues,1);
            return objSqlAndParam;

        }
        #endregion

    }
}
