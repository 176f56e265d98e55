/*
 * Reads and updates clinic recipe and reservation rows through parameterized SQL run by the data
 * member. The type arguments pick between two sets of tables. When the value equals 门诊, the
 * queries use CLINICPHYSICIANRECIPE. Any other value makes them use C_TEMPMEDORD orders tied to
 * H_INHOS_RECORD admissions, where a recipe ID is the string PARENTNO-CHILDNO. Each method builds
 * one SQL text, fills a QueryParameterCollection and runs it in a single call. Most methods wrap
 * any failure in LogonException, keeping the original message and inner exception;
 * UpdateRegisterID rethrows instead.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His
{
    namespace ClinicDoctor
    {
        public partial class ClinicPhysicianRecipeDAO : IEntityDAO
        {
            /// <summary>
            /// Returns patient name, sex, age, office, doctor name and reservation start time for
            /// an ID whose reservation has RESSTATUS 1. DISTINCT collapses the duplicate rows that
            /// appear when several recipe or order rows join the same reservation.
            /// </summary>
            public DataSet FindAlreadyResverPatientInfoByRegeistID(string strRegeistID, string type)
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                try
                {
                    QueryParameterCollection parms = new QueryParameterCollection(3);
                    // With type 门诊 the ID is a registration ID matched on
                    // CLINICPHYSICIANRECIPE.REGISTERID, and the office shown is the registering
                    // office. Any other type value, including null, takes the else branch.
                    if (type == "门诊")
                    {
                        strSql = " SELECT DISTINCT P.PATIENTNAME,P.SEX,P.AGE,O.OFFICE,U.USERNAME,R.RESERVESTARTTIME,P.AGEUNIT FROM T_PATIENT_INFO P " +
                                      " INNER JOIN CLINICPHYSICIANRECIPE C ON P.DIAGNOSEID=C.DIAGNOSEID " +
                                      " INNER JOIN T_OFFICE O ON C.REGISTEROFFICEID=O.OFFICEID " +
                                      " INNER JOIN T_USERS U ON C.DOCTORID=U.USERID " +
                                      " INNER JOIN CLINIC_MT_RESERVE R ON C.REGISTERID=R.REGISTERID " +
                                      " AND R.RESSTATUS=1 " +
                                      " WHERE C.REGISTERID=:RegeistID ";
                    }
                    else
                    {
                        // In this branch the ID is treated as an INHOSID. Orders with INVALIDMARK
                        // 1 or with EXECTIMES not above 0 are skipped, the office comes from the
                        // admission record, and CLINIC_MT_RESERVE.REGISTERID is matched against
                        // that same INHOSID.
                        strSql = @"
                            select DISTINCT P.PATIENTNAME,P.SEX,P.AGE,T.OFFICE,U.USERNAME,R.RESERVESTARTTIME,P.AGEUNIT 
                            from T_PATIENT_INFO P    
                            INNER JOIN C_TEMPMEDORD C ON P.DIAGNOSEID=C.DIAGNOSEID   AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0 
                            inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
                            INNER JOIN T_OFFICE T ON h.INHOSOFFICEID=T.OFFICEID 
                             INNER JOIN T_USERS U ON C.MEDORDDOCTORID=U.USERID    
                             INNER JOIN CLINIC_MT_RESERVE R ON C.INHOSID=R.REGISTERID    AND R.RESSTATUS=1    
                            where C.INHOSID= :RegeistID";
                    }
                    // Both SQL texts use the single :RegeistID placeholder, so one parameter
                    // serves either branch.
                    parms.Add(":RegeistID", strRegeistID);
                    data.ExecuteDataset(strSql, parms, ds);
                }
                catch (Exception ex)
                {
                    // Any failure, including one while building parameters, reaches the caller as
                    // LogonException with the original exception as inner.
                    throw new LogonException(ex.Message, ex);
                }
                return ds;
            }

            /// <summary>
            /// 查询 医生暂挂的患者信息
            /// </summary>
            /// <param name="strOfficeID"></param>
            /// <returns></returns>
            public DataSet FindSuspendPatient(string strOfficeID)
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                try
                {
                    // The window covers the current day: start is today at midnight and end is
                    // 23:59:59 today. The end value relies on ToShortDateString output parsing
                    // back under the same culture.
                    DateTime end = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");
                    DateTime start = DateTime.Today;
                    QueryParameterCollection parms = new QueryParameterCollection(3);
                    // Lists the office's reservations that are suspended (RESSTATUS 3), have a
                    // SUSPENDTIME today and have CHECKSTATUS other than 3, sorted by ascending
                    // queue number. The inner join to CLINIC_MT_QUEUE drops any reservation
                    // without a queue row.
                    strSql = " SELECT P.PATIENTNAME,P.SEX,R.RESERVEID,R.DIAGNOSEID,R.REGISTERID,R.OFFICEID,T.OFFICE,R.EXAMINENAME,R.RESERVESTARTTIME,Q.QUEUENO,R.RESERVETYPE " +
                            " FROM CLINIC_MT_RESERVE R " +
                            " INNER JOIN T_PATIENT_INFO P ON R.DIAGNOSEID=P.DIAGNOSEID " +
                            " INNER JOIN T_OFFICE T ON R.OFFICEID=T.OFFICEID " +
                            " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID " +
                            " WHERE R.OFFICEID=:OfficeID AND R.RESSTATUS=3 " +
                            " AND R.SUSPENDTIME BETWEEN :STARTTIME AND :ENDTIME AND R.CHECKSTATUS<>3 " +
                            " ORDER BY Q.QUEUENO ASC ";
                    parms.Add(":OfficeID", strOfficeID);
                    parms.Add(":STARTTIME", start);
                    parms.Add(":ENDTIME", end);
                    data.ExecuteDataset(strSql, parms, ds);
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
                return ds;
            }

            /// <summary>
            /// 根据诊断ID和科室ID查找处方列表
            /// </summary>
            /// <param name="strDiagoneID"></param>
            /// <param name="strOfficeID"></param>
            /// <returns></returns>
            public DataSet FindPatientRecipeByDiagnoseIDAndRegisterIDAndOfficeIDAndExamineName(string strDiagoneID, string strRegisterID,
                string strOfficeID, string strExamineName, string strReserveID, string strDate, string strType)
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                try
                {
                    // endTime is the end of strDate's day, while startTime keeps strDate's time of
                    // day. For example, a strDate with time 14:20 gives a window from 14:20 to
                    // 23:59:59 of that day, and a date-only string gives the whole day. An
                    // unparsable strDate throws here and is wrapped below.
                    DateTime endTime = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                    DateTime startTime = Convert.ToDateTime(strDate);

                    // The 门诊 query is a UNION ALL of two halves with matching columns. The first
                    // half holds ordinary recipes (RECIPETYPE not 附加) tied to the given
                    // reservation, registration and examine name, with no time filter. The second
                    // half holds 附加 recipes of the same patient and executing office whose
                    // OPERATETIME lies in the window; it names items from
                    // D_SUMMARY_INFO.CHARGEITEM and fills CHECKITEMID and RESERVEID with empty
                    // strings. Both halves keep only RECIPESTATE 1.
                    if (strType == "门诊")
                    {
                        strSql = " SELECT distinct C.CLINICRECIPEID,S.MEDORDNAME,C.UNITPRICE,C.AMOUNT,R.DIAGNOSEID,R.REGISTERID,C.DOSEUNIT, " +
                            "  C.TOTALMONEY,C.RECIPESTATE,T.OFFICE,C.ADVICE,C.OPERATETIME,C.RECIPETYPE,T1.OFFICE as ROFFICE,T1.OFFICEID,U.USERNAME,P.PATIENTNAME,P.SEX,P.AGE,C.COORDINATORID,SM.CHECKITEMID,R.RESERVEID " +
                            " ,P.AGEUNIT,C.APPLYDOCNO,C.EXEDOCTORID,U1.USERNAME AS USERNAME1 ,C.EXEOPERATETIME,'门诊' as RESERVETYPE " +
                            " FROM CLINICPHYSICIANRECIPE C " +
                            " INNER JOIN S_MEDORD_MAIN S ON C.RECIPECONTENT=S.MEDORDID " +
                            " INNER JOIN T_OFFICE T ON C.EXECOFFICEID=T.OFFICEID " +
                            " inner join CLINIC_RESEVER_RECIPE  RC on C.CLINICRECIPEID=RC.CLINICRECIPEID " +
                            " inner join CLINIC_MT_RESERVE  R ON RC.RESERVEID=R.RESERVEID " +
                            " inner join T_OFFICE  T1 on C.REGISTEROFFICEID=T1.OFFICEID " +
                            " INNER JOIN T_USERS U ON C.DOCTORID=U.USERID " +
                            " left join T_USERS  U1 ON C.EXEDOCTORID=U1.USERID  " +
                            " INNER JOIN T_PATIENT_INFO P ON C.DIAGNOSEID=P.DIAGNOSEID " +
                            " inner join S_MEDORD_MAIN  SM ON C.RECIPECONTENT=SM.MEDORDID " +
                            " WHERE C.DIAGNOSEID= :DIAGNOSEID AND C.RECIPESTATE=1 " +
                            " AND  C.EXECOFFICEID=:OfficeID and C.REGISTERID=:RegisterID" +
                            " AND R.EXAMINENAME=:ExamineName and R.RESERVEID=:ReserveID and C.RECIPETYPE<>'附加'" +
                            " union all " +
                            " SELECT distinct C.CLINICRECIPEID,S.CHARGEITEM AS  MEDORDNAME,C.UNITPRICE,C.AMOUNT,C.DIAGNOSEID,C.REGISTERID,C.DOSEUNIT," +
                            "  C.TOTALMONEY,C.RECIPESTATE,T.OFFICE,C.ADVICE,C.OPERATETIME,C.RECIPETYPE,T1.OFFICE as ROFFICE,T1.OFFICEID,U.USERNAME,P.PATIENTNAME,P.SEX,P.AGE,C.COORDINATORID,'' as CHECKITEMID,'' as RESERVEID " +
                            " ,P.AGEUNIT,C.APPLYDOCNO,C.EXEDOCTORID,U1.USERNAME AS USERNAME1,C.EXEOPERATETIME,'门诊' as RESERVETYPE " +
                            " FROM  CLINICPHYSICIANRECIPE C INNER JOIN D_SUMMARY_INFO S ON C.RECIPECONTENT=S.ITEMID " +
                            " INNER JOIN T_OFFICE T ON C.EXECOFFICEID=T.OFFICEID" +
                            " inner join T_OFFICE  T1 on C.REGISTEROFFICEID=T1.OFFICEID " +
                            " INNER JOIN T_USERS U ON C.DOCTORID=U.USERID " +
                            " left join T_USERS U1 ON C.EXEDOCTORID=U1.USERID  " +
                            " INNER JOIN T_PATIENT_INFO P ON C.DIAGNOSEID=P.DIAGNOSEID " +
                            " WHERE C.DIAGNOSEID= :twoDIAGNOSEID " +
                            " AND C.RECIPESTATE=1 " +
                            " AND  C.EXECOFFICEID=:twoOfficeID and C.RECIPETYPE='附加' and c.OPERATETIME BETWEEN :STARTTIME And :ENDTIME ";
                    }
                    else
                    {
                        // Reads orders of type 检查化验 and aliases their columns to the names used by
                        // the 门诊 query, so callers read either result alike. For example,
                        // ISAPPLICATION becomes RECIPESTATE, CHECKLISTNO becomes APPLYDOCNO, and
                        // TOTALMONEY is AMOUNT * UNITPRICE (2 at 15.5 gives 31.0). The
                        // PARENTNO-CHILDNO string is both the recipe ID and the key into
                        // CLINIC_RESEVER_RECIPE. The time window applies to CHECKINTIMES, and left
                        // joins keep orders with no execution record.
                        strSql = @"
                              select distinct (CHAR(C.PARENTNO) || '-' || CHAR(C.CHILDNO)) AS CLINICRECIPEID,S.MEDORDNAME,C.UNITPRICE,C.AMOUNT,R.DIAGNOSEID,R.REGISTERID,C.DOSEUNIT,
                            (C.AMOUNT * C.UNITPRICE) AS TOTALMONEY,C.ISAPPLICATION AS RECIPESTATE
                            ,T.OFFICE,C.NOTE AS ADVICE,C.LSTEXECDATE AS OPERATETIME,C.MEDORDTYPE AS RECIPETYPE,T1.OFFICE as ROFFICE,
                            T1.OFFICEID,U.USERNAME,P.PATIENTNAME,P.SEX,P.AGE,'' AS COORDINATORID
                            ,S.CHECKITEMID,R.RESERVEID,P.AGEUNIT,hc.CHECKLISTNO AS APPLYDOCNO,U1.USERNAME AS USERNAME1 ,ce.TAKEOPERATTIME AS EXEOPERATETIME ,'住院' as RESERVETYPE  
                            ,ce.TAKEOPERATORID AS EXEDOCTORID
                            from C_TEMPMEDORD C    
                            left join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO
                            inner join S_MEDORD_MAIN S ON C.ITEMNO=S.MEDORDID 
                            inner join T_OFFICE T ON C.EXECOFFICEID=T.OFFICEID    
                            inner join CLINIC_RESEVER_RECIPE RC on CHAR(C.PARENTNO) || '-' || CHAR(C.CHILDNO) =RC.CLINICRECIPEID    
                            inner join CLINIC_MT_RESERVE R ON RC.RESERVEID=R.RESERVEID  
                            inner join T_PATIENT_INFO P ON C.DIAGNOSEID=P.DIAGNOSEID 
                            inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
                            inner join T_OFFICE T1 on h.INHOSOFFICEID=T1.OFFICEID    
                            inner join T_USERS U ON C.MEDORDDOCTORID=U.USERID    
                            left join T_USERS U1 ON ce.TAKEOPERATORID=U1.USERID    
                            left join H_CHECKLISTS hc on hc.INHOSID = c.INHOSID and hc.CURRENTINHOSMARK = c.CURRENTINHOSMARK 
                            and hc.MEDORDPARENTNO = c.PARENTNO and hc.MEDORDCHILDNO = c.CHILDNO
                            where  C.EXECTIMES > 0 AND C.INVALIDMARK <> 1 and C.MEDORDTYPE = '检查化验'   AND C.EXECOFFICEID=:OfficeID 
                             AND R.EXAMINENAME=:ExamineName
                             and C.INHOSID=:RegisterID and R.RESERVEID=:ReserveID   
                             and C.DIAGNOSEID= :DIAGNOSEID and R.CHECKINTIMES BETWEEN :STARTTIME And :ENDTIME ";
                    }

                    // The same parameter set is added for either branch. :twoDIAGNOSEID and
                    // :twoOfficeID carry the same values as :DIAGNOSEID and :OfficeID for the
                    // second half of the UNION.
                    QueryParameterCollection parms = new QueryParameterCollection();
                    parms.Add(":DIAGNOSEID", strDiagoneID);
                    parms.Add(":OfficeID", strOfficeID);
                    parms.Add(":RegisterID", strRegisterID);
                    parms.Add(":ExamineName", strExamineName);
                    parms.Add(":ReserveID", strReserveID);
                    parms.Add(":twoDIAGNOSEID", strDiagoneID);
                    parms.Add(":twoOfficeID", strOfficeID);
                    parms.Add(":STARTTIME", startTime);
                    parms.Add(":ENDTIME", endTime);

                    data.ExecuteDataset(strSql, parms, ds);
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
                return ds;
            }

            /// <summary>
            /// Sets a recipe's reservation flag: isCancel false writes 1 and true writes 0. For 门诊
            /// the flag is RESERVESTATE; otherwise it is ISAPPLICATION on C_TEMPMEDORD. The row
            /// must also match the executing office, so an office mismatch updates nothing.
            /// </summary>
            public int UpdateByClinicRecipeID(string strRecipeID, string strOfficeID, bool isCancel, string type, string strRegistID)
            {
                string strUpdate = string.Empty;
                try
                {
                    QueryParameterCollection parms = new QueryParameterCollection(2);
                    if (type == "门诊")
                    {
                        if (!isCancel)
                        {
                            strUpdate = " update CLINICPHYSICIANRECIPE set RESERVESTATE=1 where CLINICRECIPEID=:RecipeID and EXECOFFICEID=:OfficeID ";
                        }
                        else
                        {
                            strUpdate = " update CLINICPHYSICIANRECIPE set RESERVESTATE=0 where CLINICRECIPEID=:RecipeID and EXECOFFICEID=:OfficeID ";
                        }
                    }
                    else
                    {
                        if (!isCancel)
                        {
                            // Inpatient orders have no single recipe ID column, so the ID is
                            // compared with the PARENTNO-CHILDNO string the lookup query produces,
                            // limited to the given INHOSID.
                            strUpdate = " update C_TEMPMEDORD set ISAPPLICATION=1 where INHOSID = :INHOSID AND " +
                        " CHAR(PARENTNO) || '-' || CHAR(CHILDNO)=:RecipeID and EXECOFFICEID=:OfficeID ";
                        }
                        else
                        {
                            strUpdate = " update C_TEMPMEDORD set ISAPPLICATION=0 where INHOSID = :INHOSID AND " +
                        " CHAR(PARENTNO) || '-' || CHAR(CHILDNO)=:RecipeID and EXECOFFICEID=:OfficeID ";
                        }

                        // Only this branch's SQL contains :INHOSID, so strRegistID has no effect
                        // for 门诊.
                        parms.Add(":INHOSID", strRegistID);
                    }
                    
                    parms.Add(":RecipeID", strRecipeID);
                    parms.Add(":OfficeID", strOfficeID);
                    return data.ExecuteNonQuery(strUpdate, parms);
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
            }

            /// <summary>
            /// 查询附收费信息
            /// </summary>
            /// <param name="strOfficeID"></param>
            /// <param name="strUserID"></param>
            /// <returns></returns>
            public DataSet FindAdChargeByOfficeIDAndUserIDAndOperatorID(string strOfficeID, string strUserID, string strOperatorID,
                DateTime startTime, DateTime endTime)
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                try
                {
                    QueryParameterCollection parms = new QueryParameterCollection();
                    // Finds D_DETAIL_ACCOUNT rows with CANCELMARK 0, executed by the office within
                    // the inclusive time window. Each row's CLINICRECIPEID must belong to a 附加
                    // recipe written by strUserID. The derived table A supplies those recipe IDs
                    // together with the doctor's name. TOTALMONEY is a constant 0.00 column
                    // returned next to every column of D_DETAIL_ACCOUNT and T_PATIENT_INFO.
                    strSql = " SELECT distinct DD.*,D.CHARGEITEM,T.OFFICE,P.*,A.username,0.00 as TOTALMONEY FROM " +
                           " D_DETAIL_ACCOUNT DD, D_SUMMARY_INFO D,T_OFFICE T,T_PATIENT_INFO P, "
                           + " (SELECT c.CLINICRECIPEID,u.USERNAME FROM CLINICPHYSICIANRECIPE C INNER JOIN T_USERS U ON C.DOCTORID=U.USERID " +
                           " WHERE C.RECIPETYPE='附加' AND C.DOCTORID=:USERID " +
                           " )A " +
                           " WHERE DD.ITEMID=D.ITEMID AND DD.EXECOFFICEID=T.OFFICEID AND P.DIAGNOSEID=DD.DIAGNOSEID " +
                           " AND DD.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND DD.EXECOFFICEID=:OFFICEID " +
                           " AND DD.CANCELMARK=0 AND DD.CLINICRECIPEID =A.CLINICRECIPEID ";
                    parms.Add(":USERID", strUserID);
                    parms.Add(":STARTTIME", startTime);
                    parms.Add(":ENDTIME", endTime);
                    parms.Add(":OFFICEID", strOfficeID);
                    data.ExecuteDataset(strSql, parms, ds);
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
                return ds;
            }

            /// <summary>
            /// 修改病人ID
            /// </summary>
            /// <param name="oldRegisterID">原病人ID</param>
            /// <param name="newRegisterID">新病人ID</param>
            public void UpdateRegisterID(string oldRegisterID, string newRegisterID)
            {
                try
                {
                    // Rewrites REGISTERID on every recipe row that carries the old value, so all
                    // recipes of that registration move together in one statement.
                    string sql = "UPDATE CLINICPHYSICIANRECIPE SET REGISTERID = @NEWREGISTERID  WHERE  REGISTERID=@OLDREGISTERID";
                    QueryParameterCollection parms = new QueryParameterCollection(2);
                    parms.Add("@OLDREGISTERID", oldRegisterID);
                    parms.Add("@NEWREGISTERID", newRegisterID);
                    data.ExecuteNonQuery(sql, parms);
                }
                catch (Exception ex)
                {
                    // Unlike the other methods here, failures are rethrown as they are instead of
                    // being wrapped in LogonException.
                    throw ex;
                }


            }

            /// <summary>
            /// 申请单打印使用 病人信息
            /// </summary>
            /// <param name="CLINICRECIPEID"></param>
            /// <returns></returns>
            public DataSet FindByCLINIFO(string CLINICRECIPEID)
            {
                try
                {
                    // Returns header data for printing an application form: patient and
                    // registration IDs, amount, the S_MEDORD_MAIN item, the executing office's
                    // name and address, and the ordering doctor's name. The comma joins act as
                    // inner joins, so a recipe whose content is not an S_MEDORD_MAIN item yields
                    // no rows.
                    string strSql = @" select DISTINCT c.DIAGNOSEID,c.REGISTERID,c.APPLYDOCNO,c.TOTALMONEY,c.OPERATETIME,sm.MEDORDID ,c.APPLYDOCNO,sm.MEDORDNAME,TOF.OFFICE Applyofficename,u.USERNAME  Applyusername,tof.OFFICEADDRESS  "
                        + " from CLINICPHYSICIANRECIPE C,S_MEDORD_MAIN sm,T_OFFICE TOF,T_USERS U "
                        + " where C.CLINICRECIPEID=@CLINICRECIPEID and c.EXECOFFICEID=tof.OFFICEID and u.USERID =c.DOCTORID " +
                        @" AND  C.RECIPECONTENT = SM.MEDORDID ";
                    QueryParameterCollection parms = new QueryParameterCollection();
                    parms.Add("@CLINICRECIPEID", CLINICRECIPEID);
                    // This overload returns the DataSet the call produces, instead of filling a
                    // local one as the other lookups do.
                    return data.ExecuteDataset(strSql, parms);
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }


            }




            /// <summary>
            /// 根据处方ID和申请单号 获取处方信息 
            /// </summary>
            public DataSet FindClinicRecipeByClinicRecipeid(string ClinicRecipeid, string RecipeListNum)
            {
                try
                {
                    // Matches on both recipe ID and list number, and excludes rows whose
                    // RECIPESTATE is 0.
                    string strsql = "SELECT * FROM CLINICPHYSICIANRECIPE WHERE CLINICRECIPEID =@CLINICRECIPEID AND RECIPELISTNUM =@RECIPELISTNUM AND RECIPESTATE <> 0  ";
                    QueryParameterCollection parms = new QueryParameterCollection();
                    parms.Add("@CLINICRECIPEID", ClinicRecipeid);
                    parms.Add("@RECIPELISTNUM", RecipeListNum);

                    DataSet ds = new DataSet();
                    data.ExecuteDataset(strsql, parms, ds);
                    return ds;
                }
                catch (Exception ex)
                {
                    throw new LogonException(ex.Message, ex);
                }
            }
        }
    }
}
