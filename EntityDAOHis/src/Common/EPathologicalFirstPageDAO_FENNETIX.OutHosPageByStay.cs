/*
 * Loads one patient's medical-record first page for a single hospital stay, joined with its
 * attached-page and cost extensions and the related patient rows, into one typed dataset. It first
 * tries the discharge-record join. Only if that yields no rows does it clear the dataset and rerun
 * through the in-hospital and balance records. Both queries fill the same table name, so callers
 * get one dataset shape from either path. Any failure is rethrown wrapped in a LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 新病案首页管理DAO
    /// </summary>
    public partial class EPathologicalFirstPageDAO_FENNETIX : Sylatro.Framework.IEntityDAO
    {
        #region====================查找单个【一个】出院病人病案首页信息 ==============
        /// <summary>
        /// inhosid and InhosMark together pick one stay, for example patient "X" on stay 2. Both
        /// are bound as parameters in each query, so neither value is spliced into the SQL text.
        /// The result is never null: when neither query matches, the returned dataset simply has no
        /// rows.
        /// </summary>
        public DataSet FindOneOutHosFirstPagePatientEntity(string inhosid, int InhosMark)
        {
            // The try covers both queries, the row check and the clear. Whichever step fails, the
            // caller sees the same wrapped exception type.
            try
            {
                // The same variable holds the discharge-path statement first and, if needed, the
                // fallback statement.
                string sql;
                // This typed dataset receives both result sets and is the object returned. Its
                // table schema decides which of the many selected columns end up usable by
                // callers.
                EntityData.His.Common.EPathologicalFirstPageData ede = new EntityData.His.Common.EPathologicalFirstPageData();
                //------------------------------------------1.出院在病案首页新增后才打印查询
                 sql = "SELECT A.INHOSID, A.CURRENTINHOSMARK, A.CHARGETYPEID, A.CTNO, A.PHOTOGRAPHNO, A.DIENO," +
                                          "A.LEAVEOFFICE, A.LEAVEDISEASEOFFICE,A.CLINICDIAGNOSE,"+
                                          "A.CLINICDIAGNOSENO, A.INHOSSCENE, A.INHOSDIAGNOSE,"+
                                          "A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3,"+//增加住院诊断
                                          "A.INHOSDIAGNOSENO,"+
                                          "A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE, A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0,"+
                                          "A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0, A.LEAVEHOSDIAGNOSE_1,"+
                                          "A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1, A.LEAVEHOSDIAGNOSE_2,"+
                                          "A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2, A.LEAVEHOSDIAGNOSE_3,"+
                                          "A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,"+
                                          "A.LEAVEHOSDIAGNOSE_4,"+
                                          "A. LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,"+
                                          "A. LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6,"+
                                          "A.LEAVEHOSSCENE_6, A.ICD_10CODE_6, A.STARCODE_6, A.LEAVEHOSDIAGNOSE_7,"+
                                          "A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8,"+
                                          "A.LEAVEHOSSCENE_8, A.ICD_10CODE_8, A.STARCODE_8, A.SYNDROME_0, SYNDROME_1,"+
                                          "A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO, A.PATHOLOGYDIAGNOSENO,"+
                                          "A.PATHOLOGYDIAGNODE, A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB,"+
                                          "A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,"+
                                          "A. ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0,"+
                                          "A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0, A.CUT_0, A.CLOSEUP_0,"+
                                          "A. NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1, A.OPSHANDLENAME_1, A.OPSDOCTOR_1,"+
                                          "A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1,"+
                                          "A.NARCOSISDOCTOR_1,"+
                                          "A.OPSHANDLENO_2,"+
                                          "A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2, A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2,"+
                                          "A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2, A.NARCOSISDOCTOR_2, A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3,"+
                                          "A.OPSDOCTOR_3,A.CHARGEDOCTOR,A.CHARGEDOCTORID,A.FIRSTASSISTANT_3, A.SECONDASSISTANT_3, A.NARCOSISWAY_3,"+
                                          "A.CUT_3, A.CLOSEUP_3,A.NARCOSISDOCTOR_3, A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4,"+
                                          "A.FIRSTASSISTANT_4, A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4,"+
                                          "A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS, A.SALVECOUNT, A.SUCCESCOUNT,A.WITHDIAGNOSE,"+
                                          "A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE, A.TRANSBLOODREFLECT, A.RH,"+
                                          "A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER,A.OFFICEDIRECTOR,"+
                                          "A.INHOSDOCTOR, A.STUDYDOCTOR, A.CODINGMAN,A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR,"+
                                          "A.QUALITYDOCTOR, A.QUALITYNURSE,A.DIRCASSIDOCTOR, A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL,"+
                                          "A.CLIHERDOCDIADIRILL,"+
                                          "A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL,"+
                                          "A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL,"+
                                          "A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS,"+
                                          "A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED,"+
                                          "A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME,"+
                                          "A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR,"+
                                          "A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED,"+
                                          "A.CHARGERADIA, A.CHARGEASSAY, A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE,"+
                                          "A.CHARGEOPS, A.CHARGEACCOUCHE, A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA,"+
                                          "A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY, A.COMEHOSDOCTOR,"+
                                          "A.DIEDATE, A.DISEASEOFFICE, A.TURNOFFICE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4," +
                                          //病理首页增加扩展表的字段
                                          "EPA.*,EC.*,"+
                                          "B.*,C.*  "+
                                          "FROM E_PATHOLOGICALFIRSTPAGE A  "+
                                          "LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK "+
                                          "left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "+
                                          ",H_LEAVEHOS_RECORD B,T_PATIENT_INFO C,S_CHARGE_KIND  SCK "+
                                          "WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK "+
                                          "AND A.CURRENTINHOSMARK = B.INHOSTIMES "+
                                          "AND A.INHOSID = B.INHOSID "+
                                          "AND B.DIAGNOSEID = C.DIAGNOSEID "+
                                          "AND B.FEETYPEID=SCK.CHARGEKINDID";
                // The capacity of 2 matches the two placeholders used in the WHERE clause.
                QueryParameterCollection parameters = new Sylatro.Data.QueryParameterCollection(2);
                // Filters A by INHOSID. The left joins and the discharge-record join key on the
                // same INHOSID through the A.INHOSID equalities.
                parameters.Add("@INHOSID", inhosid);
                // The stay number is compared against three columns. It must equal
                // A.CURRENTINHOSMARK, the extension tables' CURRENTINHOSMARK and B.INHOSTIMES on
                // the discharge record. With InhosMark 2, only stay 2's first page and stay 2's
                // discharge record pair up.
                parameters.Add("@CURRENTINHOSMARK", InhosMark);
                // Fills the E_PATHOLOGICALFIRSTPAGE table of ede. The extension tables are
                // left-joined, so a first page without attached-page or cost rows still returns
                // with those columns null. The comma joins are inner joins, however. A row needs a
                // matching H_LEAVEHOS_RECORD, a T_PATIENT_INFO row with the same DIAGNOSEID and an
                // S_CHARGE_KIND row for B.FEETYPEID. SCK contributes no columns, so it acts only
                // as a filter. Several matching rows in any joined table repeat the first-page row
                // once per match.
                data.ExecuteDataset(sql, parameters, ede, "E_PATHOLOGICALFIRSTPAGE");
                //如果未从新增【中】查询到首页信息，则从出院病人按出院病人的数据没查
                if (ede.Tables[0].Rows.Count == 0)
                {
                    //---------------------------------------2.出院病人查询---------------------------------------------------------
                    ede.Clear();
                     sql = string.Empty;
                     // The fallback selects the same A columns plus LEAVEHOSDATE, INHOSDAYS,
                     // ENTERHOSDATE and ENTEROFFICEDATE, which the first list does not name
                     // explicitly. It replaces the discharge and charge-kind joins with
                     // H_INHOS_RECORD B, H_BALANCE_RECORD C and T_PATIENT_INFO D. The aliases
                     // shift, so patient columns come from D.* here but from C.* in the first
                     // query. A row now needs an in-hospital record with INHOSTIMES equal to the
                     // stay, a balance record for the same INHOSID and CURRENTINHOSMARK, and
                     // patient info by DIAGNOSEID.
                     sql = "SELECT A.INHOSID, A.CURRENTINHOSMARK, A.CHARGETYPEID, A.CTNO, A.PHOTOGRAPHNO, A.DIENO," +
                                    "A.LEAVEHOSDATE, A.LEAVEOFFICE, A.LEAVEDISEASEOFFICE, A.INHOSDAYS, A.CLINICDIAGNOSE,"+
                                    "A.CLINICDIAGNOSENO, A.INHOSSCENE, A.INHOSDIAGNOSE,"+
                                    "A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3,"+
                                    "A.INHOSDIAGNOSENO,"+
                                    "A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE, A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0,"+
                                    "A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0, A.LEAVEHOSDIAGNOSE_1,"+
                                    "A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1, A.LEAVEHOSDIAGNOSE_2,"+
                                    "A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2, A.LEAVEHOSDIAGNOSE_3,"+
                                    "A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,"+
                                    "A.LEAVEHOSDIAGNOSE_4,"+
                                    "A. LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,"+
                                    "A. LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6,"+
                                    "A.LEAVEHOSSCENE_6, A.ICD_10CODE_6, A.STARCODE_6, A.LEAVEHOSDIAGNOSE_7,"+
                                    "A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8,"+
                                    "A.LEAVEHOSSCENE_8, A.ICD_10CODE_8, A.STARCODE_8, A.SYNDROME_0, SYNDROME_1,"+
                                    "A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO, A.PATHOLOGYDIAGNOSENO,"+
                                    "A.PATHOLOGYDIAGNODE, A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB,"+
                                    "A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,"+
                                    "A. ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0,"+
                                    "A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0, A.CUT_0, A.CLOSEUP_0,"+
                                    "A. NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1, A.OPSHANDLENAME_1, A.OPSDOCTOR_1,"+
                                    "A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1,"+
                                    "A.NARCOSISDOCTOR_1,"+
                                    "A.OPSHANDLENO_2,"+
                                    "A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2, A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2,"+
                                    "A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2, A.NARCOSISDOCTOR_2, A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3,"+
                                    "A.OPSDOCTOR_3,A.CHARGEDOCTOR,A.CHARGEDOCTORID,A.FIRSTASSISTANT_3, A.SECONDASSISTANT_3, A.NARCOSISWAY_3,"+
                                    "A.CUT_3, A.CLOSEUP_3,A.NARCOSISDOCTOR_3, A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4,"+
                                    "A.FIRSTASSISTANT_4, A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4,"+
                                    "A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS, A.SALVECOUNT, A.SUCCESCOUNT,A.WITHDIAGNOSE,"+
                                    "A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE, A.TRANSBLOODREFLECT, A.RH,"+
                                    "A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER,A.OFFICEDIRECTOR,"+
                                    "A.INHOSDOCTOR, A.STUDYDOCTOR, A.CODINGMAN,A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR,"+
                                    "A.QUALITYDOCTOR, A.QUALITYNURSE,A.DIRCASSIDOCTOR, A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL,"+
                                    "A.CLIHERDOCDIADIRILL,"+
                                    "A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL,"+
                                    "A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL,"+
                                    "A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS,"+
                                    "A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED,"+
                                    "A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME,"+
                                    "A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR,"+
                                    "A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED,"+
                                    "A.CHARGERADIA, A.CHARGEASSAY, A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE,"+
                                    "A.CHARGEOPS, A.CHARGEACCOUCHE, A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA,"+
                                    "A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY, A.COMEHOSDOCTOR,"+
                                   "A.DIEDATE, A.DISEASEOFFICE, A.TURNOFFICE, A.ENTERHOSDATE, A.ENTEROFFICEDATE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4,"+
                                   //病理首页增加扩展表的字段EPA.*,EC.*
                                    "EPA.*,EC.*,"+
                                    "B.*,C.*,D.*  "+
                                    "FROM E_PATHOLOGICALFIRSTPAGE A  "+
                                    "LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK "+
                                    "left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "+
                                     ",H_INHOS_RECORD B,H_BALANCE_RECORD C,T_PATIENT_INFO D "+
                                    "WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK AND A.INHOSID = B.INHOSID "+
                                    "AND A.CURRENTINHOSMARK = B.INHOSTIMES "+
                                    "AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK "+
                                    "AND B.INHOSID = C.INHOSID "+
                                    "AND B.DIAGNOSEID = D.DIAGNOSEID";

                    // A fresh collection carries the same two values for the second command. The
                    // placeholder names must stay identical to those in the fallback SQL.
                    QueryParameterCollection balanceParameters = new QueryParameterCollection(2);
                    // Binds the same patient id used in the first query, so the fallback targets
                    // the identical patient.
                    balanceParameters.Add("@INHOSID", inhosid);
                    // The stay number again ties A to B.INHOSTIMES, and here also to
                    // C.CURRENTINHOSMARK. For stay 2, a balance record for stay 1 alone would not
                    // satisfy the join.
                    balanceParameters.Add("@CURRENTINHOSMARK", InhosMark);
                    // This runs only after the first query left Tables[0] empty and ede.Clear()
                    // removed rows from every table while keeping the schema. The fallback
                    // therefore never mixes with discharge-path rows. If it too finds nothing, the
                    // empty dataset falls through to the return.
                    data.ExecuteDataset(sql, balanceParameters, ede, "E_PATHOLOGICALFIRSTPAGE");
                }
                // ede holds rows from exactly one of the two paths, or none. Callers cannot tell
                // from the result which query produced it, apart from which columns carry values.
                return ede;
            }
            catch (Exception ex)
            {
                // Every exception from either query or the row check is turned into a
                // LogonException with the same message and the original as inner exception.
                // Callers catching the underlying data-provider exception type directly will
                // therefore not see it.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
