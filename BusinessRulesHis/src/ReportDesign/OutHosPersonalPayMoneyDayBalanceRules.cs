/*
 * Builds a one-row outpatient personal payment day-balance report for one cashier and one time
 * window. GetOutHosPersonalPayMoney opens a data-access session and passes a DAO bound to it to
 * ExecuteProc. ExecuteProc first asks the DAO for invoice items and charge kinds, so that
 * CreateDataSet can lay out the fixed columns plus the dynamic ones. It then runs a series of DAO
 * lookups and copies their results into one new row, rounding the monetary values. The session is
 * closed in a finally block, and any failure inside the try reaches the caller as a
 * LogonException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ReportDesign;
using Sylatro.Framework.Common;

namespace BusinessRules.His.ReportDesign
{
    /// <summary> 
    /// OutHosPersonalPayMoneyDayBalanceRules 的摘要说明。
    /// </summary>
    public class OutHosPersonalPayMoneyDayBalanceRules
    {

        /// <summary>
        /// 获取门诊个人缴费明细日结数据
        /// </summary>
        /// <param name="startTime">缴款起始时间</param>
        /// <param name="endTime">缴款结束时间</param>
        /// <param name="operatorID">收费员编号</param>
        /// <param name="error">异常</param>
        /// <returns>门诊个人缴费明细日结数据集</returns>
        public DataSet GetOutHosPersonalPayMoney(DateTime startTime, DateTime endTime, string operatorID, out string error)
        {
            // The session is opened before the try. If Open fails, the exception escapes
            // unwrapped, and the Close in finally never runs.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                OutHosPersonalPayMoneyDayBalanceDAO dao = new OutHosPersonalPayMoneyDayBalanceDAO(m_DataAccess);
                // No transaction is begun here. Every DAO call in ExecuteProc shares this one open
                // session.
                return ExecuteProc(dao, startTime, endTime, operatorID, out error);
            }
            catch (Exception exceptionThrow)
            {
                // Exceptions from ExecuteProc arrive here after it has already recorded their
                // message in error. The caller receives them wrapped, with the original kept as
                // the inner exception.
                throw new LogonException(exceptionThrow.Message, exceptionThrow);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 执行获取门诊个人缴费明细日结数据过程
        /// </summary>
        /// <param name="dao">门诊个人缴费明细日结DAO</param>
        /// <param name="startTime">缴款起始时间</param>
        /// <param name="endTime">缴款结束时间</param>
        /// <param name="operatorID">收费员编号</param>
        /// <param name="error">异常</param>
        /// <returns>门诊个人缴费明细日结数据集</returns>
        private DataSet ExecuteProc(OutHosPersonalPayMoneyDayBalanceDAO dao, DateTime startTime, DateTime endTime, string operatorID, out string error)
        {
            // error starts empty, so a successful run returns string.Empty. It changes only in the
            // catch below, which then rethrows.
            error = string.Empty;
            try
            {
                // invoices maps each report column name (key) to an item ID (value). The keys
                // become dynamic columns, and the values are later matched against balanceDetail.
                Dictionary<string, string> invoices = dao.LoadHosInvoiceItem();
                List<string> charges = dao.LoadChargeKind();
                //创建数据集
                DataSet result = this.CreateDataSet(invoices.Keys.ToList(), charges);

                //获取操作员名称
                string operatorName = dao.GetOperatorName(operatorID);

                //获取结算员编号
                string settleID = dao.GetSettleOperatorID(endTime);

                //获取收费员发票起讫号数
                DataSet balanceMinMaxID = dao.GetBalanceMinMaxID(operatorID, startTime, endTime);

                //获取各票据的张数
                Dictionary<int, int> invoiceCount = dao.GetUseDetailCount(operatorID, startTime, endTime);

                //获取各票据的起讫号
                Dictionary<int, string> beginEndID = dao.GetUseDetailInvoice(operatorID, startTime, endTime);

                //获取预交金
                Dictionary<string, decimal> prepaymentMap = dao.GetAdvance(operatorID, startTime, endTime);

                //获取退款及补款
                DataSet refundMoney = dao.GetRefundment(operatorID, startTime, endTime);

                //收费收入合计金额
                decimal payMoney = dao.GetSubtotal(operatorID, startTime, endTime);

                //收费明细
                Dictionary<string, decimal> balanceDetail = dao.GetHBalanceDetail(operatorID, startTime, endTime);

                // The row comes from the table just built, so every column filled below must exist
                // in CreateDataSet's layout; otherwise the indexer throws.
                DataRow row = result.Tables[0].NewRow();

                row["OperatorName"] = operatorName;
                row["OperatorID"] = operatorID;
                row["PayMoneyStartTime"] = startTime;
                row["PayMoneyEndTime"] = endTime;
                // SettleTime reuses endTime, the same value that was passed to GetSettleOperatorID
                // above.
                row["SettleTime"] = endTime;
                // Only the first row of the min/max result is read: column 0 goes to
                // StartInvoiceID, column 1 to EndInvaiceID and column 2 to InvaiceCountAll. An
                // empty result makes Rows[0] throw, which aborts the whole report.
                row["StartInvoiceID"] = balanceMinMaxID.Tables[0].Rows[0][0].ToString();
                row["EndInvaiceID"] = balanceMinMaxID.Tables[0].Rows[0][1].ToString();
                // The count is converted through its string form, so a null or non-numeric value
                // raises a conversion error here.
                row["InvaiceCountAll"] = Convert.ToInt32(balanceMinMaxID.Tables[0].Rows[0][2].ToString());
                // Each optional field is first set to 0.00 and overwritten only when the lookup
                // has the key. The column type converts the double, so int columns receive 0 and
                // string columns receive its text form.
                row["FInvoiceCount"] = 0.00;
                // Key 3 of the count and range dictionaries feeds the F-prefixed columns. Key 2,
                // further down, feeds the T-prefixed ones.
                if (invoiceCount.ContainsKey(3))
                    row["FInvoiceCount"] = invoiceCount[3];
                row["FInvoiceID"] = 0.00;
                if (beginEndID.ContainsKey(3))
                    row["FInvoiceID"] = beginEndID[3];
                row["SettleOperator"] = settleID;
                // Subtotal, the advances and the refunds go through DecimalToRound with 2 places.
                // PersonalPayment, TCGZ, OutArrearage and TBOutArrearage are only ever set to zero
                // here.
                row["Subtotal"] = DecimalToRound(payMoney, 2);
                row["PersonalPayment"] = 0.00;
                row["TCGZ"] = 0.00;
                row["CashAdvance"] = 0.00;
                // Prepayments are looked up by the keys "现金" (cash) and "支票" (cheque). Any other
                // key in prepaymentMap is ignored.
                if (prepaymentMap.ContainsKey("现金"))
                    row["CashAdvance"] = DecimalToRound(prepaymentMap["现金"], 2);
                row["ChequeAdvance"] = 0.00;
                if (prepaymentMap.ContainsKey("支票"))
                    row["ChequeAdvance"] = DecimalToRound(prepaymentMap["支票"], 2);
                row["OutArrearage"] = 0.00;
                row["TBOutArrearage"] = 0.00;
                // The refund result must have a first row carrying CashReturn, ChequeReturn and
                // PatchMoney. Each value is parsed from its string form, so a null value fails
                // conversion.
                row["CashRefundment"] = DecimalToRound(Convert.ToDecimal(refundMoney.Tables[0].Rows[0]["CashReturn"].ToString()), 2);
                row["ChequeRefundment"] = DecimalToRound(Convert.ToDecimal(refundMoney.Tables[0].Rows[0]["ChequeReturn"].ToString()), 2);
                row["PatchMoney"] = DecimalToRound(Convert.ToDecimal(refundMoney.Tables[0].Rows[0]["PatchMoney"].ToString()), 2);
                row["TInvoiceCount"] = 0.00;
                if (invoiceCount.ContainsKey(2))
                    row["TInvoiceCount"] = invoiceCount[2];
                row["TinvoiceID"] = 0.00;
                if (beginEndID.ContainsKey(2))
                    row["TinvoiceID"] = beginEndID[2];

                // Example: if invoices holds "X" → "07" and balanceDetail holds "07" → 12.5,
                // column X gets 12.5. An item ID missing from balanceDetail gets 0.
                foreach (var invoice in invoices.Keys.ToArray())
                {
                    string itemGCB14ID = invoices[invoice];
                    if (balanceDetail.ContainsKey(itemGCB14ID))
                        row[invoice] = balanceDetail[itemGCB14ID];
                    else
                        row[invoice] = 0.00;
                }

                // The row is added only after every field is set. Any earlier exception means no
                // data set is returned.
                result.Tables[0].Rows.Add(row);
                return result;
            }
            catch (Exception ex)
            {
                // The message is captured for the out parameter. The bare throw then rethrows the
                // original exception with its stack trace intact.
                error = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// 创建数据集
        /// </summary>
        /// <param name="invoices">发票列</param>
        /// <param name="charges">收费类别列</param>
        private DataSet CreateDataSet(List<string> invoices, List<string> charges)
        {
            // The single table holds 23 fixed columns, followed by one decimal column per distinct
            // invoice name and then one per distinct charge kind.
            DataSet set = new DataSet();
            DataTable tab = new DataTable("OutHosPersonalPayMoneyDayBalance");
            tab.Columns.Add("OperatorName", typeof(string));
            tab.Columns.Add("OperatorID", typeof(string));
            tab.Columns.Add("PayMoneyStartTime", typeof(DateTime));
            tab.Columns.Add("PayMoneyEndTime", typeof(DateTime));
            tab.Columns.Add("SettleTime", typeof(DateTime));
            tab.Columns.Add("StartInvoiceID", typeof(string));
            tab.Columns.Add("EndInvaiceID", typeof(string));
            tab.Columns.Add("InvaiceCountAll", typeof(int));
            tab.Columns.Add("FInvoiceCount", typeof(int));
            tab.Columns.Add("FInvoiceID", typeof(string));
            tab.Columns.Add("SettleOperator", typeof(string));

            tab.Columns.Add("Subtotal", typeof(decimal));
            tab.Columns.Add("PersonalPayment", typeof(decimal));
            tab.Columns.Add("TCGZ", typeof(decimal));
            tab.Columns.Add("CashAdvance", typeof(decimal));
            tab.Columns.Add("ChequeAdvance", typeof(decimal));
            tab.Columns.Add("OutArrearage", typeof(decimal));
            tab.Columns.Add("TBOutArrearage", typeof(decimal));
            tab.Columns.Add("CashRefundment", typeof(decimal));
            tab.Columns.Add("ChequeRefundment", typeof(decimal));
            tab.Columns.Add("PatchMoney", typeof(decimal));
            tab.Columns.Add("TInvoiceCount", typeof(int));
            tab.Columns.Add("TinvoiceID", typeof(string));

            // A null list simply adds no columns. Distinct removes repeats within a list, but a
            // name that matches a fixed column, or that appears in both lists, makes Columns.Add
            // throw DuplicateNameException.
            if (invoices != null)
            {
                foreach (string invoice in invoices.Distinct())
                {
                    tab.Columns.Add(invoice, typeof(decimal));
                }
            }

            if (charges != null)
            {
                foreach (string chargeKind in charges.Distinct())
                {
                    tab.Columns.Add(chargeKind, typeof(decimal));
                }
            }
            
            set.Tables.Add(tab);
            return set;
        }

        /// <summary>
        /// Every monetary field in ExecuteProc is rounded through this one call to
        /// DecimalRound.Round.
        /// </summary>
        private decimal DecimalToRound(decimal deci, int length)
        {
            return DecimalRound.Round(deci, length);
        }
    }
}
