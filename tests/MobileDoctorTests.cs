/*
 * Checks the mobile-doctor facades against the shared server fixture. One test writes a tending
 * record through its facade and reads it back by key and by day. The other seeds patient, stay,
 * usage, frequency and order tables with ServerFixture.Put and then queries the drip list. Stay
 * ids take the ticks modulo ten billion, so each run uses fresh rows.
 */
using System;
using System.Data;
using BusinessFacade.His.MobileDoctor;
using EntityData.His.MobileDoctor;
using Xunit;

namespace Tests
{
    /// <summary>MobileDoctor, through the server's facades.</summary>
    [Collection("server")]
    public class MobileDoctorTests
    {
        private readonly ServerFixture server;

        public MobileDoctorTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void TendingRecordIsAddedAndReadBack()
        {
            MTendRecordFacade records = server.Get<MTendRecordFacade>();
            string inHosId = "MT" + DateTime.Now.Ticks % 10000000000L;
            DateTime day = new DateTime(2026, 12, 2);
            MTendRecordData record = new MTendRecordData();
            record.Inhosid = inHosId;
            record.Inhostimes = 1;
            record.Tendtime = day.AddHours(10);
            record.Tendday = day.AddHours(10);
            record.Tendtype = 0;
            record.Temperature = "37.2";
            record.Pulse = "80";
            record.Breath = "18";
            record.Bloodpressure = "120/80";
            record.Operatorid = "OP1";
            Assert.Equal(1, records.Insert(record));

            // The key is the stay id plus the exact tend time, 10:00 on the test day.
            MTendRecordData found = records.GetByPrimaryKey(inHosId, day.AddHours(10));
            Assert.Equal("37.2", found.Temperature);
            Assert.Equal("120/80", found.Bloodpressure);

            // Queried by stay, INHOSTIMES 1, the day at midnight and tend type 0, all matching the
            // inserted record, whose 10:00 time lies within that day.
            DataTable ofDay = records.GetDataSet(inHosId, 1, day, 0).Tables[0];
            Assert.Single(ofDay.Rows);
            Assert.Equal("80", ofDay.Rows[0]["PULSE"]);
        }

        [Fact]
        public void BothKindsDripListLeavesOutVoidedTemporaryOrders()
        {
            MobileDoctorFacade doctor = server.Get<MobileDoctorFacade>();
            string k = "TD" + DateTime.Now.Ticks % 10000000000L;
            DateTime day = new DateTime(2026, 12, 3);
            ServerFixture.Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,@P1)", k, "静滴病人" + k);
            // @P0 fills both INHOSID and DIAGNOSEID, tying the stay to the patient row above; the
            // usage and frequency rows reuse the same id.
            ServerFixture.Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,OFFICEBEDID,INHOSTIMES) VALUES (@P0,1,@P0,'01',1)", k);
            ServerFixture.Put("INSERT INTO C_MEDUSAGE (USAGEID,MEDUSAGE,TYPE) VALUES (@P0,'静脉滴注','静滴')", k);
            ServerFixture.Put("INSERT INTO C_PERFORMFREQ (FREQID,PERFORMFREQ,CHINESENAME) VALUES (@P0,'ST','立即')", k);
            for (int i = 0; i < 2; i++)
            {
                // order 1 is valid, order 2 was voided
                ServerFixture.Put("INSERT INTO C_TEMPMEDORD (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,DIAGNOSEID,USAGEID,FREQID,MEDORD,EXECTIMES,INVALIDMARK) VALUES (@P0,1,@P1,1,@P0,@P0,@P0,@P2,1,@P3)",
                    k, i + 1, i == 0 ? "生理盐水" : "葡萄糖", i);
                // Both orders get an execution at 09:00 on the test day, so only the void mark
                // tells them apart.
                ServerFixture.Put("INSERT INTO C_TEMPMEDORDEXEC (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTIMES,EXECDATE,ISCHARGE) VALUES (@P0,1,@P1,1,1,@P2,1)",
                    k, i + 1, day.AddHours(9));
            }

            // The window runs from the day's midnight to the next midnight and holds both 09:00
            // executions, yet the voided order must be left out.
            DataTable both = doctor.FindTransfusionInhosid(k, day, day.AddDays(1), 3, 0).Tables[0];
            Assert.Single(both.Rows);
            Assert.Equal("生理盐水", both.Rows[0]["MEDORD"]);
        }
    }
}
