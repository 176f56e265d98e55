/*
 * Computes per-department hospital indicators from aggregate query tables and saves them as report
 * rows. The indicators are admissions, discharges, operations, two discharge-mode shares, bed
 * turnover and usage, average stay, diagnosis agreement rates and incision healing rates.
 * ReportComputeFromFirstPage loads the configured fields for ReportID into the inherited
 * FieldList. It then calls ProcessReportDate_BATJ_Lckszyylzbyztj, which loads one DataSet per
 * department and passes each to ProcessDataSet_BATJ_Lckszyylzbyztj; the resulting rows go to the
 * inherited SavaReportData. Each field's numeric display index decides which table feeds it.
 * ReportCompute and ReportComputeFromFirstPage_Level2 both return null.
 */
#region system
using System;
using System.Linq;
using System.Data;

#endregion

#region EHR
using EntityDAO.His.PatientCase.ReportCommon;
using EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex;
using BusinessRules.His.PatientCase.ReportBase;
using EntityData.His.PatientCase.ReportCommon;
#endregion

namespace BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex
{
    /// <summary>
    /// Plugs into the AbstractStrategy report framework. DataAccess, FieldList, Initalize_fieldList
    /// and SavaReportData are not declared here and are used as inherited members. Apart from its
    /// name and ID, an instance keeps no data between runs, because every working value below is a
    /// local.
    /// </summary>
    public class Report_BATJ_Lckszyylzbyztj : AbstractStrategy
    {
        /// <summary>
        /// Public and writable alongside the ReportName property, so setting either one changes the
        /// same value. No computation in this class reads the name; it is only stored.
        /// </summary>
        public string _reportName;
        /// <summary>
        /// Stays null until ReportID is assigned, because neither constructor sets it.
        /// ReportComputeFromFirstPage passes it as the key for the field description lookup.
        /// </summary>
        public string _ReportID;
        #region 构造函数

        /// <summary>
        /// Leaves both the name and the ID null, so the caller must assign ReportID before
        /// computing.
        /// </summary>
        public Report_BATJ_Lckszyylzbyztj()
        {
            // no-op
        }

        /// <summary>
        /// Sets only the name. ReportID still has to be assigned separately before
        /// ReportComputeFromFirstPage is called.
        /// </summary>
        public Report_BATJ_Lckszyylzbyztj(string reportName)
        {
            _reportName = reportName;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 报表名称
        /// </summary>
        public override string ReportName 
        {
            // Both accessors go straight to the public field with no validation, so null or an
            // empty name is accepted as is.
            get { return _reportName; }
            set { _reportName = value; }
        }
        /// <summary>
        /// 报表ID
        /// </summary>
        public override string ReportID
        {
            // The value is used exactly as given. No trimming or null check happens before it
            // reaches the field lookup.
            get { return _ReportID; }
            set {_ReportID = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 从用户数据计算报表项目的值
        /// </summary>
        /// <param name="reportParams">
        /// reportParams[0] 报表ID
        /// reportParams[1] 统计日期期间
        /// reportParams[2] 开始日期   string
        /// reportParams[3] 结束日期   string
        /// reportParams[4] 操作者
        /// reportParams[5] 操作者姓名
        /// reportParams[6] 统计科室ID
        /// reportParams[7] 统计科室
        /// </param>
        /// <returns>
        /// 返回类型：DataSet 用户报表信息表
        /// </returns>
        public override DataSet ReportCompute(params object[] reportParams)
        {
            // Returns null. This report produces its rows only through ReportComputeFromFirstPage.
            return null;
        }

        /// <summary>
        /// 从首页数据计算报表项目的值
        /// </summary>
        /// <param name="reportParams">
        /// reportParams[0] 报表ID
        /// reportParams[1] 统计日期期间
        /// reportParams[2] 开始日期     DateTime
        /// reportParams[3] 结束日期     DataTime
        /// reportParams[4] 操作者
        /// reportParams[5] 操作者姓名
        /// reportParams[6] 统计科室名称
        /// reportParams[7] 统计科室ID
        /// reportParams[8] 是否排除视同
        /// </param>
        /// <returns>
        /// 返回类型：void
        /// </returns>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {

            // Holds the field description rows returned for this report ID. Only
            // Initalize_fieldList consumes it.
            DataSet reportFieldInfo = null;

            // Built on the inherited DataAccess. This lookup runs before
            // ProcessReportDate_BATJ_Lckszyylzbyztj opens that connection on its all-departments
            // path, and this method opens nothing itself.
            FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(DataAccess);
            // The field list is looked up by _ReportID, so ReportID must be set before this call.
            // Otherwise no fields are configured and only matching tables would add rows.
            reportFieldInfo = fieldDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);

            // FieldList must be filled before the processing step, because every emitted row is
            // driven by one of its entries.
            Initalize_fieldList(reportFieldInfo);
            // 带参数的过程方法
            ProcessReportDate_BATJ_Lckszyylzbyztj(reportParams);
        }
        /// <summary>
        /// 从首页数据计算报表项目的值,直接返回DataSet类型
        /// </summary>
        /// <param name="reportParams">
        /// reportParams[0] 报表ID
        /// reportParams[1] 统计日期期间
        /// reportParams[2] 开始日期  string
        /// reportParams[3] 结束日期  string
        /// reportParams[4] 操作者
        /// reportParams[5] 操作者姓名
        /// reportParams[6] 统计科室ID
        /// reportParams[7] 统计科室
        /// reportParams[8] 是否排除视同
        /// </param>
        /// <returns>
        /// 返回类型：DataSet 用户报表信息表
        /// </returns>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            // Returns null. The direct-DataSet path is not produced by this report.
            return null;
        }



