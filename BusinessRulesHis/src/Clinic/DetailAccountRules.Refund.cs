/*
 * Reverses one outpatient invoice inside a single database transaction and returns a data set for
 * printing the refund. ClinicRefund walks every detail-account row of the invoice: it writes a
 * negated copy of each row, flags the original as cancelled, and for drug and material items also
 * reverses dispensing, stock and cost records. Where a quantity is charged again, it builds
 * replacement rows under a placeholder detail id. After the loop it numbers the new rows, deducts
 * stock again for re-charged items, saves all data sets, updates invoice usage and dosage records,
 * and writes balance rows that report the returned money per payment mode in returnMoneyList.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using IDataAccess = Sylatro.Data.IDataAccess;
using EntityDAO.His.Clinic;
using EntityData.His.Clinic;
using EntityData.His.Storeroom;
using EntityDAO.His.Common;
using EntityDAO.His.Storeroom;
using BusinessRules.His.Storeroom;
using EntityData.His.Pharmacy;
using EntityDAO.His.Pharmacy;
using BusinessRules.His.Pharmacy;
using System.Collections;
using EntityDAO.His.ClinicDoctor;
using BusinessRules.His.CardClubManager;
using EntityDAO.His.CardClubManager;

namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// 一般业务规则类
    /// </summary>
    public partial class DetailAccountRules
    {
        #region 获取门诊退费的发票
        /// <summary>
        /// 门诊退费
        /// </summary>
        /// <param name="detailAccount">退费单据</param>
        /// <param name="ecipeMedicine">用药详细表</param>
        /// <param name="strOperator">退费操作人</param>
        /// <returns></returns>
        public DataSet ClinicRefund(DetailAccountData detailAccount, EcipeMedicineData ecipeMedicine, string strOperator, out Hashtable returnMoneyList)
        {
            // Flags shared across the loop: isCreated is set when a drug row gets a replacement
            // medicine row and is cleared after each drug row, while isLeechdom and isExist
            // describe the dispensing records of the current row.
            bool isCreated = false;
            bool isLeechdom = false;
            bool isExist = false;
            // dSelfMoey holds a quantity, not money: AMOUNT minus EXISTINGAMOUNT of the current
            // medicine row.
            double dSelfMoey = 0;
            // pr sums the rounded money of the re-charged quantity over the medicine rows of one
            // drug detail row; it is reset for every drug row and becomes MONEY of that row's
            // replacement detail row.
            decimal pr = 0;
            // dcMoney and dcPr are recomputed for each medicine row as unit price times AMOUNT and
            // unit price times EXISTINGAMOUNT.
            decimal dcMoney = 0;
            decimal dcPr = 0;
            // intMaxID is bumped once per drug detail row and stamped as DETAILACCOUNTID on both
            // that row's replacement medicine rows and its replacement detail row, and both sets
            // are later passed together to UpdateDetailAccountID.
            int intMaxID = 0;

            // Formatting and reparsing drops the fractional seconds, so every row written by this
            // refund carries the same whole-second timestamp.
            DateTime operatorDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // unitToPack converts a re-charged quantity into a package count for rows whose
            // outpatient unit is the package unit.
            UnitToPack unitToPack = new UnitToPack();
            #region 准备数据

            // 各支付方式的退费金额
            returnMoneyList = new Hashtable();

            // 发票退费解决方案
            // 返回退费发票数据集
            DetailAccountData dtReturnDetailAccount = new DetailAccountData();

            // 返回原发票数据集
            DetailAccountData dtOldDetailAccount = new DetailAccountData();

            // 返回新医材数据
            EcipeMedicineData dtNewEcipeMedicine = new EcipeMedicineData();

            // 返回原医材数据
            EcipeMedicineData dtOldEcipeMedicine = new EcipeMedicineData();

            // 返回药房发药数据
            DiagSendLeechdomData dtNewLeechdom = new DiagSendLeechdomData();
            // dtOldLeechdom gathers the original dispensing records whose LEECHDOMSTATE was moved
            // to 1; they are written back with updateEntity after the loop.
            DiagSendLeechdomData dtOldLeechdom = new DiagSendLeechdomData();
            
            // Reassigned for each drug detail row to the dispensing records of that row.
            DataSet sendLeechdomSet = new DataSet();
            // 原发票号
            strInvoiceID = ((DataSet)detailAccount).Tables[0].Rows[0]["INVOICEID"].ToString().Trim();

            //原发票时间
            DateTime reckoningDate = Convert.ToDateTime(((DataSet)detailAccount).Tables[0].Rows[0]["INVOICEDATE"]);
            //流水号
            string diagId = ((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim();

            //是否发药
            string isLeechdomSend = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();

            //外发医材减库存方式
            string outSendEcipe = SystemInfo.SystemConfigs["门诊医材减库存方式"].DefaultValue;

            // When this is "1", the settlement check that picks the invoice-usage update goes
            // through ReckonAccountsDAO; otherwise it goes through the reckon-time DAO.
            string isUseReckonAccounts = SystemInfo.SystemConfigs["门诊是否使用结帐功能"].DefaultValue;

            // 门诊收费时分币处理方式
            string denominationMode = SystemInfo.SystemConfigs["门诊收费时分币处理方式"].DefaultValue;

            // 门诊退费是否正票
            string returnMark = SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();
            // 发票工本费标准
            string billFee = SystemInfo.SystemConfigs["发票工本费标准"].DefaultValue.ToString().Trim();
            //工本费 不应为null
            if (billFee == "" || billFee == null)
            {
                // An empty setting becomes "0", so the bill fee written to the first replacement
                // row is always numeric text.
                billFee = "0";
            }
            // 发票工本费收费项目
            int billFee_Charge = Convert.ToInt32(SystemInfo.SystemConfigs["门诊发票费项目"].DefaultValue);

            // 发票中工本费一票几收
            int billFee_BillPrint = Convert.ToInt32(SystemInfo.SystemConfigs["门诊发票一票几费"].DefaultValue);

            // 门诊发票是否打印项目明细
            string isPrintDetailItem = SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;

            // 门诊发票是否打印药品明细
            string isPrintDetailMedicine = SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;

            // 门诊退费是否启用预摆药
            string isPreparation = SystemInfo.SystemConfigs["是否启用预摆药"].DefaultValue;

            // 门诊退费是否启用配药窗口
            string isElectuary = SystemInfo.SystemConfigs["是否启用配药窗口"].DefaultValue;

            // Set once a replacement row has taken the bill fee; it is never reset, so at most one
            // row in the whole refund gets it.
            bool blnCreated = false;

            #endregion

            // One data access object is opened and shared by every DAO and rules call below, which
            // lets the single transaction cover all writes; it is closed in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            // All DAOs are built on the same dataAccess, so their statements run inside the
            // transaction started next.
            DetailAccountDAO detailDao = new DetailAccountDAO(dataAccess);
            EcipeMedicineDAO medicineDao = new EcipeMedicineDAO(dataAccess);
            EcipeDetailDAO ecipeDetailDao = new EcipeDetailDAO(dataAccess);

            DiagSendLeechdomDAO leechdomDao = new DiagSendLeechdomDAO(dataAccess);

            // The transaction begins before the settlement check, so a refusal also goes through
            // the rollback path.
            SingleTransaction sTransaction = new SingleTransaction(dataAccess);
            sTransaction.Begin();
            try
            {
                ReckonAccountsTimeDAO timeDao = new ReckonAccountsTimeDAO(dataAccess);
                // The end time read for this operator in the outpatient scope is compared with the
                // refund time. Example: an end time of 18:00 with a refund stamped 17:59 throws,
                // and the refund is refused.
                DateTime returnFeeDate = timeDao.GetEndTime(strOperator, "门诊");
                if (returnFeeDate > operatorDate)
                {
                    throw new Exception("该时间段已经结帐，不能退费，请重试!");
                }
                DetailAccountDAO dal = new DetailAccountDAO(dataAccess);
                CountDrugstoreProxy cdp = null;
                ListDrugStorageProxy ldp = null;
                // The two storage proxies are created once per refund and shared by every material
                // and drug stock update in the loop.
                if (cdp == null) cdp = new CountDrugstoreProxy(dataAccess);
                if (ldp == null) ldp = new ListDrugStorageProxy(dataAccess);
                // Each row of the original invoice is handled on its own; ITEMID 01 to 04 take the
                // drug and material branch, and every other value takes the plain-item branch.
                foreach (DataRow dr in ((DataSet)detailAccount).Tables[0].Rows)
                {
                    // 其他部分
                    if ((dr["ITEMID"].ToString().Trim() != "01") && (dr["ITEMID"].ToString().Trim() != "02")
                        && (dr["ITEMID"].ToString().Trim() != "03") && (dr["ITEMID"].ToString().Trim() != "04"))
                    {
                        //负
                        DataRow drnewReturnRow = ((DataSet)dtReturnDetailAccount).Tables[0].NewRow();

                        // Money columns of the reversal row are negated, e.g. CASHDEFRAY 25.50
                        // becomes -25.50, so the reversal nets the original out when both are
                        // summed.
                        drnewReturnRow["ACCOUNTDEFRAY"] = Convert.ToDouble(dr["ACCOUNTDEFRAY"]) * -1;
                        drnewReturnRow["BALANCEMARK"] = dr["BALANCEMARK"];
                        drnewReturnRow["BALANCEMODE"] = dr["BALANCEMODE"];
                        // BILLFEE is negated only when present; a DBNull leaves the column unset
                        // on the reversal row.
                        if (dr["BILLFEE"] != DBNull.Value) drnewReturnRow["BILLFEE"] = Convert.ToDouble(dr["BILLFEE"]) * -1;
                        drnewReturnRow["CARDID"] = dr["CARDID"];
                        drnewReturnRow["CASHDEFRAY"] = Convert.ToDouble(dr["CASHDEFRAY"]) * -1;
                        drnewReturnRow["CHARGEITEM"] = dr["CHARGEITEM"];
                        drnewReturnRow["ITEMID"] = dr["ITEMID"];
                        drnewReturnRow["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"];
                        drnewReturnRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        drnewReturnRow["DISCOUNTDEFRAY"] = Convert.ToDouble(dr["DISCOUNTDEFRAY"]) * -1;
                        drnewReturnRow["DOCTORID"] = dr["DOCTORID"];
                        drnewReturnRow["EXECOFFICEID"] = dr["EXECOFFICEID"];
                        drnewReturnRow["INVOICEID"] = dr["INVOICEID"];
                        // MONEY and SELFMONEY come from OLDMONEY and OLDSELFMONEY rather than the
                        // current columns; the original row is reset to those same values a few
                        // lines below.
                        drnewReturnRow["MONEY"] = Convert.ToDouble(dr["OLDMONEY"]) * -1;
                        drnewReturnRow["OPERATEDATE"] = operatorDate;
                        drnewReturnRow["OPERATORID"] = strOperator;
                        drnewReturnRow["OPERATEORDERID"] = dr["OPERATEORDERID"];
                        drnewReturnRow["ORDERID"] = dr["ORDERID"];
                        drnewReturnRow["OVERTYPE"] = dr["OVERTYPE"];
                        drnewReturnRow["REGISTERID"] = dr["REGISTERID"];
                        drnewReturnRow["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                        drnewReturnRow["SELFMONEY"] = Convert.ToDouble(dr["OLDSELFMONEY"]) * -1;
                        drnewReturnRow["SUMMARY"] = dr["SUMMARY"];
                        drnewReturnRow["UNIT"] = dr["UNIT"];
                        drnewReturnRow["UNITECODE"] = dr["UNITECODE"];
                        drnewReturnRow["UNITPRICE"] = dr["UNITPRICE"];
                        drnewReturnRow["ECIPENUM"] = dr["ECIPENUM"];
                        // With the negative-invoice setting at "1" the reversal row is stored with
                        // PITCHON false, otherwise with true.
                        if (returnMark == "1")
                        {
                            drnewReturnRow["PITCHON"] = false;
                        }
                        else
                        {
                            drnewReturnRow["PITCHON"] = true;
                        }
                        drnewReturnRow["SICKTYPEID"] = dr["SICKTYPEID"];
                        // CANCELMARK codes used throughout: 2 marks a reversal row, 1 an original
                        // that has been cancelled, and 0 a replacement row that is charged again.
                        drnewReturnRow["CANCELMARK"] = 2;
                        drnewReturnRow["AMOUNT"] = Convert.ToDouble(dr["AMOUNT"]) * -1;
                        drnewReturnRow["MEDICARETYPE"] = dr["MEDICARETYPE"];
                        drnewReturnRow["ESCAPECHARGEMARK"] = dr["ESCAPECHARGEMARK"];
                        drnewReturnRow["ACCOUNTBALANCE"] = dr["ACCOUNTBALANCE"];
                        drnewReturnRow["INVOICEITEM"] = dr["INVOICEITEM"];
                        drnewReturnRow["CLINICRECIPEID"] = dr["CLINICRECIPEID"];
                        drnewReturnRow["UPLOADTIME"] = dr["UPLOADTIME"];
                        drnewReturnRow["TRANSNUMBER"] = dr["TRANSNUMBER"];

                        // Balance and invoice fields of the reversal take the refunding operator
                        // and the refund time, not the values of the original charge.
                        drnewReturnRow["BALANCEOPERATOR"] = strOperator;
                        drnewReturnRow["BALANCEDATE"] = operatorDate;
                        drnewReturnRow["BALANCESTATE"] = dr["BALANCESTATE"];
                        drnewReturnRow["INVOICEDATE"] = operatorDate;
                        drnewReturnRow["INVOICEOPERATOR"] = strOperator;
                        ((DataSet)dtReturnDetailAccount).Tables[0].Rows.Add(drnewReturnRow);


                        // 修改原记录标记
                        dr.BeginEdit();
                        // The original is flagged cancelled and its MONEY and SELFMONEY are
                        // restored from the OLD columns; detailDao.updateEntity writes these edits
                        // after the loop.
                        dr["CANCELMARK"] = 1;
                        dr["MONEY"] = dr["OLDMONEY"];
                        dr["SELFMONEY"] = dr["OLDSELFMONEY"];
                        dr.EndEdit();


                        //加数据
                        if (Convert.ToDecimal(dr["EXISTINGAMOUNT"]) == 0)
                        {
                            DataRow drnewRow = ((DataSet)dtReturnDetailAccount).Tables[0].NewRow();

                            drnewRow["ACCOUNTDEFRAY"] = dr["ACCOUNTDEFRAY"];
                            drnewRow["BALANCEMARK"] = dr["BALANCEMARK"];
                            drnewRow["BALANCEMODE"] = dr["BALANCEMODE"];

                            // Only the first replacement row across the whole refund carries the
                            // bill fee.
                            if (!blnCreated)
                            {
                                // In this branch the fee is skipped while both the invoice-fee
                                // item setting and the fee-per-invoice setting are 1; blnCreated
                                // then stays false, so a later drug replacement row can still take
                                // it.
                                if (!((billFee_Charge == 1) && (billFee_BillPrint == 1)))
                                {
                                    drnewRow["BILLFEE"] = billFee;
                                    blnCreated = true;
                                }
                            }

                            drnewRow["CARDID"] = dr["CARDID"];
                            // CASHDEFRAY is OLDMONEY rounded to two decimals, e.g. 12.3456 becomes
                            // 12.35.
                            drnewRow["CASHDEFRAY"] = DecimalRound.Round(Convert.ToDecimal(dr["OLDMONEY"]), 2);
                            drnewRow["CHARGEITEM"] = dr["CHARGEITEM"];
                            drnewRow["ITEMID"] = dr["ITEMID"];
                            // DETAILACCOUNTID "1" and INVOICEID "0" are placeholders on the new
                            // row; the whole return set goes to UpdateReturnInvoiceID and
                            // UpdateDetailAccountID after the loop.
                            drnewRow["DETAILACCOUNTID"] = "1";
                            drnewRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            drnewRow["DISCOUNTDEFRAY"] = dr["DISCOUNTDEFRAY"];
                            drnewRow["DOCTORID"] = dr["DOCTORID"];
                            drnewRow["EXECOFFICEID"] = dr["EXECOFFICEID"];
                            drnewRow["INVOICEID"] = "0";
                            drnewRow["MONEY"] = dr["OLDMONEY"];
                            drnewRow["OPERATEDATE"] = operatorDate;
                            drnewRow["OPERATORID"] = strOperator;
                            drnewRow["OPERATEORDERID"] = dr["OPERATEORDERID"];
                            drnewRow["ORDERID"] = dr["ORDERID"];
                            drnewRow["OVERTYPE"] = dr["OVERTYPE"];
                            drnewRow["REGISTERID"] = dr["REGISTERID"];
                            drnewRow["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                            drnewRow["SELFMONEY"] = dr["OLDSELFMONEY"];
                            drnewRow["SUMMARY"] = dr["SUMMARY"];
                            drnewRow["UNIT"] = dr["UNIT"];
                            drnewRow["UNITECODE"] = dr["UNITECODE"];
                            drnewRow["UNITPRICE"] = dr["UNITPRICE"];
                            drnewRow["ECIPENUM"] = dr["ECIPENUM"];

                            // Replacement rows are written with PITCHON false whatever the
                            // negative-invoice setting is.
                            drnewRow["PITCHON"] = false;

                            drnewRow["SICKTYPEID"] = dr["SICKTYPEID"];
                            drnewRow["CANCELMARK"] = 0;
                            drnewRow["AMOUNT"] = Convert.ToDouble(dr["AMOUNT"]);
                            drnewRow["MEDICARETYPE"] = dr["MEDICARETYPE"];
                            drnewRow["ESCAPECHARGEMARK"] = dr["ESCAPECHARGEMARK"];
                            drnewRow["INVOICEITEM"] = dr["INVOICEITEM"];
                            drnewRow["CLINICRECIPEID"] = dr["CLINICRECIPEID"];
                            drnewRow["UPLOADTIME"] = dr["UPLOADTIME"];
                            drnewRow["TRANSNUMBER"] = dr["TRANSNUMBER"];

                            drnewRow["BALANCEOPERATOR"] = strOperator;
                            drnewRow["BALANCEDATE"] = operatorDate;
                            drnewRow["BALANCESTATE"] = dr["BALANCESTATE"];
                            drnewRow["INVOICEDATE"] = operatorDate;
                            drnewRow["INVOICEOPERATOR"] = strOperator;
                            ((DataSet)dtReturnDetailAccount).Tables[0].Rows.Add(drnewRow);

                        }
                        else
                        {
                            // An empty CLINICRECIPEID means the item has no physician recipe to
                            // update.
                            if (dr["CLINICRECIPEID"].ToString().Trim() != string.Empty)
                            {
                                ClinicPhysicianRecipeDAO cedal = new ClinicPhysicianRecipeDAO(dataAccess);
                                cedal.updateRecipeState(dr["CLINICRECIPEID"].ToString().Trim(), 2);
                            }
                        }
                    }
                    else
                    {
                        //药品
                        pr = 0;

                        // The dispensing records of this detail row decide whether the item was
                        // already handed out and whether its stock has to come back.
                        sendLeechdomSet = leechdomDao.QuerySendLeechdomByDetailID(dr["DETAILACCOUNTID"].ToString().Trim());

                        isLeechdom = sendLeechdomSet.Tables[0].Rows.Count > 0;

                        if (isLeechdom)                       
                        {
                            // 取得DataRow集合，用于保证所取得的是原数据，而非插入的新的数据
                            DataRow[] oldMedRows = ((DataSet)ecipeMedicine).Tables[0].Select("DETAILACCOUNTID = '" + dr["DETAILACCOUNTID"].ToString().Trim() + "'");

                            // 修改原记录标记
                            foreach (DataRow rowOldMed in oldMedRows)
                            {
                                rowOldMed.BeginEdit();
                                // Every medicine row of a dispensed item is flagged here; the flag
                                // is copied to the reversal medicine row and later decides whether
                                // the replacement row gets OLDORDERID.
                                rowOldMed["SENDLEECHDOMMARK"] = 1;
                                rowOldMed.EndEdit();
                            }

                            // isExist is true when no dispensing record is still in state 0, and
                            // the reversal of dispensing below runs only when at least one is.
                            // Example: states {1,1} give true and skip it; states {0,1} give false
                            // and reverse both records.
                            isExist = sendLeechdomSet.Tables[0].Select("LEECHDOMSTATE=0").Length == 0;
                        }

                        if (isLeechdom && (!isExist))
                        {
                            // Each dispensing record gets a negated copy in state 2 and is itself
                            // moved to state 1 before ImportRow copies it into dtOldLeechdom;
                            // ImportRow keeps the Modified state, so the later updateEntity call
                            // sees the edit.
                            foreach (DataRow row in sendLeechdomSet.Tables[0].Rows)
                            {
                                DataRow rowReturn = ((DataSet)dtNewLeechdom).Tables[0].NewRow();

                                rowReturn["ID"] = row["ID"];
                                // AMOUNT and TOTALMONEY are negated; the other columns are copied
                                // from the record.
                                rowReturn["AMOUNT"] = Convert.ToDecimal(row["AMOUNT"]) * -1;
                                rowReturn["CLINICDOCTORID"] = row["CLINICDOCTORID"];
                                rowReturn["DETAILACCOUNTID"] = row["DETAILACCOUNTID"];
                                rowReturn["DIAGNOSEID"] = row["DIAGNOSEID"];
                                rowReturn["DOSAGE"] = row["DOSAGE"];
                                rowReturn["DOSAGEPHYSICIANID"] = row["DOSAGEPHYSICIANID"];
                                rowReturn["ECIPEOPERATEDATE"] = row["ECIPEOPERATEDATE"];
                                rowReturn["ECIPEOPERATORID"] = row["ECIPEOPERATORID"];
                                rowReturn["ECIPESTOREROOMID"] = row["ECIPESTOREROOMID"];
                                rowReturn["EXECPHARMACYID"] = row["EXECPHARMACYID"];
                                rowReturn["LEECHDOMSTATE"] = 2;
                                rowReturn["OPERATEDATE"] = row["OPERATEDATE"];
                                rowReturn["OPERATORID"] = row["OPERATORID"];
                                rowReturn["REGISTEROFFICEID"] = row["REGISTEROFFICEID"];
                                rowReturn["SUMMARY"] = row["SUMMARY"];
                                rowReturn["SERIALNO"] = row["SERIALNO"];
                                rowReturn["LEECHDOMNO"] = row["LEECHDOMNO"];
                                rowReturn["UNITPRICE"] = row["UNITPRICE"];
                                rowReturn["TOTALMONEY"] = Convert.ToDecimal(row["TOTALMONEY"]) * -1;
                             
                                row.BeginEdit();
                                row["LEECHDOMSTATE"] = 1;
                                row.EndEdit();

                                ((DataSet)dtNewLeechdom).Tables[0].Rows.Add(rowReturn);
                                ((DataSet)dtOldLeechdom).Tables[0].ImportRow(row);
                                // ITEMID 04 is handled as a material and every other drug code as
                                // medicine, and each has its own setting for when stock is
                                // returned.
                                if (row["ITEMID"].ToString().Trim() != "04")
                                {
                                    //如果是按打包发药则在退费的时候要到发药药房增加数.
                                    if (isLeechdomSend == "2")
                                    {
                                        DiagSendLeechdomRules sendLeechdomRules = new DiagSendLeechdomRules();
                                        // AddClinicStore is called for each dispensing record
                                        // under stock-reduction setting "2"; the item's stock
                                        // detail rows are then reversed below.
                                        sendLeechdomRules.AddClinicStore(row, dataAccess, operatorDate);
                       
         
                                        ArrayList ecipelist = new ArrayList();
                                       
                                        // The second argument 0 is passed to FindEcipeDetail here,
                                        // unlike the single-argument call used for medicine rows
                                        // further down.
                                        DataSet ecipeDetailDataSet = ecipeDetailDao.FindEcipeDetail(dr["DETAILACCOUNTID"].ToString().Trim(), 0);

                                        if (ecipeDetailDataSet.Tables[0].Rows.Count > 0)
                                        {
                                            // Each stock detail row of the item is marked
                                            // cancelled and kept in ecipelist so that a negated
                                            // twin can be built from it.
                                            foreach (DataRow drnewRow in ecipeDetailDataSet.Tables[0].Rows)
                                            {
                                                drnewRow.BeginEdit();
                                                drnewRow["CANCELMARK"] = 1;
                                                drnewRow.EndEdit();
                                                ecipelist.Add(drnewRow);
                                            }

                                            // AcceptChanges runs before updateEcipeEntity, so the
                                            // rows handed to it are in the Unchanged state and
                                            // hold CANCELMARK 1.
                                            ecipeDetailDataSet.AcceptChanges();

                                            ecipeDetailDao.updateEcipeEntity(ecipeDetailDataSet);
                                            

                                            EcipeDetailData ecipeDetailData = new EcipeDetailData();

                                                foreach (DataRow drnewRow in ecipelist)
                                                {

                                                    // Each twin has CANCELMARK 2 and the refund time;
                                                    // batch, store, serial and the three prices are
                                                    // copied from the cancelled row.
                                                    DataRow reverseDetailRow = ((DataSet)ecipeDetailData).Tables[0].NewRow();

                                                    reverseDetailRow["DETAILACCOUNTID"] = drnewRow["DETAILACCOUNTID"].ToString();
                                                    reverseDetailRow["LEECHDOMNO"] = drnewRow["LEECHDOMNO"].ToString();
                                                    reverseDetailRow["BATCHSERIAL"] = drnewRow["BATCHSERIAL"].ToString();
                                                    // LEECHDOMAMOUNT is negated, e.g. 5 becomes -5;
                                                    // Convert.ToInt32 rounds a fractional amount to a
                                                    // whole number first.
                                                    reverseDetailRow["LEECHDOMAMOUNT"] = -1 * (Convert.ToInt32(drnewRow["LEECHDOMAMOUNT"]));
                                                    reverseDetailRow["DRUGSTOREID"] = drnewRow["DRUGSTOREID"].ToString();
                                                    reverseDetailRow["BUYPRICE"] = Convert.ToDecimal(drnewRow["BUYPRICE"]);
                                                    reverseDetailRow["WHOLESALEPRICE"] = Convert.ToDecimal(drnewRow["WHOLESALEPRICE"]);
                                                    reverseDetailRow["RETAILPRICE"] = Convert.ToDecimal(drnewRow["RETAILPRICE"]);
                                                    reverseDetailRow["OPERATEDATE"] = operatorDate;
                                                    reverseDetailRow["CANCELMARK"] = 2;
                                                    reverseDetailRow["SERIALNO"] = drnewRow["SERIALNO"].ToString();
                                                    
                                                    ((DataSet)ecipeDetailData).Tables[0].Rows.Add(reverseDetailRow);

                                                }
                                                // The twins are inserted before RefundProfitLoss is
                                                // called with the cancelled set, and the drugstore
                                                // id of the first cancelled row is used for the
                                                // whole set.
                                                ecipeDetailDao.insertEntity(ecipeDetailData);
                                                 AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                                                adjustPriceRules.RefundProfitLoss(dataAccess, strOperator, operatorDate, ecipeDetailDataSet.Tables[0].Rows[0]["DRUGSTOREID"].ToString(), ecipeDetailDataSet, diagId, "门诊退费");
                                            
                                            }
                                    }

                                }
                                //医材退费 主药房也退
                                else if (outSendEcipe != "1" && outSendEcipe != "2" && outSendEcipe != "3")
                                {
                                    // Material records take this path only when the material stock
                                    // setting is none of "1", "2" or "3"; the steps then match the
                                    // medicine path above.
                                    DiagSendLeechdomRules sendLeechdomRules = new DiagSendLeechdomRules();
                                    sendLeechdomRules.AddClinicStore(row, dataAccess, operatorDate);
                                    ArrayList ecipelist = new ArrayList();
                                    DataSet ecipeDetailDataSet = ecipeDetailDao.FindEcipeDetail(dr["DETAILACCOUNTID"].ToString().Trim(), 0);

                                    if (ecipeDetailDataSet.Tables[0].Rows.Count > 0)
                                    {
                                        foreach (DataRow drnewRow in ecipeDetailDataSet.Tables[0].Rows)
                                        {
                                            drnewRow.BeginEdit();
                                            drnewRow["CANCELMARK"] = 1;
                                            drnewRow.EndEdit();
                                            ecipelist.Add(drnewRow);
                                        }

                                        ecipeDetailDataSet.AcceptChanges();

                                        ecipeDetailDao.updateEcipeEntity(ecipeDetailDataSet);
                                        
                                        EcipeDetailData ecipeDetailData = new EcipeDetailData();

                                        foreach (DataRow drnewRow in ecipelist)
                                        {

                                            DataRow reverseDetailRow = ((DataSet)ecipeDetailData).Tables[0].NewRow();

                                            reverseDetailRow["DETAILACCOUNTID"] = drnewRow["DETAILACCOUNTID"].ToString();
                                            reverseDetailRow["LEECHDOMNO"] = drnewRow["LEECHDOMNO"].ToString();
                                            reverseDetailRow["BATCHSERIAL"] = drnewRow["BATCHSERIAL"].ToString();
                                            reverseDetailRow["LEECHDOMAMOUNT"] = -1 * (Convert.ToInt32(drnewRow["LEECHDOMAMOUNT"]));
                                            reverseDetailRow["DRUGSTOREID"] = drnewRow["DRUGSTOREID"].ToString();
                                            reverseDetailRow["BUYPRICE"] = Convert.ToDecimal(drnewRow["BUYPRICE"]);
                                            reverseDetailRow["WHOLESALEPRICE"] = Convert.ToDecimal(drnewRow["WHOLESALEPRICE"]);
                                            reverseDetailRow["RETAILPRICE"] = Convert.ToDecimal(drnewRow["RETAILPRICE"]);
                                            reverseDetailRow["OPERATEDATE"] = operatorDate;
                                            reverseDetailRow["CANCELMARK"] = 2;
                                            reverseDetailRow["SERIALNO"] = drnewRow["SERIALNO"].ToString();

                                            ((DataSet)ecipeDetailData).Tables[0].Rows.Add(reverseDetailRow);

                                        }
                                        ecipeDetailDao.insertEntity(ecipeDetailData);
                                        AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                                        adjustPriceRules.RefundProfitLoss(dataAccess, strOperator, operatorDate, ecipeDetailDataSet.Tables[0].Rows[0]["DRUGSTOREID"].ToString(), ecipeDetailDataSet, diagId, "门诊退费");
                                    }
                                }
                            }
                        }

                        //前项操作已经完成,现进行后续操作
                        DataRow drnewMedicneRow = ((DataSet)dtReturnDetailAccount).Tables[0].NewRow();
                        // After dispensing is handled, every drug detail row gets its reversal
                        // row, built in the same way as the plain-item reversal.
                        drnewMedicneRow["ACCOUNTDEFRAY"] = Convert.ToDouble(dr["ACCOUNTDEFRAY"]) * -1;
                        drnewMedicneRow["BALANCEMARK"] = dr["BALANCEMARK"];
                        drnewMedicneRow["BALANCEMODE"] = dr["BALANCEMODE"];
                        if (dr["BILLFEE"] != DBNull.Value) drnewMedicneRow["BILLFEE"] = Convert.ToDouble(dr["BILLFEE"]) * -1;
                        drnewMedicneRow["CARDID"] = dr["CARDID"];
                        drnewMedicneRow["CASHDEFRAY"] = Convert.ToDouble(dr["CASHDEFRAY"]) * -1;
                        drnewMedicneRow["CHARGEITEM"] = dr["CHARGEITEM"];
                        drnewMedicneRow["ITEMID"] = dr["ITEMID"];
                        drnewMedicneRow["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"];
                        drnewMedicneRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                        drnewMedicneRow["DISCOUNTDEFRAY"] = Convert.ToDouble(dr["DISCOUNTDEFRAY"]) * -1;
                        drnewMedicneRow["DOCTORID"] = dr["DOCTORID"];
                        drnewMedicneRow["EXECOFFICEID"] = dr["EXECOFFICEID"];
                        drnewMedicneRow["INVOICEID"] = dr["INVOICEID"];
                        drnewMedicneRow["MONEY"] = Convert.ToDouble(dr["OLDMONEY"]) * -1;
                        drnewMedicneRow["OPERATEDATE"] = operatorDate;
                        drnewMedicneRow["OPERATORID"] = strOperator;
                        drnewMedicneRow["OPERATEORDERID"] = dr["OPERATEORDERID"];
                        drnewMedicneRow["ORDERID"] = dr["ORDERID"];
                        drnewMedicneRow["OVERTYPE"] = dr["OVERTYPE"];
                        drnewMedicneRow["REGISTERID"] = dr["REGISTERID"];
                        drnewMedicneRow["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                        drnewMedicneRow["SELFMONEY"] = Convert.ToDouble(dr["OLDSELFMONEY"]) * -1;
                        drnewMedicneRow["SUMMARY"] = dr["SUMMARY"];
                        drnewMedicneRow["UNIT"] = dr["UNIT"];
                        drnewMedicneRow["UNITECODE"] = dr["UNITECODE"];
                        drnewMedicneRow["UNITPRICE"] = dr["UNITPRICE"];
                        drnewMedicneRow["ECIPENUM"] = dr["ECIPENUM"];
                        if (returnMark == "1")
                        {
                            drnewMedicneRow["PITCHON"] = false;
                        }
                        else
                        {
                            drnewMedicneRow["PITCHON"] = true;
                        }
                        drnewMedicneRow["SICKTYPEID"] = dr["SICKTYPEID"];
                        drnewMedicneRow["CANCELMARK"] = 2;
                        // Unlike plain items, the drug reversal row carries AMOUNT 0; the
                        // quantities are held on the medicine rows.
                        drnewMedicneRow["AMOUNT"] = 0;
                        drnewMedicneRow["MEDICARETYPE"] = dr["MEDICARETYPE"];
                        drnewMedicneRow["ESCAPECHARGEMARK"] = dr["ESCAPECHARGEMARK"];
                        drnewMedicneRow["ACCOUNTBALANCE"] = dr["ACCOUNTBALANCE"];
                        drnewMedicneRow["INVOICEITEM"] = dr["INVOICEITEM"];
                        drnewMedicneRow["CLINICRECIPEID"] = dr["CLINICRECIPEID"];
                        drnewMedicneRow["UPLOADTIME"] = dr["UPLOADTIME"];
                        drnewMedicneRow["TRANSNUMBER"] = dr["TRANSNUMBER"];
                        drnewMedicneRow["BALANCEOPERATOR"] = strOperator;
                        drnewMedicneRow["BALANCEDATE"] = operatorDate;
                        drnewMedicneRow["BALANCESTATE"] = dr["BALANCESTATE"];
                        drnewMedicneRow["INVOICEDATE"] = operatorDate;
                        drnewMedicneRow["INVOICEOPERATOR"] = strOperator;
                        ((DataSet)dtReturnDetailAccount).Tables[0].Rows.Add(drnewMedicneRow);

                        // 修改原记录标记
                        dr.BeginEdit();
                        // The same cancellation edits are made as for plain items.
                        dr["CANCELMARK"] = 1;
                        dr["MONEY"] = dr["OLDMONEY"];
                        dr["SELFMONEY"] = dr["OLDSELFMONEY"];
                        dr.EndEdit();


                        // 取得DataRow集合，用于保证所取得的是原数据，而非插入的新的数据
                        DataRow[] rows = ((DataSet)ecipeMedicine).Tables[0].Select("DETAILACCOUNTID = '" + dr["DETAILACCOUNTID"].ToString().Trim() + "'");
                        // A drug detail row must have at least one medicine row in the passed
                        // ecipeMedicine set; otherwise the whole refund rolls back through the
                        // catch block.
                        if (!(rows.Length > 0))
                        { throw new Exception("没有该明细号 [" + dr["DETAILACCOUNTID"].ToString().Trim() + "] 的药品记录,请重试!"); }
                        // One counter step is taken per drug detail row and shared by all its
                        // replacement medicine rows.
                        intMaxID++;

                        string adjustPriceSchem = string.Empty;
                        // odedp holds the stock detail rows of this detail account; its edits are
                        // saved for each medicine row and then accepted.
                        EcipeDetailData odedp = (EcipeDetailData)ecipeDetailDao.FindEcipeDetail(dr["DETAILACCOUNTID"].ToString().Trim());

                        //新数据
                        foreach (DataRow row in rows)
                        {
                            // Each medicine row gets a reversal medicine row with negated
                            // TOTALMONEY (taken from OLDMONEY), negated AMOUNT, and CANCELMARK 2.
                            DataRow rowNewReturnMedicine = ((DataSet)dtNewEcipeMedicine).Tables[0].NewRow();
                            rowNewReturnMedicine["DETAILACCOUNTID"] = row["DETAILACCOUNTID"];
                            rowNewReturnMedicine["DIAGNOSEID"] = row["DIAGNOSEID"];
                            rowNewReturnMedicine["DOCTORID"] = row["DOCTORID"];
                            rowNewReturnMedicine["DOSAGE"] = row["DOSAGE"];
                            rowNewReturnMedicine["ECIPENUM"] = row["ECIPENUM"];
                            rowNewReturnMedicine["EXISTINGAMOUNT"] = row["EXISTINGAMOUNT"];
                            rowNewReturnMedicine["GIVELEECHDOMTIME"] = row["GIVELEECHDOMTIME"];
                            rowNewReturnMedicine["GIVELEECHDOMWORKER"] = row["GIVELEECHDOMWORKER"];
                            rowNewReturnMedicine["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                            rowNewReturnMedicine["LEECHDOMNO"] = row["LEECHDOMNO"];
                            rowNewReturnMedicine["OPERATEDATE"] = operatorDate;
                            rowNewReturnMedicine["OPERATORID"] = strOperator;
                            rowNewReturnMedicine["ORDERID"] = row["ORDERID"];
                            rowNewReturnMedicine["PITCHON"] = false;
                            rowNewReturnMedicine["REGISTEROFFICEID"] = row["REGISTEROFFICEID"];
                            rowNewReturnMedicine["SPECS"] = row["SPECS"];
                            rowNewReturnMedicine["STOREROOMID"] = row["STOREROOMID"];
                            rowNewReturnMedicine["SUMMARY"] = row["SUMMARY"];
                            rowNewReturnMedicine["UNIT"] = row["UNIT"];
                            rowNewReturnMedicine["UNITPRICE"] = row["UNITPRICE"];
                            rowNewReturnMedicine["TOTALMONEY"] = Convert.ToDouble(row["OLDMONEY"]) * -1;
                            rowNewReturnMedicine["AMOUNT"] = Convert.ToDouble(row["AMOUNT"]) * -1;
                            rowNewReturnMedicine["SERIALNO"] = row["SERIALNO"];
                            rowNewReturnMedicine["CANCELMARK"] = 2;
                            rowNewReturnMedicine["SENDLEECHDOMMARK"] = row["SENDLEECHDOMMARK"];
                            rowNewReturnMedicine["MEDICARETYPE"] = row["MEDICARETYPE"];
                            rowNewReturnMedicine["DOSE"] = row["DOSE"];
                            rowNewReturnMedicine["ISCHANGELEECHDOMSTATE"] = 0;
                            //门诊退费时填加单位 如果是包装则要在此定义单位 二次计算 也在此处定义
                            if (row["OUTPATIENTUNIT"].ToString() == "包装")
                            {
                                // For package units the stored PACKAMOUNT is copied; otherwise the
                                // plain AMOUNT is used.
                                rowNewReturnMedicine["PACKAMOUNT"] = row["PACKAMOUNT"];
                            }
                            else
                            {
                                rowNewReturnMedicine["PACKAMOUNT"] = row["AMOUNT"];                               
                            }
                            ((DataSet)dtNewEcipeMedicine).Tables[0].Rows.Add(rowNewReturnMedicine);

                            // 修改原记录标记
                            row.BeginEdit();
                            // The original medicine row is cancelled and its TOTALMONEY is reset
                            // from OLDMONEY; medicineDao.updateEntity writes it after the loop.
                            row["CANCELMARK"] = 1;
                            row["TOTALMONEY"] = row["OLDMONEY"];
                            row.EndEdit();
                            //退材料费进行增加药房库存
                            if (dr["ITEMID"].ToString().Trim() == "04")
                            {
                                // Material stock is returned here only under material setting "1";
                                // settings other than 1, 2 or 3 were already handled through the
                                // dispensing records above.
                                if (outSendEcipe == "1")
                                {
                                    // 修改原记录标记
                                    EcipeDetailData odedpnew = new EcipeDetailData();
                                    // Stock detail rows are matched on LeechdomNo and SERIALNO;
                                    // SERIALNO goes into the filter without quotes, so it is
                                    // compared as a number.
                                    foreach (DataRow rowOld in ((DataSet)odedp).Tables[0].Select("LeechdomNo='" + row["LeechdomNo"].ToString().Trim() + "' and SERIALNO = " + row["SERIALNO"].ToString().Trim()))
                                    {

                                        DataRow tempDataRow = rowOld;
                                        tempDataRow.BeginEdit();
                                        tempDataRow["CANCELMARK"] = "1";
                                        tempDataRow.EndEdit();

                                        DataRow rowOdedpnew = ((DataSet)odedpnew).Tables[0].NewRow();
                                   
                                        rowOdedpnew["BATCHSERIAL"] = tempDataRow["BATCHSERIAL"];
                                        rowOdedpnew["BUYPRICE"] = tempDataRow["BUYPRICE"];
                                        rowOdedpnew["CANCELMARK"] = "2";
                                        rowOdedpnew["DETAILACCOUNTID"] = tempDataRow["DETAILACCOUNTID"];
                                        rowOdedpnew["DRUGSTOREID"] = tempDataRow["DRUGSTOREID"];
                                        rowOdedpnew["DRUGSTORENAME"] = tempDataRow["DRUGSTORENAME"];
                                        // The twin row negates LEECHDOMAMOUNT, e.g. 3 becomes -3,
                                        // and gets a fresh ORDERID from GetMaxDetailOrderID.
                                        rowOdedpnew["LEECHDOMAMOUNT"] = Convert.ToDouble(tempDataRow["LEECHDOMAMOUNT"]) * -1;
                                        rowOdedpnew["LEECHDOMNO"] = tempDataRow["LEECHDOMNO"];
                                        rowOdedpnew["OPERATEDATE"] = operatorDate;
                                        rowOdedpnew["ORDERID"] = EntityDAO.His.Clinic.MaxOrder.GetMaxDetailOrderID(dataAccess);
                                        rowOdedpnew["WHOLESALEPRICE"] = tempDataRow["WHOLESALEPRICE"];
                                        rowOdedpnew["RETAILPRICE"] = tempDataRow["RETAILPRICE"];
                                        rowOdedpnew["SERIALNO"] = tempDataRow["SERIALNO"];
                                        ((DataSet)odedpnew).Tables[0].Rows.Add(rowOdedpnew);
                                        // Both storage proxies receive the positive original
                                        // amount: once with the batch serial and once for the
                                        // store total.
                                        ldp.UpdateListdrugStorageAmout(tempDataRow["DRUGSTOREID"].ToString(), tempDataRow["LEECHDOMNO"].ToString(), tempDataRow["BATCHSERIAL"].ToString(), Convert.ToInt32(tempDataRow["LEECHDOMAMOUNT"]));
                                        cdp.UpdateCountStorageAmout(tempDataRow["DRUGSTOREID"].ToString(), tempDataRow["LEECHDOMNO"].ToString(), Convert.ToInt32(tempDataRow["LEECHDOMAMOUNT"]));
                                    }

                                    // GetChanges limits the update to the rows just edited; the
                                    // twins are then inserted, and the storage movement records
                                    // are adjusted with the same changed rows.
                                    ecipeDetailDao.updateEntity(((DataSet)odedp).GetChanges());
                                    ecipeDetailDao.insertEntity((DataSet)odedpnew);
                                    // 将材料退费的药库药房出入记录表也进行改变
                                    detailDao.UpdataStorageMidstRefund((EcipeDetailData)((DataSet)odedp).GetChanges());

                                    //调整药品和材料的盈亏
                                    //这里要进行盈亏的计算
                                    AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                                    // Profit and loss are computed on the changed rows using the
                                    // drugstore of the first stock row; the AcceptChanges that
                                    // follows clears the edits, so the next medicine row's
                                    // GetChanges returns only its own rows.
                                    adjustPriceRules.RefundProfitLoss(dataAccess, strOperator, operatorDate, ((DataSet)odedp).Tables[0].Rows[0]["DRUGSTOREID"].ToString(), ((DataSet)odedp).GetChanges(), diagId, "门诊退费");
                                    ((DataSet)odedp).AcceptChanges();
                                }
                            }
                            else
                            {

                                // Medicine stock is returned for each matching stock row only
                                // under stock-reduction setting "1"; setting "2" was handled
                                // through the dispensing records.
                                if (isLeechdomSend == "1")
                                {
                                    // 修改原记录标记
                                    EcipeDetailData odedpnew = new EcipeDetailData();
                                    foreach (DataRow rowOld in ((DataSet)odedp).Tables[0].Select("LeechdomNo='" + row["LeechdomNo"].ToString().Trim() + "' and SERIALNO = " + row["SERIALNO"].ToString().Trim()))
                                    {

                                        DataRow tempDataRow = rowOld;
                                        tempDataRow.BeginEdit();
                                        tempDataRow["CANCELMARK"] = "1";
                                        tempDataRow.EndEdit();

                                        DataRow rowOdedpnew = ((DataSet)odedpnew).Tables[0].NewRow();

                                        rowOdedpnew["BATCHSERIAL"] = tempDataRow["BATCHSERIAL"];
                                        rowOdedpnew["BUYPRICE"] = tempDataRow["BUYPRICE"];
                                        rowOdedpnew["CANCELMARK"] = "2";
                                        rowOdedpnew["DETAILACCOUNTID"] = tempDataRow["DETAILACCOUNTID"];
                                        rowOdedpnew["DRUGSTOREID"] = tempDataRow["DRUGSTOREID"];
                                        rowOdedpnew["DRUGSTORENAME"] = tempDataRow["DRUGSTORENAME"];
                                        rowOdedpnew["LEECHDOMAMOUNT"] = Convert.ToDouble(tempDataRow["LEECHDOMAMOUNT"]) * -1;
                                        rowOdedpnew["LEECHDOMNO"] = tempDataRow["LEECHDOMNO"];
                                        rowOdedpnew["OPERATEDATE"] = operatorDate;
                                        rowOdedpnew["ORDERID"] = EntityDAO.His.Clinic.MaxOrder.GetMaxDetailOrderID(dataAccess);
                                        rowOdedpnew["WHOLESALEPRICE"] = tempDataRow["WHOLESALEPRICE"];
                                        rowOdedpnew["RETAILPRICE"] = tempDataRow["RETAILPRICE"];
                                        rowOdedpnew["SERIALNO"] = tempDataRow["SERIALNO"];
                                        ((DataSet)odedpnew).Tables[0].Rows.Add(rowOdedpnew);
                                        ldp.UpdateListdrugStorageAmout(tempDataRow["DRUGSTOREID"].ToString(), tempDataRow["LEECHDOMNO"].ToString(), tempDataRow["BATCHSERIAL"].ToString(), Convert.ToInt32(tempDataRow["LEECHDOMAMOUNT"]));
                                        cdp.UpdateCountStorageAmout(tempDataRow["DRUGSTOREID"].ToString(), tempDataRow["LEECHDOMNO"].ToString(), Convert.ToInt32(tempDataRow["LEECHDOMAMOUNT"]));
                                    }

                                    ecipeDetailDao.updateEntity(((DataSet)odedp).GetChanges());
                                    ecipeDetailDao.insertEntity((DataSet)odedpnew);
                                    // 将退费的药库药房出入记录表也进行改变
                                    detailDao.UpdataStorageMidstRefund((EcipeDetailData)((DataSet)odedp).GetChanges());

                                    //调整药品和材料的盈亏
                                    //这里要进行盈亏的计算
                                    AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                                    // This makes the same profit-and-loss call, followed by
                                    // AcceptChanges, as the material path.
                                    adjustPriceRules.RefundProfitLoss(dataAccess, strOperator, operatorDate, ((DataSet)odedp).Tables[0].Rows[0]["DRUGSTOREID"].ToString(), ((DataSet)odedp).GetChanges(), diagId, "门诊退费");
                                    ((DataSet)odedp).AcceptChanges();
                                }
                            }


                            //通过金额 小金额为负的则放入第二条 正的则放在第一条做为额外加入的数
                            dSelfMoey = (Convert.ToDouble(row["AMOUNT"]) - Convert.ToDouble(row["EXISTINGAMOUNT"]));

                            // Only a positive difference creates a replacement medicine row.
                            // Example: AMOUNT 10 with EXISTINGAMOUNT 4 gives 6 units charged
                            // again; AMOUNT 4 with EXISTINGAMOUNT 4 gives 0 and no row.
                            if (dSelfMoey > 0)
                            {
                                isCreated = true;
                                DataRow rowMedicine = ((DataSet)dtNewEcipeMedicine).Tables[0].NewRow();
                                // The replacement uses the current intMaxID as DETAILACCOUNTID,
                                // the same value given to this detail row's replacement below.
                                rowMedicine["DETAILACCOUNTID"] = intMaxID;
                                rowMedicine["DIAGNOSEID"] = row["DIAGNOSEID"];
                                rowMedicine["DOCTORID"] = row["DOCTORID"];
                                rowMedicine["DOSAGE"] = row["DOSAGE"];
                                rowMedicine["ECIPENUM"] = row["ECIPENUM"];
                                rowMedicine["EXISTINGAMOUNT"] = 0;
                                rowMedicine["GIVELEECHDOMTIME"] = row["GIVELEECHDOMTIME"];
                                rowMedicine["GIVELEECHDOMWORKER"] = row["GIVELEECHDOMWORKER"];
                                rowMedicine["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                                rowMedicine["LEECHDOMNO"] = row["LEECHDOMNO"];
                                rowMedicine["OPERATEDATE"] = operatorDate;
                                rowMedicine["OPERATORID"] = strOperator;

                                // ORDERID comes from MaxOrder.GetMaxOrderID, which is called here
                                // without the data access argument.
                                rowMedicine["ORDERID"] = MaxOrder.GetMaxOrderID();
                                rowMedicine["PITCHON"] = false;

                                rowMedicine["REGISTEROFFICEID"] = row["REGISTEROFFICEID"];
                                rowMedicine["SPECS"] = row["SPECS"];
                                rowMedicine["STOREROOMID"] = row["STOREROOMID"];

                                rowMedicine["SUMMARY"] = row["SUMMARY"];
                                rowMedicine["UNIT"] = row["UNIT"];
                                rowMedicine["UNITPRICE"] = row["UNITPRICE"];
                                rowMedicine["ECIPENUM"] = row["ECIPENUM"];
                                rowMedicine["AMOUNT"] = dSelfMoey;
                                // TOTALMONEY is unit price times the re-charged quantity, rounded
                                // to two decimals: 1.23 × 6 = 7.38.
                                rowMedicine["TOTALMONEY"] = DecimalRound.Round(Convert.ToDouble(row["UNITPRICE"]) * Convert.ToDouble(rowMedicine["AMOUNT"]), 2);
                                rowMedicine["CANCELMARK"] = 0;
                                rowMedicine["SENDLEECHDOMMARK"] = 0;
                                rowMedicine["MEDICARETYPE"] = row["MEDICARETYPE"];
                                rowMedicine["SERIALNO"] = row["SERIALNO"];
                                rowMedicine["ISCHANGELEECHDOMSTATE"] = 0;
                                rowMedicine["SENDLEECHDOMPHARMACYID"] = row["STOREROOMID"];
                                rowMedicine["CLINICRECIPEID"] = dr["CLINICRECIPEID"].ToString().Trim();
                                // A nonzero SENDLEECHDOMMARK, set earlier for dispensed items,
                                // stores the original detail id in OLDORDERID and the operator of
                                // the first dispensing record in OLDOPERATOR. If that query
                                // returns no rows, Rows[0] throws and the refund rolls back.
                                if (Convert.ToInt32(row["SENDLEECHDOMMARK"]) != 0)
                                {
                                    // 原单栋记录
                                    rowMedicine["OLDORDERID"] = row["DETAILACCOUNTID"];
                                    DataSet ds = leechdomDao.GetDiafSendLeeByDetailAccountId(row["DETAILACCOUNTID"].ToString().Trim());
                                    rowMedicine["OLDOPERATOR"] = ds.Tables[0].Rows[0]["OPERATORID"].ToString();
                                }
                                //门诊退费时填加单位 如果是包装则要在此定义单位 二次计算 也在此处定义
                                if (row["OUTPATIENTUNIT"].ToString() == "包装")
                                {
                                   
                                    // For package units the re-charged quantity is converted with
                                    // the row's CHANGERATIO by UnitToPack.GetPackAmount.
                                    rowMedicine["PACKAMOUNT"] = Convert.ToDecimal(unitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]), Convert.ToDecimal(dSelfMoey)));
                           
                                }
                                else
                                {
                                    rowMedicine["PACKAMOUNT"] = dSelfMoey;
                                }
                                ((DataSet)dtNewEcipeMedicine).Tables[0].Rows.Add(rowMedicine);

                                // 处理4舍5入
                                dcMoney = Convert.ToDecimal(row["AMOUNT"]) * Convert.ToDecimal(row["UNITPRICE"]);
                                dcPr = Convert.ToDecimal(row["EXISTINGAMOUNT"]) * Convert.ToDecimal(row["UNITPRICE"]);
                                // Rounding is applied to the full and existing amounts separately
                                // before subtracting. Example with AMOUNT 10, EXISTINGAMOUNT 4,
                                // UNITPRICE 1.23: the values are 12.30 and 4.92. Mode "1" gives
                                // 12.3 − 4.9 = 7.4. Mode "2" adds 0.04 first, giving 12.3 − 5.0 =
                                // 7.3. Any other mode keeps 12.30 − 4.92 = 7.38.
                                switch (denominationMode)
                                {
                                    case "1":
                                        dcMoney = DecimalRound.Round(dcMoney, 1);
                                        dcPr = DecimalRound.Round(dcPr, 1);
                                        break;
                                    case "2":
                                        dcMoney = DecimalRound.Round(dcMoney + Convert.ToDecimal(0.04), 1);
                                        dcPr = DecimalRound.Round(dcPr + Convert.ToDecimal(0.04), 1);
                                        break;
                                }

                                // pr gathers this difference over every medicine row of the detail
                                // row.
                                pr += dcMoney - dcPr;
                            }


                        }

                        // The recipe is set to state 2 for drug rows, as it is for plain items.
                        if (dr["CLINICRECIPEID"].ToString().Trim() != string.Empty)
                        {
                            ClinicPhysicianRecipeDAO cedal = new ClinicPhysicianRecipeDAO(dataAccess);
                            cedal.updateRecipeState(dr["CLINICRECIPEID"].ToString().Trim(), 2);
                        }
                        //退药品
                        if (isCreated)
                        {
                            // When any medicine row was re-charged, one replacement detail row
                            // carries the summed pr as MONEY, CASHDEFRAY rounded to two decimals,
                            // and AMOUNT 0.
                            DataRow rowNewMedicine = ((DataSet)dtReturnDetailAccount).Tables[0].NewRow();
                            rowNewMedicine["ACCOUNTDEFRAY"] = dr["ACCOUNTDEFRAY"];
                            rowNewMedicine["BALANCEMARK"] = dr["BALANCEMARK"];
                            rowNewMedicine["BALANCEMODE"] = dr["BALANCEMODE"];
                            // Here the bill fee is attached whenever no earlier row took it,
                            // without the fee-item check used in the plain branch.
                            if (!blnCreated)
                            {
                                rowNewMedicine["BILLFEE"] = billFee;
                                blnCreated = true;
                            }
                            rowNewMedicine["CARDID"] = dr["CARDID"];
                            rowNewMedicine["CASHDEFRAY"] = DecimalRound.Round(pr, 2);
                            rowNewMedicine["CHARGEITEM"] = dr["CHARGEITEM"];
                            rowNewMedicine["ITEMID"] = dr["ITEMID"];
                            rowNewMedicine["DETAILACCOUNTID"] = intMaxID;
                            rowNewMedicine["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            rowNewMedicine["DISCOUNTDEFRAY"] = dr["DISCOUNTDEFRAY"];
                            rowNewMedicine["DOCTORID"] = dr["DOCTORID"];
                            rowNewMedicine["EXECOFFICEID"] = dr["EXECOFFICEID"];
                            rowNewMedicine["INVOICEID"] = "0";
                            rowNewMedicine["MONEY"] = pr;
                            rowNewMedicine["OPERATEDATE"] = operatorDate;
                            rowNewMedicine["OPERATORID"] = strOperator;
                            rowNewMedicine["OPERATEORDERID"] = dr["OPERATEORDERID"];
                            rowNewMedicine["ORDERID"] = dr["ORDERID"];
                            rowNewMedicine["OVERTYPE"] = dr["OVERTYPE"];
                            rowNewMedicine["REGISTERID"] = dr["REGISTERID"];
                            rowNewMedicine["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];

                            // SELFMONEY follows the rounding mode: "0" keeps pr, "1" rounds it to
                            // one decimal, and "2" adds 0.04 first. For example, pr 7.38 gives
                            // 7.38, 7.4 and 7.4. Any other mode leaves SELFMONEY unset.
                            switch (denominationMode)
                            {
                                case "0":
                                    rowNewMedicine["SELFMONEY"] = pr;
                                    break;
                                case "1":
                                    rowNewMedicine["SELFMONEY"] = DecimalRound.Round(pr, 1);
                                    break;
                                case "2":
                                    rowNewMedicine["SELFMONEY"] = DecimalRound.Round(pr + Convert.ToDecimal(0.04), 1);
                                    break;
                            }

                            rowNewMedicine["SUMMARY"] = dr["SUMMARY"];
                            rowNewMedicine["UNIT"] = dr["UNIT"];
                            rowNewMedicine["UNITECODE"] = dr["UNITECODE"];
                            rowNewMedicine["UNITPRICE"] = dr["UNITPRICE"];
                            rowNewMedicine["ECIPENUM"] = dr["ECIPENUM"];
                            rowNewMedicine["PITCHON"] = false;
                            rowNewMedicine["SICKTYPEID"] = dr["SICKTYPEID"];
                            rowNewMedicine["CANCELMARK"] = 0;
                            rowNewMedicine["AMOUNT"] = 0;
                            rowNewMedicine["MEDICARETYPE"] = dr["MEDICARETYPE"];
                            rowNewMedicine["ESCAPECHARGEMARK"] = dr["ESCAPECHARGEMARK"];
                            rowNewMedicine["INVOICEITEM"] = dr["INVOICEITEM"];
                            rowNewMedicine["CLINICRECIPEID"] = dr["CLINICRECIPEID"];
                            rowNewMedicine["UPLOADTIME"] = dr["UPLOADTIME"];
                            rowNewMedicine["TRANSNUMBER"] = dr["TRANSNUMBER"];
                            rowNewMedicine["BALANCEOPERATOR"] = strOperator;
                            rowNewMedicine["BALANCEDATE"] = operatorDate;
                            rowNewMedicine["BALANCESTATE"] = dr["BALANCESTATE"];
                            rowNewMedicine["INVOICEDATE"] = operatorDate;
                            rowNewMedicine["INVOICEOPERATOR"] = strOperator;
                            ((DataSet)dtReturnDetailAccount).Tables[0].Rows.Add(rowNewMedicine);

                        }
                        // This reset makes the next drug detail row start without a replacement.
                        isCreated = false;

                    }
                }
                // A nonzero fee-per-invoice setting is passed on to UpdateReturnInvoiceID; this
                // runs before the balance section, which reads INVOICEID from the return rows.
                if (billFee_BillPrint != 0)
                {
                    UpdateReturnInvoiceID(dataAccess, (DataSet)dtReturnDetailAccount, billFee_BillPrint);
                }
                else
                {
                     UpdateReturnInvoiceID(dataAccess, (DataSet)dtReturnDetailAccount);
                }
                // UpdateDetailAccountID receives the return rows and the new medicine rows
                // together, before the following pass reads the replacement medicine rows.
                UpdateDetailAccountID(dataAccess, (DataSet)dtReturnDetailAccount, (DataSet)dtNewEcipeMedicine);

                // 修改医材关系表
                foreach (DataRow dr in ((DataSet)dtNewEcipeMedicine).Tables[0].Rows)
                {
                    // The test keeps added rows with CancelMark "0", which are the replacement
                    // medicine rows built in the loop; reversal rows are skipped.
                    if ((dr.RowState == DataRowState.Added) && (dr["CancelMark"].ToString() == "0"))
                    {
                        // Rows whose SUMMARY is the material-fee text follow the material stock
                        // setting; all other rows follow the drug stock-reduction setting.
                        if (dr["SUMMARY"].ToString().Trim() == "医材费")
                        {
                            if (outSendEcipe == "1")
                            {
                                DiagSendLeechdomRules sendLeechdomRules = new DiagSendLeechdomRules();
                                // MinusClinicStoreAmount returning 1 or 2 raises the ledger-error
                                // or insufficient-stock exception, and either aborts the refund
                                // through the catch block.
                                int isHaveAmount = sendLeechdomRules.MinusClinicStoreAmount(dr, dataAccess, operatorDate, strOperator);

                                if (isHaveAmount == 1)
                                {
                                    throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                }

                                if (isHaveAmount == 2)
                                {
                                    throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                }
                            }
                            // A non-empty OLDORDERID marks a replacement for an item that had been
                            // dispensed; it is flagged as dispensed and gets a new dispensing
                            // record in state 0.
                            if (dr["OLDORDERID"].ToString() != "") 
                            {
                                // 修改原记录标记
                                dr.BeginEdit();
                                dr["SENDLEECHDOMMARK"] = 1;
                                dr.EndEdit();

                                DataRow rowNewLeechdom = ((DataSet)dtNewLeechdom).Tables[0].NewRow();

                                // ID is set to 1 on every new dispensing record built in this
                                // pass.
                                rowNewLeechdom["ID"] = 1;

                                rowNewLeechdom["AMOUNT"] = dr["AMOUNT"];
                                rowNewLeechdom["CLINICDOCTORID"] = dr["DOCTORID"].ToString().Trim();
                                rowNewLeechdom["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"].ToString().Trim();
                                rowNewLeechdom["DIAGNOSEID"] = dr["DIAGNOSEID"].ToString().Trim();
                                rowNewLeechdom["DOSAGE"] = dr["DOSAGE"];
                                rowNewLeechdom["DOSAGEPHYSICIANID"] = dr["DOSAGEPHYSICIAN"].ToString();
                                rowNewLeechdom["ECIPEOPERATEDATE"] = dr["OPERATEDATE"].ToString().Trim();
                                rowNewLeechdom["ECIPEOPERATORID"] = dr["OPERATORID"].ToString().Trim();
                                rowNewLeechdom["ECIPESTOREROOMID"] = dr["STOREROOMID"].ToString().Trim();
                                rowNewLeechdom["EXECPHARMACYID"] = dr["STOREROOMID"].ToString().Trim();
                                rowNewLeechdom["LEECHDOMSTATE"] = 0;
                                rowNewLeechdom["OPERATEDATE"] = operatorDate;
                                // The new dispensing record keeps the operator of the original
                                // dispensing, taken from OLDOPERATOR.
                                rowNewLeechdom["OPERATORID"] = dr["OLDOPERATOR"];

                                rowNewLeechdom["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"].ToString().Trim();
                                rowNewLeechdom["SUMMARY"] = dr["SUMMARY"].ToString().Trim();

                                rowNewLeechdom["SERIALNO"] = dr["SERIALNO"];

                                rowNewLeechdom["LEECHDOMNO"] = dr["LEECHDOMNO"].ToString().Trim();
                                rowNewLeechdom["UNITPRICE"] = dr["UNITPRICE"];
                                rowNewLeechdom["TOTALMONEY"] = dr["TOTALMONEY"];

                                ((DataSet)dtNewLeechdom).Tables[0].Rows.Add(rowNewLeechdom);

                                // For dispensed materials under a material setting other than 1, 2
                                // or 3, stock is deducted again after the record is built.
                                if (outSendEcipe != "1" && outSendEcipe != "2" && outSendEcipe != "3")
                                {
                                    DiagSendLeechdomRules sendLeechdomRules = new DiagSendLeechdomRules();
                                    int isHaveAmount = sendLeechdomRules.MinusClinicStoreAmount(dr, dataAccess, operatorDate, strOperator);

                                    if (isHaveAmount == 1)
                                    {
                                        throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                    }

                                    if (isHaveAmount == 2)
                                    {
                                        throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Under stock setting "1", drugs are deducted first, whether or not
                            // they had been dispensed.
                            if (isLeechdomSend == "1")
                            {
                                DiagSendLeechdomRules sendLeechdomRules = new DiagSendLeechdomRules();
                                int isHaveAmount = sendLeechdomRules.MinusClinicStoreAmount(dr, dataAccess, operatorDate, strOperator);

                                if (isHaveAmount == 1)
                                {
                                    throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                }

                                if (isHaveAmount == 2)
                                {
                                    throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                }
                            }
                            // 修改原记录标记
                            if (dr["OLDORDERID"].ToString() != "") 
                            {
                                dr.BeginEdit();
                                dr["SENDLEECHDOMMARK"] = 1;
                                dr.EndEdit();

                                DataRow rowNewLeechdom = ((DataSet)dtNewLeechdom).Tables[0].NewRow();

                                rowNewLeechdom["ID"] = 1;

                                rowNewLeechdom["AMOUNT"] = dr["AMOUNT"];
                                rowNewLeechdom["CLINICDOCTORID"] = dr["DOCTORID"].ToString().Trim();
                                rowNewLeechdom["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"].ToString().Trim();
                                rowNewLeechdom["DIAGNOSEID"] = dr["DIAGNOSEID"].ToString().Trim();
                                rowNewLeechdom["DOSAGE"] = dr["DOSAGE"];
                                rowNewLeechdom["DOSAGEPHYSICIANID"] = dr["DOSAGEPHYSICIAN"].ToString();
                                rowNewLeechdom["ECIPEOPERATEDATE"] = dr["OPERATEDATE"].ToString().Trim();
                                rowNewLeechdom["ECIPEOPERATORID"] = dr["OPERATORID"].ToString().Trim();
                                rowNewLeechdom["ECIPESTOREROOMID"] = dr["STOREROOMID"].ToString().Trim();
                                rowNewLeechdom["EXECPHARMACYID"] = dr["STOREROOMID"].ToString().Trim();
                                rowNewLeechdom["LEECHDOMSTATE"] = 0;
                                rowNewLeechdom["OPERATEDATE"] = operatorDate;
                                rowNewLeechdom["OPERATORID"] = dr["OLDOPERATOR"];

                                rowNewLeechdom["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"].ToString().Trim();
                                // SUMMARY takes the recipe id when there is one, and the row's own
                                // summary otherwise.
                                if (!string.IsNullOrEmpty(dr["CLINICRECIPEID"].ToString().Trim()))
                                {
                                    rowNewLeechdom["SUMMARY"] = dr["CLINICRECIPEID"].ToString().Trim();
                                }
                                else
                                {
                                    rowNewLeechdom["SUMMARY"] = dr["SUMMARY"].ToString().Trim();
                                }
                                rowNewLeechdom["SERIALNO"] = dr["SERIALNO"];

                                rowNewLeechdom["LEECHDOMNO"] = dr["LEECHDOMNO"].ToString().Trim();
                                rowNewLeechdom["UNITPRICE"] = dr["UNITPRICE"];
                                rowNewLeechdom["TOTALMONEY"] = dr["TOTALMONEY"];

                                ((DataSet)dtNewLeechdom).Tables[0].Rows.Add(rowNewLeechdom);

                                // Under setting "2", stock is deducted only for dispensed
                                // replacements, after their new record is built.
                                if (isLeechdomSend == "2")
                                {
                                    DiagSendLeechdomRules sendLeechdomRules = new DiagSendLeechdomRules();
                                    int isHaveAmount = sendLeechdomRules.MinusClinicStoreAmount(dr, dataAccess, operatorDate, strOperator);

                                    if (isHaveAmount == 1)
                                    {
                                        throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                    }

                                    if (isHaveAmount == 2)
                                    {
                                        throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                    }
                                }
                            }
                        }
                    }
                }

                // 更新数据集
                leechdomDao.updateEntity((DataSet)dtOldLeechdom);

                // insertEntity is skipped when no dispensing record was created; the update of the
                // old records above runs in every case.
                if (((DataSet)dtNewLeechdom).Tables[0].Rows.Count > 0)
                {
                    // 插入新记录
                    leechdomDao.insertEntity((DataSet)dtNewLeechdom);
                }

                // Originals are updated before new rows are inserted, first for medicine rows and
                // then for detail rows.
                medicineDao.updateEntity((DataSet)ecipeMedicine);
                medicineDao.insertEntity((DataSet)dtNewEcipeMedicine);

                // The edited originals, including CANCELMARK 1 and the restored money columns, are
                // written before the return rows are inserted.
                detailDao.updateEntity((DataSet)detailAccount);

                detailDao.insertEntity((DataSet)dtReturnDetailAccount);

                //增加异表判断
                if (strOperator != ((DataSet)detailAccount).Tables[0].Rows[0]["INVOICEOPERATOR"].ToString().Trim())
                {
                    // When someone other than the invoice's operator refunds it, the by-return
                    // invoice usage update is used without any settlement check.
                    UpdateInvoiceUseDetaliByReturn(strOperator, dataAccess);
                }
                else
                {
                    // 如果当前操作员使用结帐功能则需要减少结转统一退费
                    if (isUseReckonAccounts == "1")
                    {
                        ReckonAccountsDAO dalReckonAccounts = new ReckonAccountsDAO(dataAccess);
                        // ReturnOrNullify is asked about the original invoice date; "2" selects
                        // the by-return invoice update, and any other answer selects the plain
                        // one.
                        if (dalReckonAccounts.ReturnOrNullify(reckoningDate, strOperator, "门诊") == "2")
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
                        // The same decision is made when settlement is off, asked through the
                        // reckon-time DAO.
                        if (timeDao.ReturnOrNullify(reckoningDate, strOperator, "门诊") == "2")
                        {
                            UpdateInvoiceUseDetaliByReturn(strOperator, dataAccess);
                        }
                        else
                        {
                            UpdateInvoiceUseDetali(strOperator, dataAccess);
                        }
                    }
                }

                #region 处理药品陪药数据
                // Dosage records are removed only when the pre-dispensing setting is "1", from the
                // table chosen by the dispensing-window setting; the ITEMID test here compares
                // untrimmed values.
                if (isPreparation == "1")                           // 如果启用了陪药
                {
                    // 如果启用配药窗口，则退药添加配药窗口,否则陪药窗口添加
                    if (isElectuary == "1")
                    {
                        DosageDAO dosageDAO = new DosageDAO(dataAccess);
                        foreach (DataRow dr in ((DataSet)detailAccount).Tables[0].Rows)
                        {
                            // 药品
                            if (dr["ITEMID"].ToString() == "01" || dr["ITEMID"].ToString() == "02" || dr["ITEMID"].ToString() == "03" || dr["ITEMID"].ToString() == "04")
                            {
                                // Records are deleted by executing office and detail id for each
                                // drug or material row of the original invoice.
                                dosageDAO.DeleteDosageInfoByDetailID(dr["EXECOFFICEID"].ToString(), dr["DETAILACCOUNTID"].ToString());
                            }
                        }
                    }
                    else
                    {
                        DosageCompleteDAO dosageDAO = new DosageCompleteDAO(dataAccess);
                        foreach (DataRow dr in ((DataSet)detailAccount).Tables[0].Rows)
                        {
                            // 药品
                            if (dr["ITEMID"].ToString() == "01" || dr["ITEMID"].ToString() == "02" || dr["ITEMID"].ToString() == "03" || dr["ITEMID"].ToString() == "04")
                            {
                                dosageDAO.DeleteDosageInfoByDetailID(dr["EXECOFFICEID"].ToString(), dr["DETAILACCOUNTID"].ToString());
                            }
                        }
                    }
                }
                #endregion

                #region 处理财务支付
                // New balance rows are collected in clinicBalanceData, and the invoice's existing
                // balance rows are loaded by INVOICEID.
                ClinicBalanceDAO clinicBalanceDAO = new ClinicBalanceDAO(dataAccess);
                ClinicBalanceData clinicBalanceData = new ClinicBalanceData();

                // 取发票金额表
                ClinicBalanceData clinicBalanceDataResult = (ClinicBalanceData)clinicBalanceDAO.FindByPrimaryKey(((DataSet)detailAccount).Tables[0].Rows[0]["INVOICEID"].ToString());

                // When balance rows exist for the invoice, the first path runs; without any, the
                // invoice is treated as old-system data and the else branch builds the balance
                // rows itself.
                if (((DataSet)clinicBalanceDataResult).Tables.Count > 0 && ((DataSet)clinicBalanceDataResult).Tables[0].Rows.Count > 0)
                {
                    // 步骤1.取退费参数

                    // 参数中退费金额返还方式"退费金额返还患者方式"
                    string reFunDayTYpe = SystemInfo.SystemConfigs["门诊退费金额返还患者方式"].DefaultValue;

                    // 发票的总实收金额
                    decimal dcFeeMoney = Convert.ToDecimal(((DataSet)clinicBalanceDataResult).Tables[0].Compute("SUM(MONEY)", ""));

                    // 计算退费实收金额
                    decimal dcRefundMoney = 0;
                    // The row check guards Compute, which yields DBNull when no rows match, and
                    // Convert.ToDecimal rejects DBNull. Example: an invoice balance total of 100
                    // and re-charged SELFMONEY of 30 give dcReturnMoney 70; with nothing
                    // re-charged it is 100.
                    DataRow[] rechargedRows = ((DataSet)dtReturnDetailAccount).Tables[0].Select("CANCELMARK = 0");
                    if (rechargedRows.Length > 0)
                    {
                        dcRefundMoney = Convert.ToDecimal(((DataSet)dtReturnDetailAccount).Tables[0].Compute("SUM(SELFMONEY)", "CANCELMARK = 0"));
                    }

                    // 退费金额
                    decimal dcReturnMoney = dcFeeMoney - dcRefundMoney;

                    // 返还策略 1现金返还 2退回预交金 其他按原方式返还
                    if (reFunDayTYpe == "1")
                    {
                        // Mode "1" returns the whole net amount in cash.
                        InsertNewClinicBalance(dataAccess, clinicBalanceDataResult, dtReturnDetailAccount, strOperator, operatorDate, "现金");
                        returnMoneyList.Add("现金", dcReturnMoney);
                    }
                    else
                        if (reFunDayTYpe == "2")
                        {
                            // Only the first balance row's ISSTOREDCARD decides whether the
                            // deposit path is open.
                            if (((DataSet)clinicBalanceDataResult).Tables[0].Rows[0]["ISSTOREDCARD"].ToString() == "1") // 可以退回预交金
                            {
                                // 判断该患者是否使用过卡
                                CardSavingRules cardSRulesP = new CardSavingRules();
                                CardAuthorizationDAO cardSDAO = new CardAuthorizationDAO(dataAccess);
                                // A card authorization for the visit's DIAGNOSEID is required to
                                // credit the deposit; otherwise cash is used.
                                DataSet dsCard = cardSDAO.FinAllByDiagNo(((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"].ToString());

                                if (dsCard.Tables[0].Rows.Count > 0)
                                {
                                    InsertNewClinicBalance(dataAccess, clinicBalanceDataResult, dtReturnDetailAccount, strOperator, operatorDate, "预交金");
                                    // 退回预交金
                                    cardSRulesP.InsertByBalance(dataAccess, ((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"].ToString(), dcReturnMoney, "退费", strOperator, operatorDate);
                                    returnMoneyList.Add("预交金", dcReturnMoney);
                                }
                                else
                                {
                                    InsertNewClinicBalance(dataAccess, clinicBalanceDataResult, dtReturnDetailAccount, strOperator, operatorDate, "现金");
                                    returnMoneyList.Add("现金", dcReturnMoney);
                                }
                            }
                            else // 不能退回预交金则现金返还
                            {
                                InsertNewClinicBalance(dataAccess, clinicBalanceDataResult, dtReturnDetailAccount, strOperator, operatorDate, "现金");
                                returnMoneyList.Add("现金", dcReturnMoney);
                            }
                        }
                        else // 按原方式返还
                        {
                            // With nothing re-charged, each original balance row is reversed in
                            // its own mode; when something is re-charged, the net amount goes to
                            // the deposit or to cash, as in mode "2".
                            if (dcRefundMoney <= 0)
                            {
                                foreach (DataRow balanceRow in ((DataSet)clinicBalanceDataResult).Tables[0].Rows)
                                {
                                    // Each original balance row is flagged cancelled;
                                    // clinicBalanceDAO.updateEntity writes these flags after the
                                    // loop.
                                    balanceRow["CANCELMARK"] = 1;

                                    // The new balance row takes the invoice id of the first
                                    // reversal row, as assigned by UpdateReturnInvoiceID; with no
                                    // reversal row, the refund aborts.
                                    DataRow[] rows = ((DataSet)dtReturnDetailAccount).Tables[0].Select("CANCELMARK = 2");
                                    string strReturnInvoiceID = string.Empty;
                                    if (rows.Length > 0)
                                    {
                                        strReturnInvoiceID = rows[0]["INVOICEID"].ToString();
                                    }
                                    else
                                    { throw new Exception("没有找到该明细帐号[" + ((DataSet)dtReturnDetailAccount).Tables[0].Rows[0]["DETAILACCOUNTID"].ToString() + "] 的门诊明细帐退费记录,请重试!"); }

                                    // 新记录
                                    DataRow rowNew = ((DataSet)clinicBalanceData).Tables[0].NewRow();
                                    // Each reversal balance row gets its own id from
                                    // GetKeyMaxValusID.
                                    rowNew["CLINICBALANCEID"] = MaxOrder.GetKeyMaxValusID(dataAccess, "ClinicBalanceID");
                                    rowNew["DIAGNOSEID"] = balanceRow["DIAGNOSEID"];
                                    rowNew["SICKTYPEID"] = balanceRow["SICKTYPEID"];
                                    rowNew["INVOICEID"] = strReturnInvoiceID;

                                    // Pooled-fund and account payments keep their mode. Deposit
                                    // payments keep it only when a card exists, and the row's
                                    // MONEY is then credited back. Every other mode is returned as
                                    // cash.
                                    if ((balanceRow["BALANCEMODE"].ToString().Trim() == "统筹支付") || (balanceRow["BALANCEMODE"].ToString().Trim() == "账户支付"))
                                    {
                                        rowNew["BALANCEMODE"] = balanceRow["BALANCEMODE"];
                                    }
                                    else if ((balanceRow["BALANCEMODE"].ToString().Trim() == "预交金"))
                                    {
                                        // 判断该患者是否使用过卡
                                        CardSavingRules cardSRulesP = new CardSavingRules();
                                        CardAuthorizationDAO cardSDAO = new CardAuthorizationDAO(dataAccess);
                                        DataSet dsCard = cardSDAO.FinAllByDiagNo(((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"].ToString());

                                        if (dsCard.Tables[0].Rows.Count > 0)
                                        {
                                            rowNew["BALANCEMODE"] = balanceRow["BALANCEMODE"];
                                            // 退回预交金
                                            cardSRulesP.InsertByBalance(dataAccess, ((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"].ToString(), Convert.ToDecimal(balanceRow["MONEY"]), "退费", strOperator, operatorDate);

                                        }
                                        else
                                        {
                                            rowNew["BALANCEMODE"] = "现金";
                                        }
                                    }
                                    else
                                    {
                                        rowNew["BALANCEMODE"] = "现金";
                                    }
                                    // The reversal balance row negates MONEY, e.g. 40 becomes -40,
                                    // and carries CANCELMARK 2.
                                    rowNew["MONEY"] = Convert.ToDecimal(balanceRow["MONEY"]) * -1;
                                    rowNew["CANCELMARK"] = 2;
                                    rowNew["OPERATORID"] = strOperator;
                                    rowNew["OPERATEDATE"] = operatorDate;

                                    rowNew["ISSTOREDCARD"] = balanceRow["ISSTOREDCARD"];
                                    rowNew["REMARKS"] = balanceRow["REMARKS"];

                                    ((DataSet)clinicBalanceData).Tables[0].Rows.Add(rowNew);

                                    // Amounts are summed per resulting mode, so two cash rows of
                                    // 30 and 10 give one entry of 40. A first entry is stored as
                                    // decimal and a summed one as double, so readers of the table
                                    // should convert the value.
                                    if (returnMoneyList.ContainsKey(rowNew["BALANCEMODE"].ToString().Trim()))
                                    {
                                        returnMoneyList[rowNew["BALANCEMODE"].ToString().Trim()] = Convert.ToDouble(returnMoneyList[rowNew["BALANCEMODE"].ToString().Trim()]) + Convert.ToDouble(balanceRow["MONEY"]);
                                    }
                                    else
                                    {
                                        returnMoneyList.Add(rowNew["BALANCEMODE"].ToString().Trim(), Convert.ToDecimal(balanceRow["MONEY"]));
                                    }
                                }
                                // The cancelled originals are updated before the reversals are
                                // inserted.
                                clinicBalanceDAO.updateEntity((DataSet)clinicBalanceDataResult);
                                clinicBalanceDAO.insertEntity((DataSet)clinicBalanceData);
                            }
                            else
                            {
                                // 退回预交金
                                if (((DataSet)clinicBalanceDataResult).Tables[0].Rows[0]["ISSTOREDCARD"].ToString() == "1") // 可以退回预交金
                                {
                                    // 判断该患者是否使用过卡
                                    CardSavingRules cardSRulesP = new CardSavingRules();
                                    CardAuthorizationDAO cardSDAO = new CardAuthorizationDAO(dataAccess);
                                    DataSet dsCard = cardSDAO.FinAllByDiagNo(((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"].ToString());

                                    if (dsCard.Tables[0].Rows.Count > 0)
                                    {
                                        // InsertNewClinicBalance writes the balance rows for the
                                        // chosen mode, and the net dcReturnMoney is credited to
                                        // the deposit and reported.
                                        InsertNewClinicBalance(dataAccess, clinicBalanceDataResult, dtReturnDetailAccount, strOperator, operatorDate, "预交金");
                                        // 退回预交金
                                        cardSRulesP.InsertByBalance(dataAccess, ((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"].ToString(), dcReturnMoney, "退费", strOperator, operatorDate);
                                        returnMoneyList.Add("预交金", dcReturnMoney);
                                    }
                                    else
                                    {
                                        InsertNewClinicBalance(dataAccess, clinicBalanceDataResult, dtReturnDetailAccount, strOperator, operatorDate, "现金");
                                        returnMoneyList.Add("现金", dcReturnMoney);
                                    }
                                }
                                else
                                {
                                    InsertNewClinicBalance(dataAccess, clinicBalanceDataResult, dtReturnDetailAccount, strOperator, operatorDate, "现金");
                                    returnMoneyList.Add("现金", dcReturnMoney);
                                }
                            }
                        }
                }
                else
                {
                    // 老发票信息,没有发票金额信息
                    // 取实收金额
                    decimal dcFeeMoney = Convert.ToDecimal(((DataSet)detailAccount).Tables[0].Compute("SUM(SELFMONEY)", ""));
                    // 生成唯一id
                    string strBalanceID = MaxOrder.GetKeyMaxValusID(dataAccess, "ClinicBalanceID");

                    // 构造负记录
                    DataRow negativeRow = ((DataSet)clinicBalanceData).Tables[0].NewRow();
                    // dcFeeMoney sums SELFMONEY of the original rows, which the loop reset from
                    // OLDSELFMONEY. The cancelled original and its reversal share strBalanceID:
                    // this row carries the sum as positive MONEY with CANCELMARK 1 and the
                    // original operator and date.
                    negativeRow["CLINICBALANCEID"] = strBalanceID;
                    negativeRow["DIAGNOSEID"] = ((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"];
                    negativeRow["SICKTYPEID"] = ((DataSet)detailAccount).Tables[0].Rows[0]["SICKTYPEID"];
                    negativeRow["INVOICEID"] = ((DataSet)detailAccount).Tables[0].Rows[0]["INVOICEID"];
                    negativeRow["BALANCEMODE"] = "现金";
                    negativeRow["MONEY"] = dcFeeMoney;
                    negativeRow["CANCELMARK"] = 1;
                    negativeRow["OPERATORID"] = ((DataSet)detailAccount).Tables[0].Rows[0]["OPERATORID"];
                    negativeRow["OPERATEDATE"] = ((DataSet)detailAccount).Tables[0].Rows[0]["OPERATEDATE"];

                    negativeRow["ISSTOREDCARD"] = 0;
                    negativeRow["REMARKS"] = "老系统数据";

                    ((DataSet)clinicBalanceData).Tables[0].Rows.Add(negativeRow);

                    // 构造正记录
                    DataRow positiveRow = ((DataSet)clinicBalanceData).Tables[0].NewRow();
                    positiveRow["CLINICBALANCEID"] = strBalanceID;
                    positiveRow["DIAGNOSEID"] = ((DataSet)detailAccount).Tables[0].Rows[0]["DIAGNOSEID"];
                    positiveRow["SICKTYPEID"] = ((DataSet)detailAccount).Tables[0].Rows[0]["SICKTYPEID"];
                    positiveRow["INVOICEID"] = ((DataSet)detailAccount).Tables[0].Rows[0]["INVOICEID"];
                    positiveRow["BALANCEMODE"] = "现金";
                    // The reversal row carries the negated sum with the refund operator and time.
                    // Example: a SELFMONEY sum of 80 gives 80 on the cancelled row and -80 here.
                    positiveRow["MONEY"] = dcFeeMoney * -1;
                    positiveRow["CANCELMARK"] = 2;
                    positiveRow["OPERATORID"] = strOperator;
                    positiveRow["OPERATEDATE"] = operatorDate;
                    positiveRow["ISSTOREDCARD"] = 0;
                    positiveRow["REMARKS"] = "老系统数据";

                    ((DataSet)clinicBalanceData).Tables[0].Rows.Add(positiveRow);

                    // 退费
                    DataRow[] rechargedRows = ((DataSet)dtReturnDetailAccount).Tables[0].Select("CANCELMARK = 0");
                    if (rechargedRows.Length > 0)
                    {
                        // A re-charged part adds a third cash row, with its own id and CANCELMARK
                        // 0, for the replacement rows' SELFMONEY sum. In this old-data branch
                        // returnMoneyList stays empty.
                        decimal dcRefundMoney = Convert.ToDecimal(((DataSet)dtReturnDetailAccount).Tables[0].Compute("SUM(SELFMONEY)", "CANCELMARK = 0"));

                        DataRow rowOldmoey = ((DataSet)clinicBalanceData).Tables[0].NewRow();
                        rowOldmoey["CLINICBALANCEID"] = MaxOrder.GetKeyMaxValusID(dataAccess, "ClinicBalanceID");
                        rowOldmoey["DIAGNOSEID"] = rechargedRows[0]["DIAGNOSEID"];
                        rowOldmoey["SICKTYPEID"] = rechargedRows[0]["SICKTYPEID"];
                        rowOldmoey["INVOICEID"] = rechargedRows[0]["INVOICEID"];
                        rowOldmoey["BALANCEMODE"] = "现金";
                        rowOldmoey["MONEY"] = dcRefundMoney;
                        rowOldmoey["CANCELMARK"] = 0;
                        rowOldmoey["OPERATORID"] = strOperator;
                        rowOldmoey["OPERATEDATE"] = operatorDate;

                        rowOldmoey["ISSTOREDCARD"] = 0;
                        rowOldmoey["REMARKS"] = "老系统数据";
                        ((DataSet)clinicBalanceData).Tables[0].Rows.Add(rowOldmoey);
                    }
                    // Only inserts happen here, because the old-data path has no existing balance
                    // rows to update.
                    clinicBalanceDAO.insertEntity((DataSet)clinicBalanceData);
                }

                #endregion

                // All writes are committed before the print data set is built from the in-memory
                // return rows.
                sTransaction.Commit();
                // With a nonzero fee-per-invoice setting, medicine-detail printing takes
                // precedence over item-detail printing, which takes precedence over one line per
                // invoice.
                if (billFee_BillPrint != 0)
                {
                    if (isPrintDetailMedicine == "1")
                    {
                        return BuildInvoice((DataSet)dtReturnDetailAccount, (DataSet)dtNewEcipeMedicine, dataAccess, billFee_BillPrint);
                    }
                    if (isPrintDetailItem == "1")
                    {
                        //以发票收费项明细为单位
                        return BuildDetailInvoice(dataAccess, dtReturnDetailAccount, billFee_BillPrint);
                    }
                    //以发票为单位
                    return BuildReturnInvoice(dtReturnDetailAccount, billFee_BillPrint);
                }
                //没有启用财务发票 退费打印收费项明细的退费记录
                return printExitFee(dtReturnDetailAccount, billFee_BillPrint);
            }
            catch (Exception e)
            {
                // Any failure rolls back every write of the refund and is rethrown as
                // LogonException with the original message and the caught exception as inner
                // exception.
                sTransaction.Rollback();
                throw new LogonException(e.Message, e);

            }
            finally
            {
                // The shared data access is closed whether the refund committed or failed.
                dataAccess.Close();
            }
        }
        #endregion
    }
}
