/*
 * Reverses outpatient charges for every invoice ticked in the input grid. It also returns the
 * dispensing records, stock, balance records and invoice numbers, then builds the refund invoice
 * data set for printing. For each distinct invoice it loads the original detail rows, blocks the
 * refund if the drugs were already dispensed, and opens its own transaction. It then writes a
 * negated copy of every detail and drug row, marks the originals cancelled, optionally puts stock
 * back, and records how the money goes back to the patient. The transaction is committed before
 * the next invoice starts. Refunded amounts are summed per payment mode into returnMoneyList
 * across all invoices. The two short query methods only open a connection, delegate to
 * DetailAccountDAO and close it again.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using EntityData.His.Clinic;
using EntityDAO.His.Clinic;
using EntityDAO.His.Common;
using EntityDAO.His.Storeroom;
using BusinessRules.His.Storeroom;
using BusinessRules.His.CardClubManager;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.CardClubManager;

namespace BusinessRules.His.Clinic
{
	public partial class DetailAccountRules
	{
		/// <summary>
		/// 批量退费（从上到下）
		/// </summary>
		/// <param name="chargeInfo"></param>
		/// <param name="strOperator"></param>
		/// <returns></returns>
        public DataSet ClinicBatchRefund(DataSet chargeInfo, string strOperator, out Hashtable returnMoneyList)
        {
            // Round-tripping through a string drops the fractional seconds, so 10:15:30.742
            // becomes 10:15:30. Every row written by this refund shares this exact
            // second-precision timestamp, and it is the value compared against the closing time
            // below.
            DateTime operateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            UnitToPack pack = new UnitToPack();
            DateTime invoiceDate;
            string diagnoseID = string.Empty;
            returnMoneyList = new Hashtable();
            // These system settings are read once for the whole batch: when stock is reduced,
            // whether checkout is used, how many fees go on one invoice, whether item or drug
            // details are printed, and whether a negative invoice is printed on refund.
            string mustre = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
            string sstrchargefeeclose = SystemInfo.SystemConfigs["门诊是否使用结帐功能"].DefaultValue;//添加结帐判断
            int nTypeFee = Convert.ToInt32(SystemInfo.SystemConfigs["门诊发票一票几费"].DefaultValue);
            string sModel = SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;
            string iMactedlist = SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;
            string strJBuckleRetundInvoice = SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();
            // One connection is opened here and shared by every DAO and every per-invoice
            // transaction. The finally block closes it whether the batch succeeds or fails.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(dataAccess);
            ListDrugStorageDAO listDrugStorageDAO = new ListDrugStorageDAO(dataAccess);
            DetailAccountDAO DetailAccountDAO = new DetailAccountDAO(dataAccess);
            EcipeMedicineDAO EcipeMedicineDAO = new EcipeMedicineDAO(dataAccess);
            EcipeDetailDAO EcipeDetailDAO = new EcipeDetailDAO(dataAccess);
            DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
            AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
            // This holds only the transaction of the invoice currently being processed. The catch
            // block can therefore roll back that invoice alone, and invoices committed earlier in
            // the loop stay committed.
            SingleTransaction transaction = null;
            try
            {
                #region 判断该时间段是否已经结帐
                ReckonAccountsTimeDAO RADao = new ReckonAccountsTimeDAO(dataAccess);
                // If the operator's outpatient books were already closed at a time later than now,
                // the whole batch is refused before any invoice is touched. The exception is
                // wrapped by the catch block like every other failure.
                DateTime endTime = RADao.GetEndTime(strOperator, "门诊");
                if (endTime > operateTime)
                {
                    throw new Exception("该时间段已经结帐，不能批量退费，请重试!");
                }
                #endregion

                // These two data sets collect the reversal detail rows and reversal drug rows from
                // all processed invoices. They are the only input to the invoice printing at the
                // end.
                DetailAccountData detailData = new DetailAccountData();
                EcipeMedicineData ecipeMedicineData = new EcipeMedicineData();
                ArrayList arrInvoices = new ArrayList();
                // Only rows ticked with SELECTMARK are refunded. Each row must carry INVOICEID and
                // INVOICEDATE, and Convert.ToDateTime fails on a missing date.
                foreach (DataRow selectRow in chargeInfo.Tables[0].Select("SELECTMARK = true"))
                {
                    // Several grid rows can belong to one invoice. The invoice number is only
                    // added to arrInvoices after a successful commit, so later rows with the same
                    // number are skipped and each invoice is reversed once.
                    if (arrInvoices.IndexOf(selectRow["INVOICEID"].ToString().Trim()) < 0)
                    {
                        #region 申明局部变量
                        DetailAccountData chargingDetailAccount = new DetailAccountData();
                        DetailAccountData detailAccountFind = new DetailAccountData();
                        EcipeMedicineData medichineFind = new EcipeMedicineData();
                        EcipeMedicineData NosenddrugFind = new EcipeMedicineData();
                        #endregion

                        #region 取得记录
                        strInvoiceID = selectRow["INVOICEID"].ToString().Trim();
                        invoiceDate = Convert.ToDateTime(selectRow["INVOICEDATE"]);
                        detailAccountFind = DetailAccountDAO.QueryDetailAccountByInvoice(strInvoiceID);
                        // The diagnose number is taken from the first detail row. An invoice with
                        // no detail rows therefore throws here and ends the batch.
                        diagnoseID = detailAccountFind.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim();
                        // The drug records of this invoice that are not yet dispensed decide
                        // whether drug lines may be refunded.
                        NosenddrugFind = EcipeMedicineDAO.FindNoSendByInvoiceID(strInvoiceID);
                        if (NosenddrugFind.Tables[0].Rows.Count == 0)
                        {
                            //判断是否有已经发药记录
                            foreach (DataRow dr in detailAccountFind.Tables[0].Rows)
                            {
                                // This check only runs when the invoice has no undispensed drug
                                // records at all. In that case any drug line (item ids 01 to 04)
                                // means the drugs went out, and the drugs must be returned first.
                                // When some undispensed records exist, the per-line lookup further
                                // down does the matching check.
                                if (dr["ITEMID"].ToString().Trim() == "01" || dr["ITEMID"].ToString().Trim() == "02" || dr["ITEMID"].ToString().Trim() == "03" || dr["ITEMID"].ToString().Trim() == "04")
                                {
                                    throw new Sylatro.ExceptionManagement.LogonException("发票号: " + strInvoiceID + " 药品已发放,请退药后再退费!");
                                }
                            }
                        }
                        #endregion
                        // The transaction starts only after the read-only checks, so an invoice
                        // rejected above leaves no transaction to roll back.
                        transaction = new SingleTransaction(dataAccess);
                        transaction.Begin();
                        #region 填写明细表退费记录并改变就诊发票库存
                        foreach (DataRow row in detailAccountFind.Tables[0].Rows)
                        {
                            // Each original detail row gets a mirror row: money, quantity and
                            // payment columns are negated, and keys, items, doctor and office are
                            // copied. The operator, balance and invoice fields are set to the
                            // current operator and time.
                            DataRow rowInsert = chargingDetailAccount.Tables[0].NewRow();
                            // These four payment columns may be null and keep their null.
                            // OLDMONEY, SELFMONEY and AMOUNT are converted without a check, so a
                            // null in any of them throws and rolls back this invoice.
                            if (row["ACCOUNTDEFRAY"] != DBNull.Value)
                                rowInsert["ACCOUNTDEFRAY"] = Convert.ToDouble(row["ACCOUNTDEFRAY"]) * (-1);
                            rowInsert["BALANCEMARK"] = row["BALANCEMARK"];
                            rowInsert["BALANCEMODE"] = row["BALANCEMODE"];
                            if (row["BILLFEE"] != DBNull.Value)
                                rowInsert["BILLFEE"] = Convert.ToDouble(row["BILLFEE"]) * (-1);
                            rowInsert["CARDID"] = row["CARDID"];
                            if (row["CASHDEFRAY"] != DBNull.Value)
                                rowInsert["CASHDEFRAY"] = Convert.ToDouble(row["CASHDEFRAY"]) * (-1);
                            rowInsert["CHARGEITEM"] = row["CHARGEITEM"];
                            rowInsert["ITEMID"] = row["ITEMID"];
                            rowInsert["DETAILACCOUNTID"] = row["DETAILACCOUNTID"];
                            rowInsert["DIAGNOSEID"] = row["DIAGNOSEID"];
                            if (row["DISCOUNTDEFRAY"] != DBNull.Value)
                                rowInsert["DISCOUNTDEFRAY"] = Convert.ToDouble(row["DISCOUNTDEFRAY"]) * (-1);
                            rowInsert["DOCTORID"] = row["DOCTORID"];
                            rowInsert["EXECOFFICEID"] = row["EXECOFFICEID"];
                            rowInsert["INVOICEID"] = row["INVOICEID"];
                            // The reversal amount comes from OLDMONEY, not MONEY. An original
                            // OLDMONEY of 25.5 gives a reversal MONEY of -25.5.
                            rowInsert["MONEY"] = Convert.ToDouble(row["OLDMONEY"]) * (-1);
                            rowInsert["OPERATEDATE"] = operateTime;
                            rowInsert["OPERATORID"] = strOperator;
                            rowInsert["OPERATEORDERID"] = row["OPERATEORDERID"];
                            rowInsert["ORDERID"] = row["ORDERID"];
                            rowInsert["OVERTYPE"] = row["OVERTYPE"];
                            rowInsert["REGISTERID"] = row["REGISTERID"];
                            rowInsert["REGISTEROFFICEID"] = row["REGISTEROFFICEID"];
                            rowInsert["SELFMONEY"] = Convert.ToDouble(row["SELFMONEY"]) * (-1);
                            rowInsert["SUMMARY"] = row["SUMMARY"];
                            rowInsert["UNIT"] = row["UNIT"];
                            rowInsert["UNITECODE"] = row["UNITECODE"];
                            rowInsert["UNITPRICE"] = row["UNITPRICE"];
                            rowInsert["ECIPENUM"] = row["ECIPENUM"];
                            // When the setting for printing a negative invoice on refund is "1",
                            // PITCHON is false; any other value makes it true.
                            if (strJBuckleRetundInvoice == "1")
                                rowInsert["PITCHON"] = false;
                            else
                                rowInsert["PITCHON"] = true;
                            rowInsert["SICKTYPEID"] = row["SICKTYPEID"];
                            // CANCELMARK 2 marks the new reversal row. The original row is set to
                            // 1 just below, and both changes are saved later by DetailAccountDAO.
                            rowInsert["CANCELMARK"] = 2;
                            rowInsert["AMOUNT"] = Convert.ToDouble(row["AMOUNT"]) * (-1);
                            rowInsert["MEDICARETYPE"] = row["MEDICARETYPE"];
                            rowInsert["ESCAPECHARGEMARK"] = row["ESCAPECHARGEMARK"];
                            rowInsert["ACCOUNTBALANCE"] = row["ACCOUNTBALANCE"];
                            rowInsert["INVOICEITEM"] = row["INVOICEITEM"];
                            rowInsert["CLINICRECIPEID"] = row["CLINICRECIPEID"];
                            rowInsert["UPLOADTIME"] = row["UPLOADTIME"];
                            rowInsert["TRANSNUMBER"] = row["TRANSNUMBER"];
                            rowInsert["BALANCEOPERATOR"] = strOperator;
                            rowInsert["BALANCEDATE"] = operateTime;
                            rowInsert["BALANCESTATE"] = row["BALANCESTATE"];
                            rowInsert["INVOICEDATE"] = operateTime;
                            rowInsert["INVOICEOPERATOR"] = strOperator;
                            chargingDetailAccount.Tables[0].Rows.Add(rowInsert);
                            // Only the in-memory row changes here. It is saved with updateEntity
                            // after all detail rows of this invoice are processed.
                            row.BeginEdit();
                            row["CANCELMARK"] = 1;
                            row.EndEdit();
                            //药品明细表退药申请
                            #region 判断明细号是不是药品
                            if (row["ITEMID"].ToString().Trim() == "01" || row["ITEMID"].ToString().Trim() == "02" || row["ITEMID"].ToString().Trim() == "03" || row["ITEMID"].ToString().Trim() == "04")
                            {
                                // 查找该明细号对应的药品信息
                                DataRow[] NosenddrugRow = NosenddrugFind.Tables[0].Select("DETAILACCOUNTID = '" + row["DETAILACCOUNTID"].ToString().Trim() + "'");
                                // A drug line must have at least one matching undispensed drug
                                // record. Otherwise the drug cannot be taken back, so the invoice
                                // fails and its transaction is rolled back.
                                if (NosenddrugRow.Length <= 0)
                                    throw new Exception("没有该明细号 [" + row["DETAILACCOUNTID"].ToString().Trim() + "] 的药品记录,请重试!");
                                else
                                {
                                    // Every row in NosenddrugRow shares this detail account id
                                    // because of the Select above. With this marker the dispensing
                                    // charge-date update runs at most once, on the first record
                                    // whose SENDLEECHDOMMARK is "1".
                                    string strDetailID = string.Empty;//变量用于判断处方明细是否单处方
                                    foreach (DataRow drNoSend in NosenddrugRow)
                                    {
                                        // This builds a reversal drug record with negated total
                                        // money and quantity, CANCELMARK 2 and the current
                                        // operator and time. Dose, store room and price fields are
                                        // copied unchanged.
                                        DataRow rowmedicine = medichineFind.Tables[0].NewRow();
                                        rowmedicine["DETAILACCOUNTID"] = drNoSend["DETAILACCOUNTID"];//明细号
                                        rowmedicine["DIAGNOSEID"] = drNoSend["DIAGNOSEID"];//病历号
                                        rowmedicine["DOCTORID"] = drNoSend["DOCTORID"];//医生号
                                        rowmedicine["DOSAGE"] = drNoSend["DOSAGE"];//剂量单位
                                        rowmedicine["ECIPENUM"] = drNoSend["ECIPENUM"];//处方明细
                                        rowmedicine["EXISTINGAMOUNT"] = drNoSend["EXISTINGAMOUNT"];//数量
                                        rowmedicine["GIVELEECHDOMTIME"] = drNoSend["GIVELEECHDOMTIME"];
                                        rowmedicine["GIVELEECHDOMWORKER"] = drNoSend["GIVELEECHDOMWORKER"];
                                        rowmedicine["LEECHDOMNAME"] = drNoSend["LEECHDOMNAME"];
                                        rowmedicine["LEECHDOMNO"] = drNoSend["LEECHDOMNO"];
                                        rowmedicine["OPERATEDATE"] = operateTime;
                                        rowmedicine["OPERATORID"] = strOperator;
                                        rowmedicine["ORDERID"] = drNoSend["ORDERID"];
                                        rowmedicine["PITCHON"] = false;
                                        rowmedicine["REGISTEROFFICEID"] = drNoSend["REGISTEROFFICEID"];
                                        rowmedicine["SPECS"] = drNoSend["SPECS"];
                                        rowmedicine["STOREROOMID"] = drNoSend["STOREROOMID"];
                                        rowmedicine["SUMMARY"] = drNoSend["SUMMARY"];
                                        rowmedicine["UNIT"] = drNoSend["UNIT"];
                                        rowmedicine["UNITPRICE"] = drNoSend["UNITPRICE"];
                                        // TOTALMONEY of the reversal is minus the original
                                        // OLDMONEY. Below, the original record's TOTALMONEY is
                                        // reset to its OLDMONEY.
                                        rowmedicine["TOTALMONEY"] = Convert.ToDouble(drNoSend["OLDMONEY"]) * (-1);
                                        rowmedicine["AMOUNT"] = Convert.ToDouble(drNoSend["AMOUNT"]) * (-1);//记录单位数量
                                        rowmedicine["SERIALNO"] = drNoSend["SERIALNO"];
                                        rowmedicine["CANCELMARK"] = 2;
                                        rowmedicine["SENDLEECHDOMMARK"] = drNoSend["SENDLEECHDOMMARK"];
                                        rowmedicine["MEDICARETYPE"] = drNoSend["MEDICARETYPE"];
                                        rowmedicine["DOSE"] = drNoSend["DOSE"];//记录单次剂量
                                        // PACKAMOUNT is copied from the original package amount
                                        // only when the outpatient unit is the package unit.
                                        // Otherwise the plain AMOUNT is used. Neither value is
                                        // negated.
                                        if (drNoSend["OUTPATIENTUNIT"].ToString() == "包装")
                                            rowmedicine["PACKAMOUNT"] = drNoSend["PACKAMOUNT"];
                                        else
                                            rowmedicine["PACKAMOUNT"] = drNoSend["AMOUNT"];
                                        medichineFind.Tables[0].Rows.Add(rowmedicine);

                                        // The original drug record is marked cancelled in memory
                                        // and saved later with updateEntity on NosenddrugFind.
                                        drNoSend.BeginEdit();
                                        drNoSend["CANCELMARK"] = 1;
                                        drNoSend["TOTALMONEY"] = drNoSend["OLDMONEY"];
                                        drNoSend.EndEdit();
                                        if (strDetailID != drNoSend["DETAILACCOUNTID"].ToString() && drNoSend["SENDLEECHDOMMARK"].ToString() == "1")
                                        {
                                            diagSendLeechdomDAO.UpdateChargeDateByDetailaccountID(drNoSend["DETAILACCOUNTID"].ToString(), strOperator, operateTime);
                                            strDetailID = drNoSend["DETAILACCOUNTID"].ToString();
                                        }
                                    }
                                    #region 药品入库
                                    // Stock is put back here only when the stock-reduction setting
                                    // is "1". With any other value, no prescription-detail or
                                    // storage rows are touched.
                                    if (mustre == "1")
                                    {
                                        EcipeDetailData ecipeDetailFindData = new EcipeDetailData();
                                        EcipeDetailData ecipeDetailInsertData = new EcipeDetailData();
                                        // These are the batch-level prescription detail rows
                                        // behind this drug line. Each one names a drug store, drug
                                        // number, batch serial and quantity.
                                        ecipeDetailFindData = (EcipeDetailData)EcipeDetailDAO.FindEcipeDetail(row["DETAILACCOUNTID"].ToString().Trim());
                                        // For every batch row: the original is marked cancelled, a
                                        // negated copy with a fresh order id is queued, and the
                                        // batch storage and store total are updated. Both storage
                                        // updates receive the original positive quantity,
                                        // converted with Convert.ToInt32, which rounds 2.5 to 2.
                                        foreach (DataRow ecipeDetailRow in ecipeDetailFindData.Tables[0].Rows)
                                        {
                                            ecipeDetailRow.BeginEdit();
                                            ecipeDetailRow["CANCELMARK"] = "1";
                                            ecipeDetailRow.EndEdit();

                                            DataRow ecipeDetailInsertRow = ecipeDetailInsertData.Tables[0].NewRow();
                                            ecipeDetailInsertRow["BATCHSERIAL"] = ecipeDetailRow["BATCHSERIAL"];
                                            ecipeDetailInsertRow["BUYPRICE"] = ecipeDetailRow["BUYPRICE"];
                                            ecipeDetailInsertRow["CANCELMARK"] = "2";
                                            ecipeDetailInsertRow["DETAILACCOUNTID"] = ecipeDetailRow["DETAILACCOUNTID"];
                                            ecipeDetailInsertRow["DRUGSTOREID"] = ecipeDetailRow["DRUGSTOREID"];
                                            ecipeDetailInsertRow["DRUGSTORENAME"] = ecipeDetailRow["DRUGSTORENAME"];
                                            // A quantity of 3 on the original row gives -3 on the
                                            // reversal row.
                                            ecipeDetailInsertRow["LEECHDOMAMOUNT"] = Convert.ToDouble(ecipeDetailRow["LEECHDOMAMOUNT"]) * (-1);
                                            ecipeDetailInsertRow["LEECHDOMNO"] = ecipeDetailRow["LEECHDOMNO"];
                                            ecipeDetailInsertRow["OPERATEDATE"] = operateTime;
                                            // A new order id is drawn from the shared connection
                                            // for each inserted row, so reversal rows never reuse
                                            // the original order id.
                                            ecipeDetailInsertRow["ORDERID"] = MaxOrder.GetMaxDetailOrderID(dataAccess);
                                            ecipeDetailInsertRow["WHOLESALEPRICE"] = ecipeDetailRow["WHOLESALEPRICE"];
                                            ecipeDetailInsertRow["RETAILPRICE"] = ecipeDetailRow["RETAILPRICE"];
                                            ecipeDetailInsertRow["SERIALNO"] = ecipeDetailRow["SERIALNO"];
                                            ecipeDetailInsertData.Tables[0].Rows.Add(ecipeDetailInsertRow);

                                            //更新明细表
                                            listDrugStorageDAO.UpdateListdrugStorageAmout(ecipeDetailRow["DRUGSTOREID"].ToString(), ecipeDetailRow["LEECHDOMNO"].ToString(), ecipeDetailRow["BATCHSERIAL"].ToString(), Convert.ToInt32(ecipeDetailRow["LEECHDOMAMOUNT"]));
                                            //更新总表
                                            countDrugstoreDAO.UpdateCountStorageAmout(ecipeDetailRow["DRUGSTOREID"].ToString(), ecipeDetailRow["LEECHDOMNO"].ToString(), Convert.ToInt32(ecipeDetailRow["LEECHDOMAMOUNT"]));
                                        }
                                        // GetChanges is taken before AcceptChanges below. The
                                        // update and the profit-and-loss record both see the rows
                                        // just marked cancelled.
                                        EcipeDetailDAO.updateEntity(ecipeDetailFindData.GetChanges());
                                        EcipeDetailDAO.insertEntity(ecipeDetailInsertData);

                                        //药品盈亏表记录
                                        adjustPriceRules.RefundProfitLoss(dataAccess, strOperator, operateTime, ecipeDetailFindData.Tables[0].Rows[0]["DRUGSTOREID"].ToString(), ecipeDetailFindData.GetChanges(), diagnoseID, "门诊退费");
                                        // The profit-and-loss call reads the drug store of the
                                        // first batch row, so a drug line with no batch rows
                                        // throws there. AcceptChanges then clears the change state
                                        // after both saves.
                                        ecipeDetailFindData.AcceptChanges();
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                            #region 更新收费项目状态
                            // For a row that came from a doctor's recipe, that recipe is set to
                            // state 2.
                            if (row["CLINICRECIPEID"].ToString().Trim() != "")
                            {
                                EntityDAO.His.ClinicDoctor.ClinicPhysicianRecipeDAO ClinicPhysicianRecipeDAO = new EntityDAO.His.ClinicDoctor.ClinicPhysicianRecipeDAO(dataAccess);
                                ClinicPhysicianRecipeDAO.updateRecipeState(row["CLINICRECIPEID"].ToString().Trim(), 2);
                            }
                            #endregion
                        }
                        #endregion
                        #region 更新就诊发票库存
                        // A non-zero fees-per-invoice setting selects the overload that takes that
                        // count. Zero uses the plain overload.
                        if (nTypeFee != 0)
                        {
                            UpdateReturnInvoiceID(dataAccess, chargingDetailAccount, nTypeFee);
                        }
                        else
                        {
                            UpdateReturnInvoiceID(dataAccess, chargingDetailAccount);
                        }
                        #endregion
                        // The four saves run in this order inside this invoice's transaction: the
                        // cancelled originals are updated, then the reversal rows are inserted,
                        // first for drugs, then for charge details.
                        EcipeMedicineDAO.updateEntity(NosenddrugFind);
                        EcipeMedicineDAO.insertEntity(medichineFind);
                        DetailAccountDAO.updateEntity(detailAccountFind);
                        DetailAccountDAO.insertEntity(chargingDetailAccount);
                        #region 赋值
                        // The reversal rows are copied into the batch-wide sets with ImportRow, so
                        // the printing step sees rows from every refunded invoice.
                        foreach (DataRow dr in chargingDetailAccount.Tables[0].Rows)
                        {
                            detailData.Tables[0].ImportRow(dr);
                        }
                        foreach (DataRow dr in medichineFind.Tables[0].Rows)
                        {
                            ecipeMedicineData.Tables[0].ImportRow(dr);
                        }
                        #endregion
                        //如果开票人和收费人不一致，则调用退费释放发票函数
                        if (strOperator != detailAccountFind.Tables[0].Rows[0]["INVOICEOPERATOR"].ToString().Trim())
                        {
                            UpdateInvoiceUseDetaliByReturn(strOperator, dataAccess);
                        }
                        else
                        {
                            //如果是结帐点操作员则按照结帐时间来判断发票是否回掉
                            if (sstrchargefeeclose == "1")//结帐点操作员
                            {
                                // For the same operator with checkout enabled, ReturnOrNullify on
                                // the original invoice date decides. A result of "2" takes the
                                // refund path, any other result takes the normal invoice-use
                                // update.
                                ReckonAccountsDAO RADAO = new ReckonAccountsDAO(dataAccess);
                                if (RADAO.ReturnOrNullify(invoiceDate, strOperator, "门诊") == "2")
                                {
                                    UpdateInvoiceUseDetaliByReturn(strOperator, dataAccess);
                                }
                                else
                                {
                                    UpdateInvoiceUseDetali(strOperator, dataAccess);
                                }
                            }
                            else
                            {
                                // With checkout disabled the same decision is made, but through
                                // the closing-time DAO created at the start.
                                if (RADao.ReturnOrNullify(invoiceDate, strOperator, "门诊") == "2")
                                {
                                    UpdateInvoiceUseDetaliByReturn(strOperator, dataAccess);
                                }
                                else
                                {
                                    UpdateInvoiceUseDetali(strOperator, dataAccess);
                                }
                            }
                        }
                        //退费时删削减已做药品
                        EntityDAO.His.Pharmacy.DosageDAO Dao = new EntityDAO.His.Pharmacy.DosageDAO(dataAccess);
                        // For each drug line of the original invoice, the prepared dosage records
                        // are deleted for its executing office and detail account id.
                        foreach (DataRow dr in detailAccountFind.Tables[0].Rows)
                        {
                            if (dr["ITEMID"].ToString() == "01" || dr["ITEMID"].ToString() == "02" || dr["ITEMID"].ToString() == "03" || dr["ITEMID"].ToString() == "04")
                            {
                                Dao.DeleteDosageInfoByDetailID(dr["EXECOFFICEID"].ToString(),dr["DETAILACCOUNTID"].ToString());
                            }
                        }
						//更新结算明细表
                        EntityDAO.His.Clinic.ClinicBalanceDAO clinicBalanceDAO = new EntityDAO.His.Clinic.ClinicBalanceDAO(dataAccess);
                        ClinicBalanceData clinicBalanceFindData;
                        ClinicBalanceData  clinicBalanceInsertDate = new ClinicBalanceData();
                        // When balance records exist for this invoice, the newer refund method is
                        // used. Otherwise the else branch rebuilds balance rows from the detail
                        // rows.
                        clinicBalanceFindData =(ClinicBalanceData) clinicBalanceDAO.FindByPrimaryKey(strInvoiceID);
                        if (clinicBalanceFindData.Tables.Count > 0 && clinicBalanceFindData.Tables[0].Rows.Count > 0)//新退费方式
                        {
                            string strreturnmode = SystemInfo.SystemConfigs["门诊退费金额返还患者方式"].DefaultValue;
                            // This is the total of all balance rows of the invoice. For example, a
                            // cash row of 30 and a deposit row of 20 give 50, which is reported
                            // under one payment mode in the first two return methods.
                            decimal returnmoney = Convert.ToDecimal(clinicBalanceFindData.Tables[0].Compute("SUM(MONEY)", ""));
                            // Method "1" returns the whole amount as cash. The amount is added to
                            // any cash total already collected from earlier invoices in this
                            // batch.
                            if (strreturnmode == "1")//全部退现金
                            {
                                InsertNewClinicBalance(dataAccess, clinicBalanceFindData, chargingDetailAccount, strOperator, operateTime, "现金");
                                if(returnMoneyList.ContainsKey("现金"))
                                {
                                    decimal returnedTotal=Convert.ToDecimal(returnMoneyList["现金"]);
                                    returnMoneyList["现金"] = returnedTotal + returnmoney;
                                }
                                else
                                    returnMoneyList.Add("现金", returnmoney);
                            }
                            else if (strreturnmode == "2")
                            {
                                // In method "2" the whole amount goes back as deposit only when
                                // the first balance row was paid from a stored card and the
                                // patient still has a card. In every other case it goes back as
                                // cash.
                                if (clinicBalanceFindData.Tables[0].Rows[0]["ISSTOREDCARD"].ToString() == "1")//预交金
                                {
                                    CardSavingRules cardrules = new CardSavingRules();
                                    CardAuthorizationDAO CardAuthorizationDAO = new CardAuthorizationDAO(dataAccess);
                                    // The card lookup uses the diagnose number from the first
                                    // detail row. With a card found, the full returnmoney is
                                    // credited to the card with the refund label.
                                    DataSet cardSet = CardAuthorizationDAO.FinAllByDiagNo(diagnoseID);
                                    if (cardSet.Tables[0].Rows.Count > 0)//存在就诊卡
                                    {
                                        InsertNewClinicBalance(dataAccess, clinicBalanceFindData, chargingDetailAccount, strOperator, operateTime, "预交金");
                                        cardrules.InsertByBalance(dataAccess, diagnoseID, returnmoney, "退费", strOperator, operateTime);
                                        if(returnMoneyList.ContainsKey("预交金"))
                                        {
                                            decimal returnedTotal=Convert.ToDecimal(returnMoneyList["预交金"]);
                                            returnMoneyList["预交金"] = returnedTotal + returnmoney;
                                        }
                                        else
                                            returnMoneyList.Add("预交金", returnmoney);
                                    }
                                    else
                                    {
                                        InsertNewClinicBalance(dataAccess, clinicBalanceFindData, chargingDetailAccount, strOperator, operateTime, "现金");
                                        if (returnMoneyList.ContainsKey("现金"))
                                        {
                                            decimal returnedTotal = Convert.ToDecimal(returnMoneyList["现金"]);
                                            returnMoneyList["现金"] = returnedTotal + returnmoney;
                                        }
                                        else
                                            returnMoneyList.Add("现金", returnmoney);
                                    }
                                }
                                else
                                {
                                    InsertNewClinicBalance(dataAccess, clinicBalanceFindData, chargingDetailAccount, strOperator, operateTime, "现金");
                                    if (returnMoneyList.ContainsKey("现金"))
                                    {
                                        decimal returnedTotal = Convert.ToDecimal(returnMoneyList["现金"]);
                                        returnMoneyList["现金"] = returnedTotal + returnmoney;
                                    }
                                    else
                                        returnMoneyList.Add("现金", returnmoney);
                                }
                            }
                            else
                            {
                                // For any other method value, each balance row is reversed in its
                                // own payment mode. The original row is marked cancelled and a
                                // negated row with a fresh balance id is added.
                                foreach (DataRow row in clinicBalanceFindData.Tables[0].Rows)
                                {
                                    row["CANCELMARK"] = 1;
                                    // All reversal detail rows carry CANCELMARK 2, so this takes
                                    // the invoice number of the first one. If the invoice had no
                                    // reversal rows, it stays empty.
                                    DataRow[] cashmoneyrows = chargingDetailAccount.Tables[0].Select("CANCELMARK = 2");
                                    string strOpinvoiceid = string.Empty;
                                    if (cashmoneyrows.Length > 0)
                                        strOpinvoiceid = cashmoneyrows[0]["INVOICEID"].ToString();
                                    DataRow rowinsert = clinicBalanceInsertDate.Tables[0].NewRow();
                                    rowinsert["CLINICBALANCEID"] = MaxOrder.GetKeyMaxValusID(dataAccess, "ClinicBalanceID");
                                    rowinsert["DIAGNOSEID"] = row["DIAGNOSEID"];
                                    rowinsert["SICKTYPEID"] = row["SICKTYPEID"];
                                    rowinsert["INVOICEID"] = strOpinvoiceid;
                                    // Pooled-fund and account payments keep their mode. Deposit
                                    // payments stay deposit and credit the card only when the
                                    // patient has a card, otherwise they become cash. All other
                                    // modes become cash.
                                    if (row["BALANCEMODE"].ToString().Trim() == "统筹支付" || row["BALANCEMODE"].ToString().Trim() == "账户支付")
                                        rowinsert["BALANCEMODE"] = row["BALANCEMODE"];
                                    else if (row["BALANCEMODE"].ToString().Trim() == "预交金")
                                    {
                                        CardSavingRules cardrules = new CardSavingRules();
                                        CardAuthorizationDAO CardAuthorizationDAO = new CardAuthorizationDAO(dataAccess);
                                        DataSet cardSet = CardAuthorizationDAO.FinAllByDiagNo(diagnoseID);
                                        if (cardSet.Tables[0].Rows.Count > 0)//存在就诊卡
                                        {
                                            rowinsert["BALANCEMODE"] = row["BALANCEMODE"];
                                            cardrules.InsertByBalance(dataAccess, diagnoseID, Convert.ToDecimal(row["MONEY"]), "退费", strOperator, operateTime);
                                        }
                                        else
                                            rowinsert["BALANCEMODE"] = "现金";
                                    }
                                    else
                                        rowinsert["BALANCEMODE"] = "现金";
                                    // A balance row of 30 gives a reversal row of -30.
                                    // returnMoneyList instead receives the positive 30 under the
                                    // chosen mode.
                                    rowinsert["MONEY"] = Convert.ToDecimal(row["MONEY"]) * -1;
                                    rowinsert["CANCELMARK"] = 2;
                                    rowinsert["OPERATORID"] = strOperator;
                                    rowinsert["OPERATEDATE"] = operateTime;
                                    rowinsert["ISSTOREDCARD"] = row["ISSTOREDCARD"];
                                    rowinsert["REMARKS"] = row["REMARKS"];
                                    clinicBalanceInsertDate.Tables[0].Rows.Add(rowinsert);
                                    // Amounts for the same mode add up across rows and invoices.
                                    // For example, cash 30 on one invoice and cash 12 on the next
                                    // gives 42 under cash.
                                    if (returnMoneyList.ContainsKey(rowinsert["BALANCEMODE"].ToString().Trim()))
                                    {
                                        returnMoneyList[rowinsert["BALANCEMODE"].ToString().Trim()] = Convert.ToDouble(returnMoneyList[rowinsert["BALANCEMODE"].ToString().Trim()]) + Convert.ToDouble(row["MONEY"]);
                                    }
                                    else
                                        returnMoneyList.Add(rowinsert["BALANCEMODE"].ToString().Trim(), Convert.ToDecimal(row["MONEY"]));
                                }
                                // Only this per-row branch saves the balance data itself. The two
                                // earlier methods write through InsertNewClinicBalance.
                                clinicBalanceDAO.updateEntity(clinicBalanceFindData);
                                clinicBalanceDAO.insertEntity(clinicBalanceInsertDate);
                            }
                        }
                        else//老退费方式，旧数据处理。
                        {
                            decimal decselfmoney, keptSelfMoney;
                            // Older invoices have no balance rows, so the paid amount is rebuilt
                            // as the sum of SELFMONEY over the original detail rows. For example,
                            // 12 and 8 give 20.
                            decselfmoney = Convert.ToDecimal(detailAccountFind.Tables[0].Compute("SUM(SELFMONEY)", ""));
                            string strClinicBalanceID = MaxOrder.GetKeyMaxValusID(dataAccess, "ClinicBalanceID");
                            // The first rebuilt row restores the original cash payment as
                            // cancelled, with the original operator and operate date.
                            DataRow cancelledFeeRow = clinicBalanceInsertDate.Tables[0].NewRow();
                            cancelledFeeRow["CLINICBALANCEID"] = strClinicBalanceID;
                            cancelledFeeRow["DIAGNOSEID"] = detailAccountFind.Tables[0].Rows[0]["DIAGNOSEID"];
                            cancelledFeeRow["SICKTYPEID"] = detailAccountFind.Tables[0].Rows[0]["SICKTYPEID"];
                            cancelledFeeRow["INVOICEID"] = detailAccountFind.Tables[0].Rows[0]["INVOICEID"];
                            cancelledFeeRow["BALANCEMODE"] = "现金";
                            cancelledFeeRow["MONEY"] = decselfmoney;
                            cancelledFeeRow["CANCELMARK"] = 1;
                            cancelledFeeRow["OPERATORID"] = detailAccountFind.Tables[0].Rows[0]["OPERATORID"];
                            cancelledFeeRow["OPERATEDATE"] = detailAccountFind.Tables[0].Rows[0]["OPERATEDATE"];
                            cancelledFeeRow["ISSTOREDCARD"] = 0;
                            cancelledFeeRow["REMARKS"] = "老系统数据";
                            clinicBalanceInsertDate.Tables[0].Rows.Add(cancelledFeeRow);
                            // The second row shares the same balance id and holds the negated
                            // amount, -20 in the example, under the current operator and time. It
                            // is marked as a reversal.
                            DataRow reverseFeeRow = clinicBalanceInsertDate.Tables[0].NewRow();
                            reverseFeeRow["CLINICBALANCEID"] = strClinicBalanceID;
                            reverseFeeRow["DIAGNOSEID"] = detailAccountFind.Tables[0].Rows[0]["DIAGNOSEID"];
                            reverseFeeRow["SICKTYPEID"] = detailAccountFind.Tables[0].Rows[0]["SICKTYPEID"];
                            reverseFeeRow["INVOICEID"] = detailAccountFind.Tables[0].Rows[0]["INVOICEID"];
                            reverseFeeRow["BALANCEMODE"] = "现金";
                            reverseFeeRow["MONEY"] = decselfmoney * -1;
                            reverseFeeRow["CANCELMARK"] = 2;
                            reverseFeeRow["OPERATORID"] = strOperator;
                            reverseFeeRow["OPERATEDATE"] = operateTime;
                            reverseFeeRow["ISSTOREDCARD"] = 0;
                            reverseFeeRow["REMARKS"] = "老系统数据";
                            clinicBalanceInsertDate.Tables[0].Rows.Add(reverseFeeRow);
                            if (chargingDetailAccount.Tables[0].Select("CANCELMARK = 0").Length > 0)
                            {
                                keptSelfMoney = Convert.ToDecimal(chargingDetailAccount.Tables[0].Compute("SUM(SELFMONEY)", "CANCELMARK = 0"));
                                DataRow clinicBalanceFeeRow = clinicBalanceInsertDate.Tables[0].NewRow();
                                clinicBalanceFeeRow["CLINICBALANCEID"] = MaxOrder.GetKeyMaxValusID(dataAccess, "ClinicBalanceID");
                                clinicBalanceFeeRow["DIAGNOSEID"] = chargingDetailAccount.Tables[0].Select("CANCELMARK = 0")[0]["DIAGNOSEID"];
                                clinicBalanceFeeRow["SICKTYPEID"] = chargingDetailAccount.Tables[0].Select("CANCELMARK = 0")[0]["SICKTYPEID"];
                                clinicBalanceFeeRow["INVOICEID"] = chargingDetailAccount.Tables[0].Select("CANCELMARK = 0")[0]["INVOICEID"];
                                clinicBalanceFeeRow["BALANCEMODE"] = "现金";
                                clinicBalanceFeeRow["MONEY"] = keptSelfMoney;
                                clinicBalanceFeeRow["CANCELMARK"] = 0;
                                clinicBalanceFeeRow["OPERATORID"] = strOperator;
                                clinicBalanceFeeRow["OPERATEDATE"] = operateTime;
                                clinicBalanceFeeRow["ISSTOREDCARD"] = 0;
                                clinicBalanceFeeRow["REMARKS"] = "老系统数据";
                                clinicBalanceInsertDate.Tables[0].Rows.Add(clinicBalanceFeeRow);
                            }
                            // This path only inserts the rebuilt balance rows and adds nothing to
                            // returnMoneyList.
                            clinicBalanceDAO.insertEntity(clinicBalanceInsertDate);
 
                        }
                        // Committing here makes each invoice's refund permanent on its own. A
                        // failure on a later invoice does not undo invoices already committed.
                        transaction.Commit();
                        arrInvoices.Add(selectRow["INVOICEID"].ToString().Trim());
                    }
                }
                #region 打印回退发票
                // With a fees-per-invoice setting, drug-detail printing takes priority over
                // item-detail printing, and the plain refund invoice is the fallback. With the
                // setting at zero, printExitFee builds the printout.
                if (nTypeFee != 0)
                {
                    if (iMactedlist == "1")
                    {
                        return BuildInvoice(detailData, ecipeMedicineData, dataAccess, nTypeFee);
                    }
                    //一票多费
                    else if (sModel == "1")//判断是否打印明细    
                    {
                        return BuildDetailInvoice(dataAccess, detailData, nTypeFee);
                    }
                    else
                        return BuildReturnInvoice(detailData, nTypeFee);
                }
                else
                {
                    return printExitFee(detailData, nTypeFee);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Only the transaction of the invoice in progress is rolled back. It stays null if
                // the failure happened before any invoice started one.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                // Every failure, including the closed-books and dispensed-drug checks, reaches the
                // caller as a LogonException carrying the original message and inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The shared connection is closed on both success and failure, after the returned
                // data set has been built.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Opens a connection, lets DetailAccountDAO query detail rows for the office, time range,
        /// amount and item id given, and closes the connection in finally. Errors are rethrown as
        /// LogonException.
        /// </summary>
        public DataSet QueryDetailbyOfficeIDandDate(DateTime startTime, DateTime endTime, int amount, string officeID, string ItemID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DetailAccountDAO DAO = new DetailAccountDAO(dataAccess);
                return DAO.QueryDetailbyOfficeIDandDate(startTime, endTime, amount, officeID, ItemID);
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
        /// Opens a connection, lets DetailAccountDAO query items for the given office, and always
        /// closes it again. Errors are rethrown as LogonException.
        /// </summary>
        public DataSet QueryItembyOfficeIDandDate(string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DetailAccountDAO DAO = new DetailAccountDAO(dataAccess);
                return DAO.QueryItembyOfficeIDandDate(officeID);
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
	}
}
