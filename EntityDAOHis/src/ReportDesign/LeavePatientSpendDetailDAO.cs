/*
 * Reads the data for discharged-patient spending reports from the hospital database through an
 * injected IDataAccess. The lookup methods each run one query for a single stay, keyed by INHOSID
 * plus a stay number. They turn the last row read into a date, string or decimal and wrap any
 * failure in a LogonException. The report methods build one SQL text, bind its named parameters
 * and return the filled DataSet, leaving exceptions to the caller. Where a method takes MidMark,
 * the value 1 matches stays by INHOSTIMES and, in the reports, adds rows tied to H_BALANCE_RECORD;
 * the per-office reports return rows for every stay whose admitting office matches.
 */
using System;
using System.Data;

using Sylatro.Data;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// A caller builds one instance with an IDataAccess and may then call the methods in any order,
    /// because no method relies on another having run first. The only state kept between calls is
    /// the accessor and the reader field. In the lookups, the stay number is an int appended to the
    /// SQL text and only inhosid is bound. The report methods bind every value, the stay number
    /// included, through QueryParameterCollection.
    /// </summary>
    public class LeavePatientSpendDetailDAO
    {
        /// <summary>
        /// This accessor is set only by the constructor, and every method executes its SQL through
        /// it, so all queries share whatever it is configured to connect to.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Each lookup method assigns this reader, reads it to the end, then closes and disposes it
        /// before returning normally. The report methods never touch it, so it only ever holds the
        /// reader of the lookup that ran most recently.
        /// </summary>
        private IDataReader reader;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LeavePatientSpendDetailDAO(IDataAccess data)
        {
            // The accessor is stored without a null check. A null accessor only fails at the first
            // ExecuteDataset call: lookups then rethrow the NullReferenceException as a
            // LogonException, and report methods let it escape as is.
            this.data = data;
        }

        /// <summary>
        /// 获取入院日期
        /// </summary>
        public DateTime GetInHosDate(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            // The method starts at DateTime.MinValue. That is what the caller gets when the
            // non-aggregate query, chosen for any MidMark other than 1, finds no matching record
            // and the loop below never runs.
            DateTime Result = new DateTime();
            string sql = string.Empty;
            // With MidMark == 1 the method takes the earliest ENTERHOSDATE over every leave record
            // sharing that INHOSTIMES value, so several records for one stay collapse to one row.
            // For example, records entered on day 3 and day 10 give day 3. Any other MidMark,
            // including 0 or negative values, reads ENTERHOSDATE from the records whose
            // CURRENTINHOSMARK equals the number.
            if (MidMark == 1)
            {
              // The stay number is an int and goes straight into the text without quoting. Only
              // the INHOSID placeholder below is a bound parameter.
              sql = "SELECT MIN(ENTERHOSDATE) as ENTERHOSDATE FROM H_LEAVEHOS_RECORD  WHERE INHOSID=:INHOSID and INHOSTIMES = " + CURRENTINHOSMARK;
            }
            else
            {
                sql = "SELECT ENTERHOSDATE FROM H_LEAVEHOS_RECORD  WHERE INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            }
            QueryParameterCollection parms = new QueryParameterCollection();
            // A null inhosid is bound as the empty string, so the query then matches only records
            // whose INHOSID is empty instead of binding a null.
            parms.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parms, ds);
                // The reader walks the DataSet that ExecuteDataset has already filled in memory,
                // so reading it runs no further query.
                reader = ds.CreateDataReader();
                // When several rows come back, each one overwrites Result and the last row read
                // wins. The MIN query returns a single row even when no record matches.
                while (reader.Read())
                {
                    // The value is turned into text and parsed back with the current culture. A
                    // NULL date, such as MIN over no matching records, becomes the empty string,
                    // which Convert.ToDateTime rejects with a FormatException.
                    Result = Convert.ToDateTime(reader["ENTERHOSDATE"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception e)
            {
                // Every failure is rethrown as a LogonException carrying the original message,
                // with the original exception kept as its inner exception. This covers a failed
                // query, an unparsable date and a null accessor.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            return Result;
		}

        /// <summary>
        /// 获取离院日期
        /// </summary>
        public DateTime GetLeaveHosDate(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            // The method starts at DateTime.MinValue, which the caller receives when the
            // per-record query finds no matching leave record.
            DateTime Result = new DateTime();
            string sql = string.Empty;
            // With MidMark == 1 the method takes the latest LEAVEHOSDATE among the records sharing
            // the INHOSTIMES value. For example, records leaving on day 5 and day 12 give day 12.
            // Any other MidMark reads the date from records whose CURRENTINHOSMARK equals the
            // number.
            if (MidMark == 1)
            {
                sql = "SELECT MAX(A.LEAVEHOSDATE) as LEAVEHOSDATE FROM H_LEAVEHOS_RECORD A WHERE A.INHOSID=:INHOSID and INHOSTIMES = " + CURRENTINHOSMARK;
            }
            else
            {
                sql = "SELECT A.LEAVEHOSDATE FROM H_LEAVEHOS_RECORD A WHERE A.INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            }
            QueryParameterCollection parms = new QueryParameterCollection();
            // As in GetInHosDate, a null inhosid is replaced by the empty string before it is
            // bound.
            parms.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parms, ds);
                reader = ds.CreateDataReader();
                // If several records match in the non-aggregate branch, the date of the last row
                // read is returned.
                while (reader.Read())
                {
                    // A record with no discharge date, or MAX over no records, yields an empty
                    // string. Convert.ToDateTime then fails on it and the catch below turns that
                    // into a LogonException.
                    Result = Convert.ToDateTime(reader["LEAVEHOSDATE"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception e)
            {
                // Errors are wrapped the same way as in the other lookups, so callers only need to
                // catch LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            return Result;
        }

        /// <summary>
        /// 获取病人姓名
        /// </summary>
        public string GetPatientName(string inhosid, int CURRENTINHOSMARK)
        {
            // The name stays empty when no leave record for the stay joins to a T_PATIENT_INFO
            // row.
            string Result = "";
            // The leave record is joined to T_PATIENT_INFO on DIAGNOSEID to get the name. There is
            // no MidMark switch here: the filter is always CURRENTINHOSMARK equal to the stay
            // number.
            string  sql = "SELECT B.PATIENTNAME FROM H_LEAVEHOS_RECORD  A, T_PATIENT_INFO B WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            QueryParameterCollection parms = new QueryParameterCollection();
            // A null inhosid is bound as the empty string, which keeps the parameter collection
            // free of null values.
            parms.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parms, ds);
                reader = ds.CreateDataReader();
                // With several matching records, the name from the last row read is kept.
                while (reader.Read())
                {
                    // Trim removes padding around the stored text. A NULL name becomes the empty
                    // string here rather than throwing, unlike the date and money lookups, which
                    // parse the text.
                    Result = reader["PATIENTNAME"].ToString().Trim();
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception e)
            {
                // Failures are rethrown as LogonException with the original exception attached.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            return Result;
        }

        /// <summary>
        /// 获取床位号
        /// </summary>
        public string GetBedID(string inhosid, int CURRENTINHOSMARK)
        {
            // The bed number is returned as trimmed text and is empty when no leave record
            // matches.
            string Result = "";
            // OFFICEBEDID is read straight from H_LEAVEHOS_RECORD, filtered by CURRENTINHOSMARK,
            // with no join and no MidMark switch.
            string sql = "SELECT A.OFFICEBEDID FROM H_LEAVEHOS_RECORD  A WHERE A.INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parms, ds);
                reader = ds.CreateDataReader();
                // When more than one record matches, the bed of the last row read is returned.
                while (reader.Read())
                {
                    // A NULL bed gives the empty string rather than an exception.
                    Result = reader["OFFICEBEDID"].ToString().Trim();
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception e)
            {
                // The only path out with an error is this LogonException wrapper.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            return Result;
        }

        /// <summary>
        /// 获取付费方式
        /// </summary>
        public string GetFeeType(string inhosid, int CURRENTINHOSMARK)
        {
            // The result is empty when no admission record joins to a charge kind.
            string Result = "";
            // Unlike the other lookups, this one reads H_INHOS_RECORD instead of
            // H_LEAVEHOS_RECORD. It turns FeeTypeid into the CHARGEKIND text by joining
            // S_CHARGE_KIND on CHARGEKINDID.
            string sql = "SELECT CHARGEKIND  FROM H_INHOS_RECORD A, S_CHARGE_KIND B WHERE A.FeeTypeid=B.CHARGEKINDID AND A.INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            QueryParameterCollection parms = new QueryParameterCollection();
            // A null inhosid is bound as the empty string, the same as in every lookup.
            parms.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parms, ds);
                reader = ds.CreateDataReader();
                while (reader.Read())
                {
                    // The text of the last matching row is kept, trimmed, and a NULL becomes the
                    // empty string.
                    Result = reader["CHARGEKIND"].ToString().Trim();
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception e)
            {
                // Query errors are rethrown as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            return Result;
        }

        /// <summary>
        /// 获取预交金
        /// </summary>
        public decimal GetAdvance(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            // The result starts at 0, but both branches use SUM, which returns one row even when
            // nothing matches, so the loop always runs.
            decimal Result = new decimal(0);
            string sql = string.Empty;
            // With MidMark == 1, ADVANCEMONEY is summed over all records with that INHOSTIMES. For
            // example, two records of 500 and 300 give 800. Other MidMark values sum over records
            // whose CURRENTINHOSMARK equals the number.
            if (MidMark == 1)
            {
                sql = "SELECT SUM(A.ADVANCEMONEY) AS ADVANCEMONEY  FROM H_LEAVEHOS_RECORD  A  WHERE A.INHOSID=:INHOSID and INHOSTIMES = " + CURRENTINHOSMARK;
            }
            else
            {
                sql = "SELECT sum(A.AdvanceMoney) as AdvanceMoney  FROM H_LEAVEHOS_RECORD  A  WHERE A.INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            }
            QueryParameterCollection parms = new QueryParameterCollection();
            // The inhosid is bound the same way as in the other lookups, with null turned into the
            // empty string.
            parms.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parms, ds);
                reader = ds.CreateDataReader();
                while (reader.Read())
                {
                    // SUM over no matching records is NULL, which reaches Convert.ToDecimal as an
                    // empty string and throws a FormatException, wrapped in a LogonException
                    // below. The column is looked up as AdvanceMoney, while the MidMark == 1
                    // branch aliases it ADVANCEMONEY.
                    Result = Convert.ToDecimal(reader["AdvanceMoney"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception e)
            {
                // Parse and query failures both end up as a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            return Result;
        }

        /// <summary>
        /// 获取总费用
        /// </summary>
        public decimal GetTotalMoney(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            // As in GetAdvance, the SUM makes the loop run once, so the 0 starting value is always
            // replaced or an exception is thrown.
            decimal Result = new decimal(0);
            string sql = string.Empty;
            // Both branches sum TOTALCONSUMEMONEY; they differ only in filtering on INHOSTIMES or
            // on CURRENTINHOSMARK. For example, two records with totals 1200 and 800 give 2000.
            if (MidMark == 1)
            {
                sql = "SELECT sum(A.TOTALCONSUMEMONEY) as TOTALCONSUMEMONEY  FROM H_LEAVEHOS_RECORD  A  WHERE A.INHOSID=:INHOSID and INHOSTIMES = " + CURRENTINHOSMARK;               
            }
            else
            {
                sql = "SELECT sum(A.TOTALCONSUMEMONEY) as TOTALCONSUMEMONEY  FROM H_LEAVEHOS_RECORD  A  WHERE A.INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;               
            }
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parms, ds);
                reader = ds.CreateDataReader();
                while (reader.Read())
                {
                    // A NULL sum, when nothing matches, cannot be parsed as a decimal and causes a
                    // FormatException, rethrown as a LogonException.
                    Result = Convert.ToDecimal(reader["TOTALCONSUMEMONEY"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception e)
            {
                // The lookup fails only through this LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            return Result;
        }

        /// <summary>
        /// 获取入院科室
        /// </summary>
        public string GetInHosOffice(string inhosid, int CURRENTINHOSMARK)
        {
            // The office name is empty when no leave record joins to a T_OFFICE row.
            string Result = "";
            // The admitting office is resolved by joining T_OFFICE on INHOSOFFICEID, filtered by
            // CURRENTINHOSMARK only.
            string sql = "SELECT C.office FROM H_LEAVEHOS_RECORD  A,T_OFFICE C WHERE A.INHOSID=:INHOSID and C.officeid = A.INHOSOFFICEID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parms, ds);
                reader = ds.CreateDataReader();
                while (reader.Read())
                {
                    // The name from the last row read is trimmed, and a NULL name becomes the
                    // empty string.
                    Result = reader["office"].ToString().Trim();
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception e)
            {
                // Errors are rethrown as LogonException, the same as in every lookup.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            return Result;
        }
        #region //详细费用单(按类别)
        /// <summary>
        /// 详细费用单(按类别)
        /// </summary>
        public DataSet GetGRTFMXINZERO(string inhosid, int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // This method builds the itemized fee list for one stay. It keeps detail rows whose
            // OCCURDATE lies between StartTime and EndTime; BETWEEN includes both ends, so a row
            // at exactly EndTime counts. It drops rows whose ACCOUNTSTYPE is '划价'. Rows with
            // CANCELMARK = 0 are listed one by one, and rows with any other CANCELMARK are merged
            // per charge item.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // With MidMark == 1 four selects are joined with UNION ALL. The first two are the
            // CANCELMARK branches over details tied to leave records whose INHOSTIMES equals the
            // stay number. The last two are the same branches over details of this INHOSID whose
            // stay has an H_BALANCE_RECORD with OPERATETYPE = 3 and MIDACCOUNTMARK = 1, whatever
            // its stay number. A detail found by both halves appears in both.
            if (MidMark == 1)
            {
                sql = " SELECT INVOICEITEM,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,OFFICE,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY " +
                    " FROM " +
                    " (SELECT B.INHOSID , B.DETAILACCOUNTID,INVOICEITEM,  A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE,H_LEAVEHOS_RECORD " +
                    " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE <> '划价' " +
                    " AND CANCELMARK =0 AND T_CHECK_TYPE.CHECKID = B.MEDICARETYPE AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                    " UNION ALL " +
                    " SELECT B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,CURRENT TIMESTAMP AS OPERATEDATE,CURRENT TIMESTAMP AS OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY" +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE,H_LEAVEHOS_RECORD " +
                    " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE <> '划价' " +
                    " AND CANCELMARK <> 0 AND T_CHECK_TYPE.CHECKID = B.MEDICARETYPE AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                    " GROUP BY B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,T_CHECK_TYPE.CHECKTYPE,B.ACCOUNTSTYPE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO " +                          
                    " UNION ALL " +
                    " SELECT B.INHOSID , B.DETAILACCOUNTID,INVOICEITEM,  A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,H_BALANCE_RECORD,T_CHECK_TYPE,T_OFFICE " +
                    " WHERE B.INHOSID=:INHOSID2 AND (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE <> '划价' " +
                    " AND CANCELMARK = 0 AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 " +
                    " AND T_CHECK_TYPE.CHECKID = B.MEDICARETYPE AND B.EXECOFFICEID = T_OFFICE.OFFICEID " +
                    " UNION ALL " +
                    " SELECT B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,CURRENT TIMESTAMP AS OPERATEDATE,CURRENT TIMESTAMP AS OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY" +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,H_BALANCE_RECORD,T_CHECK_TYPE,T_OFFICE " +
                    " WHERE B.INHOSID=:INHOSID2 AND (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE <> '划价' " +
                    " AND CANCELMARK <> 0 AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 " +
                    " AND T_CHECK_TYPE.CHECKID = B.MEDICARETYPE AND B.EXECOFFICEID = T_OFFICE.OFFICEID " +
                    " GROUP BY B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,T_CHECK_TYPE.CHECKTYPE,B.ACCOUNTSTYPE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO " +  
                    " )T ";
            }
            else
            {
                // Other MidMark values run only the two CANCELMARK branches, filtered on the
                // details' own CURRENTINHOSMARK, with no balance-record half. For example, two
                // CANCELMARK <> 0 rows with the same DETAILACCOUNTID, item, price and office,
                // AMOUNT 2 and -2, and MONEY 20 and -20 become one row with AMOUNT 0 and MONEY 0.
                // That row carries the current time in OPERATEDATE and OCCURDATE.
                sql = " SELECT invoiceitem,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                    " (SELECT B.INHOSID , B.DETAILACCOUNTID,invoiceitem,  A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSType,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY" +
                    " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE " +
                    " WHERE B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价' " +
                    " AND CANCELMARK =0 and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and B.execofficeid = T_OFFICE.officeid " +
                    " UNION all " +
                    " SELECT B.INHOSID , B.DETAILACCOUNTID ,invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSType,current TIMESTAMP as OPERATEDATE,current TIMESTAMP as OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY" +
                    " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE " +
                    " WHERE B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价' " +
                    " AND CANCELMARK <> 0 and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and B.execofficeid = T_OFFICE.officeid " +
                    " GROUP BY B.INHOSID , B.DETAILACCOUNTID ,invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,T_CHECK_TYPE.CHECKTYPE,B.ACCOUNTSType,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO )T";
            }
             // Parameters are matched to placeholders by name, so every name used by the branch
             // chosen above must be added here.
             QueryParameterCollection parms = new QueryParameterCollection();
             // This test must agree with the one that picked the SQL; the two MidMark == 1 paths
             // go together.
             if (MidMark == 1)
             {
                 parms.Add(":INHOSID", inhosid);
                 parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                 parms.Add(":StartTime", StartTime);
                 parms.Add(":EndTime", EndTime);
                 // The balance-record selects use their own placeholder names, which are bound to
                 // the same inhosid and window. Without these three, the MidMark == 1 text would
                 // have placeholders with no value.
                 parms.Add(":INHOSID2", inhosid);
                 parms.Add(":StartTime2", StartTime);
                 parms.Add(":EndTime2", EndTime);
             }
             else
             {
                 parms.Add(":INHOSID", inhosid);
                 parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                 parms.Add(":StartTime", StartTime);
                 parms.Add(":EndTime", EndTime);

             }
              // There is no try/catch, so a failing query reaches the caller as the exception the
              // data layer raises, unlike the lookups. The DataSet is returned just as
              // ExecuteDataset filled it.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }

        /// <summary>
        /// 获取详细费用单(按类别,费用明细不为0)
        /// </summary>
        public DataSet GetGRTFMXNOTZERO(string inhosid, int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // This method uses the same tables and window as GetGRTFMXINZERO but without the
            // CANCELMARK split. Every matching non-'划价' detail row is returned on its own, with
            // its own OPERATEDATE and OCCURDATE, so nothing is summed.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // With MidMark == 1 the leave-record half and the H_BALANCE_RECORD half are joined
            // with UNION ALL. Neither half groups, so a detail matched by both halves is listed
            // once for each match.
            if (MidMark == 1)
            {
               sql = " SELECT INVOICEITEM ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,OFFICE,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY " +
                " FROM " + 
                " ( SELECT INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE,H_LEAVEHOS_RECORD " +
                " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE <> '划价' " +
                " AND T_CHECK_TYPE.CHECKID = B.MEDICARETYPE AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                " UNION ALL " +
                " SELECT INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,H_BALANCE_RECORD,T_CHECK_TYPE,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID2 AND (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE <> '划价' " +
                " AND T_CHECK_TYPE.CHECKID = B.MEDICARETYPE AND B.EXECOFFICEID = T_OFFICE.OFFICEID " +
                " AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1)T ";
            }
            else
             {
              // Other MidMark values select directly from the joined tables, with no derived
              // table. The column names come out the same as in the MidMark == 1 branch, so one
              // report layout reads both.
              sql = " SELECT invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSType,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY "  +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID " +
                " and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价' and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and B.execofficeid = T_OFFICE.officeid ";
            }
            // The placeholder names follow the same scheme as in GetGRTFMXINZERO, so the binding
            // below is identical.
            QueryParameterCollection parms = new QueryParameterCollection();
            if (MidMark == 1)
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // These values feed only the balance-record half of the MidMark == 1 text.
                parms.Add(":INHOSID2", inhosid);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
            }
            else
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);

            }
            // The rows are returned without an ORDER BY, so their order is whatever the database
            // produces.
            data.ExecuteDataset(sql, parms, ds);
            return ds;
        }
        #endregion

        #region //详细费用单(按类别)(按费用类型进行汇总)
        /// <summary>
        /// 获取详细费用单(按类别)(按费用类型进行汇总)
        /// </summary>
        public DataSet GetGRTFMXHZ(string inhosid, int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // This method builds the summed fee list for one stay. Only CANCELMARK = 0 rows that
            // are not '划价' are used. The outer GROUP BY adds up AMOUNT, MONEY and DISCOUNTDEFRAY
            // over rows that agree on every other output column, both dates included.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // For example, two rows for one item at price 5 with equal OPERATEDATE and OCCURDATE,
            // AMOUNT 1 and 3, and MONEY 5 and 15 become one row with AMOUNT 4 and MONEY 20. A
            // third such row with a different OCCURDATE stays separate. The inner INHOSID and
            // DETAILACCOUNTID are not among the grouping columns, so matching rows from the leave
            // half and the balance half merge too.
            if (MidMark == 1)
            {
                sql = " SELECT INVOICEITEM,CHARGEITEM,UNIT,UNITPRICE,SUM(AMOUNT) AS AMOUNT ,SUM(MONEY) AS MONEY,ESPECIALCHECK,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,OFFICE,UNITENAME,SUMMARY,CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY " +
                " FROM (" +
                " SELECT B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE,H_LEAVEHOS_RECORD " +
                " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID " +
                " AND B.ACCOUNTSTYPE <> '划价' AND CANCELMARK =0 AND T_CHECK_TYPE.CHECKID = B.MEDICARETYPE AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                " UNION ALL " +
                " SELECT B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,H_BALANCE_RECORD,T_CHECK_TYPE,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID2 AND (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID " +
                " AND B.ACCOUNTSTYPE <> '划价' AND CANCELMARK = 0 AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND T_CHECK_TYPE.CHECKID = B.MEDICARETYPE AND B.EXECOFFICEID = T_OFFICE.OFFICEID)T " +
                " GROUP BY INVOICEITEM,CHARGEITEM,UNIT,UNITPRICE,ESPECIALCHECK,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,OFFICE,UNITENAME,SUMMARY,CODENO ";
            }
            else
            {
                // Other MidMark values group the single CURRENTINHOSMARK-filtered select in the
                // same way, so there is no balance-record half.
                sql = "SELECT invoiceitem,CHARGEITEM,UNIT,UNITPRICE,SUM(AMOUNT) AS AMOUNT ,SUM(MONEY) AS MONEY,ESPECIALCHECK,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY FROM ( " +
                " SELECT B.INHOSID , B.DETAILACCOUNTID ,invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSType,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid " +
                " AND B.ACCOUNTSTYPE <> '划价' and CANCELMARK =0 and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and B.execofficeid = T_OFFICE.officeid) T " +
                " GROUP BY invoiceitem,CHARGEITEM,UNIT,UNITPRICE,ESPECIALCHECK,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO ";
            }
            // As in the other per-stay reports, the parameters must match the branch chosen above.
            QueryParameterCollection parms = new QueryParameterCollection();
            if (MidMark == 1)
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // These bind the balance-record half's placeholders, which exist only in the
                // MidMark == 1 text.
                parms.Add(":INHOSID2", inhosid);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);

            }
            else
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
            }
            // Exceptions from the query are not caught here.
            data.ExecuteDataset(sql, parms, ds);
            return ds;
        }
        #endregion

        #region //详细费用单(药品按类别,费用明细为0)
        /// <summary>
        /// 获取详细费用单(药品按类别,费用明细为0)
        /// </summary>
        public DataSet GetGRYPMXINZERO(string inhosid, int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // This method builds the drug list for one stay from H_LEAVEHOSLEECHDOM_RECORD. A
            // record links to T_CODEX_DETAIL through LEECHDOMDETAILNO and on to T_CODEX through
            // LEECHDOMNO. The drug class appears as LEECHDOMCLASS and again as SUMMARY, the drug
            // number as CODENO, and the storeroom's office name as OFFICE.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // With MidMark == 1 the leave-record half matches records through leave records whose
            // INHOSTIMES equals the stay number. The balance half then matches records of this
            // INHOSID whose stay has an H_BALANCE_RECORD with OPERATETYPE = 3 and MIDACCOUNTMARK =
            // 1.
            if (MidMark == 1)
            {
                // The drug list filters on OPERATEDATE and copies it into OCCURDATE, so the report
                // columns match the fee list. LEECHDOMSTATE plays the part CANCELMARK plays for
                // fees: rows with state 0 are listed one by one, and all others are summed per
                // drug, price, class, operate date, storeroom and drug number. All branches are
                // joined with UNION ALL, so identical rows are kept.
                sql = " SELECT LEECHDOMCLASS,LEECHDOMNAME,UNIT,UNITPRICE,AMOUNT,MONEY,MEDICARETYPE,OPERATEDATE,OCCURDATE,OFFICE,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO,DISCOUNTDEFRAY " +
                " FROM" +
                " ( SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE AS OCCURDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO AS CODENO,DISCOUNTDEFRAY " +
                " FROM " +
                " H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE,H_LEAVEHOS_RECORD " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                " AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                " AND LEECHDOMSTATE = 0 AND T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE " +
                " AND B.STOREROOMID = T_OFFICE.OFFICEID " +
                " UNION ALL " +
                " SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,CURRENT TIMESTAMP AS OPERATEDATE,CURRENT TIMESTAMP AS OCCURDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO AS CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY " +
                " FROM " +
                " H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A ,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE,H_LEAVEHOS_RECORD " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                " AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                " AND LEECHDOMSTATE <> 0 AND T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE " +
                " AND B.STOREROOMID = T_OFFICE.OFFICEID " +
                " GROUP BY  A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,T_MEDICARE_CLASS.MEDICARECLASS,B.OPERATEDATE,T_OFFICE.OFFICE  ,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,B.LEECHDOMNO " +
                " UNION ALL " +
                " SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE AS OCCURDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO AS CODENO,DISCOUNTDEFRAY " +
                " FROM " +
                " H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,H_BALANCE_RECORD,T_MEDICARE_CLASS,T_OFFICE " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND B.INHOSID=:INHOSID2 AND A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                " AND (B.OPERATEDATE BETWEEN :StartTime2 AND :EndTime2) AND LEECHDOMSTATE = 0 " +
                " AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 " +
                " AND T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE " +
                " AND B.STOREROOMID = T_OFFICE.OFFICEID " +
                " UNION ALL " +
                " SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,CURRENT TIMESTAMP AS OPERATEDATE,CURRENT TIMESTAMP AS OCCURDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO AS CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY " +
                " FROM " +
                " H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A ,T_CODEX_DETAIL,H_BALANCE_RECORD,T_MEDICARE_CLASS,T_OFFICE " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND B.INHOSID=:INHOSID2 AND A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                " AND (B.OPERATEDATE BETWEEN :StartTime2 AND :EndTime2) AND LEECHDOMSTATE <> 0 " +
                " AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 " +
                " AND T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE " +
                " AND B.STOREROOMID = T_OFFICE.OFFICEID " +
                " GROUP BY  A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,T_MEDICARE_CLASS.MEDICARECLASS,B.OPERATEDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,B.LEECHDOMNO)T ";
            }
            else
            {
                // Other MidMark values keep only the two LEECHDOMSTATE branches, filtered on the
                // records' own CURRENTINHOSMARK. For example, records with LEECHDOMSTATE 1 for one
                // drug, price, office and OPERATEDATE, with AMOUNT 3 and -1, give one row with
                // AMOUNT 2, stamped with the current time.
                sql = " SELECT LEECHDOMCLASS,LEECHDOMNAME,UNIT,UNITPRICE,AMOUNT,MONEY,MEDICAREType,OPERATEDATE,OCCURDATE,office,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO,DISCOUNTDEFRAY FROM( " +
                " SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS as MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO,DISCOUNTDEFRAY " +
                " FROM  H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo AND B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                " AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) AND LEECHDOMSTATE = 0 and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE and B.STOREROOMID = T_OFFICE.officeid " +                
                " UNION all " +
                " SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_MEDICARE_CLASS.MEDICARECLASS as MEDICARETYPE,current TIMESTAMP as OPERATEDATE,current TIMESTAMP as OCCURDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY " +
                " FROM  H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A ,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo AND B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                " AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) AND LEECHDOMSTATE <> 0 and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE and B.STOREROOMID = T_OFFICE.officeid " +
                " GROUP BY  A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,T_MEDICARE_CLASS.MEDICARECLASS,B.OPERATEDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,B.LEECHDOMNO)T ";
              }
            // The same placeholder names as the fee reports are used here, but the window applies
            // to OPERATEDATE rather than OCCURDATE.
            QueryParameterCollection parms = new QueryParameterCollection();
            if (MidMark == 1)
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // This second set is read only by the balance-record half, which exists only in
                // the MidMark == 1 SQL.
                parms.Add(":INHOSID2", inhosid);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
            }
            else
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
            }
            // Query failures propagate to the caller unwrapped.
            data.ExecuteDataset(sql, parms, ds);
            return ds;
        }

        /// <summary>
        /// 获取详细费用单(药品按类别,费用明细不为0)
        /// </summary>
        public DataSet GetGRYPMXNOTZERO(string inhosid, int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // This method returns drug records for one stay whose OPERATEDATE lies in the window.
            // There is no LEECHDOMSTATE filter and no grouping, so each record comes back as
            // stored, with OPERATEDATE repeated as OCCURDATE.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // With MidMark == 1 the leave-record half and the H_BALANCE_RECORD half are joined
            // with UNION ALL. A record reachable both ways shows up once for each path.
            if (MidMark == 1)
            {
                sql = " SELECT LEECHDOMCLASS,LEECHDOMNAME,UNIT,UNITPRICE,AMOUNT,MONEY,MEDICARETYPE,OPERATEDATE,OCCURDATE,OFFICE,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO,DISCOUNTDEFRAY " +
                " FROM " +
                " ( SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE AS OCCURDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO AS CODENO,DISCOUNTDEFRAY " +
                " FROM " +
                " H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE,H_LEAVEHOS_RECORD " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark " +
                " AND A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) AND T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE " +
                " AND B.STOREROOMID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                " UNION ALL " +
                " SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE AS OCCURDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO AS CODENO,DISCOUNTDEFRAY " +
                " FROM " +
                " H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,H_BALANCE_RECORD,T_MEDICARE_CLASS,T_OFFICE" +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND B.INHOSID=:INHOSID2 " +
                " AND A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND (B.OPERATEDATE BETWEEN :StartTime2 AND :EndTime2) " +
                " AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 " +
                " AND B.STOREROOMID = T_OFFICE.OFFICEID " +
                " AND T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE)T ";
            }
            else
             {
              // Other MidMark values select directly from the joined drug tables for the records
              // whose CURRENTINHOSMARK equals the stay number.
              sql = "SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS as MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,LEECHDOMCLASS,B.LEECHDOMNO as CODENO,DISCOUNTDEFRAY " +
                " FROM  H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo AND B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark " +
                " and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE " +
                " and B.STOREROOMID = T_OFFICE.officeid ";
            }
            // The placeholders here match those of the other per-stay drug reports, so the binding
            // is the same.
            QueryParameterCollection parms = new QueryParameterCollection();
            if (MidMark == 1)
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // These values serve only the balance-record half of the MidMark == 1 query.
                parms.Add(":INHOSID2", inhosid);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
            }
            else
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
            }
            // The DataSet is returned unsorted and without any exception handling.
            data.ExecuteDataset(sql, parms, ds);
            return ds;
        }
        #endregion

        #region //详细费用单(药品按类别,费用明细为0进行汇总)
        /// <summary>
        /// 获取详细费用单(药品按类别,费用明细为0进行汇总)
        /// </summary>
        public DataSet GetGRYPMXHZ(string inhosid, int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // This method builds the summed drug list. Only LEECHDOMSTATE = 0 records are used.
            // Rows agreeing on drug, price, class, office, codes, drug number and OPERATEDATE are
            // merged, and their AMOUNT, MONEY and DISCOUNTDEFRAY are added; OCCURDATE is the same
            // OPERATEDATE, so it splits nothing further.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // With MidMark == 1 the leave half and the balance half are grouped together in the
            // outer select. For example, two records of one drug with the same OPERATEDATE and
            // AMOUNT 2 each, one from each half, give one row with AMOUNT 4.
            if (MidMark == 1)
            {
                sql = " SELECT LEECHDOMCLASS,LEECHDOMNAME,UNIT,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY,MEDICARETYPE,OPERATEDATE,OCCURDATE,OFFICE,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY " +
                " FROM" +
                " ( SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE AS OCCURDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO AS CODENO,DISCOUNTDEFRAY " +
                " FROM " +
                " H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A ,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE,H_LEAVEHOS_RECORD " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                " AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) AND LEECHDOMSTATE = 0 AND T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                " AND B.STOREROOMID = T_OFFICE.OFFICEID " +
                " UNION ALL " +
                " SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE AS OCCURDATE,T_OFFICE.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,A.LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO AS CODENO,DISCOUNTDEFRAY " +
                " FROM " +
                " H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A ,T_CODEX_DETAIL ,H_BALANCE_RECORD,T_MEDICARE_CLASS,T_OFFICE " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND B.INHOSID=:INHOSID2 " +
                " AND A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND (B.OPERATEDATE BETWEEN :StartTime2 AND :EndTime2) AND LEECHDOMSTATE = 0 " +
                " AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 " +
                " AND B.STOREROOMID = T_OFFICE.OFFICEID " +
                " AND T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE)T " +
                " GROUP BY LEECHDOMCLASS,LEECHDOMNAME,UNIT,UNITPRICE,MEDICARETYPE,OPERATEDATE,OCCURDATE,OFFICE,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO ";
             }
            else
            {
               // Other MidMark values group only the CURRENTINHOSMARK-filtered records, with the
               // same grouping columns as above.
               sql = " SELECT LEECHDOMCLASS,LEECHDOMNAME,UNIT,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY,MEDICAREType,OPERATEDATE,OCCURDATE,office,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY FROM( " +
                " SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS as MEDICARETYPE,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO,DISCOUNTDEFRAY " +
                " FROM  H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A ,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE " +
                " WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo AND B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " +
                " AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) and LEECHDOMSTATE = 0 and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE and B.STOREROOMID = T_OFFICE.officeid)T " +
                " GROUP BY LEECHDOMCLASS,LEECHDOMNAME,UNIT,UNITPRICE,MEDICAREType,OPERATEDATE,OCCURDATE,office,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO ";
             }
          // The two parameter sets below line up with the two SQL branches chosen by MidMark.
          QueryParameterCollection parms = new QueryParameterCollection();
            if (MidMark == 1)
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // These are read only by the balance-record half of the MidMark == 1 query.
                parms.Add(":INHOSID2", inhosid);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
            }
            else
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
            }
            // Errors from ExecuteDataset reach the caller unchanged.
            data.ExecuteDataset(sql, parms, ds);
            return ds;
        }
        #endregion

        #region //详细费用单(非药品按类别,费用明细为0)
        /// <summary>
        /// 获取详细费用单(非药品按类别,费用明细为0)
        /// </summary>
        public DataSet GetGRYPNOTMXINZERO(string inhosid,int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // This method is the counterpart of GetGRTFMXINZERO for detail rows whose ACCOUNTSTYPE
            // is '划价', the rows the fee list leaves out. It does not join T_CHECK_TYPE, so there
            // is no ESPECIALCHECK column and rows are kept even when their MEDICARETYPE has no
            // T_CHECK_TYPE entry.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // With MidMark == 1 the method uses the same four-part UNION ALL as the fee list: two
            // CANCELMARK branches over the leave-record stay, then two over stays with an
            // OPERATETYPE 3, MIDACCOUNTMARK 1 balance record.
            if (MidMark == 1)
            {
                sql = " SELECT INVOICEITEM,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,OFFICE,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY " +
                    " FROM " + 
                    " (SELECT B.INHOSID , B.DETAILACCOUNTID,INVOICEITEM,  A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,T_OFFICE,H_LEAVEHOS_RECORD" +
                    " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE = '划价' " +
                    " AND CANCELMARK =0 AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                    " UNION ALL " +
                    " SELECT B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,B.ACCOUNTSTYPE,CURRENT TIMESTAMP AS OPERATEDATE,CURRENT TIMESTAMP AS OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,T_OFFICE,H_LEAVEHOS_RECORD " +
                    " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE = '划价' " +
                    " AND CANCELMARK <> 0 AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                    " GROUP BY B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.ACCOUNTSTYPE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO  " +
                    " UNION ALL " +
                    " SELECT B.INHOSID , B.DETAILACCOUNTID,INVOICEITEM,  A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,H_BALANCE_RECORD,T_OFFICE " +
                    " WHERE B.INHOSID=:INHOSID2 AND (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE = '划价' " +
                    " AND CANCELMARK = 0 AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 " +
                    " AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND B.EXECOFFICEID = T_OFFICE.OFFICEID " +
                    " UNION ALL " +
                    " SELECT B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,B.ACCOUNTSTYPE,CURRENT TIMESTAMP AS OPERATEDATE,CURRENT TIMESTAMP AS OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,H_BALANCE_RECORD,T_OFFICE" +
                    " WHERE B.INHOSID=:INHOSID2 AND (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE = '划价' " +
                    " AND CANCELMARK <> 0 AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 " +
                    " AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND B.EXECOFFICEID = T_OFFICE.OFFICEID " +
                    " GROUP BY B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.ACCOUNTSTYPE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO " +
                    " )T ";
            }
            else
             {
             // Other MidMark values keep only the two CANCELMARK branches for the given
             // CURRENTINHOSMARK. For example, two CANCELMARK <> 0 rows with one DETAILACCOUNTID,
             // item and office, AMOUNT 1 and 1, and MONEY 8 and 8 become one row with AMOUNT 2 and
             // MONEY 16, dated at the current time.
             sql = " SELECT invoiceitem,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                " (SELECT B.INHOSID , B.DETAILACCOUNTID,invoiceitem,  A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSType,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY" +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_INHOSINVOICEITEM,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID  " +
                " and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价' AND CANCELMARK =0 and B.execofficeid = T_OFFICE.officeid " +
                " UNION all " +
                " SELECT B.INHOSID , B.DETAILACCOUNTID ,invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,B.ACCOUNTSType,current TIMESTAMP as OPERATEDATE,current TIMESTAMP as OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY" +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_INHOSINVOICEITEM,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID  " +
                " and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价' AND CANCELMARK <> 0 and B.execofficeid = T_OFFICE.officeid " +
                " GROUP BY B.INHOSID , B.DETAILACCOUNTID ,invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.ACCOUNTSType,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO )T";
            }
            // The binding follows the same pattern as the fee list, with one set for each
            // placeholder family in the SQL.
            QueryParameterCollection parms = new QueryParameterCollection();
            if (MidMark == 1)
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // This second set exists only for the balance-record selects of the MidMark == 1
                // text.
                parms.Add(":INHOSID2", inhosid);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
            }
            else
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
            }
              // The query is not wrapped in any error handling, so failures surface to the caller.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }

        /// <summary>
        /// 获取详细费用单(非药品按类别,费用明细不为0)
        /// </summary>
        public DataSet GetGRYPNOTMXNOTZERO(string inhosid, int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // This method returns the '划价' detail rows one by one, with no CANCELMARK filter and
            // no grouping. It mirrors GetGRTFMXNOTZERO without the T_CHECK_TYPE join.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // With MidMark == 1 both halves are joined with UNION ALL, so a detail reachable
            // through the leave record and through the balance record is listed for each path.
            if (MidMark == 1)
            {
                sql = " SELECT INVOICEITEM ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,OFFICE,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY " +
                    " FROM " +
                    " ( SELECT INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,T_OFFICE,H_LEAVEHOS_RECORD " +
                    " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE = '划价' " +
                    " AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                    " UNION ALL " +
                    " SELECT INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                    " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,H_BALANCE_RECORD,T_OFFICE " +
                    " WHERE B.INHOSID=:INHOSID2 AND (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID AND B.ACCOUNTSTYPE = '划价' " +
                    " AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " +
                    " AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 )T ";
            }
            else
            {
               // Other MidMark values read the joined tables directly for the details'
               // CURRENTINHOSMARK, giving the same column names as the MidMark == 1 branch.
               sql = " SELECT invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSType,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY "  +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A ,T_INHOSINVOICEITEM,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID " +
                " and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价' and B.execofficeid = T_OFFICE.officeid ";
            }
            // The placeholder names match the per-stay fee reports, so callers pass the same
            // arguments.
            QueryParameterCollection parms = new QueryParameterCollection();
            if (MidMark == 1)
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // These are bound only for the MidMark == 1 SQL, whose second half uses these
                // names.
                parms.Add(":INHOSID2", inhosid);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
            }
            else
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);

            }
            // The filled DataSet is returned as is.
            data.ExecuteDataset(sql, parms, ds);
            return ds;
        }
        #endregion

        #region //详细费用单(非药品按类别,费用明细为0进行汇总)
        /// <summary>
        /// 获取详细费用单(非药品按类别,费用明细为0进行汇总)
        /// </summary>
        public DataSet GetGRYPNOTMXHZ(string inhosid, int CURRENTINHOSMARK, DateTime StartTime,DateTime EndTime, int MidMark)
        {
            // This method builds the summed '划价' list for one stay. Only CANCELMARK = 0 rows are
            // used, and rows that agree on every output column except the three money and amount
            // columns are merged by the outer GROUP BY.
            DataSet ds = new DataSet();
            string sql = string.Empty;
            // With MidMark == 1 the leave-record half and the balance-record half feed one
            // grouping. Identical rows from both halves, same item, price, office and both dates,
            // add up into a single row.
            if (MidMark == 1)
            {
                sql = " SELECT INVOICEITEM,CHARGEITEM,UNIT,UNITPRICE,SUM(AMOUNT) AS AMOUNT ,SUM(MONEY) AS MONEY,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,OFFICE,UNITENAME,SUMMARY,CODENO,SUM(DISCOUNTDEFRAY) AS DISCOUNTDEFRAY " +
                " FROM (" +
                " SELECT B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,T_OFFICE,H_LEAVEHOS_RECORD " +
                " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSTIMES=:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID " +
                " AND B.ACCOUNTSTYPE = '划价' AND CANCELMARK =0 AND B.EXECOFFICEID = T_OFFICE.OFFICEID AND B.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                " UNION ALL " +
                " SELECT B.INHOSID , B.DETAILACCOUNTID ,INVOICEITEM ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.OFFICE,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_INHOSINVOICEITEM,H_BALANCE_RECORD,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID2 AND (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND B.ITEMID=A.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = A.INHOSINVOICEID " +
                " AND B.ACCOUNTSTYPE = '划价' AND CANCELMARK = 0 AND B.INHOSID = H_BALANCE_RECORD.INHOSID AND B.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 " +
                " AND B.EXECOFFICEID = T_OFFICE.OFFICEID " +
                " )T " +
                " GROUP BY INVOICEITEM,CHARGEITEM,UNIT,UNITPRICE,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,OFFICE,UNITENAME,SUMMARY,CODENO ";
            }
            else
            {
                 // Other MidMark values group only the CURRENTINHOSMARK-filtered rows. For
                 // example, AMOUNT 2 and 5 at price 3 with equal dates give AMOUNT 7 and MONEY 21.
                 sql = " SELECT invoiceitem,CHARGEITEM,UNIT,UNITPRICE,SUM(AMOUNT) AS AMOUNT ,SUM(MONEY) AS MONEY,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY FROM ( " +
                " SELECT B.INHOSID , B.DETAILACCOUNTID ,invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSType,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_INHOSINVOICEITEM,T_OFFICE " +
                " WHERE B.INHOSID=:INHOSID and CURRENTINHOSMARK =:currentinhosmark AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid " +
                " AND B.ACCOUNTSTYPE = '划价' and CANCELMARK =0 and B.execofficeid = T_OFFICE.officeid) as T " +
                " GROUP BY invoiceitem,CHARGEITEM,UNIT,UNITPRICE,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO ";
            }
               // The parameter sets below must stay in step with the two SQL texts above.
               QueryParameterCollection parms = new QueryParameterCollection();
            if (MidMark == 1)
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                // These values serve the balance-record half only.
                parms.Add(":INHOSID2", inhosid);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
            }
            else
            {
                parms.Add(":INHOSID", inhosid);
                parms.Add(":currentinhosmark", CURRENTINHOSMARK);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
            }
            // Exceptions are left to the caller, the same as in the other report methods.
            data.ExecuteDataset(sql, parms, ds);
            return ds;
        }
        #endregion

        #region //科室-转出-明细单(费用按类别,费用明细为0)
        /// <summary>
        /// 获取科室-转出-明细单(费用按类别,费用明细为0)
        /// </summary>
        public DataSet GetKSTFMXINZERO(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            // This method builds the per-office fee list. For every leave record whose
            // INHOSOFFICEID equals inhosoffice, it lists that stay's non-'划价' details with
            // OCCURDATE in the window, matched on both INHOSID and CURRENTINHOSMARK. Each row
            // repeats the stay's header columns, such as dates, patient name, admitting office,
            // bed, charge kind, advance and total, so a report can break by patient.
            DataSet ds = new DataSet();
            // The first select lists CANCELMARK = 0 rows one by one and reports OPERATEDATE under
            // the OCCURDATE name. The second merges CANCELMARK <> 0 rows per stay, detail account,
            // item, price and OPERATEDATE, and stamps them with sysdate. The unaliased T_OFFICE
            // supplies the admitting office name as INHOSOFFICE.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY,Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                " (SELECT B.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSType,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,t.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H ,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE T " +
                " WHERE H.INHOSOFFICEID=:InHosOffice1 and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND (B.OCCURDATE BETWEEN :StartTime1 AND :EndTime1) AND H.INHOSID=B.INHOSID AND B.CANCELMARK = 0 " +
                " AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid  AND B.ACCOUNTSTYPE <> '划价' and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and b.execofficeid = T.officeid ORDER BY B.INHOSID)Y " +
                " UNION ALL " +
                " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM" +
                " (SELECT B.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,B.DETAILACCOUNTID,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSType ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,sysdate as OPERATEDATE,sysdate as OCCURDATE,t.office,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H ,T_OFFICE ,S_CHARGE_KIND,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE  T " +
                " WHERE H.INHOSOFFICEID=:InHosOffice2 and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND  (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND H.INHOSID=B.INHOSID AND B.CANCELMARK <> 0 " +
                " AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid  AND B.ACCOUNTSTYPE <> '划价' and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and b.execofficeid = T.officeid " +
                " GROUP BY B.INHOSID,H.LEAVEHOSDATE,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,T_CHECK_TYPE.CHECKTYPE,B.ACCOUNTSType,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.DETAILACCOUNTID,B.OPERATEDATE,t.office,UNITENAME,SUMMARY,A.CODENO " +
                " ORDER BY B.INHOSID )T ";
            // Each half of the UNION ALL has its own placeholders, suffixed 1 and 2, so the office
            // and window are bound twice with the same values. Removing either set would leave one
            // half without its parameters.
            QueryParameterCollection parms = new QueryParameterCollection();
                // This set is read by the select that lists the CANCELMARK = 0 rows one by one.
                parms.Add(":InHosOffice1", inhosoffice);
                parms.Add(":StartTime1", StartTime);
                parms.Add(":EndTime1", EndTime);
                // This set is read by the merged CANCELMARK <> 0 select.
                parms.Add(":InHosOffice2", inhosoffice);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
              // There is no MidMark or stay number here: every stay of the office with details in
              // the window is included, and errors propagate unwrapped.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }

        /// <summary>
        /// 获取科室-转出-明细单(费用按类别,费用明细不为0)
        /// </summary>
        public DataSet GetKSTFMXNOTZERO(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            // This method builds the per-office fee list without the CANCELMARK split. Each
            // non-'220价' detail of every stay admitted to the office, with OCCURDATE in the
            // window, is returned on its own together with the stay's header columns.
            DataSet ds = new DataSet();
            // Details join their stay on both INHOSID and CURRENTINHOSMARK, so a patient with
            // several stays in the office gets each detail under the right stay. The rows are
            // sorted by INHOSID inside the derived table.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY,invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM  " +
                " (SELECT B.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSType,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,t.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE  T " +
                " WHERE H.INHOSOFFICEID=:InHosOffice and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID  AND T.DIAGNOSEID=H.DIAGNOSEID  and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND H.INHOSID=B.INHOSID " +
                " AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.Inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价' and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and b.execofficeid = T.officeid ORDER BY B.INHOSID )T";
            // A single select needs only one set of placeholders, unlike the UNION queries of the
            // INZERO variants.
            QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":InHosOffice", inhosoffice);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
              // The DataSet is returned without exception handling.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }
        #endregion

        #region //科室-转出-明细单(费用按类别,费用明细不为0,进行汇总)
        /// <summary>
        /// 获取科室-转出-明细单(费用按类别,费用明细不为0,进行汇总)
        /// </summary>
        public DataSet GetKSTFMXHZ(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            // This method builds the per-office summed fee list. Only CANCELMARK = 0, non-'划价'
            // rows are used, and AMOUNT, MONEY and DISCOUNTDEFRAY are added per stay and item.
            DataSet ds = new DataSet();
            // The grouping columns include DETAILACCOUNTID and both dates, so rows merge only when
            // they share a detail account id, OPERATEDATE and OCCURDATE. For example, two such
            // rows with AMOUNT 1 and 2 and MONEY 10 and 20 give AMOUNT 3 and MONEY 30; a row with
            // another OCCURDATE stays apart.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM  " +
                " (SELECT B.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,B.DETAILACCOUNTID,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSType ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,T.office,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H ,T_OFFICE ,S_CHARGE_KIND,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE  T " +
                " WHERE H.INHOSOFFICEID=:InHosOffice and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND  (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND H.INHOSID=B.INHOSID " +
                " AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid  AND B.ACCOUNTSTYPE <> '划价' and CANCELMARK = 0 and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and b.execofficeid = T.officeid " +
                " GROUP BY B.INHOSID,H.LEAVEHOSDATE,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,T_CHECK_TYPE.CHECKTYPE,B.ACCOUNTSType,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.DETAILACCOUNTID,B.OPERATEDATE,B.OCCURDATE,t.office,UNITENAME,SUMMARY,A.CODENO  " +
                " ORDER BY B.INHOSID)T ";
            // There is one placeholder set for the one select.
            QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":InHosOffice", inhosoffice);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
              // Query failures are not caught here.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }
        #endregion

        #region //科室转出-药品费用表明细(药品按类别，费用明细为0)
        /// <summary>
        /// 获取科室-转出-明细单(药品按类别，费用明细为0)
        /// </summary>
        public DataSet GetKSYPMXINZERO(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            // This method builds the per-office drug list. Drug columns are renamed to the fee
            // list's names: LEECHDOMCLASS becomes Invoiceitem, TRADENAME becomes CHARGEITEM and
            // MEDICARECLASS becomes ESPECIALCHECK. With these names the same report fields can
            // show drug and fee rows. The window applies to OPERATEDATE.
            DataSet ds = new DataSet();
            // The first select lists LEECHDOMSTATE = 0 records one by one. The second sums records
            // with any other state per stay, drug, price, class, storeroom office and OPERATEDATE,
            // and shows sysdate as both dates. Records join their stay on INHOSID and
            // CURRENTINHOSMARK.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,OPERATEDATE,OCCURDATE,office,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                " (SELECT H.ENTERHOSDATE,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,H.OFFICEBEDID,B.INHOSID,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS AS Invoiceitem,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,T.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO,DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H,T_OFFICE ,S_CHARGE_KIND ,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE  T " +
                " WHERE H.INHOSOFFICEID=:InHosOffice1 and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND (B.OPERATEDATE BETWEEN :StartTime1 AND :EndTime1) AND H.INHOSID=B.INHOSID " +
                " AND B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo  and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND B.LEECHDOMSTATE = 0 and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE and B.STOREROOMID = T.officeid " +
                " UNION ALL " +
                " SELECT H.ENTERHOSDATE,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,H.OFFICEBEDID,B.INHOSID,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS AS Invoiceitem,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,sysdate as OPERATEDATE,sysdate as OCCURDATE,T.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H,T_OFFICE ,S_CHARGE_KIND,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE  T " +
                " WHERE H.INHOSOFFICEID=:InHosOffice2 and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND (B.OPERATEDATE BETWEEN :StartTime2 AND :EndTime2) AND H.INHOSID=B.INHOSID " +
                " AND B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo  and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND B.LEECHDOMSTATE <> 0 and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE and B.STOREROOMID = T.officeid " +
                " GROUP BY H.ENTERHOSDATE,H.LEAVEHOSDATE,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office,H.OFFICEBEDID,B.INHOSID,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,T_MEDICARE_CLASS.MEDICARECLASS,B.OPERATEDATE,T.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,B.LEECHDOMNO )T ";
            // The two halves use separate placeholder names, so the same office and window are
            // bound once per half.
            QueryParameterCollection parms = new QueryParameterCollection();
                // This set is read by the state-0 select.
                parms.Add(":InHosOffice1", inhosoffice);
                parms.Add(":StartTime1", StartTime);
                parms.Add(":EndTime1", EndTime);
                // This set is read by the summed select for other states.
                parms.Add(":InHosOffice2", inhosoffice);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
              // The combined rows are returned, and exceptions go to the caller.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }

        /// <summary>
        /// 获取科室-转出-明细单(药品按类别，费用明细不为0)
        /// </summary>
        public DataSet GetKSYPMXNOTZERO(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            // This method returns every drug record of the office's stays whose OPERATEDATE is in
            // the window, with no LEECHDOMSTATE filter and no summing. Each record carries the
            // stay's header columns.
            DataSet ds = new DataSet();
            // The drug class, trade name and medicare class appear under fee-style names as in
            // GetKSYPMXINZERO. The rows are sorted by INHOSID inside the derived table.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,OPERATEDATE,OCCURDATE,office,NMEDICARETYPE,DOSAGETYPE,SPECS,LEECHDOMCLASS,CODENO,DISCOUNTDEFRAY FROM " +
                " (SELECT H.ENTERHOSDATE,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,H.OFFICEBEDID,B.INHOSID,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS AS Invoiceitem,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,T.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,LEECHDOMCLASS,B.LEECHDOMNO as CODENO,DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H,T_OFFICE ,S_CHARGE_KIND,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE  T " +
                " WHERE H.INHOSOFFICEID=:InHosOffice and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID  AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) AND H.INHOSID=B.INHOSID " +
                " AND B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo  and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE and B.STOREROOMID = T.officeid ORDER BY B.INHOSID )T ";
            // A single select needs a single placeholder set.
            QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":InHosOffice", inhosoffice);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
              // The DataSet is returned with no error handling.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }
        #endregion

        #region //科室转出-药品费用表明细(药品按类别，费用明细不为0,进行汇总)
        /// <summary>
        /// 获取科室-转出-明细单(药品按类别，费用明细不为0,进行汇总)
        /// </summary>
        public DataSet GetKSYPMXHZ(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            // This method builds the per-office summed drug list. Only LEECHDOMSTATE = 0 records
            // are used, and AMOUNT, MONEY and DISCOUNTDEFRAY are added per stay, drug, price,
            // class, storeroom office and OPERATEDATE.
            DataSet ds = new DataSet();
            // Because OPERATEDATE is a grouping column, records of one drug from different
            // operations stay on separate rows. For example, two records with AMOUNT 2 and 3 at
            // the same OPERATEDATE give one row with AMOUNT 5.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ESPECIALCHECK,OPERATEDATE,OCCURDATE,office,NMEDICARETYPE,DOSAGETYPE,SPECS,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                " ( SELECT H.ENTERHOSDATE,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,H.OFFICEBEDID,B.INHOSID,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS AS Invoiceitem,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,T.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY " +
                " FROM H_LEAVEHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H,T_OFFICE ,S_CHARGE_KIND,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE  T " +
                " WHERE H.INHOSOFFICEID=:InHosOffice and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND (B.OPERATEDATE BETWEEN :StartTime AND :EndTime) AND H.INHOSID=B.INHOSID " +
                " AND B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo  and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO  and LEECHDOMSTATE = 0 and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE and B.STOREROOMID = T.officeid " +
                " GROUP BY H.ENTERHOSDATE,H.LEAVEHOSDATE,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office,H.OFFICEBEDID,B.INHOSID,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,B.UNITPRICE,T_MEDICARE_CLASS.MEDICARECLASS,B.OPERATEDATE,T.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,SPECS,B.LEECHDOMNO)T ";
            // There is one placeholder set, used by the single grouped select.
            QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":InHosOffice", inhosoffice);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
              // Exceptions are not caught here.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }
        #endregion

        #region //科室转出-非药品费用表明细(药品按类别，费用明细为0)
        /// <summary>
        /// 获取科室转出-非药品费用表明细(药品按类别，费用明细为0)
        /// </summary>
        public DataSet GetKSYPNOTMXINZERO(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            // This method is the per-office counterpart of GetKSTFMXINZERO for details whose
            // ACCOUNTSTYPE is '220价'. The executing office comes from the T_OFFICE copy aliased E,
            // and there is no T_CHECK_TYPE join or ESPECIALCHECK column.
            DataSet ds = new DataSet();
            // CANCELMARK = 0 rows are listed one by one, with OPERATEDATE repeated as OCCURDATE.
            // CANCELMARK <> 0 rows are summed per stay, detail account, item, price and
            // OPERATEDATE, and dated with sysdate. For example, AMOUNT 1 and -1 on one detail
            // account give AMOUNT 0.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY,Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                " (SELECT B.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSType,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H ,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_OFFICE  E " +
                " WHERE H.INHOSOFFICEID=:InHosOffice1 and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND (B.OCCURDATE BETWEEN :StartTime1 AND :EndTime1) AND H.INHOSID=B.INHOSID AND B.CANCELMARK = 0 " +
                " AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid  AND B.ACCOUNTSTYPE = '划价' and b.execofficeid = E.officeid ORDER BY B.INHOSID)Y " +
                " UNION ALL " +
                " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                " (SELECT B.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,B.DETAILACCOUNTID,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,B.ACCOUNTSType ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,sysdate as OPERATEDATE,sysdate as OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H ,T_OFFICE ,S_CHARGE_KIND,T_INHOSINVOICEITEM,T_OFFICE  E " +
                " WHERE H.INHOSOFFICEID=:InHosOffice2 and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND  (B.OCCURDATE BETWEEN :StartTime2 AND :EndTime2) AND H.INHOSID=B.INHOSID AND B.CANCELMARK <> 0 " +
                " AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid  AND B.ACCOUNTSTYPE = '划价' and b.execofficeid = E.officeid " +
                " GROUP BY B.INHOSID,H.LEAVEHOSDATE,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.ACCOUNTSType,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.DETAILACCOUNTID,B.OPERATEDATE,E.office,UNITENAME,SUMMARY,A.CODENO " +
                " ORDER BY B.INHOSID )T ";
            // Each half of the UNION ALL has its own suffixed placeholders, bound here to the same
            // office and window.
            QueryParameterCollection parms = new QueryParameterCollection();
                // This set is read by the CANCELMARK = 0 select.
                parms.Add(":InHosOffice1", inhosoffice);
                parms.Add(":StartTime1", StartTime);
                parms.Add(":EndTime1", EndTime);
                // This set is read by the summed CANCELMARK <> 0 select.
                parms.Add(":InHosOffice2", inhosoffice);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
              // The DataSet is returned, and failures are left to the caller.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }

        /// <summary>
        /// 获取科室转出-非药品费用表明细(药品按类别，费用明细不为0)
        /// </summary>
        public DataSet GetKSYPNOTMXNOTZERO(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            // This method returns every '220价' detail of the office's stays with OCCURDATE in the
            // window, one row each. There is no CANCELMARK filter, and the stay header columns are
            // repeated on every row.
            DataSet ds = new DataSet();
            // The executing office name comes from the T_OFFICE copy aliased E. The unaliased copy
            // gives the admitting office as INHOSOFFICE.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY,invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                " (SELECT B.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSType,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO,DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_OFFICE  E " +
                " WHERE H.INHOSOFFICEID=:InHosOffice and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID  AND T.DIAGNOSEID=H.DIAGNOSEID  and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND H.INHOSID=B.INHOSID " +
                " AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.Inhosinvoiceid AND B.ACCOUNTSTYPE = '划价' and b.execofficeid = E.officeid ORDER BY B.INHOSID )T ";
            // A single select needs only one placeholder set.
            QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":InHosOffice", inhosoffice);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
              // There is no exception handling around the query.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }
        #endregion

        #region //科室转出-非药品费用表明细(药品按类别，费用明细不为0,进行汇总)
        /// <summary>
        /// 获取科室转出-非药品费用表明细(药品按类别，费用明细不为0,进行汇总)
        /// </summary>
        public DataSet GetKSYPNOTMXHZ(string inhosoffice, DateTime StartTime,DateTime EndTime)
        {
            // This method builds the per-office summed '220价' list. Only CANCELMARK = 0 rows are
            // used, and rows are merged when they share stay, detail account, item, price,
            // executing office and both dates.
            DataSet ds = new DataSet();
            // For example, two rows on one detail account with equal OPERATEDATE and OCCURDATE,
            // AMOUNT 2 and 1, and MONEY 6 and 3 become one row with AMOUNT 3 and MONEY 9. The rows
            // are sorted by INHOSID inside the derived table.
            string sql = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, Invoiceitem ,CHARGEITEM,UNIT,UNITPRICE,AMOUNT,MONEY,ACCOUNTSType,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO,DISCOUNTDEFRAY FROM " +
                " (SELECT B.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,B.DETAILACCOUNTID,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,B.ACCOUNTSType ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO,SUM(DISCOUNTDEFRAY) as DISCOUNTDEFRAY " +
                " FROM H_LeaveHosCharge_Detail B,D_Summary_INFO A,T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H ,T_OFFICE ,S_CHARGE_KIND,T_INHOSINVOICEITEM,T_OFFICE  E "+
                " WHERE H.INHOSOFFICEID=:InHosOffice and H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =FeeTypeID AND  (B.OCCURDATE BETWEEN :StartTime AND :EndTime) AND H.INHOSID=B.INHOSID " +
                " AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid  AND B.ACCOUNTSTYPE = '划价' and CANCELMARK = 0 and b.execofficeid = E.officeid " +
                " GROUP BY B.INHOSID,H.LEAVEHOSDATE,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office,Invoiceitem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.ACCOUNTSType,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.DETAILACCOUNTID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO ORDER BY B.INHOSID)T ";
            // There is one placeholder set for the one grouped select.
            QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":InHosOffice", inhosoffice);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
              // The grouped rows are returned, and errors propagate to the caller.
              data.ExecuteDataset(sql, parms, ds);
              return ds;
        }
        #endregion
	}
}
