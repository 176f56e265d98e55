/*
 * Round-trip tests for the delivery-room records: each test writes deliveries, babies or
 * antepartum check-ins through facades taken from the shared server fixture, then reads them back
 * by key, by filter, through a joined list or through a combined insert. No test removes its rows,
 * so each one builds its keys from the clock, which keeps them apart from rows left by earlier
 * runs. A delivery and its baby are linked only by carrying the same Childbirthid, and that shared
 * value is what the joined and per-birth queries match on.
 */
using System;
using System.Data;
using BusinessFacade.His.DeliveryRoom;
using EntityData.His.DeliveryRoom;
using Xunit;

namespace Tests
{
    /// <summary>DeliveryRoom, through the server's facades.</summary>
    [Collection("server")]
    public class DeliveryRoomTests
    {
        /// <summary>
        /// xUnit hands every class in the "server" collection the same ServerFixture instance, so
        /// all the facades come from one running server and database.
        /// </summary>
        private readonly ServerFixture server;

        public DeliveryRoomTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void DeliveryAndItsBabyAreRecordedAndReadBack()
        {
            // Substring(6) drops the first six digits of the tick count. For example, ticks
            // 638712345678901234 give "345678901234" and the key "B345678901234".
            string birthId = "B" + DateTime.Now.Ticks.ToString().Substring(6);
            DRDeliveryrecordData delivery = new DRDeliveryrecordData();
            delivery.Childbirthid = birthId;
            delivery.Fetalchildbirthway = "顺产";
            delivery.Fetalchildbirthtime = new DateTime(2026, 12, 10, 3, 20, 0);
            delivery.Deliveryorder = 1;
            delivery.Birthperson = "李助产";
            DRDeliveryrecordFacade deliveries = server.Get<DRDeliveryrecordFacade>();
            // Insert returns the number of rows written, so 1 means exactly one delivery row went
            // in.
            Assert.Equal(1, deliveries.Insert(delivery));

            DRBabyinfoData baby = new DRBabyinfoData();
            // The baby key is the birth key with a "Y" prefix, so each run's baby is just as
            // unique as its delivery.
            baby.Babyid = "Y" + birthId;
            baby.Childbirthid = birthId;
            baby.Sex = "女";
            baby.Birthweight = 3250;
            baby.Babybirth = new DateTime(2026, 12, 10, 3, 20, 0);
            DRBabyinfoFacade babies = server.Get<DRBabyinfoFacade>();
            Assert.Equal(1, babies.Insert(baby));

            Assert.Equal("顺产", deliveries.GetByPrimaryKey(birthId).Fetalchildbirthway);
            Assert.Equal(3250, babies.GetByPrimaryKey("Y" + birthId).Birthweight);
            // The filter is a raw SQL fragment that starts with " and" and is appended to the
            // query, so it has to use the table alias ddr for the delivery table.
            DataTable both = deliveries.GetDeliveryAndBabyList(" and ddr.CHILDBIRTHID='" + birthId + "'");
            Assert.Single(both.Rows);
            // One joined row carries columns of both tables: SEX comes from the baby and
            // BIRTHPERSON from the delivery.
            Assert.Equal("女", both.Rows[0]["SEX"]);
            Assert.Equal("李助产", both.Rows[0]["BIRTHPERSON"]);
            // This lookup returns a DataSet, and the baby is the first row of its first table.
            Assert.Equal("Y" + birthId, babies.GetBabyInfoByChildBirthID(birthId).Tables[0].Rows[0]["BABYID"]);
        }

