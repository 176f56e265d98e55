using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.Inpatient;
using EntityData.His.Common;
using EntityData.His.Inpatient;
using Sylatro.Data;
using Xunit;

namespace Tests
{
    /// <summary>Inpatient, through the server's facades.</summary>
    [Collection("server")]
    public class InpatientTests
    {
        private readonly ServerFixture server;

        public InpatientTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>Puts in a row that no compiled facade writes, with the values as @P0, @P1, ...</summary>
        private static void Put(string sql, params object[] values)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                QueryParameterCollection p = new QueryParameterCollection(values.Length);
                for (int i = 0; i < values.Length; i++) p.Add("@P" + i, values[i]);
                data.ExecuteNonQuery(sql, p);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>A ward and a charge kind of the test's own, put in through their facades.</summary>
        private string[] WardAndChargeKind(string id)
        {
            OfficeFacade offices = server.Get<OfficeFacade>();
            OfficeData office = new OfficeData();
            DataRow row = office.Tables["T_OFFICE"].NewRow();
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
            row["ALLOWARREARAGE"] = 0.5m;
            kind.Tables["S_CHARGE_KIND"].Rows.Add(row);
            kinds.insertEntity(kind);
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
            records.insertEntity(ref record, patient, null, new BedFileData(), ref advanceId, false);
            return record.Tables[0].Rows[0]["INHOSID"].ToString();
        }

        [Fact]
        public void PatientIsAdmittedAndFound()
        {
            string id = DateTime.Now.Ticks.ToString();
            string[] wardAndKind = WardAndChargeKind(id);
            InHosRecordFacade records = server.Get<InHosRecordFacade>();
            string inHosId = Admit(records, id, wardAndKind[0], wardAndKind[1]);

            DataTable found = records.FindByPrimaryKey(new ArrayList { inHosId, 1 }).Tables[0];
            Assert.Equal("Ward " + id, found.Rows[0]["INHOSOFFICE"]);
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
            OperatorInvoiceData invoices = new OperatorInvoiceData();
            DataRow row = invoices.Tables["T_OPERATOR_INVOICE"].NewRow();
            row["ID"] = 0;
            row["OPERATORID"] = "OP" + id;
            row["INVOICETYPE"] = "预交款发票";
            row["STARTNUMBER"] = row["CURRNUMBER"] = "0000000100";
            row["ENDNUMBER"] = "0000000199";
            row["SURPLUSNUMBER"] = "100";
            invoices.Tables["T_OPERATOR_INVOICE"].Rows.Add(row);
            server.Get<OperatorInvoiceFacade>().InsertEntity(invoices);

            AdvanceRecordData advance = new AdvanceRecordData();
            row = advance.Tables[0].NewRow();
            row["INHOSID"] = inHosId;
            row["CURRENTINHOSMARK"] = 1;
            row["OFFICEID"] = wardAndKind[0];
            row["PAYMONEY"] = 800m;
            row["PAYMODEID"] = "1";
            row["OPERATORID"] = "OP" + id;
            row["CANCELMARK"] = 0;
            advance.Tables[0].Rows.Add(row);
            DateTime before = DateTime.Now.AddSeconds(-1);
            AdvanceRecordFacade advances = server.Get<AdvanceRecordFacade>();
            string advanceId = advances.insertEntity(advance, false);
            string after = DateTime.Now.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss");

            DataTable paid = advances.FindByPrimaryKey(new ArrayList { advanceId, 0 }).Tables[0];
            Assert.Equal(advanceId, paid.Rows[0]["ADVANCEID"]);
            Assert.Equal("0000000100", paid.Rows[0]["RECEIPTID"]);
            DataTable sum = advances.FindAdvanceMoney(before.ToString("yyyy-MM-dd HH:mm:ss"), after).Tables[0];
            Assert.Equal(800m, Convert.ToDecimal(sum.Rows[0]["ADVANCEMONEY"]));
            Assert.Equal(800m, Convert.ToDecimal(server.Get<InHosRecordFacade>().FindInHosInfo(inHosId).Tables[0].Rows[0]["ADVANCEMONEY"]));

            // The settlement that the stored procedure PH_ACCOUNTBALANCE writes (no file holds it): 300 spent.
            Put("INSERT INTO H_BALANCE_RECORD (INHOSID,CURRENTINHOSMARK,OPERATETYPE,INVOICEID,INHOSDAYS,TOTALCONSUMEMONEY,CASHADVANCE,CHEQUEADVANCE,CASHRETURN,CHEQUERETURN,PATCHMONEY,INFACTMONEY,"
                + "OUTHOSARREARAGE,MARGINMONEY,DISCOUNTPAY,PERSONALACCOUNTPAY,PERSONALMONEY,AGREEMENTMONEY,STARTMONEY,PREPAY0,PREPAY1,PREPAY2,PREPAY3,PREPAY4,PREPAY5,PREPAY6,SPECIALMONEY,OTHERALLOWANCE) "
                + "VALUES (@P0,1,0,@P1,3,300,800,0,500,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0)", inHosId, id);
            DataTable balance = server.Get<AccountBalanceFacade>().FindBalanceInfo(inHosId, 1, 0).Tables["BuildInvoice"];
            Assert.Equal("Zhao Lei", balance.Rows[0]["病人姓名"]);
            Assert.Equal("Ward " + id, balance.Rows[0]["住院科室"]);
            Assert.Equal(800.0, balance.Rows[0]["现金预交款"]);
            Assert.Equal(500.0, balance.Rows[0]["余额"]);
            Assert.Equal(500.0, balance.Rows[0]["现金退款"]);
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
            Assert.Equal(90m, Convert.ToDecimal(records.FindInHosInfo(inHosId).Tables[0].Rows[0]["TOTALCONSUMEMONEY"]));
            // The execution of a temporary order that the charge belongs to.
            Put("INSERT INTO C_TEMPMEDORDEXEC (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTIMES,DETAILACCOUNTID) VALUES (@P0,1,1,1,1,@P1)", inHosId, found.Rows[0]["DETAILACCOUNTID"]);
            DataTable ofOrder = server.Get<InHosChargeDetailFacade>().FindInHosCharge(inHosId, 1, 1, 1, "在院").Tables[0];
            Assert.Equal("X-ray " + id, ofOrder.Rows[0]["CHARGEITEM"]);
            Assert.Equal(2m, Convert.ToDecimal(ofOrder.Rows[0]["AMOUNT"]));
        }

