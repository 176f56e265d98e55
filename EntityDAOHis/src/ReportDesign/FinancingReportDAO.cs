/*
 * Reads the data for a cashier's financial settlement report: registrations, priced charge
 * details, invoice use and voids, card top-ups, clinic balances, and the invoice numbers and
 * number ranges the operator used. Each public method binds the operator ID and, for most, a time
 * window to named parameters. It then runs its SQL through the shared IDataAccess passed to the
 * constructor and returns a string, an array, a dictionary or a DataSet of named tables. The
 * time-windowed queries take rows after StartTime up to and including EndTime, so adjacent windows
 * that share a boundary never count a row twice. The methods keep no state between calls and need
 * no calling order; all but GetInvoiceArea rethrow failures as LogonException with the original
 * message and inner exception.
 */
using System;
using System.Collections.Generic;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;

namespace EntityDAO.His.ReportDesign
{
    public class FinancingReportDAO
    {

        /// <summary>
        /// Connection abstraction used by every query in the class; it is assigned only by the
        /// constructor.
        /// </summary>
        private IDataAccess data = null;

        public FinancingReportDAO(IDataAccess data)
        {
            this.data = data;
        }


        /// <summary>
        /// 查找操作员的姓名和工号
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public string[] FindOperatorInfo(string OperatorID)
        {
            try
            {
                // Index 0 holds the operator name and index 1 the code number; if no row matches,
                // both stay null, and if several rows match, the last one read wins.
                string[] OperatorInfo = new string[2];
                string strSQL = "SELECT OperatorName, CodeNo FROM T_OPERATOR WHERE OperatorID=:OperatorID";

                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add(":OperatorID", OperatorID);
                // The using has no braces, so it covers the while loop that follows and disposes
                // the reader once the loop ends.
                using (IDataReader dr = data.ExecuteReader(strSQL, parms))
                while (dr.Read())
                {
                    OperatorInfo[0] = dr["OperatorName"].ToString();
                    OperatorInfo[1] = dr["CodeNo"].ToString();
                }
                return OperatorInfo;
            }
            catch (Exception e)
            {
                // Any failure, including a reader or conversion error, surfaces as LogonException
                // with the original exception kept as the inner exception.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 找出收费员收费时对应的结算员
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public string ReckonAccountsMan(string OperatorID, DateTime EndTime)
        {
            try
            {
                // Joins the operator table to the settlement records on the settling operator, so
                // the name returned is the settler's, not the cashier's. SETTLEDATE must equal
                // EndTime exactly, so the caller has to pass the settlement time itself rather
                // than any time inside the period.
                string strSQL = " SELECT  T_OPERATOR.OPERATORNAME " +
                                " FROM T_OPERATOR,T_RECKONACCOUNTS " +
                                " WHERE T_OPERATOR.OPERATORID =T_RECKONACCOUNTS.SETTLEOPERATORID " +
                                " AND  T_RECKONACCOUNTS.OPERATORID=:OperatorID " +
                                " AND T_RECKONACCOUNTS.SETTLEDATE=:EndTime " +
                                " AND T_RECKONACCOUNTS.SETTLETYPE='门诊' ";

                QueryParameterCollection parms = new QueryParameterCollection(2);
                parms.Add(":OperatorID", OperatorID);
                parms.Add(":EndTime", EndTime);
                object obj = data.ExecuteScalar(strSQL, parms);
                // ExecuteScalar gives the first column of the first row; no matching row yields
                // null, which becomes an empty string, and a database NULL turns into an empty
                // string through ToString.
                return obj == null ? "" : obj.ToString();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 得到该段时间内的挂号信息
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet GetRegisterInfo(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet dataset = new DataSet();
                // The first branch takes registrations this operator balanced or invoiced in the
                // window and leaves out those with CANCELMARK 2. The second branch adds back the
                // cancelled registrations (CANCELMARK 2) whose old registration invoice this
                // operator marked with state 2 or 3 in the window. UNION drops rows that both
                // branches return.
                string strSQL = " SELECT * " +
                                " FROM T_REGISTER_INFO " +
                                " WHERE ((BALANCEDATE > :StartTime1 AND BALANCEDATE <=:EndTime1) " +
                                " OR (INVOICEDATE > :StartTime2 AND INVOICEDATE<=:EndTime2)) " +
                                " AND (BALANCEOPERATOR=:OperatorID1 OR INVOICEOPERATOR=:OperatorID2) " +
                                " AND CANCELMARK<> 2 " +//不取退号的
                                " UNION " +
                                " SELECT T_REGISTER_INFO.* " +
                                " FROM T_INVOICEUSEDETAIL,T_REGISTER_INFO " +
                                " WHERE T_INVOICEUSEDETAIL.OLDINVOICE=T_REGISTER_INFO.INVOICEID " +
                                " AND T_INVOICEUSEDETAIL.OPERATORID=:OperatorID3 " +
                                " AND (INVOICESTATE=2 OR INVOICESTATE=3) " +
                                " AND INVOICETYPE='挂号发票' " +
                                " AND CANCELMARK<> 0 " +
                                " AND T_INVOICEUSEDETAIL.OPERATEDATE > :StartTime3 AND T_INVOICEUSEDETAIL.OPERATEDATE <=:EndTime3 " +
                                " AND CANCELMARK=2 ";//判断是否是退号处的废票

                // Each placeholder in the SQL has its own numbered name, so the same three values
                // are bound nine times, once per occurrence.
                QueryParameterCollection parms = new QueryParameterCollection(9);
                parms.Add(":StartTime1", StartTime);
                parms.Add(":EndTime1", EndTime);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
                parms.Add(":OperatorID1", OperatorID);
                parms.Add(":OperatorID2", OperatorID);
                parms.Add(":OperatorID3", OperatorID);
                parms.Add(":StartTime3", StartTime);
                parms.Add(":EndTime3", EndTime);

                // The rows land in a fresh DataSet as a table named T_REGISTER_INFO, which is the
                // name callers must look up.
                data.ExecuteDataset(strSQL, parms, dataset, "T_REGISTER_INFO");

                return dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 得到该段时间内的划价信息
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <returns></returns>
        public DataSet GetDetailAccount(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet dataset = new DataSet();
                // Uses the same two-branch shape as the registration query, but on charge detail
                // rows. Each row gains its report item from D_SUMMARY_INFO and its charge kind and
                // insurance flag from S_CHARGE_KIND, joined through SICKTYPEID. Detail rows with
                // no matching summary item or charge kind are left out by the inner joins.
                string strSQL = " SELECT b.*,a.ReportItem,c.CHARGEKIND,c.ISNOTMEDINSURANCE" +
                                " FROM D_DETAIL_ACCOUNT b,D_SUMMARY_INFO a,S_CHARGE_KIND c" +
                                " WHERE a.ItemID=b.ItemID and b.SICKTYPEID =c. CHARGEKINDID and ((b.BALANCEDATE > :StartTime1 " +
                                " AND b.BALANCEDATE <= :EndTime1) " +
                                " OR (b.INVOICEDATE > :StartTime2 AND b.INVOICEDATE<=:EndTime2)) " +
                                " AND (b.BALANCEOPERATOR=:OperatorID1 OR b.INVOICEOPERATOR=:OperatorID2)" +
                                " AND b.CANCELMARK <> 2 " +
                                " UNION " +
                                " SELECT D_DETAIL_ACCOUNT.*,D_SUMMARY_INFO.ReportItem,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE " +
                                " FROM T_INVOICEUSEDETAIL,D_DETAIL_ACCOUNT,D_SUMMARY_INFO,S_CHARGE_KIND" +
                                " WHERE T_INVOICEUSEDETAIL.OLDINVOICE=D_DETAIL_ACCOUNT.INVOICEID AND D_SUMMARY_INFO.ItemID=D_DETAIL_ACCOUNT.ItemID and " +
                                " d_Detail_Account.SICKTYPEID =S_CHARGE_KIND. CHARGEKINDID and T_INVOICEUSEDETAIL.OPERATORID= :OperatorID3 " +
                                " AND (INVOICESTATE=2 OR INVOICESTATE=3) " +
                                " AND INVOICETYPE='门诊发票' " +
                                " AND CANCELMARK <> 0 " +
                                " AND T_INVOICEUSEDETAIL.OPERATEDATE > :StartTime3 AND T_INVOICEUSEDETAIL.OPERATEDATE <=:EndTime3 " +
                                " AND CANCELMARK = 2 ";//判断是否是退费处的废票

                QueryParameterCollection parms = new QueryParameterCollection(9);
                parms.Add(":StartTime1", StartTime);
                parms.Add(":EndTime1", EndTime);
                parms.Add(":StartTime2", StartTime);
                parms.Add(":EndTime2", EndTime);
                parms.Add(":OperatorID1", OperatorID);
                parms.Add(":OperatorID2", OperatorID);
                parms.Add(":OperatorID3", OperatorID);
                parms.Add(":StartTime3", StartTime);
                parms.Add(":EndTime3", EndTime);

                // Result table name D_DETAIL_ACCOUNT is what callers read back.
                data.ExecuteDataset(strSQL, parms, dataset, "D_DETAIL_ACCOUNT");

                return dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 取得发票使用情况
        /// </summary>
        /// <param name="OperatorID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet GetInvoiceUseDetail(string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark)
        {
            try
            {
                DataSet dataset = new DataSet();
                // Raw invoice-use rows for the operator in the window are loaded first, as table
                // T_INVOICEUSEDETAIL; the same three parameters are then reused by every query in
                // the loop.
                string strSQL = " SELECT OPERATORID,CURRENTINVOICE,OLDINVOICE,INVOICESTATE,INVOICETYPE,OPERATEDATE " +
                                " FROM T_INVOICEUSEDETAIL" +
                                " WHERE OPERATORID=:OperatorID" +
                                " AND OPERATEDATE > :StartTime AND OPERATEDATE <= :EndTime  " ;

                QueryParameterCollection parms = new QueryParameterCollection(3);
                parms.Add(":OperatorID", OperatorID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                data.ExecuteDataset(strSQL, parms, dataset, "T_INVOICEUSEDETAIL");


                // Runs once for invoice state 2 and once for state 3. Each pass adds a count table
                // v_ReturnedVouchers2 or 3 and a money table v_RVMoney2 or 3, so the DataSet ends
                // up with five tables.
                for (int i = 2; i < 4; i++)
                {
                    // Closes the derived table that each query below opens with "FROM ( " and
                    // names it T.
                    string PubSql = " )T ";
                    string iState = i.ToString();
                    // The state number is spliced into the text instead of bound; it comes only
                    // from the loop counter, so it is always 2 or 3. This registration branch is
                    // appended only when RegisterMark is 0.
                    string RegisterSql = " UNION ALL " +
                                         " SELECT DISTINCT A.INVOICEID AS INVOICEID " +
                                         " FROM T_REGISTER_INFO A, T_INVOICEUSEDETAIL B" +
                                         " WHERE A.INVOICEID=B.OLDINVOICE AND B.OPERATORID=:OperatorID" +
                                         " AND  INVOICETYPE='挂号发票' AND A.INVOICEID NOT LIKE 'Z%' AND INVOICESTATE=" + iState +
                                         " AND (B.OPERATEDATE > :StartTime AND B.OPERATEDATE <= :EndTime) ";

                    // Counts distinct old outpatient invoice numbers in the given state. With the
                    // registration branch, the two DISTINCT lists are joined by UNION ALL, so the
                    // count is the sum of both lists. COALESCE makes the result 0 rather than
                    // NULL.
                    strSQL = " SELECT COALESCE(COUNT(INVOICEID),0) " +
                             " FROM ( " +
                              " SELECT DISTINCT T_INVOICEUSEDETAIL.OLDINVOICE AS INVOICEID " +
                              " FROM T_INVOICEUSEDETAIL" +
                              " WHERE OPERATORID=:OperatorID AND INVOICETYPE='门诊发票' AND INVOICESTATE=" + iState + 
                              " AND (OPERATEDATE > :StartTime AND OPERATEDATE <= :EndTime) ";
                    strSQL = strSQL + (RegisterMark == 0 ? RegisterSql : "") + PubSql;
                    // The parameter set is reused by name: :OperatorID, :StartTime and :EndTime
                    // each appear several times in this SQL and all take the values bound above.
                    data.ExecuteDataset(strSQL, parms, dataset, "v_ReturnedVouchers"+i.ToString());

                    // For registrations, the five fee columns are added per row, and the same
                    // total is reported both as MONEY and as SELFMONEY. Only cancelled
                    // registrations (CANCELMARK 2) count.
                    RegisterSql = " UNION ALL " +
                                  " SELECT COALESCE(SUM( REGISTERFEE + EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY),0) AS MONEY," +
                                  " COALESCE(SUM( REGISTERFEE + EXAMINEMONEY + CASECOST + CHECKFEE + BESPEAKMONEY),0) AS SELFMONEY" +
                                  " FROM T_REGISTER_INFO A, T_INVOICEUSEDETAIL B" +
                                  " WHERE A.INVOICEID=B.OLDINVOICE AND CANCELMARK=2 " +//防止把丢失发票的废票统计进去
                                  " AND B.OPERATORID=:OperatorID AND  INVOICETYPE='挂号发票' AND A.INVOICEID NOT LIKE 'Z%' " +
                                  " AND INVOICESTATE=" + iState +
                                  " AND (B.OPERATEDATE > :StartTime AND B.OPERATEDATE <= :EndTime) ";

                    // The outer sums are multiplied by -1 so that voided amounts come back
                    // negative; for example, two voided outpatient rows of 30 and 20 give -50 in
                    // both columns, and no rows give 0.
                    strSQL = " SELECT COALESCE(SUM(MONEY),0) * -1,COALESCE(SUM(SELFMONEY),0) * -1 " +
                             " FROM ( " +
                              " SELECT D_DETAIL_ACCOUNT.MONEY,D_DETAIL_ACCOUNT.SELFMONEY" +
                              " FROM T_INVOICEUSEDETAIL,D_DETAIL_ACCOUNT" +
                              " WHERE T_INVOICEUSEDETAIL.OPERATORID=:OperatorID AND INVOICESTATE=" + iState + " AND INVOICETYPE='门诊发票'" +
                              " AND  CANCELMARK=2 " +
                              " AND (T_INVOICEUSEDETAIL.OPERATEDATE > :StartTime AND T_INVOICEUSEDETAIL.OPERATEDATE <= :EndTime) " +
                              " AND  T_INVOICEUSEDETAIL.OLDINVOICE=D_DETAIL_ACCOUNT.INVOICEID ";
                    strSQL = strSQL + (RegisterMark == 0 ? RegisterSql : "") + PubSql;
                    data.ExecuteDataset(strSQL, parms, dataset, "v_RVMoney" + i.ToString());
                }

                return dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Returns the total ADDMONEY for each of the three business types in the IN list, keyed by
        /// business type. A type with no rows in the window is absent from the dictionary, so
        /// callers have to check that a key exists before reading it.
        /// </summary>
        public Dictionary<string,decimal> GetCardSaving(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                Dictionary<string,decimal> dictionary=new Dictionary<string,decimal>() ;
                                
                string operatorColumn = string.Empty;
                // On Oracle the column name is double-quoted, which also makes it case-sensitive
                // there; ODBC and every other database type use the bare name.
                if (data.DatabaseType == Sylatro.Data.DatabaseType.Oracle)
                {
                    operatorColumn = "\"OPERATOR\"";
                }
                else if (data.DatabaseType == Sylatro.Data.DatabaseType.ODBC)
                {
                    operatorColumn = "OPERATOR";
                }
                else
                {
                    operatorColumn = "OPERATOR";
                }

                string strSQL = " SELECT COALESCE(SUM(ADDMONEY),0) AS ADDMONEY,BUSINESSTYPE " +
                                " FROM T_CARD_SAVING" +
                                " WHERE  "+operatorColumn+" = :OperatorID " +
                                " AND  ADDMONEYDATE > :StartTime AND ADDMONEYDATE <= :EndTime " +
                                " AND BUSINESSTYPE in ('充值','退款','退费') " +
                                " GROUP BY BUSINESSTYPE" ;

                QueryParameterCollection parms = new QueryParameterCollection(9);
                parms.Add(":OperatorID", OperatorID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);

                using (IDataReader dr = data.ExecuteReader(strSQL, parms))
                while (dr.Read())
                {
                    // GROUP BY BUSINESSTYPE gives each key at most once, so Add cannot hit a
                    // duplicate. COALESCE keeps ADDMONEY from being a database NULL before the
                    // decimal conversion.
                    dictionary.Add(dr["BUSINESSTYPE"].ToString(), Convert.ToDecimal(dr["ADDMONEY"]));
                }

                return dictionary;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Sums clinic balance money per combination of balance mode and charge kind, joined
        /// through SICKTYPEID; SUM has no COALESCE here, so readers of the MONEY column may see
        /// DBNull.
        /// </summary>
        public DataSet GetClinicBalance(string OperatorID, DateTime StartTime, DateTime EndTime)
        {
            try
            {                
                DataSet dataset = new DataSet();
                string strSQL = " SELECT SUM(MONEY) AS MONEY,BALANCEMODE,CHARGEKIND " +
                                " FROM D_CLINICBALANCE,S_CHARGE_KIND " +
                                " WHERE OPERATORID = :OperatorID AND D_CLINICBALANCE.SICKTYPEID=S_CHARGE_KIND.CHARGEKINDID AND " +
                                " OPERATEDATE > :StartTime AND OPERATEDATE <=:EndTime " +
                                " GROUP BY BALANCEMODE,CHARGEKIND ";

                QueryParameterCollection parms = new QueryParameterCollection(3);
                parms.Add(":OperatorID", OperatorID);
                parms.Add(":StartTime", StartTime);
                parms.Add(":EndTime", EndTime);
                data.ExecuteDataset(strSQL, parms, dataset, "D_CLINICBALANCE");

                return dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Builds one derived list of invoice numbers and queries it twice with the same
        /// parameters. The first query gives the lowest and highest number, into table
        /// v_BeginEndInvoice. The second gives the distinct count, into v_InvoiceSum. Registration
        /// invoices join the list only when RegisterMark is 0.
        /// </summary>
        public DataSet GetInvoice(string OperatorID, DateTime StartTime, DateTime EndTime,int RegisterMark)
        {
            // The same filter is inserted into both the charge-detail branch and the registration
            // branch.
            string strNotCancelMarkRegister = " AND CANCELMARK <> 2 "; //不取退挂号
            // Over an empty list, MIN and MAX are NULL, and COALESCE turns both into a single
            // space.
            string columnMinMax = " SELECT  COALESCE(Min(Distinct INVOICEID),' '),COALESCE(Max(Distinct INVOICEID),' ') ";
            string countInvoice = " SELECT  COALESCE(COUNT(distinct invoiceid),0) ";

            // There are four outpatient branches. The first takes invoices printed on charge
            // details of kinds not flagged '不打票' and with a nonzero balance state. The next two
            // take old numbers in state 1 and current numbers in state 0 or 4. The last takes old
            // numbers in state 0 whose replacement invoice has a detail invoiced inside the
            // window. Every placeholder carries its own suffix.
            string fromSQL = @" FROM (
                    SELECT a.InvoiceID FROM d_Detail_Account a inner join S_CHARGE_KIND b on a.SICKTYPEID=b.CHARGEKINDID 
                    WHERE b.ISNOTMEDINSURANCE<>'不打票' and 
                    a.INVOICEOPERATOR=:OperatorID1 AND (a.INVOICEDATE > :StartTime1 AND a.INVOICEDATE <= :EndTime1) and 
                    BALANCESTATE <> 0 " + strNotCancelMarkRegister + @" UNION ALL
                    SELECT OldInvoice AS INVOICEID FROM t_InvoiceUseDetail 
                    WHERE (t_InvoiceUseDetail.OperateDate > :StartTime2 AND t_InvoiceUseDetail.OperateDate <= :EndTime2) AND 
                    InvoiceType='门诊发票' AND InvoiceState=1 AND OperatorID=:OperatorID2
                    UNION ALL
                    SELECT CurrentInvoice AS INVOICEID FROM t_InvoiceUseDetail  
                    WHERE (t_InvoiceUseDetail.OperateDate > :StartTime3 AND t_InvoiceUseDetail.OperateDate <= :EndTime3) AND 
                    InvoiceType='门诊发票'  AND (InvoiceState =0 or InvoiceState =4) AND OperatorID=:OperatorID3
                    UNION ALL
                    SELECT OldInvoice AS INVOICEID FROM t_InvoiceUseDetail,d_Detail_Account  
                    WHERE (t_InvoiceUseDetail.OperateDate > :StartTime4 AND t_InvoiceUseDetail.OperateDate <= :EndTime4) AND 
                    InvoiceType='门诊发票'  AND InvoiceState =0 AND t_InvoiceUseDetail.OperatorID=:OperatorID4 and 
                    t_InvoiceUseDetail.CURRENTINVOICE = d_Detail_Account.INVOICEID and 
                    INVOICEDATE > :StartTime41 AND INVOICEDATE <= :EndTime41 ";

            // The registration branches match the outpatient ones and also leave out numbers
            // starting with Z. The text begins with UNION ALL, so it must come straight after
            // fromSQL and before endSQL.
            string registerFromSQL = @"UNION ALL
                    SELECT A.InvoiceID AS INVOICEID FROM t_Register_Info A 
                    WHERE A.INVOICEOPERATOR=:OperatorID5 AND (INVOICEDATE > :StartTime5 AND INVOICEDATE <= :EndTime5) AND INVOICEID NOT LIKE 'Z%'  and 
                    BALANCESTATE <> 0 " + strNotCancelMarkRegister + @"UNION ALL
                    SELECT CurrentInvoice AS INVOICEID FROM t_InvoiceUseDetail
                    WHERE (t_InvoiceUseDetail.OperateDate > :StartTime6 AND OperateDate <= :EndTime6) AND InvoiceType='挂号发票' AND OLDINVOICE NOT LIKE 'Z%'   AND 
                    (InvoiceState =0 or InvoiceState =4) AND OperatorID=:OperatorID6
                    UNION ALL
                    SELECT OldInvoice AS INVOICEID FROM t_InvoiceUseDetail,t_Register_Info
                    WHERE (t_InvoiceUseDetail.OperateDate > :StartTime7 AND t_InvoiceUseDetail.OperateDate <= :EndTime7) AND 
                    InvoiceType='挂号发票' AND t_Register_Info.INVOICEID NOT LIKE 'Z%'   AND InvoiceState =0 AND t_InvoiceUseDetail.OperatorID=:OperatorID7 and 
                    t_InvoiceUseDetail.CURRENTINVOICE = t_Register_Info.INVOICEID and INVOICEDATE > :StartTime71 AND 
                    INVOICEDATE <= :EndTime71";

            // Closes the derived table and leaves out the all-zero number and numbers starting
            // with a lowercase y.
            string endSQL = @" )T where InvoiceID<>'0000000000' and InvoiceID not like 'y%'";

            try
            {
                DataSet dataset = new DataSet();
                QueryParameterCollection parms;

                string strSQL = "";
                
                // The parameter list matches the SQL text being used: 25 names when the
                // registration branches (OperatorID5 to 7 and their times) are included, and 14
                // when only fromSQL is used.
                if (RegisterMark == 0)
                {
                    parms = new QueryParameterCollection(25);
                    parms.Add(":OperatorID1", OperatorID);
                    parms.Add(":StartTime1", StartTime);
                    parms.Add(":EndTime1", EndTime);
                    parms.Add(":StartTime2", StartTime);
                    parms.Add(":EndTime2", EndTime);
                    parms.Add(":OperatorID2", OperatorID);
                    parms.Add(":StartTime3", StartTime);
                    parms.Add(":EndTime3", EndTime);
                    parms.Add(":OperatorID3", OperatorID);
                    parms.Add(":StartTime4", StartTime);
                    parms.Add(":EndTime4", EndTime);
                    parms.Add(":OperatorID4", OperatorID);
                    parms.Add(":StartTime41", StartTime);
                    parms.Add(":EndTime41", EndTime);
                    parms.Add(":OperatorID5", OperatorID);
                    parms.Add(":StartTime5", StartTime);
                    parms.Add(":EndTime5", EndTime);
                    parms.Add(":StartTime6", StartTime);
                    parms.Add(":EndTime6", EndTime);
                    parms.Add(":OperatorID6", OperatorID);
                    parms.Add(":StartTime7", StartTime);
                    parms.Add(":EndTime7", EndTime);
                    parms.Add(":OperatorID7", OperatorID);
                    parms.Add(":StartTime71", StartTime);
                    parms.Add(":EndTime71", EndTime);

                    // Both queries share the same text after the select list, so the range and the
                    // count always come from the same set of numbers.
                    strSQL = columnMinMax + fromSQL + registerFromSQL + endSQL;
                    data.ExecuteDataset(strSQL, parms, dataset, "v_BeginEndInvoice");

                    strSQL = countInvoice + fromSQL + registerFromSQL + endSQL;
                    data.ExecuteDataset(strSQL, parms, dataset, "v_InvoiceSum");
                }
                else
                {
                    parms = new QueryParameterCollection(14);
                    parms.Add(":OperatorID1", OperatorID);
                    parms.Add(":StartTime1", StartTime);
                    parms.Add(":EndTime1", EndTime);
                    parms.Add(":StartTime2", StartTime);
                    parms.Add(":EndTime2", EndTime);
                    parms.Add(":OperatorID2", OperatorID);
                    parms.Add(":StartTime3", StartTime);
                    parms.Add(":EndTime3", EndTime);
                    parms.Add(":OperatorID3", OperatorID);
                    parms.Add(":StartTime4", StartTime);
                    parms.Add(":EndTime4", EndTime);
                    parms.Add(":OperatorID4", OperatorID);
                    parms.Add(":StartTime41", StartTime);
                    parms.Add(":EndTime41", EndTime);

                    strSQL = columnMinMax + fromSQL + endSQL;
                    data.ExecuteDataset(strSQL, parms, dataset, "v_BeginEndInvoice");

                    strSQL = countInvoice + fromSQL + endSQL;
                    data.ExecuteDataset(strSQL, parms, dataset, "v_InvoiceSum");
                }
                return dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the used invoice numbers as "first-last," pieces, one for each invoice segment
        /// assigned to the operator. For example, segments 0001000-0001999 and 0005000-0005999 with
        /// numbers 0001010 to 0001050 and 0005000 to 0005003 used give
        /// "0001010-0001050,0005000-0005003,". The trailing comma is kept. There is no try/catch,
        /// so database errors reach the caller unwrapped.
        /// </summary>
        public string GetInvoiceArea(string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark)
        {
            string strArea = string.Empty;
            string startArea = string.Empty;
            string endArea = string.Empty;
            QueryParameterCollection operatorParms = new QueryParameterCollection(1);
            operatorParms.Add(":OperatorID", OperatorID);

            // This fragment ends with UNION ALL and sits between two branches of the query below;
            // when RegisterMark is not 0 it is empty, and the UNION ALL before it links directly
            // to the last branch.
            string strSQL1 = RegisterMark == 0 ? " SELECT A.INVOICEID AS INVOICEID,A.OPERATEDATE FROM T_REGISTER_INFO A " +
                                                " WHERE  (INVOICEDATE > :StartTime AND INVOICEDATE <= :EndTime) " +
                                                " AND A.INVOICEOPERATOR=:OperatorID  UNION ALL " : "";
            // Segments come in ascending STARTNUMBER order, so the pieces of the result string
            // follow that order.
            string strSQL = @" SELECT INVOICETYPE,STARTNUMBER,ENDNUMBER,OPERATORID " +
                            " FROM T_OPERATOR_INVOICE WHERE " +
                            " INVOICETYPE='门诊发票' AND OPERATORID=:OperatorID " + //门诊发票中包含挂号的票据
                            " ORDER BY STARTNUMBER ASC ";
            // The per-segment query below runs while this reader is still open on the same data
            // object.
            using (IDataReader dr = data.ExecuteReader(strSQL, operatorParms))
            {
                while (dr.Read())
                {
                    startArea = dr["STARTNUMBER"].ToString();
                    endArea = dr["ENDNUMBER"].ToString();

                    // Segment bounds are bound as strings, so BETWEEN compares invoice numbers as
                    // text; numbers of different lengths are ordered character by character, not
                    // by numeric value.
                    QueryParameterCollection parms = new QueryParameterCollection(5);
                    parms.Add(":StartTime", StartTime);
                    parms.Add(":EndTime", EndTime);
                    parms.Add(":OperatorID", OperatorID);
                    parms.Add(":StartArea", startArea);
                    parms.Add(":EndArea", endArea);

                    // MAX comes first and MIN second, so column 0 is the last number used in the
                    // segment and column 1 is the first.
                    strSQL = @" SELECT COALESCE(MAX(DISTINCT INVOICEID),''),COALESCE(MIN(DISTINCT INVOICEID),'') " +
                            " FROM (" +
                             " SELECT A.INVOICEID,A.OPERATEDATE FROM D_DETAIL_ACCOUNT A INNER JOIN S_CHARGE_KIND B ON A.SICKTYPEID=B.CHARGEKINDID" +
                             " WHERE B.ISNOTMEDINSURANCE<>'不打票' AND " +
                              " (A.INVOICEDATE > :StartTime AND A.INVOICEDATE <= :EndTime ) " +
                              " AND A.INVOICEOPERATOR=:OperatorID " +
                             " UNION ALL " +
                             " SELECT OLDINVOICE AS INVOICEID,OPERATEDATE FROM T_INVOICEUSEDETAIL " +
                             " WHERE (T_INVOICEUSEDETAIL.OPERATEDATE > :StartTime AND T_INVOICEUSEDETAIL.OPERATEDATE <= :EndTime ) AND " +
                             " INVOICETYPE='门诊发票' AND INVOICESTATE=1 AND OPERATORID=:OperatorID " +
                             " UNION ALL " +
                             " SELECT OLDINVOICE AS INVOICEID,OPERATEDATE FROM T_INVOICEUSEDETAIL " +
                             " WHERE (T_INVOICEUSEDETAIL.OPERATEDATE > :StartTime AND T_INVOICEUSEDETAIL.OPERATEDATE <= :EndTime ) AND " +
                             " INVOICETYPE='门诊发票'  AND INVOICESTATE =0 AND OPERATORID=:OperatorID " +
                             " UNION ALL " +
                             strSQL1 +
                             " SELECT OLDINVOICE AS INVOICEID,OPERATEDATE FROM T_INVOICEUSEDETAIL " +
                             " WHERE (T_INVOICEUSEDETAIL.OPERATEDATE > :StartTime AND OPERATEDATE <= :EndTime ) AND " +
                             " INVOICETYPE='挂号发票'  AND INVOICESTATE =0 AND OPERATORID=:OperatorID " +
                             " )T " +
                             " WHERE INVOICEID BETWEEN :StartArea AND :EndArea AND INVOICEID<>'0000000000' " +
                             " AND INVOICEID NOT LIKE 'Y%' ";

                    using (IDataReader dataSelect = data.ExecuteReader(strSQL, parms))
                    {
                        while (dataSelect.Read())
                        {
                            // An empty pair means no invoice from this window fell inside the
                            // segment, and the segment is skipped.
                            if (dataSelect[0].ToString() != "" && dataSelect[1].ToString() != "")
                            {
                                // Writes MIN then MAX, giving "first-last," for this segment.
                                strArea += dataSelect[1].ToString() + "-" + dataSelect[0].ToString() + ",";
                            }
                        }
                    }
                }
            }
            return strArea;
        }
    }
}
