/*
 * Exercises the Disjoin facades for doctor arrangements, patient queues and schedule limits
 * through the shared server fixture. Each test writes rows under an office key of its own built
 * from the clock, reads them back through a facade finder, and filters the result by that key, so
 * rows left by other tests do not disturb the counts. Row fills any typed dataset from alternating
 * column names and values and returns the added row.
 */
using System;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.Disjoin;
using BusinessFacade.His.EMRPAD;
using EntityData.His.Common;
using EntityData.His.Disjoin;
using EntityData.His.EMRPAD;
using Xunit;

namespace Tests
{
    /// <summary>Disjoin, through the server's facades.</summary>
    [Collection("server")]
    public class DisjoinTests
    {
        /// <summary>
        /// The "server" collection fixture that xUnit injects into the constructor; tests take
        /// facades from it with Get&lt;T&gt;.
        /// </summary>
        private readonly ServerFixture server;

        public DisjoinTests(ServerFixture server)
        {
            this.server = server;
        }

        private static string Key()
        {
            // Drops the leading seven digits of the tick count and keeps the fast-changing tail,
            // so prefixed office ids differ between runs.
            return DateTime.Now.Ticks.ToString().Substring(7);
        }

        private static DataRow Row(DataSet data, string table, params object[] columnsAndValues)
        {
            DataRow row = data.Tables[table].NewRow();
            // Arguments alternate column name and value; an odd count throws at columnsAndValues[i
            // + 1].
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            data.Tables[table].Rows.Add(row);
            return row;
        }

        [Fact]
        public void DoctorsArrangementIsFoundByTime()
        {
            string office = "A" + Key();
            TOfficeData room = new TOfficeData();
            room.Officeid = office;
            room.Office = "儿科" + office;
            server.Get<TOfficeFacade>().Insert(room);

            UsersData user = new UsersData();
            // USERID "new" is not the id that gets stored, so the generated id is looked up
            // afterwards by the unique user name.
            Row(user, "T_USERS", "USERID", "new", "USERNAME", "王医生" + office, "OFFICEID", office, "ROLE", "医生");
            UsersFacade users = server.Get<UsersFacade>();
            users.insertEntity(user);
            string doctorId = users.FindAll().Tables[0].Select("USERNAME='王医生" + office + "'")[0]["USERID"].ToString();

            DateTime day = new DateTime(2026, 12, 14);
            ArranageRecordData arrangement = new ArranageRecordData();
            Row(arrangement, "T_ARRANAGE_RECORD", "OFFICEID", office, "DOCTORID", doctorId, "EXECDATE", day, "WORKTYPE", "上午", "REGISTMAX", 30,
                "REGISTREMAIN", 30);
            ArranageRecordFacade arrangements = server.Get<ArranageRecordFacade>();
            arrangements.insertEntity(arrangement);

            // FindByTime with the same day as both bounds must include that day; the select
            // narrows the result to this test's office.
            DataRow[] found = arrangements.FindByTime(day, day).Tables[0].Select("OFFICEID='" + office + "'");
            Assert.Single(found);
            Assert.Equal("王医生" + office, found[0]["USERNAME"]);
            Assert.Equal("儿科" + office, found[0]["ARRANGEOFFICE"]);
            // The two following days hold no arrangement for this office.
            Assert.Empty(arrangements.FindByTime(day.AddDays(1), day.AddDays(2)).Tables[0].Select("OFFICEID='" + office + "'"));
        }

        [Fact]
        public void QueueIsListedForItsOfficeAndTheFirstWaitingPatientIsCalled()
        {
            string office = "Q" + Key();
            PatientInfoFacade patients = server.Get<PatientInfoFacade>();
            SchedulData queue = new SchedulData();
            for (int order = 1; order <= 2; order++)
            {
                PatientInfoData patient = new PatientInfoData();
                Row(patient, "T_PATIENT_INFO", "DIAGNOSEID", office + order, "PATIENTNAME", "排队病人" + order);
                patients.insertEntity(patient);

                // Two waiting entries with QUEUEORDER 1 and 2 under one office and doctor "-1";
                // the same key plus order serves as coordinator, register and patient id.
                Row(queue, "F_SCHEDUL", "COORDINATORID", office + order, "REGISTERID", office + order, "DIAGNOSEID", office + order,
                    "OFFICEID", office, "DOCTORID", "-1", "QUEUEDATE", DateTime.Today, "QUEUEORDER", order, "QUEUESTATE", "等待", "SCHEDULTYPE", "普通",
                    "CANCELMARK", 0);
            }
            SchedulFacade schedul = server.Get<SchedulFacade>();
            schedul.insertEntity(queue);

            DataTable waiting = schedul.ByOfficeQueryQueue(office, DateTime.Today).Tables["F_SCHEDUL"];
            Assert.Equal(2, waiting.Rows.Count);
            // The queue comes back in QUEUEORDER, so patient 1 is first.
            Assert.Equal("排队病人1", waiting.Rows[0]["PATIENTNAME"]);

            // CallNext takes the lowest waiting order, registration office + "1", and returns it
            // with its state switched to 诊疗.
            DataTable called = schedul.CallNext(office, "-1", "D" + office, DateTime.Today).Tables["F_SCHEDUL"];
            Assert.Single(called.Rows);
            Assert.Equal(office + "1", called.Rows[0]["REGISTERID"]);
            Assert.Equal("诊疗", called.Rows[0]["QUEUESTATE"]);
        }

        [Fact]
        public void DoctorOnDutyIsFoundByOfficeDayAndShift()
        {
            string office = "R" + Key();
            // The user is inserted directly so the arrangement's DOCTORID, equal to the office
            // key, has a name to join to.
            ServerFixture.Put("INSERT INTO T_USERS (USERID,USERNAME) VALUES (@P0,@P1)", office, "赵医生" + office);
            DateTime day = new DateTime(2026, 12, 15);
            ArranageRecordData arrangement = new ArranageRecordData();
            Row(arrangement, "T_ARRANAGE_RECORD", "OFFICEID", office, "DOCTORID", office, "EXECDATE", day, "WORKTYPE", "下午", "FLAG", "正常");
            ArranageRecordFacade arrangements = server.Get<ArranageRecordFacade>();
            arrangements.insertEntity(arrangement);

            // Found by office, day and shift; the shift string must match the stored one.
            DataTable found = arrangements.FindArranageDoctorInfo(office, day, "下午").Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal("赵医生" + office, found.Rows[0]["USERNAME"]);
        }

        [Fact]
        public void ScheduleLimitIsFoundByItsOffice()
        {
            string office = "M" + Key();
            ScheculMaxData limit = new ScheculMaxData();
            Row(limit, "F_SCHECUL_MAX", "OFFICEID", office, "DOCTORID", "D" + office, "SCHEDULTYPE", "1", "DATE", new DateTime(2026, 12, 16), "MAX", 7);
            ScheculMaxFacade limits = server.Get<ScheculMaxFacade>();
            limits.insertEntity(limit);

            // FindByPrimaryKey takes the office id alone.
            DataTable found = limits.FindByPrimaryKey(office).Tables["F_SCHECUL_MAX"];
            Assert.Single(found.Rows);
            Assert.Equal(7, Convert.ToInt32(found.Rows[0]["MAX"]));
        }
    }
}
