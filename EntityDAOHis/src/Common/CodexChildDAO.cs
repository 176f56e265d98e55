/*
 * Reads and writes the item detail table T_CODEX_DETAIL through the IDataAccess held in the data
 * field, which every data method uses and none reassigns. Writes come in two styles. insertEntity,
 * updateEntity and deleteEntity(DataSet) build a SqlStruct whose ParamFields map SQL parameters to
 * DataRow columns, then hand each row to ExecuteNonQuery. Most other writes build a
 * QueryParameterCollection from their arguments and treat zero affected rows as failure. Reads
 * join T_CODEX, T_MEDICARE_CLASS or stock tables, bind the caller's key or search text, and return
 * a DataSet under a table name the caller must know; a few return a single scalar instead. Many
 * list queries rename columns, so LEECHDOMNO in their results holds the detail code and
 * LEECHDOMNAME holds the trade name.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// DAO for T_CODEX_DETAIL rows, joined with T_CODEX, T_MEDICARE_CLASS and the stock tables.
    /// Every public method except UpdatebyKey and FindMaterailCodexAllInfo rethrows failures as
    /// LogonException, keeping the original as the inner exception.
    /// </summary>
    public class CodexChildDAO : IEntityDAO
    {
        #region Construction
        /// <summary>
        /// The only state in the class. Only the constructors write it, so one instance can serve
        /// any number of calls, and every query method goes through it.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// This constructor leaves data null. Any query on an instance built this way fails with
        /// NullReferenceException, so the IDataAccess overload is the usable one.
        /// </summary>
        public CodexChildDAO()
        { 
        }
        /// <summary>
        /// The argument is stored as given, with no null check. A null passed here only shows up
        /// when the first query runs.
        /// </summary>
        public CodexChildDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region T_CODEX_DETAIL
        /// <summary>
        /// Inserts every row of the first table, reached by index rather than by name, unlike
        /// updateEntity and deleteEntity(DataSet), which look up "T_CODEX_DETAIL". The method opens
        /// no transaction of its own, so rows already executed before a failing row are not undone
        /// here.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                //创建写数据库的必须数据
                SqlStruct sqlStruct = new SqlStruct();

                // Compared with the Added branch of updateEntity, this column list writes
                // ISACCOUNT and ISSETVIRTUAL but not EDITOPERATOR or EDITDATE. Rows saved through
                // one path and then the other can therefore leave different columns unset.
                sqlStruct.SqlString = " INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO,SPECS,PACK,UNIT"
                                   + " ,DOSAGEUNIT,CHANGERATIO  "
                                   + " ,PRODUCTAREA,RATIFYNO,REGISTERBRAND,OUTPATIENTUNIT,INHOSPITALUNIT,WORTH,SOURCE,BARCODE  "
                                   + " ,GMP,BUYPRICE,BID,RATIO,WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO,RETAILPRICE,BATCHCALCULATE  "
                                   + " ,TRADENAME,SPELLNO,ALIASNO,CUSTOMNO,MEDICARETYPE,SPEC,EXECTYPE,TOPBUYPRICE,TOPWHOLESALEPRICE  "
                                   + " ,TOPRETAILPRICE,REMARK,PACKRETAILPRICE,NMEDICARETYPE,STOPFLAG,CREATEOPERATOR,CREATEDATE,APPENDPRICE,ISACCOUNT,ANTIBACTERIALLEVEL,BASICDRUGSTYPE,SPLITTYPE,ISSETVIRTUAL,DRUGSDDD,UNITG) "
                                   + " VALUES "
                                   + "(@LEECHDOMDETAILNO,@LEECHDOMNO,@SPECS,@PACK,@UNIT"
                                   + ",@DOSAGEUNIT,@CHANGERATIO"
                                   + ",@PRODUCTAREA,@RATIFYNO,@REGISTERBRAND"
                                   + ",@OUTPATIENTUNIT,@INHOSPITALUNIT,@WORTH,@SOURCE,@BARCODE"
                                   + ",@GMP,@BUYPRICE,@BID,@RATIO"
                                   + ",@WHOLESALEPRICE,@USAGEDOSAGE,@ENHANCERATIO,@RETAILPRICE,@BATCHCALCULATE"
                                   + ",@TRADENAME"
                                   + ",@SPELLNO,@ALIASNO,@CUSTOMNO,@MEDICARETYPE,@SPEC,@EXECTYPE,@TOPBUYPRICE,@TOPWHOLESALEPRICE"
                                   + ",@TOPRETAILPRICE,@REMARK,@PACKRETAILPRICE,@NMEDICARETYPE "
                                   + ",@STOPFLAG,@CREATEOPERATOR,@CREATEDATE,@APPENDPRICE,@ISACCOUNT,@ANTIBACTERIALLEVEL,@BASICDRUGSTYPE,@SPLITTYPE,@ISSETVIRTUAL,@DRUGSDDD,@UNITG) ";

                // The array size must equal the number of entries that follow (48). Each
                // ParamField pairs a SQL parameter with the DataRow column it is read from, so
                // every column named here must exist in the table.
                sqlStruct.ParamFields = new ParamField[48];
                // The key column is part of the insert list, so the caller must put the detail
                // code into each row. The statement does not let the database generate it.
                sqlStruct.ParamFields[0] = new ParamField("@LEECHDOMDETAILNO", "LEECHDOMDETAILNO");
                // This value links the detail row to its T_CODEX master. Most reads here
                // inner-join on it, so a detail row whose LEECHDOMNO has no master row is missing
                // from their results.
                sqlStruct.ParamFields[1] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                sqlStruct.ParamFields[2] = new ParamField("@SPECS", "SPECS");
                sqlStruct.ParamFields[3] = new ParamField("@PACK", "PACK");
                sqlStruct.ParamFields[4] = new ParamField("@UNIT", "UNIT");
                sqlStruct.ParamFields[5] = new ParamField("@DOSAGEUNIT", "DOSAGEUNIT");
                sqlStruct.ParamFields[6] = new ParamField("@CHANGERATIO", "CHANGERATIO");
                sqlStruct.ParamFields[7] = new ParamField("@PRODUCTAREA", "PRODUCTAREA");
                sqlStruct.ParamFields[8] = new ParamField("@RATIFYNO", "RATIFYNO");
                sqlStruct.ParamFields[9] = new ParamField("@REGISTERBRAND", "REGISTERBRAND");
                sqlStruct.ParamFields[10] = new ParamField("@OUTPATIENTUNIT", "OUTPATIENTUNIT");
                sqlStruct.ParamFields[11] = new ParamField("@INHOSPITALUNIT", "INHOSPITALUNIT");
                sqlStruct.ParamFields[12] = new ParamField("@WORTH", "WORTH");
                sqlStruct.ParamFields[13] = new ParamField("@SOURCE", "SOURCE");
                sqlStruct.ParamFields[14] = new ParamField("@BARCODE", "BARCODE");
                sqlStruct.ParamFields[15] = new ParamField("@GMP", "GMP");
                sqlStruct.ParamFields[16] = new ParamField("@BUYPRICE", "BUYPRICE");
                sqlStruct.ParamFields[17] = new ParamField("@BID", "BID");
                sqlStruct.ParamFields[18] = new ParamField("@RATIO", "RATIO");
                sqlStruct.ParamFields[19] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                sqlStruct.ParamFields[20] = new ParamField("@USAGEDOSAGE", "USAGEDOSAGE");
                sqlStruct.ParamFields[21] = new ParamField("@ENHANCERATIO", "ENHANCERATIO");
                sqlStruct.ParamFields[22] = new ParamField("@RETAILPRICE", "RETAILPRICE");
                sqlStruct.ParamFields[23] = new ParamField("@BATCHCALCULATE", "BATCHCALCULATE");
                sqlStruct.ParamFields[24] = new ParamField("@TRADENAME", "TRADENAME");
                sqlStruct.ParamFields[25] = new ParamField("@SPELLNO", "SPELLNO");
                sqlStruct.ParamFields[26] = new ParamField("@ALIASNO", "ALIASNO");
                sqlStruct.ParamFields[27] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                // Most list reads join this value to T_MEDICARE_CLASS.MEDICAREID. The value
                // written here decides whether the item shows up in those lists at all.
                sqlStruct.ParamFields[28] = new ParamField("@MEDICARETYPE", "MEDICARETYPE");
                sqlStruct.ParamFields[29] = new ParamField("@SPEC", "SPEC");
                sqlStruct.ParamFields[30] = new ParamField("@EXECTYPE", "EXECTYPE");
                sqlStruct.ParamFields[31] = new ParamField("@TOPBUYPRICE", "TOPBUYPRICE");
                sqlStruct.ParamFields[32] = new ParamField("@TOPWHOLESALEPRICE", "TOPWHOLESALEPRICE");
                sqlStruct.ParamFields[33] = new ParamField("@TOPRETAILPRICE", "TOPRETAILPRICE");
                sqlStruct.ParamFields[34] = new ParamField("@REMARK", "REMARK");
                sqlStruct.ParamFields[35] = new ParamField("@PACKRETAILPRICE", "PACKRETAILPRICE");
                // FindAllCodexNbMedicareType is the only method here that joins this column,
                // through its second copy of T_MEDICARE_CLASS.
                sqlStruct.ParamFields[36] = new ParamField("@NMEDICARETYPE", "NMEDICARETYPE");
                // Reads filter this column in two ways, "= 0" and "<> 1". Take a stored 2: the
                // item appears in FindAllCodex(string) but not in FindAllYCCodex(). A NULL fails
                // both tests in SQL, so it appears in neither.
                sqlStruct.ParamFields[37] = new ParamField("@STOPFLAG", "STOPFLAG");
                sqlStruct.ParamFields[38] = new ParamField("@CREATEOPERATOR", "CREATEOPERATOR");
                sqlStruct.ParamFields[39] = new ParamField("@CREATEDATE", "CREATEDATE");
                sqlStruct.ParamFields[40] = new ParamField("@APPENDPRICE", "APPENDPRICE");
                // FindAllMaterialInfo lists a material when this column is '是' or NULL. Any other
                // text keeps it out of that list.
                sqlStruct.ParamFields[41] = new ParamField("@ISACCOUNT", "ISACCOUNT");
                sqlStruct.ParamFields[42] = new ParamField("@ANTIBACTERIALLEVEL", "ANTIBACTERIALLEVEL");
                sqlStruct.ParamFields[43] = new ParamField("@BASICDRUGSTYPE", "BASICDRUGSTYPE");
                sqlStruct.ParamFields[44] = new ParamField("@SPLITTYPE", "SPLITTYPE");
                sqlStruct.ParamFields[45] = new ParamField("@ISSETVIRTUAL", "ISSETVIRTUAL");
                sqlStruct.ParamFields[46] = new ParamField("@DRUGSDDD", "DRUGSDDD");
                // The last of the 48 entries. An entry added here means enlarging the array and
                // extending both the column list and the VALUES list.
                sqlStruct.ParamFields[47] = new ParamField("@UNITG", "UNITG");

                // Every row in the first table is inserted whatever its RowState. Passing rows
                // that already exist will hit the key on LEECHDOMDETAILNO.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    //保存数据行
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有药典信息。
        /// </summary>
        /// <returns>类型集</returns>
        public DataSet FindSyyAllCodex()
        {
            try
            {
                // Lists every class of item, not only '医材', ordered by the master code. Each row
                // carries the insurance class name in MEDICARECLASS.
                string sqlString = "";
                // The result is a CodexChildData rather than a plain DataSet, like the other reads
                // here that return T_CODEX_DETAIL-shaped rows.
                CodexChildData ds = new CodexChildData();
                sqlString = " SELECT T_CODEX_DETAIL.*,T_CODEX.LeechdomClass,T_CODEX.LeechdomUse,T_CODEX.DosageType,CURRENCYNAME, LEECHDOMCHEMNAME,TOXICITY,LEECHDOMALIAS,EXPLAIN,GMP,MEDICARECLASS "
                          + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID ORDER BY LEECHDOMNO ";
                // An item whose MEDICARETYPE has no T_MEDICARE_CLASS row is dropped by this inner
                // join. The same holds for every query here that joins that table.
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据药品条码，查询医材字典信息
        /// </summary>
        /// <param name="barcode">医材条码</param>
        /// <returns>药品医材字典</returns>
        public DataSet FindCodexByBarcode(string barcode)
        {
            try
            {
                // The barcode is compared exactly. No case variants or wildcards are bound, unlike
                // the condition searches further down.
                CodexChildData ds = new CodexChildData();
                // More than one detail row can share a barcode, and all of them are returned.
                string sql = "select * from t_codex_detail where barcode=@barcode ";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                // The value is bound as a parameter, so the caller's text is never spliced into
                // the SQL.
                paras.Add("@barcode", barcode);
                data.ExecuteDataset(sql, paras, ds, "T_CODEX_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询所有医材。
        /// </summary>
        /// <returns>类型集</returns>
        public DataSet FindAllMaterialCodex()
        {
            try
            {
                // Returns the same shape as FindSyyAllCodex, restricted to the class '医材' and with
                // MANAGETYPE and RECIPROCITY added. Stopped items are included, because STOPFLAG
                // is not filtered.
                string sqlString = "";
                CodexChildData ds = new CodexChildData();
                sqlString = " SELECT T_CODEX_DETAIL.*,T_CODEX.LeechdomClass,T_CODEX.LeechdomUse,T_CODEX.DosageType,CURRENCYNAME,T_CODEX.MANAGETYPE, LEECHDOMCHEMNAME,TOXICITY,LEECHDOMALIAS,EXPLAIN,GMP,MEDICARECLASS,T_CODEX.RECIPROCITY "
                          + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID and T_CODEX.LeechdomClass = '医材' ORDER BY LEECHDOMNO ";
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Saves only the pending changes of the table named "T_CODEX_DETAIL". It chooses INSERT,
        /// DELETE or UPDATE from each row's RowState. A missing table of that name fails when the
        /// indexer returns null and .Rows is read.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // DataSet.GetChanges returns null when nothing changed. changeDS.Tables then
                // throws, and the error comes back wrapped as LogonException, so callers should
                // only call this when there are pending changes.
                DataSet changeDS = entityData.GetChanges();
                // Rows are handled one at a time in table order, and a failure stops the rest. The
                // single sqlStruct is reused, so each case must set both SqlString and ParamFields
                // before it executes. Unchanged rows fall through the switch and are skipped.
                foreach (DataRow row in changeDS.Tables["T_CODEX_DETAIL"].Rows)
                {
                    switch (row.RowState)
                    {
                        // An Added row supplies its own CREATE and EDIT operator and date values.
                        // The DAO fills in no timestamps and no operator.
                        case DataRowState.Added:
                            //拼新增的SQL字符串
                            sqlStruct.SqlString = " INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO,SPECS,PACK,UNIT,"
                                                + " DOSAGEUNIT,CHANGERATIO ,PRODUCTAREA,RATIFYNO,REGISTERBRAND,OUTPATIENTUNIT,INHOSPITALUNIT,WORTH,SOURCE,BARCODE  "
                                                + " ,GMP,BUYPRICE,BID,RATIO,WHOLESALEPRICE,USAGEDOSAGE,ENHANCERATIO,RETAILPRICE,BATCHCALCULATE  "
                                                + " ,TRADENAME,SPELLNO,ALIASNO,CUSTOMNO,MEDICARETYPE,SPEC,EXECTYPE,TOPBUYPRICE,TOPWHOLESALEPRICE  "
                                                + " ,TOPRETAILPRICE,REMARK,PACKRETAILPRICE,NMEDICARETYPE,STOPFLAG,CREATEOPERATOR,CREATEDATE,EDITOPERATOR, EDITDATE,APPENDPRICE,ANTIBACTERIALLEVEL,BASICDRUGSTYPE,SPLITTYPE,DRUGSDDD,UNITG) "
                                                + " VALUES (@LEECHDOMDETAILNO,@LEECHDOMNO  "
                                                + " ,@SPECS,@PACK,@UNIT,@DOSAGEUNIT,@CHANGERATIO,@PRODUCTAREA,@RATIFYNO,@REGISTERBRAND  "
                                                + " ,@OUTPATIENTUNIT,@INHOSPITALUNIT,@WORTH,@SOURCE,@BARCODE,@GMP,@BUYPRICE,@BID,@RATIO  "
                                                + " ,@WHOLESALEPRICE,@USAGEDOSAGE,@ENHANCERATIO,@RETAILPRICE,@BATCHCALCULATE,@TRADENAME  "
                                                + " ,@SPELLNO,@ALIASNO,@CUSTOMNO,@MEDICARETYPE,@SPEC,@EXECTYPE,@TOPBUYPRICE,@TOPWHOLESALEPRICE  "
                                                + " ,@TOPRETAILPRICE,@REMARK,@PACKRETAILPRICE,@NMEDICARETYPE "
                                                + " ,@STOPFLAG,@CREATEOPERATOR,@CREATEDATE,@EDITOPERATOR,@EDITDATE,@APPENDPRICE,@ANTIBACTERIALLEVEL,@BASICDRUGSTYPE,@SPLITTYPE,@DRUGSDDD,@UNITG)";

                            // Indices 40 and 41 carry the EDIT fields. This branch has 48 entries
                            // like insertEntity, but they cover a different column set.
                            sqlStruct.ParamFields = new ParamField[48];
                            sqlStruct.ParamFields[0] = new ParamField("@LEECHDOMDETAILNO", "LEECHDOMDETAILNO");
                            sqlStruct.ParamFields[1] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                            sqlStruct.ParamFields[2] = new ParamField("@SPECS", "SPECS");
                            sqlStruct.ParamFields[3] = new ParamField("@PACK", "PACK");
                            sqlStruct.ParamFields[4] = new ParamField("@UNIT", "UNIT");
                            sqlStruct.ParamFields[5] = new ParamField("@DOSAGEUNIT", "DOSAGEUNIT");
                            sqlStruct.ParamFields[6] = new ParamField("@CHANGERATIO", "CHANGERATIO");
                            sqlStruct.ParamFields[7] = new ParamField("@PRODUCTAREA", "PRODUCTAREA");
                            sqlStruct.ParamFields[8] = new ParamField("@RATIFYNO", "RATIFYNO");
                            sqlStruct.ParamFields[9] = new ParamField("@REGISTERBRAND", "REGISTERBRAND");
                            sqlStruct.ParamFields[10] = new ParamField("@OUTPATIENTUNIT", "OUTPATIENTUNIT");
                            sqlStruct.ParamFields[11] = new ParamField("@INHOSPITALUNIT", "INHOSPITALUNIT");
                            sqlStruct.ParamFields[12] = new ParamField("@WORTH", "WORTH");
                            sqlStruct.ParamFields[13] = new ParamField("@SOURCE", "SOURCE");
                            sqlStruct.ParamFields[14] = new ParamField("@BARCODE", "BARCODE");
                            sqlStruct.ParamFields[15] = new ParamField("@GMP", "GMP");
                            sqlStruct.ParamFields[16] = new ParamField("@BUYPRICE", "BUYPRICE");
                            sqlStruct.ParamFields[17] = new ParamField("@BID", "BID");
                            sqlStruct.ParamFields[18] = new ParamField("@RATIO", "RATIO");
                            sqlStruct.ParamFields[19] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                            sqlStruct.ParamFields[20] = new ParamField("@USAGEDOSAGE", "USAGEDOSAGE");
                            sqlStruct.ParamFields[21] = new ParamField("@ENHANCERATIO", "ENHANCERATIO");
                            sqlStruct.ParamFields[22] = new ParamField("@RETAILPRICE", "RETAILPRICE");
                            sqlStruct.ParamFields[23] = new ParamField("@BATCHCALCULATE", "BATCHCALCULATE");
                            sqlStruct.ParamFields[24] = new ParamField("@TRADENAME", "TRADENAME");
                            sqlStruct.ParamFields[25] = new ParamField("@SPELLNO", "SPELLNO");
                            sqlStruct.ParamFields[26] = new ParamField("@ALIASNO", "ALIASNO");
                            sqlStruct.ParamFields[27] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                            sqlStruct.ParamFields[28] = new ParamField("@MEDICARETYPE", "MEDICARETYPE");
                            sqlStruct.ParamFields[29] = new ParamField("@SPEC", "SPEC");
                            sqlStruct.ParamFields[30] = new ParamField("@EXECTYPE", "EXECTYPE");
                            sqlStruct.ParamFields[31] = new ParamField("@TOPBUYPRICE", "TOPBUYPRICE");
                            sqlStruct.ParamFields[32] = new ParamField("@TOPWHOLESALEPRICE", "TOPWHOLESALEPRICE");
                            sqlStruct.ParamFields[33] = new ParamField("@TOPRETAILPRICE", "TOPRETAILPRICE");
                            sqlStruct.ParamFields[34] = new ParamField("@REMARK", "REMARK");
                            sqlStruct.ParamFields[35] = new ParamField("@PACKRETAILPRICE", "PACKRETAILPRICE");
                            sqlStruct.ParamFields[36] = new ParamField("@NMEDICARETYPE", "NMEDICARETYPE");
                            sqlStruct.ParamFields[37] = new ParamField("@STOPFLAG", "STOPFLAG");
                            sqlStruct.ParamFields[38] = new ParamField("@CREATEOPERATOR", "CREATEOPERATOR");
                            sqlStruct.ParamFields[39] = new ParamField("@CREATEDATE", "CREATEDATE");
                            sqlStruct.ParamFields[40] = new ParamField("@EDITOPERATOR", "EDITOPERATOR");
                            sqlStruct.ParamFields[41] = new ParamField("@EDITDATE", "EDITDATE");
                            sqlStruct.ParamFields[42] = new ParamField("@APPENDPRICE", "APPENDPRICE");
                            sqlStruct.ParamFields[43] = new ParamField("@ANTIBACTERIALLEVEL", "ANTIBACTERIALLEVEL");
                            sqlStruct.ParamFields[44] = new ParamField("@BASICDRUGSTYPE", "BASICDRUGSTYPE");
                            sqlStruct.ParamFields[45] = new ParamField("@SPLITTYPE", "SPLITTYPE");
                            sqlStruct.ParamFields[46] = new ParamField("@DRUGSDDD", "DRUGSDDD");
                            sqlStruct.ParamFields[47] = new ParamField("@UNITG", "UNITG");

                            // The current values of the Added row are bound.
                            data.ExecuteNonQuery(row, sqlStruct);
                            break;
                        // The restored row carries the original key, so the DELETE removes the
                        // record as it was loaded, whatever the caller edited before deleting.
                        case DataRowState.Deleted:
                            //拼删除的SQL字符串
                            sqlStruct.SqlString = "DELETE FROM T_CODEX_DETAIL WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO";
                            sqlStruct.ParamFields = new ParamField[1];
                            sqlStruct.ParamFields[0] = new ParamField("@LEECHDOMDETAILNO", "LEECHDOMDETAILNO");


                            // A row in the Deleted state has no current version, so its key cannot
                            // be read. RejectChanges restores the original values so
                            // @LEECHDOMDETAILNO can be bound. This acts on the copy returned by
                            // GetChanges, not on the caller's entityData.
                            row.RejectChanges();
                            // The affected count is not checked, so deleting a key that is already
                            // gone raises no error here.
                            data.ExecuteNonQuery(row, sqlStruct);
                            break;
                        // The SET list includes CREATEOPERATOR and CREATEDATE. A modified row
                        // overwrites them with whatever values it holds, so the caller has to keep
                        // the loaded values in place.
                        case DataRowState.Modified:
                            //拼修改的SQL字符串
                            sqlStruct.SqlString = " UPDATE T_CODEX_DETAIL SET LEECHDOMNO=@LEECHDOMNO,SPECS=@SPECS,PACK=@PACK,UNIT=@UNIT,"
                                                + " DOSAGEUNIT=@DOSAGEUNIT,CHANGERATIO=@CHANGERATIO,PRODUCTAREA=@PRODUCTAREA,RATIFYNO  "
                                                + " =@RATIFYNO,REGISTERBRAND=@REGISTERBRAND,OUTPATIENTUNIT=@OUTPATIENTUNIT,INHOSPITALUNIT  "
                                                + " =@INHOSPITALUNIT,WORTH=@WORTH,SOURCE=@SOURCE,BARCODE=@BARCODE,GMP=@GMP,BUYPRICE=@BUYPRICE  "
                                                + " ,BID=@BID,RATIO=@RATIO,WHOLESALEPRICE=@WHOLESALEPRICE,USAGEDOSAGE=@USAGEDOSAGE,ENHANCERATIO  "
                                                + " =@ENHANCERATIO,RETAILPRICE=@RETAILPRICE,BATCHCALCULATE=@BATCHCALCULATE,TRADENAME=  "
                                                + " @TRADENAME,SPELLNO=@SPELLNO,ALIASNO=@ALIASNO,CUSTOMNO=@CUSTOMNO,MEDICARETYPE=@MEDICARETYPE  "
                                                + " ,SPEC=@SPEC,EXECTYPE=@EXECTYPE,TOPBUYPRICE=@TOPBUYPRICE,TOPWHOLESALEPRICE=@TOPWHOLESALEPRICE  "
                                                + " ,TOPRETAILPRICE=@TOPRETAILPRICE,REMARK=@REMARK,NMEDICARETYPE=@NMEDICARETYPE "
                                                + " ,STOPFLAG=@STOPFLAG,CREATEOPERATOR=@CREATEOPERATOR,CREATEDATE=@CREATEDATE,EDITOPERATOR=@EDITOPERATOR,EDITDATE=@EDITDATE,APPENDPRICE = @APPENDPRICE,ANTIBACTERIALLEVEL=@ANTIBACTERIALLEVEL,BASICDRUGSTYPE=@BASICDRUGSTYPE,SPLITTYPE=@SPLITTYPE,  "
                                                + " PACKRETAILPRICE =@PACKRETAILPRICE,DRUGSDDD=@DRUGSDDD,UNITG=@UNITG "
                                                + " WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO ";

                            // The array holds 48 entries. The key @LEECHDOMDETAILNO sits at index
                            // 43 because it appears only in the WHERE clause. This SET list leaves
                            // ISACCOUNT and ISSETVIRTUAL unchanged.
                            sqlStruct.ParamFields = new ParamField[48];
                            // Index 0 starts with LEECHDOMNO, not the key, because the key appears
                            // only in the WHERE clause.
                            sqlStruct.ParamFields[0] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                            sqlStruct.ParamFields[1] = new ParamField("@SPECS", "SPECS");
                            sqlStruct.ParamFields[2] = new ParamField("@PACK", "PACK");
                            sqlStruct.ParamFields[3] = new ParamField("@UNIT", "UNIT");
                            sqlStruct.ParamFields[4] = new ParamField("@DOSAGEUNIT", "DOSAGEUNIT");
                            sqlStruct.ParamFields[5] = new ParamField("@CHANGERATIO", "CHANGERATIO");
                            sqlStruct.ParamFields[6] = new ParamField("@PRODUCTAREA", "PRODUCTAREA");
                            sqlStruct.ParamFields[7] = new ParamField("@RATIFYNO", "RATIFYNO");
                            sqlStruct.ParamFields[8] = new ParamField("@REGISTERBRAND", "REGISTERBRAND");
                            sqlStruct.ParamFields[9] = new ParamField("@OUTPATIENTUNIT", "OUTPATIENTUNIT");
                            sqlStruct.ParamFields[10] = new ParamField("@INHOSPITALUNIT", "INHOSPITALUNIT");
                            sqlStruct.ParamFields[11] = new ParamField("@WORTH", "WORTH");
                            sqlStruct.ParamFields[12] = new ParamField("@SOURCE", "SOURCE");
                            sqlStruct.ParamFields[13] = new ParamField("@BARCODE", "BARCODE");
                            sqlStruct.ParamFields[14] = new ParamField("@GMP", "GMP");
                            sqlStruct.ParamFields[15] = new ParamField("@BUYPRICE", "BUYPRICE");
                            sqlStruct.ParamFields[16] = new ParamField("@BID", "BID");
                            sqlStruct.ParamFields[17] = new ParamField("@RATIO", "RATIO");
                            sqlStruct.ParamFields[18] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                            sqlStruct.ParamFields[19] = new ParamField("@USAGEDOSAGE", "USAGEDOSAGE");
                            sqlStruct.ParamFields[20] = new ParamField("@ENHANCERATIO", "ENHANCERATIO");
                            sqlStruct.ParamFields[21] = new ParamField("@RETAILPRICE", "RETAILPRICE");
                            sqlStruct.ParamFields[22] = new ParamField("@BATCHCALCULATE", "BATCHCALCULATE");
                            sqlStruct.ParamFields[23] = new ParamField("@TRADENAME", "TRADENAME");
                            sqlStruct.ParamFields[24] = new ParamField("@SPELLNO", "SPELLNO");
                            sqlStruct.ParamFields[25] = new ParamField("@ALIASNO", "ALIASNO");
                            sqlStruct.ParamFields[26] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                            sqlStruct.ParamFields[27] = new ParamField("@MEDICARETYPE", "MEDICARETYPE");
                            sqlStruct.ParamFields[28] = new ParamField("@SPEC", "SPEC");
                            sqlStruct.ParamFields[29] = new ParamField("@EXECTYPE", "EXECTYPE");
                            sqlStruct.ParamFields[30] = new ParamField("@TOPBUYPRICE", "TOPBUYPRICE");
                            sqlStruct.ParamFields[31] = new ParamField("@TOPWHOLESALEPRICE", "TOPWHOLESALEPRICE");
                            sqlStruct.ParamFields[32] = new ParamField("@TOPRETAILPRICE", "TOPRETAILPRICE");
                            sqlStruct.ParamFields[33] = new ParamField("@REMARK", "REMARK");
                            sqlStruct.ParamFields[34] = new ParamField("@NMEDICARETYPE", "NMEDICARETYPE");
                            sqlStruct.ParamFields[35] = new ParamField("@STOPFLAG", "STOPFLAG");
                            sqlStruct.ParamFields[36] = new ParamField("@CREATEOPERATOR", "CREATEOPERATOR");
                            sqlStruct.ParamFields[37] = new ParamField("@CREATEDATE", "CREATEDATE");
                            sqlStruct.ParamFields[38] = new ParamField("@EDITOPERATOR", "EDITOPERATOR");
                            sqlStruct.ParamFields[39] = new ParamField("@EDITDATE", "EDITDATE");
                            sqlStruct.ParamFields[40] = new ParamField("@APPENDPRICE", "APPENDPRICE");
                            sqlStruct.ParamFields[41] = new ParamField("@ANTIBACTERIALLEVEL", "ANTIBACTERIALLEVEL");
                            sqlStruct.ParamFields[42] = new ParamField("@BASICDRUGSTYPE", "BASICDRUGSTYPE");
                            sqlStruct.ParamFields[43] = new ParamField("@LEECHDOMDETAILNO", "LEECHDOMDETAILNO");
                            sqlStruct.ParamFields[44] = new ParamField("@SPLITTYPE", "SPLITTYPE");
                            sqlStruct.ParamFields[45] = new ParamField("@PACKRETAILPRICE", "PACKRETAILPRICE");
                            sqlStruct.ParamFields[46] = new ParamField("@DRUGSDDD", "DRUGSDDD");
                            sqlStruct.ParamFields[47] = new ParamField("@UNITG", "UNITG");

                            // The return value is not inspected. A Modified row that matches no
                            // record raises no error here, unlike UpdateMaterialEntity.
                            data.ExecuteNonQuery(row, sqlStruct);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from any row, including a null changeDS, are wrapped the same way. The
                // inner exception keeps the original type.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Updates existing rows from the first table of entityData, one UPDATE per row. This path
        /// writes ISACCOUNT and ISSETVIRTUAL, but not SPEC, EXECTYPE, the operator/date columns or
        /// the grading and dosage fields that updateEntity covers. ANTIBACTERIALLEVEL is the
        /// exception and is written.
        /// </summary>
        public void UpdateMaterialEntity(DataSet entityData)
        {
            try
            {
                // Holds the affected-row count of the latest UPDATE. It is checked after each row.
                int result;
                // One collection serves every row. It is built once outside the loop and cleared
                // inside it.
                QueryParameterCollection paras = new QueryParameterCollection();
                // The \r\n breaks in the text count only as whitespace to SQL. Each SET item is on
                // the same line as its parameter.
                string strSql = "UPDATE T_CODEX_DETAIL SET ANTIBACTERIALLEVEL=@ANTIBACTERIALLEVEL,LEECHDOMNO=@LEECHDOMNO,SPECS=@SPECS,PACK=@PACK,UNIT=@UNIT,\r\nDOSAGEUNIT=@DOSAGEUNIT,CHANGERATIO=@CHANGERATIO,PRODUCTAREA=@PRODUCTAREA,RATIFYNO=@RATIFYNO,REGISTERBRAND=@REGISTERBRAND,OUTPATIENTUNIT=@OUTPATIENTUNIT,\r\nINHOSPITALUNIT=@INHOSPITALUNIT,WORTH=@WORTH,SOURCE=@SOURCE,BARCODE=@BARCODE,GMP=@GMP,BUYPRICE=@BUYPRICE,BID=@BID,RATIO=@RATIO,WHOLESALEPRICE=@WHOLESALEPRICE,\r\nUSAGEDOSAGE=@USAGEDOSAGE,ENHANCERATIO=@ENHANCERATIO,RETAILPRICE=@RETAILPRICE,BATCHCALCULATE=@BATCHCALCULATE,TRADENAME=@TRADENAME,SPELLNO=@SPELLNO,\r\nALIASNO=@ALIASNO,CUSTOMNO=@CUSTOMNO,MEDICARETYPE=@MEDICARETYPE,TOPBUYPRICE = @TOPBUYPRICE,TOPWHOLESALEPRICE=@TOPWHOLESALEPRICE,TOPRETAILPRICE = @TOPRETAILPRICE,\r\nREMARK=@REMARK,NMEDICARETYPE = @NMEDICARETYPE,STOPFLAG = @STOPFLAG,APPENDPRICE = @APPENDPRICE,ISACCOUNT=@ISACCOUNT,SPLITTYPE=@SPLITTYPE,PACKRETAILPRICE =@PACKRETAILPRICE ,ISSETVIRTUAL =@ISSETVIRTUAL\r\nWHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO";

                // Every row of the first table is processed regardless of RowState. A row marked
                // Deleted throws when its values are read through the indexer, and that stops the
                // whole call.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // The same collection is reused for every row, so it is cleared before each
                    // row's values are added.
                    paras.Clear();
                    // Values are passed as the objects stored in the row, with no conversion. A
                    // column name that the table lacks makes the DataRow indexer throw
                    // ArgumentException.
                    paras.Add("@ANTIBACTERIALLEVEL", row["ANTIBACTERIALLEVEL"]);//抗生素分级
                    paras.Add("@LEECHDOMNO", row["LEECHDOMNO"]);
                    paras.Add("@SPECS", row["SPECS"]);
                    paras.Add("@PACK", row["PACK"]);
                    paras.Add("@UNIT", row["UNIT"]);
                    paras.Add("@DOSAGEUNIT", row["DOSAGEUNIT"]);
                    paras.Add("@CHANGERATIO", row["CHANGERATIO"]);
                    paras.Add("@PRODUCTAREA", row["PRODUCTAREA"]);
                    paras.Add("@RATIFYNO", row["RATIFYNO"]);
                    paras.Add("@REGISTERBRAND", row["REGISTERBRAND"]);
                    paras.Add("@OUTPATIENTUNIT", row["OUTPATIENTUNIT"]);
                    paras.Add("@INHOSPITALUNIT", row["INHOSPITALUNIT"]);
                    paras.Add("@WORTH", row["WORTH"]);
                    paras.Add("@SOURCE", row["SOURCE"]);
                    paras.Add("@BARCODE", row["BARCODE"]);
                    paras.Add("@GMP", row["GMP"]);
                    paras.Add("@BUYPRICE", row["BUYPRICE"]);
                    paras.Add("@BID", row["BID"]);
                    paras.Add("@RATIO", row["RATIO"]);
                    paras.Add("@WHOLESALEPRICE", row["WHOLESALEPRICE"]);
                    paras.Add("@USAGEDOSAGE", row["USAGEDOSAGE"]);
                    paras.Add("@ENHANCERATIO", row["ENHANCERATIO"]);
                    paras.Add("@RETAILPRICE", row["RETAILPRICE"]);
                    paras.Add("@BATCHCALCULATE", row["BATCHCALCULATE"]);
                    paras.Add("@TRADENAME", row["TRADENAME"]);
                    paras.Add("@SPELLNO", row["SPELLNO"]);
                    paras.Add("@ALIASNO", row["ALIASNO"]);
                    paras.Add("@CUSTOMNO", row["CUSTOMNO"]);
                    paras.Add("@MEDICARETYPE", row["MEDICARETYPE"]);
                    paras.Add("@TOPBUYPRICE", row["TOPBUYPRICE"]);
                    paras.Add("@TOPWHOLESALEPRICE", row["TOPWHOLESALEPRICE"]);
                    paras.Add("@TOPRETAILPRICE", row["TOPRETAILPRICE"]);
                    paras.Add("@REMARK", row["REMARK"]);
                    paras.Add("@NMEDICARETYPE", row["NMEDICARETYPE"]);
                    paras.Add("@STOPFLAG", row["STOPFLAG"]);
                    paras.Add("@APPENDPRICE", row["APPENDPRICE"]);
                    // ISACCOUNT is written here but not by updateEntity's UPDATE. This method is
                    // the DataSet path that changes it.
                    paras.Add("@ISACCOUNT", row["ISACCOUNT"]);
                    paras.Add("@LEECHDOMDETAILNO", row["LEECHDOMDETAILNO"]);
                    paras.Add("@SPLITTYPE", row["SPLITTYPE"]);
                    paras.Add("@PACKRETAILPRICE", row["PACKRETAILPRICE"]);
                    paras.Add("@ISSETVIRTUAL", row["ISSETVIRTUAL"]);

                    // A positive count means the row matched and was updated.
                    result = data.ExecuteNonQuery(strSql, paras);
                    // Zero affected rows means no row has that LEECHDOMDETAILNO. The throw stops
                    // the loop, and rows already updated are not rolled back here.
                    if (0 == result)
                    {
                        // The catch below wraps this plain Exception. Callers therefore see a
                        // LogonException whose message is this same text, with the plain Exception
                        // as its inner exception.
                        throw new Exception("数据更新失败！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes by LEECHDOMDETAILNO for every row of the T_CODEX_DETAIL table. The rows' states
        /// are ignored, so the key column must still be readable in each one.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Every row is sent as a DELETE. Nothing checks the affected count, so a key that no
            // longer exists raises no error, unlike deleteEntity(string).
            try
            {
                //创建写数据库的必须数据
                SqlStruct sqlStruct = new SqlStruct();

                //拼SQL字符串
                sqlStruct.SqlString = "DELETE T_CODEX_DETAIL WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO";
                // A single parameter is mapped, so the row needs only the LEECHDOMDETAILNO column.
                // Any other columns are ignored.
                sqlStruct.ParamFields = new ParamField[1];
                sqlStruct.ParamFields[0] = new ParamField("@LEECHDOMDETAILNO", "LEECHDOMDETAILNO");

                // The table is looked up by name. If no table is called "T_CODEX_DETAIL", the
                // indexer returns null, reading Rows throws NullReferenceException, and the error
                // is wrapped.
                foreach (DataRow row in entityData.Tables["T_CODEX_DETAIL"].Rows)
                {
                    //删除数据行
                    data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过药典表明细代码查询药典明细信息
        /// </summary>
        /// <param name="strKeyValue">药典明细代码</param>
        /// <returns>药典子表</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                //创建写数据库的必须数据
                SqlStruct sqlStruct = new SqlStruct();
                // The SQL text is assembled just below and bound through paras rather than through
                // the SqlStruct.
                string sqlString = "";
                QueryParameterCollection paras;
                //定义DataSet
                CodexChildData VNDs = new CodexChildData();

                //拼SQL字符串
                sqlString = "SELECT ANTIBACTERIALLEVEL,T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.RATIFYNO,T_CODEX_DETAIL.REGISTERBRAND,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.WORTH,T_CODEX_DETAIL.SOURCE,T_CODEX_DETAIL.BARCODE,T_CODEX_DETAIL.GMP,T_CODEX_DETAIL.BUYPRICE,T_CODEX_DETAIL.BID,T_CODEX_DETAIL.RATIO,T_CODEX_DETAIL.WHOLESALEPRICE,T_CODEX_DETAIL.USAGEDOSAGE,T_CODEX_DETAIL.ENHANCERATIO,T_CODEX_DETAIL.RETAILPRICE,T_CODEX_DETAIL.BATCHCALCULATE,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.MEDICARETYPE "
                             + " ,T_CODEX.LEECHDOMCLASS  LEECHDOMCLASS,SPEC,EXECTYPE,SPLITTYPE from T_CODEX_DETAIL,T_CODEX WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO and LEECHDOMDETAILNO=@LEECHDOMDETAILNO";
                // The key is passed as an object and bound without conversion, so the caller's
                // type reaches the parameter unchanged.
                paras = new QueryParameterCollection(1);
                // The join with T_CODEX adds LEECHDOMCLASS to the result. A detail row whose
                // master is missing returns no row at all.
                paras.Add("@LEECHDOMDETAILNO", strKeyValue);

                // The result is stored under "T_CODEX_DETAIL" in a CodexChildData, like the other
                // single-key reads.
                data.ExecuteDataset(sqlString, paras, VNDs, "T_CODEX_DETAIL");

                return VNDs;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过药典明细代码orderBy查询药典信息
        /// </summary>
        /// <param name="KeyValue">药典明细代码</param>
        /// <returns>药典子表</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                //创建写数据库的必须数据
                SqlStruct sqlStruct = new SqlStruct();
                // C# overload resolution picks this method when the argument's static type is
                // ArrayList, and the object overload otherwise.
                string sqlString = "";
                QueryParameterCollection paras;

                //定义DataSet
                CodexChildData ds = new CodexChildData();

                //拼SQL字符串
                sqlString = "SELECT ANTIBACTERIALLEVEL,T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.DOSAGEUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.RATIFYNO,T_CODEX_DETAIL.REGISTERBRAND,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.WORTH,T_CODEX_DETAIL.SOURCE,T_CODEX_DETAIL.BARCODE,T_CODEX_DETAIL.GMP,T_CODEX_DETAIL.BUYPRICE,T_CODEX_DETAIL.BID,T_CODEX_DETAIL.RATIO,T_CODEX_DETAIL.WHOLESALEPRICE,T_CODEX_DETAIL.USAGEDOSAGE,T_CODEX_DETAIL.ENHANCERATIO,T_CODEX_DETAIL.RETAILPRICE,T_CODEX_DETAIL.BATCHCALCULATE,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.MEDICARETYPE "
                             + " ,SPEC,EXECTYPE,SPLITTYPE from T_CODEX_DETAIL WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO";
                // Unlike the object overload, this query does not join T_CODEX. It returns no
                // LEECHDOMCLASS column and still finds a detail whose master row is missing.
                paras = new QueryParameterCollection(1);
                // Only the first element of the list is used as the key. An empty list throws
                // ArgumentOutOfRangeException, which comes back as LogonException.
                paras.Add("@LEECHDOMDETAILNO", KeyValue[0]);
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据药典明细代码删除药典明细
        /// (删除时需要注意外键关联)
        /// </summary>
        public void deleteEntity(string LEECHDOMDETAILNO)
        {
            try
            {
                // Deletes a single row by its detail code. The caller must first remove or clear
                // any rows that reference the code.
                string sqlString = "";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                //拼SQL字符串

                sqlString = "DELETE from T_CODEX_DETAIL WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO";
                paras.Add("@LEECHDOMDETAILNO", LEECHDOMDETAILNO);
                // The count is the number of rows deleted. With the key alone in the WHERE clause
                // it is 0 or 1.
                int result = data.ExecuteNonQuery(sqlString, paras);
                if (result == 0)
                {
                    // This LogonException is caught by the catch below and wrapped again. Callers
                    // get an outer LogonException with the same message and this one as its inner
                    // exception. UpdateMedicare, UpdateNMedicare and UpdateMedicareFixingPrice
                    // behave the same way.
                    throw new LogonException("药典明细没有删除成功！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #region 药剂
        /// <summary>
        /// 查询所有药剂。
        /// </summary>
        /// <returns>类型集</returns>
        public DataSet FindAll()
        {
            // Returns every detail column of every row, stopped ones included, with no ordering.
            // The DataSet is a plain DataSet, not CodexChildData.
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                sqlString = "SELECT * FROM T_CODEX_DETAIL ";
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有药剂。
        /// </summary>
        /// <returns>类型集</returns>
        public DataSet FindAllCodex()
        {
            try
            {
                string sqlString = "";
                // The query renames columns for the caller. LEECHDOMNO holds LEECHDOMDETAILNO,
                // LEECHDOMNAME holds TRADENAME, MEDICARETYPE holds the class name, and CODENO
                // holds T_CODEX.SPELLNO. PACKRETAILPRICE is worked out as RETAILPRICE*CHANGERATIO,
                // e.g. 2.50 × 10 = 25.00, instead of being read from the stored column.
                DataSet ds = new DataSet();
                sqlString = " select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                          + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARECLASS  MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                          + " RETAILPRICE*CHANGERATIO  PACKRETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX.MANAGETYPE, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.TOPBUYPRICE "
                          + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " and T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                          + " order by CURRENCYNAME";
                // The result table is named "T_CODEX_DETAIL", even though its column names differ
                // from the real table's.
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查新药剂信息(只对药房药库 转一级库才能用)
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllCodexByZC()
        {
            try
            {
                string sqlString = "";
                // The stock-line column l.LEECHDOMNO holds the detail code, which is why it is
                // matched against LEECHDOMDETAILNO. Each line is tied to its header through
                // INSTORAGENO.
                DataSet ds = new DataSet();
                // Rows come only from stock-in lines whose header has instoragemode '暂存入库'.
                // BARCODE is replaced by the line's PLCODE. An item with several such lines
                // appears once per line.
                sqlString = @"  select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, 
                                T_CODEX.STROKENO, LEECHDOMCLASS, 
                                LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , 
                                EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, 
                                 CHARACTER, 
                                FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,
                                LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                                                    + @" CHANGERATIO, l.PLCODE BARCODE, GMP, PRODUCTAREA,
                             RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, T_CODEX_DETAIL.BUYPRICE, 
                             MEDICARECLASS  MEDICARETYPE, BID , T_CODEX_DETAIL. RATIO, T_CODEX_DETAIL.WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, T_CODEX_DETAIL.RETAILPRICE,
                             T_CODEX_DETAIL.RETAILPRICE*CHANGERATIO  PACKRETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,
                            T_CODEX.MANAGETYPE,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,
                            T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.TOPBUYPRICE  
                            FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_IN_STOREROOM i,T_INLIST_STOREROOM l
                            where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  
                            and T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID
                            and i.instoragemode='暂存入库' 
                            and T_CODEX_DETAIL.LEECHDOMDETAILNO=l.LEECHDOMNO and i.instorageno=l.INSTORAGENO 
                            order by CURRENCYNAME";
                // The results follow the same column aliases as FindAllCodex(), so a caller can
                // handle both with the same code.
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }


        public DataSet FindAllCodexNbMedicareType()
        {
            try
            {
                // The result has the same aliases as FindAllCodex(), with one extra column
                // NMEDICARECLASS holding the second insurance class name. Rows are ordered by
                // CURRENCYNAME.
                string sqlString = "";
                DataSet ds = new DataSet();
                // T_MEDICARE_CLASS is joined twice: once for MEDICARETYPE and once, as nb, for
                // NMEDICARETYPE. An item whose NMEDICARETYPE has no class row is left out.
                sqlString = " select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME,NB.MEDICARECLASS  NMEDICARECLASS, "
                          + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, T_MEDICARE_CLASS.MEDICARECLASS  MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " RETAILPRICE*CHANGERATIO  PACKRETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX.MANAGETYPE, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.TOPBUYPRICE "
                          + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_MEDICARE_CLASS nb "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " and T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                          + " and T_CODEX_DETAIL.NMEDICARETYPE=nb.MEDICAREID "
                          + " order by CURRENCYNAME";
                // Both class names end up in the single "T_CODEX_DETAIL" table.
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询医材信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllYCCodex()
        {
            try
            {
                // The column set matches FindAllCodex() plus APPENDPRICE and STOPFLAG. The prices
                // are qualified with T_CODEX_DETAIL.
                string sqlString = "";
                DataSet ds = new DataSet();
                // Only '医材' items with STOPFLAG = 0 are listed. AMOUNT is the constant 0.00 so the
                // result has a quantity column for the caller to fill.
                sqlString = " select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                          + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, T_CODEX_DETAIL.BUYPRICE, MEDICARECLASS  MEDICARETYPE, BID , "
                          + " RATIO, T_CODEX_DETAIL.WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " RETAILPRICE*CHANGERATIO  PACKRETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX.MANAGETYPE, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.TOPBUYPRICE,APPENDPRICE "
                          + " ,T_CODEX_DETAIL.STOPFLAG,  0.00  AMOUNT"
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " ,T_MEDICARE_CLASS "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " and T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                          + " and T_CODEX.LEECHDOMCLASS = '医材' and T_CODEX_DETAIL.STOPFLAG = 0 "
                          + " order by CURRENCYNAME";
                // Only materials that are not stopped come back, ordered by CURRENCYNAME. No
                // search text is applied.
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");


                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药品信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllCodex(string condition)
        {
            try
            {
                // The outer WHERE runs against the derived table's aliases. LEECHDOMNO there is
                // the detail code and CODENO is the master's SPELLNO.
                string sqlString = "";
                DataSet ds = new DataSet();
                // The inner query filters out stopped items. The outer WHERE searches the aliased
                // columns: LEECHDOMNAME and LEECHDOMNO by exact text, the other code columns by prefix. AMOUNT is the
                // constant 1.
                sqlString = " select * from ( select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                          + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARECLASS  MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,T_CODEX_DETAIL.SPEC,RETAILPRICE*CHANGERATIO  PACKRETAILPRICE,T_CODEX_DETAIL.TOPBUYPRICE,T_CODEX.MANAGETYPE,APPENDPRICE,1  AMOUNT "
                          + " ,T_CODEX_DETAIL.STOPFLAG "
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " ,T_MEDICARE_CLASS "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " and T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                          + " and T_CODEX_DETAIL.STOPFLAG <> 1 "
                          + " ) T_CODEX_DETAIL  WHERE LEECHDOMNO = @CONDITIONLower1 OR LEECHDOMNO = @CONDITIONUpper2 OR LEECHDOMNAME = @CONDITION "
                          + " OR CODENO LIKE @CONDITIONLower OR CODENO LIKE @CONDITIONUpper OR SPELLNO LIKE @CONDITIONLower OR SPELLNO LIKE @CONDITIONUpper "
                          + " OR CUSTOMNO LIKE @CONDITIONLower OR CUSTOMNO LIKE @CONDITIONUpper OR ALIASNO LIKE @CONDITIONLower OR ALIASNO LIKE @CONDITIONUpper "
                          + " OR STROKENO LIKE @CONDITIONLower OR STROKENO LIKE @CONDITIONUpper "
                          + " order by CURRENCYNAME";
                QueryParameterCollection paras = new QueryParameterCollection();
                // condition is searched in lower and upper case as a prefix, e.g. "amx" binds
                // "amx%" and "AMX%". A null condition throws at ToLower.
                paras.Add("@CONDITIONLower", condition.ToLower() + "%");
                // An empty condition binds just "%". LIKE then matches every non-null code, so all
                // non-stopped items with any code come back.
                paras.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                // The name is compared exactly as typed. Take "Ab12": LEECHDOMNO must equal "ab12"
                // or "AB12", so a stored code "Ab12" is not matched by equality, while
                // LEECHDOMNAME must equal "Ab12" exactly.
                paras.Add("@CONDITION", condition);
                paras.Add("@CONDITIONLower1", condition.ToLower());
                paras.Add("@CONDITIONUpper2", condition.ToUpper());
                // Every parameter is bound from the same condition. A caller's text never becomes
                // part of the SQL.
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询医材信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllYCCodex(string condition)
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                // The '医材' filter sits in the outer WHERE, on the LEECHDOMCLASS passed through the
                // derived table, and the inner query keeps only STOPFLAG = 0. FindAllCodex(string)
                // uses STOPFLAG <> 1 instead, so the two differ for values other than 0 and 1.
                sqlString = " select * from ( select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                          + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARECLASS  MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,T_CODEX_DETAIL.SPEC,RETAILPRICE*CHANGERATIO  PACKRETAILPRICE,T_CODEX_DETAIL.TOPBUYPRICE,T_CODEX.MANAGETYPE,APPENDPRICE "
                          + " ,T_CODEX_DETAIL.STOPFLAG "
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " ,T_MEDICARE_CLASS "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " and T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                          + " and T_CODEX_DETAIL.STOPFLAG = 0 "
                          + " ) T_CODEX_DETAIL  WHERE T_CODEX_DETAIL.LEECHDOMCLASS = '医材' and ( LEECHDOMNO = @CONDITIONLower1 OR LEECHDOMNO = @CONDITIONUpper2 OR  LEECHDOMNAME = @CONDITION "
                          + " OR CODENO LIKE @CONDITIONLower OR CODENO LIKE @CONDITIONUpper OR SPELLNO LIKE @CONDITIONLower OR SPELLNO LIKE @CONDITIONUpper "
                          + " OR CUSTOMNO LIKE @CONDITIONLower OR CUSTOMNO LIKE @CONDITIONUpper OR ALIASNO LIKE @CONDITIONLower OR ALIASNO LIKE @CONDITIONUpper "
                          + " OR STROKENO LIKE @CONDITIONLower OR STROKENO LIKE @CONDITIONUpper) "
                          + " order by CURRENCYNAME";
                // The parameters are built the same way as in FindAllCodex(string). Both share the
                // @CONDITION names used in this SQL.
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@CONDITIONLower", condition.ToLower() + "%");
                paras.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                // The exact-name test uses the text unchanged, so the case of the trade name has
                // to match.
                paras.Add("@CONDITION", condition);
                // These two parameters have no wildcard, so LEECHDOMNO must equal the condition in
                // one of the two cases. The other columns use the "%" prefix forms.
                paras.Add("@CONDITIONLower1", condition.ToLower());
                paras.Add("@CONDITIONUpper2", condition.ToUpper());
                // The filtered materials are returned under "T_CODEX_DETAIL", ordered by
                // CURRENCYNAME.
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过药典明细代码获取转换系数
        /// </summary>
        /// <param name="LeechdomNo">药典明细编码</param>
        /// <returns>药典信息</returns>
        public int GetChangeRatio(string LeechdomNo)
        {
            // The parameter is called @LEECHDOMNO but is compared with LEECHDOMDETAILNO, so the
            // argument must be a detail code. Building the query sits outside the try, and only
            // the call to the database is wrapped.
            string sql = " SELECT CHANGERATIO FROM T_CODEX_DETAIL WHERE LEECHDOMDETAILNO=@LEECHDOMNO ";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@LEECHDOMNO", LeechdomNo);

            // Convert.ToInt32 rounds a fractional ratio to the nearest even integer: 2.5 gives 2
            // and 3.5 gives 4.
            try
            {
                // If no row matches, ExecuteScalar yields null and Convert.ToInt32 returns 0. A
                // NULL CHANGERATIO is DBNull, which throws InvalidCastException.
                return Convert.ToInt32(data.ExecuteScalar(sql, paras));
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过药典明细代码查询药典明细信息
        /// </summary>
        /// <param name="LEECHDOMDETAILNO">药典明细代码</param>
        /// <returns>药典信息</returns>
        public DataSet FindAllByLEECHDOMDETAILNO(string LEECHDOMDETAILNO)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection paras;
                CodexChildData ds = new CodexChildData();
                // Reads every stored column of a single detail row with no joins. It returns a row
                // even when the master or class row is missing.
                sqlString = "SELECT * FROM T_CODEX_DETAIL WHERE LEECHDOMDETAILNO=@LEECHDOMDETAILNO ";
                paras = new QueryParameterCollection(1);
                paras.Add("@LEECHDOMDETAILNO", LEECHDOMDETAILNO);

                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过药典明细代码查询药典明细信息
        /// </summary>
        /// <param name="LEECHDOMNO">药典明细代码</param>
        /// <returns>药典信息</returns>
        public DataSet FindAllByLEECHDOMNO(string LEECHDOMNO)
        {
            try
            {
                //定义DataSet
                string sqlString = "";
                QueryParameterCollection paras;
                CodexChildData ds = new CodexChildData();
                // The argument is a detail code despite the method's name. The LEFT JOIN keeps the
                // detail row when its master is missing, and TOXICITY is NULL in that case.
                sqlString = " SELECT T_CODEX_DETAIL.*,T_CODEX.TOXICITY FROM T_CODEX_DETAIL LEFT JOIN " +
                          "  T_CODEX  ON T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                          " WHERE T_CODEX_DETAIL.LEECHDOMDETAILNO=:LEECHDOMNO ";
                paras = new QueryParameterCollection(1);
                // The ":" prefix matches the SQL text of this method, unlike the "@" used in most
                // of the queries above.
                paras.Add(":LEECHDOMNO", LEECHDOMNO);

                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取某药剂的医保标志
        /// </summary>
        /// <param name="LeechdomNo">药剂代码</param>
        /// <returns>医保标志</returns>
        public string GetMedicareID(string LeechdomNo)
        {
            // The inner join makes the result empty when MEDICARETYPE names no class row. That
            // case returns "", the same as an unknown code.
            string sql = " SELECT T_MEDICARE_CLASS.MEDICAREID FROM T_CODEX_DETAIL,T_MEDICARE_CLASS where T_MEDICARE_CLASS.MEDICAREID = T_CODEX_DETAIL.MEDICARETYPE and T_CODEX_DETAIL.LEECHDOMDETAILNO =:LEECHDOMDETAILNO ";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add(":LEECHDOMDETAILNO", LeechdomNo);
            try
            {
                // A missing row or a NULL class id comes back as an empty string, not as an
                // exception.
                return Convert.ToString(data.ExecuteScalar(sql, paras));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 用字段LEECHDOMDETAILNO查询所有药典数据
        /// </summary>
        /// <param name="LeechdomID">药典代码</param>
        /// <returns>药典</returns>
        public DataSet FindAllByLeechdomID(string LeechdomID)
        {
            try
            {
                //定义DataSet
                string sqlString = "";
                QueryParameterCollection paras;
                DataSet ds = new DataSet();
                // There is no join with T_MEDICARE_CLASS, so MEDICARETYPE here is the stored class
                // id, while FindAllCodex() returns the class name under that column. Stopped items
                // are included.
                sqlString = " select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,T_CODEX_DETAIL.SPEC,APPENDPRICE "
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                          + " and LEECHDOMDETAILNO=:LEECHDOMID ORDER BY LEECHDOMDETAILNO";
                // The key is matched exactly. Ordering by LEECHDOMDETAILNO only matters when more
                // than one row shares the code.
                paras = new QueryParameterCollection(1);
                paras.Add(":LEECHDOMID", LeechdomID);
                // The result table is named "T_CODEX" here even though it carries detail columns.
                // Callers must read it under that name.
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过药典类别查询药典明细信息
        /// </summary>
        /// <param name="LeechdomClass">药典类别代码</param>
        /// <returns>药典信息</returns>
        public DataSet FindAllByLeechdomClass(string LeechdomClass)
        {
            try
            {
                // Returns every detail of one class, stopped items included, with MEDICARETYPE as
                // the stored id and rows ordered by detail code.
                string sqlString = " select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                                 + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                                 + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                                 + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                                 + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                                 + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                                 + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                                 + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                 + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                                 + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,T_CODEX_DETAIL.SPEC,APPENDPRICE "
                                 + " FROM T_CODEX ,T_CODEX_DETAIL "
                                 + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                                 + " and LEECHDOMCLASS = :LEECHDOMCLASS ORDER BY LEECHDOMDETAILNO";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                // The SQL uses :LEECHDOMCLASS but the parameter is added as @LEECHDOMCLASS. How
                // these match depends on IDataAccess, so keep both spellings in step with the
                // other methods before changing either.
                paras.Add("@LEECHDOMCLASS", LeechdomClass);
                DataSet ds = new DataSet();
                // The result table is named "T_CODEX", as in FindAllByLeechdomID.
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过药典类别查询药典明细信息
        /// </summary>
        /// <param name="LeechdomClass">药典类别代码</param>
        /// <returns>药典信息</returns>
        public DataSet FindAllByLeechdomClass(string LeechdomClass, string condition)
        {
            try
            {
                // Unlike FindAllCodex(string), this search has no exact test on LEECHDOMNAME. It
                // matches codes, spelling, custom and alias numbers and STROKENO only.
                string sqlString = " select * from (select ANTIBACTERIALLEVEL, CURRENCYNAME, LEECHDOMCHEMNAME, "
                                 + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                                 + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                                 + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                                 + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                                 + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                                 + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                                 + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                 + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                                 + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,T_CODEX_DETAIL.SPEC,APPENDPRICE "
                                 + " FROM T_CODEX ,T_CODEX_DETAIL "
                                 + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                                 + " and LEECHDOMCLASS = :LEECHDOMCLASS "
                                 + " )  T_CODEX_DETAIL "
                                 + " WHERE LEECHDOMNO = @CONDITIONUpper2 OR LEECHDOMNO = @CONDITIONLower1 "
                                 + " OR CODENO LIKE @CONDITIONUpper OR CODENO LIKE @CONDITIONLower OR SPELLNO LIKE @CONDITIONUpper OR SPELLNO LIKE @CONDITIONLower "
                                 + " OR CUSTOMNO LIKE @CONDITIONUpper OR CUSTOMNO LIKE @CONDITIONLower OR ALIASNO LIKE @CONDITIONUpper OR ALIASNO LIKE @CONDITIONLower "
                                 + " OR STROKENO LIKE @CONDITIONUpper OR STROKENO LIKE @CONDITIONLower";

                QueryParameterCollection paras = new QueryParameterCollection();
                // The class parameter keeps the ":" prefix used in the inner query, and the search
                // terms keep "@" as written in the outer WHERE.
                paras.Add(":LEECHDOMCLASS", LeechdomClass);
                paras.Add("@CONDITIONLower", condition.ToLower() + "%");
                paras.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                paras.Add("@CONDITIONLower1", condition.ToLower());
                paras.Add("@CONDITIONUpper2", condition.ToUpper());
                DataSet ds = new DataSet();
                // The result is returned under "T_CODEX". A null condition fails at ToLower above,
                // and the error is wrapped.
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询有效期药剂信息（只是为了供库存报警界面调用，请修改时注意）
        /// </summary>
        /// <returns>药剂信息</returns>
        public DataSet FindCodexInfo()
        {
            try
            {
                // Lists all items, stopped ones included, with no insurance join, so MEDICARETYPE
                // is the stored id.
                string sqlString = "";
                DataSet ds = new DataSet();
                // The comment above ties this column set to the stock-alarm screen. Renaming or
                // dropping a column will break that screen.
                sqlString = "SELECT T_CODEX.* FROM ( select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                          + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,T_CODEX_DETAIL.SPEC,APPENDPRICE "
                          + " FROM T_CODEX ,T_CODEX_DETAIL "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " )  T_CODEX ";
                // The table is named "T_CODEX_DETAIL", although the derived table in the SQL is
                // aliased T_CODEX.
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取药剂产地。
        /// </summary>
        /// <returns>药剂产地</returns>
        public DataSet GetLeechdomSourceName()
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                // DISTINCT runs over all detail rows, stopped ones included. A NULL SOURCE comes
                // back as a single row.
                sqlString = "SELECT DISTINCT SOURCE FROM T_CODEX_DETAIL";
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取药剂毒理分类。
        /// </summary>
        /// <returns>药剂毒理分类</returns>
        public DataSet GetLeechdomToxicityType()
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                // This reads the master table, and the result is named "T_CODEX" to match.
                sqlString = "SELECT DISTINCT TOXICITY FROM T_CODEX";
                data.ExecuteDataset(sqlString, ds, "T_CODEX");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药剂信息采用模糊查询 (药房用)
        /// </summary>
        /// <returns>药品信息</returns>
        /// <param name="condition">查询条件</param>
        public DataSet FindLeechdomInfo(string condition)
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                // Only string.Empty skips the filter. A null condition goes to the else branch and
                // fails at ToLower. Both branches return only items in stock (AMOUNT > 0) that are
                // not stopped.
                if (string.Empty == condition)
                {
                    // There is no DISTINCT. An item with positive stock in several T_COUNT_STORAGE
                    // rows appears once per row, each carrying that row's AMOUNT.
                    sqlString = "SELECT T_CODEX.* FROM ( select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                              + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                              + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                              + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                              + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                              + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                              + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                              + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                              + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                              + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,APPENDPRICE,T_COUNT_STORAGE.AMOUNT "
                              + " FROM T_CODEX ,T_CODEX_DETAIL,T_COUNT_STORAGE "
                              + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                              + " AND T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO AND T_COUNT_STORAGE.AMOUNT > 0 AND T_CODEX_DETAIL.STOPFLAG=0 "
                              + " )  T_CODEX ";
                    data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");
                }
                else
                {
                    // Only prefix matches on codes, spelling, custom, alias and stroke numbers are
                    // applied here. There is no exact test on code or name.
                    sqlString = "SELECT T_CODEX.* FROM ( select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                              + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                              + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                              + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                              + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                              + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                              + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                              + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                              + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                              + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,APPENDPRICE,T_COUNT_STORAGE.AMOUNT "
                              + " FROM T_CODEX ,T_CODEX_DETAIL,T_COUNT_STORAGE "
                              + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                              + " AND T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO AND T_COUNT_STORAGE.AMOUNT > 0 AND T_CODEX_DETAIL.STOPFLAG=0 "
                              + " )  T_CODEX "
                              + " WHERE CODENO LIKE @CONDITIONUpper OR CODENO LIKE @CONDITIONLower OR SPELLNO LIKE @CONDITIONUpper OR SPELLNO LIKE " +
                              "@CONDITIONLower "
                              + " OR CUSTOMNO LIKE @CONDITIONUpper OR CUSTOMNO LIKE @CONDITIONLower OR ALIASNO LIKE @CONDITIONUpper OR ALIASNO LIKE @CONDITIONLower "
                              + " OR STROKENO LIKE @CONDITIONUpper OR STROKENO LIKE @CONDITIONLower ";
                    // Both prefix forms come from the same condition. Take "ab": the bound values
                    // are "ab%" and "AB%".
                    QueryParameterCollection paras = new QueryParameterCollection();
                    paras.Add("@CONDITIONLower", condition.ToLower() + "%");
                    paras.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                    data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");
                }

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询某药剂的类型
        /// </summary>
        /// <param name="LeechdomNo">药典明细编码</param>
        /// <returns>药剂信息</returns>
        public string GetLeechdomClass(string LeechdomNo)
        {
            // The lookup joins to the master. An unknown detail code, or one whose master is
            // missing, returns an empty string.
            string sql = "SELECT T_CODEX.LEECHDOMCLASS FROM T_CODEX_DETAIL,T_CODEX  where T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO and LEECHDOMDETAILNO= :LEECHDOMDETAILNO ";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add(":LEECHDOMDETAILNO", LeechdomNo);
            try
            {
                // As above, an unknown code yields an empty string.
                return Convert.ToString(data.ExecuteScalar(sql, paras));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药剂信息，用药房ID查询，
        /// </summary>
        /// <param name="PharmacyID">药房ID</param>
        /// <param name="LeechdomNo">药典编码</param>
        /// <returns>药剂信息</returns>
        public DataSet FindPharmacyLeechdom(string PharmacyID, string LeechdomNo)
        {
            // The query and its parameters are built outside the try. Only the database call is
            // wrapped.
            DataSet ds = new DataSet();
            // T_CODEX_DETAIL.* and T_COUNT_STORAGE.* both contain LEECHDOMNO, so the result holds
            // duplicate column names that the adapter has to disambiguate.
            string sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.*,T_COUNT_STORAGE.* FROM T_CODEX_DETAIL,T_CODEX,T_COUNT_STORAGE "
                              + " where T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO"
                              + " and T_COUNT_STORAGE.DRUGSTOREID = :DRUGSTOREID and T_COUNT_STORAGE.LEECHDOMNO=:LEECHDOMNO";
            // LeechdomNo is matched against the stock row's LEECHDOMNO, which holds the detail
            // code, and PharmacyID against DRUGSTOREID.
            QueryParameterCollection paras = new QueryParameterCollection(2);
            paras.Add(":DRUGSTOREID", PharmacyID);
            paras.Add(":LEECHDOMNO", LeechdomNo);

            try
            {
                // The result is named "T_COUNT_STORAGE". There is one row per matching stock row,
                // so it can be empty or hold several.
                data.ExecuteDataset(sql, paras, ds, "T_COUNT_STORAGE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药剂信息，用科室库ID查询，
        /// </summary>
        /// <param name="PharmacyID">药房ID</param>
        /// <param name="LeechdomNo">药典编码</param>
        /// <returns>药剂信息</returns>
        public DataSet FindOfficeCountStorageLeechdom(string PharmacyID, string LeechdomNo)
        {
            DataSet ds = new DataSet();
            // The same shape as FindPharmacyLeechdom, but read from office stock, where the id is
            // matched against OFFICEID.
            string sql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.*,T_OFFICECOUNT_STORAGE.* FROM T_CODEX_DETAIL,T_CODEX,T_OFFICECOUNT_STORAGE "
                              + " where T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_CODEX_DETAIL.LEECHDOMDETAILNO=T_OFFICECOUNT_STORAGE.LEECHDOMNO"
                              + " and T_OFFICECOUNT_STORAGE.OFFICEID = :DRUGSTOREID and T_OFFICECOUNT_STORAGE.LEECHDOMNO=:LEECHDOMNO";
            // PharmacyID here is compared with OFFICEID. Callers pass the office store's id.
            QueryParameterCollection paras = new QueryParameterCollection(2);
            paras.Add(":DRUGSTOREID", PharmacyID);
            paras.Add(":LEECHDOMNO", LeechdomNo);

            try
            {
                // The result table is named "T_OFFICECOUNT_STORAGE", unlike the pharmacy variant.
                data.ExecuteDataset(sql, paras, ds, "T_OFFICECOUNT_STORAGE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新某药典的部分信息(五合一需用)
        /// </summary>
        /// <param name="LeechdomNo">药剂代码</param>
        /// <param name="specs">药剂规格</param>
        /// <param name="unit">药剂单位</param>
        /// <param name="pack">药剂包装</param>
        /// <param name="changeRatio">转换系数</param>
        /// <param name="spellNo">拼音助记码</param>
        /// <param name="customNo">自定义助记码</param>
        /// <param name="clinicUnit">门诊单位</param>
        /// <param name="inHosUnit">住院单位</param>
        /// <param name="retailPrice">零售价</param>
        /// <param name="wbNo">五笔代码</param>
        public void UpdateLeechdomInfo(string LeechdomNo, string specs, string unit, string pack, int changeRatio,
            string spellNo, string customNo, string clinicUnit, string inHosUnit, decimal retailPrice, string wbNo)
        {
            try
            {
                // Updates only the listed columns. wbNo is stored in ALIASNO. Zero affected rows
                // means the code does not exist and is reported as a failure.
                int result = 0;
                // Reads that compute PACKRETAILPRICE as RETAILPRICE*CHANGERATIO see the new values
                // at once. The stored PACKRETAILPRICE column is not in this SET list.
                string sql = " UPDATE T_CODEX_DETAIL SET SPECS=:SPECS,PACK=:PACK,UNIT=:UNIT,CHANGERATIO=:CHANGERATIO,"
                    + " SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,OUTPATIENTUNIT=:OUTPATIENTUNIT,INHOSPITALUNIT=:INHOSPITALUNIT,RETAILPRICE=:RETAILPRICE,ALIASNO = :ALIASNO "
                    + " WHERE LEECHDOMDETAILNO = :LEECHDOMNO ";

                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add(":LEECHDOMNO", LeechdomNo);
                paras.Add(":SPECS", specs);
                paras.Add(":PACK", pack);
                paras.Add(":UNIT", unit);
                // The ratio is bound as an int, so it is always a whole number.
                paras.Add(":CHANGERATIO", changeRatio);
                paras.Add(":SPELLNO", spellNo);
                paras.Add(":CUSTOMNO", customNo);
                paras.Add(":OUTPATIENTUNIT", clinicUnit);
                paras.Add(":INHOSPITALUNIT", inHosUnit);
                // The price is bound as a decimal, as given, with no rounding here.
                paras.Add(":RETAILPRICE", retailPrice);
                paras.Add(":ALIASNO", wbNo);

                // One row is affected when the detail code exists and zero otherwise. Zero raises
                // the error below.
                result = data.ExecuteNonQuery(sql, paras);
                if (0 == result)
                {
                    throw new Exception("数据更新失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新药品的医保
        /// </summary>
        /// <param name="leechdomNo">药品代码</param>
        /// <param name="medicareType">医保类别</param>
        public void UpdateMedicare(string leechdomNo, string medicareType)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection paras = new QueryParameterCollection();
                // Changes only MEDICARETYPE. The new value is not checked against T_MEDICARE_CLASS
                // here, although most list reads join on it.
                sqlString = "UPDATE T_CODEX_DETAIL SET MEDICARETYPE = :MEDICARETYPE WHERE LEECHDOMDETAILNO = :LEECHDOMNO";
                // The SQL uses ":" names while these are added with "@". Changing one side alone
                // can break the binding.
                paras.Add("@MEDICARETYPE", medicareType);
                paras.Add("@LEECHDOMNO", leechdomNo);
                // Zero affected rows means the detail code was not found.
                int result = data.ExecuteNonQuery(sqlString, paras);
                if (result == 0)
                {
                    throw new LogonException("医保类别没有更新成功！");
                }
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        //查询医材字典已经审核 并且不需要价格管理的
        public DataSet SelectCodexLeechdomclassAndIsaccount()
        {
            try
            {
                // Returns the raw detail rows of every '医材' master whose ISACCOUNT is '否'. Stopped
                // items are included.
                string sqlString = string.Empty;
                DataSet ds = new DataSet();
                // ISACCOUNT is compared with the literal '否' and read from T_CODEX here, while
                // other methods read T_CODEX_DETAIL.ISACCOUNT.
                sqlString = @"SELECT * FROM T_CODEX_DETAIL where LEECHDOMNO in (  SELECT LEECHDOMNO FROM T_CODEX where LEECHDOMCLASS='医材' and ISACCOUNT='否')";
                // The result is stored under "T_CODEX_DETAIL", with every stored column and no
                // ordering.
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药剂信息 （通过查询条件:商品名 和 批准文号 查询药剂信息）
        /// </summary>
        /// <param name="dsGlassesInfo">待查询的药剂信息</param>
        /// <returns>药剂信息</returns>
        public DataSet FindLeechdomInfo(DataSet dsGlassesInfo)
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                DataSet dsReturn = new DataSet();
                // One parameter collection serves every input row and is cleared at the start of
                // each pass.
                QueryParameterCollection paras = new QueryParameterCollection();

                // Clone copies only the schema. Rows of the input that find a match in the
                // database are imported into it, so the result is a subset of the input.
                dsReturn = dsGlassesInfo.Clone();
                sqlString = "SELECT * FROM T_CODEX,T_CODEX_DETAIL WHERE TRADENAME = @TRADENAME AND REGISTERBRAND = @REGISTERBRAND " +
                    " AND DOSAGETYPE = @DOSAGETYPE AND SPECS = @SPECS AND BUYPRICE = @BUYPRICE AND RETAILPRICE = @RETAILPRICE ";
                // Input rows are checked one at a time, each with its own query. A large input
                // means as many round trips.
                foreach (DataRow row in dsGlassesInfo.Tables[0].Rows)
                {
                    paras.Clear();
                    // ds is reused for each row and cleared so that Tables[0] reflects only the
                    // current row's query.
                    ds.Clear();
                    // DBNull.ToString returns an empty string, so a NULL text field in the input
                    // is compared as "".
                    paras.Add("@TRADENAME", row["TRADENAME"].ToString());
                    paras.Add("@REGISTERBRAND", row["REGISTERBRAND"].ToString());
                    paras.Add("@DOSAGETYPE", row["DOSAGETYPE"].ToString());
                    paras.Add("@SPECS", row["SPECS"].ToString());
                    // A NULL BUYPRICE or RETAILPRICE in the input throws InvalidCastException
                    // here, and the whole call fails.
                    paras.Add("@BUYPRICE", Convert.ToDecimal(row["BUYPRICE"]));
                    paras.Add("@RETAILPRICE", Convert.ToDecimal(row["RETAILPRICE"]));
                    // No table name is passed, so the result is read back as ds.Tables[0] below.
                    data.ExecuteDataset(sqlString, paras, ds);

                    // Any match counts. The number of matching database rows does not change what
                    // is kept.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // ImportRow copies the row's values and its RowState into the schema
                        // clone.
                        dsReturn.Tables[0].ImportRow(row);
                    }
                }
                // An input with no matches returns the empty clone, not null.
                return dsReturn;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 判断此药典编码是否有相关业务操作，有返回真，无返回假
        /// </summary>
        /// <param name="leechdomNo">药典编码</param>
        /// <returns>bool</returns>
        public bool ExistsBuinessRecord(string leechdomNo)
        {
            // The checks run in this order: stock-in lines, initial balances, second-level stock.
            // The first nonzero count returns true without running the later queries. The same
            // paras are reused for every query.
            string sqlString = "SELECT count(leechdomno) FROM T_INLIST_STOREROOM where leechdomno=@LEECHDOMNO";
            // One collection is bound once and reused by all three counts, since each uses the
            // same @LEECHDOMNO.
            QueryParameterCollection paras = new QueryParameterCollection(1);
            paras.Add("@LEECHDOMNO", leechdomNo);
            try
            {
                // COUNT always returns one row, and its ToString is "0" when there is no history.
                // Take counts 0, 0 and 3: three queries run and the result is true. A first count
                // of 5 returns true after one query.
                if (data.ExecuteScalar(sqlString, paras).ToString() == "0")
                {
                    sqlString = "SELECT COUNT(LEECHDOMNO) FROM T_LEECHDOM_INITIALIZE WHERE LEECHDOMNO=@LEECHDOMNO";
                    if (data.ExecuteScalar(sqlString, paras).ToString() == "0")
                    {
                        sqlString = "SELECT COUNT(LEECHDOMNO) FROM T_TWO_STORAGE WHERE LEECHDOMNO=@LEECHDOMNO";
                        if (data.ExecuteScalar(sqlString, paras).ToString() == "0")
                            return false;
                        else
                            return true;
                    }
                    return true;
                }
                return true;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }

        }
        /// <summary>
        /// 判断此药典编码是否有相关业务操作，有返回真，无返回假
        /// </summary>
        /// <param name="leechdomNo">药典编码</param>
        /// <returns>bool</returns>
        public bool ExistsBuinessRecordbByCodexLeechdom(string leechdomNo)
        {
            // Same order as ExistsBuinessRecord, but the key is a T_CODEX code, so any of its
            // detail rows with history makes this true.
            string sqlString = "SELECT count(leechdomno) FROM T_INLIST_STOREROOM where LEECHDOMNO in (select LEECHDOMDETAILNO from T_CODEX_DETAIL TD WHERE TD.LEECHDOMNO =  @LEECHDOMNO)";
            // The subquery expands the master code into all its detail codes. The three tables are
            // then checked against every one of them.
            QueryParameterCollection paras = new QueryParameterCollection(1);
            paras.Add("@LEECHDOMNO", leechdomNo);
            try
            {
                if (data.ExecuteScalar(sqlString, paras).ToString() == "0")
                {
                    // This reuses the same parameter as the first query, so the subquery gets the
                    // same master code.
                    sqlString = "SELECT COUNT(LEECHDOMNO) FROM T_LEECHDOM_INITIALIZE WHERE LEECHDOMNO in (select LEECHDOMDETAILNO from T_CODEX_DETAIL TD WHERE TD.LEECHDOMNO =  @LEECHDOMNO)";
                    if (data.ExecuteScalar(sqlString, paras).ToString() == "0")
                    {
                        sqlString = "SELECT COUNT(LEECHDOMNO) FROM T_TWO_STORAGE WHERE LEECHDOMNO in (select LEECHDOMDETAILNO from T_CODEX_DETAIL TD WHERE TD.LEECHDOMNO =  @LEECHDOMNO)";
                        if (data.ExecuteScalar(sqlString, paras).ToString() == "0")
                            return false;
                        else
                            return true;
                    }
                    return true;
                }
                return true;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 药材目录的查询
        /// </summary>
        /// <param name="storeroomId">仓库ID</param>
        /// <param name="condition">查询条件</param>
        /// <returns>药材目录信息</returns>
        public DataSet FindMaterailCodexAllInfo(string storeroomId, string condition)
        {
            // Both branches bind :STOREROOMID. Only the search branch also binds :UPPER and
            // :LOWER.
            string sqlStr = "";
            DataSet ds = new DataSet();
            QueryParameterCollection paras = new QueryParameterCollection();
            // With no condition, every non-stopped '医材' item is returned, with the store's summed
            // sellable AMOUNT (NULL where there is no stock). The else branch joins the other way
            // round with the same effect, but adds the prefix filters.
            if (null == condition || "" == condition)
            {
                // AMOUNT sums the lines of that store whose BANSELL is '否', '' or NULL. Take lines
                // of 10 ('否') and 5 ('是'): AMOUNT is 10. Rows are ordered by detail code,
                // descending.
                sqlStr = "SELECT A.AMOUNT,T.* FROM (SELECT TC.LEECHDOMCLASS,TC.LEECHDOMALIAS,TC.CURRENCYNAME,TC.LEECHDOMUSE," +
                    "TC.RECIPROCITY,TC.TOXICITY, TD.RETAILPRICE*TD.CHANGERATIO  PACKRETAILPRICE,TC.STROKENO,TC.DOSAGETYPE, ANTIBACTERIALLEVEL, "
                                        + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, "
                                        + " REGISTERBRAND, OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, "
                                        + " BID , RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                        + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, TD.SPELLNO, TD.ALIASNO, TD.CUSTOMNO,"
                                        + "SPEC,TOPBUYPRICE,APPENDPRICE, STOPFLAG,TOPRETAILPRICE"
                                        + " FROM T_CODEX_DETAIL  TD,T_CODEX  TC "
                                        + " WHERE TD.LEECHDOMNO = TC.LEECHDOMNO AND TD.STOPFLAG<>1 AND TC.LEECHDOMCLASS = '医材' "
                                        + " )T LEFT OUTER JOIN "
                                        + " (SELECT SUM(A.AMOUNT)  AMOUNT,A.LEECHDOMNO  FROM T_MEDIC_STORAGE A  WHERE A.PHARMACYID = :STOREROOMID "
                                        + " AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) GROUP BY A.LEECHDOMNO )"
                                        + " A ON T.LEECHDOMNO = A.LEECHDOMNO ORDER BY T.LEECHDOMNO DESC";
                paras.Add(":STOREROOMID", storeroomId);
            }
            else
            {
                // The search covers TC.ALIASNO and the detail's SPELLNO, CUSTOMNO and ALIASNO,
                // matched by prefix. Codes and STROKENO are not searched.
                sqlStr = "SELECT A.AMOUNT,T.* FROM (SELECT SUM(A.AMOUNT)  AMOUNT,A.LEECHDOMNO  FROM T_MEDIC_STORAGE A "
                                        + " WHERE A.PHARMACYID = :STOREROOMID AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) GROUP BY A.LEECHDOMNO)"
                                        + " A RIGHT OUTER JOIN (SELECT TC.LEECHDOMCLASS,TC.LEECHDOMALIAS,TC.CURRENCYNAME,TC.LEECHDOMUSE,"
                                        + "TC.RECIPROCITY,TC.TOXICITY,TD.RETAILPRICE*TD.CHANGERATIO  PACKRETAILPRICE,TC.STROKENO,TC.DOSAGETYPE, ANTIBACTERIALLEVEL, "
                                        + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, "
                                        + " REGISTERBRAND, OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, "
                                        + " BID , RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                        + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, TD.SPELLNO, TD.ALIASNO, TD.CUSTOMNO,"
                                        + "SPEC,TOPBUYPRICE,APPENDPRICE, STOPFLAG,TOPRETAILPRICE"
                                        + " FROM T_CODEX_DETAIL  TD,T_CODEX  TC "
                                        + " WHERE TD.LEECHDOMNO = TC.LEECHDOMNO AND TD.STOPFLAG<>1 "
                                        + " AND TC.LEECHDOMCLASS = '医材' AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE "
                                        + ":UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER "
                                        + " OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER) "
                                        + " )T ON T.LEECHDOMNO = A.LEECHDOMNO ORDER BY T.LEECHDOMNO DESC";
                paras.Add(":STOREROOMID", storeroomId);
                // Take "ab": :UPPER becomes "AB%" and :LOWER becomes "ab%".
                paras.Add(":UPPER", condition.ToUpper() + "%");
                paras.Add(":LOWER", condition.ToLower() + "%");
            }
            // No try/catch here: database errors reach the caller unwrapped, and the unnamed
            // result table is Tables[0].
            data.ExecuteDataset(sqlStr, paras, ds);

            return ds;
        }

        /// <summary>
        /// 查询医材信息（供HIS 登记费用用）
        /// </summary>
        /// <returns>医材信息</returns>
        public DataSet FindAllCodex(string leechdomClass, string dosageType)
        {
            try
            {
                string sqlString = "";
                CodexChildData ds = new CodexChildData();
                QueryParameterCollection paras = new QueryParameterCollection();
                // Returns only items that are not stopped and match both the class and the dosage
                // type exactly, ordered by trade name.
                sqlString = " SELECT T_CODEX_DETAIL.*,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE,T_CODEX.DOSAGETYPE,CURRENCYNAME,T_CODEX.MANAGETYPE, LEECHDOMCHEMNAME,TOXICITY,LEECHDOMALIAS,EXPLAIN,GMP,MEDICARECLASS,T_CODEX.RECIPROCITY "
                          + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS "
                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " AND T_CODEX_DETAIL.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID"
                          + " AND T_CODEX.LEECHDOMCLASS = :LEECHDOMCLASS"
                          + " AND T_CODEX.DOSAGETYPE = :DOSAGETYPE"
                          + " AND T_CODEX_DETAIL.STOPFLAG = 0"
                          + " ORDER BY T_CODEX_DETAIL.TRADENAME ";
                // A null class or dosage type binds a NULL, which the "=" tests never match, so
                // the result is empty.
                paras.Add(":LEECHDOMCLASS", leechdomClass);
                paras.Add(":DOSAGETYPE", dosageType);
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询医材信息（供HIS 登记费用用）
        /// </summary>
        /// <returns>医材信息</returns>
        public DataSet FindAllMaterialInfo()
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                // Besides the usual aliases, the result also carries the raw TRADENAME,
                // LEECHDOMDETAILNO and MEDICARECLASS columns, so callers can read either form.
                sqlString = " select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                          + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARECLASS  MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " RETAILPRICE*CHANGERATIO  PACKRETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX.MANAGETYPE, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.TOPBUYPRICE,APPENDPRICE "
                          + " ,T_CODEX_DETAIL.STOPFLAG,T_CODEX_DETAIL.TOPRETAILPRICE,MEDICARECLASS,TRADENAME,LEECHDOMDETAILNO"
                          + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " and T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                          + " and T_CODEX.LEECHDOMCLASS = '医材' and T_CODEX_DETAIL.STOPFLAG <> 1"
                          + " and (T_CODEX_DETAIL.ISACCOUNT = '是' or T_CODEX_DETAIL.ISACCOUNT is null)"
                          + " order by CURRENCYNAME";
                // Non-stopped materials that can be charged are returned under "T_CODEX_DETAIL",
                // ordered by CURRENCYNAME.
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询商品名信息（供药房药库销售用）
        /// </summary>
        /// <returns>商品名信息</returns>
        public DataSet FindAllTradeName()
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                // Lists non-stopped items of class '西药', with the same aliases plus the raw
                // TRADENAME and LEECHDOMDETAILNO columns.
                sqlString = "select ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                          + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARECLASS  MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,"
                          + " RETAILPRICE*CHANGERATIO  PACKRETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX.MANAGETYPE,"
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.TOPBUYPRICE,APPENDPRICE "
                          + " ,T_CODEX_DETAIL.STOPFLAG,T_CODEX_DETAIL.TOPRETAILPRICE,MEDICARECLASS,LEECHDOMDETAILNO,TRADENAME,LEECHDOMDETAILNO"
                          + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " and T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                          + " and T_CODEX.LEECHDOMCLASS = '西药' and T_CODEX_DETAIL.STOPFLAG <> 1 "
                          + " order by CURRENCYNAME";
                // Rows are ordered by CURRENCYNAME and stored under "T_CODEX_DETAIL".
                data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新药品的医保限价
        /// </summary>
        /// <param name="leechdomNo">药品代码</param>
        /// <param name="medicareFixingPrice">医保限价</param>
        public void UpdateMedicareFixingPrice(string leechdomNo, double medicareFixingPrice)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection paras = new QueryParameterCollection();
                // The price cap is stored in TOPRETAILPRICE. Zero affected rows means the code is
                // unknown and raises LogonException.
                sqlString = "UPDATE T_CODEX_DETAIL SET TOPRETAILPRICE = :MEDICAREFIXINGPRICE WHERE LEECHDOMDETAILNO = :LEECHDOMNO";
                // Binding is by parameter name here, since the Add calls run in a different order
                // from the SQL text.
                paras.Add(":LEECHDOMNO", leechdomNo);
                // The cap is bound as a double. TOPRETAILPRICE is overwritten without any
                // comparison to RETAILPRICE.
                paras.Add(":MEDICAREFIXINGPRICE", medicareFixingPrice);
                int result = data.ExecuteNonQuery(sqlString, paras);
                if (result == 0)
                {
                    throw new LogonException("医保限价没有更新成功！");
                }
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询药剂信息(药房用)
        /// </summary>
        /// <returns>药剂</returns>
        public DataSet FindAllPharmacyAllLeechdomInfo(string condition)
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                // Only string.Empty takes this branch. A null condition goes to the else branch,
                // fails at ToLower, and the error is wrapped.
                if (string.Empty == condition)
                {
                    // DISTINCT collapses the rows repeated by the T_COUNT_STORAGE join. AMOUNT is
                    // always 0 in this result.
                    sqlString = "SELECT DISTINCT ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                              + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                              + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                              + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                              + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                              + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                              + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                              + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                              + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                              + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,APPENDPRICE,0 "
                              + " AMOUNT FROM T_CODEX ,T_CODEX_DETAIL,T_COUNT_STORAGE "
                              + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                              + " AND T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO AND T_CODEX_DETAIL.STOPFLAG=0 "
                              + " ORDER BY T_CODEX_DETAIL.TRADENAME";
                    data.ExecuteDataset(sqlString, ds, "T_CODEX_DETAIL");
                }
                else
                {
                    // The search branch applies prefix filters over the same DISTINCT list as the
                    // empty branch, so AMOUNT is still 0.
                    sqlString = "SELECT T_CODEX.* FROM ( SELECT DISTINCT ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME, "
                              + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                              + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                              + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                              + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                              + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                              + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                              + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                              + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                              + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO ,APPENDPRICE,0 "
                              + " AMOUNT FROM T_CODEX ,T_CODEX_DETAIL,T_COUNT_STORAGE "
                              + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                              + " AND T_CODEX_DETAIL.LEECHDOMDETAILNO=T_COUNT_STORAGE.LEECHDOMNO AND T_CODEX_DETAIL.STOPFLAG=0 "
                              + " ORDER BY T_CODEX_DETAIL.TRADENAME "
                              + " )  T_CODEX "
                              + " WHERE CODENO LIKE @CONDITIONUpper OR CODENO LIKE @CONDITIONLower OR SPELLNO LIKE @CONDITIONUpper OR SPELLNO LIKE @CONDITIONLower "
                              + " OR CUSTOMNO LIKE @CONDITIONUpper OR CUSTOMNO LIKE @CONDITIONLower OR ALIASNO LIKE @CONDITIONUpper OR ALIASNO LIKE @CONDITIONLower "
                              + " OR STROKENO LIKE @CONDITIONUpper OR STROKENO LIKE @CONDITIONLower";
                    // Take "ab": the bound values are "ab%" and "AB%", compared against each code
                    // column.
                    QueryParameterCollection paras = new QueryParameterCollection();
                    paras.Add("@CONDITIONLower", condition.ToLower() + "%");
                    paras.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                    data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");
                }

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新药品的农保
        /// </summary>
        /// <param name="leechdomNo">药品代码</param>
        /// <param name="nMedicareType">农保类别</param>
        public void UpdateNMedicare(string leechdomNo, string nMedicareType)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection paras = new QueryParameterCollection();
                // Same pattern as UpdateMedicare, but for NMEDICARETYPE.
                sqlString = "UPDATE T_CODEX_DETAIL SET NMEDICARETYPE = :NMEDICARETYPE WHERE LEECHDOMDETAILNO = :LEECHDOMNO";
                // The "@" names are added for ":" placeholders, the same pairing as
                // UpdateMedicare.
                paras.Add("@NMEDICARETYPE", nMedicareType);
                paras.Add("@LEECHDOMNO", leechdomNo);
                // Zero affected rows means the detail code does not exist.
                int result = data.ExecuteNonQuery(sqlString, paras);
                if (result == 0)
                {
                    throw new LogonException("农保类别没有更新成功！");
                }
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询医材信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllYCCodexByOfficeID(string officeID, string keyvalue)
        {
            try
            {
                string sqlString = "";
                // Stays empty when no keyword is given, so the SQL then has no keyword clause.
                string wherestr = "";
                // A blank or whitespace keyvalue adds no filter. Otherwise the keyword matches
                // anywhere in the text ("%key%"), not just as a prefix as in the other searches.
                if (!string.IsNullOrEmpty(keyvalue) && keyvalue.Trim().Length > 0)
                    wherestr = " AND (T_CODEX_DETAIL.SPELLNO like :KEYLOWER "
                               + " OR T_CODEX_DETAIL.SPELLNO like :KEYUPPER "
                               + " OR T_CODEX_DETAIL.CUSTOMNO like :KEYLOWER "
                               + " OR T_CODEX_DETAIL.CUSTOMNO like :KEYUPPER "
                               + " OR T_CODEX.SPELLNO like :KEYLOWER "
                               + " OR T_CODEX.SPELLNO like :KEYUPPER "
                               + " OR T_CODEX.STROKENO like :KEYLOWER "
                               + " OR T_CODEX.STROKENO like :KEYUPPER) ";

                DataSet ds = new DataSet();
                QueryParameterCollection paras = new QueryParameterCollection();
                // The LEFT JOIN inside the derived table keeps materials with no stock row for
                // this office, with AMOUNT NULL. A material with several stock rows for that
                // office appears once per row.
                sqlString = " SELECT ANTIBACTERIALLEVEL,CURRENCYNAME, LEECHDOMCHEMNAME,AMOUNT, "
                          + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                          + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                          + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                          + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                          + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                          + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARECLASS AS MEDICARETYPE, BID , "
                          + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,RETAILPRICE*CHANGERATIO AS PACKRETAILPRICE, "
                          + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,T_CODEX.MANAGETYPE, "
                          + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.TOPBUYPRICE,APPENDPRICE "
                          + " ,T_CODEX_DETAIL.STOPFLAG "
                          + " FROM T_CODEX ,(SELECT TD.*,TS.AMOUNT FROM T_CODEX_DETAIL "
                          + " TD LEFT JOIN T_COUNT_STORAGE "
                          + " TS ON TD.LEECHDOMDETAILNO=TS.LEECHDOMNO AND TS.DRUGSTOREID=:OFFICEID) "
                          + " T_CODEX_DETAIL ,T_MEDICARE_CLASS "
                          + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                          + " AND T_CODEX_DETAIL.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "
                          + " AND T_CODEX.LEECHDOMCLASS = '医材' "
                          + " AND T_CODEX_DETAIL.STOPFLAG = 0 " + wherestr + " ORDER BY CURRENCYNAME ";

                // The office id is matched against DRUGSTOREID in T_COUNT_STORAGE, inside the join
                // condition rather than the WHERE, so items with no stock are not filtered out.
                paras.Add(":OFFICEID", officeID);
                // The key parameters are bound only when the filter text was added, so the SQL and
                // the parameter list stay in step.
                if (wherestr.Length > 0)
                {
                    // The keyword is bound untrimmed. " ab " passes the Trim check above but is
                    // bound as "% ab %" and "% AB %", spaces included.
                    paras.Add(":KEYLOWER", "%" + keyvalue.ToLower() + "%");
                    paras.Add(":KEYUPPER", "%" + keyvalue.ToUpper() + "%");
                }
                // The result is stored under "T_CODEX_DETAIL", ordered by CURRENCYNAME.
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过LEECHDOMDETAILNO末级代码查询药典信息
        /// </summary>
        /// <param name="LEECHDOMDETAILNO">药典末级代码</param>
        /// <returns>药典信息</returns>
        public DataSet FindAllByLeechdomdetailID(string LEECHDOMDETAILNO)
        {
            try
            {
                //定义DataSet
                string sqlString = "";
                QueryParameterCollection paras;
                DataSet ds = new DataSet();
                // Selects every column of both tables for one detail code. The result is named
                // "T_CODEX", and shared column names are left for the adapter to resolve.
                sqlString = " select *  FROM T_CODEX ,T_CODEX_DETAIL "
                          + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                          + " and LEECHDOMDETAILNO=:LEECHDOMID ORDER BY LEECHDOMDETAILNO";
                paras = new QueryParameterCollection(1);
                paras.Add(":LEECHDOMID", LEECHDOMDETAILNO);
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="keys">关键字</param>
        /// <param name="values">HashTable数据</param>
        /// <param name="tableName">表名</param>
        public void UpdatebyKey(System.Collections.DictionaryEntry keys, System.Collections.Hashtable values, string tableName)
        {
            // Table and column names cannot be bound as parameters, so each one is passed through
            // CheckIdentifier before it is put into the SQL text. Only values are bound.
            string sql = "update " + CheckIdentifier(tableName) + " set ";
            // The values get parameters :P0, :P1 and so on, and the key gets :KEYVALUE, so the
            // names never collide.
            QueryParameterCollection paras = new QueryParameterCollection();
            // Counts only the bound values, so the parameter numbers stay consecutive even when
            // literal "1" and "0" values are skipped.
            int index = 0;

            // Hashtable order is not defined, so the order of the SET items can vary between
            // calls. SQL gives the same result either way.
            foreach (System.Collections.DictionaryEntry de in values)
            {
                // Values whose text is exactly "1" or "0" go into the SQL as literals; every other
                // value is bound as :P0, :P1, and so on. A null value in the table throws
                // NullReferenceException here because of ToString.
                if (de.Value.ToString() == "1" || de.Value.ToString() == "0")
                {
                    // Take values {STOPFLAG: 1, REMARK: "x"} on table T_CODEX_DETAIL. This builds
                    // "update T_CODEX_DETAIL set STOPFLAG = 1,REMARK = :P0,", in either order. An
                    // int 1 and a string "1" both become the literal.
                    sql = sql + CheckIdentifier(de.Key.ToString()) + " = " + de.Value.ToString() + ",";
                }
                else
                {
                    string paraName = ":P" + index;
                    index++;
                    sql = sql + CheckIdentifier(de.Key.ToString()) + " = " + paraName + ",";
                    // Every bound value is sent as text from ToString, whatever its original type.
                    paras.Add(paraName, de.Value.ToString());
                }
            }
            // This trims the trailing comma left by the loop. If values is empty, no comma was
            // ever written, so LastIndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException. Callers must pass at least one column.
            sql = sql.Substring(0, sql.LastIndexOf(","));
            // The key column is checked the same way, and the key value is always bound as text
            // through :KEYVALUE. Unlike most methods here, this one has no try/catch, so raw
            // exceptions reach the caller.
            sql = sql + " where " + CheckIdentifier(Convert.ToString(keys.Key)) + " = :KEYVALUE";
            // Convert.ToString turns a null key value into "", so the key is always bound as text.
            paras.Add(":KEYVALUE", Convert.ToString(keys.Value));
            // The affected count is not checked. An update whose key matches nothing raises no
            // error here.
            data.ExecuteNonQuery(sql, paras);
        }

        /// <summary>
        /// Validates one identifier before UpdatebyKey writes it into SQL text. "T_CODEX_DETAIL"
        /// and " STOPFLAG " pass, the second as "STOPFLAG". "A.B.C", "1ABC" and "STOP FLAG" are
        /// rejected.
        /// </summary>
        private static string CheckIdentifier(string name)
        {
            // Trimming happens before the pattern test, so surrounding spaces never cause a
            // rejection.
            string value = name == null ? null : name.Trim();
            // The name must start with a letter or underscore, then use only letters, digits, _, $
            // or #. One optional schema prefix is allowed, e.g. "HIS.T_CODEX_DETAIL". The name is
            // trimmed first, and null or anything else throws ArgumentException.
            if (value == null || !Regex.IsMatch(value, @"^[A-Za-z_][A-Za-z0-9_$#]*(\.[A-Za-z_][A-Za-z0-9_$#]*)?$"))
            {
                // The message shows the name as passed, before trimming.
                throw new ArgumentException("Invalid SQL identifier: " + name);
            }
            // The trimmed name is what goes into the SQL.
            return value;
        }

        /// <summary>
        /// 查询医材信息（供药剂界面查询条码使用）
        /// </summary>
        /// <param name="barCode">条码</param>
        /// <returns>医材信息</returns>
        public DataSet FindMaterialInfo(string barCode)
        {
            try
            {
                string sqlString = "";
                // Matches the barcode exactly, only among '医材' items, and does not filter on
                // STOPFLAG.
                CodexChildData ds = new CodexChildData();
                // This selects * from two tables that share column names such as LEECHDOMNO and
                // SPELLNO. The adapter decides how those duplicates are named in ds.
                sqlString = " SELECT * FROM T_CODEX_DETAIL AS TD,T_CODEX AS TC WHERE TC.LEECHDOMCLASS = '医材' "
                          + " AND TD.LEECHDOMNO = TC.LEECHDOMNO AND TD.BARCODE = :BARCODE  ";
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add(":BARCODE", barCode);
                // The result is stored under "T_CODEX_DETAIL" in a CodexChildData, like
                // FindCodexByBarcode, but with the master's columns added.
                data.ExecuteDataset(sqlString, paras, ds, "T_CODEX_DETAIL");

                return ds;
            }
            catch (Exception e)
            {
                //异常处理
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
