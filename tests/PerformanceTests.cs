/*
 * Checks the performance facades against the shared server: rows go in through facades, or by
 * direct SQL for bonus gather details, and are read back. FORMSID and PARAMID are assigned on
 * save, so tests insert with a placeholder or none. They then find the real id again by a unique
 * clock-made tag or name before using it.
 */
using System;
using System.Data;
using BusinessFacade.His.EMRPAD;
using BusinessFacade.His.Performance;
using EntityData.His.EMRPAD;
using EntityData.His.Performance;
using Xunit;

namespace Tests
{
    /// <summary>Performance, through the server's facades.</summary>
    [Collection("server")]
    public class PerformanceTests
    {
        private readonly ServerFixture server;

        public PerformanceTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void BonusObjectIsAddedToAFormAndReadWithItsNames()
        {
            // The tag is at once the office id, the form class and the bonus object, tying the
            // three records together.
            string tag = "P" + DateTime.Now.Ticks % 10000000000L;
            TOfficeData office = new TOfficeData();
            office.Officeid = tag;
            office.Office = "Office " + tag;
            server.Get<TOfficeFacade>().Insert(office);

            FormsTitleFacade forms = server.Get<FormsTitleFacade>();
            FormsTitleData form = new FormsTitleData();
            DataRow title = form.Tables["PER_FORMS_TITLE"].NewRow();
            // FORMSID 0 on both title and head is a placeholder; the real id is read back through
            // FindTitle below.
            title["FORMSID"] = 0;
            title["FORMSNAME"] = "Form " + tag;
            title["FORMSCLASS"] = tag;
            form.Tables["PER_FORMS_TITLE"].Rows.Add(title);
            DataRow head = form.Tables["PER_FORMS_HEAD"].NewRow();
            head["FORMSID"] = 0;
            head["HEADID"] = 1;
            head["HEADNAME"] = "Head " + tag;
            form.Tables["PER_FORMS_HEAD"].Rows.Add(head);
            forms.insertEntity(form);
            // FindTitle is given the tag, which was set as FORMSCLASS.
            int formsId = Convert.ToInt32(forms.FindTitle(tag).Tables[0].Rows[0]["FORMSID"]);

            BonusObjectFacade objects = server.Get<BonusObjectFacade>();
            BonusObjectData input = new BonusObjectData();
            DataRow row = input.Tables["PER_BONUSOBJECT"].NewRow();
            // Object type 0 with the office id as BONUSOBJECT; the read below is expected to name
            // it from the office row.
            row["OBJECTTYPE"] = 0;
            row["FORMSID"] = formsId;
            row["HEADID"] = 1;
            row["BONUSOBJECT"] = tag;
            input.Tables["PER_BONUSOBJECT"].Rows.Add(row);
            objects.insertEntity(input);

            // The row is expected to carry the form, head and office names, none of which were
            // written to it.
            DataTable found = objects.GetBonusObjectInfoByObjectID(0, tag).Tables["PER_BONUSOBJECT"];
            Assert.Single(found.Rows);
            Assert.Equal("Form " + tag, found.Rows[0]["FORMSNAME"]);
            Assert.Equal("Head " + tag, found.Rows[0]["HEADNAME"]);
            Assert.Equal("Office " + tag, found.Rows[0]["BONUSOBJECTNAME"]);
        }

        [Fact]
        public void ParameterIsAddedListedAndFoundByKey()
        {
            ParametersFacade parameters = server.Get<ParametersFacade>();
            string name = "Param " + DateTime.Now.Ticks % 10000000000L;
            ParametersData input = new ParametersData();
            DataRow row = input.Tables["PER_PARAMETERS"].NewRow();
            row["PARAMNAME"] = name;
            row["PARAMSTYPE"] = "1";
            row["CONSULTVALUE"] = 95.5m;
            row["PARAMVALUE"] = "0.8";
            input.Tables["PER_PARAMETERS"].Rows.Add(row);
            parameters.insertEntity(input);

            // PARAMID is not set on input, so the new row is first found by its unique name.
            DataRow[] listed = parameters.FindAll().Tables["PER_PARAMETERS"].Select("PARAMNAME='" + name + "'");
            Assert.Single(listed);
            DataTable found = parameters.FindByPrimaryKey(listed[0]["PARAMID"]).Tables["PER_PARAMETERS"];
            Assert.Single(found.Rows);
            // CONSULTVALUE comes back as decimal 95.5, while PARAMVALUE stays the text "0.8".
            Assert.Equal(95.5m, found.Rows[0]["CONSULTVALUE"]);
            Assert.Equal("0.8", found.Rows[0]["PARAMVALUE"]);
        }

        [Fact]
        public void BonusGatherDetailsAreListedByTheirGathering()
        {
            string tag = "G" + DateTime.Now.Ticks % 10000000000L;
            // Rows go in as tag2 then tag1, both sharing FORMSNAME through @P1.
            ServerFixture.Put("INSERT INTO PER_BONUSGATHER_DETAIL (BONUSGATHERID,FORMSNAME) VALUES (@P0,@P1),(@P2,@P1)", tag + "2", tag, tag + "1");

            DataRow[] listed = server.Get<BonusGatherDetailFacade>().FindAll().Tables["PER_BONUSGATHER_DETAIL"].Select("FORMSNAME='" + tag + "'");
            // The listing is expected in BONUSGATHERID order, tag1 before tag2, the reverse of how
            // they were inserted.
            Assert.Equal(new object[] { tag + "1", tag + "2" }, new[] { listed[0]["BONUSGATHERID"], listed[1]["BONUSGATHERID"] });
        }

        [Fact]
        public void BonusGatherDetailsAreFoundByTheirFormsName()
        {
            string tag = "G" + DateTime.Now.Ticks % 10000000000L;
            ServerFixture.Put("INSERT INTO PER_BONUSGATHER_DETAIL (FORMSNAME,BONUSMONTH,BONUSOBJECTCODE,FORMSHEAD,BONUSSUM) VALUES (@P0,'202401','K1','H1','300')", tag);

            // The form name alone, cast to object, is expected to find the row.
            DataTable found = server.Get<BonusGatherDetailFacade>().FindByPrimaryKey((object)tag).Tables["PER_BONUSGATHER_DETAIL"];
            Assert.Single(found.Rows);
            Assert.Equal("300", found.Rows[0]["BONUSSUM"]);
        }
    }
}
