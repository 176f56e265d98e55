/*
 * Integration tests that drive the hospital system's business facades through a shared server
 * fixture and check what those facades store and return. Tests build their input as typed
 * DataSets, mostly filled by the Row helper, or as entity objects, and some first write
 * prerequisite rows straight into the database with ServerFixture.Put. Each test then calls a
 * facade obtained from server.Get and reads the data back through facade finders. Most names and
 * keys carry a suffix from Key(), so each run works on rows of its own and single-row assertions
 * are not disturbed by rows left by earlier runs. Two tests run the system initialisation on a
 * whole table, and one counts open database sessions over a direct data-access connection.
 */
using System;
using System.Collections;
using System.Data;
using BusinessFacade.His.Common;
using BusinessFacade.His.EMRPAD;
using BusinessFacade.His.Inpatient;
using EntityData.His.Common;
using EntityData.His.EMRPAD;
using EntityData.His.Inpatient;
using Sylatro.Data;
using SystemFramework.LoggingService;
using SystemFramework.NewCommon;
using Xunit;

namespace Tests
{
    /// <summary>Common, through the server's facades.</summary>
    [Collection("server")]
    public class CommonTests
    {
        /// <summary>
        /// Supplied by xUnit through the constructor for the "server" collection; every test
        /// reaches its facades through this fixture's Get method.
        /// </summary>
        private readonly ServerFixture server;

        public CommonTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Returns the decimal tick count of the current time without its first eight digits, so
        /// the value changes as the clock advances. With an 18-digit tick count such as
        /// 638400000012345678 it returns the last ten digits, 0012345678. Two calls close together
        /// can return the same value if the clock has not moved, so tests that need two distinct
        /// values in one run derive them from a single Key() with different prefixes.
        /// </summary>
        private static string Key()
        {
            return DateTime.Now.Ticks.ToString().Substring(8);
        }

        /// <summary>
        /// Adds one row to the named table of the DataSet, setting columns from alternating name
        /// and value arguments, and returns it in the Added state. For example Row(d, "T_CITY",
        /// "CITY", "x", "MARK", "y") makes two passes, at i = 0 and i = 2. An odd argument count
        /// throws IndexOutOfRangeException on the last pass. An unknown table name yields a null
        /// table and a NullReferenceException. An unknown column makes the DataRow indexer throw
        /// before the row is added.
        /// </summary>
        private static DataRow Row(DataSet data, string table, params object[] columnsAndValues)
        {
            DataRow row = data.Tables[table].NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            // The columns are filled before the row is attached, so the table's constraints are
            // checked here against the complete row.
            data.Tables[table].Rows.Add(row);
            return row;
        }

        /// <summary>
        /// The "new" CITYID is only a placeholder. The test finds the stored row by its unique name
        /// and expects the facade to have assigned a four-character id, which the primary-key,
        /// custom-code and flag lookups must then all return.
        /// </summary>
        [Fact]
        public void CityIsNumberedAddedAndListed()
        {
            string name = "城" + Key();
            CityData input = new CityData();
            // The custom code is the name with a Z in front, the same value FindByCustom is
            // searched with below.
            Row(input, "T_CITY", "CITYID", "new", "CODENO", "Z" + name, "CITY", name, "MARK", "市", "FLAG", "县级");
            CityFacade cities = server.Get<CityFacade>();
            cities.insertEntity(input);

            // Filter values are concatenated into the Select expression; the generated names
            // contain no quote character, so they need no escaping.
            DataRow[] listed = cities.FindAll().Tables["T_CITY"].Select("CITY='" + name + "'");
            Assert.Single(listed);
            string cityId = listed[0]["CITYID"].ToString();
            Assert.Equal(4, cityId.Length);
            Assert.Equal(name, cities.FindByPrimaryKey(cityId).Tables["T_CITY"].Rows[0]["CITY"]);
            Assert.Single(cities.FindByCustom("Z" + name).Tables["T_CITY"].Rows);
            Assert.Single(cities.FindbyFlag().Tables["T_CITY"].Select("CITYID='" + cityId + "'"));
        }

        /// <summary>
        /// Charge kinds follow the same pattern as cities. The kind is created with the same
        /// service-object value that FindAllByServiceObject is given, so it must be listed there,
        /// and HNFindKindIDByKind must map the unique name back to the assigned id.
        /// </summary>
        [Fact]
        public void ChargeKindIsNumberedAddedAndListed()
        {
            string name = "检查费" + Key();
            ChargeKindData input = new ChargeKindData();
            // The code number uses a separate Key() call; only the name is used in the lookups
            // below.
            Row(input, "S_CHARGE_KIND", "CHARGEKINDID", "new", "CODENO", "J" + Key(), "CHARGEKIND", name, "USECONFINE", "门诊", "ALLOWARREARAGE", 0m,
                "ISNOTMEDINSURANCE", "是");
            ChargeKindFacade kinds = server.Get<ChargeKindFacade>();
            kinds.insertEntity(input);

            DataRow[] listed = kinds.FindAll().Tables["S_CHARGE_KIND"].Select("CHARGEKIND='" + name + "'");
            Assert.Single(listed);
            string kindId = listed[0]["CHARGEKINDID"].ToString();
            Assert.Equal(name, kinds.FindByPrimaryKey(kindId).Tables["S_CHARGE_KIND"].Rows[0]["CHARGEKIND"]);
            Assert.Single(kinds.FindAllByServiceObject("门诊").Tables[0].Select("CHARGEKINDID='" + kindId + "'"));
            Assert.Equal(kindId, kinds.HNFindKindIDByKind(name).Tables[0].Rows[0]["CHARGEKINDID"]);
        }

        /// <summary>
        /// The card and diagnose-id finders are checked right after the insert. The name search is
        /// checked only after the admission built below, and its result is compared against the
        /// stay id that admission produces.
        /// </summary>
        [Fact]
        public void PatientIsPutInAndFoundByCard()
        {
            string id = "PI" + Key();
            PatientInfoData input = new PatientInfoData();
            Row(input, "T_PATIENT_INFO", "DIAGNOSEID", id, "CARDID", "C" + id, "PATIENTNAME", "张三" + id, "SEX", "男",
                "BIRTHDAY", new DateTime(1980, 5, 6));
            PatientInfoFacade patients = server.Get<PatientInfoFacade>();
            patients.insertEntity(input);

            // The card id is "C" plus the diagnose id, so it is unique whenever the id is.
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
            // A fee kind belonging to this test is inserted and its id is read back by name,
            // because the stay record below needs a FEETYPEID and the kind's id exists only once
            // the facade has assigned it.
            ChargeKindData kind = new ChargeKindData();
            Row(kind, "S_CHARGE_KIND", "CHARGEKINDID", "new", "CHARGEKIND", "自费" + id, "ALLOWARREARAGE", 0m);
            ChargeKindFacade kinds = server.Get<ChargeKindFacade>();
            kinds.insertEntity(kind);
            InHosRecordData record = new InHosRecordData();
            // INHOSID goes in empty. After insertEntity the test reads the stay id from this same
            // record DataSet, which is passed by ref, and expects it to be filled in. Both office
            // columns point at the test's own ward.
            Row(record, "H_INHOS_RECORD", "INHOSID", string.Empty, "DIAGNOSEID", id, "CURRENTINHOSMARK", 1, "INHOSTIMES", 1, "INHOSSTATE", 0,
                "FEETYPEID", kinds.HNFindKindIDByKind("自费" + id).Tables[0].Rows[0]["CHARGEKINDID"],
                "ENTERHOSOFFICEID", "N" + id, "INHOSOFFICEID", "N" + id, "ENTERHOSDATE", DateTime.Now, "ADVANCEMONEY", 0m, "OPERATORID", "0001");
            string advanceId = string.Empty;
            // The patient rows come from FindByPrimaryKey on the diagnose id just inserted. Null
            // and an empty BedFileData are passed for the remaining inputs, and advanceId is a ref
            // argument the test never inspects.
            server.Get<InHosRecordFacade>().insertEntity(ref record, patients.FindByPrimaryKey(id), null, new BedFileData(), ref advanceId, false);

            // The sex and birth-year arguments must match the inserted patient: the same sex text
            // and the year of its BIRTHDAY, given as a string.
            DataTable byName = patients.FindByPatientname("张三" + id, "男", "1980").Tables[0];
            Assert.Single(byName.Rows);
            // The stay id read from the ref record must equal the one returned by the name search,
            // which ties the search result to this admission.
            Assert.Equal(record.Tables[0].Rows[0]["INHOSID"], byName.Rows[0]["INHOSID"]);
        }

