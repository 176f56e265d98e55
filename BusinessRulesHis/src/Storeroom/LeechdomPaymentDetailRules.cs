/*
 * Runs the business-layer operations for drug payment detail records. Each public method opens its
 * own connection from DataAccessFactory, does its work through LeechdomPaymentDetailDAO and, in
 * one case, the in-store and withdrawal DAOs, and closes the connection in finally. Every write
 * except deleteEntity(int) runs inside a SingleTransaction that commits on success and rolls back
 * on any exception. Every method, reads included, rethrows failures as LogonException carrying the
 * original message and inner exception. Insert paths fill in IDs and voucher numbers from
 * MaxSerialNo and derive opening and closing balances, with a credit, debit or balanced marker,
 * from the previous term-end record.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.Storeroom;
using EntityDAO.His.Storeroom;
using Sylatro.Data;
using Sylatro.ExceptionManagement;


namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// Holds no fields, so no call depends on another having run first; each DAO is bound to the
    /// connection of the call that created it.
    /// </summary>
    public class LeechdomPaymentDetailRules
    {
        public LeechdomPaymentDetailRules()
        {
        }

        /// <summary>
        /// 生成数据到数据表
        /// </summary>
        /// <param name="entityData">数据</param>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin sit before the try, so exceptions they throw reach the caller as they
            // are rather than as LogonException; from the try onward, Close in finally runs on
            // every path.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                string strVoucherno;//单据号
                string strBillno;//帐单号
                // Only the first row of the first table supplies the key and LeadMoney; a DataSet
                // with no rows throws IndexOutOfRangeException here, which the catch rolls back
                // and wraps.
                strVoucherno = entityData.Tables[0].Rows[0]["VoucherNo"].ToString();
                strBillno = entityData.Tables[0].Rows[0]["BillNo"].ToString();
                // The key list holds VoucherNo then BillNo, and is passed as-is to the DAO's
                // composite-key lookup.
                ArrayList alKeys = new System.Collections.ArrayList();
                alKeys.Add(strVoucherno);
                alKeys.Add(strBillno);
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                DataSet entity1 = dao.FindByPrimaryKey(alKeys);
                // A null result and an empty table both count as no duplicate; any existing row
                // aborts with the 'voucher number already exists' message, which the catch below
                // rolls back and rewraps.
                if (entity1 != null)
                {
                    if (entity1.Tables[0].Rows.Count > 0)
                        throw new Exception("该单据号已经存在！");
                }
                //插入相应的药品付款数据单元
                dao.insertEntity(entityData);
                //置挂帐业务状态至已经支付
                double leadMoney = Convert.ToDouble(entityData.Tables[0].Rows[0]["LeadMoney"]);
                // LeadMoney from the first row goes with the voucher number to
                // UpdateCopeRecordByVoucher; because the insert and this update share one
                // transaction, a failure in either leaves neither in place.
                LeechdomCopeRecordDAO LeechdomCopeRecordDAO = new LeechdomCopeRecordDAO(dataAccess);
                LeechdomCopeRecordDAO.UpdateCopeRecordByVoucher(strVoucherno, leadMoney);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow so nothing from the duplicate check onward
                // persists; the original exception is kept as the inner exception.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 保存药品进销存中保存数据
        /// </summary>
        /// <param name="entityData">数据实例</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // The DataSet goes to the DAO unchanged; no key or balance fields are filled in
                // here, so the caller must supply them.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 药品记数簿删除
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // Same single-step transaction as updateEntity: the DAO removes whatever the
                // DataSet identifies, and any failure rolls back.
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据药品编号返回数据
        /// </summary>
        /// <param name="strKeyValue">药品编号</param>
        /// <returns>数据实例</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // The return sits inside try, so finally closes the connection before the DataSet
                // reaches the caller; the result is used disconnected.
                return dao.FindByPrimaryKey(strKeyValue);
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
        /// 根据主建查询数据
        /// </summary>
        /// <param name="KeyValue">主建数组</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // An ArrayList argument binds to this overload rather than the object one;
                // insertEntity builds such a list of VoucherNo and BillNo.
                return dao.FindByPrimaryKey(KeyValue);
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
        /// 插入新的药品付款明细
        /// </summary>
        /// <param name="entityData">药品付款明细实体</param>
        public void insertLeechdomPaymentDetailEntity(DataSet entityData)
        {
            DataSet tempSet = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
            trans.Begin();
            try
            {
                
                DataRow drPaymentdetail = entityData.Tables[0].Rows[0];
                // Fetches the supplier's last term-end balance for this bill; Rows[0] needs at
                // least one record, and an empty result throws and rolls back with nothing
                // inserted.
                tempSet = dao.FindTermEndBalance(drPaymentdetail["SUPPLIERSID"].ToString(), drPaymentdetail["BILLNO"].ToString());
                DataRow drTempFirst = tempSet.Tables[0].Rows[0];
                // The ID is drawn from MaxSerialNo through the same connection, and LEECHDOMNO is
                // set to the fixed value "000000" whatever the caller supplied.
                drPaymentdetail["ID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_PAYMENTDETAIL");
                drPaymentdetail["LEECHDOMNO"] = "000000";
                // The previous term-end direction and balance become this row's opening direction
                // and balance.
                drPaymentdetail["BEGININGBORROWING"] = drTempFirst["TERMENDBORROWING"].ToString();
                drPaymentdetail["BEGININGBALANCE"] = drTempFirst["TERMENDBALANCE"];
                //写入期末余额
                decimal diTemp = Convert.ToDecimal(drTempFirst["TERMENDBALANCE"]) - Convert.ToDecimal(drPaymentdetail["BORROWMONEY"]);
                // diTemp is the previous term-end balance minus this payment's BORROWMONEY. Its
                // sign picks the direction and the stored balance is its magnitude: 500 − 200 =
                // 300 gives 贷 (credit) 300; 200 − 500 = −300 gives 借 (debit) 300; 200 − 200 gives
                // 平 (balanced) 0. The subtraction uses the stored magnitude only, not the previous
                // direction.
                if (diTemp > 0)
                {
                    drPaymentdetail["TERMENDBORROWING"] = "贷";
                    drPaymentdetail["TERMENDBALANCE"] = diTemp;
                }
                else if (0 == diTemp)
                {
                    drPaymentdetail["TERMENDBORROWING"] = "平";
                    drPaymentdetail["TERMENDBALANCE"] = 0;
                }
                else if (diTemp < 0)
                {
                    drPaymentdetail["TERMENDBORROWING"] = "借";
                    drPaymentdetail["TERMENDBALANCE"] = -diTemp;
                }
                // The row is inserted with the fields set above; all other columns keep the
                // caller's values.
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Builds one payment detail row per in-storeroom record for the storeroom and stock unit.
        /// When the purchase price matches, it carries forward the drug's last term-end amount and
        /// balance. It then marks the source in-store and withdrawal records as summed and inserts
        /// all rows in one transaction.
        /// </summary>
        public void insertLeechdomSumInfo(string storeroomId, string stockUnitID, string operatorId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Rows are gathered in this in-memory LeechdomPaymentDetailData and written only after
            // the loop, in one insertEntity call.
            EntityData.His.Storeroom.LeechdomPaymentDetailData paymentDetailData = new EntityData.His.Storeroom.LeechdomPaymentDetailData();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            LeechdomPaymentDetailDAO paymentDetailDAO = new LeechdomPaymentDetailDAO(dataAccess);
            InStoreRoomDAO inStoreroomDAO = new InStoreRoomDAO(dataAccess);
            WithDrawLeechdomDAO withdrawDAO = new WithDrawLeechdomDAO(dataAccess);
            LeechdomPaymentDetailDAO leechdomPaymentDetailDao = new LeechdomPaymentDetailDAO(dataAccess);
            try
            {
                DataRow dr = null;
                // Captured once, so every generated row gets the same operate date, year and
                // payment date.
                DateTime currentTime = System.DateTime.Now;
                
                DataSet dsEndAmount = null;
                DataSet dsLeechdom = inStoreroomDAO.FindInStoreroomInfo(storeroomId, stockUnitID, 0);
                // Each in-storeroom row yields exactly one new detail row; an empty result inserts
                // nothing, but the marks below are still updated.
                foreach (DataRow drTemp in dsLeechdom.Tables[0].Rows)
                {
                    // The last term-end record for this drug in this storeroom and stock unit;
                    // only its first row is consulted below.
                    dsEndAmount = leechdomPaymentDetailDao.FindEndInfo(drTemp["LEECHDOMNO"].ToString().Trim(), storeroomId, stockUnitID);

                    dr = paymentDetailData.Tables[0].NewRow();

                    // Unlike insertPaymentInfo, each row draws its own voucher number as well as
                    // its own ID; these serial calls run before trans.Begin.
                    dr["VOUCHERNO"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_PAYMENTDETAIL_VoucherNo");
                    // BILLNO takes the source row's STOREROOMID and SUPPLIERSID takes its
                    // STOCKUNITID.
                    dr["BILLNO"] = drTemp["STOREROOMID"].ToString();
                    dr["SUMMARY"] = "由" + drTemp["UNITNAME"].ToString() + "购药，无付款转账";
                    dr["PAYMENTTYPE"] = "";
                    dr["OPERATEDYEAR"] = currentTime.Year.ToString();
                    dr["PAYMENTDATE"] = currentTime.ToShortDateString();
                    dr["OPERATORID"] = operatorId;
                    dr["OPERATEDATE"] = currentTime;
                    dr["SUPPLIERSID"] = drTemp["STOCKUNITID"].ToString();
                    dr["DRUGETYPE"] = "";
                    dr["ID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_PAYMENTDETAIL");
                    dr["LEECHDOMNO"] = drTemp["LEECHDOMNO"].ToString();
                    dr["BUYPRICE"] = drTemp["BUYPRICE"];
                    dr["WHOLESALEPRICE"] = drTemp["WHOLESALEPRICE"];
                    dr["RETAILPRICE"] = drTemp["RETAILPRICE"];
                    // With no previous record, the opening is 平 (balanced) with zero amount and
                    // balance, and the closing balance and amount equal this row's MONEY and
                    // Amount, marked 贷 (credit).
                    if (0 == dsEndAmount.Tables[0].Rows.Count)
                    {
                        dr["BEGININGBORROWING"] = "平";
                        dr["BEGININGAMOUNT"] = 0;
                        dr["BEGININGBALANCE"] = 0;
                        dr["BORROWMONEY"] = 0;
                        dr["BORROWAMOUNT"] = 0;
                        dr["LEADMONEY"] = drTemp["MONEY"];
                        dr["LEADAMOUNT"] = drTemp["Amount"];
                        dr["TERMENDBORROWING"] = "贷";
                        dr["TERMENDBALANCE"] = drTemp["MONEY"];
                        dr["TERMENDAMOUNT"] = drTemp["Amount"];
                    }
                    else
                    {
                        // A previous record counts only when its BUYPRICE equals this row's,
                        // compared as decimal. The closing figures then add on: a prior 100.00
                        // balance and 10 units plus MONEY 50.00 and Amount 5 give 150.00 and 15,
                        // still 贷. The prior direction is copied to the opening, but the sum adds
                        // the prior balance as credit.
                        if (Convert.ToDecimal(dsEndAmount.Tables[0].Rows[0]["BUYPRICE"]) == Convert.ToDecimal(drTemp["BUYPRICE"]))
                        {
                            DataRow dtTemp = dsEndAmount.Tables[0].Rows[0];
                            dr["BEGININGBORROWING"] = dtTemp["TERMENDBORROWING"].ToString();
                            dr["BEGININGBALANCE"] = dtTemp["TERMENDBALANCE"];
                            dr["BEGININGAMOUNT"] = dtTemp["TERMENDAMOUNT"];
                            dr["BORROWMONEY"] = 0;
                            dr["BORROWAMOUNT"] = 0;
                            dr["LEADMONEY"] = drTemp["MONEY"];

                            dr["LEADAMOUNT"] = drTemp["Amount"];
                            dr["TERMENDBORROWING"] = "贷";
                            dr["TERMENDBALANCE"] = Convert.ToDecimal(drTemp["MONEY"]) + Convert.ToDecimal(dtTemp["TERMENDBALANCE"]);
                            // Amounts go through Convert.ToInt32, so fractional stored amounts are
                            // rounded to whole units before summing.
                            dr["TERMENDAMOUNT"] = Convert.ToInt32(drTemp["Amount"]) + Convert.ToInt32(dtTemp["TERMENDAMOUNT"]);
                        }
                        else
                        {
                            // When the price differs, the history is ignored and the row opens at
                            // zero, as if no previous record existed.
                            dr["BEGININGBORROWING"] = "平";
                            dr["BEGININGAMOUNT"] = 0;
                            dr["BEGININGBALANCE"] = 0;
                            dr["BORROWMONEY"] = 0;
                            dr["BORROWAMOUNT"] = 0;
                            dr["LEADMONEY"] = drTemp["MONEY"];
                            dr["LEADAMOUNT"] = drTemp["Amount"];
                            dr["TERMENDBORROWING"] = "贷";
                            dr["TERMENDBALANCE"] = drTemp["MONEY"];
                            dr["TERMENDAMOUNT"] = drTemp["Amount"];
                        }
                    }

                    // BORROWMONEY and BORROWAMOUNT are zero on every branch, so each generated row
                    // records only incoming goods.
                    paymentDetailData.Tables[0].Rows.Add(dr);
                    
                }

                // The transaction starts only here, so it covers the mark updates and the insert
                // but not the reads and serial draws above.
                trans.Begin();
                // If the first update returns 0, it is repeated with the other written form of the
                // same on-account warehousing mark (账 versus 帐), so records stored under either
                // form are marked.
                if (0 == inStoreroomDAO.UpdateInStoreSumMark(storeroomId, stockUnitID, "挂账入库"))
                {
                    inStoreroomDAO.UpdateInStoreSumMark(storeroomId, stockUnitID, "挂帐入库");
                }
                // Storeroom return records for the same storeroom and stock unit are marked in the
                // same transaction.
                withdrawDAO.UpdateWithdrawSumMark(storeroomId, stockUnitID, "库房退货");
                paymentDetailDAO.insertEntity(paymentDetailData);
                trans.Commit();
            }
            catch (Exception error)
            {
                trans.Rollback();
                throw new LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Merges rows sharing a trimmed LEECHDOMNO into one, summing AMOUNT as Int32 and MONEY as
        /// decimal; other columns keep the first row's values. For example, A(2, 10.00) and A(3,
        /// 15.00) become A(5, 25.00). Only the first table is merged.
        /// </summary>
        private DataSet UniteLeechdom(DataSet dsLee)
        {
            DataSet dsResult = new DataSet();
            string strWhere = string.Empty;
            DataRow [] drTemp = null;
            // Clone copies schema only, so dsResult starts with no rows and each new drug enters
            // by ImportRow.
            dsResult = dsLee.Clone();
            foreach (DataRow dr in dsLee.Tables[0].Rows)
            {
                strWhere = "LEECHDOMNO = '" + dr["LEECHDOMNO"].ToString().Trim() + "'";
                drTemp = dsResult.Tables[0].Select(strWhere);
                if (1 == drTemp.Length)
                {
                    drTemp[0]["AMOUNT"] = Convert.ToInt32(drTemp[0]["AMOUNT"]) + Convert.ToInt32(dr["AMOUNT"]);
                    drTemp[0]["MONEY"] = Convert.ToDecimal(drTemp[0]["MONEY"]) + Convert.ToDecimal(dr["MONEY"]);
                }
                else
                { 
                    dsResult.Tables[0].ImportRow(dr);
                }
            }
            return dsResult;
        }

        /// <summary>
        /// 批量插入付款信息
        /// </summary>
        /// <param name="entityData"></param>
        public void insertPaymentInfo(ref DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            try
            {
                DateTime currentTime = System.DateTime.Now;
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                trans.Begin();
                // Drawn once before the loop, so every row in the batch carries the same voucher
                // number.
                string voucherNo = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_PAYMENTDETAIL_VoucherNo");
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr["ID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_PAYMENTDETAIL");
                    dr["VOUCHERNO"] = voucherNo;
                    dr["OPERATEDATE"] = currentTime;
                    // OPERATEDYEAR gets the year as an int here, whereas insertLeechdomSumInfo
                    // writes it as a string.
                    dr["OPERATEDYEAR"] = currentTime.Year;
                }
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 药品初始化付款明细种数
        /// </summary>
        /// <param name="entityData">入库数据实体</param>
        public void insertInitialize(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            try
            {
                DateTime currentTime = System.DateTime.Now;
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                trans.Begin();
                string voucherNo = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_PAYMENTDETAIL_VoucherNo");
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr["ID"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "T_LEECHDOM_PAYMENTDETAIL");
                    dr["VOUCHERNO"] = voucherNo;
                    dr["OPERATEDATE"] = currentTime;
                    dr["OPERATEDYEAR"] = currentTime.Year;
                }
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据核算科室、药品类型查询
        /// </summary>
        /// <param name="stockUnitID">核算科室</param>
        /// <param name="leechdomType">药品类型</param>
        /// <returns></returns>
        public DataSet FindByStockUnit(string stockUnitID, string leechdomType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // Both filters pass to the DAO unchanged; no defaulting or trimming happens here.
                return dao.FindByStockUnit(stockUnitID, leechdomType);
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
        /// 根据单据号查询
        /// </summary>
        /// <param name="strVoucherno"></param>
        /// <returns></returns>
        public DataSet GetPaymentdetailByVoucherno(string strVoucherno)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // The voucher number passes unchanged; an unknown number yields whatever the DAO
                // returns for no match.
                return dao.GetPaymentdetailByVoucherno(strVoucherno);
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

        public DataSet FindMoney(string stockUnitId, string leechdomType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // Uses the same open, delegate and close pattern as the other reads; any failure
                // comes back as LogonException.
                return dao.FindMoney(stockUnitId, leechdomType);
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

        public DataSet FindByVoucherNo(string billNo, string voucherNo, string suppliersID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // All three values go unchanged to the DAO's FindByVoucherNo.
                return dao.FindByVoucherNo(billNo, voucherNo, suppliersID);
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
        /// 根据核算科室、药品类型、操作日期查询
        /// </summary>
        /// <param name="stockUnitID">核算科室</param>
        /// <param name="leechdomType">药品类型</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">截止日期</param>
        /// <returns></returns>
        public DataSet FindByStockUnit(string stockUnitID, string leechdomType, DateTime startDate, DateTime endDate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // startDate and endDate reach the DAO as DateTime values; this layer does not
                // check that start precedes end.
                return dao.FindByStockUnit(stockUnitID, leechdomType, startDate, endDate);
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
        /// 根据库房、核算单位查询药品付款明细
        /// </summary>
        /// <param name="strStoreroomId"></param>
        /// <param name="stockUnitID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomPaymentDetail(string strStoreroomId, string stockUnitID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // Only the storeroom and stock unit filter the result here.
                return dao.FindLeechdomPaymentDetail(strStoreroomId,stockUnitID);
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
        /// 根据库房、核算单位查询药品初始化付款明细
        /// </summary>
        /// <param name="storeroomId">库房号</param>
        /// <param name="stockUnitID">核算科室</param>
        /// <returns></returns>
        public DataSet FindInitializeLeechdomPaymentDetail(string storeroomId, string stockUnitID)
        {
             IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // Same filters as FindLeechdomPaymentDetail, but routed to the DAO's
                // initialization query.
                return dao.FindInitializeLeechdomPaymentDetail(storeroomId,stockUnitID);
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
        /// 删除记数簿信息
        /// </summary>
        /// <param name="id">记数簿中药品ID</param>
        public void deleteEntity(int id)
        {
            // Runs without a SingleTransaction, unlike the DataSet overload; the single DAO call
            // is the whole of the work.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                dao.deleteEntity(id);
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
        /// 统计药品付款
        /// </summary>
        /// <param name="storeroomId">库房号</param>
        /// <param name="suppliersId">供应商</param>
        /// <param name="startTime">账单开始时间</param>
        /// <param name="endTime">账单结束时间</param>
        /// <returns></returns>
        public DataSet FindLeechdomPaymentInfo(string storeroomId, string suppliersId,string startTime,string endTime)
        {
             IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // startTime and endTime are strings passed through as given; no parsing or
                // validation happens here.
                return dao.FindLeechdomPaymentInfo(storeroomId, suppliersId, startTime, endTime);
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
        /// 统计药品付款(打印单据用)
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns></returns>
        public DataSet FindLeechdomPaymentInfo(string voucherNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //初始化数据单元
                LeechdomPaymentDetailDAO dao = new LeechdomPaymentDetailDAO(dataAccess);
                // Keyed by voucher number alone, so it returns the payments of one voucher for
                // printing.
                return dao.FindLeechdomPaymentInfo(voucherNo);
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
