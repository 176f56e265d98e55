/*
 * Computes hospital quality statistics from front-page records and daily report tables, and loads
 * single front pages with their attached, cost, discharge and patient rows. Every method builds
 * SQL text and a QueryParameterCollection, then runs each statement through the class's data
 * accessor, `data.ExecuteDataset`, into one DataSet. Each result goes under its own table name,
 * and callers read results by those names. Where SQL date functions differ, a switch on
 * `data.DatabaseType` picks the statement text. Any exception is rethrown as a LogonException that
 * carries the original message and the inner exception.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System;
using System.Data;

namespace EntityDAO.His.Common
{
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {
        /// <summary>
        /// Runs roughly forty aggregate queries in a fixed order and returns them all in one
        /// DataSet, one named table per figure. Inpatient counts use whole months from the daily
        /// report table. Front-page figures use discharge dates from the start of StartDate's day
        /// to 23:59:59 on EndDate's day. Diet and companion sums use the report table with bounds
        /// that depend on the database type.
        /// </summary>
        public DataSet TotalData(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string SQL = string.Empty;
                QueryParameterCollection parameters;
                DataSet dsTotalData = new DataSet();
                // Only year and month are bound here, so the day part of both dates is ignored and
                // the range covers whole months. For example, a start in month 11 of year Y and an
                // end in month 2 of year Y+1 include month 12 of Y and month 1 of Y+1. They
                // exclude month 3 of Y+1.
                parameters = new QueryParameterCollection(4);
                parameters.Add("@bDateYear", StartDate.Year);
                parameters.Add("@bDateMonth", StartDate.Month);
                parameters.Add("@eDateYear", EndDate.Year);
                parameters.Add("@eDateMonth", EndDate.Month);
                // tableName is reassigned in both switch branches and used again by the diet
                // queries near the end, so both blocks read the same report table.
                string tableName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";
                switch (data.DatabaseType)
                {
                    // The SqlServer branch reads R_INPATIENTDYNAMICDAILYREPORT and extracts year
                    // and month with TO_CHAR and TO_NUMBER. The default branch reads the EFFECTIVE
                    // daily report and uses YEAR and MONTH.
                    case DatabaseType.SqlServer:
                        {
                            tableName = "R_INPATIENTDYNAMICDAILYREPORT";
                            // The WHERE clause is a lexicographic (year, month) comparison. A row
                            // passes if its year is after the start year, or equals it with month
                            // at or after the start month. It must meet the matching test against
                            // the end year and month.
                            SQL = "SELECT SUM(RI.INHOSCOUNT) FROM " + tableName + "  RI WHERE (TO_NUMBER(TO_CHAR(RI.REGISTERDATETIME,'yyyy'))> @bDateYear OR (TO_NUMBER(TO_CHAR(RI.REGISTERDATETIME,'yyyy'))= @bDateYear AND TO_NUMBER(TO_CHAR(RI.REGISTERDATETIME,'mm'))>= @bDateMonth)) AND (TO_NUMBER(TO_CHAR(RI.REGISTERDATETIME,'yyyy'))< @eDateYear OR (TO_NUMBER(TO_CHAR(RI.REGISTERDATETIME,'yyyy'))= @eDateYear AND TO_NUMBER(TO_CHAR(RI.REGISTERDATETIME,'mm'))<= @eDateMonth))";
                            break;
                        }
                    default:
                        {
                            tableName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";
                            SQL = "SELECT SUM(RI.INHOSCOUNT) FROM " + tableName + "  RI WHERE (YEAR(RI.REGISTERDATETIME)> @bDateYear OR (YEAR(RI.REGISTERDATETIME)= @bDateYear AND MONTH(RI.REGISTERDATETIME)>= @bDateMonth)) AND (YEAR(RI.REGISTERDATETIME)< @eDateYear OR (YEAR(RI.REGISTERDATETIME)= @eDateYear AND MONTH(RI.REGISTERDATETIME)<= @eDateMonth))";
                            break;
                        }
                }
                // SUM over no matching rows yields SQL NULL, not zero, so callers reading
                // ENTERHOSPATIENTTotal must handle a DBNull cell.
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ENTERHOSPATIENTTotal");
                // From here on, front-page queries share these two parameters. @EndDate is rebuilt
                // at 23:59:59 on EndDate's day so discharges during that last day still pass the
                // `<=` test.
                parameters = new QueryParameterCollection(2);
                parameters.Add("@StartDate", StartDate.Date);
                parameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                // Counts every discharge in the range. This count is the base that the other
                // front-page figures can be set against.
                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "OUTHOSALL");
                // Counts only rows whose admission/discharge diagnosis comparison was recorded as
                // either 符合 or 不符合. Blank or other values drop out, which gives the denominator
                // for ACCORDINOUTCountFH.
                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.ACCORDINOUT='符合' OR EPG.ACCORDINOUT='不符合') AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDINOUTAll");
                // Only the day-difference function differs between branches: TRUNC subtraction in
                // the SqlServer case, DAYS subtraction otherwise.
                switch (data.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        {
                            // Counts pages whose diagnosis date is at most 3 days after admission.
                            // Admitted on day d and diagnosed on d+3 gives 3 and is counted, while
                            // d+4 is not. A NULL date makes the comparison unknown and excludes
                            // the row.
                            SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE) - TRUNC(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                            break;
                        }
                    default:
                        {
                            SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=3  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                            break;
                        }
                }
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ThreeDaysDiagnosedCount");
                switch (data.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        {
                            // Same test as the 3-day count with a limit of 7. Every row counted
                            // there also satisfies this one.
                            SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (TRUNC(EPG.INHOSDIAGNOSEDATE) - TRUNC(EPG.ENTERHOSDATE))<=7  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                            break;
                        }
                    default:
                        {
                            SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSID <>' ' AND (DAYS(EPG.INHOSDIAGNOSEDATE) - DAYS(EPG.ENTERHOSDATE))<=7  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                            break;
                        }
                }
                data.ExecuteDataset(SQL, parameters, dsTotalData, "SevenDaysDiagnosedCount");//入院7日内确诊

                SQL = " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.CUT_0  = 'I' AND EPG.CLOSEUP_0 = '甲' )  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "CUT0IsIandCLOSEUP_0IsJIATotal");//手术切口类型为Ⅰ类且愈合类型为甲级总计
                SQL = " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.CUT_0  = 'I'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "CUTALLIsITotal");//手术切口为1

                // Despite the table name, the filter only matches healing grade 丙. Rows with 乙 are
                // not included.
                SQL = " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.CUT_0  = 'I' AND EPG.CLOSEUP_0 = '丙' )  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "CUT0IsIandCLOSEUP_0IsYIorBINGTotal"); //手术切口类型为Ⅰ类且愈合类型为丙级的病例数

                // A page counts as an operation case when its first operation number is not a
                // single space. NULL values fail `<>` and are excluded.
                SQL = " SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE OPSHANDLENO_0 <> ' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "OPSHANDLENO_0_NumberTotal");//手术总人数
                // Sums stored stay lengths for all discharges in range.
                // SICKBEDDAYSTOTALFORLEAVEHOS later sums the same column but also requires a
                // non-blank INHOSID.
                SQL = " SELECT SUM(EPG.INHOSDAYS) AS COUNTER  FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "INHOSDAYSTotal");//总住院日数


                switch (data.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        {
                            // Post-operative stay is discharge date minus first operation date,
                            // summed over operation cases. A row with a NULL operation date adds
                            // NULL, which SUM skips.
                            SQL = " SELECT SUM(TRUNC(EPG.LEAVEHOSDATE) - TRUNC(EPG.OPSDATE_0)) AS DAYSOFAFTEROPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                            break;
                        }
                    default:
                        {
                            SQL = " SELECT SUM(DAYS(EPG.LEAVEHOSDATE) - DAYS(EPG.OPSDATE_0)) AS DAYSOFAFTEROPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                            break;
                        }
                }
                data.ExecuteDataset(SQL, parameters, dsTotalData, "DAYSOFAFTEROPSTotal");//4-1  术后住院总天数

                switch (data.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        {
                            // Pre-operative stay is first operation date minus ENTEROFFICEDATE,
                            // summed over the same operation cases as the post-operative total.
                            SQL = " SELECT SUM (TRUNC(EPG.OPSDATE_0) - TRUNC(EPG.ENTEROFFICEDATE)) AS DAYSOFBEFOREOPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                            break;
                        }
                    default:
                        {
                            SQL = " SELECT SUM (DAYS(EPG.OPSDATE_0) - DAYS(EPG.ENTEROFFICEDATE)) AS DAYSOFBEFOREOPS FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.OPSHANDLENO_0 <> ' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                            break;
                        }
                }
                data.ExecuteDataset(SQL, parameters, dsTotalData, "DAYSOFBEFOREOPSTotal");//4-2 术前住院总天数
                // This count and the next form a denominator/numerator pair for the ACCORDCLIOUT
                // comparison. The same All/CountFH pattern repeats for ACCORDINOUT,
                // ACCORDOPERABEGINEND, ACCORDCLIPATH and ACCORDRADPATH.
                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  (EPG.ACCORDCLIOUT ='符合' OR EPG.ACCORDCLIOUT ='不符合')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDCLIOUTAll");
                // The `<>' '` test is already implied by the equality to 符合. Only rows recorded as
                // 符合 are counted.
                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIOUT <>' ' AND EPG.ACCORDCLIOUT  ='符合' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDCLIOUTCountFH");
                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDINOUT <>' ' AND EPG.ACCORDINOUT='符合' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDINOUTCountFH");//符合的行数

                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.ACCORDOPERABEGINEND = '符合' OR EPG.ACCORDOPERABEGINEND= '不符合')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDOPERABEGINENDAll");

                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDOPERABEGINEND <>' ' AND EPG.ACCORDOPERABEGINEND='符合' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDOPERABEGINENDCountFH");

                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.ACCORDCLIPATH ='符合' OR EPG.ACCORDCLIPATH ='不符合' )  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDCLIPATHAll");

                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDCLIPATH <>' ' AND EPG.ACCORDCLIPATH='符合'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDCLIPATHCountFH");

                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE (EPG.ACCORDRADPATH = '符合' OR EPG.ACCORDRADPATH = '不符合')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDRADPATHAll");

                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.ACCORDRADPATH <>' ' AND EPG.ACCORDRADPATH='符合'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCORDRADPATHCountFH");// 放射诊断结果与病理诊断结果符合的病例数

                // Critical admissions are rows whose INHOSSCENE is either 急 or 危. The result is
                // stored under DyingCountFORLEAVEHOS.
                SQL = "SELECT COUNT(EPG.INHOSID) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急'OR EPG.INHOSSCENE = '危')  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "DyingCountFORLEAVEHOS");//入院时为危重病例数
                // Sums SALVECOUNT over every row with a non-blank INHOSSCENE, not only the 急/危
                // rows used by SUCCESCOUNT_JZ.
                SQL = "SELECT SUM(EPG.SALVECOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "SALVECOUNT");
                // Returns one row with two unnamed aggregate columns, success sum then salvage
                // sum, restricted to 急/危 admissions. Callers must read these columns by position.
                SQL = "SELECT SUM(EPG.SUCCESCOUNT),SUM(EPG.SALVECOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND (EPG.INHOSSCENE = '急'OR EPG.INHOSSCENE = '危') AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "SUCCESCOUNT_JZ");

                // Success total across all non-blank INHOSSCENE rows, matching the scope of the
                // SALVECOUNT sum above.
                SQL = "SELECT SUM(EPG.SUCCESCOUNT) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.INHOSSCENE <>' ' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "SUCCESCOUNT_BF");//抢救成功总人


                // Deaths are counted by DIENO, so a row needs a DIENO that is not a single space
                // and discharge status 死亡.
                SQL = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "LEAVEHOSSCENEDiedCount");
                // The two time-window counts match DIEDDATETIMEOFINHOS exactly against fixed text,
                // so a death stored only as 48小时内 is not in the 24-hour count.
                SQL = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.DIEDDATETIMEOFINHOS ='24小时内' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "Twenty_FourHourDiedCount");
                SQL = "SELECT COUNT(EPG.DIENO) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIENO <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND EPG.DIEDDATETIMEOFINHOS ='48小时内' AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "Forty_EightHourDiedCount");

                // Matches the fixed DIEDCASE text 手术后十日内 with no check on discharge status.
                SQL = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.DIEDCASE ='手术后十日内'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "DIEDCASEIsInTenDaysTotal");//手术后十日内死亡的病例总数

                //住院总费用
                SQL = " SELECT SUM(CHARGEBED+CHARGEWESTMED+CHARGEMIDMED+CHARGECHINESEMED+CHARGEOPS+CHARGENURSE+CHARGERADIA+CHARGEASSAY+CHARGEOXYGEN+CHARGEBLOOD+CHARGEDIAGNOSE+CHARGETREATMENT+CHARGEACCOUCHE+CHARGECHECK+CHARGENARCOSIS+CHARGEBABA+CHARGEACCOMPANYBED+CHARGEOTHER) AS MONEY FROM E_PATHOLOGICALFIRSTPAGE A WHERE  A.LEAVEHOSDATE>=@StartDate AND  A.LEAVEHOSDATE<=@EndDate ";
                // The eighteen charge columns are added per row before summing. A row with any
                // NULL charge gives a NULL row total, and SUM then leaves that row out.
                data.ExecuteDataset(SQL, parameters, dsTotalData, "TOTALCONSUMEMONEY");
                //病人实际占用床日
                SQL = "SELECT SUM(INHOSDAYS) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' ' AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate ";
                // Same aggregate as INHOSDAYSTotal, but rows whose INHOSID is a single space are
                // excluded.
                data.ExecuteDataset(SQL, parameters, dsTotalData, "SICKBEDDAYSTOTALFORLEAVEHOS");//出院病人实际占用床日（天）
                // Counts rows with a seventh ICD-10 code slot that is neither NULL nor an empty
                // string.
                SQL = "SELECT count(inhosid) FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID <>' '  and (ICD_10CODE_7 is not null AND ICD_10CODE_7<>'') AND LEAVEHOSDATE >= @StartDate AND LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ICD_10CODE_7");
                // COUNT of the AUTOPSY column itself, limited to rows equal to 是, so every matched
                // row is counted.
                SQL = "SELECT COUNT(EPG.AUTOPSY) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.AUTOPSY = '是'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "AUTOPSY");

                // These two counts split pages by QUALITYPATHOLOGICAL grade 甲 or 丙. Other grades
                // are not counted.
                SQL = "SELECT COUNT(EPG.QUALITYPATHOLOGICAL) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.QUALITYPATHOLOGICAL = '甲'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "QUALITYPATHOLOGICAL");//病例类型为甲
                SQL = "SELECT COUNT(EPG.QUALITYPATHOLOGICAL) FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE  EPG.QUALITYPATHOLOGICAL = '丙'  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "QUALITYPATHOLOGICAL2");//病例类型为丙

                // Counts pages with a first syndrome entry that is not a single space.
                SQL = "SELECT COUNT(EPG.INHOSID) AS COUNTER FROM E_PATHOLOGICALFIRSTPAGE  EPG WHERE EPG.SYNDROME_0 <> ' '  AND EPG.LEAVEHOSDATE >= @StartDate AND EPG.LEAVEHOSDATE <= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "SYNDROME_0Total");//中医辨证数量

                // Parameters are rebuilt for the report-table queries. SqlServer keeps 23:59:59 on
                // EndDate's day, while the default case binds midnight at the start of EndDate's
                // day. In the default case, a report row stamped later on the end day falls
                // outside the range.
                switch (data.DatabaseType)
                {
                    case DatabaseType.SqlServer:
                        {
                            parameters = new QueryParameterCollection(2);
                            parameters.Add("@StartDate", StartDate.Date);
                            parameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                            break;
                        }
                    default:
                        {
                            parameters = new QueryParameterCollection(2);
                            parameters.Add("@StartDate", StartDate.Date);
                            parameters.Add("@EndDate", EndDate.Date);
                            break;
                        }
                }

                // These three sums use the full REGISTERDATETIME range rather than the year/month
                // test from the first query. They read whichever table tableName was set to by the
                // first switch.
                SQL = "SELECT SUM(RI.TREATMENTDININGCOUNT) FROM " + tableName + "  RI WHERE RI.REGISTERDATETIME>= @StartDate AND RI.REGISTERDATETIME<= @EndDate  ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "TREATMENTDININGCOUNT");//有治疗饮食
                SQL = "SELECT SUM(RI.PATIENTDININGCOUNT) FROM " + tableName + "  RI WHERE RI.REGISTERDATETIME>= @StartDate AND RI.REGISTERDATETIME<= @EndDate ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "PATIENTDININGCOUNT");//病人伙食
                SQL = "SELECT SUM(RI.ACCOMPANYCOUNT) FROM " + tableName + "  RI WHERE RI.REGISTERDATETIME>= @StartDate AND RI.REGISTERDATETIME<= @EndDate  ";
                data.ExecuteDataset(SQL, parameters, dsTotalData, "ACCOMPANYCOUNT");//陪伴人伙食

                // Every table name above is added in this order on success. If any statement
                // throws, no partial DataSet is returned.
                return dsTotalData;
            }
            catch (Exception ex)
            {
                // Any failure, including SQL errors, reaches callers as LogonException with the
                // original exception inside.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns one value: the highest or lowest per-day total of CLINICPERSONTIMETOTAL over the
        /// date range, optionally for one office. iLowOrHigh equal to 1 selects MAX; any other
        /// value selects MIN.
        /// </summary>
        public DataSet LoadDataFromFirstPageWithSomethingForBATJ_yymjzgzbb(int iLowOrHigh, DateTime StartDate, DateTime EndDate, string iOfficeID)
        {
            try
            {
                string SQL = string.Empty;
                QueryParameterCollection parameters;
                DataSet ds = new DataSet();
                parameters = new QueryParameterCollection(3);
                parameters.Add("@StartDate", StartDate);
                // EndDate is pushed to 23:59:59 so report rows from the end day are included.
                // StartDate is bound as given, including its time of day.
                parameters.Add("@EndDate", Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
                // strofficeid is spliced into both statements. It is either empty or an AND clause
                // that binds @OFFICEID, so the parameter is only added when the clause uses it.
                string strofficeid = " ";
                // Only the empty string means all offices. A null iOfficeID takes the else branch
                // and binds an empty string as the office filter.
                if (iOfficeID == "")
                {
                    strofficeid = "";
                }
                else
                {
                    strofficeid = " and OFFICEID=@OFFICEID ";
                    parameters.Add("@OFFICEID", iOfficeID ?? string.Empty);
                }

                if (iLowOrHigh == 1)
                {
                    // The inner query adds up offices per REGISTERDATETIME, skipping zero rows,
                    // and the outer query takes the extreme day. For example, a day where two
                    // offices report 30 and 20 gives 50, and a day with 10 and 0 gives 10. MAX
                    // returns 50 and MIN returns 10.
                    SQL = "SELECT MAX(A.CLINICPERSONTIMETOTAL) FROM ( SELECT REGISTERDATETIME,SUM(CLINICPERSONTIMETOTAL) AS CLINICPERSONTIMETOTAL FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate  AND REGISTERDATETIME <= @EndDate AND CLINICPERSONTIMETOTAL <>0 " + strofficeid + " GROUP BY REGISTERDATETIME)A ";
                }
                else
                {
                    SQL = "SELECT MIN(A.CLINICPERSONTIMETOTAL) FROM ( SELECT REGISTERDATETIME,SUM(CLINICPERSONTIMETOTAL) AS CLINICPERSONTIMETOTAL FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate  AND REGISTERDATETIME <= @EndDate AND CLINICPERSONTIMETOTAL <>0" + strofficeid + " GROUP BY REGISTERDATETIME)A ";
                }

                // With no matching rows, MAX or MIN yields one row holding NULL.
                data.ExecuteDataset(SQL, parameters, ds, "CLINICPERSONTIMETOTAL");
                return ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Loads front pages joined with attached page, cost, discharge and patient data for one
        /// admission ID, or for every ID when inhosid is empty. Results are filtered by
        /// ISPIGEONHOLE, and a second join path is used when the first finds nothing.
        /// </summary>
        public DataSet FindFirstPageManegeByInhosid(string inhosid, int iPigeonhole)
        {
            string SQL = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // @INHOSID is bound even when the empty-ID branch runs. That statement simply does
                // not reference it.
                parameters.Add("@INHOSID", inhosid);
                parameters.Add("@PIGEONHOLE", iPigeonhole);
                // Only string.Empty selects the unfiltered branch. A null inhosid goes to the
                // filtered branch and binds null.
                if (inhosid == string.Empty)
                {
                    // Attached page and cost rows are LEFT JOINed, so pages without them still
                    // appear with NULL columns. The discharge record and patient info are inner
                    // joins, so a page needs a matching H_LEAVEHOS_RECORD for the same admission
                    // count.
                    SQL = "SELECT A.*,EPA.*,EC.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE ";
                    data.ExecuteDataset(SQL, parameters, ds, "E_PATHOLOGICALFIRSTPAGE");

                    // The fallback runs only when the first query returns no rows at all. In the
                    // unfiltered branch, pages lacking a discharge record are not returned
                    // whenever at least one other page has one.
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        // DataSet.Clear removes the rows from every table but keeps the tables.
                        // The retry then fills under the same table name.
                        ds.Clear();
                        SQL = string.Empty;
                        // This fallback matches the admission and balance records on the admission
                        // count (CURRENTINHOSMARK) too, so each front page comes back once.
                        SQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND D.DIAGNOSEID=C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE";
                        data.ExecuteDataset(SQL, parameters, ds, "E_PATHOLOGICALFIRSTPAGE");
                    }
                }
                else
                {
                    // Same joins as the unfiltered query, with the extra A.INHOSID filter. Several
                    // admission counts for one ID can return several rows.
                    SQL = "SELECT A.*,EPA.*,EC.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK  left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE ";
                    data.ExecuteDataset(SQL, parameters, ds, "E_PATHOLOGICALFIRSTPAGE");
                    // When the discharge record path finds nothing for this ID, the balance plus
                    // admission record path is tried. The caller receives whichever result the
                    // last executed query produced.
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        ds.Clear();
                        SQL = string.Empty;
                        SQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND D.DIAGNOSEID=C.DIAGNOSEID AND A.INHOSID=@INHOSID AND A.ISPIGEONHOLE =@PIGEONHOLE";
                        data.ExecuteDataset(SQL, parameters, ds, "E_PATHOLOGICALFIRSTPAGE");
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same two-step lookup as the admission-ID version, keyed on CASEID instead. It has no
        /// branch for an empty ID, so an empty caseid is matched literally.
        /// </summary>
        public DataSet FindFirstPageManegeByCaseid(string caseid, int iPigeonhole)
        {
            string SQL = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@CASEID", caseid);
                parameters.Add("@PIGEONHOLE", iPigeonhole);
                SQL = "SELECT A.*,EPA.*,EC.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.CASEID=@CASEID AND A.CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE AND A.ISPIGEONHOLE =@PIGEONHOLE";
                data.ExecuteDataset(SQL, parameters, ds, "E_PATHOLOGICALFIRSTPAGE");

                // The fallback join through H_BALANCE_RECORD and H_INHOS_RECORD runs only when the
                // discharge record join returns zero rows.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    ds.Clear();
                    SQL = string.Empty;
                    SQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND D.DIAGNOSEID=C.DIAGNOSEID AND A.CASEID=@CASEID AND A.ISPIGEONHOLE =@PIGEONHOLE";
                    data.ExecuteDataset(SQL, parameters, ds, "E_PATHOLOGICALFIRSTPAGE");
                }
                return ds;
            }
            catch (Exception ex)
            {
                // Errors from either query are rethrown as LogonException with the original
                // exception kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
