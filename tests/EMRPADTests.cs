using System;
using BusinessFacade.His.EMRPAD;
using EntityData.His.EMRPAD;
using Xunit;

namespace Tests
{
    /// <summary>Job 11: EMRPAD, through the server's facades.</summary>
    [Collection("server")]
    public class EMRPADTests
    {
        private readonly ServerFixture server;

        public EMRPADTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void PadTypeIsAddedAndRead()
        {
            EPadtype_EMRFacade types = server.Get<EPadtype_EMRFacade>();
            string id = "T" + (DateTime.Now.Ticks / 10000 % 100000);
            EPadtypeData type = new EPadtypeData();
            type.Padnameid = id;
            type.Padname = "Admission note " + id;
            type.Padtypeid = "TYPE" + id;
            type.Allowmanypad = 1;
            type.Padnameorder = 3;
            Assert.Equal(1, types.Insert(type));

            EPadtypeData found = types.GetByPrimaryKey(id);
            Assert.Equal("Admission note " + id, found.Padname);
            Assert.Equal(3, found.Padnameorder);
            Assert.Single(types.Get("PADTYPEID='TYPE" + id + "'"));
        }
    }
}
