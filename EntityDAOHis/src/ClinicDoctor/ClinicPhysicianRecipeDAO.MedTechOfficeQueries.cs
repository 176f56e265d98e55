/*
 * Reads and updates physician order rows (CLINICPHYSICIANRECIPE) and the charge rows linked to
 * them, for screens that list, charge, count and clean up exam, lab, treatment, surgery and
 * extra-charge (附加) orders by executing office. Most methods build a fixed SQL string that
 * contains placeholder tokens (^@^, $R$, *P*). Each token is replaced by an optional filter
 * clause, or by nothing, depending on the caller's arguments. The named parameters go into a
 * QueryParameterCollection, and the statement runs through `data` with ExecuteDataset or
 * ExecuteNonQuery. The methods keep no state of their own between calls, so they can be called in
 * any order. Each one catches any exception and rethrows a new Exception that carries the same
 * message.
 */
using EntityData.His.ClinicDoctor;
using System;
using System.Linq;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;

namespace EntityDAO.His.ClinicDoctor
{
    /// <summary>
    /// EntityDAO.His.ClinicPhysicianRecipeDAO 的企业类实现。
    /// </summary>
    public partial class ClinicPhysicianRecipeDAO : IEntityDAO
    {
        /// <summary>
        /// 查询相应的医嘱信息
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="type">类型</param>
        /// <param name="exeofficeid">执行科室</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="strTYPE">医嘱类型</param>
        /// <returns></returns>
        public DataSet FindClinicrecipeByRegisterID(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strTYPE)
        {
            // Lists pending or charged orders for one executing office and time window. strTYPE
            // chooses the outpatient query or the inpatient query. type decides whether NumberID
            // is matched against the registration or admission ID or against DIAGNOSEID.
            try
            {
                string sql = string.Empty;
                string str = "";
                DataSet ds = new DataSet();
                // Only the exact string "门诊" takes the outpatient branch. Any other value,
                // including null or an empty string, runs the inpatient query.
                if(strTYPE=="门诊")
                {
                    #region 门诊医生
                      // Four SELECTs are joined with UNION, so identical rows found by more than
                      // one part appear only once. The first two parts return orders not yet sent
                      // (RECIPESTATE = 0). The last two return orders with an uncancelled
                      // detail-account row (CANCELMARK = 0) dated in the window, whatever their
                      // state. Regular types get their names from S_MEDORD_MAIN. '附加' rows use
                      // D_SUMMARY_INFO.CHARGEITEM for both MEDORDNAME and CHECKITEMID so that
                      // every part has the same columns. Each part carries its own ^@^ token.
                      sql = " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,SM.MEDORDNAME,C.RECIPETYPE,SM.CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,  "
                    + " C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID "
                    + " FROM CLINICPHYSICIANRECIPE C,S_MEDORD_MAIN AS SM,T_PATIENT_INFO TP,T_OFFICE AS TOF,T_users TU,F_SCHEDUL FS "
                    + " WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术') AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                    + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID = :EXECOFFICEID "
                    + " AND C.DOCTORID = TU.USERID AND C.RECIPESTATE= 0 AND FS.REGISTERID = C.REGISTERID "
                    + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME "
                    + " UNION "
                    + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,DS.CHARGEITEM AS MEDORDNAME,C.RECIPETYPE,DS.CHARGEITEM AS CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,  "
                    + " C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID "
                    + " FROM CLINICPHYSICIANRECIPE C,D_SUMMARY_INFO AS DS,T_PATIENT_INFO TP,T_OFFICE AS TOF,T_users TU,F_SCHEDUL FS "
                    + " WHERE C.RECIPETYPE ='附加' AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                    + " AND C.RECIPECONTENT = DS.ITEMID AND C.EXECOFFICEID = :EXECOFFICEID "
                    + " AND C.DOCTORID = TU.USERID AND C.RECIPESTATE= 0 AND FS.REGISTERID = C.REGISTERID "
                    + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME "
                    + " UNION "
                    + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,SM.MEDORDNAME,C.RECIPETYPE,SM.CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,  "
                    + " C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID "
                    + " FROM CLINICPHYSICIANRECIPE C,S_MEDORD_MAIN AS SM,T_PATIENT_INFO TP,T_OFFICE AS TOF,D_DETAIL_ACCOUNT AS DDA,T_users TU,F_SCHEDUL FS "
                    + " WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术') AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                    + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID = :EXECOFFICEID "
                    + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                    + " AND C.DOCTORID = TU.USERID AND FS.REGISTERID = C.REGISTERID "
                    + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
                    + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME "
                    + " UNION "
                    + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,DS.CHARGEITEM AS MEDORDNAME,C.RECIPETYPE,DS.CHARGEITEM AS CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,  "
                    + " C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID "
                    + " FROM CLINICPHYSICIANRECIPE C,D_SUMMARY_INFO AS DS,T_PATIENT_INFO TP,T_OFFICE AS TOF,D_DETAIL_ACCOUNT AS DDA,T_users TU,F_SCHEDUL FS "
                    + " WHERE C.RECIPETYPE ='附加' AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                    + " AND C.RECIPECONTENT = DS.ITEMID AND C.EXECOFFICEID = :EXECOFFICEID "
                    + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                    + " AND C.DOCTORID = TU.USERID AND FS.REGISTERID = C.REGISTERID "
                    + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
                    + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME ";

                    // "挂号号" matches REGISTERID and also requires that the matching F_SCHEDUL row
                    // has SCHEDULTYPE '挂号'. "诊疗号" matches DIAGNOSEID. Any other type leaves str
                    // empty, so no patient filter is applied and every matching row for the office
                    // and window is returned.
                    if (type == "挂号号")
                    {
                        str = "AND C.REGISTERID=:NumberID AND FS.SCHEDULTYPE='挂号' ";
                    }
                    else if (type == "诊疗号")
                    {
                        str = "AND C.DIAGNOSEID = :NumberID";
                    }

                    // string.Replace substitutes every occurrence, so all four union parts get the
                    // same filter clause.
                    sql = sql.Replace("^@^", str);
                    #endregion
                }else
                {
                    #region 住院医生
                    // The inpatient query reads C_TEMPMEDORD and renames its columns to the
                    // outpatient names, so callers can read either result the same way.
                    // CLINICRECIPEID and RECIPELISTNUM are both PARENTNO and CHILDNO joined with a
                    // hyphen. TOTALMONEY is computed as AMOUNT * UNITPRICE; for example, amount 2
                    // at unit price 15 gives 30. Only rows of type '检查化验' are returned, and each
                    // must be valid (INVALIDMARK <> 1), executed at least once (EXECTIMES > 0),
                    // applied for (ISAPPLICATION = 1), and last executed within the window. The
                    // columns APPLYDOCNO, USERNAME1 and USERID1 exist only in this branch.
                    sql = @"
                       select DISTINCT C.INHOSID as REGISTERID,C.DIAGNOSEID,(CHAR(C.PARENTNO) || '-' || CHAR(C.CHILDNO)) AS CLINICRECIPEID,
                        (CHAR(C.PARENTNO) || '-' || CHAR(c.CHILDNO)) as  RECIPELISTNUM,C.ITEMNO as ITEMID,SM.MEDORDNAME,C.MEDORDTYPE as RECIPETYPE 
                        ,SM.CHECKITEMID,C.MEDORDDOCTORID as DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT, C.DOSEUNIT,
                        (C.AMOUNT * c.UNITPRICE ) as TOTALMONEY,C.NOTE as ADVICE,C.ISAPPLICATION as RECIPESTATE 
                        ,c.LSTEXECDATE as OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,h.ENTERHOSOFFICEID as REGISTEROFFICEID,'' as COORDINATORID,
                        '' as APPLYDOCNO 
                        ,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1 
                        from C_TEMPMEDORD C 
                        left join T_users TU1 on C.MEDORDDOCTORID=TU1.USERID ,H_INHOS_RECORD h,S_MEDORD_MAIN SM,T_PATIENT_INFO TP,T_OFFICE TOF,T_users TU 
                        where C.MEDORDTYPE = '检查化验' AND C.DIAGNOSEID =TP.DIAGNOSEID AND h.INHOSOFFICEID = TOF.OFFICEID and h.DIAGNOSEID = TP.DIAGNOSEID
                         and h.INHOSID = C.INHOSID 
                         ^@^ AND C.ITEMNO=SM.MEDORDID AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0
                         AND C.EXECOFFICEID = :EXECOFFICEID AND C.MEDORDDOCTORID = TU.USERID AND 
                         c.LSTEXECDATE BETWEEN :STARTTIME AND :ENDTIME and C.ISAPPLICATION=1 ";

                    // In this branch "挂号号" is compared with INHOSID, the admission number that the
                    // query returns under the REGISTERID column name.
                    if(type=="挂号号")
                    {
                        str = "AND C.INHOSID=:NumberID ";
                    }
                    else if(type=="诊疗号")
                    {
                        str="AND C.DIAGNOSEID = :NumberID";
                    }
                    sql = sql.Replace("^@^",str);
                    #endregion
                }
                
                // All four parameters are bound whether or not the chosen filter uses :NumberID.
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":NumberID", NumberID);
                parms.Add(":EXECOFFICEID", exeofficeid);
                parms.Add(":STARTTIME", starttime);
                parms.Add(":ENDTIME", endtime);
                data.ExecuteDataset(sql, parms, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // The new exception keeps the same message and holds the original as
                // InnerException, so the original stack trace can still be reached.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询相应的药品或自定义收费信息
        /// </summary>
        /// <param name="NumberID"></param>
        /// <param name="type">类型</param>
        /// <param name="exeofficeid">执行科室</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns></returns>
        public DataSet FindAccountByRegisterID(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // Returns the uncancelled charge-detail rows for one executing office and time window,
            // each tied back to the order that produced it.
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                string str = "";
                // The first part covers orders that are not '附加'. Their content is a medical-order
                // ID, so the charge item is linked through S_MEDORD_DETAIL and DDA.UNITECODE must
                // equal that order ID. The second part covers '附加' orders, whose content is the
                // charge item ID itself. The two parts are separated by RECIPETYPE, so UNION ALL
                // does not return the same charge row from both. DISTINCT removes repeats only
                // within each part.
                sql = " SELECT DISTINCT DDA.DETAILACCOUNTID,DDA.ITEMID,SM.MEDORDID,DS.CHARGEITEM,DDA.DIAGNOSEID,DDA.REGISTERID,"
                    + " DDA.CLINICRECIPEID,C.RECIPELISTNUM,DDA.UNITPRICE,DS.UNIT,DDA.AMOUNT,DDA.MONEY AS TOTALMONEY,DDA.OPERATEDATE,DDA.ESCAPECHARGEMARK "
                    + " FROM D_DETAIL_ACCOUNT AS DDA,D_SUMMARY_INFO AS DS,S_MEDORD_DETAIL AS SM,CLINICPHYSICIANRECIPE C "
                    + " WHERE DDA.ITEMID = DS.ITEMID AND DDA.ITEMID = SM.ITEMID  "
                    + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND C.RECIPECONTENT = SM.MEDORDID "
                    + " AND DDA.EXECOFFICEID=:EXECOFFICEID ^@^ AND DDA.CANCELMARK=0  "
                    + " AND C.RECIPECONTENT = DDA.UNITECODE "
                    + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME and C.RECIPETYPE<>'附加'  " 
                    + " union all "
                    + " SELECT DISTINCT DDA.DETAILACCOUNTID,DDA.ITEMID,DS.ITEMID AS MEDORDID,DS.CHARGEITEM,DDA.DIAGNOSEID,DDA.REGISTERID,"
                    + " DDA.CLINICRECIPEID,C.RECIPELISTNUM,DDA.UNITPRICE,DS.UNIT,DDA.AMOUNT,DDA.MONEY AS TOTALMONEY,DDA.OPERATEDATE,DDA.ESCAPECHARGEMARK"
                    + " FROM D_DETAIL_ACCOUNT AS DDA INNER JOIN D_SUMMARY_INFO AS DS ON DDA.ITEMID=DS.ITEMID"
                    + " inner join CLINICPHYSICIANRECIPE C "
                    + " ON DDA.CLINICRECIPEID=C.CLINICRECIPEID and C.RECIPECONTENT= DDA.ITEMID"
                    + " WHERE DDA.EXECOFFICEID=:EXECOFFICEID and DDA.CANCELMARK=0 "
                    + " and DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME ^@^ and C.RECIPETYPE='附加' ";
                 // The filter is placed on the charge row's own REGISTERID or DIAGNOSEID. As in
                 // the order query, any other type means no patient filter.
                 if (type == "挂号号")
                {
                    str = "AND DDA.REGISTERID=:NumberID";
                }
                else if (type == "诊疗号")
                {
                    str = "AND DDA.DIAGNOSEID=:NumberID";
                }

                 sql = sql.Replace("^@^", str);
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":NumberID", NumberID);
                parms.Add(":EXECOFFICEID", exeofficeid);
                parms.Add(":STARTTIME", starttime);
                parms.Add(":ENDTIME", endtime);
                data.ExecuteDataset(sql, parms, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Function：根据医技科室的ID与当前时间查询出所有附加收费的数据[医技科室]
        /// </summary>
        /// <param name="coordinatorid">医技科室的ID</param>
        /// <returns></returns>
        public DataSet FindAdjunction(string coordinatorid, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // Returns '附加' orders for one coordinator and executing office in the window, together
            // with the ordering doctor's name. Constant columns (an empty MEDUSAGE, UNIT '次',
            // CHANGERATIO 1, POSITION '单位', SPEC 0) give these rows the same extra columns that
            // drug rows get from T_CODEX_DETAIL in FindDrugAndCheck.
            try
            {
                string sql = string.Empty;
                ClinicPhysicianRecipeData clinicphysicianrecipedata = new ClinicPhysicianRecipeData();
                sql = " SELECT C.*,'' AS MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,D.CHARGEITEM AS NAME, "
                    + " '' AS SPECS,'' AS PACK,'次' AS UNIT,1 AS CHANGERATIO, "
                    + " '单位' AS POSITION,0 AS SPEC,U.USERNAME "
                    + " FROM D_SUMMARY_INFO D,CLINICPHYSICIANRECIPE C,T_OFFICE,T_USERS U "
                    + " WHERE C.RECIPETYPE = '附加' "
                    + " AND D.ITEMID = C.RECIPECONTENT AND C.EXECOFFICEID = T_OFFICE.OFFICEID "
                    + " AND C.EXECOFFICEID=:EXECOFFICEID AND C.COORDINATORID= :COORDINATORID "
                    + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME " 
                    + " and C.DOCTORID=U.USERID ";


                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":EXECOFFICEID", exeofficeid);
                parms.Add(":COORDINATORID", coordinatorid);
                parms.Add(":STARTTIME", starttime);
                parms.Add(":ENDTIME", endtime);
                // The rows are loaded into the "CLINICPHYSICIANRECIPE" table of the typed
                // ClinicPhysicianRecipeData, which is then returned as a plain DataSet.
                data.ExecuteDataset(sql, parms, clinicphysicianrecipedata, "CLINICPHYSICIANRECIPE");

                return clinicphysicianrecipedata;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Function：根据医技科室的ID与当前时间查询出所有附加收费的数据[门诊医生]
        /// </summary>
        /// <param name="coordinatorid">医技科室的ID</param>
        /// <returns></returns>
        public DataSet FindAdjunction(string coordinatorid, DateTime starttime, DateTime endtime)
        {
            // This overload does not filter on the executing office and does not join T_USERS. It
            // returns '附加' rows for the coordinator from every office, and they have no USERNAME
            // column.
            try
            {
                string sql = string.Empty;
                ClinicPhysicianRecipeData clinicphysicianrecipedata = new ClinicPhysicianRecipeData();
                sql = " SELECT C.*,'' AS MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,D.CHARGEITEM AS NAME, "
                    + " '' AS SPECS,'' AS PACK,'次' AS UNIT,1 AS CHANGERATIO, "
                    + " '单位' AS POSITION,0 AS SPEC "
                    + " FROM D_SUMMARY_INFO D,CLINICPHYSICIANRECIPE C,T_OFFICE "
                    + " WHERE C.RECIPETYPE = '附加' "
                    + " AND D.ITEMID = C.RECIPECONTENT AND C.EXECOFFICEID = T_OFFICE.OFFICEID "
                    + " AND C.COORDINATORID= :COORDINATORID "
                    + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME "; 


                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":COORDINATORID", coordinatorid);
                parms.Add(":STARTTIME", starttime);
                parms.Add(":ENDTIME", endtime);
                data.ExecuteDataset(sql, parms, clinicphysicianrecipedata, "CLINICPHYSICIANRECIPE");

                return clinicphysicianrecipedata;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Function：根据条件删除附加数据
        /// </summary>
        /// <param name="clinicrecipeid"></param>
        /// <param name="recipelistnum"></param>
        public void DeleteAdjunction(string clinicrecipeid, string recipelistnum)
        {
            // Removes order rows by the pair of CLINICRECIPEID and RECIPELISTNUM. The statement
            // has no RECIPETYPE condition, so it deletes any row with that key pair, not only '附加'
            // rows.
            try
            {
                string sql = string.Empty;
                sql = @"DELETE FROM CLINICPHYSICIANRECIPE WHERE CLINICRECIPEID=@CLINICRECIPEID AND RECIPELISTNUM=@RECIPELISTNUM";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CLINICRECIPEID", clinicrecipeid);
                parms.Add("@RECIPELISTNUM", recipelistnum);
                data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message, exp);
            }

        }

        /// <summary>
        /// Function：根据科室ID与病人的病情诊断
        /// </summary>
        /// <param name="coordinatorID"></param>
        /// <returns></returns>
        public DataSet GetSicknessNameByCoordinatorID(string coordinatorID)
        {
            // Returns every F_DIAGNOSE row whose COORDINATORID equals the argument, with all of
            // its columns.
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                sql = " SELECT * FROM F_DIAGNOSE WHERE COORDINATORID=:COORDINATORID ";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":COORDINATORID", coordinatorID);
                data.ExecuteDataset(sql, parms, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Only the message is carried over here. The original exception is not attached as
                // InnerException.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 根据执行科室和病人ID查询药品与检查化验信息
        /// </summary>
        /// <param name="officeid">执行科室的ID</param>
        /// <param name="diagnoseid">病人ID</param>
        /// <param name="registerid">挂号号</param>
        /// <returns></returns>
        public DataSet FindDrugAndCheck(string officeid, string diagnoseid, string registerid)
        {
            // Lists the drug and exam orders of one registration, filtered by office, patient and
            // registration ID.
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // The first part returns drug-fee ('药品费') rows with details from T_CODEX_DETAIL.
                // Because it also joins C_MEDUSAGE on USAGEID, a drug row whose usage ID has no
                // match in C_MEDUSAGE is left out. The second part returns treatment, exam, lab
                // and surgery rows, named from S_MEDORD_MAIN, with constant filler columns so that
                // both parts line up column for column for UNION ALL. Wrapping the union in T lets
                // one ORDER BY sort the combined rows by CLINICRECIPEID.
                sql = " SELECT T.* FROM (" 
                    + " SELECT C.*,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,'' AS OFFICEADDRESS,T_CODEX_DETAIL.TRADENAME AS NAME, "
                    + " T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.CHANGERATIO, "
                    + " T_CODEX_DETAIL.OUTPATIENTUNIT AS POSITION,T_CODEX_DETAIL.SPEC "
                    + " FROM CLINICPHYSICIANRECIPE C,C_MEDUSAGE,T_OFFICE,T_CODEX_DETAIL "
                    + " WHERE C.RECIPETYPE IN ('药品费') "
                    + " AND C.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                    + " AND C.USAGEID = C_MEDUSAGE.USAGEID AND C.EXECOFFICEID = T_OFFICE.OFFICEID "
                    + " AND C.REGISTEROFFICEID = :REGISTEROFFICEID "
                    + " AND DIAGNOSEID=:DIAGNOSEID AND REGISTERID=:REGISTERID " 
                    + " UNION ALL "
                    + " SELECT C.*,'' AS MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,D.MEDORDNAME AS NAME, "
                    + " '' AS SPECS,'' AS PACK,'次' AS UNIT,1 AS CHANGERATIO, "
                    + " '单位' AS POSITION,0 AS SPEC "
                    + " FROM S_MEDORD_MAIN D,CLINICPHYSICIANRECIPE C,T_OFFICE "
                    + " WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术') "
                    + " AND D.MEDORDID = C.RECIPECONTENT AND C.EXECOFFICEID = T_OFFICE.OFFICEID "
                    + " AND C.REGISTEROFFICEID = :REGISTEROFFICEID "
                    + " AND DIAGNOSEID=:DIAGNOSEID AND REGISTERID=:REGISTERID " 
                    + " ) T ORDER BY T.CLINICRECIPEID ";


                QueryParameterCollection parms = new QueryParameterCollection();
                // officeid is bound to :REGISTEROFFICEID, so the filter matches the registering
                // office even though the parameter is documented as the executing office.
                parms.Add(":REGISTEROFFICEID", officeid);
                parms.Add(":DIAGNOSEID", diagnoseid);
                parms.Add(":REGISTERID", registerid);
                data.ExecuteDataset(sql, parms, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Function：修改医嘱的操作这时间
        /// </summary>
        /// <param name="clinicrecipeid"></param>
        public void SetOperatetimeByClinicrecipeID(string clinicrecipeid)
        {
            try
            {
                string sql = string.Empty;
                // DateTime.Now is the clock of the machine running this code, not the database
                // server's clock.
                DateTime dtime = DateTime.Now;
                // The WHERE clause uses only CLINICRECIPEID, so every row with that ID gets the
                // new time, whatever its RECIPELISTNUM.
                sql = " UPDATE CLINICPHYSICIANRECIPE SET OPERATETIME = :OPERATETIME WHERE CLINICRECIPEID=:CLINICRECIPEID ";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":OPERATETIME", dtime);
                parms.Add(":CLINICRECIPEID", clinicrecipeid);
                data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 查询出检查执行人的工作量统计
        /// </summary>
        /// <param name="exedoctorid">执行人的ID</param>
        /// <param name="exeofficeid">执行科室的ID</param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public DataSet GetClinicCheckWorkload(string exedoctorid, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // Totals the executed work (RECIPESTATE = 1, with EXEOPERATETIME in the window) per
            // executor for one executing office. Regular types and '附加' items are summed
            // separately, and the two sets are combined.
            try
            {
                string sql = string.Empty;
                string str = "";
                DataSet ds = new DataSet();
                // Each part groups by item, name, type, unit price, office and executor. For
                // example, two rows for the same item at price 20 by the same executor, with
                // amounts 1 and 2, become one row with AMOUNT 3 and TOTALMONEY 60. The same item
                // at a different price becomes a separate row. COALESCE turns a null sum into 0.
                // The outer join requires the executor to exist in both T_OPERATOR and T_USERS,
                // and the result is sorted by executor name, then item name, then type.
                sql = " select  RECIPECONTENT,RECIPENAME,RECIPETYPE,UNITPRICE,OFFICE, AMOUNT , TOTALMONEY, u.USERNAME as OPERATORNAME " +
                    " from ( SELECT C.RECIPECONTENT,SM.MEDORDNAME AS RECIPENAME,C.RECIPETYPE,C.UNITPRICE,TOF.OFFICE,COALESCE(SUM(C.AMOUNT),0) AS AMOUNT,COALESCE(SUM(C.TOTALMONEY),0) AS TOTALMONEY,c.EXEDOCTORID " 
                    + " FROM CLINICPHYSICIANRECIPE C,S_MEDORD_MAIN  SM,T_OFFICE  TOF"
                    + " WHERE  C.RECIPETYPE IN ('治疗','检验','检查','化验','手术') AND C.RECIPESTATE = 1 "
                    + " AND C.EXEOPERATETIME BETWEEN :STARTTIME AND :ENDTIME "
                    + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID = TOF.OFFICEID AND C.EXECOFFICEID=:EXECOFFICEID ^@^ "
                    + " GROUP BY C.RECIPECONTENT,SM.MEDORDNAME,C.RECIPETYPE,C.UNITPRICE,TOF.OFFICE,EXEDOCTORID "
                    + " UNION ALL "
                    + " SELECT C.RECIPECONTENT,DS.CHARGEITEM AS RECIPENAME,C.RECIPETYPE,C.UNITPRICE,TOF.OFFICE,COALESCE(SUM(C.AMOUNT),0) AS AMOUNT,COALESCE(SUM(C.TOTALMONEY),0) AS TOTALMONEY,c.EXEDOCTORID "
                    + " FROM CLINICPHYSICIANRECIPE C,D_SUMMARY_INFO  DS,T_OFFICE  TOF "
                    + " WHERE C.RECIPETYPE='附加' "
                    + " AND C.RECIPECONTENT = DS.ITEMID AND C.EXECOFFICEID=TOF.OFFICEID "
                    + " AND C.RECIPESTATE = 1 "
                    + " ^@^ "
                    + " AND C.EXEOPERATETIME BETWEEN :STARTTIME AND :ENDTIME AND " 
                    + " C.EXECOFFICEID=:EXECOFFICEID "
                    + " GROUP BY C.RECIPECONTENT,DS.CHARGEITEM,C.RECIPETYPE,C.UNITPRICE,TOF.OFFICE,EXEDOCTORID "
                    + " )  t, T_OPERATOR oper,T_USERS U "
                    + " where oper.USERID=t.EXEDOCTORID AND OPER.USERID=U.USERID order by u.USERNAME,RECIPENAME,RECIPETYPE";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":STARTTIME", starttime);
                parms.Add(":ENDTIME", endtime);
                parms.Add(":EXECOFFICEID", exeofficeid);
                // An empty exedoctorid removes the filter and counts all executors. A null
                // argument is not equal to "", so it takes the filtered path. The :EXEDOCTORID
                // parameter is bound only when the clause is used.
                if (exedoctorid != "")
                {
                    str = "AND C.EXEDOCTORID =:EXEDOCTORID";
                    parms.Add(":EXEDOCTORID", exedoctorid);
                }
                sql = sql.Replace("^@^", str);
                data.ExecuteDataset(sql, parms, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出病人的检查化验项目
        /// </summary>
        /// <param name="diagnoseid">病人ID</param>
        /// <param name="registerid">挂号号</param>
        /// <param name="officeid">执行科室</param>
        /// <param name="name">病人姓名</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns></returns>
        public DataSet GetCheckResult(string diagnoseid, string registerid, string officeid, string name,
            DateTime starttime, DateTime endtime)
        {
            // Lists charged exam orders for one executing office. Diagnosis ID, registration ID
            // and patient name are each optional. Each row must match F_SCHEDUL on both REGISTERID
            // and DIAGNOSEID, and must have an uncancelled charge row dated in the window.
            try
            {
                string sql = string.Empty;
                string diagnoseWhere = "", registerWhere = "",patientWhere="";
                DataSet ds = new DataSet();
                sql = " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPECONTENT AS ITEMID,SM.MEDORDNAME,C.RECIPETYPE,SM.CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT,  "
                    + " C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID "
                    + " FROM CLINICPHYSICIANRECIPE C,F_SCHEDUL FS,S_MEDORD_MAIN AS SM,T_PATIENT_INFO TP,T_OFFICE AS TOF,D_DETAIL_ACCOUNT AS DDA,T_USERS TU "
                    + " WHERE C.REGISTERID = FS.REGISTERID AND C.DIAGNOSEID = FS.DIAGNOSEID "
                    + " AND C.RECIPETYPE IN ('治疗','检查','化验','手术') AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID "
                    + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID =:EXECOFFICEID "
                    + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                    + " AND C.DOCTORID = TU.USERID "
                    + " *P* ^@^  $R$ "
                    + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
                    + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME ";

                if (diagnoseid != "")
                {
                    diagnoseWhere = "AND C.DIAGNOSEID = :DIAGNOSEID";
                }
                // Each token is replaced on its own, so any combination of the three filters can
                // be applied. An empty argument removes its clause.
                sql = sql.Replace("^@^",diagnoseWhere);
                if (registerid != "")
                {
                    registerWhere = "AND C.REGISTERID=:REGISTERID";
                }
                sql = sql.Replace("$R$", registerWhere);
                if (name != "")
                {
                    // Combined with the "%" appended below, this is a prefix match: for example,
                    // name "王" matches every patient name that starts with "王".
                    patientWhere = "AND TP.PATIENTNAME LIKE :PATIENTNAME ";
                }
                sql = sql.Replace("*P*", patientWhere);

                QueryParameterCollection parms = new QueryParameterCollection();
                // All parameters are bound even when their clauses were removed. An empty name
                // still binds "%". A null name also binds "%" (null + "%" is "%"), and because
                // null != "" its clause is kept, so it matches every name.
                parms.Add(":DIAGNOSEID", diagnoseid);
                parms.Add(":REGISTERID", registerid);
                parms.Add(":EXECOFFICEID", officeid);
                parms.Add(":PATIENTNAME", name+"%");
                parms.Add(":STARTTIME", starttime);
                parms.Add(":ENDTIME", endtime);
                data.ExecuteDataset(sql, parms, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns one row per distinct combination of order ID, diagnosis, patient name, office,
        /// operate time, type and application document within the time window, optionally narrowed
        /// to one patient. Results are sorted by DIAGNOSEID.
        /// </summary>
        public DataSet GetBeforeRecipe(string patientname, string DIAGNOSEID, DateTime startTime, DateTime endTime)
        {
            try
            {
                string sql = string.Empty;
                string str ="";
                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();
                // Convert.ToDateTime on a DateTime returns the same value, so the bounds are
                // passed through unchanged.
                parms.Add(":STARTTIME", Convert.ToDateTime(startTime));
                parms.Add(":ENDTIME", Convert.ToDateTime(endTime));
                 // Every selected column is also in the GROUP BY, so it acts like DISTINCT.
                 // Several list lines of one order that share these values collapse into a single
                 // row.
                 sql = " SELECT C.CLINICRECIPEID,C.DIAGNOSEID,TP.PATIENTNAME,TOF.OFFICE,C.OPERATETIME,C.RECIPETYPE,C.APPLYDOCNO " +
                            " FROM CLINICPHYSICIANRECIPE C,T_OFFICE TOF,T_PATIENT_INFO TP "+
                            " WHERE TP.DIAGNOSEID = C.DIAGNOSEID AND C.REGISTEROFFICEID=TOF.OFFICEID "+
                            " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME " +
                            " ^@^ GROUP BY C.CLINICRECIPEID,C.DIAGNOSEID,TP.PATIENTNAME,"+
                            " TOF.OFFICE,C.OPERATETIME,C.RECIPETYPE ,C.APPLYDOCNO order by C.DIAGNOSEID";
                // A non-empty patientname wins. It is matched by exact equality, and DIAGNOSEID is
                // then ignored. DIAGNOSEID is used only when patientname is empty. If both are
                // empty, the token is removed and every patient in the window is returned.
                if (patientname != "")
                {
                    str = "AND TP.PATIENTNAME =:PATIENTNAME";
                    parms.Add(":PATIENTNAME", patientname);
                }
                else if (DIAGNOSEID!="")
                {
                    str = "AND TP.DIAGNOSEID =:DIAGNOSEID";
                    parms.Add(":DIAGNOSEID", DIAGNOSEID);
                }
                 sql = sql.Replace("^@^", str);
                 data.ExecuteDataset(sql, parms, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
