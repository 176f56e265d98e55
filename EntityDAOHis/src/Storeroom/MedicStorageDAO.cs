/*
 * Keeps per-pharmacy drug stock rows in T_MEDIC_STORAGE up to date and reads them back, all
 * through the injected IDataAccess. insertEntity walks the rows of the first table of a DataSet.
 * For each row it either adds AMOUNT onto a matching stock row or inserts a new one, using
 * insertPrepare to build the INSERT and, when needed, to write a newly numbered batch serial into
 * the row. updateEntity rewrites descriptive columns of rows keyed by drug number, batch serial
 * and pharmacy id. The Find methods fill a MedicStorageData table named T_MEDIC_STORAGE with one
 * pharmacy's stock joined to catalogue tables, optionally narrowed by a search text.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Storeroom;

namespace EntityDAO.His.Storeroom
{
    public partial class MedicStorageDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the IDataAccess constructor. The parameterless constructor leaves it null,
        /// and every insert, update and find call uses it, so an instance built that way cannot do
        /// database work.
        /// </summary>
        private IDataAccess data = null;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MedicStorageDAO()
        {
        }
        public MedicStorageDAO(IDataAccess Data)
        {
            data = Data;
        }
        #region IEntityDAO 成员

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        /// <summary>
        /// Each row takes the first matching path: a serial containing "PC" adds to or recreates
        /// that exact serial; BATCHCALCULATE "1" always inserts a new serial; otherwise it looks up
        /// an existing serial by price fields (plus BATCHNO when batch management is on) and adds
        /// to it, or inserts a new serial if none is found. Rows are edited in place, so the
        /// caller's DataSet ends up holding the serial used and NEWBATCHSERIAL.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            string sqlstr;
            string batchserial;
            object obj;
            int iReturn;
            QueryParameterCollection qpc = new QueryParameterCollection();
            SqlStruct sqlstr1 = null;
            try
            {
                //检查药库药房药柜设置是否启用批号管理
                //1-启用  0-不启用
                string batchflag = Sylatro.Framework.Common.SystemInfo.SystemConfigs["药库是否启用批号管理"].DefaultValue.Trim();
                // batchflag is read once before the loop, so every row in one call follows the
                // same setting. Only the exact trimmed value "1" selects the lookup that includes
                // BATCHNO; any other value selects the price-only lookup.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // "PC" is the prefix insertPrepare gives to generated serials, so a row
                    // already carrying such a serial is matched on that serial alone, with no
                    // price or batch-number comparison. IndexOf is case-sensitive here, so "pc"
                    // does not take this path.
                    if (row["BATCHSERIAL"].ToString().IndexOf("PC") != -1)//盘点出来的无需计算
                    {
                        sqlstr = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                        sqlstr += " AND PHARMACYID=:PHARMACYID";

                        qpc.Clear();
                        // Convert.ToInt32 throws on DBNull or non-numeric text, which ends the
                        // whole call through the catch below. A fractional amount is rounded to
                        // even (2.5 becomes 2, 3.5 becomes 4). A negative amount lowers the stored
                        // stock.
                        qpc.Add(":AMOUNT", Convert.ToInt32(row["AMOUNT"]));
                        qpc.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().Trim());
                        qpc.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString().Trim());                    
                        qpc.Add(":PHARMACYID", row["PHARMACYID"].ToString());


                        iReturn = data.ExecuteNonQuery(sqlstr, qpc);
                        // No row had this serial in this pharmacy. insertPrepare(row, false) keeps
                        // the row's own serial, so the INSERT recreates the stock row under
                        // exactly that serial, with NEWBATCHSERIAL set to false.
                        if (iReturn == 0)
                        {
                            sqlstr1 = insertPrepare(row, false);
                            data.ExecuteNonQuery(row, sqlstr1);
                        }
                        // Skips the batch-management checks below, which would otherwise look the
                        // row up again by price and could move it to a different serial.
                        continue;
                    }
                    // The string "1" turns off merging: a new PC serial is always generated and
                    // inserted, even when a row with identical prices and batch number already
                    // exists.
                    if (row["BATCHCALCULATE"].ToString() == "1")//一批一算
                    {
                        data.ExecuteNonQuery(row, insertPrepare(row, true));
                        continue;
                    }
                    if (batchflag == "1")//启用药库批号管理
                    {
                        // Matches on drug, batch number, both prices, pharmacy and stock unit.
                        // Descending order puts the highest serial first, so when several rows
                        // match, the amount goes to the most recent serial.
                        sqlstr = "SELECT BATCHSERIAL FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO"
                                + " AND BATCHNO=:BATCHNO AND BUYPRICE=:BUYPRICE AND WHOLESALEPRICE=:WHOLESALEPRICE"
                                + " AND PHARMACYID = :PHARMACYID  AND STOCKUNITID = :STOCKUNITID"
                                + " ORDER BY BATCHSERIAL DESC";

                        qpc.Clear();
                        qpc.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString());
                        qpc.Add(":BATCHNO", row["BATCHNO"].ToString());
                        qpc.Add(":BUYPRICE", row["BUYPRICE"].ToString());
                        qpc.Add(":WHOLESALEPRICE", row["WHOLESALEPRICE"].ToString());
                        qpc.Add(":PHARMACYID", row["PHARMACYID"].ToString());
                        qpc.Add(":STOCKUNITID", row["STOCKUNITID"].ToString());

                        obj = data.ExecuteScalar(sqlstr, qpc);
                        // A null result means no row matched. A DBNull serial also ends up empty,
                        // because DBNull.ToString() returns an empty string, so both cases fall
                        // into the insert branch.
                        if (obj == null)
                            batchserial = string.Empty;
                        else
                            batchserial = obj.ToString();
                        if (batchserial == string.Empty)
                        {
                            // insertPrepare must run before the execute call, because it writes
                            // the generated serial into the row, and the INSERT reads BATCHSERIAL
                            // from that row.
                            sqlstr1 = insertPrepare(row, true);
                            data.ExecuteNonQuery(row, sqlstr1);
                        }
                        else
                        {
                            // The found serial is written back so that both the caller and a
                            // fallback INSERT below use it, and NEWBATCHSERIAL false marks that no
                            // serial was generated.
                            row.BeginEdit();
                            row["BATCHSERIAL"] = batchserial;
                            row["NEWBATCHSERIAL"] = false;
                            row.EndEdit();

                            // The WHERE clause repeats the lookup's batch number and price filters
                            // but not STOCKUNITID. The update therefore targets the serial just
                            // found, as long as those columns still hold the same values.
                            sqlstr = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                            sqlstr += " AND PHARMACYID=:PHARMACYID";
                            sqlstr += " AND BATCHNO=:BATCHNO";
                            sqlstr += " AND BUYPRICE=:BUYPRICE AND WHOLESALEPRICE=:WHOLESALEPRICE ";

                            qpc.Clear();
                            qpc.Add(":AMOUNT", Convert.ToInt32(row["AMOUNT"]));
                            qpc.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().Trim());
                            qpc.Add(":BATCHSERIAL", batchserial.Trim());
                            qpc.Add(":PHARMACYID", row["PHARMACYID"].ToString());

                            qpc.Add(":BATCHNO", row["BATCHNO"].ToString());
                            qpc.Add(":BUYPRICE", row["BUYPRICE"].ToString());
                            qpc.Add(":WHOLESALEPRICE", row["WHOLESALEPRICE"].ToString());

                            iReturn = data.ExecuteNonQuery(sqlstr, qpc);
                            // If the UPDATE touches no row, for example because the found row
                            // changed after the SELECT, the row is inserted under the found serial
                            // instead of a new one.
                            if (iReturn <= 0)
                            {
                                sqlstr1 = insertPrepare(row, false);
                                data.ExecuteNonQuery(row, sqlstr1);
                            }

                        }
                    }
                    else
                    {
                        // Without batch management, BATCHNO is left out of the match. Receipts
                        // that differ only in batch number therefore add to the same serial, and
                        // that serial keeps the batch number it was created with.
                        sqlstr = "SELECT BATCHSERIAL FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO"
                                + " AND BUYPRICE=:BUYPRICE AND WHOLESALEPRICE=:WHOLESALEPRICE "
                                + " AND PHARMACYID = :PHARMACYID  AND STOCKUNITID = :STOCKUNITID"
                                + " ORDER BY BATCHSERIAL DESC";

                        qpc.Clear();
                        qpc.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString());
                        qpc.Add(":BUYPRICE", row["BUYPRICE"].ToString());
                        qpc.Add(":WHOLESALEPRICE", row["WHOLESALEPRICE"].ToString());
                        qpc.Add(":PHARMACYID", row["PHARMACYID"].ToString());
                        qpc.Add(":STOCKUNITID", row["STOCKUNITID"].ToString());

                        obj = data.ExecuteScalar(sqlstr, qpc);
                        if (obj == null)
                            batchserial = string.Empty;
                        else
                            batchserial = obj.ToString();
                        if (batchserial == string.Empty)
                        {
                            sqlstr1 = insertPrepare(row, true);
                            data.ExecuteNonQuery(row, sqlstr1);
                        }
                        else
                        {
                            row.BeginEdit();
                            row["BATCHSERIAL"] = batchserial;
                            row["NEWBATCHSERIAL"] = false;
                            row.EndEdit();

                            // BATCHNO is not in SET or WHERE here, so the incoming row's batch
                            // number is not written when merging.
                            sqlstr = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                            sqlstr += " AND PHARMACYID=:PHARMACYID";
                            sqlstr += " AND BUYPRICE=:BUYPRICE AND WHOLESALEPRICE=:WHOLESALEPRICE ";

                            qpc.Clear();
                            qpc.Add(":AMOUNT", Convert.ToInt32(row["AMOUNT"]));
                            qpc.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().Trim());
                            qpc.Add(":BATCHSERIAL", batchserial.Trim());
                            qpc.Add(":PHARMACYID", row["PHARMACYID"].ToString());
                            qpc.Add(":BUYPRICE", row["BUYPRICE"].ToString());
                            qpc.Add(":WHOLESALEPRICE", row["WHOLESALEPRICE"].ToString());

                            iReturn = data.ExecuteNonQuery(sqlstr, qpc);
                            if (iReturn <= 0)
                            {
                                sqlstr1 = insertPrepare(row, false);
                                // The fallback INSERT carries the row's BATCHNO, unlike the
                                // merging UPDATE above.
                                data.ExecuteNonQuery(row, sqlstr1);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure in any row, including a bad AMOUNT or a missing column, ends
                // processing of the remaining rows. Statements already run for earlier rows are
                // not undone here.
                throw new LogonException(e.Message, e); ;
            }
        }

        /// <summary>
        /// Only the descriptive columns are rewritten. AMOUNT is not in the SET list, and the three
        /// key columns only locate the row, so a row whose key has no match changes nothing and
        /// raises no error.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                //结构SQLStruct
                SqlStruct sqlstr = new SqlStruct();

                //SqlString赋值
                sqlstr.SqlString = "UPDATE T_MEDIC_STORAGE SET BATCHNO=@BATCHNO,BUYPRICE=@BUYPRICE,WHOLESALEPRICE=@WHOLESALEPRICE,"
                            + "PERIODVALIDITY=@PERIODVALIDITY,PUTPLACE=@PUTPLACE,STOCKUNITID=@STOCKUNITID,BANSELL=@BANSELL"
                            + " where  LEECHDOMNO=@LEECHDOMNO and BATCHSERIAL=@BATCHSERIAL and PHARMACYID=@PHARMACYID";

                // Each ParamField pairs an @ placeholder in SqlString with the row column of the
                // same name. The row passed to ExecuteNonQuery therefore supplies the values, and
                // its schema must contain all ten columns.
                ParamField[] param = new ParamField[10];

                param[0] = new ParamField("@BATCHNO", "BATCHNO");
                param[1] = new ParamField("@BUYPRICE", "BUYPRICE");
                param[2] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                param[3] = new ParamField("@PERIODVALIDITY", "PERIODVALIDITY");
                param[4] = new ParamField("@PUTPLACE", "PUTPLACE");
                param[5] = new ParamField("@STOCKUNITID", "STOCKUNITID");
                param[6] = new ParamField("@BANSELL", "BANSELL");

                param[7] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                param[8] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                param[9] = new ParamField("@PHARMACYID", "PHARMACYID");


                //结构赋值
                sqlstr.ParamFields = param;

                // This reads the table by name, whereas insertEntity reads Tables[0]. A DataSet
                // without a T_MEDIC_STORAGE table makes the indexer return null and fails at Rows,
                // which surfaces as the LogonException below.
                foreach (DataRow de in entityData.Tables["T_MEDIC_STORAGE"].Rows)
                {
                    data.ExecuteNonQuery(de, sqlstr);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException("更新失败！" + ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
        }
        /// <summary>
        /// 预先处置进库表需要的变量信息
        /// </summary>
        /// <param name="row"></param>
        /// <param name="IsNewBatchSerial">是否新批号</param>
        /// <returns></returns>
        private SqlStruct insertPrepare(DataRow row, bool IsNewBatchSerial)
        {
            string maxoperationno;
            string sqlstr;
            SqlStruct sqlstruct = new SqlStruct();

            // The edit is finished before the SqlStruct is built, so by the time the caller
            // executes it the row already holds the serial that the INSERT will bind.
            row.BeginEdit();
            if (IsNewBatchSerial)
            {
                // GetMaxOperationNo is asked for the next number under the "PC" key. For example,
                // "123" is padded to "00000123" and becomes "PC00000123". PadLeft never truncates,
                // so a number longer than eight digits keeps its full length.
                maxoperationno = OperationNo.GetMaxOperationNo(data, "PC").PadLeft(8, '0');//PC表示新批号
                maxoperationno = "PC" + maxoperationno;
                row["BATCHSERIAL"] = maxoperationno;
                row["NEWBATCHSERIAL"] = true;
            }
            else
            {
                // The existing BATCHSERIAL is kept as it is, so it must already be set on the row
                // for the INSERT to carry a serial.
                row["NEWBATCHSERIAL"] = false;
            }

            row.EndEdit();

            // BANSELL is not listed, so a newly inserted stock row leaves it to the table's
            // default. FindbyCustom accepts an empty or null BANSELL as sellable.
            sqlstr = "INSERT INTO T_MEDIC_STORAGE (LEECHDOMNO,BATCHSERIAL,PHARMACYID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,STOCKUNITID,PERIODVALIDITY,PUTPLACE)";
            sqlstr += " VALUES (@LEECHDOMNO,@BATCHSERIAL,@PHARMACYID,@BATCHNO,@BUYPRICE,@WHOLESALEPRICE,@AMOUNT,@STOCKUNITID,@PERIODVALIDITY,@PUTPLACE)";

            sqlstruct.SqlString = sqlstr;

            ParamField[] paramf = new ParamField[10];
            paramf[0] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
            paramf[1] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
            paramf[2] = new ParamField("@PHARMACYID", "PHARMACYID");
            paramf[3] = new ParamField("@BATCHNO", "BATCHNO");
            paramf[4] = new ParamField("@BUYPRICE", "BUYPRICE");
            paramf[5] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
            paramf[6] = new ParamField("@AMOUNT", "AMOUNT");
            paramf[7] = new ParamField("@STOCKUNITID", "STOCKUNITID");
            paramf[8] = new ParamField("@PERIODVALIDITY", "PERIODVALIDITY");
            paramf[9] = new ParamField("@PUTPLACE", "PUTPLACE");

            sqlstruct.ParamFields = paramf;

            return sqlstruct;
        }

        /// <summary>
        /// Returns every stock row of the given pharmacy, plus catalogue fields, into the
        /// T_MEDIC_STORAGE table of a new MedicStorageData. The join is inner, so storage rows with
        /// no catalogue detail entry are dropped.
        /// </summary>
        public DataSet FindAllByID(string ykID)
        {
            try
            {
                // Inside subquery B several names are aliases: LEECHDOMDETAILNO is exposed as
                // LEECHDOMNO (the join key to A), TRADENAME as LEECHDOMNAME, and T_CODEX.SPELLNO
                // as CODENO. PACKRETAILPRICE is rounded to two places, for example 10 × 1.235 =
                // 12.35.
                string sqlstr = "SELECT A.*,B.LEECHDOMNAME,B.CURRENCYNAME,B.LEECHDOMALIAS,B.PRODUCTAREA "
                        + ",B.SPELLNO,B.SPECS,B.PACK,B.UNIT, B.RETAILPRICE "
                        + ",B.BATCHCALCULATE,B.CHANGERATIO,B.DOSAGETYPE,ROUND(B.CHANGERATIO*B.RETAILPRICE,2) "
                        + " PACKRETAILPRICE, B.CUSTOMNO,B.OUTPATIENTUNIT,B.INHOSPITALUNIT,B.ALIASNO FROM T_MEDIC_STORAGE A, "
                        + " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
                        + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                        + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                        + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                        + " LEECHDOMDETAILNO "
                        + " LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                        + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                        + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                        + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                        + " BATCHCALCULATE, TRADENAME "
                        + " LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                        + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO "
                        + " CODENO "
                        + " FROM T_CODEX ,T_CODEX_DETAIL "
                        + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                        + " ) B "
                        + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID";

                MedicStorageData dstorage;
                dstorage = new MedicStorageData();

                QueryParameterCollection qpc = new QueryParameterCollection();

                qpc.Clear();
                qpc.Add(":PHARMACYID", ykID);
                // The result table is named T_MEDIC_STORAGE, the same name updateEntity looks up,
                // so a DataSet filled here can be passed back for updates.
                data.ExecuteDataset(sqlstr, qpc, dstorage, "T_MEDIC_STORAGE");

                return dstorage;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// With an empty or null search text, returns all stock of the pharmacy. Otherwise it
        /// returns only rows whose drug number equals the text, or whose code, spelling, custom,
        /// stroke, alias or barcode fields start with it. Results are sorted by name, then amount.
        /// </summary>
        public DataSet FindStoreInfobyCustom(string strValue, string ykID)
        {
            string sqlstr = "";
            MedicStorageData dstorage;
            dstorage = new MedicStorageData();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                // The empty check comes first, but == on strings also handles null, so a null text
                // safely takes the unfiltered branch.
                if (strValue == string.Empty || strValue == null)
                {
                    // The joins to T_MEDICARE_CLASS and T_STOCK_UNIT are inner, so stock rows
                    // whose medicare type or stock unit has no match are left out. MEDICARETYPE is
                    // the class name, taken through the C.MEDICARECLASS alias. MONEY is retail
                    // price times amount, and here PACKRETAILPRICE is not rounded.
                    sqlstr = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME "
                                + ",B.PRODUCTAREA ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.PHARMACYID"
                                + ",A.BATCHNO,A.BUYPRICE, A.WHOLESALEPRICE,B.RETAILPRICE "
                                + ",A.AMOUNT,A.STOCKUNITID,E.UNITNAME,A.PERIODVALIDITY,B.LEECHDOMALIAS,B.MEDICARETYPE"
                                + ",B.TOPWHOLESALEPRICE,B.TOPBUYPRICE,B.TOPRETAILPRICE,A.PUTPLACE"
                                + ",B.BATCHCALCULATE,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,B.RETAILPRICE*B.CHANGERATIO "
                                + " PACKRETAILPRICE, B.RETAILPRICE*A.AMOUNT "
                                + " MONEY FROM T_MEDIC_STORAGE A, "
                                + " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
                                + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                                + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                                + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                                + " LEECHDOMDETAILNO "
                                + " LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                                + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, C.MEDICARECLASS "
                                + " MEDICARETYPE, BID , "
                                + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                                + " BATCHCALCULATE, TRADENAME "
                                + " LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                                + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO "
                                + " CODENO, "
                                + " T_CODEX_DETAIL.TOPWHOLESALEPRICE,T_CODEX_DETAIL.TOPBUYPRICE,T_CODEX_DETAIL.TOPRETAILPRICE "
                                + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS C "
                                + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.MEDICARETYPE=C.MEDICAREID "
                                + " ) B "
                                + " ,T_STOCK_UNIT E "
                                + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID AND A.STOCKUNITID=E.STOCKUNITID "
                                + " ORDER BY LEECHDOMNAME,AMOUNT";

                    qpc.Clear();
                    qpc.Add(":PHARMACYID", ykID);
                    data.ExecuteDataset(sqlstr, qpc, dstorage, "T_MEDIC_STORAGE");
                }
                else
                {
                    sqlstr = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME "
                            + ",B.PRODUCTAREA ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.PHARMACYID"
                            + ",A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE,A.AMOUNT"
                            + ",A.STOCKUNITID,E.UNITNAME,A.PERIODVALIDITY,B.LEECHDOMALIAS,B.MEDICARETYPE"
                            + ",B.TOPWHOLESALEPRICE,B.TOPBUYPRICE,B.TOPRETAILPRICE,A.PUTPLACE"
                            + ",B.BATCHCALCULATE,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,B.RETAILPRICE*B.CHANGERATIO "
                            + " PACKRETAILPRICE, B.RETAILPRICE*A.AMOUNT "
                            + " MONEY FROM T_MEDIC_STORAGE A, "
                            + " ( SELECT CURRENCYNAME, LEECHDOMCHEMNAME, "
                            + " T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                            + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                            + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                            + " LEECHDOMDETAILNO "
                            + " LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                            + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                            + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, C.MEDICARECLASS "
                            + " MEDICARETYPE, BID , "
                            + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                            + " BATCHCALCULATE, TRADENAME "
                            + " LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                            + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO "
                            + " CODENO, "
                            + " T_CODEX_DETAIL.TOPWHOLESALEPRICE,T_CODEX_DETAIL.TOPBUYPRICE,T_CODEX_DETAIL.TOPRETAILPRICE "
                            + " FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS C "
                            + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and T_CODEX_DETAIL.MEDICARETYPE=C.MEDICAREID "
                            + " ) B "
                            + " ,T_STOCK_UNIT E  "
                            + " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID AND A.STOCKUNITID=E.STOCKUNITID AND (";

                    // The drug number must match exactly, while the other fields match by prefix.
                    // B.CODENO is T_CODEX.SPELLNO, and B.LEECHDOMNO is the detail number, through
                    // the aliases in B.
                    sqlstr += "A.LEECHDOMNO = :UPPERVALUE";
                    sqlstr += " OR A.LEECHDOMNO = :LOWERVALUE";
                    sqlstr += " OR B.CODENO LIKE :UPPER";
                    sqlstr += " OR B.CODENO LIKE :LOWER";
                    sqlstr += " OR B.SPELLNO LIKE :UPPER";
                    sqlstr += " OR B.SPELLNO LIKE :LOWER";
                    sqlstr += " OR B.CUSTOMNO LIKE :UPPER";
                    sqlstr += " OR B.CUSTOMNO LIKE :LOWER";
                    sqlstr += " OR B.STROKENO LIKE :UPPER";
                    sqlstr += " OR B.STROKENO LIKE :LOWER";
                    sqlstr += " OR B.ALIASNO LIKE :UPPER";
                    sqlstr += " OR B.ALIASNO LIKE :LOWER";
                    sqlstr += " OR B.BARCODE LIKE :UPPER";
                    sqlstr += " OR B.BARCODE LIKE :LOWER)"
                        + " ORDER BY LEECHDOMNAME,AMOUNT";

                    qpc.Clear();
                    qpc.Add(":PHARMACYID", ykID);
                    // Both upper and lower forms are bound, so stored codes in either case match.
                    // For "ab", :UPPER is "AB%" and :LOWER is "ab%". A stored value in mixed case,
                    // such as "Ab12", matches neither.
                    qpc.Add(":UPPERVALUE", strValue.ToUpper());
                    qpc.Add(":LOWERVALUE", strValue.ToLower());
                    qpc.Add(":UPPER", strValue.ToUpper() + "%");
                    qpc.Add(":LOWER", strValue.ToLower() + "%");
                    data.ExecuteDataset(sqlstr, qpc, dstorage, "T_MEDIC_STORAGE");
                }


                return dstorage;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }

        /// <summary>
        /// Lists stock that can be handed out from one pharmacy. It keeps only rows with AMOUNT
        /// above zero, BANSELL equal to '否', empty or null, and a STOPFLAG other than 1. An empty
        /// or null text lists all of these rows, and any other text narrows them by prefix.
        /// </summary>
        public DataSet FindbyCustom(string strValue, string ykID)
        {
            string sqlstr = "";
            MedicStorageData dstorage;
            dstorage = new MedicStorageData();
            QueryParameterCollection qpc = new QueryParameterCollection();
            try
            {
                if (strValue == string.Empty || strValue == null)
                {
                    // The stock unit name comes through a LEFT JOIN, so a stock row without a
                    // matching unit is kept with a null UNITNAME. TD.TRADENAME is exposed as
                    // LEECHDOMNAME and TD.ALIASNO as STROKENO, while ALIASNO itself comes from TC.
                    // A null STOPFLAG fails STOPFLAG<>1, which also drops that row.
                    sqlstr = " SELECT A.*,TD.TRADENAME "
                        + " LEECHDOMNAME,TC.CURRENCYNAME "
                        + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.STOPFLAG, "
                        + " TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS "
                        + " MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE, "
                        + " TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE, "
                        + " TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO "
                        + " STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE, "
                        + " ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2) "
                        + " PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT "
                        + " MONEY,TD.APPENDPRICE,TC.RECIPROCITY,A.UNITNAME "
                        + " ,TC.LEECHDOMUSE "
                        + " ,TD.BID "
                        + " FROM ( "
                        + " SELECT T_MEDIC_STORAGE.*,T_STOCK_UNIT.UNITNAME "
                        + " FROM T_MEDIC_STORAGE LEFT JOIN "
                        + " T_STOCK_UNIT "
                        + " ON T_MEDIC_STORAGE.STOCKUNITID =T_STOCK_UNIT.STOCKUNITID "
                        + " ) A, "
                        + " T_CODEX TC,T_CODEX_DETAIL TD,T_MEDICARE_CLASS C "
                        + " WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO "
                        + " AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                        + " AND TD.MEDICARETYPE=C.MEDICAREID AND A.AMOUNT > 0 "
                        + " AND TD.STOPFLAG<>1 "
                        + " ORDER BY TD.TRADENAME,A.AMOUNT ";

                    qpc.Clear();
                    qpc.Add(":PHARMACYID", ykID);
                    data.ExecuteDataset(sqlstr, qpc, dstorage, "T_MEDIC_STORAGE");
                }
                else
                {
                    // Unlike FindStoreInfobyCustom, there is no exact drug-number match and no
                    // stroke-number field. Only catalogue alias, spelling, custom code, detail
                    // alias and barcode are searched, each by prefix.
                    sqlstr = "SELECT A.*,TD.TRADENAME "
                        + " LEECHDOMNAME,TC.CURRENCYNAME "
                        + ",TD.PRODUCTAREA ,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE,TC.LEECHDOMALIAS,C.MEDICARECLASS "
                        + " MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE,RATIFYNO,REGISTERBRAND,TC.MANAGETYPE,TD.BARCODE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.SPELLNO,TC.ALIASNO,TD.CUSTOMNO,TD.ALIASNO "
                        + " STROKENO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,ROUND(TD.CHANGERATIO * TD.RETAILPRICE,2) "
                        + " PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT "
                        + " MONEY,TD.APPENDPRICE,TC.RECIPROCITY,A.UNITNAME "
                        + " ,TC.LEECHDOMUSE "
                        + " ,TD.BID "
                        + " FROM ( "
                        + " SELECT T_MEDIC_STORAGE.*,T_STOCK_UNIT.UNITNAME "
                        + " FROM T_MEDIC_STORAGE LEFT JOIN "
                        + " T_STOCK_UNIT "
                        + " ON T_MEDIC_STORAGE.STOCKUNITID =T_STOCK_UNIT.STOCKUNITID "
                        + " ) A, "
                        + " T_CODEX tc,T_CODEX_DETAIL td,T_MEDICARE_CLASS C WHERE A.PHARMACYID=:PHARMACYID AND A.LEECHDOMNO=TD.LEECHDOMDETAILNO "
                        + " AND (A.BANSELL = '否' OR A.BANSELL = '' OR A.BANSELL IS NULL) AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.MEDICARETYPE=C.MEDICAREID AND A.AMOUNT > 0 AND (TC.ALIASNO LIKE :UPPER OR TC.ALIASNO LIKE :LOWER OR TD.SPELLNO LIKE :UPPER OR TD.SPELLNO LIKE :LOWER OR TD.CUSTOMNO LIKE :UPPER OR TD.CUSTOMNO LIKE :LOWER OR TD.ALIASNO LIKE :UPPER OR TD.ALIASNO LIKE :LOWER OR TD.BARCODE LIKE :UPPER OR TD.BARCODE LIKE :LOWER) AND TD.STOPFLAG<>1 ORDER BY TD.TRADENAME,A.AMOUNT";

                    qpc.Add(":PHARMACYID", ykID);
                    // For "ab", :UPPER is "AB%" and :LOWER is "ab%". The same two names are reused
                    // in every LIKE of the query.
                    qpc.Add(":UPPER", strValue.ToUpper() + "%");
                    qpc.Add(":LOWER", strValue.ToLower() + "%");

                    data.ExecuteDataset(sqlstr, qpc, dstorage, "T_MEDIC_STORAGE");
                }
                return dstorage;
            }
            catch (Exception e)
            {
                throw new LogonException("提取数据失败！" + e.Message, e);
            }
        }
        #endregion
    }
}
