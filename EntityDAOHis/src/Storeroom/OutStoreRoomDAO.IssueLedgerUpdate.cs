/*
 * Posts one stock transfer to per-day ledger rows kept through BusinessMidstDAO, first for the
 * issuing office and then for the receiving office. The header row in entityData.Tables[0] gives
 * OUTUNITID and ACCEPTUNITID. Each line in Tables[1] gives a drug number, batch, quantity,
 * CHANGERATIO and three unit prices. For each line the method looks up the ledger row keyed by
 * today's date, office, drug and batch. If that row exists, the line is added to its OUT or IN
 * totals; if not, the office's current stock is read as the opening amount and a new row is
 * inserted. The office type string picks the storage table, and for some types whether anything is
 * posted.
 */
using System;
using System.Data;
using Sylatro;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
    public partial class OutStoreRoomDAO : IEntityDAO
    {
        /// <summary>
        /// 药品出库更新业务月报1
        /// </summary>
        public void UpdataStorageMidst(DataSet entityData)
        {
            // Any failure inside, such as a missing office row, a failed conversion or a zero
            // CHANGERATIO, reaches the caller as a LogonException. Ledger rows already updated or
            // inserted before the failure are not rolled back by this method itself.
            try
            {
                // Captured once, so every ledger row this call creates or updates, on both sides,
                // gets the same timestamp.
                DateTime currentTime = DateTime.Now;
                string sql;
                int amount;
                string period;
                QueryParameterCollection queryParameterCollection = null; ;
                // The ledger key uses today's date in yyyy-MM-dd form. Each calendar day therefore
                // gets its own row per office, drug and batch, and a second transfer on the same
                // day adds to that row instead of creating another.
                period = DateTime.Today.ToString("yyyy-MM-dd");
                // One parameter collection is shared by every storage query below. Each use clears
                // it first, so parameters from an earlier line item never carry into the next
                // query.
                queryParameterCollection = new QueryParameterCollection();
                DataSet tmpData = new DataSet();
                // Both helper DAOs are built on this class's own data object, the same one the
                // scalar storage queries below use.
                EntityDAO.His.Common.OfficeDAO officeDAO = new Common.OfficeDAO(data);
                Common.BusinessMidstDAO businessMidstDAO = new EntityDAO.His.Common.BusinessMidstDAO(data);
                // One entity variable is reused. At each line item it is replaced by the lookup
                // result, so it holds only the ledger row for the current drug and batch.
                EntityData.His.Common.BusinessMidstData entity = new EntityData.His.Common.BusinessMidstData();
                DataRow tmpRow = null;
                // Only the first header row is read, and its OUTUNITID selects the issuing office.
                // If the office lookup returns no row, the Rows[0] access below throws and the
                // whole call fails through the catch.
                tmpData = officeDAO.FindByOfficeID(entityData.Tables[0].Rows[0]["OUTUNITID"].ToString().Trim());
                // On the issuing side only the types "药库" and "二级库" are posted, compared exactly
                // after trimming. For any other type the issuing office's ledger is left untouched
                // and control goes straight to the receiving side.
                if (tmpData.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "药库")
                {
                    // Each line item updates or creates exactly one ledger row for the issuing
                    // office.
                    foreach (DataRow row in entityData.Tables[1].Rows)
                    {
                        // Empties the table of the entity left from the previous item, which was
                        // already saved, before the variable is pointed at a new lookup result.
                        entity.Tables[0].Clear();
                        // The lookup key is today's period, the untrimmed OUTUNITID, and the
                        // item's drug number and batch. Only the first matching row is used below.
                        entity = (EntityData.His.Common.BusinessMidstData)businessMidstDAO.FindBusinessMidst(period, entityData.Tables[0].Rows[0]["OUTUNITID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString());
                        // A row for today already exists, so this item is added to its OUT totals
                        // instead of creating a second row for the same key.
                        if (entity.Tables[0].Rows.Count > 0)
                        {
                            tmpRow = entity.Tables[0].Rows[0];
                            // BeginEdit and EndEdit bracket the changes, so the DataRow applies
                            // its column-change handling once at EndEdit rather than after each
                            // assignment.
                            tmpRow.BeginEdit();
                            // Quantities accumulate across calls. For example, an existing
                            // OUTAMOUNT of 30 plus an item AMOUNT of 20 gives 50.
                            tmpRow["OUTAMOUNT"] = Convert.ToDecimal(tmpRow["OUTAMOUNT"]) + Convert.ToDecimal(row["AMOUNT"]);
                            // Buy and wholesale money divide the quantity by CHANGERATIO before
                            // applying the price, while retail money multiplies the quantity
                            // directly. With AMOUNT 20, CHANGERATIO 10, BUYPRICE 5 and RETAILPRICE
                            // 0.6, buy money grows by 20 / 10 * 5 = 10 and retail money by 20 *
                            // 0.6 = 12. A CHANGERATIO of 0 throws DivideByZeroException.
                            tmpRow["OUTBUYMONEY"] = Convert.ToDecimal(tmpRow["OUTBUYMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["OUTWHOLESALEMONEY"] = Convert.ToDecimal(tmpRow["OUTWHOLESALEMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["OUTRETAILMONEY"] = Convert.ToDecimal(tmpRow["OUTRETAILMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            // Only ENDTIME moves on an update. UPTIME keeps the time the row was
                            // first inserted.
                            tmpRow["ENDTIME"] = currentTime;
                            tmpRow.EndEdit();
                            // Saves the edited row through the ledger DAO before moving on to the
                            // next item.
                            businessMidstDAO.updateEntity(entity);
                        }
                        else
                        {
                            // No row exists for today yet. The issuing office's current stock of
                            // this drug and batch is read from T_MEDIC_STORAGE, matched on
                            // PHARMACYID, to seed the opening UP columns.
                            sql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            // Cleared because the collection may still hold parameters from an
                            // earlier item's query.
                            queryParameterCollection.Clear();
                            queryParameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                            queryParameterCollection.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                            queryParameterCollection.Add(":BATCHSERIAL", row["BATCHSERIAL"]);
                            // The scalar result is converted to int. A null result becomes 0, a
                            // DBNull value makes Convert.ToInt32 throw, and a fractional decimal
                            // stock amount is rounded to a whole number.
                            amount = Convert.ToInt32(data.ExecuteScalar(sql, queryParameterCollection));
                            // The lookup found no rows. Clearing the table again makes sure the
                            // insert carries only the new row.
                            entity.Tables[0].Clear();
                            // NewRow takes the ledger table's schema. The row stays detached until
                            // Rows.Add below.
                            tmpRow = entity.Tables[0].NewRow();
                            // The key columns mirror the lookup key, so the next call on the same
                            // day finds this row and takes the update path.
                            tmpRow["PERIOD"] = period;
                            tmpRow["OFFICEID"] = entityData.Tables[0].Rows[0]["OUTUNITID"];
                            tmpRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                            tmpRow["BATCHSERIAL"] = row["BATCHSERIAL"];
                            // The item's unit prices are stored on the new row. The update path
                            // never touches these columns, so later items with different prices on
                            // the same day do not change them.
                            tmpRow["BUYPRICE"] = row["BUYPRICE"];
                            tmpRow["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                            tmpRow["RETAILPRICE"] = row["RETAILPRICE"];
                            // The opening amount is the stock read above. With amount 100,
                            // CHANGERATIO 10, BUYPRICE 5 and RETAILPRICE 0.6, UPBUYMONEY is 100 /
                            // 10 * 5 = 50 and UPRETAILMONEY is 100 * 0.6 = 60.
                            tmpRow["UPAMOUNT"] = amount;
                            // The int amount is promoted to decimal before dividing, so 7 / 2
                            // gives 3.5, not integer division's 3. Non-terminating quotients such
                            // as 10 / 3 keep 28 significant digits before the price is applied.
                            tmpRow["UPBUYMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["UPWHOLESALEMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["UPRETAILMONEY"] = amount * Convert.ToDecimal(row["RETAILPRICE"]);
                            // Every other movement column is set to 0 here. Later updates read IN
                            // or OUT values through Convert.ToDecimal, which would throw on
                            // DBNull.
                            tmpRow["INAMOUNT"] = 0;
                            tmpRow["INBUYMONEY"] = 0;
                            tmpRow["INWHOLESALEMONEY"] = 0;
                            tmpRow["INRETAILMONEY"] = 0;
                            // The item is recorded as the day's first OUT movement, and the three
                            // money columns use the same formulas as the update path.
                            tmpRow["OUTAMOUNT"] = row["AMOUNT"];
                            tmpRow["OUTBUYMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["OUTWHOLESALEMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["OUTRETAILMONEY"] = Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["DISCARDAMOUNT"] = 0;
                            tmpRow["DISCARDBUYMONEY"] = 0;
                            tmpRow["DISCARDWHOLESALEMONEY"] = 0;
                            tmpRow["DISCARDRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWINAMOUNT"] = 0;
                            tmpRow["WITHDRAWINBUYMONEY"] = 0;
                            tmpRow["WITHDRAWINWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWINRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWOUTAMOUNT"] = 0;
                            tmpRow["WITHDRAWOUTBUYMONEY"] = 0;
                            tmpRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWOUTRETAILMONEY"] = 0;
                            tmpRow["MOVEINAMOUNT"] = 0;
                            tmpRow["MOVEINBUYMONEY"] = 0;
                            tmpRow["MOVEINWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEINRETAILMONEY"] = 0;
                            tmpRow["MOVEOUTAMOUNT"] = 0;
                            tmpRow["MOVEOUTBUYMONEY"] = 0;
                            tmpRow["MOVEOUTWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEOUTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTAMOUNT"] = 0;
                            tmpRow["ADJUSTBUYMONEY"] = 0;
                            tmpRow["ADJUSTWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTPRICEAMOUNT"] = 0;
                            tmpRow["ADJUSTPRICEBUYMONEY"] = 0;
                            tmpRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTPRICERETAILMONEY"] = 0;
                            tmpRow["DOWMAMOUNT"] = 0;
                            tmpRow["DOWMBUYMONEY"] = 0;
                            tmpRow["DOWNWHOLESALEMONEY"] = 0;
                            tmpRow["DOWNRETAILMONEY"] = 0;
                            // A new row starts with UPTIME and ENDTIME equal.
                            tmpRow["UPTIME"] = currentTime;
                            tmpRow["ENDTIME"] = currentTime;
                            // Added before insertEntity, so the entity passed to the DAO contains
                            // this single new row.
                            entity.Tables[0].Rows.Add(tmpRow);
                            // Each line item gets its own insert call, so a multi-line transfer
                            // makes one ledger write per item per side.
                            businessMidstDAO.insertEntity(entity);
                        }
                    }
                }
                else if (tmpData.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "二级库")
                {
                    // Posts the same OUT movement as the previous branch. Only the source of the
                    // opening stock for a new row differs.
                    foreach (DataRow row in entityData.Tables[1].Rows)
                    {
                        entity.Tables[0].Clear();
                        // The lookup key again uses the untrimmed issuing office id, so this
                        // office's rows are matched the same way as in the first branch.
                        entity = (EntityData.His.Common.BusinessMidstData)businessMidstDAO.FindBusinessMidst(period, entityData.Tables[0].Rows[0]["OUTUNITID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString());
                        if (entity.Tables[0].Rows.Count > 0)
                        {
                            tmpRow = entity.Tables[0].Rows[0];
                            tmpRow.BeginEdit();
                            tmpRow["OUTAMOUNT"] = Convert.ToDecimal(tmpRow["OUTAMOUNT"]) + Convert.ToDecimal(row["AMOUNT"]);
                            tmpRow["OUTBUYMONEY"] = Convert.ToDecimal(tmpRow["OUTBUYMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["OUTWHOLESALEMONEY"] = Convert.ToDecimal(tmpRow["OUTWHOLESALEMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["OUTRETAILMONEY"] = Convert.ToDecimal(tmpRow["OUTRETAILMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["ENDTIME"] = currentTime;
                            tmpRow.EndEdit();
                            businessMidstDAO.updateEntity(entity);
                        }
                        else
                        {
                            // For this office type the opening stock comes from T_TWO_STORAGE,
                            // matched on DRUGSTOREID rather than PHARMACYID.
                            sql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            queryParameterCollection.Clear();
                            queryParameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["OUTUNITID"]);
                            queryParameterCollection.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                            queryParameterCollection.Add(":BATCHSERIAL", row["BATCHSERIAL"]);
                            // Same int conversion as the first branch: null gives 0 and DBNull
                            // throws.
                            amount = Convert.ToInt32(data.ExecuteScalar(sql, queryParameterCollection));
                            entity.Tables[0].Clear();
                            tmpRow = entity.Tables[0].NewRow();
                            tmpRow["PERIOD"] = period;
                            tmpRow["OFFICEID"] = entityData.Tables[0].Rows[0]["OUTUNITID"];
                            tmpRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                            tmpRow["BATCHSERIAL"] = row["BATCHSERIAL"];
                            tmpRow["BUYPRICE"] = row["BUYPRICE"];
                            tmpRow["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                            tmpRow["RETAILPRICE"] = row["RETAILPRICE"];
                            tmpRow["UPAMOUNT"] = amount;
                            tmpRow["UPBUYMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["UPWHOLESALEMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["UPRETAILMONEY"] = amount * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["INAMOUNT"] = 0;
                            tmpRow["INBUYMONEY"] = 0;
                            tmpRow["INWHOLESALEMONEY"] = 0;
                            tmpRow["INRETAILMONEY"] = 0;
                            // The item is recorded as the day's first OUT movement for this
                            // office. The IN columns start at 0 so a later receiving-side update
                            // can add to them.
                            tmpRow["OUTAMOUNT"] = row["AMOUNT"];
                            tmpRow["OUTBUYMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["OUTWHOLESALEMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["OUTRETAILMONEY"] = Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["DISCARDAMOUNT"] = 0;
                            tmpRow["DISCARDBUYMONEY"] = 0;
                            tmpRow["DISCARDWHOLESALEMONEY"] = 0;
                            tmpRow["DISCARDRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWINAMOUNT"] = 0;
                            tmpRow["WITHDRAWINBUYMONEY"] = 0;
                            tmpRow["WITHDRAWINWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWINRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWOUTAMOUNT"] = 0;
                            tmpRow["WITHDRAWOUTBUYMONEY"] = 0;
                            tmpRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWOUTRETAILMONEY"] = 0;
                            tmpRow["MOVEINAMOUNT"] = 0;
                            tmpRow["MOVEINBUYMONEY"] = 0;
                            tmpRow["MOVEINWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEINRETAILMONEY"] = 0;
                            tmpRow["MOVEOUTAMOUNT"] = 0;
                            tmpRow["MOVEOUTBUYMONEY"] = 0;
                            tmpRow["MOVEOUTWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEOUTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTAMOUNT"] = 0;
                            tmpRow["ADJUSTBUYMONEY"] = 0;
                            tmpRow["ADJUSTWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTPRICEAMOUNT"] = 0;
                            tmpRow["ADJUSTPRICEBUYMONEY"] = 0;
                            tmpRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTPRICERETAILMONEY"] = 0;
                            tmpRow["DOWMAMOUNT"] = 0;
                            tmpRow["DOWMBUYMONEY"] = 0;
                            tmpRow["DOWNWHOLESALEMONEY"] = 0;
                            tmpRow["DOWNRETAILMONEY"] = 0;
                            tmpRow["UPTIME"] = currentTime;
                            tmpRow["ENDTIME"] = currentTime;
                            entity.Tables[0].Rows.Add(tmpRow);
                            businessMidstDAO.insertEntity(entity);
                        }
                    }
                }

                // Receiving side. This runs only after every issuing-side row has been saved. The
                // same header row's ACCEPTUNITID is looked up, and its type picks the storage
                // table and whether items may be skipped.
                tmpData = officeDAO.FindByOfficeID(entityData.Tables[0].Rows[0]["ACCEPTUNITID"].ToString().Trim());
                // "二级库" receivers form the only branch that trims identifiers before using them.
                if (tmpData.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "二级库")
                {
                    // Every item is added to the IN columns of the receiving office's ledger row.
                    foreach (DataRow row in entityData.Tables[1].Rows)
                    {
                        entity.Tables[0].Clear();
                        // Trailing spaces are cut from the drug number in the caller's own DataSet
                        // row. The change stays visible to the caller after this method returns,
                        // and the new ledger row stores the trimmed value.
                        row["LEECHDOMNO"] = row["LEECHDOMNO"].ToString().TrimEnd();
                        // The lookup uses the untrimmed ACCEPTUNITID but the trimmed drug number.
                        // The storage query below trims all three values.
                        entity = (EntityData.His.Common.BusinessMidstData)businessMidstDAO.FindBusinessMidst(period, entityData.Tables[0].Rows[0]["ACCEPTUNITID"].ToString(), row["LEECHDOMNO"].ToString().TrimEnd(), row["BATCHSERIAL"].ToString());
                        if (entity.Tables[0].Rows.Count > 0)
                        {
                            tmpRow = entity.Tables[0].Rows[0];
                            tmpRow.BeginEdit();
                            // Receiving adds to the IN totals with the same formulas used for OUT.
                            // For example, AMOUNT 20, CHANGERATIO 10 and WHOLESALEPRICE 8 add 20 /
                            // 10 * 8 = 16 to INWHOLESALEMONEY.
                            tmpRow["INAMOUNT"] = Convert.ToDecimal(tmpRow["INAMOUNT"]) + Convert.ToDecimal(row["AMOUNT"]);
                            tmpRow["INBUYMONEY"] = Convert.ToDecimal(tmpRow["INBUYMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["INWHOLESALEMONEY"] = Convert.ToDecimal(tmpRow["INWHOLESALEMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["INRETAILMONEY"] = Convert.ToDecimal(tmpRow["INRETAILMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            // As on the issuing side, only ENDTIME moves on update.
                            tmpRow["ENDTIME"] = currentTime;
                            tmpRow.EndEdit();
                            businessMidstDAO.updateEntity(entity);
                        }
                        else
                        {
                            // The opening stock for a new receiving row comes from T_TWO_STORAGE,
                            // matched on DRUGSTOREID.
                            sql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            queryParameterCollection.Clear();
                            // All three parameters are trimmed at the end here, unlike the
                            // untrimmed values passed in the other branches.
                            queryParameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["ACCEPTUNITID"].ToString().TrimEnd());
                            queryParameterCollection.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().TrimEnd());
                            queryParameterCollection.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString().TrimEnd());
                            // Unlike the other branches, a null scalar result is handled
                            // explicitly and leaves the opening amount at 0. A DBNull result still
                            // reaches Convert.ToInt32 and throws.
                            amount = 0;
                            object tmpAmount = data.ExecuteScalar(sql, queryParameterCollection);
                            if (null != tmpAmount)
                                amount = Convert.ToInt32(tmpAmount);
                            entity.Tables[0].Clear();
                            tmpRow = entity.Tables[0].NewRow();
                            tmpRow["PERIOD"] = period;
                            // OFFICEID is stored from the untrimmed header value, while the drug
                            // number in row was trimmed above.
                            tmpRow["OFFICEID"] = entityData.Tables[0].Rows[0]["ACCEPTUNITID"];
                            tmpRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                            tmpRow["BATCHSERIAL"] = row["BATCHSERIAL"];
                            tmpRow["BUYPRICE"] = row["BUYPRICE"];
                            tmpRow["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                            tmpRow["RETAILPRICE"] = row["RETAILPRICE"];
                            tmpRow["UPAMOUNT"] = amount;
                            tmpRow["UPBUYMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["UPWHOLESALEMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["UPRETAILMONEY"] = amount * Convert.ToDecimal(row["RETAILPRICE"]);
                            // On the receiving side the item is the day's first IN movement, and
                            // all OUT columns start at 0.
                            tmpRow["INAMOUNT"] = row["AMOUNT"];
                            tmpRow["INBUYMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["INWHOLESALEMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["INRETAILMONEY"] = Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["OUTAMOUNT"] = 0;
                            tmpRow["OUTBUYMONEY"] = 0;
                            tmpRow["OUTWHOLESALEMONEY"] = 0;
                            tmpRow["OUTRETAILMONEY"] = 0;
                            tmpRow["DISCARDAMOUNT"] = 0;
                            tmpRow["DISCARDBUYMONEY"] = 0;
                            tmpRow["DISCARDWHOLESALEMONEY"] = 0;
                            tmpRow["DISCARDRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWINAMOUNT"] = 0;
                            tmpRow["WITHDRAWINBUYMONEY"] = 0;
                            tmpRow["WITHDRAWINWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWINRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWOUTAMOUNT"] = 0;
                            tmpRow["WITHDRAWOUTBUYMONEY"] = 0;
                            tmpRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWOUTRETAILMONEY"] = 0;
                            tmpRow["MOVEINAMOUNT"] = 0;
                            tmpRow["MOVEINBUYMONEY"] = 0;
                            tmpRow["MOVEINWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEINRETAILMONEY"] = 0;
                            tmpRow["MOVEOUTAMOUNT"] = 0;
                            tmpRow["MOVEOUTBUYMONEY"] = 0;
                            tmpRow["MOVEOUTWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEOUTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTAMOUNT"] = 0;
                            tmpRow["ADJUSTBUYMONEY"] = 0;
                            tmpRow["ADJUSTWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTPRICEAMOUNT"] = 0;
                            tmpRow["ADJUSTPRICEBUYMONEY"] = 0;
                            tmpRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTPRICERETAILMONEY"] = 0;
                            tmpRow["DOWMAMOUNT"] = 0;
                            tmpRow["DOWMBUYMONEY"] = 0;
                            tmpRow["DOWNWHOLESALEMONEY"] = 0;
                            tmpRow["DOWNRETAILMONEY"] = 0;
                            tmpRow["UPTIME"] = currentTime;
                            tmpRow["ENDTIME"] = currentTime;
                            entity.Tables[0].Rows.Add(tmpRow);
                            businessMidstDAO.insertEntity(entity);
                        }
                    }
                }
                else if (tmpData.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim() == "药房")
                {
                    // "药房" receivers get the same IN posting, but a new row is seeded from
                    // T_LISTDRUG_STORAGE on DRUGSTOREID, with untrimmed parameters.
                    foreach (DataRow row in entityData.Tables[1].Rows)
                    {
                        entity.Tables[0].Clear();
                        // The untrimmed drug number is used here, so trailing spaces in the item's
                        // drug number are part of the lookup key.
                        entity = (EntityData.His.Common.BusinessMidstData)businessMidstDAO.FindBusinessMidst(period, entityData.Tables[0].Rows[0]["ACCEPTUNITID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString());
                        if (entity.Tables[0].Rows.Count > 0)
                        {
                            // As in the other receiving branches, only the IN columns and ENDTIME
                            // change.
                            tmpRow = entity.Tables[0].Rows[0];
                            tmpRow.BeginEdit();
                            tmpRow["INAMOUNT"] = Convert.ToDecimal(tmpRow["INAMOUNT"]) + Convert.ToDecimal(row["AMOUNT"]);
                            tmpRow["INBUYMONEY"] = Convert.ToDecimal(tmpRow["INBUYMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["INWHOLESALEMONEY"] = Convert.ToDecimal(tmpRow["INWHOLESALEMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["INRETAILMONEY"] = Convert.ToDecimal(tmpRow["INRETAILMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["ENDTIME"] = currentTime;
                            tmpRow.EndEdit();
                            businessMidstDAO.updateEntity(entity);
                        }
                        else
                        {
                            // The opening stock for this receiver type is read from
                            // T_LISTDRUG_STORAGE.
                            sql = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            queryParameterCollection.Clear();
                            queryParameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["ACCEPTUNITID"]);
                            queryParameterCollection.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                            queryParameterCollection.Add(":BATCHSERIAL", row["BATCHSERIAL"]);
                            // Converted without a null check: a null result becomes 0 and DBNull
                            // throws.
                            amount = Convert.ToInt32(data.ExecuteScalar(sql, queryParameterCollection));
                            entity.Tables[0].Clear();
                            tmpRow = entity.Tables[0].NewRow();
                            tmpRow["PERIOD"] = period;
                            tmpRow["OFFICEID"] = entityData.Tables[0].Rows[0]["ACCEPTUNITID"];
                            tmpRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                            tmpRow["BATCHSERIAL"] = row["BATCHSERIAL"];
                            tmpRow["BUYPRICE"] = row["BUYPRICE"];
                            tmpRow["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                            tmpRow["RETAILPRICE"] = row["RETAILPRICE"];
                            tmpRow["UPAMOUNT"] = amount;
                            tmpRow["UPBUYMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["UPWHOLESALEMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["UPRETAILMONEY"] = amount * Convert.ToDecimal(row["RETAILPRICE"]);
                            // The item's quantity and money go into the IN columns of the new row,
                            // using the same formulas as the update path.
                            tmpRow["INAMOUNT"] = row["AMOUNT"];
                            tmpRow["INBUYMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["INWHOLESALEMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["INRETAILMONEY"] = Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["OUTAMOUNT"] = 0;
                            tmpRow["OUTBUYMONEY"] = 0;
                            tmpRow["OUTWHOLESALEMONEY"] = 0;
                            tmpRow["OUTRETAILMONEY"] = 0;
                            tmpRow["DISCARDAMOUNT"] = 0;
                            tmpRow["DISCARDBUYMONEY"] = 0;
                            tmpRow["DISCARDWHOLESALEMONEY"] = 0;
                            tmpRow["DISCARDRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWINAMOUNT"] = 0;
                            tmpRow["WITHDRAWINBUYMONEY"] = 0;
                            tmpRow["WITHDRAWINWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWINRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWOUTAMOUNT"] = 0;
                            tmpRow["WITHDRAWOUTBUYMONEY"] = 0;
                            tmpRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWOUTRETAILMONEY"] = 0;
                            tmpRow["MOVEINAMOUNT"] = 0;
                            tmpRow["MOVEINBUYMONEY"] = 0;
                            tmpRow["MOVEINWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEINRETAILMONEY"] = 0;
                            tmpRow["MOVEOUTAMOUNT"] = 0;
                            tmpRow["MOVEOUTBUYMONEY"] = 0;
                            tmpRow["MOVEOUTWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEOUTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTAMOUNT"] = 0;
                            tmpRow["ADJUSTBUYMONEY"] = 0;
                            tmpRow["ADJUSTWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTPRICEAMOUNT"] = 0;
                            tmpRow["ADJUSTPRICEBUYMONEY"] = 0;
                            tmpRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTPRICERETAILMONEY"] = 0;
                            tmpRow["DOWMAMOUNT"] = 0;
                            tmpRow["DOWMBUYMONEY"] = 0;
                            tmpRow["DOWNWHOLESALEMONEY"] = 0;
                            tmpRow["DOWNRETAILMONEY"] = 0;
                            tmpRow["UPTIME"] = currentTime;
                            tmpRow["ENDTIME"] = currentTime;
                            entity.Tables[0].Rows.Add(tmpRow);
                            businessMidstDAO.insertEntity(entity);
                        }
                    }
                }
                else
                {
                    // Any other receiving office type reaches this branch. An InStoreRoomDAO built
                    // on the same data object supplies the per-drug check below.
                    InStoreRoomDAO inStoreRoomDAO = new InStoreRoomDAO(data);
                    foreach (DataRow row in entityData.Tables[1].Rows)
                    {
                        // FindZCToGZInfo is queried by drug number only, not by batch. An empty
                        // first table means the item is skipped.
                        DataSet zcgzItemDT = inStoreRoomDAO.FindZCToGZInfo(row["LEECHDOMNO"].ToString());
                        if (zcgzItemDT.Tables[0].Rows.Count == 0)
                        {//临时跳过，正常不可能没有相应的业务月报记录，如果有需要添加相应的业务月报记录
                            // A skipped item gets no receiving-side row or update, even though its
                            // issuing-side posting above has already been saved.
                            continue;
                        }
                        entity.Tables[0].Clear();
                        // Same lookup key shape as the other receiving branches: today's period,
                        // untrimmed ACCEPTUNITID, drug number and batch.
                        entity = (EntityData.His.Common.BusinessMidstData)businessMidstDAO.FindBusinessMidst(period, entityData.Tables[0].Rows[0]["ACCEPTUNITID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString());
                        if (entity.Tables[0].Rows.Count > 0)
                        {
                            tmpRow = entity.Tables[0].Rows[0];
                            tmpRow.BeginEdit();
                            // Adds the item to the existing row's IN totals, exactly as in the
                            // other receiving branches.
                            tmpRow["INAMOUNT"] = Convert.ToDecimal(tmpRow["INAMOUNT"]) + Convert.ToDecimal(row["AMOUNT"]);
                            tmpRow["INBUYMONEY"] = Convert.ToDecimal(tmpRow["INBUYMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["INWHOLESALEMONEY"] = Convert.ToDecimal(tmpRow["INWHOLESALEMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["INRETAILMONEY"] = Convert.ToDecimal(tmpRow["INRETAILMONEY"]) + Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["ENDTIME"] = currentTime;
                            tmpRow.EndEdit();
                            businessMidstDAO.updateEntity(entity);
                        }
                        else
                        {
                            // The opening stock for this branch comes from T_OFFICEDRUG_STORAGE,
                            // matched on OFFICEID.
                            sql = "SELECT AMOUNT FROM T_OFFICEDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND OFFICEID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                            queryParameterCollection.Clear();
                            queryParameterCollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["ACCEPTUNITID"]);
                            queryParameterCollection.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                            queryParameterCollection.Add(":BATCHSERIAL", row["BATCHSERIAL"]);
                            // As in the other unchecked branches, null gives 0 and DBNull throws.
                            amount = Convert.ToInt32(data.ExecuteScalar(sql, queryParameterCollection));
                            entity.Tables[0].Clear();
                            tmpRow = entity.Tables[0].NewRow();
                            tmpRow["PERIOD"] = period;
                            tmpRow["OFFICEID"] = entityData.Tables[0].Rows[0]["ACCEPTUNITID"];
                            tmpRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                            tmpRow["BATCHSERIAL"] = row["BATCHSERIAL"];
                            tmpRow["BUYPRICE"] = row["BUYPRICE"];
                            tmpRow["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                            tmpRow["RETAILPRICE"] = row["RETAILPRICE"];
                            tmpRow["UPAMOUNT"] = amount;
                            tmpRow["UPBUYMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["UPWHOLESALEMONEY"] = amount / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["UPRETAILMONEY"] = amount * Convert.ToDecimal(row["RETAILPRICE"]);
                            // The new row records the item as the day's first IN movement, with
                            // all OUT and other movement columns at 0.
                            tmpRow["INAMOUNT"] = row["AMOUNT"];
                            tmpRow["INBUYMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["BUYPRICE"]);
                            tmpRow["INWHOLESALEMONEY"] = Convert.ToDecimal(row["AMOUNT"]) / Convert.ToDecimal(row["CHANGERATIO"]) * Convert.ToDecimal(row["WHOLESALEPRICE"]);
                            tmpRow["INRETAILMONEY"] = Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["RETAILPRICE"]);
                            tmpRow["OUTAMOUNT"] = 0;
                            tmpRow["OUTBUYMONEY"] = 0;
                            tmpRow["OUTWHOLESALEMONEY"] = 0;
                            tmpRow["OUTRETAILMONEY"] = 0;
                            tmpRow["DISCARDAMOUNT"] = 0;
                            tmpRow["DISCARDBUYMONEY"] = 0;
                            tmpRow["DISCARDWHOLESALEMONEY"] = 0;
                            tmpRow["DISCARDRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWINAMOUNT"] = 0;
                            tmpRow["WITHDRAWINBUYMONEY"] = 0;
                            tmpRow["WITHDRAWINWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWINRETAILMONEY"] = 0;
                            tmpRow["WITHDRAWOUTAMOUNT"] = 0;
                            tmpRow["WITHDRAWOUTBUYMONEY"] = 0;
                            tmpRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                            tmpRow["WITHDRAWOUTRETAILMONEY"] = 0;
                            tmpRow["MOVEINAMOUNT"] = 0;
                            tmpRow["MOVEINBUYMONEY"] = 0;
                            tmpRow["MOVEINWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEINRETAILMONEY"] = 0;
                            tmpRow["MOVEOUTAMOUNT"] = 0;
                            tmpRow["MOVEOUTBUYMONEY"] = 0;
                            tmpRow["MOVEOUTWHOLESALEMONEY"] = 0;
                            tmpRow["MOVEOUTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTAMOUNT"] = 0;
                            tmpRow["ADJUSTBUYMONEY"] = 0;
                            tmpRow["ADJUSTWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTRETAILMONEY"] = 0;
                            tmpRow["ADJUSTPRICEAMOUNT"] = 0;
                            tmpRow["ADJUSTPRICEBUYMONEY"] = 0;
                            tmpRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                            tmpRow["ADJUSTPRICERETAILMONEY"] = 0;
                            tmpRow["DOWMAMOUNT"] = 0;
                            tmpRow["DOWMBUYMONEY"] = 0;
                            tmpRow["DOWNWHOLESALEMONEY"] = 0;
                            tmpRow["DOWNRETAILMONEY"] = 0;
                            tmpRow["UPTIME"] = currentTime;
                            tmpRow["ENDTIME"] = currentTime;
                            entity.Tables[0].Rows.Add(tmpRow);
                            // Inserted one item at a time, as in every branch, before the loop
                            // moves on.
                            businessMidstDAO.insertEntity(entity);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The original exception is kept as InnerException. Callers that catch by type see
                // LogonException whatever the underlying failure was.
                throw new LogonException(exp.Message, exp);
            }
        }
    }
}
