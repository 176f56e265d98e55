/*
 * Answers per-admission questions for a discharge spending summary. Each single-value getter runs
 * one query on H_LEAVEHOS_RECORD, joined to patient, office, fee-kind or balance tables where
 * needed, for one INHOSID and a stay number. It reads the result through the shared reader field.
 * Where a getter takes MidMark, a value of 1 matches the number against INHOSTIMES and any other
 * value matches it against CURRENTINHOSMARK, so aggregates can span several records. The two
 * DataSet methods return invoice-item totals, one for a single admission and one for an admitting
 * office over a time range. Calls on one instance share the reader field, so they must not
 * overlap.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// Unlike CPCostReportDAO, this class does not derive from CPReportBaseDAO and keeps its own
    /// IDataAccess.
    /// </summary>
    public class LeavePatientSpendSumDAO
    {
        /// <summary>
        /// Set once in the constructor and used by every query below.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// The reader is kept in a field rather than a local, so each call overwrites the one
        /// before. Each getter disposes it in a finally block, so an exception does not leave it
        /// open.
        /// </summary>
        private IDataReader reader;
        #region Construct
        public LeavePatientSpendSumDAO(IDataAccess data)
        {
            this.data = data;
        }
       

        #endregion

        #region 获取入院日期
        /// <summary>
        /// 获取入院日期
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public DateTime GetInHosDate(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            DateTime enterHosDate = new DateTime();
            string sqlWhere = string.Empty;
            // With MidMark 1, MIN takes the earliest entry date across all records carrying that
            // INHOSTIMES value. Otherwise it looks only at records with that CURRENTINHOSMARK. The
            // stay number is written into the SQL text as an integer, while INHOSID is bound as a
            // parameter.
            if (MidMark == 1)
            {
                sqlWhere = "SELECT min(A.ENTERHOSDATE) AS ENTERHOSDATE FROM H_LEAVEHOS_RECORD A WHERE A.INHOSID=:INHOSID and INHOSTIMES = " + CURRENTINHOSMARK;
            }
            else
            {
                sqlWhere = "SELECT min(A.ENTERHOSDATE) AS ENTERHOSDATE FROM H_LEAVEHOS_RECORD A WHERE A.INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            }
            QueryParameterCollection parameter = new QueryParameterCollection();
            // A null id is bound as an empty string, so the query still runs instead of binding
            // null.
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
            
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                // The aggregate gives a single row, and the loop keeps the last value read. The
                // date goes through ToString and back with the current culture, and the default
                // general format drops fractions of a second.
                while (reader.Read())
                {
                    // MIN on an empty match still returns one row holding NULL. That row is
                    // skipped, so the call returns MinValue.
                    if (!Convert.IsDBNull(reader["ENTERHOSDATE"]))
                        enterHosDate = Convert.ToDateTime(reader["ENTERHOSDATE"].ToString().Trim());
                }
                // The finally block disposes the reader again. IDisposable allows repeated Dispose
                // calls.
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                // The wrapped exception keeps the original message and inner exception, so callers
                // catch LogonException rather than provider errors.
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return enterHosDate;
        }
        #endregion

        #region 获取出院日期
        /// <summary>
        /// 获取出院日期
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public DateTime GetLeaveHosDate(string inhosid, int CURRENTINHOSMARK,int MidMark)
        {
            // Mirrors GetInHosDate but uses MAX over LEAVEHOSDATE, so with MidMark 1 it returns
            // the latest discharge among all records for that INHOSTIMES.
            DateTime leaveHosDate = new DateTime(); string sqlWhere = string.Empty;
            if (MidMark == 1)
            {
                sqlWhere = "SELECT max(A.LEAVEHOSDATE) AS LEAVEHOSDATE FROM H_LEAVEHOS_RECORD A WHERE A.INHOSID=:INHOSID and inhostimes = " + CURRENTINHOSMARK;
            }
            else
            {
                sqlWhere = "SELECT max(A.LEAVEHOSDATE) AS LEAVEHOSDATE FROM H_LEAVEHOS_RECORD A WHERE A.INHOSID=:INHOSID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            }
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
            
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                while (reader.Read())
                {
                    // A NULL MAX (no matching record) is skipped, just as in
                    // GetInHosDate.
                    if (!Convert.IsDBNull(reader["LEAVEHOSDATE"]))
                        leaveHosDate = Convert.ToDateTime(reader["LEAVEHOSDATE"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return leaveHosDate;
        }
        #endregion

        #region 获取患者姓名
        /// <summary>
        /// 获取患者姓名
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public string GetPatientName(string inhosid, int CURRENTINHOSMARK)
        {
            // Stays empty when no row matches, because the loop never assigns.
            string patientName = "";
            // There is no MidMark here, so the match is always on CURRENTINHOSMARK. The patient
            // name comes through DIAGNOSEID.
            string sqlWhere = "SELECT B.PATIENTNAME FROM H_LEAVEHOS_RECORD " +
                              " A, T_PATIENT_INFO B WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=:INHOSID" +
                              " and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                while (reader.Read())
                {
                    // When several rows match, the last one read wins. A NULL name gives an empty
                    // string, since DBNull.ToString returns an empty string.
                    patientName = reader["PATIENTNAME"].ToString().Trim();
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return patientName;
        }
        #endregion

        #region 获取床号
        /// <summary>
        /// 获取床号
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public string GetBedID(string inhosid, int CURRENTINHOSMARK)
        {
            string bedId = "";
            // Reads the bed column straight from the leave record. Like GetPatientName, it returns
            // the last row read, or an empty string when nothing matches.
            string sqlWhere = "SELECT A.OFFICEBEDID " +
                              "FROM H_LEAVEHOS_RECORD  A WHERE A.INHOSID=:INHOSID" +
                              " and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                while (reader.Read())
                {
                    bedId = reader["OFFICEBEDID"].ToString().Trim();
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return bedId;
        }
        #endregion

        #region 获取医保类型
        /// <summary>
        /// 获取医保类型
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public string GetFeeType(string inhosid, int CURRENTINHOSMARK)
        {
            string feeType = "";
            // The inner join on FeeTypeid drops a record whose fee type has no S_CHARGE_KIND row,
            // and in that case the result stays empty.
            string sqlWhere = "SELECT CHARGEKIND " +
                              " FROM H_LEAVEHOS_RECORD A, S_CHARGE_KIND B WHERE A.FeeTypeid=B.CHARGEKINDID AND A.INHOSID=:INHOSID" +
                              " and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                while (reader.Read())
                {
                    feeType = reader["CHARGEKIND"].ToString().Trim();
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return feeType;
        }
        #endregion

        #region 获取预交金额
        /// <summary>
        /// 获取预交金额
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public decimal GetAdvance(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            // When nothing matches, SUM still returns one NULL row, which leaves the 0
            // default.
            decimal advanceMoney = 0;
            string sqlWhere = string.Empty;
            // With MidMark 1, every record sharing the INHOSTIMES value is added up. For example,
            // two records holding 100 and 50 give 150. Otherwise only records with that
            // CURRENTINHOSMARK are summed.
            if (MidMark == 1)
            {
                sqlWhere = "SELECT sum(A.AdvanceMoney) as AdvanceMoney " +
                                  " FROM H_LEAVEHOS_RECORD " +
                                  " A " +
                                  " WHERE A.INHOSID=:INHOSID" +
                                  " and inhostimes = " + CURRENTINHOSMARK;
            }
            else
            {
                sqlWhere = "SELECT sum(A.AdvanceMoney) as AdvanceMoney " +
                                  " FROM H_LEAVEHOS_RECORD " +
                                  " A " +
                                  " WHERE A.INHOSID=:INHOSID" +
                                  " and CURRENTINHOSMARK = " + CURRENTINHOSMARK;

            }
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
           
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                // The sum is turned into text and parsed back with Convert.ToDecimal, which reads
                // it with the current culture's decimal separator.
                while (reader.Read())
                {
                    // A NULL sum is skipped, so an admission with no records returns 0.
                    if (!Convert.IsDBNull(reader["AdvanceMoney"]))
                        advanceMoney = Convert.ToDecimal(reader["AdvanceMoney"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return advanceMoney;
        }
        #endregion

        #region 获取消费金额
        /// <summary>
        /// 获取消费金额
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public decimal GetTotalMoney(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            decimal totalMoney = 0;
            string sqlWhere = string.Empty;
            // Same branch rule as GetAdvance, summing TOTALCONSUMEMONEY instead of AdvanceMoney.
            if (MidMark == 1)
            {
                sqlWhere = "SELECT sum(A.TOTALCONSUMEMONEY) as TOTALCONSUMEMONEY " +
                                  " FROM H_LEAVEHOS_RECORD " +
                                  " A " +
                                  " WHERE A.INHOSID=:INHOSID" +
                                  " and inhostimes = " + CURRENTINHOSMARK;
            }
            else
            {
                sqlWhere = "SELECT sum(A.TOTALCONSUMEMONEY) as TOTALCONSUMEMONEY " +
                                  " FROM H_LEAVEHOS_RECORD " +
                                  " A " +
                                  " WHERE A.INHOSID=:INHOSID" +
                                  " and CURRENTINHOSMARK = " + CURRENTINHOSMARK;

            }
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
           
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                while (reader.Read())
                {
                    // A NULL sum is skipped in the same way as in GetAdvance.
                    if (!Convert.IsDBNull(reader["TOTALCONSUMEMONEY"]))
                        totalMoney = Convert.ToDecimal(reader["TOTALCONSUMEMONEY"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return totalMoney;
        }
        #endregion

        #region 获取入院科室名称
        /// <summary>
        /// 获取入院科室名称
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public string GetInHosOffice(string inhosid, int CURRENTINHOSMARK)
        {
            string inHosOffice = "";
            // The admitting office name is found by joining T_OFFICE on INHOSOFFICEID. No matching
            // office row leaves the result empty.
            string sqlWhere = "SELECT C.office " +
                              "FROM H_LEAVEHOS_RECORD " +
                              " A,T_OFFICE C" +
                              " WHERE A.INHOSID=:INHOSID" +
                              " and C.officeid = A.INHOSOFFICEID and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                while (reader.Read())
                {
                    inHosOffice = reader["office"].ToString().Trim();
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return inHosOffice;
        }
        #endregion

        #region 获取住院总天数
        /// <summary>
        /// 获取住院总天数
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public int GetinHosDays(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            int inHosDays = 0;
            string sqlWhere = string.Empty;
            // With MidMark 1, the day counts of all records for that INHOSTIMES are added. For
            // example, records of 3 and 4 days return 7.
            if (MidMark == 1)
            {
                sqlWhere = "SELECT sum(inHosDays) AS inHosDays " +
                                  "FROM H_LEAVEHOS_RECORD A WHERE A.INHOSID=:INHOSID" +
                                  " and inhostimes = " + CURRENTINHOSMARK;
            }
            else
            {
                sqlWhere = "SELECT sum(inHosDays) AS inHosDays " +
                                 "FROM H_LEAVEHOS_RECORD A WHERE A.INHOSID=:INHOSID" +
                                 " and CURRENTINHOSMARK = " + CURRENTINHOSMARK;
            }
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
           
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                while (reader.Read())
                {
                    // Convert.ToInt32 on a text value throws if the column holds a fraction, such
                    // as "2.5". A NULL sum is skipped.
                    if (!Convert.IsDBNull(reader["inHosDays"]))
                        inHosDays = Convert.ToInt32(reader["inHosDays"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return inHosDays;
        }
        #endregion

        #region 获取退款总金额
        /// <summary>
        /// 获取退款总金额
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public decimal GetCashRefund(string inhosid, int CURRENTINHOSMARK, int MidMark)
        {
            decimal cashReturn = 0;
            string sqlWhere = string.Empty;
            if (MidMark == 1)
            {
                // Each balance record is joined to leave records of the same INHOSID and
                // CURRENTINHOSMARK, and the filter on B decides which leave records count. So with
                // MidMark 1, refunds are summed over every stay sharing that INHOSTIMES.
                sqlWhere = "SELECT sum(CASHRETURN) AS CASHRETURN " +
                                  " FROM H_BALANCE_RECORD A,H_LEAVEHOS_RECORD " +
                                  " B " +
                                  " WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND B.INHOSID=:INHOSID" +
                                  " and B.inhostimes=" + CURRENTINHOSMARK;
            }
            else
            {
                sqlWhere = "SELECT sum(CASHRETURN) AS CASHRETURN " +
                                  " FROM H_BALANCE_RECORD A,H_LEAVEHOS_RECORD " +
                                  " B " +
                                  " WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND B.INHOSID=:INHOSID" +
                                  " and B.CURRENTINHOSMARK=" + CURRENTINHOSMARK;
            }
            QueryParameterCollection parameter = new QueryParameterCollection();
            parameter.Add(":INHOSID", inhosid ?? string.Empty);
            try
            {
                reader = data.ExecuteReader(sqlWhere, parameter);
                while (reader.Read())
                {
                    // A NULL sum, meaning no balance record, is skipped so 0 is returned.
                    if (!Convert.IsDBNull(reader["CASHRETURN"]))
                        cashReturn = Convert.ToDecimal(reader["CASHRETURN"].ToString().Trim());
                }
                reader.Close();
                reader.Dispose();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return cashReturn;
        }
        #endregion

        #region 获取个人发票项目汇总

        /// <summary>
        /// 获取个人发票项目汇总
        /// </summary>
        /// <param name="inhosid">入院号</param>
        /// <param name="CURRENTINHOSMARK">当前入院标志</param>
        /// <returns></returns>
        public DataSet GetGRsum(string inhosid, int CURRENTINHOSMARK, DateTime StartTime, DateTime EndTime, int MidMark)
        {
            // There is no try/catch here, so an error from ExecuteDataset reaches the caller
            // unwrapped, unlike in the getters.
            DataSet myData = new DataSet();
            string sqlSearch = string.Empty;
            if (MidMark == 1)
            {
                // The first half sums charge details of admissions whose leave record has that
                // INHOSTIMES. The second half sums charge details of admissions that have a
                // balance record with OPERATETYPE 3 and MIDACCOUNTMARK 1, and it does not filter
                // on INHOSTIMES. UNION ALL keeps both halves, and the outer GROUP BY adds their
                // totals per invoice item.
                sqlSearch = " SELECT INVOICEITEM,SUM(MONEY) as MONEY FROM (  SELECT INVOICEITEM, SUM(C.MONEY) AS MONEY "
                         + " FROM H_LEAVEHOSCHARGE_DETAIL C,D_SUMMARY_INFO D,T_INHOSINVOICEITEM,H_LEAVEHOS_RECORD "
                         + " WHERE H_LEAVEHOS_RECORD.INHOSID=:INHOSID AND C.ITEMID=D.ITEMID AND H_LEAVEHOS_RECORD.INHOSTIMES = :currentinhosmark AND T_INHOSINVOICEITEM.INVOICEID = D.INHOSINVOICEID  "
                         + " AND (C.OCCURDATE BETWEEN :StartTime AND :EndTime)  AND C.INHOSID = H_LEAVEHOS_RECORD.INHOSID AND C.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " 
                         + " GROUP BY INVOICEITEM " 
                         + " UNION ALL " 
                         + " SELECT INVOICEITEM, SUM(C.MONEY) AS MONEY "               
                         + " FROM H_LEAVEHOSCHARGE_DETAIL C,D_SUMMARY_INFO D,T_INHOSINVOICEITEM,H_BALANCE_RECORD "         
                         + " WHERE C.INHOSID=:INHOSID2 AND C.ITEMID=D.ITEMID AND T_INHOSINVOICEITEM.INVOICEID = D.INHOSINVOICEID  "
                         + " AND (C.OCCURDATE BETWEEN :StartTime2 AND :EndTime2)  AND C.INHOSID = H_BALANCE_RECORD.INHOSID AND C.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK " 
                         + " AND H_BALANCE_RECORD.OPERATETYPE = 3 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 " 
                         + "GROUP BY INVOICEITEM)" 
                         + " A GROUP BY INVOICEITEM ";
            }
            else
            {
                // The inner query already groups by invoice item, so the outer GROUP BY only
                // regroups the same rows. BETWEEN includes both ends, and EndTime is used exactly
                // as given, with no extension to the end of the day.
                sqlSearch = "select invoiceitem,sum(money) as Money from ( SELECT invoiceitem, SUM(C.MONEY) AS MONEY FROM H_LeaveHosCharge_Detail C,D_summary_INFO D,T_INHOSINVOICEITEM " + " WHERE C.INHOSID=:INHOSID AND C.ITEMID=D.ITEMID and currentinhosmark = :currentinhosmark and T_INHOSINVOICEITEM.invoiceid = D.inhosinvoiceid AND " + " (C.OCCURDATE BETWEEN :StartTime AND :EndTime) GROUP BY invoiceitem) a group by invoiceitem";

            }
            QueryParameterCollection parameter = new QueryParameterCollection();
            // Every placeholder in the text gets its own entry. The second union half uses the
            // names ending in 2, bound to the same values. Unlike the getters, a null inhosid is
            // passed on as it is.
            if (MidMark == 1)
            {
                parameter.Add(":INHOSID", inhosid);
                parameter.Add(":currentinhosmark", CURRENTINHOSMARK);
                parameter.Add(":StartTime", StartTime);
                parameter.Add(":EndTime", EndTime);
                parameter.Add(":INHOSID2", inhosid);
                parameter.Add(":StartTime2", StartTime);
                parameter.Add(":EndTime2", EndTime);
            }
            else
            {
                parameter.Add(":INHOSID", inhosid);
                parameter.Add(":currentinhosmark", CURRENTINHOSMARK);
                parameter.Add(":StartTime", StartTime);
                parameter.Add(":EndTime", EndTime);
            }
            data.ExecuteDataset(sqlSearch, parameter, myData);
            return myData;
        }

        #endregion

        #region 获取科室汇总
        /// <summary>
        /// 获取科室汇总
        /// </summary>
        /// <param name="inhosoffice">入院科室ID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public DataSet GetKSsum(string inhosoffice, DateTime StartTime, DateTime EndTime)
        {
            DataSet myData = new DataSet();
            // Returns one row per admission, stay mark and invoice item for charges inside the
            // range. The admission-level fields, such as dates, name, bed, fee kind and money
            // totals, repeat on each of those rows.
            string sqlSearch = " SELECT ENTERHOSDATE,LEAVEHOSDATE,PATIENTNAME,ENTERHOSOffice,OFFICEBEDID,INHOSID,currentinhosmark,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY,invoiceitem,MONEY FROM ";
            sqlSearch += " (SELECT C.INHOSID,H.currentinhosmark,H.LEAVEHOSDATE,C.DIAGNOSEID,T.PATIENTNAME,T_OFFICE.OFFICE as ENTERHOSOffice,INVOICEITEM, SUM(C.MONEY) AS MONEY,H.ENTERHOSDATE,S_CHARGE_KIND.CHARGEKIND,H.AdvanceMoney,H.TotalConsumeMoney,H.OFFICEBEDID ";
            sqlSearch += " FROM H_LeaveHosCharge_Detail C,D_summary_INFO D, T_PATIENT_INFO T,H_LEAVEHOS_RECORD  H,T_Office,S_CHARGE_KIND,T_INHOSINVOICEITEM ";
            // Filters by admitting office, not by patient. All admissions admitted to that office
            // with charges in the range are included.
            sqlSearch += " WHERE  C.ITEMID=D.ITEMID AND H.INHOSOFFICEID = :INHOSOFFICEID and T_OFFICE.OFFICEID = H.INHOSOFFICEID ";
            sqlSearch += " AND T.DIAGNOSEID=H.DIAGNOSEID  and H.currentinhosmark = C.currentinhosmark and T_INHOSINVOICEITEM.invoiceid = D.inhosinvoiceid ";
            sqlSearch += " and S_CHARGE_KIND.CHARGEKINDID = FeeTypeID AND  (C.OCCURDATE BETWEEN :StartTime AND :EndTime) AND H.INHOSID=C.INHOSID ";
            // Every per-admission column is listed in the GROUP BY, so SUM(C.MONEY) totals each
            // invoice item per admission and stay mark, not per office.
            sqlSearch += " GROUP BY H.currentinhosmark,H.LEAVEHOSDATE,INVOICEITEM,C.INHOSID,C.DIAGNOSEID,T.PATIENTNAME,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TotalConsumeMoney,H.OFFICEBEDID,T_OFFICE.OFFICE)T ";

            QueryParameterCollection parameter = new QueryParameterCollection();
            // The bounds are bound exactly as passed. As in GetGRsum, the end time is not
            // extended, and errors are not wrapped in LogonException.
            parameter.Add(":INHOSOFFICEID", inhosoffice);
            parameter.Add(":StartTime", StartTime);
            parameter.Add(":EndTime", EndTime);
            data.ExecuteDataset(sqlSearch, parameter, myData);

            return myData;
        }
        #endregion
    }
}
