/*
 * Writes each row of the E_PATHOLOGICALFIRSTPAGE table in a caller-supplied DataSet into the
 * database table of the same name, using one parameterized INSERT. insertEntity builds a single
 * SqlStruct that holds the statement text and a ParamFields array naming every @ placeholder. It
 * then passes that same SqlStruct, together with each DataRow in turn, to data.ExecuteNonQuery.
 * Rows are sent one at a time in the order of the Rows collection, and the first row that returns
 * a count of zero stops the loop. Any exception raised in the method leaves it wrapped in a
 * LogonException that keeps the original exception as its inner exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 病案首页主表
    /// </summary>
    public partial class EPathologicalFirstPageDAO_FENNETIX : IEntityDAO
    {
        #region IEntityDAO 成员

        /// <summary>
        /// 新增病案首页主表
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The try covers both building the statement and the whole insert loop, so a failure
            // at any stage reaches the single catch below. That includes a missing table, a null
            // DataSet, an exception from ExecuteNonQuery and the zero-count check. Rows handled
            // before the failing row have already gone through ExecuteNonQuery, and nothing in
            // this method undoes them. A caller that needs all rows or none must arrange that
            // around this call, not rely on the exception.
            try
            {
                // One SqlStruct is built per call and shared by every row in the loop; only the
                // DataRow passed alongside it changes between executions. The statement text and
                // the parameter list are therefore set up once, however many rows the table holds.
                // Any change to the SQL or the parameters below affects every row written by this
                // method in the same way.
                SqlStruct insert = new SqlStruct();
                // The column list and the VALUES list match position by position: the n-th column
                // receives the n-th placeholder, and each placeholder is the column name with an @
                // in front. Adding, removing or reordering a column means editing both lists in
                // step and adding a matching ParamField entry below. Numbered groups repeat a
                // field set per slot: LEAVEHOSDIAGNOSE, LEAVEHOSSCENE, ICD_10CODE and STARCODE for
                // _0 to _8, SYNDROME _0 to _4, the ten operation fields from OPSHANDLENO to
                // NARCOSISDOCTOR for _0 to _4, and OPSDAYS _0 to _4. Stray spaces inside either
                // list make no difference to the SQL.
                insert.SqlString = "INSERT INTO E_PATHOLOGICALFIRSTPAGE " +
                    "(INHOSID,CURRENTINHOSMARK,CHARGETYPEID,CTNO,PHOTOGRAPHNO,DIENO,LEAVEHOSDATE,LEAVEOFFICE,LEAVEDISEASEOFFICE,INHOSDAYS,CLINICDIAGNOSE," +
                    "CLINICDIAGNOSENO,INHOSSCENE,INHOSDIAGNOSE,INHOSDIAGNOSENO,INHOSDIAGNOSEDATE,HERDOCDIAGNOSE,SEMIOTICS,LEAVEHOSDIAGNOSE_0," +
                    "LEAVEHOSSCENE_0,ICD_10CODE_0,STARCODE_0,LEAVEHOSDIAGNOSE_1,LEAVEHOSSCENE_1,ICD_10CODE_1,STARCODE_1,LEAVEHOSDIAGNOSE_2," +
                    "LEAVEHOSSCENE_2,ICD_10CODE_2,STARCODE_2,LEAVEHOSDIAGNOSE_3,LEAVEHOSSCENE_3,ICD_10CODE_3,STARCODE_3,LEAVEHOSDIAGNOSE_4," +
                    "LEAVEHOSSCENE_4,ICD_10CODE_4,STARCODE_4,LEAVEHOSDIAGNOSE_5,LEAVEHOSSCENE_5,ICD_10CODE_5,STARCODE_5,LEAVEHOSDIAGNOSE_6,LEAVEHOSSCENE_6," +
                    "ICD_10CODE_6,STARCODE_6,LEAVEHOSDIAGNOSE_7,LEAVEHOSSCENE_7,ICD_10CODE_7,STARCODE_7,LEAVEHOSDIAGNOSE_8,LEAVEHOSSCENE_8,ICD_10CODE_8,STARCODE_8," +
                    "SYNDROME_0,SYNDROME_1,SYNDROME_2,SYNDROME_3,SYNDROME_4,PATHOLOGYNO,PATHOLOGYDIAGNOSENO," +
                    "PATHOLOGYDIAGNODE,OUTERFACTOR,MEDEXCITABLE,HBSAG,HCV_AB,HIV_AB,ACCORDCLIOUT,ACCORDINOUT,ACCORDOPERABEGINEND,ACCORDCLIPATH," +
                    "ACCORDRADPATH,OPSHANDLENO_0,OPSDATE_0,OPSHANDLENAME_0,OPSDOCTOR_0,FIRSTASSISTANT_0,SECONDASSISTANT_0,NARCOSISWAY_0,CUT_0," +
                    "CLOSEUP_0,NARCOSISDOCTOR_0,OPSHANDLENO_1,OPSDATE_1,OPSHANDLENAME_1,OPSDOCTOR_1,FIRSTASSISTANT_1,SECONDASSISTANT_1,NARCOSISWAY_1," +
                    "CUT_1,CLOSEUP_1,NARCOSISDOCTOR_1,OPSHANDLENO_2,OPSDATE_2,OPSHANDLENAME_2,OPSDOCTOR_2,FIRSTASSISTANT_2,SECONDASSISTANT_2,NARCOSISWAY_2," +
                    "CUT_2,CLOSEUP_2,NARCOSISDOCTOR_2,OPSHANDLENO_3,OPSDATE_3,OPSHANDLENAME_3,OPSDOCTOR_3,FIRSTASSISTANT_3,SECONDASSISTANT_3,NARCOSISWAY_3," +
                    "CUT_3,CLOSEUP_3,NARCOSISDOCTOR_3,OPSHANDLENO_4,OPSDATE_4,OPSHANDLENAME_4,OPSDOCTOR_4,FIRSTASSISTANT_4,SECONDASSISTANT_4,NARCOSISWAY_4," +
                    "CUT_4,CLOSEUP_4,NARCOSISDOCTOR_4,AUTOPSY,ACCORDFIRSTOPS,SALVECOUNT,SUCCESCOUNT,WITHDIAGNOSE,LIMITWITHDIAGNOSE,TRANSBLOODTYPE," +
                    "TRANSBLOODREFLECT,RH,REDCELL,BLOODPLATELET,BLOODPLASMA,WHOLEBLOOD,BLOODOTHER" +
                    ",OFFICEDIRECTOR,INHOSDOCTOR,STUDYDOCTOR,CODINGMAN,GRADUATEPRACTICEDOCTOR,PRACTICEDOCTOR,QUALITYDOCTOR, QUALITYNURSE," +
                    "DIRCASSIDOCTOR,QUALITYPATHOLOGICAL,DEMOPATHOLOGICAL,CLIHERDOCDIADIRILL,CLIHERDOCDIADIRATTESTATION," +
                    "INHOSHERDOCDIADIRILL,INHOSHERDOCDIADIRATTESTATION,OUTHOSHERDOCDIADIRILL,OUTHOSHERDOCDIADIRATTESTATION," +
                    "HERDOCBOTHILLNAME,HERDOCBOTHILLSEMIOTICS,HERDOCLAPSETO,VERACITYARGUE,VERACITYCURE,VERACITYMED,ACCORDCLIOUTHERDOC," +
                    "ACCORDINOUTHERDOC,OPERATORID,OPERATORDATETIME,ISPIGEONHOLE,PIGEONHOLEOPERATOR,PIGEONHOLEDATE,ISOUTHOS,SUPERIORDOCTOR," +
                    "CHARGEBED,CHARGENURSE,CHARGEWESTMED,CHARGEMIDMED,CHARGECHINESEMED,CHARGERADIA,CHARGEASSAY,CHARGEOXYGEN,CHARGEBLOOD,CHARGEDIAGNOSE," +
                    "CHARGEOPS,CHARGEACCOUCHE,CHARGECHECK,CHARGENARCOSIS,CHARGEBABA,CHARGEACCOMPANYBED,CHARGEOTHER,STANDBY,COMEHOSDOCTOR,DIEDATE," +
                    "DISEASEOFFICE,TURNOFFICE,ENTERHOSDATE,ENTEROFFICEDATE,CASEID,DIEDCASE,DIEDDATETIMEOFINHOS,ORIGINOFLEAVEHOS,INHOSDIAGNOSE_1," +
                    "INHOSDIAGNOSE_2,INHOSDIAGNOSE_3,CHARGEDOCTOR,CHARGEDOCTORID,LEAVEOFFICEID,ENTERHOSOFFICE,CLINICDOCTOR,ADDRESS,OUTERFACTORICD,CHARGETREATMENT," +
                    "FETUS,OPSDAYS_0,OPSDAYS_1,OPSDAYS_2,OPSDAYS_3,OPSDAYS_4,CHARGETYPEIDID) " +
                    "VALUES (@INHOSID,@CURRENTINHOSMARK,@CHARGETYPEID,@CTNO,@PHOTOGRAPHNO,@DIENO,@LEAVEHOSDATE,@LEAVEOFFICE,@LEAVEDISEASEOFFICE,@INHOSDAYS," +
                    "@CLINICDIAGNOSE,@CLINICDIAGNOSENO,@INHOSSCENE,@INHOSDIAGNOSE,@INHOSDIAGNOSENO,@INHOSDIAGNOSEDATE,@HERDOCDIAGNOSE,@SEMIOTICS,@LEAVEHOSDIAGNOSE_0," +
                    "@LEAVEHOSSCENE_0,@ICD_10CODE_0,@STARCODE_0,@LEAVEHOSDIAGNOSE_1,@LEAVEHOSSCENE_1,@ICD_10CODE_1,@STARCODE_1,@LEAVEHOSDIAGNOSE_2," +
                    "@LEAVEHOSSCENE_2,@ICD_10CODE_2,@STARCODE_2,@LEAVEHOSDIAGNOSE_3,@LEAVEHOSSCENE_3,@ICD_10CODE_3,@STARCODE_3,@LEAVEHOSDIAGNOSE_4,@LEAVEHOSSCENE_4," +
                    "@ICD_10CODE_4,@STARCODE_4,@LEAVEHOSDIAGNOSE_5,@LEAVEHOSSCENE_5,@ICD_10CODE_5,@STARCODE_5,@LEAVEHOSDIAGNOSE_6,@LEAVEHOSSCENE_6,@ICD_10CODE_6," +
                    "@STARCODE_6,@LEAVEHOSDIAGNOSE_7,@LEAVEHOSSCENE_7,@ICD_10CODE_7,@STARCODE_7,@LEAVEHOSDIAGNOSE_8,@LEAVEHOSSCENE_8,@ICD_10CODE_8,@STARCODE_8," +
                    "@SYNDROME_0,@SYNDROME_1,@SYNDROME_2,@SYNDROME_3,@SYNDROME_4,@PATHOLOGYNO,@PATHOLOGYDIAGNOSENO,@PATHOLOGYDIAGNODE,@OUTERFACTOR,@MEDEXCITABLE," +
                    "@HBSAG,@HCV_AB,@HIV_AB,@ACCORDCLIOUT,@ACCORDINOUT,@ACCORDOPERABEGINEND,@ACCORDCLIPATH,@ACCORDRADPATH,@OPSHANDLENO_0,@OPSDATE_0,@OPSHANDLENAME_0,@OPSDOCTOR_0," +
                    "@FIRSTASSISTANT_0,@SECONDASSISTANT_0,@NARCOSISWAY_0,@CUT_0,@CLOSEUP_0,@NARCOSISDOCTOR_0,@OPSHANDLENO_1,@OPSDATE_1,@OPSHANDLENAME_1,@OPSDOCTOR_1,@FIRSTASSISTANT_1,@SECONDASSISTANT_1, @NARCOSISWAY_1,@CUT_1,@CLOSEUP_1," +
                    "@NARCOSISDOCTOR_1,@OPSHANDLENO_2,@OPSDATE_2,@OPSHANDLENAME_2,@OPSDOCTOR_2,@FIRSTASSISTANT_2,@SECONDASSISTANT_2,@NARCOSISWAY_2,@CUT_2," +
                    "@CLOSEUP_2,@NARCOSISDOCTOR_2,@OPSHANDLENO_3,@OPSDATE_3,@OPSHANDLENAME_3,@OPSDOCTOR_3,@FIRSTASSISTANT_3,@SECONDASSISTANT_3,@NARCOSISWAY_3," +
                    "@CUT_3,@CLOSEUP_3,@NARCOSISDOCTOR_3,@OPSHANDLENO_4,@OPSDATE_4,@OPSHANDLENAME_4,@OPSDOCTOR_4,@FIRSTASSISTANT_4,@SECONDASSISTANT_4,@NARCOSISWAY_4," +
                    "@CUT_4,@CLOSEUP_4,@NARCOSISDOCTOR_4,@AUTOPSY,@ACCORDFIRSTOPS,@SALVECOUNT,@SUCCESCOUNT,@WITHDIAGNOSE,@LIMITWITHDIAGNOSE,@TRANSBLOODTYPE," +
                    "@TRANSBLOODREFLECT,@RH,@REDCELL,@BLOODPLATELET,@BLOODPLASMA,@WHOLEBLOOD,@BLOODOTHER,@OFFICEDIRECTOR,@INHOSDOCTOR,@STUDYDOCTOR,@CODINGMAN,@GRADUATEPRACTICEDOCTOR,@PRACTICEDOCTOR,@QUALITYDOCTOR,@QUALITYNURSE,@DIRCASSIDOCTOR" +
                    ",@QUALITYPATHOLOGICAL,@DEMOPATHOLOGICAL,@CLIHERDOCDIADIRILL,@CLIHERDOCDIADIRATTESTATION,@INHOSHERDOCDIADIRILL,@INHOSHERDOCDIADIRATTESTATION,@OUTHOSHERDOCDIADIRILL," +
                    "@OUTHOSHERDOCDIADIRATTESTATION,@HERDOCBOTHILLNAME,@HERDOCBOTHILLSEMIOTICS,@HERDOCLAPSETO,@VERACITYARGUE,@VERACITYCURE,@VERACITYMED,@ACCORDCLIOUTHERDOC," +
                    "@ACCORDINOUTHERDOC,@OPERATORID,@OPERATORDATETIME,@ISPIGEONHOLE,@PIGEONHOLEOPERATOR,@PIGEONHOLEDATE,@ISOUTHOS,@SUPERIORDOCTOR,@CHARGEBED,@CHARGENURSE," +
                    "@CHARGEWESTMED,@CHARGEMIDMED,@CHARGECHINESEMED,@CHARGERADIA,@CHARGEASSAY,@CHARGEOXYGEN,@CHARGEBLOOD,@CHARGEDIAGNOSE,@CHARGEOPS,@CHARGEACCOUCHE,@CHARGECHECK,@CHARGENARCOSIS,@CHARGEBABA,@CHARGEACCOMPANYBED,@CHARGEOTHER,@STANDBY" +
                    ",@COMEHOSDOCTOR,@DIEDATE,@DISEASEOFFICE,@TURNOFFICE ,@ENTERHOSDATE,@ENTEROFFICEDATE,@CASEID,@DIEDCASE,@DIEDDATETIMEOFINHOS,@ORIGINOFLEAVEHOS, @INHOSDIAGNOSE_1," +
                    "@INHOSDIAGNOSE_2,@INHOSDIAGNOSE_3,@CHARGEDOCTOR,@CHARGEDOCTORID,@LEAVEOFFICEID,@ENTERHOSOFFICE,@CLINICDOCTOR,@ADDRESS,@OUTERFACTORICD,@CHARGETREATMENT," +
                    "@FETUS,@OPSDAYS_0,@OPSDAYS_1,@OPSDAYS_2,@OPSDAYS_3,@OPSDAYS_4,@CHARGETYPEIDID)";
                // In every entry the first argument is a placeholder from the VALUES list, and the
                // second is that name without its @, which is also the table column name. The
                // entries follow the column order of the INSERT, grouped by the blank lines into
                // the same numbered slot sets. A new column needs an entry here whose two names
                // line up with the new placeholder and column. A placeholder left without an
                // entry, or an entry spelled differently from the statement, breaks that name
                // match for every row.
                insert.ParamFields = new ParamField[]{
                        new ParamField("@INHOSID", "INHOSID"), 
                        new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                        new ParamField("@CHARGETYPEID", "CHARGETYPEID"),
                        new ParamField("@CTNO", "CTNO"), 
                        new ParamField("@PHOTOGRAPHNO", "PHOTOGRAPHNO"), 
                        new ParamField("@DIENO", "DIENO"), 
                        new ParamField("@LEAVEHOSDATE", "LEAVEHOSDATE"),
                        new ParamField("@LEAVEOFFICE", "LEAVEOFFICE"),
                        new ParamField("@LEAVEDISEASEOFFICE", "LEAVEDISEASEOFFICE"),
                        new ParamField("@INHOSDAYS", "INHOSDAYS"),
                        new ParamField("@CLINICDIAGNOSE", "CLINICDIAGNOSE"),
                        new ParamField("@CLINICDIAGNOSENO", "CLINICDIAGNOSENO"),
                        new ParamField("@INHOSSCENE", "INHOSSCENE"),
                        new ParamField("@INHOSDIAGNOSE", "INHOSDIAGNOSE"),
                        new ParamField("@INHOSDIAGNOSENO", "INHOSDIAGNOSENO"),
                        new ParamField("@INHOSDIAGNOSEDATE", "INHOSDIAGNOSEDATE"),

                        new ParamField("@HERDOCDIAGNOSE", "HERDOCDIAGNOSE"), 
                        new ParamField("@SEMIOTICS", "SEMIOTICS"), 
                        new ParamField("@LEAVEHOSDIAGNOSE_0", "LEAVEHOSDIAGNOSE_0"), 
                        new ParamField("@LEAVEHOSSCENE_0", "LEAVEHOSSCENE_0"), 
                        new ParamField("@ICD_10CODE_0", "ICD_10CODE_0"),
                        new ParamField("@STARCODE_0", "STARCODE_0"),
                        new ParamField("@LEAVEHOSDIAGNOSE_1", "LEAVEHOSDIAGNOSE_1"),
                        new ParamField("@LEAVEHOSSCENE_1", "LEAVEHOSSCENE_1"),
                        new ParamField("@ICD_10CODE_1", "ICD_10CODE_1"),
                        new ParamField("@STARCODE_1", "STARCODE_1"),

                        new ParamField("@LEAVEHOSDIAGNOSE_2", "LEAVEHOSDIAGNOSE_2"),
                        new ParamField("@LEAVEHOSSCENE_2", "LEAVEHOSSCENE_2"),
                        new ParamField("@ICD_10CODE_2", "ICD_10CODE_2"), 
                        new ParamField("@STARCODE_2", "STARCODE_2"),
                        new ParamField("@LEAVEHOSDIAGNOSE_3", "LEAVEHOSDIAGNOSE_3"), 
                        new ParamField("@LEAVEHOSSCENE_3", "LEAVEHOSSCENE_3"),
                        new ParamField("@ICD_10CODE_3", "ICD_10CODE_3"),
                        new ParamField("@STARCODE_3", "STARCODE_3"),
                        new ParamField("@LEAVEHOSDIAGNOSE_4", "LEAVEHOSDIAGNOSE_4"), 
                        new ParamField("@LEAVEHOSSCENE_4", "LEAVEHOSSCENE_4"), 
                        new ParamField("@ICD_10CODE_4", "ICD_10CODE_4"), 
                        new ParamField("@STARCODE_4", "STARCODE_4"), 
                        new ParamField("@LEAVEHOSDIAGNOSE_5", "LEAVEHOSDIAGNOSE_5"), 
                        new ParamField("@LEAVEHOSSCENE_5", "LEAVEHOSSCENE_5"), 
                        new ParamField("@ICD_10CODE_5", "ICD_10CODE_5"),
                        new ParamField("@STARCODE_5", "STARCODE_5"), 
                        new ParamField("@LEAVEHOSDIAGNOSE_6", "LEAVEHOSDIAGNOSE_6"), 
                        new ParamField("@LEAVEHOSSCENE_6", "LEAVEHOSSCENE_6"), 
                        new ParamField("@ICD_10CODE_6", "ICD_10CODE_6"), 
                        new ParamField("@STARCODE_6", "STARCODE_6"), 
                        new ParamField("@LEAVEHOSDIAGNOSE_7", "LEAVEHOSDIAGNOSE_7"), 
                        new ParamField("@LEAVEHOSSCENE_7", "LEAVEHOSSCENE_7"), 
                        new ParamField("@ICD_10CODE_7", "ICD_10CODE_7"), 
                        new ParamField("@STARCODE_7", "STARCODE_7"), 
                        new ParamField("@LEAVEHOSDIAGNOSE_8", "LEAVEHOSDIAGNOSE_8"), 
                        new ParamField("@LEAVEHOSSCENE_8", "LEAVEHOSSCENE_8"), 
                        new ParamField("@ICD_10CODE_8", "ICD_10CODE_8"), 
                        new ParamField("@STARCODE_8", "STARCODE_8"),

                        new ParamField("@SYNDROME_0", "SYNDROME_0"),
                        new ParamField("@SYNDROME_1", "SYNDROME_1"),
                        new ParamField("@SYNDROME_2", "SYNDROME_2"),
                        new ParamField("@SYNDROME_3", "SYNDROME_3"), 
                        new ParamField("@SYNDROME_4", "SYNDROME_4"),
                        new ParamField("@PATHOLOGYNO", "PATHOLOGYNO"), 
                        new ParamField("@PATHOLOGYDIAGNOSENO", "PATHOLOGYDIAGNOSENO"), 
                        new ParamField("@PATHOLOGYDIAGNODE", "PATHOLOGYDIAGNODE"), 
                        new ParamField("@OUTERFACTOR", "OUTERFACTOR"),


                        new ParamField("@MEDEXCITABLE", "MEDEXCITABLE"), 
                        new ParamField("@HBSAG", "HBSAG"), 
                        new ParamField("@HCV_AB", "HCV_AB"), 
                        new ParamField("@HIV_AB", "HIV_AB"), 
                        new ParamField("@ACCORDCLIOUT", "ACCORDCLIOUT"), 
                        new ParamField("@ACCORDINOUT", "ACCORDINOUT"), 
                        new ParamField("@ACCORDOPERABEGINEND", "ACCORDOPERABEGINEND"), 
                        new ParamField("@ACCORDCLIPATH", "ACCORDCLIPATH"), 
                        new ParamField("@ACCORDRADPATH", "ACCORDRADPATH"),
                                  
                        new ParamField("@OPSHANDLENO_0", "OPSHANDLENO_0"), 
                        new ParamField("@OPSDATE_0", "OPSDATE_0"), 
                        new ParamField("@OPSHANDLENAME_0", "OPSHANDLENAME_0"), 
                        new ParamField("@OPSDOCTOR_0", "OPSDOCTOR_0"), 
                        new ParamField("@FIRSTASSISTANT_0", "FIRSTASSISTANT_0"), 
                        new ParamField("@SECONDASSISTANT_0", "SECONDASSISTANT_0"), 
                        new ParamField("@NARCOSISWAY_0", "NARCOSISWAY_0"), 
                        new ParamField("@CUT_0", "CUT_0"), 
                        new ParamField("@CLOSEUP_0", "CLOSEUP_0"), 
                        new ParamField("@NARCOSISDOCTOR_0", "NARCOSISDOCTOR_0"), 
                        new ParamField("@OPSHANDLENO_1", "OPSHANDLENO_1"), 
                        new ParamField("@OPSDATE_1", "OPSDATE_1"), 
                        new ParamField("@OPSHANDLENAME_1", "OPSHANDLENAME_1"), 
                        new ParamField("@OPSDOCTOR_1", "OPSDOCTOR_1"), 
                        new ParamField("@FIRSTASSISTANT_1", "FIRSTASSISTANT_1"), 
                        new ParamField("@SECONDASSISTANT_1", "SECONDASSISTANT_1"), 
                        new ParamField("@NARCOSISWAY_1", "NARCOSISWAY_1"), 
                        new ParamField("@CUT_1", "CUT_1"), 
                        new ParamField("@CLOSEUP_1", "CLOSEUP_1"), 
                        new ParamField("@NARCOSISDOCTOR_1", "NARCOSISDOCTOR_1"), 
                        new ParamField("@OPSHANDLENO_2", "OPSHANDLENO_2"), 
                        new ParamField("@OPSDATE_2", "OPSDATE_2"), 
                        new ParamField("@OPSHANDLENAME_2", "OPSHANDLENAME_2"), 
                        new ParamField("@OPSDOCTOR_2", "OPSDOCTOR_2"), 
                        new ParamField("@FIRSTASSISTANT_2", "FIRSTASSISTANT_2"), 
                        new ParamField("@SECONDASSISTANT_2", "SECONDASSISTANT_2"), 
                        new ParamField("@NARCOSISWAY_2", "NARCOSISWAY_2"), 
                        new ParamField("@CUT_2", "CUT_2"), 
                        new ParamField("@CLOSEUP_2", "CLOSEUP_2"), 
                        new ParamField("@NARCOSISDOCTOR_2", "NARCOSISDOCTOR_2"), 
                        new ParamField("@OPSHANDLENO_3", "OPSHANDLENO_3"), 
                        new ParamField("@OPSDATE_3", "OPSDATE_3"), 
                        new ParamField("@OPSHANDLENAME_3", "OPSHANDLENAME_3"), 
                        new ParamField("@OPSDOCTOR_3", "OPSDOCTOR_3"), 
                        new ParamField("@FIRSTASSISTANT_3", "FIRSTASSISTANT_3"), 
                        new ParamField("@SECONDASSISTANT_3", "SECONDASSISTANT_3"), 
                        new ParamField("@NARCOSISWAY_3", "NARCOSISWAY_3"), 
                        new ParamField("@CUT_3", "CUT_3"), 
                        new ParamField("@CLOSEUP_3", "CLOSEUP_3"), 
                        new ParamField("@NARCOSISDOCTOR_3", "NARCOSISDOCTOR_3"), 
                        new ParamField("@OPSHANDLENO_4", "OPSHANDLENO_4"), 
                        new ParamField("@OPSDATE_4", "OPSDATE_4"), 
                        new ParamField("@OPSHANDLENAME_4", "OPSHANDLENAME_4"), 
                        new ParamField("@OPSDOCTOR_4", "OPSDOCTOR_4"), 
                        new ParamField("@FIRSTASSISTANT_4", "FIRSTASSISTANT_4"), 
                        new ParamField("@SECONDASSISTANT_4", "SECONDASSISTANT_4"), 
                        new ParamField("@NARCOSISWAY_4", "NARCOSISWAY_4"), 
                        new ParamField("@CUT_4", "CUT_4"), 
                        new ParamField("@CLOSEUP_4", "CLOSEUP_4"), 
                        new ParamField("@NARCOSISDOCTOR_4", "NARCOSISDOCTOR_4"), 
                         
                        new ParamField("@AUTOPSY", "AUTOPSY"), 
                        new ParamField("@ACCORDFIRSTOPS", "ACCORDFIRSTOPS"),
                        new ParamField("@SALVECOUNT", "SALVECOUNT"), 
                        new ParamField("@SUCCESCOUNT", "SUCCESCOUNT"), 
                        new ParamField("@WITHDIAGNOSE", "WITHDIAGNOSE"), 
                        new ParamField("@LIMITWITHDIAGNOSE", "LIMITWITHDIAGNOSE"), 
                        new ParamField("@TRANSBLOODTYPE", "TRANSBLOODTYPE"), 
                        new ParamField("@TRANSBLOODREFLECT", "TRANSBLOODREFLECT"),
                        new ParamField("@RH", "RH"), 
                        new ParamField("@REDCELL", "REDCELL"), 
                        new ParamField("@BLOODPLATELET", "BLOODPLATELET"), 
                        new ParamField("@BLOODPLASMA", "BLOODPLASMA"), 
                        new ParamField("@WHOLEBLOOD", "WHOLEBLOOD"), 
                        new ParamField("@BLOODOTHER", "BLOODOTHER"), 
                        new ParamField("@OFFICEDIRECTOR", "OFFICEDIRECTOR"), 
                        new ParamField("@INHOSDOCTOR", "INHOSDOCTOR"), 
                        new ParamField("@STUDYDOCTOR", "STUDYDOCTOR"), 
                        new ParamField("@CODINGMAN", "CODINGMAN"), 
                        new ParamField("@GRADUATEPRACTICEDOCTOR", "GRADUATEPRACTICEDOCTOR"), 
                        new ParamField("@PRACTICEDOCTOR", "PRACTICEDOCTOR"), 
                        new ParamField("@QUALITYDOCTOR", "QUALITYDOCTOR"),
                        new ParamField("@QUALITYNURSE", "QUALITYNURSE"),
                        new ParamField("@DIRCASSIDOCTOR", "DIRCASSIDOCTOR"),
                        new ParamField("@QUALITYPATHOLOGICAL", "QUALITYPATHOLOGICAL"),
                        new ParamField("@DEMOPATHOLOGICAL", "DEMOPATHOLOGICAL"),
                        new ParamField("@CLIHERDOCDIADIRILL", "CLIHERDOCDIADIRILL"),
                        new ParamField("@CLIHERDOCDIADIRATTESTATION", "CLIHERDOCDIADIRATTESTATION"),
                        new ParamField("@INHOSHERDOCDIADIRILL", "INHOSHERDOCDIADIRILL"),
                        new ParamField("@INHOSHERDOCDIADIRATTESTATION", "INHOSHERDOCDIADIRATTESTATION"),
                        new ParamField("@OUTHOSHERDOCDIADIRILL", "OUTHOSHERDOCDIADIRILL"),
                        new ParamField("@OUTHOSHERDOCDIADIRATTESTATION", "OUTHOSHERDOCDIADIRATTESTATION"),
                        new ParamField("@HERDOCBOTHILLNAME", "HERDOCBOTHILLNAME"),
                        new ParamField("@HERDOCBOTHILLSEMIOTICS", "HERDOCBOTHILLSEMIOTICS"),
                        new ParamField("@HERDOCLAPSETO", "HERDOCLAPSETO"),
                        new ParamField("@VERACITYARGUE", "VERACITYARGUE"),
                        new ParamField("@VERACITYCURE", "VERACITYCURE"), 
                        new ParamField("@VERACITYMED", "VERACITYMED"), 
                        new ParamField("@ACCORDCLIOUTHERDOC", "ACCORDCLIOUTHERDOC"), 
                        new ParamField("@ACCORDINOUTHERDOC", "ACCORDINOUTHERDOC"), 
                        new ParamField("@OPERATORID", "OPERATORID"), 
                        new ParamField("@OPERATORDATETIME", "OPERATORDATETIME"), 
                        new ParamField("@ISPIGEONHOLE", "ISPIGEONHOLE"), 
                        new ParamField("@PIGEONHOLEOPERATOR", "PIGEONHOLEOPERATOR"), 
                        new ParamField("@PIGEONHOLEDATE", "PIGEONHOLEDATE"), 
                        new ParamField("@ISOUTHOS", "ISOUTHOS"), 
                        new ParamField("@SUPERIORDOCTOR", "SUPERIORDOCTOR"), 
                        new ParamField("@CHARGEBED", "CHARGEBED"), 
                        new ParamField("@CHARGENURSE", "CHARGENURSE"), 
                        new ParamField("@CHARGEWESTMED", "CHARGEWESTMED"), 
                        new ParamField("@CHARGEMIDMED", "CHARGEMIDMED"), 
                        new ParamField("@CHARGECHINESEMED", "CHARGECHINESEMED"), 
                        new ParamField("@CHARGERADIA", "CHARGERADIA"), 
                        new ParamField("@CHARGEASSAY", "CHARGEASSAY"), 
                        new ParamField("@CHARGEOXYGEN", "CHARGEOXYGEN"), 
                        new ParamField("@CHARGEBLOOD", "CHARGEBLOOD"), 
                        new ParamField("@CHARGEDIAGNOSE", "CHARGEDIAGNOSE"), 
                        new ParamField("@CHARGEOPS", "CHARGEOPS"), 
                        new ParamField("@CHARGEACCOUCHE", "CHARGEACCOUCHE"), 
                        new ParamField("@CHARGECHECK", "CHARGECHECK"), 
                        new ParamField("@CHARGENARCOSIS", "CHARGENARCOSIS"), 
                        new ParamField("@CHARGEBABA", "CHARGEBABA"), 
                        new ParamField("@CHARGEACCOMPANYBED", "CHARGEACCOMPANYBED"), 
                        new ParamField("@CHARGEOTHER", "CHARGEOTHER"), 
                        new ParamField("@STANDBY", "STANDBY"), 
                        new ParamField("@COMEHOSDOCTOR", "COMEHOSDOCTOR"), 
                        new ParamField("@DIEDATE", "DIEDATE"), 
                        new ParamField("@DISEASEOFFICE", "DISEASEOFFICE"), 
                        new ParamField("@TURNOFFICE", "TURNOFFICE"), 
                        new ParamField("@ENTERHOSDATE", "ENTERHOSDATE"), 
                        new ParamField("@ENTEROFFICEDATE", "ENTEROFFICEDATE"), 
                        new ParamField("@CASEID", "CASEID"), 
                        new ParamField("@DIEDCASE", "DIEDCASE"), 
                        new ParamField("@DIEDDATETIMEOFINHOS", "DIEDDATETIMEOFINHOS"), 
                        new ParamField("@ORIGINOFLEAVEHOS", "ORIGINOFLEAVEHOS"), 
                        new ParamField("@INHOSDIAGNOSE_1", "INHOSDIAGNOSE_1"), 
                        new ParamField("@INHOSDIAGNOSE_2", "INHOSDIAGNOSE_2"), 
                        new ParamField("@INHOSDIAGNOSE_3", "INHOSDIAGNOSE_3"), 
                        new ParamField("@CHARGEDOCTOR", "CHARGEDOCTOR"), 
                        new ParamField("@CHARGEDOCTORID", "CHARGEDOCTORID"), 
                        new ParamField("@LEAVEOFFICEID", "LEAVEOFFICEID"), 
                        new ParamField("@ENTERHOSOFFICE", "ENTERHOSOFFICE"), 
                        new ParamField("@CLINICDOCTOR", "CLINICDOCTOR"), 
                        new ParamField("@ADDRESS", "ADDRESS"), 
                        new ParamField("@OUTERFACTORICD", "OUTERFACTORICD"), 
                        new ParamField("@CHARGETREATMENT", "CHARGETREATMENT"), 
                        new ParamField("@FETUS", "FETUS"), 
                        new ParamField("@OPSDAYS_0", "OPSDAYS_0"), 
                        new ParamField("@OPSDAYS_1", "OPSDAYS_1"), 
                        new ParamField("@OPSDAYS_2", "OPSDAYS_2"), 
                        new ParamField("@OPSDAYS_3", "OPSDAYS_3"), 
                        new ParamField("@OPSDAYS_4", "OPSDAYS_4"), 
                        new ParamField("@CHARGETYPEIDID", "CHARGETYPEIDID")  
                    };


                #region 对病案首页主表进行操作

                // Only the DataTable named exactly E_PATHOLOGICALFIRSTPAGE is read, and any other
                // tables in the DataSet are ignored. The name lookup on Tables returns null for an
                // unknown name, so a DataSet without this table makes the foreach throw
                // NullReferenceException. A null entityData fails the same way, and the catch
                // turns both into a LogonException. An empty table makes the loop run zero times,
                // so the method returns without inserting anything and without any error. Every
                // row in the Rows collection is passed on, whatever its row state.
                foreach (DataRow dataRow in entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {
                    // The current DataRow and the shared SqlStruct are passed together, so the
                    // values bound to the placeholders come from this row while the statement
                    // stays the same. The integer returned is the only success signal this method
                    // checks. Zero counts as failure; any other value, for example 1, lets the
                    // loop continue to the next row. Whatever ExecuteNonQuery throws skips the
                    // count check and goes straight to the catch.
                    int count = data.ExecuteNonQuery(dataRow, insert);
                    // Only zero is treated as failure, so a negative or larger return value
                    // passes. For example, with three rows where the second call returns 0, the
                    // first row has already been executed. The exception is then thrown, and the
                    // third row is never attempted. The caller cannot tell from the exception how
                    // many rows went through before the failure.
                    if (count == 0)
                    {
                        // The message says the record was not added successfully. Throwing here
                        // leaves the loop at once. Because the throw is inside the try, this
                        // LogonException is caught below and wrapped in a second LogonException
                        // with the same message. A caller therefore finds this exception as the
                        // InnerException of the one it receives, not as the outermost exception.
                        throw new LogonException("记录没有新增成功！");
                    }

                }
                #endregion

            }
            catch (Exception err)
            {
                // Each failure in the method is rethrown as a LogonException that carries the
                // original message and keeps the original exception as InnerException. This covers
                // the zero-count LogonException above, a NullReferenceException from a missing
                // table or null DataSet, and any exception from ExecuteNonQuery. The outer type is
                // always LogonException. A caller that must tell a database error from a
                // zero-count result has to inspect InnerException, whose stack trace also points
                // to where the first failure happened.
                throw new LogonException(err.Message, err);
            }
        }
        #endregion
    }
}
