using System;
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
    /// <summary>Job 5: ClinicDoctor, through the server's facades.</summary>
    [Collection("server")]
    public class ClinicDoctorTests
    {
        private readonly ServerFixture server;

        public ClinicDoctorTests(ServerFixture server)
        {
            this.server = server;
        }

        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        [Fact]
        public void DiagnosisIsAddedAndReadByItsOffice()
        {
            T_DIAGNOSEFacade diagnoses = server.Get<T_DIAGNOSEFacade>();
            string office = "内科" + Key();
            T_DIAGNOSEData input = new T_DIAGNOSEData();
            DataRow row = input.Tables["T_DIAGNOSE"].NewRow();
            row["CODENO"] = "new";
            row["SPELLNO"] = "GM";
            row["SICKNESSNAME"] = "感冒";
            row["ICD"] = "J00";
            row["OFFICE"] = office;
            row["SPECIAL"] = "否";
            input.Tables["T_DIAGNOSE"].Rows.Add(row);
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
            string office = "B" + Key();
            CLINICMtReserveData reserve = new CLINICMtReserveData();
            reserve.Officeid = office;
            reserve.Examinename = "彩超室";
            reserve.Diagnoseid = "D" + office;
            reserve.Reservestarttime = DateTime.Today.AddHours(9);
            string reserveId = server.Get<CLINICMtReserveFacade>().MyInsert(reserve);

            CLINICMtQueueFacade queues = server.Get<CLINICMtQueueFacade>();
            CLINICMtQueueData ticket = new CLINICMtQueueData();
            ticket.Reserveid = reserveId;
            ticket.Queueno = 7;
            ticket.Priority = 1;
            ticket.QueueDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Equal(1, queues.Insert(ticket));

            CLINICMtQueueData listed = null;
            foreach (CLINICMtQueueData q in queues.GetAll()) if (q.Reserveid == reserveId) listed = q;
            Assert.NotNull(listed);
            Assert.Equal(7, listed.Queueno);
            Assert.Equal("7", queues.GetMaxQueueNoByOfiiceIDAndExamineName(office, "彩超室", DateTime.Today.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void PrescriptionIsPutInAndListedWithItsDrugOfficeAndUsage()
        {
            string key = Key();
            TOfficeData office = new TOfficeData();
            office.Officeid = "R" + key;
            office.Office = "药房" + key;
            server.Get<TOfficeFacade>().Insert(office);

            MedUsageData usage = new MedUsageData();
            DataRow u = usage.Tables["C_MEDUSAGE"].NewRow();
            u["USAGEID"] = "new";
            u["MEDUSAGE"] = "口服" + key;
            u["STOPFLAG"] = 0;
            usage.Tables["C_MEDUSAGE"].Rows.Add(u);
            MedUsageFacade usages = server.Get<MedUsageFacade>();
            usages.insertEntity(usage);
            string usageId = usages.FindAll().Tables[0].Select("MEDUSAGE='口服" + key + "'")[0]["USAGEID"].ToString();

            CodexMainData drug = new CodexMainData();
            DataRow d = drug.Tables["T_CODEX"].NewRow();
            d["LEECHDOMNO"] = "Y" + key;
            d["CURRENCYNAME"] = "阿莫西林" + key;
            d["LEECHDOMCLASS"] = "西药";
            drug.Tables["T_CODEX"].Rows.Add(d);
            server.Get<CodexMainFacade>().insertEntity(drug);

            CodexChildData detail = new CodexChildData();
            DataRow c = detail.Tables["T_CODEX_DETAIL"].NewRow();
            c["LEECHDOMDETAILNO"] = "new";
            c["LEECHDOMNO"] = "Y" + key + "01";
            c["TRADENAME"] = "阿莫西林胶囊" + key;
            c["SPECS"] = "0.25g*24";
            c["RETAILPRICE"] = 12.5m;
            detail.Tables["T_CODEX_DETAIL"].Rows.Add(c);
            server.Get<CodexChildFacade>().insertEntity(detail);

            ClinicPhysicianRecipeData recipe = new ClinicPhysicianRecipeData();
            DataRow r = recipe.Tables["CLINICPHYSICIANRECIPE"].NewRow();
            r["CLINICRECIPEID"] = "1";
            r["RECIPELISTNUM"] = 1;
            r["COORDINATORID"] = "F" + key;
            r["REGISTERID"] = "G" + key;
            r["DIAGNOSEID"] = "D" + key;
            r["RECIPECONTENT"] = "Y" + key + "0101";
            r["RECIPETYPE"] = "药品费";
            r["USAGEID"] = usageId;
            r["EXECOFFICEID"] = "R" + key;
            r["AMOUNT"] = 2m;
            r["UNITPRICE"] = 12.5m;
            r["TOTALMONEY"] = 25m;
            recipe.Tables["CLINICPHYSICIANRECIPE"].Rows.Add(r);
            ClinicPhysicianRecipeFacade recipes = server.Get<ClinicPhysicianRecipeFacade>();
            recipes.insertEntity(recipe);

            DataTable listed = recipes.FindAllRecipe("G" + key).Tables[0];
            Assert.Single(listed.Rows);
            Assert.Equal("阿莫西林胶囊" + key, listed.Rows[0]["RECIPECONTENT"]);
            Assert.Equal("药房" + key, listed.Rows[0]["OFFICE"]);
            Assert.Equal("口服" + key, listed.Rows[0]["MEDUSAGE"]);
            Assert.Equal(25m, Convert.ToDecimal(listed.Rows[0]["TOTALMONEY"]));
        }
    }
}
