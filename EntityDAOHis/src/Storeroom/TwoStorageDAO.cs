/*
 * Reads and changes per-batch drug stock in T_TWO_STORAGE, where a row is found by drug number
 * (LEECHDOMNO), batch serial (BATCHSERIAL) and store (DRUGSTOREID), and holds the amount, prices,
 * validity and put place. Writers work in one of two ways. Some apply a signed amount delta:
 * insertEntity does this with a stock check first and inserts a new batch row when none matches.
 * Others replay DataSet row states through statements built by SqlGenerator. Readers join batch
 * rows to the drug catalogue (T_CODEX with T_CODEX_DETAIL, whose LEECHDOMDETAILNO equals the
 * batch's LEECHDOMNO) and list batches or summed stock for a store, optionally narrowed by a
 * search code. The only shared state is the IDataAccess object given to the constructor, and no
 * method here opens or commits a transaction.
 */
using System;
using Sylatro.Framework;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// Every method builds its own SQL text and parameter collection locally, so the instance keeps
    /// nothing between calls except the data field; concurrent callers share only that one
    /// IDataAccess object.
    /// </summary>
    public class TwoStorageDAO : IEntityDAO
    {
        #region IEntityDAO 成员

        /// <summary>
        /// The data access object that all statements run through. The parameterless constructor
        /// leaves it null.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Every statement method dereferences data, so a call on an instance built here ends in a
        /// NullReferenceException, which the methods that have a try block rewrap in their own
        /// exception.
        /// </summary>
        public TwoStorageDAO()
        {
        }

        /// <summary>
        /// The reference is stored as given, so all statements of this instance run through the
        /// same access object the caller holds.
        /// </summary>
        public TwoStorageDAO(IDataAccess DataAccess)
        {
            this.data = DataAccess;
        }

        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="strKeyValue">主键值字符串</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Returns every batch row of the drug, in all stores.
            string sql = "SELECT * FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO";
            try
            {
                // The key is added as the object it arrived as, with no conversion to string, and
                // it is compared against LEECHDOMNO only, so rows of every batch serial and store
                // come back together.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":LEECHDOMNO", strKeyValue);
                // This overload takes no target DataSet or table name, so the method returns
                // whatever DataSet the call builds; most other readers here fill a DataSet they
                // create under the table name T_TWO_STORAGE.
                return this.data.ExecuteDataset(sql, parameters);
            }
            catch (Exception e)
            {
                // The database message is appended to the prefix and the original exception kept
                // as the inner exception, so callers can read both the short text and the full
                // cause.
                throw new LogonException("数据查询失败：" + e.Message, e);
            }
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entityData">插入数据集</param>
        public void insertEntity(DataSet entityData)
        {
            string sql;
            // res receives how many batch rows the delta update changed; that count alone decides
            // whether the row also goes down the insert path.
            int res;
            // intAmout is assigned only for rows with a negative AMOUNT and is compared straight
            // after it is read, so a value left over from an earlier row is never used in a later
            // comparison.
            int intAmout = 0;
            // ss is built only for rows that end on the insert path; rows whose update hit exactly
            // one batch never touch it.
            SqlStruct ss;
            QueryParameterCollection parameters = new QueryParameterCollection();
            // The try encloses the whole loop, so an exception on any row also stops the loop, and
            // rows after it in the table are never looked at.
            try
            {
                // Rows are processed in table order, and each row is checked and written before
                // the next one starts. This method opens no transaction itself, so a refusal on a
                // later row does not undo earlier rows.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // A negative AMOUNT is an outflow from the batch. The batch's current stock is
                    // read first so that the outflow can be refused before anything is written.
                    // Positive amounts skip this check.
                    if (Convert.ToInt32(row["AMOUNT"]) < 0)
                    {
                        // The check reads the single batch row with the same three-column key that
                        // the update below uses, so the stock it compares is the stock of exactly
                        // the row that will be reduced.
                        sql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:DRUGSTOREID AND BATCHSERIAL=:BATCHSERIAL";
                        // On the second and later rows the collection still holds the four update
                        // parameters from the previous row, so it is emptied before the three
                        // check parameters are added.
                        parameters.Clear();
                        // Key values go as their string form. A DBNull key becomes an empty
                        // string, matches no batch and so reads as stock 0, which makes any
                        // negative AMOUNT for that row fail the check.
                        parameters.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString());
                        parameters.Add(":DRUGSTOREID", row["DRUGSTOREID"].ToString());
                        parameters.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString());
                        // If no matching batch exists, ExecuteScalar returns null and
                        // Convert.ToInt32 turns that into 0. Any outflow against a missing batch
                        // therefore fails the check below.
                        intAmout = Convert.ToInt32(this.data.ExecuteScalar(sql, parameters));
                        // Stock may reach exactly zero but never go below it. For example, with
                        // stock 5, an AMOUNT of -5 passes and leaves 0, while an AMOUNT of -8 is
                        // refused because 5 < 8.
                        if (intAmout < - Convert.ToInt32(row["AMOUNT"]))
                            throw new Exception("该业务将导致库存为负数!");
                    }
                    // AMOUNT is added as a signed delta to the existing batch row, keyed by drug,
                    // batch serial and store. The same statement therefore handles both receipts
                    // and issues.
                    sql = "UPDATE T_TWO_STORAGE SET AMOUNT=(AMOUNT+:AMOUNT) WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL AND DRUGSTOREID=:DRUGSTOREID";
                    // The parameter collection is shared between the stock check and this update.
                    // It must be cleared before each statement so that no parameter is left over
                    // from the previous one.
                    parameters.Clear();
                    // With stock 20, a row AMOUNT of -3 leaves 17 and an AMOUNT of 4 leaves 24.
                    // The amount is sent as the row value's text, sign included.
                    parameters.Add(":AMOUNT", row["AMOUNT"].ToString());
                    parameters.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString());
                    parameters.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString());
                    parameters.Add(":DRUGSTOREID", row["DRUGSTOREID"].ToString());
                    // Any count other than one, including more than one, takes the insert path
                    // below.
                    res = this.data.ExecuteNonQuery(sql, parameters);
                    // No row was updated, so this drug, batch and store combination has no stock
                    // row yet. A new batch row is inserted from the data row's own columns
                    // instead.
                    if (res != 1)
                    {
                        // Only rows with AMOUNT zero or above can reach here, because a negative
                        // AMOUNT against a missing batch reads stock 0 and is refused above. For
                        // example, AMOUNT 0 for a new batch updates nothing and then inserts a row
                        // with stock 0. insertPrepare builds a fresh structure on each call, so
                        // nothing carries over between rows.
                        ss = insertPrepare(row);
                        // The prepared structure is passed with the row itself. Its ParamField
                        // entries pair each placeholder with a column name, so the inserted values
                        // come from the row's own columns, not from the parameter collection used
                        // above.
                        this.data.ExecuteNonQuery(row, ss);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including the negative-stock refusal, reaches the caller as a
                // LogonException that carries the original message.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entityData">更新数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss;
                // The generator is obtained once per call and reused for every row of the table.
                SqlGenerator g = SqlGenerator.Instance();
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Rows in any other state, such as Unchanged, match no case and are passed
                    // over without a statement.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // The statement is generated from the whole DataSet rather than from
                            // the row, and it is generated again for each added row. The row is
                            // passed alongside it when the statement runs.
                            ss = g.GenerateSql(entityData, SqlOperationType.Insert);
                            // A count of zero means the insert took no effect; any positive count
                            // is accepted.
                            int addRows = this.data.ExecuteNonQuery(row, ss);
                            // A statement that affects no row is treated as a failure. The
                            // exception is wrapped as "更新失败！" by the catch below.
                            if (addRows == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }
                            break;
                        case DataRowState.Deleted:
                            ss = g.GenerateSql(entityData, SqlOperationType.Delete);
                            // The current values of a deleted DataRow cannot be read. The row is
                            // restored here so that the generated delete statement can take its
                            // key values from it.
                            row.RejectChanges();
                            // RejectChanges leaves the row Unchanged. Once the delete has run, the
                            // DataSet no longer marks this row as deleted. If a later row then
                            // fails, the catch leaves this row present and Unchanged even though
                            // its database row is gone.
                            int deleteRows = this.data.ExecuteNonQuery(row, ss);
                            if (deleteRows == 0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                            break;
                        case DataRowState.Modified:
                            // Modified rows get an update statement generated from the DataSet in
                            // the same per-row way, and a count of zero again counts as failure.
                            ss = g.GenerateSql(entityData, SqlOperationType.Update);
                            int updateRows = this.data.ExecuteNonQuery(row, ss);
                            if (updateRows == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;
                    }
                }
                // Changes are accepted only after every row has been written. If any row fails,
                // the DataSet keeps its row states.
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                // Database errors and the zero-count checks arrive under this one message alike,
                // so the specific cause can only be read from the inner exception.
                throw new LogonException("更新失败！", e);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData">删除数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlGenerator g = SqlGenerator.Instance();
                // One delete statement is generated for the whole table and run once per row.
                // Every row must therefore carry the key columns that the statement uses.
                SqlStruct ss = g.GenerateSql(entityData, SqlOperationType.Delete);
                int deleteRows;
                // RowState is not examined here, so every row in the table, whatever its state,
                // triggers a delete statement.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // The same generated statement is bound to each row's values in turn.
                    deleteRows = this.data.ExecuteNonQuery(row, ss);
                    // A row that no longer exists in the database stops the loop. Deletions
                    // already made for earlier rows are not undone here.
                    if (deleteRows == 0)
                    {
                        throw new LogonException("删除没有成功");
                    }
                }
            }
            catch (Exception e)
            {
                // A missing row (删除没有成功) and any database error both come back under 删除失败！. Unlike
                // updateEntity, this method never calls AcceptChanges, so row states in the
                // DataSet stay as they were.
                throw new LogonException("删除失败！", e);
            }
        }

        /// <summary>
        /// 根据数据行进行刷除插入准备
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>返回刷除、插入结构</returns>
        private SqlStruct insertPrepare(DataRow row)
        {
            string strSql;
            // A new SqlStruct is made on each call and carries both the statement text and the
            // placeholder-to-column pairs that insertEntity hands to the data layer.
            SqlStruct ss = new SqlStruct();
            // Only the ten listed columns are written for a new batch. Any other column of
            // T_TWO_STORAGE takes its database default, or NULL where none is set.
            strSql = "INSERT INTO T_TWO_STORAGE (LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,VALIDITY,PUTPLACE,STOCKUNITID)";
            strSql += " values (@LEECHDOMNO,@BATCHSERIAL,@DRUGSTOREID,@BATCHNO,@BUYPRICE,@WHOLESALEPRICE,@AMOUNT,@VALIDITY,@PUTPLACE,@STOCKUNITID)";
            ss.SqlString = strSql;
            // The array has room for ten entries, one for each column of the insert.
            ParamField[] paraFields = new ParamField[10];
            // Each ParamField is built from a placeholder name and a column name, so the DataRow
            // given to insertEntity must contain every column named here.
            paraFields[0] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
            paraFields[1] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
            paraFields[2] = new ParamField("@DRUGSTOREID", "DRUGSTOREID");
            paraFields[3] = new ParamField("@BATCHNO", "BATCHNO");
            paraFields[4] = new ParamField("@BUYPRICE", "BUYPRICE");
            paraFields[5] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
            paraFields[6] = new ParamField("@AMOUNT", "AMOUNT");
            paraFields[7] = new ParamField("@StockUnitID", "STOCKUNITID");
            paraFields[7] = new ParamField("@VALIDITY", "VALIDITY");
            paraFields[8] = new ParamField("@PUTPLACE", "PUTPLACE");
            paraFields[9] = new ParamField("@STOCKUNITID", "STOCKUNITID");
            ss.ParamFields = paraFields;
            return ss;
        }

        /// <summary>
        /// 根据输入条件查找
        /// </summary>
        /// <param name="strValue">主键值字符串</param>
        /// <returns>返回数据集</returns>
        public DataSet FindbyCustom(string strValue, string yfID)
        {
            string hql = "";
            // The result is filled in place under the table name T_TWO_STORAGE and returned; both
            // branches use this same object.
            EntityData.His.Storeroom.TwoStorageData entityData = new EntityData.His.Storeroom.TwoStorageData();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // A null or empty value lists every positive-stock batch of the store. Any other
                // value switches to a prefix search over the drug codes and the barcode.
                if (strValue == null || "" == strValue)
                {
                    // The result has one row per batch. The catalogue is first reduced to
                    // non-stopped entries in the derived table B, so a batch of a stopped drug
                    // drops out of the join. So does a batch whose drug has no matching row in
                    // T_MEDICARE_CLASS. PACKRETAILPRICE is the unit retail price times
                    // CHANGERATIO, rounded to two places: 1.25 with ratio 10 gives 12.50.
                    hql = " SELECT A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE, B.LEECHDOMUSE,"
                          + " A.WHOLESALEPRICE,B.RETAILPRICE,ROUND(B.RETAILPRICE*B.CHANGERATIO,2) as PACKRETAILPRICE,A.AMOUNT,A.VALIDITY,B.LEECHDOMALIAS,B.DOSAGETYPE,B.TOXICITY," +
                          "A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS ,B.RECIPROCITY "
                          + " ,B.BID,B.STOPFLAG,C.MEDICARECLASS AS MEDICARETYPE "
                          + " FROM T_TWO_STORAGE A,"
                          + " ("
                          + "	SELECT CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO ,T_CODEX_DETAIL.STOPFLAG"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                          + " AND T_CODEX_DETAIL.STOPFLAG<>1 "
                          + " ) B,T_MEDICARE_CLASS C "
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND"
                          + " B.MEDICARETYPE=C.MEDICAREID AND"
                          + " A.DRUGSTOREID=:DRUGSTOREID "
                          + " AND A.AMOUNT>0 ";

                    // Without a search value the result is not ordered.
                    parameters.Add(":DRUGSTOREID", yfID);
                    // The rows are loaded into entityData itself, so the call's return value is
                    // not kept.
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                else
                {
                    // The stock-unit table is joined with LEFT JOIN, so a batch without a matching
                    // unit still appears, with a null UNITNAME. MONEY is the retail value of each
                    // batch: for example, 12 units at 2.50 give 30.00.
                    hql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS"
                          + " AS MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                          + " TC.LEECHDOMUSE,TD.CHANGERATIO,TD.SPELLNO,TC.SPELLNO CODENO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                          + " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,TC.TOXICITY "
                          + " ,TC.RECIPROCITY ,TD.BID,TD.STOPFLAG "
                          + " FROM T_TWO_STORAGE A"
                          + " LEFT JOIN T_STOCK_UNIT E ON A.STOCKUNITID=E.STOCKUNITID,"
                          + " T_CODEX"
                          + " tc,T_CODEX_DETAIL  td,T_MEDICARE_CLASS C WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND"
                          + " TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=C.MEDICAREID AND A.AMOUNT >0 AND"
                          + " (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER"
                          + " OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER) AND TD.STOPFLAG<>1 "
                          + " ORDER BY TD.TRADENAME,A.AMOUNT";
                    // This branch names its store placeholder :PHARMACYID, and the name added here
                    // has to match the placeholder in this branch's query text.
                    parameters.Add(":PHARMACYID", yfID);

                    // The search is a prefix match. Both an upper-case and a lower-case pattern
                    // are passed because LIKE compares case-sensitively. For example, "ab" becomes
                    // "AB%" and "ab%", so codes are matched whichever case they were stored in.
                    parameters.Add( ":UPPER", strValue.ToUpper() + "%");
                    parameters.Add( ":LOWER", strValue.ToLower() + "%");
                    // Rows come back ordered by trade name and then by amount, so within one drug
                    // the smallest batch is first: batches of 3 and 40 are listed 3, then 40.
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }

                // A search that matches nothing still returns this DataSet object, never null.
                return entityData;
            }
            catch (Exception e)
            {
                // The database message is appended to the prefix, and the cause is kept as the
                // inner exception.
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 根据输入条件查找药品
        /// </summary>
        /// <param name="strValue">药品检索码</param>
        /// <param name="yfID">药房ID</param>
        /// <param name="stopFlag">停用标志</param>
        /// <param name="needZeroAmount">是否需要库存为0的药品</param>
        /// <returns></returns>
        public DataSet FindbyCustom(string strValue, string yfID,string stopFlag,bool needZeroAmount)
        {
            string hql = "";
            // Unlike the two-argument overload, this result is a plain DataSet, so its columns
            // come from the query alone.
            DataSet entityData = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Both branches return one row per group rather than per batch, because the GROUP
                // BY keeps drug, store, buy and wholesale price and put place but not the batch
                // serial. Two batches of one drug at buy prices 1.00 and 1.20 therefore give two
                // rows. Two batches at 1.00 in the same place give one row whose AMOUNT is their
                // sum.
                if (strValue == null || "" == strValue)
                {
                    // The quota table is joined with LEFT JOIN, so drugs with no quota for this
                    // store are still listed, with null lower and upper limits. Drugs are filtered
                    // by the STOPFLAG value that the caller passes.
                    hql = " SELECT TQ.STORAGELOWERLIMIT AS \"STORAGELOWERLIMIT\",TQ.STORAGEUPERLIMIT AS \"STORAGEUPERLIMIT\",A.LEECHDOMNO,B.LEECHDOMNAME,"
                          + " B.CURRENCYNAME , B.PRODUCTAREA  "
                          + " ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,A.BUYPRICE,B.LEECHDOMUSE,"
                          + " A.WHOLESALEPRICE,B.RETAILPRICE,ROUND(B.RETAILPRICE*B.CHANGERATIO,2) as PACKRETAILPRICE, "
                          + " SUM(A.AMOUNT) AS \"AMOUNT\",B.LEECHDOMALIAS,B.DOSAGETYPE,B.TOXICITY,"
                          + " A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,"
                          + " B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.BID,C.MEDICARECLASS AS MEDICARETYPE"
                          + " FROM T_TWO_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA TQ ON A.DRUGSTOREID=TQ.STOREROOMID AND A.LEECHDOMNO=TQ.LEECHDOMNO,"
                          + " ("
                          + "	SELECT CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " AND T_CODEX_DETAIL.STOPFLAG= :STOPFLAG ) B,T_MEDICARE_CLASS C "
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                          + " B.MEDICARETYPE=C.MEDICAREID AND"
                          + " A.DRUGSTOREID=:DRUGSTOREID "
                          + " GROUP BY TQ.STORAGELOWERLIMIT,TQ.STORAGEUPERLIMIT,A.LEECHDOMNO,B.LEECHDOMNAME,"
                          + " B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,A.BUYPRICE,B.LEECHDOMUSE,"
                          + " A.WHOLESALEPRICE,B.RETAILPRICE,B.LEECHDOMALIAS,B.DOSAGETYPE,B.TOXICITY,"
                          + " A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,"
                          + " B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.BID,C.MEDICARECLASS ";
                    // The filter is applied to the summed amount, not to single batches. For
                    // example, batches of 10 and 0 in one group give 10 and are kept, and a group
                    // that sums to 0 is dropped unless needZeroAmount is true.
                    if (!needZeroAmount)
                    {
                        // HAVING has to follow the GROUP BY text already built, and come before
                        // the ORDER BY that is appended next.
                        hql += " HAVING SUM(A.AMOUNT)>0";
                    }
                    hql += " ORDER BY B.LEECHDOMNAME";

                    // Two named values fill this query: the store, and the STOPFLAG value that
                    // catalogue entries must equal exactly, since B compares the flag with =
                    // rather than <>.
                    parameters.Add(":DRUGSTOREID", yfID);
                    parameters.Add(":STOPFLAG", stopFlag);
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                else
                {
                    // The search branch joins T_CODEX and T_CODEX_DETAIL a second time, as TC and
                    // TD, only to test the search codes; the displayed columns still come from B.
                    // The quota join and grouping match the branch above, so a drug without a
                    // quota row still appears, with null limits.
                    hql = " SELECT TQ.STORAGELOWERLIMIT AS \"STORAGELOWERLIMIT\",TQ.STORAGEUPERLIMIT AS \"STORAGEUPERLIMIT\",A.LEECHDOMNO,B.LEECHDOMNAME,"
                          + " B.CURRENCYNAME , B.PRODUCTAREA "
                          + ", B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,A.BUYPRICE,B.LEECHDOMUSE,"
                          + " A.WHOLESALEPRICE,B.RETAILPRICE,ROUND(B.RETAILPRICE*B.CHANGERATIO,2) as PACKRETAILPRICE, "
                          + " SUM(A.AMOUNT) AS \"AMOUNT\",B.LEECHDOMALIAS,B.DOSAGETYPE,B.TOXICITY,"
                          + " A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,"
                          + " B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.BID,C.MEDICARECLASS AS MEDICARETYPE "
                          + " FROM T_TWO_STORAGE A LEFT JOIN T_LEECHDOM_QUOTA TQ ON A.DRUGSTOREID=TQ.STOREROOMID AND A.LEECHDOMNO=TQ.LEECHDOMNO, "
                          + " ("
                          + "	SELECT CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " AND T_CODEX_DETAIL.STOPFLAG= :STOPFLAG ) B,T_MEDICARE_CLASS C,T_CODEX TC,T_CODEX_DETAIL TD "
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                          + " B.MEDICARETYPE=C.MEDICAREID AND"
                          + " A.DRUGSTOREID=:DRUGSTOREID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TD.LEECHDOMNO AND"
                          + " (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER"
                          + " OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER"
                          + " OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER"
                          + " OR TD.BARCODE LIKE :LOWER)"
                          + " GROUP BY TQ.STORAGELOWERLIMIT,TQ.STORAGEUPERLIMIT,A.LEECHDOMNO,B.LEECHDOMNAME,"
                          + " B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,A.BUYPRICE,B.LEECHDOMUSE,"
                          + " A.WHOLESALEPRICE,B.RETAILPRICE,B.LEECHDOMALIAS,B.DOSAGETYPE,B.TOXICITY,"
                          + " A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,"
                          + " B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.BID,C.MEDICARECLASS ";
                    // The zero-stock rule works the same way here and is applied after the search
                    // filter and the grouping.
                    if (!needZeroAmount)
                    {
                        hql += " HAVING SUM(A.AMOUNT)>0";
                    }
                    hql += " ORDER BY B.LEECHDOMNAME";
                    parameters.Add(":DRUGSTOREID", yfID);
                    parameters.Add(":STOPFLAG", stopFlag);

                    // As in the other overload, each code and the barcode are tested against an
                    // upper-case and a lower-case prefix, so 'ab' produces 'AB%' and 'ab%'.
                    parameters.Add(":UPPER", strValue.ToUpper() + "%");
                    parameters.Add(":LOWER", strValue.ToLower() + "%");
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 根据输入条件查找药品检索码
        /// </summary>
        /// <param name="strValue">药品检索码</param>
        /// <param name="yfID">药房ID</param>
        /// <returns>药品库存信息</returns>
        /// <date>2010-01-27</date>时间断按药品归类后统计库存
        public DataSet FindbyCustomCombine(string strValue, string yfID)
        {
            string hql = "";
            // The result is a plain DataSet, filled in place in either branch and then returned.
            DataSet entityData = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Both branches total stock per drug description across all batches of the store,
                // with no batch, price or place column in the grouping. For example, batches of 10
                // and 5 units at retail 2.00 give one row with AMOUNT 15 and MONEY 30.00. Neither
                // branch filters on STOPFLAG; it is returned as a column instead.
                if (strValue == null || "" == strValue)
                {
                    // PACKRETAILPRICE is rounded to two places. For example, a unit price of 0.333
                    // with CHANGERATIO 12 gives 3.996, which is shown as 4.00. The same rounded
                    // expression appears in GROUP BY because it is not an aggregate.
                    hql = " SELECT B.LEECHDOMNAME,B.SPECS,B.LEECHDOMCLASS,B.PACK,B.UNIT, B.STOPFLAG , "
                          + " B.RETAILPRICE,ROUND(B.RETAILPRICE*B.CHANGERATIO,2) as PACKRETAILPRICE,SUM(A.AMOUNT) AS \"AMOUNT\",SUM(B.RETAILPRICE*A.AMOUNT) AS \"MONEY\",B.DOSAGETYPE, "
                          + " B.CHANGERATIO FROM T_TWO_STORAGE A,"
                          + " ("
                          + "	SELECT LEECHDOMCHEMNAME,DOSAGETYPE, STORAGE,LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, STOPFLAG,"
                          + " DOSAGEUNIT,CHANGERATIO, RETAILPRICE,TRADENAME as LEECHDOMNAME,LEECHDOMCLASS "
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " ) B "
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND"
                          + " A.DRUGSTOREID=:DRUGSTOREID "
                          + " AND A.AMOUNT>0 "
                          + " GROUP BY "
                          + " B.LEECHDOMNAME,B.SPECS,B.LEECHDOMCLASS,B.PACK,B.UNIT,"
                          + " B.RETAILPRICE,ROUND(B.RETAILPRICE*B.CHANGERATIO,2),B.DOSAGETYPE,"
                          + " B.CHANGERATIO "
                          + " ,B.STOPFLAG";

                    // A.AMOUNT>0 is tested before grouping, so a negative batch never lowers a
                    // total: batches of 10 and -2 report 10, not 8. This branch has no ORDER BY,
                    // so the order of rows is not fixed.
                    parameters.Add(":DRUGSTOREID", yfID);
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                else
                {
                    // In this branch the stock-unit and medicare-class tables are inner-joined.
                    // Batches whose unit or class has no match are left out of the totals.
                    hql = " SELECT TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.LEECHDOMCLASS,TD.PACK,TD.UNIT, TD.STOPFLAG , TD.RETAILPRICE,"
                          + " TD.CHANGERATIO,TC.DOSAGETYPE,"
                          + " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, SUM(TD.RETAILPRICE*A.AMOUNT) AS \"MONEY\",SUM(A.AMOUNT) AS \"AMOUNT\""
                          + " FROM T_TWO_STORAGE A,T_CODEX TC,T_CODEX_DETAIL TD,T_MEDICARE_CLASS C,T_STOCK_UNIT E"
                          + " WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND A.STOCKUNITID=E.STOCKUNITID"
                          + " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=C.MEDICAREID AND A.AMOUNT >0"
                          + " AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER"
                          + " OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER"
                          + " OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER"
                          + " OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER"
                          + " OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER)"
                          + " GROUP BY "
                          + " TD.TRADENAME,TD.SPECS,TC.LEECHDOMCLASS,TD.PACK,TD.UNIT,"
                          + " TD.RETAILPRICE,"
                          + " TD.CHANGERATIO,TC.DOSAGETYPE"
                          + " , TD.STOPFLAG ORDER BY TD.TRADENAME ";

                    // The search branch names its store placeholder :PHARMACYID to match its own
                    // query text, and its results are ordered by trade name.
                    parameters.Add(":PHARMACYID", yfID);

                    // The prefix patterns work as in FindbyCustom, with an upper-case and a
                    // lower-case copy of the search text.
                    parameters.Add(":UPPER", strValue.ToUpper() + "%");
                    parameters.Add( ":LOWER", strValue.ToLower() + "%");
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 修改药品数量
        /// </summary>
        /// <param name="drugstoreid">药房ID</param>
        /// <param name="leechdomno">药品序号</param>
        /// <param name="batchserial">药品批次号</param>
        /// <param name="amount">药品数量</param>
        /// <returns>修改的数目</returns>
        public int UpdateTwoStorageAmout(string drugstoreid, string leechdomno, string batchserial, int amount)
        {
            string sql = "";
            int count = 0;
            try
            {
                // This adds a signed delta to one batch row. Unlike insertEntity, there is no
                // stock check before it and no insert when the batch is missing. Stock can go
                // below zero through this method, and a missing batch simply yields a count of 0.
                sql = "UPDATE T_TWO_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND DRUGSTOREID=@DRUGSTOREID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@AMOUNT", amount);
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@BATCHSERIAL", batchserial);
                parameters.Add("@DRUGSTOREID", drugstoreid);
                count = this.data.ExecuteNonQuery(sql, parameters);

                // The count is passed back unchanged, so a caller sees 0 when no batch matched the
                // three keys and 1 for a normal update.
                return count;
            }
            catch (Exception e)
            {
                // The message is passed on unchanged, with no prefix, and the cause is kept as the
                // inner exception.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据药库药房ID查询药品
        /// </summary>
        /// <param name="drugstoreid"></param>
        /// <param name="leechdomno"></param>
        /// <returns></returns>
        public DataSet FindTwoStorage(string drugstoreid,string leechdomno)
        {
            string hql;
            // There is no try block here, so a database error reaches the caller unwrapped.
            EntityData.His.Storeroom.TwoStorageData entityData = new EntityData.His.Storeroom.TwoStorageData();

            // This lists every batch of one drug in one store with its retail price, pack ratio
            // and medicare class. There is no amount filter, so zero and negative batches are
            // included. Batches come back with the highest BATCHSERIAL first.
            hql = "SELECT A.LEECHDOMNO,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.AMOUNT,A.BUYPRICE,A.WHOLESALEPRICE,A.STOCKUNITID,A.VALIDITY,B.RETAILPRICE ,B.CHANGERATIO,C.MEDICARECLASS AS MEDICARETYPE FROM T_TWO_STORAGE"
                  + " A ,"
                  +" ( "
                  +" select CURRENCYNAME, LEECHDOMCHEMNAME,"
                  +" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                  +"    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                  +" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                  +" LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                  +" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                  +" OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                  +" RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                  +" BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                  +" T_CODEX_DETAIL.ALIASNO,T_CODEX.SPELLNO as CODENO, T_CODEX_DETAIL.CUSTOMNO"
                  +" FROM T_CODEX ,T_CODEX_DETAIL "
                  +" where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                  +" ) B,T_MEDICARE_CLASS C"
                  +" WHERE A.LEECHDOMNO=:LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID and A.LEECHDOMNO=B.LEECHDOMNO AND B.MEDICARETYPE=C.MEDICAREID"
                  +" ORDER BY BATCHSERIAL DESC";

            // The number only sets the starting capacity of the collection; it does not limit how
            // many parameters can be added.
            QueryParameterCollection parameters = new QueryParameterCollection(2);

            parameters.Add(":LEECHDOMNO", leechdomno);
            parameters.Add(":DRUGSTOREID", drugstoreid);

            this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");

            return entityData;
        }

        /// <summary>
        /// 根据药品编号查找所有库存药库药品批次信息
        /// </summary>
        /// <param name="leechdomno"></param>
        /// <returns></returns>
        public DataSet FindStorageAmountByLeechdomNo(string leechdomNo)
        {
            // This reads the batches of one drug in every store straight from the stock table,
            // with no catalogue join and no amount filter, so a drug missing from the catalogue
            // still returns its batches.
            string SQL = "SELECT LEECHDOMNO,BATCHSERIAL,BATCHNO,AMOUNT,DRUGSTOREID,BUYPRICE,WHOLESALEPRICE FROM T_TWO_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO ";

            QueryParameterCollection parametersInput = new QueryParameterCollection(1);
            parametersInput.Add("@LEECHDOMNO", leechdomNo);

            DataSet ds = new DataSet();
            // The filled DataSet is taken back from the call's return value. There is no try
            // block, so errors reach the caller unwrapped.
            ds = this.data.ExecuteDataset(SQL, parametersInput, ds, "T_TWO_STORAGE");

            return ds;
        }

        /// <summary>
        /// 获得药库药品批次的库存量
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="batchSerial">批次号</param>
        /// <param name="drugstoreid">药库药房ID</param>
        /// <returns></returns>
        public int getTwoStorageAmount(string leechdomNo, string batchSerial, string drugstoreid)
        {
            // Reads the stored amount of exactly one batch in one store.
            string SQL = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND DRUGSTOREID=@DRUGSTOREID";
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add("@LEECHDOMNO", leechdomNo);
            parameters.Add("@BATCHSERIAL", batchSerial);
            parameters.Add("@DRUGSTOREID", drugstoreid);

            // A missing batch gives a null scalar, which Convert.ToInt32 turns into 0, so 0 can
            // mean an empty batch or no batch at all. A NULL AMOUNT in the database comes back as
            // DBNull, which Convert.ToInt32 rejects with an InvalidCastException. A fractional
            // stored amount is rounded, so 2.5 gives 2.
            return Convert.ToInt32(this.data.ExecuteScalar(SQL, parameters));
        }

        /// <summary>
        /// 修改药品数量
        /// </summary>
        /// <param name="drugstoreid">药房ID</param>
        /// <param name="leechdomno">药品序号</param>
        /// <param name="batchserial">药品批次号</param>
        /// <param name="amount">药品数量</param>
        /// <returns>修改的数目</returns>
        public int UpdateTwoStorageAmout(string drugstoreid, string leechdomno, string batchserial, decimal amount)
        {
            string sql = "";
            int count = 0;
            try
            {
                // This is the same delta update as the int overload, but the amount keeps its
                // fractions, so -0.5 takes half a unit off the batch. A call with an int argument
                // binds to the other overload instead.
                sql = "UPDATE T_TWO_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND DRUGSTOREID=@DRUGSTOREID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@AMOUNT", amount);
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@BATCHSERIAL", batchserial);
                parameters.Add("@DRUGSTOREID", drugstoreid);
                count = this.data.ExecuteNonQuery(sql, parameters);

                // As with the int overload, 0 means no batch matched, and no row is created for
                // it.
                return count;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改药品数量
        /// </summary>
        /// <param name="drugstoreid">药库药房ID</param>
        /// <param name="leechdomno">药品序号</param>
        /// <param name="batchserial">药品批次号</param>
        /// <param name="amount">药品数量</param>
        /// <returns>修改的数目</returns>
        public int UpdateTwoStorageFactStorage(string drugstoreid, string leechdomno, string batchserial, decimal amount)
        {
            string sql = "";
            int count = 0;
            try
            {
                // This overwrites the batch amount with the given value instead of adding to it: a
                // batch holding 12 ends at 9 when the amount is 9, not at 21. A missing batch is
                // not created, and the count returned is then 0.
                sql = "UPDATE T_TWO_STORAGE SET AMOUNT=@AMOUNT WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL AND DRUGSTOREID=@DRUGSTOREID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@AMOUNT", amount);
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@BATCHSERIAL", batchserial);
                parameters.Add("@DRUGSTOREID", drugstoreid);
                count = this.data.ExecuteNonQuery(sql, parameters);

                // The count tells the caller whether the batch existed, because this statement
                // never inserts a row.
                return count;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 调整药品批次购入单价、批发单价
        /// </summary>
        /// <param name="leechdomno">药品ID</param>
        /// <param name="batchseria">药品批次号</param>
        /// <param name="BuyPrice">药品批次购入单价</param>
        /// <param name="WholesalePrice">药品批次批发单价</param>
        public void AdjustBuyPriceWholesalePrice(string leechdomno, string batchseria, decimal BuyPrice, decimal WholesalePrice)
        {
            string sql = "";
            int count = 0;
            try
            {
                // The statement is not filtered by store. It changes the prices of this batch in
                // every store that holds it.
                sql = "UPDATE T_TWO_STORAGE SET BUYPRICE=@BUYPRICE,WHOLESALEPRICE=@WHOLESALEPRICE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL";

                // Both prices are replaced outright with the given values, not adjusted by a
                // difference.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@LEECHDOMNO", leechdomno);
                parameters.Add("@BATCHSERIAL", batchseria);
                parameters.Add("@BUYPRICE", BuyPrice);
                parameters.Add("@WHOLESALEPRICE", WholesalePrice);
                // When no batch matches, the statement changes nothing and the method still
                // completes normally.
                count = this.data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 药库药品批次库存表按药剂科编号赋总量
        /// </summary>
        /// <param name="t_two_storageid">药剂科ID</param>
        public DataSet FindStorageAmount(string t_two_storageid)
        {
            string hql;
            // Totals one store's stock per catalogue entry. UNITAMOUNT sums the batch amounts and
            // MONEY sums amount times retail price: batches of 4 and 6 at 1.50 give UNITAMOUNT 10
            // and MONEY 15.00. No amount filter applies, so a negative batch lowers the totals.
            // The store must have a row in T_OFFICE, whose OFFICE name comes back with each total;
            // without one, nothing is returned.
            hql = "SELECT LEECHDOMDETAILNO,SPECS,PACK,UNIT,PRODUCTAREA,OUTPATIENTUNIT,INHOSPITALUNIT,GMP,TRADENAME, T_CODEX_DETAIL.RETAILPRICE,CHANGERATIO,"
                  + "	 T_OFFICE.OFFICE,sum(T_TWO_STORAGE.AMOUNT) AS \"UNITAMOUNT\",SUM(T_TWO_STORAGE.AMOUNT*T_CODEX_DETAIL.RETAILPRICE) AS \"MONEY\""
                  + "	 FROM T_CODEX_DETAIL,T_TWO_STORAGE,T_OFFICE"
                  + "	 where T_TWO_STORAGE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                  + "  AND T_TWO_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID"
                  + "  and DRUGSTOREID=@T_TWO_STORAGEID"
                  + "  group by LEECHDOMDETAILNO,SPECS,PACK,UNIT,PRODUCTAREA,OUTPATIENTUNIT,INHOSPITALUNIT,GMP,TRADENAME, T_CODEX_DETAIL.RETAILPRICE,CHANGERATIO,T_OFFICE.OFFICE"
                  + "  ORDER BY TRADENAME ";

            QueryParameterCollection parameters = new QueryParameterCollection(1);

            parameters.Add("@T_TWO_STORAGEID", t_two_storageid);

            DataSet entity = new DataSet();
            entity = this.data.ExecuteDataset(hql, parameters, entity, "T_TWO_STORAGE");

            return entity;
        }

        /// <summary>
        /// 根据输入条件查找药品检索码
        /// </summary>
        /// <param name="strValue">药品检索码</param>
        /// <returns></returns>
        public DataSet FindCodexInfo(string strValue, string storeroomId)
        {
            string hql = "";
            EntityData.His.Storeroom.TwoStorageData entityData = new EntityData.His.Storeroom.TwoStorageData();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Only null lists the whole store. An empty string takes the search branch, where
                // the patterns become a bare %, which LIKE matches against any non-null value, so
                // every batch with at least one non-null code or barcode is returned.
                if (strValue == null)
                {
                    // These are per-batch rows with no amount or STOPFLAG filter, so stopped drugs
                    // and empty batches appear, with STOPFLAG returned for the caller to check.
                    // PACKRETAILPRICE is not rounded here: 0.333 with ratio 12 stays 3.996. This
                    // query has no ORDER BY.
                    hql =  " SELECT A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE,"
                          + "  A.WHOLESALEPRICE,B.RETAILPRICE,B.RETAILPRICE*B.CHANGERATIO as PACKRETAILPRICE,A.AMOUNT,A.VALIDITY,B.LEECHDOMALIAS,B.DOSAGETYPE,B.STOPFLAG,"
                          + " A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.PRODUCTAREA "
                          + " FROM T_TWO_STORAGE A,"
                          + " ("
                          + "	SELECT CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.STOPFLAG,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " ) B"
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                          + " A.DRUGSTOREID=:DRUGSTOREID ";

                    parameters.Add(":DRUGSTOREID", storeroomId);
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                else
                {
                    // The search branch builds its OR list piece by piece after this opening
                    // parenthesis, and the closing parenthesis comes with the barcode terms.
                    hql =  "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,"
                          + " B.RETAILPRICE,B.RETAILPRICE*B.CHANGERATIO as PACKRETAILPRICE,A.AMOUNT,A.VALIDITY,B.LEECHDOMALIAS,B.DOSAGETYPE,A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,"
                          + " B.CODENO,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS ,B.PRODUCTAREA  "
                          + " FROM T_TWO_STORAGE A,"
                          + " ("
                          + "	select CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " ) B"
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                          + " A.DRUGSTOREID=:DrugstoreID AND ( ";

                    // This branch's store placeholder is :DrugstoreID, matching the query text of
                    // this branch.
                    parameters.Add(":DrugstoreID", storeroomId);
                    // The drug number must match exactly, in upper or lower case. All other codes,
                    // and the barcode, are matched by prefix.
                    hql += "A.LEECHDOMNO = :UPPERNO";
                    hql += " OR A.LEECHDOMNO = :LOWERNO";
                    hql += " OR B.CODENO LIKE :UPPER";
                    hql += " OR B.CODENO LIKE :LOWER";

                    hql += " OR B.SPELLNO LIKE :UPPER";
                    hql += " OR B.SPELLNO LIKE :LOWER";

                    hql += " OR B.CUSTOMNO LIKE :UPPER";
                    hql += " OR B.CUSTOMNO LIKE :LOWER";

                    hql += " OR B.STROKENO LIKE :UPPER";
                    hql += " OR B.STROKENO LIKE :LOWER";

                    hql += " OR B.ALIASNO LIKE :UPPER";
                    hql += " OR B.ALIASNO LIKE :LOWER";

                    hql += " OR B.BARCODE LIKE :UPPER";
                    hql += " OR B.BARCODE LIKE :LOWER) ";

                    // Within each drug name, the batches are listed with the smallest amount
                    // first.
                    hql += " ORDER BY B.LEECHDOMNAME,A.AMOUNT";

                    // The exact-match values carry no wildcard, so the drug number must equal the
                    // search text in full: 'A12' matches drug number A12 but not A123, while the
                    // code pattern 'A12%' would match A123.
                    parameters.Add(":UPPERNO", strValue.ToUpper());
                    parameters.Add(":LOWERNO", strValue.ToLower());
                    parameters.Add(":UPPER", strValue.ToUpper() + "%");
                    parameters.Add(":LOWER", strValue.ToLower() + "%");

                    strValue = strValue + "%";

                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                string s = entityData.Tables[0].Columns[0].ColumnName;

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 根据输入条件查找药品检索码
        /// </summary>
        /// <param name="strValue">药品检索码</param>
        /// <param name="yfID">药房ID</param>
        /// <param name="countZero">是否计算0数量的药品</param>
        /// <returns></returns>
        public DataSet FindbyCustom(string strValue, string yfID,bool countZero)
        {
            string hql = "";
            EntityData.His.Storeroom.TwoStorageData entityData = new EntityData.His.Storeroom.TwoStorageData();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // A null or empty value lists every batch of the store whose drug is not stopped,
                // with no amount filter and no ordering.
                if (strValue == null || "" == strValue)
                {
                    // PACKRETAILPRICE is not rounded in either of this overload's queries, unlike
                    // the two-argument overload. APPENDPRICE is carried through from the catalogue
                    // detail.
                    hql =  " SELECT A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,B.APPENDPRICE,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE, "
                          +"  A.WHOLESALEPRICE,B.RETAILPRICE,B.RETAILPRICE*B.CHANGERATIO as PACKRETAILPRICE,A.AMOUNT,A.VALIDITY,B.LEECHDOMALIAS,B.DOSAGETYPE,A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,"
                          + " B.CODENO,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.BID "
                          + " FROM T_TWO_STORAGE A,"
                          + " ( "
                          + " select CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,T_CODEX_DETAIL.APPENDPRICE,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + "   where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " AND T_CODEX_DETAIL.STOPFLAG<>1 "
                          + " ) B"
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                          + " A.DRUGSTOREID=:DRUGSTOREID "
                          + " ";

                    parameters.Add(":DRUGSTOREID", yfID);
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                else
                {
                    // The unit and medicare-class tables are inner-joined here, so batches without
                    // a matching unit or class are left out.
                    hql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS"
                          + " AS MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                          + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                          + " TD.RETAILPRICE*TD.CHANGERATIO  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME "
                          + " ,TD.BID "
                          + " FROM T_TWO_STORAGE A,"
                          + " T_CODEX tc,T_CODEX_DETAIL td,T_MEDICARE_CLASS C,T_STOCK_UNIT E WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND A.STOCKUNITID=E.STOCKUNITID AND"
                          + " TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=C.MEDICAREID "
                          + "AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER"
                          + " OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER"
                          + " OR TD.BARCODE LIKE :LOWER) AND TD.STOPFLAG<>1 "
                          + " ORDER BY TD.TRADENAME,A.AMOUNT";
                    // Unlike the two-argument overload, this search has no A.AMOUNT>0 condition,
                    // so zero and negative batches are listed too. The unit table is inner-joined
                    // here rather than left-joined.
                    parameters.Add(":PHARMACYID", yfID);

                    parameters.Add( ":UPPER", strValue.ToUpper() + "%");
                    parameters.Add( ":LOWER", strValue.ToLower() + "%");
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 根据药品编号查询所有药品基本信息
        /// </summary>
        /// <param name="leechdom">药品编号</param>
        /// <param name="drugstoreid">药房ID</param>
        /// <returns></returns>
        public DataSet FindByLeechdomnoDrugstoreid(string leechdom, string drugstoreid)
        {
            string hql = "";
            QueryParameterCollection parameter = new QueryParameterCollection(2);
            DataSet ds = new DataSet();

            try
            {
                // Lists the positive-stock batches of one drug in one store with catalogue
                // details. The catalogue is not filtered by STOPFLAG and there is no
                // medicare-class join, so batches of stopped drugs still appear. The order of rows
                // is not fixed.
                hql = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE,B.LEECHDOMUSE,A.WHOLESALEPRICE,"
                    + "B.RETAILPRICE,ROUND(B.RETAILPRICE*B.CHANGERATIO,2) as PACKRETAILPRICE,"
                    + "A.AMOUNT,A.VALIDITY,B.LEECHDOMALIAS,B.DOSAGETYPE,B.TOXICITY,"
                    + "A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS ,B.BID "
                    + " FROM T_TWO_STORAGE A,"
                    + " ("
                    + "	SELECT CURRENCYNAME, LEECHDOMCHEMNAME,"
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                    + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                    + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                    + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                    + " FROM T_CODEX ,T_CODEX_DETAIL "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                    + " ) B"
                    + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND"
                    + " A.LEECHDOMNO=:LEECHDOMNO AND "
                    + " A.DRUGSTOREID=:DRUGSTOREID "
                    + " AND A.AMOUNT>0";

                parameter.Add(":LEECHDOMNO", leechdom);
                parameter.Add(":DRUGSTOREID", drugstoreid);
                // No table name is given here, unlike most readers in this class, and the call's
                // return value is not kept; the rows go into ds.
                data.ExecuteDataset(hql, parameter, ds);

                return ds;
            }
            catch (Exception e)
            {
                // Unlike the other queries, this method wraps failures in a plain Exception rather
                // than a LogonException, so callers catching LogonException will not catch it.
                throw new Exception("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 根据药品检索码查找所有批次药品
        /// </summary>
        /// <param name="strValue">药品检索码</param>
        /// <param name="yfID">药房ID</param>
        /// <returns></returns>
        public DataSet FindAllLeechdomStorage(string strValue, string yfID)
        {
            string hql = "";
            EntityData.His.Storeroom.TwoStorageData entityData = new EntityData.His.Storeroom.TwoStorageData();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // string.IsNullOrEmpty applies the same null-or-empty test that the FindbyCustom
                // overloads write out by hand.
                if (string.IsNullOrEmpty(strValue))
                {
                    // These are per-batch rows with stock above zero. Unlike FindbyCustom, neither
                    // branch of this method excludes stopped drugs.
                    hql = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE,B.LEECHDOMUSE,A.WHOLESALEPRICE,"
                          + "B.RETAILPRICE,ROUND(B.RETAILPRICE*B.CHANGERATIO,2) as PACKRETAILPRICE,"
                          + "A.AMOUNT,A.VALIDITY,B.LEECHDOMALIAS,B.DOSAGETYPE,B.TOXICITY,"
                          + "A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS ,B.BID "
                          + " FROM T_TWO_STORAGE A,"
                          + " ("
                          + "	select CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + "  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " ) B"
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                          + " A.DRUGSTOREID=:DRUGSTOREID "
                          + " AND A.AMOUNT>0";

                    parameters.Add(":DRUGSTOREID", yfID);
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                else
                {
                    // The stock unit is left-joined, so a batch whose STOCKUNITID has no unit row
                    // still appears with a null UNITNAME. A drug with no matching medicare class
                    // is left out by the inner join. MONEY is retail price times the batch amount.
                    hql = "SELECT A.*,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,"
                          + "TC.LEECHDOMALIAS,C.MEDICARECLASS AS MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,"
                          + "TD.BARCODE,TD.BATCHCALCULATE,TC.LEECHDOMUSE,TD.CHANGERATIO,"
                          + "TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                          + "ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,TD.APPENDPRICE,E.UNITNAME,TC.TOXICITY ,TD.BID "
                          + " FROM T_TWO_STORAGE A "
                          + " LEFT JOIN T_STOCK_UNIT E ON A.STOCKUNITID=E.STOCKUNITID,"
                          + " T_CODEX tc,T_CODEX_DETAIL td,T_MEDICARE_CLASS C "
                          + " WHERE A.DRUGSTOREID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND"
                          + " TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=C.MEDICAREID AND A.AMOUNT >0"
                          + " AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER"
                          + " OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER"
                          + " OR TD.BARCODE LIKE :LOWER)"
                          + " ORDER BY TD.TRADENAME,A.AMOUNT";
                    parameters.Add(":PHARMACYID", yfID);

                    parameters.Add(":UPPER", strValue.ToUpper() + "%");
                    parameters.Add(":LOWER", strValue.ToLower() + "%");
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 查询药库药品批次信息
        /// </summary>
        /// <param name="leechdomNo"></param>
        /// <param name="twoStorageRoomID"></param>
        /// <returns></returns>
        public DataSet FindTwoStorageNoBatchserial(string leechdomNo,string twoStorageRoomID)
        {
            string hql = "";
            QueryParameterCollection parameter = new QueryParameterCollection(2);
            DataSet ds = new DataSet();

            try
            {
                // This merges all batches of one drug in one store and drops the batch serial.
                // Rows are split only where a grouped column differs, chiefly the put place. For
                // example, 5 units on one shelf and 7 on another give two rows, of 5 and 7. Both
                // on the same shelf give one row of 12, with MONEY equal to 12 times the retail
                // price.
                hql =" SELECT A.LEECHDOMNO,A.PUTPLACE,TD.TRADENAME  LEECHDOMNAME,"
                    +" TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                    +" TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS AS MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                    +" TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                    +" TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO  STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                    +" ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2)  PACKRETAILPRICE,TD.APPENDPRICE,TD.BID,"
                    +" SUM(A.AMOUNT)  AMOUNT, SUM(TD.RETAILPRICE*A.AMOUNT)  MONEY"
                    +" FROM T_TWO_STORAGE A,T_CODEX TC,T_CODEX_DETAIL TD,T_MEDICARE_CLASS C"
                    +" WHERE A.DRUGSTOREID=:DRUGSTOREID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
                    +" AND TD.MEDICARETYPE=C.MEDICAREID AND A.LEECHDOMNO=:LEECHDOMNO"
                    +" GROUP BY A.LEECHDOMNO,A.PUTPLACE,TD.TRADENAME,TC.CURRENCYNAME ,TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,"
                    +" TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,"
                    +" TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,"
                    +" TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.ALIASNO,TD.CUSTOMNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,"
                    +" TD.APPENDPRICE,TD.BID ";

                parameter.Add(":LEECHDOMNO", leechdomNo);
                parameter.Add(":DRUGSTOREID", twoStorageRoomID);
                // Zero and negative batches count toward the sums, since there is no amount
                // filter. The rows go into ds without a table name.
                data.ExecuteDataset(hql, parameter, ds);

                return ds;
            }
            catch (Exception err)
            {
                // The error is rethrown with its own message and no prefix.
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 计算需要计划药品的库存情况
        /// </summary>
        public DataSet FindTwoStorageStockPlan()
        {
            // 根据药品计算
            string hql;

            // Totals stock for every store and drug in pack units: each batch amount is divided by
            // CHANGERATIO before summing, so 24 units with ratio 12 count as 2 packs. Only
            // catalogue entries with STOPFLAG 0 take part. The store and stock unit are
            // inner-joined, so batches without an office or unit row are left out.
            // STORAGEUPERLIMIT and STORAGELOWERLIMIT are literal zeros, not quota values.
            hql = " SELECT  A.LEECHDOMNO,B.LEECHDOMNAME,B.LEECHDOMCHEMNAME,B.REMARK,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.DOSAGETYPE,B.PACK,B.UNIT,"
                + "A.DRUGSTOREID,D.OFFICE,SUM(A.AMOUNT/B.CHANGERATIO)  AMOUNT,"
                + " A.STOCKUNITID,E.UNITNAME,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.BID,A.BUYPRICE, 0  STORAGEUPERLIMIT, 0  STORAGELOWERLIMIT,B.WHOLESALEPRICE  ,B.ALIASNO  STROKENO "
                + " FROM  T_TWO_STORAGE A,"
                + " ("
                + "	SELECT CURRENCYNAME, LEECHDOMCHEMNAME,"
                + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                + "    EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO as CODENO"
                + " FROM T_CODEX ,T_CODEX_DETAIL "
                + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.STOPFLAG = 0 "
                + " ) "
                + " B " + " ,T_OFFICE D,T_STOCK_UNIT E "
                + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND"
                + " A.DRUGSTOREID=D.OFFICEID AND A.STOCKUNITID=E.STOCKUNITID"
                + " GROUP BY A.LEECHDOMNO,B.LEECHDOMNAME,B.LEECHDOMCHEMNAME,B.REMARK, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,"
                + " A.DRUGSTOREID,A.STOCKUNITID,B.DOSAGETYPE,"
                + " D.OFFICE,E.UNITNAME,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.BID ,A.BUYPRICE,B.WHOLESALEPRICE,B.ALIASNO "
                ;

            // Rows are split by stock unit and buy price as well as by drug and store, so one drug
            // can yield several rows for the same store.
            DataSet entityData = new DataSet();

            // This query takes no parameters and covers every store.
            this.data.ExecuteDataset(hql, entityData, "T_TWO_STORAGE");

            return entityData;
        }

        /// <summary>
        /// 查询药品总库存量
        /// </summary>
        /// <param name="leechdomNo">药品编号</param>
        /// <returns></returns>
        public int FindLeechdomAllAmount(string leechdomNo)
        {
            // Sums the drug's amounts over every batch in every store, negative batches included.
            string SQL = "SELECT SUM(AMOUNT) FROM T_TWO_STORAGE WHERE LEECHDOMNO = @LEECHDOMNO";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@LEECHDOMNO", leechdomNo);

            // SUM over no rows returns NULL, so a drug with no batches reports 0.
            if (DBNull.Value == this.data.ExecuteScalar(SQL, parameters))
            {
                return 0;
            }
            else
            {
                // The query runs again here to read the sum; the first call served only for the
                // null test. Convert.ToInt32 rounds a fractional total to the nearest integer,
                // with halves going to the even one: 7.5 gives 8 and 6.5 gives 6.
                return Convert.ToInt32(this.data.ExecuteScalar(SQL, parameters));
            }
        }

        /// <summary>
        /// 根据输入条件查找药品检索码()
        /// </summary>
        /// <param name="strValue">药品检索码</param>
        /// <param name="yfID">药房ID</param>
        /// <returns></returns>
        public DataSet FindGatherLeechdomStorage(string strValue, string yfID)
        {
            string hql = "";
            // The result is a plain DataSet, filled in place and returned by both branches.
            DataSet entityData = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // Only null lists all. An empty string takes the search branch, where the patterns
                // become a bare % and match any non-null code.
                if (strValue == null)
                {
                    // Rows are per batch, because BATCHSERIAL is among the grouped columns, so
                    // SUM(A.AMOUNT) only merges rows that agree on every grouped column. Quota
                    // rows in T_Leechdom_Quota are inner-joined by drug number alone, not by
                    // store, so a drug with no quota row is left out. Only positive batches of
                    // non-stopped drugs are included.
                    hql = "SELECT B.DOSAGETYPE,A.LEECHDOMNO,A.BATCHSERIAL,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,"
                          + "A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE,SUM(A.AMOUNT) AS AMOUNT,A.VALIDITY,B.LEECHDOMUSE,B.RECIPROCITY,BARCODE,"
                          + "A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,B.CUSTOMNO,"
                          + "B.ALIASNO,B.STROKENO ,B.LEECHDOMCLASS,B.DOSAGETYPE ,T.STORAGELOWERLIMIT AS \"STORAGELOWERLIMIT\",T.STORAGEUPERLIMIT AS \"STORAGEUPERLIMIT\" "
                          + " FROM T_TWO_STORAGE A, T_Leechdom_Quota T ,"
                          + " ("
                          + "	select CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO,STOPFLAG"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND STOPFLAG <> 1 ORDER BY LEECHDOMNO "
                          + " ) as B"
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO "
                          + " and T.LEECHDOMNO = A.LEECHDOMNO "
                          + " AND A.DRUGSTOREID=:DRUGSTOREID "
                          + " AND A.AMOUNT>0"
                          + " GROUP BY B.DOSAGETYPE,A.LEECHDOMNO,A.BATCHSERIAL,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,"
                          + "A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE,A.VALIDITY,B.LEECHDOMUSE,B.RECIPROCITY,BARCODE,"
                          + "A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,B.CUSTOMNO,"
                          + "B.ALIASNO,B.STROKENO ,B.LEECHDOMCLASS,B.DOSAGETYPE,STORAGELOWERLIMIT,STORAGEUPERLIMIT ";

                    parameters.Add(":DRUGSTOREID", yfID);
                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                else
                {
                    hql = "SELECT B.DOSAGETYPE,A.LEECHDOMNO,A.BATCHSERIAL,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,"
                          + "A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE,SUM(A.AMOUNT) AS AMOUNT,A.VALIDITY,B.LEECHDOMUSE,B.RECIPROCITY,BARCODE,"
                          + "A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,B.CUSTOMNO,"
                          + "B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,T.STORAGELOWERLIMIT AS \"STORAGELOWERLIMIT\",T.STORAGEUPERLIMIT AS \"STORAGEUPERLIMIT\" FROM T_TWO_STORAGE A,T_Leechdom_Quota T ,"
                          + " ("
                          + "	select CURRENCYNAME, LEECHDOMCHEMNAME,"
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                          + "  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                          + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO, STOPFLAG"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND STOPFLAG <> 1 ORDER BY LEECHDOMNO "
                          + " ) as B"
                          + " WHERE A.LEECHDOMNO=B.LEECHDOMNO "
                          + " and T.LEECHDOMNO = A.LEECHDOMNO "
                          + " AND A.DRUGSTOREID=:DrugstoreID "
                          + " AND A.AMOUNT>0"
                          + " AND (A.LEECHDOMNO LIKE :LEECHDOMNO OR CODENO LIKE :CODENO "
                          + " OR ALIASNO LIKE :ALIASNO OR SPELLNO LIKE :SPELLNO OR CUSTOMNO LIKE :CUSTOMNO OR "
                          + " STROKENO LIKE :STROKENO OR BARCODE LIKE :BARCODE)"
                          + " GROUP BY B.DOSAGETYPE,A.LEECHDOMNO,A.BATCHSERIAL,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.DRUGSTOREID,"
                          + "A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE,A.VALIDITY,B.LEECHDOMUSE,B.RECIPROCITY,BARCODE,"
                          + "A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.CODENO,B.SPELLNO,B.CUSTOMNO,"
                          + "B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,STORAGELOWERLIMIT,STORAGEUPERLIMIT";

                    // The drug number is matched by prefix in the case given. The other codes and
                    // the barcode are matched by the upper-case prefix only.
                    strValue = strValue + "%";

                    // The search branch's store placeholder is :DrugstoreID, matching its query
                    // text.
                    parameters.Add(":DrugstoreID", yfID);

                    // For 'ab', the drug number pattern is 'ab%' and the six other patterns are
                    // 'AB%'; ToUpper leaves the appended % as it is.
                    parameters.Add(":LEECHDOMNO", strValue);
                    parameters.Add(":CODENO", strValue.ToUpper());
                    parameters.Add(":SPELLNO", strValue.ToUpper());
                    parameters.Add(":ALIASNO", strValue.ToUpper());
                    parameters.Add(":CUSTOMNO", strValue.ToUpper());
                    parameters.Add(":STROKENO", strValue.ToUpper());
                    parameters.Add(":BARCODE", strValue.ToUpper());

                    this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");
                }
                string s = entityData.Tables[0].Columns[0].ColumnName;

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// 提取盘点药品
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="ykID"></param>
        /// <param name="isMaterial">是否医材</param>
        /// <param name="isShow0Amount">是否显示0库存药品</param>
        /// <returns></returns>
        public DataSet FindTowStoreInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
        {
            string hql = "";
            string show0Amount = "";
            string isMaterialSql = "";
            // The query text is assembled before the try block, so only the execution further down
            // is wrapped.
            EntityData.His.Storeroom.TwoStorageData entityData = new EntityData.His.Storeroom.TwoStorageData();
            QueryParameterCollection parameters = new QueryParameterCollection();

            // The class filter sits inside the derived catalogue table B, so it removes catalogue
            // entries before the join. With isMaterial false, entries whose LEECHDOMCLASS is NULL
            // are excluded as well, because <> never matches NULL.
            if (isMaterial)
            {
                // The class filter compares against this literal, so it must match the stored
                // LEECHDOMCLASS text exactly.
                isMaterialSql = " AND LEECHDOMCLASS = '医材'";
            }
            else
            {
                isMaterialSql = " AND LEECHDOMCLASS <> '医材'";
            }

            // With isShow0Amount false, only positive-stock batches are listed. With true, no
            // amount filter is applied, so negative batches appear as well.
            if (!isShow0Amount)
            {
                // The filter text begins with AND, so it can be appended after the store condition
                // in the listing query or after the OR list in the search query.
                show0Amount = " AND AMOUNT > 0";
            }

            // Only a null search value lists all batches; an empty string takes the search branch.
            if (strValue == null)
            {
                // These are per-batch rows with MONEY as retail price times amount, so 8 units at
                // 0.75 give 6.00. PACKRETAILPRICE is not rounded here. Rows are ordered by drug
                // name, then by amount.
                hql = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,"
                      + "B.RETAILPRICE,B.RETAILPRICE*B.CHANGERATIO as PACKRETAILPRICE,A.AMOUNT,A.VALIDITY,B.LEECHDOMALIAS,B.DOSAGETYPE,A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,"
                      + "B.CODENO,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.RECIPROCITY,B.BARCODE,B.RETAILPRICE*A.AMOUNT as MONEY"
                      + " FROM T_TWO_STORAGE A, "
                      + " ("
                      + "	select CURRENCYNAME, LEECHDOMCHEMNAME,"
                      + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                      + "  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                      + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                      + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                      + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                      + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                      + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                      + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                      + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                      + " FROM T_CODEX ,T_CODEX_DETAIL "
                      + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                      + isMaterialSql
                      + " ) as B"
                      + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                      + " A.DRUGSTOREID=:DRUGSTOREID "
                      + show0Amount
                      + " ORDER BY B.LEECHDOMNAME,A.AMOUNT";
            }
            else
            {
                // The columns are the same as in the listing query; the search conditions are
                // appended after the opening parenthesis at the end.
                hql = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.DRUGSTOREID,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,"
                      + "B.RETAILPRICE,B.RETAILPRICE*B.CHANGERATIO as PACKRETAILPRICE,A.AMOUNT,A.VALIDITY,B.LEECHDOMALIAS,B.DOSAGETYPE,A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,"
                      + "B.CODENO,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.STROKENO,B.LEECHDOMCLASS,B.RECIPROCITY,B.BARCODE,B.RETAILPRICE*A.AMOUNT as MONEY"
                      + " FROM T_TWO_STORAGE A,"
                      + " ("
                      + "	select CURRENCYNAME, LEECHDOMCHEMNAME,"
                      + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,"
                      + "  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,"
                      + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,"
                      + " LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,"
                      + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,"
                      + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,"
                      + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                      + " BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,"
                      + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO"
                      + " FROM T_CODEX ,T_CODEX_DETAIL "
                      + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                      + isMaterialSql
                      + " ) as B"
                      + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND "
                      + " A.DRUGSTOREID=:DrugstoreID AND ( ";

                hql += "A.LEECHDOMNO = :UPPERNO";
                hql += " OR A.LEECHDOMNO = :LOWERNO";
                hql += " OR B.CODENO LIKE :UPPER";
                hql += " OR B.CODENO LIKE :LOWER";

                hql += " OR B.SPELLNO LIKE :UPPER";
                hql += " OR B.SPELLNO LIKE :LOWER";

                hql += " OR B.CUSTOMNO LIKE :UPPER";
                hql += " OR B.CUSTOMNO LIKE :LOWER";

                hql += " OR B.STROKENO LIKE :UPPER";
                hql += " OR B.STROKENO LIKE :LOWER";

                hql += " OR B.ALIASNO LIKE :UPPER";
                hql += " OR B.ALIASNO LIKE :LOWER";

                hql += " OR B.BARCODE LIKE :UPPER";
                hql += " OR B.BARCODE LIKE :LOWER)";
                // The amount filter goes after the closing parenthesis of the OR list, so it
                // applies to every matched code rather than binding only to the last LIKE.
                hql += show0Amount;
                hql += " ORDER BY B.LEECHDOMNAME,A.AMOUNT";

                // A search for 'ab' tests the drug number for exact equality with 'AB' or 'ab',
                // and every other code and the barcode against 'AB%' or 'ab%'.
                parameters.Add(":UPPERNO", strValue.ToUpper());
                parameters.Add(":LOWERNO", strValue.ToLower());
                parameters.Add(":UPPER", strValue.ToUpper() + "%");
                parameters.Add(":LOWER", strValue.ToLower() + "%");
            }

            try
            {
                // This store parameter is added after the branch so that both query texts receive
                // it.
                parameters.Add(":DrugstoreID", ykID);
                // Rows are loaded into the result object in place, and that same object is
                // returned.
                this.data.ExecuteDataset(hql, parameters, entityData, "T_TWO_STORAGE");

                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        #endregion
    }
}
