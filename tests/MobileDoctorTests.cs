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

            // The key is the stay id with the exact tending time, so the lookup repeats the 10:00
            // of Tendtime.
            MTendRecordData found = records.GetByPrimaryKey(inHosId, day.AddHours(10));
            Assert.Equal("37.2", found.Temperature);
            Assert.Equal("120/80", found.Bloodpressure);

            // Inhostimes 1 and type 0 are passed as entered, with the bare date. The row, tended
            // at 10:00, must still be found for that day.
            DataTable ofDay = records.GetDataSet(inHosId, 1, day, 0).Tables[0];
            Assert.Single(ofDay.Rows);
            Assert.Equal("80", ofDay.Rows[0]["PULSE"]);
        }
    }
}
