/*
 * Produces storeroom report figures from audited stock-in documents and storeroom-return documents
 * that fall in a time window, so that returns are netted against receipts for each stock unit.
 * Each query method builds its SQL text from string pieces chosen by the arguments, binds named
 * values in a QueryParameterCollection and runs the statement through the IDataAccess held in the
 * data field. Two GetStockUnitCollectReport overloads return summed buy, wholesale and retail
 * amounts. GetReportNum returns a document count. The data field is only assigned by the
 * constructor that takes an IDataAccess, and every query method reads it.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    ///  【PH63库存明细统计】单元统计查询和分类统计查询DAO
    /// </summary>
    public class StockUnitCollectReportDAO
    {
        #region 单元统计 带药用类别

        /// <summary>
        /// 单元统计 带药用类别
        /// </summary>
        /// <param name="UnitID">单元id</param>
        /// <param name="StoreID">库房id</param>
        /// <param name="LeechdomClass">药用类别</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetStockUnitCollectReport(string UnitID, string StoreID,string LeechdomClass, DateTime StartTime, DateTime EndTime)
        {
            DataSet ds = new DataSet();
            string strSql = string.Empty;
            string strUnit = string.Empty;
            // strClassWhere holds an extra AND clause for the outer WHERE, and strClassField holds
            // an extra column that is appended both to the outer SELECT list and to the outer
            // GROUP BY.
            string strClassWhere = string.Empty;
            string strClassField = string.Empty;
            try
            {
                QueryParameterCollection paras = new QueryParameterCollection();
                // Three cases on LeechdomClass. "全部" gives no filter but one row per class. An
                // empty string gives no filter and no class column, so there is one row per office
                // and unit. Any other value both filters on that class and keeps the class column.
                // A null value equals neither literal, so it takes the third branch.
                if (LeechdomClass == "全部")
                {
                    strClassWhere = "";
                    // The same text goes after SUMRETAILPRICE and after the outer GROUP BY list,
                    // so the selected class column is always a grouping column.
                    strClassField = " , LeechdomClass";
                }
                if (LeechdomClass == "")
                {
                    strClassWhere = "";
                    strClassField = "";
                }
                if (LeechdomClass != "全部" && LeechdomClass != "")
                {
                    strClassWhere = " AND LeechdomClass=@LEECHDOMCLASS";
                    strClassField = " , LeechdomClass";
                }
                // "-1" means every unit. " 1=1" keeps the WHERE valid when strClassWhere starts
                // with AND. For example, UnitID "-1" and class "X" give " WHERE 1=1 AND
                // LeechdomClass=@LEECHDOMCLASS".
                if(UnitID != "-1")
                {
                    strUnit = " stockunitid=@UNITID" + strClassWhere;            //单元id  可选项
                }
                else
                {
                    strUnit = " 1=1" + strClassWhere;            //单元id  可选项
                }
                // The Oracle and non-Oracle strings differ only in how they write SHARE, EXPLAIN,
                // CHARACTER, STORAGE, SOURCE and RATIO. Oracle gets them as double-quoted
                // identifiers. Any other edit must be made to both strings.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // The inner UNION ALL sums receipts per office, unit and class. Buy and
                    // wholesale prices are divided by CHANGERATIO and multiplied by the line
                    // amount, and retail takes MONEY as stored. Storeroom returns ('库房退货') are
                    // summed the same way but negated, so the outer SUM nets them. Example: a buy
                    // price of 12, a CHANGERATIO of 10 and 50 received give 60. Twenty returned
                    // give -24, so SUMBUYPRICE is 36. AUDITINGTIME must be at or after the start
                    // and before the end. The drug subquery exposes detail numbers as LEECHDOMNO,
                    // so list lines join on detail number.
                    strSql = " SELECT T.OFFICE ,T.STOCKUNITID,T.UNITNAME, " +
                  " SUM(T.BUYPRICE) AS SUMBUYPRICE, " +
                  " SUM(T.WHOLESALEPRICE) AS SUMWHOLESALEPRICE, " +
                  " SUM(T.RETAILPRICE) AS SUMRETAILPRICE " + strClassField +
                  " FROM " +
                  " ( " +
                  " SELECT T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.LEECHDOMCLASS, " +
                  " SUM(T_INLIST_STOREROOM.BUYPRICE/T_CODEX.CHANGERATIO*T_INLIST_STOREROOM.AMOUNT) AS BUYPRICE, " +
                  " SUM(T_INLIST_STOREROOM.WHOLESALEPRICE/T_CODEX.CHANGERATIO*T_INLIST_STOREROOM.AMOUNT) AS WHOLESALEPRICE, " +
                  " SUM(T_INLIST_STOREROOM.MONEY) AS RETAILPRICE " +
                  " FROM " +
                  " T_OFFICE,T_STOCK_UNIT,T_INLIST_STOREROOM, " +
                  " (" +
                    " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
                    " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                    " \"SHARE\", \"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, \"CHARACTER\", " +
                    " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, \"STORAGE\", " +
                    " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                    " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, \"SOURCE\", BUYPRICE, MEDICARETYPE, BID ," +
                    " \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                    " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                    " FROM T_CODEX ,T_CODEX_DETAIL " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                    " ORDER BY LEECHDOMNO " +
                    " ) " +
                    " T_CODEX,T_IN_STOREROOM " +
                    " WHERE T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO AND T_IN_STOREROOM.STOCKUNITID =T_STOCK_UNIT.STOCKUNITID " +
                    " AND T_IN_STOREROOM.STOREROOMID=T_OFFICE.OFFICEID AND T_INLIST_STOREROOM.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                    " AND T_IN_STOREROOM.AUDITINGTIME>=@STARTTIME1 AND T_IN_STOREROOM.AUDITINGTIME<@ENDTIME1 AND T_IN_STOREROOM.STOREROOMID = @STOREROOMID1 " +
                    " GROUP BY T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.LEECHDOMCLASS " +
                    " UNION ALL " +
                    " SELECT T_OFFICE.OFFICE,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.LEECHDOMCLASS, " +
                    " -SUM(T_LISTWITH_LEECHDOM.BUYPRICE/T_CODEX.CHANGERATIO*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT) AS BUYPRICE, " +
                    " -SUM(T_LISTWITH_LEECHDOM.WHOLESALEPRICE/T_CODEX.CHANGERATIO*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT) AS WHOLESALEPRICE, " +
                    " -SUM(T_LISTWITH_LEECHDOM.MONEY) AS RETAILPRICE " +
                    " FROM T_OFFICE,T_STOCK_UNIT,T_LISTWITH_LEECHDOM, " +
                    " (" +
                    " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                    " \"SHARE\", \"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, \"CHARACTER\", " +
                    " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, \"STORAGE\", " +
                    " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                    " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, \"SOURCE\", BUYPRICE, MEDICARETYPE, BID ," +
                    " \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                    " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                    " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                    " FROM T_CODEX ,T_CODEX_DETAIL " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                    " ORDER BY LEECHDOMNO " +
                    " ) " +
                    " T_CODEX,T_WITHDRAW_LEECHDOM " +
                    " WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO " +
                    " AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID=T_STOCK_UNIT.STOCKUNITID " +
                    " AND T_WITHDRAW_LEECHDOM.DEPARTMENTID=T_OFFICE.OFFICEID " +
                    " AND T_LISTWITH_LEECHDOM.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                    " AND T_WITHDRAW_LEECHDOM.AUDITINGTIME>=@STARTTIME2 " +
                    " AND T_WITHDRAW_LEECHDOM.AUDITINGTIME<@ENDTIME2 AND T_WITHDRAW_LEECHDOM.WITHDRAWMODE = '库房退货' AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = @STOREROOMID2 " +
                    " GROUP BY T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.LEECHDOMCLASS " +
                    " ) T " + " WHERE" + strUnit +
                    " GROUP BY  T.OFFICE ,T.STOCKUNITID,T.UNITNAME " + strClassField;
                }
                else
                {
                    // This holds the same query as the Oracle branch, with the reserved-looking
                    // column names left unquoted.
                    strSql = " SELECT T.OFFICE ,T.STOCKUNITID,T.UNITNAME, " +
                 " SUM(T.BUYPRICE) AS SUMBUYPRICE, " +
                 " SUM(T.WHOLESALEPRICE) AS SUMWHOLESALEPRICE, " +
                 " SUM(T.RETAILPRICE) AS SUMRETAILPRICE " + strClassField +
                 " FROM " +
                 " ( " +
                 " SELECT T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.LEECHDOMCLASS, " +
                 " SUM(T_INLIST_STOREROOM.BUYPRICE/T_CODEX.CHANGERATIO*T_INLIST_STOREROOM.AMOUNT) AS BUYPRICE, " +
                 " SUM(T_INLIST_STOREROOM.WHOLESALEPRICE/T_CODEX.CHANGERATIO*T_INLIST_STOREROOM.AMOUNT) AS WHOLESALEPRICE, " +
                 " SUM(T_INLIST_STOREROOM.MONEY) AS RETAILPRICE " +
                 " FROM " +
                 " T_OFFICE,T_STOCK_UNIT,T_INLIST_STOREROOM, " +
                 " (" +
                   " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
                   " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                   " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                   " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                   " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                   " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                   " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                   " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                   " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                   " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                   " FROM T_CODEX ,T_CODEX_DETAIL " +
                   " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                   " ORDER BY LEECHDOMNO " +
                   " ) " +
                   " T_CODEX,T_IN_STOREROOM " +
                   " WHERE T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO AND T_IN_STOREROOM.STOCKUNITID =T_STOCK_UNIT.STOCKUNITID " +
                   " AND T_IN_STOREROOM.STOREROOMID=T_OFFICE.OFFICEID AND T_INLIST_STOREROOM.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                   " AND T_IN_STOREROOM.AUDITINGTIME>=@STARTTIME1 AND T_IN_STOREROOM.AUDITINGTIME<@ENDTIME1 AND T_IN_STOREROOM.STOREROOMID = @STOREROOMID1 " +
                   " GROUP BY T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.LEECHDOMCLASS " +
                   " UNION ALL " +
                   " SELECT T_OFFICE.OFFICE,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.LEECHDOMCLASS, " +
                   " -SUM(T_LISTWITH_LEECHDOM.BUYPRICE/T_CODEX.CHANGERATIO*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT) AS BUYPRICE, " +
                   " -SUM(T_LISTWITH_LEECHDOM.WHOLESALEPRICE/T_CODEX.CHANGERATIO*T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT) AS WHOLESALEPRICE, " +
                   " -SUM(T_LISTWITH_LEECHDOM.MONEY) AS RETAILPRICE " +
                   " FROM T_OFFICE,T_STOCK_UNIT,T_LISTWITH_LEECHDOM, " +
                   " (" +
                   " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                   " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                   " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                   " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                   " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                   " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                   " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                   " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                   " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                   " FROM T_CODEX ,T_CODEX_DETAIL " +
                   " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                   " ORDER BY LEECHDOMNO " +
                   " ) " +
                   " T_CODEX,T_WITHDRAW_LEECHDOM " +
                   " WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO " +
                   " AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID=T_STOCK_UNIT.STOCKUNITID " +
                   " AND T_WITHDRAW_LEECHDOM.DEPARTMENTID=T_OFFICE.OFFICEID " +
                   " AND T_LISTWITH_LEECHDOM.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                   " AND T_WITHDRAW_LEECHDOM.AUDITINGTIME>=@STARTTIME2 " +
                   " AND T_WITHDRAW_LEECHDOM.AUDITINGTIME<@ENDTIME2 AND T_WITHDRAW_LEECHDOM.WITHDRAWMODE = '库房退货' AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = @STOREROOMID2 " +
                   " GROUP BY T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.LEECHDOMCLASS " +
                   " ) T " + " WHERE" + strUnit +
                   " GROUP BY  T.OFFICE ,T.STOCKUNITID,T.UNITNAME " + strClassField;
                }
                // Each half of the UNION has its own suffixed placeholders, so the same start, end
                // and storeroom values are bound twice. Values are added in the order their
                // placeholders appear in the SQL text.
                paras.Add("@STARTTIME1", StartTime);
                paras.Add("@ENDTIME1", EndTime);
                paras.Add("@STOREROOMID1", StoreID);
                paras.Add("@STARTTIME2", StartTime);
                paras.Add("@ENDTIME2", EndTime);
                paras.Add("@STOREROOMID2", StoreID);
                // These two conditions must match the ones that put @UNITID and @LEECHDOMCLASS
                // into the text. A placeholder with no value, or a value with no placeholder,
                // would leave the statement and the collection out of step.
                if (UnitID != "-1")
                {
                    paras.Add("@UNITID", UnitID);
                }
                if (LeechdomClass != "全部" && LeechdomClass != "")
                {
                    paras.Add("@LEECHDOMCLASS", LeechdomClass);
                }
                // Rows are loaded into a table named "PH_StockUnitCollect" inside the returned
                // DataSet.
                data.ExecuteDataset(strSql, paras, ds, "PH_StockUnitCollect");
                return ds;
            }
            catch (Exception ex)
            {
                // Every exception is rethrown as LogonException with the same message, and the
                // original is kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 单元统计 不带药用类别

        /// <summary>
        ///单元统计 不带药用类别
        /// </summary>
        /// <param name="UnitID">单元id</param>
        /// <param name="StoreID">库房id</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetStockUnitCollectReport(string UnitID, string StoreID,
           DateTime StartTime, DateTime EndTime)
        {
            // This overload has no class filter. Instead it splits each unit's totals by
            // DOSAGETYPE and LEECHDOMUSE. Unlike the overload with a class, it counts only
            // documents whose state column equals 1.
            DataSet ds = new DataSet();
            string strSql = string.Empty;
            string strUnit = string.Empty;
            try
            {

                
                QueryParameterCollection paras = new QueryParameterCollection();
                // The parameters are bound before the SQL is chosen. Order still follows the text:
                // the six window and storeroom values come first and @UNITID comes last, because
                // the unit filter sits after the UNION.
                paras.Add("@STARTTIME1", StartTime);
                paras.Add("@ENDTIME1", EndTime);
                paras.Add("@STOREROOMID1", StoreID);
                paras.Add("@STARTTIME2", StartTime);
                paras.Add("@ENDTIME2", EndTime);
                paras.Add("@STOREROOMID2", StoreID);
                // Here strUnit carries the WHERE keyword itself, so it is appended straight after
                // the alias T with no other outer condition.
                if (UnitID != "-1")
                {
                    paras.Add("@UNITID", UnitID);
                    strUnit = " where stockunitid=@UNITID ";            //单元id  可选项
                }
                else
                {
                    // With UnitID "-1", the outer query keeps every unit under a WHERE that is
                    // always true.
                    strUnit = " where 1=1 ";            //单元id  可选项
                }

                // As in the other overload, the two branches differ only in the quoting of SHARE,
                // EXPLAIN, CHARACTER, STORAGE, SOURCE and RATIO, so changes belong in both.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // Each inner group is rounded to two decimals before the outer sum, and
                    // returns are rounded and then negated. Example: two receipt groups of 10.004
                    // and 5.004 for the same unit, dosage type and use become 10.00 and 5.00, so
                    // SUMBUYPRICE is 15.00 and not 15.01. Receipts need INSTORAGESTATE = 1 and
                    // returns need WITHDRAWSTATE = 1. The window is the same: start inclusive, end
                    // exclusive.
                    strSql = " SELECT OFFICE, STOCKUNITID, UNITNAME,DOSAGETYPE,LEECHDOMUSE, SUM(T.BUYPRICE) AS SUMBUYPRICE,SUM(WHOLESALEPRICE) AS SUMWHOLESALEPRICE,SUM(RETAILPRICE) AS SUMRETAILPRICE " +
                    " FROM " +
                    " ( " +
                    " SELECT T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMUSE ," +
                    " ROUND(SUM(T_INLIST_STOREROOM.BUYPRICE / T_CODEX.CHANGERATIO * T_INLIST_STOREROOM.AMOUNT),2) AS BUYPRICE, " +
                    " ROUND(SUM(T_INLIST_STOREROOM.WHOLESALEPRICE / T_CODEX.CHANGERATIO * T_INLIST_STOREROOM.AMOUNT),2) AS WHOLESALEPRICE, " +
                    " ROUND(SUM(T_INLIST_STOREROOM.MONEY),2) AS RETAILPRICE " +
                    " FROM " +
                    " T_OFFICE,T_STOCK_UNIT,T_INLIST_STOREROOM, " +
                    " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
                      " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                      " \"SHARE\", \"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, \"CHARACTER\", " +
                      " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, \"STORAGE\", " +
                      " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                      " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                      " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, \"SOURCE\", BUYPRICE, MEDICARETYPE, BID ," +
                      " \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                      " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                      " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                      " FROM T_CODEX ,T_CODEX_DETAIL " +
                      " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                      " ORDER BY LEECHDOMNO " +
                      " ) " +
                      " T_CODEX,T_IN_STOREROOM " +
                      " WHERE T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO AND T_IN_STOREROOM.STOCKUNITID =T_STOCK_UNIT.STOCKUNITID " +
                      " AND T_IN_STOREROOM.STOREROOMID=T_OFFICE.OFFICEID AND T_INLIST_STOREROOM.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                      " AND T_IN_STOREROOM.INSTORAGESTATE = 1 " +
                      " AND T_IN_STOREROOM.AUDITINGTIME>=@STARTTIME1 AND T_IN_STOREROOM.AUDITINGTIME<@ENDTIME1 AND T_IN_STOREROOM.STOREROOMID =@STOREROOMID1 " +
                      " GROUP BY T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.DOSAGETYPE ,T_CODEX.LEECHDOMUSE" +
                      " UNION ALL " +
                      " SELECT T_OFFICE.OFFICE,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMUSE,"+
                      " -ROUND(SUM(T_LISTWITH_LEECHDOM.BUYPRICE / T_CODEX.CHANGERATIO * T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2) AS BUYPRICE, " +
                      " -ROUND(SUM(T_LISTWITH_LEECHDOM.WHOLESALEPRICE / T_CODEX.CHANGERATIO * T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2) AS WHOLESALEPRICE, " +
                      " -ROUND(SUM(T_LISTWITH_LEECHDOM.MONEY),2) AS RETAILPRICE " +
                      " FROM T_OFFICE,T_STOCK_UNIT,T_LISTWITH_LEECHDOM, " +
                      " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                      " \"SHARE\", \"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, \"CHARACTER\", " +
                      " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, \"STORAGE\", " +
                      " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                      " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                      " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, \"SOURCE\", BUYPRICE, MEDICARETYPE, BID ," +
                      " \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                      " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                      " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                      " FROM T_CODEX ,T_CODEX_DETAIL " +
                      " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                      " ORDER BY LEECHDOMNO " +
                      " ) " +
                      " T_CODEX,T_WITHDRAW_LEECHDOM " +
                      " WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO " +
                      " AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID=T_STOCK_UNIT.STOCKUNITID " +
                      " AND T_WITHDRAW_LEECHDOM.DEPARTMENTID=T_OFFICE.OFFICEID " +
                      " AND T_LISTWITH_LEECHDOM.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                      " AND T_WITHDRAW_LEECHDOM.AUDITINGTIME>=@STARTTIME2 AND T_WITHDRAW_LEECHDOM.AUDITINGTIME<@ENDTIME2 AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1 " +
                      " AND T_WITHDRAW_LEECHDOM.WITHDRAWMODE = '库房退货' AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = @STOREROOMID2 " +
                      " GROUP BY  T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.DOSAGETYPE ,T_CODEX.LEECHDOMUSE" +
                      " ) T" + strUnit + 
                      " GROUP BY OFFICE, STOCKUNITID, UNITNAME,DOSAGETYPE ,LEECHDOMUSE";
                }
                else
                {
                    // This holds the same query as the Oracle string above, with the unquoted
                    // column names.
                    strSql = " SELECT OFFICE, STOCKUNITID, UNITNAME,DOSAGETYPE,LEECHDOMUSE, SUM(T.BUYPRICE) AS SUMBUYPRICE,SUM(WHOLESALEPRICE) AS SUMWHOLESALEPRICE,SUM(RETAILPRICE) AS SUMRETAILPRICE " +
                    " FROM " +
                    " ( " +
                    " SELECT T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMUSE," +
                    "  ROUND(SUM(T_INLIST_STOREROOM.BUYPRICE / T_CODEX.CHANGERATIO * T_INLIST_STOREROOM.AMOUNT),2) AS BUYPRICE, " +
                    " ROUND(SUM(T_INLIST_STOREROOM.WHOLESALEPRICE / T_CODEX.CHANGERATIO * T_INLIST_STOREROOM.AMOUNT),2) AS WHOLESALEPRICE, " +
                    " ROUND(SUM(T_INLIST_STOREROOM.MONEY),2) AS RETAILPRICE " +
                    " FROM " +
                    " T_OFFICE,T_STOCK_UNIT,T_INLIST_STOREROOM, " +
                    " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
                      " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                      " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                      " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                      " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                      " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                      " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                      " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                      " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                      " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                      " FROM T_CODEX ,T_CODEX_DETAIL " +
                      " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                      " ORDER BY LEECHDOMNO " +
                      " ) " +
                      " T_CODEX,T_IN_STOREROOM " +
                      " WHERE T_IN_STOREROOM.INSTORAGENO=T_INLIST_STOREROOM.INSTORAGENO AND T_IN_STOREROOM.STOCKUNITID =T_STOCK_UNIT.STOCKUNITID " +
                      " AND T_IN_STOREROOM.STOREROOMID=T_OFFICE.OFFICEID AND T_INLIST_STOREROOM.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                      " AND T_IN_STOREROOM.INSTORAGESTATE = 1 " +
                      " AND T_IN_STOREROOM.AUDITINGTIME>=@STARTTIME1 AND T_IN_STOREROOM.AUDITINGTIME<@ENDTIME1 AND T_IN_STOREROOM.STOREROOMID =@STOREROOMID1 " +
                      " GROUP BY T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.DOSAGETYPE ,T_CODEX.LEECHDOMUSE " +  
                      "  UNION ALL " +
                      " SELECT T_OFFICE.OFFICE,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMUSE," +
                      "  -ROUND(SUM(T_LISTWITH_LEECHDOM.BUYPRICE / T_CODEX.CHANGERATIO * T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2) AS BUYPRICE, " +
                      " -ROUND(SUM(T_LISTWITH_LEECHDOM.WHOLESALEPRICE / T_CODEX.CHANGERATIO * T_LISTWITH_LEECHDOM.WITHDRAWAMOUNT),2) AS WHOLESALEPRICE, " +
                      " -ROUND(SUM(T_LISTWITH_LEECHDOM.MONEY),2) AS RETAILPRICE " +
                      " FROM T_OFFICE,T_STOCK_UNIT,T_LISTWITH_LEECHDOM, " +
                      " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                      " SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                      " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                      " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                      " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                      " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                      " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                      " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                      " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                      " FROM T_CODEX ,T_CODEX_DETAIL " +
                      " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                      " ORDER BY LEECHDOMNO " +
                      " ) " +
                      " T_CODEX,T_WITHDRAW_LEECHDOM " +
                      " WHERE T_WITHDRAW_LEECHDOM.WITHDRAWNO=T_LISTWITH_LEECHDOM.WITHDRAWNO " +
                      " AND T_WITHDRAW_LEECHDOM.WITHDRAWUNITID=T_STOCK_UNIT.STOCKUNITID " +
                      " AND T_WITHDRAW_LEECHDOM.DEPARTMENTID=T_OFFICE.OFFICEID " +
                      " AND T_LISTWITH_LEECHDOM.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                      " AND T_WITHDRAW_LEECHDOM.AUDITINGTIME>=@STARTTIME2 AND T_WITHDRAW_LEECHDOM.AUDITINGTIME<@ENDTIME2 AND T_WITHDRAW_LEECHDOM.WITHDRAWSTATE = 1 " +
                      " AND T_WITHDRAW_LEECHDOM.WITHDRAWMODE = '库房退货' AND T_WITHDRAW_LEECHDOM.DEPARTMENTID = @STOREROOMID2 " +
                      " GROUP BY  T_OFFICE.OFFICE ,T_STOCK_UNIT.STOCKUNITID,T_STOCK_UNIT.UNITNAME,T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMUSE " +
                      " ) T" + strUnit +
                      " GROUP BY OFFICE, STOCKUNITID, UNITNAME,DOSAGETYPE ,LEECHDOMUSE";
                }
                // The result goes into the same "PH_StockUnitCollect" table name as the overload
                // that takes a class.
                data.ExecuteDataset(strSql, paras, ds, "PH_StockUnitCollect");
                
                return ds;
            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as in the other overload.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 单据数量统计

        /// <summary>
        /// Counts audited stock-in and storeroom-return documents for one storeroom between
        /// startTime and endTime. Here BETWEEN makes both ends inclusive, unlike the summary
        /// queries. A null or empty unitID drops the unit filter, whereas the other methods use
        /// "-1" for that. A null or empty LeechdomClass counts every document. Otherwise it counts
        /// only documents with at least one line of that class. No state column is checked.
        /// </summary>
        public DataSet GetReportNum(DateTime startTime, DateTime endTime, string storeroomID, string unitID,string LeechdomClass)
        {
            string sqlString = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection paras = new QueryParameterCollection();
            try
            {
                // Without a class, each half yields one COUNT(*) row and the outer SUM adds the
                // two rows. The result is a single row with one unnamed column. Example: 7
                // receipts and 2 returns give 9.
                if (string.IsNullOrEmpty(LeechdomClass))
                {
                    sqlString = " SELECT SUM(AMOUNT) FROM " +
                " ( " +
                " SELECT COUNT(*) AMOUNT " +
                " FROM T_IN_STOREROOM " +
                " WHERE AUDITINGTIME BETWEEN @STARTTIME1 AND @ENDTIME1 AND " +
                " STOREROOMID = @STOREROOMID1 " + (string.IsNullOrEmpty(unitID) ? string.Empty : "AND STOCKUNITID = @UNITID1") +
                " UNION ALL " +
                " SELECT COUNT(*) AMOUNT " +
                " FROM T_WITHDRAW_LEECHDOM " +
                " WHERE AUDITINGTIME BETWEEN @STARTTIME2 AND @ENDTIME2 AND " +
                " DEPARTMENTID = @STOREROOMID2 AND WITHDRAWMODE = '库房退货' " + (string.IsNullOrEmpty(unitID) ? string.Empty : "AND WITHDRAWUNITID = @UNITID2") +
                " ) T ";
                }
                else
                {
                    // With a class, each half lists DISTINCT document numbers that have a matching
                    // line, so a document with three matching lines counts once. UNION ALL keeps a
                    // receipt number and a return number even when they are equal, and COUNT(*)
                    // then counts both.
                    sqlString = " SELECT COUNT(*) " +
                " FROM " +
                " ( " +
                " SELECT DISTINCT " +
                " A.INSTORAGENO AS AMOUNT " +
                " FROM T_IN_STOREROOM A,T_INLIST_STOREROOM D,(SELECT LEECHDOMDETAILNO AS LEECHDOMNO " +
                " FROM T_CODEX TA,T_CODEX_DETAIL TD" +
                " WHERE TA.LEECHDOMNO=TD.LEECHDOMNO AND TA.LEECHDOMCLASS=@LEECHDOMCLASS1) CODEX " +
                " WHERE AUDITINGTIME BETWEEN @STARTTIME1 AND @ENDTIME1 AND STOREROOMID=@STOREROOMID1 " + (string.IsNullOrEmpty(unitID) ? string.Empty : "AND STOCKUNITID = @UNITID1") +
                " AND A.INSTORAGENO=D.INSTORAGENO AND CODEX.LEECHDOMNO=D.LEECHDOMNO " +
                " UNION ALL " +
                " SELECT DISTINCT " +
                " A.WITHDRAWNO AS AMOUNT " +
                " FROM " +
                " T_WITHDRAW_LEECHDOM A,T_LISTWITH_LEECHDOM D,(SELECT LEECHDOMDETAILNO AS LEECHDOMNO " +
                " FROM T_CODEX TA,T_CODEX_DETAIL TD" +
                " WHERE TA.LEECHDOMNO=TD.LEECHDOMNO AND TA.LEECHDOMCLASS=@LEECHDOMCLASS2) " +
                " CODEX " +
                " WHERE AUDITINGTIME BETWEEN @STARTTIME2 AND @ENDTIME2 AND A.WITHDRAWNO " +
                " =D.WITHDRAWNO AND CODEX.LEECHDOMNO=D.LEECHDOMNO AND DEPARTMENTID=" +
                " @STOREROOMID2 " + (string.IsNullOrEmpty(unitID) ? string.Empty : "AND WITHDRAWUNITID = @UNITID2") +
                " AND WITHDRAWMODE " +
                " ='库房退货' " +
                " ) T";
                }
                // Values are added in the order their placeholders appear: class, window,
                // storeroom and unit for the receipt half, then the same set for the return half.
                // Each optional one is added under the same test that put it in the text.
                if (!string.IsNullOrEmpty(LeechdomClass))
                {
                    paras.Add("@LEECHDOMCLASS1", LeechdomClass);
                }
                paras.Add("@STARTTIME1", startTime);
                paras.Add("@ENDTIME1", endTime);
                paras.Add("@STOREROOMID1", storeroomID);
                if (!string.IsNullOrEmpty(unitID))
                {
                    paras.Add("@UNITID1", unitID);
                }
                if (!string.IsNullOrEmpty(LeechdomClass))
                {
                    paras.Add("@LEECHDOMCLASS2", LeechdomClass);
                }
                paras.Add("@STARTTIME2", startTime);
                paras.Add("@ENDTIME2", endTime);
                paras.Add("@STOREROOMID2", storeroomID);
                if (!string.IsNullOrEmpty(unitID))
                {
                    paras.Add("@UNITID2", unitID);
                }
                // Unlike the two summary queries, this call passes no table name.
                data.ExecuteDataset(sqlString, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Errors are wrapped in LogonException exactly as in the other methods.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// This constructor leaves data unassigned, while every query method reads
        /// data.DatabaseType or calls data.ExecuteDataset.
        /// </summary>
        public StockUnitCollectReportDAO()
        { }

        /// <summary>
        /// Stores the data-access object that all three query methods use, both to pick the SQL
        /// dialect and to run the statements.
        /// </summary>
        public StockUnitCollectReportDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// This is shared by all methods. It is read once per call and is never reassigned after
        /// construction.
        /// </summary>
        private IDataAccess data;

        #endregion
    }
}
