/*
 * Builds a one-row daily reconciliation report for one operator over a time window. The public
 * entry opens a data access object and gets a fixed-schema table from BuildDataSet.
 * OperationMethod then pulls detail, registration, invoice, card-saving and settlement data
 * through FinancingReportDAO and stores the totals in instance fields, which the entry copies into
 * a single new row. OperationMethodForforeach next appends columns named after report items,
 * balance modes and charge kinds and fills them from the same cached rows. The steps must run in
 * that order because each later step reads fields set by the earlier ones, and each call
 * overwrites the totals left by an earlier call on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Common;
using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    //财务对账日报
    /// <summary>
    /// 财务对账日报
    /// </summary>
    public class FinancingReportRules
    {
        //操作员信息
        string[] Operatorinfo = null;
        /// <summary>
        ///报表打印人
        /// </summary>
        string v_ReckonAccountsMan = string.Empty;
        /// <summary>
        /// 发票号起始
        /// </summary>
        string v_BeginInvoice = string.Empty;
        /// <summary>
        /// 发票号终止
        /// </summary>
        string v_EndInvoice = string.Empty;
        /// <summary>
        /// 发票号段
        /// </summary>
        string v_InvoiceArea = string.Empty;
        /// <summary>
        /// 发票数
        /// </summary>
        decimal v_InvoiceSum = 0;
        /// <summary>
        /// 挂号费
        /// </summary>
        decimal v_RegisterFee = 0;
        /// <summary>
        /// 诊金
        /// </summary>
        decimal v_ExamineMoney = 0;
        /// <summary>
        /// 预约金
        /// </summary>
        decimal v_BespeakMoney = 0;
        /// <summary>
        /// 检查金
        /// </summary>
        decimal v_CHECKFEE = 0;
        /// <summary>
        /// 工本费
        /// </summary>
        decimal v_CaseCost = 0;
        /// <summary>
        /// 挂号费退费
        /// </summary>
        decimal v_RegisterFeeRefund = 0;
        /// <summary>
        /// 诊金费退费
        /// </summary>
        decimal v_ExamineMoneyRefund = 0;
        /// <summary>
        /// 预约金退费
        /// </summary>
        decimal v_BespeakMoneyRefund = 0;
        /// <summary>
        /// 检查金退费
        /// </summary>
        decimal v_CHECKFEERefund = 0;
        /// <summary>
        /// 工本费退费
        /// </summary>
        decimal v_CaseCostRefund = 0;
        /// <summary>
        /// 应收合计
        /// </summary>
        decimal v_ReceivablesSum = 0;
        /// <summary>
        /// 实收合计
        /// </summary>
        decimal v_RealIncomeSum = 0;
        /// <summary>
        /// 应收退费合计
        /// </summary>
        decimal v_ReturnSumMoney = 0;
        /// <summary>
        /// 实收退费合计
        /// </summary>
        decimal v_ReturnSumSelfMoney = 0;
        /// <summary>
        /// 统筹挂账
        /// </summary>
        decimal v_TCGZ = 0;
        /// <summary>
        /// 优惠打折
        /// </summary>
        decimal v_YHDZ = 0;
         /// <summary>
        /// 慢性病统筹
        /// </summary>
        decimal v_MXBTC = 0;
        /// <summary>
        /// 卡支付额
        /// </summary>
        decimal v_CardMoney = 0;
        /// <summary>
        /// 不打票应收
        /// </summary>
        decimal v_NoPrintMoney = 0;
        /// <summary>
        /// 不打票实收
        /// </summary>
        decimal v_NoPrintSelfMoney = 0;
        /// <summary>
        /// 预交金收款
        /// </summary>
        decimal v_Recharge = 0;
        /// <summary>
        /// 预交金退款
        /// </summary>
        decimal v_RechargeReturn = 0;
        /// <summary>
        /// 已结算退费金额
        /// </summary>
        decimal v_BalanceReturnMoney = 0;
        /// <summary>
        /// 实收现金
        /// </summary>
        decimal v_Cash = 0;
        /// <summary>
        /// 银联卡
        /// </summary>
        decimal v_YL = 0;
        /// <summary>
        /// 预交金
        /// </summary>
        decimal v_YJJ = 0;
        /// <summary>
        /// 支票
        /// </summary>
        decimal v_ZP = 0;
        /// <summary>
        /// 统筹支付
        /// </summary>
        decimal v_TCZF = 0;
        /// <summary>
        /// 账户支付
        /// </summary>
        decimal v_ZHZF = 0;
        /// <summary>
        /// 报损数量
        /// </summary>
        int v_MangleSum = 0;
        /// <summary>
        /// 重打数
        /// </summary>
        int v_OverTypeSum = 0;
        /// <summary>
        /// 退票数量
        /// </summary>
        int v_ReturnedVouchers = 0;
        /// <summary>
        /// 废票数量
        /// </summary>
        int v_InvalidatedTicket = 0;
        /// <summary>
        /// 退票应收
        /// </summary>
        decimal v_RVMoney = 0;
        /// <summary>
        /// 退票实收
        /// </summary>
        decimal v_RVSELFMoney = 0;
        /// <summary>
        /// 废票应收
        /// </summary>
        decimal v_ITMoney = 0;
        /// <summary>
        /// 废票实收
        /// </summary>
        decimal v_ITSELFMoney = 0;
        //明细账中得到的数据集合
        EnumerableRowCollection<DataRow> DetailAccountRows;
        //挂号表中得到的数据集合
        EnumerableRowCollection<DataRow> RegisterInfoRows;
        //结算表中得到的数据集合
        DataSet ClinicBalanceLst;

        /// <summary>
        /// 操作主方法
        /// </summary>
        /// <param name="OperatorID">操作员编码</param>
        /// <param name="StartTime">对账开始时间</param>
        /// <param name="EndTime">对账结束时间</param>
        /// <param name="RegisterMark">挂号或者门诊对账标记,1是临床，0是挂号</param>
        /// <returns></returns>
        public DataSet FinancingReport(string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark)
        {
            // Forwards to the five-argument overload with DetailMark fixed at 1.
            return FinancingReport(OperatorID, StartTime, EndTime, RegisterMark, 1);
        }
       
        /// <summary>
        /// 操作主方法
        /// </summary>
        /// <param name="OperatorID">操作员编码</param>
        /// <param name="StartTime">对账开始时间</param>
        /// <param name="EndTime">对账结束时间</param>
        /// <param name="RegisterMark">挂号或者门诊对账标记,1是临床，0是挂号</param>
        /// <param name="DetailMark">0是汇总，1是明细</param>
        /// <returns></returns>
        public DataSet FinancingReport(string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark, int DetailMark)
        {
            // Report is returned only from inside the try, so a failure reaches the caller as the
            // rethrown exception, never as a null result.
            DataSet Report = null;
            // One data access object is opened here and shared by every DAO used for the report,
            // including those created inside OperationMethodForforeach; the finally block closes
            // it whether the report succeeds or throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // This DAO wraps the same open connection and is handed to OperationMethod, which
                // makes every query for the fixed part of the report.
                FinancingReportDAO financingReportDAO = new FinancingReportDAO(data);

                // The fixed columns must exist before the row is filled, because each row[...]
                // assignment below looks up its column by name and an unknown name throws
                // ArgumentException.
                Report = BuildDataSet(data);

                // Must run before the row is filled: it sets Operatorinfo and every v_ total. On a
                // fresh instance Operatorinfo is still null without this call, and the
                // operator-name lookup below would throw.
                OperationMethod(financingReportDAO, OperatorID, StartTime, EndTime, RegisterMark);

                // The row is created detached and is added to the table only after
                // OperationMethodForforeach has appended and filled the data-driven columns.
                DataRow row = Report.Tables[0].NewRow();

                // BeginEdit and EndEdit bracket every assignment, including those made inside
                // OperationMethodForforeach, so all of the row's values are committed together at
                // EndEdit.
                row.BeginEdit();
                row["操作员编号"] = OperatorID;
                // FindOperatorInfo's array is read by position, index 0 as the name and index 1 as
                // the code, so it needs at least two elements or this throws
                // IndexOutOfRangeException.
                row["操作员姓名"] = Operatorinfo[0]; 
                row["操作员代码"] = Operatorinfo[1];

                row["应收合计"] = v_ReceivablesSum;
                row["实收合计"] = v_RealIncomeSum;
                // The outstanding amount is receivable minus received. Example: detail Money 100
                // and SelfMoney 80, plus registration fees of 16 added to both, give 116 and 96,
                // so this column is 20.
                row["挂账合计"] = v_ReceivablesSum - v_RealIncomeSum;
                
                row["发票数"] = v_InvoiceSum;

                // Both invoice numbers are converted with ToString, so a DBNull cell does not
                // throw here, unlike the Convert calls used for the counts.
                row["起始发票号"] = v_BeginInvoice;
                row["截止发票号"] = v_EndInvoice;
                row["发票号段"] = v_InvoiceArea;
                 
                //报表打印人
                row["结帐人"] = v_ReckonAccountsMan;

                // The returned-ticket count and amounts come from the single-row tables
                // v_ReturnedVouchers2 and v_RVMoney2; the voided-ticket figures below come from
                // the matching tables ending in 3.
                row["退票数量"] = v_ReturnedVouchers;
                row["退票应收"] = v_RVMoney;
                row["退票实收"] = v_RVSELFMoney;

                row["废票数量"] = v_InvalidatedTicket;
                row["废票应收"] = v_ITMoney;
                row["废票实收"] = v_ITSELFMoney;

                // 报损数量 counts only 门诊发票 rows with InvoiceState "1"; 重打数量 counts 门诊发票 or 挂号发票 rows
                // with state "0" or "4".
                row["报损数量"] = v_MangleSum;
                row["重打数量"] = v_OverTypeSum;
                 
                //没有POS机
                row["POS应收金额"] = 0;
                row["POS实收金额"] = 0;
                row["POS挂账金额"] = 0;

                //没有附加费
                row["附加费应收金额"] = 0;
                row["附加费实收金额"] = 0;
                row["附加费挂账金额"] = 0;

                // In clinical mode (any RegisterMark other than 0) the registration fee fields are
                // zeroed, so among these five only 工本费 can be non-zero, taken from BILLFEE in the
                // detail rows.
                row["挂号金额"] = v_RegisterFee;
                row["诊金"] = v_ExamineMoney;
                row["工本费"] = v_CaseCost;
                row["挂号预约费"] = v_BespeakMoney;
                row["挂号检查费"] = v_CHECKFEE;
               
                // 慢性病统筹 is filtered separately, on CHARGEKIND containing 慢, so it can overlap
                // either 统筹挂账 or 优惠打折.
                row["统筹挂账"] = v_TCGZ;
                row["优惠打折"] = v_YHDZ;
                // 卡支付额 sums ACCOUNTDEFRAY over all detail rows in the window, whatever their
                // charge kind.
                row["卡支付额"] = v_CardMoney;
                row["不打票应收金额"] = v_NoPrintMoney;
                row["不打票实收金额"] = v_NoPrintSelfMoney;
                row["慢性病统筹"] = v_MXBTC;

                // Both values come from the card-saving dictionary, and a missing key yields 0.
                row["预交金收款金额"] = v_Recharge;
                row["预交金退款金额"] = v_RechargeReturn;

                // 实收现金 and 现金 both receive v_Cash, so the two columns always match.
                row["实收现金"] = v_Cash;

                row["现金"] = v_Cash;
                row["银联卡"] = v_YL;
                row["预交金"] = v_YJJ;
                row["支票"] = v_ZP;
                row["统筹支付"] = v_TCZF;
                row["账户支付"] = v_ZHZF;

                // 已结算退费金额 comes from the card-saving dictionary under key 退费, whereas the two 退费合计
                // columns sum detail rows whose CancelMark is "2".
                row["已结算退费金额"] = v_BalanceReturnMoney;
                row["应收退费合计"] = v_ReturnSumMoney;
                row["实收退费合计"] = v_ReturnSumSelfMoney;

                // In registration mode these refunds sum registration rows with CancelMark "2";
                // 工本费退费 also adds BILLFEE from cancelled detail rows.
                row["挂号金额退费"] = v_RegisterFeeRefund;
                row["诊金退费"] = v_ExamineMoneyRefund;
                row["工本费退费"] = v_CaseCostRefund;
                row["挂号预约费退费"] = v_BespeakMoneyRefund;
                row["挂号检查费退费"] = v_CHECKFEERefund;

                // Must run after OperationMethod because it reads DetailAccountRows and
                // ClinicBalanceLst. Column names built from data must be distinct from each other
                // and from the fixed columns, or Columns.Add throws DuplicateNameException, which
                // the catch turns into LogonException.
                OperationMethodForforeach(data, row,Report);
               
                row.EndEdit();

                // Adding the row last means the returned table holds exactly one row, with every
                // dynamic column already filled.
                Report.Tables[0].Rows.Add(row);

                return Report;
            }
            catch (Exception e)
            {
                // Every failure, including DAO errors and cast errors on unexpected DBNull values,
                // is rethrown as LogonException with the original kept as the inner exception; the
                // finally block still closes the connection.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }
        #region 操作主方法

        /// <summary>
        /// 操作主方法
        /// </summary>
        /// <param name="financingReportDAO"></param>
        /// <param name="OperatorID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="RegisterMark">挂号和临床对账的标记</param>
        private void OperationMethod(FinancingReportDAO financingReportDAO, string OperatorID, DateTime StartTime, DateTime EndTime, int RegisterMark)
        {

            //明细记录
            DataSet DetailAccount = financingReportDAO.GetDetailAccount(OperatorID, StartTime, EndTime);

            //发票使用明细
            DataSet InvoiceUseDetail = financingReportDAO.GetInvoiceUseDetail(OperatorID, StartTime, EndTime, RegisterMark);

           // 存款
            Dictionary<string, decimal> dicSaving = financingReportDAO.GetCardSaving(OperatorID, StartTime, EndTime);

            //结算表得到的数据集合 ClinicBalanceLst;
            ClinicBalanceLst = financingReportDAO.GetClinicBalance(OperatorID, StartTime, EndTime);

            //发票号段
            DataSet InvoiceNumber = financingReportDAO.GetInvoice(OperatorID, StartTime, EndTime, RegisterMark);
                    
            //明细账中得到的数据集合 DetailAccountRows
            DetailAccountRows = DetailAccount.Tables[0].AsEnumerable()
                .Where(a => a.Field<DateTime>("BALANCEDATE") > StartTime
                    && a.Field<DateTime>("BALANCEDATE") <= EndTime
                    && a.Field<String>("BALANCEOPERATOR") == OperatorID);

            //如果是挂号对账
            if (RegisterMark == 0)
            {
                //挂号表
                DataSet RegisterInfo = financingReportDAO.GetRegisterInfo(OperatorID, StartTime, EndTime);

                //挂号表中得到的数据集合 RegisterInfoRows;
                    RegisterInfoRows = RegisterInfo.Tables[0].AsEnumerable()
                    .Where(a => a.Field<DateTime>("BALANCEDATE") > StartTime
                        && a.Field<DateTime>("BALANCEDATE") <= EndTime
                        && a.Field<String>("BALANCEOPERATOR") == OperatorID
                        );

                //挂号费 
                v_RegisterFee = RegisterInfoRows.Sum(a => a["RegisterFee"] == System.DBNull.Value ? 0 : a.Field<decimal>("RegisterFee"));
                
                //诊金 
                v_ExamineMoney = RegisterInfoRows.Sum(a => a["ExamineMoney"] == System.DBNull.Value ? 0 : a.Field<decimal>("ExamineMoney"));
                
                //预约费 
                v_BespeakMoney = RegisterInfoRows.Sum(a => a["BESPEAKMONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("BESPEAKMONEY"));
                
                //检查费 
                v_CHECKFEE = RegisterInfoRows.Sum(a => a["CHECKFEE"] == System.DBNull.Value ? 0 : a.Field<decimal>("CHECKFEE"));

                //工本费 
                v_CaseCost = RegisterInfoRows.Sum(a => a["CaseCost"] == System.DBNull.Value ? 0 : a.Field<decimal>("CaseCost"));
                // In registration mode 工本费 combines CaseCost from registration rows with BILLFEE
                // from detail rows. DetailAccountRows is a deferred query, so each Sum re-scans
                // the detail table with the filter BALANCEDATE in (StartTime, EndTime] and
                // BALANCEOPERATOR equal to OperatorID. A DBNull BALANCEDATE makes Field<DateTime>
                // throw InvalidCastException.
                v_CaseCost += DetailAccountRows.Sum(a => a["BILLFEE"] == System.DBNull.Value ? 0 : a.Field<decimal>("BILLFEE"));
              
                //挂号费退
                v_RegisterFeeRefund = RegisterInfoRows.Where(a => a["CancelMark"].ToString() == "2").Sum(a => a["RegisterFee"] == System.DBNull.Value ? 0 : a.Field<decimal>("RegisterFee"));

                //诊金退费 
                v_ExamineMoneyRefund = RegisterInfoRows.Where(a => a["CancelMark"].ToString() == "2").Sum(a => a["ExamineMoney"] == System.DBNull.Value ? 0 : a.Field<decimal>("ExamineMoney"));

                //预约费退 
                v_BespeakMoneyRefund = RegisterInfoRows.Where(a => a["CancelMark"].ToString() == "2").Sum(a => a["BESPEAKMONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("BESPEAKMONEY"));

                //检查费退 
                v_CHECKFEERefund = RegisterInfoRows.Where(a => a["CancelMark"].ToString() == "2").Sum(a => a["CHECKFEE"] == System.DBNull.Value ? 0 : a.Field<decimal>("CHECKFEE"));

                //工本费退 
                v_CaseCostRefund = RegisterInfoRows.Where(a => a["CancelMark"].ToString() == "2").Sum(a => a["CaseCost"] == System.DBNull.Value ? 0 : a.Field<decimal>("CaseCost"));
                // Refund rows are those whose CancelMark renders as "2" through ToString, so the
                // test works whether the column holds a number or text. Example: two cancelled
                // detail rows with BILLFEE 1 and DBNull add 1.
                v_CaseCostRefund += DetailAccountRows.Where(a => a["CancelMark"].ToString() == "2").Sum(a => a["BILLFEE"] == System.DBNull.Value ? 0 : a.Field<decimal>("BILLFEE"));

            }
            else
            {
                // In clinical mode RegisterInfo is never queried. These fields are set to zero
                // explicitly so that values left by an earlier registration-mode call on the same
                // instance are not reported again.
                v_RegisterFee = 0;
                v_ExamineMoney = 0;
                v_BespeakMoney = 0;
                v_CHECKFEE = 0;
                v_RegisterFeeRefund = 0;
                v_ExamineMoneyRefund = 0;
                v_BespeakMoneyRefund = 0;
                v_CHECKFEERefund = 0;
                //工本费 
                v_CaseCost = DetailAccountRows.Sum(a => a["BILLFEE"] == System.DBNull.Value ? 0 : a.Field<decimal>("BILLFEE"));

                //工本费退 
                v_CaseCostRefund = DetailAccountRows.Where(a => a["CancelMark"].ToString() == "2").Sum(a => a["BILLFEE"] == System.DBNull.Value ? 0 : a.Field<decimal>("BILLFEE"));
            }
            //计算应收合计
            v_ReceivablesSum = DetailAccountRows.Sum(a => a["Money"] == System.DBNull.Value ? 0 : a.Field<decimal>("Money"));
            //实收合计
            v_RealIncomeSum = DetailAccountRows.Sum(a => a["SelfMoney"] == System.DBNull.Value ? 0 : a.Field<decimal>("SelfMoney"));
            //应收退费合计
            v_ReturnSumMoney = DetailAccountRows.Where(a => a["CancelMark"].ToString() == "2").Sum(a => a["Money"] == System.DBNull.Value ? 0 : a.Field<decimal>("Money"));
            //实收退费合计
            v_ReturnSumSelfMoney =DetailAccountRows.Where(a=>a["CancelMark"].ToString()=="2").Sum(a=>a["SelfMoney"]==System.DBNull.Value?0:a.Field<decimal>("SelfMoney") );

            //统筹挂账
            v_TCGZ = DetailAccountRows.Where(a => a.Field<String>("CHARGEKIND").Contains("医")).Sum(a => a["DiscountDefray"] == System.DBNull.Value ? 0 : a.Field<decimal>("DiscountDefray"));

            // Every detail row falls into exactly one of 统筹挂账 and 优惠打折, so together they equal the
            // total DiscountDefray. CHARGEKIND must be non-null on every row, because
            // Field<String> returns null for DBNull and Contains is then called on it.
            v_YHDZ = DetailAccountRows.Where(a => !a.Field<String>("CHARGEKIND").Contains("医"))
                .Sum(a => a["DiscountDefray"] == System.DBNull.Value ? 0 : a.Field<decimal>("DiscountDefray"));

            //卡支付
            v_CardMoney = DetailAccountRows
                .Sum(a => a["ACCOUNTDEFRAY"] == System.DBNull.Value ? 0 : a.Field<decimal>("ACCOUNTDEFRAY"));
 
            //不打票不合统计
            v_NoPrintMoney = DetailAccountRows.Where(a => a.Field<String>("ISNOTMEDINSURANCE").Contains("不打票"))
                .Sum(a => a["Money"] == System.DBNull.Value ? 0 : a.Field<decimal>("Money"));

            // 不打票 rows are chosen by substring match on ISNOTMEDINSURANCE, so that column must
            // also be non-null on every row in the window.
            v_NoPrintSelfMoney = DetailAccountRows.Where(a => a.Field<String>("ISNOTMEDINSURANCE").Contains("不打票"))
               .Sum(a => a["SelfMoney"] == System.DBNull.Value ? 0 : a.Field<decimal>("SelfMoney"));
 
            //慢性病统筹
            v_MXBTC = DetailAccountRows.Where(a => a.Field<String>("CHARGEKIND").Contains("慢")).Sum(a => a["DiscountDefray"] == System.DBNull.Value ? 0 : a.Field<decimal>("DiscountDefray"));
 
            //预交金收款金额
            v_Recharge = dicSaving.ContainsKey("充值") ? dicSaving["充值"] : 0;
           
            //预交金退款金额
            v_RechargeReturn = dicSaving.ContainsKey("退款") ? dicSaving["退款"] : 0;

            //已结算退费金额
            v_BalanceReturnMoney = dicSaving.ContainsKey("退费") ? dicSaving["退费"] : 0;
           
            //结算方式合计
            v_Cash = ClinicBalanceLst.Tables[0].AsEnumerable().Where(a => a.Field<string>("BALANCEMODE").Contains("现金")).Sum(a => a["MONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("MONEY"));
            // Settlement totals match BALANCEMODE by substring, so a mode name that contains two
            // of these keywords counts in both totals. Here these rows are narrowed only by the
            // DAO arguments, not by the in-memory date and operator filter used for the detail
            // rows.
            v_YL = ClinicBalanceLst.Tables[0].AsEnumerable().Where(a => a.Field<string>("BALANCEMODE").Contains("银联卡")).Sum(a => a["MONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("MONEY"));
            v_YJJ = ClinicBalanceLst.Tables[0].AsEnumerable().Where(a => a.Field<string>("BALANCEMODE").Contains("预交金")).Sum(a => a["MONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("MONEY"));
            v_ZP = ClinicBalanceLst.Tables[0].AsEnumerable().Where(a => a.Field<string>("BALANCEMODE").Contains("支票")).Sum(a => a["MONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("MONEY"));
            // OperationMethodForforeach splits 统筹支付 and 账户支付 again by charge kind, but only for
            // the kinds returned by FindChargeKind.
            v_TCZF = ClinicBalanceLst.Tables[0].AsEnumerable().Where(a => a.Field<string>("BALANCEMODE").Contains("统筹支付")).Sum(a => a["MONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("MONEY"));
            v_ZHZF = ClinicBalanceLst.Tables[0].AsEnumerable().Where(a => a.Field<string>("BALANCEMODE").Contains("账户支付")).Sum(a => a["MONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("MONEY"));

            //应收合计
            v_ReceivablesSum = v_ReceivablesSum + v_RegisterFee + v_ExamineMoney + v_BespeakMoney + v_CHECKFEE + v_CaseCost;
            // The registration-side fees are added to both receivable and received totals alike,
            // so they never change the outstanding figure. In clinical mode the fee fields other
            // than CaseCost are zero.
            v_RealIncomeSum = v_RealIncomeSum + v_RegisterFee + v_ExamineMoney + v_BespeakMoney + v_CHECKFEE + v_CaseCost;

            //发票号，发票数

            v_BeginInvoice = InvoiceNumber.Tables["v_BeginEndInvoice"].Rows[0][0].ToString();
            // The v_BeginEndInvoice and v_InvoiceSum tables must each have a row 0, or
            // IndexOutOfRangeException is thrown; a DBNull invoice count makes Convert.ToDecimal
            // throw InvalidCastException.
            v_EndInvoice = InvoiceNumber.Tables["v_BeginEndInvoice"].Rows[0][1].ToString();
            v_InvoiceSum = Convert.ToDecimal(InvoiceNumber.Tables["v_InvoiceSum"].Rows[0][0]);

            //发票号段
            v_InvoiceArea = financingReportDAO.GetInvoiceArea(OperatorID, StartTime, EndTime, RegisterMark);

            //获取操作员编号，姓名
            Operatorinfo = financingReportDAO.FindOperatorInfo(OperatorID);


            //报表打印人
            v_ReckonAccountsMan = financingReportDAO.ReckonAccountsMan(OperatorID,EndTime);

            //门诊的事情
            v_MangleSum = InvoiceUseDetail.Tables["T_INVOICEUSEDETAIL"].AsEnumerable().Count(a => a.Field<String>("InvoiceType") == "门诊发票" && a["InvoiceState"].ToString() == "1");
            // Both InvoiceState tests compare ToString results, so numeric and text state columns
            // behave alike.
            v_OverTypeSum = InvoiceUseDetail.Tables["T_INVOICEUSEDETAIL"].AsEnumerable().Count(a => (a.Field<String>("InvoiceType") == "门诊发票" || a.Field<string>("InvoiceType") == "挂号发票") && (a["InvoiceState"].ToString() == "0" || a["InvoiceState"].ToString() == "4"));
             
            // Each of these aggregate tables must have a row 0 with non-null cells, because
            // Convert.ToInt32 and Convert.ToDecimal throw InvalidCastException on DBNull.
            v_ReturnedVouchers=Convert.ToInt32(InvoiceUseDetail.Tables["v_ReturnedVouchers2"].Rows[0][0]);
            v_InvalidatedTicket = Convert.ToInt32(InvoiceUseDetail.Tables["v_ReturnedVouchers3"].Rows[0][0]);
            
            // Column 0 holds the receivable amount and column 1 the received amount; they are
            // copied into 退票应收 and 退票实收.
            v_RVMoney=Convert.ToDecimal(InvoiceUseDetail.Tables["v_RVMoney2"].Rows[0][0]);
            v_RVSELFMoney=Convert.ToDecimal(InvoiceUseDetail.Tables["v_RVMoney2"].Rows[0][1]);

            // Same layout for voided tickets: column 0 goes to 废票应收 and column 1 to 废票实收.
            v_ITMoney= Convert.ToDecimal(InvoiceUseDetail.Tables["v_RVMoney3"].Rows[0][0]);
            v_ITSELFMoney=Convert.ToDecimal(InvoiceUseDetail.Tables["v_RVMoney3"].Rows[0][1]);

        }

        /// <summary>
        /// 操作项目名的循环
        /// </summary>
        /// <param name="data"></param>
        /// <param name="row"></param>
        /// <param name="ds"></param>
        private void OperationMethodForforeach(IDataAccess data, DataRow row, DataSet ds)
        {
            #region 项目名

            // Report items are read through SummaryInfoDAO over the same open connection, so they
            // are read before the finally block closes it.
            DataSet dsTemp = new SummaryInfoDAO(data).GetReportItem();

            // The empty filter selects every row, and the sort on ReportItem fixes the
            // left-to-right order of the generated columns.
            DataRow[] drItemName = dsTemp.Tables[0].Select("", "ReportItem");
            for (int i = 0; i < drItemName.Length; i++)
            {
                DataRow dr = drItemName[i];

                // Each report item adds five columns: 应收, 应收退费, 实收, 实收退费 and 挂账 appended to its
                // name. A repeated item name would therefore add a duplicate column.
                ds.Tables[0].Columns.Add(dr["ReportItem"] + "应收", typeof(decimal));
                // Refunds are included in 应收, not subtracted. Example: item rows with Money 30 and
                // 20 give 50 here, and if the 20 row has CancelMark "2" the 应收退费 column below is
                // 20.
                row[dr["ReportItem"] + "应收"] = DetailAccountRows.Where(a => a["ReportItem"].ToString() == dr["ReportItem"].ToString()).Sum(a => a["Money"] == System.DBNull.Value ? 0 : a.Field<decimal>("Money"));

                ds.Tables[0].Columns.Add(dr["ReportItem"] + "应收退费", typeof(decimal));
                row[dr["ReportItem"] + "应收退费"] = DetailAccountRows.Where(a => a["ReportItem"].ToString() == dr["ReportItem"].ToString() && a["CancelMark"].ToString() == "2").Sum(a => a["Money"] == System.DBNull.Value ? 0 : a.Field<decimal>("Money"));

                ds.Tables[0].Columns.Add(dr["ReportItem"] + "实收", typeof(decimal));
                row[dr["ReportItem"] + "实收"] = DetailAccountRows.Where(a => a["ReportItem"].ToString() == dr["ReportItem"].ToString()).Sum(a => a["SelfMoney"] == System.DBNull.Value ? 0 : a.Field<decimal>("SelfMoney"));

                ds.Tables[0].Columns.Add(dr["ReportItem"] + "实收退费", typeof(decimal));
                row[dr["ReportItem"] + "实收退费"] = DetailAccountRows.Where(a => a["ReportItem"].ToString() == dr["ReportItem"].ToString() && a["CancelMark"].ToString() == "2").Sum(a => a["SelfMoney"] == System.DBNull.Value ? 0 : a.Field<decimal>("SelfMoney"));

                ds.Tables[0].Columns.Add(dr["ReportItem"] + "挂账", typeof(decimal));
                // The per-item 挂账 sums ACCOUNTDEFRAY, not DiscountDefray. It counts only rows
                // whose CHARGEKIND contains 医 and whose BALANCESTATE text is not "0".
                row[dr["ReportItem"] + "挂账"] = DetailAccountRows.Where(a => a["ReportItem"].ToString() == dr["ReportItem"].ToString() && a.Field<String>("CHARGEKIND").Contains("医") && a["BALANCESTATE"].ToString() != "0").Sum(a => a["ACCOUNTDEFRAY"] == System.DBNull.Value ? 0 : a.Field<decimal>("ACCOUNTDEFRAY"));
            }

            #endregion
            #region 结算方式

            //结算方式
            DataSet dsBalanceMode = new BalanceModeDAO(data).FindAllBalanceMode();

            // Each balance mode adds 应收, 实收 and 挂账 columns. Here detail rows match BALANCEMODE by
            // exact text, unlike the substring match used for the fixed settlement totals.
            foreach (System.Data.DataRow dr in dsBalanceMode.Tables[0].Rows)
            {
                ds.Tables[0].Columns.Add(dr["BALANCEMODE"] + "应收", typeof(decimal));
                row[dr["BALANCEMODE"] + "应收"] = DetailAccountRows.Where(a => a["BALANCEMODE"].ToString() == dr["BALANCEMODE"].ToString()).Sum(a => a["Money"] == System.DBNull.Value ? 0 : a.Field<decimal>("Money"));

                ds.Tables[0].Columns.Add(dr["BALANCEMODE"] + "实收", typeof(decimal));
                row[dr["BALANCEMODE"] + "实收"] = DetailAccountRows.Where(a => a["BALANCEMODE"].ToString() == dr["BALANCEMODE"].ToString()).Sum(a => a["SelfMoney"] == System.DBNull.Value ? 0 : a.Field<decimal>("SelfMoney"));

                ds.Tables[0].Columns.Add(dr["BALANCEMODE"] + "挂账", typeof(decimal));
                // The difference is read back from the two cells just written. Example: 现金 rows
                // with Money 50 and SelfMoney 45 give 现金挂账 5.
                row[dr["BALANCEMODE"] + "挂账"] = Convert.ToDecimal(row[dr["BALANCEMODE"] + "应收"]) - Convert.ToDecimal(row[dr["BALANCEMODE"] + "实收"]);
            }
            #endregion
            #region 医疗类别

            //医疗类型
            List<string> list = new ChargeKindDAO(data).FindChargeKind("门诊");

            // Charge kinds are always fetched for 门诊, whatever RegisterMark is; each kind adds a
            // 统筹支付 and an 账户支付 column.
            foreach (string str in list)
            {
                ds.Tables[0].Columns.Add(str + "统筹支付", typeof(decimal));
                // A settlement row counts only when its CHARGEKIND equals the kind exactly and its
                // BALANCEMODE contains the keyword; a kind with no matching rows gets 0, because
                // Sum over an empty sequence is 0.
                row[str + "统筹支付"] = ClinicBalanceLst.Tables[0].AsEnumerable().Where(a => a.Field<String>("BALANCEMODE").Contains("统筹支付") && a.Field<String>("CHARGEKIND") == str).Sum(a => a["MONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("MONEY"));

                ds.Tables[0].Columns.Add(str + "账户支付", typeof(decimal));
                row[str + "账户支付"] = ClinicBalanceLst.Tables[0].AsEnumerable().Where(a => a.Field<String>("BALANCEMODE").Contains("账户支付") && a.Field<String>("CHARGEKIND") == str).Sum(a => a["MONEY"] == System.DBNull.Value ? 0 : a.Field<decimal>("MONEY"));
            }
            #endregion
        }
        #endregion
        #region 设置数据集结构
        /// <summary>
        /// 设置数据集结构
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private DataSet BuildDataSet(IDataAccess data)
        {
            // A new DataSet is built on every call, so dynamic columns added for an earlier report
            // never carry over into the next one.
            DataSet ds = new DataSet();
            // Callers index this table by position, Tables[0], not by its name.
            DataTable table = new DataTable("FinancingReport");

            table.Columns.Add("操作员编号", typeof(string));
            table.Columns.Add("操作员姓名", typeof(string));
            table.Columns.Add("操作员代码", typeof(string));

            table.Columns.Add("应收合计", typeof(decimal));
            table.Columns.Add("实收合计", typeof(decimal));
            table.Columns.Add("挂账合计", typeof(decimal));
           
            // The count columns here and below are int, while the money columns are decimal.
            table.Columns.Add("发票数", typeof(int));
            
            table.Columns.Add("起始发票号", typeof(string));
            table.Columns.Add("截止发票号", typeof(string));
            table.Columns.Add("发票号段", typeof(string));

            table.Columns.Add("结帐人", typeof(string));

            table.Columns.Add("退票数量", typeof(int));
            table.Columns.Add("退票应收", typeof(decimal));
            table.Columns.Add("退票实收", typeof(decimal));

            table.Columns.Add("废票数量", typeof(int));
            table.Columns.Add("废票应收", typeof(decimal));
            table.Columns.Add("废票实收", typeof(decimal));

            table.Columns.Add("报损数量", typeof(int));
            table.Columns.Add("重打数量", typeof(int));


            table.Columns.Add("POS应收金额", typeof(decimal));
            table.Columns.Add("POS实收金额", typeof(decimal));
            table.Columns.Add("POS挂账金额", typeof(decimal));

            table.Columns.Add("附加费应收金额", typeof(decimal));
            table.Columns.Add("附加费实收金额", typeof(decimal));
            table.Columns.Add("附加费挂账金额", typeof(decimal));
      
            table.Columns.Add("挂号金额", typeof(decimal));
            table.Columns.Add("诊金", typeof(decimal));
            table.Columns.Add("工本费", typeof(decimal));
            table.Columns.Add("挂号预约费", typeof(decimal));
            table.Columns.Add("挂号检查费", typeof(decimal));
            
            table.Columns.Add("统筹挂账", typeof(decimal));
            table.Columns.Add("优惠打折", typeof(decimal));
            table.Columns.Add("卡支付额", typeof(decimal));
            table.Columns.Add("不打票应收金额", typeof(decimal));
            table.Columns.Add("不打票实收金额", typeof(decimal));
            table.Columns.Add("慢性病统筹", typeof(decimal));

            table.Columns.Add("预交金收款金额", typeof(decimal));
            table.Columns.Add("预交金退款金额", typeof(decimal));

            table.Columns.Add("实收现金", typeof(decimal));

            table.Columns.Add("现金", typeof(decimal));
            table.Columns.Add("银联卡", typeof(decimal));
            table.Columns.Add("预交金", typeof(decimal));
            table.Columns.Add("支票", typeof(decimal));
            table.Columns.Add("统筹支付", typeof(decimal));
            table.Columns.Add("账户支付", typeof(decimal));

            table.Columns.Add("已结算退费金额", typeof(decimal));
            table.Columns.Add("应收退费合计", typeof(decimal));
            table.Columns.Add("实收退费合计", typeof(decimal));

            table.Columns.Add("挂号金额退费", typeof(decimal));
            table.Columns.Add("诊金退费", typeof(decimal));
            table.Columns.Add("工本费退费", typeof(decimal));
            table.Columns.Add("挂号预约费退费", typeof(decimal));
            table.Columns.Add("挂号检查费退费", typeof(decimal));
            // This is the only fixed column FinancingReport never assigns. NewRow applies this
            // DefaultValue, so the column always reads 0.
            table.Columns.Add("不打票预交金", typeof(decimal)).DefaultValue = 0;

            // The report is a single table at index 0, the position every later step writes to.
            ds.Tables.Add(table);
            return ds;
        }
        #endregion
    }
}
