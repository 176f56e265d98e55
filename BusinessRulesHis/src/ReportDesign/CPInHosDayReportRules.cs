/*
 * Builds a per-diagnosis, per-office table of stay counts and average stay days, split into stays
 * on the clinical pathway and stays off it. GetInHosDayReport runs three queries over a single
 * open connection: pathway patients filtered by pathway ID, plus stay rows and patient rows from
 * the stay DAO. It then hands all three to SetDataSet. SetDataSet walks the patient rows and
 * matches each one against the pathway rows and the stay rows. It collects per-key figures in
 * dictionaries, then writes one row per key into the table that CreateInHosDyaData defines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;

namespace BusinessRules.His.ReportDesign
{
    public class CPInHosDayReportRules
    {
        /// <summary>
        /// 住院天数统计表（临床路径）
        /// </summary>
        public DataSet GetInHosDayReport(DateTime? start, DateTime? end, string officeID, string pathid)
        {
            // Both DAOs below are built on this one access object, so all three queries run over
            // the same open connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                EntityDAO.His.ReportDesign.CPCostReportDAO cpcost = new EntityDAO.His.ReportDesign.CPCostReportDAO(data);
                // Only this query takes pathid; the two stay queries that follow are filtered by
                // date range and office alone.
                DataSet patientDS = cpcost.GetPatientInfo(start, end, officeID, pathid);

                EntityDAO.His.ReportDesign.CPInHosDayReportDAO indao = new EntityDAO.His.ReportDesign.CPInHosDayReportDAO(data);
                DataSet inhosData = indao.GetInHosInfo(start, end, officeID);
                DataSet patientData = indao.GetPatientInfo(start, end, officeID);
                return SetDataSet(patientData, patientDS, inhosData);
            }
            catch (Exception ex)
            {
                // Any failure in the queries or in the merge surfaces as a LogonException carrying
                // the original message and inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after the return value is computed too, so the connection is closed on
                // success as well as on failure.
                data.Close();
            }
        }


        /// <summary>
        /// Merges the three query results into the report table: patientData drives the loop,
        /// patientDS supplies pathway stays and inhosData supplies the other stays.
        /// </summary>
        DataSet SetDataSet(DataSet patientData, DataSet patientDS, DataSet inhosData)
        {
            DataSet ds = CreateInHosDyaData();
            // Per key, four parallel arrays that each grow by one element per contributing patient
            // row: [0] pathway count (0 or 1), [1] pathway days, [2] off-pathway count, [3]
            // off-pathway average days.
            Dictionary<string, double[][]> dic = new System.Collections.Generic.Dictionary<string, double[][]>();
            // Per key, the office ID and office name joined by '|', read back when the output rows
            // are written.
            Dictionary<string, string> dicOffice = new System.Collections.Generic.Dictionary<string, string>();
            // Diagnosis-number and office pairs whose stay rows have already been counted.
            HashSet<string> countedNotPath = new HashSet<string>();
            foreach (DataRow dr in patientData.Tables[0].Rows)
            {
                // Diagnosis text followed by office ID; the office ID is stripped off again when
                // the output row is written.
                string key = dr["INHOSDIAGNOSE"].ToString() + dr["OFFICEID"].ToString();
                string num = dr["INHOSID"].ToString();
                int mark = int.Parse(dr["CURRENTINHOSMARK"].ToString());
                string office = dr["OFFICEID"].ToString();
                List<int> days = new List<int>();
                int pathCount = 0, notPathCount = 0;
                double pathDays = 0, notPathDays = 0;
                string whereStr = string.Format("INHOSID='{0}' and CURRENTINHOSMARK = {1} and OFFICEID='{2}'", num, mark, office);
                // Field<int> needs ENDDAY to be an int column. The descending sort puts the
                // largest ENDDAY first and only that row is used, so a patient adds at most one
                // pathway stay.
                DataRow[] drpsPath = patientDS.Tables[0].Select(whereStr).OrderByDescending(o => o.Field<int>("ENDDAY")).ToArray();
                if (drpsPath.Length > 0)
                {
                    days.Add(int.Parse(drpsPath[0]["ENDDAY"].ToString()));
                    dicOffice[key] = office + "|" + drpsPath[0]["OFFICE"].ToString();
                    pathCount++;
                }
                if (days.Count > 0)
                    pathDays = days.Average();
                days.Clear();

                // Matches the stay table's OFFICEID against the patient row's INHOSOFFICEID, not
                // its OFFICEID.
                DataRow[] drps = inhosData.Tables[0].Select(string.Format("(INHOSDIAGNOSENO='{0}' ) and OFFICEID='{1}'", dr["INHOSDIAGNOSENO"].ToString(), dr["INHOSOFFICEID"].ToString()));
                foreach (DataRow drp in drps)
                {
                    int inhosdays = 0;
                    // Values that are zero or fail to parse are left out of the average, though
                    // they still count in drps.
                    int.TryParse(drp["inhosdays"].ToString(), out inhosdays);
                    if (inhosdays != 0)
                        days.Add(inhosdays);
                }
                if (days.Count > 0)
                    notPathDays = days.Average();
                // A pair seen before contributes a count of 0, so several patient rows with the
                // same diagnosis number and office count those stays once; notPathDays is still
                // appended for each row.
                notPathCount = countedNotPath.Add(dr["INHOSDIAGNOSENO"].ToString() + "|" + dr["INHOSOFFICEID"].ToString()) ? drps.Count() : 0;
                if (drps.Length > 0)
                    dicOffice[key] = office + "|" + drps[0]["OFFICE"].ToString();

                // A row with no pathway stay and no stay rows adds nothing, not even zeros to the
                // arrays.
                if ((pathCount + drps.Length) == 0)
                    continue;
                else if (dic.ContainsKey(key))
                {
                    // Appends this row's four values by copying each array into a list and back.
                    List<double> counts = new List<double>();
                    counts.AddRange(dic[key][0]);
                    counts.Add(pathCount);
                    dic[key][0] = counts.ToArray();
                    counts.Clear();
                    counts.AddRange(dic[key][1]);
                    counts.Add(pathDays);
                    dic[key][1] = counts.ToArray();
                    counts.Clear();
                    counts.AddRange(dic[key][2]);
                    counts.Add(notPathCount);
                    dic[key][2] = counts.ToArray();
                    counts.Clear();
                    counts.AddRange(dic[key][3]);
                    counts.Add(notPathDays);
                    dic[key][3] = counts.ToArray();
                }
                else
                    dic.Add(key, new double[][] { new double[] { pathCount }, new double[] { pathDays }, new double[] { notPathCount }, new double[] { notPathDays } });
            }
            foreach (string key in dic.Keys)
            {
                DataRow dRow = ds.Tables[0].NewRow();
                string[] officeArr = dicOffice[key].Split('|');
                // Strips the office ID from the key to recover the diagnosis text.
                dRow["INHOSDIAGNOSE"] = key.Replace(officeArr[0], "");
                dRow["OFFICE"] = officeArr[1];
                dRow["INHOSCOUNT"] = dic[key][0].Sum() + dic[key][2].Sum();
                // The average over all stays: the summed pathway days plus the off-pathway
                // average times its count, over the total count. For example, 4 days on the
                // pathway and one off-pathway stay of 10 give (4 + 10) / 2 = 7.
                dRow["INHOSDAYS"] = Math.Round((dic[key][1].Sum() + dic[key][3].Average() * dic[key][2].Sum()) / Math.Max(dic[key][0].Sum() + dic[key][2].Sum(), 1), 2);
                dRow["INPATHCOUNT"] = dic[key][0].Sum();
                // The average over the pathway stays: a patient row with no pathway stay adds
                // neither days nor count, and no pathway stay gives 0.
                dRow["INPATHDAYS"] = Math.Round(dic[key][1].Sum() / Math.Max(dic[key][0].Sum(), 1), 2);
                dRow["NOTINPATHCOUNT"] = dic[key][2].Sum();
                // The mean of the per-row averages, where a row with no usable stay days adds a 0:
                // rows averaging 6 and 0 give 3.
                dRow["NOTINPATHDAYS"] = Math.Round(dic[key][3].Average(), 2);
                ds.Tables[0].Rows.Add(dRow);
            }
            return ds;
        }

        /// <summary>
        /// Defines the eight-column output table that SetDataSet fills by these column names;
        /// counts are int and day averages are float.
        /// </summary>
        DataSet CreateInHosDyaData()
        {
            DataSet ds = new DataSet();
            DataTable dtable = new DataTable();
            dtable.Columns.Add("INHOSDIAGNOSE", typeof(string));
            dtable.Columns.Add("OFFICE", typeof(string));
            dtable.Columns.Add("INHOSCOUNT", typeof(int));
            dtable.Columns.Add("INHOSDAYS", typeof(float));
            dtable.Columns.Add("INPATHCOUNT", typeof(int));
            dtable.Columns.Add("INPATHDAYS", typeof(float));
            dtable.Columns.Add("NOTINPATHCOUNT", typeof(int));
            dtable.Columns.Add("NOTINPATHDAYS", typeof(float));
            ds.Tables.Add(dtable);
            return ds;
        }
    }
}
