/*
 * Builds a department's quality statistics by running a fixed series of aggregate SQL queries, one
 * per figure, through this.data. TotalData_Office binds one parameter collection and reuses it for
 * every query. That collection holds the office ID, the start and end year and month, and the
 * start and end instants. Each query fills its own named table in a single DataSet, which is
 * returned whole, so callers read each figure by its table name. Where date arithmetic differs, a
 * switch on the database type picks an Oracle form or a default form of the same query, and any
 * failure is rethrown as a LogonException.
 */
namespace EntityDAO.His.Common
{
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System;
    using System.Data;

    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {

        /// <summary>
        /// Returns one DataSet whose tables each hold one aggregate for officeID. Most figures
        /// cover first-page records whose discharge office is officeID and whose discharge date
        /// falls between midnight of StartDate and the last second of EndDate's day, while the
        /// first figure covers whole calendar months. Queries run in sequence on the same DataSet,
        /// so a failure part-way stops the rest.
        /// </summary>
        public DataSet TotalData_Office(string officeID, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string cmdText = string.Empty;
                // Every query below reuses these seven parameters, so renaming one means updating
                // each statement that refers to it.
                QueryParameterCollection paramData = new QueryParameterCollection(7);
                paramData.Add("@OfficeID", officeID);
                // Year and month are bound separately so the first query can compare
                // year*100+month keys: year 1, month 12 gives 112 and year 2, month 1 gives 201,
                // so the order holds across a year boundary because a month never exceeds 12.
                paramData.Add("@bDateYear", StartDate.Year);
                paramData.Add("@bDateMonth", StartDate.Month);
                paramData.Add("@eDateYear", EndDate.Year);
                paramData.Add("@eDateMonth", EndDate.Month);
                // Date drops the time of day, so the range starts at midnight of the start day
                // even if StartDate carries a time.
                paramData.Add("@StartDate", StartDate.Date);
                // Formatting EndDate with a 23:59:59 time and parsing it back makes the upper
                // bound cover the whole end day, so records discharged late on that day still pass
                // the <= comparisons.
                paramData.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                DataSet dataSet = new DataSet();
                string tablename = "";
                // Oracle gets TO_CHAR-based month keys and one table name; any other database type
                // falls to the default branch, which builds the key with YEAR and MONTH and reads
                // a different table.
                switch (this.data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        tablename = "R_INPATIENTDYNAMICDAILYREPORT";
                        // The yyyymm key is compared with the bound keys, so the day parts are
                        // ignored: any day in StartDate's month through any day in EndDate's month
                        // counts. SUM yields NULL rather than zero when no row matches.
                        cmdText = "SELECT SUM(RI.INHOSCOUNT) FROM " + tablename + "  RI WHERE TO_NUMBER(TO_CHAR(RI.REGISTERDATETIME,'yyyymm'))>= (@bDateYear * 100 + @bDateMonth) AND TO_NUMBER(TO_CHAR(RI.REGISTERDATETIME,'yyyymm'))<= (@eDateYear * 100 + @eDateMonth) AND OFFICEID = @OfficeID";
                        break;

                    default:
                        tablename = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";
                        cmdText = "SELECT SUM(RI.INHOSCOUNT) FROM " + tablename + "  RI WHERE (YEAR(RI.REGISTERDATETIME) * 100 + MONTH(RI.REGISTERDATETIME))>= (@bDateYear * 100 + @bDateMonth) AND (YEAR(RI.REGISTERDATETIME) * 100 + MONTH(RI.REGISTERDATETIME))<= (@eDateYear * 100 + @eDateMonth) AND OFFICEID = @OfficeID";
                        break;
                }
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ENTERHOSPATIENTTotal");
                // Counts every first-page record discharged from the office in the range; the
                // later counts on this table add conditions to this same office and date filter.
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "OUTHOSALL");
                // A single space marks an empty field, and the <> ' ' test drops it; NULL values
                // also fail the comparison under SQL rules, so only records holding some
                // ACCORDINOUT value are counted.
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDINOUT <>' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDINOUTAll");
                // TRUNC strips the time in Oracle, so a patient entering at 23:00 on day d and
                // diagnosed at 01:00 on day d+3 gives 3 and is counted within three days.
                switch (this.data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE)-TRUNC(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;

                    default:
                        cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;
                }
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ThreeDaysDiagnosedCount");
                switch (this.data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // Same as the three-day query with a limit of 7, so every record counted
                        // there is also counted here.
                        cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE)-TRUNC(EPG.ENTERHOSDATE))<=7  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;

