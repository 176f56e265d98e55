/*
 * Computes a per-office quality report from named count tables and saves one set of result rows
 * per office. ReportComputeFromFirstPage first loads this report's item definitions by ReportID
 * into FieldList. It then calls ProcessReportDate_BATJ_ylzdzlbb, which loads count data for either
 * every office or a single office over the requested date range. For each office,
 * ProcessDataSet_BATJ_ylzdzlbb matches the loaded tables against the item list, turns counts and
 * derived percentages into rows, and hands the set back to be passed to SavaReportData. The same
 * reportParams array travels unchanged from the entry point down to the row builder, and each
 * level reads its positions from it again.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;
using BusinessRules.His.PatientCase.ReportBase;

namespace BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// 医疗质量报表-病案统计室医疗质量报表
    /// </summary>
    public class Report_BATJ_ylzdzlbb : BusinessRules.His.PatientCase.ReportBase.AbstractStrategy
    {
        /// <summary>
        /// Leaves both the report name and the report id null. ReportID must be assigned through
        /// its property before ReportComputeFromFirstPage runs, because the item lookup uses it;
        /// the name stays null until it is set.
        /// </summary>
        public Report_BATJ_ylzdzlbb()
        { }
        /// <summary>
        /// The report name is only stored here. ReportID is set separately through its property.
        /// </summary>
        public Report_BATJ_ylzdzlbb(string reportName)
        { this._reportName = reportName; }

        /// <summary>
        /// Backing store for ReportName, filled by the one-argument constructor or by the property
        /// setter, whichever runs last.
        /// </summary>
        private string _reportName;

        /// <summary>
        /// 具体报表名称
        /// </summary>
        public override string ReportName
        {
            // Overwrites whatever the constructor stored. No check is made, so null or an empty
            // name is accepted.
            set { this._reportName = value; }
            // Returns the stored name as is, or null when neither the constructor argument nor the
            // setter supplied one.
            get { return this._reportName; }
        }

        /// <summary>
        /// Backing store for ReportID. ReportComputeFromFirstPage passes it to the
        /// field-description lookup, so its value selects which report items end up in FieldList.
        /// </summary>
        private string _ReportID;
        /// <summary>
        /// 具体报表ID
        /// </summary>
        public override string ReportID
        {
            // Accepts any value, including null, without validation.
            set { this._ReportID = value; }
            // Returns the id exactly as last set, or null if it was never set.
            get { return this._ReportID; }
        }

        /// <summary>
        /// 具体报表统计处理
        /// </summary>
        public override DataSet ReportCompute(params object[] reportParams)
        {
            // This strategy always returns null here. Its results are written through
            // ReportComputeFromFirstPage.
            return null;
        }
        /// <summary>
        /// 具体报表从首页开始统计处理
        /// </summary>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            // The item list for this report is loaded by _ReportID, so ReportID must be set before
            // this is called.
            DataSet dsData = null;
            // The DAO is built on the DataAccess member, the same one that
            // ProcessReportDate_BATJ_ylzdzlbb later uses for its loads and closes.
            FieldDescriptionTableDAO fieldDescriptionTableDAO = new FieldDescriptionTableDAO(DataAccess);
            // dsData receives the item descriptions for this report id and is handed straight to
            // Initalize_fieldList without a null or row-count check here.
            dsData = fieldDescriptionTableDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);

            //按照外科编码表的方式载入明细项目列表
            Initalize_fieldList(dsData);

            // reportParams must hold 8 items. Items 2 and 3 must be DateTime values, since they
            // are cast directly. Items 0, 1 and 4 to 7 must be non-null, since ToString is called
            // on them.
            ProcessReportDate_BATJ_ylzdzlbb(reportParams);
        }

        /// <summary>
        /// 具体报表从首页开始统计处理分科统计
        /// </summary>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            // This always returns null. Per-office work is handled inside
            // ProcessReportDate_BATJ_ylzdzlbb.
            return null;
        }

        /// <summary>
        /// 医疗质量报表-病案统计室医疗质量报表
        /// </summary>
        /// <param name="reportParams"></param>
        public void ProcessReportDate_BATJ_ylzdzlbb(params object[] reportParams)
        {
            //获得所传进来的参数
            string deptId = reportParams.GetValue(0).ToString();
            // deptId, deptName and officeID are read but are not used in this method. Only
            // positions 2, 3, 4, 6 and 7 affect the result.
            string deptName = reportParams.GetValue(1).ToString();
            // StartTime and EndTime stay DateTime values here and go straight to the data load.
            // The row builder reads the same positions again and converts them to strings.
            DateTime StartTime = (DateTime)reportParams.GetValue(2);
            // No check is made that EndTime is not earlier than StartTime, so the range is passed
            // to the load as given.
            DateTime EndTime = (DateTime)reportParams.GetValue(3);
            // operId is not used in this method. ProcessDataSet_BATJ_ylzdzlbb reads position 4
            // again itself and stamps it on every row as OPERATOR.
            string operId = reportParams.GetValue(4).ToString();
            // In the single-office branch the office id comes from userID, so position 5 has no
            // effect on which office is loaded.
            string officeID = reportParams.GetValue(5).ToString();
            // officeName is used only as the label in the single-office branch. In the all-offices
            // branch each label comes from the OFFICE column instead.
            string officeName = reportParams.GetValue(6).ToString();
            // userID is compared with string.Empty after ToString, so a value holding only spaces
            // is not empty and is used as a single office id.
            string userID = reportParams.GetValue(7).ToString();

            //定义统计结果数据表结构
            DataSet computeData = new DataSet();
            computeData.Clear();

            // Stays null in the single-office branch. Only the all-offices branch creates it,
            // sized by the number of office rows.
            HashtableSet hashtableSet = null;
            // A local reference to the DataAccess member, so the Open call, the DAO calls and both
            // Close calls all act on the same object.
            IDataAccess defDataAccess = DataAccess;
            try
            {
                //按科室获取首页数据
                UserDataTableDAO userDataTableDAO = new UserDataTableDAO(defDataAccess);
                // An empty userID means every office is reported. Any other value reports only
                // that office, using userID as its id and officeName as its label.
                if (userID == string.Empty)
                {

                    // The connection is opened explicitly only in the all-offices branch. In both
                    // branches, the connection is closed in finally, and in catch as well if an
                    // error occurs.
                    defDataAccess.Open();
                    // Reads the office list from the first table of the returned set. Each row
                    // must carry OFFICEID and OFFICE columns, which the loop below reads by name.
                    // An empty table leaves hashtableSet with Count 0, and nothing is computed or
                    // saved.
                    DataSet dday = userDataTableDAO.LoadOfficesFromT_OFFICE_For_Dtlx();
                    // All offices are loaded before any of them is computed. Each office's result
                    // set is stored under the key "id|name".
                    hashtableSet = new HashtableSet(dday.Tables[0].Rows.Count);
                    // Every office's count data is loaded in this loop, so all of the sets are
                    // held in hashtableSet at the same time before the first one is computed.
                    foreach (DataRow dr in dday.Tables[0].Rows)
                    {
                        // Trim removes padding around the id, so an id stored as "0101  " is used
                        // as "0101" both for the data load and in the key.
                        string deptldidxy = dr["OFFICEID"].ToString().Trim();
                        // The name is trimmed the same way and later becomes the label written
                        // into each row's RECORDVALUE.
                        string deptnameidxy = dr["OFFICE"].ToString().Trim();
                        // Office ids and names are joined with '|' and split again below. A '|'
                        // inside either value would shift the split parts.
                        string key = deptldidxy + "|" + deptnameidxy;
                        // Each call loads the count tables for one office over StartTime to
                        // EndTime. The table names in the returned set are what
                        // ProcessDataSet_BATJ_ylzdzlbb switches on.
                        DataSet firstPageData = userDataTableDAO.LoadDataFromFirstPageWithDiagnoseCaseForBATJ_ylzdzlbb(deptldidxy, StartTime, EndTime);
                        // The DataSet is stored under the joined key, and the same key is split
                        // again after loading to recover the id and name.
                        hashtableSet.Add(key, firstPageData);
                    }

                    // Skips the compute loop entirely when no office rows were loaded.
                    if (hashtableSet.Count > 0)
                    {
                        // Both are reassigned for every key from the two halves of the key string.
                        string dept, deptname;
                        // The set is enumerated as string keys, and each key's DataSet is
                        // processed and saved in turn. If a save fails part way, the offices
                        // already saved stay saved, and the error is rethrown.
                        foreach (string key in hashtableSet)
                        {
                            // For the key "0101|Surgery", Split('|') gives ["0101", "Surgery"], so
                            // dept is "0101".
                            dept = key.Split('|')[0];
                            // The key is split a second time here. With a name such as "A|B", the
                            // key "0101|A|B" yields "A" as the name and drops the rest.
                            deptname = key.Split('|')[1];

                            // 1.进行具体报表的计算,获取明细项目值
                            SavaReportData(ProcessDataSet_BATJ_ylzdzlbb((DataSet)hashtableSet.Value(key), dept, deptname, reportParams));
                        }
                    }

                    //按科室循环结束
                }
                else
                {
                    //分科统计
                    DataSet firstPageData = userDataTableDAO.LoadDataFromFirstPageWithDiagnoseCaseForBATJ_ylzdzlbb(userID, StartTime, EndTime);
                    // The single-office path uses userID as the office id.
                    SavaReportData(ProcessDataSet_BATJ_ylzdzlbb(firstPageData, userID, officeName, reportParams));
                }
            }
            catch (Exception exc)
            {
                // When an error occurs, Close runs here and then again in finally, so Close is
                // called twice on that path.
                defDataAccess.Close();
                // Any failure is rethrown as a LogonException that keeps the original exception as
                // its inner exception. The connection is closed before the rethrow.
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                // Runs in both branches, on success and on failure. In the single-office branch it
                // closes the connection even though this method did not call Open there.
                defDataAccess.Close();
            }
        }

        /// <summary>
        /// This method builds the result rows for one office from its discharge-summary count
        /// tables. It uses the report item list already loaded into FieldList. It never writes to
        /// the database; the caller saves the returned set. Index 2 of reportParams must be a
        /// date-time, because its string form is parsed back with Convert.ToDateTime for every row.
        /// </summary>
        public DataSet ProcessDataSet_BATJ_ylzdzlbb(DataSet firstPageData, string officeID, string officeName, params object[] reportParams)
        {
            // deptId and deptName are read but not used below. Reading them still requires
            // positions 0 and 1 to be non-null, because ToString is called on each.
            string deptId = reportParams.GetValue(0).ToString();
            string deptName = reportParams.GetValue(1).ToString();
            // The dates are turned into strings here and parsed back for each row. The round trip
            // uses the current culture in both directions.
            string StartTime = reportParams.GetValue(2).ToString();
            // EndTime gets the same string round trip as StartTime. A few branches below write
            // this string into ENDDATE without parsing it back.
            string EndTime = reportParams.GetValue(3).ToString();
            // operId goes into the OPERATOR column of every row this method builds, including the
            // office header row.
            string operId = reportParams.GetValue(4).ToString();
            // mxxmAllFH is scratch space for every percentage below, not only the first one. Each
            // rate branch sets it in both its zero and non-zero paths before writing, so its value
            // never carries from one rate row into the next.
            float mxxmAllFH = 0;//比率
            // Total read from the ACCORDCLIOUTAll table. It is the denominator for the rates
            // written at indexes 4 and 5.
            float mxxmAllNumerator = 0;//全部病例数
            // Set at index 2 and divided by mxxmAllNumerator for the rate at index 4.
            float mxxmCountFH = 0;//临床与出院诊断符合数
            // Set at index 3 and used as the numerator of the rate at index 5.
            float mxxmCountBFH = 0;//临床与出院诊断不符合数
            // Set at index 6 and written only as a plain count; no rate uses it.
            float mxxmCountBQD = 0;//临床与出院诊断不确定数
            // operAllAll is the denominator for indexes 10 and 11. Its two numerators come from
            // the matching count tables, and the undetermined count has no rate.
            float operAllAll = 0,//入出院诊断病例数
                 operAllCountFH = 0,//入出院诊断符合数
                 operAllCountBFH = 0,//入出院诊断不符合数
                 operAllCountBQD = 0;//入出院诊断不确定数

            // Same layout as the group above, for indexes 13 to 18. The total at 13 divides the
            // counts at 14 and 15 into the rates at 16 and 17.
            float operbeginendAll = 0,//手术前后诊断病例数
                 operbeginendCountFH = 0,//手术前后诊断符合数
                 operbeginendCountBFH = 0,//手术前后诊断不符合数
                 operbeginendCountBQD = 0;//手术前后诊断不确定数

            // Indexes 19 to 24 follow the same pattern. The total at 19 divides the counts at 20
            // and 21 into the rates at 22 and 23.
            float clipathAll = 0,//临床与病理诊断病例数
                 clipathCountFH = 0,//临床与病理诊断符合数
                 clipathCountBFH = 0,//临床与病理诊断不符合数
                 clipathCountBQD = 0;//临床与病理诊断不确定数

            // Set at index 25. For the rate at index 26 it is divided by enterHosPatientTotal
            // rather than by any of the diagnosis totals.
            float threeDaysDiagnosedCount = 0;//三日确诊数

            // Set at index 27 and divided by leavehosSceneDiedCount for the rate at index 28.
            float deadback = 0;//24小时内死亡数

            // leavehosSceneDiedCount and enterHosPatientTotal are filled only from tables that
            // emit no rows of their own. impropriate is the denominator at index 32, and the two
            // reserved values are always written as 0.
            float fortyEightHourDiedCount = 0,//48小时内死亡数
                      leavehosSceneDiedCount = 0,//离院死亡数
                      enterHosPatientTotal = 0,//入院人数
                      accompanyCount = 0,//陪护人数
                      impropriate = 0,
                      reservedItem33 = 0,
                      reservedItem34 = 0;

            // dr is shared by every branch. Each branch replaces it with a new row before filling
            // it, so no values leak from one row into the next.
            DataRow dr = null;
            UserDataTableData computeData = null;
            // After 35 rows have been added, number is 36 and the last row added holds USERDATAID
            // "35".
            int number = 1;
            // Stays false if firstPageData has no tables or all of its tables are empty, because
            // the index-0 check runs inside the row loop. In that case the returned set has no
            // header row at all.
            bool officeHeaderAdded = false;
            // A fresh result set for each call, so rows from one office never mix with another's.
            // Every row below is added to its first table, and the set itself is the return value.
            computeData = new UserDataTableData();

            // Each table in firstPageData is matched by its TableName, and only column 0 of each
            // row is read. The counts and totals are kept in locals across tables within one
            // office. The order of the tables therefore decides which totals are already known
            // when a rate is computed. Any totals not yet seen are still 0, and the rate falls
            // back to 0.
            foreach (DataTable dt in firstPageData.Tables)
            {
                //比率归零
                mxxmAllFH = 0;
                // Every row of every table is crossed with every entry in FieldList. A table with
                // several rows emits its items once per row. The office header row is emitted
                // only once per office.
                foreach (DataRow tdr in dt.Rows)
                {

                    // Each FieldList entry is matched to at most one case by both its display
                    // index and the current table name. Entries whose index belongs to another
                    // table emit nothing here. Some indexes depend on rows from other tables, so
                    // FieldList order decides whether a count is set before its rate is written.
                    foreach (ReportFieldInfo rfi in FieldList)
                    {
                        //默认隐藏的第一行为科室
                        if (rfi.FieldNameDisplayIndex == 0)
                        {
                            // The continue skips only this FieldList entry, and the loop goes on
                            // to the next entry for the same row.
                            if (officeHeaderAdded)
                                continue;
                            officeHeaderAdded = true;
                            // The row is created from the first table of computeData, which is a
                            // UserDataTableData, so that table's schema supplies the columns set
                            // below. The row is built fully before it is added.
                            dr = ((DataSet)computeData).Tables[0].NewRow();

                            // The header row carries the REPORTID and FIELDID of the index-0 item,
                            // just as every other row carries those of its own item.
                            dr["REPORTID"] = rfi.ReportID;
                            dr["FIELDID"] = rfi.FieldID;
                            // USERDATAID is a running sequence that starts at 1 on each call and
                            // goes up by one per row added. It is unique only within the DataSet
                            // returned by one call.
                            dr["USERDATAID"] = number.ToString();
                            // In the header row, FIELDIDRESULT holds the office id and RECORDVALUE
                            // holds the office name. Item rows instead put the count or rate in
                            // FIELDIDRESULT and the office id in STATITEM.
                            dr["FIELDIDRESULT"] = officeID;
                            // The header leaves STATITEM empty, while every item row sets it to
                            // the office id.
                            dr["STATITEM"] = null;
                            // DATEMARK is 0 in the header and in every item row.
                            dr["DATEMARK"] = 0;
                            dr["OPERATOR"] = operId;
                            // Each row takes DateTime.Now at the moment it is built, so rows in
                            // one set can carry slightly different times.
                            dr["DATE"] = System.DateTime.Now;
                            // StartTime is the default ToString of the DateTime at position 2.
                            // Parsing it back drops any fraction of a second that the original
                            // value had.
                            dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                            // Parsed again for every row. The string does not change, so each row
                            // gets the same end date.
                            dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                            // REMARK is the same fixed text in every row this method builds.
                            dr["REMARK"] = "无";
                            // officeName here is either the OFFICE column value from the
                            // all-offices path or position 6 of reportParams from the
                            // single-office path.
                            dr["RECORDVALUE"] = officeName;

                            ((DataSet)computeData).Tables[0].Rows.Add(dr);
                            number += 1;
                        }
                        else
                        {
                            switch (dt.TableName)
                            {
                                #region 0.全部病例数
                                // Index 1 writes the total case count and keeps it in
                                // mxxmAllNumerator. The rates at indexes 4 and 5 are written only
                                // while the later count tables are processed, so this table must
                                // come before them.
                                case "ACCORDCLIOUTAll":
                                    if (rfi.FieldNameDisplayIndex == 1)
                                    {
                                        // Counts come in as Int32 and are stored as float, so the
                                        // rate division below keeps its fraction.
                                        mxxmAllNumerator = Convert.ToInt32(tdr[0]);
                                        // From here on, each item branch builds its row the same
                                        // way. Only FIELDIDRESULT and the index tested differ,
                                        // apart from the few branches noted below.
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = mxxmAllNumerator;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        // STATITEM holds the office id passed in: dept from the
                                        // key in the all-offices path, or userID in the
                                        // single-office path.
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    // A row in this table paired with any other FieldList index
                                    // falls through to this break and emits nothing for that
                                    // entry.
                                    break;
                                #endregion

                                #region 1.临床与出院诊断符合数及符合率
                                // Indexes 2 and 4 both belong to this table. Index 2 stores and
                                // writes the agreement count, and index 4 turns it into a
                                // percentage of mxxmAllNumerator.
                                case "ACCORDCLIOUTCountFH":
                                    if (rfi.FieldNameDisplayIndex == 2)
                                    {
                                        // An exception from this conversion escapes
                                        // ProcessDataSet_BATJ_ylzdzlbb. In
                                        // ProcessReportDate_BATJ_ylzdzlbb it reaches the catch and
                                        // is rethrown as a LogonException.
                                        mxxmCountFH = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = mxxmCountFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 4)
                                    {
                                        // Either zero gives a rate of 0. A zero count would give 0
                                        // anyway, but a zero total matters: float division by zero
                                        // does not throw, and it would yield Infinity or NaN to be
                                        // stored.
                                        if (mxxmCountFH == 0 || mxxmAllNumerator == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 45 agreeing cases out of 50, 45f / 50f is 0.9,
                                            // which times 100 gives 90 up to float rounding. All
                                            // operands are float, so 1 out of 3 gives about 33.33
                                            // rather than 0.
                                            mxxmAllFH = mxxmCountFH / mxxmAllNumerator * 100;
                                        }

                                        // If FieldList puts index 4 before index 2, this row is
                                        // written while mxxmCountFH is still 0. The stored rate is
                                        // then 0 even when the count row that follows holds 45.
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        // FIELDIDRESULT is assigned after the other columns here,
                                        // while the count rows assign it first. Either way the row
                                        // is complete before Rows.Add.
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 2.临床与出院诊断不符合数及不符合率
                                // Mirrors the agreement case: index 3 stores the disagreement
                                // count, and index 5 writes it as a percentage of the same total.
                                case "ACCORDCLIOUTCountBFH":
                                    if (rfi.FieldNameDisplayIndex == 3)
                                    {
                                        mxxmCountBFH = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = mxxmCountBFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 5)
                                    {
                                        // Same guard as at index 4, so a missing total gives 0
                                        // rather than Infinity.
                                        if (mxxmCountBFH == 0 || mxxmAllNumerator == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 5 disagreeing cases out of 50, 5f / 50f * 100
                                            // gives 10. The agreement and disagreement rates need
                                            // not add up to 100, because undetermined cases count
                                            // in the total but in neither rate.
                                            mxxmAllFH = mxxmCountBFH / mxxmAllNumerator * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }

                                    break;
                                #endregion

                                #region 3.临床与出院诊断不确定数
                                // Index 6 writes only the undetermined count; this table has no
                                // rate branch.
                                case "ACCORDCLIOUTCountBQD":
                                    if (rfi.FieldNameDisplayIndex == 6)
                                    {
                                        mxxmCountBQD = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = mxxmCountBQD;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 4.入出院诊断病例数
                                // Index 7 stores this group's total, which the rates at indexes 10
                                // and 11 use as their denominator.
                                case "ACCORDINOUTAll":
                                    if (rfi.FieldNameDisplayIndex == 7)
                                    {
                                        operAllAll = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = operAllAll;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;

                                #endregion

                                #region 5.入出院诊断符合数及符合率
                                // Indexes 8 and 10 share this table, in the same count-then-rate
                                // pattern as indexes 2 and 4, with operAllAll as the denominator.
                                case "ACCORDINOUTCountFH":
                                    if (rfi.FieldNameDisplayIndex == 8)
                                    {
                                        operAllCountFH = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = operAllCountFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 10)
                                    {
                                        if (operAllCountFH == 0 || operAllAll == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 38 agreeing cases out of 40, 38f / 40f * 100
                                            // gives 95.
                                            mxxmAllFH = operAllCountFH / operAllAll * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 6.入出院诊断不符合数及不符合率
                                // Indexes 9 and 11 follow the same pattern for this group's
                                // disagreement count.
                                case "ACCORDINOUTCountBFH":
                                    if (rfi.FieldNameDisplayIndex == 9)
                                    {
                                        operAllCountBFH = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = operAllCountBFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 11)
                                    {
                                        if (operAllCountBFH == 0 || operAllAll == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 2 disagreeing cases out of 40, the rate is 5.
                                            mxxmAllFH = operAllCountBFH / operAllAll * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;

                                #endregion

                                #region 7.入出院诊断不确定数
                                // Index 12 writes only this group's undetermined count.
                                case "ACCORDINOUTCountBQD":
                                    if (rfi.FieldNameDisplayIndex == 12)
                                    {
                                        operAllCountBQD = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = operAllCountBQD;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        // This branch sets no DATE column, so DATE keeps whatever
                                        // the table gives a new row. The same holds at index 13
                                        // and at the rate row for index 16.
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        // ENDDATE receives the EndTime string itself, rather than
                                        // Convert.ToDateTime(EndTime) as most branches use. The
                                        // same holds at index 13 and at index 16.
                                        dr["ENDDATE"] = EndTime;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 8.手术前后诊断病例数
                                // Index 13 stores the third group's total, which is the
                                // denominator of the rates at indexes 16 and 17.
                                case "ACCORDOPERABEGINENDAll":
                                    if (rfi.FieldNameDisplayIndex == 13)
                                    {
                                        operbeginendAll = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = operbeginendAll;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = EndTime;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;

                                #endregion

                                #region 9.手术前后诊断符合数及符合率
                                // Indexes 14 and 16 give this group's agreement count and its
                                // percentage of operbeginendAll.
                                case "ACCORDOPERABEGINENDCountFH":
                                    if (rfi.FieldNameDisplayIndex == 14)
                                    {
                                        operbeginendCountFH = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = operbeginendCountFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 16)
                                    {
                                        if (operbeginendCountFH == 0 || operbeginendAll == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 18 out of 20, 18f / 20f * 100 gives 90.
                                            mxxmAllFH = operbeginendCountFH / operbeginendAll * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = EndTime;
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 10.手术前后诊断不符合数及不符合率
                                // Indexes 15 and 17 give the disagreement count and its percentage
                                // of the same total.
                                case "ACCORDOPERABEGINENDCountBFH":
                                    if (rfi.FieldNameDisplayIndex == 15)
                                    {
                                        operbeginendCountBFH = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = operbeginendCountBFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 17)
                                    {
                                        if (operbeginendCountBFH == 0 || operbeginendAll == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 1 out of 20, the rate is 5.
                                            mxxmAllFH = operbeginendCountBFH / operbeginendAll * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;

                                #endregion

                                #region 11.手术前后诊断不确定数
                                // Index 18 writes only this group's undetermined count.
                                case "ACCORDOPERABEGINENDCountBQD":
                                    if (rfi.FieldNameDisplayIndex == 18)
                                    {
                                        operbeginendCountBQD = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = operbeginendCountBQD;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;

                                #endregion

                                #region 12.临床与病理诊断病例数
                                // Index 19 stores the last diagnosis group's total, which indexes
                                // 22 and 23 use.
                                case "ACCORDCLIPATHAll":
                                    if (rfi.FieldNameDisplayIndex == 19)
                                    {
                                        clipathAll = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = clipathAll;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;

                                #endregion

                                #region 13.临床与病理诊断符合数及符合率
                                // Indexes 20 and 22 give the count and its percentage of
                                // clipathAll.
                                case "ACCORDCLIPATHCountFH":
                                    if (rfi.FieldNameDisplayIndex == 20)
                                    {
                                        clipathCountFH = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = clipathCountFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 22)
                                    {
                                        if (clipathCountFH == 0 || clipathAll == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 27 out of 30, 27f / 30f * 100 gives about 90.
                                            mxxmAllFH = clipathCountFH / clipathAll * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 14.临床与病理诊断不符合数及不符合率
                                // Indexes 21 and 23 give the disagreement count and its percentage
                                // of clipathAll.
                                case "ACCORDCLIPATHCountBFH":
                                    if (rfi.FieldNameDisplayIndex == 21)
                                    {
                                        clipathCountBFH = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = clipathCountBFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 23)
                                    {
                                        if (clipathCountBFH == 0 || clipathAll == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 3 out of 30, the rate is about 10.
                                            mxxmAllFH = clipathCountBFH / clipathAll * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;

                                #endregion

                                #region 15.临床与病理诊断不确定数
                                // Index 24 writes only this group's undetermined count.
                                case "ACCORDCLIPATHCountBQD":
                                    if (rfi.FieldNameDisplayIndex == 24)
                                    {
                                        clipathCountBQD = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = clipathCountBQD;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 16.三日确诊数及确诊率
                                // Index 25 writes the count. Index 26 divides it by
                                // enterHosPatientTotal, which is read from the
                                // ENTERHOSPATIENTTotal table, so that table must appear earlier in
                                // firstPageData.Tables for the rate to be non-zero.
                                case "ThreeDaysDiagnosedCount":
                                    if (rfi.FieldNameDisplayIndex == 25)
                                    {
                                        threeDaysDiagnosedCount = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = threeDaysDiagnosedCount;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 26)
                                    {
                                        if (threeDaysDiagnosedCount == 0 || enterHosPatientTotal == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 120 out of 150 admissions, 120f / 150f * 100
                                            // gives 80 up to float rounding.
                                            mxxmAllFH = threeDaysDiagnosedCount / enterHosPatientTotal * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 17.24小时内死亡数及比率
                                // Index 27 writes the count. Index 28 divides it by
                                // leavehosSceneDiedCount from the LEAVEHOSSCENEDiedCount table,
                                // which has to come earlier in firstPageData.Tables.
                                case "Twenty_FourHourDiedCount":
                                    if (rfi.FieldNameDisplayIndex == 27)
                                    {
                                        deadback = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = deadback;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 28)
                                    {
                                        // Same zero guard as the diagnosis rates, so a denominator
                                        // table that is missing or comes later gives 0.
                                        if (deadback == 0 || leavehosSceneDiedCount == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 2 out of 8, 2f / 8f * 100 gives 25.
                                            mxxmAllFH = deadback / leavehosSceneDiedCount * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 18.48小时内死亡数及比率
                                // Besides the count at index 29 and its rate at 30, this table
                                // also carries the two fixed-zero items at indexes 33 and 34.
                                case "Forty_EightHourDiedCount":
                                    if (rfi.FieldNameDisplayIndex == 29)
                                    {
                                        fortyEightHourDiedCount = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = fortyEightHourDiedCount;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 30)
                                    {
                                        if (fortyEightHourDiedCount == 0 || leavehosSceneDiedCount == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // Shares the denominator of index 28, so 4 out of 8
                                            // gives 50.
                                            mxxmAllFH = fortyEightHourDiedCount / leavehosSceneDiedCount * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 33)
                                    {
                                        // Indexes 33 and 34 are filled with a fixed 0 and are
                                        // attached to the 48-hour table. They appear only when
                                        // that table is present in firstPageData.
                                        reservedItem33 = 0;
                                        // Built like any count row, except that its value is the
                                        // constant 0.
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = reservedItem33;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 34)
                                    {
                                        // Like index 33, reservedItem34 is reset to 0 just before
                                        // it is written.
                                        reservedItem34 = 0;
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = reservedItem34;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                #endregion

                                #region 19.离院死亡数
                                case "LEAVEHOSSCENEDiedCount":
                                    // This table and "ENTERHOSPATIENTTotal" emit no row of their
                                    // own. They only supply denominators for later rates, and they
                                    // are read no matter which FieldList entry is current.
                                    leavehosSceneDiedCount = Convert.ToInt32(tdr[0]);
                                    // When this table has several rows, the last row's value stays
                                    // here, because each row overwrites the one before.
                                    break;
                                #endregion

                                #region 20.入院人数
                                case "ENTERHOSPATIENTTotal":
                                    // Used only as the denominator of the rate at index 26. When
                                    // the table has several rows, the last row wins.
                                    enterHosPatientTotal = Convert.ToInt32(tdr[0]);
                                    break;
                                #endregion

                                #region 21.陪护人数
                                case "IMPROPRIATESICKBEDCOUNT":
                                    // A null count from the database is treated as 0 here and at
                                    // the accompaniment count. Convert.ToInt32 would throw on
                                    // DBNull. The other cases call it directly, so they expect the
                                    // query to return a non-null number.
                                    if (tdr[0] == System.DBNull.Value)
                                        impropriate = 0;
                                    else
                                        impropriate = Convert.ToInt32(tdr[0]);
                                    // impropriate is read for every FieldList entry of each row
                                    // but emits nothing itself. Index 32 uses it as its
                                    // denominator.
                                    break;
                                case "ACCOMPANYCOUNT":
                                    // Index 31 both reads the accompaniment count and writes it.
                                    // Index 32 reuses that value, so 31 must be seen first.
                                    if (rfi.FieldNameDisplayIndex == 31)
                                    {
                                        if (tdr[0] == System.DBNull.Value)
                                            accompanyCount = 0;
                                        else
                                            accompanyCount = Convert.ToInt32(tdr[0]);
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        dr["FIELDIDRESULT"] = accompanyCount;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    else if (rfi.FieldNameDisplayIndex == 32)
                                    {
                                        // A null count from either table has already become 0, so
                                        // it gives a rate of 0 here.
                                        if (accompanyCount == 0 || impropriate == 0)
                                        {
                                            mxxmAllFH = 0;
                                        }
                                        else
                                        {
                                            // With 6 accompaniments against 30, 6f / 30f * 100
                                            // gives 20 up to float rounding.
                                            mxxmAllFH = accompanyCount / impropriate * 100;
                                        }
                                        dr = ((DataSet)computeData).Tables[0].NewRow();
                                        // Unlike the other rate branches, FIELDIDRESULT is set
                                        // first here; the stored value is the same either way.
                                        dr["FIELDIDRESULT"] = mxxmAllFH;
                                        dr["REPORTID"] = rfi.ReportID;
                                        dr["FIELDID"] = rfi.FieldID;
                                        dr["USERDATAID"] = number.ToString();
                                        dr["STATITEM"] = officeID;
                                        dr["DATEMARK"] = 0;
                                        dr["OPERATOR"] = operId;
                                        dr["DATE"] = System.DateTime.Now;
                                        dr["STARTDATE"] = Convert.ToDateTime(StartTime);
                                        dr["ENDDATE"] = Convert.ToDateTime(EndTime);
                                        dr["REMARK"] = "无";
                                        dr["RECORDVALUE"] = officeName;
                                        ((DataSet)computeData).Tables[0].Rows.Add(dr);
                                        number += 1;
                                    }
                                    break;
                                    #endregion
                            }
                        }
                    }
                }
            }

            // The set is returned unsaved, and the caller passes it to SavaReportData. If no
            // FieldList entry matched any table, it holds only the header row, or no row at all
            // when FieldList has no index-0 entry.
            return computeData;
        }
    }
}
