/*
 * Drives the operation facades against the shared server and checks what they store, change and
 * report. Each test builds typed DataSet rows, or writes rows by direct SQL through
 * ServerFixture.Put. It then calls a facade and reads the outcome back through another facade
 * call. Numbers are a prefix plus the last ten digits of DateTime.Now.Ticks, so tests can share
 * one database without clearing it, and filters on that number keep other rows out of the checks.
 * The private Register helper stores a full operation registration and returns its number, from
 * which tests rebuild the related check number, inpatient id and office id.
 */
using System;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.Operation;
using EntityData.His.Common;
using EntityData.His.Operation;
using Xunit;

namespace Tests
{
    /// <summary>Operation, through the server's facades.</summary>
    [Collection("server")]
    public class OperationTests
    {
        /// <summary>
        /// Fixture that xUnit hands to the constructor; every facade in these tests comes from its
        /// Get method, and classes in the "server" collection do not run in parallel with each
        /// other.
        /// </summary>
        private readonly ServerFixture server;

        public OperationTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void OperationIsRegisteredFoundByKeyAndMarkedDone()
        {
            OPerationRegisterFacade register = server.Get<OPerationRegisterFacade>();
            string no = Register(register);

            // FindByPrimaryKey is given the check number that Register built, not the operation
            // number, and the test expects exactly the one registered row.
            DataTable found = register.FindByPrimaryKey("C" + no).Tables["O_OPERATIONREGISTER"];
            Assert.Single(found.Rows);
            Assert.Equal("Patient " + no, found.Rows[0]["PATIENTNAME"]);
            // 42m boxes as a decimal, so this holds only if AGE reads back as decimal 42, not as
            // an int or a double.
            Assert.Equal(42m, found.Rows[0]["AGE"]);

            // After UpdateOperationSate the test expects OPERATIONSATE of this operation to read
            // "2".
            register.UpdateOperationSate(no);
            // Select narrows the facade's result to this operation number, so any other rows it
            // returns do not count.
            DataRow[] done = register.FindAllByOperationNO(no).Tables["O_OPERATIONREGISTER"].Select("OPERATIONNO='" + no + "'");
            Assert.Single(done);
            Assert.Equal("2", done[0]["OPERATIONSATE"]);
        }

        [Fact]
        public void OperationIsChargedAndItsChargesRead()
        {
            // The charge belongs to a fresh registration, whose OFFICEID is what BILLOFOFFICEID is
            // checked against below.
            string no = Register(server.Get<OPerationRegisterFacade>());
            ChargeItemFacade items = server.Get<ChargeItemFacade>();
            ChargeItemData item = new ChargeItemData();
            DataRow itemRow = item.Tables[0].NewRow();
            // ITEMID "0" only fills the new row; the id the item is stored under is read back by
            // its name with GetItemID.
            itemRow["ITEMID"] = "0";
            itemRow["CHARGEITEM"] = "Suture " + no;
            itemRow["SUMMARY"] = "Operation";
            itemRow["UNIT"] = "time";
            item.Tables[0].Rows.Add(itemRow);
            items.insertEntity(item);
            string itemId = items.GetItemID("Suture " + no);

            ChargeRegisterFacade charges = server.Get<ChargeRegisterFacade>();
            ChargeRegisterData charge = new ChargeRegisterData();
            DataRow row = charge.Tables[0].NewRow();
            row["OPERATIONNO"] = no;
            row["INHOSID"] = "IH" + no;
            row["TYPE"] = "Operation";
            row["CHARGEORDER"] = 0;
            row["ITEMID"] = itemId;
            row["AMOUNT"] = 2;
            row["PRICE"] = 50m;
            row["MONEY"] = 100m;
            row["CHECK"] = 0;
            charge.Tables[0].Rows.Add(row);
            charges.insertEntityOld(charge);

            // The line was saved with CHECK 0, and FindAllNoCheck is expected to return it.
            Assert.Single(charges.FindAllNoCheck(no).Tables[0].Rows);
            // CHARGEITEM and BILLOFOFFICEID were never written to the charge row, so the read is
            // expected to bring them in from the item and from the registration.
            DataTable read = charges.FindAllByOperationNo(no, 0).Tables["O_CHARGRREGISTER"];
            Assert.Single(read.Rows);
            Assert.Equal("Suture " + no, read.Rows[0]["CHARGEITEM"]);
            Assert.Equal(100m, read.Rows[0]["MONEY"]);
            Assert.Equal("OF" + no, read.Rows[0]["BILLOFOFFICEID"]);

            // Ten lines more in one call and a twelfth in another: each call numbers on from the highest order.
            object[] line = row.ItemArray;
            // ItemArray hands back a copy of the values, so changing line leaves row, and the
            // twelfth line built from it, at CHARGEORDER 0.
            ChargeRegisterData ten = new ChargeRegisterData();
            for (int i = 1; i <= 10; i++)
            {
                // Orders -1 to -10 are never the ones expected back; the final check looks for
                // order 12, so the insert is expected to number the lines itself.
                line[row.Table.Columns["CHARGEORDER"].Ordinal] = -i;
                // Rows.Add with an object array builds a new row each time, so reusing line still
                // gives ten separate rows.
                ten.Tables[0].Rows.Add(line);
            }
            charges.insertEntityOld(ten);
            ChargeRegisterData twelfth = new ChargeRegisterData();
            twelfth.Tables[0].Rows.Add(row.ItemArray);
            charges.insertEntityOld(twelfth);
            read = charges.FindAllByOperationNo(no, 0).Tables["O_CHARGRREGISTER"];
            // 1 + 10 + 1 lines were inserted, giving 12 rows, and the last row read must carry
            // order 12.
            Assert.Equal(12, read.Rows.Count);
            Assert.Equal(12, read.Rows[11]["CHARGEORDER"]);
        }

