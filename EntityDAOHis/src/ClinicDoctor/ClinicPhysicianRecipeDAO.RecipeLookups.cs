/*
 * Reads and updates outpatient prescription rows in CLINICPHYSICIANRECIPE through parameterised
 * SQL run on the shared data accessor. Lookups go by recipe id, register id, coordinator id,
 * diagnose id or doctor, and most join each row to either the drug catalogue (T_CODEX_DETAIL) or
 * the charge-item tables (D_SUMMARY_INFO, S_MEDORD_*). The UNION queries let drug lines and check
 * or treatment lines come back in one result with the same columns. Two update methods move a
 * line's RECIPESTATE or REQUISITIONSTATE, and those columns are what the lookups filter on. Most
 * methods rethrow any failure as LogonException with the original as inner exception;
 * FindRecipeInfoByCoordinatorId rethrows a plain Exception instead.
 */
using System;
using System.Data.Common;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Framework.Common;

using EntityData.His.ClinicDoctor;

namespace EntityDAO.His.ClinicDoctor
{
    public partial class ClinicPhysicianRecipeDAO : IEntityDAO
    {

        #region 获得处方资料

        /// <summary>
        /// 依照处方编号查询处方信息
        /// </summary>
        /// <param name="recipeId">处方编号</param>
        /// <returns>处方基本信息</returns>
        public System.Data.DataSet FindRecipeInfoByRecipeId(string recipeId)
        {
            // Builds and returns a typed ClinicPhysicianRecipeData rather than a plain DataSet, so
            // callers can read the CLINICPHYSICIANRECIPE table with its typed columns.
            string strSQLState = string.Empty;
            ClinicPhysicianRecipeData dsSource = new ClinicPhysicianRecipeData();
            try
            {
                //处方
                strSQLState = "SELECT A.*,T_CODEX_DETAIL.TRADENAME AS NAME,T_OFFICE.OFFICE AS EXECOFFICE, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,C_MEDUSAGE.MEDUSAGE FROM CLINICPHYSICIANRECIPE A,T_OFFICE,C_MEDUSAGE,T_CODEX_DETAIL WHERE A.EXECOFFICEID = T_OFFICE.OFFICEID AND A.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.USAGEID = C_MEDUSAGE.USAGEID AND A.CLINICRECIPEID = :CLINICRECIPEID union all select A.*,B.CHARGEITEM as Name,T_Office.Office as EXECOFFICE, '' as SPECS,'' as UNIT,'' as MEDUSAGE from CLINICPHYSICIANRECIPE as A,D_SUMMARY_INFO B,T_Office where A.RECIPECONTENT = B.ITEMID and A.EXECOFFICEID = T_Office.OFFICEID AND A.CLINICRECIPEID = :CLINICRECIPEID";
                QueryParameterCollection queryParameter = new QueryParameterCollection(1);
                // :CLINICRECIPEID appears in both UNION branches but is bound once, so both halves
                // filter on the same recipe.
                queryParameter.Add(":CLINICRECIPEID", recipeId);
                // The rows are loaded into the CLINICPHYSICIANRECIPE table of the typed dataset;
                // this table name must match the typed schema.
                data.ExecuteDataset(strSQLState, queryParameter, dsSource, "CLINICPHYSICIANRECIPE");

                return dsSource;
            }
            catch (Exception ex)
            {
                // The message and the original exception are kept, so the inner stack trace is
                // still available to the caller.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 处方状态修改

        /// <summary>
        /// 更改处方状态
        /// </summary>
        /// <param name="recipeId">处方号</param>
        /// <param name="recipeState">处方状态</param>
        public void UpdateRecipeState(string recipeId, string recipeListNum, int recipeState)
        {
            string strSQLUpdateState = string.Empty;
            try
            {
                // Both the recipe id and the line number are matched, so exactly one line of a
                // multi-line recipe changes state, not the whole recipe.
                strSQLUpdateState = "UPDATE CLINICPHYSICIANRECIPE SET RECIPESTATE = :RECIPESTATE WHERE CLINICRECIPEID = :CLINICRECIPEID AND RECIPELISTNUM = :RECIPELISTNUM";
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                // Rows with RECIPESTATE 0 are the ones that FindRecipeByRecipeID,
                // FindRecipeByRegisterId and FindRecipeByDiagnoseID return; any other value drops
                // the line from them and makes FindClinicRecipeByRegisterid report it.
                parameters.Add(":RECIPESTATE", recipeState);
                parameters.Add(":CLINICRECIPEID", recipeId);
                parameters.Add(":RECIPELISTNUM", recipeListNum);
                data.ExecuteNonQuery(strSQLUpdateState, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region  申请检查

        /// <summary>
        /// 查询RIS检查单项目
        /// </summary>
        /// <param name="itemStatus">检查状态,0表示未开RIS系统处方,1表示已开RIS</param>
        /// <param name="doctorID">登录ID</param>
        /// <returns>检查列表</returns>
        public System.Data.DataSet FindCheckItem(int itemStatus, string doctorID)
        {
            string strSql = string.Empty;
            string strTime;
            System.Data.DataSet ds;
            // Only the date part is kept and formatted as yyyy-MM-dd, so it compares with
            // DATE(C.OPERATETIME) and restricts the list to lines written today.
            DateTime dt = DateTime.Now;
            dt = dt.Date;
            strTime = dt.ToString("yyyy-MM-dd");
            try
            {
                ds = new System.Data.DataSet();
                // Lines are kept only when their medical order points to a check item whose
                // CHECKITEMMARK is 0 and when the requisition state equals itemStatus. With
                // itemStatus 0 this gives today's lines not yet requisitioned; after
                // updateCheckStatus they appear only with itemStatus 1.
                strSql = " SELECT C.CLINICRECIPEID,C.RECIPELISTNUM,C.DIAGNOSEID,C.REGISTERID,FD.SICKNESSNAME1 AS SICKNESSNAME,C.DOCTORID,C.OPERATORID,TP.PATIENTNAME,  TP.SEX,TP.AGE,C.COMPAGESID,C.EXECOFFICEID,SM.MEDORDNAME,TOF.OFFICE,EC.CHECKITEM,EC.CHECKITEMID,EC.CHECKITEMNAME,EC.CHECKITEMTYPE,EC.FILEPATH,C.OPERATETIME,TU.USERNAME,C.USETYPE  FROM CLINICPHYSICIANRECIPE C,S_MEDORD_MAIN SM,T_PATIENT_INFO TP,T_OFFICE TOF,E_CHECKITEM EC,F_DIAGNOSE FD,T_USERS TU  WHERE C.RECIPECONTENT = SM.MEDORDID AND C.DIAGNOSEID = TP.DIAGNOSEID  AND C.EXECOFFICEID = TOF.OFFICEID AND SM.CHECKITEMID = EC.CHECKITEMID  AND EC.CHECKITEMMARK =0 AND C.REQUISITIONSTATE = @REQUISITIONSTATE  AND C.DOCTORID = TU.USERID AND C.DOCTORID=@DOCTORID  AND C.COORDINATORID = FD.COORDINATORID  AND DATE(C.OPERATETIME)=@OPERATETIME ";
                QueryParameterCollection queryParameter = new QueryParameterCollection(3);
                queryParameter.Add("@REQUISITIONSTATE", itemStatus);
                queryParameter.Add("@DOCTORID", doctorID);
                queryParameter.Add("@OPERATETIME", strTime);
                // No table name is passed here, unlike the typed lookups, so the result lands in a
                // plain DataSet.
                data.ExecuteDataset(strSql, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新开检查单状态为已开检查单
        /// </summary>
        /// <param name="recipeID">处方ID</param>
        /// <param name="RecipelistNum">处方明细序号</param>
        public void updateCheckStatus(string recipeID, string RecipelistNum)
        {
            string strSql = string.Empty;

            try
            {
                // REQUISITIONSTATE is set to the constant 1, which moves this single line from the
                // itemStatus 0 list of FindCheckItem to its itemStatus 1 list.
                strSql = " UPDATE CLINICPHYSICIANRECIPE SET REQUISITIONSTATE =1  WHERE CLINICRECIPEID = @CLINICRECIPEID AND RECIPELISTNUM =@RECIPELISTNUM ";
                QueryParameterCollection queryParameter = new QueryParameterCollection(2);
                queryParameter.Add("@CLINICRECIPEID", recipeID);
                queryParameter.Add("@RECIPELISTNUM", RecipelistNum);
                data.ExecuteNonQuery(strSql, queryParameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 处方筛选查询

        /// <summary>
        /// 依照病人RegisterId或CoordinatorId查询处方信息
        /// </summary>
        /// <param name="strId">RegisterId或CoordinatorId</param>
        /// <param name="state">state==0：以挂号单ID查询 state==1：以医嘱ID查询</param>
        /// <param name="type">处方类型</param>
        /// <returns>处方基本信息</returns>
        public System.Data.DataSet FindRecipeInfoById(string strId, string strRegisterOfficeID, int state, string type)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection queryPara = new QueryParameterCollection(2);
                ClinicPhysicianRecipeData recipeData = new ClinicPhysicianRecipeData();
                //剔除中草药
                strSql = @"SELECT T.* FROM ( SELECT C.*,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,T_CODEX_DETAIL.TRADENAME AS NAME,   T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.CHANGERATIO,   T_CODEX_DETAIL.OUTPATIENTUNIT AS POSITION,T_CODEX_DETAIL.SPEC,T_CODEX_DETAIL.ANTIBACTERIALLEVEL  FROM CLINICPHYSICIANRECIPE C,C_MEDUSAGE,T_OFFICE,T_CODEX_DETAIL WHERE C.RECIPETYPE IN ('药品费','中草药')     AND C.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO   AND C.USAGEID = C_MEDUSAGE.USAGEID AND C.EXECOFFICEID = T_OFFICE.OFFICEID   AND C.REGISTEROFFICEID = :REGISTEROFFICEID ^@^ $1$ UNION ALL SELECT C.*,'' AS MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,D.CHARGEITEM AS NAME,   '' AS SPECS,'' AS PACK,'次' AS UNIT,1 AS CHANGERATIO,   '单位' AS POSITION,0 AS SPEC,'' ANTIBACTERIALLEVEL  FROM D_SUMMARY_INFO D,CLINICPHYSICIANRECIPE C,T_OFFICE WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术')    AND D.ITEMID = C.RECIPECONTENT AND C.EXECOFFICEID = T_OFFICE.OFFICEID   AND C.REGISTEROFFICEID = :REGISTEROFFICEID ^@^ $1$ ) T ORDER BY T.CLINICRECIPEID";
                string strTemp = "";
                // When state is 0 the query filters on REGISTERID and when it is 1 on DIAGNOSEID.
                // With any other value $1$ is replaced by an empty string, so only the office and
                // type filters remain and every line for that office is returned.
                if (0 == state)
                {
                    strTemp = " and C.REGISTERID = :ID";
                }
                else if (1 == state)
                {
                    strTemp = " and C.DIAGNOSEID = :ID";
                }
                strSql = strSql.Replace("$1$", strTemp);
                // A null type also passes this test: it binds an empty string and still adds the
                // RECIPETYPE filter. An empty string skips the filter, and the Replace below then
                // just removes the marker.
                if (type != "")
                {
                    queryPara.Add(":RECIPETYPE", type ?? "");
                    // type is reused here to hold the SQL fragment, so the parameter value must be
                    // added before this assignment.
                    type = " AND RECIPETYPE=:RECIPETYPE ";
                }
                strSql = strSql.Replace("^@^", type);
                // :ID is bound on every call, including when state matched neither case and the
                // SQL has no :ID.
                queryPara.Add(":ID", strId);
                queryPara.Add(":REGISTEROFFICEID", strRegisterOfficeID);
                data.ExecuteDataset(strSql, queryPara, recipeData, "CLINICPHYSICIANRECIPE");
                return recipeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 依照病人CoordinatorId查询检治费资料
        /// </summary>
        /// <param name="strCoordinatorid">strCoordinatorid或CoordinatorId</param>
        /// <param name="type">处方类型</param>
        /// <returns>处方基本信息</returns>
        public System.Data.DataSet FindRecipeInfoByCoordinatorId(string strCoordinatorid, string strRegisterOfficeID, string type)
        {
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection queryPara = new QueryParameterCollection(2);
                ClinicPhysicianRecipeData recipeData = new ClinicPhysicianRecipeData();
                // LEFT JOINs keep every line for the coordinator even without a catalogue or
                // medical-order match. The CASE columns take the name from MEDORDNAME and the unit
                // '次' for the four check and treatment types, and the catalogue trade name and
                // unit for everything else. TIMES is always returned as 0.
                strSql = @" SELECT C.*,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,  CASE C.RECIPETYPE WHEN '治疗' THEN MEDORDNAME  WHEN '检查' THEN MEDORDNAME  WHEN '化验' THEN MEDORDNAME  WHEN '手术' THEN MEDORDNAME  ELSE TRADENAME END AS NAME,  T1.SPECS,T1.PACK,  CASE C.RECIPETYPE WHEN '治疗' THEN '次'  WHEN '检查' THEN '次'  WHEN '化验' THEN '次'  WHEN '手术' THEN '次'  ELSE T1.UNIT END AS UNIT,  T1.CHANGERATIO,  T1.OUTPATIENTUNIT AS POSITION,T1.SPEC,0 AS TIMES,T1.TOXICITY,T1.DOSAGETYPE,T1.ISSPLIT,T1.LEECHDOMCLASS,T1.ANTIBACTERIALLEVEL  FROM CLINICPHYSICIANRECIPE  C LEFT JOIN C_MEDUSAGE ON C.USAGEID = C_MEDUSAGE.USAGEID  LEFT JOIN T_OFFICE ON C.EXECOFFICEID = T_OFFICE.OFFICEID  LEFT JOIN (SELECT LEECHDOMDETAILNO,SPECS,TRADENAME,PACK,UNIT,CHANGERATIO,OUTPATIENTUNIT,SPEC,DOSAGETYPE,TOXICITY,SPLITTYPE AS ISSPLIT,LEECHDOMCLASS,ANTIBACTERIALLEVEL FROM T_CODEX_DETAIL,T_CODEX  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO)T1  ON C.RECIPECONTENT = T1.LEECHDOMDETAILNO  LEFT JOIN S_MEDORD_MAIN  D ON D.MEDORDID = C.RECIPECONTENT  WHERE  C.COORDINATORID=:ID ^@^ ";
                // Same type handling as FindRecipeInfoById: a null type also adds the filter with
                // an empty value, and an empty string only removes the marker.
                if (type != "")
                {
                    queryPara.Add(":RECIPETYPE", type ?? "");
                    type = " AND C.RECIPETYPE=:RECIPETYPE ";
                }
                strSql = strSql.Replace("^@^", type);
                // The office filter is appended after the marker replacement, so it ends up after
                // any type filter. It is added only when an office id is given, yet the parameter
                // below is bound in both cases.
                if (!string.IsNullOrEmpty(strRegisterOfficeID))
                    strSql += " AND  C.REGISTEROFFICEID = :REGISTEROFFICEID ";
                queryPara.Add(":REGISTEROFFICEID", strRegisterOfficeID);
                queryPara.Add(":ID", strCoordinatorid);
                data.ExecuteDataset(strSql, queryPara, recipeData, "CLINICPHYSICIANRECIPE");
                return recipeData;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one rethrows a plain Exception with only the
                // message, so the original exception is not attached as inner.
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region 发药查询

        /// <summary>
        /// 按处方号查询out开处方的病人
        /// </summary>
        /// <param name="recipeID">处方ID</param>
        /// <returns>病人数据集</returns>        
        public System.Data.DataSet FindRecipeByRecipeID(string recipeID)
        {
            string strSaveSql = string.Empty;
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                // Three UNIONed branches, all limited to RECIPESTATE = 0. The first returns drug
                // lines, with AMOUNT multiplied by DOSECOUNT (2 per dose × 3 doses gives 6). The
                // second expands each non-'附加' medical order into its S_MEDORD_DETAIL items,
                // priced as item unit price × line amount × detail amount. The third returns '附加'
                // lines priced directly from D_SUMMARY_INFO.
                strSaveSql = @"SELECT CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT * CLINICPHYSICIANRECIPE.DOSECOUNT as AMOUNT,CLINICPHYSICIANRECIPE.TOTALMONEY,CLINICPHYSICIANRECIPE.*,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX.LEECHDOMCLASS AS SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,CLINICPHYSICIANRECIPE.RECIPECONTENT AS ITEMID,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TOPRETAILPRICE,T_PATIENT_INFO.*,'' as MEDORDID,'' as MEDORDNAME,CLINICPHYSICIANRECIPE.USETYPE FROM CLINICPHYSICIANRECIPE,T_CODEX,T_CODEX_DETAIL,T_OFFICE,T_PATIENT_INFO WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID AND CLINICRECIPEID=:CLINICRECIPEID AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID AND RECIPESTATE = 0 AND OPERATETIME >= :YPDATE UNION ALL SELECT D_SUMMARY_INFO.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT * S_MEDORD_DETAIL.AMOUNT AS AMOUNT,D_SUMMARY_INFO.UNITPRICE * CLINICPHYSICIANRECIPE.AMOUNT * S_MEDORD_DETAIL.AMOUNT AS TOTALMONEY,CLINICPHYSICIANRECIPE.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID,'' AS SPECS,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,'' AS OUTPATIENTUNIT,1 AS CHANGERATIO,'' AS PACK,T_CLINICINVOICEITEM.INVOICEITEM,0 AS TOPRETAILPRICE,T_PATIENT_INFO.*,S_MEDORD_DETAIL.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,CLINICPHYSICIANRECIPE.USETYPE FROM CLINICPHYSICIANRECIPE,D_SUMMARY_INFO,T_OFFICE,T_PATIENT_INFO,S_MEDORD_DETAIL,T_CLINICINVOICEITEM,S_MEDORD_MAIN WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_DETAIL.MEDORDID AND S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID AND CLINICRECIPEID=:CLINICRECIPEID2 AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID AND RECIPESTATE = 0 AND CLINICPHYSICIANRECIPE.RECIPETYPE <> '附加' AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID and S_MEDORD_DETAIL.MEDORDID = S_MEDORD_MAIN.MEDORDID AND OPERATETIME >= :JZFDATE UNION ALL  SELECT CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT AS AMOUNT,CLINICPHYSICIANRECIPE.UNITPRICE * CLINICPHYSICIANRECIPE.AMOUNT AS TOTALMONEY,CLINICPHYSICIANRECIPE.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID,'' AS SPECS,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,'' AS OUTPATIENTUNIT,1 AS CHANGERATIO,'' AS PACK,T_CLINICINVOICEITEM.INVOICEITEM,0 AS TOPRETAILPRICE,T_PATIENT_INFO.*,'' as MEDORDID,'' as MEDORDNAME,CLINICPHYSICIANRECIPE.USETYPE  FROM CLINICPHYSICIANRECIPE,D_SUMMARY_INFO,T_OFFICE,T_PATIENT_INFO,T_CLINICINVOICEITEM  WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = D_SUMMARY_INFO.ITEMID  AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID  AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID AND RECIPESTATE = 0  AND CLINICPHYSICIANRECIPE.RECIPETYPE = '附加' AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID  AND CLINICRECIPEID=:CLINICRECIPEID2 AND OPERATETIME >= :JZFDATE";
                //药品处方有效期
                string drugEffectPeriod = SystemInfo.SystemConfigs["药品处方有效期"].DefaultValue;
                // Both validity periods come from system configuration as strings. They are
                // converted with Convert.ToInt32 below, so a value that is not numeric makes the
                // conversion throw, and it surfaces as LogonException.
                string checkTreatEffectPeriod = SystemInfo.SystemConfigs["检治费处方有效期"].DefaultValue;
                QueryParameterCollection queryParameter = new QueryParameterCollection(4);
                queryParameter.Add(":CLINICRECIPEID", recipeID);
                // The cutoff is midnight today minus the configured days. With a period of 3, drug
                // lines written since the start of the day three days ago still qualify, and older
                // ones are dropped.
                queryParameter.Add(":YPDATE", DateTime.Today.AddDays(Convert.ToInt32(drugEffectPeriod) * -1));
                // The same recipe id is bound again under a second name for the check/treatment
                // branches. :CLINICRECIPEID2 and :JZFDATE each occur twice in the SQL and are
                // bound once.
                queryParameter.Add(":CLINICRECIPEID2", recipeID);
                queryParameter.Add(":JZFDATE", DateTime.Today.AddDays(Convert.ToInt32(checkTreatEffectPeriod) * -1));
                data.ExecuteDataset(strSaveSql, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按挂id号查询处方信息
        /// </summary>
        /// <param name="registerId">挂号ID</param>
        /// <returns>处方数据集</returns>
        public System.Data.DataSet FindRecipeByRegisterId(string registerId)
        {
            string strSaveSql = string.Empty;
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                // Lines are grouped per recipe, register, doctor, time, type, patient charge kind
                // and medical-order name, so TOTALMONEY is summed per group. Only RECIPESTATE = 0
                // lines count, and there is no validity-period cutoff here, unlike
                // FindRecipeByDiagnoseID.
                strSaveSql = @" SELECT DISTINCT CLINICRECIPEID,REGISTERID,T_USERS.USERNAME AS DOCTOR,OPERATETIME,RECIPETYPE  ,SUM(TOTALMONEY) AS TOTALMONEY,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_MEDORD_MAIN.MEDORDNAME  FROM CLINICPHYSICIANRECIPE LEFT JOIN S_MEDORD_MAIN ON CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID,T_USERS,T_PATIENT_INFO LEFT JOIN S_CHARGE_KIND ON T_PATIENT_INFO.SICKTYPE=S_CHARGE_KIND.CHARGEKINDID  WHERE REGISTERID=:REGISTERID AND T_USERS.USERID=CLINICPHYSICIANRECIPE.DOCTORID AND RECIPESTATE=0  AND CLINICPHYSICIANRECIPE.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  GROUP BY CLINICRECIPEID,REGISTERID,T_USERS.USERNAME,OPERATETIME,RECIPETYPE,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_MEDORD_MAIN.MEDORDNAME  ORDER BY CLINICRECIPEID ASC ";
                QueryParameterCollection queryParameter = new QueryParameterCollection(1);
                queryParameter.Add(":REGISTERID", registerId);
                data.ExecuteDataset(strSaveSql, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 判断处方是否发药过
        /// </summary>
        /// <param name="ClinicRecipeid">处方ID</param>
        /// <returns>处方数据集</returns>
        public System.Data.DataSet FindClinicRecipeByRegisterid(string ClinicRecipeid)
        {
            try
            {
                // Returns one row per distinct non-zero state of the recipe, so an empty table
                // means every line is still at state 0. The parameter named @REGISTERID carries
                // the recipe id.
                string strSaveSql = "SELECT DISTINCT CLINICRECIPEID,RECIPESTATE FROM CLINICPHYSICIANRECIPE WHERE CLINICRECIPEID =@REGISTERID AND RECIPESTATE <> 0  ";
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                queryParameter.Add("@REGISTERID", ClinicRecipeid);
                System.Data.DataSet ds = new System.Data.DataSet();
                data.ExecuteDataset(strSaveSql, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按诊断单号查询处方信息
        /// </summary>
        /// <param name="diagnoseID">诊断单号</param>
        /// <returns>处方数据集</returns>
        public System.Data.DataSet FindRecipeByDiagnoseID(string diagnoseID)
        {
            string strSaveSql = string.Empty;
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                // Three UNIONed groupings by recipe type. Drug, material and herbal lines are
                // filtered by the drug validity period. Other types except '附加' are filtered by
                // the check/treatment period. '附加' lines are also filtered by the check/treatment
                // period and take their name from D_SUMMARY_INFO.CHARGEITEM. The final ORDER BY
                // sorts the combined result by recipe id.
                strSaveSql = @" SELECT DISTINCT CLINICRECIPEID,REGISTERID,T_USERS.USERNAME AS DOCTOR,OPERATETIME,RECIPETYPE  ,SUM(TOTALMONEY) AS TOTALMONEY,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_MEDORD_MAIN.MEDORDNAME  FROM CLINICPHYSICIANRECIPE LEFT JOIN S_MEDORD_MAIN ON CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID,T_USERS,T_PATIENT_INFO LEFT JOIN S_CHARGE_KIND ON T_PATIENT_INFO.SICKTYPE=S_CHARGE_KIND.CHARGEKINDID  WHERE CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID AND T_USERS.USERID=CLINICPHYSICIANRECIPE.DOCTORID  AND RECIPESTATE=0 AND CLINICPHYSICIANRECIPE.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  AND CLINICPHYSICIANRECIPE.RECIPETYPE IN ('药品费','医材','中草药') AND OPERATETIME >= :YPDATE  GROUP BY CLINICRECIPEID,REGISTERID,T_USERS.USERNAME,OPERATETIME,RECIPETYPE,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_MEDORD_MAIN.MEDORDNAME  UNION ALL  SELECT DISTINCT CLINICRECIPEID,REGISTERID,T_USERS.USERNAME AS DOCTOR,OPERATETIME,RECIPETYPE  ,SUM(TOTALMONEY) AS TOTALMONEY,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_MEDORD_MAIN.MEDORDNAME  FROM CLINICPHYSICIANRECIPE LEFT JOIN S_MEDORD_MAIN ON CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID,T_USERS,T_PATIENT_INFO LEFT JOIN S_CHARGE_KIND ON T_PATIENT_INFO.SICKTYPE=S_CHARGE_KIND.CHARGEKINDID  WHERE CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID2 AND T_USERS.USERID=CLINICPHYSICIANRECIPE.DOCTORID  AND RECIPESTATE=0 AND CLINICPHYSICIANRECIPE.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  AND CLINICPHYSICIANRECIPE.RECIPETYPE NOT IN ('药品费','医材','中草药') AND  CLINICPHYSICIANRECIPE.RECIPETYPE <> '附加'  AND OPERATETIME >= :JZFDATE  GROUP BY CLINICRECIPEID,REGISTERID,T_USERS.USERNAME,OPERATETIME,RECIPETYPE,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_MEDORD_MAIN.MEDORDNAME  UNION ALL  SELECT DISTINCT CLINICRECIPEID,REGISTERID,T_USERS.USERNAME AS DOCTOR,OPERATETIME,RECIPETYPE  ,SUM(TOTALMONEY) AS TOTALMONEY,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,D_SUMMARY_INFO.CHARGEITEM MEDORDNAME  FROM CLINICPHYSICIANRECIPE LEFT JOIN D_SUMMARY_INFO ON CLINICPHYSICIANRECIPE.RECIPECONTENT = D_SUMMARY_INFO.ITEMID,T_USERS,T_PATIENT_INFO LEFT JOIN S_CHARGE_KIND ON T_PATIENT_INFO.SICKTYPE=S_CHARGE_KIND.CHARGEKINDID  WHERE CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID3 AND T_USERS.USERID=CLINICPHYSICIANRECIPE.DOCTORID  AND RECIPESTATE=0 AND CLINICPHYSICIANRECIPE.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  AND CLINICPHYSICIANRECIPE.RECIPETYPE ='附加' AND OPERATETIME >= :JZFDATE3  GROUP BY CLINICRECIPEID,REGISTERID,T_USERS.USERNAME,OPERATETIME,RECIPETYPE,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,OPERATETIME,D_SUMMARY_INFO.CHARGEITEM  ORDER BY CLINICRECIPEID ASC ";
                //药品处方有效期
                string drugEffectPeriod = SystemInfo.SystemConfigs["药品处方有效期"].DefaultValue;
                // Read as a string and converted inline below. A missing key or a non-numeric
                // value makes the method throw, and nothing is returned.
                string checkTreatEffectPeriod = SystemInfo.SystemConfigs["检治费处方有效期"].DefaultValue;
                QueryParameterCollection queryParameter = new QueryParameterCollection(6);
                queryParameter.Add(":DIAGNOSEID", diagnoseID);
                // Drug cutoff: today minus the drug period in days; for example, a period of 7
                // keeps lines written within the last seven days counting from today's midnight.
                queryParameter.Add(":YPDATE", DateTime.Today.AddDays(Convert.ToInt32(drugEffectPeriod) * -1));
                queryParameter.Add(":DIAGNOSEID2", diagnoseID);
                // :JZFDATE and :JZFDATE3 get the same cutoff value. Each UNION branch has its own
                // parameter name, and the diagnose id is bound three times to match.
                queryParameter.Add(":JZFDATE", DateTime.Today.AddDays(Convert.ToInt32(checkTreatEffectPeriod) * -1));
                queryParameter.Add(":DIAGNOSEID3", diagnoseID);
                queryParameter.Add(":JZFDATE3", DateTime.Today.AddDays(Convert.ToInt32(checkTreatEffectPeriod) * -1));
                data.ExecuteDataset(strSaveSql, queryParameter, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
