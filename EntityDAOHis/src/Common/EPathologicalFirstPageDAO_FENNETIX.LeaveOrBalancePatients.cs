/*
 * Reads the first-page table (E_PATHOLOGICALFIRSTPAGE) and its related discharge, inpatient and
 * balance tables. Each method returns a fresh dataset whose table is always named
 * E_PATHOLOGICALFIRSTPAGE, whichever tables the query reads. Each method builds SQL text and binds
 * named parameters where the query has them. It then runs the query through the shared data
 * object's ExecuteDataset and returns the filled dataset. Stays are keyed by in-hospital id plus
 * either the stay counter CURRENTINHOSMARK, converted to int, or a case id. Any failure inside a
 * method is rethrown as LogonException carrying the original message and inner exception.
 */
using EntityData.His.Common;
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// implements the EPathologicalFirstPageDAO to affect the EPathologicalFirstPage table
    /// </summary>
    public partial class EPathologicalFirstPageDAO_FENNETIX : Sylatro.Framework.IEntityDAO
    {
       
        /// <summary>
        /// return a DataSet from database with matching the specified KeyValue
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // KeyValue must hold at least two items: index 0 is the in-hospital id, bound
            // unchanged, and index 1 is the stay counter. A list with fewer items throws
            // ArgumentOutOfRangeException, which the catch below turns into a LogonException.
            try
            {
                Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
                string sql = "";
                Sylatro.Data.QueryParameterCollection param;
                // The rows are filled into a typed EPathologicalFirstPageData rather than a plain
                // DataSet, so callers can cast the returned DataSet back to that type.
                EPathologicalFirstPageData aData = new EPathologicalFirstPageData();
                
                // Columns are named one by one instead of SELECT *, so the result has exactly
                // these columns; a column added to the table appears only once it is listed here.
                // The filter pairs INHOSID with CURRENTINHOSMARK, so only rows for that one stay
                // come back, and the table is empty when none match.
                sql = "SELECT E_PATHOLOGICALFIRSTPAGE.INHOSID, E_PATHOLOGICALFIRSTPAGE.CASEID,E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK,E_PATHOLOGICALFIRSTPAGE.CHARGETYPEID,E_PATHOLOGICALFIRSTPAGE.CTNO,E_PATHOLOGICALFIRSTPAGE.PHOTOGRAPHNO,E_PATHOLOGICALFIRSTPAGE.DIENO,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE,E_PATHOLOGICALFIRSTPAGE.LEAVEOFFICE,E_PATHOLOGICALFIRSTPAGE.LEAVEDISEASEOFFICE,E_PATHOLOGICALFIRSTPAGE.INHOSDAYS,E_PATHOLOGICALFIRSTPAGE.CLINICDIAGNOSE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSE_1,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSE_2,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSE_3,E_PATHOLOGICALFIRSTPAGE.CLINICDIAGNOSENO,E_PATHOLOGICALFIRSTPAGE.INHOSSCENE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSENO,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSEDATE,E_PATHOLOGICALFIRSTPAGE.HERDOCDIAGNOSE,E_PATHOLOGICALFIRSTPAGE.SEMIOTICS,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_0,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_0,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0,E_PATHOLOGICALFIRSTPAGE.STARCODE_0,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_1,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_1,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_1,E_PATHOLOGICALFIRSTPAGE.STARCODE_1,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_2,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_2,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_2,E_PATHOLOGICALFIRSTPAGE.STARCODE_2,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_3,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_3,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_3,E_PATHOLOGICALFIRSTPAGE.STARCODE_3,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_4,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_4,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_4,E_PATHOLOGICALFIRSTPAGE.STARCODE_4,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_5,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_5,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_5,E_PATHOLOGICALFIRSTPAGE.STARCODE_5, E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_6,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_6,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_6,E_PATHOLOGICALFIRSTPAGE.STARCODE_6,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_7,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_7,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_7,E_PATHOLOGICALFIRSTPAGE.STARCODE_7,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDIAGNOSE_8,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSSCENE_8,E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_8,E_PATHOLOGICALFIRSTPAGE.STARCODE_8,E_PATHOLOGICALFIRSTPAGE.SYNDROME_0,E_PATHOLOGICALFIRSTPAGE.SYNDROME_1,E_PATHOLOGICALFIRSTPAGE.SYNDROME_2,E_PATHOLOGICALFIRSTPAGE.SYNDROME_3,E_PATHOLOGICALFIRSTPAGE.SYNDROME_4,E_PATHOLOGICALFIRSTPAGE.PATHOLOGYNO,E_PATHOLOGICALFIRSTPAGE.PATHOLOGYDIAGNOSENO,E_PATHOLOGICALFIRSTPAGE.PATHOLOGYDIAGNODE,E_PATHOLOGICALFIRSTPAGE.OUTERFACTOR,E_PATHOLOGICALFIRSTPAGE.MEDEXCITABLE,E_PATHOLOGICALFIRSTPAGE.HBSAG,E_PATHOLOGICALFIRSTPAGE.HCV_AB,E_PATHOLOGICALFIRSTPAGE.HIV_AB,E_PATHOLOGICALFIRSTPAGE.ACCORDCLIOUT,E_PATHOLOGICALFIRSTPAGE.ACCORDINOUT,E_PATHOLOGICALFIRSTPAGE.ACCORDOPERABEGINEND,E_PATHOLOGICALFIRSTPAGE.ACCORDCLIPATH,E_PATHOLOGICALFIRSTPAGE.ACCORDRADPATH,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENO_0,E_PATHOLOGICALFIRSTPAGE.OPSDATE_0,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENAME_0,E_PATHOLOGICALFIRSTPAGE.OPSDOCTOR_0,E_PATHOLOGICALFIRSTPAGE.FIRSTASSISTANT_0,E_PATHOLOGICALFIRSTPAGE.SECONDASSISTANT_0,E_PATHOLOGICALFIRSTPAGE.NARCOSISWAY_0,E_PATHOLOGICALFIRSTPAGE.CUT_0,E_PATHOLOGICALFIRSTPAGE.CLOSEUP_0,E_PATHOLOGICALFIRSTPAGE.NARCOSISDOCTOR_0,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENO_1,E_PATHOLOGICALFIRSTPAGE.OPSDATE_1,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENAME_1, E_PATHOLOGICALFIRSTPAGE.OPSDOCTOR_1,E_PATHOLOGICALFIRSTPAGE.FIRSTASSISTANT_1,E_PATHOLOGICALFIRSTPAGE.SECONDASSISTANT_1,E_PATHOLOGICALFIRSTPAGE.NARCOSISWAY_1,E_PATHOLOGICALFIRSTPAGE.CUT_1,E_PATHOLOGICALFIRSTPAGE.CLOSEUP_1,E_PATHOLOGICALFIRSTPAGE.NARCOSISDOCTOR_1,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENO_2,E_PATHOLOGICALFIRSTPAGE.OPSDATE_2,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENAME_2,E_PATHOLOGICALFIRSTPAGE.OPSDOCTOR_2,E_PATHOLOGICALFIRSTPAGE.FIRSTASSISTANT_2,E_PATHOLOGICALFIRSTPAGE.SECONDASSISTANT_2,E_PATHOLOGICALFIRSTPAGE.NARCOSISWAY_2,E_PATHOLOGICALFIRSTPAGE.CUT_2,E_PATHOLOGICALFIRSTPAGE.CLOSEUP_2,E_PATHOLOGICALFIRSTPAGE.NARCOSISDOCTOR_2,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENO_3,E_PATHOLOGICALFIRSTPAGE.OPSDATE_3,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENAME_3,E_PATHOLOGICALFIRSTPAGE.OPSDOCTOR_3,E_PATHOLOGICALFIRSTPAGE.FIRSTASSISTANT_3,E_PATHOLOGICALFIRSTPAGE.SECONDASSISTANT_3,E_PATHOLOGICALFIRSTPAGE.NARCOSISWAY_3,E_PATHOLOGICALFIRSTPAGE.CUT_3,E_PATHOLOGICALFIRSTPAGE.CLOSEUP_3,E_PATHOLOGICALFIRSTPAGE.NARCOSISDOCTOR_3,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENO_4,E_PATHOLOGICALFIRSTPAGE.OPSDATE_4,E_PATHOLOGICALFIRSTPAGE.OPSHANDLENAME_4,E_PATHOLOGICALFIRSTPAGE.OPSDOCTOR_4,E_PATHOLOGICALFIRSTPAGE.FIRSTASSISTANT_4,E_PATHOLOGICALFIRSTPAGE.SECONDASSISTANT_4,E_PATHOLOGICALFIRSTPAGE.NARCOSISWAY_4,E_PATHOLOGICALFIRSTPAGE.CUT_4,E_PATHOLOGICALFIRSTPAGE.CLOSEUP_4,E_PATHOLOGICALFIRSTPAGE.NARCOSISDOCTOR_4,E_PATHOLOGICALFIRSTPAGE.AUTOPSY,E_PATHOLOGICALFIRSTPAGE.ACCORDFIRSTOPS,E_PATHOLOGICALFIRSTPAGE.SALVECOUNT,E_PATHOLOGICALFIRSTPAGE.SUCCESCOUNT,E_PATHOLOGICALFIRSTPAGE.WITHDIAGNOSE,E_PATHOLOGICALFIRSTPAGE.LIMITWITHDIAGNOSE,　E_PATHOLOGICALFIRSTPAGE.TRANSBLOODTYPE,E_PATHOLOGICALFIRSTPAGE.TRANSBLOODREFLECT,E_PATHOLOGICALFIRSTPAGE.RH,E_PATHOLOGICALFIRSTPAGE.REDCELL,E_PATHOLOGICALFIRSTPAGE.BLOODPLATELET,E_PATHOLOGICALFIRSTPAGE.BLOODPLASMA,E_PATHOLOGICALFIRSTPAGE.WHOLEBLOOD,E_PATHOLOGICALFIRSTPAGE.BLOODOTHER,E_PATHOLOGICALFIRSTPAGE.OFFICEDIRECTOR,E_PATHOLOGICALFIRSTPAGE.INHOSDOCTOR,E_PATHOLOGICALFIRSTPAGE.STUDYDOCTOR,E_PATHOLOGICALFIRSTPAGE.CODINGMAN,E_PATHOLOGICALFIRSTPAGE.GRADUATEPRACTICEDOCTOR,E_PATHOLOGICALFIRSTPAGE.PRACTICEDOCTOR,E_PATHOLOGICALFIRSTPAGE.QUALITYDOCTOR,E_PATHOLOGICALFIRSTPAGE.QUALITYNURSE,E_PATHOLOGICALFIRSTPAGE.DIRCASSIDOCTOR,E_PATHOLOGICALFIRSTPAGE.QUALITYPATHOLOGICAL,E_PATHOLOGICALFIRSTPAGE.DEMOPATHOLOGICAL,E_PATHOLOGICALFIRSTPAGE.CLIHERDOCDIADIRILL,E_PATHOLOGICALFIRSTPAGE.CLIHERDOCDIADIRATTESTATION,E_PATHOLOGICALFIRSTPAGE.INHOSHERDOCDIADIRILL,E_PATHOLOGICALFIRSTPAGE.INHOSHERDOCDIADIRATTESTATION,E_PATHOLOGICALFIRSTPAGE.OUTHOSHERDOCDIADIRILL,E_PATHOLOGICALFIRSTPAGE.OUTHOSHERDOCDIADIRATTESTATION,E_PATHOLOGICALFIRSTPAGE.HERDOCBOTHILLNAME,E_PATHOLOGICALFIRSTPAGE.HERDOCBOTHILLSEMIOTICS,E_PATHOLOGICALFIRSTPAGE.HERDOCLAPSETO,E_PATHOLOGICALFIRSTPAGE.VERACITYARGUE,E_PATHOLOGICALFIRSTPAGE.VERACITYCURE,E_PATHOLOGICALFIRSTPAGE.VERACITYMED,E_PATHOLOGICALFIRSTPAGE.ACCORDCLIOUTHERDOC,E_PATHOLOGICALFIRSTPAGE.ACCORDINOUTHERDOC,E_PATHOLOGICALFIRSTPAGE.OPERATORID,E_PATHOLOGICALFIRSTPAGE.OPERATORDATETIME,E_PATHOLOGICALFIRSTPAGE.ISPIGEONHOLE,E_PATHOLOGICALFIRSTPAGE.PIGEONHOLEOPERATOR,E_PATHOLOGICALFIRSTPAGE.PIGEONHOLEDATE,E_PATHOLOGICALFIRSTPAGE.ISOUTHOS,E_PATHOLOGICALFIRSTPAGE.SUPERIORDOCTOR,E_PATHOLOGICALFIRSTPAGE.CHARGEBED,E_PATHOLOGICALFIRSTPAGE.CHARGENURSE,E_PATHOLOGICALFIRSTPAGE.CHARGEWESTMED,E_PATHOLOGICALFIRSTPAGE.CHARGEMIDMED,E_PATHOLOGICALFIRSTPAGE.CHARGECHINESEMED,E_PATHOLOGICALFIRSTPAGE.CHARGERADIA,E_PATHOLOGICALFIRSTPAGE.CHARGEASSAY,E_PATHOLOGICALFIRSTPAGE.CHARGEOXYGEN,E_PATHOLOGICALFIRSTPAGE.CHARGEBLOOD,E_PATHOLOGICALFIRSTPAGE.CHARGEDIAGNOSE,E_PATHOLOGICALFIRSTPAGE.CHARGEOPS, E_PATHOLOGICALFIRSTPAGE.CHARGEACCOUCHE,E_PATHOLOGICALFIRSTPAGE.CHARGEDOCTOR,E_PATHOLOGICALFIRSTPAGE.CHARGECHECK,E_PATHOLOGICALFIRSTPAGE.CHARGENARCOSIS,E_PATHOLOGICALFIRSTPAGE.CHARGEBABA,E_PATHOLOGICALFIRSTPAGE.CHARGEACCOMPANYBED,E_PATHOLOGICALFIRSTPAGE.CHARGEOTHER,E_PATHOLOGICALFIRSTPAGE.STANDBY,E_PATHOLOGICALFIRSTPAGE.DIEDCASE,E_PATHOLOGICALFIRSTPAGE.DIEDDATETIMEOFINHOS,E_PATHOLOGICALFIRSTPAGE.ORIGINOFLEAVEHOS,E_PATHOLOGICALFIRSTPAGE.CHARGEDOCTORID,E_PATHOLOGICALFIRSTPAGE.LEAVEOFFICEID  FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                param = new Sylatro.Data.QueryParameterCollection(2);
                param.Add("@INHOSID", KeyValue[0]);
                // Convert.ToInt32 turns a boxed "2" into 2 and a null entry into 0. A non-numeric
                // string throws FormatException before any query runs.
                param.Add("@CURRENTINHOSMARK", Convert.ToInt32(KeyValue[1]));
                data.ExecuteDataset(sql, param, aData, "E_PATHOLOGICALFIRSTPAGE");

                return aData;
            }
            catch (Exception ex)
            {
                // Every exception, including bad key access or conversion, is wrapped in
                // LogonException with the original kept as InnerException, so callers see one
                // exception type from each method here.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按住院号和病案号查询出院病人信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="caseid"></param>
        /// <returns></returns>
        public DataSet FindCaseidLeavePatientEntity(string inhosid, string caseid)
        {
            // Looks up the discharge record for the given in-hospital id and case id, together
            // with the patient's details and the name of the admitting office.
            try
            {
                string sql;
                DataSet aData = new DataSet();

                // These are inner joins. A discharge record whose DIAGNOSEID has no patient row,
                // or whose ENTERHOSOFFICEID has no office row, is left out of the result. The
                // office name is aliased ENTERHOSOFFICE so it does not clash with other office
                // columns.
                sql = "SELECT A.*,B.*,T_OFFICE.OFFICE AS ENTERHOSOFFICE  FROM H_LEAVEHOS_RECORD A ,T_PATIENT_INFO B,T_OFFICE WHERE A.INHOSID = @INHOSID AND A.CASEID=@CASEID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.ENTERHOSOFFICEID = T_OFFICE.OFFICEID";
                Sylatro.Data.QueryParameterCollection param = new Sylatro.Data.QueryParameterCollection(2);

                param.Add("@INHOSID", inhosid);
                // Both keys are bound as strings with no conversion, unlike the stay counter in
                // the other lookups here.
                param.Add("@CASEID", caseid);

                // The rows come from the discharge record, yet they are stored under the
                // E_PATHOLOGICALFIRSTPAGE table name, so callers read them by that name.
                data.ExecuteDataset(sql, param, aData, "E_PATHOLOGICALFIRSTPAGE");

                return aData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从电子病历病案首页表查询符合条件的病案首页信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet FindE_PathologicalFirstpageInfoByCaseid(string inhosid, string currentMark)
        {

            try
            {
                string sql;
                DataSet aData = new DataSet();

                // The filter is the in-hospital id and the stay counter; no case id takes part in
                // the query. Every column of the matching first-page rows is returned.
                sql = "SELECT * FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";
                Sylatro.Data.QueryParameterCollection param = new Sylatro.Data.QueryParameterCollection(2);

                param.Add("@INHOSID", inhosid);
                // currentMark arrives as text: "3" binds as 3 and null binds as 0. Non-numeric
                // text throws FormatException, which reaches the caller as LogonException.
                param.Add("@CURRENTINHOSMARK", Convert.ToInt32(currentMark));

                data.ExecuteDataset(sql, param, aData, "E_PATHOLOGICALFIRSTPAGE");

                return aData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 返回所有已结算、已录入病案的出院病人及追加的病人的基本信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllLeaveOrBalancePatientEntity(string OperatorWorkkind, bool bStartUsingERP)
        {
            try
            {
                string sql;
                DataSet aData = new DataSet();

                // The query text comes from ReuturnSql for the given work kind and ERP flag. It
                // runs with no parameter collection, so any filtering must already be written into
                // that text.
                sql = ReuturnSql(OperatorWorkkind, bStartUsingERP);

                data.ExecuteDataset(sql, aData, "E_PATHOLOGICALFIRSTPAGE");

                return aData;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按住院号返回已结算、已录入病案的出院病人的基本信息
        /// </summary>
        /// <param name="OperatorWorkkind">操作员工种</param>
        /// <param name="bStartUsingERP">是否启用ERP</param>
        /// <param name="INHOSID">传入参数inhosid</param>
        /// <returns></returns>
        public DataSet FindAllLeaveOrBalancePatientEntity(string OperatorWorkkind, bool bStartUsingERP, string INHOSID)
        {
            string sql = string.Empty;
            try
            {
                DataSet aData = new DataSet();

                // The operator work kind is matched exactly against the literals below, and the
                // ERP flag then picks the query within a case.
                switch (OperatorWorkkind)  //根据操作员工种选择查询语句
                {
                    case "病案":
                        // With ERP on, the result is the UNION ALL of two halves. Both halves must
                        // keep the same column count and order, so any column change in one half
                        // needs the same change in the other, or the union fails.
                        if (bStartUsingERP)
                        {
                            // The first half reads current inpatient records (H_INHOS_RECORD)
                            // matched to balance rows with OPERATETYPE 1. The second half reads
                            // discharge records (H_LEAVEHOS_RECORD) matched to balance rows with
                            // OPERATETYPE 3. In both halves the balance row and the first-page row
                            // are joined on INHOSID and INHOSTIMES. The first-page row must have
                            // ISPIGEONHOLE 18 or 20. The first half takes INHOSDAYS from the
                            // balance record; the second takes it from the discharge record.
                            sql = @"SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID FROM H_INHOS_RECORD A ,H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK WHERE A.INHOSID=@INHOSID AND A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 1 AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID UNION ALL SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK WHERE A.INHOSID=@INHOSID AND A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 3 AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID";
                        }
                        else
                        {
                            // Without ERP, only discharge records are read, and no balance table
                            // is joined, so LEAVEHOSDATE is not among the listed columns. NOT
                            // EXISTS keeps just the stays that have no first-page row yet,
                            // matching INHOSTIMES against CURRENTINHOSMARK for the same INHOSID.
                            sql = @" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID " +
                                    " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND " +
                                    " SCK " +
                                    " WHERE A.INHOSID=@INHOSID " +
                                    " AND A.DIAGNOSEID=B.DIAGNOSEID " +
                                    " AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID " +
                                    " AND NOT EXISTS(SELECT * FROM E_PATHOLOGICALFIRSTPAGE " +
                                    " WHERE " +
                                    " E_PATHOLOGICALFIRSTPAGE.INHOSID = A.INHOSID" +
                                    " AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK = A.INHOSTIMES) ";
                        }
                        break;
                    // Both spellings of this work kind fall into one shared branch.
                    case "病历质控":
                    case "病例质控":
                        if (bStartUsingERP)
                        {
                            sql = @"";
                        }
                        break;
                    case "临床医生":
                        if (bStartUsingERP)
                        {
                            sql = @"";
                        }
                        break;
                    default:
                        break;
                }
                // A single INHOSID value is bound for whichever query was chosen. The ERP query
                // refers to @INHOSID in both halves of its union, and this one entry is the only
                // value supplied for it.
                Sylatro.Data.QueryParameterCollection param = new Sylatro.Data.QueryParameterCollection(1);

                param.Add("@INHOSID", INHOSID);

                // Results are stored under the E_PATHOLOGICALFIRSTPAGE table name, the same as in
                // the other lookups here.
                data.ExecuteDataset(sql, param, aData, "E_PATHOLOGICALFIRSTPAGE");

                return aData;
            }
            catch (Exception ex)
            {
                // Failures of this per-patient lookup are rethrown as LogonException, with the
                // original exception kept as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
