/*
 * Gathers the figures for a bed statistics screen by running one aggregate SQL query per figure
 * and storing each result in a single DataSet under its own table name. Both methods run the same
 * 19 queries in the same order, over the daily clinic work report, the dynamic daily report, the
 * discharge first-page records and the office bed amount table. The first method limits every
 * query to one office. The second drops the office filter and aggregates across all offices. The
 * table names and column aliases are what tell the figures apart in the returned set, so both
 * methods must keep them identical.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.PatientCase.ReportCommon;


namespace EntityDAO.His.PatientCase.ReportCommon
{
    public partial class ImproveUserDataTableDAO :IEntityDAO
    {
 
        /// <summary>
        /// 加装，卸下病床申请界面，各信息查询表
        /// </summary>
        /// <param name="officeID">当前科室ID</param>
        /// <param name="StartDate">起止日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns>相应数据集</returns>
        public DataSet LoadDataForBATJ_WT_yywsybcsyjbrdt_Old(string officeID, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection para = new QueryParameterCollection(3);
                para.Add("@OfficeID", officeID);
                // Date drops the time of day, so the range starts at midnight of the start day.
                para.Add("@StartDate", StartDate.Date);
                // Formatting with a fixed 23:59:59 and parsing back moves the end to the last
                // second of its day, so an end value of 14:20 still includes that whole day's
                // records.
                para.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                // Each ExecuteDataset call below adds its result to rtn under the table name given
                // as its last argument.
                DataSet rtn = new DataSet();

                //门急诊人时总数查询语句
                sql = @"SELECT SUM(CLINICPERSONTIMETOTAL) AS CLINICPERSONTIMETOTAL FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                // A SUM over no matching rows yields NULL, so the single row holds DBNull rather
                // than 0; every SUM query below behaves the same way, while the COUNT queries give
                // 0.
                data.ExecuteDataset(sql, para, rtn, "CLINICPERSONTIMETOTAL");

                //门急诊工作总日数查询语句
                sql = @"SELECT SUM(CLINICWORKDAYS) AS CLINICWORKDAYS FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "CLINICWORKDAYS");

                //急诊总人次数查询语句
                sql = @"SELECT SUM(EMERGENCIESPERSONTIMETOTAL) AS EMERGENCIESPERSONTIMETOTAL FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "EMERGENCIESPERSONTIMETOTAL");

                //急诊死亡人数查询语句
                sql = @"SELECT SUM(ERGPERSONTIMEDEATHCOUNT) AS ERGPERSONTIMEDEATHCOUNT FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "ERGPERSONTIMEDEATHCOUNT");

                // COUNT here gives the number of non-null OTHEREXAMINE values in range, not their
                // total.
                sql = @"SELECT COUNT(OTHEREXAMINE) AS OTHEREXAMINE FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "OTHEREXAMINE");
                //抢救留观人数查询语句
                sql = @"SELECT SUM(OBSERVEROOMACCEPTCOUNT) AS OBSERVEROOMACCEPTCOUNT FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "OBSERVEROOMACCEPTCOUNT");
                sql = @"SELECT SUM(OBSERVEROOMDEATHCOUNT) AS OBSERVEROOMDEATHCOUNT FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "OBSERVEROOMDEATHCOUNT");
                //住院人数查询语句
                sql = @"SELECT SUM(INHOSCOUNT) AS INHOSCOUNT FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate  ";
                // Same office and date filter as above, but read from the dynamic daily report
                // table.
                data.ExecuteDataset(sql, para, rtn, "INHOSCOUNT");
                //治愈人数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_ZY FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '治愈' AND EPG.LEAVEOFFICEID  
                        = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // The outcome counts filter on discharge office and discharge date, not on
                // register date. Each outcome value gets its own table, and records holding any
                // other outcome value fall into none of the five.
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_ZY");
                //好转人数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_HZ FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '好转' AND EPG.LEAVEOFFICEID  
                         = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_HZ");
                //未愈人数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_WY FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '未愈' AND EPG.LEAVEOFFICEID  
                         = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_WY");
                //死亡人数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_SW FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEOFFICEID  
                         = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_SW");
                //其它查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_QT FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '其它' AND EPG.LEAVEOFFICEID  
                        = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_QT");
                //丙甲级手术例数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS CUT0IsIIORIIITotalOfINHOS FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE (EPG.CUT_0  = 'II'OR EPG.CUT_0  = 'III') AND 
                        EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Records with CUT_0 of II or III are counted together in one figure.
                data.ExecuteDataset(sql, para, rtn, "CUT0IsIIORIIITotalOfINHOS");
                //甲级手术例数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS CUT0IsITotalOfINHOS FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.CUT_0  = 'I' AND EPG.LEAVEOFFICEID  = @OfficeID AND 
                        EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "CUT0IsITotalOfINHOS");

                //预设病床总数查询语句

                para = new QueryParameterCollection(1);
                // para is replaced with only the office parameter because the bed amount query
                // uses no dates.
                para.Add("@OfficeID", officeID);
                sql = @"SELECT AMOUNT FROM R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID = @OfficeID";
                // Returns the raw AMOUNT rows without aggregation, so the table has no rows if the
                // office is absent and one row per match otherwise. The column is AMOUNT even
                // though the table is named ENDDATEBEDTOTAL.
                data.ExecuteDataset(sql, para, rtn, "ENDDATEBEDTOTAL");
                //不适当占床数查询语句

                para = new QueryParameterCollection(3);
                // para must be rebuilt with all three parameters because it now holds only the
                // office; the remaining queries reference the date parameters and would have no
                // values for them otherwise.
                para.Add("@OfficeID", officeID);
                para.Add("@StartDate", StartDate.Date);
                // The same end-of-day conversion as before keeps these figures on exactly the same
                // range as the earlier ones.
                para.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                sql = @"SELECT SUM(IMPROPRIATESICKBEDCOUNT) AS IMPROPRIATESICKBEDCOUNT FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate  ";
                data.ExecuteDataset(sql, para, rtn, "IMPROPRIATESICKBEDCOUNT");

                //出院病人占床日数查询语句
                sql = @"SELECT SUM(INHOSDAYS) AS SICKBEDDAYSTOTALFORLEAVEHOS FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' ' AND LEAVEOFFICEID = @OfficeID AND  
                        LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate ";
                // Sums the stay days of patients discharged from this office in range, skipping
                // records whose INHOSID is a single blank.
                data.ExecuteDataset(sql, para, rtn, "SICKBEDDAYSTOTALFORLEAVEHOS");
                //新入院人数查询语句
                sql = @"SELECT SUM(REGISTERCOUNT) AS REGISTERCOUNT FROM R_DAILYREPORTOFCLINICWORK  WHERE OFFICEID = @OfficeID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "REGISTERCOUNT");
                // rtn holds the results of all 19 queries, each reachable by its table name.
                return rtn;
            }
            catch (Exception ex)
            {
                // Any failure, whether in building parameters or in any query, is rethrown as
                // LogonException with the same message and the original as inner exception, and
                // the partly filled DataSet is discarded.
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 加装，卸下病床申请界面，各信息查询表
        /// </summary>
        /// <param name="StartDate">起止日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns>相应数据集</returns>
        public DataSet LoadDataForBATJ_WT_yywsybcsyjbrdt_New(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string sql = string.Empty;
                // Only the date parameters are needed, because no query in this method filters by
                // office.
                QueryParameterCollection para = new QueryParameterCollection(2);
                para.Add("@StartDate", StartDate.Date);
                para.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                // As in the office version, each call adds one named table to rtn.
                DataSet rtn = new DataSet();

                //门急诊人时总数查询语句
                sql = @"SELECT SUM(CLINICPERSONTIMETOTAL) AS CLINICPERSONTIMETOTAL FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                // A NULL SUM arrives as DBNull when no rows fall in range, the same as in the
                // office version.
                data.ExecuteDataset(sql, para, rtn, "CLINICPERSONTIMETOTAL");

                //门急诊工作总日数查询语句
                sql = @"SELECT SUM(CLINICWORKDAYS) AS CLINICWORKDAYS FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "CLINICWORKDAYS");

                //急诊总人次数查询语句
                sql = @"SELECT SUM(EMERGENCIESPERSONTIMETOTAL) AS EMERGENCIESPERSONTIMETOTAL FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "EMERGENCIESPERSONTIMETOTAL");

                //急诊死亡人数查询语句
                sql = @"SELECT SUM(ERGPERSONTIMEDEATHCOUNT) AS ERGPERSONTIMEDEATHCOUNT FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "ERGPERSONTIMEDEATHCOUNT");

                // As in the office version, COUNT gives the number of non-null values, not a sum.
                sql = @"SELECT COUNT(OTHEREXAMINE) AS OTHEREXAMINE FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "OTHEREXAMINE");
                //抢救留观人数查询语句
                sql = @"SELECT SUM(OBSERVEROOMACCEPTCOUNT) AS OBSERVEROOMACCEPTCOUNT FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "OBSERVEROOMACCEPTCOUNT");
                sql = @"SELECT SUM(OBSERVEROOMDEATHCOUNT) AS OBSERVEROOMDEATHCOUNT FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME 
                        <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "OBSERVEROOMDEATHCOUNT");
                //住院人数查询语句
                sql = @"SELECT SUM(INHOSCOUNT) AS INHOSCOUNT FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";
                data.ExecuteDataset(sql, para, rtn, "INHOSCOUNT");
                //治愈人数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_ZY FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '治愈' AND
                           EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // The outcome counts now cover discharges from every office within the date range.
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_ZY");
                //好转人数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_HZ FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '好转' AND
                           EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_HZ");
                //未愈人数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_WY FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '未愈' AND 
                           EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_WY");
                //死亡人数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_SW FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND 
                           EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_SW");
                //其它查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_QT FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '其它' AND 
                           EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "LEAVEHOSSCENE_0_QT");
                //丙甲级手术例数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS CUT0IsIIORIIITotalOfINHOS FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE (EPG.CUT_0  = 'II'OR EPG.CUT_0  = 'III') AND 
                        EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                // Combines II and III exactly as the office version does, so the two results can
                // be compared.
                data.ExecuteDataset(sql, para, rtn, "CUT0IsIIORIIITotalOfINHOS");
                //甲级手术例数查询语句
                sql = @"SELECT COUNT(EPG.INHOSID) AS CUT0IsITotalOfINHOS FROM E_PATHOLOGICALFIRSTPAGE   EPG WHERE EPG.CUT_0  = 'I' AND EPG.LEAVEHOSDATE >= @StartDate AND 
                        EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "CUT0IsITotalOfINHOS");

                //预设病床总数查询语句

                sql = @"SELECT SUM(AMOUNT) AS AMOUNT FROM R_OFFICEPATIENTCASEAMOUNT";
                // This query takes no parameters, so the overload without para is used. SUM totals
                // AMOUNT across every office into a single row, giving NULL if the table is empty.
                // The alias AMOUNT matches the column name the office version returns under
                // ENDDATEBEDTOTAL.
                data.ExecuteDataset(sql, rtn, "ENDDATEBEDTOTAL");
                //不适当占床数查询语句

                sql = @"SELECT SUM(IMPROPRIATESICKBEDCOUNT) AS IMPROPRIATESICKBEDCOUNT FROM R_DYNAMICEFFECTIVEDAILYREPORT WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";
                // para is never replaced in this method, so the date parameters still apply here
                // without rebuilding.
                data.ExecuteDataset(sql, para, rtn, "IMPROPRIATESICKBEDCOUNT");

                //出院病人占床日数查询语句
                sql = @"SELECT SUM(INHOSDAYS) AS SICKBEDDAYSTOTALFORLEAVEHOS FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' ' AND
                          LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate ";
                // Totals stay days of every discharge in range, again skipping records whose
                // INHOSID is a single blank.
                data.ExecuteDataset(sql, para, rtn, "SICKBEDDAYSTOTALFORLEAVEHOS");
                //新入院人数查询语句
                sql = @"SELECT SUM(REGISTERCOUNT) AS REGISTERCOUNT FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(sql, para, rtn, "REGISTERCOUNT");
                // The returned set has the same 19 table names as the office version.
                return rtn;
            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as in the office version.
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
