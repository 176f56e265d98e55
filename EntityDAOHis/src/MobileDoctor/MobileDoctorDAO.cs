/*
 * Runs read-only queries for a mobile doctor client over inpatient and medical order tables, all
 * through one IDataAccess held in a field. Each method builds a SQL string, binds named
 * parameters, has the data access fill a new DataSet and returns it; any failure is rethrown as a
 * plain Exception wrapping the cause. One query lists an office's patients with a discharge order
 * confirmed today, two overloads read order check rows by composite key, and one collects a
 * patient's executed temporary and long-term orders for one day. The constructor taking the data
 * access must be used before any query. GetInHosPatientByMedord and GetExecReportByDate close the
 * connection when done; the check lookups do not call Close.
 */
using System;
using Sylatro.Data;

using System.Data;
using EntityData.His.MobileDoctor;
using EntityData.His.Doctor;

namespace EntityDAO.His.MobileDoctor
{
    /// <summary>
    /// 手机端医生
    /// </summary>
    public partial class MobileDoctorDAO
    {
        /// <summary>
        /// Shared by every method here and never replaced after construction, so each query and
        /// each Close acts on the same instance. Two methods close it after every call, and later
        /// calls still use it, so the same instance serves the next query after Close.
        /// </summary>
        private IDataAccess data;

        public MobileDoctorDAO()
        { 
        
        }
        /// <summary>
        /// Every query method calls through this instance, so the parameterless constructor leaves
        /// the object unusable until a data access is supplied; a call then fails on the null
        /// field.
        /// </summary>
        public MobileDoctorDAO(IDataAccess data)
        {
            // There is no null check. A null argument is stored, and in the methods with a finally
            // block, Close then throws a NullReferenceException that replaces the wrapped
            // exception from the catch.
            this.data = data;
        }

        /// <summary>
        /// 查找当前科室当天确认出院医嘱的患者
        /// </summary>
        /// <param name="OFFICEID">科室</param>
        public DataSet GetInHosPatientByMedord( string OFFICEID)
        {
            // Everything from building the SQL to returning the result sits in one try, so a
            // failure in ExecuteDataset takes the catch and then the finally.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // CURRENT DATE is evaluated by the database, so "today" is the server's date, not
                // the caller's. An order confirmed just before midnight drops out of the result
                // after midnight.
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                // The WHERE conditions on C turn the LEFT JOIN into an inner match, so patients
                // with no temporary order are never returned. LIKE with wildcards on both sides
                // accepts any order text that contains the discharge word anywhere.
                strSql = " SELECT  T.INHOSID,T.INHOSTIMES,C.MEDORD " +
                        "   FROM H_INHOS_RECORD T  " +
                        "   LEFT JOIN C_TEMPMEDORD C         " +
                        "   ON T.INHOSID=C.INHOSID      " +
                        "   AND T.CURRENTINHOSMARK=C.CURRENTINHOSMARK " +
                        "  WHERE T.INHOSOFFICEID=@OFFICEID   " +
                        "  AND C.MEDORD LIKE '%出院%' " +
                        "  AND DATE(C.AFFIRMTIME)=CURRENT DATE ";
                 
                parameters = new QueryParameterCollection(1);
                // The marker here uses the @ prefix, while the other queries use ':'. The name
                // added is the same text as the marker in the SQL, and the two must change
                // together.
                parameters.Add("@OFFICEID", OFFICEID);
                // No DISTINCT or grouping is applied, so there is one row per matching order. A
                // patient with two discharge orders confirmed today appears twice, with the same
                // INHOSID and INHOSTIMES and a different MEDORD.
                this.data.ExecuteDataset(strSql, parameters, ds);
                // The return value is taken before the finally runs, so the caller gets the filled
                // DataSet and the connection is closed afterwards. A DataSet holds its rows
                // without a live connection.
                return ds;
            }
            catch(Exception ex)
            {
                // The original exception is kept as InnerException, so the database error detail
                // survives the rethrow.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the shared connection is closed after every
                // call to this method.
                this.data.Close();//销毁数据库连接
            }
        }

