/*
 * Reverses a paid outpatient invoice inside one database transaction. Each selected fee line gets
 * a negated copy and the original is flagged as cancelled. Drug and material lines also reverse
 * their medicine rows, their dispensing records and their batch stock postings. When only part of
 * a medicine line is returned, the rest is charged again as new medicine rows plus a new fee line,
 * linked by a temporary detail number. System settings decide when stock moves, how cents are
 * rounded and how refund rows are flagged. All rows are gathered in datasets, saved at the end and
 * committed; any error rolls the work back.
 */
using System;

using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;

using EntityData.His.Pharmacy;
using EntityData.His.Clinic;
using EntityDAO.His.Clinic;
using EntityDAO.His.ClinicDoctor;
using EntityDAO.His.Pharmacy;
namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// DetailAccountRules类提供费用明细的增删改查功能,并提供用于保持于数据库一致性的方法.
    /// </summary>
    public partial class DetailAccountRules
    {
        /// <summary>
        /// detailAccount holds the fee lines of one invoice, and ecipeMedicine holds the medicine
        /// rows behind its drug and material lines, matched on DETAILACCOUNTID. EXISTINGAMOUNT is
        /// the quantity chosen for return: a line is processed only when it is above zero, and
        /// AMOUNT minus it is charged again. Both datasets are edited in place and saved back as
        /// updates, so the caller sees the cancelled state afterwards. Table 0 of detailAccount
        /// needs at least one row, because invoice and diagnosis values are read from row 0 before
        /// any transaction exists.
        /// </summary>
        public void ClinicPendingRefund(DetailAccountData detailAccount, EcipeMedicineData ecipeMedicine, string strOperator)
        {
            // Set when some medicine row of the current drug line leaves a remainder, which means
            // a replacement fee line must be added. It is cleared again after each drug line.
            bool m_blFlag = false;
            // m_blReturnFlag means the line has dispensing records. m_blReturnInvoiceReceipt means
            // none of those records is still in LEECHDOMSTATE 0. The records are reversed only
            // when they exist and at least one is still in state 0.
            bool m_blReturnFlag = false;
            bool m_blReturnInvoiceReceipt = false;
            // Remaining quantity of one medicine row (AMOUNT minus EXISTINGAMOUNT). decSumupMoney
            // below adds up the recharged TOTALMONEY of one fee line and is reset for every drug
            // line.
            double m_dbNowAmount = 0;
            decimal decSumupMoney = 0;
            // Temporary detail number, raised once per drug line that has medicine rows. It is put
            // on both the recharged medicine rows and the replacement fee line so the two stay
            // paired until UpdateDetailAccountID receives both datasets. Values run 1, 2, 3 in the
            // order the lines are met.
            int m_intAddDetailAccountID = 0;

            // The round trip through a formatted string drops the fractional seconds. Every row
            // written by this call therefore carries the same whole-second timestamp.
            DateTime operatorTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // strInvoiceID is not declared in this method, so this assignment sets shared state of
            // the DetailAccountRules instance. The value is taken from the first fee line only.
            strInvoiceID = detailAccount.Tables[0].Rows[0]["INVOICEID"].ToString().Trim();
            DateTime m_dtInoviceDate = Convert.ToDateTime(detailAccount.Tables[0].Rows[0]["OPERATEDATE"]);//发票时间
            // The diagnosis of the first line is passed to every RefundProfitLoss call below,
            // whichever line is being refunded.
            string m_strdiagnoseId = detailAccount.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim();
            //参数
            string WhenCutAmount = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
            // Material stock setting. "1" makes the medicine-row branch move batch stock directly
            // and makes the recharge loop deduct stock for materials. Any value other than "1",
            // "2" or "3" makes stock follow the dispensing records instead. "2" and "3" cause no
            // stock movement for materials in this method.
            string m_strMaterielCutAmountMethod = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊医材减库存方式"].DefaultValue;
            string m_strUseCheckOut = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊是否使用结帐功能"].DefaultValue;
            string m_strPointProcessMethod = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊收费时分币处理方式"].DefaultValue;
            // When set to "1", the negated fee rows get PITCHON false; any other value gives true.
            // The flag is copied onto both kinds of reversal row.
            string m_strPrintReceipt = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊退费是否打印负票"].DefaultValue.Trim();
            //发票上发费参数
            string m_strInvoiceBillfee = Sylatro.Framework.Common.SystemInfo.SystemConfigs["发票工本费标准"].DefaultValue.ToString().Trim();
            // An empty setting becomes "0", so the BILLFEE written on the first replacement fee
            // line is still a numeric string.
            if (m_strInvoiceBillfee == "" || m_strInvoiceBillfee == null)
            {
                m_strInvoiceBillfee = "0";
            }

            // Convert.ToInt32 throws on a non-numeric setting. That happens before the connection
            // is opened, so nothing has to be closed or rolled back.
            int m_strInvoiceItemId = Convert.ToInt32(Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票费项目"].DefaultValue);
            int m_AddInvoice = Convert.ToInt32(Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票一票几费"].DefaultValue);
            string m_blInvoicePriint = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票是否打印收费项目明细"].DefaultValue;
            string m_blMedicinePriint = Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊发票是否打印药品明细"].DefaultValue;
            // Set once the invoice bill fee has been put on a replacement fee line. It is never
            // reset inside the method, so the fee goes on the first such line of the whole call.
            bool m_Flag = false;//打印工本费标识
            // One data access object is shared by every DAO here and is also passed to the
            // storeroom and pharmacy rule calls. This puts all their writes in the single
            // transaction begun below.
            IDataAccess ClinicDa = DataAccessFactory.instance.CreateDataAccess();
            ClinicDa.Open();
            DetailAccountDAO ClinicDAO = new DetailAccountDAO(ClinicDa);
            EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(ClinicDa);
            UnitToPack PProperty = new UnitToPack();
            EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(ClinicDa);
            DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(ClinicDa);

            // The transaction starts before the try block. From here on, any exception inside the
            // try reaches the Rollback in the catch.
            SingleTransaction ClinicTransaction = new SingleTransaction(ClinicDa);
            ClinicTransaction.Begin();
            DetailAccountData ClinicData = new DetailAccountData();
            // DetailData collects every new fee row: negated reversals (CANCELMARK 2) and
            // replacement lines for kept remainders (CANCELMARK 0). It is inserted as a whole at
            // the end.
            DetailAccountData DetailData = new DetailAccountData();
            // EcipeData collects the new medicine rows: negated copies (CANCELMARK 2) and
            // recharged remainders (CANCELMARK 0). The loop after UpdateDetailAccountID uses that
            // mark to tell the two apart.
            EcipeMedicineData EcipeData = new EcipeMedicineData();
            EcipeMedicineData EcipeMedicineData = new EcipeMedicineData();
            // AddOperatorRowData holds dispensing records to insert, both the negated ones and new
            // ones for recharged items. ModiOperatorRowData holds existing records whose state was
            // changed to 1. Both are saved just before the medicine and fee tables.
            DiagSendLeechdomData AddOperatorRowData = new DiagSendLeechdomData();
            DiagSendLeechdomData ModiOperatorRowData = new DiagSendLeechdomData();
            DataSet dsecipeDetail = new DataSet();

            //退药时更新库存
            BusinessRules.His.Storeroom.AdjustPriceRules returnAdjustService = new BusinessRules.His.Storeroom.AdjustPriceRules();

            try
            {

                //退药操作
                DetailAccountDAO detailDAO = new DetailAccountDAO(ClinicDa);
                // Both stock proxies are built once on the shared connection and reused for every
                // batch row the medicine branches post.
                EntityDAO.His.Storeroom.CountDrugstoreProxy countDrugstoreproxy = null;
                EntityDAO.His.Storeroom.ListDrugStorageProxy listDrugstorageproxy = null;
                if (countDrugstoreproxy == null)
                {
                    countDrugstoreproxy = new EntityDAO.His.Storeroom.CountDrugstoreProxy(ClinicDa);
                }
                if (listDrugstorageproxy == null)
                {
                    listDrugstorageproxy = new EntityDAO.His.Storeroom.ListDrugStorageProxy(ClinicDa);
                }
                // Each fee line takes one of two paths. Item codes 01 to 04 go through the
                // medicine path. Every other code is a service item and is reversed from the fee
                // line alone.
                foreach (DataRow dr in detailAccount.Tables[0].Rows)
                {
                    // MONEY and SELFMONEY are reset to their OLD values on every line, even lines
                    // that are not refunded. The whole table is saved by the update at the end.
                    dr["MONEY"] = dr["OLDMONEY"];
                    dr["SELFMONEY"] = dr["OLDSELFMONEY"];
                    if (dr["ITEMID"].ToString().Trim() != "01" && dr["ITEMID"].ToString().Trim() != "02" && dr["ITEMID"].ToString().Trim() != "03" && dr["ITEMID"].ToString().Trim() != "04")
                    {
                        // Only lines with a return quantity above zero are reversed. A line with
                        // zero keeps its state and is saved with just the amounts reset.
                        if (Convert.ToDecimal(dr["EXISTINGAMOUNT"]) > 0)
                        {
                            // Negated copy of the service line. Money fields and AMOUNT are
                            // multiplied by -1, so OLDMONEY 50 becomes MONEY -50. Identifiers,
                            // price and ORDERID are copied unchanged, and the operator and time
                            // are those of this refund.
                            DataRow AddRow = DetailData.Tables[0].NewRow();
                            AddRow["ACCOUNTDEFRAY"] = Convert.ToDouble(dr["ACCOUNTDEFRAY"]) * -1;
                            AddRow["BALANCEMARK"] = dr["BALANCEMARK"];
                            AddRow["BALANCEMODE"] = dr["BALANCEMODE"];
                            // BILLFEE is negated only when present. A DBNull leaves the new row's
                            // column at its default.
                            if (!(dr["BILLFEE"] == DBNull.Value))
                            {
                                AddRow["BILLFEE"] = Convert.ToDouble(dr["BILLFEE"]) * -1;
                            }
                            AddRow["CARDID"] = dr["CARDID"];
                            AddRow["CASHDEFRAY"] = (Convert.ToDouble(dr["CASHDEFRAY"]) * -1);
                            AddRow["CHARGEITEM"] = dr["CHARGEITEM"];
                            AddRow["ITEMID"] = dr["ITEMID"];
                            AddRow["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"];
                            AddRow["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            AddRow["DISCOUNTDEFRAY"] = Convert.ToDouble(dr["DISCOUNTDEFRAY"]) * -1;
                            AddRow["DOCTORID"] = dr["DOCTORID"];
                            AddRow["EXECOFFICEID"] = dr["EXECOFFICEID"];
                            AddRow["INVOICEID"] = dr["INVOICEID"];
                            AddRow["MONEY"] = Convert.ToDouble(dr["OLDMONEY"]) * -1;
                            AddRow["OPERATEDATE"] = operatorTime;
                            AddRow["OPERATORID"] = strOperator;
                            AddRow["OPERATEORDERID"] = dr["OPERATEORDERID"];
                            AddRow["ORDERID"] = dr["ORDERID"];
                            AddRow["OVERTYPE"] = dr["OVERTYPE"];
                            AddRow["REGISTERID"] = dr["REGISTERID"];
                            AddRow["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                            AddRow["SELFMONEY"] = Convert.ToDouble(dr["OLDSELFMONEY"]) * -1;
                            AddRow["SUMMARY"] = dr["SUMMARY"];
                            AddRow["UNIT"] = dr["UNIT"];
                            AddRow["UNITECODE"] = dr["UNITECODE"];
                            AddRow["UNITPRICE"] = dr["UNITPRICE"];
                            AddRow["ECIPENUM"] = dr["ECIPENUM"];
                            if (m_strPrintReceipt == "1")
                            {
                                AddRow["PITCHON"] = false;

                            }
                            else
                            {
                                AddRow["PITCHON"] = true;
                            }

                            AddRow["SICKTYPEID"] = dr["SICKTYPEID"];
                            AddRow["CANCELMARK"] = 2;
                            // Service reversals negate the quantity. Drug-line reversals below
                            // write AMOUNT 0 instead, because their quantities are carried by the
                            // medicine rows.
                            AddRow["AMOUNT"] = Convert.ToDouble(dr["AMOUNT"]) * -1;
                            AddRow["MEDICARETYPE"] = dr["MEDICARETYPE"];
                            AddRow["ESCAPECHARGEMARK"] = dr["ESCAPECHARGEMARK"];
                            AddRow["ACCOUNTBALANCE"] = dr["ACCOUNTBALANCE"];
                            AddRow["INVOICEITEM"] = dr["INVOICEITEM"];
                            //有关处方的标记
                            AddRow["CLINICRECIPEID"] = dr["CLINICRECIPEID"];
                            AddRow["UPLOADTIME"] = dr["UPLOADTIME"];
                            AddRow["TRANSNUMBER"] = dr["TRANSNUMBER"];
                            AddRow["BALANCESTATE"] = dr["BALANCESTATE"];

                            DetailData.Tables[0].Rows.Add(AddRow);

                            // The original line is flagged CANCELMARK 1 and keeps its positive
                            // amounts. Together with the CANCELMARK 2 copy it nets to zero.
                            dr.BeginEdit();
                            dr["CANCELMARK"] = 1;
                            dr["MONEY"] = dr["OLDMONEY"];
                            dr["SELFMONEY"] = dr["OLDSELFMONEY"];
                            dr.EndEdit();

                            //处方也要退掉
                            if (dr["CLINICRECIPEID"].ToString().Trim() != string.Empty)
                            {
                                ClinicPhysicianRecipeDAO recipeDAO = new ClinicPhysicianRecipeDAO(ClinicDa);
                                recipeDAO.updateRecipeState(dr["CLINICRECIPEID"].ToString().Trim(), 2);
                            }
                        }
                    }
                    else//带出库的退药业务
                    {


                        // A drug or material line is processed only if ecipeMedicine has at least
                        // one row for its DETAILACCOUNTID with a return quantity above zero. Other
                        // drug lines are left as they are.
                        if (ecipeMedicine.Tables[0].Select("DETAILACCOUNTID = '" + dr["DETAILACCOUNTID"].ToString().Trim() + "' AND EXISTINGAMOUNT > 0").Length > 0)
                        {
                            decSumupMoney = 0;
                            // Only non-material drug lines (01 to 03) look at dispensing records
                            // here. Material lines (04) move stock later in the medicine-row loop.
                            if (dr["ITEMID"].ToString().Trim() != "04")//医材项目
                            {
                                // Dispensing records for this fee line. An empty result clears
                                // m_blReturnFlag and skips the reversal below.
                                dsecipeDetail = diagSendLeechdomDAO.QuerySendLeechdomByDetailID(dr["DETAILACCOUNTID"].ToString().Trim());
                                m_blReturnFlag = dsecipeDetail.Tables[0].Rows.Count > 0;
                                if (m_blReturnFlag)
                                    m_blReturnInvoiceReceipt = dsecipeDetail.Tables[0].Select("LEECHDOMSTATE=0").Length == 0;
                                // When records exist and at least one is still in state 0, every
                                // record of the line is reversed, whatever its current state.
                                if (m_blReturnFlag && !m_blReturnInvoiceReceipt)
                                {
                                    //已经医嘱下传的退药业务
                                    foreach (DataRow sendLeechdomRow in dsecipeDetail.Tables[0].Rows)
                                    {
                                        // Each dispensing record gets a negated copy in state 2,
                                        // with AMOUNT and TOTALMONEY times -1 and TOTALMONEY
                                        // rounded to 2 places. The original is moved to state 1.
                                        // The ID is copied unchanged from the original record.
                                        DataRow AddOperatorRow = AddOperatorRowData.Tables[0].NewRow();
                                        AddOperatorRow["ID"] = sendLeechdomRow["ID"];
                                        AddOperatorRow["AMOUNT"] = Convert.ToDecimal(sendLeechdomRow["AMOUNT"]) * -1;
                                        AddOperatorRow["CLINICDOCTORID"] = sendLeechdomRow["CLINICDOCTORID"];
                                        AddOperatorRow["DETAILACCOUNTID"] = sendLeechdomRow["DETAILACCOUNTID"];
                                        AddOperatorRow["DIAGNOSEID"] = sendLeechdomRow["DIAGNOSEID"];
                                        AddOperatorRow["DOSAGE"] = sendLeechdomRow["DOSAGE"];
                                        AddOperatorRow["DOSAGEPHYSICIANID"] = sendLeechdomRow["DOSAGEPHYSICIANID"];
                                        AddOperatorRow["ECIPEOPERATEDATE"] = sendLeechdomRow["ECIPEOPERATEDATE"];
                                        AddOperatorRow["ECIPEOPERATORID"] = sendLeechdomRow["ECIPEOPERATORID"];
                                        AddOperatorRow["ECIPESTOREROOMID"] = sendLeechdomRow["ECIPESTOREROOMID"];
                                        AddOperatorRow["EXECPHARMACYID"] = sendLeechdomRow["EXECPHARMACYID"];
                                        AddOperatorRow["LEECHDOMSTATE"] = 2; //已作废
                                        AddOperatorRow["OPERATEDATE"] = sendLeechdomRow["OPERATEDATE"];
                                        AddOperatorRow["OPERATORID"] = sendLeechdomRow["OPERATORID"];
                                        AddOperatorRow["REGISTEROFFICEID"] = sendLeechdomRow["REGISTEROFFICEID"];
                                        AddOperatorRow["SUMMARY"] = sendLeechdomRow["SUMMARY"];
                                        AddOperatorRow["SERIALNO"] = sendLeechdomRow["SERIALNO"];
                                        AddOperatorRow["LEECHDOMNO"] = sendLeechdomRow["LEECHDOMNO"];
                                        AddOperatorRow["UNITPRICE"] = sendLeechdomRow["UNITPRICE"];
                                        AddOperatorRow["TOTALMONEY"] = DecimalRound.Round(Convert.ToDecimal(sendLeechdomRow["TOTALMONEY"]) * -1, 2);

                                        sendLeechdomRow.BeginEdit();
                                        sendLeechdomRow["LEECHDOMSTATE"] = 1; //已退
                                        sendLeechdomRow.EndEdit();

                                        AddOperatorRowData.Tables[0].Rows.Add(AddOperatorRow);
                                        // ImportRow copies the record with its state already set
                                        // to 1 into the update set that is saved after all lines
                                        // are done.
                                        ModiOperatorRowData.Tables[0].ImportRow(sendLeechdomRow);

                                        //诊疗项目中也作退药处理
                                        if (sendLeechdomRow["ITEMID"].ToString().Trim() != "04")
                                        {
                                            // With "2", drug stock is restored from the dispensing
                                            // records. Under "1" it is restored later from the
                                            // medicine rows, so each setting restores stock on
                                            // only one path.
                                            if (WhenCutAmount == "2")
                                            {
                                                BusinessRules.His.Pharmacy.DiagSendLeechdomRules localRules = new BusinessRules.His.Pharmacy.DiagSendLeechdomRules();
                                                // AddClinicStore receives the original dispensing
                                                // record and the shared connection before the batch
                                                // detail rows are cancelled.
                                                localRules.AddClinicStore(sendLeechdomRow, ClinicDa, operatorTime);
                                                ArrayList alSend = new ArrayList();

                                                // This reassigns dsecipeDetail inside a foreach over
                                                // the earlier table's rows. The running loop is
                                                // unaffected because its enumerator was taken from
                                                // the old collection.
                                                dsecipeDetail = ecipeDetailDAO.FindEcipeDetail(dr["DETAILACCOUNTID"].ToString().Trim(), 0);
                                                if (dsecipeDetail.Tables[0].Rows.Count > 0)
                                                {
                                                    foreach (DataRow ecipeDetailRow in dsecipeDetail.Tables[0].Rows)
                                                    {
                                                        // Every batch detail row returned is flagged
                                                        // CANCELMARK 1 and kept in alSend, so a negated
                                                        // partner row can be built for each one.
                                                        ecipeDetailRow.BeginEdit();
                                                        ecipeDetailRow["CANCELMARK"] = 1;
                                                        ecipeDetailRow.EndEdit();
                                                        alSend.Add(ecipeDetailRow);
                                                    }
                                                    // AcceptChanges runs before updateEcipeEntity.
                                                    // Whatever that DAO writes, it receives rows in
                                                    // Unchanged state carrying CANCELMARK 1.
                                                    dsecipeDetail.AcceptChanges();
                                                    ecipeDetailDAO.updateEcipeEntity(dsecipeDetail);

                                                    EcipeDetailData reverseDetailData = new EcipeDetailData();
                                                    foreach (DataRow ecipeDetailRow in alSend)
                                                    {
                                                        DataRow reverseDetailRow = reverseDetailData.Tables[0].NewRow();
                                                        reverseDetailRow["DETAILACCOUNTID"] = ecipeDetailRow["DETAILACCOUNTID"].ToString();
                                                        reverseDetailRow["LEECHDOMNO"] = ecipeDetailRow["LEECHDOMNO"].ToString();
                                                        reverseDetailRow["BATCHSERIAL"] = ecipeDetailRow["BATCHSERIAL"].ToString();
                                                        // The partner row repeats the batch, store and
                                                        // prices with the quantity negated (a batch quantity
                                                        // of 5 becomes -5) and CANCELMARK 2.
                                                        reverseDetailRow["LEECHDOMAMOUNT"] = -1 * Convert.ToInt32(ecipeDetailRow["LEECHDOMAMOUNT"]);
                                                        reverseDetailRow["DRUGSTOREID"] = ecipeDetailRow["DRUGSTOREID"].ToString();
                                                        reverseDetailRow["BUYPRICE"] = Convert.ToDecimal(ecipeDetailRow["BUYPRICE"]);
                                                        reverseDetailRow["WHOLESALEPRICE"] = Convert.ToDecimal(ecipeDetailRow["WHOLESALEPRICE"]);
                                                        reverseDetailRow["RETAILPRICE"] = Convert.ToDecimal(ecipeDetailRow["RETAILPRICE"]);
                                                        reverseDetailRow["OPERATEDATE"] = operatorTime;
                                                        reverseDetailRow["CANCELMARK"] = 2;
                                                        reverseDetailRow["SERIALNO"] = ecipeDetailRow["SERIALNO"].ToString();
                                                        reverseDetailData.Tables[0].Rows.Add(reverseDetailRow);
                                                    }
                                                    ecipeDetailDAO.insertEntity(reverseDetailData);

                                                    //处理退药的成本问题   	
                                                    returnAdjustService.RefundProfitLoss(ClinicDa, strOperator, operatorTime, dsecipeDetail.Tables[0].Rows[0]["DRUGSTOREID"].ToString(), dsecipeDetail, m_strdiagnoseId, "门诊退费");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A dispensing record with item code 04 follows the
                                            // material setting instead of WhenCutAmount. It is
                                            // reversed the same way only when that setting is not
                                            // "1", "2" or "3".
                                            if (m_strMaterielCutAmountMethod != "1"
                                                && m_strMaterielCutAmountMethod != "2"
                                                 && m_strMaterielCutAmountMethod != "3")
                                            {
                                                BusinessRules.His.Pharmacy.DiagSendLeechdomRules localRules = new BusinessRules.His.Pharmacy.DiagSendLeechdomRules();
                                                localRules.AddClinicStore(sendLeechdomRow, ClinicDa, operatorTime);
                                                ArrayList alSend = new ArrayList();

                                                dsecipeDetail = ecipeDetailDAO.FindEcipeDetail(dr["DETAILACCOUNTID"].ToString().Trim(), 0);
                                                if (dsecipeDetail.Tables[0].Rows.Count > 0)
                                                {

                                                    foreach (DataRow ecipeDetailRow in dsecipeDetail.Tables[0].Rows)
                                                    {
                                                        ecipeDetailRow.BeginEdit();
                                                        ecipeDetailRow["CANCELMARK"] = 1;
                                                        ecipeDetailRow.EndEdit();
                                                        alSend.Add(ecipeDetailRow);
                                                    }
                                                    dsecipeDetail.AcceptChanges();
                                                    ecipeDetailDAO.updateEcipeEntity(dsecipeDetail);

                                                    EcipeDetailData reverseDetailData = new EcipeDetailData();
                                                    foreach (DataRow ecipeDetailRow in alSend)
                                                    {
                                                        DataRow reverseDetailRow = reverseDetailData.Tables[0].NewRow();
                                                        reverseDetailRow["DETAILACCOUNTID"] = ecipeDetailRow["DETAILACCOUNTID"].ToString();
                                                        reverseDetailRow["LEECHDOMNO"] = ecipeDetailRow["LEECHDOMNO"].ToString();
                                                        reverseDetailRow["BATCHSERIAL"] = ecipeDetailRow["BATCHSERIAL"].ToString();
                                                        reverseDetailRow["LEECHDOMAMOUNT"] = -1 * Convert.ToInt32(ecipeDetailRow["LEECHDOMAMOUNT"]);
                                                        reverseDetailRow["DRUGSTOREID"] = ecipeDetailRow["DRUGSTOREID"].ToString();
                                                        reverseDetailRow["BUYPRICE"] = Convert.ToDecimal(ecipeDetailRow["BUYPRICE"]);
                                                        reverseDetailRow["WHOLESALEPRICE"] = Convert.ToDecimal(ecipeDetailRow["WHOLESALEPRICE"]);
                                                        reverseDetailRow["RETAILPRICE"] = Convert.ToDecimal(ecipeDetailRow["RETAILPRICE"]);
                                                        reverseDetailRow["OPERATEDATE"] = operatorTime;
                                                        reverseDetailRow["CANCELMARK"] = 2;
                                                        reverseDetailRow["SERIALNO"] = ecipeDetailRow["SERIALNO"].ToString();
                                                        reverseDetailData.Tables[0].Rows.Add(reverseDetailRow);
                                                    }
                                                    ecipeDetailDAO.insertEntity(reverseDetailData);
                                                    //处理退药的成本问题   	
                                                    returnAdjustService.RefundProfitLoss(ClinicDa, strOperator, operatorTime, dsecipeDetail.Tables[0].Rows[0]["DRUGSTOREID"].ToString(), dsecipeDetail, m_strdiagnoseId, "门诊退费");
                                                }

                                            }
                                        }
                                    }

                                }
                            }

                            // Negated copy of the drug or material fee line. Money fields are
                            // negated as for service lines, but AMOUNT is written as 0.
                            DataRow AddRow2 = DetailData.Tables[0].NewRow();
                            AddRow2["ACCOUNTDEFRAY"] = Convert.ToDouble(dr["ACCOUNTDEFRAY"]) * -1;
                            AddRow2["BALANCEMARK"] = dr["BALANCEMARK"];
                            AddRow2["BALANCEMODE"] = dr["BALANCEMODE"];
                            if (!(dr["BILLFEE"] == DBNull.Value))
                            {
                                AddRow2["BILLFEE"] = Convert.ToDouble(dr["BILLFEE"]) * -1;
                            }
                            AddRow2["CARDID"] = dr["CARDID"];
                            AddRow2["CASHDEFRAY"] = (Convert.ToDouble(dr["CASHDEFRAY"]) * -1);
                            AddRow2["CHARGEITEM"] = dr["CHARGEITEM"];
                            AddRow2["ITEMID"] = dr["ITEMID"];
                            AddRow2["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"];
                            AddRow2["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            AddRow2["DISCOUNTDEFRAY"] = Convert.ToDouble(dr["DISCOUNTDEFRAY"]) * -1;
                            AddRow2["DOCTORID"] = dr["DOCTORID"];
                            AddRow2["EXECOFFICEID"] = dr["EXECOFFICEID"];
                            AddRow2["INVOICEID"] = dr["INVOICEID"];
                            AddRow2["MONEY"] = Convert.ToDouble(dr["OLDMONEY"]) * -1;
                            AddRow2["OPERATEDATE"] = operatorTime;
                            AddRow2["OPERATORID"] = strOperator;
                            AddRow2["OPERATEORDERID"] = dr["OPERATEORDERID"];
                            AddRow2["ORDERID"] = dr["ORDERID"];
                            AddRow2["OVERTYPE"] = dr["OVERTYPE"];
                            AddRow2["REGISTERID"] = dr["REGISTERID"];
                            AddRow2["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                            AddRow2["SELFMONEY"] = Convert.ToDouble(dr["OLDSELFMONEY"]) * -1;
                            AddRow2["SUMMARY"] = dr["SUMMARY"];
                            AddRow2["UNIT"] = dr["UNIT"];
                            AddRow2["UNITECODE"] = dr["UNITECODE"];
                            AddRow2["UNITPRICE"] = dr["UNITPRICE"];
                            AddRow2["ECIPENUM"] = dr["ECIPENUM"];
                            if (m_strPrintReceipt == "1")
                            {
                                AddRow2["PITCHON"] = false;

                            }
                            else
                            {
                                AddRow2["PITCHON"] = true;
                            }
                            AddRow2["SICKTYPEID"] = dr["SICKTYPEID"];
                            AddRow2["CANCELMARK"] = 2;
                            AddRow2["AMOUNT"] = 0;
                            AddRow2["MEDICARETYPE"] = dr["MEDICARETYPE"];
                            AddRow2["ESCAPECHARGEMARK"] = dr["ESCAPECHARGEMARK"];
                            AddRow2["ACCOUNTBALANCE"] = dr["ACCOUNTBALANCE"];
                            AddRow2["INVOICEITEM"] = dr["INVOICEITEM"];
                            //有关处方的标记
                            AddRow2["CLINICRECIPEID"] = dr["CLINICRECIPEID"];
                            AddRow2["UPLOADTIME"] = dr["UPLOADTIME"];
                            AddRow2["TRANSNUMBER"] = dr["TRANSNUMBER"];
                            AddRow2["BALANCESTATE"] = dr["BALANCESTATE"];
                            DetailData.Tables[0].Rows.Add(AddRow2);

                            // The original drug line is marked cancelled here, before its medicine
                            // rows are handled, and keeps its restored OLD amounts.
                            dr.BeginEdit();
                            dr["CANCELMARK"] = 1;
                            dr["MONEY"] = dr["OLDMONEY"];
                            dr["SELFMONEY"] = dr["OLDSELFMONEY"];
                            dr.EndEdit();

                            // All medicine rows of the line are taken here, not only those being
                            // returned. A row with EXISTINGAMOUNT 0 is therefore fully reversed
                            // and then fully charged again as a remainder.
                            DataRow[] DrArray = ecipeMedicine.Tables[0].Select("DETAILACCOUNTID = '" + dr["DETAILACCOUNTID"].ToString().Trim() + "'");
                            if (DrArray.Length > 0)
                            {
                                // Advanced only for lines that have medicine rows. Every remainder
                                // row and the replacement fee line of this line get the new value.
                                m_intAddDetailAccountID++;
                                string oldOrderID = string.Empty;
                                // The batch detail rows of the line are loaded once and shared by
                                // all its medicine rows. Each stock block below ends with
                                // AcceptChanges, so GetChanges returns only the rows that medicine
                                // row marked.
                                EcipeDetailData ecipeDetailData = (EcipeDetailData)ecipeDetailDAO.FindEcipeDetail(dr["DETAILACCOUNTID"].ToString().Trim());
                                foreach (DataRow medicineRow in DrArray)
                                {
                                    // Negated copy of the medicine row: TOTALMONEY is -OLDMONEY,
                                    // AMOUNT is negated, CANCELMARK is 2, PITCHON is false.
                                    // EXISTINGAMOUNT and ORDERID are copied unchanged.
                                    DataRow AddRow1 = EcipeData.Tables[0].NewRow();

                                    AddRow1["DETAILACCOUNTID"] = medicineRow["DETAILACCOUNTID"];
                                    AddRow1["DIAGNOSEID"] = medicineRow["DIAGNOSEID"];
                                    AddRow1["DOCTORID"] = medicineRow["DOCTORID"];
                                    AddRow1["DOSAGE"] = medicineRow["DOSAGE"];
                                    AddRow1["ECIPENUM"] = medicineRow["ECIPENUM"];
                                    AddRow1["EXISTINGAMOUNT"] = medicineRow["EXISTINGAMOUNT"];
                                    AddRow1["GIVELEECHDOMTIME"] = medicineRow["GIVELEECHDOMTIME"];
                                    AddRow1["GIVELEECHDOMWORKER"] = medicineRow["GIVELEECHDOMWORKER"];
                                    AddRow1["LEECHDOMNAME"] = medicineRow["LEECHDOMNAME"];
                                    AddRow1["LEECHDOMNO"] = medicineRow["LEECHDOMNO"];
                                    AddRow1["OPERATEDATE"] = operatorTime;
                                    AddRow1["OPERATORID"] = strOperator;
                                    AddRow1["ORDERID"] = medicineRow["ORDERID"];
                                    AddRow1["PITCHON"] = false;
                                    AddRow1["REGISTEROFFICEID"] = medicineRow["REGISTEROFFICEID"];
                                    AddRow1["SPECS"] = medicineRow["SPECS"];
                                    AddRow1["STOREROOMID"] = medicineRow["STOREROOMID"];
                                    AddRow1["SUMMARY"] = medicineRow["SUMMARY"];
                                    AddRow1["UNIT"] = medicineRow["UNIT"];
                                    AddRow1["UNITPRICE"] = medicineRow["UNITPRICE"];
                                    AddRow1["TOTALMONEY"] = (Convert.ToDouble(medicineRow["OLDMONEY"]) * -1);
                                    AddRow1["AMOUNT"] = Convert.ToDouble(medicineRow["AMOUNT"]) * -1;
                                    AddRow1["SERIALNO"] = medicineRow["SERIALNO"];
                                    AddRow1["CANCELMARK"] = 2;
                                    AddRow1["SENDLEECHDOMMARK"] = medicineRow["SENDLEECHDOMMARK"];
                                    AddRow1["MEDICARETYPE"] = medicineRow["MEDICARETYPE"];
                                    AddRow1["DOSE"] = medicineRow["DOSE"];
                                    AddRow1["ISCHANGELEECHDOMSTATE"] = 0;
                                    // For medicines given in package units, the stored PACKAMOUNT
                                    // is copied. Otherwise the plain AMOUNT is used. In both cases
                                    // the value is not negated, unlike AMOUNT.
                                    if (medicineRow["OUTPATIENTUNIT"].ToString() == "包装")
                                    {
                                        AddRow1["PACKAMOUNT"] = medicineRow["PACKAMOUNT"];
                                    }
                                    else
                                    {
                                        AddRow1["PACKAMOUNT"] = medicineRow["AMOUNT"];
                                    }
                                    EcipeData.Tables[0].Rows.Add(AddRow1);

                                    // The original medicine row is cancelled, and TOTALMONEY is
                                    // reset to OLDMONEY before it is saved.
                                    medicineRow.BeginEdit();
                                    medicineRow["CANCELMARK"] = 1;
                                    medicineRow["TOTALMONEY"] = medicineRow["OLDMONEY"];
                                    medicineRow.EndEdit();

                                    // Material lines (04) move batch stock here only under
                                    // material setting "1". Drug lines do so only under
                                    // WhenCutAmount "1". This keeps stock from moving twice
                                    // through the dispensing path above.
                                    if (dr["ITEMID"].ToString().Trim() == "04")//医材费
                                    {
                                        if (m_strMaterielCutAmountMethod == "1")
                                        {
                                            EcipeDetailData senddata = new EcipeDetailData();
                                            // Batch rows are matched on medicine number and serial
                                            // number. SERIALNO is put into the filter without
                                            // quotes, so it must be a non-empty number or the
                                            // expression fails to parse.
                                            DataRow[] dataRows = ecipeDetailData.Tables[0].Select("LeechdomNo='" + medicineRow["LeechdomNo"].ToString().Trim() + "' and SERIALNO = " + medicineRow["SERIALNO"].ToString().Trim());
                                            foreach (DataRow row in dataRows)
                                            {
                                                row.BeginEdit();
                                                row["CANCELMARK"] = "1";
                                                row.EndEdit();

                                                // Each matched batch row is flagged CANCELMARK "1"
                                                // and gets a partner row with the quantity negated
                                                // and CANCELMARK "2". The partner takes a new
                                                // ORDERID from GetMaxDetailOrderID, fetched once per
                                                // row on the shared connection.
                                                DataRow RowSend = senddata.Tables[0].NewRow();
                                                RowSend["BATCHSERIAL"] = row["BATCHSERIAL"];
                                                RowSend["BUYPRICE"] = row["BUYPRICE"];
                                                RowSend["CANCELMARK"] = "2";
                                                RowSend["DETAILACCOUNTID"] = row["DETAILACCOUNTID"];
                                                RowSend["DRUGSTOREID"] = row["DRUGSTOREID"];
                                                RowSend["DRUGSTORENAME"] = row["DRUGSTORENAME"];
                                                RowSend["LEECHDOMAMOUNT"] = Convert.ToDouble(row["LEECHDOMAMOUNT"]) * -1;
                                                RowSend["LEECHDOMNO"] = row["LEECHDOMNO"];
                                                RowSend["OPERATEDATE"] = operatorTime;
                                                RowSend["ORDERID"] = MaxOrder.GetMaxDetailOrderID(ClinicDa);
                                                RowSend["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                                                RowSend["RETAILPRICE"] = row["RETAILPRICE"];
                                                RowSend["SERIALNO"] = row["SERIALNO"];
                                                senddata.Tables[0].Rows.Add(RowSend);
                                                // Both stock proxies receive the original, unnegated
                                                // batch quantity for the batch and for the store
                                                // total.
                                                listDrugstorageproxy.UpdateListdrugStorageAmout(row["DRUGSTOREID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString(), Convert.ToInt32(row["LEECHDOMAMOUNT"]));
                                                countDrugstoreproxy.UpdateCountStorageAmout(row["DRUGSTOREID"].ToString(), row["LEECHDOMNO"].ToString(), Convert.ToInt32(row["LEECHDOMAMOUNT"]));

                                            }
                                            // Only the rows changed for this medicine row are sent
                                            // to the update, the midway-refund update and the cost
                                            // adjustment. The cost adjustment uses the store of
                                            // the first batch row of the line.
                                            ecipeDetailDAO.updateEntity(ecipeDetailData.GetChanges());
                                            ecipeDetailDAO.insertEntity(senddata);
                                            //还要处理门诊中途医技退药业务
                                            ClinicDAO.UpdataStorageMidstRefund((EcipeDetailData)ecipeDetailData.GetChanges());

                                            //处理退药的成本问题   	
                                            returnAdjustService.RefundProfitLoss(ClinicDa, strOperator, operatorTime, ecipeDetailData.Tables[0].Rows[0]["DRUGSTOREID"].ToString(), ecipeDetailData.GetChanges(), m_strdiagnoseId, "门诊退费");

                                            // Without this, the next medicine row of the same line
                                            // would send these batch rows through GetChanges
                                            // again.
                                            ecipeDetailData.AcceptChanges();
                                        }
                                    }
                                    else
                                    {
                                        // Drug version of the material block above, used when
                                        // WhenCutAmount is "1". It matches, cancels, negates and
                                        // adjusts cost the same way.
                                        if (WhenCutAmount == "1")
                                        {
                                            EcipeDetailData senddata = new EcipeDetailData();
                                            DataRow[] dataRows = ecipeDetailData.Tables[0].Select("LeechdomNo='" + medicineRow["LeechdomNo"].ToString().Trim() + "' and SERIALNO = " + medicineRow["SERIALNO"].ToString().Trim());
                                            foreach (DataRow row in dataRows)
                                            {
                                                row.BeginEdit();
                                                row["CANCELMARK"] = "1";
                                                row.EndEdit();

                                                DataRow RowSend = senddata.Tables[0].NewRow();
                                                RowSend["BATCHSERIAL"] = row["BATCHSERIAL"];
                                                RowSend["BUYPRICE"] = row["BUYPRICE"];
                                                RowSend["CANCELMARK"] = "2";
                                                RowSend["DETAILACCOUNTID"] = row["DETAILACCOUNTID"];
                                                RowSend["DRUGSTOREID"] = row["DRUGSTOREID"];
                                                RowSend["DRUGSTORENAME"] = row["DRUGSTORENAME"];
                                                RowSend["LEECHDOMAMOUNT"] = Convert.ToDouble(row["LEECHDOMAMOUNT"]) * -1;
                                                RowSend["LEECHDOMNO"] = row["LEECHDOMNO"];
                                                RowSend["OPERATEDATE"] = operatorTime;
                                                RowSend["ORDERID"] = MaxOrder.GetMaxDetailOrderID(ClinicDa);
                                                RowSend["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                                                RowSend["RETAILPRICE"] = row["RETAILPRICE"];
                                                RowSend["SERIALNO"] = row["SERIALNO"];
                                                senddata.Tables[0].Rows.Add(RowSend);
                                                listDrugstorageproxy.UpdateListdrugStorageAmout(row["DRUGSTOREID"].ToString(), row["LEECHDOMNO"].ToString(), row["BATCHSERIAL"].ToString(), Convert.ToInt32(row["LEECHDOMAMOUNT"]));
                                                countDrugstoreproxy.UpdateCountStorageAmout(row["DRUGSTOREID"].ToString(), row["LEECHDOMNO"].ToString(), Convert.ToInt32(row["LEECHDOMAMOUNT"]));

                                            }
                                            ecipeDetailDAO.updateEntity(ecipeDetailData.GetChanges());
                                            ecipeDetailDAO.insertEntity(senddata);
                                            //还要处理门诊中途医技退药业务
                                            ClinicDAO.UpdataStorageMidstRefund((EcipeDetailData)ecipeDetailData.GetChanges());

                                            //处理退药的成本问题   	
                                            returnAdjustService.RefundProfitLoss(ClinicDa, strOperator, operatorTime, ecipeDetailData.Tables[0].Rows[0]["DRUGSTOREID"].ToString(), ecipeDetailData.GetChanges(), m_strdiagnoseId, "门诊退费");

                                            ecipeDetailData.AcceptChanges();
                                        }


                                    }

                                    //退整包后还有剩余的还要添加记录
                                    m_dbNowAmount = Convert.ToDouble(medicineRow["AMOUNT"]) - Convert.ToDouble(medicineRow["EXISTINGAMOUNT"]);
                                    // A remainder above zero is charged again. For example, AMOUNT
                                    // 10 with EXISTINGAMOUNT 4 leaves 6. A full return (10 and 10)
                                    // leaves 0, and no row is added.
                                    if (m_dbNowAmount > 0)
                                    {
                                        m_blFlag = true;
                                        DataRow AddRow3 = EcipeData.Tables[0].NewRow();
                                        // The new medicine row uses the temporary detail number
                                        // shared with this line's replacement fee row. ORDERID
                                        // comes from GetMaxOrderID, and CANCELMARK 0 marks it as
                                        // live.
                                        AddRow3["DETAILACCOUNTID"] = m_intAddDetailAccountID;
                                        AddRow3["DIAGNOSEID"] = medicineRow["DIAGNOSEID"];
                                        AddRow3["DOCTORID"] = medicineRow["DOCTORID"];
                                        AddRow3["DOSAGE"] = medicineRow["DOSAGE"];
                                        AddRow3["ECIPENUM"] = medicineRow["ECIPENUM"];
                                        AddRow3["EXISTINGAMOUNT"] = 0;
                                        AddRow3["GIVELEECHDOMTIME"] = medicineRow["GIVELEECHDOMTIME"];
                                        AddRow3["GIVELEECHDOMWORKER"] = medicineRow["GIVELEECHDOMWORKER"];
                                        AddRow3["LEECHDOMNAME"] = medicineRow["LEECHDOMNAME"];
                                        AddRow3["LEECHDOMNO"] = medicineRow["LEECHDOMNO"];
                                        AddRow3["OPERATEDATE"] = operatorTime;
                                        AddRow3["OPERATORID"] = strOperator;
                                        AddRow3["ORDERID"] = MaxOrder.GetMaxOrderID();
                                        AddRow3["PITCHON"] = false;
                                        AddRow3["REGISTEROFFICEID"] = medicineRow["REGISTEROFFICEID"];
                                        AddRow3["SPECS"] = medicineRow["SPECS"];
                                        AddRow3["STOREROOMID"] = medicineRow["STOREROOMID"];
                                        AddRow3["SUMMARY"] = medicineRow["SUMMARY"];
                                        AddRow3["UNIT"] = medicineRow["UNIT"];
                                        AddRow3["UNITPRICE"] = medicineRow["UNITPRICE"];
                                        AddRow3["ECIPENUM"] = medicineRow["ECIPENUM"];
                                        AddRow3["AMOUNT"] = m_dbNowAmount;

                                        // The remainder is priced again from the unit price.
                                        // UNITPRICE 2.35 times 6 gives 14.10, rounded to 2 places.
                                        AddRow3["TOTALMONEY"] = DecimalRound.Round((Convert.ToDouble(medicineRow["UNITPRICE"]) * Convert.ToDouble(AddRow3["AMOUNT"])), 2);
                                        AddRow3["CANCELMARK"] = 0;
                                        AddRow3["SENDLEECHDOMMARK"] = 0;
                                        AddRow3["MEDICARETYPE"] = medicineRow["MEDICARETYPE"];
                                        AddRow3["CLINICRECIPEID"] = dr["CLINICRECIPEID"].ToString().Trim();
                                        AddRow3["SERIALNO"] = medicineRow["SERIALNO"];
                                        AddRow3["ISCHANGELEECHDOMSTATE"] = 0;
                                        AddRow3["SENDLEECHDOMPHARMACYID"] = medicineRow["STOREROOMID"];

                                        // If the original had already been sent for dispensing,
                                        // the new row remembers the original detail number and the
                                        // OPERATORID of the first dispensing record found for it.
                                        // That lookup must return at least one row. The OLDORDERID
                                        // set here is what makes the recharge loop issue a new
                                        // dispensing record.
                                        if (Convert.ToInt32(medicineRow["SENDLEECHDOMMARK"]) != 0)
                                        {
                                            AddRow3["OLDORDERID"] = medicineRow["DETAILACCOUNTID"];
                                            DataSet dsSendLeechdom = diagSendLeechdomDAO.GetDiafSendLeeByDetailAccountId(medicineRow["DETAILACCOUNTID"].ToString().Trim());
                                            AddRow3["OLDOPERATOR"] = dsSendLeechdom.Tables[0].Rows[0]["OPERATORID"].ToString();
                                        }
                                        //计算剩余整包数  
                                        if (medicineRow["OUTPATIENTUNIT"].ToString() == "包装")
                                        {
                                            // For package units, GetPackAmount turns the remaining
                                            // quantity into a pack count using CHANGERATIO.
                                            // Otherwise the remaining quantity is used as is.
                                            AddRow3["PACKAMOUNT"] = Convert.ToDecimal(PProperty.GetPackAmount(Convert.ToInt32(medicineRow["CHANGERATIO"]), Convert.ToDecimal(m_dbNowAmount)));
                                        }
                                        else
                                        {
                                            AddRow3["PACKAMOUNT"] = m_dbNowAmount;
                                        }

                                        // Each remainder adds its rounded total. Two remainders of
                                        // 14.10 and 3.25 give 17.35 for the replacement fee line.
                                        decSumupMoney += DecimalRound.Round(Convert.ToDecimal(AddRow3["TOTALMONEY"]), 2);
                                        EcipeData.Tables[0].Rows.Add(AddRow3);
                                    }
                                }


                                // The replacement fee line is added only when at least one
                                // medicine row of this line left a remainder.
                                if (m_blFlag)
                                {
                                    DataRow AddRow4 = DetailData.Tables[0].NewRow();
                                    // Account and discount payments are copied with their original
                                    // positive values. Cash is set to the remainder total, and
                                    // ACCOUNTBALANCE is not carried over.
                                    AddRow4["ACCOUNTDEFRAY"] = dr["ACCOUNTDEFRAY"];
                                    AddRow4["BALANCEMARK"] = dr["BALANCEMARK"];
                                    AddRow4["BALANCEMODE"] = dr["BALANCEMODE"];
                                    if (!m_Flag)
                                    {
                                        AddRow4["BILLFEE"] = m_strInvoiceBillfee;
                                        m_Flag = true;
                                    }
                                    AddRow4["CARDID"] = dr["CARDID"];
                                    AddRow4["CASHDEFRAY"] = DecimalRound.Round(decSumupMoney,2);

                                    AddRow4["CHARGEITEM"] = dr["CHARGEITEM"];
                                    AddRow4["ITEMID"] = dr["ITEMID"];
                                    AddRow4["DETAILACCOUNTID"] = m_intAddDetailAccountID;
                                    AddRow4["DIAGNOSEID"] = dr["DIAGNOSEID"];
                                    AddRow4["DISCOUNTDEFRAY"] = dr["DISCOUNTDEFRAY"];
                                    AddRow4["DOCTORID"] = dr["DOCTORID"];
                                    AddRow4["EXECOFFICEID"] = dr["EXECOFFICEID"];
                                    AddRow4["INVOICEID"] = dr["INVOICEID"];
                                    // MONEY is the remainder sum. The line is live (CANCELMARK 0)
                                    // with AMOUNT 0, and it keeps the original ORDERID and invoice
                                    // number.
                                    AddRow4["MONEY"] = decSumupMoney;
                                    AddRow4["OPERATEDATE"] = operatorTime;
                                    AddRow4["OPERATORID"] = strOperator;
                                    AddRow4["OPERATEORDERID"] = dr["OPERATEORDERID"];
                                    AddRow4["ORDERID"] = dr["ORDERID"];
                                    AddRow4["OVERTYPE"] = dr["OVERTYPE"];
                                    AddRow4["REGISTERID"] = dr["REGISTERID"];
                                    AddRow4["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"];
                                    // SELFMONEY depends on the cent setting. "0" keeps the exact
                                    // sum. "1" rounds it to one decimal. "2" adds 0.04 before
                                    // rounding to one decimal, so 12.36 becomes 12.40 and then
                                    // 12.4. Any other value leaves SELFMONEY unassigned.
                                    switch (m_strPointProcessMethod)
                                    {
                                        case "0":
                                            AddRow4["SELFMONEY"] = decSumupMoney;
                                            break;
                                        case "1":
                                            AddRow4["SELFMONEY"] = DecimalRound.Round(decSumupMoney, 1);
                                            break;
                                        case "2":
                                            AddRow4["SELFMONEY"] = DecimalRound.Round(decSumupMoney + (Convert.ToDecimal(0.04)), 1);
                                            break;
                                    }
                                    AddRow4["SUMMARY"] = dr["SUMMARY"];
                                    AddRow4["UNIT"] = dr["UNIT"];
                                    AddRow4["UNITECODE"] = dr["UNITECODE"];
                                    AddRow4["UNITPRICE"] = dr["UNITPRICE"];
                                    AddRow4["ECIPENUM"] = dr["ECIPENUM"];
                                    AddRow4["PITCHON"] = false;
                                    AddRow4["SICKTYPEID"] = dr["SICKTYPEID"];
                                    AddRow4["CANCELMARK"] = 0;
                                    AddRow4["AMOUNT"] = 0;
                                    AddRow4["MEDICARETYPE"] = dr["MEDICARETYPE"];
                                    AddRow4["ESCAPECHARGEMARK"] = dr["ESCAPECHARGEMARK"];
                                    AddRow4["INVOICEITEM"] = dr["INVOICEITEM"];
                                    //有关处方的标记
                                    AddRow4["CLINICRECIPEID"] = dr["CLINICRECIPEID"];
                                    AddRow4["UPLOADTIME"] = dr["UPLOADTIME"];
                                    AddRow4["TRANSNUMBER"] = dr["TRANSNUMBER"];
                                    AddRow4["BALANCESTATE"] = dr["BALANCESTATE"];
                                    DetailData.Tables[0].Rows.Add(AddRow4);

                                }

                                // Cleared so the next drug line starts without a pending
                                // replacement fee line.
                                m_blFlag = false;

                                //退药时处方退药标记
                                if (dr["CLINICRECIPEID"].ToString().Trim() != string.Empty)
                                {
                                    // As for service lines, a prescription linked to the refunded
                                    // drug line is set to state 2.
                                    ClinicPhysicianRecipeDAO recipeDAO = new ClinicPhysicianRecipeDAO(ClinicDa);
                                    recipeDAO.updateRecipeState(dr["CLINICRECIPEID"].ToString().Trim(), 2);
                                }

                            }
                            else
                            {
                                // The thrown exception reaches the catch below, which rolls back
                                // everything done for earlier lines.
                                throw new Exception("没有该明细号 [" + dr["DETAILACCOUNTID"].ToString().Trim() + "] 的药品记录,请重试!");
                            }
                        }
                    }
                }

                //更新明细号
                UpdateDetailAccountID(ClinicDa, DetailData, EcipeData);
                // UpdateDetailAccountID has already received both new tables. The dispensing rows
                // built here copy DETAILACCOUNTID from EcipeData, so they carry whatever numbers
                // that call left on the rows.
                foreach (DataRow dr in EcipeData.Tables[0].Rows)
                {
                    // Only live rows are handled here, which means the recharged remainders. The
                    // negated copies carry CANCELMARK 2 and are skipped.
                    if (dr.RowState == DataRowState.Added && dr["CancelMark"].ToString() == "0")
                    {
                        // Materials are told apart here by the SUMMARY text, whereas the first
                        // loop used the item code.
                        if (dr["SUMMARY"].ToString().Trim() == "医材费")
                        {
                            if (m_strMaterielCutAmountMethod == "1")
                            {
                                BusinessRules.His.Pharmacy.DiagSendLeechdomRules localRules = new BusinessRules.His.Pharmacy.DiagSendLeechdomRules();
                                // MinusClinicStoreAmount returns 1 for a stock ledger data error
                                // and 2 for insufficient stock. Either one aborts the whole refund
                                // through the catch. Under material setting "1", stock for the
                                // remainder is deducted at once, whether or not it is dispensed
                                // again.
                                int m_intRtn = localRules.MinusClinicStoreAmount(dr, ClinicDa, operatorTime, strOperator);
                                if (m_intRtn == 1)
                                {
                                    throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                }
                                else if (m_intRtn == 2)
                                {
                                    throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                }
                            }
                            // A remainder whose original had been dispensed is marked as sent, and
                            // a new dispensing record in state 0 is created for it. The record
                            // lists the operator of the earlier dispensing.
                            if (dr["OLDORDERID"].ToString() != "")
                            {
                                dr.BeginEdit();
                                dr["SENDLEECHDOMMARK"] = 1;
                                dr.EndEdit();
                                DataRow AddOperatorRow = AddOperatorRowData.Tables[0].NewRow();
                                // The new dispensing record gets ID 1 whatever the line. The ID of
                                // the reversed records was copied from the originals instead.
                                AddOperatorRow["ID"] = 1;
                                AddOperatorRow["AMOUNT"] = dr["AMOUNT"];
                                AddOperatorRow["CLINICDOCTORID"] = dr["DOCTORID"].ToString().Trim();
                                AddOperatorRow["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"].ToString().Trim();
                                AddOperatorRow["DIAGNOSEID"] = dr["DIAGNOSEID"].ToString().Trim();
                                AddOperatorRow["DOSAGE"] = dr["DOSAGE"];
                                AddOperatorRow["DOSAGEPHYSICIANID"] = dr["DOSAGEPHYSICIAN"].ToString();
                                AddOperatorRow["ECIPEOPERATEDATE"] = dr["OPERATEDATE"].ToString().Trim();
                                AddOperatorRow["ECIPEOPERATORID"] = dr["OPERATORID"].ToString().Trim();
                                AddOperatorRow["ECIPESTOREROOMID"] = dr["STOREROOMID"].ToString().Trim();
                                AddOperatorRow["EXECPHARMACYID"] = dr["STOREROOMID"].ToString().Trim();
                                AddOperatorRow["LEECHDOMSTATE"] = 0;
                                AddOperatorRow["OPERATEDATE"] = operatorTime;
                                AddOperatorRow["OPERATORID"] = dr["OLDOPERATOR"];
                                AddOperatorRow["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"].ToString().Trim();
                                // When the row belongs to a prescription, the record's SUMMARY
                                // carries the prescription number instead of the medicine summary.
                                if (!string.IsNullOrEmpty(dr["CLINICRECIPEID"].ToString().Trim()))
                                {
                                    //处方单上医生发药的时候 发生一次退药发药
                                    AddOperatorRow["SUMMARY"] = dr["CLINICRECIPEID"].ToString().Trim();
                                }
                                else
                                {
                                    AddOperatorRow["SUMMARY"] = dr["SUMMARY"].ToString().Trim();
                                }
                                AddOperatorRow["SERIALNO"] = dr["SERIALNO"];

                                AddOperatorRow["LEECHDOMNO"] = dr["LEECHDOMNO"].ToString().Trim();
                                AddOperatorRow["UNITPRICE"] = dr["UNITPRICE"];
                                AddOperatorRow["TOTALMONEY"] = dr["TOTALMONEY"];
                                AddOperatorRowData.Tables[0].Rows.Add(AddOperatorRow);

                                // For materials with a setting other than "1", "2" or "3", stock
                                // for the remainder is deducted only together with the new
                                // dispensing record. The return codes have the same meaning as
                                // above.
                                if (m_strMaterielCutAmountMethod != "1"
                                    && m_strMaterielCutAmountMethod != "2"
                                    && m_strMaterielCutAmountMethod != "3")
                                {

                                    BusinessRules.His.Pharmacy.DiagSendLeechdomRules localRules = new BusinessRules.His.Pharmacy.DiagSendLeechdomRules();
                                    int m_intRtn = localRules.MinusClinicStoreAmount(dr, ClinicDa, operatorTime, strOperator);
                                    if (m_intRtn == 1)
                                    {
                                        throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                    }
                                    else if (m_intRtn == 2)
                                    {
                                        throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Under WhenCutAmount "1", stock for a drug remainder is deducted
                            // before any dispensing record is made. The record is created for
                            // every remainder whose original had been dispensed.
                            if (WhenCutAmount == "1")
                            {
                                BusinessRules.His.Pharmacy.DiagSendLeechdomRules localRules = new BusinessRules.His.Pharmacy.DiagSendLeechdomRules();
                                int m_intRtn = localRules.MinusClinicStoreAmount(dr, ClinicDa, operatorTime, strOperator);
                                if (m_intRtn == 1)
                                {
                                    throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                }
                                else if (m_intRtn == 2)
                                {
                                    throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                }
                            }
                            if (dr["OLDORDERID"].ToString() != "")
                            {
                                dr.BeginEdit();
                                dr["SENDLEECHDOMMARK"] = 1;
                                dr.EndEdit();
                                DataRow AddOperatorRow = AddOperatorRowData.Tables[0].NewRow();
                                AddOperatorRow["ID"] = 1;
                                AddOperatorRow["AMOUNT"] = dr["AMOUNT"];
                                AddOperatorRow["CLINICDOCTORID"] = dr["DOCTORID"].ToString().Trim();
                                AddOperatorRow["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"].ToString().Trim();
                                AddOperatorRow["DIAGNOSEID"] = dr["DIAGNOSEID"].ToString().Trim();
                                AddOperatorRow["DOSAGE"] = dr["DOSAGE"];
                                AddOperatorRow["DOSAGEPHYSICIANID"] = dr["DOSAGEPHYSICIAN"].ToString();
                                AddOperatorRow["ECIPEOPERATEDATE"] = dr["OPERATEDATE"].ToString().Trim();
                                AddOperatorRow["ECIPEOPERATORID"] = dr["OPERATORID"].ToString().Trim();
                                AddOperatorRow["ECIPESTOREROOMID"] = dr["STOREROOMID"].ToString().Trim();
                                AddOperatorRow["EXECPHARMACYID"] = dr["STOREROOMID"].ToString().Trim();
                                AddOperatorRow["LEECHDOMSTATE"] = 0;
                                AddOperatorRow["OPERATEDATE"] = operatorTime;
                                AddOperatorRow["OPERATORID"] = dr["OLDOPERATOR"];
                                AddOperatorRow["REGISTEROFFICEID"] = dr["REGISTEROFFICEID"].ToString().Trim();
                                if (!string.IsNullOrEmpty(dr["CLINICRECIPEID"].ToString().Trim()))
                                {
                                    //处方单上医生发药的时候 发生一次退药发药
                                    AddOperatorRow["SUMMARY"] = dr["CLINICRECIPEID"].ToString().Trim();
                                }
                                else
                                {
                                    AddOperatorRow["SUMMARY"] = dr["SUMMARY"].ToString().Trim();
                                }
                                AddOperatorRow["SERIALNO"] = dr["SERIALNO"];
                                AddOperatorRow["LEECHDOMNO"] = dr["LEECHDOMNO"].ToString().Trim();
                                AddOperatorRow["UNITPRICE"] = dr["UNITPRICE"];
                                AddOperatorRow["TOTALMONEY"] = dr["TOTALMONEY"];
                                AddOperatorRowData.Tables[0].Rows.Add(AddOperatorRow);

                                // Under WhenCutAmount "2", stock is deducted only for remainders
                                // that receive a new dispensing record. A remainder never
                                // dispensed before moves no stock here.
                                if (WhenCutAmount == "2")
                                {

                                    BusinessRules.His.Pharmacy.DiagSendLeechdomRules localRules = new BusinessRules.His.Pharmacy.DiagSendLeechdomRules();
                                    int m_intRtn = localRules.MinusClinicStoreAmount(dr, ClinicDa, operatorTime, strOperator);
                                    if (m_intRtn == 1)
                                    {
                                        throw new Exception("处理药房药品总帐时，药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">发生数据错误，请重试!");
                                    }
                                    else if (m_intRtn == 2)
                                    {
                                        throw new Exception("药品<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存不足，不能完成此操作!");
                                    }
                                }
                            }
                        }
                    }
                }

                // Dispensing records are saved first: the originals changed to state 1 always, and
                // the new records only when at least one was built.
                diagSendLeechdomDAO.updateEntity(ModiOperatorRowData);
                if (AddOperatorRowData.Tables[0].Rows.Count > 0)
                {
                    diagSendLeechdomDAO.insertEntity(AddOperatorRowData);
                }

                // Every medicine row supplied by the caller, processed or not, has TOTALMONEY
                // reset to OLDMONEY before the update.
                foreach (DataRow dr in ecipeMedicine.Tables[0].Rows)
                {
                    dr["TOTALMONEY"] = dr["OLDMONEY"];
                }

                // The originals are updated before their new partners are inserted, first for
                // medicine rows and then for fee lines. Commit follows only after all four writes
                // succeed.
                ecipeMedicineDAO.updateEntity(ecipeMedicine);
                ecipeMedicineDAO.insertEntity(EcipeData);
                ClinicDAO.updateEntity(detailAccount);
                ClinicDAO.insertEntity(DetailData);
                ClinicTransaction.Commit();

            }
            catch (Exception e)
            {

                // Rollback undoes every write made through the shared connection, including stock
                // and cost changes made by other rule classes. The exception is rethrown as
                // LogonException with the original message and the original as inner exception.
                ClinicTransaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed on success and on failure alike.
                ClinicDa.Close();
            }

        }
    }
}
