using Sylatro.Data;
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;
namespace BusinessRules.His.Storeroom
{
	/// <summary>
	/// The class keeps no fields. Every method works only on its arguments and on the connection it
	/// opens or is handed, so separate calls share no state and each call's DAOs live only for that
	/// call.
	/// </summary>
	public class AdjustPriceRules 
	{
        public AdjustPriceRules()
		{
		}
        /// <summary>
        /// 根据主键查询调价计划，返回一个DataSet
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByPrimaryKey(string strKeyValue)
        {
            // Each call takes a fresh connection from the factory. Open runs before the try block,
            // so if opening fails, the exception escapes as thrown, without the LogonException
            // wrapping and without reaching the Close in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                System.Data.DataSet data = null;
                EntityDAO.His.Storeroom.AdjustPriceDAO entityDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(dataAccess);
                // The DAO's result is returned unchecked, so the DAO decides how an unknown plan
                // number shows up to the caller.
                data = entityDAO.FindByPrimaryKey((object)strKeyValue);
                return data;
            }
            catch (Exception ex)
            {
                // Every failure inside the try is rethrown as LogonException, whatever its type,
                // with the original message and the original exception as InnerException. Callers
                // that need the real cause must look at InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // The finally block runs after the return value has been computed, so the
                // connection is closed on both the success path and the failure path.
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 调价时，查询指定药品的库存
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue, string officeName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                System.Data.DataSet data = null;
                EntityDAO.His.Storeroom.AdjustPriceDAO entityDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(dataAccess);
                // Same connection handling as the string overload. Because the key here is typed
                // object, a call with a string key and a string office name binds to this
                // overload, since no other overload takes two strings.
                data = entityDAO.FindByPrimaryKey(strKeyValue, officeName);
                return data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Loads a plan by number, filtered by newAddMark, for example 1 for the plan's own entries
        /// only.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(string adjustNo, int newAddMark)
        {
            // Overload resolution picks this method for a plan number plus an int mark, for
            // example FindByPrimaryKey("TJ00000123", 1). A single string argument goes to the
            // first overload instead.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                System.Data.DataSet data = null;
                EntityDAO.His.Storeroom.AdjustPriceDAO entityDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(dataAccess);
                data = entityDAO.FindByPrimaryKey(adjustNo, newAddMark);
                return data;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 执行向调价计划表、调价计划表明细表中插入数据行的方法。
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // The connection is opened and the transaction begun before the try block. Everything
            // from drawing the plan number to the final insert therefore runs in one transaction
            // on this one connection. CreateAdjustPrice receives the same dataAccess, so its stock
            // and configuration reads also run inside that transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                // The plan number is taken from the operation-number sequence inside this
                // transaction. It is left-padded with zeros to 8 characters and prefixed, so 123
                // becomes TJ00000123. A longer number is kept whole, not cut.
                string Key = "";
                Key = EntityDAO.His.Storeroom.OperationNo.GetMaxOperationNo(dataAccess, "TJ");
                Key = Key.PadLeft(8, '0');
                Key = "TJ" + Key;

                // The number goes into the first header row before the detail rows are expanded,
                // because CreateAdjustPrice copies ADJUSTNO from there into every generated row.
                entityData.Tables["T_ADJUST_PRICE"].Rows[0].BeginEdit();
                // Rows[0] requires the caller to send at least one header row. An empty header
                // table throws here, inside the try, and the whole save rolls back.
                entityData.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"] = Key;
                // EndEdit turns the proposed value into the row's current version, so
                // CreateAdjustPrice reads the new number when it copies ADJUSTNO.
                entityData.Tables["T_ADJUST_PRICE"].Rows[0].EndEdit();

                int smalladjustno = 1;

                // This numbering is overwritten. CreateAdjustPrice returns a new set that is
                // numbered again from 1.
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    // Deleted rows still sit in the table until changes are accepted. Reading
                    // their fields would throw, so they are skipped.
                    if (DataRowState.Deleted == dr.RowState) continue;

                    // The column is named SmallAdjustNo here. ADO.NET falls back to a
                    // case-insensitive column lookup when no column has that exact spelling, so
                    // this writes the same column spelled SMALLADJUSTNO elsewhere, as long as the
                    // table has only one of the two spellings.
                    dr["SmallAdjustNo"] = smalladjustno;

                    // The counter advances only for rows that were not skipped. Rows in the states
                    // Added, Deleted, Added therefore get 1 and 2.
                    smalladjustno++;
                }

                AdjustPriceData info = new AdjustPriceData();
                // The cast throws InvalidCastException unless the caller passed an
                // AdjustPriceData. This happens inside the try, so the caller sees it as a
                // LogonException and nothing is saved.
                info = (AdjustPriceData)entityData;
                // From here on, entityData is the expanded plan. What gets stored is the generated
                // rows, not the rows the caller sent.
                entityData = CreateAdjustPrice(entityData, dataAccess);

                AdjustPriceDAO entityDAO = new AdjustPriceDAO(dataAccess);
                // The DAO receives the set built by CreateAdjustPrice: one header row copied from
                // the caller's first header row, plus the fan-out detail rows. All of them are in
                // the Added state, because they were created with NewRow and Rows.Add.
                entityDAO.insertEntity(entityData);
                // The header, the generated detail rows and the consumed operation number commit
                // together. Any failure rolls all of them back.
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the exception is wrapped, so this method never leaves a
                // partly saved plan behind. The original exception stays available as
                // InnerException.
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 执行更新调价计划表、调价计划表明细表的方法。
        /// </summary>
        public void UpdateAdjustEntity(DataSet entityData)
        {
            // Unlike updateEntity, this method does not test GetChanges first. It always opens a
            // connection and a transaction and hands the whole set to the DAO's
            // UpdateAdjustEntity, even when nothing has changed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                AdjustPriceDAO entityDAO = new AdjustPriceDAO(dataAccess);
                entityDAO.UpdateAdjustEntity(entityData);
                // Commit is reached only when the DAO returns normally. Any exception, including
                // one thrown by Commit itself, goes to the catch and triggers Rollback.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 执行更新调价计划表实体记录的方法。
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // With no pending changes there is nothing to write, so no connection is opened.
            if (entityData.GetChanges() == null) return;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                AdjustPriceDAO entityDAO = new AdjustPriceDAO(dataAccess);
                // The whole DataSet is passed, not the GetChanges result. The early return above
                // only decides whether a connection is opened at all.
                entityDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除调价计划的方法。
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // The DAO's delete runs inside a transaction, so whatever rows it removes for this set
            // are removed together or not at all.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                AdjustPriceDAO entityDAO = new AdjustPriceDAO(dataAccess);
                entityDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 药品单位换算
        /// </summary>
        /// <param name="col">药品价格值</param>
        /// <param name="leechdomclass">药品类型</param>
        /// <param name="amount">医材药品和中草药保存小数位数</param>
        /// <returns></returns>
        private decimal SetLeechdomPrice(Object col, string leechdomclass, int amount, IDataAccess data)
        {
            // A missing price (DBNull) becomes 0.01 before rounding, so a stock row without a buy
            // or wholesale price is recorded as 0.01 and never as zero or null.
            col = col == DBNull.Value ? (object)0.01m : col;

            // Rounds to "amount" decimal places, the precision configured for the drug's class.
            // For example, 0.01 with 2 places stays 0.01.
            decimal DRetailPrice = Sylatro.Framework.Common.DecimalRound.MyDecimalRound(Convert.ToDecimal(col), amount);

            // Convert.ToDecimal above accepts numeric values and numeric strings. A non-numeric
            // string throws FormatException, which aborts the calling save and rolls it back. Only
            // DBNull is replaced with 0.01; a stored 0 stays 0.
            return DRetailPrice;
        }
        /// <summary>
        /// 创建调价计划
        /// </summary>
        /// <param name="ds">调价计划数据</param>
        /// <returns></returns>
        private System.Data.DataSet CreateAdjustPrice(System.Data.DataSet ds, IDataAccess data)
        {
            // The result is a new AdjustPriceData. The input set is only read, so the caller's
            // rows stay as they were and only the generated rows reach the database.
            AdjustPriceData changedAllAdjustPriceInfo = new AdjustPriceData();
            DataRow dr = changedAllAdjustPriceInfo.Tables[0].NewRow();
            // Only the first header row of the input is used; any further header rows are ignored.
            // AUDITPERSONID and AUDITTIME are not copied, so they keep the new table's defaults
            // until an audit sets them.
            dr["ADJUSTNO"] = ds.Tables[0].Rows[0]["ADJUSTNO"];
            dr["FILENO"] = ds.Tables[0].Rows[0]["FILENO"];
            dr["FILEDATE"] = ds.Tables[0].Rows[0]["FILEDATE"];
            dr["INFORMDATE"] = ds.Tables[0].Rows[0]["INFORMDATE"];
            dr["DEPARTMENTID"] = ds.Tables[0].Rows[0]["DEPARTMENTID"];
            dr["ADJUSTDATE"] = ds.Tables[0].Rows[0]["ADJUSTDATE"];
            dr["ADJUSTPERSONID"] = ds.Tables[0].Rows[0]["ADJUSTPERSONID"];
            dr["STORAGEMANAGER"] = ds.Tables[0].Rows[0]["STORAGEMANAGER"];
            dr["ADJUSTTIME"] = ds.Tables[0].Rows[0]["ADJUSTTIME"];
            dr["COMMENTARY"] = ds.Tables[0].Rows[0]["COMMENTARY"];
            dr["AUDITMARK"] = ds.Tables[0].Rows[0]["AUDITMARK"];
            changedAllAdjustPriceInfo.Tables[0].Rows.Add(dr);

            string batchCode = string.Empty;//批次码
            // The counter is incremented before each use, so the first generated row gets
            // SMALLADJUSTNO 1. It is shared by all detail rows and all three stores and never
            // resets within one call.
            int smalladjustno = 0;
            string departmentId = "";
            // These hold the current detail row's prices and are reassigned at the top of each
            // iteration, so the rounding inside the fan-out uses the detail row being expanded.
            double NRetailPrice = 0, ORetailPrice = 0;
            DataSet m_dataSet;
            DataRow m_dataRow;
            DataRow[] dateRows = null;
            // All four DAOs share the caller's connection, so their reads run inside the
            // transaction opened by the caller.
            MedicStorageDAO dispensaryDAO = new MedicStorageDAO(data);
            TwoStorageDAO twoDAO = new TwoStorageDAO(data);
            ListDrugStorageDAO pharmacyDAO = new ListDrugStorageDAO(data);
            // The catalogue DAO supplies each drug's class. The class picks the number of decimal
            // places used for every price in that drug's generated rows.
            EntityDAO.His.Common.CodexChildDAO leechdomdeviceDao = new EntityDAO.His.Common.CodexChildDAO(data);

            // DEPARTMENTID decides which generated row is the plan's own entry (NEWADDMARK 1).
            departmentId = ds.Tables["T_ADJUST_PRICE"].Rows[0]["DEPARTMENTID"].ToString();
            foreach (DataRow m_dr in ds.Tables[1].Rows)
            {
                if (DataRowState.Deleted == m_dr.RowState) continue;
                NRetailPrice = Convert.ToDouble(m_dr["NRETAILPRICE"]);
                ORetailPrice = Convert.ToDouble(m_dr["ORETAILPRICE"]);
                // batchCode holds the trimmed LEECHDOMNO. It is the key for the catalogue lookup
                // and all three stock queries, and generated rows take their LEECHDOMNO from it,
                // so trailing spaces in the input are not carried over.
                batchCode = m_dr["LEECHDOMNO"].ToString().Trim();
                //根据药品的编码查询药品类别
                string leechdomclass = leechdomdeviceDao.FindByPrimaryKey(batchCode).Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                // The default of 4 is always overwritten by one of the three configuration lookups
                // below. int.Parse throws if the configured value is missing or not a whole
                // number, which aborts the whole save.
                int amount = 4;
                // The class comes from the first catalogue row for the drug; a drug with no
                // catalogue row makes Rows[0] throw and aborts the save. The class is compared as
                // read, without the Trim that EditCreateAdjustPriceList applies, so a value with
                // trailing spaces takes the general drug setting here.
                if (leechdomclass == "医材")
                {
                    amount = int.Parse(new EntityDAO.His.Common.SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "医材价格保留几位小数"));
                }
                else if (leechdomclass == "中草药")
                {
                    amount = int.Parse(new EntityDAO.His.Common.SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "中草药价格保留几位小数"));
                }
                else
                {
                    amount = int.Parse(new EntityDAO.His.Common.SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "药品价格保留几位小数"));
                }
                //药品单位换算
                dateRows = changedAllAdjustPriceInfo.Tables["T_LISTADJUST_PRICE"].Select("LEECHDOMNO = '" + m_dr["LEECHDOMNO"].ToString() + "' AND BATCHSERIAL = '" + m_dr["BATCHSERIAL"].ToString() + "'");
                foreach (DataRow row in dateRows)
                {
                    row["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                    // SetLeechdomPrice gets the detail row's raw prices, so a missing new buy or
                    // wholesale price becomes 0.01 on these rows.
                    row["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                }

                // If an earlier detail row already produced the row for the plan's own department,
                // this drug and this batch, that row is marked as the plan's own entry and the
                // stock fan-out below is skipped, so the same stock is not listed twice.
                dateRows = changedAllAdjustPriceInfo.Tables["T_LISTADJUST_PRICE"].Select("EFFECTDEPARTMENT = '" + departmentId + "' AND LEECHDOMNO = '" + m_dr["LEECHDOMNO"].ToString() + "' AND BATCHSERIAL = '" + m_dr["BATCHSERIAL"].ToString() + "'");
                // Only exactly one match counts. With no match, or with two or more matches for
                // that department, drug and batch, the detail row goes on to the full fan-out
                // below.
                if (dateRows.Length == 1)
                {
                    dateRows[0]["NEWADDMARK"] = 1;
                    continue;
                }
                // Each stocked batch of the drug in the central store becomes a plan row. When the
                // retail price changes, every batch is listed, because a retail change applies to
                // the whole drug. When it does not change, only the batch named in the detail row
                // is listed.
                m_dataSet = dispensaryDAO.FindStorageAmountByLeechdomNo(batchCode);
                foreach (DataRow dr1 in m_dataSet.Tables[0].Rows)
                {
                    m_dataRow = (DataRow)dr1;
                    // Old and new retail prices are compared as doubles, unrounded. A difference
                    // only beyond the configured decimal places still counts as a change here,
                    // although both prices are rounded below.
                    if (Convert.ToDouble(m_dr["NRETAILPRICE"]) != Convert.ToDouble(m_dr["ORETAILPRICE"]))
                    {
                        // The SMALLADJUSTNO counter runs across all three stores and all detail
                        // rows, so line numbers within one plan are unique and follow fan-out
                        // order: central store, then secondary stores, then pharmacies.
                        smalladjustno++;
                        // NewRow gives a row with the detail table's schema and defaults. Columns
                        // that are not assigned below keep those defaults.
                        DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                        // ADJUSTNO comes from the input header row, where insertEntity stored the
                        // new plan number, so every generated row points at that plan.
                        m_AdjustPriceRow["ADJUSTNO"] = ds.Tables[0].Rows[0]["ADJUSTNO"];
                        m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                        m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                        m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                        m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                        m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                        // The old buy and wholesale prices come from the stock batch itself,
                        // rounded to the class's decimal places. A batch without one is recorded
                        // as 0.01.
                        m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        // The old retail price comes from the detail row, not from the stock row,
                        // so every store's row for this detail shows the same old retail price.
                        m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                        // STORAGE is the quantity the store holds when the plan is created. Both
                        // audit paths later replace it with the quantity at audit time.
                        m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                        // CHANGERATIO is copied from the detail row without rounding.
                        m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];

                        // Central store rows take their department from the stock row's PHARMACYID
                        // column, and the NEWADDMARK test below compares against that same column.
                        m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["PHARMACYID"];
                        // NEWADDMARK is 1 only on the row for the plan's own department with the
                        // same drug and batch as the detail row. At audit, only rows with mark 1
                        // and a changed retail price write new prices into the catalogue.
                        if (departmentId == m_dataRow["PHARMACYID"].ToString() && m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            // Example: with plan department D1 and a detail row for drug X, batch
                            // B1, the D1 stock row of X/B1 gets 1. X/B1 held by D2, or X/B2 held
                            // by D1, gets 0.
                            m_AdjustPriceRow["NEWADDMARK"] = 1;
                        }
                        else
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 0;
                        }
                        // Only the batch named in the detail row takes the new buy and wholesale
                        // prices. Other batches of the same drug keep their current stock prices
                        // as their new prices, so only their retail price changes.
                        if (m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        else
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        // The retail price is rounded with Round on a double here, while buy and
                        // wholesale prices go through SetLeechdomPrice. Both use the same number
                        // of decimal places.
                        m_AdjustPriceRow["NRETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                        // The row is added right away, so a later detail row's Select on this
                        // table already finds it.
                        changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                    }
                    else
                    {
                        // With no retail change, only the matching batch is written. No NEWADDMARK
                        // is set, so the column keeps its table default.
                        if (m_dataRow["BATCHSERIAL"].ToString() == m_dr["BATCHSERIAL"].ToString())
                        {
                            // Each store that holds the named batch still gets its own row. For
                            // example, batch B1 held by the central store and two pharmacies
                            // yields three rows with consecutive SMALLADJUSTNO values.
                            smalladjustno++;
                            DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                            m_AdjustPriceRow["ADJUSTNO"] = ds.Tables[0].Rows[0]["ADJUSTNO"];
                            m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                            m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                            m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                            m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                            m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                            m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                            // In this branch, the new buy and wholesale prices come from the
                            // detail row for every store's copy of the batch, because only the
                            // named batch is listed.
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                            // Here the new retail price goes through SetLeechdomPrice as a
                            // decimal, while the old retail price above uses Round on the double.
                            // Both round to the same number of places.
                            m_AdjustPriceRow["NRETAILPRICE"] = SetLeechdomPrice(m_dr["NRETAILPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                            m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];
                            m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["PHARMACYID"];
                            changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                        }
                    }
                }

                // The secondary stores identify their department by DRUGSTOREID, not PHARMACYID.
                m_dataSet = twoDAO.FindStorageAmountByLeechdomNo(batchCode);
                foreach (DataRow dr1 in m_dataSet.Tables[0].Rows)
                {
                    m_dataRow = (DataRow)dr1;
                    // The retail test runs again for every stock row, but its inputs come only
                    // from the detail row, so it gives the same answer throughout the loop.
                    if (Convert.ToDouble(m_dr["NRETAILPRICE"]) != Convert.ToDouble(m_dr["ORETAILPRICE"]))
                    {
                        smalladjustno++;
                        DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                        m_AdjustPriceRow["ADJUSTNO"] = ds.Tables[0].Rows[0]["ADJUSTNO"];
                        m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                        m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                        m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                        m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                        m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                        m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                        m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                        m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];

                        // Secondary store rows take their department from DRUGSTOREID, and the
                        // NEWADDMARK test below compares the plan department with that same
                        // column.
                        m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["DRUGSTOREID"];
                        if (departmentId == m_dataRow["DRUGSTOREID"].ToString() && m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 1;
                        }
                        else
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 0;
                        }
                        if (m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        else
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        m_AdjustPriceRow["NRETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                        changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                    }
                    else
                    {
                        if (m_dataRow["BATCHSERIAL"].ToString() == m_dr["BATCHSERIAL"].ToString())
                        {
                            smalladjustno++;
                            DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                            m_AdjustPriceRow["ADJUSTNO"] = ds.Tables[0].Rows[0]["ADJUSTNO"];
                            m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                            m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                            m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                            m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                            m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                            m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                            // These two retail prices are cast to double before they are stored,
                            // unlike the matching lines in the central store and pharmacy
                            // branches. The column converts whatever it is given to its own data
                            // type.
                            m_AdjustPriceRow["ORETAILPRICE"] = (double)Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount); ;
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NRETAILPRICE"] = (double)Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                            m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                            m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];
                            m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["DRUGSTOREID"];
                            changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                        }
                    }
                }

                // The pharmacies are also keyed by DRUGSTOREID. Their rows are built the same way
                // as for the secondary stores.
                m_dataSet = pharmacyDAO.FindStorageAmountByLeechdomNo(batchCode);
                // Pharmacy rows go through the same two branches, with DRUGSTOREID as the
                // department. The counter continues after the secondary stores' numbers, so
                // pharmacy rows come last for each detail row.
                foreach (DataRow dr1 in m_dataSet.Tables[0].Rows)
                {
                    m_dataRow = (DataRow)dr1;
                    if (Convert.ToDouble(m_dr["NRETAILPRICE"]) != Convert.ToDouble(m_dr["ORETAILPRICE"]))
                    {
                        smalladjustno++;
                        DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                        m_AdjustPriceRow["ADJUSTNO"] = ds.Tables[0].Rows[0]["ADJUSTNO"];
                        m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                        m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                        m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                        m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                        m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                        m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                        m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                        m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];

                        m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["DRUGSTOREID"];
                        if (departmentId == m_dataRow["DRUGSTOREID"].ToString() && m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 1;
                        }
                        else
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 0;
                        }
                        if (m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        else
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        m_AdjustPriceRow["NRETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                        changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                    }
                    else
                    {
                        if (m_dataRow["BATCHSERIAL"].ToString() == m_dr["BATCHSERIAL"].ToString())
                        {
                            smalladjustno++;
                            DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                            m_AdjustPriceRow["ADJUSTNO"] = ds.Tables[0].Rows[0]["ADJUSTNO"];
                            m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                            m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                            m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                            m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                            m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                            m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                            // In this no-change pharmacy branch, the new retail price is rounded
                            // with Round. The central store's no-change branch uses
                            // SetLeechdomPrice for the same field.
                            m_AdjustPriceRow["NRETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                            m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                            m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];

                            m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["DRUGSTOREID"];

                            changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                        }
                    }
                }
            }
            // The returned set holds one header row and every generated detail row. If none of the
            // detail rows matched any stock, it holds the header alone.
            return changedAllAdjustPriceInfo;
        }

        /// <summary>
        /// Open sits inside the try here, so a failed open is wrapped in LogonException like any
        /// other error, and Close in finally still runs.
        /// </summary>
        public System.Data.DataSet GetAdjustPriceRoomDataGather(string StoreRoomID, System.DateTime StartTime, System.DateTime EndTime, bool MaterialFlag)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                EntityDAO.His.Storeroom.AdjustPriceDAO m_DAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return m_DAO.GetAdjustPriceRoomDataGather(StoreRoomID, StartTime, EndTime, MaterialFlag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same as the overload above without the store filter. StartTime, EndTime and MaterialFlag
        /// are forwarded unchanged.
        /// </summary>
        public System.Data.DataSet GetAdjustPriceRoomDataGather(System.DateTime StartTime, System.DateTime EndTime, bool MaterialFlag)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                EntityDAO.His.Storeroom.AdjustPriceDAO m_DAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return m_DAO.GetAdjustPriceRoomDataGather(StartTime, EndTime, MaterialFlag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// A read-only lookup by operator. No transaction is begun.
        /// </summary>
        public System.Data.DataSet FindAdjustPriceNo(string operatorid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO adjustPriceDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return adjustPriceDAO.FindAdjustPriceNo(operatorid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// This overload keys the lookup by officeID instead of by operator, and passes falg to the
        /// DAO unchanged.
        /// </summary>
        public System.Data.DataSet FindAdjustPriceNo(string officeID, bool falg)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO adjustPriceDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return adjustPriceDAO.FindAdjustPriceNo(officeID, falg);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 调价记账操作
        /// </summary>
        /// <param name="adjustPriceData">调价计划数据集</param>
        /// <param name="OutAccountDetailsData">调价审核后生成的库存明细账数据集</param>
        /// <param name="VoucherNO">调价铬几价库存流水号</param>
        public void AuditAdjustPriceData(System.Data.DataSet adjustPriceData, out System.Data.DataSet OutAccountDetailsData, out string VoucherNO)
        {
            //调价记账
            string vouchNo = "";
            // This overload works on the plan as the caller built it and itself sets only
            // AUDITTIME on the header. AUDITMARK and AUDITPERSONID are saved with whatever values
            // the caller's header row holds.
            string leeChdomNo, strBatchSerial, officeType, officeID;
            decimal BuyPrice, WholeSalePrice;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            // One transaction covers the catalogue updates, the batch price changes in four
            // stores, the plan save and the per-row quantity updates. An error at any detail row
            // undoes all of them.
            tran.Begin();

            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO m_AdjustPriceDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                // All DAOs below are built over the same connection, so they all take part in the
                // same transaction.
                EntityDAO.His.Common.OfficeDAO m_OfficeDAO = new EntityDAO.His.Common.OfficeDAO(data);//科室
                EntityDAO.His.Storeroom.MedicStorageDAO m_MedicStorageDAO = new EntityDAO.His.Storeroom.MedicStorageDAO(data);//药库
                EntityDAO.His.Storeroom.TwoStorageDAO m_TwoStorageDAO = new EntityDAO.His.Storeroom.TwoStorageDAO(data);//二级库
                EntityDAO.His.Storeroom.ListDrugStorageDAO m_ListDrugStorageDAO = new EntityDAO.His.Storeroom.ListDrugStorageDAO(data);//药房
                EntityDAO.His.Storeroom.OfficeDrugStorageDAO m_OfficeDrugStorageDAO = new EntityDAO.His.Storeroom.OfficeDrugStorageDAO(data);//药库、药房、二级库
                EntityDAO.His.Common.CodexChildDAO leechdomdeviceDao = new EntityDAO.His.Common.CodexChildDAO(data);
                EntityData.His.Common.CodexChildData codexChildData = null;
                // Rows are handled in table order. Each row goes through the same three steps:
                // catalogue prices, then batch prices, then a refresh of its stock quantity.
                foreach (DataRow adjustPriceListInfo in adjustPriceData.Tables["T_LISTADJUST_PRICE"].Rows)
                {
                    leeChdomNo = adjustPriceListInfo["LEECHDOMNO"].ToString();
                    strBatchSerial = adjustPriceListInfo["BATCHSERIAL"].ToString();

                    // The catalogue only takes prices from rows with a changed retail price and
                    // NEWADDMARK 1, the plan's own department and batch. Fan-out rows for other
                    // stores never overwrite the catalogue.
                    if (Convert.ToDouble(adjustPriceListInfo["NRETAILPRICE"]) != Convert.ToDouble(adjustPriceListInfo["ORETAILPRICE"]) && "1" == adjustPriceListInfo["NEWADDMARK"].ToString())
                    {
                        // The catalogue lookup is by drug code, so the new prices reach every
                        // catalogue row under that code, whatever batch the plan row names.
                        codexChildData = (EntityData.His.Common.CodexChildData)leechdomdeviceDao.FindAllByLEECHDOMDETAILNO(leeChdomNo);
                        foreach (DataRow row in codexChildData.Tables[0].Rows)
                        {
                            row.BeginEdit();
                            // Retail, buy and wholesale prices are written as strings, while the
                            // pack retail price is copied as is. Every catalogue row under the
                            // drug code gets the same values.
                            row["RETAILPRICE"] = adjustPriceListInfo["NRETAILPRICE"].ToString();
                            row["BUYPRICE"] = adjustPriceListInfo["NBUYPRICE"].ToString();
                            row["WHOLESALEPRICE"] = adjustPriceListInfo["NWHOLESALEPRICE"].ToString();
                            row["PACKRETAILPRICE"] = adjustPriceListInfo["NPACKRETAILPRICE"];
                            row.EndEdit();
                        }
                        // The catalogue is saved once per qualifying row. If two qualifying rows
                        // name the same drug, the later row's prices are the ones left in the
                        // catalogue.
                        leechdomdeviceDao.updateEntity(codexChildData);
                    }
                    // In this overload, a changed buy or wholesale price updates that batch in all
                    // four stores, whatever the row's NEWADDMARK. The string-based overload below
                    // also requires mark 1.
                    if (Convert.ToDouble(adjustPriceListInfo["NBUYPRICE"]) != Convert.ToDouble(adjustPriceListInfo["OBUYPRICE"]) || Convert.ToDouble(adjustPriceListInfo["NWHOLESALEPRICE"]) != Convert.ToDouble(adjustPriceListInfo["OWHOLESALEPRICE"]))
                    {
                        // The new buy and wholesale prices are written as they appear on the plan
                        // row; no rounding happens here.
                        BuyPrice = Convert.ToDecimal(adjustPriceListInfo["NBUYPRICE"].ToString());
                        WholeSalePrice = Convert.ToDecimal(adjustPriceListInfo["NWHOLESALEPRICE"].ToString());
                        // Each of the four store DAOs is called with the same drug code, batch
                        // serial and prices, whether or not that store holds the batch.
                        m_MedicStorageDAO.AdjustBuyPriceWholesalePrice(leeChdomNo, strBatchSerial, BuyPrice, WholeSalePrice);
                        m_TwoStorageDAO.AdjustBuyPriceWholesalePrice(leeChdomNo, strBatchSerial, BuyPrice, WholeSalePrice);
                        m_ListDrugStorageDAO.AdjustBuyPriceWholesalePrice(leeChdomNo, strBatchSerial, BuyPrice, WholeSalePrice);
                        m_OfficeDrugStorageDAO.AdjustBuyPriceWholesalePrice(leeChdomNo, strBatchSerial, BuyPrice, WholeSalePrice);
                    }

                    // The audit time is set again on every detail row. The header keeps the time
                    // of the last row processed.
                    adjustPriceData.Tables[0].Rows[0]["AUDITTIME"] = DateTime.Now;//审核时间
                    // The department is looked up from the row's EFFECTDEPARTMENT. For rows
                    // generated by CreateAdjustPrice, that is the store that held the batch.
                    DataSet officeInfo = m_OfficeDAO.FindByOfficeID(adjustPriceListInfo["EFFECTDEPARTMENT"]);
                    // A detail row whose department is not an office aborts the whole audit, and
                    // all catalogue and stock updates made so far roll back.
                    if (officeInfo.Tables[0].Rows.Count == 0)
                        throw new Exception("错误的调价部门！");
                    // Only the first row of the office lookup is read.
                    officeType = officeInfo.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                    officeID = officeInfo.Tables[0].Rows[0]["OFFICE"].ToString();
                    // STORAGE is refreshed to the current quantity in that store, so the audited
                    // plan records stock at audit time, not at planning time. Office types other
                    // than these three keep the quantity from the plan.
                    switch (officeType)
                    {
                        case "药库":
                            adjustPriceListInfo.BeginEdit();
                            // The store DAO reads the current quantity of this drug and batch in
                            // the row's department. EndEdit makes the new value the row's current
                            // version, which the quantity update after the save reads.
                            adjustPriceListInfo["STORAGE"] = m_MedicStorageDAO.getStorageAmount(leeChdomNo, strBatchSerial, adjustPriceListInfo["EFFECTDEPARTMENT"].ToString());
                            adjustPriceListInfo.EndEdit();
                            break;
                        case "二级库":
                            adjustPriceListInfo.BeginEdit();
                            adjustPriceListInfo["STORAGE"] = m_TwoStorageDAO.getTwoStorageAmount(leeChdomNo, strBatchSerial, adjustPriceListInfo["EFFECTDEPARTMENT"].ToString());
                            adjustPriceListInfo.EndEdit();
                            break;
                        case "药房":
                            adjustPriceListInfo.BeginEdit();
                            adjustPriceListInfo["STORAGE"] = m_ListDrugStorageDAO.getDrugStoreAmount(leeChdomNo, strBatchSerial, adjustPriceListInfo["EFFECTDEPARTMENT"].ToString());
                            adjustPriceListInfo.EndEdit();
                            break;
                        default:
                            break;
                    }
                }

                // The header and details are saved before the per-row quantity update, which
                // writes the refreshed STORAGE by plan number and line number.
                m_AdjustPriceDAO.AuditAdjustPriceData(adjustPriceData);

                // This second pass reads STORAGE from the rows edited in the first loop, so it
                // must stay after that loop and after the plan save.
                foreach (DataRow AdjuetPriceListRow in adjustPriceData.Tables["T_LISTADJUST_PRICE"].Rows)
                {
                    // Convert.ToInt32 throws on a DBNull STORAGE, which rolls back the whole
                    // audit. Fractional quantities are rounded to whole numbers.
                    m_AdjustPriceDAO.UpdateAdjustPriceList(AdjuetPriceListRow["ADJUSTNO"].ToString(), AdjuetPriceListRow["SMALLADJUSTNO"].ToString(), Convert.ToInt32(AdjuetPriceListRow["STORAGE"]));
                }

                DrugStoreAccountDetailsData changedAllDrugStoreDetailsInfo = new DrugStoreAccountDetailsData();
                // The voucher number is always empty and the account-details set is always a new
                // empty set. No ledger entries are produced here.
                VoucherNO = vouchNo;
                OutAccountDetailsData = changedAllDrugStoreDetailsInfo;
                // Commit comes after the out parameters are set. On failure the catch rethrows, so
                // the caller never receives out values from a failed audit.
                tran.Commit();
            }
            catch (Exception m_Exception)
            {

                // Rollback undoes the catalogue and batch price changes already made for earlier
                // rows, not only the plan save.
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(m_Exception.Message, m_Exception);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Audits a stored plan by its number. It loads the plan, stamps auditor, time and audit
        /// mark 1 on the header, then applies the same price and quantity updates as the overload
        /// above, all in one transaction.
        /// </summary>
        public void AuditAdjustPriceData(string adjustNo, string operatorId, out DataSet OutAccountDetailsData, out string VoucherNO)
        {
            //调价记账
            string vouchNo = "";
            string leeChdomNo, strBatchSerial, officeType, officeID;
            decimal BuyPrice, WholeSalePrice;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                //审核时间
                DateTime adjustTime = DateTime.Now;
                EntityDAO.His.Storeroom.AdjustPriceDAO m_AdjustPriceDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                EntityDAO.His.Common.OfficeDAO m_OfficeDAO = new EntityDAO.His.Common.OfficeDAO(data);//科室
                EntityDAO.His.Storeroom.MedicStorageDAO m_MedicStorageDAO = new EntityDAO.His.Storeroom.MedicStorageDAO(data);//药库
                EntityDAO.His.Storeroom.TwoStorageDAO m_TwoStorageDAO = new EntityDAO.His.Storeroom.TwoStorageDAO(data);//二级库
                EntityDAO.His.Storeroom.ListDrugStorageDAO m_ListDrugStorageDAO = new EntityDAO.His.Storeroom.ListDrugStorageDAO(data);//药房
                EntityDAO.His.Storeroom.OfficeDrugStorageDAO m_OfficeDrugStorageDAO = new EntityDAO.His.Storeroom.OfficeDrugStorageDAO(data);//药库、药房、二级库

                // FindAll must return exactly one header row, because Rows[0] is used without a
                // check.
                DataSet adjustPriceData = m_AdjustPriceDAO.FindAll(adjustNo);

                #region 更新调价和调价明细信息
                // The header stamps use adjustTime, captured once before any update, so AUDITTIME
                // holds that single moment however many rows follow.
                adjustPriceData.Tables["T_ADJUST_PRICE"].Rows[0].BeginEdit();
                adjustPriceData.Tables["T_ADJUST_PRICE"].Rows[0]["AUDITPERSONID"] = operatorId;//审核人ID
                adjustPriceData.Tables["T_ADJUST_PRICE"].Rows[0]["AUDITTIME"] = adjustTime;//审核时间
                // Nothing reaches the database until AuditAdjustPriceData after the loop. A
                // failure before then leaves the stored header as it was, without the audit mark.
                adjustPriceData.Tables["T_ADJUST_PRICE"].Rows[0]["AUDITMARK"] = 1;//审核标志
                adjustPriceData.Tables["T_ADJUST_PRICE"].Rows[0].EndEdit();
                #endregion

                #region 更新字典表和明细表
                EntityDAO.His.Common.CodexChildDAO leechdomdeviceDao = new EntityDAO.His.Common.CodexChildDAO(data);
                EntityData.His.Common.CodexChildData codexChildData = null;
                // The loop matches the one in the DataSet overload except for the extra NEWADDMARK
                // condition on batch prices below.
                foreach (DataRow adjustPriceListInfo in adjustPriceData.Tables["T_LISTADJUST_PRICE"].Rows)
                {
                    leeChdomNo = adjustPriceListInfo["LEECHDOMNO"].ToString();
                    strBatchSerial = adjustPriceListInfo["BATCHSERIAL"].ToString();

                    if (Convert.ToDouble(adjustPriceListInfo["NRETAILPRICE"]) != Convert.ToDouble(adjustPriceListInfo["ORETAILPRICE"]) && "1" == adjustPriceListInfo["NEWADDMARK"].ToString())
                    {
                        codexChildData = (EntityData.His.Common.CodexChildData)leechdomdeviceDao.FindAllByLEECHDOMDETAILNO(leeChdomNo);
                        foreach (DataRow row in codexChildData.Tables[0].Rows)
                        {
                            row.BeginEdit();
                            row["RETAILPRICE"] = adjustPriceListInfo["NRETAILPRICE"].ToString();
                            row["BUYPRICE"] = adjustPriceListInfo["NBUYPRICE"].ToString();
                            row["WHOLESALEPRICE"] = adjustPriceListInfo["NWHOLESALEPRICE"].ToString();
                            row["PACKRETAILPRICE"] = adjustPriceListInfo["NPACKRETAILPRICE"];
                            row.EndEdit();
                        }
                        leechdomdeviceDao.updateEntity(codexChildData);
                    }
                    // Unlike the DataSet overload, store buy and wholesale prices are only changed
                    // through rows with NEWADDMARK 1. Each batch is updated once, from the plan's
                    // own entry.
                    if ((Convert.ToDouble(adjustPriceListInfo["NBUYPRICE"]) != Convert.ToDouble(adjustPriceListInfo["OBUYPRICE"]) || Convert.ToDouble(adjustPriceListInfo["NWHOLESALEPRICE"]) != Convert.ToDouble(adjustPriceListInfo["OWHOLESALEPRICE"])) && "1" == adjustPriceListInfo["NEWADDMARK"].ToString())
                    {
                        BuyPrice = Convert.ToDecimal(adjustPriceListInfo["NBUYPRICE"].ToString());
                        WholeSalePrice = Convert.ToDecimal(adjustPriceListInfo["NWHOLESALEPRICE"].ToString());
                        m_MedicStorageDAO.AdjustBuyPriceWholesalePrice(leeChdomNo, strBatchSerial, BuyPrice, WholeSalePrice);
                        m_TwoStorageDAO.AdjustBuyPriceWholesalePrice(leeChdomNo, strBatchSerial, BuyPrice, WholeSalePrice);
                        m_ListDrugStorageDAO.AdjustBuyPriceWholesalePrice(leeChdomNo, strBatchSerial, BuyPrice, WholeSalePrice);
                        m_OfficeDrugStorageDAO.AdjustBuyPriceWholesalePrice(leeChdomNo, strBatchSerial, BuyPrice, WholeSalePrice);
                    }

                    DataSet officeInfo = m_OfficeDAO.FindByOfficeID(adjustPriceListInfo["EFFECTDEPARTMENT"]);
                    if (officeInfo.Tables[0].Rows.Count == 0)
                        throw new Exception("错误的调价部门！");
                    officeType = officeInfo.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                    officeID = officeInfo.Tables[0].Rows[0]["OFFICE"].ToString();
                    switch (officeType)
                    {
                        case "药库":
                            adjustPriceListInfo.BeginEdit();
                            adjustPriceListInfo["STORAGE"] = m_MedicStorageDAO.getStorageAmount(leeChdomNo, strBatchSerial, adjustPriceListInfo["EFFECTDEPARTMENT"].ToString());
                            adjustPriceListInfo.EndEdit();
                            break;
                        case "二级库":
                            adjustPriceListInfo.BeginEdit();
                            adjustPriceListInfo["STORAGE"] = m_TwoStorageDAO.getTwoStorageAmount(leeChdomNo, strBatchSerial, adjustPriceListInfo["EFFECTDEPARTMENT"].ToString());
                            adjustPriceListInfo.EndEdit();
                            break;
                        case "药房":
                            adjustPriceListInfo.BeginEdit();
                            adjustPriceListInfo["STORAGE"] = m_ListDrugStorageDAO.getDrugStoreAmount(leeChdomNo, strBatchSerial, adjustPriceListInfo["EFFECTDEPARTMENT"].ToString());
                            adjustPriceListInfo.EndEdit();
                            break;
                        default:
                            break;
                    }
                }

                // Saves the header with its audit stamps and the details with their refreshed
                // STORAGE, before the per-row quantity update.
                m_AdjustPriceDAO.AuditAdjustPriceData(adjustPriceData);

                foreach (DataRow adjuetPriceListRow in adjustPriceData.Tables["T_LISTADJUST_PRICE"].Rows)
                {
                    // For a numeric STORAGE, Convert.ToInt32 rounds halves to the even number, so
                    // 2.5 becomes 2 and 3.5 becomes 4.
                    m_AdjustPriceDAO.UpdateAdjustPriceList(adjuetPriceListRow["ADJUSTNO"].ToString(), adjuetPriceListRow["SMALLADJUSTNO"].ToString(), Convert.ToInt32(adjuetPriceListRow["STORAGE"]));
                }
                #endregion

                DrugStoreAccountDetailsData changedAllDrugStoreDetailsInfo = new DrugStoreAccountDetailsData();
                VoucherNO = vouchNo;
                OutAccountDetailsData = changedAllDrugStoreDetailsInfo;
                tran.Commit();
            }
            catch (Exception m_Exception)
            {

                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(m_Exception.Message, m_Exception);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 判断药品明细库中是否有该药品
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <returns></returns>
        public bool FindUnAduitMedRecord(string leechdomNo)
        {
            // A transaction is begun around this read. On failure it is rolled back before the
            // error is wrapped; on success the DAO's boolean is returned directly.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO entityDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return entityDAO.FindUnAduitMedRecord(leechdomNo);
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取调价信息
        /// </summary>
        /// <param name="storeroomId">药库ID</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">起始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <returns></returns>
        public System.Data.DataSet FindAjustPriceInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            // The start and end dates are forwarded as strings without parsing, so no format check
            // happens here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO entityDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return entityDAO.FindAjustPriceInfo(storeroomId, leechdomNo, startTime, endTime);
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查询该药品的药品明细信息
        /// </summary>
        /// <param name="ykID">药品ID</param>
        /// <returns></returns>
        public System.Data.DataSet FindAllByID(string ykID)
        {
            // Unlike the other lookups in this class, this one goes to the central store DAO
            // rather than the plan DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedicStorageDAO medicStorageDAO = new EntityDAO.His.Storeroom.MedicStorageDAO(data);
                return medicStorageDAO.FindAllByID(ykID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);

            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 调价修改保存
        /// </summary>
        /// <param name="ds">药品信息</param>
        public void EditSave(DataSet ds)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // dsChange holds only the rows with pending changes. It decides which parts to
                // rewrite, while the writes below use the full ds.
                DataSet dsChange = ds.GetChanges();
                EntityDAO.His.Storeroom.AdjustPriceDAO m_EntityDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                // Header and detail changes are checked separately, so a header-only edit does not
                // rebuild the details.
                if (dsChange.Tables["T_ADJUST_PRICE"].Rows.Count > 0)
                {
                    // The whole set is passed, so the DAO receives the header together with the
                    // detail rows.
                    m_EntityDAO.UpdateAdjustPrice(ds);
                }
                if (dsChange.Tables["T_LISTADJUST_PRICE"].Rows.Count > 0)
                {
                    // Only one delete call is needed, because it removes every detail row with
                    // that plan number. The plan header supplies the number.
                    m_EntityDAO.DeleteAdjustPriceList(ds.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"].ToString());
                    // Regenerating re-reads current stock, so old quantities and batches in the
                    // stored plan are replaced by today's.
                    AdjustPriceData info = EditCreateAdjustPriceList(ds, data);
                    // Only detail rows are inserted. The header, whether updated above or left as
                    // stored, keeps its plan number, and the regenerated rows carry that same
                    // number.
                    m_EntityDAO.insertAdjustPriceListData(info);

                }
                // The delete and the re-insert commit together, so a failure while regenerating
                // leaves the old detail rows in place.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 编辑状态下创建调价明细数据
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private AdjustPriceData EditCreateAdjustPriceList(DataSet ds, IDataAccess data)
        {
            // Builds the same fan-out as CreateAdjustPrice, with three differences: it builds no
            // header row, it reads ADJUSTNO from T_ADJUST_PRICE by name, and it trims the drug
            // class before comparing it.
            AdjustPriceData changedAllAdjustPriceInfo = new AdjustPriceData();
            string batchCode = string.Empty;//批次码
            // The counter restarts at 0, so the regenerated rows are numbered from 1 again. This
            // works because EditSave has already removed the plan's old rows.
            int smalladjustno = 0;
            string departmentId = "";
            double NRetailPrice = 0, ORetailPrice = 0;
            DataSet m_dataSet;
            DataRow m_dataRow;
            DataRow[] dateRows = null;
            MedicStorageDAO dispensaryDAO = new MedicStorageDAO(data);
            TwoStorageDAO twoDAO = new TwoStorageDAO(data);
            ListDrugStorageDAO pharmacyDAO = new ListDrugStorageDAO(data);
            EntityDAO.His.Common.CodexChildDAO leechdomdeviceDao = new EntityDAO.His.Common.CodexChildDAO(data);
            departmentId = ds.Tables["T_ADJUST_PRICE"].Rows[0]["DEPARTMENTID"].ToString();
            // The source is the caller's full detail table, not the change set, so unchanged
            // detail rows are regenerated along with edited ones. Rows marked Deleted drop out of
            // the plan.
            foreach (DataRow m_dr in ds.Tables[1].Rows)
            {
                if (DataRowState.Deleted == m_dr.RowState) continue;
                NRetailPrice = Convert.ToDouble(m_dr["NRETAILPRICE"]);
                ORetailPrice = Convert.ToDouble(m_dr["ORETAILPRICE"]);
                batchCode = m_dr["LEECHDOMNO"].ToString().Trim();
                //根据药品的编码查询药品类别
                string leechdomclass = leechdomdeviceDao.FindByPrimaryKey(batchCode).Tables[0].Rows[0]["LEECHDOMCLASS"].ToString().Trim();
                // Thanks to the Trim above, a class with trailing spaces still matches the two
                // special classes.
                int amount = 4;
                if (leechdomclass == "医材")
                {
                    amount = int.Parse(new EntityDAO.His.Common.SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "医材价格保留几位小数"));
                }
                else if (leechdomclass == "中草药")
                {
                    amount = int.Parse(new EntityDAO.His.Common.SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "中草药价格保留几位小数"));
                }
                else
                {
                    amount = int.Parse(new EntityDAO.His.Common.SystemConfigDAO(data).FindValueByTypeAndContext("药库系统", "药品价格保留几位小数"));
                }
                //药品单位换算
                dateRows = changedAllAdjustPriceInfo.Tables["T_LISTADJUST_PRICE"].Select("LEECHDOMNO = '" + m_dr["LEECHDOMNO"].ToString() + "' AND BATCHSERIAL = '" + m_dr["BATCHSERIAL"].ToString() + "'");
                foreach (DataRow row in dateRows)
                {
                    row["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                    row["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                }

                // Same one-match rule as in CreateAdjustPrice: only a single existing row for the
                // plan department, drug and batch stops the fan-out.
                dateRows = changedAllAdjustPriceInfo.Tables["T_LISTADJUST_PRICE"].Select("EFFECTDEPARTMENT = '" + departmentId + "' AND LEECHDOMNO = '" + m_dr["LEECHDOMNO"].ToString() + "' AND BATCHSERIAL = '" + m_dr["BATCHSERIAL"].ToString() + "'");
                if (dateRows.Length == 1)
                {
                    dateRows[0]["NEWADDMARK"] = 1;
                    continue;
                }
                // Quantities and batches come from the stock tables as they are now, not from the
                // rows being replaced.
                m_dataSet = dispensaryDAO.FindStorageAmountByLeechdomNo(batchCode);
                foreach (DataRow dr1 in m_dataSet.Tables[0].Rows)
                {
                    m_dataRow = (DataRow)dr1;
                    if (Convert.ToDouble(m_dr["NRETAILPRICE"]) != Convert.ToDouble(m_dr["ORETAILPRICE"]))
                    {
                        smalladjustno++;
                        DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                        // ADJUSTNO is the stored plan number from the caller's header, the same
                        // value EditSave used for the delete.
                        m_AdjustPriceRow["ADJUSTNO"] = ds.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"];
                        m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                        m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                        m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                        m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                        m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                        m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                        m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                        m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];
                        m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["PHARMACYID"];
                        if (departmentId == m_dataRow["PHARMACYID"].ToString() && m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 1;
                        }
                        else
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 0;
                        }
                        if (m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        else
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        m_AdjustPriceRow["NRETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                        changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                    }
                    else
                    {
                        if (m_dataRow["BATCHSERIAL"].ToString() == m_dr["BATCHSERIAL"].ToString())
                        {
                            smalladjustno++;
                            DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                            m_AdjustPriceRow["ADJUSTNO"] = ds.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"];
                            m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                            m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                            m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                            m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                            m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                            m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NRETAILPRICE"] = SetLeechdomPrice(m_dr["NRETAILPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                            m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];
                            m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["PHARMACYID"];
                            changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                        }
                    }
                }

                // Secondary stores come next, continuing the same line counter.
                m_dataSet = twoDAO.FindStorageAmountByLeechdomNo(batchCode);
                foreach (DataRow dr1 in m_dataSet.Tables[0].Rows)
                {
                    m_dataRow = (DataRow)dr1;
                    if (Convert.ToDouble(m_dr["NRETAILPRICE"]) != Convert.ToDouble(m_dr["ORETAILPRICE"]))
                    {
                        smalladjustno++;
                        DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                        m_AdjustPriceRow["ADJUSTNO"] = ds.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"];
                        m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                        m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                        m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                        m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                        m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                        m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                        m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                        m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];

                        m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["DRUGSTOREID"];
                        if (departmentId == m_dataRow["DRUGSTOREID"].ToString() && m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 1;
                        }
                        else
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 0;
                        }
                        if (m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        else
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        m_AdjustPriceRow["NRETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                        changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                    }
                    else
                    {
                        if (m_dataRow["BATCHSERIAL"].ToString() == m_dr["BATCHSERIAL"].ToString())
                        {
                            smalladjustno++;
                            DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                            m_AdjustPriceRow["ADJUSTNO"] = ds.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"];
                            m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                            m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                            m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                            m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                            m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                            m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["ORETAILPRICE"] = (double)Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount); ;
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NRETAILPRICE"] = (double)Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                            m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                            m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];
                            m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["DRUGSTOREID"];
                            changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                        }
                    }
                }

                // Pharmacies come last, so for each detail row their rows carry the highest line
                // numbers.
                m_dataSet = pharmacyDAO.FindStorageAmountByLeechdomNo(batchCode);
                foreach (DataRow dr1 in m_dataSet.Tables[0].Rows)
                {
                    m_dataRow = (DataRow)dr1;
                    if (Convert.ToDouble(m_dr["NRETAILPRICE"]) != Convert.ToDouble(m_dr["ORETAILPRICE"]))
                    {
                        smalladjustno++;
                        DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                        m_AdjustPriceRow["ADJUSTNO"] = ds.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"];
                        m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                        m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                        m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                        m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                        m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                        m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                        m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                        m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];

                        m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["DRUGSTOREID"];
                        if (departmentId == m_dataRow["DRUGSTOREID"].ToString() && m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 1;
                        }
                        else
                        {
                            m_AdjustPriceRow["NEWADDMARK"] = 0;
                        }
                        if (m_dr["LEECHDOMNO"].ToString() == m_dataRow["LEECHDOMNO"].ToString() && m_dr["BATCHSERIAL"].ToString() == m_dataRow["BATCHSERIAL"].ToString())
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        else
                        {
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                        }
                        m_AdjustPriceRow["NRETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                        changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                    }
                    else
                    {
                        if (m_dataRow["BATCHSERIAL"].ToString() == m_dr["BATCHSERIAL"].ToString())
                        {
                            smalladjustno++;
                            DataRow m_AdjustPriceRow = changedAllAdjustPriceInfo.Tables[1].NewRow();
                            m_AdjustPriceRow["ADJUSTNO"] = ds.Tables["T_ADJUST_PRICE"].Rows[0]["ADJUSTNO"];
                            m_AdjustPriceRow["SMALLADJUSTNO"] = smalladjustno;
                            m_AdjustPriceRow["LEECHDOMNAME"] = m_dr["LEECHDOMNAME"];
                            m_AdjustPriceRow["LEECHDOMNO"] = batchCode;
                            m_AdjustPriceRow["BATCHSERIAL"] = m_dataRow["BATCHSERIAL"];
                            m_AdjustPriceRow["BATCHNO"] = m_dataRow["BATCHNO"];
                            m_AdjustPriceRow["OBUYPRICE"] = SetLeechdomPrice(m_dataRow["BUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["OWHOLESALEPRICE"] = SetLeechdomPrice(m_dataRow["WHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["ORETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(ORetailPrice, (int)amount);
                            m_AdjustPriceRow["NBUYPRICE"] = SetLeechdomPrice(m_dr["NBUYPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NWHOLESALEPRICE"] = SetLeechdomPrice(m_dr["NWHOLESALEPRICE"], leechdomclass, amount, data);
                            m_AdjustPriceRow["NRETAILPRICE"] = Sylatro.Framework.Common.DecimalRound.Round(NRetailPrice, (int)amount);
                            m_AdjustPriceRow["STORAGE"] = m_dataRow["AMOUNT"];
                            m_AdjustPriceRow["CHANGERATIO"] = m_dr["CHANGERATIO"];

                            m_AdjustPriceRow["EFFECTDEPARTMENT"] = m_dataRow["DRUGSTOREID"];

                            changedAllAdjustPriceInfo.Tables[1].Rows.Add(m_AdjustPriceRow);
                        }
                    }
                }

            }
            // The returned set holds only detail rows; its header table stays empty.
            return changedAllAdjustPriceInfo;
        }
        /// <summary>
        /// 删除调价计划
        /// </summary>
        /// <param name="adjustNo">调价单号</param>
        public void DeleteAdjustPriceData(string adjustNo)
        {
            // No SingleTransaction is begun here; the DAO's delete runs directly on the open
            // connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO m_EntityDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                m_EntityDAO.DeleteAdjustPriceData(adjustNo);


            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查询药品的调价信息(统计查询)
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public System.Data.DataSet FindAjustPriceSumInfo(string startTime, string endTime)
        {
            // The time range is forwarded as strings without parsing. This is a read-only call.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO m_AdjustPriceDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return m_AdjustPriceDAO.FindAjustPriceSumInfo(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查询药品的调价信息(统计查询)(根据药库)
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public System.Data.DataSet FindAjustPriceByStockUnitSumInfo(string startTime, string endTime, string stockUnitId, bool isAllStockUnit)
        {
            // isAllStockUnit is forwarded together with stockUnitId, and the DAO decides how the
            // two combine.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO m_AdjustPriceDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return m_AdjustPriceDAO.FindAjustPriceByStockUnitSumInfo(startTime, endTime, stockUnitId, isAllStockUnit);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region 调价差额审核
        /// <summary>
        /// 退药审核前检查药品的价格变化进行调价差额审核
        /// </summary>
        public void RefundProfitLoss(IDataAccess data, string operatorID, DateTime operateDate, string drugstoreID, DataSet leechdomInfo, string diagnoseID, string type)
        {
            // The caller supplies and owns the connection. Nothing here opens, closes, commits or
            // rolls back, and there is no catch, so DAO errors reach the caller unwrapped and the
            // caller's transaction decides whether the plan is kept.
            EntityDAO.His.Common.CodexChildDAO adjustPriceCodexChildDao = new EntityDAO.His.Common.CodexChildDAO(data);
            EntityData.His.Common.CodexChildData adjustPriceCodexChildData = new EntityData.His.Common.CodexChildData();
            // One in-memory plan collects the header and every mismatch row from this call. It is
            // written only once, at the end.
            EntityData.His.Storeroom.AdjustPriceData adjustPriceData = new EntityData.His.Storeroom.AdjustPriceData();
            string adjustPriceNo = string.Empty;
            int count = 0;
            // Each returned or dispensed line is compared with the current catalogue retail price,
            // using the first catalogue row only. Lines whose drug code has no catalogue row are
            // ignored.
            foreach (DataRow dr in leechdomInfo.Tables[0].Rows)
            {
                // The catalogue is queried once per input line, even when several lines share a
                // drug code.
                adjustPriceCodexChildData = (EntityData.His.Common.CodexChildData)adjustPriceCodexChildDao.FindAllByLEECHDOMDETAILNO(dr["LEECHDOMNO"].ToString().Trim());
                if (((DataSet)adjustPriceCodexChildData).Tables[0].Rows.Count > 0)
                {
                    DataRow adjustPriceCodexChild = ((DataSet)adjustPriceCodexChildData).Tables[0].Rows[0];
                    // Example: a line charged at 1.20 whose catalogue price is now 1.35 produces a
                    // row with old retail 1.20 and new retail 1.35; a line charged at 1.35
                    // produces nothing. Convert.ToDecimal throws on a DBNull price, which ends the
                    // call.
                    if (Convert.ToDecimal(dr["RETAILPRICE"]) != Convert.ToDecimal(adjustPriceCodexChild["RETAILPRICE"]))
                    {
                        // The header is created lazily on the first price mismatch, so one call
                        // produces at most one plan. When no line differs, no plan number is used
                        // and nothing is written.
                        if (!(((DataSet)adjustPriceData).Tables["T_ADJUST_PRICE"].Rows.Count > 0))
                        {
                            // The number is drawn on the caller's connection in the same format as
                            // in insertEntity, so 123 becomes TJ00000123.
                            adjustPriceNo = EntityDAO.His.Storeroom.OperationNo.GetMaxOperationNo(data, "TJ");
                            adjustPriceNo = adjustPriceNo.PadLeft(8, '0');
                            adjustPriceNo = "TJ" + adjustPriceNo;
                            DataRow adjustPriceListRow = ((DataSet)adjustPriceData).Tables["T_ADJUST_PRICE"].NewRow();
                            adjustPriceListRow["ADJUSTNO"] = adjustPriceNo;
                            adjustPriceListRow["FILEDATE"] = operateDate;  //申请日期
                            adjustPriceListRow["INFORMDATE"] = operateDate; //通知日期
                            adjustPriceListRow["DEPARTMENTID"] = drugstoreID; //申请科室
                            adjustPriceListRow["ADJUSTDATE"] = operateDate; //生效日期
                            adjustPriceListRow["ADJUSTPERSONID"] = operatorID; //申请人
                            adjustPriceListRow["STORAGEMANAGER"] = string.Empty; //药库管理员
                            adjustPriceListRow["ADJUSTTIME"] = operateDate; //申请时间
                            // These plans are saved as already audited by the current operator at
                            // the operation time. They record a price difference and do not go
                            // through the audit path that changes catalogue or stock prices.
                            adjustPriceListRow["AUDITPERSONID"] = operatorID;// 审核人ID为当前操作人
                            adjustPriceListRow["AUDITTIME"] = operateDate;//审核时间为当前操作时间
                            adjustPriceListRow["AUDITMARK"] = 1;//设置为已审核
                            // The source table's name chooses the layout. D_ECIPE_DETAIL rows take
                            // their file number from diagnoseID and use BATCHSERIAL and
                            // LEECHDOMAMOUNT. Any other table uses INHOSID, LEECHDOMBATCH and
                            // AMOUNT.
                            if (leechdomInfo.Tables[0].TableName == "D_ECIPE_DETAIL")
                            {
                                // For this layout, the header's file number is the diagnoseID
                                // argument, the same for every line.
                                adjustPriceListRow["FILENO"] = diagnoseID;
                                adjustPriceListRow["COMMENTARY"] = type;
                            }
                            else
                            {
                                // For other layouts, FILENO comes from the INHOSID of the first
                                // mismatching line only. Later lines with a different INHOSID
                                // still join this one plan.
                                adjustPriceListRow["FILENO"] = dr["INHOSID"].ToString().Trim();
                                adjustPriceListRow["COMMENTARY"] = type;
                            }
                            ((DataSet)adjustPriceData).Tables[0].Rows.Add(adjustPriceListRow);
                        }
                        // Each mismatching line adds one detail row, so N mismatches give N rows
                        // under one header.
                        DataRow adjustPriceDetailRow = ((DataSet)adjustPriceData).Tables["T_LISTADJUST_PRICE"].NewRow();
                        // Line numbers count only the mismatching lines, starting at 1.
                        count++;
                        adjustPriceDetailRow["SMALLADJUSTNO"] = count;
                        adjustPriceDetailRow["LEECHDOMNO"] = dr["LEECHDOMNO"].ToString().Trim();
                        if (leechdomInfo.Tables[0].TableName == "D_ECIPE_DETAIL")
                        {
                            adjustPriceDetailRow["BATCHSERIAL"] = dr["BATCHSERIAL"].ToString().Trim();
                            // STORAGE holds the line's dispensed or returned quantity, not a stock
                            // level.
                            adjustPriceDetailRow["STORAGE"] = dr["LEECHDOMAMOUNT"];
                        }
                        else
                        {
                            adjustPriceDetailRow["BATCHSERIAL"] = dr["LEECHDOMBATCH"].ToString().Trim();
                            adjustPriceDetailRow["STORAGE"] = dr["AMOUNT"];
                        }
                        // BATCHNO is set to an empty string, so in these rows only BATCHSERIAL
                        // identifies the batch.
                        adjustPriceDetailRow["BATCHNO"] = string.Empty;
                        // Old prices come from the dispensed line and new prices from the
                        // catalogue, so the row records the change from the charged price to the
                        // current one.
                        adjustPriceDetailRow["OBUYPRICE"] = dr["BUYPRICE"];// 采购价
                        adjustPriceDetailRow["OWHOLESALEPRICE"] = dr["WHOLESALEPRICE"];//批发价
                        adjustPriceDetailRow["ORETAILPRICE"] = dr["RETAILPRICE"];//零售价
                        adjustPriceDetailRow["NBUYPRICE"] = adjustPriceCodexChild["BUYPRICE"];// 采购价
                        adjustPriceDetailRow["NWHOLESALEPRICE"] = adjustPriceCodexChild["WHOLESALEPRICE"];//批发价
                        adjustPriceDetailRow["NRETAILPRICE"] = adjustPriceCodexChild["RETAILPRICE"];//零售价
                        adjustPriceDetailRow["ADJUSTNO"] = adjustPriceNo;
                        // EFFECTDEPARTMENT is the dispensing store on every row, the same value as
                        // the header's DEPARTMENTID.
                        adjustPriceDetailRow["EFFECTDEPARTMENT"] = drugstoreID;
                        // The mark is always 1, with the dispensing store as department, so each
                        // row is that store's own entry.
                        adjustPriceDetailRow["NEWADDMARK"] = 1;
                        ((DataSet)adjustPriceData).Tables["T_LISTADJUST_PRICE"].Rows.Add(adjustPriceDetailRow);
                    }
                }
            }
            //如果计价与库存中药品价格不符就进行调价信息加入
            if (((DataSet)adjustPriceData).Tables[0].Rows.Count > 0)
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO adjustPriceDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                // The DAO's insert is called directly, not this class's insertEntity. No stock
                // fan-out happens and no separate transaction is opened, so the rows are written
                // exactly as built.
                adjustPriceDAO.insertEntity((DataSet)adjustPriceData);
            }
        }
        #endregion

        #region 发药时，按照新价格发药,调价差额审核
        /// <summary>
        /// 退药审核前检查药品的价格变化进行调价差额审核
        /// </summary>
        public void RefundProfitLossSendLee(IDataAccess data, string operatorID, DateTime operateDate, string drugstoreID, DataSet leechdomInfo, string diagnoseID, string type)
        {
            // Builds the same kind of already-audited plan as RefundProfitLoss, on the caller's
            // connection and with the same lazy header, but with the price direction reversed, as
            // the fields below show.
            EntityDAO.His.Common.CodexChildDAO adjustPriceCodexChildDao = new EntityDAO.His.Common.CodexChildDAO(data);
            EntityData.His.Common.CodexChildData adjustPriceCodexChildData = new EntityData.His.Common.CodexChildData();
            EntityData.His.Storeroom.AdjustPriceData adjustPriceData = new EntityData.His.Storeroom.AdjustPriceData();
            string adjustPriceNo = string.Empty;
            int count = 0;
            foreach (DataRow dr in leechdomInfo.Tables[0].Rows)
            {
                adjustPriceCodexChildData = (EntityData.His.Common.CodexChildData)adjustPriceCodexChildDao.FindAllByLEECHDOMDETAILNO(dr["LEECHDOMNO"].ToString().Trim());
                if (((DataSet)adjustPriceCodexChildData).Tables[0].Rows.Count > 0)
                {
                    DataRow adjustPriceCodexChild = ((DataSet)adjustPriceCodexChildData).Tables[0].Rows[0];
                    // Prices are compared as decimals, so 1.50 and 1.5 count as equal.
                    if (Convert.ToDecimal(dr["RETAILPRICE"]) != Convert.ToDecimal(adjustPriceCodexChild["RETAILPRICE"]))
                    {
                        if (!(((DataSet)adjustPriceData).Tables["T_ADJUST_PRICE"].Rows.Count > 0))
                        {
                            adjustPriceNo = EntityDAO.His.Storeroom.OperationNo.GetMaxOperationNo(data, "TJ");
                            adjustPriceNo = adjustPriceNo.PadLeft(8, '0');
                            adjustPriceNo = "TJ" + adjustPriceNo;
                            DataRow adjustPriceListRow = ((DataSet)adjustPriceData).Tables["T_ADJUST_PRICE"].NewRow();
                            adjustPriceListRow["ADJUSTNO"] = adjustPriceNo;
                            adjustPriceListRow["FILEDATE"] = operateDate;  //申请日期
                            adjustPriceListRow["INFORMDATE"] = operateDate; //通知日期
                            adjustPriceListRow["DEPARTMENTID"] = drugstoreID; //申请科室
                            adjustPriceListRow["ADJUSTDATE"] = operateDate; //生效日期
                            adjustPriceListRow["ADJUSTPERSONID"] = operatorID; //申请人
                            adjustPriceListRow["STORAGEMANAGER"] = string.Empty; //药库管理员
                            adjustPriceListRow["ADJUSTTIME"] = operateDate; //申请时间
                            adjustPriceListRow["AUDITPERSONID"] = operatorID;// 审核人ID为当前操作人
                            adjustPriceListRow["AUDITTIME"] = operateDate;//审核时间为当前操作时间
                            adjustPriceListRow["AUDITMARK"] = 1;//设置为已审核
                            if (leechdomInfo.Tables[0].TableName == "D_ECIPE_DETAIL")
                            {
                                adjustPriceListRow["FILENO"] = diagnoseID;
                                adjustPriceListRow["COMMENTARY"] = type;
                            }
                            else
                            {
                                adjustPriceListRow["FILENO"] = dr["INHOSID"].ToString().Trim();
                                adjustPriceListRow["COMMENTARY"] = type;
                            }
                            ((DataSet)adjustPriceData).Tables[0].Rows.Add(adjustPriceListRow);
                        }
                        DataRow adjustPriceDetailRow = ((DataSet)adjustPriceData).Tables["T_LISTADJUST_PRICE"].NewRow();
                        count++;
                        adjustPriceDetailRow["SMALLADJUSTNO"] = count;
                        adjustPriceDetailRow["LEECHDOMNO"] = dr["LEECHDOMNO"].ToString().Trim();
                        if (leechdomInfo.Tables[0].TableName == "D_ECIPE_DETAIL")
                        {
                            adjustPriceDetailRow["BATCHSERIAL"] = dr["BATCHSERIAL"].ToString().Trim();
                            adjustPriceDetailRow["STORAGE"] = dr["LEECHDOMAMOUNT"];
                        }
                        else
                        {
                            adjustPriceDetailRow["BATCHSERIAL"] = dr["LEECHDOMBATCH"].ToString().Trim();
                            adjustPriceDetailRow["STORAGE"] = dr["AMOUNT"];
                        }
                        adjustPriceDetailRow["BATCHNO"] = string.Empty;
                        adjustPriceDetailRow["OBUYPRICE"] = dr["BUYPRICE"];// 采购价
                        adjustPriceDetailRow["OWHOLESALEPRICE"] = dr["WHOLESALEPRICE"];//批发价
                        // Here the old retail price is the catalogue price and the new one is the
                        // charged price. Example: charged 1.20 with catalogue 1.35 gives old
                        // retail 1.35 and new retail 1.20, the reverse of RefundProfitLoss.
                        adjustPriceDetailRow["ORETAILPRICE"] = adjustPriceCodexChild["RETAILPRICE"];//零售价
                        // The old and new buy and wholesale prices both come from the input line,
                        // so they are equal; only the retail price differs in these rows.
                        adjustPriceDetailRow["NBUYPRICE"] = dr["BUYPRICE"];// 采购价
                        adjustPriceDetailRow["NWHOLESALEPRICE"] = dr["WHOLESALEPRICE"];//批发价
                        adjustPriceDetailRow["NRETAILPRICE"] = dr["RETAILPRICE"];//零售价
                        adjustPriceDetailRow["ADJUSTNO"] = adjustPriceNo;
                        adjustPriceDetailRow["EFFECTDEPARTMENT"] = drugstoreID;
                        adjustPriceDetailRow["NEWADDMARK"] = 1;
                        ((DataSet)adjustPriceData).Tables["T_LISTADJUST_PRICE"].Rows.Add(adjustPriceDetailRow);
                    }
                }
            }
            //如果计价与库存中药品价格不符就进行调价信息加入
            if (((DataSet)adjustPriceData).Tables[0].Rows.Count > 0)
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO adjustPriceDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                // Written once, and only when at least one line differed. An input with no
                // mismatches leaves the caller's transaction untouched.
                adjustPriceDAO.insertEntity((DataSet)adjustPriceData);
            }
        }
        #endregion

        /// <summary>
        /// 查看药品（医材）是否有未审核的单据。
        /// </summary>
        /// <returns>存在返回true 不存在返回false</returns>
        public bool ExistsUnCheckedLeechdomBuiness(string medNO, int buinessType)
        {
            // Failures are rethrown as a plain Exception with the same message and inner
            // exception, not as LogonException, so a caller that catches only LogonException does
            // not catch errors from this check.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.AdjustPriceDAO checkMedNoDAO = new EntityDAO.His.Storeroom.AdjustPriceDAO(data);
                return checkMedNoDAO.ExistsUnCheckedLeechdomBuiness(medNO, buinessType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
