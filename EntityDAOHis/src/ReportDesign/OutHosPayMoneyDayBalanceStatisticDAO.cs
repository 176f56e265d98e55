/*
 * Reads the data for a day-end statement of discharge payments, one query per figure, most of them
 * grouped or ordered by operator ID so a caller can line up rows per operator. All queries go
 * through the single IDataAccess given to the constructor. This class never opens or closes it, so
 * the caller owns the connection and must have it ready before any call. Date-range methods bind
 * @StartTime and @EndTime and filter with BETWEEN, which includes both ends. LoadHosInvoiceItem
 * and LoadChargeKind supply lookup lists, while GetInvoiceMoney and GetChargeKindMoney return
 * amounts in the same operatorid, invoiceid, InfactMoney shape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 出院收款日结DAO类
    /// </summary>
    public class OutHosPayMoneyDayBalanceStatisticDAO
    {
        /// <summary>
        /// 数据访问
        /// </summary>
        private IDataAccess dataAccess;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据访问接口</param>
        public OutHosPayMoneyDayBalanceStatisticDAO(IDataAccess data)
        {
            // Stored as given and shared by every query method.
            this.dataAccess = data;
        }

        /// <summary>
        /// 读取发票项目
        /// </summary>
        /// <returns>发票项目dictionary</returns>
        public Dictionary<string, string> LoadHosInvoiceItem()
        {
            try
            {
                // Maps each invoice item name to its invoice ID, both held as text.
                Dictionary<string, string> retInvoiceItem = new Dictionary<string, string>();
                string sql = "select InvoiceItem,invoiceid from T_InHosInvoiceItem";
                // The reader is disposed once reading ends or an exception leaves the loop.
                using (IDataReader reader = this.dataAccess.ExecuteReader(sql))
                while (reader.Read())
                {
                    // When several rows share an InvoiceItem name, only the first one read is
                    // kept, and without this check Dictionary.Add would throw on the duplicate
                    // key. There is no ORDER BY, so which row comes first depends on the database.
                    if (!retInvoiceItem.Keys.Contains(reader["InvoiceItem"].ToString()))
                    {
                        retInvoiceItem.Add(reader["InvoiceItem"].ToString(), reader["invoiceid"].ToString());
                    }
                }
                // An empty table gives an empty dictionary, not null.
                return retInvoiceItem;
            }
            catch (Exception e)
            {
                // Only the message and inner exception are kept, with no method-specific prefix,
                // unlike the pharmacy number methods.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 读取医保结算方式
        /// </summary>
        /// <returns>医保结算方式 ilist</returns>
        public List<string> LoadChargeKind()
        {
            try
            {
                List<string> retInvoiceItem = new List<string>();
                // LIKE with wildcards on both sides matches any charge kind whose name contains
                // the text anywhere. Duplicates are kept, and the order is whatever the database
                // returns.
                string sql = "select CHARGEKIND from S_CHARGE_KIND where chargeKind like '%医保%'";
                using (IDataReader reader = this.dataAccess.ExecuteReader(sql))
                while (reader.Read())
                {
                    retInvoiceItem.Add(reader["CHARGEKIND"].ToString());
                }
                return retInvoiceItem;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 读取操作人员，去重，用于生成出院收款日结表，求某一天的操作人
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>结果DataSet</returns>
        public DataSet LoadOperatorId(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // A fresh DataSet is passed in to be filled, and the one the call returns is what
                // goes back to the caller.
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
                // The join to T_OPERATOR keeps only operators that have a row there. DISTINCT
                // collapses each operator's many balance records into one id and name pair,
                // ordered by id.
                string sql = "select distinct hb.OPERATORID,tr.OPERATORNAME from H_Balance_Record hb,T_OPERATOR tr where hb.OPERATORID=tr.OPERATORID and hb.BALANCEDATE between @StartTime and @EndTime  " +
                            "order by hb.OPERATORID";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查找每个工牌号的结算起始、终止发票号和张数
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>起始张数DataSet</returns>
        public DataSet GetMinMaxCountInvoiceId(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
                // For each operator: the lowest and highest invoice ID and the number of non-null
                // invoice IDs. The count is not derived from the range, so invoices 1001, 1002 and
                // 1005 give min 1001, max 1005 and count 3.
                string sql = "select hb.operatorid as operatorid, min(hb.invoiceID) as mininvoiceid,max(hb.invoiceId) as maxinvoiceid,count(hb.invoiceID) as countinvoiceid " +
                             "from H_Balance_Record hb where BalanceDate between @StartTime and @EndTime group by hb.OPERATORID order by hb.OPERATORID";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查找每个工牌号的住院作废发票张数
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>住院作废发票张数DataSet</returns>
        public DataSet GetCountInvalidInvoice(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
                // Counts, per operator, the non-null oldInvoice values in records with
                // invoicestate 3 and the given invoicetype, dated by operateDate. Operators with
                // no such record do not appear.
                string sql = "select operatorid, Count(oldInvoice) as oldInvoice from T_InvoiceUseDetail where invoicestate = 3 and invoicetype = '预交款发票' and operateDate between @StartTime and @EndTime " +
                             " group by operatorid order by operatorid";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找每个工牌号的作废发票
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>作废发票DataSet</returns>
        public DataSet GetInvalidInvoice(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
                // Same filter as GetCountInvalidInvoice, but it returns each record's oldInvoice
                // instead of a count, ordered by operator.
                string sql = "select operatorid, oldInvoice from T_InvoiceUseDetail tt where  invoicestate = 3 and invoicetype = '预交款发票' and operateDate between @StartTime and @EndTime order by operatorid";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找日结工牌号
        /// </summary>
        /// <param name="EndTime">日结日期</param>
        /// <returns>日结工牌号</returns>
        public string GetSettleOperator(DateTime EndTime)
        {
            try
            {
                QueryParameterCollection paramCollect = new QueryParameterCollection(1);
                paramCollect.Add("@EndTime", EndTime);
                // SettleDate is compared for equality, so only records whose stored value equals
                // EndTime exactly, time part included, match.
                string sql = "select SettleOperatorID as operatorid from T_ReckonAccounts where SettleDate = @EndTime and settleType = '住院' order by operatorid";
                // ExecuteScalar gives the first column of the first row, so when several records
                // match, the lowest operatorid after ordering is returned.
                object dateOperator = this.dataAccess.ExecuteScalar(sql, paramCollect);
                if (dateOperator != null)
                {
                   return dateOperator as string;
                }
                else
                {
                    // When there is no settlement record for that date, the result is an empty
                    // string rather than null.
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找合计的结算记录
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>合计的结算记录DataSet</returns>
        public DataSet GetSubtotal(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
	            // Sums InfactMoney of balance details whose stay, matched on both inhosid and
	            // currentinhosmark, was discharged in the range. The total goes to the discharging
	            // operator, and Coalesce turns a null sum into 0.
	            string sql = "select B.LEAVEHOSOPERATORID as operatorid, Coalesce(SUM(InfactMoney),0) as InfactMoney " +
                             "from H_Balance_Detail A,H_LEAVEHOS_RECORD B  " +
                             "where B.inhosid = A.inhosid and B.currentinhosmark = A.currentinhosmark and B.leavehosdate between @StartTime and @EndTime " +
                             "group by B.LeaveHosOperatorID order by B.LEAVEHOSOPERATORID";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找现金退款记录
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>现金退款记录DataSet</returns>
        public DataSet GetCashAdvance(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
                // Sums H_Deal_Advance.Money for payment modes whose charge type is the cash type,
                // joined to discharge records of the same stay. Grouping by ChargeType as well
                // still gives one row per operator, because only one type passes the filter.
                string sql = "select operatorid,C.ChargeType as ChargeType, Coalesce(sum(Money),0) as InfactMoney " +
                             "from H_Deal_Advance A,H_LEAVEHOS_RECORD B,H_Charge_Type C " +
                             "where C.ChargeType='现金' and A.inhosid=B.inhosid and C.ChargeTypeID = A.PayModeID AND A.currentinhosmark = B.currentinhosmark and  operatedate between @StartTime and @EndTime group by operatorid,C.ChargeType";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找支票退款记录
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>支票退款记录DataSet</returns>
        public DataSet GetChequeAdvance(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
                // Identical to GetCashAdvance except that the filter selects the cheque charge
                // type, so the two results share columns and can be read the same way.
                string sql = "select operatorid,C.ChargeType as ChargeType, Coalesce(sum(Money),0) as InfactMoney " +
                             "from H_Deal_Advance A,H_LEAVEHOS_RECORD B,H_Charge_Type C " +
                             "where C.ChargeType='支票' and A.inhosid=B.inhosid and C.ChargeTypeID = A.PayModeID AND A.currentinhosmark = B.currentinhosmark and  operatedate between @StartTime and @EndTime group by operatorid,C.ChargeType";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找各个发票项目的发票金额
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>发票金额DataSet</returns>
        public DataSet GetInvoiceMoney(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
                // Restricted to invoice items listed in T_InHosInvoiceItem, so no item ID appears
                // that is absent from that table, which LoadHosInvoiceItem also reads. The result
                // has one row per discharging operator and item.
                string sql = "select B.LeaveHosOperatorID as operatorid,A.invoiceItemID as invoiceid, Coalesce(SUM(InfactMoney),0) as InfactMoney " +
                            "from H_Balance_Detail A,H_LEAVEHOS_RECORD B " +
                            "where A.invoiceItemID in (select invoiceid from T_InHosInvoiceItem ) and B.inhosid = A.inhosid and " +
                            "B.currentinhosmark = A.currentinhosmark and B.leavehosdate between @StartTime and @EndTime group by B.LeaveHosOperatorID,A.invoiceItemID order by B.LeaveHosOperatorID";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找出院病人按医保收费类别的统筹金额
        /// </summary>
        /// <param name="StartTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>按操作员、收费类别的统筹金额DataSet</returns>
        public DataSet GetChargeKindMoney(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Only balance records with OPERATETYPE 3 count, and each stay is tied to a charge
                // kind through the fee type on its discharge record. DISCOUNTPAY, not InfactMoney,
                // is summed, though the output column is named InfactMoney.
                DataSet retDataSet = new DataSet();
                QueryParameterCollection paramCollect = new QueryParameterCollection(2);
                paramCollect.Add("@StartTime", StartTime);
                paramCollect.Add("@EndTime", EndTime);
                // The charge kind is returned as invoiceid, so the rules read it the same way as
                // GetInvoiceMoney.
                string sql = "select B.LeaveHosOperatorID as operatorid,C.CHARGEKIND as invoiceid, Coalesce(SUM(A.DISCOUNTPAY),0) as InfactMoney " +
                            "from H_BALANCE_RECORD A,H_LEAVEHOS_RECORD B,S_CHARGE_KIND C " +
                            "where A.OPERATETYPE = 3 and B.inhosid = A.inhosid and B.currentinhosmark = A.currentinhosmark and B.FEETYPEID = C.CHARGEKINDID and " +
                            "B.leavehosdate between @StartTime and @EndTime group by B.LeaveHosOperatorID,C.CHARGEKIND";
                retDataSet = this.dataAccess.ExecuteDataset(sql, paramCollect, retDataSet);
                return retDataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 对于日期时间进行格式化函数
        /// </summary>
        /// <param name="time">需要转换的时间格式</param>
        /// <returns>系统支持的格式字符串</returns>
        private string ToDateString(DateTime time)
        {
            try
            {
                // Builds date text for the connected database type, to be embedded in SQL text.
                // DB2 gets the pattern yyyy-MM-dd-HH.mm.ss, with a dash between date and time and
                // dots inside the time.
                if (this.dataAccess.DatabaseType == DatabaseType.DB2)
                {
                    //DB2形式--2007-12-27-9.3.22
                    return string.Format("{0}", time.ToString("yyyy-MM-dd-HH.mm.ss"));
                }
                else if (this.dataAccess.DatabaseType == DatabaseType.Oracle)
                {
                    //oralce形式--to_date('2007-12-26 3:22:22 ', 'yyyy-mm-dd hh24:mi:ss')
                    return string.Format("to_date('{0}', 'yyyy-mm-dd hh24:mi:ss ')"
                        , time.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    // Any database other than DB2 and Oracle gets plain yyyy-MM-dd HH:mm:ss on a
                    // 24-hour clock, so 9 pm appears as hour 21.
                    return string.Format("{0}", time.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e); 
            }
        }
    }
}
