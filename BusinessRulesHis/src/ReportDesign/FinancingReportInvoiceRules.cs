/*
 * Builds the invoice report for one operator, time range and invoice kind as a single table named
 * FinancingReportInvoice with six columns. ReportDataSet defines the table and then hands a lambda
 * to ReportDao. ReportDao opens a connection, creates the DAO, runs the lambda and closes the
 * connection, without starting a transaction. The lambda reads two tables from GetInvalidata.
 * D_DETAIL_ACCOUNT rows are classified as 退票, 废票 or 重打 entries, and T_INVOICEUSEDETAIL rows are
 * copied with the type they already carry.
 */
using System;
using System.Data;
using System.Linq;
using EntityDAO.His.ReportDesign;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// 功能：发票报表业务层。
    /// </summary>
    public class FinancingReportInvoiceRules
    {
        /// <summary>
        /// 录入日报。
        /// </summary>
        /// <param name="OperatorID">操作员编号。</param>
        /// <param name="StartTime">开始时间。</param>
        /// <param name="EndTime">结束时间。</param>
        /// <param name="RegisterMark">发票种类。</param>
        /// <returns>Dataset。</returns>
        public DataSet ReportDataSet(string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark)
        {
            DataSet ds = new DataSet();
            DataTable table = new DataTable("FinancingReportInvoice");

            table.Columns.Add("操作员编号", typeof(String));
            table.Columns.Add("类型", typeof(String));
            table.Columns.Add("当前发票号", typeof(String));
            table.Columns.Add("原始发票号", typeof(String));
            table.Columns.Add("摘要", typeof(String));
            // 金额 is the only decimal column, and all the others hold strings.
            table.Columns.Add("金额", typeof(decimal));

            ds.Tables.Add(table);

            // The lambda writes into ds, which it captures from this method, so every row it adds
            // is already in the returned data set when ReportDao returns.
            Action<FinancingReportInvoiceDAO> func = DAO =>
            {
                // The four arguments are passed to the DAO unchanged, and both tables below are
                // read by name from its result.
                DataSet dataSet = DAO.GetInvalidata(OperatorID, StartTime, EndTime, RegisterMark);

                //组装退票废票重打数据
                var query1 = from row in dataSet.Tables["D_DETAIL_ACCOUNT"].AsEnumerable()
                             select row;

                foreach (DataRow row in query1)
                {
                    DataRow newRow;
                    string Type = String.Empty;
                    // The checks run in order and the first match wins. CancelMark 1 with
                    // InvoiceState 2 gives 退票, and CancelMark 1 with InvoiceState 3 gives 废票.
                    // InvoiceState 0 with any CancelMark other than 2 gives 重打, so CancelMark 1
                    // with state 0 also becomes 重打. Every other combination, such as CancelMark 2
                    // with state 0, is skipped.
                    if (row["CancelMark"].ToString() == "1" && row["InvoiceState"].ToString() == "2")
                        Type = "退票";
                    else if (row["CancelMark"].ToString() == "1" && row["InvoiceState"].ToString() == "3")
                        Type = "废票";
                    else if (row["CancelMark"].ToString() != "2" && row["InvoiceState"].ToString() == "0")
                        Type = "重打";
                    else
                    {
                        continue;
                    }

                    newRow = ds.Tables["FinancingReportInvoice"].NewRow();
                    newRow["操作员编号"] = row["OPERATORID"];
                    newRow["类型"] = Type;
                    newRow["当前发票号"] = row["CURRENTINVOICE"];
                    newRow["原始发票号"] = row["OLDINVOICE"];
                    newRow["摘要"] = row["SUMMARY"];
                    newRow["金额"] = row["Fee"];

                    ds.Tables["FinancingReportInvoice"].Rows.Add(newRow);
                }
                //购票、领票人员管理
                var query2 = from row in dataSet.Tables["T_INVOICEUSEDETAIL"].AsEnumerable()
                             select row;

                // Each invoice-use row is added with PTYPE as its type. These rows set no summary
                // or amount, so 摘要 and 金额 stay DBNull.
                foreach (DataRow row in query2)
                {
                    DataRow newRow;
                    newRow = ds.Tables["FinancingReportInvoice"].NewRow();
                    newRow["操作员编号"] = row["OPERATORID"];
                    newRow["类型"] = row["PTYPE"];
                    newRow["当前发票号"] = row["CURRENTINVOICE"];
                    newRow["原始发票号"] = row["OLDINVOICE"];
                    ds.Tables["FinancingReportInvoice"].Rows.Add(newRow);
                }
            };
            // The lambda runs synchronously inside ReportDao, so ds is complete at the return
            // below.
            ReportDao(func);
            return ds;
        }

        private void ReportDao(Action<FinancingReportInvoiceDAO> func)
        {
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Only a connection is opened here, with no transaction.
            pDataAccess.Open();
            try
            {
                FinancingReportInvoiceDAO DAO = new FinancingReportInvoiceDAO(pDataAccess);
                func.Invoke(DAO);
            }
            catch (Exception e)
            {
                // A failure in the DAO or while building rows inside the lambda surfaces as
                // LogonException, and the partly filled ds is never returned.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }
    }
}
