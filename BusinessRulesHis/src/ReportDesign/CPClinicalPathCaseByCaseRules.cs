/*
 * Builds the case-by-case clinical pathway report as a DataSet and fills in derived columns on
 * each row in memory. GetStatementsSet loads the base rows with GetFirstData, then loads a second
 * table of hospital stays for the same date range. Each base row gets yes/no flags for infection,
 * complications and initial diagnosis, plus the days from office entry to the earliest operation.
 * Two row filters on the second table set flags for a same-day return and a return within the
 * following window. ColumnValueIsDBNull treats placeholder text as empty for these checks.
 */
using System;
using System.Data;

using EntityDAO.His.ReportDesign;
using Sylatro.ExceptionManagement;

using Sylatro.Data;

namespace BusinessRules.His.ReportDesign
{
    public class CPClinicalPathCaseByCaseRules
    {
        /// <summary>
        /// 获取报表数据集
        /// </summary>
        /// <returns>报表数据集</returns>
        public DataSet GetStatementsSet(string diseasName, string officeName, DateTime startDate, DateTime endDate)
        {
            // Uses the factory's connection with no transaction, because the rows are only changed
            // in memory and nothing is written back.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                CPClinicalPathCaseByCaseDAO dao = new CPClinicalPathCaseByCaseDAO(data);
                
                DataSet result = dao.GetFirstData(diseasName, officeName, startDate, endDate);

                // Only the first table of this result is used, as a lookup of stays for the
                // readmission filters below.
                DataTable tab = dao.GetOutAndInHosAgeinData(startDate, endDate).Tables[0];
                // A null result or an empty first table is returned unchanged, with no derived
                // columns filled.
                if (result != null
                    && result.Tables[0] != null
                    && result.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in result.Tables[0].Rows)
                    {
                        ///院内感染
                        if (this.ColumnValueIsDBNull(dr["HOSINFECTION"] + ""))
                        {
                            dr["HOSINFECTION"] = "";
                        }
                        // After normalising, any empty or placeholder value becomes 否 and any real
                        // text becomes 是.
                        if (string.IsNullOrEmpty(dr["HOSINFECTION"] + ""))
                        {
                            dr["HOSINFECTION"] = "否";
                        }
                        else
                        {
                            dr["HOSINFECTION"] = "是";
                        }
                        ///并发症
                        if (this.ColumnValueIsDBNull(dr["SYNDROME_0"] + ""))
                        {
                            dr["SYNDROME_0"] = "";
                        }
                        // 有 requires a real SYNDROME_0 and a SYNDROME_1 that is not 非手术. Either
                        // condition failing gives 无.
                        if (!string.IsNullOrEmpty(dr["SYNDROME_0"] + "") && (dr["SYNDROME_1"] + "") != "非手术")
                        {
                            dr["ISCOMPLICATIONS"] = "有";
                        }
                        else
                        {
                            dr["ISCOMPLICATIONS"] = "无";
                        }
                        ///手术前天数
                        string _opsdate = "";
                        ///门（急）诊日期
                        string _enteroffice = "是";///（初步诊断是否在相应疾病临床路径）病种
                        // An empty ENTEROFFICEDATE falls back to the current time, so
                        // BEFORESURGERYDAY is then measured from now.
                        DateTime date = Convert.ToDateTime((dr["ENTEROFFICEDATE"] != null && dr["ENTEROFFICEDATE"].ToString() != "") ? dr["ENTEROFFICEDATE"].ToString() : DateTime.Now.ToString());
                        ///(初步诊断是否在相应疾病临床路径)
                        
                        for (int i = 0; i <= 4; i++)
                        {
                            string columnkey = "CLOSEUP_" + i;
                            if (this.ColumnValueIsDBNull(dr[columnkey] + ""))
                            {
                                dr[columnkey] = "";
                            }
                            // The value flips to 否 at most once. A single empty or 甲 slot among
                            // the five is enough, and later slots cannot set it back.
                            if (_enteroffice == "是" && (dr[columnkey] == null ||dr[columnkey].ToString() == ""|| dr[columnkey].ToString() == "甲"))
                            {
                                _enteroffice = "否";
                            }
                            string opskey = "OPSDATE_" + i;///手术时间
                            // Keeps the earliest operation date across the slots. For example,
                            // slots holding day 5 and day 3 leave day 3.
                            if (_opsdate == "" && !string.IsNullOrEmpty(dr[opskey] + ""))
                            {
                                _opsdate = dr[opskey] + "";
                            }
                            else if (_opsdate != "" && !string.IsNullOrEmpty(dr[opskey] + ""))
                            {
                                if (Convert.ToDateTime(dr[opskey]) < (Convert.ToDateTime(_opsdate)))
                                {
                                    _opsdate = dr[opskey] + "";
                                }
                            }
                        }
                        dr["HANDINFECTION"] = _enteroffice;
                        if (string.IsNullOrEmpty(_opsdate))
                        {
                            dr["BEFORESURGERYDAY"] = 0;
                        }
                        else
                        {
                            // TimeSpan.Days drops partial days. For example, entry at noon on day
                            // 0 and an operation at 09:00 on day 3 gives 2 days 21 hours, which
                            // becomes 2.
                            dr["BEFORESURGERYDAY"] = Convert.ToDateTime(_opsdate).Subtract(date).Days;
                        }

                        ///当前住院天数过滤条件
                        string INHOSID = dr["INHOSID"].ToString();//--相同住院流水号
                        // Convert.ToInt32 throws on an empty mark, and the throw surfaces as a
                        // LogonException that ends the whole report.
                        Int32 CURRENTINHOSMARK = Convert.ToInt32(dr["CURRENTINHOSMARK"].ToString());//--数据集中记录的住院天数大于此记录住院天数
                        DateTime Startdate = Convert.ToDateTime(dr["LEAVEHOSDATE"].ToString());//--出院日
                        DateTime Enddate = Convert.ToDateTime(dr["LEAVEHOSDATE"].ToString()).AddDays(1);//--出院日的第二天
                        // Filtering a copy leaves the shared tab's default view untouched for the
                        // next row.
                        DataView dv1 = tab.Copy().DefaultView;
                        // Matches stays with the same INHOSID and a larger CURRENTINHOSMARK that
                        // entered from the discharge time up to 24 hours later. No match leaves
                        // THEDAYINHOS as loaded.
                        dv1.RowFilter = " INHOSID='" + INHOSID + "' and CURRENTINHOSMARK>" + CURRENTINHOSMARK +
                            " and ENTERHOSDATE>='" + Startdate + "' and ENTERHOSDATE<'" + Enddate + "'"; DataTable DTable = dv1.ToTable(); ;
                        if (DTable != null && DTable.Rows.Count > 0)
                        {
                            dr["THEDAYINHOS"] = "是";
                        }
                        ///出院后30天内的非计划重返
                        DateTime Startdates = Convert.ToDateTime(dr["LEAVEHOSDATE"].ToString()).AddDays(1);//--出院日的第二天
                        DateTime Enddates = Convert.ToDateTime(dr["LEAVEHOSDATE"].ToString()).AddDays(32);//--出院日的32天
                        DateTime LeaveTime = Convert.ToDateTime(dr["LEAVEHOSDATE"]);//--出院日
                        DataView dv2 = tab.Copy().DefaultView;
                        // The second window runs from the day after discharge through discharge
                        // plus 32 days, exclusive. It sets OUT2AND31INAGEIN, and the flag is left
                        // unset when no row matches.
                        dv2.RowFilter = " INHOSID='" + INHOSID + "' and CURRENTINHOSMARK>" + CURRENTINHOSMARK +
                            " and ENTERHOSDATE>='" + Startdates + "' and ENTERHOSDATE<'" + Enddates + "'";
                        DataTable DTable1 = dv2.ToTable();
                        if (DTable1 != null && DTable1.Rows.Count > 0)
                        {
                            dr["OUT2AND31INAGEIN"] = "是";
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 判断查询出来的值是否为空 类似“无”，"——还有很多合法的未填真的值。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool ColumnValueIsDBNull(string value)
        {
            // Returns true for null, for "" (the loop never runs) and for strings made only of 无,
            // _, -, — or －. For example, "——" is true, while "无并发症" is false at its second
            // character.
            bool res = true;
            if (value == null)
            {
                res = true;
            }
            else
            {
                for (int i = 0; i < value.Length; i++)
                {
                    String j = value.Substring(i, 1);
                    if (j == "无" || j == "_" || j == "-" || j == "—" || j == "－")
                    {

                    }
                    else
                    {
                        res = false;
                        break;
                    }
                }
            }
            return res;
        }
    }
}
