using System;
using System.Data;
using BusinessFacade.His.Clinic;
using EntityData.His.Clinic;
using Xunit;

namespace Tests
{
    /// <summary>Job 4: Clinic, through the server's facades.</summary>
    [Collection("server")]
    public class ClinicTests
    {
        private readonly ServerFixture server;

        public ClinicTests(ServerFixture server)
        {
            this.server = server;
        }

        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        [Fact]
        public void SickTypeIsAddedFoundByKeyAndListed()
        {
            SickTypeFacade sickTypes = server.Get<SickTypeFacade>();
            string id = "S" + Key();
            SickTypeData input = new SickTypeData();
            DataRow row = input.Tables["D_SICKTYPE"].NewRow();
            row["SICKTYPEID"] = id;
            row["CODENO"] = id;
            row["SPELLNO"] = "GXY";
            row["SICKTYPE"] = "高血压 " + id;
            input.Tables["D_SICKTYPE"].Rows.Add(row);
            sickTypes.insertEntity(input);

            Assert.Equal("高血压 " + id, sickTypes.FindByPrimaryKey(id).Tables["D_SICKTYPE"].Rows[0]["SICKTYPE"]);
            DataRow[] listed = sickTypes.FindAll().Tables["D_SICKTYPE"].Select("SICKTYPEID='" + id + "'");
            Assert.Single(listed);
            Assert.Equal("GXY", listed[0]["SPELLNO"]);
        }
    }
}
