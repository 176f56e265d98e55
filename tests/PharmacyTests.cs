/*
 * Exercises the pharmacy facades against the database held by the shared ServerFixture. Each test
 * seeds rows, either through a facade's insertEntity or directly with ServerFixture.Put. It then
 * calls one facade method and asserts on the DataSet or value that comes back. Every id carries a
 * key cut from the clock, so a test's lookups pick out the rows it wrote. The tests share nothing
 * but the fixture and the database. Within a test, all seeding has to come before the call under
 * test.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.Clinic;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using BusinessFacade.His.Pharmacy;
using BusinessFacade.His.Storeroom;
using EntityData.His.Clinic;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using EntityData.His.Pharmacy;
using Xunit;

namespace Tests
{
    /// <summary>Pharmacy, through the server's facades.</summary>
    [Collection("server")]
    public class PharmacyTests
    {
        /// <summary>
        /// Shared by every class in the "server" collection; xunit creates it once for the
        /// collection rather than once per test.
        /// </summary>
        private readonly ServerFixture server;

        /// <summary>
        /// xunit injects the collection fixture here, and each test reaches its facades through
        /// server.Get.
        /// </summary>
        public PharmacyTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// DateTime.Now.Ticks is currently 18 digits, and dropping the first 8 keeps the 10 that
        /// change fastest. For example, 638123456789012345 gives 6789012345. Ten digits fit in a
        /// long, which AReturnedDrugReversesItsBatchLines relies on when it parses the key.
        /// </summary>
        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        [Fact]
        public void WindowsAreNumberedInTheirPharmacyAndListed()
        {
            // Both windows go into a pharmacy id that only this run uses, so the listing holds
            // exactly these two.
            string pharmacy = "Y" + Key();
            PharmacyWindowFacade windows = server.Get<PharmacyWindowFacade>();
            for (int i = 1; i <= 2; i++)
            {
                PharmacyWindowData input = new PharmacyWindowData();
                DataRow row = input.Tables["P_PHARMACYWINDOW"].NewRow();
                row["PHARMACYID"] = pharmacy;
                // WINDOWID is sent as "0" for each window, and the assertions expect the facade to
                // number the windows 1 and 2 within their pharmacy.
                row["WINDOWID"] = "0";
                row["WINDOWNAME"] = "发药窗口" + i;
                row["OPENSTATE"] = 0;
                row["RECIPENUM"] = 0;
                row["WINDOWTYPE"] = "门诊";
                input.Tables["P_PHARMACYWINDOW"].Rows.Add(row);
                windows.insertEntity(input);
            }

            DataTable listed = windows.FindWindowInfo(pharmacy).Tables[0];
            Assert.Equal(2, listed.Rows.Count);
            // The window named with i = 2 must be the one numbered 2, so numbering follows
            // insertion order.
            Assert.Equal("发药窗口2", listed.Select("WINDOWID='2'")[0]["WINDOWNAME"]);
            // FindByPrimaryKey gets only the pharmacy id and must return both windows, so it
            // matches on the pharmacy rather than on one window.
            Assert.Equal(2, windows.FindByPrimaryKey((object)pharmacy).Tables[0].Rows.Count);
        }

        [Fact]
        public void AReturnedDrugReversesItsBatchLines()
        {
            string key = Key();
            string inHosId = "H" + key;
            string detail = "MX" + key;
            // The same digits give both the text ids and the numeric ID of the batch line, so that
            // line can be read back by key after the return.
            long lineId = long.Parse(key);
            // An inpatient was dispensed 2 of drug L1 (7.00) from batch B1 of pharmacy Y, charged to the account line.
            ServerFixture.Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,TOTALCONSUMEMONEY,BALANCEMONEY) VALUES (@P0,1,7,93)", inHosId);
            // The dispensing row names this run's pharmacy and account line, with UNITPRICE 3.5 ×
            // AMOUNT 2 = MONEY 7.
            ServerFixture.Put("INSERT INTO P_INHOSSENDLEECHDOM (ID,INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,AMOUNT,DOSAGE,MONEY,LEECHDOMSTATE,EXECPHARMACYID,OPERATEDATE,LEAVEHOSLEECHDOM,SERIALNO) VALUES (1,@P0,1,@P1,'L1',3.5,2,1,7,0,@P2,@P3,0,1)",
                inHosId, detail, "Y" + key, DateTime.Now);
            // The charge detail and the drug record carry the same account line and money 7 as the
            // dispensing row.
            ServerFixture.Put("INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,CANCELMARK,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY,ESCAPECHARGEMARK,OPERATEDATE) VALUES (@P0,1,@P1,'T1','01',0,0,7,0,'划价',0,0,0,0,0,@P2)",
                inHosId, detail, DateTime.Now);
            ServerFixture.Put("INSERT INTO H_INHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,AMOUNT,MONEY,DOSAGE,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK,SERIALNO,OPERATEDATE) VALUES (@P0,1,@P1,'L1','T1',3.5,2,7,1,0,0,1,1,@P2)",
                inHosId, detail, DateTime.Now);
            // The batch line starts with LEECHDOMSTATE 0 and the same 3.5 × 2 = 7; the test later
            // expects its state to be 1.
            ServerFixture.Put("INSERT INTO H_INHOSLEECHDOM_DETAIL (ID,INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,LEECHDOMBATCH,BUYPRICE,AMOUNT,WHOLESALEPRICE,MONEY,RETAILPRICE,STOREROOMID,OPERATEDATE,LEECHDOMSTATE) VALUES (@P0,@P1,1,@P2,'L1','B1',2.5,2,3,7,3.5,@P3,@P4,0)",
                lineId, inHosId, detail, "Y" + key, DateTime.Now);

            // A hand-built request whose one row holds the stay id, the account line and the stay
            // mark for ReturnInHosMedicine to act on.
            DataSet request = new DataSet();
            DataTable t = request.Tables.Add("P_INHOSSENDLEECHDOM");
            t.Columns.Add("INHOSID");
            t.Columns.Add("DETAILACCOUNTID");
            t.Columns.Add("CURRENTINHOSMARK", typeof(int));
            t.Rows.Add(inHosId, detail, 1);
            // The call is expected to return 2, the same figure as the AMOUNT seeded on the
            // dispensing row.
            Assert.Equal(2, server.Get<InHosSendLeechdomFacade>().ReturnInHosMedicine(request, "0002"));

            // The batch line is read through the inpatient facade by its numeric ID. It must still
            // exist, now with state 1, rather than be deleted.
            DataTable line = server.Get<BusinessFacade.His.Inpatient.InHosLeechdomDetailFacade>().FindByPrimaryKey(lineId).Tables[0];
            Assert.Single(line.Rows);
            Assert.Equal(1, Convert.ToInt32(line.Rows[0]["LEECHDOMSTATE"]));
        }

        [Fact]
        public void DispensedPrescriptionShowsInTheRecipeDetail()
        {
            string key = Key();
            string office = "F" + key;
            // A fresh office keeps FindClinicRecipeDetail below to this run's prescription lines.
            TOfficeData room = new TOfficeData();
            room.Officeid = office;
            room.Office = "门诊内科" + key;
            server.Get<TOfficeFacade>().Insert(room);
            UsersData user = new UsersData();
            DataRow u = user.Tables["T_USERS"].NewRow();
            // USERID goes in as "new"; the real id is found afterwards by the key-bearing user
            // name.
            u["USERID"] = "new";
            u["USERNAME"] = "李医生" + key;
            u["OFFICEID"] = office;
            u["ROLE"] = "医生";
            user.Tables["T_USERS"].Rows.Add(u);
            UsersFacade users = server.Get<UsersFacade>();
            users.insertEntity(user);
            string doctorId = users.FindAll().Tables[0].Select("USERNAME='李医生" + key + "'")[0]["USERID"].ToString();
            PatientInfoData patient = new PatientInfoData();
            DataRow p = patient.Tables["T_PATIENT_INFO"].NewRow();
            // The patient's DIAGNOSEID matches the one put on the prescription lines.
            p["DIAGNOSEID"] = "D" + key;
            p["PATIENTNAME"] = "取药病人" + key;
            patient.Tables["T_PATIENT_INFO"].Rows.Add(p);
            server.Get<PatientInfoFacade>().insertEntity(patient);

            EcipeMedicineData recipe = new EcipeMedicineData();
            // Two lines under one account line: L1 at 3.5 × 2 = 7 and L2 at 7 × 2 = 14.
            for (int i = 1; i <= 2; i++)
            {
                DataRow m = recipe.Tables["D_ECIPE_MEDICINE"].NewRow();
                m["ORDERID"] = key + i;
                m["DETAILACCOUNTID"] = "MX" + key;
                m["DIAGNOSEID"] = "D" + key;
                m["LEECHDOMNO"] = "L" + i;
                m["AMOUNT"] = 2m;
                m["UNITPRICE"] = 3.5m * i;
                m["TOTALMONEY"] = 7m * i;
                m["DOSAGE"] = 1m;
                m["REGISTEROFFICEID"] = office;
                m["DOCTORID"] = doctorId;
                m["STOREROOMID"] = "";
                m["SERIALNO"] = i;
                m["OPERATEDATE"] = DateTime.Now;
                m["OPERATORID"] = "0001";
                m["CANCELMARK"] = 0;
                m["SENDLEECHDOMMARK"] = 0;
                recipe.Tables["D_ECIPE_MEDICINE"].Rows.Add(m);
            }
            server.Get<EcipeMedicineFacade>().insertEntity(recipe);

            DataSet send = new DataSet();
            DataTable t = send.Tables.Add("P_DIAGSENDLEECHDOM");
            t.Columns.Add("DETAILACCOUNTID");
            t.Columns.Add("EXECPHARMACYID");
            t.Columns.Add("DOSAGEPHYSICIANID");
            t.Columns.Add("OPERATORID");
            t.Columns.Add("ISCHANGEPHARMACY", typeof(int));
            // One dispensing row covers the whole account line, sent to this run's pharmacy.
            t.Rows.Add("MX" + key, "Y" + key, "0002", "0002", 0);
            DiagSendLeechdomFacade dispensing = server.Get<DiagSendLeechdomFacade>();
            // insertEntity is expected to return 0 for this dispensing.
            Assert.Equal(0, dispensing.insertEntity(send));

            DateTime now = DateTime.Now;
            // The window runs from one hour before to one hour after now, which covers both lines'
            // OPERATEDATE. Both bounds go in as yyyy-MM-dd HH:mm:ss text.
            DataTable detail = dispensing.FindClinicRecipeDetail(office, now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss")).Tables[0];
            // The two lines must come back as a single row carrying the patient and doctor names,
            // with MONEY 7 + 14 = 21.
            Assert.Single(detail.Rows);
            Assert.Equal("取药病人" + key, detail.Rows[0]["PATIENTNAME"]);
            Assert.Equal("李医生" + key, detail.Rows[0]["USERNAME"]);
            Assert.Equal(21m, Convert.ToDecimal(detail.Rows[0]["MONEY"]));
        }

        [Fact]
        public void AccountLinesOfAYearGiveTheirMonthAndDay()
        {
            // A fresh pharmacy id keeps the 2026 query to this single ledger line.
            string pharmacy = "Y" + Key();
            ServerFixture.Put("INSERT INTO P_PHARMACYACCOUNTDETAILS (PHARMACYID,OPERATEDYEAR,PAYMENTDATE,VOUCHERNO,SUMMARY,BORROWMONEY,LEADMONEY) VALUES (@P0,'2026',@P1,1,'入库',10,0)",
                pharmacy, new DateTime(2026, 3, 9));

            DataTable lines = server.Get<PharmacyAccountDetailsFacade>().FindAccountInfo("2026", pharmacy).Tables[0];
            Assert.Single(lines.Rows);
            // PAYMENTDATE 9 March 2026 must come back split into MONTH 3 and DAY 9.
            Assert.Equal(3, Convert.ToInt32(lines.Rows[0]["MONTH"]));
            Assert.Equal(9, Convert.ToInt32(lines.Rows[0]["DAY"]));
        }

        [Fact]
        public void ATransferInVoucherClosesTheTransfersItTakesIn()
        {
            string key = Key();
            string pharmacy = "Y" + key;
            string office = "F" + key;
            // The office row is written directly so that it has a name this run owns.
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", office, "西药房" + key);
            // The pharmacy's ledger opens with a balance of 100; a transfer of 10 from the office waits to be taken in.
            ServerFixture.Put("INSERT INTO P_PHARMACYACCOUNTDETAILS (DETAILID,PHARMACYID,OPERATEDYEAR,PAYMENTDATE,VOUCHERNO,SUMMARY,BORROWMONEY,LEADMONEY,BALANCEMONEY) VALUES (0,@P0,@P1,@P2,0,'期初',0,0,100)",
                pharmacy, DateTime.Today.Year.ToString(), DateTime.Today.AddDays(-2));
            // The transfer runs from the office into the pharmacy, was audited yesterday, and has
            // MOVESTATE 1 with INSUMMARK 0.
            ServerFixture.Put("INSERT INTO T_MOVE_LEECHDOM (MOVENO,ORIGINALDEPTID,EXISTINGDEPTID,MOVESTATE,AUDITINGTIME,OUTSUMMARK,INSUMMARK) VALUES (@P0,@P1,@P2,1,@P3,0,0)",
                "M" + key, office, pharmacy, DateTime.Today.AddDays(-1));
            // One line of 4 at 2.5 each gives 10, the same amount the voucher below books as
            // BORROWMONEY.
            ServerFixture.Put("INSERT INTO T_LISTMOVE_LEECHDOM (MOVENO,SMALLMOVENO,LEECHDOMNO,RETAILPRICE,MOVEAMOUNT) VALUES (@P0,1,'L1',2.5,4)", "M" + key);
            MoveFacade moves = server.Get<MoveFacade>();
            // Precondition: exactly one transfer waits to be taken in before the voucher is saved.
            Assert.Single(moves.FindMoveInSumInfoX(pharmacy, office, DateTime.Now).Tables[0].Rows);

            PharmacyAccountDetailsData voucher = new PharmacyAccountDetailsData();
            DataRow row = voucher.Tables["P_PHARMACYACCOUNTDETAILS"].NewRow();
            row["DETAILID"] = 0;
            row["VOUCHERTYPE"] = "调入单";
            row["SUBSYSTEM"] = "住院药房";
            row["PHARMACYID"] = pharmacy;
            row["OFFICEID"] = office;
            row["SUMMARY"] = "调入";
            // ENDTIME and PAYMENTDATE are now, later than the transfer's audit time of yesterday.
            row["ENDTIME"] = DateTime.Now;
            row["BORROWMONEY"] = 10m;
            row["LEADMONEY"] = 0m;
            row["OPERATEDYEAR"] = DateTime.Today.Year.ToString();
            row["PAYMENTDATE"] = DateTime.Now;
            row["OPERATORID"] = "0001";
            voucher.Tables["P_PHARMACYACCOUNTDETAILS"].Rows.Add(row);
            // Saving the voucher is expected to mark the waiting transfer as taken in, so the same
            // query afterwards returns nothing.
            server.Get<PharmacyAccountDetailsFacade>().insertEntity(voucher);

            Assert.Empty(moves.FindMoveInSumInfoX(pharmacy, office, DateTime.Now).Tables[0].Rows);
        }

        [Fact]
        public void SentMoneyOfAnOperatorIsSummedOverTheDays()
        {
            string op = "S" + Key();
            // @P0 fills both DETAILACCOUNTID and ECIPEOPERATORID, so the operator's key also
            // serves as the account line.
            string row = "INSERT INTO P_INHOSSENDLEECHDOM (DETAILACCOUNTID,MONEY,ECIPEOPERATORID,ECIPEOPERATEDATE) VALUES (@P0,@P1,@P0,@P2)";
            // Two rows dated now: 1.24 + 1.26 = 2.5.
            ServerFixture.Put(row, op, 1.24m, DateTime.Now);
            ServerFixture.Put(row, op, 1.26m, DateTime.Now);

            // The range runs from today's midnight to tomorrow's, and the first returned row must
            // hold the total of both rows.
            DataRow sum = server.Get<InHosSendLeechdomFacade>().FindLeechdomStatisticInfo(op, DateTime.Today, DateTime.Today.AddDays(1)).Tables[0].Rows[0];
            Assert.Equal(2.5m, Convert.ToDecimal(sum["TOTALMONEY"]));
        }

        [Fact]
        public void DeletingAChangeRecordKeepsTheSameChangeUnderOtherSerials()
        {
            string detail = "CR" + Key();
            ClinicLeechdomChangeRecordFacade records = server.Get<ClinicLeechdomChangeRecordFacade>();
            ClinicLeechdomChangeRecordData input = new ClinicLeechdomChangeRecordData();
            // Both rows share account line, old drug and new drug, and differ only in SERIALNO.
            for (int serial = 1; serial <= 2; serial++)
            {
                DataRow row = input.Tables["P_CLINICLEECHDOMCHANGE_RECORD"].NewRow();
                row["DETAILACCOUNTID"] = detail;
                row["OLDLEECHDOMNO"] = "O" + detail;
                row["NEWLEECHDOMNO"] = "N" + detail;
                row["OPERATEDATE"] = DateTime.Now;
                row["BALANCEMONEY"] = 1m;
                row["SERIALNO"] = serial;
                input.Tables["P_CLINICLEECHDOMCHANGE_RECORD"].Rows.Add(row);
            }
            records.insertEntity(input);

            // RemoveAt drops the serial-2 row from the DataSet before deleteEntity, so only serial
            // 1 is handed over for deletion.
            input.Tables["P_CLINICLEECHDOMCHANGE_RECORD"].Rows.RemoveAt(1);
            records.deleteEntity(input);

            // The lookup by account line, old drug and new drug must leave only the serial-2 row.
            DataTable left = records.FindByPrimaryKey(new ArrayList { detail, "O" + detail, "N" + detail }).Tables[0];
            Assert.Single(left.Rows);
            Assert.Equal(2, Convert.ToInt32(left.Rows[0]["SERIALNO"]));
        }

        [Fact]
        public void AnEditedWebDrugChangeIsSavedUnderItsNewDrug()
        {
            string old = "W" + Key();
            WebLeechdomChangeFacade changes = server.Get<WebLeechdomChangeFacade>();
            WebLeechdomChangeData input = new WebLeechdomChangeData();
            // Rows.Add fills columns by position. The lookups pass the old number first and N1
            // second as the key.
            input.Tables["P_WEBLEECHDOMCHANGE"].Rows.Add("N1", old);
            changes.insertEntity(input);

            DataSet found = changes.FindByPrimaryKey(new ArrayList { old, "N1" });
            // NEWWETNO is part of the lookup key, and it is changed here from N1 to N2.
            found.Tables["P_WEBLEECHDOMCHANGE"].Rows[0]["NEWWETNO"] = "N2";
            changes.updateEntity(found);

            // The N1 key must be gone and the N2 key present, so the update moves the row rather
            // than adding one.
            Assert.Empty(changes.FindByPrimaryKey(new ArrayList { old, "N1" }).Tables[0].Rows);
            Assert.Single(changes.FindByPrimaryKey(new ArrayList { old, "N2" }).Tables[0].Rows);
        }

        [Fact]
        public void AuditRecordsOfAStayAreFoundByItsInpatientId()
        {
            string inhos = "A" + Key();
            MedordRationalAuditDataData input = new MedordRationalAuditDataData();
            // Two audit rows of the same stay that differ only in PARENTNO.
            for (int parent = 1; parent <= 2; parent++)
            {
                DataRow row = input.Tables["H_MEDORDAUDITL_RECORD"].NewRow();
                row["INHOSID"] = inhos;
                row["CURRENTINHOSMARK"] = 1;
                row["MEDORDTYPE"] = "长期";
                row["PARENTNO"] = parent;
                row["AUDITSTATE"] = "1";
                input.Tables["H_MEDORDAUDITL_RECORD"].Rows.Add(row);
            }
            MedordRationalAuditDataFacade audits = server.Get<MedordRationalAuditDataFacade>();
            audits.insertEntity(input);

            // FindByPrimaryKey with the stay id alone must return both rows.
            Assert.Equal(2, audits.FindByPrimaryKey(inhos).Tables["H_MEDORDAUDITL_RECORD"].Rows.Count);
        }

        [Fact]
        public void NonOralLabelsShowOnlyThePatientsOwnOrder()
        {
            string key = Key();
            string inHosId = "N" + key;
            string detail = "NX" + key;
            // The drug, operator and pharmacy rows carry this run's key, as does the dispensing
            // row that names them.
            ServerFixture.Put("INSERT INTO T_CODEX (LEECHDOMNO,CURRENCYNAME,LEECHDOMCLASS) VALUES (@P0,'头孢唑林','西药')", "C" + key);
            ServerFixture.Put("INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO,TRADENAME) VALUES (@P0,@P0,'头孢唑林')", "C" + key);
            ServerFixture.Put("INSERT INTO T_OPERATOR (OPERATORID,CODENO,OPERATORNAME) VALUES (@P0,@P0,@P1)", "O" + key, "药师" + key);
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "Y" + key, "住院药房" + key);
            ServerFixture.Put("INSERT INTO P_INHOSSENDLEECHDOM (ID,INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY,LEECHDOMSTATE,EXECPHARMACYID,OPERATORID,OPERATEDATE) VALUES (1,@P0,1,@P1,@P2,3.5,2,7,0,@P3,@P4,@P5)",
                inHosId, detail, "C" + key, "Y" + key, "O" + key, DateTime.Now);
            // The patient's long-term order is a drip and the temporary one is oral; another patient's
            // orders of the same stay mark are drips.
            string exec = "INSERT INTO {0} (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTIMES,DETAILACCOUNTID,EXECTYPE,EXECDATE) VALUES (@P0,1,1,1,1,@P1,@P2,@P3)";
            ServerFixture.Put(string.Format(exec, "C_LTMEDORDEXEC"), inHosId, detail, "静滴", DateTime.Now);
            ServerFixture.Put(string.Format(exec, "C_TEMPMEDORDEXEC"), inHosId, detail, "口服", DateTime.Now);
            // These two rows have the same stay mark and execution numbers but a different stay id
            // and account line. They must not show up in this patient's labels.
            ServerFixture.Put(string.Format(exec, "C_LTMEDORDEXEC"), "M" + key, "MX" + key, "静滴", DateTime.Now);
            ServerFixture.Put(string.Format(exec, "C_TEMPMEDORDEXEC"), "M" + key, "MX" + key, "静滴", DateTime.Now);

            InHosSendLeechdomFacade labels = server.Get<InHosSendLeechdomFacade>();
            // Only the long-term drip row is expected, carrying the dispensing row's MONEY of 3.5
            // × 2 = 7.
            DataTable longTerm = labels.GetLongTermMedOrdNoKouFuData(inHosId, detail, "1").Tables[0];
            Assert.Single(longTerm.Rows);
            Assert.Equal(7m, Convert.ToDecimal(longTerm.Rows[0]["MONEY"]));
            // Empty, because this stay's temporary order is oral and the drips of the other stay
            // are excluded.
            Assert.Empty(labels.GetTempMedOrdNoKouFuData(inHosId, detail, "1").Tables[0].Rows);
        }
    }
}
