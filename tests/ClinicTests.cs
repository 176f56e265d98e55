/*
 * Runs xUnit tests of the outpatient cashier, card, billing and holding facades against a shared
 * server fixture. Rows are seeded with Row and facade inserts, or with raw SQL through the
 * statically imported Put. PatientWithCard and SelfPayKind build the card-holding patient and the
 * self-pay charge kind that the charge and settlement tests need. Those tests then check both the
 * stored lines and the card balance after each step, starting from the 100 saved on the card.
 * Refund settings are changed through SystemConfigFacade and set back in a finally block, so later
 * tests on the shared server see them as before.
 */
using System;
using System.Data;
using BusinessFacade.His.CardClubManager;
using BusinessFacade.His.Clinic;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using EntityData.His.CardClubManager;
using EntityData.His.Clinic;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using Xunit;
using static Tests.ServerFixture;

namespace Tests
{
    /// <summary>Clinic, through the server's facades.</summary>
    [Collection("server")]
    public class ClinicTests
    {
        /// <summary>
        /// Provided by xUnit through the constructor. Tests in the "server" collection do not run
        /// in parallel with each other.
        /// </summary>
        private readonly ServerFixture server;

        public ClinicTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Keeps the tick count's decimal string from index 8 onward. An 18-digit count such as
        /// 638700000012345678 gives "0012345678".
        /// </summary>
        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        /// <summary>
        /// Fills the named table's new row from name/value pairs and adds it. Every name needs a
        /// following value, and the table must exist in the DataSet.
        /// </summary>
        private static DataRow Row(DataSet data, string table, params object[] columnsAndValues)
        {
            DataRow row = data.Tables[table].NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            data.Tables[table].Rows.Add(row);
            return row;
        }

        /// <summary>Issues a card of a new card type to a new patient and saves 100 on it; returns the patient's DIAGNOSEID.</summary>
        private string PatientWithCard(string typeName, string patientName)
        {
            CardTypesFacade types = server.Get<CardTypesFacade>();
            // SelectCurrentItemsNo supplies the type number for the new card type, and the card
            // row below uses it as TYPEID.
            int typeNo = types.SelectCurrentItemsNo();
            CardTypesData type = new CardTypesData();
            Row(type, "T_CARD_TYPES", "TYPE_NO", typeNo, "TYPE_NAME", typeName, "IS_FEECHARGING_CARD", 0, "CARDKIND", 0, "ACTIVE_CONDITION", 1);
            types.insertEntity(type);
            CardAuthorizationData card = new CardAuthorizationData();
            // The card goes in with an empty DIAGNOSEID and ACCOUNT_ID "0". The DIAGNOSEID,
            // ACCOUNT_ID and CARDID used next are read from the DataSet that insertEntity returns.
            Row(card, "T_CARD_AUTHORIZATION", "ACCOUNT_ID", "0", "TYPEID", typeNo, "DIAGNOSEID", "", "RANDOMCODE", "09", "PASSWORD", "1",
                "PATIENTNAME", patientName, "CIRCUIT_STATE", 0);
            DataRow issued = server.Get<CardAuthorizationFacade>().insertEntity(card).Tables["T_CARD_AUTHORIZATION"].Rows[0];
            string diagnoseId = issued["DIAGNOSEID"].ToString();
            CardAuthorizationData saving = new CardAuthorizationData();
            // The saving row targets the issued account and card with ADDMONEY 100. The balances
            // asserted later (70, 68 and 84) all start from this 100.
            Row(saving, "T_CARD_AUTHORIZATION", "ACCOUNT_ID", issued["ACCOUNT_ID"], "CARDID", issued["CARDID"], "DIAGNOSEID", diagnoseId,
                "ADDMONEY", 100m, "SAVINGMODE", 1m, "BUSINESSTYPE", "充值");
            server.Get<CardSavingFacade>().insertEntity(saving);
            return diagnoseId;
        }

        /// <summary>Adds the self-pay charge kind "自费" + key; returns its CHARGEKINDID.</summary>
        private string SelfPayKind(string key)
        {
            ChargeKindData kind = new ChargeKindData();
            Row(kind, "S_CHARGE_KIND", "CHARGEKINDID", "new", "CHARGEKIND", "自费" + key, "ALLOWARREARAGE", 0m, "ISNOTMEDINSURANCE", "否");
            ChargeKindFacade kinds = server.Get<ChargeKindFacade>();
            kinds.insertEntity(kind);
            // The new CHARGEKINDID is read back by the kind's keyed name, because the insert's
            // result is not used.
            return kinds.HNFindKindIDByKind("自费" + key).Tables[0].Rows[0]["CHARGEKINDID"].ToString();
        }

