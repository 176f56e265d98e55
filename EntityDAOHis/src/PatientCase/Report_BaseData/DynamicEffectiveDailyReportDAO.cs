/*
 * Reads and writes rows of the R_DYNAMICEFFECTIVEDAILYREPORT table through the IDataAccess object
 * given to the constructor. The write methods take a DataSet whose table of that name holds the
 * values; ParamField entries bind each SQL parameter to a DataRow column of the same name, and the
 * statement runs once per row. The read methods build a QueryParameterCollection, fill a new plain
 * or typed DataSet, and either return it or reduce it to a bool or an int. Nearly every query
 * treats a day as the closed range from a start time to 23:59:59 of the end date, which it gets by
 * formatting the date and parsing it back. The insert, update, delete and office-range methods
 * rethrow every error as LogonException, while the date lookups and count methods let exceptions
 * pass through unchanged.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.PatientCase.Report_BaseData;        
namespace EntityDAO.His.PatientCase.Report_BaseData
{
    public class DynamicEffectiveDailyReportDAO : IEntityDAO
    {
        /// <summary>
        /// The only link to the database, read by every method except FindByPrimaryKey. Only the
        /// second constructor sets it, so an instance must be built with an IDataAccess before any
        /// query or write is called.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Leaves data null. Any later call that reaches data then throws a NullReferenceException.
        /// </summary>
        public DynamicEffectiveDailyReportDAO()
        {
        }
        public DynamicEffectiveDailyReportDAO(IDataAccess data)
        {
            this.data = data;
        }
        
        /// <summary>
        /// Always returns null without running a query, so a lookup by key has to go through one of
        /// the Find methods below instead.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
           return null;
        }
        
        /// <summary>
        /// Runs one INSERT for every row of the R_DYNAMICEFFECTIVEDAILYREPORT table, whatever the
        /// row's state, and does not check affected counts. If the DataSet has no such table, the
        /// indexer yields null and the loop throws. This method opens no transaction, so rows
        /// inserted before a failing row are not undone here.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "INSERT INTO R_DYNAMICEFFECTIVEDAILYREPORT" +
                               "(OFFICEID,REGISTERDATETIME,OPERATOR,OPERATIONMARK,ENDDATEBEDTOTAL,YESTERDAYREMAINCOUNT,BEGINDATEORGPATIENTTOTAL," + 
                                "INHOSCOUNT,TRANSFERFROMOFFICECOUNT,LEAVEHOSSCENE_TOTAL,LEAVEHOSSCENE_ALL,LEAVEHOSSCENECOUNT_ZY," + 
                                "LEAVEHOSSCENECOUNT_HZ,LEAVEHOSSCENECOUNT_WY,LEAVEHOSSCENECOUNT_SW,LEAVEHOSSCENECOUNT_QT,TRANSFERTOOFFICECOUNT," +                                
                                "TODAYREMAINCOUNT,IMPROPRIATESICKBEDCOUNT,ACCOMPANYCOUNT)VALUES " +
                               "(@OFFICEID,@REGISTERDATETIME,@OPERATOR,@OPERATIONMARK,@ENDDATEBEDTOTAL,@YESTERDAYREMAINCOUNT,@BEGINDATEORGPATIENTTOTAL," + 
                               "@INHOSCOUNT,@TRANSFERFROMOFFICECOUNT,@LEAVEHOSSCENE_TOTAL,@LEAVEHOSSCENE_ALL,@LEAVEHOSSCENECOUNT_ZY," +
                               "@LEAVEHOSSCENECOUNT_HZ,@LEAVEHOSSCENECOUNT_WY,@LEAVEHOSSCENECOUNT_SW,@LEAVEHOSSCENECOUNT_QT,@TRANSFERTOOFFICECOUNT," + 
                               "@TODAYREMAINCOUNT,@IMPROPRIATESICKBEDCOUNT,@ACCOMPANYCOUNT)";
                
                // Each entry pairs a SQL parameter with the DataRow column that supplies its
                // value. There are twenty entries, one for each column in the INSERT list, so
                // adding a column means changing the column list, the VALUES list and this array
                // together.
                ss.ParamFields = new ParamField[] {
                                                    new ParamField("@OFFICEID",                "OFFICEID"),
                                                    new ParamField("@REGISTERDATETIME",        "REGISTERDATETIME"),
                                                    new ParamField("@OPERATOR",                "OPERATOR"),
                                                    new ParamField("@OPERATIONMARK",           "OPERATIONMARK"),
                                                    new ParamField("@ENDDATEBEDTOTAL",         "ENDDATEBEDTOTAL"),
                                                    new ParamField("@YESTERDAYREMAINCOUNT",    "YESTERDAYREMAINCOUNT"),
                                                    new ParamField("@BEGINDATEORGPATIENTTOTAL","BEGINDATEORGPATIENTTOTAL"),
                                                    new ParamField("@INHOSCOUNT",              "INHOSCOUNT"),
                                                    new ParamField("@TRANSFERFROMOFFICECOUNT", "TRANSFERFROMOFFICECOUNT"),
                                                    new ParamField("@LEAVEHOSSCENE_TOTAL",     "LEAVEHOSSCENE_TOTAL"),
                                                    new ParamField("@LEAVEHOSSCENE_ALL",       "LEAVEHOSSCENE_ALL"),
                                                    new ParamField("@LEAVEHOSSCENECOUNT_ZY",   "LEAVEHOSSCENECOUNT_ZY"),
                                                    new ParamField("@LEAVEHOSSCENECOUNT_HZ",   "LEAVEHOSSCENECOUNT_HZ"),
                                                    new ParamField("@LEAVEHOSSCENECOUNT_WY",   "LEAVEHOSSCENECOUNT_WY"),
                                                    new ParamField("@LEAVEHOSSCENECOUNT_SW",   "LEAVEHOSSCENECOUNT_SW"),
                                                    new ParamField("@LEAVEHOSSCENECOUNT_QT",   "LEAVEHOSSCENECOUNT_QT"),
                                                    new ParamField("@TRANSFERTOOFFICECOUNT",   "TRANSFERTOOFFICECOUNT"),
                                                    new ParamField("@TODAYREMAINCOUNT",        "TODAYREMAINCOUNT"),
                                                    new ParamField("@IMPROPRIATESICKBEDCOUNT", "IMPROPRIATESICKBEDCOUNT"),
                                                    new ParamField("@ACCOMPANYCOUNT",          "ACCOMPANYCOUNT")
                                                 };
                
                foreach (DataRow insertRow in entityData.Tables["R_DYNAMICEFFECTIVEDAILYREPORT"].Rows)
                {
                    data.ExecuteNonQuery(insertRow, ss);
                }

            }
            catch (Exception e)
            {
                // Every failure, whether a missing table or a database error, reaches the caller
                // as LogonException with the original message and the original exception as its
                // inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Writes only pending changes. GetChanges returns just the added, modified and deleted
        /// rows, and returns null when there are none, in which case the loop throws and the error
        /// is wrapped below. Deleted rows match no case in the switch, so deletions go through
        /// deleteEntity instead. This method never calls AcceptChanges, so the caller's rows keep
        /// their states afterwards.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row. Each case sets both SqlString and ParamFields
                // before it executes, so no row runs with the statement left over from the
                // previous row.
                SqlStruct ss = new SqlStruct();
                foreach (DataRow updateRow in entityData.GetChanges().Tables["R_DYNAMICEFFECTIVEDAILYREPORT"].Rows)
                {
                    switch (updateRow.RowState)
                    {
                        case DataRowState.Added:
                            ss.SqlString = "INSERT INTO R_DYNAMICEFFECTIVEDAILYREPORT" +
                                           "(OFFICEID,REGISTERDATETIME,OPERATOR,OPERATIONMARK,ENDDATEBEDTOTAL,YESTERDAYREMAINCOUNT,BEGINDATEORGPATIENTTOTAL," + 
                                            "INHOSCOUNT,TRANSFERFROMOFFICECOUNT,LEAVEHOSSCENE_TOTAL,LEAVEHOSSCENE_ALL,LEAVEHOSSCENECOUNT_ZY," + 
                                            "LEAVEHOSSCENECOUNT_HZ,LEAVEHOSSCENECOUNT_WY,LEAVEHOSSCENECOUNT_SW,LEAVEHOSSCENECOUNT_QT,TRANSFERTOOFFICECOUNT," +
                                            "TODAYREMAINCOUNT,IMPROPRIATESICKBEDCOUNT,ACCOMPANYCOUNT)VALUES " +
                                           "(@OFFICEID,@REGISTERDATETIME,@OPERATOR,@OPERATIONMARK,@ENDDATEBEDTOTAL,@YESTERDAYREMAINCOUNT,@BEGINDATEORGPATIENTTOTAL," + 
                                           "@INHOSCOUNT,@TRANSFERFROMOFFICECOUNT,@LEAVEHOSSCENE_TOTAL,@LEAVEHOSSCENE_ALL,@LEAVEHOSSCENECOUNT_ZY,@LEAVEHOSSCENECOUNT_HZ,@LEAVEHOSSCENECOUNT_WY," +
                                           "@LEAVEHOSSCENECOUNT_SW,@LEAVEHOSSCENECOUNT_QT,@TRANSFERTOOFFICECOUNT,@TODAYREMAINCOUNT,@IMPROPRIATESICKBEDCOUNT,@ACCOMPANYCOUNT)";

                            ss.ParamFields = new ParamField[] {
                                                                new ParamField("@OFFICEID",                "OFFICEID"),
                                                                new ParamField("@REGISTERDATETIME",        "REGISTERDATETIME"),
                                                                new ParamField("@OPERATOR",                "OPERATOR"),
                                                                new ParamField("@OPERATIONMARK",           "OPERATIONMARK"),
                                                                new ParamField("@ENDDATEBEDTOTAL",         "ENDDATEBEDTOTAL"),
                                                                new ParamField("@YESTERDAYREMAINCOUNT",    "YESTERDAYREMAINCOUNT"),
                                                                new ParamField("@BEGINDATEORGPATIENTTOTAL","BEGINDATEORGPATIENTTOTAL"),
                                                                new ParamField("@INHOSCOUNT",              "INHOSCOUNT"),
                                                                new ParamField("@TRANSFERFROMOFFICECOUNT", "TRANSFERFROMOFFICECOUNT"),
                                                                new ParamField("@LEAVEHOSSCENE_TOTAL",     "LEAVEHOSSCENE_TOTAL"),
                                                                new ParamField("@LEAVEHOSSCENE_ALL",       "LEAVEHOSSCENE_ALL"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_ZY",   "LEAVEHOSSCENECOUNT_ZY"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_HZ",   "LEAVEHOSSCENECOUNT_HZ"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_WY",   "LEAVEHOSSCENECOUNT_WY"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_SW",   "LEAVEHOSSCENECOUNT_SW"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_QT",   "LEAVEHOSSCENECOUNT_QT"),
                                                                new ParamField("@TRANSFERTOOFFICECOUNT",   "TRANSFERTOOFFICECOUNT"),
                                                                new ParamField("@TODAYREMAINCOUNT",        "TODAYREMAINCOUNT"),
                                                                new ParamField("@IMPROPRIATESICKBEDCOUNT", "IMPROPRIATESICKBEDCOUNT"),
                                                                new ParamField("@ACCOMPANYCOUNT",          "ACCOMPANYCOUNT")
                                                             };

                            // An affected count of 0 is turned into an error. That throw sits
                            // inside the try, so the catch below wraps it once more with the same
                            // message, and rows already written earlier in the loop stay written.
                            int addCount = data.ExecuteNonQuery(updateRow, ss);
                            if (addCount == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        // A row is identified by OFFICEID together with the exact
                        // REGISTERDATETIME. Neither column appears in SET, so this path cannot
                        // change the key of an existing report.
                        case DataRowState.Modified:
                            ss.SqlString = "UPDATE R_DYNAMICEFFECTIVEDAILYREPORT SET OPERATOR = @OPERATOR,OPERATIONMARK=@OPERATIONMARK,ENDDATEBEDTOTAL = @ENDDATEBEDTOTAL," + 
                                             "YESTERDAYREMAINCOUNT=@YESTERDAYREMAINCOUNT,BEGINDATEORGPATIENTTOTAL=@BEGINDATEORGPATIENTTOTAL,INHOSCOUNT=@INHOSCOUNT,"  + 
                                             "TRANSFERFROMOFFICECOUNT=@TRANSFERFROMOFFICECOUNT,LEAVEHOSSCENE_TOTAL=@LEAVEHOSSCENE_TOTAL,LEAVEHOSSCENE_ALL=@LEAVEHOSSCENE_ALL," +
                                             "LEAVEHOSSCENECOUNT_ZY=@LEAVEHOSSCENECOUNT_ZY,LEAVEHOSSCENECOUNT_HZ=@LEAVEHOSSCENECOUNT_HZ,LEAVEHOSSCENECOUNT_WY=@LEAVEHOSSCENECOUNT_WY," +
                                             "LEAVEHOSSCENECOUNT_SW=@LEAVEHOSSCENECOUNT_SW,LEAVEHOSSCENECOUNT_QT=@LEAVEHOSSCENECOUNT_QT,TRANSFERTOOFFICECOUNT=@TRANSFERTOOFFICECOUNT," + 
                                             "TODAYREMAINCOUNT=@TODAYREMAINCOUNT,IMPROPRIATESICKBEDCOUNT=@IMPROPRIATESICKBEDCOUNT,ACCOMPANYCOUNT=@ACCOMPANYCOUNT " +
                                             "WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME";
                            // The two key parameters come last because the WHERE clause uses them.
                            // Each parameter is bound by name, so this order does not have to
                            // follow the SET list.
                            ss.ParamFields = new ParamField[] {
                                                                new ParamField("@OPERATOR",                "OPERATOR"),
                                                                new ParamField("@OPERATIONMARK",           "OPERATIONMARK"),
                                                                new ParamField("@ENDDATEBEDTOTAL",         "ENDDATEBEDTOTAL"),
                                                                new ParamField("@YESTERDAYREMAINCOUNT",    "YESTERDAYREMAINCOUNT"),
                                                                new ParamField("@BEGINDATEORGPATIENTTOTAL","BEGINDATEORGPATIENTTOTAL"),
                                                                new ParamField("@INHOSCOUNT",              "INHOSCOUNT"),
                                                                new ParamField("@TRANSFERFROMOFFICECOUNT", "TRANSFERFROMOFFICECOUNT"),
                                                                new ParamField("@LEAVEHOSSCENE_TOTAL",     "LEAVEHOSSCENE_TOTAL"),
                                                                new ParamField("@LEAVEHOSSCENE_ALL",       "LEAVEHOSSCENE_ALL"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_ZY",   "LEAVEHOSSCENECOUNT_ZY"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_HZ",   "LEAVEHOSSCENECOUNT_HZ"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_WY",   "LEAVEHOSSCENECOUNT_WY"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_SW",   "LEAVEHOSSCENECOUNT_SW"),
                                                                new ParamField("@LEAVEHOSSCENECOUNT_QT",   "LEAVEHOSSCENECOUNT_QT"),
                                                                new ParamField("@TRANSFERTOOFFICECOUNT",   "TRANSFERTOOFFICECOUNT"),
                                                                new ParamField("@TODAYREMAINCOUNT",        "TODAYREMAINCOUNT"),
                                                                new ParamField("@IMPROPRIATESICKBEDCOUNT", "IMPROPRIATESICKBEDCOUNT"),
                                                                new ParamField("@ACCOMPANYCOUNT",          "ACCOMPANYCOUNT"),
                                                                new ParamField("@OFFICEID",                "OFFICEID"),
                                                                new ParamField("@REGISTERDATETIME",        "REGISTERDATETIME")
                                                             };

                            int updateCount = data.ExecuteNonQuery(updateRow, ss);
                            // 0 means no stored row has this office and exactly this timestamp. A
                            // timestamp that differs by even a second matches nothing.
                            if (updateCount == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes by exact OFFICEID and REGISTERDATETIME for each row in the table, whatever the
        /// row's state. Unlike updateEntity, it does not check how many rows were affected, so a
        /// row that matches nothing passes silently.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "DELETE FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME";
                ss.ParamFields = new ParamField[] { new ParamField("@OFFICEID", "OFFICEID"), new ParamField("@REGISTERDATETIME", "REGISTERDATETIME") };

                foreach (DataRow dr in entityData.Tables["R_DYNAMICEFFECTIVEDAILYREPORT"].Rows)
                {
                    data.ExecuteNonQuery(dr, ss);
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// The start string is cut to midnight with .Date, and the end date is stretched to
        /// 23:59:59. For example, a start of 14:30 on one day and an end of 08:00 on a later day
        /// cover 00:00:00 of the first day through 23:59:59 of the last. Convert.ToDateTime parses
        /// using the current culture, and a string it cannot read throws, which is wrapped below.
        /// </summary>
        public DataSet FindRecordByOfficeIdDAO(string officeID,string StartDate,string EndDate)
        { //通过科室代码在日期区间内查找记录
            try
            {
                string strSqlition = string.Empty;
                QueryParameterCollection collection;
                DataSet ds = new DataSet();
                DateTime registerDate = Convert.ToDateTime(StartDate);
                // Formatting with yyyy-MM-dd 23:59:59 and parsing it back drops the end's own time
                // of day. The bound has whole-second precision, so a stored time later within that
                // final second lies outside the range.
                DateTime endRegDate = Convert.ToDateTime(Convert.ToDateTime(EndDate).ToString("yyyy-MM-dd 23:59:59"));
                // The inner join with T_OFFICE adds the office name as OFFICE and leaves out any
                // report row whose OFFICEID has no T_OFFICE entry.
                strSqlition = "SELECT RD.*,T.OFFICE FROM R_DYNAMICEFFECTIVEDAILYREPORT  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate  AND RD.OFFICEID = T.OFFICEID";
                collection = new QueryParameterCollection(3);
                collection.Add("@officeID", officeID);
                collection.Add("@StartDate", registerDate.Date);
                collection.Add("@EndDate", endRegDate);
                // Results land in a plain untyped DataSet under the table name
                // R_DYNAMICEFFECTIVEDAILYREPORT. No match gives an empty table, not null.
                data.ExecuteDataset(strSqlition, collection, ds, "R_DYNAMICEFFECTIVEDAILYREPORT");
                return ds;
               
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Covers a single day: the parsed Date gives both bounds, midnight of that date through
        /// 23:59:59 of the same date.
        /// </summary>
        public DataSet FindRecordByOfficeIdDAO(string officeID, string Date)
        { //通过科室代码在时间是Date的记录
            try
            {
                string strSqlition = string.Empty;
                QueryParameterCollection collection;
                DataSet ds = new DataSet();
                DateTime registerDate = Convert.ToDateTime(Date);
                DateTime endRegDate = Convert.ToDateTime(registerDate.ToString("yyyy-MM-dd 23:59:59"));
                strSqlition = "SELECT RD.*,T.OFFICE FROM R_DYNAMICEFFECTIVEDAILYREPORT  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate AND RD.OFFICEID = T.OFFICEID";
                collection = new QueryParameterCollection(3);
                collection.Add("@OFFICEID", officeID);
                collection.Add("@StartDate", registerDate.Date);
                collection.Add("@EndDate", endRegDate);
                data.ExecuteDataset(strSqlition, collection, ds, "R_DYNAMICEFFECTIVEDAILYREPORT");
                return ds;
                
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Uses the same range rules as the two-date overload above, and adds an exact, whole-value
        /// match on the OPERATOR column.
        /// </summary>
        public DataSet FindRecordByOfficeIdAndOperatorDAO(string officeID, string StartDate, string EndDate,string Operator)
        { //通过科室代码及录入者姓名在日期区间内查找记录
            try
            {
                string strSqlition = string.Empty;
                QueryParameterCollection collection;
                DataSet ds = new DataSet();
                DateTime registerDate = Convert.ToDateTime(StartDate);
                DateTime endRegDate = Convert.ToDateTime(Convert.ToDateTime(EndDate).ToString("yyyy-MM-dd 23:59:59"));
                strSqlition = "SELECT RD.*,T.OFFICE FROM R_DYNAMICEFFECTIVEDAILYREPORT  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate  AND RD.OPERATOR = @Operator AND RD.OFFICEID = T.OFFICEID";
                collection = new QueryParameterCollection(4);
                collection.Add("@officeID", officeID);
                collection.Add("@StartDate", registerDate.Date);
                collection.Add("@EndDate", endRegDate);
                collection.Add("@Operator", Operator);
                data.ExecuteDataset(strSqlition, collection, ds, "R_DYNAMICEFFECTIVEDAILYREPORT");
                return ds;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Removes every row for the office stamped from the given time to 23:59:59 of that date,
        /// not only the row with an exact timestamp. The start is not cut to midnight, so passing
        /// 10:00 keeps that day's rows from before 10:00. An affected count of 0 throws; otherwise
        /// the count is returned.
        /// </summary>
        public int deleteRecordByOfficeIdDAO(string officeID, string REGISTERDATETIME)
        {   //通过科室代码删除符合日期REGISTERDATETIME的数据
            try
            {
                SqlStruct ss = new SqlStruct();
                DateTime startRegDate = Convert.ToDateTime(REGISTERDATETIME);
                DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
                ss.SqlString = "DELETE FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                QueryParameterCollection collection = new QueryParameterCollection(3);
                collection.Add("@OFFICEID", officeID);
                collection.Add("@StartDate", startRegDate);
                collection.Add("@EndDate",endRegDate);
                // This overload takes the SQL text and the parameter collection directly; ss here
                // only holds the statement text.
                int i = data.ExecuteNonQuery(ss.SqlString, collection);
                if (i == 0)
                {
                    throw new LogonException("记录删除失败！");

                }
                return i;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Checks every office's rows for that day. Nothing here is wrapped in try, so parse and
        /// database errors reach the caller in their original types.
        /// </summary>
        public bool FindRecordIsOperatorMarkByDateTimeDAO(DateTime Date)
        {   //通过时间判断是否记录已经通过审核了
            bool strRes = false;
            string strSqlition = string.Empty;
            QueryParameterCollection collection;
            DataSet ds = new DataSet();
            // Convert.ToDateTime on a DateTime returns the same value, so any time of day in Date
            // stays in the start bound. Passing midnight covers the whole day.
            DateTime startRegDate = Convert.ToDateTime(Date);
            DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
            strSqlition = "SELECT OFFICEID,REGISTERDATETIME,OPERATIONMARK FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
            collection = new QueryParameterCollection(2);
            collection.Add("@StartDate", startRegDate);
            collection.Add("@EndDate", endRegDate);
            data.ExecuteDataset(strSqlition, collection, ds, "R_DYNAMICEFFECTIVEDAILYREPORT");
            if (ds.Tables[0].Rows.Count > 0)
            {//当天有记录
                // Only the first returned row decides the result, and its OPERATIONMARK must be
                // exactly 1. Other rows for the same day, possibly from other wards, are not
                // examined. A null mark in that row is read as not approved.
                if (ds.Tables[0].Rows[0]["OPERATIONMARK"] != DBNull.Value && Convert.ToInt32(ds.Tables[0].Rows[0]["OPERATIONMARK"]) == 1) //当天有审核记录
                    strRes = true;
            }
            else
                strRes = false;
            return strRes;
        }

        /// <summary>
        /// Fills the typed DynamicEffectiveDailyReportData with all offices' rows for the day,
        /// joined to the office name. When nothing exists the table is empty, so callers check its
        /// row count rather than testing for null.
        /// </summary>
        public DataSet FindRecordExistByDateTimeDAO(DateTime Date)
        {   //通过时间判断是否记录已经存在,存在获取这些记录的数据集    
            string strSqlition = string.Empty;
             
            QueryParameterCollection collection;
            DynamicEffectiveDailyReportData rdDs = new DynamicEffectiveDailyReportData();
            strSqlition = "SELECT RD.*,T.OFFICE FROM R_DYNAMICEFFECTIVEDAILYREPORT  RD,T_OFFICE T WHERE RD.REGISTERDATETIME>=@StartDate AND RD.REGISTERDATETIME<=@EndDate AND RD.OFFICEID = T.OFFICEID";
            DateTime startRegDate = Convert.ToDateTime(Date);
            DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
            collection = new QueryParameterCollection(2);
            collection.Add("@StartDate", startRegDate);
            collection.Add("@EndDate", endRegDate);
           data.ExecuteDataset(strSqlition, collection, rdDs, "R_DYNAMICEFFECTIVEDAILYREPORT");
            return rdDs;
        }
        /// <summary>
        /// Takes the day from Date as given and subtracts no day, so the caller passes the earlier
        /// date. Only the count columns, OPERATIONMARK and the office name are selected, and they
        /// are stored under the table name R_DYNAMICYESTODAY in the typed set.
        /// </summary>
        public DataSet FindYestodayRecordExistByDateTimeDAO(DateTime Date)
        {   //通过日期获取要找的日期的前一天的数据集     
            string strSqlition = string.Empty;
            DateTime startRegDate = Convert.ToDateTime(Date);
            DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
            QueryParameterCollection collection;
            DynamicEffectiveDailyReportData rdDs = new DynamicEffectiveDailyReportData();
            strSqlition = "SELECT RD.OFFICEID,RD.ENDDATEBEDTOTAL,RD.YESTERDAYREMAINCOUNT,RD.TODAYREMAINCOUNT,RD.BEGINDATEORGPATIENTTOTAL,RD.OPERATIONMARK,T.OFFICE FROM R_DYNAMICEFFECTIVEDAILYREPORT  RD,T_OFFICE T WHERE RD.REGISTERDATETIME>=@StartDate AND RD.REGISTERDATETIME<=@EndDate AND RD.OFFICEID = T.OFFICEID";
            collection = new QueryParameterCollection(2);
            collection.Add("@StartDate", startRegDate);
            collection.Add("@EndDate", endRegDate);
            data.ExecuteDataset(strSqlition, collection, rdDs, "R_DYNAMICYESTODAY");
            return rdDs;
        }

        /// <summary>
        /// Same as FindRecordExistByDateTimeDAO, limited to one office, so under the OFFICEID and
        /// REGISTERDATETIME key it returns that office's rows for the day.
        /// </summary>
        public DataSet FindOneRecordExistByDateTimeDAO(string officeID,DateTime Date)
        {   //通过时间判断是否记录已经存在,存在获取这些记录的数据集    
            string strSqlition = string.Empty;
            DateTime startRegDate = Convert.ToDateTime(Date);
            DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
            QueryParameterCollection collection;
            DynamicEffectiveDailyReportData rdDs = new DynamicEffectiveDailyReportData();
            strSqlition = "SELECT RD.*,T.OFFICE FROM R_DYNAMICEFFECTIVEDAILYREPORT  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME>=@StartDate AND RD.REGISTERDATETIME<=@EndDate AND RD.OFFICEID = T.OFFICEID";
            collection = new QueryParameterCollection(3);
            collection.Add("@OFFICEID", officeID);
            collection.Add("@StartDate", startRegDate);
            collection.Add("@EndDate", endRegDate);
            data.ExecuteDataset(strSqlition, collection, rdDs, "R_DYNAMICEFFECTIVEDAILYREPORT");
            return rdDs;
        }

        /// <summary>
        /// Returns true when any office has at least one row in the day's range. There is no join
        /// here, so rows for offices missing from T_OFFICE still count.
        /// </summary>
        public bool FindRecordIsExistByDateTimeDAO(DateTime Date)
        {   //通过时间判断是否记录已经存在
            bool strRes = false;
            string strSqlition = string.Empty;
            QueryParameterCollection collection;
            DataSet ds = new DataSet(); 
            DateTime startRegDate = Convert.ToDateTime(Date);
            DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
            strSqlition = "SELECT OFFICEID,REGISTERDATETIME FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
            collection = new QueryParameterCollection(2);
            collection.Add("@StartDate", startRegDate);
            collection.Add("@EndDate", endRegDate);
            data.ExecuteDataset(strSqlition, collection, ds, "R_DYNAMICEFFECTIVEDAILYREPORT");
            if(ds.Tables[0].Rows.Count>0)
                strRes = true;
            else
                strRes = false ;
            return strRes;
        }

        /// <summary>
        /// Office-specific form of the check above. Because of the T_OFFICE join, a row whose
        /// office has no T_OFFICE entry gives false.
        /// </summary>
        public bool FindOneRecordIsExistByDateTimeDAO(string officeID,DateTime Date)
        {   //通过时间判断是否记录已经存在
            bool strRes = false;
            string strSqlition = string.Empty;
            QueryParameterCollection collection;
            DataSet ds = new DataSet(); 
            DateTime startRegDate = Convert.ToDateTime(Date);
            DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
            strSqlition = "SELECT RD.OFFICEID,RD.REGISTERDATETIME,T.OFFICE FROM R_DYNAMICEFFECTIVEDAILYREPORT  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate AND RD.OFFICEID = T.OFFICEID";
            collection = new QueryParameterCollection(3);
            collection.Add("@OFFICEID", officeID);
            collection.Add("@StartDate", startRegDate);
            collection.Add("@EndDate", endRegDate);
            data.ExecuteDataset(strSqlition, collection, ds, "R_DYNAMICEFFECTIVEDAILYREPORT");
            if (ds.Tables[0].Rows.Count > 0)
                strRes = true;
            else
                strRes = false;
            return strRes;
        }
        
        /// <summary>
        /// Lists patients who came into the office on the given day, with columns aliased to
        /// Chinese display labels. The result is a new plain DataSet under the table name
        /// R_DYNAMICEFFECTIVEDAILYREPORT, the same name the report queries use.
        /// </summary>
        public DataSet FindInhosPatientInfoDAO(string officeID,DateTime Date)
        {   //通过科室Id转入和日期获取患者基本信息
            string strSqlition = string.Empty;
            QueryParameterCollection collection;
            DataSet ds = new DataSet();
            DateTime startRegDate = Convert.ToDateTime(Date);
            DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
            // The first branch takes transfers in: H_TRANSFER_OFFICE rows with TRANSFERINOFFICEID
            // equal to officeID, joined to the admission on INHOSID and CURRENTINHOSMARK and dated
            // by TRANSFERTIME. The second branch takes admissions whose INHOSOFFICEID is officeID,
            // dated by TRANSACTDATE. UNION ALL keeps duplicates, so a patient who meets both
            // conditions on the same day appears twice.
            strSqlition ="SELECT A.INHOSID AS 住院号,C.PATIENTNAME AS 姓名,C.SEX AS 性别,T.OFFICE AS 何科转入 FROM H_INHOS_RECORD A, H_TRANSFER_OFFICE B,T_PATIENT_INFO C,T_OFFICE T WHERE A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.DIAGNOSEID = C.DIAGNOSEID AND B.TRANSFERINOFFICEID= T.OFFICEID AND B.TRANSFERTIME>=@StartDate AND B.TRANSFERTIME<=@EndDate   AND B.TRANSFERINOFFICEID = @OFFICEID UNION ALL SELECT A.INHOSID AS 住院号,C.PATIENTNAME AS 姓名,C.SEX AS 性别,T.OFFICE AS 何科转入 FROM  H_INHOS_RECORD A,T_PATIENT_INFO C,T_OFFICE T WHERE A.DIAGNOSEID = C.DIAGNOSEID  AND  A.INHOSOFFICEID =T.OFFICEID AND A.TRANSACTDATE>=@StartDate AND A.TRANSACTDATE<=@EndDate  AND A.INHOSOFFICEID = @OFFICEID";
            collection = new QueryParameterCollection(3);
            collection.Add("@OFFICEID", officeID);
            collection.Add("@StartDate", startRegDate);
            collection.Add("@EndDate", endRegDate);
            data.ExecuteDataset(strSqlition, collection, ds, "R_DYNAMICEFFECTIVEDAILYREPORT");
            return ds;
        }
        /// <summary>
        /// Selects transfers dated on that day for records in H_LEAVEHOS_RECORD whose INHOSOFFICEID
        /// is officeID, with the bed from NOWBEDID and the office name from TRANSFERINOFFICEID.
        /// Only patients with a row in H_LEAVEHOS_RECORD can appear in the result.
        /// </summary>
        public DataSet FindOuthosPatientInfo(string officeID, DateTime Date)
        {   //通过科室Id转出和日期获取患者基本信息
            string strSqlition = string.Empty;
            QueryParameterCollection collection;
            DataSet ds = new DataSet();
            DateTime startRegDate = Convert.ToDateTime(Date);
            DateTime endRegDate = Convert.ToDateTime(startRegDate.ToString("yyyy-MM-dd 23:59:59"));
            strSqlition = "SELECT A.INHOSID AS 住院号,C.PATIENTNAME AS 姓名,C.SEX AS 性别,B.NOWBEDID AS 床位号,T.OFFICE AS 转往何科 FROM  H_LEAVEHOS_RECORD A,H_TRANSFER_OFFICE B,T_PATIENT_INFO C,T_OFFICE T WHERE  A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.DIAGNOSEID = C.DIAGNOSEID AND B.TRANSFERINOFFICEID= T.OFFICEID AND B.TRANSFERTIME>=@StartDate AND B.TRANSFERTIME<=@EndDate  AND A.INHOSOFFICEID = @OFFICEID";
            collection = new QueryParameterCollection(3);
            collection.Add("@OFFICEID", officeID);
            collection.Add("@StartDate", startRegDate);
            collection.Add("@EndDate", endRegDate);
            data.ExecuteDataset(strSqlition, collection, ds, "R_DYNAMICEFFECTIVEDAILYREPORT");
            return ds;
        }
        /// <summary>
        /// Sums INHOSCOUNT for one office over the range. StartDate is used exactly as passed, and
        /// EndDate is stretched to 23:59:59. For example, daily rows of 2, 0 and 5 in the range
        /// return 7.
        /// </summary>
        public int FindInhoscountDAO(string officeID,DateTime StartDate,DateTime EndDate)
        {
            int resCount = 0;
            string strSql = string.Empty;
            QueryParameterCollection queryCol;
            DataSet ds = new DataSet();
            queryCol = new QueryParameterCollection(3);
            queryCol.Add("@officeID", officeID);
            queryCol.Add("@StartDate", StartDate);
            queryCol.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
            strSql = "SELECT SUM(INHOSCOUNT) AS INHOSCOUNTER FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate AND OFFICEID = @officeID";
            data.ExecuteDataset(strSql, queryCol, ds, "INHOSCOUNT");
            // SUM always returns one row, holding NULL when no rows match. That is why the code
            // checks for DBNull rather than for an empty table, and why no match gives 0.
            if (ds.Tables["INHOSCOUNT"].Rows[0]["INHOSCOUNTER"] != DBNull.Value)
            {
                resCount = Convert.ToInt32(ds.Tables["INHOSCOUNT"].Rows[0]["INHOSCOUNTER"]);
            }
            return resCount;
        }
        /// <summary>
        /// Sums INHOSCOUNT for all offices, from a table chosen by the database type. SqlServer
        /// reads R_INPATIENTDYNAMICDAILYREPORT with the end stretched to 23:59:59. Any other type
        /// reads R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT with both bounds at midnight, so on the end
        /// date only rows stamped exactly 00:00:00 are counted. Neither table is the one the rest
        /// of this class uses.
        /// </summary>
        public int FindInhoscountDAO( DateTime StartDate, DateTime EndDate)
        {
            int resCount = 0;
            string strSql = string.Empty;
            QueryParameterCollection queryCol;
            DataSet ds = new DataSet();

            queryCol = new QueryParameterCollection(2);
            switch (data.DatabaseType)
            {
                case DatabaseType.SqlServer:
                    queryCol.Add("@StartDate", StartDate);
                    queryCol.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                    strSql = "SELECT SUM(INHOSCOUNT) AS INHOSCOUNTER FROM R_INPATIENTDYNAMICDAILYREPORT  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";
                    data.ExecuteDataset(strSql, queryCol, ds,"INHOSCOUNT");
                    break;
                default:
                    queryCol.Add("@StartDate", StartDate.Date);
                    queryCol.Add("@EndDate", EndDate.Date);
                    strSql = "SELECT SUM(INHOSCOUNT) AS INHOSCOUNTER FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";
                    data.ExecuteDataset(strSql, queryCol, ds,"INHOSCOUNT");
                    break;
            }
            // As in the office overload, a NULL sum leaves resCount at 0. Convert.ToInt32 narrows
            // the numeric SUM value to an int.
            if (ds.Tables["INHOSCOUNT"].Rows[0]["INHOSCOUNTER"] != DBNull.Value)
            {
                resCount = Convert.ToInt32(ds.Tables["INHOSCOUNT"].Rows[0]["INHOSCOUNTER"]);
            }
            return resCount;
        }
    }

}
