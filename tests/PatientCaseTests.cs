/*
 * Checks the case report facades and the daily report facades against the shared server. A report
 * is defined by a SelfDescriptionTableData row naming a report class, plus
 * FieldDescriptionTableData rows giving captions and display indexes. Values for it are then
 * stored, and CaseReportFacade computes or loads the report over a date range. NewReport does the
 * definition step and returns the name, the id the server assigned and the id of the
 * lowest-indexed field. Values go in through UserDataTableFacade rows from AddValue or
 * ImproveUserDataTableFacade rows from AddStoredValue, and source rows for computed reports by
 * direct SQL through ServerFixture.Put.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.PatientCase.ReportCommon;
using BusinessFacade.His.PatientCase.Report_BaseData;
using BusinessFacade.His.PatientCase.Report_BaseData.Hospital_BellaNex;
using EntityData.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.Report_BaseData;
using EntityData.His.PatientCase.Report_BaseData.Hospital_BellaNex;
using Xunit;

namespace Tests
{
    /// <summary>PatientCase, through the server's facades.</summary>
    [Collection("server")]
    public class PatientCaseTests
    {
        /// <summary>
        /// Fixture that xUnit hands to the constructor; all facades here come from its Get method.
        /// </summary>
        private readonly ServerFixture server;

        public PatientCaseTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CaseReportLoadsTheDataEnteredForItsFields()
        {
            string name = "R" + DateTime.Now.Ticks % 10000000000L;
            SelfDescriptionTableData report = new SelfDescriptionTableData();
            DataRow self = report.Tables[0].NewRow();
            // REPORTID "0" only fills the row for the insert; the stored id is looked up by report
            // name afterwards.
            self["REPORTID"] = "0";
            self["REPORTNAME"] = name;
            self["REFLECTIONCLASSNAME"] = "BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_WT_yywsyjfjszqk";
            report.Tables[0].Rows.Add(self);
            FieldDescriptionTableData fields = new FieldDescriptionTableData();
            AddField(fields, "a", "Office", 0);
            AddField(fields, "b", "Cases", 1);
            server.Get<SelfDescriptionTableFacade>().insertEntiy(report, fields);

            // The clock-made name is the test's only handle on the new report, so its id is found
            // by name.
            string reportId = server.Get<SelfDescriptionTableFacade>().GetTableSchemaInfo(name).Tables[0].Rows[0]["REPORTID"].ToString();
            // An empty filter keeps every field, and sorting on FIELDNAMEDISPLAYINDEX puts Office
            // (index 0) before Cases (index 1).
            DataRow[] stored = server.Get<FieldDescriptionTableFacade>().GetField_TableSchemaInfo(reportId).Tables[0].Select("", "FIELDNAMEDISPLAYINDEX");
            UserDataTableData entered = new UserDataTableData();
            // The Office value passes null as its STATITEM and K1 as its result; the Cases value
            // names K1 as its STATITEM. The test expects the two to load as one row.
            AddValue(entered, reportId, stored[0]["FIELDID"], null, "K1", "Surgery");
            AddValue(entered, reportId, stored[1]["FIELDID"], "K1", "12", "Surgery");
            server.Get<UserDataTableFacade>().insertEntity(entered);

            // The loaded table is named after the report, and the range covers the day both values
            // were entered for.
            DataTable loaded = server.Get<CaseReportFacade>().LoadReportDataSet(
                name, reportId, new DateTime(2026, 11, 1), new DateTime(2026, 12, 31), 0, "", "", "").Tables[name];
            Assert.Single(loaded.Rows);
            Assert.Equal("Surgery", loaded.Rows[0]["Office"]);
            Assert.Equal("12", loaded.Rows[0]["Cases"]);
        }

        [Fact]
        public void MedTechniqueWorkLoadIsSavedAndFoundByItemAndDate()
        {
            // Drops the first ten characters of the tick count as text, keeping its fast-changing
            // tail as the item number.
            string item = "W" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = new DateTime(2026, 11, 30);
            MedTechniqueOfficeWorkLoadReportData load = new MedTechniqueOfficeWorkLoadReportData();
            DataRow row = load.Tables[0].NewRow();
            row["OFFICEID"] = "B超室";
            row["ITEMNAME"] = "检查人次";
            row["ITEMVALUE"] = 12m;
            row["REGISTERDATETIME"] = day;
            row["ITEMNO"] = item;
            load.Tables[0].Rows.Add(row);
            MedTechniqueOfficeWorkLoadReportFacade reports = server.Get<MedTechniqueOfficeWorkLoadReportFacade>();
            reports.insertEntity(load);

            // The key is the item number together with the registration date, as an ArrayList
            // pair.
            DataTable found = reports.FindByPrimaryKey(new ArrayList { item, day }).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal(12m, found.Rows[0]["ITEMVALUE"]);
        }

        [Fact]
        public void CostReportAveragesEveryGroupOfThreeMonthsAlike()
        {
            string reportId = "W" + DateTime.Now.Ticks % 10000000000L;
            // Two diseases (序号 1 and 2), three months each: 疾病名称, 床日数, 床位费, 药费, 手术费, 检查治疗费, 疾病类别, 出院病人数, 总费用, 序号.
            string[][] months =
            {
                new[] { "A", "3", "10", "30", "0", "0", "x", "1", "40", "1" },
                new[] { "A", "3", "20", "30", "0", "0", "x", "1", "50", "1" },
                new[] { "A", "3", "30", "30", "0", "0", "x", "1", "60", "1" },
                new[] { "B", "6", "30", "60", "0", "0", "x", "2", "90", "2" },
                new[] { "B", "6", "30", "60", "0", "0", "x", "2", "90", "2" },
                new[] { "B", "6", "60", "60", "0", "0", "x", "2", "120", "2" },
            };
            ImproveUserDataTableData stored = new ImproveUserDataTableData();
            // Ids run from 1 across all 60 values (six months of ten fields), and AddStoredValue
            // stores them negated.
            int id = 1;
            foreach (string[] month in months)
                foreach (string value in month)
                    AddStoredValue(stored, reportId, "f", value, id++);
            server.Get<ImproveUserDataTableFacade>().insertEntity(stored);

            // The expected figures are three-month means per disease: bed fee (10+20+30)/3 = 20
            // for 1 and (30+30+60)/3 = 40 for 2, and total (90+90+120)/3 = 100 for 2. They come
            // back as text in a table named "report".
            DataTable report = server.Get<CaseReportFacade>().SetReportObject_Context_Level2(
                "ALL", reportId, 1, 2026, 1, "BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_WT_yybfbzzyylfy",
                new DateTime(2026, 1, 1), new DateTime(2026, 3, 31)).Tables["report"];
            // The six stored months collapse to one row per disease.
            Assert.Equal(2, report.Rows.Count);
            Assert.Equal("20", report.Rows[0]["床位费"]);
            Assert.Equal("40", report.Rows[1]["床位费"]);
            Assert.Equal("100", report.Rows[1]["总费用"]);
        }

        [Fact]
        public void ClinicWorkReportGivesTheVisitsShareOfAllAttendances()
        {
            string office = "M" + DateTime.Now.Ticks % 10000000000L;
            DailyReportOfClinicWorkData day = new DailyReportOfClinicWorkData();
            DataRow work = day.Tables[0].NewRow();
            work["OFFICEID"] = office;
            work["REGISTERDATETIME"] = new DateTime(2026, 12, 10);
            // Attendances is expected as 1200 + 300 + 500 = 2000, and VisitsShare as (1200 + 300)
            // / 2000 = 75 percent.
            work["CLINICPERSONTIMETOTAL"] = 1200;
            work["EMERGENCIESPERSONTIMETOTAL"] = 300;
            work["OTHEREXAMINE"] = 500;
            day.Tables[0].Rows.Add(work);
            server.Get<DailyReportOfClinicWorkFacade>().insertEntity(day);
            // Captions and display indexes pair up by position, so VisitsShare sits at index 22.
            string[] report = NewReport("BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_yymjzgzbb",
                new[] { "Office", "Attendances", "Visits", "Clinic", "Emergency", "Other", "VisitsShare" }, new[] { 0, 1, 2, 3, 4, 6, 22 });

            DateTime start = new DateTime(2026, 12, 1), end = new DateTime(2026, 12, 31);
            // The context call for this office comes before LoadReportDataSet, which is expected
            // to read back exactly one row.
            server.Get<CaseReportFacade>().SetReportObject_Context(report[0], report[1], start, end, "op", "", "Clinic", office);
            DataTable loaded = server.Get<CaseReportFacade>().LoadReportDataSet(report[0], report[1], start, end, 0, "", "", "").Tables[report[0]];
            Assert.Single(loaded.Rows);
            Assert.Equal("2000", loaded.Rows[0]["Attendances"]);
            // The share is parsed from text and compared to three decimal places.
            Assert.Equal(75.0, double.Parse(loaded.Rows[0]["VisitsShare"].ToString()), 3);
        }

        [Fact]
        public void DischargeSceneReportSavesTheOfficeRowOnce()
        {
            string office = "Z" + DateTime.Now.Ticks % 10000000000L;
            // Two fields only, Office at index 0 and Rescued at 1; report[2] is the Office field's
            // id.
            string[] report = NewReport("BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_zybrlyjwzqjbb",
                new[] { "Office", "Rescued" }, new[] { 0, 1 });

            server.Get<CaseReportFacade>().SetReportObject_Context(report[0], report[1],
                new DateTime(2026, 12, 1), new DateTime(2026, 12, 31), "op", "", "Surgery", office);
            UserDataTableFacade data = server.Get<UserDataTableFacade>();
            int officeRows = 0;
            // Probes user data ids 1 to 40 under the report and its Office field and counts every
            // row found; exactly one over the whole range means a single office row.
            for (int id = 1; id <= 40; id++)
                officeRows += data.FindByPrimaryKey(new ArrayList { report[1], report[2], id }).Tables[0].Rows.Count;
            Assert.Equal(1, officeRows);
        }

        [Fact]
        public void QuarterReportGivesTheBedUseRate()
        {
            string[] report = NewReport("BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_WT_yywsyjfjszqk",
                new[] { "Office", "Beds", "OccupiedBedDays", "BedUse" }, new[] { 0, 1, 8, 42 });
            ImproveUserDataTableData stored = new ImproveUserDataTableData();
            // The quarter's saved months: field 93 the beds, field 100 the occupied bed days.
            string[][] values = { new[] { "93", "100" }, new[] { "100", "8100" } };
            // Each pair is a field id and its value, stored under placeholder ids 1 and 2.
            for (int i = 0; i < values.Length; i++)
                AddStoredValue(stored, report[1], values[i][0], values[i][1], i + 1);
            server.Get<ImproveUserDataTableFacade>().insertEntity(stored);

            // The expected 90 matches 8100 occupied bed days over 100 beds for the quarter's 31 +
            // 28 + 31 = 90 days: 8100 / (100 × 90) = 90 percent.
            DataTable quarter = server.Get<CaseReportFacade>().SetReportObject_Context_Level2(
                report[0], report[1], 1, 2026, 1, "", new DateTime(2026, 1, 1), new DateTime(2026, 3, 31)).Tables[report[0]];
            // Beds comes back as the stored text "100".
            Assert.Equal("100", quarter.Rows[0]["Beds"]);
            Assert.Equal(90.0, double.Parse(quarter.Rows[0]["BedUse"].ToString()), 3);
        }

        [Fact]
        public void WardDailyReportExistsOnlyOnTheDayItWasEntered()
        {
            string office = "D" + DateTime.Now.Ticks % 10000000000L;
            // The office gets a T_OFFICE row as well, named with its own id.
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P0)", office);
            InpatientDynamicEffectiveDailyReportData day = new InpatientDynamicEffectiveDailyReportData();
            DataRow row = day.Tables[0].NewRow();
            row["OFFICEID"] = office;
            row["REGISTERDATETIME"] = new DateTime(2026, 12, 1);
            day.Tables[0].Rows.Add(row);
            InpatientDynamicEffectiveDailyReportFacade reports = server.Get<InpatientDynamicEffectiveDailyReportFacade>();
            reports.insertEntity(day);

            // Existence goes by office and date: the entered day is found and the day after is
            // not.
            Assert.True(reports.FindRecordIsExistByDateTimeFacade(office, new DateTime(2026, 12, 1)));
            Assert.False(reports.FindRecordIsExistByDateTimeFacade(office, new DateTime(2026, 12, 2)));
        }

        [Fact]
        public void DayReportWithoutApprovalMarkIsNotApproved()
        {
            DynamicEffectiveDailyReportData day = new DynamicEffectiveDailyReportData();
            DataRow row = day.Tables[0].NewRow();
            // A fresh office id and a date no other test in this file uses, and the row carries no
            // approval mark.
            row["OFFICEID"] = "A" + DateTime.Now.Ticks % 10000000000L;
            row["REGISTERDATETIME"] = new DateTime(2025, 6, 17);
            day.Tables[0].Rows.Add(row);
            DynamicEffectiveDailyReportFacade reports = server.Get<DynamicEffectiveDailyReportFacade>();
            reports.insertEntity(day);

            // Approval is queried by date alone, and false is expected for a day whose row here
            // has no mark.
            Assert.False(reports.FindRecordIsOperatorMarkByDateTimeFacade(new DateTime(2025, 6, 17)));
        }

        [Fact]
        public void OpeningCountTakesInThePatientsDischargedSince()
        {
            string office = "O" + DateTime.Now.Ticks % 10000000000L;
            // One patient still in, who entered before the report day, and one who entered before
            // it and was discharged after it. The count as of that day is expected to take in
            // both.
            ServerFixture.Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,INHOSOFFICEID,ENTEROFFICEDATE) VALUES (@P0,1,@P1,@P2)",
                office + "1", office, new DateTime(2026, 11, 20));
            ServerFixture.Put("INSERT INTO H_LEAVEHOS_RECORD (INHOSID,CURRENTINHOSMARK,INHOSOFFICEID,ENTEROFFICEDATE,LEAVEHOSDATE) VALUES (@P0,1,@P1,@P2,@P3)",
                office + "2", office, new DateTime(2026, 11, 25), new DateTime(2026, 12, 5));

            Assert.Equal(2, server.Get<OfficeDayRptInfoFacade>().GetOldCount_Other(new DateTime(2026, 12, 1), office));
        }

        [Fact]
        public void DiseaseAgeReportAddsTheBalancedInpatientsToTheDischarged()
        {
            string code = "Q" + DateTime.Now.Ticks % 10000000000L;
            // The code also serves as its own name, which is how the report row is found in 疾病名称.
            ServerFixture.Put("INSERT INTO E_SICKNESSCODE (SICK,SICKCODE) VALUES (@P0,@P0)", code);
            // Two men of 30 with the code, first pages closed in December 2026: one discharged, one still in with a balance.
            for (int i = 1; i <= 2; i++)
            {
                ServerFixture.Put("INSERT INTO E_PATHOLOGICALFIRSTPAGE (INHOSID,CURRENTINHOSMARK,ICD_10CODE_0,LEAVEHOSDATE) VALUES (@P0,1,@P1,@P2)",
                    code + i, code, new DateTime(2026, 12, 10));
                // Each patient's info row is reached through DIAGNOSEID, which equals the
                // inpatient id.
                ServerFixture.Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,SEX,AGE) VALUES (@P0,'男',30)", code + i);
            }
            // Patient 1 has a discharge record; patient 2 has an inpatient record plus a balance
            // record.
            ServerFixture.Put("INSERT INTO H_LEAVEHOS_RECORD (INHOSID,INHOSTIMES,DIAGNOSEID) VALUES (@P0,1,@P0)", code + 1);
            ServerFixture.Put("INSERT INTO H_INHOS_RECORD (INHOSID,INHOSTIMES,CURRENTINHOSMARK,DIAGNOSEID) VALUES (@P0,1,1,@P0)", code + 2);
            ServerFixture.Put("INSERT INTO H_BALANCE_RECORD (INHOSID,CURRENTINHOSMARK,OPERATETYPE) VALUES (@P0,1,1)", code + 2);
            string[] report = NewReport("BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_WT_yybrjbflnlbqk",
                new[] { "newField0", "newField1", "newField2", "newField3", "newField4", "newField5", "newField6", "newField7" }, new[] { 0, 1, 2, 3, 4, 5, 6, 7 });

            DateTime start = new DateTime(2026, 12, 1), end = new DateTime(2026, 12, 31);
            // Context is set first, then the level-2 call with "男" as its last argument returns
            // the "report" table.
            server.Get<CaseReportFacade>().SetReportObject_Context(report[0], report[1], start, end, "op", "");
            DataTable men = server.Get<CaseReportFacade>().SetReportObject_Context_Level2(
                report[0], report[1], 1, 2026, 4, "", start, end, "男").Tables["report"];
            // Both patients are 30, so both are expected in the 15-44岁 column of the code's row,
            // giving "2".
            Assert.Equal("2", men.Select("疾病名称='" + code + "'")[0]["15-44岁"].ToString());
        }

        [Fact]
        public void MedTechniqueItemIsFoundInTheMonthItWasRegistered()
        {
            // The item number doubles as its name.
            ServerFixture.Put("INSERT INTO R_MEDTECHNIQUEMAINTENANCE (ITEMNO,ITEMNAME,REGISTERDATETIME) VALUES (@P0,@P0,@P1)",
                "T" + DateTime.Now.Ticks % 10000000000L, new DateTime(2019, 7, 15));
            MedTechniqueMaintenanceFacade items = server.Get<MedTechniqueMaintenanceFacade>();

            // Queried by the first day of each month: the month of registration finds the item,
            // and the next month does not.
            Assert.True(items.FindRecordIsExistByDateTimeFacade(new DateTime(2019, 7, 1)));
            Assert.False(items.FindRecordIsExistByDateTimeFacade(new DateTime(2019, 8, 1)));
        }

        [Fact]
        public void SavingUnchangedMedTechniqueItemsRaisesNoError()
        {
            // A fresh, empty set holds no changes; the test passes as long as updateEntity throws
            // nothing.
            server.Get<MedTechniqueMaintenanceFacade>().updateEntity(new MedTechniqueMaintenanceData());
        }

        [Fact]
        public void SavingUnchangedStoredReportValuesRaisesNoError()
        {
            server.Get<ImproveUserDataTableFacade>().updateEntity(new ImproveUserDataTableData());
        }

        /// <summary>A report of the given class with one field a caption, at the given display indexes: its name, its id and the id of its first field.</summary>
        private string[] NewReport(string className, string[] captions, int[] indexes)
        {
            string name = "R" + DateTime.Now.Ticks % 10000000000L;
            SelfDescriptionTableData report = new SelfDescriptionTableData();
            DataRow self = report.Tables[0].NewRow();
            // The "0" is replaced by the id read back by name at the end.
            self["REPORTID"] = "0";
            self["REPORTNAME"] = name;
            self["REFLECTIONCLASSNAME"] = className;
            report.Tables[0].Rows.Add(self);
            FieldDescriptionTableData fields = new FieldDescriptionTableData();
            for (int i = 0; i < captions.Length; i++)
                AddField(fields, "f" + i, captions[i], indexes[i]);
            server.Get<SelfDescriptionTableFacade>().insertEntiy(report, fields);
            string reportId = server.Get<SelfDescriptionTableFacade>().GetTableSchemaInfo(name).Tables[0].Rows[0]["REPORTID"].ToString();
            // Sorted by display index, stored[0] is the lowest-indexed field, whose id becomes the
            // third element returned.
            DataRow[] stored = server.Get<FieldDescriptionTableFacade>().GetField_TableSchemaInfo(reportId).Tables[0].Select("", "FIELDNAMEDISPLAYINDEX");
            return new[] { name, reportId, stored[0]["FIELDID"].ToString() };
        }

        private static void AddField(DataSet fields, string id, string caption, int index)
        {
            DataRow row = fields.Tables[0].NewRow();
            row["REPORTID"] = "0";
            row["FIELDID"] = id;
            row["FIELDNAME"] = caption;
            row["FIELDCHINESENAME"] = caption;
            row["FIELDNAMEDISPLAYINDEX"] = index;
            // The descriptive flags and sizes are all set to 0 so none of these columns is left
            // empty.
            foreach (string column in new[] { "ISTWODIMENSIONAL", "ISSELECTED", "DATATYPE", "LENGTH", "PRECISION", "DATASOURCEREFERENCE" })
                row[column] = 0;
            fields.Tables[0].Rows.Add(row);
        }

        private static void AddValue(DataSet data, string reportId, object fieldId, string statItem, string result, string record)
        {
            DataRow row = data.Tables[0].NewRow();
            row["REPORTID"] = reportId;
            row["FIELDID"] = fieldId;
            row["STATITEM"] = statItem;
            row["FIELDIDRESULT"] = result;
            row["RECORDVALUE"] = record;
            // Start and end fall on the same day, inside the range the first test loads.
            row["STARTDATE"] = new DateTime(2026, 12, 1);
            row["ENDDATE"] = new DateTime(2026, 12, 1);
            data.Tables[0].Rows.Add(row);
        }

        /// <summary>A saved value of March 2026 (quarter 1) in an ImproveUserDataTableData, under a negative placeholder id that the serial numbers the save draws never meet.</summary>
        private static void AddStoredValue(DataSet stored, string reportId, string fieldId, string result, int userDataId)
        {
            DataRow row = stored.Tables[0].NewRow();
            row["REPORTID"] = reportId;
            row["FIELDID"] = fieldId;
            row["FIELDIDRESULT"] = result;
            row["ISTRANSITIONCOLUMNMARK"] = 0;
            row["DATEMARK"] = 0;
            row["OPERATOR"] = "op";
            row["OPERATIONDATETIME"] = new DateTime(2026, 3, 31);
            row["REMARK"] = "无";
            row["RECORDSERIALNUMBER"] = "0";
            row["USERDATAID"] = -userDataId;
            // Month 3, quarter 1 and year 2026 agree with OPERATIONDATETIME and with the quarter
            // the Level2 calls ask for.
            row["REPORTKIND_MONTH"] = 3;
            row["REPORTKIND_QUARTER"] = 1;
            row["REPORTKIND_ANNUAL"] = 2026;
            stored.Tables[0].Rows.Add(row);
        }
    }
}
