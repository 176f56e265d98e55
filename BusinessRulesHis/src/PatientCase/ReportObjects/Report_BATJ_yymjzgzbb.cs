/*
 * Turns precomputed first-page statistics into per-department result rows for an outpatient and
 * emergency workload report. ReportComputeFromFirstPage looks up the field layout by the ReportID
 * property and passes it to Initalize_fieldList. It then calls ProcessReportDate_BATJ_yymjzgzbb,
 * which loads source data for one office or for every listed department, hands each department's
 * DataSet to ProcessDataSet_BATJ_yymjzgzbb and passes the returned rows to SavaReportData.
 * ProcessDataSet_BATJ_yymjzgzbb walks every source table, row and configured field, and the pair
 * of table name and FieldNameDisplayIndex decides whether a raw figure is read, a derived one is
 * computed, or nothing is emitted. Derived figures read float locals filled earlier in the same
 * call, so the order of tables in the source set and of fields in FieldList changes the results.
 * ReportCompute and ReportComputeFromFirstPage_Level2 return null.
 */
using System;
using System.Data;

using EntityDAO.His.PatientCase.Report_BaseData;
using EntityDAO.His.PatientCase.ReportCommon;

using EntityData.His.PatientCase.ReportCommon;

using BusinessRules.His.PatientCase.ReportBase;

using Sylatro.ExceptionManagement;


namespace BusinessRules.His.PatientCase.ReportObjects {
    /// <summary>
    /// Builds the monthly outpatient and emergency workload report. For each department it turns
    /// first-page figures into one result row per configured field, keyed by FieldNameDisplayIndex.
    /// </summary>
    public class Report_BATJ_yymjzgzbb : AbstractStrategy {
        #region variables ...

        /// <summary>
        /// Public backing field for ReportName. The one-argument constructor sets it, and the
        /// default constructor leaves it null until the property or the field is assigned.
        /// </summary>
        public string _reportName;

        /// <summary>
        /// Public backing field for ReportID. No constructor sets it, so it stays null until it is
        /// assigned, and ReportComputeFromFirstPage passes whatever it holds to the layout lookup.
        /// </summary>
        public string _ReportID;

        #endregion

        /// <summary>
        /// Leaves both name and ID unset. A caller using this constructor must assign ReportID
        /// before ReportComputeFromFirstPage, because the layout lookup reads it.
        /// </summary>
        public Report_BATJ_yymjzgzbb() { }

        /// <summary>
        /// Sets only the name. ReportID is still null afterwards and has to be assigned before the
        /// first-page computation.
        /// </summary>
        public Report_BATJ_yymjzgzbb(string reportName) { _reportName = reportName; }

        #region Method...

        /// <summary>
        /// Reads and writes _reportName directly, so setting the field and setting the property
        /// have the same effect.
        /// </summary>
        public override string ReportName {
            get { return _reportName; }
            set { _reportName = value; }
        }

        /// <summary>
        /// Reads and writes _ReportID directly. This is the value ReportComputeFromFirstPage hands
        /// to FindR_FieldDescriptionTableFieldsByName.
        /// </summary>
        public override string ReportID {
            get { return _ReportID; }
            set { _ReportID = value; }
        }

        /// <summary>
        /// This strategy does not support plain computation and always returns null. Callers use
        /// ReportComputeFromFirstPage instead.
        /// </summary>
        public override DataSet ReportCompute(params Object[] reportParams) {
            return null;
        }

        //----------------------------------------------
        // 根据首页的数据生成统计月数据
        //----------------------------------------------
        //公立医院绩效评估用 私立医院屏蔽该方法
        public override void ReportComputeFromFirstPage(params Object[] reportParams) {
            // Receives the field layout for the report, not patient figures. It is only passed on
            // to Initalize_fieldList.
            DataSet dsFirstPage = null;

            // Built on the DataAccess property, which is the same property
            // ProcessReportDate_BATJ_yymjzgzbb reads for its data loads.
            FieldDescriptionTableDAO fieldDao = new FieldDescriptionTableDAO(DataAccess);
            // Looks up the layout by the ReportID property value, not by the report ID passed in
            // reportParams. The two are expected to match.
            dsFirstPage = fieldDao.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            // The layout is handed over before any data is processed, because
            // ProcessDataSet_BATJ_yymjzgzbb iterates FieldList for every source row and decides
            // each output row from the fields' display indexes.
            Initalize_fieldList(dsFirstPage);
            // reportParams is forwarded unchanged. Its positional layout, as read below, is: 0
            // date type, 1 report ID, 2 begin DateTime, 3 end DateTime, 4 operator, 5 office ID, 6
            // office name, 7 department selector. Fewer than eight entries make GetValue throw
            // IndexOutOfRangeException.
            ProcessReportDate_BATJ_yymjzgzbb(reportParams);
        }