        [Fact]
        public void SickTypeIsAddedFoundByKeyAndListed()
        {
            SickTypeFacade sickTypes = server.Get<SickTypeFacade>();
            string id = "S" + Key();
            SickTypeData input = new SickTypeData();
            // The same keyed id fills both SICKTYPEID and CODENO.
            Row(input, "D_SICKTYPE", "SICKTYPEID", id, "CODENO", id, "SPELLNO", "GXY", "SICKTYPE", "高血压 " + id);
            sickTypes.insertEntity(input);

            Assert.Equal("高血压 " + id, sickTypes.FindByPrimaryKey(id).Tables["D_SICKTYPE"].Rows[0]["SICKTYPE"]);
            DataRow[] listed = sickTypes.FindAll().Tables["D_SICKTYPE"].Select("SICKTYPEID='" + id + "'");
            Assert.Single(listed);
            Assert.Equal("GXY", listed[0]["SPELLNO"]);
        }

        [Fact]
        public void CashCollectIsInsertedAndFoundByDateWithItsOperator()
        {
            string code = "K" + Key();
            OperatorData op = new OperatorData();
            Row(op, "T_OPERATOR", "OPERATORID", "new", "CODENO", code, "OPERATORNAME", "收款员" + code);
            // The operator DataSet also carries empty office-attachment and privilege tables. Each
            // is copied because a DataTable that belongs to one DataSet cannot be added to
            // another.
            op.Tables.Add(new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy());
            op.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(op);
            // The operator id is read back by its keyed CODENO.
            string operatorId = operators.FindOperatorInfo(code).Tables[0].Rows[0]["OPERATORID"].ToString();

            ClinicCashCollectFacade collects = server.Get<ClinicCashCollectFacade>();
            // The collect runs from 8:00 to 17:00 of one day. INCOMETOTAL 1500 is cash 1200 plus
            // POS 300.
            DateTime start = new DateTime(2026, 12, 12, 8, 0, 0);
            ClinicCashCollectData input = new ClinicCashCollectData();
            Row(input, "D_CLINICCASHCOLLECT", "COLLECTNO", code, "OPERATORID", operatorId, "STARTTIME", start, "ENDTIME", start.AddHours(9),
                "OPERATETIME", start.AddHours(9), "INCOMECASH", 1200m, "INCOMEPOS", 300m, "INCOMETOTAL", 1500m, "HANDINMONEY", 1500m);
            collects.insertEntity(input);

            // Searching from that day's midnight to the next must find the collect with the
            // operator's name joined in. The following day's range must not return it.
            DataRow[] found = collects.FindAllByDate(start.Date, start.Date.AddDays(1)).Tables["D_CLINICCASHCOLLECT"].Select("COLLECTNO='" + code + "'");
            Assert.Single(found);
            Assert.Equal("收款员" + code, found[0]["OPERATORNAME"]);
            Assert.Equal(1500m, found[0]["INCOMETOTAL"]);
            Assert.Empty(collects.FindAllByDate(start.Date.AddDays(1), start.Date.AddDays(2)).Tables["D_CLINICCASHCOLLECT"].Select("COLLECTNO='" + code + "'"));
        }

