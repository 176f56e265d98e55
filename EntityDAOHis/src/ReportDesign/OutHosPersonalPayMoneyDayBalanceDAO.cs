/*
 * Supplies the figures for one operator's settlement day report. Each method runs one query
 * through the IDataAccess given to the constructor and returns a scalar, a DataSet or a dictionary
 * built from a data reader. Two loaders read lookup data: invoice item names mapped to IDs, and
 * charge kinds whose name contains 医保. The remaining methods take an operator ID and a time window
 * and report invoice ranges and counts, invoices in states 2 and 3, advance payments by charge
 * type, refund sums, and balance amounts in total and per invoice item. No method catches
 * exceptions, so database and cast errors reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 住院个人支付款日报表
    /// </summary>
    public class OutHosPersonalPayMoneyDayBalanceDAO
    {
        /// <summary>
        /// 数据操作类
        /// </summary>
        private IDataAccess _dataAccess;

        /// <summary>
        /// No null check; a null dataAccess fails at the first query.
        /// </summary>
        public OutHosPersonalPayMoneyDayBalanceDAO(IDataAccess dataAccess)
        {
            _dataAccess = dataAccess;
        }

        /// <summary>
        /// 加载住院住院发票拆分项目
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> LoadHosInvoiceItem()
        {
            // Column 0 becomes the dictionary key and column 1 the value.
            string strSql = "select InvoiceItem,invoiceID from T_InHosInvoiceItem";

            Dictionary<string, string> itemDic = new Dictionary<string, string>();
            // The using statement disposes the reader even if reading throws; the while loop is
            // its body.
            using (IDataReader reader = _dataAccess.ExecuteReader(strSql))
            while (reader.Read())
            {
                // When an InvoiceItem repeats, the first row's invoiceID is kept and later rows
                // are skipped, because Add would throw on a duplicate key.
                if (!itemDic.ContainsKey(reader.GetString(0)))
                {
                    itemDic.Add(reader.GetString(0), reader.GetString(1));
                }
            }

            return itemDic;
        }

        /// <summary>
        /// 加载住院收费类型（医保收费类型）
        /// </summary>
        /// <returns></returns>
        public List<string> LoadChargeKind()
        {
            // The LIKE pattern keeps charge kinds containing 医保 anywhere in the name, in the order
            // the reader returns them.
            string strSql = "select ChargeKind from S_CHARGE_KIND where chargeKind like '%医保%'";

            List<string> chargeKind = new List<string>();
            using (IDataReader reader = _dataAccess.ExecuteReader(strSql))
            while (reader.Read())
            {
                chargeKind.Add(reader.GetString(0));
            }

            return chargeKind;
        }

        /// <summary>
        /// 获取结账员姓名
        /// </summary>
        /// <param name="operatorID">结账员ID</param>
        /// <returns></returns>
        public string GetOperatorName(string operatorID)
        {
            QueryParameterCollection QueryParams = new QueryParameterCollection();
            QueryParams.Add("@OperatorID", operatorID);

            // string.Format only inserts the parameter name @OperatorID into the text; the value
            // itself is bound through QueryParams. The same pattern is used by every query below.
            string sqlStr = string.Format("select operatorName from T_OPERATOR where OperatorID = {0}", "@OperatorID");
            object obj = _dataAccess.ExecuteScalar(sqlStr, QueryParams);
            // No row gives null and so an empty string. Any value that is not a string, DBNull
            // included, passes this test and comes back as null from the as cast.
            if (obj != null)
                return obj as string;
            else
                return string.Empty;
        }

        /// <summary>
        /// 获取结算员ID
        /// </summary>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public string GetSettleOperatorID(DateTime endTime)
        {
            QueryParameterCollection classParams = new QueryParameterCollection();
            classParams.Add("@endTime", endTime);
            // SettleDate must equal endTime exactly, time part included, and only rows with
            // settleType '住院' qualify.
            string strSql = string.Format("select SettleOperatorID from T_ReckonAccounts where SettleDate = {0} and settleType = '住院'", "@endTime");
            object obj = _dataAccess.ExecuteScalar(strSql, classParams);
            if (obj != null)
                return obj as string;
            else
                return string.Empty;
        }

        /// <summary>
        /// 获取住院发票号实际使用最大最小发票号
        /// </summary>
        /// <returns></returns>
        public DataSet GetBalanceMinMaxID(string operatorID, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection classParams = new QueryParameterCollection();
            classParams.Add("@OperatorID", operatorID);
            classParams.Add("@StartTime", startTime);
            classParams.Add("@EndTime", endTime);
            // Returns one row of three unaliased columns, read by position: the smallest
            // invoiceID, the largest invoiceID and their count. With no match, standard SQL gives
            // null for min and max and 0 for the count. The window is on BalanceDate.
            string strSql = string.Format("select min(invoiceID),max(invoiceID),Count(invoiceID) from H_Balance_Record where OperatorID = {0} and BalanceDate between {1} and {2}", "@OperatorID", "@StartTime", "@EndTime");

            return _dataAccess.ExecuteDataset(strSql, classParams);
        }

        /// <summary>
        ///  获取异常票领用统计
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Dictionary<int, int> GetUseDetailCount(string operatorID, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection classParams = new QueryParameterCollection();
            classParams.Add("@OperatorID", operatorID);
            classParams.Add("@StartTime", startTime);
            classParams.Add("@EndTime", endTime);

            Dictionary<int, int> invoiceUseDetailCountDic = new Dictionary<int, int>();
            // Grouping by invoicestate gives at most one row per state, 2 or 3, so Add never meets
            // a duplicate key. A state with no rows is absent from the dictionary rather than
            // mapped to 0.
            string strSql = string.Format("select invoicestate,Count(oldInvoice) from T_InvoiceUseDetail where operatorID = {0} and invoicestate in (2,3) and invoicetype = '预交款发票' and operateDate between {1} and {2} group by invoicestate",
                "@OperatorID", "@StartTime", "@EndTime");
            using (IDataReader reader = _dataAccess.ExecuteReader(strSql, classParams))
            while (reader.Read())
            {
                invoiceUseDetailCountDic.Add(reader.GetInt32(0), reader.GetInt32(1));
            }

            return invoiceUseDetailCountDic;
        }

        /// <summary>
        /// 异常票号记录
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Dictionary<int, string> GetUseDetailInvoice(string operatorID, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection classParams = new QueryParameterCollection();
            classParams.Add("@OperatorID", operatorID);
            classParams.Add("@StartTime", startTime);
            classParams.Add("@EndTime", endTime);

            Dictionary<int, string> invoiceUseDetailInvoiceDic = new Dictionary<int, string>();
            // Grouping by both columns returns each distinct oldInvoice once per state.
            string strSql = string.Format("select invoicestate,oldInvoice from T_InvoiceUseDetail where operatorID = {0} and invoicestate in (2,3) and invoicetype = '预交款发票' and operateDate between {1} and {2} group by invoicestate,oldInvoice",
                "@OperatorID", "@StartTime", "@EndTime");
            using (IDataReader reader = _dataAccess.ExecuteReader(strSql, classParams))
            while (reader.Read())
            {
                int state = reader.GetInt32(0);
                // Numbers are joined per state with commas, e.g. rows (2,A), (2,B), (3,C) give
                // {2:"A,B", 3:"C"}.
                if (invoiceUseDetailInvoiceDic.ContainsKey(state))
                {
                    invoiceUseDetailInvoiceDic[state] += "," + reader.GetString(1);
                }
                else
                {
                    invoiceUseDetailInvoiceDic.Add(state, reader.GetString(1));
                }
            }

            return invoiceUseDetailInvoiceDic;
        }

        /// <summary>
        /// 预交款
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Dictionary<string, decimal> GetAdvance(string operatorID, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection classParams = new QueryParameterCollection();
            classParams.Add("@OperatorID", operatorID);
            classParams.Add("@StartTime", startTime);
            classParams.Add("@EndTime", endTime);

            Dictionary<string, decimal> advanceDic = new Dictionary<string, decimal>();
            // Only the charge types 现金 and 支票 are counted, and an advance is counted only when a
            // leave record exists for the same INHOSID and CURRENTINHOSMARK. Coalesce turns a null
            // sum into 0; a type with no rows is absent from the dictionary.
            string strSql = string.Format("select C.ChargeType,Coalesce(sum(Money),0) from H_Deal_Advance A,H_LEAVEHOS_RECORD B,H_Charge_Type C where C.ChargeType in ('现金','支票') and A.inhosid=B.inhosid and A.currentinhosmark = B.currentinhosmark and OperatorID = {0} and C.ChargeTypeID = A.PayModeID and operatedate between {1} and {2} group by C.ChargeType", "@OperatorID", "@StartTime", "@EndTime");
            using (IDataReader reader = _dataAccess.ExecuteReader(strSql, classParams))
            while (reader.Read())
            {
                advanceDic.Add(reader.GetString(0), reader.GetDecimal(1));
            }
            return advanceDic;
        }

        /// <summary>
        /// 现金退款票据
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet GetRefundment(string operatorID, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection classParams = new QueryParameterCollection();
            classParams.Add("@OperatorID", operatorID);
            classParams.Add("@StartTime", startTime);
            classParams.Add("@EndTime", endTime);
            // Each SUM is wrapped in coalesce and aliased, so the single returned row has named
            // columns holding 0 rather than null when nothing matches. The window here is on
            // operatedate, while GetBalanceMinMaxID uses BalanceDate.
            string strSql = string.Format("select coalesce(SUM(CashReturn),0) as CashReturn,coalesce(SUM(ChequeReturn),0) as ChequeReturn,coalesce(SUM(PatchMoney),0) as PatchMoney from H_Balance_Record where operatorID = {0} and operatedate between {1} and {2}", "@OperatorID", "@StartTime", "@EndTime");

            return _dataAccess.ExecuteDataset(strSql, classParams);
        }

        /// <summary>
        /// 小计
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public decimal GetSubtotal(string operatorID, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection classParams = new QueryParameterCollection();
            classParams.Add("@OperatorID", operatorID);
            classParams.Add("@StartTime", startTime);
            classParams.Add("@EndTime", endTime);
            // Detail rows are chosen through their leave records, filtered by LeaveHosOperatorID
            // and leavehosdate, not by any column of H_Balance_Detail itself.
            string strSql = string.Format("select coalesce(SUM(InfactMoney),0) from H_Balance_Detail A,H_LEAVEHOS_RECORD B  where B.LeaveHosOperatorID = {0}  and B.inhosid = A.inhosid and B.currentinhosmark = A.currentinhosmark and B.leavehosdate between {1} and {2}", "@OperatorID", "@StartTime", "@EndTime");
            object result = _dataAccess.ExecuteScalar(strSql, classParams);
            // Coalesce keeps the scalar non-null. The direct (decimal) unboxing works only when
            // the provider returns a boxed decimal; GetHBalanceDetail converts its value instead.
            if (result != null)
                return (decimal)result;
            else
                return 0;
        }

        /// <summary>
        /// 获取指定人员统计时间内的费用统计
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Dictionary<string, decimal> GetHBalanceDetail(string operatorID, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection classParams = new QueryParameterCollection();
            classParams.Add("@OperatorID", operatorID);
            classParams.Add("@StartTime", startTime);
            classParams.Add("@EndTime", endTime);

            // Uses the same join and filters as GetSubtotal, split by invoiceItemID and limited to
            // IDs listed in T_InHosInvoiceItem. The values therefore add up to GetSubtotal's total
            // only when every matching detail row has a listed item.
            string strSql = string.Format(@"select invoiceItemID,Coalesce(SUM(InfactMoney),0) from H_Balance_Detail A,H_LEAVEHOS_RECORD B  
                                        where A.invoiceItemID in (select invoiceid from T_InHosInvoiceItem)
                                        and B.LeaveHosOperatorID = {0}
                                        and B.inhosid = A.inhosid 
                                        and B.currentinhosmark = A.currentinhosmark 
                                        and B.leavehosdate 
                                        between {1} and {2}
                                        group by A.invoiceItemID", "@OperatorID", "@StartTime", "@EndTime");
            Dictionary<string, decimal> balanceDic = new Dictionary<string, decimal>();
            using (IDataReader reader = _dataAccess.ExecuteReader(strSql, classParams))
            while (reader.Read())
            {
                decimal money = 0;
                // The sum is read as a value and converted to decimal, whatever numeric type
                // the provider returns for it.
                money = Convert.ToDecimal(reader.GetValue(1));
                // Keys are invoiceItemID values, unique through the group by; they are the same
                // IDs that LoadHosInvoiceItem maps item names to.
                balanceDic.Add(reader.GetString(0), money);
            }
            return balanceDic;
        }
    }
}
