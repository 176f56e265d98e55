/*
 * Runs xUnit tests of the outpatient doctor facades against a shared server fixture, which hands
 * out each facade through Get and runs raw SQL through the static Put. Each test makes a fresh Key
 * suffix and uses it in the ids, names and filters it writes, so its lookups can single out its
 * own rows. It seeds rows through a facade insert or Put, reads them back through another facade
 * method and asserts on the joined names and amounts. Row fills typed DataSets column by column,
 * while Check and Surgery fill entity objects. Check and surgery requests are saved as
 * EntityLists, and the billing lines their Save writes are read back through
 * ClinicPhysicianRecipeFacade.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.ClinicDoctor;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using EntityData.His.ClinicDoctor;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>ClinicDoctor, through the server's facades.</summary>
    [Collection("server")]
    public class ClinicDoctorTests
    {
        /// <summary>
        /// xUnit supplies this through the constructor. The [Collection("server")] attribute puts
        /// the class in one xUnit collection, and tests in one collection do not run in parallel
        /// with each other.
        /// </summary>
        private readonly ServerFixture server;

        public ClinicDoctorTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Takes DateTime.Now.Ticks as a decimal string and drops its first eight digits, keeping
        /// the fast-changing tail. An 18-digit tick count such as 638700000012345678 gives
        /// "0012345678". Two calls within the same tick return the same key.
        /// </summary>
        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        /// <summary>
        /// Adds one row to the named table from alternating column names and values, so ("ICD",
        /// "J00", "OFFICE", x) sets two columns and every other column keeps its default. An
        /// odd-length list throws IndexOutOfRangeException, because the value is read at i + 1. A
        /// table name missing from the DataSet makes Tables[table] null, so NewRow throws
        /// NullReferenceException.
        /// </summary>
        private static DataRow Row(DataSet data, string table, params object[] columnsAndValues)
        {
            DataRow row = data.Tables[table].NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            data.Tables[table].Rows.Add(row);
            return row;
        }

        /// <summary>One check item of a request, for patient D+key at register G+key: amount 1 at the given price.</summary>
        private static CChecklistsData Check(string key, string id, string listNo, string item, string office, decimal price)
        {
            // Checkoffice and Applyoffice get the same office id. Tests that read back Officename
            // need that id to exist in T_OFFICE.
            CChecklistsData check = new CChecklistsData();
            check.Id = id;
            check.Checklistno = listNo;
            check.Checkitem = item;
            check.Checkoffice = office;
            check.Applyoffice = office;
            check.Applyperson = "0001";
            check.Applytime = DateTime.Now;
            check.Diagnoseid = "D" + key;
            check.Registerid = "G" + key;
            check.Amount = 1;
            check.Unitprice = price;
            // Totalmoney equals price only because Amount is 1, so a caller that raises Amount
            // must also set Totalmoney.
            check.Totalmoney = price;
            return check;
        }

        /// <summary>One surgery of a request, for patient D+key at register G+key: amount 1 at the given price.</summary>
        private static CSurgicaldrapeData Surgery(string key, string id, string drapeNo, string drape, string office, decimal price)
        {
            // Works like Check but for surgeries. Surgoffice and Applyoffice share the office id,
            // and Surgdate and Applytime both take the current time.
            CSurgicaldrapeData surgery = new CSurgicaldrapeData();
            surgery.Id = id;
            surgery.Surgicaldrapeno = drapeNo;
            surgery.Surgicaldrape = drape;
            surgery.Surgoffice = office;
            surgery.Applyoffice = office;
            surgery.Applyperson = "0001";
            surgery.Applytime = DateTime.Now;
            surgery.Surgdate = DateTime.Now;
            surgery.Diagnoseid = "D" + key;
            surgery.Registerid = "G" + key;
            surgery.Amount = 1;
            surgery.Unitprice = price;
            surgery.Totalmoney = price;
            return surgery;
        }

        [Fact]
        public void DiagnosisIsAddedAndReadByItsOffice()
        {
            T_DIAGNOSEFacade diagnoses = server.Get<T_DIAGNOSEFacade>();
            // The office name carries the key, so FindAllbyOddicewu below can match only the row
            // this test inserts.
            string office = "内科" + Key();
            T_DIAGNOSEData input = new T_DIAGNOSEData();
            // The CODENO sent in is not what comes back. The read-back expects a 10-character
            // CODENO, which "new" is not, and that stored code is then the key for
            // FindByPrimaryKey.
            Row(input, "T_DIAGNOSE", "CODENO", "new", "SPELLNO", "GM", "SICKNESSNAME", "感冒", "ICD", "J00", "OFFICE", office, "SPECIAL", "否");
            diagnoses.insertEntity(input);

            DataTable found = diagnoses.FindAllbyOddicewu(office).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal("感冒", found.Rows[0]["SICKNESSNAME"]);
            string codeNo = found.Rows[0]["CODENO"].ToString();
            Assert.Equal(10, codeNo.Length);
            Assert.Equal("J00", diagnoses.FindByPrimaryKey(codeNo).Tables["T_DIAGNOSE"].Rows[0]["ICD"]);
        }

        [Fact]
        public void QueueTicketIsInsertedListedAndCountsForItsRoomsMaximum()
        {
            // The office id also forms the reservation's patient id (D + office) and limits the
            // max-queue lookup to this test's rows.
            string office = "B" + Key();
            CLINICMtReserveData reserve = new CLINICMtReserveData();
            reserve.Officeid = office;
            reserve.Examinename = "彩超室";
            reserve.Diagnoseid = "D" + office;
            reserve.Reservestarttime = DateTime.Today.AddHours(9);
            // MyInsert returns the new reservation's id. The ticket carries that id so it can be
            // picked out of GetAll.
            string reserveId = server.Get<CLINICMtReserveFacade>().MyInsert(reserve);

            CLINICMtQueueFacade queues = server.Get<CLINICMtQueueFacade>();
            CLINICMtQueueData ticket = new CLINICMtQueueData();
            ticket.Reserveid = reserveId;
            ticket.Queueno = 7;
            ticket.Priority = 1;
            // QueueDate is stored as text with a time of day. The max lookup below is given only
            // today's date as yyyy-MM-dd, together with the office and examination name.
            ticket.QueueDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Equal(1, queues.Insert(ticket));

            CLINICMtQueueData listed = null;
            // GetAll returns every ticket, so the loop keeps the one with this reservation id. If
            // several matched, the last would win.
            foreach (CLINICMtQueueData q in queues.GetAll()) if (q.Reserveid == reserveId) listed = q;
            Assert.NotNull(listed);
            Assert.Equal(7, listed.Queueno);
            // The max comes back as a string. With no other ticket under this office, the only
            // ticket's number, 7, is the max.
            Assert.Equal("7", queues.GetMaxQueueNoByOfiiceIDAndExamineName(office, "彩超室", DateTime.Today.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void PrescriptionIsPutInAndListedWithItsDrugOfficeAndUsage()
        {
            string key = Key();
            TOfficeData office = new TOfficeData();
            // The pharmacy R+key becomes the recipe's EXECOFFICEID, and its name is what the
            // listing must show as OFFICE.
            office.Officeid = "R" + key;
            office.Office = "药房" + key;
            server.Get<TOfficeFacade>().Insert(office);

            MedUsageData usage = new MedUsageData();
            Row(usage, "C_MEDUSAGE", "USAGEID", "new", "MEDUSAGE", "口服" + key, "STOPFLAG", 0);
            MedUsageFacade usages = server.Get<MedUsageFacade>();
            usages.insertEntity(usage);
            // The new usage id is found through FindAll by its keyed name, because the recipe row
            // needs USAGEID and the insert's result is not used.
            string usageId = usages.FindAll().Tables[0].Select("MEDUSAGE='口服" + key + "'")[0]["USAGEID"].ToString();

            CodexMainData drug = new CodexMainData();
            Row(drug, "T_CODEX", "LEECHDOMNO", "Y" + key, "CURRENCYNAME", "阿莫西林" + key, "LEECHDOMCLASS", "西药");
            server.Get<CodexMainFacade>().insertEntity(drug);

            CodexChildData detail = new CodexChildData();
            // The detail's LEECHDOMNO is Y+key+01, while the recipe content below is Y+key+0101.
            // The listing assertion expects that content code to resolve to this detail's trade
            // name.
            Row(detail, "T_CODEX_DETAIL", "LEECHDOMDETAILNO", "new", "LEECHDOMNO", "Y" + key + "01", "TRADENAME", "阿莫西林胶囊" + key, "SPECS", "0.25g*24",
                "RETAILPRICE", 12.5m);
            server.Get<CodexChildFacade>().insertEntity(detail);

            ClinicPhysicianRecipeData recipe = new ClinicPhysicianRecipeData();
            // The recipe row holds only codes for content, usage and executing office, and the
            // listing must turn them into names. TOTALMONEY 25 is AMOUNT 2 times UNITPRICE 12.5.
            Row(recipe, "CLINICPHYSICIANRECIPE", "CLINICRECIPEID", "1", "RECIPELISTNUM", 1, "COORDINATORID", "F" + key, "REGISTERID", "G" + key,
                "DIAGNOSEID", "D" + key, "RECIPECONTENT", "Y" + key + "0101", "RECIPETYPE", "药品费", "USAGEID", usageId, "EXECOFFICEID", "R" + key,
                "AMOUNT", 2m, "UNITPRICE", 12.5m, "TOTALMONEY", 25m);
            ClinicPhysicianRecipeFacade recipes = server.Get<ClinicPhysicianRecipeFacade>();
            recipes.insertEntity(recipe);

            // FindAllRecipe is keyed by register G+key, which only this recipe uses, so a single
            // row is expected.
            DataTable listed = recipes.FindAllRecipe("G" + key).Tables[0];
            Assert.Single(listed.Rows);
            Assert.Equal("阿莫西林胶囊" + key, listed.Rows[0]["RECIPECONTENT"]);
            Assert.Equal("药房" + key, listed.Rows[0]["OFFICE"]);
            Assert.Equal("口服" + key, listed.Rows[0]["MEDUSAGE"]);
            Assert.Equal(25m, Convert.ToDecimal(listed.Rows[0]["TOTALMONEY"]));
        }

        [Fact]
        public void CheckItemWhoseBillingLineIsChargedCannotBeRemovedFromItsRequest()
        {
            string key = Key();
            // The raw rows supply the office, the patient and the two order items A+key and B+key
            // that the check items refer to.
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "K" + key, "放射科" + key);
            ServerFixture.Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,@P1)", "D" + key, "检查病人" + key);
            ServerFixture.Put("INSERT INTO S_MEDORD_MAIN (MEDORDID,MEDORDNAME) VALUES (@P0,@P1)", "A" + key, "胸片" + key);
            ServerFixture.Put("INSERT INTO S_MEDORD_MAIN (MEDORDID,MEDORDNAME) VALUES (@P0,@P1)", "B" + key, "CT" + key);
            EntityList<CChecklistsData> request = new EntityList<CChecklistsData>();
            // Both items go on request N+key at 50 each, so Save writes two billing lines under
            // that request number.
            foreach (string item in new[] { "A", "B" })
            {
                CChecklistsData check = Check(key, item + key, "N" + key, item + key, "K" + key, 50m);
                check.Applyuser = "0001";
                request.Add(check);
            }
            CChecklistsFacade checks = server.Get<CChecklistsFacade>();
            checks.Save(request);
            // Marks only item A's billing line as charged (RECIPESTATE 1), writing directly to the
            // table rather than through a facade.
            ServerFixture.Put("UPDATE CLINICPHYSICIANRECIPE SET RECIPESTATE = 1 WHERE APPLYDOCNO = @P0 AND RECIPECONTENT = @P1", "N" + key, "A" + key);

            // AcceptChange comes before Remove so that, as this test intends, the removal of item
            // A is the only pending change Save sees.
            request.AcceptChange();
            request.Remove(request[0]);
            // Saving the removal must fail because A's line is charged. ThrowsAny passes for
            // Exception or any type derived from it.
            Assert.ThrowsAny<Exception>(() => checks.Save(request));
            // After the failed Save, A's billing line must still exist with RECIPESTATE 1.
            // GetBeforeRecipeInfo takes the request number and a type word.
            DataRow[] charged = server.Get<ClinicPhysicianRecipeFacade>().GetBeforeRecipeInfo("N" + key, "检查").Tables[0].Select("RECIPECONTENT = 'A" + key + "'");
            Assert.Single(charged);
            Assert.Equal(1, Convert.ToInt32(charged[0]["RECIPESTATE"]));
        }

        [Fact]
        public void SurgeryRequestWithAllItsItemsRemovedIsSavedAndLosesItsBillingLines()
        {
            string key = Key();
            // An office, a patient and one order item M+key back the single 800 surgery of request
            // N+key.
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "S" + key, "手术室" + key);
            ServerFixture.Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,@P1)", "D" + key, "手术病人" + key);
            ServerFixture.Put("INSERT INTO S_MEDORD_MAIN (MEDORDID,MEDORDNAME) VALUES (@P0,@P1)", "M" + key, "阑尾切除" + key);
            CSurgicaldrapeData surgery = Surgery(key, "S" + key, "N" + key, "M" + key, "S" + key, 800m);
            surgery.Applyuser = "0001";
            EntityList<CSurgicaldrapeData> request = new EntityList<CSurgicaldrapeData>();
            request.Add(surgery);
            CSurgicaldrapeFacade surgeries = server.Get<CSurgicaldrapeFacade>();
            surgeries.Save(request);
            ClinicPhysicianRecipeFacade recipes = server.Get<ClinicPhysicianRecipeFacade>();
            // The first Save must leave exactly one billing line for the request.
            Assert.Single(recipes.GetBeforeRecipeInfo("N" + key, "手术").Tables[0].Rows);

            // AcceptChange makes the saved state the baseline. Removing the only surgery leaves an
            // empty request, and that Save must succeed and take the billing line with it.
            request.AcceptChange();
            request.Remove(surgery);
            surgeries.Save(request);
            Assert.Empty(recipes.GetBeforeRecipeInfo("N" + key, "手术").Tables[0].Rows);
        }

        [Fact]
        public void CheckLaboratoryAndSurgeryRequestsAreReadBackByTheirIdWithItemOfficeAndPrecedence()
        {
            string key = Key();
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "K" + key, "检验科" + key);
            ServerFixture.Put("INSERT INTO S_MEDORD_MAIN (MEDORDID,MEDORDNAME) VALUES (@P0,@P1)", "A" + key, "血常规" + key);
            // Only the office and the order item are seeded. GetByPrimaryKey must fill Checkname
            // and Officename from them through Checkitem and Checkoffice.
            CChecklistsData check = Check(key, "C" + key, "N" + key, "A" + key, "K" + key, 20m);
            check.Precedence = 1;
            CChecklistsFacade checks = server.Get<CChecklistsFacade>();
            checks.Insert(check);

            CChecklistsData readCheck = checks.GetByPrimaryKey("C" + key);
            Assert.Equal("血常规" + key, readCheck.Checkname);
            Assert.Equal("检验科" + key, readCheck.Officename);
            Assert.Equal(1, readCheck.Precedence);
            // Get takes a raw filter on CHECKLISTNO, and only this check uses N+key.
            EntityList<CChecklistsData> listed = checks.Get("CHECKLISTNO='N" + key + "'");
            Assert.Single(listed);
            Assert.Equal("血常规" + key, listed[0].Checkname);

            CLaboratoryreportData lab = new CLaboratoryreportData();
            // The lab report uses the same item and office as the check, with its own id L+key and
            // report number M+key.
            lab.Id = "L" + key;
            lab.Laboratoryreportno = "M" + key;
            lab.Laboratoryitem = "A" + key;
            lab.Laboratoryoffice = "K" + key;
            lab.Applyoffice = "K" + key;
            lab.Applyperson = "0001";
            lab.Applytime = DateTime.Now;
            lab.Diagnoseid = "D" + key;
            lab.Registerid = "G" + key;
            lab.Amount = 1;
            lab.Unitprice = 20m;
            lab.Totalmoney = 20m;
            lab.Precedence = 1;
            server.Get<CLaboratoryreportFacade>().Insert(lab);
            CLaboratoryreportData readLab = server.Get<CLaboratoryreportFacade>().GetByPrimaryKey("L" + key);
            Assert.Equal("M" + key, readLab.Laboratoryreportno);
            Assert.Equal(1, readLab.Precedence);

            // The surgery also reuses item A+key and office K+key. Its id S+key and drape number
            // P+key keep it apart from the check and lab rows.
            CSurgicaldrapeData surgery = Surgery(key, "S" + key, "P" + key, "A" + key, "K" + key, 800m);
            surgery.Precedence = 1;
            server.Get<CSurgicaldrapeFacade>().Insert(surgery);
            CSurgicaldrapeData readSurgery = server.Get<CSurgicaldrapeFacade>().GetByPrimaryKey("S" + key);
            Assert.Equal("P" + key, readSurgery.Surgicaldrapeno);
            Assert.Equal(1, readSurgery.Precedence);
        }

        [Fact]
        public void PrescriptionLineIsFoundByItsIdAndLineNumberWithItsDrugNameAndSpecs()
        {
            string key = Key();
            // The main row supplies LEECHDOMNAME and the detail row supplies SPECS. The recipe's
            // content Y+key+01 is the detail number.
            ServerFixture.Put("INSERT INTO T_CODEX (LEECHDOMNO,LEECHDOMNAME) VALUES (@P0,@P1)", "Y" + key, "阿莫西林" + key);
            ServerFixture.Put("INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO,SPECS,UNIT) VALUES (@P0,@P1,@P2,@P3)", "Y" + key + "01", "Y" + key, "0.25g*24", "盒");
            ClinicPhysicianRecipeData recipe = new ClinicPhysicianRecipeData();
            // CLINICRECIPEID is the bare key here, and RECIPELISTNUM 1 is the line number.
            Row(recipe, "CLINICPHYSICIANRECIPE", "CLINICRECIPEID", key, "RECIPELISTNUM", 1, "COORDINATORID", "F" + key, "REGISTERID", "G" + key,
                "DIAGNOSEID", "D" + key, "RECIPECONTENT", "Y" + key + "01", "RECIPETYPE", "药品费", "AMOUNT", 2m, "UNITPRICE", 12.5m, "TOTALMONEY", 25m);
            ClinicPhysicianRecipeFacade recipes = server.Get<ClinicPhysicianRecipeFacade>();
            recipes.insertEntity(recipe);

            // The ArrayList holds the recipe id, then the line number, which asks FindByPrimaryKey
            // for one line of one recipe.
            ArrayList line = new ArrayList();
            line.Add(key);
            line.Add(1);
            DataTable found = recipes.FindByPrimaryKey(line).Tables["CLINICPHYSICIANRECIPE"];
            Assert.Single(found.Rows);
            Assert.Equal("阿莫西林" + key, found.Rows[0]["LEECHDOMNAME"]);
            Assert.Equal("0.25g*24", found.Rows[0]["SPECS"]);
            Assert.Equal(25m, Convert.ToDecimal(found.Rows[0]["TOTALMONEY"]));
        }

        [Fact]
        public void CheckReportIsFoundByItsBillIdAlone()
        {
            string key = Key();
            ClinicCheckRequisitionReportData report = new ClinicCheckRequisitionReportData();
            // BILLID alone identifies the report, and FindByPrimaryKey below is given only that
            // string.
            Row(report, "CLINICCHECKREQUISITIONREPORT", "BILLID", "B" + key, "CHECKTYPE", "报告单", "DIAGNOSEID", "D" + key, "CHECKITEMNAME", "胸片" + key);
            ClinicCheckRequisitionReportFacade reports = server.Get<ClinicCheckRequisitionReportFacade>();
            reports.insertEntity(report);

            DataTable found = reports.FindByPrimaryKey("B" + key).Tables["CLINICCHECKREQUISITIONREPORT"];
            Assert.Single(found.Rows);
            Assert.Equal("胸片" + key, found.Rows[0]["CHECKITEMNAME"]);
        }

        [Fact]
        public void DiagnosisRegistrationIsFoundWithAllItsDegreesByItsDiagnoseId()
        {
            string key = Key();
            ClinicDiagEnregisterData diagnosis = new ClinicDiagEnregisterData();
            // Both rows share DIAGNOSEID D+key and differ only in DIAGNOSEDEGREE, 1 and 2. They
            // are sent together in one insertEntity call.
            Row(diagnosis, "CLINICDIAGENREGISTER", "DIAGNOSEID", "D" + key, "DIAGNOSEDEGREE", 1, "REGISTEROFFICEID", "K" + key);
            Row(diagnosis, "CLINICDIAGENREGISTER", "DIAGNOSEID", "D" + key, "DIAGNOSEDEGREE", 2, "REGISTEROFFICEID", "K" + key);
            ClinicDiagEnregisterFacade diagnoses = server.Get<ClinicDiagEnregisterFacade>();
            diagnoses.insertEntity(diagnosis);

            // FindByPrimaryKey with the DIAGNOSEID alone must return both degrees, not just one
            // row.
            Assert.Equal(2, diagnoses.FindByPrimaryKey("D" + key).Tables["CLINICDIAGENREGISTER"].Rows.Count);
        }

        [Fact]
        public void PrescriptionIsFoundWithAllItsLinesByItsIdAlone()
        {
            string key = Key();
            ClinicPhysicianRecipeData recipe = new ClinicPhysicianRecipeData();
            for (int line = 1; line <= 2; line++)
                Row(recipe, "CLINICPHYSICIANRECIPE", "CLINICRECIPEID", key, "RECIPELISTNUM", line, "COORDINATORID", "F" + key, "REGISTERID", "G" + key,
                    "DIAGNOSEID", "D" + key, "RECIPECONTENT", "Y" + key + line, "RECIPETYPE", "药品费", "AMOUNT", 1m, "UNITPRICE", 5m, "TOTALMONEY", 5m);
            ClinicPhysicianRecipeFacade recipes = server.Get<ClinicPhysicianRecipeFacade>();
            recipes.insertEntity(recipe);

            // This string overload takes the recipe id alone and must return every line, here 2.
            // The ArrayList form used elsewhere also names the line.
            Assert.Equal(2, recipes.FindByPrimaryKey(key).Tables["CLINICPHYSICIANRECIPE"].Rows.Count);
        }
    }
}