        [Fact]
        public void ChargeLinesPutInForAnOutpatientAreFoundByDiagnoseIDAndTakenFromTheCard()
        {
            string key = Key();
            string diagnoseId = PatientWithCard("Clinic " + key, "门诊病人" + key);

            TOfficeData office = new TOfficeData();
            office.Officeid = "E" + key;
            office.Office = "放射科" + key;
            server.Get<TOfficeFacade>().Insert(office);
            UsersData doctor = new UsersData();
            Row(doctor, "T_USERS", "USERID", "new", "USERNAME", "李医生" + key, "OFFICEID", "E" + key);
            UsersFacade users = server.Get<UsersFacade>();
            users.insertEntity(doctor);
            // The doctor id and the invoice item id are read back by their keyed names, because
            // the inserts' results are not used.
            string doctorId = users.FindAll().Tables[0].Select("USERNAME='李医生" + key + "'")[0]["USERID"].ToString();
            string kindId = SelfPayKind(key);
            ClinicInvoiceData invoiceItem = new ClinicInvoiceData();
            Row(invoiceItem, "T_CLINICINVOICEITEM", "INVOICEID", "new", "INVOICEITEM", "检查费" + key, "ORDERID", 1m);
            ClinicInvoiceFacade invoiceItems = server.Get<ClinicInvoiceFacade>();
            invoiceItems.insertEntity(invoiceItem);
            string invoiceItemId = invoiceItems.FindAllByID().Tables[0].Select("INVOICEITEM='检查费" + key + "'")[0]["INVOICEID"].ToString();
            ChargeItemData item = new ChargeItemData();
            Row(item, "D_SUMMARY_INFO", "ITEMID", "new", "CHARGEITEM", "胸片" + key, "SUMMARY", "检查费", "UNIT", "次", "UNITPRICE", 30m,
                "CLINICINVOICEID", invoiceItemId);
            ChargeItemFacade items = server.Get<ChargeItemFacade>();
            items.insertEntity(item);
            string itemId = items.GetItemID("胸片" + key);

            DetailAccountData lines = new DetailAccountData();
            // One line of 1 at 30, all self-paid, for the card patient under register R+key and
            // the self-pay kind.
            Row(lines, "D_DETAIL_ACCOUNT", "DETAILACCOUNTID", "1", "DIAGNOSEID", diagnoseId, "REGISTERID", "R" + key, "ITEMID", itemId,
                "SUMMARY", "检查费",
                "AMOUNT", 1m, "UNITPRICE", 30m, "MONEY", 30m, "SELFMONEY", 30m, "OPERATORID", "0001", "EXECOFFICEID", "E" + key, "DOCTORID", doctorId,
                "SICKTYPEID", kindId, "CANCELMARK", 0m, "ORDERID", "1", "PITCHON", false);
            EcipeMedicineData medicine = new EcipeMedicineData();
            DetailAccountFacade accounts = server.Get<DetailAccountFacade>();
            // Posts the line with no invoice. The later balance of 70 is the card's 100 less this
            // 30.
            accounts.insertEntityNoInvoice(lines, ref medicine);

            // Only rows with CLINICMARK 1 are kept. The one line there must carry joined names for
            // the item, patient, office, doctor and invoice item.
            DataRow[] found = accounts.FindByDiagnoseID(diagnoseId, DateTime.Now).Tables[0].Select("CLINICMARK=1");
            Assert.Single(found);
            Assert.Equal("胸片" + key, found[0]["CHARGEITEM"]);
            Assert.Equal("门诊病人" + key, found[0]["PATIENTNAME"]);
            Assert.Equal("放射科" + key, found[0]["OFFICE"]);
            Assert.Equal("李医生" + key, found[0]["USERNAME"]);
            Assert.Equal("检查费" + key, found[0]["INVOICEITEM"]);
            Assert.Equal(30m, Convert.ToDecimal(found[0]["SELFMONEY"]));
            Assert.Equal(70m, server.Get<CardAuthorizationFacade>().FindCardBalance(diagnoseId));

            // The same item charged in cash to a new patient on an invoice of the operator's, then the operator's daily
            // closing (FinancingReportRules): the gathering and its details hold the takings.
            Put("INSERT INTO T_OPERATOR (OPERATORID,OPERATORNAME) VALUES (@P0,@P1)", "C" + key, "收费员" + key);
            OperatorInvoiceData invoices = new OperatorInvoiceData();
            // The operator's invoice range, 0000000100 to 0000000199, supplies numbers for the
            // cash sale.
            Row(invoices, "T_OPERATOR_INVOICE", "ID", 0, "OPERATORID", "C" + key, "INVOICETYPE", "门诊发票", "STARTNUMBER", "0000000100",
                "CURRNUMBER", "0000000100", "ENDNUMBER", "0000000199", "SURPLUSNUMBER", "100");
            server.Get<OperatorInvoiceFacade>().InsertEntity(invoices);
            PatientInfoData patient = new PatientInfoData();
            Row(patient, "T_PATIENT_INFO", "DIAGNOSEID", "", "PATIENTNAME", "现金病人" + key);
            lines = new DetailAccountData();
            Row(lines, "D_DETAIL_ACCOUNT", "DETAILACCOUNTID", "1", "DIAGNOSEID", "", "REGISTERID", "R" + key, "ITEMID", itemId, "SUMMARY", "检查费",
                "AMOUNT", 1m, "UNITPRICE", 30m, "MONEY", 30m, "SELFMONEY", 30m, "OPERATORID", "C" + key, "EXECOFFICEID", "E" + key,
                "DOCTORID", doctorId, "SICKTYPEID", kindId, "CANCELMARK", 0m, "ORDERID", "1", "PITCHON", false);
            ClinicBalanceData cash = new ClinicBalanceData();
            // A single cash payment of 30 covers the line's 30, and ISSTOREDCARD 0 keeps it off
            // any card.
            Row(cash, "D_CLINICBALANCE", "CLINICBALANCEID", "new", "SICKTYPEID", kindId, "INVOICEID", "0000000000", "BALANCEMODE", "现金", "MONEY", 30m,
                "CANCELMARK", 0, "OPERATORID", "C" + key, "ISSTOREDCARD", 0);
            DataSet printed = null;
            medicine = new EcipeMedicineData();
            // Charges the line to the new patient and takes the cash payment. The printed DataSet
            // goes in null by ref.
            accounts.insertEntity(lines, ref medicine, patient, ref printed, cash);
            ReckonAccountsData closing = new ReckonAccountsData();
            Row(closing, "T_RECKONACCOUNTS", "SETTLEID", 0m, "OPERATORID", "C" + key, "SETTLETYPE", "门诊");
            // Daily closing for operator C+key. The gathering found next must show the 30 taken in
            // cash.
            server.Get<ReckonAccountsFacade>().insertEntity(closing, 1);
            DataRow gathering = server.Get<GatheringMasterFacade>().FindByOperatorID("C" + key).Tables[0].Rows[0];
            Assert.Equal(30m, Convert.ToDecimal(gathering["PAYMENTMONEY"]));
            DataTable details = server.Get<GatheringDetailFacade>().FindByOperatorID(gathering["GATHERINGID"].ToString(), "C" + key).Tables[0];
            Assert.Equal(30m, Convert.ToDecimal(details.Select("ITEM='实收现金'")[0]["PAYMENTMONEY"]));
        }

