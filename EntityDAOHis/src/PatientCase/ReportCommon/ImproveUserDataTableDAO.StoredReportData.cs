/*
 * Reads stored report data from R_IMPROVEUSERDATATABLE through the class's data accessor. Each
 * method builds a parameterised SQL string for one report and period and fills a new DataSet under
 * a fixed table name. Periods are chosen by integer codes. In Get_WT5_ReportData, markType and
 * Quarter choose between quarter, half-year, annual, cross-year and month filters, while the other
 * methods branch on a report type. Any exception is rewrapped as a LogonException that carries the
 * original message and inner exception.
 */
namespace EntityDAO.His.PatientCase.ReportCommon
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using EntityData.His.PatientCase.ReportCommon;

    public partial class ImproveUserDataTableDAO : IEntityDAO
    {
        /// <summary>
        /// 取改进自定义数据
        /// </summary>
        /// <param name="reportId">报表Id</param>
        /// <param name="markType">标志类型</param>
        /// <param name="year">年份</param>
        /// <param name="Quarter">季度</param>
        public System.Data.DataSet Get_WT5_ReportData(string reportId, int markType, int year, int Quarter)
        {
            try
            {
                DataSet resultDataset = new DataSet();
                string sqlstr = string.Empty;
                // This empty collection is replaced in every branch below, so each query gets a
                // collection sized to its own parameters.
                QueryParameterCollection queryParam = new QueryParameterCollection();
                // markType 1 is checked first, so Quarter is then matched against
                // REPORTKIND_QUARTER as it stands, even when it is 13 to 16.
                if (markType == 1)
                {
                    queryParam = new
                         QueryParameterCollection(3);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_QUARTER", Quarter);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    sqlstr = "SELECT FIELDIDRESULT FROM R_IMPROVEUSERDATATABLE where REPORTID=@REPORTID and REPORTKIND_QUARTER=@REPORTKIND_QUARTER and REPORTKIND_ANNUAL=@REPORTKIND_ANNUAL order by USERDATAID";
                }
                else if (Quarter == 13)// Quarter =13则为上半年
                {
                    queryParam = new
                        QueryParameterCollection(2);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    // The two quarters are fixed in the SQL text, so only the report id and year
                    // are bound.
                    sqlstr = "SELECT FIELDIDRESULT FROM R_IMPROVEUSERDATATABLE where REPORTID=@REPORTID and (REPORTKIND_QUARTER=1 or REPORTKIND_QUARTER=2) and REPORTKIND_ANNUAL=@REPORTKIND_ANNUAL order by USERDATAID";
                }
                else if (Quarter == 14)//Quarter =14则为下半年
                {
                    queryParam = new
                         QueryParameterCollection(2);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    sqlstr = "SELECT FIELDIDRESULT FROM R_IMPROVEUSERDATATABLE where REPORTID=@REPORTID and (REPORTKIND_QUARTER=3 or REPORTKIND_QUARTER=4) and REPORTKIND_ANNUAL=@REPORTKIND_ANNUAL order by USERDATAID";
                }
                else if (Quarter == 15)//年度数据.
                {
                    queryParam = new
                         QueryParameterCollection(2);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    // Code 15 applies no quarter or month filter, so every row of the report for
                    // that year is returned.
                    sqlstr = "SELECT FIELDIDRESULT FROM R_IMPROVEUSERDATATABLE where REPORTID=@REPORTID and  REPORTKIND_ANNUAL=@REPORTKIND_ANNUAL order by USERDATAID";
                }
                else if (Quarter == 16)//年度数据.
                {
                    queryParam = new
                         QueryParameterCollection(3);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    // For year 2020, code 16 returns months other than 12 from 2020 plus month 12
                    // from 2019.
                    queryParam.Add("@REPORTKIND_ANNUAL_New", year - 1);//把要取的上一年的十二月份的数据.
                    sqlstr = "SELECT FIELDIDRESULT FROM R_IMPROVEUSERDATATABLE where REPORTID=@REPORTID and ((REPORTKIND_MONTH not in (12) and  REPORTKIND_ANNUAL=@REPORTKIND_ANNUAL) or (REPORTKIND_MONTH=12 and REPORTKIND_ANNUAL=@REPORTKIND_ANNUAL_New)) order by USERDATAID";
                }
                else
                {
                    // Any other Quarter value is used as a month number: Quarter 5, markType 0,
                    // year 2021 selects month 5 of 2021.
                    queryParam = new
                            QueryParameterCollection(3);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_MONTH", Quarter);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    sqlstr = "SELECT FIELDIDRESULT FROM R_IMPROVEUSERDATATABLE where REPORTID=@REPORTID and REPORTKIND_MONTH=@REPORTKIND_MONTH and  REPORTKIND_ANNUAL=@REPORTKIND_ANNUAL  order by USERDATAID";
                }
                // Only FIELDIDRESULT is returned, ordered by USERDATAID, in a table named
                // "TempData".
                data.ExecuteDataset(sqlstr, queryParam, resultDataset, "TempData");
                return resultDataset;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, so the database error is
                // still reachable.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 取改进用户自定义表按报表科室统计(报表永久存储数据>新加)
        /// </summary>
        /// <param name="reportId">报表编号</param>
        /// <param name="iReportType">报表类型(月报表:0,季报表:1,半年报表:2,年报表:3)</param>
        /// <param name="M_Q_A">月份</param>
        /// <param name="year">年份</param>
        public DataSet FindTheImproveUserTableOfficeCount(string reportId, int iReportType, int M_Q_A, int year)
        {
            try
            {
                // SqlStruct only holds the SQL text before it is passed to ExecuteDataset.
                SqlStruct selectSqlStruct = new SqlStruct();
                QueryParameterCollection queryParam;
                DataSet resultDataset = new DataSet();
                // Only the monthly type filters on REPORTKIND_MONTH; for every other type M_Q_A is
                // not used.
                if (iReportType == 0)//月报表
                {
                    // DATEMARK is matched to T_OFFICE.OFFICEID, and DISTINCT lists each office
                    // once however many fields it has. Rows whose FIELDID has no entry in
                    // R_FIELDDESCRIPTIONTABLE are dropped by the join.
                    selectSqlStruct.SqlString =
                      "SELECT DISTINCT  T.OFFICEID,T.OFFICE  FROM  R_IMPROVEUSERDATATABLE A,R_FIELDDESCRIPTIONTABLE B,T_OFFICE T" +
                      "  WHERE  A.REPORTID=@REPORTID AND A.REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND A.REPORTKIND_MONTH = @REPORTKIND_MONTH AND A.FIELDID=B.FIELDID AND A.DATEMARK = T.OFFICEID";
                    queryParam = new QueryParameterCollection(3);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    queryParam.Add("@REPORTKIND_MONTH", M_Q_A);
                    data.ExecuteDataset(selectSqlStruct.SqlString, queryParam, resultDataset, "R_IMPROVEUSERDATATABLE");
                }
                else if (iReportType == 1)//季报表
                {
                    // Types 1 and 2, and any other value, all run this same query filtered only by
                    // report and year.
                    selectSqlStruct.SqlString =
                       "SELECT DISTINCT  T.OFFICEID,T.OFFICE  FROM  R_IMPROVEUSERDATATABLE A,R_FIELDDESCRIPTIONTABLE B,T_OFFICE T" +
                       "  WHERE  A.REPORTID=@REPORTID AND A.REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND A.FIELDID=B.FIELDID AND A.DATEMARK = T.OFFICEID";
                    queryParam = new QueryParameterCollection(2);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    data.ExecuteDataset(selectSqlStruct.SqlString, queryParam, resultDataset, "R_IMPROVEUSERDATATABLE");
                }
                else if (iReportType == 2)//半年报表
                {
                    selectSqlStruct.SqlString =
                       "SELECT DISTINCT  T.OFFICEID,T.OFFICE  FROM  R_IMPROVEUSERDATATABLE A,R_FIELDDESCRIPTIONTABLE B,T_OFFICE T" +
                       "  WHERE  A.REPORTID=@REPORTID AND A.REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND A.FIELDID=B.FIELDID AND A.DATEMARK = T.OFFICEID";
                    queryParam = new QueryParameterCollection(2);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    data.ExecuteDataset(selectSqlStruct.SqlString, queryParam, resultDataset, "R_IMPROVEUSERDATATABLE");
                }
                else
                {
                    selectSqlStruct.SqlString =
                       "SELECT DISTINCT  T.OFFICEID,T.OFFICE  FROM  R_IMPROVEUSERDATATABLE A,R_FIELDDESCRIPTIONTABLE B,T_OFFICE T" +
                       "  WHERE  A.REPORTID=@REPORTID AND A.REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND A.FIELDID=B.FIELDID AND A.DATEMARK = T.OFFICEID";
                    queryParam = new QueryParameterCollection(2);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    data.ExecuteDataset(selectSqlStruct.SqlString, queryParam, resultDataset, "R_IMPROVEUSERDATATABLE");
                }
                // The result table is named R_IMPROVEUSERDATATABLE but holds only OFFICEID and
                // OFFICE columns.
                return resultDataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按照报表ID取报表数据(报表永久保存表中数据>新加)
        /// </summary>
        /// <param name="reportId">报表编号</param>
        /// <param name="reportType">报表类型(月报表:0,季报表:1,半年报表:2,年报表:3)</param>
        /// <param name="year">年份</param>
        /// <param name="M_Q_A_Temp">月份</param>
        public DataSet FindReportDataByReportId(string reportId, int reportType, int year, int M_Q_A_Temp)
        {
            try
            {
                QueryParameterCollection queryParam;
                DataSet resultDataset = new DataSet();
                // Type 0 narrows to one month; any other type returns every row of the report for
                // the year, and M_Q_A_Temp is ignored.
                if (reportType == 0)//月报表
                {
                    SqlStruct selectSqlStruct = new SqlStruct();
                    selectSqlStruct.SqlString =
                          "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL AND REPORTKIND_MONTH = @REPORTKIND_MONTH";
                    queryParam = new QueryParameterCollection(3);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    queryParam.Add("@REPORTKIND_MONTH", M_Q_A_Temp);
                    // All columns are returned, unordered, under the table name
                    // R_IMPROVEUSERDATATABLE.
                    data.ExecuteDataset(selectSqlStruct.SqlString, queryParam, resultDataset, "R_IMPROVEUSERDATATABLE");
                }
                else
                {
                    SqlStruct selectSqlStruct = new SqlStruct();
                    selectSqlStruct.SqlString =
                          "SELECT * FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                    queryParam = new QueryParameterCollection(2);
                    queryParam.Add("@REPORTID", reportId);
                    queryParam.Add("@REPORTKIND_ANNUAL", year);
                    data.ExecuteDataset(selectSqlStruct.SqlString, queryParam, resultDataset, "R_IMPROVEUSERDATATABLE");
                }
                // No match leaves the table empty rather than returning null.
                return resultDataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 判断用户自定义表里有数据(WT5-B 患者安全目标评分)
        /// </summary>
        public DataSet FindTheUserTableRowsCount_WT5B(string reportid)
        {
            try
            {
                SqlStruct selectSqlStruct = new SqlStruct();
                QueryParameterCollection queryParam;
                DataSet resultDataset = new DataSet();
                // The serial number is cast to a number so rows sort numerically, 2 before 10;
                // Oracle uses CAST AS NUMBER, and other database types use int().
                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // The join matches both REPORTID and FIELDID, and FIELDNAMEDISPLAYINDEX =
                        // 0 keeps only fields with display index 0.
                        selectSqlStruct.SqlString =
                             "SELECT DISTINCT  A.FIELDID,A.FIELDIDRESULT ,CAST (A.RECORDSERIALNUMBER AS NUMBER ) as RECORDSERIALNUMBER FROM  R_IMPROVEUSERDATATABLE A,R_FIELDDESCRIPTIONTABLE " +
                             " B  WHERE A.REPORTID= B.REPORTID AND A.FIELDID=B.FIELDID AND B.FIELDNAMEDISPLAYINDEX = 0 AND A.REPORTID=@REPORTID order by CAST (A.RECORDSERIALNUMBER AS NUMBER ) ";
                        break;
                    default:
                        selectSqlStruct.SqlString =
                           "SELECT DISTINCT  A.FIELDID,A.FIELDIDRESULT ,int(A.RECORDSERIALNUMBER) as RECORDSERIALNUMBER FROM  R_IMPROVEUSERDATATABLE A,R_FIELDDESCRIPTIONTABLE " +
                           " B  WHERE A.REPORTID= B.REPORTID AND A.FIELDID=B.FIELDID AND B.FIELDNAMEDISPLAYINDEX = 0 AND A.REPORTID=@REPORTID order by int(A.RECORDSERIALNUMBER) ";
                        break;
                }
                // Both SQL variants bind the same single @REPORTID parameter.
                queryParam = new QueryParameterCollection(1);
                queryParam.Add("@REPORTID", reportid);
                data.ExecuteDataset(selectSqlStruct.SqlString, queryParam, resultDataset, "R_IMPROVEUSERDATATABLE");
                // The method returns the matching rows rather than a number; an empty table means
                // the report has no such data.
                return resultDataset;
            }
            catch (Exception ex)
            {
                // Errors are rewrapped the same way as in the other methods of this class.
                throw new LogonException(ex.Message, ex);
            }
        } 
    }
}
