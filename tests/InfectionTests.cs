/*
 * Runs the infection facades on the server. One test adds an occupation and finds it again. The
 * other files a report card together with its patient, an occupation link and the reference rows
 * the card points at, then reads the card back by report id, by occupation and by time window. One
 * tick-based id ties these values together, serving as card code, diagnose id and reference keys.
 */
using System;
using System.Data;
using BusinessFacade.His.Infection;
using EntityData.His.Common;
using EntityData.His.Infection;
using Sylatro.Data;
using Xunit;
using static Tests.ServerFixture;

namespace Tests
{
    /// <summary>Infection, through the server's facades.</summary>
    [Collection("server")]
    public class InfectionTests
    {
        private readonly ServerFixture server;

        public InfectionTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void OccupationIsAddedAndListed()
        {
            OccupationFacade occupations = server.Get<OccupationFacade>();
            string name = "Nurse " + DateTime.Now.Ticks;
            OccupationData input = new OccupationData();
            // The dataset's IF_OCCUPATION table supplies the columns; OCCUPATIONID is written as
            // 0, and the row is later found by its unique name rather than by that id.
            DataRow row = input.Tables["IF_OCCUPATION"].NewRow();
            row["OCCUPATIONID"] = 0;
            row["OCCUPATIONNAME"] = name;
            row["STATE"] = 0;
            input.Tables["IF_OCCUPATION"].Rows.Add(row);
            occupations.insertEntity(input);

            DataRow[] listed = occupations.FindAll().Tables["IF_OCCUPATION"].Select("OCCUPATIONNAME='" + name + "'");
            Assert.Single(listed);
            // The key looked up is the id read from the listing, not the 0 that was written.
            DataTable found = occupations.FindByPrimaryKey(listed[0]["OCCUPATIONID"]).Tables["IF_OCCUPATION"];
            Assert.Equal(name, found.Rows[0]["OCCUPATIONNAME"]);
        }

        [Fact]
        public void ReportCardIsFiledAndRead()
        {
            OccupationFacade occupations = server.Get<OccupationFacade>();
            string id = "IF" + DateTime.Now.Ticks;
            OccupationData occupation = new OccupationData();
            DataRow row = occupation.Tables["IF_OCCUPATION"].NewRow();
            row["OCCUPATIONID"] = 0;
            row["OCCUPATIONNAME"] = "Farmer " + id;
            row["STATE"] = 0;
            occupation.Tables["IF_OCCUPATION"].Rows.Add(row);
            occupations.insertEntity(occupation);
            object occupationId = occupations.FindAll().Tables["IF_OCCUPATION"].Select("OCCUPATIONNAME='Farmer " + id + "'")[0]["OCCUPATIONID"];

            PatientInfoData patient = new PatientInfoData();
            row = patient.Tables["T_PATIENT_INFO"].NewRow();
            row["DIAGNOSEID"] = id;
            row["PATIENTNAME"] = "Wang Fang";
            row["SEX"] = "F";
            row["ACCESSIONTIME"] = new DateTime(2026, 12, 3);
            patient.Tables["T_PATIENT_INFO"].Rows.Add(row);
            InfectionReportCardData card = new InfectionReportCardData();
            row = card.Tables["IF_INFECTIONREPORTCARD"].NewRow();
            row["REPORTTYPE"] = "1";
            row["INFECTIONTYPE"] = "2";
            row["CARDCODE"] = id;
            row["DIAGNOSEDATE"] = new DateTime(2026, 12, 3);
            row["BETAKENBADDATE"] = new DateTime(2026, 12, 2);
            row["STATE"] = 0;
            row["REPORTSTATE"] = "1";
            // The same id fills the province, city, operator, doctor and diagnose columns,
            // matching the patient's DIAGNOSEID and the reference rows put in below.
            foreach (string column in new[] { "PROVINCEID", "CITYID", "OPERATORID", "REPORTDOCTORID", "DIAGNOSEID" }) row[column] = id;
            card.Tables["IF_INFECTIONREPORTCARD"].Rows.Add(row);
            // Put writes the rows these ids refer to straight into the database, outside the
            // server; the USERNAME read back later comes from the T_USERS row made here.
            Put("INSERT INTO T_PROVINCE (PROVINCEID) VALUES (@P0)", id);
            Put("INSERT INTO T_CITY (CITYID) VALUES (@P0)", id);
            Put("INSERT INTO T_OPERATOR (OPERATORID,OPERATORNAME) VALUES (@P0,'Li Na')", id);
            Put("INSERT INTO T_USERS (USERID,USERNAME) VALUES (@P0,'Dr Zhao')", id);
            DataSet sufferOccupation = new DataSet();
            // A plain DataSet carries the occupation link; its REPORTID is 0 here, yet the
            // occupation is later expected to be linked to the filed report.
            sufferOccupation.Tables.Add("IF_SUFFEROCCUPATION").Columns.Add("OCCUPATIONID", typeof(int));
            sufferOccupation.Tables[0].Columns.Add("REPORTID", typeof(int));
            sufferOccupation.Tables[0].Rows.Add(occupationId, 0);
            InfectionReportCardFacade cards = server.Get<InfectionReportCardFacade>();
            cards.InsertReport(card, patient, new SufferCaseData(), sufferOccupation, new SufferILLData());

            // The report just filed is taken to be the one with the highest report id.
            int reportId = cards.FindMaxReportID();
            DataSet found = cards.FindEvery(reportId.ToString());
            Assert.Equal(id, found.Tables["IF_INFECTIONREPORTCARD"].Rows[0]["CARDCODE"]);
            Assert.Equal("Wang Fang", found.Tables["IF_INFECTIONREPORTCARD"].Rows[0]["PATIENTNAME"]);
            DataRow[] linked = occupations.FindByReportID(reportId).Tables["IF_OCCUPATION"].Select("OCCUPATIONID=" + occupationId);
            // SEL is expected to be 1 for the occupation linked to this report.
            Assert.Equal(1, Convert.ToInt32(linked[0]["SEL"]));

            // The filed card, by the month it was taken ill in, its report state and its state.
            DataRow[] inMonth = cards.FindByTimeAndType("2026-12-01", "2027-01-01", 1, 0).Tables["IF_INFECTIONREPORTCARD"].Select("CARDCODE='" + id + "'");
            Assert.Single(inMonth);
            Assert.Equal("Dr Zhao", inMonth[0]["USERNAME"]);
            // The same window asked with report state 2 must not list the card, because it was
            // filed with report state 1.
            Assert.Empty(cards.FindByTimeAndType("2026-12-01", "2027-01-01", 2, 0).Tables["IF_INFECTIONREPORTCARD"].Select("CARDCODE='" + id + "'"));
        }
    }
}
