/*
 * Business-layer operations for inpatient settlement, discharge invoices and cost statistics, each
 * run on a connection from DataAccessFactory. Most public methods open their own connection, hand
 * the work to one or more DAOs, convert any exception into LogonException and close the connection
 * in finally. BuildInvoice, BuildInvoiceSingleFee, InhosAccountBalance and BuildInOutPaymentStatic
 * instead work on a connection the caller passes in and leave it open. DealAccountBalance settles
 * a mother, and when configured each linked newborn, inside one SingleTransaction. The invoice
 * builders flatten a multi-table DAO result into a one-row table whose item columns come from
 * T_INHOSINVOICEITEM.
 */
using System;
using System.Linq;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using EntityDAO.His.Inpatient;
using System.Data;
using EntityDAO.His.Common;
using EntityDAO.His.Medicare;
using EntityData.His.Inpatient;
using EntityData.His.Common;
using Sylatro.LoggingService;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// function:账户余额业务规则处理
    /// </summary>
    public class AccountBalanceRules
    {
        /// <summary>
        /// Created once per instance; every method below logs through this "HisServer" service.
        /// </summary>
        LogService log;
        /// <summary>
        /// Only the log field is set up here. Connections are created inside each method, so an
        /// instance carries no connection or transaction from one call to the next.
        /// </summary>
        public AccountBalanceRules()
        {
            log = LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// 查询该病人的信息
        /// </summary>
        /// <param name="InHosID">病人住院ID</param> 
        /// <returns></returns>
        public DataSet FindInHosInfo(string InHosID)
        {
            // Each query method opens its own connection and closes it in finally, so no
            // connection outlives one call.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Open comes before the try. If opening fails, the caller gets the raw exception
            // instead of a LogonException, and the finally block does not run.
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // The DAO is bound to the connection opened above and its DataSet is returned as
                // is. A DataSet holds its rows in memory, so the caller can still read it after
                // Close runs in finally.
                return accountbalance.FindInHosInfo(InHosID);
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as LogonException with the original message, so
                // callers catch one exception type here.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // finally runs after the return value has been computed, so the DataSet is
                // obtained before Close. Close also runs when the DAO throws.
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 查询该病人未结账的费用概要
        /// </summary>
        /// <param name="InHosID">病人住院ID</param> 
        /// <returns></returns>
        public DataSet FindInHosChargeDetail(string InHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // The DAO's result for this admission ID is handed back unchanged; this layer adds
                // no totals or filtering of its own.
                return accountbalance.FindInHosChargeDetail(InHosID);
            }
            catch (Exception ex)
            {
                // ex is kept as the inner exception, so its type and stack trace remain reachable
                // through InnerException while its message is copied to the new exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }         

        /// <summary>
        /// 查询该病人未结账的费用(去除滚费)
        /// </summary>
        /// <param name="InHosID">病人住院ID</param>
        /// <returns></returns>
        public DataSet FindInHosChargeDetailNonRollFee(string InHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // Only the DAO query differs from FindInHosChargeDetail. The open, wrap and close
                // steps are the same, so both methods fail and clean up in the same way.
                return accountbalance.FindInHosChargeDetailNonRollFee(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
         
        /// <summary>
        /// 借用存储过程来处理出院结算账户
        /// </summary>
        /// <param name="p_zyh">病人ID</param>
        /// <param name="cyrq">出院时间</param>
        /// <param name="p_czy">操作员</param>
        /// <param name="p_jfbs">计费标识</param>
        /// <param name="p_tcbs">低于2元是否统筹支付标识 1：是</param>
        /// <param name="p_err">0：自动计算医保差值 1:手工修改</param>
        /// <param name="DiscountPay">统筹金额</param>
        /// <param name="PersonalMoney">个人自负</param>
        /// <param name="AgreementMoney">协议自负</param>
        /// <returns></returns>
        public string DealAccountBalance(string p_zyh, int CurrentInHosMark, DateTime p_cyrq, string p_czy,
            int p_jfbs, int p_tcbs, int p_err, decimal DiscountPay, decimal PersonalMoney, decimal AgreementMoney)
        {
            // A value of "0" means in-hospital medicare is enabled, so any other value skips the
            // medicare write-back below.
            string YY_YB_YN = SystemInfo.SystemConfigs["是否启用院内医保"].DefaultValue;//是否启用院内医保 0:启用 1:不启用
            // Only the value "0" blocks settlement when undispensed drugs remain; any other value
            // lets settlement go ahead.
            string IsAllowBalanceNoSendLeechdom = SystemInfo.SystemConfigs["有未发药品是否允许办理结帐"].DefaultValue;

            // The settings above are read before the connection opens, so the same values apply to
            // the whole settlement, including every newborn.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            // Every write below, including each newborn's settlement, shares this one transaction,
            // so a failure anywhere rolls back the mother's settlement as well.
            SingleTransaction trans = new SingleTransaction(m_DataAccess);
            // Begin comes after Open and before any DAO is created. Every DAO below is built on
            // m_DataAccess, so all their reads and writes happen inside this transaction.
            trans.Begin();
            try
            {
                // The undispensed-drug check is the first step, so a settlement it blocks throws
                // before any settlement call is made.
                InHosLeechdomRecordDAO leechdominfo = new InHosLeechdomRecordDAO(m_DataAccess);
                //判断是否还有未发药品
                if (leechdominfo.CheckNonSendLeechdom(p_zyh) > 0)
                {
                    if (IsAllowBalanceNoSendLeechdom == "0")
                    {
                        // This message goes through the catch below, which rolls back and wraps it
                        // in a second LogonException with the same text.
                        throw new LogonException("该病人还有未发药品,不能办理结算!");
                    }
                }
                // Both DAOs share the transaction's connection. m_InHosRecordDAO is used only for
                // the newborn lookup further down.
                AccountBalanceDAO oAccountBalanceDAO = new AccountBalanceDAO(m_DataAccess);
                InHosRecordDAO m_InHosRecordDAO = new InHosRecordDAO(m_DataAccess);

                // This is the only log entry the class writes, placed just before the settlement
                // call on the DAO.
                log.Info("调用存储过程开始");
                // The stored procedure returns "2" when the patient's total spending does not
                // match the detail ledger, and "-1" on a general failure. Both cases end the
                // settlement through the rollback in catch.
                string p_return = oAccountBalanceDAO.DealAccountBalance(p_zyh, CurrentInHosMark, p_cyrq, p_czy, p_jfbs, p_tcbs, p_err);
                // Only "2" and "-1" stop the flow here. Any other string the DAO returns is
                // treated as success, and settlement moves on to the medicare step.
                if (p_return == "2")
                {
                    throw new LogonException("病人总花费和明细账不相等,不能办理结算!");
                }
                if (p_return == "-1")
                {
                    throw new LogonException("结算失败，请重试!");
                }

                //添加医保信息到结算明细
                if (YY_YB_YN == "0")
                {
                    // The medicare figures from the caller are written only for the mother's
                    // record.
                    oAccountBalanceDAO.UpdateMedicareInfo(p_zyh, CurrentInHosMark, DiscountPay, PersonalMoney, AgreementMoney);
                }

                // A value of "1" settles each newborn linked to the mother as a separate account
                // in the same transaction.
                string IsSegmentationInvoice = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
                //母亲和新生儿发票是否分开打印 0:不分开 1:分开
                if (IsSegmentationInvoice == "1")
                {
                    // Children are looked up by the mother's admission ID. An empty result leaves
                    // the loop with nothing to do and only the mother is settled.
                    InHosRecordData m_InHosRecord = (InHosRecordData)m_InHosRecordDAO.FindChildInfoByMotherID(p_zyh);
                    
                    string str_zyh;
                    int int_currentinhosmark;
                    // Newborns are settled in the order the lookup returns them. If any one fails
                    // the loop stops, and the rollback undoes what was already done for the mother
                    // and for earlier children.
                    foreach (DataRow dr in m_InHosRecord.Tables[0].Rows)
                    {
                        // The ID is trimmed before it is used as the settlement key and in the
                        // error messages below, so surrounding spaces in the stored value reach
                        // neither.
                        str_zyh = dr["INHOSID"].ToString().Trim();
                        // Convert.ToInt32 throws on DBNull or on non-numeric text. Such a throw
                        // goes to the catch, which rolls back the whole family settlement.
                        int_currentinhosmark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);

                        // p_return is overwritten here, so the value returned at the end comes
                        // from the last child settled, not from the mother.
                        p_return = oAccountBalanceDAO.DealAccountBalance(str_zyh, int_currentinhosmark, p_cyrq, p_czy, p_jfbs, p_tcbs, p_err);

                        // A "2" or "-1" from a child's settlement is turned into an exception here.
                        if (p_return == "2")
                        {
                            // The trimmed child ID is appended to the text, so the wrapped message
                            // the caller finally sees names the newborn whose totals did not
                            // match.
                            throw new LogonException("该病人孩子总花费和明细账不相等,不能办理结算!孩子住院号: " + str_zyh);
                        }
                        if (p_return == "-1")
                        {
                            throw new LogonException("该病人孩子结算失败，请重试!孩子住院号: " + str_zyh);
                        }

                        //添加医保信息到结算明细
                        if (YY_YB_YN == "0")
                        {
                            // For a newborn, the pooled payment and agreement self-pay are 0, and
                            // its whole spending, rounded to 2 places, is recorded as personal
                            // self-pay.
                            oAccountBalanceDAO.UpdateMedicareInfo(str_zyh, int_currentinhosmark, 0, DecimalRound.Round(Convert.ToDecimal(dr["TOTALCONSUMEMONEY"]),2), 0);
                        }
                    }
                }

                // The commit comes only after the mother and every child have settled, so the
                // whole family settles or none of it does.
                trans.Commit();


                // Reaching this line means no settlement call returned "2" or "-1" and the commit
                // went through, so the code returned here is one the flow treated as success.
                return p_return;
            }
            catch (Exception ex)
            {
                // The rollback comes before the rethrow so no partial settlement survives. The
                // connection is then closed in finally.
                trans.Rollback();
                // A LogonException raised in the try is wrapped once more. The caller sees the
                // same message, with the first exception kept in InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after either Commit or Rollback, because finally executes only once
                // the try or catch block has finished.
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// 按入院ID及其次数查询账户余额的基本信息
        /// </summary>
        /// <param name="InHosID">病人住院ID</param>
        /// <param name="CurrentInHosMark">住院次数</param>
        /// <param name="InHosType">病人类型</param>
        /// <returns>
        /// 以下字段信息：病人姓名，住院号，性别，年龄，年龄单位，入院科室，科床号，费用类别，单位，发票号，预交款，预交支票，入院日期，出院日期，
        /// 办理出院日期，医保标识，其余为收费项目字段    
        /// </returns>
        public DataSet FindBalanceInfo(string InHosID, int CurrentInHosMark, int InHosType)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                // The DAO result must hold the named tables that BuildInvoice reads. What is
                // returned is BuildInvoice's new one-table DataSet, not the DAO's set.
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // The invoice data is built on the same open connection, because BuildInvoice
                // looks up the office, charge kind and guarantors through it.
                return BuildInvoice(accountbalance.FindBalanceInfo(InHosID, CurrentInHosMark, InHosType),m_DataAccess);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }


        /// <summary>
        /// 查询出院发票的信息_单张发票
        /// </summary>
        /// <param name="InHosID">病人住院ID</param>
        /// <param name="CurrentInHosMark">住院次数</param>
        /// <param name="InHosType">病人类型</param>
        /// <returns>
        /// 以下字段信息：病人姓名，住院号，性别，年龄，年龄单位，入院科室，科床号，费用类别，单位，发票号，预交款，预交支票，入院日期，出院日期，
        /// 办理出院日期，医保标识，其余为收费项目字段    
        /// </returns>
        public DataSet FindBalanceInfoSingleFee(string InHosID, int CurrentInHosMark, int InHosType,DateTime ryrq,DateTime cyrq)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                // The same DAO query as FindBalanceInfo feeds a different builder, so the two
                // methods differ only in the dates and day count on the invoice.
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // The admission and discharge dates from the caller replace the stored dates and
                // stored day count on this invoice.
                return BuildInvoiceSingleFee(accountbalance.FindBalanceInfo(InHosID, CurrentInHosMark, InHosType), m_DataAccess,ryrq,cyrq);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 返回账户余额的信息
        /// </summary>
        public DataSet FindAccountBalanceInfo(string InHosID, int CurrentInHosMark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // Unlike FindBalanceInfo, the DAO result is returned raw, with no invoice columns
                // built from it.
                return accountbalance.FindAccountBalanceInfo(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 构建发票信息
        /// </summary>
        /// <param name="ds">dataset的数据列表</param>
        /// <param name="data">连接的数据访问</param>
        /// <returns>所构建的dataset</returns>
        public DataSet BuildInvoice(DataSet ds, IDataAccess data)
        {
            // Builds a single-row invoice table. It expects the tables T_PATIENT_INFO,
            // H_LEAVEHOS_RECORD, H_BALANCE_RECORD, T_INHOSINVOICEITEM and H_BALANCE_DETAIL, each
            // with at least a first row. Rows[0] throws if one of them is empty.
            try
            {
                // The table keeps the name "BuildInvoice" inside the returned DataSet, so callers
                // can reach it by that name or as Tables[0].
                DataTable mytable = new DataTable("BuildInvoice");
                // One variable is reused for every column. Each block creates a fresh DataColumn,
                // sets its type and name, and adds it, because a column instance can belong to
                // only one table and cannot be added twice.
                DataColumn mycolumn = new DataColumn();

                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "病人姓名";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "住院号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "住院科室";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "科床号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "费用类别";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "出院发票号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                // 住院天数 is a string column, so the INHOSDAYS number assigned later is stored as
                // text.
                mycolumn.ColumnName = "住院天数";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "性别";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                // The age column is typed Int32 with a default of 0, so the AGE value assigned
                // later must convert to an integer.
                mycolumn.DataType = System.Type.GetType("System.Int32");
                mycolumn.ColumnName = "年龄";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "年龄单位";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "单位";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                // Date columns allow DBNull, so a record without a stored date leaves the cell
                // empty rather than failing.
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "入院日期";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "出院日期";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                // Money columns are typed Double. The decimal values assigned later are converted
                // to double when they are assigned.
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "现金预交款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "支票预交款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "总花费";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "余额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "现金退款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "支票退款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "应补金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "实补金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "出院欠款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "统筹支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "现金支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "帐户支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "个人自负";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "协议自负";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "打折优惠";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "担保总额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "担保信息";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "甲类金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "乙类金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "特殊检查";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "特殊治疗";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "医保差值";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "补助支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "进入统筹";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "乙类自理";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "丙类自费";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "公务员补助";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "医院垫付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "大额支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "起付金";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "医保号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "出院诊断";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "出院办理日期";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "特殊金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "入科日期";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "结转标示";
                mytable.Columns.Add(mycolumn);

                // The setting is read once for the whole invoice. "1" makes every rounded amount
                // below use 1 decimal place, and any other value uses 2.
                string YN_DoRound = SystemInfo.SystemConfigs["出院发票实际金额是否四舍五入"].DefaultValue;

                //将收费项目字段添加到次表中(与T_INHOSINVOICEITEM表中数据关联)
                for (int i = 0; i < ds.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                {
                    // One Double column is created for each T_INHOSINVOICEITEM row, after all the
                    // fixed columns. A name already present, whether a repeated item or a fixed
                    // column such as 总花费, is not added again, and the later item loops then write
                    // into the existing column of that name.
                    mycolumn = new DataColumn();
                    mycolumn.DataType = System.Type.GetType("System.Double");
                    mycolumn.ColumnName = ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString();
                    if (mytable.Columns.IndexOf(ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()) < 0)
                    {
                        mytable.Columns.Add(mycolumn);
                    }
                }

                //赋值出院后欠款，出院后退款
                //出院后欠款，出院后退款
                double feiyongchashu = 0;
                double jzrs = 0;

                // jzrs is total spending minus pooled payment. With feiyongchashu fixed at 0, 1000
                // - 600 gives 400. The value is not used later in this method.
                jzrs = Convert.ToDouble(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"])
                             - Convert.ToDouble(ds.Tables["H_BALANCE_RECORD"].Rows[0]["DISCOUNTPAY"])
                             - feiyongchashu;            //记账总金额-计账统筹支付总金额-费用差
                String office = "";
                // The office, charge-kind and guarantor lookups all run on data, the caller's
                // connection; this method neither opens nor closes it.
                OfficeDAO officedao = new OfficeDAO(data);
                // The office name stays empty when no office row is found, and the invoice then
                // prints a blank department.
                DataSet ds1 = officedao.FindByPrimaryKey(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["INHOSOFFICEID"]);
                if (ds1.Tables[0].Rows.Count != 0)
                    office = ds1.Tables[0].Rows[0]["OFFICE"].ToString();
                ChargeKindData chargekinddata = new ChargeKindData();
                ChargeKindDAO chargekinddao = new ChargeKindDAO(data);
                // The cast throws if the DAO returns another DataSet type, and the catch turns
                // that into a LogonException.
                chargekinddata = (ChargeKindData)chargekinddao.FindByPrimaryKey(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["FEETYPEID"]);
                // STRchargekind is read but nothing below uses it.
                String STRchargekind = String.Empty;//charge为费用类别“医保病人和自费病人”,如果等于自费病人,则为自费病人
                if (chargekinddata.Tables[0].Rows.Count > 0)
                    STRchargekind = chargekinddata.Tables[0].Rows[0]["CHARGEKIND"].ToString().Trim();
                //出院后退款:预交款余额-总花费-自付 
                decimal balancemoney = Convert.ToDecimal(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["ADVANCEMONEY"])
                    - Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]);
                // bd adds the money paid by others (pooled, personal account, other allowance) to
                // the balance. With pooled 600, account 0, allowance 0 and balance -200, bd = 400,
                // which becomes a refund. With a balance of -900, bd = -300, and 300 must be paid
                // in.
                decimal bd = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["DISCOUNTPAY"])
                    + Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALACCOUNTPAY"])
                    + Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["OTHERALLOWANCE"])
                    + balancemoney;//统筹支付+帐户支付+余额
                decimal outhosreturn = 0;
                decimal otherbalancemoney = 0;
                // Exactly one of refund or amount-owed is non-zero. A bd of exactly 0 leaves both
                // at 0.
                if (bd > 0)
                {
                    outhosreturn = bd;    //>0表示是退款
                }
                else
                {
                    otherbalancemoney = bd * (-1);    //<0表示是欠款
                }
                //-------------------------------

                //构造发票信息;sex character()性别
                //type character()收费类别名称
                DataRow mynewrow = mytable.NewRow();
                // Every read below takes Rows[0] of a named table and ignores any further rows, so
                // the query that builds ds must put this stay's record first.
                mynewrow["病人姓名"] = ds.Tables["T_PATIENT_INFO"].Rows[0]["PATIENTNAME"];//病人姓名
                mynewrow["住院号"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["INHOSID"];//住院号

                mynewrow["住院科室"] = office;//住院科室
                mynewrow["科床号"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["OFFICEBEDID"];//科床号
                mynewrow["性别"] = ds.Tables["T_PATIENT_INFO"].Rows[0]["SEX"];//性别
                mynewrow["年龄"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["AGE"];//年龄
                mynewrow["年龄单位"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["AGEUNIT"];//年龄单位
                // 费用类别 prints the FEETYPE text from the leave record, not the CHARGEKIND looked up
                // through FEETYPEID above.
                mynewrow["费用类别"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["FEETYPE"];//费用类别
                mynewrow["单位"] = ds.Tables["T_PATIENT_INFO"].Rows[0]["WORKUNIT"];//单位
                mynewrow["出院发票号"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["INVOICEID"];//出院发票号
                mynewrow["住院天数"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["INHOSDAYS"];//住院天数
                // 入院日期 comes from the leave record and 出院日期 from the balance record, so the two
                // dates are read from different tables of the same set.
                mynewrow["入院日期"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["ENTERHOSDATE"];//入院日期
                mynewrow["出院日期"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["LEAVEHOSDATE"];//出院日期
                // The advance amounts are copied as stored, outside the rounding branches that
                // follow.
                mynewrow["现金预交款"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["CASHADVANCE"];//现金预交款
                mynewrow["支票预交款"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["CHEQUEADVANCE"];//支票预交款
                mynewrow["出院办理日期"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["LEAVEHOSTRANSACTDATE"];//出院办理日期
                mynewrow["入科日期"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["ENTEROFFICEDATE"];//入科日期
                mynewrow["结转标示"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["MARK"];//结转标识

                //是否四舍五入
                if (YN_DoRound == "1")
                {
                    //总花费
                    mynewrow["总花费"] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]),1);
                    // 现金退款 first holds the rounded refund, before the MARGINMONEY step below
                    // adjusts it.
                    mynewrow["现金退款"] = DecimalRound.Round(outhosreturn,1);//出院后退款
                    // 支票退款 is always 0, so any refund due appears only in 现金退款.
                    mynewrow["支票退款"] = 0;
                    mynewrow["应补金额"] = DecimalRound.Round(otherbalancemoney,1);//出院后要补款
                    mynewrow["实补金额"] = DecimalRound.Round(otherbalancemoney,1);//出院后实际要补款
                    // 出院欠款 is taken directly from OUTHOSARREARAGE and does not depend on the bd
                    // calculation above.
                    mynewrow["出院欠款"] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["OUTHOSARREARAGE"]), 1);
                    // 余额 is advance minus spending, before pooled or account payments are counted.
                    // It can be negative while a refund is still due: a balance of -200 with
                    // pooled 600 still gives a refund of 400.
                    mynewrow["余额"] = DecimalRound.Round(balancemoney,1);//余额
                    // The medicare difference (MARGINMONEY) is taken off a positive refund. It is
                    // compared after rounding, so a refund that rounds to 0 is left alone.
                    if (Convert.ToDecimal(mynewrow["现金退款"]) > 0)
                    {
                        // With a refund of 400.0 and a difference of 12.3, the refund printed is
                        // 387.7. A difference larger than the refund gives a negative refund.
                        mynewrow["现金退款"] = Convert.ToDecimal(mynewrow["现金退款"]) - DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]), 1);
                    }
                    // The same difference is added to a positive amount owed, while 实补金额 keeps the
                    // value before the difference. With an amount owed of 300 and a difference of
                    // 12.3, 应补金额 is 312.3 and 实补金额 stays 300.
                    if (Convert.ToDecimal(mynewrow["应补金额"]) > 0)
                    {
                        mynewrow["应补金额"] = Convert.ToDecimal(mynewrow["应补金额"])
                                             + DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]), 1);
                    }
                }
                else
                {
                    //总花费
                    mynewrow["总花费"] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]), 2);
                    // This branch repeats the one above with 2 decimal places. Both fill the same
                    // columns, so a change to one branch needs the same change in the other.
                    mynewrow["现金退款"] = DecimalRound.Round(outhosreturn, 2);//出院后退款
                    mynewrow["支票退款"] = 0;
                    mynewrow["应补金额"] = DecimalRound.Round(otherbalancemoney, 2);//出院后要补款
                    mynewrow["实补金额"] = DecimalRound.Round(otherbalancemoney, 2);//出院后实际要补款
                    mynewrow["出院欠款"] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["OUTHOSARREARAGE"]), 2); 
                    mynewrow["余额"] = DecimalRound.Round(balancemoney, 2);//余额
                    if (Convert.ToDecimal(mynewrow["现金退款"]) > 0)
                    {
                        mynewrow["现金退款"] = Convert.ToDecimal(mynewrow["现金退款"]) - DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]),2);
                    }
                    if (Convert.ToDecimal(mynewrow["应补金额"]) > 0)
                    {
                        mynewrow["应补金额"] = Convert.ToDecimal(mynewrow["应补金额"])
                                             + DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]), 2);
                    }
                }

                // Cash payment is not rounded. With spending of 1000, pooled 600 and account 50,
                // it is 350.
                mynewrow["现金支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"])//一般情况下为总花费
                                        - Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["DISCOUNTPAY"])//减去统筹支付
                                        - Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALACCOUNTPAY"]);//减去帐户支付

                // Account and pooled payments are copied without rounding in both rounding modes.
                mynewrow["帐户支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALACCOUNTPAY"]);
                mynewrow["统筹支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["DISCOUNTPAY"]);
                // Subsidy payment is filled from the personal-account field, so it always equals
                // 帐户支付 here.
                mynewrow["补助支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALACCOUNTPAY"]);
                //个人自负=个人自负+起付金
                mynewrow["个人自负"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALMONEY"])
                    + Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["STARTMONEY"]);
                // 协议自负 and 特殊金额 are also copied without rounding.
                mynewrow["协议自负"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["AGREEMENTMONEY"]);
                mynewrow["特殊金额"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["SPECIALMONEY"]);
                // 医保差值 shows the unrounded MARGINMONEY, while the refund and owed columns above
                // used its rounded value. With a difference of 12.34 and 1-place rounding, the
                // invoice shows 12.34 here and takes 12.3 off the refund.
                mynewrow["医保差值"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]);

                //医保账户本次消费,将数据显示在发票中
                mynewrow["进入统筹"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY1"]);
                // PREPAY1 to PREPAY6 fill the six medicare breakdown columns in order. PREPAY0 is
                // read separately below as the diagnosis text.
                mynewrow["乙类自理"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY2"]);
                mynewrow["丙类自费"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY3"]);
                mynewrow["公务员补助"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY4"]);
                mynewrow["医院垫付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY5"]);
                mynewrow["大额支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY6"]);
                mynewrow["医保号"] = ds.Tables["T_PATIENT_INFO"].Rows[0]["MEDICARESAFETYID"];
                // STARTMONEY appears twice: on its own here, and added into 个人自负 above. A personal
                // money of 100 with a start amount of 50 prints 150 and 50.
                mynewrow["起付金"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["STARTMONEY"]);
                // The discharge diagnosis is carried in the PREPAY0 column of the balance record.
                mynewrow["出院诊断"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY0"].ToString();

                //获取担保信息(病人的住院号)
                CautionerData mydataset = new CautionerData();
                CautionerDAO mycautioner = new CautionerDAO(data);
                // The stay is keyed by INHOSID and CURRENTINHOSMARK, both passed as strings. The
                // total comes from the DAO, not from adding up the guarantor rows read next.
                decimal SumAssureMoney = mycautioner.ReturnPatientAssureMoney(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["INHOSID"].ToString(), ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["CURRENTINHOSMARK"].ToString());
                mynewrow["担保总额"] = SumAssureMoney;//担保总额
                // Because the text starts empty, a stay without guarantors prints an empty 担保信息
                // instead of DBNull.
                mynewrow["担保信息"] = string.Empty;

                mydataset = (CautionerData)mycautioner.FindPatientAssureInfo(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["INHOSID"].ToString(), ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["CURRENTINHOSMARK"].ToString());

               
                
                if (mydataset.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in mydataset.Tables[0].Rows)
                    {
                        // Each guarantor is appended as ",name:amount", so the text starts with a
                        // comma, for example ",A:500,B:300".
                        mynewrow["担保信息"] = mynewrow["担保信息"].ToString() + "," + dr["CAUTIONER"].ToString() + ":" + dr["ASSUREMONEY"].ToString();
                    }
                }
                //构建其它发票信息(特殊检查，特殊治疗)
                double firstpayment = 0;
                double secondpayment = 0;
                // These four columns are filled from locals that stay 0, so they print 0 on every
                // invoice this builder makes.
                mynewrow["甲类金额"] = firstpayment;
                mynewrow["乙类金额"] = secondpayment;

                double speciallecheckpayment = 0;
                double specialcurepayment = 0;
                mynewrow["特殊检查"] = speciallecheckpayment;
                mynewrow["特殊治疗"] = specialcurepayment;

                // The row is added before the item loops, which then reach it as mytable.Rows[0].
                mytable.Rows.Add(mynewrow);

                //将各处方项目明细附上默认值0;默认为非药品处方
                for (int i = 0; i < ds.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                {
                    // Each item column is first set to 0, so an item with no matching detail row
                    // prints 0 rather than DBNull.
                    mytable.Rows[0].BeginEdit();

                    mytable.Rows[0][ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()] = 0;

                    mytable.Rows[0].EndEdit();
                }
                //在每张处方中余额账单中与处方号卡匹配
                //并将相关的收费项目的账单费用填充为相应的值
                InHosInvoiceDAO ds_invoiceitem = new InHosInvoiceDAO();
                // The nested loops call FindInvoiceItem once for each pair of item and detail row,
                // so 10 items and 30 detail rows mean 300 lookups. Each result is compared to the
                // item name as an exact string.
                if (YN_DoRound == "1")
                {
                    for (int i = 0; i < ds.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                    {
                        for (int j = 0; j < ds.Tables["H_Balance_Detail"].Rows.Count; j++)
                        {
                            // The table is read as "H_Balance_Detail" for the count and
                            // "H_BALANCE_DETAIL" for the rows. DataSet lookup falls back to a
                            // case-insensitive match when only one table matches.
                            if (ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString() == ds_invoiceitem.FindInvoiceItem(ds.Tables["H_BALANCE_DETAIL"].Rows[j]["INVOICEITEMID"].ToString()))
                            {
                                mytable.Rows[0].BeginEdit();
                                // When several detail rows map to the same item, the last match
                                // overwrites the earlier ones instead of adding to them.
                                mytable.Rows[0][ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_DETAIL"].Rows[j]["PAYMENTMONEY"]),1);
                                mytable.Rows[0].EndEdit();
                            }

                        }
                    }
                }
                else
                {
                    // Same matching as the 1-place branch, with each matched PAYMENTMONEY rounded
                    // to 2 places.
                    for (int i = 0; i < ds.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                    {
                        for (int j = 0; j < ds.Tables["H_Balance_Detail"].Rows.Count; j++)
                        {
                            if (ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString() == ds_invoiceitem.FindInvoiceItem(ds.Tables["H_BALANCE_DETAIL"].Rows[j]["INVOICEITEMID"].ToString()))
                            {
                                mytable.Rows[0].BeginEdit();
                                mytable.Rows[0][ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_DETAIL"].Rows[j]["PAYMENTMONEY"]),2);
                                mytable.Rows[0].EndEdit();
                            }

                        }
                    }
                }

                // The result is a new DataSet holding only the one-row "BuildInvoice" table.
                DataSet dts = new DataSet();
                dts.Tables.Add(mytable);

                return dts;


            }
            catch (Exception ex)
            {
                // There is no finally here, because the connection belongs to the caller, which
                // closes it.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 构建发票信息_单张发票
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="data"></param>
        /// <param name="ryrq">入院时间</param>
        /// <param name="cyrq">出院时间</param>
        /// <returns></returns>
        public DataSet BuildInvoiceSingleFee(DataSet ds, IDataAccess data, DateTime ryrq, DateTime cyrq)
        {
            try
            {
                // Same layout as BuildInvoice, without the ward-entry date and carry-over mark
                // columns.
                DataTable mytable = new DataTable("BuildInvoice");
                // The columns match BuildInvoice column for column up to 特殊金额, so the item columns
                // that follow sit two positions earlier than in BuildInvoice.
                DataColumn mycolumn = new DataColumn();
                
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "病人姓名";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "住院号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "住院科室";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "科床号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "费用类别";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "出院发票号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "住院天数";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "性别";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Int32");
                mycolumn.ColumnName = "年龄";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "年龄单位";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "单位";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "入院日期";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "出院日期";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "现金预交款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "支票预交款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "总花费";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "余额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "现金退款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "支票退款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "应补金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "实补金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "出院欠款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "统筹支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "现金支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "帐户支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "个人自负";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "协议自负";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "打折优惠";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "担保总额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "担保信息";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "甲类金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "乙类金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "特殊检查";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "特殊治疗";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "医保差值";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "补助支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "进入统筹";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "乙类自理";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "丙类自费";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "公务员补助";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "医院垫付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "大额支付";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "起付金";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "医保号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "出院诊断";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "出院办理日期";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "特殊金额";
                mytable.Columns.Add(mycolumn);

                string YN_DoRound = SystemInfo.SystemConfigs["出院发票实际金额是否四舍五入"].DefaultValue;

                //将收费项目字段添加到次表中(与T_INHOSINVOICEITEM表中数据关联)
                for (int i = 0; i < ds.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                {
                    // Item columns are added after 特殊金额, with the same rule as BuildInvoice for
                    // names already present.
                    mycolumn = new DataColumn();
                    mycolumn.DataType = System.Type.GetType("System.Double");
                    mycolumn.ColumnName = ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString();
                    if (mytable.Columns.IndexOf(ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()) < 0)
                    {
                        mytable.Columns.Add(mycolumn);
                    }
                }

                //赋值出院后欠款，出院后退款
                //出院后欠款，出院后退款
                double feiyongchashu = 0;
                double jzrs = 0;

                jzrs = Convert.ToDouble(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"])
                             - Convert.ToDouble(ds.Tables["H_BALANCE_RECORD"].Rows[0]["DISCOUNTPAY"])
                             - feiyongchashu;            //记账总金额-计账统筹支付总金额-费用差
                String office = "";
                OfficeDAO officedao = new OfficeDAO(data);
                DataSet ds1 = officedao.FindByPrimaryKey(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["INHOSOFFICEID"]);
                if (ds1.Tables[0].Rows.Count != 0)
                    office = ds1.Tables[0].Rows[0]["OFFICE"].ToString();
                ChargeKindData chargekinddata = new ChargeKindData();
                ChargeKindDAO chargekinddao = new ChargeKindDAO(data);
                chargekinddata = (ChargeKindData)chargekinddao.FindByPrimaryKey(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["FEETYPEID"]);
                String STRchargekind = String.Empty;//charge为费用类别“医保病人和自费病人”,如果等于自费病人,则为自费病人
                if (chargekinddata.Tables[0].Rows.Count > 0)
                    STRchargekind = chargekinddata.Tables[0].Rows[0]["CHARGEKIND"].ToString().Trim();
                //出院后退款:预交款余额-总花费-自付 
                decimal balancemoney = Convert.ToDecimal(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["ADVANCEMONEY"])
                    - Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]);
                // Unlike BuildInvoice, OTHERALLOWANCE is left out here. With pooled 600, account 0
                // and balance -200, bd = 400.
                decimal bd = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["DISCOUNTPAY"])
                    + Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALACCOUNTPAY"])
                    + balancemoney;//统筹支付+帐户支付+余额
                decimal outhosreturn = 0;
                decimal otherbalancemoney = 0;
                if (bd > 0)
                {
                    outhosreturn = bd;    //>0表示是退款
                }
                else
                {
                    otherbalancemoney = bd * (-1);    //<0表示是欠款
                }
                //-------------------------------

                //构造发票信息;sex character()性别
                //type character()收费类别名称
                DataRow mynewrow = mytable.NewRow();
                // Patient fields come from the same tables as in BuildInvoice. Only the admission
                // date, the discharge date and the day count come from the arguments.
                mynewrow["病人姓名"] = ds.Tables["T_PATIENT_INFO"].Rows[0]["PATIENTNAME"];//病人姓名
                mynewrow["住院号"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["INHOSID"];//住院号

                mynewrow["住院科室"] = office;//住院科室
                mynewrow["科床号"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["OFFICEBEDID"];//科床号
                mynewrow["性别"] = ds.Tables["T_PATIENT_INFO"].Rows[0]["SEX"];//性别
                mynewrow["年龄"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["AGE"];//年龄
                mynewrow["年龄单位"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["AGEUNIT"];//年龄单位
                mynewrow["费用类别"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["FEETYPE"];//费用类别
                mynewrow["单位"] = ds.Tables["T_PATIENT_INFO"].Rows[0]["WORKUNIT"];//单位
                mynewrow["出院发票号"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["INVOICEID"];//出院发票号
                // Only calendar dates are compared. Admission at 23:00 and discharge at 01:00 the
                // next day count as 1 day.
                TimeSpan ts = cyrq.Date - ryrq.Date;       
                // A same-day stay is billed as 1 day, never 0.
                if (ts.Days == 0)
                {
                    // The column is a string column, so both the integer 1 and ts.Days.ToString()
                    // are stored as text.
                    mynewrow["住院天数"] = 1;//住院天数
                }
                else
                {
                    // When the discharge date is 7 calendar days after the admission date, the
                    // text "7" is stored.
                    mynewrow["住院天数"] = ts.Days.ToString();
                }
                // ryrq and cyrq are stored with their time of day, even though only their date
                // parts went into the day count.
                mynewrow["入院日期"] = ryrq;//入院日期
                mynewrow["出院日期"] = cyrq;//出院日期
                mynewrow["现金预交款"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["CASHADVANCE"];//现金预交款
                mynewrow["支票预交款"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["CHEQUEADVANCE"];//支票预交款
                // 出院办理日期 still comes from the leave record, not from the arguments.
                mynewrow["出院办理日期"] = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["LEAVEHOSTRANSACTDATE"];//出院办理日期

                //是否四舍五入
                if (YN_DoRound == "1")
                {
                    //总花费
                    mynewrow["总花费"] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]), 1);
                    // Rounding and the MARGINMONEY adjustment follow BuildInvoice step for step.
                    // For the same record, only bd, which is built without OTHERALLOWANCE, can
                    // differ.
                    mynewrow["现金退款"] = DecimalRound.Round(outhosreturn, 1);//出院后退款
                    mynewrow["支票退款"] = 0;
                    mynewrow["应补金额"] = DecimalRound.Round(otherbalancemoney, 1);//出院后要补款
                    mynewrow["实补金额"] = DecimalRound.Round(otherbalancemoney, 1);//出院后实际要补款
                    mynewrow["出院欠款"] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["OUTHOSARREARAGE"]), 1);
                    mynewrow["余额"] = DecimalRound.Round(balancemoney, 1);//余额
                    if (Convert.ToDecimal(mynewrow["现金退款"]) > 0)
                    {
                        mynewrow["现金退款"] = Convert.ToDecimal(mynewrow["现金退款"]) - DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]), 1);
                    }
                    if (Convert.ToDecimal(mynewrow["应补金额"]) > 0)
                    {
                        mynewrow["应补金额"] = Convert.ToDecimal(mynewrow["应补金额"])
                                             + DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]), 1);
                    }
                }
                else
                {
                    //总花费
                    mynewrow["总花费"] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"]), 2);
                    mynewrow["现金退款"] = DecimalRound.Round(outhosreturn, 2);//出院后退款
                    mynewrow["支票退款"] = 0;
                    mynewrow["应补金额"] = DecimalRound.Round(otherbalancemoney, 2);//出院后要补款
                    mynewrow["实补金额"] = DecimalRound.Round(otherbalancemoney, 2);//出院后实际要补款
                    mynewrow["出院欠款"] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["OUTHOSARREARAGE"]), 2); 
                    mynewrow["余额"] = DecimalRound.Round(balancemoney, 2);//余额
                    if (Convert.ToDecimal(mynewrow["现金退款"]) > 0)
                    {
                        mynewrow["现金退款"] = Convert.ToDecimal(mynewrow["现金退款"]) - DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]), 2);
                    }
                    if (Convert.ToDecimal(mynewrow["应补金额"]) > 0)
                    {
                        mynewrow["应补金额"] = Convert.ToDecimal(mynewrow["应补金额"])
                                             + DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]), 2);
                    }
                }

                // 现金支付 is spending minus pooled and account payments. BuildInvoice uses the same
                // formula, so neither builder includes OTHERALLOWANCE here.
                mynewrow["现金支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["TOTALCONSUMEMONEY"])//一般情况下为总花费
                                        - Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["DISCOUNTPAY"])//减去统筹支付
                                        - Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALACCOUNTPAY"]);//减去帐户支付
                mynewrow["帐户支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALACCOUNTPAY"]);
                mynewrow["统筹支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["DISCOUNTPAY"]);
                mynewrow["补助支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALACCOUNTPAY"]);
                //个人自负=个人自负+起付金
                mynewrow["个人自负"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PERSONALMONEY"])
                    + Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["STARTMONEY"]);
                mynewrow["协议自负"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["AGREEMENTMONEY"]);
                mynewrow["特殊金额"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["SPECIALMONEY"]);
                mynewrow["医保差值"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["MARGINMONEY"]);

                //医保账户本次消费,将数据显示在发票中
                mynewrow["进入统筹"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY1"]);
                mynewrow["乙类自理"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY2"]);
                mynewrow["丙类自费"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY3"]);
                mynewrow["公务员补助"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY4"]);
                mynewrow["医院垫付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY5"]);
                mynewrow["大额支付"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY6"]);
                mynewrow["医保号"] = ds.Tables["T_PATIENT_INFO"].Rows[0]["MEDICARESAFETYID"];
                mynewrow["起付金"] = Convert.ToDecimal(ds.Tables["H_BALANCE_RECORD"].Rows[0]["STARTMONEY"]);
                mynewrow["出院诊断"] = ds.Tables["H_BALANCE_RECORD"].Rows[0]["PREPAY0"].ToString();

                //获取担保信息(病人的住院号)
                CautionerData mydataset = new CautionerData();
                CautionerDAO mycautioner = new CautionerDAO(data);
                decimal SumAssureMoney = mycautioner.ReturnPatientAssureMoney(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["INHOSID"].ToString(), ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["CURRENTINHOSMARK"].ToString());
                mynewrow["担保总额"] = SumAssureMoney;//担保总额
                mynewrow["担保信息"] = string.Empty;

                mydataset = (CautionerData)mycautioner.FindPatientAssureInfo(ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["INHOSID"].ToString(), ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["CURRENTINHOSMARK"].ToString());
                if (mydataset.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in mydataset.Tables[0].Rows)
                    {
                        mynewrow["担保信息"] = mynewrow["担保信息"].ToString() + "," + dr["CAUTIONER"].ToString() + ":" + dr["ASSUREMONEY"].ToString();
                    }
                }
                //构建其它发票信息(特殊检查，特殊治疗)
                double firstpayment = 0;
                double secondpayment = 0;
                mynewrow["甲类金额"] = firstpayment;
                mynewrow["乙类金额"] = secondpayment;

                double speciallecheckpayment = 0;
                double specialcurepayment = 0;
                mynewrow["特殊检查"] = speciallecheckpayment;
                mynewrow["特殊治疗"] = specialcurepayment;

                mytable.Rows.Add(mynewrow);

                //将各处方项目明细附上默认值0;默认为非药品处方
                for (int i = 0; i < ds.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                {
                    mytable.Rows[0].BeginEdit();

                    mytable.Rows[0][ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()] = 0;

                    mytable.Rows[0].EndEdit();
                }
                //在每张处方中余额账单中与处方号卡匹配
                //并将相关的收费项目的账单费用填充为相应的值
                InHosInvoiceDAO ds_invoiceitem = new InHosInvoiceDAO();
                if (YN_DoRound == "1")
                {
                    for (int i = 0; i < ds.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                    {
                        for (int j = 0; j < ds.Tables["H_Balance_Detail"].Rows.Count; j++)
                        {
                            if (ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString() == ds_invoiceitem.FindInvoiceItem(ds.Tables["H_BALANCE_DETAIL"].Rows[j]["INVOICEITEMID"].ToString()))
                            {
                                mytable.Rows[0].BeginEdit();


                                mytable.Rows[0][ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_DETAIL"].Rows[j]["PAYMENTMONEY"]), 1);

                                mytable.Rows[0].EndEdit();
                            }

                        }
                    }
                }
                else
                {
                    for (int i = 0; i < ds.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                    {
                        for (int j = 0; j < ds.Tables["H_Balance_Detail"].Rows.Count; j++)
                        {
                            if (ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString() == ds_invoiceitem.FindInvoiceItem(ds.Tables["H_BALANCE_DETAIL"].Rows[j]["INVOICEITEMID"].ToString()))
                            {
                                mytable.Rows[0].BeginEdit();


                                mytable.Rows[0][ds.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()] = DecimalRound.Round(Convert.ToDecimal(ds.Tables["H_BALANCE_DETAIL"].Rows[j]["PAYMENTMONEY"]), 2);

                                mytable.Rows[0].EndEdit();
                            }

                        }
                    }
                }

               

                DataSet dts = new DataSet();
                dts.Tables.Add(mytable);

                return dts;


            }
            catch (Exception ex)
            {
                // As in BuildInvoice, there is no finally, so the caller's connection stays open
                // after a failure.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取当前病人余额发票号
        /// </summary>
        /// <param name="InvoiceType">发票类别</param>
        /// <param name="OperatorID">操作员编号</param>
        /// <param name="RemainNumber">剩余发票数</param>
        /// <returns>预交金发票号</returns>
        public string GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID, ref int RemainNumber)
        {
            // The connection is opened only to be passed to the static serial-number helper; no
            // DAO instance is created.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                // RemainNumber is passed by ref and updated by the serial-number helper for the
                // caller.
                return InHosMaxSerialNo.GetCurTemporaryInvoiceNo(m_DataAccess, InvoiceType, OperatorID, ref RemainNumber);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        /// <summary>
        /// 查询该病人结账完的费用概要
        /// </summary>
        /// <param name="InHosID">病人住院ID</param> 
        /// <returns></returns>
        public DataSet FindAccountBalanceInfoByInhosID(string InHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // The DAO result for this admission ID is returned unchanged.
                return accountbalance.FindAccountBalanceInfoByInhosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 更新医保账户信息表
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">病人住院次数</param>
        /// <param name="DiscountPay">医保内部分</param>
        /// <param name="PersonalMoney">个人自负部分</param>
        /// <param name="AgreementMoney">协议自负</param>
        public void UpdateMedicareInfo(string InHosID, int CurrentInHosMark, decimal DiscountPay,
            decimal PersonalMoney, decimal AgreementMoney)
        {

            // No SingleTransaction is started here, so this call runs outside any transaction this
            // class opens, unlike the same DAO call inside DealAccountBalance.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO oAccountBalanceDAO = new AccountBalanceDAO(m_DataAccess);
                oAccountBalanceDAO.UpdateMedicareInfo(InHosID, CurrentInHosMark, DiscountPay, PersonalMoney, AgreementMoney);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// 查询中途结算病人花费
        /// </summary>
        /// <param name="InHosID">病人住院ID</param> 
        /// <returns></returns>
        public DataSet FindMidAccountAccountBalanceInfoByInhosID(string InHosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // In this single-argument overload, only the admission ID reaches the DAO.
                return accountbalance.FindMidAccountAccountBalanceInfoByInhosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 中途结算病人花费
        /// </summary>
        /// <param name="InHosID">病人住院ID</param> 
        /// <returns></returns>
        public DataSet FindMidAccountAccountBalanceInfoByInhosID(string InHosID, string CURRENTINHOSMARK)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // This overload passes the stay number to the DAO as a string, unchanged. The
                // one-argument overload passes only the admission ID.
                return accountbalance.FindMidAccountAccountBalanceInfoByInhosID(InHosID, CURRENTINHOSMARK);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// 更新医保账户信息表 中途结帐 
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">病人住院次数</param>
        /// <param name="DiscountPay">医保内部分</param>
        /// <param name="PersonalMoney">个人自负部分</param>
        /// <param name="AgreementMoney">协议自负</param>
        public void UpdateMedicareInfo(string InHosID, int CurrentInHosMark, decimal DiscountPay,
            decimal PersonalMoney, decimal AgreementMoney, decimal MarginMoney, int Mark)
        {

            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO oAccountBalanceDAO = new AccountBalanceDAO(m_DataAccess);
                // MarginMoney and Mark go to the DAO unchecked; this layer validates none of the
                // seven arguments.
                oAccountBalanceDAO.UpdateMedicareInfo(InHosID, CurrentInHosMark, DiscountPay, PersonalMoney, AgreementMoney, MarginMoney, Mark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// 更新医保账户信息表
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">病人住院次数</param>
        /// <param name="DiscountPay">医保内部分</param>
        /// <param name="PersonalMoney">个人自负部分</param>
        /// <param name="AgreementMoney">协议自负</param>
        public void UpdateMedicareInfo(string InHosID, int CurrentInHosMark, decimal DiscountPay,
            decimal PersonalMoney, decimal PersonalAccountPay, decimal AgreementMoney)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO oAccountBalanceDAO = new AccountBalanceDAO(m_DataAccess);
                // Here PersonalAccountPay comes before AgreementMoney. All four amounts are
                // decimal, so swapping two of them still compiles.
                oAccountBalanceDAO.UpdateMedicareInfo(InHosID, CurrentInHosMark, DiscountPay, PersonalMoney, PersonalAccountPay, AgreementMoney);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        /// <summary>
        /// 更新医保账户信息表
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">病人住院次数</param>
        /// <param name="medicareInfo">信息</param>
        /// <param name="medicareType">类型</param>
        public void UpdateMedicareInfo(string InHosID, int CurrentInHosMark, string medicareInfo, string medicareType)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO oAccountBalanceDAO = new AccountBalanceDAO(m_DataAccess);

                // medicareInfo and medicareType are passed through unchanged; the DAO decides
                // which fields they update.
                oAccountBalanceDAO.UpdateMedicareInfo(InHosID, CurrentInHosMark, medicareInfo, medicareType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }


        /// <summary>
        /// 滚费处理
        /// </summary>
        /// <param name="InHosID">入院ID</param>
        /// <param name="CurrentInHosMark">住院次数</param>
        /// <param name="OutHosDate">出院时间</param>
        /// <param name="Operator">操作人</param>
        /// <param name="OneFeeMark">1：自动滚费 0则不进行滚费</param>
        /// <returns>0：成功 1：失败 2：算帐程序中所有金额<>病人总花费</returns>
        public string InhosAccountBalance(string InHosID, int CurrentInHosMark, DateTime OutHosDate, string Operator, int OneFeeMark, int BedMark, IDataAccess data)
        {
            // Runs on the caller's connection and transaction; it neither opens nor closes the
            // connection. Returns "0" on success or "2" on a total mismatch.
            try
            {
                //计算计帐总金额
                InHosChargeDetailDAO d_InHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                // The charge total is read twice. It is read here before any change, for the
                // consistency check, and again after the roll-fee steps to store the new total.
                double money = d_InHosChargeDetailDAO.GetInhosChargeAccount(InHosID, CurrentInHosMark);
                InHosRecordDAO d_InHosRecordDAO = new InHosRecordDAO(data);
                // leavehosinfo1 is read by column position, as the code below uses it: 0 is the
                // stored total, 1 the diagnosis ID, 2 the admission date, 3 the office ID and 4
                // the bed ID.
                DataSet leavehosinfo1 = d_InHosRecordDAO.GetInhosRecordInfo(InHosID, CurrentInHosMark);
                // Column 0 of the admission record is its stored total. If it differs from the sum
                // of charge details at 2 decimal places, "2" is returned before anything is
                // written.
                if (Math.Round(Convert.ToDouble(leavehosinfo1.Tables[0].Rows[0][0]), 2) != Math.Round(money, 2))
                {
                    // The mismatch is returned as a code rather than thrown, so the caller decides
                    // whether to roll back its transaction.
                    return "2";
                }
                //记本次卧床滚费的费用
                d_InHosChargeDetailDAO.AccountRollFeeX(InHosID, CurrentInHosMark);

                //备份滚费信息
                InHosChargeDetailData dc_InHosChargeDetail = new InHosChargeDetailData();
                // The rows to reverse are chosen by admission ID and discharge date; the stay
                // number is not passed.
                dc_InHosChargeDetail = (InHosChargeDetailData)d_InHosChargeDetailDAO.GetRollFeeforRefound(InHosID, OutHosDate);

                int count = dc_InHosChargeDetail.Tables[0].Rows.Count;
                // count is taken before the loop, so the reversal rows added inside the loop are
                // not processed again.
                for (int irow = 0; irow < count; irow++)
                {
                    // Each original roll-fee row is marked 1 (cancelled) and paired with a new row
                    // marked 2 that carries the negated amounts. The pair nets to zero in the
                    // ledger.
                    dc_InHosChargeDetail.Tables[0].Rows[irow]["CANCELMARK"] = 1;//将原有的数据标记为删除
                    // The reversal row copies the identifying fields of the cancelled row, so it
                    // points at the same detail account, bill and item.
                    DataRow newrow = dc_InHosChargeDetail.Tables[0].NewRow();
                    newrow["CANCELMARK"] = 2;//新增一行数据，标记为纠错数量情况
                    newrow["INHOSID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["INHOSID"];
                    newrow["CURRENTINHOSMARK"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["CURRENTINHOSMARK"];
                    newrow["DIAGNOSEID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["DIAGNOSEID"];
                    newrow["DETAILACCOUNTID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["DETAILACCOUNTID"];
                    newrow["BILLID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["BILLID"];
                    newrow["ITEMID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["ITEMID"];
                    newrow["UNITPRICE"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["UNITPRICE"];
                    newrow["BILLOFOFFICEID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["BILLOFOFFICEID"];
                    newrow["EXECOFFICEID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["EXECOFFICEID"];
                    newrow["OCCUROFFICEID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["OCCUROFFICEID"];
                    newrow["BILLOFDOCTORID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["BILLOFDOCTORID"];
                    newrow["OPERATORID"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["OPERATORID"];
                    newrow["ACCOUNTSTYPE"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["ACCOUNTSTYPE"];
                    newrow["MEDICARETYPE"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["MEDICARETYPE"];
                    newrow["OCCURDATE"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["OCCURDATE"];
                    newrow["ESCAPECHARGEMARK"] = dc_InHosChargeDetail.Tables[0].Rows[irow]["ESCAPECHARGEMARK"];
                    // OPERATEDATE is set to the current time while OCCURDATE is copied, so the
                    // reversal keeps the date on which the charge occurred.
                    newrow["OPERATEDATE"] = DateTime.Now;

                    //这几个字段需要更改为当前负数的操作状态
                    newrow["SELFMONEYPAY"] = -Convert.ToDecimal(dc_InHosChargeDetail.Tables[0].Rows[irow]["SELFMONEYPAY"]);
                    newrow["DISCOUNTPAY"] = -Convert.ToDecimal(dc_InHosChargeDetail.Tables[0].Rows[irow]["DISCOUNTPAY"]);
                    newrow["ACCOUNTDEFRAY"] = -Convert.ToDecimal(dc_InHosChargeDetail.Tables[0].Rows[irow]["ACCOUNTDEFRAY"]);
                    newrow["CASHDEFRAY"] = -Convert.ToDecimal(dc_InHosChargeDetail.Tables[0].Rows[irow]["CASHDEFRAY"]);
                    //数量和金额取负数，冲销原有滚费记录
                    newrow["AMOUNT"] = -Convert.ToDecimal(dc_InHosChargeDetail.Tables[0].Rows[irow]["AMOUNT"]);
                    // A cancelled row with AMOUNT 3 and MONEY 90 gets a reversal of -3 and -90,
                    // and each payment split is negated in the same way.
                    newrow["MONEY"] = -Convert.ToDecimal(dc_InHosChargeDetail.Tables[0].Rows[irow]["MONEY"]);
                    dc_InHosChargeDetail.Tables[0].Rows.Add(newrow);
                }

                // One update saves both the cancelled originals and the new reversal rows.
                d_InHosChargeDetailDAO.updateEntity(dc_InHosChargeDetail);

                // With any OneFeeMark other than 1, no new roll-fee rows are inserted, and this
                // step leaves the ledger with only the cancelled rows and their reversals.
                if (OneFeeMark == 1)
                {
                    //滚费数据临时存储表
                    //备份：从记帐表中局部滚费项目数据挪到滚费表中
                    InHosRollFeeDAO d_InHosRollFee = new InHosRollFeeDAO(data);
                    DataSet ds = d_InHosRollFee.GetRollFeeData(InHosID, CurrentInHosMark);
                    InHosChargeDetailData d_InHosChargeDetail = new InHosChargeDetailData();
                    //插入滚费项目
                    int buchongrec = 0;
                    // Each roll-fee item is inserted as a single unit, with amount 1 and money
                    // equal to the price, and with new detail and bill IDs from the serial helper.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Two serial numbers are drawn for each item inside the loop, so every
                        // inserted row gets its own detail account ID and bill ID.
                        string strdetailaccountid = InHosMaxSerialNo.GetMaxDetailAccountID(data, InHosID);
                        string strbillid = InHosMaxSerialNo.GetMaxBillID(data, InHosID);

                        DataRow mydr = d_InHosChargeDetail.Tables[0].NewRow();
                        // ORDERID is only a running index (0, 1, 2, …) within this batch.
                        mydr["ORDERID"] = buchongrec.ToString();
                        mydr["INHOSID"] = InHosID;
                        mydr["CURRENTINHOSMARK"] = CurrentInHosMark;
                        mydr["DETAILACCOUNTID"] = strdetailaccountid;
                        mydr["CANCELMARK"] = 0;
                        mydr["DIAGNOSEID"] = leavehosinfo1.Tables[0].Rows[0][1].ToString();//住院诊断
                        mydr["BILLID"] = strbillid;
                        mydr["ITEMID"] = dr["CHARGEITEMID"].ToString();
                        mydr["UNITPRICE"] = Convert.ToDecimal(dr["PRICE"]);
                        // With a PRICE of 25, the row gets UNITPRICE 25, AMOUNT 1 and MONEY 25.
                        mydr["AMOUNT"] = 1;
                        mydr["MONEY"] = Convert.ToDecimal(dr["PRICE"]);
                        // Column 3 of the admission record supplies the billing, executing and
                        // occurring office for roll-fee rows.
                        mydr["BILLOFOFFICEID"] = leavehosinfo1.Tables[0].Rows[0][3].ToString();//开单科室
                        mydr["BILLOFDOCTORID"] = "";
                        mydr["EXECOFFICEID"] = leavehosinfo1.Tables[0].Rows[0][3].ToString();//执行科室
                        mydr["OCCUROFFICEID"] = leavehosinfo1.Tables[0].Rows[0][3].ToString();//发生科室
                        mydr["OPERATEDATE"] = DateTime.Now;
                        // OPERATORID and ACCOUNTSTYPE are fixed texts on inserted rows. The
                        // Operator argument is used only on the balance record further down.
                        mydr["OPERATORID"] = "自动滚动";
                        mydr["ACCOUNTSTYPE"] = "滚动";
                        // Every payment split on an inserted row starts at 0, so the whole MONEY
                        // is left unsplit.
                        mydr["CASHDEFRAY"] = 0;
                        mydr["ACCOUNTDEFRAY"] = 0;
                        mydr["DISCOUNTPAY"] = 0;
                        mydr["SELFMONEYPAY"] = 0;
                        // MEDICARETYPE takes the ESPECIALCHECK value of each row in the roll-fee
                        // data.
                        mydr["MEDICARETYPE"] = dr["ESPECIALCHECK"].ToString();//自付类型
                        mydr["OCCURDATE"] = DateTime.Now;
                        mydr["ESCAPECHARGEMARK"] = 0;
                        d_InHosChargeDetail.Tables[0].Rows.Add(mydr);
                        buchongrec++;
                    }
                    // All the new rows are inserted in one call after the loop.
                    d_InHosChargeDetailDAO.insertEntity(d_InHosChargeDetail);
                }


                // When BedMark is 1, the stored roll fees are deleted, the office bed is updated,
                // and the bed named in column 4 of the admission record has its usage mark
                // updated.
                if (BedMark == 1)
                {
                    new InHosRollFeeDAO(data).DeleteRollFee(InHosID, CurrentInHosMark);
                    d_InHosRecordDAO.UpdateOfficeBedID(InHosID, CurrentInHosMark);
                    new BedFileDAO(data).UpdateBedUsingMark(leavehosinfo1.Tables[0].Rows[0][4].ToString());
                }
                //总花费的计算公式：滚动费+各项目计价+以前的费用
                decimal totalconsumemoney = Convert.ToDecimal(d_InHosChargeDetailDAO.GetInhosChargeAccount(InHosID, CurrentInHosMark));

                //预交款的计算公式：住院前的项目+住院以后的项目
                AdvanceRecordDAO advancereord = new AdvanceRecordDAO(data);
                // Cash and cheque advances are read separately because each has its own column on
                // the balance record. Their sum is the advance used for the balance.
                decimal chargemny = Convert.ToDecimal(advancereord.GetChargeMoney(InHosID, CurrentInHosMark));
                decimal chequemny = Convert.ToDecimal(advancereord.GetChequeMoney(InHosID, CurrentInHosMark));
                // With cash 500 and cheque 300, advancemoney is 800. That value is stored on the
                // admission record and compared with spending.
                decimal advancemoney = chargemny + chequemny;
                // This InHosRollFeeDAO, on the same connection, loads the roll-fee rows still
                // stored for this stay. That load comes after the deletion above when BedMark is
                // 1.
                InHosRollFeeDAO DAO = new InHosRollFeeDAO(data);
                InHosRollFeeData dataset = (InHosRollFeeData)DAO.FindRollFeeByInHosID(InHosID, CurrentInHosMark);
                // Every remaining roll-fee row gets its pricing end date set to the discharge
                // date.
                foreach (DataRow dr in dataset.Tables[0].Rows)
                {
                    dr["COUNTPRICEENDDATE"] = OutHosDate;
                }
                // The end-date change is saved through the same DAO that loaded the rows.
                DAO.updateEntity(dataset);
                // Every record returned for this stay is updated the same way. The new totals
                // include the roll-fee rows inserted above.
                InHosRecordData baseinfo = (InHosRecordData)d_InHosRecordDAO.FindInHosInfoByInHosID(InHosID, CurrentInHosMark);
                foreach (DataRow dr in baseinfo.Tables[0].Rows)
                {
                    // State 1 is stored with the new totals. The balance is advance minus
                    // spending, so 800 - 1000 is stored as -200.
                    dr["INHOSSTATE"] = 1;
                    dr["TOTALCONSUMEMONEY"] = totalconsumemoney;
                    dr["ADVANCEMONEY"] = advancemoney;
                    dr["BALANCEMONEY"] = advancemoney - totalconsumemoney;
                    dr["BEDDATE"] = OutHosDate;
                }
                d_InHosRecordDAO.updateEntity(baseinfo);

                //在住院结算表中插入数据
                string strbalanceid = InHosMaxSerialNo.GetMaxSerialNo(data, "BalanceID");
                // Days are whole elapsed days, including time of day, from the admission date in
                // column 2. Anything under 24 hours counts as 1 day.
                int inhosdays = (OutHosDate - Convert.ToDateTime(leavehosinfo1.Tables[0].Rows[0][2])).Days == 0 ? 1 : (OutHosDate - Convert.ToDateTime(leavehosinfo1.Tables[0].Rows[0][2])).Days;
                // totalconsumemoneybalance starts as the total and is replaced by a value rounded
                // to 2 places only when the setting is "1".
                decimal totalconsumemoneybalance = totalconsumemoney;
                // Only one of cash return and patch money is non-zero. With an advance of 800 and
                // spending of 1000, cash return is 0 and patch money is 200. With an advance of
                // 1200, cash return is 200 and patch money is 0.
                decimal cashreturn = (chargemny + chequemny) >= totalconsumemoney ? (chargemny + chequemny - totalconsumemoney) : 0;
                decimal patchmoney = (totalconsumemoneybalance - chargemny - chequemny) < 0 ? 0 : (totalconsumemoneybalance - chargemny - chequemny);
                // This reads the rounding setting through the DAO on the current connection rather
                // than SystemInfo.
                if (new SystemConfigDAO(data).GetDefaultValue("出院发票实际金额是否四舍五入") == "1")
                {
                    // The rounded value reaches only PAYMENTMONEY. TOTALCONSUMEMONEY, the cash
                    // return and the patch money were already worked out from the unrounded total.
                    totalconsumemoneybalance = DecimalRound.Round(totalconsumemoney, 2);
                }
                BalanceRecordData cc_BalanceRecord = new BalanceRecordData();
                // One balance row is built per call, using the BALANCEID drawn from the serial
                // helper just above.
                DataRow drr = cc_BalanceRecord.Tables[0].NewRow();
                drr["BALANCEID"] = strbalanceid;
                drr["OPERATETYPE"] = 1;
                drr["INHOSID"] = InHosID;
                drr["CURRENTINHOSMARK"] = CurrentInHosMark;
                drr["LEAVEHOSDATE"] = OutHosDate;
                // An admission 10 days and 6 hours before OutHosDate gives 10. One only 5 hours
                // before gives the minimum of 1.
                drr["INHOSDAYS"] = inhosdays;
                drr["BALANCEDATE"] = DateTime.Now;
                // The invoice number is a fixed placeholder of ten zeros at this stage.
                drr["INVOICEID"] = "0000000000";
                // TOTALCONSUMEMONEY keeps the unrounded total, while PAYMENTMONEY below may hold
                // the rounded one.
                drr["TOTALCONSUMEMONEY"] = totalconsumemoney;
                drr["PAYMENTMONEY"] = totalconsumemoneybalance;
                drr["INFACTMONEY"] = 0;
                drr["CASHRETURN"] = cashreturn;
                drr["CHEQUERETURN"] = 0;
                drr["OPERATEDATE"] = DateTime.Now;
                drr["OPERATORID"] = Operator;
                drr["CASHADVANCE"] = chargemny;
                drr["CHEQUEADVANCE"] = chequemny;
                // PATCHMONEY and CASHRETURN come from the pair computed above, of which at most
                // one is non-zero.
                drr["PATCHMONEY"] = patchmoney;
                // The whole spending is recorded as personal money, with all medicare fields set
                // to 0.
                drr["PERSONALMONEY"] = totalconsumemoney;
                drr["MIDACCOUNTMARK"] = 0;
                drr["DISCOUNTPAY"] = 0;
                drr["AGREEMENTMONEY"] = 0;
                drr["YEARDISCOUNTPAYACCUMULATIVE"] = 0;
                drr["YEARDISCOUNTPAYMONEY"] = 0;
                drr["STARTMONEY"] = 0;
                drr["MEDICAREACCUMULATIVEMONEY"] = 0;
                drr["PERSONALACCOUNTPAY"] = 0;
                drr["MARGINMONEY"] = 0;
                drr["OUTHOSARREARAGE"] = 0;
                cc_BalanceRecord.Tables[0].Rows.Add(drr);
                // The balance row is inserted through a new AccountBalanceDAO on the same
                // connection, and its BALANCEID links the detail rows inserted next.
                new AccountBalanceDAO(data).insertEntity(cc_BalanceRecord);

                //插入明细表
                DataSet ads = d_InHosChargeDetailDAO.GetInvoiceidAndMoney(InHosID, CurrentInHosMark);
                BalanceDetailData ccc_BalanceRecord = new BalanceDetailData();
                // One balance detail row is written per invoice item, with the paid and actual
                // amounts both equal to the item's money.
                foreach (DataRow dr in ads.Tables[0].Rows)
                {
                    // Every detail row carries strbalanceid, so all items of this settlement
                    // belong to the one balance record.
                    DataRow newdr = ccc_BalanceRecord.Tables[0].NewRow();
                    newdr["BALANCEID"] = strbalanceid;
                    newdr["INHOSID"] = InHosID;
                    // The INVOICEID column of the grouped charge rows is stored as INVOICEITEMID.
                    newdr["INVOICEITEMID"] = dr["INVOICEID"];
                    newdr["CURRENTINHOSMARK"] = CurrentInHosMark;
                    newdr["PAYMENTMONEY"] = dr["MONEY"];
                    newdr["INFACTMONEY"] = dr["MONEY"];
                    ccc_BalanceRecord.Tables[0].Rows.Add(newdr);
                }
                new BalanceDetailDAO(data).insertEntity(ccc_BalanceRecord);
                // "0" is returned only after the balance and detail inserts. Every failure throws
                // instead of returning a code.
                return "0";
            }
            catch (Exception ex)
            {
                // No rollback or close happens here; both are left to the caller that passed in
                // data.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新医保账户信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="DiscountPay"></param>
        /// <param name="PersonalMoney"></param>
        /// <param name="Accountpay"></param>
        public void UpdateMedicareBalanceInfo(string InHosID, int CurrentInHosMark, decimal DiscountPay,
            decimal PersonalMoney, decimal Accountpay)
        {

            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountBalanceDAO = new AccountBalanceDAO(m_DataAccess);
                // The three amounts go to the DAO as given; no rounding or sign check is done at
                // this layer.
                accountBalanceDAO.UpdateMedicareBalanceInfo(InHosID, CurrentInHosMark, DiscountPay, PersonalMoney, Accountpay);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        #region  病人花费汇总
        /// <summary>
        /// 病人花费汇总
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="chargekindid">费用类型ID</param>
        /// <returns></returns>
        public DataSet QueryPatientSpendResume(DateTime startTime, DateTime endTime, string chargekindid)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountBalanceDAO = new AccountBalanceDAO(m_DataAccess);
                // The time range and charge kind are passed to the DAO unchanged, and its result
                // is returned.
                return accountBalanceDAO.QueryPatientSpendResume(startTime, endTime, chargekindid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        #endregion

        #region  住院收支统计

/// <summary>
/// 住院收支统计
/// </summary>
/// <param name="startTime">开始时间</param>
/// <param name="endTime">结束时间</param>
/// <param name="operatorID">收费员ID</param>
/// <returns></returns>
        public DataSet InOutPaymentStatic(DateTime startTime, DateTime endTime, string operatorID)
        {
            // All three queries and the column lookup share this connection, which is closed in
            // finally after the table has been built.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AdvanceRecordDAO advanceRecordDAO = new AdvanceRecordDAO(m_DataAccess);
                AccountBalanceDAO accountBalanceDAO = new AccountBalanceDAO(m_DataAccess);

                // The table is built before the queries, so every charge-type column exists before
                // any advance row refers to it.
                DataTable dt = BuildInOutPaymentStatic(m_DataAccess);
                //查询预交款
                DataSet preCard = advanceRecordDAO.QuaryAdvanceStatic(startTime, endTime, operatorID);
                string receiptID;
                // Advance rows are totalled per office name. A new office starts with a count of 1
                // and its amount under its charge-type column.
                if (preCard.Tables.Count > 0)
                {
                    // Take one office with rows for receipts R1, R1 and R2. The first row creates
                    // the office with a count of 1, the second matches receiptID and is not
                    // counted, and the third differs and adds 1, so the count ends at 2.
                    receiptID = string.Empty;
                    foreach (DataRow dr in preCard.Tables[0].Rows)
                    {
                        // The office name is placed directly into the filter expression, so a name
                        // containing a single quote breaks the Select.
                        DataRow[] drs = dt.Select("住院科室 = '" + dr["OFFICE"].ToString() + "'");
                        // A new office row keeps the 0 default in every column not set here.
                        if (!(drs.Length > 0))
                        {
                            DataRow ndr = dt.NewRow();
                            // The office name is the grouping key, so two names that differ in
                            // spacing get separate rows.
                            ndr["住院科室"] = dr["OFFICE"].ToString();
                            ndr["预交款发票数"] = 1;
                            ndr["预交款总金额"] = Convert.ToDouble(dr["PAYMONEY"]);
                            // The charge-type column must exist from ChargeTypeDAO.FindAll. An
                            // unknown type throws.
                            ndr[dr["CHARGETYPE"].ToString()] = Convert.ToDouble(dr["PAYMONEY"]);
                            dt.Rows.Add(ndr);
                        }
                        else
                        {
                            // Receipts are counted only when RECEIPTID differs from the previous
                            // row. The count is right only if rows of the same receipt come next
                            // to each other.
                            if (receiptID != dr["RECEIPTID"].ToString())
                            {
                                drs[0]["预交款发票数"] = Convert.ToInt32(drs[0]["预交款发票数"]) + 1;
                            }
                            // The amount is added on every row, whether or not the receipt was
                            // counted, so a receipt spread over several rows adds all its parts.
                            drs[0]["预交款总金额"] = Convert.ToDouble(drs[0]["预交款总金额"]) + Convert.ToDouble(dr["PAYMONEY"]);

                            // The row's charge-type column grows by the same PAYMONEY, so an
                            // office's charge-type columns add up to its 预交款总金额.
                            drs[0][dr["CHARGETYPE"].ToString()] = Convert.ToDouble(drs[0][dr["CHARGETYPE"].ToString()]) + Convert.ToDouble(dr["PAYMONEY"]);
                        }

                        // receiptID is updated after every row, including rows that opened a new
                        // office, so each comparison looks at the row just before.
                        receiptID = dr["RECEIPTID"].ToString();
                    }
                }
                //查询出院退款
                DataSet leaveHosMoney = accountBalanceDAO.LeaveHosMoneyStatic(startTime, endTime, operatorID);
                // A result with no tables skips the block; a table with no rows runs the loop zero
                // times.
                if (leaveHosMoney.Tables.Count > 0)
                {
                    // invoiceid is set once before the loop and not reset for each office, so it
                    // is compared with the row just before, whatever that row's office.
                    string invoiceid = string.Empty;
                    foreach (DataRow dr in leaveHosMoney.Tables[0].Rows)
                    {
                        DataRow[] drs = dt.Select("住院科室 = '" + dr["OFFICE"].ToString() + "'");
                        if (!(drs.Length > 0))
                        {
                            DataRow ndr = dt.NewRow();

                            ndr["住院科室"] = dr["OFFICE"].ToString();
                            ndr["出院发票数"] = 1;
                            // A new office in the discharge pass starts with a count of 1 and this
                            // row's spending, and its advance columns keep their 0 defaults.
                            ndr["出院病人总花费"] = Convert.ToDouble(dr["TOTALCONSUMEMONEY"]);
                            dt.Rows.Add(ndr);
                        }
                        else
                        {
                            // Invoices are counted the same way, so rows must be grouped by
                            // invoice number.
                            if (invoiceid != dr["INVOICEID"].ToString())
                            {
                                drs[0]["出院发票数"] = Convert.ToInt32(drs[0]["出院发票数"]) + 1;
                            }
                            // Spending is added on every row, even when that row's invoice was
                            // already counted.
                            drs[0]["出院病人总花费"] = Convert.ToDouble(drs[0]["出院病人总花费"]) + Convert.ToDouble(dr["TOTALCONSUMEMONEY"]);
                        }

                        invoiceid = dr["INVOICEID"].ToString();
                    }
                }
                //查询出院预交款清理
                DataSet leaveAdvance = advanceRecordDAO.LeaveAdvanceStatic(startTime, endTime, operatorID);
                // Cleared advances are only summed per office; no receipts or invoices are counted
                // for them.
                if (leaveAdvance.Tables.Count > 0)
                {
                    foreach (DataRow dr in leaveAdvance.Tables[0].Rows)
                    {
                        DataRow[] drs = dt.Select("住院科室 = '" + dr["OFFICE"].ToString() + "'");
                        if (!(drs.Length > 0))
                        {
                            DataRow ndr = dt.NewRow();
                            ndr["住院科室"] = dr["OFFICE"].ToString();
                            ndr["清理现金预交款"] = Convert.ToDouble(dr["CASHMONEY"]);
                            ndr["清理支票预交款"] = Convert.ToDouble(dr["CHEQUEMONEY"]);
                            dt.Rows.Add(ndr);
                        }
                        else
                        {
                            drs[0]["清理现金预交款"] = Convert.ToDouble(drs[0]["清理现金预交款"]) + Convert.ToDouble(dr["CASHMONEY"]);
                            drs[0]["清理支票预交款"]= Convert.ToDouble(drs[0]["清理支票预交款"]) + Convert.ToDouble(dr["CHEQUEMONEY"]);
                        }
                    }
                }
                //计算出院退款的合计
                foreach (DataRow dr in dt.Rows)
                {
                    // 出院退款 = cash cleared + cheque cleared - discharged spending. With 500 + 100 -
                    // 450, it is 150, and it is negative when spending is larger.
                    dr["出院退款"] = Convert.ToDouble(dr["清理现金预交款"]) + Convert.ToDouble(dr["清理支票预交款"]) - Convert.ToDouble(dr["出院病人总花费"]);
                }

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                return ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// All numeric columns default to 0, so the additions in InOutPaymentStatic never meet
        /// DBNull. A charge type named like a fixed column makes Columns.Add throw.
        /// </summary>
        public DataTable BuildInOutPaymentStatic(IDataAccess data)
        {


                 // The columns follow a fixed order: office, advance count and total, one column
                 // per charge type, then the discharge columns. The charge-type columns therefore
                 // sit between the two groups.
                 DataTable mytable = new DataTable();
                DataColumn mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "住院科室";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Int32");
                mycolumn.ColumnName = "预交款发票数";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "预交款总金额";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                // FindAll runs on the connection passed in, and the charge types it returns decide
                // the variable columns. The table's shape therefore depends on that data at the
                // time of the call.
                ChargeTypeDAO chargetypedal = new ChargeTypeDAO(data);
                ChargeTypeData chargetypedata = new ChargeTypeData();
                chargetypedata = (ChargeTypeData)chargetypedal.FindAll();

                foreach (DataRow dr in chargetypedata.Tables[0].Rows)
                {
                    mycolumn = new DataColumn();
                    mycolumn.DataType = System.Type.GetType("System.Double");
                    mycolumn.ColumnName = dr["CHARGETYPE"].ToString();
                    mycolumn.DefaultValue = 0;
                    mytable.Columns.Add(mycolumn);
                }

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Int32");
                mycolumn.ColumnName = "出院发票数";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "清理现金预交款";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "清理支票预交款";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "出院病人总花费";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Double");
                mycolumn.ColumnName = "出院退款";
                mycolumn.DefaultValue = 0;
                mytable.Columns.Add(mycolumn);

                return mytable;
       
        }

        #endregion

        #region 住院科室总额清单
/// <summary>
/// 科室总额清单
/// </summary>
/// <param name="startTime">开始时间</param>
/// <param name="endTime">结束时间</param>
/// <param name="officeID">科室ID</param>
/// <param name="chargeKindID">费用类型ID</param>
/// <returns></returns>
        public DataSet QueryLeaveHosPatientDetail(DateTime startTime, DateTime endTime, string officeID, string chargeKindID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BalanceDetailDAO balanceDetailDAO = new BalanceDetailDAO(m_DataAccess);
                // This query uses BalanceDetailDAO rather than AccountBalanceDAO, and the four
                // filters go to it unchanged.
                return balanceDetailDAO.QueryLeaveHosPatientDetail(startTime, endTime, officeID, chargeKindID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }

        #endregion
        #region 从出院发票判断病人
        /// <summary>
        /// 从出院发票判断病人.
        /// </summary>
        /// <param name="invoiceID">出院发票号.</param>
        /// <returns></returns>
        public DataSet FindPatientByInvoiceID(string invoiceID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // The invoice number is passed to the DAO as given, and its result is returned
                // unchanged.
                return accountbalance.FindPatientByInvoiceID(invoiceID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 获取新生儿发票是否分开打印

        /// <summary>
        /// 获取新生儿是否打印，获取系统默认值.
        /// </summary>
        /// <returns></returns>
        public string GetSegmentationInvoice()
        {
            // DealAccountBalance does not call this method; it reads its newborn-invoice setting
            // from SystemInfo.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                // The newborn invoice setting is read through the serial-number table under the
                // key "SegmentationInvoice", not through SystemInfo.
                return InHosMaxSerialNo.GetMaxSerialNo(m_DataAccess, "SegmentationInvoice");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        #endregion
        #region 从住院号判断病人

        /// <summary>
        /// 从住院号判断病人.
        /// </summary>
        /// <param name="InhosID">住院号.</param>
        /// <returns></returns>
        public DataSet FindPatientByInhosID(String InhosID)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // Same pass-through as FindPatientByInvoiceID, keyed by admission ID instead.
                return accountbalance.FindPatientByInhosID(InhosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 重打补收发票功能（查询补费单据）
        /// <summary>
        /// 重打补费发票.
        /// </summary>
        /// <param name="INHOSID">住院号.</param>
        /// <param name="INHOSTIMES">住院次数.</param>
        /// <returns></returns>
        public DataSet GetInvoiceInfo(String INHOSID, int INHOSTIMES)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // OuthosInvoice calls this same DAO method and reads its PatientInfo, Chargeinfo
                // and BalanceDetail tables.
                return accountbalance.GetInvoiceInfo(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 医疗机构月报
        /// <summary>
        /// 查询总病人【以降序排序】
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllLeaveHosInfo()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // Takes no filter; whatever the DAO returns is passed back.
                return accountbalance.FindAllLeaveHosInfo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region  由发票号和发票次数，打印病人某次出院发票
        /// <summary>
        /// Builds a one-row invoice for one stay. Each invoice item gets three columns: its total,
        /// its medicare share with the suffix "转账", and the patient share with the suffix "自付".
        /// </summary>
        public DataSet OuthosInvoice(String INHOSID, int INHOSTIMES)
        {
            // One connection serves the DAO and both algorithm objects. It is closed in finally
            // once the row has been built.
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                // The table is named "mytable" and holds one row. Unlike in BuildInvoice, the
                // fixed money columns here are Decimal.
                DataTable mytable = new DataTable("mytable");

                DataColumn mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "单位";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "姓名";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.String");
                mycolumn.ColumnName = "床位号";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "入院时间";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "出院时间";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.DateTime");
                mycolumn.ColumnName = "出院办理时间";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Int32");
                mycolumn.ColumnName = "在院天数";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Decimal");
                mycolumn.ColumnName = "标准床位费";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Decimal");
                mycolumn.ColumnName = "床位费";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Decimal");
                mycolumn.ColumnName = "优惠金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Decimal");
                mycolumn.ColumnName = "超标准床位费";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Decimal");
                mycolumn.ColumnName = "总花费";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Decimal");
                mycolumn.ColumnName = "报销金额";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Decimal");
                mycolumn.ColumnName = "预交款";
                mytable.Columns.Add(mycolumn);

                mycolumn = new DataColumn();
                mycolumn.DataType = System.Type.GetType("System.Decimal");
                mycolumn.ColumnName = "自付金额";
                mytable.Columns.Add(mycolumn);

                // The two InhosMedicalAlgorithm objects share the connection; the second is used
                // only for Getprivilegename2.
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                InhosMedicalAlgorithm medicalalgorithm = new InhosMedicalAlgorithm(m_DataAccess);
                InhosMedicalAlgorithm medicalalgorithm2 = new InhosMedicalAlgorithm(m_DataAccess);
                //获取发票类型
                DataSet modifyinvoiceset = medicalalgorithm.GetInvoiceData(INHOSID, INHOSTIMES);
                //获取基础信息
                DataSet patientinfo = accountbalance.GetInvoiceInfo(INHOSID, INHOSTIMES);
                //获取医保比例
                DataSet scaldata = accountbalance.GetMedicareScal(INHOSID, INHOSTIMES);
                //获取优惠名称
                DataSet privilege = medicalalgorithm2.Getprivilegename2();
                //增加转自付两列
                //将收费项目字段添加到次表中(与T_INHOSINVOICEITEM表中数据关联)
                for (int i = 0; i < modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                {
                    // Each item gets a plain, a 转账 and a 自付 column, each added only if absent, so
                    // a repeated item name keeps one set of three.
                    mycolumn = new DataColumn();
                    mycolumn.DataType = System.Type.GetType("System.Double");
                    mycolumn.ColumnName = modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString();
                    if (mytable.Columns.IndexOf(modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString()) < 0)
                    {
                        mytable.Columns.Add(mycolumn);
                    }
                    mycolumn = new DataColumn();
                    mycolumn.DataType = System.Type.GetType("System.Double");
                    mycolumn.ColumnName = modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString() + "转账";
                    if (mytable.Columns.IndexOf(modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString() + "转账") < 0)
                    {
                        mytable.Columns.Add(mycolumn);
                    }
                    mycolumn = new DataColumn();
                    mycolumn.DataType = System.Type.GetType("System.Double");
                    mycolumn.ColumnName = modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString() + "自付";
                    if (mytable.Columns.IndexOf(modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString() + "自付") < 0)
                    {
                        mytable.Columns.Add(mycolumn);
                    }
                }
                // One row is built and added at the end even when PatientInfo has no rows. In that
                // case only 优惠金额 and the item columns can hold values.
                DataRow mynewrow = mytable.NewRow();
                // Both stay 0 unless the first PatientInfo row is a normal settlement. When
                // spending is 0, every 转账 share below is 0 and the whole item goes to 自付.
                decimal d_discountpay = new decimal(0);
                decimal d_totalconsumemoney = new decimal(0);
                // For a "中途结转" (mid-stay carry-over) record, the reimbursement and total stay at 0
                // for the ratio used below.
                if (patientinfo.Tables["PatientInfo"].Rows.Count > 0)
                {
                    if (patientinfo.Tables["PatientInfo"].Rows[0]["MARK"].ToString() != "中途结转")
                    {
                        d_discountpay = Convert.ToDecimal(patientinfo.Tables["PatientInfo"].Rows[0]["DISCOUNTPAY"]);//医保报销
                        d_totalconsumemoney = Convert.ToDecimal(patientinfo.Tables["PatientInfo"].Rows[0]["TOTALCONSUMEMONEY"]);//总花费
                    }
                }

                // This repeats the row test, so the name, dates and totals are filled only when a
                // PatientInfo row exists.
                if (patientinfo != null && patientinfo.Tables.Count > 0 && patientinfo.Tables["PatientInfo"].Rows.Count > 0)
                {
                    mynewrow["姓名"] = patientinfo.Tables["PatientInfo"].Rows[0]["PATIENTNAME"];
                    mynewrow["单位"] = patientinfo.Tables["PatientInfo"].Rows[0]["WORKUNIT"];
                    mynewrow["入院时间"] = patientinfo.Tables["PatientInfo"].Rows[0]["ENTERHOSDATE"];
                    mynewrow["出院时间"] = patientinfo.Tables["PatientInfo"].Rows[0]["LEAVEHOSDATE"];
                    mynewrow["出院办理时间"] = patientinfo.Tables["PatientInfo"].Rows[0]["LEAVEHOSTRANSACTDATE"];
                    // 在院天数 is Int32, so INHOSDAYS must convert to an integer.
                    mynewrow["在院天数"] = patientinfo.Tables["PatientInfo"].Rows[0]["INHOSDAYS"];
                    // 总花费 uses the stored total even for a 中途结转 record. 自付金额 and 报销金额 use the
                    // zeroed pair, so both show 0 for such a record.
                    mynewrow["总花费"] = Math.Round(Convert.ToDecimal(patientinfo.Tables["PatientInfo"].Rows[0]["TOTALCONSUMEMONEY"]), 2);
                    // 预交款 is copied without rounding.
                    mynewrow["预交款"] = Convert.ToDecimal(patientinfo.Tables["PatientInfo"].Rows[0]["ADVANCEMONEY"]);
                    mynewrow["自付金额"] = Math.Round(d_totalconsumemoney - d_discountpay, 2);
                    mynewrow["报销金额"] = Math.Round(d_discountpay, 2);
                }
                //农合优惠计算
                decimal y = 0;
                decimal a = 0;
                decimal yhje = 0;
                // Starting at 0 gives patients outside 农合 a discount of 0 rather than DBNull.
                mynewrow["优惠金额"] = 0;
                if (patientinfo.Tables["PatientInfo"].Rows.Count > 0)
                {

                    // The discount applies only when the charge kind contains "农合". Only charges
                    // whose check type contains "一般" earn the privilege scale.
                    if (patientinfo.Tables["PatientInfo"].Rows[0]["CHARGEKIND"].ToString().Contains("农合"))
                    {
                        // Each Chargeinfo row is checked against every privilege row, and its
                        // discount is added to yhje.
                        for (int i = 0; i < patientinfo.Tables["Chargeinfo"].Rows.Count; i++)
                        {
                            y = 0;
                            // y is overwritten on each match, so when several privilege rows match
                            // one charge, only the last one counts.
                            foreach (DataRow dr in modifyinvoiceset.Tables[0].Rows)
                            {
                                // CHARGEITEM and PRIVILEGEITEM are compared as exact strings, so
                                // any difference in spacing or case prevents a match.
                                if (patientinfo.Tables["Chargeinfo"].Rows[i]["CHARGEITEM"].ToString() == dr["PRIVILEGEITEM"].ToString())
                                {
                                    //如果是一般检查
                                    if (patientinfo.Tables["Chargeinfo"].Rows[i]["CHECKTYPE"].ToString().Contains("一般"))
                                    {
                                        // With a charge of 200 at a scale of 0.1, the discount is
                                        // 20.
                                        y = Convert.ToDecimal(patientinfo.Tables["Chargeinfo"].Rows[i]["MONEY"])
                                            * Convert.ToDecimal(dr["PRIVILEGEITEMSCAL"]);
                                    }
                                }
                            }

                            // yhje keeps the running total, and 优惠金额 is rewritten after each
                            // charge with the rounded sum. The last write therefore holds the full
                            // discount: charges earning 20 and 15 end at 35.
                            yhje += y;
                            mynewrow["优惠金额"] = Math.Round(yhje, 2);
                        }
                        // Self-pay drops by the whole discount. With spending of 1000,
                        // reimbursement of 600 and a discount of 20, self-pay is 380.
                        mynewrow["自付金额"] = Math.Round(d_totalconsumemoney - d_discountpay - yhje, 2);

                    }
                }


                //操作各项目
                for (int i = 0; i < modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows.Count; i++)
                {
                    // y and a are reset for each item; they hold that item's total and its
                    // medicare share.
                    y = 0;
                    a = 0;
                    string wddd = modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEITEM"].ToString();
                    // Only the first balance detail row for each invoice ID is used.
                    DataRow[] moneyrow = patientinfo.Tables["BalanceDetail"].Select("INHOSINVOICEID = '" + modifyinvoiceset.Tables["T_INHOSINVOICEITEM"].Rows[i]["INVOICEID"].ToString() + "'");
                    // An item with no BalanceDetail row leaves its three columns as DBNull.
                    if (moneyrow.Length > 0)
                    {
                        // xdh is the item's stored MONEY, which goes into the plain item column
                        // unchanged.
                        decimal xdh = Convert.ToDecimal(moneyrow[0]["MONEY"]);
                        y += xdh;//该处方项目总价
                        // The medicare share follows the overall ratio. With reimbursement of 600
                        // and spending of 1000, an item of 200 is split 120 to transfer and 80 to
                        // self-pay.
                        a += d_totalconsumemoney == 0 ? 0 : xdh * (d_discountpay / d_totalconsumemoney);//应由医保支付
                        mynewrow[wddd] = y;
                        mynewrow[wddd + "转账"] = a;
                        // These values are not rounded. An item of 100 at a ratio of 600/1000
                        // gives 60 to 转账, but at a ratio of 1/3 it gives 33.333… with many decimal
                        // places.
                        mynewrow[wddd + "自付"] = y - a;
                    }
                }
                mytable.Rows.Add(mynewrow);
                DataSet dataset = new DataSet();
                dataset.Tables.Add(mytable);
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion


        #region  医疗统计分析
        /// <summary>
        /// 医疗统计分析，项目分析表
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="INHOSTIMES"></param>
        /// <returns></returns>
        public DataSet GetMedicareScal(String INHOSID, int INHOSTIMES)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // OuthosInvoice calls the same DAO method; here its result is returned directly.
                return accountbalance.GetMedicareScal(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion


        #region  查询住院结账记录，并用于住院医保上传结果文档生成
        //为了满足医保上传时间查询条件，增加查询T_H_LEAVEHOSPATIENTLIST中出院办理日期
        public DataSet GetInhosIDByLEAVEHOSTRANSACTDATE(DateTime startetime, DateTime endtime)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // The two dates go to the DAO unchanged, and its DataSet is returned as is.
                return accountbalance.GetInhosIDByLEAVEHOSTRANSACTDATE(startetime, endtime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }

        }
        #endregion
        #region  查询住院结账记录，并用于住院医保上传结果文档生成
        //为了满足医保上传时间查询条件，增加查询T_H_LEAVEHOSPATIENTLIST中出院办理日期
        public DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                BalanceDetailDAO balanceDetailDAO = new BalanceDetailDAO(m_DataAccess);
                // This lookup uses BalanceDetailDAO; the ID and stay number are passed through
                // unchanged.
                return balanceDetailDAO.GetBalanceChargeByInHosIDandCurrentInHosMark(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        #endregion

        #region 查询科室类型
        /// <summary>
        /// Takes no arguments. It opens a connection, returns the DAO's office list and closes the
        /// connection in finally.
        /// </summary>
        public DataSet GetOfficeByOfficetype()
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                return accountbalance.GetOfficeByOfficetype();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion

        #region 负责住院例行结账

        /// <summary>
        /// setconfig goes to the DAO unchanged; this layer does not read it.
        /// </summary>
        public DataSet GetOfficeAccount(DateTime stardate, DateTime enddate, String setconfig)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                return accountbalance.GetOfficeAccount(stardate, enddate, setconfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion
        #region 取出住院细账中的费用单据分类转换成接口固定分类。
        /// <summary>
        /// 取出住院细账中的费用单据分类转换成接口固定分类。
        /// </summary>
        /// <param name="ihosid"></param>
        /// <param name="mark"></param>
        /// <returns></returns>
        public DataSet GetFirstCostByWhere(String ihosid, int mark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                // The DAO's set is changed in place below and then returned, so the caller
                // receives the merged amounts in the same rows.
                DataSet ds = accountbalance.GetFirstCostByWhere(ihosid, mark);
                // Only the first table is processed. An empty result is returned as it is.
                if (ds != null && ds.Tables != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The three sums start at 0, so a category absent from the data adds nothing.
                    decimal feizhiliao = 0;
                    decimal xiyao = 0;
                    decimal xiyao1 = 0;
                    // The RowFilter is set on the table's DefaultView and is still in place after
                    // return, so a caller reading that view sees only these five categories.
                    // ToTable copies the matching rows for the sums.
                    DataView dv = ds.Tables[0].DefaultView;
                    // Only the categories combined below are pulled out, and their TOTALMONEY
                    // values are summed, with empty values counted as 0.
                    dv.RowFilter = " OWNTYPE='非手术治疗项目费' or OWNTYPE='临床物理治疗费' or OWNTYPE='西药费' or OWNTYPE='抗菌药物费用' OR OWNTYPE='西药费1'";
                    DataTable newds = dv.ToTable();
                    foreach (DataRow dr in newds.Rows)
                    {
                        // dr["OWNTYPE"] + "" turns DBNull into an empty string, so a row without a
                        // type matches none of the categories.
                        if (dr["OWNTYPE"] + "" == "非手术治疗项目费" || dr["OWNTYPE"] + "" == "临床物理治疗费")
                        {
                            // DBNull converts to an empty string, so the "" test is what turns an
                            // empty TOTALMONEY into "0" before conversion.
                            feizhiliao += Convert.ToDecimal((dr["TOTALMONEY"] == null || dr["TOTALMONEY"].ToString() == "") ? "0" : dr["TOTALMONEY"].ToString());
                        }
                        if (dr["OWNTYPE"] + "" == "西药费" || dr["OWNTYPE"] + "" == "抗菌药物费用")
                        {
                            // Western drugs and antibiotics share one sum, from which 西药费1 is
                            // taken off later.
                            xiyao += Convert.ToDecimal((dr["TOTALMONEY"] == null || dr["TOTALMONEY"].ToString() == "") ? "0" : dr["TOTALMONEY"].ToString());
                        }
                        if (dr["OWNTYPE"] + "" == "西药费1")
                        {
                            // 西药费1 is totalled on its own so that it can be subtracted from the
                            // western drug row below.
                            xiyao1 += Convert.ToDecimal((dr["TOTALMONEY"] == null || dr["TOTALMONEY"].ToString() == "") ? "0" : dr["TOTALMONEY"].ToString());
                        }
                    }
                    // This pass writes into the rows of ds itself, not the filtered copy, so the
                    // changes reach the caller.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (dr["OWNTYPE"] + "" == "非手术治疗项目费")
                        {
                            // The non-surgical treatment row takes the sum of itself and clinical
                            // physical therapy. The physical therapy row keeps its own value, so
                            // that amount appears in both rows.
                            dr["TOTALMONEY"] = feizhiliao;
                        }
                        if (dr["OWNTYPE"] + "" == "西药费")
                        {
                            // With western drugs at 300, antibiotics at 100 and 西药费1 at 50, the
                            // western drug row becomes 350.
                            dr["TOTALMONEY"] = xiyao - xiyao1;
                        }
                        if (dr["TOTALMONEY"] != null && dr["TOTALMONEY"].ToString() != "")
                        {
                            // Every non-empty amount is rounded to 2 decimal places after the
                            // merge.
                            dr["TOTALMONEY"] = decimal.Round(Convert.ToDecimal(dr["TOTALMONEY"].ToString()), 2);
                        }
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's decimal directly; a DAO failure reaches the caller as LogonException.
        /// </summary>
        public decimal GetPersonalMoneyByWhere(string ihosid, int mark)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();
            try
            {
                AccountBalanceDAO accountbalance = new AccountBalanceDAO(m_DataAccess);
                return accountbalance.GetPersonalMoneyByWhere(ihosid, mark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
        #endregion
    }

}
