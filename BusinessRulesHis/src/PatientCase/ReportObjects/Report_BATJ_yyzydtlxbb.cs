/*
 * Builds a ward-movement report for a date range and saves it as rows keyed by report field.
 * ReportComputeFromFirstPage looks up the field descriptions for the current report id and hands
 * them to Initalize_fieldList. It then passes the caller's parameter array to
 * ProcessReportDate_BATJ_yyzydtlxbb, which queries either every ward from the office table or one
 * ward, and sends each result through ProcessDataSet_BATJ_yyzydtlxbb and then SavaReportData.
 * ProcessDataSet_BATJ_yyzydtlxbb walks the returned tables, their rows and FieldList, and keeps
 * running float totals in locals so that subtotals, ratios and turnover figures can use counts
 * read from earlier tables. ReportID must be set before computing, and the order of the query's
 * tables and of FieldList decides which derived figures see nonzero inputs.
 */
using System;
using System.Data;

using Sylatro.Data;

using BusinessRules.His.PatientCase.ReportBase;
using EntityDAO.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;
namespace BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// Report strategy that turns per-ward movement query results into one saved row per report
    /// field. The field list loaded from the report id decides which rows are written and in what
    /// order.
    /// </summary>
    public class Report_BATJ_yyzydtlxbb : BusinessRules.His.PatientCase.ReportBase.AbstractStrategy
    {
        #region member attribute
        /// <summary>
        /// Backing value for ReportName. It is null after the parameterless constructor until a
        /// caller assigns ReportName, and none of the row-building code below reads it.
        /// </summary>
        public string _reportName;

        /// <summary>
        /// Backing value for ReportID. ReportComputeFromFirstPage passes it to the field
        /// description lookup, so it has to hold the wanted id before that call.
        /// </summary>
        public string _ReportID;
        #endregion

        #region  constrcut method
        /// <summary>
        /// Leaves both the name and the id null, so a caller must assign ReportID before
        /// ReportComputeFromFirstPage is used.
        /// </summary>
        public Report_BATJ_yyzydtlxbb()
        {
        }

        /// <summary>
        /// Sets only the name. The id still has to be assigned through ReportID before computing.
        /// </summary>
        public Report_BATJ_yyzydtlxbb(string reportName)
        {
            _reportName = reportName;
        }
        #endregion

        #region override methods
        /// <summary>
        /// Plain pass-through with no checks. A null or empty id goes unchanged into the field
        /// description lookup.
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
        /// Plain pass-through to _reportName. Assigning it does not change how rows are built.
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
        /// This strategy does all its work in ReportComputeFromFirstPage, so this entry point
        /// returns null.
        /// </summary>
        public override System.Data.DataSet ReportCompute(params object[] reportParams)
        {
            // No rows are built or saved through this path. Callers have to use
            // ReportComputeFromFirstPage, which saves its output and also returns nothing.
            return null;
        }

        /// <summary>
        /// The field list must be loaded before processing, because every row written below is
        /// driven by FieldList.
        /// </summary>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            // Holds the field descriptions found for the current report id. It is used once, as
            // the input to Initalize_fieldList.
            DataSet drilldownLevel = null;

            // The DAO is built on the strategy's DataAccess and the lookup runs before any Open
            // call here. ProcessReportDate_BATJ_yyzydtlxbb opens and closes the connection itself
            // afterwards.
            FieldDescriptionTableDAO fdtDao = new FieldDescriptionTableDAO(DataAccess);

            // The field descriptions are looked up by _ReportID, so ReportID has to be set before
            // this call.
            drilldownLevel = fdtDao.FindR_FieldDescriptionTableFieldsByName(_ReportID);

            // Must run before processing. ProcessDataSet_BATJ_yyzydtlxbb iterates FieldList for
            // every data row, so an empty list makes every ward yield a table with no rows.
            Initalize_fieldList(drilldownLevel);

            // The parameter array is forwarded unchanged, and the same array is later passed again
            // to ProcessDataSet_BATJ_yyzydtlxbb, which rereads slots 0 to 4 from it.
            ProcessReportDate_BATJ_yyzydtlxbb(reportParams);

        }

        /// <summary>
        /// There is no second drill-down level for this report, so this returns null.
        /// </summary>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            // Callers that ask for a second level always get null and have to handle it.
            return null;
        }

        #endregion

        #region instance methods
        /// <summary>
        /// Expected parameter layout: 0 dept id, 1 dept name, 2 start (DateTime), 3 end (DateTime),
        /// 4 operator, 6 dept code, 7 region, 8 drill-down flag (bool). Slot 5 is not read here.
        /// Slots 2, 3 and 8 are cast directly, so any other type there throws InvalidCastException.
        /// </summary>
        public  void ProcessReportDate_BATJ_yyzydtlxbb(params object[] reportParams)
        {
            // These slot reads happen before the try block. An array shorter than nine items, or a
            // null slot read through ToString, therefore throws as-is, without the LogonException
            // wrapping.
            string deptID = reportParams.GetValue(0).ToString();

            // Read the same way as slot 0, so a null here throws NullReferenceException before the
            // connection is opened.
            string deptName = reportParams.GetValue(1).ToString();

            // This must be a boxed DateTime. ProcessDataSet_BATJ_yyzydtlxbb later turns the same
            // value into a string and parses it back.
            DateTime queryStart = (DateTime)reportParams.GetValue(2);

            // End of the range. It goes unchanged to every ward query, and its ToString text later
            // becomes ENDDATE on every row.
            DateTime queryEnd = (DateTime)reportParams.GetValue(3);

            // Operator text. ProcessDataSet_BATJ_yyzydtlxbb reads it again from slot 4 and writes
            // it into OPERATOR on each row.
            string user = reportParams.GetValue(4).ToString();

            // Used only by the single-ward branch, where it is passed in the name position.
            string deptCode = reportParams.GetValue(6).ToString();

            // The comparison below is with string.Empty exactly. A value of only spaces is not
            // empty, so it would be sent to the query as a ward id.
            string deptRegion = reportParams.GetValue(7).ToString();

            // Unboxed directly to bool. A null slot throws NullReferenceException and a non-bool
            // value throws InvalidCastException, both before Open.
            bool isDrilldownLevelone = (bool)reportParams.GetValue(8);

            // Stays null in the single-ward branch. Only the all-wards branch creates and fills
            // it.
            HashtableSet hashSet = null;

            //数据库
            IDataAccess m_DataAccess = DataAccess;
            // The connection stays open for every per-ward query and save, and the finally block
            // closes it even when one of them throws.
            m_DataAccess.Open();
            // Everything from here on runs on the open connection: the office list, each ward
            // query and each save.
            try
            {
                //实例化
                UserDataTableDAO uSerDataTableDAO = new UserDataTableDAO(m_DataAccess);
                #region 全部科室
                // An empty region means the report covers every ward from the office table. Any
                // other value is treated as one ward id.
                if (deptRegion == string.Empty)
                {
                    // Only Tables[0] of the result is read, and its rows must have OFFICEID and
                    // OFFICE columns, because both are read by name below.
                    DataSet offices = uSerDataTableDAO.LoadOfficesFromT_OFFICE_For_Dtlx();

                    // All ward results are loaded first and saved afterwards, in a second pass
                    // over the set.
                    hashSet = new HashtableSet(offices.Tables[0].Rows.Count);

                    //加载文件头
                    foreach (DataRow loop in offices.Tables[0].Rows)
                    {
                        // Trimmed so that padding in the office table does not end up in the key,
                        // the ward query or the STATITEM column.
                        string officeID = loop["OFFICEID"].ToString().Trim();

                        // Trimmed the same way, and it comes back out of the key as the name
                        // written into RECORDVALUE.
                        string officeName = loop["OFFICE"].ToString().Trim();

                        // Id and name are joined with '|' into one key and split apart again
                        // below. If a name itself contains '|', only the part before its first '|'
                        // comes back out.
                        string officeIDtypeOffice = officeID + "|" + officeName;

                        // One query per ward, with the same start, end and drill-down flag for
                        // each. Every query runs before any ward is saved.
                        DataSet firstPageData = uSerDataTableDAO.LoadDataFromFirstPageWithSomethingForBATJ_yyzydtlxbb(officeID,queryStart,queryEnd,isDrilldownLevelone);

                        // A ward is stored even when its query returns no rows. Later, such a ward
                        // produces no report rows, because the row loop never runs.
                        hashSet.Add(officeIDtypeOffice, firstPageData);

                    }

                    // When this guard fails, the method ends without saving anything and without
                    // raising an error.
                    if (hashSet.Count > 0)
                    {
                        // Each ward is processed and saved on its own, so USERDATAID numbering
                        // starts again at 1 for every ward.
                        foreach (string loop in hashSet)
                        {
                            // Index 0 of the split is the id. If an id itself held a '|', for
                            // example id a|b with name c, the key a|b|c would give id a and name
                            // b.
                            string officeID = loop.Split('|')[0];

                            // Every key was built with at least one '|', so index 1 always exists
                            // here.
                            string officeName = loop.Split('|')[1];

                            // Each ward is built and saved before the next ward starts. If one
                            // ward's processing or save throws, the loop stops, the remaining
                            // wards are not handled, and the error surfaces as LogonException.
                            SavaReportData(ProcessDataSet_BATJ_yyzydtlxbb((DataSet)hashSet.Value(loop),officeID, officeName,reportParams));

                        }
                    }
                }
                #endregion

                #region 某科室
                else
                {
                    //加载文件头
                    DataSet firstPageData = uSerDataTableDAO.LoadDataFromFirstPageWithSomethingForBATJ_yyzydtlxbb(deptRegion, queryStart, queryEnd, isDrilldownLevelone);

                    // For a single ward, the region is used as the ward id and deptCode fills the
                    // name slot. That means RECORDVALUE holds the code, not a display name.
                    SavaReportData(ProcessDataSet_BATJ_yyzydtlxbb(firstPageData,deptRegion, deptCode, reportParams));
                }
                #endregion
            }
            catch (Exception exc)
            {
                // Any failure is rethrown as LogonException. The original exception is kept as the
                // inner one.
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
            }
            finally
            {
                // Close acts on the same object that was opened above. The parameter reads that
                // can throw all come before Open, so a failure there leaves nothing open.
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Builds the report rows for one ward. Tables are visited in dataset order, rows in table
        /// order, and fields in FieldList order. Derived figures read running totals that are set
        /// by earlier tables or earlier fields. Because of that, the order of the tables in
        /// firstPageData and of the entries in FieldList is part of the contract. Every figure is a
        /// float, so the ratios below use real division, not integer division.
        /// </summary>
        public DataSet ProcessDataSet_BATJ_yyzydtlxbb(DataSet firstPageData, string officeID, string officeName, params object[] reportParams)
        {
            // Read again from the same array as the caller used. The rows themselves take their
            // ward identity from officeID and officeName instead.
            string deptID = reportParams.GetValue(0).ToString();

            string deptName = reportParams.GetValue(1).ToString();

            // Start and end are taken as text through ToString, and that same text is written into
            // STARTDATE and ENDDATE on every row.
            string queryStart = reportParams.GetValue(2).ToString();

            // Same culture-dependent text as queryStart, and it is written unchanged into ENDDATE.
            string queryEnd = reportParams.GetValue(3).ToString();

            // Written into OPERATOR on every row, the header row included.
            string user = reportParams.GetValue(4).ToString();

            // Parsing the ToString output relies on the current culture for both formatting and
            // parsing. Both happen in the same call, so the text round-trips.
            DateTime queryStartDate = DateTime.Parse(queryStart);

            // With the start at midnight and the end at midnight ten days later,
            // queryDateSpan.Days is 10, and the capacity calculation at display index 14 counts 11
            // days.
            DateTime queryEndDate = DateTime.Parse(queryEnd);

            // The span counts whole days between the two instants. Days is truncated, so a time of
            // day on either end can lower it by one.
            TimeSpan queryDateSpan = queryEndDate - queryStartDate;

            //定义变量
            float ret_m0 = 0;//期末病人总数
            // Filled only from the BEGINDATEORGPATIENTTOTAL table for display index 2. No derived
            // figure below reads it.
            float ret_m1 = 0;//期初病人总数
            // Filled only from INHOSCOUNT for display index 3 and written straight back out.
            float ret_m2 = 0;//入院人数
            // Filled only from TRANSFERFROMOFFICECOUNT for display index 4 and written straight
            // back out.
            float ret_m3 = 0;//转入本科
            // Feeds both the subtotal at display index 6 and the ratio at display index 18, so its
            // table must come before LEAVEHOSSCENE_0_QT.
            float ret_m4 = 0;//转院转出（转院）
            // Feeds the subtotal at display index 6 and the ratio at display index 19.
            float ret_m5 = 0;//转院转出（后转）
            // Feeds the subtotal at display index 6 and the ratio at display index 20.
            float ret_m6 = 0;//转院转出（危重转出）
            // Feeds the subtotal at display index 6 and the ratio at display index 21.
            float ret_m7 = 0;//转院转出（死亡）
            // Added only into the total at display index 5. It is not part of the subtotal at
            // display index 6.
            float ret_m8 = 0;//转院转出（其他）
            // Zero until display index 6 runs. If display indexes 18 to 21 come before display
            // index 6 in FieldList, their ratios see a zero divisor and write 0.
            float ret_m9 = 0;//离院人次【转院转出】小计
            // Set at display index 5 under TRANSFERTOOFFICECOUNT, then used as the divisor for
            // display indexes 22, 25 and 27, which belong to later tables.
            float ret_m11 = 0;//离院人次【总计】
            // Filled from TRANSFERTOOFFICECOUNT at display index 12, with DBNull read as zero.
            float ret_m10 = 0;//转出本科人次
            // Filled from the TODAYREMAINCOUNT column at display index 13.
            float ret_m12 = 0;//截止今日病人余数
            // Bed-day capacity for the range, set at display index 14 and used as the divisor at
            // display index 23. It stays 0 unless display index 14 runs first.
            float ret_cwhzjsrs = 0;
            // End-of-period bed count, kept as the divisor for the turnover figures (display
            // indexes 22 and 24).
            float sum_qmcwrs = 0;
            // Numerator for display indexes 23 and 24. It stays 0 if the IMPROPRIATESICKBEDCOUNT
            // table is absent or comes later.
            float ret_m13 = 0;//不出床
            // Numerator for the average stay at display index 25. It is set at display index 17 in
            // the same table, so display index 17 must precede display index 25 in FieldList.
            float ret_m14 = 0;//离院病人占床日数
            // Read at display index 27 from column 0 of the DyingCountFORLEAVEHOS row, then
            // divided by the total from display index 5.
            float ret_m18 = 0;
            // Shared scratch result for every ratio row. It is reset per table, and each ratio
            // branch overwrites it before use.
            float sum_bfzybfb = 0;
            // Filled from EMERGENCYCOUNT at display index 26 and written straight back out.
            float ret_m17 = 0;//抢救人次

            // Running USERDATAID for this call. It goes up by one for every row added, header rows
            // included.
            int usID = 1;
            // Display index 0 is visited once per data row of every table. With three one-row
            // tables, it is reached three times but written once. If every table is empty, no
            // header row is written at all.
            bool officeRowAdded = false;
            // Shared by every branch. Each branch assigns a fresh NewRow before filling it, so no
            // values carry over from the previous row.
            DataRow row = null;
            UserDataTableData mUserDataTableData = null; //对象声明；

            // A new, empty result for each call. Rows go into its Tables[0], and assigning a
            // column name that the table lacks throws ArgumentException.
            mUserDataTableData = new UserDataTableData();

            // Tables are visited in the order the ward query returned them. Each later derived
            // figure needs the tables holding its inputs to come earlier.
            foreach (DataTable loopByTable in firstPageData.Tables)
            {
                #region table loop
                // Resetting here means no ratio value from the previous table can leak into this
                // one, even though each ratio branch assigns it anyway.
                sum_bfzybfb = 0;
                // A table with several rows repeats every matching field once per row. Two rows in
                // INHOSCOUNT, for example, write two rows for display index 3, and the second
                // value overwrites ret_m2.
                foreach (DataRow loopByRow in loopByTable.Rows)
                {
                    #region row loop
                    // FieldList order decides both the order of rows written and which running
                    // totals are already set when a derived field is reached.
                    foreach (ReportFieldInfo loop in FieldList)
                    {
                        // Display index 0 is the header column. It is written once per ward,
                        // with the ward id in FIELDIDRESULT and STATITEM left
                        // null. In the figure rows the ward id sits in STATITEM instead.
                        if (loop.FieldNameDisplayIndex == 0)
                        {
                            if (officeRowAdded)
                                continue;
                            officeRowAdded = true;
                            // USERDATAID 1 goes to the header only when display index 0 is the
                            // first matching field reached. Otherwise earlier figure rows take the
                            // lower ids.
                            row = mUserDataTableData.Tables[0].NewRow();
                            row["REPORTID"] = loop.ReportID;
                            row["FIELDID"] = loop.FieldID;
                            row["USERDATAID"] = usID.ToString();
                            row["FIELDIDRESULT"] = officeID;
                            row["STATITEM"] = null;
                            // DATEMARK is 0 on every row this method writes.
                            row["DATEMARK"] = 0;
                            row["OPERATOR"] = user;
                            // DateTime.Now is read per row, so rows from the same ward can carry
                            // slightly different DATE values.
                            row["DATE"] = DateTime.Now;
                            row["STARTDATE"] = queryStart;
                            row["ENDDATE"] = queryEnd;
                            // Every row, header and figures alike, gets the same fixed REMARK
                            // text.
                            row["REMARK"] = "无";
                            row["RECORDVALUE"] = officeName;

                            mUserDataTableData.Tables[0].Rows.Add(row);
                            // The counter moves only when a row is actually added, so ids within
                            // one ward run without gaps.
                            usID++;
                        }
                        else
                        {
                            // Each case below reads only column 0 of the current row, except
                            // TODAYREMAINCOUNT, which reads by column name. A field whose display
                            // index has no branch under the current table is skipped for that
                            // table.
                            switch (loopByTable.TableName)
                            {
                                // Both display indexes read the same column. With display indexes
                                // 1 and 15 both in FieldList, two rows with the same value and
                                // consecutive ids are written.
                                case "ENDDATEBEDTOTAL":
                                    // Two fields share this count, so the same value is written
                                    // twice, once for each index.
                                    if (loop.FieldNameDisplayIndex == 1 || loop.FieldNameDisplayIndex == 15)
                                    //  期末病人总数  病房病床总数
                                    {
                                        // DBNull counts as zero here. Only these checked cases are
                                        // guarded this way.
                                        if (loopByRow[0] == null || loopByRow[0] == System.DBNull.Value)
                                            ret_m0 = 0;
                                        else
                                            ret_m0 = System.Convert.ToInt32(loopByRow[0]);

                                        // Kept separately so that later tables can divide by the
                                        // bed count even after ret_m0 is used for bed days.
                                        sum_qmcwrs = ret_m0;

                                        // Figure rows differ from the header: FIELDIDRESULT holds
                                        // the number, STATITEM holds the ward id and RECORDVALUE
                                        // holds the name.
                                        row = mUserDataTableData.Tables[0].NewRow();
                                        // The value goes through Convert.ToInt32 first, so a
                                        // fractional column rounds to the nearest even integer:
                                        // 2.5 becomes 2 and 3.5 becomes 4.
                                        row["FIELDIDRESULT"] = ret_m0;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        // If several rows of this table match, each one overwrites
                                        // ret_m0 and sum_qmcwrs, and only the last value reaches
                                        // later tables.
                                        usID++;

                                    }

                                    break;
                                // Single-value table whose count is written once for display index
                                // 2.
                                case "BEGINDATEORGPATIENTTOTAL":
                                    if (loop.FieldNameDisplayIndex == 2)//期初病人总数【期初原有病人总数】
                                    {
                                        if (loopByRow[0] == null || loopByRow[0] == System.DBNull.Value)
                                            ret_m1 = 0;
                                        else
                                            ret_m1 = System.Convert.ToInt32(loopByRow[0]);

                                        // Same row layout as the other plain counts. Only FIELDID,
                                        // FIELDIDRESULT and USERDATAID vary between these rows.
                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m1;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    break;
                                // Admission count table, written for display index 3 only.
                                case "INHOSCOUNT":
                                    if (loop.FieldNameDisplayIndex == 3)//入院人数
                                    {
                                        if (loopByRow[0] == null || loopByRow[0] == System.DBNull.Value)
                                            ret_m2 = 0;
                                        else
                                            ret_m2 = System.Convert.ToInt32(loopByRow[0]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m2;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    break;

                                // Transfer-in table, written for display index 4 only.
                                case "TRANSFERFROMOFFICECOUNT":
                                    if (loop.FieldNameDisplayIndex == 4)//转入本科
                                    {
                                        if (loopByRow[0] == null || loopByRow[0] == System.DBNull.Value)
                                            ret_m3 = 0;
                                        else
                                            ret_m3 = System.Convert.ToInt32(loopByRow[0]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m3;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    break;

                                // This case and the other LEAVEHOSSCENE cases convert column 0
                                // without a DBNull check. A DBNull throws InvalidCastException,
                                // which the caller rethrows as LogonException.
                                case "LEAVEHOSSCENE_0_ZY":
                                    if (loop.FieldNameDisplayIndex == 7)//转院转出（转院）
                                    {
                                        // The four transfer-out kinds plus "other" are kept in
                                        // separate totals because the subtotal and the total
                                        // combine them differently.
                                        ret_m4 = System.Convert.ToInt32(loopByRow[0]);

                                        // The value written is the converted integer as a float,
                                        // so the saved figure matches what the subtotal uses.
                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m4;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    break;

                                // Transfer-out of the kind counted in ret_m5, for display index 8.
                                case "LEAVEHOSSCENE_0_HZ":
                                    if (loop.FieldNameDisplayIndex == 8)//转院转出（后转）
                                    {
                                        ret_m5 = System.Convert.ToInt32(loopByRow[0]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m5;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    break;

                                // Feeds ret_m6 for display index 9. Its table must precede
                                // LEAVEHOSSCENE_0_QT for the subtotal to include it.
                                case "LEAVEHOSSCENE_0_WY":
                                    if (loop.FieldNameDisplayIndex == 9)//转院转出（危重转出）
                                    {
                                        ret_m6 = System.Convert.ToInt32(loopByRow[0]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m6;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    break;

                                // Feeds ret_m7 for display index 10. Like the others, its table
                                // must come before LEAVEHOSSCENE_0_QT.
                                case "LEAVEHOSSCENE_0_SW":
                                    if (loop.FieldNameDisplayIndex == 10)//转院转出（死亡）
                                    {
                                        ret_m7 = System.Convert.ToInt32(loopByRow[0]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m7;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    break;

                                // This table hosts five fields: its own count at display index 11,
                                // the subtotal at display index 6 and the four share ratios at
                                // display indexes 18 to 21.
                                case "LEAVEHOSSCENE_0_QT":

                                    if (loop.FieldNameDisplayIndex == 11)//转院转出（其他）
                                    {
                                        // No DBNull check here either. The value only enters the
                                        // total at display index 5, which is computed later under
                                        // TRANSFERTOOFFICECOUNT.
                                        ret_m8 = System.Convert.ToInt32(loopByRow[0]);
                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m8;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    else if (loop.FieldNameDisplayIndex == 6)//离院人次【转院转出】小计
                                    {
                                        // Sums the four counts from earlier tables. With counts 3,
                                        // 1, 2 and 0 this gives 6, and the count at display index
                                        // 11 is left out.
                                        ret_m9 = ret_m4 + ret_m5 + ret_m7 + ret_m6;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m9;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    else if (loop.FieldNameDisplayIndex == 18)//转院占比
                                    {
                                        // A zero count or a zero subtotal gives 0 instead of
                                        // dividing. A count that is nonzero while the subtotal is
                                        // zero also gives 0.
                                        if (ret_m4 != 0 && ret_m9 != 0)
                                        {
                                            // With 3 in ret_m4 and a subtotal of 6, the share is 3
                                            // / 6 * 100 = 50.
                                            sum_bfzybfb = (ret_m4 / ret_m9) * 100;
                                        }
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = sum_bfzybfb;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    else if (loop.FieldNameDisplayIndex == 19)//后转占比
                                    {
                                        if (ret_m5 != 0 && ret_m9 != 0)
                                        {
                                            // Same share formula for ret_m5. With 1 out of 6, this
                                            // gives about 16.67.
                                            sum_bfzybfb = (ret_m5 / ret_m9) * 100;
                                        }
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = sum_bfzybfb;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    else if (loop.FieldNameDisplayIndex == 20)//危重转院占比
                                    {
                                        if (ret_m6 != 0 && ret_m9 != 0)
                                        {
                                            // Same share formula for ret_m6. With 2 out of 6, this
                                            // gives about 33.33.
                                            sum_bfzybfb = (ret_m6 / ret_m9) * 100;
                                        }
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = sum_bfzybfb;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    else if (loop.FieldNameDisplayIndex == 21)//死亡转出占比
                                    {
                                        if (ret_m7 != 0 && ret_m9 != 0)
                                        {
                                            // Same share formula for ret_m7. The four shares sum
                                            // to 100 whenever the subtotal is nonzero.
                                            sum_bfzybfb = (ret_m7 / ret_m9) * 100;
                                        }
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = sum_bfzybfb;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    break;

                                // Besides its own count at display index 12, this table hosts the
                                // total at display index 5, so it must come after
                                // LEAVEHOSSCENE_0_QT.
                                case "TRANSFERTOOFFICECOUNT":
                                    if (loop.FieldNameDisplayIndex == 12)//转出本科人次【转出他科】
                                    {
                                        if (loopByRow[0] == null || loopByRow[0] == System.DBNull.Value)
                                            ret_m10 = 0;
                                        else
                                            ret_m10 = System.Convert.ToInt32(loopByRow[0]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        // This cell gets the raw column value, while the checked
                                        // float goes into ret_m10.
                                        row["FIELDIDRESULT"] = loopByRow[0];
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    else if (loop.FieldNameDisplayIndex == 5)//离院人次【总计】
                                    {
                                        // Subtotal plus the other count. With 6 and 2 this gives
                                        // 8, and that total is the divisor for display indexes 22,
                                        // 25 and 27.
                                        ret_m11 = ret_m9 + ret_m8;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m11;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    break;

                                // Single-value table for display index 13, read by column name as
                                // the earlier comment says.
                                case "TODAYREMAINCOUNT":
                                    if (loop.FieldNameDisplayIndex == 13)//截止今日病人余数
                                    {
                                        // This table is read by column name, so the query must
                                        // return a column called TODAYREMAINCOUNT.
                                        if (loopByRow["TODAYREMAINCOUNT"] == null || loopByRow["TODAYREMAINCOUNT"] == System.DBNull.Value)
                                            ret_m12 = 0;
                                        else
                                            ret_m12 = System.Convert.ToInt32(loopByRow["TODAYREMAINCOUNT"]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m12;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    break;


                                case "IMPROPRIATESICKBEDCOUNT":
                                    // Count used for the bed figures at indexes 23 and 24. The
                                    // IMPROPRIATESICKBEDCOUNT table must come before
                                    // SICKBEDDAYSTOTALFORLEAVEHOS and DyingCountFORLEAVEHOS for
                                    // those figures to see it.
                                    if (loop.FieldNameDisplayIndex == 16)//不出床
                                    {
                                        if (loopByRow[0] == null || loopByRow[0] == System.DBNull.Value)
                                            ret_m13 = 0;
                                        else
                                            ret_m13 = System.Convert.ToInt32(loopByRow[0]);

                                        // The same row layout as the other counts. The value
                                        // stored is the DBNull-checked float.
                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m13;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    break;

                                case "SICKBEDDAYSTOTALFORLEAVEHOS":
                                    // Bed days used by discharged patients. This is the numerator
                                    // of the average stay at index 25.
                                    if (loop.FieldNameDisplayIndex == 17)//离院病人占床日数
                                    {
                                        // DBNull reads as zero here, so a ward with no discharges
                                        // gets 0 bed days and an average stay of 0.
                                        if (loopByRow[0] == null || loopByRow[0] == System.DBNull.Value)
                                            ret_m14 = 0;
                                        else
                                            ret_m14 = System.Convert.ToInt32(loopByRow[0]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m14;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    else if (loop.FieldNameDisplayIndex == 22)//病床周转次数
                                    {
                                        // Discharges divided by end-of-period beds. With 8
                                        // discharges and 40 beds this gives 0.2, not a percentage.
                                        if (ret_m11 != 0 && sum_qmcwrs != 0)
                                            sum_bfzybfb = ret_m11 / sum_qmcwrs;
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = sum_bfzybfb;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;

                                    }
                                    else if (loop.FieldNameDisplayIndex == 24)
                                    {
                                        // No percentage scaling here. With 4 and 40, the saved
                                        // figure is 0.1.
                                        if (ret_m13 != 0 && sum_qmcwrs != 0)
                                            sum_bfzybfb = ret_m13 / sum_qmcwrs;
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = sum_bfzybfb;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    else if (loop.FieldNameDisplayIndex == 25)//出院病人平均占床日
                                    {
                                        // With 96 bed days and 8 discharges this gives 12. Both
                                        // zero cases write 0.
                                        if (ret_m14 != 0 && ret_m11 != 0)
                                            sum_bfzybfb = ret_m14 / ret_m11;
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = sum_bfzybfb;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    break;

                                // This table hosts display indexes 14, 23 and 27. Display index 14
                                // reads no column: it only combines ret_m0 with the day span.
                                case "DyingCountFORLEAVEHOS":
                                    if (loop.FieldNameDisplayIndex == 14)
                                    {


                                        // With 40 beds and a Days value of 30, this gives 40 * 31
                                        // = 1240. If display indexes 1 and 15 never ran, ret_m0 is
                                        // 0 and the capacity is 0.
                                        ret_cwhzjsrs = ret_m0 * (queryDateSpan.Days + 1);


                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_cwhzjsrs;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;

                                    }
                                    else if (loop.FieldNameDisplayIndex == 23)
                                    {
                                        // With 4 in ret_m13 and a capacity of 1240, this gives 4 /
                                        // 1240 * 100, about 0.32. Display index 14 must come
                                        // before display index 23 in FieldList.
                                        if (ret_m13 != 0 && ret_cwhzjsrs != 0)
                                        {
                                            sum_bfzybfb = (ret_m13 / ret_cwhzjsrs) * 100;
                                        }
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = sum_bfzybfb;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    else if (loop.FieldNameDisplayIndex == 27)
                                    {
                                        // Column 0 is converted without a DBNull check. With 1
                                        // here and a total of 8, the figure is 1 / 8 * 100 = 12.5.
                                        ret_m18 = System.Convert.ToInt32(loopByRow[0]);

                                        if (ret_m18 != 0 && ret_m11 != 0)
                                        {
                                            sum_bfzybfb = (ret_m18 / ret_m11) * 100;
                                        }
                                        else
                                            sum_bfzybfb = 0;

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;
                                        row["FIELDIDRESULT"] = sum_bfzybfb;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }

                                    break;

                                // Single-value table for display index 26, DBNull-checked like the
                                // other plain counts.
                                case "EMERGENCYCOUNT":
                                    if (loop.FieldNameDisplayIndex == 26)//抢救人次
                                    {
                                        if (loopByRow[0] == null || loopByRow[0] == System.DBNull.Value)
                                            ret_m17 = 0;
                                        else
                                            ret_m17 = System.Convert.ToInt32(loopByRow[0]);

                                        row = mUserDataTableData.Tables[0].NewRow();
                                        row["FIELDIDRESULT"] = ret_m17;
                                        row["REPORTID"] = loop.ReportID;
                                        row["FIELDID"] = loop.FieldID;
                                        row["USERDATAID"] = usID.ToString();
                                        row["STATITEM"] = officeID;
                                        row["DATEMARK"] = 0;
                                        row["OPERATOR"] = user;
                                        row["DATE"] = DateTime.Now;
                                        row["STARTDATE"] = queryStart;
                                        row["ENDDATE"] = queryEnd;
                                        row["REMARK"] = "无";
                                        row["RECORDVALUE"] = officeName;

                                        mUserDataTableData.Tables[0].Rows.Add(row);
                                        usID++;
                                    }
                                    break;

                                // Table names match case-sensitively and exactly. A table with any
                                // other name, or a differently cased name, adds no rows and sets
                                // no totals.
                                default:
                                    break;
                            }
                        }

                    }
                    #endregion

                }
                #endregion
            }

            // One table of rows for the whole ward. The caller saves it with SavaReportData.
            return mUserDataTableData;
        }
        #endregion
    }
}
