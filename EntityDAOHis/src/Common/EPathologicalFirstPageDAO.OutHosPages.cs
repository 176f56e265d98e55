/*
 * Reads medical record front-page rows (E_PATHOLOGICALFIRSTPAGE) for a stay ID, joined with
 * discharge, in-hospital, balance, patient and healthy-page tables, and returns them in a DataSet.
 * Each public method builds SQL text, binds @INHOSID and sometimes @CURRENTINHOSMARK through a
 * QueryParameterCollection, and fills the result into a table named "E_PATHOLOGICALFIRSTPAGE"
 * through the data member of this partial class. Any exception is rethrown as LogonException with
 * the original as inner exception. Two lookups query the discharge route first and, only when it
 * returns no rows, clear the dataset and query the in-hospital and balance route. A private helper
 * returns a whole SQL statement chosen by a work-kind string and a flag.
 */
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System;
using System.Data;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {
        #region IEntityDAO ≥…‘±



        /// <summary>
        /// Returns the listed front-page columns for every stay number of inhosid that has a
        /// matching discharge row; CURRENTINHOSMARK is not filtered, so a patient with several
        /// stays can get several rows, and a row can repeat when several patient rows share one
        /// DIAGNOSEID.
        /// </summary>
        public DataSet FindAllOutHosFirstPagePatientEntity(string inhosid)
        {
            try
            {
                string filter;
                // The typed dataset is filled into its table named "E_PATHOLOGICALFIRSTPAGE" and
                // handed back to the caller as a plain DataSet.
                EPathologicalFirstPageData entryDataset = new EPathologicalFirstPageData();
                // A is matched to the discharge record on INHOSTIMES, like the other lookups. C is
                // joined through B, so a front page with no discharge record or patient row yields
                // no rows. Only columns of A are selected.
                filter = @"SELECT A.INHOSID, A.CURRENTINHOSMARK, A.CHARGETYPEID, A.CTNO, A.PHOTOGRAPHNO, A.DIENO,A.LEAVEHOSDATE, A.LEAVEOFFICE, A.LEAVEDISEASEOFFICE, A.INHOSDAYS, A.CLINICDIAGNOSE,A.CLINICDIAGNOSENO, A.INHOSSCENE, A.INHOSDIAGNOSE,A.INHOSDIAGNOSE_1,A.INHOSDIAGNOSE_2,A.INHOSDIAGNOSE_3, A.INHOSDIAGNOSENO,A.INHOSDIAGNOSEDATE, A.HERDOCDIAGNOSE, A.SEMIOTICS, A.LEAVEHOSDIAGNOSE_0,
A.LEAVEHOSSCENE_0, A.ICD_10CODE_0, A.STARCODE_0, A.LEAVEHOSDIAGNOSE_1,A.LEAVEHOSSCENE_1, A.ICD_10CODE_1, A.STARCODE_1, A.LEAVEHOSDIAGNOSE_2,
A.LEAVEHOSSCENE_2, A.ICD_10CODE_2, A.STARCODE_2, A.LEAVEHOSDIAGNOSE_3,A.LEAVEHOSSCENE_3, A.ICD_10CODE_3, A.STARCODE_3,A.LEAVEHOSDIAGNOSE_4,A.
 LEAVEHOSSCENE_4, A.ICD_10CODE_4, A.STARCODE_4, A.LEAVEHOSDIAGNOSE_5,A.CHARGEDOCTOR,A.CHARGEDOCTORID,A. LEAVEHOSSCENE_5, A.ICD_10CODE_5, A.STARCODE_5, A.LEAVEHOSDIAGNOSE_6,A.LEAVEHOSSCENE_6,
A.ICD_10CODE_6, A.STARCODE_6, A.LEAVEHOSDIAGNOSE_7,A.LEAVEHOSSCENE_7, A.ICD_10CODE_7, A.STARCODE_7, A.LEAVEHOSDIAGNOSE_8,A.LEAVEHOSSCENE_8,
A.ICD_10CODE_8, A.STARCODE_8, A.SYNDROME_0, SYNDROME_1,A.SYNDROME_2, A.SYNDROME_3, A.SYNDROME_4, A.PATHOLOGYNO, A.PATHOLOGYDIAGNOSENO,A.PATHOLOGYDIAGNODE, 
A.OUTERFACTOR, A.MEDEXCITABLE, A.HBSAG, A.HCV_AB, A.HIV_AB,A.ACCORDCLIOUT, A.ACCORDINOUT, A.ACCORDOPERABEGINEND, A.ACCORDCLIPATH,A.
 ACCORDRADPATH, A.OPSHANDLENO_0, A.OPSDATE_0, A.OPSHANDLENAME_0, A.OPSDOCTOR_0,A.FIRSTASSISTANT_0, A.SECONDASSISTANT_0, A.NARCOSISWAY_0, A.CUT_0, A.CLOSEUP_0,A.
 NARCOSISDOCTOR_0, A.OPSHANDLENO_1, A.OPSDATE_1, A.OPSHANDLENAME_1, A.OPSDOCTOR_1,A.FIRSTASSISTANT_1, A.SECONDASSISTANT_1,A.NARCOSISWAY_1, A.CUT_1, A.CLOSEUP_1,
A.NARCOSISDOCTOR_1, A.OPSHANDLENO_2, A.OPSDATE_2, A.OPSHANDLENAME_2, A.OPSDOCTOR_2,A.FIRSTASSISTANT_2, A.SECONDASSISTANT_2, A.NARCOSISWAY_2, A.CUT_2, A.CLOSEUP_2,A.
NARCOSISDOCTOR_2, A.OPSHANDLENO_3, A.OPSDATE_3, A.OPSHANDLENAME_3, A.OPSDOCTOR_3,A.FIRSTASSISTANT_3, A.SECONDASSISTANT_3, A.NARCOSISWAY_3, A.CUT_3, A.CLOSEUP_3,A.NARCOSISDOCTOR_3, A.OPSHANDLENO_4, A.OPSDATE_4, A.OPSHANDLENAME_4, A.OPSDOCTOR_4,A.FIRSTASSISTANT_4, A.SECONDASSISTANT_4, A.NARCOSISWAY_4, A.CUT_4, A.CLOSEUP_4,A.NARCOSISDOCTOR_4, A.AUTOPSY, A.ACCORDFIRSTOPS, A.SALVECOUNT, A.SUCCESCOUNT,A.WITHDIAGNOSE, A.LIMITWITHDIAGNOSE, A.TRANSBLOODTYPE, A.TRANSBLOODREFLECT, A.RH,A.REDCELL, A.BLOODPLATELET, A.BLOODPLASMA, A.WHOLEBLOOD, A.BLOODOTHER,A.OFFICEDIRECTOR, A.INHOSDOCTOR, A.STUDYDOCTOR, A.CODINGMAN,A.GRADUATEPRACTICEDOCTOR, A.PRACTICEDOCTOR, A.QUALITYDOCTOR, A.QUALITYNURSE,A.DIRCASSIDOCTOR, A.QUALITYPATHOLOGICAL, A.DEMOPATHOLOGICAL, A.CLIHERDOCDIADIRILL,A.CLIHERDOCDIADIRATTESTATION, A.INHOSHERDOCDIADIRILL,A.INHOSHERDOCDIADIRATTESTATION, A.OUTHOSHERDOCDIADIRILL,A.OUTHOSHERDOCDIADIRATTESTATION, A.HERDOCBOTHILLNAME, A.HERDOCBOTHILLSEMIOTICS,A.HERDOCLAPSETO, A.VERACITYARGUE, A.VERACITYCURE, A.VERACITYMED,A.ACCORDCLIOUTHERDOC, A.ACCORDINOUTHERDOC, A.OPERATORID, A.OPERATORDATETIME,A.ISPIGEONHOLE, A.PIGEONHOLEOPERATOR, A.PIGEONHOLEDATE, A.ISOUTHOS, A.SUPERIORDOCTOR,
A.CHARGEBED, A.CHARGENURSE, A.CHARGEWESTMED, A.CHARGEMIDMED, A.CHARGECHINESEMED,
A.CHARGERADIA, A.CHARGEASSAY, A.CHARGEOXYGEN, A.CHARGEBLOOD, A.CHARGEDIAGNOSE,
A.CHARGEOPS, A.CHARGEACCOUCHE, A.CHARGECHECK, A.CHARGENARCOSIS, A.CHARGEBABA,
A.CHARGEACCOMPANYBED, A.CHARGEOTHER, A.STANDBY, A.COMEHOSDOCTOR, A.DIEDATE,
A.DISEASEOFFICE, A.TURNOFFICE, A.ENTERHOSDATE, A.ENTEROFFICEDATE,A.DIEDCASE,A.DIEDDATETIMEOFINHOS,A.ORIGINOFLEAVEHOS,A.LEAVEOFFICEID,A.ENTERHOSOFFICE,A.CLINICDOCTOR,A.ADDRESS,A.OUTERFACTORICD,A.CHARGETREATMENT,A.FETUS,A.OPSDAYS_0,A.OPSDAYS_1,A.OPSDAYS_2,A.OPSDAYS_3,A.OPSDAYS_4
FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C 
WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID ";
                // The query uses only the single @INHOSID placeholder, so the collection is
                // created with room for one entry.
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@INHOSID", inhosid);
                data.ExecuteDataset(filter, param, entryDataset, "E_PATHOLOGICALFIRSTPAGE");
                return entryDataset;
            }
            catch (Exception ex)
            {
                // Callers see LogonException for every failure here, SQL errors included; the
                // provider exception is kept as InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks up front pages for inhosid through the discharge record first, skipping discharge
        /// rows whose MARK is '中途结转'; when that gives no row it falls back to the in-hospital
        /// record joined with the balance record. Because the WHERE clause tests A.INHOSID,
        /// discharge rows with no matching front page drop out even though A is left-joined.
        /// </summary>
        public DataSet FindAllOutHosOrBalnanceFirstPagePatientEntity(string inhosid)
        {
            try
            {
                string filter;
                EPathologicalFirstPageData entryDataset = new EPathologicalFirstPageData() ;

                // One parameter collection serves both queries, since the fallback also uses only
                // @INHOSID.
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@INHOSID", inhosid);
                // The explicit "B.MARK IS NULL" branch is needed because in SQL a NULL MARK makes
                // "B.MARK<>'中途结转'" unknown, which would otherwise drop rows that have no mark.
                filter = " SELECT A.*,B.*,C.*  FROM H_LEAVEHOS_RECORD B " +
                         " LEFT JOIN E_PATHOLOGICALFIRSTPAGE A " +
                         " ON A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =B.INHOSTIMES " +
                         " LEFT JOIN T_PATIENT_INFO C ON B.DIAGNOSEID=C.DIAGNOSEID " +
                         " WHERE   A.INHOSID=@INHOSID AND (B.MARK<>'中途结转' or B.MARK IS NULL) ";
                data.ExecuteDataset(filter, param, entryDataset, "E_PATHOLOGICALFIRSTPAGE");

                // The fallback runs only when the first query produced zero rows in the first
                // table; results of the two queries are never merged.
                if (entryDataset.Tables[0].Rows.Count == 0)
                {
                    // DataSet.Clear removes the rows of every table, so the second fill starts
                    // from an empty dataset while the table definitions stay in place.
                    entryDataset.Clear();
                    filter = string.Empty;
                    // The fallback selects D.* in addition, and here B is the balance record
                    // rather than the discharge record, so the columns returned depend on which
                    // branch ran. Balance rows join on D.CURRENTINHOSMARK, front pages on
                    // D.INHOSTIMES, and no MARK filter applies.
                    filter = " SELECT A.*,B.*,C.*,D.*  FROM H_INHOS_RECORD D " +
                             " LEFT JOIN H_BALANCE_RECORD B " +
                             " ON D.INHOSID=B.INHOSID AND D.CURRENTINHOSMARK =B.CURRENTINHOSMARK " +
                             " LEFT JOIN E_PATHOLOGICALFIRSTPAGE A " +
                             " ON A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES " +
                             " LEFT JOIN T_PATIENT_INFO C ON D.DIAGNOSEID=C.DIAGNOSEID " +
                             " WHERE  A.INHOSID=@INHOSID";
                    data.ExecuteDataset(filter, param, entryDataset, "E_PATHOLOGICALFIRSTPAGE");
                }


                // Returns whichever fill ran last; an inhosid with no front page under either
                // route gives a dataset with no rows.
                return entryDataset;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }



        /// <summary>
        /// 根据传入参数查找病理首页数据
        /// </summary>
        /// <param name="inhosid">住院ID</param>
        /// <param name="InhosMark">住院标志</param>
        /// <returns></returns>
        public DataSet CheckHealthysFirstPage(string inhosid, int InhosMark)
        {
            try
            {
                string filter;
                EPathologicalFirstPageData entryDataset = new EPathologicalFirstPageData();
                // Both tables are inner-joined on INHOSID and CURRENTINHOSMARK, so a row comes
                // back only when both the front page and the E_PATHOLOGICALFIRSTPAGE_HEATHY row
                // exist for that stay; an empty result means at least one of them is absent.
                filter = "select A.*,B.* from E_PATHOLOGICALFIRSTPAGE A , E_PATHOLOGICALFIRSTPAGE_HEATHY B  where A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.INHOSID = B.INHOSID";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", inhosid);
                // InhosMark is bound as an int to the same placeholder used twice in the SQL text.
                param.Add("@CURRENTINHOSMARK", InhosMark);              
                data.ExecuteDataset(filter, param, entryDataset, "E_PATHOLOGICALFIRSTPAGE");
                return entryDataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// Fetches one stay (inhosid plus InhosMark) with its healthy-page row, first through the
        /// discharge record and, if that gives no rows, through the in-hospital and balance
        /// records. In the first query S_CHARGE_KIND is joined on B.FEETYPEID but none of its
        /// columns are selected, so it only filters: a discharge row whose fee type has no
        /// S_CHARGE_KIND entry yields nothing.
        /// </summary>
        public DataSet FindOneOutHosFirstPagePatientEntity_Healthy(string inhosid ,int InhosMark)
        {
            try
            {
                string filter;
                EPathologicalFirstPageData entryDataset = new EPathologicalFirstPageData();
                filter =" SELECT A.*,B.*,C.*,D.*  FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C,E_PATHOLOGICALFIRSTPAGE_HEATHY D,S_CHARGE_KIND  SCK "
                      + " WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.INHOSTIMES AND A.INHOSID = B.INHOSID AND A.INHOSID = D.INHOSID and A.CURRENTINHOSMARK = D.CURRENTINHOSMARK and B.DIAGNOSEID = C.DIAGNOSEID AND B.FEETYPEID=SCK.CHARGEKINDID";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", inhosid);
                param.Add("@CURRENTINHOSMARK", InhosMark);              
                data.ExecuteDataset(filter, param, entryDataset, "E_PATHOLOGICALFIRSTPAGE");
                // Zero rows from the discharge route triggers the second query; the dataset is
                // cleared first so no empty or partial result remains.
                if (entryDataset.Tables[0].Rows.Count == 0)
                {
                    entryDataset.Clear();
                    filter = string.Empty;
                    // Aliases shift in this query: B is the in-hospital record, C the balance
                    // record, D patient info and E the healthy page, so the column order differs
                    // from the first query. The fee-type join is not used here.
                    filter = " SELECT A.*,B.*,C.*,D.* ,E.*  FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B,H_BALANCE_RECORD C,T_PATIENT_INFO D,E_PATHOLOGICALFIRSTPAGE_HEATHY E "
                          + " WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK = @CURRENTINHOSMARK AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND B.INHOSID = C.INHOSID AND B.DIAGNOSEID = D.DIAGNOSEID and A.INHOSID = E.INHOSID AND A.CURRENTINHOSMARK = E.CURRENTINHOSMARK ";
                    // balanceParam carries the same two names and values as param.
                    QueryParameterCollection balanceParam = new QueryParameterCollection(2);
                    balanceParam.Add("@INHOSID", inhosid);
                    balanceParam.Add("@CURRENTINHOSMARK",InhosMark);
                    data.ExecuteDataset(filter, balanceParam, entryDataset, "E_PATHOLOGICALFIRSTPAGE");
                }
                return entryDataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }




        /// <summary>
        /// Returns one stay's data as the UNION ALL of two branches: the in-hospital record with a
        /// balance row of OPERATETYPE 1, and the discharge record with a balance row of OPERATETYPE
        /// 3. Both require ISPIGEONHOLE 18 or 20 and a healthy-page row; the attached page and cost
        /// rows are left-joined, so their columns are null when absent.
        /// </summary>
        public DataSet FindOneLeaveOrBalancePatientEntry_Healthy(string inhosid, int InhosMark)
        {
            try
            {
                string filter;
                // A plain DataSet is used here, so the table's columns come from the query result.
                DataSet entryDataset = new DataSet();
                // UNION ALL needs both SELECT lists to match in count and order; they differ only
                // in source, with INHOSDAYS taken from H_BALANCE_RECORD in the first half and from
                // A in the second. T_OFFICE joins twice (C for INHOSOFFICEID, D for
                // ENTERHOSOFFICEID) and T_USERS joins on CLINICDOCTORID as inner joins, so a stay
                // lacking any of these matches returns nothing. A stay matching both halves yields
                // two rows, since UNION ALL keeps duplicates.
                filter = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,E.USERNAME AS CLINICDOCTOR,H_BALANCE_RECORD.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,H_BALANCE_RECORD.LEAVEHOSDATE,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,SCK.CHARGEKIND AS CHARGETYPEID,EPG.*,EPA.*,EC.*,EPGH.* " +
                         " FROM H_INHOS_RECORD A ,H_BALANCE_RECORD,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK,E_PATHOLOGICALFIRSTPAGE  EPG " +
                         " LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                         " left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                         " ,E_PATHOLOGICALFIRSTPAGE_HEATHY EPGH" +
            " WHERE A.INHOSID=@INHOSID AND A.INHOSTIMES=@CURRENTINHOSMARK AND A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK  AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 1 AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK AND EPGH.INHOSID = EPG.INHOSID AND EPGH.CURRENTINHOSMARK = EPG.CURRENTINHOSMARK  AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20) " +
                        "union all SELECT A.INHOSID,A.CURRENTINHOSMARK,A.CASEID,A.INHOSTIMES,A.AGE,A.AGEUNIT,A.LINKMAN,A.RELATION,A.RELATIONTELEPHONE,A.ENTERHOSDATE,A.ENTEROFFICEDATE,A.CHARGEDOCTORID,A.CLINICDOCTORID,E.USERNAME AS CLINICDOCTOR,A.INHOSDAYS,A.INHOSOFFICEID AS LEAVEOFFICEID,H_BALANCE_RECORD.LEAVEHOSDATE,B.*,C.OFFICE AS LEAVEOFFICE,D.OFFICE AS ENTERHOSOFFICE,SCK.CHARGEKIND AS CHARGETYPEID,EPG.*,EPA.*,EC.*,EPGH.*" +
                        " FROM H_LEAVEHOS_RECORD A ,H_BALANCE_RECORD,T_PATIENT_INFO B,T_OFFICE C,T_OFFICE D,T_USERS E,S_CHARGE_KIND  SCK,E_PATHOLOGICALFIRSTPAGE  EPG " +
                        " LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                        " left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK "+
                     ",E_PATHOLOGICALFIRSTPAGE_HEATHY EPGH" +
                        " WHERE A.INHOSID=@INHOSID AND A.INHOSTIMES=@CURRENTINHOSMARK AND A.INHOSTIMES = H_BALANCE_RECORD.CURRENTINHOSMARK AND A.INHOSID = H_BALANCE_RECORD.INHOSID AND H_BALANCE_RECORD.OPERATETYPE = 3 AND A.INHOSID = EPG.INHOSID AND A.INHOSTIMES = EPG.CURRENTINHOSMARK AND EPGH.INHOSID = EPG.INHOSID AND EPGH.CURRENTINHOSMARK = EPG.CURRENTINHOSMARK AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.INHOSOFFICEID = C.OFFICEID AND A.ENTERHOSOFFICEID = D.OFFICEID AND A.CLINICDOCTORID = E.USERID AND A.FEETYPEID=SCK.CHARGEKINDID AND (EPG.ISPIGEONHOLE = 18 OR EPG.ISPIGEONHOLE = 20)";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", inhosid);
                param.Add("@CURRENTINHOSMARK", InhosMark);
                // Each placeholder appears in both halves of the union but is bound once by name.
                data.ExecuteDataset(filter, param, entryDataset, "E_PATHOLOGICALFIRSTPAGE");
                return entryDataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }




        /// <summary>
        /// Returns SQL text chosen by OperatorWorkkind. Only "病案" yields a statement, the union of
        /// front pages through the in-hospital record with OPERATETYPE 1 balance rows and through
        /// the discharge record with OPERATETYPE 3 balance rows; every other value, including
        /// default, returns an empty string. The statement has no INHOSID filter and no
        /// placeholders, and any text appended after it would apply only to the last SELECT of the
        /// UNION ALL.
        /// </summary>
        private string ReuturnSqlEdit(string OperatorWorkkind , bool bStartUsingERP)
        {
            string s = string.Empty;

            switch (OperatorWorkkind)
            {
                case "病案":
                    // The two variants differ only in that true adds "(A.ISPIGEONHOLE = 18 OR
                    // A.ISPIGEONHOLE = 20)" to both halves; with false the pigeonhole value is not
                    // tested.
                    if (bStartUsingERP)
                        s = " SELECT A.*,EPA.*,EC.*,C.LEAVEHOSDATE,D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A " +
                           " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                           " left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                           " ,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T" +
                           " WHERE A.INHOSID = B.INHOSID AND  A.INHOSID = C.INHOSID " +
                           " AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                           " AND C.OPERATETYPE = 1 AND (A.ISPIGEONHOLE = 18 OR A.ISPIGEONHOLE = 20) AND B.DIAGNOSEID=D.DIAGNOSEID " +
                           " AND B.ENTERHOSOFFICEID = T.OFFICEID" +
                           @" union all SELECT A.*,EPA.*,EC.*,B.LEAVEHOSDATE, D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A 
                            LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK 
                            left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T
                            WHERE A.INHOSID = B.INHOSID AND A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND C.OPERATETYPE = 3
                            AND (A.ISPIGEONHOLE = 18 OR A.ISPIGEONHOLE = 20) AND B.DIAGNOSEID=D.DIAGNOSEID  AND B.ENTERHOSOFFICEID = T.OFFICEID";
                    else
                        s = " SELECT A.*,EPA.*,EC.*,C.LEAVEHOSDATE,D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A " +
                           " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                           " left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                           " ,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T" +
                           " WHERE A.INHOSID = B.INHOSID AND  A.INHOSID = C.INHOSID " +
                           " AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.INHOSTIMES " +
                           " AND C.OPERATETYPE = 1 AND B.DIAGNOSEID=D.DIAGNOSEID " +
                           " AND B.ENTERHOSOFFICEID = T.OFFICEID" +
                           " union all SELECT A.*,EPA.*,EC.*,B.LEAVEHOSDATE, D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A " +
                           " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                           " left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                           " ,H_LEAVEHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T" +
                           " WHERE A.INHOSID = B.INHOSID AND A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND C.OPERATETYPE = 3 " +
                           " AND B.DIAGNOSEID=D.DIAGNOSEID  AND B.ENTERHOSOFFICEID = T.OFFICEID";
                    break;

                // The two case labels share one branch and both return an empty string.
                case "病历质控":
                case "病例质控":
                    s = "";
                    break;

                // Returns an empty string, the same as the default.
                case "临床医生":
                    s = "";
                    break;

                // An unknown or null work kind also yields an empty string.
                default:
                    s = "";
                    break;
            }
            // s is assigned in every branch, so the result is never null.
            return s;
        }

        #endregion
    }
}
