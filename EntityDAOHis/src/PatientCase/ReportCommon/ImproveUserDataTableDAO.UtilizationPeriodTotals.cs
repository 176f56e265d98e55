/*
 * Reads a fixed series of stored report figures and clinic-work totals for one report period and
 * returns them together in a single DataSet. The one method first turns reportType and M_Q_A into
 * one or two quarter numbers. It then builds a parameter collection once and reuses it for every
 * query, changing only the @FIELDID value between queries against R_IMPROVEUSERDATATABLE. Each
 * field query applies the same report, year and quarter filter, and its result table is named
 * FIELD_n, where n is the field id plus 154. Four date-range totals from R_DAILYREPORTOFCLINICWORK
 * run between the last two field queries, and any failure is rethrown as a LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.PatientCase.ReportCommon
{
    public partial class ImproveUserDataTableDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Returns a DataSet with one result table per query, each named after the column alias it
        /// selects: FIELD_247 to FIELD_255, FIELD_257 to FIELD_282, then CLINICPERSONTIMETOTAL,
        /// EMERGENCIESPERSONTIMETOTAL, OTHEREXAMINE, CLINICWORKDAYS and FIELD_285. Callers
        /// therefore look results up by table name, not by position. reportType 1 filters by one
        /// quarter and reportType 2 by a pair of quarters. Any other reportType appends no quarter
        /// clause, so the field queries then cover the whole year. StartDate and EndDate feed only
        /// the clinic-work totals and, for reportType 1, the month filter of fields 127 and 128.
        /// </summary>
        public DataSet ComputQ_HA_A_Date_Report_BATJ_WT_yywsyjfjszqk(string reportId, int reportType, int year, int M_Q_A, DateTime StartDate, DateTime EndDate)
        {

            // Primary quarter number bound to @REPORTKIND_QUARTER. It stays -1 when reportType is
            // neither 1 nor 2, and no query reads it then because no quarter clause is appended.
            int reportKind_Quarter = -1;
            // Second quarter, used only by the reportType 2 clause. With reportType 1 it stays -1
            // and is bound but never referenced by the query text.
            int reportKind_Quarter2 = -1;
            // Starts at -1 only so that @FIELDID has a value when the collection is built. Each
            // field query overwrites it before running.
            int fieldId = -1;
            // For reportType 1, M_Q_A is taken directly as the quarter, so M_Q_A = 3 gives
            // REPORTKIND_QUARTER = 3. The value is used as given; one that matches no stored
            // quarter makes the field sums come back NULL.
            if (reportType == 1)
            { reportKind_Quarter = M_Q_A; }
            else if (reportType == 2)
            {
                // For reportType 2, only the value 13 selects quarters 1 and 2. Every other M_Q_A,
                // such as 14 or even 0, selects quarters 3 and 4.
                if (M_Q_A == 13)
                {
                    // Both quarters are matched through the OR clause, so each field total adds
                    // the records of the two quarters. For example, 40 stored for quarter 1 plus
                    // 35 for quarter 2 gives 75.
                    reportKind_Quarter = 1;
                    reportKind_Quarter2 = 2;
                }
                else
                {
                    reportKind_Quarter = 3;
                    reportKind_Quarter2 = 4;
                }
            }

            // Only the database work sits inside the try; the quarter mapping above is plain
            // integer assignment.
            try
            {
                // A single DataSet that every ExecuteDataset call below receives along with a
                // table name, so all results accumulate here.
                DataSet returnValue = new DataSet();

                // Nine parameters are registered once and shared by all queries. Each query text
                // names only the ones it needs; the clinic-work queries, for example, use just
                // @StartDate and @EndDate.
                QueryParameterCollection queryParameters = new QueryParameterCollection(9);
                // @REPORTID and @REPORTKIND_ANNUAL restrict every field query to one report and
                // one year. The clinic-work queries do not use them.
                queryParameters.Add("@REPORTID", reportId);
                queryParameters.Add("@FIELDID", fieldId);
                queryParameters.Add("@REPORTKIND_ANNUAL", year);
                queryParameters.Add("@REPORTKIND_QUARTER", reportKind_Quarter);
                queryParameters.Add("@REPORTKIND_QUARTER2", reportKind_Quarter2);
                // StartDate and EndDate are bound as given. If StartDate is later than EndDate, no
                // row falls in range, so the clinic-work sums come back NULL and the count comes
                // back 0.
                queryParameters.Add("@StartDate", StartDate);
                queryParameters.Add("@EndDate", EndDate);
                // @EndDateYear and @EndDateMonth are split out of EndDate for the month filter of
                // fields 127 and 128. For example, EndDate 2023-06-30 gives 2023 and 6.
                queryParameters.Add("@EndDateYear", EndDate.Year);
                queryParameters.Add("@EndDateMonth", EndDate.Month);

                // commandText is rebuilt from scratch before each query, but queryParameters
                // carries over. The only state passed from one query to the next is therefore the
                // current @FIELDID value.
                string commandText = string.Empty;
                // Field 93 is read first; its alias is 93 + 154 = 247.
                fieldId = 93;
                // Setting Value on the existing entry changes what the next query binds. A query
                // moved above its own assignment would run with the previous field id.
                queryParameters["@FIELDID"].Value = fieldId;

                // Unlike every later field query, this one selects FIELDIDRESULT without SUM. It
                // returns one row per matching record: none if nothing is stored, and for
                // reportType 2 possibly one row for each of the two quarters.
                commandText = @"SELECT FIELDIDRESULT AS FIELD_247 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                // The appended clauses start with a tab so they stay separated from
                // @REPORTKIND_ANNUAL. Without that whitespace the statement would read
                // "@REPORTKIND_ANNUALAND" and fail to parse.
                if (reportType == 1)
                {
                    // For reportType 1, only the single quarter taken from M_Q_A is matched.
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    // The OR pair is wrapped in parentheses because AND binds tighter than OR.
                    // Without them, any row of the second quarter would match regardless of
                    // report, field and year.
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                // Runs the query and stores its rows in returnValue under the table name
                // FIELD_247, which matches the column alias.
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_247");
                // Fields 94 to 101 sum FIELDIDRESULT after converting each value with INT, so
                // their totals are whole numbers. Field 94 maps to FIELD_248.
                fieldId = 94;
                queryParameters["@FIELDID"].Value = fieldId;

                // SUM returns one row even when no record matches, and that row holds NULL rather
                // than 0, so a caller reading FIELD_248 must handle a null value. A stored value
                // that INT cannot convert makes the database raise an error, which the catch below
                // rewraps.
                commandText = @"SELECT SUM(INT(FIELDIDRESULT)) AS FIELD_248 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_248");
                fieldId = 95;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(INT(FIELDIDRESULT)) AS FIELD_249 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                // Field 95 becomes FIELD_249 (95 + 154), with the same integer sum and period
                // filter as field 94.
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_249");
                fieldId = 96;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(INT(FIELDIDRESULT)) AS FIELD_250 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_250");
                fieldId = 97;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(INT(FIELDIDRESULT)) AS FIELD_251 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_251");
                fieldId = 98;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(INT(FIELDIDRESULT)) AS FIELD_252 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_252");
                fieldId = 99;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(INT(FIELDIDRESULT)) AS FIELD_253 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_253");
                fieldId = 100;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(INT(FIELDIDRESULT)) AS FIELD_254 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_254");
                fieldId = 101;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(INT(FIELDIDRESULT)) AS FIELD_255 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_255");
                // After field 101 (FIELD_255) the sequence moves to field 103, so no FIELD_256
                // table is produced; field 103 maps to FIELD_257.
                fieldId = 103;
                queryParameters["@FIELDID"].Value = fieldId;

                // From field 103 on, values are converted with decimal instead of INT, so
                // fractional parts are kept in the total. For example, stored values 1.5 and 2.25
                // in the chosen quarters sum to 3.75.
                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_257 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                // Field 104 becomes FIELD_258 and keeps the decimal conversion.
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_257");
                fieldId = 104;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_258 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_258");
                fieldId = 105;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_259 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_259");
                fieldId = 106;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_260 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_260");
                fieldId = 107;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_261 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_261");
                fieldId = 108;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_262 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_262");
                // Fields 103 to 126 all follow this shape, with only the field id and alias
                // changing, and the alias is always the field id plus 154; here 109 gives
                // FIELD_263.
                fieldId = 109;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_263 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_263");
                fieldId = 110;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_264 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_264");
                fieldId = 111;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_265 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_265");
                fieldId = 112;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_266 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_266");
                fieldId = 113;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_267 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_267");
                fieldId = 114;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_268 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_268");
                fieldId = 115;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_269 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_269");
                fieldId = 116;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_270 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_270");
                fieldId = 117;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_271 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_271");
                fieldId = 118;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_272 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_272");
                fieldId = 119;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_273 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                // Field 119 maps to FIELD_273, and its period filter is the same quarter clause as
                // the earlier fields.
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_273");
                fieldId = 120;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_274 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_274");
                fieldId = 121;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_275 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_275");
                fieldId = 122;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_276 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_276");
                fieldId = 123;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_277 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_277");
                fieldId = 124;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_278 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_278");
                fieldId = 125;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_279 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_279");
                fieldId = 126;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_280 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_280");
                // Fields 127 and 128 differ for reportType 1: they filter by the month and year of
                // EndDate instead of by quarter.
                fieldId = 127;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_281 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    // The two year conditions apply together, so rows match only when year equals
                    // EndDate.Year. For example, year 2023 with EndDate 2023-06-30 reads month 6
                    // of 2023, while year 2022 with the same EndDate matches nothing and the sum
                    // is NULL. reportType 2 keeps the usual quarter pair.
                    commandText += "	AND REPORTKIND_MONTH = @EndDateMonth and REPORTKIND_ANNUAL = @EndDateYear";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_281");
                fieldId = 128;
                queryParameters["@FIELDID"].Value = fieldId;

                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_282 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    // The same month filter as field 127 applies here, so for reportType 1
                    // FIELD_282 covers only the month of EndDate, not a whole quarter.
                    commandText += "	AND REPORTKIND_MONTH = @EndDateMonth and REPORTKIND_ANNUAL = @EndDateYear";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_282");
                
                // The clinic-work totals ignore reportId, year and quarter and select rows whose
                // REGISTERDATETIME lies between StartDate and EndDate, both ends inclusive. If the
                // column carries a time of day, an EndDate at midnight admits only the rows
                // stamped exactly at that instant of the last day.
                commandText = @"SELECT SUM(CLINICPERSONTIMETOTAL) AS CLINICPERSONTIMETOTAL FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "CLINICPERSONTIMETOTAL");
                // The emergency total uses the same inclusive range as the clinic total, so both
                // are drawn from the same set of registration rows.
                commandText = @"SELECT SUM(EMERGENCIESPERSONTIMETOTAL) AS EMERGENCIESPERSONTIMETOTAL FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "EMERGENCIESPERSONTIMETOTAL");
                // COUNT counts the rows where OTHEREXAMINE is not NULL rather than adding up its
                // values. It returns 0, not NULL, when no row is in range.
                commandText = @"SELECT COUNT(OTHEREXAMINE) AS OTHEREXAMINE FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "OTHEREXAMINE");
                // CLINICWORKDAYS is summed over the same range; like the other SUMs, it comes back
                // NULL when no row falls between the dates.
                commandText = @"SELECT SUM(CLINICWORKDAYS) AS CLINICWORKDAYS FROM R_DAILYREPORTOFCLINICWORK  WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "CLINICWORKDAYS");

                // Fields 129 and 130 are not read here. Field 131 maps to FIELD_285 (131 + 154) and
                // uses the ordinary quarter filter again, unlike 127 and 128 above.
                fieldId = 131;
                queryParameters["@FIELDID"].Value = fieldId;

                // Field 131 uses the decimal conversion, like fields 103 to 128.
                commandText = @"SELECT SUM(decimal(FIELDIDRESULT)) AS FIELD_285 FROM R_IMPROVEUSERDATATABLE WHERE REPORTID=@REPORTID AND FIELDID = @FIELDID AND REPORTKIND_ANNUAL = @REPORTKIND_ANNUAL";
                if (reportType == 1)
                {
                    commandText += "	AND REPORTKIND_QUARTER = @REPORTKIND_QUARTER";
                }
                else if (reportType == 2)
                {
                    commandText += "	AND (REPORTKIND_QUARTER = @REPORTKIND_QUARTER OR REPORTKIND_QUARTER = @REPORTKIND_QUARTER2) ";
                }

                // FIELD_285 is the last table added before the DataSet is returned.
                this.data.ExecuteDataset(commandText, queryParameters, returnValue, "FIELD_285");
                

                // A period with no matching records shows up as a NULL sum, or for FIELD_247 as a
                // table with no rows.
                return returnValue;
            }
            catch (Exception exception)
            {
                // Any exception from binding parameters or running a query is rewrapped as
                // LogonException, with the original kept as the inner exception and its message
                // copied unchanged. Callers catching by type therefore see LogonException even for
                // SQL or conversion errors.
                throw new LogonException(exception.Message, exception);
            }
        }

    }
}
