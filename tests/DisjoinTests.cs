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
    /// <summary>Job 9: Disjoin, through the server's facades.</summary>
    [Collection("server")]
    public class DisjoinTests
    {
        private readonly ServerFixture server;

        public DisjoinTests(ServerFixture server)
        {
            this.server = server;
        }

        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(7);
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
            DataRow u = user.Tables["T_USERS"].NewRow();
            u["USERID"] = "new";
            u["USERNAME"] = "王医生" + office;
            u["OFFICEID"] = office;
            u["ROLE"] = "医生";
            user.Tables["T_USERS"].Rows.Add(u);
            UsersFacade users = server.Get<UsersFacade>();
            users.insertEntity(user);
            string doctorId = users.FindAll().Tables[0].Select("USERNAME='王医生" + office + "'")[0]["USERID"].ToString();

            DateTime day = new DateTime(2026, 12, 14);
            ArranageRecordData arrangement = new ArranageRecordData();
            DataRow a = arrangement.Tables["T_ARRANAGE_RECORD"].NewRow();
            a["OFFICEID"] = office;
            a["DOCTORID"] = doctorId;
            a["EXECDATE"] = day;
            a["WORKTYPE"] = "上午";
            a["REGISTMAX"] = 30;
            a["REGISTREMAIN"] = 30;
            arrangement.Tables["T_ARRANAGE_RECORD"].Rows.Add(a);
            ArranageRecordFacade arrangements = server.Get<ArranageRecordFacade>();
            arrangements.insertEntity(arrangement);

            DataRow[] found = arrangements.FindByTime(day, day).Tables[0].Select("OFFICEID='" + office + "'");
            Assert.Single(found);
            Assert.Equal("王医生" + office, found[0]["USERNAME"]);
            Assert.Equal("儿科" + office, found[0]["ARRANGEOFFICE"]);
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
                DataRow p = patient.Tables["T_PATIENT_INFO"].NewRow();
                p["DIAGNOSEID"] = office + order;
                p["PATIENTNAME"] = "排队病人" + order;
                patient.Tables["T_PATIENT_INFO"].Rows.Add(p);
                patients.insertEntity(patient);

                DataRow q = queue.Tables["F_SCHEDUL"].NewRow();
                q["COORDINATORID"] = office + order;
                q["REGISTERID"] = office + order;
                q["DIAGNOSEID"] = office + order;
                q["OFFICEID"] = office;
                q["DOCTORID"] = "-1";
                q["QUEUEDATE"] = DateTime.Today;
                q["QUEUEORDER"] = order;
                q["QUEUESTATE"] = "等待";
                q["SCHEDULTYPE"] = "普通";
                q["CANCELMARK"] = 0;
                queue.Tables["F_SCHEDUL"].Rows.Add(q);
            }
            SchedulFacade schedul = server.Get<SchedulFacade>();
            schedul.insertEntity(queue);

            DataTable waiting = schedul.ByOfficeQueryQueue(office, DateTime.Today).Tables["F_SCHEDUL"];
            Assert.Equal(2, waiting.Rows.Count);
            Assert.Equal("排队病人1", waiting.Rows[0]["PATIENTNAME"]);

            DataTable called = schedul.CallNext(office, "-1", "D" + office, DateTime.Today).Tables["F_SCHEDUL"];
            Assert.Single(called.Rows);
            Assert.Equal(office + "1", called.Rows[0]["REGISTERID"]);
            Assert.Equal("诊疗", called.Rows[0]["QUEUESTATE"]);
        }
    }
}
