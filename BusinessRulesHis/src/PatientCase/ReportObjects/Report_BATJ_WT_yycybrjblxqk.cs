/*
 * Builds a two-stage hospital report. The first-page path loads the field descriptions for
 * _ReportID into the inherited field list. It then reads source rows for a date range, flattens
 * each row into one record per field and saves them with SavaReportData_Improve. The level-2 path
 * reads saved FIELDIDRESULT values back, groups each nine into one report row, sorts by 序号 and
 * merges rows that share a 序号 by summing their counts. Both paths take their field lookup key from
 * ReportID, and each opens DataAccess and closes it in a finally block.
 */
using System;
using System.Data;
using BusinessRules.His.PatientCase.ReportBase;
using EntityDAO.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// Keeps only the report name and ID itself; DataAccess, FieldList and Initalize_fieldList come
    /// from AbstractStrategy.
    /// </summary>
    public class Report_BATJ_WT_yycybrjblxqk : AbstractStrategy
    {
        private string _reportName = null;

        /// <summary>
        /// Lookup key for FindR_FieldDescriptionTableFieldsByName in both first-page methods; it
        /// stays null until the ReportID setter runs.
        /// </summary>
        private string _ReportID = null;

        public Report_BATJ_WT_yycybrjblxqk()
        { }

        public override System.Data.DataSet ReportCompute(params object[] reportParams)
        {

            DataSet reportSet = null;

            return reportSet;
        }

        public override string ReportName
        {
            get
            {
                return _reportName;
            }
            set
            {
                _reportName = value;
            }
        }

        public override string ReportID
        {
            get
            {
                return _ReportID;
            }
            set
            {
                _ReportID = value;
            }
        }

        /// <summary>
        /// Field descriptions are loaded before processing because CreateIudtdEntity builds its
        /// records from FieldList; reportParams pass through unchanged.
        /// </summary>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            DataSet dsField = null;

            FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(DataAccess);
            dsField = fieldDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            Initalize_fieldList(dsField);

            ProcessReport_BATJ_WT_yycybrjblxqk(reportParams);
        }

        /// <summary>
        /// Same field-list setup as ReportComputeFromFirstPage, but returns the regrouped and
        /// merged DataSet instead of saving.
        /// </summary>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            DataSet dsField = null;

            FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(DataAccess);
            dsField = fieldDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            Initalize_fieldList(dsField);

            return ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Level2(reportParams);
        }

        /// <summary>
        /// Reads six positional parameters. Indexes 2 and 3 must be boxed DateTime values, or the
        /// casts throw InvalidCastException, and a shorter array makes GetValue throw
        /// IndexOutOfRangeException.
        /// </summary>
        public void ProcessReport_BATJ_WT_yycybrjblxqk(params object[] reportParams)
        {
            string fullSaved = reportParams.GetValue(0).ToString();
            string Operator = reportParams.GetValue(1).ToString();
            DateTime StartDate = (DateTime)reportParams.GetValue(2);
            DateTime EndDate = (DateTime)reportParams.GetValue(3);
            string reportId = reportParams.GetValue(4).ToString();
            string ProcessMode = reportParams.GetValue(5).ToString();

            int iImproveUserDataTableIndex = 0;


            DataSet dsTmp = new DataSet();
            dsTmp.Clear();

            Sylatro.Data.IDataAccess da = DataAccess;
            // The connection is opened once here and shared by both DAOs built from the same da.
            da.Open();
            try
            {
                ImproveUserDataTableDAO improveUserDataTableDAO = new ImproveUserDataTableDAO(da);
                FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(da);
                // Source rows for the StartDate–EndDate range; each must hold a column for every
                // FieldName in FieldList.
                DataTable dtTmp = improveUserDataTableDAO.LoadDataForBATJ_WT_yycybrjblxqk(StartDate, EndDate);

                // 存储数据
                this.SavaReportData_Improve(CreateIudtdEntity(dtTmp, Operator, StartDate, EndDate, reportId));

                iImproveUserDataTableIndex++;
            }
            catch (Exception eX)
            {
                da.Close();
                // Any failure is rethrown as LogonException, which keeps the original message and
                // the inner exception.
                throw new LogonException(eX.Message, eX);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Needs at least eight parameters. Indexes 2–4 must be boxed ints and indexes 6–7 boxed
        /// DateTimes, otherwise the unboxing casts throw InvalidCastException.
        /// </summary>
        public DataSet ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Level2(params object[] reportParams)
        {
            string fullSaved = reportParams.GetValue(0).ToString();
            string Operator = reportParams.GetValue(1).ToString();
            int StartYear = (int)reportParams.GetValue(2);
            int StartMonth = (int)reportParams.GetValue(3);
            int EndYear = (int)reportParams.GetValue(4);
            int EndMonth = (int)reportParams.GetValue(4);
            string reportId = reportParams.GetValue(5).ToString();
            DateTime StartDate = (DateTime)reportParams.GetValue(6);
            DateTime EndDate = (DateTime)reportParams.GetValue(7);
            int iLenght = (int)reportParams.Length;

            DataSet dsTmp = new DataSet();
            dsTmp.Clear();

            Sylatro.Data.IDataAccess da = DataAccess;
            da.Open();
            try
            {
                ImproveUserDataTableDAO improveUserDataTableDAO = new ImproveUserDataTableDAO(da);
                FieldDescriptionTableDAO fieldDAO = new FieldDescriptionTableDAO(da);
                // The returned set must hold a TEMPDATA table with a FIELDIDRESULT column, which
                // CreaateIudtdEntity_Level2 reads by name.
                DataSet dsMtm = improveUserDataTableDAO.Get_WT5_ReportData(Operator, StartYear, StartMonth, EndYear);
                return CreaateIudtdEntity_Level2(dsMtm);
            }
            catch (Exception eX)
            {
                da.Close();
                throw new LogonException(eX.Message, eX);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Flattens a table into one row per source row and field. For example, 2 source rows with
        /// 3 fields give 6 rows with USERDATAID 1 to 6 and RECORDSERIALNUMBER 0,0,0,1,1,1. The
        /// OPERATOR column gets the last argument. A missing column named by FieldName makes the
        /// DataRow indexer throw ArgumentException.
        /// </summary>
        private DataSet CreateIudtdEntity(DataTable dt, string reportId, DateTime StartDate, DateTime EndDate, string Operator)
        {
            int iIndex = 1;
            int recordIndex = 0;

            DataRow targetDR = null;
            ImproveUserDataTableData iudtd = null;
            iudtd = new ImproveUserDataTableData();

            foreach (DataRow dr in dt.Rows)
            {
                foreach (ReportFieldInfo item in FieldList)
                {
                    targetDR = iudtd.Tables[0].NewRow();
                    targetDR["FIELDIDRESULT"] = dr[item.FieldName].ToString();
                    targetDR["REPORTID"] = item.ReportID;
                    targetDR["FIELDID"] = item.FieldID;
                    targetDR["USERDATAID"] = iIndex;
                    targetDR["DATEMARK"] = 0;
                    targetDR["OPERATIONDATETIME"] = DateTime.Now;
                    targetDR["OPERATOR"] = Operator;
                    targetDR["RECORDSERIALNUMBER"] = recordIndex;
                    targetDR["REMARK"] = "无";
                    targetDR["ISTRANSITIONCOLUMNMARK"] = 0;
                    // The month, quarter and year columns all come from EndDate alone; for
                    // example, month 5 gives quarter 2.
                    targetDR["REPORTKIND_MONTH"] = EndDate.Month;
                    targetDR["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                    targetDR["REPORTKIND_ANNUAL"] = EndDate.Year;

                    iudtd.Tables[0].Rows.Add(targetDR);
                    iIndex++;
                }
                recordIndex++;
            }
            return iudtd;
        }

        /// <summary>
        /// Turns a flat stream of FIELDIDRESULT values into report rows. The nine columns are, in
        /// order, the disease name, six outcome and bed-day counts, disease composition and 序号 at
        /// index 8.
        /// </summary>
        public DataSet CreaateIudtdEntity_Level2(DataSet dsRecord)
        {
            DataSet dsTemp = new DataSet();
            DataTable dtTmp = new DataTable("report");
            dtTmp.Columns.Add("疾病名称", typeof(String));
            dtTmp.Columns.Add("治愈", typeof(String));
            dtTmp.Columns.Add("好转", typeof(String));
            dtTmp.Columns.Add("未愈", typeof(String));
            dtTmp.Columns.Add("死亡", typeof(String));
            dtTmp.Columns.Add("其他", typeof(String));
            dtTmp.Columns.Add("出院者占用总床日数", typeof(String));
            dtTmp.Columns.Add("疾病构成", typeof(String));
            dtTmp.Columns.Add("序号", typeof(Int32));
            dsTemp.Tables.Add(dtTmp);

            DataRow drNow = null;
            for (int i = 0; i < dsRecord.Tables["TEMPDATA"].Rows.Count; i++)
            {
                // Value i goes into column i % 9, so 18 values fill two rows. A row is added as
                // soon as its first cell is set, and later cells still land in it through drNow. A
                // trailing group of fewer than nine values leaves its remaining columns null.
                int iTmp = i % 9;
                if (iTmp == 0)
                {
                    drNow = dsTemp.Tables["report"].NewRow();
                }
                drNow[ iTmp] = dsRecord.Tables["TEMPDATA"].Rows[i]["FIELDIDRESULT"];
                if (iTmp == 0)
                {
                    dsTemp.Tables["report"].Rows.Add(drNow);
                }
            }


            DataSet dsRecored = null;
            dsRecored = dsTemp.Clone();
            DataRow[] drTmps;
            DataRow drTmp;
            // An empty filter selects every row, sorted ascending by the Int32 序号 column, and the
            // rows are copied into a clone with the same schema.
            drTmps = dsTemp.Tables["report"].Select("", "序号");
            foreach (DataRow itemTmpa in drTmps)
            {
                drTmp = itemTmpa;
                dsRecored.Tables[0].ImportRow(drTmp);
            }

            // Clear keeps the schema but drops the rows, so dsTemp can be reused as the merge
            // output.
            dsTemp.Clear();

            // For each sorted row, the output is scanned for the same trimmed 序号. On a match, the
            // six count columns are added as integers; for example, 治愈 "2" plus "5" becomes "7".
            // The name and 疾病构成 of the first row with that 序号 are kept. A null count throws
            // InvalidCastException and a non-numeric one throws FormatException.
            foreach (object item in dsRecored.Tables["report"].Rows)
            {
                drTmp = (DataRow)item;
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    bool bCanAdd = false;
                    for (int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
                    {
                        if (drTmp["序号"].ToString().Trim() == dsTemp.Tables[0].Rows[i]["序号"].ToString().Trim())
                        {
                            bCanAdd = true;
                            dsTemp.Tables[0].Rows[i]["治愈"] = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["治愈"]) + Convert.ToInt32(drTmp["治愈"]);
                            dsTemp.Tables[0].Rows[i]["好转"] = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["好转"]) + Convert.ToInt32(drTmp["好转"]);
                            dsTemp.Tables[0].Rows[i]["未愈"] = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["未愈"]) + Convert.ToInt32(drTmp["未愈"]);
                            dsTemp.Tables[0].Rows[i]["死亡"] = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["死亡"]) + Convert.ToInt32(drTmp["死亡"]);
                            dsTemp.Tables[0].Rows[i]["其他"] = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["其他"]) + Convert.ToInt32(drTmp["其他"]);
                            dsTemp.Tables[0].Rows[i]["出院者占用总床日数"] = Convert.ToInt32(dsTemp.Tables[0].Rows[i]["出院者占用总床日数"]) + Convert.ToInt32(drTmp["出院者占用总床日数"]);

                            break;
                        }
                    }
                    // bCanAdd is true only when the row was merged into an existing one, so
                    // unmatched rows are imported as new rows.
                    if (!bCanAdd)
                    {
                        dsTemp.Tables[0].ImportRow(drTmp);
                    }
                }
                else
                {
                    // The first row has nothing to match against and is imported directly.
                    dsTemp.Tables[0].ImportRow(drTmp);
                }
            }
            return dsTemp;
        }
        #region 生成报表统计日期
        /// <summary>
        /// Maps months 1–3 to 1, 4–6 to 2, 7–9 to 3 and 10–12 to 4. Any value outside 1–12 falls
        /// through every case and returns 0.
        /// </summary>
        public int ProcessQuarterType(int month)
        {
            int result = 0;
            switch (month)
            {
                case 1:
                case 2:
                case 3:
                    result = 1;
                    break;
                case 4:
                case 5:
                case 6:
                    result = 2;
                    break;
                case 7:
                case 8:
                case 9:
                    result = 3;
                    break;
                case 10:
                case 11:
                case 12:
                    result = 4;
                    break;
            }
            return result;
        }
        #endregion
    }
}
