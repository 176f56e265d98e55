/*
 * Runs the medicare and rural-insurance facades end to end against the shared server fixture. Most
 * tests fill a named table of a typed DataSet with DataRows, pass it to insertEntity, then query
 * through finder methods and check row counts and column values. Where the data spans several
 * tables, rows are seeded directly with parameterized SQL through ServerFixture.Put. Updates and
 * deletes go through updateEntity, update or deleteEntity with a DataSet whose row states carry
 * the changes. Ids take DateTime.Now.Ticks modulo ten billion, which keeps the numeric part to at
 * most ten digits.
 */
using System;
using System.Data;
using BusinessFacade.His.Inpatient;
using BusinessFacade.His.Medicare;
using EntityData.His.Inpatient;
using EntityData.His.Medicare;
using Xunit;

namespace Tests
{
    /// <summary>Medicare, through the server's facades.</summary>
    [Collection("server")]
    public class MedicareTests
    {
        private readonly ServerFixture server;

        public MedicareTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void BalanceIsPutInAndFoundByInHosIdAndMedicareNo()
        {
            MIBalanceInfoFacade balances = server.Get<MIBalanceInfoFacade>();
            // Taking the ticks modulo 10000000000 keeps only the last ten digits, so a tick count
            // ending in 4567891234 gives "MB4567891234".
            string id = "MB" + DateTime.Now.Ticks % 10000000000L;
            MIBalanceInfoData input = new MIBalanceInfoData();
            DataRow row = input.Tables["I_BALANCE_INFO"].NewRow();
            row["BALANCEID"] = id;
            row["MEDICARETYPE"] = 1;
            row["MEDTYPE"] = "21";
            row["BALANCESIGN"] = "1";
            row["INHOSID"] = "IH" + id;
            row["CURRENTINHOSMARK"] = 2;
            row["MEDICARENO"] = "NO" + id;
            row["TOTALMONEY"] = 1200.50m;
            row["ACCOUNTPAY"] = 300m;
            row["OPERATEDATE"] = new DateTime(2026, 12, 4, 10, 0, 0);
            // NewRow only creates a detached row; it must be added to the table's Rows to be part
            // of the set that is inserted.
            input.Tables["I_BALANCE_INFO"].Rows.Add(row);
            balances.insertEntity(input);

            // Looked up by the stay id and its CURRENTINHOSMARK of 2, both matching the row just
            // inserted.
            DataTable byStay = balances.FindByInhosID("IH" + id, 2).Tables["I_BALANCE_INFO"];
            Assert.Single(byStay.Rows);
            Assert.Equal(1200.50m, byStay.Rows[0]["TOTALMONEY"]);
            // The second and third arguments match MEDTYPE "21" and BALANCESIGN "1"; the call with
            // "0" below must find nothing, so the sign takes part in the filter.
            DataTable byNo = balances.FindBalanceInfoByMedicareNO("NO" + id, "21", "1").Tables["I_BALANCE_INFO"];
            Assert.Single(byNo.Rows);
            Assert.Equal(id, byNo.Rows[0]["BALANCEID"]);
            Assert.Empty(balances.FindBalanceInfoByMedicareNO("NO" + id, "21", "0").Tables["I_BALANCE_INFO"].Rows);
        }

