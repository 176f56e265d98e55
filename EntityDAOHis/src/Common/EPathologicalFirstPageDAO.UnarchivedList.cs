/*
 * Returns the pathological first pages that are not yet archived, as a DataSet with one table
 * named E_PATHOLOGICALFIRSTPAGE. The operator's job type and the ERP flag pick between two nearly
 * identical SQL texts. The chosen text is run through the class's data member, which fills the
 * table in place. When no SQL is chosen, the same table name is added empty instead. Any failure
 * is rethrown as a LogonException.
 */
using System;
using System.Data;
using EntityData.His;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 实现病理首页DAO类
    /// </summary>
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {

        /// <summary>
        /// 查找所有未归档的病理首页
        /// </summary>
        /// <param name="OperatorWorkkind">操作员工种</param>
        /// <param name="bStartUsingERP">是否启用ERP</param>
        /// <returns>病理首页数据集</returns>
        public DataSet FindAllNotIsPigeonhole(string OperatorWorkkind, bool bStartUsingERP)
        {
            // Everything, from building the SQL to running it, sits in one try block, so a
            // database error and any other runtime error both reach the same catch below.
            try
            {
                // Starts as string.Empty, not null, so the Length test after the switch is safe on
                // the branches that leave it unset.
                string strSql = string.Empty;
                // Created before the switch so that both outcomes return this same object: either
                // the data layer fills it, or an empty table is added to it.
                DataSet dsResult = new DataSet();
                // The operator's job type picks the query. Only the 病案 role builds SQL here. For
                // 门诊医师 and any other value, strSql stays empty, no query is run and the
                // DataSet comes back with an empty E_PATHOLOGICALFIRSTPAGE table.
                switch (OperatorWorkkind)
                {
                    // The only case that sets strSql. A null OperatorWorkkind matches no case in a
                    // C# string switch and throws nothing, so it ends the same way as 门诊医师.
                    case "病案":
                        // The flag changes only the ISPIGEONHOLE value the query filters on. The
                        // column list and joins are the same in both texts.
                        if (!bStartUsingERP)
                        {
                            // ERP off: only rows with A.ISPIGEONHOLE = 0 are taken.
                            // E_P_ATTACHEDPAGE and E_P_COST are LEFT JOINed on INHOSID plus
                            // CURRENTINHOSMARK, so a page with no attached page or cost row is
                            // still returned, with those columns null. H_LEAVEHOS_RECORD,
                            // T_PATIENT_INFO and T_OFFICE are comma-joined with their conditions
                            // in WHERE, which acts as an inner join: a page is dropped if its
                            // leave record, patient or entry office is missing. The MARK test
                            // keeps null marks explicitly, because MARK <> '中途结转' is unknown for
                            // NULL and would drop those rows.
                            strSql = @"SELECT A.INHOSID,
                                       A.CURRENTINHOSMARK,
                                       A.CHARGETYPEID,
                                       A.CTNO,
                                       A.PHOTOGRAPHNO,
                                       A.DIENO,A.LEAVEOFFICE, 
                                       A.LEAVEDISEASEOFFICE,A.CLINICDIAGNOSE,A.CLINICDIAGNOSENO,
                                       A.INHOSSCENE, A.INHOSDIAGNOSE,A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3,A.CHARGEDOCTOR,A.CHARGEDOCTORID,
                                       A.INHOSDIAGNOSENO,A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE,
                                       A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0,A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0,
                                       A.LEAVEHOSDIAGNOSE_1,A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1,
                                       A.LEAVEHOSDIAGNOSE_2,A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2,
                                       A.LEAVEHOSDIAGNOSE_3,A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,A.LEAVEHOSDIAGNOSE_4,A.
                                       LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,A.
                                       LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6,A.LEAVEHOSSCENE_6, A.ICD_10CODE_6, A.STARCODE_6,
                                       A.LEAVEHOSDIAGNOSE_7,A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8,A.LEAVEHOSSCENE_8, A.ICD_10CODE_8, A.STARCODE_8,
                                       A.SYNDROME_0, SYNDROME_1,A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO, A.PATHOLOGYDIAGNOSENO,A.PATHOLOGYDIAGNODE,
                                       A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB,A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,A.
                                       ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0,A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0,
                                       A.CUT_0, A.CLOSEUP_0,A. NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1,
                                       A.OPSHANDLENAME_1, A.OPSDOCTOR_1,A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1,A.NARCOSISDOCTOR_1,
                                       A.OPSHANDLENO_2, A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2,A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2, A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2,A.NARCOSISDOCTOR_2,
                                       A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3, A.OPSDOCTOR_3,A.FIRSTASSISTANT_3,
                                       A.SECONDASSISTANT_3, A.NARCOSISWAY_3, A.CUT_3, A.CLOSEUP_3,A.NARCOSISDOCTOR_3,
                                       A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4,A.FIRSTASSISTANT_4,
                                       A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4,A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS,
                                       A.SALVECOUNT, A.SUCCESCOUNT,A.WITHDIAGNOSE, A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE,
                                       A.TRANSBLOODREFLECT, A.RH, A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER, A.OFFICEDIRECTOR, A.INHOSDOCTOR, A.STUDYDOCTOR,
                                       A.CODINGMAN, A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR, A.QUALITYDOCTOR, A.QUALITYNURSE, A.DIRCASSIDOCTOR,
                                       A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL, A.CLIHERDOCDIADIRILL, A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL,
                                       A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL, A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS,
                                       A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED, A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME,
                                       A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR,
                                       A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED, A.CHARGERADIA, A.CHARGEASSAY,
                                       A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE, A.CHARGEOPS, A.CHARGEACCOUCHE, A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA,
                                       A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY,
                                       A.COMEHOSDOCTOR, A.DIEDATE, A.DISEASEOFFICE, A.TURNOFFICE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,
                                       A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4,A.*,EPA.*,EC.*,
                                       B.*,C.* ,T_OFFICE.OFFICE AS ENTERHOSOFFICE
                                       FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON
                                       A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK
                                        left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK
                                       ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C,T_OFFICE
                                       WHERE A.CURRENTINHOSMARK = B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID
                                       AND A.ISPIGEONHOLE = 0 AND B.ENTERHOSOFFICEID = T_OFFICE.OFFICEID AND (B.MARK <>'中途结转'  OR B.MARK IS NULL)";
                        }
                        else
                        {
                            // ERP on: same query text, but only rows with A.ISPIGEONHOLE = 20 are
                            // taken. For example, a page with ISPIGEONHOLE = 0 appears when
                            // bStartUsingERP is false and is left out when it is true. A page with
                            // 20 behaves the other way round. A page with any other value appears
                            // in neither result.
                            strSql = @"SELECT A.INHOSID,
                                       A.CURRENTINHOSMARK,
                                       A.CHARGETYPEID,
                                       A.CTNO,
                                       A.PHOTOGRAPHNO,
                                       A.DIENO,A.LEAVEOFFICE,
                                       A.LEAVEDISEASEOFFICE,A.CLINICDIAGNOSE,A.CLINICDIAGNOSENO,
                                       A.INHOSSCENE, A.INHOSDIAGNOSE,A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3,A.CHARGEDOCTOR,A.CHARGEDOCTORID,
                                       A.INHOSDIAGNOSENO,A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE,
                                       A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0,A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0,
                                       A.LEAVEHOSDIAGNOSE_1,A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1,
                                       A.LEAVEHOSDIAGNOSE_2,A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2,
                                       A.LEAVEHOSDIAGNOSE_3,A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,A.LEAVEHOSDIAGNOSE_4,A.
                                       LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,A.
                                       LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6,A.LEAVEHOSSCENE_6, A.ICD_10CODE_6, A.STARCODE_6,
                                       A.LEAVEHOSDIAGNOSE_7,A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8,A.LEAVEHOSSCENE_8, A.ICD_10CODE_8, A.STARCODE_8,
                                       A.SYNDROME_0, SYNDROME_1,A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO,A.PATHOLOGYDIAGNOSENO,A.PATHOLOGYDIAGNODE,
                                       A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB,A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,A.
                                       ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0,A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0,
                                       A.CUT_0, A.CLOSEUP_0,A. NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1,
                                       A.OPSHANDLENAME_1, A.OPSDOCTOR_1,A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1,A.NARCOSISDOCTOR_1,
                                       A.OPSHANDLENO_2, A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2,A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2, A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2,A.NARCOSISDOCTOR_2,
                                       A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3, A.OPSDOCTOR_3,A.FIRSTASSISTANT_3,
                                       A.SECONDASSISTANT_3, A.NARCOSISWAY_3, A.CUT_3, A.CLOSEUP_3,A.NARCOSISDOCTOR_3,
                                       A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4,A.FIRSTASSISTANT_4,
                                       A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4,A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS,
                                       A.SALVECOUNT, A.SUCCESCOUNT,A.WITHDIAGNOSE, A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE,
                                       A.TRANSBLOODREFLECT, A.RH, A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER, A.OFFICEDIRECTOR, A.INHOSDOCTOR, A.STUDYDOCTOR,
                                       A.CODINGMAN, A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR, A.QUALITYDOCTOR, A.QUALITYNURSE, A.DIRCASSIDOCTOR,
                                       A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL, A.CLIHERDOCDIADIRILL, A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL,
                                       A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL, A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS,
                                       A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED, A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME,
                                       A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR,
                                       A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED,
                                       A.CHARGERADIA, A.CHARGEASSAY, A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE, A.CHARGEOPS, A.CHARGEACCOUCHE,
                                       A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA, A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY,
                                       A.COMEHOSDOCTOR, A.DIEDATE, A.DISEASEOFFICE, A.TURNOFFICE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,
                                       A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4,A.*,EPA.*,EC.*,
                                       B.*,C.* ,T_OFFICE.OFFICE AS ENTERHOSOFFICE
                                       FROM E_PATHOLOGICALFIRSTPAGE A   LEFT JOIN E_P_ATTACHEDPAGE EPA ON
                                       A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK
                                        left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK
                                       ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C,T_OFFICE
                                       WHERE A.CURRENTINHOSMARK = B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID
                                       AND A.ISPIGEONHOLE = 20 AND B.ENTERHOSOFFICEID = T_OFFICE.OFFICEID AND (B.MARK <>'中途结转'  OR B.MARK IS NULL)";
                        }
                        // Leaves the switch with strSql set to one of the two texts above, which
                        // is never empty.
                        break;
                    // Written out as its own case but does nothing, so strSql stays empty, just as
                    // for an unmatched value.
                    case "门诊医师":
                        // No default case follows, so any unlisted job type falls through the
                        // switch without a query.
                        break;
                }
                // An empty strSql is the only sign that no query was chosen. Either way the caller
                // gets a table named E_PATHOLOGICALFIRSTPAGE, so it can look the table up by that
                // name without checking first. The empty table added in the else branch has no
                // columns, so code that reads columns by name finds them only on the query path.
                if (strSql.Length > 0)
                    data.ExecuteDataset(strSql, dsResult, "E_PATHOLOGICALFIRSTPAGE");
                else
                    dsResult.Tables.Add("E_PATHOLOGICALFIRSTPAGE");
                // Returns the DataSet the caller now owns. On the query path it may have zero rows
                // if nothing is unarchived. On the other path its table has neither rows nor
                // columns.
                return dsResult;
            }
            catch (System.Exception ex)
            {
                // Any exception, including one from the data layer, becomes a LogonException that
                // keeps the original message and carries the original exception as its inner
                // exception. Callers that catch only database exception types will not see it
                // directly and must look at InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
