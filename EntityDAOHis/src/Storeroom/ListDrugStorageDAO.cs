/*
 * Reads and changes per-batch drug stock, mainly in T_LISTDRUG_STORAGE and in one method the ward
 * stock in T_OFFICEDRUG_STORAGE, through the IDataAccess kept in the data field, which only the
 * one-argument constructor assigns. The Find methods join stock rows to the drug catalogue tables
 * (T_CODEX, T_CODEX_DETAIL and their lookups) and hand back DataSets for search and stock screens.
 * The increment methods add a signed quantity to one batch addressed by drug number, batch serial
 * and store, and some of them first check that a withdrawal is covered. Each Minus method reads a
 * drug's batches in ascending BATCHSERIAL order and draws the requested quantity from them one
 * after another with absolute UPDATEs. Most of them return detail rows recording what each batch
 * supplied, and nothing in this class writes those rows to the database.
 */
namespace EntityDAO.His.Storeroom
{
    #region 命名空间引用
    using System;
    using System.Data;
    using System.Data.SqlClient;

    using Sylatro.Data;
    using Sylatro.Framework;
    using Sylatro.Framework.Common;
    using Sylatro.ExceptionManagement;

    #endregion

    /// <summary>
    /// Batch stock data access. Every stock row is keyed by drug, batch serial and store, and each
    /// query wraps its errors in a LogonException.
    /// </summary>
    public class ListDrugStorageDAO : IEntityDAO
    {
        #region 类成员变量
        /// <summary>
        /// Every query and update in the class goes through this object. It stays null after the
        /// parameterless constructor, and nothing in this class assigns it afterwards, so every
        /// method that reaches the database needs an instance built with the IDataAccess
        /// constructor.
        /// </summary>
        private IDataAccess data = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves data null. Such an instance is only usable for members that never touch the
        /// database.
        /// </summary>
        public ListDrugStorageDAO() { }

        /// <summary>
        /// Keeps the caller's IDataAccess for all later calls. The multi-statement methods, such as
        /// the batch loops in the Minus methods, run each SELECT and UPDATE through this one
        /// object, one call at a time.
        /// </summary>
        public ListDrugStorageDAO(IDataAccess Data)
        {
            this.data = Data;
        }
        #endregion

        #region IEntityDAO 成员

        #region 库存增加(由门诊药房发药管理中的应急药品使用)
        /// <summary>
        /// 库存增加(由门诊药房发药管理中的应急药品使用)
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            ///bug编号   ADC_IQ_消耗统计_和业务系统的数据不符
            ///更改优化内容，将类SqlGenerator的使用方法更改，因为如果使用此类的话，会出现重复判断的错误。
            string strSql = "";
            // Holds the affected-row count of the additive UPDATE for the current row. A count of
            // 0 is what sends that row to the INSERT path.
            int updateNum = 0;

            try
            {
                SqlStruct objStruct;
                // One collection is shared by all rows. It is cleared before each row's UPDATE
                // parameters are added, so values from the previous row cannot carry over into the
                // next statement.
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Only the first table of entityData is processed. Each row must provide AMOUNT
                // and the three key columns. When the batch key is new, it must also provide every
                // column InsertListStorage binds: BATCHNO, BUYPRICE, WHOLESALEPRICE, VALIDITY,
                // PUTPLACE and STOCKUNITID.
                foreach (DataRow entityRames in entityData.Tables[0].Rows)
                {
                    // VALIDITY is normalised to a short date string before it reaches the INSERT
                    // parameters; an empty value is left as is.
                    if (entityRames["VALIDITY"] != null && entityRames["VALIDITY"].ToString().Length > 0)
                    {

                        // The normalised date is written back into the caller's own row. In
                        // ADO.NET such an edit turns an Unchanged row into Modified, so the same
                        // DataSet handed to updateEntity afterwards would produce an Update for
                        // it.
                        entityRames.BeginEdit();
                        // Convert.ToDateTime parses with the current culture and ToShortDateString
                        // formats with it, so the text stored depends on the thread's culture
                        // settings. A value that cannot be parsed throws here, and the catch below
                        // replaces that error with its fixed message.
                        entityRames["VALIDITY"] = Convert.ToDateTime(entityRames["VALIDITY"].ToString()).ToShortDateString();
                        entityRames.EndEdit();
                    }
                    // The parentheses around :AMOUNT let a negative AMOUNT subtract from the
                    // batch, so one statement serves both receipts and returns. For example, stock
                    // 10 with AMOUNT -3 leaves 7.
                    strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+(:AMOUNT) WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND  DRUGSTOREID=:DRUGSTOREID";
                    parameters.Clear();
                    // AMOUNT is bound as the row's own object and keeps its numeric type, while
                    // the three key columns are turned into strings; a DBNull key becomes an empty
                    // string.
                    parameters.Add(":AMOUNT", entityRames["AMOUNT"]);
                    parameters.Add(":LEECHDOMNO", entityRames["LEECHDOMNO"].ToString());
                    parameters.Add(":BATCHSERIAL", entityRames["BATCHSERIAL"].ToString());
                    parameters.Add(":DRUGSTOREID", entityRames["DRUGSTOREID"].ToString());
                    // An additive UPDATE is tried first, and an INSERT runs only when no batch row
                    // matched. This way a repeated batch key adds to the existing stock instead of
                    // failing on a duplicate.
                    updateNum = data.ExecuteNonQuery(strSql, parameters);
                    if (updateNum == 0)
                    {
                        // The INSERT struct is rebuilt for each row that needs it. The row
                        // overload of ExecuteNonQuery receives entityRames, so the @ placeholders
                        // are paired with that row's same-named columns as listed in
                        // InsertListStorage.
                        objStruct = InsertListStorage();
                        data.ExecuteNonQuery(entityRames, objStruct);
                    }
                }
            }
            catch
            {
                // Any failure is replaced by this fixed message, and the inner exception is not
                // kept.
                throw new LogonException("接受单位库存更新没有成功！");

            }

        }
        #endregion

        #region 根据条件删除表以外的数据