        [Fact]
        public void MedicareTypeReportCountsTheStaysLeftInItsPeriod()
        {
            string inHosId = "MR" + DateTime.Now.Ticks % 10000000000L;
            // The leave record dated 2026-12-05 matters because the report row itself carries no
            // date; the period queries below are expected to select by this leave date.
            LeaveHosRecordData leave = new LeaveHosRecordData();
            DataRow left = leave.Tables["H_LEAVEHOS_RECORD"].NewRow();
            left["INHOSID"] = inHosId;
            left["CURRENTINHOSMARK"] = 1;
            left["LEAVEHOSTRANSACTDATE"] = new DateTime(2026, 12, 5, 10, 0, 0);
            leave.Tables["H_LEAVEHOS_RECORD"].Rows.Add(left);
            server.Get<LeaveHosRecordFacade>().insertEntity(leave);

            MedicareTypeReportFacade reports = server.Get<MedicareTypeReportFacade>();
            MedicareTypeReportData input = new MedicareTypeReportData();
            DataRow row = input.Tables["T_MEDICARETYPE_REPORT"].NewRow();
            row["REPORTID"] = 0;
            row["INHOSID"] = inHosId;
            row["CURRENTINHOSMARK"] = 1;
            row["PATIENTNAME"] = "Patient " + inHosId;
            // A MEDICATETYPE unique to this run lets the period query return only this row.
            row["MEDICATETYPE"] = "T" + inHosId;
            row["TOTALMONEY"] = 880m;
            row["INHOSDAYS"] = 6;
            input.Tables["T_MEDICARETYPE_REPORT"].Rows.Add(row);
            reports.insertEntity(input);

            DataTable found = reports.MedicareReportByInHosID(inHosId, 1).Tables["T_MEDICARETYPE_REPORT"];
            Assert.Single(found.Rows);
            // The period 12-01 to 12-31 contains the leave date 12-05, so the row is listed; the
            // period starting 12-06 excludes it and must come back empty.
            DataTable report = reports.MedicareReport("2026-12-01", "2026-12-31", "T" + inHosId).Tables["T_MEDICARETYPE_REPORT"];
            Assert.Single(report.Rows);
            Assert.Equal(880m, report.Rows[0]["TOTALMONEY"]);
            Assert.Equal(6, report.Rows[0]["INHOSDAYS"]);
            Assert.Empty(reports.MedicareReport("2026-12-06", "2026-12-31", "T" + inHosId).Tables["T_MEDICARETYPE_REPORT"].Rows);
        }

        [Fact]
        public void ChargeItemIsImportedOnceIntoTheCorrespondence()
        {
            string name = "Item " + DateTime.Now.Ticks % 10000000000L;
            EntityData.His.Common.ChargeItemData item = new EntityData.His.Common.ChargeItemData();
            // The test later compares against GetItemID(name) rather than the ITEMID written here,
            // so the stored id may differ from this value.
            DataRow row = item.Tables["D_SUMMARY_INFO"].NewRow();
            row["ITEMID"] = "new";
            row["CHARGEITEM"] = name;
            row["UNITPRICE"] = 18.5m;
            row["STOPFLAG"] = 0;
            item.Tables["D_SUMMARY_INFO"].Rows.Add(row);
            BusinessFacade.His.Common.ChargeItemFacade items = server.Get<BusinessFacade.His.Common.ChargeItemFacade>();
            items.insertEntity(item);

            YbjkCorrespondingItemFacade correspondence = server.Get<YbjkCorrespondingItemFacade>();
            // Running DealSysInitial twice and then finding exactly one row shows that a repeated
            // import does not duplicate the item.
            correspondence.DealSysInitial();
            correspondence.DealSysInitial();
            DataTable found = correspondence.FindYbItemByItemnamehis("AKZZXX01", name).Tables["YBJK_CORRESPONDINGITEM"];
            Assert.Single(found.Rows);
            Assert.Equal(items.GetItemID(name), found.Rows[0]["ITEMNOHIS"]);
            // The price is compared as the double 18.5 rather than the decimal written, and boxed
            // values are compared by Equals, so the correspondence column must hold a double.
            Assert.Equal(18.5, found.Rows[0]["RETAILPRICE"]);
        }

