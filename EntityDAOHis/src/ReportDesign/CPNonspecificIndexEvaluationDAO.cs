/*
 * Builds a three-column report table of clinical-pathway indicators for hospital discharges in a
 * date window, optionally narrowed to one condition and one office. The single method normalizes
 * the dates, loads admission data from CPClinicalPathCaseByCaseDAO for readmission checks, and
 * builds two reusable SQL join-and-filter fragments: one for stays that completed a pathway and
 * one for stays that never entered one. It then runs a fixed sequence of scalar and dataset
 * queries that all share one parameter collection, and appends unnumbered section-header rows and
 * numbered result rows (1 to 33) in a fixed order. Readmission counts are worked out in memory by
 * filtering the loaded admission table per discharged stay. Any failure inside the main try block
 * is rethrown wrapped, so callers get no partial table.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 病种非特异性指标分析
    /// </summary>
    public class CPNonspecificIndexEvaluationDAO
    {
        /// <summary>
        /// Data access used for every query in this class; it is also handed to
        /// CPClinicalPathCaseByCaseDAO to load the admission data for readmission checks.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="data"></param>
        public CPNonspecificIndexEvaluationDAO(IDataAccess data)
        {
            // Stored as given with no null check, so a null here only shows up when the first
            // query runs.
            this.data = data;
        }

        /// <summary>
        /// 获取病种非特异性指标分析报表对象集合
        /// </summary>
        /// <param name="diseasName">病种名称</param>
        /// <param name="officeName">科室名称</param>
        /// <param name="startDate">出院开始时间</param>
        /// <param name="endDate">出院结束时间</param>
        /// <returns>报表对象集合</returns>
        public DataTable GetStatementsSet(string diseasName, string officeName,DateTime startDate,DateTime endDate)
        {
            // Truncates the start to midnight; for example, a start of 14:20 on some day becomes
            // 00:00 that same day.
            startDate = Convert.ToDateTime(startDate.ToString("yyyy-MM-dd 00:00:00"));
            // Moves the end to midnight of the following day, so the `<=` comparisons in the
            // queries cover the whole chosen end day; an end of 09:00 on day D becomes 00:00 on
            // day D+1.
            endDate = Convert.ToDateTime(endDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));
            DataTable dt = new DataTable();
            // All three columns are untyped (string). CPINDEX holds the row number, or is blank on
            // section headers; EVALUATIONINDEX holds the label; INDEXRESULT holds the value as
            // text.
            dt.Columns.Add("CPINDEX");
            dt.Columns.Add("EVALUATIONINDEX");
            dt.Columns.Add("INDEXRESULT");
            // obj1, obj2 and p are scratch values reused by metric after metric; each metric
            // overwrites them before reading them, so the order of statements below matters.
            object obj1 = 0;
            object obj2 = 0;
            string strSql = "";
            object p = 0;
            DataSet ds = new DataSet();
            // Runs before the try block, so a failure while loading this admission data is not
            // wrapped like the later ones. Its first table must have INHOSID, CURRENTINHOSMARK and
            // ENTERHOSDATE columns for the readmission filters below.
            DataSet reDt = new CPClinicalPathCaseByCaseDAO(data).GetOutAndInHosAgeinData(startDate, endDate);

            try
            {
                // One parameter collection is shared by every query; each filter parameter is
                // added at most once, even though both SQL fragments refer to it by name.
                Sylatro.Data.QueryParameterCollection paras = new Sylatro.Data.QueryParameterCollection(2);
                paras.Add("@STARTDATETEMP", startDate);
                paras.Add("@ENDDATETEMP", endDate);
                string centerBase = "";

                // The disease argument is matched against the CONDITIONID column and the office
                // argument against OFFICEID. An empty or null argument adds no clause and no
                // parameter, so that filter is skipped.
                if (!string.IsNullOrEmpty(diseasName))
                {
                    centerBase = centerBase + " and M.CONDITIONID = @CONDITIONID";
                    paras.Add("@CONDITIONID", diseasName);
                }
                if (!string.IsNullOrEmpty(officeName))
                {
                    centerBase = centerBase + " and D.OFFICEID = @OFFICEID";
                    paras.Add("@OFFICEID", officeName);
                }
                // Same filters written for the aliases of the not-on-pathway joins (CPO and O). No
                // parameters are added here because @CONDITIONID and @OFFICEID already exist when
                // these clauses apply.
                string centerBase1 = "";
                if (!string.IsNullOrEmpty(diseasName))
                {
                    centerBase1 = centerBase1 + " and CPO.CONDITIONID = @CONDITIONID";
                }
                if (!string.IsNullOrEmpty(officeName))
                {
                    centerBase1 = centerBase1 + " and O.OFFICEID = @OFFICEID";
                }
                //入径且完成的患者
                string SqlHasIn = " CP_PATIENTSCLINICAL A inner join CP_DISCHARGESTANDARD B ON A.CLINICALPATHID=B.CLINICALPATHID " +
                                         " inner join CP_PATIENTSVARIATION PA on PA.PATIENTSCLINICALID=A.PATIENTSCLINICALID " +
                                         " inner join E_PATHOLOGICALFIRSTPAGE EPG ON " +
                                         " A.INHOSID=EPG.INHOSID AND A.CURRENTINHOSMARK=EPG.CURRENTINHOSMARK" +
                                         " inner join H_LEAVEHOS_RECORD HLR ON EPG.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND EPG.INHOSID=HLR.INHOSID " +
                                             " inner join CP_CLINICALPATH D on D.CLINICALPATHID=A.CLINICALPATHID inner join CP_CONDITIONINFO M on M.CLINICALPATHID=D.CLINICALPATHID";
                // Completed-pathway filter: discharge date in the normalized window and a
                // discharge standard OUTHOSTYPE equal to one of the three listed values.
                string strOutWhere = " EPG.LEAVEHOSDATE >= @STARTDATETEMP AND EPG.LEAVEHOSDATE <= @ENDDATETEMP  AND (B.OUTHOSTYPE='正常出径' or B.OUTHOSTYPE='正变异' or B.OUTHOSTYPE='负变异') ";
                //未入径患者
                string SqlNotIn = " E_PATHOLOGICALFIRSTPAGE EPG inner join H_LEAVEHOS_RECORD HLR ON EPG.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK AND EPG.INHOSID=HLR.INHOSID" +
                " inner join T_OFFICE O ON HLR.INHOSOFFICEID=O.OFFICEID inner join CP_CONDITIONINFO CPO ON EPG.INHOSDIAGNOSENO= CPO.ICDCODE ";
                // Leaves out stays whose leave record BESPEAKID is 'CP'; the on-pathway counts
                // further down select exactly those stays with BESPEAKID='CP'.
                string SqlNotIn2 = " EPG.LEAVEHOSDATE >= @STARTDATETEMP AND EPG.LEAVEHOSDATE <= @ENDDATETEMP and HLR.BESPEAKID<>'CP' AND CPO.ICDCODE is not null AND CPO.ICDCODE<>''";

                // Section header rows leave CPINDEX and INDEXRESULT blank, so readers of the table
                // can tell them apart from numbered result rows.
                DataRow dr0 = dt.NewRow();
                dr0["CPINDEX"] = "";
                dr0["EVALUATIONINDEX"] = "一、效率指标（只统计完成路径的患者）";
                dr0["INDEXRESULT"] = "";
                dt.Rows.Add(dr0);

                //出院者总床日（天）
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where   " + strOutWhere + "  and EPG.INHOSID <>''" + centerBase;
                p = data.ExecuteScalar(strSql, paras);
                // `p + ""` turns both null and DBNull into an empty string, so a query that
                // returns no value is recorded as 0. The same idiom follows most scalar queries
                // below.
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
            
                DataRow dr1 = dt.NewRow();
                dr1["CPINDEX"] = "1";
                dr1["EVALUATIONINDEX"] = "出院者占用总床日数（床.日）";
                dr1["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr1);

                //出院患者（术前住院日总和）/手术患者数
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where  " + strOutWhere + " and EPG.INHOSID <>''  AND EPG.OPSTIMES <> '' and EPG.OPSTIMES <> '0' " + centerBase;
                // Surgery count: OPSTIMES must be neither '' nor '0'; in SQL these `<>` tests also
                // leave out NULL values.
                obj1 = data.ExecuteScalar(strSql, paras);//手术人数

                // Stacks the five surgery date columns OPSDATE_0 to OPSDATE_4 with UNION ALL and
                // takes the earliest date for each stay. Each stay adds that date's day number
                // minus its admission day number plus one. Example: admitted on day 10 with first
                // surgery on day 13 gives 13 - 10 + 1 = 4 days.
                strSql = "select SUM(days(date(OPSDATE_0))-days(date(ENTERHOSDATE))+1) from (  SELECT MIN (OPSDATE_0) AS OPSDATE_0,INHOSID,currentinhosmark,ENTERHOSDATE FROM  ( SELECT EPG.INHOSID,EPG.currentinhosmark,EPG.OPSDATE_0 AS OPSDATE_0,EPG.ENTERHOSDATE FROM " + SqlHasIn + " where " + strOutWhere + centerBase + " AND EPG.OPSTIMES <> '' AND EPG.OPSTIMES<>'0'  AND EPG.OPSDATE_0 IS NOT NULL   union all  SELECT EPG.INHOSID,EPG.currentinhosmark,EPG.OPSDATE_1 AS OPSDATE_0,EPG.ENTERHOSDATE FROM " + SqlHasIn + " where " + strOutWhere + centerBase + " AND EPG.OPSTIMES <> '' AND EPG.OPSTIMES<>'0'  AND EPG.OPSDATE_1 IS NOT NULL   union all  SELECT EPG.INHOSID,EPG.currentinhosmark,EPG.OPSDATE_2 AS OPSDATE_0,EPG.ENTERHOSDATE FROM " + SqlHasIn + " where " + strOutWhere + centerBase + " AND EPG.OPSTIMES <> '' AND EPG.OPSTIMES<>'0'  AND EPG.OPSDATE_2 IS NOT NULL   union all  SELECT EPG.INHOSID,EPG.currentinhosmark,EPG.OPSDATE_3 AS OPSDATE_0,EPG.ENTERHOSDATE FROM " + SqlHasIn + " where " + strOutWhere + centerBase + " AND EPG.OPSTIMES <> '' AND EPG.OPSTIMES<>'0'  AND EPG.OPSDATE_3 IS NOT NULL   union all  SELECT EPG.INHOSID,EPG.currentinhosmark,EPG.OPSDATE_4 AS OPSDATE_0,EPG.ENTERHOSDATE FROM " + SqlHasIn + " where " + strOutWhere + centerBase + " AND EPG.OPSTIMES <> '' AND EPG.OPSTIMES<>'0'  AND EPG.OPSDATE_4 IS NOT NULL ) as TA GROUP BY INHOSID,currentinhosmark,ENTERHOSDATE ) AS TB";
                obj2 = data.ExecuteScalar(strSql, paras);

                // Divides only when the surgery count is positive, which avoids a divide by zero;
                // a null day total counts as 0. Example: 45 days over 10 patients gives 4.5, which
                // DecimalRound.Round then rounds to 0 decimal places.
                if (!string.IsNullOrEmpty(obj1 + "") && Convert.ToDouble(obj1) > 0)
                {
                    p = DecimalRound.Round(Convert.ToDecimal(string.IsNullOrEmpty(obj2 + "") ? 0 : obj2) / Convert.ToDecimal(obj1), 0);
                }
                else
                {
                    p = 0;
                }
                DataRow dr2 = dt.NewRow();
                dr2["CPINDEX"] = "2";
                dr2["EVALUATIONINDEX"] = "手术病人术前平均住院日（天）";
                dr2["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr2);


                DataRow dr3 = dt.NewRow();
                dr3["CPINDEX"] = "";
                dr3["EVALUATIONINDEX"] = "二、效果指标（只统计完成路径的患者）";
                dr3["INDEXRESULT"] = "";
                dt.Rows.Add(dr3);

                // Effect counts compare the first discharge-condition column LEAVEHOSSCENE_0 with
                // fixed label values; only exact matches are counted.
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where  " + strOutWhere + centerBase + " AND EPG.LEAVEHOSSCENE_0 = '死亡' ";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                
                DataRow dr31 = dt.NewRow();
                dr31["CPINDEX"] = "3";
                dr31["EVALUATIONINDEX"] = "死亡人数（人）";
                dr31["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr31);

                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where  " + strOutWhere + centerBase + " AND EPG.LEAVEHOSSCENE_0 is not null AND  EPG.LEAVEHOSSCENE_0<>'' AND EPG.LEAVEHOSSCENE_0 = '治愈' ";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
               
                DataRow dr32 = dt.NewRow();
                dr32["CPINDEX"] = "4";
                dr32["EVALUATIONINDEX"] = "治愈人数（人）";
                dr32["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr32);

                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where  " + strOutWhere + centerBase + " AND EPG.LEAVEHOSSCENE_0 is not null AND  EPG.LEAVEHOSSCENE_0<>'' AND EPG.LEAVEHOSSCENE_0 = '好转' ";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                
                DataRow dr33 = dt.NewRow();
                dr33["CPINDEX"] = "5";
                dr33["EVALUATIONINDEX"] = "好转人数（人）";
                dr33["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr33);

                // Counts stays whose LEAVEHOSDIAGNOSE_7 is filled in and does not start with '-'.
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where  " + strOutWhere + centerBase + " AND EPG.LEAVEHOSDIAGNOSE_7 is not null and EPG.LEAVEHOSDIAGNOSE_7 <>''  and EPG.LEAVEHOSDIAGNOSE_7 not like '-%' ";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                
                DataRow dr34 = dt.NewRow();
                dr34["CPINDEX"] = "6";
                dr34["EVALUATIONINDEX"] = "医院感染人数（人）";
                dr34["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr34);
                //预防用抗菌药物使用人数（人）
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " inner join C_OUTHOSTEMPMEDORD COU ON EPG.INHOSID=COU.INHOSID AND EPG.CURRENTINHOSMARK=COU.CURRENTINHOSMARK inner join T_CODEX_DETAIL TCD ON COU.ITEMNO = TCD.LEECHDOMDETAILNO where  " + strOutWhere + centerBase + " AND  COU.AUSECHOICE = '预防用' AND TCD.ANTIBACTERIALLEVEL <> '非抗菌素'  AND COU.EXECTIMES = 1";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr37 = dt.NewRow();
                dr37["CPINDEX"] = "7";
                dr37["EVALUATIONINDEX"] = "预防用抗菌药物使用人数（人）";
                dr37["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr37);

                //手术病人手术部位感染人数（人）
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where  " + strOutWhere + centerBase + " And EPG.CLOSEUP_0 is not null and EPG.CLOSEUP_0 <>'' and EPG.CLOSEUP_0 <>'甲' and EPG.CLOSEUP_1 is not null and EPG.CLOSEUP_1 <>'' and EPG.CLOSEUP_1 <>'甲' and EPG.CLOSEUP_2 is not null and EPG.CLOSEUP_2 <>'' and EPG.CLOSEUP_2 <>'甲' and EPG.CLOSEUP_3 is not null and EPG.CLOSEUP_3 <>'' and EPG.CLOSEUP_3 <>'甲' and EPG.CLOSEUP_4 is not null and EPG.CLOSEUP_4 <>'' and EPG.CLOSEUP_4 <>'甲'";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr38 = dt.NewRow();
                dr38["CPINDEX"] = "8";
                dr38["EVALUATIONINDEX"] = "手术病人手术部位感染人数（人）";
                dr38["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr38);
                
                int NOTNORMAL1 = 0, NOTNORMAL2 = 0;
                // Loads each completed-pathway stay's id, stay mark and discharge time, so
                // readmissions can be checked in memory against the admission data.
                strSql = "select EPG.INHOSID,EPG.CURRENTINHOSMARK,EPG.LEAVEHOSDATE from " + SqlHasIn + " where " + strOutWhere + centerBase;
                DataSet NormalDs = new DataSet();
                DataSet NormalDsResult = data.ExecuteDataset(strSql, paras, NormalDs, "Report");
                if (NormalDsResult != null && NormalDsResult.Tables[0] != null && NormalDsResult.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drex in NormalDsResult.Tables[0].Rows)
                    {
                        string INHOSID = drex["INHOSID"].ToString();
                        // Convert.ToInt32 throws on a non-numeric stay mark; the catch below then
                        // wraps that error.
                        int CURRENTINHOSMARK = Convert.ToInt32(drex["CURRENTINHOSMARK"].ToString());
                        DateTime LEAVEHOSDATE1 = Convert.ToDateTime(drex["LEAVEHOSDATE"].ToString());
                        DateTime LEAVEHOSDATE2 = Convert.ToDateTime(drex["LEAVEHOSDATE"].ToString()).AddDays(1);
                        // Each filter runs on a fresh copy of the admission table, so setting
                        // RowFilter never changes the shared source table.
                        DataView dv1 = reDt.Tables[0].Copy().DefaultView;
                        // Same-day window: a later stay (higher CURRENTINHOSMARK) of the same
                        // patient admitted within 24 hours of the discharge time. The discharge
                        // time is not truncated, so a 09:00 discharge gives a window ending at
                        // 09:00 the next day.
                        dv1.RowFilter = " INHOSID='" + INHOSID + "' and CURRENTINHOSMARK>" + CURRENTINHOSMARK + " and ENTERHOSDATE>='" + LEAVEHOSDATE1 + "' and ENTERHOSDATE<'" + LEAVEHOSDATE2 + "'";
                        DataTable dtre1 = dv1.ToTable();
                        if (dtre1 != null && dtre1.Rows.Count > 0)
                        {
                            // Each discharged stay adds at most 1 to a counter, however many later
                            // admissions match.
                            NOTNORMAL1 = NOTNORMAL1 + 1;
                        }

                        DateTime LEAVEHOSDATE3 = Convert.ToDateTime(drex["LEAVEHOSDATE"].ToString()).AddDays(1);
                        DateTime LEAVEHOSDATE4 = Convert.ToDateTime(drex["LEAVEHOSDATE"].ToString()).AddDays(32);
                        DateTime LEAVEHOSDATE = Convert.ToDateTime(drex["LEAVEHOSDATE"]);

                        DataView dv2 = reDt.Tables[0].Copy().DefaultView;
                        // Second window runs from 1 day to 32 days after the discharge time, start
                        // included and end excluded, using the same patient and later-stay rules.
                        dv2.RowFilter = " INHOSID='" + INHOSID + "' and CURRENTINHOSMARK>" + CURRENTINHOSMARK + " and ENTERHOSDATE>='" + LEAVEHOSDATE3 + "' and ENTERHOSDATE<'" + LEAVEHOSDATE4 + "'";
                        DataTable dtre2 = dv2.ToTable();
                        if (dtre2 != null && dtre2.Rows.Count > 0)
                        {
                            NOTNORMAL2 = NOTNORMAL2 + 1;
                        }
                    }
                }

                DataRow dr35 = dt.NewRow();
                dr35["CPINDEX"] = "9";
                dr35["EVALUATIONINDEX"] = "住院患者出院当天再住院人数（人）";
                dr35["INDEXRESULT"] = NOTNORMAL1 + "";
                dt.Rows.Add(dr35);

                DataRow dr36 = dt.NewRow();
                dr36["CPINDEX"] = "10";
                dr36["EVALUATIONINDEX"] = "住院患者出院2-31天内再住院人数（人）";
                dr36["INDEXRESULT"] = NOTNORMAL2 + "";
                dt.Rows.Add(dr36);

                //计划外非手术室
                DataRow dr361 = dt.NewRow();
                dr361["CPINDEX"] = "11";
                dr361["EVALUATIONINDEX"] = "手术病人非计划重返手术室再次手术人数（人）";
                dr361["INDEXRESULT"] = "0";
                dt.Rows.Add(dr361);

                DataRow dr39 = dt.NewRow();
                dr39["CPINDEX"] = "12";
                dr39["EVALUATIONINDEX"] = "常见并发症1";
                dr39["INDEXRESULT"] = "";
                dt.Rows.Add(dr39);

               
                DataRow dr4 = dt.NewRow();
                dr4["CPINDEX"] = "";
                dr4["EVALUATIONINDEX"] = "三、工作量指标";
                dr4["INDEXRESULT"] = "";
                dt.Rows.Add(dr4);

                // Repeats the completed-pathway count and adds the not-on-pathway count for the
                // same condition and office. Example: 30 completed plus 12 never entered gives 42.
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where " + strOutWhere + centerBase;
                obj1 = data.ExecuteScalar(strSql, paras);
                obj1 = string.IsNullOrEmpty(obj1 + "") ? 0 : obj1;

                strSql = "select count(EPG.INHOSID) from " + SqlNotIn + " where " + SqlNotIn2 + centerBase1;
                obj2 = data.ExecuteScalar(strSql, paras);
                obj2 = string.IsNullOrEmpty(obj2 + "") ? 0 : obj2;

                // Both scalars were already set to 0 when null, so Convert.ToInt32 gets either a
                // number or 0.
                p =Convert.ToInt32( obj1)+Convert.ToInt32(obj2);
                DataRow dr41 = dt.NewRow();
                dr41["CPINDEX"] = "13";
                dr41["EVALUATIONINDEX"] = "该病种出院患者（为入径+入径）总人数（人）";
                dr41["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr41);

                // Entered-pathway count keeps the date window and BESPEAKID='CP' but drops the
                // OUTHOSTYPE filter, so it can be larger than the completed count in row 15.
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where EPG.LEAVEHOSDATE >= @STARTDATETEMP AND EPG.LEAVEHOSDATE <= @ENDDATETEMP and HLR.BESPEAKID='CP' " + centerBase;
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr42 = dt.NewRow();
                dr42["CPINDEX"] = "14";
                dr42["EVALUATIONINDEX"] = "入径人数（人）";
                dr42["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr42);

                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where " + strOutWhere + centerBase;
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr43 = dt.NewRow();
                dr43["CPINDEX"] = "15";
                dr43["EVALUATIONINDEX"] = "完成人数（人）";
                dr43["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr43);

                // Variation count: entered-pathway stays that have a non-empty variation reason.
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where EPG.LEAVEHOSDATE >= @STARTDATETEMP AND EPG.LEAVEHOSDATE <= @ENDDATETEMP and HLR.BESPEAKID='CP' and PA.VARIATIONREASON is not null and PA.VARIATIONREASON<>'' "+ centerBase;
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr44 = dt.NewRow();
                dr44["CPINDEX"] = "16";
                dr44["EVALUATIONINDEX"] = "变异人数（人）";
                dr44["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr44);

                string VullWhere1 = "", VullWhere2 = "";
                // Lists the distinct non-empty variation reasons for entered-pathway stays.
                strSql = "select distinct PA.VARIATIONREASON from " + SqlHasIn + " where EPG.LEAVEHOSDATE >= @STARTDATETEMP AND EPG.LEAVEHOSDATE <= @ENDDATETEMP and HLR.BESPEAKID='CP' and PA.VARIATIONREASON is not null and PA.VARIATIONREASON<>'' " + centerBase;
                DataSet dd = new DataSet();
                dd = data.ExecuteDataset(strSql, paras, dd, "ds");
                if (dd != null && dd.Tables[0] != null && dd.Tables[0].Rows.Count > 0)
                {
                    for (int j = 0; j < dd.Tables[0].Rows.Count; j++)
                    {
                        // Reasons are joined with 1-based numbering and no separator; reasons X
                        // and Y give "1.X2.Y". With no reasons the text stays empty.
                        VullWhere1 = VullWhere1 + (j + 1) + "." + dd.Tables[0].Rows[j][0];
                    }
                }

                DataRow dr45 = dt.NewRow();
                dr45["CPINDEX"] = "17";
                dr45["EVALUATIONINDEX"] = "变异原因及构成1";
                dr45["INDEXRESULT"] = VullWhere1 == null ? "" : VullWhere1;
                dt.Rows.Add(dr45);
                
                // Exit count: entered-pathway stays whose pathway record has ISNORMAL equal to 4.
                strSql = "select count(EPG.INHOSID) from " + SqlHasIn + " where EPG.LEAVEHOSDATE >= @STARTDATETEMP AND EPG.LEAVEHOSDATE <= @ENDDATETEMP and HLR.BESPEAKID='CP' AND A.ISNORMAL=4 " + centerBase;
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr46 = dt.NewRow();
                dr46["CPINDEX"] = "18";
                dr46["EVALUATIONINDEX"] = "退出人数（人）";
                dr46["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr46);

                // Same numbered concatenation as above, limited to the exit stays, giving their
                // distinct variation reasons.
                strSql = "select distinct PA.VARIATIONREASON from " + SqlHasIn + " where EPG.LEAVEHOSDATE >= @STARTDATETEMP AND EPG.LEAVEHOSDATE <= @ENDDATETEMP and HLR.BESPEAKID='CP' AND A.ISNORMAL=4 AND PA.VARIATIONREASON is not null and PA.VARIATIONREASON <>''" + centerBase;
                DataSet dd1 = new DataSet();
                dd1 = data.ExecuteDataset(strSql, paras, dd1, "ds");
                if (dd1 != null && dd1.Tables[0] != null && dd1.Tables[0].Rows.Count > 0)
                {
                    for (int j = 0; j < dd1.Tables[0].Rows.Count; j++)
                    {
                        VullWhere2 = VullWhere2 + (j + 1) + "." + dd1.Tables[0].Rows[j][0];
                    }
                }

                DataRow dr47 = dt.NewRow();
                dr47["CPINDEX"] = "19";
                dr47["EVALUATIONINDEX"] = "退出原因及构成1、";
                dr47["INDEXRESULT"] = VullWhere2 == null ? "" : VullWhere2;
                dt.Rows.Add(dr47);
                
                DataRow dr50 = dt.NewRow();
                dr50["CPINDEX"] = "";
                dr50["EVALUATIONINDEX"] = "四、卫生经济学指标（只统计完成路径的患者）";
                dr50["INDEXRESULT"] = "";
                dt.Rows.Add(dr50);

                // Adds eighteen charge columns for each stay and sums the results. In SQL a null
                // in any one column makes that stay's addition null, and SUM skips it. The total
                // is rounded to 2 decimal places.
                strSql = "select sum( (EPG.CHARGEACCOMPANYBED+EPG.CHARGEACCOUCHE+EPG.CHARGEASSAY+EPG.CHARGEBABA+EPG.CHARGEBED+EPG.CHARGEBLOOD+EPG.CHARGECHECK " +
                         "+EPG.CHARGECHINESEMED+EPG.CHARGEDIAGNOSE+EPG.CHARGEMIDMED+EPG.CHARGENARCOSIS " +
                         "+EPG.CHARGENURSE+EPG.CHARGEOPS " +
                         "+EPG.CHARGEOXYGEN+EPG.CHARGEOTHER+EPG.CHARGERADIA+EPG.CHARGETREATMENT+EPG.CHARGEWESTMED)) from " + SqlHasIn + " where " + strOutWhere + centerBase;
                p = data.ExecuteScalar(strSql, paras);
                p = DecimalRound.Round(Convert.ToDecimal(string.IsNullOrEmpty(p + "") ? 0 : p), 2);
                DataRow dr51 = dt.NewRow();
                dr51["CPINDEX"] = "20";
                dr51["EVALUATIONINDEX"] = "出院患者总费用（元）";
                dr51["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr51);

                // Drug total uses only the three medicine charge columns, with the same null
                // handling and rounding to 2 places.
                strSql = "select sum( (EPG.CHARGECHINESEMED+EPG.CHARGEMIDMED+EPG.CHARGEWESTMED)) from " + SqlHasIn + " where " + strOutWhere + centerBase;
                p = data.ExecuteScalar(strSql, paras);
                p = DecimalRound.Round(Convert.ToDecimal(string.IsNullOrEmpty(p + "") ? 0 : p), 2);
                DataRow dr52 = dt.NewRow();
                dr52["CPINDEX"] = "21";
                dr52["EVALUATIONINDEX"] = "出院患者总药费（元）";
                dr52["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr52);

                DataRow dr53 = dt.NewRow();
                dr53["CPINDEX"] = "";
                dr53["EVALUATIONINDEX"] = "五、未入径患者情况（只统计未入径的患者）";
                dr53["INDEXRESULT"] = "";
                dt.Rows.Add(dr53);
                
                // Section five repeats the earlier metrics against the not-on-pathway joins and
                // the centerBase1 filters.
                strSql = "select count(EPG.INHOSID) from " + SqlNotIn + " where " + SqlNotIn2 + centerBase1;
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr531 = dt.NewRow();
                dr531["CPINDEX"] = "22";
                dr531["EVALUATIONINDEX"] = "出院人数";
                dr531["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr531);

                // Differs from the count above only by also requiring a non-empty INHOSID.
                strSql = "select count(EPG.INHOSID) from " + SqlNotIn + " where   " + SqlNotIn2 + "  and EPG.INHOSID <>''" + centerBase1;
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr532 = dt.NewRow();
                dr532["CPINDEX"] = "23";
                dr532["EVALUATIONINDEX"] = "出院者占用总床数（床.天）";
                dr532["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr532);

                //暂无数据
                DataRow dr533 = dt.NewRow();
                dr533["CPINDEX"] = "24";
                dr533["EVALUATIONINDEX"] = "择期手术术前平均住院日（天）";
                dr533["INDEXRESULT"] = "0";
                dt.Rows.Add(dr533);

                strSql = "select count(EPG.INHOSID) from " + SqlNotIn + " where  " + SqlNotIn2 + centerBase1 + " AND EPG.LEAVEHOSSCENE_0 = '死亡' ";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr534 = dt.NewRow();
                dr534["CPINDEX"] = "25";
                dr534["EVALUATIONINDEX"] = "死亡人数（人）";
                dr534["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr534);

                strSql = "select count(EPG.INHOSID) from " + SqlNotIn + " where  " + SqlNotIn2 + centerBase1 + " AND EPG.LEAVEHOSDIAGNOSE_7 is not null and EPG.LEAVEHOSDIAGNOSE_7 <>'' and EPG.LEAVEHOSDIAGNOSE_7 not like '-%'";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr535 = dt.NewRow();
                dr535["CPINDEX"] = "26";
                dr535["EVALUATIONINDEX"] = "医院感染人数（人）";
                dr535["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr535);

                // Unlike the completed-pathway surgery count, this one also tests OPSTIMES for
                // null explicitly.
                strSql = "select count(EPG.INHOSID) from " + SqlNotIn + " where  " + SqlNotIn2 + centerBase1 + " AND EPG.OPSTIMES is not null AND EPG.OPSTIMES <> '' AND EPG.OPSTIMES<>'0' ";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr536 = dt.NewRow();
                dr536["CPINDEX"] = "27";
                dr536["EVALUATIONINDEX"] = "手术人数（人）";
                dr536["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr536);

                strSql = "select count(EPG.INHOSID) from " + SqlNotIn + " where  " + SqlNotIn2 + centerBase1 + " And EPG.CLOSEUP_0 is not null and EPG.CLOSEUP_0 <>'' and EPG.CLOSEUP_0 <>'甲' and EPG.CLOSEUP_1 is not null and EPG.CLOSEUP_1 <>'' and EPG.CLOSEUP_1 <>'甲' and EPG.CLOSEUP_2 is not null and EPG.CLOSEUP_2 <>'' and EPG.CLOSEUP_2 <>'甲' and EPG.CLOSEUP_3 is not null and EPG.CLOSEUP_3 <>'' and EPG.CLOSEUP_3 <>'甲' and EPG.CLOSEUP_4 is not null and EPG.CLOSEUP_4 <>'' and EPG.CLOSEUP_4 <>'甲'";
                p = data.ExecuteScalar(strSql, paras);
                p = string.IsNullOrEmpty(p + "") ? 0 : p;
                DataRow dr537 = dt.NewRow();
                dr537["CPINDEX"] = "28";
                dr537["EVALUATIONINDEX"] = "手术病人手术部位感染人数（人）";
                dr537["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr537);

                // The counters are reset before reuse, so rows 29 and 30 reflect only
                // not-on-pathway stays.
                NOTNORMAL1 = 0; NOTNORMAL2 = 0;
                // Same readmission windows as the completed-pathway loop, applied to
                // not-on-pathway stays and checked against the same admission data.
                strSql = "select EPG.INHOSID,EPG.CURRENTINHOSMARK,EPG.LEAVEHOSDATE from " + SqlNotIn + " where " + SqlNotIn2 + centerBase1;
                DataSet NormalDs1 = new DataSet();
                DataSet NormalDsResult1 = data.ExecuteDataset(strSql, paras, NormalDs1, "Report");
                if (NormalDsResult1 != null && NormalDsResult1.Tables[0] != null && NormalDsResult1.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drex in NormalDsResult1.Tables[0].Rows)
                    {
                        string INHOSID = drex["INHOSID"].ToString();
                        int CURRENTINHOSMARK = Convert.ToInt32(drex["CURRENTINHOSMARK"].ToString());
                        DateTime LEAVEHOSDATE1 = Convert.ToDateTime(drex["LEAVEHOSDATE"].ToString());
                        DateTime LEAVEHOSDATE2 = Convert.ToDateTime(drex["LEAVEHOSDATE"].ToString()).AddDays(1);
                        DataView dv1 = reDt.Tables[0].Copy().DefaultView;
                        dv1.RowFilter = " INHOSID='" + INHOSID + "' and CURRENTINHOSMARK>" + CURRENTINHOSMARK + " and ENTERHOSDATE>='" + LEAVEHOSDATE1 + "' and ENTERHOSDATE<'" + LEAVEHOSDATE2 + "'";
                        DataTable dtre1 = dv1.ToTable();
                        if (dtre1 != null && dtre1.Rows.Count > 0)
                        {
                            NOTNORMAL1 = NOTNORMAL1 + 1;
                        }

                        DateTime LEAVEHOSDATE3 = Convert.ToDateTime(drex["LEAVEHOSDATE"].ToString()).AddDays(1);
                        DateTime LEAVEHOSDATE4 = Convert.ToDateTime(drex["LEAVEHOSDATE"].ToString()).AddDays(32);
                        DateTime LEAVEHOSDATE = Convert.ToDateTime(drex["LEAVEHOSDATE"]);

                        DataView dv2 = reDt.Tables[0].Copy().DefaultView;
                        dv2.RowFilter = " INHOSID='" + INHOSID + "' and CURRENTINHOSMARK>" + CURRENTINHOSMARK + " and ENTERHOSDATE>='" + LEAVEHOSDATE3 + "' and ENTERHOSDATE<'" + LEAVEHOSDATE4 + "'";
                        DataTable dtre2 = dv2.ToTable();
                        if (dtre2 != null && dtre2.Rows.Count > 0)
                        {
                            NOTNORMAL2 = NOTNORMAL2 + 1;
                        }
                    }
                }

                DataRow dr538 = dt.NewRow();
                dr538["CPINDEX"] = "29";
                dr538["EVALUATIONINDEX"] = "住院患者出院当天再住院人数（人）";
                dr538["INDEXRESULT"] = NOTNORMAL1 + "";
                dt.Rows.Add(dr538);

                DataRow dr539 = dt.NewRow();
                dr539["CPINDEX"] = "30";
                dr539["EVALUATIONINDEX"] = "住院患者出院2-31天内再住院人数（人）";
                dr539["INDEXRESULT"] = NOTNORMAL2 + "";
                dt.Rows.Add(dr539);

                DataRow dr540 = dt.NewRow();
                dr540["CPINDEX"] = "31";
                dr540["EVALUATIONINDEX"] = "手术病人非计划重返手术室再次手术人数（人）";
                dr540["INDEXRESULT"] = "0";
                dt.Rows.Add(dr540);

                strSql = "select sum( (EPG.CHARGEACCOMPANYBED+EPG.CHARGEACCOUCHE+EPG.CHARGEASSAY+EPG.CHARGEBABA+EPG.CHARGEBED+EPG.CHARGEBLOOD+EPG.CHARGECHECK " +
                         "+EPG.CHARGECHINESEMED+EPG.CHARGEDIAGNOSE+EPG.CHARGEMIDMED+EPG.CHARGENARCOSIS " +
                         "+EPG.CHARGENURSE+EPG.CHARGEOPS " +
                         "+EPG.CHARGEOXYGEN+EPG.CHARGEOTHER+EPG.CHARGERADIA+EPG.CHARGETREATMENT+EPG.CHARGEWESTMED)) from " + SqlNotIn + " where " + SqlNotIn2 + centerBase1;
                p = data.ExecuteScalar(strSql, paras);
                p = DecimalRound.Round(Convert.ToDecimal(string.IsNullOrEmpty(p + "") ? 0 : p), 2);
                DataRow dr545 = dt.NewRow();
                dr545["CPINDEX"] = "32";
                dr545["EVALUATIONINDEX"] = "出院患者总费用（元）";
                dr545["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr545);

                strSql = "select sum( (EPG.CHARGECHINESEMED+EPG.CHARGEMIDMED+EPG.CHARGEWESTMED)) from " + SqlNotIn + " where " + SqlNotIn2 + centerBase1;
                p = data.ExecuteScalar(strSql, paras);
                p = DecimalRound.Round(Convert.ToDecimal(string.IsNullOrEmpty(p + "") ? 0 : p), 2);
                DataRow dr546 = dt.NewRow();
                dr546["CPINDEX"] = "33";
                dr546["EVALUATIONINDEX"] = "出院患者总药费（元）";
                dr546["INDEXRESULT"] = p + "";
                dt.Rows.Add(dr546);


                // Rows come out in insertion order: five section headers plus numbered rows 1 to
                // 33.
                return dt;
            }
            catch (Exception e)
            {
                // Any exception raised inside the try, whether from a query, parsing or a
                // conversion, is rethrown as LogonException carrying the original message and
                // inner exception; the partly built table is discarded.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