                    default:
                        cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=7  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;
                }
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "SevenDaysDiagnosedCount");
                // Counts records where any of operation slots 0 to 3 pairs a CUT value of 'I' with
                // the '甲' CLOSEUP value in that same slot; a record matching in several slots is
                // still counted once, because COUNT runs over rows.
                cmdText = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE ((EPG.CUT_0  = 'I' AND EPG.CLOSEUP_0 = '甲' ) OR (EPG.CUT_1  = 'I' AND EPG.CLOSEUP_1 = '甲') OR (EPG.CUT_2  = 'I' AND EPG.CLOSEUP_2 = '甲') OR (EPG.CUT_3  = 'I' AND EPG.CLOSEUP_3 = '甲' ) ) AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "CUT0IsIandCLOSEUP_0IsJIATotal");
                // Counts records with 'I' in any of the four CUT slots, so the previous count is a
                // subset of this one.
                cmdText = " SELECT COUNT (EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.CUT_0  = 'I' OR EPG.CUT_1  = 'I' OR EPG.CUT_2  = 'I' OR EPG.CUT_3  = 'I') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "CUTALLIsITotal");
                // Only slot 0 is checked here, for 'I' paired with either of two other CLOSEUP
                // values.
                cmdText = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.CUT_0  = 'I' AND (EPG.CLOSEUP_0 = '乙' OR EPG.CLOSEUP_0 = '丙') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "CUT0IsIandCLOSEUP_0IsYIorBINGTotal");
                // Counts records that have both an operation number and a CUT value in slot 0.
                cmdText = " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE OPSHANDLENO_0 <> ' ' AND cut_0 <> ' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "OPSHANDLENO_0_NumberTotal");
                // Sums the stored INHOSDAYS over all discharged records; SUM returns NULL, not 0,
                // when nothing matches, so readers of this table can meet a DBNull.
                cmdText = " SELECT SUM(EPG.INHOSDAYS) AS COUNTER  FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "INHOSDAYSTotal");
                // For each record with a slot-0 operation number, this takes the whole days from
                // the slot-0 operation date to discharge and sums them across records.
                switch (this.data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        cmdText = " SELECT SUM(TRUNC(EPG.LEAVEHOSDATE) - TRUNC(EPG.OPSDATE_0)) AS DAYSOFAFTEROPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;

                    default:
                        cmdText = " SELECT SUM(DAYS(EPG.LEAVEHOSDATE) - DAYS(EPG.OPSDATE_0)) AS DAYSOFAFTEROPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;
                }
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "DAYSOFAFTEROPSTotal");
                // Pre-operation days are built the same way, from office entry to the slot-0
                // operation date.
                switch (this.data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        cmdText = " SELECT SUM (TRUNC(EPG.OPSDATE_0) - TRUNC(EPG.ENTEROFFICEDATE)) AS DAYSOFBEFOREOPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;

                    default:
                        // This branch subtracts DAYS values, so the result is a whole-day
                        // difference as in the Oracle form.
                        cmdText = " SELECT SUM (DAYS(EPG.OPSDATE_0) - DAYS(EPG.ENTEROFFICEDATE)) AS DAYSOFBEFOREOPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                        break;
                }
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "DAYSOFBEFOREOPSTotal");
                // Each ACCORD pair that follows first counts records with a non-blank value, then
                // the subset equal to the '符合' literal, so both counts share one filter and the
                // second never exceeds the first.
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIOUT <>' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDCLIOUTAll");
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIOUT <>' ' AND EPG.ACCORDCLIOUT  ='符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDCLIOUTCountFH");
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDINOUT <>' ' AND EPG.ACCORDINOUT='符合'  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDINOUTCountFH");
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDOPERABEGINEND <>' '  AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDOPERABEGINENDAll");
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDOPERABEGINEND <>' ' AND EPG.ACCORDOPERABEGINEND='符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDOPERABEGINENDCountFH");
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIPATH <>' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDCLIPATHAll");
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIPATH <>' ' AND EPG.ACCORDCLIPATH='符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDCLIPATHCountFH");
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDRADPATH <>' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDRADPATHAll");
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDRADPATH <>' ' AND EPG.ACCORDRADPATH='符合' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "ACCORDRADPATHCountFH");
                // Counts records whose INHOSSCENE equals either of two literals.
                cmdText = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急'OR EPG.INHOSSCENE = '危') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "DyingCountFORLEAVEHOS");
                // SALVECOUNT is summed over every record with a non-blank INHOSSCENE, not only the
                // two literals used above.
                cmdText = "SELECT SUM(EPG.SALVECOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "SALVECOUNT");
                // COUNT over SUCCESCOUNT counts rows with a non-NULL SUCCESCOUNT under the
                // two-literal filter, while the next query sums the SUCCESCOUNT values over all
                // records with a non-blank INHOSSCENE.
                cmdText = "SELECT COUNT(EPG.SUCCESCOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急'OR EPG.INHOSSCENE = '危') AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "SUCCESCOUNT_JZ");
                cmdText = "SELECT SUM(EPG.SUCCESCOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "SUCCESCOUNT_BF");
                // Death counts need a DIENO value and the death literal in the first LEAVEHOSSCENE
                // slot; the next two narrow this by an exact DIEDDATETIMEOFINHOS text, so a record
                // falls into at most one of them.
                cmdText = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "LEAVEHOSSCENEDiedCount");
                cmdText = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.DIEDDATETIMEOFINHOS ='24小时内' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "Twenty_FourHourDiedCount");
                cmdText = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.DIEDDATETIMEOFINHOS ='48小时内' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "Forty_EightHourDiedCount");
                // Matched on an exact DIEDCASE text alone, without the DIENO or LEAVEHOSSCENE_0
                // checks used by the death counts above.
                cmdText = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIEDCASE ='手术后十日内' AND EPG.LEAVEOFFICEID  = @OfficeID AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "DIEDCASEIsInTenDaysTotal");
                // Spending comes from H_LEAVEHOS_RECORD, filtered on INHOSOFFICEID and
                // LEAVEHOSTRANSACTDATE rather than on the first-page discharge fields, so it can
                // cover other records than the remaining figures.
                cmdText = " SELECT SUM(A.TOTALCONSUMEMONEY) AS MONEY FROM H_LEAVEHOS_RECORD A WHERE A.INHOSOFFICEID = @OfficeID AND  A.LEAVEHOSTRANSACTDATE>=@StartDate AND  A.LEAVEHOSTRANSACTDATE<=@EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "TOTALCONSUMEMONEY");
                // The same INHOSDAYS sum as INHOSDAYSTotal, limited to rows with a non-blank
                // INHOSID.
                cmdText = "SELECT SUM(INHOSDAYS) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' ' AND LEAVEOFFICEID = @OfficeID AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate ";
                this.data.ExecuteDataset(cmdText, paramData, dataSet, "SICKBEDDAYSTOTALFORLEAVEHOS");
                return dataSet;
            }
            catch (Exception exception)
            {
                // Whatever the failure, the caller sees a LogonException with the original message
                // and the original exception as its inner exception, and the partly filled DataSet
                // is never returned.
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