        /// <summary>
        /// 查找医嘱核对表
        /// </summary>
        public DataSet GetInHosMEDORDCHECK(string INHOSID, string INHOSTIMES, string MEDORDTYPE, string PARENTNO, DateTime OPERATETIME, int EXECTIMES)
        {
            // Unlike the discharge query, there is no finally here, so neither overload of this
            // lookup calls Close.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);


                // All six conditions must hold, so a row comes back only when every key matches.
                // OPERATETIME is compared by equality, not by date, so the DateTime passed must
                // equal the stored value, not just fall on the same day. SELECT * makes the
                // DataSet's columns follow the table definition.
                strSql = " SELECT * FROM C_MEDORD_CHECK " +
                         "  WHERE INHOSID=:INHOSID " +
                         "  AND INHOSTIMES=:INHOSTIMES " +
                         "  AND MEDORDTYPE=:MEDORDTYPE " +
                         "  AND PARENTNO=:PARENTNO " +
                         "  AND OPERATETIME=:OPERATETIME " +
                         "  AND EXECTIMES=:EXECTIMES";

                parameters = new QueryParameterCollection(1);
                // INHOSID and MEDORDTYPE are bound as strings. The two numeric keys arrive as
                // strings and are converted first.
                parameters.Add(":INHOSID", INHOSID);
                // Convert.ToInt32 returns 0 for a null string and throws FormatException for
                // non-numeric text; that error is rethrown by the catch below.
                parameters.Add(":INHOSTIMES", Convert.ToInt32(INHOSTIMES));
                parameters.Add(":MEDORDTYPE", MEDORDTYPE);
                // Same conversion as INHOSTIMES: "7" and "007" both bind as 7, and " 7" with
                // surrounding spaces also parses, while "7.0" throws.
                parameters.Add(":PARENTNO", Convert.ToInt32(PARENTNO));
                parameters.Add(":OPERATETIME", OPERATETIME);
                // EXECTIMES is already an int and is bound without conversion, so it cannot raise
                // the FormatException that the two converted keys can.
                parameters.Add(":EXECTIMES", EXECTIMES);
                this.data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // The wrapper is always of type Exception, so a caller wanting the provider's own
                // exception type must look at InnerException. A catch for a specific database
                // exception type around this call never matches.
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same lookup without OPERATETIME, so it can return the check rows of several operate
        /// times for one execution count.
        /// </summary>
        public DataSet GetInHosMEDORDCHECK(string INHOSID, string INHOSTIMES, string MEDORDTYPE, string PARENTNO, int EXECTIMES)
        {
            // Five arguments pick this overload and six pick the other one.
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);


                // This WHERE keeps five of the other overload's six conditions. For the same keys,
                // its result holds every row the other would return, plus rows with any other
                // OPERATETIME. With three check rows at different times for one execution, this
                // returns all three, while the other returns only those whose OPERATETIME equals
                // the value passed.
                strSql = " SELECT * FROM C_MEDORD_CHECK " +
                         "  WHERE INHOSID=:INHOSID " +
                         "  AND INHOSTIMES=:INHOSTIMES " +
                         "  AND MEDORDTYPE=:MEDORDTYPE " +
                         "  AND PARENTNO=:PARENTNO " +
                         "  AND EXECTIMES=:EXECTIMES";

                parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", INHOSID);
                // Converted as in the first overload, so the same strings succeed or throw here.
                parameters.Add(":INHOSTIMES", Convert.ToInt32(INHOSTIMES));
                parameters.Add(":MEDORDTYPE", MEDORDTYPE);
                parameters.Add(":PARENTNO", Convert.ToInt32(PARENTNO));
                parameters.Add(":EXECTIMES", EXECTIMES);
                this.data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询病人某一天的已执行医嘱
        /// </summary>
        /// <param name="InhosID">病人</param>
        /// <param name="TRUEOPERATEDATE">执行时间</param>
        /// <returns></returns>
        public DataSet GetExecReportByDate(string InhosID, DateTime TRUEOPERATEDATE)
        {
            // Returns one grouped row per executed order line, from both the temporary and the
            // long-term orders of the patient. Only executions whose true operate date is the
            // given day and whose true executor id is set are kept.
            try
            {
                // Every branch joins T_USERS by a comma and matches MEDORDDOCTORID in WHERE, so an
                // order whose doctor has no T_USERS row is dropped rather than shown with an empty
                // name. The drug and material branches join C_MEDUSAGE, C_PERFORMFREQ and V_CODEX
                // the same way, so such an order appears only with a usage, a frequency and a
                // V_CODEX entry for its ITEMNO. The other branches reach C_PERFORMFREQ by LEFT
                // JOIN and keep orders without one.
                string _strSQL = string.Empty;
                // The long-term branches list ZXOPERATORNAME before OPERATORNAME. They take it
                // from TAKEOPERATORID just as the temporary branches do, only in the other column
                // order. The outer SELECT of each half names both columns, so the halves still
                // line up by position after UNION ALL.
                QueryParameterCollection _qParams = new QueryParameterCollection(2);
                // Two halves are joined by UNION ALL, one over the temporary order tables and one
                // over the long-term ones, tagged by the MEDTYPE constant. Inside each half, UNION
                // drops rows identical in every column. The outer GROUP BY then sums AMOUNT,
                // UNITPRICE and MONEY over rows agreeing on all other listed columns. The
                // long-term branches also select DETAILACCOUNTID, which is not grouped: two
                // executions differing only there, with AMOUNT 1 and 2, both survive the UNION and
                // group into one row with AMOUNT 3.
                DataSet _result = new DataSet();

                // Each half unions three branches split by MEDORDTYPE: plain order terms, nursing
                // and lab items, and drugs and materials. The UNION operators match columns by
                // position, so every branch must list the same columns in the same order. The ''
                // and 1 constants fill PACK, CHANGERATIO, POSITION and similar columns where a
                // branch has no source for them.
                _strSQL = " SELECT '临时' AS MEDTYPE, INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTYPE,  "
                    + "  EXECDATE,SUM(AMOUNT) AS AMOUNT,SUM(UNITPRICE) AS UNITPRICE,SUM(MONEY) AS MONEY, "
                    + " OPERATORNAME,ZXOPERATORNAME,OFFICE,OPERATETIME,  "
                    + "  EXECTIMES,MEDORD,  "
                    + "  UNIT,MEDUSAGE,TYPE,PERFORMFREQ,TIMES,EXECOFFICENAME,PACK,CHANGERATIO, POSITION ,MEDORDTYPE  "
                    + " ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,TRUEEXECDATE,TRUEEXECOPERATORID,TRUEOPERATEDATE,TRUEEXECOPERATOR,MEDORDDOCTOR,OCCURDATE  "
                    + " FROM ( "
                    + "  SELECT Z.INHOSID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,  "
                    + "  Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, C.OPERATORNAME,C1.OPERATORNAME AS ZXOPERATORNAME,D.OFFICE,Z.OPERATETIME,  "
                    + "  Z.EXECTIMES,A.MEDORD,  "
                    + "  A.DOSEUNIT AS UNIT,'' AS MEDUSAGE,''  AS TYPE,B.PERFORMFREQ,B.TIMES,'' AS EXECOFFICENAME,T_USERS.USERNAME AS MEDORDDOCTOR,OCCURDATE  "
                    + "  ,'' AS PACK,1 AS CHANGERATIO,'' AS POSITION ,MEDORDTYPE  "
                    + " ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME AS TRUEEXECOPERATOR "
                    + " FROM C_TEMPMEDORDEXEC Z  "
                    + "  INNER JOIN C_TEMPMEDORD A ON A.PARENTNO=Z.PARENTNO AND Z.CHILDNO=A.CHILDNO "
                    + "  AND A.CURRENTINHOSMARK = Z.CURRENTINHOSMARK AND A.INHOSID =Z.INHOSID AND A.INVALIDMARK = 0 "
                    + "  LEFT JOIN T_OPERATOR C ON Z.OPERATORID=C.OPERATORID "
                    + "  LEFT JOIN T_OPERATOR C1 ON Z.TAKEOPERATORID=C1.OPERATORID "
                    + "  LEFT JOIN T_OFFICE D ON Z.EXECOFFICEID = D.OFFICEID "
                    + "  LEFT JOIN C_PERFORMFREQ B ON A.FREQID=B.FREQID "
                    + "  LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID,T_USERS "
                    + "  WHERE "
                    + "  A.MEDORDTYPE='医嘱术语' AND "
                    + "  Z.INHOSID=:INHOSID AND A.MEDORDDOCTORID = T_USERS.USERID "
                    + "  UNION "
                    + "  SELECT Z.INHOSID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,  "
                    + "  Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,N1.OPERATORNAME AS ZXOPERATORNAME,M.OFFICE,Z.OPERATETIME,  "
                    + "  Z.EXECTIMES,C_TEMPMEDORD.MEDORD,  "
                    + "  C_TEMPMEDORD.DOSEUNIT AS UNIT,'' AS MEDUSAGE,''  AS TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE AS EXECOFFICENAME,T_USERS.USERNAME AS MEDORDDOCTOR,OCCURDATE  "
                    + "  ,'' AS PACK,1 AS CHANGERATIO,'' AS POSITION  "
                    + " ,MEDORDTYPE ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME AS TRUEEXECOPERATOR "
                    + "  FROM C_TEMPMEDORDEXEC Z  "
                    + "  INNER JOIN C_TEMPMEDORD ON C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
                    + "  AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO AND C_TEMPMEDORD.INVALIDMARK = 0 "
                    + "  LEFT JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
                    + "  LEFT JOIN T_OPERATOR N1 ON Z.TAKEOPERATORID=N1.OPERATORID "
                    + "  LEFT JOIN C_PERFORMFREQ ON  C_TEMPMEDORD.FREQID=C_PERFORMFREQ.FREQID "
                    + "  LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
                    + "  LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID,T_USERS "
                    + "  WHERE "
                    + "  MEDORDTYPE IN ('护理项目','检查化验') "
                    + "  AND Z.INHOSID=:INHOSID AND C_TEMPMEDORD.MEDORDDOCTORID = T_USERS.USERID "
                    + "  UNION "
                    + "  SELECT Z.INHOSID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,  "
                    + "  Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,N1.OPERATORNAME AS ZXOPERATORNAME,M.OFFICE,Z.OPERATETIME,  "
                    + "  Z.EXECTIMES,C_TEMPMEDORD.MEDORD,  "
                    + "  T_CODEX.UNIT ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE AS EXECOFFICENAME,T_USERS.USERNAME AS MEDORDDOCTOR,OCCURDATE,  "
                    + "  T_CODEX.PACK,T_CODEX.CHANGERATIO,'' AS POSITION  "


                    + " ,MEDORDTYPE,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME AS TRUEEXECOPERATOR "
                    + "  FROM C_TEMPMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_TEMPMEDORDEXEC Z "
                    + "  LEFT JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID "
                    + "  LEFT JOIN T_OPERATOR N1 ON Z.TAKEOPERATORID=N1.OPERATORID "
                    + "  LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID "
                    + "  LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID, "
                    + "  V_CODEX T_CODEX,T_USERS "



                    + "  WHERE "
                    + "  C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
                    + "  AND "
                    + "  C_TEMPMEDORD.FREQID = C_PERFORMFREQ.FREQID "
                    + "  AND T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO "
                    + "  AND "
                    + "  MEDORDTYPE IN('药品费','中草药','医材费','自备药品') "
                    + "  AND C_TEMPMEDORD.INHOSID = Z.INHOSID AND C_TEMPMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
                    + "  AND C_TEMPMEDORD.PARENTNO = Z.PARENTNO AND C_TEMPMEDORD.CHILDNO=Z.CHILDNO AND C_TEMPMEDORD.INVALIDMARK = 0 "
                    + "  AND Z.INHOSID=:INHOSID AND C_TEMPMEDORD.MEDORDDOCTORID = T_USERS.USERID "
                    + "  ) EXEC WHERE DATE(TRUEOPERATEDATE)=:TRUEOPERATEDATE  AND TRUEEXECOPERATORID  is not null GROUP BY INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTYPE,  "
                    + "  EXECDATE,OPERATORNAME,ZXOPERATORNAME,OFFICE,OPERATETIME,  "
                    + "  EXECTIMES,MEDORD,  "
                    + "  UNIT,MEDUSAGE,TYPE,PERFORMFREQ,TIMES,EXECOFFICENAME,PACK,CHANGERATIO, POSITION ,MEDORDTYPE  "
                    + " ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,TRUEEXECDATE,TRUEEXECOPERATORID,TRUEOPERATEDATE,TRUEEXECOPERATOR,MEDORDDOCTOR,OCCURDATE  "

                    + "  UNION ALL "

                    + "  SELECT '长期' AS MEDTYPE,INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTYPE,  "
                    + "  EXECDATE,SUM(AMOUNT) AS AMOUNT,SUM(UNITPRICE) AS UNITPRICE,SUM(MONEY) AS MONEY, "
                    + " OPERATORNAME,ZXOPERATORNAME,OFFICE,OPERATETIME,  "
                    + "  EXECTIMES,MEDORD,  "
                    + "  UNIT,MEDUSAGE,TYPE,PERFORMFREQ,TIMES,EXECOFFICENAME,PACK,CHANGERATIO, POSITION ,MEDORDTYPE  "
                    + " ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,TRUEEXECDATE,TRUEEXECOPERATORID,TRUEOPERATEDATE,TRUEEXECOPERATOR,MEDORDDOCTOR,OCCURDATE  "


                    + " FROM ( "


                    + "  SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,  "
                    + "  Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, C.OPERATORNAME  ZXOPERATORNAME,C1.OPERATORNAME,D.OFFICE,Z.OPERATETIME,  "
                    + "  Z.EXECTIMES,A.MEDORD,  "
                    + "  A.DOSEUNIT  UNIT,''  MEDUSAGE,''  TYPE,B.PERFORMFREQ,B.TIMES,''  EXECOFFICENAME,T_USERS.USERNAME AS MEDORDDOCTOR,OCCURDATE  "
                    + "  ,''  PACK,1  CHANGERATIO,''  POSITION ,MEDORDTYPE  "
                    + " ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME  TRUEEXECOPERATOR "
                    + " FROM C_LTMEDORDEXEC Z  "
                    + "  INNER JOIN C_LONGTERMMEDORD A ON A.PARENTNO=Z.PARENTNO AND Z.CHILDNO=A.CHILDNO "
                    + "  AND A.CURRENTINHOSMARK = Z.CURRENTINHOSMARK AND A.INHOSID =Z.INHOSID AND A.INVALIDMARK = 0 "
                    + "  LEFT JOIN T_OPERATOR C ON Z.TAKEOPERATORID=C.OPERATORID "
                    + "  LEFT JOIN T_OPERATOR C1 ON Z.OPERATORID=C1.OPERATORID "
                    + "  LEFT JOIN T_OFFICE D ON Z.EXECOFFICEID = D.OFFICEID "
                    + "  LEFT JOIN C_PERFORMFREQ B ON A.FREQID=B.FREQID "
                    + "  LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID,T_USERS "
                    + "  WHERE "
                    + "  A.MEDORDTYPE='医嘱术语' AND "
                    + "  Z.INHOSID=:INHOSID AND A.MEDORDDOCTORID = T_USERS.USERID "
                    + "  UNION "
                    + "  SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,  "
                    + "  Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME  ZXOPERATORNAME,N1.OPERATORNAME,M.OFFICE,Z.OPERATETIME,  "
                    + "  Z.EXECTIMES,C_LONGTERMMEDORD.MEDORD,  "
                    + "  C_LONGTERMMEDORD.DOSEUNIT  UNIT,''  MEDUSAGE,''  TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE  EXECOFFICENAME,T_USERS.USERNAME AS MEDORDDOCTOR,OCCURDATE  "
                    + "  ,''  PACK,1  CHANGERATIO,''  POSITION  "
                    + " ,MEDORDTYPE ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME  TRUEEXECOPERATOR "

                    + "  FROM C_LTMEDORDEXEC Z  "
                    + "  INNER JOIN C_LONGTERMMEDORD ON C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
                    + "  AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO AND C_LONGTERMMEDORD.INVALIDMARK = 0 "
                    + "  LEFT JOIN T_OPERATOR N ON Z.TAKEOPERATORID=N.OPERATORID "
                    + "  LEFT JOIN T_OPERATOR N1 ON Z.OPERATORID=N1.OPERATORID "
                    + "  LEFT JOIN C_PERFORMFREQ ON  C_LONGTERMMEDORD.FREQID=C_PERFORMFREQ.FREQID "
                    + "  LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID "
                    + "  LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID,T_USERS "
                    + "  WHERE "
                    + "  MEDORDTYPE IN ('护理项目','检查化验') "
                    + "  AND Z.INHOSID=:INHOSID AND C_LONGTERMMEDORD.MEDORDDOCTORID = T_USERS.USERID "
                    + "  UNION "
                    + "  SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,  "
                    + "  Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME  ZXOPERATORNAME,N1.OPERATORNAME,M.OFFICE,Z.OPERATETIME,  "
                    + "  Z.EXECTIMES,C_LONGTERMMEDORD.MEDORD,  "
                    + "  T_CODEX.UNIT ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE  EXECOFFICENAME,T_USERS.USERNAME AS MEDORDDOCTOR,OCCURDATE  "


                    + "  ,T_CODEX.PACK,T_CODEX.CHANGERATIO,''  POSITION  "
                    + " ,MEDORDTYPE,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME  TRUEEXECOPERATOR "
                    + "  FROM C_LONGTERMMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_LTMEDORDEXEC Z "
                    + "  LEFT JOIN T_OPERATOR N ON Z.TAKEOPERATORID=N.OPERATORID "
                    + "  LEFT JOIN T_OPERATOR N1 ON Z.OPERATORID=N1.OPERATORID "
                    + "  LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID "
                    + "  LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID, "
                    + "  V_CODEX T_CODEX,T_USERS "

                    + "  WHERE "
                    + "  C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID "
                    + "  AND "
                    + "  C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID "
                    + "  AND T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO "
                    + "  AND "
                    + "  MEDORDTYPE IN('药品费','中草药','医材费','自备药品') "
                    + "  AND C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK "
                    + "  AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO AND C_LONGTERMMEDORD.INVALIDMARK = 0 "
                    + "  AND Z.INHOSID=:INHOSID AND C_LONGTERMMEDORD.MEDORDDOCTORID = T_USERS.USERID "
                    + "  ) EXEC WHERE DATE(TRUEOPERATEDATE)=:TRUEOPERATEDATE AND TRUEEXECOPERATORID  is not null GROUP BY INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTYPE,  "
                    + "  EXECDATE,OPERATORNAME,ZXOPERATORNAME,OFFICE,OPERATETIME,  "
                    + "  EXECTIMES,MEDORD,  "
                    + "  UNIT,MEDUSAGE,TYPE,PERFORMFREQ,TIMES,EXECOFFICENAME,PACK,CHANGERATIO, POSITION ,MEDORDTYPE  "
                    + " ,DOSE,DOSEUNIT,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,TRUEEXECDATE,TRUEEXECOPERATORID,TRUEOPERATEDATE,TRUEEXECOPERATOR,MEDORDDOCTOR,OCCURDATE  "
                    + "  ORDER BY PARENTNO,EXECTIMES,OPERATETIME,CHILDNO ";

                // :INHOSID appears in all six branches but is bound once by name; renaming it in
                // one branch alone would leave that branch unbound.
                _qParams.Add(":INHOSID", InhosID);
                // The day filter and the null test on TRUEEXECOPERATORID sit in each half's outer
                // WHERE, after the inner UNION. DATE() drops the column's time of day, so
                // executions at 08:00 and 20:00 of one day compare alike. UNITPRICE is summed like
                // AMOUNT, so two grouped rows priced 5 each show 10.
                _qParams.Add(":TRUEOPERATEDATE", TRUEOPERATEDATE);
              
                // The last argument names the table created in the DataSet; callers read the rows
                // under T_PATIENT.
                this.data.ExecuteDataset(_strSQL, _qParams, _result, "T_PATIENT");

                // The ORDER BY applies to the whole UNION ALL result, so temporary and long-term
                // rows with the same PARENTNO sit side by side, and MEDTYPE is what tells them
                // apart. A row can still have an empty TRUEEXECOPERATOR, because only the id is
                // tested for null and the name comes from a LEFT JOIN.
                return _result;
            }
            catch(Exception ex)
            {
                // Wrapped like the other queries. The finally below still runs after this throw.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Closes the shared connection whether the query succeeded or threw.
                this.data.Close();
            }
        }
    }
}
