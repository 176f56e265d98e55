/*
 * Builds a one-row DataSet that sums up one operator's inpatient cashier settlement between
 * StartTime and EndTime. ZYCBZD opens one data access object and has BuildDataSet create the
 * table: a fixed set of columns plus columns named after charge kinds, charge types and invoice
 * items. OperationMethod then runs the DAO queries, adds amounts straight into the new row's named
 * columns and stores counts, totals and invoice-number lists in the instance fields. ZYCBZD copies
 * those fields into the row, works out the net payment, adds the row and closes the connection.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ReportDesign;
using Sylatro.Data;
using EntityDAO.His.Common;
using EntityData.His.Common;

namespace BusinessRules.His.ReportDesign
{
    public class ZYCBZDRules
    {
        /// <summary>
        /// Views over the query tables, replaced on every call to OperationMethod. AsEnumerable is
        /// lazy, so each Where, Count or Sum below walks the DataTable again.
        /// </summary>
        private EnumerableRowCollection<DataRow> InvoicesRows;            //发票信息
        private EnumerableRowCollection<DataRow> MedInvoicesRows;        //发票对应病人
        private EnumerableRowCollection<DataRow> AdvanceInvoicesRows;    //预交款发票信息
        private EnumerableRowCollection<DataRow> InvoicesUseDetailRows;  //发票使用情况明细

        private EnumerableRowCollection<DataRow> ChargeKindMedMoneyRows;//病人金额按险种分类统计
        private EnumerableRowCollection<DataRow> OutAdvanceMoneyRows;    //出院预交款金额
        private EnumerableRowCollection<DataRow> MidBalanceMoneyRows;    //中途结帐预交款收款统计结果
        private EnumerableRowCollection<DataRow> InvoicesListRows;       //发票对应病人

        private EnumerableRowCollection<DataRow> OutAdvanceInvoiceRows;  //清理预交款发票信息明细


        /// <summary>
        /// Counters, totals and invoice-number strings written by OperationMethod and read back by
        /// ZYCBZD. Because they are instance fields, an instance should build one report at a time.
        /// V_JZCZY and V_JZCZSJ are only set when operator info is found, so otherwise they keep
        /// their earlier value, or null and DateTime.MinValue on a fresh instance.
        /// </summary>
        private int V_CYFPS;//出院发票总票数
        private int V_CBCYFPS;//参保出院发票总票数
        private int V_TBCYFPS;//特保出院发票总票数
        private int V_CBCYRS;//参保出院人数
        private int V_TBCYRS;//特保出院人数
        private int V_ZCCYFPS;//正常出院发票数
        private int V_YJKFPS;//预交款发票数
        private int V_ZFYJKFPS;//作废预交款发票数
        private int V_ZFCYFPS;//作废出院发票数
        private int V_TCYFPS;//退出院发票数
        private int V_CDCYFPS;//重打出院发票数
        private decimal V_TCGZ;//病人统筹挂账
        private decimal V_GWYBZ;//公务员补助
        private decimal V_GWYBZ2;//公务员补助2
        private decimal V_YHJE;//优惠金额
        private decimal V_YBZFHJ;//个人自付合计
        private decimal V_TBTCGZ;//特保统筹挂账
        private decimal V_DZYHJE;//打折优惠金额
        private int V_QLXJYJKPS;//清理现金预交款票数
        private int V_QLZPYJKPS;//清理支票预交款票数
        private decimal V_QLXJYJK;//清理现金预交款
        private decimal V_QLZPYJK;//清理支票预交款     
        private decimal V_QFJE;//欠费金额
        private decimal V_YBZHF;//参保病人总费用
        private decimal V_TBZHF;//特保病人总费用
        private decimal V_YNDF;//院内待付
        private decimal V_YJKZE;//预交款总额
        private decimal V_JZYE;//上班预交款余额
        private string V_JZCZY;//结帐操作员
        private DateTime V_JZCZSJ;//结帐操作时间
        private string V_QSPH;//起始票号
        private string V_ZZPH;//终止票号
        private string V_YJKQSFPH;//预交款起始发票号
        private string V_YJKZZFPH;//预交款终止发票号
        private string V_ZFFPMX;//作废发票号明细
        private string V_CDFPMX;//重打发票号明细
        private string V_TYJKFPMX;//退预交款发票号明细
        private string V_FYJKFPMX;//废票预交款发票号明细
        /// <summary>
        /// Returns a DataSet with one table holding exactly one row. The same IDataAccess is passed
        /// to the DAOs, BuildDataSet and OperationMethod, so all queries share the connection
        /// opened here.
        /// </summary>
        public DataSet ZYCBZD(DateTime StartTime, DateTime EndTime, int CountType, string OperatortID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                //创建数据集
                DataSet UpdatedDataSet = this.BuildDataSet(m_DataAccess);
                ZYCBZDDAO dao = new ZYCBZDDAO(m_DataAccess);
                //数据集增加一行。。
                DataRow drNew = UpdatedDataSet.Tables[0].NewRow();
                // Fills the named amount columns and 项目合计金额 in drNew directly, and sets the V_
                // fields that the following lines copy.
                this.OperationMethod(dao, StartTime, EndTime, OperatortID, drNew, m_DataAccess);
                drNew["操作员"] = new OperatorDAO(m_DataAccess).FindOperatorNameByOperatorNO(OperatortID);//操作员。
                drNew["起始票号"] = V_QSPH;//起始票号。
                drNew["终止票号"] = V_ZZPH;//终止票号。
                drNew["出院发票总票数"] = V_CYFPS;//出院发票总票数
                drNew["参保出院发票总票数"] = V_CBCYFPS;//参保出院发票总票数
                drNew["特保出院发票总票数"] = V_TBCYFPS;//特保出院发票总票数
                drNew["参保出院人数"] = V_CBCYRS;//参保出院人数
                drNew["打折优惠金额"] = V_DZYHJE;//打折优惠金额
                drNew["特保出院人数"] = V_TBCYRS;//特保出院人数
                drNew["预交款发票数"] = V_YJKFPS;//预交款发票数
                drNew["正常出院发票数"] = V_ZCCYFPS;//正常出院发票数
                drNew["作废出院发票数"] = V_ZFCYFPS;//作废出院发票数
                drNew["废票预交款发票数"] = V_ZFYJKFPS;//废票预交款发票数
                drNew["重打出院发票数"] = V_CDCYFPS;//重打出院发票数
                drNew["出院发票换票数"] = 0;//出院发票换票数
                drNew["结帐操作员"] = V_JZCZY;//归帐操作员
                drNew["结帐操作时间"] = V_JZCZSJ;//归帐操作时间
                drNew["参保现金自付合计"] = V_YBZFHJ;//参保现金自付合计
                drNew["参保帐户自付合计"] = 0;//参保帐户自付合计

                drNew["参保统筹挂帐"] = V_TCGZ;//参保统筹挂帐
                drNew["特保统筹挂帐"] = V_TBTCGZ;//特保统筹挂帐
                drNew["参保病人总花费"] = V_YBZHF;//参保病人总花费
                drNew["特保病人总花费"] = V_TBZHF;//特保病人总花费
                drNew["结转余额"] = V_JZYE;//归帐预交款余额
                drNew["清理现金预交款"] = V_QLXJYJK;//现金清理预交款
                drNew["清理支票预交款"] = V_QLZPYJK;//支票清理预交款
                drNew["清理现金预交款票数"] = V_QLXJYJKPS;//现金清理预交款票数
                drNew["清理支票预交款票数"] = V_QLZPYJKPS;//支票清理预交款票数
                drNew["欠费出院发票数"] = 0;//欠费出院发票数
                drNew["欠费出院人数"] = 0;//欠费出院人数
                drNew["欠费金额"] = V_QFJE;//欠费金额

                // Net payment: advance total, minus cleared cash and cheque advances, plus the
                // item total, minus pooled fund and discount, plus carried balance, minus arrears.
                // Example: 5000 - 3000 - 500 + 4000 - 1000 - 100 + 200 - 50 = 4550. It reads
                // 项目合计金额 from drNew, so it must come after OperationMethod.
                drNew["实交款"] = V_YJKZE - V_QLXJYJK - V_QLZPYJK + Convert.ToDecimal(drNew["项目合计金额"])
                    - V_TCGZ - V_DZYHJE + V_JZYE - V_QFJE;

                drNew["出院欠款收回"] = 0;
                drNew["参保院内垫付"] = V_YNDF;

                drNew["预交款起始发票号"] = V_YJKQSFPH;
                drNew["预交款终止发票号"] = V_YJKZZFPH;
                drNew["作废发票号明细"] = V_ZFFPMX;
                drNew["重打发票号明细"] = V_CDFPMX;
                drNew["换票发票号明细"] = "";
                drNew["退预交款发票明细"] = V_TYJKFPMX;
                drNew["废票预交款发票明细"] = V_FYJKFPMX;
                // Pooled-fund total minus the PERSONALACCOUNTPAY sum; both come from the
                // charge-kind query.
                drNew["基本医疗统筹"] = V_TCGZ - V_GWYBZ;
                drNew["公务员补助"] = V_GWYBZ;
                drNew["公务员补助2"] = V_GWYBZ2;
                drNew["医保自付合计"] = V_YBZFHJ;
                drNew["优惠金额"] = V_YHJE;
                drNew["退出院发票数"] = V_TCYFPS;
                // The row only becomes part of the table here. Until then NewRow has only created
                // it with the table's schema.
                UpdatedDataSet.Tables[0].Rows.Add(drNew);
                return UpdatedDataSet;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as LogonException with the same message, keeping the
                // original as the inner exception. This includes a missing column name, DBNull in
                // a converted cell, or a duplicate column in BuildDataSet.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed both after the
                // DataSet is returned and after the rethrow.
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// Runs the DAO queries for the operator and time range in a fixed order. Each block either
        /// adds into drNew columns or sets V_ fields. It relies on drNew coming from the table
        /// built by BuildDataSet, whose dynamic column names must match the trimmed values returned
        /// here.
        /// </summary>
        private void OperationMethod(ZYCBZDDAO dao, DateTime StartTime, DateTime EndTime, string OperatortID, DataRow drNew, IDataAccess data)
        {
            //发票项目金额
            DataSet MyInvoiceItemMoney = dao.GetInvoiceItemMoney(OperatortID, StartTime, EndTime);
            // One row per invoice item with its amount JE. The trimmed INVOICEITEM must equal a
            // column created from InHosInvoiceDAO.FindAll. Adding instead of assigning lets
            // repeated items accumulate. 项目合计金额 keeps the running total of all items.
            foreach (DataRow dr in MyInvoiceItemMoney.Tables[0].Rows)
            {
                drNew[dr["INVOICEITEM"].ToString().Trim()] = Convert.ToDecimal(drNew[dr["INVOICEITEM"].ToString().Trim()]) +
                                                    Convert.ToDecimal(dr["JE"]);
                drNew["项目合计金额"] = Convert.ToDecimal(drNew["项目合计金额"]) +
                                                        Convert.ToDecimal(dr["JE"]);
            }
            //退院的发票项目也要归入到收入中
            DataSet Myds_Invalid = dao.GetInvalidInvoiceItemMoney(OperatortID, StartTime, EndTime);
            // Amounts for invalid invoices go through the same addition. They are added with
            // whatever sign the query returns, so a negative JE lowers both the item column and
            // 项目合计金额.
            foreach (DataRow dr in Myds_Invalid.Tables[0].Rows)
            {
                drNew[dr["INVOICEITEM"].ToString().Trim()] = Convert.ToDecimal(drNew[dr["INVOICEITEM"].ToString().Trim()]) +
                                                    Convert.ToDecimal(dr["JE"]);
                drNew["项目合计金额"] = Convert.ToDecimal(drNew["项目合计金额"]) +
                                                        Convert.ToDecimal(dr["JE"]);
            }

            //发票信息
            #region 获取发票信息
            DataSet ds_Invoices = dao.GetInvoicesList(OperatortID, StartTime, EndTime);
            this.InvoicesListRows = ds_Invoices.Tables[0].AsEnumerable();
            // Counts rows from GetInvoicesList. This is a separate query from GetInvoices, which
            // feeds the insured counts and the number range.
            V_CYFPS = InvoicesListRows.Count();

            ds_Invoices = dao.GetInvoices(OperatortID, StartTime, EndTime);
            this.InvoicesRows = ds_Invoices.Tables[0].AsEnumerable();
            // Any ISNOTMEDINSURANCE value other than exactly "否", including an empty one, counts
            // as insured. The special-insurance count is the subset whose value also contains "特".
            V_CBCYFPS = InvoicesRows.Where(
                a => a["ISNOTMEDINSURANCE"].ToString() != "否").Count();
            V_TBCYFPS = InvoicesRows.Where(
                a => a["ISNOTMEDINSURANCE"].ToString() != "否" &&
                     a["ISNOTMEDINSURANCE"].ToString().IndexOf("特") >= 0).Count();
            // Min and Max compare the trimmed IDs as strings, not numbers. So "1000" sorts before
            // "999", and only IDs of equal length give a numeric range. On an empty table both are
            // null.
            V_QSPH = InvoicesRows.Min(a => a["INVOICEID"].ToString().Trim());
            V_ZZPH = InvoicesRows.Max(a => a["INVOICEID"].ToString().Trim());
            #endregion

            //发票对应病人统计
            #region 发票对应病人统计
            DataSet ds_MedInvoices = dao.GetMedInvoices(OperatortID, StartTime, EndTime);

            this.MedInvoicesRows = ds_MedInvoices.Tables[0].AsEnumerable();
            // Same insured and "特" rules as the invoice counts, applied to the per-patient rows.
            V_CBCYRS = MedInvoicesRows.Where(
                a => a["ISNOTMEDINSURANCE"].ToString() != "否").Count();
            V_TBCYRS = MedInvoicesRows.Where(
                a => a["ISNOTMEDINSURANCE"].ToString() != "否" &&
                     a["ISNOTMEDINSURANCE"].ToString().IndexOf("特") >= 0).Count();
            // Every patient row counts as one normal discharge invoice, whatever its insurance
            // flag.
            V_ZCCYFPS = MedInvoicesRows.Count();
            // DISCOUNTPAY is summed only for uninsured rows ("否"). OUTHOSARREARAGE is summed over
            // all rows, and TOTALCONSUMEMONEY only over insured or special rows.
            V_DZYHJE = MedInvoicesRows.Where(a => a["ISNOTMEDINSURANCE"].ToString() == "否")
                             .Sum(a => Convert.ToDecimal(a["DISCOUNTPAY"]));
            V_QFJE = MedInvoicesRows.Sum(a => Convert.ToDecimal(a["OUTHOSARREARAGE"]));
            V_YBZHF = MedInvoicesRows.Where(a => a["ISNOTMEDINSURANCE"].ToString() != "否")
                .Sum(a => Convert.ToDecimal(a["TOTALCONSUMEMONEY"]));
            V_TBZHF = MedInvoicesRows.Where(a => a["ISNOTMEDINSURANCE"].ToString() != "否" &&
                                                 a["ISNOTMEDINSURANCE"].ToString().IndexOf("特") >= 0)
                .Sum(a => Convert.ToDecimal(a["TOTALCONSUMEMONEY"]));
            #endregion

            //预交款发票信息
            #region 获取预交款发票信息
            DataSet ds_AdvanceInvoices = dao.GetAdvanceInvoiceMoney(OperatortID, StartTime, EndTime);
            this.AdvanceInvoicesRows = ds_AdvanceInvoices.Tables[0].AsEnumerable();
            // Rows whose trimmed CANCELMARK is "2" are left out of the ticket count. The total
            // below still adds JE from every row.
            V_YJKFPS = AdvanceInvoicesRows.Where(a => a["CANCELMARK"].ToString().Trim() != "2").Count();
            //预交款
            V_YJKZE = 0;
            foreach (DataRow dr in ds_AdvanceInvoices.Tables[0].Rows)
            {
                // The column name is the trimmed CHARGETYPE plus "预交款", which matches the
                // per-charge-type columns BuildDataSet makes from ChargeTypeDAO.FindAll. V_YJKZE
                // is reset above so it holds only this call's sum.
                drNew[dr["CHARGETYPE"].ToString().Trim() + "预交款"] = Convert.ToDecimal(drNew[dr["CHARGETYPE"].ToString().Trim() + "预交款"]) +
                                                                       Convert.ToDecimal(dr["JE"]);
                this.V_YJKZE = this.V_YJKZE + Convert.ToDecimal(dr["JE"]);
            }

            // Same string ordering as the discharge invoice range, over RECEIPTID. The result is
            // null when there are no advance rows.
            V_YJKQSFPH = AdvanceInvoicesRows.Min(a => a["RECEIPTID"].ToString().Trim());
            V_YJKZZFPH = AdvanceInvoicesRows.Max(a => a["RECEIPTID"].ToString().Trim());
            #endregion

            //发票使用情况明细
            #region 获取发票使用情况明细
            DataSet ds_InvoiceUseDetail = dao.GetInvoicesUseDetail(OperatortID, StartTime, EndTime);
            this.InvoicesUseDetailRows = ds_InvoiceUseDetail.Tables[0].AsEnumerable();
            //预交款作废数量需要扣除
            V_ZFYJKFPS = InvoicesUseDetailRows.Where(a =>
                                a["INVOICETYPE"].ToString() == "预交款发票" &&
                                (a["INVOICESTATE"].ToString() == "3" || a["INVOICESTATE"].ToString() == "2" || a["INVOICESTATE"].ToString() == "1")
                                ).Count();
            // Discharge states 1 and 3 count as voided and state 2 as returned, each separately.
            // State 0 counts as reprinted.
            V_ZFCYFPS = InvoicesUseDetailRows.Where(a =>
                                a["INVOICETYPE"].ToString() == "出院发票" &&
                                (a["INVOICESTATE"].ToString() == "3" || a["INVOICESTATE"].ToString() == "1")
                                ).Count();
            V_TCYFPS = InvoicesUseDetailRows.Where(a =>
                                a["INVOICETYPE"].ToString() == "出院发票" &&
                                a["INVOICESTATE"].ToString() == "2"
                                ).Count();
            V_CDCYFPS = InvoicesUseDetailRows.Where(a =>
                               a["INVOICETYPE"].ToString() == "出院发票" &&
                               a["INVOICESTATE"].ToString() == "0"
                               ).Count();
            //发票票号明细
            V_ZFFPMX = null; V_CDFPMX = null; V_TYJKFPMX = null; V_FYJKFPMX = null;
            foreach (DataRow dr in ds_InvoiceUseDetail.Tables[0].Rows)
            {
                if (dr["INVOICETYPE"].ToString().Trim() == "出院发票")
                {
                    // The voided discharge list takes states 1, 2 and 3, so returned invoices
                    // (state 2) appear here as well as in V_TCYFPS.
                    if (dr["INVOICESTATE"].ToString().Trim() == "1" ||
                        dr["INVOICESTATE"].ToString().Trim() == "2" ||
                        dr["INVOICESTATE"].ToString().Trim() == "3")
                    {
                        V_ZFFPMX = V_ZFFPMX + dr["OLDINVOICE"].ToString().Trim() + ",";
                    }
                    if (dr["INVOICESTATE"].ToString().Trim() == "0")
                    {
                        V_CDFPMX = V_CDFPMX + dr["OLDINVOICE"].ToString().Trim() + ",";
                    }
                }
                // Advance invoices in state 2 go to the refund list and state 3 to the void list.
                // State 1 is counted in V_ZFYJKFPS but listed nowhere.
                if (dr["INVOICETYPE"].ToString().Trim() == "预交款发票")
                {
                    if (dr["INVOICESTATE"].ToString().Trim() == "2")
                    {
                        V_TYJKFPMX = V_TYJKFPMX + dr["OLDINVOICE"].ToString().Trim() + ",";
                    }
                    if (dr["INVOICESTATE"].ToString().Trim() == "3")
                    {
                        V_FYJKFPMX = V_FYJKFPMX + dr["OLDINVOICE"].ToString().Trim() + ",";
                    }
                }
            }
            #endregion

            //病人金额按险种分类统计
            #region 病人金额按险种分类统计
            DataSet ds_ChargeKindMedMoney = dao.GetChargeKindMedMoney(OperatortID, StartTime, EndTime);
            // For each charge kind row, DISCOUNTPAY is added to the column named after the kind.
            // PERSONALACCOUNTPAY goes to kind + "账户支付" and AMOUNT to kind + "数量". All three
            // columns come from ChargeKindDAO.FindChargeKind in BuildDataSet.
            foreach (DataRow dr in ds_ChargeKindMedMoney.Tables[0].Rows)
            {
                drNew[dr["CHARGEKIND"].ToString().Trim()] = Convert.ToDecimal(drNew[dr["CHARGEKIND"].ToString().Trim()]) +
                                                            Convert.ToDecimal(dr["DISCOUNTPAY"]);//个人
                drNew[dr["CHARGEKIND"].ToString().Trim() + "账户支付"] = Convert.ToDecimal(drNew[dr["CHARGEKIND"].ToString().Trim() + "账户支付"]) +
                                                                         Convert.ToDecimal(dr["PERSONALACCOUNTPAY"]);
                drNew[dr["CHARGEKIND"].ToString().Trim() + "数量"] = Convert.ToDecimal(drNew[dr["CHARGEKIND"].ToString().Trim() + "数量"]) +
                                                                         Convert.ToDecimal(dr["AMOUNT"]);
            }
            this.ChargeKindMedMoneyRows = ds_ChargeKindMedMoney.Tables[0].AsEnumerable();

            // These totals run over all charge-kind rows. Only V_TBTCGZ is limited to kinds whose
            // name contains "特".
            V_TCGZ = ChargeKindMedMoneyRows.Sum(a => Convert.ToDecimal(a["DISCOUNTPAY"]));
            V_GWYBZ = ChargeKindMedMoneyRows.Sum(a => Convert.ToDecimal(a["PERSONALACCOUNTPAY"]));
            V_GWYBZ2 = ChargeKindMedMoneyRows.Sum(a => Convert.ToDecimal(a["PREPAY4"]));
            V_YHJE = ChargeKindMedMoneyRows.Sum(a => Convert.ToDecimal(a["PREPAY5"]));
            V_YBZFHJ = ChargeKindMedMoneyRows.Sum(a => Convert.ToDecimal(a["PERSONALMONEY"]));
            V_TBTCGZ = ChargeKindMedMoneyRows.Where(a => a["CHARGEKIND"].ToString().IndexOf("特") >= 0)
                          .Sum(a => Convert.ToDecimal(a["DISCOUNTPAY"]));
            V_YNDF = ChargeKindMedMoneyRows.Sum(a => Convert.ToDecimal(a["AGREEMENTMONEY"])); 
            #endregion 

            //出院预交款金额            
            #region  出院预交款金额及票数
            DataSet ds_OutAdvance = dao.GetOutAdvanceMoney(OperatortID, StartTime, EndTime);
            this.OutAdvanceMoneyRows = ds_OutAdvance.Tables[0].AsEnumerable();
            // Anything that is not "支票" after trimming counts as cash, including empty values.
            // The ticket counts below trim CHARGETYPE the same way as these sums.
            V_QLXJYJK = OutAdvanceMoneyRows.Where(a => a["CHARGETYPE"].ToString().Trim() != "支票")
                            .Sum(a => Convert.ToDecimal(a["MONEY"]));
            V_QLZPYJK = OutAdvanceMoneyRows.Where(a => a["CHARGETYPE"].ToString().Trim() == "支票")
                            .Sum(a => Convert.ToDecimal(a["MONEY"]));

            // Ticket counts come from a separate invoice query, so they count invoice rows while
            // the sums above add MONEY from the money query.
            DataSet dst = dao.GetOutAdvanceInvoice(OperatortID, StartTime, EndTime);
            this.OutAdvanceInvoiceRows = dst.Tables[0].AsEnumerable();
            V_QLXJYJKPS = OutAdvanceInvoiceRows.Where(a => a["CHARGETYPE"].ToString().Trim() != "支票").Count();
            V_QLZPYJKPS = OutAdvanceInvoiceRows.Where(a => a["CHARGETYPE"].ToString().Trim() == "支票").Count();
            #endregion

            //中途结帐预交款收款统计结果
            #region 获取中途结帐预交款收款统计结果
            DataSet ds_MidBalanceMoney = dao.GetMidBalanceMoney(OperatortID, StartTime, EndTime);
            this.MidBalanceMoneyRows = ds_MidBalanceMoney.Tables[0].AsEnumerable();
            // Sums JE from the mid-settlement query. ZYCBZD reports this as the carried balance
            // and adds it into the net payment.
            V_JZYE = MidBalanceMoneyRows.Sum(a => Convert.ToDecimal(a["JE"]));
            ReckonAccountsDAO rackdao = new ReckonAccountsDAO(data);
            // Looks up the settling operator for "住院" as of EndTime. Only the first row is used,
            // and the Tables and Rows checks skip the assignment when nothing is returned.
            DataSet ds_OperatorInfo = rackdao.GetOperatorInfo(OperatortID, "住院", EndTime);
            if (ds_OperatorInfo.Tables.Count > 0)
            {
                if (ds_OperatorInfo.Tables[0].Rows.Count > 0)
                {
                    V_JZCZY = ds_OperatorInfo.Tables[0].Rows[0]["OPERATORNAME"].ToString().Trim();
                    V_JZCZSJ = Convert.ToDateTime(ds_OperatorInfo.Tables[0].Rows[0]["OPERATEDATE"]);
                }
            }
            #endregion
        }

        /// <summary>
        /// Creates the report table from fixed columns plus columns named from three lookups. Every
        /// numeric column gets default 0; string columns have no default and stay DBNull unless
        /// ZYCBZD sets them. Column names must be unique across all groups, because
        /// DataColumnCollection.Add throws when a name repeats, for example a charge kind named
        /// like a fixed column.
        /// </summary>
        private DataSet BuildDataSet(IDataAccess data)
        {
            DataSet reportData = new DataSet();
            //数据集
            DataTable reportDT = new DataTable();
            //1、生成固定列
            DataColumn dc = new DataColumn("操作员", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("起始票号", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("终止票号", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("出院发票总票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("参保出院发票总票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("特保出院发票总票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("参保出院人数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("打折优惠金额", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("特保出院人数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("预交款发票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("正常出院发票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("作废出院发票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("废票预交款发票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("重打出院发票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("出院发票换票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("结帐操作员", typeof(string));
            reportDT.Columns.Add(dc);

            //结帐操作时间默认值不能为空值，因为如果为空值，则报表会显示为当前时间，需要指定一个值
            dc = new DataColumn("结帐操作时间", typeof(DateTime));
            // DefaultValue converts this string to the column's DateTime type when it is set.
            dc.DefaultValue = "1900-01-01 00:00:00";
            reportDT.Columns.Add(dc);
            dc = new DataColumn("项目合计金额", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("参保现金自付合计", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("参保帐户自付合计", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("参保统筹挂帐", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("特保统筹挂帐", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("参保病人总花费", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("特保病人总花费", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("结转余额", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("清理现金预交款", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("清理支票预交款", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("清理现金预交款票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("清理支票预交款票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("欠费出院发票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("欠费出院人数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("欠费金额", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("实交款", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("出院欠款收回", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("参保院内垫付", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("预交款起始发票号", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("预交款终止发票号", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("作废发票号明细", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("重打发票号明细", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("换票发票号明细", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("退预交款发票明细", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("废票预交款发票明细", typeof(string));
            reportDT.Columns.Add(dc);
            dc = new DataColumn("基本医疗统筹", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("公务员补助", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("公务员补助2", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("医保自付合计", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("优惠金额", typeof(decimal));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc);
            dc = new DataColumn("退出院发票数", typeof(int));
            dc.DefaultValue = 0;
            reportDT.Columns.Add(dc); 
            ChargeKindDAO chargeKind = new ChargeKindDAO(data);
            List<string> chargeKindList = new List<string>();
            // Each 住院 charge kind gets three columns: the bare name for the DISCOUNTPAY sum, plus
            // "数量" and "账户支付". OperationMethod writes to exactly these names.
            chargeKindList = chargeKind.FindChargeKind("住院");
            foreach (string chargeKindStr in chargeKindList)
            {
                dc = new DataColumn(chargeKindStr, typeof(decimal));//个人
                dc.DefaultValue = 0;
                reportDT.Columns.Add(dc);
                dc = new DataColumn(chargeKindStr + "数量", typeof(int));
                dc.DefaultValue = 0;
                reportDT.Columns.Add(dc);
                dc = new DataColumn(chargeKindStr + "账户支付", typeof(decimal));
                dc.DefaultValue = 0;
                reportDT.Columns.Add(dc);
            }

            //动态生成中途结帐预交款列
            ChargeTypeDAO ChargeTypeIO = new ChargeTypeDAO(data);
            // One "<CHARGETYPE>预交款" column per charge type, trimmed the same way as the CHARGETYPE
            // values read in OperationMethod.
            ChargeTypeData ChargeTypeDataObject = (ChargeTypeData)ChargeTypeIO.FindAll();
            foreach (DataRow dr in ChargeTypeDataObject.Tables[0].Rows)
            {
                dc = new DataColumn(dr["CHARGETYPE"].ToString().Trim() + "预交款", typeof(decimal));
                dc.DefaultValue = 0;
                reportDT.Columns.Add(dc);
            }
            //动态生成项目列
            InHosInvoiceDAO InHosInvoiceIO = new InHosInvoiceDAO(data);
            // One column per invoice item. The trimmed INVOICEITEM names here must match those
            // returned by GetInvoiceItemMoney and GetInvalidInvoiceItemMoney.
            InHosInvoiceData InHosInvoiceDataObject = (InHosInvoiceData)InHosInvoiceIO.FindAll();
            foreach (DataRow dr in InHosInvoiceDataObject.Tables[0].Rows)
            {
                dc = new DataColumn(dr["INVOICEITEM"].ToString().Trim(), typeof(decimal));
                dc.DefaultValue = 0;
                reportDT.Columns.Add(dc);
            }
            reportData.Tables.Add(reportDT);
            return reportData;
        }
    }
}