        [Fact]
        public void SettlementPaidPartlyFromTheCardTakesOnlyTheCardPartFromTheCard()
        {
            string key = Key();
            string diagnoseId = PatientWithCard("Settle " + key, "结算病人" + key);

            // An unsettled registration (16) and a lab charge (16) of the patient, each on its own invoice.
            TOfficeData office = new TOfficeData();
            office.Officeid = "J" + key;
            office.Office = "检验科" + key;
            server.Get<TOfficeFacade>().Insert(office);
            // REGISTERFEE 5, EXAMINEMONEY 10 and CASECOST 1, with CHECKFEE and BESPEAKMONEY 0,
            // make the registration's 16. BALANCESTATE 0 leaves it unsettled.
            Put("INSERT INTO T_REGISTER_INFO (REGISTERID,DIAGNOSEID,REGISTEROFFICEID,OPERATORID,OPERATEDATE,CANCELMARK,BALANCESTATE,REGISTERFEE,EXAMINEMONEY,CASECOST,CHECKFEE,BESPEAKMONEY) VALUES (@P0,@P1,@P2,'0001',@P3,0,0,5,10,1,0,0)",
                "J" + key, diagnoseId, "J" + key, DateTime.Now);
            Put("INSERT INTO T_USERS (USERID,USERNAME,OFFICEID) VALUES (@P0,@P1,@P2)", "U" + key, "王医生" + key, "J" + key);
            string kindId = SelfPayKind(key);
            ClinicInvoiceData invoiceItem = new ClinicInvoiceData();
            Row(invoiceItem, "T_CLINICINVOICEITEM", "INVOICEID", "new", "INVOICEITEM", "化验费" + key, "ORDERID", 1m);
            Row(invoiceItem, "T_CLINICINVOICEITEM", "INVOICEID", "new2", "INVOICEITEM", "挂号费", "ORDERID", 2m);
            ClinicInvoiceFacade invoiceItems = server.Get<ClinicInvoiceFacade>();
            invoiceItems.insertEntity(invoiceItem);
            string invoiceItemId = invoiceItems.FindAllByID().Tables[0].Select("INVOICEITEM='化验费" + key + "'")[0]["INVOICEID"].ToString();
            ChargeItemData item = new ChargeItemData();
            Row(item, "D_SUMMARY_INFO", "ITEMID", "new", "CHARGEITEM", "血常规" + key, "SUMMARY", "化验费", "UNIT", "次", "UNITPRICE", 16m,
                "CLINICINVOICEID", invoiceItemId);
            ChargeItemFacade items = server.Get<ChargeItemFacade>();
            items.insertEntity(item);
            DetailAccountData lines = new DetailAccountData();
            Row(lines, "D_DETAIL_ACCOUNT", "DETAILACCOUNTID", "1", "DIAGNOSEID", diagnoseId, "REGISTERID", "J" + key, "ITEMID", items.GetItemID("血常规" + key),
                "SUMMARY", "化验费", "AMOUNT", 1m, "UNITPRICE", 16m, "MONEY", 16m, "SELFMONEY", 16m, "OPERATORID", "0001", "EXECOFFICEID", "J" + key,
                "DOCTORID", "U" + key, "SICKTYPEID", kindId, "CANCELMARK", 0m, "ORDERID", "1", "PITCHON", false);
            EcipeMedicineData medicine = new EcipeMedicineData();
            DetailAccountFacade accounts = server.Get<DetailAccountFacade>();
            accounts.insertEntityNoInvoice(lines, ref medicine);
            CardAuthorizationFacade cards = server.Get<CardAuthorizationFacade>();
            // 68 is the card's 100 less 16 for the registration and 16 for the lab line, so both
            // count against the card before settlement.
            Assert.Equal(68m, cards.FindCardBalance(diagnoseId));

            // The cashier settles both: 16 from the stored card and 16 as prepaid money not kept on the card.
            Put("INSERT INTO T_OPERATOR (OPERATORID,OPERATORNAME) VALUES (@P0,@P1)", "S" + key, "结算员" + key);
            OperatorInvoiceData invoices = new OperatorInvoiceData();
            Row(invoices, "T_OPERATOR_INVOICE", "ID", 0, "OPERATORID", "S" + key, "INVOICETYPE", "门诊发票", "STARTNUMBER", "0000000200",
                "CURRNUMBER", "0000000200", "ENDNUMBER", "0000000299", "SURPLUSNUMBER", "100");
            server.Get<OperatorInvoiceFacade>().InsertEntity(invoices);
            DataSet charges = accounts.FindByDiagnoseID(diagnoseId, DateTime.Now);
            // The two rows are the registration and the lab line, and they go unchanged into the
            // settlement.
            Assert.Equal(2, charges.Tables[0].Rows.Count);
            ClinicBalanceData paid = new ClinicBalanceData();
            Row(paid, "D_CLINICBALANCE", "CLINICBALANCEID", "new", "SICKTYPEID", kindId, "INVOICEID", "0000000000", "BALANCEMODE", "预交金", "MONEY", 16m,
                "CANCELMARK", 0, "OPERATORID", "S" + key, "ISSTOREDCARD", 1);
            // The two payments differ only in id and ISSTOREDCARD, and their total of 32 covers
            // both charges.
            Row(paid, "D_CLINICBALANCE", "CLINICBALANCEID", "new2", "SICKTYPEID", kindId, "INVOICEID", "0000000000", "BALANCEMODE", "预交金", "MONEY", 16m,
                "CANCELMARK", 0, "OPERATORID", "S" + key, "ISSTOREDCARD", 0);
            decimal balance;
            string transactionId;
            // Settles the charges with these payments for operator S+key. The balance and
            // transaction id come back as out values that the test does not check.
            accounts.ClinicSingleBalance(charges, paid, "S" + key, out balance, out transactionId, false);
            // 84 is 100 less only the 16 card part. The 32 held against the card before settlement
            // no longer counts, and the card payment is taken.
            Assert.Equal(84m, cards.FindCardBalance(diagnoseId));
        }

