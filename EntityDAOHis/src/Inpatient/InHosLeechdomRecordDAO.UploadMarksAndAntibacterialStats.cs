/*
 * Reads and writes drug execution entries in H_INHOSLEECHDOM_RECORD: it stamps upload details onto
 * single entries, finds entries by their five-column key, updates medicare types from an edited
 * DataSet, pulls pending and not-yet-uploaded entries, and builds antibiotic usage reports. Every
 * method follows the same path: build SQL text, fill a QueryParameterCollection, and pass both to
 * the shared `data` member for ExecuteNonQuery or ExecuteDataset. The only state the methods share
 * is that member. Every method wraps its work in try/catch and rethrows with the original message
 * and the caught exception as inner exception. UpdateTransNumberAndUpLoadTime fills UPLOADTIME,
 * and FindLeechdomDataNotUp selects the entries whose UPLOADTIME is still empty or null.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// DAO:住院病人药品医嘱执行档
    /// </summary>
    public partial class InHosLeechdomRecordDAO : IEntityDAO
    {
        #region
        //更改上传日期时间编号
        public void UpdateTransNumberAndUpLoadTime(string inHosID, int currentInHosMark, string detailAccountID, string leechdomNo,
                                                    int leechdomState, string transNumber, string upLoadTime)
        {
            // An entry is identified only by all five of INHOSID, CURRENTINHOSMARK,
            // DETAILACCOUNTID, LEECHDOMNO and LEECHDOMSTATE together. If no row matches, nothing
            // changes and this method raises no error of its own.
            try
            {
                string strSql = string.Empty;

                QueryParameterCollection param = new QueryParameterCollection(7);
                // Only TRANSNUMBER and UPLOADTIME are written. upLoadTime is bound as a string, so
                // the stored text is whatever format the caller passes. Once UPLOADTIME is
                // non-empty, the row no longer appears in FindLeechdomDataNotUp.
                strSql = "UPDATE H_INHOSLEECHDOM_RECORD SET TRANSNUMBER=@TRANSNUMBER,UPLOADTIME=@UPLOADTIME "
                + "WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND LEECHDOMNO=@LEECHDOMNO "
                + "AND LEECHDOMSTATE=@LEECHDOMSTATE";
                param.Add("@TRANSNUMBER", transNumber);
                param.Add("@UPLOADTIME", upLoadTime);
                param.Add("@INHOSID", inHosID);
                param.Add("@CURRENTINHOSMARK", currentInHosMark);
                param.Add("@DETAILACCOUNTID", detailAccountID);
                param.Add("@LEECHDOMNO", leechdomNo);
                param.Add("@LEECHDOMSTATE", leechdomState);

                // The affected-row count from ExecuteNonQuery is discarded, so a key that matches
                // nothing is indistinguishable from a success.
                data.ExecuteNonQuery(strSql, param);

            }
            catch (Exception e)
            {
                // Callers always receive a plain Exception here, whatever type was raised, with
                // the original kept as the inner exception.
                throw new Exception(e.Message, e);
            }
        }

        //更改上传日期时间编号,BS系统
        public void UpdateTransNumberAndUpLoadTime(string inHosID, int currentInHosMark, string detailAccountID, string leechdomNo,
                                                    int leechdomState, string transNumber, string upLoadTime,decimal discountdefray)
        {
            try
            {
                string strSql = string.Empty;

                QueryParameterCollection param = new QueryParameterCollection(7);
                // Same key and behaviour as the overload above. It also writes DISCOUNTDEFRAY in
                // the same UPDATE statement, so all three columns change together on each matched
                // row.
                strSql = "UPDATE H_INHOSLEECHDOM_RECORD SET TRANSNUMBER=@TRANSNUMBER,UPLOADTIME=@UPLOADTIME,DISCOUNTDEFRAY=@DISCOUNTDEFRAY "
                + "WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND LEECHDOMNO=@LEECHDOMNO "
                + "AND LEECHDOMSTATE=@LEECHDOMSTATE";
                param.Add("@TRANSNUMBER", transNumber);
                param.Add("@UPLOADTIME", upLoadTime);
                param.Add("@DISCOUNTDEFRAY", discountdefray);
                param.Add("@INHOSID", inHosID);
                param.Add("@CURRENTINHOSMARK", currentInHosMark);
                param.Add("@DETAILACCOUNTID", detailAccountID);
                param.Add("@LEECHDOMNO", leechdomNo);
                param.Add("@LEECHDOMSTATE", leechdomState);

                data.ExecuteNonQuery(strSql, param);

            }
            catch (Exception e)
            {
                // Rewrapped the same way as in the first overload, so both overloads surface
                // failures as plain Exception.
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 是否执行过医嘱
        /// </summary>
        public DataSet FindLeechdomRecord(string inHosID, int currentInHosMark, string detailAccountID, string leechdomNo, int leechdomState)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsLeechdomRecord = new DataSet();

                QueryParameterCollection param = new QueryParameterCollection(5);
                // Uses the same five-column key as the update methods, so it returns exactly the
                // rows those methods would change. An empty result table means no such entry
                // exists.
                strSql = "SELECT H_INHOSLEECHDOM_RECORD.* FROM H_INHOSLEECHDOM_RECORD "
                       + "WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK =:CURRENTINHOSMARK AND DETAILACCOUNTID = :DETAILACCOUNTID "
                       + "AND LEECHDOMNO=:LEECHDOMNO AND LEECHDOMSTATE=:LEECHDOMSTATE ";
                param.Add(":INHOSID", inHosID);
                param.Add(":CURRENTINHOSMARK", currentInHosMark);
                param.Add(":DETAILACCOUNTID", detailAccountID);
                param.Add(":LEECHDOMNO", leechdomNo);
                param.Add(":LEECHDOMSTATE", leechdomState);

                // The rows are loaded under the table name H_INHOSLEECHDOM_RECORD, which is also
                // the table name updateMedicareInfo looks up in its input.
                data.ExecuteDataset(strSql, param, dsLeechdomRecord, "H_INHOSLEECHDOM_RECORD");
                return dsLeechdomRecord;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 更新医保类别
        /// </summary>
        /// <param name="entityData"></param>
        public void updateMedicareInfo(DataSet entityData)
        {
            try
            {
                int rowsAffectedCount = 0;
                string str = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection(21);
                SqlStruct sql = new SqlStruct();
                // GetChanges returns a copy holding only added, modified or deleted rows, or null
                // when nothing changed. An untouched DataSet therefore causes no database work.
                DataSet ds = entityData.GetChanges();

                if (ds == null) return;
                // The input must contain a table named H_INHOSLEECHDOM_RECORD. If it does not,
                // Tables[...] yields null, and the resulting NullReferenceException is rewrapped
                // by the catch below.
                foreach (DataRow dr in ds.Tables["H_INHOSLEECHDOM_RECORD"].Rows)
                {
                    DataRowState rowstat = dr.RowState;
                    // Only edited rows are written back. Added and deleted rows are skipped and
                    // never reach the database through this method.
                    if (rowstat != DataRowState.Modified) continue;
                    param.Clear();
                    // Matches on INHOSID plus the drug number, so every entry of that drug in that
                    // stay gets the new MEDICARETYPE, not just the edited one. The drug number is
                    // taken from the Original version: a row edited from LEECHDOMNO 'A' to 'B'
                    // still updates the rows stored as 'A'.
                    str = "UPDATE H_INHOSLEECHDOM_RECORD SET MEDICARETYPE=:MEDICARETYPE WHERE INHOSID=:INHOSID AND LEECHDOMNO=:OLDLEECHDOMNO";
                    param.Add(":MEDICARETYPE", dr["MEDICARETYPE"]);
                    // INHOSID comes from the current row version and is trimmed. Surrounding
                    // spaces in the DataSet value therefore do not prevent a match.
                    param.Add(":INHOSID", dr["INHOSID"].ToString().Trim());
                    param.Add(":OLDLEECHDOMNO", dr["LEECHDOMNO", DataRowVersion.Original].ToString().Trim());
                    rowsAffectedCount = data.ExecuteNonQuery(str, param);
                    // A row that matches nothing in the table stops the loop with an error.
                    // Updates already executed for earlier rows are not rolled back by this
                    // method.
                    if (rowsAffectedCount == 0)
                    {
                        throw new LogonException("数据更新失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches the update-failure exception thrown above. Callers get a
                // LogonException carrying the same message, with the first one as its inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 抗菌素使用统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet FindAutibacterialUseStat(DateTime startTime, DateTime endTime, string type)
        {
            try 
            {
                DataSet ds = new DataSet();

                string strSql = string.Empty;
                // '住院' reads the in-hospital and discharged record tables, and '门诊' reads
                // D_ECIPE_MEDICINE. Any other value leaves strSql empty, and that empty text is
                // still passed to ExecuteDataset.
                if (type == "住院")
                {
                    // Rows are grouped by trade name, spec, unit price and antibiotic level. Rows
                    // whose level is null or equal to '非抗菌素' are dropped. BETWEEN includes both
                    // endpoints. UNION ALL does not merge the two halves, so a drug with 5 units
                    // in-hospital and 3 units discharged appears as two rows (5 and 3), not one
                    // row of 8.
                    strSql = " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,SUM(H.AMOUNT) AS AMOUNT,SUM(H.MONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                             " FROM H_INHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS T " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL " +
                             " union all  "+
                             " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,SUM(H.AMOUNT) AS AMOUNT,SUM(H.MONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                             " FROM H_LEAVEHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS T " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL ";
                }
                else if (type == "门诊")
                {
                    // TOTALMONEY is aliased to MONEY so the outpatient result has the same column
                    // names as the inpatient one.
                    strSql = " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,SUM(H.AMOUNT) AS AMOUNT,SUM(H.TOTALMONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                             " FROM D_ECIPE_MEDICINE AS H,T_CODEX_DETAIL AS T " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL ";
                }
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                // Returns whatever ExecuteDataset returns for ds. Other methods here return the
                // DataSet they passed in.
                return data.ExecuteDataset(strSql, param, ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }


        }

        /// <summary>
        /// 抗菌素使用前几统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="type"></param>
        /// <param name="userate"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public DataSet FindAutibacterialFameStat(DateTime startTime, DateTime endTime, string type, string userate, int number)
        {
            try 
            {
                DataSet ds = new DataSet();

                string strSql = string.Empty;
                // '~@~' marks where an optional level filter is spliced in below. It must stay
                // inside each WHERE clause so the replacement lands before the date condition.
                if (type == "住院")
                {
                    // The two grouped halves are unioned into O and then ranked by AMOUNT
                    // descending, so FAME 1 is the largest quantity. A drug present in both tables
                    // gets two separate ranks. number is an int concatenated into the text, so for
                    // 10 the tail reads 'fetch first  10 rows only'.
                    strSql = "SELECT ROW_NUMBER()OVER(ORDER BY  O.AMOUNT DESC) AS FAME, O.TRADENAME, O.SPECS,O.UNITPRICE,   " +
                             "O.AMOUNT, O.MONEY,O.ANTIBACTERIALLEVEL  "+
                             "from ( " +
                             " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE, " +
                             " SUM(H.AMOUNT) AS AMOUNT,SUM(H.MONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                             " FROM H_INHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS T " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL ~@~ " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL " +
                             " union all" +
                             "  SELECT T.TRADENAME,T.SPECS,H.UNITPRICE, " +
                             " SUM(H.AMOUNT) AS AMOUNT,SUM(H.MONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                             " FROM H_LEAVEHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS T " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL ~@~" +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL)AS O" +
                             " fetch first  "+number+" rows only ";
                             
                }
                else if (type == "门诊")
                {
                    // Here the ranking is taken directly over the grouped query, ordering by
                    // SUM(H.AMOUNT). No subquery is needed because there is only one source table.
                    strSql = " SELECT ROW_NUMBER()OVER(ORDER BY SUM(H.AMOUNT) DESC) AS FAME,T.TRADENAME,T.SPECS,H.UNITPRICE, " +
                             " SUM(H.AMOUNT) AS AMOUNT,SUM(H.TOTALMONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                             " FROM D_ECIPE_MEDICINE AS H,T_CODEX_DETAIL AS T " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL ~@~" +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL"+
                             " fetch first  " + number + " rows only ";
                             
                }
                // '全部' removes the filter entirely. If type matched neither branch, strSql is
                // empty and both Replace calls leave it empty.
                if (userate == "全部")
                {
                    strSql = strSql.Replace("~@~","");
                }
                else 
                {
                    // The level filter is a prefix match. For userate 'X', :USERATE is bound to
                    // 'X%', which keeps every level that starts with X.
                    strSql = strSql.Replace("~@~","AND T.ANTIBACTERIALLEVEL LIKE :USERATE");
                }
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                // :USERATE is bound in both cases, even when '全部' has removed its only reference
                // from the text.
                param.Add(":USERATE",userate + "%");
                return data.ExecuteDataset(strSql, param, ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 科室抗菌素花费统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet FindOfficeUseAutibacterialMoney(DateTime startTime, DateTime endTime,string officeID, string type)
        {
            try
            {
                DataSet ds = new DataSet();

                string strSql = string.Empty;
                // The office filter differs by source. Inpatient rows are matched on
                // BILLOFOFFICEID in both record tables, and outpatient rows on REGISTEROFFICEID.
                // Otherwise the query shape matches FindAutibacterialUseStat.
                if (type == "住院")
                {
                    strSql = " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,SUM(H.AMOUNT) AS AMOUNT,SUM(H.MONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                             " FROM H_INHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS T " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL" +
                             " AND H.BILLOFOFFICEID = :OFFICEID " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL " +
                            " union all " +
                            " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,SUM(H.AMOUNT) AS AMOUNT,SUM(H.MONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                            " FROM  H_LEAVEHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS T " +
                            " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                            " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL" +
                            " AND H.BILLOFOFFICEID = :OFFICEID " +
                            " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                            " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL ";


                }
                else if (type == "门诊")
                {
                    strSql = " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,SUM(H.AMOUNT) AS AMOUNT,SUM(H.TOTALMONEY) AS MONEY,T.ANTIBACTERIALLEVEL " +
                             " FROM D_ECIPE_MEDICINE AS H,T_CODEX_DETAIL AS T " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL" +
                             " AND H.REGISTEROFFICEID = :OFFICEID " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " GROUP BY T.TRADENAME,T.SPECS,H.UNITPRICE,T.ANTIBACTERIALLEVEL ";
                }
                QueryParameterCollection param = new QueryParameterCollection();
                // officeID is bound as given, so it must equal the stored office identifiers
                // exactly for any row to match.
                param.Add(":OFFICEID", officeID);
                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                return data.ExecuteDataset(strSql, param, ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 越权使用抗菌素药品
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet FindAutibacterialOverStepAuthorityStat(DateTime startTime, DateTime endTime,string type)
        {
            try
            {
                DataSet ds = new DataSet();

                string strSql = string.Empty;
                if (type == "住院")
                {
                    // No grouping is done: each antibiotic entry becomes one row, carrying the
                    // ordering doctor's ANTIBACTERIALAUTHORITY, user name and office next to the
                    // drug's ANTIBACTERIALLEVEL. The SQL does not compare level with authority, so
                    // every antibiotic row is returned and the comparison is left to the caller.
                    // Entries whose doctor or office lacks a matching row in DOCTORRECIPEMANAGE,
                    // T_USERS or T_OFFICE drop out of the inner joins.
                    strSql = " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,AMOUNT,MONEY,T.ANTIBACTERIALLEVEL,D.ANTIBACTERIALAUTHORITY " +
                             " ," +
                             " U.USERNAME,OPERATEDATE,O.OFFICE " +
                             " FROM H_INHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS T,DOCTORRECIPEMANAGE AS D,T_USERS AS U,T_OFFICE AS O " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL " +
                             " AND H.BILLOFDOCTORID = D.USERID AND H.BILLOFDOCTORID = U.USERID " +
                             " AND H.BILLOFOFFICEID = O.OFFICEID " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                             " union all "+
                             " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,AMOUNT,MONEY,T.ANTIBACTERIALLEVEL,D.ANTIBACTERIALAUTHORITY " +
                             " ," +
                             " U.USERNAME,OPERATEDATE,O.OFFICE " +
                             " FROM  H_LEAVEHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS T,DOCTORRECIPEMANAGE AS D,T_USERS AS U,T_OFFICE AS O " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL " +
                             " AND H.BILLOFDOCTORID = D.USERID AND H.BILLOFDOCTORID = U.USERID " +
                             " AND H.BILLOFOFFICEID = O.OFFICEID " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME ";
                }
                else if (type == "门诊")
                {
                    // Outpatient rows join on DOCTORID and REGISTEROFFICEID. TOTALMONEY is
                    // selected without an alias, so this result has a TOTALMONEY column where the
                    // inpatient result has MONEY.
                    strSql = " SELECT T.TRADENAME,T.SPECS,H.UNITPRICE,AMOUNT, TOTALMONEY,T.ANTIBACTERIALLEVEL,D.ANTIBACTERIALAUTHORITY " +
                             " ," +
                             " U.USERNAME,OPERATEDATE,O.OFFICE " +
                             " FROM D_ECIPE_MEDICINE AS H,T_CODEX_DETAIL AS T,DOCTORRECIPEMANAGE AS D,T_USERS AS U,T_OFFICE AS O " +
                             " WHERE H.LEECHDOMNO = T.LEECHDOMDETAILNO " +
                             " AND T.ANTIBACTERIALLEVEL <> '非抗菌素' AND T.ANTIBACTERIALLEVEL IS NOT NULL " +
                             " AND H.DOCTORID = D.USERID AND H.DOCTORID = U.USERID " +
                             " AND H.REGISTEROFFICEID = O.OFFICEID " +
                             " AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME ";
                }
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                return data.ExecuteDataset(strSql, param, ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找还未发送的费用信息
        /// 状态0=门诊，1=住院未发送，2=住院已发送
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="officeId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindNotSendInfo(string inHosId, string officeId,string pharmacyId, int state,int leaveHosLeechdom)
        {
            try
            {
                string strSql = "";
                string removeLeaveHosLeechdom = "";
       
                DataSet ds = new DataSet();
                string strSqlAll = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection(1);

                // leaveHosLeechdom 0 or 1 keeps only rows with that LEAVEHOSLEECHDOM value. A
                // value of 2, or any other value, adds no filter.
                if (0 == leaveHosLeechdom)
                {
                    removeLeaveHosLeechdom = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                { 
                    removeLeaveHosLeechdom = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    removeLeaveHosLeechdom = "";
                }

                // Builds the office filter appended to both halves of the union below. With state
                // 1 and leaveHosLeechdom 0, the text becomes ' AND D.BILLOFOFFICEID = :OFFICEID
                // AND (D.OCCUROFFICEID = '' or D.OCCUROFFICEID is null) AND LEAVEHOSLEECHDOM = 0'.
                // Any state other than 0, 1 or 2 leaves strSql empty and applies no office filter.
                switch (state)
                {
                    case 0:
                        strSql = " AND D.BILLOFOFFICEID = :OFFICEID" + removeLeaveHosLeechdom;
                        break;
                    case 1:
                        // State 1 additionally requires OCCUROFFICEID to be empty or null, so only
                        // rows with no occurring office are returned.
                        strSql = " AND D.BILLOFOFFICEID = :OFFICEID AND (D.OCCUROFFICEID = '' or D.OCCUROFFICEID is null)" + removeLeaveHosLeechdom;
                        break;
                    case 2:
                        // State 2 filters on OCCUROFFICEID instead of the billing office and
                        // ignores the leaveHosLeechdom filter.
                        strSql = " AND D.OCCUROFFICEID = :OFFICEID";
                        break;
                }

                //住院已执行的，住院未执行的，住院已发送的
               strSqlAll = "SELECT A.INHOSID,CASE LEFT(A.ITEMNO,2) WHEN '03' THEN T_CODEX_DETAIL.TRADENAME ELSE A.MEDORD END AS MEDORD\r\n" +
                            "                            ,A.PARENTNO,A.CHILDNO,A.DOSE,A.DOSEUNIT,A.DOSECOUNT,A.AMOUNT\r\n" +
                            "\t                        ,T.PATIENTNAME,H.OFFICEBEDID,O.OFFICE  INHOSOFFICE,P.PERFORMFREQ,M.MEDUSAGE,A.UNITPRICE,\r\n" +
                            "\t                        A.PAYSUM,A.NOTE,T_USERS.USERNAME  BILLOFDOCTOR,T_CODEX_DETAIL.UNIT,T.SEX,T.AGE,T.AGEUNIT\r\n" +
                            "                        FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,C_PERFORMFREQ P,\r\n" +
                            "\t                        C_MEDUSAGE M,H_INHOSLEECHDOM_RECORD D,T_OFFICE O,T_USERS,T_CODEX_DETAIL\r\n" +
                            "                        WHERE A.INHOSID = A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO \r\n" +
                            "\t                        AND A.INHOSID=H.INHOSID AND H.DIAGNOSEID=T.DIAGNOSEID AND A.FREQID=P.FREQID\r\n" +
                            "\t                        AND A.USAGEID=M.USAGEID AND A.INHOSID=D.INHOSID AND A1.DETAILACCOUNTID=D.DETAILACCOUNTID\r\n" +
                            "\t                        AND D.LEECHDOMSTATE = 0 AND D.SENDLEECHDOMMARK = 0 \r\n" +
                            "\t                        AND A.INHOSID=:INHOSID AND O.OFFICEID=D.BILLOFOFFICEID\t  \r\n" +
                            "\t                        AND D.BILLOFDOCTORID = T_USERS.USERID\r\n" +
                            "\t                        AND D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO\r\n" +
                            "                            AND D.STOREROOMID = :STOREROOMID" + strSql + " UNION ALL\r\n" +
                            "                        SELECT A.INHOSID,CASE LEFT(A.ITEMNO,2) WHEN '03' THEN T_CODEX_DETAIL.TRADENAME ELSE A.MEDORD END AS MEDORD\r\n" +
                            "                            ,A.PARENTNO,A.CHILDNO,A.DOSE,A.DOSEUNIT,A.DOSECOUNT,A.AMOUNT\r\n" +
                            "\t                        ,T.PATIENTNAME,H.OFFICEBEDID,O.OFFICE  INHOSOFFICE,P.PERFORMFREQ,M.MEDUSAGE,A.UNITPRICE,\r\n" +
                            "\t                        A.PAYSUM,A.NOTE,T_USERS.USERNAME  BILLOFDOCTOR,T_CODEX_DETAIL.UNIT,T.SEX,T.AGE,T.AGEUNIT\r\n" +
                            "                        FROM C_TEMPMEDORD A,C_TEMPMEDORDEXEC A1,H_INHOS_RECORD H,T_PATIENT_INFO T,C_PERFORMFREQ\r\n" +
                            "\t                        P,C_MEDUSAGE M,H_INHOSLEECHDOM_RECORD D,T_OFFICE O,T_USERS,T_CODEX_DETAIL\r\n" +
                            "                        WHERE A.INHOSID=H.INHOSID AND A.INHOSID=D.INHOSID AND A1.DETAILACCOUNTID=D.DETAILACCOUNTID\r\n" +
                            "\t                        AND D.LEECHDOMSTATE=0 AND D.SENDLEECHDOMMARK = 0 AND A.INHOSID=:INHOSID AND O.OFFICEID=D.BILLOFOFFICEID\r\n" +
                            "\t                        AND A.INHOSID=A1.INHOSID AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO \r\n" +
                            "\t                        AND H.DIAGNOSEID=T.DIAGNOSEID AND A.USAGEID=M.USAGEID AND A.FREQID=P.FREQID\r\n" +
                            "\t                        AND D.BILLOFDOCTORID = T_USERS.USERID\r\n" +
                            "\t                        AND A.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO\r\n" +
                            "                            AND D.STOREROOMID = :STOREROOMID" + strSql + " ORDER BY PARENTNO,CHILDNO";
                // :INHOSID, :STOREROOMID and any :OFFICEID each occur in both union halves but are
                // bound once. pharmacyId fills the storeroom condition.
                param.Add(":INHOSID", inHosId);
                param.Add(":STOREROOMID",pharmacyId);
                param.Add(":OFFICEID", officeId);
                
                return data.ExecuteDataset(strSqlAll, param, ds);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询医嘱记录,打印使用
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet FindEcipeListRecord(string inHosID,string StoreRoomID)
        {
                        
            string strSql;
            QueryParameterCollection paramColl = null;
            DataSet ds = new DataSet();

            try
            {
                // Lists the same pending entries (LEECHDOMSTATE 0, SENDLEECHDOMMARK 0) for one
                // stay and storeroom as FindNotSendInfo, without order details. It adds drug
                // names, spelling and alias codes and drug class, plus a constant ORDERID of 0 on
                // every row.
                strSql = "SELECT H_INHOSLEECHDOM_RECORD.*,0  ORDERID,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME" +
                          ",T_CODEX.LEECHDOMCLASS " +
                         " FROM H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                         " WHERE H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
                         " AND INHOSID = :INHOSID AND STOREROOMID = :STOREROOMID AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0";

                paramColl = new QueryParameterCollection(2);
                paramColl.Add(":INHOSID", inHosID);
                paramColl.Add(":STOREROOMID", StoreRoomID);

                data.ExecuteDataset(strSql, paramColl, ds, "H_INHOSLEECHDOM_RECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #region  未上传信息码数据读取
        /// <summary>
        /// 未上传数据读取
        /// </summary>
        public DataSet FindLeechdomDataNotUp(string InHosID)
        {
            string sqlAll = "";
            try
            {
                DataSet ds = new DataSet();              
                QueryParameterCollection Param = new QueryParameterCollection();


               //诊疗数据
                sqlAll = "SELECT H.INHOSID,H.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.LEECHDOMNO,H.LEECHDOMSTATE,TD.TRADENAME,H.UNITPRICE,H.AMOUNT,H.MONEY,H.OPERATEDATE,H.*,T_CODEX.CURRENCYNAME " +
                        " FROM H_INHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS TD,T_CODEX " +
                        " WHERE H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND (H.UPLOADTIME = '' OR H.UPLOADTIME IS NULL) and TD.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                        " AND H.INHOSID = :INHOSID";
                Param.Add(":INHOSID", InHosID); 

                data.ExecuteDataset(sqlAll, Param, ds, "H_INHOSLEECHDOM_RECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 
        }

        /// <summary>
        /// 说明：中小型医院直报使用，根据入院时间和当前时间获取费用信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DataSet FindLeechdomDataNotUp(string InHosID,string dateTime)
        {
            string sqlAll = "";
            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection Param = new QueryParameterCollection();


                //诊疗数据
                sqlAll = "SELECT H.INHOSID,H.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.LEECHDOMNO,H.LEECHDOMSTATE,TD.TRADENAME,H.UNITPRICE,H.AMOUNT,H.MONEY,H.OPERATEDATE,H.*,T_CODEX.CURRENCYNAME " +
                        " FROM H_INHOSLEECHDOM_RECORD AS H,T_CODEX_DETAIL AS TD,T_CODEX " +
                        " WHERE H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND (H.UPLOADTIME = '' OR H.UPLOADTIME IS NULL) and TD.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                        " AND H.INHOSID = :INHOSID AND H.OPERATEDATE < :DATETIME";
                Param.Add(":INHOSID", InHosID);
                Param.Add(":DATETIME", dateTime);

                data.ExecuteDataset(sqlAll, Param, ds, "H_INHOSLEECHDOM_RECORD");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Totals the quantity of one drug in the in-hospital record table over an inclusive date
        /// range, skipping entries with LEECHDOMSTATE 1. The discharged record table is not
        /// included in the total.
        /// </summary>
        public DataSet FindSellAmount(string leechdomno, DateTime sDate,DateTime eDate)
        {
            string strsql = "";
            try
            {
                DataSet dsResult = new DataSet(); ;

                QueryParameterCollection param = new QueryParameterCollection();
                // SUM over no matching rows yields one row with a NULL amount, not an empty table,
                // so callers must handle DBNull.
                strsql = @"SELECT sum(amount) amount FROM H_INHOSLEECHDOM_RECORD where leechdomno=@leechdomno
                        and  operatedate between @sDate and @eDate and leechdomstate <>1";
                param.Add("@leechdomno", leechdomno);
                param.Add("@sDate", sDate);
                param.Add("@eDate", eDate);
                data.ExecuteDataset(strsql, param, dsResult);

                // The result holds a single aggregate row under whatever default table name
                // ExecuteDataset assigns, since no table name is passed.
                return dsResult;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #endregion
    }
}
