/*
 * Exercises the supply-room facades against the database held by the shared ServerFixture.
 * Packages are defined, disinfected, packed, requested, stocked, borrowed and exchanged, and each
 * test checks what the finders return after a write. Several tests start with PackOrder, which
 * sets up a supply room, a package, a disinfection line and a pack order and returns the package
 * id. Others seed tables directly through ServerFixture.Put or a data access object. Every id
 * carries a key cut from the clock, so lookups by office or name return only the current run's
 * rows.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using BusinessFacade.His.ProvideService;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using EntityData.His.ProvideService;
using Sylatro.Data;
using Xunit;

namespace Tests
{
    /// <summary>ProvideService, through the server's facades.</summary>
    [Collection("server")]
    public class ProvideServiceTests
    {
        /// <summary>
        /// Shared by every class in the "server" collection; xunit creates it once for the
        /// collection.
        /// </summary>
        private readonly ServerFixture server;

        public ProvideServiceTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Puts in supply room "G" + key, a package, a disinfected line of it and, through PackFacade, a pack
        /// order of part of that line made by the operator; returns the package id.
        /// </summary>
        private int PackOrder(string key, string operatorId, int disinfected, int packed)
        {
            // The supply room, the package name and the disinfection number all carry the key,
            // which ties each later lookup to this call.
            string office = "G" + key;
            TOfficeData room = new TOfficeData();
            room.Officeid = office;
            room.Office = "供应室" + key;
            server.Get<TOfficeFacade>().Insert(room);

            PackageDictionayData dictionary = new PackageDictionayData();
            DataRow d = dictionary.Tables["PRS_PACKAGEDICTIONARY_RECORD"].NewRow();
            // PACKAGEID goes in as 0. The id actually stored is read back by selecting on the
            // key-bearing package name.
            d["PACKAGEID"] = 0;
            d["PACKAGENAME"] = "换药包" + key;
            d["SPECS"] = "小";
            d["UNIT"] = "个";
            d["PROVIDEPRICE"] = 5m;
            d["DESINFECTIONPRICE"] = 2.5m;
            d["STOPFLAG"] = 0;
            dictionary.Tables["PRS_PACKAGEDICTIONARY_RECORD"].Rows.Add(d);
            ProvideServicePackedFacade packages = server.Get<ProvideServicePackedFacade>();
            packages.insertEntity(dictionary);
            int packageId = Convert.ToInt32(packages.FindAllInfo().Tables["PRS_PACKAGEDICTIONARY_RECORD"].Select("PACKAGENAME='换药包" + key + "'")[0]["PACKAGEID"]);

            DesinfectionManageData line = new DesinfectionManageData();
            DataRow m = line.Tables["PRS_DESINFECTION_MANAGE"].NewRow();
            m["DESINFECTIONNO"] = "XD" + key;
            m["DESINFECTIONSMALLNO"] = 1;
            m["PACKAGEID"] = packageId;
            // The disinfection line holds the disinfected count at 2.5 each; for example, 10 gives
            // MONEY 25.
            m["AMOUNT"] = disinfected;
            m["DESINFECTIONPRICE"] = 2.5m;
            m["PROVIDEPRICE"] = 5m;
            m["MONEY"] = disinfected * 2.5m;
            m["STOREROOMID"] = office;
            m["BELONGOFFICEID"] = office;
            // The line goes in with PACKSTATE 1 and is the source the pack order below refers to.
            m["PACKSTATE"] = 1;
            m["ADDSTATE"] = 0;
            m["OPERATEDATE"] = DateTime.Now;
            line.Tables["PRS_DESINFECTION_MANAGE"].Rows.Add(m);
            server.Get<DesinfectionManageFacade>().insertEntity(line);

            PackData pack = new PackData();
            DataRow p = pack.Tables["PRS_PACK"].NewRow();
            // PACKNO is left empty and PACKSMALLNO is 0.
            // PackIsAddedThenRequestedAndTheRequestIsRead then finds the facade-assigned number
            // starting with DB and small number 1.
            p["PACKNO"] = "";
            p["PACKSMALLNO"] = 0;
            // Disinfection number XD+key, small number 1, links the pack order to the line written
            // above.
            p["DESINFECTIONNO"] = "XD" + key;
            p["DESINFECTIONSMALLNO"] = 1;
            p["PACKAGEID"] = packageId;
            p["AMOUNT"] = packed;
            p["DESINFECTIONPRICE"] = 2.5m;
            p["PROVIDEPRICE"] = 5m;
            // For example, packed 4 gives MONEY 4 × 2.5 = 10.
            p["MONEY"] = packed * 2.5m;
            p["STOREROOMID"] = office;
            p["BELONGOFFICEID"] = office;
            p["OPERATORID"] = operatorId;
            p["OPERATEDATE"] = DateTime.Today;
            p["PACKSTATE"] = 0;
            pack.Tables["PRS_PACK"].Rows.Add(p);
            server.Get<PackFacade>().insertEntity(pack);
            return packageId;
        }

        [Fact]
        public void PackIsAddedThenRequestedAndTheRequestIsRead()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            string office = "G" + key;
            // Ten packs are disinfected and four of them are packed.
            int packageId = PackOrder(key, "0001", 10, 4);
            PackFacade packs = server.Get<PackFacade>();

            // State 0 lists the open pack order, with STOREROOM holding the office name that
            // PackOrder wrote.
            DataTable open = packs.FindPackInfo(office, 0).Tables[0];
            Assert.Single(open.Rows);
            Assert.Equal("供应室" + key, open.Rows[0]["STOREROOM"]);
            string packNo = open.Rows[0]["PACKNO"].ToString();
            Assert.StartsWith("DB", packNo);
            // The order is read by its assigned number and small number 1, and it must hold the 4
            // packed.
            DataRow packed = packs.FindByPrimaryKey(new ArrayList { packNo, 1 }).Tables["PRS_PACK"].Rows[0];
            Assert.Equal(4, Convert.ToInt32(packed["AMOUNT"]));

            PackageRequestData request = new PackageRequestData();
            DataRow r = request.Tables["PRS_PACKAGEREQUEST"].NewRow();
            // REQUESTID is left empty for the facade to assign, while BATCHSERIAL names the pack
            // order this request draws on.
            r["REQUESTID"] = "";
            r["REQUESTDETAILID"] = 1;
            r["PACKAGEID"] = packageId;
            r["REQUISITIONAMOUNT"] = 4;
            r["PROVIDEPRICE"] = 5m;
            r["DESINFECTIONPRICE"] = 2.5m;
            // 4 requested × PROVIDEPRICE 5 = 20.
            r["MONEY"] = 20m;
            r["STOREROOMID"] = office;
            r["REQUISITIONDEPARTID"] = office;
            r["REQUISITIONPERSONID"] = "0001";
            r["STATE"] = 0;
            r["REQUESTTYPE"] = 1;
            r["BATCHSERIAL"] = packNo;
            request.Tables["PRS_PACKAGEREQUEST"].Rows.Add(r);
            PackageRequestFacade requests = server.Get<PackageRequestFacade>();
            requests.insertEntity(request);

            // With false the finder must return only this run's request for the office. Its
            // assigned REQUESTID is then used to read the request lines.
            DataTable pending = requests.FindInvoiceInfobyOfficeID(office, false).Tables[0];
            Assert.Single(pending.Rows);
            DataTable found = requests.FindRequestByRequestID(pending.Rows[0]["REQUESTID"].ToString()).Tables[0];
            Assert.Single(found.Rows);
            // PACKAGENAME comes back with the line, taken from the package dictionary.
            Assert.Equal("换药包" + key, found.Rows[0]["PACKAGENAME"]);
            Assert.Equal(4, Convert.ToInt32(found.Rows[0]["REQUISITIONAMOUNT"]));
            Assert.Equal(packNo, found.Rows[0]["BATCHSERIAL"]);
        }

        [Fact]
        public void ADeletedPackOrderGivesItsDisinfectionLineBackForPacking()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            string office = "G" + key;
            OperatorData op = new OperatorData();
            DataRow o = op.Tables["T_OPERATOR"].NewRow();
            // OPERATORID goes in as "new", and the real id is read back by the key-bearing CODENO.
            o["OPERATORID"] = "new";
            o["CODENO"] = "P" + key;
            o["OPERATORNAME"] = "打包员" + key;
            op.Tables["T_OPERATOR"].Rows.Add(o);
            // Empty copies of the office-attach and privilege tables travel in the same DataSet as
            // the operator row.
            op.Tables.Add(new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy());
            op.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(op);
            string operatorId = operators.FindOperatorInfo("P" + key).Tables[0].Rows[0]["OPERATORID"].ToString();

            // Six packs are disinfected and all six are packed.
            PackOrder(key, operatorId, 6, 6);
            DesinfectionManageFacade lines = server.Get<DesinfectionManageFacade>();
            PackFacade packs = server.Get<PackFacade>();
            // With the whole line packed, FindPackageInfo offers nothing for packing.
            Assert.Empty(lines.FindPackageInfo(office, 1, "", 0).Tables[0].Rows);

            // The only open order's number is read and passed to DeletePackInfo.
            packs.DeletePackInfo(packs.FindPackInfo(office, 0).Tables[0].Rows[0]["PACKNO"].ToString());

            Assert.Empty(packs.FindPackInfo(office, 0).Tables[0].Rows);
            // After the delete, the disinfection line must be offered for packing again.
            DataTable free = lines.FindPackageInfo(office, 1, "", 0).Tables[0];
            Assert.Single(free.Rows);
            Assert.Equal("XD" + key, free.Rows[0]["DESINFECTIONNO"]);
        }

        [Fact]
        public void StoreroomStockOfAPackageIsPutInAndFound()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            PackageDictionayData dictionary = new PackageDictionayData();
            DataRow d = dictionary.Tables["PRS_PACKAGEDICTIONARY_RECORD"].NewRow();
            // Only the name and stop flag are set; the id is read back as text, the form the
            // storage finders take.
            d["PACKAGEID"] = 0;
            d["PACKAGENAME"] = "缝合包" + key;
            d["STOPFLAG"] = 0;
            dictionary.Tables["PRS_PACKAGEDICTIONARY_RECORD"].Rows.Add(d);
            ProvideServicePackedFacade packages = server.Get<ProvideServicePackedFacade>();
            packages.insertEntity(dictionary);
            string packageId = packages.FindAllInfo().Tables["PRS_PACKAGEDICTIONARY_RECORD"].Select("PACKAGENAME='缝合包" + key + "'")[0]["PACKAGEID"].ToString();

            PackageStoreroomStorageFacade stock = server.Get<PackageStoreroomStorageFacade>();
            // The new package has no storeroom stock yet.
            Assert.False(stock.FindStorageInfo(packageId));
            PackageStoreroomStorageData input = new PackageStoreroomStorageData();
            foreach (string batch in new[] { "P1", "P2" })
            {
                DataRow s = input.Tables["PRS_PACKAGESTOREROOMSTORAGE"].NewRow();
                // STOREROOMID "new" is sent, while the finders below go by package and owner.
                s["STOREROOMID"] = "new";
                s["PACKAGEID"] = Convert.ToInt32(packageId);
                s["BATCHSERIAL"] = batch;
                s["BELONGOFFICEID"] = "B" + key;
                // Batch P1 holds 3 and P2 holds 4, both owned by B+key.
                s["AMOUNT"] = batch == "P1" ? 3 : 4;
                s["VALIDITYDATE"] = DateTime.Today.AddDays(7);
                input.Tables["PRS_PACKAGESTOREROOMSTORAGE"].Rows.Add(s);
            }
            stock.insertEntity(input);

            Assert.True(stock.FindStorageInfo(packageId));
            // The owner's amount must come out as 3 + 4 = 7 across the two batches.
            Assert.Equal(7, Convert.ToInt32(stock.FindPackageStoreAmount(packageId, "B" + key).Tables[0].Rows[0]["AMOUNT"]));
            // Two rows come back for the owner, one per batch, each with the package name.
            DataTable owned = stock.FindPackageInfo("B" + key).Tables[0];
            Assert.Equal(2, owned.Rows.Count);
            Assert.Equal("缝合包" + key, owned.Rows[0]["PACKAGENAME"]);
        }

        [Fact]
        public void DisinfectionTakesOnlyTheStoreroomsOwnStock()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            PackageDictionayData dictionary = new PackageDictionayData();
            DataRow d = dictionary.Tables["PRS_PACKAGEDICTIONARY_RECORD"].NewRow();
            d["PACKAGEID"] = 0;
            d["PACKAGENAME"] = "换药碗" + key;
            d["STOPFLAG"] = 0;
            dictionary.Tables["PRS_PACKAGEDICTIONARY_RECORD"].Rows.Add(d);
            ProvideServicePackedFacade packages = server.Get<ProvideServicePackedFacade>();
            packages.insertEntity(dictionary);
            string packageId = packages.FindAllInfo().Tables["PRS_PACKAGEDICTIONARY_RECORD"].Select("PACKAGENAME='换药碗" + key + "'")[0]["PACKAGEID"].ToString();
            string room = "S" + key;
            // Stock is written with named parameters through a data access object. The finally
            // block closes the connection even if an insert throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // The storeroom, package and batch P1 are the same twice: the storeroom owns 5 and
                // another office owns 4.
                foreach (string owner in new[] { room, "O" + key })
                {
                    QueryParameterCollection p = new QueryParameterCollection(4);
                    p.Add("@STOREROOMID", room);
                    p.Add("@PACKAGEID", Convert.ToInt32(packageId));
                    p.Add("@BELONGOFFICEID", owner);
                    p.Add("@AMOUNT", owner == room ? 5 : 4);
                    data.ExecuteNonQuery("INSERT INTO PRS_PACKAGESTOREROOMSTORAGE (STOREROOMID,PACKAGEID,BATCHSERIAL,BELONGOFFICEID,AMOUNT) VALUES (@STOREROOMID,@PACKAGEID,'P1',@BELONGOFFICEID,@AMOUNT)", p);
                }
            }
            finally
            {
                data.Close();
            }
            PackageStoreroomStorageFacade stock = server.Get<PackageStoreroomStorageFacade>();

            DataTable used = new DataTable();
            // The columns are added without a type, so every value below goes in as text.
            foreach (string column in new[] { "STOREROOMID", "PACKAGEID", "BATCHSERIAL", "AMOUNT", "BELONGOFFICEID", "DESINFECTIONPRICE", "PROVIDEPRICE" })
                used.Columns.Add(column);
            // Takes 2 packs of P1 from the storeroom, naming the storeroom itself as owner.
            used.Rows.Add(room, packageId, "P1", "2", room, "1", "1");
            DataSet disinfection = new DataSet();
            disinfection.Tables.Add(used);
            server.Get<DesinfectionManageFacade>().insertDesinfectionData(disinfection);

            // Only the storeroom's own row drops, 5 − 2 = 3, while the other office keeps its 4.
            Assert.Equal(3, Convert.ToInt32(stock.FindPackageStoreAmount(packageId, room).Tables[0].Rows[0]["AMOUNT"]));
            Assert.Equal(4, Convert.ToInt32(stock.FindPackageStoreAmount(packageId, "O" + key).Tables[0].Rows[0]["AMOUNT"]));
        }

        [Fact]
        public void AnEditedDisinfectionLineIsSavedForItsRecord()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            TOfficeData room = new TOfficeData();
            room.Officeid = "D" + key;
            room.Office = "消毒室" + key;
            server.Get<TOfficeFacade>().Insert(room);
            DesinfectionData input = new DesinfectionData();
            // DESINFECTIONRECORDSMALLNO is set to the amounts 3 and 4. The later selects find the
            // rows as 1 and 2, so insertEntityWithDesinfectionNo renumbers them in row order and
            // assigns the record number.
            foreach (int amount in new[] { 3, 4 })
            {
                DataRow r = input.Tables["PRS_DESINFECTION"].NewRow();
                r["DESINFECTIONRECORDNO"] = "";
                r["DESINFECTIONRECORDSMALLNO"] = amount;
                r["PACKAGEID"] = 1;
                r["AMOUNT"] = amount;
                r["STOREROOMID"] = "D" + key;
                r["AUDITINGSTATE"] = 0;
                input.Tables["PRS_DESINFECTION"].Rows.Add(r);
            }
            DesinfectionFacade records = server.Get<DesinfectionFacade>();
            records.insertEntityWithDesinfectionNo(input);
            // The assigned record number is read back by storeroom with state 0.
            string no = records.FindDesinfectionInfo("D" + key, 0).Tables[0].Rows[0]["DESINFECTIONRECORDNO"].ToString();

            DataSet found = records.FindByPrimaryKey(no);
            Assert.Equal(2, found.Tables["PRS_DESINFECTION"].Rows.Count);
            // Small number 1, the row that held 3, is changed to 5.
            found.Tables["PRS_DESINFECTION"].Select("DESINFECTIONRECORDSMALLNO=1")[0]["AMOUNT"] = 5;
            records.updateEntity(found);

            DataTable saved = records.FindByPrimaryKey(no).Tables["PRS_DESINFECTION"];
            // Row 1 now reads 5 and row 2 keeps 4, so only the edited row changed.
            Assert.Equal(5, Convert.ToInt32(saved.Select("DESINFECTIONRECORDSMALLNO=1")[0]["AMOUNT"]));
            Assert.Equal(4, Convert.ToInt32(saved.Select("DESINFECTIONRECORDSMALLNO=2")[0]["AMOUNT"]));
        }

        [Fact]
        public void AnEditedOpeningStockRowKeepsItsOwnerAndValidity()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            // PackOrder runs here only to get a real package id, with one pack disinfected and one
            // packed.
            int packageId = PackOrder(key, "0001", 1, 1);
            string office = "I" + key;
            PackageInitializeData input = new PackageInitializeData();
            DataRow r = input.Tables["PRS_PACKAGEINITIALIZE"].NewRow();
            // INITIALIZENO is left empty for the facade to assign; it is found afterwards through
            // FindAll by office.
            r["INITIALIZENO"] = "";
            r["PACKAGEID"] = packageId;
            r["OFFICEID"] = office;
            r["AMOUNT"] = 3;
            r["PROVIDEPRICE"] = 5m;
            r["DESINFECTIONPRICE"] = 2.5m;
            r["BELONGOFFICEID"] = "B" + key;
            r["VALIDITYDATE"] = DateTime.Today.AddDays(7);
            input.Tables["PRS_PACKAGEINITIALIZE"].Rows.Add(r);
            PackageInitializeFacade stock = server.Get<PackageInitializeFacade>();
            stock.insertEntity(input);

            DataSet found = stock.FindByPrimaryKey(stock.FindAll(office).Tables[0].Rows[0]["INITIALIZENO"].ToString());
            // Only AMOUNT is edited, from 3 to 4.
            found.Tables[0].Rows[0]["AMOUNT"] = 4;
            stock.updateEntity(found);

            DataRow saved = stock.FindAll(office).Tables[0].Rows[0];
            Assert.Equal(4, Convert.ToInt32(saved["AMOUNT"]));
            // The owner and validity date must come through the update unchanged.
            Assert.Equal("B" + key, saved["BELONGOFFICEID"]);
            Assert.Equal(DateTime.Today.AddDays(7), saved["VALIDITYDATE"]);
        }

        [Fact]
        public void ABorrowSlipShowsItsLinesWithTheStoreroomsStock()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            int packageId = PackOrder(key, "0001", 1, 1);
            string room = "J" + key;
            // Storeroom J+key holds 5 of batch P1, owned by the storeroom itself.
            ServerFixture.Put("INSERT INTO PRS_PACKAGESTOREROOMSTORAGE (STOREROOMID,PACKAGEID,BATCHSERIAL,BELONGOFFICEID,AMOUNT) VALUES (@P0,@P1,'P1',@P0,5)", room, packageId);
            InOutBorrowRecordData slip = new InOutBorrowRecordData();
            DataRow h = slip.Tables["PRS_INOUTBORROWRECORD"].NewRow();
            // The header and the line leave EXCHANGENO empty. The saved slip is found by state 0,
            // mode, storeroom and office.
            h["EXCHANGENO"] = "";
            h["EXCHANGEMODE"] = "借物单";
            h["EXCHANGESTATE"] = 0;
            h["RETURNSTATE"] = 0;
            h["STOREROOMID"] = room;
            h["OFFICEID"] = "K" + key;
            h["TABLEMAKERID"] = "0001";
            slip.Tables["PRS_INOUTBORROWRECORD"].Rows.Add(h);
            DataRow l = slip.Tables["PRS_INOUTBORROWDETAIL"].NewRow();
            l["EXCHANGENO"] = "";
            l["EXCHANGESMALLNO"] = 0;
            l["PACKAGEID"] = packageId;
            l["BATCHSERIAL"] = "P1";
            // The slip borrows 2 of P1.
            l["AMOUNT"] = 2;
            l["RETURNAMOUNT"] = 0;
            slip.Tables["PRS_INOUTBORROWDETAIL"].Rows.Add(l);
            InOutBorrowRecordFacade borrows = server.Get<InOutBorrowRecordFacade>();
            borrows.insertEntity(slip);
            string no = borrows.FindBorrowInfo(0, "借物单", room, "K" + key).Tables[0].Rows[0]["EXCHANGENO"].ToString();

            DataTable lines = borrows.FindExchangeData(no, "借物单", 0).Tables["PRS_INOUTBORROWDETAIL"];
            Assert.Single(lines.Rows);
            // STORAGEAMOUNT shows the storeroom's full 5, not 5 less the 2 borrowed.
            Assert.Equal(5, Convert.ToInt32(lines.Rows[0]["STORAGEAMOUNT"]));
        }

        [Fact]
        public void AnExchangeLargerThanTheOfficesOwnBatchesIsNotAudited()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            int packageId = PackOrder(key, "0001", 1, 1);
            // room matches the supply room that PackOrder created with the same key.
            string room = "G" + key, ward = "W" + key;
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", ward, "外科" + key);
            ServerFixture.Put("INSERT INTO T_OPERATOR (OPERATORID,OPERATORNAME) VALUES (@P0,@P1)", "X" + key, "交接员" + key);
            // The ward holds 5 packs: batches P1 (2) and P2 (1) of its own and P3 (2) that the supply room owns.
            ServerFixture.Put("INSERT INTO PRS_PACKAGECOUNTSTORAGE (OFFICEID,PACKAGEID,AMOUNT) VALUES (@P0,@P1,5)", ward, packageId);
            ServerFixture.Put("INSERT INTO PRS_PACKAGELISTSTORAGE (OFFICEID,PACKAGEID,BATCHSERIAL,BELONGOFFICEID,AMOUNT) VALUES (@P0,@P1,'P1',@P0,2)", ward, packageId);
            ServerFixture.Put("INSERT INTO PRS_PACKAGELISTSTORAGE (OFFICEID,PACKAGEID,BATCHSERIAL,BELONGOFFICEID,AMOUNT) VALUES (@P0,@P1,'P2',@P0,1)", ward, packageId);
            ServerFixture.Put("INSERT INTO PRS_PACKAGELISTSTORAGE (OFFICEID,PACKAGEID,BATCHSERIAL,BELONGOFFICEID,AMOUNT) VALUES (@P0,@P1,'P3',@P2,2)", ward, packageId, room);
            // The supply room itself holds 10 of batch P9.
            ServerFixture.Put("INSERT INTO PRS_PACKAGESTOREROOMSTORAGE (STOREROOMID,PACKAGEID,BATCHSERIAL,BELONGOFFICEID,AMOUNT) VALUES (@P0,@P1,'P9',@P0,10)", room, packageId);

            PackExchangeData exchange = new PackExchangeData();
            DataRow h = exchange.Tables["PRS_PACKEXCHANGE"].NewRow();
            h["EXCHANGENO"] = "";
            h["EXISTINGOFFICEID"] = ward;
            h["ORIGINALOFFICEID"] = room;
            // The exchange runs between the supply room and the ward, with the supply room named
            // as owner.
            h["BELONGOFFICEID"] = room;
            h["OPERATORID"] = "X" + key;
            h["EXCHANGESTATE"] = 0;
            h["EXCHANGEDATE"] = DateTime.Today;
            exchange.Tables["PRS_PACKEXCHANGE"].Rows.Add(h);
            PackExchangeListData lines = new PackExchangeListData();
            DataRow l = lines.Tables["PRS_PACKEXCHANGELIST"].NewRow();
            l["EXCHANGENO"] = "";
            l["EXCHANGESMALLNO"] = 0;
            l["PACKAGEID"] = packageId;
            l["PACKAGENAME"] = "换药包" + key;
            // The line moves 4 packs of P9, giving MONEY 4 × 2.5 = 10.
            l["AMOUNT"] = 4;
            l["BATCHSERIAL"] = "P9";
            l["DESINFECTIONPRICE"] = 2.5m;
            l["PROVIDEPRICE"] = 5m;
            l["MONEY"] = 10m;
            l["VALIDITYDATE"] = DateTime.Today.AddDays(7);
            l["STOPFLAG"] = 0;
            lines.Tables["PRS_PACKEXCHANGELIST"].Rows.Add(l);
            PackExchangeFacade exchanges = server.Get<PackExchangeFacade>();
            // The header and the lines are saved as two separate DataSets.
            exchanges.insertEntity(exchange, lines);
            // The assigned number is written into the header row the exchange DataSet still holds,
            // together with an auditor, so ExchangeAuditing works on the saved exchange.
            h["EXCHANGENO"] = exchanges.FindExchangeInfo(room, 0).Tables[0].Rows[0]["EXCHANGENO"];
            h["AUDITINGOPERATORID"] = "X" + key;

            // 4 packs go back, but the ward's own batches hold only 3.
            Exception refused = Assert.ThrowsAny<Exception>(() => exchanges.ExchangeAuditing(exchange, lines));
            // The message must contain the stock-shortage text, and the exchange must still be
            // listed at state 0 after the refusal.
            Assert.Contains("库存不足", refused.Message);
            Assert.Single(exchanges.FindExchangeInfo(room, 0).Tables[0].Rows);
        }

        [Fact]
        public void AnOfficesStockIsFoundAndDeletedByTheOfficeAlone()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            string ward = "L" + key, other = "M" + key;
            // The ward gets two batch rows and the other office gets one, all for package 1.
            foreach (string batch in new[] { "P1", "P2" })
                ServerFixture.Put("INSERT INTO PRS_PACKAGELISTSTORAGE (OFFICEID,PACKAGEID,BATCHSERIAL,BELONGOFFICEID,AMOUNT) VALUES (@P0,1,@P1,@P0,2)", ward, batch);
            ServerFixture.Put("INSERT INTO PRS_PACKAGELISTSTORAGE (OFFICEID,PACKAGEID,BATCHSERIAL,BELONGOFFICEID,AMOUNT) VALUES (@P0,1,'P1',@P0,2)", other);
            PackageListStorageFacade stock = server.Get<PackageListStorageFacade>();

            Assert.Equal(2, stock.FindByPrimaryKey(ward).Tables["PRS_PACKAGELISTSTORAGE"].Rows.Count);
            // Deleting by the office alone must remove both of the ward's rows and leave the other
            // office's row in place.
            stock.DeleteByPrimaryKey(ward);
            Assert.Empty(stock.FindByPrimaryKey(ward).Tables["PRS_PACKAGELISTSTORAGE"].Rows);
            Assert.Single(stock.FindByPrimaryKey(other).Tables["PRS_PACKAGELISTSTORAGE"].Rows);
        }

        [Fact]
        public void ARequestDeletedByItsNumberLosesAllItsLines()
        {
            string key = DateTime.Now.Ticks.ToString().Substring(8);
            string office = "Q" + key;
            PackageRequestData request = new PackageRequestData();
            // Both lines share the empty REQUESTID, so the facade files them under one request
            // number.
            for (int line = 1; line <= 2; line++)
            {
                DataRow r = request.Tables["PRS_PACKAGEREQUEST"].NewRow();
                r["REQUESTID"] = "";
                r["REQUESTDETAILID"] = line;
                r["PACKAGEID"] = line;
                r["REQUISITIONAMOUNT"] = 1;
                r["PROVIDEPRICE"] = 5m;
                r["DESINFECTIONPRICE"] = 2.5m;
                r["MONEY"] = 5m;
                r["STOREROOMID"] = office;
                r["REQUISITIONDEPARTID"] = office;
                r["REQUISITIONPERSONID"] = "0001";
                r["STATE"] = 0;
                r["REQUESTTYPE"] = 1;
                request.Tables["PRS_PACKAGEREQUEST"].Rows.Add(r);
            }
            PackageRequestFacade requests = server.Get<PackageRequestFacade>();
            requests.insertEntity(request);
            string no = requests.FindInvoiceInfobyOfficeID(office, false).Tables[0].Rows[0]["REQUESTID"].ToString();
            // Both lines are found under the assigned number.
            Assert.Equal(2, requests.FindByPrimaryKey(no).Tables["PRS_PACKAGEREQUEST"].Rows.Count);

            // Deleting by the request number alone must take every line with it.
            requests.DeleteByPrimaryKey(no);

            Assert.Empty(requests.FindByPrimaryKey(no).Tables["PRS_PACKAGEREQUEST"].Rows);
        }
    }
}