        [Fact]
        public void OperationsDoneInThePeriodAreReportedWithTheirAnaesthesia()
        {
            // "HR" keeps this number apart from the "OP" numbers that Register makes.
            string no = "HR" + DateTime.Now.Ticks % 10000000000L;
            OPerationRegisterData input = new OPerationRegisterData();
            DataRow row = input.Tables["O_OPERATIONREGISTER"].NewRow();
            row["OPERATIONCHECKNO"] = "C" + no;
            row["OPERATIONNO"] = no;
            row["HOCUSTYPE"] = "General";
            row["HOCUSDOCTOR"] = "D" + no;
            // The operated time lies inside the first report window below and outside the second,
            // which starts the next day.
            row["OPERATEDTIME"] = new DateTime(2026, 12, 3, 10, 0, 0);
            input.Tables["O_OPERATIONREGISTER"].Rows.Add(row);
            server.Get<OPerationRegisterFacade>().insertEntity(input);

            ReportOperationFacade reports = server.Get<ReportOperationFacade>();
            DataRow[] reported = reports.GetAllInfoByDate(new DateTime(2026, 12, 3), new DateTime(2026, 12, 3, 23, 59, 0)).Tables[0].Select("OPERATIONNO='" + no + "'");
            Assert.Single(reported);
            Assert.Equal("D" + no, reported[0]["HOCUSDOCTOR"]);
            Assert.Equal("General", reported[0]["HOCUSTYPE"]);
            // A window of later days is expected to leave the operation out.
            Assert.Empty(reports.GetAllInfoByDate(new DateTime(2026, 12, 4), new DateTime(2026, 12, 5)).Tables[0].Select("OPERATIONNO='" + no + "'"));
        }

        [Fact]
        public void AnOperationNumberFindsOnlyItsOwnRegistrations()
        {
            OPerationRegisterFacade register = server.Get<OPerationRegisterFacade>();
            string no = Register(register);
            // A second registration under a later tick number, whose rows must not appear for no.
            Register(register);

            DataTable found = register.FindAllByOperationNO(no).Tables["O_OPERATIONREGISTER"];
            Assert.Single(found.Rows);
            Assert.Equal(no, found.Rows[0]["OPERATIONNO"]);
        }

