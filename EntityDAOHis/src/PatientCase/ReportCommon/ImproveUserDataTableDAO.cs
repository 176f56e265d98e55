/*
 * Reads and writes R_IMPROVEUSERDATATABLE through one IDataAccess field, which only the
 * parameterised constructor sets and which every method uses. The write methods turn each row of a
 * DataSet's R_IMPROVEUSERDATATABLE table into an INSERT, UPDATE or DELETE, pairing statement
 * parameters with row columns in a SqlStruct; updateEntity chooses the statement from each changed
 * row's RowState. Lookups fill a typed data set by the three-part key, and one method empties the
 * table. Two check methods run one query per month of a quarter or per quarter of a year, and
 * return those with no rows as a separator-joined string.
 */
using System;

using Sylatro.Data;
using EntityData.His.PatientCase.ReportCommon;
using Sylatro.ExceptionManagement;
using System.Data;
using Sylatro.Framework;

namespace EntityDAO.His.PatientCase.ReportCommon
{
    #region 类描述

    /*****************************************************
    ///<summary>
    ///类说明：
    /// 质量指标数据表
    ///</summary>

    ///类名: ImproveUserDataTableDAO
    ******************************************************/

    #endregion


    public partial class ImproveUserDataTableDAO : IEntityDAO
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so every data method needs the
        /// other constructor first.
        /// </summary>
        private IDataAccess data = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ImproveUserDataTableDAO()
          { }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">
        /// 数据访问类
        ///</param>
        public ImproveUserDataTableDAO(Sylatro.Data.IDataAccess data)
        {
            // Every later call goes through this accessor, and no method checks it for null. A
            // null accessor shows up as a NullReferenceException on the first query, which the
            // methods that catch Exception then wrap in LogonException.
            this.data = data;
        }


        /// <summary>
        /// Inserts every row of the R_IMPROVEUSERDATATABLE table, whatever its RowState. All rows
        /// use one statement and one parameter map.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The table is looked up by name. If entityData has no table with that name, the
            // indexer returns null and the loop throws, and that error is rethrown as a
            // LogonException below.
            try
            {
                // Built once and shared by every row, since neither the statement nor the column
                // map depends on the row.
                SqlStruct sqlStruct = new SqlStruct();

                // OPERATOR is written in double quotes because it is a reserved word in Oracle.
                // Its value is bound through @FIELDOPERATOR, which maps to the OPERATOR column.
                sqlStruct.SqlString = "INSERT INTO "
                                    + "R_IMPROVEUSERDATATABLE "
                                    + "("
                                    + "REPORTID,"
                                    + "FIELDID,"
                                    + "FIELDIDRESULT,"
                                    + "ISTRANSITIONCOLUMNMARK,"
                                    + "DATEMARK,"
                                    + "\"OPERATOR\","
                                    + "OPERATIONDATETIME,"
                                    + "REMARK,"
                                    + "RECORDSERIALNUMBER,"
                                    + "USERDATAID,"
                                    + "REPORTKIND_MONTH,"
                                    + "REPORTKIND_QUARTER,"
                                    + "REPORTKIND_ANNUAL"
                                    + ")"
                                    + " values ("
                                    + "@REPORTID,"
                                    + "@FIELDID,"
                                    + "@FIELDIDRESULT,"
                                    + "@ISTRANSITIONCOLUMNMARK,"
                                    + "@DATEMARK,"
                                    + "@FIELDOPERATOR,"
                                    + "@OPERATIONDATETIME,"
                                    + "@REMARK,"
                                    + "@RECORDSERIALNUMBER,"
                                    + "@USERDATAID,"
                                    + "@REPORTKIND_MONTH,"
                                    + "@REPORTKIND_QUARTER,"
                                    + "@REPORTKIND_ANNUAL"
                                    + ")";

                // Each ParamField pairs a statement parameter with the DataRow column its value is
                // taken from.
                sqlStruct.ParamFields = new ParamField[]{	
                      new ParamField("@REPORTID","REPORTID"),
                      new ParamField("@FIELDID","FIELDID"),
                      new ParamField("@FIELDIDRESULT","FIELDIDRESULT"),
                      new ParamField("@ISTRANSITIONCOLUMNMARK","ISTRANSITIONCOLUMNMARK"),
                      new ParamField("@DATEMARK","DATEMARK"),
                      new ParamField("@FIELDOPERATOR","OPERATOR"),
                      new ParamField("@OPERATIONDATETIME","OPERATIONDATETIME"),
                      new ParamField("@REMARK","REMARK"),
                      new ParamField("@RECORDSERIALNUMBER","RECORDSERIALNUMBER"),
                      new ParamField("@USERDATAID","USERDATAID"),
                      new ParamField("@REPORTKIND_MONTH","REPORTKIND_MONTH"),
                      new ParamField("@REPORTKIND_QUARTER","REPORTKIND_QUARTER"),
                      new ParamField("@REPORTKIND_ANNUAL","REPORTKIND_ANNUAL")
                      };


                // Rows are sent one statement at a time, in table order. An empty table sends
                // nothing. A failure on one row stops the loop, and the rows before it have
                // already been executed.
                foreach (DataRow dr in entityData.Tables["R_IMPROVEUSERDATATABLE"].Rows)
                {
                    // The accessor takes the value for each parameter from the column that
                    // ParamFields names, so every mapped column name has to exist in this row's
                    // table.
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception err)
            {
                // Every failure is rethrown as LogonException, keeping the original message and
                // the inner exception.
                throw new LogonException(err.Message, err);
            }

        }

