using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.PatientCase.ReportCommon;
using BusinessFacade.His.PatientCase.Report_BaseData;
using EntityData.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.Report_BaseData;
using Xunit;

namespace Tests
{
    /// <summary>PatientCase, through the server's facades.</summary>
    [Collection("server")]
    public class PatientCaseTests
    {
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
            self["REPORTID"] = "0";
            self["REPORTNAME"] = name;
            self["REFLECTIONCLASSNAME"] = "BusinessRules.His.PatientCase.ReportObjects.Report_BATJ_WT_yywsyjfjszqk";
            report.Tables[0].Rows.Add(self);
            FieldDescriptionTableData fields = new FieldDescriptionTableData();
            AddField(fields, "a", "Office", 0);
            AddField(fields, "b", "Cases", 1);
            server.Get<SelfDescriptionTableFacade>().insertEntiy(report, fields);

            string reportId = server.Get<SelfDescriptionTableFacade>().GetTableSchemaInfo(name).Tables[0].Rows[0]["REPORTID"].ToString();
            DataRow[] stored = server.Get<FieldDescriptionTableFacade>().GetField_TableSchemaInfo(reportId).Tables[0].Select("", "FIELDNAMEDISPLAYINDEX");
            UserDataTableData entered = new UserDataTableData();
            AddValue(entered, reportId, stored[0]["FIELDID"], null, "K1", "Surgery");
            AddValue(entered, reportId, stored[1]["FIELDID"], "K1", "12", "Surgery");
            server.Get<UserDataTableFacade>().insertEntity(entered);

            DataTable loaded = server.Get<CaseReportFacade>().LoadReportDataSet(
                name, reportId, new DateTime(2026, 11, 1), new DateTime(2026, 12, 31), 0, "", "", "").Tables[name];
            Assert.Single(loaded.Rows);
            Assert.Equal("Surgery", loaded.Rows[0]["Office"]);
            Assert.Equal("12", loaded.Rows[0]["Cases"]);
        }

        [Fact]
        public void MedTechniqueWorkLoadIsSavedAndFoundByItemAndDate()
        {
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

            DataTable found = reports.FindByPrimaryKey(new ArrayList { item, day }).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal(12m, found.Rows[0]["ITEMVALUE"]);
        }

        private static void AddField(DataSet fields, string id, string caption, int index)
        {
            DataRow row = fields.Tables[0].NewRow();
            row["REPORTID"] = "0";
            row["FIELDID"] = id;
            row["FIELDNAME"] = caption;
            row["FIELDCHINESENAME"] = caption;
            row["FIELDNAMEDISPLAYINDEX"] = index;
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
            row["STARTDATE"] = new DateTime(2026, 12, 1);
            row["ENDDATE"] = new DateTime(2026, 12, 1);
            data.Tables[0].Rows.Add(row);
        }
    }
}
