/*
 * Checks the report and statistics facades against a live server. Most tests write source rows
 * straight into tables with Put, whose values after the SQL fill @P0, @P1 and onward in order;
 * some go through facades such as OperatorFacade or RegisterInfoFacade first. Each test then calls
 * one report method over a day range and checks row counts and totals worked out by hand from the
 * seeded rows. A tick-based key with a leading letter or digit of its own goes into ids and names,
 * and report rows are narrowed by it; tests on past data also pick a day offset from the tick
 * count.
 */
using System;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using BusinessFacade.His.Register;
using BusinessFacade.His.ReportDesign;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using EntityData.His.Register;
using Sylatro.Data;
using Xunit;
using static Tests.ServerFixture;

namespace Tests
{
    /// <summary>ReportDesign, through the server's facades.</summary>
    [Collection("server")]
    public class ReportDesignTests
    {
        /// <summary>
        /// The collection fixture shared by every class in the "server" collection.
        /// </summary>
        private readonly ServerFixture server;

        public ReportDesignTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Adds one row to the named table from alternating column names and values, e.g. ("A", 1,
        /// "B", 2) sets A to 1 and B to 2, and returns that row after adding it. An odd count
        /// throws on the last i + 1, and a name that is not a column throws when indexed.
        /// </summary>
        private static DataRow Row(DataSet data, string table, params object[] columnsAndValues)
        {
            DataRow row = data.Tables[table].NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            data.Tables[table].Rows.Add(row);
            return row;
        }

        [Fact]
        public void InpatientSpendDetailTotalsRollingChargesAndNetsRefunds()
        {
            // The leading "1" keeps this key apart from the ward test's "2" key even when their
            // tick digits from index 10 on coincide.
            string k = "1" + DateTime.Now.Ticks.ToString().Substring(10);
            // Nine o'clock today, inside the report's range from today to tomorrow.
            DateTime day = DateTime.Today.AddHours(9);
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", k, "病区" + k);
            Put("INSERT INTO S_CHARGE_KIND (CHARGEKINDID,CHARGEKIND) VALUES (@P0,'自费')", k);
            Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,'钱七')", k);
            // One current stay whose id, patient, fee type, ward and medicare type all use k;
            // TOTALCONSUMEMONEY 87 is set on the stay, not summed from the charges below.
            Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,FEETYPEID,INHOSOFFICEID,ENTERHOSDATE,OFFICEBEDID,ADVANCEMONEY,TOTALCONSUMEMONEY,INHOSSTATE) VALUES (@P0,1,@P0,@P0,@P0,@P1,'12',500,87,0)", k, day);
            Put("INSERT INTO T_INHOSINVOICEITEM (INVOICEID,INVOICEITEM) VALUES (@P0,@P3),(@P1,@P4),(@P2,@P5)", k + "b", k + "x", k + "d", "床位费" + k, "检查费" + k, "西药费" + k);
            Put("INSERT INTO T_CHECK_TYPE (CHECKID,CHECKTYPE) VALUES (@P0,'甲类')", k);
            string[] items = { "b", "x", "d" };
            foreach (string i in items)
                Put("INSERT INTO D_SUMMARY_INFO (ITEMID,CHARGEITEM,UNIT,INHOSINVOICEID,CODENO) VALUES (@P0,@P1,'次',@P0,@P0)", k + i, "项" + i);
            // Values after the SQL are: stay, account id, item, unit price, amount, money, the
            // date used for both operate and occur, account type and cancel mark.
            string charge = "INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,ITEMID,UNITPRICE,AMOUNT,MONEY,EXECOFFICEID,OPERATEDATE,OCCURDATE,ACCOUNTSTYPE,CANCELMARK,MEDICARETYPE) "
                + "VALUES (@P0,1,@P1,@P2,@P3,@P4,@P5,@P0,@P6,@P6,@P7,@P8,@P0)";
            // Two rolling charges of item b, an hour apart, 30 each.
            Put(charge, k, k + "1", k + "b", 30m, 1m, 30m, day, "滚动", 0);
            Put(charge, k, k + "2", k + "b", 30m, 1m, 30m, day.AddHours(1), "滚动", 0);
            // A charge of item x and its reversal under the same account id, both with cancel mark
            // 1: +45, then −45.
            Put(charge, k, k + "3", k + "x", 45m, 1m, 45m, day, "记账", 1);
            Put(charge, k, k + "3", k + "x", 45m, -1m, -45m, day.AddHours(2), "记账", 1);
            // Item d, 2 at 12, for 24.
            Put(charge, k, k + "4", k + "d", 12m, 2m, 24m, day, "划价", 0);