        /// <summary>
        /// Writes only the pending changes of the R_IMPROVEUSERDATATABLE table: Added rows are
        /// inserted, Deleted rows are deleted by key and Modified rows are updated by key. This
        /// method does not call AcceptChanges on entityData, so its rows stay marked as changed
        /// until the caller accepts them.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves all rows. Each case sets both SqlString and ParamFields
                // before it executes, so a row never runs with the previous row's statement or
                // map.
                SqlStruct sqlStruct = new SqlStruct();

                // GetChanges returns a copy holding only the Added, Deleted and Modified rows, so
                // unchanged rows send no SQL. If nothing has changed it returns null, and nothing
                // is written.
                if (entityData.GetChanges() == null) return;
                // GetChanges is called a second time here, so the rows come from a new copy and
                // not from the one tested above. If only other tables changed, this table's copy
                // holds no rows and nothing is sent.
                foreach (DataRow dr in entityData.GetChanges().Tables["R_IMPROVEUSERDATATABLE"].Rows)
                {
                    // There is no default case, so a row in any other RowState gets no statement.
                    switch (dr.RowState)
                    {
                        // Added rows use the same insert statement and column map as insertEntity.
                        case DataRowState.Added:

                            sqlStruct.SqlString = "INSERT INTO "
                                                + "R_IMPROVEUSERDATATABLE "
                                                + "("
                                                + "REPORTID,"
                                                + "FIELDID,"
                                                + "FIELDIDRESULT,"
                                                + "ISTRANSITIONCOLUMNMARK,"
                                                + "DATEMARK,"
                                                + "\"OPERATOR\","
                                                + "OPERATIONDATETIME,"
                                                + "REMARK,"
                                                + "RECORDSERIALNUMBER,"
                                                + "USERDATAID,"
                                                + "REPORTKIND_MONTH,"
                                                + "REPORTKIND_QUARTER,"
                                                + "REPORTKIND_ANNUAL"
                                                + ")"
                                                + " values ("
                                                + "@REPORTID,"
                                                + "@FIELDID,"
                                                + "@FIELDIDRESULT,"
                                                + "@ISTRANSITIONCOLUMNMARK,"
                                                + "@DATEMARK,"
                                                + "@FIELDOPERATOR,"
                                                + "@OPERATIONDATETIME,"
                                                + "@REMARK,"
                                                + "@RECORDSERIALNUMBER,"
                                                + "@USERDATAID,"
                                                + "@REPORTKIND_MONTH,"
                                                + "@REPORTKIND_QUARTER,"
                                                + "@REPORTKIND_ANNUAL"
                                                + ")";

                            // Identical to insertEntity's map. A column added to the table has to
                            // be added to both maps and to both column lists.
                            sqlStruct.ParamFields = new ParamField[]{	
                                    new ParamField("@REPORTID","REPORTID"),
                                    new ParamField("@FIELDID","FIELDID"),
                                    new ParamField("@FIELDIDRESULT","FIELDIDRESULT"),
                                    new ParamField("@ISTRANSITIONCOLUMNMARK","ISTRANSITIONCOLUMNMARK"),
                                    new ParamField("@DATEMARK","DATEMARK"),
                                    new ParamField("@FIELDOPERATOR","OPERATOR"),
                                    new ParamField("@OPERATIONDATETIME","OPERATIONDATETIME"),
                                    new ParamField("@REMARK","REMARK"),
                                    new ParamField("@RECORDSERIALNUMBER","RECORDSERIALNUMBER"),
                                    new ParamField("@USERDATAID","USERDATAID"),
                                    new ParamField("@REPORTKIND_MONTH","REPORTKIND_MONTH"),
                                    new ParamField("@REPORTKIND_QUARTER","REPORTKIND_QUARTER"),
                                    new ParamField("@REPORTKIND_ANNUAL","REPORTKIND_ANNUAL")
                                    };

                            // Runs the insert for this added row. A failure here stops the loop,
                            // and the changed rows before it have already been executed.
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        case DataRowState.Deleted:
                            // Rows are identified by the three-part key REPORTID, FIELDID and
                            // USERDATAID.
                            sqlStruct.SqlString = "DELETE "
                                                + "R_IMPROVEUSERDATATABLE "
                                                + "WHERE "
                                                + "REPORTID=@REPORTID AND "
                                                + "FIELDID=@FIELDID AND "
                                                + "USERDATAID=@USERDATAID";

                            // Only the three key columns are mapped, so the deleted row's other
                            // values are never read.
                            sqlStruct.ParamFields = new ParamField[]{	
                                    new ParamField("@REPORTID","REPORTID"),
                                    new ParamField("@FIELDID","FIELDID"),
                                    new ParamField("@USERDATAID","USERDATAID")
                                    };

                            // A deleted row's current values cannot be read in ADO.NET, so the row
                            // is restored to its original values first; the key parameters then
                            // come from those values. This only touches the copy returned by
                            // GetChanges, not the caller's DataSet.
                            dr.RejectChanges();

                            // Example: a row loaded with REPORTID 5, FIELDID 7 and USERDATAID 9
                            // and then deleted is restored to those values, and the statement
                            // removes the stored row that matches 5, 7 and 9.
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                        // The three key columns are used only in the WHERE clause and are never
                        // set. A changed key value therefore does not change the stored key.
                        case DataRowState.Modified:
                            sqlStruct.SqlString = "UPDATE "
                                                + "R_IMPROVEUSERDATATABLE "
                                                + "SET "
                                                + "FIELDIDRESULT=@FIELDIDRESULT,"
                                                + "ISTRANSITIONCOLUMNMARK=@ISTRANSITIONCOLUMNMARK,"
                                                + "DATEMARK=@DATEMARK,"
                                                + "\"OPERATOR\"=@FIELDOPERATOR,"
                                                + "OPERATIONDATETIME=@OPERATIONDATETIME,"
                                                + "REMARK=@REMARK,"
                                                + "RECORDSERIALNUMBER=@RECORDSERIALNUMBER,"
                                                + "REPORTKIND_MONTH=@REPORTKIND_MONTH,"
                                                + "REPORTKIND_QUARTER=@REPORTKIND_QUARTER,"
                                                + "REPORTKIND_ANNUAL=@REPORTKIND_ANNUAL"
                                                + " "
                                                + "WHERE "
                                                + "REPORTID=@REPORTID AND "
                                                + "FIELDID=@FIELDID AND "
                                                + "USERDATAID=@USERDATAID";

                            // The statement names thirteen parameters and each has one entry here:
                            // ten for the SET list, then three for the WHERE clause.
                            sqlStruct.ParamFields = new ParamField[]{	           
                                    new ParamField("@FIELDIDRESULT","FIELDIDRESULT"),
                                    new ParamField("@ISTRANSITIONCOLUMNMARK","ISTRANSITIONCOLUMNMARK"),
                                    new ParamField("@DATEMARK","DATEMARK"),
                                    new ParamField("@FIELDOPERATOR","OPERATOR"),
                                    new ParamField("@OPERATIONDATETIME","OPERATIONDATETIME"),
                                    new ParamField("@REMARK","REMARK"),
                                    new ParamField("@RECORDSERIALNUMBER","RECORDSERIALNUMBER"),
                                    new ParamField("@REPORTKIND_MONTH","REPORTKIND_MONTH"),
                                    new ParamField("@REPORTKIND_QUARTER","REPORTKIND_QUARTER"),
                                    new ParamField("@REPORTKIND_ANNUAL","REPORTKIND_ANNUAL"),

                                    new ParamField("@REPORTID","REPORTID"),
                                    new ParamField("@FIELDID","FIELDID"),
                                    new ParamField("@USERDATAID","USERDATAID")
                                    };

                            // Every non-key column is written from the row, including columns
                            // whose values did not change.
                            data.ExecuteNonQuery(dr, sqlStruct);
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                // Same wrapping as insertEntity: the caller sees a LogonException with the
                // original error as its inner exception.
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Deletes by key for every row of the table, whatever its RowState.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // The statement and the key map are the same for every row, so they are built once
                // before the loop.
                SqlStruct sqlStruct = new SqlStruct();

                // The row is matched on all three key columns, so a key combination that matches
                // no stored row deletes nothing.
                sqlStruct.SqlString = "DELETE "
                                    + "R_IMPROVEUSERDATATABLE "
                                    + "WHERE "
                                    + "REPORTID=@REPORTID AND "
                                    + "FIELDID=@FIELDID AND "
                                    + "USERDATAID=@USERDATAID";

                sqlStruct.ParamFields = new ParamField[]{	
                          new ParamField("@REPORTID","REPORTID"),
                          new ParamField("@FIELDID","FIELDID"),
                          new ParamField("@USERDATAID","USERDATAID")
                          };

                // Every row of the table is used, not only rows marked Deleted. A caller that
                // passes a freshly loaded table therefore removes each of its rows from the
                // database. An empty table sends nothing.
                foreach (DataRow dr in entityData.Tables["R_IMPROVEUSERDATATABLE"].Rows)
                {
                    // Only REPORTID, FIELDID and USERDATAID are read from the row.
                    data.ExecuteNonQuery(dr, sqlStruct);
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Binds one value to all three key columns, so a row matches only when REPORTID, FIELDID
        /// and USERDATAID all equal that value. Example: for a stored row holding 5, 7 and 9,
        /// passing 5 finds nothing, and only a row holding 5, 5 and 5 would match. The ArrayList
        /// overload takes the three parts separately.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string strSQL = "";

                QueryParameterCollection parameters;

                // The typed data set is created on each call. It is filled in its
                // R_IMPROVEUSERDATATABLE table and handed back to the caller.
                ImproveUserDataTableData entityData = new ImproveUserDataTableData();

                strSQL = "SELECT "
                       + "* "
                       + "from "
                       + "R_IMPROVEUSERDATATABLE "
                       + "WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";
                // The one key value is bound to all three key parameters.
                parameters = new QueryParameterCollection(3);
                parameters.Add("@REPORTID", strKeyValue);
                parameters.Add("@FIELDID", strKeyValue);
                parameters.Add("@USERDATAID", strKeyValue);
                data.ExecuteDataset(strSQL, parameters, entityData, "R_IMPROVEUSERDATATABLE");


                return entityData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Deletes every row of R_IMPROVEUSERDATATABLE, with no report, year or period filter.
        /// </summary>
        public void deleteHistorytDateBeforeEveryTimes()
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "DELETE FROM R_IMPROVEUSERDATATABLE";

                // Runs the bare statement with no parameters. Rows are removed in the database
                // only, and a DataSet already loaded in memory keeps its copies.
                data.ExecuteNonQuery(sqlStruct.SqlString);

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// KeyValue must hold REPORTID, FIELDID and USERDATAID at indexes 0, 1 and 2. A list with
        /// fewer than three items throws, and the exception is rethrown as LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                string strSQL = "";

                QueryParameterCollection parameters;

                ImproveUserDataTableData entityData = new ImproveUserDataTableData();

                strSQL = "SELECT "
                       + "* "
                       + "from "
                       + "R_IMPROVEUSERDATATABLE "
                       + "WHERE REPORTID=@REPORTID AND FIELDID=@FIELDID AND USERDATAID=@USERDATAID";
                // Capacity 3 matches the three key parameters.
                parameters = new QueryParameterCollection(3);
                // Indexes 0, 1 and 2 are read in that order, and any items after index 2 are
                // ignored.
                parameters.Add("@REPORTID", KeyValue[0]);
                parameters.Add("@FIELDID", KeyValue[1]);
                parameters.Add("@USERDATAID", KeyValue[2]);
                // Example: a KeyValue of {5, 7, 9} selects the stored row with REPORTID 5, FIELDID
                // 7 and USERDATAID 9.
                data.ExecuteDataset(strSQL, parameters, entityData, "R_IMPROVEUSERDATATABLE");


                return entityData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
     
        /// <summary>
        /// Lists only offices whose type is '临床', leaving out the '所有部门' department. The rows are
        /// returned in a table named "OfficeNames".
        /// </summary>
        public DataSet LoadOfficesFromT_OFFICE()
        {
            // Only LogonException is caught and rewrapped here. Any other exception type leaves
            // the method exactly as it was thrown.
            try
            {
                string sqlStr = string.Empty;
                // A new DataSet is created on each call, so results from earlier calls never mix
                // in.
                DataSet officeset = new DataSet();

                // The two text values are compared literally. Rows whose DEPARTMENT is NULL are
                // also left out, because NULL <> '...' is not true in SQL.
                sqlStr = "SELECT OFFICE,OFFICEID FROM T_OFFICE WHERE OFFICETYPE= '临床' AND DEPARTMENT <> '所有部门'";
                // This overload takes no parameters, since the filter is fixed in the statement.
                data.ExecuteDataset(sqlStr, officeset, "OfficeNames");

                return officeset;
            }
            catch (LogonException le)
            {
                throw new LogonException(le.Message, le);
            }
        }

        /// <summary>
        /// 查找质量指标数据信息
        /// </summary>
        /// <param name="Year">查询的年度</param>
        /// <param name="M_Q_A">季报标志</param>
        /// <returns>返回季度内未填写报表的月份，全部存在时返回空字符串</returns>
        public string FindQuarterReportDateIsExist(string ReportId, int Year, int M_Q_A, DateTime dtStart, DateTime dtEnd)
        {
            // Runs three queries, one per month of the quarter, each filtered on the same
            // ReportId, Year and quarter value M_Q_A, and appends each month that returns no rows.
            // Only LogonException is caught and rewrapped; other exception types pass out
            // unchanged.
            try
            {
                // Collects the missing months. Example for months 4, 5 and 6: if all are missing
                // the result is "4、5、6", if only 6 is missing it is "6", and if 5 is missing while
                // 6 is present it is "5、", because a separator follows each of the first two
                // months.
                string reselt = string.Empty;
                int reportKindMonth = 0;
                string sqlStr = string.Empty;
                // One DataSet is reused by all three queries. The first fill creates its only
                // table, which Tables[0] then reads.
                DataSet ds = new DataSet();
                // Capacity 4 matches the four parameters of each query.
                QueryParameterCollection parameters = new QueryParameterCollection(4);

                //季度为4个季度份的月份
                if (M_Q_A == 1)
                {
                    //查询所属季度月1季度数据
                    if (dtStart.Year != dtEnd.Year)
                    {
                        // When dtStart and dtEnd fall in different years, the first month checked
                        // is 12, whatever dtStart's month is.
                        reportKindMonth = 12;
                    }
                    else
                    {
                        reportKindMonth = dtStart.Month;
                    }
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    // Year is bound as REPORTKIND_ANNUAL for all three months, even when the range
                    // crosses into the next year.
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    // The quarter filter is M_Q_A itself, so in this branch it is 1.
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    // An empty result means no row exists for this report, year, quarter and
                    // month, so the month is added to the result.
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString() + "、";
                        reportKindMonth = 0;
                    }

                    //清除ds
                    ds.Clear();
                    // The collection is reused for the next query, so the old parameter names are
                    // cleared before they are added again.
                    parameters.Clear();
                    //添加第二个月和第三个月
                    reportKindMonth = dtStart.AddMonths(1).Month;
                    sqlStr = string.Empty;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    // This query checks the month after dtStart. That month is taken with
                    // AddMonths, so a December start gives 1 rather than 13. Example: dtStart in
                    // December and dtEnd in February check 12, 1 and 2.
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString() + "、";
                        reportKindMonth = 0;
                    }

                    //清除ds
                    ds.Clear();
                    // The ds.Clear call just before this empties the table but keeps it, so the
                    // next fill lands in the same Tables[0]. Without it, rows from an earlier
                    // month would remain and a missing month would look present.
                    parameters.Clear();
                    // The third month is taken from dtEnd, not counted on from dtStart.
                    reportKindMonth = dtEnd.Month;
                    sqlStr = string.Empty;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        // This is the last month checked, so no separator is added after it.
                        reselt = reselt + reportKindMonth.ToString();
                    }
                }
                else if (M_Q_A == 2)
                {
                    //查询所属季度月2季度数据
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    // Quarters 2 to 4 take the first month directly from dtStart, with no special
                    // case for a range that crosses years.
                    reportKindMonth = dtStart.Month;
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString() + "、";
                        reportKindMonth = 0;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();
                    //添加第二个月和第三个月
                    reportKindMonth = dtStart.Month + 1;
                    // In this branch the second month is dtStart.Month + 1, which does not wrap,
                    // so a December start would give 13.
                    sqlStr = string.Empty;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString() + "、";
                        reportKindMonth = 0;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();
                    // dtEnd supplies the third month. Example: dtStart in April and dtEnd in June
                    // check months 4, 5 and 6 with quarter value 2.
                    reportKindMonth = dtEnd.Month;
                    sqlStr = string.Empty;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString();
                    }
                }
                else if (M_Q_A == 3)
                {
                    //查询所属季度月3季度数据
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    // Same three checks as quarter 2, bound with quarter value 3.
                    reportKindMonth = dtStart.Month;
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString() + "、";
                        reportKindMonth = 0;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();
                    //添加第二个月和第三个月
                    reportKindMonth = dtStart.Month + 1;
                    sqlStr = string.Empty;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString() + "、";
                        reportKindMonth = 0;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();
                    // Example: dtStart in July and dtEnd in September check months 7, 8 and 9.
                    reportKindMonth = dtEnd.Month;
                    sqlStr = string.Empty;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString();
                    }
                }
                else
                {
                    //查询所属季度月4季度数据
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    // Any M_Q_A other than 1, 2 or 3 lands here, including 4 and values such as 0
                    // or 5, and that same value is bound as the quarter filter.
                    reportKindMonth = dtStart.Month;
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString() + "、";
                        reportKindMonth = 0;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();
                    //添加第二个月和第三个月
                    reportKindMonth = dtStart.Month + 1;
                    sqlStr = string.Empty;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString() + "、";
                        reportKindMonth = 0;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();
                    // Example: dtStart in October and dtEnd in December check months 10, 11 and
                    // 12.
                    reportKindMonth = dtEnd.Month;
                    sqlStr = string.Empty;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", ReportId);
                    parameters.Add("@REPORTKIND_ANNUAL", Year);
                    parameters.Add("@REPORTKIND_QUARTER", M_Q_A);
                    parameters.Add("@REPORTKIND_MONTH", reportKindMonth);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindMonth.ToString();
                    }
                }

                // Empty when every checked month returned rows. Missing months appear in the order
                // they were checked.
                return reselt;
            }
            catch (LogonException le)
            {
                throw new LogonException(le.Message, le);
            }
        }


        /// <summary>
        /// 查找质量指标所属年度报表信息
        /// </summary>
        public string FindAnnalsReportDateIsExist(string reportId, int year, int M_Q_A)
        {
            // Checks quarters of one year for report rows, with M_Q_A choosing which ones: 13
            // checks quarters 1 and 2, 14 checks quarters 3 and 4, and any other value checks all
            // four. Each quarter with no rows is appended, and the quarters are joined by "|".
            try
            {
                // Example for all four quarters: if 2 and 4 are missing the result is "2|4", and
                // if only 2 is missing it is "2|", because a bar follows every quarter except the
                // last one checked.
                string reselt = string.Empty;
                // -1 stands for no quarter selected; the quarter numbers checked are always 1 to
                // 4.
                int reportKindQuarter = -1;
                string sqlStr = string.Empty;
                DataSet ds = new DataSet();
                // Capacity 3 fits the three parameters. The collection is cleared between queries
                // so that the same names are not added twice.
                QueryParameterCollection parameters = new QueryParameterCollection(3);

                // 1~2季度报表存储
                if (M_Q_A == 13)
                {
                    //添加第一季度的年度报表
                    reportKindQuarter = 1;
                    // The month column is not filtered, so a row for any month counts as data for
                    // the quarter.
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", reportId);
                    parameters.Add("@REPORTKIND_ANNUAL", year);
                    parameters.Add("@REPORTKIND_QUARTER", reportKindQuarter);
                    // Unlike the month check, M_Q_A itself is never bound here; only the fixed
                    // quarter number is.
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindQuarter.ToString() + "|";
                        reportKindQuarter = -1;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();

                    //添加第二季度的年度报表
                    reportKindQuarter = 2;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", reportId);
                    parameters.Add("@REPORTKIND_ANNUAL", year);
                    parameters.Add("@REPORTKIND_QUARTER", reportKindQuarter);
                    // Quarter 2 is the last one checked for 13, so its number is written without a
                    // trailing bar.
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindQuarter.ToString();
                        reportKindQuarter = -1;
                    }
                }
                else if (M_Q_A == 14)
                {
                    //添加第三季度的年度报表
                    reportKindQuarter = 3;
                    // Only quarters 3 and 4 are checked for 14.
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", reportId);
                    parameters.Add("@REPORTKIND_ANNUAL", year);
                    parameters.Add("@REPORTKIND_QUARTER", reportKindQuarter);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindQuarter.ToString() + "|";
                        reportKindQuarter = -1;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();

                    //添加第四季度的年度报表
                    reportKindQuarter = 4;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", reportId);
                    parameters.Add("@REPORTKIND_ANNUAL", year);
                    parameters.Add("@REPORTKIND_QUARTER", reportKindQuarter);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindQuarter.ToString();
                        reportKindQuarter = -1;
                    }
                }
                else
                {
                    //添加第一季度的年度报表
                    reportKindQuarter = 1;
                    // Any M_Q_A other than 13 or 14 checks all four quarters, in order.
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", reportId);
                    parameters.Add("@REPORTKIND_ANNUAL", year);
                    parameters.Add("@REPORTKIND_QUARTER", reportKindQuarter);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindQuarter.ToString() + "|";
                        reportKindQuarter = -1;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();

                    //添加第二季度的年度报表
                    reportKindQuarter = 2;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", reportId);
                    parameters.Add("@REPORTKIND_ANNUAL", year);
                    parameters.Add("@REPORTKIND_QUARTER", reportKindQuarter);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindQuarter.ToString() + "|";
                        reportKindQuarter = -1;
                    }
                    //清除ds
                    ds.Clear();
                    parameters.Clear();

                    //添加第三季度的年度报表
                    reportKindQuarter = 3;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", reportId);
                    parameters.Add("@REPORTKIND_ANNUAL", year);
                    parameters.Add("@REPORTKIND_QUARTER", reportKindQuarter);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindQuarter.ToString() + "|";
                        reportKindQuarter = -1;
                    }

                    //清除ds
                    ds.Clear();
                    parameters.Clear();

                    //添加第四季度的年度报表
                    reportKindQuarter = 4;
                    sqlStr = "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                    parameters.Add("@REPORTID", reportId);
                    parameters.Add("@REPORTKIND_ANNUAL", year);
                    parameters.Add("@REPORTKIND_QUARTER", reportKindQuarter);
                    data.ExecuteDataset(sqlStr, parameters, ds, "R_IMPROVEUSERDATATABLE");

                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        reselt = reselt + reportKindQuarter.ToString();
                        reportKindQuarter = -1;
                    }
                }

                // Empty when every checked quarter has at least one row for this report and year.
                return reselt;
            }
            catch (LogonException le)
            {
                // Other exception types pass out of the method without being wrapped.
                throw new LogonException(le.Message, le);
            }
        }

    }

}