        /// <summary>
        /// 按科室获取首页数据，统计各项指标并保存报表数据
        /// </summary>
        /// <param name="reportParams">
        /// 0  ReportID
        /// 1  统计日期
        /// 2  开始日期
        /// 3  结束日期
        /// 4  操作者
        /// 5  操作者姓名
        /// 6  统计科室名称
        /// 7  统计科室ID（为空时统计所有科室）
        /// 8  是否排除视同
        /// </param>
        public void ProcessReportDate_BATJ_Lckszyylzbyztj(params object[] reportParams)
        {

            //.首先根据输入的检索条件，获取符合条件的首页数据
            string ReportID = reportParams.GetValue(0).ToString();
            // The array must hold at least nine elements: GetValue throws for a missing index, and
            // ToString throws on a null element. Index 6 is read as the department name and index
            // 7 as its ID, and only the ID decides which branch runs below.
            string StatDate = reportParams.GetValue(1).ToString();
            // Parameters 2 and 3 must arrive as boxed DateTime values, and parameter 8 as a boxed
            // bool. Any other type makes these casts throw InvalidCastException, and the catch
            // block below rewraps it.
            DateTime StarDate = (DateTime)reportParams.GetValue(2);
            DateTime EndDate = (DateTime)reportParams.GetValue(3);
            string Operator = reportParams.GetValue(4).ToString();
            string OperatorName = reportParams.GetValue(5).ToString();
            // OfficeName is used only on the single-department path. On the all-departments path,
            // each name comes from the department table instead.
            string OfficeName = reportParams.GetValue(6).ToString();
            string OfficeID = reportParams.GetValue(7).ToString();
            // Passed unchanged to every data load. This class applies no exclusion of its own; the
            // flag only shapes what the loader returns.
            bool ExcludeFosterCount = (bool)reportParams.GetValue(8);

            DataSet result = new DataSet();
            result.Clear();
            // Stays null on the single-department path, where no per-department set is built.
            HashtableSet hashOfficePatientsData = null;

            // The local refers to the same inherited connection object. The Open and Close below
            // therefore act on the connection the DAO is constructed with.
            Sylatro.Data.IDataAccess DataAccess = this.DataAccess;
            // The catch wraps only the statements inside this try. A missing parameter, a null
            // element or a wrongly typed date or flag above fails before the try and propagates
            // unchanged.
            try
            {
                //--------------------------------------------------------
                // 根据条件遍历每一个科室，以及获取相应的患者数据进行统计
                // 1 获取所有科室代码和科室名称
                //--------------------------------------------------------

                EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex.UserDataTableDAO userdataDAO = new EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex.UserDataTableDAO(DataAccess);
                // The branch test below compares against string.Empty exactly. An ID made only of
                // spaces therefore counts as non-empty and is queried as a single department.
                DataSet DS_All_Dewy;

                // An empty department ID means every department is reported. A non-empty ID
                // reports only that one department, under the name passed in parameter 6.
                if (OfficeID == string.Empty)
                {
                    // The connection is opened explicitly only on the all-departments path. The
                    // finally block closes it on both paths, and also when an exception is thrown.
                    DataAccess.Open();
                    // 获取所有的目标科室列表
                    DS_All_Dewy = userdataDAO.LoadOfficesFromT_OFFICE_For_Dtlx();
                    // The capacity is the department count, so there is one entry per department
                    // row returned.
                    hashOfficePatientsData = new HashtableSet(DS_All_Dewy.Tables[0].Rows.Count);

                    // 逐个科室处理
                    foreach (DataRow dr_office in DS_All_Dewy.Tables[0].Rows)
                    {
                        // 准备科室参数
                        string OfficeID_each = dr_office["OFFICEID"].ToString().Trim();
                        // Both values are trimmed. The trimmed ID is used for the data query and,
                        // through the key, ends up in the STATITEM column of that department's
                        // saved rows.
                        string OfficeName_each = dr_office["OFFICE"].ToString().Trim();
                        // The ID and name are packed into a single key joined by '|'. Lines
                        // 204-205 split them back apart. A name that itself contains '|' would
                        // come back cut off at that character.
                        string Office_KY = OfficeID_each + "|" + OfficeName_each;

                        // 准备首页参数
                        DataSet knownstifPatientData_each = userdataDAO.LoadDataFromFirstPageWithSomethingForBATJ_Lckszyylzbyztj(OfficeID_each, StarDate, EndDate, ExcludeFosterCount);

                        // 准备返回参数
                        hashOfficePatientsData.Add(Office_KY, knownstifPatientData_each);
                    }
                    // 报表数据的处理
                    if(hashOfficePatientsData.Count>0)
                    {
                        // Enumerating the set yields its keys. Departments are processed and saved
                        // in that enumeration order, not necessarily the order of the department
                        // query. With zero departments, the Count test skips all processing and
                        // nothing is saved.
                        foreach (string OfficeKey in hashOfficePatientsData)
                        {
                            // A department ID containing '|' would be cut at that character, and
                            // the next piece would be taken as the name.
                            string newOfficeID = OfficeKey.Split('|')[0];
                            // Index 1 always exists, because every key was built with at least one
                            // separator.
                            string newOfficeName = OfficeKey.Split('|')[1];

                            // Every department gets its own computed DataSet and its own save
                            // call. Row IDs therefore restart at 1 for each department.
                            SavaReportData(ProcessDataSet_BATJ_Lckszyylzbyztj((System.Data.DataSet)hashOfficePatientsData.Value(OfficeKey), newOfficeID, newOfficeName, reportParams));
                        }
                    }

                }
                else
                {
                    // No department list is read on this path. The ID is not checked against the
                    // department table, the caller's name is stored as given, and no explicit Open
                    // precedes this load.
                    DataSet knownstifPatientData = userdataDAO.LoadDataFromFirstPageWithSomethingForBATJ_Lckszyylzbyztj(OfficeID, StarDate, EndDate, ExcludeFosterCount);
                    
                    // 报表数据的处理
                    SavaReportData(ProcessDataSet_BATJ_Lckszyylzbyztj(knownstifPatientData, OfficeID, OfficeName, reportParams));

                
                }

            }
            catch (Exception ex)
            {
                // Every failure is rethrown as LogonException carrying the original message. The
                // original exception is kept as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs even when the single-department path never called Open.
                DataAccess.Close();
            }
        }

