using System;
using System.Data;
using BusinessFacade.His.ClinicDoctor;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>Job 5: ClinicDoctor, through the server's facades.</summary>
    [Collection("server")]
    public class ClinicDoctorTests
    {
        private readonly ServerFixture server;

        public ClinicDoctorTests(ServerFixture server)
        {
            this.server = server;
        }

        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        [Fact]
        public void DiagnosisIsAddedAndReadByItsOffice()
        {
            T_DIAGNOSEFacade diagnoses = server.Get<T_DIAGNOSEFacade>();
            string office = "内科" + Key();
            T_DIAGNOSEData input = new T_DIAGNOSEData();
            DataRow row = input.Tables["T_DIAGNOSE"].NewRow();
            row["CODENO"] = "new";
            row["SPELLNO"] = "GM";
            row["SICKNESSNAME"] = "感冒";
            row["ICD"] = "J00";
            row["OFFICE"] = office;
            row["SPECIAL"] = "否";
            input.Tables["T_DIAGNOSE"].Rows.Add(row);
            diagnoses.insertEntity(input);

            DataTable found = diagnoses.FindAllbyOddicewu(office).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal("感冒", found.Rows[0]["SICKNESSNAME"]);
            string codeNo = found.Rows[0]["CODENO"].ToString();
            Assert.Equal(10, codeNo.Length);
            Assert.Equal("J00", diagnoses.FindByPrimaryKey(codeNo).Tables["T_DIAGNOSE"].Rows[0]["ICD"]);
        }

        [Fact]
        public void QueueTicketIsInsertedListedAndCountsForItsRoomsMaximum()
        {
            string office = "B" + Key();
            CLINICMtReserveData reserve = new CLINICMtReserveData();
            reserve.Officeid = office;
            reserve.Examinename = "彩超室";
            reserve.Diagnoseid = "D" + office;
            reserve.Reservestarttime = DateTime.Today.AddHours(9);
            string reserveId = server.Get<CLINICMtReserveFacade>().MyInsert(reserve);

            CLINICMtQueueFacade queues = server.Get<CLINICMtQueueFacade>();
            CLINICMtQueueData ticket = new CLINICMtQueueData();
            ticket.Reserveid = reserveId;
            ticket.Queueno = 7;
            ticket.Priority = 1;
            ticket.QueueDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Equal(1, queues.Insert(ticket));

            CLINICMtQueueData listed = null;
            foreach (CLINICMtQueueData q in queues.GetAll()) if (q.Reserveid == reserveId) listed = q;
            Assert.NotNull(listed);
            Assert.Equal(7, listed.Queueno);
            Assert.Equal("7", queues.GetMaxQueueNoByOfiiceIDAndExamineName(office, "彩超室", DateTime.Today.ToString("yyyy-MM-dd")));
        }
    }
}
