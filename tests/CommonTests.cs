using System;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using BusinessFacade.His.Inpatient;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using EntityData.His.Inpatient;
using Xunit;

namespace Tests
{
    /// <summary>Job 7: Common, through the server's facades.</summary>
    [Collection("server")]
    public class CommonTests
    {
        private readonly ServerFixture server;

        public CommonTests(ServerFixture server)
        {
            this.server = server;
        }

        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        [Fact]
        public void CityIsNumberedAddedAndListed()
        {
            string name = "城" + Key();
            CityData input = new CityData();
            DataRow row = input.Tables["T_CITY"].NewRow();
            row["CITYID"] = "new";
            row["CODENO"] = "Z" + name;
            row["CITY"] = name;
            row["MARK"] = "市";
            row["FLAG"] = "县级";
            input.Tables["T_CITY"].Rows.Add(row);
            CityFacade cities = server.Get<CityFacade>();
            cities.insertEntity(input);

            DataRow[] listed = cities.FindAll().Tables["T_CITY"].Select("CITY='" + name + "'");
            Assert.Single(listed);
            string cityId = listed[0]["CITYID"].ToString();
            Assert.Equal(4, cityId.Length);
            Assert.Equal(name, cities.FindByPrimaryKey(cityId).Tables["T_CITY"].Rows[0]["CITY"]);
            Assert.Single(cities.FindByCustom("Z" + name).Tables["T_CITY"].Rows);
            Assert.Single(cities.FindbyFlag().Tables["T_CITY"].Select("CITYID='" + cityId + "'"));
        }

        [Fact]
        public void ChargeKindIsNumberedAddedAndListed()
        {
            string name = "检查费" + Key();
            ChargeKindData input = new ChargeKindData();
            DataRow row = input.Tables["S_CHARGE_KIND"].NewRow();
            row["CHARGEKINDID"] = "new";
            row["CODENO"] = "J" + Key();
            row["CHARGEKIND"] = name;
            row["USECONFINE"] = "门诊";
            row["ALLOWARREARAGE"] = 0m;
            row["ISNOTMEDINSURANCE"] = "是";
            input.Tables["S_CHARGE_KIND"].Rows.Add(row);
            ChargeKindFacade kinds = server.Get<ChargeKindFacade>();
            kinds.insertEntity(input);

            DataRow[] listed = kinds.FindAll().Tables["S_CHARGE_KIND"].Select("CHARGEKIND='" + name + "'");
            Assert.Single(listed);
            string kindId = listed[0]["CHARGEKINDID"].ToString();
            Assert.Equal(name, kinds.FindByPrimaryKey(kindId).Tables["S_CHARGE_KIND"].Rows[0]["CHARGEKIND"]);
            Assert.Single(kinds.FindAllByServiceObject("门诊").Tables[0].Select("CHARGEKINDID='" + kindId + "'"));
            Assert.Equal(kindId, kinds.HNFindKindIDByKind(name).Tables[0].Rows[0]["CHARGEKINDID"]);
        }

        [Fact]
        public void PatientIsPutInAndFoundByCard()
        {
            string id = "PI" + Key();
            PatientInfoData input = new PatientInfoData();
            DataRow row = input.Tables["T_PATIENT_INFO"].NewRow();
            row["DIAGNOSEID"] = id;
            row["CARDID"] = "C" + id;
            row["PATIENTNAME"] = "张三" + id;
            row["SEX"] = "男";
            row["BIRTHDAY"] = new DateTime(1980, 5, 6);
            input.Tables["T_PATIENT_INFO"].Rows.Add(row);
            PatientInfoFacade patients = server.Get<PatientInfoFacade>();
            patients.insertEntity(input);

            DataTable byCard = patients.FindByCardID("C" + id).Tables[0];
            Assert.Single(byCard.Rows);
            Assert.Equal("张三" + id, byCard.Rows[0]["PATIENTNAME"]);
            Assert.Equal(id, patients.FindPatientInfoByDiagnoseid(id).Tables[0].Rows[0]["DIAGNOSEID"]);

            // FindByPatientname finds admitted patients: the patient is admitted to a ward of the test's own.
            TOfficeData ward = new TOfficeData();
            ward.Officeid = "N" + id;
            ward.Office = "内科病区" + id;
            ward.Limitfund = 0;
            server.Get<TOfficeFacade>().Insert(ward);
            ChargeKindData kind = new ChargeKindData();
            DataRow k = kind.Tables["S_CHARGE_KIND"].NewRow();
            k["CHARGEKINDID"] = "new";
            k["CHARGEKIND"] = "自费" + id;
            k["ALLOWARREARAGE"] = 0m;
            kind.Tables["S_CHARGE_KIND"].Rows.Add(k);
            ChargeKindFacade kinds = server.Get<ChargeKindFacade>();
            kinds.insertEntity(kind);
            InHosRecordData record = new InHosRecordData();
            DataRow r = record.Tables[0].NewRow();
            r["INHOSID"] = string.Empty;
            r["DIAGNOSEID"] = id;
            r["CURRENTINHOSMARK"] = 1;
            r["INHOSTIMES"] = 1;
            r["INHOSSTATE"] = 0;
            r["FEETYPEID"] = kinds.HNFindKindIDByKind("自费" + id).Tables[0].Rows[0]["CHARGEKINDID"];
            r["ENTERHOSOFFICEID"] = "N" + id;
            r["INHOSOFFICEID"] = "N" + id;
            r["ENTERHOSDATE"] = DateTime.Now;
            r["ADVANCEMONEY"] = 0m;
            r["OPERATORID"] = "0001";
            record.Tables[0].Rows.Add(r);
            string advanceId = string.Empty;
            server.Get<InHosRecordFacade>().insertEntity(ref record, patients.FindByPrimaryKey(id), null, new BedFileData(), ref advanceId, false);

            DataTable byName = patients.FindByPatientname("张三" + id, "男", "1980").Tables[0];
            Assert.Single(byName.Rows);
            Assert.Equal(record.Tables[0].Rows[0]["INHOSID"], byName.Rows[0]["INHOSID"]);
        }

