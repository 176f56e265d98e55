/*
 * Reverses an inpatient drug dispensing and serves read-only pharmacy report and medical-order
 * queries. ReturnInHosMedicine opens one connection and one SingleTransaction and passes that
 * connection to every DAO and to AddInHosStore, so all of a return's writes are committed or
 * rolled back together. It marks the dispensing rows as returned and adds negated copies of them.
 * Two configuration values then decide whether stock is restored and whether the charge,
 * drug-record, drug-detail and order-execution tables are also reversed. Each query method opens
 * its own connection, makes one InHosSendLeechdomDAO call, wraps any failure in LogonException and
 * closes the connection in finally.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Doctor;
using EntityDAO.His.Storeroom;
using EntityData.His.Inpatient;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Pharmacy
{
    public partial class InHosSendLeechdomRules
    {
        /// <summary>
        /// 住院退药操作
        /// </summary>
        /// <param name="ds">住院退药信息</param>
        /// <param name="strOP">药房编码</param>
        /// <returns></returns>
        public int ReturnInHosMedicine(DataSet ds, string strOP)
        {
            string strInHosId = "";
            string strDetailId = "";
            // Taken from the caller's first row, not from the database rows. It keys the charge
            // lookup and the order-execution deletes for the patient.
            int iCurrentInHosMark;
            // Set once just before st.Begin(). Every negative dispensing row and every
            // AddInHosStore call in the loop gets this same timestamp. The charge, record and
            // detail rows take a fresh DateTime.Now each time instead.
            DateTime operateTime;

            // Read before the connection opens. "2" restores stock inside the dispensing loop. "1"
            // restores it only in the refund branch, so with refunds disabled no stock is
            // restored. Any other value restores no stock at all.
            string whenDecStore = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
            // This one connection is handed to every DAO below and to AddInHosStore, which is what
            // puts all their writes under the same transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // Created here, but Begin is called only after the early-return checks. The returns of
            // 0 and 1 therefore start no transaction and write nothing; finally still closes the
            // connection.
            SingleTransaction st = new SingleTransaction(data);

            try
            {
                DataSet dsDetail = null;
                InHosSendLeechdomDAO dao = new InHosSendLeechdomDAO(data);
                ArrayList alSend = new ArrayList();
                DataRow newRowSend;
                // The detail DAO and data object are created up front, but they are used only in
                // the refund branch. The data object is replaced by the query result there.
                InHosLeechdomDetailDAO inHosLeechdomDetailDAO = new InHosLeechdomDetailDAO(data);
                InHosLeechdomDetailData inHosLeechdomDetailData = new InHosLeechdomDetailData();

                // Only the first row of the caller's first table is read; any further rows are
                // ignored. An empty table throws here, and the catch block turns that into a
                // LogonException.
                strInHosId = ds.Tables[0].Rows[0]["INHOSID"].ToString().Trim();
                strDetailId = ds.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim();
                iCurrentInHosMark = Convert.ToInt32(ds.Tables[0].Rows[0]["CURRENTINHOSMARK"]);

                /**************************** 1.修改配药表相关配药状态 ************************************/
                dsDetail = dao.QueryInHosSendLeechdomByDetailID(strInHosId, strDetailId);
                // Return codes are 0 when no dispensing rows exist for this patient and detail
                // account, 1 when they are already in state 1 or 2, and 2 after a committed
                // return.
                if (dsDetail.Tables[0].Rows.Count == 0)
                {
                    return 0;//请先执行配药操作
                }

                // Only the first fetched row's state is checked; the remaining rows are assumed to
                // share it. State 1 is what this method writes onto the originals and state 2 is
                // what it writes onto the negated copies, so a second call for the same detail
                // returns 1.
                if ("1" == dsDetail.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString()
                    || "2" == dsDetail.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString())
                {
                    return 1;//取消单未处理宝或退药申请已批准
                }

                // Each row's state is changed only in memory; updateEntity writes it later. alSend
                // keeps references to these same row objects, so later reads from alSend see the
                // original positive amounts.
                foreach (DataRow row in dsDetail.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["LEECHDOMSTATE"] = 1; //退药
                    row.EndEdit();
                    alSend.Add(row);
                }


                /************************ 2.向配药表中插入一条退药记录****************************/
                operateTime = System.DateTime.Now;
                // The transaction begins before the first database write. That first write is
                // either AddInHosStore inside the loop or updateEntity after it.
                st.Begin();
                // The loop runs over alSend rather than over the table's Rows. New rows are added
                // to the table inside the loop, and enumerating Rows while adding to it would
                // throw.
                foreach (DataRow rowSend in alSend)
                {
                    // Each negated copy keeps the original's identifiers, price, frequency and
                    // serial number. AMOUNT, DOSAGE and MONEY are negated, the state is set to 2,
                    // and the operator and time are stamped. For example, an original with AMOUNT
                    // 3 and MONEY 12.50 yields a copy with AMOUNT -3 and MONEY -12.50. When the
                    // stock setting is "2", stock is then restored for this original row.
                    newRowSend = dsDetail.Tables[0].NewRow();
                    newRowSend["ID"] = 1;
                    newRowSend["AMOUNT"] = -1 * Convert.ToDecimal(rowSend["AMOUNT"]);
                    newRowSend["BILLOFDOCTORID"] = rowSend["BILLOFDOCTORID"].ToString().Trim();
                    newRowSend["BILLOFOFFICEID"] = rowSend["BILLOFOFFICEID"].ToString().Trim();
                    newRowSend["CURRENTINHOSMARK"] = rowSend["CURRENTINHOSMARK"];
                    newRowSend["DETAILACCOUNTID"] = rowSend["DETAILACCOUNTID"].ToString().Trim();
                    newRowSend["DOSAGE"] = -1 * Convert.ToDecimal(rowSend["DOSAGE"]);
                    newRowSend["DOSAGEPHYSICIANID"] = rowSend["DOSAGEPHYSICIANID"].ToString().Trim();
                    newRowSend["ECIPEOPERATEDATE"] = rowSend["ECIPEOPERATEDATE"];
                    newRowSend["ECIPEOPERATORID"] = rowSend["ECIPEOPERATORID"].ToString().Trim();
                    newRowSend["ECIPESTOREROOMID"] = rowSend["ECIPESTOREROOMID"].ToString().Trim();
                    newRowSend["EXECPHARMACYID"] = rowSend["EXECPHARMACYID"].ToString().Trim();
                    newRowSend["INHOSID"] = rowSend["INHOSID"].ToString().Trim();
                    newRowSend["LEAVEHOSLEECHDOM"] = rowSend["LEAVEHOSLEECHDOM"];
                    newRowSend["LEECHDOMNO"] = rowSend["LEECHDOMNO"].ToString().Trim();
                    newRowSend["LEECHDOMSTATE"] = 2;
                    newRowSend["MONEY"] = -1 * Convert.ToDecimal(rowSend["MONEY"]);
                    newRowSend["OCCUROFFICEID"] = rowSend["OCCUROFFICEID"].ToString().Trim();
                    newRowSend["OPERATEDATE"] = operateTime;
                    newRowSend["OPERATORID"] = strOP;
                    newRowSend["UNITPRICE"] = rowSend["UNITPRICE"];
                    newRowSend["FREQ"] = rowSend["FREQ"];
                    newRowSend["SERIALNO"] = rowSend["SERIALNO"];

                    // Adding the copy to the same table lets the single updateEntity call below
                    // persist both the state-1 edits and the new state-2 rows.
                    dsDetail.Tables[0].Rows.Add(newRowSend);

                    /// 修改药品库存-->增加库存数
                    if (whenDecStore == "2")
                        AddInHosStore(rowSend, data, operateTime);
                }

                // This runs whether or not the refund branch follows, so the dispensing table is
                // reversed even when charges are left untouched.
                dao.updateEntity(dsDetail);

                //根据参数设置的退药后是否作退费处理执行
                if ("0" == SystemInfo.SystemConfigs["住院退药时是否退费"].DefaultValue)
                {
                    /********************************************************************************
                     *      对住院病人费用明细记录表和住院病人药品记录表进行处理
                     ********************************************************************************/

                    ArrayList al = new ArrayList();
                    // The refund branch runs only when the refund setting equals exactly "0",
                    // compared without Trim. All four DAOs share the transaction's connection.
                    InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(data);
                    InHosChargeDetailData inHosChargeDetailData = new InHosChargeDetailData();
                    InHosLeechdomRecordDAO inHosLeechdomRecordDAO = new InHosLeechdomRecordDAO(data);
                    InHosLeechdomRecordData inHosLeechdomRecordData = new InHosLeechdomRecordData();
                    // Accumulates the MONEY of the cancelled charge rows as a double.
                    double tMoney = 0;

                    //////////////////修改库存
                    if ("1" == whenDecStore)
                    {
                        // This is the only place stock is restored when the stock setting is "1".
                        // It is reached only when refunds are enabled.
                        foreach (DataRow row in alSend)
                        {
                            AddInHosStore(row, data, operateTime);
                        }
                    }

                    /********修改过的住院病人费用明细记录表*************/
                    inHosChargeDetailData = (InHosChargeDetailData)inHosChargeDetailDAO.FindChargeInfo(
                        strInHosId, strDetailId, iCurrentInHosMark, 0);  //查明细表中需要退药的记录
                    // Finding no charge rows aborts the whole return. The catch block rolls back
                    // the dispensing changes already written and rethrows.
                    if (0 == inHosChargeDetailData.Tables[0].Rows.Count)
                    {
                        throw new Exception("'住院病人费用明细记录表'中没有明细号: " + strDetailId + " 费用的记录!");
                    }
                    // Each matching charge row is flagged CANCELMARK 1 and its MONEY is summed.
                    // For example, two rows of 10 and 5.5 give tMoney 15.5.
                    foreach (DataRow rowDetail in inHosChargeDetailData.Tables[0].Rows)//修改退药的记录
                    {
                        rowDetail.BeginEdit();
                        rowDetail["CANCELMARK"] = 1;
                        rowDetail.EndEdit();
                        al.Add(rowDetail);
                        tMoney = tMoney + Convert.ToDouble(rowDetail["MONEY"]);
                    }
                    /******************修改住院信息表中住院病人的费用合计****************/
                    InHosRecordDAO inHoRecordDAO = new InHosRecordDAO(data);
                    // The positive total of the cancelled charges is passed for the patient,
                    // before the negative charge rows are written.
                    inHoRecordDAO.updateInHosCharge(strInHosId, tMoney);


                    /******************新增一条负记录添到住院病人费用明细记录表*******************/
                    foreach (DataRow row in al)
                    {
                        // The negated charge copies keep the payment-split columns as trimmed
                        // strings, unchanged in sign. Only AMOUNT and MONEY are negated.
                        newRowSend = inHosChargeDetailData.Tables[0].NewRow();
                        newRowSend["ORDERID"] = row["ORDERID"].ToString().Trim();
                        newRowSend["INHOSID"] = row["INHOSID"].ToString().Trim();
                        newRowSend["CURRENTINHOSMARK"] = row["CURRENTINHOSMARK"];
                        newRowSend["DIAGNOSEID"] = row["DIAGNOSEID"].ToString().Trim();
                        newRowSend["DETAILACCOUNTID"] = row["DETAILACCOUNTID"].ToString().Trim();
                        newRowSend["BILLID"] = row["BILLID"].ToString().Trim();
                        newRowSend["ITEMID"] = row["ITEMID"].ToString().Trim();
                        newRowSend["UNITPRICE"] = row["UNITPRICE"].ToString().Trim();
                        newRowSend["AMOUNT"] = -1 * Convert.ToDecimal(row["AMOUNT"]);
                        newRowSend["MONEY"] = -1 * Convert.ToDecimal(row["MONEY"]);
                        newRowSend["BILLOFOFFICEID"] = row["BILLOFOFFICEID"].ToString().Trim();
                        newRowSend["EXECOFFICEID"] = row["EXECOFFICEID"].ToString().Trim();
                        newRowSend["OCCUROFFICEID"] = row["OCCUROFFICEID"].ToString().Trim();
                        newRowSend["BILLOFDOCTORID"] = row["BILLOFDOCTORID"].ToString().Trim();
                        // OPERATEDATE and OCCURDATE each call DateTime.Now separately, so they may
                        // differ slightly from each other and from operateTime.
                        newRowSend["OPERATEDATE"] = System.DateTime.Now;
                        newRowSend["OPERATORID"] = strOP;
                        newRowSend["ACCOUNTSTYPE"] = row["ACCOUNTSTYPE"].ToString().Trim();
                        newRowSend["CASHDEFRAY"] = row["CASHDEFRAY"].ToString().Trim();
                        newRowSend["ACCOUNTDEFRAY"] = row["ACCOUNTDEFRAY"].ToString().Trim();
                        newRowSend["DISCOUNTPAY"] = row["DISCOUNTPAY"].ToString().Trim();
                        newRowSend["SELFMONEYPAY"] = row["SELFMONEYPAY"].ToString().Trim();
                        // CANCELMARK 2 marks the negated copy, while the originals were set to 1
                        // above.
                        newRowSend["CANCELMARK"] = 2;
                        newRowSend["MEDICARETYPE"] = row["MEDICARETYPE"].ToString().Trim();
                        newRowSend["OCCURDATE"] = System.DateTime.Now;
                        newRowSend["ESCAPECHARGEMARK"] = row["ESCAPECHARGEMARK"].ToString().Trim();

                        inHosChargeDetailData.Tables[0].Rows.Add(newRowSend);
                    }
                    // One update persists both the CANCELMARK edits and the new negative charge
                    // rows.
                    inHosChargeDetailDAO.updateEntity(inHosChargeDetailData);

                    /****增加记录到住院病人药品记录表中****/
                    al.Clear();
                    // Fetches the patient drug-record rows for this detail account, using the
                    // fixed arguments 0 and 1.
                    inHosLeechdomRecordData = (InHosLeechdomRecordData)inHosLeechdomRecordDAO.FindEcipeRecord(
                        strInHosId, strDetailId, 0, 1);  //查明细表中需要退药的记录
                    // As with the charge table, an empty result aborts and rolls back everything
                    // done so far.
                    if (0 == inHosLeechdomRecordData.Tables[0].Rows.Count)
                    {
                        throw new Exception("'住院病人药品记录表'中没有明细帐号: " + strDetailId + " 的记录!");
                    }
                    // The record rows follow the same pattern: originals go to state 1 and negated
                    // copies are added in state 2.
                    foreach (DataRow newRow1 in inHosLeechdomRecordData.Tables[0].Rows)
                    {
                        newRow1.BeginEdit();
                        newRow1["LEECHDOMSTATE"] = 1;
                        newRow1.EndEdit();
                        al.Add(newRow1);
                    }
                    foreach (DataRow row in al)
                    {
                        // Amount and Dosage are converted with ToInt32 and negated, Money with
                        // ToDecimal and negated. UnitPrice is copied as a trimmed string.
                        newRowSend = inHosLeechdomRecordData.Tables[0].NewRow();
                        newRowSend["ORDERID"] = row["ORDERID"];
                        newRowSend["InHosID"] = row["InHosID"].ToString().Trim();
                        newRowSend["DetailAccountID"] = row["DetailAccountID"].ToString().Trim();
                        newRowSend["LeechdomState"] = 2;
                        newRowSend["LeechdomNo"] = row["LeechdomNo"].ToString().Trim();
                        newRowSend["EcipeNum"] = row["EcipeNum"].ToString().Trim();
                        newRowSend["UnitPrice"] = row["UnitPrice"].ToString().Trim();
                        newRowSend["Amount"] = -1 * Convert.ToInt32(row["Amount"]);
                        newRowSend["Money"] = -1 * Convert.ToDecimal(row["Money"]);
                        newRowSend["Dosage"] = -1 * Convert.ToInt32(row["Dosage"]);
                        newRowSend["BillOfofficeID"] = row["BillOfofficeID"].ToString().Trim();
                        newRowSend["BillOfDoctorID"] = row["BillOfDoctorID"].ToString().Trim();
                        newRowSend["StoreRoomID"] = row["StoreRoomID"].ToString().Trim();
                        newRowSend["OccurOfficeID"] = row["OccurOfficeID"].ToString().Trim();
                        newRowSend["OperateDate"] = System.DateTime.Now;
                        newRowSend["OperatorID"] = strOP;
                        newRowSend["LeaveHosLeechdom"] = Convert.ToInt32(row["LeaveHosLeechdom"]);
                        newRowSend["CURRENTINHOSMARK"] = Convert.ToInt32(row["CURRENTINHOSMARK"]);
                        newRowSend["SENDLEECHDOMMARK"] = Convert.ToInt32(row["SENDLEECHDOMMARK"]);
                        newRowSend["MEDICARETYPE"] = row["MEDICARETYPE"].ToString().Trim();
                        newRowSend["SERIALNO"] = row["SERIALNO"];

                        inHosLeechdomRecordData.Tables[0].Rows.Add(newRowSend);
                    }
                    inHosLeechdomRecordDAO.updateEntity(inHosLeechdomRecordData);

                    /****增加一条负记录到住院病人药品明细记录表中****/
                    al.Clear();
                    // The drug number comes from the first returned dispensing row only. Unlike
                    // the two lookups above, an empty result here throws nothing; the loops simply
                    // add no rows.
                    inHosLeechdomDetailData = (InHosLeechdomDetailData)inHosLeechdomDetailDAO.FindEcipeDetailInfo(
                        strInHosId, strDetailId, ((DataRow)alSend[0])["LEECHDOMNO"].ToString().Trim());
                    // Originals are set to state 1 here, before their negated copies are built in
                    // the next loop.
                    foreach (DataRow newRow2 in inHosLeechdomDetailData.Tables[0].Rows)
                    {
                        newRow2.BeginEdit();
                        newRow2["LEECHDOMSTATE"] = 1;
                        newRow2.EndEdit();
                        al.Add(newRow2);
                    }
                    foreach (DataRow row in al)
                    {
                        // Each negated detail copy keeps the batch and the buy, wholesale and
                        // retail prices as they are. Only Amount and Money are negated.
                        newRowSend = inHosLeechdomDetailData.Tables[0].NewRow();
                        newRowSend["InHosID"] = row["InHosID"].ToString().Trim();
                        newRowSend["LeechdomNO"] = row["LeechdomNO"].ToString().Trim();
                        newRowSend["DetailAccountID"] = row["DetailAccountID"].ToString().Trim();
                        newRowSend["LeechdomState"] = 2;
                        newRowSend["LeechdomBatch"] = row["LeechdomBatch"].ToString().Trim();
                        newRowSend["CurrentInHosMark"] = row["CurrentInHosMark"].ToString().Trim();
                        // No OperatorID is set on detail rows, unlike the other tables.
                        newRowSend["BuyPrice"] = Convert.ToDecimal(row["BuyPrice"]);
                        newRowSend["WholeSalePrice"] = row["WholeSalePrice"];
                        newRowSend["RetailPrice"] = row["RetailPrice"];
                        newRowSend["Amount"] = -1 * Convert.ToInt32(row["Amount"]);
                        newRowSend["Money"] = -1 * Convert.ToDecimal(row["Money"]);
                        newRowSend["StoreRoomID"] = row["StoreRoomID"].ToString().Trim();
                        newRowSend["OperateDate"] = System.DateTime.Now;

                        inHosLeechdomDetailData.Tables[0].Rows.Add(newRowSend);
                    }
                    inHosLeechdomDetailDAO.updateEntity(inHosLeechdomDetailData);

                    /*******删除医嘱执行表中的相关记录*******/
                    LTMedOrdExecDAO ltMedOrdExecDAO = new LTMedOrdExecDAO(data);
                    TempMedOrdExecDAO tmpMedOrdExecDAO = new TempMedOrdExecDAO(data);
                    LTAttMedOrdExecDAO ltAttMedOrdExecDAO = new LTAttMedOrdExecDAO(data);
                    TempAttMedOrdExecDAO tmpAttMedOrdExecDAO = new TempAttMedOrdExecDAO(data);
                    DataSet dsM;
                    // When this setting is "0", the same cascade of deletes is repeated for each
                    // child record found for this patient as mother.
                    string ifsepprintNew = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
                    // Starts as an empty data object and is replaced only when the setting is "0".
                    // The child loop below runs under that same condition.
                    InHosRecordData dsChild = new InHosRecordData();

                    if (ifsepprintNew == "0")
                    {
                        dsChild = (InHosRecordData)inHoRecordDAO.FindChildInfoByMotherID(strInHosId);
                    }

                    // The patient's own key is the inpatient ID, the current-admission mark from
                    // the input, and the detail account.
                    dsM = ltMedOrdExecDAO.FindByDetailAccountID(strInHosId, iCurrentInHosMark, strDetailId);
                    if (dsM.Tables[0].Rows.Count != 0)
                    {
                        ltMedOrdExecDAO.deleteEntity(strInHosId, iCurrentInHosMark, strDetailId);
                    }
                    else
                    {
                        dsM = tmpMedOrdExecDAO.FindByDetailAccountID(strInHosId, iCurrentInHosMark, strDetailId);
                        if (dsM.Tables[0].Rows.Count != 0)
                        {
                            tmpMedOrdExecDAO.deleteEntity(strInHosId, iCurrentInHosMark, strDetailId);
                        }
                        else
                        {
                            dsM = ltAttMedOrdExecDAO.FindByDetailAccountID(strInHosId, iCurrentInHosMark, strDetailId);
                            if (dsM.Tables[0].Rows.Count != 0)
                            {
                                ltAttMedOrdExecDAO.deleteEntity(strInHosId, iCurrentInHosMark, strDetailId);
                            }
                            else
                            {
                                dsM = tmpAttMedOrdExecDAO.FindByDetailAccountID(strInHosId, iCurrentInHosMark, strDetailId);
                                if (dsM.Tables[0].Rows.Count != 0)
                                {
                                    tmpAttMedOrdExecDAO.deleteEntity(strInHosId, iCurrentInHosMark, strDetailId);
                                }
                            }
                        }
                    }



                    // Each child is keyed by its own INHOSID and CURRENTINHOSMARK but with the
                    // mother's detail account ID.
                    if (ifsepprintNew == "0")
                    {
                        foreach (DataRow row in dsChild.Tables[0].Rows)
                        {
                            // This follows the same four-table order as the mother's cascade and
                            // deletes from only the first table that has rows.
                            dsM = ltMedOrdExecDAO.FindByDetailAccountID(row["INHOSID"].ToString(), Convert.ToInt32(row["CURRENTINHOSMARK"]), strDetailId);
                            if (dsM.Tables[0].Rows.Count != 0)
                            {
                                ltMedOrdExecDAO.deleteEntity(row["INHOSID"].ToString(), Convert.ToInt32(row["CURRENTINHOSMARK"]), strDetailId);
                            }
                            else
                            {
                                dsM = tmpMedOrdExecDAO.FindByDetailAccountID(row["INHOSID"].ToString(), Convert.ToInt32(row["CURRENTINHOSMARK"]), strDetailId);
                                if (dsM.Tables[0].Rows.Count != 0)
                                {
                                    tmpMedOrdExecDAO.deleteEntity(row["INHOSID"].ToString(), Convert.ToInt32(row["CURRENTINHOSMARK"]), strDetailId);
                                }
                                else
                                {
                                    dsM = ltAttMedOrdExecDAO.FindByDetailAccountID(row["INHOSID"].ToString(), Convert.ToInt32(row["CURRENTINHOSMARK"]), strDetailId);
                                    if (dsM.Tables[0].Rows.Count != 0)
                                    {
                                        ltAttMedOrdExecDAO.deleteEntity(row["INHOSID"].ToString(), Convert.ToInt32(row["CURRENTINHOSMARK"]), strDetailId);
                                    }
                                    else
                                    {
                                        dsM = tmpAttMedOrdExecDAO.FindByDetailAccountID(row["INHOSID"].ToString(), Convert.ToInt32(row["CURRENTINHOSMARK"]), strDetailId);
                                        if (dsM.Tables[0].Rows.Count != 0)
                                        {
                                            tmpAttMedOrdExecDAO.deleteEntity(row["INHOSID"].ToString(), Convert.ToInt32(row["CURRENTINHOSMARK"]), strDetailId);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                //提交事务
                st.Commit();

                // Returned only after a successful commit, whether or not the refund branch ran.
                return 2;
            }
            catch (Exception e)
            {
                // Any exception, including those from AddInHosStore and the two "no record"
                // checks, rolls back every write. It is rethrown as LogonException carrying the
                // original message and the inner exception.
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }

        /// <summary>
        /// 住院退药-增加药品库存
        /// </summary>
        public void AddInHosStore(DataRow rowSend, IDataAccess data, DateTime operateTime)
        {

            // All keys come from the passed dispensing row. Both callers pass the original
            // positive row from alSend, so iAmount is positive.
            string strInHosId = rowSend["INHOSID"].ToString().Trim();
            string strDetailId = rowSend["DETAILACCOUNTID"].ToString().Trim();
            string strExecPharmacyID = rowSend["ExecPharmacyID"].ToString().Trim();
            string strLeechdomNO = rowSend["LEECHDOMNO"].ToString().Trim();
            int iAmount = Convert.ToInt32(rowSend["AMOUNT"]);
            // Opens no connection or transaction of its own. Its writes go through the caller's
            // connection and so join the caller's transaction.
            try
            {
                InHosLeechdomDetailData inHosLeechdomDetailData;
                // Both DAOs wrap the caller's connection.
                InHosLeechdomDetailDAO inHosLeechdomDetailDAO = new InHosLeechdomDetailDAO(data);
                ListDrugStorageDAO listDrugStorageDAO = new ListDrugStorageDAO(data);
                // Within ReturnInHosMedicine both call sites run before the negative detail rows
                // are written at the end of the refund branch. This lookup therefore sees only
                // detail rows that already existed.
                inHosLeechdomDetailData = (InHosLeechdomDetailData)inHosLeechdomDetailDAO.FindEcipeDetailInfo(
                    strInHosId, strDetailId, strLeechdomNO);  //查询病人药品明细记录表

                // A missing detail record throws, which aborts and rolls back the caller's whole
                // return.
                if (0 == inHosLeechdomDetailData.Tables[0].Rows.Count)
                {
                    throw new Exception("'住院病人药品明细记录表'中没有此明细帐号的记录!");
                }

                // Storage is adjusted per detail row, keyed by store room, drug number and batch,
                // using that row's Amount.
                foreach (DataRow newRow in inHosLeechdomDetailData.Tables[0].Rows)  //调整药房药剂科实时库存(增加库存)
                {
                    listDrugStorageDAO.UpdateListdrugStorageAmout(newRow["StoreRoomID"].ToString(),
                        newRow["LEECHDOMNO"].ToString().Trim().ToString(), newRow["LeechdomBatch"].ToString().Trim(),
                        Convert.ToInt32(newRow["Amount"]));
                }

                // The running count is adjusted for the executing pharmacy by the dispensing row's
                // amount, not by the per-batch detail amounts.
                CountDrugstoreDAO countDrugStoreDAO = new CountDrugstoreDAO(data);//实时统计

                //统计退药处方量的时候，应该是正的
                countDrugStoreDAO.UpdateCountStorageAmout(strExecPharmacyID, strLeechdomNO, iAmount);

            }
            catch (Exception e)
            {
                // When called from ReturnInHosMedicine, this wrap is wrapped again by the outer
                // catch. The message is kept and the exception gains a second inner level.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 获取给药标签数据
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">明细账号</param>
        /// <returns></returns>
        public DataSet GetReportData(string inHosId, string detailAccountId)
        {
            // Each query method opens its own connection and starts no transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // Parameters are passed to the DAO unchanged. The finally block closes the
                // connection before the caller receives the DataSet.
                sendInfo = inHosSendLeechdomDAO.GetReportData(inHosId, detailAccountId);
                return sendInfo;
            }
            catch (Exception e)
            {
                // Any failure, including one from the DAO, surfaces as LogonException with the
                // original message and the inner exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }

        /// <summary>
        /// 根据ApplyId取给药标签数据
        /// </summary>
        /// <param name="applyID"></param>
        /// <returns></returns>
        public DataSet GetReportDataByApplyID(string applyID)
        {
            // Same open, query and close pattern as GetReportData, keyed only by the apply ID.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // applyID is passed through unvalidated, so any null or empty handling is the
                // DAO's.
                sendInfo = inHosSendLeechdomDAO.GetReportDataByApplyID(applyID);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 按科室、药房、状态查询某时间段内的药清单数据
        /// </summary>
        public DataSet FindOfficeReportInfo(System.DateTime sendTime, string officeId,
            string pharmacyId, int state)
        {
            // Takes the same parameters as GetOfficeSendLeechdomInfo but calls a different DAO
            // method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet report = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // sendTime, office, pharmacy and the integer state are passed through unchanged.
                report = inHosSendLeechdomDAO.FindOfficeReportInfo(sendTime, officeId, pharmacyId, state);
                return report;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询住院病人配药表的信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="DetailID">明细账号</param> 
        public DataSet QueryInHosSendLeechdomByDetailID(string InHosID, string DetailID)
        {
            // Runs the same DAO query that ReturnInHosMedicine uses first. Here it gets its own
            // connection, so there is no transaction and no lock from this call.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet InhosSendLeechdomDs = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO dao = new InHosSendLeechdomDAO(data);
                // The result is returned as is; an empty table is not treated as an error here.
                InhosSendLeechdomDs = dao.QueryInHosSendLeechdomByDetailID(InHosID, DetailID);
                return InhosSendLeechdomDs;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 医保药品统计
        /// </summary>
        public DataSet GetLeechdomMedicareInfo(
            string startTime,
            string endTime,
            string leechdomMedicareID,
            string pharmacyId)
        {
            // startTime and endTime stay strings here and are passed on unparsed, so their format
            // is left to the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet report = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendDAO = new InHosSendLeechdomDAO(data);
                // The medicare ID and pharmacy ID are forwarded without checks.
                report = inHosSendDAO.GetLeechdomMedicareInfo(
                    startTime,
                    endTime,
                    leechdomMedicareID,
                    pharmacyId);
                return report;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 毒麻药品统计
        /// </summary>
        public DataSet GetLeechdomToxictySortInfo(
            string startTime,
            string endTime,
            string leechdomToxicty,
            string pharmacyId)
        {
            // Same string-typed time range and pass-through pattern as GetLeechdomMedicareInfo,
            // filtered by the toxicity argument.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet report = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendDAO = new InHosSendLeechdomDAO(data);
                // A DAO failure is wrapped, and the connection is still closed in finally.
                report = inHosSendDAO.GetLeechdomToxictySortInfo(
                    startTime,
                    endTime,
                    leechdomToxicty,
                    pharmacyId);
                return report;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 医院处方统计按类型
        /// </summary>
        public DataSet GetLeechdomSourceSortInfo(
            string startTime,
            string endTime,
            string leechdomSource,
            string pharmacyId)
        {
            // Same pattern again, with the source argument as the filter.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet report = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendDAO = new InHosSendLeechdomDAO(data);
                // Arguments are forwarded in the same order as received.
                report = inHosSendDAO.GetLeechdomSourceSortInfo(
                    startTime,
                    endTime,
                    leechdomSource,
                    pharmacyId);
                return report;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询长期医嘱可扣副医嘱数据
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">明细号</param>
        /// <param name="CurrentInhosMark">住院次数</param>
        /// <returns></returns>
        public DataSet GetLongTermMedOrdNoKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // The admission mark is a string here, whereas ReturnInHosMedicine reads it as an int.
            // It is handed to the DAO unconverted.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // One DAO call on this method's own connection, closed in finally.
                sendInfo = inHosSendLeechdomDAO.GetLongTermMedOrdNoKouFuData(inHosId, detailAccountId, CurrentInhosMark);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }
        /// <summary>
        /// 查询临时医嘱可扣副医嘱数据
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">明细号</param>
        /// <param name="CurrentInhosMark">住院次数</param>
        /// <returns></returns>
        public DataSet GetTempMedOrdNoKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // Same three-string key as the long-term variant; only the DAO method differs.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // The result is returned as is; no emptiness check is made.
                sendInfo = inHosSendLeechdomDAO.GetTempMedOrdNoKouFuData(inHosId, detailAccountId, CurrentInhosMark);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }

        /// <summary>
        /// 查询长期只扣副医嘱数据
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">明细号</param>
        /// <param name="CurrentInhosMark">住院次数</param>
        /// <returns></returns>
        public DataSet GetLongTermMedOrdOnlyKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // Same key and pattern as the other order queries.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // A DAO failure becomes a LogonException, and the connection still closes.
                sendInfo = inHosSendLeechdomDAO.GetLongTermMedOrdOnlyKouFuData(inHosId, detailAccountId, CurrentInhosMark);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }
        /// <summary>
        /// 查询临时只扣副医嘱数据
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">明细号</param>
        /// <param name="CurrentInhosMark">住院次数</param>
        /// <returns></returns>
        public DataSet GetTempMedOrdOnlyKouFuData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // Same key and pattern; only the DAO method differs.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // The result is passed through unchanged.
                sendInfo = inHosSendLeechdomDAO.GetTempMedOrdOnlyKouFuData(inHosId, detailAccountId, CurrentInhosMark);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }

        /// <summary>
        /// 查询长期医嘱数据
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">明细号</param>
        /// <param name="CurrentInhosMark">住院次数</param>
        /// <returns></returns>
        public DataSet GetLongTermMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // Same three-string key, forwarded without conversion.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // Opens, makes one query and closes, with no transaction.
                sendInfo = inHosSendLeechdomDAO.GetLongTermMedOrdData(inHosId, detailAccountId, CurrentInhosMark);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }
        /// <summary>
        /// 查询临时医嘱数据
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">明细号</param>
        /// <param name="CurrentInhosMark">住院次数</param>
        /// <returns></returns>
        public DataSet GetTempMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // Same pattern as GetLongTermMedOrdData, calling the temporary-order DAO method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // Returns the DAO's DataSet directly.
                sendInfo = inHosSendLeechdomDAO.GetTempMedOrdData(inHosId, detailAccountId, CurrentInhosMark);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }
        /// <summary>
        /// 查询扣副医嘱数据（长期医嘱&临时医嘱）
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="detailAccountId">明细号</param>
        /// <param name="CurrentInhosMark">住院次数</param>
        /// <returns></returns>
        public DataSet GetKouFuMedOrdData(string inHosId, string detailAccountId, string CurrentInhosMark)
        {
            // One DAO call returns the deducted-order rows for both long-term and temporary
            // orders.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // Arguments are forwarded unchanged in the order received.
                sendInfo = inHosSendLeechdomDAO.GetKouFuMedOrdData(inHosId, detailAccountId, CurrentInhosMark);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭与数据库的连接
                data.Close();
            }
        }
        /// <summary>
        /// 按科室、药房、状态查询某时间段内的药清单数据。
        /// </summary>
        /// <param name="sendLeeTime"></param>
        /// <param name="officeId"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet GetOfficeSendLeechdomInfo(System.DateTime sendLeeTime, string officeId,
            string pharmacyId, int state)
        {
            // Takes the same parameters as FindOfficeReportInfo but calls a different DAO method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet report = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // The DateTime and the integer state are forwarded as given.
                report = inHosSendLeechdomDAO.GetOfficeSendLeechdomInfo(sendLeeTime, officeId, pharmacyId, state);
                return report;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询SendLeechdomInfo的记录.
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindSendLeechdomInfo(DateTime startTime, DateTime endTime, int state)
        {
            // Unlike the statistics methods, the time range here is typed as DateTime.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet sendInfo = null;
            data.Open();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
                // The range and state are passed straight to the DAO, so ordering of the bounds is
                // not checked here.
                sendInfo = inHosSendLeechdomDAO.FindSendLeechdomInfo(startTime, endTime, state);
                return sendInfo;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed on both success and failure.
                data.Close();
            }
        }
    }
}