        [Fact]
        public void ReportDetailLinesOfAStayAreDeletedAndTheOtherStaysStay()
        {
            string id = "RD" + DateTime.Now.Ticks % 10000000000L;
            MedicReportDetailFacade details = server.Get<MedicReportDetailFacade>();
            MedicReportDetailData input = new MedicReportDetailData();
            // Three stays with two detail lines each, all with INHOSTIMES 1, give six rows in one
            // insert.
            foreach (string stay in new[] { "A", "B", "C" })
                foreach (string name in new[] { "西药费", "检查费" })
                {
                    DataRow row = input.Tables["T_MEDICREPORT_DETAIL"].NewRow();
                    row["INHOSID"] = id + stay;
                    row["INHOSTIMES"] = 1;
                    row["DETAILNAME"] = name;
                    row["MONEY"] = 80m;
                    input.Tables["T_MEDICREPORT_DETAIL"].Rows.Add(row);
                }
            details.insertEntity(input);
            // Finds all lines of one stay by the key pair of INHOSID and INHOSTIMES.
            Func<string, DataSet> find = stay => details.FindByPrimaryKey(new System.Collections.ArrayList { id + stay, 1 });

            DataSet found = find("A");
            Assert.Equal(2, found.Tables["T_MEDICREPORT_DETAIL"].Rows.Count);
            // Only the first of stay A's two lines is marked deleted, yet the test expects stay A
            // to have no lines afterwards, so the delete is expected to act on the stay's key,
            // which both lines share.
            found.Tables["T_MEDICREPORT_DETAIL"].Rows[0].Delete();
            details.updateEntity(found);
            Assert.Empty(find("A").Tables["T_MEDICREPORT_DETAIL"].Rows);

            // Stay B goes through deleteEntity with its fetched set; stay C's two lines must
            // remain, showing that neither delete reached other stays.
            details.deleteEntity(find("B"));
            Assert.Empty(find("B").Tables["T_MEDICREPORT_DETAIL"].Rows);
            Assert.Equal(2, find("C").Tables["T_MEDICREPORT_DETAIL"].Rows.Count);
        }

        [Fact]
        public void DrugMappingRowsAreDeletedOneByOne()
        {
            string id = "YP" + DateTime.Now.Ticks % 10000000000L;
            // Ticks modulo 1000000 plus 1000 gives a MEDICARETYPE between 1000 and 1000999, making
            // it unlikely that this run's mappings share a type with other rows.
            int type = (int)(DateTime.Now.Ticks % 1000000L) + 1000;
            MIItemRelationYPFacade mappings = server.Get<MIItemRelationYPFacade>();
            MIItemRelationYPData input = new MIItemRelationYPData();
            foreach (string drug in new[] { "A", "B", "C" })
            {
                DataRow row = input.Tables["I_ITEMRELATIONYP"].NewRow();
                row["MEDICARETYPE"] = type;
                row["ITEMIDHIS"] = id + drug;
                row["ITEMIDMED"] = "M" + drug;
                input.Tables["I_ITEMRELATIONYP"].Rows.Add(row);
            }
            mappings.insertEntity(input);
            // Finds the mapping rows of one drug by the type and its ITEMIDHIS value.
            Func<string, DataTable> find = drug => mappings.FindByItemIDMed(type, id + drug).Tables["I_ITEMRELATIONYP"];
            Assert.Equal("MA", find("A").Rows[0]["ITEMIDMED"]);

            // Drug A is removed by deleteEntity with its whole set and drug B by updateEntity with
            // its row marked deleted; drug C is untouched and must remain.
            mappings.deleteEntity(find("A").DataSet);
            DataSet b = find("B").DataSet;
            b.Tables["I_ITEMRELATIONYP"].Rows[0].Delete();
            mappings.updateEntity(b);
            Assert.Empty(find("A").Rows);
            Assert.Empty(find("B").Rows);
            Assert.Single(find("C").Rows);
        }

        [Fact]
        public void InsuranceItemIsStoredAndItsEditSaved()
        {
            string id = "ZL" + DateTime.Now.Ticks % 10000000000L;
            MIItemZLFacade items = server.Get<MIItemZLFacade>();
            MIItemZLData input = new MIItemZLData();
            DataRow row = input.Tables["I_ITEMZL"].NewRow();
            row["ITEMID"] = id;
            row["ITEMNAME"] = "Item " + id;
            row["PAYRATE"] = "0.1";
            input.Tables["I_ITEMZL"].Rows.Add(row);
            items.insertEntity(input);

            // The fetched set is first saved with no changes, then edited and saved again, so the
            // second updateEntity must still write the PAYRATE change on the same set.
            DataSet found = items.FindByPrimaryKey(id);
            items.updateEntity(found);
            found.Tables["I_ITEMZL"].Rows[0]["PAYRATE"] = "0.2";
            items.updateEntity(found);
            DataTable saved = items.FindByPrimaryKey(id).Tables["I_ITEMZL"];
            // ITEMNAME was never edited and must survive both updates; PAYRATE is held and
            // compared as a string.
            Assert.Equal("Item " + id, saved.Rows[0]["ITEMNAME"]);
            Assert.Equal("0.2", saved.Rows[0]["PAYRATE"]);
        }

