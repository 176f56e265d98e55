/*
 * Exercises the ErpPad facades that work on EntityList entities: doctor groups numbered from
 * MaxID, quality-control records saved together with a detail, and a record whose charge doctor is
 * changed through Update. The finders take SQL filter strings, and each test filters on ids of its
 * own. MaxID is read before each insert because the new group's id comes from it.
 */
using System;
using System.Collections;
using BusinessFacade.His.ErpPad;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>ErpPad, through the server's facades.</summary>
    [Collection("server")]
    public class ErpPadTests
    {
        private readonly ServerFixture server;

        public ErpPadTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void DoctorGroupIsAddedAndListed()
        {
            TDoctorGroupFacade groups = server.Get<TDoctorGroupFacade>();
            // MaxID hands out the next group id as a numeric string.
            string id = groups.MaxID;
            TDoctorGroupData group = new TDoctorGroupData();
            group.Groupid = id;
            group.Groupname = "Ward team " + id;
            group.Officeid = "0301";
            Assert.Equal(1, groups.Insert(group));

            // After the insert MaxID has moved on by one, for example "41" becomes "42"; int.Parse
            // throws if the id is not numeric.
            Assert.Equal((int.Parse(id) + 1).ToString(), groups.MaxID);
            EntityList<TDoctorGroupData> listed = groups.Get("OFFICEID='0301' AND GROUPID='" + id + "'");
            Assert.Single(listed);
            Assert.Equal("Ward team " + id, listed[0].Groupname);
        }

        [Fact]
        public void QualityCheckIsRecordedAndRead()
        {
            string inhosid = "Q" + DateTime.Now.Ticks;
            ENewpadqualityctrlRecordData record = new ENewpadqualityctrlRecordData();
            // The placeholder 新增 is not kept: the stored record and detail get a generated
            // 10-character id, checked below.
            record.Qrecordid = "新增";
            record.Inhosid = inhosid;
            record.Inhostimes = 1;
            record.Checkestatus = 1;
            ENewpadqualityctrlDetailData detail = new ENewpadqualityctrlDetailData();
            detail.Qdetailid = "新增";
            detail.Questioncontent = "Signature missing";
            detail.Checkdate = new DateTime(2026, 12, 2);
            detail.Askmegdate = new DateTime(2026, 12, 2);
            // Record and detail go in through one call.
            server.Get<ENewpadqualityctrlRecordFacade>().UpdateQualityCtrl(record, detail);

            EntityList<ENewpadqualityctrlRecordData> found = server.Get<ENewpadqualityctrlRecordFacade>().Get("INHOSID='" + inhosid + "'");
            Assert.Single(found);
            Assert.Equal(10, found[0].Qrecordid.Length);
            // Details are found by inpatient id and stay count 1, and must carry the record's
            // generated id.
            EntityList<ENewpadqualityctrlDetailData> details = server.Get<ENewpadqualityctrlDetailFacade>().FindByPrimaryKey(new ArrayList { inhosid, 1 });
            Assert.Single(details);
            Assert.Equal(found[0].Qrecordid, details[0].Qrecordid);
            Assert.Equal("Signature missing", details[0].Questioncontent);
        }

        [Fact]
        public void QualityRecordTakesAnotherChargeDoctor()
        {
            string id = "Q" + DateTime.Now.Ticks;
            ENewpadqualityctrlRecordFacade records = server.Get<ENewpadqualityctrlRecordFacade>();
            ENewpadqualityctrlRecordData record = new ENewpadqualityctrlRecordData();
            record.Qrecordid = id;
            record.Inhosid = id;
            record.Chargedoctorid = "D1";
            records.Insert(record);

            record.Chargedoctorid = "D2";
            // Update reports one row written.
            Assert.Equal(1, records.Update(record));
            Assert.Single(records.Get("QRECORDID='" + id + "' AND CHARGEDOCTORID='D2'"));
            Assert.Equal("D2", records.GetByPrimaryKey(id).Chargedoctorid);
        }
    }
}
