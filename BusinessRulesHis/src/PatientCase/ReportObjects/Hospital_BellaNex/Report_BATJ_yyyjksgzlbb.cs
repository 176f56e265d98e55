/*
 * Builds a per-item workload report for medical-technique departments over a date range.
 * ReturnDataSet loads the configured report items and the workload rows for the period, then
 * closes the connection. For every configured item it sums the values of matching workload rows
 * into a WorkLoadObject kept in the instance's arrObjects list. Reoprt then turns that list into
 * rows of the single report table built by the constructor: sum items copy their total, while avg
 * items get a percentage computed from two other items named in their formula. The three-argument
 * ReturnDataSet differs only in taking the latest value, not the sum, for one kind of item when
 * the report type is 5.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections.Generic;
using System.Collections;
using System.Linq;


namespace BusinessRules.His.PatientCase.ReportObjects.Hospital_BellaNex
{
    /// <summary>
    /// ds and arrObjects are instance state that ReturnDataSet never clears, so a second call on
    /// the same object appends its items and report rows after those of the first.
    /// </summary>
    public class Report_BATJ_yyyjksgzlbb
    {
        DataSet ds = null;
        public Report_BATJ_yyyjksgzlbb()
        {
            ds = new DataSet();
            DataTable dt = new DataTable("report");
            dt.Columns.Add("ITEMNO", typeof(string));
            dt.Columns.Add("ITEMNAME", typeof(string));
            dt.Columns.Add("ITEMVALUE", typeof(string));
            dt.Columns.Add("OFFICE", typeof(string));
            ds.Tables.Add(dt);
            arrObjects = new ArrayList(1);
        }

        private ArrayList arrObjects = null;

        public DataSet ReturnDataSet(DateTime StartDate, DateTime EndDate)
        {
            int startYear = StartDate.Year;
            int startMonth = StartDate.Month;

            int endYear = EndDate.Year;
            int endMonth = EndDate.Month;

            //先完成统计
            int iValue = 0;
            int iCount = 0;

            IDataAccess DB = DataAccessFactory.instance.CreateDataAccess();
            DB.Open();
            try
            {
                EntityData.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceData ds_Maintenance = new EntityData.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceData();
                DataSet ds_OfficeWorkLoad = new DataSet();

                //得到参数表
                EntityDAO.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceDAO DAO_Maintenance = new EntityDAO.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceDAO(DB);
                ds_Maintenance = (EntityData.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceData)DAO_Maintenance.FindAllItemsDAO();

                //得到相应的数据
                EntityDAO.His.PatientCase.Report_BaseData.MedTechniqueOfficeWorkLoadReportDAO DAOOfficeWorkLoad = new EntityDAO.His.PatientCase.Report_BaseData.MedTechniqueOfficeWorkLoadReportDAO(DB);
                // Same year and same month means the one-date overload with StartDate alone; any
                // other pair, even two days in consecutive months, uses the range overload.
                if (startYear == endYear && startMonth == endMonth)
                {
                    ds_OfficeWorkLoad = DAOOfficeWorkLoad.SelectRecordMedTechniqueOfficeWorkLoadDAO(StartDate);
                }
                else
                {
                    ds_OfficeWorkLoad = DAOOfficeWorkLoad.SelectRecordMedTechniqueOfficeWorkLoadDAO(StartDate, EndDate);
                }
                // The connection is closed as soon as both reads are done, and everything below
                // works on the in-memory sets. The catch block closes it again if a later step
                // fails.
                DB.Close();


                WorkLoadObject woj = null;
                // One WorkLoadObject per configured item, in the order the configuration rows come
                // back. An item with no workload rows still gets one, with value 0, counter 0 and
                // its configured number and name.
                foreach (DataRow dr in ds_Maintenance.Tables[0].Rows)
                {
                    woj = new WorkLoadObject();
                    iCount = 0;
                    iValue = 0;
                    woj.ITEMNO = dr["ITEMNO"].ToString();
                    woj.ITEMNAME = dr["ITEMNAME"].ToString();
                    woj.COMPUTETYPE = dr["COMPUTETYPE"].ToString();
                    woj.OFFICE = dr["OFFICEID"].ToString().Trim();
                    woj.COMPUTEFORMULA = dr["COMPUTEFORMULA"].ToString().Trim();
                    // Every workload row is scanned for every configured item, comparing trimmed
                    // item numbers.
                    foreach (DataRow dr1 in ds_OfficeWorkLoad.Tables["R_MEDTECHNIQUEOFFICEWORKLOADREPORT"].Rows)
                    {
                        if (dr["ITEMNO"].ToString().Trim() == dr1["ITEMNO"].ToString().Trim())
                        {
                            iCount++;
                            // On a match the number and name are replaced by the workload row's
                            // ITEMID and ITEMNAME, so the last matching row wins. Reoprt later
                            // matches formulas against this replaced number.
                            woj.ITEMNO = dr1["ITEMID"].ToString();
                            woj.ITEMNAME = dr1["ITEMNAME"].ToString();
                            woj.COMPUTETYPE = dr["COMPUTETYPE"].ToString();
                            woj.OFFICE = dr["OFFICEID"].ToString().Trim();
                            woj.COMPUTEFORMULA = dr["COMPUTEFORMULA"].ToString().Trim();
                            // A null value still counts toward COUNTER but adds nothing: matching
                            // rows of 3, null and 5 give ITEMVALUE 8 and COUNTER 3.
                            if (dr1["ITEMVALUE"] != DBNull.Value)
                            {
                                iValue += Convert.ToInt32(dr1["ITEMVALUE"]);
                            }
                            else iValue = iValue;

                        }
                    }
                    woj.ITEMVALUE = iValue;
                    woj.COUNTER = iCount;
                    arrObjects.Add(woj);
                    arrObjects.TrimToSize();
                }
                // Converts the accumulated list, including items left by any earlier call on this
                // instance, into report rows.
                Reoprt(arrObjects);
            }
            catch (Exception ex)
            {
                DB.Close();
                throw new LogonException(ex.Message, ex);
            }


            // Returns the instance's own dataset, so the caller holds the same object that later
            // calls keep filling.
            return ds;
        }

        public DataSet ReturnDataSet(DateTime StartDate, DateTime EndDate, int iReportType)
        {
            int startYear = StartDate.Year;
            int startMonth = StartDate.Month;

            int endYear = EndDate.Year;
            int endMonth = EndDate.Month;

            //先完成统计
            int iValue = 0;
            int iCount = 0;

            IDataAccess DB = DataAccessFactory.instance.CreateDataAccess();
            DB.Open();
            try
            {
                EntityData.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceData ds_Maintenance = new EntityData.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceData();
                DataSet ds_OfficeWorkLoad = new DataSet();

                //得到参数表
                EntityDAO.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceDAO DAO_Maintenance = new EntityDAO.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceDAO(DB);
                ds_Maintenance = (EntityData.His.PatientCase.Report_BaseData.MedTechniqueMaintenanceData)DAO_Maintenance.FindAllItemsDAO();

                //得到相应的数据
                EntityDAO.His.PatientCase.Report_BaseData.MedTechniqueOfficeWorkLoadReportDAO DAOOfficeWorkLoad = new EntityDAO.His.PatientCase.Report_BaseData.MedTechniqueOfficeWorkLoadReportDAO(DB);
                if (startYear == endYear && startMonth == endMonth)
                {
                    ds_OfficeWorkLoad = DAOOfficeWorkLoad.SelectRecordMedTechniqueOfficeWorkLoadDAO(StartDate);
                }
                else
                {
                    ds_OfficeWorkLoad = DAOOfficeWorkLoad.SelectRecordMedTechniqueOfficeWorkLoadDAO(StartDate, EndDate);
                }
                DB.Close();


                WorkLoadObject woj = null;
                foreach (DataRow dr in ds_Maintenance.Tables[0].Rows)
                {
                    woj = new WorkLoadObject();
                    iCount = 0;
                    iValue = 0;
                    woj.ITEMNO = dr["ITEMNO"].ToString();
                    woj.ITEMNAME = dr["ITEMNAME"].ToString();
                    woj.COMPUTETYPE = dr["COMPUTETYPE"].ToString();
                    woj.OFFICE = dr["OFFICEID"].ToString().Trim();
                    woj.COMPUTEFORMULA = dr["COMPUTEFORMULA"].ToString().Trim();

                    // Created fresh for each configured item; it collects only the non-null
                    // matching rows used by the latest-value rule below.
                    List<DataRow> lstrow = new List<DataRow>();
                    foreach (DataRow dr1 in ds_OfficeWorkLoad.Tables["R_MEDTECHNIQUEOFFICEWORKLOADREPORT"].Rows)
                    {
                        if (dr["ITEMNO"].ToString().Trim() == dr1["ITEMNO"].ToString().Trim())
                        {
                            iCount++;
                            woj.ITEMNO = dr1["ITEMID"].ToString();
                            woj.ITEMNAME = dr1["ITEMNAME"].ToString();
                            woj.COMPUTETYPE = dr["COMPUTETYPE"].ToString();
                            woj.OFFICE = dr["OFFICEID"].ToString().Trim();
                            woj.COMPUTEFORMULA = dr["COMPUTEFORMULA"].ToString().Trim();
                            //如果为门诊处方合格率40则取最终值③门急诊处方合格数/病床日数*10
                            if (iReportType == 5 && dr1["ITEMNAME"].ToString().Contains("门诊处方合格率"))
                            {
                                if (dr1["ITEMVALUE"] != DBNull.Value)
                                {
                                    lstrow.Add(dr1);
                                    // Sorting ascending by REGISTERDATETIME puts the latest row
                                    // last: with 80 registered earlier and 95 later, iValue
                                    // becomes 95, not 175.
                                    lstrow.Sort((DataRow rowA, DataRow rowB) =>
                                    {
                                        //这个比较器为了找到计算中选择的一个最后的值
                                        return Convert.ToDateTime(rowA["REGISTERDATETIME"]).CompareTo(Convert.ToDateTime(rowB["REGISTERDATETIME"]));
                                    });
                                    var drfinal = lstrow.Last();
                                    iValue = Convert.ToInt32(drfinal["ITEMVALUE"]);
                                }
                                else
                                {
                                    // A null value in such a row resets the result to 0,
                                    // discarding what earlier rows gave.
                                    iValue = 0;
                                }
                            }
                            else
                            {
                                // All other rows, and every row when the report type is not 5, are
                                // summed as in the two-argument method.
                                if (dr1["ITEMVALUE"] != DBNull.Value)
                                {
                                    iValue += Convert.ToInt32(dr1["ITEMVALUE"]);
                                }
                                else iValue = iValue;
                            }

                        }
                    }
                    woj.ITEMVALUE = iValue;
                    woj.COUNTER = iCount;
                    arrObjects.Add(woj);
                    arrObjects.TrimToSize();
                }
                Reoprt(arrObjects);
            }
            catch (Exception ex)
            {
                DB.Close();
                throw new LogonException(ex.Message, ex);
            }

            return ds;
        }


        /// <summary>
        /// Each object yields one report row, and COMPUTETYPE decides its value; a type other than
        /// sum or avg leaves ITEMVALUE unset.
        /// </summary>
        private void Reoprt(ArrayList arrObjects)
        {
            DataRow drow = null;
            for (int i = 0; i < arrObjects.Count; i++)
            {
                WorkLoadObject woj = arrObjects[i] as WorkLoadObject;
                drow = ds.Tables["report"].NewRow();
                drow["ITEMNO"] = woj.ITEMNO;
                drow["ITEMNAME"] = woj.ITEMNAME;
                drow["OFFICE"] = woj.OFFICE;
                if (woj.COMPUTETYPE == "sum")
                {
                    drow["ITEMVALUE"] = woj.ITEMVALUE;
                }
                else if (woj.COMPUTETYPE == "avg")
                {
                    // With no formula, an avg item keeps its raw total; continue skips the Add at
                    // the end of the loop so the row is not added twice.
                    if (woj.COMPUTEFORMULA.Trim() == "") { drow["ITEMVALUE"] = woj.ITEMVALUE; ds.Tables["report"].Rows.Add(drow); continue; }
                    // The ratio is computed only when this item's own total and matched-row count
                    // are both nonzero, even though the ratio itself comes from other items.
                    if (woj.ITEMVALUE != 0 && woj.COUNTER != 0)
                    {
                        // The formula is read as two item numbers separated by a slash, numerator
                        // first; they are compared with the ITEMNO values set in ReturnDataSet.
                        string[] ITEMNO_ARR = woj.COMPUTEFORMULA.Split('/');
                        decimal itemvalue = 0;
                        // Starts at 1, so when the denominator item is not found the numerator is
                        // divided by 1: a numerator of 3 then shows as 300.
                        decimal itemvalue_formula = 1;

                        for (int j = 0; j < arrObjects.Count; j++)
                        {
                            WorkLoadObject wj = arrObjects[j] as WorkLoadObject;
                            if (ITEMNO_ARR[0].ToString() == wj.ITEMNO)
                            {
                                itemvalue = wj.ITEMVALUE;
                            }
                            if (ITEMNO_ARR[1].ToString() == wj.ITEMNO)
                            {
                                itemvalue_formula = wj.ITEMVALUE;
                            }
                        }
                        // A numerator of 30 over a denominator of 120 gives 30/120*100 = 25.00; a
                        // denominator that is found with value 0 yields 0 instead of a division.
                        drow["ITEMVALUE"] = itemvalue_formula == 0 ? 0 : Math.Round(itemvalue / itemvalue_formula * 100, 2);
                        // The name turns from a count label into a rate label by replacing the
                        // count character with the rate character and a percent sign.
                        drow["ITEMNAME"] = drow["ITEMNAME"].ToString().Replace("数", "率%");
                    }
                    else
                    {
                        drow["ITEMVALUE"] = 0;
                        drow["ITEMNAME"] = drow["ITEMNAME"].ToString().Replace("数", "率%");
                    }
                }
                ds.Tables["report"].Rows.Add(drow);
            }
        }
    }


    /// <summary>
    /// Holds one item's totals between ReturnDataSet and Reoprt; ITEMVALUE and COUNTER are ints, so
    /// the sums they receive are whole numbers.
    /// </summary>
    public class WorkLoadObject
    {
        string strITEMNO = String.Empty;
        string strITEMNAME = String.Empty;
        int iITEMVALUE = 0;
        string strCOMPUTETYPE = String.Empty;
        int iCounter = 0;
        string _OFFICE = "";
        public WorkLoadObject() { }

        public string ITEMNO
        {
            get { return strITEMNO; }
            set { strITEMNO = value; }
        }

        public string ITEMNAME
        {
            get { return strITEMNAME; }
            set { strITEMNAME = value; }
        }

        public int ITEMVALUE
        {
            get { return iITEMVALUE; }
            set { iITEMVALUE = value; }
        }

        public int COUNTER
        {
            get { return iCounter; }
            set { iCounter = value; }
        }

        public string COMPUTETYPE
        {
            get { return strCOMPUTETYPE; }
            set { strCOMPUTETYPE = value; }
        }

        public string OFFICE
        {
            get { return _OFFICE; }
            set { _OFFICE = value; }
        }
        string _COMPUTEFORMULA = "";

        public string COMPUTEFORMULA
        {
            get { return _COMPUTEFORMULA; }
            set { _COMPUTEFORMULA = value; }
        }
    }
}
