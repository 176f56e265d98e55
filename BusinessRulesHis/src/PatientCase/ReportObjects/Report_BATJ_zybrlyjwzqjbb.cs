/*
 * Builds and stores a per-office statistics report from front-page query results for a date range.
 * ReportComputeFromFirstPage first reads the field descriptions keyed by _ReportID and passes them
 * to Initalize_fieldList, then calls ProcessReportDate_BATJ_zybrlyjwzqjbb with the same
 * parameters. That method opens the shared DataAccess connection and fetches a DataSet of named
 * result tables, either for every office or for the one office in slot 7. It sends each DataSet,
 * with its office code and name, to ProcessDataSet_BATJ_zybrlyjwzqjbb, which turns table names and
 * field display indexes into rows of counts, group totals and percentages. Each office's rows go
 * to SavaReportData in one call per office, while the ReportCompute and Level2 entry points return
 * null and read no data.
 */
using System;
using System.Data;
using BusinessRules.His.PatientCase.ReportBase;

namespace BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// Report strategy that reads front-page data per department for a period and turns each result
    /// table into one saved row per report field. Values are accumulated across tables, so the
    /// order of tables and of fields decides every derived total and rate.
    /// </summary>
    public class Report_BATJ_zybrlyjwzqjbb : AbstractStrategy
    {
        #region fields

        /// <summary>
        /// Set by the name constructor or the ReportName property. The base class sees it only
        /// through the override.
        /// </summary>
        public string _reportName = null;
        /// <summary>
        /// The key used to look up this report's field descriptions. It must be set before
        /// ReportComputeFromFirstPage runs, because the lookup passes it straight through.
        /// </summary>
        public string _ReportID = null;

        #endregion
        #region constructors
        /// <summary>
        /// Leaves both public fields null. ReportName and ReportID read null until a caller assigns
        /// them through the property or directly through the field.
        /// </summary>
        public Report_BATJ_zybrlyjwzqjbb()
        { }
        /// <summary>
        /// Sets only the name. _ReportID is still null after this constructor, so a caller using it
        /// still has to assign ReportID before the field-description lookup runs.
        /// </summary>
        public Report_BATJ_zybrlyjwzqjbb(string reportName)
        {
            // A null or empty reportName is stored exactly as given, because nothing here checks
            // the value.
            this._reportName = reportName;
        }
        #endregion
        #region Method
        /// <summary>
        /// A plain pass-through to _reportName with no validation. The field is public as well, so
        /// setting either the field or this property changes the same value that the base class
        /// reads through the override.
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
        /// A pass-through to _ReportID. The value held here when ReportComputeFromFirstPage runs,
        /// including null or an empty string, goes unchanged to the field-description lookup.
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
        /// <summary>
        /// This report is produced only through ReportComputeFromFirstPage. This entry point yields
        /// null, and callers must not expect a data set from it.
        /// </summary>
        public override DataSet ReportCompute(params object[] reportParams)
        {
            // No work is done here: reportParams is not read, no connection is opened and
            // FieldList is not loaded.
            return null;
        }

        /// <summary>
        /// Loads the field descriptions for _ReportID before any processing.
        /// ProcessReportDate_BATJ_zybrlyjwzqjbb walks FieldList while building rows, so this order
        /// must be kept.
        /// </summary>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
           // Holds the field-description DataSet only for this call. It is not kept on the
           // instance after the method returns.
           DataSet fieldDescriptionData = null;
           // The DAO works on the same DataAccess object that ProcessReportDate_BATJ_zybrlyjwzqjbb
           // later opens and closes. This lookup runs before that Open call and outside its try
           // block, so an exception raised here reaches the caller as it was thrown, not wrapped
           // as LogonException.
           EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO fieldDescriptionDAO = new EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO(this.DataAccess);
             // The lookup key is the raw _ReportID value. ReportName plays no part in choosing
             // which field descriptions are loaded.
             fieldDescriptionData = fieldDescriptionDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
             // The descriptions reach the base-class initializer before any front-page data is
             // read. As a result, FieldList describes this report's fields by the time rows are
             // built from the query results.
             Initalize_fieldList(fieldDescriptionData);
            // The same reportParams array is forwarded as it is, so callers of this entry point
            // must follow the slot layout that the processing method reads.
            ProcessReportDate_BATJ_zybrlyjwzqjbb(reportParams);
           
        }

        /// <summary>
        /// Returns null. This report has no second-level computation.
        /// </summary>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            // Like ReportCompute, it ignores its parameters and opens no connection.
            return null;
        }

        #region 私有方法
        /// <summary>
        /// Expects reportParams with at least eight entries. Index 0 and 1 are the caller's office
        /// code and name, 2 and 3 are DateTime bounds, 4 is the operator, and 6 and 7 are the
        /// office name and code that choose between all offices and one office. A non-DateTime at 2
        /// or 3 fails the cast before the connection is opened.
        /// </summary>
        public void ProcessReportDate_BATJ_zybrlyjwzqjbb(params object[] reportParams)
        {
            // GetValue on an array with fewer than eight entries throws IndexOutOfRangeException,
            // and a null in any slot read through ToString throws NullReferenceException. All of
            // these happen before the connection is opened and before the try block, so they reach
            // the caller unwrapped.
            string officeID = (reportParams.GetValue(0)).ToString();//科室代码
            // The object cast adds nothing. ToString runs on whatever type the caller put in the
            // slot, so a non-string value is stored in its own text form.
            string officeName = ((object)(reportParams.GetValue(1))).ToString();//科室名称
            // An explicit unboxing cast. A string date at this index throws InvalidCastException
            // rather than being parsed.
            DateTime statBeginTime = (DateTime)(reportParams.GetValue(2));//开始时间
            // The two bounds are never compared. An end earlier than the start is passed to the
            // query as it is, and whatever the query returns for such a range is processed like
            // any other result.
            DateTime statEndTime = (DateTime)(reportParams.GetValue(3));//结束时间
            // Slot 4 is also read separately by ProcessDataSet_BATJ_zybrlyjwzqjbb, which writes it
            // into the OPERATOR column of each row it builds.
            string operID = ((object)(reportParams.GetValue(4))).ToString();
            // Indexes 6 and 7, not 0 and 1, decide which office is reported. The values at 0 and 1
            // are only read again inside ProcessDataSet_BATJ_zybrlyjwzqjbb.
            string m_OfficeName = ((object)(reportParams.GetValue(6))).ToString();
            // Compared below against string.Empty with exact equality. A value made only of spaces
            // is therefore not empty and takes the single-office path, using that text as the
            // office code.
            string m_OfficeID = ((object)(reportParams.GetValue(7))).ToString();


            // Created only in the all-offices branch. On the single-office path it stays null and
            // is never used.
            HashtableSet FirstPageDataSet = null;

            // One connection serves every office query in this call. It is opened here and closed
            // only in the finally block, so the DAOs below must not close it themselves.
            Sylatro.Data.IDataAccess   m_DataAccess = this.DataAccess;
            // Open is called before the try block. If Open itself throws, the finally block does
            // not run, Close is not attempted, and the exception reaches the caller as thrown
            // rather than as LogonException.
            m_DataAccess.Open();
            // Every query, row build and save below shares this one try block. The first failure
            // therefore ends the call, and offices after the failing one are not processed.
            try
            {
                // A single DAO instance serves both the office list and each per-office query, all
                // over the connection opened above.
                EntityDAO.His.PatientCase.ReportCommon.UserDataTableDAO userDataDAO = new EntityDAO.His.PatientCase.ReportCommon.UserDataTableDAO(m_DataAccess);
                // An empty office code in slot 7 means "every office": each office gets its own
                // front-page query and its own saved result. A null in slot 7 would already have
                // failed in ToString above.
                if (m_OfficeID == string.Empty)
                {
                    // Tables[0] is read without a check, so a result with no tables throws
                    // IndexOutOfRangeException, which the catch block turns into LogonException.
                    // An office table with zero rows leaves FirstPageDataSet empty, the Count test
                    // below fails, and nothing is saved.
                    DataSet officeData = userDataDAO.LoadOfficesFromT_OFFICE_For_Dtlx();
                    // Sized to the office count. Each office adds exactly one entry, keyed by code
                    // and name.
                    FirstPageDataSet = new HashtableSet(officeData.Tables[0].Rows.Count);

                    // Every office is queried before any office is processed. Each office's
                    // DataSet is therefore held in FirstPageDataSet at the same time until the
                    // method returns.
                    foreach (DataRow dr in officeData.Tables[0].Rows)
                    {
                        // Trimmed so that padded database values do not end up in the key or in
                        // the saved rows.
                        string _officeID = dr["OFFICEID"].ToString().Trim();
                        // OFFICEID and OFFICE are read by column name. A DBNull in either column
                        // becomes an empty string through ToString, which gives a key such as "A|"
                        // or "|".
                        string _officeName = dr["OFFICE"].ToString().Trim();
                        // The code and the name are joined with '|' and split apart again later.
                        // Neither value may contain '|', otherwise the split returns the wrong
                        // pieces. Two offices with the same code and name would produce the same
                        // key.
                        string _keyItem = _officeID + "|" + _officeName;//采用特定字符连接代码与名称作为关键字
                        // Same period for every office. Each call returns a DataSet whose table
                        // names select the branches in ProcessDataSet_BATJ_zybrlyjwzqjbb.
                        DataSet _firstPageData = userDataDAO.LoadDataFromFirstPageWithSomethingForBATJ_zybrlyjwzqjbb(_officeID, statBeginTime, statEndTime);
                        // The DataSet is stored here and read back later with Value(key), where it
                        // is cast to DataSet again before processing.
                        FirstPageDataSet.Add(_keyItem, _firstPageData);

                    }
                    //进行数据加工
                    if (FirstPageDataSet.Count > 0)
                    { //针对每一个科室进行处理
                        // Enumerating the set yields the string keys, so each key is split back
                        // into code and name. Each office is computed and saved separately, and
                        // row numbering starts again at 1 for every office.
                        foreach (string key in FirstPageDataSet)
                        {

                            // Index 0 is the code and index 1 is the name, matching the order used
                            // when the key was built.
                            string officeCode = key.Split('|')[0];
                            // An empty name still yields two pieces, because a key such as "A|"
                            // splits into "A" and an empty string, so index 1 stays in range.
                            // Every key built above contains at least one '|', so index 1 always
                            // exists.
                            string officeCodeName = key.Split('|')[1];

                            // The full reportParams are passed along so that operator and period
                            // text come from the same source for every office.
                            SavaReportData(ProcessDataSet_BATJ_zybrlyjwzqjbb((DataSet)(FirstPageDataSet.Value(key)), officeCode, officeCodeName, reportParams));
                        }

                    }
                }
                else
                {
                    // Single-office path. It uses the code and name from slots 7 and 6, not from 0
                    // and 1.
                    DataSet _firstPageData = userDataDAO.LoadDataFromFirstPageWithSomethingForBATJ_zybrlyjwzqjbb(m_OfficeID, statBeginTime, statEndTime);
                    // The single-office result is processed and saved in one call, without going
                    // through FirstPageDataSet. A DataSet with no tables gives an empty row table,
                    // and that empty result is still passed to SavaReportData.
                    SavaReportData(ProcessDataSet_BATJ_zybrlyjwzqjbb(_firstPageData, m_OfficeID,m_OfficeName, reportParams));
                }

            }
            catch (Exception e)
            {

                // Every failure, including DAO, cast and save errors, is rethrown as
                // LogonException with the original message and inner exception. Callers therefore
                // see only that type.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);

            }
            finally
            {
                // Runs on both success and failure, so the shared connection is always released.
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Builds the rows to save for one office. Every table in firstPageData is crossed with
        /// every field in FieldList, and a field yields a row only when the table name and the
        /// field's display index match one of the cases below. Running counts are kept in locals
        /// across tables. A rate therefore uses whatever counts earlier tables left behind, and a
        /// count that is missing or arrives later reads as 0 in the rate.
        /// </summary>
        public DataSet ProcessDataSet_BATJ_zybrlyjwzqjbb(DataSet firstPageData, string officeID, string officeName, params object[] reportParams)
        {
            // Slots 0 and 1 are read here as well, but the rows below carry the officeID and
            // officeName parameters instead. That is what lets the all-offices loop label each
            // office's rows with that office's own code and name.
            string currOfficeID = (reportParams.GetValue(0)).ToString();//科室代码
            string currOfficeName = ((object)(reportParams.GetValue(1))).ToString();//科室名称
            // The period bounds are stored as text made by DateTime.ToString, so their format
            // follows the current culture.
            string startTime = ((object)(reportParams.GetValue(2))).ToString();//开始时间
            // When reached through ProcessReportDate_BATJ_zybrlyjwzqjbb, these slots have already
            // passed the DateTime cast, so these strings are DateTime text forms. STARTDATE and
            // ENDDATE in every row receive exactly these strings.
            string endTime = ((object)(reportParams.GetValue(3))).ToString();//结束时间
            // The same operator text goes into the OPERATOR column of each row, so every office
            // saved in one run shares it.
            string operID = ((object)(reportParams.GetValue(4))).ToString();

            /*中间数据变量*/
            float tempSalveCount = 0;
            // The counts are float so that the later divisions keep fractions. For example, 3 / 4
            // * 100 gives 75 here, where integer division would give 0.
            float tempSuccessCount = 0;
            // Outcome counts for the first group. Each one is set only by its own named table and
            // only at its own display index. A table the query did not return leaves its count at
            // 0, which lowers the group total and makes the matching rate 0.
            float tempLeaveHosScene_0_BJ_ZY = 0;
            float tempLeaveHosScene_0_BJ_HZ = 0;
            float tempLeaveHosScene_0_BJ_WY = 0;
            float tempLeaveHosScene_0_BJ_SW = 0;
            float tempLeaveHosScene_0_BJ_QT = 0;
            // Read from the first group's totals table at display index 14 rather than from a
            // separate table. It is not part of the group total it is later divided by.
            float tempOtherFORInHosScene_bj = 0;
            // Set only at display index 4. Until that field is reached it is 0, so every rate that
            // divides by it takes the else branch and stores 0.
            float tempSickbedDaysTotalFORInHosScene_bj = 0;
            // Second-group counts, filled the same way as the first group but at display indexes
            // 17 to 21.
            float tempLeaveHosScene_0_BW_ZY = 0;
            float tempLeaveHosScene_0_BW_HZ = 0;
            float tempLeaveHosScene_0_BW_WY = 0;
            float tempLeaveHosScene_0_BW_SW = 0;
            float tempLeaveHosScene_0_BW_QT = 0;
            // Second-group counterpart of tempOtherFORInHosScene_bj, read at display index 26 from
            // the second totals table.
            float tempOtherFORInHosScene_bw = 0;
            // Second-group total, set only at display index 16 from the five second-group counts.
            float tempSickbedDaysTotalFORInHosScene_bw = 0;
            // Patient-origin counts. The first three come from their own tables. The fourth is
            // read inside the OtherProvinceOtherCityTotal table, together with the overall patient
            // total.
            float tempLocalCityLocalSkirtTotal = 0;
            float tempLocalCityOutSkirtTotal = 0;
            float tempLocalProvinceOtherCityTotal = 0;
            float tempOtherProvinceOtherCityTotal = 0;
            // Sum of the four origin counts. It is set only at display index 28 and is the divisor
            // for display indexes 30, 32, 34 and 36.
            float tempPatientTotal = 0;
            // Scratch value shared by every rate branch. Each branch overwrites it before writing
            // it to FIELDIDRESULT, so no branch reads another branch's result.
            float varOverallInspectRate = 0;
            // Row sequence number for this office. It starts at 1 and rises by one for every row
            // added, including the office code rows.
            int userDataID = 1;//顺序号
            // Guards the single office-code row. It becomes true only when FieldList holds a
            // display index 0 field and at least one table has a row. With no rows at all, no
            // office-code row is written and USERDATAID numbering never starts.
            bool officeRowAdded = false;

            // One variable is reused for every new row. Each NewRow gives a fresh detached row and
            // Rows.Add attaches it, so reassigning the variable never overwrites a row already
            // added.
            DataRow row = null;
            EntityData.His.PatientCase.ReportCommon.UserDataTableData userDataData = null;//要保存的数据
            // A new data object is made for each call, so one office's rows never mix with
            // another's. Every column name used below must exist in its first table, otherwise the
            // DataRow indexer throws ArgumentException, which surfaces as LogonException when
            // called from ProcessReportDate_BATJ_zybrlyjwzqjbb.
            userDataData = new EntityData.His.PatientCase.ReportCommon.UserDataTableData();
            // Tables are visited in the order the query returns them. The totals tables must come
            // after the count tables they add up, or the totals are computed from zeros.
            foreach (DataTable difDataTable in firstPageData.Tables)
            {
                // Cleared at the start of each table, so a rate can never carry over from a
                // previous table. Every rate branch assigns it again before use anyway.
                varOverallInspectRate = 0;

                // Each table is expected to hold one row with the value in column 0. Every extra
                // row repeats every matching field and adds more rows.
                foreach (DataRow difRow in difDataTable.Rows)
                {
                    //保存数据，一次填一个字段
                    foreach (ReportFieldInfo fieldInfo in FieldList)
                    {
                        #region 科室代码、名称字段统一对待
                        // Display index 0 is written before the table name is looked at. The office
                        // code row is added only once per office.
                        if (fieldInfo.FieldNameDisplayIndex == 0)//科室代码、名称
                        {
                            // This test sits inside the table and row loops. The first pass
                            // through FieldList writes the office row, and every later pass skips
                            // the display index 0 field.
                            if (officeRowAdded)
                                continue;
                            // Set before the row is built, so the office row is written once per
                            // call no matter how many tables and rows follow.
                            officeRowAdded = true;

                            // NewRow gives a row with the target table's schema, but the row is
                            // not part of the table until Rows.Add below.
                            row = userDataData.Tables[0].NewRow();
                            row["REPORTID"] = fieldInfo.ReportID;
                            row["FIELDID"] = fieldInfo.FieldID;
                            // USERDATAID is stored as text, so sorting that column as text would
                            // put 10 before 2.
                            row["USERDATAID"] = userDataID.ToString();
                            // In this row FIELDIDRESULT holds the office code and STATITEM stays
                            // null. In every other row STATITEM holds the code and FIELDIDRESULT
                            // holds the figure.
                            row["FIELDIDRESULT"] = officeID;
                            row["STATITEM"] = null;
                            // DATEMARK is always 0 and REMARK is always the same fixed text in
                            // every row this method builds.
                            row["DATEMARK"] = 0;
                            // OPERATOR, STARTDATE, ENDDATE and RECORDVALUE repeat the same values
                            // in every row for this office, so any single row carries the full
                            // context of the run apart from its DATE.
                            row["OPERATOR"] = operID;
                            // Each row takes its own clock reading, so rows from one run can
                            // differ slightly in DATE.
                            row["DATE"] = System.DateTime.Now;
                            row["STARTDATE"] = startTime;
                            row["ENDDATE"] = endTime;
                            row["REMARK"] = "无";
                            // The office name goes into RECORDVALUE here and in every figure row
                            // too. In figure rows the code sits in STATITEM, so each saved row
                            // carries both name and code.
                            row["RECORDVALUE"] = officeName;
                            userDataData.Tables[0].Rows.Add(row);
                            // The counter advances only when a row is actually added, so numbering
                            // within one office has no gaps.
                            userDataID++;

                            // Skips the switch, because a display index 0 field never matches any
                            // case.
                            continue;//进行下一个字段的设置

                        }
                        #endregion

                        // String switch cases use exact, case-sensitive ordinal comparison. A
                        // table whose name differs from a case label only in letter case falls to
                        // the default branch and contributes nothing.
                        switch (difDataTable.TableName)
                        {
                            // Rescue count, display index 1. A null value counts as 0. It is kept
                            // in tempSalveCount for the success rate.
                            case "SALVECOUNT_BJ_BW":
                                {
                                    // Within this table only display index 1 produces a row. Any
                                    // other field reaches break without adding a row or changing a
                                    // count.
                                    if (fieldInfo.FieldNameDisplayIndex == 1)
                                    {
                                        // A null count is stored as 0 rather than DBNull, so both
                                        // the saved value and the later success rate see 0.
                                        if (difRow[0] == DBNull.Value)
                                        { tempSalveCount = 0; }
                                        else
                                        {
                                            // Converts to Int32 before storing as float. A
                                            // non-integer database value would be rounded by
                                            // Convert, not truncated.
                                            tempSalveCount = System.Convert.ToInt32(difRow[0]);
                                        }

                                        //保存数据
                                        row = userDataData.Tables[0].NewRow();

                                        // The saved value is the converted count. A database value
                                        // of 2.5 would be saved as 2 and 3.5 as 4, because
                                        // Convert.ToInt32 rounds halves to the nearest even
                                        // number.
                                        row["FIELDIDRESULT"] = tempSalveCount;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                }

                                // Ends the case for this field. The next field in FieldList is
                                // then tried against the same table row.
                                break;
                            // Success count, display index 2, and success rate, display index 3,
                            // both come from this table. The rate reads tempSalveCount, so this
                            // table must come after SALVECOUNT_BJ_BW.
                            case "SUCCESCOUNT_BJ_BW":
                                {
                                    // Display indexes 2 and 3 both come from this table, so both
                                    // are written only while this table is being visited.
                                    if (fieldInfo.FieldNameDisplayIndex == 2)
                                    {
                                        if (difRow[0] == DBNull.Value)
                                        { tempSuccessCount = 0; }
                                        else
                                        {
                                            // The count stays in the local for the rest of this
                                            // call, so the rate at display index 3 can use it even
                                            // though both come from separate fields.
                                            tempSuccessCount = System.Convert.ToInt32(difRow[0]);
                                        }

                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempSuccessCount;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 3)
                                    {
                                        //保存数据
                                        if (tempSuccessCount != 0 && tempSalveCount != 0)
                                        {
                                            // For example, 9 successes out of 12 rescues give 75,
                                            // and 12 out of 12 give 100. The result is not capped,
                                            // so a success count above the rescue count gives more
                                            // than 100.
                                            varOverallInspectRate = tempSuccessCount / tempSalveCount * 100;
                                        }
                                        else varOverallInspectRate = 0;
                                        // The else branch also runs when the success count is 0.
                                        // So 0 successes out of 12 store 0 without any division.
                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        // Here FIELDIDRESULT is set after the other columns. The
                                        // order in which columns are assigned does not change the
                                        // saved row.
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                }
                                // Fields other than display indexes 2 and 3 leave this table
                                // without adding a row.
                                break;

                            // The outcome count tables for the first group (display indexes 5 to
                            // 9) must come before SickbedDaysTotalFORInHosScene_bj, which adds
                            // them up. These cases have no null check, so a DBNull in column 0
                            // makes Convert.ToInt32 throw, and the whole run fails through the
                            // outer catch.
                            case "LEAVEHOSSCENE_0_BJ_ZY":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 5)
                                    {
                                        // A value outside the Int32 range makes Convert.ToInt32
                                        // throw OverflowException. That fails the whole call in
                                        // the same way a DBNull does.
                                        tempLeaveHosScene_0_BJ_ZY = System.Convert.ToInt32(difRow[0]);


                                        row = userDataData.Tables[0].NewRow();

                                        // The float count, not the raw column value, is saved in
                                        // this row.
                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BJ_ZY;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                }
                                // Only display index 5 is written from this table. Other fields
                                // end here without adding a row.
                                break;
                            case "LEAVEHOSSCENE_0_BJ_HZ":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 6)
                                    {
                                        // Same pattern as the count above. The value feeds both
                                        // this row and the group total at display index 4.
                                        tempLeaveHosScene_0_BJ_HZ = System.Convert.ToInt32(difRow[0]);


                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BJ_HZ;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                }
                                break;
                            case "LEAVEHOSSCENE_0_BJ_WY":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 7)
                                    {
                                        // Third outcome count. Like the others, it is read only
                                        // when the field with display index 7 is reached while
                                        // this table is being visited.
                                        tempLeaveHosScene_0_BJ_WY = System.Convert.ToInt32(difRow[0]);


                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BJ_WY;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                }
                                break;
                            case "LEAVEHOSSCENE_0_BJ_SW":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 8)
                                    {
                                        // Fourth outcome count. A second row in this table for the
                                        // same office would replace this value rather than add to
                                        // it, because the local is assigned, not increased.
                                        tempLeaveHosScene_0_BJ_SW = System.Convert.ToInt32(difRow[0]);


                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BJ_SW;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                }
                                break;
                            // Unlike the other counts, this row stores the raw column value rather
                            // than the converted float. The converted value is still kept for the
                            // group total.
                            case "LEAVEHOSSCENE_0_BJ_QT":
                                {

                                    if (fieldInfo.FieldNameDisplayIndex == 9)
                                    {
                                        // The conversion runs before the row is built, so a DBNull
                                        // here throws before the raw value could be stored.
                                        tempLeaveHosScene_0_BJ_QT = System.Convert.ToInt32(difRow[0]);


                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = difRow[0];
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }

                                }
                                break;
                            // Group total, display index 4, followed by the rates for display
                            // indexes 10 to 15, all read from this one table. Index 4 must be
                            // processed before 10 to 15, because they divide by the total it sets.
                            // In FieldList order, index 4 must come first among these fields.
                            case "SickbedDaysTotalFORInHosScene_bj":
                                {
                                    // Reached only while this table is visited. If it is visited
                                    // before all five outcome tables, any count not yet seen adds
                                    // 0 to the sum. For example, with only 40 and 5 seen so far
                                    // the total is 45.
                                    if (fieldInfo.FieldNameDisplayIndex == 4)
                                    {
                                        // Sum of the five outcome counts. For example, 40 + 5 + 3
                                        // + 1 + 1 gives 50.
                                        tempSickbedDaysTotalFORInHosScene_bj = tempLeaveHosScene_0_BJ_ZY + tempLeaveHosScene_0_BJ_HZ + tempLeaveHosScene_0_BJ_WY + tempLeaveHosScene_0_BJ_SW + tempLeaveHosScene_0_BJ_QT;

                                        row = userDataData.Tables[0].NewRow();

                                        // The stored total is the float sum, so the saved figure
                                        // is the same value the rates below divide by.
                                        row["FIELDIDRESULT"] = tempSickbedDaysTotalFORInHosScene_bj;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 10)
                                    {

                                        // Share of the group total, in percent. With 40 of 50 the
                                        // result is 80. A zero count or a zero total gives 0.
                                        if (tempLeaveHosScene_0_BJ_ZY != 0 && tempSickbedDaysTotalFORInHosScene_bj != 0)
                                        {
                                            // A missing or later-arriving count of 0 takes the
                                            // else branch as well, so this rate only reflects
                                            // outcome tables visited before this one.
                                            varOverallInspectRate = tempLeaveHosScene_0_BJ_ZY / tempSickbedDaysTotalFORInHosScene_bj * 100;
                                        }
                                        else varOverallInspectRate = 0;

                                        // A rate row is built only after its rate is known, so
                                        // each row records the value computed just above it.
                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 11)
                                    {

                                        // For example, 5 of 50 gives 10. With a total of 3, a
                                        // count of 1 gives about 33.33, within float precision.
                                        if (tempLeaveHosScene_0_BJ_HZ != 0 && tempSickbedDaysTotalFORInHosScene_bj != 0)
                                        {
                                            varOverallInspectRate = tempLeaveHosScene_0_BJ_HZ / tempSickbedDaysTotalFORInHosScene_bj * 100;
                                        }
                                        else varOverallInspectRate = 0;
                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 12)
                                    {

                                        // For example, 3 of 50 gives 6.
                                        if (tempLeaveHosScene_0_BJ_WY != 0 && tempSickbedDaysTotalFORInHosScene_bj != 0)
                                        {
                                            varOverallInspectRate = tempLeaveHosScene_0_BJ_WY / tempSickbedDaysTotalFORInHosScene_bj * 100;
                                        }
                                        else varOverallInspectRate = 0;
                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 13)
                                    {

                                        // For example, 1 of 50 gives 2.
                                        if (tempLeaveHosScene_0_BJ_SW != 0 && tempSickbedDaysTotalFORInHosScene_bj != 0)
                                        {
                                            varOverallInspectRate = tempLeaveHosScene_0_BJ_SW / tempSickbedDaysTotalFORInHosScene_bj * 100;
                                        }
                                        else varOverallInspectRate = 0;
                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 14)
                                    {
                                        // Unlike the outcome counts, this value has its own DBNull
                                        // check and becomes 0 on null.
                                        if (difRow[0] == DBNull.Value)
                                        { tempOtherFORInHosScene_bj = 0; }
                                        else
                                        {
                                            // Read from this totals table's own column 0, the same
                                            // cell that the other fields of this table ignore.
                                            tempOtherFORInHosScene_bj = System.Convert.ToInt32(difRow[0]);
                                        }

                                        row = userDataData.Tables[0].NewRow();

                                        // The stored figure is the converted count, which display
                                        // index 15 then divides by the group total.
                                        row["FIELDIDRESULT"] = tempOtherFORInHosScene_bj;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                    //计算其他比率
                                    else if (fieldInfo.FieldNameDisplayIndex == 15)
                                    {
                                        // This rate is not multiplied by 100 and is stored as a
                                        // plain fraction. For example, 2 of 50 is stored as 0.04.
                                        // Both values must be non-zero, otherwise 0 is stored.
                                        if (tempOtherFORInHosScene_bj != 0 && tempSickbedDaysTotalFORInHosScene_bj != 0)
                                        {
                                            varOverallInspectRate = tempOtherFORInHosScene_bj / tempSickbedDaysTotalFORInHosScene_bj;
                                        }
                                        else varOverallInspectRate = 0;

                                        // If display index 15 comes before 14 in FieldList,
                                        // tempOtherFORInHosScene_bj is still 0 at this point and
                                        // the stored rate is 0.
                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                }
                                // Fields outside display indexes 4 and 10 to 15 add no row from
                                // this table.
                                break;
                            // The second group mirrors the first. Display indexes 17 to 21 hold
                            // the counts, and SickbedDaysTotalFORInHosScene_bw must come after
                            // them. These cases also have no null check on column 0.
                            case "LEAVEHOSSCENE_0_BW_ZY":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 17)
                                    {
                                        // Second-group counts follow the first group's pattern.
                                        // Each stored count replaces any earlier value rather than
                                        // adding to it, so a second row in the same table
                                        // overwrites the count from the first row.
                                        tempLeaveHosScene_0_BW_ZY = System.Convert.ToInt32(difRow[0]);


                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BW_ZY;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;



                                    }
                                }
                                break;
                            case "LEAVEHOSSCENE_0_BW_HZ":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 18)
                                    {
                                        // Second outcome count of the second group, read only at
                                        // display index 18.
                                        tempLeaveHosScene_0_BW_HZ = System.Convert.ToInt32(difRow[0]);

                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BW_HZ;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                }
                                break;
                            case "LEAVEHOSSCENE_0_BW_WY":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 19)
                                    {
                                        // Third outcome count of the second group, read only at
                                        // display index 19.
                                        tempLeaveHosScene_0_BW_WY = System.Convert.ToInt32(difRow[0]);

                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BW_WY;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                }
                                break;
                            case "LEAVEHOSSCENE_0_BW_SW":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 20)
                                    {
                                        // Fourth outcome count of the second group, read only at
                                        // display index 20.
                                        tempLeaveHosScene_0_BW_SW = System.Convert.ToInt32(difRow[0]);

                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BW_SW;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                }
                                break;
                            case "LEAVEHOSSCENE_0_BW_QT":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 21)
                                    {
                                        // Fifth outcome count of the second group, read only at
                                        // display index 21 and included in the total at display
                                        // index 16.
                                        tempLeaveHosScene_0_BW_QT = System.Convert.ToInt32(difRow[0]);

                                        row = userDataData.Tables[0].NewRow();


                                        row["FIELDIDRESULT"] = tempLeaveHosScene_0_BW_QT;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                }
                                break;
                            // Second-group total, display index 16, plus rates for display indexes
                            // 22 to 27. As in the first group, index 16 must be processed before
                            // its rates, and index 26 before index 27.
                            case "SickbedDaysTotalFORInHosScene_bw":
                                {
                                    // If this table comes before some of the five second-group
                                    // count tables, those counts are still 0 here and the total is
                                    // smaller. Those later tables still save their own count rows,
                                    // but the total is not computed again.
                                    if (fieldInfo.FieldNameDisplayIndex == 16)
                                    {
                                        // For example, 30 + 4 + 2 + 2 + 2 gives 40, and a count of
                                        // 30 then gives a rate of 75 at display index 22.
                                        tempSickbedDaysTotalFORInHosScene_bw = tempLeaveHosScene_0_BW_ZY + tempLeaveHosScene_0_BW_HZ + tempLeaveHosScene_0_BW_WY + tempLeaveHosScene_0_BW_SW + tempLeaveHosScene_0_BW_QT;

                                        row = userDataData.Tables[0].NewRow();

                                        // The float total is saved, so it matches the divisor of
                                        // the rates at display indexes 22 to 27.
                                        row["FIELDIDRESULT"] = tempSickbedDaysTotalFORInHosScene_bw;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 22)
                                    {
                                        if (tempLeaveHosScene_0_BW_ZY != 0 && tempSickbedDaysTotalFORInHosScene_bw != 0)
                                        {
                                            varOverallInspectRate = tempLeaveHosScene_0_BW_ZY / tempSickbedDaysTotalFORInHosScene_bw * 100;
                                        }
                                        else varOverallInspectRate = 0;
                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 23)
                                    {
                                        // For example, 4 of 40 gives 10.
                                        if (tempLeaveHosScene_0_BW_HZ != 0 && tempSickbedDaysTotalFORInHosScene_bw != 0)
                                        {
                                            varOverallInspectRate = tempLeaveHosScene_0_BW_HZ / tempSickbedDaysTotalFORInHosScene_bw * 100;
                                        }
                                        else varOverallInspectRate = 0;

                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 24)
                                    {
                                        // For example, 2 of 40 gives 5.
                                        if (tempLeaveHosScene_0_BW_WY != 0 && tempSickbedDaysTotalFORInHosScene_bw != 0)
                                        {
                                            varOverallInspectRate = tempLeaveHosScene_0_BW_WY / tempSickbedDaysTotalFORInHosScene_bw * 100;
                                        }
                                        else varOverallInspectRate = 0;
                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 25)
                                    {
                                        // For example, 2 of 40 gives 5. If no second-group outcome
                                        // table arrives at all, the total stays 0 and each of
                                        // these rates stores 0.
                                        if (tempLeaveHosScene_0_BW_SW != 0 && tempSickbedDaysTotalFORInHosScene_bw != 0)
                                        {
                                            varOverallInspectRate = tempLeaveHosScene_0_BW_SW / tempSickbedDaysTotalFORInHosScene_bw * 100;
                                        }
                                        else varOverallInspectRate = 0;


                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 26)
                                    {

                                        // Has its own DBNull check, like display index 14 in the
                                        // first group, so a null becomes 0 instead of throwing.
                                        if (difRow[0] == DBNull.Value)
                                        { tempOtherFORInHosScene_bw = 0; }
                                        else
                                        {
                                            // Read from this totals table's own column 0. It is
                                            // kept for the plain-fraction rate at display index
                                            // 27.
                                            tempOtherFORInHosScene_bw = System.Convert.ToInt32(difRow[0]);
                                        }

                                        row = userDataData.Tables[0].NewRow();

                                        row["FIELDIDRESULT"] = tempOtherFORInHosScene_bw;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 27)
                                    {
                                        // This rate is also stored as a plain fraction without the
                                        // 100 factor. For example, 4 of 40 is stored as 0.1.
                                        if (tempOtherFORInHosScene_bw != 0 && tempSickbedDaysTotalFORInHosScene_bw != 0)
                                        {
                                            varOverallInspectRate = tempOtherFORInHosScene_bw / tempSickbedDaysTotalFORInHosScene_bw;
                                        }
                                        else varOverallInspectRate = 0;

                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                }
                                // Fields outside display indexes 16 and 22 to 27 add no row from
                                // this table.
                                break;
                            // The three origin counts (display indexes 29, 31 and 33) must come
                            // before OtherProvinceOtherCityTotal, which adds them up together with
                            // its own count. These cases have no null check.
                            case "LocalCityLocalSkirtTotal":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 29)
                                    {
                                        // A DBNull here makes Convert.ToInt32 throw
                                        // InvalidCastException, which stops the whole run.
                                        tempLocalCityLocalSkirtTotal = System.Convert.ToInt32(difRow[0]);

                                        row = userDataData.Tables[0].NewRow();


                                        // The float count is saved, and the same value later feeds
                                        // both the patient total and the rate at display index 30.
                                        row["FIELDIDRESULT"] = tempLocalCityLocalSkirtTotal;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                }

                                break;
                            case "LocalCityOutSkirtTotal":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 31)
                                    {
                                        // Second origin count, read only at display index 31 and
                                        // used for the rate at display index 32.
                                        tempLocalCityOutSkirtTotal = System.Convert.ToInt32(difRow[0]);

                                        row = userDataData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = tempLocalCityOutSkirtTotal;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                }

                                break;
                            case "LocalProvinceOtherCityTotal":
                                {
                                    if (fieldInfo.FieldNameDisplayIndex == 33)
                                    {
                                        // Third origin count, read only at display index 33 and
                                        // used for the rate at display index 34.
                                        tempLocalProvinceOtherCityTotal = System.Convert.ToInt32(difRow[0]);

                                        row = userDataData.Tables[0].NewRow();


                                        row["FIELDIDRESULT"] = tempLocalProvinceOtherCityTotal;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;

                                    }
                                }

                                break;
                            // This table supplies the fourth origin count and the total. Display
                            // index 28 must be processed before 30, 32, 34 and 36, because those
                            // divide by tempPatientTotal.
                            case "OtherProvinceOtherCityTotal":
                                {

                                    // Display indexes 28, 30, 32, 34, 35 and 36 all come from this
                                    // one table, and the fourth origin count is known only once
                                    // display index 28 has been processed.
                                    if (fieldInfo.FieldNameDisplayIndex == 28)
                                    {
                                        // Column 0 of this table is read only at display index 28.
                                        // Display indexes 35 and 36 reuse the stored value rather
                                        // than reading the cell again.
                                        tempOtherProvinceOtherCityTotal = System.Convert.ToInt32(difRow[0]);
                                        // The patient total is recomputed here and nowhere else.
                                        // For example, 60 + 20 + 15 + 5 gives 100. An origin table
                                        // that arrives after this one is left out of the total.
                                        tempPatientTotal = tempLocalCityLocalSkirtTotal + tempLocalCityOutSkirtTotal + tempLocalProvinceOtherCityTotal + tempOtherProvinceOtherCityTotal;

                                        row = userDataData.Tables[0].NewRow();

                                        // Display index 28 stores the total, not this table's own
                                        // count. The own count is stored later under display index
                                        // 35.
                                        row["FIELDIDRESULT"] = tempPatientTotal;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 30)
                                    {
                                        // Percentage of all patients. For example, 60 of 100 gives
                                        // 60. A zero count or a zero total gives 0.
                                        if (tempLocalCityLocalSkirtTotal != 0 && tempPatientTotal != 0)
                                        {
                                            varOverallInspectRate = tempLocalCityLocalSkirtTotal / tempPatientTotal * 100;
                                        }
                                        else varOverallInspectRate = 0;



                                        row = userDataData.Tables[0].NewRow();

                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 32)
                                    {

                                        if (tempLocalCityOutSkirtTotal != 0 && tempPatientTotal != 0)
                                        {
                                            // For example, 20 of 100 gives 20.
                                            varOverallInspectRate = tempLocalCityOutSkirtTotal / tempPatientTotal * 100;
                                        }
                                        else varOverallInspectRate = 0;


                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 34)
                                    {
                                        if (tempLocalProvinceOtherCityTotal != 0 && tempPatientTotal != 0)
                                        {
                                            // For example, 15 of 100 gives 15.
                                            varOverallInspectRate = tempLocalProvinceOtherCityTotal / tempPatientTotal * 100;
                                        }
                                        else varOverallInspectRate = 0;


                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 35)
                                    {
                                        // If display index 35 comes before 28 in FieldList, this
                                        // row holds 0, because the count is read only at display
                                        // index 28.
                                        row = userDataData.Tables[0].NewRow();


                                        row["FIELDIDRESULT"] = tempOtherProvinceOtherCityTotal;
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }
                                    else if (fieldInfo.FieldNameDisplayIndex == 36)
                                    {
                                        if (tempOtherProvinceOtherCityTotal != 0 && tempPatientTotal != 0)
                                        {
                                            // For example, 5 of 100 gives 5. When the four origin
                                            // counts and the total come from the same pass, the
                                            // four origin rates add up to about 100, for example
                                            // 60 + 20 + 15 + 5.
                                            varOverallInspectRate = tempOtherProvinceOtherCityTotal / tempPatientTotal * 100;
                                        }
                                        else varOverallInspectRate = 0;


                                        row = userDataData.Tables[0].NewRow();
                                        row["REPORTID"] = fieldInfo.ReportID;
                                        row["FIELDID"] = fieldInfo.FieldID;
                                        row["USERDATAID"] = userDataID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = operID;
                                        row["DATE"] = System.DateTime.Now;
                                        row["STARTDATE"] = startTime;
                                        row["ENDDATE"] = endTime;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = varOverallInspectRate;
                                        userDataData.Tables[0].Rows.Add(row);
                                        userDataID++;
                                    }


                                }
                                // Ends the origin-totals table. Every other field in FieldList
                                // yields no row for it.
                                break;
                            // Table names with no case are ignored. continue moves on to the next
                            // field, so unknown tables add no rows and change no counts.
                            default: continue;
                        }
                    }
                }
            }

            // Holds every row for this office, in creation order, ready to be saved. If
            // firstPageData has no tables, or has no rows, nothing is added and an empty table is
            // returned.
            return userDataData;
        }
        #endregion

        #endregion
    }
}
