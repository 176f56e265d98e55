using System;
using BusinessFacade.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;
using Xunit;

namespace Tests
{
    /// <summary>Job 16: MedicalMaterialFull, through the server's facades.</summary>
    [Collection("server")]
    public class MedicalMaterialFullTests
    {
        private readonly ServerFixture server;

        public MedicalMaterialFullTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void SupplierIsAddedAndRead()
        {
            MMSupplierFacade suppliers = server.Get<MMSupplierFacade>();
            string id = "S" + DateTime.Now.Ticks;
            MMSupplierData supplier = new MMSupplierData();
            supplier.Supplierid = id;
            supplier.Suppliername = "Gauze Co " + id;
            supplier.Isdisable = 0;
            supplier.Createdatetime = new DateTime(2026, 12, 1);
            Assert.Equal(1, suppliers.Insert(supplier));

            MMSupplierData found = suppliers.GetByPrimaryKey(id);
            Assert.Equal("Gauze Co " + id, found.Suppliername);
            Assert.Equal(new DateTime(2026, 12, 1), found.Createdatetime);
        }
    }
}
