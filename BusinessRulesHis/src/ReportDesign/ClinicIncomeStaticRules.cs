/*
 * Builds an outpatient income report table in two stages. FillDataToReport pivots data-layer rows
 * into one row per registering/executing office pair, with one decimal column per report item.
 * ClinicIncomeStatic then filters that table by office and sums its decimal columns per office
 * grouping. Exec_ClinicIncomeStatic_Proc runs these in that order and skips the grouping when the
 * pivot has no rows. The column set comes from a BuildDataSet query made before the income rows
 * are read, and each data-layer call goes through ComEnterDAO, which opens and closes its own
 * connection.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    public class ClinicIncomeStaticRules
    {
        public ClinicIncomeStaticRules()
        { }
        /// <summary>
        /// 取门诊收费统计报表数据
        /// </summary>
        /// <returns></returns>
        public DataSet Exec_ClinicIncomeStatic_Proc(DateTime dtStart,DateTime dtEnd,int p_OfficeType,string p_Office,int p_TJLX,int p_Tjzfje,string p_PatientType)
        {
            DataSet dsTemp = new DataSet();
            dsTemp = FillDataToReport(p_PatientType,p_TJLX,p_Tjzfje,dtStart,dtEnd);
            // FillDataToReport always returns a DataSet holding one table, so Tables[0] exists
            // here. An empty table is returned as it is, without the office grouping.
            if (dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
            {
                dsTemp = ClinicIncomeStatic(dsTemp, p_OfficeType, p_Office);
            }
            return dsTemp;
        }
        /// <summary>
        /// 根据传入参数动态创建报表列
        /// </summary>
        /// <param name="p_TJLX"></param>
        /// <param name="c_FieldName"></param>
        /// <returns></returns>
        private DataTable BuildDataSet(int p_TJLX,string c_FieldName)
        {
            // The three fixed columns come first, so BillFee is the first decimal column.
            // ClinicIncomeStatic creates its output rows while handling the first decimal column,
            // so the rows are created on BillFee.
            DataTable dt = new DataTable();
            dt.Columns.Add("RegisterOffice", typeof(string));
            dt.Columns.Add("ExecOffice", typeof(string));
            dt.Columns.Add("BillFee", typeof(decimal));
            ComEnterDAO(DAO =>
            {
                DataSet dsReportItem = DAO.FindReportItem(p_TJLX);
                foreach (DataRow dr in dsReportItem.Tables[0].Rows)
                {
                    // One decimal column is added per distinct value of c_FieldName in the
                    // report-item rows. Repeated values are skipped, because adding a column name
                    // that already exists would throw.
                    if (!dt.Columns.Contains(dr[c_FieldName].ToString()))
                    {
                        dt.Columns.Add(dr[c_FieldName].ToString(), typeof(decimal));
                    }
                }
            });
            return dt;
        }

        /// <summary>
        /// 获取报表数据，填充dataset
        /// </summary>
        /// <param name="p_PatientType"></param>
        /// <param name="p_TJLX"></param>
        /// <param name="p_Tjzfje"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        private DataSet FillDataToReport(string p_PatientType,int p_TJLX, int p_Tjzfje, DateTime dtStart, DateTime dtEnd)
        {
            DataSet reDs = new DataSet();
            string c_FieldName = "";
            // Statistic type 1 pivots on the ReportItem field and any other value pivots on
            // Summary. The same choice names the columns built by BuildDataSet, so item values and
            // column names come from the same field.
            if (p_TJLX == 1) c_FieldName = "ReportItem"; else c_FieldName = "Summary";
            DataTable dt = BuildDataSet(p_TJLX, c_FieldName);
            string r_FeeType = "";
            // A p_Tjzfje of 1 reads each item's fee from Money; any other value reads it from
            // SelfMoney.
            if (p_Tjzfje == 1) r_FeeType = "Money"; else r_FeeType = "SelfMoney";
            ComEnterDAO(DAO =>
            {
                DataSet dsClinicIncome = DAO.FindClinicIncomeData(p_PatientType,p_TJLX, p_Tjzfje, dtStart, dtEnd);
                foreach (DataRow dr in dsClinicIncome.Tables[0].Rows)
                {
                    // Looks up the existing row for this office pair so all source rows of a pair
                    // fill one output row. For example, rows (A,B,X,5) and (A,B,Y,3) give one row
                    // with X=5 and Y=3.
                    DataRow[] rs = dt.Select(" RegisterOffice='" + dr["RegisterOffice"] + "' and  Execoffice='" + dr["ExecOffice"] + "'");
                    DataRow temp = null;
                    if (rs.Length <= 0)
                        temp = dt.NewRow();
                    else
                        temp = rs[0];
                    temp["RegisterOffice"] = dr["RegisterOffice"];
                    temp["ExecOffice"] = dr["ExecOffice"];
                    // Items with no matching column are ignored. A repeated item for the same pair
                    // overwrites the earlier value instead of adding to it.
                    if (dt.Columns.Contains(dr[c_FieldName].ToString()))
                        temp[dr[c_FieldName].ToString()] = dr[r_FeeType];
                    // BillFee is assigned, not summed, so each row keeps the value from the last
                    // source row of its pair.
                    temp["BillFee"] = dr["BillFee"];
                    // A new row is added only after it has been filled; an existing row was
                    // already edited in place.
                    if (rs.Length <= 0)
                        dt.Rows.Add(temp);
                }

            });
            string whereClause = "";
            // Builds a filter such as " BillFee<>0 OR X<>0 OR" over every decimal column. BillFee
            // guarantees at least one term, and the trailing "OR" is cut off next.
            foreach (DataColumn c in dt.Columns)
            {
                if (c.DataType == typeof(decimal))
                    whereClause += " " + c.ColumnName + "<>0 OR";
            }
            whereClause = whereClause.Remove(whereClause.Length - 2);
            DataRow[] dr1 = dt.Select(whereClause, "Execoffice,RegisterOffice");
            // CopyToDataTable throws on an empty sequence. When no row passes the filter, the
            // unfiltered, unsorted table is kept.
            if (dr1 != null && dr1.Length > 0)
            {
                dt = dr1.CopyToDataTable<DataRow>();
            }
            reDs.Tables.Add(dt);
            return reDs;
        }
        /// <summary>
        /// 生成分科统计数据
        /// </summary>
        /// <param name="ds"></param>
        private DataSet ClinicIncomeStatic(DataSet ds,int p_OfficeType, string p_Office)
        {
            // The clone copies the column layout without the rows, and the aggregated rows are
            // built into it.
            DataTable table=ds.Tables[0].Clone();
            IEnumerable<DataRow> rs = ds.Tables[0].Select().AsEnumerable(); ;
            // Office "0" takes every row, sorted by the grouping column or columns. Any other
            // value keeps only rows whose register office equals p_Office (type 1), whose execute
            // office equals it (type 2), or where either one does (any other type).
            if (p_Office == "0")
            {
                if (p_OfficeType == 1)
                    rs = ds.Tables[0].Select("", " RegisterOffice ").AsEnumerable();
                else if (p_OfficeType == 2)
                    rs = ds.Tables[0].Select("", " Execoffice ").AsEnumerable();
                else
                    rs = ds.Tables[0].Select("", " Execoffice ,RegisterOffice").AsEnumerable();
            }
            else
            {
                if (p_OfficeType == 1)
                    rs = ds.Tables[0].Select(" RegisterOffice='" + p_Office + "'").AsEnumerable();
                else if (p_OfficeType == 2)
                    rs = ds.Tables[0].Select(" Execoffice='" + p_Office + "'").AsEnumerable();
                else
                    rs = ds.Tables[0].Select(" RegisterOffice='" + p_Office + "' or  Execoffice='" + p_Office + "'").AsEnumerable();
            }

            // Type 1 groups by registering office, and each decimal column is summed per office
            // with nulls counted as 0. For example, BillFee 10 and null for office A gives 10. The
            // first decimal column adds one row per office; later columns look up that row and set
            // their sum, so ExecOffice stays empty.
            if (p_OfficeType == 1)
            {
                foreach (DataColumn col in table.Columns)
                {
                    if (col.DataType == typeof(decimal))
                    {
                        IEnumerable<IGrouping<string, DataRow>> temp1 = rs.GroupBy(record => record.Field<string>("RegisterOffice"))
                                   .OrderBy(g => g.Key);
                        var ss = temp1.Select(g => new
                        {
                            RegisterOffice = g.Key,
                            sumFee = g.Sum(a => a.Field<decimal?>(col.ColumnName) == null ? 0 : a.Field<decimal?>(col.ColumnName)),
                        });
                        if (table.Rows.Count <= 0)
                        {
                            foreach (var o in ss)
                            {
                                DataRow dr = table.NewRow();
                                dr["RegisterOffice"] = o.RegisterOffice;
                                dr[col.ColumnName] = o.sumFee;
                                table.Rows.Add(dr);

                            }
                        }
                        else
                        {
                            foreach (var o in ss)
                            {
                                DataRow[] dr = table.Select(" RegisterOffice ='" + o.RegisterOffice + "'");
                                if (dr.Length > 0)
                                {
                                    dr[0][col.ColumnName] = o.sumFee;
                                }
                            }
                        }
                    }
                }
                // The passed-in DataSet is replaced, so the result holds only the aggregated
                // table.
                ds = new DataSet();
                ds.Tables.Add(table);
            }
            else if (p_OfficeType == 2)
            {
                // Type 2 follows the same pattern grouped by executing office, which leaves
                // RegisterOffice empty.
                foreach (DataColumn col in table.Columns)
                {
                    if (col.DataType == typeof(decimal))
                    {
                        IEnumerable<IGrouping<string, DataRow>> temp1 = rs.GroupBy(record => record.Field<string>("Execoffice"))
                                   .OrderBy(g => g.Key);
                        var ss = temp1.Select(g => new
                        {
                            Execoffice = g.Key,
                            sumFee = g.Sum(a => a.Field<decimal?>(col.ColumnName) == null ? 0 : a.Field<decimal?>(col.ColumnName)),

                        });
                        if (table.Rows.Count <= 0)
                        {
                            foreach (var o in ss)
                            {
                                DataRow dr = table.NewRow();
                                dr["Execoffice"] = o.Execoffice;
                                dr[col.ColumnName] = o.sumFee;
                                table.Rows.Add(dr);

                            }
                        }
                        else
                        {
                            foreach (var o in ss)
                            {
                                DataRow[] dr = table.Select(" Execoffice ='" + o.Execoffice + "'");
                                if (dr.Length > 0)
                                {
                                    dr[0][col.ColumnName] = o.sumFee;
                                }
                            }
                        }

                    }
                }
                ds = new DataSet();
                ds.Tables.Add(table);
            }
            else
            {
                // Any other type groups by the pair using a key such as "Lab@Internal", which is
                // split back into Execoffice "Lab" and RegisterOffice "Internal". Groups are
                // ordered by that key, so by executing office first.
                foreach (DataColumn col in table.Columns)
                {
                    if (col.DataType == typeof(decimal))
                    {
                        IEnumerable<IGrouping<string, DataRow>> temp1 = rs.GroupBy(record => record.Field<string>("Execoffice") + "@" + record.Field<string>("RegisterOffice"))
                                   .OrderBy(g => g.Key);
                        var ss = temp1.Select(g => new
                        {

                            RegisterOffice = g.Key.Split('@')[1],
                            Execoffice = g.Key.Split('@')[0],
                            sumFee = g.Sum(a => a.Field<decimal?>(col.ColumnName) == null ? 0 : a.Field<decimal?>(col.ColumnName)),

                        });
                        if (table.Rows.Count <= 0)
                        {
                            foreach (var o in ss)
                            {
                                DataRow dr = table.NewRow();
                                dr["RegisterOffice"] = o.RegisterOffice;
                                dr["Execoffice"] = o.Execoffice;
                                dr[col.ColumnName] = o.sumFee;
                                table.Rows.Add(dr);

                            }
                        }
                        else
                        {
                            foreach (var o in ss)
                            {
                                DataRow[] dr = table.Select(" RegisterOffice ='" + o.RegisterOffice + "' and Execoffice ='" + o.Execoffice + "'");
                                if (dr.Length > 0)
                                {
                                    dr[0][col.ColumnName] = o.sumFee;
                                }
                            }
                        }

                    }
                }
                ds = new DataSet();
                ds.Tables.Add(table);
            }
            return ds;
        }
        /// <summary>
        /// Runs one data-layer action on a newly opened connection. Any exception from creating the
        /// DAO or running the action is rethrown as LogonException with the original as inner
        /// exception, and finally closes the connection. Open is called before the try, so a
        /// failure there is not wrapped and Close is not reached.
        /// </summary>
        private void ComEnterDAO(Action<ClinicIncomeStaticDAO> func)
        {
            IDataAccess dataAccess;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();                                //实例化DAL
            dataAccess.Open ();
            try
            {
                ClinicIncomeStaticDAO DAO = new ClinicIncomeStaticDAO(dataAccess);
                func(DAO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        

    }
   
}
