/*
 * Builds the print data for a spending summary report on discharged patients, in one of two modes
 * chosen by the office code argument. In per-patient mode ("0") it fetches each header value
 * through the DAO into this object's properties, copies the fee-item rows into a new table, then
 * stamps the header values onto every row. In office mode it copies rows from the DAO that already
 * carry the patient details. Both modes share the private dt field: a Creat* method must replace
 * it before the matching Insert* method fills it. The result is a copy of dt sorted by InHosID,
 * placed in a new DataSet, and one data access object is opened per call and closed in finally.
 */
using System;

using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// 出院病人花费汇总表规则层
    /// </summary>
    public class LeavePatientSpendSumRules
    {
        /// <summary>
        /// 操作数据集
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// 出院病人花费汇总表报表DAO
        /// </summary>
        private LeavePatientSpendSumDAO reportDAO;

        /// <summary>
        /// 病人入院日期
        /// </summary>
        private DateTime _InHosDate;

        /// <summary>
        /// Set in per-patient mode from GetInHosDate (ID, visit number, MidMark) and copied into
        /// every report row.
        /// </summary>
        public DateTime InHosDate
        {
            get { return _InHosDate; }
            set { _InHosDate = value; }
        }

        /// <summary>
        /// 病人出院日期
        /// </summary>
        private DateTime _LeaveHosDate;

        public DateTime LeaveHosDate
        {
            get { return _LeaveHosDate; }
            set { _LeaveHosDate = value; }
        }

        /// <summary>
        /// 当前住院次数
        /// </summary>
        private int _CURRENTINHOSMARK;

        /// <summary>
        /// Holds the InHosTime argument as given, with no lookup, and is written to the
        /// currentinhosmark column.
        /// </summary>
        public int CURRENTINHOSMARK
        {
            get { return _CURRENTINHOSMARK; }
            set { _CURRENTINHOSMARK = value; }
        }

        /// <summary>
        /// 病人姓名
        /// </summary>
        private string _PatientName;

        public string PatientName
        {
            get { return _PatientName; }
            set { _PatientName = value; }
        }

        /// <summary>
        /// 病人床位号
        /// </summary>
        private string _BedID;

        public string BedID
        {
            get { return _BedID; }
            set { _BedID = value; }
        }

        /// <summary>
        /// 病人住院号
        /// </summary>
        private string _InHosID;

        public string InHosID
        {
            get { return _InHosID; }
            set { _InHosID = value; }
        }

        /// <summary>
        /// 费别
        /// </summary>
        private string _FeeType;

        public string FeeType
        {
            get { return _FeeType; }
            set { _FeeType = value; }
        }

        /// <summary>
        /// 预缴款（预交款）
        /// </summary>
        private decimal _Advance;

        public decimal Advance
        {
            get { return _Advance; }
            set { _Advance = value; }
        }

        /// <summary>
        /// 实际花销
        /// </summary>
        private decimal _TotalMoney;

        public decimal TotalMoney
        {
            get { return _TotalMoney; }
            set { _TotalMoney = value; }
        }

        /// <summary>
        /// 描述：当前病区
        /// </summary>
        private string _inhosOffice;
        /// <summary>
        /// A separate property with its own field from InHosOffice, which differs only in letter
        /// case; the report code reads and writes InHosOffice.
        /// </summary>
        public string InhosOffice
        {
            get
            {
                return _inhosOffice;
            }
            set
            {
                _inhosOffice = value;
            }
        }

        /// <summary>
        /// 住院天数
        /// </summary>
        private int _inHosDays;

        public int InHosDays
        {
            get { return _inHosDays; }
            set { _inHosDays = value; }
        }


        /// <summary>
        /// 退现
        /// </summary>
        private decimal _CashRefund;

        /// <summary>
        /// Fetched with MidMark in per-patient mode; it overwrites the 0 that InsertDataTableGR
        /// puts in each row, because the stamping loop runs after the insert.
        /// </summary>
        public decimal CashRefund
        {
            get { return _CashRefund; }
            set { _CashRefund = value; }
        }

        private string _InHosOffice;
        /// <summary>
        /// Filled from GetInHosOffice using only the ID and the visit number, then written to the
        /// lower-case inhosOffice column of each row.
        /// </summary>
        public string InHosOffice
        {
            get
            {
                return _InHosOffice;
            }
            set
            {
                _InHosOffice = value;
            }
        }
        #region 获取查询打印数据


        /// <summary>
        /// 描述：获取出院病人花费汇总表打印数据。
        /// </summary>
        /// <param name="InPatientID">住院病人ID</param>
        /// <param name="inhosOffice">科室代码</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="InHosTime">住院次数</param>
        public DataSet GetLeavePatientSpendSumData(string InPatientID, string inhosOffice, DateTime StartTime, DateTime EndTime, int InHosTime, int MidMark)
        {
            //实例化中间件服务对象
            IDataAccess m_hisDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // A new DataSet is built on each call and holds a copy of dt, so later calls that
            // replace dt leave the returned data unchanged.
            DataSet ds = new DataSet();
            // Any failure in opening, in DAO queries or in value conversion ends up in the catch
            // block below; the finally block closes the connection either way.
            try
            {
                //数据库打开连接
                m_hisDataAccess.Open();

                //实例化住院病人费用明细报表统计DAO
                reportDAO = new LeavePatientSpendSumDAO(m_hisDataAccess);

                DataView dv;
                DataTable dvds;

                // The trimmed code "0" selects the single-patient report; any other value is
                // passed to GetKSsum as an office code, and a null code throws inside the try.
                if (inhosOffice.Trim() == "0")
                {
                    ds.Tables.Clear();
                    // Must run before InsertDataTableGR, because it replaces dt with an empty
                    // table of the personal layout; otherwise rows would go into the previous
                    // call's table.
                    CreatDataTableGR();
                  
                    //获取该病人的基本信息
                    InHosID = InPatientID;
                    // Each getter below is a separate DAO query; MidMark goes only to the date,
                    // money, day and refund lookups, and StartTime and EndTime are used only by
                    // GetGRsum.
                    CURRENTINHOSMARK = InHosTime;
                    InHosDate = reportDAO.GetInHosDate(InPatientID, InHosTime, MidMark);
                    LeaveHosDate = reportDAO.GetLeaveHosDate(InPatientID, InHosTime, MidMark);
                    PatientName = reportDAO.GetPatientName(InPatientID, InHosTime);
                    BedID = reportDAO.GetBedID(InPatientID, InHosTime);
                    FeeType = reportDAO.GetFeeType(InPatientID, InHosTime);
                    Advance = reportDAO.GetAdvance(InPatientID, InHosTime, MidMark);
                    TotalMoney = reportDAO.GetTotalMoney(InPatientID, InHosTime, MidMark);
                    InHosOffice = reportDAO.GetInHosOffice(InPatientID, InHosTime);
                    InHosDays = reportDAO.GetinHosDays(InPatientID, InHosTime,MidMark);
                    CashRefund = reportDAO.GetCashRefund(InPatientID, InHosTime, MidMark);
                  
                    //获取该病人的出院病人花费汇总表数据
                    InsertDataTableGR(reportDAO.GetGRsum(InPatientID, InHosTime, StartTime, EndTime, MidMark).Tables[0]);
     
                    // Copies the header values onto every fee-item row so the report can read them
                    // from any row; for example, 3 fee items give 3 rows with the same name, dates
                    // and refund. With no fee items the table stays empty and the header values
                    // appear only in the properties.
                    foreach (DataRow dr in dt.Rows)
                    {
              
                        dr["LeaveHosDate"] = LeaveHosDate;
                        dr["InHosDate"] = InHosDate;
                        dr["PatientName"] = PatientName;
                        dr["inhosOffice"] = InHosOffice;
                        dr["BedID"] = BedID;
                        dr["InHosID"] = InHosID;
                        dr["FeeType"] = FeeType;
                        dr["TotalMoney"] = TotalMoney;
                        dr["Advance"] = Advance;
                        dr["currentinhosmark"] = CURRENTINHOSMARK;
                        dr["CashRefund"] = CashRefund;
                    }
               
                    // In this branch every row has the same InHosID, so the sort does not group
                    // anything; ToTable then copies the rows into a new table with the same
                    // columns.
                    dv = new DataView(dt);
                    dv.Sort = "InHosID ASC";//对数据集进行排序排序、允许重复条目
                    dvds = dv.ToTable(); //产生间接表
                    ds.Tables.Add(dvds);
                }
                else
                {
                    //清空数据集，重新创建科室数据集
                    ds.Tables.Clear();
                    CreatDataTableKS();
                    // Uses only the office code and the time range; InPatientID, InHosTime and
                    // MidMark play no part here, and the header properties are not updated.
                    InsertDataTableKS(reportDAO.GetKSsum(inhosOffice, StartTime, EndTime).Tables[0]);

                    // Groups each patient's rows by InHosID, which is a string column, so the
                    // order is textual: "10" sorts before "9".
                    dv = new DataView(dt);
                    dv.Sort = "InHosID ASC";//对数据集进行排序排序、允许重复条目
                    dvds = dv.ToTable(); //产生间接表
                    ds.Tables.Add(dvds);
                }

                return ds;
            }
            catch (Exception e)
            {
                // Wraps every failure, conversion errors included, in LogonException with the same
                // message and keeps the original exception as the inner one.
                throw new LogonException(e.Message, e);
            }

            finally
            {
                //关闭数据库的连接
                m_hisDataAccess.Close();

            }
        }
        #endregion

        #region 创建操作数据集
        /// <summary>
        /// 描述：创建个人操作数据集
        /// </summary>
        private void CreatDataTableGR()
        {
            // A new table is built on each call, so columns never pile up across repeated calls on
            // the same instance.
            dt = null;
            //创建个人操作数据集的DataTable
            dt = new DataTable("LeavePatientSpendSumGRReport");

            //定义入院日期字段
            DataColumn dcinhosdate = new DataColumn("InHosDate", typeof(DateTime));
            //定义出院日期字段
            DataColumn dcinleavedate = new DataColumn("LeaveHosDate", typeof(DateTime));
            //定义姓名字段
            DataColumn dcPatientName = new DataColumn("PatientName", typeof(string));
            //定义当前科室
            DataColumn dcinhosoffice = new DataColumn("inhosOffice", typeof(string));
            //定义床号
            DataColumn dcBedID = new DataColumn("BedID", typeof(string));
            //定义住院号
            DataColumn dcinhosid = new DataColumn("InHosID", typeof(string));
            //定义住院次数
            DataColumn dccurrentinhosmark = new DataColumn("currentinhosmark", typeof(int));
            //定义费别
            DataColumn dcFeeType = new DataColumn("FeeType", typeof(string));
            //定义押金
            DataColumn dcAdvance = new DataColumn("Advance", typeof(decimal));
            //定义累计花费
            DataColumn dcTatolMoney = new DataColumn("TotalMoney", typeof(decimal));
            //定义"费用项目"
            DataColumn dcItemName = new DataColumn("invoiceitem", typeof(string));
            //定义"小计"
            DataColumn dcItemTotalMoney = new DataColumn("Money", typeof(decimal));
            //定义"退现"
            DataColumn dcCashRefund = new DataColumn("CashRefund", typeof(decimal));

            //添加定义的字段
            dt.Columns.Add(dcinhosdate);
            // This column order becomes the column order of the returned table, because ToTable
            // keeps the source layout.
            dt.Columns.Add(dcinleavedate);
            dt.Columns.Add(dcPatientName);
            dt.Columns.Add(dcinhosoffice);
            dt.Columns.Add(dcBedID);
            dt.Columns.Add(dcinhosid);
            dt.Columns.Add(dccurrentinhosmark);
            dt.Columns.Add(dcFeeType);
            dt.Columns.Add(dcAdvance);
            dt.Columns.Add(dcTatolMoney);
            dt.Columns.Add(dcItemName);
            dt.Columns.Add(dcItemTotalMoney);
            dt.Columns.Add(dcCashRefund);
        }

        /// <summary>
        /// 描述：创建科室操作数据集
        /// </summary>
        private void CreatDataTableKS()
        {
            dt = null;
            //创建科室操作数据集的DataTable
            dt = new DataTable("LeavePatientSpendSumKSReport");

            //定义入院日期字段
            DataColumn dcinhosdate = new DataColumn("InHosDate", typeof(DateTime));
            //定义出院日期字段
            DataColumn dcinleavedate = new DataColumn("LeaveHosDate", typeof(DateTime));
            //定义姓名字段
            DataColumn dcPatientName = new DataColumn("PatientName", typeof(string));
            //定义当前科室
            DataColumn dcinhosoffice = new DataColumn("inhosOffice", typeof(string));
            //定义床号
            DataColumn dcBedID = new DataColumn("BedID", typeof(string));
            //定义住院号
            DataColumn dcinhosid = new DataColumn("InHosID", typeof(string));
            //定义住院次数
            DataColumn dccurrentinhosmark = new DataColumn("currentinhosmark", typeof(int));
            //定义费别
            DataColumn dcFeeType = new DataColumn("FeeType", typeof(string));
            //定义押金
            DataColumn dcAdvance = new DataColumn("Advance", typeof(decimal));
            //定义累计花费
            DataColumn dcTatolMoney = new DataColumn("TotalMoney", typeof(decimal));
            //定义"费用项目"
            DataColumn dcItemName = new DataColumn("invoiceitem", typeof(string));
            //定义"小计"
            DataColumn dcItemTotalMoney = new DataColumn("Money", typeof(decimal));

            //定义"合计"
            DataColumn dcTotalMoney = new DataColumn("SumMoney", typeof(decimal));
            //定义"退现"
            DataColumn dcCashRefund = new DataColumn("CashRefund", typeof(decimal));

            //添加定义的字段
            dt.Columns.Add(dcinhosdate);
            // Same layout as the personal table plus SumMoney between Money and CashRefund;
            // InsertDataTableKS fills neither SumMoney nor CashRefund, so they stay DBNull.
            dt.Columns.Add(dcinleavedate);
            dt.Columns.Add(dcPatientName);
            dt.Columns.Add(dcinhosoffice);
            dt.Columns.Add(dcBedID);
            dt.Columns.Add(dcinhosid);
            dt.Columns.Add(dccurrentinhosmark);
            dt.Columns.Add(dcFeeType);
            dt.Columns.Add(dcAdvance);
            dt.Columns.Add(dcTatolMoney);
            dt.Columns.Add(dcItemName);
            dt.Columns.Add(dcItemTotalMoney);
            dt.Columns.Add(dcTotalMoney);
            dt.Columns.Add(dcCashRefund);
        }
        #endregion

        #region 数据的插入
        #region 由DataSet插入
        /// <summary>
        /// 描述：由DataSet插入数据（个人操作表）
        /// </summary>
        /// <param name="dbdt"></param>
        private void InsertDataTableGR(DataTable dbdt)
        {

            DataRow drdt;

            // Gives one output row per source row, and an empty source leaves dt empty. Only the
            // item, amount and refund columns are set here; the header columns stay DBNull until
            // the stamping loop in GetLeavePatientSpendSumData.
            foreach (DataRow dbdr in dbdt.Rows)
            {
                drdt = dt.NewRow();
                
                //"费用项目"
                drdt["invoiceitem"] = dbdr["invoiceitem"].ToString().Trim();
                //小计
                drdt["Money"] = Convert.ToDecimal(dbdr["Money"].ToString().Trim());
                // A placeholder that the caller's loop later replaces with the patient's
                // CashRefund value.
                drdt["CashRefund"] = 0;//退现
                dt.Rows.Add(drdt);
            }
            // Marks the inserted rows as unchanged; the stamping loop then marks them modified
            // again, which does not affect ToTable.
            dt.AcceptChanges();
        }

        /// <summary>
        /// 描述：由DataSet插入数据（科室操作表）
        /// </summary>
        /// <param name="dbdt"></param>
        private void InsertDataTableKS(DataTable dbdt)
        {

            DataRow drdt;
            foreach (DataRow dbdr in dbdt.Rows)
            {
                // Each source row already carries its patient's details, so no stamping is needed.
                // Source names map as ENTERHOSDATE to InHosDate, ENTERHOSOffice to inhosOffice,
                // OFFICEBEDID to BedID, CHARGEKIND to FeeType, AdvanceMoney to Advance and
                // TOTALCONSUMEMONEY to TotalMoney. Dates and numbers go through ToString and
                // Convert under the current culture, and a DBNull in any of them makes the
                // conversion throw.
                drdt = dt.NewRow();
                //入院日期
                drdt["InHosDate"] = Convert.ToDateTime(dbdr["ENTERHOSDATE"].ToString().Trim());
                //出院日期
                drdt["LeaveHosDate"] = Convert.ToDateTime(dbdr["LEAVEHOSDATE"].ToString().Trim());
                //姓名
                drdt["PatientName"] = dbdr["PATIENTNAME"].ToString().Trim();
                //当前病区
                drdt["inhosOffice"] = dbdr["ENTERHOSOffice"].ToString().Trim();
                //床号
                drdt["BedID"] = dbdr["OFFICEBEDID"].ToString().Trim();
                //住院号
                drdt["InHosID"] = dbdr["INHOSID"].ToString().Trim();
                //住院次数
                drdt["currentinhosmark"] = Convert.ToInt32(dbdr["currentinhosmark"].ToString().Trim());
                //费别
                drdt["FeeType"] = dbdr["CHARGEKIND"].ToString().Trim();
                //押金
                drdt["Advance"] = Convert.ToDecimal(dbdr["AdvanceMoney"].ToString().Trim());
                //累计花费
                drdt["TotalMoney"] = Convert.ToDecimal(dbdr["TOTALCONSUMEMONEY"].ToString().Trim());
                //"费用项目"
                drdt["invoiceitem"] = dbdr["invoiceitem"].ToString().Trim();
                //小计
                drdt["Money"] = Convert.ToDecimal(dbdr["Money"].ToString().Trim());
                // Rows are added in source order; GetLeavePatientSpendSumData sorts them
                // afterwards.
                dt.Rows.Add(drdt);
            }
            // Commits the added rows as unchanged before the table is sorted and copied.
            dt.AcceptChanges();
        }
        #endregion
        #endregion
    }//end class
}//end namespace
