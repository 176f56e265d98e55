/*
 * Produces a per-doctor income and workload table from the database and returns a regrouped copy
 * of it. GetClinicIncomeByDoctorStaticReport opens one data-access object and calls BuildDataSet
 * to create the columns from an item or summary list. It then calls AddDataForStaticTable to add
 * one key row per doctor, patient office and executing office, and runs one of eight queries whose
 * rows are matched to those key rows by string comparison. Once the connection is closed, the rows
 * are filtered by office or doctor in memory and grouped by one of three key pairs. The private
 * methods pass their working table through the dsStatic field rather than through arguments, so
 * BuildDataSet has to run before AddDataForStaticTable.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// Builds the doctor income report in two passes: a skeleton table keyed by doctor, patient
    /// office and executing office, then amounts and workload written into it. Results are then
    /// merged by the grouping that p_OfficeType selects. The three DataSet fields hold state for a
    /// single call, so calls on one instance must not overlap.
    /// </summary>
    public class ClinicIncomeByDoctorStaticRules
    {
        /// <summary>
        /// Set only in BuildDataSet, and only when p_TJLX is 1. A call with another p_TJLX leaves
        /// the list from an earlier call in place, and nothing else in the class reads it once the
        /// columns are built.
        /// </summary>
        DataSet ReportItemds = null;
        /// <summary>
        /// The counterpart of ReportItemds for any p_TJLX other than 1. It is filled from
        /// FindSummary and is likewise read only while the columns are built.
        /// </summary>
        DataSet Summarys = null;
        /// <summary>
        /// Holds the working set through one call. BuildDataSet creates it, AddDataForStaticTable
        /// and the fill pass add rows and values to its first table, and the merge reads it. The
        /// method returns a copy built from a clone, so after a call this field still holds the
        /// filled but unmerged rows until the next call replaces it.
        /// </summary>
        DataSet dsStatic = null;
        /// <summary>
        /// p_TJLX 1 makes one column pair per report item, and any other value makes one pair per
        /// summary category. Later code depends on the fixed columns keeping ordinals 0 to 3, with
        /// the item columns starting at ordinal 4.
        /// </summary>
        private DataSet BuildDataSet(IDataAccess data,int p_TJLX)
        {
            // A new set and table are made on each call, so columns from an earlier report never
            // carry over. Clone copies the table name given here, so the returned set's table has
            // the same name.
            DataSet resultDs = new DataSet();
            DataTable dt = new DataTable("ClinicIncomeByDoctorStatic");
            dt.Columns.Add("DoctorName", typeof(string));     
            dt.Columns.Add("DoctorOffice", typeof(string));
            dt.Columns.Add("EXECOFFICE", typeof(string));
            // Any further fixed column added after this one would land at ordinal 4, where the
            // merge would total it like an item column.
            dt.Columns.Add("账单金额", typeof(decimal));
            DataRow drv;
            // ReportItemds and Summarys are only kept here; the report itself reads item names
            // from the data rows, which must match the column names added below.
            if (p_TJLX==1)
            {
                // FindReportItem must return at least one table with a ReportItem column. Its
                // values become column names, so each has to match an item name that the
                // report-item fill queries return; otherwise the writes in the fill pass cannot
                // find their column.
                ReportItemds = new ClinicIncomeByDoctorStaticDAO(data).FindReportItem();
                // An empty filter keeps every row, and the sort puts the columns in ascending name
                // order. For example, items B and A become A, A_WorkCount, B, B_WorkCount.
                DataRow[] drr =ReportItemds.Tables[0].Select("", "ReportItem");
                // Each item adds two columns, so n items give 4 + 2n columns. For example, three
                // items make ten columns, with item amounts at ordinals 4, 6 and 8 and their
                // workloads at 5, 7 and 9.
                for (int j = 0; j < drr.Length; j++)
                {
                    drv = drr[j];
                    // DataColumnCollection.Add throws DuplicateNameException if two items share a
                    // name, or if an item is named like a fixed column or another item's
                    // "_WorkCount" column.
                    dt.Columns.Add(drv["ReportItem"].ToString(), typeof(decimal));
                    // The workload columns are int, so the column converts the values written into
                    // them later, both WorkCount values and the merge's decimal sums. A value
                    // outside the int range makes the assignment throw.
                    dt.Columns.Add(drv["ReportItem"].ToString() + "_WorkCount", typeof(int));
                }
               
                resultDs.Tables.Add(dt);
            }
            else
            {
                // Built the same way as the report-item branch, but driven by FindSummary's
                // Summary column. The summary fill queries must return category names equal to
                // these column names, or their writes throw.
                Summarys = new ClinicIncomeByDoctorStaticDAO(data).FindSummary();
                DataRow[] drr = Summarys.Tables[0].Select("", "Summary");
                for (int j = 0; j < drr.Length; j++)
                {
                    drv = drr[j];
                    dt.Columns.Add(drv["Summary"].ToString(), typeof(decimal));
                    dt.Columns.Add(drv["Summary"].ToString() + "_WorkCount", typeof(int));
                }               
                resultDs.Tables.Add(dt);
            }

            // The result holds exactly one table, which every later step reaches as Tables[0].
            return resultDs;
        }
        /// <summary>
        /// Must run after BuildDataSet, because it writes into the dsStatic table created there. It
        /// adds one skeleton row per row the query returns, with every amount and workload cell
        /// left as DBNull.
        /// </summary>
        private DataSet AddDataForStaticTable(IDataAccess data)
        {
            // The skeleton query takes no dates and no patient type, so the row set does not
            // depend on StartTime, EndTime or p_PatientType. A key with no matching data keeps
            // DBNull in all its amount and workload cells and still reaches the merge.
            DataSet ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataForClinicIncomeStatic();
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // NewRow only creates a row with this table's schema. The row joins the table when
                // Rows.Add runs, after its three keys are set.
                DataRow drday = dsStatic.Tables[0].NewRow();
                // Copied by position, so the query must return doctor name, patient office and
                // executing office as its first three columns, in that order.
                drday[0] = ds.Tables[0].Rows[i][0];
                drday[1] = ds.Tables[0].Rows[i][1];
                drday[2] = ds.Tables[0].Rows[i][2];
                // The table has no primary key or unique constraint, so a key the query returns
                // twice is added twice rather than rejected.
                dsStatic.Tables[0].Rows.Add(drday);
            }            
            // Returns the field itself, so the caller's assignment back to dsStatic rebinds the
            // same object.
            return dsStatic;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted DataTable.Select string
        /// literal. For example, O'Neil becomes O''Neil. Null stays null and then concatenates as
        /// an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// "0" in p_PatientType, p_Office or p_DoctorName means no restriction on that field.
        /// p_Tjzfje 2 reads self-pay amounts; other values choose the total-amount queries. The
        /// result is null when p_OfficeType is not 0, 1 or 2.
        /// </summary>
        public DataSet GetClinicIncomeByDoctorStaticReport(int p_OfficeType, string p_Office, string p_DoctorName, int p_TJLX, int p_Tjzfje, string p_PatientType, DateTime StartTime, DateTime EndTime)
        {
            // One data-access object serves every query of the call. It is opened before the first
            // query, and each DAO below is built over it.
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // Only the database work sits inside the try. The merge after the finally block works
            // on in-memory rows alone.
            try
            {
            // The order matters: the schema must exist before skeleton rows are added and before
            // any amounts are written into them.
            dsStatic = BuildDataSet(data, p_TJLX);
            dsStatic = AddDataForStaticTable(data);

            // Only a placeholder. Each of the eight branches replaces it with its own query result
            // before reading Tables[0].
            DataSet ds = new DataSet();
            // Each of the eight branches below matches every data row against every skeleton row
            // on all three keys. Each branch differs only in the query it calls and the item
            // column it reads.
            if (p_PatientType == "0")//患者类型
            {
                // The same p_TJLX chose the columns in BuildDataSet, so the report branches find
                // their target column through reportItem and the summary branches through Summary.
                // A query paired with the other column set would make the name lookups throw.
                if (p_TJLX == 1)//统计明细
                {
                    if (p_Tjzfje == 2)//按照自付统计，不包含账单金额
                    {
                        // For example, take a data row for doctor X, patient office P1, executing
                        // office E1 and item A, with SelfMoney 30, BillFee 100 and WorkCount 2. It
                        // sets A to 30, A_WorkCount to 2 and 账单金额 to 100 on the skeleton row X,
                        // P1, E1.
                        ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataByReportAndSelfMoney(StartTime, EndTime);
                        // DataRow name lookups ignore case when only one column matches, so
                        // reading reportItem also finds a query column spelled ReportItem.
                        for (int drvindex = 0; drvindex < ds.Tables[0].Rows.Count; drvindex++)
                        {
                            // The inner loop has no break, so each data row is written into every
                            // skeleton row with the same keys. A key the skeleton query returned
                            // twice is filled twice, and the merge then adds both copies together.
                            // Keys are compared as case-sensitive strings, and DBNull becomes an
                            // empty string, so a DBNull key equals an empty one. The work grows as
                            // data rows times skeleton rows.
                            for (int i = 0; i < dsStatic.Tables[0].Rows.Count; i++)
                            {                              
                                // Values are assigned, not added. If the query returns the same
                                // doctor, offices and item twice, the later row wins. 账单金额 ends up
                                // with the BillFee of the last data row matching that skeleton
                                // row, whichever item that row was for.
                                if (dsStatic.Tables[0].Rows[i]["DoctorName"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorName"].ToString() &&dsStatic.Tables[0].Rows[i]["EXECOFFICE"].ToString()==ds.Tables[0].Rows[drvindex]["EXECOFFICE"].ToString()&& dsStatic.Tables[0].Rows[i]["DoctorOffice"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorOffice"].ToString())//责任医师、执行科室、病人科室 相同
                                {
                                    // The item name must equal a column made in BuildDataSet; an
                                    // unknown name makes the DataRow indexer throw
                                    // ArgumentException.
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["reportItem"].ToString()] = ds.Tables[0].Rows[drvindex]["SelfMoney"];//自费金额
                                    // The bill amount is written in this self-pay branch as well,
                                    // so 账单金额 is filled whatever p_Tjzfje is.
                                    dsStatic.Tables[0].Rows[i]["账单金额"] = ds.Tables[0].Rows[drvindex]["BillFee"]; //账单金额
                                    // A DBNull WorkCount leaves the cell DBNull, and the merge
                                    // later counts it as 0.
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["reportItem"].ToString()+"_WorkCount"] = ds.Tables[0].Rows[drvindex]["WorkCount"];//工作量
                                }
                            }
                        }
                    }
                    else
                    {
                        // This query has to return a Money column for the amount. The other three
                        // total-amount branches read SelfMoney from their own queries, and every
                        // branch reads BillFee and WorkCount.
                        ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataByReportAndMoney(StartTime, EndTime);
                        for (int drvindex = 0; drvindex < ds.Tables[0].Rows.Count; drvindex++)
                        {
                            for (int i = 0; i < dsStatic.Tables[0].Rows.Count; i++)
                            {                              
                                if (dsStatic.Tables[0].Rows[i]["DoctorName"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorName"].ToString() && dsStatic.Tables[0].Rows[i]["EXECOFFICE"].ToString() == ds.Tables[0].Rows[drvindex]["EXECOFFICE"].ToString() && dsStatic.Tables[0].Rows[i]["DoctorOffice"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorOffice"].ToString())
                                {                                  
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["reportItem"].ToString()] = ds.Tables[0].Rows[drvindex]["Money"];//自费金额
                                    dsStatic.Tables[0].Rows[i]["账单金额"] = ds.Tables[0].Rows[drvindex]["BillFee"];//账单金额
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["reportItem"].ToString() + "_WorkCount"] = ds.Tables[0].Rows[drvindex]["WorkCount"];//工作量     
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (p_Tjzfje == 2)//按照自付统计，不包含账单金额
                    {
                        // Summary branches find the target column through the Summary value, which
                        // has to equal one of the names FindSummary produced in BuildDataSet.
                        ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataBySummaryAndSelfMoney(StartTime, EndTime);
                        for (int drvindex = 0; drvindex < ds.Tables[0].Rows.Count; drvindex++)
                        {
                            for (int i = 0; i < dsStatic.Tables[0].Rows.Count; i++)
                            {
                                if (dsStatic.Tables[0].Rows[i]["DoctorName"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorName"].ToString() && dsStatic.Tables[0].Rows[i]["EXECOFFICE"].ToString() == ds.Tables[0].Rows[drvindex]["EXECOFFICE"].ToString() && dsStatic.Tables[0].Rows[i]["DoctorOffice"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorOffice"].ToString())//责任医师、执行科室、病人科室 相同
                                {
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["Summary"].ToString()] = ds.Tables[0].Rows[drvindex]["SelfMoney"];//自费金额
                                    dsStatic.Tables[0].Rows[i]["账单金额"] = ds.Tables[0].Rows[drvindex]["BillFee"]; //账单金额
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["Summary"].ToString() + "_WorkCount"] = ds.Tables[0].Rows[drvindex]["WorkCount"];//工作量
                                }
                            }
                        }
                    }
                    else
                    {
                        // The amount here is read from the query's SelfMoney column, so
                        // FindDataBySummaryAndMoney must return a column by that name.
                        ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataBySummaryAndMoney(StartTime, EndTime);

                        for (int drvindex = 0; drvindex < ds.Tables[0].Rows.Count; drvindex++)
                        {
                            for (int i = 0; i < dsStatic.Tables[0].Rows.Count; i++)
                            {                     
                                if (dsStatic.Tables[0].Rows[i]["DoctorName"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorName"].ToString() && dsStatic.Tables[0].Rows[i]["EXECOFFICE"].ToString() == ds.Tables[0].Rows[drvindex]["EXECOFFICE"].ToString() && dsStatic.Tables[0].Rows[i]["DoctorOffice"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorOffice"].ToString())
                                {
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["Summary"].ToString()] = ds.Tables[0].Rows[drvindex]["SelfMoney"];//自费金额
                                    dsStatic.Tables[0].Rows[i]["账单金额"] = ds.Tables[0].Rows[drvindex]["BillFee"];//账单金额
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["Summary"].ToString() + "_WorkCount"] = ds.Tables[0].Rows[drvindex]["WorkCount"];//工作量     
                                }
                            }
                        }
                    }
                }
            }
            else//按照选项来查询
            {
                if (p_TJLX == 1)
                {
                    if (p_Tjzfje == 2)//按照自付统计，不包含账单金额
                    {
                        // p_PatientType goes only to this fill query. Skeleton rows that get no
                        // data for the chosen type keep DBNull cells. After the merge they show as
                        // empty cells in a one-row group or as 0 in a larger group.
                        ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataByPatientTypeAndReportAndSelfMoney(p_PatientType, StartTime, EndTime);
                        for (int drvindex = 0; drvindex < ds.Tables[0].Rows.Count; drvindex++)
                        {
                            for (int i = 0; i < dsStatic.Tables[0].Rows.Count; i++)
                            {                         
                                if (dsStatic.Tables[0].Rows[i]["DoctorName"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorName"].ToString() && dsStatic.Tables[0].Rows[i]["EXECOFFICE"].ToString() == ds.Tables[0].Rows[drvindex]["EXECOFFICE"].ToString() && dsStatic.Tables[0].Rows[i]["DoctorOffice"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorOffice"].ToString())//责任医师、执行科室、病人科室 相同
                                {
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["reportItem"].ToString()] = ds.Tables[0].Rows[drvindex]["SelfMoney"];//自费金额
                                    dsStatic.Tables[0].Rows[i]["账单金额"] = ds.Tables[0].Rows[drvindex]["BillFee"]; //账单金额
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["reportItem"].ToString() + "_WorkCount"] = ds.Tables[0].Rows[drvindex]["WorkCount"];//工作量
                                }
                            }
                        }
                    }
                    else
                    {
                        // As in the summary total branch, the amount is read from SelfMoney, so
                        // this total-amount query must return a column by that name.
                        ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataByPatientTypeAndReportAndMoney(p_PatientType, StartTime, EndTime);
                        for (int drvindex = 0; drvindex < ds.Tables[0].Rows.Count; drvindex++)
                        {
                            for (int i = 0; i < dsStatic.Tables[0].Rows.Count; i++)
                            {                              
                                if (dsStatic.Tables[0].Rows[i]["DoctorName"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorName"].ToString() && dsStatic.Tables[0].Rows[i]["EXECOFFICE"].ToString() == ds.Tables[0].Rows[drvindex]["EXECOFFICE"].ToString() && dsStatic.Tables[0].Rows[i]["DoctorOffice"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorOffice"].ToString())
                                {
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["reportItem"].ToString()] = ds.Tables[0].Rows[drvindex]["SelfMoney"];//总金额
                                    dsStatic.Tables[0].Rows[i]["账单金额"] = ds.Tables[0].Rows[drvindex]["BillFee"]; //账单金额
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["reportItem"].ToString() + "_WorkCount"] = ds.Tables[0].Rows[drvindex]["WorkCount"];//工作量       
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (p_Tjzfje == 2)//按照自付统计，不包含账单金额==>非常简单的统计
                    {
                        ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataByPatientTypeAndSummaryAndSelfMoney(p_PatientType, StartTime, EndTime);
                        for (int drvindex = 0; drvindex < ds.Tables[0].Rows.Count; drvindex++)
                        {
                            for (int i = 0; i < dsStatic.Tables[0].Rows.Count; i++)
                            {                             
                                if (dsStatic.Tables[0].Rows[i]["DoctorName"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorName"].ToString() && dsStatic.Tables[0].Rows[i]["EXECOFFICE"].ToString() == ds.Tables[0].Rows[drvindex]["EXECOFFICE"].ToString() && dsStatic.Tables[0].Rows[i]["DoctorOffice"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorOffice"].ToString())//责任医师、执行科室、病人科室 相同
                                {
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["Summary"].ToString()] = ds.Tables[0].Rows[drvindex]["SelfMoney"];//自费金额
                                    dsStatic.Tables[0].Rows[i]["账单金额"] = ds.Tables[0].Rows[drvindex]["BillFee"]; //账单金额
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["Summary"].ToString() + "_WorkCount"] = ds.Tables[0].Rows[drvindex]["WorkCount"];//工作量
                                }
                            }
                        }
                    }
                    else
                    {
                        // The last of the eight queries: patient type, summary categories and
                        // total amount, again read through SelfMoney.
                        ds = new ClinicIncomeByDoctorStaticDAO(data).FindDataByPatientTypeAndSummaryAndMoney(p_PatientType, StartTime, EndTime);
                        for (int drvindex = 0; drvindex < ds.Tables[0].Rows.Count; drvindex++)
                        {
                            for (int i = 0; i < dsStatic.Tables[0].Rows.Count; i++)
                            {                            
                                if (dsStatic.Tables[0].Rows[i]["DoctorName"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorName"].ToString() && dsStatic.Tables[0].Rows[i]["EXECOFFICE"].ToString() == ds.Tables[0].Rows[drvindex]["EXECOFFICE"].ToString() && dsStatic.Tables[0].Rows[i]["DoctorOffice"].ToString() == ds.Tables[0].Rows[drvindex]["DoctorOffice"].ToString())
                                {
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["Summary"].ToString()] = ds.Tables[0].Rows[drvindex]["SelfMoney"];//总金额
                                    dsStatic.Tables[0].Rows[i]["账单金额"] = ds.Tables[0].Rows[drvindex]["BillFee"]; //账单金额
                                    dsStatic.Tables[0].Rows[i][ds.Tables[0].Rows[drvindex]["Summary"].ToString() + "_WorkCount"] = ds.Tables[0].Rows[drvindex]["WorkCount"];//工作量     
                                }
                            }
                        }
                    }
                }
            }
            }
            finally
            {
                // Close runs even when a query or a column lookup above throws, and the merge
                // below needs no connection.
                data.Close();
            }
            // The second pass merges skeleton rows into a schema-only copy. Rows with the same
            // grouping key are added column by column, and the first row of each key is imported
            // unchanged.
            if (p_Office == "0")//所有的医生
            {
                // In this branch p_DoctorName is never read, so naming a doctor while p_Office is
                // "0" still reports every doctor.
                if (p_TJLX == 1)//明细统计
                {
                    if (p_OfficeType == 1)//按照病人科室汇总
                    {
                        // Clone copies the table structure without rows, so hzds starts empty with
                        // identical column names and ordinals.
                        DataSet hzds = dsStatic.Clone();
                        // With p_Office "0", the detail blocks walk the table's rows directly with
                        // no Select, so every skeleton row takes part in the merge.
                        foreach (DataRow dr in dsStatic.Tables[0].Rows)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            // A linear search over the groups built so far. With r rows and g
                            // groups the merge costs about r × g key comparisons.
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                // p_OfficeType 1 groups by doctor and patient office, 2 by doctor
                                // and executing office, and 0 by patient office and executing
                                // office. Whichever key column is left out is taken from the first
                                // row of each group.
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString())
                                {
                                    // Columns are taken from dsStatic but indexed into dr1 by
                                    // name. This works because Clone gave hzds the same column
                                    // names.
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        // Ordinals 0 to 3 are skipped, so the key columns and 账单金额
                                        // are not totalled; the merged row keeps 账单金额 from the
                                        // first row of its group.
                                        if (dc.Ordinal >= 4)
                                        {
                                            // DBNull counts as 0. For example, item A holding 10,
                                            // DBNull and 5 across three rows of one group gives
                                            // 15. Workload sums are written back into int columns.
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    // Each source row merges into at most one result row, since
                                    // keys in hzds are kept unique.
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                // ImportRow copies the values into hzds, so later sums change only
                                // the copy and leave dsStatic unchanged.
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 2)//按照执行科室汇总
                    {
                        // For example, rows (X, P1, E1, A 10) and (X, P2, E1, A 5) merge into one
                        // row X, P1, E1 with A 15, because only the doctor and the executing
                        // office are compared.
                        DataSet hzds = dsStatic.Clone();
                        foreach (DataRow dr in dsStatic.Tables[0].Rows)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                // The first row of a group is copied as it stands, so its
                                // DoctorOffice is the patient office shown for the whole group.
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 0)//按照指定科室统计
                    {
                        // For example, rows (X, P1, E1, A 10) and (Y, P1, E1, A 4) merge into X,
                        // P1, E1 with A 14, since the doctor is not part of this key.
                        DataSet hzds = dsStatic.Clone();
                        foreach (DataRow dr in dsStatic.Tables[0].Rows)
                        {
                            //判断科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            // A group of one row keeps its DBNull cells as
                                            // imported. A group of two or more stores 0 in a cell
                                            // that is DBNull in every member, since both sides
                                            // become 0 before the addition.
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                }
                else//汇总统计
                {
                    // The summary blocks repeat the detail blocks. p_TJLX only shaped the columns
                    // and chose the query, and the one addition here is the Select step before
                    // grouping.
                    if (p_OfficeType == 1)
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs;
                        // Inside this branch p_Office is already "0", so every row is selected.
                        if (p_Office=="0")
                        {
                            drs= dsStatic.Tables[0].Select();
                        }
                        else
                        {
                             // The escaped value is quoted so that an office name containing a
                             // single quote does not break the filter expression.
                             drs= dsStatic.Tables[0].Select("DoctorOffice='"+EscapeFilterValue(p_Office)+"'");
                        }
                        // Select with no arguments returns rows in the order they were added, as
                        // the table has no primary key. So the first row of each group is the
                        // first one the skeleton query returned.
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 2)
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs;
                        // As in the block above, p_Office is "0" here, so only the Select() call
                        // runs.
                        if (p_Office == "0")
                        {
                            drs = dsStatic.Tables[0].Select();
                        }
                        else
                        {
                            drs = dsStatic.Tables[0].Select("DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        }
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 0)
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs;
                        if (p_Office == "0")
                        {
                            drs = dsStatic.Tables[0].Select();
                        }
                        else
                        {
                            drs = dsStatic.Tables[0].Select("DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        }
                        foreach (DataRow dr in drs)
                        {
                            //判断科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                }
                
            }
            else if(p_DoctorName=="0")//某个科室的所有医生
            {
                // This branch runs only when p_Office is not "0", null included. The p_Office ==
                // "0" tests inside it therefore always fail, and each block filters by patient
                // office.
                if (p_TJLX == 1)//明细统计
                {
                    if (p_OfficeType == 1)//按照病人科室汇总
                    {
                        DataSet hzds = dsStatic.Clone();                        
                        DataRow[] drs;
                        if (p_Office == "0")
                        {
                            drs = dsStatic.Tables[0].Select();
                        }
                        else
                        {
                            // Only the patient office is filtered, even when the grouping uses the
                            // executing office.
                            drs = dsStatic.Tables[0].Select("DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        }
                        // The filter compares under the table's CaseSensitive setting, which is
                        // false for a new table, so office names that differ only in case are
                        // selected together. The grouping below compares with == and keeps such
                        // names as separate rows.
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 2)//按照执行科室汇总
                    {
                        DataSet hzds = dsStatic.Clone();                       
                        DataRow[] drs;
                        if (p_Office == "0")
                        {
                            drs = dsStatic.Tables[0].Select();
                        }
                        else
                        {
                            // For example, with p_Office P1 and rows (X, P1, E1), (X, P1, E2) and
                            // (X, P2, E1), only the two P1 rows pass the filter. They stay
                            // separate, one per executing office.
                            drs = dsStatic.Tables[0].Select("DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        }
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 0)//按照指定科室统计
                    {
                        DataSet hzds = dsStatic.Clone();                        
                        DataRow[] drs;
                        if (p_Office == "0")
                        {
                            drs = dsStatic.Tables[0].Select();
                        }
                        else
                        {
                            // For example, with p_Office P1 and rows (X, P1, E1, A 3), (Y, P1, E1,
                            // A 4) and (Z, P2, E1, A 9), the filter drops Z's row and the other
                            // two merge into X, P1, E1 with A 7.
                            drs = dsStatic.Tables[0].Select("DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        }
                        foreach (DataRow dr in drs)
                        {
                            //判断科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                }
                else//汇总统计
                {
                    if (p_OfficeType == 1)//按照病人科室汇总
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs;
                        if (p_Office == "0")
                        {
                            drs = dsStatic.Tables[0].Select();
                        }
                        else
                        {
                            drs = dsStatic.Tables[0].Select("DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        }
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 2)//按照执行科室汇总
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs;
                        if (p_Office == "0")
                        {
                            drs = dsStatic.Tables[0].Select();
                        }
                        else
                        {
                            // The '=' comparison matches the value literally; only LIKE treats
                            // characters such as % or * as wildcards.
                            drs = dsStatic.Tables[0].Select("DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        }
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 0)//按照指定科室统计
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs;
                        if (p_Office == "0")
                        {
                            drs = dsStatic.Tables[0].Select();
                        }
                        else
                        {
                            drs = dsStatic.Tables[0].Select("DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        }
                        foreach (DataRow dr in drs)
                        {
                            //判断科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                }
            }
            else
            {
                // Here both p_Office and p_DoctorName are something other than "0", so rows are
                // narrowed to one doctor within one patient office before grouping.
                if (p_TJLX == 1)//明细统计
                {
                    if (p_OfficeType == 1)//按照责任医师病人科室汇总
                    {
                        DataSet hzds = dsStatic.Clone();
                        // Both values are escaped separately because each sits in its own quoted
                        // literal within one filter expression.
                        DataRow[] drs = dsStatic.Tables[0].Select("DoctorName='" + EscapeFilterValue(p_DoctorName) + "' and DoctorOffice='" + EscapeFilterValue(p_Office) + "'");                      
                        // After this filter every row shares the doctor and office, up to case.
                        // p_OfficeType 1 therefore yields at most one row, or one per spelling
                        // when names differ only in case.
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 2)//按照执行科室汇总
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs = dsStatic.Tables[0].Select("DoctorName='" + EscapeFilterValue(p_DoctorName) + "' and DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                // Grouping by doctor and executing office gives one row for each
                                // executing office that served this doctor's patients from
                                // p_Office.
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 0)//按照指定科室统计
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs = dsStatic.Tables[0].Select("DoctorName='" + EscapeFilterValue(p_DoctorName) + "' and DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        foreach (DataRow dr in drs)
                        {
                            //判断科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                // With doctor and office fixed by the filter, grouping by patient
                                // office and executing office forms the same groups as
                                // p_OfficeType 2. Apart from names differing only in case, the two
                                // choices give the same rows here.
                                if (dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                }
                else//汇总统计
                {
                    if (p_OfficeType == 1)
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs = dsStatic.Tables[0].Select("DoctorName='" + EscapeFilterValue(p_DoctorName) + "' and DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 2)
                    {
                        DataSet hzds = dsStatic.Clone();
                        DataRow[] drs = dsStatic.Tables[0].Select("DoctorName='" + EscapeFilterValue(p_DoctorName) + "' and DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        foreach (DataRow dr in drs)
                        {
                            //判断责任医生及科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorName"].ToString() == dr1["DoctorName"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                    else if (p_OfficeType == 0)
                    {
                        DataSet hzds = dsStatic.Clone();
                        // If no row passes the filter, the loop does nothing and an empty table
                        // with the full column set is returned rather than null.
                        DataRow[] drs = dsStatic.Tables[0].Select("DoctorName='" + EscapeFilterValue(p_DoctorName) + "' and DoctorOffice='" + EscapeFilterValue(p_Office) + "'");
                        foreach (DataRow dr in drs)
                        {
                            //判断科室是否已存在
                            bool ishave = false;
                            foreach (DataRow dr1 in hzds.Tables[0].Rows)
                            {
                                if (dr["DoctorOffice"].ToString() == dr1["DoctorOffice"].ToString() && dr["EXECOFFICE"].ToString() == dr1["EXECOFFICE"].ToString())
                                {
                                    foreach (DataColumn dc in dsStatic.Tables[0].Columns)
                                    {
                                        if (dc.Ordinal >= 4)
                                        {
                                            dr1[dc.ColumnName] = (dr1[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr1[dc.ColumnName])) + (dr[dc.ColumnName] == DBNull.Value ? 0 : Convert.ToDecimal(dr[dc.ColumnName]));
                                        }
                                    }
                                    ishave = true;
                                    break;
                                }
                            }
                            if (!ishave)
                            {
                                hzds.Tables[0].ImportRow(dr);
                            }
                        }
                        return hzds;
                    }
                }
            }
            // Reached only when p_OfficeType matches none of 0, 1 or 2, so callers must handle a
            // null result.
            return null;
        }
      
    }//Class define end
}//Namespace define end