        [Fact]
        public void ADisinfectionRegisterTakesANewNumber()
        {
            string no = "DR" + DateTime.Now.Ticks % 10000000000L;
            DisinfectRegisterFacade registers = server.Get<DisinfectRegisterFacade>();
            DisinfectRegisterData input = new DisinfectRegisterData();
            DataRow row = input.Tables["O_DISINFECTREGISTER"].NewRow();
            row["REGISTERNO"] = no;
            row["DISINFECTUNIT"] = "U" + no;
            row["REGISTERDATE"] = new DateTime(2026, 12, 3, 9, 0, 0);
            input.Tables["O_DISINFECTREGISTER"].Rows.Add(row);
            registers.insertEntity(input);

            DataSet found = registers.FindByPrimaryKey(no);
            // REGISTERNO is the key being changed, so after updateEntity the old number is
            // expected to find nothing and the new one to find the same unit.
            found.Tables["O_DISINFECTREGISTER"].Rows[0]["REGISTERNO"] = no + "N";
            registers.updateEntity(found);

            Assert.Empty(registers.FindByPrimaryKey(no).Tables["O_DISINFECTREGISTER"].Rows);
            DataTable renumbered = registers.FindByPrimaryKey(no + "N").Tables["O_DISINFECTREGISTER"];
            Assert.Single(renumbered.Rows);
            Assert.Equal("U" + no, renumbered.Rows[0]["DISINFECTUNIT"]);
        }

        [Fact]
        public void ChargeLinesAreFoundByTheirOperationNumber()
        {
            string no = "CK" + DateTime.Now.Ticks % 10000000000L;
            // The charge line goes in by a direct INSERT rather than through the facade; no and
            // its inpatient id fill @P0 and @P1.
            ServerFixture.Put("INSERT INTO O_CHARGRREGISTER (OPERATIONNO,INHOSID,TYPE,CHARGEORDER,ITEMID,MONEY) VALUES (@P0,@P1,'Operation',1,'I1',100)", no, "IH" + no);

            // The cast to object fixes which FindByPrimaryKey overload the call binds to; the
            // operation number alone is expected to find the line.
            DataTable found = server.Get<ChargeRegisterFacade>().FindByPrimaryKey((object)no).Tables["O_CHARGRREGISTER"];
            Assert.Single(found.Rows);
            Assert.Equal("IH" + no, found.Rows[0]["INHOSID"]);
        }

        [Fact]
        public void AnEditedSummaryItemIsSavedUnderItsNewItem()
        {
            string no = "SU" + DateTime.Now.Ticks % 10000000000L;
            OperSummaryFacade summaries = server.Get<OperSummaryFacade>();
            OperSummaryData input = new OperSummaryData();
            DataRow row = input.Tables["O_OPER_SUMMARY"].NewRow();
            row["TYPE"] = "T" + no;
            row["ITEMID"] = "A" + no;
            input.Tables["O_OPER_SUMMARY"].Rows.Add(row);
            summaries.insertEntity(input);

            // The summary is looked up by an ArrayList pair of TYPE and ITEMID.
            DataSet found = summaries.FindByPrimaryKey(new System.Collections.ArrayList { "T" + no, "A" + no });
            // ITEMID is part of that pair, so after the update only the pair with the new item is
            // expected to find the row.
            found.Tables["O_OPER_SUMMARY"].Rows[0]["ITEMID"] = "B" + no;
            summaries.updateEntity(found);

            Assert.Empty(summaries.FindByPrimaryKey(new System.Collections.ArrayList { "T" + no, "A" + no }).Tables["O_OPER_SUMMARY"].Rows);
            Assert.Single(summaries.FindByPrimaryKey(new System.Collections.ArrayList { "T" + no, "B" + no }).Tables["O_OPER_SUMMARY"].Rows);
        }

        [Fact]
        public void AnOperationNoticeReadByItsNumberKeepsItsOperatingDoctor()
        {
            string no = "IN" + DateTime.Now.Ticks % 10000000000L;
            // OPERATIONNO differs from the notice number, so the lookup below has to go by
            // OPERATIONINFORMNO.
            ServerFixture.Put("INSERT INTO O_OPERATIONINFORM (OPERATIONINFORMNO,OPERATIONNO,OPERATIONDOCTORID) VALUES (@P0,@P1,@P2)", no, "OP" + no, "D" + no);

            DataTable found = server.Get<OperationInformFacade>().FindByPrimaryKey((object)no).Tables["O_OPERATIONINFORM"];
            Assert.Single(found.Rows);
            Assert.Equal("D" + no, found.Rows[0]["OPERATIONDOCTORID"]);
        }