        /// <summary>
        /// 根据条件删除表以外的数据
        /// </summary>
        /// <param name="entityData">要删除条件的DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                //把个人责任定义为预生成SQL结构
                SqlGenerator objSqlGenerator = SqlGenerator.Instance();
                // The Delete statement is generated once from entityData and reused for every row
                // of the first table. Each call binds that row's values, so a table of many rows
                // issues one DELETE per row.
                SqlStruct theStruct = objSqlGenerator.GenerateSql(entityData, SqlOperationType.Delete);
                foreach (DataRow entityRames in entityData.Tables[0].Rows)
                    data.ExecuteNonQuery(entityRames, theStruct);
            }
            catch (Exception e)
            {
                // Here the original exception is kept as the inner exception. insertEntity, by
                // contrast, replaces it with a fixed message.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 根据条件更新表以外的数据
        /// <summary>
        /// 根据条件更新表以外的数据
        /// </summary>
        /// <param name="entityData">要根据其更新的数据源对象</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                //把个人责任定义为预生成SQL结构
                SqlGenerator objSqlGenerator = SqlGenerator.Instance();
                // Declared once. Each branch below regenerates it for the operation the current
                // row's state calls for.
                SqlStruct theStruct;
                foreach (DataRow entityRames in entityData.Tables[0].Rows)
                {
                    // Rows in any other state, such as Unchanged or Detached, match no case and
                    // are skipped without a statement.
                    switch (entityRames.RowState)
                    {
                        case DataRowState.Added:
                            {
                                // The Insert statement is generated inside the loop, so a table
                                // with many Added rows asks the generator once per row.
                                theStruct = objSqlGenerator.GenerateSql(entityData, SqlOperationType.Insert);
                                data.ExecuteNonQuery(entityRames, theStruct);
                                break;
                            }

                        case DataRowState.Deleted:
                            {
                                theStruct = objSqlGenerator.GenerateSql(entityData, SqlOperationType.Delete);
                                // A row in the Deleted state has no current values to read.
                                // RejectChanges restores them so the delete statement can bind its
                                // key columns.
                                entityRames.RejectChanges();
                                // After RejectChanges the row is Unchanged in memory. The
                                // AcceptChanges at the end therefore keeps it in the caller's
                                // table even though the DELETE has removed it from the database.
                                data.ExecuteNonQuery(entityRames, theStruct);
                                break;
                            }

                        case DataRowState.Modified:
                            {
                                theStruct = objSqlGenerator.GenerateSql(entityData, SqlOperationType.Update);
                                data.ExecuteNonQuery(entityRames, theStruct);
                                break;
                            }
                    }
                }
                //保存并向数据库生成该语句样本
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                // On any failure the final AcceptChanges is skipped. Added and Modified rows that
                // were already written keep their states, so calling again with the same DataSet
                // would send those statements a second time.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 根据主键提取数据

        /// <summary>
        /// 根据主键提取数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Always returns null.
            return null;
        }
        #endregion

        #region 生成库存增加SQLStruct
        /// <summary>
        /// 生成库存增加SQLStruct
        /// </summary>
        /// <returns>SQLStruct</returns>
        private SqlStruct InsertListStorage()
        {

            // Built fresh on every call, so each insert gets its own struct and nothing is shared
            // between rows.
            SqlStruct theStruct = new SqlStruct();
            // The column list and the VALUES list must stay in the same order. Each @ name is then
            // tied to a row column by the ParamField entries below.
            theStruct.SqlString = " INSERT INTO T_LISTDRUG_STORAGE(LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE,STOCKUNITID)  VALUES (@LEECHDOMNO,@BATCHSERIAL,@DRUGSTOREID,@BATCHNO,@BUYPRICE,@WHOLESALEPRICE,@AMOUNT,@VALIDITY,@PUTPLACE,@STOCKUNITID)";
            // The array length must equal the number of ParamField entries set below: ten columns,
            // ten slots. Adding a column means enlarging the array and adding an entry at the new
            // index.
            theStruct.ParamFields = new ParamField[10];
            theStruct.ParamFields[0] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
            theStruct.ParamFields[1] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
            theStruct.ParamFields[2] = new ParamField("@DRUGSTOREID", "DRUGSTOREID");
            theStruct.ParamFields[3] = new ParamField("@BATCHNO", "BATCHNO");
            theStruct.ParamFields[4] = new ParamField("@BUYPRICE", "BUYPRICE");
            theStruct.ParamFields[5] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
            theStruct.ParamFields[6] = new ParamField("@AMOUNT", "AMOUNT");
            theStruct.ParamFields[7] = new ParamField("@VALIDITY", "VALIDITY");
            theStruct.ParamFields[8] = new ParamField("@PUTPLACE", "PUTPLACE");
            theStruct.ParamFields[9] = new ParamField("@STOCKUNITID", "STOCKUNITID");

            return theStruct;
        }

        #endregion
        #region 根据自定义查询条件（药品编号、拼音、五笔、条形码）查询药品库存

        /// <summary>
        /// 根据自定义查询条件（药品编号、拼音、五笔、条形码）查询药品库存
        /// </summary>
        /// <returns></returns>
        public DataSet FindByCustom(string strValue, string ykID)
        {
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            // Results go into a ListDrugstorageData instance under the table name
            // T_LISTDRUG_STORAGE rather than into a plain DataSet, unlike the four-argument
            // overload.
            EntityData.His.Storeroom.ListDrugstorageData theData = new EntityData.His.Storeroom.ListDrugstorageData();
            try
            {
                // Both null and the empty string take the unfiltered branch. A string of spaces is
                // not treated as empty and becomes a prefix search.
                if (strValue == null || "" == strValue)
                {
                    // Returns one row per batch with positive stock whose drug is not stopped. The
                    // quota and stock-unit tables are LEFT JOINed, so a batch without limits or a
                    // unit still appears, with nulls in those columns. The catalogue and medicare
                    // joins are inner joins, so a batch lacking those rows is dropped.
                    // PACKRETAILPRICE rounds change ratio times retail price to 2 decimals: ratio
                    // 12 and price 0.1234 give 1.4808, stored as 1.48. MONEY is retail price times
                    // the batch amount.
                    strSql = " "
                        + " SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT," +
                        " TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE," +
                        " TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE," +
                        " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                        + " TC.RECIPROCITY,TC.LEECHDOMUSE," +
                        " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT" +
                        "  MONEY,TD.APPENDPRICE,E.UNITNAME, " +
                        " C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,A.VALIDITY  PERIODVALIDITY" +
                        "  ,TD.BID,TD.STOPFLAG " +
                        " FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON " +
                        " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID " +
                        " LEFT JOIN T_STOCK_UNIT E ON A.STOCKUNITID=E.STOCKUNITID," +
                        " T_CODEX  TC,T_CODEX_DETAIL  TD,T_MEDICARE_CLASS M " +
                        " WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO " +
                        " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=M.MEDICAREID AND A.AMOUNT > 0 " +
                        " AND TD.STOPFLAG<>1  ORDER BY TD.TRADENAME,A.AMOUNT ";

                    // The store id is the only value bound in this branch. Results are ordered by
                    // trade name, then by batch amount ascending.
                    parameters.Add(":PHARMACYID", ykID);
                    data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");
                }
                else
                {
                    // Uses the same joins, filters and ordering as the empty-search branch, plus a
                    // prefix match on five code columns: TC.ALIASNO, TD.SPELLNO, TD.CUSTOMNO,
                    // TD.ALIASNO and TD.BARCODE. Its select list does not name TD.BID or
                    // TD.STOPFLAG, which the empty-search branch adds.
                    strSql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,TC.RECIPROCITY, TC.LEECHDOMUSE, ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,A.VALIDITY  PERIODVALIDITY FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON  A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID LEFT JOIN T_STOCK_UNIT E ON A.STOCKUNITID=E.STOCKUNITID,T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS M WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=M.MEDICAREID AND A.AMOUNT > 0 AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER) AND TD.STOPFLAG<>1 ORDER BY TD.TRADENAME,A.AMOUNT";
                    parameters.Add(":PHARMACYID", ykID);
                    // Matching is by prefix with both an upper-case and a lower-case form, so only
                    // codes stored entirely in one case are found. For example, "ab" binds "AB%"
                    // and "ab%".
                    parameters.Add(":UPPER", strValue.ToUpper() + "%");
                    parameters.Add(":LOWER", strValue.ToLower() + "%");
                    data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");
                }

                // Both branches fill the same theData object, and that object is returned whether
                // or not any row matched, so a successful call never returns null.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据自定义查询条件（药品编号、拼音、五笔、条形码）查询药品库存
        /// </summary>
        /// <param name="needZeroAmount">库存为0的药品是否要显示出来</param>
        /// <returns></returns>
        public DataSet FindByCustom(string strValue, string ykID, string stopFlag, bool needZeroAmount)
        {
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            // A plain DataSet here rather than ListDrugstorageData, since the rows are grouped
            // totals rather than single batches.
            DataSet theData = new DataSet();
            try
            {
                // An empty search value lists every drug with the given STOPFLAG in this store.
                if (strValue == null || "" == strValue)
                {
                    // AMOUNT and MONEY are summed within each group, so two batches of 4 and 6 at
                    // retail price 2.5 give AMOUNT 10 and MONEY 25. Every non-aggregate column of
                    // the SELECT also appears in GROUP BY, so a column added to one list must be
                    // added to the other or the statement is rejected. No stock-unit join and no
                    // batch or validity columns appear, since one row may cover several batches.
                    strSql = " "
                        + " SELECT A.LEECHDOMNO,A.BUYPRICE,A.PUTPLACE,SUM(A.AMOUNT)  AMOUNT,"
                        + " TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                        + " TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                        + " TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                        + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                        + " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, SUM(TD.RETAILPRICE*A.AMOUNT)" +

                        "  MONEY,TD.APPENDPRICE," +
                        " C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT" +
                        "  ,TD.BID " +

                        " FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON " +
                        " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID " +
                        " ,T_CODEX  TC,T_CODEX_DETAIL  TD,T_MEDICARE_CLASS M " +
                        " WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO " +
                        " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=M.MEDICAREID AND TD.STOPFLAG=:STOPFLAG" +

                        " GROUP BY A.LEECHDOMNO,A.BUYPRICE,A.PUTPLACE," +
                        " TD.TRADENAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                        + " TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                        + " TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                        + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                        + " TD.APPENDPRICE,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,TD.BID ";
                    // Without HAVING, drugs whose batches sum to 0 (or below) are also listed.
                    // Stock is summed per drug, buy price and place, not per batch.
                    if (!needZeroAmount)
                    {
                        // HAVING has to come after GROUP BY and before ORDER BY, which is why it
                        // is appended between them. It filters on the summed amount, so a group
                        // made of batches 5 and -5 is hidden as well.
                        strSql = strSql + " HAVING SUM(A.AMOUNT) > 0";
                    }
                    strSql = strSql + " ORDER BY TD.TRADENAME";

                    parameters.Add(":PHARMACYID", ykID);
                    // stopFlag is compared for equality with TD.STOPFLAG, so this overload lists
                    // exactly the drugs with that flag. It includes stopped drugs when the caller
                    // asks for them, unlike the two-argument overload's fixed STOPFLAG<>1.
                    parameters.Add(":STOPFLAG", stopFlag);
                    data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");
                }
                else
                {
                    // The same grouped query with the five-column prefix filter added in WHERE.
                    // The filter therefore restricts which batches enter each sum rather than
                    // filtering the totals.
                    strSql = " "
                        + " SELECT A.LEECHDOMNO,A.BUYPRICE,A.PUTPLACE,SUM(A.AMOUNT)  AMOUNT,"
                        + " TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                        + " TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                        + " TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                        + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                        + " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, SUM(TD.RETAILPRICE*A.AMOUNT)" +
                        "  MONEY,TD.APPENDPRICE," +
                        " C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT" +
                        "  ,TD.BID " +

                        " FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON " +
                        " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID " +
                        " ,T_CODEX  TC,T_CODEX_DETAIL  TD,T_MEDICARE_CLASS M " +
                        " WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO " +
                        " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=M.MEDICAREID AND TD.STOPFLAG=:STOPFLAG" +
                        " AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER)" +
                        " GROUP BY A.LEECHDOMNO,A.BUYPRICE,A.PUTPLACE," +
                        " TD.TRADENAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                         + " TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                        + " TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                        + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                        + " TD.APPENDPRICE,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,TD.BID ";
                    if (!needZeroAmount)
                    {
                        strSql = strSql + " HAVING SUM(A.AMOUNT) > 0";
                    }
                    strSql = strSql + " ORDER BY TD.TRADENAME";

                    parameters.Add(":PHARMACYID", ykID);
                    parameters.Add(":STOPFLAG", stopFlag);
                    // The search text is bound twice, as an upper-case and a lower-case prefix,
                    // alongside the store and the stop flag. The same :UPPER and :LOWER values
                    // serve all ten LIKE tests.
                    parameters.Add(":UPPER", strValue.ToUpper() + "%");
                    parameters.Add(":LOWER", strValue.ToLower() + "%");

                    data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");
                }
                // Returns the same DataSet from either branch; it is never null on success.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查找药品品种

        /// <summary>
        /// 查找药品品种
        /// </summary>
        /// <returns></returns>
        public DataSet FindCodexInfo(string strValue, string ykID)
        {
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            // Filled into a ListDrugstorageData under T_LISTDRUG_STORAGE, like the two-argument
            // FindByCustom.
            EntityData.His.Storeroom.ListDrugstorageData theData = new EntityData.His.Storeroom.ListDrugstorageData();
            try
            {
                if (strValue == null || "" == strValue)
                {
                    // Derived table B flattens T_CODEX joined to T_CODEX_DETAIL. It renames
                    // LEECHDOMDETAILNO to LEECHDOMNO so it lines up with the stock table,
                    // TRADENAME to LEECHDOMNAME, and T_CODEX.SPELLNO to CODENO. There is no amount
                    // or stop-flag filter, so every batch in the store is listed, including empty,
                    // negative and stopped ones. PACKRETAILPRICE here is retail price times change
                    // ratio without rounding, unlike FindByCustom.
                    strSql = " "
                        + " SELECT A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE,B.LEECHDOMALIAS,B.DOSAGETYPE,B.TOPWHOLESALEPRICE,B.TOPBUYPRICE,B.TOPRETAILPRICE,B.MEDICARETYPE," +
                        "  A.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,A.VALIDITY,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT," +
                        "  A.PUTPLACE,B.BATCHCALCULATE,SPELLNO,CUSTOMNO,CODENO,ALIASNO,STROKENO,B.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE,B.STOPFLAG  " +
                        " FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON " +
                        " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID," +

                    " (" +
                    " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, STOPFLAG," +
                    " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                    " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER," +
                    " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE," +
                    " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT," +
                    " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," +
                    " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                    " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE," +
                    " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO," +
                    " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO," +
                    " T_CODEX_DETAIL.TOPWHOLESALEPRICE,T_CODEX_DETAIL.TOPBUYPRICE,T_CODEX_DETAIL.TOPRETAILPRICE" +
                    " FROM T_CODEX ,T_CODEX_DETAIL " +
                    " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                    " ) " +
                        " B" +

                    " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID";


                    parameters.Clear();

                    // The store id is the only condition besides the joins. There is no ORDER BY,
                    // so rows come back in whatever order the database uses.
                    parameters.Add(":DRUGSTOREID", ykID);

                    data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");

                }
                else
                {
                    // Uses the same derived table and joins as the empty-search branch, but
                    // neither its inner nor its outer select list includes STOPFLAG, so search
                    // results carry no stop-flag column. The WHERE clause ends with AND so that
                    // the search group appended below completes it.
                    strSql = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE,B.LEECHDOMALIAS,B.DOSAGETYPE,B.DOSAGETYPE,B.TOPWHOLESALEPRICE,B.TOPBUYPRICE,B.TOPRETAILPRICE,B.MEDICARETYPE,"
                                + "  A.WHOLESALEPRICE,B.CHANGERATIO,B.RETAILPRICE ,A.AMOUNT,A.VALIDITY,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,"
                                + "  A.PUTPLACE,B.BATCHCALCULATE ,SPELLNO,CUSTOMNO,CODENO,ALIASNO ,STROKENO,B.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE" +
                                " FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON " +
                        " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID,"
                            + "  "
                            + "  ( "
                            + "  select CURRENCYNAME, LEECHDOMCHEMNAME, "
                            + "  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                            + "  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                            + "  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                            + "  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                            + "  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                            + "  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                            + "  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                            + "  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                            + "  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO, "
                        +"  T_CODEX_DETAIL.TOPWHOLESALEPRICE,T_CODEX_DETAIL.TOPBUYPRICE,T_CODEX_DETAIL.TOPRETAILPRICE" 
                        + "  FROM T_CODEX ,T_CODEX_DETAIL " 
                            + "  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                            + "  ) "
                            + "  B"
                            + "  WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID AND";

                    // An exact match on the drug number is tried alongside the prefix matches. The
                    // number is bound in upper case.
                    strSql = strSql + "(A.LEECHDOMNO = :KEYVALUE";
                    // Six code columns take part here: CODENO (T_CODEX's SPELLNO), SPELLNO,
                    // CUSTOMNO, ALIASNO, STROKENO and BARCODE. Each is tested with an upper-case
                    // and a lower-case LIKE.
                    strSql = strSql + " OR B.CODENO LIKE :UPPER OR B.CODENO LIKE :LOWER";
                    strSql = strSql + " OR B.SPELLNO LIKE :UPPER OR B.SPELLNO LIKE :LOWER";
                    strSql = strSql + " OR B.CUSTOMNO LIKE :UPPER OR B.CUSTOMNO LIKE :LOWER";
                    strSql = strSql + " OR B.ALIASNO LIKE :UPPER OR B.ALIASNO LIKE :LOWER";
                    strSql = strSql + " OR B.STROKENO LIKE :UPPER OR B.STROKENO LIKE :LOWER";
                    // The closing parenthesis ends the OR group opened with the exact-number test.
                    // Without it, the join and store conditions would bind only to that first
                    // test, and a code-prefix match could pair rows from any store.
                    strSql = strSql + " OR B.BARCODE LIKE :UPPER OR B.BARCODE LIKE :LOWER)";
                    parameters.Clear();
                    parameters.Add(":DRUGSTOREID", ykID);
                    parameters.Add(":KEYVALUE", strValue.ToUpper());
                    parameters.Add(":UPPER", strValue.ToUpper() + "%");
                    parameters.Add(":LOWER", strValue.ToLower() + "%");
                    data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");
                }
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 药品库存主表的库存增减  (PartialUpdate)

        #region 药品库存主表的库存增减
        /// <summary>
        /// 药品库存主表的库存增减
        /// </summary>
        public int UpdateListdrugStorageAmoutSend(string drugstoreid, string leechdomno, string batchserial, int amount)
        {
            string strSql = "";
            // Holds the affected-row count of the most recent UPDATE, which is what the method
            // returns.
            int totalStorage = 0;

            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                //系统增加发送药品至负数时的判断
                if (Convert.ToInt32(amount) < 0)
                {
                    // Only a negative amount, that is a withdrawal, goes through these lookups.
                    // The first lookup confirms that the drug, store and batch the caller named
                    // exist together with a catalogue entry.
                    DataSet dildomName = new DataSet();
                    // Only the row count of this result is used; the name, common name, origin and
                    // amount it selects are not read in this method. The inner join to the
                    // catalogue view means a batch whose drug has no catalogue detail row counts
                    // as not found.
                    strSql = "SELECT T_CODEX.LEECHDOMNAME,T_CODEX.CURRENCYNAME ,T_CODEX.PRODUCTAREA ,T_LISTDRUG_STORAGE.AMOUNT FROM (" +
                             " " +
                             " select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                             " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                             " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER," +
                             " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE," +
                             " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT," +
                             " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," +
                             " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                             " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE," +
                             " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO," +
                             " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO" +
                             " " +
                             " FROM T_CODEX ,T_CODEX_DETAIL" +
                             " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO" +
                             " )" +
                             " T_CODEX" +
                             " ,T_LISTDRUG_STORAGE WHERE T_CODEX.LEECHDOMNO=T_LISTDRUG_STORAGE.LEECHDOMNO AND T_LISTDRUG_STORAGE.LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID AND T_LISTDRUG_STORAGE.BATCHSERIAL=:BATCHSERIAL";

                    parameters.Clear();
                    parameters.Add(":LEECHDOMNO", leechdomno);
                    parameters.Add(":DRUGSTOREID", drugstoreid);
                    parameters.Add(":BATCHSERIAL", batchserial);
                    data.ExecuteDataset(strSql, parameters, dildomName);
                    if (dildomName.Tables[0].Rows.Count > 0)
                    {
                        // Reads every batch of the drug in this store with positive stock, oldest
                        // serial first. The withdrawal is spread over these rows starting from the
                        // oldest, whichever batch the caller named.
                        strSql = "SELECT BATCHSERIAL,AMOUNT FROM T_LISTDRUG_STORAGE  WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID AND AMOUNT>0 ORDER BY BATCHSERIAL ASC";
                        dildomName.Clear();

                        parameters.Clear();
                        parameters.Add(":LEECHDOMNO", leechdomno);
                        parameters.Add(":DRUGSTOREID", drugstoreid);
                        dildomName.Clear();

                        data.ExecuteDataset(strSql, parameters, dildomName);
                        if (dildomName.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dildomName.Tables[0].Rows)
                            {
                                // batchserial is overwritten with each row's batch, so the UPDATEs
                                // below hit that batch and not the one the caller passed.
                                batchserial = dr["BATCHSERIAL"].ToString().Trim();
                                // A batch smaller than the outstanding quantity is emptied and the
                                // remainder carried on. For example, amount -7 against a batch of
                                // 4: the batch gets -4, and amount becomes -(7 - 4) = -3 for the
                                // next batch.
                                if (Convert.ToInt32(dr["AMOUNT"]) < ((-1) * amount))
                                {
                                    // Empties the batch by adding the negative of the whole amount
                                    // read just before, so the statement subtracts exactly what
                                    // the SELECT saw.
                                    strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND DRUGSTOREID=:DRUGSTOREID";
                                    parameters.Clear();
                                    parameters.Add(":AMOUNT", Convert.ToInt32(dr["AMOUNT"]) * (-1));
                                    parameters.Add(":LEECHDOMNO", leechdomno);
                                    parameters.Add(":BATCHSERIAL", batchserial);
                                    parameters.Add(":DRUGSTOREID", drugstoreid);

                                    totalStorage = this.data.ExecuteNonQuery(strSql, parameters);
                                    amount = (-1) * ((-1) * amount - Convert.ToInt32(dr["AMOUNT"]));
                                }
                                else
                                {
                                    // The first batch that can cover what is still owed takes the
                                    // remaining negative amount in full, and the loop then stops.
                                    strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND DRUGSTOREID=:DRUGSTOREID";
                                    parameters.Clear();
                                    parameters.Add(":AMOUNT", amount);
                                    parameters.Add(":LEECHDOMNO", leechdomno);
                                    parameters.Add(":BATCHSERIAL", batchserial);
                                    parameters.Add(":DRUGSTOREID", drugstoreid);

                                    totalStorage = this.data.ExecuteNonQuery(strSql, parameters);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Reaching here means the batch exists but no batch of this drug has
                            // positive stock.
                            return -1;
                        }
                    }
                    else
                    {
                        // Returns -1 when the named batch is not found for this drug and store;
                        // nothing has been changed at that point.
                        return -1;
                    }
                }
                else
                {
                    // A zero or positive amount is added straight to the caller's batch without
                    // any lookup. If that batch row does not exist, the UPDATE matches nothing and
                    // the method returns 0.
                    strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND DRUGSTOREID=:DRUGSTOREID";

                    parameters.Clear();
                    parameters.Add(":AMOUNT", amount);
                    parameters.Add(":LEECHDOMNO", leechdomno);
                    parameters.Add(":BATCHSERIAL", batchserial);
                    parameters.Add(":DRUGSTOREID", drugstoreid);

                    totalStorage = this.data.ExecuteNonQuery(strSql, parameters);
                }
                // Returns the affected-row count of the last UPDATE only, or -1 as above. If the
                // batches run out before the amount is covered, the leftover is dropped silently.
                return totalStorage;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 药品库存主表的库存增减
        /// <summary>
        /// 药品库存主表的库存增减
        /// </summary>
        public int UpdateListdrugStorageAmout(string drugstoreid, string leechdomno, string batchserial, int amount)
        {
            string strSql = "";
            int totalStorage = 0;

            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();

                //系统增加发送药品至负数时的判断
                if (Convert.ToInt32(amount) < 0)
                {
                    DataSet dildomName = new DataSet();
                    // The same catalogue-joined lookup as in the Send variant, but here the first
                    // row's AMOUNT and LEECHDOMNAME are read. Only the caller's batch is checked;
                    // other batches of the same drug are not considered.
                    strSql = "SELECT T_CODEX.LEECHDOMNAME,T_CODEX.CURRENCYNAME ,T_CODEX.PRODUCTAREA ,T_LISTDRUG_STORAGE.AMOUNT FROM (" +
                             " " +
                             " select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                             " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                             " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER," +
                             " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE," +
                             " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT," +
                             " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," +
                             " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                             " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE," +
                             " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO," +
                             " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO" +
                             " " +
                             " FROM T_CODEX ,T_CODEX_DETAIL" +
                             " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO" +
                             " )" +
                             " T_CODEX" +
                             " ,T_LISTDRUG_STORAGE WHERE T_CODEX.LEECHDOMNO=T_LISTDRUG_STORAGE.LEECHDOMNO AND T_LISTDRUG_STORAGE.LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID AND T_LISTDRUG_STORAGE.BATCHSERIAL=:BATCHSERIAL";

                    parameters.Clear();
                    parameters.Add(":LEECHDOMNO", leechdomno);
                    parameters.Add(":DRUGSTOREID", drugstoreid);
                    parameters.Add(":BATCHSERIAL", batchserial);
                    data.ExecuteDataset(strSql, parameters, dildomName);
                    // A negative amount must find the named batch and must not drive it below
                    // zero. Either failure throws before any UPDATE runs.
                    if (dildomName.Tables[0].Rows.Count <= 0)
                    {
                        throw new Exception("处理药房药品明细时，编号为<" + leechdomno + "-" + batchserial + "-" + drugstoreid + ">的药品发生数据错误，请重试!");
                    }
                    else
                    {
                        // Compares the batch's stock with the size of the withdrawal. Stock 5 and
                        // amount -7 gives 5 < 7, so it throws; amount -5 passes and leaves the
                        // batch at 0.
                        if (Convert.ToInt32(dildomName.Tables[0].Rows[0]["AMOUNT"]) < ((-1) * amount))
                            throw new Exception("药品<" + dildomName.Tables[0].Rows[0]["LEECHDOMNAME"].ToString() + ">库存不足，不能完成此操作!");
                    }
                }
                // Deposits, and withdrawals that passed the checks, share this additive UPDATE on
                // the caller's batch. No other batch is touched.
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND DRUGSTOREID=:DRUGSTOREID";

                parameters.Clear();
                parameters.Add(":AMOUNT", amount);
                parameters.Add(":LEECHDOMNO", leechdomno);
                parameters.Add(":BATCHSERIAL", batchserial);
                parameters.Add(":DRUGSTOREID", drugstoreid);

                totalStorage = this.data.ExecuteNonQuery(strSql, parameters);

                // Zero affected rows is treated as failure, so this method never creates a missing
                // batch. insertEntity is the path that inserts.
                if (totalStorage <= 0)
                    throw new LogonException("编号为" + leechdomno + "药房为" + drugstoreid + "批次为" + batchserial + "的药品库存明细更新失败！");

                return totalStorage;

            }
            catch (Exception ex)
            {
                // LogonExceptions thrown inside the try are caught here too and wrapped in a
                // second LogonException with the same message.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 药品入库查询到药品库存添加
        /// <summary>
        /// Returns every batch of one drug in one store, newest BATCHSERIAL first, with the
        /// catalogue's RETAILPRICE and CHANGERATIO joined in; empty and negative batches are
        /// included. UpdateDrugstore relies on this descending order to take stock from the newest
        /// batch first. There is no try block, so a data-access error reaches the caller unwrapped.
        /// </summary>
        public DataSet FindListStorage(string drugstoreid, string leechdomno)
        {

            string strSql;
            EntityData.His.Storeroom.ListDrugstorageData theData = new EntityData.His.Storeroom.ListDrugstorageData();
            // B is the same flattened catalogue view as in FindCodexInfo, and only its RETAILPRICE
            // and CHANGERATIO reach the result. The inner join leaves out any batch whose drug has
            // no catalogue detail row.
            strSql = "SELECT A.LEECHDOMNO,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.AMOUNT,A.BUYPRICE,A.WHOLESALEPRICE " +
                     " ,B.RETAILPRICE  ,B.CHANGERATIO" +
                     " FROM T_LISTDRUG_STORAGE A , (" +
                     " " +
                     " select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                     " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                     " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER," +
                     " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE," +
                     " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT," +
                     " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," +
                     " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                     " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE," +
                     " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO," +
                     " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO" +
                     " " +
                     " FROM T_CODEX ,T_CODEX_DETAIL" +
                     " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO" +
                     " )" +
                     " B" +
                     " WHERE  A.LEECHDOMNO=:LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID and A.LEECHDOMNO=B.LEECHDOMNO" +
                     " ORDER BY BATCHSERIAL DESC";

            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add(":LEECHDOMNO", leechdomno);
            parameters.Add(":DRUGSTOREID", drugstoreid);
            // The DataSet returned by ExecuteDataset is passed straight back to the caller.
            return data.ExecuteDataset(
                    strSql,
                    parameters,
                    theData,
                    "T_LISTDRUG_STORAGE");
        }
        #endregion

        #region 药品入库查询到药品库存添加  (药品审批中使用)
        /// <summary>
        /// 药品入库查询到药品库存添加
        /// </summary>
        /// <param name="drugstoreid"></param>
        /// <param name="leechdomno"></param>
        /// <returns></returns>
        public DataSet FindListStorageAsc(string drugstoreid, string leechdomno)
        {

            string strSql;
            EntityData.His.Storeroom.ListDrugstorageData theData = new EntityData.His.Storeroom.ListDrugstorageData();
            // Same query as FindListStorage except for ORDER BY BATCHSERIAL ASC, so the oldest
            // batch comes first.
            strSql = "SELECT A.LEECHDOMNO,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.AMOUNT,A.BUYPRICE,A.WHOLESALEPRICE " +
                     " ,B.RETAILPRICE ,B.CHANGERATIO" +
                     " FROM T_LISTDRUG_STORAGE A , (" +
                     " " +
                     " select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                     " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                     " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER," +
                     " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE," +
                     " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT," +
                     " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," +
                     " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                     " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE," +
                     " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO," +
                     " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO" +
                     " " +
                     " FROM T_CODEX ,T_CODEX_DETAIL" +
                     " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO" +
                     " )" +
                     " B" +
                     " WHERE  A.LEECHDOMNO=:LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID and A.LEECHDOMNO=B.LEECHDOMNO " +
                     " ORDER BY BATCHSERIAL ASC";

            // The capacity of 2 matches the two parameters added below.
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add(":LEECHDOMNO", leechdomno);
            parameters.Add(":DRUGSTOREID", drugstoreid);
            return data.ExecuteDataset(
                strSql,
                parameters,
                theData,
                "T_LISTDRUG_STORAGE");
        }
        #endregion

        #region 把药品库存的某一药品数量进行修改(无库存抛出异常信息) PartialUpdate

        /// <summary>
        /// Overload for decimal quantities: a single additive UPDATE with no stock lookup, so a
        /// withdrawal larger than the batch is applied as given, and zero matched rows throws. The
        /// compiler picks this overload for decimal arguments, which UpdateDrugstore passes, and
        /// the int overload, with its sufficiency check, for int arguments.
        /// </summary>
        public int UpdateListdrugStorageAmout(string drugstoreid, string leechdomno, string batchserial, decimal amount)
        {
            string strSql = "";
            int totalStorage = 0;

            try
            {
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+@AMOUNT "
                                + "WHERE LEECHDOMNO=@LEECHDOMNO "
                                + "AND BATCHSERIAL=@BATCHSERIAL "
                                + "AND DRUGSTOREID=@DRUGSTOREID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                // amount is bound as a decimal, so a fractional quantity such as 0.5 reaches the
                // database without rounding.
                parameters.Add("@AMOUNT", amount);
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@BATCHSERIAL", batchserial);
                parameters.Add("@DRUGSTOREID", drugstoreid);

                totalStorage = this.data.ExecuteNonQuery(strSql, parameters);


                if (totalStorage <= 0)
                    throw new LogonException("编号为" + leechdomno + "药房为" + drugstoreid + "批次为" + batchserial + "的药品库存明细更新失败！");
                return totalStorage;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据药品编号提取药品库存数据 (药品计划表使用)

        /// <summary>
        /// 根据药品编号提取药品库存数据
        /// </summary>
        /// <param name="leechdomNo">药品编号</param>
        /// <returns></returns>
        public DataSet FindStorageAmountByLeechdomNo(string leechdomNo)
        {
            // There is no store filter, so every batch of the drug in every store is returned,
            // including empty ones. With no ORDER BY, the row order is not fixed.
            string strSql = "SELECT LEECHDOMNO,BATCHSERIAL,BATCHNO,AMOUNT,DRUGSTOREID,BUYPRICE,WHOLESALEPRICE "
                + "FROM T_LISTDRUG_STORAGE "
                + "WHERE LEECHDOMNO=@LEECHDOMNO ";

            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@LEECHDOMNO", leechdomNo);

            DataSet theData = new DataSet();
            // theData is replaced by whatever ExecuteDataset returns, and that object is what the
            // caller receives. With no try block, errors here are not wrapped.
            theData = data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");

            return theData;
        }
        #endregion

        #region 修改库存（入库确认用）
        /// <summary>
        /// Adds a decimal amount to one batch with no lookup or sufficiency check. It hands back
        /// the UPDATE's affected-row count, normally 1 for an existing drug, batch and store.
        /// </summary>
        public int UpdateListdrugStorageFactStorage(string drugstoreid, string leechdomno, string batchserial, decimal amount)
        {
            string strSql = "";
            int totalStorage = 0;

            try
            {
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+@AMOUNT "
                                + "WHERE LEECHDOMNO=@LEECHDOMNO "
                                + "AND BATCHSERIAL=@BATCHSERIAL "
                                + "AND DRUGSTOREID=@DRUGSTOREID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@AMOUNT", amount);
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@BATCHSERIAL", batchserial);
                parameters.Add("@DRUGSTOREID", drugstoreid);

                totalStorage = this.data.ExecuteNonQuery(strSql, parameters);

                // Unlike UpdateListdrugStorageAmout, zero matched rows is returned as 0 rather
                // than thrown.
                return totalStorage;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 取药品库存数量
        /// <summary>
        /// 取药品库存数量
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <param name="drugstoreid"></param>
        /// <returns></returns>
        public int getDrugStoreAmount(string leechdomNo, string batchSerial, string drugstoreid)
        {
            // Reads the stock of one batch. If the scalar comes back null, Convert.ToInt32 gives
            // 0, so a missing batch and an empty one look alike; a DBNull value would throw
            // InvalidCastException instead. A decimal AMOUNT is rounded half to even, so 2.5
            // becomes 2 and 3.5 becomes 4. There is no try, so errors are not wrapped.
            string strSql = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND DRUGSTOREID=@DRUGSTOREID";

            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@LEECHDOMNO", leechdomNo);
            parameters.Add("@BATCHSERIAL", batchSerial);
            parameters.Add("@DRUGSTOREID", drugstoreid);

            return Convert.ToInt32(data.ExecuteScalar(strSql, parameters));
        }
        #endregion

        #region 根据外来处方对药品库存进行处理，并返回药品库存详细表
        /// <summary>
        /// 根据外来处方对药品库存进行处理，并返回药品库存详细表
        /// </summary>
        /// <param name="drEcipeMedicine"></param>
        /// <returns></returns>
        public DataSet MinusClinicListStore(DataRow drEcipeMedicine)
        {
            string strSql = string.Empty;
            // These values are read before the try. A missing column, or a DBNull AMOUNT that
            // Convert.ToInt32 cannot convert, therefore reaches the caller as the raw exception
            // rather than a LogonException. The store and drug are trimmed before binding.
            string drugStoreId = drEcipeMedicine["STOREROOMID"].ToString().Trim();
            string leechdomNo = drEcipeMedicine["LEECHDOMNO"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drEcipeMedicine["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            // Detail rows are collected in an EcipeDetailData instance and returned; nothing in
            // this method writes them to the database.
            EntityData.His.Clinic.EcipeDetailData theData = new EntityData.His.Clinic.EcipeDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Only batches with non-zero stock are read, oldest serial first, so the oldest
                // batch supplies first.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + "FROM T_LISTDRUG_STORAGE "
                                + "WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND AMOUNT != 0 ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, parameters, dsStore);

                // If there is no usable batch at all, this throws before any UPDATE, with the drug
                // number in the message.
                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_LISTDRUG_STORAGE中没有找到" + drEcipeMedicine["LEECHDOMNO"].ToString().Trim() + "的药品库存记录！");
                }

                // The stock rows read above keep their old amounts in memory. The new amount is
                // written absolutely from them, so a change to the batch made by someone else in
                // between is overwritten.
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                // Walks the batches oldest first. A batch that the outstanding quantity covers or
                // exceeds is set to 0 and recorded with its whole amount. The first batch holding
                // more than what is left is reduced by the remainder, recorded with that
                // remainder, and ends the draw. Example: a request of 7 against batches of 3, 2
                // and 10 writes 0, 0 and 8, and produces detail rows of 3, 2 and 2.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    // Once the request is fully covered, the remaining batches are left alone.
                    if (amount == 0) { break; }
                    // The SELECT already excludes zero batches, so this skip only matters where
                    // that filter is absent, as in some of the overloads below.
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) { continue; }
                    // remainAmount is what would still be owed after emptying this batch; a
                    // negative value means the batch holds more than is needed.
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    // The >= test includes an exact fit: 3 owed against a batch of 3 empties it
                    // and leaves amount 0, which ends the loop on the next pass.
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        // An absolute 0 is written rather than subtracting the batch's amount.
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        // Zero rows means the batch read above no longer matches its key at write
                        // time. The throw aborts the rest of the draw.
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        // Detail columns are taken from the stock and prescription rows under
                        // different names: STOREROOMID goes into DRUGSTOREID and the batch's whole
                        // amount into LEECHDOMAMOUNT. RETAILPRICE is the prescription's UNITPRICE
                        // rather than a batch price, while the buy and wholesale prices come from
                        // the batch, so a draw over two batches can record two different cost
                        // prices.
                        newRow["DETAILACCOUNTID"] = drEcipeMedicine["DETAILACCOUNTID"];
                        newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drEcipeMedicine["LEECHDOMNO"];
                        newRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        newRow["LEECHDOMAMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["RETAILPRICE"] = drEcipeMedicine["UNITPRICE"];
                        newRow["OPERATEDATE"] = drEcipeMedicine["OPERATEDATE"];
                        // Each new detail row starts with CANCELMARK 0.
                        newRow["CANCELMARK"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        // The batch keeps its amount minus what was still owed; for example, a
                        // batch of 10 with 2 owed is written as 8.
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["DETAILACCOUNTID"] = drEcipeMedicine["DETAILACCOUNTID"];
                        newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drEcipeMedicine["LEECHDOMNO"];
                        newRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        // This detail row records only the quantity taken from this batch, not the
                        // batch's size.
                        newRow["LEECHDOMAMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["RETAILPRICE"] = drEcipeMedicine["UNITPRICE"];
                        newRow["OPERATEDATE"] = drEcipeMedicine["OPERATEDATE"];
                        newRow["CANCELMARK"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        // Setting amount to zero makes the next pass break out, and lets the
                        // shortage check after the loop pass.
                        amount = 0;
                    }
                }
                // Reached only if the batches run out before the quantity is covered. Every
                // earlier batch UPDATE has already been executed by then.
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                // Returns one detail row per batch touched, in the order the batches were drawn.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //ADC_IQ_结算_发药撤销时不重算有效期内的发药
        //按照药品结算时间的服务器端时间减库存，发药退药记在一起
        public DataSet MinusClinicListStore(DataRow drEcipeMedicine, DateTime operateTime)
        {
            // Works like the single-argument overload. Each detail row takes OPERATEDATE from
            // operateTime instead of the prescription row and also copies SERIALNO, so
            // drEcipeMedicine must have a SERIALNO column.
            string strSql = string.Empty;
            string drugStoreId = drEcipeMedicine["STOREROOMID"].ToString().Trim();
            string leechdomNo = drEcipeMedicine["LEECHDOMNO"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drEcipeMedicine["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Clinic.EcipeDetailData theData = new EntityData.His.Clinic.EcipeDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Reads non-zero batches only, oldest serial first, as in the single-argument
                // overload.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + "FROM T_LISTDRUG_STORAGE "
                                + "WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND AMOUNT != 0 ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_LISTDRUG_STORAGE中没有找到"
                        + drEcipeMedicine["LEECHDOMNO"].ToString().Trim() + "的药品库存记录！");
                }

                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                // The same oldest-first draw as the single-argument overload: whole batches are
                // emptied until one holds more than is still owed.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) { continue; }
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["DETAILACCOUNTID"] = drEcipeMedicine["DETAILACCOUNTID"];
                        newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drEcipeMedicine["LEECHDOMNO"];
                        newRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        newRow["LEECHDOMAMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["RETAILPRICE"] = drEcipeMedicine["UNITPRICE"];
                        // operateTime, the time passed in by the caller, replaces the prescription
                        // row's own OPERATEDATE.
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["CANCELMARK"] = 0;
                        // SERIALNO is copied as the raw column value from the prescription row
                        // into every detail row of this draw.
                        newRow["SERIALNO"] = drEcipeMedicine["SERIALNO"];
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["DETAILACCOUNTID"] = drEcipeMedicine["DETAILACCOUNTID"];
                        newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drEcipeMedicine["LEECHDOMNO"];
                        newRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        newRow["LEECHDOMAMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["RETAILPRICE"] = drEcipeMedicine["UNITPRICE"];
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["CANCELMARK"] = 0;
                        newRow["SERIALNO"] = drEcipeMedicine["SERIALNO"];
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                // The returned rows differ from the single-argument overload only in OPERATEDATE
                // and SERIALNO.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据住院记帐记录减药品库存
        /// <summary>
        /// 根据1要更新的住院记帐药品记录drInHosLeechdomRecord的药房、药品编号（库存表的主键字段）
        /// 对药品库存明细表进行更新，并返回用来记住院药品使用明细表中要增加的新消费记录
        /// </summary>
        /// <param name="drInHosLeechdomRecord">要更新的住院记帐药品记录</param>
        /// <returns>用来记住院药品使用明细表中要增加的新消费记录</returns>
        public DataSet MinusInHosListStore(DataRow drInHosLeechdomRecord)
        {
            string strSql = string.Empty;
            // Read before the try, so a missing column or a DBNull in CURRENTINHOSMARK or AMOUNT
            // escapes as the raw exception instead of a LogonException.
            string inHosId = drInHosLeechdomRecord["INHOSID"].ToString().Trim();
            int currentInHosMark = Convert.ToInt32(drInHosLeechdomRecord["CURRENTINHOSMARK"]);
            string drugStoreId = drInHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string leechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            // InHosLeechdomDetailData rows name the batch LEECHDOMBATCH and the quantity AMOUNT,
            // where clinic detail rows use BATCHSERIAL and LEECHDOMAMOUNT, and they add MONEY.
            EntityData.His.Inpatient.InHosLeechdomDetailData theData = new EntityData.His.Inpatient.InHosLeechdomDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Reads non-zero batches only, oldest serial first.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + "FROM T_LISTDRUG_STORAGE "
                                + "WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND AMOUNT != 0 ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_LISTDRUG_STORAGE中没有找到"
                        + drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim() + "的药品库存记录！");
                }

                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                // The same oldest-first draw as MinusClinicListStore: whole batches are emptied
                // until one holds more than is still owed.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        // INHOSID, CURRENTINHOSMARK and DETAILACCOUNTID are copied as raw values
                        // from the record, linking each detail row back to it.
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drInHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        // MONEY is the batch's whole amount times the record's unit price, with no
                        // rounding; for example, 3 × 2.50 = 7.50.
                        newRow["MONEY"] = Convert.ToInt32(dr["AMOUNT"]) * Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);
                        newRow["RETAILPRICE"] = drInHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = drInHosLeechdomRecord["OPERATEDATE"];
                        // New detail rows start with LEECHDOMSTATE 0.
                        newRow["LEECHDOMSTATE"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drInHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        // For the last batch, MONEY uses only the remainder, so the rows' MONEY
                        // adds up to the full quantity times the unit price. A request of 4 at
                        // 1.20 from batches of 3 and 2 gives 3.60 and 1.20, a total of 4.80.
                        newRow["MONEY"] = amount * Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);
                        newRow["RETAILPRICE"] = drInHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = drInHosLeechdomRecord["OPERATEDATE"];
                        newRow["LEECHDOMSTATE"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                // Returns the unsaved detail rows, one per batch drawn from.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //ADC_IQ_结算_发药撤销时不重算有效期内的发药
        //按照药品结算时间的服务器端时间减库存，发药退药记在一起
        public DataSet MinusInHosListStore(DataRow drInHosLeechdomRecord, DateTime operateTime)
        {
            // Differs from the one-argument overload in several ways: the SELECT also joins
            // T_CODEX_DETAIL and does not filter out zero batches, OPERATEDATE comes from
            // operateTime, and each detail row carries CHANGERATIO.
            string strSql = string.Empty;
            string inHosId = drInHosLeechdomRecord["INHOSID"].ToString().Trim();
            int currentInHosMark = Convert.ToInt32(drInHosLeechdomRecord["CURRENTINHOSMARK"]);
            string drugStoreId = drInHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string leechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Inpatient.InHosLeechdomDetailData theData = new EntityData.His.Inpatient.InHosLeechdomDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Because of the inner join to T_CODEX_DETAIL, a stock row whose drug number has
                // no catalogue detail row is not read and counts as no stock. TRADENAME is fetched
                // for use in the shortage message.
                strSql = "SELECT T_LISTDRUG_STORAGE.LEECHDOMNO,T_LISTDRUG_STORAGE.BATCHSERIAL,T_LISTDRUG_STORAGE.DRUGSTOREID,T_LISTDRUG_STORAGE.BATCHNO,T_LISTDRUG_STORAGE.BUYPRICE,T_LISTDRUG_STORAGE.WHOLESALEPRICE,T_LISTDRUG_STORAGE.AMOUNT,T_LISTDRUG_STORAGE.VALIDITY,T_LISTDRUG_STORAGE.PUTPLACE,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.RATIO,T_CODEX_DETAIL.TRADENAME "
                                + "FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL "
                                + "WHERE T_LISTDRUG_STORAGE.DRUGSTOREID=:DRUGSTOREID AND T_LISTDRUG_STORAGE.LEECHDOMNO=:LEECHDOMNO and T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_LISTDRUG_STORAGE中没有找到"
                        + drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim() + "的药品库存记录！");
                }

                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    // Zero batches are read by this overload and skipped by this test.
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drInHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = Convert.ToInt32(dr["AMOUNT"]) * Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);
                        newRow["RETAILPRICE"] = drInHosLeechdomRecord["UNITPRICE"];
                        // The caller's operateTime replaces the record's OPERATEDATE.
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        // CHANGERATIO comes from the catalogue detail row joined in the SELECT, so
                        // it is the same value for every batch of the drug.
                        newRow["CHANGERATIO"] = dr["CHANGERATIO"];//增加单位换算系数
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drInHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = amount * Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);
                        newRow["RETAILPRICE"] = drInHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["CHANGERATIO"] = dr["CHANGERATIO"];//增加单位换算系数
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                // This shortage message takes its drug name from the first batch row, which always
                // exists because an empty result has already thrown.
                if (amount != 0) throw new LogonException("药品<" + dsStore.Tables[0].Rows[0]["TRADENAME"].ToString() + ">库存不足，不能完成此操作！");
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据1要更新的住院记帐药品记录drInHosLeechdomRecord的药房、药品编号（库存表的主键字段）
        /// 对药品库存明细表进行更新，并返回用来记住院药品使用明细表中要增加的新消费记录
        /// </summary>
        /// <param name="drInHosLeechdomRecord">要更新的住院记帐药品记录</param>
        /// <returns>用来记住院药品使用明细表中要增加的新消费记录</returns>
        public DataSet MinusInHosListStore(DataRow drInHosLeechdomRecord, string BATCHSERIAL, DateTime operateTime)
        {
            // Like the two-argument overload, but limited to the batch named by BATCHSERIAL. The
            // record still supplies the store, the drug and the quantity.
            string strSql = string.Empty;
            string inHosId = drInHosLeechdomRecord["INHOSID"].ToString().Trim();
            int currentInHosMark = Convert.ToInt32(drInHosLeechdomRecord["CURRENTINHOSMARK"]);
            string drugStoreId = drInHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string leechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Inpatient.InHosLeechdomDetailData theData = new EntityData.His.Inpatient.InHosLeechdomDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Only the named batch is read, so the FIFO loop below runs at most once, and a
                // shortfall in that batch throws rather than moving on to another batch.
                strSql = "SELECT T_LISTDRUG_STORAGE.LEECHDOMNO,T_LISTDRUG_STORAGE.BATCHSERIAL,T_LISTDRUG_STORAGE.DRUGSTOREID,T_LISTDRUG_STORAGE.BATCHNO,T_LISTDRUG_STORAGE.BUYPRICE,T_LISTDRUG_STORAGE.WHOLESALEPRICE,T_LISTDRUG_STORAGE.AMOUNT,T_LISTDRUG_STORAGE.VALIDITY,T_LISTDRUG_STORAGE.PUTPLACE,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.RATIO,T_CODEX_DETAIL.TRADENAME "
                                + "FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL "
                                + "WHERE T_LISTDRUG_STORAGE.DRUGSTOREID=:DRUGSTOREID AND T_LISTDRUG_STORAGE.LEECHDOMNO=:LEECHDOMNO AND T_LISTDRUG_STORAGE.BATCHSERIAL=:BATCHSERIAL  and T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                // With the batch filter added, the SELECT returns only rows of the named batch,
                // normally a single row given the drug, batch and store key.
                parameters.Add("@BATCHSERIAL", BATCHSERIAL);

                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_LISTDRUG_STORAGE中没有找到"
                        + drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim() + "的药品库存记录！");
                }

                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    // A named batch with zero stock is skipped, leaving amount unchanged, so the
                    // shortage throw below follows.
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        // The UPDATE binds the BATCHSERIAL argument, which matches the row's
                        // serial because the SELECT filtered on it.
                        parameters.Add("@BATCHSERIAL", BATCHSERIAL);


                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drInHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = Convert.ToInt32(dr["AMOUNT"]) * Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);
                        newRow["RETAILPRICE"] = drInHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["CHANGERATIO"] = dr["CHANGERATIO"];//增加单位换算系数
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", BATCHSERIAL);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drInHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = amount * Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);
                        newRow["RETAILPRICE"] = drInHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["CHANGERATIO"] = dr["CHANGERATIO"];//增加单位换算系数
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                // By the time a shortage reaches this throw, the named batch has already been
                // written as 0. For example, batch 4 with 6 requested is set to 0, and 2 remain
                // owed here.
                if (amount != 0) throw new LogonException("药品<" + dsStore.Tables[0].Rows[0]["TRADENAME"].ToString() + ">库存不足，不能完成此操作！");
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据1要更新的住院记帐药品记录drInHosLeechdomRecord的药房、药品编号（科室库存表的主键字段）
        /// 对药品库存明细表进行更新，并返回用来记住院药品使用明细表中要增加的新消费记录
        /// </summary>
        /// <param name="drInHosLeechdomRecord">要更新的住院记帐药品记录</param>
        /// <returns>用来记住院药品使用明细表中要增加的新消费记录</returns>
        public DataSet MinusInHosListOfficeStore(DataRow drInHosLeechdomRecord, DateTime operateTime)
        {
            // Ward-stock counterpart of the two-argument MinusInHosListStore. It draws from
            // T_OFFICEDRUG_STORAGE instead of T_LISTDRUG_STORAGE and builds detail rows of the
            // same shape, including CHANGERATIO.
            string strSql = string.Empty;
            string inHosId = drInHosLeechdomRecord["INHOSID"].ToString().Trim();
            int currentInHosMark = Convert.ToInt32(drInHosLeechdomRecord["CURRENTINHOSMARK"]);
            string drugStoreId = drInHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string leechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Inpatient.InHosLeechdomDetailData theData = new EntityData.His.Inpatient.InHosLeechdomDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Ward stock lives in T_OFFICEDRUG_STORAGE, keyed by OFFICEID. STOREROOMID from
                // the record is bound to the :DRUGSTOREID placeholder.
                strSql = "SELECT T_OFFICEDRUG_STORAGE.LEECHDOMNO,T_OFFICEDRUG_STORAGE.BATCHSERIAL,T_OFFICEDRUG_STORAGE.OFFICEID,T_OFFICEDRUG_STORAGE.BATCHNO,T_OFFICEDRUG_STORAGE.BUYPRICE,T_OFFICEDRUG_STORAGE.WHOLESALEPRICE,T_OFFICEDRUG_STORAGE.AMOUNT,T_OFFICEDRUG_STORAGE.VALIDITY,T_OFFICEDRUG_STORAGE.PUTPLACE,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.RATIO "
                                + "FROM T_OFFICEDRUG_STORAGE,T_CODEX_DETAIL "
                                + "WHERE T_OFFICEDRUG_STORAGE.OFFICEID=:DRUGSTOREID AND T_OFFICEDRUG_STORAGE.LEECHDOMNO=:LEECHDOMNO and T_OFFICEDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_OFFICEDRUG_STORAGE中没有找到"
                        + drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim() + "的库存记录！");
                }

                // The UPDATE uses the same placeholder for OFFICEID as the SELECT, so the record's
                // STOREROOMID addresses the ward.
                strSql = "UPDATE T_OFFICEDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE OFFICEID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                // The same oldest-first draw. Zero batches are skipped by the test below, since
                // the SELECT does not filter them.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0)
                    {
                        break;
                    }
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;

                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {

                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_OFFICEDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        // STOREROOMID here is the ward id the stock was taken from, the same value
                        // bound as OFFICEID.
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drInHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = Convert.ToInt32(dr["AMOUNT"]) * Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);
                        newRow["RETAILPRICE"] = drInHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["CHANGERATIO"] = dr["CHANGERATIO"];//增加单位换算系数
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_OFFICEDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drInHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = amount * Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);
                        newRow["RETAILPRICE"] = drInHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["CHANGERATIO"] = dr["CHANGERATIO"];//增加单位换算系数
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }

                }
                // The shortage message here is the generic one, without the drug name.
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据离院记帐记录减药品库存
        /// <summary>
        /// 根据1要更新的住院记帐药品记录drLeaveHosLeechdomRecord的药房、药品编号（库存表的主键字段）
        /// 对药品库存明细表进行更新，并返回用来记住院药品使用明细表中要增加的新消费记录
        /// </summary>
        /// <param name="drLeaveHosLeechdomRecord">要更新的住院记帐药品记录</param>
        /// <returns>用来记住院药品使用明细表中要增加的新消费记录</returns>
        public DataSet MinusLeaveHosListStore(DataRow drLeaveHosLeechdomRecord)
        {
            string strSql = string.Empty;
            // Read before the try, as in the inpatient overloads, so conversion failures here are
            // not wrapped.
            string inHosId = drLeaveHosLeechdomRecord["INHOSID"].ToString().Trim();
            int currentInHosMark = Convert.ToInt32(drLeaveHosLeechdomRecord["CURRENTINHOSMARK"]);
            string drugStoreId = drLeaveHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string leechdomNo = drLeaveHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drLeaveHosLeechdomRecord["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            // Detail rows go into a LeaveHosLeechdomDetailData instance and are filled with the
            // same INHOSID, LEECHDOMBATCH, AMOUNT and MONEY columns as the inpatient rows.
            EntityData.His.Inpatient.LeaveHosLeechdomDetailData theData = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Zero-stock rows are not filtered here, but the loop skips them.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + "FROM T_LISTDRUG_STORAGE "
                                + "WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_LISTDRUG_STORAGE中没有找到"
                        + leechdomNo + "的药品库存记录！");
                }

                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                // The same oldest-first draw as the inpatient version; only MONEY is filled
                // differently.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drLeaveHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drLeaveHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drLeaveHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drLeaveHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drLeaveHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        // Each split detail row receives the whole record's MONEY, not a share in
                        // proportion to its batch amount.
                        newRow["MONEY"] = drLeaveHosLeechdomRecord["MONEY"];
                        newRow["RETAILPRICE"] = drLeaveHosLeechdomRecord["UNITPRICE"];
                        // This overload copies OPERATEDATE from the record.
                        newRow["OPERATEDATE"] = drLeaveHosLeechdomRecord["OPERATEDATE"];
                        newRow["LEECHDOMSTATE"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drLeaveHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drLeaveHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drLeaveHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drLeaveHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drLeaveHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = drLeaveHosLeechdomRecord["MONEY"];
                        newRow["RETAILPRICE"] = drLeaveHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = drLeaveHosLeechdomRecord["OPERATEDATE"];
                        newRow["LEECHDOMSTATE"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //ADC_IQ_结算_发药撤销时不重算有效期内的发药
        //按照药品结算时间的服务器端时间减库存，发药退药记在一起
        public DataSet MinusLeaveHosListStore(DataRow drLeaveHosLeechdomRecord, DateTime operateTime)
        {
            // Same as the one-argument MinusLeaveHosListStore, except that OPERATEDATE comes from
            // operateTime.
            string strSql = string.Empty;
            string inHosId = drLeaveHosLeechdomRecord["INHOSID"].ToString().Trim();
            int currentInHosMark = Convert.ToInt32(drLeaveHosLeechdomRecord["CURRENTINHOSMARK"]);
            string drugStoreId = drLeaveHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string leechdomNo = drLeaveHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drLeaveHosLeechdomRecord["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Inpatient.LeaveHosLeechdomDetailData theData = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Reads all batches of the drug in the store, empty ones included, oldest first.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + "FROM T_LISTDRUG_STORAGE "
                                + "WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_LISTDRUG_STORAGE中没有找到"
                        + leechdomNo + "的药品库存记录！");
                }

                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                // Zero batches are skipped inside the loop.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drLeaveHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drLeaveHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drLeaveHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drLeaveHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drLeaveHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = drLeaveHosLeechdomRecord["MONEY"];
                        newRow["RETAILPRICE"] = drLeaveHosLeechdomRecord["UNITPRICE"];
                        // operateTime replaces the record's OPERATEDATE.
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drLeaveHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drLeaveHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drLeaveHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drLeaveHosLeechdomRecord["STOREROOMID"];
                        newRow["LEECHDOMNO"] = drLeaveHosLeechdomRecord["LEECHDOMNO"];
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = drLeaveHosLeechdomRecord["MONEY"];
                        newRow["RETAILPRICE"] = drLeaveHosLeechdomRecord["UNITPRICE"];
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Overwrites BUYPRICE and WHOLESALEPRICE on the rows matching the drug and batch, leaving
        /// stock amounts alone. Nothing is returned, so a drug and batch that match no row pass
        /// without notice.
        /// </summary>
        public void AdjustBuyPriceWholesalePrice(string leechdomno, string batchseria,
            decimal BuyPrice, decimal WholesalePrice)
        {

            string strSql = "";
            int rowsAffected = 0;

            try
            {
                // No store filter, so the prices change for this drug and batch in every store.
                strSql = "UPDATE T_LISTDRUG_STORAGE SET BUYPRICE=@BUYPRICE,WHOLESALEPRICE=@WHOLESALEPRICE "
                                + "WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@BATCHSERIAL", batchseria);
                parameters.Add("@BUYPRICE", BuyPrice);
                parameters.Add("@WHOLESALEPRICE", WholesalePrice);
                rowsAffected = this.data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 根据外来处方对药品库存进行处理，并返回药品库存详细表
        /// <summary>
        /// 根据外来处方对药品库存进行处理，并返回药品库存详细表
        /// </summary>
        /// <param name="drEcipeMedicine"></param>
        /// <returns></returns>
        public DataSet MinusClinicListStoreAmount(DataRow drEcipeMedicine, DateTime operateTime, out int returnNum)
        {
            // returnNum 0 means the draw went through. Values 1 and 2 are set below for the two
            // refusals, each of which returns null.
            returnNum = 0;
            int i;
            decimal decPrice = 0;
            string strLeechdomno = string.Empty;
            string strSql = string.Empty;
            // Both settings are read outside the try, so whatever the lookup throws reaches the
            // caller unwrapped. Their DefaultValue strings are compared with "1" below.
            string IsClincCharge = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            string isClinicCharge_auto = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊医材减库存方式"].DefaultValue;
            string drugStoreId = string.Empty;

            // The config value for medical supplies ("医材费") and the one for everything else each
            // pick the store to draw from: "1" means STOREROOMID, any other value means
            // SENDLEECHDOMPHARMACYID. The same choice is repeated below when each detail row is
            // filled in, so both places must change together.
            if (drEcipeMedicine["SUMMARY"].ToString().Trim() == "医材费")
            {
                if (isClinicCharge_auto == "1")
                    drugStoreId = drEcipeMedicine["STOREROOMID"].ToString().Trim();
                else
                    drugStoreId = drEcipeMedicine["SENDLEECHDOMPHARMACYID"].ToString().Trim();
            }
            else
            {
                if (IsClincCharge == "1")
                    drugStoreId = drEcipeMedicine["STOREROOMID"].ToString().Trim();
                else
                    drugStoreId = drEcipeMedicine["SENDLEECHDOMPHARMACYID"].ToString().Trim();
            }

            //本次效期内的发药数量
            int amount = Convert.ToInt32(drEcipeMedicine["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Clinic.EcipeDetailData theData = new EntityData.His.Clinic.EcipeDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // ISCHANGELEECHDOMSTATE 0 draws the prescribed drug at UNITPRICE, and 1 draws
                // CHANGELEECHDOMNO at CHANGEUNITPRICE. Any other value leaves the drug number
                // empty and the price 0, so the lookup finds no rows and returnNum comes back as
                // 1.
                i = Convert.ToInt32(drEcipeMedicine["ISCHANGELEECHDOMSTATE"]);
                if (i == 0)
                {
                    strLeechdomno = drEcipeMedicine["LEECHDOMNO"].ToString().Trim();
                    // A DBNull UNITPRICE makes Convert.ToDecimal throw, and the catch below wraps
                    // the error.
                    decPrice = Convert.ToDecimal(drEcipeMedicine["UNITPRICE"]);

                }
                else if (i == 1)
                {
                    strLeechdomno = drEcipeMedicine["CHANGELEECHDOMNO"].ToString().Trim();
                    decPrice = Convert.ToDecimal(drEcipeMedicine["CHANGEUNITPRICE"]);
                }
                // Every batch of the drug is read, zero ones included, and both the sum below and
                // the loop see them.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + " FROM T_LISTDRUG_STORAGE WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO "
                                + " ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", strLeechdomno);
                data.ExecuteDataset(strSql, parameters, dsStore);

                // returnNum 1 means the store has no batch row for this drug, and the method
                // returns null without changing any stock.
                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    returnNum = 1;
                    return null;
                }
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                // Every batch is totalled before anything is written, so a shortage returns
                // returnNum 2 with no batch touched. For example, batches of 3 and 5 give 8, and a
                // request for 9 is refused.
                int minusCount = 0;
                // A negative batch lowers the total; for example, batches of 5, -2 and 4 give 7.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                    minusCount += Convert.ToInt32(dr["AMOUNT"]);

                // A request equal to the total is allowed and empties every batch.
                if (amount > minusCount)
                {
                    returnNum = 2;
                    return null;
                }
                int count;
                // Oldest batch first, in ascending BATCHSERIAL order. A batch the request covers
                // fully is set to 0; the first batch that exceeds what is left gets the remainder
                // subtracted, and the loop then ends. With batches 3 and 5 and a request of 6:
                // batch one goes to 0 with a detail row of 3, and batch two goes to 5 - 3 = 2 with
                // a detail row of 3.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    // Zero batches, which the SELECT kept, are skipped here.
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", strLeechdomno);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["DETAILACCOUNTID"] = drEcipeMedicine["DETAILACCOUNTID"];
                        // The detail row's store follows the same choice as drugStoreId. For
                        // medical supplies the value is trimmed text; for other items it is the
                        // raw column value.
                        if (drEcipeMedicine["SUMMARY"].ToString().Trim() == "医材费")
                        {
                            if (isClinicCharge_auto == "1")
                                newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"].ToString().Trim();
                            else
                                newRow["DRUGSTOREID"] = drEcipeMedicine["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                        }
                        else
                        {
                            if (IsClincCharge == "1")
                                newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"];
                            else
                                newRow["DRUGSTOREID"] = drEcipeMedicine["SENDLEECHDOMPHARMACYID"];
                        }

                        // LEECHDOMNO records the drug actually drawn, which is CHANGELEECHDOMNO
                        // when ISCHANGELEECHDOMSTATE is 1.
                        newRow["LEECHDOMNO"] = strLeechdomno;
                        newRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        newRow["LEECHDOMAMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        // The retail price is the one chosen from the ISCHANGELEECHDOMSTATE
                        // branch, not the batch's own price.
                        newRow["RETAILPRICE"] = decPrice;
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["CANCELMARK"] = 0;
                        // SERIALNO is copied raw from the prescription row.
                        newRow["SERIALNO"] = drEcipeMedicine["SERIALNO"];
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", strLeechdomno);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["DETAILACCOUNTID"] = drEcipeMedicine["DETAILACCOUNTID"];
                        if (drEcipeMedicine["SUMMARY"].ToString().Trim() == "医材费")
                        {
                            if (isClinicCharge_auto == "1")
                                newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"].ToString().Trim();
                            else
                                newRow["DRUGSTOREID"] = drEcipeMedicine["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                        }
                        else
                        {
                            if (IsClincCharge == "1")
                                newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"];
                            else
                                newRow["DRUGSTOREID"] = drEcipeMedicine["SENDLEECHDOMPHARMACYID"];
                        }
                        newRow["LEECHDOMNO"] = strLeechdomno;
                        newRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        // Only the remainder still owed is recorded for the final batch.
                        newRow["LEECHDOMAMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["RETAILPRICE"] = decPrice;
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["CANCELMARK"] = 0;
                        newRow["SERIALNO"] = drEcipeMedicine["SERIALNO"];
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                // On success, returnNum is still 0 and the unsaved detail rows are returned.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据住院记帐记录减药品库存
        /// <summary>
        /// 根据1要更新的住院记帐药品记录drInHosLeechdomRecord的药房、药品编号（库存表的主键字段）
        /// 对药品库存明细表进行更新，并返回用来记住院药品使用明细表中要增加的新消费记录
        /// </summary>
        /// <param name="drInHosLeechdomRecord">要更新的住院记帐药品记录</param>
        /// <returns>用来记住院药品使用明细表中要增加的新消费记录</returns>
        public DataSet MinusInHosListStoreAmount(DataRow drInHosLeechdomRecord, DateTime operateTime, out int returnNum)
        {
            // returnNum uses the same codes as in MinusClinicListStoreAmount: 0 for success, 1 for
            // no batch, 2 for not enough stock, with null returned for 1 and 2.
            returnNum = 0;
            int i;
            decimal decPrice = 0;
            string strLeechdomno = string.Empty;
            string strSql = string.Empty;
            string inHosId = drInHosLeechdomRecord["INHOSID"].ToString().Trim();
            // Read before the try, so a DBNull here escapes unwrapped.
            int currentInHosMark = Convert.ToInt32(drInHosLeechdomRecord["CURRENTINHOSMARK"]);
            // The inpatient and discharge Amount variants always draw from SENDLEECHDOMPHARMACYID
            // and ignore STOREROOMID.
            string drugStoreId = drInHosLeechdomRecord["SENDLEECHDOMPHARMACYID"].ToString().Trim();

            int amount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Inpatient.InHosLeechdomDetailData theData = new EntityData.His.Inpatient.InHosLeechdomDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // The same substitute-drug switch as MinusClinicListStoreAmount.
                i = Convert.ToInt32(drInHosLeechdomRecord["ISCHANGELEECHDOMSTATE"]);
                if (i == 0)
                {
                    strLeechdomno = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
                    decPrice = Convert.ToDecimal(drInHosLeechdomRecord["UNITPRICE"]);

                }
                else if (i == 1)
                {
                    strLeechdomno = drInHosLeechdomRecord["CHANGELEECHDOMNO"].ToString().Trim();
                    decPrice = Convert.ToDecimal(drInHosLeechdomRecord["CHANGEUNITPRICE"]);
                }
                // Joins T_CODEX_DETAIL to fetch CHANGERATIO, so a batch whose drug has no
                // catalogue detail row is not read at all, and the method reports returnNum 1.
                strSql = "SELECT T_LISTDRUG_STORAGE.LEECHDOMNO,T_LISTDRUG_STORAGE.BATCHSERIAL,T_LISTDRUG_STORAGE.DRUGSTOREID," +
                            "T_LISTDRUG_STORAGE.BATCHNO,T_LISTDRUG_STORAGE.BUYPRICE,T_LISTDRUG_STORAGE.WHOLESALEPRICE," +
                            "T_LISTDRUG_STORAGE.AMOUNT,T_LISTDRUG_STORAGE.VALIDITY,T_LISTDRUG_STORAGE.PUTPLACE,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.RATIO " +
                            " FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL WHERE T_LISTDRUG_STORAGE.DRUGSTOREID=:DRUGSTOREID AND T_LISTDRUG_STORAGE.LEECHDOMNO=:LEECHDOMNO " +
                            " and T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                            " ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", strLeechdomno);
                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    returnNum = 1;
                    return null;
                }
                int minusCount = 0;
                // The pre-check sums every batch row, including rows at 0 stock. The SELECT does
                // not filter out zero amounts.
                foreach (DataRow drSum in dsStore.Tables[0].Rows)
                    minusCount += Convert.ToInt32(drSum["AMOUNT"]);

                // A request equal to the total is allowed and empties every batch with stock.
                if (amount > minusCount)
                {
                    returnNum = 2;
                    return null;
                }
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;
                DataRow dr = null;
                // An index loop rather than foreach, but the draw follows the same oldest-first
                // sequence.
                for (int j = 0; j < dsStore.Tables[0].Rows.Count; j++)
                {
                    dr = dsStore.Tables[0].Rows[j];

                    if (amount == 0)
                    {
                        break;
                    }
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", strLeechdomno);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        // STOREROOMID is filled from SENDLEECHDOMPHARMACYID, the store the stock
                        // actually came from, copied raw.
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["SENDLEECHDOMPHARMACYID"];
                        // LEECHDOMNO is the drug drawn, which may be the substitute.
                        newRow["LEECHDOMNO"] = strLeechdomno;
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        // MONEY is rounded to 2 decimals for each batch, so a split line's parts
                        // can differ from the rounded total. For example, 1 × 0.333 and 2 × 0.333
                        // give 0.33 + 0.67.
                        newRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["AMOUNT"]) * decPrice, 2);
                        newRow["RETAILPRICE"] = decPrice;
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["CHANGERATIO"] = dr["CHANGERATIO"];//增加单位换算系数
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", strLeechdomno);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drInHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drInHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drInHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drInHosLeechdomRecord["SENDLEECHDOMPHARMACYID"];
                        newRow["LEECHDOMNO"] = strLeechdomno;
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        // The final batch's MONEY rounds the remainder times the price; for
                        // example, 4 × 0.2468 = 0.9872 is stored as 0.99.
                        newRow["MONEY"] = DecimalRound.Round(amount * decPrice, 2);
                        newRow["RETAILPRICE"] = decPrice;
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["CHANGERATIO"] = dr["CHANGERATIO"];//增加单位换算系数
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                // Returns the unsaved detail rows; returnNum stays 0 on this path.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据离院记帐记录减药品库存
        /// <summary>
        /// 根据1要更新的住院记帐药品记录drLeaveHosLeechdomRecord的药房、药品编号（库存表的主键字段）
        /// 对药品库存明细表进行更新，并返回用来记住院药品使用明细表中要增加的新消费记录
        /// </summary>
        /// <param name="drLeaveHosLeechdomRecord">要更新的住院记帐药品记录</param>
        /// <returns>用来记住院药品使用明细表中要增加的新消费记录</returns>
        public DataSet MinusLeaveHosListStoreAmount(DataRow drLeaveHosLeechdomRecord, DateTime operateTime, out int returnNum)
        {
            returnNum = 0;
            int i;
            decimal decPrice = 0;
            string strLeechdomno = string.Empty;
            string strSql = string.Empty;
            string inHosId = drLeaveHosLeechdomRecord["INHOSID"].ToString().Trim();
            int currentInHosMark = Convert.ToInt32(drLeaveHosLeechdomRecord["CURRENTINHOSMARK"]);
            string drugStoreId = drLeaveHosLeechdomRecord["SENDLEECHDOMPHARMACYID"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drLeaveHosLeechdomRecord["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Inpatient.LeaveHosLeechdomDetailData theData = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                i = Convert.ToInt32(drLeaveHosLeechdomRecord["ISCHANGELEECHDOMSTATE"]);
                if (i == 0)
                {
                    strLeechdomno = drLeaveHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
                    decPrice = Convert.ToDecimal(drLeaveHosLeechdomRecord["UNITPRICE"]);

                }
                else if (i == 1)
                {
                    strLeechdomno = drLeaveHosLeechdomRecord["CHANGELEECHDOMNO"].ToString().Trim();
                    decPrice = Convert.ToDecimal(drLeaveHosLeechdomRecord["CHANGEUNITPRICE"]);
                }
                // There is no T_CODEX_DETAIL join here, so the detail rows get no CHANGERATIO.
                // Zero batches are read and then skipped in the loop.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + "FROM T_LISTDRUG_STORAGE WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", strLeechdomno);
                data.ExecuteDataset(strSql, parameters, dsStore);

                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    returnNum = 1;
                    return null;
                }
                int minusCount = 0;
                // The total counts every batch, zero and negative ones included.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                    minusCount += Convert.ToInt32(dr["AMOUNT"]);

                if (amount > minusCount)
                {
                    returnNum = 2;
                    return null;
                }
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";

                int count;
                // The same oldest-first draw as MinusInHosListStoreAmount.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", strLeechdomno);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drLeaveHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drLeaveHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drLeaveHosLeechdomRecord["DETAILACCOUNTID"];
                        // STOREROOMID gets the trimmed drugStoreId, the store the stock was drawn
                        // from.
                        newRow["STOREROOMID"] = drugStoreId;
                        newRow["LEECHDOMNO"] = strLeechdomno;
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        // MONEY here is computed per batch and rounded, unlike
                        // MinusLeaveHosListStore, which copies the record's MONEY.
                        newRow["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["AMOUNT"]) * decPrice, 2);
                        newRow["RETAILPRICE"] = decPrice;
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", strLeechdomno);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["INHOSID"] = drLeaveHosLeechdomRecord["INHOSID"];
                        newRow["CURRENTINHOSMARK"] = drLeaveHosLeechdomRecord["CURRENTINHOSMARK"];
                        newRow["DETAILACCOUNTID"] = drLeaveHosLeechdomRecord["DETAILACCOUNTID"];
                        newRow["STOREROOMID"] = drugStoreId;
                        newRow["LEECHDOMNO"] = strLeechdomno;
                        newRow["LEECHDOMBATCH"] = dr["BATCHSERIAL"];
                        newRow["AMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["MONEY"] = DecimalRound.Round(amount * decPrice, 2);
                        newRow["RETAILPRICE"] = decPrice;
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["LEECHDOMSTATE"] = 0;
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                // Returns the unsaved detail rows; returnNum stays 0 on this path.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更改库存数量
        /// <summary>
        /// 更改库存数量
        /// </summary>
        /// <param name="drugstoreid">药品库房ID</param>
        /// <param name="leechdomno">药品编码</param>
        /// <param name="batchserial">批次</param>
        /// <param name="amount">数量</param>
        public void UpdateAmount(string drugstoreid, string leechdomno, string batchserial, int amount)
        {
            int i = 0;
            string strSql = "";

            try
            {
                // Sets an absolute amount rather than adding to it. Zero matched rows throws.
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND DRUGSTOREID=@DRUGSTOREID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                // amount replaces the stored value: stock 12 and amount 5 leave 5, where the
                // additive methods would leave 17.
                parameters.Add("@AMOUNT", amount);
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@BATCHSERIAL", batchserial);
                parameters.Add("@DRUGSTOREID", drugstoreid);

                i = data.ExecuteNonQuery(strSql, parameters);

                // This plain Exception is caught just below and rethrown as a LogonException with
                // the same message.
                if (i == 0) { throw new Exception("数据更新失败！"); }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 药品入库确认后的库存更新
        /// <summary>
        /// 药品入库查询后更新药品库存
        /// </summary>
        /// <param name="drugstoreid"></param>
        /// <param name="leechdomno"></param>
        /// <returns></returns>
        public DataSet FindSumAmount(string drugstoreid, string leechdomno)
        {

            string strSql = "";

            DataSet theData = new DataSet();

            try
            {
                // SUM over no rows gives one row with a null AMOUNT, not an empty table.
                strSql = "SELECT SUM(AMOUNT)  AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO " +
                         " AND DRUGSTOREID=@DRUGSTOREID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@DRUGSTOREID", drugstoreid);

                // The result holds one row with a single AMOUNT column, the total over all batches
                // of the drug in the store, negative ones included. For example, batches of 3, -1
                // and 5 give 7.
                return data.ExecuteDataset(strSql, parameters, theData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 对验光镜片记录减药品库存
        /// <summary>
        /// 对验光镜片记录减药品库存
        /// </summary>
        /// <param name="dr">验光镜片记录</param>
        public void MinusMatchGlassListStoreAmount(DataRow dr, DateTime operateTime)
        {
            decimal decPrice = 0;
            string leechdomNo = string.Empty;
            string strSql = string.Empty;
            // The store comes from EXECOFFICEID and the drug from LEECHDOMDETAILNO, unlike the
            // prescription methods, which read STOREROOMID and LEECHDOMNO. These reads are outside
            // the try.
            string drugStoreId = dr["EXECOFFICEID"].ToString().Trim();

            int amount = Convert.ToInt32(dr["AMOUNT"]);
            int remainAmount = 0;

            DataSet dsStore = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                leechdomNo = dr["LEECHDOMDETAILNO"].ToString().Trim();
                decPrice = Convert.ToDecimal(dr["UNITPRICE"]);
                // Reads only batches with positive stock, oldest serial first, so negative batches
                // are never drawn from here.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + "FROM T_LISTDRUG_STORAGE "
                                + "WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO  AND AMOUNT > 0 ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(strSql, parameters, dsStore);

                // If no batch has positive stock, this throws before any UPDATE.
                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("在表T_LISTDRUG_STORAGE中没有找到"
                        + dr["LEECHDOMDETAILNO"].ToString().Trim() + "的药品库存记录！");
                }

                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int count;

                // Lens orders only reduce stock and build no detail rows. The SELECT already keeps
                // only AMOUNT > 0 rows.
                foreach (DataRow drs in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    if (Convert.ToInt32(drs["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(drs["AMOUNT"]);
                    // The same branch rule as the other draws: an exact fit empties the batch and
                    // ends the draw.
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", drs["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        // A batch of 6 with 4 owed is written as 2.
                        parameters.Add("@AMOUNT", Convert.ToInt32(drs["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", leechdomNo);
                        parameters.Add("@BATCHSERIAL", drs["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        amount = 0;
                    }
                }
                // Batches emptied before a shortage is found stay at 0. For example, batches of 2
                // and 3 with 6 requested are both set to 0, and the throw follows with 1 still
                // owed.
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 根据药品库存   库存增减（药品发药退药使用）
        /// <summary>
        /// 根据药品库存 库存增减(药品发药退药使用)
        /// </summary>
        public int UpdateListdrugStorageAmoutSends(string drugstoreid, string leechdomno, string batchserial, int amount)
        {
            // Same algorithm as UpdateListdrugStorageAmoutSend; only the name of the lookup
            // DataSet differs.
            string strSql = "";
            int totalStorage = 0;

            try
            {

                QueryParameterCollection parameters = new QueryParameterCollection();

                //系统增加发送药品至负数时的判断
                if (Convert.ToInt32(amount) < 0)
                {
                    DataSet dsleechdomName = new DataSet();
                    // Only the row count of this lookup is used, as in the Send method.
                    strSql = "SELECT T_CODEX.LEECHDOMNAME,T_CODEX.CURRENCYNAME ,T_CODEX.PRODUCTAREA ,T_LISTDRUG_STORAGE.AMOUNT FROM (" +
                        " " +
                        " select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                        " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ," +
                        " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER," +
                        " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE," +
                        " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT," +
                        " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND," +
                        " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ," +
                        " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE," +
                        " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO," +
                        " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO" +
                        " " +
                        " FROM T_CODEX ,T_CODEX_DETAIL" +
                        " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO" +
                        " )" +
                        " T_CODEX" +
                        " ,T_LISTDRUG_STORAGE WHERE T_CODEX.LEECHDOMNO=T_LISTDRUG_STORAGE.LEECHDOMNO AND T_LISTDRUG_STORAGE.LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID AND T_LISTDRUG_STORAGE.BATCHSERIAL=:BATCHSERIAL";

                    parameters.Clear();
                    parameters.Add(":LEECHDOMNO", leechdomno);
                    parameters.Add(":DRUGSTOREID", drugstoreid);
                    parameters.Add(":BATCHSERIAL", batchserial);
                    data.ExecuteDataset(strSql, parameters, dsleechdomName);
                    if (dsleechdomName.Tables[0].Rows.Count > 0)
                    {
                        // Reads the positive batches of the drug in the store, oldest first. The
                        // withdrawal is spread over these, whichever batch was named.
                        strSql = "SELECT BATCHSERIAL,AMOUNT FROM T_LISTDRUG_STORAGE  WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID AND AMOUNT>0 ORDER BY BATCHSERIAL ASC";
                        dsleechdomName.Clear();

                        parameters.Clear();
                        parameters.Add(":LEECHDOMNO", leechdomno);
                        parameters.Add(":DRUGSTOREID", drugstoreid);
                        dsleechdomName.Clear();

                        data.ExecuteDataset(strSql, parameters, dsleechdomName);
                        if (dsleechdomName.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsleechdomName.Tables[0].Rows)
                            {
                                // As in the method above, batchserial is taken from each row, so
                                // every UPDATE in this loop targets that batch.
                                batchserial = dr["BATCHSERIAL"].ToString().Trim();
                                if (Convert.ToInt32(dr["AMOUNT"]) < ((-1) * amount))
                                {
                                    strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND DRUGSTOREID=:DRUGSTOREID";
                                    parameters.Clear();
                                    parameters.Add(":AMOUNT", Convert.ToInt32(dr["AMOUNT"]) * (-1));
                                    parameters.Add(":LEECHDOMNO", leechdomno);
                                    parameters.Add(":BATCHSERIAL", batchserial);
                                    parameters.Add(":DRUGSTOREID", drugstoreid);

                                    totalStorage = this.data.ExecuteNonQuery(strSql, parameters);
                                    // Example with amount -10 against batches of 4 and 9: the
                                    // first UPDATE adds -4 and amount becomes -6; the second batch
                                    // then gets -6 and is left at 3.
                                    amount = (-1) * ((-1) * amount - Convert.ToInt32(dr["AMOUNT"]));
                                }
                                else
                                {
                                    strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND DRUGSTOREID=:DRUGSTOREID";
                                    parameters.Clear();
                                    parameters.Add(":AMOUNT", amount);
                                    parameters.Add(":LEECHDOMNO", leechdomno);
                                    parameters.Add(":BATCHSERIAL", batchserial);
                                    parameters.Add(":DRUGSTOREID", drugstoreid);

                                    totalStorage = this.data.ExecuteNonQuery(strSql, parameters);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        // Returns -1 when the named batch is missing; nothing has changed yet.
                        return -1;
                    }
                }
                else
                {
                    // Zero or positive amounts go straight to the caller's batch.
                    strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND DRUGSTOREID=:DRUGSTOREID";

                    parameters.Clear();
                    parameters.Add(":AMOUNT", amount);
                    parameters.Add(":LEECHDOMNO", leechdomno);
                    parameters.Add(":BATCHSERIAL", batchserial);
                    parameters.Add(":DRUGSTOREID", drugstoreid);

                    totalStorage = this.data.ExecuteNonQuery(strSql, parameters);
                }
                // The count comes from the last UPDATE only, normally 1, even when a withdrawal
                // spans three batches.
                return totalStorage;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        #endregion

        #region 根据药品编号、药房编号查询药品库存数据信息

        /// <summary>
        /// Returns the positive-stock batches of one drug in one store with most of FindByCustom's
        /// catalogue and limit columns, but without a stop-flag filter, so stopped drugs are still
        /// returned. The rows go into a plain DataSet with no table name given.
        /// </summary>
        public DataSet FindByLeechdomPharmacyID(string leechdomno, string pharmacyid)
        {
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            DataSet theData = new DataSet();
            try
            {
                strSql = " "

                           + " SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,A.VALIDITY  PERIODVALIDITY "
                          + " ,TD.BID"
                           + " FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON "
                           + " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID "
                          + " LEFT JOIN T_STOCK_UNIT E ON A.STOCKUNITID=E.STOCKUNITID,"
                           + " T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS M "
                           + " WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND A.LEECHDOMNO=:LEECHDOMNO  AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=M.MEDICAREID AND A.AMOUNT > 0 ORDER BY TD.TRADENAME,A.AMOUNT";

                parameters.Add(":LEECHDOMNO", leechdomno);
                parameters.Add(":PHARMACYID", pharmacyid);
                data.ExecuteDataset(strSql, parameters, theData);
                return theData;
            }
            catch (Exception ex)
            {
                // The wrapped message is prefixed with a fixed text, unlike the other Find
                // methods.
                throw new LogonException("提取数据失败!" + ex.Message, ex);
            }
        }

        #endregion

        #region 根据自定义查询条件（药品编号、拼音、五笔、条形码）查询药品库存(多头开药,急诊的不需要做库存检查)

        /// <summary>
        /// 根据自定义查询条件（药品编号、拼音、五笔、条形码）查询药品库存
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllLeechdomStorage(string strValue, string ykID)
        {
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            EntityData.His.Storeroom.ListDrugstorageData theData = new EntityData.His.Storeroom.ListDrugstorageData();
            try
            {
                if (strValue == null || "" == strValue)
                {
                    // The same as the two-argument FindByCustom's empty-search query, but without
                    // the STOPFLAG<>1 test and without the RECIPROCITY, LEECHDOMUSE and STOPFLAG
                    // columns, so stopped drugs with stock are listed too.
                    strSql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,A.VALIDITY  PERIODVALIDITY "
                          + " ,TD.BID"
                           + " FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON "
                           + " A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID "
                          + " LEFT JOIN T_STOCK_UNIT E ON A.STOCKUNITID=E.STOCKUNITID,"
                           + " T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS M "
                           + " WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO  AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=M.MEDICAREID AND A.AMOUNT > 0 ORDER BY TD.TRADENAME,A.AMOUNT";

                    parameters.Add(":PHARMACYID", ykID);
                    data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");
                }
                else
                {
                    // The search branch, with no stop-flag test. The five code columns and the
                    // upper-case and lower-case prefixes match those in FindByCustom.
                    strSql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,M.MEDICARECLASS  MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,C.STORAGEUPERLIMIT,C.STORAGELOWERLIMIT,A.VALIDITY  PERIODVALIDITY FROM T_LISTDRUG_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA C ON  A.LEECHDOMNO=C.LEECHDOMNO AND A.DRUGSTOREID=C.STOREROOMID LEFT JOIN T_STOCK_UNIT E ON A.STOCKUNITID=E.STOCKUNITID,T_CODEX  tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS M WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=M.MEDICAREID AND A.AMOUNT > 0 AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER) ORDER BY TD.TRADENAME,A.AMOUNT";
                    parameters.Add(":PHARMACYID", ykID);
                    parameters.Add(":UPPER", strValue.ToUpper() + "%");
                    parameters.Add(":LOWER", strValue.ToLower() + "%");
                    data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");
                }

                // Either branch returns the same ListDrugstorageData instance, never null on
                // success.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region 根据药房编号提取该药房所有的药品记录
        /// <summary>
        /// 根据药房编号提取该药房所有的药品记录
        /// </summary>
        /// <param name="ykID">药房负责人药房编号</param>
        /// <returns>该药房所有的药品记录</returns>
        public DataSet FindALLByPharmacyID(string ykID)
        {
            string strSql = "";
            QueryParameterCollection parameters = new QueryParameterCollection();
            DataSet theData = new DataSet();
            try
            {
                // The rows come from T_COUNT_STORAGE but are stored under the table name
                // T_LISTDRUG_STORAGE, and only drugs not stopped and with positive stock are
                // included.
                strSql = " "

                     + " SELECT A.*,C.TRADENAME  LEECHDOMNAME,B.CURRENCYNAME,C.PRODUCTAREA,C.SPECS,"
                     + " C.PACK,C.UNIT,C.BID,C.RETAILPRICE,C.SPELLNO,C.CUSTOMNO,C.ALIASNO,"
                     + " C.BARCODE,"
                     + " C.CHANGERATIO*C.RETAILPRICE  PACKRETAILPRICE,C.MEDICARETYPE,"
                     + " C.REMARK,"
                     + " C.BATCHCALCULATE,B.LEECHDOMCLASS,C.CHANGERATIO,C.REGISTERBRAND,C.MEDICARECLASS,"
                     + " D.STORAGELOWERLIMIT,D.STORAGEUPERLIMIT,B.DOSAGETYPE,B.LEECHDOMALIAS" +

                     " FROM T_COUNT_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA D " +
                     " ON " +
                     " A.LEECHDOMNO=D.LEECHDOMNO AND A.DRUGSTOREID=D.STOREROOMID," +
                     " T_CODEX B,"

                     + " (SELECT TD.*,TM.MEDICARECLASS FROM T_CODEX_DETAIL TD LEFT JOIN T_MEDICARE_CLASS TM "
                     + " ON TD.MEDICARETYPE=TM.MEDICAREID) C"

                     + " WHERE A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO "
                     + " AND A.DRUGSTOREID=:PHARMACYID AND C.STOPFLAG<>1 AND A.AMOUNT>0 ";

                // ykID is the only parameter, and with no ORDER BY the row order is not fixed. The
                // medicare class is LEFT JOINed inside derived table C, so an item without a
                // medicare class still appears, unlike FindByCustom's inner join.
                parameters.Add(":PHARMACYID", ykID);
                data.ExecuteDataset(strSql, parameters, theData, "T_LISTDRUG_STORAGE");
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 药品急诊减库存
        /// <summary>
        /// 根据外来处方对药品库存进行处理，并返回药品库存详细表
        /// </summary>
        /// <param name="drEcipeMedicine"></param>
        /// <returns></returns>
        public DataSet MinusListStoreAmountForJS(DataRow drEcipeMedicine, DateTime operateTime, out int returnNum)
        {
            returnNum = 0;
            decimal decPrice = 0;
            string strLeechdomno = string.Empty;
            string strSql = string.Empty;
            string drugStoreId = string.Empty;
            // STOREROOMID is used directly, without the two stock-reduction settings that
            // MinusClinicListStoreAmount consults.
            drugStoreId = drEcipeMedicine["STOREROOMID"].ToString().Trim();
            //本次效期内的发药数量
            int amount = Convert.ToInt32(drEcipeMedicine["AMOUNT"]);

            //处理这次循环完成后处方药品的剩余发药数量
            int remainAmount = 0;
            EntityData.His.Clinic.EcipeDetailData theData = new EntityData.His.Clinic.EcipeDetailData();
            DataSet dsStore = new DataSet();

            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                strLeechdomno = drEcipeMedicine["LEECHDOMNO"].ToString().Trim();
                decPrice = Convert.ToDecimal(drEcipeMedicine["UNITPRICE"]);
                // Emergency dispensing always uses STOREROOMID and the prescribed drug, with no
                // substitute branch.
                strSql = "SELECT LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE "
                                + " FROM T_LISTDRUG_STORAGE WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO "
                                + " ORDER BY BATCHSERIAL ASC";

                parameters.Clear();
                parameters.Add("@DRUGSTOREID", drugStoreId);
                parameters.Add("@LEECHDOMNO", strLeechdomno);
                data.ExecuteDataset(strSql, parameters, dsStore);

                // returnNum 1: the store has no batch of the drug, and nothing is changed.
                if (dsStore.Tables[0].Rows.Count == 0)
                {
                    returnNum = 1;
                    return null;
                }
                strSql = "UPDATE T_LISTDRUG_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                int minusCount = 0;
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                    minusCount += Convert.ToInt32(dr["AMOUNT"]);

                // returnNum 2: the total of all batches, zero and negative ones included, is less
                // than requested, and nothing is changed.
                if (amount > minusCount)
                {
                    returnNum = 2;
                    return null;
                }
                int count = 0;
                // The same oldest-first draw as MinusClinicListStoreAmount.
                foreach (DataRow dr in dsStore.Tables[0].Rows)
                {
                    if (amount == 0) { break; }
                    if (Convert.ToInt32(dr["AMOUNT"]) == 0) continue;
                    remainAmount = amount - Convert.ToInt32(dr["AMOUNT"]);
                    if (remainAmount >= 0)
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", 0);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", strLeechdomno);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["DETAILACCOUNTID"] = drEcipeMedicine["DETAILACCOUNTID"];

                        // The detail row's store is the trimmed STOREROOMID, the same store the
                        // stock is drawn from.
                        newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"].ToString().Trim();


                        newRow["LEECHDOMNO"] = strLeechdomno;
                        newRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        newRow["LEECHDOMAMOUNT"] = dr["AMOUNT"];
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["RETAILPRICE"] = decPrice;
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["CANCELMARK"] = 0;
                        newRow["SERIALNO"] = drEcipeMedicine["SERIALNO"];
                        theData.Tables[0].Rows.Add(newRow);
                        amount = remainAmount; //剩余了未发的
                    }
                    else
                    {
                        /// 更新库存
                        parameters.Clear();
                        parameters.Add("@AMOUNT", Convert.ToInt32(dr["AMOUNT"]) - amount);
                        parameters.Add("@DRUGSTOREID", drugStoreId);
                        parameters.Add("@LEECHDOMNO", strLeechdomno);
                        parameters.Add("@BATCHSERIAL", dr["BATCHSERIAL"]);

                        count = data.ExecuteNonQuery(strSql, parameters);
                        if (count == 0)
                        {
                            throw new LogonException("更新表T_LISTDRUG_STORAGE没有成功！");
                        }
                        /// 向详细表中增加一条记录
                        DataRow newRow = theData.Tables[0].NewRow();
                        newRow["DETAILACCOUNTID"] = drEcipeMedicine["DETAILACCOUNTID"];

                        newRow["DRUGSTOREID"] = drEcipeMedicine["STOREROOMID"].ToString().Trim();

                        newRow["LEECHDOMNO"] = strLeechdomno;
                        newRow["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        newRow["LEECHDOMAMOUNT"] = amount;
                        newRow["BUYPRICE"] = dr["BUYPRICE"];
                        newRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        newRow["RETAILPRICE"] = decPrice;
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["CANCELMARK"] = 0;
                        newRow["SERIALNO"] = drEcipeMedicine["SERIALNO"];
                        theData.Tables[0].Rows.Add(newRow);
                        amount = 0;
                    }
                }
                if (amount != 0) throw new LogonException("减库存时发生明细库存不够减的错误！"); //正确情况下一定会跳出循环的
                // returnNum stays 0 on this path, and the unsaved detail rows are returned.
                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region   更新药品库存中特殊的药品
        /// <summary>
        /// 更新药品库存 根据发送表中的药品编号找出药品库存表中相应的药品编号
        /// switch(药品类型)
        ///{
        ///		case "大输液":
        ///		根据该药品对应的库存中该药品库存是否足够来更改药品库存
        ///			减药品库存
        ///			break;
        ///		case "成分输液":
        ///		根据该药品对应的库存中该药品库存是否足够来更改药品库存
        ///			减药品库存
        ///			break;
        ///		case "注射类":
        ///		根据该药品对应的库存中该药品库存是否足够来更改药品库存
        ///			减药品库存
        ///			break;
        /// case "血液制品":
        ///		根据该药品对应的库存中该药品库存是否足够来更改药品库存
        ///			减药品库存
        ///			break;
        ///	}
        /// </summary>
        /// <param name="dsVirtual">发送表中药品的集合</param>
        public void UpdateDrugstore(DataTable dsVirtual)
        {
            // Holds the positive quantity still to be removed for the current row.
            decimal decMinusAmountTotal;
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();

                // Each row of dsVirtual must supply MINUSVALUE, STOREROOMID and LEECHDOMNO, and
                // the rows are handled independently.
                foreach (DataRow dr in dsVirtual.Rows)
                {
                    decMinusAmountTotal = Convert.ToDecimal(dr["MINUSVALUE"]) * -1;
                    // FindListStorage reads every batch, empty and negative ones included, newest
                    // first. If the batches run out before the total is removed, the loop simply
                    // ends and the row is done.
                    ds = this.FindListStorage(dr["STOREROOMID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim());
                    foreach (DataRow tempDr in ds.Tables[0].Rows)
                    {
                        // FindListStorage orders batches by descending BATCHSERIAL, so this takes
                        // from the newest batch first. MINUSVALUE is expected to be negative. For
                        // example, -5 becomes 5 to remove: a batch of 8 goes to 3 and the loop
                        // stops.
                        if (Convert.ToDecimal(tempDr["AMOUNT"]) > decMinusAmountTotal)
                        {
                            // The decimal argument selects the decimal UpdateListdrugStorageAmout,
                            // which adds the negated remainder without a stock check and throws if
                            // the batch row is gone.
                            this.UpdateListdrugStorageAmout(
                                dr["STOREROOMID"].ToString(),
                                dr["LEECHDOMNO"].ToString(),
                                tempDr["BATCHSERIAL"].ToString(),
                                decMinusAmountTotal * -1);
                            break;
                        }
                        // A batch not larger than the remainder is emptied, and the remainder is
                        // reduced by its amount. Batches are not skipped if the remainder reaches
                        // 0 first, so a later batch gets a 0 update.
                        this.UpdateListdrugStorageAmout(
                             dr["STOREROOMID"].ToString(),
                             dr["LEECHDOMNO"].ToString(),
                             tempDr["BATCHSERIAL"].ToString(),
                             Convert.ToDecimal(tempDr["AMOUNT"]) * -1);

                        // Example with 12 to remove from batches returned as 5 then 9: the batch
                        // of 5 is emptied and 7 remain; since 9 > 7, that batch gets -7, keeps 2,
                        // and the loop stops.
                        decMinusAmountTotal = decMinusAmountTotal - Convert.ToDecimal(tempDr["AMOUNT"]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from FindListStorage, which has no handler of its own, are wrapped here
                // too.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion
        #endregion


    }
}
