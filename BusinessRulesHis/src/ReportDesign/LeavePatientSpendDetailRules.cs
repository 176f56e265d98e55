/*
 * Builds a cost statement table for one patient stay, or for every row one office's queries
 * return, out of several charge queries on a data-access object. GetLeavePatientSpendData opens a
 * connection and empties the working table dt. It appends rows from the charge and drug queries
 * through InsertDataTable, which maps each query column position to a report column name. It can
 * then merge rows into summed rows and, in the single-patient case, stamps the patient header
 * values on every row. Finally it returns a sorted copy of the table in a new DataSet. The working
 * table and the header properties are instance state, so one instance must not serve two calls at
 * once.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// Builds one printable cost statement table from charge queries. The working table lives in
    /// the instance field and is emptied at the start of each call, so rows from an earlier call
    /// on the same instance are not merged, totalled or sorted with the new rows.
    /// </summary>
    public class LeavePatientSpendDetailRules
    {
        /// <summary>
        /// Working report table shared by every method of the instance. The constructor builds its
        /// schema once; GetLeavePatientSpendData clears and refills its rows on each call, and
        /// InsertDataTable appends to it.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Report query object, created anew inside each GetLeavePatientSpendData call on that
        /// call's open connection. It is kept in the field after the call returns, when that
        /// connection has been closed.
        /// </summary>
        private LeavePatientSpendDetailDAO reportDAO;

        #region 公共属性
        /// <summary>
        /// 标识患者住院过程
        /// </summary>
        private int _CURRENTINHOSMARK;
        /// <summary>
        /// This and the other header properties are assigned only in the single-patient branch of
        /// GetLeavePatientSpendData. They keep those values after the call, and office-mode calls
        /// leave them untouched.
        /// </summary>
        public int CURRENTINHOSMARK
        {
            get { return _CURRENTINHOSMARK; }
            set { _CURRENTINHOSMARK = value; }
        }

        /// <summary>
        /// 患者进入科室的日期
        /// </summary>
        private DateTime _InHosDate;
        public DateTime InHosDate
        {
            get { return _InHosDate; }
            set { _InHosDate = value; }
        }

        /// <summary>
        /// 患者离开科室的日期
        /// </summary>
        private DateTime _LeaveHosDate;
        public DateTime LeaveHosDate
        {
            get { return _LeaveHosDate; }
            set { _LeaveHosDate = value; }
        }

        /// <summary>
        /// 患者姓名
        /// </summary>
        private String _PatientName;
        public String PatientName
        {
            get { return _PatientName; }
            set { _PatientName = value; }
        }

        /// <summary>
        /// 患者床位号
        /// </summary>
        private String _BedID;
        public String BedID
        {
            get { return _BedID; }
            set { _BedID = value; }
        }

        /// <summary>
        /// 住院号
        /// </summary>
        private String _InHosID;
        public String InHosID
        {
            get { return _InHosID; }
            set { _InHosID = value; }
        }

        /// <summary>
        /// 医疗费用类别
        /// </summary>
        private String _FeeType;
        public String FeeType
        {
            get { return _FeeType; }
            set { _FeeType = value; }
        }

        /// <summary>
        /// 患者预交金额
        /// </summary>
        private Decimal _Advance;
        public Decimal Advance
        {
            get { return _Advance; }
            set { _Advance = value; }
        }

        /// <summary>
        /// 患者预交余额
        /// </summary>
        private Decimal _TotalMoney;
        public Decimal TotalMoney
        {
            get { return _TotalMoney; }
            set { _TotalMoney = value; }
        }

        /// <summary>
        /// 患者住院科室
        /// </summary>
        private String _InHosOffice;
        public String InHosOffice
        {
            get { return _InHosOffice; }
            set { _InHosOffice = value; }
        }
        #endregion

        /// <summary>
        /// 构造函数 创建DataTable结构
        /// </summary>
        public LeavePatientSpendDetailRules()
        {
            // The schema has to exist before the first call, because GetLeavePatientSpendData
            // clears dt.Rows and InsertDataTable calls dt.NewRow without checking that the table
            // is there.
            CreatDataTable();
        }

        /// <summary>
        /// 创建DataTable的结构
        /// </summary>
        private void CreatDataTable()
        {
            //创建DataTable
            dt = new DataTable("LeavePatientSpendDetailReport");

            //创建列
            DataColumn column1 = new DataColumn("InHosDate", Type.GetType("System.DateTime"));
            // The first ten columns carry header data that repeats on every row: dates, name,
            // office, bed, stay number, stay mark, fee type, advance and balance. In the
            // single-patient path they are filled after all merging is done.
            DataColumn column2 = new DataColumn("LeaveHosDate", Type.GetType("System.DateTime"));
            DataColumn column3 = new DataColumn("PatientName", Type.GetType("System.String"));
            DataColumn column8 = new DataColumn("InHosOffice", Type.GetType("System.String"));
            DataColumn column9 = new DataColumn("BedID", Type.GetType("System.String"));
            DataColumn column10 = new DataColumn("InHosID", Type.GetType("System.String"));
            DataColumn column11 = new DataColumn("CURRENTINHOSMARK", Type.GetType("System.Int32"));
            DataColumn column13 = new DataColumn("FeeType", Type.GetType("System.String"));
            DataColumn column14 = new DataColumn("Advance", Type.GetType("System.Decimal"));
            DataColumn column15 = new DataColumn("TotalMoney", Type.GetType("System.Decimal"));
            // The columns from here on hold the per-charge line data. Every query map in
            // GetLeavePatientSpendData points its positions at these names, so renaming a column
            // means changing each map too.
            DataColumn column16 = new DataColumn("invoiceitem", Type.GetType("System.String"));
            DataColumn column17 = new DataColumn("ITEM", Type.GetType("System.String"));
            DataColumn column19 = new DataColumn("UNIT", Type.GetType("System.String"));
            DataColumn column20 = new DataColumn("BUYPRICE", Type.GetType("System.Decimal"));
            DataColumn column21 = new DataColumn("AMOUNT", Type.GetType("System.Decimal"));
            DataColumn column22 = new DataColumn("SUMMONEY", Type.GetType("System.Decimal"));
            DataColumn column23 = new DataColumn("CHECKITEM", Type.GetType("System.String"));
            DataColumn column24 = new DataColumn("ACCOUNTSType", Type.GetType("System.String"));
            DataColumn column25 = new DataColumn("OPERATEDATE", Type.GetType("System.DateTime"));
            DataColumn column26 = new DataColumn("OCCURDATE", Type.GetType("System.DateTime"));
            DataColumn column27 = new DataColumn("EXECOFFICE", Type.GetType("System.String"));
            DataColumn column28 = new DataColumn("NMEDICARETYPE", Type.GetType("System.String"));
            DataColumn column29 = new DataColumn("DOSAGETYPE", Type.GetType("System.String"));
            DataColumn column30 = new DataColumn("UNITECODE", Type.GetType("System.String"));
            DataColumn column31 = new DataColumn("SPECS", Type.GetType("System.String"));
            DataColumn column32 = new DataColumn("SUMMARY", Type.GetType("System.String"));
            DataColumn column33 = new DataColumn("CODENO", Type.GetType("System.String"));
            DataColumn column34 = new DataColumn("DISCOUNTDEFRAY", Type.GetType("System.Decimal"));
            //添加列
            dt.Columns.Add(column1);
            // The order of the Add calls fixes the column order of dt, its clones and the returned
            // table. The query maps look columns up by name, so they do not depend on this order.
            dt.Columns.Add(column2);
            dt.Columns.Add(column3);
            dt.Columns.Add(column8);
            dt.Columns.Add(column9);
            dt.Columns.Add(column10);
            dt.Columns.Add(column11);
            dt.Columns.Add(column13);
            dt.Columns.Add(column14);
            dt.Columns.Add(column15);
            dt.Columns.Add(column16);
            dt.Columns.Add(column17);
            dt.Columns.Add(column19);
            dt.Columns.Add(column20);
            dt.Columns.Add(column21);
            dt.Columns.Add(column22);
            dt.Columns.Add(column23);
            dt.Columns.Add(column24);
            dt.Columns.Add(column25);
            dt.Columns.Add(column26);
            dt.Columns.Add(column27);
            dt.Columns.Add(column28);
            dt.Columns.Add(column29);
            dt.Columns.Add(column30);
            dt.Columns.Add(column31);
            dt.Columns.Add(column32);
            dt.Columns.Add(column33);
            dt.Columns.Add(column34);
        }

        /// <summary>
        /// 获取病人出院清单明细
        /// </summary>
        public DataSet GetLeavePatientSpendData(string InPatientID, string InHosOffice, DateTime StartTime, DateTime EndTime, int StatisticRefund, int StatisticExpenseDetail, int StatisticLeechdomDetail, int TotalRollExpense, int TotalExpense, int ShowZeroExpense, int InHosTime, int MidMark)
        {
            // Connection for this one call. It is opened inside the try so that the finally block
            // closes it on every path, including a failed Open.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                dataAccess.Open();

                // The report object is bound to the connection just opened. Rows are cleared
                // before any query runs, so an exception partway through leaves dt holding only
                // this call's partial rows.
                reportDAO = new LeavePatientSpendDetailDAO(dataAccess);
                dt.Rows.Clear();

                // An office value of "0" selects the single-patient statement, keyed by
                // InPatientID, InHosTime and MidMark. Any other value is passed as the office key
                // to the office queries, which ignore the patient arguments. A null office makes
                // Trim throw, and the catch rewraps that exception.
                if (InHosOffice.Trim() == "0")
                {
                    // The header values are fetched once here and stored in the properties instead
                    // of being read from the detail queries. They are written onto the rows only
                    // after both merge steps, because those steps group on columns that are still
                    // null at that point.
                    InHosID = InPatientID;
                    this.CURRENTINHOSMARK = InHosTime;
                    //需要的数据
                    this.InHosDate = reportDAO.GetInHosDate(InPatientID, InHosTime, MidMark);
                    this.LeaveHosDate = reportDAO.GetLeaveHosDate(InPatientID, InHosTime, MidMark);
                    this.PatientName = reportDAO.GetPatientName(InPatientID, InHosTime);
                    this.BedID = reportDAO.GetBedID(InPatientID, InHosTime);
                    this.FeeType = reportDAO.GetFeeType(InPatientID, InHosTime);
                    this.Advance = reportDAO.GetAdvance(InPatientID, InHosTime, MidMark);
                    this.TotalMoney = reportDAO.GetTotalMoney(InPatientID, InHosTime, MidMark);
                    this.InHosOffice = reportDAO.GetInHosOffice(InPatientID, InHosTime);

                    //判断
                    if (StatisticExpenseDetail == 0)
                    {
                        // Maps query column position to report column name for InsertDataTable.
                        // The query in this block must return exactly these 15 columns, in this
                        // order, so column 3 lands in BUYPRICE and column 14 in DISCOUNTDEFRAY. A
                        // result with more columns makes hash[j] null and fails the lookup.
                        Hashtable ht = new Hashtable();
                        ht.Add(0, "invoiceitem");
                        ht.Add(1, "ITEM");
                        ht.Add(2, "UNIT");
                        ht.Add(3, "BUYPRICE");
                        ht.Add(4, "AMOUNT");
                        ht.Add(5, "SUMMONEY");
                        ht.Add(6, "CHECKITEM");
                        ht.Add(7, "ACCOUNTSType");
                        ht.Add(8, "OPERATEDATE");
                        ht.Add(9, "OCCURDATE");
                        ht.Add(10, "EXECOFFICE");
                        ht.Add(11, "UNITECODE");
                        ht.Add(12, "SUMMARY");
                        ht.Add(13, "CODENO");
                        ht.Add(14, "DISCOUNTDEFRAY");

                        // With StatisticRefund 0, ShowZeroExpense picks the query: 1 takes the
                        // NOTZERO variant, which the inline comment says hides zero-amount
                        // charges, and any other value takes the INZERO variant. With
                        // StatisticRefund nonzero, the HZ query runs whatever ShowZeroExpense is.
                        if (StatisticRefund == 0)
                        {
                            if (ShowZeroExpense == 1)
                            {//不显示0金额的费用
                                this.InsertDataTable(ht, reportDAO.GetGRTFMXNOTZERO(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                            }
                            else
                            {//显示0金额的费用
                                this.InsertDataTable(ht, reportDAO.GetGRTFMXINZERO(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                            }
                        }
                        else
                        {//统计退费
                            this.InsertDataTable(ht, reportDAO.GetGRTFMXHZ(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                        }
                    }

                    // Exactly one drug query always runs. A value of 0 takes the detail queries
                    // with their 16-column map, which includes NMEDICARETYPE, DOSAGETYPE and
                    // SPECS. Any other value takes the NOTMX queries with the 14-column map below.
                    // The refund and zero-amount flags pick the variant the same way as for the
                    // charge rows.
                    if (StatisticLeechdomDetail == 0)
                    {
                        Hashtable ht = new Hashtable();
                        ht.Add(0, "invoiceitem");
                        ht.Add(1, "ITEM");
                        ht.Add(2, "UNIT");
                        ht.Add(3, "BUYPRICE");
                        ht.Add(4, "AMOUNT");
                        ht.Add(5, "SUMMONEY");
                        ht.Add(6, "CHECKITEM");
                        ht.Add(7, "OPERATEDATE");
                        ht.Add(8, "OCCURDATE");
                        ht.Add(9, "EXECOFFICE");
                        ht.Add(10, "NMEDICARETYPE");
                        ht.Add(11, "DOSAGETYPE");
                        ht.Add(12, "SPECS");
                        ht.Add(13, "SUMMARY");
                        ht.Add(14, "CODENO");
                        ht.Add(15, "DISCOUNTDEFRAY");

                        if (StatisticRefund == 0)
                        {
                            if (ShowZeroExpense == 1)
                            {
                                this.InsertDataTable(ht, reportDAO.GetGRYPMXNOTZERO(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                            }
                            else
                            {
                                this.InsertDataTable(ht, reportDAO.GetGRYPMXINZERO(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                            }
                        }
                        else
                        {
                            this.InsertDataTable(ht, reportDAO.GetGRYPMXHZ(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                        }
                    }
                    else
                    {
                        // This map has no CHECKITEM, NMEDICARETYPE, DOSAGETYPE or SPECS entry, so
                        // rows loaded through it leave those columns null. It does have
                        // ACCOUNTSType, which the rolling merge filters on.
                        Hashtable ht = new Hashtable();
                        ht.Add(0, "invoiceitem");
                        ht.Add(1, "ITEM");
                        ht.Add(2, "UNIT");
                        ht.Add(3, "BUYPRICE");
                        ht.Add(4, "AMOUNT");
                        ht.Add(5, "SUMMONEY");
                        ht.Add(6, "ACCOUNTSType");
                        ht.Add(7, "OPERATEDATE");
                        ht.Add(8, "OCCURDATE");
                        ht.Add(9, "EXECOFFICE");
                        ht.Add(10, "UNITECODE");
                        ht.Add(11, "SUMMARY");
                        ht.Add(12, "CODENO");
                        ht.Add(13, "DISCOUNTDEFRAY");

                        if (StatisticRefund == 0)
                        {
                            if (ShowZeroExpense == 1)
                            {
                                this.InsertDataTable(ht, reportDAO.GetGRYPNOTMXNOTZERO(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                            }
                            else
                            {
                                this.InsertDataTable(ht, reportDAO.GetGRYPNOTMXINZERO(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                            }
                        }
                        else
                        {
                            this.InsertDataTable(ht, reportDAO.GetGRYPNOTMXHZ(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
                        }
                    }

                    // A value of 0 collapses the rows whose ACCOUNTSType is the literal "滚动" into
                    // one row per distinct line. All other rows pass through unchanged. The merged
                    // rows are rebuilt in a clone and then swapped in for the originals.
                    if (TotalRollExpense == 0)
                    {
                        // Rows with equal values in every key column form one group, and AMOUNT,
                        // SUMMONEY and DISCOUNTDEFRAY are summed. Example: two matching rows with
                        // AMOUNT 2 and 3 and SUMMONEY 10 and 15 become one row with AMOUNT 5 and
                        // SUMMONEY 25. BUYPRICE is part of the key, so the same item at two prices
                        // stays as two rows.
                        var list = from row in dt.AsEnumerable()
                                   where row.Field<string>("ACCOUNTSType") == "滚动"
                                   group row by new
                                   {
                                       invoiceitem = row.Field<string>("invoiceitem"),
                                       ITEM = row.Field<string>("ITEM"),
                                       UNIT = row.Field<string>("UNIT"),
                                       BUYPRICE = row.Field<decimal>("BUYPRICE"),
                                       CHECKITEM = row.Field<string>("CHECKITEM"),
                                       ACCOUNTSType = row.Field<string>("ACCOUNTSType"),
                                       NMEDICARETYPE = row.Field<string>("NMEDICARETYPE"),
                                       DOSAGETYPE = row.Field<string>("DOSAGETYPE"),
                                       UNITECODE = row.Field<string>("UNITECODE"),
                                       SPECS = row.Field<string>("SPECS"),
                                       SUMMARY = row.Field<string>("SUMMARY"),
                                       CODENO = row.Field<string>("CODENO"),
                                       EXECOFFICE = row.Field<string>("EXECOFFICE")
                                   } into grp
                                   select new                                   
                                   {
                                       invoiceitem = grp.Key.invoiceitem,
                                       ITEM = grp.Key.ITEM,
                                       UNIT = grp.Key.UNIT,
                                       BUYPRICE = grp.Key.BUYPRICE,
                                       AMOUNT = grp.Sum(r => r.Field<decimal>("AMOUNT")),
                                       SUMMONEY = grp.Sum(r => r.Field<decimal>("SUMMONEY")),
                                       CHECKITEM = grp.Key.CHECKITEM,
                                       ACCOUNTSType = grp.Key.ACCOUNTSType,
                                       NMEDICARETYPE = grp.Key.NMEDICARETYPE,
                                       DOSAGETYPE = grp.Key.DOSAGETYPE,
                                       UNITECODE = grp.Key.UNITECODE,
                                       SPECS = grp.Key.SPECS,
                                       SUMMARY = grp.Key.SUMMARY,
                                       CODENO = grp.Key.CODENO,
                                       EXECOFFICE = grp.Key.EXECOFFICE,
                                       DISCOUNTDEFRAY = grp.Sum(r => r.Field<decimal>("DISCOUNTDEFRAY"))
                                   };
                        // Clone copies only the schema of dt, so dt_temp starts empty with
                        // identical columns. OPERATEDATE and OCCURDATE are neither keys nor sums,
                        // so every merged row leaves them null.
                        DataTable dt_temp = new DataTable();
                        dt_temp = dt.Clone();
                        foreach (var dtj in list)
                        {
                            var item = dtj;
                            DataRow insertRow = dt_temp.NewRow();
                            insertRow["invoiceitem"] = item.invoiceitem;
                            insertRow["ITEM"] = item.ITEM;
                            insertRow["UNIT"] = item.UNIT;
                            insertRow["BUYPRICE"] = item.BUYPRICE;
                            // The sum is turned into text and parsed back under the same culture,
                            // which gives the same decimal value. The column is already of type
                            // decimal.
                            insertRow["AMOUNT"] = Convert.ToDecimal(item.AMOUNT.ToString().Trim());
                            insertRow["SUMMONEY"] = Convert.ToDecimal(item.SUMMONEY.ToString().Trim());
                            insertRow["CHECKITEM"] = item.CHECKITEM;
                            insertRow["ACCOUNTSType"] = item.ACCOUNTSType;
                            insertRow["NMEDICARETYPE"] = item.NMEDICARETYPE;
                            insertRow["DOSAGETYPE"] = item.DOSAGETYPE;
                            insertRow["UNITECODE"] = item.UNITECODE;
                            insertRow["SPECS"] = item.SPECS;
                            insertRow["SUMMARY"] = item.SUMMARY;
                            insertRow["CODENO"] = item.CODENO;
                            insertRow["EXECOFFICE"] = item.EXECOFFICE;
                            insertRow["DISCOUNTDEFRAY"] = Convert.ToDecimal(item.DISCOUNTDEFRAY.ToString().Trim());
                            dt_temp.Rows.Add(insertRow);
                        }
                        dt_temp.AcceptChanges();

                        //删除原表DataTable的滚动数据
                        int i = dt.Rows.Count - 1;
                        // The loop walks from the last index down because RemoveAt shifts every
                        // later row up by one. With rows [rolling, rolling, other], i = 2 keeps
                        // the other row, i = 1 removes a rolling row, and i = 0 removes the
                        // remaining one without skipping any. A forward loop would skip the row
                        // that moves into the removed slot.
                        for (; i >= 0; i--)
                        {//必须这样依次删除
                            if (dt.Rows[i]["ACCOUNTSType"].ToString() == "滚动")
                                dt.Rows.RemoveAt(i);
                        }
                        // The AcceptChanges calls mark the remaining and imported rows Unchanged,
                        // so the returned table carries no pending row states.
                        dt.AcceptChanges();
                        //把新组上来的数据添加上去
                        foreach (DataRow dr in dt_temp.Rows)
                        {
                            // ImportRow copies each merged row into dt by column name. The two
                            // tables have the same schema, so every value lands in its own column.
                            // The merged rows end up after the rows that were not merged.
                            dt.ImportRow(dr);
                        }
                        dt.AcceptChanges();
                    }

                    // A value of 0 merges all rows, rolling or not, and replaces the whole table
                    // with the result. ACCOUNTSType is part of the key, so rows of different
                    // account types are never merged together. If the rolling merge also ran, its
                    // output is merged again here.
                    if (TotalExpense == 0)
                    {
                        // The key matches the rolling merge but has no ACCOUNTSType filter. The
                        // header columns are left out because they are still null in this path, so
                        // every row shares them anyway.
                        var list = from row in dt.AsEnumerable()
                                   group row by new
                                   {
                                       invoiceitem = row.Field<string>("invoiceitem"),
                                       ITEM = row.Field<string>("ITEM"),
                                       UNIT = row.Field<string>("UNIT"),
                                       BUYPRICE = row.Field<decimal>("BUYPRICE"),
                                       CHECKITEM = row.Field<string>("CHECKITEM"),
                                       ACCOUNTSType = row.Field<string>("ACCOUNTSType"),
                                       NMEDICARETYPE = row.Field<string>("NMEDICARETYPE"),
                                       DOSAGETYPE = row.Field<string>("DOSAGETYPE"),
                                       UNITECODE = row.Field<string>("UNITECODE"),
                                       SPECS = row.Field<string>("SPECS"),
                                       SUMMARY = row.Field<string>("SUMMARY"),
                                       CODENO = row.Field<string>("CODENO"),
                                       EXECOFFICE = row.Field<string>("EXECOFFICE")
                                   } into grp
                                   select new
                                   {
                                       invoiceitem = grp.Key.invoiceitem,
                                       ITEM = grp.Key.ITEM,
                                       UNIT = grp.Key.UNIT,
                                       BUYPRICE = grp.Key.BUYPRICE,
                                       AMOUNT = grp.Sum(r => r.Field<decimal>("AMOUNT")),
                                       SUMMONEY = grp.Sum(r => r.Field<decimal>("SUMMONEY")),
                                       CHECKITEM = grp.Key.CHECKITEM,
                                       ACCOUNTSType = grp.Key.ACCOUNTSType,
                                       NMEDICARETYPE = grp.Key.NMEDICARETYPE,
                                       DOSAGETYPE = grp.Key.DOSAGETYPE,
                                       UNITECODE = grp.Key.UNITECODE,
                                       SPECS = grp.Key.SPECS,
                                       SUMMARY = grp.Key.SUMMARY,
                                       CODENO = grp.Key.CODENO,
                                       EXECOFFICE = grp.Key.EXECOFFICE,
                                       DISCOUNTDEFRAY = grp.Sum(r => r.Field<decimal>("DISCOUNTDEFRAY"))
                                   };
                        DataTable dt_temp = new DataTable();
                        dt_temp = dt.Clone();
                        foreach (var dtj in list)
                        {
                            var item = dtj;
                            DataRow insertRow = dt_temp.NewRow();
                            insertRow["invoiceitem"] = item.invoiceitem;
                            insertRow["ITEM"] = item.ITEM;
                            insertRow["UNIT"] = item.UNIT;
                            insertRow["BUYPRICE"] = item.BUYPRICE;
                            insertRow["AMOUNT"] = Convert.ToDecimal(item.AMOUNT.ToString().Trim());
                            insertRow["SUMMONEY"] = Convert.ToDecimal(item.SUMMONEY.ToString().Trim());
                            insertRow["CHECKITEM"] = item.CHECKITEM;
                            insertRow["ACCOUNTSType"] = item.ACCOUNTSType;
                            insertRow["NMEDICARETYPE"] = item.NMEDICARETYPE;
                            insertRow["DOSAGETYPE"] = item.DOSAGETYPE;
                            insertRow["UNITECODE"] = item.UNITECODE;
                            insertRow["SPECS"] = item.SPECS;
                            insertRow["SUMMARY"] = item.SUMMARY;
                            insertRow["CODENO"] = item.CODENO;
                            insertRow["EXECOFFICE"] = item.EXECOFFICE;
                            insertRow["DISCOUNTDEFRAY"] = Convert.ToDecimal(item.DISCOUNTDEFRAY.ToString().Trim());
                            dt_temp.Rows.Add(insertRow);
                        }
                        dt_temp.AcceptChanges();

                        //删除原表的DataTable
                        dt.Rows.Clear();
                        // After the clear, dt holds only the merged rows. Like the rolling merge,
                        // they have null OPERATEDATE and OCCURDATE.
                        dt.AcceptChanges();
                        //把新组上来的数据添加上去
                        foreach (DataRow dr in dt_temp.Rows)
                        {
                            dt.ImportRow(dr);
                        }
                        dt.AcceptChanges();
                    }

                    // The header values fetched at the start are written into every row after both
                    // merges, so every row of one patient statement has identical header columns.
                    // If no query returned rows, the loop runs zero times and the table stays
                    // empty.
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["InHosDate"] = this.InHosDate;
                        dr["LeaveHosDate"] = this.LeaveHosDate;
                        dr["PatientName"] = this.PatientName;
                        dr["InHosOffice"] = this.InHosOffice;
                        dr["BedID"] = this.BedID;
                        dr["InHosID"] = this.InHosID;
                        dr["FeeType"] = this.FeeType;
                        dr["TotalMoney"] = this.TotalMoney;
                        dr["Advance"] = this.Advance;
                        dr["CURRENTINHOSMARK"] = this.CURRENTINHOSMARK;
                    }
                }
                else
                {
                    // In the office path the header columns come from each query row rather than
                    // from the properties. The maps therefore start with ten header positions
                    // before the line columns.
                    if (StatisticExpenseDetail == 0)
                    {
                        // This 25-entry map needs the query to return the ten header columns
                        // first, at positions 0 to 9, then the line columns. Entry 10 is written
                        // "Invoiceitem" while the column is named "invoiceitem"; the DataTable
                        // column lookup resolves it because it falls back to a case-insensitive
                        // match when no exact match exists.
                        Hashtable ht = new Hashtable();
                        ht.Add(0, "InHosDate");
                        ht.Add(1, "LeaveHosDate");
                        ht.Add(2, "PatientName");
                        ht.Add(3, "InHosOffice");
                        ht.Add(4, "BedID");
                        ht.Add(5, "InHosID");
                        ht.Add(6, "CURRENTINHOSMARK");
                        ht.Add(7, "FeeType");
                        ht.Add(8, "Advance");
                        ht.Add(9, "TotalMoney");
                        ht.Add(10, "Invoiceitem");
                        ht.Add(11, "ITEM");
                        ht.Add(12, "UNIT");
                        ht.Add(13, "BUYPRICE");
                        ht.Add(14, "AMOUNT");
                        ht.Add(15, "SUMMONEY");
                        ht.Add(16, "CHECKITEM");
                        ht.Add(17, "ACCOUNTSType");
                        ht.Add(18, "OPERATEDATE");
                        ht.Add(19, "OCCURDATE");
                        ht.Add(20, "EXECOFFICE");
                        ht.Add(21, "UNITECODE");
                        ht.Add(22, "SUMMARY");
                        ht.Add(23, "CODENO");
                        ht.Add(24, "DISCOUNTDEFRAY");

                        if (StatisticRefund == 0)
                        {
                            if (ShowZeroExpense == 1)
                            {//不显示0金额费用
                                // The office queries take only the office key and the time window.
                                // InPatientID, InHosTime and MidMark play no part in this branch.
                                this.InsertDataTable(ht, reportDAO.GetKSTFMXNOTZERO(InHosOffice, StartTime, EndTime).Tables[0]);
                            }
                            else
                            {//显示0金额费用
                                this.InsertDataTable(ht, reportDAO.GetKSTFMXINZERO(InHosOffice, StartTime, EndTime).Tables[0]);
                            }
                        }
                        else
                        {
                            this.InsertDataTable(ht, reportDAO.GetKSTFMXHZ(InHosOffice, StartTime, EndTime).Tables[0]);
                        }
                    }

                    // As in the patient path, one of the two drug queries always runs. The detail
                    // map has 26 entries and the NOTMX map has 24, each preceded by the same ten
                    // header positions.
                    if (StatisticLeechdomDetail == 0)
                    {
                        Hashtable ht = new Hashtable();
                        ht.Add(0, "InHosDate");
                        ht.Add(1, "LeaveHosDate");
                        ht.Add(2, "PatientName");
                        ht.Add(3, "InHosOffice");
                        ht.Add(4, "BedID");
                        ht.Add(5, "InHosID");
                        ht.Add(6, "CURRENTINHOSMARK");
                        ht.Add(7, "FeeType");
                        ht.Add(8, "Advance");
                        ht.Add(9, "TotalMoney");
                        ht.Add(10, "Invoiceitem");
                        ht.Add(11, "ITEM");
                        ht.Add(12, "UNIT");
                        ht.Add(13, "BUYPRICE");
                        ht.Add(14, "AMOUNT");
                        ht.Add(15, "SUMMONEY");
                        ht.Add(16, "CHECKITEM");
                        ht.Add(17, "OPERATEDATE");
                        ht.Add(18, "OCCURDATE");
                        ht.Add(19, "EXECOFFICE");
                        ht.Add(20, "NMEDICARETYPE");
                        ht.Add(21, "DOSAGETYPE");
                        ht.Add(22, "SPECS");
                        ht.Add(23, "SUMMARY");
                        ht.Add(24, "CODENO");
                        ht.Add(25, "DISCOUNTDEFRAY");

                        if (StatisticRefund == 0)
                        {
                            if (ShowZeroExpense == 1)
                            {
                                this.InsertDataTable(ht, reportDAO.GetKSYPMXNOTZERO(InHosOffice, StartTime, EndTime).Tables[0]);
                            }
                            else
                            {
                                this.InsertDataTable(ht, reportDAO.GetKSYPMXINZERO(InHosOffice, StartTime, EndTime).Tables[0]);
                            }
                        }
                        else
                        {
                            this.InsertDataTable(ht, reportDAO.GetKSYPMXHZ(InHosOffice, StartTime, EndTime).Tables[0]);
                        }
                    }
                    else
                    {
                        Hashtable ht = new Hashtable();
                        ht.Add(0, "InHosDate");
                        ht.Add(1, "LeaveHosDate");
                        ht.Add(2, "PatientName");
                        ht.Add(3, "InHosOffice");
                        ht.Add(4, "BedID");
                        ht.Add(5, "InHosID");
                        ht.Add(6, "CURRENTINHOSMARK");
                        ht.Add(7, "FeeType");
                        ht.Add(8, "Advance");
                        ht.Add(9, "TotalMoney");
                        ht.Add(10, "Invoiceitem");
                        ht.Add(11, "ITEM");
                        ht.Add(12, "UNIT");
                        ht.Add(13, "BUYPRICE");
                        ht.Add(14, "AMOUNT");
                        ht.Add(15, "SUMMONEY");
                        ht.Add(16, "ACCOUNTSType");
                        ht.Add(17, "OPERATEDATE");
                        ht.Add(18, "OCCURDATE");
                        ht.Add(19, "EXECOFFICE");
                        ht.Add(20, "UNITECODE");
                        ht.Add(21, "SUMMARY");
                        ht.Add(22, "CODENO");
                        ht.Add(23, "DISCOUNTDEFRAY");

                        if (StatisticRefund == 0)
                        {
                            if (ShowZeroExpense == 1)
                            {
                                this.InsertDataTable(ht, reportDAO.GetKSYPNOTMXNOTZERO(InHosOffice, StartTime, EndTime).Tables[0]);
                            }
                            else
                            {
                                this.InsertDataTable(ht, reportDAO.GetKSYPNOTMXINZERO(InHosOffice, StartTime, EndTime).Tables[0]);
                            }
                        }
                        else
                        {
                            this.InsertDataTable(ht, reportDAO.GetKSYPNOTMXHZ(InHosOffice, StartTime, EndTime).Tables[0]);
                        }
                    }

                    // Same merge as in the single-patient path, except that the key also holds the
                    // ten header columns. Rolling rows from different patients or stays are
                    // therefore never combined, and the header values carry over from the group
                    // key.
                    if (TotalRollExpense == 0)
                    {
                        var list = from row in dt.AsEnumerable()
                                   where row.Field<string>("ACCOUNTSType") == "滚动"
                                   group row by new
                                   {
                                       // Field<DateTime>, Field<int> and Field<decimal> read
                                       // non-nullable types. Every rolling row must therefore have
                                       // the dates, stay mark, advance, balance and BUYPRICE set,
                                       // or the read throws and the call fails through the catch
                                       // below.
                                       InHosDate = row.Field<DateTime>("InHosDate"),
                                       LeaveHosDate = row.Field<DateTime>("LeaveHosDate"),
                                       PatientName = row.Field<string>("PatientName"),
                                       InHosOffice = row.Field<string>("InHosOffice"),
                                       BedID = row.Field<string>("BedID"),
                                       InHosID = row.Field<string>("InHosID"),
                                       CURRENTINHOSMARK = row.Field<int>("CURRENTINHOSMARK"),
                                       FeeType = row.Field<string>("FeeType"),
                                       Advance = row.Field<decimal>("Advance"),
                                       TotalMoney = row.Field<decimal>("TotalMoney"),
                                       invoiceitem = row.Field<string>("invoiceitem"),
                                       ITEM = row.Field<string>("ITEM"),
                                       UNIT = row.Field<string>("UNIT"),
                                       BUYPRICE = row.Field<decimal>("BUYPRICE"),
                                       CHECKITEM = row.Field<string>("CHECKITEM"),
                                       ACCOUNTSType = row.Field<string>("ACCOUNTSType"),
                                       NMEDICARETYPE = row.Field<string>("NMEDICARETYPE"),
                                       DOSAGETYPE = row.Field<string>("DOSAGETYPE"),
                                       UNITECODE = row.Field<string>("UNITECODE"),
                                       SPECS = row.Field<string>("SPECS"),
                                       SUMMARY = row.Field<string>("SUMMARY"),
                                       CODENO = row.Field<string>("CODENO"),
                                       EXECOFFICE = row.Field<string>("EXECOFFICE")
                                   } into grp
                                   select new
                                   {
                                       InHosDate = grp.Key.InHosDate,
                                       LeaveHosDate = grp.Key.LeaveHosDate,
                                       PatientName = grp.Key.PatientName,
                                       InHosOffice = grp.Key.InHosOffice,
                                       BedID = grp.Key.BedID,
                                       InHosID = grp.Key.InHosID,
                                       CURRENTINHOSMARK = grp.Key.CURRENTINHOSMARK,
                                       FeeType = grp.Key.FeeType,
                                       Advance = grp.Key.Advance,
                                       TotalMoney = grp.Key.TotalMoney,
                                       invoiceitem = grp.Key.invoiceitem,
                                       ITEM = grp.Key.ITEM,
                                       UNIT = grp.Key.UNIT,
                                       BUYPRICE = grp.Key.BUYPRICE,
                                       AMOUNT = grp.Sum(r => r.Field<decimal>("AMOUNT")),
                                       SUMMONEY = grp.Sum(r => r.Field<decimal>("SUMMONEY")),
                                       CHECKITEM = grp.Key.CHECKITEM,
                                       ACCOUNTSType = grp.Key.ACCOUNTSType,
                                       NMEDICARETYPE = grp.Key.NMEDICARETYPE,
                                       DOSAGETYPE = grp.Key.DOSAGETYPE,
                                       UNITECODE = grp.Key.UNITECODE,
                                       SPECS = grp.Key.SPECS,
                                       SUMMARY = grp.Key.SUMMARY,
                                       CODENO = grp.Key.CODENO,
                                       EXECOFFICE = grp.Key.EXECOFFICE,
                                       DISCOUNTDEFRAY = grp.Sum(r => r.Field<decimal>("DISCOUNTDEFRAY"))
                                   };
                        DataTable dt_temp = new DataTable();
                        dt_temp = dt.Clone();
                        foreach (var dtk in list)
                        {
                            var item = dtk;
                            DataRow insertRow = dt_temp.NewRow();
                            // Each key value goes through text and back under the same culture
                            // before it is stored in the column of the same type. DateTime values
                            // are rebuilt from their text form, so precision that form does not
                            // show is lost.
                            insertRow["InHosDate"] = Convert.ToDateTime(item.InHosDate.ToString().Trim());
                            insertRow["LeaveHosDate"] = Convert.ToDateTime(item.LeaveHosDate.ToString().Trim());
                            insertRow["PatientName"] = item.PatientName;
                            insertRow["InHosOffice"] = item.InHosOffice;
                            insertRow["BedID"] = item.BedID;
                            insertRow["InHosID"] = item.InHosID;
                            insertRow["CURRENTINHOSMARK"] = Convert.ToInt32(item.CURRENTINHOSMARK.ToString().Trim());
                            insertRow["FeeType"] = item.FeeType;
                            insertRow["Advance"] = Convert.ToDecimal(item.Advance.ToString().Trim());
                            insertRow["TotalMoney"] = Convert.ToDecimal(item.TotalMoney.ToString().Trim());
                            insertRow["invoiceitem"] = item.invoiceitem;
                            insertRow["ITEM"] = item.ITEM;
                            insertRow["UNIT"] = item.UNIT;
                            insertRow["BUYPRICE"] = Convert.ToDecimal(item.BUYPRICE.ToString().Trim());
                            insertRow["AMOUNT"] = Convert.ToDecimal(item.AMOUNT.ToString().Trim());
                            insertRow["SUMMONEY"] = Convert.ToDecimal(item.SUMMONEY.ToString().Trim());
                            insertRow["CHECKITEM"] = item.CHECKITEM;
                            insertRow["ACCOUNTSType"] = item.ACCOUNTSType;
                            insertRow["NMEDICARETYPE"] = item.NMEDICARETYPE;
                            insertRow["DOSAGETYPE"] = item.DOSAGETYPE;
                            insertRow["UNITECODE"] = item.UNITECODE;
                            insertRow["SPECS"] = item.SPECS;
                            insertRow["SUMMARY"] = item.SUMMARY;
                            insertRow["CODENO"] = item.CODENO;
                            insertRow["EXECOFFICE"] = item.EXECOFFICE;
                            insertRow["DISCOUNTDEFRAY"] = Convert.ToDecimal(item.DISCOUNTDEFRAY.ToString().Trim());
                            dt_temp.Rows.Add(insertRow);
                        }
                        dt_temp.AcceptChanges();

                        //删除原表DataTable的滚动数据
                        int i = dt.Rows.Count - 1;
                        for (; i >= 0; i--)
                        {//必须这样依次删除
                            if (dt.Rows[i]["ACCOUNTSType"].ToString() == "滚动")
                                dt.Rows.RemoveAt(i);
                        }
                        dt.AcceptChanges();
                        //把新组上来的数据添加上去
                        foreach (DataRow dr in dt_temp.Rows)
                        {
                            dt.ImportRow(dr);
                        }
                        dt.AcceptChanges();
                    }

                    // A value of 0 merges every row per patient and line and replaces the table.
                    // This key, like the patient-path one, holds ACCOUNTSType and the header
                    // columns, so no merge crosses patients or account types.
                    if (TotalExpense == 0)
                    {
                        var list = from row in dt.AsEnumerable()
                                   group row by new
                                   {
                                       // The key holds the same columns as the rolling merge,
                                       // listed in a different order. The order does not change
                                       // which rows group together.
                                       LeaveHosDate = row.Field<DateTime>("LeaveHosDate"),
                                       invoiceitem = row.Field<string>("invoiceitem"),
                                       ITEM = row.Field<string>("ITEM"),
                                       UNIT = row.Field<string>("UNIT"),
                                       BUYPRICE = row.Field<decimal>("BUYPRICE"),
                                       CHECKITEM = row.Field<string>("CHECKITEM"),
                                       ACCOUNTSType = row.Field<string>("ACCOUNTSType"),
                                       InHosDate = row.Field<DateTime>("InHosDate"),
                                       PatientName = row.Field<string>("PatientName"),
                                       InHosOffice = row.Field<string>("InHosOffice"),
                                       BedID = row.Field<string>("BedID"),
                                       InHosID = row.Field<string>("InHosID"),
                                       CURRENTINHOSMARK = row.Field<int>("CURRENTINHOSMARK"),
                                       FeeType = row.Field<string>("FeeType"),
                                       Advance = row.Field<decimal>("Advance"),
                                       TotalMoney = row.Field<decimal>("TotalMoney"),
                                       NMEDICARETYPE = row.Field<string>("NMEDICARETYPE"),
                                       DOSAGETYPE = row.Field<string>("DOSAGETYPE"),
                                       UNITECODE = row.Field<string>("UNITECODE"),
                                       SPECS = row.Field<string>("SPECS"),
                                       SUMMARY = row.Field<string>("SUMMARY"),
                                       CODENO = row.Field<string>("CODENO"),
                                       EXECOFFICE = row.Field<string>("EXECOFFICE")
                                   } into grp
                                   select new
                                   {
                                       LeaveHosDate = grp.Key.LeaveHosDate,
                                       invoiceitem = grp.Key.invoiceitem,
                                       ITEM = grp.Key.ITEM,
                                       UNIT = grp.Key.UNIT,
                                       BUYPRICE = grp.Key.BUYPRICE,
                                       AMOUNT = grp.Sum(r => r.Field<decimal>("AMOUNT")),
                                       SUMMONEY = grp.Sum(r => r.Field<decimal>("SUMMONEY")),
                                       CHECKITEM = grp.Key.CHECKITEM,
                                       ACCOUNTSType = grp.Key.ACCOUNTSType,
                                       InHosDate = grp.Key.InHosDate,
                                       PatientName = grp.Key.PatientName,
                                       InHosOffice = grp.Key.InHosOffice,
                                       BedID = grp.Key.BedID,
                                       InHosID = grp.Key.InHosID,
                                       CURRENTINHOSMARK = grp.Key.CURRENTINHOSMARK,
                                       FeeType = grp.Key.FeeType,
                                       Advance = grp.Key.Advance,
                                       TotalMoney = grp.Key.TotalMoney,
                                       NMEDICARETYPE = grp.Key.NMEDICARETYPE,
                                       DOSAGETYPE = grp.Key.DOSAGETYPE,
                                       UNITECODE = grp.Key.UNITECODE,
                                       SPECS = grp.Key.SPECS,
                                       SUMMARY = grp.Key.SUMMARY,
                                       CODENO = grp.Key.CODENO,
                                       EXECOFFICE = grp.Key.EXECOFFICE,
                                       DISCOUNTDEFRAY = grp.Sum(r => r.Field<decimal>("DISCOUNTDEFRAY"))
                                   };
                        DataTable dt_temp = new DataTable();
                        dt_temp = dt.Clone();
                        foreach (var dtk in list)
                        {
                            var item = dtk;
                            DataRow insertRow = dt_temp.NewRow();
                            insertRow["InHosDate"] = Convert.ToDateTime(item.InHosDate.ToString().Trim());
                            insertRow["LeaveHosDate"] = Convert.ToDateTime(item.LeaveHosDate.ToString().Trim());
                            insertRow["PatientName"] = item.PatientName;
                            insertRow["InHosOffice"] = item.InHosOffice;
                            insertRow["BedID"] = item.BedID;
                            insertRow["InHosID"] = item.InHosID;
                            insertRow["CURRENTINHOSMARK"] = Convert.ToInt32(item.CURRENTINHOSMARK.ToString().Trim());
                            insertRow["FeeType"] = item.FeeType;
                            insertRow["Advance"] = Convert.ToDecimal(item.Advance.ToString().Trim());
                            insertRow["TotalMoney"] = Convert.ToDecimal(item.TotalMoney.ToString().Trim());
                            insertRow["invoiceitem"] = item.invoiceitem;
                            insertRow["ITEM"] = item.ITEM;
                            insertRow["UNIT"] = item.UNIT;
                            insertRow["BUYPRICE"] = Convert.ToDecimal(item.BUYPRICE.ToString().Trim());
                            insertRow["AMOUNT"] = Convert.ToDecimal(item.AMOUNT.ToString().Trim());
                            insertRow["SUMMONEY"] = Convert.ToDecimal(item.SUMMONEY.ToString().Trim());
                            insertRow["CHECKITEM"] = item.CHECKITEM;
                            insertRow["ACCOUNTSType"] = item.ACCOUNTSType;
                            insertRow["NMEDICARETYPE"] = item.NMEDICARETYPE;
                            insertRow["DOSAGETYPE"] = item.DOSAGETYPE;
                            insertRow["UNITECODE"] = item.UNITECODE;
                            insertRow["SPECS"] = item.SPECS;
                            insertRow["SUMMARY"] = item.SUMMARY;
                            insertRow["CODENO"] = item.CODENO;
                            insertRow["EXECOFFICE"] = item.EXECOFFICE;
                            insertRow["DISCOUNTDEFRAY"] = Convert.ToDecimal(item.DISCOUNTDEFRAY.ToString().Trim());
                            dt_temp.Rows.Add(insertRow);
                        }
                        dt_temp.AcceptChanges();

                        //删除原表的DataTable
                        dt.Rows.Clear();
                        dt.AcceptChanges();
                        //把新组上来的数据添加上去
                        foreach (DataRow dr in dt_temp.Rows)
                        {
                            dt.ImportRow(dr);
                        }
                        dt.AcceptChanges();
                    }
                }

                //排序
                DataSet result = new DataSet();
                // This runs in both branches. The sort is ascending by invoiceitem, then ITEM,
                // then OPERATEDATE; ASC applies only to OPERATEDATE, and the other two sort
                // ascending by default. Merged rows have a null OPERATEDATE, so within a matching
                // invoiceitem and ITEM they sort ahead of dated rows.
                DataView dv = new DataView(dt);
                dv.Sort = "invoiceitem,ITEM,OPERATEDATE ASC";
                // ToTable builds a new table holding the rows in view order. The DataSet therefore
                // does not share rows with dt, and the next call's Rows.Clear leaves an earlier
                // result intact.
                DataTable dt_temp_1 = dv.ToTable();
                result.Tables.Add(dt_temp_1);
                return result;
            }
            catch (Exception exp)
            {
                // Any failure is rethrown as LogonException with the original message, and the
                // original exception is kept as the inner exception.
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed even when the
                // exception is rethrown.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="hash">DataTable结构对应List的KeyValue</param>
        /// <param name="dbdt">要追加的List</param>
        private void InsertDataTable(Hashtable hash, DataTable dbdt)
        {
            // Appends each source row to dt as one new row. Source column j is written to the
            // report column named hash[j], trimmed. Report columns that no map entry names stay
            // null.
            for (int i = 0; i < dbdt.Rows.Count; i++)
            {
                DataRow insertRow = dt.NewRow();
                for (int j = 0; j < dbdt.Columns.Count; j++)
                {
                    // The conversion follows the source column's type, not the report column's.
                    // Example: a decimal source value 12.50 in column 3 becomes the text "12.50",
                    // which is parsed back and stored in BUYPRICE. A DBNull in an Int32, decimal
                    // or DateTime column turns into an empty string, and the Convert call rejects
                    // it with a FormatException.
                    if (dbdt.Columns[j].DataType == typeof(Int32))
                        insertRow[hash[j].ToString().Trim()] = Convert.ToInt32(dbdt.Rows[i][j].ToString().Trim());
                    else if (dbdt.Columns[j].DataType == typeof(decimal))
                        insertRow[hash[j].ToString().Trim()] = Convert.ToDecimal(dbdt.Rows[i][j].ToString().Trim());
                    else if (dbdt.Columns[j].DataType == typeof(DateTime))
                        insertRow[hash[j].ToString().Trim()] = Convert.ToDateTime(dbdt.Rows[i][j].ToString().Trim());
                    else
                        insertRow[hash[j].ToString().Trim()] = dbdt.Rows[i][j].ToString().Trim();
                }
                // Rows are added in source order, so rows from earlier queries in the same call
                // stay ahead of rows from later ones until the merges or the final sort reorder
                // them.
                dt.Rows.Add(insertRow);
            }
            // Marks every row in dt as Unchanged, including rows added by earlier InsertDataTable
            // calls in the same request.
            dt.AcceptChanges();
        }
    }
}