        [Fact]
        public void LiquidationApplicationUpdateStoresItsStartDate()
        {
            string id = "LQ" + DateTime.Now.Ticks % 10000000000L;
            IBalanceLiquidationapplyFacade applies = server.Get<IBalanceLiquidationapplyFacade>();
            IBalanceLiquidationapplyData apply = new IBalanceLiquidationapplyData();
            // The same object is inserted, edited and updated, so Update locates the row by the
            // Icode it already carries.
            apply.Icode = id;
            apply.Status = "0";
            apply.Yke151 = new DateTime(2026, 12, 1);
            apply.Startdate = new DateTime(2026, 11, 1);
            applies.Insert(apply);

            apply.Status = "1";
            apply.Startdate = new DateTime(2026, 11, 15);
            // Both the status and the start date change, and the read-back checks that the date
            // was written as well as the status.
            Assert.Equal(1, applies.Update(apply));
            IBalanceLiquidationapplyData stored = applies.GetByPrimaryKey(id);
            Assert.Equal("1", stored.Status);
            Assert.Equal(new DateTime(2026, 11, 15), stored.Startdate);
        }

        [Fact]
        public void MaintainedChargeItemAndMedicineAreReadBackByTheirId()
        {
            string key = "MT" + DateTime.Now.Ticks % 10000000000L;
            // The charge item here and the medicine below use the same key in different facades,
            // so each read-back must show its own type id.
            TChargeitemMaintenanceFacade items = server.Get<TChargeitemMaintenanceFacade>();
            TChargeitemMaintenanceData item = new TChargeitemMaintenanceData();
            item.Chargeitemid = key;
            item.Chargeitemtypeid = "T1";
            item.Chargetypeid = "C1";
            items.Insert(item);
            Assert.Equal("T1", items.GetByPrimaryKey(key).Chargeitemtypeid);

            TMedicineMaintenanceFacade medicines = server.Get<TMedicineMaintenanceFacade>();
            TMedicineMaintenanceData medicine = new TMedicineMaintenanceData();
            medicine.Medicineid = key;
            medicine.Medicinetypeid = "T2";
            medicine.Chargetypeid = "C2";
            medicines.Insert(medicine);
            Assert.Equal("T2", medicines.GetByPrimaryKey(key).Medicinetypeid);
        }

        [Fact]
        public void UploadFailuresOfAMedicareTypeAreListedForEveryStay()
        {
            string id = "UF" + DateTime.Now.Ticks % 10000000000L;
            // Ticks modulo 100000 plus 1000 gives a type between 1000 and 100999, which only this
            // run's balance row is expected to carry.
            int medicareType = (int)(DateTime.Now.Ticks % 100000) + 1000;
            // The balance row ties the stay to the medicare type that the finder filters on.
            ServerFixture.Put("INSERT INTO I_BALANCE_INFO (BALANCEID,INHOSID,CURRENTINHOSMARK,MEDICARETYPE) VALUES (@P0,@P1,@P2,@P3)", id, id, 2, medicareType);
            ServerFixture.Put("INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,CANCELMARK) VALUES (@P0,@P1,@P2,@P3)", id, 2, "15", 0);
            ServerFixture.Put("INSERT INTO H_INHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,LEECHDOMSTATE) VALUES (@P0,@P1,@P2,@P3,@P4)", id, 2, "16", "M7", 1);
            // Each DETAILID joins the fields of one seeded row with '|': for the charge line the
            // id, mark 2, account "15" and cancel mark 0; for the drug record the id, mark 2,
            // account "16", number "M7" and state 1.
            ServerFixture.Put("INSERT INTO I_UPLOADFAILURERECORDS (DETAILID) VALUES (@P0)", id + "|2|15|0");
            ServerFixture.Put("INSERT INTO I_UPLOADFAILURERECORDS (DETAILID) VALUES (@P0)", id + "|2|16|M7|1");

            // The result holds one table per kind of detail, and each must contain exactly the row
            // named by its failure record.
            DataSet found = server.Get<UploadFailureRecordsFacade>().FindUploadFailureDetail("", 0, medicareType);
            Assert.Equal("15", Assert.Single(found.Tables["H_INHOSCHARGE_DETAIL"].Select())["DETAILACCOUNTID"]);
            Assert.Equal("M7", Assert.Single(found.Tables["H_INHOSLEECHDOM_RECORD"].Select())["LEECHDOMNO"]);
        }

