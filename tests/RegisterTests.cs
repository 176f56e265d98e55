/*
 * Exercises registration and the registration blacklist against a running server. Each case either
 * builds rows in the facades' typed data sets or writes them straight into tables through
 * ServerFixture.Put. It then reads them back through the facades and checks joined names, refunds
 * and reversing rows. Row ids carry a suffix from Key(), so cases sharing the server's database
 * find only their own rows. The fixture is handed in through the "server" collection, and every
 * facade comes from its Get method.
 */
using System;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using BusinessFacade.His.Register;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using EntityData.His.Register;
using Xunit;

namespace Tests
{
    /// <summary>Register, through the server's facades.</summary>
    [Collection("server")]
    public class RegisterTests
    {
        /// <summary>
        /// Held from the constructor for the whole case; each facade used below is taken from it by
        /// type.
        /// </summary>
        private readonly ServerFixture server;

        public RegisterTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Keeps the fast-changing low digits of the clock's tick count as a suffix. For example,
        /// 638000000012345678 drops its first eight digits and becomes "0012345678". Two calls
        /// within the same tick give the same key.
        /// </summary>
        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        [Fact]
        public void RegistrationIsFoundByItsNumberAndCancelled()
        {
            string key = Key();
            TOfficeData room = new TOfficeData();
            room.Officeid = "R" + key;
            room.Office = "内科" + key;
            // The office goes in first so that the registration's REGISTEROFFICEID has a name to
            // join, which the OFFICE check below reads back.
            server.Get<TOfficeFacade>().Insert(room);
            PatientInfoData patient = new PatientInfoData();
            DataRow p = patient.Tables["T_PATIENT_INFO"].NewRow();
            p["DIAGNOSEID"] = "RG" + key;
            p["PATIENTNAME"] = "挂号病人" + key;
            patient.Tables["T_PATIENT_INFO"].Rows.Add(p);

            RegisterInfoData input = new RegisterInfoData();
            DataRow r = input.Tables["T_REGISTER_INFO"].NewRow();
            // REGISTERID is left empty here; the number the server gives comes back in the first
            // row of the first table that insertEntity returns.
            r["REGISTERID"] = "";
            r["CANCELMARK"] = "0";
            r["DIAGNOSEID"] = "RG" + key;
            r["PATIENTNAME"] = "挂号病人" + key;
            r["BESPEAKID"] = "";
            r["REGISTERCLASS"] = "普通";
            // These five fees add up to 5 + 10 + 1 + 0 + 0 = 16, the money that CancelRegister is
            // expected to hand back.
            r["REGISTERFEE"] = 5m;
            r["EXAMINEMONEY"] = 10m;
            r["CASECOST"] = 1m;
            r["CHECKFEE"] = 0m;
            r["BESPEAKMONEY"] = 0m;
            r["OPERATEDATE"] = DateTime.Now;
            r["BALANCEMARK"] = "1";
            r["BALANCESTATE"] = 0;
            r["REGISTEROFFICEID"] = "R" + key;
            r["DOCTORID"] = "-1";
            r["OPERATORID"] = "0001";
            r["DIAGNOSESTATE"] = 0;
            input.Tables["T_REGISTER_INFO"].Rows.Add(r);
            RegisterInfoFacade registers = server.Get<RegisterInfoFacade>();
            // The patient goes in with the registration.
            string registerId = registers.insertEntity(input, patient).Tables[0].Rows[0]["REGISTERID"].ToString();

            // Reading by the returned number must give exactly this one row, with the patient's
            // name and the office name joined in.
            DataTable found = registers.FindByRegisterID(registerId).Tables["T_REGISTER_INFO"];
            Assert.Single(found.Rows);
            Assert.Equal("挂号病人" + key, found.Rows[0]["PATIENTNAME"]);
            Assert.Equal("内科" + key, found.Rows[0]["OFFICE"]);

            decimal returned;
            // Cancels the rows just read, as operator "0002"; the refunded money comes back
            // through the out parameter.
            Assert.True(registers.CancelRegister(found.DataSet, "0002", true, out returned));
            Assert.Equal(16m, returned);
            // After cancelling, FindByRegisterID no longer shows the registration. GetByRegisterID
            // still gives two rows: the original and a reversing row marked CANCELMARK '2', whose
            // fee is the original 5 negated.
            Assert.Empty(registers.FindByRegisterID(registerId).Tables["T_REGISTER_INFO"].Rows);
            DataTable all = registers.GetByRegisterID(registerId).Tables["T_REGISTER_INFO"];
            Assert.Equal(2, all.Rows.Count);
            Assert.Equal(-5m, Convert.ToDecimal(all.Select("CANCELMARK='2'")[0]["REGISTERFEE"]));
        }

