/*
 * Gathers the figures for one report and period into a single DataSet, with one result table per
 * figure. It first turns reportType and M_Q_A into one or two quarter values. It then runs a
 * series of queries against R_IMPROVEUSERDATATABLE that all share one parameter collection,
 * changing only @FIELDID between them. Most fields are summed as integers over the matching rows,
 * while fields 216 and 217 come back row by row. The clinic work-day total is taken by date range
 * from R_DAILYREPORTOFCLINICWORK instead. Any failure along the way is rethrown wrapped in a
 * single exception type.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;

namespace EntityDAO.His.PatientCase.ReportCommon
{
    public partial class ImproveUserDataTableDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Returns a DataSet whose tables are loaded in a fixed order, each under its own name
        /// (FIELD1_200 through FIELD1_217, CLINICWORKDAYS, FIELD1_219, FIELD1_220). reportType 1
        /// filters to one quarter and reportType 2 to a pair of quarters. Any other reportType adds
        /// no quarter filter, so each field covers every row of the given year. StartDate and
        /// EndDate affect only the clinic work-day query.
        /// </summary>
        public DataSet ComputQ_HA_A_Date_Report_BATJ_WT_yywsybcsyjbrdt(string reportId,int reportType,int year, int M_Q_A, DateTime StartDate, DateTime EndDate)
        {
            // -1 is the value used when no quarter applies. The parameters still carry -1 in that
            // case, but no SQL text refers to them then, so the value has no effect.
            int checkType1 = -1;
            int checkType2 = -1;
            int fieldId = -1;

            // Example: reportType 1 with M_Q_A 3 gives checkType1 = 3, so each field query later
            // matches REPORTKIND_QUARTER = 3 only.
            if (reportType == 1) //查询季报
            {
                //在季报中属性值等于季度
                checkType1 = M_Q_A;
            }
            else if (reportType == 2) //查询半年
            {
                // Only the exact value 13 selects the first half. Any other M_Q_A, for example 14
                // or even 0, falls through to quarters 3 and 4.
                if (M_Q_A == 13)   //上半年属性值等于 1 或者  2
                {
                    checkType1 = 1;
                    checkType2 = 2;
                }
                else//下半年属性值等于 3 或者  4
                {
                    // Both quarter values are later bound to @REPORTKIND_QUARTER and
                    // @REPORTKIND_QUARTER2, which the half-year OR clause compares against.
                    checkType1 = 3;
                    checkType2 = 4;
                }

            }

            // Every query and parameter step sits inside this block, so a failure in any one query
            // discards the whole DataSet rather than returning a partial one.
            try
            {
                // All result tables accumulate in this one DataSet. Callers therefore depend on
                // the table names passed to each ExecuteDataset call below.
                DataSet ds = new DataSet();

                fieldId = 200;

                // The capacity of 7 matches the seven parameters added next. The same collection
                // object is reused by every query in this method, including the clinic work-day
                // query that refers to only two of them.
                QueryParameterCollection parameters = new QueryParameterCollection(7);
                parameters.Add("@REPORTID", reportId);
                parameters.Add("@FIELDID", fieldId);
                // The year filters every R_IMPROVEUSERDATATABLE query regardless of reportType.
                parameters.Add("@REPORTKIND_ANNUAL", year);
                // Both quarter parameters are bound even for reportType 1, where only the first
                // one is referenced, and for other report types, where neither is.
                parameters.Add("@REPORTKIND_QUARTER", checkType1);
                parameters.Add("@REPORTKIND_QUARTER2", checkType2);
                // These two dates are read only by the R_DAILYREPORTOFCLINICWORK query. Both
                // bounds are inclusive there.
                parameters.Add("@StartDate", StartDate);
                parameters.Add("@EndDate", EndDate);

                fieldId = 200;
                //字段1.1
                string sqlString = string.Empty;

                // INT converts FIELDIDRESULT before summing, so every stored value for this field
                // must be convertible to an integer, or the query fails. If no rows match, SUM
                // yields NULL, so the table holds a single row with a null value rather than zero.
                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_200 FROM R_IMPROVEUSERDATATABLE "
                                + "WHERE REPORTID=@REPORTID "
                                + "AND FIELDID = @FIELDID "
                                + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                // The appended clause begins with a tab, which is the only whitespace between
                // @REPORTKIND_ANNUAL and AND. Removing the tab would join the two tokens and break
                // the SQL.
                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // This is the first table added to ds. Its column name FIELD1_200 comes from the
                // alias in the SELECT.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_200");


                fieldId = 201;
                // The shared parameter must be updated before each query. If this assignment is
                // skipped, the next query silently re-reads field 200 under a new table name.
                parameters["@FIELDID"].Value = fieldId;

                // This query is identical to the previous one except for the field number in the
                // alias. The same pattern repeats for each summed field that follows.
                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_201 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // With a half-year report, this sum covers the rows of both quarters in the pair,
                // for example quarters 1 and 2 when M_Q_A is 13.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_201");

                //1.3 值 = R_DAILYREPORTOFCLINICWORK表中 时间区间内 门诊工作日数之和
                //该报表中没有值， 则自己查询 
                sqlString = "SELECT SUM(CLINICWORKDAYS) AS CLINICWORKDAYS FROM R_DAILYREPORTOFCLINICWORK "
                                + " WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                // This query has no report, year or quarter filter; it sums CLINICWORKDAYS over
                // every row whose REGISTERDATETIME lies in the range. A time-of-day on EndDate
                // matters, because rows registered later on that day fall outside the range.
                data.ExecuteDataset(sqlString, parameters, ds, "CLINICWORKDAYS");

                fieldId = 202;
                // @FIELDID still holds 201 from before the clinic query and is reset here before
                // field 202 is read.
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_202 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_202");


                fieldId = 203;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_203 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_203");


                fieldId = 204;
                parameters["@FIELDID"].Value = fieldId;

                // This base string ends with a trailing space, so the appended clause is preceded
                // by both a space and a tab. Either kind of whitespace alone keeps the SQL valid.
                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_204 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL ";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Like every summed field, this table has exactly one row, which holds NULL when
                // nothing matched.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_204");


                fieldId = 205;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_205 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL ";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // The order of tables in ds follows the order of these calls. It stays correct
                // only as long as new queries are appended with their own table names.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_205");


                fieldId = 206;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_206 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 206 is filtered the same way as the fields before it: same report, year
                // and quarter selection.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_206");

                fieldId = 207;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_207 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 207 is loaded under FIELD1_207 in the same way.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_207");


                fieldId = 208;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_208 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 208 is loaded under FIELD1_208.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_208");


                fieldId = 209;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_209 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 209 is loaded under FIELD1_209.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_209");


                fieldId = 210;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_210 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL ";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 210's base string also ends with a space before the quarter clause, which,
                // as noted for field 204, is harmless.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_210");


                fieldId = 211;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_211 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 211 is loaded under FIELD1_211.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_211");

                fieldId = 212;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_212 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 212 is loaded under FIELD1_212.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_212");

                fieldId = 213;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_213 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 213 is loaded under FIELD1_213.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_213");

                fieldId = 214;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_214 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 214 is loaded under FIELD1_214.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_214");

                fieldId = 215;
                parameters["@FIELDID"].Value = fieldId;

                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_215 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 215 is the last summed field before the two raw-value fields.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_215");

                fieldId = 216;
                parameters["@FIELDID"].Value = fieldId;

                // Unlike the fields above, field 216 is neither converted nor summed, so the table
                // gets one row per matching record. With a half-year filter that can be two rows,
                // and with no quarter filter, one per quarter stored.
                sqlString = "SELECT FIELDIDRESULT AS FIELD1_216 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Consumers of FIELD1_216 have to cope with zero, one or several rows, and with
                // values in whatever form FIELDIDRESULT is stored.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_216");


                fieldId = 217;
                parameters["@FIELDID"].Value = fieldId;

                // Field 217 is read raw, like field 216, so it can also return several rows.
                sqlString = "SELECT FIELDIDRESULT AS FIELD1_217 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 217's raw rows are loaded under FIELD1_217.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_217");


                //字段1.19 是字段1.17 除以 字段1.1
                //需要在SHELL中用公式计算

                fieldId = 219;
                // Field 218 is never queried in this method, so ds has no FIELD1_218 table. The
                // query sequence jumps straight from 217 to 219 here.
                parameters["@FIELDID"].Value = fieldId;

                // Field 219 goes back to the summed integer form, giving a single row that is NULL
                // when nothing matched.
                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_219 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 219 is loaded under FIELD1_219.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_219");



                fieldId = 220;
                parameters["@FIELDID"].Value = fieldId;

                // Field 220 is the last field query. It uses the same filter-building steps as the
                // others.
                sqlString = "SELECT SUM(INT(FIELDIDRESULT)) AS FIELD1_220 FROM R_IMPROVEUSERDATATABLE "
                                    + "WHERE REPORTID=@REPORTID "
                                    + "AND FIELDID = @FIELDID "
                                    + "AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";

                if (reportType == 1) //查询季报
                {
                    //在季报中属性值等于季度
                    sqlString = sqlString + "\tAND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2) //查询半年
                {
                    //在半年报查询中属性是当前对应的半年报 1 或者  2  ， 3 或者  4
                    sqlString = sqlString + "\tAND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";

                }
                // Field 220 is the final table added, making twenty tables in total in ds.
                data.ExecuteDataset(sqlString, parameters, ds, "FIELD1_220");

                // The DataSet is returned only if every query succeeded.
                return ds;
            }
            catch (Exception ex)
            {
                // Every exception, whatever its type, is rewrapped as LogonException with the
                // original message. The original is kept as the inner exception, so its details
                // are still there for diagnosis.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }


        }

    }
}
