using System;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.Register;
using BusinessFacade.His.ReportDesign;
using EntityData.His.Common;
using EntityData.His.Register;
using Xunit;

namespace Tests
{
    /// <summary>Job 29: ReportDesign, through the server's facades.</summary>
    [Collection("server")]
    public class ReportDesignTests
    {
        private readonly ServerFixture server;

        public ReportDesignTests(ServerFixture server)
        {
            this.server = server;
        }

        private static DataRow Row(DataSet data, string table, params object[] columnsAndValues)
        {
            DataRow row = data.Tables[table].NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            data.Tables[table].Rows.Add(row);
            return row;
        }

        [Fact]
        public void OperatorAccountSumsTheRegistrationsTheOperatorTook()
        {
            string code = "OA" + DateTime.Now.Ticks.ToString().Substring(9);
            OperatorData op = new OperatorData();
            Row(op, "T_OPERATOR", "OPERATORID", "new", "CODENO", code, "OPERATORNAME", "挂号员" + code);
            op.Tables.Add(new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy());
            op.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(op);
            string operatorId = operators.FindOperatorInfo(code).Tables[0].Rows[0]["OPERATORID"].ToString();

            RegisterInfoFacade registers = server.Get<RegisterInfoFacade>();
            string[] classes = { "普通", "普通", "专家" };
            for (int i = 0; i < classes.Length; i++)
            {
                RegisterInfoData input = new RegisterInfoData();
                Row(input, "T_REGISTER_INFO", "REGISTERID", "", "CANCELMARK", "0", "DIAGNOSEID", code + i, "BESPEAKID", "", "REGISTERCLASS", classes[i],
                    "REGISTERFEE", i == 2 ? 10m : 5m, "EXAMINEMONEY", i == 2 ? 20m : 10m, "CASECOST", 1m, "CHECKFEE", 0m, "BESPEAKMONEY", 0m,
                    "OPERATEDATE", DateTime.Now, "BALANCEMARK", "0", "BALANCESTATE", 1, "BALANCEDATE", DateTime.Now, "BALANCEOPERATOR", operatorId,
                    "INVOICEID", "G" + code + i, "REGISTEROFFICEID", "0001", "DOCTORID", "-1", "OPERATORID", operatorId, "DIAGNOSESTATE", 0);
                registers.insertEntity(input);
            }

            DataTable account = server.Get<OperatorAccountFacade>().OperatorAccount(operatorId, 0, DateTime.Today, DateTime.Today.AddDays(1)).Tables[0];
            Assert.Equal(2, account.Rows.Count);
            DataRow common = account.Select("REGISTERCLASS='普通'")[0];
            Assert.Equal(2, Convert.ToInt32(common["COUNTTIME"]));
            Assert.Equal(10m, Convert.ToDecimal(common["REGISTERFEE"]));
            Assert.Equal(32m, Convert.ToDecimal(common["TOTALMONEY"]));
            Assert.Equal(3, Convert.ToInt32(common["SUMINVOICE"]));
            Assert.Equal("G" + code + "0", common["STARINVOICE"]);
            Assert.Equal("挂号员" + code, common["OPERATORNAME"]);
            Assert.Equal(31m, Convert.ToDecimal(account.Select("REGISTERCLASS='专家'")[0]["TOTALMONEY"]));
        }
    }
}