        [Fact]
        public void TwoUnsettledRegistrationsCancelledTogetherRefundBothAndAreReversedOnce()
        {
            string key = Key();
            // These rows are written straight into the tables, not through insertEntity: two
            // unsettled registrations (BALANCESTATE 0) with equal fees. @P1 serves as both the
            // patient's DIAGNOSEID and the office id.
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "T" + key, "外科" + key);
            ServerFixture.Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,@P1)", "T" + key, "退号病人" + key);
            string[] registerIds = { "T1" + key, "T2" + key };
            foreach (string registerId in registerIds)
                ServerFixture.Put("INSERT INTO T_REGISTER_INFO (REGISTERID,DIAGNOSEID,REGISTEROFFICEID,DOCTORID,BESPEAKID,OPERATORID,OPERATEDATE,CANCELMARK,BALANCESTATE,REGISTERFEE,EXAMINEMONEY,CASECOST,CHECKFEE,BESPEAKMONEY) VALUES (@P0,@P1,@P1,'-1','','0001',@P2,0,0,5,10,1,0,0)",
                    registerId, "T" + key, DateTime.Now);
            RegisterInfoFacade registers = server.Get<RegisterInfoFacade>();
            DataTable both = registers.FindByRegisterID(registerIds[0]).Tables["T_REGISTER_INFO"];
            // ImportRow copies the second registration into the first one's table, so one data set
            // carries both rows to CancelRegister.
            both.ImportRow(registers.FindByRegisterID(registerIds[1]).Tables["T_REGISTER_INFO"].Rows[0]);

            decimal returned;
            registers.CancelRegister(both.DataSet, "0002", true, out returned);
            // Each registration refunds 16, so the two give 32. Each must then hold exactly one
            // reversing row, although both were cancelled in one call.
            Assert.Equal(32m, returned);
            foreach (string registerId in registerIds)
            {
                DataTable all = registers.GetByRegisterID(registerId).Tables["T_REGISTER_INFO"];
                Assert.Equal(2, all.Rows.Count);
                Assert.Single(all.Select("CANCELMARK='2'"));
            }
        }

        [Fact]
        public void BlackListEntryIsFoundByIdentityCardAndUnlocked()
        {
            // The card number is made unique by the key, because the entry is found, read by
            // primary key and unlocked by it.
            string card = "3301" + Key();
            RegisterBlackListData input = new RegisterBlackListData();
            DataRow row = input.Tables["T_REGISTER_BLACKLIST"].NewRow();
            row["IDENTITYCARD"] = card;
            row["IDENTITYNAME"] = "身份证";
            row["LOCKSTATE"] = 1;
            row["PATIENTNAME"] = "爽约者" + card;
            row["TELEPHONE"] = "123";
            input.Tables["T_REGISTER_BLACKLIST"].Rows.Add(row);
            RegisterBlackListFacade blackList = server.Get<RegisterBlackListFacade>();
            blackList.insertEntity(input);

            DataTable found = blackList.FindByIdentitycard(card).Tables["T_REGISTER_BLACKLIST"];
            Assert.Single(found.Rows);
            Assert.Equal("爽约者" + card, found.Rows[0]["PATIENTNAME"]);
            Assert.Equal(1, Convert.ToInt32(found.Rows[0]["LOCKSTATE"]));

            Assert.Single(blackList.FindByPrimaryKey(card).Tables["T_REGISTER_BLACKLIST"].Rows);

            // UpdateLockState is expected to return 1 when setting this one entry to lock state 0;
            // a fresh read then shows 0.
            Assert.Equal(1, blackList.UpdateLockState(card, 0));
            Assert.Equal(0, Convert.ToInt32(blackList.FindByIdentitycard(card).Tables[0].Rows[0]["LOCKSTATE"]));
        }

        [Fact]
        public void RegistrationWithItsDoctorIsFoundByItsNumberAndByItsTime()
        {
            string key = Key();
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "K" + key, "儿科" + key);
            ServerFixture.Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,@P1)", "K" + key, "就诊者" + key);
            // @P1 in the insert below fills the office, doctor and operator ids alike. These four
            // rows, all keyed "K"+key, therefore supply the joined OFFICE, USERNAME and NAME.
            ServerFixture.Put("INSERT INTO T_USERS (USERID,USERNAME) VALUES (@P0,@P1)", "K" + key, "医生" + key);
            ServerFixture.Put("INSERT INTO T_OPERATOR (OPERATORID,OPERATORNAME) VALUES (@P0,@P1)", "K" + key, "挂号员" + key);
            // Made on a day long past, so no other case's registration falls in the range read below.
            DateTime made = DateTime.Today.AddYears(-20).AddHours(9);
            ServerFixture.Put("INSERT INTO T_REGISTER_INFO (REGISTERID,DIAGNOSEID,REGISTEROFFICEID,DOCTORID,BESPEAKID,OPERATORID,OPERATEDATE,CANCELMARK,CHARGEMARK,BALANCESTATE,REGISTERFEE,EXAMINEMONEY,CASECOST,CHECKFEE,BESPEAKMONEY) VALUES (@P0,@P1,@P1,@P1,'',@P1,@P2,0,0,0,5,10,1,0,0)",
                "K1" + key, "K" + key, made);
            RegisterInfoFacade registers = server.Get<RegisterInfoFacade>();

            DataTable found = registers.FindByPrimaryKey("K1" + key).Tables["T_REGISTER_INFO"];
            Assert.Single(found.Rows);
            Assert.Equal("就诊者" + key, found.Rows[0]["PATIENTNAME"]);
            Assert.Equal("儿科" + key, found.Rows[0]["OFFICE"]);
            Assert.Equal("医生" + key, found.Rows[0]["USERNAME"]);
            Assert.Equal("挂号员" + key, found.Rows[0]["NAME"]);

            // The range runs from one minute before to one minute after the registration time,
            // passed as text. Filtering on REGISTERID narrows the check to this case's row.
            DataTable inRange = registers.FindRegisterInfo(made.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"), made.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss")).Tables["T_REGISTER_INFO"];
            Assert.Single(inRange.Select("REGISTERID='K1" + key + "'"));
        }
    }
}