        /// <summary>
        /// 处理患者数据集
        /// </summary>
        /// <param name="firstPageData"></param>
        /// <param name="officeID"></param>
        /// <param name="officeName"></param>
        /// <param name="reportParams"></param>
        /// <returns></returns>
        public DataSet ProcessDataSet_BATJ_Lckszyylzbyztj(DataSet firstPageData, string officeID, string officeName, params object[] reportParams)
        {
            //.获取参数
            string ReportID = reportParams.GetValue(0).ToString();
            // Parameters are read again from the same array the outer method received, so each
            // index here must mean the same as it does there.
            string StatDate = reportParams.GetValue(1).ToString();
            // The dates come back as strings via DateTime.ToString and are parsed again at line
            // 251. Both steps use the current culture, so they round-trip only while that culture
            // stays the same.
            string StarDate = reportParams.GetValue(2).ToString();
            // These strings are written unchanged into the STARTDATE and ENDDATE columns of every
            // row, in whatever format DateTime.ToString produced upstream.
            string EndDate = reportParams.GetValue(3).ToString();
            // Written into the OPERATOR column of each produced row.
            string Operator = reportParams.GetValue(4).ToString();

            //首页的查询的数据表包含的信息对应于当前报表页的数据
            DateTime Bstardatex = System.DateTime.Parse(StarDate);
            // Any time-of-day part takes part in the subtraction, so an end time earlier in its
            // day than the start time makes Days one less, for example 29 instead of 30. If the
            // end is exactly one day before the start, Days + 1 is 0, and the average-beds
            // division below yields NaN rather than throwing.
            DateTime Bendatex = System.DateTime.Parse(EndDate);
            // Only the whole-day part of this span is used below, through Days + 1. A period from
            // the 1st to the 31st gives Days = 30, which counts as 31 calendar days.
            TimeSpan datestp_tj = Bendatex - Bstardatex;

            // These accumulators are float, so the rate divisions below keep their fractions
            // instead of truncating. They live for the whole method, and several rates read a
            // total stored while an earlier table was processed. The order of tables in
            // firstPageData therefore matters. A total whose table comes later, or is absent, is
            // still 0 when it is read, and the dependent rate comes out 0.
            float knstifcount_fbrs_sl = 0;//首
            // Discharge count read from OUTHOSALL. It is the divisor for the two discharge-mode
            // shares, the bed turnover and the average stay.
            float knstifcount_cybrs_sl = 0;//全
            // Holds only the computed share for the ZY discharge mode. It is written in that case
            // alone and never holds a count.
            float knstifcount_sscrs_zb = 0;//手
            // Operation count from its table. It is output as is, and no other case reads it.
            float knstifcount_sscrs_sl = 0;//手
            // First the ZY discharge-mode count, later overwritten by the SW share.
            float knstifcount_crsi_sl = 0;//非
            // The raw SW discharge-mode count. Its share ends up in the variable above, not here.
            float knstifcount_cysh0q3d_zb = 0;//出
            // First the bed count at period end, then replaced by the turnover computed from it.
            float knstifcount_cysh0q7d_zb = 0;//出
            // Open bed-days, set only when the bed count is non-null. It stays 0, and so does bed
            // usage, when that table is absent or its value is null.
            float knstifcount_hzcyzzzz_d = 0;//出
            // Carries three values in turn: average open beds, then occupied bed-days, then the
            // usage percentage.
            float knstifcount_cyhbrzrs_d = 0;//出
            // Total bed-days of discharged patients, replaced by the average stay within the same
            // case.
            float knstifcount_cwzyblyy = 0;//实
            // Total admission/discharge diagnosis comparisons. It is the divisor for the agreement
            // rate and for both the three-day and the seven-day rates.
            float knstifcount_syblysblyy_sl = 0;//实
            float knstifcount_wdyblysblyy_sl = 0;//实
            // Agreeing admission/discharge diagnoses, then their percentage.
            float knstifcount_bahgcwzrs_sl = 0;//病
            // Shared by the three-day rate and the grade A incision rate, each of which overwrites
            // the other's value.
            float knstifcount_wdsscrs_sl = 0;//无
            // The seven-day diagnosis count, then its rate.
            float knstifcount_bbscysjbrs_z = 0;//择
            // Total pre/post-operative diagnosis comparisons. It is the divisor for their
            // agreement rate.
            float knstifcount_aggqk_sl = 0;//凡
            // Agreeing pre/post-operative diagnoses, then their percentage.
            float knstifcount_aggzk_sl = 0;//凡
            // The grade B or C incision count, then its rate. Unlike the other accumulators, it is
            // cleared at the start of each table.
            float knstifcount_aqgqk_zb = 0;//凡
            // Row IDs start at 1 and increase by one for every row added, whichever branch added
            // it.
            int count_rcord_id = 1;
            // One variable is reused for every row. Each use starts from NewRow, so no column
            // value carries over from the previous row.
            DataRow cusDataRow = null;
            // Guards the department row so that it can be produced only during the first data row
            // of this department's DataSet.
            bool officeRowAdded = false;
            // 创建用户报表数据对象
            UserDataTableData userdataData = null;
            // A fresh object on every call, so rows and row IDs never mix between departments. The
            // code relies on this object, viewed as a DataSet, having a first table with the
            // REPORTID, FIELDID and other columns written below.
            userdataData = new UserDataTableData();

            // Tables are visited in the order they appear in firstPageData. The store-then-divide
            // totals below depend on that order.
            foreach (DataTable GetDataTable in firstPageData.Tables)
            {
                // Only this accumulator is reset per table. All the others carry their values over
                // from earlier tables.
                knstifcount_aqgqk_zb = 0;
                // Only column 0 of each row is read. A table with several rows yields one output
                // row per data row for its matching field, all with the same field ID.
                foreach (DataRow GetData in GetDataTable.Rows)
                {
                    // For every data row, each configured field is checked against the table name.
                    // A row is emitted only when the field's display index matches the index that
                    // the table's case expects. Tables with no matching case produce nothing apart
                    // from the department row.
                    foreach (ReportFieldInfo GetField in FieldList)
                    {
                        // Display index 0 marks the department row. It stores the department ID in
                        // FIELDIDRESULT and leaves STATITEM null. Statistic rows instead put the
                        // value in FIELDIDRESULT and the department ID in STATITEM.
                        if (GetField.FieldNameDisplayIndex == 0)
                        {
                            // 科室行
                            if (officeRowAdded) continue;
                            // If FieldList holds more than one index-0 field, each of them adds a
                            // department row during the first data row, because the flag is set
                            // only after the whole field loop.
                            cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                            cusDataRow["REPORTID"] = GetField.ReportID;
                            cusDataRow["FIELDID"] = GetField.FieldID;
                            cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                            cusDataRow["FIELDIDRESULT"] = officeID;
                            cusDataRow["STATITEM"] = null;//.统计项
                            // DATEMARK is 0 on every row this class produces.
                            cusDataRow["DATEMARK"] = 0;
                            cusDataRow["OPERATOR"] = Operator;
                            // Taken separately for each row, so the rows of one run can carry
                            // slightly different timestamps.
                            cusDataRow["DATE"] = DateTime.Now;
                            cusDataRow["STARTDATE"] = StarDate;
                            cusDataRow["ENDDATE"] = EndDate;
                            // A fixed remark string, the same on every row.
                            cusDataRow["REMARK"] = "无";
                            // RECORDVALUE carries the department name on this row and on every
                            // statistic row.
                            cusDataRow["RECORDVALUE"] = officeName;
                            ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                            // Department and statistic rows draw from one counter. The department
                            // row's ID therefore depends on where its field sits in FieldList.
                            count_rcord_id = count_rcord_id + 1;
                        }
                        else
                        {
                            // Table names are matched exactly and case-sensitively. A table whose
                            // name matches no case produces no statistic rows.
                            switch (GetDataTable.TableName)
                            {
                                //--------------------------------------------------------------------------
                                // “本月入院人数”进行统计
                                //--------------------------------------------------------------------------
                                case "ENTERHOSPATIENTTotal":
                                    // Only a field with display index 1 emits here, and the
                                    // admission count is stored only inside this check. Without
                                    // such a field the count stays 0, and the rates whose guards
                                    // test it output 0.
                                    if (GetField.FieldNameDisplayIndex == 1)
                                    {
                                        // A null aggregate counts as 0. A non-numeric value makes
                                        // Convert.ToInt32 throw.
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_fbrs_sl = 0;
                                        }
                                        else
                                        {
                                            // The admission count is kept because later cases test
                                            // it before computing their rates.
                                            knstifcount_fbrs_sl = Convert.ToInt32(GetData[0]);
                                        }
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        // The float is boxed into the column, and conversion to
                                        // the column's type is left to the DataTable.
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_fbrs_sl;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        // Every statistic row carries the department ID here, the
                                        // same value the department row holds in FIELDIDRESULT.
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }

                                    break;
                                //--------------------------------------------------------------------------
                                // “本月出院人数ALL”进行统计
                                //--------------------------------------------------------------------------
                                case "OUTHOSALL":
                                    // Display index 2. The discharge count is stored only inside
                                    // this check, so without an index-2 field it stays 0, and
                                    // every rate dividing by it outputs 0.
                                    if (GetField.FieldNameDisplayIndex == 2)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            // A null discharge count sends every division that
                                            // uses it to its 0 branch.
                                            knstifcount_cybrs_sl = 0;
                                        }
                                        else
                                        {
                                            // The discharge count is the denominator for the
                                            // discharge-mode ratios, the bed turnover and the
                                            // average stay. Its table must come before theirs.
                                            knstifcount_cybrs_sl = Convert.ToInt32(GetData[0]);
                                        }
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_cybrs_sl;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;

                                //--------------------------------------------------------------------------
                                // “本月手术总例数”进行统计
                                //--------------------------------------------------------------------------
                                case "OPSHANDLENO_0_NumberTotal":
                                    // Display index 5 takes the operation total, which is written
                                    // out unchanged.
                                    if (GetField.FieldNameDisplayIndex == 5)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_sscrs_sl = 0;
                                        }
                                        else
                                        {
                                            knstifcount_sscrs_sl = Convert.ToInt32(GetData[0]);
                                        }
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_sscrs_sl;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // 离院方式（ZY）人数占出院人数的比例进行统计
                                //--------------------------------------------------------------------------
                                case "LEAVEHOSSCENE_0_ZY":
                                    // Display index 6 takes the ZY share. The count read here
                                    // lasts only until the SW case overwrites the variable.
                                    if (GetField.FieldNameDisplayIndex == 6)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_crsi_sl = 0;
                                        }
                                        else
                                        {
                                            knstifcount_crsi_sl = Convert.ToInt32(GetData[0]);
                                        }
                                        // Example: 6 patients with this discharge mode out of 120
                                        // discharges gives 6 / 120 * 100 = 5.
                                        if (knstifcount_crsi_sl != 0 && knstifcount_fbrs_sl != 0)
                                        {
                                            knstifcount_sscrs_zb = knstifcount_crsi_sl / knstifcount_cybrs_sl * 100;
                                        }
                                        else knstifcount_sscrs_zb = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_sscrs_zb;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // 离院方式（SW）人数占出院人数的比例进行统计
                                //--------------------------------------------------------------------------
                                case "LEAVEHOSSCENE_0_SW":
                                    // Display index 7 takes the SW share.
                                    if (GetField.FieldNameDisplayIndex == 7)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_cysh0q3d_zb = 0;
                                        }
                                        else
                                        {
                                            knstifcount_cysh0q3d_zb = Convert.ToInt32(GetData[0]);
                                        }
                                        // Both the SW count and the discharge total must be
                                        // non-zero; otherwise the share is 0.
                                        if (knstifcount_cysh0q3d_zb != 0 && knstifcount_cybrs_sl != 0)
                                        {
                                            // The ratio is stored in the variable that held the
                                            // previous case's count, so that count is no longer
                                            // available after this point. Example: 3 of 120
                                            // discharges gives 2.5.
                                            knstifcount_crsi_sl = knstifcount_cysh0q3d_zb / knstifcount_cybrs_sl * 100;
                                        }
                                        else knstifcount_crsi_sl = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_crsi_sl;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // 按期末床位数对“本月床位周转次数”进行统计
                                //--------------------------------------------------------------------------
                                case "ENDDATEBEDTOTAL":
                                    // Display index 8 takes the bed turnover.
                                    if (GetField.FieldNameDisplayIndex == 8)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_cysh0q7d_zb = 0;
                                        }
                                        else
                                        {
                                            // If the aggregate arrives as a decimal or double,
                                            // Convert.ToInt32 rounds it to the nearest integer,
                                            // with halves going to the even neighbour, before it
                                            // is used.
                                            knstifcount_cysh0q7d_zb = Convert.ToInt32(GetData[0]);
                                            // Open bed-days are the beds at period end multiplied
                                            // by the days in the period, counted inclusively.
                                            // Example: 40 beds over 31 days gives 1240 bed-days.
                                            // This value is the denominator for bed usage at line
                                            // 532, so this table must come before
                                            // IMPROPRIATESICKBEDCOUNT.
                                            knstifcount_hzcyzzzz_d = knstifcount_cysh0q7d_zb * (datestp_tj.Days + 1);
                                            // Dividing the bed-days by the same day count gives
                                            // the average open beds back. Example: 1240 / 31 = 40.
                                            knstifcount_cyhbrzrs_d = knstifcount_cysh0q7d_zb * (datestp_tj.Days + 1) / (datestp_tj.Days + 1);
                                        }