            DataTable report = server.Get<InpatientSpendDetailFacade>().GetInpatientSpendDetailReport(k, "0", DateTime.Today, DateTime.Today.AddDays(1), 0, 0, 1, 0, 1, 0).Tables[0];
            Assert.Equal(3, report.Rows.Count);
            // The two rolling charges collapse into one row, 1 + 1 = 2 for 60, with no single
            // OPERATEDATE, so it comes back as DBNull.
            Assert.Equal(new object[] { "项b", 2m, 60m, DBNull.Value }, new object[] { report.Rows[0]["ITEM"], report.Rows[0]["AMOUNT"], report.Rows[0]["SUMMONEY"], report.Rows[0]["OPERATEDATE"] });
            // The charge and its reversal net to amount 0 and money 0, but the item still keeps a
            // row.
            Assert.Equal(new object[] { "项x", 0m, 0m }, new object[] { report.Rows[1]["ITEM"], report.Rows[1]["AMOUNT"], report.Rows[1]["SUMMONEY"] });
            Assert.Equal(new object[] { "项d", 24m, "西药费" + k }, new object[] { report.Rows[2]["ITEM"], report.Rows[2]["SUMMONEY"], report.Rows[2]["invoiceitem"] });
            // Header columns repeat on every row; TotalMoney is the stay's 87, not the 60 + 0 + 24
            // = 84 of the lines.
            Assert.Equal(new object[] { "钱七", "病区" + k, "自费", 87m }, new object[] { report.Rows[2]["PatientName"], report.Rows[2]["InHosOffice"], report.Rows[2]["FeeType"], report.Rows[2]["TotalMoney"] });
        }

