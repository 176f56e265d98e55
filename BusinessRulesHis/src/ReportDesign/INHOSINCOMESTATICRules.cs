/*
 * Turns one fee query into an income statistics table. GetInComeStatic loads the rows once and
 * narrows them through a DataView filter chosen by office. For officeType 0 it returns the rows
 * sorted; for 1 and 2 it hands them to GroupBy, which merges rows that share an office column and
 * reportItem and sums their Money. Failures during filtering and grouping are rethrown as
 * LogonException.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;
using System.Collections.Generic;
using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// 获取住院收入统计业务逻辑层类
    /// </summary>
    /// <FuncName>
    /// 获取住院收入统计业务逻辑层类
    /// </FuncName>
    /// <CreatDate>
    /// 2009-10-09
    /// </CreatDate>
    public class INHOSINCOMESTATICRules
    {
        /// <summary>
        /// Merges rows of ds.Tables[0] that share every column in groupColList, summing Money and
        /// keeping the other columns from the first row of each group, in first-seen order. For
        /// example, rows (A, X, 10), (A, X, 5) and (B, X, 3) grouped on office and item give (A, X,
        /// 15) and (B, X, 3). ds.Clone copies the schema without rows, so the result starts as an
        /// empty table of the same shape.
        /// </summary>
        private DataSet GroupBy(DataSet ds, List<string> groupColList)
        {
            DataSet dataset = ds.Clone();
            string coltem;
            for (int index = 0; index < ds.Tables[0].Rows.Count; index++)
            {
                coltem = string.Empty;
                // Builds a Select filter such as INHOSOFFICE = 'A' AND reportItem = 'X' from the
                // current row's values; with an empty groupColList it stays empty, and Select with
                // an empty filter matches every row.
                for (int i = 0; i < groupColList.Count; i++)
                {
                    if (coltem == string.Empty)
                    {
                        coltem = groupColList[i] + " = '" +
                            ds.Tables[0].Rows[index][groupColList[i].Trim()] +
                            "'";
                    }
                    else
                    {
                        coltem = coltem + " AND " + groupColList[i] +
                            " = '" + ds.Tables[0].Rows[index][groupColList[i].Trim()] + "'";
                    }
                }
                // A match means the group already exists in the output, so this row's Money is
                // added to it; Convert.ToDecimal throws on a DBNull Money, and the caller rethrows
                // that as LogonException.
                if (dataset.Tables[0].Select(coltem).Length > 0)
                {
                    dataset.Tables[0].Select(coltem)[0].BeginEdit();
                    dataset.Tables[0].Select(coltem)[0]["Money"] = Convert.ToDecimal(dataset.Tables[0].Select(coltem)[0]["Money"]) +
                         Convert.ToDecimal(ds.Tables[0].Rows[index]["Money"]);
                    dataset.Tables[0].Select(coltem)[0].EndEdit();
                }
                else
                {
                    // The first row of a new group is copied whole, and ImportRow keeps its values
                    // and row state.
                    DataRow datarow = ds.Tables[0].Rows[index];
                    dataset.Tables[0].ImportRow(datarow);
                }
            }


            return dataset;
        }
        public DataSet GetInComeStatic(DateTime StartTime, DateTime EndTime, int JzType, string p_PatientType, int INHOSSTATE, int officeType, string office)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            INHOSINCOMESTATICDAO dao = new INHOSINCOMESTATICDAO(conn);
            List<string> groupColList = new List<string>();
            // The query runs before the try block, so its exceptions reach the caller without the
            // LogonException wrapping.
            DataSet tempDataSet = dao.FindInhosPatientFee(StartTime, EndTime, JzType, p_PatientType, INHOSSTATE);
            DataView dataView = tempDataSet.Tables[0].DefaultView;
            DataSet ds = new DataSet();
            DataSet finalDataSet = new DataSet();
            try
            {
                // An office of "0" applies no office filter; any other value keeps only rows for
                // that office.
                if (office == "0")
                {
                    switch (officeType)
                    {
                        case 0:
                            groupColList.Clear();

                            ds = new DataSet();
                            dataView.RowFilter = "";
                            // Only the ungrouped case sorts, and ToTable copies the view's rows in
                            // this order.
                            dataView.Sort = "EXECOFFICE ,INHOSOFFICE";
                            ds.Tables.Add(dataView.ToTable());

                            finalDataSet = ds.Copy();
                            break;
                        case 1:
                            groupColList.Clear();
                            groupColList.Add("INHOSOFFICE");
                            groupColList.Add("reportItem ");
                            ds = new DataSet();
                            dataView.RowFilter = "";
                            ds.Tables.Add(dataView.ToTable());
                            // Case 1 totals Money per INHOSOFFICE and reportItem, and case 2 per
                            // EXECOFFICE and reportItem; an officeType outside 0 to 2 leaves
                            // finalDataSet as an empty DataSet.
                            finalDataSet = GroupBy(ds, groupColList).Copy();
                            break;
                        case 2:
                            groupColList.Clear();
                            groupColList.Add("EXECOFFICE ");
                            groupColList.Add("reportItem ");
                            ds = new DataSet();
                            dataView.RowFilter = "";
                            ds.Tables.Add(dataView.ToTable());
                            finalDataSet = GroupBy(ds, groupColList).Copy();
                            break;

                    }
                }
                else
                {
                    switch (officeType)
                    {
                        case 0:
                            groupColList.Clear();

                            ds = new DataSet();
                            // With an office given, case 0 keeps only rows whose INHOSOFFICE and
                            // EXECOFFICE both equal it.
                            dataView.RowFilter = "INHOSOFFICE='" + office + "' and EXECOFFICE='"+office+"' ";
                            dataView.Sort = "EXECOFFICE ,INHOSOFFICE";
                            ds.Tables.Add(dataView.ToTable());

                            finalDataSet = ds.Copy();
                            break;
                        case 1:
                            groupColList.Clear();
                            groupColList.Add("INHOSOFFICE");
                            groupColList.Add("reportItem");
                            ds = new DataSet();
                            dataView.RowFilter = "INHOSOFFICE='" + office + "'";
                            ds.Tables.Add(dataView.ToTable());
                            finalDataSet = GroupBy(ds, groupColList).Copy();
                            break;
                        case 2:
                            groupColList.Clear();
                            groupColList.Add("EXECOFFICE");
                            groupColList.Add("reportItem");
                            ds = new DataSet();
                            // Case 2 filters on INHOSOFFICE, as case 1 does, but groups on
                            // EXECOFFICE.
                            dataView.RowFilter = "INHOSOFFICE='" + office + "'";
                            ds.Tables.Add(dataView.ToTable());
                            finalDataSet = GroupBy(ds, groupColList).Copy();
                            break;

                    }
                }
                return finalDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
