/*
 * Builds one statistics report on top of AbstractStrategy, with two entry points. The first-level
 * path reads the report's field descriptions by ReportID and loads source rows for a date range.
 * It expands each source row into one storage row per configured field, stamped with month,
 * quarter and year from the end date, and saves them through SavaReportData_Improve. The
 * second-level path reads stored values for a period and folds every eight consecutive values into
 * one report row. It then sorts those rows by 序号 and sums the count columns of rows that share a
 * 序号. Both paths open the inherited DataAccess, close it in finally and rethrow failures as
 * LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.PatientCase.ReportCommon;
using BusinessRules.His.PatientCase.ReportBase;

namespace BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// ReportID must be set before either entry point is called, because both entry points use it
    /// to fetch this report's field descriptions.
    /// </summary>
    public class Report_BATJ_WT_yycybrjblxqkf : AbstractStrategy
    {
        /// <summary>
        /// Backing fields for the ReportName and ReportID overrides, which only store and return
        /// them.
        /// </summary>
        private string _reportName;
        private string _ReportID;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Report_BATJ_WT_yycybrjblxqkf()
        {

        }

        #region 外界调用统计方法（其中参数为不定长)
        public override DataSet ReportCompute(params object[] reportParams)
        {
            return null;
        }
        #endregion

        #region 成员报表名称
        public override string ReportName
        {
            set
            {
                this._reportName = value;
            }
            get
            {
                return this._reportName;
            }
        }
        #endregion

        #region 成员报表ID
        public override string ReportID
        {
            set
            {
                this._ReportID = value;
            }
            get
            {
                return this._ReportID;
            }
        }
        #endregion

        #region 第一级计算入口

        /// <summary>
        /// 第一级包括计算后写数据的入口
        /// </summary>
        /// <param name="reportParams"></param>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            #region 取该报表与字段的对应关系
            //指明所有要统计的字段
            DataSet dataSet = null;
            // This lookup uses the inherited DataAccess before the processing method calls Open on
            // that same object.
            FieldDescriptionTableDAO fieldTabDAO = new FieldDescriptionTableDAO(DataAccess);
            dataSet = fieldTabDAO.FindR_FieldDescriptionTableFieldsByName(this._ReportID);
            // Field setup for this report finishes before the processing step expands the data per
            // field in CreateIudtdEntity.
            Initalize_fieldList(dataSet);
            #endregion

            ProcessReport_BATJ_WT_yycybrjblxqk(reportParams);
        }
        #endregion

        #region 从第一级开始处理(包括调用第二级及二级以下计算)
        /// <summary>
        /// 直接计算第二级入口
        /// </summary>
        /// <param name="reportParams"></param>
        /// <returns></returns>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            //指明所有要统计的字段
            DataSet dataSet = null;
            FieldDescriptionTableDAO fieldTabDAO = new FieldDescriptionTableDAO(DataAccess);
            dataSet = fieldTabDAO.FindR_FieldDescriptionTableFieldsByName(this._ReportID);
            // Same field setup as the first-level entry. The result returned is the sorted and
            // merged DataSet built by CreaateIudtdEntity_Level2.
            Initalize_fieldList(dataSet);

            //此处的调用应该针对具体的报表
            return this.ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Level2(reportParams);
        }
        #endregion

        #region 县级医院病人结局情况分析（附） （BATJ_WT_yycybrjblxqkf）
        /// <summary>
        /// Expects reportParams laid out as: 0 report ID, 1 operator, 2 start date, 3 end date, 4
        /// ImReportIsExists, 5 ImedieID.
        /// </summary>
        public void ProcessReport_BATJ_WT_yycybrjblxqk(params object[] reportParams)
        {
            string reportID;
            string operation_Person;
            DateTime StartDate;
            DateTime EndDate;
            string ImReportIsExists;
            string ImedieID;

            #region 缺省条件时的默认日期处理
            // GetValue throws IndexOutOfRangeException when fewer than six parameters are passed.
            // ToString throws NullReferenceException on a null element.
            reportID = reportParams.GetValue(0).ToString();
            operation_Person = reportParams.GetValue(1).ToString();
            // These are unboxing casts. The elements at 2 and 3 must be boxed DateTime values, or
            // an InvalidCastException is thrown, which the catch below does not cover because it
            // happens before the try.
            StartDate = (DateTime)reportParams.GetValue(2);
            EndDate = (DateTime)reportParams.GetValue(3);
            ImReportIsExists = reportParams.GetValue(4).ToString();
            ImedieID = reportParams.GetValue(5).ToString();

            #endregion

            int modelCount = 0;

            DataSet ds = new DataSet();
            ds.Clear();

            // DataAccess is the inherited connection. It is opened here and closed in finally, so
            // the DAOs below share it.
            IDataAccess da = this.DataAccess;
            da.Open();

            try
            {
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(da);
                FieldDescriptionTableDAO fddao = new FieldDescriptionTableDAO(da);


                #region 以月为单位：获取的数据转储b_improveuserdatatable表中
                // Source rows for the StartDate to EndDate range; their columns are read by
                // FieldName in CreateIudtdEntity.
                DataTable dt = dao.LoadDataForBATJ_WT_yycybrjblxqkf(StartDate, EndDate);

                // The whole expanded set is built in memory first and then saved in one call. With
                // 3 source rows and 4 fields, 12 rows are saved.
                this.SavaReportData_Improve(this.CreateIudtdEntity(dt, operation_Person, StartDate, EndDate, ImReportIsExists));
                modelCount++;
                #endregion
            }
            catch (Exception ex)
            {
                da.Close();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 四级医院住院病人基本情况数统计 （BATJ_WT_yywsybcsyjbrdt)

        /// <summary>
        /// Expects reportParams laid out as: 0 report ID, 1 operator, 2 period kind, 3 year, 4
        /// quarter, 5 ImedieID, 6 start date, 7 end date. Indexes 2 to 4 must be boxed int values
        /// and 6 to 7 boxed DateTime values, or the casts throw.
        /// </summary>
        public DataSet ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Level2(params object[] reportParams)
        {
            string reportID;
            string operation_Person;
            int YearOrQuarterOrMonth;
            int Year;
            int Quater;
            int Month;
            string ImedieID;
            //以上为共有参数
            DateTime StartDate;
            DateTime EndDate;

            int paramsLength = reportParams.Length;

            #region 参数处理
            
            reportID = reportParams.GetValue(0).ToString();
            operation_Person = reportParams.GetValue(1).ToString();
            YearOrQuarterOrMonth = (int)reportParams.GetValue(2);
            Year = (int)reportParams.GetValue(3);
            Quater = (int)reportParams.GetValue(4);
            Month = (int)reportParams.GetValue(4);
            ImedieID = reportParams.GetValue(5).ToString();
            StartDate = (DateTime)reportParams.GetValue(6);
            EndDate = (DateTime)reportParams.GetValue(7);

            #endregion

            DataSet ds = new DataSet();
            ds.Clear();

            IDataAccess da = this.DataAccess;
            da.Open();

            try
            {
                ImproveUserDataTableDAO dao = new ImproveUserDataTableDAO(da);
                FieldDescriptionTableDAO fddao = new FieldDescriptionTableDAO(da);

                #region 获取转储于b_iudt表DATESET数据

                // The returned DataSet must hold a table named TEMPDATA with a FIELDIDRESULT
                // column, ordered so that each run of eight rows describes one report line,
                // because the conversion below depends on that.
                DataSet resultDS = dao.Get_WT5_ReportData(operation_Person, YearOrQuarterOrMonth, Year, Quater);
                
                #endregion

                // The conversion runs in memory while the connection is still open. The finally
                // block closes the connection after it returns.
                return this.CreaateIudtdEntity_Level2(resultDS);

            }
            catch (Exception ex)
            {
                da.Close();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 生成年月季统计数据
        /// <summary>
        /// 生成实体参数,注意：请在此方法里面操作年月季的统计数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="reportId"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="Operator"></param>
        /// <returns></returns>
        private DataSet CreateIudtdEntity(DataTable dt, string reportId, DateTime StartDate, DateTime EndDate, string Operator)
        {
            // userDataID numbers every output row from 1. SerialNumberInteger numbers source rows
            // from 0.
            int userDataID = 1;
            int SerialNumberInteger = 0;
            DataRow rowEntity = null;

            EntityData.His.PatientCase.ReportCommon.ImproveUserDataTableData dataRep = null;
            dataRep = new EntityData.His.PatientCase.ReportCommon.ImproveUserDataTableData();

            #region 处理月的统计

            // Each source row yields one output row per FieldList entry. For example, 2 source
            // rows and 3 fields give 6 rows with USERDATAID 1 to 6 and RECORDSERIALNUMBER
            // 0,0,0,1,1,1.
            foreach (DataRow dr in dt.Rows)
            {
                foreach (ReportFieldInfo info in this.FieldList)
                {

                    #region 转储数据

                    rowEntity = dataRep.Tables[0].NewRow();

                    // The source table needs a column named after each field's FieldName, or the
                    // DataRow indexer throws ArgumentException.
                    rowEntity["FIELDIDRESULT"] = dr[info.FieldName].ToString();
                    rowEntity["REPORTID"] = info.ReportID;
                    rowEntity["FIELDID"] = info.FieldID;
                    rowEntity["USERDATAID"] = userDataID;
                    rowEntity["DATEMARK"] = 0;
                    rowEntity["OPERATIONDATETIME"] = DateTime.Now;
                    rowEntity["OPERATOR"] = Operator;
                    rowEntity["RECORDSERIALNUMBER"] = SerialNumberInteger;
                    rowEntity["REMARK"] = "无";
                    rowEntity["ISTRANSITIONCOLUMNMARK"] = 0;

                    #region 年月季小计
                    // Month, quarter and year all come from EndDate, not StartDate. An end date in
                    // month 8 gives REPORTKIND_MONTH 8, REPORTKIND_QUARTER 3 and the end date's
                    // year.
                    rowEntity["REPORTKIND_MONTH"] = EndDate.Month;
                    rowEntity["REPORTKIND_QUARTER"] = this.ProcessQuarterType(EndDate.Month);
                    rowEntity["REPORTKIND_ANNUAL"] = EndDate.Year;
                    #endregion

                    dataRep.Tables[0].Rows.Add(rowEntity);
                    #endregion

                    // Incremented inside the field loop, so USERDATAID stays unique across all
                    // output rows, not just within one source row.
                    userDataID++;
                }
                SerialNumberInteger++;
            }
            #endregion
            return dataRep;
        }
        #endregion

        #region 生成年月季统计数据(对于数据使用二级统计）
        /// <summary>
        /// 将二级统计数据转换为报表数据，并按序号合并
        /// </summary>
        /// <param name="dsRecord"></param>
        /// <returns></returns>
        public DataSet CreaateIudtdEntity_Level2(DataSet dsRecord)
        {
            //先进行数据转换
            DataSet reportDs = new DataSet();

            // Columns are filled by position below, so this order must match the order of each
            // eight-value group in TEMPDATA: name, five outcome counts, bed days, then 序号 last at
            // index 7.
            DataTable dataTable = new DataTable("report");
            dataTable.Columns.Add("疾病名称", typeof(System.String));
            dataTable.Columns.Add("治愈", typeof(System.String));
            dataTable.Columns.Add("好转", typeof(System.String));
            dataTable.Columns.Add("未愈", typeof(System.String));
            dataTable.Columns.Add("死亡", typeof(System.String));
            dataTable.Columns.Add("其他", typeof(System.String));
            dataTable.Columns.Add("出院者占用总床日数", typeof(System.String));
            dataTable.Columns.Add("序号", typeof(int));
            reportDs.Tables.Add(dataTable);

            DataRow dr = null;
            // With 16 TEMPDATA rows, i%8 gives positions 0 to 7 twice, producing two report rows.
            // If the count is not a multiple of eight, the last row keeps DBNull in its unfilled
            // columns.
            for (int i = 0; i < dsRecord.Tables["TEMPDATA"].Rows.Count; i++)
            {
                int row = i % 8;
                if (row == 0)//每八行表达一行的信息
                {
                    // A new row starts at each multiple of eight. It is added to the table right
                    // after its first value is set, and the next seven values are written into
                    // that already-added row through dr.
                    dr = reportDs.Tables["report"].NewRow();
                }
                dr[row] = dsRecord.Tables["TEMPDATA"].Rows[i]["FIELDIDRESULT"];
                if (row == 0)
                {
                    reportDs.Tables["report"].Rows.Add(dr);
                }
            }

            //按序号重新排序
            DataSet tempList = null;
            // Clone copies the schema only, so tempList starts with an empty "report" table.
            tempList = reportDs.Clone();

            DataRow drTemp;
            // Select with an empty filter returns every row sorted ascending by 序号. Because 序号 is
            // typed int, the sort is numeric, so 10 comes after 9.
            foreach (DataRow drM in reportDs.Tables["report"].Select("", "序号"))
            {
                drTemp = drM;
                tempList.Tables[0].ImportRow(drTemp);
            }

            // Clear removes the rows but keeps the columns, so reportDs can be reused as the merge
            // output.
            reportDs.Clear();

            //处理合并
            bool isexist;
            foreach (object ob in tempList.Tables["report"].Rows)
            {
                drTemp = (DataRow)ob;

                if (reportDs.Tables[0].Rows.Count > 0)
                {
                    isexist = false;

                    for (int i = 0; i < reportDs.Tables[0].Rows.Count; i++)
                    {
                        #region 合并
                        // Matching compares 序号 as trimmed strings. The first row seen for a 序号
                        // keeps its 疾病名称, and later rows only add to its counts.
                        if (drTemp["序号"].ToString().Trim() == reportDs.Tables[0].Rows[i]["序号"].ToString().Trim())
                        {
                            isexist = true;
                            // For example, two rows with 序号 3 and 治愈 values "2" and "5" merge into
                            // one row with 治愈 7. A non-numeric count makes Convert.ToInt32 throw
                            // FormatException.
                            reportDs.Tables[0].Rows[i]["治愈"] = Convert.ToInt32(reportDs.Tables[0].Rows[i]["治愈"]) + Convert.ToInt32(drTemp["治愈"]);
                            reportDs.Tables[0].Rows[i]["好转"] = Convert.ToInt32(reportDs.Tables[0].Rows[i]["好转"]) + Convert.ToInt32(drTemp["好转"]);
                            reportDs.Tables[0].Rows[i]["未愈"] = Convert.ToInt32(reportDs.Tables[0].Rows[i]["未愈"]) + Convert.ToInt32(drTemp["未愈"]);
                            reportDs.Tables[0].Rows[i]["死亡"] = Convert.ToInt32(reportDs.Tables[0].Rows[i]["死亡"]) + Convert.ToInt32(drTemp["死亡"]);
                            reportDs.Tables[0].Rows[i]["其他"] = Convert.ToInt32(reportDs.Tables[0].Rows[i]["其他"]) + Convert.ToInt32(drTemp["其他"]);
                            reportDs.Tables[0].Rows[i]["出院者占用总床日数"] = Convert.ToInt32(reportDs.Tables[0].Rows[i]["出院者占用总床日数"]) + Convert.ToInt32(drTemp["出院者占用总床日数"]);
                            break;
                        }
                        #endregion
                    }
                    // A 序号 not yet present is appended. Because the input is sorted, the output
                    // stays in 序号 order.
                    if (!isexist)
                    {
                        reportDs.Tables[0].ImportRow(drTemp);
                    }
                }
                else
                {
                    reportDs.Tables[0].ImportRow(drTemp);
                }
            }
            return reportDs;
        }
        #endregion

        #region 取得月季如何对应
        /// <summary>
        /// 取得月季如何对应
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        public int ProcessQuarterType(int month)
        {
            // Maps months 1-3, 4-6, 7-9 and 10-12 to quarters 1 to 4. Any value outside 1 to 12
            // falls through the switch and returns 0.
            int Quarter = 0;
            switch (month)
            {
                case 1:
                case 2:
                case 3:
                    Quarter = 1;
                    break;
                case 4:
                case 5:
                case 6:
                    Quarter = 2;
                    break;
                case 7:
                case 8:
                case 9:
                    Quarter = 3;
                    break;
                case 10:
                case 11:
                case 12:
                    Quarter = 4;
                    break;
            }
            return Quarter;
        }
        #endregion
    }
}
