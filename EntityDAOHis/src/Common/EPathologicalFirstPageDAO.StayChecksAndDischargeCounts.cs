/*
 * Reads and counts medical-record first pages in E_PATHOLOGICALFIRSTPAGE, sometimes joined with
 * discharge, inpatient, patient, attached-page and cost tables. Every method builds parameterized
 * SQL and fills a QueryParameterCollection. It then runs the query through the shared data member,
 * using ExecuteDataset into a named table or ExecuteScalar for a single count. The methods do not
 * depend on each other, and no call order is needed. Most of them catch any failure and rethrow it
 * as LogonException with the original as inner exception; IsExistFirstPage and QueryAthosState let
 * exceptions propagate as thrown.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// EPathologicalFirstPageDAO.
	/// </summary>
	public partial class EPathologicalFirstPageDAO : IEntityDAO
    {

        /// <summary>
        /// Only the work kind "病案" builds a query, and bStartUsingERP picks which ISPIGEONHOLE
        /// value counts as not yet filed. Every other work kind leaves the command empty, including
        /// "门诊医师" and null. In that case the method returns a DataSet holding one empty table
        /// instead of querying. The attached page and cost tables are left-joined, so a missing row
        /// there does not drop the record. H_LEAVEHOS_RECORD and T_PATIENT_INFO are joined in the
        /// WHERE clause, so no row comes back unless both have a matching entry.
        /// </summary>
        public System.Data.DataSet FindOneNotIsPigeonhole(string OperatorWorkkind, bool bStartUsingERP,string leavehosid, int currenthosmark)
        {
            try
            {
                string sqlCommand = string.Empty;
                DataSet ds = new DataSet();

                switch (OperatorWorkkind)
                {
                    case "病案":
                        if (!bStartUsingERP)
                        {
                            // Without ERP, an unfiled page has ISPIGEONHOLE = 0. Discharge records
                            // whose MARK equals '中途结转' are excluded, but a NULL MARK is kept by
                            // the explicit IS NULL test, because <> alone is never true for NULL.
                            sqlCommand = @"SELECT A.INHOSID, A.CURRENTINHOSMARK, A.CHARGETYPEID, A.CTNO, A.PHOTOGRAPHNO, A.DIENO,A.LEAVEOFFICE, A.LEAVEDISEASEOFFICE,A.CLINICDIAGNOSE,A.CLINICDIAGNOSENO, A.INHOSSCENE, A.INHOSDIAGNOSE,A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3, A.INHOSDIAGNOSENO,A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE, A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0,A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0, A.LEAVEHOSDIAGNOSE_1,A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1, A.LEAVEHOSDIAGNOSE_2,A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2, A.LEAVEHOSDIAGNOSE_3,A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,A.LEAVEHOSDIAGNOSE_4,A. LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,A. LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6,A.CHARGEDOCTOR,A.CHARGEDOCTORID,A.LEAVEHOSSCENE_6, A.ICD_10CODE_6, A.STARCODE_6, A.LEAVEHOSDIAGNOSE_7,A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8,A.LEAVEHOSSCENE_8, A.ICD_10CODE_8, A.STARCODE_8, A.SYNDROME_0, SYNDROME_1,A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO, A.PATHOLOGYDIAGNOSENO,A.PATHOLOGYDIAGNODE, A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB,A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,A. ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0,A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0, A.CUT_0, A.CLOSEUP_0,A. NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1, A.OPSHANDLENAME_1, A.OPSDOCTOR_1,A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1,A.NARCOSISDOCTOR_1, A.OPSHANDLENO_2, A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2,A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2, A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2,A.NARCOSISDOCTOR_2, A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3, A.OPSDOCTOR_3,A.FIRSTASSISTANT_3, A.SECONDASSISTANT_3, A.NARCOSISWAY_3, A.CUT_3, A.CLOSEUP_3,A.NARCOSISDOCTOR_3, A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4,A.FIRSTASSISTANT_4, A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4,A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS, A.SALVECOUNT, A.SUCCESCOUNT,A.WITHDIAGNOSE, A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE, A.TRANSBLOODREFLECT, A.RH,A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER,A.OFFICEDIRECTOR, A.INHOSDOCTOR, A.STUDYDOCTOR, A.CODINGMAN,A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR, A.QUALITYDOCTOR, A.QUALITYNURSE,A.DIRCASSIDOCTOR, A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL, A.CLIHERDOCDIADIRILL,A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL,A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL,A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS,A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED,A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME,A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR,A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED,A.CHARGERADIA, A.CHARGEASSAY, A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE,A.CHARGEOPS, A.CHARGEACCOUCHE, A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA,A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY, A.COMEHOSDOCTOR, A.DIEDATE,A.DISEASEOFFICE, A.TURNOFFICE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4,A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE = 0 AND (B.MARK <>'中途结转'  OR B.MARK IS NULL)";
                        }
                        else
                        {
                            // Same query as the non-ERP branch except for the filter ISPIGEONHOLE
                            // = 20. Any change to the column list or joins has to be made in both
                            // strings.
                            sqlCommand = @"SELECT A.INHOSID, A.CURRENTINHOSMARK, A.CHARGETYPEID, A.CTNO, A.PHOTOGRAPHNO, A.DIENO,A.LEAVEOFFICE, A.LEAVEDISEASEOFFICE,A.CLINICDIAGNOSE,A.CLINICDIAGNOSENO, A.INHOSSCENE, A.INHOSDIAGNOSE,A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3, A.INHOSDIAGNOSENO,A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE, A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0,A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0, A.LEAVEHOSDIAGNOSE_1,A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1, A.LEAVEHOSDIAGNOSE_2,A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2, A.LEAVEHOSDIAGNOSE_3,A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,A.LEAVEHOSDIAGNOSE_4,A. LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,A. LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6,A.CHARGEDOCTOR,A.CHARGEDOCTORID,A.LEAVEHOSSCENE_6, A.ICD_10CODE_6, A.STARCODE_6, A.LEAVEHOSDIAGNOSE_7,A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8,A.LEAVEHOSSCENE_8, A.ICD_10CODE_8, A.STARCODE_8, A.SYNDROME_0, SYNDROME_1,A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO, A.PATHOLOGYDIAGNOSENO,A.PATHOLOGYDIAGNODE, A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB,A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,A. ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0,A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0, A.CUT_0, A.CLOSEUP_0,A. NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1, A.OPSHANDLENAME_1, A.OPSDOCTOR_1,A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1,A.NARCOSISDOCTOR_1, A.OPSHANDLENO_2, A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2,A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2, A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2,A.NARCOSISDOCTOR_2, A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3, A.OPSDOCTOR_3,A.FIRSTASSISTANT_3, A.SECONDASSISTANT_3, A.NARCOSISWAY_3, A.CUT_3, A.CLOSEUP_3,A.NARCOSISDOCTOR_3, A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4,A.FIRSTASSISTANT_4, A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4,A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS, A.SALVECOUNT, A.SUCCESCOUNT,A.WITHDIAGNOSE, A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE, A.TRANSBLOODREFLECT, A.RH,A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER,A.OFFICEDIRECTOR, A.INHOSDOCTOR, A.STUDYDOCTOR, A.CODINGMAN,A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR, A.QUALITYDOCTOR, A.QUALITYNURSE,A.DIRCASSIDOCTOR, A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL, A.CLIHERDOCDIADIRILL,A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL,A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL,A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS,A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED,A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME,A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR,A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED,A.CHARGERADIA, A.CHARGEASSAY, A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE,A.CHARGEOPS, A.CHARGEACCOUCHE, A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA,A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY, A.COMEHOSDOCTOR, A.DIEDATE,A.DISEASEOFFICE, A.TURNOFFICE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4,A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE = 20 AND (B.MARK <>'中途结转'  OR B.MARK IS NULL)";
                        }
                        break;
                    // This case sets no command, so it ends in the empty-table return below just
                    // as an unknown work kind does.
                    case "门诊医师":
                        break;
                   
                }
                // An empty command means no case supplied a query. Adding the table here means
                // callers that look up ds.Tables["E_PATHOLOGICALFIRSTPAGE"] get an empty table
                // rather than null.
                if (sqlCommand.Length == 0)
                {
                    ds.Tables.Add("E_PATHOLOGICALFIRSTPAGE");
                    return ds;
                }
                // Both queries use exactly these two parameters: the admission id from leavehosid
                // and the admission count from currenthosmark.
                QueryParameterCollection queryParameter = new QueryParameterCollection(2);
                queryParameter.Add("@INHOSID", leavehosid);
                queryParameter.Add("@CURRENTINHOSMARK", currenthosmark);
                // Results go into a table with the same name as the empty-case table, so callers
                // read one table name on both paths.
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception ex)
            {
                // Wrapping keeps the original message and exception, so callers only need to catch
                // LogonException from this method.
                throw new LogonException(ex.Message, ex);
            }

        }




        /// <summary>
        ///  IsExistFirstPage
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHostimes"></param>
        /// <returns></returns>
        public bool IsExistFirstPage(string inHosID, int inHostimes)
        {
            // COUNT returns one value even when nothing matches, so an admission with no first
            // page gives 0 rather than an empty result.
            string sqlCommand = " SELECT COUNT(INHOSID)FROM E_PATHOLOGICALFIRSTPAGE " +
                          " WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK ";

            // The admission count is bound as @CURRENTINHOSMARK because this table stores it under
            // CURRENTINHOSMARK, not INHOSTIMES.
            QueryParameterCollection queryParameters = new QueryParameterCollection(2);
            queryParameters.Add("@INHOSID", inHosID);
            queryParameters.Add("@CURRENTINHOSMARK", inHostimes);

            // The scalar is turned into a string and then parsed to int. Any failure here or in
            // the query is not wrapped and reaches the caller as thrown.
            int count = Convert.ToInt32(data.ExecuteScalar(sqlCommand, queryParameters).ToString());
            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// QueryAthosState
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHostimes"></param>
        /// <returns></returns>
        public string QueryAthosState(string inHosID, int inHostimes)
        {
            string sqlCommand;
            // One parameter collection serves both queries below, because both tables key an
            // admission by INHOSID and INHOSTIMES.
            QueryParameterCollection queryParameters = new QueryParameterCollection(2);
            queryParameters.Add("@INHOSID", inHosID);
            queryParameters.Add("@INHOSTIMES", inHostimes);
            sqlCommand = " SELECT COUNT(INHOSID)FROM H_INHOS_RECORD " +
                         " WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES ";

            // Counts matching rows in H_INHOS_RECORD, the table checked first for the in-hospital
            // state.
            int count = Convert.ToInt32(data.ExecuteScalar(sqlCommand, queryParameters).ToString());

            sqlCommand = " SELECT COUNT(INHOSID)FROM H_LEAVEHOS_RECORD " +
                       " WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES ";

            // Both counts are always queried, even when the first count alone would decide the
            // result.
            int leavecount = Convert.ToInt32(data.ExecuteScalar(sqlCommand, queryParameters).ToString());

            // The in-hospital count wins over the discharge count. An admission with rows in both
            // tables returns "在院", one found only in H_LEAVEHOS_RECORD returns "出院", and one in
            // neither returns "空".
            if (count > 0)
                return "在院";
            if (leavecount > 0)
                return "出院";
            return "空";
        }
        /// <summary>
        /// FindLeaveHossCeneDateFromFirstPage
        /// </summary>
        /// <param name="Date">DateTime</param>
        /// <returns></returns>
        public DataSet FindLeaveHossCeneDateFromFirstPageDAO(DateTime Date)
        {
            // Runs five grouped queries for one discharge day, one per primary outcome in
            // LEAVEHOSSCENE_0. Each result goes into its own table, grouped by leaving office id,
            // outcome and office name. COUNT(DISTINCT INHOSID) counts a patient once per office
            // group even if several of their pages fall on that day.
            try
            {
                string sqlCommand = string.Empty;
                DataSet ds = new DataSet();
                // DATE() strips the time from LEAVEHOSDATE, so every discharge during the day
                // given by Date matches. The outcome '治愈' goes into table
                // E_FIRSTPAGE_LEAVEHOSSCENE_ZY with count column COUNT_ZY.
                sqlCommand = "SELECT A.LEAVEOFFICEID ,A.LEAVEHOSSCENE_0,COUNT(DISTINCT A.INHOSID) AS COUNT_ZY,A.LEAVEOFFICE AS LEAVEHOSOFFICE " +
                " FROM E_PATHOLOGICALFIRSTPAGE A " +
                " WHERE DATE(A.LEAVEHOSDATE) = @LEAVEHOSDATE AND A.LEAVEHOSSCENE_0='治愈' GROUP BY A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,A.LEAVEOFFICE";
                // This single parameter is reused by all five commands; only the SQL text and
                // target table name change between calls.
                QueryParameterCollection queryParameter = new QueryParameterCollection(1);
                queryParameter.Add("@LEAVEHOSDATE", Date);
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "E_FIRSTPAGE_LEAVEHOSSCENE_ZY");

                // Outcome '好转' goes into E_FIRSTPAGE_LEAVEHOSSCENE_HZ. From here on, all four
                // queries name their count column COUNT_HZ, so readers of these tables must use
                // that name.
                sqlCommand = "SELECT A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,COUNT(DISTINCT A.INHOSID) AS COUNT_HZ,A.LEAVEOFFICE AS LEAVEHOSOFFICE " +
                " FROM E_PATHOLOGICALFIRSTPAGE A WHERE DATE(A.LEAVEHOSDATE) = @LEAVEHOSDATE AND A.LEAVEHOSSCENE_0='好转' GROUP BY A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,A.LEAVEOFFICE";
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "E_FIRSTPAGE_LEAVEHOSSCENE_HZ");

                // Outcome '未愈' goes into E_FIRSTPAGE_LEAVEHOSSCENE_WY, with the count still in
                // column COUNT_HZ.
                sqlCommand = "SELECT A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,COUNT(DISTINCT A.INHOSID) AS COUNT_HZ,A.LEAVEOFFICE AS LEAVEHOSOFFICE " +
                " FROM E_PATHOLOGICALFIRSTPAGE A WHERE DATE(A.LEAVEHOSDATE) = @LEAVEHOSDATE AND A.LEAVEHOSSCENE_0='未愈' GROUP BY A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,A.LEAVEOFFICE";
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "E_FIRSTPAGE_LEAVEHOSSCENE_WY");

                // Outcome '死亡' goes into E_FIRSTPAGE_LEAVEHOSSCENE_SW, with the count in column
                // COUNT_HZ.
                sqlCommand = "SELECT A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,COUNT(DISTINCT A.INHOSID) AS COUNT_HZ,A.LEAVEOFFICE AS LEAVEHOSOFFICE " +
                " FROM E_PATHOLOGICALFIRSTPAGE A WHERE DATE(A.LEAVEHOSDATE) = @LEAVEHOSDATE AND A.LEAVEHOSSCENE_0='死亡' GROUP BY A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,A.LEAVEOFFICE";
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "E_FIRSTPAGE_LEAVEHOSSCENE_SW");

                // Outcome '其它' goes into E_FIRSTPAGE_LEAVEHOSSCENE_QT, with the count in column
                // COUNT_HZ.
                sqlCommand = "SELECT A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,COUNT(DISTINCT A.INHOSID) AS COUNT_HZ,A.LEAVEOFFICE AS LEAVEHOSOFFICE " +
                " FROM E_PATHOLOGICALFIRSTPAGE A WHERE DATE(A.LEAVEHOSDATE) = @LEAVEHOSDATE AND A.LEAVEHOSSCENE_0='其它' GROUP BY A.LEAVEOFFICEID,A.LEAVEHOSSCENE_0,A.LEAVEOFFICE";
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "E_FIRSTPAGE_LEAVEHOSSCENE_QT");

                // All five tables are present in the result. A table has no rows when no page had
                // that outcome on the day.
                return ds;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        ///<summary>
        /// 统计死亡数
        /// </summary>
        /// <param name="officeName"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public int LEAVEHOSSCENEDiedCount(string officeName, DateTime StartDate, DateTime EndDate)
        {
            try
            {

                int counter = 0;
                string sqlCommand = string.Empty;
                QueryParameterCollection queryParameter = new QueryParameterCollection(3);
                // The officeName argument is compared with LEAVEOFFICEID, so callers must pass the
                // office id value stored in that column.
                queryParameter.Add("@OfficeID", officeName);
                // Both ends are widened to whole days. A start at 14:30 becomes midnight of the
                // same day, and an end at 08:00 becomes 23:59:59 of its day, so discharges at any
                // time on either day fall inside the inclusive range.
                queryParameter.Add("@StartDate", StartDate.Date);
                queryParameter.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                DataSet ds = new DataSet();
                // COUNT(DIENO) skips NULL values, and the <>' ' test also drops rows whose DIENO
                // is a single space. Only deaths with a recorded number are counted.
                sqlCommand = "SELECT COUNT(EPG.DIENO) AS COUNTER " +
                "FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "LEAVEHOSSCENEDiedCount");
                // An aggregate without GROUP BY always yields exactly one row, so Rows[0] exists
                // even when the count is 0.
                counter = Convert.ToInt32(ds.Tables["LEAVEHOSSCENEDiedCount"].Rows[0]["COUNTER"]);
                return counter;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        ///<summary>
        /// 统计死亡数
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public int LEAVEHOSSCENEDiedCount( DateTime StartDate, DateTime EndDate)
        {
            try
            {

                int counter = 0;
                string sqlCommand = string.Empty;
                QueryParameterCollection queryParameter = new QueryParameterCollection(2);
                queryParameter.Add("@StartDate", StartDate.Date);
                queryParameter.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                DataSet ds = new DataSet();
                // Identical to the office-filtered query with the LEAVEOFFICEID condition removed,
                // so the two overloads stay in step only if both are edited together.
                sqlCommand = "SELECT COUNT(EPG.DIENO) AS COUNTER " +
                "FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "LEAVEHOSSCENEDiedCount");
                counter = Convert.ToInt32(ds.Tables["LEAVEHOSSCENEDiedCount"].Rows[0]["COUNTER"]);
                return counter;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        ///<summary>
        /// 所有出院的病人统计
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public int ENTERHOSPATIENTTotal( DateTime StartDate, DateTime EndDate)
        {
            try
            {

                int counter = 0;
                string sqlCommand = string.Empty;
                QueryParameterCollection queryParameter = new QueryParameterCollection(2);
                queryParameter.Add("@StartDate", StartDate.Date);
                queryParameter.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                DataSet ds = new DataSet();
                // Rows whose INHOSID is a single space or NULL are left out, because COUNT skips
                // NULL and the filter removes ' '.
                sqlCommand = "SELECT COUNT(EPG.INHOSID) AS COUNTER " +
                "FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "ENTERHOSPATIENTTotal");
                // The single aggregate row is read by the table name given to ExecuteDataset. The
                // result is 0 when no page falls in the range.
                counter = Convert.ToInt32(ds.Tables["ENTERHOSPATIENTTotal"].Rows[0]["COUNTER"]);
                return counter;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        ///<summary>
        /// 所有出院的病人统计
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public int ENTERHOSPATIENTTotal(string officeid, DateTime StartDate, DateTime EndDate)
        {
            try
            {

                int counter = 0;
                string sqlCommand = string.Empty;
                QueryParameterCollection queryParameter = new QueryParameterCollection(3);
                queryParameter.Add("@OfficeID", officeid);
                queryParameter.Add("@StartDate", StartDate.Date);
                queryParameter.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                DataSet ds = new DataSet();
                // The filters and day widening match the all-office overload, with only the
                // @OfficeID condition added.
                sqlCommand = "SELECT COUNT(EPG.INHOSID) AS COUNTER " +
                "FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sqlCommand, queryParameter, ds, "ENTERHOSPATIENTTotal");
                counter = Convert.ToInt32(ds.Tables["ENTERHOSPATIENTTotal"].Rows[0]["COUNTER"]);
                return counter;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
	}
}
