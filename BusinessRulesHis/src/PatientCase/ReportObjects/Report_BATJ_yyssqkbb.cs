/*
 * Builds per-office rows of counts, sums, averages and percentages for one report, and hands each
 * office's rows to SavaReportData. ReportComputeFromFirstPage loads the field descriptions for
 * ReportID and passes them to Initalize_fieldList. It then runs ProcessReportDate_BATJ_yyssqkbb,
 * which opens the data access, fetches one raw DataSet per office for the date range, and calls
 * ProcessDataSet_BATJ_yyssqkbb on each. That method reads the fetched tables in collection order,
 * uses only the first row of each, and matches the fields of FieldList to each table by display
 * index. Totals and ratios reuse running values set while earlier tables were read, so both the
 * table order in the fetched set and the field order in FieldList shape the results.
 */
namespace BusinessRules.His.PatientCase.ReportObjects {
    /// <summary>
    /// Report strategy with one working entry point, ReportComputeFromFirstPage; ReportCompute and
    /// ReportComputeFromFirstPage_Level2 both return null. Between calls an instance keeps only its
    /// name, its ID and what the base class holds, such as DataAccess and FieldList.
    /// </summary>
    public class Report_BATJ_yyssqkbb : BusinessRules.His.PatientCase.ReportBase.AbstractStrategy {
        /// <summary>
        /// Backing store for ReportName. It is public, so it can also be written directly,
        /// bypassing the property.
        /// </summary>
        public string _reportName;
        /// <summary>
        /// Backing store for ReportID. ReportComputeFromFirstPage uses this field to look up field
        /// descriptions, not reportParams[0], so it must be assigned before that call; both
        /// constructors leave it null.
        /// </summary>
        public string _ReportID;
        /// <summary>
        /// Leaves the name and the ID null; assign ReportID before computing.
        /// </summary>
        public Report_BATJ_yyssqkbb() {
        }
        /// <summary>
        /// Sets only the display name; ReportID stays null until it is assigned.
        /// </summary>
        public Report_BATJ_yyssqkbb(string reportName) {
            _reportName = reportName;
        }
        /// <summary>
        /// Plain wrapper over _reportName with no checks, so null or empty values pass straight
        /// through.
        /// </summary>
        public override string ReportName {
            get {
                return _reportName;
            }
            set {
                _reportName = value;
            }
        }
        /// <summary>
        /// Plain wrapper over _ReportID; the value set here becomes the key for loading this
        /// report's field descriptions.
        /// </summary>
        public override string ReportID {
            get {
                return _ReportID;
            }
            set {
                _ReportID = value;
            }
        }
        /// <summary>
        /// Returns null. This report yields no DataSet from this entry point; its rows are built
        /// and saved through ReportComputeFromFirstPage instead.
        /// </summary>
        public override System.Data.DataSet ReportCompute(params object[] reportParams) {
            return null;
        }
        /// <summary>
        /// Does the real work and returns nothing; results leave through SavaReportData, one call
        /// per office. reportParams must follow the layout ProcessReportDate_BATJ_yyssqkbb reads:
        /// at least eight items, with boxed DateTime values at positions 2 and 3.
        /// </summary>
        public override void ReportComputeFromFirstPage(params object[] reportParams) {
            System.Data.DataSet firstPageData = null;
            // Built on the shared DataAccess. This lookup runs outside the Open/Close pair that
            // ProcessReportDate_BATJ_yyssqkbb wraps around its own loads.
            EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO fieldDAO = new EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO(DataAccess);
            // Keyed by the _ReportID field. The descriptions loaded here decide which fields
            // exist, and so which output rows can ever be written for this report.
            firstPageData = fieldDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            // Must run before processing, because ProcessDataSet_BATJ_yyssqkbb iterates FieldList
            // to decide which rows to emit.
            Initalize_fieldList(firstPageData);
            // The whole parameter array is forwarded unchanged, and is forwarded again to
            // ProcessDataSet_BATJ_yyssqkbb for every office.
            ProcessReportDate_BATJ_yyssqkbb(reportParams);
        }
        public override System.Data.DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams) {
            return null;
        }
        /// <summary>
        /// Fetches raw data for one office or for all offices and saves one processed DataSet per
        /// office. Positions read: 0 and 1 as strings, 2 and 3 as DateTime, 4 the operator, 6 a
        /// label, and 7 the office ID, where empty means every office; position 5 is not read. An
        /// array with fewer than eight items throws IndexOutOfRangeException, and a null item
        /// throws on ToString. Both happen before the try, so neither is wrapped as LogonException.
        /// </summary>
        public void ProcessReportDate_BATJ_yyssqkbb(params object[] reportParams) {
            string reportID = reportParams.GetValue(0).ToString();
            string FieldID = reportParams.GetValue(1).ToString();
            // An unboxing cast: anything but a boxed DateTime at position 2 or 3, including a date
            // string, throws InvalidCastException here.
            System.DateTime startDate = (System.DateTime) reportParams.GetValue(2);
            System.DateTime endDate = (System.DateTime) reportParams.GetValue(3);
            string Operator = reportParams.GetValue(4).ToString();
            // Passed below in the officeName slot. In the single-office branch it therefore
            // becomes RECORDVALUE on every saved row, including the name row.
            string FIELDIDRESULT = reportParams.GetValue(6).ToString();
            // Compared with String.Empty exactly: only an empty string selects all offices, and
            // whitespace or any other text is used as one office ID.
            string officeID = reportParams.GetValue(7).ToString();
            // Filled only in the all-offices branch. It maps an "ID|name" key to that office's raw
            // DataSet.
            System.Collections.Hashtable offices = null;
            Sylatro.Data.IDataAccess da = DataAccess;
            // Opened before the try, so a failure to open is neither wrapped nor followed by
            // Close.
            da.Open();
            try {
                // All per-office loads in both branches go through this one DAO on the connection
                // opened above.
                EntityDAO.His.PatientCase.ReportCommon.UserDataTableDAO userData = new EntityDAO.His.PatientCase.ReportCommon.UserDataTableDAO(da);
                if (officeID == System.String.Empty) {
                    // Only the first table of the returned set is read, and it must have OFFICEID
                    // and OFFICE columns. If the set has no table, the indexer throws and the
                    // catch wraps the error.
                    System.Data.DataSet dsAllOffices = userData.LoadOfficesFromT_OFFICE_For_Dtlx();
                    // The capacity is only a sizing hint taken from the office row count.
                    offices = new System.Collections.Hashtable(dsAllOffices.Tables[0].Rows.Count);
                    foreach (System.Data.DataRow dr in dsAllOffices.Tables[0].Rows) {
                        // Both parts are trimmed, so padding from the office table never reaches
                        // the key, the office ID passed to the loader, or the saved rows.
                        string officeIDtemp = dr["OFFICEID"].ToString().Trim();
                        string officeNametemp = dr["OFFICE"].ToString().Trim();
                        // Packs ID and name into one key so the second loop can recover both; for
                        // example, ID "A1" and name "Ward" give "A1|Ward".
                        string officeIDName = officeIDtemp + "|" + officeNametemp;
                        // Every office is fetched before any is processed, so the raw data of all
                        // offices is held in memory at once.
                        System.Data.DataSet firstPageData = userData.LoadDataFromFirstWithSomethingForBATJ_yyssqkbb(officeIDtemp, startDate, endDate);
                        // Hashtable.Add throws ArgumentException on a repeated key, so two office
                        // rows with the same trimmed ID and name abort the run. The catch rethrows
                        // it as LogonException, and no office is saved because saving only happens
                        // in the next loop.
                        offices.Add(officeIDName, firstPageData);
                    }
                    // With no office rows nothing is saved, and the method returns normally after
                    // closing the connection.
                    if (offices.Count > 0) {
                        // Hashtable enumeration order is unspecified, so offices are processed and
                        // saved in no set order, not in the order the office query returned them.
                        foreach (System.Collections.DictionaryEntry item in offices) {
                            // Splitting on '|' recovers the two parts of the key built above;
                            // "A1|Ward" gives "A1" and "Ward".
                            string officeIDtemp = item.Key.ToString().Split('|')[0];
                            string officeNametemp = item.Key.ToString().Split('|')[1];
                            // One call per office, so the running counters and USERDATAID
                            // numbering in ProcessDataSet_BATJ_yyssqkbb start fresh for each
                            // office and no value carries over between offices.
                            SavaReportData(ProcessDataSet_BATJ_yyssqkbb((System.Data.DataSet) item.Value, officeIDtemp, officeNametemp, reportParams));
                        }
                    }
                } else {
                    // Same loader as the all-offices branch, run only for the requested ID.
                    System.Data.DataSet firstPageData = userData.LoadDataFromFirstWithSomethingForBATJ_yyssqkbb(officeID, startDate, endDate);
                    // Position 6 stands in for the office name here. A failure in SavaReportData
                    // is also caught below.
                    SavaReportData(ProcessDataSet_BATJ_yyssqkbb(firstPageData, officeID, FIELDIDRESULT, reportParams));
                }
            } catch (System.Exception e) {
                // Any exception raised inside the try surfaces as LogonException, carrying the
                // original message and the original exception as its inner exception. Callers
                // therefore see that type, not the DAO's own exceptions.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            } finally {
                // Runs after success and after failure; on failure it runs once the LogonException
                // has been built, as that exception leaves the method.
                da.Close();
            }
        }
        /// <summary>
        /// Turns one office's raw DataSet into output rows in a new UserDataTableData, whose first
        /// table must have every column written below. For each table, in collection order, only
        /// the first row is read. FieldList is then scanned, and each field whose display index
        /// matches the table's case adds one row. The set is returned unsaved. An empty set, or one
        /// whose tables have no rows, gives an empty result without even the name row.
        /// </summary>
        public System.Data.DataSet ProcessDataSet_BATJ_yyssqkbb(System.Data.DataSet firstPageData, string officeID, string officeName, params object[] reportParams) {
            string reportID = reportParams.GetValue(0).ToString();
            string FieldID = reportParams.GetValue(1).ToString();
            // ToString of the boxed DateTime, so STARTDATE and ENDDATE receive text in the current
            // culture's date format rather than the DateTime value itself.
            string startDate = reportParams.GetValue(2).ToString();
            string endDate = reportParams.GetValue(3).ToString();
            // Copied unchanged onto every row this call builds.
            string Operator = reportParams.GetValue(4).ToString();
            // Holds the latest average or percentage. It is reset per table and overwritten by
            // each derived field before it is written, so no stale value reaches a row.
            float __tempValue = 0;
            // Running clinic and in-hospital values. The totals at indexes 3, 6 and 7 add values
            // read from earlier tables or earlier fields, so a source that comes later in the
            // scan, or has no row, contributes 0.
            float ClinicTotalCount = 0;
            float ClinicIIIandIIIStateCount = 0;
            float ClinicIIIandIStateCount = 0;
            float InHospitalTotalCount = 0;
            float InHospitalIIIandIIIStateCount = 0;
            float InHospitalIIIandIStateCount = 0;
            float ClinicAndInHospitalTotalCount = 0;
            // _handDayTotal and _handTimesCount both take column 0 of the OPSHANDLENO_0_TimesTotal
            // row, mapping DBNull to 0.
            float _handDayTotal = 0;
            float _handTimesCount = 0;
            // Divisor for the averages at indexes 13 and 14 and the percentages at 21, 23, 25, 28
            // and 29. It stays 0 until the OPSHANDLENO_0_NumberTotal table has been read, and
            // every such derived field handled before then comes out as 0.
            float _handFrequencyTotal = 0;
            float _daysOfInHosTotal = 0;
            float _daysOfAfterTotal = 0;
            float _daysOfBeforeTotal = 0;
            // Divisor for the percentages at indexes 18 and 19. It is filled only by the
            // CUTALLIsITotal table, which therefore has to come before the two tables that use it.
            float _blueprintTotalCount = 0;
            float _blueprintIandIICount = 0;
            float _blueprintIandIIICount = 0;
            float _hasSyndromeCount = 0;
            float _deadTotalCount = 0;
            float _deadInOpsCount = 0;
            float _deadAfterOpsCount = 0;
            float _deadPatientInTenDaysCount = 0;
            // USERDATAID counter. It starts at 1 for each call, so every office's rows are
            // numbered "1", "2", "3" and so on, and these numbers repeat across offices.
            int tempID = 1;
            // Ensures this call writes at most one name row, whichever table reaches field 0
            // first.
            bool officeRowAdded = false;
            // A fresh row is created before each use, so one row object is never added twice.
            System.Data.DataRow dr = null;
            EntityData.His.PatientCase.ReportCommon.UserDataTableData userData = null;
            // A new set per call, so the rows of different offices never share a table. All rows
            // go into its first table.
            userData = new EntityData.His.PatientCase.ReportCommon.UserDataTableData();
            // Table order matters: derived fields read counters left by tables already visited,
            // and tables with unknown names are passed over.
            foreach (System.Data.DataTable temp in firstPageData.Tables) {
                __tempValue = 0;
                // Only the first row is used. The unconditional break after the field loop leaves
                // this loop after one pass, so extra rows are ignored and a table with no rows is
                // skipped entirely.
                foreach (System.Data.DataRow dr_one in temp.Rows) {
                    foreach (BusinessRules.His.PatientCase.ReportBase.ReportFieldInfo dd in FieldList) {
                        // Set only by the field that closes the scan for this table. Branches that
                        // leave it false let the scan run to the end of FieldList, where the
                        // remaining fields match nothing in this table's case.
                        bool lastField = false;
                        // The name row is added once per office, for the first table that has a
                        // row. For the name row, the office id goes in
                        // FIELDIDRESULT and STATITEM is null. Value rows do it the other way
                        // round: the value goes in FIELDIDRESULT and the office id in STATITEM.
                        if (dd.FieldNameDisplayIndex == 0) { // 【科室名】
                            // Once the name row exists, continue moves on to the next field
                            // instead of ending the scan, so value fields listed after index 0 are
                            // still reached.
                            if (officeRowAdded)
                                continue;
                            officeRowAdded = true;
                            // The name row carries the office name in RECORDVALUE like every value
                            // row, so the two kinds are told apart by FIELDIDRESULT and STATITEM.
                            dr = userData.Tables[0].NewRow();
                            dr["REPORTID"] = dd.ReportID;
                            dr["FIELDID"] = dd.FieldID;
                            dr["USERDATAID"] = tempID.ToString();
                            dr["FIELDIDRESULT"] = officeID;
                            dr["STATITEM"] = null;
                            dr["DATEMARK"] = 0;
                            dr["OPERATOR"] = Operator;
                            // DateTime.Now is read once per row, so rows of one office can carry
                            // slightly different times.
                            dr["DATE"] = System.DateTime.Now;
                            dr["STARTDATE"] = startDate;
                            dr["ENDDATE"] = endDate;
                            dr["REMARK"] = "无";
                            dr["RECORDVALUE"] = officeName;
                            userData.Tables[0].Rows.Add(dr);
                            tempID++;
                        } else {
                            // Each case answers only to the display indexes it knows. A field with
                            // any other index passes through doing nothing, and the scan moves on
                            // to the next field.
                            switch (temp.TableName) {
                                case "CUT0IsIIORIIITotalOfCLINIC":
                                    if (dd.FieldNameDisplayIndex == 1) { // 门诊【II】+【III】
                                        // Convert.ToInt32 throws InvalidCastException on DBNull,
                                        // so a null count here aborts the run, and the caller
                                        // wraps it as LogonException. It also rounds non-integer
                                        // numbers to the nearest even integer, so 2.5 becomes 2.
                                        // FIELDIDRESULT below receives the raw cell, not the
                                        // converted number.
                                        ClinicIIIandIIIStateCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = dr_one[0];
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        // Index 1 is the only field this table serves, so the scan
                                        // ends here.
                                        lastField = true;
                                    }
                                    break;
                                case "CUT0IsITotalOfCLINIC":
                                    if (dd.FieldNameDisplayIndex == 2) { // 门诊【I】
                                        // Stored for the total at index 3, which the same table
                                        // handles right after this field when FieldList lists
                                        // index 3 later.
                                        ClinicIIIandIStateCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = dr_one[0];
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 3) { // 门诊的总计
                                        // Adds the value from index 1, set while an earlier table
                                        // was read, to the value from index 2, set earlier in this
                                        // scan; 12 and 5 give 17. The sum is kept for index 7 as
                                        // well.
                                        ClinicTotalCount = ClinicIIIandIIIStateCount + ClinicIIIandIStateCount;
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = ClinicTotalCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        // Index 3 closes this table's scan, so a field listed
                                        // after it gets no row from this table.
                                        lastField = true;
                                    }
                                    break;
                                case "CUT0IsIIORIIITotalOfINHOS":
                                    if (dd.FieldNameDisplayIndex == 4) { // 住院的【II】+【III】
                                        // Same conversion rules as the clinic count: DBNull
                                        // throws, and fractions are rounded.
                                        InHospitalIIIandIIIStateCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = dr_one[0];
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "CUT0IsITotalOfINHOS":
                                    if (dd.FieldNameDisplayIndex == 5) { // 住院的【I】
                                        InHospitalIIIandIStateCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = dr_one[0];
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 6) { // 住院的总计
                                        InHospitalTotalCount = InHospitalIIIandIStateCount + InHospitalIIIandIIIStateCount;
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = InHospitalTotalCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 7) { // 门诊+住院的总计（门诊与住院），两个结果相加
                                        // Adds the clinic total from index 3 to the in-hospital
                                        // total from index 6; 17 and 28 give 45. If the clinic
                                        // tables come after this one, or index 3 was never
                                        // reached, ClinicTotalCount is still 0 and the result is
                                        // the in-hospital total alone.
                                        ClinicAndInHospitalTotalCount = ClinicTotalCount + InHospitalTotalCount;
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = ClinicAndInHospitalTotalCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    }
                                    break;
                                case "OPSHANDLENO_0_TimesTotal":
                                    if (dd.FieldNameDisplayIndex == 8) {
                                        // Unlike the counts above, DBNull is mapped to 0 here
                                        // instead of throwing.
                                        if (dr_one[0] != System.DBNull.Value) _handDayTotal = System.Convert.ToInt32(dr_one[0]);
                                        else _handDayTotal = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _handDayTotal;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 9) {
                                        // Reads column 0 as well, with the same DBNull-to-0 rule;
                                        // index 9 closes this table's scan.
                                        if (dr_one[0] == System.DBNull.Value) _handTimesCount = 0;
                                        else _handTimesCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _handTimesCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "OPSHANDLENO_0_NumberTotal": // 手术人次数
                                    if (dd.FieldNameDisplayIndex == 10) {
                                        // No DBNull check, so a null here throws. The value
                                        // becomes the divisor for the averages and percentages of
                                        // several later tables.
                                        _handFrequencyTotal = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _handFrequencyTotal;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "INHOSDAYSTotal": // 住院天数
                                    // No display-index test here: the first field reached other
                                    // than the name row stores this value, writes no row and ends
                                    // the scan for the table.
                                    if (dr_one[0] != System.DBNull.Value) _daysOfInHosTotal = System.Convert.ToInt32(dr_one[0]);
                                    else _daysOfInHosTotal = 0;
                                    lastField = true;
                                    break;
                                case "DAYSOFAFTEROPSTotal": // 术后住院总天数
                                    if (dd.FieldNameDisplayIndex == 11) { // 术后住院总天数的总和值
                                        // Reads the named DAYSOFAFTEROPS column rather than column
                                        // 0. A missing column throws, and DBNull gives 0.
                                        if (dr_one["DAYSOFAFTEROPS"] != System.DBNull.Value) _daysOfAfterTotal = System.Convert.ToInt32(dr_one["DAYSOFAFTEROPS"]);
                                        else _daysOfAfterTotal = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _daysOfAfterTotal;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 13) { // 术后住院总天数的平均值
                                        // The average is a float division of post-operative days
                                        // by the operation count: 90 / 12 = 7.5. It is 0 when
                                        // either value is 0, so the division never sees a zero
                                        // divisor.
                                        if (_daysOfAfterTotal != 0 && _handFrequencyTotal != 0) {
                                            __tempValue = _daysOfAfterTotal / _handFrequencyTotal;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "DAYSOFBEFOREOPSTotal": // 术前住院总天数
                                    if (dd.FieldNameDisplayIndex == 12) { // 术前住院总天数的总和值
                                        // Reads the named DAYSOFBEFOREOPS column; a missing column
                                        // throws, and DBNull gives 0.
                                        if (dr_one["DAYSOFBEFOREOPS"] != System.DBNull.Value) _daysOfBeforeTotal = System.Convert.ToInt32(dr_one["DAYSOFBEFOREOPS"]);
                                        else _daysOfBeforeTotal = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _daysOfBeforeTotal;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 14) { // 术前住院总天数的平均值
                                        // Same rule as index 13, using pre-operative days: 36 / 12
                                        // = 3. It is 0 when either value is 0.
                                        if (_daysOfBeforeTotal != 0 && _handFrequencyTotal != 0) {
                                            __tempValue = _daysOfBeforeTotal / _handFrequencyTotal;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "CUTALLIsITotal":
                                    if (dd.FieldNameDisplayIndex == 15) {
                                        // Reads the named COUNTER column, mapping DBNull to 0.
                                        // Index 15 then closes this table's scan.
                                        if (dr_one["COUNTER"] != System.DBNull.Value) _blueprintTotalCount = System.Convert.ToInt32(dr_one["COUNTER"]);
                                        else _blueprintTotalCount = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _blueprintTotalCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "CUT0IsIandCLOSEUP_0IsJIATotal":
                                    if (dd.FieldNameDisplayIndex == 16) {
                                        // No DBNull check, so a null count throws here.
                                        _blueprintIandIICount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _blueprintIandIICount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 18) {
                                        if (_blueprintIandIICount != 0 && _blueprintTotalCount != 0) {
                                            // The percentage is computed in float, dividing before
                                            // multiplying: 3 / 40 * 100 = 7.5, with no integer
                                            // truncation. It is 0 when either value is 0.
                                            __tempValue = _blueprintIandIICount / _blueprintTotalCount * 100;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "CUT0IsIandCLOSEUP_0IsYIorBINGTotal":
                                    if (dd.FieldNameDisplayIndex == 17) {
                                        // Index 17 fills this count, while its percentage is index
                                        // 19, not 18.
                                        _blueprintIandIIICount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _blueprintIandIIICount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 19) {
                                        // Same formula as index 18, using the count from index 17:
                                        // 10 / 40 * 100 = 25.
                                        if (_blueprintIandIIICount != 0 && _blueprintTotalCount != 0) {
                                            __tempValue = _blueprintIandIIICount / _blueprintTotalCount * 100;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "SYNDROME_0Total": // 伴发症、并发症
                                    if (dd.FieldNameDisplayIndex == 20) {
                                        // No DBNull check, so a null count throws here.
                                        _hasSyndromeCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _hasSyndromeCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 21) {
                                        // A percentage of the operation count, not of the COUNTER
                                        // total: 2 / 50 * 100 = 4. It is 0 when either value is 0.
                                        if (_hasSyndromeCount != 0 && _handFrequencyTotal != 0) {
                                            __tempValue = _hasSyndromeCount / _handFrequencyTotal * 100;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "DIEDCASEIsMAZUITotal": // 麻醉死亡数
                                    if (dd.FieldNameDisplayIndex == 22) {
                                        // No DBNull check, so a null count throws here.
                                        _deadTotalCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _deadTotalCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 23) {
                                        // A percentage of the operation count: 1 / 200 * 100 =
                                        // 0.5. It is 0 when either value is 0.
                                        if (_deadTotalCount != 0 && _handFrequencyTotal != 0) {
                                            __tempValue = _deadTotalCount / _handFrequencyTotal * 100;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "DIEDCASEIsInOPSTotal": // 术中死亡数
                                    if (dd.FieldNameDisplayIndex == 24) {
                                        // No DBNull check, so a null count throws here.
                                        _deadInOpsCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _deadInOpsCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 25) {
                                        // A percentage of the operation count, computed the same
                                        // way as index 23.
                                        if (_deadInOpsCount != 0 && _handFrequencyTotal != 0) {
                                            __tempValue = _deadInOpsCount / _handFrequencyTotal * 100;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "DIEDCASEIsAfterOPSTotal": // 术后死亡数
                                    // Index 26 fills this count, while its percentage is index 28,
                                    // so the display indexes of this table and the next one
                                    // interleave.
                                    if (dd.FieldNameDisplayIndex == 26) {
                                        _deadAfterOpsCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _deadAfterOpsCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 28) {
                                        // A percentage of the operation count: 3 / 150 * 100 = 2.
                                        // It is 0 when either value is 0.
                                        if (_deadAfterOpsCount != 0 && _handFrequencyTotal != 0) {
                                            __tempValue = _deadAfterOpsCount / _handFrequencyTotal * 100;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                case "DIEDCASEIsInTenDaysTotal": // 术后10日死亡数
                                    // Index 27 fills this count, and index 29 holds its
                                    // percentage.
                                    if (dd.FieldNameDisplayIndex == 27) {
                                        _deadPatientInTenDaysCount = System.Convert.ToInt32(dr_one[0]);
                                        dr = userData.Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = _deadPatientInTenDaysCount;
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                    } else if (dd.FieldNameDisplayIndex == 29) {
                                        // A percentage of the operation count, computed the same
                                        // way as index 28.
                                        if (_deadPatientInTenDaysCount != 0 && _handFrequencyTotal != 0) {
                                            __tempValue = _deadPatientInTenDaysCount / _handFrequencyTotal * 100;
                                        } else __tempValue = 0;
                                        dr = userData.Tables[0].NewRow();
                                        dr["REPORTID"] = dd.ReportID;
                                        dr["FIELDID"] = dd.FieldID;
                                        dr["USERDATAID"] = tempID.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = Operator;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = startDate;
                                        dr["ENDDATE"] = endDate;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = __tempValue;
                                        userData.Tables[0].Rows.Add(dr);
                                        tempID++;
                                        lastField = true;
                                    }
                                    break;
                                // Tables with an unknown name add no value rows.
                                default:
                                    break;
                            }
                        }
                        // Ends the field scan for this table once its closing field has been
                        // handled.
                        if (lastField) break;
                    }
                    // Unconditional, so only the first row of each table is ever processed.
                    break;
                }
            }
            // Returned unsaved; ProcessReportDate_BATJ_yyssqkbb passes it straight to
            // SavaReportData.
            return userData;
        }
    }
}
