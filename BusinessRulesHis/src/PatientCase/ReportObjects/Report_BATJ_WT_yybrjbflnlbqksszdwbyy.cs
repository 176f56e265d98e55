/*
 * Builds one report in two stages on top of AbstractStrategy. The first-page path loads the
 * report's field descriptions and reads source rows for a date range through
 * ImproveUserDataTableDAO. It expands each row into one record per field, stamps the records with
 * operator, month, quarter and year, and saves them through SavaReportData_Improve. The Level2
 * path loads stored results for three level numbers and reshapes the flat FIELDIDRESULT values
 * into a table of disease names by five age bands, merging rows with the same disease name. Both
 * paths open the inherited DataAccess, close it when done, and rethrow failures as LogonException.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityData.His.PatientCase;
using BusinessRules.His.PatientCase.ReportBase;
using EntityData.His.PatientCase.ReportCommon;
using EntityDAO.His.PatientCase.ReportCommon;
using Sylatro.ExceptionManagement;
using System.Data.Common;

namespace BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// Report strategy with a settable name and ID; ReportID selects the field descriptions that
    /// are loaded before either processing stage runs.
    /// </summary>
    public class Report_BATJ_WT_yybrjbflnlbqksszdwbyy : BusinessRules.His.PatientCase.ReportBase.AbstractStrategy
    {
        string _reportName;
        string _ReportID;

        public override string ReportName
        {
            get
            {
                return this._reportName;
            }
            set
            {
                this._reportName = value;
            }
        }

        public override string ReportID
        {
            get
            {
                return this._ReportID;
            }
            set
            {
                this._ReportID = value;
            }
        }

        public override DataSet ReportCompute(params object[] reportParams)
        {
            return null;
        }

        /// <summary>
        /// Loads the field descriptions for the ReportID property, not the report code inside
        /// reportParams, and hands them to Initalize_fieldList before processing. The parameters
        /// pass through unchanged, so they must follow the layout that
        /// ProcessReport_BATJ_WT_yybrjbflnlbqksszdwbyy reads.
        /// </summary>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            DataSet fieldDescriptions = null;

            FieldDescriptionTableDAO fieldDescriptionsdao = new FieldDescriptionTableDAO(DataAccess);
            fieldDescriptions = fieldDescriptionsdao.FindR_FieldDescriptionTableFieldsByName(this._ReportID);
            Initalize_fieldList(fieldDescriptions);

            ProcessReport_BATJ_WT_yybrjbflnlbqksszdwbyy(reportParams);

        }

        /// <summary>
        /// Does the same field-description setup as the first-page path, then returns the
        /// disease-by-age table built by the second stage; the parameters must follow the Level2
        /// layout.
        /// </summary>
        public override DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            DataSet fieldDescriptions = null;

            FieldDescriptionTableDAO fieldDescriptionsdao = new FieldDescriptionTableDAO(DataAccess);
            fieldDescriptions = fieldDescriptionsdao.FindR_FieldDescriptionTableFieldsByName(this._ReportID);
            Initalize_fieldList(fieldDescriptions);
            return ProcessReportDate_BATJ_WT_yybrjbflnlbqksszdwbyy_Level2(reportParams);

        }

        /// <summary>
        /// 重点监控表处理
        /// </summary>
        /// <param name="reportParams"></param>
        public void ProcessReport_BATJ_WT_yybrjbflnlbqksszdwbyy(params object[] reportParams)
        {
            // Expected layout: [0] filling unit code, [1] report code, [2] and [3] boxed DateTime
            // start and end, [4] operator, [5] project code. A shorter array makes GetValue throw,
            // and a non-DateTime at [2] or [3] fails the cast, both before the connection is
            // opened.
            string fieldIDRestult = reportParams.GetValue(0).ToString(); //报表填报单位代码
            string reportID = reportParams.GetValue(1).ToString();//报表代码
            DateTime startDate = (DateTime)reportParams.GetValue(2);
            DateTime endDate = (DateTime)reportParams.GetValue(3);
            string Operator = reportParams.GetValue(4).ToString();
            string PrjCode = reportParams.GetValue(5).ToString();

            DataSet ds = new DataSet();
            ds.Clear();
            IDataAccess dataAccess = this.DataAccess;
            // The connection opened here is closed in finally, and any exception from loading or
            // saving reaches the caller as a LogonException carrying the original as its inner
            // exception.
            dataAccess.Open();
            try
            {
                ImproveUserDataTableDAO improveUserDataTableDAO = new ImproveUserDataTableDAO(dataAccess);
                FieldDescriptionTableDAO fieldDescriptionTableDAO = new FieldDescriptionTableDAO(dataAccess);
                //加载报表数据
                DataTable dt = improveUserDataTableDAO.LoadDataForBATJ_WT_yybrjbflnlbqksszdwbyy(startDate, endDate);

                // Only the end date sets the month, quarter and year stamped on each saved record;
                // the start date bounds the data load.
                this.SavaReportData_Improve(CreateIudtdEntity(dt, reportID, startDate, endDate, Operator));
            }

            catch (Exception e)
            {
                dataAccess.Close();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 第二层处理
        /// </summary>
        /// <param name="reportParams"></param>
        /// <returns></returns>
        public DataSet ProcessReportDate_BATJ_WT_yybrjbflnlbqksszdwbyy_Level2(params object[] reportParams)
        {
            int para_length = reportParams.Length;
            string fieldIDRestult = reportParams.GetValue(0).ToString();
            string reportID = reportParams.GetValue(1).ToString();//报表代码
            // Positions [2] to [4] must hold boxed int values, because unboxing with (int) fails
            // for other numeric types, and [6] and [7] must be DateTime, so the array needs at
            // least eight elements.
            int thefirstlevel = (int)reportParams.GetValue(2);

            int thesecondlevel = (int)reportParams.GetValue(3);
            int thethirdlevel = (int)reportParams.GetValue(4);
            int repcount = (int)reportParams.GetValue(4);
            string nodeCaption = reportParams.GetValue(5).ToString();
               DateTime startdate=(DateTime)reportParams.GetValue(6);
           DateTime enddate=(DateTime)reportParams.GetValue(7);
            
            DataSet ds = new DataSet();
            ds.Clear();
            IDataAccess dataAccess = this.DataAccess;
            dataAccess.Open();
            try
            {
                ImproveUserDataTableDAO improveUserDataTableDAO = new ImproveUserDataTableDAO(dataAccess);
                FieldDescriptionTableDAO fieldDescriptionTableDAO = new FieldDescriptionTableDAO(dataAccess);

                // The result must contain a table named TEMPDATA with a FIELDIDRESULT column, laid
                // out as repeating groups of six values that CreaateIudtdEntity_Level2 folds into
                // rows.
                DataSet ds1 = improveUserDataTableDAO.Get_WT5_ReportData(reportID, thefirstlevel, thesecondlevel, thethirdlevel);         
                DataSet ds2 = CreaateIudtdEntity_Level2(ds1);

                return ds2;

            }
            catch (Exception e)
            {
                dataAccess.Close();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 生成要保存的数据包
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="reportId"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        private DataSet CreateIudtdEntity(DataTable dt, string reportId, DateTime StartDate, DateTime EndDate, string Operator)
        {
            // i numbers each generated record from 1 across the whole result, while j is the
            // zero-based index of the source row and is shared by every record built from that
            // row.
            int i = 1;
            int j = 0;
            DataRow dr = null;

            ImproveUserDataTableData modelDs = null;
            modelDs = new ImproveUserDataTableData();



            foreach (DataRow dtRow in dt.Rows)
            {
                // Builds one record per source row and field: 2 source rows and 3 fields yield 6
                // records, with USERDATAID 1 to 6 and RECORDSERIALNUMBER 0,0,0,1,1,1. Each field's
                // FieldName must be a column of dt, or the row indexer throws.
                foreach (ReportFieldInfo dtField in this.FieldList)
                {
                    dr = modelDs.Tables[0].NewRow();
                    dr["FIELDIDRESULT"] = dtRow[dtField.FieldName].ToString();
                    dr["REPORTID"] = dtField.ReportID;
                    dr["FIELDID"] = dtField.FieldID;
                    dr["USERDATAID"] = i;
                    dr["DATEMARK"] = 0;
                    dr["OPERATIONDATETIME"] = DateTime.Now;
                    dr["OPERATOR"] = Operator;
                    dr["RECORDSERIALNUMBER"] = j;
                    dr["REMARK"] = "无";
                    dr["ISTRANSITIONCOLUMNMARK"] = 0;
                    dr["REPORTKIND_MONTH"] = EndDate.Month;
                    // For an end date in August the stored quarter is 3.
                    dr["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                    dr["REPORTKIND_ANNUAL"] = EndDate.Year;

                    modelDs.Tables[0].Rows.Add(dr);

                    i = i + 1;
                }

                j = j + 1;
            }

            return modelDs;


        }

        /// <summary>
        /// 1级表处理
        /// </summary>
        /// <param name="dsRecord"></param>
        /// <returns></returns>
        public DataSet CreaateIudtdEntity_Level2(DataSet dsRecord)
        {
            // Columns 0 to 5 take the disease name and the five age bands, in the order each
            // source group supplies them; the trailing 序号 column holds the group number.
            DataSet dsreport = new DataSet();
            DataTable dtreport = new DataTable("report");

            dtreport.Columns.Add("疾病名称", typeof(string));
            dtreport.Columns.Add("5岁以下", typeof(string));
            dtreport.Columns.Add("5-14岁", typeof(string));
            dtreport.Columns.Add("15-44岁", typeof(string));
            dtreport.Columns.Add("45-59岁", typeof(string));
            dtreport.Columns.Add("60岁及以上", typeof(string));
            dtreport.Columns.Add("序号", typeof(string));

            dsreport.Tables.Add(dtreport);

            DataRow myDataRow = null;
            for (int i = 0; i < dsRecord.Tables["TEMPDATA"].Rows.Count; i++)
            {
                // Source row i goes to column i % 6 of output row i / 6, so with 12 source rows,
                // row 7 fills the 5岁以下 cell of the second output row. A row is added to the table
                // as soon as its name cell is set, and the next five values are written into that
                // same row object afterwards. If the count is not a multiple of six, the last
                // row's remaining band cells are left unset.
                int index = i % 6;

                if (index == 0)
                {
                    myDataRow = dsreport.Tables["report"].NewRow();
                }


                myDataRow[index] = dsRecord.Tables["TEMPDATA"].Rows[i]["FIELDIDRESULT"];

                if (index == 0)
                {
                    myDataRow["序号"] = i / 6;
                    dsreport.Tables["report"].Rows.Add(myDataRow);

                }
            }


            //  已经创建出了一张新的表格
            //   需要对表格进行相关的处理
            DataSet dsNewReport = new DataSet();

            // Copy keeps schema and rows, and Clear then empties only the rows of dsreport, so the
            // loop re-reads the grouped rows from the copy and rebuilds dsreport with one row per
            // trimmed disease name.
            dsNewReport = dsreport.Copy();
            dsreport.Clear();
            foreach (DataRow dtRow in dsNewReport.Tables["report"].Rows)
            {

                //dtreport 有数据的情况进来处理
                if (dsreport.Tables[0].Rows.Count > 0)
                {
                    bool Isexsit = false;
                    for (int j = 0; j < dsreport.Tables[0].Rows.Count; j++)
                    {
                        // Names are compared after trimming. A match adds the five band values
                        // into the existing row: two rows for the same disease with 2 and 3 under
                        // 5岁以下 become one row with 5. The merged row keeps the 序号 of the first
                        // occurrence, and band text that is not a whole number makes
                        // Convert.ToInt32 throw.
                        if (dtRow["疾病名称"].ToString().Trim() == dsreport.Tables[0].Rows[j]["疾病名称"].ToString().Trim())
                        {
                            // 有一个元素
                            Isexsit = true;

                            dsreport.Tables[0].Rows[j]["5岁以下"] = Convert.ToInt32(dsreport.Tables[0].Rows[j]["5岁以下"]) + Convert.ToInt32(dtRow["5岁以下"]);
                            dsreport.Tables[0].Rows[j]["5-14岁"] = Convert.ToInt32(dsreport.Tables[0].Rows[j]["5-14岁"]) + Convert.ToInt32(dtRow["5-14岁"]);
                            dsreport.Tables[0].Rows[j]["15-44岁"] = Convert.ToInt32(dsreport.Tables[0].Rows[j]["15-44岁"]) + Convert.ToInt32(dtRow["15-44岁"]);
                            dsreport.Tables[0].Rows[j]["45-59岁"] = Convert.ToInt32(dsreport.Tables[0].Rows[j]["45-59岁"]) + Convert.ToInt32(dtRow["45-59岁"]);
                            dsreport.Tables[0].Rows[j]["60岁及以上"] = Convert.ToInt32(dsreport.Tables[0].Rows[j]["60岁及以上"]) + Convert.ToInt32(dtRow["60岁及以上"]);
                            break;
                        }

                    }
                    if (!Isexsit)
                    {
                        // An unmatched name is appended as a new row, so the first occurrence of
                        // each name fixes its position in the output.
                        dsreport.Tables[0].ImportRow(dtRow);
                    }


                }
                else
                {   //  dtreport 没有数据的情况进来处理
                    dsreport.Tables[0].ImportRow(dtRow);
                }

            }

            return dsreport;

        }

        /// <summary>
        /// Maps months 1-3 to 1, 4-6 to 2, 7-9 to 3 and 10-12 to 4; any other value returns 0.
        /// </summary>
        public int ProcessQuarterType(int month)
        {
            int type = 0;

            switch (month)
            {
                case 1:
                    type = 1;
                    break;
                case 2:
                    type = 1;
                    break;
                case 3:
                    type = 1;
                    break;
                case 4:
                    type = 2;
                    break;
                case 5:
                    type = 2;
                    break;


                case 6:
                    type = 2;
                    break;
                case 7:
                    type = 3;
                    break;
                case 8:
                    type = 3;
                    break;
                case 9:
                    type = 3;
                    break;
                case 10:
                    type = 4;
                    break;
                case 11:
                    type = 4;
                    break;


                case 12:
                    type = 4;
                    break;
            }

            return type;
        }



    }
}
