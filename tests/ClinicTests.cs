using System;
using System.Data;
using BusinessFacade.His.Clinic;
using BusinessFacade.His.Common;
using EntityData.His.Clinic;
using EntityData.His.Common;
using Xunit;

namespace Tests
{
    /// <summary>Job 4: Clinic, through the server's facades.</summary>
    [Collection("server")]
    public class ClinicTests
    {
        private readonly ServerFixture server;

        public ClinicTests(ServerFixture server)
        {
            this.server = server;
        }

        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        [Fact]
        public void SickTypeIsAddedFoundByKeyAndListed()
        {
            SickTypeFacade sickTypes = server.Get<SickTypeFacade>();
            string id = "S" + Key();
            SickTypeData input = new SickTypeData();
            DataRow row = input.Tables["D_SICKTYPE"].NewRow();
            row["SICKTYPEID"] = id;
            row["CODENO"] = id;
            row["SPELLNO"] = "GXY";
            row["SICKTYPE"] = "高血压 " + id;
            input.Tables["D_SICKTYPE"].Rows.Add(row);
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
            DataRow o = op.Tables["T_OPERATOR"].NewRow();
            o["OPERATORID"] = "new";
            o["CODENO"] = code;
            o["OPERATORNAME"] = "收款员" + code;
            op.Tables["T_OPERATOR"].Rows.Add(o);
            op.Tables.Add(new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy());
            op.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(op);
            string operatorId = operators.FindOperatorInfo(code).Tables[0].Rows[0]["OPERATORID"].ToString();

            ClinicCashCollectFacade collects = server.Get<ClinicCashCollectFacade>();
            DateTime start = new DateTime(2026, 12, 12, 8, 0, 0);
            ClinicCashCollectData input = new ClinicCashCollectData();
            DataRow row = input.Tables["D_CLINICCASHCOLLECT"].NewRow();
            row["COLLECTNO"] = code;
            row["OPERATORID"] = operatorId;
            row["STARTTIME"] = start;
            row["ENDTIME"] = start.AddHours(9);
            row["OPERATETIME"] = start.AddHours(9);
            row["INCOMECASH"] = 1200m;
            row["INCOMEPOS"] = 300m;
            row["INCOMETOTAL"] = 1500m;
            row["HANDINMONEY"] = 1500m;
            input.Tables["D_CLINICCASHCOLLECT"].Rows.Add(row);
            collects.insertEntity(input);

            DataRow[] found = collects.FindAllByDate(start.Date, start.Date.AddDays(1)).Tables["D_CLINICCASHCOLLECT"].Select("COLLECTNO='" + code + "'");
            Assert.Single(found);
            Assert.Equal("收款员" + code, found[0]["OPERATORNAME"]);
            Assert.Equal(1500m, found[0]["INCOMETOTAL"]);
            Assert.Empty(collects.FindAllByDate(start.Date.AddDays(1), start.Date.AddDays(2)).Tables["D_CLINICCASHCOLLECT"].Select("COLLECTNO='" + code + "'"));
        }
    }
}
