/*
 * Stores carry-forward vouchers and builds them from daily totals. The insert, update, delete and
 * lookup methods wrap HosTransferChargeUpVoucherDAO in the same pattern as the sibling rule
 * classes: open a context, use one transaction for writes, and rethrow failures as LogonException.
 * HosTransferChargeUpVoucher does the real work. For one day, chosen by Type, it writes one
 * voucher row and one or two daily ledger rows through HosTransferChargeUpVoucherDAO and
 * HosAccountDetailDAO. Rows already made for that day are deleted first, so a rerun for the same
 * day deletes before it inserts. Ledger balances carry forward from the record returned by
 * FindLastHosAccountDetailByGeneralledgerType. All reads, deletes, serial numbers and inserts
 * share one context and one transaction, which commits only at the end.
 */
namespace BusinessRules.His.Inpatient
{
    using System;
    using System.Collections;
    using System.Data;
    using EntityData.His.Inpatient;
    using EntityDAO.His.Inpatient;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;

    /// <summary>
    /// 结转凭证基础实体的规则类  退院总费用结转 预交款转账
    /// </summary>
    public class HosTransferChargeUpVoucherRules
    {
        #region 构造函数
        /// <summary>
        /// 结转凭证类的构造函数
        /// </summary>
        public HosTransferChargeUpVoucherRules()
        {
        }
        #endregion

        #region 插入方法
        /// <summary>
        /// Inserts voucher rows in their own transaction. Unlike HosTransferChargeUpVoucher, it
        /// does not touch the daily ledger.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            //获取数据上下文环境
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            //给上下文环境赋值
            m_sqlHelper.Open();
            // The transaction and the DAO share this context. Begin runs outside the try, so a
            // failure to begin is neither wrapped nor followed by Close.
            SingleTransaction m_transaction = new SingleTransaction(m_sqlHelper);
            m_transaction.Begin();
            try
            {
                HosTransferChargeUpVoucherDAO dao = new HosTransferChargeUpVoucherDAO(m_sqlHelper);
                dao.insertEntity(entityData);
                // Commit is reached only after the DAO insert returned normally. On failure the
                // catch rolls back and rethrows as LogonException.
                m_transaction.Commit();
            }
            catch (Exception ex)
            {
                //写异常日志
                m_transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The finally closes the context for both outcomes.
                m_sqlHelper.Close();
            }
        }
        #endregion

        #region 修改方法
        /// <summary>
        /// Update follows the same order: open, begin, DAO call, commit or rollback, close.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            //获取数据上下文环境
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            //给上下文环境赋值
            m_sqlHelper.Open();
            SingleTransaction m_transaction = new SingleTransaction(m_sqlHelper);
            m_transaction.Begin();
            try
            {
                HosTransferChargeUpVoucherDAO dao = new HosTransferChargeUpVoucherDAO(m_sqlHelper);
                dao.updateEntity(entityData);
                m_transaction.Commit();
            }
            catch (Exception ex)
            {
                //写异常日志
                m_transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_sqlHelper.Close();
            }
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// Delete follows the same order, and entityData is passed to the DAO as it is.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            //获取数据上下文环境
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            //给上下文环境赋值
            m_sqlHelper.Open();
            SingleTransaction m_transaction = new SingleTransaction(m_sqlHelper);
            m_transaction.Begin();

