/*
 * Runs read-only queries over storeroom stock in T_MEDIC_STORAGE, joined to the drug catalogue in
 * T_CODEX and T_CODEX_DETAIL, and for some queries to the medicare class, stock unit and quota
 * tables. Every method follows the same path: build the SQL text, bind colon-prefixed values in a
 * QueryParameterCollection, then have this.data.ExecuteDataset fill a DataSet that is returned to
 * the caller. The storage table's LEECHDOMNO always joins to the detail row's LEECHDOMDETAILNO,
 * and the detail row joins to the catalogue row by LEECHDOMNO. The only state the methods share is
 * the data accessor, and no method here writes to the database, so they can be called in any
 * order.
 */
#region

using System;
using System.Data;
using EntityData.His.Storeroom;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

#endregion

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 药库药品库存表的数据访问操作类
    /// </summary>
    public partial class MedicStorageDAO : IEntityDAO
    {
        /// <summary>
        /// 按药库编号汇总查询药品库存信息
        /// </summary>
        /// <param name="ykID">药库编号</param>
        /// <returns></returns>
        public DataSet FindLeechdomCombineInfo(string ykID)
        {
            // strWhere ends up holding the whole SELECT statement, not a WHERE fragment.
            string strWhere = "";
            DataSet result = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();

            // Any failure from building or running the query is rethrown below as a LogonException
            // whose message starts with the fixed prefix, with the original exception kept as the
            // inner one.
            try
            {
                // Subquery B merges catalogue and detail rows, renaming LEECHDOMDETAILNO to
                // LEECHDOMNO and TRADENAME to LEECHDOMNAME, so the outer query joins on
                // A.LEECHDOMNO = B.LEECHDOMNO. Grouping by descriptive columns only folds every
                // batch of the same drug into one row. BUYMONEY is rounded per storage row before
                // summing: buy price 12, amount 30, ratio 10 gives 36.00 for that row.
                // PACKRETAILPRICE for ratio 10 and retail 1.255 is 12.55. MONEY is not rounded. A
                // CHANGERATIO of zero makes the division fail in the database, and that failure
                // surfaces as the LogonException.
                strWhere = " SELECT B.LEECHDOMNAME,B.SPECS,B.LEECHDOMCLASS,B.PACK,B.UNIT,B.DOSAGETYPE,B.RETAILPRICE "
                    + ",B.CHANGERATIO,B.TOXICITY,B.STOPFLAG, SUM(ROUND(A.BUYPRICE*A.AMOUNT/B.CHANGERATIO,2)) AS BUYMONEY,"
                    + "SUM(ROUND(A.WHOLESALEPRICE*A.AMOUNT/B.CHANGERATIO,2)) AS WHOLESALEMONEY,  "
                    + "ROUND(B.CHANGERATIO * B.RETAILPRICE,2)  PACKRETAILPRICE,SUM(B.RETAILPRICE*A.AMOUNT)  MONEY,"
                    + "SUM(A.AMOUNT)  AMOUNT,B.LEECHDOMALIAS  "
                    + "FROM T_MEDIC_STORAGE A,"
                    + "(  SELECT LEECHDOMCHEMNAME,LEECHDOMDETAILNO  LEECHDOMNO,TOXICITY, BUYPRICE,WHOLESALEPRICE,  "
                    + "DOSAGETYPE,  SPECS, PACK, UNIT,LEECHDOMALIAS,  CHANGERATIO, RETAILPRICE, STOPFLAG, TRADENAME  "
                    + "LEECHDOMNAME,LEECHDOMCLASS  "
                    + "FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B  "
                    + "WHERE A.LEECHDOMNO=B.LEECHDOMNO "
                    + "AND A.PHARMACYID=:PHARMACYID "
                    + "GROUP BY B.LEECHDOMNAME,B.SPECS,B.LEECHDOMCLASS,B.PACK,B.UNIT,B.DOSAGETYPE,"
                    + "B.RETAILPRICE,B.CHANGERATIO,B.TOXICITY,  "
                    + "ROUND(B.CHANGERATIO * B.RETAILPRICE,2),"
                    + "B.STOPFLAG,B.LEECHDOMALIAS "
                    + "ORDER BY B.LEECHDOMNAME,AMOUNT ";
                paraC.Clear();
                // The storeroom id is bound as :PHARMACYID, because the storage table keys its
                // location by PHARMACYID.
                paraC.Add(":PHARMACYID", ykID);
                // The result table is named T_MEDIC_STORAGE, so callers can look it up by that
                // name rather than by index.
                this.data.ExecuteDataset(strWhere, paraC, result, "T_MEDIC_STORAGE");
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message, ex);
            }
        }

        #region On 药品库存管理界面

        /// <summary>
        /// 查询库存信息
        /// </summary>
        /// <param name="storeroomId">药库ID</param>
        public DataSet FindStoreroomInfo(string storeroomId)
        {
            // This method has no try/catch, so database errors reach the caller as they are and
            // are not turned into LogonException.
            string strWhere = string.Empty;
            DataSet result = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();
            // Produces one row per storage LEECHDOMNO with AMOUNT summed over all its batches in
            // the storeroom. Rows with zero or negative amounts are not filtered out, so they
            // still lower the total. Example: batches of 10 and -2 report AMOUNT 8.
            strWhere = "SELECT M.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.PACK,TD.UNIT,SUM(M.AMOUNT)  "
                + "AMOUNT,TD.RETAILPRICE FROM T_MEDIC_STORAGE  M,T_CODEX_DETAIL  TD,T_CODEX  TC "
                + "WHERE M.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO "
                + "AND M.PHARMACYID = :PHARMACYID GROUP BY M.LEECHDOMNO,TC.LEECHDOMCLASS,"
                + "TD.TRADENAME,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE";

            // The parameter is added with no Clear call, which is enough because the collection
            // was just created.
            paraC.Add(":PHARMACYID", storeroomId);
            //将数据填充到DataSet中
            this.data.ExecuteDataset(strWhere, paraC, result);
            return result;
        }

        /// <summary>
        /// 根据文本查询当前药库可用药品信息
        /// </summary>
        /// <param name="strValue">查询条件</param>
        /// <param name="storeroomID">药库编号</param>
        /// <returns>查询结果数据集</returns>
        public DataSet FindMaterialInfo(string strValue, string storeroomID)
        {
            string strSql = "";
            DataSet resultds = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();

            try
            {
                // A null or empty search text takes the unfiltered branch. Any other text, even
                // whitespace, is used as a prefix in the else branch.
                if (strValue == string.Empty || strValue == null)
                {
                    // Lists only items whose catalogue class is '医材', with a positive amount, and
                    // whose BANSELL is '否' or empty. Grouping includes batch number, validity
                    // period, put place and stock unit, so each output row is one batch at one
                    // place with its amount summed. Rows are ordered by trade name, then by that
                    // summed amount ascending.
                    strSql =
                        "SELECT SUM(A.AMOUNT)  AMOUNT,A.BANSELL,A.BATCHNO,A.LEECHDOMNO,A.PERIODVALIDITY," +
                        "A.PHARMACYID,A.PUTPLACE,A.STOCKUNITID,TD.TRADENAME  LEECHDOMNAME,TD.PRODUCTAREA,TD.SPECS," +
                        "TD.PACK,TD.UNIT,TC.CURRENCYNAME,TD.BID,TD.RETAILPRICE,TC.LEECHDOMALIAS,TD.CHANGERATIO,TD.SPELLNO," +
                        "TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE " +
                        "FROM T_MEDIC_STORAGE A,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE A.PHARMACYID = :STOREROOMID " +
                        "AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMCLASS = '医材' " +
                        "AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                        "AND A.AMOUNT > 0 GROUP BY A.BANSELL,A.BATCHNO,A.LEECHDOMNO,A.PERIODVALIDITY," +
                        "A.PHARMACYID,A.PUTPLACE,TD.BID, " +
                        "A.STOCKUNITID,TD.TRADENAME,TD.PRODUCTAREA,TD.SPECS,TD.PACK,TD.UNIT,TC.CURRENCYNAME, " +
                        "TD.RETAILPRICE,TC.LEECHDOMALIAS,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO," +
                        "TC.LEECHDOMCLASS,TC.DOSAGETYPE " +
                        "ORDER BY TD.TRADENAME,SUM(A.AMOUNT)";
                    paraC.Clear();
                    paraC.Add(":STOREROOMID", storeroomID);
                    this.data.ExecuteDataset(strSql, paraC, resultds, "T_MEDIC_STORAGE");
                }
                else
                {
                    // Same as the unfiltered query, plus a prefix match on five code columns:
                    // catalogue alias number, spell number, custom number, detail alias number and
                    // barcode. A row matches if any of the five starts with the search text in
                    // upper or lower case.
                    strSql =
                        "SELECT SUM(A.AMOUNT)  AMOUNT,A.BANSELL,A.BATCHNO,A.LEECHDOMNO,A.PERIODVALIDITY,A.PHARMACYID," +
                        "A.PUTPLACE,A.STOCKUNITID,TD.TRADENAME  LEECHDOMNAME,TD.PRODUCTAREA,TD.SPECS,TD.PACK,TD.UNIT," +
                        "TC.CURRENCYNAME,TD.BID,TD.RETAILPRICE,TC.LEECHDOMALIAS,TD.CHANGERATIO,TD.SPELLNO," +
                        "TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE " +
                        "FROM T_MEDIC_STORAGE A,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE A.PHARMACYID = :STOREROOMID " +
                        "AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMCLASS = '医材' " +
                        "AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                        "AND A.AMOUNT > 0 " +
                        "AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR " +
                        "TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR " +
                        "TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER) GROUP BY A.BANSELL,A.BATCHNO,A.LEECHDOMNO,A.PERIODVALIDITY," +
                        "A.PHARMACYID,A.PUTPLACE,TD.BID, " +
                        "A.STOCKUNITID,TD.TRADENAME,TD.PRODUCTAREA,TD.SPECS,TD.PACK,TD.UNIT,TC.CURRENCYNAME, " +
                        "TD.RETAILPRICE,TC.LEECHDOMALIAS,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO," +
                        "TC.LEECHDOMCLASS,TC.DOSAGETYPE " +
                        "ORDER BY TD.TRADENAME,SUM(A.AMOUNT)";
                    paraC.Add(":STOREROOMID", storeroomID);
                    // Two case forms are bound so that codes stored entirely in capitals or
                    // entirely in small letters both match. Example: input "Ab" binds "AB%" and
                    // "ab%". A code stored as "Ab12" matches neither, because LIKE here compares
                    // case by case.
                    paraC.Add(":UPPER", strValue.ToUpper() + "%");
                    paraC.Add(":LOWER", strValue.ToLower() + "%");
                    this.data.ExecuteDataset(strSql, paraC, resultds, "T_MEDIC_STORAGE");
                }
                return resultds;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// 按药品编号和药库编号查询药品库存信息
        /// </summary>
        /// <param name="leechdomno">药品编号</param>
        /// <param name="storeroomID">药库编号</param>
        /// <returns>药品基本信息数据集</returns>
        public DataSet FindByLeechdomnoStoreroomID(string leechdomno, string storeroomID)
        {
            string strSql = "";
            DataSet resultds = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();

            try
            {
                // Returns raw storage rows (A.*) for one drug in one storeroom without grouping,
                // so each batch row appears separately with its own MONEY = retail price × amount.
                // The joins to T_MEDICARE_CLASS and T_STOCK_UNIT are inner joins, so a storage row
                // without a matching medicare class or stock unit does not appear. RATIFYNO and
                // REGISTERBRAND are unqualified and are resolved by the database from whichever
                // joined table holds them.
                strSql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME "
                           + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  "
                           + "MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO "
                           + ",REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO"
                           + ",TC.LEECHDOMCLASS,TC.DOSAGETYPE ,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE,"
                           + " TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,TD.BID FROM T_MEDIC_STORAGE A,T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS C, "
                           + " T_STOCK_UNIT E WHERE A.PHARMACYID=:STOREROOMID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND A.STOCKUNITID=E.STOCKUNITID  AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                           + "AND TD.MEDICARETYPE=C.MEDICAREID AND A.AMOUNT > 0 AND A.LEECHDOMNO=:LEECHDOMNO ORDER BY TD.TRADENAME,A.AMOUNT";
                paraC.Add(":STOREROOMID", storeroomID);
                // leechdomno must be the detail number stored in the storage table's LEECHDOMNO,
                // not the catalogue's LEECHDOMNO.
                paraC.Add(":LEECHDOMNO", leechdomno);
                this.data.ExecuteDataset(strSql, paraC, resultds, "T_MEDIC_STORAGE");
                return resultds;
            }
            catch (Exception ex)
            {
                // Only the message text of the original exception is carried into the
                // LogonException.
                throw new LogonException("提取数据失败！" + ex.Message);
            }
        }

        /// <summary>
        /// 根据查询条件和药库编号查询药品库存信息
        /// </summary>
        /// <param name="strValue">药品编号查询字串</param>
        /// <param name="ykID">药库编号</param>
        /// <returns>药品基本信息数据集</returns>
        public DataSet FindAllLeechdomStorage(string strValue, string ykID)
        {
            string strSql = "";
            // The result is filled into a MedicStorageData instance rather than a plain DataSet.
            // This works because ExecuteDataset takes it as the target and the method returns it
            // as a DataSet.
            MedicStorageData ekyData = new MedicStorageData();
            QueryParameterCollection paraC = new QueryParameterCollection();

            try
            {
                if (strValue == string.Empty || strValue == null)
                {
                    // Lists every not-banned, positive-amount batch row in the storeroom, one row
                    // per storage record, together with catalogue, medicare class and stock unit
                    // names. Ordering by trade name and then amount keeps a drug's batches
                    // together, smallest amount first.
                    strSql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME "
                               + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  "
                               + "MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO "
                               + ",REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO"
                               + ",TC.LEECHDOMCLASS,TC.DOSAGETYPE ,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE,"
                               + " TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME ,TD.BID FROM T_MEDIC_STORAGE A,T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS C, "
                               + " T_STOCK_UNIT E WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND A.STOCKUNITID=E.STOCKUNITID  "
                               + "AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                               + "AND TD.MEDICARETYPE=C.MEDICAREID AND A.AMOUNT > 0 ORDER BY TD.TRADENAME,A.AMOUNT";
                    paraC.Clear();
                    paraC.Add(":PHARMACYID", ykID);
                    this.data.ExecuteDataset(strSql, paraC, ekyData, "T_MEDIC_STORAGE");
                }
                else
                {
                    // Adds the same five-column, two-case prefix filter used in FindMaterialInfo.
                    // Unlike that method, it does not restrict the catalogue class, so drugs and
                    // materials both appear.
                    strSql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME "
                               + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  "
                               + "MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO "
                               + ",REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO"
                               + ",TC.LEECHDOMCLASS,TC.DOSAGETYPE ,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE,"
                               + " TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME ,TD.BID FROM T_MEDIC_STORAGE A,T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS C, "
                               + " T_STOCK_UNIT E WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND A.STOCKUNITID=E.STOCKUNITID "
                               + " AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL)  AND TC.LEECHDOMNO = TD.LEECHDOMNO"
                               + " AND TD.MEDICARETYPE=C.MEDICAREID AND A.AMOUNT > 0 AND (TC.ALIASNO LIKE :UPPER"
                               + " OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR "
                               + " TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER) ORDER BY TD.TRADENAME,A.AMOUNT";
                    paraC.Add(":PHARMACYID", ykID);
                    paraC.Add(":UPPER", strValue.ToUpper() + "%");
                    paraC.Add(":LOWER", strValue.ToLower() + "%");
                    this.data.ExecuteDataset(strSql, paraC, ekyData, "T_MEDIC_STORAGE");
                }

                return ekyData;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message, ex);
            }
        }

        //查询药库库存信息
        //(合计每种药品的总数量）
        public DataSet FindbyCustom
            (string strValue, string ykID, string stopFlag, bool needZeroAmount)
        {
            string strSql = "";
            DataSet resultds = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();

            try
            {
                // Null or empty text lists every matching drug in the storeroom; otherwise the
                // five code columns are prefix-matched.
                if (strValue == string.Empty || strValue == null)
                {
                    // The LEFT JOIN to T_LEECHDOM_QUOTA keeps drugs that have no quota row for
                    // this storeroom, and those rows get null lower and upper limits. No amount
                    // filter appears in WHERE, so zero and negative batch rows also go into
                    // SUM(A.AMOUNT). Because BUYPRICE, PUTPLACE and BANSELL are grouped, one drug
                    // held at two buy prices produces two rows.
                    strSql = " SELECT TQ.STORAGELOWERLIMIT,TQ.STORAGEUPERLIMIT, "
                             + " A.LEECHDOMNO,A.BANSELL,A.PUTPLACE,A.BUYPRICE,SUM(A.AMOUNT)  AMOUNT, "
                             + " TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME "
                             + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT, "
                             + " TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  "
                             + "MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE, "
                             + " TD.TOPRETAILPRICE,RATIFYNO "
                             + ",REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE, "
                             + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO"
                             + ",TC.LEECHDOMCLASS,TC.DOSAGETYPE , "
                             + " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, "
                             + " SUM(TD.RETAILPRICE*A.AMOUNT)  MONEY,TD.APPENDPRICE,TD.BID "
                             + " FROM T_MEDIC_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA "
                             + " TQ ON A.PHARMACYID=TQ.STOREROOMID "
                             + " AND A.LEECHDOMNO=TQ.LEECHDOMNO,T_CODEX  TC,T_CODEX_DETAIL  TD,T_MEDICARE_CLASS C "
                             + " WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO "
                             + " AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + " AND TD.MEDICARETYPE=C.MEDICAREID AND TD.STOPFLAG=:STOPFLAG"
                             + " GROUP BY TQ.STORAGELOWERLIMIT,TQ.STORAGEUPERLIMIT, "
                             + " A.LEECHDOMNO,A.BANSELL,A.PUTPLACE,A.BUYPRICE, "
                             + " TD.TRADENAME,TC.CURRENCYNAME "
                             + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT, "
                             + " TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE, "
                             + " TD.TOPRETAILPRICE,RATIFYNO "
                             + " ,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE, "
                             + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE, "
                             + " TD.APPENDPRICE,TD.BID ";
                    // When needZeroAmount is false, HAVING removes groups whose total is zero or
                    // less. Example: batches of 5 and -5 at the same buy price sum to 0 and are
                    // dropped; with needZeroAmount true they are kept with AMOUNT 0.
                    if (!needZeroAmount)
                    {
                        strSql += " HAVING SUM(A.AMOUNT) > 0";
                    }
                    // ORDER BY must come after the optional HAVING, which is why it is appended
                    // last.
                    strSql += " ORDER BY TD.TRADENAME";
                    paraC.Clear();
                    paraC.Add(":PHARMACYID", ykID);
                    // stopFlag is compared with TD.STOPFLAG by equality, so exactly one stop state
                    // is listed per call.
                    paraC.Add(":STOPFLAG", stopFlag);
                    this.data.ExecuteDataset(strSql, paraC, resultds, "T_MEDIC_STORAGE");
                }
                else
                {
                    // This is the filtered copy of the query above. Its select list, joins,
                    // grouping and the HAVING and ORDER handling must be kept identical to the
                    // unfiltered copy, so that both branches return the same columns.
                    strSql = " SELECT TQ.STORAGELOWERLIMIT,TQ.STORAGEUPERLIMIT, "
                             + " A.LEECHDOMNO,A.BANSELL,A.PUTPLACE,A.BUYPRICE,SUM(A.AMOUNT)  AMOUNT,"
                             + " TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME "
                             + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                             + " TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  "
                             + "MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                             + " TD.TOPRETAILPRICE,RATIFYNO "
                             + ",REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                             + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO"
                             + ",TC.LEECHDOMCLASS,TC.DOSAGETYPE , "
                             + " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, "
                             + " SUM(TD.RETAILPRICE*A.AMOUNT)  MONEY, "
                             + " TD.APPENDPRICE,TD.BID "
                             + " FROM T_MEDIC_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA "
                             + " TQ ON A.PHARMACYID=TQ.STOREROOMID "
                             + " AND A.LEECHDOMNO=TQ.LEECHDOMNO,T_CODEX  TC,T_CODEX_DETAIL  TD,T_MEDICARE_CLASS C "
                             + " WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO "
                             + " AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                             + " AND TD.MEDICARETYPE=C.MEDICAREID AND TD.STOPFLAG=:STOPFLAG AND (TC.ALIASNO LIKE :UPPER"
                             + " OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR "
                             + " TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER) "
                             + " GROUP BY TQ.STORAGELOWERLIMIT,TQ.STORAGEUPERLIMIT, "
                             + " A.LEECHDOMNO,A.BANSELL,A.PUTPLACE,A.BUYPRICE,"
                             + " TD.TRADENAME,TC.CURRENCYNAME "
                             + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                             + " TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                             + " TD.TOPRETAILPRICE,RATIFYNO "
                             + " ,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                             + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE, "
                             + " TD.APPENDPRICE,TD.BID ";
                    if (!needZeroAmount)
                    {
                        strSql += " HAVING SUM(A.AMOUNT) > 0";
                    }
                    strSql += " ORDER BY TD.TRADENAME";

                    paraC.Add(":PHARMACYID", ykID);
                    paraC.Add(":STOPFLAG", stopFlag);
                    // The upper and lower case prefixes work as in FindMaterialInfo: "ab" binds
                    // "AB%" and "ab%".
                    paraC.Add(":UPPER", strValue.ToUpper() + "%");
                    paraC.Add(":LOWER", strValue.ToLower() + "%");
                    this.data.ExecuteDataset(strSql, paraC, resultds, "T_MEDIC_STORAGE");
                }
                return resultds;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品报表
        /// 按药品编号和药库编号查询药品合计数量库存信息
        /// (合计每种药品的总数量）
        /// </summary>
        /// <param name="leechdomno">药品编号</param>
        /// <param name="storeroomID">药库编号</param>
        /// <returns>药库库存信息</returns>
        public DataSet FindMedicStorageByLeecodmno(string leechdomno, string storeroomID)
        {
            string strSql = "";
            DataSet resultds = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();

            try
            {
                // Sums amounts per drug, buy price, put place and BANSELL value within one
                // storeroom. Only not-banned rows are included, and MONEY is the total of retail
                // price × amount for each group.
                strSql = " SELECT A.LEECHDOMNO,A.BANSELL,A.BUYPRICE,A.PUTPLACE,TD.TRADENAME "
                           + " LEECHDOMNAME, "
                           + " TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                           + " TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS  "
                           + "MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                           + " TD.TOPRETAILPRICE,RATIFYNO "
                           + ",REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                           + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO"
                           + ",TC.LEECHDOMCLASS,TC.DOSAGETYPE , "
                           + " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE,"
                           + "TD.APPENDPRICE,TD.BID, "
                           + " SUM(A.AMOUNT)  AMOUNT, "
                           + " SUM(TD.RETAILPRICE*A.AMOUNT)  MONEY  "
                           + " FROM T_MEDIC_STORAGE A,T_CODEX TC,T_CODEX_DETAIL TD,T_MEDICARE_CLASS C "
                           + " WHERE A.PHARMACYID=:STOREROOMID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO "
                           + " AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO ";
                // An empty leechdomno leaves out the drug filter, so the report covers every drug
                // in the storeroom. The same test at the parameter step must stay in step with
                // this one, or the SQL would have a placeholder with no bound value or a value
                // with no placeholder.
                if (leechdomno != "")
                {
                    strSql += " AND TD.LEECHDOMDETAILNO=:LEECHDOMNO ";
                }
                // STOPFLAG<>1 leaves out stopped drugs, and by SQL comparison rules it also leaves
                // out details whose STOPFLAG is null. HAVING keeps only groups with a positive
                // total, so a drug whose batches net to zero is not reported.
                strSql += " AND TD.MEDICARETYPE=C.MEDICAREID "
                            + " AND TD.STOPFLAG<>1"
                            + " GROUP BY A.LEECHDOMNO,A.BANSELL,A.BUYPRICE,A.PUTPLACE,TD.TRADENAME,"
                            + " TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                            + " TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                            + " TD.TOPRETAILPRICE,RATIFYNO "
                            + " ,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                            + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.ALIASNO,TD.CUSTOMNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE, "
                            + " TD.APPENDPRICE,TD.BID "
                            + " HAVING SUM(A.AMOUNT)>0"
                            + " ORDER BY TD.TRADENAME";
                paraC.Add(":STOREROOMID", storeroomID);
                if (leechdomno != "")
                {
                    paraC.Add(":LEECHDOMNO", leechdomno);
                }
                this.data.ExecuteDataset(strSql, paraC, resultds, "T_MEDIC_STORAGE");
                return resultds;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message);
            }
        }

        /// <summary>
        /// 查询药品库存与限额信息
        /// 药品维护打印
        /// </summary>
        /// <param name="type">药品种类（医材、药品）</param>
        /// <param name="outDepartmentID">出库药房编号</param>
        /// <param name="inDepartmentID">入库药房编号</param>
        /// <returns>查询结果数据集</returns>
        public DataSet FindMedicStorageInfoByOutDepartmentMain(string type, string outDepartmentID, string inDepartmentID)
        {
            string strSql = "";
            string strWhere = "";
            DataSet resultds = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();
            // Only the exact text '医材' selects the material class. Any other value, null included,
            // selects every class except materials. strWhere is one of two fixed fragments and
            // never contains caller text.
            if ("医材" == type)
            {
                strWhere = " AND B.LEECHDOMCLASS = '医材'";
            }
            else
            {
                strWhere = " AND B.LEECHDOMCLASS <> '医材'";
            }
            try
            {
                // Subquery A totals the outgoing department's not-banned stock per drug, BANSELL
                // value and put place as STORAGEAMOUNT. D brings that department's quota row, and
                // M brings the incoming department's total per drug as AMOUNT. M does not filter
                // BANSELL. Both are left joins, so a drug missing from the quota or from the
                // incoming department still appears with nulls. Example: outgoing batches of 40
                // and 20 at one place and 15 held by the incoming department give STORAGEAMOUNT 60
                // and AMOUNT 15. PACKRETAILPRICE is not rounded here, unlike the other methods.
                strSql = "SELECT B.DOSAGETYPE,C.LEECHDOMDETAILNO  LEECHDOMNO,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,"
                    + "C.PRODUCTAREA,C.SPECS,C.PACK,C.UNIT,C.BID,A.PHARMACYID  DRUGSTOREID,C.RETAILPRICE,"
                    + "C.SPELLNO,C.CUSTOMNO,C.ALIASNO,C.BUYPRICE,C.WHOLESALEPRICE,C.CHANGERATIO*C.RETAILPRICE  PACKRETAILPRICE,"
                    + "A.STORAGEAMOUNT, M.AMOUNT,A.BANSELL,A.PUTPLACE,C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO, "
                    + "B.LEECHDOMALIAS,D.* FROM "
                    + "  (SELECT PHARMACYID,LEECHDOMNO,BANSELL,PUTPLACE,SUM(AMOUNT)  STORAGEAMOUNT "
                    + "FROM T_MEDIC_STORAGE WHERE PHARMACYID=:OUTDEPARTMENTID AND (BANSELL = '否' OR BANSELL = '' OR BANSELL IS NULL) "
                    + "GROUP BY PHARMACYID,LEECHDOMNO,BANSELL,PUTPLACE) A  LEFT JOIN T_LEECHDOM_QUOTA D ON  A.LEECHDOMNO=D.LEECHDOMNO "
                    + "AND A.PHARMACYID = D.STOREROOMID "
                    + "LEFT JOIN (SELECT PHARMACYID,LEECHDOMNO,SUM(AMOUNT)  AMOUNT "
                    + "FROM T_MEDIC_STORAGE WHERE PHARMACYID=:INDEPARTMENTID GROUP BY PHARMACYID,LEECHDOMNO) M ON "
                    + "A.LEECHDOMNO = M.LEECHDOMNO ,T_CODEX B,T_CODEX_DETAIL C WHERE C.LEECHDOMNO"
                    + " = B.LEECHDOMNO and A.LEECHDOMNO = C.LEECHDOMDETAILNO  AND C.STOPFLAG <> 1"
                    + strWhere + " ORDER BY C.TRADENAME";
                paraC.Add(":OUTDEPARTMENTID", outDepartmentID);
                // Both department ids must be bound, because the SQL refers to both placeholders
                // even when they hold the same department.
                paraC.Add(":INDEPARTMENTID", inDepartmentID);
                this.data.ExecuteDataset(strSql, paraC, resultds, "T_MEDIC_STORAGE");
                return resultds;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message);
            }
        }

        /// <summary>
        /// 根据药品编号查询药品在药库中所有的数量
        /// </summary>
        /// <param name="leechdomno">药品编号</param>
        /// <returns>查询结果数据集</returns>
        public DataSet FindLeechdomAllAmount(string leechdomno)
        {
            string strSql = "";
            DataSet resultds = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();
            try
            {
                // The query has no storeroom condition, so the total covers every location holding
                // the drug. With no GROUP BY it returns exactly one row, and if no storage row
                // matches, AMOUNT in that row is null (DBNull in the DataSet), not zero.
                strSql = "SELECT SUM(AMOUNT) AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO = :LEECHDOMNO";
                paraC.Add(":LEECHDOMNO", leechdomno);
                // No table name is passed, so callers should read the first table rather than look
                // one up by name.
                this.data.ExecuteDataset(strSql, paraC, resultds);
                return resultds;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message);
            }
        }

        /// <summary>
        /// 根据药品编号和药库编号查询
        /// </summary>
        /// <param name="leechdomno">药品编号</param>
        /// <param name="pharmacyid">药库编号</param>
        /// <returns>查询结果数据集</returns>
        public DataSet FindDataByLeechdomnoAndPharmacyid(string leechdomno, string pharmacyid)
        {
            string strSql = "";
            DataSet resultds = new DataSet();
            QueryParameterCollection paraC = new QueryParameterCollection();

            try
            {
                // Returns every storage row for the drug in this location, including zero-amount
                // and banned rows, ordered by batchserial ascending so callers get the batches in
                // serial order.
                strSql = "SELECT * FROM T_MEDIC_STORAGE WHERE LEECHDOMNO = :LEECHDOMNO and pharmacyid=:pharmacyid order by batchserial asc";
                paraC.Add(":LEECHDOMNO", leechdomno);
                // The parameter name is lower case here, matching the lower-case placeholder
                // :pharmacyid in the SQL text.
                paraC.Add(":pharmacyid", pharmacyid);
                this.data.ExecuteDataset(strSql, paraC, resultds);
                return resultds;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message);
            }
        }
    }
}
