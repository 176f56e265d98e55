/*
 * Read-only queries behind a doctor station's reservation screens, for one executing office
 * (EXECOFFICEID or OFFICEID). The pending-list methods UNION ALL outpatient prescriptions ('门诊')
 * with inpatient temporary orders ('住院') into one shared column list. Their REGISTERID and
 * RESERVETYPE columns match the register-ID and type inputs of the per-registration methods, which
 * return recipes, charge lines and patient details; there, '门诊' picks the outpatient query and any
 * other type reads inpatient tables keyed by INHOSID. Separate queries list reservations with
 * RESSTATUS 1 or 2. Each method runs its SQL through this.data.ExecuteDataset into a new DataSet
 * and rethrows any failure as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;


namespace EntityDAO.His.ClinicDoctor
{
    public partial class ClinicPhysicianRecipeDAO : IEntityDAO
    {
        #region 方法

#region 医生站

        
        #region 医生站待预约查询
        //查询待预约列表
        public DataSet FindStayReservePatient(string strOfficeID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                // The window covers today from midnight to 23:59:59. The end is built by
                // formatting today's date as a short date string, appending the time, and parsing
                // the text back with the same current culture; BETWEEN then keeps rows stamped up
                // to and including that second.
                DateTime dtTo = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");
                DateTime dtFrom = DateTime.Today;

                QueryParameterCollection sqlParams = new QueryParameterCollection();
                // The outpatient half keeps only recipes that still have a charge row with
                // ESCAPECHARGEMARK<>1, through the dd subquery matched on all three keys. It also
                // requires RESERVESTATE null or 0, RECIPESTATE<>2 and one of four recipe types.
                // The inpatient half renames its columns to the outpatient names: INHOSID becomes
                // REGISTERID, LSTEXECDATE becomes OPERATETIME, and COORDINATORID is an empty
                // string. It keeps only orders of type '检查化验' that were executed at least once and
                // have a charge row. DISTINCT applies within each half, and UNION ALL keeps any
                // repeats across the two halves.
                strsql = @"select DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.RECIPETYPE,C.REGISTERID,C.OPERATETIME,T.OFFICEID,P.AGE,P.SEX  ,C.REGISTEROFFICEID,C.COORDINATORID,'门诊' as RESERVETYPE
from CLINICPHYSICIANRECIPE c,  (select distinct CLINICRECIPEID,REGISTERID,dIAGNOSEID from  d_detail_account  where  ESCAPECHARGEMARK<>1) dd  ,T_PATIENT_INFO p,T_OFFICE t  
where   c.DIAGNOSEID=dd.DIAGNOSEID  and c.REGISTERID=dd.REGISTERID and  c.CLINICRECIPEID=dd.CLINICRECIPEID and c.DIAGNOSEID=p.DIAGNOSEID  and c.REGISTEROFFICEID=t.OFFICEID  and (C.RESERVESTATE IS NULL OR C.RESERVESTATE=0)  
AND C.RECIPESTATE<>2  and  C.RECIPETYPE in ('治疗', '化验' ,'手术' ,'检查')   AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME  and c.EXECOFFICEID=:OfficeID
 UNION ALL 
select DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.MEDORDTYPE as RECIPETYPE,h.INHOSID as REGISTERID ,  
 C.LSTEXECDATE as OPERATETIME,T.OFFICEID,P.AGE,P.SEX ,h.INHOSOFFICEID as REGISTEROFFICEID,'' as COORDINATORID,'住院' as RESERVETYPE  
 from T_PATIENT_INFO P 
 INNER JOIN C_TEMPMEDORD C ON P.DIAGNOSEID =  C.DIAGNOSEID inner join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO and c.CURRENTINHOSMARK = ce.CURRENTINHOSMARK  inner join 
 H_INHOSCHARGE_DETAIL hd on c.INHOSID = hd.INHOSID and hd.DETAILACCOUNTID = ce.DETAILACCOUNTID and hd.ESCAPECHARGEMARK <> 1 
 and c.CURRENTINHOSMARK = hd.CURRENTINHOSMARK and hd.ITEMID = ce.ITEMID 
inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
INNER JOIN T_OFFICE T ON h.INHOSOFFICEID=T.OFFICEID 
 where C.MEDORDTYPE = '检查化验'  AND C.EXECTIMES > 0 AND C.INVALIDMARK <> 1 and  C.ISAPPLICATION <> 1 
   AND C.LSTEXECDATE BETWEEN :STARTTIME1 AND :ENDTIME1 and c.EXECOFFICEID=:OfficeID1
    ";

                // Each half of the UNION uses its own parameter names, so the same window and
                // office are bound twice: once under the plain names and once under the names
                // ending in 1.
                sqlParams.Add(":STARTTIME", dtFrom);
                sqlParams.Add(":ENDTIME", dtTo);
                sqlParams.Add(":OfficeID", strOfficeID);
                sqlParams.Add(":STARTTIME1", dtFrom);
                sqlParams.Add(":ENDTIME1", dtTo);
                sqlParams.Add(":OfficeID1", strOfficeID);

                // ExecuteDataset fills ds with the combined result; an empty result still returns
                // the DataSet, with no rows.
                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                // Every failure, whether bad SQL, a connection error or anything else, reaches the
                // caller as LogonException, with the original message and the inner exception
                // kept.
                throw new LogonException(ex.Message, ex);
            }
            
        }
        //查询预约列表
        public DataSet GetStayReservePatient(string strOfficeID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                DateTime dtTo = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");
                DateTime dtFrom = DateTime.Today;

                QueryParameterCollection sqlParams = new QueryParameterCollection();
                // This is the same query as FindStayReservePatient except that the outpatient half
                // accepts only three recipe types; '治疗' is not in its list. The inpatient half is
                // unchanged.
                strsql = @"select DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.RECIPETYPE,C.REGISTERID,C.OPERATETIME,T.OFFICEID,P.AGE,P.SEX  ,C.REGISTEROFFICEID,C.COORDINATORID,'门诊' as RESERVETYPE
from CLINICPHYSICIANRECIPE c,  (select distinct CLINICRECIPEID,REGISTERID,dIAGNOSEID from  d_detail_account  where  ESCAPECHARGEMARK<>1) dd  ,T_PATIENT_INFO p,T_OFFICE t  
where   c.DIAGNOSEID=dd.DIAGNOSEID  and c.REGISTERID=dd.REGISTERID and  c.CLINICRECIPEID=dd.CLINICRECIPEID and c.DIAGNOSEID=p.DIAGNOSEID  and c.REGISTEROFFICEID=t.OFFICEID  and (C.RESERVESTATE IS NULL OR C.RESERVESTATE=0)  
AND C.RECIPESTATE<>2  and  C.RECIPETYPE in ( '化验' ,'手术' ,'检查')   AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME  and c.EXECOFFICEID=:OfficeID
 UNION ALL 
select DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.MEDORDTYPE as RECIPETYPE,h.INHOSID as REGISTERID ,  
 C.LSTEXECDATE as OPERATETIME,T.OFFICEID,P.AGE,P.SEX ,h.INHOSOFFICEID as REGISTEROFFICEID,'' as COORDINATORID,'住院' as RESERVETYPE  
 from T_PATIENT_INFO P 
 INNER JOIN C_TEMPMEDORD C ON P.DIAGNOSEID =  C.DIAGNOSEID inner join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO and c.CURRENTINHOSMARK = ce.CURRENTINHOSMARK  inner join 
 H_INHOSCHARGE_DETAIL hd on c.INHOSID = hd.INHOSID and hd.DETAILACCOUNTID = ce.DETAILACCOUNTID and hd.ESCAPECHARGEMARK <> 1 
 and c.CURRENTINHOSMARK = hd.CURRENTINHOSMARK and hd.ITEMID = ce.ITEMID 
inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
INNER JOIN T_OFFICE T ON h.INHOSOFFICEID=T.OFFICEID 
 where C.MEDORDTYPE = '检查化验'  AND C.EXECTIMES > 0 AND C.INVALIDMARK <> 1 and  C.ISAPPLICATION <> 1 
   AND C.LSTEXECDATE BETWEEN :STARTTIME1 AND :ENDTIME1 and c.EXECOFFICEID=:OfficeID1
    ";

                // The two UNION halves use separate parameter names, so each value is added twice,
                // as in FindStayReservePatient.
                sqlParams.Add(":STARTTIME", dtFrom);
                sqlParams.Add(":ENDTIME", dtTo);
                sqlParams.Add(":OfficeID", strOfficeID);
                sqlParams.Add(":STARTTIME1", dtFrom);
                sqlParams.Add(":ENDTIME1", dtTo);
                sqlParams.Add(":OfficeID1", strOfficeID);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }


        //根据选择的日期查询待预约列表
        public DataSet FindStayReservePatientByDate(string strDate, string strOfficeID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {

                // strDate is parsed twice: once to find the end of that calendar day and once for
                // the start. A string that cannot be parsed throws here and is rethrown as
                // LogonException.
                DateTime dtTo = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                // The start is strDate exactly as parsed, not forced to midnight. A value that
                // carries a time of day therefore starts the window at that time, while the end
                // stays at 23:59:59 of the same day.
                DateTime dtFrom = Convert.ToDateTime(strDate);

                QueryParameterCollection sqlParams = new QueryParameterCollection();

                
                strsql = @"select DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.RECIPETYPE,C.REGISTERID,C.OPERATETIME,T.OFFICEID,P.AGE,P.SEX  ,C.REGISTEROFFICEID,C.COORDINATORID,'门诊' as RESERVETYPE
from CLINICPHYSICIANRECIPE c,  (select distinct CLINICRECIPEID,REGISTERID,dIAGNOSEID from  d_detail_account  where  ESCAPECHARGEMARK<>1) dd  ,T_PATIENT_INFO p,T_OFFICE t  
where   c.DIAGNOSEID=dd.DIAGNOSEID  and c.REGISTERID=dd.REGISTERID and  c.CLINICRECIPEID=dd.CLINICRECIPEID and c.DIAGNOSEID=p.DIAGNOSEID  and c.REGISTEROFFICEID=t.OFFICEID  and (C.RESERVESTATE IS NULL OR C.RESERVESTATE=0)  
AND C.RECIPESTATE<>2  and  C.RECIPETYPE in ('治疗', '化验' ,'手术' ,'检查')   AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME  and c.EXECOFFICEID=:OfficeID
 UNION ALL 
select DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.MEDORDTYPE as RECIPETYPE,h.INHOSID as REGISTERID ,  
 C.LSTEXECDATE as OPERATETIME,T.OFFICEID,P.AGE,P.SEX ,h.INHOSOFFICEID as REGISTEROFFICEID,'' as COORDINATORID,'住院' as RESERVETYPE  
 from T_PATIENT_INFO P 
 INNER JOIN C_TEMPMEDORD C ON P.DIAGNOSEID =  C.DIAGNOSEID inner join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO and c.CURRENTINHOSMARK = ce.CURRENTINHOSMARK  inner join 
 H_INHOSCHARGE_DETAIL hd on c.INHOSID = hd.INHOSID and hd.DETAILACCOUNTID = ce.DETAILACCOUNTID and hd.ESCAPECHARGEMARK <> 1 
 and c.CURRENTINHOSMARK = hd.CURRENTINHOSMARK and hd.ITEMID = ce.ITEMID 
inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
INNER JOIN T_OFFICE T ON h.INHOSOFFICEID=T.OFFICEID 
 where C.MEDORDTYPE = '检查化验'  AND C.EXECTIMES > 0 AND C.INVALIDMARK <> 1 and  C.ISAPPLICATION <> 1 
   AND C.LSTEXECDATE BETWEEN :STARTTIME1 AND :ENDTIME1 and c.EXECOFFICEID=:OfficeID1
    ";

                sqlParams.Add(":STARTTIME", dtFrom);
                sqlParams.Add(":ENDTIME", dtTo);
                sqlParams.Add(":OfficeID", strOfficeID);
                sqlParams.Add(":STARTTIME1", dtFrom);
                sqlParams.Add(":ENDTIME1", dtTo);
                sqlParams.Add(":OfficeID1", strOfficeID);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        //磁卡查询待预约列表
        public DataSet FindStayReservePatientForReadCard(string strDiagnoseID, string strOfficeID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                // The capacity of 2 matches the two distinct parameter names, because both UNION
                // halves reuse :OfficeID and :strDIAGNOSEID.
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);

                

                // This is a card lookup for one patient (DIAGNOSEID), with no date window and no
                // charge-detail join. Any unreserved, matching outpatient recipe and any executed
                // inpatient '检查化验' order for the office is listed, whether or not a charge row
                // exists. The column list matches the date-based pending queries, so callers can
                // use the result the same way.
                strsql = @" SELECT DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.RECIPETYPE,C.REGISTERID,C.OPERATETIME,T.OFFICEID,P.AGE,P.SEX,
C.REGISTEROFFICEID,C.COORDINATORID,'门诊' as RESERVETYPE 
FROM T_PATIENT_INFO P 
 INNER JOIN CLINICPHYSICIANRECIPE C ON P.DIAGNOSEID =C.DIAGNOSEID 
 INNER JOIN T_OFFICE T ON C.REGISTEROFFICEID=T.OFFICEID 
 WHERE C.RECIPETYPE in ('治疗', '化验' ,'手术' ,'检查')
 AND (C.RESERVESTATE IS NULL OR C.RESERVESTATE=0) 
 AND C.RECIPESTATE<>2 
  and  c.EXECOFFICEID=:OfficeID and C.DIAGNOSEID=:strDIAGNOSEID
 UNION ALL 
select DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.MEDORDTYPE as RECIPETYPE,h.INHOSID as REGISTERID , 
 C.LSTEXECDATE as OPERATETIME,T.OFFICEID,P.AGE,P.SEX ,h.INHOSOFFICEID as REGISTEROFFICEID,'' as COORDINATORID,'住院' as RESERVETYPE 
 from T_PATIENT_INFO P
 INNER JOIN C_TEMPMEDORD C ON P.DIAGNOSEID =  C.DIAGNOSEID inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
INNER JOIN T_OFFICE T ON h.INHOSOFFICEID=T.OFFICEID 
 where C.MEDORDTYPE = '检查化验'  AND C.EXECTIMES > 0 AND C.INVALIDMARK <> 1 and  C.ISAPPLICATION <> 1 
  and c.EXECOFFICEID=:OfficeID and C.DIAGNOSEID=:strDIAGNOSEID
    ";


                // Each name is bound once but is referenced in both halves of the UNION.
                sqlParams.Add(":OfficeID", strOfficeID);
                sqlParams.Add(":strDIAGNOSEID", strDiagnoseID);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        //磁卡查询预约列表
        public DataSet GetStayReservePatientForReadCard(string strDiagnoseID, string strOfficeID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);



                // This mirrors FindStayReservePatientForReadCard, with '治疗' left out of the
                // outpatient recipe types.
                strsql = @" SELECT DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.RECIPETYPE,C.REGISTERID,C.OPERATETIME,T.OFFICEID,P.AGE,P.SEX,
C.REGISTEROFFICEID,C.COORDINATORID,'门诊' as RESERVETYPE 
FROM T_PATIENT_INFO P 
 INNER JOIN CLINICPHYSICIANRECIPE C ON P.DIAGNOSEID =C.DIAGNOSEID 
 INNER JOIN T_OFFICE T ON C.REGISTEROFFICEID=T.OFFICEID 
 WHERE C.RECIPETYPE in ( '化验' ,'手术' ,'检查')
 AND (C.RESERVESTATE IS NULL OR C.RESERVESTATE=0) 
 AND C.RECIPESTATE<>2 
  and  c.EXECOFFICEID=:OfficeID and C.DIAGNOSEID=:strDIAGNOSEID
 UNION ALL 
select DISTINCT P.DIAGNOSEID,P.PATIENTNAME,T.OFFICE,C.MEDORDTYPE as RECIPETYPE,h.INHOSID as REGISTERID , 
 C.LSTEXECDATE as OPERATETIME,T.OFFICEID,P.AGE,P.SEX ,h.INHOSOFFICEID as REGISTEROFFICEID,'' as COORDINATORID,'住院' as RESERVETYPE 
 from T_PATIENT_INFO P
 INNER JOIN C_TEMPMEDORD C ON P.DIAGNOSEID =  C.DIAGNOSEID inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
INNER JOIN T_OFFICE T ON h.INHOSOFFICEID=T.OFFICEID 
 where C.MEDORDTYPE = '检查化验'  AND C.EXECTIMES > 0 AND C.INVALIDMARK <> 1 and  C.ISAPPLICATION <> 1 
  and c.EXECOFFICEID=:OfficeID and C.DIAGNOSEID=:strDIAGNOSEID
    ";


                sqlParams.Add(":OfficeID", strOfficeID);
                sqlParams.Add(":strDIAGNOSEID", strDiagnoseID);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region

        //通过病人的挂号ID和执行科室查询处方
        public DataSet FindStayReservePatientRecipeByRegisterIDAndOfficeID(string strRegisterID, string strOfficeID, string type)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);
                // The string must equal '门诊' exactly to take the outpatient branch; any other
                // value, including null, uses the inpatient tables, and strRegisterID is then read
                // as an INHOSID.
                if (type == "门诊")
                {
                    // dd is joined by a comma, with its conditions in WHERE, so only recipes with
                    // a charge row where ESCAPECHARGEMARK<>1 appear. Recipes of type '附加' and
                    // recipes already reserved (RESERVESTATE not null and not 0) are left out.
                    // Item names come from S_MEDORD_MAIN through RECIPECONTENT.
                    strsql = @" SELECT C.CLINICRECIPEID,S.MEDORDNAME,C.UNITPRICE,C.AMOUNT,S.UNIT,C.TOTALMONEY,
C.RECIPESTATE,T.OFFICE,C.APPLYDOCNO,C.RECIPETYPE,C.OPERATETIME,C.ADVICE 
 FROM CLINICPHYSICIANRECIPE C 
 INNER JOIN S_MEDORD_MAIN S ON C.RECIPECONTENT=S.MEDORDID
 INNER JOIN T_OFFICE T ON C.EXECOFFICEID=T.OFFICEID 
,(select distinct CLINICRECIPEID,REGISTERID,dIAGNOSEID from  d_detail_account  where  ESCAPECHARGEMARK<>1) dd 
   WHERE c.REGISTERID= :REGISTERID 
 AND  C.EXECOFFICEID=:OfficeID 
 AND (C.RESERVESTATE IS NULL OR C.RESERVESTATE=0) and RECIPETYPE<>'附加' 
  and  c.DIAGNOSEID=dd.DIAGNOSEID and c.REGISTERID=dd.REGISTERID and  c.CLINICRECIPEID=dd.CLINICRECIPEID
    ";

                }
                else
                {
                    // Inpatient orders have no recipe ID, so one is built from PARENTNO, '-' and
                    // CHILDNO. FindRecipeDetailByRecipeID rebuilds the same expression to match
                    // it, so that string must be passed back unchanged. TOTALMONEY is computed:
                    // for example, AMOUNT 2 at UNITPRICE 15 gives 30. RECIPESTATE is always 1.
                    // APPLYDOCNO comes from a LEFT JOIN on H_CHECKLISTS, so it is null when there
                    // is no checklist.
                    strsql = @"  select distinct (CHAR(C.PARENTNO) || '-' || CHAR(C.CHILDNO)) AS CLINICRECIPEID,S.MEDORDNAME,C.UNITPRICE,C.AMOUNT,S.UNIT,
                                  (C.AMOUNT * C.UNITPRICE) AS TOTALMONEY,1 AS RECIPESTATE,T.OFFICE,hc.CHECKLISTNO AS APPLYDOCNO,C.MEDORDTYPE AS RECIPETYPE
                                ,C.LSTEXECDATE AS OPERATETIME,C.NOTE as  ADVICE 
                                from C_TEMPMEDORD C 
                                inner join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO and c.CURRENTINHOSMARK = ce.CURRENTINHOSMARK
                                inner join  H_INHOSCHARGE_DETAIL hd on c.INHOSID = hd.INHOSID and hd.DETAILACCOUNTID = ce.DETAILACCOUNTID and hd.ESCAPECHARGEMARK <> 1
                                and c.CURRENTINHOSMARK = hd.CURRENTINHOSMARK and hd.ITEMID = ce.ITEMID
                                INNER JOIN S_MEDORD_MAIN S ON C.ITEMNO=S.MEDORDID 
                                INNER JOIN T_OFFICE T ON C.EXECOFFICEID=T.OFFICEID 
                                left join H_CHECKLISTS hc on hc.INHOSID = c.INHOSID and hc.CURRENTINHOSMARK = c.CURRENTINHOSMARK 
                                and hc.MEDORDPARENTNO = c.PARENTNO and hc.MEDORDCHILDNO = c.CHILDNO
                                where C.INVALIDMARK <> 1 and C.EXECTIMES > 0  and
                                C.INHOSID= :REGISTERID  AND C.EXECOFFICEID=:OfficeID ";
                }
                // Both branches name the register parameter :REGISTERID, so one binding serves
                // both queries.
                sqlParams.Add(":REGISTERID", strRegisterID);

                sqlParams.Add(":OfficeID", strOfficeID);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        //通过处方ID和科室查询处方明细
        public DataSet FindRecipeDetailByRecipeID(string strRecipeID, string strOfficeID, string REGISTERID, string type)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection();
                // As elsewhere, only the exact string '门诊' selects the outpatient query.
                if (type == "门诊")
                {
                    // The outpatient branch matches charge lines by CLINICRECIPEID alone, so the
                    // REGISTERID argument is ignored here. Cancelled lines (CANCELMARK not 0) are
                    // left out. The doctor name comes from the recipe's DOCTORID.
                    strsql = @" SELECT distinct A.DETAILACCOUNTID,B.CHARGEITEM,B.UNIT,A.UNITPRICE,A.AMOUNT,A.MONEY,
 A.SELFMONEY,A.OPERATEDATE, A.ESCAPECHARGEMARK ,C.CLINICRECIPEID,'门诊' as RESERVETYPE,t.USERNAME 
 FROM D_DETAIL_ACCOUNT A 
INNER JOIN D_SUMMARY_INFO B ON A.ITEMID=B.ITEMID 
inner join CLINICPHYSICIANRECIPE C ON A.CLINICRECIPEID=C.CLINICRECIPEID
inner join T_USERS t on t.USERID=c.DOCTORID
WHERE A.CLINICRECIPEID=:RecipeID and A.EXECOFFICEID=:OfficeID and A.CANCELMARK=0 ";

                }
                else
                {
                    // In the inpatient branch, charge lines are linked to order executions through
                    // DETAILACCOUNTID. They are kept when the PARENTNO-CHILDNO string equals the
                    // ID built by FindStayReservePatientRecipeByRegisterIDAndOfficeID. SELFMONEY
                    // repeats MONEY, and the doctor name comes from BILLOFDOCTORID.
                    strsql = @" select distinct A.DETAILACCOUNTID,B.CHARGEITEM,B.UNIT,A.UNITPRICE,A.AMOUNT,A.MONEY,A.MONEY AS SELFMONEY,A.OPERATEDATE, A.ESCAPECHARGEMARK 
                                ,(CHAR(C.PARENTNO) || '-' ||  CHAR(C.CHILDNO))  AS CLINICRECIPEID ,'住院' as RESERVETYPE,t.USERNAME 
                                from H_INHOSCHARGE_DETAIL A 
                                INNER JOIN D_SUMMARY_INFO B ON A.ITEMID=B.ITEMID 
                                inner join C_TEMPMEDORDEXEC C ON a.INHOSID = c.INHOSID and a.DETAILACCOUNTID = c.DETAILACCOUNTID
                                inner join T_USERS t on t.USERID=A.BILLOFDOCTORID                                
                                where A.INHOSID=:REGISTERID and A.EXECOFFICEID=:OfficeID and A.CANCELMARK=0 
                                and (CHAR(C.PARENTNO) || '-' || CHAR(C.CHILDNO)) = :RecipeID ";
                    // :REGISTERID is bound only here, because only the inpatient query refers to
                    // it.
                    sqlParams.Add(":REGISTERID", REGISTERID);
                }



                // RecipeID and OfficeID are used by both branches, so they are added after the
                // branch choice.
                sqlParams.Add(":RecipeID", strRecipeID);

                sqlParams.Add(":OfficeID", strOfficeID);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //通过挂号ID查询病人信息
        public DataSet FindStayResverPatientInfoByRegeistID(string strRegeistID, string type)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(1);

                // '门诊' looks the patient up through clinic recipes; any other type looks it up
                // through inpatient orders and admission records by INHOSID.
                if (type == "门诊")
                {
                    strsql = @" SELECT  distinct P.PATIENTNAME,P.SEX,P.AGE,O.OFFICE,U.USERNAME,P.AGEUNIT
 FROM T_PATIENT_INFO P 
 INNER JOIN CLINICPHYSICIANRECIPE C ON P.DIAGNOSEID=C.DIAGNOSEID 
 INNER JOIN T_OFFICE O ON C.REGISTEROFFICEID=O.OFFICEID
 INNER JOIN T_USERS U ON C.DOCTORID=U.USERID 
 WHERE C.REGISTERID=:RegeistID ";
                }
                else
                {
                    // The order filters (valid and executed at least once) sit in the join, so an
                    // admission with no such order returns no row. The office is the admitting
                    // office, and the doctor is the ordering doctor (MEDORDDOCTORID). If the
                    // orders name more than one doctor, DISTINCT still returns one row per doctor.
                    strsql = @"
                                select distinct P.PATIENTNAME,P.SEX,P.AGE,O.OFFICE,U.USERNAME,P.AGEUNIT 
                                from T_PATIENT_INFO P    
                                INNER JOIN C_TEMPMEDORD C ON P.DIAGNOSEID=C.DIAGNOSEID  AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0  
                                inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
                                INNER JOIN T_OFFICE O ON h.INHOSOFFICEID=O.OFFICEID    
                                INNER JOIN T_USERS U ON C.MEDORDDOCTORID=U.USERID    
                                where C.INHOSID=:RegeistID ";

                }


                // One parameter name is shared by both query texts, so it is bound once after the
                // branch.
                sqlParams.Add(":RegeistID", strRegeistID);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //通过科室查询检查名称
        public DataSet FindExamineByOfficeID(string strOfficeID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(1);

                // Each row pairs an examination name with its EXAMINELIMIT for the office. Its
                // EXAMINENAME value can be passed to FindUserByOfficeIDAndExamnineName.
                strsql = @" SELECT EXAMINENAME,OFFICEID,EXAMINELIMIT FROM T_EXAMINE 
 WHERE OFFICEID=:OfficeID ";

                sqlParams.Add(":OfficeID", strOfficeID);


                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        //通过检查名称和科室查询预约人
        public DataSet FindUserByOfficeIDAndExamnineName(string strOfficeID, string strExamieName)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);

                // The match is an exact equality on T_USERS.EXAMINENAME within the office; it
                // returns no rows when no user carries that name.
                strsql = @" SELECT USERID,USERNAME FROM T_USERS WHERE OFFICEID=:OfficeID AND  EXAMINENAME=:ExamineName ";

                sqlParams.Add(":OfficeID", strOfficeID);
                sqlParams.Add(":ExamineName", strExamieName);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 医生站已预约
        //查询已预约列表
        public DataSet FindAlreadReserve(string strOfficeID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                // This is the same today-only window as the pending list, applied here to
                // RESERVESTARTTIME.
                DateTime dtTo = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");

                DateTime dtFrom = DateTime.Today;

                QueryParameterCollection sqlParams = new QueryParameterCollection(3);

                // The filter is RESSTATUS=1 for the office. The inner join to CLINIC_MT_QUEUE
                // drops any reservation without a queue row, and a reservation with several queue
                // rows appears once per row. Rows come back in ascending QUEUENO order.
                strsql = @" SELECT P.PATIENTNAME,P.SEX,R.RESERVEID,R.DIAGNOSEID,R.REGISTERID,R.OFFICEID,T.OFFICE,R.EXAMINENAME,
R.RESERVESTARTTIME,Q.QUEUENO,R.RESERVETYPE 
 FROM CLINIC_MT_RESERVE R 
 INNER JOIN T_PATIENT_INFO P ON R.DIAGNOSEID=P.DIAGNOSEID 
 INNER JOIN T_OFFICE T ON R.OFFICEID=T.OFFICEID 
 INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID 
 WHERE R.OFFICEID=:OfficeID 
 AND R.RESSTATUS=1 
 AND R.RESERVESTARTTIME BETWEEN :STARTTIME AND :ENDTIME 
 ORDER BY Q.QUEUENO ASC ";

                sqlParams.Add(":OfficeID", strOfficeID);
                sqlParams.Add(":STARTTIME", dtFrom);
                sqlParams.Add(":ENDTIME", dtTo);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        //通过操作员查询已预约列表
        //查询已预约列表
        public DataSet FindAlreadReserveByDate(string strDate, string strOperatorID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                // The day window is built from strDate exactly as in FindStayReservePatientByDate,
                // with the same parse and failure behaviour.
                DateTime dtTo = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");

                DateTime dtFrom = Convert.ToDateTime(strDate);

                QueryParameterCollection sqlParams = new QueryParameterCollection(3);

                // Unlike FindAlreadReserve, this query filters on the operator who made the
                // reservation instead of the office, and it has no RESERVETYPE column.
                strsql = @" SELECT P.PATIENTNAME,P.SEX,R.RESERVEID,R.DIAGNOSEID,R.REGISTERID,R.OFFICEID,T.OFFICE,R.EXAMINENAME,
R.RESERVESTARTTIME,Q.QUEUENO 
 FROM CLINIC_MT_RESERVE R 
 INNER JOIN T_PATIENT_INFO P ON R.DIAGNOSEID=P.DIAGNOSEID 
 INNER JOIN T_OFFICE T ON R.OFFICEID=T.OFFICEID 
 INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID 
 WHERE R.OPERATORID=:OPERATORID
 AND R.RESSTATUS=1 
 AND R.RESERVESTARTTIME BETWEEN :STARTTIME AND :ENDTIME 
 ORDER BY Q.QUEUENO ASC ";

                // The operator value is bound under the name :OperatorID, alongside today's... the
                // chosen day's window.
                sqlParams.Add(":STARTTIME", dtFrom);
                sqlParams.Add(":ENDTIME", dtTo);
                sqlParams.Add(":OperatorID", strOperatorID);



                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 医生站已报到

        //查询已报到列表
        public DataSet FindAlreadyChechInPatient(string strOfficeID)
        {
            DataSet ds = new DataSet();
            string strsql = string.Empty;
            try
            {
                DateTime dtTo = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");

                DateTime dtFrom = DateTime.Today;

                QueryParameterCollection sqlParams = new QueryParameterCollection(3);

                // The filter is RESSTATUS=2, and the day window applies to CHECKINTIMES, not
                // RESERVESTARTTIME. A reservation made on another day therefore appears if
                // check-in happened today. Rows are ordered by queue number, as in the reserved
                // list.
                strsql = @" SELECT P.PATIENTNAME,P.SEX,R.RESERVEID,R.DIAGNOSEID,R.REGISTERID,R.OFFICEID,T.OFFICE,R.EXAMINENAME,
R.RESERVESTARTTIME,Q.QUEUENO,R.RESERVETYPE 
 FROM CLINIC_MT_RESERVE R 
 INNER JOIN T_PATIENT_INFO P ON R.DIAGNOSEID=P.DIAGNOSEID 
 INNER JOIN T_OFFICE T ON R.OFFICEID=T.OFFICEID 
 INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID 
 WHERE R.OFFICEID=:OfficeID
 AND R.RESSTATUS=2 
 AND R.CHECKINTIMES BETWEEN :STARTTIME AND :ENDTIME
 ORDER BY Q.QUEUENO ASC ";

                sqlParams.Add(":OfficeID", strOfficeID);
                sqlParams.Add(":STARTTIME", dtFrom);
                sqlParams.Add(":ENDTIME", dtTo);

                this.data.ExecuteDataset(strsql, sqlParams, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
        #endregion

        #endregion 方法
    }
}
