/*
 * Walks an inpatient through the charging facades: admission, advances, charges, settlement,
 * discharge and its recall, mid-stay carry-over, freezing, bed transfers with rolling fees, and
 * the smaller ward tables. The private helpers build the setup in the order it is needed:
 * WardAndChargeKind makes an office and a charge kind with generated ids, Admit creates the stay
 * and returns its INHOSID, Invoices gives an operator invoice ranges, Pay and Charge add an
 * advance and a charge, and Settled runs them all and settles the account. Ids come from the tick
 * count so each test's rows stay apart in the shared database. Rows no facade here writes are
 * seeded with ServerFixture.Put.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.Inpatient;
using EntityData.His.Common;
using EntityData.His.Inpatient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Xunit;
using static Tests.ServerFixture;

namespace Tests
{
    /// <summary>Inpatient, through the server's facades.</summary>
    [Collection("server")]
    public class InpatientTests
    {
        /// <summary>
        /// The "server" collection fixture injected by xUnit; facades come from it through
        /// Get&lt;T&gt;.
        /// </summary>
        private readonly ServerFixture server;

        public InpatientTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>A ward and a charge kind of the test's own, put in through their facades.</summary>
        private string[] WardAndChargeKind(string id)
        {
            OfficeFacade offices = server.Get<OfficeFacade>();
            OfficeData office = new OfficeData();
            DataRow row = office.Tables["T_OFFICE"].NewRow();
            // "0" does not survive the insert; the generated office id is found afterwards through
            // the unique office name, which is why the name carries the test's id.
            row["OFFICEID"] = "0";
            row["OFFICE"] = "Ward " + id;
            row["LIMITFUND"] = 0m;
            row["PARENTID"] = "0";
            office.Tables["T_OFFICE"].Rows.Add(row);
            offices.insertEntity(office);
            string officeId = offices.FindAll().Tables[0].Select("OFFICE='Ward " + id + "'")[0]["OFFICEID"].ToString();
            ChargeKindFacade kinds = server.Get<ChargeKindFacade>();
            ChargeKindData kind = new ChargeKindData();
            row = kind.Tables["S_CHARGE_KIND"].NewRow();
            row["CHARGEKINDID"] = "0";
            row["CHARGEKIND"] = "Self pay " + id;
            // The 0.5 ratio is the allowed arrears the advance test checks: half of each advance.
            row["ALLOWARREARAGE"] = 0.5m;
            kind.Tables["S_CHARGE_KIND"].Rows.Add(row);
            kinds.insertEntity(kind);
            // The charge kind's generated id is likewise found by its unique name.
            string kindId = kinds.FindAll().Tables[0].Select("CHARGEKIND='Self pay " + id + "'")[0]["CHARGEKINDID"].ToString();
            return new string[] { officeId, kindId };
        }

        private static string Admit(InHosRecordFacade records, string diagnoseId, string ward, string kind)
        {
            PatientInfoData patient = new PatientInfoData();
            DataRow row = patient.Tables["T_PATIENT_INFO"].NewRow();
            row["DIAGNOSEID"] = diagnoseId;
            row["PATIENTNAME"] = "Zhao Lei";
            row["SEX"] = "M";
            patient.Tables["T_PATIENT_INFO"].Rows.Add(row);
            InHosRecordData record = new InHosRecordData();
            row = record.Tables[0].NewRow();
            // INHOSID starts empty and insertEntity fills it into the dataset passed by ref, so
            // the id is read from record after the call.
            row["INHOSID"] = string.Empty;
            row["DIAGNOSEID"] = diagnoseId;
            row["CURRENTINHOSMARK"] = 1;
            row["INHOSTIMES"] = 1;
            row["INHOSSTATE"] = 0;
            row["FEETYPEID"] = kind;
            row["ENTERHOSOFFICEID"] = ward;
            row["INHOSOFFICEID"] = ward;
            row["ENTERHOSDATE"] = DateTime.Now;
            row["ADVANCEMONEY"] = 0m;
            row["INHOSTRACK"] = "门诊";
            row["OPERATORID"] = "OP1";
            record.Tables[0].Rows.Add(row);
            string advanceId = string.Empty;
            // null rolling fees, an empty bed dataset and false are passed as given; advanceId
            // goes by ref and its result is not used here.
            records.insertEntity(ref record, patient, null, new BedFileData(), ref advanceId, false);
            return record.Tables[0].Rows[0]["INHOSID"].ToString();
        }

        /// <summary>Invoices of a type for an operator, numbered from start, through OperatorInvoiceFacade.</summary>
        private void Invoices(string operatorId, string type, string start)
        {
            OperatorInvoiceData invoices = new OperatorInvoiceData();
            DataRow row = invoices.Tables["T_OPERATOR_INVOICE"].NewRow();
            row["ID"] = 0;
            row["OPERATORID"] = operatorId;
            row["INVOICETYPE"] = type;
            // Start and current number are the same, so the first invoice handed out is the start
            // number.
            row["STARTNUMBER"] = row["CURRNUMBER"] = start;
            // The end keeps the first eight characters and appends 99: "0000000100" ends at
            // "0000000199" and "0000000500" at "0000000599"; start needs at least eight
            // characters.
            row["ENDNUMBER"] = start.Substring(0, 8) + "99";
            row["SURPLUSNUMBER"] = "100";
            invoices.Tables["T_OPERATOR_INVOICE"].Rows.Add(row);
            server.Get<OperatorInvoiceFacade>().InsertEntity(invoices);
        }

        /// <summary>The cash pay mode (现金) of the schema's seed, which the settlement sums as cash advance.</summary>
        private string Cash()
        {
            // Looked up by name, so the test follows whatever id the seed gave the cash pay mode.
            return server.Get<ChargeTypeFacade>().FindIDByName("现金");
        }

        /// <summary>A cash advance paid for the stay, on a receipt of the operator's.</summary>
        private string Pay(string inHosId, string ward, string operatorId, decimal money)
        {
            AdvanceRecordData advance = new AdvanceRecordData();
            DataRow row = advance.Tables[0].NewRow();
            row["INHOSID"] = inHosId;
            row["CURRENTINHOSMARK"] = 1;
            row["OFFICEID"] = ward;
            row["PAYMONEY"] = money;
            row["PAYMODEID"] = Cash();
            row["OPERATORID"] = operatorId;
            row["CANCELMARK"] = 0;
            advance.Tables[0].Rows.Add(row);
            // Returns the advance id the facade assigned; false is passed as given.
            return server.Get<AdvanceRecordFacade>().insertEntity(advance, false);
        }

        /// <summary>A charge of the given money on an item of its own, which prints under an invoice item of its own.</summary>
        private string Charge(string inHosId, string id, string ward, decimal money)
        {
            InHosInvoiceData invoiceItem = new InHosInvoiceData();
            DataRow row = invoiceItem.Tables["T_INHOSINVOICEITEM"].NewRow();
            row["INVOICEID"] = "0";
            // The invoice item's name, 检查 plus the id, later appears as a column of the settlement
            // and the invoice.
            row["INVOICEITEM"] = "检查" + id;
            invoiceItem.Tables["T_INHOSINVOICEITEM"].Rows.Add(row);
            InHosInvoiceFacade invoiceItems = server.Get<InHosInvoiceFacade>();
            invoiceItems.insertEntity(invoiceItem);
            ChargeItemFacade items = server.Get<ChargeItemFacade>();
            ChargeItemData item = new ChargeItemData();
            row = item.Tables["D_SUMMARY_INFO"].NewRow();
            row["ITEMID"] = "0";
            row["CHARGEITEM"] = "X-ray " + id;
            row["SUMMARY"] = "检查费";
            row["UNITPRICE"] = money;
            row["STOPFLAG"] = 0;
            // Links the new charge item to the invoice item just created, found by its unique
            // name.
            row["INHOSINVOICEID"] = invoiceItems.FindAll().Tables[0].Select("INVOICEITEM='检查" + id + "'")[0]["INVOICEID"];
            item.Tables["D_SUMMARY_INFO"].Rows.Add(row);
            items.insertEntity(item);

            InHosChargeDetailData charges = new InHosChargeDetailData();
            row = charges.Tables[0].NewRow();
            row["INHOSID"] = inHosId;
            row["CURRENTINHOSMARK"] = 1;
            row["DIAGNOSEID"] = id;
            row["ORDERID"] = 0;
            row["DETAILACCOUNTID"] = "0";
            row["BILLID"] = "0";
            row["PITCHON"] = false;
            row["HANGID"] = string.Empty;
            // GetItemID maps the unique item name to its generated ITEMID.
            row["ITEMID"] = items.GetItemID("X-ray " + id);
            row["UNITPRICE"] = money;
            row["AMOUNT"] = 1m;
            row["MONEY"] = money;
            row["EXECOFFICEID"] = ward;
            row["BILLOFOFFICEID"] = ward;
            row["OPERATORID"] = "OP1";
            row["ACCOUNTSTYPE"] = "记账";
            row["CANCELMARK"] = 0;
            charges.Tables[0].Rows.Add(row);
            // The medicine dataset goes in by ref and stays empty, as the charge is not a drug.
            DataSet medicines = new InHosLeechdomRecordData();
            server.Get<InHosChargeDetailFacade>().insertEntity(charges, ref medicines);
            // The returned name is the column under which balances and invoices show this charge.
            return "检查" + id;
        }

        /// <summary>A patient admitted today with 800 paid in cash and 300 charged, settled through AccountBalanceFacade.</summary>
        private string[] Settled(string id, int kind)
        {
            string[] wardAndKind = WardAndChargeKind(id);
            string inHosId = Admit(server.Get<InHosRecordFacade>(), id, wardAndKind[0], wardAndKind[1]);
            // Advance receipts start at 100 and discharge invoices at 500; the discharge tests
            // expect 0000000500 first and 0000000501 next.
            Invoices("OP" + id, "预交款发票", "0000000100");
            Invoices("OP" + id, "出院发票", "0000000500");
            Pay(inHosId, wardAndKind[0], "OP" + id, 800m);
            string item = Charge(inHosId, id, wardAndKind[0], 300m);
            // "0" means settled; with 800 paid and 300 spent the balance is 500. kind is the
            // settlement type chosen by the caller.
            Assert.Equal("0", server.Get<AccountBalanceFacade>().DealAccountBalance(inHosId, 1, DateTime.Now, "OP" + id, kind, 0, 0, 0m, 0m, 0m));
            return new string[] { inHosId, item };
        }

        [Fact]
        public void PatientIsAdmittedAndFound()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            InHosRecordFacade records = server.Get<InHosRecordFacade>();
            string inHosId = Admit(records, id, wardAndKind[0], wardAndKind[1]);

            // The stay is keyed by INHOSID and mark 1.
            DataTable found = records.FindByPrimaryKey(new ArrayList { inHosId, 1 }).Tables[0];
            Assert.Equal("Ward " + id, found.Rows[0]["INHOSOFFICE"]);
            // CASEID is expected to equal the stay id.
            Assert.Equal(inHosId, found.Rows[0]["CASEID"]);
            DataTable info = records.FindInHosInfo(inHosId).Tables["H_INHOS_RECORD"];
            Assert.Equal("Zhao Lei", info.Rows[0]["PATIENTNAME"]);
            Assert.Equal("Self pay " + id, info.Rows[0]["FEETYPE"]);
        }

        [Fact]
        public void AdvanceIsPaidAndSummed()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            string inHosId = Admit(server.Get<InHosRecordFacade>(), id, wardAndKind[0], wardAndKind[1]);
            Invoices("OP" + id, "预交款发票", "0000000100");
            // One second either side of the payment gives the window for FindAdvanceMoney and the
            // voucher.
            DateTime before = DateTime.Now.AddSeconds(-1);
            AdvanceRecordFacade advances = server.Get<AdvanceRecordFacade>();
            string advanceId = Pay(inHosId, wardAndKind[0], "OP" + id, 800m);
            string after = DateTime.Now.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");

            // The advance is keyed by its id and 0.
            DataTable paid = advances.FindByPrimaryKey(new ArrayList { advanceId, 0 }).Tables[0];
            Assert.Equal(advanceId, paid.Rows[0]["ADVANCEID"]);
            // The first receipt of the operator's advance range, since start and current number
            // were equal.
            Assert.Equal("0000000100", paid.Rows[0]["RECEIPTID"]);
            DataTable sum = advances.FindAdvanceMoney(before.ToString("yyyy-MM-dd HH:mm:ss"), after).Tables[0];
            Assert.Equal(800m, Convert.ToDecimal(sum.Rows[0]["ADVANCEMONEY"]));
            Assert.Equal(800m, Convert.ToDecimal(server.Get<InHosRecordFacade>().FindInHosInfo(inHosId).Tables[0].Rows[0]["ADVANCEMONEY"]));
            // A second advance, refunded: a reversal on its receipt, and the stay's advance back to 800.
            DataSet refund = advances.FindByPrimaryKey(new ArrayList { Pay(inHosId, wardAndKind[0], "OP" + id, 100m), 0 });
            // CANCELMARK 1, saved through updateEntity, is what turns the second advance into a
            // refund.
            refund.Tables[0].Rows[0]["CANCELMARK"] = 1;
            advances.updateEntity(refund, "OP" + id);
            Assert.Equal(800m, Convert.ToDecimal(server.Get<InHosRecordFacade>().FindInHosInfo(inHosId).Tables[0].Rows[0]["ADVANCEMONEY"]));
            // The guarantee at the kind's ratio 0.5: 400 + 50 for the advances, less 50 for the refund.
            Assert.Equal(400m, Convert.ToDecimal(server.Get<InHosRecordFacade>().FindInHosInfo(inHosId).Tables[0].Rows[0]["ALLOWARREARAGEMONEY"]));
            // The advance voucher of the period (HosTransferChargeUpVoucher type 1): 800 + 100 - 100.
            DataSet voucher = server.Get<HosTransferChargeUpVoucherFacade>().HosTransferChargeUpVoucher(before, DateTime.Now.AddSeconds(1), 1, "OP" + id, 0m);
            Assert.Equal(800m, Convert.ToDecimal(voucher.Tables[0].Rows[0]["MONEY"]));

            // Settled (PH_ACCOUNTBALANCE) with 300 spent: the settlement and its line per invoice item.
            string item = Charge(inHosId, id, wardAndKind[0], 300m);
            Assert.Equal("0", server.Get<AccountBalanceFacade>().DealAccountBalance(inHosId, 1, DateTime.Now, "OP" + id, 0, 0, 0, 0m, 0m, 0m));
            DataTable balance = server.Get<AccountBalanceFacade>().FindBalanceInfo(inHosId, 1, 0).Tables["BuildInvoice"];
            Assert.Equal("Zhao Lei", balance.Rows[0]["病人姓名"]);
            Assert.Equal("Ward " + id, balance.Rows[0]["住院科室"]);
            // Balance columns hold doubles, so the expected values are written as 800.0 and so on.
            Assert.Equal(800.0, balance.Rows[0]["现金预交款"]);
            Assert.Equal(300.0, balance.Rows[0]["总花费"]);
            Assert.Equal(300.0, balance.Rows[0][item]);
            // 余额 is 800 - 300 = 500, and all of it is refunded as cash.
            Assert.Equal(500.0, balance.Rows[0]["余额"]);
            Assert.Equal(500.0, balance.Rows[0]["现金退款"]);
            // A settled stay is not settled twice.
            Assert.Contains("结算失败", Assert.Throws<LogonException>(() => server.Get<AccountBalanceFacade>().DealAccountBalance(inHosId, 1, DateTime.Now, "OP" + id, 0, 0, 0, 0m, 0m, 0m)).Message);
        }

        [Fact]
        public void ContractorBedIsUpdated()
        {
            string id = DateTime.Now.Ticks.ToString();
            // A contract row seeded directly; the same day goes into OPERATORDATE and
            // CONTRACTORTIME.
            Put("INSERT INTO H_CONTRACTOR_BED (CID,INHOSID,BEDID,OFFICEID,OPERATORDATE,MARK,OPERATORID,CONTRACTORTIME) VALUES (@P0,@P1,'01','W1',@P2,0,'OP1',@P2)", "C" + id, "Z" + id, DateTime.Today);
            ContractorBedFacade beds = server.Get<ContractorBedFacade>();
            DataSet contract = beds.GetRollFeeByInHosID("Z" + id);
            contract.Tables["H_CONTRACTOR_BED"].Rows[0]["CONTRACTORTIME"] = DateTime.Today.AddDays(3);
            beds.updateEntity(contract);
            // The contract time moved three days ahead must read back exactly.
            Assert.Equal(DateTime.Today.AddDays(3), Convert.ToDateTime(beds.GetRollFeeByInHosID("Z" + id).Tables["H_CONTRACTOR_BED"].Rows[0]["CONTRACTORTIME"]));
        }

        [Fact]
        public void CautionerIsRenamed()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            string inHosId = Admit(server.Get<InHosRecordFacade>(), id, wardAndKind[0], wardAndKind[1]);
            CautionerData cautioner = new CautionerData();
            DataRow row = cautioner.Tables["H_CAUTIONER"].NewRow();
            row["ID"] = 0;
            row["CAUTIONERID"] = "OP1";
            row["INHOSID"] = inHosId;
            row["CURRENTINHOSMARK"] = 1;
            row["INHOSSTATE"] = 1;
            row["ASSUREMONEY"] = 500m;
            row["OPERATORID"] = "OP1";
            row["CAUTIONER"] = "Li Ming";
            cautioner.Tables["H_CAUTIONER"].Rows.Add(row);
            CautionerFacade cautioners = server.Get<CautionerFacade>();
            cautioners.insertEntity(cautioner);

            DataSet found = cautioners.FindPatientAssureInfo(inHosId, "1");
            found.Tables["H_CAUTIONER"].Rows[0]["CAUTIONER"] = "Li Hua";
            cautioners.updateEntity(found);
            Assert.Equal("Li Hua", cautioners.FindPatientAssureInfo(inHosId, "1").Tables["H_CAUTIONER"].Rows[0]["CAUTIONER"]);
        }

        [Fact]
        public void PatientIsDischargedAndTheDischargeRecalled()
        {
            string id = DateTime.Now.Ticks.ToString();
            LeaveHosRecordFacade leave = server.Get<LeaveHosRecordFacade>();
            InHosRecordFacade records = server.Get<InHosRecordFacade>();
            // Settlement type 1; settled[1] is the invoice item column of the 300 charge.
            string[] settled = Settled(id, 1);
            string inHosId = settled[0];

            // PH_OUTHOS: the stay leaves on the operator's next discharge invoice; the settlement is read as discharged.
            Assert.Equal(0, leave.OutHos(inHosId, 1, "D" + id, "治愈", string.Empty, "OP" + id, 0m, 500m, false));
            // A discharged stay no longer appears among the in-hospital records.
            Assert.Equal(0, records.FindInHosInfo(inHosId).Tables[0].Rows.Count);
            // With 1 as the last argument the discharged settlement is read.
            DataTable balance = server.Get<AccountBalanceFacade>().FindBalanceInfo(inHosId, 1, 1).Tables["BuildInvoice"];
            Assert.Equal("0000000500", balance.Rows[0]["出院发票号"]);
            Assert.Equal(300.0, balance.Rows[0]["总花费"]);
            Assert.Equal(300.0, balance.Rows[0][settled[1]]);
            // Discharging the same stay again returns 1.
            Assert.Equal(1, leave.OutHos(inHosId, 1, "D" + id, "治愈", string.Empty, "OP" + id, 0m, 500m, false));

            // PH_LEAVEHOSRECALL: back in hospital, settled, with its charges and advance.
            Assert.Equal("0", leave.DealLeaveHosRecall(inHosId, 1, "OP" + id, 0));
            DataRow back = records.FindInHosInfo(inHosId).Tables[0].Rows[0];
            Assert.Equal(300m, Convert.ToDecimal(back["TOTALCONSUMEMONEY"]));
            // After recall INHOSSTATE reads 1, and the 300 charge and the 800 advance are kept.
            Assert.Equal(1m, Convert.ToDecimal(back["INHOSSTATE"]));
            Assert.Equal(300m, Convert.ToDecimal(server.Get<InHosChargeDetailFacade>().FindInHosChargeData(inHosId, 1).Tables[0].Rows[0]["MONEY"]));
            Assert.Equal(800.0, server.Get<AccountBalanceFacade>().FindBalanceInfo(inHosId, 1, 0).Tables["BuildInvoice"].Rows[0]["现金预交款"]);
            // Discharged again, on the next invoice.
            Assert.Equal(0, leave.OutHos(inHosId, 1, "D" + id, "治愈", string.Empty, "OP" + id, 0m, 500m, false));
            // The second discharge takes the next number of the range, 501.
            Assert.Equal("0000000501", server.Get<AccountBalanceFacade>().FindBalanceInfo(inHosId, 1, 1).Tables["BuildInvoice"].Rows[0]["出院发票号"]);

            // The operator's daily closing (ZYCBZDRules): the day's cash advance and the takings of the stay discharged.
            ReckonAccountsData closing = new ReckonAccountsData();
            DataRow row = closing.Tables[0].NewRow();
            // SETTLEID 0 is passed for the new closing record.
            row["SETTLEID"] = 0m;
            row["OPERATORID"] = "OP" + id;
            row["SETTLETYPE"] = "住院";
            closing.Tables[0].Rows.Add(row);
            // 1 is passed as given; the closing sums the operator's activity.
            server.Get<ReckonAccountsFacade>().insertEntity(closing, 1);
            DataRow day = server.Get<InhosPersonPayReportBydayFacade>().FindByDays("OP" + id, 1).Tables[0].Rows[0];
            // The day's totals: 800 of cash advance and 300 taken from the discharged stay.
            Assert.Equal(800m, Convert.ToDecimal(day["CASHADVANCE"]));
            Assert.Equal(300m, Convert.ToDecimal(day["GATHERINGMONEY"]));
        }

        [Fact]
        public void MidStaySettlementIsCarriedOverRecalledAndSettledAsSingleFee()
        {
            string id = DateTime.Now.Ticks.ToString();
            LeaveHosRecordFacade leave = server.Get<LeaveHosRecordFacade>();
            InHosRecordFacade records = server.Get<InHosRecordFacade>();
            // Settled with type 2, the type this mid-stay test uses.
            string inHosId = Settled(id, 2)[0];

            // PH_MID: the settled account is carried over on a discharge invoice; the stay goes on under mark 2.
            Assert.Equal(0, leave.MidAccount(inHosId, DateTime.Now, "OP" + id, 0m, 500m, 1));
            DataRow stay = records.FindInHosInfo(inHosId).Tables[0].Rows[0];
            // The stay now runs under mark 2, and its spending starts again at 0.
            Assert.Equal(2m, Convert.ToDecimal(stay["CURRENTINHOSMARK"]));
            Assert.Equal(0m, Convert.ToDecimal(stay["TOTALCONSUMEMONEY"]));
            DataTable balance = server.Get<AccountBalanceFacade>().FindBalanceInfo(inHosId, 1, 1).Tables["BuildInvoice"];
            Assert.Equal("0000000500", balance.Rows[0]["出院发票号"]);
            Assert.Equal(300.0, balance.Rows[0]["总花费"]);
            Assert.Equal("中途结转", balance.Rows[0]["结转标示"]);
            // A second carry-over of the same stay returns 1.
            Assert.Equal(1, leave.MidAccount(inHosId, DateTime.Now, "OP" + id, 0m, 500m, 1));

            // PH_MidAccountReCall: mark 1 is the stay's again, settled, with its 300.
            Assert.Equal(0, leave.MidAccountReCall(inHosId, 1, "OP" + id));
            stay = records.FindInHosInfo(inHosId).Tables[0].Rows[0];
            Assert.Equal(1m, Convert.ToDecimal(stay["CURRENTINHOSMARK"]));
            Assert.Equal(300m, Convert.ToDecimal(stay["TOTALCONSUMEMONEY"]));
            // A second recall returns 1.
            Assert.Equal(1, leave.MidAccountReCall(inHosId, 1, "OP" + id));

            // PH_SINGLEFEEBALANCE: the same settlement carried over at the charging window, read for its dates.
            DateTime from = DateTime.Today.AddDays(-3);
            // The amount goes in as the string "300", for the span from three days back to today.
            Assert.Equal(0, leave.SingleFeeBalance(inHosId, "300", from, DateTime.Today, "OP" + id, 0m, 500m));
            balance = server.Get<AccountBalanceFacade>().FindBalanceInfoSingleFee(inHosId, 1, 1, from, DateTime.Today).Tables["BuildInvoice"];
            // The carry-over already took 500, so this settlement gets 501.
            Assert.Equal("0000000501", balance.Rows[0]["出院发票号"]);
            // The days from the start date to today, 3, come back as a string.
            Assert.Equal("3", balance.Rows[0]["住院天数"]);
            Assert.Equal(300.0, balance.Rows[0]["总花费"]);
        }

        [Fact]
        public void MidStayCarryOverPrintsItsDischargeInvoice()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] settled = Settled(id, 2);
            Assert.Equal(0, server.Get<LeaveHosRecordFacade>().MidAccount(settled[0], DateTime.Now, "OP" + id, 0m, 500m, 1));

            // The carry-over's invoice lines: the 300 under its item, none of it transferred to medicare.
            DataRow invoice = server.Get<AccountBalanceFacade>().OuthosInvoice(settled[0], 1).Tables[0].Rows[0];
            // All 300 is self-paid: 300 under the item, 0 transferred.
            Assert.Equal(300.0, invoice[settled[1]]);
            Assert.Equal(0.0, invoice[settled[1] + "转账"]);
            Assert.Equal(300.0, invoice[settled[1] + "自付"]);
        }

        [Fact]
        public void RefusedDischargeKeepsTheDeposit()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            string inHosId = Admit(server.Get<InHosRecordFacade>(), id, wardAndKind[0], wardAndKind[1]);
            // A deposit of 200, not cancelled, seeded directly.
            Put("INSERT INTO H_FOREGIFT_DETAIL (INHOSID,INHOSTIMES,FOREGIFTITEMID,MONEY,CANCELMARK,OPERATEDATE,OPERATORID,CURRENTINHOSMARK) VALUES (@P0,1,'01',200,0,@P1,'OP1',1)", inHosId, DateTime.Now);

            // Not settled, so PH_OUTHOS refuses the discharge (1): the deposit is neither returned nor reversed.
            Assert.Equal(1, server.Get<LeaveHosRecordFacade>().OutHos(inHosId, 1, "D" + id, "治愈", string.Empty, "OP" + id, 0m, 0m, true));
            DataTable deposits = server.Get<ForegiftDetailFacade>().FindByInHosID(inHosId, 1).Tables[0];
            Assert.Single(deposits.Rows);
            // CANCELMARK must still be 0.
            Assert.Equal(0m, Convert.ToDecimal(deposits.Rows[0]["CANCELMARK"]));
        }

        [Fact]
        public void SettledStayIsFrozen()
        {
            string id = DateTime.Now.Ticks.ToString();
            string inHosId = Settled(id, 1)[0];

            // The stay moves from H_INHOS_RECORD to H_INHOS_RECORD_FROZENCAPITAL with its type.
            InHosRecordFrozenCapitalFacade frozen = server.Get<InHosRecordFrozenCapitalFacade>();
            // Frozen with type "1", which is read back below.
            frozen.FrozenCapital(inHosId, 1, "1");
            DataTable found = frozen.FindInHosInfo(inHosId).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal("1", found.Rows[0]["FROZENCAPITALTYPE"].ToString());
            // A frozen stay no longer appears among the in-hospital records.
            Assert.Equal(0, server.Get<InHosRecordFacade>().FindInHosInfo(inHosId).Tables[0].Rows.Count);
        }

        [Fact]
        public void FreeBedsLeaveOutOnlyTheOccupiedOnes()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            string inHosId = Admit(server.Get<InHosRecordFacade>(), id, wardAndKind[0], wardAndKind[1]);
            // Bed A is free (BEDISUSE 0); bed B is in use (1) and assigned to the stay below.
            Put("INSERT INTO H_BED_FILE (OFFICEID,BEDID,BEDISUSE) VALUES (@P0,@P1,0)", wardAndKind[0], "A" + id);
            Put("INSERT INTO H_BED_FILE (OFFICEID,BEDID,BEDISUSE) VALUES (@P0,@P1,1)", wardAndKind[0], "B" + id);
            Put("UPDATE H_INHOS_RECORD SET OFFICEBEDID=@P0 WHERE INHOSID=@P1", "B" + id, inHosId);

            // Only bed A is listed as free.
            DataTable beds = server.Get<InHosRecordFacade>().FindOfficeBedID().Tables[0];
            Assert.Single(beds.Select("BEDID='A" + id + "'"));
            Assert.Empty(beds.Select("BEDID='B" + id + "'"));
        }

        [Fact]
        public void DeletedDrugLineLeavesItsSiblings()
        {
            string id = DateTime.Now.Ticks.ToString();
            // Both lines share the stay, DETAILACCOUNTID '1' and batch B1 and differ only in
            // LEECHDOMNO, so only a delete that tells them apart by LEECHDOMNO leaves L2.
            string sql = "INSERT INTO H_LEAVEHOSLEECHDOM_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,LEECHDOMBATCH,AMOUNT,LEECHDOMSTATE) VALUES (@P0,1,'1',@P1,'B1',1,0)";
            Put(sql, "M" + id, "L1");
            Put(sql, "M" + id, "L2");

            // Two drug lines under one order: deleting one through updateEntity removes that line only.
            LeaveHosLeechdomDetailFacade details = server.Get<LeaveHosLeechdomDetailFacade>();
            DataSet lines = details.FindByInHosID("M" + id);
            // Delete marks the row Deleted; updateEntity sends that change.
            lines.Tables["H_LEAVEHOSLEECHDOM_DETAIL"].Select("LEECHDOMNO='L1'")[0].Delete();
            details.updateEntity(lines);
            DataTable left = details.FindByInHosID("M" + id).Tables["H_LEAVEHOSLEECHDOM_DETAIL"];
            Assert.Single(left.Rows);
            Assert.Equal("L2", left.Rows[0]["LEECHDOMNO"].ToString());
        }

        [Fact]
        public void ChargesArePutInAndFound()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            InHosRecordFacade records = server.Get<InHosRecordFacade>();
            string inHosId = Admit(records, id, wardAndKind[0], wardAndKind[1]);
            ChargeItemFacade items = server.Get<ChargeItemFacade>();
            ChargeItemData item = new ChargeItemData();
            DataRow row = item.Tables["D_SUMMARY_INFO"].NewRow();
            row["ITEMID"] = "0";
            row["CHARGEITEM"] = "X-ray " + id;
            row["SUMMARY"] = "检查费";
            row["UNITPRICE"] = 45m;
            row["STOPFLAG"] = 0;
            item.Tables["D_SUMMARY_INFO"].Rows.Add(row);
            items.insertEntity(item);
            string itemId = items.GetItemID("X-ray " + id);

            InHosChargeDetailData charges = new InHosChargeDetailData();
            row = charges.Tables[0].NewRow();
            row["INHOSID"] = inHosId;
            row["CURRENTINHOSMARK"] = 1;
            row["DIAGNOSEID"] = id;
            row["ORDERID"] = 0;
            row["DETAILACCOUNTID"] = "0";
            row["BILLID"] = "0";
            row["PITCHON"] = false;
            row["HANGID"] = string.Empty;
            row["ITEMID"] = itemId;
            row["UNITPRICE"] = 45m;
            row["AMOUNT"] = 2m;
            // MONEY is the unit price times the amount: 45 × 2 = 90.
            row["MONEY"] = 90m;
            row["EXECOFFICEID"] = wardAndKind[0];
            row["BILLOFOFFICEID"] = wardAndKind[0];
            row["OPERATORID"] = "OP1";
            row["ACCOUNTSTYPE"] = "记账";
            row["CANCELMARK"] = 0;
            charges.Tables[0].Rows.Add(row);
            DataSet medicines = new InHosLeechdomRecordData();
            server.Get<InHosChargeDetailFacade>().insertEntity(charges, ref medicines);

            DataTable found = server.Get<InHosChargeDetailFacade>().FindInHosChargeData(inHosId, 1).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal("X-ray " + id, found.Rows[0]["CHARGEITEM"]);
            Assert.Equal(90m, Convert.ToDecimal(found.Rows[0]["MONEY"]));
            // The stay's total spending follows the charge, 90.
            Assert.Equal(90m, Convert.ToDecimal(records.FindInHosInfo(inHosId).Tables[0].Rows[0]["TOTALCONSUMEMONEY"]));
            // The execution of a temporary order that the charge belongs to.
            Put("INSERT INTO C_TEMPMEDORDEXEC (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTIMES,DETAILACCOUNTID) VALUES (@P0,1,1,1,1,@P1)", inHosId, found.Rows[0]["DETAILACCOUNTID"]);
            // Mark 1, parent 1, child 1 and 在院 are passed as given, matching the execution seeded
            // above.
            DataTable ofOrder = server.Get<InHosChargeDetailFacade>().FindInHosCharge(inHosId, 1, 1, 1, "在院").Tables[0];
            Assert.Equal("X-ray " + id, ofOrder.Rows[0]["CHARGEITEM"]);
            Assert.Equal(2m, Convert.ToDecimal(ofOrder.Rows[0]["AMOUNT"]));
        }

        /// <summary>A rolling fee of a stay on bed 01: one item, its price a day, counted up to the given day.</summary>
        private static InHosRollFeeData RollFee(string inHosId, string itemId, decimal price, DateTime countedTo)
        {
            InHosRollFeeData fees = new InHosRollFeeData();
            // Values in the table's column order: stay, mark 1, item, its name, unit, daily price,
            // null, bed 01, the day counted to, and true.
            fees.Tables[0].Rows.Add(inHosId, 1m, itemId, "Bed " + itemId, "day", price, null, "01", countedTo, true);
            return fees;
        }

        [Fact]
        public void BackDatedAdmissionRollsFeesAndTransferRollsTheNewBed()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            string newWard = "T" + id.Substring(8);
            EntityData.His.EMRPAD.TOfficeData ward = new EntityData.His.EMRPAD.TOfficeData();
            ward.Officeid = newWard;
            ward.Office = "Ward " + newWard;
            ward.Bedamount = 0;
            server.Get<BusinessFacade.His.EMRPAD.TOfficeFacade>().Insert(ward);
            BedFileData bed = new BedFileData();
            DataRow row = bed.Tables["H_BED_FILE"].NewRow();
            row["OFFICEID"] = newWard;
            row["BEDID"] = "01";
            row["BEDSTATE"] = 1m;
            row["BEDISUSE"] = 0m;
            row["ROLLITEM"] = "";
            bed.Tables["H_BED_FILE"].Rows.Add(row);
            server.Get<BedFileFacade>().insertEntity(bed);

            // Admitted two days back on a bed of 30 a day: the days after admission up to today are rolled.
            PatientInfoData patient = new PatientInfoData();
            row = patient.Tables["T_PATIENT_INFO"].NewRow();
            row["DIAGNOSEID"] = id;
            row["PATIENTNAME"] = "Qian Yu";
            patient.Tables["T_PATIENT_INFO"].Rows.Add(row);
            InHosRecordData record = new InHosRecordData();
            row = record.Tables[0].NewRow();
            row["INHOSID"] = string.Empty;
            row["DIAGNOSEID"] = id;
            row["CURRENTINHOSMARK"] = row["INHOSTIMES"] = 1;
            row["INHOSSTATE"] = 0;
            row["FEETYPEID"] = wardAndKind[1];
            row["ENTERHOSOFFICEID"] = row["INHOSOFFICEID"] = wardAndKind[0];
            // Admission and bed date are both two days back at 09:00.
            row["ENTERHOSDATE"] = row["BEDDATE"] = DateTime.Today.AddDays(-2).AddHours(9);
            row["ADVANCEMONEY"] = 0m;
            row["INHOSTRACK"] = "门诊";
            row["OPERATORID"] = "OP1";
            record.Tables[0].Rows.Add(row);
            string advanceId = string.Empty;
            InHosRecordFacade records = server.Get<InHosRecordFacade>();
            // Roll fees counted up to the admission day: two more days up to today at 30 each give
            // 60.
            records.insertEntity(ref record, patient, RollFee("", "A" + id, 30m, DateTime.Today.AddDays(-2)), new BedFileData(), ref advanceId, false);
            string inHosId = record.Tables[0].Rows[0]["INHOSID"].ToString();
            InHosChargeDetailFacade charges = server.Get<InHosChargeDetailFacade>();
            // RollFeeMoney sums the item's rolled charges from three days back.
            Assert.Equal(60m, charges.RollFeeMoney(inHosId, "A" + id, DateTime.Today.AddDays(-3)));

            // A transfer dated before admission is refused (PH_TRANSFEROFFICE code 1).
            ChangeBedData transfer = new ChangeBedData();
            // Positional values; the transfer time is three days back, a day before admission.
            transfer.Tables[0].Rows.Add("0", inHosId, 1m, wardAndKind[0], "", newWard, "01", DateTime.Today.AddDays(-3), DateTime.Now, "OP1", "");
            ChangeBedFacade changes = server.Get<ChangeBedFacade>();
            Exception refused = Assert.ThrowsAny<Exception>(() => changes.insertEntity(transfer, RollFee(inHosId, "B" + id, 50m, DateTime.Today.AddDays(-3))));
            Assert.Contains("转科日期不能小于入院日期", refused.Message);

            // Transferred yesterday to bed 01 of 50 a day: today's old bed fee is cancelled and the new one rolled.
            transfer.Tables[0].Rows[0]["TRANSFERTIME"] = DateTime.Today.AddDays(-1).AddHours(10);
            changes.insertEntity(transfer, RollFee(inHosId, "B" + id, 50m, DateTime.Today.AddDays(-1)));
            // Bed A keeps only yesterday's 30, bed B gets today's 50, and the stay's total is 30 +
            // 50 = 80.
            Assert.Equal(30m, charges.RollFeeMoney(inHosId, "A" + id, DateTime.Today.AddDays(-3)));
            Assert.Equal(50m, charges.RollFeeMoney(inHosId, "B" + id, DateTime.Today.AddDays(-3)));
            DataRow stay = records.FindInHosInfo(inHosId).Tables[0].Rows[0];
            Assert.Equal("Ward " + newWard, stay["INHOSOFFICE"]);
            Assert.Equal(80m, Convert.ToDecimal(stay["TOTALCONSUMEMONEY"]));
        }

        [Fact]
        public void DetailChargeKindsAreFoundByStay()
        {
            string id = "Z" + DateTime.Now.Ticks;
            DetailChargeKindData kinds = new DetailChargeKindData();
            // Positional values: the stay id is the fourth value, shared by both rows, which
            // differ in the first.
            kinds.Tables["H_DETAILCHARGEKIND"].Rows.Add("01", 1, "A1", id, "I1");
            kinds.Tables["H_DETAILCHARGEKIND"].Rows.Add("02", 1, "A1", id, "I2");
            DetailChargeKindFacade facade = server.Get<DetailChargeKindFacade>();
            facade.insertEntity(kinds);
            // The cast to object picks the single-key FindByPrimaryKey overload.
            Assert.Equal(2, facade.FindByPrimaryKey((object)id).Tables["H_DETAILCHARGEKIND"].Rows.Count);
        }

        [Fact]
        public void DoctorGroupWithoutRemarkIsListed()
        {
            string id = "G" + DateTime.Now.Ticks;
            DoctorGroupMgrDataData groups = new DoctorGroupMgrDataData();
            // REM is null; the group must still be listed.
            groups.Tables["D_GROUPDATA"].Rows.Add(DateTime.Today, null, id);
            DoctorGroupMgrDataFacade facade = server.Get<DoctorGroupMgrDataFacade>();
            facade.insertEntity(groups);
            Assert.Single(facade.GetAll().Tables[0].Select("ITEMNAME='" + id + "'"));
        }

        [Fact]
        public void DoctorGroupMembersAreFoundByGroup()
        {
            string id = "G" + DateTime.Now.Ticks;
            DoctorGroupMgrDetailData members = new DoctorGroupMgrDetailData();
            // Two members of the same group, both for thirty days.
            members.Tables["D_GROUPDETAIL"].Rows.Add(id, "D1", DateTime.Today, DateTime.Today.AddDays(30));
            members.Tables["D_GROUPDETAIL"].Rows.Add(id, "D2", DateTime.Today, DateTime.Today.AddDays(30));
            DoctorGroupMgrDetailFacade facade = server.Get<DoctorGroupMgrDetailFacade>();
            facade.insertEntity(members);
            Assert.Equal(2, facade.FindByPrimaryKey((object)id).Tables["D_GROUPDETAIL"].Rows.Count);
        }

        [Fact]
        public void DoctorGroupSavedWithoutChangesStaysAsItWas()
        {
            string id = "G" + DateTime.Now.Ticks;
            DoctorGroupMgrDataData groups = new DoctorGroupMgrDataData();
            groups.Tables["D_GROUPDATA"].Rows.Add(DateTime.Today, "Ward 3", id);
            DoctorGroupMgrDataFacade facade = server.Get<DoctorGroupMgrDataFacade>();
            facade.insertEntity(groups);
            // Saving what was read, with nothing changed.
            facade.updateEntity(facade.FindByPrimaryKey((object)id));
            Assert.Equal("Ward 3", facade.FindByPrimaryKey((object)id).Tables["D_GROUPDATA"].Rows[0]["REM"]);
        }

        [Fact]
        public void PatientLeavesTheGroup()
        {
            string id = DateTime.Now.Ticks.ToString();
            InHosPatientGroupData group = new InHosPatientGroupData();
            DataRow row = group.Tables["H_INHOSPATIENTGROUP"].NewRow();
            row["GROUPID"] = "G1";
            row["OFFICEID"] = "W" + id;
            row["INHOSID"] = "Z" + id;
            row["CURRENTINHOSMARK"] = 1;
            row["ENTERGROUPDATE"] = DateTime.Today.AddDays(-1);
            row["OUTGROUPDATE"] = DateTime.Today;
            row["OUTGROUPMARK"] = 0;
            group.Tables["H_INHOSPATIENTGROUP"].Rows.Add(row);
            InHosPatientGroupFacade groups = server.Get<InHosPatientGroupFacade>();
            groups.insertEntity(group);

            // Marked out of the group (2) and saved: the patient no longer counts as grouped.
            DataSet found = groups.FindDelInGroupForThisOffice("W" + id, "G1", "Z" + id, "1", DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"));
            // OUTGROUPMARK goes from 0 to 2 before the save.
            found.Tables["H_INHOSPATIENTGROUP"].Rows[0]["OUTGROUPMARK"] = 2;
            groups.updateEntity(found);
            Assert.False(groups.IsInHosPatientGroup("Z" + id));
        }

        [Fact]
        public void DailyPayReportIsEdited()
        {
            string id = DateTime.Now.Ticks.ToString();
            InhosPersonPayReportBydayData report = new InhosPersonPayReportBydayData();
            DataRow row = report.Tables["H_INHOSPERSONPAYREPORTBYDAY"].NewRow();
            row["CHARGEID"] = "C" + id;
            row["OPERATORID"] = "OP" + id;
            row["ENDTIME"] = DateTime.Today;
            row["FACTMONEY"] = 100m;
            report.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows.Add(row);
            InhosPersonPayReportBydayFacade reports = server.Get<InhosPersonPayReportBydayFacade>();
            reports.insertEntity(report);

            // 1 is passed as given.
            DataSet found = reports.FindByDays("OP" + id, 1);
            found.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows[0]["FACTMONEY"] = 120m;
            found.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows[0]["REMARK"] = "short 20";
            reports.updateEntity(found);
            DataRow saved = reports.FindByDays("OP" + id, 1).Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows[0];
            Assert.Equal(120m, Convert.ToDecimal(saved["FACTMONEY"]));
            Assert.Equal("short 20", saved["REMARK"]);
        }

        [Fact]
        public void UnchangedDischargeDrugsAreSavedAsTheyAre()
        {
            string id = DateTime.Now.Ticks.ToString();
            Put("INSERT INTO H_LEAVEHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,AMOUNT,LEECHDOMSTATE) VALUES (@P0,1,'1','L1',1,0)", "M" + id);

            // Saving the records as read, with nothing changed, writes nothing and is no error.
            LeaveHosLeechdomRecordFacade records = server.Get<LeaveHosLeechdomRecordFacade>();
            records.updateEntity(records.FindByInHosID("M" + id));
            Assert.Single(records.FindByInHosID("M" + id).Tables["H_LEAVEHOSLEECHDOM_RECORD"].Rows);
        }

        [Fact]
        public void DischargeAuditsAreFoundByStay()
        {
            string id = "Z" + DateTime.Now.Ticks;
            OuthosAuditingData audits = new OuthosAuditingData();
            // INHOSTIMES 1 and 2 share the same INHOSID.
            foreach (int times in new int[] { 1, 2 })
            {
                DataRow row = audits.Tables["H_OUTHOSAUDITING"].NewRow();
                row["INHOSID"] = id;
                row["INHOSTIMES"] = times;
                row["OUTHOSSTATE"] = 0;
                audits.Tables["H_OUTHOSAUDITING"].Rows.Add(row);
            }
            OuthosAuditingFacade facade = server.Get<OuthosAuditingFacade>();
            // The inhos auditing dataset goes in empty.
            facade.insertEntity(audits, new InhosAuditingData());
            Assert.Equal(2, facade.FindByPrimaryKey((object)id).Tables["H_OUTHOSAUDITING"].Rows.Count);
        }

        [Fact]
        public void PatientGroupsAreFoundByPatient()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            string inHosId = Admit(server.Get<InHosRecordFacade>(), id, wardAndKind[0], wardAndKind[1]);
            InHosPatientGroupData group = new InHosPatientGroupData();
            DataRow row = group.Tables["H_INHOSPATIENTGROUP"].NewRow();
            row["GROUPID"] = "G1";
            row["OFFICEID"] = wardAndKind[0];
            row["INHOSID"] = inHosId;
            row["CURRENTINHOSMARK"] = 1;
            row["DIAGNOSEID"] = id;
            row["ENTERGROUPDATE"] = DateTime.Today;
            row["OUTGROUPMARK"] = 0;
            group.Tables["H_INHOSPATIENTGROUP"].Rows.Add(row);
            InHosPatientGroupFacade groups = server.Get<InHosPatientGroupFacade>();
            groups.insertEntity(group);
            DataTable found = groups.FindByPrimaryKey((object)inHosId).Tables["H_INHOSPATIENTGROUP"];
            Assert.Single(found.Rows);
            // PATIENTNAME is joined from the patient Admit created.
            Assert.Equal("Zhao Lei", found.Rows[0]["PATIENTNAME"]);
        }

        [Fact]
        public void DischargeDrugCostsOfTwoClassesWithEqualSumsAreBothListed()
        {
            string id = "Y" + DateTime.Now.Ticks;
            Put("INSERT INTO H_LEAVEHOS_RECORD (INHOSID,INHOSTIMES,CURRENTINHOSMARK) VALUES (@P0,1,1)", id);
            foreach (string drugClass in new[] { "中成药", "中草药" })
            {
                Put("INSERT INTO T_CODEX (LEECHDOMNO,LEECHDOMCLASS) VALUES (@P0,@P1)", id + drugClass, drugClass);
                Put("INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO) VALUES (@P0,@P0)", id + drugClass);
                // Each drug class gets a drug of its own with MONEY 30.
                Put("INSERT INTO H_LEAVEHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK,LEECHDOMNO,MONEY) VALUES (@P0,1,@P1,30)", id, id + drugClass);
            }
            DataTable costs = server.Get<OuthosAuditingFacade>().FindDetailMoney(id, 1).Tables[0];
            // Both rows count under SUMMARY=2: 30 + 30 = 60; a result with just one of the two
            // equal rows would sum to 30.
            Assert.Equal(60m, (decimal)costs.Compute("SUM(TOTAL)", "SUMMARY=2"));
        }

        [Fact]
        public void DeletingADailyPayReportLeavesTheOtherOperatorsReportsOfTheSameNumber()
        {
            string id = DateTime.Now.Ticks.ToString();
            InhosPersonPayReportBydayData report = new InhosPersonPayReportBydayData();
            foreach (string op in new[] { "A", "B", "C" })
            {
                DataRow row = report.Tables["H_INHOSPERSONPAYREPORTBYDAY"].NewRow();
                // All three operators share one CHARGEID.
                row["CHARGEID"] = "C" + id;
                row["OPERATORID"] = op + id;
                row["ENDTIME"] = DateTime.Today;
                report.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows.Add(row);
            }
            InhosPersonPayReportBydayFacade reports = server.Get<InhosPersonPayReportBydayFacade>();
            reports.insertEntity(report);

            DataSet ofA = reports.FindByDays("A" + id, 1);
            // A is deleted by marking the row and saving it, B through deleteEntity.
            ofA.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows[0].Delete();
            reports.updateEntity(ofA);
            reports.deleteEntity(reports.FindByDays("B" + id, 1));
            Assert.Empty(reports.FindByDays("A" + id, 1).Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows);
            Assert.Empty(reports.FindByDays("B" + id, 1).Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows);
            // C's report survives both deletes.
            Assert.Single(reports.FindByDays("C" + id, 1).Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows);
        }

        [Fact]
        public void PatientGroupsAndDailyPayReportsSavedWithoutChangesRaiseNoError()
        {
            // Empty typed datasets carry no changes at all, and saving them must not throw.
            server.Get<InHosPatientGroupFacade>().updateEntity(new InHosPatientGroupData());
            server.Get<InhosPersonPayReportBydayFacade>().updateEntity(new InhosPersonPayReportBydayData());
        }
    }
}
