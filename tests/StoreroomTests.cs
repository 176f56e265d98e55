/*
 * Exercises the storeroom and pharmacy stock facades against a running server. Each case sets up
 * offices, drug dictionary rows, stock and documents, either through the facades' typed data sets
 * or straight into tables with ServerFixture.Put. It then calls the facade under test and checks
 * the rows it reads back. Helpers build rows from column/value pairs, add a storeroom with one
 * drug detail, add an operator, put in a receipt and approve the storeroom's first listed receipt.
 * Several cases therefore run receive, then approve, then issue or return, in that order. Ids
 * mostly come from the clock, so rows of different cases sharing the database stay apart.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using BusinessFacade.His.Pharmacy;
using BusinessFacade.His.Storeroom;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using EntityData.His.Pharmacy;
using EntityData.His.Storeroom;
using Xunit;

namespace Tests
{
    /// <summary>Storeroom, through the server's facades.</summary>
    [Collection("server")]
    public class StoreroomTests
    {
        /// <summary>
        /// Held from the constructor for the whole case; each facade used below is taken from it by
        /// type.
        /// </summary>
        private readonly ServerFixture server;

        public StoreroomTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Adds one row to the named table from alternating column names and values; for example
        /// ("A", 1, "B", 2) sets A to 1 and B to 2. The row is already in the table when returned,
        /// so later edits to it, as in the last case, change what the facade reads. An odd number
        /// of arguments throws when the missing last value is read.
        /// </summary>
        private static DataRow Row(DataSet data, string table, params object[] columnsAndValues)
        {
            DataRow row = data.Tables[table].NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            data.Tables[table].Rows.Add(row);
            return row;
        }

        /// <summary>A storeroom (an office of at most five characters) and a drug of the dictionary; gives the drug's detail number.</summary>
        private string StoreroomAndDrug(string room, string name)
        {
            TOfficeData office = new TOfficeData();
            office.Officeid = room;
            office.Office = "药库" + room;
            server.Get<TOfficeFacade>().Insert(office);
            CodexMainData drug = new CodexMainData();
            // The dictionary row uses the room string as its drug number, so each storeroom gets a
            // drug of its own.
            Row(drug, "T_CODEX", "LEECHDOMNO", room, "CURRENCYNAME", name, "LEECHDOMCLASS", "西药");
            server.Get<CodexMainFacade>().insertEntity(drug);
            CodexChildData detail = new CodexChildData();
            // The detail is put in under drug number room+"01". The returned detail number
            // room+"0101" is built here rather than read back, so it holds only while the facade
            // numbers that drug's first detail by appending "01".
            Row(detail, "T_CODEX_DETAIL", "LEECHDOMDETAILNO", "new", "LEECHDOMNO", room + "01", "TRADENAME", name + "片", "SPECS", "0.1g*12",
                "RETAILPRICE", 6m, "CHANGERATIO", 12, "STOPFLAG", 0);
            server.Get<CodexChildFacade>().insertEntity(detail);
            return room + "0101";
        }

        private static string Room()
        {
            // Takes milliseconds since the tick epoch, modulo 65536, as four hex digits after "W".
            // For example, 70000 ms gives 70000 % 65536 = 4464 = 0x1170, so "W1170". The id is
            // always five characters, which fits the storeroom limit, and it repeats every 65.536
            // seconds.
            return "W" + (DateTime.Now.Ticks / 10000 % 65536).ToString("X4");
        }

        /// <summary>Adds an operator through OperatorFacade; returns its OPERATORID.</summary>
        private string NewOperator(string code, string name)
        {
            OperatorData op = new OperatorData();
            Row(op, "T_OPERATOR", "OPERATORID", "new", "CODENO", code, "OPERATORNAME", name);
            // The operator data set also carries an empty office-attach table and an empty
            // privilege table. Each is copied because a DataTable that already belongs to one
            // DataSet cannot be added to another.
            op.Tables.Add(new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy());
            op.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(op);
            // The new operator's id is looked up by its code number rather than taken from the row
            // that was sent.
            return operators.FindOperatorInfo(code).Tables[0].Rows[0]["OPERATORID"].ToString();
        }

        /// <summary>
        /// Puts in one receipt for the storeroom from a new supplier named after the room; the
        /// receipt stays unaudited until Approve is called.
        /// </summary>
        private void Receive(InStoreRoomFacade receipts, string room, string drugNo)
        {
            StockUnitData supplier = new StockUnitData();
            Row(supplier, "T_STOCK_UNIT", "STOCKUNITID", "new", "UNITNAME", "医药公司" + room, "CUSTOMNO", "01");
            StockUnitFacade suppliers = server.Get<StockUnitFacade>();
            suppliers.insertEntity(supplier);
            // The supplier's id is found by unit name among all suppliers. The name carries the
            // room, which keeps it apart from other cases' suppliers.
            object supplierId = suppliers.FindAll().Tables[0].Select("UNITNAME='医药公司" + room + "'")[0]["STOCKUNITID"];
            InStoreRoomData receipt = new InStoreRoomData();
            Row(receipt, "T_IN_STOREROOM", "INSTORAGENO", "new", "INSTORAGEMODE", "正式入库", "STOREROOMID", room, "STOCKUNITID", supplierId, "INSTORAGEDATE", DateTime.Today,
                "TABLEMAKERID", "0001", "INSTORAGESTATE", 0);
            // One line of 100 units in batch B1, at buy 4, wholesale 5 and retail 6. Cases that
            // approve this receipt expect 100 in stock.
            Row(receipt, "T_INLIST_STOREROOM", "INSTORAGENO", "new", "SMALLSTORAGENO", 1, "LEECHDOMNO", drugNo, "BATCHSERIAL", "B1", "BATCHNO", "20261201",
                "AMOUNT", 100, "BUYPRICE", 4m, "WHOLESALEPRICE", 5m, "RETAILPRICE", 6m, "PRODUCTAREA", "");
            receipts.insertInStoreRoom(receipt);
        }

        /// <summary>Approves the storeroom's latest receipt through InstoreRoomAuditing.</summary>
        private static void Approve(InStoreRoomFacade receipts, string room)
        {
            // Takes the first row of the storeroom's receipt-number table as the receipt to
            // approve and loads it whole. The auditor is named on its header row before auditing.
            DataSet audit = receipts.FindByPrimaryKey(receipts.FindInStorageNo(room).Tables["T_StorageNo0"].Rows[0]["INSTORAGENO"].ToString());
            audit.Tables[0].Rows[0]["AUDITINGPERSONID"] = "0001";
            receipts.InstoreRoomAuditing(audit);
        }

        [Fact]
        public void ReceiptIsPutInAndFoundByItsDrug()
        {
            string room = Room();
            // The drug's name carries the room as well, so names checked later belong to this case
            // only.
            string drugNo = StoreroomAndDrug(room, "布洛芬" + room);
            InStoreRoomFacade receipts = server.Get<InStoreRoomFacade>();
            // Nothing is listed for the drug before the receipt, so the later NotEmpty check shows
            // that the receipt added it.
            Assert.Empty(receipts.FindByLeechdomNo(drugNo).Tables[0].Rows);
            Receive(receipts, room, drugNo);

            Assert.NotEmpty(receipts.FindByLeechdomNo(drugNo).Tables[0].Rows);
            DataTable made = receipts.FindInStorageNo(room).Tables["T_StorageNo0"];
            Assert.Single(made.Rows);
            // The server assigns the receipt number; the case only expects it to begin with "RK".
            Assert.StartsWith("RK", made.Rows[0]["INSTORAGENO"].ToString());
        }

        [Fact]
        public void APricePlanSavedWithAllItsLinesDeletedKeepsNoLine()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "氨溴索" + room);
            // The price plan and its single line are written straight into the tables, so EditSave
            // is the only write made through the facade.
            ServerFixture.Put("INSERT INTO T_ADJUST_PRICE (ADJUSTNO,ADJUSTDATE,AUDITMARK) VALUES (@P0,@P1,0)", "TJ" + room, DateTime.Today);
            ServerFixture.Put("INSERT INTO T_LISTADJUST_PRICE (ADJUSTNO,SMALLADJUSTNO,LEECHDOMNO,BATCHSERIAL,ORETAILPRICE,NRETAILPRICE,STORAGE,EFFECTDEPARTMENT,NEWADDMARK) VALUES (@P0,1,@P1,'B1',6,7,10,@P2,1)",
                "TJ" + room, drugNo, room);
            AdjustPriceFacade plans = server.Get<AdjustPriceFacade>();
            DataSet plan = plans.FindByPrimaryKey("TJ" + room);
            Assert.Single(plan.Tables["T_LISTADJUST_PRICE"].Rows);

            // Delete marks the loaded row as deleted instead of removing it from the table;
            // EditSave is expected to act on that mark and drop the stored line.
            plan.Tables["T_LISTADJUST_PRICE"].Rows[0].Delete();
            plans.EditSave(plan);

            Assert.Empty(plans.FindByPrimaryKey("TJ" + room).Tables["T_LISTADJUST_PRICE"].Rows);
        }

        [Fact]
        public void BatchStockIsAddedAndTheDrugIsListedForItsPharmacy()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "头孢" + room);
            ListDrugStorageFacade stock = server.Get<ListDrugStorageFacade>();
            // The same drug, batch and pharmacy go in twice with 30 units each. The read-back
            // expects one row of 60, so a repeat insert adds to the existing batch.
            for (int i = 0; i < 2; i++)
            {
                ListDrugstorageData batch = new ListDrugstorageData();
                Row(batch, "T_LISTDRUG_STORAGE", "LEECHDOMNO", drugNo, "BATCHSERIAL", "B1", "DRUGSTOREID", room, "BATCHNO", "20261201",
                    "BUYPRICE", 4m, "WHOLESALEPRICE", 5m, "AMOUNT", 30m, "PUTPLACE", "A1");
                stock.insertEntity(batch);
            }
            DataTable batches = stock.FindCodexInfo("", room).Tables["T_LISTDRUG_STORAGE"];
            Assert.Single(batches.Rows);
            Assert.Equal(60m, Convert.ToDecimal(batches.Rows[0]["AMOUNT"]));
            Assert.Equal("A1", batches.Rows[0]["PUTPLACE"]);

            // A count-ledger row for the same drug and pharmacy is added before
            // FindALLByPharmacyID is asked to list the drug with its detail name and the 60 units.
            CountStorageData ledger = new CountStorageData();
            Row(ledger, "T_COUNT_STORAGE", "LEECHDOMNO", drugNo, "DRUGSTOREID", room, "AMOUNT", 60m, "BANSELL", "0", "PUTPLACE", "A1");
            server.Get<CountStorageFacade>().insertEntity(ledger);

            DataTable listed = stock.FindALLByPharmacyID(room).Tables["T_LISTDRUG_STORAGE"];
            Assert.Single(listed.Rows);
            Assert.Equal("头孢" + room + "片", listed.Rows[0]["LEECHDOMNAME"]);
            Assert.Equal(60m, Convert.ToDecimal(listed.Rows[0]["AMOUNT"]));
        }
        [Fact]
        public void IssueOfAuditedStockIsFoundByItsNumber()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "维C" + room);
            InStoreRoomFacade receipts = server.Get<InStoreRoomFacade>();
            Receive(receipts, room, drugNo);
            Approve(receipts, room);
            OutStoreRoomFacade issues = server.Get<OutStoreRoomFacade>();
            // The approved receipt left one batch of 100 in the storeroom, and the issue line
            // below takes its batch from this row.
            DataRow stock = issues.FindMedicStorage(room, drugNo).Tables[0].Rows[0];
            Assert.Equal(100m, Convert.ToDecimal(stock["AMOUNT"]));

            // The operator's name comes back as TABLEMAKER when the issue is read, so the
            // operator's id goes in as TABLEMAKERID.
            string operatorId = NewOperator(room, "保管员" + room);

            OutStoreRoomData issue = new OutStoreRoomData();
            Row(issue, "T_OUT_STOREROOM", "OUTSTORAGENO", "new", "OUTUNITID", room, "ACCEPTUNITID", "0001", "OUTSTORAGEDATE", DateTime.Today,
                "TABLEMAKERID", operatorId, "OUTSTORAGETIME", DateTime.Now, "OUTSTORAGESTATE", 0, "OUTSTORAGEMODE", "领用");
            // 40 units at retail 6 give MONEY 240.
            Row(issue, "T_OUTLIST_STOREROOM", "OUTSTORAGENO", "CK新单", "SMALLSTORAGENO", 0, "LEECHDOMNO", drugNo, "BATCHSERIAL", stock["BATCHSERIAL"],
                "BATCHNO", "20261201", "BUYPRICE", 4m, "WHOLESALEPRICE", 5m, "RETAILPRICE", 6m, "AMOUNT", 40, "MONEY", 240m, "APPENDPRICE", 0m);
            issues.InsertOutStoreRoomData(issue);

            // The issue's number is taken from the first row of the storeroom's issue list.
            string issueNo = issues.GetOutStoreData(room).Tables[0].Rows[0]["OUTSTORAGENO"].ToString();
            OutStoreRoomData found = issues.FindByOutStorageNo(issueNo, "药库", room);
            Assert.Equal("保管员" + room, found.Tables["T_OUT_STOREROOM"].Rows[0]["TABLEMAKER"]);
            DataTable lines = found.Tables["T_OUTLIST_STOREROOM"];
            Assert.Single(lines.Rows);
            Assert.Equal("维C" + room + "片", lines.Rows[0]["LEECHDOMNAME"]);
            Assert.Equal(40m, Convert.ToDecimal(lines.Rows[0]["AMOUNT"]));
            // STOREROOMAMOUNT is still 100: putting in the issue with state 0 does not take its 40
            // out of stock.
            Assert.Equal(100m, Convert.ToDecimal(lines.Rows[0]["STOREROOMAMOUNT"]));
        }

        [Fact]
        public void AReceiptVoucherOfTwoSupplierLinesCarriesTheStoreroomBalanceFromLineToLine()
        {
            string room = Room();
            // An opening account row with balance 1000 for this storeroom and year, dated
            // yesterday, gives the running balance its starting point.
            ServerFixture.Put("INSERT INTO T_DRUGSTORELEECHDOMACCOUNT (ACCOUNTID,DRUGSTOREID,BALANCEMONEY,BORROWING,OPERATEDYEAR,PAYMENTDATE) VALUES ('0',@P0,1000,'借',@P1,@P2)",
                room, DateTime.Today.Year.ToString(), DateTime.Today.AddDays(-1));
            DrugStoreAccountDetailsData voucher = new DrugStoreAccountDetailsData();
            Row(voucher, "T_DRUGSTOREACCOUNTDETAILS", "DETAILID", 0, "VOUCHERTYPE", "入库单", "DRUGETYPE", "西药", "DRUGSTOREID", room, "OFFICEID", "S" + room, "SUPPLIERSID", "S" + room,
                "STARTTIME", DateTime.Today, "ENDTIME", DateTime.Today, "ACCOUNTINGTIME", DateTime.Today, "BORROWMONEY", 300m, "OPERATEDYEAR", DateTime.Today.Year.ToString(), "OPERATORID", "0001");
            // The lines table is built by hand. Each row added below follows the column order:
            // seven strings, two decimals, then three dates.
            DataTable lines = new DataTable("T_DRUGSTORELEECHDOMACCOUNT");
            foreach (string column in new[] { "SUPPLIERSID", "SUPPLIERSNAME", "DRUGSTOREID", "DRUGETYPE", "SUMMARY", "OPERATORID", "OPERATEDYEAR" })
                lines.Columns.Add(column);
            foreach (string column in new[] { "BORROWMONEY", "BUYMONEY" })
                lines.Columns.Add(column, typeof(decimal));
            foreach (string column in new[] { "STARTTIME", "ENDTIME", "PAYMENTDATE" })
                lines.Columns.Add(column, typeof(DateTime));
            // Two supplier lines, of 100 and 200.
            foreach (decimal money in new[] { 100m, 200m })
                lines.Rows.Add("S" + room, "医药公司" + room, room, "西药", "购药", "0001", DateTime.Today.Year.ToString(), money, money, DateTime.Today, DateTime.Today, DateTime.Today);
            DataSet accounts = new DataSet();
            accounts.Tables.Add(lines);
            string voucherNo;
            DrugStoreAccountDetailsFacade books = server.Get<DrugStoreAccountDetailsFacade>();
            books.insertEntity(voucher, accounts, out voucherNo);

            // The year's ledger holds the opening row plus one row per line, with running balances
            // 1000 + 100 = 1100 and then 1100 + 200 = 1300.
            DataTable ledger = books.FindAccountInfoYearX(room, DateTime.Today.Year.ToString()).Tables[0];
            Assert.Equal(3, ledger.Rows.Count);
            Assert.Single(ledger.Select("BALANCEMONEY = 1100"));
            Assert.Single(ledger.Select("BALANCEMONEY = 1300"));
        }

        [Fact]
        public void StockIsListedByTheOfficeWhoseIdTheStorageHoldsAsANumber()
        {
            // The office id is a number of up to six digits. The storage row gets it as an int
            // while the office gets its text, and the lookup must still join the two.
            int room = (int)(DateTime.Now.Ticks / 10000 % 1000000);
            string drug = Room();
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE,OFFICETYPE) VALUES (@P0,@P1,'药房')", room.ToString(), "药房" + room);
            ServerFixture.Put("INSERT INTO T_TWO_STORAGE (LEECHDOMNO,DRUGSTOREID,BUYPRICE,AMOUNT) VALUES (@P0,@P1,2,30)", drug, room);

            DataTable stock = server.Get<InStoreRoomFacade>().FindStockByLeechdomNO(drug).Tables[0];
            Assert.Single(stock.Rows);
            Assert.Equal("药房" + room, stock.Rows[0]["OFFICE"]);
        }

        [Fact]
        public void InitialEntryIsAmongTheDrugsOperationsOfItsPharmacy()
        {
            // Adding 1000000 puts this pharmacy id in 1000000–1999999, apart from the ids of the
            // case above.
            string room = ((int)(DateTime.Now.Ticks / 10000 % 1000000) + 1000000).ToString();
            string drug = Room();
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE,OFFICETYPE) VALUES (@P0,@P1,'药房')", room, "药房" + room);
            ServerFixture.Put("INSERT INTO T_LEECHDOM_INITIALIZE (INITIALIZENO,DRUGSTOREID,LEECHDOMNO,AMOUNT,OPERATETIME) VALUES (@P0,@P1,@P2,5,@P3)", "I" + room, room, drug, new DateTime(2026, 6, 1));

            // The initial entry, dated 2026-06-01, lies inside the read range and comes back as
            // the one operation for the drug there.
            DataTable lines = server.Get<LeechdomAccountDetailFacade>().FindLeechdomOperationInfo(room, drug, "2026-01-01", "2027-01-01").Tables[0];
            Assert.Single(lines.Rows);
            Assert.Equal("初始录入", lines.Rows[0]["OPERATIONTYPE"]);
        }

        [Fact]
        public void RequisitionIsInvalidatedAndATransferOneFailsVerification()
        {
            // dept serves as the drug number and as the requesting department, and with a "K"
            // prefix it names the storeroom.
            string dept = Room();
            PharmacyRequLeechFacade requisitions = server.Get<PharmacyRequLeechFacade>();
            RequestInvalidRecordFacade invalid = server.Get<RequestInvalidRecordFacade>();
            string[] numbers = new string[2];
            for (int i = 0; i < 2; i++)
            {
                PharmacyRequLeechData requisition = new PharmacyRequLeechData();
                Row(requisition, "P_PHARMACYREQULEECH", "REQUISITIONNO", "new", "REQUISITIONSMALLNO", 1, "LEECHDOMNO", dept, "REQUISITIONAMOUNT", 10, "STOREROOMID", "K" + dept,
                    "REQUISITIONDEPARTID", dept, "STATE", 0);
                numbers[i] = requisitions.insertEntity(requisition).Tables[0].Rows[0]["REQUISITIONNO"].ToString();
                RequestInvalidRecordData record = new RequestInvalidRecordData();
                Row(record, "T_REQUESTINVALIDRECORD", "REQUISITIONNO", numbers[i], "OPERATORID", "0001", "OPERATEDATE", DateTime.Now);
                // The first requisition is invalidated with one type string and the second with
                // the other.
                invalid.insertEntity(record, i == 0 ? "申领" : "调拨");
            }

            // List kind 3 gives the first requisition and kind 4 the second. Kind 0 gives neither,
            // so invalidation takes both off that list.
            Assert.Equal(numbers[0], requisitions.FindRequestList(3, dept).Tables[0].Rows[0]["REQUISITIONNO"]);
            Assert.Equal(numbers[1], requisitions.FindRequestList(4, dept).Tables[0].Rows[0]["REQUISITIONNO"]);
            Assert.Empty(requisitions.FindRequestList(0, dept).Tables[0].Rows);
            Assert.Single(invalid.FindByPrimaryKey(numbers[1]).Tables["T_REQUESTINVALIDRECORD"].Rows);
        }

        [Fact]
        public void AReceiptWhoseDrugWasSettledInTwoBatchesIsLoadedWithoutThatDrug()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "阿莫西林" + room);
            InStoreRoomFacade receipts = server.Get<InStoreRoomFacade>();
            Receive(receipts, room, drugNo);
            // The new receipt's number is read from the storeroom's receipt-number table.
            string receiptNo = receipts.FindInStorageNo(room).Tables["T_StorageNo0"].Rows[0]["INSTORAGENO"].ToString();
            // A second receipt hangs on the first through HANGINSTORAGENO. It holds the drug split
            // into batches B1 and B2 of 50 each, 100 in all, the amount of the first receipt's one
            // line.
            ServerFixture.Put("INSERT INTO T_IN_STOREROOM (INSTORAGENO,INSTORAGEMODE,STOREROOMID,HANGINSTORAGENO) VALUES (@P0,'正式入库',@P1,@P2)", "Z" + room, room, receiptNo);
            foreach (string batch in new[] { "B1", "B2" })
                ServerFixture.Put("INSERT INTO T_INLIST_STOREROOM (INSTORAGENO,SMALLSTORAGENO,LEECHDOMNO,BATCHSERIAL,AMOUNT) VALUES (@P0,@P1,@P2,@P3,50)", "Z" + room, batch == "B1" ? 1 : 2, drugNo, batch);

            // Loading the first receipt then gives an empty lines table, table 1.
            Assert.Empty(receipts.FindByPrimaryKey(receiptNo).Tables[1].Rows);
        }

        [Fact]
        public void ClinicMaterialsAreFoundByTheirStoreroom()
        {
            ServerFixture.Put("INSERT INTO C_MATERIALSEXPEND_DETAIL (DETAILACCOUNTID,CANCELMARK,DRUGSTOREID,AMOUNT,OPERATEDATE) VALUES (@P0,0,@P1,2,@P2)", "MX1", "MS1", DateTime.Now);
            Assert.Single(server.Get<ClinicMaterialsExpendDetailFacade>().FindByOffice("MS1").Tables["C_MATERIALSEXPEND_DETAIL"].Rows);
        }

        [Fact]
        public void AnIssueLineRaisedWithinItsBatchStockIsSavedWithTheNewAmountAndItsMoney()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "甲硝唑" + room);
            ServerFixture.Put("INSERT INTO T_STOCK_UNIT (STOCKUNITID,UNITNAME) VALUES (@P0,@P1)", "S" + room, "医药公司" + room);
            InStoreRoomFacade receipts = server.Get<InStoreRoomFacade>();
            // Two receipts, each approved before the next is put in, so that Approve picks up each
            // one. Batch B1 is bought at 4 and B2 at 5, 100 units each.
            for (int i = 1; i <= 2; i++)
            {
                InStoreRoomData receipt = new InStoreRoomData();
                Row(receipt, "T_IN_STOREROOM", "INSTORAGENO", "new", "INSTORAGEMODE", "正式入库", "STOREROOMID", room, "STOCKUNITID", "S" + room, "INSTORAGEDATE", DateTime.Today,
                    "TABLEMAKERID", "0001", "INSTORAGESTATE", 0);
                Row(receipt, "T_INLIST_STOREROOM", "INSTORAGENO", "new", "SMALLSTORAGENO", 1, "LEECHDOMNO", drugNo, "BATCHSERIAL", "B" + i, "BATCHNO", "2026120" + i,
                    "AMOUNT", 100, "BUYPRICE", 3m + i, "WHOLESALEPRICE", 5m, "RETAILPRICE", 6m, "PRODUCTAREA", "");
                receipts.insertInStoreRoom(receipt);
                Approve(receipts, room);
            }
            OutStoreRoomFacade issues = server.Get<OutStoreRoomFacade>();
            // Sorting by BATCHSERIAL puts B1 first and B2 second, which stock[1] below relies on.
            DataRow[] stock = issues.FindMedicStorage(room, drugNo).Tables[0].Select("", "BATCHSERIAL");
            Assert.Equal(2, stock.Length);

            string operatorId = NewOperator(room, "保管员" + room);
            OutStoreRoomData issue = new OutStoreRoomData();
            Row(issue, "T_OUT_STOREROOM", "OUTSTORAGENO", "new", "OUTUNITID", room, "ACCEPTUNITID", "0001", "OUTSTORAGEDATE", DateTime.Today,
                "TABLEMAKERID", operatorId, "OUTSTORAGETIME", DateTime.Now, "OUTSTORAGESTATE", 0, "OUTSTORAGEMODE", "领用");
            foreach (DataRow batch in stock)
                Row(issue, "T_OUTLIST_STOREROOM", "OUTSTORAGENO", "CK新单", "SMALLSTORAGENO", issue.Tables["T_OUTLIST_STOREROOM"].Rows.Count + 1, "LEECHDOMNO", drugNo, "BATCHSERIAL", batch["BATCHSERIAL"],
                    "BATCHNO", batch["BATCHNO"], "BUYPRICE", batch["BUYPRICE"], "WHOLESALEPRICE", 5m, "RETAILPRICE", 6m, "AMOUNT", 10, "MONEY", 60m, "APPENDPRICE", 0m);
            issues.InsertOutStoreRoomData(issue);
            string issueNo = issues.GetOutStoreData(room).Tables[0].Rows[0]["OUTSTORAGENO"].ToString();

            OutStoreRoomData shown = issues.FindByOutStorageNo(issueNo, "药库", room);
            string lastBatch = stock[1]["BATCHSERIAL"].ToString();
            DataRow raised = shown.Tables["T_OUTLIST_STOREROOM"].Select("BATCHSERIAL='" + lastBatch + "'")[0];
            // B2's line is raised to 15, still within its 100 in stock, and its money to 15 × 6 =
            // 90.
            raised["AMOUNT"] = 15;
            raised["MONEY"] = 90m;
            OutStoreRoomData header = new OutStoreRoomData();
            // The header row is imported into a fresh data set and passed first, followed by the
            // edited lines and then an empty data set.
            header.Tables["T_OUT_STOREROOM"].ImportRow(shown.Tables["T_OUT_STOREROOM"].Rows[0]);
            issues.UpdateOutStoreRoomData(header, shown, new OutStoreRoomData());

            DataTable lines = issues.FindByOutStorageNo(issueNo, "药库", room).Tables["T_OUTLIST_STOREROOM"];
            Assert.Equal(2, lines.Rows.Count);
            DataRow saved = lines.Select("BATCHSERIAL='" + lastBatch + "'")[0];
            Assert.Equal(15m, Convert.ToDecimal(saved["AMOUNT"]));
            Assert.Equal(90m, Convert.ToDecimal(saved["MONEY"]));
            // B1's line keeps its 10.
            Assert.Equal(10m, Convert.ToDecimal(lines.Select("BATCHSERIAL<>'" + lastBatch + "'")[0]["AMOUNT"]));
        }

        [Fact]
        public void ADrugPlanDeletedByTheClientIsGoneWithItsLines()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "地塞米松" + room);
            ServerFixture.Put("INSERT INTO T_STOCK_UNIT (STOCKUNITID,UNITNAME) VALUES (@P0,@P1)", "S" + room, "医药公司" + room);
            // The plan and its line go straight into the tables; deleteStockPlan gets the loaded
            // data set and must remove both.
            ServerFixture.Put("INSERT INTO T_STOCK_PLAN (STOCKNO,STOREROOMID,PLANDATE,STOCKSTATE) VALUES (@P0,@P1,@P2,0)", "CG" + room, room, DateTime.Today);
            ServerFixture.Put("INSERT INTO T_LIST_STOCKPLAN (STOCKNO,SMALLSTOCKNO,LEECHDOMNO,STOCKAMOUNT,STOCKUNITID) VALUES (@P0,1,@P1,10,@P2)", "CG" + room, drugNo, "S" + room);
            StockPlanFacade plans = server.Get<StockPlanFacade>();
            DataSet plan = plans.FindByPrimaryKey("CG" + room);
            Assert.Single(plan.Tables["T_STOCK_PLAN"].Rows);
            Assert.Single(plan.Tables["T_LIST_STOCKPLAN"].Rows);

            plans.deleteStockPlan(plan);

            DataSet gone = plans.FindByPrimaryKey("CG" + room);
            Assert.Empty(gone.Tables["T_STOCK_PLAN"].Rows);
            Assert.Empty(gone.Tables["T_LIST_STOCKPLAN"].Rows);
        }

        [Fact]
        public void ADrugAtItsLowerLimitIsOnThePharmacysDemandListWithTheAmountUpToItsUpperLimit()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "青霉素" + room);
            CountStorageData ledger = new CountStorageData();
            Row(ledger, "T_COUNT_STORAGE", "LEECHDOMNO", drugNo, "DRUGSTOREID", room, "AMOUNT", 5m, "BANSELL", "0", "PUTPLACE", "A1");
            CountStorageFacade counts = server.Get<CountStorageFacade>();
            counts.insertEntity(ledger);
            // Stock of 5 is below the lower limit of 10, so the demand fills it up to the upper
            // limit: 50 − 5 = 45.
            ServerFixture.Put("INSERT INTO T_LEECHDOM_QUOTA (STOREROOMID,LEECHDOMNO,STORAGELOWERLIMIT,STORAGEUPERLIMIT) VALUES (@P0,@P1,10,50)", room, drugNo);

            DataTable demand = counts.FindLeechdomReQuestAmountInfo(room).Tables[0];
            Assert.Single(demand.Rows);
            Assert.Equal(45m, Convert.ToDecimal(demand.Rows[0]["QUESTAMOUNT"]));
        }

        [Fact]
        public void APharmacyShortageBeyondTheFirstBatchEmptiesThatBatchToZeroAndTakesTheRestFromTheNext()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "阿奇霉素" + room);
            foreach (string batch in new[] { "B1", "B2" })
            {
                ListDrugstorageData stock = new ListDrugstorageData();
                Row(stock, "T_LISTDRUG_STORAGE", "LEECHDOMNO", drugNo, "BATCHSERIAL", batch, "DRUGSTOREID", room, "BATCHNO", "20261201",
                    "BUYPRICE", 4m, "WHOLESALEPRICE", 5m, "AMOUNT", batch == "B1" ? 10m : 3m, "PUTPLACE", "A1");
                server.Get<ListDrugStorageFacade>().insertEntity(stock);
            }
            CountStorageData ledger = new CountStorageData();
            Row(ledger, "T_COUNT_STORAGE", "LEECHDOMNO", drugNo, "DRUGSTOREID", room, "AMOUNT", 13m, "BANSELL", "0", "PUTPLACE", "A1");
            server.Get<CountStorageFacade>().insertEntity(ledger);
            DeptInventoryData count = new DeptInventoryData();
            // The count finds 5 fewer than held (MINUSVALUE −5) and is dealt with as a pharmacy
            // count.
            Row(count, "T_DEPT_INVENTORY", "ID", "1", "INVENTORYDATE", DateTime.Today, "INVENTORYDEPTID", room, "LEECHDOMNO", drugNo,
                "RETAILPRICE", 6m, "AUDITINGPERSONID", "0001", "MINUSVALUE", -5m, "CHANGERATIO", 12m);
            AdjustStorageFacade adjust = server.Get<AdjustStorageFacade>();
            adjust.DealAdjustStorage("药房", count, "");

            string adjustNo = adjust.FindAdjustNOByOfficeID(room).Tables[0].Rows[0]["ADJUSTSTORAGENO"].ToString();
            DataTable lines = adjust.FindAllByAdjustNO(adjustNo).Tables[0];
            // The shortage of 5 comes out as 3 from B2, leaving 0, and the remaining 2 from B1,
            // leaving 10 − 2 = 8. B2 is therefore the batch drawn on first.
            Assert.Equal(0m, Convert.ToDecimal(lines.Select("BATCHSERIAL='B2'")[0]["FACTSTORAGE"]));
            Assert.Equal(8m, Convert.ToDecimal(lines.Select("BATCHSERIAL='B1'")[0]["FACTSTORAGE"]));
        }

        [Fact]
        public void AVirtualStockForADrugTheOfficeHasNoLedgerRowForStartsTheLedgerAtTheIssuedAmount()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "纱布" + room);
            DataTable rows = new DataTable("T_COUNT_STORAGE");
            // All columns are untyped, so every value, the upper limit included, goes in as text.
            foreach (string column in new[] { "DRUGSTOREID", "LEECHDOMNO", "STORAGEUPERLIMIT", "OLDVISURALAMOUNT" })
                rows.Columns.Add(column);
            rows.Rows.Add(room, drugNo, "10", "0");
            DataSet virtualStock = new DataSet();
            virtualStock.Tables.Add(rows);
            DataSet refused;
            CountStorageFacade counts = server.Get<CountStorageFacade>();
            // The drug has no ledger row in this office, so the call starts one at the upper limit
            // of 10.
            counts.InsertVirtualEntity(virtualStock, "0001", out refused);

            DataTable ledger = counts.FindPharmacyAmount(drugNo).Tables[0];
            Assert.Single(ledger.Rows);
            Assert.Equal(10m, Convert.ToDecimal(ledger.Rows[0]["AMOUNT"]));
        }

        [Fact]
        public void TheStoreroomsApplySearchListsOnlyTheDrugsWhoseCodeStartsWithTheText()
        {
            string room = Room();
            // A second storeroom id is made by swapping the leading "W" for "X", which gives a
            // second drug. Both drugs are then stocked in the first storeroom.
            string other = StoreroomAndDrug("X" + room.Substring(1), "维生素" + room);
            string drugNo = StoreroomAndDrug(room, "阿莫西林" + room);
            // Only the first drug gets a spell code, so a search by that code must leave the other
            // drug out.
            ServerFixture.Put("UPDATE T_CODEX_DETAIL SET SPELLNO=@P1 WHERE LEECHDOMDETAILNO=@P0", drugNo, "AMXL" + room);
            foreach (string drug in new[] { drugNo, other })
                ServerFixture.Put("INSERT INTO T_MEDIC_STORAGE (PHARMACYID,LEECHDOMNO,BATCHSERIAL,AMOUNT,BUYPRICE,WHOLESALEPRICE) VALUES (@P0,@P1,'B1',10,4,5)", room, drug);

            DataTable found = server.Get<CountStorageFacade>().FindApplyStoreroomStorage(room, room, "", "AMXL" + room).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal(drugNo, found.Rows[0]["LEECHDOMNO"]);
        }

        [Fact]
        public void AReceiptOfOneDrugInTwoBatchesIsSummedUnderEachBatchOnApproval()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "奥美拉唑" + room);
            // The supplier is written straight in, so the receipt can name it as "S"+room without
            // looking it up.
            ServerFixture.Put("INSERT INTO T_STOCK_UNIT (STOCKUNITID,UNITNAME) VALUES (@P0,@P1)", "S" + room, "医药公司" + room);
            InStoreRoomFacade receipts = server.Get<InStoreRoomFacade>();
            InStoreRoomData receipt = new InStoreRoomData();
            Row(receipt, "T_IN_STOREROOM", "INSTORAGENO", "new", "INSTORAGEMODE", "正式入库", "STOREROOMID", room, "STOCKUNITID", "S" + room, "INSTORAGEDATE", DateTime.Today,
                "TABLEMAKERID", "0001", "INSTORAGESTATE", 0);
            for (int i = 1; i <= 2; i++)
                Row(receipt, "T_INLIST_STOREROOM", "INSTORAGENO", "new", "SMALLSTORAGENO", i, "LEECHDOMNO", drugNo, "BATCHSERIAL", "B" + i, "BATCHNO", "2026120" + i,
                    "AMOUNT", 50 * i, "BUYPRICE", 3m + i, "WHOLESALEPRICE", 5m, "RETAILPRICE", 6m, "PRODUCTAREA", "");
            receipts.insertInStoreRoom(receipt);
            // Approve takes the storeroom's first listed receipt, here the only one.
            Approve(receipts, room);

            DataTable stock = server.Get<OutStoreRoomFacade>().FindMedicStorage(room, drugNo).Tables[0];
            Assert.Equal(2, stock.Rows.Count);
            foreach (DataRow batch in stock.Rows)
            {
                // The day's ledger row is keyed by date text, storeroom, drug and batch. Each
                // batch's INAMOUNT must equal its stock, 50 and 100.
                DataTable summed = server.Get<BusinessMidstFacade>().FindByPrimaryKey(new ArrayList { DateTime.Today.ToString("yyyy-MM-dd"), room, drugNo, batch["BATCHSERIAL"] }).Tables[0];
                Assert.Single(summed.Rows);
                Assert.Equal(Convert.ToDecimal(batch["AMOUNT"]), Convert.ToDecimal(summed.Rows[0]["INAMOUNT"]));
            }
        }

        [Fact]
        public void AStockCheckSummaryPricesItsDifferenceAsTheDetailDoes()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "二甲双胍" + room);
            // A count of 48 found as 24: a loss of 24 at retail 0.5.
            ServerFixture.Put("INSERT INTO T_DEPT_INVENTORY (INVENTORYDEPTID,LEECHDOMNO,RETAILPRICE,EXISTINGSTORAGE,FACTSTORAGE,MINUSVALUE,ADJUSTMARK,INVENTORYDATE) VALUES (@P0,@P1,0.5,48,24,-24,1,@P2)",
                room, drugNo, DateTime.Today);
            DrugStoreAccountDetailsFacade books = server.Get<DrugStoreAccountDetailsFacade>();
            DateTime from = DateTime.Today.AddDays(-1), to = DateTime.Today.AddDays(1);
            DataRow detail = books.FindInventoryDInfo(room, "西药", from, to).Tables[0].Rows[0];
            // −24 × 0.5 gives the detail's −12; the summary must show 12 in its column for the
            // same count.
            Assert.Equal(-12m, Convert.ToDecimal(detail["盈亏金额"]));
            Assert.Equal(12m, Convert.ToDecimal(books.FindInventoryInfo(room, "西药", from, to).Tables[0].Rows[0]["零售价"]));
        }

        [Fact]
        public void AGatherRowPutInIsFoundByItsId()
        {
            // Milliseconds modulo 10^9 serve as the gather row's id, which is then used to read
            // the row back.
            long id = DateTime.Now.Ticks / 10000 % 1000000000;
            InOutStoreroomGatherData gather = new InOutStoreroomGatherData();
            Row(gather, "T_INOUTSTOREROOMGATHER", "ID", id, "OFFICEID", Room(), "GATHERCLASS", "本期结余", "STARTTIME", DateTime.Today, "ENDTIME", DateTime.Today,
                "BUYPRICE", 1m, "WHOLESALEPRICE", 2m, "RETAILPRICE", 3m);
            InOutStoreroomGatherFacade gathers = server.Get<InOutStoreroomGatherFacade>();
            gathers.insertEntity(gather);
            Assert.Single(gathers.FindByPrimaryKey(id).Tables[0].Rows);
        }

        [Fact]
        public void AnAuditedMaterialMoveIsCountedInTheMaterialMoveStatistics()
        {
            // The material's detail number is "04" + room + "01", under dictionary number "04" +
            // room. Both offices use their id as their name.
            string room = Room(), drugNo = "04" + room + "01";
            foreach (string office in new[] { room, "E" + room })
                ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P0)", office);
            ServerFixture.Put("INSERT INTO T_CODEX (LEECHDOMNO) VALUES (@P0)", "04" + room);
            ServerFixture.Put("INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO,TRADENAME) VALUES (@P0,@P1,'纱布')", drugNo, "04" + room);
            // The move is audited (MOVESTATE 1) now, so it falls inside the range from today to
            // tomorrow; its one line moves 5 units.
            ServerFixture.Put("INSERT INTO T_MOVE_LEECHDOM (MOVENO,ORIGINALDEPTID,EXISTINGDEPTID,MOVESTATE,AUDITINGTIME) VALUES (@P0,@P0,@P1,1,@P2)", room, "E" + room, DateTime.Now);
            ServerFixture.Put("INSERT INTO T_LISTMOVE_LEECHDOM (MOVENO,SMALLMOVENO,LEECHDOMNO,BUYPRICE,RETAILPRICE,MOVEAMOUNT,MONEY) VALUES (@P0,1,@P1,2,3,5,15)", room, drugNo);

            DataTable moved = server.Get<MoveFacade>().MoveMateriadStatic(room, "E" + room, DateTime.Today, DateTime.Today.AddDays(1)).Tables[0];
            Assert.Single(moved.Rows);
            Assert.Equal(5m, Convert.ToDecimal(moved.Rows[0]["AMOUNT"]));
        }

        [Fact]
        public void ANewMoneyOnOneBatchLineOfAnIssueLeavesTheDrugsOtherBatchLineAsItWas()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "硝苯地平" + room);
            // The operator row is keyed by room, the same id the issue uses as its maker.
            ServerFixture.Put("INSERT INTO T_OPERATOR (OPERATORID) VALUES (@P0)", room);
            ServerFixture.Put("INSERT INTO T_OUT_STOREROOM (OUTSTORAGENO,OUTUNITID,TABLEMAKERID,OUTSTORAGESTATE) VALUES (@P0,@P1,@P1,0)", "CK" + room, room);
            foreach (string batch in new[] { "B1", "B2" })
            {
                // Both batch lines are 10 units at 6, MONEY 60, and each batch has 50 in stock.
                ServerFixture.Put("INSERT INTO T_OUTLIST_STOREROOM (OUTSTORAGENO,SMALLSTORAGENO,LEECHDOMNO,BATCHSERIAL,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,AMOUNT,MONEY) VALUES (@P0,@P1,@P2,@P3,4,5,6,10,60)",
                    "CK" + room, batch == "B1" ? 1 : 2, drugNo, batch);
                ServerFixture.Put("INSERT INTO T_MEDIC_STORAGE (LEECHDOMNO,BATCHSERIAL,PHARMACYID,AMOUNT) VALUES (@P0,@P1,@P2,50)", drugNo, batch, room);
            }
            OutStoreRoomFacade issues = server.Get<OutStoreRoomFacade>();
            OutStoreRoomData shown = issues.FindByOutStorageNo("CK" + room, "药库", room);
            // Only B2's money changes, to 66; after saving, B1 must still read 60.
            shown.Tables["T_OUTLIST_STOREROOM"].Select("BATCHSERIAL='B2'")[0]["MONEY"] = 66m;
            OutStoreRoomData header = new OutStoreRoomData();
            header.Tables["T_OUT_STOREROOM"].ImportRow(shown.Tables["T_OUT_STOREROOM"].Rows[0]);
            issues.UpdateOutStoreRoomData(header, shown, new OutStoreRoomData());

            DataTable lines = issues.FindByOutStorageNo("CK" + room, "药库", room).Tables["T_OUTLIST_STOREROOM"];
            Assert.Equal(60m, Convert.ToDecimal(lines.Select("BATCHSERIAL='B1'")[0]["MONEY"]));
            Assert.Equal(66m, Convert.ToDecimal(lines.Select("BATCHSERIAL='B2'")[0]["MONEY"]));
        }

        [Fact]
        public void AnAuditedMoveBetweenStoreroomsOpensTheReceiversLedgerWithItsStock()
        {
            string room = Room(), drugNo = StoreroomAndDrug(room, "利巴韦林" + room);
            long ms = DateTime.Now.Ticks / 10000 % 1000000;
            // Offsets of 3000000 and 4000000 keep the sending and receiving storeroom ids apart,
            // as numeric text.
            string from = (ms + 3000000).ToString(), to = (ms + 4000000).ToString();
            foreach (string office in new[] { from, to })
            {
                ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE,OFFICETYPE) VALUES (@P0,@P0,'药库')", office);
                // The sender holds 50 of batch B1 and the receiver holds 20.
                ServerFixture.Put("INSERT INTO T_MEDIC_STORAGE (LEECHDOMNO,BATCHSERIAL,PHARMACYID,BATCHNO,AMOUNT) VALUES (@P0,'B1',@P1,'1',@P2)", drugNo, office, office == from ? 50 : 20);
            }
            ServerFixture.Put("INSERT INTO T_MOVE_LEECHDOM (MOVENO,ORIGINALDEPTID,EXISTINGDEPTID,MOVESTATE) VALUES (@P0,@P1,@P2,0)", room, from, to);
            ServerFixture.Put("INSERT INTO T_LISTMOVE_LEECHDOM (MOVENO,SMALLMOVENO,LEECHDOMNO,BATCHSERIAL,BATCHNO,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,MOVEAMOUNT,MONEY) VALUES (@P0,1,@P1,'B1','1',4,5,6,12,72)",
                room, drugNo);
            MoveFacade moves = server.Get<MoveFacade>();
            // The unaudited move (state "0") is loaded by its number and sending office, then
            // audited.
            MoveData move = (MoveData)moves.FindStorageMove(room, from, "0");
            move.Tables[0].Rows[0]["AUDITINGPERSONID"] = "0001";
            moves.StorageMoveAuditing(move);

            DataSet ledger = server.Get<BusinessMidstFacade>().FindByPrimaryKey(new System.Collections.ArrayList { DateTime.Today.ToString("yyyy-MM-dd"), to, drugNo, "B1" });
            // The receiver's day row for B1 shows UPAMOUNT 20, the stock it held before the 12
            // arrive.
            Assert.Equal(20m, Convert.ToDecimal(ledger.Tables[0].Rows[0]["UPAMOUNT"]));
        }

        [Fact]
        public void ClinicMaterialsTakenBeyondTheirFirstBatchComeOutOfTheNextBatch()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "纱布" + room);
            ListDrugStorageFacade stock = server.Get<ListDrugStorageFacade>();
            foreach (string batch in new[] { "B1", "B2" })
            {
                ListDrugstorageData row = new ListDrugstorageData();
                Row(row, "T_LISTDRUG_STORAGE", "LEECHDOMNO", drugNo, "BATCHSERIAL", batch, "DRUGSTOREID", room, "BATCHNO", "20261201",
                    "BUYPRICE", 4m, "WHOLESALEPRICE", 5m, "AMOUNT", batch == "B1" ? 4m : 10m, "PUTPLACE", "A1");
                stock.insertEntity(row);
            }
            CountStorageData ledger = new CountStorageData();
            Row(ledger, "T_COUNT_STORAGE", "LEECHDOMNO", drugNo, "DRUGSTOREID", room, "AMOUNT", 14m, "BANSELL", "0", "PUTPLACE", "A1");
            server.Get<CountStorageFacade>().insertEntity(ledger);

            ClinicMaterialsExpendDetailData used = new ClinicMaterialsExpendDetailData();
            // 7 units are taken against B1 at retail 6, 42 in money.
            Row(used, "C_MATERIALSEXPEND_DETAIL", "DETAILACCOUNTID", "new", "CANCELMARK", 0, "DRUGSTOREID", room, "LEECHDOMDETAILNO", drugNo, "BATCHSERIAL", "B1",
                "AMOUNT", 7m, "RETAILPRICE", 6m, "TOTALMONEY", 42m);
            server.Get<ClinicMaterialsExpendDetailFacade>().insertEntity(used);

            DataTable batches = stock.FindCodexInfo("", room).Tables["T_LISTDRUG_STORAGE"];
            // B1's 4 are used up, leaving 0, and the other 3 come from B2: 10 − 3 = 7.
            Assert.Equal(0m, Convert.ToDecimal(batches.Select("BATCHSERIAL='B1'")[0]["AMOUNT"]));
            Assert.Equal(7m, Convert.ToDecimal(batches.Select("BATCHSERIAL='B2'")[0]["AMOUNT"]));
        }

        [Fact]
        public void TwoReturnsOfOneBatchApprovedOnOneDayAddUpInTheDaysLedger()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "氯霉素" + room);
            ServerFixture.Put("UPDATE T_OFFICE SET OFFICETYPE='药库' WHERE OFFICEID=@P0", room);
            InStoreRoomFacade receipts = server.Get<InStoreRoomFacade>();
            Receive(receipts, room, drugNo);
            Approve(receipts, room);
            DataRow stock = server.Get<OutStoreRoomFacade>().FindMedicStorage(room, drugNo).Tables[0].Rows[0];
            WithDrawLeechdomFacade returns = server.Get<WithDrawLeechdomFacade>();
            // Two return slips of 2 and 3 units of the same batch, each approved before the next
            // one is made.
            foreach (int amount in new[] { 2, 3 })
            {
                WithDrawLeechdomData slip = new WithDrawLeechdomData();
                Row(slip, "T_WITHDRAW_LEECHDOM", "WITHDRAWNO", "new", "WITHDRAWMODE", "库房退货", "DEPARTMENTID", room, "WITHDRAWUNITID", stock["STOCKUNITID"], "WITHDRAWDATE", DateTime.Today, "WITHDRAWSTATE", 0);
                Row(slip, "T_LISTWITH_LEECHDOM", "WITHDRAWNO", "new", "SMALLWITHDRAWNO", 1, "LEECHDOMNO", drugNo, "BATCHSERIAL", stock["BATCHSERIAL"], "BATCHNO", "20261201", "BUYPRICE", 4m, "WHOLESALEPRICE", 5m,
                    "RETAILPRICE", 6m, "WITHDRAWAMOUNT", (decimal)amount, "MONEY", amount * 6m);
                returns.InsertWithDrawLeechdom(slip);
                // Takes the first state-0 slip of the room as the one just put in; the earlier
                // slip has already been audited by this point.
                string slipNo = returns.FindWithDrawInfo(room, 0).Tables[0].Rows[0]["WITHDRAWNO"].ToString();
                DataSet approve = returns.FindNotAuditing(slipNo);
                approve.Tables[0].Rows[0]["AUDITINGPERSONID"] = "0001";
                returns.WithDrawLeechdomAuditing(approve);
            }

            ArrayList key = new ArrayList { DateTime.Today.ToString("yyyy-MM-dd"), room, drugNo, stock["BATCHSERIAL"].ToString() };
            DataRow day = server.Get<BusinessMidstFacade>().FindByPrimaryKey(key).Tables[0].Rows[0];
            // Both approvals land on today's row for the batch: 2 + 3 = 5.
            Assert.Equal(5m, Convert.ToDecimal(day["WITHDRAWOUTAMOUNT"]));
        }

        [Fact]
        public void APaymentIsFoundByItsVoucherAndItsLinesWithoutAnInvoiceAreLeftOut()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "青霉素" + room);
            ServerFixture.Put("INSERT INTO T_STOCK_UNIT (STOCKUNITID,UNITNAME) VALUES (@P0,@P1)", "S" + room, "医药公司" + room);
            int voucherNo = (int)(DateTime.Now.Ticks / 10000 % 1000000000);
            // Two payment lines under one voucher, one with invoice FP1 and one with an empty
            // invoice.
            foreach (string invoice in new[] { "FP1", "" })
                ServerFixture.Put("INSERT INTO T_LEECHDOM_PAYMENTDETAIL (VOUCHERNO,BILLNO,SUPPLIERSID,LEECHDOMNO,INVOICEID,OPERATEDATE) VALUES (@P0,@P1,@P2,@P3,@P4,@P5)",
                    voucherNo, room, "S" + room, drugNo, invoice, DateTime.Now);

            LeechdomPaymentDetailFacade payments = server.Get<LeechdomPaymentDetailFacade>();
            // Read by voucher, both lines come back; the payment info then leaves out the line
            // with the empty invoice.
            Assert.Equal(2, payments.FindByPrimaryKey(voucherNo).Tables[0].Rows.Count);
            DataTable invoiced = payments.FindLeechdomPaymentInfo(voucherNo.ToString()).Tables[0];
            Assert.Single(invoiced.Rows);
            Assert.Equal("FP1", invoiced.Rows[0]["INVOICEID"]);
        }

        [Fact]
        public void AnOpeningEntryOfAStockedAndANewDrugGivesTheNewDrugABatchOfItsOwn()
        {
            // Store ids fall in 3000000–3999999, as numeric text so they can be parsed to int
            // below.
            string store = ((int)(DateTime.Now.Ticks / 10000 % 1000000) + 3000000).ToString();
            // Each drug gets its own storeroom from Room(). Only the first already has a
            // zero-amount batch "1" in the store.
            string stocked = StoreroomAndDrug(Room(), "阿司匹林"), fresh = StoreroomAndDrug(Room(), "红霉素");
            ServerFixture.Put("INSERT INTO T_STOCK_UNIT (STOCKUNITID,UNITNAME) VALUES (@P0,'初始录入')", "CS" + store);
            ServerFixture.Put("INSERT INTO T_MEDIC_STORAGE (LEECHDOMNO,BATCHSERIAL,PHARMACYID,BATCHNO,BUYPRICE,WHOLESALEPRICE,AMOUNT,STOCKUNITID) VALUES (@P0,'1',@P1,'20261201',4,5,0,@P2)",
                stocked, store, "CS" + store);
            LeechdomInitializeData entry = new LeechdomInitializeData();
            foreach (string drug in new[] { stocked, fresh })
                Row(entry, "T_LEECHDOM_INITIALIZE", "INITIALIZENO", drug, "DRUGSTOREID", int.Parse(store), "STOREROOMID", int.Parse(store), "LEECHDOMNO", drug, "BATCHSERIAL", "new",
                    "BATCHNO", "20261201", "BUYPRICE", 4m, "WHOLESALEPRICE", 5m, "RETAILPRICE", 6m, "AMOUNT", 10, "CHANGERATIO", 12m, "OFFICETYPE", "药库");
            server.Get<LeechdomInitializeFacade>().insertEntity(entry);

            // The batch that the entry gave the fresh drug is read from storeroom stock.
            string batch = server.Get<OutStoreRoomFacade>().FindMedicStorage(store, fresh).Tables[0].Rows[0]["BATCHSERIAL"].ToString();
            DataTable listed = server.Get<ListDrugStorageFacade>().FindCodexInfo("", store).Tables["T_LISTDRUG_STORAGE"];
            // The batch listed for the fresh drug must match it; the listed value is trimmed
            // before comparing.
            Assert.Equal(batch, listed.Select("LEECHDOMNO='" + fresh + "'")[0]["BATCHSERIAL"].ToString().Trim());
        }

        [Fact]
        public void AStoreroomsDrugQuotaIsFoundByTheStoreroomAlone()
        {
            string room = Room();
            string drugNo = StoreroomAndDrug(room, "氯雷他定" + room);
            LeechdomQuotaData quota = new LeechdomQuotaData();
            Row(quota, "T_LEECHDOM_QUOTA", "STOREROOMID", room, "LEECHDOMNO", drugNo, "STORAGELOWERLIMIT", 10m, "STORAGEUPERLIMIT", 50m);
            LeechdomQuotaFacade quotas = server.Get<LeechdomQuotaFacade>();
            quotas.insertEntity(quota);

            // Reading by the storeroom id alone must give the one quota row just put in.
            DataTable found = quotas.FindByPrimaryKey((object)room).Tables["T_LEECHDOM_QUOTA"];
            Assert.Single(found.Rows);
            Assert.Equal(drugNo, found.Rows[0]["LEECHDOMNO"]);
        }

        [Fact]
        public void AnIssueOfAllThatASecondLevelBatchHoldsIsNotShort()
        {
            // The drug number has a trailing "T", which makes it six characters and keeps it apart
            // from the five-character Room() ids.
            string drug = Room() + "T";
            // Store ids fall in 5000000–5999999.
            int store = (int)(DateTime.Now.Ticks / 10000 % 1000000) + 5000000;
            ServerFixture.Put("INSERT INTO T_TWO_STORAGE (LEECHDOMNO,BATCHSERIAL,DRUGSTOREID,AMOUNT) VALUES (@P0,'B1',@P1,10)", drug, store);
            OutStoreRoomData issue = new OutStoreRoomData();
            Row(issue, "T_OUT_STOREROOM", "OUTSTORAGENO", "new", "OUTUNITID", store.ToString(), "ACCEPTUNITID", "0001", "OUTSTORAGEMODE", "领用");
            DataRow line = Row(issue, "T_OUTLIST_STOREROOM", "OUTSTORAGENO", "CK新单", "SMALLSTORAGENO", 1, "LEECHDOMNO", drug, "BATCHSERIAL", "B1", "AMOUNT", 10);
            OutStoreRoomFacade issues = server.Get<OutStoreRoomFacade>();

            // Issuing exactly the 10 held gives false. Once the same line, already in the issue,
            // asks for 11, the call returns true.
            Assert.False(issues.judgeTwoSatrageDataAmount(issue));
            line["AMOUNT"] = 11;
            Assert.True(issues.judgeTwoSatrageDataAmount(issue));
        }
    }
}
