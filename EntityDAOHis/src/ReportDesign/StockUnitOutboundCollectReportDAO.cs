/*
 * Produces a cost summary of medical-supply stock leaving storerooms, netted against withdrawals,
 * per storeroom, stock unit and receiving office. A single method chooses one of two nearly
 * identical SQL texts depending on whether the injected IDataAccess reports an Oracle database. It
 * appends optional storeroom and stock-unit filters, binds matching parameters, and fills one
 * DataSet table. Only the constructor taking IDataAccess makes the object usable; the
 * parameterless one leaves data null, so the report call then fails and is rethrown as a
 * LogonException.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 成本核算
    /// </summary>
    public class StockUnitOutboundCollectReportDAO
    {
        /// <summary>
        /// Data-access object used by the single report method. It is also asked for DatabaseType
        /// to choose which SQL text to run.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// An instance built this way has no data-access object, so
        /// GetStockUnitOutboundCollectReport fails with a LogonException.
        /// </summary>
        public StockUnitOutboundCollectReportDAO()
        {

        }
        public StockUnitOutboundCollectReportDAO( IDataAccess data )
        {
            this.data = data;
        }


        /// <summary>
        /// 获取医材出库汇总数据集合
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="officeID">出库库房</param>
        /// <param name="unitID">核算单位</param>
        public DataSet GetStockUnitOutboundCollectReport (DateTime startTime, DateTime endTime, string unitID, string officeID)
        {
            // The SQL text and the filter fragments start empty, so a filter that is off adds
            // nothing when concatenated.
            string sqlstr = string.Empty;
            string sqlStr1 = string.Empty;
            string sqlStr2 = string.Empty;
            string stockUnitStr = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                // Parameters start empty, and each branch below clears the collection again before
                // adding, so only that branch's names are bound.
                QueryParameterCollection queryParams = new QueryParameterCollection();
                // The value "-1" for officeID means every outbound storeroom. Otherwise the
                // outbound half filters on T_OUT_STOREROOM.OUTUNITID and the withdrawal half on
                // A.WITHDRAWUNITID, each under its own placeholder name.
                if (officeID != "-1")
                {
                    sqlStr1 = " AND T_OUT_STOREROOM.OUTUNITID = @OFFICEID ";
                    sqlStr2 = " AND A.WITHDRAWUNITID = @OFFICEID2 ";
                }
                // The value "-1" for unitID means every stock unit. Otherwise a WHERE is put on
                // the outer derived table T, after the UNION ALL, so it limits outbound and
                // withdrawal rows alike.
                if (unitID != "-1")
                {
                    stockUnitStr = " WHERE T.STOCKUNITID=@STOCKUNITID ";
                }
                // The two texts differ in two ways. The Oracle one wraps the columns SHARE,
                // EXPLAIN, CHARACTER, STORAGE, SOURCE and RATIO in double quotes built from '"'
                // characters, and it gives the withdrawal half its own time placeholders
                // @STARTIME2 and @ENDTIME2. In both texts, the derived table aliased T_CODEX joins
                // T_CODEX to T_CODEX_DETAIL and exposes LEECHDOMDETAILNO as LEECHDOMNO. Lines
                // therefore match on the detail number, while class and CHANGERATIO come from the
                // master row.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // The outbound half takes audited outbound lines with AUDITINGTIME in
                    // [startTime, endTime) and catalogue class '医材'. It finds the stock unit
                    // through T_MEDIC_STORAGE by batch serial, drug number and outbound pharmacy.
                    // Buy and wholesale values are price times amount divided by CHANGERATIO, and
                    // retail is the stored MONEY. Example: amount 100 at buy price 2.0 with
                    // CHANGERATIO 10 gives 20. Rows are grouped by outbound storeroom (STORAGE),
                    // stock unit and receiving office (PHARMACY).
                    sqlstr = @" SELECT T.STORAGE STOREROOM, T.PHARMACY OFFICE, T.STOCKUNITID, T.UNITNAME, SUM(T.BUYPRICE) AS SUMBUYPRICE,SUM(T.WHOLESALEPRICE) AS SUMWHOLESALEPRICE,SUM(T.RETAILPRICE) AS SUMRETAILPRICE " +
                                "  FROM " +
                                " ( SELECT O.OFFICE " +
                                "  PHARMACY,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,O2.OFFICE AS STORAGE, " +
                                " SUM(T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/T_CODEX.CHANGERATIO) AS BUYPRICE, " +
                                " SUM(T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/T_CODEX.CHANGERATIO) AS WHOLESALEPRICE, " +
                                " SUM(T_OUTLIST_STOREROOM.MONEY) AS RETAILPRICE " +
                                " FROM " +
                                " T_STOCK_UNIT,T_OUTLIST_STOREROOM,T_OFFICE O,T_MEDIC_STORAGE M,T_OFFICE O2, " +
                                " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
                                " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                                '"' + "SHARE" + '"' + "," + '"' + "EXPLAIN" + '"' + ", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, " + '"' + "CHARACTER" + '"' + ", " +
                                " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, " + '"' + "STORAGE" + '"' + ", " +
                                " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                                " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                                " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, " + '"' + "SOURCE" + '"' + ", BUYPRICE, MEDICARETYPE, BID , " +
                                '"' + "RATIO" + '"' + ", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                                " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                                " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                                " FROM T_CODEX ,T_CODEX_DETAIL " +
                                " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                                " ORDER BY LEECHDOMNO ) T_CODEX,T_OUT_STOREROOM " +
                                " WHERE T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO AND " +
                                " M.STOCKUNITID =T_STOCK_UNIT.STOCKUNITID " +
                                " AND T_OUTLIST_STOREROOM.LEECHDOMNO=T_CODEX.LEECHDOMNO AND O.OFFICEID = T_OUT_STOREROOM.ACCEPTUNITID " +
                                " AND M.BATCHSERIAL = T_OUTLIST_STOREROOM.BATCHSERIAL AND M.LEECHDOMNO = T_OUTLIST_STOREROOM.LEECHDOMNO " +
                                " AND M.PHARMACYID = T_OUT_STOREROOM.OUTUNITID AND T_CODEX.LEECHDOMCLASS = '医材' " +
                                " AND O2.OFFICEID = T_OUT_STOREROOM.OUTUNITID " +
                                " AND T_OUT_STOREROOM.AUDITINGTIME>=@STARTIME AND T_OUT_STOREROOM.AUDITINGTIME<@ENDTIME " +
                                sqlStr1 +
                                " GROUP BY O2.OFFICE,T_STOCK_UNIT.STOCKUNITID,O.OFFICE,T_STOCK_UNIT.UNITNAME " +
                                " UNION ALL " +
                                " SELECT H.OFFICE PHARMACY,F.STOCKUNITID,F.UNITNAME,O2.OFFICE STORAGE, " +
                                " -SUM(D.WITHDRAWAMOUNT*D.BUYPRICE/C.CHANGERATIO) AS BUYPRICE, " +
                                " -SUM(D.WITHDRAWAMOUNT*D.WHOLESALEPRICE/C.CHANGERATIO) AS WHOLESALEPRICE, " +
                                " -SUM(D.MONEY) AS RETAILPRICE " +
                                " FROM ( " +
                                " SELECT CURRENCYNAME,LEECHDOMCHEMNAME,STROKENO,LEECHDOMCLASS, " +
                                " LEECHDOMUSE,RECIPEHEADSHIP,DOSAGETYPE,TOXICITY,"+'"'+"SHARE"+'"'+","+'"'+"EXPLAIN"+'"'+",ARCHIVESTIME,STOPTIME " +
                                " ,LEECHDOMALIAS,"+'"'+"CHARACTER"+'"'+",FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY " +
                                " ,BADNESSFEEDBACK,"+'"'+"STORAGE"+'"'+",LEECHDOMDETAILNO AS LEECHDOMNO,SPECS,PACK,UNIT,DOSAGEUNIT, " +
                                " CHANGERATIO,BARCODE,GMP,PRODUCTAREA,RATIFYNO,REGISTERBRAND,OUTPATIENTUNIT,INHOSPITALUNIT " +
                                " ,WORTH,"+'"'+"SOURCE"+'"'+",BUYPRICE,MEDICARETYPE,BID,"+'"'+"RATIO"+'"'+",WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO " +
                                " ,RETAILPRICE,BATCHCALCULATE,TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO " +
                                " ,T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                                " FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO " +
                                " ORDER BY LEECHDOMNO " +
                                " ) C,T_WITHDRAW_LEECHDOM A,T_LISTWITH_LEECHDOM D,T_STOCK_UNIT F,T_LISTDRUG_STORAGE G,T_OFFICE O2,T_OFFICE H " +
                                " WHERE A.WITHDRAWMODE<>'库房退货' AND C.LEECHDOMNO = D.LEECHDOMNO " +
                                " AND A.WITHDRAWNO = D.WITHDRAWNO AND C.LEECHDOMCLASS = '医材' " +
                                " AND A.AUDITINGTIME>=@STARTIME2 AND A.AUDITINGTIME<@ENDTIME2 " +
                                " AND G.DRUGSTOREID = A.DEPARTMENTID AND H.OFFICEID= A.DEPARTMENTID " +
                                " AND F.STOCKUNITID = G.STOCKUNITID AND G.BATCHSERIAL = D.BATCHSERIAL " +
                                " AND O2.OFFICEID = A.WITHDRAWUNITID " +
                                sqlStr2 +
                                " GROUP BY O2.OFFICE,F.STOCKUNITID,H.OFFICE,F.UNITNAME " +
                                " ) T " +
                                stockUnitStr + 
                                " GROUP BY  T.STORAGE,T.STOCKUNITID,T.PHARMACY,T.UNITNAME ORDER BY T.STORAGE,T.STOCKUNITID,T.PHARMACY ";

                    // The Add calls follow the order in which the placeholders appear in the
                    // Oracle SQL text; keep the two in step when editing either.
                    queryParams.Clear();
                    queryParams.Add( "@STARTIME",startTime );
                    queryParams.Add("@ENDTIME", endTime); 
                    // The office parameter is added only when the fragment holding its placeholder
                    // was appended to the outbound half.
                    if (officeID != "-1")
                    {
                        queryParams.Add("@OFFICEID", officeID);
                    }
                    // The Oracle text names the withdrawal window separately, so the same two
                    // times are added again under the second pair of names.
                    queryParams.Add("@STARTIME2", startTime);
                    queryParams.Add("@ENDTIME2", endTime); 
                    // Same condition as the first office filter, because sqlStr2 was appended
                    // under the same test.
                    if (officeID != "-1")
                    {
                        queryParams.Add("@OFFICEID2", officeID);
                    }
                    // The stock-unit parameter binds the outer WHERE placed after the UNION ALL.
                    if (unitID != "-1")
                    {
                        queryParams.Add("@STOCKUNITID", unitID);
                    }
                }
                else
                {
                    // The withdrawal half, the same in both texts, takes audited withdrawals with
                    // AUDITINGTIME in [startTime, endTime), a mode other than '库房退货' and class
                    // '医材'. It finds the stock unit through T_LISTDRUG_STORAGE by department and
                    // batch serial and negates its three sums. PHARMACY is the withdrawing
                    // department and STORAGE the withdraw unit. The outer query sums both halves
                    // per storeroom, stock unit and office. Example: outbound buy value 20 and a
                    // withdrawal of 30 at 2.0 with CHANGERATIO 10 (-6) leave SUMBUYPRICE 14.
                    sqlstr = @" SELECT T.STORAGE STOREROOM, T.PHARMACY OFFICE, T.STOCKUNITID, T.UNITNAME, SUM(T.BUYPRICE) AS SUMBUYPRICE,SUM(T.WHOLESALEPRICE) AS SUMWHOLESALEPRICE,SUM(T.RETAILPRICE) AS SUMRETAILPRICE " +
                                "  FROM " +
                                " ( SELECT O.OFFICE " +
                                "  PHARMACY,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,O2.OFFICE AS STORAGE, " +
                                " SUM(T_OUTLIST_STOREROOM.BUYPRICE*T_OUTLIST_STOREROOM.AMOUNT/T_CODEX.CHANGERATIO) AS BUYPRICE, " +
                                " SUM(T_OUTLIST_STOREROOM.WHOLESALEPRICE*T_OUTLIST_STOREROOM.AMOUNT/T_CODEX.CHANGERATIO) AS WHOLESALEPRICE, " +
                                " SUM(T_OUTLIST_STOREROOM.MONEY) AS RETAILPRICE " +
                                " FROM " +
                                " T_STOCK_UNIT,T_OUTLIST_STOREROOM,T_OFFICE O,T_MEDIC_STORAGE M,T_OFFICE O2, " +
                                " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
                                " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                                " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                                " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                                " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                                " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                                " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                                " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                                " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                                " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                                " FROM T_CODEX ,T_CODEX_DETAIL " +
                                " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                                " ORDER BY LEECHDOMNO ) T_CODEX,T_OUT_STOREROOM " +
                                " WHERE T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO AND " +
                                " M.STOCKUNITID =T_STOCK_UNIT.STOCKUNITID " +
                                " AND T_OUTLIST_STOREROOM.LEECHDOMNO=T_CODEX.LEECHDOMNO AND O.OFFICEID = T_OUT_STOREROOM.ACCEPTUNITID " +
                                " AND M.BATCHSERIAL = T_OUTLIST_STOREROOM.BATCHSERIAL AND M.LEECHDOMNO = T_OUTLIST_STOREROOM.LEECHDOMNO " +
                                " AND M.PHARMACYID = T_OUT_STOREROOM.OUTUNITID AND T_CODEX.LEECHDOMCLASS = '医材' " +
                                " AND O2.OFFICEID = T_OUT_STOREROOM.OUTUNITID " +
                                " AND T_OUT_STOREROOM.AUDITINGTIME>=@STARTIME AND T_OUT_STOREROOM.AUDITINGTIME<@ENDTIME " +
                                sqlStr1 +
                                " GROUP BY O2.OFFICE,T_STOCK_UNIT.STOCKUNITID,O.OFFICE,T_STOCK_UNIT.UNITNAME " +
                                " UNION ALL " +
                                " SELECT H.OFFICE PHARMACY,F.STOCKUNITID,F.UNITNAME,O2.OFFICE STORAGE, " +
                                " -SUM(D.WITHDRAWAMOUNT*D.BUYPRICE/C.CHANGERATIO) AS BUYPRICE, " +
                                " -SUM(D.WITHDRAWAMOUNT*D.WHOLESALEPRICE/C.CHANGERATIO) AS WHOLESALEPRICE, " +
                                " -SUM(D.MONEY) AS RETAILPRICE " +
                                " FROM ( " +
                                " SELECT CURRENCYNAME,LEECHDOMCHEMNAME,STROKENO,LEECHDOMCLASS, " +
                                " LEECHDOMUSE,RECIPEHEADSHIP,DOSAGETYPE,TOXICITY,SHARE,EXPLAIN,ARCHIVESTIME,STOPTIME " +
                                " ,LEECHDOMALIAS,CHARACTER,FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY " +
                                " ,BADNESSFEEDBACK,STORAGE,LEECHDOMDETAILNO AS LEECHDOMNO,SPECS,PACK,UNIT,DOSAGEUNIT, " +
                                " CHANGERATIO,BARCODE,GMP,PRODUCTAREA,RATIFYNO,REGISTERBRAND,OUTPATIENTUNIT,INHOSPITALUNIT " +
                                " ,WORTH,SOURCE,BUYPRICE,MEDICARETYPE,BID,RATIO,WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO " +
                                " ,RETAILPRICE,BATCHCALCULATE,TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO " +
                                " ,T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                                " FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO " +
                                " ORDER BY LEECHDOMNO " +
                                " ) C,T_WITHDRAW_LEECHDOM A,T_LISTWITH_LEECHDOM D,T_STOCK_UNIT F,T_LISTDRUG_STORAGE G,T_OFFICE O2,T_OFFICE H " +
                                " WHERE A.WITHDRAWMODE<>'库房退货' AND C.LEECHDOMNO = D.LEECHDOMNO " +
                                " AND A.WITHDRAWNO = D.WITHDRAWNO AND C.LEECHDOMCLASS = '医材' " +
                                " AND A.AUDITINGTIME>=@STARTIME AND A.AUDITINGTIME<@ENDTIME " +
                                " AND G.DRUGSTOREID = A.DEPARTMENTID AND H.OFFICEID= A.DEPARTMENTID " +
                                " AND F.STOCKUNITID = G.STOCKUNITID AND G.BATCHSERIAL = D.BATCHSERIAL " +
                                " AND O2.OFFICEID = A.WITHDRAWUNITID " +
                                sqlStr2 +
                                " GROUP BY O2.OFFICE,F.STOCKUNITID,H.OFFICE,F.UNITNAME " +
                                " ) T " +
                                stockUnitStr +
                                " GROUP BY  T.STORAGE,T.STOCKUNITID,T.PHARMACY,T.UNITNAME ORDER BY T.STORAGE,T.STOCKUNITID,T.PHARMACY ";
                    // This text reuses @STARTIME and @ENDTIME in both halves, so the window pair
                    // is added only once.
                    queryParams.Clear();
                    queryParams.Add("@STARTIME", startTime);
                    queryParams.Add("@ENDTIME", endTime);
                    // Both office names are added together because both fragments were appended
                    // under this same test.
                    if (officeID != "-1")
                    {
                        queryParams.Add("@OFFICEID", officeID);
                        queryParams.Add("@OFFICEID2", officeID);
                    }
                    if (unitID != "-1")
                    {
                        queryParams.Add("@STOCKUNITID", unitID);
                    }
                }
                
                // Fills table "PH_StockUnitOutboundCollectReport" with STOREROOM, OFFICE,
                // STOCKUNITID, UNITNAME and the three sums, ordered by storeroom, stock unit and
                // office.
                data.ExecuteDataset( sqlstr,queryParams,ds,"PH_StockUnitOutboundCollectReport" );

                return ds;

            }
            catch (Exception ex)
            {
                // Any failure, including a null data object, is rethrown as LogonException. Its
                // message is the original message followed by "4==>", and the original exception
                // is kept as the inner exception.
                throw new LogonException(ex.Message + "4==>", ex);
            }
        }//GetStockUnitOutboundCollectReport
    }//END
}