        //私立医院用
        public override DataSet ReportComputeFromFirstPage_Level2(params Object[] reportParams) {

            // Returns null at once, so nothing is computed or saved through this entry point.
            return null;
        }

        //公立医院绩效评估用 私立医院屏蔽该方法
        public void ProcessReportDate_BATJ_yymjzgzbb(params Object[] reportParams) {
            // Slots are read with ToString, so a null slot throws NullReferenceException. These
            // reads and the casts below run before the try block, so such errors reach the caller
            // unwrapped rather than as LogonException.
            string dateType = reportParams.GetValue(0).ToString();// To Report data generated mark .
            string reportID = reportParams.GetValue(1).ToString();

            // These are unboxing casts, so slots 2 and 3 must hold DateTime values. A date passed
            // as a string throws InvalidCastException here, even though
            // ProcessDataSet_BATJ_yymjzgzbb itself would parse a string.
            DateTime statDateBegin = (DateTime)reportParams.GetValue(2);
            DateTime statDateEnd = (DateTime)reportParams.GetValue(3);

            // ProcessDataSet_BATJ_yymjzgzbb rereads slots 0 to 4 from the same array, so any
            // change to the slot order must be made in both methods.
            string operationer = reportParams.GetValue(4).ToString();

            // In all-departments mode this variable is overwritten with each department's ID
            // inside the loop.
            string officeID = reportParams.GetValue(5).ToString();

            // Serves as the department name only in single-department mode. In all-departments
            // mode it is overwritten per row from the OFFICE column.
            string officeName = reportParams.GetValue(6).ToString();

            // An empty selector means every department. Any other value is used directly as the
            // single office ID to report on.
            string isNormal = reportParams.GetValue(7).ToString();

            DataSet modelSet = new DataSet();
            modelSet.Clear();


            // Maps each "ID|name" key to that department's loaded source DataSet. It stays null in
            // single-department mode, where no map is built.
            HashtableSet hsValueType = null;
            // Held in a local so that the finally block closes the same reference that this method
            // opened.
            Sylatro.Data.IDataAccess dataAccess = DataAccess;
            try {
                // Every data load in both branches goes through this DAO, which is built on the
                // same local access object.
                UserDataTableDAO _dao = new UserDataTableDAO(dataAccess);
                DailyReportOfClinicWorkDAO dailyReportDao = new DailyReportOfClinicWorkDAO();

                DataSet dsAllOffices = null;
                // In all-departments mode every department's source data is loaded first. Reports
                // are computed and saved only after that.
                if (isNormal == string.Empty) {
                    // The connection is opened before the office list and the per-department loads
                    // are read. The finally block closes it.
                    dataAccess.Open();
                    // Departments are taken from the office list as of the period end date.
                    dsAllOffices = _dao.LoadOfficeExistByDateTimeDAO(statDateEnd);
                    // If no department is found for that date, the full office table is used, so a
                    // report is still produced for every office.
                    if (dsAllOffices.Tables["R_DAILYYESTODAY"].Rows.Count < 1) {
                        // The check above reads Tables["R_DAILYYESTODAY"], which is null when the
                        // first loader returns no table of that name, so that loader must use that
                        // table name or the Rows access throws. The fallback set only needs its
                        // office rows in Tables[0].
                        dsAllOffices = _dao.LoadOfficesFromT_OFFICE();
                    }
                    // Only Tables[0] of the loaded set is iterated. Its rows must carry OFFICEID
                    // and OFFICE columns.
                    hsValueType = new HashtableSet(dsAllOffices.Tables[0].Rows.Count);

                    // Each office's source data is loaded here before any report row is built, so
                    // every department's source set is held at once until the loop below consumes
                    // them.
                    foreach (DataRow dr in dsAllOffices.Tables[0].Rows) {
                        // Trim strips surrounding spaces, so the key, STATITEM and the label row
                        // all carry the bare ID and name.
                        officeID = dr["OFFICEID"].ToString().Trim();
                        officeName = dr["OFFICE"].ToString().Trim();
                        // The ID and name are packed into one key joined by '|'. An ID or name
                        // that itself contains '|' would be split back incorrectly below.
                        string labelKey = officeID + "|" + officeName;
                        // Loaded with the trimmed ID and the DateTime period bounds. The tables in
                        // the returned set are what ProcessDataSet_BATJ_yymjzgzbb switches on by
                        // table name.
                        DataSet tempSet = _dao.LoadDataFromFirstPageWithSomethingForBATJ_yymjzgzbb(officeID, statDateBegin, statDateEnd);
                        hsValueType.Add(labelKey, tempSet); // 把所有需要循环生成月报表的科室都加进去了..
                    }
                    // 循环生成月报表内容..读取出科室ID和科室名称..然后循环调用执行..
                    if (hsValueType.Count > 0) {
                        // Each department gets its own ProcessDataSet call. The USERDATAID
                        // numbering therefore restarts at 1 for every department.
                        foreach (string labelKey in hsValueType) {
                            // Element 0 of the split is the ID and element 1 the name. An empty
                            // name still yields two parts: "0101|" gives "0101" and an empty
                            // string.
                            string tempOfficeID = labelKey.Split('|')[0];
                            string tempOfficeName = labelKey.Split('|')[1];
                            // Each department's rows are built and handed to SavaReportData before
                            // the next department is processed. If a later department throws, the
                            // earlier departments have already been passed on.
                            SavaReportData(ProcessDataSet_BATJ_yymjzgzbb((DataSet)hsValueType.Value(labelKey), tempOfficeID, tempOfficeName, reportParams));
                        }
                    }
                }
                else {

                    // In single-department mode the selector doubles as office ID. The office name
                    // comes from slot 6 of reportParams.
                    DataSet firstPageData = _dao.LoadDataFromFirstPageWithSomethingForBATJ_yymjzgzbb(isNormal, statDateBegin, statDateEnd);
                    // Uses the selector, not slot 5, as the office ID for both the data load and
                    // the office values written into the rows.
                    SavaReportData(ProcessDataSet_BATJ_yymjzgzbb(firstPageData, isNormal, officeName, reportParams));
                }
            }
            catch (Exception e) {
                // Any exception raised inside the try, including one from
                // ProcessDataSet_BATJ_yymjzgzbb or SavaReportData, is rethrown as LogonException.
                // The new exception keeps the original message and holds the original as its inner
                // exception.
                throw new LogonException(e.Message, e);
            }
            finally {
                // Closes the connection on every path, success or failure.
                dataAccess.Close();
            }
        }

