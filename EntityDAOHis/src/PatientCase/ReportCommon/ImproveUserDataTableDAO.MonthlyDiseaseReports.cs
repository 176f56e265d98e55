/*
 * Builds four monthly health-statistics report tables that count discharged patients per disease
 * category, each as a DataTable named "ReportData" whose columns all hold strings. Each method
 * reads a category list (SICK name, SICKCODE) into a DataSet and adds one report row per category.
 * Each cell comes from a getGridData call given the SICKCODE, a SQL condition fragment (an
 * outcome, or a sex and age band, always with a leave-date range), and a diagnosis column name;
 * all but one call also pass a report code. The inpatient variants read E_SICKNESSCODE and match
 * on ICD_10CODE_0, and the outpatient variants read E_SICKNESSCODEOUT and match on OUTERFACTORICD.
 * The two outcome reports then make a second pass that turns each row into a share of the "总计"
 * row, and every method rethrows any failure as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.PatientCase.ReportCommon
{
    /// <summary>
    /// 改进医疗质量统计报表
    /// </summary>
    public partial class ImproveUserDataTableDAO : IEntityDAO
    {
        #region 保健统计月报
        #region 月报表WT：医院出院病人病种构成情况

        /// <summary>
        /// 保健统计月报WT05-1月报表：医院出院病人病种构成情况
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns>数据</returns>
        public DataTable LoadDataForBATJ_WT_yycybrjblxqk(DateTime StartDate, DateTime EndDate)
        {
            // The whole body sits in one try, so a failed query, a getGridData failure or a cell
            // that Convert.ToDecimal cannot parse all end at the single catch below.
            try
            {              
                #region 获取区间
                //获取日期区间
                string strStartDate = StartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                // The end date is moved to the next midnight and compared with "<", so the whole
                // of EndDate is included. Example: an EndDate on the 31st gives a bound at
                // 00.00.00 on the 1st. The date is written as year-month-day with '-' separators
                // under any culture, the form the database compares correctly.
                string strEndDate = EndDate.AddDays(1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                #endregion

                // strSql is reassigned before use; its initial empty value is never sent.
                string strSql = string.Empty;
                string strICD = string.Empty;

                
                int i = 0;

                // Holds the sum of the five outcome counts of the row whose SICK is exactly "总计".
                // It stays 0 if the list has no such row, and if several rows carry that name the
                // last one wins.
                decimal iTotalCount = 0;

                // Every column is typed string, but newField1 to newField5 are parsed back with
                // Convert.ToDecimal in the percentage pass, so each must hold text that parses as
                // a number under the current culture.
                DataTable reportTable = new DataTable("ReportData");

                reportTable.Columns.Add("newField0", typeof(string)); //病种
                reportTable.Columns.Add("newField1", typeof(string));//治愈
                reportTable.Columns.Add("newField2", typeof(string));//好转
                reportTable.Columns.Add("newField3", typeof(string));//未愈
                reportTable.Columns.Add("newField4", typeof(string));//死亡
                reportTable.Columns.Add("newField5", typeof(string));//其它
                // Percentages below are built from the five outcome columns only; this 合计 value
                // comes from its own query and is not read again in this method.
                reportTable.Columns.Add("newField6", typeof(string));//合计
                // Filled only in the second pass, once the total is known.
                reportTable.Columns.Add("newField7", typeof(string));//百分比
                // A 1-based position in the order the category rows are read.
                reportTable.Columns.Add("newField8", typeof(string));//序号



                QueryParameterCollection paras = new QueryParameterCollection(2);
 
                DataSet ds = new DataSet();
                paras.Add("@StartDate", StartDate);//开始日期
                paras.Add("@EndDate", EndDate);//结束日期
             

                #region 传染病及寄生虫病SICKNESSCODE
                //传染病及寄生虫病统计
                strSql = "SELECT SICK,SICKCODE FROM E_SICKNESSCODE";
                // The query has no ORDER BY, so the report rows, and therefore the sequence
                // numbers, follow whatever order the database returns the categories in.
                data.ExecuteDataset(strSql, paras, ds, "icd");
                foreach (DataRow dr in ds.Tables["icd"].Rows)
                {
                    // NewRow gives a detached row with the report schema; it joins reportTable
                    // only at the Rows.Add below, after all its cells are set.
                    DataRow rpt_dr = reportTable.NewRow();

                    strICD = dr["SICKCODE"].ToString();

                    rpt_dr["newField0"] = dr["SICK"];
                    // All five outcome cells pass the same SICKCODE, report code "WT5-1" and
                    // diagnosis column; only the leavehosscene_0 value in the fragment differs.
                    // The date test is half-open, from strStartDate inclusive to strEndDate
                    // exclusive.
                    rpt_dr["newField1"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='治愈' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "ICD_10CODE_0");
                    rpt_dr["newField2"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='好转' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "ICD_10CODE_0");
                    rpt_dr["newField3"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='未愈' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "ICD_10CODE_0");
                    rpt_dr["newField4"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='死亡' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "ICD_10CODE_0");
                    rpt_dr["newField5"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='其它' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "ICD_10CODE_0");
                    // Uses the three-argument getGridData overload with only the date range: no
                    // outcome filter and no report code.
                    rpt_dr["newField6"] = getGridData(dr["SICKCODE"].ToString(), " E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "ICD_10CODE_0");

                    //序号
                    rpt_dr["newField8"] = ++i;
                    //获取【总计】值
                    if (dr["SICK"].ToString() == "总计")
                    {
                        //求出【总计】
                        iTotalCount = Convert.ToDecimal(rpt_dr["newField1"])
                            + Convert.ToDecimal(rpt_dr["newField2"])
                            + Convert.ToDecimal(rpt_dr["newField3"])
                            + Convert.ToDecimal(rpt_dr["newField4"])
                            + Convert.ToDecimal(rpt_dr["newField5"]);
                    }

                    // By this point the "总计" check has already read this row's own outcome cells,
                    // so the total is taken from the values just fetched.
                    reportTable.Rows.Add(rpt_dr);
                }
                #endregion

                #region 整理治愈率报表数据
                // A second pass is needed because the "总计" row can appear anywhere in the category
                // list, so no share can be computed until the first loop has seen every row.
                foreach (DataRow rpt_dr in reportTable.Rows)
                {
                    //各种状态的总计
                    decimal iGroupCount = 0;
                    // The "总计" row is summed here too, so its own share comes out as 100 whenever
                    // the total is non-zero.
                    iGroupCount = Convert.ToDecimal(rpt_dr["newField1"])
                            + Convert.ToDecimal(rpt_dr["newField2"])
                            + Convert.ToDecimal(rpt_dr["newField3"])
                            + Convert.ToDecimal(rpt_dr["newField4"])
                            + Convert.ToDecimal(rpt_dr["newField5"]);
                    //该类总计/总记数*100即为百分比
                    decimal iPercent = 0;
                    // Decimal division by zero throws DivideByZeroException. When there is no "总计"
                    // row, or its counts sum to 0, every row gets 0 instead.
                    if ( iTotalCount != 0.00M)
                    {
                        // Example: a total of 200 and a group sum of 50 gives 50 / 200 = 0.25,
                        // times 100 = 25.00. No rounding is applied, so a share such as 1 of 3
                        // keeps a long decimal fraction when written out.
                        iPercent = iGroupCount / iTotalCount * 100;
                    }
                    else
                    {
                        iPercent = 0.00M;
                    }

                    // The row is already in the table; RowChanging and RowChanged for this edit
                    // are raised when EndEdit commits rather than at the assignment.
                    rpt_dr.BeginEdit();
                    //百分比
                    rpt_dr["newField7"] = iPercent.ToString();
                    // decimal.ToString() uses the current culture, so the decimal separator in the
                    // stored percentage follows the thread's culture.
                    rpt_dr.EndEdit();

                }
                #endregion
                // One row per category, in the order read, each with its percentage filled in.
                return reportTable;
            }
            catch (Exception ex)
            {
                // Callers always see LogonException whatever failed; the original exception and
                // its type stay reachable through InnerException.
                throw new LogonException(ex.Message, ex);
            }   
        }
        #endregion


        #region 月报表WT：医院出院病人病种构成情况（门诊）

        /// <summary>
        /// 保健统计月报WT05-1.2月报表：医院出院（门诊）病人病种构成情况
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns>数据</returns>
        public DataTable LoadDataForBATJ_WT_yycybrjblxqkf(DateTime StartDate, DateTime EndDate)
        {
            // Same two-pass shape as the inpatient outcome report, but over the outpatient
            // category list and matching diagnoses on OUTERFACTORICD.
            try
            {
                #region 获取区间
                //获取日期区间
                string strStartDate = StartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                // Same next-midnight end bound as the inpatient report, so the whole of EndDate is
                // counted whatever its time of day.
                string strEndDate = EndDate.AddDays(1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                #endregion

                string strSql = string.Empty;
                string strICD = string.Empty;


                int i = 0;
                // Set from the "总计" row's five outcome cells; it stays 0 if that row is absent,
                // which makes every percentage 0.
                decimal iTotalCount = 0;

                // This schema stops at newField7, so the sequence number and the percentage share
                // that one column.
                DataTable reportTable = new DataTable("ReportData");

                reportTable.Columns.Add("newField0", typeof(string)); //病种
                reportTable.Columns.Add("newField1", typeof(string));//治愈
                reportTable.Columns.Add("newField2", typeof(string));//好转
                reportTable.Columns.Add("newField3", typeof(string));//未愈
                reportTable.Columns.Add("newField4", typeof(string));//死亡
                reportTable.Columns.Add("newField5", typeof(string));//其它
                reportTable.Columns.Add("newField6", typeof(string));//合计
                // First receives the sequence number in the loop; the percentage pass then writes
                // the share into the same column.
                reportTable.Columns.Add("newField7", typeof(string));//百分比

                QueryParameterCollection paras = new QueryParameterCollection(2);

               
                DataSet ds = new DataSet();
                paras.Add("@StartDate", StartDate);//开始日期
                paras.Add("@EndDate", EndDate);//结束日期

                #region [门诊病人SICKNESSCODEOUT	]

                //门诊病人统计
                strSql = "SELECT SICK,SICKCODE FROM E_SICKNESSCODEOUT";
                // The outpatient list is loaded under the same "icd" table name, in whatever order
                // the database returns it.
                data.ExecuteDataset(strSql, paras, ds, "icd");
                foreach (DataRow dr in ds.Tables["icd"].Rows)
                {
                    DataRow rpt_dr = reportTable.NewRow();

                    strICD = dr["SICKCODE"].ToString();

                    rpt_dr["newField0"] = dr["SICK"];
                    // Outcome is still filtered on leavehosscene_0 and the leave date; only the
                    // diagnosis column passed differs from the inpatient report.
                    rpt_dr["newField1"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='治愈' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "OUTERFACTORICD");
                    rpt_dr["newField2"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='好转' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "OUTERFACTORICD");
                    rpt_dr["newField3"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='未愈' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "OUTERFACTORICD");
                    rpt_dr["newField4"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='死亡' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "OUTERFACTORICD");
                    rpt_dr["newField5"] = getGridData(dr["SICKCODE"].ToString(), " leavehosscene_0='其它' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-1", "OUTERFACTORICD");
                    // Unfiltered by outcome and called without a report code, like the inpatient
                    // 合计 cell.
                    rpt_dr["newField6"] = getGridData(dr["SICKCODE"].ToString(), " E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "OUTERFACTORICD");

                    //序号
                    rpt_dr["newField7"] = ++i;
                    //获取【总计】值
                    if (dr["SICK"].ToString() == "总计")
                    {
                        //求出【总计】
                        iTotalCount = Convert.ToDecimal(rpt_dr["newField1"])
                            + Convert.ToDecimal(rpt_dr["newField2"])
                            + Convert.ToDecimal(rpt_dr["newField3"])
                            + Convert.ToDecimal(rpt_dr["newField4"])
                            + Convert.ToDecimal(rpt_dr["newField5"]);
                    }

                    // Added after the total check, so a "总计" row contributes its own freshly
                    // fetched counts to iTotalCount.
                    reportTable.Rows.Add(rpt_dr);
                }
                #endregion

                #region 整理治愈率报表数据
                // Runs after every row is in the table. Each row's newField7 is overwritten here,
                // so the returned table carries the percentage, not the sequence number, in that
                // column.
                foreach (DataRow rpt_dr in reportTable.Rows)
                {
                    //各种状态的总计
                    decimal iGroupCount = 0;
                    iGroupCount = Convert.ToDecimal(rpt_dr["newField1"])
                            + Convert.ToDecimal(rpt_dr["newField2"])
                            + Convert.ToDecimal(rpt_dr["newField3"])
                            + Convert.ToDecimal(rpt_dr["newField4"])
                            + Convert.ToDecimal(rpt_dr["newField5"]);
                    //该类总计/总记数*100即为百分比
                    decimal iPercent = 0;
                    if (iTotalCount != 0.00M)
                    {
                        // Same arithmetic as the inpatient report: for example, a group of 30 out
                        // of a total of 120 gives 0.25 × 100 = 25.00.
                        iPercent = iGroupCount / iTotalCount * 100;
                    }
                    else
                    {
                        iPercent = 0.00M;
                    }

                    rpt_dr.BeginEdit();
                    //百分比
                    rpt_dr["newField7"] = iPercent.ToString();
                    // Commits the edit; row-change events fire here.
                    rpt_dr.EndEdit();

                }
                #endregion

                return reportTable;
            }
            catch (Exception ex)
            {
                // Any failure, including a cell Convert.ToDecimal cannot parse, reaches the caller
                // as LogonException with the original as InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        #region 月报表WT：医院病人分年龄、病种情况
        /// <summary>
        /// 保健统计月报WT05-2月报表：医院病人分年龄、病种情况（男性、女性）
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns>数据</returns>
        public DataTable LoadDataForBATJ_WT_yybrjbflnlbqk(DateTime StartDate, DateTime EndDate)
        {
            // Builds a table with no totals or percentages, so no cell here has to parse as a
            // number.
            try
            {
                #region 获取区间
                //获取日期区间
                string strStartDate = StartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                // Same next-midnight end bound as the outcome reports.
                string strEndDate = EndDate.AddDays(1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                #endregion

                string strSql = string.Empty;
                string strICD = string.Empty;

                // Numbers rows within each sex; it is reset between the male and female passes so
                // both halves start at 1.
                int i = 0;

                // For N categories the result has 2N rows: the N male rows first, then the N
                // female rows in the same category order.
                DataTable reportTable = new DataTable("ReportData");

                reportTable.Columns.Add("newField0", typeof(string)); //病种
                // The age bands used below are half-open and contiguous: [0,5), [5,15), [15,45),
                // [45,60) and 60 or more.
                reportTable.Columns.Add("newField1", typeof(string));//0-(5岁以下)
                reportTable.Columns.Add("newField2", typeof(string));//5-(5岁-14岁)
                reportTable.Columns.Add("newField3", typeof(string));//(15岁-44岁)
                reportTable.Columns.Add("newField4", typeof(string));//(45岁-59岁)
                reportTable.Columns.Add("newField5", typeof(string));//(60岁及以上)
                reportTable.Columns.Add("newField6", typeof(string));//序号
                // Lets a consumer tell the two halves apart, since category names and sequence
                // numbers repeat.
                reportTable.Columns.Add("newField7", typeof(string));//性别
               

                // No QueryParameterCollection is built here; the dates reach the SQL only through
                // the concatenated fragments.
                DataSet ds = new DataSet();

                #region 传染病及寄生虫病统计
                //传染病及寄生虫病统计
                strSql = "SELECT SICK,SICKCODE FROM E_SICKNESSCODE";
                // The category list is fetched once, into a DataSet table named "E_SICKNESSCODE",
                // and both the male and female loops read that same copy.
                data.ExecuteDataset(strSql, ds, "E_SICKNESSCODE");
                // Male pass: every condition below adds SEX='男'.
                foreach (DataRow dr in ds.Tables["E_SICKNESSCODE"].Rows)
                {
                    DataRow rpt_dr = reportTable.NewRow();

                    strICD = dr["SICKCODE"].ToString();

                    rpt_dr["newField0"] = dr["SICK"];
                    // The bands are chosen by age: an age of 4 lands in newField1, 5 and 14 in
                    // newField2, 15 in newField3, 44 in newField3, 45 and 59 in newField4, and 60
                    // in newField5. A negative age matches no band.
                    rpt_dr["newField1"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='男' and 0<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE< 5 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");
                    rpt_dr["newField2"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='男' and 5<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<15 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");
                    rpt_dr["newField3"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='男' and 15<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<45 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");
                    rpt_dr["newField4"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='男' and 45<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<60 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");
                    // The last band has no upper age limit, so every age of 60 or above is counted
                    // here.
                    rpt_dr["newField5"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='男' and 60<=T_PATIENT_INFO.AGE and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "ICD_10CODE_0");

                    //序号
                    rpt_dr["newField6"] = ++i;

                    //性别
                    rpt_dr["newField7"] = "男";

                    // The row is appended straight away; nothing is computed after the loop.
                    reportTable.Rows.Add(rpt_dr);
                }

                //重置序号
                i = 0;

                // Female pass over the same category table, so the male row at position k and the
                // female row at position N+k describe the same category.
                foreach (DataRow dr in ds.Tables["E_SICKNESSCODE"].Rows)
                {
                    DataRow rpt_dr = reportTable.NewRow();

                    strICD = dr["SICKCODE"].ToString();

                    rpt_dr["newField0"] = dr["SICK"];
                    // Identical to the male conditions except SEX='女'.
                    rpt_dr["newField1"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='女' and 0<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE< 5 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");
                    rpt_dr["newField2"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='女' and 5<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<15 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");
                    rpt_dr["newField3"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='女' and 15<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<45 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");
                    rpt_dr["newField4"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='女' and 45<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<60 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");
                    rpt_dr["newField5"] = getGridData(dr["SICKCODE"].ToString(), " T_PATIENT_INFO.SEX='女' and 60<=T_PATIENT_INFO.AGE and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "ICD_10CODE_0");

                    //序号
                    rpt_dr["newField6"] = ++i;

                    //性别
                    rpt_dr["newField7"] = "女";

                    // Female rows go after all male rows, so the male half keeps its position at
                    // the top of the table.
                    reportTable.Rows.Add(rpt_dr);
                }
                #endregion

                // Returns the male half followed by the female half.
                return reportTable;
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as LogonException carrying the original message and
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion


        #region 月报表WT：医院病人分年龄、病种情况（门诊）
        /// <summary>
        /// 保健统计月报WT05-2月报表：医院病人分年龄、病种情况（门诊）
        /// </summary>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns>数据</returns>
        public DataTable LoadDataForBATJ_WT_yybrjbflnlbqksszdwbyy(DateTime StartDate, DateTime EndDate)
        {
            // Outpatient counterpart of the age report: one row per outpatient category, with no
            // sex split.
            try
            {
                #region 获取区间
                //获取日期区间
                string strStartDate = StartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                // The same next-midnight end bound keeps the whole of EndDate in range.
                string strEndDate = EndDate.AddDays(1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                #endregion

                string strSql = string.Empty;
                string strICD = string.Empty;

                // Runs once over the list, so sequence numbers go from 1 to the number of
                // categories.
                int i = 0;

                // One row per category; there is no sex column because the conditions below have
                // no SEX term.
                DataTable reportTable = new DataTable("ReportData");

                reportTable.Columns.Add("newField0", typeof(string)); //病种
                reportTable.Columns.Add("newField1", typeof(string));//0-(5岁以下)
                reportTable.Columns.Add("newField2", typeof(string));//5-(5岁-14岁)
                reportTable.Columns.Add("newField3", typeof(string));//(15岁-44岁)
                reportTable.Columns.Add("newField4", typeof(string));//(45岁-59岁)
                reportTable.Columns.Add("newField5", typeof(string));//(60岁及以上)
                // The last column of this schema; it holds only the sequence number.
                reportTable.Columns.Add("newField6", typeof(string));//序号

                DataSet ds = new DataSet();

                #region 门诊病人统计
                //门诊病人统计
                strSql = "SELECT SICK,SICKCODE FROM E_SICKNESSCODEOUT";
                // Loads the outpatient list under its own DataSet table name with no query
                // parameters.
                data.ExecuteDataset(strSql, ds, "E_SICKNESSCODEOUT");
                foreach (DataRow dr in ds.Tables["E_SICKNESSCODEOUT"].Rows)
                {
                    DataRow rpt_dr = reportTable.NewRow();

                    strICD = dr["SICKCODE"].ToString();

                    rpt_dr["newField0"] = dr["SICK"];
                    // Same [0,5) to 60-or-more bands as the inpatient age report, matched on
                    // OUTERFACTORICD. With no SEX filter, each count covers patients of any
                    // recorded sex.
                    rpt_dr["newField1"] = getGridData(dr["SICKCODE"].ToString(), " 0<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE< 5 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.OUTERFACTORICD");
                    rpt_dr["newField2"] = getGridData(dr["SICKCODE"].ToString(), " 5<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<15 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.OUTERFACTORICD");
                    rpt_dr["newField3"] = getGridData(dr["SICKCODE"].ToString(), " 15<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<45 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.OUTERFACTORICD");
                    rpt_dr["newField4"] = getGridData(dr["SICKCODE"].ToString(), " 45<=T_PATIENT_INFO.AGE and T_PATIENT_INFO.AGE<60 and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "E_PATHOLOGICALFIRSTPAGE.OUTERFACTORICD");
                    // The open-ended 60-and-over band, as in the inpatient report.
                    rpt_dr["newField5"] = getGridData(dr["SICKCODE"].ToString(), " 60<=T_PATIENT_INFO.AGE and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + strStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + strEndDate + "'", "WT5-2", "OUTERFACTORICD");

                    //序号
                    rpt_dr["newField6"] = ++i;

                    // Rows keep the order in which the categories were returned.
                    reportTable.Rows.Add(rpt_dr);
                }
                #endregion

                // No post-processing: every cell holds exactly what getGridData returned.
                return reportTable;
            }
            catch (Exception ex)
            {
                // As in the other reports, any failure surfaces as LogonException with the
                // original as InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion

    }
}
