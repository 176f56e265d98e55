/*
 * Builds a per-office statistics report and saves one computed data set for each office.
 * ReportComputeFromFirstPage is the working entry point: it looks up field descriptions by the
 * report ID and passes them to Initalize_fieldList, then hands the same parameter array to
 * ProcessReportDate_BATJ_yygzbcbb. That method opens one shared connection and loads either every
 * office or a single office. It passes each loaded result to ProcessDataSet_BATJ_yygzbcbb and
 * saves what comes back. ProcessDataSet_BATJ_yygzbcbb keeps totals from earlier tables of the same
 * result and divides later counts by them, so the table order the loader returns decides which
 * denominators are already set. Both methods read their inputs by fixed array position, and the
 * other two compute overrides return null.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using BusinessRules.His.PatientCase.ReportBase;
using BusinessRules.His.PatientCase.ReportObjects;

using EntityDAO.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;
using EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex;

namespace BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex
{
    /// <summary>
    /// A report strategy whose name and ID live in the two public fields below. The overriding
    /// properties read and write those same fields, so setting a field directly or through its
    /// property has the same effect, and no value is validated on the way in.
    /// </summary>
    public class Report_BATJ_yygzbcbb: AbstractStrategy
    {
        /// <summary>
        /// Leaves both the name and the ID null. ReportID still has to be assigned before
        /// ReportComputeFromFirstPage runs, because _ReportID is the key that method passes to the
        /// field-description lookup.
        /// </summary>
        public Report_BATJ_yygzbcbb(){ }
        /// <summary>
        /// Sets only the display name. The report ID stays null until it is assigned through
        /// ReportID or _ReportID.
        /// </summary>
        public Report_BATJ_yygzbcbb(string reportName)
        {
            this._reportName = reportName;
        }
        /// <summary>
        /// Backing value for ReportName. It is public, so callers can bypass the property and the
        /// result is the same.
        /// </summary>
        public string _reportName;
        /// <summary>
        /// Backing value for ReportID. ReportComputeFromFirstPage passes it to
        /// FindR_FieldDescriptionTableFieldsByName, so it selects which field descriptions drive
        /// the whole computation.
        /// </summary>
        public string _ReportID;
        public override string ReportID
        {
            get
            {
                return this._ReportID; 
            }
            set
            {
                this._ReportID = value;
            }
        }
        public override string ReportName
        {
            get
            {
                return this._reportName;
            }
            set
            {
                this._reportName = value;
            }
        }
        /// <summary>
        /// This entry point does no computation and gives callers null without reading
        /// reportParams. Report rows are produced only through ReportComputeFromFirstPage, which
        /// saves them rather than returning them.
        /// </summary>
        public override DataSet ReportCompute(params object[] reportParams)
        {
            return null;
        }
        /// <summary>
        /// Runs the full report in two steps: field descriptions first, then the per-office
        /// computation. The order matters because ProcessDataSet_BATJ_yygzbcbb walks FieldList for
        /// every data row, and the field descriptions reach Initalize_fieldList before that
        /// happens. reportParams is passed on unchanged, so it must follow the positional layout
        /// described on ProcessReportDate_BATJ_yygzbcbb.
        /// </summary>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            DataSet fieldData = null;
            //获取需统计项目的所有相关信息
            FieldDescriptionTableDAO FieldDes = new FieldDescriptionTableDAO(DataAccess);
            // The lookup is keyed by _ReportID, not by the value at position 0 of reportParams.
            // The two are separate inputs and nothing in this class compares them.
            fieldData = FieldDes.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            //初始化用报表中要用的信息列表
            this.Initalize_fieldList(fieldData);
            // Nothing is returned. Each office's rows reach storage through SavaReportData inside
            // this call, one save per office.
            this.ProcessReportDate_BATJ_yygzbcbb(reportParams);
        }

        /// <summary>
        /// Returns null without reading reportParams. Only ReportComputeFromFirstPage does any work
        /// in this class.
        /// </summary>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            return null;
        }

        /// <summary>
        /// Reads the period, operator and office from fixed positions in reportParams, so callers
        /// must keep this order: position 2 and 3 are DateTime values and position 8 is a bool, or
        /// the casts throw InvalidCastException. Position 5 is not read here.
        /// </summary>
        public void ProcessReportDate_BATJ_yygzbcbb(params object[] reportParams)
        {
            //获取输入参数
            string reportID = reportParams.GetValue(0).ToString();
            // Every parameter is read before the connection is opened. A short array
            // (IndexOutOfRangeException from GetValue), a null element (NullReferenceException
            // from ToString) or a wrongly typed element fails here without a connection being
            // opened. Because these reads sit outside the try block, such failures escape as they
            // are and are not wrapped in LogonException.
            string reportName = reportParams.GetValue(1).ToString();
            DateTime startTime = (DateTime)reportParams.GetValue(2);
            DateTime endTime = (DateTime)reportParams.GetValue(3);
            string P_operator = reportParams.GetValue(4).ToString();
            // Used only as the display name when a single office is requested. In the all-offices
            // branch each office's own name from T_OFFICE is used instead.
            string cityName = reportParams.GetValue(6).ToString();
            // Only an exactly empty string selects the all-offices branch. A null element throws
            // on this line. Whitespace or any other text is taken as a single office ID and passed
            // to the loader unchanged.
            string officeID = reportParams.GetValue(7).ToString();
            // Passed unchanged to the loader. This method never reads it otherwise.
            bool includeInhosCondition = (bool)reportParams.GetValue(8);

            // Created only in the all-offices branch. In the single-office branch it stays null
            // and is never touched.
            HashtableSet hashset = null;

            ///1.创建指定时间的统计用,用变量
            IDataAccess dataAccess = this.DataAccess;
            // The connection is opened once and shared by every office query and every
            // SavaReportData call below. The finally block closes it even when a query or save
            // throws.
            dataAccess.Open();
            // Every database step, meaning the office list, each office load, each computation and
            // each save, runs inside this try. The catch rethrows any exception as LogonException
            // carrying the original message and the original exception as its inner exception, so
            // callers see one exception type for all these failures.
            try
            {
                ///2.按科室取相应的记录,以科室为依据循环统计每个科室的数据
                EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex.UserDataTableDAO UserData = new EntityDAO.His.PatientCase.ReportCommon.Hospital_BellaNex.UserDataTableDAO(dataAccess);
                //从临床主页中取科室的数据
                //1.统计全院的数据 按科室统计
                if(officeID==string.Empty)
                {
                    // The office list comes from its own query, not from the report data. Every
                    // listed office therefore gets a load call and a save call, even when its
                    // computed set ends up with no rows.
                    DataSet offices = UserData.LoadOfficesFromT_OFFICE_For_Dtlx();
                    // The set is sized to the office count. Keys are "ID|Name", so an office only
                    // collides with another when both trimmed ID and trimmed name match.
                    hashset = new HashtableSet(offices.Tables[0].Rows.Count);
                    foreach (DataRow dr in offices.Tables[0].Rows)
                    {
                        //取科室ID和科室名
                        string ofID = dr["OFFICEID"].ToString().Trim();
                        string ofName = dr["OFFICE"].ToString().Trim();
                        // The key is split on '|' again below. The ID and name must therefore
                        // contain no '|' of their own, or the recovered ID and name shift. For
                        // example, "12|Ward|A" splits into "12" and "Ward", and "A" is lost.
                        string hashKey = ofID + "|" + ofName;
                        // All office data is loaded into memory first and processed afterwards.
                        // Memory use grows with the number of offices times the size of each
                        // office's result set.
                        DataSet firstpageOfficedata = UserData.LoadDataFromFirstPageWithSomethingForBATJ_yygzbcbb(ofID, startTime, endTime, includeInhosCondition);
                        ///将该科室统计数据加入哈希表
                        hashset.Add(hashKey, firstpageOfficedata);
                    }
                    //处理每个科室的数据,并将结果存入结果数据集
                    if (hashset.Count > 0)
                    {
                        // Iteration order follows HashtableSet, not the order of the office query.
                        // Report rows from different offices may therefore be saved in any order.
                        foreach (string key in hashset)
                        {
                            // The key is split twice, once for each part. An office with an empty
                            // trimmed name still yields an empty name rather than a missing
                            // element: "12|" splits into "12" and "", so element [1] exists and is
                            // "".
                            string id = key.Split(new char[] { '|' })[0];
                            string name = key.Split(new char[] { '|' })[1];
                            // Each office is computed and saved separately. If a later office
                            // throws, the rows saved for earlier offices are not removed by this
                            // method.
                            this.SavaReportData(this.ProcessDataSet_BATJ_yygzbcbb((DataSet)hashset.Value(key), id, name, reportParams));
                        }
                    }

                }
                //2.统计指定科室的数据 
                else
                {
                    // The office ID is not checked against any office list. The caller's value
                    // goes straight to the loader, and whatever the loader returns for it is
                    // computed and saved.
                    DataSet firstpageOfficedata = UserData.LoadDataFromFirstPageWithSomethingForBATJ_yygzbcbb(officeID, startTime, endTime,includeInhosCondition);
                    // Here the caller-supplied cityName becomes the office name written into
                    // RECORDVALUE and into the office-name row.
                    this.SavaReportData(this.ProcessDataSet_BATJ_yygzbcbb(firstpageOfficedata, officeID, cityName, reportParams));
                }

            }
            catch (Exception ex)
            {  throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Turns one office's query result into report rows. Each table in firstPageData is
        /// recognised by its TableName. A field from FieldList produces a row only when its
        /// FieldNameDisplayIndex matches the index tested under that table name. Tables and indexes
        /// that match nothing produce no rows.
        /// </summary>
        public DataSet ProcessDataSet_BATJ_yygzbcbb(DataSet firstPageData, string officeID, string officeName, params object[] reportParams)
        {
            // These indexes are read by position from the same reportParams array the caller
            // received. Position 2 and 3 are turned back into text here, then parsed again below.
            string UserID = reportParams.GetValue(0).ToString();
            string reportID = reportParams.GetValue(1).ToString();
            // DateTime.ToString uses the current culture's general format, which carries no
            // fractional seconds. These two strings are written as they are into STARTDATE and
            // ENDDATE of every row this method builds.
            string startTimeIN = reportParams.GetValue(2).ToString();
            string endTimeIN = reportParams.GetValue(3).ToString();
            // Copied into the OPERATOR column of every row this method builds, including the
            // office-name row.
            string P_operator = reportParams.GetValue(4).ToString();

            ///求病人在院总天数
            DateTime startTime = DateTime.Parse(startTimeIN);
            DateTime endTime = DateTime.Parse(endTimeIN);
            // diff is not read anywhere in this method.
            TimeSpan diff = endTime - startTime;

            ///中间变量
            float var_yRUYUAll = 0;
            // Every running value is a float even though each one is filled from Convert.ToInt32,
            // so every division below is floating-point. Integers above 16,777,216 cannot all be
            // held exactly in a float and are kept as the nearest representable value; for example
            // 16,777,217 becomes 16,777,216.
            float var_yCHUYUAll = 0;
            float var_yWEIYUANYIZHIGCLIAll = 0;
            float var_yLINCHUANGZHENDUANExist = 0;
            float var_yLIJISHOUSHUExist = 0;
            float var_yLIJISHOUSHUN0Exist = 0;
            // These totals are locals of this call, so each office starts from 0 and no office
            // ever sees another office's values. Each one is reassigned whenever its table's row
            // is met, so when a table returns several rows, the last row's value is the one later
            // tables divide by.
            float var_ywushushijiansuohuiTS_ALL = 0;
            float var_yrujingchuangqianChu2in_5All = 0;
            float var_ydaozrchubtd24in_5All = 0;
            float var_yIDJFAll = 0;
            float var_yIDJFCount = 0;
            float var_yZYIDJFCount = 0;
            float var_yjiulvduzhengduichuyuan = 0;
            float var_yqiangjiucishu = 0;
            float var_yACCORDINOUTCount = 0;
            float var_yACCORDOPERABEGINENDAll = 0;
            float var_yACCORDOPERABEGINENDCount = 0;
            float var_yACCORDCLIPATHAll = 0;
            float var_yACCORDCLIPATHCount = 0;
            float var_yACCORDRADPATHAll = 0;
            float var_yACCORDRADPATHCount = 0;
            float var_ychenggongcishu_JZ = 0;
            float var_ychenggongcishu_BF = 0;
            float var_yzichutuoshiChuAll = 0;
            float var_ychuyuanhuzhenChuAll = 0;
            float var_yzichutuoshiChu48hAll = 0;
            float var_yQIANHEXINBINGSIWANGE = 0;
            float var_yDANGRIPIPEI = 0;
            float var_yDANGRIWEIPEI = 0;
            float var_yBINGSIZHUANZHUANHUO = 0;
            float var_yWUYUANSSWEISIREN = 0;
            float var_yFUJVCount = 0;
            float var_yxinshengerCount = 0;
            float var_ySIWANGCount = 0;
            float var_yNUMBER = 0;
            // This is a running counter written into USERDATAID. It starts at 1 and grows by one
            // for every row added, across all tables, so USERDATAID is unique only within this one
            // result set.
            int var_excutenumber = 1;
            // Once true, index-0 fields are skipped for the rest of this call. An office whose
            // tables hold no rows at all never gets an office-name row.
            bool officeNameAdded = false;

            // Reused for every row this method builds. Each NewRow call replaces it, and each
            // filled row is added to the table before the next one is created.
            DataRow newRow = null;
            // firstPageData is dereferenced when the table loop starts. A null data set throws
            // NullReferenceException there, and ProcessReportDate_BATJ_yygzbcbb turns that into
            // LogonException.
            EntityData.His.PatientCase.ReportCommon.UserDataTableData dataset_BATJ_yygzbcbb = null;
            // Tables[0] of this typed DataSet is assumed to have every column assigned below. A
            // missing column throws ArgumentException on the first assignment.
            dataset_BATJ_yygzbcbb = new EntityData.His.PatientCase.ReportCommon.UserDataTableData();
            ///处理每个表
            foreach (DataTable dt in firstPageData.Tables)
            {
                // var_yNUMBER is cleared per table. Each ratio branch sets it before use anyway,
                // so the reset only matters for the derived-only cases.
                var_yNUMBER = 0;
                ///处理表中的每行
                foreach (DataRow dr in dt.Rows)
                {
                    ///处理需要处理的项目
                    foreach (ReportFieldInfo field in this.FieldList)
                    {
                        ///对于科别名先单另处理
                        if (field.FieldNameDisplayIndex == 0)
                        {
                            // The loops nest as tables, then rows, then fields. Every field in
                            // FieldList is tried against every row of every table, and the switch
                            // below decides by table name and index whether that pairing produces
                            // a row. A table with three rows therefore yields three rows for each
                            // of its matching fields, each with its own USERDATAID.
                            if (officeNameAdded) continue;
                            // This row has a different layout from the statistic rows.
                            // FIELDIDRESULT holds the office ID and STATITEM is left empty,
                            // whereas statistic rows put the computed value in FIELDIDRESULT and
                            // the office ID in STATITEM. Both kinds carry the office name in
                            // RECORDVALUE.
                            newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                            newRow["REPORTID"] = field.ReportID;
                            newRow["FIELDID"] = field.FieldID;
                            // This row gets USERDATAID 1 only when no field earlier in FieldList
                            // has already produced a row from the same first data row. Otherwise
                            // it takes whatever number the counter has reached.
                            newRow["USERDATAID"] = var_excutenumber.ToString();
                            newRow["FIELDIDRESULT"] = officeID;
                            // Assigning null to a DataRow column stores DBNull, so STATITEM reads
                            // back as DBNull.Value for the office-name row.
                            newRow["STATITEM"] = null;
                            newRow["DATEMARK"] = 0;
                            newRow["OPERATOR"] = P_operator;
                            // DateTime.Now is read separately for each row, so rows built in one
                            // call can carry slightly different timestamps.
                            newRow["DATE"] = DateTime.Now;
                            newRow["STARTDATE"] = startTimeIN;
                            newRow["ENDDATE"] = endTimeIN;
                            newRow["REMARK"] = "无";
                            newRow["RECORDVALUE"] = officeName;
                            dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                            var_excutenumber = var_excutenumber + 1;
                        }
                            /// 处理其他需处理的特殊项目
                        else
                        {
                            #region Switch结构
                            // Every case reads dr[0] as the aggregate value. DBNull counts as 0.
                            // Convert.ToInt32 rounds fractional values to even and throws
                            // OverflowException above int range.
                            switch (dt.TableName)
                            {
                                // Admissions total: stored only. No row is produced for it.
                                case "ENTERHOSPATIENTTotal":
                                    // Like every store-only case, this runs once for each
                                    // non-zero-index field in FieldList per data row and assigns
                                    // the same value each time. It runs only when FieldList holds
                                    // at least one such field. Index-0 fields never reach the
                                    // switch.
                                    if (dr[0] == DBNull.Value)
                                        var_yRUYUAll = 0;
                                    else
                                        var_yRUYUAll = Convert.ToInt32(dr[0]);
                                    break;
                                // Discharge total: the denominator for most percentage fields
                                // below. When it is 0, those fields write 0 instead of dividing.
                                case "OUTHOSALL":
                                    // Tables that divide by the discharge total must come after
                                    // this one in firstPageData.Tables. A table processed earlier
                                    // sees 0 and writes 0. Fields 1, 2, 14, 21, 23 and 31 to 36
                                    // read this value.
                                    if (dr[0] == DBNull.Value)
                                        var_yCHUYUAll = 0;
                                    else
                                        var_yCHUYUAll = Convert.ToInt32(dr[0]);
                                    break;
                                // Stored as the denominator for field 9.
                                case "ACCORDINOUTAll":
                                    // ACCORDINOUTCountFH must be processed after this table for
                                    // field 9 to see a non-zero total.
                                    if (dr[0] == DBNull.Value)
                                        var_yWEIYUANYIZHIGCLIAll = 0;
                                    else
                                        var_yWEIYUANYIZHIGCLIAll = Convert.ToInt32(dr[0]);
                                    break;
                                // Table names are matched by an ordinal, case-sensitive string
                                // switch. A table named "outhosall" or carrying a trailing space
                                // matches no case, and its rows produce nothing and store nothing.
                                case "ThreeDaysDiagnosedCount":
                                    // Field 37 writes the raw count. Field 1 writes the same count
                                    // as a percentage of discharges.
                                    if (field.FieldNameDisplayIndex == 37)
                                    {
                                        // Fields 37 and 1 each re-read dr[0] on their own. Both
                                        // therefore report the same count for a given data row,
                                        // whichever order they have in FieldList.
                                        if (dr[0] == DBNull.Value)
                                            var_yLINCHUANGZHENDUANExist = 0;
                                        else
                                        {
                                            var_yLINCHUANGZHENDUANExist = Convert.ToInt32(dr[0]);
                                        }
                                        // Every statistic row is filled the same way. The value
                                        // goes into FIELDIDRESULT, the field's own ReportID and
                                        // FieldID identify the item, STATITEM carries the office
                                        // ID, and the period strings, operator and office name
                                        // come from this call's inputs. REPORTID comes from the
                                        // field, not from _ReportID. Only the source of
                                        // FIELDIDRESULT differs between branches.
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        // A raw count is written here rather than a ratio. A count
                                        // of 42 appears as 42, held as a float.
                                        newRow["FIELDIDRESULT"] = var_yLINCHUANGZHENDUANExist;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 1)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yLINCHUANGZHENDUANExist = 0;
                                        else
                                        {
                                            var_yLINCHUANGZHENDUANExist = Convert.ToInt32(dr[0]);
                                        }
                                        // Both operands must be non-zero before dividing. A zero
                                        // count or a zero discharge total writes 0, so no Infinity
                                        // or NaN from float division by zero ever reaches
                                        // FIELDIDRESULT.
                                        if (var_yLINCHUANGZHENDUANExist != 0 && var_yCHUYUAll != 0)
                                        {
                                            // This is float division, not integer division. For
                                            // example, 30 / 120 * 100 = 25, where int division
                                            // would give 0.
                                            var_yNUMBER = var_yLINCHUANGZHENDUANExist / var_yCHUYUAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;

                                case "SevenDaysDiagnosedCount":
                                    // Only field 2 is handled for this table. Its count is a
                                    // percentage of discharges.
                                    if (field.FieldNameDisplayIndex == 2)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yLIJISHOUSHUExist = 0;
                                        else
                                        {
                                            var_yLIJISHOUSHUExist = Convert.ToInt32(dr[0]);
                                        }
                                        // Same guard as field 1. For example, 45 against 300
                                        // discharges gives 45 / 300 * 100 = 15. If OUTHOSALL has
                                        // not yet been processed, 0 is written.
                                        if (var_yLIJISHOUSHUExist != 0 && var_yCHUYUAll != 0)
                                        {
                                            var_yNUMBER = var_yLIJISHOUSHUExist / var_yCHUYUAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;

                                case "OPSHANDLENO_0_TimesTotal":
                                    // Writes the raw count for field 3. It does not feed any
                                    // ratio.
                                    if (field.FieldNameDisplayIndex == 3)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yLIJISHOUSHUN0Exist = 0;
                                        else
                                        {
                                            var_yLIJISHOUSHUN0Exist = Convert.ToInt32(dr[0]);
                                        }
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yLIJISHOUSHUN0Exist;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "CUTALLIsITotal":
                                    // Stored as the denominator for fields 4 and 5. The
                                    // "CUTALLIsITotal" table must come before both of their
                                    // tables.
                                    if (dr[0] == DBNull.Value)
                                        var_ywushushijiansuohuiTS_ALL = 0;
                                    else
                                        var_ywushushijiansuohuiTS_ALL = Convert.ToInt32(dr[0]);
                                    break;
                                case "CUT0IsIandCLOSEUP_0IsJIATotal":
                                    // Field 38 writes the raw count. Field 4 writes it as a
                                    // percentage of the CUTALLIsITotal value.
                                    if (field.FieldNameDisplayIndex == 38)
                                    {
                                        // As with fields 37 and 1, both branches here re-read
                                        // dr[0]. The raw count and its percentage therefore come
                                        // from the same data row.
                                        if (dr[0] == DBNull.Value)
                                            var_yrujingchuangqianChu2in_5All = 0;
                                        else
                                            var_yrujingchuangqianChu2in_5All = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yrujingchuangqianChu2in_5All;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 4)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yrujingchuangqianChu2in_5All = 0;
                                        else
                                            var_yrujingchuangqianChu2in_5All = Convert.ToInt32(dr[0]);
                                        // If CUTALLIsITotal has not been processed yet, or
                                        // returned 0, this writes 0 even when the count is
                                        // non-zero.
                                        if (var_yrujingchuangqianChu2in_5All != 0 && var_ywushushijiansuohuiTS_ALL != 0)
                                        {
                                            // For example, 9 / 60 * 100 = 15.
                                            var_yNUMBER = var_yrujingchuangqianChu2in_5All / var_ywushushijiansuohuiTS_ALL * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "CUT0IsIandCLOSEUP_0IsYIorBINGTotal":
                                    // Field 5 is a percentage of the same CUTALLIsITotal
                                    // denominator used by field 4.
                                    if (field.FieldNameDisplayIndex == 5)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_ydaozrchubtd24in_5All = 0;
                                        else
                                            var_ydaozrchubtd24in_5All = Convert.ToInt32(dr[0]);
                                        // For example, 6 / 60 * 100 = 10. A zero or not-yet-seen
                                        // CUTALLIsITotal value writes 0.
                                        if (var_ydaozrchubtd24in_5All != 0 && var_ywushushijiansuohuiTS_ALL != 0)
                                        {
                                            var_yNUMBER = var_ydaozrchubtd24in_5All / var_ywushushijiansuohuiTS_ALL * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "OPSHANDLENO_0_NumberTotal":
                                    // Stored as the denominator for fields 6 and 7. These two are
                                    // averages, not percentages.
                                    if (dr[0] == DBNull.Value)
                                        var_yIDJFAll = 0;
                                    else
                                        var_yIDJFAll = Convert.ToInt32(dr[0]);

                                    break;
                                case "DAYSOFBEFOREOPSTotal":
                                    // Only field 6 is handled here. OPSHANDLENO_0_NumberTotal must
                                    // be processed before this table, or the average is written as
                                    // 0.
                                    if (field.FieldNameDisplayIndex == 6)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yIDJFCount = 0;
                                        else
                                            var_yIDJFCount = Convert.ToInt32(dr[0]);
                                        if (var_yIDJFCount != 0 && var_yIDJFAll != 0)
                                        {
                                            // Average without the ×100 step. For example, 240 / 60
                                            // = 4.
                                            var_yNUMBER = var_yIDJFCount / var_yIDJFAll;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "DAYSOFAFTEROPSTotal":
                                    // Only field 7 is handled. Like field 6, it needs
                                    // OPSHANDLENO_0_NumberTotal to have been processed first, and
                                    // it writes 0 when that total is 0.
                                    if (field.FieldNameDisplayIndex == 7)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yZYIDJFCount = 0;
                                        else
                                            var_yZYIDJFCount = Convert.ToInt32(dr[0]);
                                        if (var_yZYIDJFCount != 0 && var_yIDJFAll != 0)
                                        {
                                            // Average over the same OPSHANDLENO_0_NumberTotal
                                            // denominator. For example, 360 / 60 = 6.
                                            var_yNUMBER = var_yZYIDJFCount / var_yIDJFAll;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "ACCORDCLIOUTAll":
                                    // Stored as the denominator for field 8.
                                    if (dr[0] == DBNull.Value)
                                        var_yjiulvduzhengduichuyuan = 0;
                                    else
                                        var_yjiulvduzhengduichuyuan = Convert.ToInt32(dr[0]);
                                    break;
                                case "ACCORDCLIOUTCountFH":
                                    // Only field 8 is handled. ACCORDCLIOUTAll must come earlier
                                    // in the table order, or 0 is written.
                                    if (field.FieldNameDisplayIndex == 8)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yqiangjiucishu = 0;
                                        else
                                            var_yqiangjiucishu = Convert.ToInt32(dr[0]);
                                        if (var_yqiangjiucishu != 0 && var_yjiulvduzhengduichuyuan != 0)
                                        {
                                            // Percentage of the ACCORDCLIOUTAll value. For
                                            // example, 45 / 50 * 100 = 90.
                                            var_yNUMBER = var_yqiangjiucishu / var_yjiulvduzhengduichuyuan * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "ACCORDINOUTCountFH":
                                    // Field 39 writes the raw count. Field 9 divides it by the
                                    // ACCORDINOUTAll total.
                                    if (field.FieldNameDisplayIndex == 39)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yACCORDINOUTCount = 0;
                                        else
                                            var_yACCORDINOUTCount = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yACCORDINOUTCount;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 9)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yACCORDINOUTCount = 0;
                                        else
                                            var_yACCORDINOUTCount = Convert.ToInt32(dr[0]);
                                        // For example, 57 / 60 * 100 = 95. A zero count or a zero
                                        // ACCORDINOUTAll total writes 0 without dividing.
                                        if (var_yACCORDINOUTCount != 0 && var_yWEIYUANYIZHIGCLIAll != 0)
                                        {
                                            var_yNUMBER = var_yACCORDINOUTCount / var_yWEIYUANYIZHIGCLIAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }

                                    break;
                                case "ACCORDOPERABEGINENDAll":
                                    // Stored as the denominator for field 10.
                                    if (dr[0] == DBNull.Value)
                                        var_yACCORDOPERABEGINENDAll = 0;
                                    else
                                        var_yACCORDOPERABEGINENDAll = Convert.ToInt32(dr[0]);

                                    break;
                                case "ACCORDOPERABEGINENDCountFH":
                                    // Field 40 writes the raw count. Field 10 writes it as a
                                    // percentage of ACCORDOPERABEGINENDAll.
                                    if (field.FieldNameDisplayIndex == 40)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yACCORDOPERABEGINENDCount = 0;
                                        else
                                            var_yACCORDOPERABEGINENDCount = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yACCORDOPERABEGINENDCount;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 10)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yACCORDOPERABEGINENDCount = 0;
                                        else
                                            var_yACCORDOPERABEGINENDCount = Convert.ToInt32(dr[0]);
                                        // For example, 38 / 40 * 100 = 95. When
                                        // ACCORDOPERABEGINENDAll is 0 or has not yet been
                                        // processed, 0 is written.
                                        if (var_yACCORDOPERABEGINENDCount != 0 && var_yACCORDOPERABEGINENDAll != 0)
                                        {
                                            var_yNUMBER = var_yACCORDOPERABEGINENDCount / var_yACCORDOPERABEGINENDAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "ACCORDCLIPATHAll":
                                    // Stored as the denominator for field 11.
                                    if (dr[0] == DBNull.Value)
                                        var_yACCORDCLIPATHAll = 0;
                                    else
                                        var_yACCORDCLIPATHAll = Convert.ToInt32(dr[0]);

                                    break;
                                case "ACCORDCLIPATHCountFH":
                                    // Field 41 writes the raw count. Field 11 writes it as a
                                    // percentage of ACCORDCLIPATHAll.
                                    if (field.FieldNameDisplayIndex == 41)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yACCORDCLIPATHCount = 0;
                                        else
                                            var_yACCORDCLIPATHCount = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yACCORDCLIPATHCount;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 11)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yACCORDCLIPATHCount = 0;
                                        else
                                            var_yACCORDCLIPATHCount = Convert.ToInt32(dr[0]);
                                        // No rounding is applied before the value is written. For
                                        // example, 1 / 3 * 100 is stored as a float of roughly
                                        // 33.33, not as 33.
                                        if (var_yACCORDCLIPATHCount != 0 && var_yACCORDCLIPATHAll != 0)
                                        {
                                            var_yNUMBER = var_yACCORDCLIPATHCount / var_yACCORDCLIPATHAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "ACCORDRADPATHAll":
                                    // Stored as the denominator for field 12.
                                    if (dr[0] == DBNull.Value)
                                        var_yACCORDRADPATHAll = 0;
                                    else
                                        var_yACCORDRADPATHAll = Convert.ToInt32(dr[0]);

                                    break;
                                case "ACCORDRADPATHCountFH":
                                    // Field 12 is the only output here: a percentage of
                                    // ACCORDRADPATHAll.
                                    if (field.FieldNameDisplayIndex == 12)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yACCORDRADPATHCount = 0;
                                        else
                                            var_yACCORDRADPATHCount = Convert.ToInt32(dr[0]);
                                        // For example, 27 / 30 * 100 = 90. ACCORDRADPATHAll must
                                        // come earlier in the table order for a non-zero result.
                                        if (var_yACCORDRADPATHCount != 0 && var_yACCORDRADPATHAll != 0)
                                        {
                                            var_yNUMBER = var_yACCORDRADPATHCount / var_yACCORDRADPATHAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "DyingCountFORLEAVEHOS":
                                    // Field 13 both writes and stores the count. Field 14 reads
                                    // only the stored value, so if field 14 comes before field 13
                                    // in FieldList for the same row, it uses the count from the
                                    // previous row or table, or 0.
                                    if (field.FieldNameDisplayIndex == 13)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yzichutuoshiChuAll = 0;
                                        else
                                            var_yzichutuoshiChuAll = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yzichutuoshiChuAll;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 14)
                                    {
                                        // dr[0] is not read in this branch. The ratio depends on
                                        // field 13 having run first. For example, 6 / 300 * 100 =
                                        // 2.
                                        if (var_yzichutuoshiChuAll != 0 && var_yCHUYUAll != 0)
                                        {
                                            var_yNUMBER = var_yzichutuoshiChuAll / var_yCHUYUAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "SALVECOUNT":
                                    // In every branch the count is stored as the denominator for
                                    // field 16. Field 43 also writes it as a row. Unlike most
                                    // cases, any other field index still refreshes the stored
                                    // value.
                                    if (field.FieldNameDisplayIndex == 43)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_ychuyuanhuzhenChuAll = 0;
                                        else
                                            var_ychuyuanhuzhenChuAll = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_ychuyuanhuzhenChuAll;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_ychuyuanhuzhenChuAll = 0;
                                        else
                                            var_ychuyuanhuzhenChuAll = Convert.ToInt32(dr[0]);

                                    }
                                    break;
                                case "SUCCESCOUNT_JZ":
                                    // This table carries two columns. dr[0] is the success count
                                    // and dr[1] is the attempt count. A table with a single column
                                    // throws IndexOutOfRangeException here.
                                    if (field.FieldNameDisplayIndex == 15)
                                    {
                                        // The attempt count is local to this branch. Field 42
                                        // re-reads it from dr[1] on its own.
                                        float var_yJIUZHENLVCount = 0;
                                        if (dr[0] == DBNull.Value)
                                            var_ychenggongcishu_JZ = 0;
                                        else
                                            var_ychenggongcishu_JZ = Convert.ToInt32(dr[0]);
                                        if (dr[1] == DBNull.Value)
                                            var_yJIUZHENLVCount = 0;
                                        else
                                            var_yJIUZHENLVCount = Convert.ToInt32(dr[1]);
                                        // Both counts come from the same row, so this ratio needs
                                        // no earlier table. A zero or DBNull in either column
                                        // writes 0.
                                        if (var_ychenggongcishu_JZ != 0 && var_yJIUZHENLVCount != 0)
                                        {
                                            // For example, 18 / 20 * 100 = 90.
                                            var_yNUMBER = var_ychenggongcishu_JZ / var_yJIUZHENLVCount * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 42)
                                    {
                                        // Writes the attempt count from dr[1] unchanged, or 0 when
                                        // it is DBNull. It does not depend on field 15 having run.
                                        float var_yJIUZHENLVCount = 0;
                                        if (dr[1] == DBNull.Value)
                                            var_yJIUZHENLVCount = 0;
                                        else
                                            var_yJIUZHENLVCount = Convert.ToInt32(dr[1]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yJIUZHENLVCount;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "SUCCESCOUNT_BF":
                                    // Percentage of the SALVECOUNT value. SALVECOUNT must come
                                    // before this table, or the result is 0.
                                    if (field.FieldNameDisplayIndex == 16)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_ychenggongcishu_BF = 0;
                                        else
                                            var_ychenggongcishu_BF = Convert.ToInt32(dr[0]);
                                        // If SALVECOUNT was processed but returned 0, this also
                                        // writes 0 rather than dividing.
                                        if (var_ychenggongcishu_BF != 0 && var_ychuyuanhuzhenChuAll != 0)
                                        {
                                            var_yNUMBER = var_ychenggongcishu_BF / var_ychuyuanhuzhenChuAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "LEAVEHOSSCENEDiedCount":
                                    // Stored as the denominator for fields 17, 18 and 19.
                                    if (dr[0] == DBNull.Value)
                                        var_yzichutuoshiChu48hAll = 0;
                                    else
                                        var_yzichutuoshiChu48hAll = Convert.ToInt32(dr[0]);
                                    break;
                                case "Twenty_FourHourDiedCount":
                                    // Only field 17 is handled. LEAVEHOSSCENEDiedCount must come
                                    // earlier in the table order for a non-zero result.
                                    if (field.FieldNameDisplayIndex == 17)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yQIANHEXINBINGSIWANGE = 0;
                                        else
                                            var_yQIANHEXINBINGSIWANGE = Convert.ToInt32(dr[0]);
                                        // This ratio and the two that follow all share the
                                        // LEAVEHOSSCENEDiedCount denominator. For example, 3 / 12
                                        // * 100 = 25.
                                        if (var_yQIANHEXINBINGSIWANGE != 0 && var_yzichutuoshiChu48hAll != 0)
                                        {
                                            var_yNUMBER = var_yQIANHEXINBINGSIWANGE / var_yzichutuoshiChu48hAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "Forty_EightHourDiedCount":
                                    if (field.FieldNameDisplayIndex == 18)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yDANGRIPIPEI = 0;
                                        else
                                            var_yDANGRIPIPEI = Convert.ToInt32(dr[0]);
                                        // For example, 6 / 12 * 100 = 50, using the same
                                        // denominator as field 17.
                                        if (var_yDANGRIPIPEI != 0 && var_yzichutuoshiChu48hAll != 0)
                                        {
                                            var_yNUMBER = var_yDANGRIPIPEI / var_yzichutuoshiChu48hAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "DIEDCASEIsInTenDaysTotal":
                                    if (field.FieldNameDisplayIndex == 19)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yDANGRIWEIPEI = 0;
                                        else
                                            var_yDANGRIWEIPEI = Convert.ToInt32(dr[0]);
                                        // Nothing caps these ratios at 100. For example, 15 / 12 *
                                        // 100 = 125 is written as it is.
                                        if (var_yDANGRIWEIPEI != 0 && var_yzichutuoshiChu48hAll != 0)
                                        {
                                            var_yNUMBER = var_yDANGRIWEIPEI / var_yzichutuoshiChu48hAll * 100;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "TOTALCONSUMEMONEY":
                                    // Field 20 writes the total and stores it. Field 21 divides
                                    // the stored total by discharges, and field 22 divides it by
                                    // bed days. Both depend on field 20 having run first.
                                    if (field.FieldNameDisplayIndex == 20)
                                    {
                                        // Convert.ToInt32 drops any fraction of the amount by
                                        // rounding to the nearest integer, with halves going to
                                        // the even neighbour. So 1234.5 becomes 1234 and 1235.5
                                        // becomes 1236 before the total is stored.
                                        if (dr[0] == DBNull.Value)
                                            var_yBINGSIZHUANZHUANHUO = 0;
                                        else
                                            var_yBINGSIZHUANZHUANHUO = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yBINGSIZHUANZHUANHUO;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 21)
                                    {
                                        // This branch does not read dr[0]. If field 21 comes
                                        // before field 20 in FieldList, it divides the total kept
                                        // from an earlier row or table, or writes 0 when none was
                                        // kept.
                                        if (var_yBINGSIZHUANZHUANHUO != 0 && var_yCHUYUAll != 0)
                                        {
                                            // Per-discharge average, with no ×100 step. For
                                            // example, 150000 / 300 = 500.
                                            var_yNUMBER = var_yBINGSIZHUANZHUANHUO / var_yCHUYUAll;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "SICKBEDDAYSTOTALFORLEAVEHOS":
                                    // Only field 22 is handled. It reads the money total stored by
                                    // field 20 in TOTALCONSUMEMONEY, so that table must come
                                    // earlier and field 20 must be in FieldList. Otherwise 0 is
                                    // written.
                                    if (field.FieldNameDisplayIndex == 22)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yWUYUANSSWEISIREN = 0;
                                        else
                                            var_yWUYUANSSWEISIREN = Convert.ToInt32(dr[0]);
                                        if (var_yBINGSIZHUANZHUANHUO != 0 && var_yWUYUANSSWEISIREN != 0)
                                        {
                                            // Per-bed-day average. For example, 150000 / 3000 =
                                            // 50.
                                            var_yNUMBER = var_yBINGSIZHUANZHUANHUO / var_yWUYUANSSWEISIREN;
                                        }
                                        else
                                            var_yNUMBER = 0;
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "ICD_10CODE_7":
                                    if (field.FieldNameDisplayIndex == 23)
                                    {
                                        // This case and the similar ones below convert dr[0] twice
                                        // and never store it. Only the percentage of discharges is
                                        // written.
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yCHUYUAll != 0)
                                        {
                                            // The int from Convert.ToInt32 is promoted to float by
                                            // the float divisor. So 3 / 200 * 100 gives 1.5, not
                                            // 0.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yCHUYUAll * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "MATERNALCOUNT":
                                    // Field 24 writes the count and stores it as the denominator
                                    // for field 26.
                                    if (field.FieldNameDisplayIndex == 24)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yFUJVCount = 0;
                                        else
                                            var_yFUJVCount = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yFUJVCount;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "MATERNALDEATHCOUNT":
                                    // Field 25 writes the count as it is. It passes through
                                    // var_yNUMBER, but no denominator is involved.
                                    if (field.FieldNameDisplayIndex == 25)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else
                                            var_yNUMBER = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 26)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yFUJVCount != 0)
                                        {
                                            // Percentage of the MATERNALCOUNT value. It is 0 if
                                            // field 24 has not run for this office.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yFUJVCount * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "NEWBORNCOUNT":
                                    // Field 27 writes the count and stores it as the denominator
                                    // for field 29.
                                    if (field.FieldNameDisplayIndex == 27)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yxinshengerCount = 0;
                                        else
                                            var_yxinshengerCount = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yxinshengerCount;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "NEWBORNDEATHCOUNT":
                                    // Same layout as MATERNALDEATHCOUNT. Field 28 writes the raw
                                    // count, and field 29 divides it by the newborn count stored
                                    // by field 27.
                                    if (field.FieldNameDisplayIndex == 28)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else
                                            var_yNUMBER = Convert.ToInt32(dr[0]);
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    else if (field.FieldNameDisplayIndex == 29)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yxinshengerCount != 0)
                                        {
                                            // Percentage of the NEWBORNCOUNT value. For example, 1
                                            // / 200 * 100 = 0.5.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yxinshengerCount * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "DIENO":
                                    // Stored only, as the denominator for field 30. It must come
                                    // before the AUTOPSY table.
                                    if (dr[0] == DBNull.Value)
                                        var_ySIWANGCount = 0;
                                    else
                                        var_ySIWANGCount = Convert.ToInt32(dr[0]);
                                    break;
                                case "AUTOPSY":
                                    // Only field 30 is handled. A DBNull autopsy count, a zero
                                    // count or a zero or not-yet-seen DIENO value writes 0.
                                    if (field.FieldNameDisplayIndex == 30)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_ySIWANGCount != 0)
                                        {
                                            // For example, 2 / 8 * 100 = 25.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_ySIWANGCount * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "QUALITYPATHOLOGICAL":
                                    // Fields 31 to 36 all follow the ICD_10CODE_7 pattern: each
                                    // writes a percentage of the discharge total and stores
                                    // nothing. OUTHOSALL must therefore come before each of their
                                    // tables.
                                    if (field.FieldNameDisplayIndex == 31)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yCHUYUAll != 0)
                                        {
                                            // For example, 12 / 300 * 100 = 4.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yCHUYUAll * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "QUALITYPATHOLOGICAL2":
                                    if (field.FieldNameDisplayIndex == 32)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yCHUYUAll != 0)
                                        {
                                            // For example, 270 / 300 * 100 = 90.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yCHUYUAll * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "ACCOMPANYCOUNT":
                                    if (field.FieldNameDisplayIndex == 33)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yCHUYUAll != 0)
                                        {
                                            // For example, 150 / 300 * 100 = 50.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yCHUYUAll * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "TREATMENTDININGCOUNT":
                                    if (field.FieldNameDisplayIndex == 34)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yCHUYUAll != 0)
                                        {
                                            // For example, 33 / 300 * 100 = 11.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yCHUYUAll * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                                case "PATIENTDININGCOUNT":
                                    if (field.FieldNameDisplayIndex == 35)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yCHUYUAll != 0)
                                        {
                                            // For example, 75 / 300 * 100 = 25.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yCHUYUAll * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;    
                                case "SYNDROME_0Total":
                                    if (field.FieldNameDisplayIndex == 36)
                                    {
                                        if (dr[0] == DBNull.Value)
                                            var_yNUMBER = 0;
                                        else if (Convert.ToInt32(dr[0]) != 0 && var_yCHUYUAll != 0)
                                        {
                                            // For example, 9 / 300 * 100 = 3. A DBNull value
                                            // writes 0 without any Convert call.
                                            var_yNUMBER = Convert.ToInt32(dr[0]) / var_yCHUYUAll * 100;
                                        }
                                        else { var_yNUMBER = 0; };
                                        newRow = dataset_BATJ_yygzbcbb.Tables[0].NewRow();
                                        newRow["FIELDIDRESULT"] = var_yNUMBER;
                                        newRow["REPORTID"] = field.ReportID;
                                        newRow["FIELDID"] = field.FieldID;
                                        newRow["USERDATAID"] = var_excutenumber.ToString();
                                        newRow["STATITEM"] = officeID;
                                        newRow["DATEMARK"] = 0;
                                        newRow["OPERATOR"] = P_operator;
                                        newRow["DATE"] = DateTime.Now;
                                        newRow["STARTDATE"] = startTimeIN;
                                        newRow["ENDDATE"] = endTimeIN;
                                        newRow["REMARK"] = "无";
                                        newRow["RECORDVALUE"] = officeName;
                                        dataset_BATJ_yygzbcbb.Tables[0].Rows.Add(newRow);
                                        var_excutenumber = var_excutenumber + 1;
                                    }
                                    break;
                            }
                            #endregion
                        }
                    }
                    // The flag is set only after every field has been tried against this row. If
                    // FieldList holds several index-0 fields, each therefore adds its own
                    // office-name row during the first data row, and none blocks the others.
                    officeNameAdded = true;
                }
            }


            // The caller saves this result set. Nothing here writes to the database.
            return dataset_BATJ_yygzbcbb;
        }
    }
}
