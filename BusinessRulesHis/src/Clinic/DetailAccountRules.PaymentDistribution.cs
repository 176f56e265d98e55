/*
 * Matches each invoice's charged amounts against pending payment rows and ties those rows to the
 * invoice, then provides update, delete and primary-key lookup of detail-account data. The two
 * balance methods read detail rows from table 0 of the first DataSet and edit table 0 of the
 * second one in place; nothing in them writes to the database. Pending rows are those whose
 * INVOICEID is "0000000000". For each distinct invoice, pending rows are taken mode by mode in a
 * fixed order: a pending row is assigned whole while the remaining amount covers it, or is split
 * when it is larger. After all invoices are processed, any pending row that is still unassigned is
 * deleted. The three data-access methods each open their own connection, run one DetailAccountDAO
 * call and always close the connection.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityDAO.His.Clinic;

namespace BusinessRules.His.Clinic
{
    public partial class DetailAccountRules
    {
        /// <summary>
        /// 刷新门诊收费缴款情况的内容
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <param name="clinicBalanceData"></param>
        /// <param name="operatorID"></param>
        /// <param name="dateTimeNow"></param>
        public void UpdateClinicBalanceInfo(DataSet detailAccountData, DataSet clinicBalanceData,
            string operatorID, DateTime dateTimeNow)
        {
            // Holds the trimmed INVOICEID of every invoice already handled, so an invoice with
            // several detail rows is allocated only once, on its first row.
            ArrayList tmpInvoiceID = new ArrayList();

            // Self-paid amount of the current invoice that no payment row has yet covered; each
            // mode block below reduces it.
            decimal tmpMoney;

            // Becomes true once any payment mode has given this invoice a row. While it is false,
            // a mode block still runs even when tmpMoney is zero, so every invoice ends up with at
            // least one balance row.
            bool tmpIsOK;
            DataRow[] tmpRowsOld;

            decimal tmpCountMoney;
            DataRow tmpRowNew;

            // Rows are visited in table order, and pending rows are used up in that order, so the
            // first invoice gets first claim on each pending row.
            foreach (DataRow tmpRow in detailAccountData.Tables[0].Rows)
            {

                // ArrayList.IndexOf compares the trimmed strings by value, so INVOICEID values
                // that differ only in surrounding spaces count as the same invoice.
                if (tmpInvoiceID.IndexOf(tmpRow["INVOICEID"].ToString().Trim()) >= 0)
                    continue;

                // Adds up SELFMONEY over every detail row of this invoice, not only the current
                // row. For example, rows of 12 and 18 on one invoice give 30. If every SELFMONEY
                // in the filter is null, Compute returns DBNull and Convert.ToDecimal throws.
                tmpMoney = Convert.ToDecimal(detailAccountData.Tables[0].Compute("SUM(SELFMONEY)",
                    "INVOICEID = '" + tmpRow["INVOICEID"].ToString().Trim() + "'"));
                // Cleared for each invoice, so the at-least-one-row rule applies to every invoice
                // separately.
                tmpIsOK = false;


                //统筹支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    // Only the first pending row of this mode is used, so at most one pending row
                    // per mode is taken for each invoice.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '统筹支付' and INVOICEID = '0000000000'");
                    // If this mode has no pending row, tmpMoney and tmpIsOK are left unchanged and
                    // the next mode is tried.
                    if (tmpRowsOld.Length > 0)
                    {
                        // The remaining amount covers the whole pending row, so the row keeps its
                        // MONEY and is assigned to this invoice. Example: 30 remaining and a row
                        // of 20 leaves 10 for the next mode.
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            // The pending row is larger than what remains. tmpCountMoney is the
                            // part not needed here. Example: 10 remaining and a row of 50 gives
                            // 40.
                            tmpCountMoney = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            // The existing row is reduced to exactly the invoice's remainder, so
                            // the amount assigned to the invoice matches its self-paid sum.
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            // The unused part goes into a new pending row of the same mode, so a
                            // later invoice can still claim it. The row copies ISSTOREDCARD and
                            // REMARKS from the split row and uses the literal ID "新增".
                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "统筹支付";
                            tmpRowNew["MONEY"] = tmpCountMoney;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            // The invoice is now fully covered, so none of the later modes run
                            // unless tmpIsOK is still false.
                            tmpMoney = 0;
                        }

                        // Set whether the row was taken whole or split. If tmpMoney was already
                        // zero, the split path assigns a zero-amount row and moves the full amount
                        // into a new pending row.
                        tmpIsOK = true;
                    }
                }


                //账户支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    // Same allocation as the 统筹支付 block, applied to pending 账户支付 rows with
                    // whatever the earlier block left in tmpMoney.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '账户支付' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "账户支付";
                            tmpRowNew["MONEY"] = tmpCountMoney;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                }


                //预交金支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    // Same allocation for pending 预交金 rows, which are used only after the two
                    // modes above.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '预交金' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "预交金";
                            tmpRowNew["MONEY"] = tmpCountMoney;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                }


                //银联卡支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    // Same allocation for pending 银联卡 rows.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '银联卡' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "银联卡";
                            tmpRowNew["MONEY"] = tmpCountMoney;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                }


                //支票支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    // Same allocation for pending 支票 rows.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '支票' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "支票";
                            tmpRowNew["MONEY"] = tmpCountMoney;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                }


                //现金支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    // Cash is the last mode tried. It is the only block with an else branch, which
                    // adds a row when no pending cash row exists.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '现金' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "现金";
                            tmpRowNew["MONEY"] = tmpCountMoney;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                    else
                    {
                        // No pending cash row exists. A cash row with MONEY 0 is added directly
                        // under this invoice's ID, so an invoice that no mode covered still gets a
                        // balance row. Any positive tmpMoney left at this point is not stored in
                        // this row.
                        tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                        tmpRowNew["CLINICBALANCEID"] = "新增";
                        tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                        tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                        tmpRowNew["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                        tmpRowNew["BALANCEMODE"] = "现金";
                        tmpRowNew["MONEY"] = 0;
                        tmpRowNew["CANCELMARK"] = 0;
                        tmpRowNew["OPERATORID"] = operatorID;
                        tmpRowNew["OPERATEDATE"] = dateTimeNow;
                        tmpRowNew["ISSTOREDCARD"] = 0;
                        tmpRowNew["REMARKS"] = "";

                        clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);
                    }
                }



                // Recorded only after every mode has run, so later detail rows of the same invoice
                // are skipped by the check at the top of the loop.
                tmpInvoiceID.Add(tmpRow["INVOICEID"].ToString().Trim());
            }

            //删除原有的空费用记录
            DataRow[] tmpRows;
            // Pending rows still unassigned after every invoice has been handled. This includes
            // pending rows created by splits that no later invoice claimed.
            tmpRows = clinicBalanceData.Tables[0].Select("INVOICEID = '0000000000'");
            foreach (DataRow tmpRow in tmpRows)
            {
                // A DataRow added during this call is removed from the table outright. A row
                // loaded earlier stays in the table in the Deleted state until changes are
                // accepted or saved.
                tmpRow.Delete();
            }
        }

        /// <summary>
        /// 请求刷新门诊收费缴款情况的内容
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <param name="clinicBalanceData"></param>
        /// <param name="operatorID"></param>
        /// <param name="dateTimeNow"></param>
        public void UpdateClinicBalanceInfoByCharge(DataSet detailAccountData, DataSet clinicBalanceData,
            string operatorID, DateTime dateTimeNow)
        {
            // Same role as in UpdateClinicBalanceInfo: ensures each distinct trimmed INVOICEID is
            // allocated once.
            ArrayList tmpInvoiceID = new ArrayList();

            // Three amounts are kept separately. The DISCOUNTDEFRAY sum goes only to 统筹支付, the
            // ACCOUNTDEFRAY sum only to 账户支付, and the SELFMONEY sum to the remaining modes.
            decimal tmpCountMoney, tmpAccountMoney, tmpMoney;

            DataRow[] tmpRowsOld;
            // The part of a split pending row that is not used. It is shared by every mode block
            // in this method.
            decimal tmpCountMoney_t;
            DataRow tmpRowNew;

            bool tmpIsOK;

            foreach (DataRow tmpRow in detailAccountData.Tables[0].Rows)
            {


                if (tmpInvoiceID.IndexOf(tmpRow["INVOICEID"].ToString().Trim()) >= 0)
                    continue;

                // Each of the three sums runs over all detail rows of this invoice. For example,
                // DISCOUNTDEFRAY values of 50 and 30 give 80 for the 统筹支付 step.
                tmpCountMoney = Convert.ToDecimal(detailAccountData.Tables[0].Compute("SUM(DISCOUNTDEFRAY)",
                    "INVOICEID = '" + tmpRow["INVOICEID"].ToString().Trim() + "'"));
                tmpAccountMoney = Convert.ToDecimal(detailAccountData.Tables[0].Compute("SUM(ACCOUNTDEFRAY)",
                    "INVOICEID = '" + tmpRow["INVOICEID"].ToString().Trim() + "'"));
                tmpMoney = Convert.ToDecimal(detailAccountData.Tables[0].Compute("SUM(SELFMONEY)",
                    "INVOICEID = '" + tmpRow["INVOICEID"].ToString().Trim() + "'"));


                //统筹支付
                if (tmpCountMoney > 0)
                {
                    // Runs only when there is a positive amount to place and does not set tmpIsOK,
                    // so an invoice with no 统筹支付 amount never takes a pending 统筹支付 row.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '统筹支付' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpCountMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpCountMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            // Example: an amount of 80 against a pending row of 100 keeps 80 on
                            // the assigned row and puts 20 into a new pending row.
                            tmpCountMoney_t = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpCountMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpCountMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "统筹支付";
                            tmpRowNew["MONEY"] = tmpCountMoney_t;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            // Any amount that no pending row covered is not used again after this
                            // block.
                            tmpCountMoney = 0;
                        }
                    }
                }


                //账户支付
                if (tmpAccountMoney > 0)
                {
                    // Same allocation for 账户支付, driven only by the ACCOUNTDEFRAY sum and only when
                    // that sum is positive.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '账户支付' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpAccountMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpAccountMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney_t = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpAccountMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpAccountMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "账户支付";
                            tmpRowNew["MONEY"] = tmpCountMoney_t;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpAccountMoney = 0;
                        }
                    }
                }


                // Cleared only before the self-paid chain, so 统筹支付 or 账户支付 rows do not count
                // toward the at-least-one-row rule. From 预交金 on, the chain works as in
                // UpdateClinicBalanceInfo.
                tmpIsOK = false;
                //预交金支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    // From here the 预交金, 银联卡, 支票 and cash steps repeat UpdateClinicBalanceInfo
                    // step for step, using the SELFMONEY sum in tmpMoney.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '预交金' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney_t = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "预交金";
                            tmpRowNew["MONEY"] = tmpCountMoney_t;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                }


                //银联卡支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '银联卡' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            // The unused part of the 银联卡 row; it becomes the MONEY of the new
                            // pending row below.
                            tmpCountMoney_t = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "银联卡";
                            tmpRowNew["MONEY"] = tmpCountMoney_t;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                }


                //支票支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '支票' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney_t = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "支票";
                            tmpRowNew["MONEY"] = tmpCountMoney_t;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                }


                //现金支付
                if (tmpMoney > 0 || tmpIsOK == false)
                {
                    // Cash is tried last. When no pending cash row exists, the else branch adds a
                    // row instead.
                    tmpRowsOld = clinicBalanceData.Tables[0].Select("BALANCEMODE = '现金' and INVOICEID = '0000000000'");
                    if (tmpRowsOld.Length > 0)
                    {
                        if (tmpMoney >= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]))
                        {
                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpMoney -= Convert.ToDecimal(tmpRowsOld[0]["MONEY"]);
                        }
                        else
                        {
                            tmpCountMoney_t = Convert.ToDecimal(tmpRowsOld[0]["MONEY"]) - tmpMoney;

                            tmpRowsOld[0]["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowsOld[0]["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                            tmpRowsOld[0]["MONEY"] = tmpMoney;

                            tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                            tmpRowNew["CLINICBALANCEID"] = "新增";
                            tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                            tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                            tmpRowNew["INVOICEID"] = "0000000000";
                            tmpRowNew["BALANCEMODE"] = "现金";
                            tmpRowNew["MONEY"] = tmpCountMoney_t;
                            tmpRowNew["CANCELMARK"] = 0;
                            tmpRowNew["OPERATORID"] = operatorID;
                            tmpRowNew["OPERATEDATE"] = dateTimeNow;
                            tmpRowNew["ISSTOREDCARD"] = tmpRowsOld[0]["ISSTOREDCARD"];
                            tmpRowNew["REMARKS"] = tmpRowsOld[0]["REMARKS"];

                            clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);

                            tmpMoney = 0;
                        }

                        tmpIsOK = true;
                    }
                    else
                    {
                        // Adds a zero-amount cash row with this invoice's ID when no pending cash
                        // row was found, so the invoice still gets a self-paid row.
                        tmpRowNew = clinicBalanceData.Tables[0].NewRow();
                        tmpRowNew["CLINICBALANCEID"] = "新增";
                        tmpRowNew["DIAGNOSEID"] = tmpRow["DIAGNOSEID"].ToString().Trim();
                        tmpRowNew["SICKTYPEID"] = tmpRow["SICKTYPEID"].ToString().Trim();
                        tmpRowNew["INVOICEID"] = tmpRow["INVOICEID"].ToString().Trim();
                        tmpRowNew["BALANCEMODE"] = "现金";
                        tmpRowNew["MONEY"] = 0;
                        tmpRowNew["CANCELMARK"] = 0;
                        tmpRowNew["OPERATORID"] = operatorID;
                        tmpRowNew["OPERATEDATE"] = dateTimeNow;
                        tmpRowNew["ISSTOREDCARD"] = 0;
                        tmpRowNew["REMARKS"] = "";

                        clinicBalanceData.Tables[0].Rows.Add(tmpRowNew);
                    }
                }

                // Recorded after all five steps, so repeat detail rows of this invoice are
                // skipped.
                tmpInvoiceID.Add(tmpRow["INVOICEID"].ToString().Trim());
            }

            //删除原有的空费用记录
            DataRow[] tmpRows;
            // Removes every pending row that no invoice claimed, including split remainders added
            // during this call.
            tmpRows = clinicBalanceData.Tables[0].Select("INVOICEID = '0000000000'");
            foreach (DataRow tmpRow in tmpRows)
            {
                tmpRow.Delete();
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // Each call creates its own connection through DataAccessFactory.instance; it is not
            // shared with the other methods.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            // The transaction is started before the DAO call, so the update either commits as a
            // whole or is rolled back.
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(dataAccess);
                // The DAO is built on the same dataAccess as the transaction, so its writes fall
                // inside that transaction.
                dao.updateEntity(entityData);

                tran.Commit();
            }
            catch (System.Exception ex)
            {
                // Rolled back before rethrowing, so a failed update leaves nothing committed.
                tran.Rollback();
                // Any failure reaches the caller as a LogonException that keeps the original
                // message and the original exception as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after the commit or after the rethrow, so the connection is closed on both
                // paths.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // Same connection and transaction pattern as updateEntity, here wrapping the delete.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(dataAccess);
                // Deleted inside the transaction opened above; it is committed only if this call
                // returns without throwing.
                dao.deleteEntity(entityData);

                tran.Commit();
            }
            catch (System.Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Read-only lookup, so no transaction is opened.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DetailAccountDAO dao = new DetailAccountDAO(dataAccess);
                // The DataSet is returned before the finally block closes the connection, and the
                // caller works with it after the connection is closed.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                // Lookup failures are rethrown as a LogonException, as in the two write methods,
                // but without a rollback.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on both the success path and the failure path.
                dataAccess.Close();
            }
        }
    }
}
