/*
 * Dispenses inpatient drug orders and exposes simple wrappers for updating, deleting and looking
 * up dispensed-drug records. The main path is insertSendLeeEntity: it opens one data access and
 * one transaction, rewrites each prescription row's price and batch data according to two system
 * configs, builds one dispensing record per row, optionally reduces stock, and then calls
 * InHosChargeDetail on the same data access. Because of that shared connection, the charge line
 * and the inpatient balance update commit or roll back together with the stock and record changes.
 * updateEntity and deleteEntity each open their own connection and transaction. The two
 * FindByPrimaryKey overloads open a connection but use no transaction, and all four wrap any
 * failure in LogonException.
 */
using System;

using Sylatro.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using System.Data;


using EntityDAO.His;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Common;
using EntityDAO.His.Inpatient;

using EntityData.His.Pharmacy;
using EntityData.His.Inpatient;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Pharmacy
{
    public partial class InHosSendLeechdomRules
    {
        /// <summary>
        /// 住院药物医嘱入住院费用明细表
        /// </summary>
        /// <param name="rowList"></param>
        /// <param name="operatorTime"></param>
        /// <param name="data"></param>
        /// <param name="operatorId"></param>
        public void InHosChargeDetail(DataRow[] rowList, DateTime operatorTime, IDataAccess data, string operatorId)
        {
            // Only the first row's LEECHDOMCLASS is read, so one charge line covers the whole list
            // under that class. A class outside these four cases leaves itemId as an empty string,
            // and that empty value is written to ITEMID.
            string itemId = string.Empty;
            DataRow row = rowList[0];
            switch (row["LEECHDOMCLASS"].ToString().Trim())
            {
                case "西药":
                    itemId = "01";
                    break;
                case "中成药":
                    itemId = "02";
                    break;
                case "中草药":
                    itemId = "03";
                    break;
                case "医材":
                    itemId = "04";
                    break;
            }
            // Each row adds MONEY when ISCHANGELEECHDOMSTATE is 0 and CHANGEMONEY when it is 1;
            // any other value adds nothing. Example: row A has state 0 and MONEY 12.50, and row B
            // has state 1 and CHANGEMONEY 8.00, so sumMoney is 20.50.
            decimal sumMoney = 0.00M;
            foreach (DataRow dr in rowList)
            {
                if (0 == Convert.ToInt32(dr["ISCHANGELEECHDOMSTATE"]))//未发生过调价
                {
                    sumMoney = sumMoney + Convert.ToDecimal(dr["MONEY"]);
                }
                if (1 == Convert.ToInt32(dr["ISCHANGELEECHDOMSTATE"]))//发生了调价
                {
                    sumMoney = sumMoney + Convert.ToDecimal(dr["CHANGEMONEY"]);
                }
            }
            InHosChargeDetailData entityData = new InHosChargeDetailData();
            InHosChargeDetailDAO insertDetail = new InHosChargeDetailDAO(data);
            InHosRecordData entityInHosRecord = new InHosRecordData();
            InHosRecordDAO inHosRecordDao = new InHosRecordDAO(data);
            int i = 0;
            DataRow rowData = null;
            // The inpatient record is fetched with the first row's INHOSID and CURRENTINHOSMARK.
            // It is used below only when exactly one row comes back.
            entityInHosRecord = (InHosRecordData)inHosRecordDao.FindInHosInfoByInHosID(row["INHOSID"].ToString().Trim(), Convert.ToInt32(row["CURRENTINHOSMARK"]));

            // A single charge-detail row aggregates every input row. ORDERID is "1" because i
            // starts at 0 and is incremented once. AMOUNT and UNITPRICE stay 0, so only MONEY
            // carries the total.
            rowData = entityData.Tables["H_INHOSCHARGE_DETAIL"].NewRow();
            rowData["ORDERID"] = (++i).ToString();
            rowData["ACCOUNTDEFRAY"] = 0;
            rowData["ACCOUNTSTYPE"] = "划价";
            rowData["AMOUNT"] = 0;
            // The bill number is taken through the caller's data access, so the lookup runs on the
            // same connection as the insert that follows.
            rowData["BILLID"] = InHosMaxSerialNo.GetMaxBillID(data, row["INHOSID"].ToString().Trim());
            rowData["BILLOFDOCTORID"] = row["BILLOFDOCTORID"].ToString().Trim();
            rowData["BILLOFOFFICEID"] = row["BILLOFOFFICEID"].ToString().Trim();
            rowData["CANCELMARK"] = 0;
            rowData["CASHDEFRAY"] = 0;
            rowData["CURRENTINHOSMARK"] = row["CURRENTINHOSMARK"];
            rowData["DETAILACCOUNTID"] = row["DETAILACCOUNTID"].ToString().Trim();
            rowData["DIAGNOSEID"] = row["DIAGNOSEID"].ToString().Trim();
            rowData["DISCOUNTPAY"] = 0;
            rowData["EXECOFFICEID"] = row["SENDLEECHDOMPHARMACYID"].ToString().Trim();
            rowData["INHOSID"] = row["INHOSID"].ToString().Trim();
            rowData["ITEMID"] = itemId;
            rowData["MONEY"] = sumMoney;
            rowData["OCCUROFFICEID"] = row["OCCUROFFICEID"].ToString().Trim();
            rowData["OPERATEDATE"] = operatorTime;
            rowData["OCCURDATE"] = operatorTime;
            rowData["OPERATORID"] = operatorId;
            rowData["SELFMONEYPAY"] = 0;
            rowData["UNITPRICE"] = 0;
            rowData["MEDICARETYPE"] = row["MEDICARETYPE"].ToString().Trim();
            rowData["ESCAPECHARGEMARK"] = 0;
            // The inpatient record's diagnosis replaces the prescription's DIAGNOSEID only when
            // exactly one record was found. With zero or several records, the prescription value
            // set above is kept.
            if (1 == entityInHosRecord.Tables[0].Rows.Count)
            {
                rowData["DIAGNOSEID"] = entityInHosRecord.Tables[0].Rows[0]["DIAGNOSEID"].ToString();
            }
            entityData.Tables["H_INHOSCHARGE_DETAIL"].Rows.Add(rowData);
            // The insert and the balance update both run on the caller's data access, and this
            // method starts no transaction of its own. Their atomicity therefore depends on the
            // caller's transaction.
            insertDetail.insertEntity(entityData);

            //更新住院病人病床记录表
            if (1 == entityInHosRecord.Tables[0].Rows.Count)
            {
                // The same sum raises TOTALCONSUMEMONEY and lowers BALANCEMONEY. Example: total
                // 1000.00, balance 300.00 and sumMoney 20.50 give 1020.50 and 279.50. Between
                // BeginEdit and EndEdit both columns change as one row edit before the DAO writes
                // them.
                DataRow dr = entityInHosRecord.Tables[0].Rows[0];
                dr.BeginEdit();
                dr["TOTALCONSUMEMONEY"] = Convert.ToDecimal(dr["TotalConsumeMoney"]) + sumMoney;
                dr["BALANCEMONEY"] = Convert.ToDecimal(dr["BalanceMoney"]) - sumMoney;
                dr.EndEdit();
                inHosRecordDao.updateEntity(entityInHosRecord);
            }
        }

        /// <summary>
        /// 由已发药更新而来
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // The connection and transaction belong to this call. Commit happens only after the
            // DAO update succeeds; any exception rolls back and is rethrown as LogonException with
            // the original as inner exception. The connection is closed in finally on both paths.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                //直接调用更新已发药的方法
                InHosSendLeechdomDAO sendLeeDAO = new InHosSendLeechdomDAO(data);
                sendLeeDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception error)
            {
                tran.Rollback();
                throw new LogonException(error.Message, error);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 废发住院病区慢性处方
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // This uses the same open, transact, commit-or-rollback and close pattern as
            // updateEntity, but delegates to the DAO's delete.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                InHosSendLeechdomDAO sendLeeDAO = new InHosSendLeechdomDAO(data);
                sendLeeDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception error)
            {
                tran.Rollback();
                throw new LogonException(error.Message, error);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按第一关键字查找
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // A lookup needs no transaction. The return value is computed inside try, and finally
            // closes the connection after that on every path.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosSendLeechdomDAO sendLeeDAO = new InHosSendLeechdomDAO(data);
                return sendLeeDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按第一关键字查找
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This overload passes an ArrayList of key values unchanged to the matching DAO
            // overload; otherwise it handles the connection exactly like the single-key version.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosSendLeechdomDAO sendLeeDAO = new InHosSendLeechdomDAO(data);
                return sendLeeDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 住院发中草药操作，包括扣库存中草药，插记录，插费用明细
        /// </summary>
        /// <param name="dsInHosLeechdomRecord"></param>
        /// <param name="operateTime"></param>
        /// <param name="operatorId"></param>
        /// <param name="sendLeeNum"></param>
        /// <returns></returns>
        public DataSet insertSendLeeEntity(DataSet dsInHosLeechdomRecord, DateTime operateTime, string operatorId, string sendLeeNum)
        {
            // entityRow later holds every row of the prescription table for posting the single
            // charge line.
            DataRow[] entityRow = null;

            // flag holds the result of each stock reduction; a nonzero value aborts the whole
            // dispense.
            int flag = 0;

            DataRow row = null;

            DataRow rowStore = null;

            // The operator is stored on the instance field strOperatorId, which the log lines
            // below read.
            this.strOperatorId = operatorId;
            string officeType = string.Empty;//科室类型

            // This line runs before the try block, so an empty first table throws directly rather
            // than as LogonException. rowParent is later reused for price-change lookup rows.
            DataRow rowParent = dsInHosLeechdomRecord.Tables[0].Rows[0];

            this.log.Info("×××住院开始发药：住院1 操作员ID:" + this.strOperatorId + ",明细帐号：" + dsInHosLeechdomRecord.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString() + ",开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);

            // Both configs are compared as strings. With reduceStoreFlag "2", stock is reduced
            // here per row. With PharmacyBill "1", post-adjustment prices are copied in and the
            // charge line is posted at dispensing.
            String reduceStoreFlag = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            String PharmacyBill = Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue;

            log.Info("住院2 操作员ID:" + this.strOperatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
            InHosSendLeechdomData entitySendLee = new InHosSendLeechdomData();
            InHosLeechdomRecordData entityLeechdom = new InHosLeechdomRecordData();
            
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            LeechdomChangeDAO LeechdomChangeDAO = new LeechdomChangeDAO(data);//常规调价
            InHosSendLeechdomDAO sendLeeDAO = new InHosSendLeechdomDAO(data);
            InHosLeechdomRecordDAO leechdomRecordDAO = new InHosLeechdomRecordDAO(data);

            SingleTransaction tran = new SingleTransaction(data);
            OfficeDAO officeDAO = new OfficeDAO(data);
            WebLeechdomChangeDAO webLeechdomChangeDAO = new WebLeechdomChangeDAO(data);//网络调价

            // The direct cast requires ISCHANGEPHARMACY to hold a boxed Int32, and it runs outside
            // try, so a failing cast is not wrapped.
            int isChangePharmacy = (int)dsInHosLeechdomRecord.Tables[0].Rows[0]["ISCHANGEPHARMACY"];//是否切换药房记账 0：不切换 1：切换

            try
            {

                // The office type comes from the first row's occurring office. If no office is
                // found it stays empty, and the row then takes the non-surgery price-change
                // branch.
                DataSet ds = officeDAO.FindOfficeInfo(dsInHosLeechdomRecord.Tables[0].Rows[0]["OCCUROFFICEID"].ToString().Trim());
                if (ds.Tables[0].Rows.Count > 0)
                {
                    officeType = ds.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim();
                }
                log.Info("住院3 操作员ID:" + this.strOperatorId + "进入循环，开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                // The transaction starts after the office lookup, so every DAO call from here to
                // Commit shares it.
                tran.Begin();
                for (int i = 0; i < dsInHosLeechdomRecord.Tables[0].Rows.Count; i++)
                {
                    row = dsInHosLeechdomRecord.Tables[0].Rows[i];
                    // The TJH prices overwrite UNITPRICE and MONEY first, so the dispensing
                    // record, the stock step and the charge sum all see the adjusted values.
                    if ("1" == PharmacyBill)
                    {
                        row.BeginEdit();
                        row["UNITPRICE"] = row["TJHUNITPRICE"];
                        row["MONEY"] = row["TJHMONEY"];
                        row.EndEdit();
                    }
                    //药库网络调价
                    if ((("手术" == officeType) && ("2" == reduceStoreFlag) && "1" == PharmacyBill && ("输液" == row["CODEXEXECTYPE"].ToString().Trim())))
                    {
                        DataSet dsChange = webLeechdomChangeDAO.FindChangeInfo(row["LEECHDOMNO"].ToString().Trim());
                        if (dsChange.Tables[0].Rows.Count > 0)
                        {
                            rowParent = dsChange.Tables[0].Rows[0];
                            row.BeginEdit();
                            row["LEECHDOMNO"] = rowParent["NEWWETNO"].ToString().Trim();
                            row["UnitPrice"] = Convert.ToDecimal(rowParent["RETAILPRICE"]);
                            row["Money"] = (Convert.ToInt32(row["Amount"]) * Convert.ToDecimal(rowParent["RETAILPRICE"]));
                            row["LeechdomClass"] = rowParent["LeechdomClass"];
                            row["CURRENCYName"] = rowParent["CURRENCYName"];
                            row["LeechdomName"] = rowParent["TradeName"];
                            row["Specs"] = rowParent["Specs"];
                            row["Pack"] = rowParent["Pack"];
                            row["Unit"] = rowParent["Unit"];
                            row["ChangeRatio"] = rowParent["ChangeRatio"];
                            row["tjhUnitPrice"] = Convert.ToDecimal(rowParent["RETAILPRICE"]);
                            row["tjhMoney"] = DecimalRound.Round(Convert.ToInt32(row["Amount"]) * Convert.ToDecimal(rowParent["RETAILPRICE"]), 2);
                            row["MEDICARETYPE"] = rowParent["MEDICARETYPE"];
                            row.EndEdit();                   
                        }
                    }
                    //药库调价
                    if ((("手术" != officeType) && ("2" == reduceStoreFlag) && "1" == PharmacyBill && ("输液" == row["CODEXEXECTYPE"].ToString().Trim())))//转换批次号
                    {
                        DataSet dsChange = LeechdomChangeDAO.FindChangeInfo(row["LEECHDOMNO"].ToString().Trim());
                        if (dsChange.Tables[0].Rows.Count > 0)
                        {
                            rowParent = dsChange.Tables[0].Rows[0];
                            row.BeginEdit();
                            row["LEECHDOMNO"] = rowParent["NEWLEECHDOMNO"].ToString().Trim();
                            row["UnitPrice"] = Convert.ToDecimal(rowParent["RETAILPRICE"]);
                            row["Money"] = (Convert.ToInt32(row["Amount"]) * Convert.ToDecimal(rowParent["RETAILPRICE"]));
                            row["LeechdomClass"] = rowParent["LeechdomClass"];
                            row["CURRENCYName"] = rowParent["CURRENCYName"];
                            row["LeechdomName"] = rowParent["TradeName"];
                            row["Specs"] = rowParent["Specs"];
                            row["Pack"] = rowParent["Pack"];
                            row["Unit"] = rowParent["Unit"];
                            row["ChangeRatio"] = rowParent["ChangeRatio"];
                            row["tjhUnitPrice"] = Convert.ToDecimal(rowParent["RETAILPRICE"]);
                            row["tjhMoney"] = DecimalRound.Round(Convert.ToInt32(row["Amount"]) * Convert.ToDecimal(rowParent["RETAILPRICE"]), 2);
                            row["MEDICARETYPE"] = rowParent["MEDICARETYPE"];
                            row.EndEdit();
                        }
                    }

                    // Marking the row dispensed modifies every prescription row, so GetChanges
                    // below includes all of them.
                    row.BeginEdit();
                    row["SENDLEECHDOMMARK"] = 1;
                    row.EndEdit();

                    // Each prescription row becomes one dispensing record. ID is set to 1 on every
                    // record.
                    rowStore = entitySendLee.Tables[0].NewRow();
                    rowStore["ID"] = 1;
                    rowStore["AMOUNT"] = row["AMOUNT"];
                    rowStore["BILLOFDOCTORID"] = row["BILLOFDOCTORID"].ToString().Trim();
                    rowStore["BILLOFOFFICEID"] = row["BILLOFOFFICEID"].ToString().Trim();
                    rowStore["CURRENTINHOSMARK"] = row["CURRENTINHOSMARK"];
                    rowStore["DETAILACCOUNTID"] = row["DETAILACCOUNTID"].ToString().Trim();
                    rowStore["DOSAGE"] = row["DOSAGE"];
                    rowStore["DOSAGEPHYSICIANID"] = row["DOSAGEPHYSICIAN"].ToString();
                    rowStore["ECIPEOPERATEDATE"] = Convert.ToDateTime(row["OPERATEDATE"]);
                    rowStore["ECIPEOPERATORID"] = row["OPERATORID"].ToString().Trim();
                    rowStore["ECIPESTOREROOMID"] = row["STOREROOMID"].ToString().Trim();
                    rowStore["EXECPHARMACYID"] = row["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                    rowStore["INHOSID"] = row["INHOSID"].ToString().Trim();
                    rowStore["LEAVEHOSLEECHDOM"] = row["LEAVEHOSLEECHDOM"];
                    rowStore["LEECHDOMSTATE"] = 0;
                    rowStore["OCCUROFFICEID"] = row["OCCUROFFICEID"].ToString().Trim();
                    rowStore["OPERATEDATE"] = operateTime;
                    rowStore["OPERATORID"] = operatorId;
                    rowStore["SERIALNO"] = row["SERIALNO"];
                    rowStore["LEECHSOURCETYPE"] = row["LEECHSOURCETYPE"].ToString();
                    rowStore["EXECTYPE"] = row["EXECTYPE"].ToString();
                    rowStore["APPLYID"] = sendLeeNum;
                    
                    
                    rowStore["FREQ"] = row["FREQ"];
                    // An empty DOSE, including DBNull whose ToString is empty, is stored as 0.
                    rowStore["DOSE"] = row["DOSE"].ToString()==""?0:row["DOSE"];
                    rowStore["DOSEUNIT"] = row["DOSEUNIT"];

                    // The price source follows ISCHANGELEECHDOMSTATE: 0 uses the current number,
                    // price and money, and 1 uses the CHANGE columns. Any other value leaves these
                    // three columns unset on the record.
                    if (0 == Convert.ToInt32(row["ISCHANGELEECHDOMSTATE"]))//未发生过调价
                    {
                        rowStore["LEECHDOMNO"] = row["LEECHDOMNO"].ToString().Trim();
                        rowStore["UNITPRICE"] = row["UNITPRICE"];
                        rowStore["MONEY"] = row["MONEY"];
                    }
                    else if (1 == Convert.ToInt32(row["ISCHANGELEECHDOMSTATE"]))//发生过调价
                    {
                        rowStore["LEECHDOMNO"] = row["CHANGELEECHDOMNO"].ToString().Trim();
                        rowStore["UNITPRICE"] = row["CHANGEUNITPRICE"];
                        rowStore["MONEY"] = row["CHANGEMONEY"];
                    }

                    entitySendLee.Tables[0].Rows.Add(rowStore);
                    log.Info("住院4 操作员ID:" + this.strOperatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                    // Stock is reduced row by row inside the transaction. A nonzero result rolls
                    // back everything done so far, including earlier rows. It then returns a
                    // DataSet holding only the failing row, with MESSAGESTATE set to the code, so
                    // a non-null return means a stock failure.
                    if (reduceStoreFlag == "2")
                    {
                        flag = MinusInHosStoreAmount(row, data, operateTime, operatorId);
                        log.Info("住院11 操作员ID:" + this.strOperatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                        if (0 != flag)
                        {
                            tran.Rollback();
                            row["MESSAGESTATE"] = flag;
                            entityLeechdom.Tables[0].ImportRow(row);
                            return entityLeechdom;
                        }
                        // Price-changed rows also get a change record on the same connection, so
                        // it is rolled back with the rest.
                        if (1 == Convert.ToInt32(row["ISCHANGELEECHDOMSTATE"]))//发生过调价
                        {
                            InsertLeeChangeRecordData(row, operateTime, operatorId, data);
                            log.Info("住院12 操作员ID:" + this.strOperatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                        }
                    }
                    // STOREROOMID is switched to the dispensing pharmacy only after the record
                    // copied the original value into ECIPESTOREROOMID and after the stock step.
                    // The new value reaches the database through GetChanges.
                    row["STOREROOMID"] = row["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                }

                // Select with no filter returns every row, so one charge line totals the whole
                // prescription.
                entityRow = dsInHosLeechdomRecord.Tables[0].Select();
                if ("1" == PharmacyBill)
                {
                    InHosChargeDetail(entityRow, operateTime, data, operatorId);
                    // row here is the last row of the loop, while the update uses the first row's
                    // identifiers. The order is flagged as charged only for the four order source
                    // types.
                    if ("长期" == row["LEECHSOURCETYPE"].ToString().Trim() || "临时" == row["LEECHSOURCETYPE"].ToString().Trim()
                    || "长期医嘱" == row["LEECHSOURCETYPE"].ToString().Trim() || "临时医嘱" == row["LEECHSOURCETYPE"].ToString().Trim())
                    {
                        UpdateMedOrdIsCharge(data, entityRow[0]["INHOSID"].ToString(), Convert.ToInt32(entityRow[0]["CURRENTINHOSMARK"]), entityRow[0]["DETAILACCOUNTID"].ToString(), 1);
                    }
                }
                log.Info("住院13 操作员ID:" + this.strOperatorId + "跳出循环，开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                // Dispensing records are inserted only after every row passed its stock step; an
                // early return leaves none inserted.
                sendLeeDAO.insertEntity(entitySendLee);

                log.Info("住院14 操作员ID:" + this.strOperatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);

                // GetChanges must run before AcceptChanges, which clears the row states it relies
                // on.
                leechdomRecordDAO.updateEntityChangeLeechdom(dsInHosLeechdomRecord.GetChanges());

                log.Info("住院15 操作员ID:" + this.strOperatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);

                // Accepting changes here keeps the caller's DataSet from resending these edits.
                dsInHosLeechdomRecord.AcceptChanges();
                tran.Commit();

                this.log.Info("×××住院完成发药：住院19 操作员ID:" + this.strOperatorId + ",明细帐号：" + dsInHosLeechdomRecord.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString() + ",开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                // null tells the caller that the dispense succeeded.
                return null;
            }
            catch (Exception error)
            {
                // Any failure, including one from InHosChargeDetail, undoes stock, records,
                // charges and balance changes before it is rethrown.
                tran.Rollback();
                throw new LogonException(error.Message, error);
            }
            finally
            {
                // The connection is closed on every exit, including the early stock-failure
                // return.
                data.Close();
            }
        }
    }
}