        [Fact]
        public void InpatientSpendDetailOfAWardListsItsPatientsCharges()
        {
            string k = "2" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = DateTime.Today.AddHours(9);
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", k, "病区" + k);
            Put("INSERT INTO S_CHARGE_KIND (CHARGEKINDID,CHARGEKIND) VALUES (@P0,'医保')", k);
            Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,'孙八')", k);
            Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,FEETYPEID,INHOSOFFICEID,ENTERHOSDATE,OFFICEBEDID,ADVANCEMONEY,TOTALCONSUMEMONEY,INHOSSTATE) VALUES (@P0,1,@P0,@P0,@P0,@P1,'07',300,54,0)", k, day);
            Put("INSERT INTO T_INHOSINVOICEITEM (INVOICEID,INVOICEITEM) VALUES (@P0,@P2),(@P1,@P3)", k + "x", k + "d", "检查费" + k, "西药费" + k);
            Put("INSERT INTO T_CHECK_TYPE (CHECKID,CHECKTYPE) VALUES (@P0,'乙类')", k);
            foreach (string i in new[] { "x", "d" })
                Put("INSERT INTO D_SUMMARY_INFO (ITEMID,CHARGEITEM,UNIT,INHOSINVOICEID,CODENO) VALUES (@P0,@P1,'次',@P0,@P0)", k + i, "项" + i);
            string charge = "INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,ITEMID,UNITPRICE,AMOUNT,MONEY,EXECOFFICEID,OPERATEDATE,OCCURDATE,ACCOUNTSTYPE,CANCELMARK,MEDICARETYPE) "
                + "VALUES (@P0,1,@P1,@P2,@P3,1,@P3,@P0,@P4,@P4,@P5,0,@P0)";
            Put(charge, k, k + "1", k + "x", 30m, day, "记账");
            Put(charge, k, k + "2", k + "d", 24m, day, "划价");

            // Stay id null and ward k: the rows are chosen by ward and cover the charges of its
            // patients.
            DataTable report = server.Get<InpatientSpendDetailFacade>().GetInpatientSpendDetailReport(null, k, DateTime.Today, DateTime.Today.AddDays(1), 0, 0, 1, 1, 1, 1).Tables[0];
            Assert.Equal(2, report.Rows.Count);
            // CHECKITEM is reached through MEDICARETYPE k to the check-type row, and EXECOFFICE is
            // the executing office's name.
            Assert.Equal(new object[] { "项x", 30m, "乙类", "病区" + k }, new object[] { report.Rows[0]["ITEM"], report.Rows[0]["SUMMONEY"], report.Rows[0]["CHECKITEM"], report.Rows[0]["EXECOFFICE"] });
            Assert.Equal(new object[] { "项d", 24m, "西药费" + k }, new object[] { report.Rows[1]["ITEM"], report.Rows[1]["SUMMONEY"], report.Rows[1]["invoiceitem"] });
            // Advance is the stay's ADVANCEMONEY of 300 and BedID its bed 07.
            Assert.Equal(new object[] { "孙八", "病区" + k, "07", k, "医保", 300m }, new object[] { report.Rows[1]["PatientName"], report.Rows[1]["InHosOffice"], report.Rows[1]["BedID"], report.Rows[1]["InHosID"], report.Rows[1]["FeeType"], report.Rows[1]["Advance"] });
        }

        /// <summary>Adds an operator through OperatorFacade; returns its OPERATORID.</summary>
        private string NewOperator(string code, string name)
        {
            OperatorData op = new OperatorData();
            // OPERATORID is not kept from this row; the assigned id is read back by code below.
            Row(op, "T_OPERATOR", "OPERATORID", "new", "CODENO", code, "OPERATORNAME", name);
            // Empty office-attach and privilege tables go along with the operator table, as the
            // operator insert receives all three.
            op.Tables.Add(new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy());
            op.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(op);
            return operators.FindOperatorInfo(code).Tables[0].Rows[0]["OPERATORID"].ToString();
        }

        [Fact]
        public void OperatorAccountSumsTheRegistrationsTheOperatorTook()
        {
            // A two-letter prefix plus the tick digits from index 9 on gives the operator code,
            // from which patient and invoice ids are also built.
            string code = "OA" + DateTime.Now.Ticks.ToString().Substring(9);
            string operatorId = NewOperator(code, "挂号员" + code);

            RegisterInfoFacade registers = server.Get<RegisterInfoFacade>();
            // Two ordinary registrations and one expert one, all taken and balanced by the new
            // operator today.
            string[] classes = { "普通", "普通", "专家" };
            for (int i = 0; i < classes.Length; i++)
            {
                RegisterInfoData input = new RegisterInfoData();
                // Ordinary: 5 + 10 + 1 = 16 each; expert: 10 + 20 + 1 = 31. Invoice ids run from
                // G+code+0 to G+code+2.
                Row(input, "T_REGISTER_INFO", "REGISTERID", "", "CANCELMARK", "0", "DIAGNOSEID", code + i, "BESPEAKID", "", "REGISTERCLASS", classes[i],
                    "REGISTERFEE", i == 2 ? 10m : 5m, "EXAMINEMONEY", i == 2 ? 20m : 10m, "CASECOST", 1m, "CHECKFEE", 0m, "BESPEAKMONEY", 0m,
                    "OPERATEDATE", DateTime.Now, "BALANCEMARK", "0", "BALANCESTATE", 1, "BALANCEDATE", DateTime.Now, "BALANCEOPERATOR", operatorId,
                    "INVOICEID", "G" + code + i, "REGISTEROFFICEID", "0001", "DOCTORID", "-1", "OPERATORID", operatorId, "DIAGNOSESTATE", 0);
                registers.insertEntity(input);
            }

            DataTable account = server.Get<OperatorAccountFacade>().OperatorAccount(operatorId, 0, DateTime.Today, DateTime.Today.AddDays(1)).Tables[0];
            // One row per registration class.
            Assert.Equal(2, account.Rows.Count);
            DataRow common = account.Select("REGISTERCLASS='普通'")[0];
            Assert.Equal(2, Convert.ToInt32(common["COUNTTIME"]));
            // Ordinary rows add up to fee 10 and total 32; SUMINVOICE counts 3 invoices although
            // the class holds two registrations, and the starting invoice is the first one, ending
            // in 0.
            Assert.Equal(10m, Convert.ToDecimal(common["REGISTERFEE"]));
            Assert.Equal(32m, Convert.ToDecimal(common["TOTALMONEY"]));
            Assert.Equal(3, Convert.ToInt32(common["SUMINVOICE"]));
            Assert.Equal("G" + code + "0", common["STARINVOICE"]);
            Assert.Equal("挂号员" + code, common["OPERATORNAME"]);
            Assert.Equal(31m, Convert.ToDecimal(account.Select("REGISTERCLASS='专家'")[0]["TOTALMONEY"]));
        }

        [Fact]
        public void OperatorAccountCountsTheInvoiceOfARegistrationTheOperatorRefunded()
        {
            string code = "OR" + DateTime.Now.Ticks.ToString().Substring(9);
            string operatorId = NewOperator(code, "退号员" + code);

            // The registering office and the patient are stored before the registration that names
            // them.
            TOfficeData room = new TOfficeData();
            room.Officeid = "R" + code;
            room.Office = "内科" + code;
            server.Get<TOfficeFacade>().Insert(room);
            PatientInfoData patient = new PatientInfoData();
            Row(patient, "T_PATIENT_INFO", "DIAGNOSEID", code, "PATIENTNAME", "退号病人" + code);
            server.Get<PatientInfoFacade>().insertEntity(patient);
            RegisterInfoFacade registers = server.Get<RegisterInfoFacade>();
            RegisterInfoData input = new RegisterInfoData();
            Row(input, "T_REGISTER_INFO", "REGISTERID", "", "CANCELMARK", "0", "DIAGNOSEID", code, "BESPEAKID", "", "REGISTERCLASS", "普通",
                "REGISTERFEE", 5m, "EXAMINEMONEY", 10m, "CASECOST", 0m, "CHECKFEE", 0m, "BESPEAKMONEY", 0m,
                "OPERATEDATE", DateTime.Now, "BALANCEMARK", "0", "BALANCESTATE", 1, "BALANCEDATE", DateTime.Now, "BALANCEOPERATOR", operatorId,
                "INVOICEID", "G" + code, "INVOICEDATE", DateTime.Now, "INVOICEOPERATOR", operatorId,
                "REGISTEROFFICEID", "R" + code, "DOCTORID", "-1", "OPERATORID", operatorId, "DIAGNOSESTATE", 0);
            // insertEntity returns the saved data, whose first row carries the assigned
            // REGISTERID.
            string registerId = registers.insertEntity(input).Tables[0].Rows[0]["REGISTERID"].ToString();
            decimal returned;
            // The same operator refunds the registration read back by id; the returned amount is
            // not checked.
            registers.CancelRegister(registers.FindByRegisterID(registerId), operatorId, false, out returned);

            DataRow account = server.Get<OperatorAccountFacade>().OperatorAccount(operatorId, 0, DateTime.Today, DateTime.Today.AddDays(1)).Tables[0].Rows[0];
            // The one invoice is counted as issued, returned and cancelled, and the refunded
            // registration fee shows as −5.
            Assert.Equal(1, Convert.ToInt32(account["SUMINVOICE"]));
            Assert.Equal(1, Convert.ToInt32(account["BACKINVOICE"]));
            Assert.Equal(1, Convert.ToInt32(account["CANCLEINVOICE"]));
            Assert.Equal(-5m, Convert.ToDecimal(account["BACKREGISTERFEE"]));
        }

        [Fact]
        public void OperatorAccountTakesARegistrationWithoutInvoice()
        {
            string code = "ON" + DateTime.Now.Ticks.ToString().Substring(9);
            string operatorId = NewOperator(code, "挂号员" + code);

            RegisterInfoData input = new RegisterInfoData();
            // Here INVOICEID is empty.
            Row(input, "T_REGISTER_INFO", "REGISTERID", "", "CANCELMARK", "0", "DIAGNOSEID", code, "BESPEAKID", "", "REGISTERCLASS", "普通",
                "REGISTERFEE", 5m, "EXAMINEMONEY", 10m, "CASECOST", 1m, "CHECKFEE", 0m, "BESPEAKMONEY", 0m,
                "OPERATEDATE", DateTime.Now, "BALANCEMARK", "0", "BALANCESTATE", 1, "BALANCEDATE", DateTime.Now, "BALANCEOPERATOR", operatorId,
                "INVOICEID", "", "REGISTEROFFICEID", "0001", "DOCTORID", "-1", "OPERATORID", operatorId, "DIAGNOSESTATE", 0);
            server.Get<RegisterInfoFacade>().insertEntity(input);

            DataRow account = server.Get<OperatorAccountFacade>().OperatorAccount(operatorId, 0, DateTime.Today, DateTime.Today.AddDays(1)).Tables[0].Rows[0];
            // The registration still counts once, with a total of 5 + 10 + 1 = 16.
            Assert.Equal(1, Convert.ToInt32(account["COUNTTIME"]));
            Assert.Equal(16m, Convert.ToDecimal(account["TOTALMONEY"]));
        }

        [Fact]
        public void OutHosPayMoneyDayBalanceShowsThePooledMoneyOfEachMedicareKind()
        {
            string k = "H" + DateTime.Now.Ticks.ToString().Substring(10);
            // A base day plus Ticks % 3000 days, an offset from 0 to 2999, so the one-day range
            // rarely meets other runs' rows.
            DateTime day = new DateTime(2003, 1, 1).AddDays(DateTime.Now.Ticks % 3000);
            Put("INSERT INTO T_OPERATOR (OPERATORID,OPERATORNAME,CODENO) VALUES (@P0,@P1,@P0)", k, "收款员" + k);
            ChargeKindData kind = new ChargeKindData();
            // A charge kind marked as medical insurance; its name, carrying k, becomes a column of
            // the report.
            Row(kind, "S_CHARGE_KIND", "CHARGEKINDID", "new", "CHARGEKIND", "医保" + k, "ALLOWARREARAGE", 0m, "ISNOTMEDINSURANCE", "是");
            ChargeKindFacade kinds = server.Get<ChargeKindFacade>();
            kinds.insertEntity(kind);
            // The kind id is read back by name and links the discharge below to the kind.
            string kindId = kinds.HNFindKindIDByKind("医保" + k).Tables[0].Rows[0]["CHARGEKINDID"].ToString();
            Put("INSERT INTO H_LEAVEHOS_RECORD (INHOSID,CURRENTINHOSMARK,FEETYPEID,LEAVEHOSOPERATORID,LEAVEHOSDATE) VALUES (@P0,1,@P2,@P0,@P1)", k, day.AddHours(9), kindId);
            // A settlement by operator k: total 150, pooled payment 120 and 30 paid in person.
            Put("INSERT INTO H_BALANCE_RECORD (INHOSID,CURRENTINHOSMARK,OPERATETYPE,MIDACCOUNTMARK,OPERATORID,BALANCEDATE,OPERATEDATE,INVOICEID,TOTALCONSUMEMONEY,DISCOUNTPAY,INFACTMONEY) "
                + "VALUES (@P0,1,3,0,@P0,@P1,@P1,@P0,150,120,30)", k, day.AddHours(9));

            string error;
            // Rows are filtered to operator k; the error text is not checked.
            DataRow[] rows = server.Get<OutHosPayMoneyDayBalanceStatisticFacade>().GetOutHosPayMoneyDayBalanceStatistic(day, day.AddDays(1), out error).Tables[0].Select("OperatorID='" + k + "'");
            Assert.Single(rows);
            // The kind's column holds the 120 of DISCOUNTPAY, not the 150 total or the 30 paid.
            Assert.Equal(120m, rows[0]["医保" + k]);
        }

        [Fact]
        public void StatDataByOfficeDoctorAddsTheBespeakMoneyKeptOnEachRefund()
        {
            string k = "B" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = new DateTime(2003, 1, 1).AddDays(DateTime.Now.Ticks % 3000);
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", k, "外科" + k);
            // Each REGISTERID is written twice: cancel mark 1 with fee 5 and bespeak money 3, then
            // cancel mark 2 with fee −5 and bespeak money 0.
            string register = "INSERT INTO T_REGISTER_INFO (REGISTERID,REGISTEROFFICEID,REGISTERCLASS,DOCTORID,CANCELMARK,REGISTERFEE,EXAMINEMONEY,CASECOST,CHECKFEE,BESPEAKID,BESPEAKMONEY,OPERATEDATE) "
                + "VALUES (@P0,@P1,'专家','-1',@P2,@P3,0,0,0,@P0,@P4,@P5)";
            foreach (string r in new[] { k + "1", k + "2" })
            {
                Put(register, r, k, 1, 5m, 3m, day.AddHours(9));
                Put(register, r, k, 2, -5m, 0m, day.AddHours(10));
            }

            DataRow[] rows = server.Get<StatDataByOfficeDoctorFacade>().FindStatDataByOfficeDoctor(day, day.AddDays(1)).Tables["RegisterData"].Select("Registerofficeid='" + k + "'");
            decimal bespeak = 0;
            foreach (DataRow row in rows) bespeak += Convert.ToDecimal(row["BespeakMoney"]);
            // Summed over the office's rows, the bespeak money of both refunded registrations
            // stays: 3 + 3 = 6.
            Assert.Equal(6m, bespeak);
        }

        [Fact]
        public void StatDataByOfficeTotalsADayWithoutRefunds()
        {
            string k = "S" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = new DateTime(2003, 1, 1).AddDays(DateTime.Now.Ticks % 3000);
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", k, "内科" + k);
            // One ordinary registration with fee 5, examination 10, case 1 and cancel mark 0.
            Put("INSERT INTO T_REGISTER_INFO (REGISTERID,REGISTEROFFICEID,REGISTERCLASS,CANCELMARK,REGISTERFEE,EXAMINEMONEY,CASECOST,CHECKFEE,BESPEAKID,BESPEAKMONEY,OPERATEDATE) "
                + "VALUES (@P0,@P0,'普通',0,5,10,1,0,'',0,@P1)", k, day.AddHours(9));

            DataRow[] rows = server.Get<StatDataByOfficeFacade>().GetReportForStatDataByOffice("", day, day.AddDays(1)).Tables[0].Select("Registerofficeid='" + k + "'");
            Assert.Single(rows);
            Assert.Equal("内科" + k, rows[0]["office"]);
            Assert.Equal(0m, rows[0]["BackRegisterFee"]);
            // TotalMoney is 5 + 10 + 1 + 0 = 16, and the refund fee is 0, not missing.
            Assert.Equal(16m, rows[0]["TotalMoney"]);
        }

        [Fact]
        public void InHosIncomeOfAnOfficeIsTakenByAccountType()
        {
            string k = "I" + DateTime.Now.Ticks.ToString().Substring(10);
            // The same office and item under two account types, 30 and 50.
            string row = "INSERT INTO H_INHOSINCOMESTATIC (INHOSOFFICE,EXECOFFICE,REPORTITEM,MONEY,INHOSSTATE,OPERATEDATE,ACCOUNTSTYPE) VALUES (@P0,@P0,'检查费',@P1,0,@P2,@P3)";
            Put(row, k, 30m, DateTime.Now, "记帐");
            Put(row, k, 50m, DateTime.Now, "滚动");

            // Only the 30 row is expected back; the 50 under the other account type must not be
            // added to it.
            DataTable income = server.Get<INHOSINCOMESTATICFacade>().GetInComeStatic(DateTime.Today, DateTime.Today.AddDays(1), 1, "0", 1, 0, k).Tables[0];
            Assert.Single(income.Rows);
            Assert.Equal(30m, income.Rows[0]["MONEY"]);
        }

        [Fact]
        public void ClinicIncomeOfAnOfficeTakesEveryPairItIsIn()
        {
            string k = "C" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = new DateTime(2003, 1, 1).AddDays(DateTime.Now.Ticks % 3000);
            Put("INSERT INTO D_SUMMARY_INFO (ITEMID,CHARGEITEM,REPORTITEM,SUMMARY) VALUES (@P0,@P1,@P1,@P1)", k, "检验" + k);
            // Rows are keyed by register office and executing office, and the report item becomes
            // a column named after it.
            string row = "INSERT INTO D_CLINICINCOMESTATIC (REGISTEROFFICE,EXECOFFICE,REPORTITEM,MONEY,SELFMONEY,BILLFEE,OPERATEDATE,SUMMARY,SICKTYPE) VALUES (@P0,@P1,@P2,@P3,@P3,0,@P4,@P2,'1')";
            // The office is register and executing office in the first row, only register office
            // in the second and only executing office in the third.
            Put(row, "内科" + k, "内科" + k, "检验" + k, 10m, day.AddHours(9));
            Put(row, "内科" + k, "检验科" + k, "检验" + k, 20m, day.AddHours(9));
            Put(row, "外科" + k, "内科" + k, "检验" + k, 40m, day.AddHours(9));

            DataTable income = server.Get<ClinicIncomeStaticFacade>().Exec_ClinicIncomeStatic_Proc(day, day.AddDays(1), 0, "内科" + k, 1, 1, "0").Tables[0];
            // Each of the three rows touches the office and each is counted once: 10 + 20 + 40 =
            // 70 in the item's column, with the first row not taken twice.
            Assert.Equal(3, income.Rows.Count);
            Assert.Equal(70m, Convert.ToDecimal(income.Compute("SUM([检验" + k + "])", "")));
        }

        [Fact]
        public void CaseByCaseListsADischargedPathwayCaseThatHasNoOrders()
        {
            string k = "P" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = new DateTime(2004, 1, 1).AddDays(DateTime.Now.Ticks % 3000);
            // A discharged pathway case with three days between ward entry and discharge, a front
            // page and no order rows.
            Put("INSERT INTO CP_CLINICALPATH (CLINICALPATHID,OFFICENAME) VALUES (@P0,@P1)", k, "外科" + k);
            Put("INSERT INTO CP_CONDITIONINFO (CLINICALPATHID,CONDITIONNAME) VALUES (@P0,'阑尾炎')", k);
            Put("INSERT INTO CP_PATIENTSCLINICAL (PATIENTSCLINICALID,CLINICALPATHID,INHOSID,CURRENTINHOSMARK,ISNORMAL) VALUES (@P0,@P0,@P0,1,1)", k);
            Put("INSERT INTO CP_PATIENTSVARIATION (PATIENTSCLINICALID) VALUES (@P0)", k);
            Put("INSERT INTO H_LEAVEHOS_RECORD (INHOSID,CURRENTINHOSMARK,ENTEROFFICEDATE,LEAVEHOSDATE) VALUES (@P0,1,@P1,@P2)", k, day, day.AddDays(3));
            Put("INSERT INTO E_PATHOLOGICALFIRSTPAGE (INHOSID,CURRENTINHOSMARK) VALUES (@P0,1)", k);

            DataTable report = server.Get<CPClinicalPathCaseByCaseFacade>().GetStatementsSet("", "外科" + k, day, day.AddDays(5)).Tables[0];
            Assert.Single(report.Rows);
            // PREVENTIONDAY comes out as 0 for a case with no orders.
            Assert.Equal(0, Convert.ToInt32(report.Rows[0]["PREVENTIONDAY"]));
        }

        [Fact]
        public void CaseByCaseMarksAReturnWithinThirtyDaysApartFromASameDayReturn()
        {
            string k = "R" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = new DateTime(2004, 1, 1).AddDays(DateTime.Now.Ticks % 3000);
            Put("INSERT INTO CP_CLINICALPATH (CLINICALPATHID,OFFICENAME) VALUES (@P0,@P1)", k, "外科" + k);
            Put("INSERT INTO CP_CONDITIONINFO (CLINICALPATHID,CONDITIONNAME) VALUES (@P0,'阑尾炎')", k);
            Put("INSERT INTO CP_PATIENTSCLINICAL (PATIENTSCLINICALID,CLINICALPATHID,INHOSID,CURRENTINHOSMARK,ISNORMAL) VALUES (@P0,@P0,@P0,1,1)", k);
            Put("INSERT INTO CP_PATIENTSVARIATION (PATIENTSCLINICALID) VALUES (@P0)", k);
            Put("INSERT INTO H_LEAVEHOS_RECORD (INHOSID,CURRENTINHOSMARK,ENTEROFFICEDATE,LEAVEHOSDATE) VALUES (@P0,1,@P1,@P2)", k, day, day.AddDays(3));
            Put("INSERT INTO E_PATHOLOGICALFIRSTPAGE (INHOSID,CURRENTINHOSMARK) VALUES (@P0,1)", k);
            // A second stay (mark 2) entering 13 days after the first entry, which is 10 days
            // after that stay's discharge.
            Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,ENTERHOSDATE) VALUES (@P0,2,@P1)", k, day.AddDays(13));

            DataRow row = server.Get<CPClinicalPathCaseByCaseFacade>().GetStatementsSet("", "外科" + k, day, day.AddDays(5)).Tables[0].Rows[0];
            // Not a same-day return, but one the OUT2AND31INAGEIN column marks.
            Assert.Equal(new object[] { "否", "是" }, new object[] { row["THEDAYINHOS"], row["OUT2AND31INAGEIN"] });
        }

        [Fact]
        public void InHosDayReportAveragesTheStaysOnAndOffThePathway()
        {
            string k = "D" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = new DateTime(2004, 1, 1).AddDays(DateTime.Now.Ticks % 3000);
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", k, "外科" + k);
            // Path and condition share id k; each patient's front page carries diagnosis number k,
            // tying both patients to the path.
            Put("INSERT INTO CP_CLINICALPATH (CLINICALPATHID,OFFICEID) VALUES (@P0,@P0)", k);
            Put("INSERT INTO CP_CONDITIONINFO (CLINICALPATHID,ICDCODE) VALUES (@P0,@P0)", k);
            foreach (string p in new[] { "a", "b" })
            {
                Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,'吴十')", k + p);
                Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,INHOSTIMES,DIAGNOSEID,INHOSOFFICEID) VALUES (@P0,1,1,@P0,@P1)", k + p, k);
                Put("INSERT INTO E_PATHOLOGICALFIRSTPAGE (INHOSID,CURRENTINHOSMARK,INHOSDIAGNOSE,INHOSDIAGNOSENO,OPERATORDATETIME) VALUES (@P0,1,@P1,@P2,@P3)", k + p, "阑尾炎" + k, k, day);
            }
            // Only patient a is on the pathway, and its schedule ends on day 4.
            Put("INSERT INTO CP_PATIENTSCLINICAL (PATIENTSCLINICALID,CLINICALPATHID,INHOSID,CURRENTINHOSMARK) VALUES (@P0,@P0,@P1,1)", k, k + "a");
            Put("INSERT INTO CP_PATIENTSCHEDULE (PATIENTSCLINICALID,ENDDAY,STARTTIME) VALUES (@P0,4,@P1)", k, day);
            // Patient b is off the pathway, with 10 days in hospital on its settlement.
            Put("INSERT INTO H_BALANCE_RECORD (INHOSID,CURRENTINHOSMARK,INHOSDAYS) VALUES (@P0,1,10)", k + "b");

            DataRow row = server.Get<CPInHosDayReportFacade>().GetInHosDayReport(day, day, k, k).Tables[0].Rows[0];
            // One on the path with 4 days, one off, two in all, and an average stay of (4 + 10) /
            // 2 = 7; the day values come back as float.
            Assert.Equal(new object[] { 1, 4f, 1, 2, 7f }, new object[] { row["INPATHCOUNT"], row["INPATHDAYS"], row["NOTINPATHCOUNT"], row["INHOSCOUNT"], row["INHOSDAYS"] });
        }

        [Fact]
        public void LeavePatientSpendSumOfAStayWithoutBalanceRecordRefundsNothing()
        {
            string k = "L" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = DateTime.Today.AddHours(9);
            Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,'周九')", k);
            // A discharge with advance 500 and consumption 30 over 2 days.
            Put("INSERT INTO H_LEAVEHOS_RECORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,ENTERHOSDATE,LEAVEHOSDATE,ADVANCEMONEY,TOTALCONSUMEMONEY,INHOSDAYS) VALUES (@P0,1,@P0,@P1,@P2,500,30,2)", k, day.AddDays(-2), day);
            Put("INSERT INTO T_INHOSINVOICEITEM (INVOICEID,INVOICEITEM) VALUES (@P0,@P1)", k, "床位费" + k);
            Put("INSERT INTO D_SUMMARY_INFO (ITEMID,CHARGEITEM,INHOSINVOICEID) VALUES (@P0,'床位',@P0)", k);
            Put("INSERT INTO H_LEAVEHOSCHARGE_DETAIL (INHOSID,CURRENTINHOSMARK,ITEMID,MONEY,OCCURDATE) VALUES (@P0,1,@P0,30,@P1)", k, day);

            DataTable report = server.Get<LeavePatientSpendSumFacade>().GetLeavePatientSpendSumReportData(k, "0", DateTime.Today.AddDays(-3), DateTime.Today.AddDays(1), 1, 0).Tables[0];
            Assert.Single(report.Rows);
            // With no settlement row the cash refund is 0, while the advance stays 500.
            Assert.Equal(new object[] { "床位费" + k, 30m, 500m, 0m }, new object[] { report.Rows[0]["invoiceitem"], report.Rows[0]["Money"], report.Rows[0]["Advance"], report.Rows[0]["CashRefund"] });
        }

        [Fact]
        public void ZYCBZDTakesTheChequeAdvanceReturnedOnAVoidedDischargeInvoice()
        {
            string k = "Z" + DateTime.Now.Ticks.ToString().Substring(10);
            DateTime day = new DateTime(2003, 1, 1).AddDays(DateTime.Now.Ticks % 3000);
            // An invoice-use row in state 3 for operator k, tied through OLDINVOICE to the return
            // row below.
            Put("INSERT INTO T_INVOICEUSEDETAIL (OLDINVOICE,INVOICESTATE,INVOICETYPE,OPERATORID,OPERATEDATE) VALUES (@P0,3,'出院发票',@P0,@P1)", k, day.AddHours(9));
            // Advance returned on that invoice: cash 100 and cheque 40.
            Put("INSERT INTO H_BALANCE_RETURN (INVOICEID,RETURNDAYSMARK,CASHADVANCE,CHEQUEADVANCE) VALUES (@P0,2,100,40)", k);

            DataRow closing = server.Get<ZYCBZDFacade>().ZYCBZD(day, day.AddDays(1), 0, k).Tables[0].Rows[0];
            // Both returned advances appear negated in the closing row.
            Assert.Equal(-100m, closing["清理现金预交款"]);
            Assert.Equal(-40m, closing["清理支票预交款"]);
        }
    }
}
