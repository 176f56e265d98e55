/*
 * Builds and runs the read-only SQL for a discharge-settlement daily report, filtered by one
 * operator and one time window. Each public method binds the operator ID and the two times as
 * :OPERATORID, :STARTTIME and :ENDTIME, runs one fixed SELECT through the shared IDataAccess, and
 * returns the DataSet it filled. The methods share no state apart from that data-access object and
 * can be called in any order. Several queries join UNION ALL branches that negate amounts for
 * invoice-use records in state 2 or 3 and keep them for state 0, so summing a column nets the two.
 * Any failure reaches the caller as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 住院出院日结单DAO。
    /// </summary>
    public class ZYCBZDDAO
    {
        /// <summary>
        /// The data-access object is supplied by the caller and shared by every query. This class
        /// never opens, closes or disposes it.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Stores the caller's object without checking it. A null here is not caught now: it fails
        /// only when a query method calls ExecuteDataset, and that method then rethrows it as
        /// LogonException.
        /// </summary>
        public ZYCBZDDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 根据操作ID和操作时间提取操作员收费分类日结相应发票的操作金额。
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetInvoiceItemMoney(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            // Every failure is rewrapped as LogonException with the original as inner exception.
            // Callers must catch that type, not the provider's exception.
            try
            {
                // Each call creates a new DataSet, so tables from earlier calls are never mixed
                // into or overwritten by this result.
                DataSet ds = new DataSet();
                // The inner query rounds to two decimals per stay, item and invoice before the
                // outer sum, so rounding happens per stay. Example: two stays of 10.004 each give
                // 10.00 + 10.00 = 20.00, while rounding the raw total 20.008 would give 20.01.
                string sql = " SELECT INVOICEITEM,COALESCE(SUM(JE),0) AS JE,INVOICEID " +
                            " FROM (" +
                            " SELECT T_INHOSINVOICEITEM.INVOICEITEM,COALESCE(ROUND(SUM(H_BALANCE_DETAIL.PAYMENTMONEY)  ,2),0) AS JE,T_INHOSINVOICEITEM.INVOICEID " +
                            " FROM H_BALANCE_DETAIL,T_INHOSINVOICEITEM,H_LEAVEHOS_RECORD,H_BALANCE_RECORD " +
                            " WHERE H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID = :OPERATORID " +
                            " AND (H_BALANCE_RECORD.OPERATETYPE = 3 OR H_BALANCE_RECORD.MIDACCOUNTMARK = 1) AND H_BALANCE_RECORD.OPERATETYPE<>4 " +
                            " AND H_BALANCE_RECORD.BALANCEID = H_BALANCE_DETAIL.BALANCEID " +
                            " AND T_INHOSINVOICEITEM.INVOICEID=H_BALANCE_DETAIL.INVOICEITEMID " +
                            " AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK " +
                            " AND H_LEAVEHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID " +
                            " GROUP BY H_BALANCE_DETAIL.INHOSID,T_INHOSINVOICEITEM.INVOICEITEM,T_INHOSINVOICEITEM.INVOICEID " +
                            " ) T GROUP BY INVOICEITEM,INVOICEID ";
                // Parameters bind by name, so a placeholder used several times in the SQL is added
                // once. The order of the Add calls does not matter.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                // StartTime is an exclusive lower bound and EndTime an inclusive upper bound on
                // the discharge date. For example, a discharge stamped exactly at 08:00 falls
                // outside the window that starts at 08:00 and inside the window that ends at
                // 08:00. Back-to-back windows therefore count it once.
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);
                qps.Add(":OPERATORID", OperatorID);
                // An empty result still returns a DataSet with one table and no rows. In this
                // query, COALESCE only guards sums over null payment values.
                data.ExecuteDataset(sql, qps, ds);
                // Columns are INVOICEITEM, JE and INVOICEID, with one row per item and invoice
                // pair after the outer grouping has summed the rounded per-stay amounts.
                return ds;
            }
            catch (Exception ex)
            {
                // Only ex.Message is copied to the new exception. The provider's exception type
                // and stack trace survive only through InnerException, so logging code has to walk
                // the inner chain to see them.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据操作ID和操作时间提取操作员收费分类日结作废发票的操作金额。
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetInvalidInvoiceItemMoney(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Branch one takes balance-detail payments for invoices that this operator's
                // invoice-use records mark as state 2 or 3. Branch two takes the same payments for
                // state 0 records. Branch three takes returned balance detail with RETURNDAYSMARK
                // 2 for state 2 or 3 invoices. Branches one and two filter the operator on
                // T_INVOICEUSEDETAIL.OPERATORID, and branch three filters it on
                // H_BALANCE_RETURN.RETURNOPERATORID instead.
                DataSet ds = new DataSet();
                // The first and third branches return negative amounts and the second returns
                // positive ones. UNION ALL keeps identical rows from different branches, so a
                // caller summing JE nets them against each other.
                string sql = " SELECT JE,OLDINVOICE,INVOICEITEM,INVOICEID FROM (" +
                            " SELECT COALESCE(SUM(H_BALANCE_DETAIL.PAYMENTMONEY),0) * -1 AS JE, " +
                            " T_INVOICEUSEDETAIL.OLDINVOICE,T_INHOSINVOICEITEM.INVOICEITEM,T_INHOSINVOICEITEM.INVOICEID " +
                            " FROM H_BALANCE_DETAIL,H_BALANCE_RECORD,T_INVOICEUSEDETAIL,T_INHOSINVOICEITEM " +
                            " WHERE H_BALANCE_RECORD.INHOSID = H_BALANCE_DETAIL.INHOSID " +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID " +
                            " AND T_INHOSINVOICEITEM.INVOICEID=H_BALANCE_DETAIL.INVOICEITEMID " +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR " +
                            " T_INVOICEUSEDETAIL.INVOICESTATE = 3) AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票' " +
                            " AND  H_BALANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_DETAIL.CURRENTINHOSMARK " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                            " GROUP BY T_INVOICEUSEDETAIL.OLDINVOICE,T_INHOSINVOICEITEM.INVOICEITEM, " +
                            " T_INHOSINVOICEITEM.INVOICEID " +
                            " UNION ALL " +
                            " SELECT COALESCE(SUM(H_BALANCE_DETAIL.PAYMENTMONEY),0) AS JE," +
                            " T_INVOICEUSEDETAIL.OLDINVOICE,T_INHOSINVOICEITEM.INVOICEITEM,T_INHOSINVOICEITEM.INVOICEID " +
                            " FROM H_BALANCE_DETAIL,H_BALANCE_RECORD,T_INVOICEUSEDETAIL,T_INHOSINVOICEITEM " +
                            " WHERE H_BALANCE_RECORD.INHOSID = H_BALANCE_DETAIL.INHOSID " +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID " +
                            " AND T_INHOSINVOICEITEM.INVOICEID=H_BALANCE_DETAIL.INVOICEITEMID " +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票' " +
                            " AND  H_BALANCE_RECORD.CURRENTINHOSMARK = H_BALANCE_DETAIL.CURRENTINHOSMARK " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                            " GROUP BY T_INVOICEUSEDETAIL.OLDINVOICE,T_INHOSINVOICEITEM.INVOICEITEM, " +
                            " T_INHOSINVOICEITEM.INVOICEID " +
                            " UNION ALL " +
                            " SELECT DISTINCT COALESCE(SUM(H_BALANCE_DETAIL_RETURN.PAYMENTMONEY),0) * -1 AS JE, " +
                            " T_INVOICEUSEDETAIL.OLDINVOICE,T_INHOSINVOICEITEM.INVOICEITEM,T_INHOSINVOICEITEM.INVOICEID " +
                            " FROM H_BALANCE_RETURN,H_BALANCE_DETAIL_RETURN,T_INHOSINVOICEITEM,T_INVOICEUSEDETAIL " +
                            " WHERE T_INHOSINVOICEITEM.INVOICEID=H_BALANCE_DETAIL_RETURN.INVOICEITEMID " +
                            " AND H_BALANCE_RETURN.RETURNID=H_BALANCE_DETAIL_RETURN.RETURNID " +
                            " AND H_BALANCE_RETURN.INVOICEID=T_INVOICEUSEDETAIL.OLDINVOICE " +
                            " AND H_BALANCE_RETURN.RETURNOPERATORID=:OPERATORID " +
                            " AND H_BALANCE_RETURN.RETURNDAYSMARK=2 " +
                            " AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
                            " AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME " +
                            " GROUP BY T_INVOICEUSEDETAIL.OLDINVOICE,T_INHOSINVOICEITEM.INVOICEITEM, " +
                            " T_INHOSINVOICEITEM.INVOICEID " +
                            " ) C ";
                // Unlike the other methods, this query compares OPERATEDATE with BETWEEN, which
                // includes both ends. A record stamped exactly at StartTime is counted here, and
                // it is also counted by a run of this method over the previous window that ends at
                // that instant.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(sql, qps, ds);
                // Rows are not summed across branches. Each branch groups by OLDINVOICE,
                // INVOICEITEM and INVOICEID, so one invoice item can appear up to three times,
                // once per branch, with its own sign.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据操作ID和操作时间获取操作员的发票信息。
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetInvoices(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Branch one takes invoice IDs from balance records of stays this operator
                // discharged in the window. Branch two takes CURRENTINVOICE from this operator's
                // state 0 discharge-invoice records in the window and joins it to a balance record
                // to reach the stay's fee type. Unlike GetMedInvoices, no OPERATETYPE or
                // MIDACCOUNTMARK filter applies, so every balance record of a matched stay
                // contributes its invoice.
                DataSet ds = new DataSet();
                // The outer DISTINCT collapses an invoice that appears in both branches, or
                // several times within one, into a single row per invoice, kind and flag.
                string sql = " SELECT DISTINCT INVOICEID,CHARGEKIND,ISNOTMEDINSURANCE FROM(" +
                            " SELECT B.INVOICEID,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE" +
                            " FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD B,S_CHARGE_KIND " +
                            " WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.LEAVEHOSOPERATORID = :OPERATORID " +
                            " AND S_CHARGE_KIND.CHARGEKINDID = A.FEETYPEID" +
                            " AND A.LEAVEHOSTRANSACTDATE>:STARTTIME AND A.LEAVEHOSTRANSACTDATE<=:ENDTIME" +
                            " UNION ALL " +
                            " SELECT CURRENTINVOICE AS INVOICEID,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE" +
                            " FROM T_INVOICEUSEDETAIL ,H_BALANCE_RECORD,H_LEAVEHOS_RECORD,S_CHARGE_KIND" +
                            " WHERE INVOICESTATE = 0 AND INVOICETYPE = '出院发票' AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE >:STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME  " +
                            " AND H_LEAVEHOS_RECORD.INHOSID=H_BALANCE_RECORD.INHOSID " +
                            " AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK" +
                            " AND S_CHARGE_KIND.CHARGEKINDID = H_LEAVEHOS_RECORD.FEETYPEID" +
                            " AND T_INVOICEUSEDETAIL.CURRENTINVOICE = H_BALANCE_RECORD.INVOICEID" +
                            " ) T ";
                // Both branches use the same half-open window. Branch one tests it on the
                // discharge date and branch two tests it on the invoice-use date.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(sql, qps, ds);
                // Columns are INVOICEID, CHARGEKIND and ISNOTMEDINSURANCE. An invoice whose two
                // branches lead to different fee kinds yields one row per kind, because the
                // DISTINCT compares all three columns.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns only the distinct invoice IDs that this operator produced in the window. It
        /// draws on the same two sources as GetInvoices and binds OPERATORID, STARTTIME and ENDTIME
        /// the same way.
        /// </summary>
        public DataSet GetInvoicesList(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // In the second branch, T_INVOICEUSEDETAIL is not joined to any balance or
                // discharge record. Its operator and date filters therefore apply to the
                // invoice-use row alone, and a state 0 invoice with no matching balance record
                // still appears here although GetInvoices drops it.
                DataSet ds = new DataSet();
                // This is the same two-branch invoice list as GetInvoices, without the fee-kind
                // join. Invoices whose stay has no matching charge-kind row still appear here.
                string sql = " SELECT DISTINCT INVOICEID FROM (SELECT B.INVOICEID " +
                            " FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD B " +
                            " WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.LEAVEHOSOPERATORID = :OPERATORID " +
                            " AND A.LEAVEHOSTRANSACTDATE>:STARTTIME AND A.LEAVEHOSTRANSACTDATE<=:ENDTIME " +
                            " UNION ALL " +
                            " SELECT CURRENTINVOICE AS INVOICEID FROM T_INVOICEUSEDETAIL WHERE INVOICESTATE = 0 AND INVOICETYPE = '出院发票' AND OPERATORID = :OPERATORID " +
                            " AND OPERATEDATE >:STARTTIME AND OPERATEDATE <= :ENDTIME " +

                            " ) T ";

                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(sql, qps, ds);
                // The single column is INVOICEID. Because of the outer DISTINCT, an invoice
                // produced by both branches appears once.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据操作ID和操作时间获取医疗发票的信息。
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetMedInvoices(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Only balance records with OPERATETYPE 3 or MIDACCOUNTMARK 1 count, for stays
                // this operator discharged in the half-open window. Example: an invoice with two
                // such balance rows of 100 and 50 total consumption returns one row with
                // TOTALCONSUMEMONEY 150.
                DataSet ds = new DataSet();
                // Rows are grouped per invoice, so the DISTINCT adds nothing beyond the GROUP BY.
                // Null discount and arrears values sum to 0, but TOTALCONSUMEMONEY has no COALESCE
                // and stays null when all of its inputs are null.
                string sql = " SELECT DISTINCT B.INVOICEID,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE,"
        + "COALESCE(SUM(DISCOUNTPAY),0) AS DISCOUNTPAY,coalesce(sum(OUTHOSARREARAGE),0) as OUTHOSARREARAGE,SUM(B.TOTALCONSUMEMONEY) AS TOTALCONSUMEMONEY"
    + " FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD B,S_CHARGE_KIND "
    + " WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND A.LEAVEHOSOPERATORID = :OPERATORID "
    + " AND S_CHARGE_KIND.CHARGEKINDID = A.FEETYPEID AND (B.OPERATETYPE = 3 OR MIDACCOUNTMARK = 1) "
    + " AND A.LEAVEHOSTRANSACTDATE>:STARTTIME AND A.LEAVEHOSTRANSACTDATE<=:ENDTIME group by B.INVOICEID,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE";

                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(sql, qps, ds);
                // Columns are INVOICEID, CHARGEKIND, ISNOTMEDINSURANCE, DISCOUNTPAY,
                // OUTHOSARREARAGE and TOTALCONSUMEMONEY, one row per invoice and fee kind.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取预交款发票金额
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetAdvanceInvoiceMoney(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Nothing is aggregated, so the result has one row per advance or deal-advance
                // record. CANCELMARK is returned but not filtered on, so cancelled records are
                // included, and the caller must separate or net them itself.
                DataSet ds = new DataSet();
                // INHOSMARK is 0 for H_ADVANCE_RECORD rows and 1 for H_DEAL_ADVANCE rows, so a
                // caller can tell the sources apart.
                string sql = " SELECT 0 AS INHOSMARK,H_ADVANCE_RECORD.PAYMONEY AS JE ,H_CHARGE_TYPE.CHARGETYPE,H_ADVANCE_RECORD.RECEIPTID,CANCELMARK " +
                            " FROM H_ADVANCE_RECORD,H_CHARGE_TYPE " +
                            " WHERE H_ADVANCE_RECORD.OPERATORID = :OPERATORID " +
                            " AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME" +
                            " AND H_CHARGE_TYPE.CHARGETYPEID = H_ADVANCE_RECORD.PAYMODEID" +
                            " UNION ALL" +
                            " SELECT 1 AS INHOSMARK,H_DEAL_ADVANCE.MONEY AS JE ,H_CHARGE_TYPE.CHARGETYPE,H_DEAL_ADVANCE.RECEIPTID,CANCELMARK " +
                            " FROM H_DEAL_ADVANCE,H_CHARGE_TYPE" +
                            " WHERE H_DEAL_ADVANCE.OPERATORID = :OPERATORID " +
                            " AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME " +
                            " AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID";
                // Both branches apply the same half-open window to OPERATEDATE and the same
                // operator filter. Each branch applies them to its own table's OPERATORID.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(sql, qps, ds);
                // Columns are INHOSMARK, JE, CHARGETYPE, RECEIPTID and CANCELMARK. A record whose
                // PAYMODEID matches no H_CHARGE_TYPE row is dropped by the join and is missing
                // from every total built on this result.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取住院出院预交款发票退款
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetOutAdvanceMoney(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Branches two and three take the same uncancelled deal-advance money through
                // stays whose balance invoice this operator's invoice-use record marks in the
                // window: state 2 or 3 is negated and state 0 is kept. Branches four and five
                // negate the summed cash and cheque advance on returns with RETURNDAYSMARK 2 for
                // state 2 or 3 invoices. They label those rows with fixed literal CHARGETYPE
                // values rather than joining H_CHARGE_TYPE.
                DataSet ds = new DataSet();
                // The first branch takes uncancelled deal-advance money for stays this operator
                // discharged in the window. Its sign is as stored.
                string sql = " SELECT H_DEAL_ADVANCE.MONEY,H_CHARGE_TYPE.CHARGETYPE " +
                            " FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,H_CHARGE_TYPE" +
                            " WHERE " +
                            " H_DEAL_ADVANCE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND H_DEAL_ADVANCE.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID= :OPERATORID " +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME " +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
                            " AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID" +
                            " AND H_DEAL_ADVANCE.CANCELMARK=0" +
                            " UNION ALL" +
                            " SELECT H_DEAL_ADVANCE.MONEY * -1 AS MONEY,H_CHARGE_TYPE.CHARGETYPE " +
                            " FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,H_CHARGE_TYPE ,H_BALANCE_RECORD,T_INVOICEUSEDETAIL" +
                            " WHERE H_DEAL_ADVANCE.CANCELMARK=0 AND H_DEAL_ADVANCE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND " +
                            " H_DEAL_ADVANCE.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                            " AND  H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID " +
                            " AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
                            " AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID " +
                            " AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE>:STARTTIME " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE<=:ENDTIME " +
                            " UNION ALL " +
                            " SELECT H_DEAL_ADVANCE.MONEY,H_CHARGE_TYPE.CHARGETYPE " +
                            " FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,H_CHARGE_TYPE ,H_BALANCE_RECORD,T_INVOICEUSEDETAIL" +
                            " WHERE H_DEAL_ADVANCE.CANCELMARK=0 AND H_DEAL_ADVANCE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND " +
                            " H_DEAL_ADVANCE.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID " +
                            " AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
                            " AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID " +
                            " AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE>:STARTTIME " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE<=:ENDTIME " +
                            " UNION ALL " +
                            " SELECT COALESCE(SUM(H_BALANCE_RETURN.CASHADVANCE),0) * -1 AS MONEY,'现金' as CHARGETYPE" +
                            " FROM H_BALANCE_RETURN,T_INVOICEUSEDETAIL" +
                            " WHERE H_BALANCE_RETURN.RETURNDAYSMARK=2 " +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RETURN.INVOICEID " +
                            " AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE>:STARTTIME " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE<=:ENDTIME" +
                            " UNION ALL" +
                            " SELECT COALESCE(SUM(H_BALANCE_RETURN.CHEQUEADVANCE),0) * -1 AS MONEY,'支票' as CHARGETYPE" +
                            " FROM H_BALANCE_RETURN,T_INVOICEUSEDETAIL" +
                            " WHERE H_BALANCE_RETURN.RETURNDAYSMARK=2 " +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RETURN.INVOICEID " +
                            " AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE>:STARTTIME " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE<=:ENDTIME ";
                // Branches four and five aggregate without GROUP BY, so each always yields exactly
                // one row, and COALESCE makes that row 0 when nothing matches. The result
                // therefore has at least two rows even for an operator with no activity in the
                // window.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(sql, qps, ds);
                // Columns are MONEY and CHARGETYPE, and rows are not grouped, so the caller totals
                // them per CHARGETYPE. Example: take a 500 cash deal-advance on a stay with one
                // balance record, discharged in the window, whose invoice the same operator also
                // marked state 2 in the window. It yields +500 from branch one and -500 from
                // branch two, which net to 0.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取住院出院预交款发票退款发票
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetOutAdvanceInvoice(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet ds = new DataSet();
                // Selects stays the same way as the first branch of GetOutAdvanceMoney, but
                // returns each uncancelled deal-advance record's RECEIPTID and charge type instead
                // of its amount. No invoice-use records are consulted, so invoices marked state 2
                // or 3 in the window do not remove rows here.
                string sql = " SELECT H_DEAL_ADVANCE.RECEIPTID,H_CHARGE_TYPE.CHARGETYPE " +
                            " FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,H_CHARGE_TYPE" +
                            " WHERE " +
                            " H_DEAL_ADVANCE.CANCELMARK=0" +
                            " AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID" +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID= :OPERATORID " +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME " +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
                            " AND H_DEAL_ADVANCE.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND H_DEAL_ADVANCE.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK ";
                // The half-open window applies to the discharge date only. The deal-advance
                // record's own date plays no part.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(sql, qps, ds);
                // There is no DISTINCT, so a receipt appears once for every discharge record that
                // matches its stay on INHOSID and CURRENTINHOSMARK.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取操作员取消使用发票信息
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetInvoicesUseDetail(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet ds = new DataSet();
                // DISTINCT removes repeated use records that have the same current invoice, old
                // invoice, state and type. The result is not filtered by invoice type.
                string sql = " SELECT DISTINCT CURRENTINVOICE,OLDINVOICE,INVOICESTATE,INVOICETYPE FROM T_INVOICEUSEDETAIL " +
                            " WHERE OPERATORID=:OPERATORID " +
                            " AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME";
                // OPERATORID here is the operator on the invoice-use record, the same column that
                // the invoice-use branches of the other queries filter on. The window is half-open
                // on OPERATEDATE.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(sql, qps, ds);
                // Columns are CURRENTINVOICE, OLDINVOICE, INVOICESTATE and INVOICETYPE. The rows
                // cover every state, so the caller must select states 0, 2 or 3 itself.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据操作ID和操作时间提取操作员收费分类日结表险类分类的操作金额。
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetChargeKindMedMoney(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Only fee kinds whose ISNOTMEDINSURANCE is not the literal '否' are included. A
                // null ISNOTMEDINSURANCE also fails the <> test, so those kinds are dropped as
                // well. Branch one takes discharges by this operator with OPERATETYPE 3 and
                // MIDACCOUNTMARK 0. Branches two and three take this operator's state 2 or 3 and
                // state 0 invoice-use records, and branch four takes returns with RETURNDAYSMARK
                // 2.
                DataSet ds = new DataSet();
                // COUNT(INVOICEID) counts every row from every branch, including negated ones, so
                // AMOUNT is a row count, not a net invoice count.
                string sql = " SELECT CHARGEKIND,COALESCE(SUM(DISCOUNTPAY),0) AS DISCOUNTPAY,COALESCE(SUM(PERSONALACCOUNTPAY),0) AS PERSONALACCOUNTPAY," +
                            " COUNT(INVOICEID) AS AMOUNT,SUM(PREPAY4) AS PREPAY4,SUM(PREPAY5) AS PREPAY5,SUM(PERSONALMONEY) AS PERSONALMONEY,COALESCE(SUM(AGREEMENTMONEY),0) AS AGREEMENTMONEY FROM (" +
                            " SELECT S_CHARGE_KIND.CHARGEKIND,DISCOUNTPAY,PERSONALACCOUNTPAY,INVOICEID,PREPAY4,PREPAY5,PERSONALMONEY,AGREEMENTMONEY" +
                            " FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,S_CHARGE_KIND" +
                            " WHERE H_BALANCE_RECORD.INHOSID =H_LEAVEHOS_RECORD.INHOSID " +
                            " AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID" +
                            " AND H_BALANCE_RECORD.OPERATETYPE=3 AND MIDACCOUNTMARK = 0" +
                            " AND S_CHARGE_KIND.ISNOTMEDINSURANCE <> '否' " +
                            " AND  H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID= :OPERATORID " +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME" +
                            " UNION ALL" +
                            " SELECT S_CHARGE_KIND.CHARGEKIND,DISCOUNTPAY * -1 AS DISCOUNTPAY,PERSONALACCOUNTPAY * -1 AS PERSONALACCOUNTPAY,INVOICEID,PREPAY4,PREPAY5,PERSONALMONEY,AGREEMENTMONEY" +
                            " FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,S_CHARGE_KIND,T_INVOICEUSEDETAIL" +
                            " WHERE H_BALANCE_RECORD.INHOSID =H_LEAVEHOS_RECORD.INHOSID " +
                            " AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
                            " AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID" +
                            " AND MIDACCOUNTMARK = 0" +
                            " AND S_CHARGE_KIND.ISNOTMEDINSURANCE <> '否' " +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID " +
                            " AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE>:STARTTIME " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE<=:ENDTIME " +
                            " UNION ALL" +
                            " SELECT S_CHARGE_KIND.CHARGEKIND,DISCOUNTPAY,PERSONALACCOUNTPAY ,INVOICEID,PREPAY4,PREPAY5,PERSONALMONEY,AGREEMENTMONEY" +
                            " FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,S_CHARGE_KIND,T_INVOICEUSEDETAIL" +
                            " WHERE H_BALANCE_RECORD.INHOSID =H_LEAVEHOS_RECORD.INHOSID " +
                            " AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
                            " AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID" +
                            " AND MIDACCOUNTMARK = 0" +
                            " AND S_CHARGE_KIND.ISNOTMEDINSURANCE <> '否'" +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID" +
                            " AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE>:STARTTIME " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE<=:ENDTIME " +
                            " UNION ALL" +
                            " SELECT S_CHARGE_KIND.CHARGEKIND,H_BALANCE_RETURN.DISCOUNTPAY * -1 AS DISCOUNTPAY ,PERSONALACCOUNTPAY * -1 AS PERSONALACCOUNTPAY ,INVOICEID,0 as PREPAY4,0 as PREPAY5,PERSONALMONEY,AGREEMENTMONEY" +
                            " FROM H_BALANCE_RETURN,T_INVOICEUSEDETAIL,H_LEAVEHOS_RECORD,S_CHARGE_KIND" +
                            " WHERE H_BALANCE_RETURN.INHOSID= H_LEAVEHOS_RECORD.INHOSID" +
                            " AND H_BALANCE_RETURN.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
                            " AND H_LEAVEHOS_RECORD.FEETYPEID=S_CHARGE_KIND.CHARGEKINDID" +
                            " AND S_CHARGE_KIND.ISNOTMEDINSURANCE <> '否'" +
                            " AND H_BALANCE_RETURN.RETURNDAYSMARK=2" +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RETURN.INVOICEID" +
                            " AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE>:STARTTIME " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE<=:ENDTIME " +
                            " ) A GROUP BY CHARGEKIND ";
                // Only DISCOUNTPAY and PERSONALACCOUNTPAY are negated in branches two and four.
                // PERSONALMONEY and AGREEMENTMONEY keep their sign in every branch, and branch
                // four supplies 0 for PREPAY4 and PREPAY5. Example: a discharge with DISCOUNTPAY
                // 300 whose invoice the same operator marks state 2 in the window gives 300 and
                // -300, so DISCOUNTPAY is 0 and AMOUNT is 2.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(sql, qps, ds);
                // There is one row per CHARGEKIND. PREPAY4, PREPAY5 and PERSONALMONEY have no
                // COALESCE, so each is null for a kind whose inputs are all null.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取中途结算退款发票金额
        /// </summary>
        /// <param name="OperatorID">操作ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public DataSet GetMidBalanceMoney(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Every branch sums CASHRETURN plus CHEQUERETURN over mid-account balance records
                // with OPERATETYPE 1. Branch one selects stays this operator discharged in the
                // window, and it only needs some discharge invoice-use record for the invoice,
                // whatever its state or operator. If either column is null on a row, that row's
                // sum is null and SUM skips it. Example: rows of 100 with null and of 50 with 20
                // give 70.
                DataSet ds = new DataSet();
                // Each branch aggregates without GROUP BY, so the result always has exactly three
                // rows, with 0 when nothing matches. The caller must add them up.
                string sql = " SELECT COALESCE(SUM(H_BALANCE_RECORD.CASHRETURN+H_BALANCE_RECORD.CHEQUERETURN),0) AS JE " +
                            " FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,T_INVOICEUSEDETAIL" +
                            " WHERE H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_BALANCE_RECORD.OPERATETYPE = 1" +
                            " AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID" +
                            " AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID = :OPERATORID " +
                            " AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
                            " UNION ALL" +
                            " SELECT COALESCE(SUM(H_BALANCE_RECORD.CASHRETURN+H_BALANCE_RECORD.CHEQUERETURN),0) AS JE" +
                            " FROM H_BALANCE_RECORD,T_INVOICEUSEDETAIL" +
                            " WHERE H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_BALANCE_RECORD.OPERATETYPE = 1" +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID" +
                            " AND T_INVOICEUSEDETAIL.INVOICESTATE = 0" +
                            " AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME" +
                            " UNION ALL" +
                            " SELECT COALESCE(SUM(H_BALANCE_RECORD.CASHRETURN+H_BALANCE_RECORD.CHEQUERETURN),0) * -1 AS JE" +
                            " FROM H_BALANCE_RECORD,T_INVOICEUSEDETAIL" +
                            " WHERE H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND H_BALANCE_RECORD.OPERATETYPE = 1" +
                            " AND T_INVOICEUSEDETAIL.OLDINVOICE=H_BALANCE_RECORD.INVOICEID" +
                            " AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3)" +
                            " AND T_INVOICEUSEDETAIL.INVOICETYPE='出院发票'" +
                            " AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID " +
                            " AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME";
                // The same three named parameters serve all three branches.
                QueryParameterCollection qps = new QueryParameterCollection(3);
                qps.Add(":OPERATORID", OperatorID);
                qps.Add(":STARTTIME", StartTime);
                qps.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(sql, qps, ds);
                // The caller adds the three JE values, so their order does not matter. SQL does
                // not promise that UNION ALL returns rows in branch order. Example: 200, 0 and
                // -200 total 0.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }

}