        [Fact]
        public void RegisterFeeIsListedWithAPatientsCharges()
        {
            string key = Key();
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "G" + key, "内科" + key);
            // @P0 fills both REGISTERID and DIAGNOSEID, so the registration belongs to patient
            // G+key. Its fees, 5 + 10 + 1 + 0 + 0, give 16.
            ServerFixture.Put("INSERT INTO T_REGISTER_INFO (REGISTERID,DIAGNOSEID,REGISTEROFFICEID,OPERATEDATE,BALANCESTATE,REGISTERFEE,EXAMINEMONEY,CASECOST,CHECKFEE,BESPEAKMONEY) VALUES (@P0,@P0,@P1,@P2,1,5,10,1,0,0)",
                "G" + key, "G" + key, DateTime.Now);

            // The result uses Chinese column headings. The registration must come back alone as
            // one 挂号费 line of 16.
            DataRow[] found = server.Get<DetailAccountFacade>().getDetailAccountByDiagnoseid("G" + key).Tables[0].Select();
            Assert.Single(found);
            Assert.Equal("挂号费", found[0]["收费项目"]);
            Assert.Equal(16m, Convert.ToDecimal(found[0]["金额"]));
        }

        [Fact]
        public void CashierHandoverDeletedFromItsListIsGoneFromTheDatabase()
        {
            string key = Key();
            Put("INSERT INTO T_OPERATOR (OPERATORID,OPERATORNAME) VALUES (@P0,@P1)", "H" + key, "交班员" + key);
            DateTime handover = new DateTime(2026, 12, 12, 17, 30, 0);
            ClinicCashData input = new ClinicCashData();
            Row(input, "D_CLINICCASH", "OPERATORID", "H" + key, "OFFICETYPE", "门诊", "OPERATEDATE", handover.Date, "OPERATETIME", handover,
                "BALANCETIME", handover, "BALANCEMONEY", 500m, "ISBALANCE", 0);
            ClinicCashFacade cash = server.Get<ClinicCashFacade>();
            cash.insertEntity(input);

            DataSet listed = cash.FindByOperatoridAndType("H" + key, "门诊");
            Assert.Single(listed.Tables["D_CLINICCASH"].Rows);
            // Delete marks the loaded row as deleted, and updateEntity must remove it from the
            // table.
            listed.Tables["D_CLINICCASH"].Rows[0].Delete();
            cash.updateEntity(listed);

            Assert.Equal(0, cash.FindByOperatoridAndType("H" + key, "门诊").Tables["D_CLINICCASH"].Rows.Count);
        }

