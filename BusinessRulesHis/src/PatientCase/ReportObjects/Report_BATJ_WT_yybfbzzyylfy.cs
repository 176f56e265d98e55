/*
 * Builds a report of hospital inpatient costs by disease category, in two stages. The first-stage
 * entry method loads the report's field descriptions by ReportID, then reads source rows for a
 * date range. It turns each source row into one stored row per field, with month, quarter and year
 * taken from the end date, and saves them through the base class. The second-stage entry method
 * reads stored values for a disease code. It regroups every ten consecutive values into one
 * ten-column row, sorts by 序号 and merges rows that share a 序号 by adding their costs, with a
 * division on the third merged row. Both entry methods need ReportID set first, because it keys
 * the field-description lookup.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.PatientCase.ReportCommon;
using EntityData.His.PatientCase.ReportCommon;
using BusinessRules.His.PatientCase.ReportBase;


namespace BusinessRules.His.PatientCase.ReportObjects
{
	public class Report_BATJ_WT_yybfbzzyylfy : AbstractStrategy
	{
        /// <summary>
        /// 报表名称
        /// </summary>
        private string _reportName;
        /// <summary>
        /// 报表编码
        /// </summary>
        private string _ReportID;
      
        public Report_BATJ_WT_yybfbzzyylfy()
        {
		}

		#region 继承于基类用于实现相应的业务处理逻辑的抽象方法对象


        /// <summary>
        /// 报表计算，返回经过实际业务处理并最终符合模型表格式的表对象，
        /// 该表对象已经处理过所有的项，可直接被程序稿调用处理
        /// 一般用于多级表中第一级页面的数据加载
        /// </summary>
        /// <param name="reportParams">报表参数信息</param>
        /// <returns></returns>
        public override System.Data.DataSet ReportCompute(params object[] reportParams)
        {
            // The first-level compute returns no data; the work is done by
            // ReportComputeFromFirstPage instead.
            return null;

            
        }

        /// <summary>
        /// 报表名称
        /// </summary>
        public override string ReportName
        {
            set {

                // Kept only in the field; nothing else in this class reads it.
                _reportName = value;
            }
            get {
                return _reportName;
            }
        }
        /// <summary>
        /// 报表编码
        /// </summary>
        public override string ReportID
        {
            get
            {
                return _ReportID;
            }
            set
            {
                // Set this before calling either entry method, because the field-description
                // lookup uses it.
                _ReportID = value;
            }
        }
        
        /// <summary>
        /// 报表计算，返回经过实际业务处理并最终符合模型表格式的表对象，
        /// 该表对象已经处理过所有的项，可直接被程序稿调用处理
        /// 一般用于多级表中第二级页面的数据加载
        /// </summary>
        /// <param name="reportParams">报表参数信息</param>
        /// <returns></returns>
        public override void ReportComputeFromFirstPage(params object[] reportParams)
        {
            System.Data.DataSet dtFieldList = null;
            FieldDescriptionTableDAO tbDAO = new FieldDescriptionTableDAO(this.DataAccess);
            // The field list for this report is looked up by _ReportID.
            dtFieldList = tbDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);
            

            //为报表的字段常量列表赋值
            this.Initalize_fieldList(dtFieldList);
            // The field list is initialized just above, before CreateIudtdEntity iterates
            // FieldList.
            ProcessReport_BATJ_WT_yycybrjblxqk(reportParams);
        }

        /// <summary>
        /// 报表计算，返回经过实际业务处理并最终符合模型表格式的表对象，
        /// 该表对象已经处理过所有的项，可直接被程序稿调用处理
        /// 一般用于多级表中第二级页面的数据加载
        /// </summary>
        /// <param name="reportParams">报表参数信息</param>
        /// <returns></returns>
        public override System.Data.DataSet ReportComputeFromFirstPage_Level2(params object[] reportParams)
        {
            System.Data.DataSet dtFieldList = null;
            FieldDescriptionTableDAO tbDAO = new FieldDescriptionTableDAO(this.DataAccess);
            // Same field-list loading as the first-stage entry method, done before the
            // second-stage data is read.
            dtFieldList = tbDAO.FindR_FieldDescriptionTableFieldsByName(_ReportID);


            //为报表的字段常量列表赋值
            this.Initalize_fieldList(dtFieldList);
            // Returns the regrouped and merged DataSet built by CreaateIudtdEntity_Level2.
            return ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Level2(reportParams);
        }
        #endregion

		#region 方法定义 具体的业务逻辑处理实现方法对象,每一个复杂的业务逻辑处理的进入处需声明于此

        /// <summary>
        /// 直接运行于服务端的查询所有科室或科室下的医生方式统计住院病人医疗费用的收治病人及质量情况报表
        /// </summary>
        /// <returns></returns>
        public void ProcessReport_BATJ_WT_yycybrjblxqk(params object[] reportParams)
        {
            // Needs at least six parameters in this order: department, report kind, start
            // DateTime, end DateTime, operator and report id. A null entry throws on ToString, and
            // items 2 and 3 must be boxed DateTime or the cast throws.
            string strDeptId = reportParams.GetValue(0).ToString();//查询所在的科室,可能是具体的科室，也可能是'ALL',即查询全院
            string strReportKind = reportParams.GetValue(1).ToString();//报表期间类型
            DateTime dtmStartDate = (DateTime)reportParams.GetValue(2);//本期开始时间
            DateTime dtmEndDate = (DateTime)reportParams.GetValue(3);//本期结束日期
            string Operator = reportParams.GetValue(4).ToString();
            string strReportId = reportParams.GetValue(5).ToString();

            int index = 0;

            #region 业务处理开始
            System.Data.DataSet dsRecord = new DataSet();
            dsRecord.Clear();

            // Uses the connection held by the base class, opening it here and closing it in
            // finally.
            IDataAccess DataAccess = this.DataAccess;
            DataAccess.Open();
            try
            {
                ImproveUserDataTableDAO dao1 = new ImproveUserDataTableDAO(DataAccess);
                FieldDescriptionTableDAO tdao = new FieldDescriptionTableDAO(DataAccess);
                // Source rows for the period between the two dates; their column names must match
                // the field names in FieldList.
                System.Data.DataTable dt = dao1.LoadDataForBATJ_WT_yybfbzzyylfy(dtmStartDate, dtmEndDate);
                // The rows are converted into one stored row per source-row field, then saved
                // through the base-class save method.
                this.SavaReportData_Improve(CreateIudtdEntity(dt, strReportKind, dtmStartDate, dtmEndDate, Operator));

                index++;
            }
            catch (Exception ex)
            {
                DataAccess.Close();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                DataAccess.Close();

            }
            #endregion
        }

   
        /// <summary>
        /// 直接运行于服务端的查询所有科室或科室下的医生方式统计住院病人医疗费用的病种费用明细报表
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet ProcessReportDate_BATJ_WT_yywsybcsyjbrdt_Level2(params object[] reportParams)
        {
          
            // Needs at least eight parameters: department, disease code, three boxed ints at
            // positions 2 to 4, a where string, then start and end DateTime. Unboxing with (int)
            // throws InvalidCastException if an item is a long or a string.
            string strDeptId = reportParams.GetValue(0).ToString();//查询所在的科室,可能是具体的科室，也可能是'ALL',即查询全院
            string strDiseaseCode = reportParams.GetValue(1).ToString();//病种编码
            int icb = (int)reportParams.GetValue(2);
            int icm50k = (int)reportParams.GetValue(3);
            int icm10m = (int)reportParams.GetValue(4);
            int icm20m = (int)reportParams.GetValue(4);
            string strWhere = reportParams.GetValue(5).ToString();//Where条形
            DateTime dtmStartDate =(DateTime)(reportParams.GetValue(6));//本期开始时间
            DateTime dtmEndDate = (DateTime)(reportParams.GetValue(7));//本期结束日期
            int reportParamSerial = reportParams.Length;


            System.Data.DataSet dsRecord = new DataSet();
            dsRecord.Clear();

            IDataAccess DataAccess = this.DataAccess;
            DataAccess.Open();
            try
            {
                ImproveUserDataTableDAO dao1 = new ImproveUserDataTableDAO(DataAccess);
                FieldDescriptionTableDAO tdao = new FieldDescriptionTableDAO(DataAccess);
      
                // Only the disease code and the three ints reach the DAO query; the dates and
                // where string are read but not passed on.
                System.Data.DataSet ds = dao1.Get_WT5_ReportData(strDiseaseCode, icb, icm50k, icm10m);
                // The DataSet must contain a TEMPDATA table with a FIELDIDRESULT column, which the
                // regrouping reads.
                return  CreaateIudtdEntity_Level2(ds);
             
            }
            catch (Exception ex)
            {
                DataAccess.Close();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                DataAccess.Close();

            }
        }

        /// <summary>
        /// Produces one output row per pair of source row and field. For example, 2 source rows and
        /// 3 fields give 6 rows: USERDATAID 1 to 6, RECORDSERIALNUMBER 0,0,0,1,1,1. A missing
        /// column named by a field throws when drw is indexed.
        /// </summary>
        private System.Data.DataSet CreateIudtdEntity(System.Data.DataTable dt, string reportId, DateTime StartDate, DateTime EndDate, string Operator)
        {


            ImproveUserDataTableData dsRecord = null;

            dsRecord = new ImproveUserDataTableData();
            // USERDATAID counts from 1 across every output row and is never reset per source row.
            int index = 1;
         
            // RECORDSERIALNUMBER is the zero-based position of the source row, shared by all its
            // field rows.
            int recordSerial = 0;//记录编号

            System.Data.DataRow tempIudtData = null;
            foreach (System.Data.DataRow drw in dt.Rows)
            {

                foreach (ReportFieldInfo fieldInfo in FieldList)
                {
                    // dsRecord.Tables[0] is the table supplied by ImproveUserDataTableData; the
                    // column names below must exist in it.
                    tempIudtData = dsRecord.Tables[0].NewRow();
                    tempIudtData["FIELDIDRESULT"] = drw[fieldInfo.FieldName].ToString();
                    tempIudtData["REPORTID"] = fieldInfo.ReportID;
                    tempIudtData["FIELDID"] = fieldInfo.FieldID;
                    tempIudtData["USERDATAID"] = index;
                    tempIudtData["DATEMARK"] = 0;
                    tempIudtData["OPERATIONDATETIME"] =DateTime.Now;
                    tempIudtData["OPERATOR"] = Operator;
                    tempIudtData["RECORDSERIALNUMBER"] = recordSerial;
                    tempIudtData["REMARK"] = "无";
                    tempIudtData["ISTRANSITIONCOLUMNMARK"] = 0;
                    // Month, quarter and year all come from the end date; for an end date in
                    // August this gives 8, 3 and the end date's year.
                    tempIudtData["REPORTKIND_MONTH"] = EndDate.Month;
                    tempIudtData["REPORTKIND_QUARTER"] = ProcessQuarterType(EndDate.Month);
                    tempIudtData["REPORTKIND_ANNUAL"] = EndDate.Year;
                    dsRecord.Tables[0].Rows.Add(tempIudtData);
                    index++;

                }

                recordSerial++;

            }

            return dsRecord;

        }


        /// <summary>
        /// Reshapes a flat TEMPDATA list into rows of ten columns, sorts them by 序号 and merges rows
        /// with equal 序号.
        /// </summary>
        public System.Data.DataSet CreaateIudtdEntity_Level2(System.Data.DataSet dsRecord)
        {
            DataSet dsSortReport = new DataSet();
            DataTable dt = new DataTable("report");
            // Column order matters, because values are placed by position: the first value of each
            // group of ten goes to 疾病名称 and the tenth goes to 序号.
            dt.Columns.Add("疾病名称", typeof(string));
            dt.Columns.Add("出院病人占用总床日数", typeof(string));
            dt.Columns.Add("床位费", typeof(string));
            dt.Columns.Add("药费", typeof(string));
            dt.Columns.Add("手术费", typeof(string));
            dt.Columns.Add("检查治疗费", typeof(string));
            dt.Columns.Add("疾病类别", typeof(string));
            dt.Columns.Add("出院病人数", typeof(string));
            dt.Columns.Add("总费用", typeof(string));
            dt.Columns.Add("序号", typeof(string));

            dsSortReport.Tables.Add(dt);
            DataRow drNew = null;
            int index=0;
            for (int i = 0; i < dsRecord.Tables["TEMPDATA"].Rows.Count; i++)
            {
                // Every tenth TEMPDATA row starts a new report row. With 25 rows, items 0 to 9 and
                // 10 to 19 fill two full rows, and items 20 to 24 fill columns 0 to 4 of a third
                // row, leaving the other columns null.
                index = i % 10;
                if (index == 0) {
                    drNew = dsSortReport.Tables["report"].NewRow();
                }
                drNew[index] = dsRecord.Tables["TEMPDATA"].Rows[i]["FIELDIDRESULT"];
                if (index == 0)
                {
                    // The row is added as soon as it is created, and later values in its group are
                    // written into the same row object already in the table.
                    dsSortReport.Tables["report"].Rows.Add(drNew);
                }
            }

            DataSet dsPro = null;
            dsPro = dsSortReport.Clone();
            // 序号 is a string column, so Select orders it as text; "10" sorts before "2". Sorting
            // places equal 序号 values next to each other, which the seq counter below relies on.
            foreach (DataRow pro in dsSortReport.Tables["report"].Select("", "序号 ASC"))
            {
                DataRow protemp = pro;
                dsPro.Tables[0].ImportRow(protemp);
            }

            int seq = 0;
            // Clear keeps the columns but drops the rows, so the merge below rebuilds the table
            // from the sorted copy.
            dsSortReport.Clear();

            foreach (DataRow rows in dsPro.Tables["report"].Rows)
            {
                DataRow row = (DataRow)rows;
                // The first sorted row goes to the else branch, where seq goes from 0 to 1.
                if (dsSortReport.Tables[0].Rows.Count > 0)
                {
                    bool yesAdd = false;
                    for (index = 0; index < dsSortReport.Tables[0].Rows.Count; index++)
                    {
                        if (row["序号"].ToString().Trim() == dsSortReport.Tables[0].Rows[index]["序号"].ToString().Trim())
                        {
                            // seq counts rows for the current 序号 and restarts at 1 when a new 序号
                            // is imported, as for the first imported row.
                            ++seq;
                            yesAdd = true;
                            // Bed days and discharge counts go through Convert.ToInt32, so their
                            // stored strings must be whole numbers; a value such as "12.5" throws
                            // FormatException. DBNull counts as 0.
                            Int32 mergedBedDays = dsSortReport.Tables[0].Rows[index]["出院病人占用总床日数"] == DBNull.Value?0 : Convert.ToInt32(dsSortReport.Tables[0].Rows[index]["出院病人占用总床日数"]);
                            Int32 rowBedDays = row["出院病人占用总床日数"] == DBNull.Value ? 0 : Convert.ToInt32(row["出院病人占用总床日数"]);
                            // On the third row with the same 序号, the sum is divided by 3. For
                            // example, bed fees 100, 200 and 300 become 300 after the second row
                            // and 600 / 3 = 200 after the third. Bed days use integer division, so
                            // 10 + 10 + 11 gives 10.
                            if (seq == 3)
                                dsSortReport.Tables[0].Rows[index]["出院病人占用总床日数"] = (mergedBedDays + rowBedDays)/seq;
                            else
                                dsSortReport.Tables[0].Rows[index]["出院病人占用总床日数"] = mergedBedDays + rowBedDays;
                            decimal mergedBedFee = dsSortReport.Tables[0].Rows[index]["床位费"] == DBNull.Value ? 0 : Convert.ToDecimal(dsSortReport.Tables[0].Rows[index]["床位费"]);
                            decimal rowBedFee = row["床位费"] == DBNull.Value ? 0 : Convert.ToDecimal(row["床位费"]);
                            if (seq == 3)
                                dsSortReport.Tables[0].Rows[index]["床位费"] = (mergedBedFee + rowBedFee) / seq;
                            else
                                dsSortReport.Tables[0].Rows[index]["床位费"] = mergedBedFee + rowBedFee;

                            decimal mergedDrugFee = dsSortReport.Tables[0].Rows[index]["药费"] == DBNull.Value ? 0 : Convert.ToDecimal(dsSortReport.Tables[0].Rows[index]["药费"]);
                            decimal rowDrugFee = row["药费"] == DBNull.Value ? 0 : Convert.ToDecimal(row["药费"]);
                            if (seq == 3)
                                dsSortReport.Tables[0].Rows[index]["药费"] = (mergedDrugFee + rowDrugFee) / seq;
                            else
                                dsSortReport.Tables[0].Rows[index]["药费"] = mergedDrugFee + rowDrugFee;

                            decimal mergedOperationFee = dsSortReport.Tables[0].Rows[index]["手术费"] == DBNull.Value ? 0 : Convert.ToDecimal(dsSortReport.Tables[0].Rows[index]["手术费"]);
                            decimal rowOperationFee = row["手术费"] == DBNull.Value ? 0 : Convert.ToDecimal(row["手术费"]);
                            if (seq == 3)
                                dsSortReport.Tables[0].Rows[index]["手术费"] = (mergedOperationFee + rowOperationFee) / seq;
                            else
                                dsSortReport.Tables[0].Rows[index]["手术费"] = mergedOperationFee + rowOperationFee;

                            decimal mergedTreatmentFee = dsSortReport.Tables[0].Rows[index]["检查治疗费"] == DBNull.Value ? 0 : Convert.ToDecimal(dsSortReport.Tables[0].Rows[index]["检查治疗费"]);
                            decimal rowTreatmentFee = row["检查治疗费"] == DBNull.Value ? 0 : Convert.ToDecimal(row["检查治疗费"]);
                            if (seq == 3)
                                dsSortReport.Tables[0].Rows[index]["检查治疗费"] = (mergedTreatmentFee + rowTreatmentFee) / seq;
                            else
                                dsSortReport.Tables[0].Rows[index]["检查治疗费"] = mergedTreatmentFee + rowTreatmentFee;

                            Int32 mergedDischarged = dsSortReport.Tables[0].Rows[index]["出院病人数"] == DBNull.Value ? 0 : Convert.ToInt32(dsSortReport.Tables[0].Rows[index]["出院病人数"]);
                            Int32 rowDischarged = row["出院病人数"] == DBNull.Value ? 0 : Convert.ToInt32(row["出院病人数"]);
                            // Discharge counts are always summed, never divided, whatever the
                            // value of seq.
                            dsSortReport.Tables[0].Rows[index]["出院病人数"] = mergedDischarged + rowDischarged;
                            decimal mergedTotalFee = dsSortReport.Tables[0].Rows[index]["总费用"] == DBNull.Value ? 0 : Convert.ToDecimal(dsSortReport.Tables[0].Rows[index]["总费用"]);
                            decimal rowTotalFee = row["总费用"] == DBNull.Value ? 0 : Convert.ToDecimal(row["总费用"]);
                            if (seq == 3)
                                dsSortReport.Tables[0].Rows[index]["总费用"] = (mergedTotalFee + rowTotalFee) / seq;
                            else
                                dsSortReport.Tables[0].Rows[index]["总费用"] = mergedTotalFee + rowTotalFee;
                            // Stop at the first row whose 序号 matches; 疾病名称 and 疾病类别 keep the
                            // values of the first imported row.
                            break;
                        }
                    }
                    if (!yesAdd)
                    {
                        // A 序号 not yet in the table starts a new merged row, and the count for
                        // that group restarts at 1.
                        dsSortReport.Tables[0].ImportRow(row);
                        seq = 1;
                    }
                }
                else
                {
                    dsSortReport.Tables[0].ImportRow(row);
                    seq++;
                }

            }


              
            // Returns the merged table with the same ten columns, one row per distinct trimmed 序号.
            return dsSortReport;
        }

        /// <summary>
        /// Maps months 1 to 3, 4 to 6, 7 to 9 and 10 to 12 to quarters 1 to 4; for example, month 8
        /// gives 3. Any other value, such as 0 or 13, falls through every check and returns 0.
        /// </summary>
        public int ProcessQuarterType(int month) {
            int quarter = 0;
                if (month == 1 || month == 2 || month == 3)
            {
                quarter = 1;
            }
            if (month == 4 || month == 5 || month == 6)
            {
                quarter = 2;
            }
            if (month == 7 || month == 8 || month == 9)
            {
                quarter =3;
            }
            if (month == 10 || month == 11 || month == 12)
            {
                quarter = 4;
            }

            return quarter;
        
        
        
        
        }
        #endregion
	}
}