        /// <summary>
        /// UNITPRICE is compared after Convert.ToDecimal, so the assertion holds whatever numeric
        /// CLR type the column is read back as. GetItemID must map the unique item name to the id
        /// the insert produced.
        /// </summary>
        [Fact]
        public void ChargeItemIsNumberedAddedAndListed()
        {
            string name = "血常规" + Key();
            ChargeItemData input = new ChargeItemData();
            Row(input, "D_SUMMARY_INFO", "ITEMID", "new", "CODENO", "X" + Key(), "CHARGEITEM", name, "UNIT", "次", "UNITPRICE", 25.5m, "STOPFLAG", 0);
            ChargeItemFacade items = server.Get<ChargeItemFacade>();
            items.insertEntity(input);

            DataRow[] listed = items.FindAll().Tables[0].Select("CHARGEITEM='" + name + "'");
            Assert.Single(listed);
            Assert.Equal(25.5m, Convert.ToDecimal(listed[0]["UNITPRICE"]));
            Assert.Equal(listed[0]["ITEMID"].ToString(), items.GetItemID(name));
        }

        /// <summary>
        /// The ward starts with Bedamount 0, so the final check that it reads 1 shows that
        /// inserting the bed raised the ward's bed count by one.
        /// </summary>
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
            Row(input, "H_BED_FILE", "OFFICEID", office, "BEDID", "01", "BEDSTATE", 1m, "BEDISUSE", 0m, "ROLLITEM", "");
            BedFileFacade beds = server.Get<BedFileFacade>();
            beds.insertEntity(input);

            DataTable free = beds.FindByOffice(office).Tables[0];
            Assert.Single(free.Rows);
            Assert.Equal("01", free.Rows[0]["BEDID"]);
            // FindBedCount is asked about the office and bed id just inserted and must report
            // exactly one such bed.
            Assert.Equal(1, beds.FindBedCount(office, "01"));
            Assert.Equal(1, offices.GetByPrimaryKey(office).Bedamount);
        }

        /// <summary>
        /// Both beds of a new ward get the same roll item in a single updateEntity call, and each
        /// bed must then have its own roll-item row. Checking both beds shows the save handled
        /// every row of the DataSet, not only the first one.
        /// </summary>
        [Fact]
        public void ChargeItemsOfTwoBedsAreSavedTogether()
        {
            string office = "W" + Key();
            TOfficeData ward = new TOfficeData();
            ward.Officeid = office;
            ward.Office = "外科病区" + office;
            ward.Bedamount = 0;
            server.Get<TOfficeFacade>().Insert(ward);
            BedFileFacade beds = server.Get<BedFileFacade>();
            // Each bed is inserted with its own DataSet and its own call; only the later update
            // handles both beds together.
            foreach (string bedId in new[] { "01", "02" })
            {
                BedFileData input = new BedFileData();
                Row(input, "H_BED_FILE", "OFFICEID", office, "BEDID", bedId, "BEDSTATE", 1m, "BEDISUSE", 0m, "ROLLITEM", "");
                beds.insertEntity(input);
            }
            string name = "空调费" + Key();
            ChargeItemData item = new ChargeItemData();
            Row(item, "D_SUMMARY_INFO", "ITEMID", "new", "CODENO", "K" + Key(), "CHARGEITEM", name, "UNIT", "天", "UNITPRICE", 5m, "STOPFLAG", 0);
            ChargeItemFacade items = server.Get<ChargeItemFacade>();
            items.insertEntity(item);
            // The item's id is read back by its unique name because the insert assigns it.
            string itemId = items.GetItemID(name);

            // Both beds of the ward get the item in one save.
            DataSet all = beds.FindByOffice(office);
            Assert.Equal(2, all.Tables[0].Rows.Count);
            foreach (DataRow bed in all.Tables[0].Rows)
            {
                // ROLLITEM and ROLLITEMID hold lists that end with a semicolon; with one item,
                // each is just that name or id followed by ";". These edits leave both rows
                // Modified, and that is what updateEntity receives.
                bed["ROLLITEM"] = name + ";";
                bed["ROLLITEMID"] = itemId + ";";
            }
            beds.updateEntity(all);

            BedRollItemFacade rollItems = server.Get<BedRollItemFacade>();
            // The roll items are checked per bed through BedRollItemFacade and filtered by
            // CHARGEITEMID, so rows belonging to other items do not count.
            Assert.Single(rollItems.FindRollItemByOfficeBed(office, "01").Tables[0].Select("CHARGEITEMID='" + itemId + "'"));
            Assert.Single(rollItems.FindRollItemByOfficeBed(office, "02").Tables[0].Select("CHARGEITEMID='" + itemId + "'"));
        }

        /// <summary>
        /// REGISTERTYPEID 0 is a placeholder; the added type is found again by its unique class
        /// name.
        /// </summary>
        [Fact]
        public void RegisterTypeIsNumberedAddedAndDeleted()
        {
            string name = "专家" + Key();
            RegisterTypeData input = new RegisterTypeData();
            Row(input, "T_REGISTER_TYPE", "REGISTERTYPEID", 0, "REGISTERCLASS", name, "REGISTERFEE", 5m, "CODENO", "Z" + Key());
            RegisterTypeFacade types = server.Get<RegisterTypeFacade>();
            types.InsertEntity(input);

            DataSet all = types.FindAll();
            DataRow[] added = all.Tables["T_REGISTER_TYPE"].Select("REGISTERCLASS='" + name + "'");
            Assert.Single(added);
            // Delete only marks this row as Deleted inside the full FindAll DataSet while the
            // other rows stay Unchanged, so deleteEntity receives the whole table with a single
            // row to remove. The final check looks for this one name only.
            added[0].Delete();
            types.deleteEntity(all);
            Assert.Empty(types.FindAll().Tables["T_REGISTER_TYPE"].Select("REGISTERCLASS='" + name + "'"));
        }

        /// <summary>
        /// A data privilege is inserted with SQL first, so it exists before the roles are created.
        /// Both roles are saved in one insertEntity call, and each must then have a
        /// role-data-privilege row whose PRIVID equals that privilege's id.
        /// </summary>
        [Fact]
        public void TwoRolesAddedTogetherBothGetTheDataPrivileges()
        {
            string k = Key();
            ServerFixture.Put("INSERT INTO T_DATA_PRIVILEGE (PRIVILEGEID,PRIVILEGE) VALUES (@P0,@P1)", "P" + k, "数据权限" + k);
            RoleData input = new RoleData();
            // The two placeholder ids differ, new1 and new2, so the two added rows do not share a
            // ROLEID value.
            Row(input, "T_ROLE", "ROLEID", "new1", "CODENO", "A" + k, "ROLE", "护士" + k);
            Row(input, "T_ROLE", "ROLEID", "new2", "CODENO", "B" + k, "ROLE", "药师" + k);
            RoleFacade roles = server.Get<RoleFacade>();
            roles.insertEntity(input);

            // Both role names end with the same k, so the LIKE filter with a leading wildcard
            // selects this test's roles, and the assertion requires exactly two.
            DataRow[] added = roles.FindAll().Tables["T_ROLE"].Select("ROLE LIKE '%" + k + "'");
            Assert.Equal(2, added.Length);
            RoleDataPrivFacade privileges = server.Get<RoleDataPrivFacade>();
            foreach (DataRow role in added)
                Assert.Single(privileges.FindARoleDataPriv(role["ROLEID"]).Tables[0].Select("PRIVID='P" + k + "'"));
        }

