/*
 * Reads inpatient drug records from H_INHOSLEECHDOM_RECORD, usually joined to the drug catalogue
 * tables, and also reads the matching send records and marks records as sent. Each query method
 * follows the same path. It writes fixed SQL text, appends WHERE fragments picked by integer
 * flags, binds named values into a QueryParameterCollection, and fills a new dataset through the
 * shared data member. Query failures are rethrown as LogonException. The pending-drug queries all
 * require LEECHDOMSTATE = 0 and SENDLEECHDOMMARK = 0. updateLeechdomState moves rows from state 1
 * to 2 and works only on rows that have pending changes in a dataset.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;

using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// InHosLeechdomRecordDAO 的摘要说明。
    /// </summary>
    public partial class InHosLeechdomRecordDAO : IEntityDAO
    {
        #region 统一公用模块,便于维护

        /// <summary>
        /// 获取已经出库的药剂数据--只用于数字抽屉、机构
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="PharmacyId">药房代码</param>
        /// <param name="officeName">机构名称</param>
        /// <returns>药剂信息</returns>
        public DataSet GetLeechdomData(string inHosID, string PharmacyId, string officeName)
        {
            // Returns one patient's pending drug rows for one storeroom (state 0, not sent). The
            // billing office is matched by its T_OFFICE.OFFICE value through a join on OFFICEID,
            // so a name is passed, not an ID.
            try
            {
                #region SQL语句
                string strSQL = string.Empty; //SQL语句

                InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();
                // The capacity of 3 matches the three bind values added below.
                QueryParameterCollection searchParam = new QueryParameterCollection(3);

                // The inline subquery aliased T_CODEX joins catalogue master rows to detail rows
                // and renames LEECHDOMDETAILNO to LEECHDOMNO and TRADENAME to LEECHDOMNAME. The
                // outer T.LEECHDOMNO = T_CODEX.LEECHDOMNO therefore matches the record against
                // detail-level numbers. The constant "0 ORDERID" gives each row an ORDERID column
                // holding 0.
                strSQL = @"SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,T.AMOUNT,0 ORDERID,
                                                   T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,T.OPERATEDATE,T.OPERATORID,
                                                   T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T_CODEX.CURRENCYNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS,T_CODEX.LEECHDOMNAME,T.SERIALNO,
                                                   ANTIBACTERIALLEVEL
                                                   FROM H_INHOSLEECHDOM_RECORD T,T_OFFICE,( select CURRENCYNAME, LEECHDOMCHEMNAME, 
                                                   STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , 
                                                   EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
                                                   FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
                                                   LEECHDOMDETAILNO LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                                                   CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, 
                                                   OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, 
                                                   RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, batchcalculate,
                                                   TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO,T_CODEX_DETAIL.ANTIBACTERIALLEVEL
                                                   FROM T_CODEX ,T_CODEX_DETAIL 
                                                   where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) T_CODEX WHERE 
                                                   T.LEECHDOMNO = T_CODEX.LEECHDOMNO AND T.INHOSID=:INHOSID AND T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0 
                                                   AND T.STOREROOMID = :STOREROOMID AND T.BILLOFOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = :OFFICENAME";

                #endregion

                #region 设置参数
                // Each name must match a placeholder in strSQL, colon included.
                searchParam.Add(":INHOSID", inHosID);
                searchParam.Add(":STOREROOMID", PharmacyId);
                searchParam.Add(":OFFICENAME", officeName);
                #endregion

                // Rows go into the typed InHosLeechdomRecordData under the table name
                // H_INHOSLEECHDOM_RECORD. That table is the one callers read.
                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");
                return entityData;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, and its message is
                // copied.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 外带药公共模块
        /// </summary>
        /// <param name="inHosId">病人住院号</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="state">状态标示</param>
        /// <returns></returns>
        public DataSet GetLeechdomData(string inHosId, string officeId, string pharmacyId, int state)
        {
            // Matches the office by ID. The state argument chooses whether the billing office or
            // the occurring office is compared.
            try
            {
                #region SQL语句
                string strSQL = string.Empty;  //SQL语句

                InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();
                QueryParameterCollection searchParam = new QueryParameterCollection(3);

                // Joins the detail table directly on T.LEECHDOMNO =
                // T_CODEX_DETAIL.LEECHDOMDETAILNO and reaches the master through LEECHDOMNO.
                // TJHUNITPRICE is the current catalogue retail price. TJHMONEY is AMOUNT times
                // that price: amount 3 at retail 2.5 gives 7.5, next to the stored UNITPRICE and
                // MONEY columns.
                strSQL = @"SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE, 
                                        T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID, 
                                        T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK, 
                                        T.MEDICARETYPE,T.LEECHSOURCETYPE,T.EXECTYPE,0 ORDERID,
                                        T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX.LEECHDOMALIAS,
                                        T_CODEX.LEECHDOMCLASS,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,
                                        T_CODEX_DETAIL.RETAILPRICE TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE) TJHMONEY,T.SERIALNO,T.FREQ,
                                        T_CODEX_DETAIL.EXECTYPE CODEXEXECTYPE,T.DOSE,T.DOSEUNIT,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.ANTIBACTERIALLEVEL
                                        FROM H_INHOSLEECHDOM_RECORD T,T_CODEX,T_CODEX_DETAIL
                                        WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0 AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO
                                        AND T.STOREROOMID = :STOREROOMID AND T.INHOSID = :INHOSID";

                // State 0 filters on the billing office. State 1 filters on the billing office and
                // also requires no occurring office. State 2 filters on the occurring office only.
                // Any other value appends no office condition, so the rows cover every office for
                // this patient and storeroom.
                switch (state)
                {
                    case 0:
                        strSQL = strSQL + " AND T.BILLOFOFFICEID = :OFFICEID";
                        break;
                    case 1:
                        // Both the empty-string test and IS NULL are used to count a record as
                        // having no occurring office.
                        strSQL = strSQL + " AND T.BILLOFOFFICEID = :OFFICEID AND (T.OCCUROFFICEID = '' or T.OCCUROFFICEID is null)";
                        break;
                    case 2:
                        strSQL = strSQL + " AND T.OCCUROFFICEID = :OFFICEID";
                        break;
                }
                #endregion
                #region 设置参数
                searchParam.Add(":STOREROOMID", pharmacyId);
                searchParam.Add(":INHOSID", inHosId);
                searchParam.Add(":OFFICEID", officeId);

                #endregion

                // Fills the same typed table name as the other overloads, so callers can read the
                // result the same way.
                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 外带药公共模块
        /// </summary>
        /// <param name="inHosId">病人住院号</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="state">状态标示</param>
        /// <param name="leaveHosLeechdom">是否带药（带药、不带药、全部）</param>
        /// <returns></returns>
        public DataSet GetLeechdomData(string inHosId, string officeId, string pharmacyId, int state, int leaveHosLeechdom)
        {
            // Works like the four-argument overload but also filters on the take-home flag. The
            // leaveHosLeechdom value 0 keeps rows with LEAVEHOSLEECHDOM = 0, 1 keeps rows with 1,
            // and 2 or any other value adds no filter.
            try
            {
                #region SQL语句
                string strSQL = string.Empty;  //SQL语句
                // Stays empty unless leaveHosLeechdom is 0 or 1.
                string strLeaveHosLeechdom = "";

                InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();
                QueryParameterCollection searchParam = new QueryParameterCollection(3);

                // For example, state 1 with leaveHosLeechdom 1 ends the WHERE clause with "AND
                // T.BILLOFOFFICEID = :OFFICEID AND (T.OCCUROFFICEID = '' or T.OCCUROFFICEID is
                // null) AND LEAVEHOSLEECHDOM = 1".
                if (0 == leaveHosLeechdom)
                {
                    strLeaveHosLeechdom = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {
                    strLeaveHosLeechdom = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    strLeaveHosLeechdom = "";
                }

                // Same select as the four-argument overload, plus the detail table's
                // OUTPATIENTUNIT and INHOSPITALUNIT.
                strSQL = @"SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE, 
                                        T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID, 
                                        T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK, 
                                        T.MEDICARETYPE,T.LEECHSOURCETYPE,T.EXECTYPE,0 ORDERID,
                                        T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX.LEECHDOMALIAS,
                                        T_CODEX.LEECHDOMCLASS,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,
                                        T_CODEX_DETAIL.RETAILPRICE TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE) TJHMONEY,T.SERIALNO,T.FREQ,
                                        T_CODEX_DETAIL.EXECTYPE CODEXEXECTYPE,T.DOSE,T.DOSEUNIT,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.PRODUCTAREA,
                                        T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.ANTIBACTERIALLEVEL
                                        FROM H_INHOSLEECHDOM_RECORD T,T_CODEX,T_CODEX_DETAIL
                                        WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0 AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO
                                        AND T.STOREROOMID = :STOREROOMID AND T.INHOSID = :INHOSID";

                switch (state)
                {
                    case 0:
                        // The take-home fragment is appended after the office condition. It starts
                        // with " AND", so it joins cleanly to the clause before it.
                        strSQL = strSQL + " AND T.BILLOFOFFICEID = :OFFICEID" + strLeaveHosLeechdom;
                        break;
                    case 1:
                        strSQL = strSQL + " AND T.BILLOFOFFICEID = :OFFICEID AND (T.OCCUROFFICEID = '' or T.OCCUROFFICEID is null)" + strLeaveHosLeechdom;
                        break;
                    case 2:
                        // The take-home fragment is not appended in this branch, so state 2
                        // returns rows whatever leaveHosLeechdom is.
                        strSQL = strSQL + " AND T.OCCUROFFICEID = :OFFICEID";
                        break;
                }
                #endregion
                #region 设置参数
                searchParam.Add(":STOREROOMID", pharmacyId);
                searchParam.Add(":INHOSID", inHosId);
                searchParam.Add(":OFFICEID", officeId);

                #endregion

                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 未使用函数,请勿随便修改

        /// <summary>
        /// 从单据药剂记录表得到药剂信息
        /// </summary>
        /// <param name="officeName">处方科室名称</param>
        /// <returns></returns>
        public DataSet GetLeechdomByOfficePharmacy(string officeName, string PharmacyId)
        {

            string strSQL = "";
            // Returns pending drug rows for one storeroom and one billing office name across all
            // patients, since there is no INHOSID condition. It uses the same catalogue subquery
            // as the first GetLeechdomData, without ANTIBACTERIALLEVEL.
            try
            {
                InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();

                strSQL = @"SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,
    						T.STOREROOMID,T.OCCUROFFICEID,T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T_CODEX.LEECHDOMNAME,
    						T_CODEX.CURRENCYNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS,0 ORDERID,T.SERIALNO
							FROM H_INHOSLEECHDOM_RECORD T,T_OFFICE,( select CURRENCYNAME, LEECHDOMCHEMNAME, 
STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , 
EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
LEECHDOMDETAILNO LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, 
OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, 
RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, batchcalculate,
TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO
FROM T_CODEX ,T_CODEX_DETAIL 
where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) T_CODEX WHERE T.LEECHDOMNO = T_CODEX.LEECHDOMNO AND T.BILLOFOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = :BILLOFOFFICE AND T.LEECHDOMSTATE=0 AND SENDLEECHDOMMARK = 0 AND T.STOREROOMID = :STOREROOMID";

                // Two bind values, one for the office name and one for the storeroom.
                QueryParameterCollection searchParam = new QueryParameterCollection(2);
                searchParam.Add(":BILLOFOFFICE", officeName);
                searchParam.Add(":STOREROOMID", PharmacyId);

                // Any matching rows for every patient are loaded at once, so the result grows with
                // the whole ward's pending records.
                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 从单据药剂记录表得到药剂信息
        /// </summary>
        /// <param name="strOfficeId">处方科室ID</param>
        /// <returns>药剂信息</returns>
        public DataSet GetLeechdomByOfficeIdPharmacyId(string strOfficeId, string strPharmacyId, int intState)
        {
            // Returns pending drug rows for one storeroom across all patients. The intState value
            // picks the office column the same way as GetLeechdomData, and the rows come back
            // sorted by drug class.
            try
            {
                string strSQL = string.Empty; //SQL语句

                InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();
                QueryParameterCollection searchParam = new QueryParameterCollection(2);

                // The select list and joins are the same as GetLeechdomData with a state argument;
                // TJHMONEY is again retail price times amount.
                strSQL = @"SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,
T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,
T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,
T.MEDICARETYPE,T.LEECHSOURCETYPE,T.EXECTYPE,0 ORDERID,
T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX.LEECHDOMALIAS,
T_CODEX.LEECHDOMCLASS,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,
T_CODEX_DETAIL.RETAILPRICE TJHUNITPRICE,(T_CODEX_DETAIL.RETAILPRICE*T.AMOUNT) TJHMONEY,T.SERIALNO,T.FREQ,
T_CODEX_DETAIL.EXECTYPE CODEXEXECTYPE,T.DOSE,T.DOSEUNIT,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.ANTIBACTERIALLEVEL
FROM H_INHOSLEECHDOM_RECORD T,T_CODEX,T_CODEX_DETAIL
WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0 AND T.STOREROOMID = :STOREROOMID AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO";

                // Same three office filters. Any other intState value adds no office condition.
                switch (intState)
                {
                    case 0:
                        strSQL = strSQL + " AND T.BILLOFOFFICEID = :OFFICEID";
                        break;
                    case 1:
                        strSQL = strSQL + " AND T.BILLOFOFFICEID = :OFFICEID AND (T.OCCUROFFICEID = '' or T.OCCUROFFICEID is null)";
                        break;
                    case 2:
                        strSQL = strSQL + " AND T.OCCUROFFICEID = :OFFICEID";
                        break;

                }
                // ORDER BY is appended after the switch because the office condition must stay
                // inside the WHERE clause. If it were placed before the switch, the conditions
                // would follow ORDER BY and the SQL would be invalid.
                strSQL += " ORDER BY T_CODEX.LEECHDOMCLASS";

                #region 设置参数
                // :OFFICEID is bound in every case, matching the placeholder that states 0, 1 and
                // 2 put in the text.
                searchParam.Add(":STOREROOMID", strPharmacyId);
                searchParam.Add(":OFFICEID", strOfficeId);
                #endregion

                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从单据药剂记录表得到药剂信息
        /// </summary>
        /// <param name="strOfficeId">处方科室ID</param>
        /// <param name="leaveHosLeechdom">是否带药标识</param>
        /// <returns>药剂信息</returns>
        public DataSet GetLeechdomByOfficeIdPharmacyId(string strOfficeId, string strPharmacyId, int intState, int leaveHosLeechdom)
        {
            // Same as the three-argument overload, plus the take-home filter. Its fragment is
            // qualified as T.LEAVEHOSLEECHDOM.
            try
            {
                string strSQL = string.Empty; //SQL语句
                string strLeaveHosLeechdom = "";
                InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();
                QueryParameterCollection searchParam = new QueryParameterCollection(2);

                // The leaveHosLeechdom value 0 or 1 selects rows with that flag value. The value 2
                // or any other leaves the fragment empty.
                if (0 == leaveHosLeechdom)
                {
                    strLeaveHosLeechdom = " AND T.LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {
                    strLeaveHosLeechdom = " AND T.LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    strLeaveHosLeechdom = "";
                }
                strSQL = @"SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,
T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,
T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,
T.MEDICARETYPE,T.LEECHSOURCETYPE,T.EXECTYPE,0 ORDERID,
T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX.LEECHDOMALIAS,
T_CODEX.LEECHDOMCLASS,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,
T_CODEX_DETAIL.RETAILPRICE TJHUNITPRICE,(T_CODEX_DETAIL.RETAILPRICE*T.AMOUNT) TJHMONEY,T.SERIALNO,T.FREQ,
T_CODEX_DETAIL.EXECTYPE CODEXEXECTYPE,T.DOSE,T.DOSEUNIT,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.PRODUCTAREA,
T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.ANTIBACTERIALLEVEL
FROM H_INHOSLEECHDOM_RECORD T,T_CODEX,T_CODEX_DETAIL
WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0 AND T.STOREROOMID = :STOREROOMID AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO";

                // The take-home fragment is added only for states 0 and 1, after the office
                // condition.
                switch (intState)
                {
                    case 0:
                        strSQL = strSQL + " AND T.BILLOFOFFICEID = :OFFICEID";
                        strSQL = strSQL + strLeaveHosLeechdom;
                        break;
                    case 1:
                        strSQL = strSQL + " AND T.BILLOFOFFICEID = :OFFICEID AND (T.OCCUROFFICEID = '' or T.OCCUROFFICEID is null)";
                        strSQL = strSQL + strLeaveHosLeechdom;
                        break;
                    case 2:
                        strSQL = strSQL + " AND T.OCCUROFFICEID = :OFFICEID";
                        break;

                }
                // Sorting is appended last for the same reason as in the three-argument overload,
                // after every WHERE fragment.
                strSQL += " ORDER BY T_CODEX.LEECHDOMCLASS";

                #region 设置参数
                searchParam.Add(":STOREROOMID", strPharmacyId);
                searchParam.Add(":OFFICEID", strOfficeId);
                #endregion

                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找药剂发药记录
        /// </summary>
        /// <param name="strInHosID">住院号</param>
        /// <param name="strDetailID">记账单号</param>
        /// <returns>药剂信息</returns>
        public DataSet QuerySendMedicineInfoByHosID(string strInHosID, string strDetailID)
        {
            // Reads send records from P_INHOSSENDLEECHDOM for one patient and charge number, with
            // state 0. It joins them to H_INHOSCHARGE_DETAIL on patient and charge number with
            // CANCELMARK = 0, so send rows whose charge detail is cancelled are left out. A send
            // row appears once for each charge detail row that matches.
            try
            {
                string strSQL = "";
                // A plain DataSet is used here, not the typed record dataset.
                DataSet entityData = new DataSet();
                QueryParameterCollection searchParam = null;

                strSQL = @"SELECT S.INHOSID,S.DETAILACCOUNTID,S.LEECHDOMNO,S.UNITPRICE,S.AMOUNT,S.MONEY,S.EXECPHARMACYID,S.CURRENTINHOSMARK,
    		     S.DOSAGE,S.BILLOFOFFICEID,S.BILLOFDOCTORID,S.ECIPEOPERATEDATE,S.ECIPEOPERATORID,
    		     S.LEECHDOMSTATE,T_CODEX.CURRENCYNAME,T_CODEX.UNIT,T_CODEX.SPECS,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMNAME,
    		     T_CODEX.LEECHDOMALIAS,T_CODEX.DOSAGETYPE
    		     FROM P_INHOSSENDLEECHDOM S,H_INHOSCHARGE_DETAIL D,( select CURRENCYNAME, LEECHDOMCHEMNAME, 
STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , 
EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
LEECHDOMDETAILNO LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, 
OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, 
RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, batchcalculate,
TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO
FROM T_CODEX ,T_CODEX_DETAIL 
where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ) T_CODEX
    		     WHERE S.INHOSID=:INHOSID AND S.DETAILACCOUNTID = :DETAILACCOUNTID AND
    		     S.LEECHDOMSTATE=0 AND S.LEECHDOMNO=T_CODEX.LEECHDOMNO AND D.INHOSID=S.INHOSID AND S.DETAILACCOUNTID = D.DETAILACCOUNTID
    			 AND D.CANCELMARK = 0";

                #region 设置参数

                // Capacity 2 for the patient and charge number.
                searchParam = new QueryParameterCollection(2);
                searchParam.Add(":INHOSID", strInHosID);
                searchParam.Add(":DETAILACCOUNTID", strDetailID);

                #endregion
                // No table name is passed, so the name of the filled table is left to the data
                // layer.
                data.ExecuteDataset(strSQL, searchParam, entityData);

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询住院药剂记录表中记帐单号
        /// </summary>
        /// <param name="strInHosID">住院号</param>
        /// <returns>记账单号</returns>
        public DataSet QuerySendMedicineDetailIDByHosID(string strInHosID)
        {
            string strSQL = "";
            // Returns a patient's records that are in state 0 and have SENDLEECHDOMMARK = 1. It
            // adds the patient name by going from H_INHOS_RECORD to T_PATIENT_INFO through
            // DIAGNOSEID. It drops any patient and charge pair that already has a send record in
            // state 1.
            try
            {
                InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();
                QueryParameterCollection searchParam = null;

                // The pair is compared as one concatenated string: INHOSID "A1" with
                // DETAILACCOUNTID "23" is checked as "A123" against the same concatenation in
                // P_INHOSSENDLEECHDOM.
                strSQL = @"SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,
	H_INHOSLEECHDOM_RECORD.LEECHDOMNO,T_PATIENT_INFO.PATIENTNAME,0 ORDERID
	FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOSLEECHDOM_RECORD.INHOSID=:INHOSID 
				AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 1 AND H_INHOS_RECORD.INHOSID=H_INHOSLEECHDOM_RECORD.INHOSID 
				AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID 
				AND H_INHOSLEECHDOM_RECORD.INHOSID || H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID NOT IN 
				(SELECT INHOSID || DETAILACCOUNTID FROM P_INHOSSENDLEECHDOM WHERE LEECHDOMSTATE = 1)";

                #region 设置参数
                searchParam = new QueryParameterCollection(1);
                searchParam.Add(":INHOSID", strInHosID);
                #endregion

                // Rows are filled into the typed table name, and they include the PATIENTNAME and
                // ORDERID columns from the select.
                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过住院号查询处方发药记录表
        /// </summary>
        /// <param name="strInHosID">住院号</param>
        /// <returns>记账单号</returns>
        public DataSet GetDetailIdByInhosId(string strInHosID)
        {
            // Lists the charge numbers that have send records in state 0 for one patient. DISTINCT
            // returns each number once, however many drugs share it.
            try
            {
                string strSQL = "";
                DataSet entityData = new DataSet();
                QueryParameterCollection searchParam = null;

                strSQL = "SELECT DISTINCT DETAILACCOUNTID FROM P_INHOSSENDLEECHDOM WHERE LEECHDOMSTATE = 0 AND INHOSID = :INHOSID";
                searchParam = new QueryParameterCollection(1);
                searchParam.Add(":INHOSID", strInHosID);
                data.ExecuteDataset(strSQL, searchParam, entityData);

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新药剂记录表 已发药
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateLeechdomState(DataSet entityData)
        {

            // One SqlStruct is reused for all rows, and its SQL text and parameter map are set
            // again on each pass.
            SqlStruct strSQL = new SqlStruct();

            // Only changed rows are processed. GetChanges gives null when the dataset has no
            // pending changes, so the dataset must hold at least one modified row in the
            // H_INHOSLEECHDOM_RECORD table.
            foreach (DataRow dr in entityData.GetChanges().Tables["H_INHOSLEECHDOM_RECORD"].Rows)
            {

                #region SQL更新语句
                // The LEECHDOMSTATE=1 guard means only records already in state 1 move to state 2.
                // A row in state 0 or 2 matches nothing.
                strSQL.SqlString = @"UPDATE H_INHOSLEECHDOM_RECORD SET LEECHDOMSTATE=2 WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID
				AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND LEECHDOMSTATE=1 AND LEECHDOMNO=:LEECHDOMNO ";
                #endregion

                #region 设置参数
                // Each ParamField pairs a placeholder with a column of dr, and that column's value
                // is bound for the row.
                strSQL.ParamFields = new ParamField[] { new ParamField(":INHOSID", "INHOSID"),
                                                            new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                                            new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID"),
                                                            new ParamField(":LEECHDOMNO", "LEECHDOMNO")};
                #endregion
                // The row is matched on patient, current-stay mark, charge number and drug number.
                int result = data.ExecuteNonQuery(dr, strSQL);
                // If no row was affected, the loop stops with an exception. Rows updated in
                // earlier passes are not reverted by this method.
                if (result == 0)
                {
                    // Other errors from ExecuteNonQuery are not wrapped here, because this method
                    // has no try block.
                    throw new LogonException("数据更新失败!");
                }
            }
        }

        #endregion
        /// <summary>
        /// 根据病人数据库Key 查询医嘱内容
        /// </summary>
        /// <param name="inHosID">病人数据库Key住院号</param>
        public DataSet FindEcipeRecord(string inHosID,string detailAccountID,string leechdomState)
        {
            string strSQL;
            QueryParameterCollection searchParam = null;
            InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();

            // Reads records by patient, charge number and a state supplied by the caller as a
            // string. There is no send-mark filter, no catalogue join and no ORDERID column.
            try
            {
                #region SQL语句
                strSQL = @"SELECT H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,H_INHOSLEECHDOM_RECORD.ECIPENUM,H_INHOSLEECHDOM_RECORD.UNITPRICE,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY,H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID,H_INHOSLEECHDOM_RECORD.OCCUROFFICEID,H_INHOSLEECHDOM_RECORD.OPERATEDATE,H_INHOSLEECHDOM_RECORD.OPERATORID,H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";
                #endregion

                #region 设置参数
                searchParam = new QueryParameterCollection(3);
                searchParam.Add(":INHOSID", inHosID);
                searchParam.Add(":DETAILACCOUNTID",detailAccountID );
                // The state goes in as the string passed by the caller and is compared against
                // LEECHDOMSTATE in SQL.
                searchParam.Add(":LEECHDOMSTATE",leechdomState );
                #endregion

                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 根据病人数据库Key 查询医嘱内容
        /// </summary>
        /// <param name="inHosID">病人数据库Key住院号</param>
        public DataSet FindEcipeRecord(string inHosID,string detailAccountID)
        {
            string strSQL;
            QueryParameterCollection searchParam = null;
            InHosLeechdomRecordData entityData = new InHosLeechdomRecordData();

            // Returns every record column plus a constant ORDERID of 0, for one patient and charge
            // number. Only pending rows are kept: state 0 and SENDLEECHDOMMARK = 0.
            try
            {
            #region SQL语句
                strSQL = @"SELECT H_INHOSLEECHDOM_RECORD.*,0 ORDERID FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID AND DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0";
                #endregion

                #region 设置参数
                searchParam = new QueryParameterCollection(2);
                searchParam.Add(":INHOSID", inHosID);
                searchParam.Add(":DETAILACCOUNTID", detailAccountID);
                #endregion

                // Fills the typed table name, like the other record queries, so the result can be
                // read by the same code.
                data.ExecuteDataset(strSQL, searchParam, entityData, "H_INHOSLEECHDOM_RECORD");
                return entityData;
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex );
            }

        }
    }
}
