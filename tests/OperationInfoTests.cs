/*
 * Adds an operating room through the server's facade, changes its state, and reads it back both by
 * its two-part key and in the full listing.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.OperationInfo;
using EntityData.His.OperationInfo;
using Xunit;

namespace Tests
{
    /// <summary>OperationInfo, through the server's facades.</summary>
    [Collection("server")]
    public class OperationInfoTests
    {
        private readonly ServerFixture server;

        public OperationInfoTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void OperatingRoomIsAddedReadAndItsStateChanged()
        {
            O_OPERATIONSPACEFacade rooms = server.Get<O_OPERATIONSPACEFacade>();
            string office = "OF" + DateTime.Now.Ticks % 10000000000L;
            O_OPERATIONSPACEData input = new O_OPERATIONSPACEData();
            DataRow row = input.Tables["O_OPERATIONSPACE"].NewRow();
            row["OFFICEID"] = office;
            row["OPERATIONSPACE"] = "Room 3";
            row["SPACESATE"] = 0;
            input.Tables["O_OPERATIONSPACE"].Rows.Add(row);
            rooms.insertEntity(input);

            // The row in the same dataset is changed and sent back, so the update carries the same
            // office and room name as the insert.
            row["SPACESATE"] = 1;
            rooms.updateEntity(input);

            // The key is passed as a list of office id followed by room name, and a single row
            // with state 1 is expected.
            DataTable found = rooms.FindByPrimaryKey(new ArrayList { office, "Room 3" }).Tables["O_OPERATIONSPACE"];
            Assert.Single(found.Rows);
            Assert.Equal(1, found.Rows[0]["SPACESATE"]);
            Assert.Single(rooms.FindAll().Tables["O_OPERATIONSPACE"].Select("OFFICEID='" + office + "'"));
        }
    }
}