        /// <summary>
        /// The operator is sent with an office link and an empty privilege table. It must come back
        /// by its code with a four-character id in place of the "new" placeholder.
        /// </summary>
        [Fact]
        public void OperatorIsNumberedAddedAndFoundByCode()
        {
            string code = "G" + Key();
            OperatorData input = new OperatorData();
            Row(input, "T_OPERATOR", "OPERATORID", "new", "CODENO", code, "OPERATORNAME", "收费员" + code, "ROLEID", "R" + code, "OFFICEID", "0001");
            // Copy returns a table with the T_OFFICEATTACH schema that belongs to no DataSet. A
            // DataTable can be in only one DataSet at a time, so adding the original table to
            // input would throw.
            DataTable attach = new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy();
            // Rows.Add with plain values fills columns by position. The tests pass the office id
            // first and the operator id second, here the "new" placeholder used by the operator
            // row.
            attach.Rows.Add("0001", "new");
            input.Tables.Add(attach);
            // The privilege table goes along empty, again as a detached copy.
            input.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(input);

            DataTable found = operators.FindOperatorInfo(code).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal("收费员" + code, found.Rows[0]["OPERATORNAME"]);
            Assert.Equal(4, found.Rows[0]["OPERATORID"].ToString().Length);
        }

        /// <summary>
        /// Two operators that already exist are saved again as changed rows, together with one new
        /// office link for the first of them. The link must end up stored exactly once even though
        /// the save handles two operator rows.
        /// </summary>
        [Fact]
        public void OfficeLinkAddedWhileSavingTwoOperatorsIsStoredOnce()
        {
            string k = Key();
            TOfficeData office = new TOfficeData();
            office.Officeid = "O" + k;
            office.Office = "收费处" + k;
            office.Limitfund = 0;
            server.Get<TOfficeFacade>().Insert(office);
            OperatorData input = new OperatorData();
            foreach (string id in new[] { "A" + k, "B" + k })
            {
                // @P0 fills both OPERATORID and CODENO, so each operator's code equals its id. The
                // same rows go into the database and into input, so the DataSet rows match stored
                // rows.
                ServerFixture.Put("INSERT INTO T_OPERATOR (OPERATORID,CODENO,OPERATORNAME) VALUES (@P0,@P0,@P1)", id, "收费员" + id);
                Row(input, "T_OPERATOR", "OPERATORID", id, "CODENO", id, "OPERATORNAME", "收费员" + id);
            }
            // AcceptChanges turns the added rows into Unchanged rows, and the name edits below
            // make them Modified, so updateEntity receives them as modified operators rather than
            // added ones.
            input.AcceptChanges();
            foreach (DataRow row in input.Tables["T_OPERATOR"].Rows) row["OPERATORNAME"] = "住院收费员" + row["OPERATORID"];
            DataTable attach = new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy();
            // This link row is added after AcceptChanges, so it stays in the Added state.
            attach.Rows.Add("O" + k, "A" + k);
            input.Tables.Add(attach);
            input.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            server.Get<OperatorFacade>().updateEntity(input);

            // FindByPrimaryKey takes the operator id first and the office id second.
            Assert.Single(server.Get<OfficeAttachFacade>().FindByPrimaryKey(new ArrayList { "A" + k, "O" + k }).Tables[0].Rows);
        }

        /// <summary>
        /// Two new operators with distinct placeholder ids are inserted in one call, each with a
        /// link row naming its own placeholder. Afterwards each operator, found by its code, must
        /// have the link to its own office under the id it was given.
        /// </summary>
        [Fact]
        public void TwoNewOperatorsEachKeepTheirOwnOfficeLink()
        {
            string k = Key();
            OperatorData input = new OperatorData();
            DataTable attach = new OfficeAttachData().Tables["T_OFFICEATTACH"].Copy();
            foreach (string code in new[] { "M" + k, "N" + k })
            {
                TOfficeData office = new TOfficeData();
                office.Officeid = code;
                office.Office = "收费处" + code;
                office.Limitfund = 0;
                server.Get<TOfficeFacade>().Insert(office);
                Row(input, "T_OPERATOR", "OPERATORID", "new" + code, "CODENO", code, "OPERATORNAME", "收费员" + code);
                attach.Rows.Add(code, "new" + code);
            }
            input.Tables.Add(attach);
            input.Tables.Add(new OperPrivData().Tables["T_OPERATOR_PRIVILEGE"].Copy());
            OperatorFacade operators = server.Get<OperatorFacade>();
            operators.insertEntity(input);

            foreach (string code in new[] { "M" + k, "N" + k })
            {
                // The operator's stored id is read back by its code and used as the first key of
                // its link.
                string id = operators.FindOperatorInfo(code).Tables[0].Rows[0]["OPERATORID"].ToString();
                Assert.Single(server.Get<OfficeAttachFacade>().FindByPrimaryKey(new ArrayList { id, code }).Tables[0].Rows);
            }
        }

        /// <summary>
        /// One read first confirms that the lookup works. Then the session count is taken, three
        /// more lookups run, and the count must not have grown, since a lookup that left its
        /// connection open would add a session.
        /// </summary>
        [Fact]
        public void LookingUpAGlassTypeLeavesNoConnectionOpen()
        {
            string name = "配比玻璃" + Key();
            MatchGlassTypeData input = new MatchGlassTypeData();
            Row(input, "T_MATCH_GLASS_TYPE", "MATCHGLASSTYPEID", 0, "MATCHGLASSTYPENAME", name);
            MatchGlassTypeFacade types = server.Get<MatchGlassTypeFacade>();
            types.insertEntity(input);
            // The generated type id is read back through FindAll by the unique name;
            // MATCHGLASSTYPEID 0 on insert is a placeholder.
            object id = types.FindAll().Tables["T_MATCH_GLASS_TYPE"].Select("MATCHGLASSTYPENAME='" + name + "'")[0]["MATCHGLASSTYPEID"];

            Assert.Equal(name, types.FindByPrimaryKey(id).Tables["T_MATCH_GLASS_TYPE"].Rows[0]["MATCHGLASSTYPENAME"]);
            // Both counts are taken the same way and each includes the one connection that
            // Sessions opens itself, so that connection cancels out of the comparison.
            int before = Sessions();
            for (int i = 0; i < 3; i++) types.FindByPrimaryKey(id);
            Assert.True(Sessions() <= before);
        }

