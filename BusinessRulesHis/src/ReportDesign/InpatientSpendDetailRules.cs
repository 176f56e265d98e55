using System;
using System.Collections.Generic;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// Builds the printable cost statement of patients in hospital, for one patient or for every
    /// patient of one ward, from the charge queries of IInpatientSpendDetailDAO.
    /// </summary>
    public class InpatientSpendDetailRules
    {
        private DataTable dt;

        /// <summary>
        /// Patient header columns, in the order the ward queries return them before the item columns.
        /// </summary>
        private static readonly string[] HeadColumns = { "InHosDate", "PatientName", "InHosOffice", "BedID", "InHosID", "CURRENTINHOSMARK", "FeeType", "Advance", "TotalMoney" };
        /// <summary>
        /// Item columns of the charge queries, the drug detail queries and the drug summary queries, by position.
        /// </summary>
        private static readonly string[] ExpenseColumns = { "invoiceitem", "ITEM", "UNIT", "BUYPRICE", "AMOUNT", "SUMMONEY", "CHECKITEM", "ACCOUNTSType", "OPERATEDATE", "OCCURDATE", "EXECOFFICE", "UNITECODE", "SUMMARY", "CODENO" };
        private static readonly string[] LeechdomColumns = { "invoiceitem", "ITEM", "SPECS", "UNIT", "BUYPRICE", "AMOUNT", "SUMMONEY", "CHECKITEM", "OPERATEDATE", "OCCURDATE", "EXECOFFICE", "NMEDICARETYPE", "DOSAGETYPE", "SUMMARY", "CODENO" };
        private static readonly string[] LeechdomNotDetailColumns = { "invoiceitem", "ITEM", "UNIT", "BUYPRICE", "AMOUNT", "SUMMONEY", "ACCOUNTSType", "OPERATEDATE", "OCCURDATE", "EXECOFFICE", "UNITECODE", "SUMMARY", "CODENO" };

        /// <summary>
        /// 创建DataTable的结构
        /// </summary>
        private void CreatDataTable()
        {
            dt = new DataTable("InpatientSpendDetailReport");
            dt.Columns.Add("InHosDate", typeof(DateTime));
            dt.Columns.Add("PatientName", typeof(string));
            dt.Columns.Add("InHosOffice", typeof(string));
            dt.Columns.Add("BedID", typeof(string));
            dt.Columns.Add("InHosID", typeof(string));
            dt.Columns.Add("CURRENTINHOSMARK", typeof(int));
            dt.Columns.Add("FeeType", typeof(string));
            dt.Columns.Add("Advance", typeof(decimal));
            dt.Columns.Add("TotalMoney", typeof(decimal));
            dt.Columns.Add("invoiceitem", typeof(string));
            dt.Columns.Add("ITEM", typeof(string));
            dt.Columns.Add("UNIT", typeof(string));
            dt.Columns.Add("BUYPRICE", typeof(decimal));
            dt.Columns.Add("AMOUNT", typeof(decimal));
            dt.Columns.Add("SUMMONEY", typeof(decimal));
            dt.Columns.Add("CHECKITEM", typeof(string));
            dt.Columns.Add("ACCOUNTSType", typeof(string));
            dt.Columns.Add("OPERATEDATE", typeof(DateTime));
            dt.Columns.Add("OCCURDATE", typeof(DateTime));
            dt.Columns.Add("EXECOFFICE", typeof(string));
            dt.Columns.Add("NMEDICARETYPE", typeof(string));
            dt.Columns.Add("DOSAGETYPE", typeof(string));
            dt.Columns.Add("UNITECODE", typeof(string));
            dt.Columns.Add("SPECS", typeof(string));
            dt.Columns.Add("SUMMARY", typeof(string));
            dt.Columns.Add("CODENO", typeof(string));
        }

        /// <summary>
        /// 获取住院病人费用清单明细
        /// </summary>
        public DataSet GetInpatientSpendDetailReport(string inpatientID, string inHosOffice, DateTime startTime, DateTime endTime, int statisticRefund, int statisticExpenseDetail, int statisticLeechdomDetail, int totalRollExpense, int totalExpense, int showZeroExpense)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                CreatDataTable();

                // An office code of "0" selects one patient; any other value is a ward, and the
                // charges of all its patients from startTime to endTime are fetched.
                IInpatientSpendDetailDAO reportDAO;
                string[] head;
                object[] headValues = null;
                if (inHosOffice.Trim() == "0")
                {
                    InpatientDetailDAO inpatientDAO = new InpatientDetailDAO(dataAccess);
                    inpatientDAO.Init(inpatientID, startTime, endTime);
                    DataTable inHosDt = inpatientDAO.GetInHosRecodeData(inpatientID).Tables[0];
                    if (inHosDt.Rows.Count > 0)
                    {
                        DataRow record = inHosDt.Rows[0];
                        headValues = new object[] { record["ENTERHOSDATE"], record["PATIENTNAME"], inpatientDAO.GetInHosOffice(inpatientID), record["OFFICEBEDID"], inpatientID,
                            record["CURRENTINHOSMARK"], inpatientDAO.GetFreeType(inpatientID), record["ADVANCEMONEY"], record["TOTALCONSUMEMONEY"] };
                    }
                    reportDAO = inpatientDAO;
                    head = new string[0];
                }
                else
                {
                    reportDAO = new InHosOfficeDetailDAO(dataAccess);
                    reportDAO.Init(inHosOffice, startTime, endTime);
                    head = HeadColumns;
                }

                // The flags act when they equal 0: statisticRefund keeps refunded charges,
                // statisticExpenseDetail lists the charges, statisticLeechdomDetail lists the drugs
                // one by one (else their summary charges), totalRollExpense and totalExpense total
                // the rolling charges or all rows, and showZeroExpense keeps the netted zero rows.
                if (statisticExpenseDetail == 0)
                {
                    if (statisticRefund == 0)
                    {
                        if (showZeroExpense == 1)
                        {//不显示0金额的费用
                            this.InsertDataTable(head, ExpenseColumns, reportDAO.ExpenseDetailNotShowZero());
                        }
                        else
                        {//显示0金额的费用
                            this.InsertDataTable(head, ExpenseColumns, reportDAO.ExpenseDetailShowZero());
                        }
                    }
                    else
                    {//不统计退费
                        this.InsertDataTable(head, ExpenseColumns, reportDAO.ExpenseDetailNotRefund());
                    }
                }

                if (statisticLeechdomDetail == 0)
                {
                    if (statisticRefund == 0)
                    {
                        if (showZeroExpense == 1)
                        {
                            this.InsertDataTable(head, LeechdomColumns, reportDAO.LeechdomDetailNotShopZero());
                        }
                        else
                        {
                            this.InsertDataTable(head, LeechdomColumns, reportDAO.LeechdomDetailShopZero());
                        }
                    }
                    else
                    {
                        this.InsertDataTable(head, LeechdomColumns, reportDAO.LeechdomDetailNotRefund());
                    }
                }
                else
                {
                    if (statisticRefund == 0)
                    {
                        if (showZeroExpense == 1)
                        {
                            this.InsertDataTable(head, LeechdomNotDetailColumns, reportDAO.LeechdomNotDetailNotShopZero());
                        }
                        else
                        {
                            this.InsertDataTable(head, LeechdomNotDetailColumns, reportDAO.LeechdomNotDetailShopZero());
                        }
                    }
                    else
                    {
                        this.InsertDataTable(head, LeechdomNotDetailColumns, reportDAO.LeechdomNotDetailNotRefund());
                    }
                }

                // The one patient's header goes on every row before the totals, which keep it.
                if (headValues != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        for (int i = 0; i < HeadColumns.Length; i++)
                            dr[HeadColumns[i]] = headValues[i];
                    }
                }

                if (totalRollExpense == 0)
                {//合计滚动费用
                    this.TotalDataTable(true);
                }
                if (totalExpense == 0)
                {//合计全部费用
                    this.TotalDataTable(false);
                }

                //排序
                DataSet result = new DataSet();
                DataView dv = new DataView(dt);
                dv.Sort = "invoiceitem,ITEM,OPERATEDATE ASC";
                result.Tables.Add(dv.ToTable());
                return result;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 插入数据: source column j goes to head[j], and the columns after the head to columns.
        /// </summary>
        private void InsertDataTable(string[] head, string[] columns, DataSet data)
        {
            DataTable dbdt = data.Tables[0];
            foreach (DataRow dbRow in dbdt.Rows)
            {
                DataRow insertRow = dt.NewRow();
                for (int j = 0; j < dbdt.Columns.Count; j++)
                {
                    string column = j < head.Length ? head[j] : columns[j - head.Length];
                    insertRow[column] = dbRow[j] is string ? ((string)dbRow[j]).Trim() : dbRow[j];
                }
                dt.Rows.Add(insertRow);
            }
        }

        /// <summary>
        /// 合计费用: rows that agree on every column but AMOUNT, SUMMONEY and the two dates become one
        /// row with AMOUNT and SUMMONEY summed and no dates. rollOnly limits this to the rolling
        /// charges (ACCOUNTSType "滚动"); the other rows stay as they are.
        /// </summary>
        private void TotalDataTable(bool rollOnly)
        {
            DataTable dt_temp = dt.Clone();
            Dictionary<string, DataRow> groups = new Dictionary<string, DataRow>();
            foreach (DataRow dr in dt.Rows)
            {
                if (rollOnly && dr["ACCOUNTSType"].ToString() != "滚动")
                {
                    dt_temp.ImportRow(dr);
                    continue;
                }
                string key = string.Empty;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName != "AMOUNT" && dc.ColumnName != "SUMMONEY" && dc.ColumnName != "OPERATEDATE" && dc.ColumnName != "OCCURDATE")
                        key += dr[dc].ToString() + "\t";
                }
                DataRow total;
                if (!groups.TryGetValue(key, out total))
                {
                    total = dt_temp.NewRow();
                    total.ItemArray = dr.ItemArray;
                    total["OPERATEDATE"] = DBNull.Value;
                    total["OCCURDATE"] = DBNull.Value;
                    total["AMOUNT"] = 0m;
                    total["SUMMONEY"] = 0m;
                    dt_temp.Rows.Add(total);
                    groups.Add(key, total);
                }
                total["AMOUNT"] = (decimal)total["AMOUNT"] + (decimal)dr["AMOUNT"];
                total["SUMMONEY"] = (decimal)total["SUMMONEY"] + (decimal)dr["SUMMONEY"];
            }
            dt = dt_temp;
        }
    }
}
