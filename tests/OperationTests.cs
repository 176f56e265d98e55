using System;
using System.Data;
using BusinessFacade.His.Operation;
using EntityData.His.Operation;
using Xunit;

namespace Tests
{
    /// <summary>Job 22: Operation, through the server's facades.</summary>
    [Collection("server")]
    public class OperationTests
    {
        private readonly ServerFixture server;

        public OperationTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void OperationIsRegisteredFoundByKeyAndMarkedDone()
        {
            OPerationRegisterFacade register = server.Get<OPerationRegisterFacade>();
            string no = "OP" + DateTime.Now.Ticks % 10000000000L;
            OPerationRegisterData input = new OPerationRegisterData();
            DataRow row = input.Tables["O_OPERATIONREGISTER"].NewRow();
            row["OPERATIONCHECKNO"] = "C" + no;
            row["OPERATIONNO"] = no;
            row["INHOSID"] = "IH" + no;
            row["PATIENTNAME"] = "Patient " + no;
            row["AGE"] = 42m;
            row["HOCUSTYPE"] = "General";
            row["REGISTERDATE"] = new DateTime(2026, 12, 3, 9, 0, 0);
            input.Tables["O_OPERATIONREGISTER"].Rows.Add(row);
            register.insertEntity(input);

            DataTable found = register.FindByPrimaryKey("C" + no).Tables["O_OPERATIONREGISTER"];
            Assert.Single(found.Rows);
            Assert.Equal("Patient " + no, found.Rows[0]["PATIENTNAME"]);
            Assert.Equal(42m, found.Rows[0]["AGE"]);

            register.UpdateOperationSate(no);
            DataRow[] done = register.FindAllByOperationNO(no).Tables["O_OPERATIONREGISTER"].Select("OPERATIONNO='" + no + "'");
            Assert.Single(done);
            Assert.Equal("2", done[0]["OPERATIONSATE"]);
        }
    }
}