        [Fact]
        public void MaxCollectNumberIsTheHighestStoredNumberAndNotTheNumberOfCollects()
        {
            // The leading 9 places this number high in ordinal order. The returned max must sort
            // at or above it and must itself be a stored collect number.
            string code = "9" + Key();
            ClinicCashCollectFacade collects = server.Get<ClinicCashCollectFacade>();
            DateTime start = new DateTime(2026, 12, 13, 8, 0, 0);
            ClinicCashCollectData input = new ClinicCashCollectData();
            Row(input, "D_CLINICCASHCOLLECT", "COLLECTNO", code, "OPERATORID", "0001", "STARTTIME", start, "ENDTIME", start.AddHours(9),
                "OPERATETIME", start.AddHours(9), "INCOMECASH", 800m, "INCOMETOTAL", 800m, "HANDINMONEY", 800m);
            collects.insertEntity(input);

            string max = collects.FindMaxCollectNO();
            Assert.True(string.CompareOrdinal(max, code) >= 0, "FindMaxCollectNO gave " + max);
            Assert.Single(collects.FindByPrimaryKey(max).Tables["D_CLINICCASHCOLLECT"].Rows);
        }

        [Fact]
        public void SickTypesSavedWithNothingEditedAreLeftAsTheyAre()
        {
            SickTypeFacade sickTypes = server.Get<SickTypeFacade>();
            string id = "N" + Key();
            SickTypeData input = new SickTypeData();
            Row(input, "D_SICKTYPE", "SICKTYPEID", id, "CODENO", id, "SPELLNO", "TNB", "SICKTYPE", "糖尿病 " + id);
            sickTypes.insertEntity(input);

            DataSet listed = sickTypes.FindAll();
            // FindAll is saved straight back with no row changed, and the sick type must read the
            // same afterward.
            sickTypes.updateEntity(listed);

            Assert.Equal("糖尿病 " + id, sickTypes.FindByPrimaryKey(id).Tables["D_SICKTYPE"].Rows[0]["SICKTYPE"]);
        }

