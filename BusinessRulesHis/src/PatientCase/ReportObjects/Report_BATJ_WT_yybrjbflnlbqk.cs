/*
 * Builds the hospital department disease-by-age case-count report in two tiers. The first tier
 * loads field descriptions for the current report ID, queries raw counts for a date range, and
 * unrolls each result row into one stored item per configured field before saving them. The second
 * tier reads stored items back by report name and period, regroups every eight consecutive
 * FIELDIDRESULT values into one report row, optionally filters by sex, and sums rows that share
 * the same 序号. Both tiers open the inherited DataAccess connection, wrap failures inside the try
 * in LogonException and close the connection in finally. ReportID must be set before either entry
 * point runs.
 */
using System;
using BusinessRules.His.PatientCase.ReportBase;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.PatientCase.ReportCommon;
using EntityDAO.His.PatientCase.ReportCommon;


namespace  BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// IM报表抽象类派生类
    ///  报表 卫统5表附表 医院分科疾病年龄别发病例数统计
    /// </summary>
    public class Report_BATJ_WT_yybrjbflnlbqk : AbstractStrategy
    {
        /// <summary>
        /// Backing store for ReportName; nothing else in this class reads it.
        /// </summary>
        private string _reportName;
        /// <summary>
        /// Backing store for ReportID; both entry points pass it to
        /// FindR_FieldDescriptionTableFieldsByName, so it must be set before they run.
        /// </summary>
        private string _ReportID;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Report_BATJ_WT_yybrjbflnlbqk()
        { }
        #region 类属性

        /// <summary>
        /// 类方法属性：报表名称
        /// </summary>
        public override string ReportName
        {
            get
            {
                return _reportName;
            }
            set
            {
                _reportName = value;
            }
        }

        /// <summary>
        /// 类属性：报表ID
        /// </summary>
        public override string ReportID
        {
            get
            {
                return _ReportID;
            }
            set
            {
                _ReportID = value;
            }
        }

        # endregion
        #region 公共方法

        /// <summary>
        /// 报表计算方法
        /// </summary>
        /// <param name="reportParams"></param>
        /// <returns></returns>
        public override DataSet ReportCompute(params object[] reportParams)
        {
            return null;
        }

        /// <summary>
        /// 报表计算方法-----首层实现
        /// </summary>
        /// <param name="reportParams"></param>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            DataSet ds = null;
            // Field descriptions are loaded by _ReportID and handed to Initalize_fieldList before
            // processing starts, because CreateIudtdEntity later iterates FieldList.
            FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(DataAccess);
            ds = fieldDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            Initalize_fieldList(ds);

            // reportParams is passed through unchanged; ProcessReport_BATJ_WT_yybrjbflnlbqk
            // defines the positional layout it expects.
            ProcessReport_BATJ_WT_yybrjbflnlbqk(reportParams);
        }

        /// <summary>
        /// 报表计算方法-----次层实现
        /// </summary>
        /// <param name="reportParams"></param>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            DataSet ds = null;
            FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(DataAccess);
            ds = fieldDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            Initalize_fieldList(ds);

            // Returns null when the regrouped table has no rows, so callers must test for null
            // rather than for an empty DataSet.
            return ProcessReportDate_BATJ_WT_yybrjbflnlbqk_Level2(reportParams);
        }
        #endregion

        #region ProcessReport_BATJ_WT_yybrjbflnlbqk process
        /// <summary>
        /// 报表ReportID:yybrjbflnlbqk  医院分科疾病年龄别发病例数统计
        /// </summary>
        /// <param name="reportParams"></param>
        public void ProcessReport_BATJ_WT_yybrjbflnlbqk(params object[] reportParams)
        {
            // Positional layout: [0] report ID, [1] report name, [2] start and [3] end as
            // DateTime, [4] organisation code, [5] sorg. Too few elements makes GetValue throw
            // IndexOutOfRangeException, and a non-DateTime at 2 or 3 makes the cast throw
            // InvalidCastException. Only the name, the dates and the organisation code feed the
            // computation.
            string reportId = reportParams.GetValue(0).ToString();
            string reportName = reportParams.GetValue(1).ToString();
            DateTime reportStartDate = (DateTime)reportParams.GetValue(2);
            DateTime reportEndDate = (DateTime)reportParams.GetValue(3);
            string orgCode = reportParams.GetValue(4).ToString();
            string sorg = reportParams.GetValue(5).ToString();

            DataSet ds = new DataSet();
            ds.Clear();
            IDataAccess DataAccess = this.DataAccess;
            // Open sits before the try, so a failure to open reaches the caller without the
            // LogonException wrapping.
            DataAccess.Open();
            try
            {
                #region 开始报表计算操作
                ImproveUserDataTableDAO daoIUDTD = new ImproveUserDataTableDAO(DataAccess);
                FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(DataAccess);

                // Every field name in FieldList must exist as a column of this table, since
                // CreateIudtdEntity reads dr[fieldInfo.FieldName].
                DataTable dt = daoIUDTD.LoadDataForBATJ_WT_yybrjbflnlbqk(reportStartDate, reportEndDate);

                ///计算后创建报表项实体,用于保存使用
                SavaReportData_Improve(CreateIudtdEntity(dt, reportName, reportStartDate, reportEndDate, orgCode));
                #endregion
            }
            catch (Exception ex)
            {
                DataAccess.Close();
                // The original exception is kept as the inner exception and its message is reused
                // as the outer message.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        #endregion

        #region 医院分科疾病年龄别发病例数统计 实现
        /// <summary>
        /// 医院分科疾病年龄别发病例数统计 
        /// </summary>
        /// <param name="reportParams"></param>
        public DataSet ProcessReportDate_BATJ_WT_yybrjbflnlbqk_Level2(params object[] reportParams)
        {
            // Positional layout: [0] ID, [1] report name, [2] year, [3] quarter, [4] month as
            // boxed int, [5] organisation code, [6] and [7] DateTime, [8] sex. The (int) casts are
            // unboxing, so a boxed long or a string at 2 to 4 throws InvalidCastException. Only
            // the name, year, quarter, month and sex reach the result.
            string reportId = reportParams.GetValue(0).ToString();
            string reportName = reportParams.GetValue(1).ToString();
            int reportYear = (int)reportParams.GetValue(2);
            int reportQuar = (int)reportParams.GetValue(3);
            int reportMon = (int)reportParams.GetValue(4);
            int reportJieID =(int)reportParams.GetValue(4);
            string orgCode = reportParams.GetValue(5).ToString();

            DateTime reportDate = (DateTime)reportParams.GetValue(6);
            DateTime reportEndDate = (DateTime)reportParams.GetValue(7);
            // A Sex of "全部" disables the sex filter in CreaateIudtdEntity_Level2. Any other value
            // keeps only rows whose 性别 cell matches it exactly.
            string Sex=reportParams.GetValue(8).ToString();
            int len = reportParams.Length;
            
            DataSet ds = new DataSet();
            ds.Clear();
            IDataAccess DataAccess = this.DataAccess;
            DataAccess.Open();
            try
            {
                #region 开始报表计算操作
                 ImproveUserDataTableDAO daoIUDTD = new ImproveUserDataTableDAO(DataAccess);
                 FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(DataAccess);

                // The returned set must contain a TEMPDATA table with a FIELDIDRESULT column,
                // holding eight values per report row in column order, because the regrouping
                // reads it by those names and by position.
                DataSet dtdata= daoIUDTD.Get_WT5_ReportData(reportName,reportYear,
                    reportQuar, reportMon);

                DataSet newData = CreaateIudtdEntity_Level2(dtdata,Sex);
                // An empty result becomes null. Tables[0] always exists here because
                // CreaateIudtdEntity_Level2 always adds its report table.
                if (newData.Tables[0].Rows.Count == 0) return null;


                return newData;
                #endregion
            }
            catch (Exception ex)
            {
                DataAccess.Close();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        #endregion


        #region 创建IUDTD

        /// <summary>
        /// 按字段列表创建报表项实体
        /// </summary>
        /// <param name="dt">统计数据</param>
        /// <param name="reportId">报表名称</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="Operator">操作员</param>
        /// <returns></returns>
        private DataSet CreateIudtdEntity(DataTable dt, string reportId, DateTime StartDate, DateTime EndDate, string Operator)
        {
            // UserDataID numbers every produced row from 1 across the whole set, while
            // RecordSerialNumber numbers source rows from 0. With 3 source rows and 4 fields the
            // output has 12 rows, UserDataID 1 to 12, and serial numbers 0,0,0,0,1,1,1,1,2,2,2,2.
            int UserDataID = 1;
            int RecordSerialNumber = 0;

            DataRow newRow = null;

            ImproveUserDataTableData iUserDataTableData = null;
            iUserDataTableData = new ImproveUserDataTableData();

            foreach (DataRow dr in dt.Rows)
            {
                foreach (ReportFieldInfo fieldInfo in this.FieldList)
                {
                    // One output row is produced per pair of source row and field, turning each
                    // wide source row into long form.
                    newRow = iUserDataTableData.Tables[0].NewRow();
                    // The value is stored as text. A FieldName missing from dt throws
                    // ArgumentException here.
                    newRow["FIELDIDRESULT"] = dr[fieldInfo.FieldName].ToString();

                    newRow["REPORTID"] = fieldInfo.ReportID;
                    newRow["FIELDID"] = fieldInfo.FieldID;

                    newRow["USERDATAID"] = UserDataID;
                    newRow["DATEMARK"] = 0;
                    // The timestamp is taken per row, so rows written in one run can differ
                    // slightly.
                    newRow["OPERATIONDATETIME"] = System.DateTime.Now;
                    newRow["OPERATOR"] = Operator;
                    newRow["RECORDSERIALNUMBER"] = RecordSerialNumber;
                    newRow["REMARK"] = "无";
                    newRow["ISTRANSITIONCOLUMNMARK"] = 0;
                    // The period columns come from EndDate only: a range ending in May is stored
                    // as month 5, quarter 2, whatever its start date.
                    newRow["REPORTKIND_MONTH"] = EndDate.Month;
                    newRow["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                    newRow["REPORTKIND_ANNUAL"] = EndDate.Year;

                    iUserDataTableData.Tables[0].Rows.Add(newRow);

                    UserDataID++;
                }
                RecordSerialNumber++;
            }
            // Returned as a DataSet whose Tables[0] holds the new rows, ready for
            // SavaReportData_Improve.
            return iUserDataTableData;
        }
        /// <summary>
        /// 创建IUDTD2实体
        /// </summary>
        /// <param name="dsRecord"></param>
        /// <returns></returns>
        public DataSet CreaateIudtdEntity_Level2(DataSet dsRecord)
        {
            // Delegates with an empty Sex, which is not "全部", so the filtered branch is taken.
            return CreaateIudtdEntity_Level2(dsRecord, "");
        }


        /// <summary>
        /// 创建IUDTD2实体
        /// </summary>
        /// <param name="dsRecord"></param>
        /// <param name="Sex">"全部"则不按性别筛选，否则只取该性别</param>
        /// <returns></returns>
        public DataSet CreaateIudtdEntity_Level2(DataSet dsRecord, string Sex)
        {
            //再做1层 处理多条记录形式 转换为多个字段
            DataSet dsCloned = new DataSet();

            // Column order matters because the pivot below writes by index: value k of each group
            // of eight lands in column k, giving disease name, five age bands, 序号, 性别.
            DataTable dtTemp = new DataTable("report");
            dtTemp.Columns.Add("疾病名称",typeof(string));
            dtTemp.Columns.Add("5岁以下",typeof(string));
            dtTemp.Columns.Add("5-14岁",typeof(string));
            dtTemp.Columns.Add("15-44岁",typeof(string));
            dtTemp.Columns.Add("45-59岁",typeof(string));
            dtTemp.Columns.Add("60岁及以上",typeof(string));
            // 序号 is the only int column, so the seventh value in each group must convert to int or
            // the assignment throws. It is also the sort key and the grouping key below.
            dtTemp.Columns.Add("序号", typeof(int));
            dtTemp.Columns.Add("性别",typeof(string));
            dsCloned.Tables.Add(dtTemp);

            DataRow drTemp = null;
            for (int i = 0; i < dsRecord.Tables["TEMPDATA"].Rows.Count; i++)
            {
                // i % 8 picks the column, and a new row starts at every multiple of 8. With 20
                // TEMPDATA rows, rows 0 to 7 and 8 to 15 fill two complete report rows, while 16
                // to 19 start a third row whose last four columns stay DBNull.
                int columnIndex = i % 8;
                if (columnIndex == 0)
                {
                    drTemp = dsCloned.Tables["report"].NewRow();
                }
                drTemp[columnIndex] = dsRecord.Tables["TEMPDATA"].Rows[i]["FIELDIDRESULT"];
                if (columnIndex == 0)
                {
                    // The row joins the table as soon as its first cell is set. The later seven
                    // cells are written through the same DataRow reference, so they still land in
                    // the table.
                    dsCloned.Tables["report"].Rows.Add(drTemp);
                }
            }
            DataSet ds = null;
            // Clone copies the schema only, including the table name "report", and the selected
            // rows are then imported into it.
            ds = dsCloned.Clone();
            DataRow[] results;
            if (Sex != "全部")
            {
                // Select returns the matching rows sorted by 序号, which fixes the order in which
                // they are merged and output.
                results = dsCloned.Tables["report"].Select(" 性别='" + Sex + "'", "序号");
                foreach (DataRow row in results)
                {
                    DataRow importRow = row;
                    ds.Tables[0].ImportRow(importRow);
                }
            }
            else
            {
                results = dsCloned.Tables["report"].Select("", "序号");
                foreach (DataRow row in results)
                {
                    DataRow importRow = row;
                    ds.Tables[0].ImportRow(importRow);
                }
            }
             
            //统计他们的数据
            dsCloned.Clear();
            // dsCloned has been emptied of rows but keeps its schema, and is reused as the
            // accumulator. Each filtered row either merges into an existing row with the same
            // trimmed 序号 or is imported as a new row.
            foreach (DataRow dr in ds.Tables["report"].Rows)
            {
                if (dsCloned.Tables[0].Rows.Count > 0)
                {
                    bool isExist = false;
                    for (int i = 0; i < dsCloned.Tables[0].Rows.Count; i++)
                    {
                       
                        // Rows are matched by the text of 序号. For example, a male row with 5岁以下 =
                        // 2 and a female row with 5岁以下 = 4, both with 序号 3, become one row with 6;
                        // the disease name and 性别 of the first row are kept.
                        if (dr["序号"].ToString().Trim() == dsCloned.Tables[0].Rows[i]["序号"].ToString().Trim())
                        {
                            isExist = true;

                            // Convert.ToInt32 throws on non-numeric text or DBNull, so every
                            // age-band cell of a merged row must hold a number. The int sum is
                            // stored back into the string column as text.
                            dsCloned.Tables[0].Rows[i]["5岁以下"] = Convert.ToInt32(dsCloned.Tables[0].Rows[i]["5岁以下"])+Convert.ToInt32(dr["5岁以下"]);
                            dsCloned.Tables[0].Rows[i]["5-14岁"] = Convert.ToInt32(dsCloned.Tables[0].Rows[i]["5-14岁"])+Convert.ToInt32(dr["5-14岁"]);
                            dsCloned.Tables[0].Rows[i]["15-44岁"] = Convert.ToInt32(dsCloned.Tables[0].Rows[i]["15-44岁"])+Convert.ToInt32(dr["15-44岁"]);
                             dsCloned.Tables[0].Rows[i]["45-59岁"] = Convert.ToInt32(dsCloned.Tables[0].Rows[i]["45-59岁"])+Convert.ToInt32(dr["45-59岁"]);
                              dsCloned.Tables[0].Rows[i]["60岁及以上"] = Convert.ToInt32(dsCloned.Tables[0].Rows[i]["60岁及以上"])+Convert.ToInt32(dr["60岁及以上"]);

                            break;
                        }
                    }

                    if (!isExist)
                    {
                        dsCloned.Tables[0].ImportRow(dr);
                    }
                }
                else
                {
                    dsCloned.Tables[0].ImportRow(dr);
                }
            }

            // Result rows keep the 序号 order from Select, because new keys are appended in the
            // order they arrive.
            return dsCloned;
        }
        #endregion

        #region 内部辅助方法

        /// <summary>
        /// 按月份值返回季度标志（1~4）
        /// </summary>
        /// <param name="month"> 月号 </param>
        /// <returns> 季度标志 </returns>
        public int ProcessQuarterType(int month)
        {
            // Starts at 0, which is returned for any month outside 1 to 12. CreateIudtdEntity
            // passes DateTime.Month, which is always 1 to 12.
            int quarter = 0;

            switch (month)
            {
                case 1:
                case 2:
                case 3:
                    quarter = 1;
                    break;
                case 4:
                case 5:
                case 6:
                    quarter = 2;
                    break;
                case 7:
                case 8:
                case 9:
                    quarter = 3;
                    break;
                case 10:
                case 11:
                case 12:
                    quarter = 4;
                    break;
            }

            return quarter;
        }


        #endregion
    }
}
