/*
 * Builds a day-balance summary per payment mode for one operator over a time range, and
 * comma-joined invoice-number lists for that operator. Each public method creates its own data
 * access object and opens it. It hands the queries to AdvanceDayBalanceStatisticDAO and closes the
 * connection in a finally block. The methods share no state and can be called in any order.
 * FindAllData merges four DAO result sets by payment-mode ID into one table, with one row per
 * payment mode. Errors are rethrown as LogonException, with the original exception kept as the
 * inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using EntityDAO.His.ReportDesign;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.ReportDesign
{
    public class AdvanceDayBalanceStatisticRules
    {

        /// <summary>
        /// 退费发票号
        /// </summary>
        /// <param name="operatorID">操作员账号</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public string FindTinvoiceList(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            // Each call gets its own data access object, and the finally block closes it whether
            // the join succeeds or throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                AdvanceDayBalanceStatisticDAO dao = new AdvanceDayBalanceStatisticDAO(data);
                // Passes type code 2 to the DAO's invoice-list query. FindFinvoiceList is
                // identical except that it passes 3. Only the first table of the result is read.
                DataSet ds = dao.FindinvoiceList(StartTime, EndTime, 2, operatorID);
                List<string> lists = new List<string>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A DBNull oldinvoice becomes an empty string, so it shows up as an empty slot
                    // in the joined text, for example "A1,,A3".
                    lists.Add(dr["oldinvoice"].ToString());
                }
                string[] str = lists.ToArray();
                // Rows "1001" and "1002" give "1001,1002". No rows gives an empty string, not
                // null.
                string info = string.Join(",", str);
                return info;
            }
            catch (Exception err)
            {
                // Every failure, including one from Open, reaches the caller only as a
                // LogonException. Callers must inspect InnerException to see the original type.
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// 补费发票
        /// </summary>
        /// <param name="operatorID">操作员账号</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public string FindFinvoiceList(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                AdvanceDayBalanceStatisticDAO dao = new AdvanceDayBalanceStatisticDAO(data);
                DataSet ds = dao.FindinvoiceList(StartTime, EndTime, 3, operatorID);
                List<string> lists = new List<string>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    lists.Add(dr["oldinvoice"].ToString());
                }
                string[] str = lists.ToArray();
                string info = string.Join(",", str);
                return info;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// 获取该操作员所有发票号
        /// </summary>
        /// <param name="operatorID">操作员账号</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindInvoiceID(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                AdvanceDayBalanceStatisticDAO dao = new AdvanceDayBalanceStatisticDAO(data);
                // Returns the DAO's DataSet unchanged.
                return dao.FindInvoiceID(operatorID, StartTime, EndTime);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindAllData(string operatorID, DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Open is called before the try, so an exception from Open is not wrapped as
            // LogonException and the finally's Close is not reached.
            data.Open();
            try
            {
                // The output schema is a string PayMode column followed by three count/money pairs
                // (Int32 and Decimal). Readers use these column names.
                DataTable dt = new DataTable("AdvanceDayBalanceStatistic");
                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "PayMode";
                dt.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Int32");
                dc.ColumnName = "InvoiceCount";
                dt.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Decimal");
                dc.ColumnName = "InvoiceMoney";
                dt.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Int32");
                dc.ColumnName = "BlankInvoiceCount";
                dt.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Decimal");
                dc.ColumnName = "BlankInvoiceMoney";
                dt.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Int32");
                dc.ColumnName = "ReturnInvoiceCount";
                dt.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.Decimal");
                dc.ColumnName = "ReturnInvoiceMoney";
                dt.Columns.Add(dc);

                AdvanceDayBalanceStatisticDAO dao = new AdvanceDayBalanceStatisticDAO(data);
                //1.取得全部支付方式
                DataSet dsp = dao.Findpaymode();
                DataRow drN;
                string payID = string.Empty;
                //1.统计退费记录条数和退费金额
                DataSet dsreturn = dao.FindInvoiceInfo(operatorID, StartTime, EndTime);
                //2.统计补费记录条数和补费金额
                DataSet dsBlank = dao.FindBlankInvoiceCount(operatorID, StartTime, EndTime);
                //3.统计作废记录条数和作废金额
                DataSet dsAbolish = dao.FindReturnInvoiceCount(operatorID, StartTime, EndTime);

                //退费记录条数和退费金额
                DataRow[] drReturn;
                //补费记录条数和补费金额
                DataRow[] drBlank;
                //作废记录条数和作废金额
                DataRow[] drAbolish;

                // Example: modes ("Cash", "1") and ("Card", "2"), with dsreturn holding only
                // PAYMODEID 1 with count 5 and money 120.50. The output is Cash 5 120.50 and Card
                // 0 0, and the other pairs are filled the same way.
                foreach (DataRow dr in dsp.Tables[0].Rows)
                {
                    drN = dt.NewRow();
                    drN["PayMode"] = dr["ChargeType"].ToString();
                    payID = dr["paymodeID"].ToString();

                    // DataTable.Select matches PAYMODEID against the mode ID as quoted text. Only
                    // the first matching row is used, so any further rows for the same mode are
                    // ignored.
                    drReturn = dsreturn.Tables[0].Select("PAYMODEID='" + payID + "'");
                    if (drReturn.Length > 0)
                    {
                        // Convert.ToInt32 or ToDecimal throws on a DBNull value, which ends the
                        // whole report as a LogonException.
                        drN["InvoiceCount"] = Convert.ToInt32(drReturn[0]["InvoiceCount"]);
                        drN["InvoiceMoney"] = Convert.ToDecimal(drReturn[0]["InvoiceMoney"]);
                    }
                    else
                    {
                        // The zero defaults keep every output cell non-null, so consumers can sum
                        // the columns without null checks.
                        drN["InvoiceCount"] = 0;
                        drN["InvoiceMoney"] = 0;
                    }

                    drBlank = dsBlank.Tables[0].Select("PAYMODEID='" + payID + "'");
                    if (drBlank.Length > 0)
                    {
                        drN["BlankInvoiceCount"] = Convert.ToInt32(drBlank[0]["BlankInvoiceCount"]);
                        drN["BlankInvoiceMoney"] = Convert.ToDecimal(drBlank[0]["BlankInvoiceMoney"]);
                    }
                    else
                    {
                        drN["BlankInvoiceCount"] = 0;
                        drN["BlankInvoiceMoney"] = 0;
                    }
                    // The set from FindReturnInvoiceCount fills the ReturnInvoice columns, while
                    // dsreturn above fills the plain InvoiceCount and InvoiceMoney columns.
                    drAbolish = dsAbolish.Tables[0].Select("PAYMODEID='" + payID + "'");
                    if (drAbolish.Length > 0)
                    {
                        drN["ReturnInvoiceCount"] = Convert.ToInt32(drAbolish[0]["ReturnInvoiceCount"]);
                        drN["ReturnInvoiceMoney"] = Convert.ToDecimal(drAbolish[0]["ReturnInvoiceMoney"]);
                    }
                    else
                    {
                        drN["ReturnInvoiceCount"] = 0;
                        drN["ReturnInvoiceMoney"] = 0;
                    }
                    dt.Rows.Add(drN);
                }
                // The table keeps the name AdvanceDayBalanceStatistic and is the only table in the
                // returned DataSet.
                return new DataSet() { Tables = { dt } };
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
