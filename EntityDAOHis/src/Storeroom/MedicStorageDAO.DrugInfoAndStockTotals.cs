/*
 * Runs read-only drug and stock lookups for storeroom, pharmacy and clinical screens. Each method
 * builds SQL text and a QueryParameterCollection, runs them through the shared data field's
 * ExecuteDataset, and returns the filled DataSet. No other state is shared between calls, and they
 * need no particular order. The search methods take a code prefix and match it twice, once
 * upper-cased and once lower-cased, against several mnemonic and code columns. All methods except
 * FindCodexAllInfo rethrow database errors as LogonException, keeping the original as the inner
 * exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.Storeroom;
using EntityDAO.His.Common;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 库存表DAO
    /// </summary>
    public partial class MedicStorageDAO : IEntityDAO
    {
        #region 查询药品基础信息

        /// <summary>
        /// 查询药品基础信息
        /// </summary>
        /// <param name="storeroomId">药库ID</param>
        /// <param name="condition">查询条件</param>
        /// <returns>药品的基础信息集（注：库存表中存在相关药品，但库存量为0）</returns>
        public DataSet FindCodexAllInfo(string storeroomId, string condition)
        {
            string sqlst;
            DataSet ds = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            // A null or empty condition selects the unfiltered query. Any other value adds a
            // prefix search over the code columns.
            if (condition == null || "" == condition)
            {

                // Lists every catalog detail row whose STOPFLAG is not 1, joined to its T_CODEX
                // row and medicare class. The left outer join adds AMOUNT, the sum of
                // T_MEDIC_STORAGE rows for this storeroom, so a drug with no stock rows there
                // still appears, with a null AMOUNT. The inner joins to T_CODEX and
                // T_MEDICARE_CLASS drop detail rows with no match. PACKRETAILPRICE is unit retail
                // times CHANGERATIO: for example, 2.5 × 10 = 25.
                sqlst = " SELECT TC.CURRENCYNAME,LEECHDOMCHEMNAME,TC.ALIASNO,TC.STROKENO,LEECHDOMCLASS,  LEECHDOMUSE,RECIPEHEADSHIP,DOSAGETYPE,TOXICITY,ARCHIVESTIME,STOPTIME,LEECHDOMALIAS,  FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY,BADNESSFEEDBACK,MANAGETYPE,  TD.LEECHDOMDETAILNO AS LEECHDOMNO,SPECS,PACK,UNIT,DOSAGEUNIT,CHANGERATIO,BARCODE,GMP,  PRODUCTAREA,RATIFYNO,REGISTERBRAND,OUTPATIENTUNIT,INHOSPITALUNIT,WORTH,\"SOURCE\",  BUYPRICE, C.MEDICARECLASS  MEDICARETYPE,BID,\"RATIO\",WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO,RETAILPRICE,  BATCHCALCULATE,TRADENAME AS LEECHDOMNAME,TD.SPELLNO,TD.ALIASNO,TD.CUSTOMNO,EXECTYPE,SPEC,REMARK,TOPBUYPRICE,  TOPWHOLESALEPRICE,TOPRETAILPRICE,NMEDICARETYPE,STOPFLAG,CREATEOPERATOR,  CREATEDATE,EDITOPERATOR,EDITDATE,ISACCOUNT,APPENDPRICE,ANTIBACTERIALLEVEL,  TD.RETAILPRICE*TD.CHANGERATIO PACKRETAILPRICE,  A.AMOUNT  FROM T_CODEX_DETAIL TD LEFT OUTER JOIN  (SELECT SUM(TM.AMOUNT) AMOUNT,TM.LEECHDOMNO FROM T_MEDIC_STORAGE TM  WHERE TM.PHARMACYID = :STOREROOMID GROUP BY TM.LEECHDOMNO ) A ON TD.LEECHDOMDETAILNO = A.LEECHDOMNO  ,T_CODEX  TC ,T_MEDICARE_CLASS C  WHERE TD.LEECHDOMNO = TC.LEECHDOMNO and TD.MEDICARETYPE=C.MEDICAREID AND TD.STOPFLAG<>1  ORDER BY TD.LEECHDOMDETAILNO DESC ";


                // The storeroom parameter feeds the stock-summing subquery, so both branches must
                // bind it.
                qpc.Add(":STOREROOMID", storeroomId);
            }
            else
            {

                // Same columns and joins as the unfiltered query. The OR group is parenthesised so
                // the STOPFLAG and join conditions still apply to every alternative.
                sqlst = " SELECT TC.CURRENCYNAME,LEECHDOMCHEMNAME,TC.ALIASNO,TC.STROKENO,LEECHDOMCLASS,  LEECHDOMUSE,RECIPEHEADSHIP,DOSAGETYPE,TOXICITY,ARCHIVESTIME,STOPTIME,LEECHDOMALIAS,  FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY,BADNESSFEEDBACK,  MANAGETYPE,  TD.LEECHDOMDETAILNO AS LEECHDOMNO,SPECS,PACK,UNIT,DOSAGEUNIT,CHANGERATIO,BARCODE,GMP,  PRODUCTAREA,RATIFYNO,REGISTERBRAND,OUTPATIENTUNIT,INHOSPITALUNIT,WORTH,\"SOURCE\",  BUYPRICE,  C.MEDICARECLASS  MEDICARETYPE,BID,\"RATIO\",WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO,RETAILPRICE,  BATCHCALCULATE,TRADENAME AS LEECHDOMNAME,TD.SPELLNO,TD.ALIASNO,TD.CUSTOMNO,EXECTYPE,SPEC,REMARK,TOPBUYPRICE,  TOPWHOLESALEPRICE,TOPRETAILPRICE,NMEDICARETYPE,STOPFLAG,CREATEOPERATOR,  CREATEDATE,EDITOPERATOR,EDITDATE,ISACCOUNT,APPENDPRICE,ANTIBACTERIALLEVEL,  TD.RETAILPRICE*TD.CHANGERATIO PACKRETAILPRICE,  A.AMOUNT  FROM T_CODEX_DETAIL TD LEFT OUTER JOIN  (SELECT SUM(TM.AMOUNT) AMOUNT,TM.LEECHDOMNO FROM T_MEDIC_STORAGE TM  WHERE TM.PHARMACYID = :STOREROOMID GROUP BY TM.LEECHDOMNO ) A ON TD.LEECHDOMDETAILNO = A.LEECHDOMNO  ,T_CODEX  TC ,T_MEDICARE_CLASS C WHERE TD.LEECHDOMNO = TC.LEECHDOMNO and TD.MEDICARETYPE=C.MEDICAREID AND TD.STOPFLAG<>1  AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER  OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER)  ORDER BY TD.LEECHDOMDETAILNO DESC ";

                qpc.Add(":STOREROOMID", storeroomId);
                // For condition "aB", :UPPER is "AB%" and :LOWER is "ab%". Values starting with
                // "AB" or "ab" match, but a value starting with "Ab" does not.
                qpc.Add(":UPPER", condition.ToUpper() + "%");
                qpc.Add(":LOWER", condition.ToLower() + "%");
            }
            // There is no try block here, so database exceptions reach the caller unwrapped,
            // unlike the other methods.
            this.data.ExecuteDataset(sqlst, qpc, ds);
            return ds;
        }
        #endregion

        #region 查询药品基础信息、采购药品(带有转换系数,进价,批次的药品)

        /// <summary>
        /// 查询药品基础信息、采购药品
        /// </summary>
        /// <param name="strValue">查询条件，药品基础信息表的药品助记码字段</param>
        /// <param name="ykID">药库ID</param>
        /// <param name="countZero">是否显示库存为零的药品,true：显示</param>
        /// <returns>查询药品基础信息:MEDICSTORAGE表</returns>
        public DataSet FindbyCustom(string strValue, string ykID, bool countZero)
        {
            string sqlst = "";
            // Results go into the typed MedicStorageData under the table name T_MEDIC_STORAGE, so
            // callers can cast the returned DataSet back to that type.
            MedicStorageData medicStorageData = new MedicStorageData();

            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                // The string == operator tolerates null, so the order of these two checks does not
                // matter. Either case lists the whole storeroom.
                if (strValue == string.Empty || strValue == null)
                {
                    // Returns one row per T_MEDIC_STORAGE row, not summed, with A.* plus catalog
                    // columns. Rows whose BANSELL is anything other than '否', empty or null are
                    // excluded. The inner join to T_STOCK_UNIT drops rows with no matching
                    // STOCKUNITID. MONEY is RETAILPRICE × AMOUNT: for example, 3.2 × 50 = 160.
                    sqlst = @"SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TC.LEECHDOMUSE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,TD.CHANGERATIO * TD.RETAILPRICE  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,tc.TOXICITY,tc.RECIPROCITY,TD.BID,TD.STOPFLAG  FROM T_MEDIC_STORAGE A,T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS C,T_STOCK_UNIT E WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND A.STOCKUNITID=E.STOCKUNITID AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=C.MEDICAREID AND TD.STOPFLAG<>1 ORDER BY TD.TRADENAME,A.AMOUNT";
                    qpc.Add(":PHARMACYID", ykID);
                    data.ExecuteDataset(sqlst, qpc, medicStorageData, "T_MEDIC_STORAGE");

                }
                else
                {
                    // Same select, plus a prefix search over five code columns, including BARCODE.
                    sqlst = @"SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TC.LEECHDOMUSE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,TD.CHANGERATIO * TD.RETAILPRICE  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,tc.TOXICITY,tc.RECIPROCITY,TD.BID,TD.STOPFLAG  FROM T_MEDIC_STORAGE A,T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS C,T_STOCK_UNIT E WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND A.STOCKUNITID=E.STOCKUNITID AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=C.MEDICAREID AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER) AND TD.STOPFLAG<>1 ORDER BY TD.TRADENAME,A.AMOUNT";
                    qpc.Add(":PHARMACYID", ykID);
                    // A value of "xy" becomes "XY%" and "xy%". Only a leading match counts,
                    // because the wildcard is appended at the end only.
                    qpc.Add(":UPPER", strValue.ToUpper() + "%");
                    qpc.Add(":LOWER", strValue.ToLower() + "%");
                    data.ExecuteDataset(sqlst, qpc, medicStorageData, "T_MEDIC_STORAGE");


                }

                return medicStorageData;
            }
            catch (System.Exception sqle)
            {
                // The message is the fixed prefix followed by the original message. The original
                // exception is kept as the inner exception.
                throw new LogonException("提取数据失败！" + sqle.Message, sqle);
            }
        }

        #endregion

        #region 入库完成后查询药品基础信息

        /// <summary>
        /// 入库完成后查询药品基础信息
        /// </summary>
        /// <param name="strValue">查询条件，药品基础信息表的药品助记码字段</param>
        /// <param name="ykID">药库ID</param>
        /// <returns>查询药品基础信息:MEDICSTORAGE表</returns>
        public DataSet FindLeechdomInfo(string strValue, string ykID)
        {
            string sqlst = "";
            DataSet dst = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                // Only null selects the unfiltered query. An empty string goes to the search
                // branch, where both patterns become "%". That matches any row in which at least
                // one searched column is non-null.
                if (strValue == null)
                {
                    // Derived table B flattens T_CODEX and T_CODEX_DETAIL under the detail number.
                    // Stock is summed per drug and per distinct price and catalog combination. For
                    // example, one drug held at two buy prices gives two rows, each with its own
                    // AMOUNT total. No STOPFLAG filter is applied, but STOPFLAG is returned.
                    sqlst = @"SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME  ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.PHARMACYID,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE ,sum(A.AMOUNT)  AMOUNT,LEECHDOMCLASS,B.STOPFLAG,B.PRODUCTAREA ,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO FROM T_MEDIC_STORAGE A,  (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,STOPFLAG,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B  WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID GROUP BY A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME  ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.PHARMACYID,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE,LEECHDOMCLASS,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO ,B.STOPFLAG ,B.PRODUCTAREA  ORDER BY B.LEECHDOMNAME,AMOUNT";
                    qpc.Clear();
                    qpc.Add(":PHARMACYID", ykID);
                    // The table is named T_MEDIC_STORAGE in this branch.
                    data.ExecuteDataset(sqlst, qpc, dst, "T_MEDIC_STORAGE");
                }
                else
                {
                    // The trailing "AND (" opens a group that closes on the last LIKE line. This
                    // keeps the PHARMACYID filter binding on every OR alternative.
                    sqlst = @"SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME  ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.PHARMACYID,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE ,sum(A.AMOUNT)  AMOUNT,LEECHDOMCLASS,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.STOPFLAG ,B.PRODUCTAREA  FROM T_MEDIC_STORAGE A,  (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,STOPFLAG,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B  WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID  AND (";
                    sqlst += "A.LEECHDOMNO LIKE :UPPER";
                    sqlst += " OR A.LEECHDOMNO LIKE :LOWER";
                    // CODENO is T_CODEX.SPELLNO aliased inside B, so both the general and the
                    // detail mnemonic codes are searched.
                    sqlst += " OR CODENO LIKE :UPPER";
                    sqlst += " OR CODENO LIKE :LOWER";
                    sqlst += " OR SPELLNO LIKE :UPPER";
                    sqlst += " OR SPELLNO LIKE :LOWER";
                    sqlst += " OR CUSTOMNO LIKE :UPPER";
                    sqlst += " OR CUSTOMNO LIKE :LOWER";
                    sqlst += " OR STROKENO LIKE :UPPER";
                    sqlst += " OR STROKENO LIKE :LOWER";
                    sqlst += " OR B.ALIASNO LIKE :UPPER";
                    sqlst += " OR B.ALIASNO LIKE :LOWER";
                    sqlst += " OR BARCODE LIKE :UPPER";
                    sqlst += " OR BARCODE LIKE :LOWER)";
                    // GROUP BY must list every non-aggregated selected column. A column added to
                    // the SELECT must also be added here.
                    sqlst += " GROUP BY A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME  ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.PHARMACYID,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE,LEECHDOMCLASS,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.STOPFLAG ,B.PRODUCTAREA ORDER BY B.LEECHDOMNAME,AMOUNT";
                    qpc.Clear();
                    qpc.Add(":PHARMACYID", ykID);
                    qpc.Add(":UPPER", strValue.ToUpper() + "%");
                    qpc.Add(":LOWER", strValue.ToLower() + "%");
                    // Unlike the null branch, no table name is passed here. Callers that read the
                    // result by table name must account for this.
                    data.ExecuteDataset(sqlst, qpc, dst);
                }
                return dst;
            }
            catch (System.Exception sqle)
            {
                throw new LogonException("提取数据失败！" + sqle.Message, sqle);
            }
        }

        #endregion

        #region 查询某药品出入库记录

        /// <summary>
        /// 显示药品的出入库记录
        /// </summary>
        /// <param name="LeechdomNO">药品代码</param>
        /// <returns>药品的出入库记录</returns>
        public DataSet FindAllByLeechdomNO(string LeechdomNO, string officeID)
        {
            try
            {
                string strCondition = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                string officeTypeName = string.Empty;
                OfficeDAO officeDAO = new OfficeDAO(data);
                // Reads the office type from the first row returned for officeID. If the office is
                // not found, Rows[0] throws, and the catch below rethrows it as LogonException.
                officeTypeName = officeDAO.FindByOfficeID(officeID).Tables[0].Rows[0]["OFFICETYPE"].ToString();//获取科室类型
                #region

                // The SQL differs by database type. The Oracle branches use to_date/to_char, while
                // the other branch uses DATE() and string literals.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // For an office that is not '药库', only outbound records received by that
                    // office are shown.
                    if ("药库" != officeTypeName)
                    {
                        // Outbound rows fill LEAVEFACTORYDATE with a constant and INSPECTIONCERNO
                        // with an empty string. This gives them the same column shape as inbound
                        // rows. Validity is truncated to the day.
                        strCondition = @" SELECT '出库' OPERATETYPE,TL.AMOUNT,TL.BUYPRICE,T.OUTSTORAGENO INVOICENO,to_date('1900-01-01-00.00.00','yyyy-MM-dd HH24:mi:ss')  LEAVEFACTORYDATE,to_date(to_char(TL.VALIDITY,'yyyy-MM-dd'),'yyyy-MM-dd')  INVALIDATIONDATE,TL.BATCHNO,''  INSPECTIONCERNO ,  O.OFFICE UNITNAME,T.ACCEPTUNITID OFFICEID,T.AUDITINGTIME FROM T_OUT_STOREROOM  T,T_OUTLIST_STOREROOM  TL, T_OFFICE  O  WHERE T.OUTSTORAGENO = TL.OUTSTORAGENO AND O.OFFICEID = T.ACCEPTUNITID AND  TL.LEECHDOMNO = @LEECHDOMNO AND OUTSTORAGESTATE = 1 AND ACCEPTUNITID = @STOREROOMID";
                        qpc.Add("@LEECHDOMNO", LeechdomNO);
                        qpc.Add("@STOREROOMID", officeID);
                    }
                    else
                    {
                        // For '药库', the query takes all audited outbound records for the drug
                        // regardless of receiver, UNION ALL audited inbound receipts with the
                        // supplier from T_STOCK_UNIT. Both halves must keep the same column count
                        // and order. The final ORDER BY applies to the whole union, newest audit
                        // first.
                        strCondition = @" SELECT '出库' OPERATETYPE,TL.AMOUNT,TL.BUYPRICE,T.OUTSTORAGENO INVOICENO,to_date('1900-01-01-00.00.00','yyyy-MM-dd HH24:mi:ss')  LEAVEFACTORYDATE,to_date(to_char(TL.VALIDITY,'yyyy-MM-dd'),'yyyy-MM-dd')  INVALIDATIONDATE,TL.BATCHNO,''  INSPECTIONCERNO ,  O.OFFICE UNITNAME,T.ACCEPTUNITID OFFICEID,T.AUDITINGTIME FROM T_OUT_STOREROOM  T,T_OUTLIST_STOREROOM  TL, T_OFFICE  O  WHERE T.OUTSTORAGENO = TL.OUTSTORAGENO AND O.OFFICEID = T.ACCEPTUNITID AND  TL.LEECHDOMNO = @LEECHDOMNO AND OUTSTORAGESTATE = 1 UNION ALL  SELECT '入库' OPERATETYPE,TL.AMOUNT,TL.BUYPRICE,T.INSTORAGENO INVOICENO,TL.LEAVEFACTORYDATE,TL.INVALIDATIONDATE,TL.BATCHNO,TL.INSPECTIONCERNO ,  TS.UNITNAME,TS.STOCKUNITID,T.AUDITINGTIME FROM T_IN_STOREROOM  T,T_INLIST_STOREROOM  TL,T_STOCK_UNIT  TS  WHERE T.INSTORAGENO = TL.INSTORAGENO AND T.STOCKUNITID = TS.STOCKUNITID AND  TL.LEECHDOMNO = @LEECHDOMNO AND INSTORAGESTATE = 1  ORDER BY AUDITINGTIME DESC ";

                        qpc.Add("@LEECHDOMNO", LeechdomNO);
                    }
                }
                else
                {
                    // The receiving-unit filter is spliced into the text only when the office type
                    // is not '药库', mirroring the two Oracle branches.
                    strCondition = @" SELECT '出库' OPERATETYPE,TL.AMOUNT,TL.BUYPRICE,T.OUTSTORAGENO INVOICENO,'1900-01-01-00.00.00'  LEAVEFACTORYDATE,DATE(TL.VALIDITY)  INVALIDATIONDATE,TL.BATCHNO,''  INSPECTIONCERNO ,  O.OFFICE UNITNAME,T.ACCEPTUNITID OFFICEID,T.AUDITINGTIME FROM T_OUT_STOREROOM  T,T_OUTLIST_STOREROOM  TL, T_OFFICE  O  WHERE T.OUTSTORAGENO = TL.OUTSTORAGENO AND O.OFFICEID = T.ACCEPTUNITID AND  TL.LEECHDOMNO = @LEECHDOMNO AND " + ("药库" == officeTypeName ? "" : "ACCEPTUNITID = @STOREROOMID AND") + " OUTSTORAGESTATE = 1 ";
                    if ("药库" == officeTypeName)
                    {
                        // The inbound half is appended only for '药库', before the shared ORDER BY
                        // below.
                        strCondition += @" UNION ALL  SELECT '入库' OPERATETYPE,TL.AMOUNT,TL.BUYPRICE,T.INSTORAGENO INVOICENO,TL.LEAVEFACTORYDATE,TL.INVALIDATIONDATE,TL.BATCHNO,TL.INSPECTIONCERNO ,  TS.UNITNAME,TS.STOCKUNITID,T.AUDITINGTIME FROM T_IN_STOREROOM  T,T_INLIST_STOREROOM  TL,T_STOCK_UNIT  TS  WHERE T.INSTORAGENO = TL.INSTORAGENO AND T.STOCKUNITID = TS.STOCKUNITID AND  TL.LEECHDOMNO = @LEECHDOMNO AND INSTORAGESTATE = 1 ";
                    }
                    strCondition += @" ORDER BY AUDITINGTIME DESC ";
                    qpc.Add("@LEECHDOMNO", LeechdomNO);
                    qpc.Add("@STOREROOMID", officeID);
                }
                #endregion
                data.ExecuteDataset(strCondition, qpc, ds);
                return ds;
            }
            catch (System.Exception le)
            {
                // Only the original message is kept, with no prefix, and the original exception is
                // the inner exception.
                throw new LogonException(le.Message, le);
            }
        }
        #endregion

        #region 查询药品总库存量
        /// <summary>
        /// 查询药品总库存量
        /// </summary>
        /// <param name="LeechdomNO">药品代码</param>
        /// <returns></returns>
        public DataSet FindStockByLeechdomNO(string LeechdomNO)
        {
            try
            {
                string strCondition = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Sums stock per buy price, drug and location in T_TWO_STORAGE and in
                // T_LISTDRUG_STORAGE separately. Only offices typed '药房' or '二级库' are kept. UNION
                // ALL keeps both halves, so an office present in both tables, or holding two buy
                // prices, appears on several rows. For example, buy prices 1.5 and 1.8 give two
                // rows. The combined result is sorted by office name.
                strCondition = " SELECT O.OFFICE,D.AMOUNT,D.BUYPRICE FROM " +
                               @" (SELECT SUM(AMOUNT) AMOUNT,BUYPRICE,LEECHDOMNO,DRUGSTOREID FROM T_TWO_STORAGE " +
                               @" GROUP BY BUYPRICE,LEECHDOMNO,DRUGSTOREID ) D, " +
                               @" (SELECT * FROM T_OFFICE WHERE OFFICETYPE IN('药房','二级库')) O " +
                               @" WHERE D.DRUGSTOREID = O.OFFICEID AND D.LEECHDOMNO = @LEECHDOMNO " +

                @" UNION ALL" +
                @" SELECT O.OFFICE,D.AMOUNT,D.BUYPRICE FROM " +
                @" (SELECT SUM(AMOUNT) AMOUNT,BUYPRICE,LEECHDOMNO,DRUGSTOREID FROM T_LISTDRUG_STORAGE " +
                @" GROUP BY BUYPRICE,LEECHDOMNO,DRUGSTOREID ) D, " +
                @" (SELECT * FROM T_OFFICE WHERE OFFICETYPE IN('药房','二级库')) O " +
                @" WHERE D.DRUGSTOREID = O.OFFICEID AND D.LEECHDOMNO = @LEECHDOMNO " +
                @" ORDER BY OFFICE";
                // The single @LEECHDOMNO binding serves both halves of the union.
                qpc.Add("@LEECHDOMNO", LeechdomNO);
                data.ExecuteDataset(strCondition, qpc, ds);
                return ds;
            }
            catch (System.Exception le)
            {
                throw new LogonException(le.Message, le);
            }
        }
        #endregion

        #region 查询临床库存量
        /// <summary>
        /// 查询临床库存量
        /// </summary>
        /// <param name="leechdomNO">药品代码</param>
        /// <returns></returns>
        public DataSet FindOfficeStockByLeechdomno(string leechdomNO)
        {
            try
            {
                string strCondition = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();

                // Reads only T_LISTDRUG_STORAGE for offices typed '临床', summing the amount per
                // office and buy price. A drug held at two prices in one office therefore yields
                // two rows.
                strCondition = " SELECT TL.LEECHDOMNO,TF.OFFICE,TL.BUYPRICE,SUM(TL.AMOUNT) " +
            @" AMOUNT FROM T_LISTDRUG_STORAGE  TL,T_OFFICE  TF WHERE TL.DRUGSTOREID=TF.OFFICEID " +
            @" AND TF.OFFICETYPE='临床' AND TL.LEECHDOMNO=@LEECHDOMNO " +
            @" GROUP BY TL.LEECHDOMNO,TF.OFFICE,TL.BUYPRICE ORDER BY TF.OFFICE";
                qpc.Add("@LEECHDOMNO", leechdomNO);
                data.ExecuteDataset(strCondition, qpc, ds);
                return ds;
            }
            catch (System.Exception le)
            {
                throw new LogonException(le.Message, le);
            }
        }
        #endregion

        #region 查询药库药品入库信息
        /// <summary>
        /// 查询药库药品入库信息
        /// </summary>
        /// <param name="ykID">药库ID</param>
        /// <returns>[LEECHDOMNO]药物NO [LEECHDOMNAME]药物名 [CURRENCYNAME]通用名 [SPELLNO]助记码 [SPECS]规格
        ///       [PACK]包装规格 [UNIT]单位 [DOSAGETYPE]剂型 [PHARMACYID]药房ID  [BUYPRICE]购入单价 [WHOLESALEPRICE]批发价
        ///       [RETAILPRICE]零售价 [RETAILMONEY]零售金额 [RETAILMONEYALL]零售金额合计 [AMOUNT]入库数量</returns>
        public DataSet FindLeechdomInfo(string ykID)
        {
            string sqlst = "";
            DataSet dst = new DataSet();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                // T_MEDIC_STORAGE is first summed per drug, batch, validity, location and prices,
                // then limited to the storeroom. BUYMONEY is BUYPRICE ÷ CHANGERATIO × AMOUNT,
                // rounded to 2 places. For example, 12 ÷ 10 × 25 = 30.00. CODENO is returned
                // blank, and no STOPFLAG filter is applied.
                sqlst = @"SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME  ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.PHARMACYID,A.BUYPRICE,ROUND(DOUBLE(A.BUYPRICE/B.CHANGERATIO)*A.AMOUNT,2) AS BUYMONEY,ROUND(DOUBLE(A.WHOLESALEPRICE/B.CHANGERATIO)*A.AMOUNT,2) AS WHOLESALEMONEY,A.WHOLESALEPRICE,B.RETAILPRICE ,A.AMOUNT,LEECHDOMCLASS,B.RETAILPRICE*A.AMOUNT  MONEY,B.PRODUCTAREA ,B.TOPBUYPRICE,C.MEDICARECLASS  MEDICARETYPE,'' CODENO,B.TOXICITY,B.STOPFLAG,A.BATCHNO,A.PERIODVALIDITY ,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,ROUND(B.CHANGERATIO * B.RETAILPRICE,2)  PACKRETAILPRICE,B.LEECHDOMALIAS FROM (SELECT SUM(AMOUNT) AMOUNT,BATCHNO,PERIODVALIDITY,LEECHDOMNO,PHARMACYID,BUYPRICE,WHOLESALEPRICE FROM T_MEDIC_STORAGE GROUP BY LEECHDOMNO,BATCHNO,PERIODVALIDITY,PHARMACYID,BUYPRICE,WHOLESALEPRICE) A,  (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME, STOPFLAG, STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, TOPBUYPRICE, T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B,T_MEDICARE_CLASS C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID  AND B.MEDICARETYPE=C.MEDICAREID ORDER BY B.LEECHDOMNAME,AMOUNT";
                qpc.Clear();
                qpc.Add(":PHARMACYID", ykID);
                // The query result is loaded into a table named T_MEDIC_STORAGE inside the
                // returned DataSet.
                data.ExecuteDataset(sqlst, qpc, dst, "T_MEDIC_STORAGE");
                qpc.Clear();
                qpc.Add(":PHARMACYID", ykID);
                data.ExecuteDataset(sqlst, qpc, dst);
                return dst;
            }
            catch (System.Exception sqle)
            {
                throw new LogonException("提取数据失败！" + sqle.Message, sqle);
            }
        }
        #endregion
    }
}
