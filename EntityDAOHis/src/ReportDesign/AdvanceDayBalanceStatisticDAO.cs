/*
 * Runs the queries behind the advance-payment daily settlement report, most of them for one
 * operator and a date range. Each method builds a fixed SQL string, binds its values through a
 * QueryParameterCollection, fills a new DataSet through the shared data field and returns it. The
 * per-pay-mode queries combine H_Advance_Record and H_Deal_Advance with UNION ALL and group by
 * PAYMODEID, so their rows can be matched against the paymodeID list from Findpaymode. Any
 * exception is rethrown as LogonException, carrying the original message and inner exception.
 */
using System;
using Sylatro.Data;
using System.Data;

namespace EntityDAO.His.ReportDesign
{
    public class AdvanceDayBalanceStatisticDAO
    {
        /// <summary>
        /// Every query method dereferences this, and only the constructor that takes an IDataAccess
        /// sets it, so instances must be built with that constructor.
        /// </summary>
        private IDataAccess data;

        public AdvanceDayBalanceStatisticDAO() { }

        public AdvanceDayBalanceStatisticDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        ///  预交款日结汇总查询
        /// </summary>
        /// <returns></returns>
        public DataSet FindinvoiceList(DateTime StartTime, DateTime EndTime, int invoicestate, string operatorID)
        {
            try
            {
                // BETWEEN includes both ends, so records stamped exactly at StartTime or EndTime
                // are returned. Only the oldinvoice column comes back, one row per matching usage
                // record.
                string sql = "select oldinvoice from T_InvoiceUseDetail where invoicestate=:invoicestate and OperatorID = :Operator and InvoiceType='预交款发票' and operatedate between :StartTime and :EndTime";

                DataSet dsSum = new DataSet();

                QueryParameterCollection qp = new QueryParameterCollection();

                qp.Add(":invoicestate", invoicestate);

                qp.Add(":Operator", operatorID);

                qp.Add(":StartTime", StartTime);

                qp.Add(":EndTime", EndTime);

                data.ExecuteDataset(sql, qp, dsSum);

                return dsSum;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 预交款日结管理查询
        /// </summary>
        /// <returns></returns>
        public DataSet FindInvoiceID(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Each inner SELECT is an aggregate without GROUP BY, so it yields exactly one row
                // even when nothing matches, with both columns null. The result therefore always
                // has two rows, one per table, and the overall range is the min and max across
                // both. The :p_Operator, :StartTime and :EndTime placeholders each appear twice
                // but are bound once.
                string sql = "select  minreceiptID, maxreceiptID from " +
                              "(select min(receiptID) as minreceiptID,max(receiptID) as maxreceiptID from H_Advance_Record where operatorID = :p_Operator and operatedate  between :StartTime and :EndTime union all " +
                              "select min(receiptID) as minreceiptID,max(receiptID) as maxreceiptID from H_Deal_Advance where operatorID = :p_Operator and operatedate  between :StartTime and :EndTime) a";
                QueryParameterCollection qp = new QueryParameterCollection();

                DataSet ds = new DataSet();
                qp.Add(":p_Operator", operatorID);

                qp.Add(":StartTime", StartTime);

                qp.Add(":EndTime", EndTime);

                data.ExecuteDataset(sql, qp, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 预交款日结管理查询
        /// </summary>
        /// <returns></returns>
        public DataSet Findpaymode()
        {
            try
            {

                // Takes no parameters and uses the ExecuteDataset overload without a collection.
                // CHARGETYPEID is renamed paymodeID to line up with the PAYMODEID groups the other
                // queries return, and DISTINCT collapses repeated id and name pairs.
                string sql = "select distinct CHARGETYPEID as paymodeID,ChargeType from  H_Charge_Type";

                DataSet ds = new DataSet();

                data.ExecuteDataset(sql, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 预交款日结管理查询
        /// </summary>
        /// <returns></returns>
        public DataSet FindInvoiceInfo(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Count(distinct RECEIPTID) counts a receipt number once even if it appears in
                // both tables, while the sum adds every row. Example: mode 1 with receipt 101
                // paying 500 in H_Advance_Record and receipt 102 of 300 in H_Deal_Advance gives
                // InvoiceCount 2 and InvoiceMoney 800. Rows with CancelMark 2 are left out, and a
                // pay mode with no rows produces no output row rather than a zero.
                string sql = "select Count(distinct RECEIPTID) as InvoiceCount,Coalesce(sum(money),0) as InvoiceMoney,PAYMODEID" +
                              " from  (select RECEIPTID,PayMoney as money,PAYMODEID from H_Advance_Record  where operatorID =:Operator and  CancelMark<>2 and OperateDate between :StartTime and :EndTime union all " +
                              " select RECEIPTID,Money as money,PAYMODEID from H_Deal_Advance where operatorID = :Operator  and  CancelMark<>2 and OperateDate between :StartTime and :EndTime ) a group by PAYMODEID";

                QueryParameterCollection qp = new QueryParameterCollection();

                DataSet ds = new DataSet();

                qp.Add(":Operator", operatorID);

                qp.Add(":StartTime", StartTime);

                qp.Add(":EndTime", EndTime);

                data.ExecuteDataset(sql, qp, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindBlankInvoiceCount(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Joins each payment row to its T_InvoiceUseDetail entry through oldInvoice =
                // ReceiptID, keeping CancelMark 1 with invoicestate 3 and the fixed invoice type.
                // Unlike FindInvoiceInfo, the operator and date range filter the usage record, not
                // the payment row. Count(*) counts joined rows, so a receipt matched by two usage
                // entries is counted and summed twice. PAYMONEY is aliased MONEY so both branches
                // share one column.
                string sql = "select Count(*) as BlankInvoiceCount,Coalesce(sum(a.MONEY),0) as BlankInvoiceMoney,PAYMODEID from " +
                             "( select H_Advance_Record.INHOSID,H_Advance_Record.CURRENTINHOSMARK,H_Advance_Record.CHEQUEID,H_Advance_Record.CANCELMARK,H_Advance_Record.BUSINESSBANK,H_Advance_Record.ADVANCEID,H_Advance_Record.RECEIPTID,H_Advance_Record.PAYMONEY as MONEY,H_Advance_Record.PAYMODEID,H_Advance_Record.OPERATORID,H_Advance_Record.OPERATEDATE,H_Advance_Record.OFFICEID, T_InvoiceUseDetail.*  " +
                             "from H_Advance_Record,T_InvoiceUseDetail where T_InvoiceUseDetail.operatorID = :Operator and CancelMark=1 and  T_InvoiceUseDetail.OperateDate between :StartTime and :EndTime and T_InvoiceUseDetail.oldInvoice=H_Advance_Record.ReceiptID and T_InvoiceUseDetail.InvoiceType='预交款发票' and T_InvoiceUseDetail.invoicestate=3 union all " +
                             "select  H_Deal_Advance.INHOSID,H_Deal_Advance.CURRENTINHOSMARK,H_Deal_Advance.CHEQUEID,H_Deal_Advance.CANCELMARK,H_Deal_Advance.BUSINESSBANK,H_Deal_Advance.ADVANCEID,H_Deal_Advance.RECEIPTID,H_Deal_Advance.MONEY,H_Deal_Advance.PAYMODEID,H_Deal_Advance.OPERATORID,H_Deal_Advance.OPERATEDATE,H_Deal_Advance.OFFICEID, T_InvoiceUseDetail.*  " +
                             "from H_Deal_Advance,T_InvoiceUseDetail where T_InvoiceUseDetail.operatorID = :Operator  and CancelMark=1 and  T_InvoiceUseDetail.OperateDate between :StartTime and :EndTime and T_InvoiceUseDetail.oldInvoice=H_Deal_Advance.ReceiptID and T_InvoiceUseDetail.InvoiceType='预交款发票' and T_InvoiceUseDetail.invoicestate=3 ) a group by PAYMODEID";


                QueryParameterCollection qp = new QueryParameterCollection();

                DataSet ds = new DataSet();

                qp.Add(":Operator", operatorID);

                qp.Add(":StartTime", StartTime);

                qp.Add(":EndTime", EndTime);

                data.ExecuteDataset(sql, qp, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public DataSet FindReturnInvoiceCount(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Same join and grouping as FindBlankInvoiceCount, with only the filter changed to
                // CancelMark 2 and invoicestate 2. These CancelMark 2 rows are the ones
                // FindInvoiceInfo leaves out of its totals, though here the operator and dates
                // come from the usage record.
                string sql = "select Count(*) as ReturnInvoiceCount,Coalesce(sum(a.MONEY),0) as ReturnInvoiceMoney,PAYMODEID from(select H_Advance_Record.INHOSID,H_Advance_Record.CURRENTINHOSMARK,H_Advance_Record.CHEQUEID,H_Advance_Record.CANCELMARK,H_Advance_Record.BUSINESSBANK,H_Advance_Record.ADVANCEID,H_Advance_Record.RECEIPTID, H_Advance_Record.PAYMONEY as MONEY,H_Advance_Record.PAYMODEID,H_Advance_Record.OPERATORID,H_Advance_Record.OPERATEDATE,H_Advance_Record.OFFICEID, T_InvoiceUseDetail.* " +
                             "from H_Advance_Record,T_InvoiceUseDetail where T_InvoiceUseDetail.operatorID = :Operator and CancelMark=2 and T_InvoiceUseDetail.OperateDate between :StartTime and :EndTime and T_InvoiceUseDetail.oldInvoice= H_Advance_Record.ReceiptID and T_InvoiceUseDetail.InvoiceType='预交款发票' and T_InvoiceUseDetail.invoicestate=2 union all " +
                             "select  H_Deal_Advance.INHOSID,H_Deal_Advance.CURRENTINHOSMARK,H_Deal_Advance.CHEQUEID,H_Deal_Advance.CANCELMARK,H_Deal_Advance.BUSINESSBANK,H_Deal_Advance.ADVANCEID,H_Deal_Advance.RECEIPTID,H_Deal_Advance.MONEY,H_Deal_Advance.PAYMODEID,H_Deal_Advance.OPERATORID,H_Deal_Advance.OPERATEDATE,H_Deal_Advance.OFFICEID, T_InvoiceUseDetail.* " +
                             "from H_Deal_Advance,T_InvoiceUseDetail where T_InvoiceUseDetail.operatorID = :Operator and CancelMark=2 and T_InvoiceUseDetail.OperateDate between :StartTime and :EndTime and T_InvoiceUseDetail.oldInvoice= H_Deal_Advance.ReceiptID and T_InvoiceUseDetail.InvoiceType='预交款发票' and T_InvoiceUseDetail.invoicestate=2 ) a group by PAYMODEID";

                QueryParameterCollection qp = new QueryParameterCollection();

                DataSet ds = new DataSet();

                qp.Add(":Operator", operatorID);

                qp.Add(":StartTime", StartTime);

                qp.Add(":EndTime", EndTime);

                data.ExecuteDataset(sql, qp, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