        [Fact]
        public void LinksOfATreatmentItemAndADrugWithTheSameIdAreListedOnceEach()
        {
            string id = "NR" + DateTime.Now.Ticks % 10000000000L;
            // One treatment item and one drug share the same id, and the two link rows point at it
            // under the types ZLXX and YPXX.
            ServerFixture.Put("INSERT INTO D_SUMMARY_INFO (ITEMID,CHARGEITEM,UNITPRICE) VALUES (@P0,@P1,@P2)", id, "B超" + id, 60m);
            ServerFixture.Put("INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,TRADENAME,RETAILPRICE) VALUES (@P0,@P1,@P2)", id, "阿莫西林" + id, 12m);
            ServerFixture.Put("INSERT INTO NH_RELATION_INFO (MEDTYPE,ITEMIDHIS,ITEMIDMED,PRE1) VALUES ('ZLXX',@P0,'未对应','2')", id);
            ServerFixture.Put("INSERT INTO NH_RELATION_INFO (MEDTYPE,ITEMIDHIS,ITEMIDMED,PRE1) VALUES ('YPXX',@P0,'未对应','1')", id);

            // Sorting by MEDTYPE puts YPXX before ZLXX, so the drug link comes first. Each link
            // must carry the name from its own source table, and the count of two shows the shared
            // id did not pair a link with both sources.
            DataRow[] found = server.Get<NHRelationInfoFacade>().FindAll().Tables["NH_RELATION_INFO"].Select("ITEMIDHIS='" + id + "'", "MEDTYPE");
            Assert.Equal(2, found.Length);
            Assert.Equal("YPXX", found[0]["MEDTYPE"]);
            Assert.Equal("阿莫西林" + id, found[0]["ITEMNAMEHIS"]);
            Assert.Equal("ZLXX", found[1]["MEDTYPE"]);
            Assert.Equal("B超" + id, found[1]["ITEMNAMEHIS"]);
        }

        [Fact]
        public void SpecialOutpatientBalanceIsSavedNewAndItsEditSaved()
        {
            string id = "MT" + DateTime.Now.Ticks % 10000000000L;
            YBMTBalanceFacade balances = server.Get<YBMTBalanceFacade>();
            YBMTBalanceData balance = new YBMTBalanceData();
            balance.Mtbalanceno = id;
            balance.Selfmoney = 30m;
            balances.Save(balance);
            Assert.Equal(30m, balances.GetByPrimaryKey(id).Selfmoney);

            // AcceptChange marks the saved values as unchanged before the edit; the single row
            // found after the second Save shows it updated the stored balance rather than adding
            // another.
            balance.AcceptChange();
            balance.Selfmoney = 45m;
            balances.Save(balance);
            Assert.Equal(45m, Assert.Single(balances.Get("MTBALANCENO='" + id + "'")).Selfmoney);
        }

        [Fact]
        public void PlanRulesAddedAndDeletedThroughUpdateAreSavedAndRemoved()
        {
            string id = "PM" + DateTime.Now.Ticks % 10000000000L;
            MplanMedicFacade plans = server.Get<MplanMedicFacade>();
            ServerFixture.Put("INSERT INTO M_PLANMEDIC (ID,MEDICTYPE,RATE) VALUES (@P0,@P1,@P2)", id + "D", "1", "0.5");
            DataSet rules = plans.FindByPrimaryKey(id + "D");
            // One DataSet carries both a deleted row and an added row, so a single update call
            // must apply the delete and the insert.
            rules.Tables["M_PLANMEDIC"].Rows[0].Delete();
            DataRow added = rules.Tables["M_PLANMEDIC"].NewRow();
            added["ID"] = id + "A";
            added["MEDICTYPE"] = "1";
            added["RATE"] = "0.8";
            rules.Tables["M_PLANMEDIC"].Rows.Add(added);
            plans.update(rules);

            Assert.Empty(plans.FindByPrimaryKey(id + "D").Tables["M_PLANMEDIC"].Rows);
            // Select() with no filter returns every row, so Assert.Single also checks that the
            // added rule was stored only once.
            Assert.Equal("0.8", Assert.Single(plans.FindByPrimaryKey(id + "A").Tables["M_PLANMEDIC"].Select())["RATE"]);
        }