        [Fact]
        public void ChargeItemIsNumberedAddedAndListed()
        {
            string name = "血常规" + Key();
            ChargeItemData input = new ChargeItemData();
            DataRow row = input.Tables["D_SUMMARY_INFO"].NewRow();
            row["ITEMID"] = "new";
            row["CODENO"] = "X" + Key();
            row["CHARGEITEM"] = name;
            row["UNIT"] = "次";
            row["UNITPRICE"] = 25.5m;
            row["STOPFLAG"] = 0;
            input.Tables["D_SUMMARY_INFO"].Rows.Add(row);
            ChargeItemFacade items = server.Get<ChargeItemFacade>();
            items.insertEntity(input);

            DataRow[] listed = items.FindAll().Tables[0].Select("CHARGEITEM='" + name + "'");
            Assert.Single(listed);
            Assert.Equal(25.5m, Convert.ToDecimal(listed[0]["UNITPRICE"]));
            Assert.Equal(listed[0]["ITEMID"].ToString(), items.GetItemID(name));
        }

        [Fact]
        public void BedIsAddedToItsOfficeFoundAndCounted()
        {
            string office = "W" + Key();
            TOfficeData ward = new TOfficeData();
            ward.Officeid = office;
            ward.Office = "外科病区" + office;
            ward.Bedamount = 0;
            TOfficeFacade offices = server.Get<TOfficeFacade>();
            offices.Insert(ward);

            BedFileData input = new BedFileData();
            DataRow row = input.Tables["H_BED_FILE"].NewRow();
            row["OFFICEID"] = office;
            row["BEDID"] = "01";
            row["BEDSTATE"] = 1m;
            row["BEDISUSE"] = 0m;
            row["ROLLITEM"] = "";
            input.Tables["H_BED_FILE"].Rows.Add(row);
            BedFileFacade beds = server.Get<BedFileFacade>();
            beds.insertEntity(input);

            DataTable free = beds.FindByOffice(office).Tables[0];
            Assert.Single(free.Rows);
            Assert.Equal("01", free.Rows[0]["BEDID"]);
            Assert.Equal(1, beds.FindBedCount(office, "01"));
            Assert.Equal(1, offices.GetByPrimaryKey(office).Bedamount);
        }

        [Fact]
        public void OperatorIsNumberedAddedAndFoundByCode()
        {
            string code = "G" + Key();
            OperatorData input = new OperatorData();
            DataRow row = input.Tables["T_OPERATOR"].NewRow();
            row["OPERATORID"] = "new";
            row["CODENO"] = code;
            row["OPERATORNAME"] = "收费员" + code;
            row["ROLEID"] = "R" + code;
            row["OFFICEID"] = "0001";
            input.Tables["T_OPERATOR"].Rows.Add(row);
            DataTable attach = new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy();
            attach.Rows.Add("0001", "new");
            input.Tables.Add(attach);
            input.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(input);

            DataTable found = operators.FindOperatorInfo(code).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal("收费员" + code, found.Rows[0]["OPERATORNAME"]);
            Assert.Equal(4, found.Rows[0]["OPERATORID"].ToString().Length);
        }
    }
}
