/*
 * GetInvalidata fills one DataSet with two tables for a single operator and time window. The first
 * table, "D_DETAIL_ACCOUNT", sums self-paid amounts per invoice pair and summary item from
 * outpatient invoice-use records. When RegisterMark is 0, it also includes registration fees. The
 * second table, "T_INVOICEUSEDETAIL", lists the outpatient invoice pairs whose INVOICESTATE is 1,
 * labelled '作废'. Both queries read the same parameter collection, and any failure is rethrown as a
 * LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    public class FinancingReportInvoiceDAO
    {
        /// <summary>
        /// Access object that every query in this class runs through; the constructor stores it as
        /// given without checking it.
        /// </summary>
        private IDataAccess data;
        public FinancingReportInvoiceDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 报表汇总：收费员门诊收入统计--作废发票数
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetInvalidata(string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark)
        {
            try
            {
                DataSet ds = new DataSet();
                // The second query reuses this collection, so its three names must match the
                // placeholders in both SQL strings.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add(":StartTime", StartTime);
                param.Add(":EndTime", EndTime);
                param.Add(":OperatorID", OperatorID);
                // The text starts with "union", so it is only valid appended after sqlStr. Its
                // seven columns must line up in order with the main select. Because it is a plain
                // UNION, identical rows from the two parts are merged. Fee adds REGISTERFEE,
                // EXAMINEMONEY and CASECOST, and falls back to 0 through COALESCE. Invoice IDs
                // starting with 'Z' are left out.
                string subSqlStr = @"union SELECT T.OPERATORID AS OPERATORID,T.CURRENTINVOICE AS CURRENTINVOICE,T.OLDINVOICE AS OLDINVOICE,'挂号费' AS SUMMARY,
                              COALESCE(SUM(R.REGISTERFEE+R.EXAMINEMONEY+R.CASECOST),0) AS Fee,R.CancelMark,T.InvoiceState
                              FROM T_INVOICEUSEDETAIL T, T_REGISTER_INFO R
                              WHERE  (T.OPERATEDATE > :StartTime AND T.OPERATEDATE <= :EndTime)
                              AND T.OLDINVOICE=R.INVOICEID AND T.INVOICETYPE='挂号发票' AND R.INVOICEID NOT LIKE 'Z%' AND
                              T.OPERATORID=:OperatorID GROUP BY T.CURRENTINVOICE,T.OLDINVOICE,T.OPERATORID,R.CancelMark,T.InvoiceState
                             ";

                // The window excludes StartTime and includes EndTime. Rows are grouped down to
                // invoice pair, summary item, cancel mark and invoice state, so one invoice can
                // yield several rows.
                string sqlStr = @" SELECT T.OPERATORID AS OPERATORID,T.CURRENTINVOICE AS CURRENTINVOICE,T.OLDINVOICE AS OLDINVOICE,
                                   B.SUMMARY AS SUMMARY,SUM(D.SELFMONEY) AS Fee,D.CancelMark AS CancelMark,T.InvoiceState AS InvoiceState
                              FROM T_INVOICEUSEDETAIL T, D_DETAIL_ACCOUNT D,D_SUMMARY_INFO B
                              WHERE (T.OPERATEDATE > :StartTime AND T.OPERATEDATE <= :EndTime ) AND D.ItemID=B.ItemID AND
                              T.OLDINVOICE=D.INVOICEID AND T.INVOICETYPE='门诊发票' AND T.OPERATORID=:OperatorID 
                              GROUP BY T.CURRENTINVOICE,T.OLDINVOICE,B.SUMMARY,T.OPERATORID,D.CancelMark,T.InvoiceState
                            ";
                // Any RegisterMark other than 0 leaves registration invoices out of the first
                // table.
                if (RegisterMark == 0)
                {
                    sqlStr += subSqlStr;
                }

                data.ExecuteDataset(sqlStr, param, ds, "D_DETAIL_ACCOUNT");
               
                // Only outpatient invoices with INVOICESTATE 1 are listed. They are ordered by
                // operator, then by the old invoice number.
                sqlStr = @" SELECT T.OPERATORID,'作废' AS PTYPE,T.CURRENTINVOICE,T.OLDINVOICE
                            FROM T_INVOICEUSEDETAIL T
                            WHERE (T.OPERATEDATE > :StartTime AND T.OPERATEDATE <= :EndTime) AND 
                            T.INVOICETYPE='门诊发票' AND T.INVOICESTATE=1 AND T.OPERATORID=:OperatorID
                            GROUP BY T.CURRENTINVOICE,T.OLDINVOICE,T.OPERATORID ORDER BY T.OPERATORID,T.OLDINVOICE
                         ";

               data.ExecuteDataset(sqlStr, param, ds, "T_INVOICEUSEDETAIL");
           
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
