/*
 * Reads and writes discard bills, each held as a two-table DataSet: table 0 carries the T_DISCARD
 * master row and table 1 carries the numbered T_LIST_DISCARD detail lines. Writes go through the
 * IDataAccess given to the constructor, using SqlGenerator for statements built from a DataTable
 * and hand-written parameterised SQL for detail lines, and most writes throw when no row was
 * affected. Lookups fill the master table first and then its lines, joined to the drug catalogue
 * and to a stock table. Report queries total audited discards by class or by drug over a time
 * range. After audit, UpdataStorageMidst adds each line's quantity and money into the day's
 * business-midst records through BusinessMidstDAO. Every public method catches any exception and
 * rethrows it as a LogonException that keeps the original message and holds the original as its
 * inner exception.
 */
namespace EntityDAO.His.Storeroom
{
    using EntityData.His.Storeroom;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using Sylatro.Framework.Common;
    using System;
    using System.Data;
    using EntityDAO.His.Common;
    using EntityData.His.Common;

    /// <summary>
    /// Implements IEntityDAO for discard bills. Every database call goes through the data field, so
    /// an instance should be built with the IDataAccess constructor before its query methods are
    /// used.
    /// </summary>
    public class ListDiscardDAO : IEntityDAO
    {
        /// <summary>
        /// Connection wrapper shared by every query in this class. UpdataStorageMidst also hands it
        /// to BusinessMidstDAO, so those writes go through the same object. It stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null. Any method that then reaches this.data fails with a
        /// NullReferenceException, which the method rewraps as a LogonException.
        /// </summary>
        public ListDiscardDAO()
        {
        }

        /// <summary>
        /// Stores the given data-access object, which every later call on this instance uses.
        /// </summary>
        public ListDiscardDAO(IDataAccess dbCon)
        {
            this.data = dbCon;
        }