        [Fact]
        public void DeliveriesAndBabiesAreListedWithTheColumnsTheirReadersRead()
        {
            string birthId = "L" + DateTime.Now.Ticks.ToString().Substring(6);
            DRDeliveryrecordData delivery = new DRDeliveryrecordData();
            delivery.Childbirthid = birthId;
            delivery.AFTERLKPDIAGNOSE1 = "胎膜早破";
            DRDeliveryrecordFacade deliveries = server.Get<DRDeliveryrecordFacade>();
            // Only AFTERLKPDIAGNOSE1 is set and the insert result is not checked; the assertions
            // below test whether the list readers fill this column.
            deliveries.Insert(delivery);
            DRBabyinfoData baby = new DRBabyinfoData();
            baby.Babyid = "Y" + birthId;
            baby.Childbirthid = birthId;
            DRBabyinfoFacade babies = server.Get<DRBabyinfoFacade>();
            babies.Insert(baby);
            baby.ISWARM = "是";
            // ISWARM is set only after the insert, so the value read back has to come from the
            // Update call.
            babies.Update(baby);

            Assert.Equal("胎膜早破", deliveries.Get("CHILDBIRTHID='" + birthId + "'")[0].AFTERLKPDIAGNOSE1);
            // GetAll returns every delivery, and Find picks out this run's row by its key.
            Assert.Equal("胎膜早破", deliveries.GetAll().Find(d => d.Childbirthid == birthId).AFTERLKPDIAGNOSE1);
            Assert.Equal("是", babies.Get("BABYID='Y" + birthId + "'")[0].ISWARM);
            Assert.Equal("是", babies.GetAll().Find(b => b.Babyid == "Y" + birthId).ISWARM);
        }

        [Fact]
        public void AntepartumCheckInWhoseAdmissionIsNotRecordedIsListedAndFound()
        {
            // Substring(8) keeps the last ten or eleven digits of the tick count, so this stay id
            // carries no letter prefix.
            string inHosId = DateTime.Now.Ticks.ToString().Substring(8);
            DRAntepartumcheckinData checkIn = new DRAntepartumcheckinData();
            checkIn.Inhosid = inHosId;
            checkIn.Currentinhosmark = 1;
            checkIn.Gestationperiod = DateTime.Today.AddDays(-70);
            checkIn.Invalidorigin = "产房";
            checkIn.Recorder = "张护士";
            checkIn.Recordingtime = DateTime.Now;
            DRAntepartumcheckinFacade checkIns = server.Get<DRAntepartumcheckinFacade>();
            Assert.Equal(1, checkIns.Insert(checkIn));

            string message;
            // No admission row is written for this stay, so the list has to find the check-in on
            // its own. The two empty strings and the null are the other arguments of this
            // overload.
            var listed = checkIns.GetAntepartumInfo(inHosId, "", "", out message, null);
            Assert.Single(listed);
            Assert.Equal("张护士", listed[0].Recorder);
            // The two-argument overload returns one check-in rather than a list.
            Assert.Equal("张护士", checkIns.GetAntepartumInfo(inHosId, null).Recorder);
        }

        [Fact]
        public void DeliveryWithAnAntepartumCheckInButNoFirstVisitIsRecordedWhole()
        {
            string birthId = "A" + DateTime.Now.Ticks.ToString().Substring(6);
            DRDeliveryrecordData delivery = new DRDeliveryrecordData();
            delivery.Childbirthid = birthId;
            DRBabyinfoData baby = new DRBabyinfoData();
            baby.Babyid = "Y" + birthId;
            baby.Childbirthid = birthId;
            DRAntepartumcheckinData checkIn = new DRAntepartumcheckinData();
            checkIn.Birthregistration = "R" + birthId;
            // The stay id is the birth key without its "A" prefix, for example "A345678901234"
            // gives "345678901234".
            checkIn.Inhosid = birthId.Substring(1);
            checkIn.Recorder = "张护士";
            // One call stores the delivery, the baby and the check-in, with the two null arguments
            // left empty. The assertions check that the rows after a null still get written.
            server.Get<DRDeliveryrecordFacade>().InserAll(delivery, null, baby, null, checkIn);

            Assert.Equal(birthId, server.Get<DRBabyinfoFacade>().GetByPrimaryKey("Y" + birthId).Childbirthid);
            // The check-in is keyed by its Birthregistration value, "R" plus the birth key.
            Assert.Equal("张护士", server.Get<DRAntepartumcheckinFacade>().GetByPrimaryKey("R" + birthId).Recorder);
        }
    }
}
