/*
 * Four queries read inpatient drug-charge rows (H_INHOSLEECHDOM_RECORD) that belong to one
 * dispensing application in C_APPLYDRAWLEECHDOM and are not yet dispensed, together with
 * drug-catalog details and the patient record. Each method turns its integer and string arguments
 * into fixed SQL fragments, appends them to a shared WHERE clause, binds only the application id,
 * and fills a new DataSet through the class's data member. The FindKfOrNotKfLeechdomInfo overloads
 * split rows by EXECTYPE, and the FindLongTermOrTempMedOrdLeechdomInfo overloads split them by the
 * LEECHSOURCETYPE prefix. The five-argument overloads also filter on LEAVEHOSLEECHDOM and return
 * extra unit columns. Any failure reaches the caller as a LogonException.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Inpatient
{
	public partial class InHosLeechdomRecordDAO : Sylatro.Framework.IEntityDAO
	{		
        /// <summary>
        /// 查询可发药药品信息()
        /// </summary>
        /// <param name="applyId">申请单号()</param>
        /// <param name="state">过账状态()</param>
        /// <param name="leechdomConfig">药品类型()</param>
        public DataSet FindKfOrNotKfLeechdomInfo(string applyId, int state, string execType, string leechdomConfig)
        {
            // The query joins the patient record on both INHOSID and CURRENTINHOSMARK, and the
            // time window includes STARTTIME and excludes ENDTIME, so a row stamped exactly at
            // STARTTIME is returned.
            string strSql = string.Empty;

            // Every fragment begins with a space and AND, so it can be joined straight after the
            // :APPLYID clause. A state other than 0, 1 or 2 leaves strState empty, and then no
            // office filter is applied.
            string strState = "";             //单据：过帐状态 
            string strExecType = "";          //单据：药品装置
            // A leechdomConfig other than "0" leaves this empty, so "1", null and any other value
            // give the same result.
            string strLeechdomConfig = "";    //药品类型：处方否

            DataSet ds = new DataSet();       //返回DataSet
            // Caller text reaches the SQL only through the :APPLYID binding. Every other condition
            // is picked from the constant strings below.
            Sylatro.Data.QueryParameterCollection paramList = new Sylatro.Data.QueryParameterCollection();            //参数列表

            try
            {
                //设置过账状态：0:全部，1:记账未执行 2:记账且执行
                if (0 == state)
                {
                    // State 0 keeps charges billed by the application's office, whether or not an
                    // executing office has been recorded.
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID";
                }
                else if (1 == state)
                {
                    // State 1 adds the rule that no executing office is set. Both an empty string
                    // and NULL count as not set, so both forms must be tested.
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID AND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)";
                }
                else if (2 == state)
                {
                    // State 2 matches on the executing office instead of the billing office. A row
                    // billed elsewhere but executed by CA.OFFICEID is included, and one billed
                    // here but executed elsewhere is not.
                    strState = " AND T.OCCUROFFICEID = CA.OFFICEID";
                }

                //设置药品执行：口服/非口服
                if ("口服" == execType)
                {
                    // C# string == compares values, so only an exact '口服' takes this branch. A
                    // null or differently spelled execType falls to the else branch.
                    strExecType = " AND T.EXECTYPE = '口服'";
                }
                else
                {
                    // The IS NULL test is needed because != on a NULL EXECTYPE is unknown in SQL.
                    // Without it, rows with no EXECTYPE would match neither branch.
                    strExecType = " AND (T.EXECTYPE != '口服' OR T.EXECTYPE IS NULL)";
                }

                //设置药品类型 0:处方药 1:非处方药
                if ("0" == leechdomConfig)
                {
                    // "0" drops rows whose LEECHSOURCETYPE starts with '划价'. Because NOT LIKE on
                    // NULL is unknown, rows with a NULL LEECHSOURCETYPE are dropped too.
                    strLeechdomConfig = " AND T.LEECHSOURCETYPE NOT LIKE '划价%'";
                }
                else if ("1" == leechdomConfig)
                {
                    // An explicit empty fragment: "1" returns priced and unpriced rows alike.
                    strLeechdomConfig = "";
                }

                //查询sql
                strSql = 
                "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,TD.RETAILPRICE  TJHUNITPRICE," +
                "T.AMOUNT,T.MONEY,(T.AMOUNT*TD.RETAILPRICE)  TJHMONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID," +
                "T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.MEDICARETYPE,T.FREQ,T.DOSE,T.DOSEUNIT," +
                "TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME,TD.SPECS,TD.PACK,TD.UNIT,TC.LEECHDOMALIAS,0  ORDERID,T_OFFICE.OFFICE," +
                "CA.APPLYID,CA.LEECHDOMTYPE,TC.LEECHDOMCLASS,T.LEECHSOURCETYPE,H.DIAGNOSEID,T.SERIALNO," +
                "T.EXECTYPE,TC.DOSAGETYPE,TD.PRODUCTAREA,ANTIBACTERIALLEVEL  " +
                "FROM H_INHOSLEECHDOM_RECORD T,C_APPLYDRAWLEECHDOM  CA,T_OFFICE,H_INHOS_RECORD  H," +
                "T_CODEX  TC,T_CODEX_DETAIL  TD " +
                "WHERE T.LEECHDOMSTATE = 0 " +
                "AND T.SENDLEECHDOMMARK = 0 " +
                "AND CA.SENDMARK = 0 " +
                "AND T.LEECHDOMNO = TD.LEECHDOMDETAILNO " +
                "AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                "AND T.OPERATEDATE >= CA.STARTTIME " +
                "AND T.OPERATEDATE < CA.ENDTIME " +
                "AND T.STOREROOMID = CA.EXECPHARMACYID " +
                "AND T.STOREROOMID = T_OFFICE.OFFICEID " +
                "AND T.INHOSID = H.INHOSID  " +
                "AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK " +
                "AND TOXICITY NOT LIKE '%精%' " +
                "AND  TOXICITY NOT LIKE '%麻%' " +
                "AND TOXICITY NOT LIKE '%毒%' " +
                "AND CA.APPLYID = :APPLYID " + strState + strExecType + strLeechdomConfig +
                " ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME";

                // The parameter name includes the colon, matching the :APPLYID placeholder in the
                // query text.
                paramList.Add(":APPLYID", applyId);
                // ExecuteDataset fills the DataSet created above in place, and that same object is
                // returned. If nothing matches, it may hold no rows.
                data.ExecuteDataset(strSql, paramList, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Every exception, including a database error, is rethrown as LogonException
                // carrying the original message and inner exception. Callers must catch that type,
                // not the provider's.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询可发药药品信息((新加离院发药模块标记))
        /// </summary>
        /// <param name="applyId">申请单号()</param>
        /// <param name="state">过账状态()</param>
        /// <param name="leechdomConfig">药品类型()</param>
        /// <param name="leaveHosLeechdom">离院发药模块标记()</param>
        public DataSet FindKfOrNotKfLeechdomInfo(string applyId, int state, string execType, string leechdomConfig, int leaveHosLeechdom)
        {
            string strSql = string.Empty;

            string strState = "";             //单据：过帐状态 
            string strExecType = "";          //单据：药品装置
            string strLeechdomConfig = "";    //药品类型：处方否
            // Only this overload uses this fragment. It is appended last, after the LEECHDOMCONFIG
            // fragment.
            string strleaveHosLeechdom = "";  //老发药/离院发药标记

            DataSet ds = new DataSet();       //返回DataSet
            Sylatro.Data.QueryParameterCollection paramList = new Sylatro.Data.QueryParameterCollection();            //参数列表

            try
            {
                //设置老发药/离院发药标记    0:老发药模块标记 1:离院发药模块标记 2:按单位
                if (0 == leaveHosLeechdom)
                {
                    // Flag 0 keeps only rows whose LEAVEHOSLEECHDOM is 0. The column is
                    // unqualified here, unlike the other filters.
                    strleaveHosLeechdom = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {
                    // Flag 1 keeps only rows marked 1, so the two flags never overlap.
                    strleaveHosLeechdom = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    // Flag 2 applies no LEAVEHOSLEECHDOM filter, so rows of both kinds come back.
                    // Any other value has the same effect, because the fragment stays empty.
                    strleaveHosLeechdom = "";
                }

                //设置过账状态：0:全部，1:记账未执行 2:记账且执行
                if (0 == state)
                {
                    // The posting-state, EXECTYPE and LEECHDOMCONFIG branches below behave exactly
                    // as in the four-argument overload. A change to one should be mirrored in the
                    // other.
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID";
                }
                else if (1 == state)
                {
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID AND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)";
                }
                else if (2 == state)
                {
                    strState = " AND T.OCCUROFFICEID = CA.OFFICEID";
                }

                //设置药品执行：口服/非口服
                if ("口服" == execType)
                {
                    strExecType = " AND T.EXECTYPE = '口服'";
                }
                else
                {
                    strExecType = " AND (T.EXECTYPE != '口服' OR T.EXECTYPE IS NULL)";
                }

                //设置药品类型 0:处方药 1:非处方药
                if ("0" == leechdomConfig)
                {
                    strLeechdomConfig = " AND T.LEECHSOURCETYPE NOT LIKE '划价%'";
                }
                else if ("1" == leechdomConfig)
                {
                    strLeechdomConfig = "";
                }

                //查询sql
                strSql =
                "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,TD.RETAILPRICE  TJHUNITPRICE," +
                "T.AMOUNT,T.MONEY,(T.AMOUNT*TD.RETAILPRICE)  TJHMONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID," +
                "T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.MEDICARETYPE,T.FREQ,T.DOSE,T.DOSEUNIT," +
                "TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME,TD.SPECS,TD.PACK,TD.UNIT,TC.LEECHDOMALIAS,0  ORDERID,T_OFFICE.OFFICE," +
                "CA.APPLYID,CA.LEECHDOMTYPE,TC.LEECHDOMCLASS,T.LEECHSOURCETYPE,H.DIAGNOSEID,T.SERIALNO,T.EXECTYPE," +
                "TC.DOSAGETYPE,TD.PRODUCTAREA,TD.OUTPATIENTUNIT,TD.INHOSPITALUNIT,TD.CHANGERATIO,TD.PACK,ANTIBACTERIALLEVEL  " +
                "FROM H_INHOSLEECHDOM_RECORD T,C_APPLYDRAWLEECHDOM  CA,T_OFFICE,H_INHOS_RECORD  H," +
                "T_CODEX  TC,T_CODEX_DETAIL  TD " +
                "WHERE T.LEECHDOMSTATE = 0 " +
                "AND T.SENDLEECHDOMMARK = 0 " +
                "AND CA.SENDMARK = 0 " +
                "AND T.LEECHDOMNO = TD.LEECHDOMDETAILNO " +
                "AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                "AND T.OPERATEDATE >= CA.STARTTIME " +
                "AND T.OPERATEDATE < CA.ENDTIME " +
                "AND T.STOREROOMID = CA.EXECPHARMACYID " +
                "AND T.STOREROOMID = T_OFFICE.OFFICEID " +
                "AND T.INHOSID = H.INHOSID  " +
                "AND T.CURRENTINHOSMARK = H.CURRENTINHOSMARK " +
                "AND TOXICITY NOT LIKE '%精%' " +
                "AND  TOXICITY NOT LIKE '%麻%' " +
                "AND TOXICITY NOT LIKE '%毒%' " +
                "AND CA.APPLYID = :APPLYID " + strState + strExecType + strLeechdomConfig + strleaveHosLeechdom +
                " ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME";

                // Only :APPLYID is bound. The LEAVEHOSLEECHDOM value is written into the SQL as
                // one of two literals.
                paramList.Add(":APPLYID", applyId);
                data.ExecuteDataset(strSql, paramList, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Wrapped the same way as the four-argument overload, so callers see
                // LogonException from both.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出可发药的临时长期医嘱药品信息
        /// </summary>
        /// <param name="applyId">申请单号</param>
        /// <param name="state">过账状态()</param>
        /// <param name="leechSourceType">药品执行方式</param>
        /// <param name="leechdomConfig">药品类型()</param>
        /// <returns>包含需要查询的药品信息的DataSet</returns>
        public DataSet FindLongTermOrTempMedOrdLeechdomInfo(string applyId, int state, string leechSourceType, string leechdomConfig)
        {
            // A single fragment combines two arguments. leechSourceType is checked first, and
            // leechdomConfig is used only when leechSourceType is not '长期'.
            string strLeechSourceType = "";      //单据：药品执行方式
            // The fixed SQL ends at "T.INHOSID = HR.INHOSID" with no trailing space. Each
            // fragment's leading space keeps the next AND, or the ORDER BY, from running into it.
            string strState = "";                //单据：过帐状态 

            string strSql = string.Empty;
            // ds stays null until the try block starts. Any exception is wrapped, so a null
            // DataSet is never returned.
            DataSet ds = null;
            Sylatro.Data.QueryParameterCollection paramList = new Sylatro.Data.QueryParameterCollection();            //参数列表

            try
            {
                // Like the FindKfOrNotKfLeechdomInfo overloads, this query includes rows stamped
                // exactly at STARTTIME (>=). It joins the patient record on INHOSID only and adds
                // no T_OFFICE join, so OFFICE and DIAGNOSEID are not in the result.
                ds = new DataSet();

                //设置过账状态：0:全部 1:记账未执行 2:记账且执行
                if (0 == state)
                {
                    // Same posting-state mapping as FindKfOrNotKfLeechdomInfo. A state outside 0
                    // to 2 adds no office filter.
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID";
                }
                else if (1 == state)
                {
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID AND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)";
                }
                else if (2 == state)
                {
                    strState = " AND T.OCCUROFFICEID = CA.OFFICEID";
                }

                //设置药品执行方式：长期/临时
                if ("长期" == leechSourceType)
                {
                    // With '长期', only rows whose LEECHSOURCETYPE starts with '长期' are kept, and
                    // leechdomConfig is ignored.
                    strLeechSourceType = " AND T.LEECHSOURCETYPE LIKE '长期%'";
                }
                else
                {
                    //设置药品类型 0:处方药 1:非处方药
                    if ("0" == leechdomConfig)
                    {
                        // Example: leechSourceType "临时" with leechdomConfig "0" keeps a row with
                        // source '临时X' and drops both '长期X' and '划价X'.
                        strLeechSourceType = " AND T.LEECHSOURCETYPE LIKE '临时%'";
                    }
                    else if ("1" == leechdomConfig)
                    {
                        // With "1", only the '长期' prefix is excluded, so for the case above '划价X'
                        // is kept too. Any other leechdomConfig leaves the fragment empty, and
                        // every source type is returned.
                        strLeechSourceType = " AND T.LEECHSOURCETYPE NOT LIKE '长期%'";
                    }
                }

                //查询sql
                strSql = "" +
                "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE," +
                "	T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID," +
                "	T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK," +
                "	T.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT," +
                "	T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS," +
                "	T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT," +
                "	CA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY, " +
                "T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.ANTIBACTERIALLEVEL  " +
                "FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR " +
                "WHERE T.LEECHDOMSTATE = 0 " +
                "AND T.SENDLEECHDOMMARK = 0 " +
                "AND T.OPERATEDATE >= CA.STARTTIME " +
                "AND T.OPERATEDATE < CA.ENDTIME " +
                "AND CA.APPLYID = :APPLYID  " +
                "AND CA.SENDMARK = 0 " +
                "AND T.STOREROOMID = CA.EXECPHARMACYID " +
                "AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                "AND TOXICITY NOT LIKE '%精%' " +
                "AND TOXICITY NOT LIKE '%麻%' " +
                "AND TOXICITY NOT LIKE '%毒%' " +
                "AND T.INHOSID = HR.INHOSID" + strState + strLeechSourceType +
                " ORDER BY T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME";

                //添加查询参数
                paramList.Add(":APPLYID", applyId);
                // Returns the filled DataSet sorted by drug class, then trade name, as the query's
                // ORDER BY sets.
                data.ExecuteDataset(strSql, paramList, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Any failure, including one while building the query, is rethrown as
                // LogonException with the original kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出可发药的临时长期医嘱药品信息((新加离院发药模块标志))
        /// </summary>
        /// <param name="applyId">申请单号</param>
        /// <param name="state">过账状态()</param>
        /// <param name="leechSourceType">药品执行方式</param>
        /// <param name="leechdomConfig">药品类型()</param>
        /// <param name="leaveHosLeechdom">离院发药模块标记()</param>
        /// <returns>包含需要查询的药品信息的DataSet</returns>
        public DataSet FindLongTermOrTempMedOrdLeechdomInfo(string applyId, int state, string leechSourceType, string leechdomConfig, int leaveHosLeechdom)
        {
            string strLeechSourceType = "";      //单据：药品执行方式
            string strState = "";                //单据：过帐状态 
            // This extends the four-argument FindLongTermOrTempMedOrdLeechdomInfo. The SELECT also
            // returns OUTPATIENTUNIT, INHOSPITALUNIT, CHANGERATIO and PACK, and the
            // LEAVEHOSLEECHDOM fragment is appended last.
            string strleaveHosLeechdom = "";     //老发药/离院发药标记

            string strSql = string.Empty;
            DataSet ds = null;
            Sylatro.Data.QueryParameterCollection paramList = new Sylatro.Data.QueryParameterCollection();            //参数列表

            try
            {
                // Created inside try, as in the four-argument overload. The object is returned
                // only after ExecuteDataset succeeds.
                ds = new DataSet();

                //设置老发药/离院发药标记    0:老发药模块标记 1:离院发药模块标记 2:按单位
                if (0 == leaveHosLeechdom)
                {
                    // Same LEAVEHOSLEECHDOM mapping as the five-argument
                    // FindKfOrNotKfLeechdomInfo: 0 and 1 select that flag value.
                    strleaveHosLeechdom = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {
                    strleaveHosLeechdom = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    // Flag 2, or any unlisted value, leaves LEAVEHOSLEECHDOM unfiltered.
                    strleaveHosLeechdom = "";
                }

                //设置过账状态：0:全部 1:记账未执行 2:记账且执行
                if (0 == state)
                {
                    // The posting-state branches repeat those above without change. An empty
                    // string and NULL OCCUROFFICEID both count as not executed.
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID";
                }
                else if (1 == state)
                {
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID AND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)";
                }
                else if (2 == state)
                {
                    strState = " AND T.OCCUROFFICEID = CA.OFFICEID";
                }

                //设置药品执行方式：长期/临时
                if ("长期" == leechSourceType)
                {
                    // The source-type rules match the four-argument overload: '长期' wins and
                    // leechdomConfig is ignored.
                    strLeechSourceType = " AND T.LEECHSOURCETYPE LIKE '长期%'";
                }
                else
                {
                    //设置药品类型 0:处方药 1:非处方药
                    if ("0" == leechdomConfig)
                    {
                        // Not '长期' with "0" means a '临时' prefix only. With "1" it means anything
                        // that does not start with '长期'.
                        strLeechSourceType = " AND T.LEECHSOURCETYPE LIKE '临时%'";
                    }
                    else if ("1" == leechdomConfig)
                    {
                        strLeechSourceType = " AND T.LEECHSOURCETYPE NOT LIKE '长期%'";
                    }
                }

                //查询sql
                strSql = "" +
                "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE," +
                "	T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID," +
                "	T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK," +
                "	T.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT," +
                "	T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS," +
                "	T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT," +
                "	CA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY, " +
                "T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.PRODUCTAREA, " +
                "T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,CHANGERATIO,PACK,T_CODEX_DETAIL.ANTIBACTERIALLEVEL " +
                "FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR " +
                "WHERE T.LEECHDOMSTATE = 0 " +
                "AND T.SENDLEECHDOMMARK = 0 " +
                "AND T.OPERATEDATE >= CA.STARTTIME " +
                "AND T.OPERATEDATE < CA.ENDTIME " +
                "AND CA.APPLYID = :APPLYID  " +
                "AND CA.SENDMARK = 0 " +
                "AND T.STOREROOMID = CA.EXECPHARMACYID " +
                "AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                "AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                "AND TOXICITY NOT LIKE '%精%' " +
                "AND TOXICITY NOT LIKE '%麻%' " +
                "AND TOXICITY NOT LIKE '%毒%' " +
                "AND T.INHOSID = HR.INHOSID" + strState + strLeechSourceType + strleaveHosLeechdom +
                " ORDER BY T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME";

                //添加查询参数
                paramList.Add(":APPLYID", applyId);
                // The SQL ends with strState, strLeechSourceType and strleaveHosLeechdom, in that
                // order, then the ORDER BY on drug class and trade name.
                data.ExecuteDataset(strSql, paramList, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Wrapped as LogonException like the other three queries, so callers handle one
                // exception type for all of them.
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
