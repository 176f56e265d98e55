/*
 * Builds a per-doctor income and work-count report for in-hospital patients. BuildDs fetches the
 * doctor rows and adds a pair of decimal columns for each report item. The private
 * GetDoctorInComeStatic fills those columns from the DAO's query and zero-fills gaps, and the
 * public overload then filters, sorts or groups the result by office and doctor. Two fields carry
 * state between these steps: _StrDetectReportItem, the RowFilter text that keeps rows with a
 * non-zero item, and ColSumMark, the columns GroupByDs adds together. BuildDs fills both, and the
 * public method reaches BuildDs by calling the private overload before it filters or groups.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections.Generic;

namespace BusinessRules.His.ReportDesign
{
    public class InHosIncomeByDoctorStaticRules
    {
        /// <summary>
        /// DataView filter text of the form "Item1 &lt;&gt;0  OR Item2 &lt;&gt;0 ", appended to by
        /// BuildDs once per report item and used as the base of every RowFilter in the public
        /// method.
        /// </summary>
        private string _StrDetectReportItem = string.Empty;
        /// <summary>
        /// Holds each report item name followed by its _WorkCount name, in the order BuildDs adds
        /// the columns.
        /// </summary>
        private List<string> ColSumMark = new List<string>(); //需要求和的列

        /// <summary>
        /// Adds two decimal columns to the doctor table for each row from GetSumMarkInfo, named
        /// after the item and after the item plus _WorkCount. It also records both names in
        /// ColSumMark and the item in the filter text. For items Drug and Exam, the filter becomes
        /// "Drug &lt;&gt;0  OR Exam &lt;&gt;0 ", and ColSumMark becomes Drug, Drug_WorkCount, Exam,
        /// Exam_WorkCount. When GetSumMarkInfo returns no rows, the doctor table comes back without
        /// extra columns and neither field changes.
        /// </summary>
        private DataSet BuildDs()
        {
            IDataAccess objDataAccess = DataAccessFactory.instance.CreateDataAccess();
            EntityDAO.His.ReportDesign.InHosIncomeByDoctorStaticDAO objDAO = new EntityDAO.His.ReportDesign.InHosIncomeByDoctorStaticDAO(objDataAccess);

            DataSet dsMark = objDAO.GetSumMarkInfo();
            DataSet dsBlock = objDAO.GetDoctorInfo();

            if ((dsBlock != null) && (dsBlock.Tables != null))
            {
                if ((dsMark != null) && (dsMark.Tables != null))
                {
                    if (dsMark.Tables[0].Rows.Count > 0)
                    {
                        // Clearing first keeps ColSumMark from listing a column twice if BuildDs
                        // runs again on the same instance.
                        ColSumMark.Clear();

                        foreach (DataRow dr in dsMark.Tables[0].Rows)
                        {
                            // Both columns are typed decimal so the zero-fill pass and GroupByDs's
                            // Convert.ToDecimal treat them as amounts; a repeated reportItem name
                            // would make Columns.Add throw DuplicateNameException.
                            dsBlock.Tables[0].Columns.Add(dr["reportItem"].ToString(), typeof(decimal));
                            dsBlock.Tables[0].Columns.Add(dr["reportItem"].ToString() + "_WorkCount", typeof(decimal));

                            if (_StrDetectReportItem == string.Empty)
                                _StrDetectReportItem = dr["reportItem"].ToString() + " <>0 ";
                            else
                                _StrDetectReportItem = _StrDetectReportItem + " OR " + dr["reportItem"].ToString() + " <>0 ";

                            ColSumMark.Add(dr["reportItem"].ToString());
                            ColSumMark.Add(dr["reportItem"].ToString() + "_WorkCount");
                        }
                    }
                }
            }

            return dsBlock;



        }


        /// <summary>
        /// Fills the table from BuildDs with the DAO's result rows. MONEY goes into the column
        /// named by the row's reportItem, and WORKCOUNT goes into that item's _WorkCount column.
        /// Doctor rows with no matching input keep their columns empty until the zero-fill pass.
        /// </summary>
        private DataSet GetDoctorInComeStatic(string patientType, int jzType, DateTime startTime, DateTime endTime,int inhosState)
        {
            IDataAccess objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                objDataAccess.Open();

                EntityDAO.His.ReportDesign.InHosIncomeByDoctorStaticDAO objDAO = new EntityDAO.His.ReportDesign.InHosIncomeByDoctorStaticDAO(objDataAccess);

                DataSet dsInput = objDAO.GetDoctorInComeStatic(patientType, jzType, startTime, endTime,inhosState);

                DataSet dsOut = BuildDs();

                foreach (DataRow dr in dsOut.Tables[0].Rows)
                {
                    // Input rows are matched on all three of DoctorName, ExecOffice and
                    // DoctorOffice. If several matches carry the same reportItem, the later one
                    // overwrites the earlier. A reportItem with no column from BuildDs makes the
                    // row indexer throw, which ends as a LogonException.
                    if (dsInput.Tables[0].Select("DoctorName='" + dr["DoctorName"].ToString() + "' AND ExecOffice='" + dr["ExecOffice"].ToString() + "' AND DoctorOffice='" + dr["DoctorOffice"].ToString() + "'").Length > 0)
                    {
                        foreach (DataRow drTemp in dsInput.Tables[0].Select("DoctorName='" + dr["DoctorName"].ToString() + "' AND ExecOffice='" + dr["ExecOffice"].ToString() + "' AND DoctorOffice='" + dr["DoctorOffice"].ToString() + "'"))
                        {
                            string reportItem = drTemp["reportItem"].ToString();
                            string colWorkCount = reportItem + "_WorkCount";
                            dr[reportItem] = drTemp["MONEY"];
                            dr[colWorkCount]=drTemp["WORKCOUNT"];
                        }
                    }
                }

                dsOut.AcceptChanges();

                //防止DBNull值
                foreach (DataRow dr in dsOut.Tables[0].Rows)
                {
                    // Decimal cells left unset hold DBNull, whose ToString is empty, so each one
                    // is set to 0. GroupByDs depends on this, because Convert.ToDecimal cannot
                    // convert DBNull.
                    dr.BeginEdit();
                    for (int i = 0; i < dsOut.Tables[0].Columns.Count; i++)
                        if (((dsOut.Tables[0].Columns[i].DataType == typeof(decimal)) && ((dr[i] == null) || (dr[i].ToString().Length <= 0))))
                            dr[i] = 0;
                    dr.EndEdit();
                }
             
                return dsOut;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

        /// <summary>
        /// officeType picks the layout: 0 keeps rows ungrouped and sorted by DoctorOffice,
        /// Execoffice and DoctorName, 1 groups by DoctorOffice and DoctorName, and 2 groups by
        /// Execoffice and DoctorName. office "0" means every office; any other value limits rows to
        /// that office. doctorName "0" means every doctor; any other value is a comma-separated
        /// list passed through GetInTemp. Any other officeType returns a DataSet with no tables.
        /// </summary>
        public DataSet GetDoctorInComeStatic(string patientType, int jzType, DateTime startTime, DateTime endTime, int inhosState,int officeType,string office,string doctorName)
        {
            List<string> GroupColList = new List<string>();
            // Runs before the try, and the private overload wraps its own failures. It also fills
            // _StrDetectReportItem and ColSumMark, which the filters and GroupByDs below read.
            DataSet dsInput = GetDoctorInComeStatic(patientType, jzType, startTime, endTime,inhosState);

            // dv is the table's own DefaultView, so each branch sets RowFilter and Sort on it, and
            // ToTable copies only the visible rows, in view order, into a new table.
            DataView dv = dsInput.Tables[0].DefaultView;

            DataSet dsGroup = new DataSet();
            DataSet dsOut = new DataSet();

            try
            {
                if (office == "0")//全部科室
                {
                    switch (officeType)
                    {
                        case 0:
                            //不分科室
                            GroupColList.Clear();
                            dsGroup = new DataSet();
                            // The filter drops doctors whose report item amounts are all zero; the
                            // _WorkCount columns are not tested.
                            dv.RowFilter = _StrDetectReportItem;
                            dv.Sort = "DoctorOffice,Execoffice,DoctorName";
                            dsGroup.Tables.Add(dv.ToTable());
                            dsOut = dsGroup.Copy();

                            break;
                        case 1:
                            //按医生科室分组
                            GroupColList.Clear();
                            GroupColList.Add("DoctorOffice");
                            GroupColList.Add("DoctorName");

                            dsGroup = new DataSet();
                            dv.RowFilter = _StrDetectReportItem;
                            dsGroup.Tables.Add(dv.ToTable());
                            // Grouping merges rows that share DoctorOffice and DoctorName across
                            // executing offices. No Sort is set here, so groups keep the order in
                            // which they first appear.
                            dsOut = GroupByDs(dsGroup, GroupColList).Copy();

                            break;
                        case 2:
                            //按执行科室分组
                            GroupColList.Clear();
                            GroupColList.Add("Execoffice");
                            GroupColList.Add("DoctorName");

                            dsGroup = new DataSet();
                            dv.RowFilter = _StrDetectReportItem;
                            dsGroup.Tables.Add(dv.ToTable());
                            dsOut = GroupByDs(dsGroup, GroupColList).Copy();

                            break;
                    }

                }
                else
                {
                    switch (officeType)
                    {
                        case 0:
                            //按医生科室
                            if (doctorName == "0")
                            {
                                GroupColList.Clear();

                                dsGroup = new DataSet();
                                // With a specific office and no grouping, a row is kept only when
                                // both its doctor office and its executing office equal that
                                // office.
                                dv.RowFilter = "(" + _StrDetectReportItem + ") AND DoctorOffice='" + office + "' AND  execoffice ='" + office + "' ";
                                dv.Sort = "DoctorOffice,Execoffice,DoctorName";
                                dsGroup.Tables.Add(dv.ToTable());
                                dsOut = dsGroup.Copy();
                            }
                            else
                            {
                                GroupColList.Clear();

                                dsGroup = new DataSet();
                                // The doctor tests from GetInTemp are wrapped in parentheses so
                                // their OR stays inside the AND with the office tests.
                                dv.RowFilter = "(" + _StrDetectReportItem + ") AND DoctorOffice='" + office + "' AND   execoffice ='" + office + "' AND (" + GetInTemp("DoctorName ", doctorName) + ") ";
                                dv.Sort = "DoctorOffice,Execoffice,DoctorName";
                                dsGroup.Tables.Add(dv.ToTable());
                                dsOut = dsGroup.Copy();
                            }
                            break;
                        case 1:
                            //按医生科室
                            if (doctorName == "0")
                            {
                                GroupColList.Clear();
                                GroupColList.Add("DoctorOffice");
                                GroupColList.Add("DoctorName");

                                dsGroup = new DataSet();
                                // Only DoctorOffice is tested here, so grouped rows may come from
                                // any executing office.
                                dv.RowFilter = "(" + _StrDetectReportItem + ")  AND DoctorOffice='" + office + "' ";
                                dsGroup.Tables.Add(dv.ToTable());
                                dsOut = GroupByDs(dsGroup, GroupColList).Copy();
                            }
                            else
                            {
                                GroupColList.Clear();
                                GroupColList.Add("DoctorOffice");
                                GroupColList.Add("DoctorName");

                                dsGroup = new DataSet();
                                dv.RowFilter = "(" + _StrDetectReportItem + ")  AND DoctorOffice='" + office + "' AND  (" + GetInTemp("DoctorName ", doctorName) + ") ";
                                dsGroup.Tables.Add(dv.ToTable());
                                dsOut = GroupByDs(dsGroup, GroupColList).Copy();
                            }
                            break;
                        case 2:
                            //按执行科室
                            if (doctorName == "0")
                            {
                                GroupColList.Clear();
                                GroupColList.Add("Execoffice");
                                GroupColList.Add("DoctorName");

                                dsGroup = new DataSet();
                                // This branch filters on Execoffice and groups by Execoffice.
                                dv.RowFilter = "(" + _StrDetectReportItem + ")  AND Execoffice='" + office + "' ";
                                dsGroup.Tables.Add(dv.ToTable());
                                dsOut = GroupByDs(dsGroup, GroupColList).Copy();
                            }
                            else
                            {

                                GroupColList.Clear();
                                GroupColList.Add("Execoffice");
                                GroupColList.Add("DoctorName");

                                dsGroup = new DataSet();
                                dv.RowFilter = "(" + _StrDetectReportItem + ")  AND Execoffice='" + office + "' AND  (" + GetInTemp("DoctorName ", doctorName) + ") ";
                                dsGroup.Tables.Add(dv.ToTable());
                                dsOut = GroupByDs(dsGroup, GroupColList).Copy();
                            }
                            break;
                    }

                }


                return dsOut;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// Splits Filter on commas and joins one "colName=value" test per piece with OR. For
        /// colName "DoctorName " and Filter "'A','B'", the result is "DoctorName ='A' OR DoctorName
        /// ='B'". Pieces are inserted as given, with no quotes added, and a Filter without commas
        /// yields a single test.
        /// </summary>
        private string GetInTemp(string colName, string Filter)
        {
            string sqlCondition = string.Empty;

            string[] Filters;
            Filters = Filter.Split(',');
          
            for (int i = 0; i < Filters.Length; i++)
            {
                if (sqlCondition == string.Empty)
                    sqlCondition = colName + "=" + Filters[i];
                else
                    sqlCondition = sqlCondition + " OR " + colName + "=" + Filters[i];
            }

            return sqlCondition;
        }

        /// <summary>
        /// Collapses rows that share the values of every column in groupColList into one row of a
        /// table with the same schema. The first row of each group is imported as is, and each
        /// later row adds its ColSumMark columns onto it. For two rows with DoctorOffice A and
        /// DoctorName X whose Drug columns hold 10 and 5, the output has one row with Drug 15.
        /// Columns outside ColSumMark, such as Execoffice, keep the first row's value.
        /// </summary>
        private DataSet GroupByDs(DataSet ds, List<string> groupColList)
        {
           
            DataSet dsOut = ds.Clone();
            string sqlCondition;

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                sqlCondition= string.Empty;
                for (int i = 0; i < groupColList.Count; i++)
                {
                    if (sqlCondition == string.Empty)
                        sqlCondition = groupColList[i] + " = '" + dr[groupColList[i]].ToString() + "'";
                    else
                        sqlCondition = sqlCondition + " AND " + groupColList[i] + " = '" + dr[groupColList[i]].ToString() + "'";
                }


                // Each group is imported only once, so Select finds at most one row and index 0 is
                // always that group's row; the condition is re-evaluated on every access below.
                if (dsOut.Tables[0].Select (sqlCondition).Length > 0)
                {
                    dsOut.Tables[0].Select(sqlCondition)[0].BeginEdit();
                    for (int i = 0; i < ColSumMark.Count; i++)
                    {
                        dsOut.Tables[0].Select(sqlCondition)[0][ColSumMark[i]] = (Convert.ToDecimal(dsOut.Tables[0].Select(sqlCondition)[0][ColSumMark[i]]) + Convert.ToDecimal(dr[ColSumMark[i]]));
                    }
                   
                    dsOut.Tables[0].Select(sqlCondition)[0].EndEdit();
                }
                else
                {

                    // ImportRow copies the row's values into the cloned table, so later rows of
                    // the same group find it through Select.
                    dsOut.Tables[0].ImportRow(dr);
                }
                
            }
            return dsOut;
        }
    }
}