        [Fact]
        public void RefundInvoiceOfMoreLinesThanSlotsShowsEachLineOnceAndCountsItsMoneyOnce()
        {
            // An invoice of four lines (10, 20, 30, 40 in cash) refunded with two lines to a printed invoice.
            string key = Key();
            // The office, doctor, invoice item and operator all share id F+key.
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "F" + key, "治疗室" + key);
            Put("INSERT INTO T_USERS (USERID,USERNAME,OFFICEID) VALUES (@P0,@P1,@P0)", "F" + key, "赵医生" + key);
            Put("INSERT INTO T_CLINICINVOICEITEM (INVOICEID,INVOICEITEM,ORDERID) VALUES (@P0,@P1,1)", "F" + key, "治疗费" + key);
            for (int i = 1; i <= 4; i++)
            {
                // Each item i gets a line of 10 * i (10, 20, 30, 40) on invoice F+key, paid fully
                // in cash.
                Put("INSERT INTO D_SUMMARY_INFO (ITEMID,CHARGEITEM,SUMMARY,UNIT,CLINICINVOICEID) VALUES (@P0,@P1,@P1,'次',@P2)", "F" + key + i, "治疗" + i + key, "F" + key);
                Put("INSERT INTO D_DETAIL_ACCOUNT (DETAILACCOUNTID,INVOICEID,ITEMID,AMOUNT,UNITPRICE,MONEY,SELFMONEY,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTDEFRAY,BILLFEE,DIAGNOSEID,OPERATORID,OPERATEDATE,EXECOFFICEID,REGISTEROFFICEID,DOCTORID,CANCELMARK,INVOICEOPERATOR) " +
                    "VALUES (@P0,@P1,@P0,1,@P2,@P2,@P2,@P2,0,0,0,@P1,'0001',@P3,@P4,@P4,@P4,0,'0001')", "F" + key + i, "F" + key, 10m * i, DateTime.Now, "F" + key);
            }
            Put("INSERT INTO T_OPERATOR (OPERATORID,OPERATORNAME) VALUES (@P0,@P1)", "F" + key, "退费员" + key);
            OperatorInvoiceData invoices = new OperatorInvoiceData();
            Row(invoices, "T_OPERATOR_INVOICE", "ID", 0, "OPERATORID", "F" + key, "INVOICETYPE", "门诊发票", "STARTNUMBER", "0000000300",
                "CURRNUMBER", "0000000300", "ENDNUMBER", "0000000399", "SURPLUSNUMBER", "100");
            server.Get<OperatorInvoiceFacade>().InsertEntity(invoices);
            // The charge selection holds one row: invoice F+key, marked as selected.
            DataSet chargeInfo = new DataSet();
            chargeInfo.Tables.Add("CHARGE");
            chargeInfo.Tables[0].Columns.Add("SELECTMARK", typeof(bool));
            chargeInfo.Tables[0].Columns.Add("INVOICEID", typeof(string));
            chargeInfo.Tables[0].Columns.Add("INVOICEDATE", typeof(DateTime));
            chargeInfo.Tables[0].Rows.Add(true, "F" + key, DateTime.Now);

            SystemConfigFacade configs = server.Get<SystemConfigFacade>();
            // The two refund settings are set to 2 and 1, and FindAll runs after the updates,
            // before the refund.
            configs.UpdateValueByTypeAndContent("门诊", "门诊发票一票几费", "2");
            configs.UpdateValueByTypeAndContent("门诊", "门诊退费是否打印负票", "1");
            configs.FindAll();
            DataTable printed;
            try
            {
                System.Collections.Hashtable returned;
                // Refunds the selected invoice as operator F+key and reads the printed rows from
                // the first table. The returned Hashtable is not checked.
                printed = server.Get<DetailAccountFacade>().ClinicBatchRefund(chargeInfo, "F" + key, out returned).Tables[0];
            }
            finally
            {
                // Both settings go back to 0 even if the refund throws, and FindAll runs again
                // afterward.
                configs.UpdateValueByTypeAndContent("门诊", "门诊发票一票几费", "0");
                configs.UpdateValueByTypeAndContent("门诊", "门诊退费是否打印负票", "0");
                configs.FindAll();
            }

