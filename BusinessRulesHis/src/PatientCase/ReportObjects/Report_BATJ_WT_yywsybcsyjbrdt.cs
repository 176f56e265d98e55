/*
 * Turns pre-aggregated query results into report rows, one per configured field. Some rows hold
 * counts copied from the query; others hold totals, per-day averages and ratios derived from those
 * counts. Each public entry point loads the field descriptors for ReportID into FieldList, opens
 * the shared data connection and asks a data-access object for a set of named one-row tables. It
 * then passes that set to a builder, which checks every table against every descriptor and writes
 * a row when a table's case matches a descriptor's display index. The whole-hospital and
 * per-office builders stamp rows with operator, serial number and month, quarter and year, then
 * hand them to SavaReportData_Improve; the level-2 builder writes bare rows that go through
 * ReTranslateDataSet_Improve_Level2 back to the caller. Derived values live in local floats that
 * persist from table to table, so the order of tables in the set and of descriptors in FieldList
 * decides whether a ratio sees its inputs or a zero.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.ReportBase;
using EntityDAO.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;

namespace BusinessRules.His.PatientCase.ReportObjects
{
	/// <summary>
	/// Report_BATJ_WT_yywsybcsyjbrdt 的摘要说明。
	/// </summary>
	public class Report_BATJ_WT_yywsybcsyjbrdt : AbstractStrategy
	{
		#region private variants
		/// <summary>
		/// Holds whatever the caller assigns through ReportName and is read back only by the
		/// getter. The row builders take their REPORTID values from the loaded field descriptors,
		/// not from this name.
		/// </summary>
		private string _reportName;
        /// <summary>
        /// Key that both entry points pass to FindR_FieldDescriptionTableFieldsByName. It must be
        /// assigned through ReportID before ReportComputeFromFirstPage or its level-2 counterpart
        /// runs; until then it is null, and the descriptor lookup receives null.
        /// </summary>
        private string _ReportID;
        #endregion

		#region public

        private DataTable dtClient = null;
		/// <summary>
		/// Only allocates dtClient and leaves _ReportID null, so the caller still has to set
		/// ReportID before any computation. Nothing here touches FieldList or the data connection.
		/// </summary>
		public Report_BATJ_WT_yywsybcsyjbrdt()
		{
			dtClient = new DataTable();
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
        /// Chooses which descriptors are loaded into FieldList, and through them which fields can
        /// get a row at all. Each output row takes REPORTID and FIELDID from its own loaded
        /// descriptor, not from this property.
        /// </summary>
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

		/// <summary>
		/// 报表的计算算法
		/// </summary>
		/// <param name="reportParams"></param>
		/// <returns></returns>
		public override DataSet ReportCompute( params object[] reportParams)
		{
			return null;
		}

        /// <summary>
        /// 报表的计算算法
        /// </summary>
        /// <param name="reportParams"></param>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            // Field descriptors must be loaded into FieldList before computing, because every
            // computation loop walks FieldList.
            DataSet dsReportFieldInfoSet = null;
            // The descriptor lookup runs on DataAccess before the computation method opens the
            // connection, so it sits outside the Open and Close pair that method adds around the
            // data load.
            FieldDescriptionTableDAO fieldDescriptionDAO = new FieldDescriptionTableDAO(DataAccess);
            dsReportFieldInfoSet = fieldDescriptionDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);

            // If FieldList ends up empty, the innermost descriptor loop in the builder never runs.
            // Every table is then passed over, and no rows are added to the set handed to
            // SavaReportData_Improve.
            Initalize_fieldList(dsReportFieldInfoSet);
            // The caller's array is passed through unchanged. The computation reads seven
            // positions, so a shorter array makes GetValue throw IndexOutOfRangeException while
            // the parameters are being read, before any connection is opened.
            ProcessReportDate_BATJ_WT_yywsybcsyjbrdt(reportParams);
        }

        /// <summary>
        /// Loads descriptors in the same way as the saving entry point, but the computed rows are
        /// returned to the caller instead of being passed to SavaReportData_Improve.
        /// </summary>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            DataSet dsReportFieldInfoSet = null;
            FieldDescriptionTableDAO fieldDescriptionDAO = new FieldDescriptionTableDAO(DataAccess);
            dsReportFieldInfoSet = fieldDescriptionDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);

            Initalize_fieldList(dsReportFieldInfoSet);
            // This call needs at least eight positions in a different layout: year, month and
            // quarter as boxed ints at 2 to 4, and the two dates at 6 and 7. A shorter array
            // throws IndexOutOfRangeException while the parameters are read, before the connection
            // opens.
            return ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Level2(reportParams);
        }

		#endregion

		#region Private

        /// <summary>
        /// Maps a month number from 1 to 12 to a quarter from 1 to 4. Any other value returns 0.
        /// Only the quarter stamp on each output row uses it.
        /// </summary>
        public int ProcessQuarterType(int month)
        {
            // Stays 0 when no case matches. The builders always pass DateTime.Month, which runs
            // from 1 to 12, so the quarter stamps they write are never 0; only a direct call with
            // some other value gets 0 back.
            int quarter = 0;
            //type = 1：1季度 type = 2：2季度 type = 3：3季度 type = 4：4季度
            switch (month)
            {
                // Example: months 1, 2 and 3 fall through to the first group and give 1, month 8
                // lands in the third group and gives 3, and month 12 gives 4.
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

        /// <summary>
        /// Computes every field for the whole hospital over the given dates and saves the rows.
        /// Parameters by position: 0 kind, 1 period, 2 start DateTime, 3 end DateTime, 4 operator,
        /// 5 serial, 6 health count as text. Parameters 2 and 3 must be boxed DateTime or the cast
        /// throws. reportFlag is 0 for this single call, so RECORDSERIALNUMBER is always 0 here.
        /// </summary>
        public void ProcessReportDate_BATJ_WT_yywsybcsyjbrdt(params object[] reportParams)
        {

            string IdradioValueKind = reportParams.GetValue(0).ToString();
            string txtReportPeriod = reportParams.GetValue(1).ToString();
            // A failed cast here happens before Open, so no connection has been opened and nothing
            // has been loaded when the exception reaches the caller. It is not wrapped in
            // LogonException, because the try block has not started yet.
            DateTime dtpStart = (DateTime)reportParams.GetValue(2);
            DateTime dtpEnd = (DateTime)reportParams.GetValue(3);
            string Operator = reportParams.GetValue(4).ToString();
            string iRecordSerialnumber = reportParams.GetValue(5).ToString();
            // ToString on a null entry throws NullReferenceException, and unboxing a null into
            // DateTime does the same. Positions 0 to 6 therefore all need a non-null value, even
            // where the text may be empty. The health count stays text until field 8 is reached in
            // CreateIudtdEntity.
            string sHeath_count = reportParams.GetValue(6).ToString();
            int reportFlag = 0;
            DataSet OldDataSet_Improve = new DataSet();
            OldDataSet_Improve.Clear();
            // 来防止整体取数历时很长，端程序就会报错，也有可能任务就无法执行完成
            //20130227 由于涉及到QUARTER字段，这里弄成统一模式
            Sylatro.Data.IDataAccess idataAcess = DataAccess;
            // Every DAO created in the try block below uses the connection opened here. Open comes
            // only after all parameters have been read, so a bad parameter never opens it, while
            // any failure after this point passes through both the catch and the finally.
            idataAcess.Open();
            try
            {
                ImproveUserDataTableDAO provoveUserDAO = new ImproveUserDataTableDAO(idataAcess);
                FieldDescriptionTableDAO fieldDescriptionDAO = new FieldDescriptionTableDAO(idataAcess);
                // Expected to return one table per source measure, each named after a case label
                // in CreateIudtdEntity and holding one aggregate row. A table with any other name
                // falls to the default case and adds nothing. A null result throws
                // NullReferenceException as soon as the builder starts its table loop, and that
                // exception lands in the catch below.
                OldDataSet_Improve = provoveUserDAO.LoadDataForBATJ_WT_yywsybcsyjbrdt_New(dtpStart, dtpEnd);
                // 计算报表的所有字段并把在内存里的数据集存入数据库
                SavaReportData_Improve(CreateIudtdEntity( OldDataSet_Improve, txtReportPeriod, dtpStart, dtpEnd, Operator, reportFlag, sHeath_count));
                reportFlag++;
            }
            catch (Exception ex)
            {
                // Close is also called in finally, so on failure the connection is closed twice.
                // The error is rethrown wrapped in LogonException with the original as its inner
                // exception.
                idataAcess.Close();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idataAcess.Close();
            }
        }

        /// <summary>
        /// Computes the level-2 values and returns them without saving. Parameters 2, 3 and 4 must
        /// be boxed ints, and 6 and 7 boxed DateTime, or the unboxing casts throw.
        /// </summary>
        public DataSet ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Level2(params object[] reportParams)
        {
            string reportType = reportParams.GetValue(0).ToString();  //报表类型( 时间段 月 季度 半年 年)
            string Period = reportParams.GetValue(1).ToString();      //报表期间
            int year = (int)reportParams.GetValue(2);  //报表年份
            int month = (int)reportParams.GetValue(3);    //月份 按季度
            int quarter = (int)reportParams.GetValue(4);                           //季度
            string Operator = reportParams.GetValue(5).ToString();    //操作员
            // The two dates go both to the query and to the builder. In the builder their
            // difference gives the inclusive day count, which sets the field 4 per-day average and
            // the field 18 bed-day product.
            DateTime stardate = (DateTime)reportParams.GetValue(6);   // 起始时间
            DateTime enddate = (DateTime)reportParams.GetValue(7);    // 结束时间

            int sourcecountlength = reportParams.Length;
            DataSet dsLevel2 = new DataSet();
            dsLevel2.Clear();
            Sylatro.Data.IDataAccess idataAcess = DataAccess;
            // As in the saving path, the connection opens only after every parameter has been read
            // and cast, so a wrong type in any position fails without opening it.
            idataAcess.Open();
            try
            {
                ImproveUserDataTableDAO provoveUserDAO = new ImproveUserDataTableDAO(idataAcess);
                FieldDescriptionTableDAO fieldDescriptionDAO = new FieldDescriptionTableDAO(idataAcess);

                // Period, year, month and quarter reach only this query. The builder receives the
                // returned set, the period text and the two dates, and the whole parameter array
                // goes on to ReTranslateDataSet_Improve_Level2 together with the builder's result.
                DataSet dsRecord = provoveUserDAO.ComputQ_HA_A_Date_Report_BATJ_WT_yywsybcsyjbrdt(Period, year, month, quarter, stardate, enddate);
                // The return happens inside try, so finally still closes the connection after the
                // result is built.
                return ReTranslateDataSet_Improve_Level2( CreaateIudtdEntity_Level2(dsRecord, Period, stardate, enddate), reportParams);
            }
            catch (Exception ex)
            {
                idataAcess.Close();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idataAcess.Close();
            }
        }

        #region

        /// <summary>
        /// Builds one output row per field descriptor whose display index matches the current
        /// table. Each row is stamped with the EndDate month, quarter and year, and DATEMARK is -1.
        /// The reportId argument receives the period text and is not used inside this method.
        /// </summary>
        private DataSet CreateIudtdEntity(DataSet dsRecord, string reportId, DateTime StartDate, DateTime EndDate, string Operator, int iRecordSerialnumber, string sHlthCount)
        {
            #region 为计算部分字段进行数据定义和变量集合
            // The two dates are subtracted once per call, so every day-based field written in one
            // call uses the same count.
            DateTime date_satrt = StartDate;
            DateTime date_end = EndDate;
            // Span of the period. Day counts below use ts.Days + 1 so that both end days are
            // counted: for 1 to 31 January, ts.Days is 30 and the count is 31.
            TimeSpan ts = date_end - date_satrt;
            //（1）本院负责医务人员已检查人次数总计 = （2）院外患者已检查人次数 + （3）本院医务人员已检查人次数       
            float cut0IsITotal = 0;
            //本院医务人员已检查人次数 = （4）门诊医务人员已检查人次数 + （5）急诊医务人员已检查人次数 + （6）住院医师已检查人次数
            float cut0IsI = 0;
            //（7）门诊医务人员已检查人次总计                                                                                               
            float CLINICPERSONTIMETOTAL = 0;
            //（11）门诊医师工作日天数                                                                                                            
            float CLINICWORKDAYS = 0;
            //（5）急诊医务人员已检查人次总计
            float emergencies_person_time_total = 0;
            //（9）住院患者已检查人次数
            float erg_persontime_deathCount = 0;
            //（8）门诊患者已检查人次数                                                                                                     
            float OTHEREXAMINE = 0;
            //（10）门急诊留观室接收抢救病人人次数	ERG_PERSON_TIME_TOTAL_RECORD.OBSERVEROOM_ACCEPT_COUNT
            float observeroom_accept_count = 0;
            // Field 7 count, read from OBSERVEROOMDEATHCOUNT. Field 33 later divides it by the
            // field 6 count held in observeroom_accept_count.
            float observe_catchCount = 0;
            // Filled from the caller's text only when field 8 is reached. No other field in this
            // method reads it.
            float hlthCount = 0;
            //（12）门诊留观室抢救病人人次数
            float leavehosscene_0_ZY = 0;
            //（13）急诊留观室抢救病人人次数
            float leavehosscene_0_HZ = 0;
            //（14）门诊术后观察室抢救病人人次数
            float leavehosscene_0_WY = 0;
            //（15）急诊术后观察室抢救病人人次数
            float leavehosscene_0_SW = 0;
            // Read only together with field 11, and kept out of that field's four-way total. Field
            // 10 adds it to the total, so when both fields ran on the same values, field 10 minus
            // field 11 equals this count.
            float leavehosscene_0_QT = 0;
            //（24）留观室抢救人次数合计	= （12）门诊留观室抢救病人人次数+（13）急诊留观室抢救病人人次数	+（14）门诊术后观察室抢救病人人次数+（15）急诊术后观察室抢救病人人次数
            float cut7IsIIORComma = 0;
            //（25）门急诊留观室抢救人次数合计
            float observeroom_catchTotal = 0;
            // These three hold the two INHOS reads and their sum for field 16. No other field in
            // this method reads them.
            float cut0IsITotalOfINHOS = 0;
            float cut0IsIIORIIITotalOfINHOS = 0;
            float cut0IsIOrIIITotalOfINHOS = 0;
            // AMOUNT value read for field 17. It is the base of the field 18 bed-day product and
            // the denominator of the field 29 ratio, so both of those see it only if field 17 has
            // already run.
            float endDateBedTotal = 0;
            // Field 17 count times the inclusive day count, written as field 18. Field 27 divides
            // by it.
            float endDateBedDaysTotal = 0;
            // AMOUNT read a second time, for field 19. Fields 25 and 26 divide by it under the
            // later SICKBEDDAYSTOTALFORLEAVEHOS table.
            float eMERGENCIESINHOSCOUNT = 0;
            // Field 20 count. It is the numerator of both field 26 and field 27.
            float impropriateSickBedCount = 0;
            // Field 21 count from SICKBEDDAYSTOTALFORLEAVEHOS. Field 28 divides it by the field 10
            // total.
            float erg_persontime_totalCount = 0;
            //（4）门诊医务人员已检查人次数 = （7）门诊医务人员已检查人次总计 /（11）门诊医师工作日天数   
            float CLINICPERSONTIMETOTALR = 0;
            // Emergency per-day average carried from field 4 to field 29, the only field that
            // reads it.
            float emergencies_doctordaysCount = 0;
            // Field 9 count. Field 30 divides it by the field 2 sum.
            float clinicInhosCount = 0;
            // USERDATAID counter; it starts at 1 and grows by one with each output row, so it
            // numbers the rows in the order they were written.
            int dataMark = 1;
            // Every row in this mode is stamped with DATEMARK -1. The per-office mode writes the
            // office id into this column instead.
            int iDateMark_Month = -1;

            // Reused for every output row. Each write path calls Tables[0].NewRow() first, so
            // values written to one row never carry into the next.
            DataRow dr_Record = null;
            ImproveUserDataTableData dsResult_Record = null;

            // Every ratio branch sets this on both its dividing branch and its zero branch before
            // writing it, so a row never receives a ratio left over from another field.
            float ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;
            #endregion

            // Only Tables[0] of this container is written, so that table must already define every
            // column assigned below. Assigning to a column it lacks throws ArgumentException,
            // which ends the run through the caller's catch.
            dsResult_Record = new ImproveUserDataTableData();

            // Derived fields read totals set by earlier tables, so the order of tables in the data
            // set matters. CLINICPERSONTIMETOTAL and EMERGENCIESPERSONTIMETOTAL must come before
            // ERGPERSONTIMEDEATHCOUNT, because display index 2 sums them; that total in turn must
            // be set before OTHEREXAMINE, ENDDATEBEDTOTAL and SICKBEDDAYSTOTALFORLEAVEHOS read it.
            // A table that comes too late leaves its value at 0 in every ratio that uses it.
            foreach (DataTable dt_Record in dsRecord.Tables)
            {
                // The shared result variable is reset for each table so that a ratio from one
                // table cannot carry over into the next.
                ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;
                // A table with no rows skips the descriptor loop entirely. Its fields then get no
                // row, and any variable it would set keeps its earlier value, which is 0 if
                // nothing set it before.
                foreach (DataRow drRecordValueRow in dt_Record.Rows)
                {
                    // Every field descriptor is checked against every table, and each case writes
                    // a row only for its own display index, so each index produces at most one
                    // output row per table.
                    foreach (ReportFieldInfo drReportInfo in FieldList)
                    {
                        // A string switch compares ordinally and is case-sensitive, so a table
                        // named with different capitals, such as clinicworkdays, falls to default
                        // and is ignored.
                        switch (dt_Record.TableName)
                        {
                            // Field 3 copies the clinic visit total. The same variable feeds the
                            // clinic per-day average computed under CLINICWORKDAYS, and that
                            // average stays 0 if CLINICWORKDAYS is handled before this table.
                            case "CLINICPERSONTIMETOTAL":
                                //门诊医师有效临床工作时间已检查人次总计 
                                if (drReportInfo.FieldNameDisplayIndex == 3)
                                {
                                    // A NULL value is stored and written as 0, so the row always
                                    // carries a number, and every later ratio that uses it takes
                                    // its zero branch.
                                    if (drRecordValueRow["CLINICPERSONTIMETOTAL"] == DBNull.Value)
                                    {
                                        CLINICPERSONTIMETOTAL = 0;
                                    }
                                    else
                                    {
                                        // Convert.ToInt32 rounds a fractional number to the
                                        // nearest integer, with ties to even, so 12.5 becomes 12
                                        // and 13.5 becomes 14. A value beyond the int range throws
                                        // OverflowException, and a non-numeric string throws
                                        // FormatException. The int is then kept as a float.
                                        CLINICPERSONTIMETOTAL = Convert.ToInt32(drRecordValueRow["CLINICPERSONTIMETOTAL"]);
                                    }

                                    // NewRow returns a detached row with the table's columns. The
                                    // row joins the table only at Rows.Add, so a failed assignment
                                    // in between adds nothing to the result.
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    //赋值(7) 门诊医务人员已检查人次总计
                                    dr_Record["FIELDIDRESULT"] = CLINICPERSONTIMETOTAL;
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    // DateTime.Now is read again for each row, so rows from a
                                    // single run can differ by a few milliseconds in
                                    // OPERATIONDATETIME.
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    // Every row in this mode carries the same fixed REMARK text.
                                    dr_Record["REMARK"] = "无";
                                    // Example: a period from 15 March to 14 April is filed under
                                    // month 4 and quarter 2, because only EndDate is consulted.
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    // The counter rises only after a row has been added.
                                    // USERDATAID values therefore stay consecutive, even though
                                    // most descriptors write nothing for a given table.
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // This case has no display index check, so the same value is
                            // recomputed for every field descriptor and no output row is written.
                            // It yields the per-day average that field 29 uses later.
                            case "CLINICWORKDAYS":
                                //门诊医师有效临床工作时间已检查天数 
                                if (drRecordValueRow["CLINICWORKDAYS"] == DBNull.Value)
                                {
                                    CLINICWORKDAYS = 0;
                                }
                                else
                                {
                                    // Whole work days. A NULL or 0 here sends the average to its
                                    // zero branch instead of dividing by zero, and because this
                                    // table writes no row of its own, that shows up only as a
                                    // smaller field 29.
                                    CLINICWORKDAYS = Convert.ToInt32(drRecordValueRow["CLINICWORKDAYS"]);
                                }
                                //时间判断
                                if (CLINICPERSONTIMETOTAL != 0 && CLINICWORKDAYS != 0)
                                {
                                    // Example: 600 visits over 20 work days gives 30 per day.
                                    CLINICPERSONTIMETOTALR = CLINICPERSONTIMETOTAL / CLINICWORKDAYS;
                                }
                                else
                                {
                                    // Also reached when the clinic total is still 0, which
                                    // includes the case where CLINICPERSONTIMETOTAL is handled
                                    // after this table.
                                    CLINICPERSONTIMETOTALR = 0;
                                }
                                break;
                            // Field 4 writes the emergency total and derives the per-day average
                            // in the same step. The division is float arithmetic, so 100 visits
                            // over 30 days gives about 3.33, not 3.
                            case "EMERGENCIESPERSONTIMETOTAL":
                                //急诊医务人员已检查人次总计
                                if (drReportInfo.FieldNameDisplayIndex == 4)
                                {
                                    if (drRecordValueRow["EMERGENCIESPERSONTIMETOTAL"] == DBNull.Value)
                                    {
                                        emergencies_person_time_total = 0;
                                    }
                                    else
                                    {
                                        // Held as a float, which stores whole numbers exactly up
                                        // to 16,777,216; a larger total may be kept with its last
                                        // digits rounded.
                                        emergencies_person_time_total = Convert.ToInt32(drRecordValueRow["EMERGENCIESPERSONTIMETOTAL"]);
                                    }
                                    //赋值(5) 急诊医务人员有效临床工作时间已检查人次总计
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["FIELDIDRESULT"] = emergencies_person_time_total;
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;

                                    // Inclusive calendar days of the period. It is always at least
                                    // 1 when EndDate is not before StartDate, so the zero check
                                    // guards only reversed dates.
                                    int emergencies_persontime_daysCount = ts.Days + 1;
                                    if (emergencies_person_time_total != 0 && emergencies_persontime_daysCount != 0)
                                    {
                                        // Example: 310 emergency visits from 1 to 31 January gives
                                        // 310 / 31 = 10 per day.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = emergencies_person_time_total / emergencies_persontime_daysCount;
                                    }
                                    else
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;
                                    }
                                    // The daily average is kept in its own variable because the
                                    // shared result variable is overwritten by each later ratio
                                    // field.
                                    emergencies_doctordaysCount = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                }
                                break;
                            // One table serves two descriptors here: field 5 copies this table's
                            // own column, while field 2 ignores the row and adds two totals read
                            // from other tables earlier.
                            case "ERGPERSONTIMEDEATHCOUNT":
                                //急诊医师有效临床工作时间已检查人次总计
                                if (drReportInfo.FieldNameDisplayIndex == 5)
                                {
                                    if (drRecordValueRow["ERGPERSONTIMEDEATHCOUNT"] == DBNull.Value)
                                    {
                                        erg_persontime_deathCount = 0;
                                    }
                                    else
                                    {
                                        // Kept for field 32, which divides it by the field 4
                                        // emergency total under SICKBEDDAYSTOTALFORLEAVEHOS.
                                        erg_persontime_deathCount = Convert.ToInt32(drRecordValueRow["ERGPERSONTIMEDEATHCOUNT"]);
                                    }
                                    //赋值(6) 急诊医师有效临床工作时间已检查人次总计
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["FIELDIDRESULT"] = erg_persontime_deathCount;
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 2)
                                {
                                    // Field 2 is the sum of the clinic and emergency totals. Both
                                    // must already have been read from their own tables, or the
                                    // missing part counts as 0.
                                    cut0IsI = (CLINICPERSONTIMETOTAL + emergencies_person_time_total);
                                    //本院医务人员已检查人次数
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    // Example: 600 clinic visits plus 310 emergency visits gives
                                    // 910, and fields 1, 30 and 31 all reuse that 910.
                                    dr_Record["FIELDIDRESULT"] = cut0IsI;
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;


                                }
                                break;
                            // Field 1 reads this column and adds the field 2 sum. Example: 90 here
                            // plus 910 gives 1000, which is also the denominator of field 31.
                            case "OTHEREXAMINE":
                                if (drReportInfo.FieldNameDisplayIndex == 1)
                                {
                                    //门诊住院患者已检查人次总计 
                                    if (drRecordValueRow["OTHEREXAMINE"] == DBNull.Value)
                                    {
                                        OTHEREXAMINE = 0;
                                    }
                                    else
                                    {
                                        OTHEREXAMINE = Convert.ToInt32(drRecordValueRow["OTHEREXAMINE"]);
                                    }
                                    // Field 1 adds OTHEREXAMINE to the field 2 sum. Field 2 must
                                    // therefore be computed first, or cut0IsI is still 0.
                                    cut0IsITotal = OTHEREXAMINE + cut0IsI;
                                    //赋值 本院负责医务人员已检查人次数总计
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["FIELDIDRESULT"] = cut0IsITotal;
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;

                                }

                                break;
                            // Field 6 count. It is also the denominator of field 33, so a NULL or
                            // 0 here leaves field 33 at 0.
                            case "OBSERVEROOMACCEPTCOUNT":
                                //(10)门急诊留观室接收抢救病人人次数	ERG_PERSON_TIME_TOTAL_RECORD.OBSERVEROOM_ACCEPT_COUNT
                                if (drReportInfo.FieldNameDisplayIndex == 6)
                                {
                                    if (drRecordValueRow["OBSERVEROOMACCEPTCOUNT"] == DBNull.Value)
                                    {
                                        observeroom_accept_count = 0;
                                    }
                                    else
                                    {
                                        observeroom_accept_count = Convert.ToInt32(drRecordValueRow["OBSERVEROOMACCEPTCOUNT"]);
                                    }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    // USERDATAID is written as a string here but as an int
                                    // elsewhere. The DataRow converts the value to the column
                                    // type.
                                    dr_Record["USERDATAID"] = dataMark.ToString();
                                    dr_Record["FIELDIDRESULT"] = observeroom_accept_count;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Besides field 7, field 8 is handled under this table even though its
                            // value comes from the caller. If this table is missing or has no
                            // rows, field 8 gets no row at all.
                            case "OBSERVEROOMDEATHCOUNT":
                                if (drReportInfo.FieldNameDisplayIndex == 7)
                                {
                                    if (drRecordValueRow["OBSERVEROOMDEATHCOUNT"] == DBNull.Value)
                                    {
                                        observe_catchCount = 0;
                                    }
                                    else
                                    {
                                        observe_catchCount = Convert.ToInt32(drRecordValueRow["OBSERVEROOMDEATHCOUNT"]);
                                    }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark.ToString();
                                    dr_Record["FIELDIDRESULT"] = observe_catchCount;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 8)
                                {
                                    // The value comes from the caller's seventh parameter, not
                                    // from the query. An empty string counts as 0; any other text
                                    // that is not an integer makes Convert.ToInt32 throw.
                                    if (sHlthCount == "") hlthCount = 0;
                                    else hlthCount = Convert.ToInt32(sHlthCount);
                                    // Example: "7" writes 7, and " 7 " also parses because
                                    // surrounding spaces are allowed; "7.5" throws FormatException
                                    // and ends the run through the caller's catch.
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark.ToString();
                                    dr_Record["FIELDIDRESULT"] = hlthCount;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }

                                break;
                            // Field 9 count, kept in clinicInhosCount for field 30. Field 30 is
                            // computed later under ENDDATEBEDTOTAL, so this table must come
                            // earlier for field 30 to see the count.
                            case "INHOSCOUNT":
                                if (drReportInfo.FieldNameDisplayIndex == 9)
                                {
                                    if (drRecordValueRow["INHOSCOUNT"] == DBNull.Value)
                                    {
                                        clinicInhosCount = 0;
                                    }
                                    else
                                    {
                                        clinicInhosCount = Convert.ToInt32(drRecordValueRow["INHOSCOUNT"]);
                                    }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark.ToString();
                                    dr_Record["FIELDIDRESULT"] = clinicInhosCount;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // ZY, HZ, WY and SW each copy one count into fields 12 to 15. Each
                            // count is also kept for the four-way total written as field 11, and
                            // three of them for the shares in fields 22 to 24.
                            case "LEAVEHOSSCENE_0_ZY":
                                if (drReportInfo.FieldNameDisplayIndex == 12)
                                {
                                    // These columns get no DBNull check, so a null value makes
                                    // Convert.ToInt32 throw and ends the whole report run.
                                    leavehosscene_0_ZY = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_ZY"]);
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = leavehosscene_0_ZY;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // HZ count for field 13. It is the numerator of the field 23 share.
                            case "LEAVEHOSSCENE_0_HZ":
                                if (drReportInfo.FieldNameDisplayIndex == 13)
                                {
                                    leavehosscene_0_HZ = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_HZ"]);
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = leavehosscene_0_HZ;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // WY count for field 14. It enters the four-way total but has no share
                            // field of its own, unlike ZY, HZ and SW.
                            case "LEAVEHOSSCENE_0_WY":
                                if (drReportInfo.FieldNameDisplayIndex == 14)
                                {
                                    leavehosscene_0_WY = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_WY"]);
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = leavehosscene_0_WY;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // SW count for field 15. It is the numerator of the field 24 share.
                            case "LEAVEHOSSCENE_0_SW":
                                if (drReportInfo.FieldNameDisplayIndex == 15)
                                {
                                    leavehosscene_0_SW = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_SW"]);
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = leavehosscene_0_SW;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Fields 22 to 24 divide by the field 11 total held in
                            // cut7IsIIORComma. All four are handled against the same table row, so
                            // field 11 must come before them in FieldList.
                            case "LEAVEHOSSCENE_0_QT":
                                if (drReportInfo.FieldNameDisplayIndex == 11)
                                {
                                    // If field 11 is absent from FieldList, neither the QT count
                                    // nor the four-way total is set, so field 10 and fields 22 to
                                    // 24 all come out 0.
                                    leavehosscene_0_QT = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_QT"]);
                                    // Field 24 total is the sum of ZY, HZ, SW and WY; QT is kept
                                    // apart and added only in field 10. All four tables must come
                                    // before this one, or their part is 0.
                                    cut7IsIIORComma = leavehosscene_0_ZY + leavehosscene_0_HZ + leavehosscene_0_SW + leavehosscene_0_WY;
                                    //赋值(24) 留观室抢救人次数合计
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = cut7IsIIORComma;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 22)
                                {
                                    if (leavehosscene_0_ZY != 0 && cut7IsIIORComma != 0)
                                    {
                                        // Share of the field 24 total, as a percentage. Example:
                                        // 15 of 60 gives 25. The zero checks keep NaN out of the
                                        // row.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = leavehosscene_0_ZY / cut7IsIIORComma * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 23)
                                {
                                    // Example: an HZ count of 12 against a total of 60 gives 20.
                                    if (leavehosscene_0_HZ != 0 && cut7IsIIORComma != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = leavehosscene_0_HZ / cut7IsIIORComma * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 24)
                                {
                                    // Example: SW 9 of 60 gives 15. With ZY 15, HZ 12 and WY 24,
                                    // the three shares add up to 60 rather than 100, because WY
                                    // has no share.
                                    if (leavehosscene_0_SW != 0 && cut7IsIIORComma != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = leavehosscene_0_SW / cut7IsIIORComma * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // This only captures a value and writes no row. It must come before
                            // CUT0IsITotalOfINHOS, which adds it into field 16.
                            case "CUT0IsIIORIIITotalOfINHOS":
                                // No DBNull check; a null value throws.
                                cut0IsIIORIIITotalOfINHOS = Convert.ToInt32(drRecordValueRow["CUT0IsIIORIIITotalOfINHOS"]);
                                break;
                            // Field 10 is computed under this table although it takes nothing from
                            // the row. It needs the field 11 total and the QT count, so the QT
                            // table must come earlier.
                            case "CUT0IsITotalOfINHOS":
                                if (drReportInfo.FieldNameDisplayIndex == 16)
                                {
                                    // Example: 30 here plus 20 captured from
                                    // CUT0IsIIORIIITotalOfINHOS writes 50 for field 16. This read
                                    // has no DBNull check either, so a NULL throws.
                                    cut0IsITotalOfINHOS = Convert.ToInt32(drRecordValueRow["CUT0IsITotalOfINHOS"]);
                                    cut0IsIOrIIITotalOfINHOS = cut0IsIIORIIITotalOfINHOS + cut0IsITotalOfINHOS;
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = cut0IsIOrIIITotalOfINHOS;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 10)
                                {
                                    //（25）门急诊留观室抢救人次数合计 = （24）留观室抢救人次数合计 + 其他
                                    observeroom_catchTotal = cut7IsIIORComma + leavehosscene_0_QT;
                                    // Example: a field 11 total of 60 plus a QT count of 5 gives
                                    // 65. That is the numerator of field 25 and the denominator of
                                    // field 28.
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = observeroom_catchTotal;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // This table carries six descriptors. Fields 17 and 19 read AMOUNT,
                            // field 18 scales the field 17 count by days, and fields 29 to 31 are
                            // ratios that read nothing from the row.
                            case "ENDDATEBEDTOTAL":
                                //出院患者床日总数
                                if (drReportInfo.FieldNameDisplayIndex == 17)
                                {
                                    if (drRecordValueRow["AMOUNT"] == DBNull.Value)
                                    {
                                        endDateBedTotal = 0;
                                    }
                                    else
                                    {
                                        // Example: an AMOUNT of 40 is written as 40, then serves
                                        // as the base for field 18 and the divisor for field 29.
                                        endDateBedTotal = Convert.ToInt32(drRecordValueRow["AMOUNT"]);
                                    }
                                    //赋值 急诊科收治住院患者床日总数
                                    dr_Record = dsResult_Record.Tables[0].NewRow();

                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = endDateBedTotal;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 18)
                                {
                                    // Fields 17 and 18 share the AMOUNT column. Field 18
                                    // multiplies the field 17 count by the inclusive day count: 40
                                    // × 31 days = 1240. Field 17 must come before it in FieldList,
                                    // or the product uses the old value.
                                    endDateBedDaysTotal = endDateBedTotal * (ts.Days + 1);
                                    // When EndDate is before StartDate, ts.Days + 1 is 0 or less,
                                    // so this product is 0 or negative. One day back gives 0; ten
                                    // days back gives −9 times the count.
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = endDateBedDaysTotal;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 19)
                                {
                                    // Field 19 reads the same AMOUNT column as field 17, so both
                                    // hold the same number in this mode.
                                    if (drRecordValueRow["AMOUNT"] == DBNull.Value)
                                    {
                                        eMERGENCIESINHOSCOUNT = 0;
                                    }
                                    else
                                    {
                                        eMERGENCIESINHOSCOUNT = Convert.ToInt32(drRecordValueRow["AMOUNT"]);
                                    }

                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = eMERGENCIESINHOSCOUNT;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 29)
                                {
                                    // Adds the emergency and clinic per-day averages, then divides
                                    // by the field 17 count as a percentage. Example: (10 + 30) /
                                    // 40 × 100 = 100.
                                    float distance = emergencies_doctordaysCount + CLINICPERSONTIMETOTALR;
                                    if (distance != 0 && endDateBedTotal != 0)
                                    {
                                        // Per-day averages must be set by earlier tables, or their
                                        // part is 0.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = distance / endDateBedTotal * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 30)
                                {
                                    if (clinicInhosCount != 0 && cut0IsI != 0)
                                    {
                                        // Field 30 is the field 9 count over the field 2 total, as
                                        // a percentage. Example: 50 / 1000 × 100 = 5.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = clinicInhosCount / cut0IsI * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 31)
                                {
                                    if (cut0IsI != 0 && cut0IsITotal != 0)
                                    {
                                        // Field 31 is field 2 as a share of field 1, as a
                                        // percentage. Example: 900 / 1000 × 100 = 90.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = cut0IsI / cut0IsITotal * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Field 20 count. It is the numerator of fields 26 and 27, which are
                            // both computed later under SICKBEDDAYSTOTALFORLEAVEHOS, so this table
                            // must come before that one.
                            case "IMPROPRIATESICKBEDCOUNT":
                                //住院患者不适当床日数	
                                if (drReportInfo.FieldNameDisplayIndex == 20)
                                {
                                    if (drRecordValueRow["IMPROPRIATESICKBEDCOUNT"] == DBNull.Value)
                                    {
                                        impropriateSickBedCount = 0;
                                    }
                                    else
                                    {
                                        impropriateSickBedCount = Convert.ToInt32(drRecordValueRow["IMPROPRIATESICKBEDCOUNT"]);
                                    }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    //赋值 住院患者不适当床日数	
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = impropriateSickBedCount;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Field 21 alone reads this row. Fields 25 to 28, 32 and 33 are ratios
                            // of values stored by earlier tables, so every table they depend on
                            // must be handled before this one.
                            case "SICKBEDDAYSTOTALFORLEAVEHOS":
                                //出院患者病床总数	
                                if (drReportInfo.FieldNameDisplayIndex == 21)
                                {
                                    if (drRecordValueRow["SICKBEDDAYSTOTALFORLEAVEHOS"] == DBNull.Value)
                                    {
                                        erg_persontime_totalCount = 0;
                                    }
                                    else
                                    {
                                        erg_persontime_totalCount = Convert.ToInt32(drRecordValueRow["SICKBEDDAYSTOTALFORLEAVEHOS"]);
                                    }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    //赋值 出院患者病床总数
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = erg_persontime_totalCount;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                    // This break leaves only the switch, so the loop moves on to
                                    // the next field descriptor. Behaviour matches the break at
                                    // the end of the case.
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 25)
                                {
                                    if (observeroom_catchTotal != 0 && eMERGENCIESINHOSCOUNT != 0)
                                    {
                                        // Fields 25, 26 and 28 are plain ratios with no ×100
                                        // scaling. Fields 27, 32 and 33 are percentages. Example
                                        // for 25: 60 rescues over 40 admissions gives 1.5.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = observeroom_catchTotal / eMERGENCIESINHOSCOUNT;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 26)
                                {
                                    // Example: 20 unsuitable bed days over a field 19 count of 40
                                    // gives 0.5.
                                    if (impropriateSickBedCount != 0 && eMERGENCIESINHOSCOUNT != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = impropriateSickBedCount / eMERGENCIESINHOSCOUNT;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 27)
                                {
                                    if (impropriateSickBedCount != 0 && endDateBedDaysTotal != 0)
                                    {
                                        // The denominator is the field 18 bed-day product, so
                                        // field 18 must already be computed. Example: 62 / 1240 ×
                                        // 100 = 5.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = impropriateSickBedCount / endDateBedDaysTotal * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 28)
                                {
                                    // Example: a field 21 count of 130 over 65 rescues from field
                                    // 10 gives 2.
                                    if (erg_persontime_totalCount != 0 && observeroom_catchTotal != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = erg_persontime_totalCount / observeroom_catchTotal;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 32)
                                {
                                    // Example: 31 over a field 4 total of 310 gives 10.
                                    if (erg_persontime_deathCount != 0 && emergencies_person_time_total != 0)
                                    {
                                        // Field 32 is the field 5 count over the field 4 emergency
                                        // total, as a percentage.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = erg_persontime_deathCount / emergencies_person_time_total * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 33)
                                {
                                    if (observe_catchCount != 0 && observeroom_accept_count != 0)
                                    {
                                        // Field 33 is the field 7 count over the field 6 count, as
                                        // a percentage. Example: 3 / 60 × 100 = 5.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = observe_catchCount / observeroom_accept_count * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Record = dsResult_Record.Tables[0].NewRow();
                                    dr_Record["REPORTID"] = drReportInfo.ReportID;
                                    dr_Record["FIELDID"] = drReportInfo.FieldID;
                                    dr_Record["USERDATAID"] = dataMark;
                                    dr_Record["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Record["DATEMARK"] = iDateMark_Month;
                                    dr_Record["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Record["OPERATOR"] = Operator;
                                    dr_Record["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Record["REMARK"] = "无";
                                    dr_Record["REPORTKIND_MONTH"] = EndDate.Month;
                                    dr_Record["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                                    dr_Record["REPORTKIND_ANNUAL"] = EndDate.Year;

                                    dsResult_Record.Tables[0].Rows.Add(dr_Record);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                // Reached only when none of the seven display indexes matched,
                                // since every matched branch leaves the switch through its own
                                // break.
                                break;
                            default:
                                break;
                        }
                    }
                    // Only the first row of each result table is read: this break leaves the row
                    // loop after one pass, so every table is expected to carry a single aggregate
                    // row and any further rows are ignored.
                    break;
                }
            }
            // Rows come back in write order: grouped by table in the order dsRecord lists them,
            // and within a table by FieldList order.
            return dsResult_Record;
        }


        /// <summary>
        /// Level-2 variant for a single period. It writes only REPORTID, FIELDID, USERDATAID and
        /// FIELDIDRESULT on most rows; only field 4 also sets DATEMARK and the operation time. The
        /// result goes back to the caller through ReTranslateDataSet_Improve_Level2 and is not
        /// saved. It keeps the same table-order rule as the mode above: a ratio is 0 when its
        /// operand table has not been read yet.
        /// </summary>
        public DataSet CreaateIudtdEntity_Level2(DataSet dsRecord, string reportId, DateTime StartDate, DateTime EndDate)
        {
            #region 为计算部分字段进行数据定义和变量集合
            // The two dates serve only for the day count. Nothing in this mode stamps month,
            // quarter or year on the rows.
            DateTime date_satrt = StartDate;
            DateTime date_end = EndDate;
            // A reversed range makes ts.Days negative, so the field 4 average and the field 18
            // product become 0 or negative. One day back gives a day count of 0, which the field 4
            // guard catches.
            TimeSpan ts = date_end - date_satrt;

            //1.7门诊医师有效临床工作时间已检查人次总计
            float CLINICPERSONTIMETOTAL = 0;
            //1.9住院患者已检查人次数
            float erg_persontime_deathCount = 0;
            //1.9.1门急诊留观室接收抢救病人人次数
            float observeroom_accept_count = 0;
            // Divisor for clinicDoctorDaysAverage. In this mode the numerator is the FIELD1_202
            // count held in observeroom_accept_count.
            float clinicWorkDays = 0;
            // FIELD1_203 total for field 4. It is the denominator of field 32 and the base of the
            // emergency per-day average.
            float emergencies_person_time_total = 0;
            // FIELD1_204 count for field 5. It is the numerator of field 32.
            float emergencies_person_accpet_count = 0;
            // FIELD1_205 count for field 6. It is the denominator of field 33.
            float OTHEREXAMINE = 0;
            //进门急诊留观室抢救病人人次数
            float clinicWaitHosCount = 0;
            // FIELD1_208 count for field 9. It is the numerator of field 30.
            float field1_208Count = 0;
            //门急诊出院人次数
            float clinicInhosCount = 0;
            // FIELD1_212 count for field 13. It is the numerator of the field 23 percentage.
            float field1_212Count = 0;
            // FIELD1_213 count for field 14, copied only into its own row.
            float field1_213Count = 0;
            // FIELD1_214 count for field 15. It is the numerator of the field 24 percentage.
            float field1_214Count = 0;
            // FIELD1_210 count for field 11. It is the shared denominator of fields 22, 23 and 24.
            float field1_210Count = 0;
            // FIELD1_209 value for field 10. It is the numerator of field 25 and the denominator
            // of field 28.
            float cut0IsITotal = 0;
            // FIELD1_207 value for field 8, copied only into its own row.
            float clinicInsence_Report_doctordaysCount = 0;
            // FIELD1_215 value for field 16, copied only into its own row.
            float field1_215Count = 0;
            // FIELD1_216 value read for field 17. It is the base of the field 18 product and the
            // denominator of field 29.
            float field1_216Count = 0;
            // Field 18 product of the field 17 count and the inclusive day count. It is the
            // denominator of field 27.
            float field1_216DaysTotal = 0;
            float emergencies_persontime_daysCount = 0;
            // FIELD1_219 count for field 20. It is the numerator of fields 26 and 27.
            float field1_219Count = 0;
            // FIELD1_220 count for field 21. It is the numerator of field 28.
            float field1_220Count = 0;
            // Set under CLINICWORKDAYS and added into field 29.
            float clinicDoctorDaysAverage = 0;
            // Set together with field 4 and added into field 29.
            float emergencyDoctorDaysAverage = 0;
            //医师门急诊留观室抢救成功率
            float rationForCutOutHochman = 0;
            // Field 23 percentage of FIELD1_212 over FIELD1_210.
            float rationForWaitHochman = 0;
            //医师抢救核实率
            float rationForCertainty = 0;
            //患者抢救成功率
            float rationForInhosCount = 0;
            //医师核实率
            float rationForCertaintyHochman = 0;
            //患者抢救死亡率
            float rationForDeath = 0;
            // Row counter with the same role as dataMark in the saving modes: 1 for the first row
            // written, rising by one for each row.
            int iMark = 1;
            int iDateMark_Month = -1;
            DataRow dr_Report = null;
            ImproveUserDataTableData dsResult_Report = null;

            // Only the field 4 average and fields 25 to 28, 32 and 33 pass through this variable;
            // fields 22 to 24 and 29 to 31 use their own named floats.
            float ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;//医师工作天数
            // Only Tables[0] receives rows. It must define REPORTID, FIELDID, USERDATAID and
            // FIELDIDRESULT, plus DATEMARK and OPERATIONDATETIME for field 4; a missing column
            // throws ArgumentException.
            dsResult_Report = new ImproveUserDataTableData();
            #endregion


            // The matched names are FIELD1_200 to FIELD1_216, FIELD1_219, FIELD1_220 and
            // CLINICWORKDAYS. Any other name, FIELD1_217 included, falls to default. A null
            // dsRecord throws NullReferenceException here.
            foreach (DataTable dt_Report in dsRecord.Tables)
            {
                ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;
                foreach (DataRow dr in dt_Report.Rows)
                {
                    // Every descriptor is tried against every table. A case writes only for its
                    // own indexes, so in this mode too each index yields at most one row per
                    // table.
                    foreach (ReportFieldInfo info in FieldList)
                    {
                        // Ordinal, case-sensitive comparison, as in the saving modes.
                        switch (dt_Report.TableName)
                        {
                            #region 计算指标对应的种类
                            //1.3			病案质
                            //  1.3.1		病案归档
                            //    1.3.1.2	50张病案以上归档期限不符合要求份数（ ）		
                            case "FIELD1_200":
                                // Field 1 copies FIELD1_200. The same value is the denominator of
                                // field 31, which is computed under FIELD1_216.
                                if (info.FieldNameDisplayIndex == 1)
                                {
                                    // If this table lacks a column with exactly this name, the
                                    // indexer throws ArgumentException and the level-2 call fails
                                    // through its catch.
                                    if (dr["FIELD1_200"] == DBNull.Value)
                                    {
                                        CLINICPERSONTIMETOTAL = 0;
                                    }
                                    else
                                    {
                                        CLINICPERSONTIMETOTAL = Convert.ToInt32(dr["FIELD1_200"]);
                                    }
                                    //赋值(1) 门诊医师有效临床工作时间已检查人次总计
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["FIELDIDRESULT"] = CLINICPERSONTIMETOTAL;
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;

                            //1.3.2 住院病历 HA_A_ADMR_RECORD_NEW 表 
                            //HA_DATE_TYPE与HA_A_ADMR_RECORD_NEW.Row_TYPE关联赋值
                            case "FIELD1_201":
                                // Field 2 copies FIELD1_201. It is the numerator of field 31 and
                                // the denominator of field 30.
                                if (info.FieldNameDisplayIndex == 2)
                                {
                                    if (dr["FIELD1_201"] == DBNull.Value)
                                    {
                                        erg_persontime_deathCount = 0;
                                    }
                                    else
                                    {
                                        erg_persontime_deathCount = Convert.ToInt32(dr["FIELD1_201"]);
                                    }
                                    //赋值(9) 住院患者已检查人次数
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["FIELDIDRESULT"] = erg_persontime_deathCount;
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            //1.3.3 门诊病历
                            case "FIELD1_202":
                                // Field 3 copies FIELD1_202. CLINICWORKDAYS later divides the same
                                // value by work days, so FIELD1_202 must come first for field 29
                                // to get a clinic average.
                                if (info.FieldNameDisplayIndex == 3)
                                {
                                    if (dr["FIELD1_202"] == DBNull.Value)
                                    {
                                        observeroom_accept_count = 0;
                                    }
                                    else
                                    {
                                        observeroom_accept_count = Convert.ToInt32(dr["FIELD1_202"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["FIELDIDRESULT"] = observeroom_accept_count;
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_203":
                                // Field 4's value is the denominator of field 32 and the base of
                                // the emergency per-day average computed just below.
                                if (info.FieldNameDisplayIndex == 4)
                                {
                                    // ts is recomputed from the same two dates, so it does not
                                    // change here.
                                    ts = date_end - date_satrt;
                                    if (dr["FIELD1_203"] == DBNull.Value)
                                    {
                                        emergencies_person_time_total = 0;
                                    }
                                    else
                                    {
                                        emergencies_person_time_total = Convert.ToInt32(dr["FIELD1_203"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["FIELDIDRESULT"] = emergencies_person_time_total;
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["DATEMARK"] = iDateMark_Month;
                                    dr_Report["OPERATIONDATETIME"] = DateTime.Now;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                    // Inclusive day count: 1 to 30 April gives ts.Days of 29, plus
                                    // 1 makes 30.
                                    int clinicInsence_Report_daysCount = ts.Days + 1;
                                    if (emergencies_person_time_total != 0 && clinicInsence_Report_daysCount != 0)
                                    {
                                        // Example: 310 over 31 inclusive days is 10 per day. The
                                        // value is kept in emergencyDoctorDaysAverage because
                                        // later ratios overwrite the shared variable.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = emergencies_person_time_total / clinicInsence_Report_daysCount;
                                    }
                                    else
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;
                                    }
                                    emergencyDoctorDaysAverage = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                }
                                break;
                            case "FIELD1_204":
                                // Field 5 copies FIELD1_204. Field 32 divides it by the field 4
                                // total.
                                if (info.FieldNameDisplayIndex == 5)
                                {
                                    if (dr["FIELD1_204"] == DBNull.Value)
                                    {
                                        emergencies_person_accpet_count = 0;
                                    }
                                    else
                                    {
                                        emergencies_person_accpet_count = Convert.ToInt32(dr["FIELD1_204"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["FIELDIDRESULT"] = emergencies_person_accpet_count;
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_205":
                                // Field 6 copies FIELD1_205. It is the denominator of field 33.
                                if (info.FieldNameDisplayIndex == 6)
                                {
                                    if (dr["FIELD1_205"] == DBNull.Value)
                                    {
                                        OTHEREXAMINE = 0;
                                    }
                                    else
                                    {
                                        OTHEREXAMINE = Convert.ToInt32(dr["FIELD1_205"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["FIELDIDRESULT"] = OTHEREXAMINE;
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_206":
                                // Field 7 copies FIELD1_206. Field 33 divides it by field 6.
                                if (info.FieldNameDisplayIndex == 7)
                                {
                                    if (dr["FIELD1_206"] == DBNull.Value)
                                    {
                                        clinicWaitHosCount = 0;
                                    }
                                    else
                                    {
                                        clinicWaitHosCount = Convert.ToInt32(dr["FIELD1_206"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["FIELDIDRESULT"] = clinicWaitHosCount;
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            //1.4			其他
                            //1.4.1		门诊及急诊
                            //1.4.1.1	门诊医师工作天数
                            case "CLINICWORKDAYS":
                                //赋值 门诊医师工作天数
                                if (dr["CLINICWORKDAYS"] == DBNull.Value)
                                {
                                    clinicWorkDays = 0;
                                }
                                else
                                {
                                    clinicWorkDays = Convert.ToInt32(dr["CLINICWORKDAYS"]);
                                }
                                // Example: a FIELD1_202 value of 600 over 20 work days gives 30
                                // per day for field 29. This case has no index check and writes no
                                // row, so it recomputes the same value once per descriptor.
                                if (observeroom_accept_count != 0 && clinicWorkDays != 0)
                                {
                                    clinicDoctorDaysAverage = observeroom_accept_count / clinicWorkDays;
                                }
                                else
                                {
                                    clinicDoctorDaysAverage = 0;
                                }
                                break;
                            case "FIELD1_207":
                                // Field 8 copies FIELD1_207 from the query here; in the saving
                                // mode, field 8 comes from the caller's text instead.
                                if (info.FieldNameDisplayIndex == 8)
                                {
                                    if (dr["FIELD1_207"] == DBNull.Value)
                                    {
                                        clinicInsence_Report_doctordaysCount = 0;
                                    }
                                    else
                                    {
                                        clinicInsence_Report_doctordaysCount = Convert.ToInt32(dr["FIELD1_207"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark.ToString();
                                    dr_Report["FIELDIDRESULT"] = clinicInsence_Report_doctordaysCount;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            //1.4.2		医师
                            case "FIELD1_208":
                                // Field 9 copies FIELD1_208. It is the numerator of field 30.
                                if (info.FieldNameDisplayIndex == 9)
                                {
                                    if (dr["FIELD1_208"] == DBNull.Value)
                                    {
                                        field1_208Count = 0;
                                    }
                                    else
                                    {
                                        field1_208Count = Convert.ToInt32(dr["FIELD1_208"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark.ToString();
                                    dr_Report["FIELDIDRESULT"] = field1_208Count;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_209":
                                // Field 10 copies FIELD1_209. It is the numerator of field 25 and
                                // the denominator of field 28, both computed under FIELD1_220.
                                if (info.FieldNameDisplayIndex == 10)
                                {
                                    if (dr["FIELD1_209"] == DBNull.Value)
                                    {
                                        cut0IsITotal = 0;
                                    }
                                    else
                                    {
                                        cut0IsITotal = Convert.ToInt32(dr["FIELD1_209"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = cut0IsITotal;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_210":
                                // Field 11 copies FIELD1_210, the shared denominator of fields 22,
                                // 23 and 24. Those are computed under FIELD1_211, FIELD1_212 and
                                // FIELD1_214, so this table must come before all three.
                                if (info.FieldNameDisplayIndex == 11)
                                {
                                    if (dr["FIELD1_210"] == DBNull.Value)
                                    {
                                        field1_210Count = 0;
                                    }
                                    else
                                    {
                                        field1_210Count = Convert.ToInt32(dr["FIELD1_210"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_210Count;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_211":
                                // Field 12 copies FIELD1_211. Field 22 divides it by field 11
                                // against this same table row, so field 12 must come before field
                                // 22 in FieldList.
                                if (info.FieldNameDisplayIndex == 12)
                                {
                                    if (dr["FIELD1_211"] == DBNull.Value)
                                    {
                                        clinicInhosCount = 0;
                                    }
                                    else
                                    {
                                        clinicInhosCount = Convert.ToInt32(dr["FIELD1_211"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = clinicInhosCount;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 22)
                                {
                                    if (clinicInhosCount != 0 && field1_210Count != 0)
                                    {
                                        // Fields 22, 23 and 24 are percentages of the field 11
                                        // count (FIELD1_210). Example: 20 / 80 × 100 = 25.
                                        rationForCutOutHochman = clinicInhosCount / field1_210Count * 100;
                                    }
                                    else
                                    {
                                        rationForCutOutHochman = 0;
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = rationForCutOutHochman;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_212":
                                // Field 13 copies FIELD1_212. Field 23 divides it by field 11
                                // against this row, so field 13 must come first in FieldList.
                                if (info.FieldNameDisplayIndex == 13)
                                {
                                    if (dr["FIELD1_212"] == DBNull.Value)
                                    {
                                        field1_212Count = 0;
                                    }
                                    else
                                    {
                                        field1_212Count = Convert.ToInt32(dr["FIELD1_212"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_212Count;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 23)
                                {
                                    if (field1_212Count != 0 && field1_210Count != 0)
                                    {
                                        // Example: 16 over 80 gives 20.
                                        rationForWaitHochman = field1_212Count / field1_210Count * 100;
                                    }
                                    else { rationForWaitHochman = 0; }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = rationForWaitHochman;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_213":
                                // Field 14 copies FIELD1_213. No other field reads it.
                                if (info.FieldNameDisplayIndex == 14)
                                {
                                    if (dr["FIELD1_213"] == DBNull.Value)
                                    {
                                        field1_213Count = 0;
                                    }
                                    else
                                    {
                                        field1_213Count = Convert.ToInt32(dr["FIELD1_213"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_213Count;


                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_214":
                                // Field 15 copies FIELD1_214. Field 24 divides it by field 11
                                // against this row, so field 15 must come first in FieldList.
                                if (info.FieldNameDisplayIndex == 15)
                                {
                                    if (dr["FIELD1_214"] == DBNull.Value)
                                    {
                                        field1_214Count = 0;
                                    }
                                    else
                                    {
                                        field1_214Count = Convert.ToInt32(dr["FIELD1_214"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_214Count;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 24)
                                {
                                    if (field1_214Count != 0 && field1_210Count != 0)
                                    {
                                        // Example: 8 over 80 gives 10.
                                        rationForInhosCount = field1_214Count / field1_210Count * 100;
                                    }
                                    else
                                    {
                                        rationForInhosCount = 0;
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = rationForInhosCount;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_215":
                                // Field 16 copies FIELD1_215, and nothing else reads it.
                                if (info.FieldNameDisplayIndex == 16)
                                {
                                    if (dr["FIELD1_215"] == DBNull.Value)
                                    {
                                        field1_215Count = 0;
                                    }
                                    else
                                    {
                                        field1_215Count = Convert.ToInt32(dr["FIELD1_215"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_215Count;


                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_216":
                                // Six descriptors share this table. Fields 17 and 19 read
                                // FIELD1_216, field 18 scales field 17 by days, and fields 29 to
                                // 31 read nothing from the row; 30 and 31 use the counts from
                                // FIELD1_208, FIELD1_201 and FIELD1_200.
                                if (info.FieldNameDisplayIndex == 17)
                                {
                                    if (dr["FIELD1_216"] == DBNull.Value)
                                    {
                                        field1_216Count = 0;
                                    }
                                    else
                                    {
                                        field1_216Count = Convert.ToInt32(dr["FIELD1_216"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_216Count;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 18)
                                {
                                    //赋值 (18)	急诊科转住院人数床日总数
                                    field1_216DaysTotal = field1_216Count * (ts.Days + 1);
                                    // Example: 40 over 1 to 31 January gives 40 × 31 = 1240. This
                                    // uses the field 17 value, so field 17 must come before field
                                    // 18 in FieldList.
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_216DaysTotal;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 19)
                                {
                                    // Field 19 reads FIELD1_216 again, the same column as field
                                    // 17. Fields 25 and 26 divide by this copy.
                                    if (dr["FIELD1_216"] == DBNull.Value)
                                    {
                                        emergencies_persontime_daysCount = 0;
                                    }
                                    else
                                    {
                                        emergencies_persontime_daysCount = Convert.ToInt32(dr["FIELD1_216"]);
                                    }
                                    //赋值 (19)	急诊科转住院人数
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = emergencies_persontime_daysCount;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 29)
                                {
                                    // The emergency and clinic per-day averages are summed and
                                    // divided by the field 17 count, as a percentage. Both
                                    // averages come from earlier tables.
                                    float distance = emergencyDoctorDaysAverage + clinicDoctorDaysAverage;
                                    // Example: averages of 10 and 30 over a field 17 count of 40
                                    // give 100.
                                    if (distance != 0 && field1_216Count != 0)
                                    {
                                        rationForCertainty = distance / field1_216Count * 100;
                                    }
                                    else { rationForCertainty = 0; }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = rationForCertainty;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 30)
                                {
                                    // Field 30 is the field 9 count over the field 2 count, as a
                                    // percentage. Example: 45 over 900 gives 5.
                                    if (field1_208Count != 0 && erg_persontime_deathCount != 0)
                                    {
                                        rationForCertaintyHochman = field1_208Count / erg_persontime_deathCount * 100;
                                    }
                                    else
                                    {
                                        rationForCertaintyHochman = 0;
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = rationForCertaintyHochman;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 31)
                                {
                                    // Field 31 is the field 2 count over the field 1 count, as a
                                    // percentage. Example: 900 over 1000 gives 90.
                                    if (erg_persontime_deathCount != 0 && CLINICPERSONTIMETOTAL != 0)
                                    {
                                        rationForDeath = erg_persontime_deathCount / CLINICPERSONTIMETOTAL * 100;
                                    }
                                    else
                                    {
                                        rationForDeath = 0;
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = rationForDeath;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_219":
                                // Field 20 copies FIELD1_219. Fields 26 and 27 divide it under
                                // FIELD1_220, so this table must come before that one.
                                if (info.FieldNameDisplayIndex == 20)
                                {
                                    if (dr["FIELD1_219"] == DBNull.Value)
                                    {
                                        field1_219Count = 0;
                                    }
                                    else
                                    {
                                        field1_219Count = Convert.ToInt32(dr["FIELD1_219"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_219Count;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            case "FIELD1_220":
                                // Seven descriptors share this table. Field 21 reads FIELD1_220,
                                // and fields 25 to 28, 32 and 33 are ratios of values from earlier
                                // tables, so every table they read must be handled before this
                                // one.
                                if (info.FieldNameDisplayIndex == 21)
                                {
                                    if (dr["FIELD1_220"] == DBNull.Value)
                                    {
                                        field1_220Count = 0;
                                    }
                                    else
                                    {
                                        field1_220Count = Convert.ToInt32(dr["FIELD1_220"]);
                                    }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = field1_220Count;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 25)
                                {
                                    if (cut0IsITotal != 0 && emergencies_persontime_daysCount != 0)
                                    {
                                        // Fields 25, 26 and 28 are plain ratios; fields 27, 32 and
                                        // 33 are scaled by 100.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = cut0IsITotal / emergencies_persontime_daysCount;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 26)
                                {
                                    if (field1_219Count != 0 && emergencies_persontime_daysCount != 0)
                                    {
                                        // Example: 20 over a field 19 count of 40 gives 0.5.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = field1_219Count / emergencies_persontime_daysCount;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 27)
                                {
                                    if (field1_219Count != 0 && field1_216DaysTotal != 0)
                                    {
                                        // The denominator is the field 18 bed-day product, so
                                        // field 18 must precede field 27 in FieldList.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = field1_219Count / field1_216DaysTotal * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 28)
                                {
                                    // Example: 130 over a field 10 value of 65 gives 2.
                                    if (field1_220Count != 0 && cut0IsITotal != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = field1_220Count / cut0IsITotal;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 32)
                                {
                                    // Field 32 is the field 5 count over the field 4 total, as a
                                    // percentage. Example: 31 over 310 gives 10.
                                    if (emergencies_person_accpet_count != 0 && emergencies_person_time_total != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = emergencies_person_accpet_count / emergencies_person_time_total * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                else if (info.FieldNameDisplayIndex == 33)
                                {
                                    // Field 33 is the field 7 count over the field 6 count, as a
                                    // percentage. Example: 3 over 60 gives 5.
                                    if (clinicWaitHosCount != 0 && OTHEREXAMINE != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = clinicWaitHosCount / OTHEREXAMINE * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Report = dsResult_Report.Tables[0].NewRow();
                                    dr_Report["REPORTID"] = info.ReportID;
                                    dr_Report["FIELDID"] = info.FieldID;
                                    dr_Report["USERDATAID"] = iMark;
                                    dr_Report["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;

                                    dsResult_Report.Tables[0].Rows.Add(dr_Report);
                                    iMark = iMark + 1;
                                }
                                break;
                            #endregion
                            default:
                                break;
                        }
                    }
                    // Only the first row of each result table is read, so each table must hold one
                    // aggregate row; extra rows are silently skipped.
                    break;
                }
            }
            // Holds only the bare rows written above, in table order and then FieldList order.
            // ReTranslateDataSet_Improve_Level2 receives it together with the caller's parameters.
            return dsResult_Report;
        }
        #endregion


        /// <summary>
        /// Same month-to-quarter mapping as ProcessQuarterType: 1 to 3 give 1, 4 to 6 give 2, 7 to
        /// 9 give 3, 10 to 12 give 4, and any other value gives 0.
        /// </summary>
        public int ProcessQuarterType_Old(int month)
        {
            int quarter = 0;
            //type = 1：1季度 type = 2：2季度 type = 3：3季度 type = 4：4季度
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

        /// <summary>
        /// Per-office variant: runs one query for each office listed in T_OFFICE and saves one
        /// result set per office. Each set's serial number is its position in the key loop, counted
        /// from 0.
        /// </summary>
        public void ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Old(params object[] reportParams)
        {

            string IdradioValueKind = reportParams.GetValue(0).ToString();
            string txtReportPeriod = reportParams.GetValue(1).ToString();
            // Same unboxing rule as the whole-hospital entry point: positions 2 and 3 must hold
            // boxed DateTime values, and these reads happen before the connection opens.
            DateTime dtpStart = (DateTime)reportParams.GetValue(2);
            DateTime dtpEnd = (DateTime)reportParams.GetValue(3);
            string Operator = reportParams.GetValue(4).ToString();
            string iRecordSerialnumber = reportParams.GetValue(5).ToString();


            // Serial number for each office set, handed to the builder before it is incremented.
            // Example: with three offices the sets carry 0, 1 and 2, in the order the keys are
            // visited.
            int reportFlag = 0;

            DataSet OldDataSet_Improve = new DataSet();
            OldDataSet_Improve.Clear();

            // Maps each "id|name" key to that office's query result, so every office is loaded
            // before any office is computed.
            HashtableSetDAO hastableOldDS_UserALLImprove = null;

            // 来防止整体取数历时很长，端程序就会报错，也有可能任务就无法执行完成
            //20130227 由于涉及到QUARTER字段，这里弄成统一模式
            Sylatro.Data.IDataAccess idataAcess = DataAccess;
            // One connection serves every office query. It stays open through both the load loop
            // and the compute loop until finally closes it.
            idataAcess.Open();
            try
            {
                ImproveUserDataTableDAO provoveUserDAO = new ImproveUserDataTableDAO(idataAcess);
                FieldDescriptionTableDAO fieldDescriptionDAO = new FieldDescriptionTableDAO(idataAcess);

                //从T_OFFICE取科室信息
                DataSet dsOffice = provoveUserDAO.LoadOfficesFromT_OFFICE();
                // Created with the office row count. If the office table is empty, nothing is
                // added to the map and no office query runs.
                hastableOldDS_UserALLImprove =  new HashtableSetDAO( dsOffice.Tables[0].Rows.Count );
                string OfficeID = "";
                string OfficeName = "";
                string OfficeIDName = "";
                foreach ( DataRow dr in dsOffice.Tables[0].Rows)
                {
                    // Trim removes surrounding spaces, so " 12 " is both queried and stamped as
                    // "12".
                    OfficeID = dr["OFFICEID"].ToString().Trim();
                    OfficeName = dr["OFFICE"].ToString().Trim();
                    // The office id and name are joined with '|' and split apart again below. A
                    // name that itself contains '|' would be cut short at that point.
                    OfficeIDName = OfficeID + "|" + OfficeName;
                    // One query per office. A failure for any office leaves this loop before the
                    // compute loop starts, so nothing has been handed to the save yet.
                    DataSet dsResult = provoveUserDAO.LoadDataForBATJ_WT_yywsybcsyjbrdt_Old(OfficeID,dtpStart, dtpEnd);
                    hastableOldDS_UserALLImprove.Add(OfficeIDName,dsResult);
                }
                // Guards the compute loop: with no offices loaded, the method only closes the
                // connection and saves nothing.
                if (hastableOldDS_UserALLImprove.Count > 0)
                {
                    foreach (string mapKey in hastableOldDS_UserALLImprove)
                    {
                        // Example: the key "12|Surgery" gives OfficeIDS "12", which becomes
                        // DATEMARK on every row of that office's set.
                        string OfficeIDS = mapKey.Split('|')[0];
                        string OfficeNameS = mapKey.Split('|')[1];
                        // 计算报表的所有字段并把在内存里的数据集存入数据库
                        SavaReportData_Improve(CreateIudtdEntity_Old((DataSet)hastableOldDS_UserALLImprove.Value(mapKey), OfficeIDS, txtReportPeriod, dtpStart, dtpEnd, Operator, reportFlag));
                        reportFlag++;
                    }
                }
            }
            catch (Exception ex)
            {
                idataAcess.Close();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idataAcess.Close();
            }
        }




        /// <summary>
        /// 产生改进后新报表模式数据实体
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        private DataSet CreateIudtdEntity_Old(DataSet dsRecord_Office,string officeId, string reportId, DateTime StartDate, DateTime EndDate, string Operator, int iRecordSerialnumber)
        {
            #region 为计算部分字段进行数据定义和变量集合
            // As in the whole-hospital builder, the day count comes from these two dates once per
            // call, so every office in a run uses the same count.
            DateTime date_satrt = StartDate;
            DateTime date_end = EndDate;
            TimeSpan ts = date_end - date_satrt;
            //（1）本院负责医务人员已检查人次数总计 = （2）院外患者已检查人次数 + （3）本院医务人员已检查人次数       
            float cut0IsITotal = 0;
            //本院医务人员已检查人次数 = （4）门诊医务人员已检查人次数 + （5）急诊医务人员已检查人次数
            float cut0IsI = 0;
            //门诊医务人员已检查人次总计
            float CLINICPERSONTIMETOTAL = 0;
            //门诊医师工作日天数
            float CLINICWORKDAYS = 0;
            //急诊医务人员已检查人次总计
            float emergencies_person_time_total = 0;
            //住院患者已检查人次数
            float erg_persontime_deathCount = 0;
            //院外患者已检查人次数
            float OTHEREXAMINE = 0;
            //（10）门急诊留观室接收抢救病人人次数	ERG_PERSON_TIME_TOTAL_RECORD.OBSERVEROOM_ACCEPT_COUNT
            float observeroom_accept_count = 0;
            // Field 7 count. It is the numerator of field 33.
            float observe_catchCount = 0;
            //门诊出院人次数
            float clinicInhosCount = 0;
            //（12）门诊留观室抢救病人人次数
            float leavehosscene_0_ZY = 0;
            //（13）急诊留观室抢救病人人次数
            float leavehosscene_0_HZ = 0;
            //（14）门诊术后观察室抢救病人人次数
            float leavehosscene_0_WY = 0;
            //（15）急诊术后观察室抢救病人人次数
            float leavehosscene_0_SW = 0;
            // QT count, read together with field 11 and added in only at field 10.
            float leavehosscene_0_QT = 0;
            //（24）留观室抢救人次数合计	= （12）门诊留观室抢救病人人次数+（13）急诊留观室抢救病人人次数	+（14）门诊术后观察室抢救病人人次数+（15）急诊术后观察室抢救病人人次数
            float cut7IsIIORComma = 0;
            //（25）门急诊留观室抢救人次数合计
            float observeroom_catchTotal = 0;
            // The two INHOS reads and their sum for field 16. Nothing else reads them.
            float cut0IsITotalOfINHOS = 0;
            float cut0IsIIORIIITotalOfINHOS = 0;
            float cut0IsIOrIIITotalOfINHOS = 0;
            // AMOUNT value written by fields 17 and 19. It is the base of field 18 and the divisor
            // of field 29.
            float endDateBedTotal = 0;
            float endDateBedDaysTotal = 0;
            // Copy of endDateBedTotal, made whenever field 17 or field 19 runs. Fields 25 and 26
            // divide by it.
            float eMERGENCIESINHOSCOUNT = 0;
            // Field 20 count. It is the numerator of fields 26 and 27.
            float impropriateSickBedCount = 0;
            // Field 21 count. It is the numerator of field 28.
            float erg_persontime_totalCount = 0;
            //门诊医务人员已检查人次数 = 门诊医务人员已检查人次总计 / 门诊医师工作日天数
            float CLINICPERSONTIMETOTALR = 0;
            // Emergency per-day average from field 4, read only by field 29.
            float emergencies_doctordaysCount = 0;
            // Restarts at 1 for every office, because this builder is called once per office. The
            // same USERDATAID therefore appears in each office's set, alongside a different
            // DATEMARK and RECORDSERIALNUMBER.
            int dataMark = 1;

            // Reused for every row; each write path starts a fresh row with NewRow.
            DataRow dr_Office = null;
            ImproveUserDataTableData dsResult_Office = null;

            float ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;
            // Only Tables[0] receives rows. It must define every column assigned below, or the
            // assignment throws ArgumentException.
            dsResult_Office = new ImproveUserDataTableData();

            #endregion

            // Same field rules as the whole-hospital mode. The differences are that DATEMARK holds
            // the office id and that the month, quarter and year stamps come from StartDate rather
            // than EndDate.
            foreach (DataTable dt_Record_Office in dsRecord_Office.Tables)
            {
                // The shared ratio variable is reset per table, as in the whole-hospital builder.
                ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;
                // An office whose table has no rows gets no row for that table's fields, and the
                // values that table would set stay at their earlier state for this office.
                foreach (DataRow drRecordValueRow in dt_Record_Office.Rows)
                {
                    foreach (ReportFieldInfo drReportInfo in FieldList)
                    {
                        // Table names match the whole-hospital mode exactly and are compared
                        // case-sensitively.
                        switch (dt_Record_Office.TableName)
                        {

                            // Field 3. Example: an office with 120 clinic visits writes 120,
                            // tagged with its own id in DATEMARK.
                            case "CLINICPERSONTIMETOTAL":
                                //门诊医师有效临床工作时间已检查人次总计 
                                if (drReportInfo.FieldNameDisplayIndex == 3)
                                {
                                    if (drRecordValueRow["CLINICPERSONTIMETOTAL"] == DBNull.Value)
                                    {
                                        CLINICPERSONTIMETOTAL = 0;
                                    }
                                    else
                                    {
                                        CLINICPERSONTIMETOTAL = Convert.ToInt32(drRecordValueRow["CLINICPERSONTIMETOTAL"]);
                                    }

                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    //赋值(7) 门诊医务人员已检查人次总计
                                    dr_Office["FIELDIDRESULT"] = CLINICPERSONTIMETOTAL;
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    // officeId is text, and the row converts it to DATEMARK's
                                    // column type. An id that type cannot hold throws here and
                                    // stops every office not yet computed.
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    // Example: a period from 25 March to 24 April is filed as
                                    // month 3 and quarter 1, because this mode uses StartDate.
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Same per-day average as the whole-hospital mode, computed per
                            // office. It writes no row and feeds field 29.
                            case "CLINICWORKDAYS":
                                //门诊医师有效临床工作时间已检查天数 
                                if (drRecordValueRow["CLINICWORKDAYS"] == DBNull.Value)
                                {
                                    CLINICWORKDAYS = 0;
                                }
                                else
                                {
                                    CLINICWORKDAYS = Convert.ToInt32(drRecordValueRow["CLINICWORKDAYS"]);
                                }
                                //时间判断
                                if (CLINICPERSONTIMETOTAL != 0 && CLINICWORKDAYS != 0)
                                {
                                    // Example: 120 visits over 24 work days gives 5 per day.
                                    CLINICPERSONTIMETOTALR = CLINICPERSONTIMETOTAL / CLINICWORKDAYS;
                                }
                                else
                                {
                                    CLINICPERSONTIMETOTALR = 0;
                                }
                                break;
                            // Field 4 writes the office's emergency total and derives its per-day
                            // average.
                            case "EMERGENCIESPERSONTIMETOTAL":
                                //急诊医务人员已检查人次总计
                                if (drReportInfo.FieldNameDisplayIndex == 4)
                                {
                                    if (drRecordValueRow["EMERGENCIESPERSONTIMETOTAL"] == DBNull.Value)
                                    {
                                        emergencies_person_time_total = 0;
                                    }
                                    else
                                    {
                                        emergencies_person_time_total = Convert.ToInt32(drRecordValueRow["EMERGENCIESPERSONTIMETOTAL"]);
                                    }
                                    //赋值(5) 急诊医务人员有效临床工作时间已检查人次总计
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["FIELDIDRESULT"] = emergencies_person_time_total;
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;

                                    // Inclusive day count, the same for every office in a run: 1
                                    // to 31 January gives 31.
                                    int emergencies_persontime_daysCount = ts.Days + 1;
                                    if (emergencies_person_time_total != 0 && emergencies_persontime_daysCount != 0)
                                    {
                                        // Example: 62 visits over 31 days gives 2. Float division
                                        // keeps the fraction, so 50 over 31 gives about 1.61.
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = emergencies_person_time_total / emergencies_persontime_daysCount;
                                    }
                                    else
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0;
                                    }
                                    emergencies_doctordaysCount = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                }
                                break;
                            // Field 5 reads its own column. Field 2 only adds the office's clinic
                            // and emergency totals read earlier.
                            case "ERGPERSONTIMEDEATHCOUNT":
                                //急诊医师有效临床工作时间已检查人次总计
                                if (drReportInfo.FieldNameDisplayIndex == 5)
                                {
                                    if (drRecordValueRow["ERGPERSONTIMEDEATHCOUNT"] == DBNull.Value)
                                    {
                                        erg_persontime_deathCount = 0;
                                    }
                                    else
                                    {
                                        erg_persontime_deathCount = Convert.ToInt32(drRecordValueRow["ERGPERSONTIMEDEATHCOUNT"]);
                                    }
                                    //赋值(6) 急诊医师有效临床工作时间已检查人次总计
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["FIELDIDRESULT"] = erg_persontime_deathCount;
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 2)
                                {
                                    // Example: 120 clinic visits plus 62 emergency visits gives
                                    // 182 for this office.
                                    cut0IsI = (CLINICPERSONTIMETOTAL + emergencies_person_time_total);
                                    //本院医务人员已检查人次数
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["FIELDIDRESULT"] = cut0IsI;
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;


                                }
                                break;
                            // Field 1 adds this column to the office's field 2 sum. Example: 18
                            // plus 182 gives 200.
                            case "OTHEREXAMINE":
                                if (drReportInfo.FieldNameDisplayIndex == 1)
                                {
                                    //门诊住院患者已检查人次总计 
                                    if (drRecordValueRow["OTHEREXAMINE"] == DBNull.Value)
                                    {
                                        OTHEREXAMINE = 0;
                                    }
                                    else
                                    {
                                        OTHEREXAMINE = Convert.ToInt32(drRecordValueRow["OTHEREXAMINE"]);
                                    }
                                    // Takes the field 2 sum as it stands, so field 2 must already
                                    // have run in this office's pass, or the total leaves it out.
                                    cut0IsITotal = OTHEREXAMINE + cut0IsI;
                                    //赋值 本院负责医务人员已检查人次数总计
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["FIELDIDRESULT"] = cut0IsITotal;
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;

                                }

                                break;
                            // Field 6 count. It is the denominator of field 33.
                            case "OBSERVEROOMACCEPTCOUNT":
                                //(10)门急诊留观室接收抢救病人人次数	ERG_PERSON_TIME_TOTAL_RECORD.OBSERVEROOM_ACCEPT_COUNT
                                if (drReportInfo.FieldNameDisplayIndex == 6)
                                {
                                    if (drRecordValueRow["OBSERVEROOMACCEPTCOUNT"] == DBNull.Value)
                                    {
                                        observeroom_accept_count = 0;
                                    }
                                    else
                                    {
                                        observeroom_accept_count = Convert.ToInt32(drRecordValueRow["OBSERVEROOMACCEPTCOUNT"]);
                                    }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark.ToString();
                                    dr_Office["FIELDIDRESULT"] = observeroom_accept_count;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Only field 7 is written here. This mode has no field 8 branch, so
                            // field 8 gets no row for any office.
                            case "OBSERVEROOMDEATHCOUNT":
                                if (drReportInfo.FieldNameDisplayIndex == 7)
                                {
                                    if (drRecordValueRow["OBSERVEROOMDEATHCOUNT"] == DBNull.Value)
                                    {
                                        observe_catchCount = 0;
                                    }
                                    else
                                    {
                                        observe_catchCount = Convert.ToInt32(drRecordValueRow["OBSERVEROOMDEATHCOUNT"]);
                                    }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark.ToString();
                                    dr_Office["FIELDIDRESULT"] = observe_catchCount;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }

                                break;
                            // Field 9 count. It is the numerator of field 30 under
                            // ENDDATEBEDTOTAL.
                            case "INHOSCOUNT":
                                if (drReportInfo.FieldNameDisplayIndex == 9)
                                {
                                    if (drRecordValueRow["INHOSCOUNT"] == DBNull.Value)
                                    {
                                        clinicInhosCount = 0;
                                    }
                                    else
                                    {
                                        clinicInhosCount = Convert.ToInt32(drRecordValueRow["INHOSCOUNT"]);
                                    }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark.ToString();
                                    dr_Office["FIELDIDRESULT"] = clinicInhosCount;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // As in the whole-hospital mode, the four LEAVEHOSSCENE counts feed
                            // the field 11 total and the shares in fields 22 to 24.
                            case "LEAVEHOSSCENE_0_ZY":
                                if (drReportInfo.FieldNameDisplayIndex == 12)
                                {
                                    // No DBNull check here: a NULL throws, leaves the key loop
                                    // through the caller's catch, and stops every office not yet
                                    // computed.
                                    leavehosscene_0_ZY = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_ZY"]);
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = leavehosscene_0_ZY;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // HZ count. It is the numerator of field 23.
                            case "LEAVEHOSSCENE_0_HZ":
                                if (drReportInfo.FieldNameDisplayIndex == 13)
                                {
                                    leavehosscene_0_HZ = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_HZ"]);
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = leavehosscene_0_HZ;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // WY count. It enters only the field 11 total.
                            case "LEAVEHOSSCENE_0_WY":
                                if (drReportInfo.FieldNameDisplayIndex == 14)
                                {
                                    leavehosscene_0_WY = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_WY"]);
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = leavehosscene_0_WY;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // SW count. It is the numerator of field 24.
                            case "LEAVEHOSSCENE_0_SW":
                                if (drReportInfo.FieldNameDisplayIndex == 15)
                                {
                                    leavehosscene_0_SW = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_SW"]);
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = leavehosscene_0_SW;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Writes the field 11 total and the three shares, so field 11 must
                            // come before fields 22 to 24 in FieldList.
                            case "LEAVEHOSSCENE_0_QT":
                                if (drReportInfo.FieldNameDisplayIndex == 11)
                                {
                                    leavehosscene_0_QT = Convert.ToInt32(drRecordValueRow["LEAVEHOSSCENE_0_QT"]);
                                    // Example: office counts of ZY 6, HZ 4, SW 2 and WY 8 give a
                                    // total of 20.
                                    cut7IsIIORComma = leavehosscene_0_ZY + leavehosscene_0_HZ + leavehosscene_0_SW + leavehosscene_0_WY;
                                    //赋值(24) 留观室抢救人次数合计
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = cut7IsIIORComma;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 22)
                                {
                                    // Example: ZY 6 of 20 gives 30.
                                    if (leavehosscene_0_ZY != 0 && cut7IsIIORComma != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = leavehosscene_0_ZY / cut7IsIIORComma * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 23)
                                {
                                    // Example: HZ 4 of 20 gives 20.
                                    if (leavehosscene_0_HZ != 0 && cut7IsIIORComma != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = leavehosscene_0_HZ / cut7IsIIORComma * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 24)
                                {
                                    // Example: SW 2 of 20 gives 10.
                                    if (leavehosscene_0_SW != 0 && cut7IsIIORComma != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = leavehosscene_0_SW / cut7IsIIORComma * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Captures a value for field 16 and writes no row. A NULL throws,
                            // because there is no DBNull check.
                            case "CUT0IsIIORIIITotalOfINHOS":
                                cut0IsIIORIIITotalOfINHOS = Convert.ToInt32(drRecordValueRow["CUT0IsIIORIIITotalOfINHOS"]);
                                break;
                            // Field 16 adds this column to the captured value. Field 10 adds the
                            // field 11 total and the QT count, reading nothing from the row.
                            case "CUT0IsITotalOfINHOS":
                                if (drReportInfo.FieldNameDisplayIndex == 16)
                                {
                                    // Example: 12 here plus 8 captured earlier writes 20. A NULL
                                    // throws.
                                    cut0IsITotalOfINHOS = Convert.ToInt32(drRecordValueRow["CUT0IsITotalOfINHOS"]);
                                    cut0IsIOrIIITotalOfINHOS = cut0IsIIORIIITotalOfINHOS + cut0IsITotalOfINHOS;
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = cut0IsIOrIIITotalOfINHOS;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 10)
                                {
                                    //（25）门急诊留观室抢救人次数合计 = （24）留观室抢救人次数合计 + 其他
                                    observeroom_catchTotal = cut7IsIIORComma + leavehosscene_0_QT;
                                    // Example: a field 11 total of 20 plus a QT count of 3 gives
                                    // 23.
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = observeroom_catchTotal;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Fields 17 and 19 share one branch here. Each reads AMOUNT, sets both
                            // endDateBedTotal and eMERGENCIESINHOSCOUNT, and writes the same
                            // number.
                            case "ENDDATEBEDTOTAL":
                                //出院患者床日总数
                                if ((drReportInfo.FieldNameDisplayIndex == 17) || (drReportInfo.FieldNameDisplayIndex == 19))
                                {
                                    if (drRecordValueRow["AMOUNT"] == DBNull.Value)
                                    {
                                        endDateBedTotal = 0;
                                    }
                                    else
                                    {
                                        endDateBedTotal = Convert.ToInt32(drRecordValueRow["AMOUNT"]);
                                    }
                                    // Because the copy is made for either field, fields 25 and 26
                                    // have their divisor once field 17 or field 19 has run; fields
                                    // 18 and 29 get their base the same way.
                                    eMERGENCIESINHOSCOUNT = endDateBedTotal;
                                    dr_Office = dsResult_Office.Tables[0].NewRow();

                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = eMERGENCIESINHOSCOUNT;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;


                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 18)
                                {
                                    // Example: an AMOUNT of 10 over 31 days writes 310.
                                    endDateBedDaysTotal = endDateBedTotal * (ts.Days + 1);
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = endDateBedDaysTotal;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 29)
                                {
                                    // Example: averages of 2 and 5 over an AMOUNT of 10 give 70.
                                    float distance = emergencies_doctordaysCount + CLINICPERSONTIMETOTALR;
                                    if (distance != 0 && endDateBedTotal != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = distance / endDateBedTotal * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 30)
                                {
                                    // Field 30 is the field 9 count over the field 2 total, as
                                    // a percentage.
                                    if (clinicInhosCount != 0 && cut0IsI != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = clinicInhosCount / cut0IsI * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 31)
                                {
                                    // Example: a field 2 sum of 182 over a field 1 total of 200
                                    // gives 91.
                                    if (cut0IsI != 0 && cut0IsITotal != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = cut0IsI / cut0IsITotal * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Field 20 count. It is the numerator of fields 26 and 27, both
                            // computed later under SICKBEDDAYSTOTALFORLEAVEHOS.
                            case "IMPROPRIATESICKBEDCOUNT":
                                //住院患者不适当床日数	
                                if (drReportInfo.FieldNameDisplayIndex == 20)
                                {
                                    if (drRecordValueRow["IMPROPRIATESICKBEDCOUNT"] == DBNull.Value)
                                    {
                                        impropriateSickBedCount = 0;
                                    }
                                    else
                                    {
                                        impropriateSickBedCount = Convert.ToInt32(drRecordValueRow["IMPROPRIATESICKBEDCOUNT"]);
                                    }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    //赋值 住院患者不适当床日数	
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = impropriateSickBedCount;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                }
                                break;
                            // Field 21 reads the row. Fields 25 to 28, 32 and 33 are ratios of
                            // values the office's earlier tables stored.
                            case "SICKBEDDAYSTOTALFORLEAVEHOS":
                                //出院患者病床总数	
                                if (drReportInfo.FieldNameDisplayIndex == 21)
                                {
                                    if (drRecordValueRow["SICKBEDDAYSTOTALFORLEAVEHOS"] == DBNull.Value)
                                    {
                                        erg_persontime_totalCount = 0;
                                    }
                                    else
                                    {
                                        erg_persontime_totalCount = Convert.ToInt32(drRecordValueRow["SICKBEDDAYSTOTALFORLEAVEHOS"]);
                                    }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    //赋值 出院患者病床总数
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = erg_persontime_totalCount;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                    // Leaves the switch immediately, just as the break after the
                                    // branch chain would.
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 25)
                                {
                                    // Example: 23 rescues over an AMOUNT of 10 gives 2.3.
                                    if (observeroom_catchTotal != 0 && eMERGENCIESINHOSCOUNT != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = observeroom_catchTotal / eMERGENCIESINHOSCOUNT;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 26)
                                {
                                    // Example: 5 unsuitable bed days over 10 gives 0.5.
                                    if (impropriateSickBedCount != 0 && eMERGENCIESINHOSCOUNT != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = impropriateSickBedCount / eMERGENCIESINHOSCOUNT;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 27)
                                {
                                    // Example: 5 over a field 18 product of 310 gives about 1.61.
                                    if (impropriateSickBedCount != 0 && endDateBedDaysTotal != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = impropriateSickBedCount / endDateBedDaysTotal * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 28)
                                {
                                    // Example: a field 21 count of 46 over 23 gives 2.
                                    if (erg_persontime_totalCount != 0 && observeroom_catchTotal != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = erg_persontime_totalCount / observeroom_catchTotal;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 32)
                                {
                                    // Field 32 is the field 5 count over the office's field 4
                                    // total, as a percentage.
                                    if (erg_persontime_deathCount != 0 && emergencies_person_time_total != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = erg_persontime_deathCount / emergencies_person_time_total * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                else if (drReportInfo.FieldNameDisplayIndex == 33)
                                {
                                    // Field 33 is the field 7 count over the field 6 count, as a
                                    // percentage.
                                    if (observe_catchCount != 0 && observeroom_accept_count != 0)
                                    {
                                        ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = observe_catchCount / observeroom_accept_count * 100;
                                    }
                                    else { ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD = 0; }
                                    dr_Office = dsResult_Office.Tables[0].NewRow();
                                    dr_Office["REPORTID"] = drReportInfo.ReportID;
                                    dr_Office["FIELDID"] = drReportInfo.FieldID;
                                    dr_Office["USERDATAID"] = dataMark;
                                    dr_Office["FIELDIDRESULT"] = ERGPERSON_TIMETOTAL_DOCTORDAYSCOUNT_RECORD;
                                    dr_Office["DATEMARK"] = officeId;
                                    dr_Office["OPERATIONDATETIME"] = DateTime.Now;
                                    dr_Office["OPERATOR"] = Operator;
                                    dr_Office["RECORDSERIALNUMBER"] = iRecordSerialnumber;
                                    dr_Office["REMARK"] = "无";
                                    dr_Office["REPORTKIND_MONTH"] = StartDate.Month;
                                    dr_Office["REPORTKIND_QUARTER"] = ProcessQuarterType(StartDate.Month);
                                    dr_Office["REPORTKIND_ANNUAL"] = StartDate.Year;

                                    dsResult_Office.Tables[0].Rows.Add(dr_Office);
                                    dataMark = dataMark + 1;
                                    break;
                                }
                                // Reached only when no branch above matched.
                                break;
                            default:
                                break;
                        }
                    }
                    // Only the first row of each office table is read; the row loop ends after one
                    // pass, so each table must hold one aggregate row.
                    break;
                }
            }
            // One set per office, with rows in table order and then FieldList order. The caller
            // saves it before building the next office's set.
            return dsResult_Office;
        }
		#endregion
	
		
	}
}
