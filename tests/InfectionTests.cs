using System;
using System.Data;
using BusinessFacade.His.Infection;
using EntityData.His.Infection;
using Xunit;

namespace Tests
{
    /// <summary>Job 14: Infection, through the server's facades.</summary>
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
            DataRow row = input.Tables["IF_OCCUPATION"].NewRow();
            row["OCCUPATIONID"] = 0;
            row["OCCUPATIONNAME"] = name;
            row["STATE"] = 0;
            input.Tables["IF_OCCUPATION"].Rows.Add(row);
            occupations.insertEntity(input);

            DataRow[] listed = occupations.FindAll().Tables["IF_OCCUPATION"].Select("OCCUPATIONNAME='" + name + "'");
            Assert.Single(listed);
            DataTable found = occupations.FindByPrimaryKey(listed[0]["OCCUPATIONID"]).Tables["IF_OCCUPATION"];
            Assert.Equal(name, found.Rows[0]["OCCUPATIONNAME"]);
        }
    }
}