            try
            {
                HosTransferChargeUpVoucherDAO dao = new HosTransferChargeUpVoucherDAO(m_sqlHelper);

                dao.deleteEntity(entityData);
                m_transaction.Commit();
            }
            catch (Exception ex)
            {
                //写异常日志
                m_transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_sqlHelper.Close();

            }
        }
        #endregion

        #region 根据主键查找数据实体
        /// <summary>
        /// 通过单个主键得到相应的数据记录集对象的一个数据行
        /// </summary>
        /// <param name="strKeyValue">业务对象主键</param>
        /// <returns>数据记录集对象的一个数据行</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookup with no transaction. Failures are still wrapped in LogonException,
            // and the context is still closed.
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            //打开数据上下文环境
            m_sqlHelper.Open();
            try
            {
                // 获取DAO的目标实例
                HosTransferChargeUpVoucherDAO dao = new HosTransferChargeUpVoucherDAO(m_sqlHelper);
                // 返回数据记录集对象的一个数据行
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // 写异常日志
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭数据上下文环境
                m_sqlHelper.Close();
            }
        }
        #endregion

        #region 根据主键查找数据实体
        /// <summary>
        /// 通过复合主键查找数据记录集对象的一个数据行
        /// </summary>
        /// <param name="KeyValue">复合主键对象数组</param>
        /// <returns>数据记录集对象的一个数据行</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // 获取数据上下文环境
            IDataAccess m_sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            // 打开数据上下文环境
            m_sqlHelper.Open();
            // Composite-key variant: the ArrayList goes to the DAO unchanged.
            try
            {
                // 获取DAO的目标实例
                HosTransferChargeUpVoucherDAO dao = new HosTransferChargeUpVoucherDAO(m_sqlHelper);
                // 返回数据记录集对象的一个数据行
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                // 写异常日志
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭数据上下文环境
                m_sqlHelper.Close();
            }
        }
        #endregion

        #region 生成退院费用总额结转凭证
        /// <summary>
        /// 生成退院费用总额结转凭证  
        /// </summary>
        public DataSet HosTransferChargeUpVoucher( DateTime StartTime,DateTime EndTime,int Type,string OperatorID,decimal inHosChargeStatic)
        {
            //获取数据上下文环境
            IDataAccess sqlHelper = DataAccessFactory.instance.CreateDataAccess();
            // 打开数据上下文环境
            sqlHelper.Open();
            // Builds the day's carry-forward entries for one of three kinds chosen by Type: 1 for
            // prepayments, 2 for in-hospital charges, and any other value for discharged patients.
            // StartTime dates the voucher and ledger rows. EndTime only bounds the totals queried
            // in branches 1 and 3, and inHosChargeStatic is used only by branch 2. The transaction
            // object is created here but begun only after the DAOs and data sets exist. Returns
            // the voucher data set holding the single row this call inserted.
            SingleTransaction transaction = new SingleTransaction(sqlHelper);
            try
            {
                // Formatting to seconds and parsing back drops the fractional part, e.g.
                // 14:05:09.734 becomes 14:05:09. Every voucher and ledger row written in this call
                // gets this one OPERATEDATE.
                DateTime operateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Both DAOs are built on sqlHelper, the same context the transaction wraps.
                HosTransferChargeUpVoucherDAO hosTransferChargeUpVoucherDAO = new HosTransferChargeUpVoucherDAO(sqlHelper); 
                HosAccountDetailDAO hosAccountDetailDAO = new HosAccountDetailDAO(sqlHelper);                           ///日报账表

                // Holds the one voucher row this call adds. That row is both inserted and
                // returned.
                HosTransferChargeUpVoucherData objEntityData=new HosTransferChargeUpVoucherData();                      ///退院总费用结转表


                // Begin is inside the try. Any failure from here to Commit reaches the catch,
                // which rolls back the branch's deletes, updates and inserts.
                transaction.Begin();


                #region 预交款发生总额结转凭证

                // Type 1 carries forward the prepayment total, credited to the "预交款" ledger.
                if (Type==1)
                {
                    AdvanceRecordDAO advanceReordDAO = new AdvanceRecordDAO(sqlHelper);                         /////预交款表
                    // The total is queried over the StartTime to EndTime range, but every row
                    // below is dated StartTime only.
                    decimal advanceStatic= advanceReordDAO.QuaryAdvanceStatic(StartTime, EndTime);              ///找到一天内的所有预交款总额

                    // An existing "预交款" voucher for StartTime decides two things: whether its
                    // VOUCHERNO is reused, and whether it is deleted before the new row is
                    // inserted.
                    DataSet ds2 = hosTransferChargeUpVoucherDAO.FindTransferChargeInfo("预交款", StartTime);            ///判断日报账表里面是否存在凭证

                    DataRow drTemp2 = objEntityData.Tables[0].NewRow();


                    // A fresh CHARGEUPID is drawn even when an existing voucher is replaced, so
                    // only VOUCHERNO stays the same across reruns.
                    drTemp2["CHARGEUPID"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "ChargeUpID");           ////主键
                    drTemp2["COLLECTDATE"] = StartTime;                                                         /////缴款日

                    drTemp2["MONEY"] = advanceStatic;                                                           /////金额
                    // The prepayment voucher carries no balance. The running balance is kept in
                    // the ledger rows below.
                    drTemp2["PRESENTPERIODBALANCE"] = 0;                                                        ////本期余额

                    if (ds2.Tables[0].Rows.Count>0)                                                          /////判断该天是否生成过退院费用结转凭证
                    {
                        drTemp2["VOUCHERNO"] = ds2.Tables[0].Rows[0]["VOUCHERNO"];                            /////凭证号

                    }
                    else
                    {
                        // A new voucher number is drawn only when this is the first voucher of
                        // this type for the day.
                        drTemp2["VOUCHERNO"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "VoucherNo");       ////凭证号

                    }

                    drTemp2["VOUCHERTYPE"] = "预交款";                                                         ////凭证类型（预交款，在院病人花费，出院病人花费，出院总计，预交款转账）

                    drTemp2["OPERATEDATE"] = operateTime;                                                      ////录入时间
                    drTemp2["OPERATORID"] = OperatorID;                                                      /////操作员


                    ((HosTransferChargeUpVoucherData)(objEntityData)).Tables[0].Rows.Add(drTemp2);

                    // The old voucher row is deleted only after the new row has taken its
                    // VOUCHERNO. The new row is then inserted.
                    if (ds2.Tables[0].Rows.Count>0)                                                          /////判断该天是否生成过退院费用结转凭证
                    {
                        hosTransferChargeUpVoucherDAO.deleteEntity(ds2);
                    }

                    hosTransferChargeUpVoucherDAO.insertEntity(objEntityData);

                    ///******************插入日报事件账表
                    HosAccountDetailData objHosAccountDetailData=new HosAccountDetailData();                    /////如果这一天已经创建了结转表，则将日报账表中对应的那天日报记录和结转表的凭证号关联
                    HosAccountDetailData objHosAccountDetailData2=new HosAccountDetailData();

                    // The day's ledger row is found by its summary "预收住院病人预交金". That is the
                    // SUMMARY this branch writes below, so a rerun finds what an earlier run
                    // inserted.
                    DataSet ds3 = hosAccountDetailDAO.FindHosAccountDetailInfo("预收住院病人预交金", StartTime);
                    if (ds3.Tables[0].Rows.Count>0)
                    {
                        hosAccountDetailDAO.deleteEntity(ds3);                                                     /////删除原有的日结账表记录
                        // The old row is deleted before the previous balance is looked up, and its
                        // VOUCHERNO is passed to the lookup. When no row exists, 0 is passed
                        // instead.
                        objHosAccountDetailData2 =  (HosAccountDetailData)hosAccountDetailDAO.FindLastHosAccountDetailByGeneralledgerType("预交款",StartTime,Convert.ToInt32(ds3.Tables[0].Rows[0]["VOUCHERNO"]));       ////找到最后一次对应的日记账记录
                    }
                    else
                    {
                        objHosAccountDetailData2 = (HosAccountDetailData)hosAccountDetailDAO.FindLastHosAccountDetailByGeneralledgerType("预交款", StartTime, 0);       ////找到最后一次对应的日记账记录
                    }


                    // With no previous ledger record the balance starts at 0, so the first day's
                    // balance equals that day's total.
                    decimal tempPresentBalan = 0;
                    if (objHosAccountDetailData2.Tables[0].Rows.Count>0)       ////如果不为0表示以前日报账表中生成过记录，则对应的是零账本的记录
                    {
                        // The previous balance comes from the first row the lookup returns.
                        tempPresentBalan = Convert.ToDecimal(objHosAccountDetailData2.Tables[0].Rows[0]["PRESENTPERIODBALANCE"]);           ////日结账本
                    }
                    // Example: a previous balance of 1000 plus prepayments of 200 gives a new
                    // balance of 1200.
                    decimal result = tempPresentBalan + advanceStatic;                                                                      ////最新余额=日结账本+预交款总额 

                    decimal result2 =0;
                    if (ds3.Tables[0].Rows.Count>0)
                    {
                        // On a rerun this is the gap between the new balance and the replaced
                        // row's balance, e.g. 1200 against 1150 gives 50. On a first run ds3 is
                        // empty, this stays 0, and no update is made.
                        result2 = result - Convert.ToDecimal(ds3.Tables[0].Rows[0]["PRESENTPERIODBALANCE"]);                                           ////把相差的数额算出来（只有相差的前提下，操作对应的零账本，不然会出现订单号相同但是余额不同）
                    }

                    if (result2!=0)
                    {
                        // Only a nonzero difference is passed to UpdatePresentperiodBalance. It is
                        // keyed by ledger type, day and the replaced row's VOUCHERNO.
                        hosAccountDetailDAO.UpdatePresentperiodBalance("预交款",StartTime,result2,Convert.ToInt32(ds3.Tables[0].Rows[0]["VOUCHERNO"]));                            ////更新结账表中对应凭证的余额
                    }

                    ////插入日结账表
                    DataRow drTemp = objHosAccountDetailData.Tables[0].NewRow();

                    // Each ledger row gets a new ACCOUNTID from the serial generator, even on a
                    // rerun.
                    drTemp["ACCOUNTID"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "AccountID");
 
                    drTemp["GENERALLEDGERTYPE"] = "预交款";
                    // Prepayments are booked as a credit ("贷"): the amount goes in LEADMONEY and
                    // BORROWMONEY is 0.
                    drTemp["BORROWING"]="贷";             /////借贷标志
                    drTemp["BORROWMONEY"] = 0;
                    drTemp["CHARGEUPDATE"] = StartTime;
                    drTemp["LEADMONEY"] = advanceStatic;
                    drTemp["PRESENTPERIODBALANCE"] = result;
                    drTemp["RECORDSTATE"] = 0;
                    drTemp["SUMMARY"] = "预收住院病人预交金";
                    if (ds3.Tables[0].Rows.Count>0)
                    {
                        // Reusing the replaced row's VOUCHERNO keeps the ledger voucher number
                        // stable across reruns. Otherwise a number is drawn from the separate
                        // "HosAccountDetailVoucherNo" sequence.
                        drTemp["VOUCHERNO"] =ds3.Tables[0].Rows[0]["VOUCHERNO"];    ////凭证号
                    }
                    else
                    {
                        drTemp["VOUCHERNO"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "HosAccountDetailVoucherNo");
                    }
                    drTemp["OPERATEDATE"] = operateTime;
                    drTemp["OPERATORID"] = OperatorID;
                    ((HosAccountDetailData)(objHosAccountDetailData)).Tables[0].Rows.Add(drTemp);

                    // One ledger row is inserted for this branch.
                    hosAccountDetailDAO.insertEntity(objHosAccountDetailData);

                }

                #endregion

                #region 在院病人花费结转凭证

                else if (Type==2)
                {
                    InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(sqlHelper);
                    // Same replace-or-create voucher pattern as branch 1, with voucher type
                    // "在院病人花费". The amount is the caller's inHosChargeStatic, not a queried total.
                    DataSet ds2 = hosTransferChargeUpVoucherDAO.FindTransferChargeInfo("在院病人花费", StartTime);            ///判断日报账表里面是否存在凭证

                    DataRow drTemp2 = objEntityData.Tables[0].NewRow();

                    drTemp2["CHARGEUPID"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "ChargeUpID");           ////主键
           
                    drTemp2["COLLECTDATE"] = StartTime;                                                         /////缴款日

                    drTemp2["MONEY"] = inHosChargeStatic;                                                           /////金额
                    drTemp2["PRESENTPERIODBALANCE"] = 0;                                                        ////本期余额

                    if (ds2.Tables[0].Rows.Count>0)                                                          /////判断该天是否生成过退院费用结转凭证
                    {
                        drTemp2["VOUCHERNO"] = ds2.Tables[0].Rows[0]["VOUCHERNO"];                            /////凭证号

                    }
                    else
                    {
                        drTemp2["VOUCHERNO"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "VoucherNo");       ////凭证号

                    }
                    drTemp2["VOUCHERTYPE"] = "在院病人花费";                                                         ////凭证类型（预交款，在院病人花费，出院病人花费，出院总计，预交款转账）

                    drTemp2["OPERATEDATE"] = operateTime;                                                      ////录入时间
                    drTemp2["OPERATORID"] = OperatorID;                                                      /////操作员


                    ((HosTransferChargeUpVoucherData)(objEntityData)).Tables[0].Rows.Add(drTemp2);

                    if (ds2.Tables[0].Rows.Count>0)                                                          /////判断该天是否生成过退院费用结转凭证
                    {
                        hosTransferChargeUpVoucherDAO.deleteEntity(ds2);
                    }

                    // As in branch 1, the insert follows any delete of the day's earlier voucher.
                    hosTransferChargeUpVoucherDAO.insertEntity(objEntityData);



                    ///******************插入日报事件账表
                    HosAccountDetailData objHosAccountDetailData=new HosAccountDetailData();                    /////如果这一天已经创建了结转表，则将日报账表中对应的那天日报记录和结转表的凭证号关联
                    HosAccountDetailData objHosAccountDetailData2=new HosAccountDetailData();

                    // The day's ledger row is found by the summary "住院病人费用转账", but the balance
                    // lookup and the update use the ledger type "住院费用".
                    DataSet ds3 = hosAccountDetailDAO.FindHosAccountDetailInfo("住院病人费用转账", StartTime);

                    if (ds3.Tables[0].Rows.Count>0)
                    {
                        hosAccountDetailDAO.deleteEntity(ds3);                                                     /////删除原有的日结账表记录
                        // Same delete-then-look-up order as branch 1, passing the replaced row's
                        // VOUCHERNO, or 0 when none exists.
                        objHosAccountDetailData2 =  (HosAccountDetailData)hosAccountDetailDAO.FindLastHosAccountDetailByGeneralledgerType("住院费用",StartTime,Convert.ToInt32(ds3.Tables[0].Rows[0]["VOUCHERNO"]));       ////找到最后一次对应的日记账记录

                    }
                    else
                    {
                        objHosAccountDetailData2 =  (HosAccountDetailData)hosAccountDetailDAO.FindLastHosAccountDetailByGeneralledgerType("住院费用",StartTime,0);       ////找到最后一次对应的日记账记录

                    }
                    
                    decimal tempPresentBalan = 0;
                    if (objHosAccountDetailData2.Tables[0].Rows.Count>0)       ////如果不为0表示以前日报账表中生成过记录，则对应的是零账本的记录
                    {
                        tempPresentBalan = Convert.ToDecimal(objHosAccountDetailData2.Tables[0].Rows[0]["PRESENTPERIODBALANCE"]);           ////日结账本
                    }
                    // Example: a previous balance of 3000 plus today's charges of 450 gives 3450.
                    decimal result = tempPresentBalan + inHosChargeStatic;                                                                      ////最新余额=日结账本+费用总额

                    decimal result2 =0;
                    if (ds3.Tables[0].Rows.Count>0)
                    {
                        result2 = result - Convert.ToDecimal(ds3.Tables[0].Rows[0]["PRESENTPERIODBALANCE"]);                                           ////把相差的数额算出来（只有相差的前提下，操作对应的零账本，不然会出现订单号相同但是余额不同）
                    }

                    if (result2!=0)
                    {
                        // A rerun with the same inputs and an unchanged previous balance gives a
                        // difference of 0, so no update call is made.
                        hosAccountDetailDAO.UpdatePresentperiodBalance("住院费用",StartTime,result2,Convert.ToInt32(ds3.Tables[0].Rows[0]["VOUCHERNO"]));                            ////更新结账表中对应凭证的余额
                    }

                    ////插入日结账表
                    DataRow drTemp = objHosAccountDetailData.Tables[0].NewRow();

                    drTemp["ACCOUNTID"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "AccountID");
                    drTemp["GENERALLEDGERTYPE"] = "住院费用";
                    // Charges are booked as a debit ("借"): the amount goes in BORROWMONEY and
                    // LEADMONEY is 0, the reverse of branch 1.
                    drTemp["BORROWING"]="借";             /////借贷标志
                    drTemp["BORROWMONEY"] = inHosChargeStatic;
                    drTemp["CHARGEUPDATE"] = StartTime;
                    drTemp["LEADMONEY"] = 0;
                    drTemp["PRESENTPERIODBALANCE"] = result;
                    drTemp["RECORDSTATE"] = 0;
                    drTemp["SUMMARY"] = "住院病人费用转账";
                    if (ds3.Tables[0].Rows.Count>0)
                    {
                        drTemp["VOUCHERNO"] =ds3.Tables[0].Rows[0]["VOUCHERNO"];    ////凭证号
                    }
                    else
                    {
                        drTemp["VOUCHERNO"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "HosAccountDetailVoucherNo");
                    }
                    drTemp["OPERATEDATE"] = operateTime;
                    drTemp["OPERATORID"] = OperatorID;
                    ((HosAccountDetailData)(objHosAccountDetailData)).Tables[0].Rows.Add(drTemp);

                    // One ledger row is inserted for this branch as well.
                    hosAccountDetailDAO.insertEntity(objHosAccountDetailData);
                }

                #endregion

                #region 出院病人发生调整总费用

                else 
                {
                    /******处理预交款发生总额********/

                    AdvanceRecordDAO advanceReordDAO = new AdvanceRecordDAO(sqlHelper); 
                    // Any Type other than 1 or 2 lands here. This branch queries two totals for
                    // StartTime to EndTime: discharged patients' prepayments and their charges.
                    // The inHosChargeStatic argument is not used here.
                    decimal advanceStatic= advanceReordDAO.QuaryOutHosAdvanceStatic(StartTime, EndTime);

                    InHosChargeDetailDAO inHosChargeDetailDAO = new InHosChargeDetailDAO(sqlHelper); 
                    // This charge total feeds both the voucher's PRESENTPERIODBALANCE and the
                    // second ledger row.
                    decimal inHosChargeStatic1 = inHosChargeDetailDAO.QuaryOutHosChargeStatic(StartTime, EndTime);

                    ////结转表
                    DataSet ds2 = hosTransferChargeUpVoucherDAO.FindTransferChargeInfo("出院病人花费", StartTime);            ///判断该天是否已经存在凭证

                    DataRow drTemp2 = objEntityData.Tables[0].NewRow();

                    drTemp2["CHARGEUPID"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "ChargeUpID");           ////主键

                    drTemp2["COLLECTDATE"] = StartTime;                                                         /////缴款日

                    // Unlike the other branches, the voucher stores the prepayment total as MONEY
                    // and the charge total as PRESENTPERIODBALANCE, e.g. 800 and 650.
                    drTemp2["MONEY"] = advanceStatic;                                                           /////金额
                    drTemp2["PRESENTPERIODBALANCE"] = inHosChargeStatic1;                                       ////本期余额

                    if (ds2.Tables[0].Rows.Count>0)                                                          /////判断该天是否生成过退院费用结转凭证
                    {
                        drTemp2["VOUCHERNO"] = ds2.Tables[0].Rows[0]["VOUCHERNO"];                            /////凭证号

                    }
                    else
                    {
                        drTemp2["VOUCHERNO"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "VoucherNo");       ////凭证号

                    }

                    drTemp2["VOUCHERTYPE"] = "出院病人花费";                                                 ////凭证类型（预交款，在院病人花费，出院病人花费，出院总计，预交款转账）
                    drTemp2["OPERATEDATE"] = operateTime;                                                      ////录入时间
                    drTemp2["OPERATORID"] = OperatorID;                                                      /////操作员


                    ((HosTransferChargeUpVoucherData)(objEntityData)).Tables[0].Rows.Add(drTemp2);

                    if (ds2.Tables[0].Rows.Count>0)                                                          /////判断该天是否生成过退院费用结转凭证
                    {
                        hosTransferChargeUpVoucherDAO.deleteEntity(ds2);
                    }

                    // The voucher is deleted and reinserted before any ledger work, all in the
                    // same transaction.
                    hosTransferChargeUpVoucherDAO.insertEntity(objEntityData);

                    ///******************插入日报事件账表
                    string tempV = string.Empty;
                    HosAccountDetailData objHosAccountDetailData=new HosAccountDetailData();                    /////如果这一天已经创建了结转表，则将日报账表中对应的那天日报记录和结转表的凭证号关联
                    HosAccountDetailData objHosAccountDetailData2=new HosAccountDetailData();

                    // Two ledger rows are written in this branch, one per ledger type. On a rerun
                    // they are found by their summaries "冲销出院病人预交金" and "冲销出院病人住院费用".
                    DataSet ds4 = hosAccountDetailDAO.FindHosAccountDetailInfo("冲销出院病人预交金", StartTime);
                    if (ds4.Tables[0].Rows.Count>0)
                    {
                        hosAccountDetailDAO.deleteEntity(ds4);                                                     /////删除原有的日结账表记录
                        objHosAccountDetailData2 =  (HosAccountDetailData)hosAccountDetailDAO.FindLastHosAccountDetailByGeneralledgerType("预交款",StartTime,Convert.ToInt32(ds4.Tables[0].Rows[0]["VOUCHERNO"]));       ////找到最后一次对应的日记账记录
                    }
                    else
                    {
                        // A ledger voucher number is drawn only when no prepayment row exists for
                        // the day. tempV then serves both rows below, so the pair shares one
                        // number.
                        tempV = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "HosAccountDetailVoucherNo");                                  /////取日结账表的新凭证号       
                        objHosAccountDetailData2 =  (HosAccountDetailData)hosAccountDetailDAO.FindLastHosAccountDetailByGeneralledgerType("预交款",StartTime,0);       ////找到最后一次对应的日记账记录

                    }

                    decimal tempPresentBalan = 0;
                    // As elsewhere, no earlier record means a starting balance of 0. A first run
                    // then gives a negative balance equal to minus the total, e.g. -800.
                    if (objHosAccountDetailData2.Tables[0].Rows.Count>0)       ////如果不为0表示以前日报账表中生成过记录，则对应的是零账本的记录
                    {
                        tempPresentBalan = Convert.ToDecimal(objHosAccountDetailData2.Tables[0].Rows[0]["PRESENTPERIODBALANCE"]);           ////日结账本
                    }
                    // Discharged prepayments reduce the balance, e.g. 5000 minus 800 gives 4200.
                    decimal result = tempPresentBalan - advanceStatic;                                                                      ////最新余额=日结账本-预交款总额

                    decimal result2 =0;
                    if (ds4.Tables[0].Rows.Count>0)
                    {
                        result2 = result - Convert.ToDecimal(ds4.Tables[0].Rows[0]["PRESENTPERIODBALANCE"]);                                           ////把相差的数额算出来（只有相差的前提下，操作对应的零账本，不然会出现订单号相同但是余额不同）
                    }

                    if (result2!=0)
                    {
                        // Same nonzero-difference rule as branch 1, applied to the "预交款" ledger
                        // and the replaced row's VOUCHERNO.
                        hosAccountDetailDAO.UpdatePresentperiodBalance("预交款",StartTime,result2,Convert.ToInt32(ds4.Tables[0].Rows[0]["VOUCHERNO"]));                            ////更新结账表中对应凭证的余额
                    }

                    ////插入日结账表
                    DataRow drTemp = objHosAccountDetailData.Tables[0].NewRow();

                    drTemp["ACCOUNTID"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "AccountID");
                    drTemp["GENERALLEDGERTYPE"] = "预交款";
                    drTemp["BORROWING"]="贷";             /////借贷标志
                    // This credit row puts the amount in BORROWMONEY and 0 in LEADMONEY, the
                    // opposite placement from branch 1's credit row.
                    drTemp["BORROWMONEY"] = advanceStatic;
                    drTemp["CHARGEUPDATE"] = StartTime;
                    drTemp["LEADMONEY"] = 0;
                    drTemp["PRESENTPERIODBALANCE"] = result;
                    drTemp["RECORDSTATE"] = 0;
                    drTemp["SUMMARY"] = "冲销出院病人预交金";
                    if (ds4.Tables[0].Rows.Count>0)
                    {
                        drTemp["VOUCHERNO"] =ds4.Tables[0].Rows[0]["VOUCHERNO"];    ////凭证号
                    }
                    else
                    {
                        drTemp["VOUCHERNO"] =tempV;    ////凭证号
                    }
                    drTemp["OPERATEDATE"] = operateTime;
                    drTemp["OPERATORID"] = OperatorID;
                    ((HosAccountDetailData)(objHosAccountDetailData)).Tables[0].Rows.Add(drTemp);

                    /******处理出院病人住院费用********/

                    HosAccountDetailData objHosAccountDetailData4=new HosAccountDetailData();

                    // The charge row is looked up, deleted and rebalanced on its own, whether or
                    // not a prepayment row existed.
                    DataSet ds5 = hosAccountDetailDAO.FindHosAccountDetailInfo("冲销出院病人住院费用", StartTime);

                    if (ds5.Tables[0].Rows.Count>0)
                    {
                        hosAccountDetailDAO.deleteEntity(ds5);                                                     /////删除原有的日结账表记录
                        objHosAccountDetailData4 =  (HosAccountDetailData)hosAccountDetailDAO.FindLastHosAccountDetailByGeneralledgerType("住院费用",StartTime,Convert.ToInt32(ds5.Tables[0].Rows[0]["VOUCHERNO"]));       ////找到最后一次对应的日记账记录

                    }
                    else
                    {

                        objHosAccountDetailData4 =  (HosAccountDetailData)hosAccountDetailDAO.FindLastHosAccountDetailByGeneralledgerType("住院费用",StartTime,0);       ////找到最后一次对应的日记账记录

                    }

                    decimal tempPresentBalan5 = 0;
                    if (objHosAccountDetailData4.Tables[0].Rows.Count>0)       ////如果不为0表示以前日报账表中生成过记录，则对应的是零账本的记录
                    {
                        tempPresentBalan5 = Convert.ToDecimal(objHosAccountDetailData4.Tables[0].Rows[0]["PRESENTPERIODBALANCE"]);           ////日结账本
                    }
                    // Charges of discharged patients reduce the "住院费用" balance, e.g. 3450 minus
                    // 650 gives 2800.
                    decimal result3 = tempPresentBalan5 - inHosChargeStatic1;                                                                      ////最新余额=日结账本-费用总额

                    decimal result4 =0;
                    if (ds5.Tables[0].Rows.Count>0)
                    {
                        result4 = result3 - Convert.ToDecimal(ds5.Tables[0].Rows[0]["PRESENTPERIODBALANCE"]);                                           ////把相差的数额算出来（只有相差的前提下，操作对应的零账本，不然会出现订单号相同但是余额不同）
                    }

                    // Same nonzero-difference rule, applied to the "住院费用" ledger.
                    if (result4!=0)
                    {
                        hosAccountDetailDAO.UpdatePresentperiodBalance("住院费用",StartTime,result4,Convert.ToInt32(ds5.Tables[0].Rows[0]["VOUCHERNO"]));                            ////更新结账表中对应凭证的余额
                    }

                    ////插入日结账表
                    DataRow drTemp4 = objHosAccountDetailData.Tables[0].NewRow();

                    // drTemp4 is created from and added to objHosAccountDetailData, the same table
                    // as drTemp. objHosAccountDetailData4 holds only the lookup result.
                    drTemp4["ACCOUNTID"] = InHosMaxSerialNo.GetMaxSerialNo(sqlHelper, "AccountID");
                    drTemp4["GENERALLEDGERTYPE"] = "住院费用";
                    drTemp4["BORROWING"]="借";             /////借贷标志
                    drTemp4["BORROWMONEY"] = 0;
                    drTemp4["CHARGEUPDATE"] = StartTime;
                    // This debit row puts the charge total in LEADMONEY, with BORROWMONEY 0.
                    drTemp4["LEADMONEY"] = inHosChargeStatic1;
                    drTemp4["PRESENTPERIODBALANCE"] = result3;
                    drTemp4["RECORDSTATE"] = 0;
                    drTemp4["SUMMARY"] = "冲销出院病人住院费用";
                    if (ds5.Tables[0].Rows.Count>0)
                    {
                        drTemp4["VOUCHERNO"] =ds5.Tables[0].Rows[0]["VOUCHERNO"];    ////凭证号
                    }
                    else
                    {
                        // When no charge row existed for the day, the voucher number comes from
                        // tempV.
                        drTemp4["VOUCHERNO"] = tempV;
                    }
                    drTemp4["OPERATEDATE"] = operateTime;
                    drTemp4["OPERATORID"] = OperatorID;
                    ((HosAccountDetailData)(objHosAccountDetailData)).Tables[0].Rows.Add(drTemp4);

                    // One insert call writes both ledger rows of this branch.
                    hosAccountDetailDAO.insertEntity(objHosAccountDetailData);

                }

                #endregion


                // Commit runs only after the voucher and ledger writes of the chosen branch have
                // all returned.
                transaction.Commit();
                // The returned set holds just the new voucher row, not the ledger rows.
                return objEntityData;
            }
            catch (Exception Exp)
            {

                // Any failure rolls back the whole day's work and is rethrown as LogonException.
                // This includes a missing column or a failed conversion of VOUCHERNO to int.
                transaction.Rollback();
                //Exp.Message 写异常日志
                throw new LogonException(Exp.Message, Exp);
            }
            finally
            {
                // Closed after Commit or Rollback, on every path that leaves the try.
                sqlHelper.Close();
            }

        }
        #endregion
    }
}