        /// <summary>
        /// Writes a new bill. Row 0 of table 0 becomes the T_DISCARD master through SqlGenerator,
        /// and then each row of table 1 is inserted into T_LIST_DISCARD. The detail DataRows are
        /// changed in place (DISCARDNO, SMALLDISCARDNO and MONEY), so the caller sees the values
        /// that were written. Rows already written before a failure are not removed by this method.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // DISCARDDEPTNAME is the office name that the lookup queries add as an alias from
                // T_OFFICE; it is not a T_DISCARD column. It is removed from the caller's table
                // before the generator takes the table, and the removal stays on the passed
                // DataSet.
                if (entityData.Tables[0].Columns["DISCARDDEPTNAME"] != null)
                {
                    entityData.Tables[0].Columns.Remove("DISCARDDEPTNAME");
                }
                SqlGenerator generator = SqlGenerator.Instance();
                // The statement is generated from table 0 and bound only to its first row, so any
                // further master rows are ignored.
                SqlStruct sqlStru = generator.GenerateSql(entityData.Tables[0], SqlOperationType.Insert);
                int i = this.data.ExecuteNonQuery(entityData.Tables[0].Rows[0], sqlStru);
                // Zero affected rows counts as failure. The LogonException thrown here is caught
                // below and wrapped once more.
                if (i == 0)
                {
                    throw new LogonException("插入没有成功");
                }
                // Line numbers restart at 1 on every insert, so a bill with three detail rows gets
                // SMALLDISCARDNO 1, 2 and 3 whatever those rows held before.
                int smallDiscardNo = 1;
                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    // Twelve named placeholders. Each is bound through a ParamField to the column
                    // of the same name in the current row, so this column list and the paramFields
                    // array below must stay in step.
                    string sql = "INSERT INTO T_LIST_DISCARD (DISCARDNO,SMALLDISCARDNO,LEECHDOMNO,BATCHSERIAL, " + "BATCHNO,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,DISCARDAMOUNT,MONEY,PERIODVALIDITY,DISCARDCAUSE) " + "VALUES (@DISCARDNO,@SMALLDISCARDNO,@LEECHDOMNO,@BATCHSERIAL, " + "@BATCHNO,@BUYPRICE,@WHOLESALEPRICE,@RETAILPRICE,@DISCARDAMOUNT,@MONEY,@PERIODVALIDITY,@DISCARDCAUSE)";
                    // Ties the line to its master and overwrites any DISCARDNO the detail row
                    // already carried.
                    row["DISCARDNO"] = entityData.Tables[0].Rows[0]["DISCARDNO"];
                    row["SMALLDISCARDNO"] = smallDiscardNo;
                    sqlStru = new SqlStruct();
                    sqlStru.SqlString = sql;
                    // The array length must match the number of placeholders in the statement
                    // above.
                    ParamField[] paramFields = new ParamField[12];
                    // MONEY is recomputed as retail price times quantity, rounded to two places:
                    // RETAILPRICE 1.25 with DISCARDAMOUNT 4 gives 5.00. Any MONEY the caller
                    // supplied is replaced. Convert.ToInt32 rounds a fractional amount to a whole
                    // number first, and a DBNull price or amount throws.
                    row["MONEY"] = DecimalRound.Round(Convert.ToDecimal(row["RETAILPRICE"]) * Convert.ToInt32(row["DISCARDAMOUNT"]), 2);
                    paramFields[0] = new ParamField("@DISCARDNO", "DISCARDNO");
                    paramFields[1] = new ParamField("@SMALLDISCARDNO", "SMALLDISCARDNO");
                    paramFields[2] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                    paramFields[3] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                    paramFields[4] = new ParamField("@BATCHNO", "BATCHNO");
                    paramFields[5] = new ParamField("@BUYPRICE", "BUYPRICE");
                    paramFields[6] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                    paramFields[7] = new ParamField("@RETAILPRICE", "RETAILPRICE");
                    paramFields[8] = new ParamField("@DISCARDAMOUNT", "DISCARDAMOUNT");
                    paramFields[9] = new ParamField("@MONEY", "MONEY");
                    paramFields[10] = new ParamField("@PERIODVALIDITY", "PERIODVALIDITY");
                    paramFields[11] = new ParamField("@DISCARDCAUSE", "DISCARDCAUSE");
                    sqlStru.ParamFields = paramFields;
                    // ExecuteNonQuery reads the value for each @ placeholder from the mapped
                    // column of this row.
                    int affectedRows = this.data.ExecuteNonQuery(row, sqlStru);
                    if (affectedRows == 0)
                    {
                        throw new LogonException("插入没有成功");
                    }
                    smallDiscardNo++;
                }
            }
            catch (Exception exception)
            {
                // Every failure, including the LogonException thrown inside the try, reaches the
                // caller as a new LogonException with the same message and the original as inner
                // exception.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletes a bill. Each detail row of table 1 is removed with a generated DELETE, and the
        /// master in table 0 is removed last. A detail row that matches nothing in the database
        /// stops the method before the master is touched, and deletes already done stay done.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // RejectChanges undoes pending edits across the whole DataSet. Rows the caller
                // marked Deleted come back, rows Added since the last AcceptChanges are dropped,
                // and modified rows return to their loaded values. As a result, the generated
                // DELETE keys on what came from the database, and every row can still be read.
                entityData.RejectChanges();
                SqlGenerator generator = SqlGenerator.Instance();
                // One statement is generated for table 1 and reused for every detail row; each run
                // binds that row's values.
                SqlStruct sqlStru = generator.GenerateSql(entityData.Tables[1], SqlOperationType.Delete);
                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    int affectedRows = this.data.ExecuteNonQuery(row, sqlStru);
                    if (affectedRows == 0)
                    {
                        throw new LogonException("删除没有成功");
                    }
                }
                // The master is deleted last. When table 1 is empty the loop does nothing and only
                // the master is deleted.
                sqlStru = generator.GenerateSql(entityData.Tables[0], SqlOperationType.Delete);
                int i = this.data.ExecuteNonQuery(entityData.Tables[0].Rows[0], sqlStru);
                if (i == 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Saves an edited bill. The master is written with a generated UPDATE, and then each
        /// detail row is inserted, deleted or updated according to its RowState; Unchanged rows are
        /// skipped. AcceptChanges runs only after every statement has succeeded.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Drops the same display-only office-name column as insertEntity, tested with
                // Columns.Contains instead of a null check on the indexer.
                if (entityData.Tables[0].Columns.Contains("DISCARDDEPTNAME"))
                {
                    entityData.Tables[0].Columns.Remove("DISCARDDEPTNAME");
                }
                SqlGenerator generator = SqlGenerator.Instance();
                SqlStruct sqlStru = generator.GenerateSql(entityData.Tables[0], SqlOperationType.Update);
                // Only row 0 of table 0 is bound to the generated UPDATE.
                int i = this.data.ExecuteNonQuery(entityData.Tables[0].Rows[0], sqlStru);
                // DataTable.Rows still includes rows marked Deleted until AcceptChanges is called,
                // which is how the Deleted case below sees them.
                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    switch (row.RowState)
                    {
                        // Added lines are inserted with the DISCARDNO, SMALLDISCARDNO and MONEY
                        // they already hold. Nothing here numbers them or recomputes MONEY, so the
                        // caller must fill those columns before calling.
                        case DataRowState.Added:
                        {
                            // Same column list and placeholder bindings as the detail insert in
                            // insertEntity.
                            string str = "INSERT INTO T_LIST_DISCARD (DISCARDNO,SMALLDISCARDNO,LEECHDOMNO,BATCHSERIAL, BATCHNO,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,DISCARDAMOUNT,MONEY,PERIODVALIDITY,DISCARDCAUSE) VALUES (@DISCARDNO,@SMALLDISCARDNO,@LEECHDOMNO,@BATCHSERIAL, @BATCHNO,@BUYPRICE,@WHOLESALEPRICE,@RETAILPRICE,@DISCARDAMOUNT,@MONEY,@PERIODVALIDITY,@DISCARDCAUSE)";
                            sqlStru = new SqlStruct();
                            sqlStru.SqlString = str;
                            ParamField[] paramFields = new ParamField[12];
                            paramFields[0] = new ParamField("@DISCARDNO", "DISCARDNO");
                            paramFields[1] = new ParamField("@SMALLDISCARDNO", "SMALLDISCARDNO");
                            paramFields[2] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                            paramFields[3] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                            paramFields[4] = new ParamField("@BATCHNO", "BATCHNO");
                            paramFields[5] = new ParamField("@BUYPRICE", "BUYPRICE");
                            paramFields[6] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                            paramFields[7] = new ParamField("@RETAILPRICE", "RETAILPRICE");
                            paramFields[8] = new ParamField("@DISCARDAMOUNT", "DISCARDAMOUNT");
                            paramFields[9] = new ParamField("@MONEY", "MONEY");
                            paramFields[10] = new ParamField("@PERIODVALIDITY", "PERIODVALIDITY");
                            paramFields[11] = new ParamField("@DISCARDCAUSE", "DISCARDCAUSE");
                            sqlStru.ParamFields = paramFields;
                            int affectedRows = this.data.ExecuteNonQuery(row, sqlStru);
                            if (affectedRows == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }
                        }
                            break;

                        // The current values of a deleted row cannot be read, so the key values
                        // are taken from DataRowVersion.Original.
                        case DataRowState.Deleted:
                        {
                            QueryParameterCollection parameters = new QueryParameterCollection();
                            // Matches on DISCARDNO, LEECHDOMNO and BATCHSERIAL, so one statement
                            // removes every line of the bill with that drug and batch. The values
                            // are passed directly through a QueryParameterCollection rather than
                            // through ParamField column bindings.
                            string deleteSql = "DELETE FROM T_LIST_DISCARD WHERE DISCARDNO=:DISCARDNO AND " + "LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
                            parameters.Add(":DISCARDNO", row["DISCARDNO", DataRowVersion.Original]);
                            parameters.Add(":LEECHDOMNO", row["LEECHDOMNO", DataRowVersion.Original]);
                            parameters.Add(":BATCHSERIAL", row["BATCHSERIAL", DataRowVersion.Original]);
                            int affectedRows = this.data.ExecuteNonQuery(deleteSql, parameters);
                            if (affectedRows == 0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                        }
                            break;

                        // Modified lines are found by DISCARDNO and SMALLDISCARDNO, so those two
                        // columns act as the line key and are never changed here. PERIODVALIDITY
                        // is not in the SET list and keeps its stored value.
                        case DataRowState.Modified:
                        {
                            sqlStru = new SqlStruct();
                            sqlStru.SqlString = "UPDATE T_LIST_DISCARD SET LEECHDOMNO=@LEECHDOMNO,BATCHSERIAL=@BATCHSERIAL,DISCARDCAUSE=@DISCARDCAUSE,BATCHNO=@BATCHNO,BUYPRICE=@BUYPRICE,WHOLESALEPRICE=@WHOLESALEPRICE,RETAILPRICE=@RETAILPRICE,DISCARDAMOUNT=@DISCARDAMOUNT,MONEY=@MONEY WHERE DISCARDNO=@DISCARDNO AND SMALLDISCARDNO=@SMALLDISCARDNO";
                            ParamField[] paramFields = new ParamField[11];
                            paramFields[0] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                            paramFields[1] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                            paramFields[2] = new ParamField("@DISCARDCAUSE", "DISCARDCAUSE");
                            paramFields[3] = new ParamField("@BATCHNO", "BATCHNO");
                            paramFields[4] = new ParamField("@BUYPRICE", "BUYPRICE");
                            paramFields[5] = new ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                            paramFields[6] = new ParamField("@RETAILPRICE", "RETAILPRICE");
                            paramFields[7] = new ParamField("@DISCARDAMOUNT", "DISCARDAMOUNT");
                            paramFields[8] = new ParamField("@MONEY", "MONEY");
                            paramFields[9] = new ParamField("@DISCARDNO", "DISCARDNO");
                            paramFields[10] = new ParamField("@SMALLDISCARDNO", "SMALLDISCARDNO");
                            sqlStru.ParamFields = paramFields;
                            // MONEY is recomputed before the update so that a changed price or
                            // quantity is reflected; for example, 0.50 times 30 gives 15.00.
                            row["MONEY"] = DecimalRound.Round(Convert.ToDecimal(row["RETAILPRICE"]) * Convert.ToInt32(row["DISCARDAMOUNT"]), 2);
                            int affectedRows = this.data.ExecuteNonQuery(row, sqlStru);
                            if (affectedRows == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                        }
                            break;
                    }
                }
                // Marks every row Unchanged and removes Deleted rows, so a second call does not
                // repeat the statements. If any statement throws, this line is never reached and
                // the row states stay as they were.
                entityData.AcceptChanges();
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Loads one bill by DISCARDNO into a ListDiscardData. The master is joined to T_OFFICE for
        /// DISCARDDEPTNAME, and the lines are joined to the drug catalogue and ordered by CUSTOMNO.
        /// strPK is converted with ToString, so a null key throws and is rewrapped.
        /// </summary>
        public DataSet FindByPrimaryKey(object strPK)
        {
            string sql = string.Empty;
            try
            {
                ListDiscardData dataSet = new ListDiscardData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Inner join: a master whose DISCARDDEPTID has no T_OFFICE row comes back as an
                // empty T_DISCARD table. The master query runs first and fills the T_DISCARD
                // table.
                sql = "SELECT A.*,B.OFFICE AS DISCARDDEPTNAME FROM T_DISCARD A,T_OFFICE B WHERE A.DISCARDDEPTID=B.OFFICEID AND A.DISCARDNO=:DISCARDNO";
                parameters.Add(":DISCARDNO", strPK.ToString());
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_DISCARD");
                // B is an inline view that joins T_CODEX to T_CODEX_DETAIL and exposes
                // LEECHDOMDETAILNO as LEECHDOMNO, the value stored on detail lines. A line whose
                // drug has no catalogue row is left out, and a drug with several catalogue rows
                // repeats the line once per row.
                sql = "SELECT A.DISCARDNO,A.SMALLDISCARDNO,A.LEECHDOMNO,B.LEECHDOMNAME,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.PRODUCTAREA,A.DISCARDCAUSE " + ",B.BATCHCALCULATE,  B.CURRENCYNAME " + ",B.PRODUCTAREA " + ",B.CHANGERATIO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.DISCARDAMOUNT,A.MONEY,A.PERIODVALIDITY,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.BARCODE,B.RECIPROCITY " + " FROM T_LIST_DISCARD A " + " , (" + " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " + " \"SHARE\", \"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, \"CHARACTER\", " + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, \"STORAGE\", " + " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, \"SOURCE\", BUYPRICE, MEDICARETYPE, BID , " + " \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " + " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " + " FROM T_CODEX ,T_CODEX_DETAIL " + " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " + " ) B " + " WHERE A.LEECHDOMNO=B.LEECHDOMNO " + " AND A.DISCARDNO=:DISCARDNO " + "ORDER BY A.DISCARDNO,B.CUSTOMNO";
                // The collection is cleared and the same key added again, so the detail query
                // binds only :DISCARDNO.
                parameters.Clear();
                parameters.Add(":DISCARDNO", strPK.ToString());
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_LIST_DISCARD");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletes the T_LIST_DISCARD lines that match this row's current DISCARDNO, LEECHDOMNO and
        /// BATCHSERIAL, so every line of the bill with that drug and batch is removed. The row must
        /// not be in the Deleted state, whose current values cannot be read. That read happens
        /// before the try block, so an error there reaches the caller unwrapped.
        /// </summary>
        public void deleteRow(DataRow row)
        {
            string sqlstr;
            QueryParameterCollection parameters = new QueryParameterCollection();
            sqlstr = "DELETE FROM T_LIST_DISCARD WHERE DISCARDNO=:DISCARDNO AND " + "LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
            parameters.Add(":DISCARDNO", row["DISCARDNO"]);
            parameters.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
            parameters.Add(":BATCHSERIAL", row["BATCHSERIAL"]);
            try
            {
                // Zero affected rows throws, and that exception is rewrapped by the catch below.
                int i = this.data.ExecuteNonQuery(sqlstr, parameters);
                if (i == 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询库房报损主单
        /// </summary>
        /// <param name="DiscardNo">报损单号</param>
        /// <param name="DrugstoreID">库房ID</param>
        /// <param name="DiscardState">是否审核</param>
        /// <returns>数据集</returns>
        public DataSet FindStoreDiscard(string DiscardNo, string DrugstoreID, string DiscardState) 
        {
            // The master must match both DiscardNo and DiscardState. Its lines are then joined to
            // T_MEDIC_STORAGE for the given location, and T_DISCARD is filled before
            // T_LIST_DISCARD, so they are read back as Tables[0] and Tables[1].
            try
            {
                string sql;
                ListDiscardData dataSet = new ListDiscardData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                sql = "SELECT A.*,B.OFFICE AS DISCARDDEPTNAME FROM T_DISCARD A,T_OFFICE B "
                    + "WHERE A.DISCARDDEPTID=B.OFFICEID AND A.DISCARDNO=:DISCARDNO AND A.DISCARDSTATE=:DISCARDSTATE ";
                // DiscardNo.ToString() throws on a null string, and the catch rewraps it.
                // DiscardState is passed unconverted.
                parameters.Add(":DISCARDNO", DiscardNo.ToString());
                parameters.Add(":DISCARDSTATE", DiscardState);
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_DISCARD");
                // With no master row the lines are never queried, and the returned set has an
                // empty detail table.
                if (dataSet.Tables[0].Rows.Count == 0) return dataSet;

                // Inner joins to B and to T_MEDIC_STORAGE C on drug and batch keep only lines
                // whose batch has a stock row at PHARMACYID. A line with no such row is left out,
                // and one with several stock rows appears once per row. C.AMOUNT is the stock
                // amount, and C.PERIODVALIDITY is returned as VALIDITY.
                sql = "SELECT A.DISCARDNO,A.SMALLDISCARDNO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.DISCARDAMOUNT,A.DISCARDCAUSE,A.MONEY " +
                      ",B.LEECHDOMNAME, B.CURRENCYNAME " +
                      ",B.PRODUCTAREA " +
                      ",B.SPECS,B.PACK,B.UNIT,B.PRODUCTAREA,B.BATCHCALCULATE,B.CHANGERATIO " +
                      ",C.AMOUNT " +
                      ",C.STOCKUNITID,C.PERIODVALIDITY AS VALIDITY,C.PUTPLACE,B.LEECHDOMALIAS" +
                      ",B.DOSAGETYPE " +
                      ",B.BUYPRICE" +
                      ",B.BARCODE " +
                      ",B.RECIPROCITY " +
                      " FROM T_LIST_DISCARD A, " +
                      " (" +
                      " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
                      " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                      " \"SHARE\",\"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,\"CHARACTER\", " +
                      " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK,\"STORAGE\", " +
                      " LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                      " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                      " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, \"SOURCE\", BUYPRICE, MEDICARETYPE, BID , " +
                      " \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                      " BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                      " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO " +
                      " FROM T_CODEX ,T_CODEX_DETAIL " +
                      " WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                      " ) B " +
                      " ,T_MEDIC_STORAGE C" +
                      " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.LEECHDOMNO=C.LEECHDOMNO AND A.BATCHSERIAL=C.BATCHSERIAL AND A.DISCARDNO=:DISCARDNO AND C.PHARMACYID=:PHARMACYID";
                parameters.Clear();
                parameters.Add(":DISCARDNO", DiscardNo.ToString());
                // DrugstoreID is bound to PHARMACYID, the location column of T_MEDIC_STORAGE.
                parameters.Add(":PHARMACYID", DrugstoreID.ToString());
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_LIST_DISCARD");
                if (dataSet.Tables[1].Rows.Count == 0) return dataSet;

                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询药剂科报损主单
        /// </summary>
        /// <param name="DiscardNo">报损单号</param>
        /// <param name="DrugstoreID">药剂科ID</param>
        /// <param name="DiscardState">是否审核</param>
        /// <returns>数据集</returns>
        public DataSet FindTwoStorageDiscard(string DiscardNo, string DrugstoreID, string DiscardState)
        {
            // Same two-step lookup as FindStoreDiscard, except that the lines are joined to
            // T_TWO_STORAGE by DRUGSTOREID. The detail select has no DISCARDCAUSE, DOSAGETYPE,
            // BARCODE or RECIPROCITY, and it takes VALIDITY straight from the stock table.
            try
            {
                string sql;
                ListDiscardData dataSet = new ListDiscardData();
                QueryParameterCollection parameters = new QueryParameterCollection();

                sql = "SELECT A.*,B.OFFICE AS DISCARDDEPTNAME FROM T_DISCARD A,T_OFFICE B "
                    + "WHERE  A.DISCARDDEPTID=B.OFFICEID AND A.DISCARDNO=:DISCARDNO AND A.DISCARDSTATE=:DISCARDSTATE";
                parameters.Add(":DISCARDNO", DiscardNo.ToString());
                parameters.Add(":DISCARDSTATE", DiscardState);
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_DISCARD");
                // No matching master means no detail query, and the detail table stays empty.
                if (dataSet.Tables[0].Rows.Count == 0) return dataSet;

                // Only lines whose drug and batch have a T_TWO_STORAGE row at DRUGSTOREID are
                // returned, one result row for each stock row found.
                sql = "SELECT A.DISCARDNO,A.SMALLDISCARDNO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.DISCARDAMOUNT,A.MONEY " +
                      ",B.LEECHDOMNAME, B.CURRENCYNAME " +
                      ",B.PRODUCTAREA " +
                      ",B.SPECS,B.PACK,B.UNIT,B.PRODUCTAREA,B.BATCHCALCULATE,B.CHANGERATIO " +
                      ",B.BUYPRICE " +
                      ",C.AMOUNT,C.VALIDITY,C.PUTPLACE " +
                      "FROM T_LIST_DISCARD A, " +
                      " (" +
                      " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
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
                      " ) B " +
                      " ,T_TWO_STORAGE C" +
                      " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.LEECHDOMNO=C.LEECHDOMNO AND A.BATCHSERIAL=C.BATCHSERIAL AND A.DISCARDNO=:DISCARDNO AND C.DRUGSTOREID=:DRUGSTOREID";
                parameters.Clear();
                parameters.Add(":DISCARDNO", DiscardNo.ToString());
                parameters.Add(":DRUGSTOREID", DrugstoreID.ToString());
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_LIST_DISCARD");
                if (dataSet.Tables[1].Rows.Count == 0) return dataSet;
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询药房报损主单
        /// </summary>
        /// <param name="DiscardNo">报损单号</param>
        /// <param name="DrugstoreID">药房ID</param>
        /// <param name="DiscardState">是否审核</param>
        /// <returns>数据集</returns>
        public DataSet FindDrugstoreDiscard(string DiscardNo, string DrugstoreID, string DiscardState)
        {
            // Same as FindTwoStorageDiscard, except that stock comes from T_LISTDRUG_STORAGE.
            try
            {
                string sql;
                ListDiscardData dataSet = new ListDiscardData();
                QueryParameterCollection parameters = new QueryParameterCollection();

                sql = "SELECT A.*,B.OFFICE AS DISCARDDEPTNAME FROM T_DISCARD A,T_OFFICE B "
                    + "WHERE  A.DISCARDDEPTID=B.OFFICEID AND A.DISCARDNO=:DISCARDNO AND A.DISCARDSTATE=:DISCARDSTATE";

                parameters.Clear();
                parameters.Add(":DISCARDNO", DiscardNo.ToString());
                parameters.Add(":DISCARDSTATE", DiscardState);
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_DISCARD");
                if (dataSet.Tables[0].Rows.Count == 0) return dataSet;

                // Lines are limited to batches that have a T_LISTDRUG_STORAGE row at DRUGSTOREID;
                // AMOUNT, VALIDITY and PUTPLACE come from that row.
                sql = "SELECT A.DISCARDNO,A.SMALLDISCARDNO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.DISCARDAMOUNT,A.MONEY " +
                      ",B.LEECHDOMNAME, B.CURRENCYNAME " +
                      ",B.PRODUCTAREA " +
                      ",B.SPECS,B.PACK,B.UNIT,B.PRODUCTAREA,B.BATCHCALCULATE,B.CHANGERATIO " +
                      ",B.BUYPRICE " +
                      ",C.AMOUNT,C.VALIDITY,C.PUTPLACE " +
                      "FROM T_LIST_DISCARD A, " +
                      " (" +
                      " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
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
                      " ) B " +
                      " ,T_LISTDRUG_STORAGE C" +
                      " WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.LEECHDOMNO=C.LEECHDOMNO AND A.BATCHSERIAL=C.BATCHSERIAL AND A.DISCARDNO=:DISCARDNO AND C.DRUGSTOREID=:DRUGSTOREID";
                parameters.Clear();
                parameters.Add(":DISCARDNO", DiscardNo.ToString());
                parameters.Add(":DRUGSTOREID", DrugstoreID.ToString());
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_LIST_DISCARD");
                if (dataSet.Tables[1].Rows.Count == 0) return dataSet;
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Marks a bill audited by setting DISCARDSTATE to 1, with the auditor taken from row 0 of
        /// table 0. It returns true on success and otherwise throws, so it never returns false.
        /// Only the master row changes; stock and business-midst records are left to a separate
        /// UpdataStorageMidst call.
        /// </summary>
        public bool AuditDiscard(ListDiscardData discarddata)
        {
            try
            {
                string sql="";
                sql = "UPDATE T_DISCARD SET DISCARDSTATE=1,AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME " +
                    " WHERE DISCARDNO=@DISCARDNO";
                QueryParameterCollection para = new QueryParameterCollection();
                para.Add("@AUDITINGPERSONID", discarddata.Tables[0].Rows[0]["AUDITINGPERSONID"].ToString());
                // The audit time comes from this machine's clock, not the database's.
                para.Add("@AUDITINGTIME", DateTime.Now);
                para.Add("@DISCARDNO", discarddata.Tables[0].Rows[0]["DISCARDNO"].ToString());
                int i = this.data.ExecuteNonQuery(sql, para);
                // Zero rows means no T_DISCARD row has that DISCARDNO.
                if (i == 0)
                {
                    throw new LogonException("更新没有成功");
                }
                return true;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns every unaudited bill (DISCARDSTATE 0) of every department, newest DISCARDTIME
        /// first, with all lines of those bills in the second table.
        /// </summary>
        public DataSet QueryNotAudit()
        {
            try
            {
                ListDiscardData dataSet = new ListDiscardData();
                string sql = "SELECT A.*,B.OFFICE AS DISCARDDEPTNAME FROM T_DISCARD A,T_OFFICE B WHERE A.DISCARDSTATE=0 AND B.OFFICEID=A.DISCARDDEPTID ORDER BY DISCARDTIME DESC";

                // The masters go into T_DISCARD with no parameters.
                this.data.ExecuteDataset(sql, dataSet, "T_DISCARD");

                // C joins each line back to T_DISCARD, so only lines of state-0 bills are taken.
                // The lines have no ORDER BY, so their order is whatever the database returns.
                sql = "SELECT A.DISCARDNO,A.SMALLDISCARDNO,A.LEECHDOMNO,B.LEECHDOMNAME, B.CURRENCYNAME " +
                ",B.PRODUCTAREA " +
                ",B.SPECS,B.PACK,B.UNIT,B.PRODUCTAREA,B.BATCHCALCULATE,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.DISCARDAMOUNT,A.MONEY,A.PERIODVALIDITY,A.DISCARDCAUSE " +
                " FROM T_LIST_DISCARD A, " +
                " (" +
                " SELECT CURRENCYNAME, LEECHDOMCHEMNAME, " +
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
                " ) B " +
                " ,T_DISCARD C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.DISCARDNO=C.DISCARDNO AND C.DISCARDSTATE=0";
                this.data.ExecuteDataset(sql, dataSet, "T_LIST_DISCARD");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 审核后新增的库存异动报损处理
        /// </summary>
        /// <param name="entityData">报损单数据集</param>
        /// <param name="outMark">库存标志</param>
        public void UpdataStorageMidst(DataSet entityData,int outMark)
        {
            string strSql;
            int outamount;
            string strNow;
            // One timestamp is taken for the whole call, so every record touched gets the same
            // ENDTIME, and new records get it as UPTIME too.
            DateTime uptime = DateTime.Now;
            QueryParameterCollection parameters = null;
            DataSet dsBusinessMidst = new DataSet();
            try
            {
                // Records are looked up by the local calendar day as a yyyy-MM-dd string. All
                // audits on one day therefore add into the same record for a given department,
                // drug and batch.
                strNow = System.DateTime.Today.ToString("yyyy-MM-dd");
                parameters = new QueryParameterCollection();
                // The business-midst DAO is built on this DAO's data access, so both write through
                // one IDataAccess.
                BusinessMidstDAO tm_businessmidstdao = new BusinessMidstDAO(this.data);
                BusinessMidstData tm_businessmidst = new BusinessMidstData();

                DataRow dr = null;
                /*报损单中的信息*/
                foreach (DataRow row in entityData.Tables[1].Rows)
                {
                    // The holder is emptied and then replaced by the lookup result for this line's
                    // day, discarding department, drug and batch.
                    tm_businessmidst.Tables[0].Clear();
                    tm_businessmidst = (BusinessMidstData)tm_businessmidstdao.FindBusinessMidst(strNow
                                    , entityData.Tables[0].Rows[0]["DISCARDDEPTID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString());
                    // If a record already exists for the day, this line's figures are added to it;
                    // otherwise a new record is built, opening from current stock.
                    if (tm_businessmidst.Tables[0].Rows.Count > 0)
                    {
                        /* 有记录，修改记录(报损)*/
                        dr = tm_businessmidst.Tables[0].Rows[0];
                        dr.BeginEdit();
                        // Quantities add directly. Buy and wholesale money divide the quantity by
                        // CHANGERATIO before multiplying by the price, but retail money does not.
                        // For example, DISCARDAMOUNT 20, CHANGERATIO 10, BUYPRICE 5 and
                        // RETAILPRICE 0.6 add 10 to DISCARDBUYMONEY and 12 to DISCARDRETAILMONEY.
                        // Table 1 must therefore carry CHANGERATIO, as the lookup queries here
                        // provide, and a zero ratio throws DivideByZeroException.
                        dr["DISCARDAMOUNT"] = Convert.ToDecimal(dr["DISCARDAMOUNT"]) + Convert.ToDecimal(row["DISCARDAMOUNT"]);
                        dr["DISCARDBUYMONEY"] = Convert.ToDecimal(dr["DISCARDBUYMONEY"]) + Convert.ToDecimal(row["DISCARDAMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                        dr["DISCARDWHOLESALEMONEY"] = Convert.ToDecimal(dr["DISCARDWHOLESALEMONEY"]) + Convert.ToDecimal(row["DISCARDAMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        dr["DISCARDRETAILMONEY"] = Convert.ToDecimal(dr["DISCARDRETAILMONEY"]) + Convert.ToDecimal(row["DISCARDAMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                        dr["ENDTIME"] = uptime;
                        dr.EndEdit();
                        //更新药品业务中间表记录。
                        tm_businessmidstdao.updateEntity(tm_businessmidst);
                    }
                    else
                    {
                        #region 无记录，新增药品业务中间表记录
                        // outMark picks the stock table used for the opening amount. 0 means
                        // T_MEDIC_STORAGE keyed by PHARMACYID, 1 means T_TWO_STORAGE, and any
                        // other value means T_LISTDRUG_STORAGE; the last two are keyed by
                        // DRUGSTOREID. These are the same tables joined by FindStoreDiscard,
                        // FindTwoStorageDiscard and FindDrugstoreDiscard.
                        if (outMark == 0)
                        {
                            strSql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID" +
                                    " AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        else if (outMark == 1)
                        {
                            strSql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID" +
                                    " AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        else
                        {
                            strSql = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID" +
                                    " AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        parameters.Clear();
                        // The bill's DISCARDDEPTID is used as the stock location for whichever
                        // table was chosen.
                        parameters.Add(":OFFICEID", entityData.Tables[0].Rows[0]["DISCARDDEPTID"]);
                        parameters.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                        parameters.Add(":BATCHSERIAL", row["BATCHSERIAL"]);
                        // Convert.ToInt32 turns a null result into 0 and rounds a fractional
                        // AMOUNT to a whole number.
                        outamount = Convert.ToInt32(this.data.ExecuteScalar(strSql, parameters));

                        // The same typed DataSet is reused. After clearing, it holds exactly the
                        // one new row that insertEntity then writes.
                        tm_businessmidst.Tables[0].Clear();
                        dr = tm_businessmidst.Tables[0].NewRow();
                        dr["PERIOD"] = strNow;
                        dr["OFFICEID"] = entityData.Tables[0].Rows[0]["DISCARDDEPTID"];
                        dr["LEECHDOMNO"] = row["LEECHDOMNO"];
                        dr["BATCHSERIAL"] = row["BATCHSERIAL"];
                        dr["BUYPRICE"] = row["BUYPRICE"];
                        dr["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                        dr["RETAILPRICE"] = row["RETAILPRICE"];

                        // The opening figures use the stock AMOUNT just read. For example, 50
                        // units with CHANGERATIO 10 and BUYPRICE 5 give UPBUYMONEY 25, and with
                        // RETAILPRICE 0.6 give UPRETAILMONEY 30.
                        dr["UPAMOUNT"] = outamount;
                        dr["UPBUYMONEY"] = (Decimal)outamount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                        dr["UPWHOLESALEMONEY"] = (Decimal)outamount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        dr["UPRETAILMONEY"] = (Decimal)outamount * Convert.ToDecimal(row["RETAILPRICE"]);

                        // Every movement group other than discard starts at zero; only the discard
                        // group receives this line's figures.
                        dr["INAMOUNT"] = 0;
                        dr["INBUYMONEY"] = 0;
                        dr["INWHOLESALEMONEY"] = 0;
                        dr["INRETAILMONEY"] = 0;

                        dr["OUTAMOUNT"] = 0;
                        dr["OUTBUYMONEY"] = 0;
                        dr["OUTWHOLESALEMONEY"] = 0;
                        dr["OUTRETAILMONEY"] = 0;

                        // The discard group gets the same figures the existing-record case would
                        // add, so a first and a later discard on the same day are summed the same
                        // way.
                        dr["DISCARDAMOUNT"] = row["DISCARDAMOUNT"];
                        dr["DISCARDBUYMONEY"] = Convert.ToDecimal(row["DISCARDAMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                        dr["DISCARDWHOLESALEMONEY"] = Convert.ToDecimal(row["DISCARDAMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                        dr["DISCARDRETAILMONEY"] = Convert.ToDecimal(row["DISCARDAMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]); ;

                        dr["WITHDRAWINAMOUNT"] = 0;
                        dr["WITHDRAWINBUYMONEY"] = 0;
                        dr["WITHDRAWINWHOLESALEMONEY"] = 0;
                        dr["WITHDRAWINRETAILMONEY"] = 0;

                        dr["WITHDRAWOUTAMOUNT"] = 0;
                        dr["WITHDRAWOUTBUYMONEY"] = 0;
                        dr["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        dr["WITHDRAWOUTRETAILMONEY"] = 0;

                        dr["MOVEINAMOUNT"] = 0;
                        dr["MOVEINBUYMONEY"] = 0;
                        dr["MOVEINWHOLESALEMONEY"] = 0;
                        dr["MOVEINRETAILMONEY"] = 0;

                        dr["MOVEOUTAMOUNT"] = 0;
                        dr["MOVEOUTBUYMONEY"] = 0;
                        dr["MOVEOUTWHOLESALEMONEY"] = 0;
                        dr["MOVEOUTRETAILMONEY"] = 0;

                        dr["ADJUSTAMOUNT"] = 0;
                        dr["ADJUSTBUYMONEY"] = 0;
                        dr["ADJUSTWHOLESALEMONEY"] = 0;
                        dr["ADJUSTRETAILMONEY"] = 0;

                        dr["ADJUSTPRICEAMOUNT"] = 0;
                        dr["ADJUSTPRICEBUYMONEY"] = 0;
                        dr["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        dr["ADJUSTPRICERETAILMONEY"] = 0;

                        dr["DOWMAMOUNT"] = 0;
                        dr["DOWMBUYMONEY"] = 0;
                        dr["DOWNWHOLESALEMONEY"] = 0;
                        dr["DOWNRETAILMONEY"] = 0;

                        dr["UPTIME"] = uptime;   //期初日期为药品业务中间表某药品批次的第一次进入时间
                        dr["ENDTIME"] = uptime;

                        tm_businessmidst.Tables[0].Rows.Add(dr);
                        //向药品业务中间表插入新记录。                       
                        tm_businessmidstdao.insertEntity(tm_businessmidst);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from BusinessMidstDAO, is rewrapped. Records written
                // for earlier lines are not undone here.
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 报损明细查询,用到打印报损明细单上
        /// <summary>
        /// 根据状态查询报损单号
        /// </summary>
        /// <param name="officeID">报损科室ID</param>
        public DataSet FindDiscardNo(string officeID)
        {
            // Fills two tables for one department. T_DISCARD holds unaudited bills (DISCARDSTATE
            // 0) and T_DISCARD1 holds audited ones (state 1); each row carries the bill number,
            // DISCARDDATE and office name.
            try
            {
                string strsql,strsql1;
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strsql = "SELECT a.DISCARDNO, a.DISCARDDATE ,b.OFFICE " +
                          " FROM T_DISCARD a ,T_OFFICE b " +
                          "WHERE DISCARDSTATE=0 and b.officeID = a.DISCARDDEPTID and a.DISCARDDEPTID =:DISCARDDEPTID" +
                          " ORDER BY DISCARDSTATE DESC";
                strsql1 = "SELECT a.DISCARDNO, a.DISCARDDATE,b.OFFICE " +
                          " FROM T_DISCARD a,T_OFFICE b " +
                          "WHERE a.DISCARDSTATE=1 and b.officeID = a.DISCARDDEPTID and a.DISCARDDEPTID =:DISCARDDEPTID" +
                          " ORDER BY a.DISCARDSTATE DESC";
                // Both queries use the one :DISCARDDEPTID parameter, so the collection is filled
                // once and reused. A null officeID is bound as an empty string.
                parameters.Add(":DISCARDDEPTID", officeID ?? string.Empty);
                this.data.ExecuteDataset(strsql, parameters, ds, "T_DISCARD");
                this.data.ExecuteDataset(strsql1, parameters, ds, "T_DISCARD1");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询单据是否已经审核的标志
        /// </summary>
        /// <param name="DiscardNo">报损单号</param>
        public string FindAuditStateMark(string DiscardNo)
        {
            try
            {
                // Returns DISCARDSTATE as text, for example "0" before audit and "1" after
                // AuditDiscard sets it. If ExecuteScalar returns null, ToString throws and the
                // caller receives a LogonException.
                string auditStateMark = string.Empty;
                string strSql;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Clear();
                strSql = "SELECT DISCARDSTATE FROM T_DISCARD "
                       + " WHERE DISCARDNO=@DISCARDNO";
                parameters.Add("@DISCARDNO", DiscardNo);
                auditStateMark = this.data.ExecuteScalar(strSql, parameters).ToString();
                return auditStateMark;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet QueryNotAudit(string officeId)
        {
            try
            {
                // Department-filtered form of QueryNotAudit. It fills only the masters of
                // unaudited bills for officeId, newest first, and runs no detail query. A null
                // officeId is bound as an empty string.
                string sql = string.Empty;
                ListDiscardData dataSet = new ListDiscardData();
                QueryParameterCollection parameters = new QueryParameterCollection();
                sql = "SELECT A.*,B.OFFICE AS DISCARDDEPTNAME FROM T_DISCARD A,T_OFFICE B WHERE A.DISCARDSTATE = 0 AND B.OFFICEID=A.DISCARDDEPTID AND A.DISCARDDEPTID = :DISCARDDEPTID ORDER BY DISCARDTIME DESC";
                parameters.Add(":DISCARDDEPTID", officeId ?? string.Empty);
                this.data.ExecuteDataset(sql, parameters, dataSet, "T_DISCARD");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion

        #region 报损统计明细表
        public DataSet GetDiscardStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, string discardMark, bool MaterialFlag)
        {
            // MaterialFlag picks the grouping: true groups by LEECHDOMUSE alone, and false groups
            // by DOSAGETYPE and LEECHDOMCLASS. Either way the chosen column is returned under the
            // name LEECHDOMCLASS, so readers of the result use one column name.
            string strdosage = "";
            string strleechdom = "";
            if (MaterialFlag)
            {
                strleechdom = "LEECHDOMUSE";
            }
            else
            {
                strleechdom = "LEECHDOMCLASS";
                strdosage = "DOSAGETYPE,";
            }
            try
            {
                string strsql;

                DataSet dataset = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Clear();
                // Sums audited lines (DISCARDSTATE 1) of one department whose AUDITINGTIME falls
                // in the half-open range from StartTime up to but not including EndTime, with the
                // given DISCARDMARK. Buy and wholesale totals divide the quantity by CHANGERATIO,
                // and the retail total does not; a line of 20 units, ratio 10, buy price 5 and
                // retail price 0.6 adds 10 and 12. Lines with no value in the grouping column are
                // dropped. Only fixed column names are concatenated into the text, and all values
                // are bound.
                strsql = "SELECT " + strdosage + strleechdom + " LEECHDOMCLASS,SUM(T_LIST_DISCARD.DISCARDAMOUNT*T_LIST_DISCARD.BUYPRICE/CHANGERATIO) AS 购入价"
                       + ",SUM(T_LIST_DISCARD.DISCARDAMOUNT*T_LIST_DISCARD.WHOLESALEPRICE/CHANGERATIO) AS 批发价"
                       + ",SUM(T_LIST_DISCARD.DISCARDAMOUNT*T_LIST_DISCARD.RETAILPRICE) AS 零售价"
                       + " FROM T_LIST_DISCARD "
                       + "left outer join T_CODEX_DETAIL on T_LIST_DISCARD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                       + "left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                       + "left outer join T_DISCARD on T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO "
                       + "WHERE  DISCARDDEPTID=:STOREROOMID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime AND DISCARDSTATE=1 " +
                        " and " + strleechdom + " is not  null"
                       + " and DISCARDMARK = :DISCARDMARK"
                       + " GROUP BY " + strdosage + strleechdom;
                parameters.Add(":STOREROOMID", StoreRoomID);
                parameters.Add(":StartTime", StartTime);
                parameters.Add(":EndTime", EndTime);
                parameters.Add(":DISCARDMARK", discardMark);
                // The result table is named T_INOUTSTOREROOMGATHER, the same name the
                // hospital-wide overload uses.
                this.data.ExecuteDataset(strsql, parameters, dataset, "T_INOUTSTOREROOMGATHER");

                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Hospital-wide form with no department parameter. Bills are limited to offices whose
        /// OfficeType equals the literal in the query. Rows are always grouped by
        /// T_CODEX.DOSAGETYPE plus LEECHDOMCLASS, or plus LEECHDOMUSE when MaterialFlag is true,
        /// and that second column is returned as LEECHDOMCLASS.
        /// </summary>
        public DataSet GetDiscardStoreRoomDataGather(DateTime StartTime, DateTime EndTime, string discardMark, bool MaterialFlag)
        {
            string strleechdom = "LEECHDOMCLASS";
            if (MaterialFlag)
                strleechdom = "LEECHDOMUSE";
            try
            {
                string strsql;

                DataSet dataset = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Clear();
                // T_Office is listed with a comma before the outer joins, and the
                // DISCARDDEPTID=T_Office.OfficeId condition in WHERE makes it an inner match on
                // each bill's department.
                strsql = "SELECT T_CODEX.DOSAGETYPE," + strleechdom + " LEECHDOMCLASS"
                       + ",SUM(T_LIST_DISCARD.DISCARDAMOUNT*T_LIST_DISCARD.BUYPRICE/CHANGERATIO) AS 购入价"
                       + ",SUM(T_LIST_DISCARD.DISCARDAMOUNT*T_LIST_DISCARD.WHOLESALEPRICE/CHANGERATIO) AS 批发价"
                       + ",SUM(T_LIST_DISCARD.DISCARDAMOUNT*T_LIST_DISCARD.RETAILPRICE) AS 零售价"
                       + " FROM T_Office,T_LIST_DISCARD "
                       + "left outer join T_CODEX_DETAIL on T_LIST_DISCARD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                       + "left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                       + "left outer join T_DISCARD on T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO "
                       + " WHERE  DISCARDDEPTID=T_Office.OfficeId and T_Office.OfficeType = '药房'" +
                       " and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime "
                       + " AND DISCARDSTATE=1" +
                       " and " + strleechdom + " is not null"
                       + " and DISCARDMARK = :DISCARDMARK"
                       + " GROUP BY T_CODEX.DOSAGETYPE," + strleechdom;
                parameters.Add(":StartTime", StartTime);
                parameters.Add(":EndTime", EndTime);
                parameters.Add(":DISCARDMARK", discardMark);
                this.data.ExecuteDataset(strsql, parameters, dataset, "T_INOUTSTOREROOMGATHER");

                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Per-drug totals for one storeroom over the same half-open time range, for audited bills
        /// only and with no DISCARDMARK filter. CHANGERATIO is read from T_CODEX_DETAIL (TD), and
        /// lines whose drug has no TD row are excluded by the inner join.
        /// </summary>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                string strsql;

                DataSet dataset = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Clear();
                // Grouping by LEECHDOMNO gives one row per drug with its buy, wholesale and retail
                // totals.
                strsql = "SELECT T_LIST_DISCARD.LEECHDOMNO,SUM(T_LIST_DISCARD.DISCARDAMOUNT*(T_LIST_DISCARD.BUYPRICE/TD.CHANGERATIO)) AS 购入价"
                       + ", SUM(T_LIST_DISCARD.DISCARDAMOUNT*(T_LIST_DISCARD.WHOLESALEPRICE/TD.CHANGERATIO)) AS 批发价"
                       + ", SUM(T_LIST_DISCARD.DISCARDAMOUNT*T_LIST_DISCARD.RETAILPRICE) AS 零售价 "
                       + " FROM T_LIST_DISCARD,T_DISCARD,T_CODEX_DETAIL TD"
                       + " WHERE T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO AND T_LIST_DISCARD.LEECHDOMNO = TD.LEECHDOMDETAILNO" 
                       + " AND DISCARDDEPTID=:STOREROOMID AND AUDITINGTIME>=:STARTTIME AND AUDITINGTIME<:ENDTIME "
                       + " AND DISCARDSTATE=1 "
                       + " GROUP BY T_LIST_DISCARD.LEECHDOMNO";
                parameters.Add(":STOREROOMID", StoreRoomID);
                parameters.Add(":StartTime", StartTime);
                parameters.Add(":EndTime", EndTime);
                this.data.ExecuteDataset(strsql, parameters, dataset, "T_INOUTLEECHDOMGATHER");

                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion
        
        /// <summary>
        /// 查询药品是否报损、时段内报损次数
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        public DataSet FindDiscardInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            // Lists audited bills of one storeroom that contain leechdomNo and were audited within
            // the range. There is one row per bill and retail price, with summed quantity and
            // MONEY, ordered by DISCARDMARK; the number of distinct DISCARDNO values is how many
            // bills included the drug.
            try
            {
                string strSql = string.Empty;
                DataSet dataSet = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                strSql = "SELECT TD.DISCARDNO,TD.DISCARDMARK,TL.RETAILPRICE,SUM(TL.DISCARDAMOUNT) AS AMOUNT,SUM(TL.MONEY) AS MONEY,TD.AUDITINGTIME"
                       + " FROM T_DISCARD TD,T_LIST_DISCARD TL"
                       + " WHERE TD.DISCARDNO = TL.DISCARDNO AND TD.AUDITINGTIME >= @STARTTIME AND TD.AUDITINGTIME < @ENDTIME"
                       + " AND TD.DISCARDDEPTID = @STOREROOMID AND TL.LEECHDOMNO = @LEECHDOMNO AND TD.DISCARDSTATE = 1"
                       + " GROUP BY TD.DISCARDNO,TD.DISCARDMARK,TL.RETAILPRICE,TD.AUDITINGTIME ORDER BY TD.DISCARDMARK";
                // The times arrive as strings and are parsed under the current culture. A null
                // string becomes DateTime.MinValue, and text that cannot be parsed throws a
                // FormatException, which is rewrapped.
                parameters.Add("@STARTTIME", Convert.ToDateTime(startTime));
                parameters.Add("@ENDTIME", Convert.ToDateTime(endTime));
                parameters.Add("@STOREROOMID", storeroomId);
                parameters.Add("@LEECHDOMNO", leechdomNo);
                // No table name is passed, so callers read the result by index rather than by
                // name.
                this.data.ExecuteDataset(strSql, parameters, dataSet);

                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 通过条码信息查询报损单信息
        /// </summary>
        /// <param name="barcode">条码</param>
        public DataSet GetDiscardByBarCode(string barcode)
        {
            // Finds discard bills through inbound stock lines. A T_INLIST_STOREROOM line whose
            // PLCODE equals barcode supplies a BATCHSERIAL, and every discard line with that batch
            // serial returns its bill's mark, date, principal, office, CHARGEIDEA and cause. A
            // T_OUTLIST_STOREROOM line for the same drug and batch is also required, and each such
            // line repeats the result row, so a bill can appear more than once.
            try
            {
                DataSet dataset = new DataSet();
                string strSql = "select DISCARDMARK,DISCARDDATE,OPERATIONPRINCIPAL,OFFICE,CHARGEIDEA,T_DISCARD.DISCARDCAUSE"
                    + " from T_DISCARD,T_LIST_DISCARD,T_INLIST_STOREROOM,T_OFFICE,T_OUTLIST_STOREROOM"
                    + " where T_OFFICE.OFFICEID=DISCARDDEPTID and T_DISCARD.DISCARDNO=T_LIST_DISCARD.DISCARDNO"
                    + " and  T_LIST_DISCARD.BATCHSERIAL=T_INLIST_STOREROOM.BATCHSERIAL"
                    + " and T_OUTLIST_STOREROOM.LEECHDOMNO=T_INLIST_STOREROOM.LEECHDOMNO"
                    + " and T_OUTLIST_STOREROOM.BATCHSERIAL=T_INLIST_STOREROOM.BATCHSERIAL"
                    + " and T_INLIST_STOREROOM.PLCODE=@BARCODE";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // The barcode is bound as a parameter rather than concatenated into the text; a
                // null barcode is passed as is.
                parameters.Add("@BARCODE", barcode);
                this.data.ExecuteDataset(strSql, parameters, dataset);

                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