        [Fact]
        public void DrugsBilledToAnOfficeAreTotalledForThePeriodOnly()
        {
            string no = "RD" + DateTime.Now.Ticks % 10000000000L;
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "S" + no, "Pharmacy " + no);
            // @P0 fills both LEECHDOMDETAILNO and LEECHDOMNO.
            ServerFixture.Put("INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO,TRADENAME,SPECS) VALUES (@P0,@P0,@P1,'10mg')", "M" + no, "Drug " + no);
            // Two identical drug records billed to office "OF" + no: one inside the reported month
            // and one in the month before.
            foreach (DateTime day in new[] { new DateTime(2026, 12, 3, 10, 0, 0), new DateTime(2026, 11, 3, 10, 0, 0) })
                ServerFixture.Put("INSERT INTO H_INHOSLEECHDOM_RECORD (INHOSID,LEECHDOMNO,UNITPRICE,AMOUNT,MONEY,OCCUROFFICEID,SENDLEECHDOMMARK,STOREROOMID,OPERATEDATE) VALUES (@P0,@P1,5,2,10,@P2,0,@P3,@P4)",
                    "IH" + no, "M" + no, "OF" + no, "S" + no, day);

            DataTable report = server.Get<ReportOperationFacade>().FindOperationBillDrawLeechdom(new DateTime(2026, 12, 1), new DateTime(2026, 12, 31), "OF" + no).Tables[0];
            Assert.Single(report.Rows);
            // One row worth 10 (price 5 × amount 2) means the earlier record is left out,
            // otherwise the total would be 20. Convert.ToDecimal lets the check hold whatever
            // numeric type MONEY comes back as.
            Assert.Equal(10m, Convert.ToDecimal(report.Rows[0]["MONEY"]));
        }

        [Fact]
        public void SummaryItemsAreFoundByTheirType()
        {
            string no = "ST" + DateTime.Now.Ticks % 10000000000L;
            OperSummaryData input = new OperSummaryData();
            DataRow row = input.Tables["O_OPER_SUMMARY"].NewRow();
            row["TYPE"] = "T" + no;
            row["ITEMID"] = "A" + no;
            input.Tables["O_OPER_SUMMARY"].Rows.Add(row);
            server.Get<OperSummaryFacade>().insertEntity(input);

            // A single TYPE value cast to object is expected to find the row, unlike the TYPE and
            // ITEMID pair used in the previous test.
            DataTable found = server.Get<OperSummaryFacade>().FindByPrimaryKey((object)("T" + no)).Tables["O_OPER_SUMMARY"];
            Assert.Single(found.Rows);
            Assert.Equal("A" + no, found.Rows[0]["ITEMID"]);
        }

        [Fact]
        public void ChargeLinesAndOperationNoticesSavedWithoutChangesRaiseNoError()
        {
            // Fresh data sets hold no changed rows; the test passes as long as neither
            // updateEntity throws.
            server.Get<ChargeRegisterFacade>().updateEntity(new ChargeRegisterData());
            server.Get<OperationInformFacade>().updateEntity(new OperationInformData());
        }

        /// <summary>
        /// The check number, inpatient id and office id are the returned number with the prefixes
        /// C, IH and OF, which callers rebuild rather than read back.
        /// </summary>
        private static string Register(OPerationRegisterFacade register)
        {
            // Ticks count 100-nanosecond steps, so the remainder by 10^10 keeps at most ten
            // digits, as in "OP" + 1234567890, and cycles every 1000 seconds of clock time.
            string no = "OP" + DateTime.Now.Ticks % 10000000000L;
            OPerationRegisterData input = new OPerationRegisterData();
            DataRow row = input.Tables["O_OPERATIONREGISTER"].NewRow();
            row["OPERATIONCHECKNO"] = "C" + no;
            row["OPERATIONNO"] = no;
            row["INHOSID"] = "IH" + no;
            row["PATIENTNAME"] = "Patient " + no;
            row["OFFICEID"] = "OF" + no;
            row["AGE"] = 42m;
            row["HOCUSTYPE"] = "General";
            row["REGISTERDATE"] = new DateTime(2026, 12, 3, 9, 0, 0);
            input.Tables["O_OPERATIONREGISTER"].Rows.Add(row);
            register.insertEntity(input);
            return no;
        }
    }
}
