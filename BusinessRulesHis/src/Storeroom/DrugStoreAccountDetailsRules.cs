/*
 * Posts drug storeroom vouchers and serves the storeroom's ledger and report queries. insertEntity
 * reads VOUCHERTYPE and the office fields of the first detail row to choose a branch. Each branch
 * draws a voucher number, calls InsertDrugstoreLeechdomAccountData with a numeric state and/or one
 * of the InsertPharmacyAccountDetailsData* helpers, and then updates a sum mark through
 * DrugstoreLeechdomAccountDAO. After that it stamps DETAILID and VOUCHERNO on the detail rows and
 * inserts them, copying BORROWING from the ledger rows it wrote. Every helper takes the caller's
 * IDataAccess, so all of it runs on one connection under one transaction. The remaining public
 * methods forward their arguments to a single DrugStoreAccountDetailsDAO call.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;
using EntityData.His.Pharmacy;
using EntityDAO.His.Pharmacy;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// Business rules for the drug storeroom accounts. insertEntity posts one voucher across the
    /// storeroom ledger, the pharmacy ledger, the supplier payment ledger and the detail table on a
    /// single connection and transaction, so either every row is written or none is. The other
    /// public methods are read-only or single-table wrappers. Each one opens its own connection,
    /// always closes it in finally, and rethrows any error as LogonException with the original as
    /// the inner exception.
    /// </summary>
    public class DrugStoreAccountDetailsRules
    {
        /// <summary>
        /// Default contructor for DrugStoreAccountDetailsRules.
        /// </summary>
        public DrugStoreAccountDetailsRules()
        {
        }

        /// <summary>
        /// Insert into DataBase and return the VoucherNo 
        /// </summary>
        /// <param name="entityData">DataSet that will be inserted in DrugStoreAccountDetails table</param>
        /// <param name="LeechdomAccountData">DataSet that will be inserted in Drugstoreleechkindgdomaccount table</param>
        /// <returns>The voucherNo</returns>
        public string[] insertEntity(DataSet entityData, DataSet LeechdomAccountData, out string voucherNO)
        {
            // Return value. Every branch that finishes sets it to a three-slot array: [0] the
            // voucher number, [1] the literal "空", [2] the pharmacy voucher number or an empty
            // string. A VOUCHERTYPE that matches no branch leaves it null. Nothing throws in that
            // case, so the method commits, returns null and hands back an empty voucherNO.
            string[] AdjustDrugeInfo = null;
            // Stays empty only when no branch matches. The detail rows are then stamped with an
            // empty VOUCHERNO, but ResultDs still has no tables, so they are not inserted.
            string tempVoucherNo = string.Empty;
            // Starts as a DataSet with no tables. The detail step treats Tables.Count == 0 the
            // same as null, so a branch that never calls InsertDrugstoreLeechdomAccountData skips
            // the detail insert without setting ResultDs itself.
            DataSet ResultDs = new DataSet();
            // Holds a pharmacy voucher number only when InsertPharmacyAccountDetailsData has run.
            // The loss and stocktake helpers discard their returned number, so slot [2] stays
            // empty for those vouchers.
            string pharmacyInfo = string.Empty;

            // Every DAO below is built on this one dataSource so that all inserts join the
            // transaction begun next. A DAO given its own connection would escape the rollback.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            // Open runs before the try. If it fails, the exception reaches the caller unwrapped,
            // there is nothing to roll back, and the finally that closes the connection is never
            // entered.
            dataSource.Open();
            // The transaction is bound to dataSource. Each DAO, MaxSerialNo and PharmacyMaxID call
            // below receives that same dataSource, so serial draws and inserts share the
            // connection that Commit or Rollback ends.
            SingleTransaction transaction = new SingleTransaction(dataSource);
            transaction.Begin();
            try
            {
                // Used only at the end, for the detail-row insert. Building it here on the shared
                // connection keeps that insert inside the same transaction as the ledger rows.
                DrugStoreAccountDetailsDAO drugStoreAccountDetailsDAO = new DrugStoreAccountDetailsDAO(dataSource);
                // One typed DataSet serves both supplier-payment loops. In the receipt branch the
                // table grows by one row per pass and the whole DataSet is handed to insertEntity
                // on every pass. In the supplier-return branch it is filled first and handed over
                // once.
                LeechdomPaymentDetailData leechdomPaymentDetailData = new LeechdomPaymentDetailData();
                // Only the first detail row is read for routing. An empty entityData throws here,
                // inside the try, so the transaction is rolled back.
                DataRow dr = entityData.Tables[0].Rows[0];
                // An outbound voucher has two forms: a plain issue and an external sale. They
                // share the storeroom posting and differ only in the mark and in whether the
                // pharmacy ledger is touched.
                if (Convert.ToString("出库单") == dr["VOUCHERTYPE"].ToString().Trim() || Convert.ToString("出库单(外售)") == dr["VOUCHERTYPE"].ToString().Trim())
                {
                    // Default mark. It survives for an issue from "药库" to a named office and for
                    // every issue from "二级库" to a named office, including an external sale,
                    // because the "二级库" branch never changes it to "外售".
                    string mark = "领用";
                    //判断是一级库入库或二级库入库
                    if (dr["OFFICETYPE"].ToString().Trim() == "药库")
                    {
                        // Every storeroom-ledger branch draws from the "药库转帐单" series, so
                        // receipts, issues, returns, losses and price changes share one number
                        // sequence.
                        tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");

                        // State 0 writes a single credit row to the storeroom ledger for the
                        // summed LEADMONEY. ResultDs receives the rows actually inserted.
                        InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 0, out ResultDs);

                        // Splits the plain issue from the external sale inside the "药库" branch.
                        // Only a plain issue can post to a pharmacy ledger. An external sale skips
                        // it and takes the "外售" mark.
                        if (Convert.ToString("出库单") == dr["VOUCHERTYPE"].ToString().Trim())
                        {
                            // Issues to "各科室" have no receiving pharmacy ledger, so only the
                            // storeroom side is posted and the mark records the destination
                            // instead.
                            if (Convert.ToString("各科室") != dr["OFFICE"].ToString().Trim())
                            {
                                // State 0 adds the voucher's summed LEADMONEY to the receiving
                                // office's pharmacy ledger as a debit, keyed by OFFICEID. The
                                // returned pharmacy voucher number ends up in slot [2].
                                pharmacyInfo = InsertPharmacyAccountDetailsData(dataSource, entityData, 0);
                            }
                            else
                            {
                                mark = "各科室";
                            }
                        }
                        else
                        {
                            mark = "外售";
                        }

                        // Built on the shared dataSource like every other DAO here, so the
                        // sum-mark update is rolled back together with the ledger rows if a later
                        // step throws.
                        DrugstoreLeechdomAccountDAO outStoreroomSumMark = new DrugstoreLeechdomAccountDAO(dataSource);
                        // The mark ("领用", "各科室" or "外售") is passed to the sum-mark update and must
                        // match the value the outbound summary queries filter on.
                        outStoreroomSumMark.UpdateOutStoreroomSumMark(dr["DRUGSTOREID"].ToString(), dr["OFFICEID"].ToString(), dr["ENDTIME"].ToString(), mark);

                        // Same layout in every branch: [0] tempVoucherNo, [1] "空", [2]
                        // pharmacyInfo.
                        AdjustDrugeInfo = new string[3];
                        AdjustDrugeInfo[0] = tempVoucherNo;
                        AdjustDrugeInfo[1] = "空";
                        AdjustDrugeInfo[2] = pharmacyInfo;
                    }
                    else if (dr["OFFICETYPE"].ToString().Trim() == "二级库")
                    {
                        // A storeroom serial is drawn here, but the returned voucher number is
                        // replaced on the next line by the pharmacy voucher number. For this
                        // branch the caller receives the pharmacy-series number.
                        tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");
                        // Issues from a second-level store post only to the pharmacy ledger, as a
                        // credit against the issuing store. No storeroom ledger row is written, so
                        // ResultDs stays empty.
                        tempVoucherNo = InsertPharmacyAccountDetailsDataTwo(dataSource, entityData, 0);

                        // This test does not look at VOUCHERTYPE. An external sale from a
                        // second-level store to a named office therefore also debits that office's
                        // pharmacy ledger, just like a plain issue.
                        if (Convert.ToString("各科室") != dr["OFFICE"].ToString().Trim())
                        {
                            // The receiving office is debited by the same LEADMONEY total that
                            // InsertPharmacyAccountDetailsDataTwo has just credited to the issuing
                            // store, giving a matched pair on the pharmacy ledger.
                            pharmacyInfo = InsertPharmacyAccountDetailsData(dataSource, entityData, 0);
                        }
                        else
                        {
                            mark = "各科室";
                        }

                        DrugstoreLeechdomAccountDAO outStoreroomSumMark = new DrugstoreLeechdomAccountDAO(dataSource);
                        // DRUGSTOREID comes first and OFFICEID second, the same order as the "药库"
                        // issue branch.
                        outStoreroomSumMark.UpdateOutStoreroomSumMark(dr["DRUGSTOREID"].ToString(), dr["OFFICEID"].ToString(), dr["ENDTIME"].ToString(), mark);
                        AdjustDrugeInfo = new string[3];
                        AdjustDrugeInfo[0] = tempVoucherNo;
                        AdjustDrugeInfo[1] = "空";
                        AdjustDrugeInfo[2] = pharmacyInfo;
                    }
                    else
                    {
                        // Any OFFICETYPE other than "药库" or "二级库" aborts the whole voucher. The
                        // throw lands in the catch, which rolls back anything already posted.
                        throw new Exception("出库科室错误！");
                    }
                }
                else if (Convert.ToString("入库单") == dr["VOUCHERTYPE"].ToString().Trim())
                {
                    // For receipts, the storeroom ledger rows come from LeechdomAccountData, one
                    // row per supplier line. entityData is used only for routing and the detail
                    // rows.
                    DataSet ds = null;
                    // Shares dataSource, so FindTermEndBalance inside the loop also sees payment
                    // rows inserted earlier in this transaction by the same connection.
                    LeechdomPaymentDetailDAO leechdomPaymentDetailDAO = new LeechdomPaymentDetailDAO(dataSource);

                    // Drawn before the ledger insert, because state 4 stamps every ledger row with
                    // this number and the supplier-payment rows reuse it.
                    tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");

                    // State 4 adds each row's BORROWMONEY to the stored balance. It throws unless
                    // exactly one current balance row exists for the drugstore.
                    InsertDrugstoreLeechdomAccountData(dataSource, LeechdomAccountData, tempVoucherNo, 4, out ResultDs);

                    #region 向leechdompaymentdetail表里插入数据
                    // One supplier payment row is written for each ledger row. The supplier's
                    // term-end balance is carried forward as this row's opening balance. Example:
                    // prior TermEndBalance 1000 and BUYMONEY 250 give TERMENDBALANCE 1250,
                    // direction "贷".
                    foreach (DataRow dr1 in LeechdomAccountData.Tables[0].Rows)
                    {
                        // The timestamp is taken per row, so OPERATEDATE can differ slightly
                        // between rows of the same voucher.
                        DateTime dt = DateTime.Now;
                        // Looked up per supplier and drugstore pair. Only the first returned row
                        // is read below, so when several rows come back, the first one decides the
                        // opening balance.
                        ds = leechdomPaymentDetailDAO.FindTermEndBalance(dr1["SUPPLIERSID"].ToString().Trim(), dr1["DRUGSTOREID"].ToString().Trim());
                        // NewRow takes the typed table's schema but is not part of the table until
                        // Rows.Add.
                        DataRow r = leechdomPaymentDetailData.Tables[0].NewRow();
                        r["VOUCHERNO"] = tempVoucherNo;
                        // BILLNO is filled from the input row's DRUGSTOREID.
                        r["BILLNO"] = dr1["DRUGSTOREID"].ToString().Trim();
                        r["SUMMARY"] = "由" + dr1["SUPPLIERSNAME"].ToString() + "购药，无付款转账";
                        // Written as an empty string, not DBNull.
                        r["PAYMENTTYPE"] = "";
                        decimal termEndBalance;
                        // A supplier with no prior payment row starts from a zero balance and a
                        // "平" direction instead of failing.
                        if (0 == ds.Tables[0].Rows.Count)
                        {
                            termEndBalance = Convert.ToDecimal(0);
                            r["BEGININGBORROWING"] = "平";//本期(月)期初余额借贷方向
                            r["BEGININGBALANCE"] = 0;	//本期(月)期初余额
                        }
                        else
                        {
                            // Read by column name "TermEndBalance". The direction and non-zero
                            // balance just below come from "TERMENDBORROWING" and "TERMENDBALANCE"
                            // of the same result row.
                            termEndBalance = Convert.ToDecimal(ds.Tables[0].Rows[0]["TermEndBalance"]);
                            // A prior balance of exactly zero is also written as "平" with 0, so a
                            // stale direction from a settled account is not copied.
                            if (Convert.ToDecimal(0) == termEndBalance)
                            {
                                r["BEGININGBORROWING"] = "平";//本期(月)期初余额借贷方向
                                r["BEGININGBALANCE"] = 0;	//本期(月)期初余额
                            }
                            else
                            {
                                // The stored direction is copied as the raw column value, with no
                                // trimming or conversion.
                                r["BEGININGBORROWING"] = ds.Tables[0].Rows[0]["TERMENDBORROWING"];//本期(月)期初余额借贷方向
                                r["BEGININGBALANCE"] = ds.Tables[0].Rows[0]["TERMENDBALANCE"];	//本期(月)期初余额
                            }
                        }
                        // The supplier row's LEADMONEY is the purchase amount BUYMONEY from
                        // LeechdomAccountData, not a value from entityData.
                        r["LEADMONEY"] = dr1["BUYMONEY"];
                        r["TERMENDBORROWING"] = "贷";				//本期期末余额借贷方向
                        // A receipt increases what is owed to the supplier, so BUYMONEY is added.
                        // The end direction is always written as "贷", whatever the sign.
                        r["TERMENDBALANCE"] = termEndBalance + Convert.ToDecimal(dr1["BUYMONEY"]);
                        // A receipt never pays the supplier, so the payment side of the row is
                        // zero.
                        r["BORROWMONEY"] = 0;
                        // The year comes from the clock taken above, not from the input's
                        // OPERATEDYEAR, so a voucher posted for a past period still records the
                        // current year here.
                        r["OPERATEDYEAR"] = dt.Year;
                        r["OPERATORID"] = dr1["OPERATORID"].ToString().Trim();
                        r["OPERATEDATE"] = dt;
                        r["SUPPLIERSID"] = dr1["SUPPLIERSID"].ToString().Trim();
                        r["DRUGETYPE"] = dr1["DRUGETYPE"].ToString().Trim();

                        leechdomPaymentDetailData.Tables[0].Rows.Add(r);
                        // Called inside the loop on the whole accumulated DataSet. Any change here
                        // must account for rows added on earlier passes still being present in the
                        // table.
                        leechdomPaymentDetailDAO.insertEntity(leechdomPaymentDetailData);
                    }
                    #endregion

                    DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                    // Receipts update the inbound sum mark from the first detail row's
                    // DRUGSTOREID, OFFICEID and ENDTIME, converted to strings. A DBNull ENDTIME
                    // becomes an empty string.
                    drugstoreLeechdomAccountDAO.UpdateT_IN_STOREROOM_SumMark(dr["DRUGSTOREID"].ToString(), dr["OFFICEID"].ToString(), dr["ENDTIME"].ToString());
                    AdjustDrugeInfo = new string[3];
                    AdjustDrugeInfo[0] = tempVoucherNo;
                    AdjustDrugeInfo[1] = "空";
                    AdjustDrugeInfo[2] = pharmacyInfo;
                }
                else if (Convert.ToString("初始录入") == dr["VOUCHERTYPE"].ToString().Trim())
                {
                    // Opening entries use the same "药库转帐单" series as live vouchers.
                    tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");

                    // State 3 writes one ledger row per input row, with the given BALANCEMONEY
                    // copied as is and no previous balance read.
                    InsertDrugstoreLeechdomAccountData(dataSource, LeechdomAccountData, tempVoucherNo, 3, out ResultDs);

                    DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                    // An opening entry passes null for ENDTIME because the opening rows carry no
                    // period end of their own.
                    drugstoreLeechdomAccountDAO.UpdateT_IN_STOREROOM_SumMark(dr["DRUGSTOREID"].ToString(), dr["OFFICEID"].ToString(), null);
                    AdjustDrugeInfo = new string[3];
                    AdjustDrugeInfo[0] = tempVoucherNo;
                    AdjustDrugeInfo[1] = "空";
                    AdjustDrugeInfo[2] = pharmacyInfo;
                }
                else if (Convert.ToString("调价单") == dr["VOUCHERTYPE"].ToString().Trim())
                {
                    // Price changes draw a storeroom voucher number even though only the ledger
                    // table is written.
                    tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");

                    // Price changes post one storeroom ledger row per input row (state 7). They
                    // write no supplier payment or pharmacy rows, and no sum mark is updated.
                    InsertDrugstoreLeechdomAccountData(dataSource, LeechdomAccountData, tempVoucherNo, 7, out ResultDs);

                    AdjustDrugeInfo = new string[3];
                    AdjustDrugeInfo[0] = tempVoucherNo;
                    AdjustDrugeInfo[1] = "空";
                    AdjustDrugeInfo[2] = pharmacyInfo;
                }
                else if (Convert.ToString("退货单") == dr["VOUCHERTYPE"].ToString().Trim())
                {
                    // Returns split by where the goods go. "药库" means a return to a supplier.
                    // "二级库" means a return from a second-level store into the storeroom. Any other
                    // value is a return from a department or pharmacy.
                    if (Convert.ToString("药库") == dr["OFFICETYPE"].ToString().Trim())
                    {
                        // Only this return branch writes supplier-payment rows. The others move
                        // value between the storeroom and pharmacy ledgers.
                        tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");
                        // The storeroom ledger row is built from entityData with state 1, so its
                        // SUPPLIERSID comes from the first detail row. The payment rows below come
                        // from LeechdomAccountData.
                        InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 1, out ResultDs);

                        #region 向leechdompaymentdetail表里插入数据
                        // Holds the term-end balance lookup for the current supplier row. It is
                        // reassigned on each pass.
                        DataSet ds = null;
                        LeechdomPaymentDetailDAO leechdomPaymentDetailDAO = new LeechdomPaymentDetailDAO(dataSource);

                        DateTime dt;
                        // Maps "SUPPLIERSID|DRUGSTOREID" to the last row built in this call.
                        // Example: stored balance 1000 and two rows for the same pair with
                        // BUYMONEY 300 and 200. The first row ends at 700; the second starts from
                        // 700 through this map rather than 1000, and ends at 500.
                        Hashtable lastRows = new Hashtable();

                        // Rows are only collected inside the loop. The single insert after the
                        // loop writes them all at once.
                        foreach (DataRow dr1 in LeechdomAccountData.Tables[0].Rows)
                        {
                            // Timestamp per row, as in the receipt loop.
                            dt = DateTime.Now;
                            // The database lookup still runs for every row. When the key is
                            // already in lastRows, its result is overridden by the block below.
                            ds = leechdomPaymentDetailDAO.FindTermEndBalance(dr1["SUPPLIERSID"].ToString().Trim(), dr1["DRUGSTOREID"].ToString().Trim());
                            DataRow r = leechdomPaymentDetailData.Tables[0].NewRow();
                            r["VOUCHERNO"] = tempVoucherNo;
                            r["BILLNO"] = dr1["DRUGSTOREID"].ToString().Trim();
                            // The summary is built from the trimmed supplier name.
                            r["SUMMARY"] = "退" + dr1["SUPPLIERSNAME"].ToString().Trim() + "药款";
                            r["PAYMENTTYPE"] = "";
                            decimal termEndBalance;

                            if (0 == ds.Tables[0].Rows.Count)
                            {
                                termEndBalance = Convert.ToDecimal(0);
                                r["BEGININGBORROWING"] = "平";//本期(月)期初余额借贷方向
                                r["BEGININGBALANCE"] = 0;	//本期(月)期初余额
                            }
                            else
                            {
                                termEndBalance = Convert.ToDecimal(ds.Tables[0].Rows[0]["TermEndBalance"]);
                                if (Convert.ToDecimal(0) == termEndBalance)
                                {
                                    r["BEGININGBORROWING"] = "平";//本期(月)期初余额借贷方向
                                    r["BEGININGBALANCE"] = 0;	//本期(月)期初余额
                                }
                                else
                                {
                                    r["BEGININGBORROWING"] = ds.Tables[0].Rows[0]["TERMENDBORROWING"];//本期(月)期初余额借贷方向
                                    r["BEGININGBALANCE"] = ds.Tables[0].Rows[0]["TERMENDBALANCE"];	//本期(月)期初余额
                                }
                            }

                            // A supplier already posted earlier in this voucher continues from that row.
                            string balanceKey = dr1["SUPPLIERSID"].ToString().Trim() + "|" + dr1["DRUGSTOREID"].ToString().Trim();
                            if (lastRows.Contains(balanceKey))
                            {
                                DataRow prev = (DataRow)lastRows[balanceKey];
                                termEndBalance = Convert.ToDecimal(prev["TERMENDBALANCE"]);
                                // A row built in this loop always has TERMENDBORROWING "贷", so a
                                // carried non-zero balance always opens as "贷". A carried zero
                                // opens as "平".
                                r["BEGININGBORROWING"] = (Convert.ToDecimal(0) == termEndBalance) ? (object)"平" : prev["TERMENDBORROWING"];
                                r["BEGININGBALANCE"] = termEndBalance;
                            }

                            // A return to a supplier reduces what is owed, so the amount is
                            // negated. Example: prior balance 1000 and BUYMONEY 300 give LEADMONEY
                            // -300 and TERMENDBALANCE 700.
                            r["LEADMONEY"] = Convert.ToDecimal(dr1["BUYMONEY"]) * (-1);
                            r["TERMENDBORROWING"] = "贷";//本期期末余额借贷方向
                            // Uses termEndBalance, which may already hold the value from lastRows,
                            // so chained rows for one supplier stay consecutive.
                            r["TERMENDBALANCE"] = termEndBalance + Convert.ToDecimal(dr1["BUYMONEY"]) * (-1);
                            r["BORROWMONEY"] = 0;
                            r["OPERATEDYEAR"] = dt.Year;
                            r["OPERATORID"] = dr1["OPERATORID"].ToString().Trim();
                            r["OPERATEDATE"] = dt;
                            r["SUPPLIERSID"] = dr1["SUPPLIERSID"].ToString().Trim();
                            r["DRUGETYPE"] = dr1["DRUGETYPE"].ToString().Trim();
                            leechdomPaymentDetailData.Tables[0].Rows.Add(r);
                            // Overwrites any earlier entry, so the map always points at the most
                            // recent row for the pair.
                            lastRows[balanceKey] = r;
                        }

                        // Runs even when LeechdomAccountData had no rows, in which case the
                        // DataSet passed in is empty.
                        leechdomPaymentDetailDAO.insertEntity(leechdomPaymentDetailData);
                        #endregion

                        DrugstoreLeechdomAccountDAO withdrawLeechdomSumMark = new DrugstoreLeechdomAccountDAO(dataSource);
                        // The supplier-return mark takes DRUGSTOREID first. The other return
                        // branches below pass the office (or its id) first, so the argument order
                        // decides which unit the mark is keyed on.
                        withdrawLeechdomSumMark.UpdateT_WITHDRAW_LEECHDOM_SumMark(dr["DRUGSTOREID"].ToString(), dr["OFFICEID"].ToString(), dr["ENDTIME"].ToString());
                    }
                    else if (Convert.ToString("二级库") == dr["OFFICETYPE"].ToString().Trim())
                    {
                        // Goods come back from a second-level store into the main storeroom, so
                        // both the storeroom and the returning store's pharmacy ledger are posted.
                        tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");
                        // State 2 debits the storeroom ledger, because goods come back in. The
                        // pharmacy ledger is then credited (state 1) for the same BORROWMONEY.
                        InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 2, out ResultDs);
                        // State 1 credits the returning store's pharmacy ledger, keyed by
                        // OFFICEID, by the summed BORROWMONEY. Its voucher number becomes slot
                        // [2].
                        pharmacyInfo = InsertPharmacyAccountDetailsData(dataSource, entityData, 1);

                        DrugstoreLeechdomAccountDAO withdrawLeechdomSumMark = new DrugstoreLeechdomAccountDAO(dataSource);
                        // OFFICEID first and DRUGSTOREID second, the reverse of the
                        // supplier-return call.
                        withdrawLeechdomSumMark.UpdateT_WITHDRAW_LEECHDOM_SumMark(dr["OFFICEID"].ToString(), dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString());
                    }
                    else
                    {
                        // Returns from "各科室" have no pharmacy ledger to credit. Only the storeroom
                        // side is posted, and the mark is keyed on the OFFICE text rather than
                        // OFFICEID.
                        if (Convert.ToString("各科室") == dr["OFFICE"].ToString().Trim())
                        {
                            tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");
                            // State 2 debits the storeroom ledger by the summed BORROWMONEY. No
                            // pharmacy row is written, so slot [2] stays empty.
                            InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 2, out ResultDs);

                            DrugstoreLeechdomAccountDAO withdrawLeechdomSumMark = new DrugstoreLeechdomAccountDAO(dataSource);
                            withdrawLeechdomSumMark.UpdateT_WITHDRAW_LEECHDOM_SumMark(dr["OFFICE"].ToString(), dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString());
                        }
                        else if (Convert.ToString("药库") == dr["DRUGSTORETYPE"].ToString().Trim())
                        {
                            tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");
                            // The storeroom is debited by the BORROWMONEY total, and the next line
                            // credits the returning office's pharmacy ledger by the same total.
                            InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 2, out ResultDs);
                            pharmacyInfo = InsertPharmacyAccountDetailsData(dataSource, entityData, 1);

                            DrugstoreLeechdomAccountDAO withdrawLeechdomSumMark = new DrugstoreLeechdomAccountDAO(dataSource);
                            withdrawLeechdomSumMark.UpdateT_WITHDRAW_LEECHDOM_SumMark(dr["OFFICEID"].ToString(), dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString());
                        }
                        else
                        {
                            // Otherwise the return goes to a second-level store. Both sides are
                            // posted on the pharmacy ledger, and no storeroom ledger row is
                            // written. The returned number is the pharmacy-series voucher.
                            tempVoucherNo = InsertPharmacyAccountDetailsDataTwoTH(dataSource, entityData, 0);
                            // Credits the returning office, keyed by OFFICEID, while the line
                            // above debits the receiving store, keyed by DRUGSTOREID. Both rows
                            // land in the pharmacy ledger table.
                            pharmacyInfo = InsertPharmacyAccountDetailsData(dataSource, entityData, 1);

                            DrugstoreLeechdomAccountDAO withdrawLeechdomSumMark = new DrugstoreLeechdomAccountDAO(dataSource);
                            withdrawLeechdomSumMark.UpdateT_WITHDRAW_LEECHDOM_SumMark(dr["OFFICEID"].ToString(), dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString());
                            // A null ResultDs tells the detail step below to skip the insert for
                            // this branch.
                            ResultDs = null;
                        }
                    }

                    // Filled after all four return paths, so slot [0] holds either a storeroom or
                    // a pharmacy-series number depending on the path taken.
                    AdjustDrugeInfo = new string[3];
                    AdjustDrugeInfo[0] = tempVoucherNo;
                    AdjustDrugeInfo[1] = "空";
                    AdjustDrugeInfo[2] = pharmacyInfo;

                }
                else if (Convert.ToString("报损单") == dr["VOUCHERTYPE"].ToString().Trim())
                {
                    // Losses and gains always draw a storeroom serial, even in branches that post
                    // only pharmacy rows. That number is what the caller receives.
                    tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");
                    // DRUGSTORETYPE "药库" sends the posting to the storeroom ledger. Any other
                    // value sends it to that store's pharmacy ledger.
                    if (Convert.ToString("药库") == dr["DRUGSTORETYPE"].ToString().Trim())
                    {
                        // The ABSTRACT text "药品报增" marks a gain (storeroom debit, state 2). Any
                        // other text is treated as a loss (credit, state 0).
                        if (dr["ABSTRACT"].ToString() == "药品报增")
                        {
                            // State 2 sums BORROWMONEY into a single "借" row, and ResultDs keeps
                            // that row for the BORROWING copy into the detail rows.
                            InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 2, out ResultDs);

                            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                            // The "报增" and "报损" marks must match the text the discard report
                            // queries expect.
                            drugstoreLeechdomAccountDAO.UpdateT_DISCARD_SumMark(dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString(), "报增");
                        }
                        else
                        {
                            // State 0 sums LEADMONEY into a single "贷" row. The detail rows then
                            // take "贷" as their BORROWING.
                            InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 0, out ResultDs);

                            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                            drugstoreLeechdomAccountDAO.UpdateT_DISCARD_SumMark(dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString(), "报损");
                        }
                    }
                    else
                    {
                        if (dr["ABSTRACT"].ToString() == "药品报增")
                        {
                            // A gain at a non-storeroom store debits that store's pharmacy ledger
                            // row by the BORROWMONEY total.
                            InsertPharmacyAccountDetailsDataTwoBS(dataSource, entityData, 0);

                            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                            drugstoreLeechdomAccountDAO.UpdateT_DISCARD_SumMark(dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString(), "报增");
                            // Cleared so the detail rows are not inserted for this path, which
                            // wrote no storeroom ledger row.
                            ResultDs = null;
                        }
                        else
                        {
                            // A loss at a pharmacy credits the pharmacy ledger by the LEADMONEY
                            // total.
                            InsertPharmacyAccountDetailsDataBS(dataSource, entityData, 1);

                            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                            drugstoreLeechdomAccountDAO.UpdateT_DISCARD_SumMark(dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString(), "报损");
                            ResultDs = null;
                        }
                    }

                    AdjustDrugeInfo = new string[3];
                    AdjustDrugeInfo[0] = tempVoucherNo;
                    AdjustDrugeInfo[1] = "空";
                    AdjustDrugeInfo[2] = pharmacyInfo;
                }
                else if (Convert.ToString("溢耗单") == dr["VOUCHERTYPE"].ToString().Trim())
                {
                    // Drawn before the DRUGSTORETYPE split, as in the loss branch. It becomes slot
                    // [0] even when only pharmacy rows are written.
                    tempVoucherNo = MaxSerialNo.GetMaxSerialNo(dataSource, "药库转帐单");
                    if (Convert.ToString("药库") == dr["DRUGSTORETYPE"].ToString().Trim())
                    {
                        // The ABSTRACT text "盘点升溢" marks a stocktake surplus (debit). Any other
                        // text is treated as a shortage (credit).
                        if (dr["ABSTRACT"].ToString() == "盘点升溢")
                        {
                            // A surplus debits the storeroom by the BORROWMONEY total (state 2).
                            InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 2, out ResultDs);

                            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                            // This sum-mark update takes no mark text, so surplus and shortage
                            // update it with identical arguments.
                            drugstoreLeechdomAccountDAO.UpdateT_DEPT_INVENTORY_SumMark(dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString());
                        }
                        else
                        {
                            // A shortage credits the storeroom by the LEADMONEY total (state 0).
                            InsertDrugstoreLeechdomAccountData(dataSource, entityData, tempVoucherNo, 0, out ResultDs);

                            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                            drugstoreLeechdomAccountDAO.UpdateT_DEPT_INVENTORY_SumMark(dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString());
                        }
                    }
                    else
                    {
                        if (dr["ABSTRACT"].ToString() == "盘点升溢")
                        {
                            // State 0 debits the second-level store's ledger, keyed by
                            // DRUGSTOREID, by the BORROWMONEY total.
                            InsertPharmacyAccountDetailsDataTwoPD(dataSource, entityData, 0);

                            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                            drugstoreLeechdomAccountDAO.UpdateT_DEPT_INVENTORY_SumMark(dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString());
                            ResultDs = null;
                        }
                        else
                        {
                            // State 1 credits the pharmacy ledger, keyed by OFFICEID, by the
                            // LEADMONEY total.
                            InsertPharmacyAccountDetailsDataPD(dataSource, entityData, 1);

                            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(dataSource);
                            drugstoreLeechdomAccountDAO.UpdateT_DEPT_INVENTORY_SumMark(dr["DRUGSTOREID"].ToString(), dr["ENDTIME"].ToString());
                            ResultDs = null;
                        }
                    }
                    AdjustDrugeInfo = new string[3];
                    AdjustDrugeInfo[0] = tempVoucherNo;
                    AdjustDrugeInfo[1] = "空";
                    AdjustDrugeInfo[2] = pharmacyInfo;
                }

                // voucherNO is assigned only on the success path. If any step throws, the caller
                // gets the exception instead of a value.
                voucherNO = tempVoucherNo;

                // Each detail row gets its own DETAILID and the shared voucher number before the
                // insert. The DETAILID serial is drawn inside the transaction, one per row.
                foreach (DataRow dr1 in entityData.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit bracket the two assignments, so the row's validation
                    // events see both new values together.
                    dr1.BeginEdit();
                    // One serial is drawn per detail row from its own series, separate from the
                    // voucher series. Example: three rows draw three consecutive calls.
                    dr1["DETAILID"] = MaxSerialNo.GetMaxSerialNo(dataSource, "T_DrugstoreAccountDetails_DetailID");
                    dr1["VOUCHERNO"] = tempVoucherNo;
                    dr1.EndEdit();
                }

                // Outbound detail rows are never inserted by this method. For a second-level store
                // issue, entityData is also dropped.
                if (Convert.ToString("出库单") == dr["VOUCHERTYPE"].ToString().Trim())
                {
                    // Assigning null only changes the local parameter. The caller's DataSet keeps
                    // the DETAILID and VOUCHERNO values stamped above.
                    if (dr["OFFICETYPE"].ToString().Trim() == "二级库")//出库单到二级库数据清空
                        entityData = null;
                }
                else
                {
                    // ResultDs is null or empty when no storeroom ledger row was written; the
                    // detail rows are then not inserted either.
                    if (ResultDs != null && ResultDs.Tables.Count > 0)
                    {
                        // The outer loop walks the ledger rows the branch inserted. ResultDs is
                        // the same DataSet InsertDrugstoreLeechdomAccountData passed to its DAO.
                        foreach (DataRow dr1 in ResultDs.Tables[0].Rows)
                        {
                            // The inner loop walks every detail row, so the work grows as ledger
                            // rows times detail rows. Receipts and opening entries produce one
                            // ledger row per input row.
                            foreach (DataRow dr2 in entityData.Tables[0].Rows)
                            {
                                // Ledger and detail rows share the same voucher number, so every
                                // detail row takes BORROWING from the ledger. When there are
                                // several ledger rows, the last one wins.
                                if (dr1["VOUCHERNO"].ToString().Trim() == dr2["VOUCHERNO"].ToString().Trim())
                                {
                                    // A single-row state (0, 1 or 2) gives every detail row the
                                    // same BORROWING: "贷" for issues, losses and supplier returns,
                                    // "借" for gains and returns into the storeroom.
                                    dr2["BORROWING"] = dr1["BORROWING"];
                                }
                            }
                        }
                        // Inserts the detail rows with their DETAILID, VOUCHERNO and BORROWING
                        // filled in, on the shared connection before Commit.
                        drugStoreAccountDetailsDAO.insertEntity(entityData);
                    }
                }

                // Commit only after the ledger, payment, sum-mark and detail writes have all
                // succeeded.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // If Rollback itself throws, that exception leaves the catch instead of the
                // LogonException below.
                transaction.Rollback();
                // The original exception is kept as InnerException. Only its message reaches the
                // wrapper's message.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after Commit on success and after the rethrow on failure.
                dataSource.Close();
            }

            // Reached only when nothing threw. It may return null when VOUCHERTYPE matched no
            // branch.
            return AdjustDrugeInfo;
        }

        /// <summary>
        /// add DrugstoreLeechdomAccount
        /// </summary>
        /// <param name="ds">DataSet whose rows are posted to the DrugstoreLeechdomAccount table</param>
        /// <param name="state"> 0 is out,1 is return,2 is increase,3 is init,4 is stock in,7 is price adjust </param>
        public void InsertDrugstoreLeechdomAccountData(IDataAccess data, DataSet ds, string voucherNo, int state, out DataSet tempDs)
        {
            // The roles swap by state. In states 3 to 7, dr is the new ledger row and ndr the
            // input row. In the single-row states, dr is the first input row and ndr the new
            // ledger row.
            DataRow dr, ndr;
            // The totals are used only by the single-row states. lastMoney is reset per row in
            // states 4 and 7.
            decimal lastMoney = 0, leadMoneySum = 0, borrowMoneySum = 0;
            // Typed DataSet that collects the rows to insert. States 7 and the single-row path
            // replace it with the DAO's lookup result and then clear it.
            DrugstoreLeechdomAccountData leechdomAccountData = new DrugstoreLeechdomAccountData();
            // Bound to the caller's connection, so balance lookups see rows already inserted
            // earlier in the same transaction.
            DrugstoreLeechdomAccountDAO drugstoreLeechdomAccountDAO = new DrugstoreLeechdomAccountDAO(data);
            // An opening entry copies BALANCEMONEY as given and always marks it "借". No prior
            // balance is read, so this must be the first entry for the drugstore.
            if (3 == state)
            {
                // Empties the freshly built DataSet before filling it.
                leechdomAccountData.Clear();
                foreach (DataRow ndr0 in ds.Tables[0].Rows)
                {
                    ndr = ndr0;
                    dr = leechdomAccountData.Tables[0].NewRow();
                    // Each opening row draws its own ACCOUNTID from the account-id series.
                    dr["ACCOUNTID"] = MaxSerialNo.GetMaxSerialNo(data, "T_DrugstoreLeechdomAccount_AccountId");
                    // Values are copied as strings, and the typed column converts them on
                    // assignment. An unparsable value throws here and rolls back the voucher.
                    dr["BALANCEMONEY"] = ndr["BALANCEMONEY"].ToString();
                    dr["BORROWING"] = "借";
                    dr["BORROWMONEY"] = ndr["BORROWMONEY"].ToString();
                    dr["DRUGETYPE"] = ndr["DRUGETYPE"].ToString();
                    dr["DRUGSTOREID"] = ndr["DRUGSTOREID"].ToString();
                    dr["ENDTIME"] = ndr["ENDTIME"].ToString();
                    // Opening rows carry no outflow.
                    dr["LEADMONEY"] = 0;
                    dr["OPERATEDYEAR"] = ndr["OPERATEDYEAR"].ToString();
                    dr["OPERATORID"] = ndr["OPERATORID"].ToString();
                    dr["PAYMENTDATE"] = ndr["PAYMENTDATE"].ToString();
                    dr["STARTTIME"] = ndr["STARTTIME"].ToString();
                    dr["SUMMARY"] = ndr["SUMMARY"].ToString();
                    dr["SUPPLIERSID"] = ndr["SUPPLIERSID"].ToString();
                    dr["VOUCHERNO"] = voucherNo;
                    leechdomAccountData.Tables[0].Rows.Add(dr);
                }
            }
            else if (4 == state)
            {
                leechdomAccountData.Clear();
                Hashtable runningBalances = new Hashtable();
                foreach (DataRow ndr1 in ds.Tables[0].Rows)
                {
                    ndr = ndr1;
                    // Reset so the previous row's balance never leaks into the next when the map
                    // has no entry.
                    lastMoney = 0;
                    DataSet lastds = new DataSet();
                    // Each row starts from the balance stored before this call. Rows are only
                    // inserted at the end, so a later row for the same drugstore builds on the
                    // balance of the earlier row of this call instead.
                    lastds = drugstoreLeechdomAccountDAO.GetLastMoneyX(ndr["DRUGSTOREID"].ToString().Trim());
                    // Exactly one current balance row is required. None, or more than one, aborts
                    // the voucher.
                    if (lastds.Tables[0].Rows.Count == 1)
                    {
                        lastMoney = Convert.ToDecimal(lastds.Tables[0].Rows[0]["BALANCEMONEY"]);
                        // Example: stored 5000 and two rows for one drugstore with BORROWMONEY 800
                        // and 200. The first row gives 5800 and is saved in the map. The second
                        // starts from 5800 and gives 6000.
                        if (runningBalances.Contains(ndr["DRUGSTOREID"].ToString().Trim()))
                            lastMoney = Convert.ToDecimal(runningBalances[ndr["DRUGSTOREID"].ToString().Trim()]);
                    }
                    else
                    {
                        throw new Exception("在药库药品分类帐表中(T_DrugstoreLeechdomAccount)没有余额！");
                    }
                    dr = leechdomAccountData.Tables[0].NewRow();
                    dr["ACCOUNTID"] = MaxSerialNo.GetMaxSerialNo(data, "T_DrugstoreLeechdomAccount_AccountId");
                    // Example: stored balance 5000 and BORROWMONEY 800 give BALANCEMONEY 5800,
                    // direction "借".
                    dr["BALANCEMONEY"] = Convert.ToDecimal(lastMoney) + Convert.ToDecimal(ndr["BORROWMONEY"].ToString());
                    // Saves the new balance under the trimmed DRUGSTOREID. Later rows look it up
                    // with the same trimmed key.
                    runningBalances[ndr["DRUGSTOREID"].ToString().Trim()] = Convert.ToDecimal(dr["BALANCEMONEY"]);
                    // A balance that is zero or negative is written as "贷". Only a strictly
                    // positive balance is "借".
                    dr["BORROWING"] = (Convert.ToDecimal(dr["BALANCEMONEY"]) > 0) ? "借" : "贷";
                    // BORROWMONEY is copied as given. LEADMONEY is fixed at 0 two lines below, so
                    // state 4 rows only ever increase the balance.
                    dr["BORROWMONEY"] = ndr["BORROWMONEY"].ToString();
                    dr["DRUGETYPE"] = ndr["DRUGETYPE"].ToString();
                    dr["DRUGSTOREID"] = ndr["DRUGSTOREID"].ToString();
                    dr["ENDTIME"] = ndr["ENDTIME"].ToString();
                    dr["LEADMONEY"] = 0;
                    dr["OPERATEDYEAR"] = ndr["OPERATEDYEAR"].ToString();
                    dr["OPERATORID"] = ndr["OPERATORID"].ToString();
                    dr["PAYMENTDATE"] = ndr["PAYMENTDATE"].ToString();
                    dr["STARTTIME"] = ndr["STARTTIME"].ToString();
                    dr["SUMMARY"] = ndr["SUMMARY"].ToString();
                    dr["SUPPLIERSID"] = ndr["SUPPLIERSID"].ToString();
                    dr["VOUCHERNO"] = voucherNo;
                    leechdomAccountData.Tables[0].Rows.Add(dr);
                }
            }
            else if (5 == state)
            {
                leechdomAccountData.Clear();
                foreach (DataRow ndr2 in ds.Tables[0].Rows)
                {
                    ndr = ndr2;
                    dr = leechdomAccountData.Tables[0].NewRow();
                    dr["ACCOUNTID"] = MaxSerialNo.GetMaxSerialNo(data, "T_DrugstoreLeechdomAccount_AccountId");
                    dr["BALANCEMONEY"] = Convert.ToDecimal(drugstoreLeechdomAccountDAO.GetLastMoneyX(ndr["DRUGSTOREID"].ToString())) +
                              Convert.ToDecimal(ndr["BORROWMONEY"].ToString()) - Convert.ToDecimal(ndr["LEADMONEY"].ToString());
                    dr["BORROWING"] = (Convert.ToDecimal(dr["BALANCEMONEY"]) > 0) ? "借" : "贷";
                    dr["BORROWMONEY"] = ndr["BORROWMONEY"].ToString();
                    dr["DRUGETYPE"] = ndr["DRUGETYPE"].ToString();
                    dr["DRUGSTOREID"] = ndr["DRUGSTOREID"].ToString();
                    dr["ENDTIME"] = ndr["ENDTIME"].ToString();
                    dr["LEADMONEY"] = ndr["LEADMONEY"].ToString();
                    dr["OPERATEDYEAR"] = ndr["OPERATEDYEAR"].ToString();
                    dr["OPERATORID"] = ndr["OPERATORID"].ToString();
                    // In this state the payment date comes from ACCOUNTINGTIME and the summary
                    // from ABSTRACT, so the input must carry those columns.
                    dr["PAYMENTDATE"] = ndr["ACCOUNTINGTIME"].ToString();
                    dr["STARTTIME"] = ndr["STARTTIME"].ToString();
                    dr["SUMMARY"] = ndr["ABSTRACT"].ToString();
                    dr["SUPPLIERSID"] = ndr["SUPPLIERSID"].ToString();
                    dr["VOUCHERNO"] = voucherNo;
                    leechdomAccountData.Tables[0].Rows.Add(dr);
                }
            }
            else if (6 == state)
            {
                leechdomAccountData.Clear();
                foreach (DataRow ndr3 in ds.Tables[0].Rows)
                {
                    ndr = ndr3;
                    dr = leechdomAccountData.Tables[0].NewRow();
                    dr["ACCOUNTID"] = MaxSerialNo.GetMaxSerialNo(data, "T_DrugstoreLeechdomAccount_AccountId");
                    DataSet ds1 = new DataSet();
                    // With no stored balance, no exception is raised here, unlike states 4 and 7.
                    ds1 = drugstoreLeechdomAccountDAO.GetLastMoneyX(ndr["DRUGSTOREID"].ToString());
                    // With no stored balance, the row starts from zero. Example: BORROWMONEY 600
                    // and LEADMONEY 100 give a balance of 500.
                    if (ds1.Tables[0].Rows.Count <= 0)
                    {
                        dr["BALANCEMONEY"] = Convert.ToDecimal(ndr["BORROWMONEY"].ToString()) - Convert.ToDecimal(ndr["LEADMONEY"].ToString());
                    }
                    else
                    {
                        // Example: stored balance 1000, BORROWMONEY 600 and LEADMONEY 100 give
                        // 1600.
                        dr["BALANCEMONEY"] = Convert.ToDecimal(ds1.Tables[0].Rows[0]["BALANCEMONEY"]) +
                                Convert.ToDecimal(ndr["BORROWMONEY"].ToString()) - Convert.ToDecimal(ndr["LEADMONEY"].ToString());
                    }
                    // Strictly positive is "借". A balance of exactly 0 is written as "贷".
                    dr["BORROWING"] = (Convert.ToDecimal(dr["BALANCEMONEY"]) > 0) ? "借" : "贷";
                    dr["BORROWMONEY"] = ndr["BORROWMONEY"].ToString();
                    dr["DRUGETYPE"] = ndr["DRUGETYPE"].ToString();
                    dr["DRUGSTOREID"] = ndr["DRUGSTOREID"].ToString();
                    dr["ENDTIME"] = ndr["ENDTIME"].ToString();
                    dr["LEADMONEY"] = ndr["LEADMONEY"].ToString();
                    dr["OPERATEDYEAR"] = ndr["OPERATEDYEAR"].ToString();
                    dr["OPERATORID"] = ndr["OPERATORID"].ToString();
                    dr["PAYMENTDATE"] = ndr["PAYMENTDATE"].ToString();
                    dr["STARTTIME"] = ndr["STARTTIME"].ToString();
                    dr["SUMMARY"] = ndr["SUMMARY"].ToString();
                    dr["SUPPLIERSID"] = ndr["SUPPLIERSID"].ToString();
                    dr["VOUCHERNO"] = voucherNo;
                    leechdomAccountData.Tables[0].Rows.Add(dr);
                }
            }
            else if (7 == state)
            {
                leechdomAccountData.Clear();
                foreach (DataRow ndr4 in ds.Tables[0].Rows)
                {
                    ndr = ndr4;
                    // Clears the collector before each lookup replaces it.
                    leechdomAccountData.Clear();
                    // leechdomAccountData is reused to hold the lookup result. It is cleared again
                    // before the new row is built, so the lookup row is never inserted.
                    leechdomAccountData = (DrugstoreLeechdomAccountData)drugstoreLeechdomAccountDAO.GetLastMoneyX(ndr["DRUGSTOREID"].ToString());
                    // Same rule as state 4: exactly one balance row, otherwise the voucher aborts.
                    if (leechdomAccountData.Tables[0].Rows.Count == 1)
                    {
                        lastMoney = Convert.ToDecimal(leechdomAccountData.Tables[0].Rows[0]["BALANCEMONEY"]);
                    }
                    else
                    {
                        throw new Exception("在药库药品分类帐表中(T_DrugstoreLeechdomAccount)没有余额！");
                    }
                    leechdomAccountData.Clear();
                    // Built on the cleared lookup DataSet, so the new row uses that DataSet's
                    // table schema.
                    dr = leechdomAccountData.Tables[0].NewRow();
                    dr["ACCOUNTID"] = MaxSerialNo.GetMaxSerialNo(data, "T_DrugstoreLeechdomAccount_AccountId");
                    // Example: stored balance 5000, BORROWMONEY 0 and LEADMONEY 120 give a balance
                    // of 4880, direction "借".
                    dr["BALANCEMONEY"] = Convert.ToDecimal(lastMoney) +
                              Convert.ToDecimal(ndr["BORROWMONEY"].ToString()) - Convert.ToDecimal(ndr["LEADMONEY"].ToString());
                    dr["BORROWING"] = (Convert.ToDecimal(dr["BALANCEMONEY"]) > 0) ? "借" : "贷";
                    dr["BORROWMONEY"] = ndr["BORROWMONEY"].ToString();
                    dr["DRUGETYPE"] = ndr["DRUGETYPE"].ToString();
                    dr["DRUGSTOREID"] = ndr["DRUGSTOREID"].ToString();
                    dr["ENDTIME"] = ndr["ENDTIME"].ToString();
                    dr["LEADMONEY"] = ndr["LEADMONEY"].ToString();
                    dr["OPERATEDYEAR"] = ndr["OPERATEDYEAR"].ToString();
                    dr["OPERATORID"] = ndr["OPERATORID"].ToString();
                    dr["PAYMENTDATE"] = ndr["PAYMENTDATE"].ToString();
                    dr["STARTTIME"] = ndr["STARTTIME"].ToString();
                    dr["SUMMARY"] = ndr["SUMMARY"].ToString();
                    dr["SUPPLIERSID"] = ndr["SUPPLIERSID"].ToString();
                    dr["VOUCHERNO"] = voucherNo;
                    // Each row reads the stored balance fresh. Two rows for one drugstore both
                    // start from the same stored value; nothing carries over between them as it
                    // does in state 4.
                    leechdomAccountData.Tables[0].Rows.Add(dr);
                }
            }
            else
            {
                // States 0, 1 and 2 collapse the whole voucher into one ledger row. Type, dates,
                // operator and summary come only from the first row.
                dr = ds.Tables[0].Rows[0];
                leechdomAccountData = (DrugstoreLeechdomAccountData)drugstoreLeechdomAccountDAO.
                GetLastMoneyX(dr["DRUGSTOREID"].ToString().Trim());
                // The balance comes from exactly one stored row for the trimmed DRUGSTOREID.
                if (leechdomAccountData.Tables[0].Rows.Count == 1)
                {
                    lastMoney = Convert.ToDecimal(leechdomAccountData.Tables[0].Rows[0]["BALANCEMONEY"]);
                }
                else if (dr["DRUGSTOREID"].ToString().Trim() == "128")
                {
                    lastMoney = 0;
                }
                else
                {
                    throw new Exception("在药库药品分类帐表中(T_DrugstoreLeechdomAccount)没有余额！");
                }
                // Issues and returns reduce the balance by the sum of LEADMONEY. Example: balance
                // 10000 with rows of 200 and 300 gives a balance of 9500 and LEADMONEY 500,
                // direction "贷".
                if (state == 0 || 1 == state)
                {
                    // LEADMONEY is summed over all rows, so a voucher of n detail lines becomes
                    // one ledger row.
                    foreach (DataRow ndr5 in ds.Tables[0].Rows)
                    {
                        ndr = ndr5;
                        lastMoney -= Convert.ToDecimal(ndr["LEADMONEY"]);
                        leadMoneySum += Convert.ToDecimal(ndr["LEADMONEY"]);
                    }
                }
                // Gains add the sum of BORROWMONEY. Example: balance 10000 plus 150 gives 10150,
                // direction "借".
                if (2 == state)
                {
                    // BORROWMONEY is summed over all rows, mirroring the loop above.
                    foreach (DataRow ndr6 in ds.Tables[0].Rows)
                    {
                        ndr = ndr6;
                        lastMoney += Convert.ToDecimal(ndr["BORROWMONEY"]);
                        borrowMoneySum += Convert.ToDecimal(ndr["BORROWMONEY"]);
                    }
                }

                // Removes the lookup row before the new row is added, so only the summary row is
                // inserted.
                leechdomAccountData.Clear();
                ndr = leechdomAccountData.Tables[0].NewRow();
                ndr["ACCOUNTID"] = MaxSerialNo.GetMaxSerialNo(data, "T_DrugstoreLeechdomAccount_AccountId");
                // The balance after the movement. For state 0 or 1 it can go negative, and the
                // direction still stays "贷".
                ndr["BALANCEMONEY"] = lastMoney;
                // For these states, the direction is set by the kind of movement, not by the sign
                // of the resulting balance.
                if (state == 0 || 1 == state) { ndr["BORROWMONEY"] = 0; ndr["LEADMONEY"] = leadMoneySum; ndr["BORROWING"] = "贷"; }
                if (2 == state) { ndr["BORROWMONEY"] = borrowMoneySum; ndr["LEADMONEY"] = 0; ndr["BORROWING"] = "借"; }
                ndr["DRUGETYPE"] = dr["DRUGETYPE"].ToString().Trim();
                ndr["DRUGSTOREID"] = dr["DRUGSTOREID"].ToString().Trim();
                // These Convert calls throw on DBNull or unparsable text, which rolls back the
                // whole voucher.
                ndr["ENDTIME"] = Convert.ToDateTime(dr["ENDTIME"]);
                // Copied as trimmed text rather than converted, unlike the date fields around it.
                ndr["OPERATEDYEAR"] = dr["OPERATEDYEAR"].ToString().Trim();
                ndr["OPERATORID"] = dr["OPERATORID"].ToString().Trim();
                ndr["PAYMENTDATE"] = Convert.ToDateTime(dr["ACCOUNTINGTIME"]);
                ndr["STARTTIME"] = Convert.ToDateTime(dr["STARTTIME"]);
                // The ledger summary comes from ABSTRACT in these states, not from a SUMMARY
                // column.
                ndr["SUMMARY"] = dr["ABSTRACT"].ToString().Trim();
                // Only a supplier return (state 1) keeps the supplier id. Issues and gains are
                // posted with an empty SUPPLIERSID.
                if (state == 0 || 2 == state)
                    ndr["SUPPLIERSID"] = "";
                if (1 == state)
                    ndr["SUPPLIERSID"] = dr["SUPPLIERSID"].ToString().Trim();
                ndr["VOUCHERNO"] = voucherNo;
                leechdomAccountData.Tables[0].Rows.Add(ndr);
            }
            // tempDs is the same DataSet that is inserted. insertEntity reads its VOUCHERNO and
            // BORROWING to fill in the detail rows.
            tempDs = leechdomAccountData;
            // The insert happens last, after tempDs is set. If it throws, the caller's catch rolls
            // back the voucher.
            drugstoreLeechdomAccountDAO.insertEntity(leechdomAccountData);
        }

        /// <summary>
        /// Posts one summary row to the receiving pharmacy's ledger, keyed by OFFICEID. An OFFICE
        /// name containing "门诊" selects the clinic voucher series; any other name uses the
        /// inpatient series. State 0 receives goods; state 1 returns them.
        /// </summary>
        private string InsertPharmacyAccountDetailsData(IDataAccess data, DataSet ds, int state)
        {
            // The first row supplies the office, store names, dates and operator. Only the amounts
            // are read from every row.
            DataRow dr = ds.Tables[0].Rows[0];
            string voucherNo;
            // A "门诊" anywhere in the OFFICE text chooses the clinic series. Example: an office
            // name containing "门诊药房" draws from "Clinic_CvoucherNo".
            if (dr["OFFICE"].ToString().IndexOf("门诊") >= 0)
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "Clinic_CvoucherNo", "门诊凭单号");
            }
            else
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "InHos_CvoucherNo", "住院凭单号");
            }
            PharmacyAccountDetailsData pharmacyAccountDetailsData = new PharmacyAccountDetailsData();
            PharmacyAccountDetailsDAO pharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(data);
            // For a state other than 0 or 1, no amount fields are set on the new row and the
            // balance is the stored balance unchanged.
            decimal lastMoney = 0, borrowMoneySum = 0, leadMoneySum = 0;
            // The running balance starts from the pharmacy's last stored balance, and the
            // voucher's total is applied to it.
            lastMoney = pharmacyAccountDetailsDAO.GetLastMoney(dr["OFFICEID"].ToString().Trim());
            if (0 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    // What leaves the storeroom as LEADMONEY enters the pharmacy as a debit.
                    // Example: last balance 2000 and LEADMONEY of 300 give BALANCEMONEY 2300 and
                    // BORROWMONEY 300.
                    lastMoney += Convert.ToDecimal(tdr["LEADMONEY"]);
                    borrowMoneySum += Convert.ToDecimal(tdr["LEADMONEY"]);
                }
            }
            if (1 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    // On a return, the amount the storeroom takes back as BORROWMONEY is credited
                    // here. Example: 2000 - 300 = 1700.
                    lastMoney -= Convert.ToDecimal(tdr["BORROWMONEY"]);
                    leadMoneySum += Convert.ToDecimal(tdr["BORROWMONEY"]);
                }
            }

            // A single summary row per call, whatever the number of input rows.
            DataRow ndr = pharmacyAccountDetailsData.Tables[0].NewRow();
            ndr["BALANCEMONEY"] = lastMoney;
            if (0 == state)
            {
                ndr["BORROWMONEY"] = borrowMoneySum;
                ndr["BORROWING"] = "借";
                ndr["LEADMONEY"] = 0;
                ndr["VOUCHERTYPE"] = "入库单";
                // Summary example: store "A" and office "B" give "由A入库到B".
                ndr["SUMMARY"] = "由" + dr["DRUGSTORE"].ToString().Trim() + "入库到" + dr["OFFICE"].ToString().Trim();
            }
            if (1 == state)
            {
                ndr["BORROWMONEY"] = 0;
                ndr["LEADMONEY"] = leadMoneySum;
                ndr["BORROWING"] = "贷";
                ndr["VOUCHERTYPE"] = "退货单";
                ndr["SUMMARY"] = "由" + dr["OFFICE"].ToString().Trim() + "退货到" + dr["DRUGSTORE"].ToString().Trim();
            }
            // DETAILID and the voucher number are drawn from the pharmacy series inside the
            // caller's transaction.
            ndr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(data, "DetailId", "明细帐表的明细号");
            ndr["ENDTIME"] = dr["ENDTIME"];
            ndr["OPERATEDYEAR"] = dr["OPERATEDYEAR"];
            ndr["OPERATORID"] = dr["OPERATORID"];
            ndr["PAYMENTDATE"] = dr["ACCOUNTINGTIME"];
            // The receiving office's id goes into PHARMACYID, matching the key used for the
            // balance lookup above.
            ndr["PHARMACYID"] = dr["OFFICEID"];
            ndr["STARTTIME"] = dr["STARTTIME"];
            // Rows from this helper are tagged "药房". The second-level store helpers tag theirs
            // "二级库".
            ndr["SUBSYSTEM"] = "药房";
            ndr["VOUCHERNO"] = voucherNo;
            pharmacyAccountDetailsData.Tables[0].Rows.Add(ndr);
            pharmacyAccountDetailsDAO.insertEntity(pharmacyAccountDetailsData);
            // The pharmacy voucher number. insertEntity keeps it as slot [2] when it calls this
            // helper.
            return voucherNo;
        }

        /// <summary>
        /// Loss posting for a pharmacy ledger, keyed by OFFICEID. State 1 credits the sum of
        /// LEADMONEY and is labelled "报损单". State 0 debits the sum of BORROWMONEY.
        /// </summary>
        private string InsertPharmacyAccountDetailsDataBS(IDataAccess data, DataSet ds, int state)
        {
            // Same first-row and series rules as InsertPharmacyAccountDetailsData, keyed by
            // OFFICEID.
            DataRow dr = ds.Tables[0].Rows[0];
            string voucherNo;
            if (dr["OFFICE"].ToString().IndexOf("门诊") >= 0)
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "Clinic_CvoucherNo", "门诊凭单号");
            }
            else
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "InHos_CvoucherNo", "住院凭单号");
            }

            PharmacyAccountDetailsData pharmacyAccountDetailsData = new PharmacyAccountDetailsData();
            PharmacyAccountDetailsDAO pharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(data);
            decimal lastMoney = 0, borrowMoneySum = 0, leadMoneySum = 0;
            lastMoney = pharmacyAccountDetailsDAO.GetLastMoney(dr["OFFICEID"].ToString().Trim());
            // insertEntity calls this helper only with state 1. The state 0 path writes an "入库单"
            // row shaped like the receive posting.
            if (0 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    lastMoney += Convert.ToDecimal(tdr["BORROWMONEY"]);
                    borrowMoneySum += Convert.ToDecimal(tdr["BORROWMONEY"]);
                }
            }
            if (1 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    // Example: last balance 2000 and a loss with LEADMONEY 50 give BALANCEMONEY
                    // 1950.
                    lastMoney -= Convert.ToDecimal(tdr["LEADMONEY"]);
                    leadMoneySum += Convert.ToDecimal(tdr["LEADMONEY"]);
                }
            }

            // One summary row per call. The balance is the stored balance moved by the loop's
            // total.
            DataRow ndr = pharmacyAccountDetailsData.Tables[0].NewRow();
            ndr["BALANCEMONEY"] = lastMoney;
            if (0 == state)
            {
                ndr["BORROWMONEY"] = borrowMoneySum;
                ndr["BORROWING"] = "借";
                ndr["LEADMONEY"] = 0;
                ndr["VOUCHERTYPE"] = "入库单";
                ndr["SUMMARY"] = "由" + dr["DRUGSTORE"].ToString().Trim() + "入库到" + dr["OFFICE"].ToString().Trim();
            }
            if (1 == state)
            {
                ndr["BORROWMONEY"] = 0;
                ndr["LEADMONEY"] = leadMoneySum;
                ndr["BORROWING"] = "贷";
                ndr["VOUCHERTYPE"] = "报损单";
                // Summary example: office "B" gives "B报损".
                ndr["SUMMARY"] = dr["OFFICE"].ToString().Trim() + "报损";
            }
            ndr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(data, "DetailId", "明细帐表的明细号");
            ndr["ENDTIME"] = dr["ENDTIME"];
            ndr["OPERATEDYEAR"] = dr["OPERATEDYEAR"];
            ndr["OPERATORID"] = dr["OPERATORID"];
            ndr["PAYMENTDATE"] = dr["ACCOUNTINGTIME"];
            ndr["PHARMACYID"] = dr["OFFICEID"];
            ndr["STARTTIME"] = dr["STARTTIME"];
            ndr["SUBSYSTEM"] = "药房";
            ndr["VOUCHERNO"] = voucherNo;
            pharmacyAccountDetailsData.Tables[0].Rows.Add(ndr);
            pharmacyAccountDetailsDAO.insertEntity(pharmacyAccountDetailsData);
            // insertEntity does not use this return value.
            return voucherNo;
        }


        /// <summary>
        /// Gain posting for a second-level store. The ledger is keyed by DRUGSTOREID and written
        /// under SUBSYSTEM "二级库". The voucher series is chosen from the DRUGSTORE name, not OFFICE.
        /// </summary>
        private string InsertPharmacyAccountDetailsDataTwoBS(IDataAccess data, DataSet ds, int state)
        {
            DataRow dr = null;
            string voucherNo;
            dr = ds.Tables[0].Rows[0];
            // Unlike the OFFICE-based helpers, the clinic or inpatient series is chosen from the
            // DRUGSTORE name.
            if (dr["DRUGSTORE"].ToString().IndexOf("门诊") >= 0)
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "Clinic_CvoucherNo", "门诊凭单号");
            }
            else
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "InHos_CvoucherNo", "住院凭单号");
            }

            PharmacyAccountDetailsData pharmacyAccountDetailsData = new PharmacyAccountDetailsData();
            PharmacyAccountDetailsDAO pharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(data);
            decimal lastMoney = 0, borrowMoneySum = 0, leadMoneySum = 0;
            // The balance belongs to the store in DRUGSTOREID, which is also written as PHARMACYID
            // below.
            lastMoney = pharmacyAccountDetailsDAO.GetLastMoney(dr["DRUGSTOREID"].ToString().Trim());
            if (0 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    // Example: last balance 800 and BORROWMONEY 40 give BALANCEMONEY 840,
                    // direction "借".
                    lastMoney += Convert.ToDecimal(tdr["BORROWMONEY"]);
                    borrowMoneySum += Convert.ToDecimal(tdr["BORROWMONEY"]);
                }
            }
            // The state 1 path subtracts LEADMONEY. insertEntity only uses state 0 here.
            if (1 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    lastMoney -= Convert.ToDecimal(tdr["LEADMONEY"]);
                    leadMoneySum += Convert.ToDecimal(tdr["LEADMONEY"]);
                }
            }

            DataRow ndr = pharmacyAccountDetailsData.Tables[0].NewRow();
            ndr["BALANCEMONEY"] = lastMoney;
            if (0 == state)
            {
                ndr["BORROWMONEY"] = borrowMoneySum;
                ndr["BORROWING"] = "借";
                ndr["LEADMONEY"] = 0;
                // Both states write VOUCHERTYPE "报损单", so pharmacy-ledger gains and losses share
                // one voucher type and differ in BORROWING.
                ndr["VOUCHERTYPE"] = "报损单";
                // Summary example: store "A", office "B" give "A报增B".
                ndr["SUMMARY"] = dr["DRUGSTORE"].ToString().Trim() + "报增" + dr["OFFICE"].ToString().Trim();
            }
            if (1 == state)
            {
                ndr["BORROWMONEY"] = 0;
                ndr["LEADMONEY"] = leadMoneySum;
                ndr["BORROWING"] = "贷";
                ndr["VOUCHERTYPE"] = "报损单";
                ndr["SUMMARY"] = dr["OFFICE"].ToString().Trim() + "报增" + dr["DRUGSTORE"].ToString().Trim();
            }
            ndr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(data, "DetailId", "明细帐表的明细号");
            ndr["ENDTIME"] = dr["ENDTIME"];
            ndr["OPERATEDYEAR"] = dr["OPERATEDYEAR"];
            ndr["OPERATORID"] = dr["OPERATORID"];
            ndr["PAYMENTDATE"] = dr["ACCOUNTINGTIME"];
            ndr["PHARMACYID"] = dr["DRUGSTOREID"];
            ndr["STARTTIME"] = dr["STARTTIME"];
            // Tagged "二级库", so these rows are kept apart from "药房" rows of the same table by
            // SUBSYSTEM.
            ndr["SUBSYSTEM"] = "二级库";
            ndr["VOUCHERNO"] = voucherNo;
            pharmacyAccountDetailsData.Tables[0].Rows.Add(ndr);
            pharmacyAccountDetailsDAO.insertEntity(pharmacyAccountDetailsData);
            return voucherNo;
        }

        /// <summary>
        /// Stocktake posting for a pharmacy ledger, keyed by OFFICEID. State 1 credits the
        /// LEADMONEY total as a "盘点损耗" shortage.
        /// </summary>
        private string InsertPharmacyAccountDetailsDataPD(IDataAccess data, DataSet ds, int state)
        {
            // Keyed by OFFICEID and tagged "药房", like the loss helper.
            DataRow dr = ds.Tables[0].Rows[0];
            string voucherNo;
            if (dr["OFFICE"].ToString().IndexOf("门诊") >= 0)
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "Clinic_CvoucherNo", "门诊凭单号");
            }
            else
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "InHos_CvoucherNo", "住院凭单号");
            }

            PharmacyAccountDetailsData pharmacyAccountDetailsData = new PharmacyAccountDetailsData();
            PharmacyAccountDetailsDAO pharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(data);
            decimal lastMoney = 0, borrowMoneySum = 0, leadMoneySum = 0;
            lastMoney = pharmacyAccountDetailsDAO.GetLastMoney(dr["OFFICEID"].ToString().Trim());
            // The state 0 path adds LEADMONEY and writes an "入库单" row. insertEntity calls this
            // helper only with state 1.
            if (0 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    lastMoney += Convert.ToDecimal(tdr["LEADMONEY"]);
                    borrowMoneySum += Convert.ToDecimal(tdr["LEADMONEY"]);
                }
            }
            if (1 == state)
            {
                // Example: stored balance 1500 and a shortage with LEADMONEY 60 give BALANCEMONEY
                // 1440, direction "贷".
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    lastMoney -= Convert.ToDecimal(tdr["LEADMONEY"]);
                    leadMoneySum += Convert.ToDecimal(tdr["LEADMONEY"]);
                }
            }

            DataRow ndr = pharmacyAccountDetailsData.Tables[0].NewRow();
            ndr["BALANCEMONEY"] = lastMoney;
            if (0 == state)
            {
                ndr["BORROWMONEY"] = borrowMoneySum;
                ndr["BORROWING"] = "借";
                ndr["LEADMONEY"] = 0;
                ndr["VOUCHERTYPE"] = "入库单";
                ndr["SUMMARY"] = "由" + dr["DRUGSTORE"].ToString().Trim() + "入库到" + dr["OFFICE"].ToString().Trim();
            }
            if (1 == state)
            {
                ndr["BORROWMONEY"] = 0;
                ndr["LEADMONEY"] = leadMoneySum;
                ndr["BORROWING"] = "贷";
                ndr["VOUCHERTYPE"] = "溢耗单";
                // Summary example: office "B" gives "B盘点损耗".
                ndr["SUMMARY"] = dr["OFFICE"].ToString().Trim() + "盘点损耗";
            }
            ndr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(data, "DetailId", "明细帐表的明细号");
            ndr["ENDTIME"] = dr["ENDTIME"];
            ndr["OPERATEDYEAR"] = dr["OPERATEDYEAR"];
            ndr["OPERATORID"] = dr["OPERATORID"];
            ndr["PAYMENTDATE"] = dr["ACCOUNTINGTIME"];
            ndr["PHARMACYID"] = dr["OFFICEID"];
            ndr["STARTTIME"] = dr["STARTTIME"];
            ndr["SUBSYSTEM"] = "药房";
            ndr["VOUCHERNO"] = voucherNo;
            pharmacyAccountDetailsData.Tables[0].Rows.Add(ndr);
            pharmacyAccountDetailsDAO.insertEntity(pharmacyAccountDetailsData);
            return voucherNo;
        }

        /// <summary>
        /// Stocktake surplus for a second-level store, keyed by DRUGSTOREID. State 0 adds the
        /// BORROWMONEY total as a debit.
        /// </summary>
        private string InsertPharmacyAccountDetailsDataTwoPD(IDataAccess data, DataSet ds, int state)
        {
            DataRow dr = null;
            string voucherNo;
            // DRUGSTORE picks the voucher series and DRUGSTOREID the balance, as in the other
            // second-level store helpers.
            dr = ds.Tables[0].Rows[0];
            if (dr["DRUGSTORE"].ToString().IndexOf("门诊") >= 0)
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "Clinic_CvoucherNo", "门诊凭单号");
            }
            else
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "InHos_CvoucherNo", "住院凭单号");
            }

            PharmacyAccountDetailsData pharmacyAccountDetailsData = new PharmacyAccountDetailsData();
            PharmacyAccountDetailsDAO pharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(data);
            decimal lastMoney = 0, borrowMoneySum = 0, leadMoneySum = 0;
            lastMoney = pharmacyAccountDetailsDAO.GetLastMoney(dr["DRUGSTOREID"].ToString().Trim());
            if (0 == state)
            {
                // Example: stored balance 900 and a surplus with BORROWMONEY 25 give BALANCEMONEY
                // 925, direction "借".
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    lastMoney += Convert.ToDecimal(tdr["BORROWMONEY"]);
                    borrowMoneySum += Convert.ToDecimal(tdr["BORROWMONEY"]);
                }
            }
            if (1 == state)
            {
                // The state 1 path subtracts BORROWMONEY. insertEntity only uses state 0.
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    lastMoney -= Convert.ToDecimal(tdr["BORROWMONEY"]);
                    leadMoneySum += Convert.ToDecimal(tdr["BORROWMONEY"]);
                }
            }

            DataRow ndr = pharmacyAccountDetailsData.Tables[0].NewRow();
            ndr["BALANCEMONEY"] = lastMoney;
            if (0 == state)
            {
                ndr["BORROWMONEY"] = borrowMoneySum;
                ndr["BORROWING"] = "借";
                ndr["LEADMONEY"] = 0;
                ndr["VOUCHERTYPE"] = "溢耗单";
                // Summary example: store "A" gives "A盘点升溢".
                ndr["SUMMARY"] = dr["DRUGSTORE"].ToString().Trim() + "盘点升溢";
            }
            if (1 == state)
            {
                ndr["BORROWMONEY"] = 0;
                ndr["LEADMONEY"] = leadMoneySum;
                ndr["BORROWING"] = "贷";
                ndr["VOUCHERTYPE"] = "溢耗单";
                ndr["SUMMARY"] = dr["OFFICE"].ToString().Trim() + "盘点升溢";
            }
            ndr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(data, "DetailId", "明细帐表的明细号");
            ndr["ENDTIME"] = dr["ENDTIME"];
            ndr["OPERATEDYEAR"] = dr["OPERATEDYEAR"];
            ndr["OPERATORID"] = dr["OPERATORID"];
            ndr["PAYMENTDATE"] = dr["ACCOUNTINGTIME"];
            ndr["PHARMACYID"] = dr["DRUGSTOREID"];
            ndr["STARTTIME"] = dr["STARTTIME"];
            // Tagged "二级库" with PHARMACYID set to DRUGSTOREID.
            ndr["SUBSYSTEM"] = "二级库";
            ndr["VOUCHERNO"] = voucherNo;
            pharmacyAccountDetailsData.Tables[0].Rows.Add(ndr);
            pharmacyAccountDetailsDAO.insertEntity(pharmacyAccountDetailsData);
            return voucherNo;
        }

        /// <summary>
        /// Issue from a second-level store, written as a credit on that store's own pharmacy ledger
        /// (keyed by DRUGSTOREID). Its voucher number becomes the voucher returned to the caller.
        /// </summary>
        private string InsertPharmacyAccountDetailsDataTwo(IDataAccess data, DataSet ds, int state)
        {
            DataRow dr = null;
            string voucherNo;
            dr = ds.Tables[0].Rows[0];
            if (dr["DRUGSTORE"].ToString().IndexOf("门诊") >= 0)
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "Clinic_CvoucherNo", "门诊凭单号");
            }
            else
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "InHos_CvoucherNo", "住院凭单号");
            }

            PharmacyAccountDetailsData pharmacyAccountDetailsData = new PharmacyAccountDetailsData();
            PharmacyAccountDetailsDAO pharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(data);
            decimal lastMoney = 0, borrowMoneySum = 0, leadMoneySum = 0;
            // The balance of the issuing second-level store, keyed by DRUGSTOREID.
            lastMoney = pharmacyAccountDetailsDAO.GetLastMoney(dr["DRUGSTOREID"].ToString().Trim());
            if (0 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    // The issued amount is subtracted, although it is collected in borrowMoneySum
                    // and written out as LEADMONEY. Example: 3000 - 400 = 2600, direction "贷".
                    lastMoney -= Convert.ToDecimal(tdr["LEADMONEY"]);
                    borrowMoneySum += Convert.ToDecimal(tdr["LEADMONEY"]);
                }
            }
            if (1 == state)
            {
                // The state 1 path subtracts BORROWMONEY and writes a "退货单" row. insertEntity
                // calls this helper only with state 0.
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    lastMoney -= Convert.ToDecimal(tdr["BORROWMONEY"]);
                    leadMoneySum += Convert.ToDecimal(tdr["BORROWMONEY"]);
                }
            }

            DataRow ndr = pharmacyAccountDetailsData.Tables[0].NewRow();
            ndr["BALANCEMONEY"] = lastMoney;
            if (0 == state)
            {
                ndr["BORROWMONEY"] = 0;
                ndr["BORROWING"] = "贷";
                ndr["LEADMONEY"] = borrowMoneySum;
                ndr["VOUCHERTYPE"] = "出库单";
                // Summary example: store "A" issuing to office "B" gives "由A出库到B".
                ndr["SUMMARY"] = "由" + dr["DRUGSTORE"].ToString().Trim() + "出库到" + dr["OFFICE"].ToString().Trim();
            }
            if (1 == state)
            {
                ndr["BORROWMONEY"] = 0;
                ndr["LEADMONEY"] = leadMoneySum;
                ndr["BORROWING"] = "贷";
                ndr["VOUCHERTYPE"] = "退货单";
                ndr["SUMMARY"] = "由" + dr["OFFICE"].ToString().Trim() + "退货到" + dr["DRUGSTORE"].ToString().Trim();
            }
            ndr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(data, "DetailId", "明细帐表的明细号");
            ndr["ENDTIME"] = dr["ENDTIME"];
            ndr["OPERATEDYEAR"] = dr["OPERATEDYEAR"];
            ndr["OPERATORID"] = dr["OPERATORID"];
            ndr["PAYMENTDATE"] = dr["ACCOUNTINGTIME"];
            ndr["PHARMACYID"] = dr["DRUGSTOREID"];
            ndr["STARTTIME"] = dr["STARTTIME"];
            // Tagged "二级库". The matching debit for the receiving office is written by
            // InsertPharmacyAccountDetailsData under "药房".
            ndr["SUBSYSTEM"] = "二级库";
            ndr["VOUCHERNO"] = voucherNo;
            pharmacyAccountDetailsData.Tables[0].Rows.Add(ndr);
            pharmacyAccountDetailsDAO.insertEntity(pharmacyAccountDetailsData);
            // insertEntity puts this number into slot [0] in place of the storeroom serial.
            return voucherNo;
        }

        /// <summary>
        /// Return received by a second-level store. State 0 debits that store's ledger by the
        /// BORROWMONEY total; the returning pharmacy is credited separately.
        /// </summary>
        private string InsertPharmacyAccountDetailsDataTwoTH(IDataAccess data, DataSet ds, int state)
        {
            DataRow dr = null;
            string voucherNo;
            // DRUGSTORE decides the series, and DRUGSTOREID is the store whose ledger receives the
            // return.
            dr = ds.Tables[0].Rows[0];
            if (dr["DRUGSTORE"].ToString().IndexOf("门诊") >= 0)
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "Clinic_CvoucherNo", "门诊凭单号");
            }
            else
            {
                voucherNo = PharmacyMaxID.GetMaxSerialNo(data, "InHos_CvoucherNo", "住院凭单号");
            }

            PharmacyAccountDetailsData pharmacyAccountDetailsData = new PharmacyAccountDetailsData();
            PharmacyAccountDetailsDAO pharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(data);
            decimal lastMoney = 0, borrowMoneySum = 0, leadMoneySum = 0;
            lastMoney = pharmacyAccountDetailsDAO.GetLastMoney(dr["DRUGSTOREID"].ToString().Trim());
            if (0 == state)
            {
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    // Example: last balance 1200 and a returned BORROWMONEY of 100 give
                    // BALANCEMONEY 1300.
                    lastMoney += Convert.ToDecimal(tdr["BORROWMONEY"]);
                    borrowMoneySum += Convert.ToDecimal(tdr["BORROWMONEY"]);
                }
            }
            if (1 == state)
            {
                // The state 1 path credits the same store by the BORROWMONEY total. insertEntity
                // only uses state 0.
                foreach (DataRow tdr in ds.Tables[0].Rows)
                {
                    lastMoney -= Convert.ToDecimal(tdr["BORROWMONEY"]);
                    leadMoneySum += Convert.ToDecimal(tdr["BORROWMONEY"]);
                }
            }

            DataRow ndr = pharmacyAccountDetailsData.Tables[0].NewRow();
            ndr["BALANCEMONEY"] = lastMoney;
            if (0 == state)
            {
                ndr["BORROWMONEY"] = borrowMoneySum;
                ndr["BORROWING"] = "借";
                ndr["LEADMONEY"] = 0;
                ndr["VOUCHERTYPE"] = "退货单";
                // Both states write the same summary. Example: office "B" returning to store "A"
                // gives "由B退货到A".
                ndr["SUMMARY"] = "由" + dr["OFFICE"].ToString().Trim() + "退货到" + dr["DRUGSTORE"].ToString().Trim();
            }
            if (1 == state)
            {
                ndr["BORROWMONEY"] = 0;
                ndr["LEADMONEY"] = leadMoneySum;
                ndr["BORROWING"] = "贷";
                ndr["VOUCHERTYPE"] = "退货单";
                ndr["SUMMARY"] = "由" + dr["OFFICE"].ToString().Trim() + "退货到" + dr["DRUGSTORE"].ToString().Trim();
            }
            ndr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(data, "DetailId", "明细帐表的明细号");
            ndr["ENDTIME"] = dr["ENDTIME"];
            ndr["OPERATEDYEAR"] = dr["OPERATEDYEAR"];
            ndr["OPERATORID"] = dr["OPERATORID"];
            ndr["PAYMENTDATE"] = dr["ACCOUNTINGTIME"];
            ndr["PHARMACYID"] = dr["DRUGSTOREID"];
            ndr["STARTTIME"] = dr["STARTTIME"];
            ndr["SUBSYSTEM"] = "二级库";
            ndr["VOUCHERNO"] = voucherNo;

            pharmacyAccountDetailsData.Tables[0].Rows.Add(ndr);
            pharmacyAccountDetailsDAO.insertEntity(pharmacyAccountDetailsData);
            // insertEntity uses this number as slot [0] for a return into a second-level store.
            return voucherNo;
        }

        /// <summary>
        /// Update entity data
        /// </summary>
        /// <param name="entityData">DataSet that will be updated in DrugStoreAccountDetails table</param>
        public void updateEntity(DataSet entityData)
        {
            // Unlike insertEntity, nothing here reads or changes the rows. The DataSet is passed
            // to the DAO as given.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            SingleTransaction transaction = new SingleTransaction(dataSource);
            // Begun before the try, so a failure in Begin is neither rolled back nor wrapped.
            transaction.Begin();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The DAO decides which rows to update from the DataSet it receives. This method
                // adds no filtering.
                dao.updateEntity(entityData);
                // Commit comes right after the single DAO call, so a failed update leaves nothing
                // committed.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes first, then the wrapper is thrown with the original as its inner
                // exception.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Delete data
        /// </summary>
        /// <param name="entityData">DataSet that will be deleted from DrugStoreAccountDetails table</param>
        public void deleteEntity(DataSet entityData)
        {
            // Same shape as updateEntity: one connection, one transaction, one DAO call.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            SingleTransaction transaction = new SingleTransaction(dataSource);
            transaction.Begin();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The rows to delete are whatever the caller's DataSet holds. Nothing is checked
                // here first.
                dao.deleteEntity(entityData);
                // Commit only after the delete call returns without throwing.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }


        /// <summary>
        /// Find data from database by primary key
        /// </summary>
        /// <param name="strKeyValue">primaryKey</param>
        /// <returns>DataSet that find from database </returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // No transaction is begun for this lookup, unlike updateEntity and deleteEntity.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The key object is passed through unchanged. An ArrayList argument binds to the
                // ArrayList overload below, because that overload is the closer match at compile
                // time.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Find data from database by primary key
        /// </summary>
        /// <param name="KeyValue">primaryKey</param>
        /// <returns>DataSet that find from database </returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Used for composite keys given as an ArrayList.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The returned DataSet is held in memory, so closing the connection in finally
                // after the return value is computed does not empty it.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Get single Unitname data 
        /// </summary>
        /// <returns>DataSet that find from database</returns>
        public DataSet GetUnitname()
        {
            // Takes no arguments. The DAO's result is returned unchanged.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The DataSet is evaluated before finally closes the connection.
                return dao.GetUnitname();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }


        /// <summary>
        /// Get single office data 
        /// </summary>
        /// <returns>DataSet that find from database</returns>
        public DataSet GetOfficeInfo()
        {
            // Takes no arguments, like GetUnitname.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // Returned as the DAO produced it, with no row filtering here.
                return dao.GetOfficeInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Find data from database by the last time spend
        /// </summary>
        /// <returns>The last time found in database </returns>
        public string GetLastTime(string suppliersID, string drugeType, string VoucherType)
        {
            // Returns a string rather than a DataSet, and forwards all three filters in the same
            // order.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // Whatever string the DAO returns reaches the caller unchanged, including null or
                // empty.
                return dao.GetLastTime(suppliersID, drugeType, VoucherType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Find All the medicine info By pharmacyId from database 
        /// </summary>
        /// <param name="pharmacyId">pharmacy id</param>
        /// <param name="VoucherType">voucher type</param>
        /// <param name="DrugeType">druge type</param>
        /// <returns>DataSet that find from database </returns>
        public DataSet FindAllInfoByPharmacyId(string pharmacyId, string VoucherType, string DrugeType)
        {
            // Forwards pharmacyId, VoucherType and DrugeType in that order.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // No post-processing. Rows come back exactly as the DAO built them.
                return dao.FindAllInfoByPharmacyId(pharmacyId, VoucherType, DrugeType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Get the Sum result in the ReportForm
        /// </summary>
        public DataSet GetSumResult(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // One of several report sums. This one takes a time range plus supplier and drug type.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // Arguments are forwarded in declared order: LastTime, NowTime, SuppliersID,
                // DrugeType.
                return dao.GetSumResult(LastTime, NowTime, SuppliersID, DrugeType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Get the Sum result in the ReportForm
        /// </summary>
        public DataSet GetSumResultX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            // The X form filters by storeroom, stock unit and an end time given as a string.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // endTime is forwarded as text, with no date parsing done here.
                return dao.GetSumResultX(STOREROOMID, STOCKUNITID, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Get the Sum result in the ReportForm
        /// </summary>
        public DataSet GetSumResults(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // Same signature as GetSumResult but calls the DAO's GetSumResults.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // Arguments are passed through unchanged.
                return dao.GetSumResults(LastTime, NowTime, SuppliersID, DrugeType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Get the Sum result in the ReportForm
        /// </summary>
        public DataSet GetSumResultsX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            // Same parameters as GetSumResultX, routed to GetSumResultsX.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // No conversion of the string arguments happens here.
                return dao.GetSumResultsX(STOREROOMID, STOCKUNITID, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Get the Sum result in the ReportForm
        /// </summary>
        public DataSet GetDSumResult(string LastTime, string NowTime, string SuppliersID, string DrugeType)
        {
            // Same parameters as GetSumResult, routed to the DAO's GetDSumResult.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The result is returned unchanged.
                return dao.GetDSumResult(LastTime, NowTime, SuppliersID, DrugeType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Get the Sum result in the ReportForm
        /// </summary>
        public DataSet GetDSumResultX(string STOREROOMID, string STOCKUNITID, string endTime)
        {
            // Same parameters as GetSumResultX, routed to GetDSumResultX.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The DataSet is returned before finally closes the connection.
                return dao.GetDSumResultX(STOREROOMID, STOCKUNITID, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Forwards SumType and DrugeType to the DAO's GetFirstInSum on its own connection. Errors
        /// from the DAO surface as LogonException.
        /// </summary>
        public DataSet GetFirstInSum(string SumType, string DrugeType)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.GetFirstInSum(SumType, DrugeType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Storeroom and stock-unit form of GetFirstInSum. SumType is forwarded first, followed by
        /// the two ids.
        /// </summary>
        public DataSet GetFirstInSumX(string SumType, string STOREROOMID, string STOCKUNITID)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.GetFirstInSumX(SumType, STOREROOMID, STOCKUNITID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// //库房出库明细查询
        /// </summary>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, string pharmacyId, string leechdomClass, DateTime startDate, DateTime endDate)
        {
            // The five-argument form with a pharmacy id. The compiler picks among the
            // FindOutStoreRoomInfo overloads by argument count and types.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // Arguments go to the DAO in the same order they arrive.
                return dao.FindOutStoreRoomInfo(stroeRoomId, pharmacyId, leechdomClass, startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// The X form takes ids and an end date as text and forwards them in order.
        /// </summary>
        public DataSet FindOutStoreRoomInfoX(string outOfficeID, string pharmacyID, string endDate)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindOutStoreRoomInfoX(outOfficeID, pharmacyID, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// The four-argument overload: storeroom and drug class without a pharmacy id.
        /// </summary>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, string leechdomClass, DateTime startDate, DateTime endDate)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindOutStoreRoomInfo(stroeRoomId, leechdomClass, startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// Takes a storeroom id and an end date string only.
        /// </summary>
        public DataSet FindOutStoreRoomInfoKSX(string stroeRoomId, string endDate)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindOutStoreRoomInfoKSX(stroeRoomId, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// This five-argument overload ends with a string UNITNAME. The overload above ends with an
        /// endDate DateTime, so the last argument's type chooses between them.
        /// </summary>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, string leechdomClass, DateTime startDate, DateTime endDate, string UNITNAME)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The DAO overload takes the dates first. startDate and endDate are moved ahead of
                // stroeRoomId and leechdomClass, and UNITNAME is passed last.
                return dao.FindOutStoreRoomInfo(startDate, endDate, stroeRoomId, leechdomClass, UNITNAME);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// Forwards storeroom, unit name and an end date as text.
        /// </summary>
        public DataSet FindOutStoreRoomInfoWSX(string stroeRoomId, string UNITNAME, string endDate)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindOutStoreRoomInfoWSX(stroeRoomId, UNITNAME, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// 得到ID列的最大值 
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Returns an int straight from the DAO. No transaction guards it, so the value can
            // change before the caller uses it.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // The int is read before finally closes the connection.
                return dao.GetMaxId();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// Returns an int for the given voucher and drug type, with both strings forwarded as is.
        /// </summary>
        public int GetVoucher(string VoucherType, string DrugeType)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.GetVoucher(VoucherType, DrugeType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// //库房出库汇总表查询
        /// </summary>
        public DataSet FindOutStoreRoomSumInfo(string stroeroomId, string pharmacyId, string leechdomClass, DateTime startTime, DateTime endTime, string mark)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                // Set by exactly one of the two DAO calls below.
                DataSet ds = null;
                // "外售" calls the overload without a mark. Every other mark is passed through to
                // filter the outbound summary.
                if (mark == "外售")
                {
                    ds = dao.FindOutStoreRoomSumInfo(stroeroomId, pharmacyId, leechdomClass, startTime, endTime);
                }
                else
                {
                    // The mark is passed through unchanged. The values insertEntity writes through
                    // UpdateOutStoreroomSumMark are "领用", "各科室" and "外售".
                    ds = dao.FindOutStoreRoomSumInfo(stroeroomId, pharmacyId, leechdomClass, startTime, endTime, mark);
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// The X form of the outbound summary, taking the end time as a string.
        /// </summary>
        public DataSet FindOutStoreRoomSumInfoX(string stroeroomId, string pharmacyId, string endTime, string mark)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                DataSet ds = null;
                // Same routing as FindOutStoreRoomSumInfo: "外售" drops the mark argument.
                if (mark == "外售")
                {
                    ds = dao.FindOutStoreRoomSumInfoX(stroeroomId, pharmacyId, endTime);
                }
                else
                {
                    // Any mark other than "外售", including null or empty, goes to the four-argument
                    // DAO overload.
                    ds = dao.FindOutStoreRoomSumInfoX(stroeroomId, pharmacyId, endTime, mark);
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// 调价汇总表
        /// </summary>
        public DataSet AdjustPriceSum(string id)
        {
            // Forwards a single id to the price-change summary query.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.AdjustPriceSum(id);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// //库房退药明细查询
        /// </summary>
        public DataSet FindReturnLeechdomInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // Forwards office, drug class and a DateTime range.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindReturnLeechdomInfo(officeId, leechdomClass, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// The X form takes department and withdraw-unit ids and an end date as text.
        /// </summary>
        public DataSet FindReturnLeechdomInfoX(string DEPARTMENTID, string WITHDRAWUNITID, string ENDDATE)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindReturnLeechdomInfoX(DEPARTMENTID, WITHDRAWUNITID, ENDDATE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// //库房退药明细汇总表
        /// </summary>
        public DataSet FindReturnLeechdomSumInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime, int state)
        {
            // The integer state is forwarded unchanged. Its meaning is defined by the DAO query,
            // not here.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindReturnLeechdomSumInfo(officeId, leechdomClass, startTime, endTime, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// Same as the DateTime form but with a string end time and no start time.
        /// </summary>
        public DataSet FindReturnLeechdomSumInfoX(string DEPARTMENTID, string WITHDRAWUNITID, string endTime, int state)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindReturnLeechdomSumInfoX(DEPARTMENTID, WITHDRAWUNITID, endTime, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// //报损报增明细查询
        /// </summary>
        public DataSet FindDiscardInfo(DateTime startTime, DateTime endTime, string mark)
        {
            // The mark is forwarded as is. insertEntity writes "报增" and "报损" through
            // UpdateT_DISCARD_SumMark.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindDiscardInfo(startTime, endTime, mark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// Filters by discard department id, with the end time as text and the mark passed through.
        /// </summary>
        public DataSet FindDiscardInfoX(string DISCARDDEPTID, string endTime, string mark)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindDiscardInfoX(DISCARDDEPTID, endTime, mark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// //报损报增汇总表查询
        /// </summary>
        public DataSet FindDiscardSumInfo(DateTime startTime, DateTime endTime, string mark)
        {
            // Summary counterpart of FindDiscardInfo, with the same arguments.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindDiscardSumInfo(startTime, endTime, mark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// X form of the discard summary, forwarded in declared order.
        /// </summary>
        public DataSet FindDiscardSumInfoX(string DISCARDDEPTID, string endTime, string mark)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindDiscardSumInfoX(DISCARDDEPTID, endTime, mark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// //报损报增明细报表查询
        /// </summary>
        public DataSet FindDiscardDetailInfo(DateTime startTime, DateTime endTime)
        {
            // Takes only a date range.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindDiscardDetailInfo(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// The overload with drug class and department. The argument count picks it over the
        /// two-argument form.
        /// </summary>
        public DataSet FindDiscardDetailInfo(DateTime startTime, DateTime endTime, string leechdomclass, string DISCARDDEPTID)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindDiscardDetailInfo(startTime, endTime, leechdomclass, DISCARDDEPTID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }


        /// <summary>
        /// The mark argument here is named DISCARDMARK and is forwarded last.
        /// </summary>
        public DataSet FindDiscardDetailInfoX(string DISCARDDEPTID, string endTime, string DISCARDMARK)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindDiscardDetailInfoX(DISCARDDEPTID, endTime, DISCARDMARK);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }



        /// <summary>
        /// //盘点升溢耗明细
        /// </summary>
        public DataSet FindInventoryInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // Forwards office, drug class and a DateTime range for the stocktake detail.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindInventoryInfo(officeId, leechdomClass, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// Office id and an end time as text only.
        /// </summary>
        public DataSet FindInventoryInfoX(string officeId, string endTime)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindInventoryInfoX(officeId, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// //盘点升溢耗明细报表
        /// </summary>
        public DataSet FindInventoryDInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // DateTime form of the stocktake detail report. It returns rows unchanged, unlike
            // FindInventoryDInfoX.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindInventoryDInfo(officeId, leechdomClass, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// Unlike its neighbours, this method post-processes the rows before returning them.
        /// </summary>
        public DataSet FindInventoryDInfoX(string officeId, string endTime)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                // This empty DataSet is replaced by the DAO result two lines down.
                DataSet ds = new DataSet();
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                ds = dao.FindInventoryDInfoX(officeId, endTime);

                #region

                // Adds package-unit columns by converting the base-unit amounts with each row's
                // CHANGERATIO. The rows are edited in place, so the caller receives both forms.
                UnitToPack utp = new UnitToPack();
                // An empty result skips the loop and is returned as is.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit group the three column writes for each row.
                    dr.BeginEdit();

                    // Convert.ToInt32 and ToDecimal throw on DBNull. A null ratio or amount fails
                    // the whole query and surfaces as LogonException.
                    dr["包装盈亏数量"] = utp.GetPackAmount(Convert.ToInt32(dr["CHANGERATIO"]), Convert.ToDecimal(dr["盈亏数量"]));
                    dr["账面数量包装"] = utp.GetPackAmount(Convert.ToInt32(dr["CHANGERATIO"]), Convert.ToDecimal(dr["账面数量"]));
                    dr["盘点数量包装"] = utp.GetPackAmount(Convert.ToInt32(dr["CHANGERATIO"]), Convert.ToDecimal(dr["盘点数量"]));

                    dr.EndEdit();
                }

                #endregion

                // The edited DataSet is returned. Closing the connection in finally does not
                // affect it.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// //盘点升溢耗汇总表
        /// </summary>
        public DataSet FindInventorySumInfo(string officeId, string leechdomClass, DateTime startTime, DateTime endTime)
        {
            // Summary counterpart of FindInventoryInfo, with the same arguments.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindInventorySumInfo(officeId, leechdomClass, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// X form of the stocktake summary, taking an office id and an end time as text.
        /// </summary>
        public DataSet FindInventorySumInfoX(string officeId, string endTime)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindInventorySumInfoX(officeId, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// RePrint
        /// </summary>
        /// <param name="voucherID"></param>
        /// <param name="voucherType"></param>
        /// <returns></returns>
        public DataSet RePrint(string voucherID, string voucherType)
        {
            // Forwards voucherID and voucherType to fetch a stored voucher again.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.RePrint(voucherID, voucherType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// RePrint
        /// </summary>
        /// <param name="voucherID"></param>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet RePrintYKX(string voucherID, string OfficeID)
        {
            // Reprint variant keyed by voucher and office id, routed to the DAO's RePrintYKX.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.RePrintYKX(voucherID, OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// RePrint
        /// </summary>
        /// <param name="voucherID"></param>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet RePrintYFX(string voucherID, string OfficeID)
        {
            // Same arguments as RePrintYKX, routed to RePrintYFX.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.RePrintYFX(voucherID, OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// RePrint
        /// </summary>
        public DataSet RePrintAdjust(string officeID, DateTime sTime, DateTime eTime)
        {
            // Reprints price changes for an office over a DateTime range rather than by voucher
            // number.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.RePrintAdjust(officeID, sTime, eTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }


        /// <summary>
        /// //总账分类账汇总表
        /// </summary>
        public DataSet FindAccountInfo(string year, string storeroomId, string leechdomClass)
        {
            // The year is passed as a string, together with storeroom and drug class.
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindAccountInfo(year, storeroomId, leechdomClass);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// Storeroom and end date as text, no drug class.
        /// </summary>
        public DataSet FindAccountInfoX(string storeroomId, string endDate)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindAccountInfoX(storeroomId, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }
        /// <summary>
        /// Year form of FindAccountInfoX. The year is forwarded as text.
        /// </summary>
        public DataSet FindAccountInfoYearX(string storeroomId, string year)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindAccountInfoYearX(storeroomId, year);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// The date-only FindOutStoreRoomInfo overload, with no storeroom filter.
        /// </summary>
        public DataSet FindOutStoreRoomInfo(DateTime startDate, DateTime endDate)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindOutStoreRoomInfo(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

        /// <summary>
        /// The storeroom-and-range overload. Three arguments distinguish it from the four- and
        /// five-argument forms above.
        /// </summary>
        public DataSet FindOutStoreRoomInfo(string stroeRoomId, DateTime startDate, DateTime endDate)
        {
            IDataAccess dataSource = DataAccessFactory.instance.CreateDataAccess();
            dataSource.Open();
            try
            {
                DrugStoreAccountDetailsDAO dao = new DrugStoreAccountDetailsDAO(dataSource);
                return dao.FindOutStoreRoomInfo(stroeRoomId, startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataSource.Close();
            }
        }

    }
}
