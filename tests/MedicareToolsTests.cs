/*
 * Adds one county to the medicare dictionary through the server's facade and reads it back by key,
 * by a condition and in the full listing.
 */
using System;
using BusinessFacade.His.MedicareTools;
using EntityData.His.MedicareTools;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>MedicareTools, through the server's facades.</summary>
    [Collection("server")]
    public class MedicareToolsTests
    {
        private readonly ServerFixture server;

        public MedicareToolsTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CountyIsAddedFoundByKeyAndListedWhileEnabled()
        {
            INhDictCountyFacade counties = server.Get<INhDictCountyFacade>();
            // The modulo keeps the last eleven digits of the tick count, so the id is C followed
            // by at most eleven digits.
            string id = "C" + DateTime.Now.Ticks % 100000000000L;
            INhDictCountyData county = new INhDictCountyData();
            county.CountyID = id;
            county.SerialNo = 7;
            county.CountyName = "County " + id;
            county.Name_Pyjm = "XQ";
            county.DiscountRate = 0.85m;
            county.Is_Enable = 1;
            county.CreateDate = new DateTime(2026, 12, 1);
            Assert.Equal(1, counties.Insert(county));

            INhDictCountyData found = counties.GetByPrimaryKey(id);
            Assert.Equal("County " + id, found.CountyName);
            Assert.Equal(0.85m, found.DiscountRate);

            // The condition is appended to the facade's own query, so it starts with AND and names
            // the column through alias A.
            EntityList<INhDictCountyData> listed = counties.Get(" AND A.COUNTYID='" + id + "'");
            Assert.Single(listed);
            Assert.Equal(7, listed[0].SerialNo);
            // With Is_Enable set to 1, GetAll is expected to include the new county.
            Assert.Contains(counties.GetAll(), c => c.CountyID == id);
        }
    }
}
