/*
 * Exercises the medical-material facades through the shared server fixture. Each test builds
 * entity objects, writes them with a facade's Insert, Update or Save, and reads them back by
 * primary key or by a where-clause string. Keys join a test-specific prefix to DateTime.Now.Ticks,
 * so rows left by earlier runs in the same database do not collide with new ones.
 */
using System;
using BusinessFacade.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>MedicalMaterialFull, through the server's facades.</summary>
    [Collection("server")]
    public class MedicalMaterialFullTests
    {
        /// <summary>
        /// xUnit injects this from the "server" collection, so the same fixture instance is shared
        /// with the other classes in that collection.
        /// </summary>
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
            // Insert is expected to return 1 for the single supplier record written.
            Assert.Equal(1, suppliers.Insert(supplier));

            MMSupplierData found = suppliers.GetByPrimaryKey(id);
            Assert.Equal("Gauze Co " + id, found.Suppliername);
            // Checks that the creation date survives the round trip, not just the text fields.
            Assert.Equal(new DateTime(2026, 12, 1), found.Createdatetime);

            GoodsInformationFacade goods = server.Get<GoodsInformationFacade>();
            GoodsInformationData item = new GoodsInformationData();
            item.Goodsid = "G" + id;
            item.Goodsno = "N" + id;
            item.Goodsname = "Gauze 10cm";
            item.Unit = "roll";
            item.Purchaseprice = 3.5m;
            // The goods item carries the supplier id as its manufacturer number, which gives the
            // where-clause query below a value no other row shares.
            item.Manufacturerno = id;
            Assert.Equal(1, goods.Insert(item));
            GoodsInformationData foundItem = goods.GetByPrimaryKey("G" + id);
            Assert.Equal("Gauze 10cm", foundItem.Goodsname);
            Assert.Equal(3.5m, foundItem.Purchaseprice);
            // Get takes a raw condition built by string concatenation, and Assert.Single requires
            // exactly one match for this run's id.
            Assert.Single(goods.Get("MANUFACTURERNO='" + id + "'"));
        }

        [Fact]
        public void AttachmentListSavesAnEditedAttachmentAndTheNewOneAfterIt()
        {
            MMAttachmentinfoFacade attachments = server.Get<MMAttachmentinfoFacade>();
            string id = "A" + DateTime.Now.Ticks;
            MMAttachmentinfoData registration = new MMAttachmentinfoData();
            registration.Attachmentid = id + "1";
            registration.Attachmentname = "Registration 2025";
            registration.Relationid = id;
            attachments.Insert(registration);

            // The list mixes a record fetched from the store and then edited with a brand-new one,
            // so one Save call must update the first and insert the second.
            EntityList<MMAttachmentinfoData> list = new EntityList<MMAttachmentinfoData>();
            MMAttachmentinfoData edited = attachments.GetByPrimaryKey(id + "1");
            edited.Attachmentname = "Registration 2026";
            list.Add(edited);
            MMAttachmentinfoData added = new MMAttachmentinfoData();
            added.Attachmentid = id + "2";
            added.Attachmentname = "Certificate";
            added.Relationid = id;
            list.Add(added);
            attachments.Save(list);

            Assert.Equal("Registration 2026", attachments.GetByPrimaryKey(id + "1").Attachmentname);
            // Two rows under the shared Relationid show the new attachment was inserted rather
            // than replacing the edited one.
            Assert.Equal(2, attachments.Get("RELATIONID='" + id + "'").Count);
        }

        [Fact]
        public void RenamedAttachmentKeepsItsFile()
        {
            MMAttachmentinfoFacade attachments = server.Get<MMAttachmentinfoFacade>();
            string id = "F" + DateTime.Now.Ticks;
            MMAttachmentinfoData licence = new MMAttachmentinfoData();
            licence.Attachmentid = id;
            licence.Attachmentname = "Licence 2025";
            // The file bytes are set only at insert; the later Update changes just the name.
            licence.Filed = new byte[] { 1, 2, 3 };
            attachments.Insert(licence);

            MMAttachmentinfoData edited = attachments.GetByPrimaryKey(id);
            edited.Attachmentname = "Licence 2026";
            Assert.Equal(1, attachments.Update(edited));

            Assert.Equal("Licence 2026", attachments.GetByPrimaryKey(id).Attachmentname);
            // The file is read through its own getter, so this checks that updating a record
            // fetched by key leaves the stored bytes as they were.
            Assert.Equal(new byte[] { 1, 2, 3 }, attachments.GetFiledByPrimaryKey(id));
        }

        [Fact]
        public void NewGoodsSortIsSavedAndAnEditOfItIsSaved()
        {
            MMGoodssortFacade sorts = server.Get<MMGoodssortFacade>();
            string id = "GS" + DateTime.Now.Ticks;
            MMGoodssortData sort = new MMGoodssortData();
            sort.Gsid = id;
            sort.Gsname = "Dressings";
            sort.Isdisable = 2;
            // Save on an object not yet stored is expected to insert it; the same Save on the
            // fetched object below must update it instead.
            sorts.Save(sort);

            MMGoodssortData found = sorts.GetByPrimaryKey(id);
            Assert.NotNull(found);
            Assert.Equal("Dressings", found.Gsname);
            found.Gsname = "Wound dressings";
            sorts.Save(found);
            Assert.Equal("Wound dressings", sorts.GetByPrimaryKey(id).Gsname);
        }
    }
}
