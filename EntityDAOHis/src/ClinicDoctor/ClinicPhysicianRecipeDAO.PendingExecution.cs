/*
 * Lists the orders that one executing office must carry out within a time window, optionally
 * narrowed to one patient by registration number or diagnosis number. Both methods share one flow.
 * An outpatient query (four UNION ALL branches over CLINICPHYSICIANRECIPE) is chosen when strType
 * is "门诊", and an inpatient query over C_TEMPMEDORD otherwise. The patient filter is spliced into
 * each ^@^ marker, the office and time parameters are added, and a new DataSet is filled through
 * the data member. The two methods differ only in the outpatient order types: the Find variant
 * also accepts '治疗' (treatment) orders, and the Get variant does not.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro;
using Sylatro.Framework;
using EntityData.His.ClinicDoctor;

namespace EntityDAO.His.ClinicDoctor
{
     public partial class ClinicPhysicianRecipeDAO : Sylatro.Framework.IEntityDAO
    {
        #region 新查询接口
        /// <summary>
        /// 根据诊疗号、挂号号查询待执行处方
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="type"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        public DataSet FindClinicrecipeByDiagnoseID_New(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Both branches return the same column aliases except USETYPE, which only the
            // outpatient query selects, so callers reading that column must know which kind of
            // patient they asked for.
            try
            {
                string sql = string.Empty;
                string strWhere = "";
                // A new DataSet is created on every call and handed back to the caller.
                DataSet dsClinicRecipe = new DataSet();
                // The patient parameter is added inside the branch only when a filter is spliced
                // in; the office and time parameters are added afterwards for both branches.
                QueryParameterCollection paraSet = new QueryParameterCollection();
                // The comparison is exact and case-sensitive. Any other value, including null,
                // falls through to the inpatient query.
                if (strType == "门诊")
                {
                    // Branches one and two take RECIPESTATE=1 orders that have an uncancelled
                    // D_DETAIL_ACCOUNT row (CANCELMARK=0) whose OPERATEDATE falls in the window.
                    // Branches three and four take RECIPESTATE=0 orders by their own OPERATETIME.
                    // Odd branches name items through S_MEDORD_MAIN; even branches name '附加'
                    // (additional) items through D_SUMMARY_INFO, reusing CHARGEITEM for both
                    // MEDORDNAME and CHECKITEMID. State and type keep the branches apart, so UNION
                    // ALL adds no cross-branch duplicates. The left join on EXEDOCTORID keeps
                    // orders with no executing user, leaving USERNAME1 and USERID1 null.
                    sql = " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,SM.MEDORDNAME,C.RECIPETYPE,SM.CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,"
                        + "  C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'门诊' as RESERVETYPE "
                        + " FROM CLINICPHYSICIANRECIPE C left join T_users  TU1 on C.EXEDOCTORID=TU1.USERID ,S_MEDORD_MAIN  SM,T_PATIENT_INFO  TP,T_OFFICE  TOF,D_DETAIL_ACCOUNT  DDA,T_users TU "
                        + " WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术') AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                        + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID = :EXECOFFICEID "
                        + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                        + " AND C.DOCTORID = TU.USERID "
                        + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
                        + " and RECIPESTATE=1 "
                        + " UNION ALL "
                        + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,DS.CHARGEITEM AS MEDORDNAME,C.RECIPETYPE,DS.CHARGEITEM AS CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,"
                        + "  C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'门诊' as RESERVETYPE "
                        + " FROM CLINICPHYSICIANRECIPE C left join T_users  TU1 on C.EXEDOCTORID=TU1.USERID ,D_SUMMARY_INFO  DS,T_PATIENT_INFO  TP,T_OFFICE  TOF,D_DETAIL_ACCOUNT  DDA,T_users TU "
                        + " WHERE C.RECIPETYPE ='附加' AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                        + " AND C.RECIPECONTENT = DS.ITEMID AND C.EXECOFFICEID = :EXECOFFICEID "
                        + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                        + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME and RECIPESTATE=1 "
                        + " AND C.DOCTORID = TU.USERID "
                        + " UNION ALL "
                        + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,SM.MEDORDNAME,C.RECIPETYPE,SM.CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,"
                        + "  C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'门诊' as RESERVETYPE "
                        + " FROM CLINICPHYSICIANRECIPE C left join T_users  TU1 on C.EXEDOCTORID=TU1.USERID ,S_MEDORD_MAIN  SM,T_PATIENT_INFO  TP,T_OFFICE  TOF,D_DETAIL_ACCOUNT  DDA,T_users TU "
                        + " WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术') AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                        + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID = :EXECOFFICEID "
                        + " and C.OPERATETIME  BETWEEN :STARTTIME AND :ENDTIME  "
                        + " AND C.DOCTORID = TU.USERID  "
                        + " and RECIPESTATE=0 "
                        + " UNION ALL "
                        + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,DS.CHARGEITEM AS MEDORDNAME,C.RECIPETYPE,DS.CHARGEITEM AS CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,"
                        + "  C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'门诊' as RESERVETYPE "
                        + " FROM CLINICPHYSICIANRECIPE C left join T_users  TU1 on C.EXEDOCTORID=TU1.USERID ,D_SUMMARY_INFO  DS,T_PATIENT_INFO  TP,T_OFFICE  TOF,D_DETAIL_ACCOUNT  DDA,T_users TU "
                        + " WHERE C.RECIPETYPE ='附加' AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                        + " AND C.RECIPECONTENT = DS.ITEMID AND C.EXECOFFICEID = :EXECOFFICEID "
                        + " and C.OPERATETIME  BETWEEN :STARTTIME AND :ENDTIME  "
                        + " and RECIPESTATE=0 "
                        + " AND C.DOCTORID = TU.USERID ";
                    // Only "挂号号" (registration number) and "诊疗号" (diagnosis number) add a filter.
                    // For any other type, strWhere stays empty, the markers are simply removed,
                    // and no :NumberID parameter is added, so every matching order of the office
                    // in the window is returned.
                    if (type == "挂号号")
                    {
                        // One named parameter serves all four branches, because the same text
                        // replaces the marker in each of them.
                        strWhere = "AND C.REGISTERID=:NumberID ";
                        paraSet.Add(":NumberID", NumberID);
                    }
                    else if (type == "诊疗号")
                    {
                        // Filters on the diagnosis number instead, still bound under the same
                        // :NumberID name.
                        strWhere = "AND C.DIAGNOSEID = :NumberID";
                        paraSet.Add(":NumberID", NumberID);
                    }
                    // String.Replace substitutes every occurrence, so all four markers get the
                    // same filter; without this call the markers would be sent to the database as
                    // literal text.
                    sql = sql.Replace("^@^", strWhere);
                }
                else
                {
                    // Renames C_TEMPMEDORD columns to the outpatient aliases: INHOSID becomes
                    // REGISTERID, PARENTNO and CHILDNO are joined with a hyphen into
                    // CLINICRECIPEID and RECIPELISTNUM, and TOTALMONEY is computed (AMOUNT 2 at
                    // UNITPRICE 15.5 gives 31). RECIPESTATE comes from ISAPPLICATION, which the
                    // WHERE clause pins to 1, and RESERVETYPE is '住院' (inpatient). Only '检查化验'
                    // orders with INVALIDMARK <> 1, EXECTIMES above zero and LSTEXECDATE in the
                    // window are kept. The left joins keep orders lacking an execution record or
                    // check list, leaving USERNAME1, USERID1 and APPLYDOCNO null.
                    sql = @"
                       select DISTINCT C.INHOSID as REGISTERID,C.DIAGNOSEID,(CHAR(C.PARENTNO) || '-' || CHAR(C.CHILDNO)) AS CLINICRECIPEID,
                        (CHAR(C.PARENTNO) || '-' || CHAR(c.CHILDNO)) as  RECIPELISTNUM,C.ITEMNO as ITEMID,SM.MEDORDNAME,C.MEDORDTYPE as RECIPETYPE 
                        ,SM.CHECKITEMID,C.MEDORDDOCTORID as DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT, C.DOSEUNIT,
                        (C.AMOUNT * c.UNITPRICE ) as TOTALMONEY,C.NOTE as ADVICE,C.ISAPPLICATION as RECIPESTATE 
                        ,c.LSTEXECDATE as OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,h.ENTERHOSOFFICEID as REGISTEROFFICEID,'' as COORDINATORID,
                         hc.CHECKLISTNO as APPLYDOCNO 
                        ,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'住院' as RESERVETYPE 
                        from C_TEMPMEDORD C 
                        left join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO 
                        left join H_CHECKLISTS hc on hc.INHOSID = c.INHOSID and hc.CURRENTINHOSMARK = c.CURRENTINHOSMARK 
                        and hc.MEDORDPARENTNO = c.PARENTNO and hc.MEDORDCHILDNO = c.CHILDNO
                        left join T_users TU1 on ce.TAKEOPERATORID=TU1.USERID ,H_INHOS_RECORD h,S_MEDORD_MAIN SM,T_PATIENT_INFO TP,T_OFFICE TOF,T_users TU 
                        where C.MEDORDTYPE = '检查化验' AND C.DIAGNOSEID =TP.DIAGNOSEID AND h.INHOSOFFICEID = TOF.OFFICEID and h.DIAGNOSEID = TP.DIAGNOSEID
                         and h.INHOSID = C.INHOSID 
                         ^@^ AND C.ITEMNO=SM.MEDORDID AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0
                         AND C.EXECOFFICEID = :EXECOFFICEID AND C.MEDORDDOCTORID = TU.USERID AND 
                         c.LSTEXECDATE BETWEEN :STARTTIME AND :ENDTIME and C.ISAPPLICATION=1 ";
                    // Here "挂号号" filters on the inpatient INHOSID rather than a registration id.
                    // Both choices bind the value as :INHOSID, a name distinct from the outpatient
                    // :NumberID.
                    if (type == "挂号号")
                    {
                        strWhere = "AND C.INHOSID=:INHOSID ";
                        paraSet.Add(":INHOSID", NumberID);
                    }
                    else if (type == "诊疗号")
                    {
                        strWhere = "AND C.DIAGNOSEID = :INHOSID";
                        paraSet.Add(":INHOSID", NumberID);
                    }
                    // This query has a single marker. As in the outpatient branch, an unrecognized
                    // type replaces it with nothing.
                    sql = sql.Replace("^@^", strWhere);
                }
           
                


                // Both queries use :EXECOFFICEID, :STARTTIME and :ENDTIME, so they are added after
                // the branch. The outpatient text uses each of them four times, once per branch,
                // yet each is added only once.
                paraSet.Add(":EXECOFFICEID", exeofficeid);
                // BETWEEN includes both ends, so rows stamped exactly at starttime or endtime are
                // returned.
                paraSet.Add(":STARTTIME", starttime);
                paraSet.Add(":ENDTIME", endtime);
                // Runs the statement through the data member, filling dsClinicRecipe, which is
                // then returned as the same instance created above.
                data.ExecuteDataset(sql, paraSet, dsClinicRecipe);
                return dsClinicRecipe;
            }
            catch (Exception ex)
            {
                // The original is kept as InnerException with the same message, but callers see
                // only the base Exception type, so catches for more specific exception types no
                // longer match here.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据诊疗号、挂号号查询处方
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="type"></param>
        /// <param name="exeofficeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        public DataSet GetClinicrecipeByDiagnoseID_New(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Same flow, parameters and inpatient SQL as FindClinicrecipeByDiagnoseID_New; only
            // the outpatient order types differ. A change to the shared parts must be made in both
            // methods to keep their results consistent.
            try
            {
                string sql = string.Empty;
                string strWhere = "";
                DataSet dsClinicRecipe = new DataSet();
                QueryParameterCollection paraSet = new QueryParameterCollection();
                // As in the other method, only the exact value "门诊" selects the outpatient query;
                // anything else, including null, runs the inpatient one.
                if (strType == "门诊")
                {
                    // Same four-branch query, except the S_MEDORD_MAIN branches accept only '检查',
                    // '化验' and '手术' (examination, lab, surgery), so '治疗' (treatment) orders are
                    // left out. The '附加' branches are unchanged.
                    sql = " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,SM.MEDORDNAME,C.RECIPETYPE,SM.CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,"
                        + "  C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'门诊' as RESERVETYPE "
                        + " FROM CLINICPHYSICIANRECIPE C left join T_users  TU1 on C.EXEDOCTORID=TU1.USERID ,S_MEDORD_MAIN  SM,T_PATIENT_INFO  TP,T_OFFICE  TOF,D_DETAIL_ACCOUNT  DDA,T_users TU "
                        + " WHERE C.RECIPETYPE IN ('检查','化验','手术') AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                        + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID = :EXECOFFICEID "
                        + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                        + " AND C.DOCTORID = TU.USERID "
                        + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
                        + " and RECIPESTATE=1 "
                        + " UNION ALL "
                        + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,DS.CHARGEITEM AS MEDORDNAME,C.RECIPETYPE,DS.CHARGEITEM AS CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,"
                        + "  C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'门诊' as RESERVETYPE "
                        + " FROM CLINICPHYSICIANRECIPE C left join T_users  TU1 on C.EXEDOCTORID=TU1.USERID ,D_SUMMARY_INFO  DS,T_PATIENT_INFO  TP,T_OFFICE  TOF,D_DETAIL_ACCOUNT  DDA,T_users TU "
                        + " WHERE C.RECIPETYPE ='附加' AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                        + " AND C.RECIPECONTENT = DS.ITEMID AND C.EXECOFFICEID = :EXECOFFICEID "
                        + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                        + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME and RECIPESTATE=1 "
                        + " AND C.DOCTORID = TU.USERID "
                        + " UNION ALL "
                        + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,SM.MEDORDNAME,C.RECIPETYPE,SM.CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,"
                        + "  C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'门诊' as RESERVETYPE "
                        + " FROM CLINICPHYSICIANRECIPE C left join T_users  TU1 on C.EXEDOCTORID=TU1.USERID ,S_MEDORD_MAIN  SM,T_PATIENT_INFO  TP,T_OFFICE  TOF,D_DETAIL_ACCOUNT  DDA,T_users TU "
                        + " WHERE C.RECIPETYPE IN ('检查','化验','手术') AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                        + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID = :EXECOFFICEID "
                        + " and C.OPERATETIME  BETWEEN :STARTTIME AND :ENDTIME  "
                        + " AND C.DOCTORID = TU.USERID  "
                        + " and RECIPESTATE=0 "
                        + " UNION ALL "
                        + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,DS.CHARGEITEM AS MEDORDNAME,C.RECIPETYPE,DS.CHARGEITEM AS CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,"
                        + "  C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'门诊' as RESERVETYPE "
                        + " FROM CLINICPHYSICIANRECIPE C left join T_users  TU1 on C.EXEDOCTORID=TU1.USERID ,D_SUMMARY_INFO  DS,T_PATIENT_INFO  TP,T_OFFICE  TOF,D_DETAIL_ACCOUNT  DDA,T_users TU "
                        + " WHERE C.RECIPETYPE ='附加' AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                        + " AND C.RECIPECONTENT = DS.ITEMID AND C.EXECOFFICEID = :EXECOFFICEID "
                        + " and C.OPERATETIME  BETWEEN :STARTTIME AND :ENDTIME  "
                        + " and RECIPESTATE=0 "
                        + " AND C.DOCTORID = TU.USERID ";
                    // Same patient filter rules: only the two recognized type values add a
                    // condition and a :NumberID parameter.
                    if (type == "挂号号")
                    {
                        strWhere = "AND C.REGISTERID=:NumberID ";
                        paraSet.Add(":NumberID", NumberID);
                    }
                    else if (type == "诊疗号")
                    {
                        strWhere = "AND C.DIAGNOSEID = :NumberID";
                        paraSet.Add(":NumberID", NumberID);
                    }
                    // Fills every marker in the four branches with the same filter text.
                    sql = sql.Replace("^@^", strWhere);
                }
                else
                {
                    // Identical to the inpatient query of FindClinicrecipeByDiagnoseID_New, so
                    // both methods return the same inpatient rows for the same inputs.
                    sql = @"
                       select DISTINCT C.INHOSID as REGISTERID,C.DIAGNOSEID,(CHAR(C.PARENTNO) || '-' || CHAR(C.CHILDNO)) AS CLINICRECIPEID,
                        (CHAR(C.PARENTNO) || '-' || CHAR(c.CHILDNO)) as  RECIPELISTNUM,C.ITEMNO as ITEMID,SM.MEDORDNAME,C.MEDORDTYPE as RECIPETYPE 
                        ,SM.CHECKITEMID,C.MEDORDDOCTORID as DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT, C.DOSEUNIT,
                        (C.AMOUNT * c.UNITPRICE ) as TOTALMONEY,C.NOTE as ADVICE,C.ISAPPLICATION as RECIPESTATE 
                        ,c.LSTEXECDATE as OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,h.ENTERHOSOFFICEID as REGISTEROFFICEID,'' as COORDINATORID,
                         hc.CHECKLISTNO as APPLYDOCNO 
                        ,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1,'住院' as RESERVETYPE 
                        from C_TEMPMEDORD C 
                        left join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO 
                        left join H_CHECKLISTS hc on hc.INHOSID = c.INHOSID and hc.CURRENTINHOSMARK = c.CURRENTINHOSMARK 
                        and hc.MEDORDPARENTNO = c.PARENTNO and hc.MEDORDCHILDNO = c.CHILDNO
                        left join T_users TU1 on ce.TAKEOPERATORID=TU1.USERID ,H_INHOS_RECORD h,S_MEDORD_MAIN SM,T_PATIENT_INFO TP,T_OFFICE TOF,T_users TU 
                        where C.MEDORDTYPE = '检查化验' AND C.DIAGNOSEID =TP.DIAGNOSEID AND h.INHOSOFFICEID = TOF.OFFICEID and h.DIAGNOSEID = TP.DIAGNOSEID
                         and h.INHOSID = C.INHOSID 
                         ^@^ AND C.ITEMNO=SM.MEDORDID AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0
                         AND C.EXECOFFICEID = :EXECOFFICEID AND C.MEDORDDOCTORID = TU.USERID AND 
                         c.LSTEXECDATE BETWEEN :STARTTIME AND :ENDTIME and C.ISAPPLICATION=1 ";
                    // Registration-number lookups filter on INHOSID here as well, bound as
                    // :INHOSID.
                    if (type == "挂号号")
                    {
                        strWhere = "AND C.INHOSID=:INHOSID ";
                        paraSet.Add(":INHOSID", NumberID);
                    }
                    else if (type == "诊疗号")
                    {
                        strWhere = "AND C.DIAGNOSEID = :INHOSID";
                        paraSet.Add(":INHOSID", NumberID);
                    }
                    // An unrecognized type removes the marker, leaving the query unfiltered by
                    // patient.
                    sql = sql.Replace("^@^", strWhere);
                }




                // Office and window parameters are shared by both queries and added once each; the
                // window is inclusive at both ends.
                paraSet.Add(":EXECOFFICEID", exeofficeid);
                paraSet.Add(":STARTTIME", starttime);
                paraSet.Add(":ENDTIME", endtime);
                // Results go into the newly created DataSet, which is returned to the caller.
                data.ExecuteDataset(sql, paraSet, dsClinicRecipe);
                return dsClinicRecipe;
            }
            catch (Exception ex)
            {
                // Same rewrap as the other method: message and inner exception are kept, and the
                // original type is hidden behind Exception.
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

    }
}
