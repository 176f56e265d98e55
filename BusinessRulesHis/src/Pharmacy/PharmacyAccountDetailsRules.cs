/*
 * Records and reads the pharmacy ledger's detail rows. Each of the three insertEntity overloads
 * walks the first table of a DataSet and gives every row a new detail id and voucher number from
 * PharmacyMaxID. It then computes the row's balance from the last stored balance and a debit or
 * credit flag, and hands the whole table to PharmacyAccountDetailsDAO for one insert before
 * committing. Transfer rows also update drug movement totals through DrugstoreLeechdomAccountDAO
 * on the same connection. The remaining methods each open a connection, call one DAO method, wrap
 * any error and close the connection.
 */
using System;
using System.Collections;
using Sylatro.Data;
using EntityDAO.His.Pharmacy;
using System.Data; 

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// Business rules for the pharmacy ledger. Every method opens its own connection and closes it
    /// in finally. Writes run in one transaction, and all errors are rethrown as LogonException
    /// carrying the original exception.
    /// </summary>
    public class PharmacyAccountDetailsRules
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PharmacyAccountDetailsRules()
        {

        }
        #region PharmacyAccountDetails的新增、修改、删除[适用于调入调出单]
        /// <summary>
        /// 保存业务表的数据[适用于调入调出单]
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The connection is local to this call, so nothing is shared with other methods of the
            // class. It must be opened before SingleTransaction is created and begun on it.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();
            // The DAOs, PharmacyMaxID calls and movement updates below are all given this same
            // s_DataAccess, so their work runs on the connection the transaction was begun on.
            SingleTransaction st = new SingleTransaction(s_DataAccess);
            // Begin sits before the try, so an exception from Open or Begin escapes unwrapped and
            // does not reach the finally block below.
            st.Begin();
            try
            {
                // This instance is used once, after the loop, to insert the whole table; balance
                // lookups go through the second instance declared below.
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);

                // LeadMoney and LastMoney live across loop iterations, but every branch assigns
                // them before reading them, so a value from one row never leaks into the next
                // row's balance.
                decimal LeadMoney = 0;
                // Having no initializer compiles only because every read of BorrowMoney is
                // preceded in the same branch by an assignment from the row.
                decimal BorrowMoney;
                decimal LastMoney = 0;
                // TheVoucherNo holds the number for the current transfer, stocktake, summary,
                // wastage or price row; the two dispensing branches write VOUCHERNO directly
                // instead.
                string TheVoucherNo = string.Empty;
                // Only GetLastMoney is called on this instance; it wraps the same connection as
                // the instance above.
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO1 = new PharmacyAccountDetailsDAO(s_DataAccess);
                // A voucher type not listed below falls through with only DETAILID set and is
                // still inserted.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                      
                    // A new detail number is drawn for every row through the same connection, so a
                    // rollback takes the number back only if PharmacyMaxID writes through that
                    // transaction.
                    dr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "DetailId", "明细帐表的明细号");
                    #region 各种凭单类型
                    // VOUCHERTYPE is trimmed before comparison, so leading or trailing spaces from
                    // the stored value still match. Exactly one branch can match a row because the
                    // literals are all different.
                    if ("门诊发药单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Each row draws its own number from the clinic series, so three
                        // outpatient dispensing rows in one batch receive three different voucher
                        // numbers.
                        dr["VOUCHERNO"] = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        // Convert.ToDecimal throws on DBNull or non-numeric text. That exception
                        // is caught below, so one bad LEADMONEY fails and rolls back the whole
                        // batch.
                        LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                        // GetLastMoney reads the stored ledger, and rows are saved only after the
                        // loop, so every row for the same pharmacy in one batch starts from the
                        // same prior balance, not from the row before it.
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        // Dispensing lowers the balance. For example, a last balance of 500 and
                        // LEADMONEY of 120 give BALANCEMONEY 380 with the "借" flag, while
                        // LEADMONEY of 600 gives -100 with "贷".
                        dr["BALANCEMONEY"] = LastMoney - LeadMoney;
                        // The flag is "借" only for a strictly positive balance; a balance of
                        // exactly zero is marked "贷".
                        dr["BORROWING"] = LastMoney - LeadMoney > 0 ? "借" : "贷";
                    }
                    else if ("住院发药单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Inpatient dispensing follows the outpatient rules exactly, except that
                        // the number comes from the inpatient voucher series.
                        dr["VOUCHERNO"] = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        dr["BALANCEMONEY"] = LastMoney - LeadMoney;
                        dr["BORROWING"] = LastMoney - LeadMoney > 0 ? "借" : "贷";
                    }
                    else if ("调入单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // The subsystem text is matched by substring, and outpatient is tested
                        // first, so a value holding both names takes the outpatient number series.
                        // Any other value throws, which rolls back the whole batch.
                        if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                        {
                            // A SUBSYSTEM containing the outpatient pharmacy text selects the
                            // clinic series; the test is a substring match, so extra text around
                            // the name still matches.
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        }
                        else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                        {
                            // Reached only when the outpatient text is absent, so the inpatient
                            // series is used for rows naming just the inpatient pharmacy.
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        }
                        else
                        {
                            // This exception is caught below, the transaction is rolled back, and
                            // it is rethrown wrapped, so no row of the batch is saved.
                            throw new Exception("获取凭单号错误！");
                        }

                        // This line is reached only after one of the two series produced a number,
                        // because the else branch throws first.
                        dr["VOUCHERNO"] = TheVoucherNo;

                        // The last balance is read per row from stored data, so it does not
                        // include rows earlier in this same batch.
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        // Transfers in are entered through BORROWMONEY, not LEADMONEY; a DBNull
                        // here throws and rolls back the batch.
                        BorrowMoney = Convert.ToDecimal(dr["BORROWMONEY"]);
                        // For example, a last balance of 200 and BORROWMONEY of 50 give 250.
                        dr["BALANCEMONEY"] = LastMoney + BorrowMoney;
                        // The flag depends on the sign of the sum: 250 gives "借", while -30 plus
                        // 30 gives exactly 0 and therefore "贷".
                        dr["BORROWING"] = LastMoney + BorrowMoney > 0 ? "借" : "贷";

                        // Created inside the try, so any exception from the movement update below
                        // reaches the rollback. For a transfer in, the update receives OFFICEID
                        // first and PHARMACYID second; the transfer-out branch passes them in the
                        // opposite order.
                        EntityDAO.His.Storeroom.DrugstoreLeechdomAccountDAO s_DrugstoreLeechdomAccountDAO = new EntityDAO.His.Storeroom.DrugstoreLeechdomAccountDAO(s_DataAccess);

                        //联动调入部门
                        s_DrugstoreLeechdomAccountDAO.UpdateT_MOVE_LEECHDOM_InSumMark(dr["OFFICEID"].ToString(), dr["PHARMACYID"].ToString(), dr["ENDTIME"].ToString());

                    }
                    else if ("调出单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Transfer-out rows pick their number series by the same substring test on
                        // SUBSYSTEM as transfer-in rows.
                        if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                        {
                            // Outpatient transfers out share the clinic series with outpatient
                            // dispensing.
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        }
                        else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                        {
                            // Inpatient transfers out share the inpatient series with inpatient
                            // dispensing.
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        }
                        else
                        {
                            // This throw has the same effect as the one in the transfer-in branch:
                            // the catch rolls back and rethrows wrapped.
                            throw new Exception("获取凭单号错误！");
                        }

                        // The row keeps the number only if the batch later commits.
                        dr["VOUCHERNO"] = TheVoucherNo;

                        // Read after the voucher number is drawn, so a row failing the subsystem
                        // test never reaches the balance lookup.
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                        // Transfers out subtract LEADMONEY. For example, a last balance of 200 and
                        // LEADMONEY of 50 give 150 with "借", while a last balance of 30 gives -20
                        // with "贷".
                        dr["BALANCEMONEY"] = LastMoney - LeadMoney;
                        dr["BORROWING"] = LastMoney - LeadMoney > 0 ? "借" : "贷";

                        // For a transfer out, the update receives PHARMACYID first and OFFICEID
                        // second, the reverse of the transfer-in call, with ENDTIME last in both.
                        EntityDAO.His.Storeroom.DrugstoreLeechdomAccountDAO s_DrugstoreLeechdomAccountDAO = new EntityDAO.His.Storeroom.DrugstoreLeechdomAccountDAO(s_DataAccess);

                        //联动调出部门
                        //直接修改相关数量
                        s_DrugstoreLeechdomAccountDAO.UpdateT_MOVE_LEECHDOM_OutSumMark(dr["PHARMACYID"].ToString(), dr["OFFICEID"].ToString(), dr["ENDTIME"].ToString());
                    }

                    else if ("盘点" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // This DAO is created but never called in this branch.
                        EntityDAO.His.Storeroom.DeptInventoryDAO s_DeptInventoryDAO = new EntityDAO.His.Storeroom.DeptInventoryDAO(s_DataAccess);

                        // Stocktake rows choose a number series by the same substring test, so a
                        // stocktake row with an unmatched SUBSYSTEM fails the batch.
                        if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                        {
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        }
                        else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                        {
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        }
                        else
                        {
                            throw new Exception("获取凭单号错误！");
                        }

                        dr["VOUCHERNO"] = TheVoucherNo;

                        // Read before INVENTORYSTATE is checked, so the lookup runs even for rows
                        // whose balance ends up untouched.
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        // If INVENTORYSTATE is neither "盘盈" nor "盘亏", BALANCEMONEY and BORROWING
                        // are left as the caller supplied them, but a voucher number is still
                        // assigned.
                        if ("盘盈" == dr["INVENTORYSTATE"].ToString().Trim())
                        {
                            // A stocktake gain is entered through BORROWMONEY.
                            BorrowMoney = Convert.ToDecimal(dr["BORROWMONEY"]);
                            // For example, a last balance of 80 and BORROWMONEY of 20 give 100.
                            dr["BALANCEMONEY"] = LastMoney + BorrowMoney;
                            dr["BORROWING"] = LastMoney + BorrowMoney > 0 ? "借" : "贷";
                        }
                        // This is a separate if rather than else-if, but a trimmed state cannot
                        // equal both literals, so at most one of the two blocks runs per row.
                        if ("盘亏" == dr["INVENTORYSTATE"].ToString().Trim())
                        {
                            // For a stocktake loss the amount comes from LEADMONEY, and a DBNull
                            // there throws and rolls back the batch.
                            LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                            // The double minus means LeadMoney is added to the last balance here,
                            // not subtracted, so a stocktake loss row raises BALANCEMONEY by
                            // LEADMONEY unless the caller stores that amount as a negative value.
                            dr["BALANCEMONEY"] = LastMoney - -LeadMoney;
                            // Worked through: a last balance of 80 and LEADMONEY of -20 give 60
                            // and "借"; with LEADMONEY of 20 the result is 100.
                            dr["BORROWING"] = LastMoney - -LeadMoney > 0 ? "借" : "贷";
                        }

                    }
                    else if ("初始录入汇总" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Initial-entry summary rows only need a voucher number, drawn by the same
                        // subsystem test.
                        if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                        {
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        }
                        else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                        {
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        }
                        else
                        {
                            throw new Exception("获取凭单号错误！");
                        }

                        // No GetLastMoney call follows, so BALANCEMONEY and BORROWING for these
                        // rows are inserted exactly as the caller supplied them.
                        dr["VOUCHERNO"] = TheVoucherNo;
                    }
                    else if ("溢耗单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        EntityDAO.His.Storeroom.DeptInventoryDAO s_DeptInventoryDAO = new EntityDAO.His.Storeroom.DeptInventoryDAO(s_DataAccess);

                        // Wastage rows select their number series like the other voucher types,
                        // and an unmatched subsystem throws.
                        if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                        {
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        }
                        else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                        {
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        }
                        else
                        {
                            throw new Exception("获取凭单号错误！");
                        }

                        // The balance rules below match the stocktake branch, keyed on
                        // INVENTORYSTATE.
                        dr["VOUCHERNO"] = TheVoucherNo;

                        // Rows whose INVENTORYSTATE is neither literal still pay for this lookup,
                        // but their balance and flag stay as supplied.
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        if ("盘盈" == dr["INVENTORYSTATE"].ToString().Trim())
                        {
                            BorrowMoney = Convert.ToDecimal(dr["BORROWMONEY"]);
                            // For example, a last balance of 1000 and BORROWMONEY of 40 give 1040
                            // with "借".
                            dr["BALANCEMONEY"] = LastMoney + BorrowMoney;
                            dr["BORROWING"] = LastMoney + BorrowMoney > 0 ? "借" : "贷";
                        }
                        if ("盘亏" == dr["INVENTORYSTATE"].ToString().Trim())
                        {
                            LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                            // As in the stocktake branch, the double minus adds LeadMoney to the
                            // last balance; the sign of LEADMONEY decides whether the balance goes
                            // up or down.
                            dr["BALANCEMONEY"] = LastMoney - -LeadMoney;
                            // For example, a last balance of 10 and LEADMONEY of -25 give -15,
                            // which is flagged "贷".
                            dr["BORROWING"] = LastMoney - -LeadMoney > 0 ? "借" : "贷";
                        }
                    }
                    else if ("调价单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        EntityDAO.His.Storeroom.DeptInventoryDAO s_DeptInventoryDAO = new EntityDAO.His.Storeroom.DeptInventoryDAO(s_DataAccess);

                        // Price-adjustment rows take their number from the series named by
                        // SUBSYSTEM, like the other non-dispensing types.
                        if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                        {
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        }
                        else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                        {
                            TheVoucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        }
                        else
                        {
                            throw new Exception("获取凭单号错误！");
                        }

                        dr["VOUCHERNO"] = TheVoucherNo;

                        // The last balance is read here even if SUMMARY matches neither of the two
                        // texts checked below.
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        // The branch is chosen by the SUMMARY text, not by INVENTORYSTATE; any
                        // other summary leaves the balance untouched.
                        if ("上调价" == dr["SUMMARY"].ToString().Trim())
                        {
                            BorrowMoney = Convert.ToDecimal(dr["BORROWMONEY"]);
                            // For example, a last balance of 300 and BORROWMONEY of 15 give 315.
                            dr["BALANCEMONEY"] = LastMoney + BorrowMoney;
                            dr["BORROWING"] = LastMoney + BorrowMoney > 0 ? "借" : "贷";
                        }
                        // A separate if, like the stocktake pair; the two SUMMARY literals differ,
                        // so only one of these blocks can apply.
                        if ("下调价" == dr["SUMMARY"].ToString().Trim())
                        {
                            LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                            // The double minus adds LeadMoney to the last balance, so a price cut
                            // lowers the balance only when LEADMONEY arrives negative.
                            dr["BALANCEMONEY"] = LastMoney - -LeadMoney;
                            // For example, a last balance of 300 and LEADMONEY of -15 give 285
                            // with "借".
                            dr["BORROWING"] = LastMoney - -LeadMoney > 0 ? "借" : "贷";
                        }
                    }


                    #endregion
                }

                //保存药房药剂科台账结账数据
                s_PharmacyAccountDetailsDAO.insertEntity(entityData);
                // The ledger rows are written only by the single insert just before this line. An
                // exception on any row therefore stops the method before any ledger row is
                // inserted, and the catch rolls back.
                st.Commit();
            }
            catch (Exception e)
            {
                // Rollback comes before the rethrow, so the rows already numbered in memory are
                // not kept in the database.
                st.Rollback();
                // The wrapper copies e.Message and carries e as its inner exception, so callers
                // must look inside the wrapper to find the original exception type.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Close runs on success and on failure, after either Commit or Rollback.
                s_DataAccess.Close();
            }
        }
        #endregion

        #region PharmacyAccountDetails的新增、修改、删除[适用于发药，退药单]
        /// <summary>
        /// 保存业务表的数据[适用于发药单]
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="voucherNo">凭单号</param>
        public void insertEntity(DataSet entityData, out string voucherNo)
        {
            // Same connection and transaction pattern as the first overload. This overload also
            // hands a voucher number back to the caller.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();
            SingleTransaction st = new SingleTransaction(s_DataAccess);
            st.Begin();
            try
            {
                // Does the final table insert; the second instance below only reads balances.
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);

                // These locals are assigned in each branch before use, as in the first overload.
                decimal LeadMoney = 0;
                decimal BorrowMoney;
                decimal LastMoney = 0;

                // Used only for GetLastMoney lookups on the transaction's connection.
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO1 = new PharmacyAccountDetailsDAO(s_DataAccess);
                // An out parameter must be assigned before any path that can return, so it is set
                // here, ahead of the loop.
                voucherNo = string.Empty;
                // voucherNo is overwritten by every row that sets it, so the caller receives only
                // the last one. For example, two outpatient dispensing rows store N1 and N2 but
                // the method returns N2. Rows of an unlisted type leave the previous value in
                // place.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // A detail id is drawn even for rows whose voucher type matches no branch;
                    // those rows are still inserted with the other fields as supplied.
                    dr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "DetailId", "明细帐表的明细号");
                    #region 各种凭单类型
                    if ("门诊发药单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Numbers come straight from the clinic series into the out parameter,
                        // with no subsystem test for dispensing rows.
                        voucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        // The row and the out parameter hold the same number at this point.
                        dr["VOUCHERNO"] = voucherNo;

                        LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        // For example, a last balance of 50 and LEADMONEY of 50 give exactly 0,
                        // which is flagged "贷".
                        dr["BALANCEMONEY"] = LastMoney - LeadMoney;
                        dr["BORROWING"] = LastMoney - LeadMoney > 0 ? "借" : "贷";
                    }
                    else if ("住院发药单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Inpatient dispensing draws from the inpatient series instead.
                        voucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        dr["VOUCHERNO"] = voucherNo;

                        LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        dr["BALANCEMONEY"] = LastMoney - LeadMoney;
                        dr["BORROWING"] = LastMoney - LeadMoney > 0 ? "借" : "贷";
                    }
                    else if ("调入单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Transfer rows pick the series from SUBSYSTEM, as in the first overload,
                        // but write the number straight into voucherNo.
                        if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                        {
                            voucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        }
                        else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                        {
                            voucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        }
                        else
                        {
                            // On this path the caller gets no voucher number, because the method
                            // ends by throwing the wrapped exception.
                            throw new Exception("获取凭单号错误！");
                        }

                        dr["VOUCHERNO"] = voucherNo;

                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        BorrowMoney = Convert.ToDecimal(dr["BORROWMONEY"]);
                        // For example, a last balance of 120 and BORROWMONEY of 80 give 200 with
                        // "借".
                        dr["BALANCEMONEY"] = LastMoney + BorrowMoney;
                        dr["BORROWING"] = LastMoney + BorrowMoney > 0 ? "借" : "贷";

                        // The in-transfer update receives OFFICEID first and PHARMACYID second,
                        // matching the first overload.
                        EntityDAO.His.Storeroom.DrugstoreLeechdomAccountDAO s_DrugstoreLeechdomAccountDAO = new EntityDAO.His.Storeroom.DrugstoreLeechdomAccountDAO(s_DataAccess);

                        //联动调入部门
                        s_DrugstoreLeechdomAccountDAO.UpdateT_MOVE_LEECHDOM_InSumMark(dr["OFFICEID"].ToString(), dr["PHARMACYID"].ToString(), dr["ENDTIME"].ToString());

                    }
                    else if ("调出单" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Transfer-out rows use the same subsystem test.
                        if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                        {
                            voucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                        }
                        else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                        {
                            voucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                        }
                        else
                        {
                            throw new Exception("获取凭单号错误！");
                        }

                        dr["VOUCHERNO"] = voucherNo;

                        LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                        LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                        // For example, a last balance of 120 and LEADMONEY of 200 give -80 with
                        // "贷".
                        dr["BALANCEMONEY"] = LastMoney - LeadMoney;
                        dr["BORROWING"] = LastMoney - LeadMoney > 0 ? "借" : "贷";

                        // As in the first overload, the out-transfer update receives PHARMACYID
                        // first and OFFICEID second.
                        EntityDAO.His.Storeroom.DrugstoreLeechdomAccountDAO s_DrugstoreLeechdomAccountDAO = new EntityDAO.His.Storeroom.DrugstoreLeechdomAccountDAO(s_DataAccess);

                        //联动调出部门
                        //直接修改相关数量
                        s_DrugstoreLeechdomAccountDAO.UpdateT_MOVE_LEECHDOM_OutSumMark(dr["PHARMACYID"].ToString(), dr["OFFICEID"].ToString(), dr["ENDTIME"].ToString());
                    }

                    else if ("盘点" == dr["VOUCHERTYPE"].ToString().Trim())
                    {
                        // Stocktake rows are refused here, and the exception rolls back every row
                        // of the batch.
                        throw new Exception("请使用药药品盘点汇总！");
                    }
                    #endregion
                }

                //保存药房药剂科台账结账数据
                s_PharmacyAccountDetailsDAO.insertEntity(entityData);
                // Committed only after every row has passed its branch and the table insert has
                // returned.
                st.Commit();
            }
            catch (Exception e)
            {
                // Rolls back the transaction opened above before rethrowing.
                st.Rollback();
                // Same wrapping as the first overload, with the original exception kept inside.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Runs after Commit or after Rollback and the throw.
                s_DataAccess.Close();
            }
        }
        #endregion

        #region PharmacyAccountDetails的新增、修改、删除[适用于其它类型]
        /// <summary>
        /// UPDATE
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // Updates carry no numbering or balance logic; the DataSet is passed to the DAO
            // exactly as the caller built it.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();
            SingleTransaction st = new SingleTransaction(s_DataAccess);
            // Begin precedes the try, so its failure is not wrapped.
            st.Begin();
            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // BALANCEMONEY and BORROWING are stored as given, so an edited amount does not
                // recompute balances here.
                s_PharmacyAccountDetailsDAO.updateEntity(entityData);
                // One commit covers every change the DAO makes from this DataSet.
                st.Commit();
            }
            catch (Exception e)
            {
                // A failure anywhere in the DAO update undoes the whole DataSet.
                st.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion

        #region PharmacyAccountDetails的新增、修改、删除[适用于其它类型]
        /// <summary>
        /// DELETE
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // Deletes follow the same transactional wrapper as updates.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();
            SingleTransaction st = new SingleTransaction(s_DataAccess);
            st.Begin();
            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // Removing a row here does not recompute the stored balances of later rows.
                s_PharmacyAccountDetailsDAO.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                // Any DAO failure rolls back all the deletions in this DataSet.
                st.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion

        #region 其他操作,FindByPrimaryKey,FindAllInfo，GetLastMoney，FindInfo，FindAccountInfo
        #region PharmacyAccountDetails的 依据药房ID和凭单类型来查询药房药剂科台账结账营业信息
        /// <summary>
        /// 依据药房ID和凭单类型来查询药房药剂科台账结账营业信息[适用于调价单，报损报溢单，盘点审核单界面的数据加载]
        /// </summary>
        /// <param name="strKeyValue"></param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads open no transaction. The return inside the try still runs the finally, so the
            // connection closes after the DAO has built the result.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // A DataSet is disconnected, so the returned data stays usable after the
                // connection is closed.
                return s_PharmacyAccountDetailsDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                // Read errors are wrapped the same way as write errors, with the original kept
                // inside.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        /// <summary>
        /// 依据账户ID和凭单类型来查询药房药剂科台账结账营业信息[适用于药房补录界面的数据加载]
        /// </summary>
        /// <param name="KeyValue"></param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Overload resolution picks this version only when the argument's compile-time type is
            // ArrayList; an ArrayList held in an object variable goes to the overload above.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // The list is passed through unchanged, so its expected contents are defined by
                // the DAO.
                return s_PharmacyAccountDetailsDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion

        #region PharmacyAccountDetails的 依据药房ID和是否为药房子系统查询来查询药房药剂科台账结账营业信息
        /// <summary>
        /// 依据药房ID和是否为药房子系统查询来查询药房药剂科台账结账营业信息[适用于药房补录界面的数据加载]
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="subSystem"></param>
        public DataSet FindAllInfo(string pharmacyId, string subSystem)
        {
            // Two-argument form of FindAllInfo; the three-argument overload further down also
            // filters by voucher type.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // Arguments go to the DAO in the order pharmacyId, subSystem.
                return s_PharmacyAccountDetailsDAO.FindAllInfo(pharmacyId, subSystem);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion

        #region PharmacyAccountDetails的 获得最新的期末金额
        /// <summary>
        /// 获得最新的期末金额[适用于药房药剂科台账的记帐的调入调出单]
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public decimal GetLastMoney(string pharmacyId)
        {
            // insertEntity does not call this method, because that would open a second connection;
            // it reads through its own DAO on the transaction's connection instead.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // Returns the DAO's decimal unchanged, with no rounding or default applied here.
                return s_PharmacyAccountDetailsDAO.GetLastMoney(pharmacyId);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion

        #region PharmacyAccountDetails的 根据药房ID和凭单类型来查询药剂科台账营业信息
        /// <summary>
        /// 根据药房ID和凭单类型来查询药剂科台账营业信息[适用于药剂科台账补录界面的数据加载]
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="voucherType"></param>
        public DataSet FindInfo(string pharmacyId, string voucherType)
        {
            // Read-only lookup by pharmacy and voucher type, without a transaction.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // Both arguments are strings, so swapping them at a call site still compiles.
                return s_PharmacyAccountDetailsDAO.FindInfo(pharmacyId, voucherType);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion

        #region PharmacyAccountDetails的 查询指定药房ID当年的明细帐信息
        /// <summary>
        /// 查询指定药房ID当年的明细帐信息[适用于药房药剂科台账和药房药剂科台账导出]
        /// </summary>
        /// <returns></returns>
        public DataSet FindAccountInfo(string year, string pharmacyId)
        {
            // This method takes year first and pharmacyId second, the reverse of FindAccountInfoX,
            // and both are strings, so a swapped call compiles silently.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // The year arrives as a string and is passed to the DAO unparsed.
                return s_PharmacyAccountDetailsDAO.FindAccountInfo(year, pharmacyId);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion



        #region PharmacyAccountDetails的 查询指定药房ID当年的明细帐信息[适用于药房药剂科台账明细帐查询功能]
        /// <summary>
        /// 查询指定药房ID当年的明细帐信息[适用于药房药剂科台账明细帐查询功能]
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="endDate"></param>
        public DataSet FindAccountInfoX(string pharmacyId, string endDate)
        {
            // pharmacyId comes first here and endDate second, the opposite order from
            // FindAccountInfo.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // endDate is passed as text; any date parsing happens in the DAO.
                return s_PharmacyAccountDetailsDAO.FindAccountInfoX(pharmacyId, endDate);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion

        #region PharmacyAccountDetails的 查询某年第一个还原营业系统的开始期初数
        /// <summary>
        /// 查询某年第一个还原营业系统的开始期初数[适用于药房药剂科台账和药房药剂科台账导出]
        /// </summary>
        /// <returns></returns>
        public DataSet FindFirstInfo(string year, string pharmacyId)
        {
            // Takes year then pharmacyId, the same order as FindAccountInfo.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // The result comes back as a DataSet, so an empty result is left to the caller to
                // detect.
                return s_PharmacyAccountDetailsDAO.FindFirstInfo(year, pharmacyId);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion
        #endregion

        #region 根据查询条件获取账目(药剂科台账)
        /// <summary>
        /// 根据查询条件获取账目
        /// </summary>
        /// <param name="pharmacyId">药剂科ID</param>
        /// <param name="subSystem">系统类型</param>
        /// <param name="voucherType">凭单类型</param>
        public DataSet FindAllInfo(string pharmacyId, string subSystem, string voucherType)
        {
            // The three-string overload is chosen only when three arguments are supplied;
            // subSystem and voucherType are both strings, so their order must be kept by callers.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // The three values are passed to the DAO in declaration order.
                return s_PharmacyAccountDetailsDAO.FindAllInfo(pharmacyId, subSystem, voucherType);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        #endregion

        /// <summary>
        /// 根据科室ID和凭单号获取价格
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="voucherNo">凭单号</param>
        /// <returns>价格集</returns>
        public DataSet FindAllInfoX(string officeID, string voucherNo)
        {
            // Looks up by office id and voucher number through the DAO on a short-lived
            // connection.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // officeID and voucherNo are both strings and are forwarded in this order.
                return s_PharmacyAccountDetailsDAO.FindAllInfoX(officeID, voucherNo);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                s_DataAccess.Close();
            }
        }
        /// <summary>
        /// 保存业务表的数据
        /// </summary>
        /// <param name="entityData">业务账目凭单</param>
        /// <param name="LeechdomAccountData"></param>
        /// <param name="voucherNo">返回凭单号</param>
        public void insertEntity(DataSet entityData, DataSet LeechdomAccountData, out string voucherNo)
        {
            // Same connection and transaction pattern as the other inserts. Here the branch is
            // chosen by the sign of BORROWMONEY rather than by voucher type.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();
            SingleTransaction st = new SingleTransaction(s_DataAccess);
            st.Begin();
            try
            {
                // Performs the single table insert after every row has been numbered and balanced.
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);

                // Assigned before use in the branch that reads them.
                decimal LeadMoney = 0;
                decimal BorrowMoney;
                decimal LastMoney = 0;

                // Used only for the per-row balance lookups.
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO1 = new PharmacyAccountDetailsDAO(s_DataAccess);
                // Set before the loop so the out parameter is assigned even when the table has no
                // rows. In that case the empty table is inserted, committed, and an empty
                // voucherNo returned.
                voucherNo = string.Empty;
                // Every row is numbered and balanced regardless of VOUCHERTYPE.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Each row gets a new detail id before its subsystem is checked, so a failing
                    // row has already drawn one when the batch rolls back.
                    dr["DETAILID"] = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "DetailId", "明细帐表的明细号");
                    #region 获取凭单号
                    // This DAO is created on every row but never called.
                    EntityDAO.His.Storeroom.DeptInventoryDAO s_DeptInventoryDAO = new EntityDAO.His.Storeroom.DeptInventoryDAO(s_DataAccess);
                    
                    // Every row must name an outpatient or an inpatient pharmacy subsystem, or the
                    // whole batch fails and is rolled back.
                    if (dr["SUBSYSTEM"].ToString().IndexOf("门诊药房") >= 0)
                    {
                        // Like the other overloads, voucherNo ends up holding the number drawn for
                        // the last row.
                        voucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "Clinic_CvoucherNo", "门诊凭单号");
                    }
                    else if (dr["SUBSYSTEM"].ToString().IndexOf("住院药房") >= 0)
                    {
                        voucherNo = PharmacyMaxID.GetMaxSerialNo(s_DataAccess, "InHos_CvoucherNo", "住院凭单号");
                    }
                    else
                    {
                        throw new Exception("获取凭单号错误！");
                    }

                    // The row keeps its own number while the out parameter keeps moving to the
                    // latest row.
                    dr["VOUCHERNO"] = voucherNo;

                    // As elsewhere, the lookup sees only stored rows, so several rows for one
                    // pharmacy in a batch all start from the same prior balance.
                    LastMoney = s_PharmacyAccountDetailsDAO1.GetLastMoney(dr["PHARMACYID"].ToString().Trim());
                    // A positive BORROWMONEY makes this a "借" row: for example, a last balance of
                    // 100 plus 30 gives 130. Zero or a negative value takes the "贷" path and
                    // subtracts LEADMONEY: for example, 100 minus 40 gives 60. Here the flag
                    // follows the branch, not the sign of the resulting balance.
                    if (Convert.ToDecimal(dr["BORROWMONEY"]) > 0)
                    {
                        // A DBNull BORROWMONEY throws in the test above, before this line, and
                        // rolls back the batch.
                        BorrowMoney = Convert.ToDecimal(dr["BORROWMONEY"]);
                        dr["BALANCEMONEY"] = LastMoney + BorrowMoney;
                        // The flag is fixed to "借" even if the new balance is negative.
                        dr["BORROWING"] = "借";
                    }
                    else
                    {
                        // Reached when BORROWMONEY is zero or negative. If both amounts are zero,
                        // the balance is unchanged: 100 minus 0 stays 100.
                        LeadMoney = Convert.ToDecimal(dr["LEADMONEY"]);
                        dr["BALANCEMONEY"] = LastMoney - LeadMoney;
                        // Fixed to "贷" whatever the result's sign, so 100 minus 150 gives -50 and
                        // 100 minus 40 gives 60, both flagged "贷".
                        dr["BORROWING"] = "贷";

                    }
                    #endregion
                }
                //药房药剂科台账营业账析据表
                s_PharmacyAccountDetailsDAO.insertEntity(entityData);

                // Commit follows the single insert, so a failure in any row leaves no ledger rows
                // from this batch.
                st.Commit();
            }
            catch (Exception e)
            {
                // Rolls back everything done on this connection since Begin.
                st.Rollback();
                // Wrapped like every other error in the class.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection after Commit or after Rollback and the throw.
                s_DataAccess.Close();
            }
        }

        #region 获得最新对账时期
        /// <summary>
        /// Returns the latest reconciliation period for a pharmacy and voucher type, as a DataSet
        /// from the DAO.
        /// </summary>
        public DataSet GetLastTime(string pharmacyId,string vouchertype)
        {
            // Read-only lookup, so no transaction is begun.
            IDataAccess s_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            s_DataAccess.Open();

            try
            {
                PharmacyAccountDetailsDAO s_PharmacyAccountDetailsDAO = new PharmacyAccountDetailsDAO(s_DataAccess);
                // pharmacyId comes first and vouchertype second, the same order as FindInfo.
                return s_PharmacyAccountDetailsDAO.GetLastTime(pharmacyId,vouchertype);
            }
            catch (Exception e)
            {
                // Errors reach the caller wrapped, with the original exception kept inside.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection once the DataSet has been returned or the exception
                // thrown.
                s_DataAccess.Close();
            }
        }
        #endregion
    }
}