        //公立医院绩效评估用 私立医院屏蔽该方法
        public DataSet ProcessDataSet_BATJ_yymjzgzbb(DataSet firstPageData, string officeID, string officeName, params Object[] reportParams) {
            // Slots 0 to 4 are reread from the array given to ProcessReportDate_BATJ_yymjzgzbb,
            // while office ID and name arrive as arguments. Both sources must describe the same
            // run.
            string dateType = reportParams.GetValue(0).ToString();// To Report data generated mark .
            string reportID = reportParams.GetValue(1).ToString();

            // The dates are kept as strings for the STARTDATE and ENDDATE columns. They are
            // re-parsed only to measure the period length.
            string statDateBegin = reportParams.GetValue(2).ToString();
            string statDateEnd = reportParams.GetValue(3).ToString();

            // Written to the OPERATOR column of every output row, the label row included.
            string operationer = reportParams.GetValue(4).ToString();

            // Parsing the DateTime.ToString output relies on the same culture being used for
            // formatting and parsing.
            DateTime dtBeginDate = DateTime.Parse(statDateBegin);
            // DateTime.Parse throws FormatException on a string it cannot parse. When this method
            // is reached from ProcessReportDate_BATJ_yymjzgzbb, that exception surfaces as
            // LogonException.
            DateTime dtEndDate = DateTime.Parse(statDateEnd);
            // Only whole days of this span are used. Any time-of-day part is dropped by
            // TimeSpan.Days.
            TimeSpan timeSpan = dtEndDate - dtBeginDate;


            #region //定义一些需要的变量

            //定义一些需要的变量
            float value1 = 0;
            // All of these figures are locals that start at 0 for each call, so nothing carries
            // over between departments. A figure whose source table is absent contributes 0 to
            // every derived value. value2 holds the index 1 grand total and is the denominator of
            // index 22.
            float value2 = 0;
            // value3 holds the index 2 outpatient plus emergency total, which indexes 1, 21 and 22
            // read.
            float value3 = 0;
            // value4 holds the outpatient total read at index 3. Indexes 2, 18 and 34 use it.
            float value4 = 0;
            // value5 holds the emergency total read at index 4. Indexes 2, 19 and 25 use it.
            float value5 = 0;
            // value6 holds emergency deaths from index 5 and is the numerator of index 25.
            float value6 = 0;
            float value7 = 0;
            // value8 is filled and emitted at index 7, and no derived figure reads it.
            float value8 = 0;
            // value9 and value10 hold observation admissions and deaths. They are read at indexes
            // 8 and 9 and combined at index 27.
            float value9 = 0;
            float value10 = 0;
            float value11 = 0;
            // value11 is the index 10 doctor total, reused as the numerator of index 31.
            float value12 = 0;
            // value12 is the director doctor count. It has no row of its own and feeds indexes 11
            // and 32.
            float value13 = 0;
            float value14 = 0;
            // value14 is the index 11 sum of value12 and value13, and it feeds the index 10 total.
            float value15 = 0;
            // value15, value16 and value17 hold the doctor counts read at indexes 12, 13 and 14.
            // All three join the index 10 total.
            float value16 = 0;
            float value17 = 0;
            float value18 = 0;
            // value18 is the working-day count read at index 15 and the divisor of index 18.
            float value19 = 0;
            // value19 and value20 are filled and emitted only at indexes 16 and 17.
            float value20 = 0;
            float value21 = 0;
            // value21 carries whichever ratio, index 18 or index 27, was computed last. value22
            // carries the index 19 daily emergency average. Index 20 adds the two.
            float value22 = 0;
            float value23 = 0;
            // value23 holds beds at period end and value24 holds inpatients. Neither has its own
            // row, and they feed indexes 20 and 21.
            float value24 = 0;
            float value25 = 0;
            // value25 and value26 hold rescue attempts and successes from indexes 23 and 24. They
            // are combined at index 26.
            float value26 = 0;
            float value27 = 0;
            // value28 is filled and emitted only at index 30.
            float value28 = 0;
            // value29 holds the hour count read at index 33, which is the divisor of index 34.
            float value29 = 0;

            // Reused for every output row. Each assignment takes a fresh row from NewRow, so every
            // row gets the column schema of ResultSet.Tables[0].
            DataRow drNew = null;

            EntityData.His.PatientCase.ReportCommon.UserDataTableData ResultSet;
            // UserDataTableData is returned as a DataSet, so its constructor has to provide a
            // Tables[0] with the REPORTID to RECORDVALUE columns written below. A missing column
            // makes the string indexer throw ArgumentException.
            ResultSet = new UserDataTableData();

            // USERDATAID sequence, starting at 1 for each call. It is incremented after every row
            // added, including label rows.
            int _intCount = 1; // Number of useDataId
            // Per-call flag, so each department gets one label row. It is set at the first index 0
            // field met, during the first row of the first table. If the source set has no tables
            // or no rows, the result holds no label row and no value rows.
            bool officeRowAdded = false;
            #endregion


            // loop all the table
            foreach (DataTable itemTable in firstPageData.Tables) {
                // value1 is scratch space for a single derived figure. It is cleared at each new
                // table.
                value1 = 0;
                // Only column 0 of each row is read. Every row is matched against every field, so
                // a table with two rows emits its figures twice, and the second row's value
                // overwrites the stored local.
                foreach (DataRow item in itemTable.Rows) {
                    // 根据字段的配置生成用户数据表对应的数据
                    foreach (ReportFieldInfo field in FieldList) {
                        // Display index 0 is the label field. It emits the department row once per
                        // office, with the office ID in FIELDIDRESULT and STATITEM left
                        // null, unlike the value rows below.
                        if (field.FieldNameDisplayIndex == 0) {
                            if (officeRowAdded)
                                continue;
                            officeRowAdded = true;
                            // If index 0 is not first in FieldList, fields listed before it that
                            // match the first table emit their rows first and get lower USERDATAID
                            // numbers than the label row.
                            drNew = ResultSet.Tables[0].NewRow();
                            drNew["REPORTID"] = field.ReportID;
                            drNew["FIELDID"] = field.FieldID;
                            drNew["USERDATAID"] = _intCount.ToString();
                            drNew["FIELDIDRESULT"] = officeID;
                            drNew["STATITEM"] = null;
                            drNew["DATEMARK"] = 0;
                            drNew["OPERATOR"] = operationer;
                            // DateTime.Now is read per row, so rows of one run can carry slightly
                            // different DATE values.
                            drNew["DATE"] = DateTime.Now;
                            drNew["STARTDATE"] = statDateBegin;
                            drNew["ENDDATE"] = statDateEnd;
                            drNew["REMARK"] = "无";
                            drNew["RECORDVALUE"] = officeName;
                            ResultSet.Tables[0].Rows.Add(drNew);
                            _intCount += 1;
                            // A `continue` inside the switch moves on to the next field. Case
                            // `break`s reach the same point, so no code runs after the switch.
                            continue;
                        }
                        // A table name with no matching case falls out of the switch and emits
                        // nothing for this field.
                        switch (itemTable.TableName) {


                            // Outpatient visit total. It must be read before the emergency-death
                            // table, because index 2 sums value4 with value5.
                            case "CLINICPERSONTIMETOTAL":


                                if (field.FieldNameDisplayIndex == 3)
                                {
                                    // DBNull counts as 0. Non-null values go through
                                    // Convert.ToInt32, so a fractional source value is rounded
                                    // before being stored as float.
                                    if (item[0] == DBNull.Value)
                                        value4 = 0;
                                    else
                                        value4 = Convert.ToInt32(item[0]);
                                    // Every value row has the same shape. It holds the figure in
                                    // FIELDIDRESULT, REPORTID and FIELDID from the field, the
                                    // running USERDATAID, and the office, date-mark, operator,
                                    // period and remark values shared by all rows.
                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value4;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    // The office goes in STATITEM, so rows of different
                                    // departments can still be told apart even though their
                                    // USERDATAID numbers overlap.
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    // REMARK gets the same fixed literal on every row.
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    // Incremented after the add, so the numbers run 1, 2, 3
                                    // without gaps in insertion order within the call.
                                    _intCount += 1;
                                    continue;
                                }
                                break;
                            //----------------------------
                            // 急救中心部分
                            //----------------------------
                            case "EMERGENCIESPERSONTIMETOTAL":
                                // Index 4 must precede index 19 in FieldList. Both are handled
                                // while this table's row is current, and index 19 divides whatever
                                // value5 holds at that moment.
                                if (field.FieldNameDisplayIndex == 4)
                                {
                                    // value5 is overwritten on each row of this table. With
                                    // several rows, index 19 and the later index 2 use the last
                                    // row read.
                                    if (item[0] == DBNull.Value)
                                        value5 = 0;
                                    else
                                        value5 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value5;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 19)
                                {
                                    // days is the inclusive day count: an end exactly 30 days
                                    // after the begin gives Days 30 and days 31. If the end lies
                                    // one day before the begin, Days is -1 and days is 0, which
                                    // the guard turns into 0.
                                    int days = timeSpan.Days + 1;
                                    // Division is skipped when there are no visits, giving 0
                                    // rather than NaN.
                                    if (value5 != 0 && days != 0) {
                                        // value5 is float, so this is float division. For example,
                                        // 310 visits over 31 days gives 10.
                                        value1 = value5 / days;
                                    }
                                    else
                                        value1 = 0;

                                    // Kept in value22 so that index 20 can reuse it later from the
                                    // CLINICWORKDAYS table.
                                    value22 = value1;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value22;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                // Ends this field for this table. Display indexes other than 4 and
                                // 19 emit nothing here.
                                continue;
                            // Emergency death count. This table also carries index 2, the combined
                            // outpatient plus emergency total.
                            case "ERGPERSONTIMEDEATHCOUNT":// 病人死亡人数
                                // value6 is the numerator of index 25, which reads it later while
                                // handling the CLINICWORKDAYS table.
                                if (field.FieldNameDisplayIndex == 5)
                                {
                                    if (item[0] == DBNull.Value)
                                        value6 = 0;
                                    else
                                        value6 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value6;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 2)
                                {
                                    // The sum uses value4 and value5 as left by earlier tables. If
                                    // those tables come later, or are missing, their contribution
                                    // here is 0. Example: 1200 + 300 = 1500.
                                    value3 = value4 + value5;

                                    // value3 is reused by index 1 in REGISTRATIONTOTAL and by
                                    // indexes 21 and 22 in CLINICWORKDAYS, so this table must come
                                    // before both of them.
                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value3;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            // value7 is used by index 1, index 22 and index 34.
                            case "OTHEREXAMINE":
                                if (field.FieldNameDisplayIndex == 6)
                                {
                                    if (item[0] == DBNull.Value)
                                        value7 = 0;
                                    else
                                        value7 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value7;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            case "REGISTRATIONTOTAL":
                                if (field.FieldNameDisplayIndex == 7)
                                {
                                    if (item[0] == DBNull.Value)
                                        value8 = 0;
                                    else
                                        value8 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value8;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 1)
                                {
                                    // Grand total of other examinations plus outpatient and
                                    // emergency visits. Index 2 must have been produced first for
                                    // value3 to be set. Example: 200 + 1500 = 1700.
                                    value2 = value7 + value3;

                                    // value2 is the denominator of index 22 in CLINICWORKDAYS, so
                                    // REGISTRATIONTOTAL must come before that table.
                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value2;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;

                            // Observation room admissions. They form the denominator for index 27.
                            case "OBSERVEROOMACCEPTCOUNT":// 门急诊留观人数
                                if (field.FieldNameDisplayIndex == 8)
                                {
                                    if (item[0] == DBNull.Value)
                                        value9 = 0;
                                    else
                                        value9 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value9;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            // Observation room deaths. This table also carries the observation
                            // death rate at index 27.
                            case "OBSERVEROOMDEATHCOUNT":// 门急诊留观病人死亡人数
                                // value10 is set only at index 9 and is read at index 27 within
                                // this same table, so index 9 must come before index 27 in
                                // FieldList. value9 must come from an earlier
                                // OBSERVEROOMACCEPTCOUNT table.
                                if (field.FieldNameDisplayIndex == 9)
                                {
                                    if (item[0] == DBNull.Value)
                                        value10 = 0;
                                    else
                                        value10 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value10;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 27) // 留院观察患者死亡率
                                {
                                    // The rate is computed as a percentage in float. Example: 3
                                    // deaths / 150 observed × 100 = 2. Either count being 0 yields
                                    // 0.
                                    if (value10 != 0 && value9 != 0)
                                        value1 = value10 / value9 * 100;
                                    else
                                        value1 = 0;

                                    // value21 is shared with index 18. Index 20 later reads
                                    // whichever of the two was assigned last.
                                    value21 = value1;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value21;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            // Director doctor count. It is read for every field, whatever the
                            // display index, and emits no row of its own. It must precede the
                            // attending-doctor table, which adds it in.
                            case "DIRECTORDOCTORPEOPLECOUNT":// 主任医师人数
                                if (item[0] == DBNull.Value)
                                    value12 = 0;
                                else
                                    value12 = Convert.ToInt32(item[0]);
                                continue;
                            case "ASSISTANTDOCTORPEOPLECOUNT":// 主治医师人数
                                // value13 is read only when the index 11 field is handled. Index
                                // 32 later reads it from CLINICWORKDAYS, so without an index 11
                                // field it is still 0 there.
                                if (field.FieldNameDisplayIndex == 11)
                                {
                                    if (item[0] == DBNull.Value)
                                        value13 = 0;
                                    else
                                        value13 = Convert.ToInt32(item[0]);

                                    // Senior doctor total. The director count only contributes if
                                    // its table came earlier. Example: 4 + 10 = 14.
                                    value14 = value12 + value13;
                                    drNew = ResultSet.Tables[0].NewRow();
                                    // value14 is kept for the index 10 total as well as being
                                    // emitted here.
                                    drNew["FIELDIDRESULT"] = value14;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;


                            case "HOSTDOCTORPEOPLECOUNT":// 住院医师人数
                                // value15 is emitted here, and apart from that it is used only in
                                // the index 10 total.
                                if (field.FieldNameDisplayIndex == 12)
                                {
                                    if (item[0] == DBNull.Value)
                                        value15 = 0;
                                    else
                                        value15 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value15;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            // value16 is also the divisor for index 32.
                            case "INHOSDOCTORPEOPLECOUNT":// 进修医生人数
                                if (field.FieldNameDisplayIndex == 13)
                                {
                                    if (item[0] == DBNull.Value)
                                        value16 = 0;
                                    else
                                        value16 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value16;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            // value17 is also the divisor for index 31.
                            case "STDUTYDOCTORPEOPLECOUNT":// 规培医生人数
                                if (field.FieldNameDisplayIndex == 14)
                                {
                                    if (item[0] == DBNull.Value)
                                        value17 = 0;
                                    else
                                        value17 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value17;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            // Bed count at period end. It is stored for index 20 and emits no row.
                            case "ENDDATEBEDTOTAL":
                                if (item[0] == DBNull.Value)
                                    value23 = 0;
                                else
                                    value23 = Convert.ToInt32(item[0]);
                                continue;
                            // Inpatient count. It is stored for index 21 and emits no row.
                            case "INHOSCOUNT":
                                if (item[0] == DBNull.Value)
                                    value24 = 0;
                                else
                                    value24 = Convert.ToInt32(item[0]);

                                continue;


                            // Every derived ratio below reads totals stored by earlier tables.
                            // This table must come after all of them for the ratios to be
                            // non-zero.
                            case "CLINICWORKDAYS":

                                // value14 includes the director and attending counts only if index
                                // 11 ran in an earlier table. The other three counts likewise need
                                // their tables read before this one.
                                if (field.FieldNameDisplayIndex == 10)
                                {
                                    // Total doctors across all four groups. Example: 14 + 8 + 3 +
                                    // 5 = 30.
                                    value11 = value14 + value15 + value16 + value17;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    // value11 feeds index 31, so index 10 must precede index 31 in
                                    // FieldList.
                                    drNew["FIELDIDRESULT"] = value11;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 15)
                                {
                                    // value18 comes from this table's own column 0. Index 15 must
                                    // precede index 18 in FieldList, or index 18 divides by the
                                    // previous value.
                                    if (item[0] == DBNull.Value)
                                        value18 = 0;
                                    else
                                        value18 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value18;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 18)
                                {
                                    // Outpatient visits per working day. Example: 1200 / 24 = 50.
                                    if (value4 != 0 && value18 != 0)
                                        value1 = value4 / value18;
                                    else
                                        value1 = 0;

                                    value21 = value1;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value21;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 20)
                                {
                                    // The combined figure is divided by beds at period end.
                                    // Example: (20 + 2) / 110 = 0.2.
                                    float averageSum = value22 + value21;
                                    // Both operands must be non-zero. A bed count of 0 gives 0
                                    // instead of infinity, and so does a zero combined figure.
                                    if (averageSum != 0 && value23 != 0)
                                        value1 = averageSum / value23;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value1;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 21)
                                {
                                    // Inpatients as a percentage of combined outpatient and
                                    // emergency visits. Example: 150 / 1500 × 100 = 10.
                                    if (value24 != 0 && value3 != 0)
                                        value1 = value24 / value3 * 100;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value1;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 22)
                                {
                                    // Share of outpatient plus emergency visits in the grand
                                    // total, as a percentage. Example: 1500 / 1700 × 100 ≈ 88.24.
                                    // value2 is non-zero only if index 1 was produced in the
                                    // earlier REGISTRATIONTOTAL table.
                                    if (value3 != 0 && value2 != 0)
                                        value1 = value3 / value2 * 100;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value1;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 25)
                                {
                                    // Emergency death rate as a percentage. Example: 6 / 300 × 100
                                    // = 2.
                                    if (value6 != 0 && value5 != 0)
                                        value1 = value6 / value5 * 100;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value1;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 28)
                                {
                                    value27 = 0;
                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value27;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 29)
                                {
                                    if (value3 != 0 && value27 != 0)
                                        value1 = value3 / value27 * 100;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value27;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 31)
                                {
                                    // Total doctors divided by the count stored in value17.
                                    // Example: 30 / 5 = 6.
                                    if (value11 != 0 && value17 != 0)
                                        value1 = value11 / value17;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value1;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 32)
                                {
                                    // Director plus attending doctors, divided by the count stored
                                    // in value16. Example: 14 / 2 = 7.
                                    float doctorSum = value12 + value13;
                                    if (doctorSum != 0 && value16 != 0)
                                        value1 = doctorSum / value16;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value1;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;


                            // Peak daily outpatient count for the period, as supplied by the
                            // source table.
                            case "MAX_CLINICPERSONTIMETOTAL":
                                if (field.FieldNameDisplayIndex == 16)
                                {
                                    if (item[0] == DBNull.Value)
                                        value19 = 0;
                                    else
                                        value19 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value19;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;

                            // Lowest daily outpatient count for the period, as supplied by the
                            // source table.
                            case "MIN_CLINICPERSONTIMETOTAL":
                                if (field.FieldNameDisplayIndex == 17)
                                {
                                    if (item[0] == DBNull.Value)
                                        value20 = 0;
                                    else
                                        value20 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value20;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;

                            case "REGISTERCOUNT":
                                if (field.FieldNameDisplayIndex == 30)
                                {
                                    if (item[0] == DBNull.Value)
                                        value28 = 0;
                                    else
                                        value28 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value28;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            // Rescue attempts. They form the denominator for index 26.
                            case "RESCUECCOUNT":
                                if (field.FieldNameDisplayIndex == 23)
                                {
                                    if (item[0] == DBNull.Value)
                                        value25 = 0;
                                    else
                                        value25 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value25;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            case "RESCUECSUCCESSCOUNT":
                                // value26 is set only at index 24, so index 24 must precede index
                                // 26 in FieldList for the rate to use this table's success count.
                                if (field.FieldNameDisplayIndex == 24)
                                {
                                    if (item[0] == DBNull.Value)
                                        value26 = 0;
                                    else
                                        value26 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value26;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 26)
                                {
                                    // Rescue success rate as a percentage. Example: 45 / 50 × 100
                                    // = 90. It needs RESCUECCOUNT to have been read earlier.
                                    if (value26 != 0 && value25 != 0)
                                        value1 = value26 / value25 * 100;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value1;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                continue;
                            // Hour count. It is the divisor for index 34.
                            case "HOURCOUNT":
                                if (field.FieldNameDisplayIndex == 33)
                                {
                                    if (item[0] == DBNull.Value)
                                        value29 = 0;
                                    else
                                        value29 = Convert.ToInt32(item[0]);

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value29;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }
                                else if (field.FieldNameDisplayIndex == 34)
                                {
                                    // Outpatient visits plus other examinations, divided by hours.
                                    // Example: (1200 + 200) / 700 = 2. The guard tests only value4
                                    // and value29, so other examinations alone give 0.
                                    if (value29 != 0 && value4 != 0)
                                        value1 = (value4 + value7) / value29;
                                    else
                                        value1 = 0;

                                    drNew = ResultSet.Tables[0].NewRow();
                                    drNew["FIELDIDRESULT"] = value1;
                                    drNew["REPORTID"] = field.ReportID;
                                    drNew["FIELDID"] = field.FieldID;
                                    drNew["USERDATAID"] = _intCount.ToString();
                                    drNew["STATITEM"] = officeID;
                                    drNew["DATEMARK"] = 0;
                                    drNew["OPERATOR"] = operationer;
                                    drNew["DATE"] = DateTime.Now;
                                    drNew["STARTDATE"] = statDateBegin;
                                    drNew["ENDDATE"] = statDateEnd;
                                    drNew["REMARK"] = "无";
                                    drNew["RECORDVALUE"] = officeName;
                                    ResultSet.Tables[0].Rows.Add(drNew);
                                    _intCount += 1;
                                }

                                continue;

                        }
                    }
                }
            }
            // The returned set holds rows only. Saving is left to the caller.
            return ResultSet;
        }

        #endregion
    }

}
