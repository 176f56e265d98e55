/*
 * Settles outpatient charges in batches and reprints their invoices. ClinicUnifiedBalance walks
 * the detail rows by DIAGNOSEID and gives each group invoice numbers from MaxOrder. It writes
 * those numbers through the detail and registration DAOs, inserts one balance row per invoice and
 * records a matching negative entry through CardSavingRules, committing each group in its own
 * transaction. UnifiedInvoiceReplay swaps selected old invoices for new numbers inside one
 * transaction and lays their rows out for printing through BuildInvoiceBySummary or the other
 * builders it calls, whose tables hold n fee slots per printed row. Every public method wraps any
 * failure in LogonException and closes its connection in finally.
 */
using System;
using System.Data;
using System.Collections;
using System.Configuration.Assemblies;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using Sylatro.Framework;
using Sylatro.Framework.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Common;
using EntityDAO.His.Clinic;
using EntityDAO.His.Register;
using EntityData.His.Clinic;
using EntityData.His.Common;

namespace BusinessRules.His.Clinic
{
    public partial class DetailAccountRules
    {
        /// <summary>
        /// 门诊统一结算
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <param name="operatorID"></param>
        /// <param name="balanceTime"></param>
        public void ClinicUnifiedBalance(DataSet detailAccountData, string operatorID, DateTime balanceTime)
        {
            // One connection serves every group, but the SingleTransaction is begun and committed
            // once per DIAGNOSEID inside the loop. A failure therefore rolls back only the group
            // in progress, and groups finished earlier stay committed.
            IDataAccess dataAccessSave = DataAccessFactory.instance.CreateDataAccess();
            dataAccessSave.Open();
            SingleTransaction trans = new SingleTransaction(dataAccessSave);
            try
            {
                // balanceTime, not the clock, stamps every update, balance row and card entry, and
                // it is the time compared with the operator's closing time for each group.
                DateTime currentTime = balanceTime;

                // n is how many fee groups share one invoice number; zero selects the branch that
                // puts every clinic row of a diagnosis on a single number. A non-numeric setting
                // makes Convert.ToInt32 throw here, before any group is begun, and the catch wraps
                // it.
                int n = Convert.ToInt32(SystemInfo.SystemConfigs["门诊发票一票几费"].DefaultValue);
                string ifPrintFeeInvoiceDetail = SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;//门诊发票是否打印收费项目明细
                string ifPrintDrugInvoiceDetail = SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;//门诊发票是否打印药品明细
                // With no detail printing, "0" groups rows by summary and sick type and "1" also
                // by office; any other value leaves each row on its own pass.
                string noInvoicePerson = SystemInfo.SystemConfigs["门诊个人结算发票分票方式"].DefaultValue;

                // temp counts the fee groups placed on the current invoice number; pieceBegin is
                // passed by ref to MaxOrder.GetMaxInvoiceID on every draw. Both, and invoiceID,
                // are reset at the start of each group.
                int temp = 0;
                int pieceBegin = 0;
                string invoiceID = string.Empty;

                // arrDiagnoseid holds diagnoses already settled in this call. The whole group is
                // handled on its first row, and later rows of the same DIAGNOSEID are skipped.
                ArrayList arrDiagnoseid = new ArrayList();
                foreach (DataRow row in detailAccountData.Tables[0].Rows)
                {
                    if (arrDiagnoseid.IndexOf(row["DIAGNOSEID"].ToString().Trim()) >= 0)
                    {
                        continue;
                    }
                    // Begin comes after the duplicate check, so a skipped row never opens a
                    // transaction.
                    trans.Begin();

                    temp = 0;
                    pieceBegin = 0;
                    invoiceID = string.Empty; //保存最大发票号

                    ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccessSave);
                    // The closing check runs per group inside its transaction. If the operator's
                    // last outpatient closing ends after balanceTime, the group is rejected and
                    // the exception ends the whole call, leaving earlier groups committed.
                    DateTime edateTime = reckonAccountsTimeDAO.GetEndTime(operatorID, "门诊");
                    if (edateTime > currentTime)
                    {
                        throw new Exception("该时间段已经结帐，不能进行统一结算业务，请重试!");
                    }

                    if (n != 0)//如果一票几费为零，则门诊发票为一张一张打印
                    {

                        // The first number is drawn only when the group has clinic rows
                        // (CLINICMARK = 1); otherwise invoiceID stays empty.
                        if (detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "' AND CLINICMARK = 1").Length > 0)//如果该病种有门诊账本
                        {
                            invoiceID = MaxOrder.GetMaxInvoiceID(dataAccessSave, operatorID, "门诊发票", false, ref pieceBegin);
                        }
                        // Select returns a fixed array, but PITCHON is read live below. Rows
                        // already claimed by an earlier grouping pass are still in the array and
                        // are skipped by that check.
                        foreach (DataRow rowInvoice in detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "' AND CLINICMARK = 1"))
                        {
                            DataRow drCurrent = rowInvoice;
                            string summary = drCurrent["SUMMARY"].ToString();//摘要
                            string office = drCurrent["OFFICE"].ToString();//科室
                            string sicktype = drCurrent["SICKTYPEID"].ToString();//病种
                            if (Convert.ToBoolean(drCurrent["PITCHON"]) == false)
                            {
                                string oldInvoice = drCurrent["INVOICEID"].ToString();//以前的旧发票号
                                // temp reaches n only after n fee groups have used the current
                                // number. With n = 2 and groups A, B, C: A and B take X as temp
                                // goes 0 to 2, then C finds temp == 2, draws Y, resets temp and
                                // takes Y.
                                if (temp == n)//如果一票几费的费用达到零界点就更改发票号
                                {
                                    invoiceID = MaxOrder.GetMaxInvoiceID(dataAccessSave, operatorID, "门诊发票", false, ref pieceBegin); //取得下一张发票号
                                    temp = 0;
                                }
                                // Setting PITCHON marks the row settled in memory. These edits
                                // stay in the caller's DataSet even if the database work is later
                                // rolled back.
                                drCurrent.BeginEdit();
                                drCurrent["INVOICEID"] = invoiceID;
                                drCurrent["PITCHON"] = true;
                                drCurrent.EndEdit();
                                // Without detail printing, unclaimed rows that share this row's
                                // summary and sick type (and office when the split setting is "1")
                                // join the same invoice and count as one fee group.
                                if (ifPrintFeeInvoiceDetail != "1" && ifPrintDrugInvoiceDetail != "1")  //若发票没有打印细表则统一用处方做发票号
                                {
                                    if (noInvoicePerson == "0")//按摘要统一结算
                                    {
                                        foreach (DataRow groupRow in detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "'" + " AND SUMMARY = '" + summary + "' AND SICKTYPEID = '" + sicktype + "' AND PITCHON = false AND CLINICMARK = 1"))
                                        {
                                            groupRow.BeginEdit();
                                            groupRow["INVOICEID"] = invoiceID;
                                            groupRow["PITCHON"] = true;
                                            groupRow.EndEdit();
                                        }
                                    }
                                    if (noInvoicePerson == "1")//按科室结算
                                    {
                                        foreach (DataRow groupRow in detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "'" + " AND SUMMARY = '" + summary + "' AND OFFICE = '" + office + "' AND SICKTYPEID = '" + sicktype + "' AND PITCHON = false AND CLINICMARK = 1"))
                                        {
                                            groupRow.BeginEdit();
                                            groupRow["INVOICEID"] = invoiceID;
                                            groupRow["PITCHON"] = true;
                                            groupRow.EndEdit();
                                        }
                                    }
                                }
                                else//若发票打印有打印细表则按发票号做发票号
                                {
                                    // With detail printing, unclaimed rows that shared this row's
                                    // old INVOICEID move together to the new number, so a former
                                    // invoice stays one fee group.
                                    foreach (DataRow groupRow in detailAccountData.Tables[0].Select("INVOICEID = '" + oldInvoice + "' " + "AND PITCHON = false AND CLINICMARK = 1"))
                                    {
                                        groupRow.BeginEdit();
                                        groupRow["INVOICEID"] = invoiceID;
                                        groupRow["PITCHON"] = true;
                                        groupRow.EndEdit();
                                    }
                                }
                                // temp rises once per grouping pass, not once per row, so n limits
                                // groups rather than rows.
                                temp++;
                            }
                        }

                    }
                    else //如果一票几费为零，则门诊发票为一个病种打印一张
                    {
                        // In this branch one number covers every unclaimed clinic row of the
                        // diagnosis, whatever its summary or office.
                        if (detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "' AND CLINICMARK = 1").Length > 0)//如果该病种有门诊账本
                        {
                            invoiceID = MaxOrder.GetMaxInvoiceID(dataAccessSave, operatorID, "门诊发票", false, ref pieceBegin); //取得下一张发票号
                        }
                        foreach (DataRow rowInvoice in detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "' AND CLINICMARK = 1"))
                        {
                            DataRow drCurrent = rowInvoice;
                            if (Convert.ToBoolean(drCurrent["PITCHON"]) == false)
                            {
                                drCurrent.BeginEdit();
                                drCurrent["INVOICEID"] = invoiceID;
                                drCurrent["PITCHON"] = true;
                                drCurrent.EndEdit();
                            }
                        }
                    }

                    // Rows with CLINICMARK = 2 each draw their own invoice number. They are not
                    // grouped, and PITCHON is not set on them.
                    if (detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "' AND CLINICMARK = 2").Length > 0)
                    {
                        foreach (DataRow rowIns in detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "' AND CLINICMARK = 2"))
                        {
                            DataRow drCurrent = rowIns;

                            // pieceBegin is reset before each draw, as it is at the start of each
                            // group.
                            pieceBegin = 0;
                            invoiceID = string.Empty;

                            invoiceID = MaxOrder.GetMaxInvoiceID(dataAccessSave, operatorID, "门诊发票", false, ref pieceBegin);
                            drCurrent["INVOICEID"] = invoiceID;
                        }
                    }

                    // Clone copies the schema only. The clone then collects the group's rows as
                    // each database update succeeds, so the balance totals cover only the rows
                    // that were updated.
                    DataSet dsMedicaleCareDetail = detailAccountData.Clone();
                    DetailAccountDAO detailAccountFind = new DetailAccountDAO(dataAccessSave);
                    foreach (DataRow drMedicaleCare in detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "' AND CLINICMARK = 1"))
                    {
                        DataRow drDetail = drMedicaleCare;

                        // The new invoice number, mode 2, operator, time and sick type go to the
                        // DAO. A result of zero or less means no row was updated; it is reported
                        // as already settled and the group is rolled back.
                        int res = detailAccountFind.UpdateInvoiceByDetailID(drDetail["DETAILACCOUNTID"].ToString().Trim(), drDetail["INVOICEID"].ToString().Trim(), 2, operatorID, currentTime, drDetail["SICKTYPEID"].ToString().Trim());
                        if (res <= 0)
                        {
                            throw new LogonException("明细账号: " + drDetail["DETAILACCOUNTID"].ToString().Trim() + " 已结算，请重新查询!");
                        }
                        dsMedicaleCareDetail.Tables[0].ImportRow(drDetail);
                    }

                    //结算非医保
                    RegisterInfoDAO registerInfoFind = new RegisterInfoDAO(dataAccessSave);
                    foreach (DataRow drGeneral in detailAccountData.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "' AND CLINICMARK = 2"))
                    {
                        DataRow drDetail = drGeneral;

                        // The same check for CLINICMARK = 2 rows, which are written through
                        // RegisterInfoDAO without a sick type.
                        int res = registerInfoFind.UpdateInvoiceByDetailID(drDetail["DETAILACCOUNTID"].ToString().Trim(), drDetail["INVOICEID"].ToString().Trim(), 2, operatorID, currentTime);
                        if (res <= 0)
                        {
                            throw new LogonException("明细账号: " + drDetail["DETAILACCOUNTID"].ToString().Trim() + " 已结算，请重新查询!");
                        }
                        dsMedicaleCareDetail.Tables[0].ImportRow(drDetail);
                    }

                    ClinicBalanceData clinicBalanceData = new ClinicBalanceData();
                    // arrInvoiceNewAdd keeps the balance table to one row per distinct invoice
                    // number in the group.
                    ArrayList arrInvoiceNewAdd = new ArrayList();        //判断新插入的发票号
                    foreach (DataRow drDetail in dsMedicaleCareDetail.Tables[0].Select("DIAGNOSEID = '" + row["DIAGNOSEID"].ToString().Trim() + "'"))
                    {
                        DataRow drDetailAccount = drDetail;
                        if (arrInvoiceNewAdd.IndexOf(drDetailAccount["INVOICEID"].ToString().Trim()) >= 0)
                        {
                            continue;
                        }
                        // The amount is the SELFMONEY total of this diagnosis's rows on this
                        // invoice. For example, rows of 12.5 and 7.5 on invoice X give one balance
                        // row of 20. If every SELFMONEY in that set is null, Compute yields DBNull
                        // and the conversion throws, rolling back the group.
                        decimal sumMoney = Convert.ToDecimal(dsMedicaleCareDetail.Tables[0].Compute("SUM(SELFMONEY)", "DIAGNOSEID = '" + drDetailAccount["DIAGNOSEID"].ToString().Trim() + "'" + " and INVOICEID = '" + drDetailAccount["INVOICEID"].ToString().Trim() + "'"));
                        DataRow nr = clinicBalanceData.Tables[0].NewRow();
                        nr["CLINICBALANCEID"] = "新增";
                        nr["DIAGNOSEID"] = drDetailAccount["DIAGNOSEID"].ToString().Trim();
                        nr["SICKTYPEID"] = drDetailAccount["SICKTYPEID"].ToString().Trim();
                        nr["INVOICEID"] = drDetailAccount["INVOICEID"].ToString().Trim();
                        // Every balance row gets the same payment mode, which the card step below
                        // filters on, so every row written here is deducted.
                        nr["BALANCEMODE"] = "预交金";
                        nr["MONEY"] = sumMoney;
                        nr["CANCELMARK"] = 0;
                        nr["OPERATORID"] = operatorID;
                        nr["OPERATEDATE"] = currentTime; ;
                        nr["ISSTOREDCARD"] = 1;
                        nr["REMARKS"] = "";
                        clinicBalanceData.Tables[0].Rows.Add(nr);
                        arrInvoiceNewAdd.Add(drDetailAccount["INVOICEID"].ToString().Trim());
                    }

                    // The balance rows are inserted on the shared connection with currentTime, so
                    // they commit or roll back with the group.
                    ClinicBalanceRules clinicBalanceRules = new ClinicBalanceRules();
                    //调用插入结算表方法
                    clinicBalanceRules.insertEntity(clinicBalanceData, dataAccessSave, currentTime);

                    CardClubManager.CardSavingRules cardSave = new CardClubManager.CardSavingRules();
                    // regArrClinicbalance limits card entries to one per DIAGNOSEID. All balance
                    // rows here come from one diagnosis, so at most one entry is written per
                    // group.
                    ArrayList regArrClinicbalance = new ArrayList();//判断统一结算后的预交金消费
                    foreach (DataRow drBalance in clinicBalanceData.Tables[0].Rows)
                    {
                        if (regArrClinicbalance.IndexOf(drBalance["DIAGNOSEID"].ToString().Trim()) >= 0)
                        {
                            continue;
                        }
                        if (clinicBalanceData.Tables[0].Select("DIAGNOSEID = '" + drBalance["DIAGNOSEID"].ToString().Trim() + "'" + " AND BALANCEMODE = '预交金'").Length > 0)
                        {
                            // The sum is negated to record a deduction: balance rows of 20 and 30
                            // give a single entry of -50.
                            decimal sumClinicMoney = Convert.ToDecimal(clinicBalanceData.Tables[0].Compute("SUM(MONEY)", "DIAGNOSEID = '" + drBalance["DIAGNOSEID"].ToString().Trim() + "'" + " AND BALANCEMODE = '预交金'"));
                            cardSave.InsertByBalance(dataAccessSave, drBalance["DIAGNOSEID"].ToString(), sumClinicMoney * (-1), "结算", operatorID, currentTime);
                        }
                        regArrClinicbalance.Add(drBalance["DIAGNOSEID"].ToString().Trim());
                    }

                    // The diagnosis is marked done and the group committed only after every write
                    // for it has succeeded.
                    arrDiagnoseid.Add(row["DIAGNOSEID"].ToString().Trim());
                    trans.Commit();
                }
            }
            catch (Exception e)
            {
                // Only the group begun last is rolled back. The exception, including the
                // LogonExceptions raised above, is wrapped again with the same message.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccessSave.Close();
            }
        }

        /// <summary>
        /// 按摘要显示发票内容
        /// </summary>
        /// <param name="detailAccountData"></param>
        /// <returns></returns>
        public DataSet BuildInvoiceBySummary(DataSet detailAccountData, int n)
        {
            string executeID = string.Empty;

            // This connection is opened only to look up office names; it is separate from any
            // caller's connection and transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            OfficeDAO officefind = new OfficeDAO(dataAccess);

            string execOffice = "";

            try
            {
                DataTable dtInvoice = new DataTable("BuildInvoice");
                DataColumn column;

                // Each of the n slots adds sixteen columns suffixed with its slot number, so n = 3
                // gives 48 slot columns plus the two account columns. n must be at least 1,
                // because a new print row always writes the slot-1 columns.
                for (int i = 1; i <= n; i++)
                {
                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "明细帐号" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "发票号" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "摘要" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "发票项目" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "支付方式" + i;
                    dtInvoice.Columns.Add(column);
                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "执行科室ID" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "执行科室" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.Double");
                    column.ColumnName = "金额" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.Double");
                    column.ColumnName = "自付金额" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "医师" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "就诊科室" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "划价号" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "窗口号" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "序号" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.Double");
                    column.ColumnName = "门诊发票工本费" + i;
                    dtInvoice.Columns.Add(column);

                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = "项目名称" + i;
                    dtInvoice.Columns.Add(column);
                }

                // Both account columns default to 0, and the merge code treats the text "0" as not
                // yet filled.
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Double");
                column.ColumnName = "账户";
                column.DefaultValue = 0;
                dtInvoice.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Double");
                column.ColumnName = "账户余额";
                column.DefaultValue = 0;
                dtInvoice.Columns.Add(column);

                DataRow newRow;

                // Unless this setting is "1", rows with a CANCELMARK other than "0" are left out
                // of the printout.
                string printInvoice = SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();

                // temp is the slot an item goes to. On a print row that already exists it is
                // counted again from that row's first empty slot.
                int temp = 1;
                bool printmark;
                string excecofficeid, summary, invoice, detailid, ecipenum, oldorderid;
                // An empty filter takes every row, and sorting by INVOICEID keeps each invoice's
                // rows together as the slots fill.
                foreach (DataRow currentRow in detailAccountData.Tables[0].Select("", "INVOICEID"))
                {
                    if (printInvoice != "1" && currentRow["CANCELMARK"].ToString().Trim() != "0")
                    {
                        continue;
                    }

                    printmark = false;
                    excecofficeid = currentRow["EXECOFFICEID"].ToString().Trim();    //执行科室
                    summary = currentRow["SUMMARY"].ToString().Trim();          //摘要
                    invoice = currentRow["INVOICEID"].ToString().Trim();            //发票收据号
                    detailid = currentRow["DETAILACCOUNTID"].ToString().Trim();     //明细账号
                    ecipenum = currentRow["ECIPENUM"].ToString().Trim();            //划价号
                    oldorderid = currentRow["OLDORDERID"].ToString().Trim();        //序号

                    // The office lookup takes Rows[0]. An EXECOFFICEID with no office row throws,
                    // and the exception is wrapped below.
                    execOffice = ((DataSet)officefind.FindByPrimaryKey(currentRow["EXECOFFICEID"])).Tables[0].Rows[0]["OFFICE"].ToString().Trim();

                    foreach (DataRow rowInvoice in dtInvoice.Rows)//发票号合并
                    {
                        // Only slot 1's invoice is compared. Items join a print row only when slot
                        // 1 matches, so every filled slot of a row carries the same invoice.
                        if (rowInvoice["发票号1"].ToString() == invoice)
                        {
                            // An item whose summary is already in a slot adds its MONEY and
                            // SELFMONEY there. With n = 3 and invoice X holding summaries A, B, A,
                            // C, D, the slots end as A (both amounts summed), B and C, and D opens
                            // a second print row for X.
                            for (int i = 1; i <= n; i++) //摘要合并
                            {
                                if (rowInvoice["摘要" + i].ToString().Trim() == summary)
                                {
                                    rowInvoice["金额" + i] = Convert.ToDouble(rowInvoice["金额" + i]) + Convert.ToDouble(currentRow["MONEY"]);
                                    rowInvoice["自付金额" + i] = Convert.ToDouble(rowInvoice["自付金额" + i]) + Convert.ToDouble(currentRow["SELFMONEY"]);
                                    // The account fields are set by the first item on the row
                                    // while they still read "0", then kept.
                                    if (rowInvoice["账户"].ToString().Trim() == "0")
                                    {
                                        rowInvoice["账户"] = currentRow["ACCOUNTDEFRAY"];
                                        rowInvoice["账户余额"] = currentRow["ACCOUNTBALANCE"];
                                    }
                                    printmark = true;
                                    break;
                                }
                            }
                            // When no slot shares the summary, the item takes the first slot whose
                            // invoice number is null. A full row leaves printmark false, so later
                            // print rows of the same invoice are tried, and failing those a new
                            // row is started.
                            if (printmark == false)
                            {
                                temp = 1;
                                while (temp <= n && !rowInvoice.IsNull("发票号" + temp))
                                {
                                    temp++;
                                }
                                if (temp <= n)
                                {
                                    rowInvoice.BeginEdit();
                                    rowInvoice["明细帐号" + temp] = currentRow["DETAILACCOUNTID"];
                                    rowInvoice["发票号" + temp] = currentRow["INVOICEID"].ToString().Trim();
                                    rowInvoice["摘要" + temp] = currentRow["SUMMARY"];
                                    rowInvoice["发票项目" + temp] = currentRow["INVOICEITEM"];
                                    rowInvoice["支付方式" + temp] = currentRow["BALANCEMODE"];
                                    rowInvoice["执行科室ID" + temp] = currentRow["EXECOFFICEID"];
                                    rowInvoice["执行科室" + temp] = execOffice;
                                    rowInvoice["金额" + temp] = currentRow["MONEY"];
                                    rowInvoice["就诊科室" + temp] = currentRow["REGISTEROFFICEID"];
                                    rowInvoice["医师" + temp] = currentRow["DOCTORID"];
                                    rowInvoice["自付金额" + temp] = currentRow["SELFMONEY"];
                                    rowInvoice["划价号" + temp] = currentRow["ECIPENUM"];
                                    rowInvoice["窗口号" + temp] = currentRow["WINDOWID"];
                                    rowInvoice["门诊发票工本费" + temp] = currentRow["BILLFEE"];
                                    rowInvoice["序号" + temp] = currentRow["OLDORDERID"];
                                    // An empty UNITENAME falls back to the summary as the item
                                    // name.
                                    if (currentRow["UNITENAME"].ToString() != string.Empty)
                                    {
                                        rowInvoice["项目名称" + temp] = currentRow["UNITENAME"];
                                    }
                                    else
                                    {
                                        rowInvoice["项目名称" + temp] = currentRow["SUMMARY"];
                                    }
                                    if (rowInvoice["账户"].ToString().Trim() == "0")
                                    {
                                        rowInvoice["账户"] = currentRow["ACCOUNTDEFRAY"];
                                        rowInvoice["账户余额"] = currentRow["ACCOUNTBALANCE"];
                                    }
                                    rowInvoice.EndEdit();
                                    printmark = true;
                                }
                            }
                        }
                    }

                    // An item that matched no summary and found no free slot starts a fresh print
                    // row in slot 1. Later items of the same invoice can then merge into it.
                    if (printmark == false)//值没有被合并过
                    {
                        temp = 1;
                        newRow = dtInvoice.NewRow();
                        newRow["明细帐号" + temp] = currentRow["DETAILACCOUNTID"];
                        newRow["发票号" + temp] = currentRow["INVOICEID"].ToString().Trim();
                        newRow["摘要" + temp] = currentRow["SUMMARY"];
                        newRow["发票项目" + temp] = currentRow["INVOICEITEM"];
                        newRow["支付方式" + temp] = currentRow["BALANCEMODE"];
                        newRow["执行科室ID" + temp] = currentRow["EXECOFFICEID"];
                        newRow["执行科室" + temp] = execOffice;
                        newRow["金额" + temp] = currentRow["MONEY"];
                        newRow["就诊科室" + temp] = currentRow["REGISTEROFFICEID"];
                        newRow["医师" + temp] = currentRow["DOCTORID"];
                        newRow["自付金额" + temp] = currentRow["SELFMONEY"];
                        newRow["划价号" + temp] = currentRow["ECIPENUM"];
                        newRow["窗口号" + temp] = currentRow["WINDOWID"];
                        newRow["门诊发票工本费" + temp] = currentRow["BILLFEE"];
                        newRow["序号" + temp] = currentRow["OLDORDERID"];
                        if (currentRow["UNITENAME"].ToString() != string.Empty)
                        {
                            newRow["项目名称" + temp] = currentRow["UNITENAME"];
                        }
                        else
                        {
                            newRow["项目名称" + temp] = currentRow["SUMMARY"];
                        }
                        // A new row takes its account values directly, overwriting the default 0.
                        newRow["账户"] = currentRow["ACCOUNTDEFRAY"];
                        newRow["账户余额"] = currentRow["ACCOUNTBALANCE"];
                        dtInvoice.Rows.Add(newRow);
                    }
                }

                // The table is returned inside a new DataSet, and the office connection is closed
                // in finally.
                DataSet invoiceData = new DataSet();
                invoiceData.Tables.Add(dtInvoice);
                return invoiceData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询申请单病人信息
        /// </summary>
        /// <param name="operateDate">操作时间</param>
        /// <param name="strOperator">操作人</param>
        /// <returns></returns>
        public DataSet QueryApplyPatientInfo(DateTime operateDate, string strOperator, string DiagnoseID)
        {
            // The arguments reach DetailAccountDAO.QueryApplyPatientInfo unchanged, and its
            // DataSet is returned as is.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DetailAccountDAO findDetailByReceipt = new DetailAccountDAO(dataAccess);
                return findDetailByReceipt.QueryApplyPatientInfo(operateDate, strOperator,DiagnoseID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 发票补打
        /// </summary>
        /// <param name="detailInvoice"></param>
        /// <returns></returns>
        public DataSet UnifiedInvoiceReplay(DataSet detailInvoice, string OperatorID,int n)
        {
            // pieceBegin is shared by ref across every draw in this call and is not reset between
            // invoices.
            int pieceBegin = 0;

            DataSet invoice;
            DataSet invoiceData = null;

            // The clock time stamps every record here and is checked against the closing time
            // once, before any invoice is handled.
            DateTime currentTime = DateTime.Now;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // One transaction covers every selected invoice. Any failure undoes all new numbers,
            // invoice-use records and reprint marks from the call.
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                string ifPrintFeeInvoiceDetail = SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;//门诊发票是否打印收费项目明细
                string ifPrintDrugInvoiceDetail = SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;//门诊发票是否打印药品明细
                string noInvoicePerson = SystemInfo.SystemConfigs["门诊个人结算发票分票方式"].DefaultValue;

                DetailAccountData detailAccountData = new DetailAccountData();
                DetailAccountDAO detailAccountFind = new DetailAccountDAO(dataAccess);

                EcipeMedicineData medicineData = new EcipeMedicineData();
                EcipeMedicineDAO medicineFind = new EcipeMedicineDAO(dataAccess);

                InvoiceUseDetailDAO invoiceDetailinsert = new InvoiceUseDetailDAO(dataAccess);

                RegisterInfoDAO insFind = new RegisterInfoDAO(dataAccess);

                // arrInvoiceNum makes an invoice that spans several rows get reprinted only once.
                ArrayList arrInvoiceNum = new ArrayList();
                //检查是否已经结帐

                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                DateTime edateTime = reckonAccountsTimeDAO.GetEndTime(OperatorID, "门诊");
                if (edateTime > currentTime)
                {
                    throw new Exception("该时间段已经结帐，不能进行统一结算发票补打，请重试!");
                }

                foreach (DataRow row in detailInvoice.Tables[0].Rows)
                {
                    // Only rows whose ISSELECT is true are reprinted.
                    if (Convert.ToBoolean(row["ISSELECT"]) != true)
                    {
                        continue;
                    }

                    if (arrInvoiceNum.IndexOf(row["INVOICEID"].ToString().Trim()) >= 0)
                    {
                        continue;
                    }

                    invoice = new DataSet();
                    // The new number is drawn and the old-to-new pair is recorded with
                    // INVOICESTATE 4 before the rows are looked up. If no rows are found, the
                    // throw further down rolls this back.
                    string invoiceID = MaxOrder.GetMaxInvoiceID(dataAccess, OperatorID, "门诊发票", false, ref pieceBegin);//获得最大票据号

                    InvoiceUseDetailData invoiceUseDetailData = new InvoiceUseDetailData();
                    DataRow nr = invoiceUseDetailData.Tables[0].NewRow();
                    nr["ID"] = new MaxSerialNo().GetMaxSerialNo("InvoiceUseDetail");
                    nr["CURRENTINVOICE"] = invoiceID;
                    nr["OLDINVOICE"] = row["INVOICEID"].ToString().Trim();
                    nr["INVOICESTATE"] = 4;
                    nr["OPERATORID"] = OperatorID;
                    nr["OPERATEDATE"] = currentTime;
                    nr["INVOICETYPE"] = "门诊发票";
                    invoiceUseDetailData.Tables[0].Rows.Add(nr);
                    invoiceDetailinsert.insertEntity(invoiceUseDetailData);

                    if (row["CLINICMARK"].ToString().Trim() == "1")//门诊结算信息
                    {
                        detailAccountData = detailAccountFind.QueryDetailAccountByInvoice(row["INVOICEID"].ToString().Trim());
                        if (detailAccountData.Tables[0].Rows.Count > 0)
                        {
                            // An empty detail ID, the old invoice and mode 3 are passed. A result
                            // of zero or less is reported as already reprinted.
                            int updateMark = detailAccountFind.UpdateInvoiceByDetailID("", row["INVOICEID"].ToString().Trim(), 3, OperatorID, currentTime, "");
                            if (updateMark <= 0)
                            {
                                throw new LogonException("发票号: " + row["INVOICEID"].ToString().Trim() + " 已重打,请重新查询!");
                            }
                            // Both the detail records and the balance records get the new number
                            // linked to the old one.
                            detailAccountFind.SetRepeatInvoice(invoiceID, row["INVOICEID"].ToString().Trim());

                            ClinicBalanceDAO balanceInsert = new ClinicBalanceDAO(dataAccess);
                            balanceInsert.SetRepeatInvoice(invoiceID, row["INVOICEID"].ToString().Trim());

                            // These in-memory edits shape the printout only: new invoice, OVERTYPE
                            // 1 and OLDORDERID 0. They are not written back here.
                            foreach (DataRow dr in detailAccountData.Tables[0].Rows)
                            {
                                dr.BeginEdit();
                                dr["OVERTYPE"] = 1;
                                dr["INVOICEID"] = invoiceID;
                                dr["OLDORDERID"] = 0;
                                dr.EndEdit();
                            }

                            // n and the split setting pick the layout. When n is not zero and the
                            // setting is neither "0" nor "1", invoice stays an empty DataSet.
                            if (n != 0)
                            {
                                if (noInvoicePerson == "0")
                                {
                                    invoice = BuildInvoiceBySummary(detailAccountData, n);//按摘要
                                }
                                if (noInvoicePerson == "1")
                                {
                                    invoice = BuildInvoiceBySingleBalance(detailAccountData, n);//单笔发票
                                }
                            }
                            else
                            {
                                if (n == 0)
                                {
                                    invoice = BuildInvoice(detailAccountData);
                                }
                            }
                        }
                    }//结算信息结束
                    else
                    {
                        // Rows with any other mark are found among the registration records by
                        // their old invoice and go through the same steps.
                        DataSet regDetailData = insFind.FindRegDetailByInvoiceID(row["INVOICEID"].ToString().Trim());

                        if (regDetailData.Tables[0].Rows.Count > 0)
                        {
                            int updateMark = insFind.UpdateInvoiceByDetailID("", row["INVOICEID"].ToString().Trim(), 3, OperatorID, currentTime);
                            if (updateMark <= 0)
                            {
                                throw new LogonException("发票号: " + row["INVOICEID"].ToString().Trim() + " 已重打,请重新查询!");
                            }
                            insFind.SetRepeatInvoice(invoiceID, row["INVOICEID"].ToString().Trim());

                            ClinicBalanceDAO balanceInsert = new ClinicBalanceDAO(dataAccess);
                            balanceInsert.SetRepeatInvoice(invoiceID, row["INVOICEID"].ToString().Trim());

                            foreach (DataRow dr in regDetailData.Tables[0].Rows)
                            {
                                dr.BeginEdit();
                                dr["INVOICEID"] = invoiceID;
                                dr.EndEdit();
                            }

                            if (n != 0)
                            {
                                if (noInvoicePerson == "0")
                                {
                                    invoice = BuildInvoiceBySummary(regDetailData, n);
                                }
                                if (noInvoicePerson == "1")
                                {
                                    invoice = BuildInvoiceBySingleBalance(regDetailData, n);
                                }
                            }
                            else
                            {
                                if (n == 0)
                                {
                                    invoice = BuildInvoice(regDetailData);
                                }
                            }
                        }
                    }

                    // An empty DataSet means no rows were found or no builder ran. The throw rolls
                    // back the whole call, including invoices reprinted earlier in it.
                    if (invoice.Tables.Count == 0)
                    {
                        throw new LogonException("发票号: " + row["INVOICEID"].ToString().Trim() + " 已重打,请重新查询!");
                    }
                    if (invoiceData == null)//累加到返回的发票数据
                    {
                        // The first result's schema becomes the returned schema, and every
                        // result's rows are appended with ImportRow.
                        invoiceData = invoice.Clone();
                    }
                    foreach (DataRow dr in invoice.Tables[0].Rows)
                    {
                        invoiceData.Tables[0].ImportRow(dr);
                    }
                    arrInvoiceNum.Add(row["INVOICEID"].ToString().Trim());

                }
                trans.Commit();
                // If no row was selected, invoiceData is still null when returned.
                return invoiceData;
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 医保收入查询
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindMediCareIncome(string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // The time range passes as strings, unchanged, to
                // DetailAccountDAO.FindMediCareIncome.
                DetailAccountDAO findIncome = new DetailAccountDAO(dataAccess);
                return findIncome.FindMediCareIncome(startTime, endTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
