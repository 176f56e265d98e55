/*
 * Builds department material-usage reports and loads or deletes out-storage records for a
 * storeroom. The three report methods each run one SQL statement. It unions audited issue lines
 * with audited return lines, negates the returns, and sums by the report keys in an outer GROUP
 * BY, so every figure is issued minus returned. Each method binds string parameters into a
 * QueryParameterCollection, runs the query through `data`, and rethrows any failure as a
 * LogonException that carries the original message and inner exception. FindByOutStorageNo fills
 * one header table and one line table in an OutStoreRoomData. DelGatherOutStoreRoomData deletes
 * lines row by row.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Storeroom;


namespace EntityDAO.His.Storeroom
{
    public partial class OutStoreRoomDAO : IEntityDAO
    {

        /// <summary>
        /// Returns one row per department and item detail with the net quantity, split into YBMONEY
        /// for items whose RECIPROCITY does not start with 特殊 and TSMONEY for those that do. The
        /// start time is inclusive and the end time exclusive. The outer GROUP BY merges issue and
        /// return rows that share every key. Each branch fills one money column and puts 0 in the
        /// other, so summing gives two separate net totals.
        /// </summary>
        public DataSet FindMaterialOfficeLyDetailInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            string sql = "";
            string sqlOfficeId = "";
            string sqlOfficeIdC = "";
            DataSet result = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();

            // Only an empty string drops the department filter. A null officeId is not equal to
            // "", so the filter is still added.
            if ("" != officeId)
            {
                // Issue branches filter on the receiving unit (ACCEPTUNITID). Return branches
                // filter on DEPARTMENTID, so the department check needs two fragments.
                sqlOfficeId = " AND ACCEPTUNITID = :OFFICEID";
                sqlOfficeIdC = " AND DEPARTMENTID = :OFFICEID";
            }
            try
            {
                // Money per inner group is ROUND(SUM(BUYPRICE/CHANGERATIO*AMOUNT),2). For example,
                // BUYPRICE 12, CHANGERATIO 10 and AMOUNT 5 give 6.00. Rounding happens inside each
                // branch before issues and returns are netted. Return branches accept three
                // withdraw modes and need WITHDRAWSTATE = 1. Issue branches need OUTSTORAGESTATE =
                // 1 and mode 领用.
                sql = @" SELECT OFFICEID,LEECHDOMDETAILNO,SPECS,UNIT,BUYPRICE,科室,RECIPROCITY,TRADENAME,BARCODE,PRODUCTAREA,CHANGERATIO,SUM(AMOUNT) AS AMOUNT,SUM(YBMONEY) AS YBMONEY,SUM(TSMONEY) AS TSMONEY FROM (
 SELECT T_OFFICE.OFFICEID,TD.LEECHDOMDETAILNO,TD.SPECS,TD.UNIT,TD.BUYPRICE,T_OFFICE.OFFICE AS 科室,TC.RECIPROCITY,TD.TRADENAME,TD.BARCODE,TD.PRODUCTAREA,TD.CHANGERATIO,
 SUM(TL.AMOUNT) AS AMOUNT,ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT),2) AS YBMONEY,0 AS TSMONEY
 FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE
 WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID 
 AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1 AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME AND TS.OUTUNITID = :OUTUNITID  
 AND TC.RECIPROCITY NOT LIKE '特殊%' AND TS.OUTSTORAGEMODE = '领用'"+ sqlOfficeId + @"
 GROUP BY T_OFFICE.OFFICEID,TD.LEECHDOMDETAILNO,TD.SPECS,TD.UNIT,TD.BUYPRICE,T_OFFICE.OFFICE,TC.RECIPROCITY,TD.TRADENAME ,TD.BARCODE ,TD.PRODUCTAREA ,TD.CHANGERATIO
 UNION ALL 
 SELECT T_OFFICE.OFFICEID,TD.LEECHDOMDETAILNO,TD.SPECS,TD.UNIT,TD.BUYPRICE, T_OFFICE.OFFICE AS 科室,TC.RECIPROCITY,TD.TRADENAME ,TD.BARCODE  ,TD.PRODUCTAREA,
 TD.CHANGERATIO,SUM(TL.AMOUNT) AS AMOUNT,0 AS YBMONEY,ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT),2) AS TSMONEY FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,
 T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID 
 AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1 AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME AND TS.OUTUNITID = :OUTUNITID  
 AND TC.RECIPROCITY LIKE '特殊%' AND TS.OUTSTORAGEMODE = '领用'" + sqlOfficeId + @" 
 GROUP BY T_OFFICE.OFFICEID,TD.LEECHDOMDETAILNO,TD.SPECS,TD.UNIT,TD.BUYPRICE,T_OFFICE.OFFICE,TC.RECIPROCITY,TD.TRADENAME ,TD.BARCODE ,TD.PRODUCTAREA ,TD.CHANGERATIO
 UNION ALL 
 SELECT  T_OFFICE.OFFICEID,TD.LEECHDOMDETAILNO,TD.SPECS,TD.UNIT,TD.BUYPRICE, T_OFFICE.OFFICE AS 科室,TC.RECIPROCITY,TD.TRADENAME ,TD.BARCODE  ,TD.PRODUCTAREA ,TD.CHANGERATIO,-1*SUM(TL.WITHDRAWAMOUNT) AS AMOUNT,-1*ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT),2) AS YBMONEY,0 AS TSMONEY
 FROM T_WITHDRAW_LEECHDOM AS TW,T_LISTWITH_LEECHDOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货' OR TW.WITHDRAWMODE = '二级库退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO
 AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.AUDITINGTIME >= :STARTTIME 
 AND TW.AUDITINGTIME < :ENDTIME" + sqlOfficeIdC + @" AND TW.WITHDRAWUNITID = :OUTUNITID AND TC.RECIPROCITY NOT LIKE '特殊%' AND TW.WITHDRAWSTATE = 1
 GROUP BY T_OFFICE.OFFICEID,TD.LEECHDOMDETAILNO,TD.SPECS,TD.UNIT,TD.BUYPRICE,T_OFFICE.OFFICE,TC.RECIPROCITY,TD.TRADENAME ,TD.BARCODE ,TD.PRODUCTAREA ,TD.CHANGERATIO 
 UNION ALL
 SELECT T_OFFICE.OFFICEID,TD.LEECHDOMDETAILNO,TD.SPECS,TD.UNIT,TD.BUYPRICE, T_OFFICE.OFFICE AS 科室,TC.RECIPROCITY,TD.TRADENAME ,TD.BARCODE  ,TD.PRODUCTAREA ,TD.CHANGERATIO,
 -1*SUM(TL.WITHDRAWAMOUNT) AS AMOUNT,0 AS YBMONEY,-1*ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT),2) AS TSMONEY FROM T_WITHDRAW_LEECHDOM AS TW,T_LISTWITH_LEECHDOM AS TL,
 T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货' OR TW.WITHDRAWMODE = '二级库退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO
 AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.AUDITINGTIME >= :STARTTIME 
 AND TW.AUDITINGTIME < :ENDTIME" + sqlOfficeIdC + @" AND TW.WITHDRAWUNITID = :OUTUNITID AND TC.RECIPROCITY LIKE '特殊%' AND TW.WITHDRAWSTATE = 1
 GROUP BY T_OFFICE.OFFICEID,TD.LEECHDOMDETAILNO,TD.SPECS,TD.UNIT,TD.BUYPRICE,T_OFFICE.OFFICE,TC.RECIPROCITY,TD.TRADENAME ,TD.BARCODE ,TD.PRODUCTAREA ,TD.CHANGERATIO
 ) T
	GROUP BY OFFICEID,LEECHDOMDETAILNO,SPECS,UNIT,BUYPRICE,科室,RECIPROCITY,TRADENAME,BARCODE,PRODUCTAREA,CHANGERATIO
	ORDER BY 科室,RECIPROCITY,TRADENAME";
                
                parameters.Add(":OUTUNITID", outUnitID);
                // The :OFFICEID parameter is added even when the department fragments are empty
                // and the SQL does not reference it.
                parameters.Add(":OFFICEID", officeId);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                // The query fills the DataSet created above. Rows come back sorted by department,
                // RECIPROCITY, then trade name.
                data.ExecuteDataset(sql, parameters, result);
                return result;
            }
            catch (Exception ex)
            {
                // Any failure, including a database error, reaches the caller as a LogonException
                // with the original message and the original exception as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医材药库领用汇总报表数据获取
        /// </summary>
        /// <param name="outUnitID">药库ID</param>
        /// <param name="officeId">科室id，为空表示不区分科室</param>
        /// <param name="startTime">查询起始时间</param>
        /// <param name="endTime">查询结束时间</param>
        /// <returns></returns>
        public DataSet FindMaterialOfficeLySumInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            string sql = "";
            string sqlOfficeId = "";
            string sqlOfficeIdC = "";
            DataSet result = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();

            // The same rule as in the detail report applies here: only "" skips the department
            // filter.
            if ("" != officeId)
            {
                sqlOfficeId = " AND ACCEPTUNITID = :OFFICEID";
                sqlOfficeIdC = " AND DEPARTMENTID = :OFFICEID";
            }
            try
            {
                // Unlike the detail report, special and non-special rows both go into the single
                // MONEY column. The rows stay apart because RECIPROCITY is a grouping key. Items
                // are not listed one by one; rows are keyed by department, RECIPROCITY, spec, unit
                // and buy price. Under SQL semantics, a NULL RECIPROCITY matches neither LIKE nor
                // NOT LIKE, so such rows appear in no branch.
                sql = @"SELECT OFFICEID,科室,RECIPROCITY,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY,SPECS,UNIT,BUYPRICE FROM 
(SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE AS 科室,TC.RECIPROCITY,SUM(TL.AMOUNT) AS AMOUNT,
ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT),2) AS MONEY,TD.SPECS,TD.UNIT,TD.BUYPRICE 
 FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE 
 WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID 
 AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1 AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME AND TS.OUTUNITID = :OUTUNITID  
 AND TC.RECIPROCITY NOT LIKE '特殊%'AND TS.OUTSTORAGEMODE = '领用'" + sqlOfficeId + @"
 GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TC.RECIPROCITY,TD.SPECS,TD.UNIT,TD.BUYPRICE 
 UNION ALL 
 SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE AS 科室,TC.RECIPROCITY,SUM(TL.AMOUNT) AS AMOUNT,
 ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT),2) AS MONEY,TD.SPECS,TD.UNIT,TD.BUYPRICE 
 FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE 
 WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID 
 AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1 AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME AND TS.OUTUNITID = :OUTUNITID  
 AND TC.RECIPROCITY LIKE '特殊%'AND TS.OUTSTORAGEMODE = '领用'" + sqlOfficeId + @"  
 GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TC.RECIPROCITY,TD.SPECS,TD.UNIT,TD.BUYPRICE 
 UNION ALL 
 SELECT  T_OFFICE.OFFICEID,T_OFFICE.OFFICE AS 科室,TC.RECIPROCITY,-1*SUM(TL.WITHDRAWAMOUNT) AS AMOUNT,-1*ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT),2) AS MONEY,
 TD.SPECS,TD.UNIT,TD.BUYPRICE
 FROM T_WITHDRAW_LEECHDOM AS TW,T_LISTWITH_LEECHDOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE 
 WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货' OR TW.WITHDRAWMODE = '二级库退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO 
 AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID
 AND TW.AUDITINGTIME >= :STARTTIME AND TW.AUDITINGTIME < :ENDTIME " + sqlOfficeIdC + @" AND TW.WITHDRAWUNITID = :OUTUNITID 
 AND TC.RECIPROCITY NOT LIKE '特殊%' AND TW.WITHDRAWSTATE = 1 
 GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TC.RECIPROCITY,TD.SPECS,TD.UNIT,TD.BUYPRICE 
 UNION ALL 
 SELECT T_OFFICE.OFFICEID, T_OFFICE.OFFICE AS 科室,TC.RECIPROCITY,-1*SUM(TL.WITHDRAWAMOUNT) AS AMOUNT,
 -1*ROUND(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT),2) AS MONEY,TD.SPECS,TD.UNIT,TD.BUYPRICE 
 FROM T_WITHDRAW_LEECHDOM AS TW,T_LISTWITH_LEECHDOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE 
 WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货' OR TW.WITHDRAWMODE = '二级库退货') 
 AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO 
 AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.AUDITINGTIME >= :STARTTIME 
 AND TW.AUDITINGTIME < :ENDTIME " + sqlOfficeIdC + @" AND TW.WITHDRAWUNITID = :OUTUNITID AND TC.RECIPROCITY LIKE '特殊%' 
 AND TW.WITHDRAWSTATE = 1 
 GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TC.RECIPROCITY,TD.SPECS,TD.UNIT,TD.BUYPRICE)	T
	GROUP BY OFFICEID,科室,RECIPROCITY,SPECS,UNIT,BUYPRICE
	ORDER BY 科室,RECIPROCITY";
                // The parameter names must match the :NAME placeholders in the SQL text. :OFFICEID
                // is bound even when unused.
                parameters.Add(":OUTUNITID", outUnitID);
                parameters.Add(":OFFICEID", officeId);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                // The result is ordered by department, then RECIPROCITY, with one net AMOUNT and
                // MONEY per group.
                data.ExecuteDataset(sql, parameters, result);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 低值易耗品领取统计报表查询
        /// </summary>
        /// <param name="officeId">科室</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindDzyhpInfo(string officeId, string startTime, string endTime)
        {
            // The whole body sits inside the try, so a failure while building the parameters is
            // also wrapped as a LogonException.
            try
            {
                DataSet result = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                string sql;
                // officeId is matched against the issuing unit (OUTUNITID) and the returning unit
                // (WITHDRAWUNITID), not against the receiving department. Receiving departments of
                // type 二级库 are excluded from issues. Returns accept only two withdraw modes here,
                // and the money sums are not rounded. The fifth branch adds VIRTUALMONEY from
                // T_COUNT_STORAGE. It takes (STORAGEUPERLIMIT-AMOUNT)*BUYPRICE for positive gaps
                // on items marked ISSETVIRTUAL = 是, with no division by CHANGERATIO. For example,
                // limit 100, amount 40 and price 2.5 give 150. That branch uses neither the time
                // range nor officeId, and it is grouped by the storage holder DRUGSTOREID.
                sql = @"SELECT 科室,OFFICEID,SUM(AMOUNT) AS AMOUNT,SUM(YBMONEY) AS YBMONEY,SUM(TSMONEY) AS TSMONEY,SUM(VIRTUALMONEY) AS VIRTUALMONEY FROM (
 SELECT T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,SUM(TL.AMOUNT) AS AMOUNT,SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT) AS YBMONEY,0 AS TSMONEY,0 AS VIRTUALMONEY
 FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE
 WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID 
 AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1 AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME AND TS.OUTUNITID = :OFFICEID AND T_OFFICE.OFFICETYPE <> '二级库' 
 AND TC.RECIPROCITY NOT LIKE '特殊%'
 GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID
 UNION ALL 
 SELECT T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,SUM(TL.AMOUNT) AS AMOUNT,0 AS YBMONEY,SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT) AS TSMONEY,0 AS VIRTUALMONEY
 FROM T_OUT_STOREROOM AS TS,T_OUTLIST_STOREROOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE
 WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID 
 AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1 AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME AND TS.OUTUNITID = :OFFICEID AND T_OFFICE.OFFICETYPE <> '二级库'
 AND TC.RECIPROCITY LIKE '特殊%'
 GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID 
 UNION ALL 
 SELECT  T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,-1*SUM(TL.WITHDRAWAMOUNT) AS AMOUNT,-1*SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT) AS YBMONEY,0 AS TSMONEY,0 AS VIRTUALMONEY
 FROM T_WITHDRAW_LEECHDOM AS TW,T_LISTWITH_LEECHDOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE
 WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO
 AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.AUDITINGTIME >= :STARTTIME 
 AND TW.AUDITINGTIME < :ENDTIME AND TW.WITHDRAWUNITID = :OFFICEID AND TC.RECIPROCITY NOT LIKE '特殊%' AND TW.WITHDRAWSTATE = 1
 GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID 
 UNION ALL 
 SELECT  T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,-1*SUM(TL.WITHDRAWAMOUNT) AS AMOUNT,0 AS YBMONEY,-1*SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT) AS TSMONEY,0 AS VIRTUALMONEY
 FROM T_WITHDRAW_LEECHDOM AS TW,T_LISTWITH_LEECHDOM AS TL,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE
 WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO 
 AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.AUDITINGTIME >= :STARTTIME AND TW.AUDITINGTIME < :ENDTIME 
 AND TW.WITHDRAWUNITID = :OFFICEID AND TC.RECIPROCITY LIKE '特殊%' AND TW.WITHDRAWSTATE = 1
 GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID 
 UNION ALL 
 SELECT T_OFFICE.OFFICE AS 科室,T_OFFICE.OFFICEID,0 AS AMOUNT,0 AS YBMONEY,0 AS TSMONEY,SUM((TS.STORAGEUPERLIMIT-TS.AMOUNT)*TD.BUYPRICE) AS VIRTUALMONEY
 FROM T_COUNT_STORAGE AS TS,T_CODEX AS TC,T_CODEX_DETAIL AS TD,T_OFFICE
 WHERE (TS.STORAGEUPERLIMIT-TS.AMOUNT)>0 AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.ISSETVIRTUAL='是' AND T_OFFICE.OFFICEID=TS.DRUGSTOREID 
 AND TS.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMCLASS = '医材'
 GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID )  T
 GROUP BY 科室,OFFICEID
 ORDER BY 科室";

             

                // The same :OFFICEID value serves as both the issuing-unit filter and the
                // returning-unit filter in all four movement branches.
                parameters.Add(":OFFICEID", officeId);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                // The result holds one row per department, sorted by department name. The columns
                // are net AMOUNT, YBMONEY, TSMONEY and VIRTUALMONEY.
                data.ExecuteDataset(sql, parameters, result);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得库房出库登记主表信息
        /// </summary>
        /// <param name="outstorageNo">出库流水号</param>
        /// <param name="officeType">出库单位,药库为药房,非药库为库房</param>
        /// <param name="storeroomId">库房id</param>
        /// <returns>详细</returns>
        public OutStoreRoomData FindByOutStorageNo(string outstorageNo, string officeType, string storeroomId)
        {
            // The header query adds the maker's name from T_OPERATOR and the issuing unit's
            // OFFICETYPE. Both are inner joins, so a header whose maker or unit has no match
            // returns no row. Unlike the report queries, this SQL uses @-prefixed parameters.
            string sql = "SELECT A.* ,C.OPERATORNAME AS TABLEMAKER,T_OFFICE.OFFICETYPE AS OUTOFFICETYPE FROM T_OUT_STOREROOM A ,T_OPERATOR C,T_OFFICE WHERE  A.TABLEMAKERID=C.OPERATORID AND OUTSTORAGENO=@OUTSTORAGENO AND A.OUTUNITID = T_OFFICE.OFFICEID";
            string sqlOut;

            // Only the exact value 药库 reads batch stock from T_MEDIC_STORAGE keyed by PHARMACYID.
            // Any other value, including null, reads T_TWO_STORAGE keyed by DRUGSTOREID.
            if ("药库" == officeType)
            {
                // Subquery B renames LEECHDOMDETAILNO to LEECHDOMNO and TRADENAME to LEECHDOMNAME,
                // so line items join on the detail number. PACKRETAILPRICE is
                // RETAILPRICE*CHANGERATIO; for example, 0.5 with ratio 20 gives 10.
                // STOREROOMAMOUNT is the stock of that item and batch in storeroomId. The stock
                // table is an inner join on LEECHDOMNO and BATCHSERIAL, so a line with no stock
                // row for that batch and storeroom is left out.
                sqlOut = @"SELECT A.* ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE,C.AMOUNT AS STOREROOMAMOUNT,RECIPROCITY,B.BARCODE 
FROM T_OUTLIST_STOREROOM A, (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO  FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) AS B,T_MEDIC_STORAGE AS C  WHERE A.LEECHDOMNO=B.LEECHDOMNO AND  A.OUTSTORAGENO=@OUTSTORAGENO AND A.LEECHDOMNO = C.LEECHDOMNO AND A.BATCHSERIAL = C.BATCHSERIAL AND C.PHARMACYID = @PHARMACYID ORDER BY A.SMALLSTORAGENO";
            }
            else
            {
                sqlOut = @"SELECT A.* ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.CHANGERATIO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,A.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE,c.AMOUNT as STOREROOMAMOUNT,RECIPROCITY,B.BARCODE 
FROM T_OUTLIST_STOREROOM A, (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) as B,T_TWO_STORAGE as c  WHERE A.LEECHDOMNO=B.LEECHDOMNO AND  A.OUTSTORAGENO=@OUTSTORAGENO and a.LEECHDOMNO = c.LEECHDOMNO and a.BATCHSERIAL = c.BATCHSERIAL and c.DRUGSTOREID = @PHARMACYID ORDER BY A.SMALLSTORAGENO";
            }

            // Both queries fill named tables inside this one typed dataset, which is returned even
            // when no rows match.
            OutStoreRoomData dataset = new OutStoreRoomData();
            try
            {
                // A null number loads every header row and leaves the line table unfilled. The
                // sqlOut text built above is then not used.
                if (outstorageNo == null)
                    data.ExecuteDataset("SELECT * FROM T_OUT_STOREROOM ", dataset, "T_OUT_STOREROOM");
                else
                {
                    QueryParameterCollection parameters = new QueryParameterCollection(1);
                    parameters.Add("@OUTSTORAGENO", outstorageNo);
                    // The header goes into table T_OUT_STOREROOM and the lines into
                    // T_OUTLIST_STOREROOM. These table names must match the tables of
                    // OutStoreRoomData.
                    data.ExecuteDataset(sql, parameters, dataset, "T_OUT_STOREROOM");

                    // This second collection binds @PHARMACYID to storeroomId. The same parameter
                    // name serves both stock tables, even though the column differs.
                    QueryParameterCollection parameters1 = new QueryParameterCollection(2);
                    parameters1.Add("@OUTSTORAGENO", outstorageNo);
                    parameters1.Add("@PHARMACYID", storeroomId);

                    data.ExecuteDataset(sqlOut, parameters1, dataset, "T_OUTLIST_STOREROOM");
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            return dataset;
        }
        /// <summary>
        /// 删除医材出库明细数据
        /// </summary>
        /// <param name="ClientDelData">待删除的明细数据</param>
        public void DelGatherOutStoreRoomData(DataTable ClientDelData)
        {
            try
            {
                // Each ParamField pairs a SQL placeholder with the DataRow column whose value
                // fills it. Each placeholder here uses the column of the same name.
                SqlStruct sqlstru = new SqlStruct();
                // The delete removes every line that has the row's item number and out-storage
                // number, so duplicates of that pair all go together.
                sqlstru.SqlString = "DELETE FROM T_OUTLIST_STOREROOM  WHERE LEECHDOMNO=:LEECHDOMNO AND OUTSTORAGENO=:OUTSTORAGENO";
                sqlstru.ParamFields = new ParamField[] {
				    new ParamField(":LEECHDOMNO","LEECHDOMNO"),
				    new ParamField(":OUTSTORAGENO","OUTSTORAGENO")
				    };
                // Each row causes one ExecuteNonQuery call, and an empty table causes none. An
                // exception stops the loop at the failing row, and the rows after it are not
                // attempted.
                foreach (DataRow dr in ClientDelData.Rows)
                {
                    data.ExecuteNonQuery(dr, sqlstru);
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, the failure is rethrown as a LogonException that keeps
                // the original message and inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
