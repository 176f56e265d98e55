/*
 * Builds a per-diagnosis cost report for discharged patients. Each row of E_SICKNESS_STAT, read
 * through Get_DataList, becomes one row of a ten-column string table. Its counts and cost sums
 * come from getGridData and GetGridData over a discharge-date window. The row's DIAGNOSEID picks
 * an extra OPSHANDLENO_0 condition that is added to every helper call for that row. A private
 * helper sums IMPROPRIATESICKBEDCOUNT over one calendar month, and CASTDATE rewrites quoted
 * date-time literals of the shape built here into Oracle to_date calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using System.Text.RegularExpressions;
using Sylatro.ExceptionManagement;
using EntityData.His.PatientCase.ReportCommon;

namespace EntityDAO.His.PatientCase.ReportCommon
{
    public partial class ImproveUserDataTableDAO : IEntityDAO
    {
        /// <summary>
        /// Returns one row per E_SICKNESS_STAT row, in the order that query returns them.
        /// newField0, newField6 and newField9 copy SICKNESS, OFFICETYPE and ID, and the other seven
        /// columns hold what the helper calls return. With no statistic rows it returns the empty
        /// ten-column table.
        /// </summary>
        public DataTable LoadDataForBATJ_WT_yybfbzzyylfy(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                // The "-00.00.00" suffix matches the hour.min.sec shape that CASTDATE recognises,
                // so these literals can later be turned into Oracle dates. The date part is
                // written as year-month-day with '-' separators under any culture, so it
                // matches CASTDATE.
                String BaseStartDate = StartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                // Adding one day and comparing with < makes EndDate inclusive. Any EndDate on the
                // 15th gives a bound at midnight starting the 16th, so discharges at any time on
                // the 15th are kept. The format drops the time of day from both inputs.
                String BaseEndDate = EndDate.AddDays(1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "-00.00.00";
                string strWhere = string.Empty;
                QueryParameterCollection Params = new QueryParameterCollection(1);

                DataTable dt_reportDetailsData = new DataTable("ReportData");
                dt_reportDetailsData.Columns.Add("newField0", typeof(string));
                dt_reportDetailsData.Columns.Add("newField1", typeof(string));
                dt_reportDetailsData.Columns.Add("newField2", typeof(string));
                dt_reportDetailsData.Columns.Add("newField3", typeof(string));
                dt_reportDetailsData.Columns.Add("newField4", typeof(string));
                dt_reportDetailsData.Columns.Add("newField5", typeof(string));
                dt_reportDetailsData.Columns.Add("newField6", typeof(string));
                dt_reportDetailsData.Columns.Add("newField7", typeof(string));
                dt_reportDetailsData.Columns.Add("newField8", typeof(string));
                dt_reportDetailsData.Columns.Add("newField9", typeof(string));

                // The loop below reads the table named TempData, which Get_DataList creates, so
                // the two names must stay the same.
                DataSet reportdays = this.Get_DataList(); //获取诊断类型及科别


                foreach (DataRow report_dr in reportdays.Tables["TempData"].Rows)
                {
                    DataRow dr = dt_reportDetailsData.NewRow();
                    Params.Clear();
                    // SICKCODE is upper-cased before it is handed to every helper call for this
                    // row.
                    string SICKCODE = report_dr["SICKCODE"].ToString().ToUpper();
                    string sicktupe = report_dr["DIAGNOSEID"].ToString();
                    string officetupe = report_dr["OFFICETYPE"].ToString();
                    // "2" limits every figure to records with a non-empty OPSHANDLENO_0. "3"
                    // limits them to records whose OPSHANDLENO_0 starts with this row's
                    // DIAGNOSEINTROID. Any other value, including an empty one, adds no
                    // OPSHANDLENO_0 condition.
                    if (sicktupe == "2")
                    {
                        // In this branch getGridData gets the row's OFFICETYPE unchanged, and all
                        // seven calls use the same date and OPSHANDLENO_0 conditions.
                        dr["newField7"] = getGridData(SICKCODE, " OPSHANDLENO_0<>'' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", officetupe, "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0"); //出院患者人数
                        dr["newField1"] = this.GetGridData(SICKCODE, "INHOSDAYS", " OPSHANDLENO_0<>''and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");  //出院患者住院总天数
                        dr["newField2"] = this.GetGridData(SICKCODE, "CHARGEBED", " OPSHANDLENO_0<>''and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//床位费
                        dr["newField3"] = this.GetGridData(SICKCODE, "ChargeWestMed+ChargeMidMed+ChargeChineseMed", " OPSHANDLENO_0<>''and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//药品费
                        dr["newField4"] = this.GetGridData(SICKCODE, "ChargeOPS", " OPSHANDLENO_0<>''and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0"); //手术费
                        dr["newField5"] = this.GetGridData(SICKCODE, "CHARGETREATMENT+CHARGECHECK", " OPSHANDLENO_0<>''and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//诊疗费
                        // The total is passed as one expression that adds eighteen charge columns;
                        // the same expression appears in all three branches.
                        dr["newField8"] = this.GetGridData(SICKCODE, "CHARGEBED+CHARGEWESTMED+CHARGEMIDMED+CHARGECHINESEMED+CHARGEOPS"
                            + "+CHARGENURSE+CHARGERADIA+CHARGEASSAY+CHARGEOXYGEN+CHARGEBLOOD+CHARGEDIAGNOSE+CHARGETREATMENT+CHARGEACCOUCHE"
                            + "+CHARGECHECK+CHARGENARCOSIS+CHARGEBABA+CHARGEACCOMPANYBED+CHARGEOTHER", " OPSHANDLENO_0<>''and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//总费用
                    }
                    else if (sicktupe == "3")
                    {
                        // Single quotes in DIAGNOSEINTROID are doubled so the value stays one SQL
                        // string literal, and the trailing % makes the LIKE a prefix match. For
                        // example, K3 matches K35 and K3.1 but not AK3. This branch also passes
                        // OFFICETYPE with AAA appended to getGridData, and a suffixed column
                        // argument to GetGridData.
                        dr["newField7"] = getGridData(SICKCODE, " OPSHANDLENO_0 like '" + report_dr["DIAGNOSEINTROID"].ToString().Replace("'", "''") + "%' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", officetupe + "AAA", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0"); //出院患者人数
                        dr["newField1"] = this.GetGridData(SICKCODE, "INHOSDAYS", " OPSHANDLENO_0 like'" + report_dr["DIAGNOSEINTROID"].ToString().Replace("'", "''") + "%' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0手术");//出院患者住院总天数
                        dr["newField2"] = this.GetGridData(SICKCODE, "CHARGEBED", " OPSHANDLENO_0 like'" + report_dr["DIAGNOSEINTROID"].ToString().Replace("'", "''") + "%' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0手术");//床位费
                        dr["newField3"] = this.GetGridData(SICKCODE, "CHARGEWESTMED+CHARGEMIDMED+CHARGECHINESEMED", " OPSHANDLENO_0 like'" + report_dr["DIAGNOSEINTROID"].ToString().Replace("'", "''") + "%' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "' ", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0手术");//药品费
                        dr["newField4"] = this.GetGridData(SICKCODE, "CHARGEOPS", " OPSHANDLENO_0 like'" + report_dr["DIAGNOSEINTROID"].ToString().Replace("'", "''") + "%' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0手术");//手术费
                        dr["newField5"] = this.GetGridData(SICKCODE, "CHARGETREATMENT+CHARGECHECK", " OPSHANDLENO_0 like'" + report_dr["DIAGNOSEINTROID"].ToString().Replace("'", "''") + "%' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0手术");//诊疗费
                        dr["newField8"] = this.GetGridData(SICKCODE, "CHARGEBED+CHARGEWESTMED+CHARGEMIDMED+CHARGECHINESEMED+CHARGEOPS"
                            + "+CHARGENURSE+CHARGERADIA+CHARGEASSAY+CHARGEOXYGEN+CHARGEBLOOD+CHARGEDIAGNOSE+CHARGETREATMENT+CHARGEACCOUCHE"
                            + "+CHARGECHECK+CHARGENARCOSIS+CHARGEBABA+CHARGEACCOMPANYBED+CHARGEOTHER", " OPSHANDLENO_0 like'" + report_dr["DIAGNOSEINTROID"].ToString().Replace("'", "''") + "%' and E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0手术");//总费用
                    }
                    else
                    {
                        // With no OPSHANDLENO_0 condition, these figures cover every discharge in
                        // the window that the helpers match.
                        dr["newField7"] = getGridData(SICKCODE, "E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", officetupe, "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0"); //出院患者人数
                        dr["newField1"] = this.GetGridData(SICKCODE, "INHOSDAYS", " E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//出院患者住院总天数
                        dr["newField2"] = this.GetGridData(SICKCODE, "CHARGEBED", " E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//床位费
                        dr["newField3"] = this.GetGridData(SICKCODE, "CHARGEWESTMED+CHARGEMIDMED+CHARGECHINESEMED", " E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//药品费
                        dr["newField4"] = this.GetGridData(SICKCODE, "CHARGEOPS", " E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0"); //手术费
                        dr["newField5"] = this.GetGridData(SICKCODE, "CHARGETREATMENT+CHARGECHECK", " E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//诊疗费
                        dr["newField8"] = this.GetGridData(SICKCODE, "CHARGEBED+CHARGEWESTMED+CHARGEMIDMED+CHARGECHINESEMED+CHARGEOPS"
                              + "+CHARGENURSE+CHARGERADIA+CHARGEASSAY+CHARGEOXYGEN+CHARGEBLOOD+CHARGEDIAGNOSE+CHARGETREATMENT+CHARGEACCOUCHE"
                             + "+CHARGECHECK+CHARGENARCOSIS+CHARGEBABA+CHARGEACCOMPANYBED+CHARGEOTHER", " E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE>='" + BaseStartDate + "' and  E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE<'" + BaseEndDate + "'", "E_PATHOLOGICALFIRSTPAGE.ICD_10CODE_0");//总费用
                    }
                    // These three columns are set after the branch, so every row carries its name,
                    // office type and id whichever DIAGNOSEID path ran.
                    dr["newField6"] = report_dr["OFFICETYPE"].ToString(); //诊断科别
                    dr["newField0"] = report_dr["SICKNESS"].ToString();// 诊断名称 
                    dr["newField9"] = report_dr["ID"].ToString();// id
                    dt_reportDetailsData.Rows.Add(dr);
                }
                return dt_reportDetailsData;
            }
            catch (Exception ex)
            {
                // Only the message is copied into the LogonException; the original exception stays
                // reachable as its InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Loads every column of E_SICKNESS_STAT into a table named TempData. No ORDER BY is given,
        /// so the database decides the row order.
        /// </summary>
        public DataSet Get_DataList()
        {
            try
            {
                DataSet ds = new DataSet();
                string sql = "SELECT * FROM E_SICKNESS_STAT";
                data.ExecuteDataset(sql, ds, "TempData");
                return ds;
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }

        /// <summary>
        /// For reportType 0, treats M_Q_A as a month number and returns a DataSet with one table,
        /// IMPROPRIATESICKBEDCOUNT, holding that month's sum. Any other reportType returns an empty
        /// DataSet. A month outside 1 to 12 makes the DateTime constructor throw, which surfaces as
        /// a LogonException.
        /// </summary>
        private DataSet ComputQ_HA_A_Date_Report_BATJ_WT_yywsyjfjszqk(string reportId, Int32 reportType,int year, int M_Q_A)
        {
            // The value -1 remains only when reportType is not 0, and that path never reads it.
            Int32 M_or_Q = -1;
            DataSet temp = new DataSet();
            try
            {
                if (reportType == 0)
                {
                    QueryParameterCollection Params;
                    SqlStruct myStruct = new SqlStruct();
                    ImproveUserDataTableData daata = new ImproveUserDataTableData();
                    M_or_Q = M_Q_A;
                    // Selects the stored rows for this report id, year and month number.
                    myStruct.SqlString = @"SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH";
                    Params = new QueryParameterCollection(5);
                    Params.Add("@REPORTID", reportId);
                    Params.Add("@REPORTKIND_ANNUAL", year);
                    Params.Add("@REPORTKIND_MONTH", M_or_Q);
                    data.ExecuteDataset(myStruct.SqlString, Params, daata, "R_IMPROVEUSERDATATABLE");




                    string sql = string.Empty;

                    // SUM over no matching rows still yields one row, with a null value, rather
                    // than an empty table.
                    sql = @"SELECT SUM(IMPROPRIATESICKBEDCOUNT) AS IMPROPRIATESICKBEDCOUNT FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";

                    // This reuses the parameter collection filled for the previous query, with
                    // @StartDate and @EndDate added: the first and the last second of the month.
                    Params.Add("@StartDate", new DateTime(year, M_or_Q, 1));
                    // For month 12, AddMonths(1) rolls into January of the next year, and the
                    // minus one second brings the bound back to 23:59:59 on the last day of
                    // December. The <= in the query then includes that last second.
                    Params.Add("@EndDate", new DateTime(year, M_or_Q, 1).AddMonths(1).AddSeconds(-1));
                    data.ExecuteDataset(sql, Params, temp, "IMPROPRIATESICKBEDCOUNT");
                    return temp;
                }
                else
                {
                    // Any reportType other than 0 gets the empty DataSet created above, with no
                    // query run.
                    return temp;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Rewrites every quoted literal shaped as year-month-day-hour.min.sec in oriText into an
        /// Oracle to_date call, and returns text with no such literal unchanged.
        /// </summary>
        public string CASTDATE(string oriText)
        {
            // The year takes two to four digits and each other part one or two. The enclosing
            // single quotes belong to the match and are consumed by it.
            string[] key = { @"'(?<year>\d{2,4})" + @"-(?<month>\d{1,2})" + @"-(?<day>\d{1,2})" + @"-(?<hour>\d{1,2})" + "." + @"(?<min>\d{1,2})" + "." + @"(?<sec>\d{1,2})'" };
            // The captured parts are copied back unchanged inside new quotes. For example, a
            // literal built as BaseStartDate is, ending in -00.00.00, becomes to_date with the
            // same text and the mask yyyy-mm-dd-HH24.MI.SS.
            return Regex.Replace(oriText, key[0], "to_date('${year}-${month}-${day}-${hour}.${min}.${sec}','yyyy-mm-dd-HH24.MI.SS')");
        }
    }
}
