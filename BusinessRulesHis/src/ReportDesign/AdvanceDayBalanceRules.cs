/*
 * Builds a day balance table with one row per operator and charge type for a time range, holding
 * invoice counts and money totals. GetDayBalanceReportData opens a connection, binds a new
 * AdvanceDayBalanceDAO to it and loads the operator ids and charge types into fields. It then
 * calls DayBalanceReportAcl, which reads those fields and the DAO to fill the shared table. The
 * schema is built once in the constructor, while the rows are cleared and rebuilt on every query,
 * so two overlapping queries on one instance would share the same table and fields. Failures are
 * rethrown as LogonException with the original message and inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EntityDAO.His.ReportDesign;
using Sylatro.Data;
using Sylatro.Framework.Common;
using System.Collections;


namespace BusinessRules.His.ReportDesign
{
    public class AdvanceDayBalanceRules
    {
        /// <summary>
        /// Reused by every query. Only its rows change, and callers receive copies of it.
        /// </summary>
        private DataTable dt;  //定义DataTable
        /// <summary>
        /// Replaced on each query and bound to that query's connection, which is closed when
        /// GetDayBalanceReportData returns.
        /// </summary>
        private AdvanceDayBalanceDAO reportDAO;  //定义查询；类
        /// <summary>
        /// Operator ids for the queried range. Each one is trimmed before it is passed to the DAO.
        /// </summary>
        private List<string> _OperatorList;  //定义操作员列表
        /// <summary>
        /// Each key is the charge type code passed to the DAO count and money queries. Each value
        /// is the text written to the Paymode column.
        /// </summary>
        private Hashtable _CharegTypeHash;   //哈希表，存放收费类型

        #region AdvanceDayBalanceRules 构造函数
        /// <summary>
        /// AdvanceDayBalanceRules 构造函数，调用创建报表数据结构方法
        /// </summary>
        public AdvanceDayBalanceRules()
        {
            // The schema must exist before DayBalanceReportAcl clears and fills dt.
            CreatDataTable();
        }
        #endregion

        #region  CreatDataTable() 创建表头
        /// <summary>
        /// 创建报表数据结构，表头
        /// </summary>
        private void  CreatDataTable()
        {
            // Eight columns: operator name and pay mode as text, three invoice counts as int and
            // three money amounts as decimal. DayBalanceReportAcl fills them under these exact
            // names.
            dt = new DataTable("DayBalanceReport");
            DataColumn OperatorCol = new DataColumn("Operator",typeof(string));
            DataColumn PaymodeCol = new DataColumn("Paymode",typeof(string));
            DataColumn InvoiceCountAllCol = new DataColumn("InvoiceCountAll",typeof(int));
            DataColumn FInvoiceCountCol = new DataColumn("FInvoiceCount",typeof(int));
            DataColumn TInvoiceCountCol = new DataColumn("TInvoiceCount",typeof(int));
            DataColumn InvoiceMoneyCol = new DataColumn("InvoiceMoney",typeof(decimal));
            DataColumn FInvoiceMoneyCol = new DataColumn("FInvoiceMoney",typeof(decimal));
            DataColumn TInvoiceMoneyCol = new DataColumn("TInvoiceMoney",typeof(decimal));
            dt.Columns.Add(OperatorCol);
            dt.Columns.Add(PaymodeCol);
            dt.Columns.Add(InvoiceCountAllCol);
            dt.Columns.Add(FInvoiceCountCol);
            dt.Columns.Add(TInvoiceCountCol);
            dt.Columns.Add(InvoiceMoneyCol);
            dt.Columns.Add(FInvoiceMoneyCol);
            dt.Columns.Add(TInvoiceMoneyCol);
           
        }
        #endregion

        #region GetDayBalanceReportData(查询起止时间) 查询数据库,返回数据集
        /// <summary>
        /// 查询日报表数据,时间范围
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>返回数据集</returns>
        public DataSet GetDayBalanceReportData(DateTime StartTime, DateTime EndTime)
        {
          
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            

            try
            {
                dataAccess.Open();
                reportDAO = new AdvanceDayBalanceDAO(dataAccess);

                // Both collections are loaded before the calculation because DayBalanceReportAcl
                // reads them from fields, not from parameters.
                _OperatorList = reportDAO.GetOperatorList(StartTime, EndTime);//查询操作员
                _CharegTypeHash = reportDAO.GetChargeType();//查询收费类型

                
                DayBalanceReportAcl(StartTime, EndTime);//计算报表数值

                // A copy of the table is returned each time; a later call does not clear rows a
                // caller may still hold.
                return new DataSet
                {
                    Tables =
                    {
                        dt.Copy()
                    }
                };
            }
            catch (Exception ext)
            {
                // Errors already wrapped by DayBalanceReportAcl are wrapped again here, so the
                // caller sees a LogonException whose inner exception is another LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ext.Message, ext);
            }
            finally
            {
                // Runs on success and on failure alike, after the copy has been made.
                dataAccess.Close();
            }
        }
        #endregion

        #region DayBalanceReportAcl(时间范围) 计算报表数值
        /// <summary>
        /// 计算报表数值
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        public void DayBalanceReportAcl(DateTime StartTime, DateTime EndTime)
        {
            // This method requires _OperatorList, _CharegTypeHash and reportDAO to be set and the
            // connection to be open, which GetDayBalanceReportData arranges. If it is called alone
            // before that, the Count check below fails on a null field and the error is rethrown
            // as LogonException. Clearing first keeps rows from a previous query out of this one.
            dt.Rows.Clear();
            string Operator = "";
            string Paymode = "";
            int InvoiceCountAll = 0;
            int FInvoiceCount = 0;
            int TInvoiceCount = 0;
            decimal InvoiceMoney = 0;
            decimal FInvoiceMoney = 0;
            decimal TInvoiceMoney = 0;

            try
            {
                // With no operators or no charge types, the table stays empty and an empty copy is
                // returned.
                if (_OperatorList.Count > 0 && _CharegTypeHash.Count > 0)
                {
                    // Produces at most operators × charge types rows, each costing seven DAO
                    // calls; for example, 3 operators and 2 charge types give up to 6 rows and 42
                    // calls. Hashtable enumeration order is not defined, so pay modes may appear
                    // in any order under an operator.
                    for (int i = 0; i < _OperatorList.Count; i++)
                    {
                        DataRow drNew;
                        foreach (DictionaryEntry drItem in _CharegTypeHash)
                        {
                            drNew = dt.NewRow();
                            // The name lookup runs again for each charge type, even though it
                            // depends only on the operator.
                            Operator = reportDAO.GetOperatorName(_OperatorList[i].Trim());
                            Paymode = drItem.Value.ToString().Trim();
                            InvoiceCountAll = reportDAO.GetInvoiceCountAll(_OperatorList[i].Trim(), drItem.Key.ToString().Trim(), StartTime, EndTime);
                            FInvoiceCount = reportDAO.GetFInvoiceCount(_OperatorList[i].Trim(), drItem.Key.ToString().Trim(), StartTime, EndTime);
                            TInvoiceCount = reportDAO.GetTInvoiceCount(_OperatorList[i].Trim(), drItem.Key.ToString().Trim(), StartTime, EndTime);
                            InvoiceMoney = reportDAO.GetInvoiceMoney(_OperatorList[i].Trim(), drItem.Key.ToString().Trim(), StartTime, EndTime);
                            FInvoiceMoney = reportDAO.GetFInvoiceMoney(_OperatorList[i].Trim(), drItem.Key.ToString().Trim(), StartTime, EndTime);
                            TInvoiceMoney = reportDAO.GetTInvoiceMoney(_OperatorList[i].Trim(), drItem.Key.ToString().Trim(), StartTime, EndTime);
                            drNew["Operator"] = Operator;
                            drNew["Paymode"] = Paymode;
                            drNew["InvoiceCountAll"] = InvoiceCountAll;
                            drNew["FInvoiceCount"] = FInvoiceCount;
                            drNew["TInvoiceCount"] = TInvoiceCount;
                            drNew["InvoiceMoney"] = InvoiceMoney;
                            drNew["FInvoiceMoney"] = FInvoiceMoney;
                            drNew["TInvoiceMoney"] = TInvoiceMoney;
                            // A row with no invoices at all is not added, and the detached row
                            // from NewRow is discarded. The filter uses only this total, not the
                            // split counts or money.
                            if (InvoiceCountAll != 0)
                            {
                                dt.Rows.Add(drNew);//加行
                                // Marks the added row as unchanged, so the table carries no
                                // pending changes into the copy.
                                dt.AcceptChanges();//表头保存
                            }

                         }
                   }

                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        #endregion


    }
}
