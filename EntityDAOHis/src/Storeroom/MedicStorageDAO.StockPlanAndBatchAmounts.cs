/*
 * Serves drug-stock queries and stock-quantity updates on T_MEDIC_STORAGE, where each row is one
 * batch of one drug in one pharmacy, keyed by LEECHDOMNO, BATCHSERIAL and PHARMACYID. Most read
 * methods join that table to a derived view of T_CODEX and T_CODEX_DETAIL in which
 * LEECHDOMDETAILNO is renamed LEECHDOMNO, so stock rows line up with catalog detail rows. They
 * fill a DataSet under the table name T_MEDIC_STORAGE. The two search methods either list
 * everything or run a prefix search on the drug's code columns, depending on whether the search
 * text is empty. The stock-plan methods add batches up per drug and price, and the two update
 * methods either add a delta to one batch's amount or overwrite it.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.Storeroom;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 材料库存关系类
    /// </summary>
    public partial class MedicStorageDAO : IEntityDAO
    {
        /// <summary>
        /// 查询药品目录信息
        /// </summary>
        /// <param name="strValue">查询字符串</param>
        /// <param name="ykID">药剂科id</param>
        /// <returns></returns>
        public DataSet FindCodexInfo(string strValue, string ykID)
        {
            string sql = "";

            // msd is a MedicStorageData instance that the query fills under T_MEDIC_STORAGE and
            // that is handed back to the caller as a plain DataSet.
            MedicStorageData msd = new MedicStorageData();

            // One parameter collection serves both branches, and each branch clears it before
            // binding its own values.
            QueryParameterCollection myCol = new QueryParameterCollection();

            try
            {
                // Null or empty text lists every sellable batch in the pharmacy, and any other
                // text, including spaces only, takes the search branch. Comparing null with
                // string.Empty is simply false, so null still reaches this branch through the
                // second test.
                if (strValue == string.Empty || strValue == null)
                {
                    // Full listing query. B exposes the medicare class name as MEDICARETYPE, and
                    // because T_MEDICARE_CLASS and T_STOCK_UNIT are inner-joined, a batch whose
                    // drug has no class row or whose unit has no unit row drops out. The BANSELL
                    // test keeps rows holding the literal marker, an empty string or NULL.
                    // PACKRETAILPRICE is unit retail price times CHANGERATIO, e.g. 0.5 × 20 = 10,
                    // and MONEY is retail price times batch AMOUNT, e.g. 0.5 × 100 = 50.
                    sql = " SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA , B.SPELLNO,"
                            + "B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.PHARMACYID,A.BATCHNO,A.BUYPRICE,B.STOPFLAG, A.WHOLESALEPRICE,"
                            + "B.RETAILPRICE ,A.AMOUNT,A.STOCKUNITID,E.UNITNAME,A.PERIODVALIDITY,B.LEECHDOMALIAS,B.MEDICARETYPE,"
                            + "B.TOPWHOLESALEPRICE,B.TOPBUYPRICE,B.TOPRETAILPRICE,  A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,"
                            + "B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,B.RETAILPRICE*B.CHANGERATIO "
                            + " PACKRETAILPRICE, B.RETAILPRICE*A.AMOUNT  MONEY "
                            + " FROM T_MEDIC_STORAGE A, "
                            + " (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  T_CODEX.STROKENO, LEECHDOMCLASS, "
                            + "LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, "
                            + "STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, "
                            + "TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO,"
                            + "SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, "
                            + "REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, C.MEDICARECLASS "
                            + " MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                            + "BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                            + "T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO "
                            + " CODENO,  T_CODEX_DETAIL.TOPWHOLESALEPRICE,T_CODEX_DETAIL.TOPBUYPRICE,"
                            + "T_CODEX_DETAIL.TOPRETAILPRICE,T_CODEX_DETAIL.STOPFLAG"
                            + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS C"
                            + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                            + " AND T_CODEX_DETAIL.MEDICARETYPE=C.MEDICAREID "
                            + " ) B ,T_STOCK_UNIT E "
                            + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID "
                            + "AND A.STOCKUNITID=E.STOCKUNITID AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL)"
                            + " ORDER BY LEECHDOMNAME,AMOUNT ";
                    myCol.Clear();
                    // Only the pharmacy id is bound, since this query has no search placeholders.
                    myCol.Add(":PHARMACYID", ykID);
                    // Rows come back ordered by drug name and then by amount ascending, so the
                    // smaller batches of a drug come first.
                    data.ExecuteDataset(sql, myCol, msd, "T_MEDIC_STORAGE");
                }
                else
                {
                    // Search query with the same joins and filters as the listing, but without the
                    // B.STOPFLAG column, plus an OR block. The drug number must equal the text
                    // exactly in its upper- or lower-case form, while the code, spelling, custom,
                    // stroke, alias and barcode columns only need to start with it. CODENO is
                    // T_CODEX.SPELLNO renamed inside B, so the parent catalog entry's code is
                    // searched as well.
                    sql = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPELLNO,"
                                + "B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.PHARMACYID,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,"
                                + "B.RETAILPRICE,A.AMOUNT,A.STOCKUNITID,E.UNITNAME,A.PERIODVALIDITY,B.LEECHDOMALIAS,B.MEDICARETYPE,"
                                + "B.TOPWHOLESALEPRICE,B.TOPBUYPRICE,B.TOPRETAILPRICE,A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,"
                                + "B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,B.RETAILPRICE*B.CHANGERATIO "
                                + " PACKRETAILPRICE, B.RETAILPRICE*A.AMOUNT  MONEY"
                                + " FROM T_MEDIC_STORAGE A, "
                                + " (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  T_CODEX.STROKENO, LEECHDOMCLASS, "
                                + "LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, "
                                + "STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, "
                                + "TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO,"
                                + "SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, "
                                + "REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, C.MEDICARECLASS "
                                + " MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                                + "BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                                + "T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO "
                                + " CODENO,  T_CODEX_DETAIL.TOPWHOLESALEPRICE,T_CODEX_DETAIL.TOPBUYPRICE,T_CODEX_DETAIL.TOPRETAILPRICE"
                                + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS C"
                                + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.MEDICARETYPE=C.MEDICAREID "
                                + " ) B "
                                + " ,T_STOCK_UNIT E   WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID "
                                + "AND A.STOCKUNITID=E.STOCKUNITID AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL)"
                                + " AND ("
                                + "A.LEECHDOMNO = :UPPERVALUE"
                                + " OR A.LEECHDOMNO = :LOWERVALUE"
                                + " OR B.CODENO LIKE :UPPER"
                                + " OR B.CODENO LIKE :LOWER"
                                + " OR B.SPELLNO LIKE :UPPER"
                                + " OR B.SPELLNO LIKE :LOWER"
                                + " OR B.CUSTOMNO LIKE :UPPER"
                                + " OR B.CUSTOMNO LIKE :LOWER"
                                + " OR B.STROKENO LIKE :UPPER"
                                + " OR B.STROKENO LIKE :LOWER"
                                + " OR B.ALIASNO LIKE :UPPER"
                                + " OR B.ALIASNO LIKE :LOWER"
                                + " OR B.BARCODE LIKE :UPPER"
                                + " OR B.BARCODE LIKE :LOWER)"
                                + " ORDER BY LEECHDOMNAME,AMOUNT";
                    myCol.Clear();
                    myCol.Add(":PHARMACYID", ykID);
                    // Worked example: the text "Ab1" binds :UPPERVALUE = "AB1", :LOWERVALUE =
                    // "ab1", :UPPER = "AB1%" and :LOWER = "ab1%". Only these two case-folded forms
                    // are tried, so a stored value in mixed case such as "Ab1" matches neither.
                    myCol.Add(":UPPERVALUE", strValue.ToUpper());
                    myCol.Add(":LOWERVALUE", strValue.ToLower());
                    // Appending % turns each LIKE into a prefix match, and any % or _ already
                    // inside the search text keeps its wildcard meaning.
                    myCol.Add(":UPPER", strValue.ToUpper() + "%");
                    myCol.Add(":LOWER", strValue.ToLower() + "%");
                    // The same two patterns are each used six times in the SQL but bound only once
                    // by name.
                    data.ExecuteDataset(sql, myCol, msd, "T_MEDIC_STORAGE");
                }
            }
            catch (Exception err)
            {
                // Any failure while building or running the query is rethrown as LogonException,
                // with a fixed prefix before the original message and the original kept as the
                // inner exception.
                throw new LogonException("提取数据失败！" + err.Message, err);
            }
            // msd is created before the try, so a successful call never returns null.
            return msd;
        }

        /// <summary>
        /// 根据条件查找标签记录
        /// </summary>
        /// <param name="strValue">查询字符串</param>
        /// <param name="ykID">药剂科id</param>
        /// <returns></returns>
        public DataSet FindAdjustPricebyCustom(string strValue, string ykID)
        {
            string sql = "";

            MedicStorageData msd = new MedicStorageData();

            QueryParameterCollection myCol = new QueryParameterCollection();

            try
            {
                // Same empty-or-null split as FindCodexInfo, tested in the other order, and
                // whitespace-only text again takes the search branch.
                if (strValue == null || strValue == "")
                {
                    // Listing query without a derived view: it joins the stock, catalog, detail,
                    // medicare-class and unit tables directly and returns every stock column
                    // through A.*. Details with STOPFLAG = 1 are skipped, and so are details with
                    // a NULL STOPFLAG, since NULL never passes the <> test. BANSELL is not checked
                    // here. TD.ALIASNO is returned under the name STROKENO, and PACKRETAILPRICE is
                    // rounded to two places, so 0.333 × 12 = 3.996 becomes 4.00.
                    sql = "SELECT A.*,TD.TRADENAME "
                             + " LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                             + "TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS "
                             + " MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,"
                             + "REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,"
                             + "TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO"
                             + " STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2) "
                        + " PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT "
                        + " MONEY,TD.APPENDPRICE,tc.RECIPROCITY,E.UNITNAME,TD.ENHANCERATIO FROM  T_MEDIC_STORAGE "
                        + " A,T_CODEX tc,T_CODEX_DETAIL td,T_MEDICARE_CLASS C,T_STOCK_UNIT E "
                             + "WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO "
                             + "AND A.STOCKUNITID=E.STOCKUNITID AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + "AND TD.MEDICARETYPE=C.MEDICAREID AND TD.STOPFLAG<>1"
                             + " ORDER BY TD.TRADENAME,A.AMOUNT";
                    // A fresh collection, so the pharmacy id can be bound without clearing first.
                    myCol.Add(":PHARMACYID", ykID);
                    data.ExecuteDataset(sql, myCol, msd, "T_MEDIC_STORAGE");
                }
                else
                {
                    // Search query using prefix matches only, on TC.ALIASNO and on the detail's
                    // spelling, custom, alias and barcode columns. There is no exact match on the
                    // drug number and no search on CODENO or STROKENO, which sets it apart from
                    // FindCodexInfo.
                    sql = "SELECT A.*,TD.TRADENAME "
                        + " LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                        + "TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS "
                        + " MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,"
                        + "REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,"
                        + "TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO"
                        + " STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2) "
                        + " PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT "
                        + " MONEY,TD.APPENDPRICE,tc.RECIPROCITY,E.UNITNAME,TD.ENHANCERATIO FROM  T_MEDIC_STORAGE "
                        + " A,T_CODEX   tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS C,T_STOCK_UNIT E "
                             + "WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO "
                             + "AND A.STOCKUNITID=E.STOCKUNITID AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + "AND TD.MEDICARETYPE=C.MEDICAREID AND (TC.ALIASNO LIKE :UPPER "
                            + "OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER "
                            + "OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER "
                            + "OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER "
                            + "OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER "
                            + "OR TD.BARCODE LIKE :LOWER) AND TD.STOPFLAG<>1"
                            + " ORDER BY TD.TRADENAME,A.AMOUNT";
                    myCol.Add(":PHARMACYID", ykID);
                    // E.g. "vc" binds "VC%" and "vc%", and each named pattern is used five times
                    // in the SQL.
                    myCol.Add(":UPPER", strValue.ToUpper() + "%");
                    myCol.Add(":LOWER", strValue.ToLower() + "%");
                    data.ExecuteDataset(sql, myCol, msd, "T_MEDIC_STORAGE");
                }
            }
            catch (Exception err)
            {
                // Failures are wrapped in LogonException in the same way as FindCodexInfo.
                throw new LogonException("提取数据失败！" + err.Message, err);
            }
            return msd;
        }


        /// <summary>
        /// 按科室查找药品信息用于编写采购计划
        /// </summary>
        /// <returns></returns>
        public DataSet FindforStockPlan()
        {
            // Stock-plan totals for every pharmacy at once, since no pharmacy filter is applied.
            // SUM(A.AMOUNT/B.CHANGERATIO) turns each batch amount into pack units before adding,
            // so batches of 30 and 50 with CHANGERATIO 20 give 1.5 + 2.5 = 4. A.BUYPRICE and
            // A.STOCKUNITID are in the GROUP BY, so batches bought at different prices come back
            // as separate rows. The inner join to T_LEECHDOM_QUOTA on drug and storeroom keeps
            // only drugs that have a quota row, and it supplies the upper and lower storage
            // limits.
            string sql = "SELECT  A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.DOSAGETYPE,B.PACK,"
                        + "B.UNIT,A.PHARMACYID,D.OFFICE,SUM(A.AMOUNT/B.CHANGERATIO)  AMOUNT,"
                        + "A.STOCKUNITID,E.UNITNAME,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,"
                        + "B.CODENO,B.SPELLNO,B.CUSTOMNO,B.BID,A.BUYPRICE "
                        + " FROM  T_MEDIC_STORAGE A, "
                        + " (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, "
                        + "RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, "
                        + "CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, "
                        + "BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                        + "CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, "
                        + "INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, "
                        + "USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, "
                        + "T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,"
                        + "T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  "
                        + "WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B" +
                        "  ,T_LEECHDOM_QUOTA C,T_OFFICE D,T_STOCK_UNIT E " +
                        "WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.LEECHDOMNO=C.LEECHDOMNO " +
                        "AND A.PHARMACYID=C.STOREROOMID AND A.PHARMACYID=D.OFFICEID AND A.STOCKUNITID=E.STOCKUNITID " +
                        "GROUP BY A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.PHARMACYID," +
                        "A.STOCKUNITID,B.DOSAGETYPE, C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,D.OFFICE,E.UNITNAME,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.BID ,A.BUYPRICE";
            
            // A plain DataSet is filled here, not MedicStorageData, and there is no try/catch, so
            // database errors reach the caller unwrapped.
            DataSet msd = new DataSet();

            // The overload without parameters fits because the SQL has no placeholders.
            data.ExecuteDataset(sql, msd, "T_MEDIC_STORAGE");

            return msd;
        }

        /// <summary>
        /// 按科室查找所有药品信息用于编写采购计划 ，显示药品数量为0的记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAmountZeroforStockPlan()
        {
            // Variant of the stock-plan query without T_LEECHDOM_QUOTA, so every stocked drug is
            // listed whether or not a quota exists, and both limits come back as the constant 0.
            // AMOUNT is not filtered, so drugs whose batches sum to 0 still appear. Only details
            // with STOPFLAG = 0 are joined, and ALIASNO is returned as STROKENO. WHOLESALEPRICE
            // and CHANGERATIO join BUYPRICE in the GROUP BY, so each price combination gives its
            // own row.
            string sql = "SELECT  A.LEECHDOMNO,B.LEECHDOMNAME,B.LEECHDOMCHEMNAME,B.REMARK,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS," +
                "B.DOSAGETYPE,B.PACK,B.UNIT,A.PHARMACYID,D.OFFICE,SUM(A.AMOUNT/B.CHANGERATIO)  AMOUNT, A.STOCKUNITID,E.UNITNAME,B.CODENO," +
                "B.SPELLNO,B.CUSTOMNO,B.BID,A.BUYPRICE, 0  STORAGEUPERLIMIT, 0  STORAGELOWERLIMIT,B.WHOLESALEPRICE  ," +
                "B.ALIASNO  STROKENO ,B.CHANGERATIO FROM T_MEDIC_STORAGE A,"
                         + " (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE,"
                         + " RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,"
                         + " CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY,"
                         + " BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                         + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT,"
                         + " INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE,"
                         + " USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME,"
                         + " T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO," +
                         "T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL "
                         + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.STOPFLAG = 0 )  B"
                         + "  ,T_OFFICE D,T_STOCK_UNIT E WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                         + " A.PHARMACYID=D.OFFICEID AND A.STOCKUNITID=E.STOCKUNITID " +
                "GROUP BY A.LEECHDOMNO,B.LEECHDOMNAME,B.LEECHDOMCHEMNAME,B.REMARK, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS," +
                "B.PACK,B.UNIT,A.PHARMACYID,A.STOCKUNITID,B.DOSAGETYPE, D.OFFICE,E.UNITNAME,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.BID ,A.BUYPRICE," +
                "B.WHOLESALEPRICE,B.ALIASNO,B.CHANGERATIO ";

            // As in FindforStockPlan, a plain DataSet is filled and exceptions are not wrapped.
            DataSet msd = new DataSet();

            data.ExecuteDataset(sql, msd, "T_MEDIC_STORAGE");

            return msd;
        }

        /// <summary>
        /// 按科室查找药品历史价格信息用于编写采购计划
        /// </summary>
        /// <returns></returns>
        public DataSet FindUPforStockPlan(string str)
        {
            // Purchase-price history for one drug. Each row pairs an inbound receipt in
            // T_IN_STOREROOM with its line in T_INLIST_STOREROOM, newest INSTORAGEDATE first.
            // C.BUYPRICE is the price on that receipt line and B.BUYPRICE is the catalog price,
            // and both are selected. The stock unit comes from the receipt header A, not from the
            // line.
            string sql = "SELECT  A.INSTORAGENO,A.INSTORAGEMODE,A.INSTORAGEDATE,C.BUYPRICE,B.LEECHDOMNAME,B.CURRENCYNAME ," +
                "B.PRODUCTAREA ,B.SPECS,B.DOSAGETYPE,B.PACK,B.UNIT,A.STOCKUNITID,D.UNITNAME,B.LEECHDOMNO,B.CODENO," +
                "B.SPELLNO,B.CUSTOMNO,B.BID,B.BUYPRICE " +
                " FROM  T_IN_STOREROOM A,"
                         + " (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE,"
                         + " RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,"
                         + " CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY,"
                         + " BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                         + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT,"
                         + " INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE,"
                         + " USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME,"
                         + " T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO," +
                         "T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL "
                         + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B" +
                        "  ,T_INLIST_STOREROOM C,T_STOCK_UNIT D " +
                        " WHERE A.INSTORAGENO=C.INSTORAGENO AND C.LEECHDOMNO=B.LEECHDOMNO AND " +
                        "A.STOCKUNITID=D.STOCKUNITID AND B.LEECHDOMNO=:LEECHDOMNO  ORDER BY A.INSTORAGEDATE DESC";
            DataSet msd = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection();
            param.Clear();
            // str is the detail-level drug number, compared with B.LEECHDOMNO, which is
            // T_CODEX_DETAIL.LEECHDOMDETAILNO renamed.
            param.Add(":LEECHDOMNO", str);
            // The rows are stored under the table name T_MEDIC_STORAGE even though they come from
            // receipt tables, so callers must look them up by that name.
            data.ExecuteDataset(sql, param, msd, "T_MEDIC_STORAGE");

            return msd;
        }

        /// <summary>
        /// 获取药品的具体批次库存记录信息
        /// </summary>
        /// <param name="pharmacyid">药柜id</param>
        /// <param name="leechdomno">药品编码</param>
        /// <returns></returns>
        public DataSet FindMedicStorage(string pharmacyid,string leechdomno)
        {
            string sql;

            // As in FindCodexInfo, a MedicStorageData is filled and returned as a DataSet.
            MedicStorageData msd = new MedicStorageData();

            // Lists every batch of one drug in one pharmacy, including empty ones since AMOUNT is
            // not filtered, together with retail price, CHANGERATIO, barcode and origin from the
            // catalog view. Sorting BATCHSERIAL in descending order puts the highest batch serial
            // first.
            sql = "SELECT A.LEECHDOMNO,A.BATCHSERIAL,A.PHARMACYID,A.BATCHNO,A.AMOUNT,A.BUYPRICE,A.WHOLESALEPRICE "
                + " ,A.STOCKUNITID,A.PERIODVALIDITY,B.RETAILPRICE "
                + " ,B.CHANGERATIO,B.BARCODE,B.PRODUCTAREA FROM T_MEDIC_STORAGE  A , ("
                + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE,"
                + " RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,"
                + " CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY,"
                + " BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT,"
                + " INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE,"
                + " USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME,"
                + " T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,"
                + "T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL "
                + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B "
                + " WHERE  A.LEECHDOMNO=:LEECHDOMNO AND A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=B.LEECHDOMNO "
                + " ORDER BY BATCHSERIAL DESC ";

            // Initial capacity 2 matches the two parameters bound below.
            QueryParameterCollection param = new QueryParameterCollection(2);

            param.Add(":LEECHDOMNO", leechdomno);
            param.Add(":PHARMACYID", pharmacyid);

            data.ExecuteDataset(sql, param, msd, "T_MEDIC_STORAGE");

            return msd;
        }

        /// <summary>
        /// 根据药品编码、药柜ID、批号 从库存表查找记录
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="batchSerial">批次</param>
        /// <param name="pharmacyid">药柜ID</param>
        /// <returns></returns>
        public int getStorageAmount( string leechdomNo, string batchSerial,string pharmacyid)
        {

            // Reads the amount of one batch, identified by drug number, batch serial and pharmacy
            // together.
            string sqlStockAmount = @"SELECT AMOUNT FROM T_MEDIC_STORAGE 
                                      WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID ";


            QueryParameterCollection queryParamStockAmount = new QueryParameterCollection(2);

            queryParamStockAmount.Add("@LEECHDOMNO", leechdomNo);
            queryParamStockAmount.Add("@BATCHSERIAL", batchSerial);
            queryParamStockAmount.Add("@PHARMACYID", pharmacyid);

            // If the scalar comes back null, Convert.ToInt32 gives 0, whereas a DBNull amount
            // throws InvalidCastException. A fractional decimal amount is rounded to the nearest
            // integer with ties to even, so 2.5 gives 2 and 3.5 gives 4.
            int stockAmount = Convert.ToInt32(data.ExecuteScalar(sqlStockAmount, queryParamStockAmount));

            return stockAmount;
        }

        /// <summary>
        /// 通过药品编号查询库存该药品所有库存记录
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns>药品库存记录</returns>
        public DataSet FindStorageAmountByLeechdomNo(string leechdomNo)
        {

            // Every batch of the drug across all pharmacies, with no pharmacy or amount filter.
            string leechdomSql = "SELECT LEECHDOMNO,BATCHSERIAL,BATCHNO,AMOUNT,PHARMACYID,BUYPRICE,WHOLESALEPRICE FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO ";
            QueryParameterCollection queryParamleechdom = new QueryParameterCollection(1);

            queryParamleechdom.Add("@LEECHDOMNO", leechdomNo);

            DataSet myds = new DataSet();
            // The DataSet that ExecuteDataset returns is assigned back to myds, and that is what
            // the method returns.
            myds = data.ExecuteDataset(leechdomSql, queryParamleechdom, myds, "T_MEDIC_STORAGE");

            return myds;
        }

        /// <summary>
        /// 查询药品的库存计量单位（科室的药品计量单位）
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="batchSerial">批号</param>
        /// <returns>库存计量单位</returns>
        public string getStockUnit(string leechdomNo, string batchSerial,string pharmacyid)
        {
            string stockUnit = string.Empty;

            // Uses the same three-column key as getStorageAmount and returns that batch's
            // STOCKUNITID.
            string strSql = "SELECT STOCKUNITID FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID";
            QueryParameterCollection para = new QueryParameterCollection(3);
            para.Add("@LEECHDOMNO", leechdomNo);
            para.Add("@BATCHSERIAL", batchSerial);
            para.Add("@PHARMACYID", pharmacyid);

            object obj = data.ExecuteScalar(strSql, para);
            // A null scalar leaves the empty string in place, and a DBNull value also ends up
            // empty, because DBNull.ToString() returns an empty string.
            if (obj != null) stockUnit = obj.ToString();

            return stockUnit;
        }

        /// <summary>
        /// 在药品入柜性退单时，修改药品库存数量
        /// </summary>
        /// <param name="pharmacyid">药柜id</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="batchserial">批次</param>
        /// <param name="amount">退单药品数量</param>
        /// <returns>返回数据库修改数量</returns>
        public int UpdateMedicStorageAmout(string pharmacyid, string leechdomno, string batchserial, decimal amount)
        {
            string sql = "";

            int returnint = 0;

            try
            { 
                // Adds amount to the batch's current AMOUNT inside the UPDATE rather than reading
                // it first. Returning 10 units onto a stock of 5 leaves 15, and a negative amount
                // lowers the stock.
                sql = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+@AMOUNT "
                    + "WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID";

                QueryParameterCollection queryParam1 = new QueryParameterCollection();

                queryParam1.Add("@AMOUNT", amount);
                queryParam1.Add("@LEECHDOMNO", leechdomno);
                queryParam1.Add("@BATCHSERIAL", batchserial);
                queryParam1.Add("@PHARMACYID", pharmacyid);

                // The affected-row count is returned. 0 means no batch matched the key and no row
                // was created, so callers can detect a missing batch.
                returnint = data.ExecuteNonQuery(sql, queryParam1);                

                return returnint;
            }
            catch (Exception err)
            {
                // Errors are rethrown as LogonException carrying the original message and inner
                // exception, with no prefix added.
                throw new LogonException(err.Message , err);
            }

        }

        /// <summary>
        /// 根据药库药品入库记录修改库存记录
        /// </summary>
        /// <param name="pharmacyid">药柜id</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="batchserial">批次</param>
        /// <param name="amount">退单药品数量</param>
        /// <returns>返回数据库修改数量</returns>
        public int UpdateMedicStorageFactStorage (string pharmacyid, string leechdomno, string batchserial, decimal amount)
        {
            string sql = "";

            int returnint = 0;

            try
            {
                // Overwrites AMOUNT with the given value instead of adding to it, so a stock of 5
                // set with amount 12 becomes 12. Calling this where UpdateMedicStorageAmout is
                // meant would replace the quantity instead of adjusting it.
                sql = "UPDATE T_MEDIC_STORAGE SET AMOUNT=@AMOUNT "
                    + "WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID";

                QueryParameterCollection queryParam1 = new QueryParameterCollection();

                queryParam1.Add("@AMOUNT", amount);
                queryParam1.Add("@LEECHDOMNO", leechdomno);
                queryParam1.Add("@BATCHSERIAL", batchserial);
                queryParam1.Add("@PHARMACYID", pharmacyid);

                // Returns the affected-row count, where 0 means the key matched no batch.
                returnint = data.ExecuteNonQuery(sql, queryParam1);

                return returnint;
            }
            catch (Exception err)
            {
                // Wrapped the same way as UpdateMedicStorageAmout, with the original message and
                // inner exception and no prefix.
                throw new LogonException(err.Message, err);
            }

        }
    } 
}
