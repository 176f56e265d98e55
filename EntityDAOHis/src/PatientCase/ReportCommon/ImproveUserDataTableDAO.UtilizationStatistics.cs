/*
 * Gathers the figures for a hospital utilization report over a date range into one DataSet. Each
 * figure comes from a separate query and is stored as its own named table, usually holding one
 * summed or counted value. The code branches on the database type to pick the income and expense
 * table name and the date functions used in SQL. The query parameters are rebuilt before each
 * group of queries that needs a different window. When the range spans more than 60 days, it also
 * adds an "Arrears" table computed only over the month that holds the end date. Any exception is
 * rethrown wrapped in LogonException.
 */
using System;
using System.Linq;
using Sylatro.Framework;
using Sylatro.Data;
using System.Data;

namespace EntityDAO.His.PatientCase.ReportCommon
{
    /// <summary>
    /// EntityName 的数据库交互类
    /// </summary>
    public partial class ImproveUserDataTableDAO : IEntityDAO
    {

        /// <summary>
        /// 提高使用率自动数据获取专用
        /// </summary>
        /// <param name="StartDate">开始時间</param>
        /// <param name="EndDate">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet LoadDataForBATJ_WT_yywsyjfjszqk_New(DateTime StartDate, DateTime EndDate)
        {
            // Every query runs inside this try, so a failure at any step discards the partly
            // filled DataSet and reaches the caller only as the wrapped exception below.
            try
            {
                // szSql is reused for every query; each statement is built and then run at once,
                // so the text is never carried from one step to the next.
                string szSql = string.Empty;
                // parmes holds the current query window and is replaced several times further
                // down, because different groups need different dates or year and month values.
                QueryParameterCollection parmes = new QueryParameterCollection(2);
                // parmes_QR is filled only for ranges longer than 60 days and is read only inside
                // the arrears block near the end; for shorter ranges it stays empty.
                QueryParameterCollection parmes_QR = new QueryParameterCollection(2);

                // TimeSpan.Days counts only whole days, so a range of 60 days and some hours still
                // gives 60 and does not pass the test below.
                TimeSpan ts = EndDate - StartDate;
                if (ts.Days > 60)
                {
                    DateTime dt = EndDate;
                    // Subtracting (Day - 1) days moves EndDate back to the first day of its month.
                    // For example, day 17 goes back 16 days to day 1, and the time of day is
                    // unchanged.
                    DateTime StartTime_QR = dt.AddDays(-(dt.Day - 1));
                    parmes_QR.Add("@StartDate", StartTime_QR);
                    // Formatting EndDate with a fixed 23:59:59 time and parsing it back pushes the
                    // upper bound to the last second of that day, so rows registered later that
                    // day still fall inside the window.
                    parmes_QR.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                }
                parmes.Add("@StartDate", StartDate);
                parmes.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                // Every result table is added to this DataSet under the name given as the last
                // argument of ExecuteDataset. Callers find each figure by that name.
                DataSet dataToReturn = new DataSet();

                //获取在院床位总数
                szSql = "SELECT "
                    + " SUM(B.AMOUNT) AS AMOUNT "
                                  + " FROM "
                                 + "   T_OFFICE A,R_OFFICEPATIENTCASEAMOUNT B "
                                  + " WHERE "
                                 + "   A.OFFICEID = B.OFFICEID AND "
                                + "    A.OFFICETYPE= '" + "临床" + "' AND "
                               + "     A.DEPARTMENT <> '" + "所有部门" + "' AND "
                              + "      A.BEDAMOUNT <> 0 AND B.AMOUNT <>0";
                // This query has no date parameters; it sums patient-case amounts over clinical
                // offices, leaving out the all-departments office and rows with zero beds or zero
                // amount.
                data.ExecuteDataset(szSql, dataToReturn, "ENDDATEBEDTOTAL");

                // The two branches differ in source table and in date precision: Oracle keeps
                // StartDate's time and ends at 23:59:59, while other databases compare against
                // midnight of both days.
                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        {

                            parmes = new QueryParameterCollection(2);
                            parmes.Add("@StartDate", StartDate);
                            parmes.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                            //获取占用床日总数
                            szSql = "SELECT SUM(IMPROPRIATESICKBEDCOUNT) AS IMPROPRIATESICKBEDCOUNT FROM R_INPATIENTDYNAMICDAILYREPORT WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";
                            data.ExecuteDataset(szSql, parmes, dataToReturn, "IMPROPRIATESICKBEDCOUNT");
                        }
                        break;
                    default:
                        {
                            // Passing EndDate.Date makes the upper bound midnight at the start of
                            // the end day, so only rows stamped exactly at that midnight count for
                            // the end day.
                            parmes = new QueryParameterCollection(2);
                            parmes.Add("@StartDate", StartDate.Date);
                            parmes.Add("@EndDate", EndDate.Date);
                            //获取占用床日总数
                            szSql = "SELECT SUM(IMPROPRIATESICKBEDCOUNT) AS IMPROPRIATESICKBEDCOUNT FROM R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate";
                            data.ExecuteDataset(szSql, parmes, dataToReturn, "IMPROPRIATESICKBEDCOUNT");
                        }
                        break;
                }

                // From here on, the outpatient, discharge and same-month staff queries share this
                // window, which runs from midnight of the start day to 23:59:59 of the end day.
                parmes = new QueryParameterCollection(2);
                parmes.Add("@StartDate", StartDate.Date);
                parmes.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                //门诊工作量
                szSql = "SELECT SUM(CLINICPERSONTIMETOTAL) AS CLINICPERSONTIMETOTAL "
                                + " FROM R_DAILYREPORTOFCLINICWORK " +
                                " WHERE " +
                                " REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                // The four queries on R_DAILYREPORTOFCLINICWORK each return one SUM in their own
                // table, so each can be read without knowing the others' columns.
                data.ExecuteDataset(szSql, parmes, dataToReturn, "CLINICPERSONTIMETOTAL");
                //急诊工作量
                szSql = "SELECT SUM(EMERGENCIESPERSONTIMETOTAL) AS EMERGENCIESPERSONTIMETOTAL "
                              + "   FROM R_DAILYREPORTOFCLINICWORK " +
                             "  WHERE  " +
                            "   REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "EMERGENCIESPERSONTIMETOTAL");
                //其他检查例数
                szSql = "SELECT SUM(OTHEREXAMINE) AS OTHEREXAMINE "
                                + "  FROM R_DAILYREPORTOFCLINICWORK " +
                                "  WHERE " +
                                "  REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "OTHEREXAMINE");
                //门诊出诊时数
                szSql = "SELECT SUM(CLINICWORKDAYS) AS CLINICWORKDAYS "
                                  + "  FROM R_DAILYREPORTOFCLINICWORK " +
                                  "  WHERE " +
                                  "  REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "CLINICWORKDAYS");

                //治疗进度统计
                szSql = "SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_ZY "
                          + "   FROM E_PATHOLOGICALFIRSTPAGE   EPG " +
                         "   WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '治愈' AND EPG.LEAVEHOSDATE >= @StartDate AND  EPG.LEAVEHOSDATE <= @EndDate ";
                // The five outcome counts filter on the literal values 治愈, 好转, 未愈, 死亡 and 其它 in
                // LEAVEHOSSCENE_0, grouping patients by discharge date. A patient whose value
                // matches none of these is not counted in any of the five tables.
                data.ExecuteDataset(szSql, parmes, dataToReturn, "LEAVEHOSSCENE_0_ZY");

                //治疗进度统计
                szSql = "SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_HZ "
                            + "  FROM E_PATHOLOGICALFIRSTPAGE   EPG " +
                                "  WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '好转' AND EPG.LEAVEHOSDATE >= @StartDate AND  EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "LEAVEHOSSCENE_0_HZ");
                //治疗进度统计
                szSql = "SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_WY "
                          + "   FROM E_PATHOLOGICALFIRSTPAGE   EPG " +
                             "   WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '未愈' AND EPG.LEAVEHOSDATE >= @StartDate AND  EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "LEAVEHOSSCENE_0_WY");
                //治疗进度统计
                szSql = "SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_SW "
                             + "    FROM E_PATHOLOGICALFIRSTPAGE   EPG " +
                            "    WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEHOSDATE >= @StartDate AND  EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "LEAVEHOSSCENE_0_SW");
                //治疗进度统计
                szSql = "SELECT COUNT(EPG.INHOSID) AS LEAVEHOSSCENE_0_QT "
                          + "   FROM E_PATHOLOGICALFIRSTPAGE   EPG " +
                             "   WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '其它' AND EPG.LEAVEHOSDATE >= @StartDate AND  EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "LEAVEHOSSCENE_0_QT");
                //核实占用床日数
                szSql = "SELECT SUM(INHOSDAYS) AS SICKBEDDAYSTOTALFORLEAVEHOS "
                          + "   FROM E_PATHOLOGICALFIRSTPAGE " +
                             "   WHERE INHOSID <>' ' AND  LEAVEHOSDATE >= @StartDate AND  LEAVEHOSDATE <= @EndDate ";
                // This sums the stay length of patients discharged in the window, so a stay that
                // began before StartDate is still counted in full.
                data.ExecuteDataset(szSql, parmes, dataToReturn, "SICKBEDDAYSTOTALFORLEAVEHOS");

                string TableName = "";
                // TableName must be set before the staff, income and expense queries. Oracle reads
                // R_OUTLAYINCOMEEXPENSESRECORD and every other database reads
                // R_OUTLAYINCOMEANDEXPENSESRECORD.
                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        {
                            TableName = "R_OUTLAYINCOMEEXPENSESRECORD";
                        }
                        break;
                    default:
                        {
                            TableName = "R_OUTLAYINCOMEANDEXPENSESRECORD";
                        }
                        break;
                }
                //  开支统计   平均职工人数 
                if (EndDate.Year == StartDate.Year && EndDate.Month == StartDate.Month)
                {
                    szSql = "SELECT AVERAGEEMPLOYEE AS AVERAGEEMPLOYEE "
                                      + "  FROM " + TableName + "  WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    // These two queries reuse the window set just before the outpatient queries,
                    // because parmes has not been replaced since then.
                    data.ExecuteDataset(szSql, parmes, dataToReturn, "AVERAGEEMPLOYEE");
                    //平均医生人数
                    szSql = "SELECT AVERAGEDOCTOR AS AVERAGEDOCTOR "
                                      + "  FROM " + TableName + "  WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes, dataToReturn, "AVERAGEDOCTOR");
                }
                else
                {
                    // For ranges that cross months, the staff figures are the sum of the start
                    // month's rows and the end month's rows, halved. For example, 100 and 120
                    // employees give 110. Months in between are not read. If both months have no
                    // rows, SUM gives NULL.
                    switch (data.DatabaseType)
                    {
                        case DatabaseType.Oracle:
                            {
                                // Oracle compares the TO_CHAR year and month strings with the
                                // integer parameters; 'mm' gives a two-digit month such as 03.
                                parmes = new QueryParameterCollection(4);
                                parmes.Add("@EndDateYear", EndDate.Year);
                                parmes.Add("@EndDateMonth", EndDate.Month);
                                parmes.Add("@StartDateYear", StartDate.Year);
                                parmes.Add("@StartDateMonth", StartDate.Month);
                                //  开支统计   平均职工人数 
                                szSql = "SELECT sum(AVERAGEEMPLOYEE)/2 AS AVERAGEEMPLOYEE "
                                      + "  FROM " + TableName + "  WHERE (TO_CHAR(REGISTERDATETIME,'yyyy')=@StartDateYear and TO_CHAR(REGISTERDATETIME,'mm')=@StartDateMonth) or  (TO_CHAR(REGISTERDATETIME,'yyyy')=@EndDateYear and TO_CHAR(REGISTERDATETIME,'mm')=@EndDateMonth)";
                                data.ExecuteDataset(szSql, parmes, dataToReturn, "AVERAGEEMPLOYEE");
                                //平均医生人数
                                szSql = "SELECT sum(AVERAGEDOCTOR)/2 AS AVERAGEDOCTOR "
                                      + "  FROM " + TableName + "  WHERE (TO_CHAR(REGISTERDATETIME,'yyyy')=@StartDateYear and TO_CHAR(REGISTERDATETIME,'mm')=@StartDateMonth) or  (TO_CHAR(REGISTERDATETIME,'yyyy')=@EndDateYear and TO_CHAR(REGISTERDATETIME,'mm')=@EndDateMonth)";
                                data.ExecuteDataset(szSql, parmes, dataToReturn, "AVERAGEDOCTOR");
                            }
                            break;
                        default:
                            {
                                // The non-Oracle branch names R_OUTLAYINCOMEANDEXPENSESRECORD in
                                // the SQL itself, which is the same value TableName holds on this
                                // path. It uses year() and month() instead of TO_CHAR.
                                parmes = new QueryParameterCollection(4);
                                parmes.Add("@EndDateYear", EndDate.Year);
                                parmes.Add("@EndDateMonth", EndDate.Month);
                                parmes.Add("@StartDateYear", StartDate.Year);
                                parmes.Add("@StartDateMonth", StartDate.Month);
                                //  开支统计   平均职工人数 
                                szSql = "SELECT sum(AVERAGEEMPLOYEE)/2 AS AVERAGEEMPLOYEE "
                                    + " FROM R_OUTLAYINCOMEANDEXPENSESRECORD" +
                                        "  WHERE (year(REGISTERDATETIME)=@StartDateYear and month(REGISTERDATETIME)=@StartDateMonth) or  (year(REGISTERDATETIME)=@EndDateYear and month(REGISTERDATETIME)=@EndDateMonth)";
                                data.ExecuteDataset(szSql, parmes, dataToReturn, "AVERAGEEMPLOYEE");
                                //平均医生人数
                                szSql = "SELECT sum(AVERAGEDOCTOR)/2 AS AVERAGEDOCTOR "
                                    + " FROM R_OUTLAYINCOMEANDEXPENSESRECORD" +
                                        "  WHERE (year(REGISTERDATETIME)=@StartDateYear and month(REGISTERDATETIME)=@StartDateMonth) or  (year(REGISTERDATETIME)=@EndDateYear and month(REGISTERDATETIME)=@EndDateMonth)";
                                data.ExecuteDataset(szSql, parmes, dataToReturn, "AVERAGEDOCTOR");
                            }
                            break;
                    }
                }
                // The year and month parameters have replaced the date window, so it is rebuilt
                // here. This time StartDate keeps its time of day, not midnight.
                parmes = new QueryParameterCollection(2);
                parmes.Add("@StartDate", StartDate);
                parmes.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                //收入统计 门诊已收费发票金额
                szSql = "SELECT SUM(REGISTEREDCHARGE_CLINIC) AS REGISTEREDCHARGE_CLINIC "
                                + " FROM " + TableName + "  WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                // The income figures are each summed over the full window. The clinic ones keep
                // the column name as the table name.
                data.ExecuteDataset(szSql, parmes, dataToReturn, "REGISTEREDCHARGE_CLINIC");