        /// <summary>A rolling fee of a stay on bed 01: one item, its price a day, counted up to the given day.</summary>
        private static InHosRollFeeData RollFee(string inHosId, string itemId, decimal price, DateTime countedTo)
        {
            InHosRollFeeData fees = new InHosRollFeeData();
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
            row["ENTERHOSDATE"] = row["BEDDATE"] = DateTime.Today.AddDays(-2).AddHours(9);
            row["ADVANCEMONEY"] = 0m;
            row["INHOSTRACK"] = "门诊";
            row["OPERATORID"] = "OP1";
            record.Tables[0].Rows.Add(row);
            string advanceId = string.Empty;
            InHosRecordFacade records = server.Get<InHosRecordFacade>();
            records.insertEntity(ref record, patient, RollFee("", "A" + id, 30m, DateTime.Today.AddDays(-2)), new BedFileData(), ref advanceId, false);
            string inHosId = record.Tables[0].Rows[0]["INHOSID"].ToString();
            InHosChargeDetailFacade charges = server.Get<InHosChargeDetailFacade>();
            Assert.Equal(60m, charges.RollFeeMoney(inHosId, "A" + id, DateTime.Today.AddDays(-3)));

            // A transfer dated before admission is refused (PH_TRANSFEROFFICE code 1).
            ChangeBedData transfer = new ChangeBedData();
            transfer.Tables[0].Rows.Add("0", inHosId, 1m, wardAndKind[0], "", newWard, "01", DateTime.Today.AddDays(-3), DateTime.Now, "OP1", "");
            ChangeBedFacade changes = server.Get<ChangeBedFacade>();
            Exception refused = Assert.ThrowsAny<Exception>(() => changes.insertEntity(transfer, RollFee(inHosId, "B" + id, 50m, DateTime.Today.AddDays(-3))));
            Assert.Contains("转科日期不能小于入院日期", refused.Message);

            // Transferred yesterday to bed 01 of 50 a day: today's old bed fee is cancelled and the new one rolled.
            transfer.Tables[0].Rows[0]["TRANSFERTIME"] = DateTime.Today.AddDays(-1).AddHours(10);
            changes.insertEntity(transfer, RollFee(inHosId, "B" + id, 50m, DateTime.Today.AddDays(-1)));
            Assert.Equal(30m, charges.RollFeeMoney(inHosId, "A" + id, DateTime.Today.AddDays(-3)));
            Assert.Equal(50m, charges.RollFeeMoney(inHosId, "B" + id, DateTime.Today.AddDays(-3)));
            DataRow stay = records.FindInHosInfo(inHosId).Tables[0].Rows[0];
            Assert.Equal("Ward " + newWard, stay["INHOSOFFICE"]);
            Assert.Equal(80m, Convert.ToDecimal(stay["TOTALCONSUMEMONEY"]));
        }
    }
}
