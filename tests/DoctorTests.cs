/*
 * Drives the doctor-side facades for inpatient orders: long-term and temporary orders, their
 * executions, voiding, printed order sheets, infusion lists, antimicrobial applications, irr
 * results and requisitions. Orders go in through insertEntity with the Order helper, which appends
 * rows to the first table of whatever typed order dataset it is given. The other rows these
 * queries join to are written directly with ServerFixture.Put, whose @P0, @P1 placeholders take
 * the extra arguments in order. Each test keys its rows with a letter plus the tick count, so
 * finders return only its own rows.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.Doctor;
using EntityData.His.Doctor;
using Sylatro.Data;
using Xunit;
using static Tests.ServerFixture;

namespace Tests
{
    /// <summary>Doctor, through the server's facades.</summary>
    [Collection("server")]
    public class DoctorTests
    {
        /// <summary>
        /// The "server" collection fixture injected by xUnit; facades come from it through
        /// Get&lt;T&gt;.
        /// </summary>
        private readonly ServerFixture server;

        public DoctorTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>An order row; a row after the first, with no start time, is a child of the first.</summary>
        private static DataSet Order(DataSet orders, string inHosId, string medOrd)
        {
            // CHILDNO is the row's position in the table: the first call gives 1, a second call on
            // the same dataset gives 2.
            int childNo = orders.Tables[0].Rows.Count + 1;
            DataRow row = orders.Tables[0].NewRow();
            row["INHOSID"] = inHosId;
            row["CURRENTINHOSMARK"] = 1;
            row["DIAGNOSEID"] = inHosId;
            row["MEDORDTYPE"] = "护理项目";
            row["MEDORD"] = medOrd;
            row["ITEMNO"] = "N1";
            row["MEDORDDOCTORID"] = "U" + inHosId;
            // Only some order datasets have an ISAPPLICATION column, so it is set just where the
            // column exists.
            if (orders.Tables[0].Columns.Contains("ISAPPLICATION")) row["ISAPPLICATION"] = 0;
            row["TOTALAMOUNT"] = 3m;
            row["UNITPRICE"] = 1.26m;
            // PARENTNO goes in as 0; the first test expects the saved rows back under parent 1.
            row["PARENTNO"] = 0;
            row["CHILDNO"] = childNo;
            // Only the first row gets a start time; the second is expected to be stored as child 2
            // of the same parent.
            if (childNo == 1) row["STARTTIME"] = new DateTime(2026, 12, 5, 8, 0, 0);
            orders.Tables[0].Rows.Add(row);
            return orders;
        }

        [Fact]
        public void OrdersArePutInForAnInpatientAndFound()
        {
            string inHosId = "D" + DateTime.Now.Ticks;
            LongTermMedOrdFacade longTerm = server.Get<LongTermMedOrdFacade>();
            // The nested calls put "Level 1 care" and "Oxygen" in one dataset, saved together as
            // one group; "0301" and "OP1" are passed as given.
            longTerm.insertEntity(Order(Order(new LongTermMedOrdData(), inHosId, "Level 1 care"), inHosId, "Oxygen"), "0301", "OP1");
            TempMedOrdFacade temp = server.Get<TempMedOrdFacade>();
            temp.insertEntity(Order(new TempMedOrdData(), inHosId, "Blood count"), "0301", "OP1");

            // Sorted by CHILDNO so the assertions do not depend on the finder's row order.
            DataRow[] longOrders = longTerm.FindAllByInHosID(inHosId).Tables[0].Select("", "CHILDNO");
            Assert.Equal(2, longOrders.Length);
            Assert.Equal("Level 1 care", longOrders[0]["MEDORD"]);
            Assert.Equal(1, Convert.ToInt32(longOrders[0]["PARENTNO"]));
            Assert.Equal(2, Convert.ToInt32(longOrders[1]["CHILDNO"]));
            // PAYSUM is worked out on save: TOTALAMOUNT 3 × UNITPRICE 1.26 = 3.78.
            Assert.Equal(3.78m, Convert.ToDecimal(longOrders[1]["PAYSUM"]));
            DataTable tempOrders = temp.FindAllByInHosID(inHosId).Tables[0];
            Assert.Single(tempOrders.Rows);
            Assert.Equal("Blood count", tempOrders.Rows[0]["MEDORD"]);
        }

        [Fact]
        public void TheDoctorsLongTermOrderListHoldsTheInpatientsOrders()
        {
            string inHosId = "L" + DateTime.Now.Ticks;
            LongTermMedOrdFacade longTerm = server.Get<LongTermMedOrdFacade>();
            longTerm.insertEntity(Order(Order(new LongTermMedOrdData(), inHosId, "Level 1 care"), inHosId, "Oxygen"), "0301", "OP1");

            // No sort is applied here, so the assertions rely on the finder returning the orders
            // in entry order.
            DataTable orders = longTerm.FindMedOrdByInHosID(inHosId).Tables["C_LONGTERMMEDORD"];
            Assert.Equal(2, orders.Rows.Count);
            Assert.Equal("Level 1 care", orders.Rows[0]["MEDORD"]);
            Assert.Equal("Oxygen", orders.Rows[1]["MEDORD"]);
        }

        [Fact]
        public void ExecutionsOfALongTermOrderAreRead()
        {
            string inHosId = "E" + DateTime.Now.Ticks;
            server.Get<LongTermMedOrdFacade>().insertEntity(Order(new LongTermMedOrdData(), inHosId, "Level 1 care"), "0301", "OP1");
            // Two executions of the order, the first charged already, the second not.
            for (int times = 1; times <= 2; times++)
                Put("INSERT INTO C_LTMEDORDEXEC (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTIMES,DETAILACCOUNTID,EXECTYPE,EXECDATE,AMOUNT,UNITPRICE,MONEY,ISCHARGE,INVALIDMARK) VALUES (@P0,1,1,1,@P1,@P2,'执行',@P3,1,20,20,@P4,0)",
                    inHosId, times, "A" + times, new DateTime(2026, 12, 5 + times), 2 - times);

            // Only the uncharged second execution, 1 × 20 = 20, must come back.
            DataTable notCharged = server.Get<LTMedOrdExecFacade>().QuaryNotChargeByInHosID(inHosId).Tables["C_LTMEDORDEXEC"];
            Assert.Single(notCharged.Rows);
            Assert.Equal(2, Convert.ToInt32(notCharged.Rows[0]["EXECTIMES"]));
            Assert.Equal(20m, Convert.ToDecimal(notCharged.Rows[0]["MONEY"]));

            // Order set MEDORDDOCTORID to "U" + inHosId, so this user gives FindExecInfoForInvalid
            // a doctor name to join.
            Put("INSERT INTO T_USERS (USERID,USERNAME) VALUES (@P0,'Dr Wu')", "U" + inHosId);
            DataTable forInvalid = server.Get<LTMedOrdExecFacade>().FindExecInfoForInvalid(inHosId).Tables["C_LTMEDORDEXEC"];
            // Both executions are listed for voiding, charged or not.
            Assert.Equal(2, forInvalid.Rows.Count);
            Assert.Equal("Dr Wu", forInvalid.Rows[0]["MEDORDDOCTOR"]);
        }

        [Fact]
        public void AnOrderAddedToTheListIsSavedWithTheList()
        {
            string inHosId = "N" + DateTime.Now.Ticks;
            LongTermMedOrdFacade longTerm = server.Get<LongTermMedOrdFacade>();
            longTerm.insertEntity(Order(new LongTermMedOrdData(), inHosId, "Level 1 care"), "0301", "OP1");
            // The doctor adds one order to the list and saves the list; the change set holds only that new row.
            DataSet added = Order(new LongTermMedOrdData(), inHosId, "Oxygen");
            // Group number 2 keeps the added order apart from the group already saved as 1.
            added.Tables[0].Rows[0]["PARENTNO"] = 2;
            // The change set holds only the Added row, so updateEntity inserts it and leaves the
            // first order as it was.
            longTerm.updateEntity(added, "0301");

            DataRow[] orders = longTerm.FindAllByInHosID(inHosId).Tables[0].Select("", "PARENTNO");
            Assert.Equal(2, orders.Length);
            Assert.Equal("Oxygen", orders[1]["MEDORD"]);
        }

        [Fact]
        public void AVoidRefusedForABilledGroupLeavesTheOtherGroupsAttachedOrdersActive()
        {
            string inHosId = "V" + DateTime.Now.Ticks;
            LongTermMedOrdFacade longTerm = server.Get<LongTermMedOrdFacade>();
            longTerm.insertEntity(Order(new LongTermMedOrdData(), inHosId, "Level 1 care"), "0301", "OP1");
            // Two separate saves make two groups, which the seeded rows below address as PARENTNO
            // 1 and 2.
            longTerm.insertEntity(Order(new LongTermMedOrdData(), inHosId, "Oxygen"), "0301", "OP1");
            // Group 1 has an attached nursing order; group 2 has an execution that is billed already.
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,'Ward')", inHosId);
            Put("INSERT INTO D_SUMMARY_INFO (ITEMID,SUMMARY) VALUES (@P0,'Injection fee')", inHosId);
            // Group 1 gets an attached nursing order with INVALIDMARK 0.
            Put("INSERT INTO C_LTATTMEDORD (INHOSID,CURRENTINHOSMARK,PARENTNO,ATTACHNO,ITEMNO,MEDORD,MEDORDTYPE,EXECOFFICEID,AMOUNT,UNITPRICE,PAYSUM,INVALIDMARK) VALUES (@P0,1,1,1,@P0,'Injection','护理项目',@P0,1,5,5,0)", inHosId);
            // Group 2 gets an execution with ISCHARGE 1.
            Put("INSERT INTO C_LTMEDORDEXEC (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTIMES,DETAILACCOUNTID,EXECTYPE,EXECDATE,AMOUNT,UNITPRICE,MONEY,ISCHARGE,INVALIDMARK) VALUES (@P0,1,2,1,1,'A1','执行',@P1,1,20,20,1,0)",
                inHosId, new DateTime(2026, 12, 6));

            LongTermMedOrdData both = new LongTermMedOrdData();
            // ImportRow copies both groups, sorted by PARENTNO, into one fresh dataset so a single
            // InvalidMedOrd call covers them.
            foreach (DataRow row in longTerm.FindAllByInHosID(inHosId).Tables[0].Select("", "PARENTNO")) both.Tables[0].ImportRow(row);
            // The billed execution of group 2 makes the call throw, with a message containing
            // 已经记账.
            Exception refused = Assert.ThrowsAny<Exception>(() => longTerm.InvalidMedOrd(both, "OP1"));
            Assert.Contains("已经记账", refused.Message);

            // Group 1's attached order, although nothing of its own group is billed, must still
            // have INVALIDMARK 0 after the refusal.
            DataTable attached = server.Get<LTAttMedOrdFacade>().FindAttMedOrd(inHosId, 1).Tables[0];
            Assert.Single(attached.Rows);
            Assert.Equal(0, Convert.ToInt32(attached.Rows[0]["INVALIDMARK"]));
        }

        [Fact]
        public void AntimicrobialApplicationIsFoundByItsTime()
        {
            string inHosId = "A" + DateTime.Now.Ticks;
            DateTime time = new DateTime(2026, 12, 1, 8, 5, 0);
            CAntimicrobialdrugsuseapplyData apply = new CAntimicrobialdrugsuseapplyData();
            apply.Inhosid = inHosId;
            apply.Operatedate = time;
            AntimicrobialDrugsUseApplyFacade applies = server.Get<AntimicrobialDrugsUseApplyFacade>();
            // insertEntity reports one row written.
            Assert.Equal(1, applies.insertEntity(apply));

            // The exact operate time, minutes included, finds the application.
            Assert.Single(applies.selectRoleDoctor(inHosId, time).Tables[0].Rows);
        }

        [Fact]
        public void AChangedIrrResultKeepsItsNarId()
        {
            string id = "I" + DateTime.Now.Ticks;
            CIrrresultFacade results = server.Get<CIrrresultFacade>();
            CIrrresultData result = new CIrrresultData();
            result.Irrresultid = id;
            result.Inhosid = id;
            result.Irrresult = "Scanned by hand";
            result.Narid = "NAR1";
            result.Operatordate = new DateTime(2026, 12, 5);
            results.Insert(result);

            // The record is loaded back so Update starts from what is stored.
            CIrrresultData loaded = results.Get("INHOSID='" + id + "'")[0];
            loaded.Irrresult = "Checked";
            results.Update(loaded);
            // Only Irrresult changed; Narid must still read NAR1 through the primary key.
            Assert.Equal("NAR1", results.GetByPrimaryKey(loaded.Irrresultid).Narid);
        }

        [Fact]
        public void TheCureBillingSheetOfOneInpatientOfAnOfficeIsRead()
        {
            string inHosId = "C" + DateTime.Now.Ticks;
            // These rows supply the office, patient, stay, frequency and usage that the billing
            // sheet joins; every id is the stay id itself.
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,'Ward')", inHosId);
            Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,'Li Ming')", inHosId);
            Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,OFFICEBEDID,INHOSSTATE) VALUES (@P0,1,@P0,@P0,@P0,'07',0)", inHosId);
            Put("INSERT INTO C_PERFORMFREQ (FREQID,PERFORMFREQ) VALUES (@P0,'tid')", inHosId);
            // The usage TYPE equals the filter later passed to FindCurebilling.
            Put("INSERT INTO C_MEDUSAGE (USAGEID,MEDUSAGE,TYPE) VALUES (@P0,'Oral','口服')", inHosId);
            Put("INSERT INTO C_LONGTERMMEDORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,PARENTNO,CHILDNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,INVALIDMARK,OCCURDATE) VALUES (@P0,1,@P0,1,1,'药品费','Aspirin',@P0,@P0,0,@P1)",
                inHosId, new DateTime(2026, 12, 5, 9, 0, 0));

            // The one-day range covers the order's 09:00 occurrence; "0" and "" are passed as
            // given.
            DataTable sheet = server.Get<ReportDoctorFacade>().FindCurebilling(inHosId, inHosId, new DateTime(2026, 12, 5), new DateTime(2026, 12, 6), "口服", "0", "").Tables[0];
            Assert.Single(sheet.Rows);
            Assert.Equal("Aspirin", sheet.Rows[0]["MEDORD"]);
        }

        [Fact]
        public void OnePrintedRowOfAnOrderSheetIsDeletedByItsKey()
        {
            string inHosId = "P" + DateTime.Now.Ticks;
            for (int rowNo = 1; rowNo <= 2; rowNo++)
            {
                // Row numbers 1 and 2 of the same page, in both the long-term and the temporary
                // print tables.
                Put("INSERT INTO C_LONGDOCADVICECONPRT (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,ROWNO,PAGENO) VALUES (@P0,1,1,1,@P1,1)", inHosId, rowNo);
                Put("INSERT INTO C_TEMPDOCADVICECONPRT (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,ROWNO,PAGENO) VALUES (@P0,1,1,1,@P1,1)", inHosId, rowNo);
            }
            LongDocAdviceConPrtFacade longTerm = server.Get<LongDocAdviceConPrtFacade>();
            // Every numeric key column of row 1 holds 1, and row 2 differs only in ROWNO, so only
            // row 1 matches this key.
            longTerm.DeleteByPrimaryKey(new ArrayList { inHosId, 1, 1, 1, 1 });
            TempDocAdviceConPrtFacade temporary = server.Get<TempDocAdviceConPrtFacade>();
            temporary.DeleteByPrimaryKey(new ArrayList { inHosId, 1, 1, 1, 1 });

            foreach (DataTable left in new[] { longTerm.FindAll(inHosId, "1").Tables[0], temporary.FindAll(inHosId, "1").Tables[0] })
            {
                // Each table keeps exactly its row 2.
                Assert.Single(left.Rows);
                Assert.Equal(2, Convert.ToInt32(left.Rows[0]["ROWNO"]));
            }
        }

        [Fact]
        public void AnExecutionIsFoundByItsOrderNumber()
        {
            string inHosId = "X" + DateTime.Now.Ticks;
            // The remainder is below 1,000,000,000, so it fits an int and still changes from run
            // to run.
            int parentNo = (int)(DateTime.Now.Ticks % 1000000000);
            Put("INSERT INTO C_LTMEDORDEXEC (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTIMES,DETAILACCOUNTID,EXECTYPE,EXECDATE) VALUES (@P0,1,@P1,1,1,'A1','执行',@P2)",
                inHosId, parentNo, new DateTime(2026, 12, 6));

            // FindByPrimaryKey takes the parent number alone.
            DataTable found = server.Get<LTMedOrdExecFacade>().FindByPrimaryKey(parentNo).Tables["C_LTMEDORDEXEC"];
            Assert.Single(found.Rows);
            Assert.Equal(inHosId, found.Rows[0]["INHOSID"]);
        }

        [Fact]
        public void TheOfficesInfusionListPairsEachTemporaryChildWithItsOwnExecution()
        {
            string inHosId = "T" + DateTime.Now.Ticks;
            Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,'Ward')", inHosId);
            Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,'Li Ming')", inHosId);
            Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,ENTERHOSOFFICEID,INHOSOFFICEID,OFFICEBEDID,INHOSSTATE) VALUES (@P0,1,@P0,@P0,@P0,'07',0)", inHosId);
            Put("INSERT INTO C_PERFORMFREQ (FREQID,PERFORMFREQ) VALUES (@P0,'st')", inHosId);
            Put("INSERT INTO C_MEDUSAGE (USAGEID,MEDUSAGE,TYPE) VALUES (@P0,'Drip','静滴')", inHosId);
            // One temporary order with two children, each executed once.
            for (int childNo = 1; childNo <= 2; childNo++)
            {
                // Two children of parent 1, each executed once and told apart by DETAILACCOUNTID
                // A1 and A2.
                Put("INSERT INTO C_TEMPMEDORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,PARENTNO,CHILDNO,MEDORD,FREQID,USAGEID,INVALIDMARK,ISAPPLICATION,EXECTIMES) VALUES (@P0,1,@P0,1,@P1,@P2,@P0,@P0,0,0,1)",
                    inHosId, childNo, "Saline " + childNo);
                Put("INSERT INTO C_TEMPMEDORDEXEC (INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO,EXECTIMES,DETAILACCOUNTID,EXECDATE,ISCHARGE) VALUES (@P0,1,1,@P1,1,@P2,@P3,1)",
                    inHosId, childNo, "A" + childNo, new DateTime(2026, 12, 5, 9, 0, 0));
            }

            // 3 and 0 are passed as given; the list must hold one row per child, two in all, not
            // every pairing of child and execution.
            DataTable list = server.Get<LongTermMedOrdFacade>().FindTransfusionOffice_hz(inHosId, new DateTime(2026, 12, 5), new DateTime(2026, 12, 6), 3, 0).Tables[0];
            Assert.Equal(2, list.Rows.Count);
            // Saline 1 appears only with its own execution A1.
            Assert.Single(list.Select("MEDORD='Saline 1' AND DETAILACCOUNTID='A1'"));
        }

        [Fact]
        public void ARequisitionIsFoundByItsItem()
        {
            string itemId = "Q" + DateTime.Now.Ticks;
            RequisitionData requisition = new RequisitionData();
            DataRow row = requisition.Tables[0].NewRow();
            row["ITEMID"] = itemId;
            row["REQUISITIONNO"] = "R1";
            row["DIAGNOSEID"] = "P" + itemId;
            row["FROMTYPE"] = "住院";
            requisition.Tables[0].Rows.Add(row);
            RequisitionFacade requisitions = server.Get<RequisitionFacade>();
            requisitions.insertEntity(requisition);

            // FindByPrimaryKey takes the item id.
            DataTable found = requisitions.FindByPrimaryKey(itemId).Tables["C_REQUISITION"];
            Assert.Single(found.Rows);
            Assert.Equal("R1", found.Rows[0]["REQUISITIONNO"]);
        }
    }
}