                                        // The turnover keeps its fraction, so 100 discharges over
                                        // 40 beds gives 2.5.
                                        if (knstifcount_cybrs_sl != 0 && knstifcount_cysh0q7d_zb != 0)
                                        {
                                            // Turnover is discharges divided by average open beds.
                                            // Example: 120 / 40 = 3 turnovers. When the bed count
                                            // is null, the previous value of the divisor stays in
                                            // place, but the guard then sees 0 beds and outputs 0.
                                            knstifcount_cysh0q7d_zb = knstifcount_cybrs_sl / knstifcount_cyhbrzrs_d;
                                        }
                                        else knstifcount_cysh0q7d_zb = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_cysh0q7d_zb;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;

                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // “本月床位使用率”进行统计
                                //--------------------------------------------------------------------------
                                case "IMPROPRIATESICKBEDCOUNT":
                                    // Display index 9 takes bed usage. It needs the open bed-days
                                    // computed in the end-of-period bed case earlier in the same
                                    // DataSet.
                                    if (GetField.FieldNameDisplayIndex == 9)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_cyhbrzrs_d = 0;
                                        }
                                        else
                                        {
                                            // The average-beds value from line 490 is overwritten
                                            // here with the occupied bed-day count.
                                            knstifcount_cyhbrzrs_d = Convert.ToInt32(GetData[0]);
                                        }
                                        // A null occupied bed-day value and missing open bed-days
                                        // both give 0. For example, with no ENDDATEBEDTOTAL table
                                        // before this one, usage is 0.
                                        if (knstifcount_cyhbrzrs_d != 0 && knstifcount_hzcyzzzz_d != 0)
                                        {
                                            // Usage is occupied bed-days as a percentage of open
                                            // bed-days. Example: 1116 / 1240 * 100 = 90.
                                            knstifcount_cyhbrzrs_d = knstifcount_cyhbrzrs_d / knstifcount_hzcyzzzz_d * 100;
                                        }
                                        else knstifcount_cyhbrzrs_d = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_cyhbrzrs_d;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // “本月出院者平均住院日”进行统计
                                //--------------------------------------------------------------------------
                                case "SICKBEDDAYSTOTALFORLEAVEHOS":
                                    // Display index 10 takes the average stay of discharged
                                    // patients.
                                    if (GetField.FieldNameDisplayIndex == 10)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_cwzyblyy = 0;
                                        }
                                        else
                                        {
                                            // The bed-day total is read as an integer, but the
                                            // division happens in float, so the average keeps its
                                            // fraction: 1205 / 120 gives about 10.04.
                                            knstifcount_cwzyblyy = Convert.ToInt32(GetData[0]);
                                        }
                                        if (knstifcount_cwzyblyy != 0 && knstifcount_cybrs_sl != 0)
                                        {
                                            // Average stay is the total bed-days of discharged
                                            // patients divided by discharges. Example: 1200 / 120
                                            // = 10 days.
                                            knstifcount_cwzyblyy = knstifcount_cwzyblyy / knstifcount_cybrs_sl;
                                        }
                                        else knstifcount_cwzyblyy = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_cwzyblyy;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // 入出院诊断对照总数
                                //--------------------------------------------------------------------------
                                case "ACCORDINOUTAll":
                                    // This table only stores the total of admission/discharge
                                    // diagnosis comparisons. It emits no row, whatever the field
                                    // index, and it must precede ACCORDINOUTCountFH and the
                                    // diagnosis-rate tables that divide by it.
                                    if (GetData[0] == DBNull.Value)
                                    {
                                        // This case has no index check, so the total is stored
                                        // again for every non-zero field on each row. Each pass
                                        // writes the same value, so the number of fields does not
                                        // change it.
                                        knstifcount_syblysblyy_sl = 0;
                                    }
                                    else
                                    {
                                        knstifcount_syblysblyy_sl = Convert.ToInt32(GetData[0]);
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // “本月入出院诊断符合率”进行统计
                                //--------------------------------------------------------------------------
                                case "ACCORDINOUTCountFH":
                                    // Display index 11 takes the admission/discharge diagnosis
                                    // agreement rate.
                                    if (GetField.FieldNameDisplayIndex == 11)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_bahgcwzrs_sl = 0;
                                        }
                                        else
                                        {
                                            knstifcount_bahgcwzrs_sl = Convert.ToInt32(GetData[0]);
                                        }
                                        // With no ACCORDINOUTAll table earlier in the DataSet, the
                                        // divisor is still 0 and the rate is 0.
                                        if (knstifcount_bahgcwzrs_sl != 0 && knstifcount_syblysblyy_sl != 0)
                                        {
                                            // Example: 114 agreeing diagnoses out of 120 compared
                                            // gives 95.
                                            knstifcount_bahgcwzrs_sl = knstifcount_bahgcwzrs_sl / knstifcount_syblysblyy_sl * 100;
                                        }
                                        else knstifcount_bahgcwzrs_sl = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_bahgcwzrs_sl;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // “本月三日确诊率”进行统计
                                //--------------------------------------------------------------------------
                                case "ThreeDaysDiagnosedCount":
                                    // Display index 3 takes the three-day rate. Its table must
                                    // come after ACCORDINOUTAll, whose total is the divisor.
                                    if (GetField.FieldNameDisplayIndex == 3)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_wdsscrs_sl = 0;
                                        }
                                        else
                                        {
                                            knstifcount_wdsscrs_sl = Convert.ToInt32(GetData[0]);
                                        }
                                        // The guard tests the admission count, but the division
                                        // uses the diagnosis comparison total from ACCORDINOUTAll.
                                        // Example: 100 / 120 * 100 ≈ 83.3.
                                        if (knstifcount_wdsscrs_sl != 0 && knstifcount_fbrs_sl != 0)
                                        {
                                            knstifcount_wdsscrs_sl = knstifcount_wdsscrs_sl / knstifcount_syblysblyy_sl * 100;
                                        }
                                        else knstifcount_wdsscrs_sl = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_wdsscrs_sl;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // “本月七日确诊率”进行统计
                                //--------------------------------------------------------------------------
                                case "SevenDaysDiagnosedCount":
                                    // Display index 4 takes the seven-day rate.
                                    if (GetField.FieldNameDisplayIndex == 4)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_bbscysjbrs_z = 0;
                                        }
                                        else
                                        {
                                            knstifcount_bbscysjbrs_z = Convert.ToInt32(GetData[0]);
                                        }
                                        if (knstifcount_bbscysjbrs_z != 0 && knstifcount_fbrs_sl != 0)
                                        {
                                            // Uses the same guard and divisor as the three-day
                                            // rate. Example: 115 / 120 * 100 ≈ 95.8.
                                            knstifcount_bbscysjbrs_z = knstifcount_bbscysjbrs_z /knstifcount_syblysblyy_sl * 100;
                                        }
                                        else knstifcount_bbscysjbrs_z = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_bbscysjbrs_z;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // 术前术后诊断对照总数
                                //--------------------------------------------------------------------------
                                case "ACCORDOPERABEGINENDAll":
                                    // This table only stores the total of pre- and post-operative
                                    // comparisons, which is the denominator for the next case. It
                                    // must come first.
                                    if (GetData[0] == DBNull.Value)
                                    {
                                        // Like the other total-only tables, this case runs for
                                        // every non-zero field and adds no row.
                                        knstifcount_aggqk_sl = 0;
                                    }
                                    else
                                    {
                                        knstifcount_aggqk_sl = Convert.ToInt32(GetData[0]);
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // “本月术前术后诊断符合率”进行统计
                                //--------------------------------------------------------------------------
                                case "ACCORDOPERABEGINENDCountFH":
                                    // Display index 12 takes the pre/post-operative agreement
                                    // rate.
                                    if (GetField.FieldNameDisplayIndex == 12)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_aggzk_sl = 0;
                                        }
                                        else
                                        {
                                            knstifcount_aggzk_sl = Convert.ToInt32(GetData[0]);
                                        }
                                        // A null or absent comparison total sends this to the 0
                                        // branch instead of dividing.
                                        if (knstifcount_aggzk_sl != 0 && knstifcount_aggqk_sl != 0)
                                        {
                                            // Example: 48 agreeing out of 50 compared gives 96.
                                            knstifcount_aggzk_sl = knstifcount_aggzk_sl / knstifcount_aggqk_sl * 100;
                                        }
                                        else knstifcount_aggzk_sl = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_aggzk_sl;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // I类切口总数
                                //--------------------------------------------------------------------------
                                case "CUTALLIsITotal":
                                    if (GetData[0] == DBNull.Value)
                                    {
                                        knstifcount_wdyblysblyy_sl = 0;
                                    }
                                    else
                                    {
                                        knstifcount_wdyblysblyy_sl = Convert.ToInt32(GetData[0]);
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // “本月I类切口甲级愈合率”进行统计
                                //--------------------------------------------------------------------------
                                case "CUT0IsIandCLOSEUP_0IsJIATotal":
                                    // Display index 13 takes the grade A healing rate.
                                    if (GetField.FieldNameDisplayIndex == 13)
                                    {

                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_wdsscrs_sl = 0;
                                        }
                                        else
                                        {
                                            // This reuses the variable from the three-day rate.
                                            // That rate has already been written to its row, so
                                            // only the incision value is held from here on.
                                            knstifcount_wdsscrs_sl = Convert.ToInt32(GetData[0]);
                                        }
                                        if (knstifcount_wdsscrs_sl != 0 && knstifcount_wdyblysblyy_sl != 0)
                                        {
                                            knstifcount_wdsscrs_sl = knstifcount_wdsscrs_sl / knstifcount_wdyblysblyy_sl * 100;
                                        }
                                        else knstifcount_wdsscrs_sl = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_wdsscrs_sl;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                                //--------------------------------------------------------------------------
                                // “本月I类切口乙级或丙级愈合率”进行统计
                                //--------------------------------------------------------------------------
                                case "CUT0IsIandCLOSEUP_0IsYIorBINGTotal":
                                    // Display index 14 takes the grade B or C healing rate.
                                    if (GetField.FieldNameDisplayIndex == 14)
                                    {
                                        if (GetData[0] == DBNull.Value)
                                        {
                                            knstifcount_aqgqk_zb = 0;
                                        }
                                        else
                                        {
                                            knstifcount_aqgqk_zb = Convert.ToInt32(GetData[0]);
                                        }
                                        if (knstifcount_aqgqk_zb != 0 && knstifcount_wdyblysblyy_sl != 0)
                                        {
                                            // Example: 5 of 50 gives 10. The reset at line 281
                                            // clears this value at the start of each table.
                                            knstifcount_aqgqk_zb = knstifcount_aqgqk_zb / knstifcount_wdyblysblyy_sl * 100;
                                        }
                                        else knstifcount_aqgqk_zb = 0;
                                        cusDataRow = ((DataSet)userdataData).Tables[0].NewRow();
                                        cusDataRow["FIELDIDRESULT"] = knstifcount_aqgqk_zb;
                                        cusDataRow["REPORTID"] = GetField.ReportID;
                                        cusDataRow["FIELDID"] = GetField.FieldID;
                                        cusDataRow["USERDATAID"] = count_rcord_id.ToString();
                                        cusDataRow["STATITEM"] = officeID;
                                        cusDataRow["DATEMARK"] = 0;
                                        cusDataRow["OPERATOR"] = Operator;
                                        cusDataRow["DATE"] = DateTime.Now;
                                        cusDataRow["STARTDATE"] = StarDate;
                                        cusDataRow["ENDDATE"] = EndDate;
                                        cusDataRow["REMARK"] = "无";
                                        cusDataRow["RECORDVALUE"] = officeName;
                                        ((DataSet)userdataData).Tables[0].Rows.Add(cusDataRow);
                                        count_rcord_id = count_rcord_id + 1;
                                    }
                                    break;
                            }
                        }
                    }
                    // Set after the first data row of the first non-empty table, whether or not a
                    // department row was written. A FieldList with no index-0 field yields no
                    // department row at all, and a DataSet with no rows in any table yields an
                    // empty result.
                    officeRowAdded = true;
                }
            }
            // The rows are returned unsaved. The caller passes them to SavaReportData.
            return userdataData;
        }
        #endregion
    }
}
