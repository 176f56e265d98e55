/*
 * Builds clinical-pathway cost report tables, with one row for each clinical pathway that has
 * patients in the requested period and scope. GetAntibioticReport and GetNotDrugReport each open
 * one data access, load their cost rows, and build an empty result table whose columns match the
 * cost categories. Each then calls CostReport with a callback that fills those cost columns.
 * CostReport fills the columns both reports share: office, pathway name, patient count, planned
 * days before surgery and the averages from GetDateNumber. The callbacks total money per patient
 * stay, matched on INHOSID and CURRENTINHOSMARK, and the connection stays open until the finally
 * block closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sylatro.Data;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;
using EntityData.His.Doctor;
using EntityDAO.His.Doctor;
using EntityDAO.His.Inpatient;
using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// The class has no fields, so each public call works only on the data access it creates and
    /// the tables it builds.
    /// </summary>
    public class CPCostReportRules
    {

        /// <summary>
        /// 计算按数据集区分
        /// </summary>
        /// <param name="data"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="reportData"></param>
        /// <param name="costAction"></param>
        /// <returns></returns>
        private DataSet CostReport(IDataAccess data, DateTime? start, DateTime? end, string office, string pathid, DataSet reportData, Action<DataRow[], DataRow> costAction)
        {
            // The rows in pathDS are grouped by CLINICALPATHID below, and each group's row count
            // becomes INPATHCOUNT.
            CPCostReportDAO cpDao = new CPCostReportDAO(data);
            DataSet pathDS = cpDao.GetInCPInfo(start, end, office, pathid);
            // Every pathway schedule is loaded once without a filter, then narrowed to the current
            // pathway inside the loop.
            SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> cpPathScheduleList = new EntityDAO.His.ClinicalPathway.CPPathscheduleDAO(data).GetAll();

            DataSet patientDS = cpDao.GetPatientInfo(start, end, office, pathid);


            // Each distinct pathway id yields one report row, in the order the id first appears in
            // pathDS.
            IEnumerable<string> cptype = pathDS.Tables[0].AsEnumerable().Select(o => o.Field<string>("CLINICALPATHID")).Distinct();
            foreach (string cp in cptype)
            {
                // The first matching row supplies the office, name, type, diagnosis and admission
                // values for the whole pathway.
                DataRow[] rows = pathDS.Tables[0].Select("CLINICALPATHID = '" + cp + "'");
                if (rows.Length == 0)
                {
                    continue;
                }
                // NewRow takes the schema of the table passed in, including the extra cost columns
                // the caller added. The row joins the table only at the Rows.Add call below, after
                // the callback has filled it.
                DataRow newRow = reportData.Tables[0].NewRow();
                newRow["OFFICE"] = rows[0]["OFFICE"].ToString();
                newRow["INPATHCOUNT"] = rows.Length;
                newRow["CLINICALPATHNAME"] = rows[0]["CLINICALPATHNAME"].ToString();
                newRow["PATHTYPE"] = rows[0]["PATHTYPE"].ToString();
                newRow["INHOSDIAGNOSE"] = rows[0]["INHOSDIAGNOSE"].ToString();
                newRow["DATEOFADMISSION"] = rows[0]["DATEOFADMISSION"];

                // The value stays 0 when the pathway schedule has no step labelled "手术日".
                newRow["BEFORESURGERY"] = 0;

                int before = 0;
                // This counts schedule steps, ordered by Startday, that come before the first
                // "手术日" step. For example, with Startdays 1, 2 and 3 and surgery on the third
                // step, the value is 2.
                foreach (var item in cpPathScheduleList.Where(o => o.Clinicalpathid == rows[0]["CLINICALPATHID"].ToString()).OrderBy(o=>o.Startday))
                {
                    if (item.Datedescription == "手术日")
                    {
                        newRow["BEFORESURGERY"] = before;
                        break;
                    }
                    before++;
                }

                double averagedate, averagebe;
                GetDateNumber(rows[0]["CLINICALPATHID"].ToString(), patientDS, out averagedate, out averagebe);

                // The double is cast to decimal and rounded to two places away from zero, so 3.125
                // becomes 3.13. It is then stored in a double-typed column.
                newRow["AVERAGEDATE"] = Math.Round((decimal)averagedate, 2, MidpointRounding.AwayFromZero);
                newRow["AVERAGEBEFORESURGERY"] = Math.Round((decimal)averagebe, 2, MidpointRounding.AwayFromZero);

                // The callback writes the report-specific cost columns. If the callback is null,
                // those columns stay DBNull.
                if (costAction != null)
                {
                    costAction(rows, newRow);
                }

                reportData.Tables[0].Rows.Add(newRow);
            }
            return reportData;
        }

        /// <summary>
        /// 获取抗菌药物统计报表
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="office"></param>
        /// <param name="pathid"></param>
        /// <returns></returns>
        public DataSet GetAntibioticReport(DateTime start, DateTime end, string office, string pathid)
        {
            // Every call creates its own data access, and the finally block closes it whether the
            // build succeeds or throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DataSet antimicrobialsDS;

                LongTermMedOrdDAO ltmeDao = new LongTermMedOrdDAO(data);
                // The period filter is applied here, but office and pathway are not. Charges are
                // tied to pathway patients later, one stay at a time, in GetAntimicrobialNumber.
                antimicrobialsDS = ltmeDao.FindByAntibacterialLongAndTemp(start, end);
                // Each distinct non-empty antibacterial level becomes a decimal column named
                // "Drug" plus the level; for example, level "2" gives "Drug2".
                string[] antibac = antimicrobialsDS.Tables[0].AsEnumerable().Select(o => o.Field<string>("ANTIBACTERIALLEVEL")).Distinct().ToArray();
                DataSet newReportData = CreateAntimicrobialData();
                foreach (string str in antibac)
                {
                    if (string.IsNullOrEmpty(str))
                    {
                        continue;
                    }
                    newReportData.Tables[0].Columns.Add("Drug" + str, typeof(decimal));
                }

                // The callback writes each level's total rounded to two places. SUM is the rounded
                // total of the unrounded level amounts. A level with no charges for the pathway is
                // never written and stays DBNull.
                DataSet ds = CostReport(data, start, end, office, pathid, newReportData,
                            (rows, newRow) =>
                            {
                                Dictionary<string, decimal> dic;
                                GetAntimicrobialNumber(rows, antimicrobialsDS, out dic);
                                decimal sum = new decimal(0);
                                foreach (var key in dic.Keys)
                                {
                                    newRow["Drug" + key] = Math.Round(dic[key], 2, MidpointRounding.AwayFromZero);
                                    sum += dic[key];
                                }
                                newRow["SUM"] = Math.Round(sum, 2, MidpointRounding.AwayFromZero);
                            });

                return ds;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as the framework exception, keeping the original message
                // and using the original as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取非药物治疗统计报表
        /// </summary>
        /// <param name="drugFilter"></param>
        /// <param name="drugParam"></param>
        /// <param name="allFilter"></param>
        /// <param name="allParam"></param>
        /// <returns></returns>
        public DataSet GetNotDrugReport(DateTime start, DateTime end, string officeid, string pathid, string drugFilter, decimal drugParam, string allFilter, decimal allParam)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                DataSet costDS = inHosChargeDetailDAO.FindByCostLongAndTemp(start, end);

                SummaryInfoDAO summaryDAO = new SummaryInfoDAO(data);
                DataSet summaryDS = summaryDAO.GetSummary();
                EnumerableRowCollection<DataRow> summary = summaryDS.Tables[0].AsEnumerable();

                //过滤费用中的 西药费 医材费 中草药 中成药
                string[] filter = { "西药费", "医材费", "中草药", "中成药" };

                // Every summary category except the four drug categories becomes a column with its
                // plain name. CreateNotDrugData adds the four drug categories as "Drug"-prefixed
                // columns.
                List<string> summarys = summary.Where(o => !filter.Contains(o.Field<string>("SUMMARY"))).Select(o => o.Field<string>("SUMMARY")).Distinct().ToList();

                DataSet notDrugDS = CreateNotDrugData(summarys.ToArray());
                // After this line, summarys lists every per-category column the callback writes.
                // This lets a category with no charges for a pathway get 0 instead of DBNull.
                summarys.AddRange(new string[] { "Drug西药费", "Drug医材费", "Drug中草药", "Drug中成药" });

                DataSet ds = CostReport(data, start, end, officeid, pathid, notDrugDS,
                            (rows, newRow) =>
                            {
                                decimal drugSum, notDrugSum;

                                // Non-drug items are keyed by their plain summary, and items with
                                // ITEMID 01 to 04 are keyed by "Drug" plus their summary. A key
                                // that is not in summarys is not written to the row.
                                Dictionary<string, decimal> dic = GetNotDrugNumber(rows, costDS, out drugSum, out notDrugSum);
                                foreach (string str in summarys)
                                {
                                    if (dic.ContainsKey(str))
                                    {
                                        newRow[str] = Math.Round(dic[str], 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        newRow[str] = 0;
                                    }
                                }
                                // The totals come from the unrounded sums. Sum is rounded once, so
                                // it can differ by 0.01 from the sum of the two rounded parts.
                                newRow["DrutSum"] = Math.Round(drugSum, 2, MidpointRounding.AwayFromZero);
                                newRow["NotDurgSum"] = Math.Round(notDrugSum, 2, MidpointRounding.AwayFromZero);
                                newRow["Sum"] = Math.Round(drugSum + notDrugSum, 2, MidpointRounding.AwayFromZero);
                            });

                //筛选出符合条件的数据
                EnumerableRowCollection<DataRow> allReport = ds.Tables[0].AsEnumerable();
                // A filter applies only when its text is not empty and its threshold is positive.
                // "大于" keeps values strictly greater and "小于" keeps values strictly less; any
                // other text leaves rows unfiltered. When both filters apply they combine, so drug
                // "大于" 100 with total "小于" 500 keeps rows where DrutSum > 100 and Sum < 500.
                if (drugFilter != string.Empty && drugParam > 0)
                {
                    if (drugFilter == "大于")
                    {
                        allReport = allReport.Where(o => o.Field<decimal>("DrutSum") > drugParam);
                    }
                    else if (drugFilter == "小于")
                    {
                        allReport = allReport.Where(o => o.Field<decimal>("DrutSum") < drugParam);
                    }
                }
                if (allFilter != string.Empty && allParam > 0)
                {
                    if (allFilter == "大于")
                    {
                        allReport = allReport.Where(o => o.Field<decimal>("Sum") > allParam);
                    }
                    else if (allFilter == "小于")
                    {
                        allReport = allReport.Where(o => o.Field<decimal>("Sum") < allParam);
                    }
                }

                // Clone copies only the schema. The query is turned into an array first, and each
                // kept row's values are then copied into the new table.
                DataSet result = ds.Clone();
                foreach (DataRow o in allReport.ToArray())
                {
                    result.Tables[0].Rows.Add(o.ItemArray);
                }

                return result;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 计算非药物费用比例
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="costDS"></param>
        /// <param name="drugSum"></param>
        /// <param name="notDrugSum"></param>
        /// <returns></returns>
        private Dictionary<string, decimal> GetNotDrugNumber(DataRow[] rows, DataSet costDS, out decimal drugSum, out decimal notDrugSum)
        {
            drugSum = new decimal(0);
            notDrugSum = new decimal(0);
            Dictionary<string, decimal> dic = new Dictionary<string, decimal>();
            foreach (DataRow dr in rows)
            {
                // Charges are matched to each admission by INHOSID and CURRENTINHOSMARK. The mark
                // is inserted without quotes, so it is compared as a number.
                DataRow[] costRows = costDS.Tables[0].Select(string.Format("INHOSID='{0}' and CURRENTINHOSMARK = {1}", dr["INHOSID"].ToString(), dr["CURRENTINHOSMARK"].ToString()));
                foreach (DataRow row in costRows)
                {
                    decimal cost = new decimal(0);
                    // If MONEY does not parse, TryParse leaves cost at 0. The charge then adds
                    // nothing to the totals, but its summary key is still created.
                    decimal.TryParse(row["MONEY"].ToString(), out cost);
                    string summary = row["SUMMARY"].ToString();
                    // ITEMID 01 to 04 count as drug charges, and their key gets the "Drug" prefix
                    // so it matches the drug column names.
                    if (row["ITEMID"].ToString() == "01" || row["ITEMID"].ToString() == "02" || row["ITEMID"].ToString() == "03" || row["ITEMID"].ToString() == "04")
                    {
                        summary = "Drug" + row["SUMMARY"].ToString();
                        //药物费用
                        drugSum += cost;
                    }
                    else
                    {
                        //非药物费用
                        notDrugSum += cost;
                    }

                    // Amounts build up per key across every admission of the pathway, not per
                    // patient.
                    if (!dic.ContainsKey(summary))
                    {
                        dic.Add(summary, cost);
                    }
                    else
                    {
                        dic[summary] += cost;
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取平均住院日 和 手术前平均天数
        /// </summary>
        /// <param name="cpid"></param>
        /// <returns></returns>
        private void GetDateNumber(string cpid, DataSet patientDS, out double averagedate, out double averageBeforeSurgery)
        {
            // Both averages remain 0 when the pathway has no matching patient rows.
            averageBeforeSurgery = 0;
            averagedate = 0;
            List<int> date = new List<int>();
            List<int> before = new List<int>();
            // Each distinct PATIENTSCLINICALID for the pathway counts as one patient in both
            // averages.
            IEnumerable<string> pclid = patientDS.Tables[0].AsEnumerable().Where(o => o.Field<string>("CLINICALPATHID") == cpid).Select(o => o.Field<string>("PATIENTSCLINICALID")).Distinct();
            foreach (string pcl in pclid)
            {
                // Rows are sorted by ENDDAY descending, so dr[0] holds the largest ENDDAY, which
                // is used as this patient's stay length. The surgery count below walks the rows in
                // ascending order.
                DataRow[] dr = patientDS.Tables[0].Select("PATIENTSCLINICALID = '" + pcl + "'").OrderByDescending(o => o.Field<int>("ENDDAY")).ToArray();
                if (dr.Length == 0)
                {
                    continue;
                }
                date.Add(int.Parse(dr[0]["ENDDAY"].ToString()));

                // Counts rows before the first "手术日" row in ascending ENDDAY order; with ENDDAYs
                // 1, 2 and 3 and surgery on the third, the result is 2. A patient with no surgery
                // row adds a stay length but no before-surgery count.
                int days = 0;
                foreach (DataRow o in dr.Reverse())
                {
                    if (o["DATEDESCRIPTION"].ToString() == "手术日")
                    {
                        before.Add(days);
                        break;
                    }
                    days++;
                }
            }
            if (before.Count != 0)
            {
                // This average covers only patients with a surgery row. It is rounded here and
                // rounded again by CostReport.
                averageBeforeSurgery = Math.Round(before.Average(), 2, MidpointRounding.AwayFromZero);
            }
            if (date.Count != 0)
            {
                // For example, stays of 5, 6 and 8 days average 6.333…, which CostReport rounds to
                // 6.33.
                averagedate = date.Average();
            }
        }

        /// <summary>
        /// 统计抗菌药物不同级别的数量和费用
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="antimicrobialDs"></param>
        /// <param name="dic"></param>
        private void GetAntimicrobialNumber(DataRow[] rows, DataSet antimicrobialDs, out Dictionary<string, decimal> dic)
        {
            dic = new Dictionary<string, decimal>();

            foreach (DataRow dr in rows)
            {
                // The filter drops rows with an empty level, and the trimmed check below also
                // skips levels that are only whitespace. Dictionary keys are the trimmed levels.
                DataRow[] costRows = antimicrobialDs.Tables[0].Select(string.Format("INHOSID='{0}' and CURRENTINHOSMARK = {1} and ANTIBACTERIALLEVEL <> ''", dr["INHOSID"].ToString(), dr["CURRENTINHOSMARK"].ToString()));
                foreach (DataRow row in costRows)
                {
                    decimal cost = new decimal(0);
                    decimal.TryParse(row["MONEY"].ToString(), out cost);

                    var antibac = row["ANTIBACTERIALLEVEL"].ToString().Trim();
                    if (string.IsNullOrEmpty(antibac))
                    {
                        continue;
                    }

                    if (!dic.ContainsKey(antibac))
                    {
                        dic.Add(antibac, cost);
                    }
                    else
                    {
                        dic[antibac] += cost;
                    }
                }
            }
        }


        /// <summary>
        /// These columns are shared by both reports and filled by CostReport. DATEOFADMISSION is
        /// typed int.
        /// </summary>
        private DataTable CreateBaseTable()
        {
            return new DataTable()
            {
                Columns = { 
                    { "OFFICE", typeof(string) },
                    { "CLINICALPATHNAME", typeof(string) }, 
                    { "INHOSDIAGNOSE", typeof(string) }, 
                    {"PATHTYPE",typeof(string)},
                    { "INPATHCOUNT", typeof(int) },
                    { "DATEOFADMISSION", typeof(int) }, 
                    { "AVERAGEDATE", typeof(double) }, 
                    { "BEFORESURGERY", typeof(int) }, 
                    { "AVERAGEBEFORESURGERY", typeof(double) }
                }
            };
        }

        /// <summary>
        /// The per-level "Drug" columns are added later by GetAntibioticReport, once the levels in
        /// the period are known.
        /// </summary>
        private DataSet CreateAntimicrobialData()
        {
            DataSet ds = new DataSet();
            DataTable dt = CreateBaseTable();

            dt.Columns.Add("ANTIMICROBIAL1", typeof(decimal));
            dt.Columns.Add("ANTIMICROBIAL2", typeof(decimal));
            dt.Columns.Add("ANTIMICROBIAL3", typeof(decimal));
            dt.Columns.Add("SUM", typeof(decimal));
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// The column names must match the keys the GetNotDrugReport callback writes. Adding a
        /// column name that already exists throws, and the caller passes distinct summaries to
        /// avoid this.
        /// </summary>
        private DataSet CreateNotDrugData(string[] summaryType)
        {
            DataSet ds = new DataSet();
            DataTable dt = CreateBaseTable();
            foreach (var str in summaryType)
            {
                dt.Columns.Add(str, typeof(decimal));
            }
            dt.Columns.Add("Drug西药费", typeof(decimal));
            dt.Columns.Add("Drug医材费", typeof(decimal));
            dt.Columns.Add("Drug中草药", typeof(decimal));
            dt.Columns.Add("Drug中成药", typeof(decimal));
            dt.Columns.Add("DrutSum", typeof(decimal));
            dt.Columns.Add("NotDurgSum", typeof(decimal));
            dt.Columns.Add("Sum", typeof(decimal));

            ds.Tables.Add(dt);
            return ds;
        }
    }
}