        [Fact]
        public void RuralInsuranceItemsAreFoundByTheirType()
        {
            string type = "NT" + DateTime.Now.Ticks % 10000000000L;
            NHInfoFacade items = server.Get<NHInfoFacade>();
            NHInfoData input = new NHInfoData();
            foreach (string code in new[] { "X1", "X2" })
            {
                DataRow row = input.Tables["NH_INFO"].NewRow();
                row["MEDTYPE"] = type;
                row["XMBM"] = code;
                row["XMMC"] = "Item " + code;
                input.Tables["NH_INFO"].Rows.Add(row);
            }
            items.insertEntity(input);

            // FindByPrimaryKey is given the MEDTYPE value here and must return both items that
            // share it.
            DataTable found = items.FindByPrimaryKey(type).Tables["NH_INFO"];
            Assert.Equal(2, found.Rows.Count);
            Assert.Single(found.Select("XMBM='X2' AND XMMC='Item X2'"));
        }

        [Fact]
        public void RuralInsuranceLinksAreFoundByTheirItemId()
        {
            string id = "NK" + DateTime.Now.Ticks % 10000000000L;
            ServerFixture.Put("INSERT INTO NH_RELATION_INFO (MEDTYPE,ITEMIDHIS,ITEMIDMED) VALUES ('ZLXX',@P0,'M1')", id);

            DataTable found = server.Get<NHRelationInfoFacade>().FindByPrimaryKey(id).Tables["NH_RELATION_INFO"];
            Assert.Equal("M1", Assert.Single(found.Select())["ITEMIDMED"]);
        }

        [Fact]
        public void PlanRulesReportDetailsAndRuralLinksSavedWithoutChangesRaiseNoError()
        {
            // Each facade gets a new, empty DataSet; the test passes as long as none of these
            // calls throws.
            server.Get<MplanMedicFacade>().updateEntity(new MplanMedicData());
            server.Get<MplanMedicFacade>().update(new MplanMedicData());
            server.Get<MedicReportDetailFacade>().updateEntity(new MedicReportDetailData());
            server.Get<NHRelationInfoFacade>().updateEntity(new NHRelationInfoData());
        }

        [Fact]
        public void InsuranceDrugFoundByItsCodeIsSavedUnchangedAndThenEdited()
        {
            string code = "YB" + DateTime.Now.Ticks % 10000000000L;
            YBYPInfoFacade drugs = server.Get<YBYPInfoFacade>();
            YBYPInfoData input = new YBYPInfoData();
            DataRow row = input.Tables["YB_YP_INFO"].NewRow();
            row["MEDICARETYPE"] = 1;
            row["YPBM"] = code;
            row["YPMC"] = "Drug " + code;
            input.Tables["YB_YP_INFO"].Rows.Add(row);
            drugs.insertEntity(input);

            // The fetched set is saved back without changes first, and the name must still read
            // the same afterwards.
            drugs.updateEntity(drugs.FindByPrimaryKey(code));
            Assert.Equal("Drug " + code, Assert.Single(drugs.FindByPrimaryKey(code).Tables["YB_YP_INFO"].Select())["YPMC"]);

            DataSet found = drugs.FindByPrimaryKey(code);
            // A freshly fetched set is edited and saved, and the read-back must show a single row
            // with the new name.
            found.Tables["YB_YP_INFO"].Rows[0]["YPMC"] = "Renamed " + code;
            drugs.updateEntity(found);
            Assert.Equal("Renamed " + code, Assert.Single(drugs.FindByPrimaryKey(code).Tables["YB_YP_INFO"].Select())["YPMC"]);
        }
    }
}