            // The cash column must sum to -(10 + 20 + 30 + 40) = -100. A line counted twice would
            // change this sum.
            Assert.Equal(-100m, Convert.ToDecimal(printed.Compute("SUM(现金支付)", "")));
            for (int i = 1; i <= 4; i++)
                Assert.Single(printed.Select("摘要1 = '治疗" + i + key + "' OR 摘要2 = '治疗" + i + key + "'"));
        }

        [Fact]
        public void CashierHandoverIsFoundByItsCashierAndHandoverTime()
        {
            string key = Key();
            DateTime handover = new DateTime(2026, 12, 12, 18, 0, 0);
            ClinicCashData input = new ClinicCashData();
            Row(input, "D_CLINICCASH", "OPERATORID", "K" + key, "OFFICETYPE", "门诊", "OPERATEDATE", handover.Date, "OPERATETIME", handover,
                "BALANCETIME", handover, "BALANCEMONEY", 300m, "ISBALANCE", 0);
            ClinicCashFacade cash = server.Get<ClinicCashFacade>();
            cash.insertEntity(input);

            // The key is the operator id and the handover time, which the row holds as both
            // OPERATETIME and BALANCETIME.
            DataTable found = cash.FindByPrimaryKey(new System.Collections.ArrayList { "K" + key, handover }).Tables["D_CLINICCASH"];
            Assert.Single(found.Rows);
            Assert.Equal(300m, Convert.ToDecimal(found.Rows[0]["BALANCEMONEY"]));
        }

        [Fact]
        public void FreeHoldListsEachMedicineRowOnce()
        {
            // A free hold of a medicine line (account A) with one medicine row, and an exam line (account B).
            string key = Key();
            // The one id M+key serves as the charge kind, hold id, item id, drug number and detail
            // number, so the joins meet on it.
            Put("INSERT INTO S_CHARGE_KIND (CHARGEKINDID,CHARGEKIND) VALUES (@P0,'免费')", "M" + key);
            Put("INSERT INTO D_PATIENT_INFO_HANG (HANGID,PATIENTNAME) VALUES (@P0,@P1)", "M" + key, "免费病人" + key);
            Put("INSERT INTO D_SUMMARY_INFO (ITEMID,CHARGEITEM,SUMMARY) VALUES (@P0,@P1,'检查费')", "M" + key, "心电图" + key);
            Put("INSERT INTO T_CODEX (LEECHDOMNO) VALUES (@P0)", "M" + key);
            Put("INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO,TRADENAME) VALUES (@P0,@P0,@P1)", "M" + key, "阿莫西林" + key);
            // Line A has ITEMID '01', not M+key, and its 12 matches its one medicine row. Line B
            // is the exam item at 20.
            Put("INSERT INTO D_DETAIL_ACCOUNT_HANG (HANGID,HANGITEMID,DETAILACCOUNTID,ITEMID,MONEY,SICKTYPEID,HANGTIME) VALUES (@P0,'1','A','01',12,@P0,@P1)", "M" + key, DateTime.Now);
            Put("INSERT INTO D_DETAIL_ACCOUNT_HANG (HANGID,HANGITEMID,DETAILACCOUNTID,ITEMID,MONEY,SICKTYPEID,HANGTIME) VALUES (@P0,'2','B',@P0,20,@P0,@P1)", "M" + key, DateTime.Now);
            // The medicine row is 2 at 6 = 12, tied to hold line A.
            Put("INSERT INTO D_ECIPE_MEDICINE_HANG (HANGID,HANGITEMID,DETAILACCOUNTID,LEECHDOMNO,AMOUNT,UNITPRICE,TOTALMONEY) VALUES (@P0,'1','A',@P0,2,6,12)", "M" + key);

            DataTable listed = server.Get<DetailAccountHangFacade>().FreeChargeQuary().Tables[0];
            // The drug's trade name must appear once; joining the medicine row twice would repeat
            // it.
            Assert.Single(listed.Select("CHARGEITEM='阿莫西林" + key + "'"));
            // 12 + 20 = 32 for the patient. A duplicated medicine row would raise the sum to 44.
            Assert.Equal(32m, Convert.ToDecimal(listed.Compute("SUM(MONEY)", "PATIENTNAME='免费病人" + key + "'")));
            Assert.Single(server.Get<EcipeMedicineHangFacade>().FreeChargeEcipeMedicineData().Tables[0].Select("LEECHDOMNO='M" + key + "'"));
        }

        [Fact]
        public void GatheringIsFoundByItsSettlementID()
        {
            string key = Key();
            GatheringMasterData input = new GatheringMasterData();
            Row(input, "D_GATHERING_MASTER", "GATHERINGID", "R" + key, "OPERATORID", "O" + key, "PAYMENTMONEY", 250m);
            GatheringMasterFacade gatherings = server.Get<GatheringMasterFacade>();
            gatherings.insertEntity(input);

            // The cast to object makes the call bind to an overload that takes an object key.
            DataTable found = gatherings.FindByPrimaryKey((object)("R" + key)).Tables["D_GATHERING_MASTER"];
            Assert.Single(found.Rows);
            Assert.Equal(250m, Convert.ToDecimal(found.Rows[0]["PAYMENTMONEY"]));
        }

        [Fact]
        public void HoldLinesAreFoundByTheHoldID()
        {
            string key = Key();
            // Both hold lines share HANGID Q+key and differ by HANGITEMID.
            Put("INSERT INTO D_DETAIL_ACCOUNT_HANG (HANGID,HANGITEMID,DETAILACCOUNTID,MONEY) VALUES (@P0,'1','A',10)", "Q" + key);
            Put("INSERT INTO D_DETAIL_ACCOUNT_HANG (HANGID,HANGITEMID,DETAILACCOUNTID,MONEY) VALUES (@P0,'2','B',15)", "Q" + key);

            // The HANGID alone must return both lines.
            DataTable found = server.Get<DetailAccountHangFacade>().FindByPrimaryKey((object)("Q" + key)).Tables["D_DETAIL_ACCOUNT_HANG"];
            Assert.Equal(2, found.Rows.Count);
        }
    }
}
