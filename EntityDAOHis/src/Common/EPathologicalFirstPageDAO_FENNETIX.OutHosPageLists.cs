/*
 * Builds SQL that lists patient stays, and loads pathological first-page records into data sets
 * together with their attached-page, cost, leave-record and patient rows. ReuturnSql and ReturnSql
 * pick a query from the operator work kind and the ERP flag. ReturnSql also returns an @INHOSID
 * parameter alongside its SQL in a two-slot object array. The three FindAll methods run fixed
 * queries through the class's data member, two of them filtered by a stay id, and rethrow any
 * failure as a LogonException. The methods share only that member, and none has to run before
 * another.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO_FENNETIX : IEntityDAO
    {

        #region 2012.4.21
        /// <summary>
        /// Returns SQL text only and executes nothing; the text has no parameters, so it lists
        /// every matching stay. The "病案" label builds a UNION ALL of in-hospital stays
        /// (H_INHOS_RECORD) and left-hospital stays (H_LEAVEHOS_RECORD). Each stay is inner-joined
        /// to a balance row, its T_PATIENT_INFO row and two T_OFFICE rows, so a stay missing any of
        /// these is dropped.
        /// </summary>
        string ReuturnSql(string OperatorWorkkind,bool bStartUsingERP)
        {
            string strSql = string.Empty;
            // A switch on a string compares exactly and is case-sensitive. A null or unlisted
            // OperatorWorkkind falls to default and returns strSql as initialised.
            switch (OperatorWorkkind)
            { 
                case "病案" :
                    // With ERP in use, the query keeps only stays whose E_PATHOLOGICALFIRSTPAGE
                    // row has ISPIGEONHOLE 18 or 20. The row is matched on INHOSID, and on
                    // CURRENTINHOSMARK against A.INHOSTIMES.
                    if (bStartUsingERP)
                    {
                        // Both halves of the UNION ALL must list the same number of columns in the
                        // same order, so a column added to one half must be added to the other.
                        // The balance row is matched by INHOSID and by its CURRENTINHOSMARK equal
                        // to A.INHOSTIMES, with OPERATETYPE 1 for in-hospital records and 3 for
                        // leave records. The first half takes INHOSDAYS from the balance row and
                        // the second from A. UNION ALL keeps duplicates, so a stay with two
                        // matching balance or first-page rows appears twice.
                        strSql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A." +
                        "INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A." +
                        "RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A." +
                        "CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE," +
                        "H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C." +
                        "OFFICE AS " +
                        "LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE FROM H_INHOS_RECORD A ," +
                        "H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C," +
                        "T_OFFICE D WHERE A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND" +
                        " A.INHOSID = H_BALANCE_RECORD.INHOSID " +
                        " AND H_BALANCE_RECORD.OPERATETYPE = 1 AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK " +
                        " AND  (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) AND A.DIAGNOSEID=B.DIAGNOSEID " +
                        " AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID UNION ALL SELECT " +
                        " A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION," +
                        " A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE," +
                        " A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE " +
                        " FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D " +
                        " WHERE A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID " +
                        " AND H_BALANCE_RECORD.OPERATETYPE = 3 AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK " +
                        " AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) AND A.DIAGNOSEID=B.DIAGNOSEID " +
                        " AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID ";
                    }
                    else
                    {
                        // Without ERP, the filter is reversed. NOT EXISTS keeps only stays with no
                        // first-page row at all for that INHOSID and INHOSTIMES, whatever its
                        // ISPIGEONHOLE value. For example, a stay whose first page has
                        // ISPIGEONHOLE 5 is excluded here and also excluded from the ERP branch.
                        strSql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A." +
                       "RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE" +
                       ",H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE FROM H_INHOS_RECORD  A" +
                       ",H_BALANCE_RECORD,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D WHERE A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND  A.INHOSID = H_BALANCE_RECORD.INHOSID " +
                            " AND H_BALANCE_RECORD.OPERATETYPE = 1 AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID " +
                            " AND A.ENTERHOSOFFICEID = D.OFFICEID  AND NOT EXISTS(SELECT *  FROM E_PATHOLOGICALFIRSTPAGE WHERE " +
                            "  E_PATHOLOGICALFIRSTPAGE.INHOSID = A.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK = A.INHOSTIMES) " +
                        " UNION ALL " +
                        "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A." +
                            "RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE" +
                            ",A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD" +
                            ",T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D WHERE A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID " +
                            "AND H_BALANCE_RECORD.OPERATETYPE = 3 AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID " +
                            "AND NOT EXISTS(SELECT *  FROM E_PATHOLOGICALFIRSTPAGE WHERE  E_PATHOLOGICALFIRSTPAGE.INHOSID = A.INHOSID AND E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK " +
                            "= A.INHOSTIMES )";
                    }
                    break;
                case "病例质控":
                case "病历质控":
                    if (bStartUsingERP)
                    {
                        strSql = "";
                    }
                    else
                    {
                        strSql = "";
                    }
                    break;
                case "临床医生":
                     if (bStartUsingERP)
                    {
                        strSql = "";
                    }
                    else
                    {
                        strSql = "";
                    }
                    break;
                default :
                    break;
            }
            // Returns the text for the caller to run.
            return strSql;
        }
        #endregion

        private object[] ReturnSql(string OperatorWorkkind, bool bStartUsingERP, string INHOSID)
        {
            string strSql = string.Empty;
            // The parameter is built before the switch, so slot 1 holds it for every work kind,
            // including those that produce no query. The id travels as a parameter value and is
            // not spliced into the SQL text.
            QueryParameterCollection pParams = new QueryParameterCollection(1);
            pParams.Add("@INHOSID", INHOSID);
            // The array is filled here with the empty strSql. Strings are immutable, so later
            // assignments to strSql do not reach this slot, which is why it is set again after the
            // switch.
            object[] obj = new object[] { strSql, pParams };
            switch (OperatorWorkkind)
            {
                case "病案":
                    if (bStartUsingERP)
                    {
                        // The inner joins to T_USERS on CLINICDOCTORID and to S_CHARGE_KIND on
                        // FEETYPEID drop a stay whose doctor or fee type has no matching row. As
                        // in ReuturnSql, both UNION ALL halves must keep identical column lists;
                        // the in-hospital half reads INHOSDAYS from the balance row, the leave
                        // half from A.
                        strSql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A." +
                        "INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A." + 
                        "RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A." +
                        "CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE," +
                        "H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C." +
                        "OFFICE AS " +
                        "LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID FROM H_INHOS_RECORD A ," +
                        "H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C," +
                        "T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK WHERE A.INHOSID=@INHOSID " +
                        " AND A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK " +
                        " AND A.INHOSID = H_BALANCE_RECORD.INHOSID " +
                        " AND H_BALANCE_RECORD.OPERATETYPE = 1 AND  (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) AND A.DIAGNOSEID=B.DIAGNOSEID " +
                        " AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID UNION ALL SELECT " +
                        " A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION," +
                        " A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,H_BALANCE_RECORD.LEAVEHOSDATE," +
                        " A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE ,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID" +
                        " FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD,E_PATHOLOGICALFIRSTPAGE  EPG,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK " +
                        " WHERE A.INHOSID=@INHOSID " +
                        " AND A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK " +
                        " AND A.INHOSID = H_BALANCE_RECORD.INHOSID " +
                        " AND H_BALANCE_RECORD.OPERATETYPE = 3 AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) AND A.DIAGNOSEID=B.DIAGNOSEID  " +
                        " AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID  AND A.FEETYPEID=SCK.CHARGEKINDID  ";
                    }
                    else
                    {
                        // Without ERP, only H_LEAVEHOS_RECORD is read, with no balance join and no
                        // UNION. LEAVEHOSDATE is therefore not selected, and INHOSDAYS comes from
                        // A. A stay is returned only if it has no first-page row for that INHOSID
                        // and INHOSTIMES.
                        strSql = @" SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION," +
                         "A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,A.INHOSDAYS" +
                         ",A.INHOSOFFICEID AS LEAVEOFFICEID,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,E.USERNAME AS CLINICDOCTOR,SCK.CHARGEKIND AS CHARGETYPEID " +
                         " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK " +
                            " WHERE A.INHOSID=@INHOSID " +
                            " AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID " +
                            " AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID " +
                            "  AND NOT EXISTS(SELECT * FROM E_PATHOLOGICALFIRSTPAGE  WHERE  E_PATHOLOGICALFIRSTPAGE.INHOSID = A.INHOSID AND " +
                            " E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK = A.INHOSTIMES) ";
                    }
                    break;
                case "病例质控":
                case "病历质控":
                    if (bStartUsingERP)
                    {
                        strSql = "";
                    }
                    else
                    {
                        strSql = "";
                    }
                    break;
                case "临床医生":
                    if (bStartUsingERP)
                    {
                        strSql = "";
                    }
                    else
                    {
                        strSql = "";
                    }
                    break;
                default:
                    break;
            }
            // This writes the final SQL into slot 0. Without it the caller would always receive
            // the empty string set at creation.
            obj.SetValue(strSql, 0);
            obj.SetValue(pParams, 1);
            return obj;
        }

        #region 2012.4.22
        /// <summary>
        /// Loads the first page for one stay id into an EPathologicalFirstPageData, which is
        /// returned as a DataSet. The first page is inner-joined to its H_LEAVEHOS_RECORD row,
        /// matched on INHOSID and CURRENTINHOSMARK = INHOSTIMES, and through DIAGNOSEID to
        /// T_PATIENT_INFO. A first page with no leave record therefore yields no rows.
        /// </summary>
        public System.Data.DataSet FindAllOutHosFirstPagePatientEntity(string inhosid)
        {
            try
            {
                // A new typed data set is created on each call, so results never accumulate across
                // calls.
                EPathologicalFirstPageData entity = new EPathologicalFirstPageData();
                // Only first-page columns are listed explicitly, plus EPA.* and EC.*. The patient
                // table is joined but none of its columns are selected. The LEFT JOINs keep a
                // first page that has no attached-page or cost row, filling those columns with
                // NULL. The comma joins after the LEFT JOIN chain apply to its combined result.
                // Because the filter is on A.INHOSID alone, one row is returned per stay number
                // with a leave record.
                string strSql = @"SELECT A.INHOSID, A.CURRENTINHOSMARK, A.CHARGETYPEID, A.CTNO, A.PHOTOGRAPHNO, A.DIENO," +
                "A.LEAVEHOSDATE, A.LEAVEOFFICE, A.LEAVEDISEASEOFFICE, A.INHOSDAYS, A.CLINICDIAGNOSE," +
                "A.CLINICDIAGNOSENO, A.INHOSSCENE, A.INHOSDIAGNOSE,A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3, A.INHOSDIAGNOSENO," +
                "A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE, A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0," +
                "A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0, A.LEAVEHOSDIAGNOSE_1," +
                "A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1, A.LEAVEHOSDIAGNOSE_2," +
                "A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2, A.LEAVEHOSDIAGNOSE_3," +
                "A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,A.LEAVEHOSDIAGNOSE_4,A." +
                " LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,A.CHARGEDOCTOR,A.CHARGEDOCTORID,A." +
                " LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6," +
                "A.LEAVEHOSSCENE_6, A.ICD_10CODE_6, A.STARCODE_6, A.LEAVEHOSDIAGNOSE_7," +
                "A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8," +
                "A.LEAVEHOSSCENE_8, A.ICD_10CODE_8, A.STARCODE_8, A.SYNDROME_0, SYNDROME_1," +
                "A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO, A.PATHOLOGYDIAGNOSENO," +
                "A.PATHOLOGYDIAGNODE, A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB," +
                "A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,A." +
                " ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0," +
                "A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0, A.CUT_0, A.CLOSEUP_0," +
                "A. NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1, A.OPSHANDLENAME_1, A.OPSDOCTOR_1," +
                "A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1," +
                "A.NARCOSISDOCTOR_1, A.OPSHANDLENO_2, A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2," +
                "A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2, A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2," +
                "A.NARCOSISDOCTOR_2, A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3, A.OPSDOCTOR_3," +
                "A.FIRSTASSISTANT_3, A.SECONDASSISTANT_3, A.NARCOSISWAY_3, A.CUT_3, A.CLOSEUP_3," +
                "A.NARCOSISDOCTOR_3, A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4," +
                "A.FIRSTASSISTANT_4, A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4," +
                "A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS, A.SALVECOUNT, A.SUCCESCOUNT," +
                "A.WITHDIAGNOSE, A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE, A.TRANSBLOODREFLECT, A.RH," +
                "A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER," +
                "A.OFFICEDIRECTOR, A.INHOSDOCTOR, A.STUDYDOCTOR, A.CODINGMAN," +
                "A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR, A.QUALITYDOCTOR, A.QUALITYNURSE," +
                "A.DIRCASSIDOCTOR, A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL, A.CLIHERDOCDIADIRILL," +
                "A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL," +
                "A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL," +
                "A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS," +
                "A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED," +
                "A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME," +
                "A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR," +
                "A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED," +
                "A.CHARGERADIA, A.CHARGEASSAY, A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE," +
                "A.CHARGEOPS, A.CHARGEACCOUCHE, A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA," +
                "A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY, A.COMEHOSDOCTOR, A.DIEDATE," +
                "A.DISEASEOFFICE, A.TURNOFFICE, A.ENTERHOSDATE, A.ENTEROFFICEDATE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,"+
                "A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4, EPA.*,EC.* " +
                "FROM E_PATHOLOGICALFIRSTPAGE A "+
                "LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "+
                ",H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.INHOSID=@INHOSID AND A."+
                "CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID  AND" +
                " B.DIAGNOSEID = C.DIAGNOSEID ";

                // The parameter name must match @INHOSID in the text.
                QueryParameterCollection pParams = new QueryParameterCollection(1);
                pParams.Add("@INHOSID", inhosid);
                // The results go to the table name E_PATHOLOGICALFIRSTPAGE inside entity.
                data.ExecuteDataset(strSql, pParams, entity, "E_PATHOLOGICALFIRSTPAGE");
                return entity;
            }
            catch (Exception ex)
            {
                // Every failure, including database errors, is rethrown as a LogonException. The
                // original message is kept and the exception is passed as the inner exception.
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Same query shape and result type as FindAllOutHosFirstPagePatientEntity(string). It
        /// additionally returns every column of the leave record (B.*) and the patient row (C.*).
        /// Callers needing leave or patient details should use this one.
        /// </summary>
        public System.Data.DataSet FindAllOutHosOrBalnanceFirstPagePatientEntity(string inhosid)
        {
            try
            {
                EPathologicalFirstPageData entity = new EPathologicalFirstPageData();
                QueryParameterCollection pParams = new QueryParameterCollection(1);
                pParams.Add("@INHOSID", inhosid);
                // Column order differs from the other single-stay query: CHARGEDOCTOR and
                // CHARGEDOCTORID come before ACCORDCLIOUT. Code that reads by position must not
                // assume the two results line up. INHOSID and CURRENTINHOSMARK exist in A, EPA and
                // EC, and INHOSID in B too, so those names repeat in the result set.
                string strSql = @"SELECT A.INHOSID, A.CURRENTINHOSMARK, A.CHARGETYPEID, A.CTNO, A.PHOTOGRAPHNO, A.DIENO," +
                "A.LEAVEHOSDATE, A.LEAVEOFFICE, A.LEAVEDISEASEOFFICE, A.INHOSDAYS, A.CLINICDIAGNOSE," +
                "A.CLINICDIAGNOSENO, A.INHOSSCENE, A.INHOSDIAGNOSE,A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3, A.INHOSDIAGNOSENO," +
                "A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE, A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0," +
                "A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0, A.LEAVEHOSDIAGNOSE_1," +
                "A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1, A.LEAVEHOSDIAGNOSE_2," +
                "A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2, A.LEAVEHOSDIAGNOSE_3," +
                "A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,A.LEAVEHOSDIAGNOSE_4,A." + 
                " LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,A. " +
                " LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6," +
                "A.LEAVEHOSSCENE_6, A.ICD_10CODE_6, A.STARCODE_6, A.LEAVEHOSDIAGNOSE_7," +
                "A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8," +
                "A.LEAVEHOSSCENE_8, A.ICD_10CODE_8, A.STARCODE_8, A.SYNDROME_0, SYNDROME_1," +
                "A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO, A.PATHOLOGYDIAGNOSENO," +
                "A.PATHOLOGYDIAGNODE, A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB," +
                "A.CHARGEDOCTOR,A.CHARGEDOCTORID,A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,A. " +
                " ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0," +
                "A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0, A.CUT_0, A.CLOSEUP_0," +
                "A. NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1, A.OPSHANDLENAME_1, A.OPSDOCTOR_1," +
                "A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1," +
                "A.NARCOSISDOCTOR_1, A.OPSHANDLENO_2, A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2," +
                "A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2, A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2," +
                "A.NARCOSISDOCTOR_2, A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3, A.OPSDOCTOR_3," +
                "A.FIRSTASSISTANT_3, A.SECONDASSISTANT_3, A.NARCOSISWAY_3, A.CUT_3, A.CLOSEUP_3," +
                "A.NARCOSISDOCTOR_3, A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4," +
                "A.FIRSTASSISTANT_4, A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4," +
                "A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS, A.SALVECOUNT, A.SUCCESCOUNT," +
                "A.WITHDIAGNOSE, A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE, A.TRANSBLOODREFLECT, A.RH," +
                "A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER," +
                "A.OFFICEDIRECTOR, A.INHOSDOCTOR, A.STUDYDOCTOR, A.CODINGMAN," +
                "A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR, A.QUALITYDOCTOR, A.QUALITYNURSE," +
                "A.DIRCASSIDOCTOR, A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL, A.CLIHERDOCDIADIRILL," +
                "A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL," +
                "A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL," +
                "A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS," +
                "A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED," +
                "A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME," +
                "A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR," +
                "A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED," +
                "A.CHARGERADIA, A.CHARGEASSAY, A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE," +
                "A.CHARGEOPS, A.CHARGEACCOUCHE, A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA," +
                "A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY, A.COMEHOSDOCTOR, A.DIEDATE," +
                "A.DISEASEOFFICE, A.TURNOFFICE, A.ENTERHOSDATE, A.ENTEROFFICEDATE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,"+
                "A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4,EPA.*,EC.*,B.*,C.* " +
                "FROM E_PATHOLOGICALFIRSTPAGE A"+
                " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "+
                ",H_LEAVEHOS_RECORD B ,T_PATIENT_INFO C WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =B.INHOSTIMES " +
                "AND B.DIAGNOSEID=C.DIAGNOSEID AND A.INHOSID=@INHOSID";

                // Parameters and the target table name are the same as in the single-stay lookup
                // above.
                data.ExecuteDataset(strSql, pParams, entity, "E_PATHOLOGICALFIRSTPAGE");

                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists every first page that has a leave record, with no stay filter. The rows go into a
        /// plain DataSet. Each row carries A.*, the attached-page and cost columns, LEAVEHOSDATE
        /// from the leave record, all patient columns, and the admitting office name as
        /// ENTERHOSOFFICE.
        /// </summary>
        public System.Data.DataSet FindAllOutHosFirstPagePatientEntity()
        {
            try
            {
                // An untyped DataSet is used here, unlike the single-stay overload, so table and
                // column types come only from the query result.
                DataSet entity = new DataSet();
                // The join to T_OFFICE uses the leave record's ENTERHOSOFFICEID. A stay whose
                // office id has no T_OFFICE row is left out. A first page without a leave record
                // is also left out.
                string strSql = "SELECT A.*,EPA.*,EC.*,B.LEAVEHOSDATE, D.*,T.OFFICE  AS ENTERHOSOFFICE "+
                "FROM E_PATHOLOGICALFIRSTPAGE A "+
                "LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                ",H_LEAVEHOS_RECORD B ,T_PATIENT_INFO D,T_OFFICE T WHERE A.INHOSID = B.INHOSID AND " +
                " A.CURRENTINHOSMARK = B.INHOSTIMES AND B.DIAGNOSEID=D.DIAGNOSEID " +
                " AND B.ENTERHOSOFFICEID = T.OFFICEID";
                
                // This call uses the three-argument ExecuteDataset form, because the query has no
                // parameters.
                data.ExecuteDataset(strSql, entity, "E_PATHOLOGICALFIRSTPAGE");
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        } 
        #endregion  
    }
}