        /// <summary>How many sessions the database has open now.</summary>
        private static int Sessions()
        {
            // Counts the rows of PostgreSQL's pg_stat_activity for the current database, which
            // includes the connection opened here to run the query.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // COUNT(*) yields a PostgreSQL bigint, so the scalar is converted to int.
                return Convert.ToInt32(data.ExecuteScalar("SELECT COUNT(*) FROM pg_stat_activity WHERE datname=current_database()"));
            }
            finally
            {
                // Close runs in finally, so the counting connection is released even when
                // ExecuteScalar throws.
                data.Close();
            }
        }

        /// <summary>
        /// The entry goes through CommonFacade.InsertLog, and the test then looks for its unique
        /// text in the server's log output through WaitFor, passing 10. A null result means no line
        /// with the text turned up, and a line that is found must carry the INFO level and the
        /// operator info given here.
        /// </summary>
        [Fact]
        public void OperationLogEntryGoesIntoTheServersLog()
        {
            string text = "操作日志" + Key();
            LogWriterEntity entry = new LogWriterEntity();
            entry.Content = text;
            entry.OperatorInfo = "0001 管理员";
            entry.CurrentTime = DateTime.Now;
            server.Get<CommonFacade>().InsertLog(entry);

            string line = server.WaitFor(text, 10);
            Assert.NotNull(line);
            Assert.Contains("INFO", line);
            Assert.Contains("0001 管理员", line);
        }

        /// <summary>
        /// The first-page row is written over a direct data-access connection with ISPIGEONHOLE 0,
        /// and a pad record with the submitted Padstate is added for the same stay. Submitting must
        /// report 1, after which ISPIGEONHOLE must read 1 and the pad record's Padstate must be
        /// "审签".
        /// </summary>
        [Fact]
        public void FirstPageIsSubmittedAndReadBack()
        {
            string inhosId = "FP" + Key();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                QueryParameterCollection p = new QueryParameterCollection(1);
                p.Add("@INHOSID", inhosId);
                // CURRENTINHOSMARK 1 matches the second key value used to read the page back
                // below.
                data.ExecuteNonQuery("INSERT INTO E_PATHOLOGICALFIRSTPAGE (INHOSID,CURRENTINHOSMARK,ISPIGEONHOLE) VALUES (@INHOSID,1,0)", p);
            }
            finally
            {
                // The connection is closed in finally even if the insert fails.
                data.Close();
            }
            EPatientpadrecord_EMRFacade records = server.Get<EPatientpadrecord_EMRFacade>();
            EPatientpadrecordData record = new EPatientpadrecordData();
            record.Inhosid = inhosId;
            record.Inhostimes = 1;
            record.Filename = ".xml";
            record.Padstate = "提交";
            records.Insert(record);

            EPathologicalFirstPageFacade pages = server.Get<EPathologicalFirstPageFacade>();
            Assert.Equal(1, pages.SubmitEPadFirstPage(inhosId, "1"));
            DataRow page = pages.FindByPrimaryKey(new ArrayList { inhosId, 1 }).Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0];
            Assert.Equal(1, Convert.ToInt32(page["ISPIGEONHOLE"]));
            // The pad record is read back by a where clause on INHOSID, and the test takes the
            // first match.
            Assert.Equal("审签", records.Get("INHOSID='" + inhosId + "'")[0].Padstate);
        }

        /// <summary>
        /// The third page is saved through the facade and found again by the composite key of stay
        /// id and stay mark.
        /// </summary>
        [Fact]
        public void PathologyThirdPageIsSavedAndReadBack()
        {
            string inhosId = "TP" + Key();
            EPathologicalFirstPageThirdData page = new EPathologicalFirstPageThirdData();
            Row(page, "E_PATHOLOGICALFIRSTPAGE_THIRD", "INHOSID", inhosId, "CURRENTINHOSMARK", 1, "CASEID", "C" + inhosId, "OPERATOR", "0001");
            EPathologicalFirstPageThirdFacade pages = server.Get<EPathologicalFirstPageThirdFacade>();
            pages.insertEntity(page);

            DataTable found = pages.FindByPrimaryKey(new ArrayList { inhosId, 1 }).Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal("C" + inhosId, found.Rows[0]["CASEID"]);
        }

        /// <summary>
        /// DealSysInitial is called with an empty first argument, the table name and 0, and must
        /// return "0". The table must then be empty, and the next insert must be numbered "00001",
        /// which shows that the numbering of OPERATIONGOODSNO started over.
        /// </summary>
        [Fact]
        public void SystemInitialisationEmptiesTheCodeTableGivenAndRestartsItsNumbers()
        {
            // The operation goods: a code table that no other test keeps rows in.
            BusinessFacade.His.Operation.OperationGoodsFacade goods = server.Get<BusinessFacade.His.Operation.OperationGoodsFacade>();
            EntityData.His.Operation.OperationGoodsData input = new EntityData.His.Operation.OperationGoodsData();
            Row(input, "O_OPERATIONGOODS", "OPERATIONGOODSNO", "new", "GOODSNAME", "纱布" + Key(), "TYPE", "1");
            goods.insertEntity(input);
            Assert.NotEmpty(goods.FindAll().Tables["O_OPERATIONGOODS"].Rows);

            Assert.Equal("0", server.Get<SysInitialFacade>().DealSysInitial("", "O_OPERATIONGOODS", 0));
            Assert.Empty(goods.FindAll().Tables["O_OPERATIONGOODS"].Rows);
            input = new EntityData.His.Operation.OperationGoodsData();
            Row(input, "O_OPERATIONGOODS", "OPERATIONGOODSNO", "new", "GOODSNAME", "纱布" + Key(), "TYPE", "1");
            goods.insertEntity(input);
            // After the table was emptied, the new row is its only row, so Rows[0] is the one just
            // inserted.
            Assert.Equal("00001", goods.FindAll().Tables["O_OPERATIONGOODS"].Rows[0]["OPERATIONGOODSNO"]);
        }

        /// <summary>
        /// The row is built inline rather than with Row. The generated id is read back by name, and
        /// the mode is then found by that id through the single-key FindByPrimaryKey.
        /// </summary>
        [Fact]
        public void InHosModeIsFoundByItsKey()
        {
            // The suffix differs from Key(): Ticks / 10000 is a count of milliseconds and % 100000
            // keeps its last five digits, so the suffix repeats every 100 seconds. For ticks
            // 638400000012345678 the suffix is 1234.
            string name = "步行" + (DateTime.Now.Ticks / 10000 % 100000);
            InHosModeData mode = new InHosModeData();
            DataRow row = mode.Tables["H_INHOS_MODE"].NewRow();
            row["INHOSMODEID"] = "new";
            row["INHOSMODE"] = name;
            mode.Tables["H_INHOS_MODE"].Rows.Add(row);
            InHosModeFacade modes = server.Get<InHosModeFacade>();
            modes.insertEntity(mode);
            object id = modes.FindAll().Tables["H_INHOS_MODE"].Select("INHOSMODE='" + name + "'")[0]["INHOSMODEID"];

            DataTable found = modes.FindByPrimaryKey(id).Tables["H_INHOS_MODE"];
            Assert.Single(found.Rows);
            Assert.Equal(name, found.Rows[0]["INHOSMODE"]);
        }

        /// <summary>
        /// Two reviews of one stay differ only in their drug number. Deleting the entity fetched
        /// for L1 must leave exactly the L2 review.
        /// </summary>
        [Fact]
        public void AntimicrobialReviewIsDeletedByItsDrug()
        {
            string inhosId = "AR" + Key();
            AntimicrobialreviewsFacade reviews = server.Get<AntimicrobialreviewsFacade>();
            foreach (string drug in new[] { "L1", "L2" })
            {
                AntimicrobialreviewsData review = new AntimicrobialreviewsData();
                review.Currentinhosmark = 1;
                review.Inhosid = inhosId;
                review.Leechdomno = drug;
                review.Commentperson = "王药师";
                review.Commenttime = DateTime.Today;
                review.Medicationtime = DateTime.Today;
                reviews.Insert(review);
            }

            // Get returns the entities that match the where clause, and its first match, the only
            // one for L1, is passed to Delete.
            reviews.Delete(reviews.Get("INHOSID='" + inhosId + "' AND LEECHDOMNO='L1'")[0]);
            EntityList<AntimicrobialreviewsData> left = reviews.Get("INHOSID='" + inhosId + "'");
            Assert.Single(left);
            Assert.Equal("L2", left[0].Leechdomno);
        }

        /// <summary>
        /// The same value k serves as stay id, office id and pad record number. The stay's office
        /// is k, so searching pads by office k must reach the pad through the stay record and
        /// return its APPLYNO.
        /// </summary>
        [Fact]
        public void PadsOfAnOfficeCarryTheirApplyNo()
        {
            string k = "F" + Key();
            ServerFixture.Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,INHOSOFFICEID) VALUES (@P0,1,@P0)", k);
            ServerFixture.Put("INSERT INTO E_PATIENTPADRECORD (PADRECORDNO,INHOSID,CURRENTINHOSMARK,ISPIGEONHOLE,APPLYNO) VALUES (@P0,@P0,1,0,'A1')", k);

            DataTable pads = server.Get<EPatientPadRecordFacade>().FindPadNameByOffice(k).Tables[0];
            Assert.Single(pads.Rows);
            Assert.Equal("A1", pads.Rows[0]["APPLYNO"]);
        }

        /// <summary>
        /// The cost is inserted, loaded by its assigned id, edited only in SELFRATE and saved
        /// again. Afterwards the rebate and check pair must still match exactly one row carrying
        /// the new rate, so the update neither dropped CHECKID nor added a second row.
        /// </summary>
        [Fact]
        public void CheckCostLoadedByItsKeyEditedAndSavedKeepsItsCheckType()
        {
            string k = Key();
            CheckCostData input = new CheckCostData();
            Row(input, "T_CHECK_COST", "CHECKCOSTID", "new", "REBATEID", "R" + k, "CHECKID", "C" + k, "SELFRATE", 0.2m, "HOSPAYSCALE", 0.8m, "SPECNEEDCOUNT", 0);
            CheckCostFacade costs = server.Get<CheckCostFacade>();
            costs.insertEntity(input);
            // FindByCheckID is searched with the rebate id and the check id, a pair that k keeps
            // unique to this test.
            string costId = costs.FindByCheckID("R" + k, "C" + k).Tables["T_CHECK_COST"].Rows[0]["CHECKCOSTID"].ToString();

            DataSet loaded = costs.FindByPrimaryKey(costId);
            Assert.Equal("C" + k, loaded.Tables["T_CHECK_COST"].Rows[0]["CHECKID"]);
            loaded.Tables["T_CHECK_COST"].Rows[0]["SELFRATE"] = 0.3m;
            costs.updateEntity(loaded);

            DataTable saved = costs.FindByCheckID("R" + k, "C" + k).Tables["T_CHECK_COST"];
            Assert.Single(saved.Rows);
            Assert.Equal(0.3m, Convert.ToDecimal(saved.Rows[0]["SELFRATE"]));
        }

        /// <summary>
        /// Medicare class, drug and drug detail rows are inserted with SQL and linked through
        /// MEDICARETYPE and LEECHDOMNO; the detail code is the drug number plus "01". Both searches
        /// are given the full detail code and must return exactly this detail.
        /// </summary>
        [Fact]
        public void DrugIsFoundByItsExactDetailCodeInTheDrugSearchAndInTheSearchOfItsClass()
        {
            string k = Key();
            string detailNo = "YP" + k + "01";
            ServerFixture.Put("INSERT INTO T_MEDICARE_CLASS (MEDICAREID,MEDICARECLASS) VALUES (@P0,'甲类')", "M" + k);
            ServerFixture.Put("INSERT INTO T_CODEX (LEECHDOMNO,CURRENCYNAME,LEECHDOMCLASS,SPELLNO) VALUES (@P0,@P1,'西药','AMXL')", "YP" + k, "阿莫西林" + k);
            ServerFixture.Put("INSERT INTO T_CODEX_DETAIL (LEECHDOMDETAILNO,LEECHDOMNO,TRADENAME,MEDICARETYPE,STOPFLAG) VALUES (@P0,@P1,@P2,@P3,0)",
                detailNo, "YP" + k, "阿莫西林胶囊" + k, "M" + k);
            CodexChildFacade codex = server.Get<CodexChildFacade>();

            DataTable found = codex.FindAllCodex(detailNo).Tables[0];
            Assert.Single(found.Rows);
            // In this search LEECHDOMNAME must carry the detail's TRADENAME.
            Assert.Equal("阿莫西林胶囊" + k, found.Rows[0]["LEECHDOMNAME"]);
            found = codex.FindAllByLeechdomClass("西药", detailNo).Tables[0];
            Assert.Single(found.Rows);
            // In the class search LEECHDOMNO must hold the detail code, not the drug number the
            // detail was inserted under.
            Assert.Equal(detailNo, found.Rows[0]["LEECHDOMNO"]);
        }

        /// <summary>
        /// Two groups of two items each are inserted in separate calls, every item carrying the
        /// placeholder main id "new". The main id found for group A must bring back both of A's
        /// items and none of B's.
        /// </summary>
        [Fact]
        public void BatchOrderIsFoundByItsMainIdWithAllItsItems()
        {
            string k = Key();
            BatMedOrdFacade orders = server.Get<BatMedOrdFacade>();
            foreach (string name in new[] { "A" + k, "B" + k })
            {
                BatMedOrdData group = new BatMedOrdData();
                // BATMEDORDID X and Y, along with ITEMNO item plus k, keep the two rows of one
                // group apart.
                foreach (string item in new[] { "X", "Y" })
                    Row(group, "C_BATMEDORD", "BATMEDORDID", item, "BATMEDORDMAINID", "new", "BATMEDORD", name, "ITEMNO", item + k, "MEDORDTYPE", "医嘱术语",
                        "MEDORD", item + name, "OWER", "全院");
                orders.insertEntity(group);
            }
            // FindBatMedOrdName must list group A with its assigned main id.
            string mainId = orders.FindBatMedOrdName().Tables["C_BATMEDORD"].Select("BATMEDORD='A" + k + "'")[0]["BATMEDORDMAINID"].ToString();

            DataTable found = orders.FindByPrimaryKey(mainId).Tables["C_BATMEDORD"];
            Assert.Equal(2, found.Rows.Count);
            Assert.Equal(2, found.Select("BATMEDORD='A" + k + "'").Length);
        }

        /// <summary>
        /// The page is stored with stay mark 2 and found by its stay id alone. After it is deleted
        /// through updateEntity, a lookup by the key of stay id and mark 2 must find nothing.
        /// </summary>
        [Fact]
        public void FirstPageIsFoundByItsStayIdAloneAndDeletedThroughUpdateEntity()
        {
            string inhosId = "FD" + Key();
            ServerFixture.Put("INSERT INTO E_PATHOLOGICALFIRSTPAGE (INHOSID,CURRENTINHOSMARK,ISPIGEONHOLE) VALUES (@P0,2,0)", inhosId);
            EPathologicalFirstPageFacade pages = server.Get<EPathologicalFirstPageFacade>();

            // The cast to object selects the FindByPrimaryKey overload that takes a single key
            // value rather than an ArrayList key list.
            DataSet page = pages.FindByPrimaryKey((object)inhosId);
            DataTable found = page.Tables["E_PATHOLOGICALFIRSTPAGE"];
            Assert.Single(found.Rows);
            Assert.Equal(2, Convert.ToInt32(found.Rows[0]["CURRENTINHOSMARK"]));

            // updateEntity saves the self-reported disease table of the same DataSet too: it goes along empty.
            page.Merge(new EZkzbinfoData());
            // Delete marks the found row Deleted, so updateEntity receives it as a removal.
            found.Rows[0].Delete();
            pages.updateEntity(page);
            Assert.Empty(pages.FindByPrimaryKey(new ArrayList { inhosId, 2 }).Tables["E_PATHOLOGICALFIRSTPAGE"].Rows);
        }

        /// <summary>
        /// The two rows share CHECKITEMID and differ in CHECKITEMMARK. They are written with
        /// updateEntity, which here receives only added rows.
        /// </summary>
        [Fact]
        public void CheckItemMarksOfOneIdAreLoadedByTheKeyListAndDeletedTogether()
        {
            string id = "CI" + Key();
            ECheckItemData items = new ECheckItemData();
            Row(items, "E_CHECKITEM", "CHECKITEMID", id, "CHECKITEMMARK", "0", "CHECKITEM", "血常规" + id, "CHECKITEMTYPE", "申请单");
            Row(items, "E_CHECKITEM", "CHECKITEMID", id, "CHECKITEMMARK", "1", "CHECKITEM", "血常规" + id, "CHECKITEMTYPE", "报告单");
            ECheckItemFacade checkItems = server.Get<ECheckItemFacade>();
            checkItems.updateEntity(items);

            // A one-element ArrayList loads every mark of the id, and the test expects both rows.
            DataSet loaded = checkItems.FindByPrimaryKey(new ArrayList { id });
            Assert.Equal(2, loaded.Tables["E_CHECKITEM"].Rows.Count);
            // The loaded rows are passed unchanged, not marked Deleted, yet both must be gone
            // afterwards.
            checkItems.deleteEntity(loaded);
            Assert.Empty(checkItems.FindByPrimaryKey((object)id).Tables["E_CHECKITEM"].Rows);
        }

        /// <summary>
        /// Two stays each get a patient, a stay record and a settlement record, and no discharge
        /// record; only stay A gets a first page, stamped at 10:00 on the chosen day. The query
        /// must return stay A exactly once.
        /// </summary>
        [Fact]
        public void FirstPagesOfAnOperatorDateRangeWithNoDischargeComeWithTheirOwnStayAndSettlementOnly()
        {
            string k = "FO" + Key();
            DateTime day = new DateTime(2001, 3, 14, 10, 0, 0);
            foreach (string stay in new[] { "A" + k, "B" + k })
            {
                ServerFixture.Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,@P1)", stay, "病人" + stay);
                ServerFixture.Put("INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,INHOSTIMES,DIAGNOSEID) VALUES (@P0,1,1,@P0)", stay);
                ServerFixture.Put("INSERT INTO H_BALANCE_RECORD (INHOSID,CURRENTINHOSMARK,OPERATETYPE) VALUES (@P0,1,1)", stay);
            }
            ServerFixture.Put("INSERT INTO E_PATHOLOGICALFIRSTPAGE (INHOSID,CURRENTINHOSMARK,ISPIGEONHOLE,OPERATORDATETIME) VALUES (@P0,1,0,@P1)", "A" + k, day);

            // Both bounds are day.Date, midnight of that day, and the test expects the page
            // stamped at 10:00 to fall inside that range.
            DataTable pages = server.Get<EPathologicalFirstPageFacade>().FindFirstPagePatientInfoByDateTime_Ops(day.Date, day.Date).Tables["E_PATHOLOGICALFIRSTPAGE"];
            Assert.Single(pages.Rows);
            Assert.Equal("A" + k, pages.Rows[0]["INHOSID"]);
        }

        /// <summary>
        /// The office, patient and discharge record are inserted with SQL. The shelf row is then
        /// stored through the facade with archive A3 and frame F2.
        /// </summary>
        [Fact]
        public void ArchivedCaseIsFoundByItsStayIdWithItsShelfAndStayMark()
        {
            string k = Key();
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "Q" + k, "外科" + k);
            ServerFixture.Put("INSERT INTO T_PATIENT_INFO (DIAGNOSEID,PATIENTNAME) VALUES (@P0,@P1)", "D" + k, "归档病人" + k);
            ServerFixture.Put("INSERT INTO H_LEAVEHOS_RECORD (INHOSID,CURRENTINHOSMARK,INHOSTIMES,DIAGNOSEID,CASEID,INHOSOFFICEID,ENTERHOSDATE,LEAVEHOSDATE) VALUES (@P0,1,1,@P1,@P2,@P3,@P4,@P5)",
                "PI" + k, "D" + k, "C" + k, "Q" + k, DateTime.Today.AddDays(-5), DateTime.Today);
            EPathologicalInstorageData shelf = new EPathologicalInstorageData();
            Row(shelf, "E_PATHOLOGICAL_INSTORAGE", "INHOSID", "PI" + k, "CURRENTINHOSMARK", 1, "CASENUMBER", "C" + k, "ARCHIVES", "A3",
                "FRAME", "F2", "INSTORAGEOPTIME", DateTime.Now, "INSTORAGEOPID", "0001", "STORAGEMARK", 1);
            EPathologicalInstorageFacade archive = server.Get<EPathologicalInstorageFacade>();
            archive.insertEntity(shelf);

            ArrayList repeated;
            // The query gets today as both date bounds, three numbers and the stay id, and it
            // returns a list through the out parameter. That list must be empty, and the single
            // row found must carry the archive and stay mark 1.
            DataTable found = archive.QueryPathologicalInstorageInfoCommon(DateTime.Today, DateTime.Today, 0, 1, 20, "PI" + k, out repeated).Tables["E_PATHOLOGICAL_INSTORAGE"];
            Assert.Single(found.Rows);
            Assert.Equal("A3", found.Rows[0]["ARCHIVES"]);
            Assert.Equal(1, Convert.ToInt32(found.Rows[0]["CURRENTINHOSMARK"]));
            Assert.Empty(repeated);
        }

        /// <summary>
        /// The executing office is part of the order link's key. After it is changed and saved, the
        /// old pair of order and office must be gone and the new pair must be stored once.
        /// </summary>
        [Fact]
        public void ExecutingOfficeOfAnOrderIsChangedAndStoredInPlaceOfTheOldOne()
        {
            string k = Key();
            MedordOfficeData input = new MedordOfficeData();
            Row(input, "S_MEDORD_OFFICE", "MEDORDID", "Y" + k, "EXECOFFICEID", "E" + k);
            MedordOfficeFacade offices = server.Get<MedordOfficeFacade>();
            offices.insertEntity(input);

            DataSet stored = offices.FindByPrimaryKey(new ArrayList { "Y" + k, "E" + k });
            Assert.Single(stored.Tables["S_MEDORD_OFFICE"].Rows);
            // Changing a key column leaves the row Modified, with the old values kept as the row's
            // original version.
            stored.Tables["S_MEDORD_OFFICE"].Rows[0]["EXECOFFICEID"] = "F" + k;
            offices.updateEntity(stored);

            Assert.Empty(offices.FindByPrimaryKey(new ArrayList { "Y" + k, "E" + k }).Tables["S_MEDORD_OFFICE"].Rows);
            Assert.Single(offices.FindByPrimaryKey(new ArrayList { "Y" + k, "F" + k }).Tables["S_MEDORD_OFFICE"].Rows);
        }

        /// <summary>
        /// The glasses entry is inserted with spelling and custom codes, and then only its retail
        /// price is edited. After the save, both codes must still read as they were inserted.
        /// </summary>
        [Fact]
        public void GlassesKeepTheirSpellingAndCustomCodesWhenTheirPriceIsEdited()
        {
            string k = Key();
            GlassesCodexData input = new GlassesCodexData();
            Row(input, "O_GLASSESCODEX", "ID", "new", "NAME", "镜架" + k, "BRAND", "明月", "SPELLNO", "JJ" + k, "CUSTOMNO", "C" + k, "RETAILPRICE", 100m);
            GlassesCodexFacade glasses = server.Get<GlassesCodexFacade>();
            glasses.insertEntity(input);
            object id = glasses.FindAll().Tables["O_GLASSESCODEX"].Select("NAME='镜架" + k + "'")[0]["ID"];

            DataSet stored = glasses.FindByPrimaryKey(id);
            stored.Tables["O_GLASSESCODEX"].Rows[0]["RETAILPRICE"] = 120m;
            glasses.updateEntity(stored);

            // The id object is formatted into the filter by string concatenation.
            DataRow saved = glasses.FindAll().Tables["O_GLASSESCODEX"].Select("ID='" + id + "'")[0];
            Assert.Equal(120m, Convert.ToDecimal(saved["RETAILPRICE"]));
            Assert.Equal("JJ" + k, saved["SPELLNO"]);
            Assert.Equal("C" + k, saved["CUSTOMNO"]);
        }

        /// <summary>
        /// PARENTID 0 and HASCHILD 0 make this a top-level office without sub-offices. It is found
        /// through a where clause on OFFICE, renamed, and read back by its assigned id.
        /// </summary>
        [Fact]
        public void TopLevelOfficeWithoutSubOfficesIsRenamedAndReadBack()
        {
            string name = "口腔科" + Key();
            OfficeData input = new OfficeData();
            Row(input, "T_OFFICE", "OFFICEID", "new", "CODENO", "K" + Key(), "OFFICE", name, "OFFICETYPE", "临床", "DEPARTMENT", name,
                "PARENTID", 0m, "HASCHILD", 0m);
            OfficeFacade offices = server.Get<OfficeFacade>();
            offices.insertEntity(input);

            DataSet found = offices.FindByCustom("OFFICE='" + name + "'");
            Assert.Single(found.Tables["T_OFFICE"].Rows);
            string officeId = found.Tables["T_OFFICE"].Rows[0]["OFFICEID"].ToString();
            found.Tables["T_OFFICE"].Rows[0]["OFFICE"] = name + "门诊";
            offices.updateEntity(found);
            Assert.Equal(name + "门诊", offices.FindByPrimaryKey(officeId).Tables["T_OFFICE"].Rows[0]["OFFICE"]);
        }

        /// <summary>
        /// The same key-change check as for order links, here for the link between an operation and
        /// its executing office.
        /// </summary>
        [Fact]
        public void OperationMovedToAnotherExecutingOfficeIsFoundThereOnly()
        {
            string k = Key();
            OpsOfficeData input = new OpsOfficeData();
            Row(input, "S_OPS_OFFICE", "OPSID", "S" + k, "EXECOFFICEID", "A" + k);
            OpsOfficeFacade mappings = server.Get<OpsOfficeFacade>();
            mappings.insertEntity(input);

            DataSet found = mappings.FindByPrimaryKey(new ArrayList { "S" + k, "A" + k });
            found.Tables["S_OPS_OFFICE"].Rows[0]["EXECOFFICEID"] = "B" + k;
            mappings.updateEntity(found);
            Assert.Empty(mappings.FindByPrimaryKey(new ArrayList { "S" + k, "A" + k }).Tables["S_OPS_OFFICE"].Rows);
            Assert.Single(mappings.FindByPrimaryKey(new ArrayList { "S" + k, "B" + k }).Tables["S_OPS_OFFICE"].Rows);
        }

        /// <summary>
        /// The grade is stored as an entity and must read back the same through the single-key
        /// lookup and through a where clause.
        /// </summary>
        [Fact]
        public void AntimicrobialGradeOfADrugIsReadBackByItsDrugAndByAWhereClause()
        {
            string drug = "D" + Key();
            OperleveandautimicrobialData grade = new OperleveandautimicrobialData();
            grade.Leechdomdetailno = drug;
            grade.Firstclass = "限制使用";
            grade.Editpeople = "王药师";
            grade.Edittime = DateTime.Today;
            OperleveandautimicrobialFacade grades = server.Get<OperleveandautimicrobialFacade>();
            grades.Insert(grade);

            Assert.Equal("限制使用", grades.GetByPrimaryKey(drug).Firstclass);
            EntityList<OperleveandautimicrobialData> listed = grades.Get("LEECHDOMDETAILNO='" + drug + "'");
            Assert.Single(listed);
            Assert.Equal("限制使用", listed[0].Firstclass);
        }

        /// <summary>
        /// Update must report one affected row, and the read-back must show the new value.
        /// </summary>
        [Fact]
        public void HashConfigValueIsChangedAndReadBack()
        {
            string id = "H" + Key();
            SHashconfigData entry = new SHashconfigData();
            entry.Sid = id;
            entry.Skey = "K" + id;
            entry.Svalue = "1";
            SHashconfigFacade configs = server.Get<SHashconfigFacade>();
            configs.Insert(entry);

            SHashconfigData stored = configs.Get("SID='" + id + "'")[0];
            stored.Svalue = "2";
            Assert.Equal(1, configs.Update(stored));
            Assert.Equal("2", configs.Get("SID='" + id + "'")[0].Svalue);
        }

        /// <summary>
        /// Delete must report one affected row, and a later where-clause search must find nothing.
        /// </summary>
        [Fact]
        public void HashConfigEntryIsDeletedAndNoLongerFound()
        {
            string id = "H" + Key();
            SHashconfigData entry = new SHashconfigData();
            entry.Sid = id;
            entry.Skey = "K" + id;
            entry.Svalue = "1";
            SHashconfigFacade configs = server.Get<SHashconfigFacade>();
            configs.Insert(entry);

            Assert.Equal(1, configs.Delete(configs.Get("SID='" + id + "'")[0]));
            Assert.Empty(configs.Get("SID='" + id + "'"));
        }

        /// <summary>
        /// The link is first saved through updateEntity as an added row. Then the item part of its
        /// key is changed from I1 to I2 and saved, after which the link must be found only under
        /// I2.
        /// </summary>
        [Fact]
        public void SummaryOfficeLinkMovedToAnotherItemIsFoundUnderTheNewItem()
        {
            string office = "S" + Key();
            SummaryOfficeData links = new SummaryOfficeData();
            Row(links, "D_SUMMARY_OFFICE", "EXECOFFICEID", office, "ITEMID", "I1");
            SummaryOfficeFacade summaryOffices = server.Get<SummaryOfficeFacade>();
            summaryOffices.updateEntity(links);

            DataSet found = summaryOffices.FindByPrimaryKey(new ArrayList { office, "I1" });
            found.Tables["D_SUMMARY_OFFICE"].Rows[0]["ITEMID"] = "I2";
            summaryOffices.updateEntity(found);

            Assert.Empty(summaryOffices.FindByPrimaryKey(new ArrayList { office, "I1" }).Tables["D_SUMMARY_OFFICE"].Rows);
            Assert.Single(summaryOffices.FindByPrimaryKey(new ArrayList { office, "I2" }).Tables["D_SUMMARY_OFFICE"].Rows);
        }

        /// <summary>
        /// The item is stored with SUMMARY "治疗费", and the clinic search is given "治疗", the start of
        /// that value, plus the item's unique code. It must list exactly this item.
        /// </summary>
        [Fact]
        public void OutpatientChargeItemIsListedAmongTheClinicItemsOfItsClass()
        {
            string code = "MZ" + Key();
            ChargeItemData input = new ChargeItemData();
            Row(input, "D_SUMMARY_INFO", "ITEMID", "new", "CODENO", code, "CHARGEITEM", "换药" + code, "SUMMARY", "治疗费", "UNIT", "次", "UNITPRICE", 8m, "TYPE", 0, "STOPFLAG", 0);
            server.Get<ChargeItemFacade>().insertEntity(input);

            DataTable clinic = server.Get<SummaryInfoFacade>().Get_ClinicSummaryInfoByClass("治疗", code).Tables[0];
            Assert.Single(clinic.Rows);
            Assert.Equal("换药" + code, clinic.Rows[0]["CHARGEITEM"]);
        }

        /// <summary>
        /// A config row is inserted with ISUSEABLE '0'. After H_INHOSRECORDCONFIG is initialised,
        /// the row must still exist and ISUSEABLE must read "1".
        /// </summary>
        [Fact]
        public void SystemInitialisationKeepsTheInpatientRecordConfigAndMakesItUsable()
        {
            string field = "F" + Key();
            ServerFixture.Put("INSERT INTO H_INHOSRECORDCONFIG (FIELDNAME,DISPNAME,ISUSEABLE) VALUES (@P0,'床号','0')", field);

            Assert.Equal("0", server.Get<SysInitialFacade>().DealSysInitial("", "H_INHOSRECORDCONFIG", 0));
            DataRow[] kept = server.Get<InHosRecordConfigFacade>().GetAll().Tables[0].Select("FIELDNAME='" + field + "'");
            Assert.Single(kept);
            Assert.Equal("1", kept[0]["ISUSEABLE"]);
        }

        /// <summary>
        /// Two order sets, A and B, share one office and one order type. The rows store the office
        /// and type ids, but the search passes their names, so the lookup must resolve those names
        /// through the T_OFFICE and C_MEDORDTYPE rows inserted here. Searching for the code of A
        /// must return only A.
        /// </summary>
        [Fact]
        public void OrderSetsOfAnOfficeAndOrderTypeAreNarrowedToTheCodeSearchedFor()
        {
            string k = Key();
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P1)", "Q" + k, "内科" + k);
            ServerFixture.Put("INSERT INTO C_MEDORDTYPE (TYPEID,MEDORDTYPE) VALUES (@P0,@P1)", "T" + k, "西药" + k);
            // SUMMARYID holds the order type id, T plus k.
            foreach (string set in new[] { "A", "B" })
                ServerFixture.Put("INSERT INTO S_UNITE_CHARGE (UNITECODE,UNITENAME,EXECOFFICEID,SUMMARYID,USINGSUBSYS,UNITECLASS) VALUES (@P0,@P1,@P2,@P3,'全部',0)",
                    set + k, "组套" + set + k, "Q" + k, "T" + k);

            DataTable sets = server.Get<SUniteChargeFacade>().GetUniteCodeByRecipeTypeExecOffice("A" + k, "门诊", "西药" + k, "内科" + k).Tables["S_UNITE_CHARGE"];
            Assert.Single(sets.Rows);
            Assert.Equal("A" + k, sets.Rows[0]["UNITECODE"]);
        }

        /// <summary>
        /// The bed has an empty ROLLITEM. The whole FindByOffice result is passed to deleteEntity
        /// with its rows unchanged, and the office must then list no beds.
        /// </summary>
        [Fact]
        public void BedWithoutChargeItemsIsDeleted()
        {
            string office = "W" + Key();
            TOfficeData ward = new TOfficeData();
            ward.Officeid = office;
            ward.Office = "外科病区" + office;
            ward.Bedamount = 0;
            server.Get<TOfficeFacade>().Insert(ward);
            BedFileData input = new BedFileData();
            Row(input, "H_BED_FILE", "OFFICEID", office, "BEDID", "01", "BEDSTATE", 1m, "BEDISUSE", 0m, "ROLLITEM", "");
            BedFileFacade beds = server.Get<BedFileFacade>();
            beds.insertEntity(input);

            beds.deleteEntity(beds.FindByOffice(office));
            Assert.Empty(beds.FindByOffice(office).Tables[0].Rows);
        }

        /// <summary>
        /// The business-midst row is found with only its period as the key, through the
        /// single-object overload.
        /// </summary>
        [Fact]
        public void BusinessMidstRowsOfAPeriodAreFoundByThePeriodAlone()
        {
            string period = "P" + Key();
            ServerFixture.Put("INSERT INTO T_BUSINESS_MIDST (PERIOD,OFFICEID,LEECHDOMNO,BATCHSERIAL,INAMOUNT) VALUES (@P0,'K1','D1','B1',3)", period);

            DataTable found = server.Get<BusinessMidstFacade>().FindByPrimaryKey((object)period).Tables["T_BUSINESS_MIDST"];
            Assert.Single(found.Rows);
            Assert.Equal(3m, Convert.ToDecimal(found.Rows[0]["INAMOUNT"]));
        }

        /// <summary>
        /// The report is loaded and passed to updateEntity without edits, and its SUMMARY must read
        /// as inserted afterwards.
        /// </summary>
        [Fact]
        public void CheckRequisitionReportSavedWithoutChangesIsLeftAsItIs()
        {
            string bill = "B" + Key();
            ServerFixture.Put("INSERT INTO E_CHECKREQUISITIONREPORT (BILLID,CHECKTYPE,DETAILACCOUNTID,SUMMARY) VALUES (@P0,'申请单','A1','未打印')", bill);
            ECheckRequisitionReportFacade reports = server.Get<ECheckRequisitionReportFacade>();

            reports.updateEntity(reports.FindByPrimaryKey((object)bill));
            Assert.Equal("未打印", reports.FindByPrimaryKey((object)bill).Tables["E_CHECKREQUISITIONREPORT"].Rows[0]["SUMMARY"]);
        }

        /// <summary>
        /// The assertion reads the DataSet that was passed to updateEntity rather than a fresh
        /// load, so it checks that saving unchanged rows completes and leaves the loaded row in
        /// place.
        /// </summary>
        [Fact]
        public void ExamineStagesSavedWithoutChangesAreFoundByTheirOffice()
        {
            string office = "E" + Key();
            ServerFixture.Put("INSERT INTO T_EXAMINE (OFFICEID,EXAMINENAME,EXAMINELOC) VALUES (@P0,'初审','1')", office);
            ExamineFacade stages = server.Get<ExamineFacade>();

            DataSet found = stages.FindByPrimaryKey(office);
            stages.updateEntity(found);
            Assert.Equal("初审", found.Tables["T_EXAMINE"].Rows[0]["EXAMINENAME"]);
        }

        /// <summary>
        /// The same key-change check, here for the link between an operator and an office, with
        /// both offices inserted first.
        /// </summary>
        [Fact]
        public void OperatorMovedToAnotherOfficeIsFoundThereOnly()
        {
            string k = Key();
            foreach (string office in new[] { "A" + k, "B" + k })
                ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P0)", office);
            DataSet input = new OfficeAttachData();
            Row(input, "T_OFFICEATTACH", "OPERATORID", "P" + k, "OFFICEID", "A" + k);
            OfficeAttachFacade links = server.Get<OfficeAttachFacade>();
            links.insertEntity(input);

            DataSet found = links.FindByPrimaryKey(new ArrayList { "P" + k, "A" + k });
            found.Tables["T_OFFICEATTACH"].Rows[0]["OFFICEID"] = "B" + k;
            links.updateEntity(found);
            Assert.Empty(links.FindByPrimaryKey(new ArrayList { "P" + k, "A" + k }).Tables["T_OFFICEATTACH"].Rows);
            Assert.Single(links.FindByPrimaryKey(new ArrayList { "P" + k, "B" + k }).Tables["T_OFFICEATTACH"].Rows);
        }

        /// <summary>
        /// As with the examine stages, the assertion reads the DataSet that was passed to
        /// updateEntity; FindByPrimaryKey is given the operator id alone, as a string.
        /// </summary>
        [Fact]
        public void OfficeLinksOfAnOperatorSavedWithoutChangesAreFoundByTheOperator()
        {
            string k = Key();
            ServerFixture.Put("INSERT INTO T_OFFICE (OFFICEID,OFFICE) VALUES (@P0,@P0)", "A" + k);
            ServerFixture.Put("INSERT INTO T_OFFICEATTACH (OPERATORID,OFFICEID) VALUES (@P0,@P1)", "P" + k, "A" + k);
            OfficeAttachFacade links = server.Get<OfficeAttachFacade>();

            DataSet found = links.FindByPrimaryKey("P" + k);
            links.updateEntity(found);
            Assert.Equal("A" + k, found.Tables["T_OFFICEATTACH"].Rows[0]["OFFICEID"]);
        }

        /// <summary>
        /// Saving the full, unedited FindAll result must leave the inserted action as the single
        /// row with its code and its name unchanged.
        /// </summary>
        [Fact]
        public void SpiceActionSavedWithoutChangesStaysAsItWas()
        {
            string code = "S" + Key();
            SpiceActionData input = new SpiceActionData();
            Row(input, "T_SPICEACTION", "ACTIONID", "new", "SPICEACTION", "先煎", "CODENO", code);
            SpiceActionFacade actions = server.Get<SpiceActionFacade>();
            actions.insertEntity(input);

            actions.updateEntity(actions.FindAll());
            DataRow[] kept = actions.FindAll().Tables["T_SPICEACTION"].Select("CODENO='" + code + "'");
            Assert.Single(kept);
            Assert.Equal("先煎", kept[0]["SPICEACTION"]);
        }
    }
}
