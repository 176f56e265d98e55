/*
 * Reads ward drug records from H_INHOSLEECHDOM_RECORD, joined to the drug catalogue tables T_CODEX
 * and T_CODEX_DETAIL, and returns them as a DataSet. Each method builds one SQL statement, binds
 * its inputs as named parameters, runs the statement through the class's data member and returns a
 * DataSet it created itself. Any failure is rethrown as LogonException carrying the original
 * exception. Six of the eight methods select unsent records (LEECHDOMSTATE 0, SENDLEECHDOMMARK 0)
 * that match an open request form's time window, pharmacy and office. Of these, three split the
 * rows by source type and toxicity, and the three FindApplyIdAllLeechdomInfo overloads add
 * optional filters. The remaining two list returned drugs for one inpatient and total money per
 * operator and drug class.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Inpatient
{
    /// <summary>
	/// 功能：药剂系统病区药品（含所有状态）
	/// </summary>
    public partial class InHosLeechdomRecordDAO : IEntityDAO
    {
        /// <summary>
        /// 功能：查询住院病人药品状态为2的病区药品记录（退药）
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns></returns>
        public DataSet QuaryReturnLeechdom(string InHosID)
        {
            string sql = string.Empty;
            QueryParameterCollection queryParams = null;

            // A new DataSet is created on every call, so callers never share a result; it is
            // returned whether or not any rows matched.
            DataSet ds = new DataSet();

            try
            {
                // Selects every record with LEECHDOMSTATE 2 for one inpatient, adding a constant
                // SENDSTATE column with the same literal on every row, the trade name, unit and
                // specs from T_CODEX_DETAIL, and the storeroom's OFFICE name. All joins are inner:
                // a record whose LEECHDOMNO has no T_CODEX_DETAIL row, whose detail has no T_CODEX
                // parent, or whose STOREROOMID has no T_OFFICE row is left out. T_CODEX supplies
                // no columns and only narrows the rows.
                sql =
                    "SELECT '未发'  SENDSTATE,"
                  + "H_INHOSLEECHDOM_RECORD.INHOSID,"
                  + "H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,"
                  + "H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,"
                  + "H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,"
                  + "H_INHOSLEECHDOM_RECORD.LEECHDOMNO,"
                  + "H_INHOSLEECHDOM_RECORD.UNITPRICE,"
                  + "H_INHOSLEECHDOM_RECORD.AMOUNT,"
                  + "H_INHOSLEECHDOM_RECORD.MONEY,"
                  + "H_INHOSLEECHDOM_RECORD.DOSAGE,"
                  + "H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,"
                  + "H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,"
                  + "H_INHOSLEECHDOM_RECORD.STOREROOMID,"
                  + "H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,"
                  + "T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,"
                  + "T_CODEX_DETAIL.UNIT,"
                  + "T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,"
                  + "T_CODEX_DETAIL.MEDICARETYPE "
                  + "FROM H_INHOSLEECHDOM_RECORD,"
                  + "T_CODEX,"
                  + "T_OFFICE,"
                  + "T_CODEX_DETAIL "
                  + "WHERE INHOSID=:INHOSID "
                  + "AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                  + "AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID "
                  + "AND LEECHDOMSTATE = 2 "
                  + "and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO";

                queryParams = new QueryParameterCollection(1);
                // The inpatient number is bound as the named parameter :INHOSID and is not spliced
                // into the SQL text.
                queryParams.Add(":INHOSID", InHosID);

                // ExecuteDataset receives ds as its target, and the same instance is returned to
                // the caller.
                data.ExecuteDataset(sql, queryParams, ds);

                return ds;
            }
            catch (Exception e)
            {
                // Every exception raised inside the try, including a database error, is rethrown
                // as LogonException with the same message and the original as the inner exception.
                // Callers that catch by type must therefore expect LogonException from these
                // queries.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询病区申领长期药嘱生成病区药品信息
        /// </summary>
        /// <param name="applyId">申领单Id</param>
        /// <returns></returns>
        public DataSet FindLongTermMedOrdApplyIdLeechdomInfo(string applyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParms = new QueryParameterCollection(1);

            try
            {
                // Returns unsent rows tied to one request form. OPERATEDATE must lie in the form's
                // half-open window [STARTTIME, ENDTIME), so a record stamped exactly at ENDTIME
                // falls outside it. The form must have SENDMARK 0, and the record's STOREROOMID
                // and BILLOFOFFICEID must equal the form's EXECPHARMACYID and OFFICEID. Only
                // LEECHSOURCETYPE exactly '长期' is kept. Rows whose TOXICITY contains any of the
                // three listed characters are excluded and are returned by
                // FindJmdApplyIdLeechdomInfo instead. The join to H_InHos_Record adds no columns;
                // it only requires the inpatient to exist there.
                sql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,"
                    + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE"
                    + " FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + " WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + " AND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + " AND CA.APPLYID = :APPLYID"
                    + " AND CA.SENDMARK = 0"
                    + " AND T.STOREROOMID = CA.EXECPHARMACYID"
                    + " AND T.BILLOFOFFICEID = CA.OFFICEID"
                    + " AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + " AND (T.LEECHSOURCETYPE = '长期') "
                    + " AND TOXICITY NOT LIKE '%精%'"
                    + " AND TOXICITY NOT LIKE '%麻%'"
                    + " AND TOXICITY NOT LIKE '%毒%'"
                    + " AND T.INHOSID = HR.INHOSID"
					;

                queryParms.Add(":APPLYID", applyId);

                data.ExecuteDataset(sql, queryParms, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询病区申领临时药嘱药品信息
        /// </summary>
        /// <param name="applyId">申领单Id</param>
        /// <returns></returns>
        public DataSet FindTempMedOrdApplyIdLeechdomInfo(string applyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParms = new QueryParameterCollection(1);

            try
            {
                // Uses the same columns and form matching as the long-term query and differs only
                // in keeping LEECHSOURCETYPE exactly '临时'. TJHUNITPRICE is the catalogue
                // RETAILPRICE, and TJHMONEY is AMOUNT times that price, computed in SQL beside the
                // stored UNITPRICE and MONEY. For example, AMOUNT 3 at RETAILPRICE 12.5 gives
                // TJHMONEY 37.5, whatever MONEY holds. ORDERID is the constant 0 on every row.
                sql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + " T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + " T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + " T.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,"
                    + " T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + " T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + " CA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE"
                    + " FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + " WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + " AND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + " AND CA.APPLYID = :APPLYID"
                    + " AND CA.SENDMARK = 0"
                    + " AND T.STOREROOMID = CA.EXECPHARMACYID"
                    + " AND T.BILLOFOFFICEID = CA.OFFICEID"
                    + " AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + " AND TOXICITY NOT LIKE '%精%'"
                    + " AND TOXICITY NOT LIKE '%麻%'"
                    + " AND TOXICITY NOT LIKE '%毒%'"
                    + " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + " AND (T.LEECHSOURCETYPE = '临时') "
                    + " AND T.INHOSID = HR.INHOSID"
					;

                queryParms.Add(":APPLYID", applyId);

                data.ExecuteDataset(sql, queryParms, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询病区申领麻醉药品药需生成病区药品信息
        /// </summary>
        /// <param name="applyId">申领单Id</param>
        /// <returns></returns>
        public DataSet FindJmdApplyIdLeechdomInfo(string applyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParms = new QueryParameterCollection(1);

            try
            {
                // Keeps rows of either source type whose TOXICITY contains at least one of the
                // three characters, the complement of the filter used by the long-term and
                // temporary finders for the same form. A row with NULL TOXICITY satisfies neither
                // LIKE nor NOT LIKE in SQL, so none of the three finders returns it. The
                // parentheses around the OR group matter: without them, AND binds tighter than OR,
                // and a toxicity match alone would admit rows from any form, state or pharmacy.
                sql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,"
                    + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE"
                    + " FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + " WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + " AND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + " AND CA.APPLYID = :APPLYID"
                    + " AND CA.SENDMARK = 0"
                    + " AND T.STOREROOMID = CA.EXECPHARMACYID"
                    + " AND T.BILLOFOFFICEID = CA.OFFICEID"
                    + " AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + " AND (TOXICITY LIKE '%精%'"
                    + " OR TOXICITY LIKE '%麻%'"
                    + " OR TOXICITY LIKE '%毒%'"
                    + ")"
                    + " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + " AND (T.LEECHSOURCETYPE = '长期' OR T.LEECHSOURCETYPE = '临时') "
                    + " AND T.INHOSID = HR.INHOSID"
					;

                queryParms.Add(":APPLYID", applyId);

                data.ExecuteDataset(sql, queryParms, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Returns every unsent row for the form, with no source-type or toxicity split, using two
        /// UNION ALL branches. The first branch takes records with no OCCUROFFICEID and matches
        /// BILLOFOFFICEID to the form's OFFICEID. The second takes records whose OCCUROFFICEID
        /// equals the form's OFFICEID, whatever their billing office. So a record billed by office
        /// A but with OCCUROFFICEID B appears on B's form, not A's. Both branches must list the
        /// same columns in the same order for the union to be valid.
        /// </summary>
        public DataSet FindApplyIdAllLeechdomInfo(string applyId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParms = new QueryParameterCollection(1);

            try
            {
                // This adds FREQ, DOSE, DOSEUNIT, LEECHDOMCLASS and ANTIBACTERIALLEVEL to the
                // columns of the narrower finders. ORDER BY applies to the combined union, sorting
                // by LEECHDOMCLASS and then LEECHDOMNAME, so rows from the two branches are
                // interleaved rather than grouped by branch.
                sql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT,"
                    + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,ANTIBACTERIALLEVEL "
                    + " FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + " WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + " AND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + " AND CA.APPLYID = :APPLYID"
                    + " AND CA.SENDMARK = 0"
                    + " AND T.STOREROOMID = CA.EXECPHARMACYID"
                    + " AND T.BILLOFOFFICEID = CA.OFFICEID"
                    + " AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + " AND T.INHOSID = HR.INHOSID"
                    + " AND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)"
                    + " UNION ALL"
                    + " SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT,"
                    + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,ANTIBACTERIALLEVEL "
                    + " FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + " WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + " AND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + " AND CA.APPLYID = :APPLYID"
                    + " AND CA.SENDMARK = 0"
                    + " AND T.STOREROOMID = CA.EXECPHARMACYID"
                    + " AND T.OCCUROFFICEID = CA.OFFICEID"
                    + " AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + " AND T.INHOSID = HR.INHOSID"
                    + " ORDER BY LEECHDOMCLASS,LEECHDOMNAME"
					;

                // The :APPLYID placeholder occurs once in each branch, and this single named value
                // serves both occurrences.
                queryParms.Add(":APPLYID", applyId);

                data.ExecuteDataset(sql, queryParms, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询病区申领各药药品信息
        /// </summary>
        /// <param name="applyId">申领单Id</param>
        /// <param name="leechdomConfig">药品来源配置</param>
        /// <returns></returns>
        public DataSet FindApplyIdAllLeechdomInfo(string applyId, string leechdomConfig)
        {
            string checkConfig = "";
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParms = new QueryParameterCollection(1);

            try
            {
                // A leechdomConfig of "0" limits both branches to source types beginning with '长期'
                // or '临时'. "1", any other string and null all leave checkConfig empty, so every
                // source type is returned. String == compares values, so a null argument simply
                // fails both tests. Unlike the exact match in
                // FindLongTermMedOrdApplyIdLeechdomInfo, these LIKE patterns also accept longer
                // values that start with either literal.
                if ("0" == leechdomConfig)
                {
                    // 长期临时
                    checkConfig = " AND (T.LEECHSOURCETYPE LIKE '长期%' OR T.LEECHSOURCETYPE LIKE '临时%')";
                }
                else if ("1" == leechdomConfig)
                {
                    // 全选
                    checkConfig = "";
                }

                // checkConfig is spliced into both branches at different positions, and its
                // leading space keeps it apart from the preceding token. It holds only one of two
                // fixed texts and never the caller's string, so the statement takes only two
                // shapes. Compared with the one-argument overload, PRODUCTAREA is added to the
                // columns of both branches.
                sql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT,"
                    + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.PRODUCTAREA,ANTIBACTERIALLEVEL "
                    + "\tFROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + "\tWHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + "\tAND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + "\tAND CA.APPLYID = :APPLYID"
                    + "\tAND CA.SENDMARK = 0"
                    + "\tAND T.STOREROOMID = CA.EXECPHARMACYID"
                    + "\tAND T.BILLOFOFFICEID = CA.OFFICEID"
                    + "\tAND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + "\tAND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + "\tAND T.INHOSID = HR.INHOSID"
                    + checkConfig
                    + "\tAND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)"
                    + "\tUNION ALL"
                    + "\tSELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT,"
                    + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.PRODUCTAREA,ANTIBACTERIALLEVEL "
                    + "\tFROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + "\tWHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + "\tAND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + "\tAND CA.APPLYID = :APPLYID"
                    + "\tAND CA.SENDMARK = 0"
                    + "\tAND T.STOREROOMID = CA.EXECPHARMACYID"
                    + "\tAND T.OCCUROFFICEID = CA.OFFICEID"
                    + "\tAND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + "\tAND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + checkConfig
                    + "\tAND T.INHOSID = HR.INHOSID"
                    + "\tORDER BY LEECHDOMCLASS,LEECHDOMNAME"
					;

                queryParms.Add(":APPLYID", applyId);

                data.ExecuteDataset(sql, queryParms, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询病区申领各药药品信息
        /// </summary>
        /// <param name="applyId">申领单Id</param>
        /// <param name="leechdomConfig">药品来源配置</param>
        /// <param name="leaveHosLeechdom">出院带药筛选</param>
        /// <returns></returns>
        public DataSet FindApplyIdAllLeechdomInfo(string applyId, string leechdomConfig, int leaveHosLeechdom)
        {
            string leechdomType = "";
            string checkConfig = "";
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParms = new QueryParameterCollection(1);

            try
            {
                // A leaveHosLeechdom of 0 keeps only rows with LEAVEHOSLEECHDOM 0, and 1 keeps
                // only rows with 1. A value of 2, or any other number, adds no filter, so passing
                // 5 behaves like 2 and returns both kinds.
                if (0 == leaveHosLeechdom)
                {
                    leechdomType = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {
                    leechdomType = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    // 任意
                    leechdomType = "";
                }

                // This maps leechdomConfig the same way as the two-argument overload. The two
                // choices are independent, giving six statement shapes: two source filters times
                // three discharge filters.
                if ("0" == leechdomConfig)
                {
                    // 长期临时
                    checkConfig = " AND (T.LEECHSOURCETYPE LIKE '长期%' OR T.LEECHSOURCETYPE LIKE '临时%')";
                }
                else if ("1" == leechdomConfig)
                {
                    // 全选
                    checkConfig = "";
                }

                // Both fragments are appended to both branches, so they hold for the whole union.
                // With leechdomConfig "0" and leaveHosLeechdom 1, each branch gains the LIKE pair
                // followed by " AND LEAVEHOSLEECHDOM = 1". OUTPATIENTUNIT, INHOSPITALUNIT,
                // CHANGERATIO and PACK are added to the columns of the two-argument overload, in
                // the same position in both branches.
                sql = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT,"
                    + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.PRODUCTAREA,"
                    + " T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,CHANGERATIO,PACK,ANTIBACTERIALLEVEL "
                    + "\tFROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + "\tWHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + "\tAND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + "\tAND CA.APPLYID = :APPLYID"
                    + "\tAND CA.SENDMARK = 0"
                    + "\tAND T.STOREROOMID = CA.EXECPHARMACYID"
                    + "\tAND T.BILLOFOFFICEID = CA.OFFICEID"
                    + "\tAND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + "\tAND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + "\tAND T.INHOSID = HR.INHOSID"
                    + checkConfig
                    + leechdomType
                    + "\tAND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)"
                    + "\tUNION ALL"
                    + "\tSELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                    + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                    + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                    + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT,"
                    + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                    + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                    + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY,"
                    + " T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.OUTPATIENTUNIT,"
                    + " T_CODEX_DETAIL.INHOSPITALUNIT,CHANGERATIO,PACK,ANTIBACTERIALLEVEL "
                    + "\tFROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                    + "\tWHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                    + "\tAND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME"
                    + "\tAND CA.APPLYID = :APPLYID"
                    + "\tAND CA.SENDMARK = 0"
                    + "\tAND T.STOREROOMID = CA.EXECPHARMACYID"
                    + "\tAND T.OCCUROFFICEID = CA.OFFICEID"
                    + "\tAND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                    + "\tAND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                    + checkConfig
                    + leechdomType
                    + "\tAND T.INHOSID = HR.INHOSID"
                    + "\tORDER BY LEECHDOMCLASS,LEECHDOMNAME"
					;

                // Only :APPLYID is bound; both filter fragments are fixed text chosen by the
                // branches above.
                queryParms.Add(":APPLYID", applyId);

                data.ExecuteDataset(sql, queryParms, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据药房Id,开始时间及结束时间按操作员及药品类别统计住院与出院带药金额合计
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="startTime">统计药品开始时间</param>
        /// <param name="endTime">统计药品结束时间</param>
        /// <returns></returns>
        public DataSet FindInHosAndOutHosRecipeAmount(string pharmacyId, string startTime, string endTime)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParams = new QueryParameterCollection();

            try
            {
                // Totals drug money per operator and drug class for one pharmacy over the
                // half-open window [startTime, endTime). The inner query reads rows with
                // LEECHDOMSTATE 0 from both H_INHOSLEECHDOM_RECORD and H_LEAVEHOSLEECHDOM_RECORD.
                // It sums MONEY per inpatient, DETAILACCOUNTID, operator and class, and UNION ALL
                // stacks the two sets. The outer query sums those subtotals as MONEY and counts
                // them as AMOUNT. Its inner join to T_OPERATOR supplies OPERATORNAME, drops
                // operators missing from T_OPERATOR, and sorts by that name.
                sql = "SELECT  T.OPERATORID,TP.OPERATORNAME,LEECHDOMCLASS,SUM(JE)  MONEY ,COUNT(DETAILACCOUNTID)  AMOUNT FROM (SELECT H.OPERATORID,TC.LEECHDOMCLASS,SUM(H.MONEY)  JE,H.INHOSID,H.DETAILACCOUNTID FROM H_INHOSLEECHDOM_RECORD  H,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = :PHARMACYID AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHDOMSTATE = 0 GROUP BY  H.INHOSID,H.DETAILACCOUNTID,H.OPERATORID,TC.LEECHDOMCLASS\t UNION ALL SELECT H.OPERATORID,TC.LEECHDOMCLASS,SUM(H.MONEY)  JE,H.INHOSID,H.DETAILACCOUNTID FROM H_LEAVEHOSLEECHDOM_RECORD  H,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = :PHARMACYID AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHDOMSTATE = 0 GROUP BY  H.INHOSID,H.DETAILACCOUNTID,H.OPERATORID,TC.LEECHDOMCLASS )T,T_OPERATOR  TP WHERE T.OPERATORID = TP.OPERATORID GROUP BY T.OPERATORID,T.LEECHDOMCLASS,TP.OPERATORNAME ORDER BY TP.OPERATORNAME"
					;

                // For example, take one operator in class X with an in-hospital account holding
                // lines of 10 and 5 and a discharge account holding one line of 7. The inner query
                // yields rows of 15 and 7, so MONEY is 22 and AMOUNT is 2. AMOUNT therefore counts
                // grouped accounts, not drug lines. Each placeholder occurs in both halves of the
                // union, and one named value covers both occurrences.
                queryParams.Add(":PHARMACYID", pharmacyId);
                queryParams.Add(":STARTTIME", startTime);
                queryParams.Add(":ENDTIME", endTime);

                data.ExecuteDataset(sql, queryParams, ds);

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
