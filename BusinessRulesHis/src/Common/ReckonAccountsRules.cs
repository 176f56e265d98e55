/*
 * Runs the daily account settlement for cashier operators, for either inpatient or outpatient
 * work, and wraps the settlement data access object for queries. The settlement method reads the
 * settle type from the first input row. For each operator row it computes a period end from the
 * configured settle time of day, derives a period start from that operator's earlier settlement
 * records, and stores a settlement record plus a period record. It then produces a report for the
 * period, through a stored procedure or a report rules class chosen by configuration, and stores
 * the figures. Every public method opens, and in finally closes, its own connection and rethrows
 * failures as LogonException.
 */
using System;
using System.Collections;
using Sylatro.Framework.Common;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityDAO.His.Inpatient;
using EntityData.His.Inpatient;
using Sylatro.LoggingService;
using BusinessRules.His.Clinic;
using EntityDAO.His.Clinic;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Instances hold only a logger, so nothing carries over between calls; each call builds its
    /// own DAOs on its own connection.
    /// </summary>
    public class ReckonAccountsRules
    {
        /// <summary>
        /// Logger set in the constructor; only insertEntity writes to it, tracing each settlement
        /// step, each operator and any failure.
        /// </summary>
        private LogService log;
        /// <summary>
        /// Takes the logger for the server log name; no connection is opened here.
        /// </summary>
        public ReckonAccountsRules()
        {
            log = LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// 表示结帐
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData,int day)
        {
            // Settles every operator row in entityData.Tables[0] and writes SETTLEID, OPERATEDATE
            // and SETTLEDATE back into those rows. day selects the mode. With day == 2, operators
            // for whom CanLockAccount returns false are skipped. With day == 1, those operators
            // are settled with an end time one day later. startTime and endTime are shared across
            // iterations, and after a loop they hold the values of the last operator handled.
            string startTime = string.Empty;
            DateTime endTime=DateTime.Now;
            EntityDAO.His.Common.ReckonAccountsDAO closAccountsDAO;
            InvoiceUseDetailDAO invoiceUserDAO;

            // One connection serves the whole run. The same SingleTransaction is begun and
            // committed several times for each operator, so work already committed for earlier
            // operators or earlier steps stays stored if a later step throws.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
       
            try
            {
                // The DAOs share this connection, so their statements join whichever transaction
                // is open when they run.
                closAccountsDAO = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                invoiceUserDAO = new InvoiceUseDetailDAO(data);
                // Holds one period row per operator; it is cleared at the start of each operator
                // before that operator's row is added.
                EntityData.His.Common.ReckonAccountsTimeData reckonAccountTimeData = new EntityData.His.Common.ReckonAccountsTimeData();
                DataRow dr = null;

                //住院结帐
                if (entityData.Tables[0].Rows.Count > 0 && entityData.Tables[0].Rows[0]["SETTLETYPE"].ToString().Trim() == "住院")
                {
                    // Only the first row's SETTLETYPE picks the path, so an input mixing types is
                    // processed entirely under the first row's type.
                    log.Info("住院日结1");
                    DataSet result = new DataSet();
                    // The summary and detail datasets are created once and cleared for each
                    // operator, so each insert at the end of an iteration carries only that
                    // operator's rows.
                    InhosPersonPayReportBydayDAO inhosPersonPayDAO = new InhosPersonPayReportBydayDAO(data);
                    InhosPersonPayReportDetialsDAO inhosPersonPayReportDetialDAO = new InhosPersonPayReportDetialsDAO(data);
                    EntityData.His.Inpatient.InhosPersonPayReportBydayData inhosPersonPayReportBydayData = new EntityData.His.Inpatient.InhosPersonPayReportBydayData();
                    EntityData.His.Inpatient.InhosPersonPayReportDetialsData inhosPersonPayReportDetailsData = new EntityData.His.Inpatient.InhosPersonPayReportDetialsData();

                    foreach (DataRow row in entityData.Tables[0].Rows)
                    {
                        // In mode 2, an operator for whom CanLockAccount is false at today's
                        // inpatient settle time is skipped before any record is built or stored.
                        if (!closAccountsDAO.CanLockAccount(GetSettleTime("住院"), row["OPERATORID"].ToString().Trim(), "住院") && day == 2)
                            continue;

                        inhosPersonPayReportBydayData.Clear();
                        inhosPersonPayReportDetailsData.Clear();
                        reckonAccountTimeData.Clear();

                        // End time trace: with an inpatient settle time of 17:00, mode 1 with
                        // CanLockAccount false gives tomorrow at 17:00, and every other case gives
                        // today at 17:00.
                        if (day == 1 && !closAccountsDAO.CanLockAccount(GetSettleTime("住院"), row["OPERATORID"].ToString(), "住院"))
                        {
                            endTime = GetSettleTime("住院").AddDays(1);
                          
                        }
                        else
                        {
                            endTime = GetSettleTime("住院");
                        }

                        row.BeginEdit();
                        // The new settlement number comes from the serial generator for
                        // T_ReckonAccounts. Because the caller's own row is edited, the caller's
                        // DataSet also sees the new values.
                        row["SETTLEID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_ReckonAccounts");
                        row["OPERATEDATE"] = System.DateTime.Now;
                        row["SETTLEDATE"] = endTime;                       
                        row.EndEdit();

                        ///结帐记录表插入数据
                        startTime = closAccountsDAO.GetMaxAccountTime(row["OPERATORID"].ToString().Trim(), row["SETTLETYPE"].ToString().Trim());
                        // The period start is the operator's latest recorded end time for this
                        // type. A null means no earlier settlement, so the start falls back to the
                        // GetOneAccountTime value moved back two minutes (08:30:00 becomes
                        // 08:28:00). If that is also null, the start is 1900-01-01, which takes in
                        // all earlier activity.
                        if (startTime == null)
                        {
                            startTime = closAccountsDAO.GetOneAccountTime(row["OPERATORID"].ToString().Trim(), "住院");
                            if (startTime == null)
                            {
                                startTime = "1900-01-01 00:00:00";
                            }
                            else
                            {
                                DateTime startDate = Convert.ToDateTime(startTime);
                                startDate = startDate.AddMinutes(-2);
                                startTime = startDate.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                        }

                        // Builds the period row with the type copied from the input row and
                        // ACCOUNTMARK set to 0.
                        dr = reckonAccountTimeData.Tables[0].NewRow();
                        dr["OPERATORID"] = row["OPERATORID"];
                        dr["STARTTIME"] = startTime;
                        dr["ENDTIME"] = endTime;
                        dr["RECKONACCOUNTSTYPE"] = row["SETTLETYPE"];
                        dr["ACCOUNTMARK"] = 0;
                        reckonAccountTimeData.Tables[0].Rows.Add(dr);

                        // result is replaced with a fresh DataSet, so a report from the previous
                        // operator is never read again.
                        result = new DataSet();
                        // First transaction for this operator: the settlement row and the period
                        // row are stored together and commit or fail as a pair.
                        tran.Begin();
                        if (entityData.Tables[0].Rows.Count > 0 && reckonAccountTimeData.Tables[0].Rows.Count > 0)
                        {
                            //插入结帐表
                            log.Info("住院日结8|insertEntity|T_RECKONACCOUNTS");                            
                            // Writes the whole input dataset, not only this row, to an XML file in
                            // the process working directory for tracing; each write replaces the
                            // file.
                            entityData.WriteXml("T_RECKONACCOUNTS.xml");
                            // Clone copies only the schema; ImportRow then adds just this
                            // operator's row, so one settlement record is inserted per iteration.
                            DataSet entityData1 = entityData.Clone();
                            entityData1.Tables[0].ImportRow(row);
                            closAccountsDAO.insertEntity(entityData1);
                            log.Info("住院日结9|insertEntity|T_RECKONACCOUNTS_TIME");
                            reckonAccountTimeData.WriteXml("T_RECKONACCOUNTS_TIME.xml");
                            EntityDAO.His.Common.ReckonAccountsTimeDAO reckonAccountsTimeDAO = new EntityDAO.His.Common.ReckonAccountsTimeDAO(data);
                            reckonAccountsTimeDAO.insertEntity(reckonAccountTimeData);

                        }
                        tran.Commit();

                        log.Info("住院日结2|操作员" + row["OPERATORID"].ToString().Trim());

                        // The report runs when IsExist returns true for this operator and period,
                        // and always in mode 1. Otherwise the summary and detail datasets stay
                        // empty, and the second transaction below inserts no rows.
                        if (inhosPersonPayDAO.IsExist(System.Convert.ToDateTime(startTime), endTime, row["OPERATORID"].ToString().Trim()) || day == 1)
                        {
                            //执行存储过程
                            Hashtable parameterValues = new Hashtable();
                            // Inputs are looked up by name in the Hashtable, and procedureName
                            // gives the order in which names are handed to the procedure. err is
                            // the only output, declared as VARCHAR.
                            Hashtable outputValues = new Hashtable();
							ArrayList procedureName = new ArrayList();
                            parameterValues.Add("StartTime", System.Convert.ToDateTime(startTime));
                            parameterValues.Add("EndTime", endTime);
                            parameterValues.Add("op", row["OPERATORID"].ToString().Trim());
                            parameterValues.Add("CountType", 0);
                            outputValues.Add("err", "VARCHAR");
                            procedureName.Add("StartTime");
                            procedureName.Add("EndTime");
                            procedureName.Add("CountType");
                            procedureName.Add("op");
                            procedureName.Add("err");
                            log.Info("住院日结3|调用存储过程zycbzd开始|操作员" + row["OPERATORID"].ToString().Trim());
                            ReportSolutionDAO reportDAO = new ReportSolutionDAO(data);
                            // A setting of 0 selects the zycbzd stored procedure. Any other value
                            // runs the same report through ZYCBZDRules with the same four inputs
                            // read back from the parameter table.
                            if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["统计报表调用模式"].DefaultValue.Trim() == "0")
                                result = reportDAO.ExecStoredProc("zycbzd", procedureName, parameterValues, outputValues);
                            else
                            {
                                ReportDesign.ZYCBZDRules rulesZYCBZD = new ReportDesign.ZYCBZDRules();
                                result = rulesZYCBZD.ZYCBZD(System.Convert.ToDateTime(parameterValues["StartTime"]), System.Convert.ToDateTime(parameterValues["EndTime"]), System.Convert.ToInt32(parameterValues["CountType"]), parameterValues["op"].ToString().Trim());
                            }
                            log.Info("住院日结4|调用存储过程zycbzd完成|操作员" + row["OPERATORID"].ToString().Trim());

                            // A result without tables ends this operator through continue,
                            // skipping the second transaction. A table with zero rows falls
                            // through and inserts nothing.
                            if (result.Tables.Count > 0)
                            {
                                //插入中间表
                                foreach (DataRow r in result.Tables[0].Rows)
                                {
                                    // The charge id is today's date as yyyyMMdd followed by the
                                    // operator's next serial number padded to four digits; serial
                                    // 7 gives the date followed by 0007. The same id links this
                                    // summary row to its detail rows.
                                    string strChargeID = DateTime.Now.ToString("yyyyMMdd") + EntityDAO.His.Inpatient.InhosPersonPayReportBydayDAO.GetMaxSerialNo(data, row["OPERATORID"].ToString().Trim(), "住院收费", "住院收费操作员最大号").ToString().PadLeft(4, '0');
                                    DataRow newHospayRow = inhosPersonPayReportBydayData.Tables[0].NewRow();
                                    newHospayRow["ARREAR"] = r["参保统筹挂帐"];
                                    // Long invoice-detail text is shortened before it is stored;
                                    // shorter text is copied unchanged.
                                    newHospayRow["BLANKOUTINVOICE"] = r["废票预交款发票明细"].ToString().Length > 180 ? r["废票预交款发票明细"].ToString().Substring(0, 181) : r["废票预交款发票明细"].ToString();
                                    newHospayRow["BLANKOUTINVOICENUM"] = System.Convert.ToInt32(r["作废出院发票数"]);
                                    newHospayRow["CASHADVANCE"] = r["现金预交款"];
                                    newHospayRow["CHARGEID"] = strChargeID;
                                    newHospayRow["CHECKOUTPERSON"] = r["操作员"].ToString().Trim();
                                    newHospayRow["CHECKOUTTIME"] = r["结帐操作时间"];
                                    newHospayRow["CHEQUEADVANCE"] = r["支票预交款"];
                                    // Both period bounds come from the parameter table, so the
                                    // stored values match whichever report mode ran.
                                    newHospayRow["ENDTIME"] = System.Convert.ToDateTime(parameterValues["EndTime"]);
                                    newHospayRow["GATHERINGDATE"] = r["结帐操作时间"];
                                    newHospayRow["GATHERINGMONEY"] = r["项目合计金额"];
                                    newHospayRow["INDIVIDUALPAY"] = r["参保帐户自付合计"];
                                    newHospayRow["INVOICEENDNO"] = r["终止票号"].ToString().Trim();
                                    newHospayRow["INVOICENUM"] = r["出院发票总票数"];
                                    newHospayRow["INVOICESTARTNO"] = r["起始票号"].ToString().Trim();
                                    // The operator id is taken from the input row rather than from
                                    // the report, so every summary row belongs to the operator
                                    // being settled.
                                    newHospayRow["OPERATORID"] = row["OPERATORID"].ToString().Trim();
                                    newHospayRow["REMARK"] = "";
                                    newHospayRow["RETURNINVOICE"] = r["退预交款发票明细"].ToString().Length > 180 ? r["退预交款发票明细"].ToString().Substring(0, 181) : r["退预交款发票明细"].ToString();
                                    newHospayRow["RETURNINVOICENUM"] = System.Convert.ToInt32(r["废票预交款发票数"]);
                                    newHospayRow["STARTTIME"] = System.Convert.ToDateTime(parameterValues["StartTime"]);
                                    newHospayRow["JILHOSINVOICENUM"] = r["参保出院发票总票数"];
                                    newHospayRow["SILHOSINVOICENUM"] = r["特保出院发票总票数"];
                                    newHospayRow["JILPERSONNUM"] = r["参保出院人数"];
                                    newHospayRow["CUTRATEMONEY"] = r["打折优惠金额"];
                                    newHospayRow["SILPERSONNUM"] = r["特保出院人数"];
                                    newHospayRow["ADVANCEINVOICENUM"] = r["预交款发票数"];
                                    newHospayRow["NORMALLEAVEHOSNUM"] = r["正常出院发票数"];
                                    newHospayRow["REPRTLEAVEHOSNUM"] = r["重打出院发票数"];
                                    newHospayRow["LEAVECHANGENUM"] = r["出院发票换票数"];
                                    newHospayRow["JICSUM"] = r["参保现金自付合计"];
                                    newHospayRow["SIARREAR"] = r["特保统筹挂帐"];
                                    newHospayRow["JIPPAY"] = r["参保病人总花费"];
                                    newHospayRow["SIPPAY"] = r["特保病人总花费"];
                                    newHospayRow["ACCOUNTBALANCE"] = r["结转余额"];
                                    newHospayRow["CCHADVANCE"] = r["清理现金预交款"];
                                    newHospayRow["CCQADVANCE"] = r["清理支票预交款"];
                                    newHospayRow["CCHADVANCENUM"] = r["清理现金预交款票数"];
                                    newHospayRow["CCQADVANCENUM"] = r["清理支票预交款票数"];
                                    newHospayRow["ARREARAGEINVOICENUM"] = r["欠费出院发票数"];
                                    newHospayRow["ARREARAGEPERSONNUM"] = r["欠费出院人数"];
                                    newHospayRow["ARREARAGEMONEY"] = r["欠费金额"];
                                    newHospayRow["FACTMONEY"] = r["实交款"];
                                    newHospayRow["RETURNARREARAGE"] = r["出院欠款收回"];
                                    newHospayRow["JIHTEMPPAY"] = r["参保院内垫付"];
                                    newHospayRow["REPRTINVOICE"] = r["重打发票号明细"].ToString().Length > 180 ? r["重打发票号明细"].ToString().Substring(0, 181) : r["重打发票号明细"].ToString();
                                    newHospayRow["CHANGEINVOICE"] = r["换票发票号明细"].ToString().Length > 180 ? r["换票发票号明细"].ToString().Substring(0, 181) : r["换票发票号明细"].ToString();
                                    newHospayRow["BLANKBLANCEINVOICE"] = r["废票预交款发票明细"].ToString().Length > 180 ? r["废票预交款发票明细"].ToString().Substring(0, 181) : r["废票预交款发票明细"].ToString();
                                    newHospayRow["BLANKOUTVOICE"] = r["作废发票号明细"];
                                    newHospayRow["ADVANCEINVOICEIDSTART"] = r["预交款起始发票号"];
                                    newHospayRow["ADVANCEINVOICEIDEND"] = r["预交款终止发票号"];
                                    // One summary row is added for each report row; the detail
                                    // rows below reuse its charge id.
                                    inhosPersonPayReportBydayData.Tables[0].Rows.Add(newHospayRow);

                                    // Every report column becomes a candidate detail row,
                                    // classified by caption in a fixed order: invoice items,
                                    // insurance items, advance payments, then extension items. The
                                    // first matching group wins.
                                    foreach (DataColumn col in result.Tables[0].Columns)
                                    {
                                        DataRow newDetialPayRow = inhosPersonPayReportDetailsData.Tables[0].NewRow();
                                        // Invoice items and charge kinds are read with FindAll
                                        // again for each column of each report row, which means
                                        // two queries per column.
                                        InHosInvoiceDAO invoiceDAO = new InHosInvoiceDAO(data);
                                        EntityData.His.Common.InHosInvoiceData invoiceValueData = (EntityData.His.Common.InHosInvoiceData)invoiceDAO.FindAll();
                                        ChargeKindDAO chargeKindDAO = new ChargeKindDAO(data);
                                        EntityData.His.Common.ChargeKindData chargeKindValueData = (EntityData.His.Common.ChargeKindData)chargeKindDAO.FindAll();

                                        // A caption found as an INVOICEITEM is stored as a report
                                        // item, and its value is taken from the report cell with
                                        // the same caption.
                                        if (invoiceValueData.Tables[0].Select("INVOICEITEM = '" + col.Caption.ToString().Trim() + "'").Length > 0)
                                        {
                                            newDetialPayRow["CHARGEID"] = strChargeID;
                                            newDetialPayRow["OPERATORID"] = row["OPERATORID"].ToString().Trim();
                                            newDetialPayRow["CHARGEMONEY"] = r[col.Caption];
                                            newDetialPayRow["CHARGENAME"] = col.Caption.ToString();
                                            newDetialPayRow["CHARGETYPE"] = "报表项目";
                                        }
                                        else if (col.Caption.ToString().EndsWith("医保") || col.Caption.ToString() == "基本医疗统筹" || col.Caption.ToString() == "公务员补助" || col.Caption.ToString() == "医保自付合计" || chargeKindValueData.Tables[0].Select("CHARGEKIND = '" + col.Caption.ToString().Trim() + "'").Length > 0 || col.Caption.ToString().Trim().IndexOf("数量") >= 0 || col.Caption.ToString() == "优惠金额" || col.Caption.ToString().EndsWith("账户支付") || col.Caption.ToString().EndsWith("其他补助") || col.Caption.ToString().EndsWith("农合二次报销"))
                                        {
                                            // Insurance group: captions with the insurance
                                            // suffixes, the listed fixed names, any CHARGEKIND
                                            // value, and any caption containing the quantity word.
                                            newDetialPayRow["CHARGEID"] = strChargeID;
                                            newDetialPayRow["OPERATORID"] = row["OPERATORID"].ToString().Trim();
                                            newDetialPayRow["CHARGEMONEY"] = r[col.Caption];
                                            newDetialPayRow["CHARGENAME"] = col.Caption.ToString();
                                            newDetialPayRow["CHARGETYPE"] = "医保项目";
                                        }
                                        else if (col.Caption.ToString().EndsWith("预交款"))
                                        {
                                            // Reached only when the earlier tests fail: captions
                                            // ending with the advance-payment word.
                                            newDetialPayRow["CHARGEID"] = strChargeID;
                                            newDetialPayRow["OPERATORID"] = row["OPERATORID"].ToString().Trim();
                                            newDetialPayRow["CHARGEMONEY"] = r[col.Caption];
                                            newDetialPayRow["CHARGENAME"] = col.Caption.ToString();
                                            newDetialPayRow["CHARGETYPE"] = "预交款";
                                        }
                                        else if (col.Caption.ToString().EndsWith("退款") || col.Caption.ToString().EndsWith("预交款票数") || col.Caption.ToString() == "现金补款" || col.Caption.ToString() == "普通退款票数" || col.Caption.ToString() == "医保退款票数" || col.Caption.ToString() == "现金补款票数" || col.Caption.ToString() == "项目合计金额普通" || col.Caption.ToString() == "项目合计金额医保" || col.Caption.ToString() == "退出院发票数")
                                        {
                                            // Refund and supplement captions. Captions that end
                                            // with the advance-payment count word do not end with
                                            // the advance-payment word, so they fall through to
                                            // this group.
                                            newDetialPayRow["CHARGEID"] = strChargeID;
                                            newDetialPayRow["OPERATORID"] = row["OPERATORID"].ToString().Trim();
                                            newDetialPayRow["CHARGEMONEY"] = r[col.Caption];
                                            newDetialPayRow["CHARGENAME"] = col.Caption.ToString();
                                            newDetialPayRow["CHARGETYPE"] = "扩展项目";
                                        }
                                        // A new row has a null CHARGEID, which prints as empty. A
                                        // column matching no group leaves it that way, and the row
                                        // is dropped instead of added.
                                        if (newDetialPayRow["CHARGEID"].ToString() != "")
                                        {
                                            inhosPersonPayReportDetailsData.Tables[0].Rows.Add(newDetialPayRow);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Logged when the report returns no tables; continue skips the
                                // summary insert for this operator.
                                log.Info("住院日结4|结帐操作员='" + row["OPERATORID"] + "'|没有结帐数据");
                                continue;
                            }
                        }
                        log.Info("住院日结5|tran.Begin|结帐操作员='" + row["OPERATORID"] + "'");
                        // Second transaction for this operator stores the summary and detail rows,
                        // separately from the settlement record committed above.
                        tran.Begin();
                        // Both datasets are assigned before the loop and never set to null, so
                        // this test always passes and even empty datasets reach insertEntity.
                        if (inhosPersonPayReportBydayData != null && inhosPersonPayReportDetailsData != null)
                        {
                            log.Info("住院日结6|insertEntity|H_INHOSPERSONPAYREPORTBYDAY");
                            // Trace dumps of the rows about to be inserted; each file is
                            // overwritten for each operator.
                            inhosPersonPayReportBydayData.WriteXml("H_INHOSPERSONPAYREPORTBYDAY.xml");
                            inhosPersonPayDAO.insertEntity(inhosPersonPayReportBydayData);
                            log.Info("住院日结7|insertEntity|H_INHOSPERSONPAYREPORTDETIALS");
                            inhosPersonPayReportDetailsData.WriteXml("H_INHOSPERSONPAYREPORTDETIALS.xml");
                            inhosPersonPayReportDetialDAO.insertEntity(inhosPersonPayReportDetailsData);
                        }
                        log.Info("住院日结10|tran.Commit|结帐操作员='" + row["OPERATORID"] + "'");
                        // After this commit the operator is fully settled; the next iteration
                        // clears the shared datasets.
                        tran.Commit();

                    }
                }

                //门诊结帐
                if (entityData.Tables[0].Rows.Count > 0 && entityData.Tables[0].Rows[0]["SETTLETYPE"].ToString().Trim() == "门诊")
                {
                    // Outpatient path: settlement and period records are written per operator as
                    // for inpatients. Report rows are gathered across all operators and stored
                    // once after the loop by GatheringMasterRules.insertGathering.
                    ReportSolutionDAO reportDAO = new ReportSolutionDAO(data);
                    GatheringMasterRules rules = new GatheringMasterRules();
                    GatheringMasterDAO postDAO = new GatheringMasterDAO(data);
                    // The gathering datasets stay null until the first operator reaches the report
                    // step, and then take the schema of that operator's results.
                    DataSet result = null, resultInvoiceNum=null;
                    DataSet gatheringData = null, gatheringInvoiceData = null;
                    foreach (DataRow r in entityData.Tables[0].Rows)
                    {
                        // Same mode-2 skip as the inpatient path, tested at today's outpatient
                        // settle time.
                        if (!closAccountsDAO.CanLockAccount(GetSettleTime("门诊"), r["OPERATORID"].ToString().Trim(), "门诊") && day == 2)
                            continue;
                        reckonAccountTimeData.Clear();
                        log.Info("门诊日结：开始构建结帐记录表" + r["OPERATORID"].ToString());
                        // In mode 1 the end time is tomorrow's date joined with the configured
                        // outpatient settle time; with 18:00 that gives tomorrow at 18:00.
                        if (day == 1 && !closAccountsDAO.CanLockAccount(GetSettleTime("门诊"), r["OPERATORID"].ToString(), "门诊"))
                        {
                            endTime = System.DateTime.Today;
                            endTime = endTime.AddDays(1);
                            endTime = System.Convert.ToDateTime(endTime.ToString("yyyy-MM-dd") + " " + SystemInfo.SystemConfigs["门诊结帐时间"].DefaultValue);
                    
                        }
                        else
                        {
                            endTime = GetSettleTime("门诊");
                        }

                        r.BeginEdit();
                        // A new serial number is taken from the same generator as for inpatients,
                        // so both types draw from one number sequence.
                        r["SETTLEID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_ReckonAccounts");
                        r["OPERATEDATE"] = System.DateTime.Now;
                        r["SETTLEDATE"] = endTime;
                        r.EndEdit();

                        ///结帐记录表插入数据
                        startTime = closAccountsDAO.GetMaxAccountTime(r["OPERATORID"].ToString().Trim(), "门诊");
                        // Same start rule as the inpatient path, except the type passed is the
                        // fixed outpatient string rather than the row's SETTLETYPE.
                        if (startTime == null)
                        {
                            startTime = closAccountsDAO.GetOneAccountTime(r["OPERATORID"].ToString().Trim(), "门诊");
                            if (startTime == null)
                            {
                                startTime = "1900-01-01 00:00:00";
                            }
                            else
                            {
                                DateTime startDate = Convert.ToDateTime(startTime);
                                startDate = startDate.AddMinutes(-2);
                                startTime = startDate.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            
                        }

                        dr = reckonAccountTimeData.Tables[0].NewRow();
                        dr["OPERATORID"] = r["OPERATORID"];
                        dr["STARTTIME"] = startTime;
                        dr["ENDTIME"] = endTime;
                        dr["RECKONACCOUNTSTYPE"] = r["SETTLETYPE"];
                        dr["ACCOUNTMARK"] = 0;
                        reckonAccountTimeData.Tables[0].Rows.Add(dr);
                        log.Info("门诊日结：结帐记录表构建完成" + r["OPERATORID"].ToString());
                        
                        // The settlement and period rows are committed before the report runs, so
                        // an exception during the report leaves them stored.
                        tran.Begin();
                        if (entityData.Tables[0].Rows.Count > 0 && reckonAccountTimeData.Tables[0].Rows.Count > 0)
                        {
                            //插入结帐记录表
                            log.Info("门诊日结：插入结帐记录明细表");                            
                            DataSet entityData2 = entityData.Clone();
                            entityData2.Tables[0].ImportRow(r);
                            closAccountsDAO.insertEntity(entityData2);
                            EntityDAO.His.Common.ReckonAccountsTimeDAO reckonAccountsTimeDAO = new EntityDAO.His.Common.ReckonAccountsTimeDAO(data);
                            reckonAccountsTimeDAO.insertEntity(reckonAccountTimeData);
                            log.Info("门诊日结：插入结帐记录明细表完成");   
                        }
                        tran.Commit();
    

                        log.Info("门诊日结：判断中间表是否已经插入数据" + r["OPERATORID"].ToString());
                        // Looks up existing gathering rows for the operator and period. In mode 2,
                        // any existing rows skip the report; mode 1 always runs it again.
                        DataSet exist = postDAO.FindByOperatorIDAndTime(System.Convert.ToDateTime(startTime), endTime, r["OPERATORID"].ToString().Trim());
                        if (exist.Tables[0].Rows.Count > 0 && day == 2)
                        {
                            log.Info("门诊日结：中间表已经插入数据，继续下一个" + r["OPERATORID"].ToString());
                            continue;
                        }

                        //执行存储过程
                        Hashtable parameterValues = new Hashtable();
                        // Two parameter sets feed the summary procedure and the invoice procedure.
                        // They carry the same values, except that only the summary set has
                        // DetailMark 1.
                        Hashtable outputValues = new Hashtable();
                        ArrayList procedureName = new ArrayList();

                        Hashtable parameterValues1 = new Hashtable();
                        Hashtable outputValues1 = new Hashtable();
                        ArrayList procedureName1 = new ArrayList();
                        log.Info("门诊日结：中间表没有数据，开始构建存储过程参数" + r["OPERATORID"].ToString());
                        // A reportMethod of 0 means database stored procedures. A registerMode of
                        // 0 passes Register 0, and any other number passes 1. A non-numeric
                        // register setting makes Convert.ToInt32 throw, ending the run in the
                        // catch block.
                        string reportMethod = Sylatro.Framework.Common.SystemInfo.SystemConfigs["统计报表调用模式"].DefaultValue.Trim();
                        int registerMode = System.Convert.ToInt32(Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊交款报表是否统计挂号费用"].DefaultValue.Trim());

                        if (reportMethod == "0")
                        {
                            // The two branches differ only in the Register value sent to both
                            // procedures.
                            if (registerMode == 0)
                            {
                                parameterValues.Add("StartTime", System.Convert.ToDateTime(startTime));
                                parameterValues.Add("EndTime", endTime);
                                parameterValues.Add("OperatorID", r["OPERATORID"].ToString().Trim());
                                parameterValues.Add("Register", 0);
                                parameterValues.Add("DetailMark", 1);
                                parameterValues1.Add("StartTime", System.Convert.ToDateTime(startTime));
                                parameterValues1.Add("EndTime", endTime);
                                parameterValues1.Add("OperatorID", r["OPERATORID"].ToString().Trim());
                                parameterValues1.Add("Register", 0);
                            }
                            else
                            {
                                parameterValues.Add("StartTime", System.Convert.ToDateTime(startTime));
                                parameterValues.Add("EndTime", endTime);
                                parameterValues.Add("OperatorID", r["OPERATORID"].ToString().Trim());
                                parameterValues.Add("Register", 1);
                                parameterValues.Add("DetailMark", 1);
                                parameterValues1.Add("StartTime", System.Convert.ToDateTime(startTime));
                                parameterValues1.Add("EndTime", endTime);
                                parameterValues1.Add("OperatorID", r["OPERATORID"].ToString().Trim());
                                parameterValues1.Add("Register", 1);
                            }
                            procedureName.Add("OperatorID");
                            procedureName.Add("StartTime");
                            procedureName.Add("EndTime");
                            procedureName.Add("Register");
                            procedureName.Add("DetailMark");
                            procedureName1.Add("OperatorID");
                            procedureName1.Add("StartTime");
                            procedureName1.Add("EndTime");
                            procedureName1.Add("Register");
                            log.Info("门诊日结：调用存储过程" + r["OPERATORID"].ToString());                          
                            // The summary result and the invoice-count result come from separate
                            // procedures over the same operator and period.
                            result = reportDAO.ExecStoredProc("PH_FinancingReport", procedureName, parameterValues, outputValues);
                            resultInvoiceNum = reportDAO.ExecStoredProc("PH_FinancingReport_invoice", procedureName1, parameterValues1, outputValues1);
                            log.Info("门诊日结：调用存储过程完成" + r["OPERATORID"].ToString());
                        }
                        else
                        { 
                            // Non-procedure mode runs the same two reports through rules classes,
                            // with the register flag reduced to 0 or 1.
                            result = new ReportDesign.FinancingReportRules().FinancingReport(r["OPERATORID"].ToString().Trim(), System.Convert.ToDateTime(startTime), endTime, registerMode == 0 ? 0 : 1);
                            resultInvoiceNum = new ReportDesign.FinancingReportInvoiceRules().ReportDataSet(r["OPERATORID"].ToString().Trim(), System.Convert.ToDateTime(startTime), endTime, registerMode == 0 ? 0 : 1);
                        }

                        // Schemas are copied once from the first result pair. Later rows are
                        // brought in with ImportRow, which fills columns of that schema by name.
                        if (gatheringData == null)
                        {
                            gatheringData = result.Clone();
                            gatheringInvoiceData = resultInvoiceNum.Clone();
                        }
                        // Only the first summary row is kept for each operator, while every
                        // invoice row is kept.
                        if (result.Tables[0].Rows.Count > 0)
                        {
                            gatheringData.Tables[0].ImportRow(result.Tables[0].Rows[0]);
                        }
                        foreach (DataRow invoiceRow in resultInvoiceNum.Tables[0].Rows)
                        {
                            gatheringInvoiceData.Tables[0].ImportRow(invoiceRow);
                        }
                    }
                    // One final transaction stores the gathered rows. It also runs when no
                    // operator reached the report step, and then it inserts nothing.
                    tran.Begin();
                    if (gatheringData != null)
                    {
                        if (gatheringData.Tables[0].Rows.Count > 0)
                        {
                            //插入门诊记账表
                            log.Info("门诊日结：插入结帐记录主表");
                            // The period passed is startTime and endTime as left by the last
                            // operator handled in the loop, not a separate range for each
                            // operator.
                            rules.insertGathering(data, System.Convert.ToDateTime(startTime), endTime, gatheringData, gatheringInvoiceData);
                            log.Info("门诊日结：插入结帐记录主表完成");
                        }
                    }
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, the open transaction is rolled back, and the error is
                // rethrown as LogonException with the original as inner exception. Steps committed
                // before the failure stay stored.
                log.Info("结帐失败: " + ex.Message);
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on every exit, including after an exception, so the connection never
                // outlives the call.
                data.Close();
            }
        }
        
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // Applies entityData through the DAO's update inside one transaction. A failure rolls
            // it back and is rethrown as LogonException, and the connection is closed in all
            // cases.
            EntityDAO.His.Common.ReckonAccountsDAO dao;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除没有确认的结帐记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // Same single-transaction pattern as updateEntity, passing the dataset to the DAO's
            // delete.
            EntityDAO.His.Common.ReckonAccountsDAO dao;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Read-only lookup of one key with no transaction. The result is evaluated before finally
        /// closes the connection, so the caller gets a filled DataSet.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Overload taking the key values in an ArrayList, with the same open, query and close
        /// steps.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询当前操作员和结帐类型的最后一次结帐时间
        /// </summary>
        /// <param name="operatorid">操作员ID</param>
        /// <param name="settletype">结帐类型</param>
        /// <returns></returns>
        public string FindLastTime(string operatorid, string settletype)
        {
            // Returns the DAO's string as is; no conversion to DateTime is done here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.FindLastTime(operatorid, settletype);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 得到日结次日的结帐时点
        /// </summary>
        /// <param name="settleType"></param>
        /// <returns></returns>
        private DateTime GetSettleTime(string settleType)
        {
            // Joins today's date with the configured settle time of day for the type and parses
            // the text. Any type other than the inpatient string uses the outpatient setting. A
            // setting of 17:30 gives today at 17:30; an unparseable setting makes
            // Convert.ToDateTime throw.
            DateTime time;
            if (settleType == "住院")
                time = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd") + " " + SystemInfo.SystemConfigs["住院结帐时间"].DefaultValue);
            else
                time = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd") + " " + SystemInfo.SystemConfigs["门诊结帐时间"].DefaultValue);

            return time;
        }

        /// <summary>
        /// 得到两天后结帐时点
        /// </summary>
        /// <param name="settleType"></param>
        /// <returns></returns>
        private DateTime GetTwoSettleTime(string settleType)
        {
            // Same text build as GetSettleTime, then moved one day later: a 17:30 setting gives
            // tomorrow at 17:30.
            DateTime time;
            if (settleType == "住院")
                time = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd") + " " + SystemInfo.SystemConfigs["住院结帐时间"].DefaultValue);
            else
                time = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd") + " " + SystemInfo.SystemConfigs["门诊结帐时间"].DefaultValue);

            return time.AddDays(1);
        }


        /// <summary>
        /// 门诊窗口是否可以自动日结
        /// </summary>
        /// <param name="settleOperator"></param>
        /// <returns></returns>
        public bool CanSysLockAccountOfClinic(string settleOperator)
        {
            // Passes today's outpatient settle time to the DAO's CanSysLockAccount and returns its
            // answer unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.CanSysLockAccount(GetSettleTime("门诊"), settleOperator, "门诊");
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 住院窗口是否可以自动日结
        /// </summary>
        /// <param name="settleOperator"></param>
        /// <returns></returns>
        public bool CanSysLockAccountOfInpatient(string settleOperator)
        {
            // Inpatient counterpart, using the inpatient settle-time setting.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.CanSysLockAccount(GetSettleTime("住院"), settleOperator, "住院");
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 门诊是否已日结
        /// </summary>
        /// <param name="strOperator"></param>
        /// <returns></returns>
        public bool QueryLockAccountStateOfClinic(string strOperator)
        {
            // Returns CanLockAccount at today's outpatient settle time. insertEntity uses the same
            // test to skip operators in mode 2 or to push their end time a day later in mode 1.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.CanLockAccount(GetSettleTime("门诊"), strOperator, "门诊");
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 住院是否已日结
        /// </summary>
        /// <param name="strOperator"></param>
        /// <returns></returns>
        public bool QueryLockAccountStateOfInpatient(string strOperator)
        {
            // Inpatient counterpart of the check above, at today's inpatient settle time.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.CanLockAccount(GetSettleTime("住院"), strOperator, "住院");
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 日结后，能否进行门诊收费、调价、退费等操作
        /// </summary>
        /// <param name="strOperator"></param>
        /// <returns></returns>
        public bool CanChargeAccountOfClinic(string strOperator)
        {
            // Asks the DAO whether outpatient charging is allowed for the operator; no time is
            // passed.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.CanChargeAccount(strOperator, "门诊");
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 日结后，能否进行门诊收费、调价、退费等操作，考虑日结可能有多人日结情况
        /// </summary>
        /// <param name="strOperator"></param>
        /// <param name="strOperatorTime"></param>
        /// <returns></returns>
        public bool CanChargeAccountOfClinic(string strOperator, string strOperatorTime)
        {
            // Overload that also passes the caller's time string to the DAO unparsed.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.CanChargeAccount(strOperator, strOperatorTime, "门诊");
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
       

        /// <summary>
        /// 自动日结后，能否进行住院收费、调价、退费等操作
        /// </summary>
        /// <param name="strOperator"></param>
        /// <returns></returns>
        public bool CanChargeAccountOfInpatient(string strOperator)
        {
            // Inpatient counterpart of the one-argument charging check.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.CanChargeAccount(strOperator, "住院");
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取还未日结的时间点
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet GetChargeAccount(string operatorID, string Settletype)
        {
            // Passes the operator and settle type straight to the DAO and returns its DataSet.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.GetChargeAccount(operatorID, Settletype);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据天数、settletype得到结帐时间列表；用于日结报表
        /// </summary>
        /// <param name="Days"></param>
        /// <param name="Settletype"></param>
        /// <returns></returns>
        public DataSet FindAllSettleDate(string Days, string Settletype)
        {
            // Days is parsed as an integer and subtracted from today at midnight, so "7" gives the
            // date seven days back at 00:00. A non-numeric string throws and is rethrown as
            // LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.FindAllSettleDate(System.DateTime.Today.AddDays(-System.Convert.ToInt32(Days)), Settletype);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 得到operator、settletype得到结帐时间列表，用于日结报表
        /// </summary>
        /// <param name="operatorid"></param>
        /// <param name="settletype"></param>
        /// <returns></returns>
        public DataSet FindAllSettle(string operatorid, string settletype)
        {
            // Passes the operator and settle type to the DAO without any date bound.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.FindAllSettle(operatorid, settletype);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询当前操作员的上次日结结束日期
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="settletype"></param>
        /// <returns></returns>
        public string GetOneAccountTime(string operatorID, string settletype)
        {
            // Public form of the lookup that insertEntity uses when an operator has no latest
            // settlement time; a null result is returned unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO dao = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                return dao.GetOneAccountTime(operatorID, settletype);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
