/*
 * Turns source tables fetched by ImproveUserDataTableDAO into per-field result rows, then either
 * saves them or pivots them into a display row. Each processing method reads a positional
 * parameter array, opens a data access object, loads the tables and passes them to
 * CreateIudtdEntity or CreaateIudtdEntity_Level2. Those builders read the first row of each table,
 * branch on the table name and on each FieldList entry's FieldNameDisplayIndex, and derive totals
 * and ratios from locals set by earlier tables, so table order and FieldList order both shape the
 * output. Initalize_fieldList receives the field descriptions before rows are built, and failures
 * inside the try blocks surface as LogonException.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

using EntityDAO.His.PatientCase.ReportCommon;
using BusinessRules.His.PatientCase.ReportBase;

namespace BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// 该类主要完成报表计算功能
    /// </summary>
    public class Report_BATJ_WT_yywsyjfjszqk : AbstractStrategy
    {

        /// <summary>
        /// Backing store for ReportName; nothing else in this class reads it, so the name has no
        /// influence on which data is loaded or how rows are computed.
        /// </summary>
        private string _reportName;
        /// <summary>
        /// Backing store for ReportID. Both ReportComputeFromFirstPage entry points pass it
        /// straight to FindR_FieldDescriptionTableFieldsByName, so it has to be set before either
        /// is called. ProcessReportDate_BATJ_WT_yywsyjfjszqk_sjd does not read it and looks up its
        /// field descriptions by reportParams[1] instead.
        /// </summary>
        private string _ReportID;

        DataTable dtClient = null;

        public Report_BATJ_WT_yywsyjfjszqk()
        {
            dtClient = new DataTable();
        }

        /// <summary>
        /// Plain get/set over _reportName with no validation and no side effects.
        /// </summary>
        public override string ReportName
        {
            set
            {
                _reportName = value;
            }
            get
            {
                return _reportName;
            }
        }
        /// <summary>
        /// Setting this chooses which field descriptions the first-page entry points load. The
        /// value is not compared with the report ID carried in reportParams, and the REPORTID
        /// written on each result row is taken from the loaded descriptions, so rows carry the IDs
        /// of the report named here even when reportParams names another one.
        /// </summary>
        public override string ReportID
        {
            set
            {
                _ReportID = value;
            }

            get
            {
                return _ReportID;
            }
        }
        public override DataSet ReportCompute(params object[] reportParams)
        {
            return null;
        }
        /// <summary>
        /// First-level entry point: loads the field descriptions for ReportID through the current
        /// DataAccess, hands them to Initalize_fieldList, then runs the date-range computation that
        /// saves its rows. The lookup runs outside any try block and before
        /// ProcessReportDate_BATJ_WT_yywsyjfjszqk calls Open, so a failure during the lookup
        /// propagates as the original exception rather than as LogonException.
        /// </summary>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            DataSet dsFormat = null;
            FieldDescriptionTableDAO FieldDAO = new FieldDescriptionTableDAO(DataAccess);
            // The key is the ReportID property. CreateIudtdEntity copies field.ReportID from these
            // descriptions into REPORTID on every row it builds, so this lookup, not
            // reportParams[1], decides the REPORTID of the saved rows.
            dsFormat = FieldDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            // Runs before the computation because the row builder matches source tables against
            // FieldList; an entry missing there means that field gets no row, and a list with no
            // matching display indexes produces no rows at all.
            Initalize_fieldList(dsFormat);

            // reportParams is forwarded unchanged and must follow the six-slot first-level layout:
            // report kind, report ID, start DateTime, end DateTime, operator, date mark.
            ProcessReportDate_BATJ_WT_yywsyjfjszqk(reportParams);
        }
        /// <summary>
        /// Level2 entry point: same field-description lookup as ReportComputeFromFirstPage, but the
        /// computation is scoped to a department and its result is returned rather than saved.
        /// reportParams is forwarded as is and must use the eight-slot Level2 layout, in which the
        /// dates sit in slots 6 and 7; a first-level array fails on the integer casts of slots 2 to
        /// 4.
        /// </summary>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            DataSet dsFormat = null;
            FieldDescriptionTableDAO FieldDAO = new FieldDescriptionTableDAO(DataAccess);
            dsFormat = FieldDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            Initalize_fieldList(dsFormat);
            return ProcessReportDate_BATJ_WT_yywsyjfjszqk_Level2(reportParams);
        }
        /// <summary>
        /// Computes the first-level report for a date range and saves it. The parameters are parsed
        /// before the try block, so a short array, a null slot or a slot of the wrong boxed type
        /// throws IndexOutOfRangeException, NullReferenceException or InvalidCastException directly
        /// instead of LogonException. It does not load field descriptions itself and depends on
        /// FieldList having been prepared first, as ReportComputeFromFirstPage does.
        /// </summary>
        public void ProcessReportDate_BATJ_WT_yywsyjfjszqk(params object[] reportParams)
        {
            #region 变量声明
            string iReportKind = reportParams[0].ToString();
            string iReportID = reportParams[1].ToString();
            // A direct unbox: slots 2 and 3 must hold boxed DateTime values. A date string or any
            // other type throws InvalidCastException before the connection is opened.
            DateTime iStartDate = (DateTime)reportParams[2];
            DateTime iEndDate = (DateTime)reportParams[3];
            // The operator text is copied onto the OPERATOR column of every row this run builds.
            string iOperator = reportParams[4].ToString();
            string DateMark = reportParams[5].ToString();
            // Written to RECORDSERIALNUMBER on every row of this run; the builder is called once,
            // so the whole batch carries 0.
            int iRecordSerialnumber = 0;

            DataSet ReturnDataSet = new DataSet();
            ReturnDataSet.Clear();

            EntityDAO.His.PatientCase.ReportCommon.ImproveUserDataTableDAO IUDTD = null;


            EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO FieldDAO = null;



            #endregion

            // Uses the inherited DataAccess rather than a new object. If
            // ProcessReportDate_BATJ_WT_yywsyjfjszqk_sjd ran earlier on this instance, this is the
            // object that method created and stored in DataAccess.
            IDataAccess ida = this.DataAccess;
            // Open sits outside the try block, so an Open failure propagates unwrapped and the
            // finally block that closes ida is not reached.
            ida.Open();
            try
            {
                // Built on the same ida as the Open call above, so the load below runs on that
                // opened connection.
                IUDTD = new EntityDAO.His.PatientCase.ReportCommon.ImproveUserDataTableDAO(ida);
                FieldDAO = new EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO(ida);
                // Only the two dates select the source data; the report kind and ID play no part
                // in the load and only matter through FieldList when rows are built.
                DataSet ds_Record = IUDTD.LoadDataForBATJ_WT_yywsyjfjszqk_New(iStartDate, iEndDate);
                // Rows are built completely in memory first and then saved in a single
                // SavaReportData_Improve call; if building throws, for example on an out-of-range
                // or null count, nothing from this run reaches the save.
                SavaReportData_Improve(CreateIudtdEntity( ds_Record, 
                                                          iReportID, 
                                                          iStartDate, 
                                                          iEndDate, 
                                                          iOperator, 
                                                          iRecordSerialnumber));
                iRecordSerialnumber++;
               
            }
            catch (Exception theException)
            {
                ida.Close();
                // Loader, builder and save failures all leave as LogonException with the original
                // message, keeping the original exception as InnerException for diagnosis.
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                // Runs on success and on failure, so the connection is released whether or not the
                // save succeeded.
                ida.Close();
            }
        }
        /// <summary>
        /// Computes the same first-level data for display without saving it: creates its own data
        /// access object, loads field descriptions by reportParams[1], builds the rows, and pivots
        /// them into one row of the report's display template. It uses the same six-slot parameter
        /// layout as ProcessReportDate_BATJ_WT_yywsyjfjszqk, and those slots are likewise parsed
        /// before the try block.
        /// </summary>
        public DataSet ProcessReportDate_BATJ_WT_yywsyjfjszqk_sjd(params object[] reportParams)
        {
            #region 变量声明
            string iReportKind = reportParams[0].ToString();
            string iReportID = reportParams[1].ToString();
            // Same pre-try parsing as the saving method: a missing slot or a non-DateTime value
            // throws before any connection exists.
            DateTime iStartDate = (DateTime)reportParams[2];
            DateTime iEndDate = (DateTime)reportParams[3];
            string iOperator = reportParams[4].ToString();
            string DateMark = reportParams[5].ToString();
            int iRecordSerialnumber = 0;

            DataSet ReturnDataSet = new DataSet();
            ReturnDataSet.Clear();

            EntityDAO.His.PatientCase.ReportCommon.ImproveUserDataTableDAO IUDTD = null;

            EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO FieldDAO = null;
            

            #endregion

            // A new data access object from the factory. The following code also stores it in the
            // inherited DataAccess property, so later calls on this instance that use DataAccess,
            // such as ProcessReportDate_BATJ_WT_yywsyjfjszqk, go through this object after it has
            // been closed below.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                //首先获取报表字段

                DataAccess = ida;
                DataSet dsFormat = null;
                // Bound to the new ida, so the field lookup runs on the connection opened above
                // rather than on whatever DataAccess held before.
                FieldDAO = new EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO(ida);
                // Unlike ReportComputeFromFirstPage, the key comes from reportParams[1], so this
                // path works without ReportID having been set and always describes the report
                // named in the parameters.
                dsFormat = FieldDAO.FindR_FieldDescriptionTableFieldsByName(iReportID);
                Initalize_fieldList(dsFormat);


                IUDTD = new EntityDAO.His.PatientCase.ReportCommon.ImproveUserDataTableDAO(ida);
                // Same loader and the same date-only inputs as the saving path, so for equal dates
                // both paths start from identical source tables.
                DataSet ds_Record = IUDTD.LoadDataForBATJ_WT_yywsyjfjszqk_New(iStartDate, iEndDate);

                // Builds rows in memory with serial number 0; nothing is written to the database,
                // the rows only feed the pivot below.
                DataSet ds = CreateIudtdEntity(ds_Record,
                                                          iReportID,
                                                          iStartDate,
                                                          iEndDate,
                                                          iOperator,
                                                          iRecordSerialnumber);
                iRecordSerialnumber++;



                // The return expression runs inside the try, so ReTranslateDataSet_Improve
                // executes while ida is still open and a LogonException it throws is wrapped in
                // another LogonException by the catch below; ida is closed only after the result
                // has been produced.
                return ReTranslateDataSet_Improve(ds, reportParams);

            }
            catch (Exception theException)
            {
                ida.Close();
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                // Closes the factory-made connection after the pivot has run; the reference
                // remains stored in DataAccess.
                ida.Close();
            }
        }
        /// <summary>
        /// Pivots the per-field rows from CreateIudtdEntity into one row of the display template
        /// returned by ReportDataSet: each result row's FIELDID is looked up in FieldList and its
        /// FIELDIDRESULT is written into the template column named by that entry's
        /// FieldChineseName. Result rows (FIELDID x, 120) and (FIELDID y, 3.5), with x and y both
        /// in FieldList, give one template row holding 120 and 3.5 in those two columns and
        /// defaults elsewhere. Returns null when the first table of ds is empty.
        /// </summary>
        private DataSet ReTranslateDataSet_Improve(DataSet ds, params object[] reportParams)
        {
            string iReportKind = reportParams[0].ToString();
            string iReportID = reportParams[1].ToString();
            string REPORTIMPROVEID = "";
            DataSet ReturnDataSet = new DataSet();
            DataSet FormatDataSet = null;
            try
            {
                // The template is fetched before the emptiness test, so ReportDataSet is called
                // even when the method ends up returning null. Its first table must have columns
                // whose names equal the FieldChineseName values used below.
                FormatDataSet = ReportDataSet(iReportKind, REPORTIMPROVEID);

                //首先判断是否已经生成指标库
                if (ds.Tables[0].Rows.Count == 0)
                {
                    // An empty result returns null rather than an empty template, so callers have
                    // to test for null before reading tables from the returned set.
                    FormatDataSet = null;
                }
                else
                {
                    DataRow drNewRecord = null;
                    // One row collects every field, so this path adds exactly one row to the
                    // template no matter how many result rows come in.
                    drNewRecord = FormatDataSet.Tables[0].NewRow();

                    // BeginEdit suspends row events until EndEdit, so the whole row is filled as
                    // one edit before it is added to the table.
                    drNewRecord.BeginEdit();
                    // The emptiness test above read ds.Tables[0], while the values are read from
                    // the table named R_IMPROVEUSERDATATABLE. ds must contain a table by that
                    // name: the DataTableCollection indexer returns null for an unknown name, and
                    // reading Rows from null throws, which the catch below wraps.
                    foreach (DataRow drDate in ds.Tables["R_IMPROVEUSERDATATABLE"].Rows)
                    {

                        // Linear scan of FieldList for each result row; the first entry with an
                        // equal FieldID wins and break ends the scan. Result rows whose FIELDID
                        // matches no entry are skipped without error, and when two result rows
                        // share a FIELDID the later one overwrites the value written by the
                        // earlier.
                        foreach (ReportFieldInfo rfi in FieldList)
                        {
                            if (rfi.FieldID == drDate["FIELDID"].ToString())
                            {
                                string tmpResultStr = drDate["FIELDIDRESULT"].ToString();

                                // The raw object is copied and converted to the template column's
                                // type by the DataRow setter. A FieldChineseName that names no
                                // column in the template throws ArgumentException from the DataRow
                                // indexer.
                                drNewRecord[rfi.FieldChineseName] = drDate["FIELDIDRESULT"];
                                break;
                            }
                        }
                    }
                    drNewRecord.EndEdit();
                    // Added once, after every result row has been applied to it.
                    FormatDataSet.Tables[0].Rows.Add(drNewRecord);

                }
            }
            catch (Exception theException)
            {

                // Any failure here, including a null template, a missing table or a missing
                // column, surfaces as LogonException with the original as inner exception.
                throw new LogonException(theException.Message, theException);
            }
            finally
            {

            }
            // The returned set is the template object itself with the new row added, or null for
            // an empty result.
            ReturnDataSet = FormatDataSet;
            return ReturnDataSet;

        }

        

        /// <summary>
        /// Department-scoped computation: loads source tables for one department and date range,
        /// builds rows with CreaateIudtdEntity_Level2 and returns the output of
        /// ReTranslateDataSet_Improve_Level2. Nothing is saved. It does not load field descriptions
        /// and relies on FieldList having been prepared beforehand, as
        /// ReportComputeFromFirstPage_Level2 does.
        /// </summary>
        public DataSet ProcessReportDate_BATJ_WT_yywsyjfjszqk_Level2(params object[] reportParams)
        {
            //报表类型,报表流水号,科室ID,科室类型1,科室类型2,日期标志,开始日期,结束日期
            #region 变量声明
            string iReportKind = reportParams[0].ToString();
            // Passed to the loader; the field list used by the builder is whatever
            // Initalize_fieldList received earlier, not a lookup by this ID.
            string iReportID = reportParams[1].ToString();
            // An exact unbox: slots 2 to 4 must hold boxed int values. A boxed long or short, or a
            // numeric string, throws InvalidCastException, and because this happens before the try
            // block it is not wrapped as LogonException.
            int iDeptID = (int)reportParams[2];
            int iDeptType1 = (int)reportParams[3];
            int iDeptType2 = (int)reportParams[4];
            string DateMark = reportParams[5].ToString();
            // In this layout the dates are slots 6 and 7, not 2 and 3 as in the first-level
            // layout.
            DateTime iStartDate = (DateTime)reportParams[6];
            DateTime iEndDate = (DateTime)reportParams[7];

            int paramlen = reportParams.Length;
            DataSet ReturnDataSet = new DataSet();
            ReturnDataSet.Clear();
            #endregion

            // Uses the inherited DataAccess and opens it outside the try block, so an Open failure
            // propagates unwrapped and skips the finally block.
            IDataAccess ida = this.DataAccess;
            ida.Open();
            try
            {
                EntityDAO.His.PatientCase.ReportCommon.ImproveUserDataTableDAO IUDTD = new
                 EntityDAO.His.PatientCase.ReportCommon.ImproveUserDataTableDAO(ida);
                EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO FieldDAO =
                    new EntityDAO.His.PatientCase.ReportCommon.FieldDescriptionTableDAO(ida);

                // The department ID and both department types scope the load.
                // CreaateIudtdEntity_Level2 recognises only tables named FIELD_247 to FIELD_285
                // (not every number in between) plus four clinic tables; tables with other names
                // pass through it without producing rows.
                DataSet ds_Record = IUDTD.ComputQ_HA_A_Date_Report_BATJ_WT_yywsyjfjszqk(iReportID, iDeptID, iDeptType1, iDeptType2, iStartDate, iEndDate);
                // Rows are built and pivoted in one expression inside the try, so the pivot runs
                // while ida is still open and any failure in either step is wrapped below.
                return ReTranslateDataSet_Improve_Level2(CreaateIudtdEntity_Level2(ds_Record, iReportID, iStartDate, iEndDate), reportParams);
                
                
            }
            catch (Exception theException)
            {
                ida.Close();
                // Only loader, builder and pivot failures arrive here; the parameter casts already
                // ran before the try.
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                ida.Close();
            }
        }
        /// <summary>
        /// Builds the first-level result rows. It walks dsRecord's tables in order, reads only the
        /// first row of each, and for every FieldList entry whose FieldNameDisplayIndex matches a
        /// branch for that table name adds one row with the computed value. Raw amounts are kept in
        /// locals that later branches combine into totals and ratios, so a table must come after
        /// every table whose values it uses; a value whose table has not been visited yet is still
        /// 0. reportId is not read, since REPORTID comes from each field entry.
        /// </summary>
        private DataSet CreateIudtdEntity(DataSet dsRecord, string reportId, DateTime StartDate, DateTime EndDate, string Operator, int iRecordSerialnumber)
        {
            DateTime startDate = StartDate;
            DateTime endDate = EndDate;
            // Whole days between the dates, truncated toward zero; the day-count formulas below
            // add 1 to count both ends. A StartDate at midnight and an EndDate 30 days later at
            // 18:00 give ts.Days = 30 and a 31-day period.
            TimeSpan ts = endDate - startDate;
            // Counts are float so the ratio branches divide in floating point. They are filled
            // through Convert.ToInt32, so a fractional source count is rounded to the nearest
            // integer with ties to even (12.5 becomes 12, 13.5 becomes 14) before it is stored.
            float clinicPersonTime = 0; //门急诊人次合计
            float clinicPersonTime1 = 0; //门诊人次
            float employeeCount = 0; //职工人数
            float doctorCount = 0; //医师人数
            // Money values are decimal so their sums stay exact. Only the value written to
            // FIELDIDRESULT is rounded to two places; the locals keep full precision for later
            // sums and ratios.
            decimal CHARGEREGISTER = 0; //挂号
            decimal CHARGECHECK = 0; //检查费
            decimal CHARGEOTHER = 0; //其他费
            decimal MHRJSR = 0; //门诊医事服务收入：挂号收费+检查收费+其他收费
            decimal CHARGEBEH = 0; //床位费
            decimal CHARGEHOSKS = 0; //住院诊疗
            decimal CHARGEHOSJC = 0; //住院检查
            decimal CHARGEHOSELSE = 0; //住院其他
            decimal ZYRJSR = 0; //住院医事服务收入：床位费+诊疗+检查+其他
            decimal CHARGEYWZY = 0; //药费（住院）
            decimal CHARGEYWMZ = 0; //药费（门诊）
            decimal CHARGEYW = 0; //药费合计
            decimal CHARGECZBZ = 0; //财政补助收入
            decimal CHARGEZKBZ = 0; //专科补贴收入
            decimal TRQK = 0; //其他收入
            decimal PERSONNELPAYOUT = 0; //人员支出
            decimal RETIREEPAYOUT = 0; //退休人员费用
            decimal DRUGPAYOUT = 0; //药品支出
            decimal OTHEROPERATIONPAYOUT = 0; //其他业务支出
            decimal OTHERPAYOUT = 0; //其他支出
            // B holds the value read from the FIXEDASSETS column and is the numerator of the
            // per-bed ratio at display index 37.
            decimal B = 0; //固定资产
            decimal FIXTURE = 0; //设备总额
            decimal ARREARS = 0; //住院病人欠费
            decimal YWSR = 0; //业务收入：门诊医事服务收入+住院医事服务收入+药费合计
            decimal ZSR = 0; //总收入
            decimal YWZC = 0; //业务支出
            decimal ZZC = 0; //总支出
            float clinicWorkDays = 0; //门诊医师出勤天数
            float emergencyPersonTime = 0; //急诊人次
            float otherExamine = 0; //其他检查人次
            float leaveCured = 0; //出院病人：治愈
            float leaveImproved = 0; //出院病人：好转
            float leaveNotCured = 0; //出院病人：未愈
            float leaveDead = 0; //出院病人：死亡
            float leaveOther = 0; //出院病人：其他
            float leaveTotal = 0; //出院病人合计
            float bedCount = 0; //实有床位
            float openBedDays = 0; //实际开放总床日数
            float avgBedCount = 0; //平均开放床位
            float occupiedBedDays = 0; //实际占用总床日数
            float leaveBedDays = 0; //出院者占用总床日数
            // Running USERDATAID for this call's rows, starting at 1 and rising by one per added
            // row in emission order, which follows table order first and FieldList order second.
            int iRecordIndex = 1;  //序号
            // Constant -1 written to every row's DATEMARK column.
            int DateMark = -1;
            EntityData.His.PatientCase.ReportCommon.ImproveUserDataTableData iudtData = null;
            // Scratch slot for ratio results. Each ratio branch assigns it before writing it, and
            // it is reset to 0 whenever a new table starts.
            float F = 0;

            // Every row goes into Tables[0] of this typed set, which has to provide the REPORTID
            // to REPORTKIND_ANNUAL columns assigned below; the whole set is the return value.
            iudtData = new EntityData.His.PatientCase.ReportCommon.ImproveUserDataTableData();
            // Table order is the dependency order. clinicPersonTime, leaveTotal, MHRJSR, ZYRJSR,
            // CHARGEYW, YWSR, ZSR, YWZC and ZZC read locals that only earlier tables fill, and the
            // INPATIENTCARREARAGESUM branches read nearly all of them, so that table has to come
            // last.
            foreach (System.Data.DataTable dt in dsRecord.Tables)
            {
                
                F = 0;
                // An empty table skips the body, leaves the locals it would have set at their
                // previous values (0 unless set earlier) and adds no rows.
                foreach (DataRow dr in dt.Rows)
                {
                    // Set by the branch that finishes a table; once true, the FieldList scan for
                    // this table stops. Branches that leave it false let the scan continue so that
                    // later FieldList entries can add more rows from the same source row.
                    bool tableDone = false;
                    // FieldList order matters inside a table: a branch that sets tableDone must be
                    // reached after the other branches for that table, or they are never visited.
                    // For ENDDATEBEDTOTAL, an index 7 entry placed before indexes 1 and 6 means
                    // only the index 7 row is written and openBedDays stays 0.
                    foreach (BusinessRules.His.PatientCase.ReportBase.ReportFieldInfo field in FieldList)
                    {
                        // The switch is evaluated again for every field, so cases without an index
                        // test, such as CLINICPERSONTIMETOTAL, act on the first FieldList entry
                        // whatever it is and stop. Table names with no case add nothing, and the
                        // scan runs through all of FieldList for them. With an empty FieldList no
                        // table value is read at all.
                        switch (dt.TableName)
                        {
                            case "ENDDATEBEDTOTAL":
                                // Index 1 records the bed count from AMOUNT. bedCount is also the
                                // base of the index 6 bed-day product, so index 1 has to be
                                // visited before index 6 for that product to be non-zero.
                                if (field.FieldNameDisplayIndex == 1)
                                {
                                    // DBNull becomes 0; any other value goes through
                                    // Convert.ToInt32, which parses strings, rounds fractions to
                                    // even and throws OverflowException outside the int range, a
                                    // failure the calling method wraps as LogonException.
                                    if (dr["AMOUNT"] == System.DBNull.Value)
                                        bedCount = 0;
                                    else
                                        bedCount = Convert.ToInt32(dr["AMOUNT"]);
                                    // Every emitted row carries the same set of columns: the
                                    // field's ReportID and FieldID, the running index, the value,
                                    // the fixed DATEMARK, the time the row was made, the operator,
                                    // the serial number, a fixed remark, and month, quarter and
                                    // year taken from EndDate.
                                    DataRow drNew1 = iudtData.Tables[0].NewRow();
                                    drNew1["REPORTID"] = field.ReportID;
                                    drNew1["FIELDID"] = field.FieldID;
                                    drNew1["USERDATAID"] = iRecordIndex;
                                    drNew1["FIELDIDRESULT"] = bedCount;
                                    drNew1["DATEMARK"] = DateMark;
                                    // DateTime.Now is read for each row separately, so rows of one
                                    // batch can differ slightly in OPERATIONDATETIME.
                                    drNew1["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew1["OPERATOR"] = Operator;
                                    drNew1["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew1["REMARK"] = "无";
                                    // The period columns come from EndDate alone: an EndDate in
                                    // month 8 stores month 8, quarter 3 from ProcessQuarterType
                                    // and EndDate's year, even when StartDate lies in an earlier
                                    // quarter or year.
                                    drNew1["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew1["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew1["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew1);
                                    // Incremented right after Add so USERDATAID stays contiguous
                                    // across all tables of the call.
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 6)
                                {
                                    // Open bed-days = beds × days in the period, counting both
                                    // ends. With bedCount 100 and ts.Days 30, openBedDays = 100 ×
                                    // 31 = 3100. If index 1 has not been visited for this table
                                    // yet, bedCount is 0 and so is this value, which then also
                                    // zeroes the occupancy percentage at index 42.
                                    openBedDays = bedCount * (ts.Days + 1);

                                    DataRow drNew2 = iudtData.Tables[0].NewRow();
                                    drNew2["REPORTID"] = field.ReportID;
                                    drNew2["FIELDID"] = field.FieldID;
                                    drNew2["USERDATAID"] = iRecordIndex;
                                    drNew2["FIELDIDRESULT"] = openBedDays;
                                    drNew2["DATEMARK"] = DateMark;
                                    drNew2["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew2["OPERATOR"] = Operator;
                                    drNew2["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew2["REMARK"] = "无";
                                    drNew2["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew2["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew2["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew2);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 7)
                                {
                                    // Reads the same AMOUNT column as index 1, so avgBedCount
                                    // equals bedCount for the same row. It is the divisor of the
                                    // per-bed ratios at indexes 37, 38 and 43.
                                    if (dr["AMOUNT"] == System.DBNull.Value)
                                        avgBedCount = 0;
                                    else
                                        avgBedCount = Convert.ToInt32(dr["AMOUNT"]);

                                    DataRow drNew3 = iudtData.Tables[0].NewRow();
                                    drNew3["REPORTID"] = field.ReportID;
                                    drNew3["FIELDID"] = field.FieldID;
                                    drNew3["USERDATAID"] = iRecordIndex;
                                    drNew3["FIELDIDRESULT"] = avgBedCount;
                                    drNew3["DATEMARK"] = DateMark;
                                    drNew3["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew3["OPERATOR"] = Operator;
                                    drNew3["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew3["REMARK"] = "无";
                                    drNew3["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew3["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew3["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew3);
                                    iRecordIndex++;
                                    // Index 7 finishes ENDDATEBEDTOTAL; FieldList entries after it
                                    // are not checked against this table.
                                    tableDone = true;
                                }
                                break;
                            case "IMPROPRIATESICKBEDCOUNT":
                                // Index 8 records occupied bed-days, later the numerator of the
                                // occupancy percentage at index 42 and of the per-staff and
                                // per-doctor ratios at 56 and 59.
                                if (field.FieldNameDisplayIndex == 8)
                                {
                                    if (dr["IMPROPRIATESICKBEDCOUNT"] == System.DBNull.Value)
                                        occupiedBedDays = 0;
                                    else
                                        occupiedBedDays = Convert.ToInt32(dr["IMPROPRIATESICKBEDCOUNT"]);
                                    DataRow drNew4 = iudtData.Tables[0].NewRow();
                                    drNew4["REPORTID"] = field.ReportID;
                                    drNew4["FIELDID"] = field.FieldID;
                                    drNew4["USERDATAID"] = iRecordIndex;
                                    drNew4["FIELDIDRESULT"] = occupiedBedDays;
                                    drNew4["DATEMARK"] = DateMark;
                                    drNew4["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew4["OPERATOR"] = Operator;
                                    drNew4["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew4["REMARK"] = "无";
                                    drNew4["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew4["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew4["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew4);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "CLINICPERSONTIMETOTAL":
                                // No index test: the value is taken on the first FieldList entry
                                // and the scan stops at once, so this table adds no row.
                                // clinicPersonTime1 only matters as part of the index 4 sum, which
                                // needs this table to appear before OTHEREXAMINE.
                                if (dr["CLINICPERSONTIMETOTAL"] == System.DBNull.Value)
                                    clinicPersonTime1 = 0;
                                else
                                    clinicPersonTime1 = Convert.ToInt32(dr["CLINICPERSONTIMETOTAL"]);
                                tableDone = true;
                                break;
                            case "EMERGENCIESPERSONTIMETOTAL":
                                // Same pattern as the clinic count: stored for the index 4 sum, no
                                // row written, and the table has to precede OTHEREXAMINE.
                                if (dr["EMERGENCIESPERSONTIMETOTAL"] == System.DBNull.Value)
                                    emergencyPersonTime = 0;
                                else
                                    emergencyPersonTime = Convert.ToInt32(dr["EMERGENCIESPERSONTIMETOTAL"]);
                                tableDone = true;
                                break;
                            case "OTHEREXAMINE":
                                // Index 4 writes a combined visit count rather than the
                                // OTHEREXAMINE value: clinicPersonTime = otherExamine +
                                // clinicPersonTime1 + emergencyPersonTime. With 50, 1200 and 300
                                // the row holds 1550. This total drives the per-day, per-visit,
                                // per-staff and per-doctor ratios at indexes 41, 46 to 48, 55 and
                                // 58.
                                if (field.FieldNameDisplayIndex == 4)
                                {
                                    if (dr["OTHEREXAMINE"] == System.DBNull.Value)
                                        otherExamine = 0;
                                    else
                                        otherExamine = Convert.ToInt32(dr["OTHEREXAMINE"]);

                                    clinicPersonTime = otherExamine + clinicPersonTime1 + emergencyPersonTime;
                                    DataRow drNew6 = iudtData.Tables[0].NewRow();
                                    drNew6["FIELDIDRESULT"] = clinicPersonTime;
                                    drNew6["REPORTID"] = field.ReportID;
                                    drNew6["FIELDID"] = field.FieldID;
                                    drNew6["USERDATAID"] = iRecordIndex;
                                    drNew6["DATEMARK"] = DateMark;
                                    drNew6["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew6["OPERATOR"] = Operator;
                                    drNew6["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew6["REMARK"] = "无";
                                    drNew6["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew6["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew6["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew6);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--门诊医师出勤天数合计-->
                            case "CLINICWORKDAYS":
                                // Stores the value and ends the scan for this table without
                                // writing a row.
                                if (dr["CLINICWORKDAYS"] == System.DBNull.Value)
                                    clinicWorkDays = 0;
                                else
                                    clinicWorkDays = Convert.ToInt32(dr["CLINICWORKDAYS"]);
                                tableDone = true;
                                break;
                                //<!--出院病人-->
                            case "LEAVEHOSSCENE_0_ZY":
                                // These four readers have no DBNull test: Convert.ToInt32 on
                                // DBNull.Value throws InvalidCastException, which the calling
                                // method turns into LogonException. Each stores its count for the
                                // index 5 total and ends the scan without writing a row, so all
                                // four tables must precede LEAVEHOSSCENE_0_QT.
                                leaveCured = Convert.ToInt32(dr["LEAVEHOSSCENE_0_ZY"]);
                                tableDone = true;
                                break;
                            case "LEAVEHOSSCENE_0_HZ":
                                leaveImproved = Convert.ToInt32(dr["LEAVEHOSSCENE_0_HZ"]);
                                tableDone = true;
                                break;
                            case "LEAVEHOSSCENE_0_WY":
                                leaveNotCured = Convert.ToInt32(dr["LEAVEHOSSCENE_0_WY"]);
                                tableDone = true;
                                break;
                            case "LEAVEHOSSCENE_0_SW":
                                leaveDead = Convert.ToInt32(dr["LEAVEHOSSCENE_0_SW"]);
                                tableDone = true;
                                break;
                            case "LEAVEHOSSCENE_0_QT":
                                if (field.FieldNameDisplayIndex == 5)
                                {
                                    leaveOther = Convert.ToInt32(dr["LEAVEHOSSCENE_0_QT"]);
                                    leaveTotal = leaveCured + leaveImproved + leaveDead + leaveNotCured + leaveOther;

                                    DataRow drNew9 = iudtData.Tables[0].NewRow();
                                    drNew9["REPORTID"] = field.ReportID;
                                    drNew9["FIELDID"] = field.FieldID;
                                    drNew9["USERDATAID"] = iRecordIndex;
                                    drNew9["FIELDIDRESULT"] = leaveTotal;
                                    drNew9["DATEMARK"] = DateMark;
                                    drNew9["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew9["OPERATOR"] = Operator;
                                    drNew9["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew9["REMARK"] = "无";
                                    drNew9["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew9["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew9["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew9);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--占用病床日数合计-->
                            case "SICKBEDDAYSTOTALFORLEAVEHOS":
                                if (field.FieldNameDisplayIndex == 9)
                                {
                                    if (dr["SICKBEDDAYSTOTALFORLEAVEHOS"] == System.DBNull.Value)
                                        leaveBedDays = 0;
                                    else
                                        leaveBedDays = Convert.ToInt32(dr["SICKBEDDAYSTOTALFORLEAVEHOS"]);
                                    DataRow drNew10 = iudtData.Tables[0].NewRow();
                                    drNew10["REPORTID"] = field.ReportID;
                                    drNew10["FIELDID"] = field.FieldID;
                                    drNew10["USERDATAID"] = iRecordIndex;
                                    drNew10["FIELDIDRESULT"] = leaveBedDays;
                                    drNew10["DATEMARK"] = DateMark;
                                    drNew10["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew10["OPERATOR"] = Operator;
                                    drNew10["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew10["REMARK"] = "无";
                                    drNew10["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew10["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew10["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew10);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 10)
                                {
                                    // Average stay = discharge bed-days / discharges, in float.
                                    // With 945 and 105 the row holds 9. Either operand being 0
                                    // stores 0 instead of the NaN or infinity that float division
                                    // by zero would produce.
                                    if (leaveBedDays != 0 && leaveTotal != 0)
                                        F = leaveBedDays / leaveTotal;
                                    else F = 0;

                                    DataRow drNew11 = iudtData.Tables[0].NewRow();
                                    drNew11["REPORTID"] = field.ReportID;
                                    drNew11["FIELDID"] = field.FieldID;
                                    drNew11["USERDATAID"] = iRecordIndex;
                                    drNew11["FIELDIDRESULT"] = F;
                                    drNew11["DATEMARK"] = DateMark;
                                    drNew11["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew11["OPERATOR"] = Operator;
                                    drNew11["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew11["REMARK"] = "无";
                                    drNew11["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew11["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew11["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew11);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--职工人数-->
                            case "AVERAGEEMPLOYEE":
                                if (field.FieldNameDisplayIndex == 2)
                                {
                                    if (dr["AVERAGEEMPLOYEE"] == System.DBNull.Value)
                                        employeeCount = 0;
                                    else
                                        employeeCount = Convert.ToInt32(dr["AVERAGEEMPLOYEE"]);
                                    DataRow drNew212 = iudtData.Tables[0].NewRow();
                                    drNew212["REPORTID"] = field.ReportID;
                                    drNew212["FIELDID"] = field.FieldID;
                                    drNew212["USERDATAID"] = iRecordIndex;
                                    drNew212["FIELDIDRESULT"] = employeeCount;
                                    drNew212["DATEMARK"] = DateMark;
                                    drNew212["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew212["OPERATOR"] = Operator;
                                    drNew212["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew212["REMARK"] = "无";
                                    drNew212["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew212["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew212["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew212);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--医师人数-->
                            case "AVERAGEDOCTOR":
                                if (field.FieldNameDisplayIndex == 3)
                                {
                                    if (dr["AVERAGEDOCTOR"] == System.DBNull.Value)
                                        doctorCount = 0;
                                    else
                                        doctorCount = Convert.ToInt32(dr["AVERAGEDOCTOR"]);
                                    DataRow drNew213 = iudtData.Tables[0].NewRow();
                                    drNew213["REPORTID"] = field.ReportID;
                                    drNew213["FIELDID"] = field.FieldID;
                                    drNew213["USERDATAID"] = iRecordIndex;
                                    drNew213["FIELDIDRESULT"] = doctorCount;
                                    drNew213["DATEMARK"] = DateMark;
                                    drNew213["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew213["OPERATOR"] = Operator;
                                    drNew213["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew213["REMARK"] = "无";
                                    drNew213["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew213["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew213["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew213);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--挂号-->
                            case "REGISTEREDCHARGE_CLINIC":
                                if (field.FieldNameDisplayIndex == 14)
                                {
                                    if (dr["REGISTEREDCHARGE_CLINIC"] == System.DBNull.Value)
                                        CHARGEREGISTER = 0;
                                    else
                                        CHARGEREGISTER = Convert.ToDecimal(dr["REGISTEREDCHARGE_CLINIC"]);
                                    DataRow drNew14 = iudtData.Tables[0].NewRow();
                                    drNew14["REPORTID"] = field.ReportID;
                                    drNew14["FIELDID"] = field.FieldID;
                                    drNew14["USERDATAID"] = iRecordIndex;
                                    // Math.Round on decimal uses banker's rounding by default:
                                    // 12.345 becomes 12.34 and 12.355 becomes 12.36. Only the
                                    // stored value is rounded; CHARGEREGISTER keeps full precision
                                    // for the sum at index 13.
                                    drNew14["FIELDIDRESULT"] = Math.Round(CHARGEREGISTER, 2);
                                    drNew14["DATEMARK"] = DateMark;
                                    drNew14["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew14["OPERATOR"] = Operator;
                                    drNew14["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew14["REMARK"] = "无";
                                    drNew14["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew14["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew14["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew14);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--检查费-->
                            case "CHECKCHARGE_CLINIC":
                                if (field.FieldNameDisplayIndex == 15)
                                {
                                    if (dr["CHECKCHARGE_CLINIC"] == System.DBNull.Value)
                                        CHARGECHECK = 0;
                                    else
                                        CHARGECHECK = Convert.ToDecimal(dr["CHECKCHARGE_CLINIC"]);
                                    DataRow drNew15 = iudtData.Tables[0].NewRow();
                                    drNew15["REPORTID"] = field.ReportID;
                                    drNew15["FIELDID"] = field.FieldID;
                                    drNew15["USERDATAID"] = iRecordIndex;
                                    drNew15["FIELDIDRESULT"] = Math.Round(CHARGECHECK, 2);
                                    drNew15["DATEMARK"] = DateMark;
                                    drNew15["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew15["OPERATOR"] = Operator;
                                    drNew15["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew15["REMARK"] = "无";
                                    drNew15["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew15["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew15["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew15);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--其他-->
                            case "OTHERCHARGE_CLINIC":
                                if (field.FieldNameDisplayIndex == 16)
                                {
                                    if (dr["OTHERCHARGE_CLINIC"] == System.DBNull.Value)
                                        CHARGEOTHER = 0;
                                    else
                                        CHARGEOTHER = Convert.ToDecimal(dr["OTHERCHARGE_CLINIC"]);
                                    DataRow drNew16 = iudtData.Tables[0].NewRow();
                                    drNew16["REPORTID"] = field.ReportID;
                                    drNew16["FIELDID"] = field.FieldID;
                                    drNew16["USERDATAID"] = iRecordIndex;
                                    drNew16["FIELDIDRESULT"] = Math.Round(CHARGEOTHER, 2);
                                    drNew16["DATEMARK"] = DateMark;
                                    drNew16["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew16["OPERATOR"] = Operator;
                                    drNew16["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew16["REMARK"] = "无";
                                    drNew16["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew16["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew16["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew16);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--床位费-->
                            case "CHARGEBED":
                                if (field.FieldNameDisplayIndex == 13)
                                {
                                    // Index 13 writes MHRJSR = registration + check + other clinic
                                    // amounts, e.g. 2000.00 + 5500.50 + 1200.25 = 8700.75. It
                                    // reads locals set by the three clinic-amount tables, so those
                                    // must precede CHARGEBED in dsRecord, and index 13 must
                                    // precede index 18 in FieldList because index 18 ends the
                                    // scan.
                                    MHRJSR = CHARGEREGISTER + CHARGECHECK + CHARGEOTHER;
                                    DataRow drNew17 = iudtData.Tables[0].NewRow();
                                    drNew17["REPORTID"] = field.ReportID;
                                    drNew17["FIELDID"] = field.FieldID;
                                    drNew17["USERDATAID"] = iRecordIndex;
                                    drNew17["FIELDIDRESULT"] = Math.Round(MHRJSR, 2);
                                    drNew17["DATEMARK"] = DateMark;
                                    drNew17["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew17["OPERATOR"] = Operator;
                                    drNew17["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew17["REMARK"] = "无";
                                    drNew17["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew17["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew17["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew17);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 18)
                                {
                                    if (dr["BEDCHARGE_INHOS"] == System.DBNull.Value)
                                        CHARGEBEH = 0;
                                    else
                                        CHARGEBEH = Convert.ToDecimal(dr["BEDCHARGE_INHOS"]);
                                    DataRow drNew218 = iudtData.Tables[0].NewRow();
                                    drNew218["REPORTID"] = field.ReportID;
                                    drNew218["FIELDID"] = field.FieldID;
                                    drNew218["USERDATAID"] = iRecordIndex;
                                    drNew218["FIELDIDRESULT"] = Math.Round(CHARGEBEH, 2);
                                    drNew218["DATEMARK"] = DateMark;
                                    drNew218["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew218["OPERATOR"] = Operator;
                                    drNew218["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew218["REMARK"] = "无";
                                    drNew218["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew218["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew218["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew218);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--诊疗费-->
                            case "CHARGEDIAGNOSE":
                                if (field.FieldNameDisplayIndex == 19)
                                {
                                    if (dr["TREATMENTCHARGE_INHOS"] == System.DBNull.Value)
                                        CHARGEHOSKS = 0;
                                    else
                                        CHARGEHOSKS = Convert.ToDecimal(dr["TREATMENTCHARGE_INHOS"]);
                                    DataRow drNew18 = iudtData.Tables[0].NewRow();
                                    drNew18["REPORTID"] = field.ReportID;
                                    drNew18["FIELDID"] = field.FieldID;
                                    drNew18["USERDATAID"] = iRecordIndex;
                                    drNew18["FIELDIDRESULT"] = Math.Round(CHARGEHOSKS, 2);
                                    drNew18["DATEMARK"] = DateMark;
                                    drNew18["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew18["OPERATOR"] = Operator;
                                    drNew18["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew18["REMARK"] = "无";
                                    drNew18["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew18["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew18["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew18);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--检查费-->
                            case "CHARGECHECK":
                                if (field.FieldNameDisplayIndex == 20)
                                {
                                    if (dr["CHECKCHARGE_INHOS"] == System.DBNull.Value)
                                        CHARGEHOSJC = 0;
                                    else
                                        CHARGEHOSJC = Convert.ToDecimal(dr["CHECKCHARGE_INHOS"]);
                                    DataRow drNew19 = iudtData.Tables[0].NewRow();
                                    drNew19["REPORTID"] = field.ReportID;
                                    drNew19["FIELDID"] = field.FieldID;
                                    drNew19["USERDATAID"] = iRecordIndex;
                                    drNew19["FIELDIDRESULT"] = Math.Round(CHARGEHOSJC, 2);
                                    drNew19["DATEMARK"] = DateMark;
                                    drNew19["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew19["OPERATOR"] = Operator;
                                    drNew19["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew19["REMARK"] = "无";
                                    drNew19["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew19["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew19["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew19);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--住院其他费-->
                            case "CHARGEOTHER":
                                if (field.FieldNameDisplayIndex == 21)
                                {
                                    if (dr["OTHERCHARGE_INHOS"] == System.DBNull.Value)
                                        CHARGEHOSELSE = 0;
                                    else
                                        CHARGEHOSELSE = Convert.ToDecimal(dr["OTHERCHARGE_INHOS"]);
                                    DataRow drNew20 = iudtData.Tables[0].NewRow();
                                    drNew20["REPORTID"] = field.ReportID;
                                    drNew20["FIELDID"] = field.FieldID;
                                    drNew20["USERDATAID"] = iRecordIndex;
                                    drNew20["FIELDIDRESULT"] = Math.Round(CHARGEHOSELSE, 2);
                                    drNew20["DATEMARK"] = DateMark;
                                    drNew20["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew20["OPERATOR"] = Operator;
                                    drNew20["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew20["REMARK"] = "无";
                                    drNew20["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew20["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew20["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew20);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--医事服务收入-->
                            case "LEECHDOMINCOME_INHOS":
                                if (field.FieldNameDisplayIndex == 17)
                                {
                                    // Index 17 writes ZYRJSR = bed + treatment + check + other
                                    // inpatient amounts, e.g. 30000 + 12000 + 8000 + 5000 = 55000,
                                    // taken from the four tables before this one. Index 23 on the
                                    // same table then reads the LEECHDOMINCOME_INHOS column and
                                    // ends the scan, so index 17 has to come first in FieldList.
                                    ZYRJSR = CHARGEBEH + CHARGEHOSKS + CHARGEHOSJC + CHARGEHOSELSE;
                                    DataRow drNew21 = iudtData.Tables[0].NewRow();
                                    drNew21["REPORTID"] = field.ReportID;
                                    drNew21["FIELDID"] = field.FieldID;
                                    drNew21["USERDATAID"] = iRecordIndex;
                                    drNew21["FIELDIDRESULT"] = Math.Round(ZYRJSR, 2);
                                    drNew21["DATEMARK"] = DateMark;
                                    drNew21["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew21["OPERATOR"] = Operator;
                                    drNew21["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew21["REMARK"] = "无";
                                    drNew21["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew21["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew21["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew21);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 23)
                                {
                                    if (dr["LEECHDOMINCOME_INHOS"] == System.DBNull.Value)
                                        CHARGEYWZY = 0;
                                    else
                                        CHARGEYWZY = Convert.ToDecimal(dr["LEECHDOMINCOME_INHOS"]);
                                    DataRow drNew223 = iudtData.Tables[0].NewRow();
                                    drNew223["REPORTID"] = field.ReportID;
                                    drNew223["FIELDID"] = field.FieldID;
                                    drNew223["USERDATAID"] = iRecordIndex;
                                    drNew223["FIELDIDRESULT"] = Math.Round(CHARGEYWZY, 2);
                                    drNew223["DATEMARK"] = DateMark;
                                    drNew223["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew223["OPERATOR"] = Operator;
                                    drNew223["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew223["REMARK"] = "无";
                                    drNew223["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew223["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew223["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew223);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "LEECHDOMINCOME_CLINIC":
                                if (field.FieldNameDisplayIndex == 24)
                                {
                                    if (dr["LEECHDOMINCOME_CLINIC"] == System.DBNull.Value)
                                        CHARGEYWMZ = 0;
                                    else
                                        CHARGEYWMZ = Convert.ToDecimal(dr["LEECHDOMINCOME_CLINIC"]);
                                    DataRow drNew23 = iudtData.Tables[0].NewRow();
                                    drNew23["REPORTID"] = field.ReportID;
                                    drNew23["FIELDID"] = field.FieldID;
                                    drNew23["USERDATAID"] = iRecordIndex;
                                    drNew23["FIELDIDRESULT"] = Math.Round(CHARGEYWMZ, 2);
                                    drNew23["DATEMARK"] = DateMark;
                                    drNew23["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew23["OPERATOR"] = Operator;
                                    drNew23["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew23["REMARK"] = "无";
                                    drNew23["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew23["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew23["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew23);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "OPERATIONSUBSIDY":
                                if (field.FieldNameDisplayIndex == 22)
                                {
                                    // Index 22 writes CHARGEYW = CHARGEYWZY + CHARGEYWMZ, e.g.
                                    // 60000 + 10000 = 70000, so both LEECHDOMINCOME tables must
                                    // come before OPERATIONSUBSIDY. Index 25 on the same table
                                    // then reads the OPERATIONSUBSIDY column and ends the scan.
                                    CHARGEYW = CHARGEYWZY + CHARGEYWMZ;
                                    DataRow drNew22 = iudtData.Tables[0].NewRow();
                                    drNew22["REPORTID"] = field.ReportID;
                                    drNew22["FIELDID"] = field.FieldID;
                                    drNew22["USERDATAID"] = iRecordIndex;
                                    drNew22["FIELDIDRESULT"] = Math.Round(CHARGEYW, 2);
                                    drNew22["DATEMARK"] = DateMark;
                                    drNew22["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew22["OPERATOR"] = Operator;
                                    drNew22["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew22["REMARK"] = "无";
                                    drNew22["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew22["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew22["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew22);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 25)
                                {
                                    if (dr["OPERATIONSUBSIDY"] == System.DBNull.Value)
                                        CHARGECZBZ = 0;
                                    else
                                        CHARGECZBZ = Convert.ToDecimal(dr["OPERATIONSUBSIDY"]);
                                    DataRow drNew225 = iudtData.Tables[0].NewRow();
                                    drNew225["REPORTID"] = field.ReportID;
                                    drNew225["FIELDID"] = field.FieldID;
                                    drNew225["USERDATAID"] = iRecordIndex;
                                    drNew225["FIELDIDRESULT"] = Math.Round(CHARGECZBZ, 2);
                                    drNew225["DATEMARK"] = DateMark;
                                    drNew225["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew225["OPERATOR"] = Operator;
                                    drNew225["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew225["REMARK"] = "无";
                                    drNew225["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew225["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew225["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew225);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "SPECIALTIESSUBSIDY":
                                if (field.FieldNameDisplayIndex == 12)
                                {
                                    // Index 12 writes YWSR = MHRJSR + ZYRJSR + CHARGEYW, e.g.
                                    // 8700.75 + 55000 + 70000 = 133700.75. The three parts come
                                    // from CHARGEBED, LEECHDOMINCOME_INHOS and OPERATIONSUBSIDY,
                                    // which must all be earlier tables. YWSR is also the numerator
                                    // at indexes 57 and 60.
                                    YWSR = MHRJSR + ZYRJSR + CHARGEYW;
                                    DataRow drNew24 = iudtData.Tables[0].NewRow();
                                    drNew24["REPORTID"] = field.ReportID;
                                    drNew24["FIELDID"] = field.FieldID;
                                    drNew24["USERDATAID"] = iRecordIndex;
                                    drNew24["FIELDIDRESULT"] = Math.Round(YWSR, 2);
                                    drNew24["DATEMARK"] = DateMark;
                                    drNew24["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew24["OPERATOR"] = Operator;
                                    drNew24["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew24["REMARK"] = "无";
                                    drNew24["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew24["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew24["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew24);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 26)
                                {
                                    if (dr["SPECIALTIESSUBSIDY"] == System.DBNull.Value)
                                        CHARGEZKBZ = 0;
                                    else
                                        CHARGEZKBZ = Convert.ToDecimal(dr["SPECIALTIESSUBSIDY"]);
                                    DataRow drNew226 = iudtData.Tables[0].NewRow();
                                    drNew226["REPORTID"] = field.ReportID;
                                    drNew226["FIELDID"] = field.FieldID;
                                    drNew226["USERDATAID"] = iRecordIndex;
                                    drNew226["FIELDIDRESULT"] = Math.Round(CHARGEZKBZ, 2);
                                    drNew226["DATEMARK"] = DateMark;
                                    drNew226["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew226["OPERATOR"] = Operator;
                                    drNew226["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew226["REMARK"] = "无";
                                    drNew226["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew226["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew226["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew226);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "OTHECHARGE":
                                if (field.FieldNameDisplayIndex == 27)
                                {
                                    // Index 27 reads the OTHECHARGE column, spelled like the
                                    // table, into TRQK, the last addition to ZSR.
                                    if (dr["OTHECHARGE"] == System.DBNull.Value)
                                        TRQK = 0;
                                    else
                                        TRQK = Convert.ToDecimal(dr["OTHECHARGE"]);
                                    DataRow drNew25 = iudtData.Tables[0].NewRow();
                                    drNew25["REPORTID"] = field.ReportID;
                                    drNew25["FIELDID"] = field.FieldID;
                                    drNew25["USERDATAID"] = iRecordIndex;
                                    drNew25["FIELDIDRESULT"] = Math.Round(TRQK, 2);
                                    drNew25["DATEMARK"] = DateMark;
                                    drNew25["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew25["OPERATOR"] = Operator;
                                    drNew25["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew25["REMARK"] = "无";
                                    drNew25["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew25["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew25["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew25);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "PERSONNELQUTLAY":
                                if (field.FieldNameDisplayIndex == 11)
                                {
                                    // Index 11 writes ZSR = YWSR + CHARGECZBZ + CHARGEZKBZ + TRQK,
                                    // so SPECIALTIESSUBSIDY, OPERATIONSUBSIDY and OTHECHARGE must
                                    // precede PERSONNELQUTLAY. With 133700.75, 20000, 5000 and
                                    // 1000 the row holds 159700.75. Index 30 then reads the
                                    // PERSONNELQUTLAY column and ends the scan.
                                    ZSR = YWSR + CHARGECZBZ + CHARGEZKBZ + TRQK;
                                    DataRow drNew26 = iudtData.Tables[0].NewRow();
                                    drNew26["REPORTID"] = field.ReportID;
                                    drNew26["FIELDID"] = field.FieldID;
                                    drNew26["USERDATAID"] = iRecordIndex;
                                    drNew26["FIELDIDRESULT"] = Math.Round(ZSR, 2);
                                    drNew26["DATEMARK"] = DateMark;
                                    drNew26["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew26["OPERATOR"] = Operator;
                                    drNew26["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew26["REMARK"] = "无";
                                    drNew26["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew26["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew26["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew26);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 30)
                                {
                                    if (dr["PERSONNELQUTLAY"] == System.DBNull.Value)
                                        PERSONNELPAYOUT = 0;
                                    else
                                        PERSONNELPAYOUT = Convert.ToDecimal(dr["PERSONNELQUTLAY"]);
                                    DataRow drNew230 = iudtData.Tables[0].NewRow();
                                    drNew230["REPORTID"] = field.ReportID;
                                    drNew230["FIELDID"] = field.FieldID;
                                    drNew230["USERDATAID"] = iRecordIndex;
                                    drNew230["FIELDIDRESULT"] = Math.Round(PERSONNELPAYOUT, 2);
                                    drNew230["DATEMARK"] = DateMark;
                                    drNew230["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew230["OPERATOR"] = Operator;
                                    drNew230["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew230["REMARK"] = "无";
                                    drNew230["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew230["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew230["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew230);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                //<!--退休人员费用-->
                            case "RETIREEQUTLAY":
                                if (field.FieldNameDisplayIndex == 31)
                                {
                                    if (dr["RETIREEQUTLAY"] == System.DBNull.Value)
                                        RETIREEPAYOUT = 0;
                                    else
                                        RETIREEPAYOUT = Convert.ToDecimal(dr["RETIREEQUTLAY"]);
                                    DataRow drNew312 = iudtData.Tables[0].NewRow();
                                    drNew312["REPORTID"] = field.ReportID;
                                    drNew312["FIELDID"] = field.FieldID;
                                    drNew312["USERDATAID"] = iRecordIndex;
                                    drNew312["FIELDIDRESULT"] = Math.Round(RETIREEPAYOUT, 2);
                                    drNew312["DATEMARK"] = DateMark;
                                    drNew312["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew312["OPERATOR"] = Operator;
                                    drNew312["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew312["REMARK"] = "无";
                                    drNew312["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew312["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew312["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew312);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "LEECHDOMCHARGE":
                                if (field.FieldNameDisplayIndex == 32)
                                {
                                    if (dr["LEECHDOMCHARGE"] == System.DBNull.Value)
                                        DRUGPAYOUT = 0;
                                    else
                                        DRUGPAYOUT = Convert.ToDecimal(dr["LEECHDOMCHARGE"]);
                                    DataRow drNew313 = iudtData.Tables[0].NewRow();
                                    drNew313["REPORTID"] = field.ReportID;
                                    drNew313["FIELDID"] = field.FieldID;
                                    drNew313["USERDATAID"] = iRecordIndex;
                                    drNew313["FIELDIDRESULT"] = Math.Round(DRUGPAYOUT, 2);
                                    drNew313["DATEMARK"] = DateMark;
                                    drNew313["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew313["OPERATOR"] = Operator;
                                    drNew313["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew313["REMARK"] = "无";
                                    drNew313["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew313["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew313["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew313);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "OTHEROPRATIONPAYOUT":
                                if (field.FieldNameDisplayIndex == 33)
                                {
                                    if (dr["OTHEROPRATIONPAYOUT"] == System.DBNull.Value)
                                        OTHEROPERATIONPAYOUT = 0;
                                    else
                                        OTHEROPERATIONPAYOUT = Convert.ToDecimal(dr["OTHEROPRATIONPAYOUT"]);
                                    DataRow drNew314 = iudtData.Tables[0].NewRow();
                                    drNew314["REPORTID"] = field.ReportID;
                                    drNew314["FIELDID"] = field.FieldID;
                                    drNew314["USERDATAID"] = iRecordIndex;
                                    drNew314["FIELDIDRESULT"] = Math.Round(OTHEROPERATIONPAYOUT, 2);
                                    drNew314["DATEMARK"] = DateMark;
                                    drNew314["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew314["OPERATOR"] = Operator;
                                    drNew314["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew314["REMARK"] = "无";
                                    drNew314["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew314["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew314["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew314);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "OTHERPAYOUT":
                                if (field.FieldNameDisplayIndex == 29)
                                {
                                    // Index 29 writes YWZC = personnel + drug + other operating
                                    // payouts, e.g. 40000 + 60000 + 10000 = 110000; the three
                                    // tables feeding it must come earlier. Index 34 on the same
                                    // table then reads the OTHERPAYOUT column and ends the scan.
                                    YWZC = PERSONNELPAYOUT + DRUGPAYOUT + OTHEROPERATIONPAYOUT;
                                    DataRow drNew311 = iudtData.Tables[0].NewRow();
                                    drNew311["REPORTID"] = field.ReportID;
                                    drNew311["FIELDID"] = field.FieldID;
                                    drNew311["USERDATAID"] = iRecordIndex;
                                    drNew311["FIELDIDRESULT"] = Math.Round(YWZC, 2);
                                    drNew311["DATEMARK"] = DateMark;
                                    drNew311["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew311["OPERATOR"] = Operator;
                                    drNew311["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew311["REMARK"] = "无";
                                    drNew311["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew311["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew311["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew311);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 34)
                                {
                                    if (dr["OTHERPAYOUT"] == System.DBNull.Value)
                                        OTHERPAYOUT = 0;
                                    else
                                        OTHERPAYOUT = Convert.ToDecimal(dr["OTHERPAYOUT"]);
                                    DataRow drNew234 = iudtData.Tables[0].NewRow();
                                    drNew234["REPORTID"] = field.ReportID;
                                    drNew234["FIELDID"] = field.FieldID;
                                    drNew234["USERDATAID"] = iRecordIndex;
                                    drNew234["FIELDIDRESULT"] = Math.Round(OTHERPAYOUT, 2);
                                    drNew234["DATEMARK"] = DateMark;
                                    drNew234["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew234["OPERATOR"] = Operator;
                                    drNew234["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew234["REMARK"] = "无";
                                    drNew234["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew234["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew234["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew234);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "FIXEDASSETS":
                                if (field.FieldNameDisplayIndex == 28)
                                {
                                    // Index 28 writes ZZC = YWZC + OTHERPAYOUT, so OTHERPAYOUT
                                    // must be visited before FIXEDASSETS; with 110000 and 5000 the
                                    // row holds 115000.
                                    ZZC = YWZC + OTHERPAYOUT;

                                    DataRow drNew27 = iudtData.Tables[0].NewRow();
                                    drNew27["REPORTID"] = field.ReportID;
                                    drNew27["FIELDID"] = field.FieldID;
                                    drNew27["USERDATAID"] = iRecordIndex;
                                    drNew27["FIELDIDRESULT"] = Math.Round(ZZC, 2);
                                    drNew27["DATEMARK"] = DateMark;
                                    drNew27["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew27["OPERATOR"] = Operator;
                                    drNew27["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew27["REMARK"] = "无";
                                    drNew27["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew27["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew27["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew27);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 35)
                                {
                                    if (dr["FIXEDASSETS"] == System.DBNull.Value)
                                        B = 0;
                                    else
                                        B = Convert.ToDecimal(dr["FIXEDASSETS"]);
                                    DataRow drNew35 = iudtData.Tables[0].NewRow();
                                    drNew35["REPORTID"] = field.ReportID;
                                    drNew35["FIELDID"] = field.FieldID;
                                    drNew35["USERDATAID"] = iRecordIndex;
                                    drNew35["FIELDIDRESULT"] = Math.Round(B, 2);
                                    drNew35["DATEMARK"] = DateMark;
                                    drNew35["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew35["OPERATOR"] = Operator;
                                    drNew35["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew35["REMARK"] = "无";
                                    drNew35["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew35["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew35["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew35);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 37)
                                {
                                    // Index 37: per-bed ratio (float)B / avgBedCount; 5,000,000
                                    // over 100 beds gives 50,000. The decimal is converted to
                                    // float first, which keeps only about seven significant
                                    // digits, and the float result is stored unrounded.
                                    if (B != 0 && avgBedCount != 0)
                                        F = (float)B / avgBedCount;
                                    else
                                        F = 0;

                                    DataRow drNew37 = iudtData.Tables[0].NewRow();
                                    drNew37["REPORTID"] = field.ReportID;
                                    drNew37["FIELDID"] = field.FieldID;
                                    drNew37["USERDATAID"] = iRecordIndex;
                                    drNew37["FIELDIDRESULT"] = F;
                                    drNew37["DATEMARK"] = DateMark;
                                    drNew37["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew37["OPERATOR"] = Operator;
                                    drNew37["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew37["REMARK"] = "无";
                                    drNew37["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew37["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew37["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew37);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "FIXTURESUM":
                                if (field.FieldNameDisplayIndex == 36)
                                {
                                    if (dr["FIXTURESUM"] == System.DBNull.Value)
                                        FIXTURE = 0;
                                    else
                                        FIXTURE = Convert.ToDecimal(dr["FIXTURESUM"]);
                                    DataRow drNew36 = iudtData.Tables[0].NewRow();
                                    drNew36["REPORTID"] = field.ReportID;
                                    drNew36["FIELDID"] = field.FieldID;
                                    drNew36["USERDATAID"] = iRecordIndex;
                                    drNew36["FIELDIDRESULT"] = Math.Round(FIXTURE, 2);
                                    drNew36["DATEMARK"] = DateMark;
                                    drNew36["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew36["OPERATOR"] = Operator;
                                    drNew36["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew36["REMARK"] = "无";
                                    drNew36["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew36["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew36["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew36);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 38)
                                {
                                    // Index 38: FIXTURE / avgBedCount in float, e.g. 800,000 over
                                    // 100 beds gives 8,000; 0 when either value is 0.
                                    if (FIXTURE != 0 && avgBedCount != 0)
                                        F = (float)FIXTURE / avgBedCount;
                                    else
                                        F = 0;

                                    DataRow drNew38 = iudtData.Tables[0].NewRow();
                                    drNew38["REPORTID"] = field.ReportID;
                                    drNew38["FIELDID"] = field.FieldID;
                                    drNew38["USERDATAID"] = iRecordIndex;
                                    drNew38["FIELDIDRESULT"] = F;
                                    drNew38["DATEMARK"] = DateMark;
                                    drNew38["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew38["OPERATOR"] = Operator;
                                    drNew38["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew38["REMARK"] = "无";
                                    drNew38["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew38["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew38["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew38);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                            case "INPATIENTCARREARAGESUM":
                                // INPATIENTCARREARAGESUM is the last stage: none of its branches
                                // sets tableDone, so the scan runs through all of FieldList and
                                // writes one row for every entry with an index from 39 to 60, in
                                // FieldList order. Every ratio here reads locals set by earlier
                                // tables, so this table has to come after all of them.
                                if (field.FieldNameDisplayIndex == 39)
                                {
                                    // The amount comes from the Arrears table only when the period
                                    // is longer than 60 days and dsRecord contains a table of that
                                    // name; otherwise it comes from this row's column. An EndDate
                                    // 89 days after StartDate with an Arrears table present takes
                                    // the first path; a 45-day period takes the second.
                                    bool exist = true;
                                    if (ts.Days > 60) exist = !dsRecord.Tables.Contains("Arrears");
                                    if (!exist)
                                        ARREARS = (decimal)dsRecord.Tables["Arrears"].Rows[0]["CarrearageSum"];
                                    else
                                    {
                                        if (dr["INPATIENTCARREARAGESUM"] == System.DBNull.Value)
                                            ARREARS = 0;
                                        else
                                            ARREARS = Convert.ToDecimal(dr["INPATIENTCARREARAGESUM"]);
                                    }

                                    DataRow drNew39 = iudtData.Tables[0].NewRow();
                                    drNew39["REPORTID"] = field.ReportID;
                                    drNew39["FIELDID"] = field.FieldID;
                                    drNew39["USERDATAID"] = iRecordIndex;
                                    drNew39["FIELDIDRESULT"] = Math.Round(ARREARS, 2);
                                    drNew39["DATEMARK"] = DateMark;
                                    drNew39["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew39["OPERATOR"] = Operator;
                                    drNew39["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew39["REMARK"] = "无";
                                    drNew39["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew39["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew39["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew39);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 40)
                                {
                                    if (ARREARS != 0 && ZSR != 0)
                                        F = (float)ARREARS / (float)YWSR;
                                    else
                                        F = 0;

                                    DataRow drNew40 = iudtData.Tables[0].NewRow();
                                    drNew40["REPORTID"] = field.ReportID;
                                    drNew40["FIELDID"] = field.FieldID;
                                    drNew40["USERDATAID"] = iRecordIndex;
                                    drNew40["FIELDIDRESULT"] = F;
                                    drNew40["DATEMARK"] = DateMark;
                                    drNew40["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew40["OPERATOR"] = Operator;
                                    drNew40["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew40["REMARK"] = "无";
                                    drNew40["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew40["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew40["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew40);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 41)
                                {
                                    float Ncoe = 0;

                                    // Index 41: daily visits = clinicPersonTime / (ts.Days + 1);
                                    // 1550 visits over 31 days gives 50. The divisor is zero only
                                    // when ts.Days is -1, that is when EndDate falls one to two
                                    // days before StartDate.
                                    if (clinicPersonTime != 0 && (ts.Days + 1) != 0)
                                        Ncoe = clinicPersonTime / (ts.Days + 1);
                                    else
                                        Ncoe = 0;

                                    F = Ncoe;

                                    DataRow drNew41 = iudtData.Tables[0].NewRow();
                                    drNew41["REPORTID"] = field.ReportID;
                                    drNew41["FIELDID"] = field.FieldID;
                                    drNew41["USERDATAID"] = iRecordIndex;
                                    drNew41["FIELDIDRESULT"] = F;
                                    drNew41["DATEMARK"] = DateMark;
                                    drNew41["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew41["OPERATOR"] = Operator;
                                    drNew41["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew41["REMARK"] = "无";
                                    drNew41["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew41["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew41["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew41);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 42)
                                {
                                    // Index 42: occupancy percentage = occupiedBedDays /
                                    // openBedDays × 100. With 2790 and 3100 the row holds 90.
                                    // openBedDays is 0 unless index 6 ran on ENDDATEBEDTOTAL, in
                                    // which case this row is 0 as well.
                                    if (occupiedBedDays != 0 && openBedDays != 0)
                                        F = occupiedBedDays / openBedDays * 100;
                                    else
                                        F = 0;

                                    DataRow drNew42 = iudtData.Tables[0].NewRow();
                                    drNew42["REPORTID"] = field.ReportID;
                                    drNew42["FIELDID"] = field.FieldID;
                                    drNew42["USERDATAID"] = iRecordIndex;
                                    drNew42["FIELDIDRESULT"] = F;
                                    drNew42["DATEMARK"] = DateMark;
                                    drNew42["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew42["OPERATOR"] = Operator;
                                    drNew42["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew42["REMARK"] = "无";
                                    drNew42["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew42["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew42["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew42);
                                    iRecordIndex++;

                                }
                                else if (field.FieldNameDisplayIndex == 43)
                                {
                                    // Index 43: discharges per bed, leaveTotal / avgBedCount; 105
                                    // over 100 gives 1.05.
                                    if (leaveTotal != 0 && avgBedCount != 0)
                                        F = leaveTotal / avgBedCount;
                                    else
                                        F = 0;

                                    DataRow drNew43 = iudtData.Tables[0].NewRow();
                                    drNew43["REPORTID"] = field.ReportID;
                                    drNew43["FIELDID"] = field.FieldID;
                                    drNew43["USERDATAID"] = iRecordIndex;
                                    drNew43["FIELDIDRESULT"] = F;
                                    drNew43["DATEMARK"] = DateMark;
                                    drNew43["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew43["OPERATOR"] = Operator;
                                    drNew43["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew43["REMARK"] = "无";
                                    drNew43["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew43["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew43["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew43);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 44)
                                {
                                    //平均住院日
                                    if (leaveTotal != 0 && leaveBedDays != 0)
                                        F = leaveBedDays / leaveTotal;
                                    else F = 0;

                                    // Index 44 is computed with the same formula as index 10, so
                                    // the two fields carry equal values within one run.
                                    DataRow drNew44 = iudtData.Tables[0].NewRow();
                                    drNew44["REPORTID"] = field.ReportID;
                                    drNew44["FIELDID"] = field.FieldID;
                                    drNew44["USERDATAID"] = iRecordIndex;
                                    drNew44["FIELDIDRESULT"] = F;
                                    drNew44["DATEMARK"] = DateMark;
                                    drNew44["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew44["OPERATOR"] = Operator;
                                    drNew44["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew44["REMARK"] = "无";
                                    drNew44["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew44["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew44["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew44);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 45)
                                {
                                    // Index 45: (CHARGEYW − DRUGPAYOUT) / DRUGPAYOUT, drug income
                                    // above drug payout as a fraction of the payout; 70000 against
                                    // 60000 gives about 0.1667. Equal income and payout make the
                                    // first test false and store 0.
                                    if ((CHARGEYW - DRUGPAYOUT) != 0 && DRUGPAYOUT != 0)
                                        F = (float)(CHARGEYW - DRUGPAYOUT) / (float)DRUGPAYOUT;
                                    else F = 0;

                                    DataRow drNew45 = iudtData.Tables[0].NewRow();
                                    drNew45["REPORTID"] = field.ReportID;
                                    drNew45["FIELDID"] = field.FieldID;
                                    drNew45["USERDATAID"] = iRecordIndex;
                                    drNew45["FIELDIDRESULT"] = F;
                                    drNew45["DATEMARK"] = DateMark;
                                    drNew45["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew45["OPERATOR"] = Operator;
                                    drNew45["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew45["REMARK"] = "无";
                                    drNew45["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew45["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew45["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew45);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 46)
                                {
                                    // Index 46: clinic amounts plus clinic drug income per visit,
                                    // (MHRJSR + CHARGEYWMZ) / clinicPersonTime; (8700.75 + 10000)
                                    // over 1550 visits gives about 12.07. The zero test looks at
                                    // MHRJSR and the visit count.
                                    if (MHRJSR != 0 && clinicPersonTime != 0)
                                        F = (float)(MHRJSR + CHARGEYWMZ) / clinicPersonTime;
                                    else F = 0;

                                    DataRow drNew46 = iudtData.Tables[0].NewRow();
                                    drNew46["REPORTID"] = field.ReportID;
                                    drNew46["FIELDID"] = field.FieldID;
                                    drNew46["USERDATAID"] = iRecordIndex;
                                    drNew46["FIELDIDRESULT"] = F;
                                    drNew46["DATEMARK"] = DateMark;
                                    drNew46["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew46["OPERATOR"] = Operator;
                                    drNew46["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew46["REMARK"] = "无";
                                    drNew46["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew46["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew46["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew46);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 47)
                                {
                                    // Index 47: clinic drug income per visit; 10000 over 1550
                                    // gives about 6.45.
                                    if (CHARGEYWMZ != 0 && clinicPersonTime != 0)
                                        F = (float)CHARGEYWMZ / clinicPersonTime;
                                    else F = 0;

                                    DataRow drNew47 = iudtData.Tables[0].NewRow();
                                    drNew47["REPORTID"] = field.ReportID;
                                    drNew47["FIELDID"] = field.FieldID;
                                    drNew47["USERDATAID"] = iRecordIndex;
                                    drNew47["FIELDIDRESULT"] = F;
                                    drNew47["DATEMARK"] = DateMark;
                                    drNew47["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew47["OPERATOR"] = Operator;
                                    drNew47["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew47["REMARK"] = "无";
                                    drNew47["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew47["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew47["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew47);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 48)
                                {
                                    // Index 48: CHARGECHECK per visit, using the clinic check
                                    // amount from index 15, not the inpatient CHARGEHOSJC; 5500.50
                                    // over 1550 gives about 3.55.
                                    if (CHARGECHECK != 0 && clinicPersonTime != 0)
                                        F = (float)CHARGECHECK / clinicPersonTime;
                                    else F = 0;

                                    DataRow drNew48 = iudtData.Tables[0].NewRow();
                                    drNew48["REPORTID"] = field.ReportID;
                                    drNew48["FIELDID"] = field.FieldID;
                                    drNew48["USERDATAID"] = iRecordIndex;
                                    drNew48["FIELDIDRESULT"] = F;
                                    drNew48["DATEMARK"] = DateMark;
                                    drNew48["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew48["OPERATOR"] = Operator;
                                    drNew48["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew48["REMARK"] = "无";
                                    drNew48["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew48["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew48["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew48);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 49)
                                {
                                    // Index 49: inpatient amounts plus inpatient drug income per
                                    // discharge; ZYRJSR 55000 plus CHARGEYWZY 60000 over 105
                                    // discharges gives about 1095.24.
                                    if ((ZYRJSR + CHARGEYWZY) != 0 && leaveTotal != 0)
                                        F = (float)(ZYRJSR + CHARGEYWZY) / leaveTotal;
                                    else F = 0;

                                    DataRow drNew49 = iudtData.Tables[0].NewRow();
                                    drNew49["REPORTID"] = field.ReportID;
                                    drNew49["FIELDID"] = field.FieldID;
                                    drNew49["USERDATAID"] = iRecordIndex;
                                    drNew49["FIELDIDRESULT"] = F;
                                    drNew49["DATEMARK"] = DateMark;
                                    drNew49["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew49["OPERATOR"] = Operator;
                                    drNew49["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew49["REMARK"] = "无";
                                    drNew49["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew49["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew49["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew49);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 50)
                                {
                                    // Index 50: bed amount per discharge, CHARGEBEH / leaveTotal;
                                    // 30000 over 105 gives about 285.71.
                                    if (CHARGEBEH != 0 && leaveTotal != 0)
                                        F = (float)CHARGEBEH / leaveTotal;
                                    else F = 0;

                                    DataRow drNew50 = iudtData.Tables[0].NewRow();
                                    drNew50["REPORTID"] = field.ReportID;
                                    drNew50["FIELDID"] = field.FieldID;
                                    drNew50["USERDATAID"] = iRecordIndex;
                                    drNew50["FIELDIDRESULT"] = F;
                                    drNew50["DATEMARK"] = DateMark;
                                    drNew50["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew50["OPERATOR"] = Operator;
                                    drNew50["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew50["REMARK"] = "无";
                                    drNew50["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew50["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew50["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew50);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 51)
                                {
                                    // Index 51: inpatient drug income per discharge; 60000 over
                                    // 105 gives about 571.43.
                                    if (CHARGEYWZY != 0 && leaveTotal != 0)
                                        F = (float)CHARGEYWZY / leaveTotal;
                                    else F = 0;

                                    DataRow drNew51 = iudtData.Tables[0].NewRow();
                                    drNew51["REPORTID"] = field.ReportID;
                                    drNew51["FIELDID"] = field.FieldID;
                                    drNew51["USERDATAID"] = iRecordIndex;
                                    drNew51["FIELDIDRESULT"] = F;
                                    drNew51["DATEMARK"] = DateMark;
                                    drNew51["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew51["OPERATOR"] = Operator;
                                    drNew51["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew51["REMARK"] = "无";
                                    drNew51["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew51["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew51["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew51);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 52)
                                {
                                    // Index 52: treatment amount per discharge; 12000 over 105
                                    // gives about 114.29.
                                    if (CHARGEHOSKS != 0 && leaveTotal != 0)
                                        F = (float)CHARGEHOSKS / leaveTotal;
                                    else F = 0;

                                    DataRow drNew52 = iudtData.Tables[0].NewRow();
                                    drNew52["REPORTID"] = field.ReportID;
                                    drNew52["FIELDID"] = field.FieldID;
                                    drNew52["USERDATAID"] = iRecordIndex;
                                    drNew52["FIELDIDRESULT"] = F;
                                    drNew52["DATEMARK"] = DateMark;
                                    drNew52["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew52["OPERATOR"] = Operator;
                                    drNew52["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew52["REMARK"] = "无";
                                    drNew52["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew52["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew52["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew52);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 53)
                                {
                                    // Index 53: inpatient check amount per discharge; 8000 over
                                    // 105 gives about 76.19.
                                    if (CHARGEHOSJC != 0 && leaveTotal != 0)
                                        F = (float)CHARGEHOSJC / leaveTotal;
                                    else F = 0;

                                    DataRow drNew53 = iudtData.Tables[0].NewRow();
                                    drNew53["REPORTID"] = field.ReportID;
                                    drNew53["FIELDID"] = field.FieldID;
                                    drNew53["USERDATAID"] = iRecordIndex;
                                    drNew53["FIELDIDRESULT"] = F;
                                    drNew53["DATEMARK"] = DateMark;
                                    drNew53["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew53["OPERATOR"] = Operator;
                                    drNew53["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew53["REMARK"] = "无";
                                    drNew53["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew53["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew53["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew53);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 54)
                                {
                                    // Index 54: the index 49 numerator divided by discharge
                                    // bed-days instead of discharges; 115000 over 945 gives about
                                    // 121.69.
                                    if ((ZYRJSR + CHARGEYWZY) != 0 && leaveBedDays != 0)
                                        F = (float)(ZYRJSR + CHARGEYWZY) / leaveBedDays;
                                    else F = 0;

                                    DataRow drNew54 = iudtData.Tables[0].NewRow();
                                    drNew54["REPORTID"] = field.ReportID;
                                    drNew54["FIELDID"] = field.FieldID;
                                    drNew54["USERDATAID"] = iRecordIndex;
                                    drNew54["FIELDIDRESULT"] = F;
                                    drNew54["DATEMARK"] = DateMark;
                                    drNew54["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew54["OPERATOR"] = Operator;
                                    drNew54["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew54["REMARK"] = "无";
                                    drNew54["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew54["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew54["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew54);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 55)
                                {
                                    // Index 55: visits per staff member; 1550 visits and 50 staff
                                    // give 31.
                                    if (clinicPersonTime != 0 && employeeCount != 0)
                                        F = clinicPersonTime / employeeCount;
                                    else F = 0;

                                    DataRow drNew55 = iudtData.Tables[0].NewRow();
                                    drNew55["REPORTID"] = field.ReportID;
                                    drNew55["FIELDID"] = field.FieldID;
                                    drNew55["USERDATAID"] = iRecordIndex;
                                    drNew55["FIELDIDRESULT"] = F;
                                    drNew55["DATEMARK"] = DateMark;
                                    drNew55["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew55["OPERATOR"] = Operator;
                                    drNew55["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew55["REMARK"] = "无";
                                    drNew55["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew55["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew55["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew55);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 56)
                                {
                                    // Index 56: occupied bed-days per staff member; 2790 over 50
                                    // gives 55.8.
                                    if (occupiedBedDays != 0 && employeeCount != 0)
                                        F = occupiedBedDays / employeeCount;
                                    else F = 0;

                                    DataRow drNew56 = iudtData.Tables[0].NewRow();
                                    drNew56["REPORTID"] = field.ReportID;
                                    drNew56["FIELDID"] = field.FieldID;
                                    drNew56["USERDATAID"] = iRecordIndex;
                                    drNew56["FIELDIDRESULT"] = F;
                                    drNew56["DATEMARK"] = DateMark;
                                    drNew56["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew56["OPERATOR"] = Operator;
                                    drNew56["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew56["REMARK"] = "无";
                                    drNew56["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew56["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew56["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew56);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 57)
                                {
                                    // Index 57: YWSR per staff member; 133700.75 over 50 gives
                                    // about 2674.02, stored as an unrounded float.
                                    if (YWSR != 0 && employeeCount != 0)
                                        F = (float)YWSR / employeeCount;
                                    else F = 0;

                                    DataRow drNew57 = iudtData.Tables[0].NewRow();
                                    drNew57["REPORTID"] = field.ReportID;
                                    drNew57["FIELDID"] = field.FieldID;
                                    drNew57["USERDATAID"] = iRecordIndex;
                                    drNew57["FIELDIDRESULT"] = F;
                                    drNew57["DATEMARK"] = DateMark;
                                    drNew57["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew57["OPERATOR"] = Operator;
                                    drNew57["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew57["REMARK"] = "无";
                                    drNew57["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew57["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew57["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew57);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 58)
                                {
                                    // Index 58: visits per doctor; 1550 over 20 gives 77.5.
                                    if (clinicPersonTime != 0 && doctorCount != 0)
                                        F = clinicPersonTime / doctorCount;
                                    else F = 0;

                                    DataRow drNew58 = iudtData.Tables[0].NewRow();
                                    drNew58["REPORTID"] = field.ReportID;
                                    drNew58["FIELDID"] = field.FieldID;
                                    drNew58["USERDATAID"] = iRecordIndex;
                                    drNew58["FIELDIDRESULT"] = F;
                                    drNew58["DATEMARK"] = DateMark;
                                    drNew58["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew58["OPERATOR"] = Operator;
                                    drNew58["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew58["REMARK"] = "无";
                                    drNew58["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew58["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew58["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew58);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 59)
                                {
                                    // Index 59: occupied bed-days per doctor; 2790 over 20 gives
                                    // 139.5.
                                    if (occupiedBedDays != 0 && doctorCount != 0)
                                        F = occupiedBedDays / doctorCount;
                                    else F = 0;

                                    DataRow drNew59 = iudtData.Tables[0].NewRow();
                                    drNew59["REPORTID"] = field.ReportID;
                                    drNew59["FIELDID"] = field.FieldID;
                                    drNew59["USERDATAID"] = iRecordIndex;
                                    drNew59["FIELDIDRESULT"] = F;
                                    drNew59["DATEMARK"] = DateMark;
                                    drNew59["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew59["OPERATOR"] = Operator;
                                    drNew59["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew59["REMARK"] = "无";
                                    drNew59["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew59["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew59["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew59);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 60)
                                {
                                    // Index 60: YWSR per doctor; 133700.75 over 20 gives about
                                    // 6685.04.
                                    if (YWSR != 0 && doctorCount != 0)
                                        F = (float)YWSR / doctorCount;
                                    else F = 0;

                                    DataRow drNew60 = iudtData.Tables[0].NewRow();
                                    drNew60["REPORTID"] = field.ReportID;
                                    drNew60["FIELDID"] = field.FieldID;
                                    drNew60["USERDATAID"] = iRecordIndex;
                                    drNew60["FIELDIDRESULT"] = F;
                                    drNew60["DATEMARK"] = DateMark;
                                    drNew60["OPERATIONDATETIME"] = DateTime.Now;
                                    drNew60["OPERATOR"] = Operator;
                                    drNew60["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    drNew60["REMARK"] = "无";
                                    drNew60["REPORTKIND_MONTH"] = EndDate.Month;
                                    drNew60["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    drNew60["REPORTKIND_ANNUAL"] = EndDate.Year;
                                    iudtData.Tables[0].Rows.Add(drNew60);
                                    iRecordIndex++;
                                }
                                break;
                        }
                        // Leaves the FieldList scan once a branch has marked the table finished;
                        // the row loop then ends too, so the next table starts a fresh scan from
                        // the top of FieldList.
                        if (tableDone)
                            break;
                    }
                    //每张表只取第一行数据
                    break;
                }

            }
            // Returns the typed set with one added row per emitted field; a FieldList with no
            // matching indexes, or a dsRecord with no recognised tables, adds no rows.
            return iudtData;

        }
        /// <summary>
        /// Builds the department-level result rows with the same traversal as CreateIudtdEntity:
        /// tables in order, first row only, FieldList scan ended by tableDone. Rows carry only
        /// REPORTID, FIELDID, USERDATAID and FIELDIDRESULT; no operator, period or serial columns
        /// are set, and reportId is not read. Every value is a float read through Convert.ToInt32,
        /// so fractional source values are rounded to whole numbers, ties to even, before any ratio
        /// is taken.
        /// </summary>
        public DataSet CreaateIudtdEntity_Level2(DataSet dsRecord, string reportId, DateTime StartDate, DateTime EndDate)
        {
            #region 数据初始化


            DateTime startDate = StartDate;
            DateTime endDate = EndDate;
            // Whole days between the dates; the index 41 and 42 formulas use ts.Days + 1 as the
            // inclusive day count.
            TimeSpan ts = endDate - startDate;
            // All locals are float and start at 0, so a value whose table is missing or comes
            // later in dsRecord enters the ratios as 0 and the zero tests then store 0.
            float CHARGEBED = 0;//床位数
            float clinicPersonTime = 0;//门诊人次
            float CHARGEZG = 0;//职工人数
            float CHARGE90 = 0;//90天医师数
            float CHARGEJG = 0;//检验
            float CHARGETHJ = 0;//退回金额
            float CHARGEJC = 0;//检查
            float Opcount = 0;//手术率分子
            float CHARGEYW = 0;//药物收入
            float CHARGEOTHER = 0;//其他
            float CHARGEYS = 0;//医事服务
            float CHARGEWH = 0;//完成收费
            float CHARGEZL = 0;//诊疗
            float CHARGEJBZG = 0;//住院+门诊 急病职工人数
            float CHARGEYY = 0;//一般设备
            float CHARGEIP = 0;//住院病人床日总数
            float CHARGEZYZG = 0;//住院职工人数
            float CHARGEZXZG = 0;//在现职工人数
            float CHARGEGDZCN = 0;//固定资产余额
            float CHARGEFIELD276 = 0;
            float SCKPersonDay = 0;//实查床病人占用病床日数
            float BedNumberUnlock = 0;//不压床日数
            float BedDay = 0;//病床使用率
            float RequishomeKind = 0;//出院手术人次数
            float CHARGEFIELD282 = 0;
            float CHARGEFIELD281 = 0;
            float CHARGEITEM = 0;//项目
            float OperationPriceCount = 0;
            float OperationPersoncount = 0;
            float MZRCTS = 0;//门诊医师出勤天数
            float KSRPZJCG = 0;//科室人均专家查床
            float clinicPersonTime3 = 0;//门诊医师出勤天数合计
            float clinicPersonTime2 = 0;//急诊人次
            float clinicPersonTime1 = 0;//其他检查人次
            float CHARGESBSB = 0;//设备数目
            float CHARGEGDZCL = 0;//固定资产投资内容
            float BedAllDay = 0;
            float CHARGEZY = 0;//专用设备
            float OperationDays = 0;
            float OperationNumber = 0;
            // USERDATAID counter for this call, starting at 1 and rising by one per added row.
            int iRecordIndex = 1;

            // One variable reused for every row; each branch assigns a fresh NewRow before filling
            // it, so no row object is shared between fields.
            DataRow drNewRecord = null;
            EntityData.His.PatientCase.ReportCommon.ImproveUserDataTableData iudtData = null;
            // Ratio scratch value, reset to 0 at the start of each table and assigned by every
            // ratio branch before it is written.
            float texttoint = 0;
            iudtData = new EntityData.His.PatientCase.ReportCommon.ImproveUserDataTableData();
            #endregion

            // As in the first-level builder, table order decides which values the ratio branches
            // see: CLINICWORKDAYS must come after the three clinic-count tables, and FIELD_285
            // after every FIELD table its ratios read.
            foreach (System.Data.DataTable dt in dsRecord.Tables)
            {
                
                texttoint = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    bool tableDone = false;
                    // Within a table FieldList order again decides which branches run, because a
                    // branch that sets tableDone ends the scan for that table.
                    foreach (BusinessRules.His.PatientCase.ReportBase.ReportFieldInfo field in FieldList)
                    {
                        switch (dt.TableName)
                        {
                            case "FIELD_247":
                                #region 10001
                                // Index 1 records the FIELD_247 value and keeps scanning; index 7
                                // reads the same column into CHARGEZY and ends the scan, so both
                                // fields hold the same number when index 1 precedes index 7.
                                // CHARGEGDZCL multiplies the day count at index 42 and CHARGEZY is
                                // the divisor at index 43.
                                if (field.FieldNameDisplayIndex == 1)
                                {
                                    if (dr["FIELD_247"] == System.DBNull.Value)
                                        CHARGEGDZCL = 0;
                                    else
                                        CHARGEGDZCL = Convert.ToInt32(dr["FIELD_247"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = CHARGEGDZCL;
                                    // Only these four columns are filled; other columns of the
                                    // typed table keep their defaults.
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 7)
                                {
                                    if (dr["FIELD_247"] == System.DBNull.Value)
                                        CHARGEZY = 0;
                                    else
                                        CHARGEZY = Convert.ToInt32(dr["FIELD_247"]);

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = CHARGEZY;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_248":
                                #region 10002
                                if (field.FieldNameDisplayIndex == 2)
                                {
                                    // Index 2 records CHARGEZG, the divisor for the ratios at
                                    // indexes 55 to 57.
                                    if (dr["FIELD_248"] == System.DBNull.Value)
                                        CHARGEZG = 0;
                                    else
                                        CHARGEZG = Convert.ToInt32(dr["FIELD_248"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEZG;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion


                            case "FIELD_249":
                                #region 	10003
                                if (field.FieldNameDisplayIndex == 3)
                                {
                                    // Index 3 records CHARGE90, the divisor for the ratios at
                                    // indexes 58 to 60.
                                    if (dr["FIELD_249"] == System.DBNull.Value)
                                        CHARGE90 = 0;
                                    else
                                        CHARGE90 = Convert.ToInt32(dr["FIELD_249"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGE90;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_250":
                                #region 10004
                                if (field.FieldNameDisplayIndex == 4)
                                {
                                    // Index 4 records CHARGEBED, the divisor at indexes 46 to 48
                                    // and the numerator at 55 and 58.
                                    if (dr["FIELD_250"] == System.DBNull.Value)
                                        CHARGEBED = 0;
                                    else
                                        CHARGEBED = Convert.ToInt32(dr["FIELD_250"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = CHARGEBED;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_251":
                                #region 10005
                                if (field.FieldNameDisplayIndex == 5)
                                {
                                    // Index 5 records CHARGESBSB, the divisor at indexes 10 and 49
                                    // to 53 and the numerator at 43; FIELD_251 must come before
                                    // FIELD_255 for index 10 to see it.
                                    if (dr["FIELD_251"] == System.DBNull.Value)
                                        CHARGESBSB = 0;
                                    else
                                        CHARGESBSB = Convert.ToInt32(dr["FIELD_251"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = CHARGESBSB;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_254":
                                #region 10008
                                if (field.FieldNameDisplayIndex == 8)
                                {
                                    // Index 8 records OperationDays, the numerator at indexes 42,
                                    // 56 and 59.
                                    if (dr["FIELD_254"] == System.DBNull.Value)
                                        OperationDays = 0;
                                    else
                                        OperationDays = Convert.ToInt32(dr["FIELD_254"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = OperationDays;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion


                            case "FIELD_255":
                                #region 10009
                                if (field.FieldNameDisplayIndex == 9)
                                {
                                    if (dr["FIELD_255"] == System.DBNull.Value)
                                        OperationNumber = 0;
                                    else
                                        OperationNumber = Convert.ToInt32(dr["FIELD_255"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = OperationNumber;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 10)
                                {
                                    // Index 10: OperationNumber / CHARGESBSB, e.g. 400 over 25
                                    // gives 16; 0 when either value is 0.
                                    if (OperationNumber != 0 && CHARGESBSB != 0)
                                        texttoint = OperationNumber / CHARGESBSB;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_257":
                                #region 10011
                                if (field.FieldNameDisplayIndex == 11)
                                {
                                    if (dr["FIELD_257"] == System.DBNull.Value)
                                        OperationPersoncount = 0;
                                    else
                                        OperationPersoncount = Convert.ToInt32(dr["FIELD_257"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = OperationPersoncount;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_258":
                                #region 10012

                                if (field.FieldNameDisplayIndex == 12)
                                {
                                    if (dr["FIELD_258"] == System.DBNull.Value)
                                        OperationPriceCount = 0;
                                    else
                                        OperationPriceCount = Convert.ToInt32(dr["FIELD_258"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = OperationPriceCount;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_259":
                                #region 10013
                                if (field.FieldNameDisplayIndex == 13)
                                {
                                    if (dr["FIELD_259"] == System.DBNull.Value)
                                        Opcount = 0;
                                    else
                                        Opcount = Convert.ToInt32(dr["FIELD_259"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = Opcount;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_260":
                                #region 10014
                                if (field.FieldNameDisplayIndex == 14)
                                {
                                    if (dr["FIELD_260"] == System.DBNull.Value)
                                        CHARGEJG = 0;
                                    else
                                        CHARGEJG = Convert.ToInt32(dr["FIELD_260"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEJG;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_261":
                                #region 10015
                                if (field.FieldNameDisplayIndex == 15)
                                {
                                    if (dr["FIELD_261"] == System.DBNull.Value)
                                        CHARGETHJ = 0;
                                    else
                                        CHARGETHJ = Convert.ToInt32(dr["FIELD_261"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGETHJ;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_262":
                                #region 10016

                                if (field.FieldNameDisplayIndex == 16)
                                {
                                    if (dr["FIELD_262"] == System.DBNull.Value)
                                        CHARGEJC = 0;
                                    else
                                        CHARGEJC = Convert.ToInt32(dr["FIELD_262"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEJC;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_263":
                                #region 10017
                                if (field.FieldNameDisplayIndex == 17)
                                {
                                    if (dr["FIELD_263"] == System.DBNull.Value)
                                        CHARGEZL = 0;
                                    else
                                        CHARGEZL = Convert.ToInt32(dr["FIELD_263"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEZL;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }

                                break;
                                #endregion

                            case "FIELD_264":
                                #region 10018
                                if (field.FieldNameDisplayIndex == 18)
                                {
                                    if (dr["FIELD_264"] == System.DBNull.Value)
                                        CHARGEYW = 0;
                                    else
                                        CHARGEYW = Convert.ToInt32(dr["FIELD_264"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEYW;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_265":
                                #region 10019
                                if (field.FieldNameDisplayIndex == 19)
                                {
                                    if (dr["FIELD_265"] == System.DBNull.Value)
                                        CHARGEOTHER = 0;
                                    else
                                        CHARGEOTHER = Convert.ToInt32(dr["FIELD_265"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEOTHER;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }

                                break;
                                #endregion

                            case "FIELD_266":
                                #region 10020
                                if (field.FieldNameDisplayIndex == 20)
                                {
                                    if (dr["FIELD_266"] == System.DBNull.Value)
                                        CHARGEYS = 0;
                                    else
                                        CHARGEYS = Convert.ToInt32(dr["FIELD_266"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEYS;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_267":
                                #region 10021
                                if (field.FieldNameDisplayIndex == 21)
                                {
                                    if (dr["FIELD_267"] == System.DBNull.Value)
                                        CHARGEWH = 0;
                                    else
                                        CHARGEWH = Convert.ToInt32(dr["FIELD_267"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEWH;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_268":
                                #region 10022
                                if (field.FieldNameDisplayIndex == 22)
                                {
                                    if (dr["FIELD_268"] == System.DBNull.Value)
                                        CHARGEIP = 0;
                                    else
                                        CHARGEIP = Convert.ToInt32(dr["FIELD_268"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEIP;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_269":
                                #region 10023
                                if (field.FieldNameDisplayIndex == 23)
                                {
                                    if (dr["FIELD_269"] == System.DBNull.Value)
                                        CHARGEJBZG = 0;
                                    else
                                        CHARGEJBZG = Convert.ToInt32(dr["FIELD_269"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEJBZG;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_270":
                                #region 10024
                                if (field.FieldNameDisplayIndex == 24)
                                {
                                    if (dr["FIELD_270"] == System.DBNull.Value)
                                        CHARGEYY = 0;
                                    else
                                        CHARGEYY = Convert.ToInt32(dr["FIELD_270"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEYY;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion


                            case "FIELD_271":
                                #region 10025
                                if (field.FieldNameDisplayIndex == 25)
                                {
                                    if (dr["FIELD_271"] == System.DBNull.Value)
                                        CHARGEZYZG = 0;
                                    else
                                        CHARGEZYZG = Convert.ToInt32(dr["FIELD_271"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEZYZG;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion


                            case "FIELD_272":
                                #region 10026
                                if (field.FieldNameDisplayIndex == 26)
                                {
                                    if (dr["FIELD_272"] == System.DBNull.Value)
                                        CHARGEZXZG = 0;
                                    else
                                        CHARGEZXZG = Convert.ToInt32(dr["FIELD_272"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEZXZG;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion


                            case "FIELD_273":
                                #region 10027
                                if (field.FieldNameDisplayIndex == 27)
                                {
                                    if (dr["FIELD_273"] == System.DBNull.Value)
                                        CHARGEGDZCN = 0;
                                    else
                                        CHARGEGDZCN = Convert.ToInt32(dr["FIELD_273"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEGDZCN;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_274":
                                #region 10028
                                if (field.FieldNameDisplayIndex == 28)
                                {
                                    if (dr["FIELD_274"] == System.DBNull.Value)
                                        KSRPZJCG = 0;
                                    else
                                        KSRPZJCG = Convert.ToInt32(dr["FIELD_274"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = KSRPZJCG;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion
                            case "FIELD_275":
                                #region 10029
                                if (field.FieldNameDisplayIndex == 29)
                                {
                                    if (dr["FIELD_275"] == System.DBNull.Value)
                                        MZRCTS = 0;
                                    else
                                        MZRCTS = Convert.ToInt32(dr["FIELD_275"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = MZRCTS;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_276":
                                #region 10030
                                if (field.FieldNameDisplayIndex == 30)
                                {
                                    if (dr["FIELD_276"] == System.DBNull.Value)
                                        CHARGEFIELD276 = 0;
                                    else
                                        CHARGEFIELD276 = Convert.ToInt32(dr["FIELD_276"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEFIELD276;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_277":
                                #region 10031

                                if (field.FieldNameDisplayIndex == 31)
                                {
                                    if (dr["FIELD_277"] == System.DBNull.Value)
                                        SCKPersonDay = 0;
                                    else
                                        SCKPersonDay = Convert.ToInt32(dr["FIELD_277"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = SCKPersonDay;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_278":
                                #region 10032
                                if (field.FieldNameDisplayIndex == 32)
                                {
                                    if (dr["FIELD_278"] == System.DBNull.Value)
                                        BedNumberUnlock = 0;
                                    else
                                        BedNumberUnlock = Convert.ToInt32(dr["FIELD_278"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = BedNumberUnlock;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion


                            case "FIELD_279":
                                #region 10033
                                if (field.FieldNameDisplayIndex == 33)
                                {
                                    if (dr["FIELD_279"] == System.DBNull.Value)
                                        BedDay = 0;
                                    else
                                        BedDay = Convert.ToInt32(dr["FIELD_279"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = BedDay;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_280":
                                #region 10034
                                if (field.FieldNameDisplayIndex == 34)
                                {
                                    if (dr["FIELD_280"] == System.DBNull.Value)
                                        RequishomeKind = 0;
                                    else
                                        RequishomeKind = Convert.ToInt32(dr["FIELD_280"]);
                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = RequishomeKind;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "FIELD_281":
                                #region 10035
                                if (field.FieldNameDisplayIndex == 35)
                                {
                                    if (dr["FIELD_281"] == System.DBNull.Value)
                                        CHARGEFIELD281 = 0;
                                    else
                                        CHARGEFIELD281 = Convert.ToInt32(dr["FIELD_281"]);

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEFIELD281;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion


                            case "FIELD_282":
                                #region 10036
                                if (field.FieldNameDisplayIndex == 36)
                                {
                                    if (dr["FIELD_282"] == System.DBNull.Value)
                                        CHARGEFIELD282 = 0;
                                    else
                                        CHARGEFIELD282 = Convert.ToInt32(dr["FIELD_282"]);

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEFIELD282;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion

                            case "CLINICPERSONTIMETOTAL":
                                #region 10101
                                // No index test: stored into clinicPersonTime on the first
                                // FieldList entry and the scan stops without a row; the value is
                                // only used by the index 41 composite.
                                if (dr["CLINICPERSONTIMETOTAL"] == System.DBNull.Value)
                                    clinicPersonTime = 0;
                                else
                                    clinicPersonTime = Convert.ToInt32(dr["CLINICPERSONTIMETOTAL"]);

                                tableDone = true;
                                break;
                                #endregion

                            case "EMERGENCIESPERSONTIMETOTAL":
                                #region 10104
                                // Stored into clinicPersonTime2 for the daily part of the index 41
                                // composite; no row is written.
                                if (dr["EMERGENCIESPERSONTIMETOTAL"] == System.DBNull.Value)
                                    clinicPersonTime2 = 0;
                                else
                                    clinicPersonTime2 = Convert.ToInt32(dr["EMERGENCIESPERSONTIMETOTAL"]);

                                tableDone = true;
                                break;
                                #endregion

                            case "OTHEREXAMINE":
                                #region 	10102
                                // Stored into clinicPersonTime1, which index 41 adds to
                                // clinicPersonTime; no row is written.
                                if (dr["OTHEREXAMINE"] == System.DBNull.Value)
                                    clinicPersonTime1 = 0;
                                else
                                    clinicPersonTime1 = Convert.ToInt32(dr["OTHEREXAMINE"]);

                                tableDone = true;
                                break;
                                #endregion

                            case "CLINICWORKDAYS":
                                #region 10103
                                // Read again for every FieldList entry visited, because the index
                                // test comes after the read. Unlike the three tables above,
                                // tableDone is set only by index 41, so without an index 41 entry
                                // the whole list is scanned and nothing is written.
                                if (dr["CLINICWORKDAYS"] == System.DBNull.Value)
                                    clinicPersonTime3 = 0;
                                else
                                    clinicPersonTime3 = Convert.ToInt32(dr["CLINICWORKDAYS"]);

                                if (field.FieldNameDisplayIndex == 41)
                                {
                                    // Index 41 adds two rates: (clinicPersonTime +
                                    // clinicPersonTime1) / clinicPersonTime3 plus
                                    // clinicPersonTime2 / (ts.Days + 1). With 1200 + 300 visits
                                    // over 60 work days (25) and 310 emergencies over 31 days (10)
                                    // the row holds 35. Either part becomes 0 when its numerator
                                    // or divisor is 0.
                                    float PeoplePerBed = 0, Ncoe = 0;

                                    //门诊人次+其他检查人次/门诊出诊天数
                                    if (clinicPersonTime + clinicPersonTime1 != 0 && clinicPersonTime3 != 0)
                                        PeoplePerBed = (clinicPersonTime + clinicPersonTime1) / clinicPersonTime3;
                                    else
                                        PeoplePerBed = 0;

                                    if (clinicPersonTime2 != 0 && (ts.Days + 1) != 0)
                                        Ncoe = clinicPersonTime2 / (ts.Days + 1);
                                    else
                                        Ncoe = 0;

                                    texttoint = PeoplePerBed + Ncoe;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                    tableDone = true;
                                }
                                break;
                                #endregion                     

                            case "FIELD_285":
                                #region 10105
                                // FIELD_285 is the last stage: no branch sets tableDone, so every
                                // FieldList entry with index 39, 40, 42, 43 or 45 to 60 writes a
                                // row, and the ratios read values from all earlier tables. Index
                                // 39 records CHARGEITEM for the index 40 ratio, so 39 must come
                                // before 40 in FieldList.
                                if (field.FieldNameDisplayIndex == 39)
                                {
                                    if (dr["FIELD_285"] == System.DBNull.Value)
                                        CHARGEITEM = 0;
                                    else
                                        CHARGEITEM = Convert.ToInt32(dr["FIELD_285"]);

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = CHARGEITEM;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 40)
                                {
                                    // Index 40: CHARGEITEM / OperationPersoncount; 0 when either
                                    // value is 0.
                                    if (CHARGEITEM != 0 && OperationPersoncount != 0)
                                        texttoint = CHARGEITEM / OperationPersoncount;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 42)
                                {
                                    // Index 42: OperationDays as a percentage of CHARGEGDZCL ×
                                    // days; with CHARGEGDZCL 100 and 31 days BedAllDay is 3100,
                                    // and 2790 / 3100 × 100 gives 90.
                                    BedAllDay = CHARGEGDZCL * (ts.Days + 1);
                                    if (OperationDays != 0 && BedAllDay != 0)
                                        texttoint = OperationDays / BedAllDay * 100;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 43)
                                {
                                    // Index 43: CHARGESBSB / CHARGEZY, taken from the earlier
                                    // FIELD_251 and FIELD_247 tables; 25 over 5 gives 5.
                                    if (CHARGESBSB != 0 && CHARGEZY != 0)
                                        texttoint = CHARGESBSB / CHARGEZY;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 45)
                                {
                                    // Index 45: (CHARGEIP − BedNumberUnlock) / BedNumberUnlock;
                                    // 1200 against 1000 gives 0.2, and equal values make the first
                                    // test false and store 0.
                                    if ((CHARGEIP - BedNumberUnlock) != 0 && BedNumberUnlock != 0)
                                        texttoint = (CHARGEIP - BedNumberUnlock) / BedNumberUnlock;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 46)
                                {
                                    // Index 46: (CHARGEYY + CHARGEJG) / CHARGEBED; e.g. (300 +
                                    // 100) / 50 = 8.
                                    if ((CHARGEYY + CHARGEJG) != 0 && CHARGEBED != 0)
                                        texttoint = (CHARGEYY + CHARGEJG) / CHARGEBED;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 47)
                                {
                                    // Index 47: CHARGEYY / CHARGEBED alone, the index 46 ratio
                                    // without CHARGEJG; 300 over 50 gives 6.
                                    if (CHARGEYY != 0 && CHARGEBED != 0)
                                        texttoint = CHARGEYY / CHARGEBED;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 48)
                                {
                                    // Index 48: CHARGETHJ / CHARGEBED; 0 when either value is 0.
                                    if (CHARGETHJ != 0 && CHARGEBED != 0)
                                        texttoint = CHARGETHJ / CHARGEBED;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 49)
                                {
                                    // Index 49: (CHARGEZL + CHARGEJBZG) / CHARGESBSB; the same sum
                                    // is divided by OperationNumber at index 54.
                                    if ((CHARGEZL + CHARGEJBZG) != 0 && CHARGESBSB != 0)
                                        texttoint = (CHARGEZL + CHARGEJBZG) / CHARGESBSB;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 50)
                                {
                                    // Index 50: CHARGEYW / CHARGESBSB.
                                    if (CHARGEYW != 0 && CHARGESBSB != 0)
                                        texttoint = CHARGEYW / CHARGESBSB;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 51)
                                {
                                    // Index 51: CHARGEJBZG / CHARGESBSB.
                                    if (CHARGEJBZG != 0 && CHARGESBSB != 0)
                                        texttoint = CHARGEJBZG / CHARGESBSB;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 52)
                                {
                                    // Index 52: CHARGEOTHER / CHARGESBSB.
                                    if (CHARGEOTHER != 0 && CHARGESBSB != 0)
                                        texttoint = CHARGEOTHER / CHARGESBSB;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 53)
                                {
                                    // Index 53: CHARGETHJ / CHARGESBSB, the index 48 numerator
                                    // over a different divisor.
                                    if (CHARGETHJ != 0 && CHARGESBSB != 0)
                                        texttoint = CHARGETHJ / CHARGESBSB;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 54)
                                {
                                    // Index 54: (CHARGEZL + CHARGEJBZG) / OperationNumber; 0 when
                                    // the sum or OperationNumber is 0.
                                    if ((CHARGEZL + CHARGEJBZG) != 0 && OperationNumber != 0)
                                        texttoint = (CHARGEZL + CHARGEJBZG) / OperationNumber;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 55)
                                {
                                    // Indexes 55 to 57 share the divisor CHARGEZG; index 55 puts
                                    // CHARGEBED over it, so 50 over 200 gives 0.25.
                                    if (CHARGEBED != 0 && CHARGEZG != 0)
                                        texttoint = CHARGEBED / CHARGEZG;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 56)
                                {
                                    // Index 56: OperationDays / CHARGEZG.
                                    if (OperationDays != 0 && CHARGEZG != 0)
                                        texttoint = OperationDays / CHARGEZG;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 57)
                                {
                                    // Index 57: OperationPriceCount / CHARGEZG.
                                    if (OperationPriceCount != 0 && CHARGEZG != 0)
                                        texttoint = OperationPriceCount / CHARGEZG;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 58)
                                {
                                    // Indexes 58 to 60 repeat the numerators of indexes 55 to 57
                                    // over CHARGE90 instead of CHARGEZG; index 58 with 50 over 10
                                    // gives 5.
                                    if (CHARGEBED != 0 && CHARGE90 != 0)
                                        texttoint = CHARGEBED / CHARGE90;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 59)
                                {
                                    if (OperationDays != 0 && CHARGE90 != 0)
                                        texttoint = OperationDays / CHARGE90;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                else if (field.FieldNameDisplayIndex == 60)
                                {
                                    if (OperationPriceCount != 0 && CHARGE90 != 0)
                                        texttoint = OperationPriceCount / CHARGE90;
                                    else
                                        texttoint = 0;

                                    drNewRecord = iudtData.Tables[0].NewRow();
                                    drNewRecord["REPORTID"] = field.ReportID;
                                    drNewRecord["FIELDID"] = field.FieldID;
                                    drNewRecord["USERDATAID"] = iRecordIndex;
                                    drNewRecord["FIELDIDRESULT"] = texttoint;
                                    iudtData.Tables[0].Rows.Add(drNewRecord);
                                    iRecordIndex++;
                                }
                                break;
                                #endregion

                        }
                        // Ends the FieldList scan once a table has been marked finished, so the
                        // next table starts a fresh scan.
                        if (tableDone)
                            break;
                    }
                    //每张表只取第一行数据
                    break;
                }

            }
            // Returns the typed set, which the Level2 processing method passes straight into
            // ReTranslateDataSet_Improve_Level2.
            return iudtData;

        }
        
        /// <summary>
        /// Maps a month number to its calendar quarter: 1 to 3 give 1, 4 to 6 give 2, 7 to 9 give
        /// 3, 10 to 12 give 4. Any other number, such as 0 or 13, matches no case and returns 0;
        /// the rows built here pass EndDate.Month, which is always 1 to 12, so they always get 1 to
        /// 4.
        /// </summary>
        public int ProcessQuarterType(int month)
        {
            int iMbResult = 0;
            switch (month)
            {
                case 1:
                case 2:
                case 3: iMbResult = 1; break;
                case 4:
                case 5:
                case 6: iMbResult = 2; break;
                case 7:
                case 8:
                case 9: iMbResult = 3; break;
                case 10:
                case 11:
                case 12: iMbResult = 4; break;
            }
            return iMbResult;
        }
    }
}
