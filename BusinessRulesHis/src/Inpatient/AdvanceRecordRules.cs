/*
 * Runs the inpatient advance-payment operations, each opening its own data access connection,
 * working through the DAO classes and closing the connection in finally. Writes run inside a
 * SingleTransaction that is rolled back on any exception and rethrown as LogonException with the
 * same message. insertEntity numbers the new rows, inserts them, raises the patient totals, can
 * add deposit detail rows and draw from the outpatient card balance, and commits only when the
 * summed detail equals the stored total. updateEntity cancels modified rows by adding negating
 * rows and invoice-use records, crediting card payments back. AdvanceInvoiceRePrint cancels a
 * record and reissues it under a new receipt, and the remaining methods forward queries to the
 * DAO.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Common;
using EntityData.His.Inpatient;
using EntityData.His.Common;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// 预交金规则
    /// </summary>
    public class AdvanceRecordRules
    {
        /// <summary>
        /// Logger created once per instance in the constructor; only insertEntity writes to it,
        /// logging the closed-period case.
        /// </summary>
        private Sylatro.LoggingService.LogService log;

        /// <summary>
        /// 构造方法
        /// </summary>
        public AdvanceRecordRules()
        {
            log = Sylatro.LoggingService.LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// 增加预交金
        /// </summary>
        /// <param name="entityData">要添加预交金数据集</param>
        /// <param name="IfForegift">标识是否需新增押金</param>
        public string insertEntity(DataSet entityData, bool IfForegift)
        {
            string sAdvanceID = "";
            double dbMoney = 0.0;
            double dbAdvanceTotal = 0.0;
            // The round trip through a seconds-only string drops the fractional second, so
            // 10:15:30.742 becomes 10:15:30. The same value stamps every new row, the deposit
            // details and the card entry, and is compared with the settlement end time.
            DateTime operateDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // Read once per call; the value "1" switches on the card balance branch further down.
            string moneyInOne = SystemInfo.SystemConfigs["是否使用一卡通"].DefaultValue;    // 一卡通模式

            // The connection is opened before the transaction begins and is closed in finally
            // whether the call commits, rolls back or throws.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction dbTransaction = new SingleTransaction(dataAccess);
            dbTransaction.Begin();
            try
            {
                ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                // Precondition: Tables[0] has at least one row, because Rows[0] supplies
                // OPERATORID here and INHOSID, CURRENTINHOSMARK, PAYMODE and RECEIPTID later. The
                // end time is looked up for the first row's operator only.
                DateTime accountEndTime = reckonAccountsTimeDAO.GetEndTime(entityData.Tables[0].Rows[0]["OPERATORID"].ToString(), "住院");
                // A settlement end time later than the operation time means the period is already
                // closed, so nothing may be charged into it.
                if (accountEndTime > operateDate)
                {
                    //预交金操作时已经结账，退出
                    log.Info("accountEndTime=" + accountEndTime.ToString() + "|operatedateNow=" + operateDate);
                    log.Info("该时间段已经结帐，不能继续收费，请重试!");
                    // Thrown inside the try block, so the catch below rolls back the empty
                    // transaction and rewraps the message as LogonException.
                    throw new Exception("该时间段已经结帐，不能继续收费，请重试!");
                }

                // 申明一些对象
                dbMoney = 0.0;
                AdvanceRecordDAO advanceRecordDAO = new AdvanceRecordDAO(dataAccess);
                InHosRecordDAO inHosRecordDAO = new InHosRecordDAO(dataAccess);
                ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);

                //计算预交金额

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only Added rows get a new ID, receipt number and time stamp and count toward
                    // dbMoney; any other rows go to the DAO insert as they are.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The ID and receipt number are drawn per row on the open connection.
                        // sAdvanceID is overwritten on each pass, so the method returns the last
                        // added row's ID.
                        dr["ADVANCEID"] = InHosMaxSerialNo.GetMaxAdvanceID(dataAccess); //预交金编号
                        dr["RECEIPTID"] = InHosMaxSerialNo.GetCurInvoiceNo(dataAccess, "预交款发票", dr["OPERATORID"].ToString());
                        dr["OPERATEDATE"] = operateDate;
                        // Each PAYMONEY is rounded to two places before it is summed. For example,
                        // 100.004 and 50.006 become 100.00 and 50.01, so dbMoney is 150.01.
                        dbMoney += Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDouble(dr["PAYMONEY"]), 2);  //应缴预交金
                        sAdvanceID = dr["ADVANCEID"].ToString();
                    }
                }

                decimal allowarrearage = new decimal(0);
                // The patient record is found from the first row's INHOSID and CURRENTINHOSMARK,
                // and its first row is assumed present. It supplies FEETYPEID, INHOSTIMES and
                // DIAGNOSEID for the steps below.
                DataSet inHosPatient = inHosRecordDAO.FindInHosInfoByInHosID(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]));
                // The allowed arrears amount comes from the charge kind of the patient's fee type
                // and is read before any total changes.
                allowarrearage = chargekindDAO.FindAllowarrearageByChargeKindID(inHosPatient.Tables[0].Rows[0]["FEETYPEID"].ToString());

                //插入数据
                advanceRecordDAO.insertEntity(entityData);

                // Patient totals change only for a positive sum. With no Added rows, or only zero
                // amounts, the rows are still inserted but neither update runs.
                if (dbMoney > 0)
                {
                    // The rounded sum is passed in its string form to update the patient's advance
                    // total.
                    advanceRecordDAO.UpdateBrda(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), dbMoney.ToString());

                    // Unlike updateEntity, the arrears limit is updated here by a separate call,
                    // using the same rounded sum converted to decimal.
                    inHosRecordDAO.UpdateAllowarrearage(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]), allowarrearage, Convert.ToDecimal(dbMoney));
                }

                //注释：是否需要新增押金
                double dbMoney2 = 0.0;
                // When deposits are requested, one detail row is built for each row
                // ForegiftRecordDAO.FindAll returns, copying its item ID and amount onto this
                // patient and admission.
                if (IfForegift)
                {
                    ForegiftRecordDAO foregiftRecordDAO = new ForegiftRecordDAO(dataAccess);
                    ForegiftRecordData foregiftRecordData = new ForegiftRecordData();
                    ForegiftDetailData foregiftDetailData = new ForegiftDetailData();
                    ForegiftDetailDAO foregiftDetailDAO = new ForegiftDetailDAO(dataAccess);

                    foregiftRecordData = (ForegiftRecordData)foregiftRecordDAO.FindAll();

                    foreach (DataRow dr in foregiftRecordData.Tables[0].Rows)
                    {
                        DataRow newRow = foregiftDetailData.Tables[0].NewRow();
                        newRow["INHOSID"] = entityData.Tables[0].Rows[0]["INHOSID"].ToString();
                        // INHOSTIMES and CURRENTINHOSMARK come from the patient record read
                        // earlier, not from the caller's rows.
                        newRow["INHOSTIMES"] = inHosPatient.Tables[0].Rows[0]["INHOSTIMES"].ToString();
                        newRow["FOREGIFTITEMID"] = dr["FOREGIFTITEMID"];
                        newRow["MONEY"] = dr["MONEY"];
                        newRow["CANCELMARK"] = 0;
                        newRow["OPERATEDATE"] = operateDate;
                        newRow["OPERATORID"] = entityData.Tables[0].Rows[0]["OPERATORID"];
                        newRow["CURRENTINHOSMARK"] = inHosPatient.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                        foregiftDetailData.Tables[0].Rows.Add(newRow);
                        // dbMoney2 totals the deposit amounts. It counts only toward the card
                        // deduction below and is not added to the advance total.
                        dbMoney2 += Convert.ToDouble(dr["MONEY"]);
                    }
                    // All deposit rows are inserted in one DAO call inside the same transaction,
                    // so a later failure removes them too.
                    foregiftDetailDAO.insertEntity(foregiftDetailData);
                }

                // The card branch runs only when card mode is "1" and the first row's trimmed
                // PAYMODE names the outpatient advance account.
                if (moneyInOne == "1")
                {
                    //一卡通: 修改门诊预交金余额
                    if (entityData.Tables[0].Rows[0]["PAYMODE"].ToString().Trim() == "门诊预交金")
                    {
                        BusinessRules.His.CardClubManager.CardAuthorizationRules rule = new BusinessRules.His.CardClubManager.CardAuthorizationRules();
                        decimal Balance = rule.FindCardBalance(inHosPatient.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim(), dataAccess);
                        // The card balance must cover the advance and the deposits together. For
                        // example, a balance of 500 against 400 advance plus 200 deposit (600)
                        // throws, and the rollback undoes the inserts above.
                        if (Convert.ToDouble(Balance) < dbMoney + dbMoney2)
                        {
                            throw new Exception("门诊预交金余额不足,操作不能继续!");
                        }
                        BusinessRules.His.CardClubManager.CardSavingRules rules = new BusinessRules.His.CardClubManager.CardSavingRules();
                        // The combined amount is written to the card as a negative entry, so 400 +
                        // 200 gives -600. It is tagged with the first row's RECEIPTID, which the
                        // loop above set when that row was Added.
                        rules.InsertByBalance(dataAccess, inHosPatient.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim(), Convert.ToDecimal((dbMoney + dbMoney2) * (-1)), "退款", entityData.Tables[0].Rows[0]["OPERATORID"].ToString(), operateDate, "转住院预交金", entityData.Tables[0].Rows[0]["RECEIPTID"].ToString().Trim());

                    }
                }

                //比较预交金总额与明细是否相等
                DataSet inHosPatientTotal = inHosRecordDAO.FindInHosInfoByInHosID(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]));

                // dbMoney is reused here. It now holds the stored detail sum for the admission,
                // read back after the inserts, instead of the total of the new rows.
                dbMoney = advanceRecordDAO.GetSumPremeditatedMoney(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]));

                // ADVANCEMONEY is re-read after the updates. The two values are then compared
                // through their default string forms, so they must format identically; for
                // example, 1500 and 1500 match.
                dbAdvanceTotal = Convert.ToDouble(inHosPatientTotal.Tables[0].Rows[0]["ADVANCEMONEY"]);
                //比较预交金总额与明细是否相等

                if (dbMoney.ToString() == dbAdvanceTotal.ToString())
                {
                    // The commit happens only when the detail sum equals the stored total.
                    // Otherwise the exception below is caught, and every insert, update and card
                    // entry is rolled back.
                    dbTransaction.Commit();
                }
                else
                {
                    throw new LogonException("预交款失败，预交款总额与明细不符！");
                }
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                // Every failure, including the LogonException thrown just above, is rewrapped with
                // its original message and the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            // Reached only after a commit. The result is an empty string when no row was Added.
            return sAdvanceID;
        }

        /// <summary>
        /// 修改预交金
        /// </summary>
        /// <param name="entityData">所要修改的预交金</param>
        /// <param name="OperatorID">操作员</param>
        public void updateEntity(DataSet entityData, string OperatorID)
        {
            string moneyInOne = SystemInfo.SystemConfigs["是否使用一卡通"].DefaultValue;    // 一卡通模式
            // Unlike insertEntity, the full-precision current time is used, for the reversal rows
            // and the card refund.
            DateTime operateDate = DateTime.Now;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction dbTransaction = new SingleTransaction(dataAccess);
            dbTransaction.Begin();

            try
            {
                //申明一些对象
                double dbMoney = 0.0;

                AdvanceRecordDAO advanceRecordDAO = new AdvanceRecordDAO(dataAccess);
                // The row count is taken before the loop because the loop appends reversal rows to
                // this same table. A fixed count keeps those new rows from being visited.
                int count = entityData.Tables[0].Rows.Count;
                ReckonAccountsDAO reckonAccountsDAO = new ReckonAccountsDAO(dataAccess);
                InHosRecordDAO inHosRecordDAO = new InHosRecordDAO(dataAccess);
                ChargeKindDAO chargekindDAO = new ChargeKindDAO(dataAccess);
                InvoiceUseDetailData invoiceUseDetailData = new InvoiceUseDetailData();
                // The patient record is read once from the first row and reused for the card
                // refund and the arrears lookup.
                DataSet inHosPatient = inHosRecordDAO.FindInHosInfoByInHosID(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]));


                //计算要撤销的预交金
                for (int i = 0; i < count; i++)
                {
                    DataRow dr = entityData.Tables[0].Rows[i];
                    // Only Modified rows are reversed. The modified original keeps the caller's
                    // changes and is saved together with the reversal rows at updateEntity below.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        // Both settings are read for each modified row. "0" reuses the original
                        // receipt number; any other value draws a new receipt number for the
                        // operator.
                        string IsPrintAgain = SystemInfo.SystemConfigs["退预交款是否打印票据"].DefaultValue;//是，“1”，否，“0”
                        string isAccounts = SystemInfo.SystemConfigs["住院是否使用结帐功能"].DefaultValue;// 使用：“1”，不使用“0”

                        // The reversal row keeps the original ADVANCEID, sets CANCELMARK to 2 and
                        // negates the amount, so a 300 payment gets a -300 row.
                        DataRow row = entityData.Tables[0].NewRow();
                        row["ADVANCEID"] = dr["ADVANCEID"];
                        row["BUSINESSBANK"] = dr["BUSINESSBANK"];
                        row["CANCELMARK"] = 2;
                        row["CHEQUEID"] = dr["CHEQUEID"];
                        row["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                        row["INHOSID"] = dr["INHOSID"];
                        row["OFFICEID"] = dr["OFFICEID"];
                        row["OPERATEDATE"] = operateDate;
                        row["OPERATORID"] = OperatorID;
                        row["PAYMODEID"] = dr["PAYMODEID"];
                        row["PAYMONEY"] = (-1) * Convert.ToDouble(dr["PAYMONEY"]);
                        if (IsPrintAgain == "0")
                        {
                            row["RECEIPTID"] = dr["RECEIPTID"];
                        }
                        else
                        {
                            row["RECEIPTID"] = InHosMaxSerialNo.GetCurInvoiceNo(dataAccess, "预交款发票",OperatorID);
                        }

                        entityData.Tables[0].Rows.Add(row);
                        // dbMoney collects negative amounts; reversing 300 and 200 leaves -500.
                        dbMoney += (-1) * Convert.ToDouble(dr["PAYMONEY"]);

                        // Each reversal logs the old receipt in an invoice-use record with an
                        // empty current invoice. Its state is computed from the original row's
                        // operate date.
                        DataRow invoiceUseRow = invoiceUseDetailData.Tables["T_INVOICEUSEDETAIL"].NewRow();
                        invoiceUseRow["ID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "InvoiceUseDetail");
                        invoiceUseRow["CURRENTINVOICE"] = "";
                        invoiceUseRow["OLDINVOICE"] = dr["RECEIPTID"];
                        // Settlement mode "1" asks ReckonAccountsDAO for the state; otherwise
                        // ReckonAccountsTimeDAO decides with the same arguments.
                        if (isAccounts == "1")
                        {
                            invoiceUseRow["INVOICESTATE"] = reckonAccountsDAO.ReturnOrNullify(Convert.ToDateTime(dr["OPERATEDATE"]), OperatorID, "住院");
                        }
                        else
                        {
                            ReckonAccountsTimeDAO reckonAccountsTimeDAO = new ReckonAccountsTimeDAO(dataAccess);
                            invoiceUseRow["INVOICESTATE"] = reckonAccountsTimeDAO.ReturnOrNullify(Convert.ToDateTime(dr["OPERATEDATE"]), OperatorID, "住院");
                        }
                        invoiceUseRow["OPERATORID"] = OperatorID;
                        invoiceUseRow["OPERATEDATE"] = DateTime.Now;
                        invoiceUseRow["INVOICETYPE"] = "预交款发票";
                        invoiceUseDetailData.Tables["T_INVOICEUSEDETAIL"].Rows.Add(invoiceUseRow);

                        //一卡通: 退门诊预交金金额
                        if (moneyInOne == "1")
                        {
                            if (dr["PAYMODE"].ToString().Trim() == "门诊预交金")
                            {

                                BusinessRules.His.CardClubManager.CardSavingRules rules = new BusinessRules.His.CardClubManager.CardSavingRules();
                                // The original positive amount goes back to the card as a top-up
                                // under the reversal row's receipt number, the opposite sign to
                                // the deduction in insertEntity.
                                rules.InsertByBalance(dataAccess, inHosPatient.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim(), Convert.ToDecimal(dr["PAYMONEY"]), "充值", OperatorID, operateDate, "退住院预交金", row["RECEIPTID"].ToString().Trim());
                            }
                        }
                    }
                }

                decimal allowarrearage = new decimal(0);
                // The arrears limit is looked up from the patient's fee type and passed to the
                // total update below.
                allowarrearage = chargekindDAO.FindAllowarrearageByChargeKindID(inHosPatient.Tables[0].Rows[0]["FEETYPEID"].ToString());

                // One DAO call persists both the modified originals and the Added reversal rows in
                // this table.
                advanceRecordDAO.updateEntity(entityData);
                // Totals are skipped when nothing was reversed or the reversed amounts sum to
                // zero.
                if (dbMoney != 0)
                {
                    // This overload takes the negative sum as decimal together with the arrears
                    // limit, adjusting both in one call.
                    advanceRecordDAO.UpdateBrda(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToDecimal(dbMoney), allowarrearage);
                }
                InvoiceUseDetailDAO invoiceUseDetailDAO = new InvoiceUseDetailDAO(dataAccess);
                // The invoice-use table is handed to the DAO even when no row was reversed.
                invoiceUseDetailDAO.insertEntity(invoiceUseDetailData);

                dbTransaction.Commit();
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除预交金
        /// </summary>
        /// <param name="entityData">要删除预交金数据</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction dbTransaction = new SingleTransaction(dataAccess);
            dbTransaction.Begin();

            try
            {
                AdvanceRecordDAO advanceRecordDAO = new AdvanceRecordDAO(dataAccess);
                // The whole DataSet is handed to the DAO inside a transaction, and any failure
                // rolls back and is rewrapped.
                advanceRecordDAO.deleteEntity(entityData);

                dbTransaction.Commit();
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取结账时间
        /// </summary>
        private DateTime GetSettleTime(string settleType)
        {
            DateTime settletime;
            // Joins today's date with a configured time of day, taking the inpatient setting for
            // "住院" and the outpatient one for any other value. For example, a setting of 23:59:59
            // gives today at 23:59:59.
            if (settleType == "住院")
                settletime = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd") + " " + SystemInfo.SystemConfigs["住院结帐时间"].DefaultValue);
            else
                settletime = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd") + " " + SystemInfo.SystemConfigs["门诊结帐时间"].DefaultValue);
            return settletime;
        }

        /// <summary>
        /// 提供一个静态Key，查找一条住院预交记录
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only calls use no transaction. finally still closes the connection after the
            // return value is produced.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据预交款的各项,查找预交款
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Forwards the custom key list to the DAO on a fresh connection and rewraps any failure.
        /// </summary>
        public DataSet FindByCustom(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                return dao.FindByCustom(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Forwards the key list and strOperator unchanged to the DAO.
        /// </summary>
        public DataSet FindList(ArrayList KeyValue, string strOperator)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                return dao.FindList(KeyValue, strOperator);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Same pattern as FindList, calling the DAO's filtered variant.
        /// </summary>
        public DataSet FindListFilter(ArrayList KeyValue, string strOperator)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                return dao.FindListFilter(KeyValue, strOperator);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询预交款发票
        /// </summary>
        public DataSet InvoiceDataSet(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                return dao.InvoiceDataSet(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// RemainNumber is passed by reference straight through, so the caller receives whatever
        /// count InHosMaxSerialNo writes. No transaction is opened.
        /// </summary>
        public string GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID, ref int RemainNumber)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return InHosMaxSerialNo.GetCurTemporaryInvoiceNo(dataAccess, InvoiceType, OperatorID, ref RemainNumber);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Same lookup without the remaining-count output.
        /// </summary>
        public string GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                return InHosMaxSerialNo.GetCurTemporaryInvoiceNo(dataAccess, InvoiceType, OperatorID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public void GetInvoiceMoney(string InHosNo, int CurrentInHosMark, ref double ChargeMoney, ref double ChequeMoney)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                // Both DAO reads finish before either ref value is written, so an exception leaves
                // the caller's arguments unchanged.
                double PremeditatedMoney = dao.GetSumPremeditatedMoney(InHosNo, CurrentInHosMark);
                ChequeMoney = dao.GetChequeMoney(InHosNo, CurrentInHosMark);
                // The charge amount is the advance sum minus the cheque amount; for example, 2000
                // - 500 gives 1500.
                ChargeMoney = PremeditatedMoney - ChequeMoney;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Forwards the admission ID and current-admission mark to the DAO.
        /// </summary>
        public DataSet GetInHosPatientAdvance(string InHosID, int CurrentInHosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                return dao.GetInHosPatientAdvance(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// The start and end times are passed through as strings without parsing.
        /// </summary>
        public System.Data.DataSet FindAdvanceMoney(string StarteTime, string EndTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                return dao.FindAdvanceMoney(StarteTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 预交款发票重打
        /// </summary>
        /// <param name="AdvanceID">预交款记录ID</param>
        /// <param name="OperatorID">操作员</param>
        /// <returns>返回新的预交款记录ID</returns>
        public string AdvanceInvoiceRePrint(string AdvanceID, string OperatorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction dbTransaction = new SingleTransaction(dataAccess);
            dbTransaction.Begin();
            try
            {
                string AdvanceIDNew = string.Empty;
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                AdvanceRecordData data = new AdvanceRecordData();
                AdvanceRecordData addData = new AdvanceRecordData();
                ArrayList al = new ArrayList();
                al.Add(AdvanceID);
                // The lookup key holds the advance ID followed by 0 as the second key value.
                al.Add(0);
                data = (AdvanceRecordData)dao.FindByPrimaryKey(al);
                // No match throws inside the try block, so the transaction is rolled back and the
                // message rewrapped.
                if (data.Tables[0].Rows.Count > 0)
                {
                    ReckonAccountsDAO reckonAccountsDAO = new ReckonAccountsDAO(dataAccess);
                    InvoiceUseDetailData invoiceUseDetailData = new InvoiceUseDetailData();
                    // Each found row yields four changes: a negating row, the original marked
                    // cancelled, an invoice record for the old receipt, and a fresh copy with a
                    // new ID and receipt plus an invoice record linking the old and new receipts.
                    foreach (DataRow dr in data.Tables[0].Rows)
                    {
                        DataRow row = addData.Tables[0].NewRow();
                        row["ADVANCEID"] = dr["ADVANCEID"];
                        row["BUSINESSBANK"] = dr["BUSINESSBANK"];
                        row["CANCELMARK"] = 2;
                        row["CHEQUEID"] = dr["CHEQUEID"];
                        row["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                        row["INHOSID"] = dr["INHOSID"];
                        row["OFFICEID"] = dr["OFFICEID"];
                        row["OPERATEDATE"] = System.DateTime.Now;
                        row["OPERATORID"] = OperatorID;
                        row["PAYMODEID"] = dr["PAYMODEID"];
                        // The negation uses decimal here, so 250.50 becomes -250.50.
                        row["PAYMONEY"] = (-1) * Convert.ToDecimal(dr["PAYMONEY"]);
                        // The reversal row keeps the original receipt number; only the reissued
                        // row gets a new one.
                        row["RECEIPTID"] = dr["RECEIPTID"];
                        addData.Tables[0].Rows.Add(row);
                        // Editing inside BeginEdit/EndEdit leaves the row Modified, so
                        // dao.updateEntity below writes CANCELMARK 1 back.
                        dr.BeginEdit();
                        dr["CANCELMARK"] = 1;
                        dr.EndEdit();
                        DataRow invoiceUseRow = invoiceUseDetailData.Tables["T_INVOICEUSEDETAIL"].NewRow();
                        invoiceUseRow["ID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "InvoiceUseDetail");
                        invoiceUseRow["CURRENTINVOICE"] = "";
                        invoiceUseRow["OLDINVOICE"] = dr["RECEIPTID"];
                        // The old receipt's state comes from DetermineInvalid, using the original
                        // operate date and the inpatient type.
                        invoiceUseRow["INVOICESTATE"] = reckonAccountsDAO.DetermineInvalid(Convert.ToDateTime(dr["OPERATEDATE"]), "住院", OperatorID);
                        invoiceUseRow["OPERATORID"] = OperatorID;
                        invoiceUseRow["OPERATEDATE"] = DateTime.Now;
                        invoiceUseRow["INVOICETYPE"] = "预交款发票";
                        invoiceUseDetailData.Tables["T_INVOICEUSEDETAIL"].Rows.Add(invoiceUseRow);
                        DataRow addrow = addData.Tables[0].NewRow();
                        // The new receipt number is drawn before the new advance ID, both on the
                        // transaction's connection.
                        string Recepit = InHosMaxSerialNo.GetCurInvoiceNo(dataAccess, "预交款发票", OperatorID);
                        addrow["ADVANCEID"] = InHosMaxSerialNo.GetMaxAdvanceID(dataAccess);
                        addrow["RECEIPTID"] = Recepit;
                        addrow["BUSINESSBANK"] = dr["BUSINESSBANK"];
                        addrow["CANCELMARK"] = 0;
                        addrow["CHEQUEID"] = dr["CHEQUEID"];
                        addrow["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                        addrow["INHOSID"] = dr["INHOSID"];
                        addrow["OFFICEID"] = dr["OFFICEID"];
                        addrow["OPERATEDATE"] = System.DateTime.Now;
                        addrow["OPERATORID"] = OperatorID;
                        addrow["PAYMODEID"] = dr["PAYMODEID"];
                        // The reissued row carries the original positive amount with CANCELMARK 0.
                        addrow["PAYMONEY"] = dr["PAYMONEY"];
                        addData.Tables[0].Rows.Add(addrow);
                        // With several matches, only the last reissued ID is kept and returned.
                        AdvanceIDNew = addrow["ADVANCEID"].ToString();
                        DataRow newInvoiceUseRow = invoiceUseDetailData.Tables["T_INVOICEUSEDETAIL"].NewRow();
                        newInvoiceUseRow["ID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "InvoiceUseDetail");
                        newInvoiceUseRow["CURRENTINVOICE"] = Recepit;
                        newInvoiceUseRow["OLDINVOICE"] = dr["RECEIPTID"];
                        // The new receipt is logged with state 0, unlike the computed state for
                        // the old one.
                        newInvoiceUseRow["INVOICESTATE"] = 0;
                        newInvoiceUseRow["OPERATORID"] = OperatorID;
                        newInvoiceUseRow["OPERATEDATE"] = DateTime.Now;
                        newInvoiceUseRow["INVOICETYPE"] = "预交款发票";
                        invoiceUseDetailData.Tables["T_INVOICEUSEDETAIL"].Rows.Add(newInvoiceUseRow);
                    }
                    // The order is: update the originals, insert the reversal and reissued rows,
                    // insert the invoice records, then commit.
                    dao.updateEntity(data);
                    dao.insertEntity(addData);
                    InvoiceUseDetailDAO invoiceUseDetailDAO = new InvoiceUseDetailDAO(dataAccess);
                    invoiceUseDetailDAO.insertEntity(invoiceUseDetailData);
                    dbTransaction.Commit();
                    return AdvanceIDNew;
                }
                else
                {
                    throw new Sylatro.ExceptionManagement.LogonException("没有找到该预交款记录!");
                }
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询指定时间预交金收款日统计
        /// </summary>
        /// <param name="startTime">要查询的开始时间</param>
        /// <param name="endTime">要查询的结束时间</param>
        /// <returns>预交金记录</returns>
        public DataSet FindInHosPatientAdvanceDaySum(DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                // Forwards the date range to the DAO's daily summary query.
                return dao.FindInHosPatientAdvanceDaySum(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 保存预交金收款报表
        /// </summary>
        /// <param name="storedProc">调用的存储过程名称</param>
        /// <param name="keys">参数列表</param>
        /// <param name="inParamList">输入参数列表</param>
        /// <param name="operatorName">业务员姓名</param>
        /// <param name="outParamList">输出参数列表</param>
        public DataSet InsertAdvanceReport(string storedProc, ArrayList keys, Hashtable inParamList, ref Hashtable outParamList, string operatorName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction dbTransaction = new SingleTransaction(dataAccess);
            dbTransaction.Begin();

            try
            {
                DataSet result = new DataSet();
                ReportSolutionDAO dao = new ReportSolutionDAO(dataAccess);
                // The named stored procedure runs inside the transaction. outParamList is passed
                // as the same Hashtable instance, so entries the DAO adds reach the caller.
                result = dao.ExecStoredProc(storedProc, keys, inParamList, outParamList);
                // The commit happens before the result is returned. A failure in the procedure
                // rolls back and is rewrapped.
                dbTransaction.Commit();
                return result;
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet GetLeaveHosPatientAdvance(string InHosID, int CurrentInHosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                // Forwards the admission ID and mark to the DAO's discharged-patient query.
                return dao.GetLeaveHosPatientAdvance(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet GetOutHosPatientAdvance(string InHosID, int CurrentInHosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                AdvanceRecordDAO dao = new AdvanceRecordDAO(dataAccess);
                // Same pattern, calling GetOutHosPatientAdvance on the DAO.
                return dao.GetOutHosPatientAdvance(InHosID, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
