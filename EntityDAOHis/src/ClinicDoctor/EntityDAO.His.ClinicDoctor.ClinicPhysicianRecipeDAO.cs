/*
 * Reads and updates rows of the CLINICPHYSICIANRECIPE prescription table by building SQL text with
 * named parameters and running it through the class's `data` helper. The read methods return
 * DataSets in which prescription lines are joined to the drug catalog (T_CODEX, T_CODEX_DETAIL),
 * order items (S_MEDORD_MAIN, S_MEDORD_DETAIL), offices, users and patient info. The update
 * methods record who carried out a prescription line and when. The methods share no state other
 * than `data`, so they can be called in any order. Most failures are rethrown as a new exception
 * carrying the original message.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.ClinicDoctor;
using Sylatro.ExceptionManagement;
using System.Data.Common;
using System.Data.SqlClient;
using Sylatro.Framework.Common;

namespace EntityDAO.His.ClinicDoctor
{
    public partial class ClinicPhysicianRecipeDAO : IEntityDAO
    {
        /// <summary>
        /// Returns earlier prescription lines inside a time window as one result built from three
        /// UNION ALL branches. Drug and herbal lines ('药品费', '中草药') are joined to the catalog and
        /// usage table. Treatment, exam, lab and surgery lines are joined to S_MEDORD_MAIN for
        /// their names. Material lines ('医材') are joined to the catalog but not to usage. All
        /// branches use inner joins, so a line with no matching usage, office, catalog, order or
        /// patient row is left out of the result.
        /// </summary>
        public System.Data.DataSet GetBeforeRecipeInfo(string patientname, string DIAGNOSEID, System.DateTime startTime, System.DateTime endTime)
        {
            try
            {
                string sql = string.Empty;
                string strWhere = "";
                System.Data.DataSet ds = new System.Data.DataSet();
                // UNION ALL needs every branch to give the same columns in the same order. The
                // order-based branch therefore fills the catalog columns with constants, such as
                // '次' as UNIT, 1 as CHANGERATIO and 0 as SPEC. Each branch ends with a ^@^ marker
                // that is later replaced by the optional patient filter. The outer ORDER BY groups
                // the rows by prescription and then by line number.
                sql = " SELECT T.* FROM (  SELECT C.*,C.UNITPRICE AS HUnitPrice,C.AMOUNT AS HAMOUNT,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,'' AS OFFICEADDRESS,T_CODEX_DETAIL.TRADENAME AS NAME,  T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.CHANGERATIO,  T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.SPEC,T_CODEX.TOXICITY,C.RECIPECONTENT AS ITEMID,C.TOTALMONEY AS CHARGE,C.COMPAGESID AS UNITECODE,C.TOHAVEMEDICINEFREQUENCY AS CHINESENAME,C.RECIPETYPE AS UNITETYPE  "
                    + "FROM CLINICPHYSICIANRECIPE C,C_MEDUSAGE,T_OFFICE,T_CODEX_DETAIL,T_CODEX,T_PATIENT_INFO TP  "
                    + "WHERE C.RECIPETYPE IN ('药品费','中草药')  AND C.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  AND C.USAGEID = C_MEDUSAGE.USAGEID AND C.EXECOFFICEID = T_OFFICE.OFFICEID  AND TP.DIAGNOSEID = C.DIAGNOSEID  "
                    + "AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME  ^@^  "
                    + "UNION ALL  "
                    + "SELECT C.*,C.UNITPRICE AS HUnitPrice,C.AMOUNT AS HAMOUNT,'' AS MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,D.MEDORDNAME AS NAME,  '' AS SPECS,'' AS PACK,'次' AS UNIT,1 AS CHANGERATIO,  '单位' AS OUTPATIENTUNIT,0 AS SPEC,'' AS TOXICITY,C.RECIPECONTENT AS ITEMID,C.TOTALMONEY AS CHARGE,C.COMPAGESID AS UNITECODE,C.TOHAVEMEDICINEFREQUENCY AS CHINESENAME,C.RECIPETYPE AS UNITETYPE  "
                    + "FROM S_MEDORD_MAIN D,CLINICPHYSICIANRECIPE C,T_OFFICE,T_PATIENT_INFO TP  "
                    + "WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术')  AND D.MEDORDID = C.RECIPECONTENT AND C.EXECOFFICEID = T_OFFICE.OFFICEID  AND TP.DIAGNOSEID = C.DIAGNOSEID  "
                    + "AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME  ^@^  "
                    + "UNION ALL  "
                    + "SELECT C.*,C.UNITPRICE AS HUnitPrice,C.AMOUNT AS HAMOUNT,'' AS MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,'' AS OFFICEADDRESS,T_CODEX_DETAIL.TRADENAME AS NAME,  T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.CHANGERATIO,  T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.SPEC,'' AS TOXICITY,C.RECIPECONTENT AS ITEMID,C.TOTALMONEY AS CHARGE,C.COMPAGESID AS UNITECODE,C.TOHAVEMEDICINEFREQUENCY AS CHINESENAME,C.RECIPETYPE AS UNITETYPE  "
                    + "FROM CLINICPHYSICIANRECIPE C,T_OFFICE,T_CODEX_DETAIL,T_PATIENT_INFO TP  "
                    + "WHERE C.RECIPETYPE = '医材'  AND C.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND C.EXECOFFICEID = T_OFFICE.OFFICEID  AND TP.DIAGNOSEID = C.DIAGNOSEID  "
                    + "AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME  ^@^  "
                    + ") T ORDER BY T.CLINICRECIPEID,T.RECIPELISTNUM ";
                // A patient name takes priority over a diagnose ID. If name is "" and DIAGNOSEID
                // is "D1", the filter becomes the DIAGNOSEID clause. If both are given, only the
                // name is used. If both are "", no extra filter is added and only the time window
                // applies. A null name is not equal to "", so it selects the name clause.
                if (patientname != "")
                {
                   
                    strWhere = "AND TP.PATIENTNAME =:PATIENTNAME";

                }
                else if (DIAGNOSEID != "")
                {
                   
                    strWhere = "AND TP.DIAGNOSEID =:DIAGNOSEID";
                }

                // Replace substitutes every ^@^ marker, so all three branches get the same filter.
                // The spaces around each marker keep the filter separate from the SQL before and
                // after it.
                sql = sql.Replace("^@^", strWhere);
                // Every branch refers to :STARTTIME and :ENDTIME. The name and diagnose parameters
                // are both added whatever filter was chosen, and the SQL text uses at most one of
                // them.
                QueryParameterCollection para = new QueryParameterCollection(3);
                para.Add(":STARTTIME", startTime);
                para.Add(":ENDTIME", endTime);
                para.Add(":PATIENTNAME", patientname);
                para.Add(":DIAGNOSEID", DIAGNOSEID);

                // The rows are loaded into the local DataSet created above, which is then
                // returned.
                data.ExecuteDataset(sql, para, ds);
                return ds;

            }
            catch (System.Exception ex)
            {
                // Wraps the failure and keeps the original exception as the inner exception.
                throw new System.Exception(ex.Message, ex);
            }
           
			
        }

        /// <summary>
        /// 根据医生处方ID获取处方明细数据集
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="clinicRecipeId">处方ID</param>
        /// <returns></returns>
        public DataSet GetBeforeRecipeInfoByclinicRecipeId(string clinicRecipeId, string type)
        {
            // Returns the lines of one prescription that have exactly the given RECIPETYPE. All
            // joins are LEFT JOIN, so a line is still returned when its catalog, order, office,
            // usage or doctor row is missing; those columns are then null.
            try
            {
                string sql = string.Empty;
                // The result goes into the typed ClinicPhysicianRecipeData set, under the table
                // name "CLINICPHYSICIANRECIPE" given to ExecuteDataset below.
                EntityData.His.ClinicDoctor.ClinicPhysicianRecipeData ds = new ClinicPhysicianRecipeData();

                // The CASE on RECIPETYPE takes the order name (MEDORDNAME) for treatment, exam,
                // lab, surgery and additional ('附加') lines and the trade name otherwise. For the
                // same types it sets UNIT to '次'. T1 joins each catalog detail row to its parent
                // T_CODEX row so that toxicity, class and antibacterial level are available for
                // each detail number.
                sql = " SELECT C.*,C.UNITPRICE AS HUnitPrice,C.AMOUNT AS HAMOUNT,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,  CASE C.RECIPETYPE WHEN '治疗' THEN MEDORDNAME  WHEN '检查' THEN MEDORDNAME  WHEN '化验' THEN MEDORDNAME  WHEN '手术' THEN MEDORDNAME  WHEN '附加' THEN MEDORDNAME  ELSE TRADENAME END AS NAME,  T1.SPECS,T1.PACK,  CASE C.RECIPETYPE WHEN '治疗' THEN '次'  WHEN '检查' THEN '次'  WHEN '化验' THEN '次'  WHEN '手术' THEN '次'  WHEN '附加' THEN '次'  ELSE T1.UNIT END AS UNIT,  T1.CHANGERATIO,  T1.OUTPATIENTUNIT,T1.SPEC,0 AS TIMES,T1.TOXICITY,T1.RETAILPRICE,T1.ANTIBACTERIALLEVEL, C.RECIPECONTENT AS ITEMID,C.TOTALMONEY AS CHARGE,C.COMPAGESID AS UNITECODE, C.TOHAVEMEDICINEFREQUENCY AS CHINESENAME,C.RECIPETYPE AS UNITETYPE,u.USERNAME,T1.DOSAGETYPE,T1.ISSPLIT,T1.LEECHDOMCLASS,T1.ANTIBACTERIALLEVEL,T1.STOPFLAG "
                           + " FROM CLINICPHYSICIANRECIPE C LEFT JOIN C_MEDUSAGE ON C.USAGEID = C_MEDUSAGE.USAGEID "
                           + " LEFT JOIN T_OFFICE ON C.EXECOFFICEID = T_OFFICE.OFFICEID "
                           + " LEFT JOIN (SELECT TRADENAME,SPECS,PACK,UNIT,CHANGERATIO,OUTPATIENTUNIT,SPEC,TOXICITY,RETAILPRICE,DOSAGETYPE,SPLITTYPE AS ISSPLIT,LEECHDOMDETAILNO,LEECHDOMCLASS,ANTIBACTERIALLEVEL,T_CODEX_DETAIL.STOPFLAG FROM T_CODEX_DETAIL,T_CODEX  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO)T1  ON C.RECIPECONTENT = T1.LEECHDOMDETAILNO "
                           + " LEFT JOIN S_MEDORD_MAIN D ON D.MEDORDID = C.RECIPECONTENT "
                           + " LEFT JOIN T_USERS U ON U.USERID = C.DOCTORID "
                           + " WHERE C.CLINICRECIPEID=:clinicRecipeId AND C.RECIPETYPE =:type ";
               
                QueryParameterCollection para = new QueryParameterCollection(2);
                para.Add(":clinicRecipeId", clinicRecipeId);
                para.Add(":type", type);
                // ORDER BY is added after the WHERE clause. Any condition added to this query must
                // come before this line.
                sql += " ORDER BY C.CLINICRECIPEID,C.RECIPELISTNUM ";
                data.ExecuteDataset(sql, para, ds, "CLINICPHYSICIANRECIPE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 更新处方执行人
        /// </summary>
        /// <param name="clinicrecipeid">处方ID</param>
        /// <param name="num">流水号</param>
        /// <param name="ExeDoctorid">执行人ID</param>
        public void UpdateClinicRecpieExeDoctorid(string clinicrecipeid,string num,string ExeDoctorid)
        {
            // Stamps the executor and the current time on the single line found by prescription ID
            // and line number. If no row matches, nothing is updated and no error is raised.
            try
            {
                // The execution time comes from the clock of the machine running this code, not
                // from the database server.
                DateTime date = DateTime.Now;
                string sql = string.Empty;
                sql = " UPDATE CLINICPHYSICIANRECIPE SET " 
                    + " EXEDOCTORID=@EXEDOCTORID,EXEOPERATETIME=@EXEOPERATETIME WHERE CLINICRECIPEID=@CLINICRECIPEID AND RECIPELISTNUM =@RECIPELISTNUM ";
                // This update uses @-prefixed placeholders, while the queries above use
                // colon-prefixed ones. Each name added here must match its placeholder in the SQL
                // text.
                QueryParameterCollection  para =new QueryParameterCollection (4);
                para.Add("@CLINICRECIPEID",clinicrecipeid);
                para.Add("@RECIPELISTNUM", num);
                para.Add("@EXEDOCTORID", ExeDoctorid);
                para.Add("@EXEOPERATETIME", date);
               
                data.ExecuteNonQuery(sql, para);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

        }

        #region 发送护士站静配备药

        /// <summary>
        /// 根据处方ID、处方明细ID 及执行科室ID 更新处方执行人
        /// </summary>
        /// <param name="clinicrecipeid">处方ID</param>
        /// <param name="num">处方明细ID</param>
        /// <param name="ExeDoctorid">处方执行人ID</param>    
        /// <param name="strOfficeID">处方执行科室ID</param>
        /// <param name="isCancel">是否是撤销</param>
        public void UpdateClinicRecpieExeDoctoridByRecipeIDAndOfficeID(string clinicrecipeid, string num,
            string ExeDoctorid, string strOfficeID, bool isCancel)
        {
            // Sets the executor for lines that belong to one executing office. An empty line
            // number updates every line of the prescription for that office; any other value
            // updates only that one line.
            try
            {
                // On a cancel, date stays null and is passed as the execution time, while the
                // executor ID is still written. Otherwise the current time is stamped.
                DateTime? date = null;
                //没有取消发送，可以更新执行时间
                QueryParameterCollection para = null;

                if (!isCancel)
                {
                    date = DateTime.Now;
                }

                string sql = string.Empty;
                // Only the exact empty string selects the whole-prescription update. A null num
                // goes to the single-line branch.
                if (num == "")
                {
                    // The office condition limits the update to lines executed by strOfficeID.
                    // Lines of the same prescription sent to other offices are left unchanged.
                    sql = " UPDATE CLINICPHYSICIANRECIPE SET " +
                        " EXEDOCTORID=@EXEDOCTORID,EXEOPERATETIME=@EXEOPERATETIME WHERE CLINICRECIPEID=@CLINICRECIPEID and EXECOFFICEID=@EXECOFFICEID ";
                    para = new QueryParameterCollection(4);
                    para.Add("@EXEDOCTORID", ExeDoctorid);
                    para.Add("@EXEOPERATETIME", date);
                    para.Add("@CLINICRECIPEID", clinicrecipeid);
                    para.Add("@EXECOFFICEID", strOfficeID);

                }
                else
                {
                    // Adds RECIPELISTNUM to the whole-prescription WHERE clause, so at most the
                    // lines with that number for this prescription and office are changed.
                    sql = " UPDATE CLINICPHYSICIANRECIPE SET " +
                    " EXEDOCTORID=@EXEDOCTORID,EXEOPERATETIME=@EXEOPERATETIME WHERE CLINICRECIPEID=@CLINICRECIPEID and EXECOFFICEID=@EXECOFFICEID AND RECIPELISTNUM =@RECIPELISTNUM ";
                    para = new QueryParameterCollection(5);
                    para.Add("@EXEDOCTORID", ExeDoctorid);
                    para.Add("@EXEOPERATETIME", date);
                    para.Add("@CLINICRECIPEID", clinicrecipeid);
                    para.Add("@EXECOFFICEID", strOfficeID);
                    para.Add("@RECIPELISTNUM", num);
                }


                data.ExecuteNonQuery(sql, para);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据诊断ID获取药品发送明细
        /// </summary>
        /// <param name="diagnoseID">诊断ID</param>
        /// <param name="exeofficeID">执行科室ID</param>
        /// <param name="type">类型（1:门诊2：住院）</param>
        /// <returns></returns>
        public DataSet FindRecipeDetailByDiagnoseID(string diagnoseID, string exeofficeID, string type)
        {
            // Returns the pending lines (RECIPESTATE = 0) of one diagnosis that are still inside
            // their validity period. Type "1" returns drug lines only, with current stock. Any
            // other type value returns drug lines, order-based charge items and additional items
            // together.
            string sql = string.Empty;
            DataSet dst = new DataSet();
            try
            {
                QueryParameterCollection para = new QueryParameterCollection(4);

                // Both settings are day counts read by key: one for drug prescriptions and one for
                // exam and treatment fee prescriptions. Convert.ToInt32 runs later, inside the try
                // block, so a value that is not a number fails there and is rethrown as
                // LogonException.
                string strWhere = Sylatro.Framework.Common.SystemInfo.SystemConfigs["药品处方有效期"].DefaultValue;
                string jzfWhere = Sylatro.Framework.Common.SystemInfo.SystemConfigs["检治费处方有效期"].DefaultValue;

                // Only the exact string "1" selects the drug-only query. Every other value, not
                // only "2", goes to the three-part union below.
                if (type == "1")
                {
                    // An empty exeofficeID drops the office condition, so lines from every
                    // executing office are returned. A null value is not equal to string.Empty, so
                    // it takes the filtered branch.
                    if (exeofficeID != string.Empty)
                    {
                        // AMOUNT is the per-dose amount times DOSECOUNT. Stock comes from a LEFT
                        // JOIN on the executing store and drug number, so STOCK is null when that
                        // store has no storage row. PITCHON is the constant 'TRUE' for every row.
                        sql = "SELECT CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT * CLINICPHYSICIANRECIPE.DOSECOUNT as AMOUNT,"
                              + "CLINICPHYSICIANRECIPE.TOTALMONEY,CLINICPHYSICIANRECIPE.*,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX.LEECHDOMCLASS AS SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,CLINICPHYSICIANRECIPE.RECIPECONTENT AS ITEMID,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TOPRETAILPRICE,T_PATIENT_INFO.*,'TRUE' AS PITCHON,T_COUNT_STORAGE.AMOUNT AS STOCK "
                              + "FROM T_CODEX,T_CODEX_DETAIL,T_OFFICE,T_PATIENT_INFO,CLINICPHYSICIANRECIPE "
                              + "LEFT JOIN T_COUNT_STORAGE ON CLINICPHYSICIANRECIPE.EXECOFFICEID = T_COUNT_STORAGE.DRUGSTOREID AND CLINICPHYSICIANRECIPE.RECIPECONTENT = T_COUNT_STORAGE.LEECHDOMNO "
                              + "WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                              + "AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID AND CLINICPHYSICIANRECIPE.EXECOFFICEID = :EXEOFFICEID "
                              + "AND T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID "
                              + "AND RECIPESTATE = 0 and OPERATETIME >= :YPDATE ";
                        para.Add(":EXEOFFICEID", exeofficeID);
                        para.Add(":DIAGNOSEID", diagnoseID);
                        // DateTime.Today is midnight. If the setting is 3, :YPDATE is midnight
                        // three days ago, and only lines with OPERATETIME at or after that moment
                        // are returned.
                        para.Add(":YPDATE", System.DateTime.Today.AddDays(Convert.ToInt32(strWhere) * -1));
                    }
                    else
                    {
                        // Same as the office-filtered query above, without the EXECOFFICEID
                        // condition.
                        sql = "SELECT CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT * CLINICPHYSICIANRECIPE.DOSECOUNT as AMOUNT,"
                        + "CLINICPHYSICIANRECIPE.TOTALMONEY,CLINICPHYSICIANRECIPE.*,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX.LEECHDOMCLASS AS SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,CLINICPHYSICIANRECIPE.RECIPECONTENT AS ITEMID,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TOPRETAILPRICE,T_PATIENT_INFO.*,'TRUE' AS PITCHON,T_COUNT_STORAGE.AMOUNT AS STOCK "
                        + "FROM T_CODEX,T_CODEX_DETAIL,T_OFFICE,T_PATIENT_INFO,CLINICPHYSICIANRECIPE "
                        + "LEFT JOIN T_COUNT_STORAGE ON CLINICPHYSICIANRECIPE.EXECOFFICEID = T_COUNT_STORAGE.DRUGSTOREID AND CLINICPHYSICIANRECIPE.RECIPECONTENT = T_COUNT_STORAGE.LEECHDOMNO "
                        + "WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                        + "AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID "
                        + "AND T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID "
                        + "AND RECIPESTATE = 0 and OPERATETIME >= :YPDATE";
                        para.Add(":DIAGNOSEID", diagnoseID);
                        para.Add(":YPDATE", System.DateTime.Today.AddDays(Convert.ToInt32(strWhere) * -1));
                    }
                }
                else
                {
                    if (exeofficeID != string.Empty)
                    {
                        // The three branches must list matching columns for UNION ALL. Drug lines
                        // use the :YPDATE cutoff. Order-based lines (not '附加') are expanded into
                        // one row per S_MEDORD_DETAIL item: if a line orders 2, a detail amount is
                        // 3 and its unit price is 5, then AMOUNT is 6 and TOTALMONEY is 30.
                        // Additional ('附加') lines match D_SUMMARY_INFO directly, and TOTALMONEY is
                        // the line's unit price times its amount. The last two branches use the
                        // :JZFDATE cutoff.
                        sql = "SELECT CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT * CLINICPHYSICIANRECIPE.DOSECOUNT as AMOUNT,"
                              + "CLINICPHYSICIANRECIPE.TOTALMONEY,CLINICPHYSICIANRECIPE.*,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX.LEECHDOMCLASS AS SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,"
                              + "CLINICPHYSICIANRECIPE.RECIPECONTENT AS ITEMID,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.OUTPATIENTUNIT,"
                              + "T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TOPRETAILPRICE,T_PATIENT_INFO.*,'true' AS PITCHON,CLINICPHYSICIANRECIPE.RECIPECONTENT,'' as MEDORDNAME "
                              + "FROM CLINICPHYSICIANRECIPE,T_CODEX,T_CODEX_DETAIL,T_OFFICE,T_PATIENT_INFO "
                              + "WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                              + "AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID AND CLINICPHYSICIANRECIPE.EXECOFFICEID = :EXEOFFICEID "
                              + "AND T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID "
                              + "AND RECIPESTATE = 0 and OPERATETIME >= :YPDATE "
                              + "UNION ALL "
                              + "SELECT D_SUMMARY_INFO.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT * S_MEDORD_DETAIL.AMOUNT AS AMOUNT,D_SUMMARY_INFO.UNITPRICE * CLINICPHYSICIANRECIPE.AMOUNT * S_MEDORD_DETAIL.AMOUNT AS TOTALMONEY,CLINICPHYSICIANRECIPE.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.SUMMARY,"
                              + "T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID,'' AS SPECS,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,'' AS OUTPATIENTUNIT,1 AS CHANGERATIO,'' AS PACK,T_CLINICINVOICEITEM.INVOICEITEM,0 AS TOPRETAILPRICE,T_PATIENT_INFO.*,'true' AS PITCHON,CLINICPHYSICIANRECIPE.RECIPECONTENT,S_MEDORD_MAIN.MEDORDNAME "
                              + "FROM CLINICPHYSICIANRECIPE,D_SUMMARY_INFO,T_OFFICE,T_PATIENT_INFO,S_MEDORD_DETAIL,T_CLINICINVOICEITEM,S_MEDORD_MAIN "
                              + "WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_DETAIL.MEDORDID AND S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                              + "AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID AND CLINICPHYSICIANRECIPE.EXECOFFICEID = :EXEOFFICEID2 "
                              + "AND T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID2 AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID "
                              + "AND RECIPESTATE = 0 AND CLINICPHYSICIANRECIPE.RECIPETYPE <> '附加' AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID "
                              + "and OPERATETIME >= :JZFDATE AND CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID "
                              + "UNION ALL  "
                              + "SELECT CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT AS AMOUNT,CLINICPHYSICIANRECIPE.UNITPRICE * CLINICPHYSICIANRECIPE.AMOUNT AS TOTALMONEY,CLINICPHYSICIANRECIPE.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.SUMMARY,"
                              + "T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID,'' AS SPECS,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,'' AS OUTPATIENTUNIT,1 AS CHANGERATIO,'' AS PACK,T_CLINICINVOICEITEM.INVOICEITEM,0 AS TOPRETAILPRICE,T_PATIENT_INFO.*,'true' AS PITCHON,CLINICPHYSICIANRECIPE.RECIPECONTENT,'' as MEDORDNAME  "
                              + "FROM CLINICPHYSICIANRECIPE,D_SUMMARY_INFO,T_OFFICE,T_PATIENT_INFO,T_CLINICINVOICEITEM  "
                              + "WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = D_SUMMARY_INFO.ITEMID  "
                              + "AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID  "
                              + "AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID AND RECIPESTATE = 0  "
                              + "AND CLINICPHYSICIANRECIPE.RECIPETYPE = '附加' AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID  "
                              + "AND CLINICPHYSICIANRECIPE.EXECOFFICEID = :EXEOFFICEID2 AND T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID2  "
                              + "and OPERATETIME >= :JZFDATE";
                        // The second and third branches use their own names (EXEOFFICEID2,
                        // DIAGNOSEID2) bound to the same values, and each cutoff is computed from
                        // its own setting.
                        para.Add(":EXEOFFICEID", exeofficeID);
                        para.Add(":DIAGNOSEID", diagnoseID);
                        para.Add(":YPDATE", System.DateTime.Today.AddDays(Convert.ToInt32(strWhere) * -1));
                        para.Add(":EXEOFFICEID2", exeofficeID);
                        para.Add(":DIAGNOSEID2", diagnoseID);
                        para.Add(":JZFDATE", System.DateTime.Today.AddDays(Convert.ToInt32(jzfWhere) * -1));
                    }
                    else
                    {
                        // Same three-branch union as above without any office condition. The third
                        // branch still limits rows to the diagnosis through :DIAGNOSEID2.
                        sql = "SELECT CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT * CLINICPHYSICIANRECIPE.DOSECOUNT as AMOUNT,"
                             + "CLINICPHYSICIANRECIPE.TOTALMONEY,CLINICPHYSICIANRECIPE.*,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX.LEECHDOMCLASS AS SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,"
                             + "CLINICPHYSICIANRECIPE.RECIPECONTENT AS ITEMID,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.OUTPATIENTUNIT,"
                             + "T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TOPRETAILPRICE,T_PATIENT_INFO.*,'true' AS PITCHON,CLINICPHYSICIANRECIPE.RECIPECONTENT,'' as MEDORDNAME "
                             + "FROM CLINICPHYSICIANRECIPE,T_CODEX,T_CODEX_DETAIL,T_OFFICE,T_PATIENT_INFO "
                             + "WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "
                             + "AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID "
                             + "AND T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID "
                             + "AND RECIPESTATE = 0 and OPERATETIME >= :YPDATE  "
                             + "UNION ALL "
                             + "SELECT D_SUMMARY_INFO.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT * S_MEDORD_DETAIL.AMOUNT AS AMOUNT,D_SUMMARY_INFO.UNITPRICE * CLINICPHYSICIANRECIPE.AMOUNT * S_MEDORD_DETAIL.AMOUNT AS TOTALMONEY,CLINICPHYSICIANRECIPE.*,D_SUMMARY_INFO.CHARGEITEM,"
                             + "D_SUMMARY_INFO.SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID,'' AS SPECS,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,'' AS OUTPATIENTUNIT,1 AS CHANGERATIO,'' AS PACK,T_CLINICINVOICEITEM.INVOICEITEM,0 AS TOPRETAILPRICE,"
                             + "T_PATIENT_INFO.*,'true' AS PITCHON,CLINICPHYSICIANRECIPE.RECIPECONTENT,S_MEDORD_MAIN.MEDORDNAME "
                             + "FROM CLINICPHYSICIANRECIPE,D_SUMMARY_INFO,T_OFFICE,T_PATIENT_INFO,S_MEDORD_DETAIL,T_CLINICINVOICEITEM,S_MEDORD_MAIN "
                             + "WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_DETAIL.MEDORDID AND S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                             + "AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID "
                             + "AND T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID2 AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID "
                             + "AND RECIPESTATE = 0 AND CLINICPHYSICIANRECIPE.RECIPETYPE <> '附加' AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID "
                             + "and OPERATETIME >= :JZFDATE AND CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID  "
                             + "UNION ALL  "
                             + "SELECT CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT AS AMOUNT,CLINICPHYSICIANRECIPE.UNITPRICE * CLINICPHYSICIANRECIPE.AMOUNT AS TOTALMONEY,CLINICPHYSICIANRECIPE.*,D_SUMMARY_INFO.CHARGEITEM,"
                             + "D_SUMMARY_INFO.SUMMARY,T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID,'' AS SPECS,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,'' AS OUTPATIENTUNIT,1 AS CHANGERATIO,'' AS PACK,T_CLINICINVOICEITEM.INVOICEITEM,0 AS TOPRETAILPRICE,T_PATIENT_INFO.*,'true' AS PITCHON,CLINICPHYSICIANRECIPE.RECIPECONTENT,'' as MEDORDNAME  "
                             + "FROM CLINICPHYSICIANRECIPE,D_SUMMARY_INFO,T_OFFICE,T_PATIENT_INFO,T_CLINICINVOICEITEM  "
                             + "WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = D_SUMMARY_INFO.ITEMID  "
                             + "AND T_OFFICE.OFFICEID = CLINICPHYSICIANRECIPE.EXECOFFICEID  "
                             + "AND T_PATIENT_INFO.DIAGNOSEID = CLINICPHYSICIANRECIPE.DIAGNOSEID AND RECIPESTATE = 0  "
                             + "AND CLINICPHYSICIANRECIPE.RECIPETYPE = '附加' AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID  "
                             + "AND T_PATIENT_INFO.DIAGNOSEID=:DIAGNOSEID2 " +
                              "and OPERATETIME >= :JZFDATE";
                        // Only the diagnosis and the two date cutoffs are bound, because none of
                        // the branches here refers to an office placeholder.
                        para.Add(":DIAGNOSEID", diagnoseID);
                        para.Add(":YPDATE", System.DateTime.Today.AddDays(Convert.ToInt32(strWhere) * -1));
                        para.Add(":DIAGNOSEID2", diagnoseID);
                        para.Add(":JZFDATE", System.DateTime.Today.AddDays(Convert.ToInt32(jzfWhere) * -1));
                    }
                }

                // Whatever branch was chosen, the SQL text and its parameter set are built
                // together, and the rows are loaded into dst.
                data.ExecuteDataset(sql, para, dst);
                return dst;
            }
            catch (Exception ex)
            {
                // Any failure in this method, including a bad setting value, is rethrown as
                // LogonException with the original exception attached.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
