/*
 * Builds an operator settlement report as a one-table DataSet of registration counts, fee sums and
 * invoice statistics. OperatorAccount opens one data connection, splits a comma-separated operator
 * list and calls OperationMethod for each id. That method loads four row sets through
 * OperatorAccountDAO and adds one row per distinct register class to the table that BuildDataSet
 * created. Per-class values pass through instance fields, while the v_All fields gather invoice
 * counts across operators; these are reset at the start of each OperatorAccount call and written
 * to every row at the end. When CountType is not 0, the rows are merged by register class into a
 * cloned table whose OPERATORID and OPERATORNAME are All.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using EntityDAO.His;
using EntityDAO.His.Common;
using EntityDAO.His.ReportDesign;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// Keeps report state in instance fields between OperationMethod calls, so one report call on
    /// an instance runs from the reset in OperatorAccount to its return before the fields hold
    /// meaningful totals.
    /// </summary>
    public class OperatorAccountRules
    {
        /// <summary>
        /// Row views over the four DAO result tables of the operator being processed;
        /// OperationMethod replaces all four on each call, and its LINQ queries filter them per
        /// register class.
        /// </summary>
        private EnumerableRowCollection<DataRow> registerInfoRows;
        private EnumerableRowCollection<DataRow> registerInfoClinicBalanceRows;
        private EnumerableRowCollection<DataRow> InvoicesUseDetailRows;
        private EnumerableRowCollection<DataRow> InvoiceInfoRows;
        /// <summary>
        /// Working values for one register class: each is overwritten for every new class before
        /// being copied into the report row, so they only matter inside one loop pass.
        /// </summary>
        private string v_RegisterClass;
        private int v_CountTime;
        private int v_0RegisterAmount; //挂号人数
        private int v_BespeakAmount;    //预约人数
        private decimal v_RegisterFee;   //挂号费
        private decimal v_ExamineMoney;  //诊察费
        private decimal v_BackRegisterFee;   //退挂号费
        private decimal v_BackExamineMoney;  //退诊查费
        private decimal v_CaseCost;          //材料费
        private decimal v_BackCaseCost;      //退材料费
        private decimal v_BespeakMoney;      //预约费
        private decimal v_BackBespeakMoney;  //退预约费
        private decimal v_CheckFee;          //检查费
        private decimal v_BackCheckFee;      //退检查费
        private decimal v_TotalMoney;        //合计
        private decimal v_Cash;              //现金
        private int v_SumInvoice;            //发票数（号）
        private int v_BackInvoice;           //退票数 
        private int v_RepeartInvoice;        //重打数
        private int v_CancleInvoice;         //作废数
        private string v_StarInvoice;         //起始号
        private string v_EndInvoice;         //截止号
        private string v_BackInvoiceRetail;   //退票号
        private string v_CancleInvoiceRetail; //作废号
        /// <summary>
        /// Cross-operator invoice totals. The initializers only apply at construction, so
        /// OperatorAccount sets them back to 0 itself; without that a second call on the same
        /// instance would carry the old counts.
        /// </summary>
        private int v_AllInvoiceSum = 0;        //所有人的发票总数
        private int v_AllBackInvoiceSum = 0;    //所有人的退票总数
        private int v_AllRepeartInvoiceSum = 0; //所有人的重打发票数
        private int v_AllCancleInvoiceSum = 0;  //所有人的作废发票数


        /// <summary>
        /// 操作员结算报表ss
        /// </summary>
        /// <param name="OperatorId">操作员Id,如果是统计全部，传All</param>
        /// <param name="CountType">统计方式，0是分收费人员统计，1是统计所有</param>
        /// <param name="StartTime">查询开始时间</param>
        /// <param name="EndTime">查询截止时间</param>
        public System.Data.DataSet OperatorAccount(string OperatorID, int CountType, DateTime StartTime, DateTime EndTime)
        {
            // One connection serves every DAO call, including the operator name lookups; the
            // finally block closes it whether the report succeeds or throws.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                v_AllInvoiceSum = 0;
                v_AllBackInvoiceSum = 0;
                v_AllRepeartInvoiceSum = 0;
                v_AllCancleInvoiceSum = 0;
                OperatorAccountDAO operatorAccountDAO = new OperatorAccountDAO(dataAccess);

                System.Data.DataSet dsOperatorAccount = BuildDataSet();

                // The split does not trim, so "A, B" passes " B" with its space to the DAO. A
                // repeated id is processed twice, giving duplicate rows and doubling its share of
                // the v_All totals.
                string[] strOperator = OperatorID.Split(new char[] { ',' });
                for (int i = 0; i < strOperator.Length; i++)
                {
                    OperationMethod(operatorAccountDAO, dsOperatorAccount, strOperator[i], StartTime, EndTime, dataAccess);
                }
                //填充发票数（所有操作员的）
                foreach (DataRow drOperator in dsOperatorAccount.Tables[0].Rows)
                {
                    // The grand totals are only known after every operator is processed, so they
                    // are written in this second pass and every row ends with the same four
                    // values. Example: two operators with SUMINVOICE 3 and 5 give ALLINVOICESUM 8
                    // on all rows.
                    drOperator["ALLINVOICESUM"] = v_AllInvoiceSum;
                    drOperator["ALLBACKINVOICESUM"] = v_AllBackInvoiceSum;
                    drOperator["ALLREPEARTINVOICESUM"] = v_AllRepeartInvoiceSum;
                    drOperator["ALLCANCLEINVOICESUM"] = v_AllCancleInvoiceSum;
                }
                //如果进行批量统计，需要将dsOperatorAccount中的记录 按REGISTERCLASS汇总合计数到dsAll中
                if (CountType == 0)
                {
                    // CountType 0 returns the per-operator rows as they are; any other value falls
                    // through to the merge by register class.
                    return dsOperatorAccount;
                }
                else
                {
                    //创建新的数据集，group by REGISTERCLASS
                    DataSet dsAll = dsOperatorAccount.Clone();
                    // Holds the classes already merged, so each class yields one output row, in
                    // the order its first row appears in the per-operator table.
                    ArrayList alAll = new ArrayList();
                    
                    foreach (DataRow dr in dsOperatorAccount.Tables[0].Rows)
                    {
                        string strTemp = dr["REGISTERCLASS"].ToString().Trim();
                        if (alAll.IndexOf(strTemp) < 0)
                        {
                            alAll.Add(strTemp);
                            DataRow drAll = dsAll.Tables[0].NewRow();
                            // Single quotes are doubled so a class name holding an apostrophe
                            // stays a valid filter literal. OperationMethod stored the class
                            // already trimmed, so this equality matches the row that introduced
                            // strTemp and drAll is always filled.
                            foreach (DataRow drOperator in dsOperatorAccount.Tables[0].Select("REGISTERCLASS = '" + strTemp.Replace("'", "''") + "'"))
                            {
                                drAll["REGISTERCLASS"] = strTemp;
                                // Each numeric column adds onto the 0 default that Clone copied
                                // from BuildDataSet. Example: two operators with COUNTTIME 4 and 6
                                // for the same class give 10.
                                drAll["COUNTTIME"] = Convert.ToInt32(drAll["COUNTTIME"]) + Convert.ToInt32(drOperator["COUNTTIME"]);
                                drAll["REGISTERAMOUNT"] = Convert.ToInt32(drAll["REGISTERAMOUNT"]) + Convert.ToInt32(drOperator["REGISTERAMOUNT"]);
                                drAll["BESPEAKAMOUNT"] = Convert.ToInt32(drAll["BESPEAKAMOUNT"]) + Convert.ToInt32(drOperator["BESPEAKAMOUNT"]);
                                drAll["REGISTERFEE"] = Convert.ToDecimal(drAll["REGISTERFEE"]) + Convert.ToDecimal(drOperator["REGISTERFEE"]);
                                drAll["EXAMINEMONEY"] = Convert.ToDecimal(drAll["EXAMINEMONEY"]) + Convert.ToDecimal(drOperator["EXAMINEMONEY"]);
                                drAll["BACKREGISTERFEE"] = Convert.ToDecimal(drAll["BACKREGISTERFEE"]) + Convert.ToDecimal(drOperator["BACKREGISTERFEE"]);
                                drAll["BACKEXAMINEMONEY"] = Convert.ToDecimal(drAll["BACKEXAMINEMONEY"]) + Convert.ToDecimal(drOperator["BACKEXAMINEMONEY"]);
                                drAll["CASECOST"] = Convert.ToDecimal(drAll["CASECOST"]) + Convert.ToDecimal(drOperator["CASECOST"]);
                                drAll["BACKCASECOST"] = Convert.ToDecimal(drAll["BACKCASECOST"]) + Convert.ToDecimal(drOperator["BACKCASECOST"]);
                                drAll["BESPEAKMONEY"] = Convert.ToDecimal(drAll["BESPEAKMONEY"]) + Convert.ToDecimal(drOperator["BESPEAKMONEY"]);
                                drAll["BACKBESPEAKMONEY"] = Convert.ToDecimal(drAll["BACKBESPEAKMONEY"]) + Convert.ToDecimal(drOperator["BACKBESPEAKMONEY"]);
                                drAll["CHECKFEE"] = Convert.ToDecimal(drAll["CHECKFEE"]) + Convert.ToDecimal(drOperator["CHECKFEE"]);
                                drAll["BACKCHECKFEE"] = Convert.ToDecimal(drAll["BACKCHECKFEE"]) + Convert.ToDecimal(drOperator["BACKCHECKFEE"]);
                                drAll["TOTALMONEY"] = Convert.ToDecimal(drAll["TOTALMONEY"]) + Convert.ToDecimal(drOperator["TOTALMONEY"]);
                                drAll["SUMINVOICE"] = Convert.ToInt32(drAll["SUMINVOICE"]) + Convert.ToInt32(drOperator["SUMINVOICE"]);
                                drAll["BACKINVOICE"] = Convert.ToInt32(drAll["BACKINVOICE"]) + Convert.ToInt32(drOperator["BACKINVOICE"]);
                                drAll["REPEARTINVOICE"] = Convert.ToInt32(drAll["REPEARTINVOICE"]) + Convert.ToInt32(drOperator["REPEARTINVOICE"]);
                                drAll["CANCLEINVOICE"] = Convert.ToInt32(drAll["CANCLEINVOICE"]) + Convert.ToInt32(drOperator["CANCLEINVOICE"]);
                                // The merged row joins the retail text of its own source rows.
                                drAll["BACKINVOICERETAIL"] = drAll["BACKINVOICERETAIL"].ToString() + drOperator["BACKINVOICERETAIL"].ToString();
                                // A new row holds DBNull in string columns, whose ToString is
                                // empty, so the first source row's text is taken as is and later
                                // ones are appended directly, with no separator between operators.
                                drAll["CANCLEINVOICERETAIL"] = drAll["CANCLEINVOICERETAIL"].ToString() + drOperator["CANCLEINVOICERETAIL"].ToString();
                                // An empty STARINVOICE marks the first source row, whose value is
                                // copied; after that the smaller string by String.Compare is kept.
                                // The order is textual, not numeric: "900" sorts after "1000".
                                if (drAll["STARINVOICE"].ToString().Trim() != String.Empty)
                                {
                                    if (String.Compare(drAll["STARINVOICE"].ToString(), drOperator["STARINVOICE"].ToString()) > 0)
                                    {
                                        drAll["STARINVOICE"] = drOperator["STARINVOICE"];
                                    }
                                }
                                else
                                {
                                    drAll["STARINVOICE"] = drOperator["STARINVOICE"];
                                }

                                // Same pattern for the end number, keeping the larger string of
                                // the source rows.
                                if (drAll["ENDINVOICE"].ToString().Trim() != String.Empty)
                                {
                                    if (String.Compare(drAll["ENDINVOICE"].ToString(), drOperator["ENDINVOICE"].ToString()) < 0)
                                    {
                                        drAll["ENDINVOICE"] = drOperator["ENDINVOICE"];
                                    }
                                }
                                else
                                {
                                    drAll["ENDINVOICE"] = drOperator["ENDINVOICE"];
                                }

                                // These columns are set inside the loop, so they are rewritten
                                // with the same values for every source row; the ALL columns take
                                // the grand totals already placed on the source rows.
                                drAll["OPERATORID"] = "All";
                                drAll["OPERATORNAME"] = "All";
                                drAll["CASH"] = Convert.ToDecimal(drAll["CASH"]) + Convert.ToDecimal(drOperator["CASH"]);
                                drAll["ALLINVOICESUM"] = v_AllInvoiceSum;
                                drAll["ALLBACKINVOICESUM"] = v_AllBackInvoiceSum;
                                drAll["ALLREPEARTINVOICESUM"] = v_AllRepeartInvoiceSum;
                                drAll["ALLCANCLEINVOICESUM"] = v_AllCancleInvoiceSum;

                            }
                            // Added once, after all source rows of the class have been summed into
                            // it.
                            dsAll.Tables[0].Rows.Add(drAll);
                        }
                    }
                    return dsAll;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including conversion errors inside the row queries, is rethrown
                // as LogonException with the original message and the inner exception kept.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 分操作员统计
        /// </summary>
        /// <param name="operatorAccountDAO"></param>
        /// <param name="dsOperatorAccount"></param>
        /// <param name="OperatorID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="data"></param>
        private void OperationMethod(OperatorAccountDAO operatorAccountDAO, System.Data.DataSet dsOperatorAccount, string OperatorID, DateTime StartTime, DateTime EndTime, IDataAccess data)
        {
            // Resetting here means an operator with no register rows adds 0 to the v_All totals
            // instead of repeating the previous operator's counts.
            v_SumInvoice = 0;
            v_BackInvoice = 0;
            v_RepeartInvoice = 0;
            v_CancleInvoice = 0;
            // Each DAO call uses the same operator and time range; the results are read in full
            // and then grouped by class in memory.
            DataSet dsRegisterInfo = operatorAccountDAO.GetRegisterInfo(OperatorID, StartTime, EndTime);
            registerInfoRows = dsRegisterInfo.Tables[0].AsEnumerable();
            DataSet dsRegisterInfoClinicBalance = operatorAccountDAO.GetRegisterInfoClinicBalance(OperatorID, StartTime, EndTime);
            registerInfoClinicBalanceRows = dsRegisterInfoClinicBalance.Tables[0].AsEnumerable();
            DataSet dsInvoicesUseDetail = operatorAccountDAO.GetInvoicesUseDetail(OperatorID, StartTime, EndTime);
            InvoicesUseDetailRows = dsInvoicesUseDetail.Tables[0].AsEnumerable();
            DataSet dsInvoiceInfo = operatorAccountDAO.GetInvoiceInfo(OperatorID, StartTime, EndTime);
            InvoiceInfoRows = dsInvoiceInfo.Tables[0].AsEnumerable();
            // Holds the classes already emitted for this operator, so each distinct trimmed
            // REGISTERCLASS produces one report row.
            ArrayList arrayList = new ArrayList();
            foreach (DataRow dr in dsRegisterInfo.Tables[0].Rows)
            {
                string _RegisterClass = dr["REGISTERCLASS"].ToString().Trim();
                if (arrayList.IndexOf(_RegisterClass) < 0)
                {
                    arrayList.Add(_RegisterClass);
                    v_RegisterClass = _RegisterClass;
                    // Every count and sum re-scans registerInfoRows for the class. CANCELMARK
                    // splits the rows: 0 counts toward REGISTERAMOUNT, 2 goes to the back sums,
                    // and any value other than 2 goes to the normal sums. Example: marks 0, 1, 2
                    // in one class give COUNTTIME 3 and REGISTERAMOUNT 1, with the mark 1 row in
                    // the normal fee sums.
                    v_CountTime = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass).Count();
                    v_0RegisterAmount = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && Convert.ToInt32(a["CANCELMARK"]) == 0).Count();
                    // A DBNull BESPEAKID turns into an empty string, so only rows whose id is not
                    // blank after trimming are counted.
                    v_BespeakAmount = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && a["BESPEAKID"].ToString().Trim() != string.Empty).Count();
                    v_RegisterFee = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && !(Convert.ToInt32(a["CANCELMARK"]) == 2)).Sum(a => Convert.ToDecimal(a["REGISTERFEE"]));
                    v_ExamineMoney = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && !(Convert.ToInt32(a["CANCELMARK"]) == 2)).Sum(a => Convert.ToDecimal(a["EXAMINEMONEY"]));
                    v_BackRegisterFee = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && Convert.ToInt32(a["CANCELMARK"]) == 2).Sum(a => Convert.ToDecimal(a["REGISTERFEE"]));
                    v_BackExamineMoney = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && Convert.ToInt32(a["CANCELMARK"]) == 2).Sum(a => Convert.ToDecimal(a["EXAMINEMONEY"]));
                    v_CaseCost = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && !(Convert.ToInt32(a["CANCELMARK"]) == 2)).Sum(a => Convert.ToDecimal(a["CASECOST"]));
                    v_BackCaseCost = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && Convert.ToInt32(a["CANCELMARK"]) == 2).Sum(a => Convert.ToDecimal(a["CASECOST"]));
                    v_BespeakMoney = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && !(Convert.ToInt32(a["CANCELMARK"]) == 2)).Sum(a => Convert.ToDecimal(a["BESPEAKMONEY"]));
                    v_BackBespeakMoney = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && Convert.ToInt32(a["CANCELMARK"]) == 2).Sum(a => Convert.ToDecimal(a["BESPEAKMONEY"]));
                    v_CheckFee = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && !(Convert.ToInt32(a["CANCELMARK"]) == 2)).Sum(a => Convert.ToDecimal(a["CHECKFEE"]));
                    v_BackCheckFee = registerInfoRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass && Convert.ToInt32(a["CANCELMARK"]) == 2).Sum(a => Convert.ToDecimal(a["CHECKFEE"]));
                    // All ten sums are added as stored, back sums included. Example: one row with
                    // REGISTERFEE 10 and mark 0 plus one with REGISTERFEE 10 and mark 2 add 20 to
                    // the total.
                    v_TotalMoney = v_RegisterFee + v_ExamineMoney + v_BackRegisterFee + v_BackExamineMoney
                        + v_CaseCost + v_BackCaseCost + v_BespeakMoney + v_BackBespeakMoney + v_CheckFee + v_BackCheckFee;

                    // Cash adds the five fee columns of the balance rows of this class whose
                    // BALANCEMODE equals the cash label, with no split by CANCELMARK.
                    v_Cash = registerInfoClinicBalanceRows.Where(a => a["REGISTERCLASS"].ToString().Trim() == _RegisterClass
                        && a["BALANCEMODE"].ToString().Trim() == "现金").Sum(a =>
                        Convert.ToDecimal(a["REGISTERFEE"]) + Convert.ToDecimal(a["EXAMINEMONEY"])
                        + Convert.ToDecimal(a["CASECOST"]) + Convert.ToDecimal(a["BESPEAKMONEY"]) + Convert.ToDecimal(a["CHECKFEE"]));
                    //发票统计
                    v_SumInvoice = registerInfoRows.Where(a => Convert.ToInt32(a["CANCELMARK"]) != 2 && !a["INVOICEID"].ToString().ToUpper().StartsWith("Z", StringComparison.Ordinal)).Count();
                    // These counts, like the invoice range and the retail text below, are not
                    // filtered by register class, so every class row of one operator gets the same
                    // values. Ids starting with Z in either case are left out.
                    v_BackInvoice = registerInfoRows.Where(a => Convert.ToInt32(a["CANCELMARK"]) == 2 && !a["INVOICEID"].ToString().ToUpper().StartsWith("Z", StringComparison.Ordinal)).Count();
                    // Substring(0, 1) needs a non-empty INVOICEID: an empty id throws
                    // ArgumentOutOfRangeException, which the catch in OperatorAccount wraps. State
                    // 0 rows are counted here, states 1 and 3 in the next count.
                    v_RepeartInvoice = InvoicesUseDetailRows.Where(a => a["INVOICETYPE"].ToString().Trim() == "挂号发票" && Convert.ToInt32(a["INVOICESTATE"]) == 0 && a["INVOICEID"].ToString().Substring(0, 1).ToUpper() != "Z").Count();
                    v_CancleInvoice = InvoicesUseDetailRows.Where(a => a["INVOICETYPE"].ToString().Trim() == "挂号发票" && (Convert.ToInt32(a["INVOICESTATE"]) == 1 || Convert.ToInt32(a["INVOICESTATE"]) == 3) && a["INVOICEID"].ToString().Substring(0, 1).ToUpper() != "Z").Count();
                    // Min and Max compare the trimmed ids as strings with the default comparer, so
                    // the range follows text order, not numeric value.
                    v_StarInvoice = InvoiceInfoRows.Where(a => a["INVOICEID"].ToString().Substring(0, 1).ToUpper() != "Z").Min(a => a["INVOICEID"].ToString().Trim());
                    v_EndInvoice = InvoiceInfoRows.Where(a => a["INVOICEID"].ToString().Substring(0, 1).ToUpper() != "Z").Max(a => a["INVOICEID"].ToString().Trim());

                    // The OLDINVOICE values of state 2 rows are appended with no separator. The
                    // fields are cleared for each class row, so the text holds only this
                    // operator's numbers.
                    v_BackInvoiceRetail = string.Empty;
                    v_CancleInvoiceRetail = string.Empty;
                    // The filter uses the same invoice type as the counts above; state 2 rows
                    // supply the back text and states 1 or 3 the voided text.
                    foreach (DataRow drTempBack in dsInvoicesUseDetail.Tables[0].Select("INVOICETYPE='挂号发票' AND INVOICESTATE=2"))
                    {
                        DataRow drInvoicesUseDetail = drTempBack;
                        v_BackInvoiceRetail = v_BackInvoiceRetail + drInvoicesUseDetail["OLDINVOICE"].ToString().Trim();
                    }
                    // This loop appends the values of voided rows, in state 1 or 3.
                    foreach (DataRow drTempBack in dsInvoicesUseDetail.Tables[0].Select("INVOICETYPE='挂号发票' AND (INVOICESTATE=1 OR INVOICESTATE=3)"))
                    {
                        DataRow drInvoicesUseDetail = drTempBack;
                        v_CancleInvoiceRetail = v_CancleInvoiceRetail + drInvoicesUseDetail["OLDINVOICE"].ToString().Trim();
                    }
                    // The row takes the working fields column by column; its ALL columns stay at
                    // their 0 default here and are filled by OperatorAccount once every operator
                    // is done.
                    DataRow drOperatorAccount = dsOperatorAccount.Tables[0].NewRow();
                    drOperatorAccount["REGISTERCLASS"] = v_RegisterClass;
                    drOperatorAccount["COUNTTIME"] = v_CountTime;
                    drOperatorAccount["REGISTERAMOUNT"] = v_0RegisterAmount;
                    drOperatorAccount["BESPEAKAMOUNT"] = v_BespeakAmount;
                    drOperatorAccount["REGISTERFEE"] = v_RegisterFee;
                    drOperatorAccount["EXAMINEMONEY"] = v_ExamineMoney;
                    drOperatorAccount["BACKREGISTERFEE"] = v_BackRegisterFee;
                    drOperatorAccount["BACKEXAMINEMONEY"] = v_BackExamineMoney;
                    drOperatorAccount["CASECOST"] = v_CaseCost;
                    drOperatorAccount["BACKCASECOST"] = v_BackCaseCost;
                    drOperatorAccount["BESPEAKMONEY"] = v_BespeakMoney;
                    drOperatorAccount["BACKBESPEAKMONEY"] = v_BackBespeakMoney;
                    drOperatorAccount["CHECKFEE"] = v_CheckFee;
                    drOperatorAccount["BACKCHECKFEE"] = v_BackCheckFee;
                    drOperatorAccount["TOTALMONEY"] = v_TotalMoney;
                    drOperatorAccount["SUMINVOICE"] = v_SumInvoice;
                    drOperatorAccount["BACKINVOICE"] = v_BackInvoice;
                    drOperatorAccount["REPEARTINVOICE"] = v_RepeartInvoice;
                    drOperatorAccount["CANCLEINVOICE"] = v_CancleInvoice;
                    drOperatorAccount["BACKINVOICERETAIL"] = v_BackInvoiceRetail;
                    drOperatorAccount["CANCLEINVOICERETAIL"] = v_CancleInvoiceRetail;
                    drOperatorAccount["STARINVOICE"] = v_StarInvoice;
                    drOperatorAccount["ENDINVOICE"] = v_EndInvoice;

                    //以下是每一个收款人相关信息
                    drOperatorAccount["OPERATORID"] = OperatorID;
                    // The name is looked up again for each class row, on the shared connection
                    // passed in as data.
                    drOperatorAccount["OPERATORNAME"] = new OperatorDAO(data).FindOperatorNameByOperatorNO(OperatorID);
                    drOperatorAccount["CASH"] = v_Cash;
                    dsOperatorAccount.Tables[0].Rows.Add(drOperatorAccount);
                }
            }
            // Added once per operator, after the class loop. The invoice counts do not depend on
            // the class, so the last pass holds the same values as every pass.
            v_AllInvoiceSum += v_SumInvoice;
            v_AllBackInvoiceSum += v_BackInvoice;
            v_AllRepeartInvoiceSum += v_RepeartInvoice;
            v_AllCancleInvoiceSum += v_CancleInvoice;
        }

        /// <summary>
        /// 创建报表要用的数据集
        /// </summary>
        /// <returns></returns>
        private System.Data.DataSet BuildDataSet()
        {
            // Creates the schema shared by the per-operator result and, through Clone, by the
            // merged one. Numeric columns default to 0 so a fresh row can be added onto; string
            // columns have no default and start as DBNull.
            System.Data.DataSet ds = new System.Data.DataSet();
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn("REGISTERCLASS", typeof(string));
            dt.Columns.Add(dc);
            dc = new DataColumn("COUNTTIME", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("REGISTERAMOUNT", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BESPEAKAMOUNT", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("REGISTERFEE", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("EXAMINEMONEY", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BACKREGISTERFEE", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BACKEXAMINEMONEY", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("CASECOST", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BACKCASECOST", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BESPEAKMONEY", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BACKBESPEAKMONEY", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("CHECKFEE", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BACKCHECKFEE", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("TOTALMONEY", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("SUMINVOICE", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BACKINVOICE", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("REPEARTINVOICE", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("CANCLEINVOICE", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("BACKINVOICERETAIL", typeof(string));
            dt.Columns.Add(dc);
            dc = new DataColumn("CANCLEINVOICERETAIL", typeof(string));
            dt.Columns.Add(dc);
            dc = new DataColumn("STARINVOICE", typeof(string));
            dt.Columns.Add(dc);
            dc = new DataColumn("ENDINVOICE", typeof(string));
            dt.Columns.Add(dc);
            dc = new DataColumn("OPERATORID", typeof(string));
            dt.Columns.Add(dc);

            // Grand-total columns, filled by OperatorAccount after every operator has been
            // processed.
            dc = new DataColumn("ALLINVOICESUM", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("ALLBACKINVOICESUM", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("ALLREPEARTINVOICESUM", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("ALLCANCLEINVOICESUM", typeof(int));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);

            dc = new DataColumn("CASH", typeof(decimal));
            dc.DefaultValue = 0;
            dt.Columns.Add(dc);
            dc = new DataColumn("OPERATORNAME", typeof(string));
            dt.Columns.Add(dc);
            // Callers reach this table by index, as Tables[0].
            ds.Tables.Add(dt);


            return ds;
        }


    }
}