                szSql = "SELECT SUM(CHECKCHARGE_CLINIC) AS CHECKCHARGE_CLINIC "
                                + " FROM " + TableName + "  WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "CHECKCHARGE_CLINIC");


                szSql = "SELECT SUM(OTHERCHARGE_CLINIC) AS OTHERCHARGE_CLINIC "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "OTHERCHARGE_CLINIC");


                szSql = "SELECT SUM(BEDCHARGE_INHOS) AS BEDCHARGE_INHOS "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                // Several income tables are named differently from the summed column: bed charges
                // go to CHARGEBED, treatment to CHARGEDIAGNOSE, checks to CHARGECHECK and other
                // charges to CHARGEOTHER. Callers must use these table names.
                data.ExecuteDataset(szSql, parmes, dataToReturn, "CHARGEBED");


                szSql = "SELECT SUM(TREATMENTCHARGE_INHOS) AS TREATMENTCHARGE_INHOS "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "CHARGEDIAGNOSE");

                szSql = "SELECT SUM(CHECKCHARGE_INHOS) AS CHECKCHARGE_INHOS "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "CHARGECHECK");

                szSql = "SELECT SUM(OTHERCHARGE_INHOS) AS OTHERCHARGE_INHOS "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "CHARGEOTHER");

                szSql = "SELECT SUM(LEECHDOMINCOME_INHOS) AS LEECHDOMINCOME_INHOS "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "LEECHDOMINCOME_INHOS");

                szSql = "SELECT SUM(LEECHDOMINCOME_CLINIC) AS LEECHDOMINCOME_CLINIC "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "LEECHDOMINCOME_CLINIC");

                szSql = "SELECT SUM(OPERATIONSUBSIDY) AS OPERATIONSUBSIDY "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "OPERATIONSUBSIDY");

                szSql = "SELECT SUM(SPECIALTIESSUBSIDY) AS SPECIALTIESSUBSIDY "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "SPECIALTIESSUBSIDY");

                szSql = "SELECT SUM(OTHECHARGE) AS OTHECHARGE "
                                 + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "OTHECHARGE");

                //开支统计 
                //人员支出
                szSql = "SELECT SUM(PERSONNELQUTLAY) AS PERSONNELQUTLAY "
                                + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                // The expense figures are each summed over the same window as income, one table
                // per column.
                data.ExecuteDataset(szSql, parmes, dataToReturn, "PERSONNELQUTLAY");

                //离退休人
                szSql = "SELECT SUM(RETIREEQUTLAY) AS RETIREEQUTLAY "
                                 + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "RETIREEQUTLAY");

                //医疗支出
                szSql = "SELECT SUM(LEECHDOMCHARGE) AS LEECHDOMCHARGE "
                              + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "LEECHDOMCHARGE");

                //其他
                szSql = "SELECT SUM(OTHEROPRATIONPAYOUT) AS OTHEROPRATIONPAYOUT "
                                  + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "OTHEROPRATIONPAYOUT");

                //其他支出
                szSql = "SELECT SUM(OTHERPAYOUT) AS OTHERPAYOUT "
                              + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                data.ExecuteDataset(szSql, parmes, dataToReturn, "OTHERPAYOUT");

                // Fixed assets and fixtures are balances, so only the end date's month is summed,
                // whatever the start date. The window parameters are swapped for year and month
                // values here.
                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        {
                            parmes = new QueryParameterCollection(2);
                            parmes.Add("@EndDateYear", EndDate.Year);
                            parmes.Add("@EndDateMonth", EndDate.Month);
                            //固定资产
                            szSql = "SELECT SUM(FIXEDASSETS) AS FIXEDASSETS "
                                      + " FROM " + TableName + " WHERE  TO_CHAR(REGISTERDATETIME,'yyyy')=@EndDateYear and TO_CHAR(REGISTERDATETIME,'mm')=@EndDateMonth ";
                            // As with the staff figures, Oracle matches TO_CHAR strings against
                            // integer year and month parameters.
                            data.ExecuteDataset(szSql, parmes, dataToReturn, "FIXEDASSETS");
                            szSql = "SELECT SUM(FIXTURESUM) AS FIXTURESUM "
                                      + " FROM " + TableName + " WHERE  TO_CHAR(REGISTERDATETIME,'yyyy')=@EndDateYear and TO_CHAR(REGISTERDATETIME,'mm')=@EndDateMonth ";
                            data.ExecuteDataset(szSql, parmes, dataToReturn, "FIXTURESUM");
                        }
                        break;
                    default:
                        {
                            parmes = new QueryParameterCollection(2);
                            parmes.Add("@EndDateYear", EndDate.Year);
                            parmes.Add("@EndDateMonth", EndDate.Month);
                            //固定资产
                            szSql = "SELECT SUM(FIXEDASSETS) AS FIXEDASSETS "
                                   + " FROM R_OUTLAYINCOMEANDEXPENSESRECORD WHERE  year(REGISTERDATETIME)=@EndDateYear and month(REGISTERDATETIME)=@EndDateMonth ";
                            // The non-Oracle branch again names R_OUTLAYINCOMEANDEXPENSESRECORD in
                            // the SQL directly and matches with year() and month().
                            data.ExecuteDataset(szSql, parmes, dataToReturn, "FIXEDASSETS");
                            szSql = "SELECT SUM(FIXTURESUM) AS FIXTURESUM "
                                     + " FROM R_OUTLAYINCOMEANDEXPENSESRECORD WHERE  year(REGISTERDATETIME)=@EndDateYear and month(REGISTERDATETIME)=@EndDateMonth ";
                            data.ExecuteDataset(szSql, parmes, dataToReturn, "FIXTURESUM");
                        }
                        break;
                }
                // The date window is restored so that the final inpatient arrears query below
                // covers the whole range again.
                parmes = new QueryParameterCollection(2);
                parmes.Add("@StartDate", StartDate);
                parmes.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                // The arrears block uses the same test as the one that filled parmes_QR, so its
                // parameters always exist when it runs. The "Arrears" table appears only for
                // ranges longer than 60 days, and callers must check for it.
                if (ts.Days > 60)
                {
                    // dsArre is a separate DataSet, so the income tables repeated here over the
                    // shorter window do not clash with the tables of the same names already in
                    // dataToReturn.
                    DataSet dsArre = new DataSet();
                    //计算住院病人应缴预缴款=医疗收入的 门诊已收费发票金额+门诊检验已收费发票金额+ 其他发票金额 + 住院床位已收费发票金额 +住院诊疗已收费发票金额+ 住院检查已收费发票金额 +住院其它已收费发票金额+ 住院水电暖气费
                    //门诊已收费发票金额
                    szSql = "SELECT SUM(REGISTEREDCHARGE_CLINIC) AS REGISTEREDCHARGE_CLINIC "
                                + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    // Each income query here uses parmes_QR, the window from the first day of the
                    // end date's month to the end of the end day, not the caller's full range.
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "REGISTEREDCHARGE_CLINIC");
                    //门诊检验已收费发票金额
                    szSql = "SELECT SUM(CHECKCHARGE_CLINIC) AS CHECKCHARGE_CLINIC "
                                    + " FROM " + TableName + "  WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "CHECKCHARGE_CLINIC");
                    //门诊其它已收费发票金额
                    szSql = "SELECT SUM(OTHERCHARGE_CLINIC) AS OTHERCHARGE_CLINIC "
                                 + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "OTHERCHARGE_CLINIC");
                    //住院床位已收费发票金额
                    szSql = "SELECT SUM(BEDCHARGE_INHOS) AS BEDCHARGE_INHOS "
                                 + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "CHARGEBED");
                    //住院诊疗发票金额
                    szSql = "SELECT SUM(TREATMENTCHARGE_INHOS) AS TREATMENTCHARGE_INHOS "
                                 + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "CHARGEDIAGNOSE");
                    //住院检查已收费发票金额
                    szSql = "SELECT SUM(CHECKCHARGE_INHOS) AS CHECKCHARGE_INHOS "
                                 + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "CHARGECHECK");
                    //住院其它已收费发票金额
                    szSql = "SELECT SUM(OTHERCHARGE_INHOS) AS OTHERCHARGE_INHOS "
                                 + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "CHARGEOTHER");
                    //住院水电暖气发票金额
                    szSql = "SELECT SUM(LEECHDOMINCOME_INHOS) AS LEECHDOMINCOME_INHOS "
                                 + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "LEECHDOMINCOME_INHOS");
                    //门诊水电暖气发票金额
                    szSql = "SELECT SUM(LEECHDOMINCOME_CLINIC) AS LEECHDOMINCOME_CLINIC "
                                + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "LEECHDOMINCOME_CLINIC");

                    // The loop adds the first cell of every table in dsArre, treating DBNull as 0.
                    // At this point dsArre holds only the nine income tables; the arrears table is
                    // added after the loop, so it stays out of this total.
                    decimal decInamount = 0;
                    if (dsArre.Tables != null)
                    {
                        // Tables with no rows are skipped, so one missing result does not stop the
                        // total.
                        foreach (DataTable dt in dsArre.Tables)
                        {
                            if (dt != null && dt.Rows.Count > 0)
                                decInamount += Convert.ToDecimal(dt.Rows[0][0] == DBNull.Value ? 0 : dt.Rows[0][0]);
                        }
                    }

                    //计算应收住院病人欠款 = 住院病人欠款总额
                    szSql = "SELECT SUM(INPATIENTCARREARAGESUM) AS INPATIENTCARREARAGESUM "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                    // The arrears sum is stored under the name INPATIENTCARREARAGESUM_QR inside
                    // dsArre only and is read back just below. It never reaches dataToReturn as
                    // its own table.
                    data.ExecuteDataset(szSql, parmes_QR, dsArre, "INPATIENTCARREARAGESUM_QR");

                    decimal decInamount_QR = 0;
                    // If the sum is NULL because no rows match, the value becomes 0 instead of
                    // failing the conversion.
                    if (dsArre.Tables.Contains("INPATIENTCARREARAGESUM_QR"))
                        decInamount_QR = Convert.ToDecimal(dsArre.Tables["INPATIENTCARREARAGESUM_QR"].Rows[0][0] == DBNull.Value ? 0 : dsArre.Tables["INPATIENTCARREARAGESUM_QR"].Rows[0][0]);
                    // The ratio stays 0 when the income total is 0, which avoids dividing by zero.
                    // Otherwise it is arrears divided by income; for example, 500 / 2000 gives
                    // 0.25. Both values are converted to float before dividing.
                    float fltArre = 0;
                    //计算欠款比 = 应收住院病人欠款的总和 /应缴预缴款的总和
                    if (decInamount != 0)
                        fltArre = (float)decInamount_QR / (float)decInamount;

                    // The result is one row: Arrears holds the float ratio and CarrearageSum holds
                    // the arrears total for the end month.
                    DataTable dt_Arre = new DataTable("Arrears");
                    dt_Arre.Columns.Add("Arrears", typeof(float));
                    dt_Arre.Columns.Add("CarrearageSum", typeof(decimal));
                    DataRow dr_Arre = dt_Arre.NewRow();
                    dr_Arre["Arrears"] = fltArre;
                    dr_Arre["CarrearageSum"] = decInamount_QR;
                    dt_Arre.Rows.Add(dr_Arre);
                    // Only this computed table is copied into the returned DataSet; the
                    // intermediate tables in dsArre are not returned.
                    dataToReturn.Tables.Add(dt_Arre);
                }
                //医院经济状况   医院欠款情况
                //住院病人欠款
                szSql = "SELECT SUM(INPATIENTCARREARAGESUM) AS INPATIENTCARREARAGESUM "
                               + " FROM " + TableName + " WHERE REGISTERDATETIME>=@StartDate AND REGISTERDATETIME<=@EndDate";
                // Unlike the _QR figure above, this arrears sum covers the caller's full window,
                // rebuilt just before the arrears block.
                data.ExecuteDataset(szSql, parmes, dataToReturn, "INPATIENTCARREARAGESUM");

                // The returned DataSet holds one table per query above plus, for long ranges, the
                // "Arrears" table.
                return dataToReturn;
            }
            catch (Exception e)
            {
                // Every failure, including SQL errors, comes out as LogonException, keeping the
                // original message and the original exception as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);

            }
        }
    }
}
