/*
 * Runs read-only SQL queries over inpatient records keyed by H_INHOSLEECHDOM_RECORD and returns
 * DataSets, counts, a sign code or a money sum. Each method builds a fixed SQL string with
 * colon-prefixed placeholders, fills a QueryParameterCollection with the matching names, and
 * passes both to ExecuteDataset or ExecuteScalar on the shared this.data field. Most methods wrap
 * failures in LogonException, but CheckNonSendLeechdom and FindBalanceState have no try block and
 * let errors reach the caller unchanged. These methods keep no state between calls apart from
 * using this.data, so they can be called in any order. Several queries join branches with UNION
 * ALL and tag each row with a literal SENDSTATE label, which lets callers tell the branches apart.
 */
namespace EntityDAO.His.Inpatient
{
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System;
    using System.Data;
    using EntityData.His.Inpatient;

    public partial class InHosLeechdomRecordDAO : IEntityDAO
    {
        /// <summary>
        /// Returns record rows for one stay and detail account whose LEECHDOMSTATE and
        /// SENDLEECHDOMMARK equal the given values exactly.
        /// </summary>
        public DataSet FindEcipeRecord(string inHosID, string detailAccountID, int leechdomSate, int sendLeechdomMark)
        {
            try
            {
                string strCommand = "";
                QueryParameterCollection parameters = null;
                // This local named data is an InHosLeechdomRecordData and is separate from the
                // field this.data. The query fills it under the table name H_INHOSLEECHDOM_RECORD,
                // and the same object is returned as the DataSet.
                InHosLeechdomRecordData data = new InHosLeechdomRecordData();
                parameters = new QueryParameterCollection(4);
                // The "0 ORDERID" term adds a column holding 0 on every row, so the result has one
                // more column than the table.
                strCommand = "SELECT H_INHOSLEECHDOM_RECORD.*,0  ORDERID FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID AND DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMSTATE = :LEECHDOMSTATE AND SENDLEECHDOMMARK = :SENDLEECHDOMMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":DETAILACCOUNTID", detailAccountID);
                parameters.Add(":LEECHDOMSTATE", leechdomSate);
                parameters.Add(":SENDLEECHDOMMARK", sendLeechdomMark);
                this.data.ExecuteDataset(strCommand, parameters, data, "H_INHOSLEECHDOM_RECORD");
                return data;
            }
            catch (Exception exception)
            {
                // A database or conversion failure is rethrown as LogonException, with the
                // original message and the original exception as its inner exception.
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Counts records with LEECHDOMSTATE 0 and SENDLEECHDOMMARK 0 whose code row has a
        /// LEECHDOMCLASS other than '医材'. The count covers the given stay and also any stay whose
        /// MOTHERID equals it.
        /// </summary>
        public int CheckNonSendLeechdom(string InHosID)
        {
            string strCommand = "";

            // The join runs from the record's LEECHDOMNO to T_CODEX_DETAIL.LEECHDOMDETAILNO and
            // then to T_CODEX by LEECHDOMNO, so a record without matching code rows is not
            // counted. For example, passing stay X counts X's own records plus those of every
            // H_INHOS_RECORD row whose MOTHERID is X.
            strCommand = "SELECT COUNT(*) FROM H_INHOSLEECHDOM_RECORD,H_INHOS_RECORD,T_CODEX,T_CODEX_DETAIL WHERE SENDLEECHDOMMARK=0 AND LEECHDOMSTATE = 0 AND T_CODEX.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO AND T_CODEX_DETAIL.LEECHDOMDETAILNO=H_INHOSLEECHDOM_RECORD.LEECHDOMNO and H_INHOSLEECHDOM_RECORD.INHOSID=H_INHOS_RECORD.INHOSID AND T_CODEX.LEECHDOMCLASS<>'医材' AND (H_INHOS_RECORD.INHOSID =:INHOSID or H_INHOS_RECORD.MOTHERID=:INHOSID)";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", InHosID);
            // COUNT(*) always yields exactly one numeric row, so Convert.ToInt32 gets a value even
            // when nothing matches, and the result is then 0.
            return Convert.ToInt32(this.data.ExecuteScalar(strCommand, parameters));
        }
        /// <summary>
        /// Lists the items for one stay from three UNION ALL branches that share the same column
        /// order and are tagged by SENDSTATE. Every branch needs matching code, detail and office
        /// rows, so an item missing any of these is dropped.
        /// </summary>
        public DataSet FindInHosLeechdomByInHosID(string InHosID)
        {
            string strCommand = "";
            try
            {
                DataSet dataSet = new DataSet();
                // Branch one takes record rows with LEECHDOMSTATE 0 and SENDLEECHDOMMARK 0, with
                // the office taken from STOREROOMID, labelled '未发'. Branch two takes
                // P_INHOSSENDLEECHDOM rows with LEECHDOMSTATE 1 that pair with a state-0 record on
                // INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID and SERIALNO; it takes LEECHDOMNO and
                // SERIALNO from that record and is also labelled '未发'. Branch three takes
                // P_INHOSSENDLEECHDOM rows with LEECHDOMSTATE 0, labelled '已发'.
                strCommand = "SELECT '未发'  SENDSTATE,H_INHOSLEECHDOM_RECORD.INHOSID,H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,H_INHOSLEECHDOM_RECORD.UNITPRICE,H_INHOSLEECHDOM_RECORD.AMOUNT,H_INHOSLEECHDOM_RECORD.MONEY,H_INHOSLEECHDOM_RECORD.DOSAGE,H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_INHOSLEECHDOM_RECORD.STOREROOMID,H_INHOSLEECHDOM_RECORD.EXECTYPE, H_INHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE,H_INHOSLEECHDOM_RECORD.SERIALNO FROM H_INHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL WHERE INHOSID=:INHOSID AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_INHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND LEECHDOMSTATE = 0 and SENDLEECHDOMMARK = 0 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO union all SELECT '未发'  SENDSTATE,P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.LEECHDOMSTATE,P_INHOSSENDLEECHDOM.CURRENTINHOSMARK,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,H_INHOSLEECHDOM_RECORD.LEECHDOMNO,P_INHOSSENDLEECHDOM.UNITPRICE,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.MONEY,P_INHOSSENDLEECHDOM.DOSAGE,P_INHOSSENDLEECHDOM.BILLOFOFFICEID,P_INHOSSENDLEECHDOM.BILLOFDOCTORID,P_INHOSSENDLEECHDOM.EXECPHARMACYID  STOREROOMID,P_INHOSSENDLEECHDOM.EXECTYPE,P_INHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE,H_INHOSLEECHDOM_RECORD.SERIALNO FROM P_INHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL,H_INHOSLEECHDOM_RECORD WHERE P_INHOSSENDLEECHDOM.INHOSID=:INHOSID AND P_INHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_INHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE=1 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND H_INHOSLEECHDOM_RECORD.INHOSID = P_INHOSSENDLEECHDOM.INHOSID and H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = P_INHOSSENDLEECHDOM.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = P_INHOSSENDLEECHDOM.DETAILACCOUNTID AND H_INHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 AND P_INHOSSENDLEECHDOM.SERIALNO = H_INHOSLEECHDOM_RECORD.SERIALNO union all SELECT '已发'  SENDSTATE,P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.LEECHDOMSTATE,P_INHOSSENDLEECHDOM.CURRENTINHOSMARK,P_INHOSSENDLEECHDOM.DETAILACCOUNTID,P_INHOSSENDLEECHDOM.LEECHDOMNO,P_INHOSSENDLEECHDOM.UNITPRICE,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.MONEY,P_INHOSSENDLEECHDOM.DOSAGE,P_INHOSSENDLEECHDOM.BILLOFOFFICEID,P_INHOSSENDLEECHDOM.BILLOFDOCTORID,P_INHOSSENDLEECHDOM.EXECPHARMACYID  STOREROOMID,P_INHOSSENDLEECHDOM.EXECTYPE,P_INHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE,P_INHOSSENDLEECHDOM.SERIALNO FROM P_INHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL WHERE INHOSID=:INHOSID AND P_INHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_INHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID AND LEECHDOMSTATE=0 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                // The result table is named H_INHOSLEECHDOM_RECORD no matter which branch or
                // source table a row came from.
                this.data.ExecuteDataset(strCommand, parameters, dataSet, "H_INHOSLEECHDOM_RECORD");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns every column of every record for a stay and detail account, with no state
        /// filters. Unlike the sibling methods, it passes no table name to ExecuteDataset.
        /// </summary>
        public DataSet FindLeechdomInfo(string inHosID, string detailAccountID)
        {
            string strCommand = "";
            QueryParameterCollection parameters = null;
            DataSet dataSet = new DataSet();
            try
            {
                strCommand = "SELECT * FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID AND DETAILACCOUNTID = :DETAILACCOUNTID";
                parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":DETAILACCOUNTID", detailAccountID);
                this.data.ExecuteDataset(strCommand, parameters, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Works like FindLeechdomInfo but also filters on CURRENTINHOSMARK, and it names the
        /// result table H_INHOSLEECHDOM_RECORD.
        /// </summary>
        public DataSet FindLeechdomInfoByAccountID(string inHosID, int currentInHosMark, string detailAccountID)
        {
            string strCommand = "";
            QueryParameterCollection parameters = null;
            DataSet dataSet = new DataSet();
            try
            {
                strCommand = "SELECT H_INHOSLEECHDOM_RECORD.* FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND  DETAILACCOUNTID = :DETAILACCOUNTID ";
                parameters = new QueryParameterCollection(3);
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
                parameters.Add(":DETAILACCOUNTID", detailAccountID);
                this.data.ExecuteDataset(strCommand, parameters, dataSet, "H_INHOSLEECHDOM_RECORD");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Reports the sign of the MONEY total for one stay, mark and detail account. It returns 1
        /// when the total is positive, 0 when it is zero, and -1 when it is negative; it also
        /// returns -1 when no rows match.
        /// </summary>
        public int FindBalanceState(string inHosID, int currentInHosMark, string detailAccountID)
        {
            string strCommand = "";
            QueryParameterCollection parameters = null;
            strCommand = "SELECT SUM(MONEY) FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND  DETAILACCOUNTID = :DETAILACCOUNTID";
            parameters = new QueryParameterCollection(3);
            parameters.Add(":INHOSID", inHosID);
            parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
            parameters.Add(":DETAILACCOUNTID", detailAccountID);
            object decimalValue= this.data.ExecuteScalar(strCommand, parameters);
            // SUM over zero rows gives SQL NULL, which arrives here as DBNull.Value and which
            // Convert.ToDecimal cannot convert, so it is checked first. For example, no rows gives
            // -1, rows summing to 25.40 give 1, and rows of 10 and -10 give 0.
            if (decimalValue == DBNull.Value)
            {
                return -1;
            }
            else
            {
                return Math.Sign(Convert.ToDecimal(decimalValue));
            }
        }

        /// <summary>
        /// Returns distinct office names for a stay's records with LEECHDOMSTATE 0 and
        /// SENDLEECHDOMMARK 0. State 0 looks up the billing office through BILLOFOFFICEID. State 1
        /// uses the occurring office through OCCUROFFICEID when a record has one, and the billing
        /// office when OCCUROFFICEID is empty or null.
        /// </summary>
        public DataSet FindOfficeByInHosId(string inHosId, int state)
        {
            try
            {
                string strCommand = string.Empty;
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                DataSet dataSet = new DataSet();

                // For a state other than 0 or 1, neither block runs, and strCommand is passed on
                // still holding string.Empty.
                if (0 == state)
                {
                    strCommand = 
                            "SELECT DISTINCT T_OFFICE.OFFICE " +
                            "FROM H_INHOSLEECHDOM_RECORD,T_OFFICE " +
                            "WHERE H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID " +
                            " AND H_INHOSLEECHDOM_RECORD.INHOSID = :INHOSID " +
                            "AND LEECHDOMSTATE = 0 " +
                            "AND SENDLEECHDOMMARK = 0";
                }

                if (1 == state)
                {
                    // DISTINCT applies only within each branch, and UNION ALL keeps repeats. For
                    // example, office A bills one record that has no occurring office and is the
                    // occurring office of another record, so A is returned twice. The \t literals
                    // separate the joined fragments; without them, T_OFFICE and WHERE would run
                    // together.
                    strCommand = 
                            "SELECT DISTINCT T_OFFICE.OFFICE " +
                            "FROM H_INHOSLEECHDOM_RECORD,T_OFFICE\t" +
                            "WHERE H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID " +
                            "AND LEECHDOMSTATE = 0 " +
                            "AND SENDLEECHDOMMARK = 0 " +
                            "AND H_INHOSLEECHDOM_RECORD.INHOSID = :INHOSID " +
                            "AND (OCCUROFFICEID = '' or OCCUROFFICEID is null)" +

                            "\tUNION ALL " +

                            "SELECT DISTINCT T_OFFICE.OFFICE " +
                            "FROM H_INHOSLEECHDOM_RECORD,T_OFFICE " +
                            "WHERE H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = T_OFFICE.OFFICEID\t" +
                            "AND LEECHDOMSTATE = 0 " +
                            "AND SENDLEECHDOMMARK = 0 " +
                            "AND H_INHOSLEECHDOM_RECORD.INHOSID = :INHOSID";
                }

                // The parameter is added after the text is chosen, and this single :INHOSID entry
                // serves the state 1 text, which names the placeholder in both branches.
                parameters.Add(":INHOSID", inHosId);
                
                data.ExecuteDataset(strCommand, parameters, dataSet);

                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Performs the same office lookup as the two-argument overload, with an extra
        /// LEAVEHOSLEECHDOM filter appended to every branch. A value of 0 or 1 filters on that
        /// value, while 2 adds nothing, and so does any other value, because strWhereCommandAdd
        /// keeps its empty starting value.
        /// </summary>
        public DataSet FindOfficeByInHosId(string inHosId, int state, int leaveHosLeechdom)
        {
            try
            {
                string strCommand = string.Empty;
                string strWhereCommandAdd = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                DataSet dataSet = new DataSet();
                if(0 == leaveHosLeechdom)
                {
                    // The leading space is needed because the state 0 text ends in
                    // "SENDLEECHDOMMARK = 0" with no trailing space. For example, state 0 with
                    // leaveHosLeechdom 1 gives text ending in "SENDLEECHDOMMARK = 0 AND
                    // LEAVEHOSLEECHDOM = 1".
                    strWhereCommandAdd = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if(1 == leaveHosLeechdom)
                {
                    strWhereCommandAdd = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    strWhereCommandAdd = "";
                }
                if (0 == state)
                {
                    strCommand =
                            "SELECT DISTINCT T_OFFICE.OFFICE " +
                            "FROM H_INHOSLEECHDOM_RECORD,T_OFFICE " +
                            "WHERE H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID " +
                            " AND H_INHOSLEECHDOM_RECORD.INHOSID = :INHOSID " +
                            "AND LEECHDOMSTATE = 0 " +
                            "AND SENDLEECHDOMMARK = 0" + strWhereCommandAdd;
                }

                if (1 == state)
                {
                    // For state 1, the filter is inserted just before the tab that starts UNION
                    // ALL and again at the very end, so both branches are restricted in the same
                    // way.
                    strCommand =
                            "SELECT DISTINCT T_OFFICE.OFFICE " +
                            "FROM H_INHOSLEECHDOM_RECORD,T_OFFICE\t" +
                            "WHERE H_INHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID " +
                            "AND LEECHDOMSTATE = 0 " +
                            "AND SENDLEECHDOMMARK = 0 " +
                            "AND H_INHOSLEECHDOM_RECORD.INHOSID = :INHOSID " +
                            "AND (OCCUROFFICEID = '' or OCCUROFFICEID is null)" + strWhereCommandAdd +

                            "\tUNION ALL " +

                            "SELECT DISTINCT T_OFFICE.OFFICE " +
                            "FROM H_INHOSLEECHDOM_RECORD,T_OFFICE " +
                            "WHERE H_INHOSLEECHDOM_RECORD.OCCUROFFICEID = T_OFFICE.OFFICEID\t" +
                            "AND LEECHDOMSTATE = 0 " +
                            "AND SENDLEECHDOMMARK = 0 " +
                            "AND H_INHOSLEECHDOM_RECORD.INHOSID = :INHOSID" + strWhereCommandAdd;
                }

                parameters.Add(":INHOSID", inHosId);

                data.ExecuteDataset(strCommand, parameters, dataSet);

                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public double FindLeechdomInfoByMedicareClass(string inHosID, int currentInHosMark, string detailAccountID,string medicareClass)
        {
            string strCommand = "";
            QueryParameterCollection parameters = null;
            DataSet dataSet = new DataSet();
            try
            {
                strCommand = "SELECT COALESCE(SUM(H_INHOSLEECHDOM_RECORD.MONEY),0) FROM H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND  DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMSTATE = 0 AND T_CODEX_DETAIL.MEDICARETYPE =:MEDICARETYPE AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO";
                parameters = new QueryParameterCollection(4);
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
                parameters.Add(":DETAILACCOUNTID", detailAccountID);
                parameters.Add(":MEDICARETYPE", medicareClass);

                // The database sum is converted to double, so callers receive a binary
                // floating-point value rather than a decimal.
                double result = Convert.ToDouble(this.data.ExecuteScalar(strCommand, parameters));

                return result;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

		/// <summary>
		/// Lists items from the leave-hospital tables for one stay, limited to INHOSID and
		/// CURRENTINHOSMARK pairs that have an H_BALANCE_RECORD row with OPERATETYPE 1 and
		/// MIDACCOUNTMARK 1. The three branches follow FindInHosLeechdomByInHosID but leave out the
		/// EXECTYPE and SERIALNO columns.
		/// </summary>
		public System.Data.DataSet FindMidAccountLeechdomByInHosID(string InHosID)
        {
            string strCommand = "";
            try
            {
                DataSet dataSet = new DataSet();
                // Branch one takes H_LEAVEHOSLEECHDOM_RECORD rows with LEECHDOMSTATE 0 and
                // SENDLEECHDOMMARK 0. Branch two takes P_LEAVEHOSSENDLEECHDOM rows with
                // LEECHDOMSTATE 1 directly, without pairing them to record rows. Branch three
                // takes P_LEAVEHOSSENDLEECHDOM rows with LEECHDOMSTATE 0, labelled '已发'. Each
                // branch joins H_BALANCE_RECORD on INHOSID and CURRENTINHOSMARK, so two qualifying
                // balance rows for the same stay and mark make each item appear twice.
                strCommand = "SELECT '未发'  SENDSTATE,H_LEAVEHOSLEECHDOM_RECORD.INHOSID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO,H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE,H_LEAVEHOSLEECHDOM_RECORD.AMOUNT,H_LEAVEHOSLEECHDOM_RECORD.MONEY,H_LEAVEHOSLEECHDOM_RECORD.DOSAGE,H_LEAVEHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID,H_LEAVEHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND LEECHDOMSTATE = 0 and SENDLEECHDOMMARK = 0 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND H_LEAVEHOSLEECHDOM_RECORD.INHOSID = H_BALANCE_RECORD.INHOSID AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 union all SELECT '未发'  SENDSTATE,P_LEAVEHOSSENDLEECHDOM.INHOSID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMSTATE,P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK,P_LEAVEHOSSENDLEECHDOM.DETAILACCOUNTID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO,P_LEAVEHOSSENDLEECHDOM.UNITPRICE,P_LEAVEHOSSENDLEECHDOM.AMOUNT,P_LEAVEHOSSENDLEECHDOM.MONEY,P_LEAVEHOSSENDLEECHDOM.DOSAGE,P_LEAVEHOSSENDLEECHDOM.BILLOFOFFICEID,P_LEAVEHOSSENDLEECHDOM.BILLOFDOCTORID,P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID  STOREROOMID,P_LEAVEHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE FROM P_LEAVEHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID AND P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID AND LEECHDOMSTATE=1 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND P_LEAVEHOSSENDLEECHDOM.INHOSID = H_BALANCE_RECORD.INHOSID AND P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 union all SELECT '已发'  SENDSTATE,P_LEAVEHOSSENDLEECHDOM.INHOSID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMSTATE,P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK,P_LEAVEHOSSENDLEECHDOM.DETAILACCOUNTID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO,P_LEAVEHOSSENDLEECHDOM.UNITPRICE,P_LEAVEHOSSENDLEECHDOM.AMOUNT,P_LEAVEHOSSENDLEECHDOM.MONEY,P_LEAVEHOSSENDLEECHDOM.DOSAGE,P_LEAVEHOSSENDLEECHDOM.BILLOFOFFICEID,P_LEAVEHOSSENDLEECHDOM.BILLOFDOCTORID,P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID  STOREROOMID,P_LEAVEHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE FROM P_LEAVEHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL,H_BALANCE_RECORD WHERE H_BALANCE_RECORD.INHOSID=:INHOSID AND P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_LEAVEHOSSENDLEECHDOM.INHOSID = H_BALANCE_RECORD.INHOSID AND P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK = H_BALANCE_RECORD.CURRENTINHOSMARK AND H_BALANCE_RECORD.OPERATETYPE = 1 AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 AND P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID AND LEECHDOMSTATE=0 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                // The result table is named H_INHOSLEECHDOM_RECORD, the same name
                // FindInHosLeechdomByInHosID uses, even though these rows come from the
                // leave-hospital tables.
                this.data.ExecuteDataset(strCommand, parameters, dataSet, "H_INHOSLEECHDOM_RECORD");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
