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
    /// <summary>Job 15: Inpatient, through the server's facades.</summary>
    [Collection("server")]
    public class InpatientTests
    {
        private readonly ServerFixture server;

        public InpatientTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>A ward of the test's own (no office facade compiles yet), and a charge kind put in through its facade.</summary>
        private string[] WardAndChargeKind(string id)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                QueryParameterCollection p = new QueryParameterCollection(2);
                p.Add("@OFFICEID", "W" + id);
                p.Add("@OFFICE", "Ward " + id);
                data.ExecuteNonQuery("INSERT INTO T_OFFICE (OFFICEID,OFFICE,LIMITFUND) VALUES (@OFFICEID,@OFFICE,0)", p);
            }
            finally
            {
                data.Close();
            }
            ChargeKindFacade kinds = server.Get<ChargeKindFacade>();
            ChargeKindData kind = new ChargeKindData();
            DataRow row = kind.Tables["S_CHARGE_KIND"].NewRow();
            row["CHARGEKINDID"] = "0";
            row["CHARGEKIND"] = "Self pay " + id;
            row["ALLOWARREARAGE"] = 0.5m;
            kind.Tables["S_CHARGE_KIND"].Rows.Add(row);
            kinds.insertEntity(kind);
            string kindId = kinds.FindAll().Tables[0].Select("CHARGEKIND='Self pay " + id + "'")[0]["CHARGEKINDID"].ToString();
            return new string[] { "W" + id, kindId };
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
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                QueryParameterCollection p = new QueryParameterCollection(2);
                p.Add("@ID", id);
                p.Add("@OPERATORID", "OP" + id);
                data.ExecuteNonQuery("INSERT INTO T_OPERATOR_INVOICE (ID,OPERATORID,INVOICETYPE,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER) VALUES (@ID,@OPERATORID,'预交款发票','0000000100','0000000100','0000000199','100')", p);
            }
            finally
            {
                data.Close();
            }

            AdvanceRecordData advance = new AdvanceRecordData();
            DataRow row = advance.Tables[0].NewRow();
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
        }
    }
}
