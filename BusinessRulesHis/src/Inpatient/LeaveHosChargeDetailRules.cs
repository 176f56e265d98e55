/*
 * Inpatient discharge charges are handled here: every public method opens its own connection from
 * DataAccessFactory, runs one or more DAO calls on that connection, closes it in a finally block,
 * and rethrows any failure as a LogonException that wraps the original. Plain writes and the
 * discharge refund posting run inside a SingleTransaction that commits after the last write and
 * rolls back on error. The larger flows reprint or void a discharge invoice by inserting
 * InvoiceUseDetail rows. postLeaveHosRefundInfo reverses modified charge and drug rows, returns
 * stock, voids the old invoice, recalculates the settlement, and rebuilds the balance details in
 * one transaction. QuaryLeaveHosChargeSort pivots a patient's charges into one row per day with
 * one column per invoice item.
 */
using System;

using System.Data;
using System.Collections;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
    /// LeaveHosChargeDetailRules 的摘要说明。
	/// </summary>
	public class LeaveHosChargeDetailRules : IBusinessRules.His.Inpatient.ILeaveHosChargeDetailRules
	{
        /// <summary>
        /// The class holds no fields, so instances share no state; each call creates, opens and
        /// closes its own data access object.
        /// </summary>
        public LeaveHosChargeDetailRules()
		{
		}

        /// <summary>
        /// 填加
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The DAO is built on this same dataAccess below, so its insert runs on the connection
            // that the transaction was started on.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                dao.insertEntity(entityData);
                // Commit is the last statement in the try, so a DAO failure skips it and reaches
                // Rollback instead.
                trans.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before the rethrow, so a failed insert leaves no partial rows; the
                // LogonException keeps the original message and carries the original exception as
                // its inner exception.
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The finally block closes the connection on both the committed path and the
                // rolled-back path.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // Follows the same open, begin, call, commit-or-rollback, close sequence as
            // insertEntity, with the DAO's updateEntity in the middle.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                dao.updateEntity(entityData);
                trans.Commit();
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
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // Follows the same transactional sequence as insertEntity, but hands the DataSet to
            // the DAO's deleteEntity.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                dao.deleteEntity(entityData);
                trans.Commit();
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
        /// 按主键查找
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // The method only reads, so no transaction is opened; the DataSet is returned from
            // inside the try and the finally closes the connection after the DAO has built it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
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
        /// 按主键查找
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // This overload takes a list of key values for a composite key and passes it unchanged
            // to the DAO overload, so the element order must match what that DAO expects.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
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
        /// 查找所有记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // A read with no filter: no transaction, the connection is closed after the DAO
            // returns, and errors are wrapped in LogonException.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.FindAll();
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
        /// 根据住院流水号查找费用清单
        /// </summary>
        public DataSet FindByInHosID(string strInHosID)
        {
            // The stay identifier is passed through unchanged; the DAO decides which rows match
            // it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.FindByInHosID(strInHosID);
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
        /// 差额 根据住院流水号查找费用清单
        /// </summary>
        public DataSet FindByInHosID(string strInHosID, int currentMark)
        {
            // Same lookup as the single-argument overload, with currentMark also passed so the DAO
            // can narrow the rows to one admission mark.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.FindByInHosID(strInHosID,currentMark);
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
        /// 根据住院流水号，费用未被退费
        /// </summary>
        /// <param name="strInHosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet FindFeeNoRefundmentByInHosID(string strInHosID,int currentMark)
        {
            // A read-only pass-through; the stay identifier and mark go straight to the DAO's
            // query for charges that have no refund.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.FindFeeNoRefundmentByInHosID(strInHosID, currentMark);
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
        /// 根据住院流水号,费用记录
        /// </summary>
        /// <param name="strInHosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet FindRecordRefundmentByInHosID(string strInHosID, int currentMark)
        {
            // A read-only pass-through to the DAO's refund-record query, keyed by stay identifier
            // and mark.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.FindRecordRefundmentByInHosID(strInHosID, currentMark);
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
        /// 出院发票补打
        /// </summary>
        /// <param name="invoiceUseDetailData"></param>
        public void OutHosInvoiceRePrint(DataSet invoiceUseDetailData,string strInHosID)
        {
            // newInvoiceID stays empty unless the second loop below meets an Added row; when
            // several rows are Added, the number of the last one is the value passed to
            // InsertInvoice.
            string newInvoiceID = string.Empty; 
            int curOutHosMark;
            // This rules object is not built on the dataAccess opened below, so its FindByInHosID
            // lookup is not handed this method's connection or transaction.
            BusinessRules.His.Inpatient.LeaveHosRecordRules LeaveHosRecordRules = new BusinessRules.His.Inpatient.LeaveHosRecordRules();

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            // The invoice writes and the balance updates that follow all run in this one
            // transaction; Commit is the last statement of the try.
            trans.Begin();
            try
            {
                EntityDAO.His.Common.InvoiceUseDetailDAO invoiceDao = new EntityDAO.His.Common.InvoiceUseDetailDAO(dataAccess);
                EntityData.His.Common.InvoiceUseDetailData invoiceData = new EntityData.His.Common.InvoiceUseDetailData();
                BusinessRules.His.Common.InvoiceUseDetailRules invoiceUseDetailRules = new BusinessRules.His.Common.InvoiceUseDetailRules();
                // Only row 0's OLDINVOICE is looked up, under the invoice type "出院发票", so the
                // caller's table must contain at least one row; an empty table makes the Rows[0]
                // index throw, which is then wrapped as a LogonException.
                invoiceData = (EntityData.His.Common.InvoiceUseDetailData)invoiceUseDetailRules.FindInvoiceStateByInvoiceID(invoiceUseDetailData.Tables[0].Rows[0]["OLDINVOICE"].ToString(), "出院发票");

                // When the old invoice is found with state "2" or "3", the empty branch skips the
                // state update and the first insert; the second loop and the balance updates below
                // still run in either case.
                if (invoiceData.Tables[0].Rows.Count != 0 && (invoiceData.Tables[0].Rows[0]["INVOICESTATE"].ToString() == "3" || invoiceData.Tables[0].Rows[0]["INVOICESTATE"].ToString() == "2"))
                {
                    //已经使用完毕的发票
                }
                else
                {
                    EntityDAO.His.Common.ReckonAccountsDAO _reckonAccountsDAO = new EntityDAO.His.Common.ReckonAccountsDAO(dataAccess);
                    #region 办理发票补打操作
                    // Only the first row is edited, and it must carry OLDINVOICE and OPERATORID
                    // for the settlement check.
                    DataRow dr = invoiceUseDetailData.Tables[0].Rows[0];
                    dr.BeginEdit();
                    // The old invoice number is left-padded with zeros to 10 characters before the
                    // check, so for example "12345" becomes "0000012345"; the operator ID is
                    // passed as stored.
                    if (_reckonAccountsDAO.IsReckonAfterInvoiceUsed(dr["OLDINVOICE"].ToString().PadLeft(10, '0'), dr["OPERATORID"].ToString()))
                    {
                        //如果已经结算，则补发票之后就要进行封帐
                        dr["INVOICESTATE"] = 2;
                    }
                    else
                    {
                        //未结算的话还要继续使用
                        dr["INVOICESTATE"] = 3;
                    }
                    // EndEdit commits the proposed values. If row 0 is Added it stays Added, so it
                    // is also picked up by the loops that follow.
                    dr.EndEdit();
                    // Each Added row gets a fresh InvoiceUseDetail serial as ID and the current
                    // time; rows in any other state are left as they are.
                    foreach (DataRow drInvoice in invoiceUseDetailData.Tables[0].Rows)
                    {
                        if (drInvoice.RowState == DataRowState.Added)
                        {
                            string serialNoInvoiceUse = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "InvoiceUseDetail");
                            drInvoice.BeginEdit();
                            drInvoice["ID"] = serialNoInvoiceUse;
                            drInvoice["OPERATEDATE"] = System.DateTime.Now;
                            drInvoice.EndEdit();
                        }
                    }
                    // A copy is inserted, so the caller's table keeps its row states and the
                    // second loop can edit the same Added rows again, this time with state 0 and a
                    // new serial.
                    invoiceDao.insertEntity(invoiceUseDetailData.Copy());
                    #endregion
                }
                //插入 发票使用明细
                foreach (DataRow drInvoice in invoiceUseDetailData.Tables[0].Rows)
                {
                    // The first insert writes a copy, so the caller's rows are still Added here.
                    // The rows still Added here are the ones that receive state 0 and
                    // the operator's current invoice number.
                    if (drInvoice.RowState == DataRowState.Added)
                    {
                        // A second serial is fetched per Added row, so the rows written by the
                        // second insert carry IDs different from those the copy received.
                        string serialNoInvoiceUse = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "InvoiceUseDetail");
                        drInvoice.BeginEdit();
                        drInvoice["INVOICESTATE"] = 0;
                        drInvoice["ID"] = serialNoInvoiceUse;
                        // The current invoice number comes from the row's INVOICETYPE and
                        // OPERATORID. Any INVOICESTATE set on row 0 above is overwritten with 0
                        // here if that row is Added.
                        drInvoice["CURRENTINVOICE"] = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetCurInvoiceNo(dataAccess, drInvoice["INVOICETYPE"].ToString(), drInvoice["OPERATORID"].ToString());
                        //当前发票
                        newInvoiceID = drInvoice["CURRENTINVOICE"].ToString().PadLeft(10, '0');
                        // OPERATEDATE is read again from the clock, so it can differ slightly from
                        // the value written in the first pass.
                        drInvoice["OPERATEDATE"] = System.DateTime.Now;
                        drInvoice.EndEdit();
                    }
                }
                // The caller's own DataSet is inserted this time, with the state-0 values. Whether
                // its rows are still Added after the call depends on the DAO.
                invoiceDao.insertEntity(invoiceUseDetailData);

                //获取住院流水最近最记录
                DataSet dsLeaveHosRecord = LeaveHosRecordRules.FindByInHosID(strInHosID);
                // The mark is read from the first row of the stay lookup, so FindByInHosID must
                // return at least one row or the indexer throws inside the try.
                curOutHosMark = Convert.ToInt32(dsLeaveHosRecord.Tables[0].Rows[0]["CURRENTINHOSMARK"]);

                EntityDAO.His.Inpatient.AccountBalanceDAO accountBalanceDAO = new EntityDAO.His.Inpatient.AccountBalanceDAO(dataAccess);
                // The new number is the zero-padded CURRENTINVOICE from the last Added row, while
                // the old number is passed exactly as stored in row 0, without padding.
                accountBalanceDAO.InsertInvoice(newInvoiceID,invoiceUseDetailData.Tables[0].Rows[0]["OLDINVOICE"].ToString());
                // 更新IH_BALANCE中的 OPERATETYPE 中的操作类型 出院重打发票
                accountBalanceDAO.UpdateOperateType(invoiceUseDetailData.Tables[0].Rows[0]["OLDINVOICE"].ToString(), 4);  
                // Commit runs only after both invoice inserts and both balance updates have
                // succeeded.
                trans.Commit();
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
        /// 出院发票作废
        /// </summary>
        /// <param name="invoiceUseDetailData"></param>
        public void OutHosInvoiceDepose(DataSet invoiceUseDetailData)
        {
            // The single-argument overload opens its own connection and transaction.
            // postLeaveHosRefundInfo instead calls the two-argument overload, which reuses the
            // caller's connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);

            trans.Begin();
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO _reckonAccountsDAO = new EntityDAO.His.Common.ReckonAccountsDAO(dataAccess);
                #region 办理发票补打操作
                DataRow dr = invoiceUseDetailData.Tables[0].Rows[0];
                dr.BeginEdit();
                // The lock check receives today's inpatient settle time from GetSettleTime, the
                // operator and the type "住院". If it passes, row 0 gets state 3.
                if (_reckonAccountsDAO.CanLockAccount(GetSettleTime("住院"), dr["OPERATORID"].ToString(), "住院"))
                {
                    //如果已经结算，则补发票之后就要进行封帐
                    dr["INVOICESTATE"] = 3;
                }
                else
                {
                    //判断是否需要封帐
                    if (_reckonAccountsDAO.CanChargeAccount(dr["OPERATORID"].ToString(), "住院"))
                    {
                        dr["INVOICESTATE"] = 2;
                    }
                }
                // EndEdit commits the state on row 0 before the loop reads INVOICESTATE from each
                // row.
                dr.EndEdit();


                // The branch depends on each Added row's INVOICESTATE as it stands after the row-0
                // update. Row 0 reaches the state-0 branch only when both account checks fail and
                // the caller supplied 0.
                foreach (DataRow drInvoice in invoiceUseDetailData.Tables[0].Rows)
                {
                    if (drInvoice.RowState == DataRowState.Added)
                    {
                        int InvoiceNo = 0;
                        // A serial is drawn for every Added row before the state is tested, so
                        // every branch writes one.
                        string serialNoInvoiceUse = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "InvoiceUseDetail");
                        if (System.Convert.ToInt32(drInvoice["INVOICESTATE"]) == 0)
                        {
                            drInvoice.BeginEdit();
                            drInvoice["ID"] = serialNoInvoiceUse;
                            // In state 0 a new invoice number from MaxOrder.GetMaxInvoiceID is
                            // stored in CURRENTINVOICE, and the detail accounts linked to row 0's
                            // old invoice are then passed to SetOverType.
                            drInvoice["CURRENTINVOICE"] = EntityDAO.His.Clinic.MaxOrder.GetMaxInvoiceID(dataAccess, drInvoice["OPERATORID"].ToString(), drInvoice["INVOICETYPE"].ToString(), false, ref InvoiceNo);
                            drInvoice["OPERATEDATE"] = System.DateTime.Now;
                            drInvoice.EndEdit();

                            //作废发票，标记DetailAccount为新发票
                            EntityDAO.His.Clinic.DetailAccountDAO detailAccountDAO = new EntityDAO.His.Clinic.DetailAccountDAO(dataAccess);
                            detailAccountDAO.SetOverType(invoiceUseDetailData.Tables[0].Rows[0]["OLDINVOICE"].ToString());
                        }
                        else if (System.Convert.ToInt32(drInvoice["INVOICESTATE"]) == 1)
                        {
                            drInvoice.BeginEdit();
                            drInvoice["ID"] = serialNoInvoiceUse;
                            drInvoice["OPERATEDATE"] = System.DateTime.Now;
                            // In state 1 the freshly obtained invoice number replaces OLDINVOICE
                            // rather than filling CURRENTINVOICE.
                            drInvoice["OLDINVOICE"] = EntityDAO.His.Clinic.MaxOrder.GetMaxInvoiceID(dataAccess, drInvoice["OPERATORID"].ToString(), drInvoice["INVOICETYPE"].ToString(), false, ref InvoiceNo);
                            drInvoice.EndEdit();
                        }
                        else 
                        {
                            // Any other state, including the 2 or 3 set on row 0 above, only
                            // receives the new ID and the current time.
                            drInvoice.BeginEdit();
                            drInvoice["ID"] = serialNoInvoiceUse;
                            drInvoice["OPERATEDATE"] = System.DateTime.Now;
                            drInvoice.EndEdit();
                        }
                    }
                }
                EntityDAO.His.Common.InvoiceUseDetailDAO invoiceDAO = new EntityDAO.His.Common.InvoiceUseDetailDAO(dataAccess);
                // All rows in the DataSet go to the DAO in one call, inside the same transaction.
                invoiceDAO.insertEntity(invoiceUseDetailData);

                trans.Commit();
                #endregion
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
        /// 获取结帐时间
        /// </summary>
        /// <param name="settleType"></param>
        private DateTime GetSettleTime(string settleType)
        {
            // The settle time is today's date formatted "yyyy-MM-dd", a space, and the configured
            // time text. For example, a configured value of "17:30" gives today at 17:30.
            DateTime dt;

            // Only the exact string "住院" selects the inpatient key; any other argument falls
            // through to the outpatient key "门诊结帐时间". Convert.ToDateTime parses the joined text
            // with the current culture, so the configured value must be a time it can read.
            if (settleType == "住院")
                dt = Convert.ToDateTime(System.DateTime.Today.ToString("yyyy-MM-dd") + " " + Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院结帐时间"].DefaultValue);
            else
                dt = Convert.ToDateTime(System.DateTime.Today.ToString("yyyy-MM-dd") + " " + Sylatro.Framework.Common.SystemInfo.SystemConfigs["门诊结帐时间"].DefaultValue);

            return dt;

        }

        /// <summary>
        /// 按照条件查询住院清单的费用情况
        /// </summary>
        /// <returns></returns>
        public DataSet getChargeDetailByLeechdom(string inhosID,int currentMark,string inhosRebateID)
        {
            // A read-only pass-through; the stay identifier, mark and rebate identifier go to the
            // DAO unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.getChargeDetailByLeechdom(inhosID, currentMark, inhosRebateID);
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
        /// 供中期结帐界面调用
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetMidAccountChargeDataByInHosID(string InHosID)
        {
            // A read-only pass-through for the mid-stay settlement screen, keyed only by stay
            // identifier.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.GetMidAccountChargeDataByInHosID(InHosID);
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
        /// 出院登记的左侧树
        /// </summary>
        /// <param name="dsInHos"></param>
        /// <param name="dsOffice"></param>
        public void GetTreeDs(out DataSet dsInHos, out DataSet dsOffice)
        {
            // Both out DataSets are filled by the DAO in a single call on one connection. If the
            // DAO throws, the exception is wrapped and neither value reaches the caller.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                dao.GetTreeDs(out dsInHos, out dsOffice);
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
        /// 获取住院登记需要的数据，调用两个DA方法
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="dsCharge"></param>
        /// <param name="dsLeechdom"></param>
        public void GetLeaveHosChargeByInHosID(string InHosID, int CurrentInHosMark, out DataSet dsCharge, out DataSet dsLeechdom)
        {
            // Two DAOs share one open connection but no transaction, so the charge list and the
            // drug list are two separate reads.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(data);
                EntityDAO.His.Inpatient.LeaveHosLeechdomRecordDAO ecipeDAO = new EntityDAO.His.Inpatient.LeaveHosLeechdomRecordDAO(data);
                // The charges are read before the drug records, and both use the same stay
                // identifier and mark.
                dsCharge = dao.GetLeaveHosChargeByInHosID(InHosID, CurrentInHosMark);
                dsLeechdom = ecipeDAO.FindLeaveHosLeechdomByInHosID(InHosID, CurrentInHosMark);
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
        /// //出院登记查询结帐前的清单
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetChargeDataByInHosID(string InHosID, int CurrentInHosMark)
        {
            // A read-only pass-through to the pre-settlement charge list for one stay and mark.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.GetChargeDataByInHosID(InHosID, CurrentInHosMark);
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
        /// 住院登记提交事务处理入口
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="dsCharge"></param>
        /// <param name="dsLeechdomRecord"></param>
        /// <param name="OperatorID"></param>
        public void postLeaveHosRefundInfo(string InHosID, int CurrentInHosMark, DataSet dsCharge, DataSet dsLeechdomRecord,
            string OperatorID)
        {
            // The trimmed config value "何时减库存" chooses when stock is returned. "1" runs the
            // restock right after the charge reversal; "2" runs it after the dispensing records
            // are reversed; any other value runs neither restock block.
            string currentStockMark = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            // The transaction is only created here; Begin is called later, after all in-memory
            // rows are built, so the reads made before that point run outside it.
            SingleTransaction trans = new SingleTransaction(data);
            try
            {
                //DAO方法
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO _leaveHosChargeDetailDAO = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(data);
                //DataSet类
                EntityData.His.Inpatient.LeaveHosChargeDetailData addLeaveHosChargeDetailData = new EntityData.His.Inpatient.LeaveHosChargeDetailData();
                EntityData.His.Inpatient.LeaveHosLeechdomRecordData addLeaveHosEcipeRecordData = new EntityData.His.Inpatient.LeaveHosLeechdomRecordData();

                EntityDAO.His.Inpatient.LeaveHosLeechdomRecordDAO _leaveHosEcipeRecordDAO = new EntityDAO.His.Inpatient.LeaveHosLeechdomRecordDAO(data);
                EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO _leaveHosStockChargeDetailDAO = new EntityDAO.His.Inpatient.LeaveHosLeechdomDetailDAO(data);

                EntityDAO.His.Storeroom.CountDrugstoreProxy _CountDrugstoreDAO = null;
                EntityDAO.His.Storeroom.ListDrugStorageProxy _ListDrugStorageDAO = null;
                EntityDAO.His.Common.OfficeDAO _OfficeDAO = null;
                // Each of the three variables is null just above, so all three proxies are always
                // constructed on this connection.
                if (_CountDrugstoreDAO == null)
                    _CountDrugstoreDAO = new EntityDAO.His.Storeroom.CountDrugstoreProxy(data);
                if (_ListDrugStorageDAO == null)
                    _ListDrugStorageDAO = new EntityDAO.His.Storeroom.ListDrugStorageProxy(data);
                if (_OfficeDAO == null)
                    _OfficeDAO = new EntityDAO.His.Common.OfficeDAO(data);



                // The running total adds each modified row's MONEY as the caller supplied it,
                // before negation, and is later passed to updateInHosCharge.
                double refundMoney = 0;
                
                //获取系统时间
                DateTime dtkfxtTime = System.DateTime.Now;
                //原始费用登记数据为新增数据                   	                               
                foreach (DataRow dr in dsCharge.Tables[0].Rows)
                {
                    // Only rows the caller modified are reversed; Added, Unchanged and Deleted
                    // rows are ignored. For example, a modified row with MONEY 30 and AMOUNT 2
                    // yields a new row with MONEY -30, AMOUNT -2 and CANCELMARK 2, and adds 30 to
                    // refundMoney.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        DataRow drnew = addLeaveHosChargeDetailData.Tables[0].NewRow();

                        // Each source column's Caption is used as the target column name, so the
                        // new data class needs a column with every caption the caller's table has.
                        foreach (DataColumn col in dsCharge.Tables[0].Columns)
                        {
                            switch (col.Caption)
                            {
                                case "CANCELMARK":
                                    {
                                        //取消标记 1  已退费
                                        drnew[col.Caption] = 2;
                                    } break;

                                case "MONEY":
                                    {
                                        //DA方法从前台获取的是负数
                                        drnew[col.Caption] = -1 * Convert.ToDouble(dr[col.Caption]);
                                    } break;

                                case "AMOUNT":
                                    {
                                        //DA方法从前台获取的是负数
                                        drnew[col.Caption] = -1 * Convert.ToDouble(dr[col.Caption]);
                                    } break;

                                case "OPERATEDATE":
                                    {
                                        drnew[col.Caption] = dtkfxtTime;
                                    } break;

                                case "OCCURDATE":
                                    {
                                        drnew[col.Caption] = dtkfxtTime;
                                    } break;

                                case "OPERATORID":
                                    {
                                        drnew[col.Caption] = OperatorID;
                                    } break;

                                default:
                                    {
                                        drnew[col.Caption] = dr[col.Caption];
                                    } break;
                            }
                        }
                        // The caller's positive MONEY is added before the negated copy is stored,
                        // so refundMoney ends up as the positive sum of the refunded amounts.
                        refundMoney += Convert.ToDouble(dr["MONEY"]);
                        addLeaveHosChargeDetailData.Tables[0].Rows.Add(drnew);
                    }
                }
                //构建中药数据，用于确定入库情况
                EntityData.His.Inpatient.LeaveHosLeechdomDetailData _LeaveHosEcipeDetailData = null;
                // These three sets stay null when no drug records are supplied, and the null
                // checks in both restock blocks then skip the stock return.
                EntityData.His.Inpatient.LeaveHosLeechdomDetailData _LeaveHosEcipeDetailData_Original = null;
                EntityData.His.Inpatient.LeaveHosLeechdomDetailData _LeaveHosEcipeDetailData_New = null;
                if (dsLeechdomRecord != null)
                {
                    _LeaveHosEcipeDetailData = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();
                    _LeaveHosEcipeDetailData_Original = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();
                    _LeaveHosEcipeDetailData_New = new EntityData.His.Inpatient.LeaveHosLeechdomDetailData();

                    #region 将新的发药费新增到新的Eciperecord中
                    // Each modified drug record produces a negated record row. Stock detail rows
                    // are collected only when that record's SENDLEECHDOMMARK is "1" or the config
                    // value is "1".
                    foreach (DataRow dr in dsLeechdomRecord.Tables[0].Rows)
                    {
                        if (dr.RowState == DataRowState.Modified)
                        {
                            if (dr["SENDLEECHDOMMARK"].ToString().Trim() == "1" || currentStockMark == "1")
                            {
                                // Detail rows are fetched by stay, mark and DETAILACCOUNTID, and
                                // the fetched set replaces the variable on every pass.
                                _LeaveHosEcipeDetailData = (EntityData.His.Inpatient.LeaveHosLeechdomDetailData)_leaveHosStockChargeDetailDAO.FindEcipeDetail(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]), dr["DETAILACCOUNTID"].ToString());
                                if (_LeaveHosEcipeDetailData.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow drDetail in _LeaveHosEcipeDetailData.Tables[0].Rows)
                                    {
                                        ArrayList keyDetailValue = new ArrayList(5);
                                        keyDetailValue.Add(drDetail["INHOSID"]);
                                        keyDetailValue.Add(drDetail["DETAILACCOUNTID"]);
                                        keyDetailValue.Add(drDetail["LEECHDOMNO"]);
                                        keyDetailValue.Add(drDetail["LEECHDOMBATCH"]);
                                        keyDetailValue.Add(drDetail["LEECHDOMSTATE"]);
                                        // Find looks up the five values in the order added, which
                                        // relies on the table having a matching primary key;
                                        // DataRowCollection.Find throws when the table has none.
                                        // Rows already collected through another record are
                                        // skipped, so each detail row is copied only once.
                                        if (_LeaveHosEcipeDetailData_New.Tables[0].Rows.Find(keyDetailValue.ToArray()) == null)
                                        {
                                            DataRow drNew = _LeaveHosEcipeDetailData_New.Tables[0].NewRow();

                                            drNew["AMOUNT"] = drDetail["AMOUNT"];
                                            drNew["BUYPRICE"] = drDetail["BUYPRICE"];
                                            drNew["CURRENTINHOSMARK"] = drDetail["CURRENTINHOSMARK"];
                                            drNew["DETAILACCOUNTID"] = drDetail["DETAILACCOUNTID"];
                                            drNew["INHOSID"] = drDetail["INHOSID"];
                                            drNew["LEECHDOMBATCH"] = drDetail["LEECHDOMBATCH"];
                                            drNew["LEECHDOMNO"] = drDetail["LEECHDOMNO"];
                                            drNew["LEECHDOMSTATE"] = drDetail["LEECHDOMSTATE"];
                                            drNew["MONEY"] = drDetail["MONEY"];
                                            drNew["OPERATEDATE"] = drDetail["OPERATEDATE"];
                                            drNew["RETAILPRICE"] = drDetail["RETAILPRICE"];
                                            drNew["STOREROOMID"] = drDetail["STOREROOMID"];
                                            drNew["WHOLESALEPRICE"] = drDetail["WHOLESALEPRICE"];
                                            _LeaveHosEcipeDetailData_New.Tables[0].Rows.Add(drNew);
                                        }
                                    }
                                }
                            }

                            #region 退药记录数据构建
                            // A reversal record is built for every modified drug record, whether
                            // or not stock details were collected for it.
                            DataRow dr_original = addLeaveHosEcipeRecordData.Tables[0].NewRow();
                            foreach (DataColumn col in dsLeechdomRecord.Tables[0].Columns)
                            {
                                switch (col.Caption)
                                {
                                    // The existing comment gives the meaning of 2; MONEY and
                                    // AMOUNT below are negated just like the charge rows, so a
                                    // record with MONEY 12 yields -12.
                                    case "LEECHDOMSTATE":
                                        {
                                            //处方发药提交实收的时候就是这个值
                                            dr_original[col.Caption] = 2;
                                        } break;

                                    case "MONEY":
                                        {
                                            //DA方法从前台获取的是负数
                                            dr_original[col.Caption] = -1 * Convert.ToDouble(dr[col.Caption]);
                                        } break;

                                    case "AMOUNT":
                                        {
                                            //DA方法从前台获取的是负数
                                            dr_original[col.Caption] = -1 * Convert.ToDouble(dr[col.Caption]);
                                        } break;

                                    case "OPERATEDATE":
                                        {
                                            dr_original[col.Caption] = System.DateTime.Now;
                                        } break;

                                    case "OPERATORID":
                                        {
                                            dr_original[col.Caption] = OperatorID;
                                        } break;

                                    default:
                                        {
                                            dr_original[col.Caption] = dr[col.Caption];
                                        } break;
                                }
                            }
                            // Like the charge copy, this reversal row takes its column names from
                            // the source table's captions.
                            addLeaveHosEcipeRecordData.Tables[0].Rows.Add(dr_original);
                            #endregion
                        }
                    }
                    // AcceptChanges turns the copied detail rows from Added into Unchanged. The
                    // later LEECHDOMSTATE edit then leaves them Modified when they are handed to
                    // updateEntity.
                    _LeaveHosEcipeDetailData_New.AcceptChanges();
                    #endregion
                }
                // From here on every write runs in one transaction. Any exception up to Commit
                // reaches the catch, which calls Rollback before rethrowing.
                trans.Begin();
                // The caller's rows are updated first, and then the negated copies built above are
                // inserted.
                _leaveHosChargeDetailDAO.updateCancelEntity(dsCharge);//原始专案费用明细
                _leaveHosChargeDetailDAO.insertEntity(addLeaveHosChargeDetailData);
                if (currentStockMark == "1")
                {
                    #region 退药以后重加药品
                    // This block runs only when config is "1", drug records were supplied, and at
                    // least one detail row was collected.
                    if (_LeaveHosEcipeDetailData_Original != null && _LeaveHosEcipeDetailData_New != null && _LeaveHosEcipeDetailData_New.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _LeaveHosEcipeDetailData_New.Tables[0].Rows)
                        {
                            dr.BeginEdit();
                            // Each collected detail row is marked 1 and is paired with a new row
                            // in the other set holding negated values and state 2. For example,
                            // AMOUNT 5 and MONEY 12.5 gives a paired row with -5 and -12.5.
                            dr["LEECHDOMSTATE"] = 1;
                            dr.EndEdit();

                            DataRow drDetailNew = _LeaveHosEcipeDetailData_Original.Tables[0].NewRow();

                            drDetailNew["AMOUNT"] = Convert.ToDouble(dr["AMOUNT"]) * -1;
                            drDetailNew["BUYPRICE"] = dr["BUYPRICE"];
                            drDetailNew["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                            drDetailNew["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"];
                            drDetailNew["INHOSID"] = dr["INHOSID"];
                            drDetailNew["LEECHDOMBATCH"] = dr["LEECHDOMBATCH"];
                            drDetailNew["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            drDetailNew["LEECHDOMSTATE"] = 2;
                            drDetailNew["MONEY"] = Convert.ToDouble(dr["MONEY"]) * -1;
                            drDetailNew["OPERATEDATE"] = System.DateTime.Now;
                            drDetailNew["RETAILPRICE"] = dr["RETAILPRICE"];
                            drDetailNew["STOREROOMID"] = dr["STOREROOMID"];
                            drDetailNew["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];

                            _LeaveHosEcipeDetailData_Original.Tables[0].Rows.Add(drDetailNew);
                            //修改库存的现有库存数
                            _ListDrugStorageDAO.UpdateListdrugStorageAmout(dr["STOREROOMID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["LEECHDOMBATCH"].ToString(), Convert.ToInt32(dr["AMOUNT"]));

                            // 修改总账中的现有库存数
                            _CountDrugstoreDAO.UpdateCountStorageAmout(dr["STOREROOMID"].ToString(), dr["LEECHDOMNO"].ToString(), Convert.ToInt32(dr["AMOUNT"]));
                            //退药加回库存日志
                            BusinessRules.His.Pharmacy.InHosSendLeechdomRules inHosSendEcipeRule = new BusinessRules.His.Pharmacy.InHosSendLeechdomRules();
                        }
                        // The state-1 rows are saved as updates, the negated rows as inserts, and
                        // the same state-1 set is then handed to UpdataStorageMidstRefund.
                        _leaveHosStockChargeDetailDAO.updateEntity(_LeaveHosEcipeDetailData_New);
                        _leaveHosStockChargeDetailDAO.insertEntity(_LeaveHosEcipeDetailData_Original);
                        EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO leaveHosChargeDetailDAO = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(data);
                        leaveHosChargeDetailDAO.UpdataStorageMidstRefund(_LeaveHosEcipeDetailData_New);
                    }
                    #endregion
                }
                
                //更新费用明细
                if (dsLeechdomRecord != null)
                {
                    // The caller's drug records are updated and then the negated reversal rows are
                    // inserted, mirroring the order used for the charges.
                    _leaveHosEcipeRecordDAO.updateEntity(dsLeechdomRecord);
                    _leaveHosEcipeRecordDAO.insertEntity(addLeaveHosEcipeRecordData);
                }
                EntityDAO.His.Inpatient.LeaveHosRecordDAO _leaveHosRecordDAO = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(data);
                // refundMoney is the positive sum from the charge loop; it stays 0 when no charge
                // row was modified.
                _leaveHosRecordDAO.updateInHosCharge(InHosID, CurrentInHosMark, refundMoney);
                //当前发药为出库为退药修改
                if (dsLeechdomRecord != null)
                {
                    EntityDAO.His.Pharmacy.LeaveHosSendLeechdomDAO _LeaveHosSendEcipeDAO = new EntityDAO.His.Pharmacy.LeaveHosSendLeechdomDAO(data);
                    EntityData.His.Pharmacy.LeaveHosSendLeechdomData _LeaveHosSendEcipeData = new EntityData.His.Pharmacy.LeaveHosSendLeechdomData();
                    EntityData.His.Pharmacy.LeaveHosSendLeechdomData _LeaveHosSendEcipeData_New = new EntityData.His.Pharmacy.LeaveHosSendLeechdomData();

                    #region 修改发药情况
                    // Each modified charge row is matched to a drug record through
                    // DETAILACCOUNTID, trimmed. Only the first match is used, and dispensing is
                    // reversed only when that record's SENDLEECHDOMMARK is "1".
                    foreach (DataRow drCharge in dsCharge.Tables[0].Rows)
                    {
                        if (drCharge.RowState == DataRowState.Modified)
                        {
                            if (dsLeechdomRecord.Tables[0].Select("DETAILACCOUNTID = '" + drCharge["DETAILACCOUNTID"].ToString().Trim() + "'").Length > 0)
                            {
                                DataRow dr = dsLeechdomRecord.Tables[0].Select("DETAILACCOUNTID = '" + drCharge["DETAILACCOUNTID"].ToString().Trim() + "'")[0];
                                if (dr["SENDLEECHDOMMARK"].ToString().Trim() == "1")
                                {
                                    // Dispensing rows are fetched by the drug record's stay, mark
                                    // and DETAILACCOUNTID.
                                    _LeaveHosSendEcipeData = (EntityData.His.Pharmacy.LeaveHosSendLeechdomData)_LeaveHosSendEcipeDAO.FindSenLeechdomInfo(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]), dr["DETAILACCOUNTID"].ToString());
                                    //发药药品与退药药品一一对应

                                    if (_LeaveHosSendEcipeData.Tables[0].Rows.Count > 0)
                                    {
                                        // This filter skips a stay, mark and account that already
                                        // have reversal rows, so two modified charges sharing one
                                        // DETAILACCOUNTID do not reverse the same dispensing
                                        // twice.
                                        if (_LeaveHosSendEcipeData_New.Tables[0].Select("INHOSID = '" + dr["INHOSID"].ToString().Trim() + "' AND CURRENTINHOSMARK = " + dr["CURRENTINHOSMARK"].ToString().Trim() + " AND DETAILACCOUNTID = '" + dr["DETAILACCOUNTID"].ToString().Trim() + "'").Length <= 0)
                                        {
                                            foreach (DataRow dr_SenEcipe in _LeaveHosSendEcipeData.Tables[0].Rows)
                                            {
                                                dr_SenEcipe.BeginEdit();
                                                // Each fetched dispensing row is set to 1 and gets a
                                                // reversal row with AMOUNT, DOSAGE and MONEY negated
                                                // as decimals, state 2, the current operator and the
                                                // current time.
                                                dr_SenEcipe["LEECHDOMSTATE"] = 1;//已退药
                                                dr_SenEcipe.EndEdit();

                                                DataRow drNew = _LeaveHosSendEcipeData_New.Tables[0].NewRow();

                                                drNew["ID"] = 1;
                                                drNew["AMOUNT"] = -1 * Convert.ToDecimal(dr_SenEcipe["AMOUNT"]);
                                                drNew["BILLOFDOCTORID"] = dr_SenEcipe["BILLOFDOCTORID"].ToString().Trim();
                                                drNew["BILLOFOFFICEID"] = dr_SenEcipe["BILLOFOFFICEID"].ToString().Trim();
                                                drNew["CURRENTINHOSMARK"] = dr_SenEcipe["CURRENTINHOSMARK"];
                                                drNew["DETAILACCOUNTID"] = dr_SenEcipe["DETAILACCOUNTID"].ToString().Trim();
                                                drNew["DOSAGE"] = -1 * Convert.ToDecimal(dr_SenEcipe["DOSAGE"]);
                                                drNew["DOSAGEPHYSICIANID"] = dr_SenEcipe["DOSAGEPHYSICIANID"].ToString().Trim();
                                                drNew["ECIPEOPERATEDATE"] = dr_SenEcipe["ECIPEOPERATEDATE"];
                                                drNew["ECIPEOPERATORID"] = dr_SenEcipe["ECIPEOPERATORID"].ToString().Trim();
                                                drNew["ECIPESTOREROOMID"] = dr_SenEcipe["ECIPESTOREROOMID"].ToString().Trim();
                                                drNew["EXECPHARMACYID"] = dr_SenEcipe["EXECPHARMACYID"].ToString().Trim();
                                                drNew["INHOSID"] = dr_SenEcipe["INHOSID"].ToString().Trim();
                                                drNew["LEAVEHOSLEECHDOM"] = dr_SenEcipe["LEAVEHOSLEECHDOM"];
                                                drNew["LEECHDOMNO"] = dr_SenEcipe["LEECHDOMNO"].ToString().Trim();
                                                drNew["LEECHDOMSTATE"] = 2;
                                                drNew["MONEY"] = -1 * Convert.ToDecimal(dr_SenEcipe["MONEY"]);
                                                drNew["OCCUROFFICEID"] = dr_SenEcipe["OCCUROFFICEID"].ToString().Trim();
                                                drNew["OPERATEDATE"] = System.DateTime.Now;
                                                drNew["OPERATORID"] = OperatorID;
                                                drNew["UNITPRICE"] = dr_SenEcipe["UNITPRICE"];
                                                _LeaveHosSendEcipeData_New.Tables[0].Rows.Add(drNew);
                                            }

                                            // The fetched set holds the rows just set to 1 and is
                                            // saved once per matched account.
                                            _LeaveHosSendEcipeDAO.updateEntity(_LeaveHosSendEcipeData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // All reversal dispensing rows collected across the loop are inserted in a
                    // single call; the set may be empty.
                    _LeaveHosSendEcipeDAO.insertEntity(_LeaveHosSendEcipeData_New);
                    #endregion

                    // The config value "2" delays the stock return until the dispensing records
                    // have been reversed. Here the collected details come only from records whose
                    // SENDLEECHDOMMARK is "1", because the config-"1" alternative in the
                    // collection test cannot hold.
                    if (currentStockMark == "2")
                    {
                        #region 退药以后重加药品
                        // This block repeats the config-"1" restock steps on the same sets. A
                        // given config value reaches at most one of the two blocks.
                        if (_LeaveHosEcipeDetailData_Original != null && _LeaveHosEcipeDetailData_New != null && _LeaveHosEcipeDetailData_New.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in _LeaveHosEcipeDetailData_New.Tables[0].Rows)
                            {
                                dr.BeginEdit();
                                dr["LEECHDOMSTATE"] = 1;
                                dr.EndEdit();

                                DataRow drDetailNew = _LeaveHosEcipeDetailData_Original.Tables[0].NewRow();

                                drDetailNew["AMOUNT"] = Convert.ToDouble(dr["AMOUNT"]) * -1;
                                drDetailNew["BUYPRICE"] = dr["BUYPRICE"];
                                drDetailNew["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                drDetailNew["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"];
                                drDetailNew["INHOSID"] = dr["INHOSID"];
                                drDetailNew["LEECHDOMBATCH"] = dr["LEECHDOMBATCH"];
                                drDetailNew["LEECHDOMNO"] = dr["LEECHDOMNO"];
                                drDetailNew["LEECHDOMSTATE"] = 2;
                                drDetailNew["MONEY"] = Convert.ToDouble(dr["MONEY"]) * -1;
                                drDetailNew["OPERATEDATE"] = System.DateTime.Now;
                                drDetailNew["RETAILPRICE"] = dr["RETAILPRICE"];
                                drDetailNew["STOREROOMID"] = dr["STOREROOMID"];
                                drDetailNew["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];

                                _LeaveHosEcipeDetailData_Original.Tables[0].Rows.Add(drDetailNew);
                                //修改库存的现有库存数
                                _ListDrugStorageDAO.UpdateListdrugStorageAmout(dr["STOREROOMID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["LEECHDOMBATCH"].ToString(), Convert.ToInt32(dr["AMOUNT"]));

                                // 修改总账中的现有库存数
                                _CountDrugstoreDAO.UpdateCountStorageAmout(dr["STOREROOMID"].ToString(), dr["LEECHDOMNO"].ToString(), Convert.ToInt32(dr["AMOUNT"]));
                                //退药加回库存日志
                                BusinessRules.His.Pharmacy.InHosSendLeechdomRules inHosSendEcipeRule = new BusinessRules.His.Pharmacy.InHosSendLeechdomRules();
                            }
                            _leaveHosStockChargeDetailDAO.updateEntity(_LeaveHosEcipeDetailData_New);
                            _leaveHosStockChargeDetailDAO.insertEntity(_LeaveHosEcipeDetailData_Original);
                            EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO leaveHosChargeDetailDAO = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(data);
                            leaveHosChargeDetailDAO.UpdataStorageMidstRefund(_LeaveHosEcipeDetailData_New);
                        }
                        #endregion
                    }
                }
                //插入结帐表和结帐出院表
                EntityDAO.His.Inpatient.AccountBalanceDAO _accountBalanceDAO = new EntityDAO.His.Inpatient.AccountBalanceDAO(data);
                // The settlement rows for this stay and mark are loaded before anything is
                // replaced. Row 0 must exist, because its INVOICEID, dates and totals are used
                // below.
                DataSet dsBalanceTemp = _accountBalanceDAO.FindAccountBalanceInfo(InHosID, CurrentInHosMark);
                
                EntityData.His.Common.InvoiceUseDetailData invoiceDetailData = new EntityData.His.Common.InvoiceUseDetailData();
                // The void row sets ID, type, old invoice, time and operator but not INVOICESTATE.
                // The called overload always sets row 0 to 2 or 3, so this single row takes the
                // plain branch: it gets a serial and the time, and SetOverType is not called.
                DataRow drNewInvoice = invoiceDetailData.Tables[0].NewRow();
                drNewInvoice["ID"] = 0;
                drNewInvoice["INVOICETYPE"] = "出院发票";
                drNewInvoice["OLDINVOICE"] = dsBalanceTemp.Tables[0].Rows[0]["INVOICEID"];
                drNewInvoice["OPERATEDATE"] = System.DateTime.Now;
                drNewInvoice["OPERATORID"] = OperatorID;
                invoiceDetailData.Tables[0].Rows.Add(drNewInvoice);
                // The two-argument overload runs on this connection and inside this transaction,
                // so a failure there also rolls back the refund.
                OutHosInvoiceDepose(invoiceDetailData, data);
                
                //获取患者总费用
                decimal totalConsumeMoney = _leaveHosChargeDetailDAO.GetLeaveHosTotalConsumeMoney(InHosID, CurrentInHosMark);

                DataSet _addLeaveDetailBalanceData_BalanceData = new EntityData.His.Inpatient.BalanceRecordData();
                string balanceIDString = string.Empty;  
              
                // Each old settlement row yields one recalculated row. With cash 1000, cheque 200
                // and total 1500, the difference is -300, so CASHRETURN is 0 and PATCHMONEY is
                // 300; with total 900 the difference is 300, so CASHRETURN is 300 and PATCHMONEY
                // is 0. POSADVANCE is not part of this sum.
                foreach (DataRow dr in dsBalanceTemp.Tables[0].Rows)
                {
                    decimal patchmoneyTemp = Convert.ToDecimal(dr["CASHADVANCE"]) + Convert.ToDecimal(dr["CHEQUEADVANCE"]) - totalConsumeMoney;
                    DataRow drBalance = _addLeaveDetailBalanceData_BalanceData.Tables[0].NewRow();

                    foreach (DataColumn col in dsBalanceTemp.Tables[0].Columns)
                    {
                        switch (col.Caption)
                        {
                            case "BALANCEID":
                                {
                                    // A new BALANCEID is drawn for each settlement row.
                                    // balanceIDString keeps the last one, which is later stamped
                                    // on every balance detail row.
                                    balanceIDString = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxSerialNo(data, "BalanceID");
                                    drBalance[col.Caption] = balanceIDString;
                                }
                                break;

                            case "OPERATETYPE":
                                {
                                    //出院重算
                                    drBalance[col.Caption] = 3;
                                }
                                break;

                            // The new settlement takes the operator's current discharge invoice
                            // number, not the old one that was just voided.
                            case "INVOICEID":
                                {
                                    //获取发票号
                                    drBalance[col.Caption] = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetCurInvoiceNo(data, "出院发票", OperatorID);
                                }
                                break;

                            // Consumption, payment, actual money and personal money are all set to
                            // the same recalculated total.
                            case "TOTALCONSUMEMONEY":
                                {
                                    drBalance[col.Caption] = totalConsumeMoney;
                                } break;

                            case "PAYMENTMONEY":
                                {
                                    drBalance[col.Caption] = totalConsumeMoney;
                                } break;

                            case "INFACTMONEY":
                                {
                                    drBalance[col.Caption] = totalConsumeMoney;
                                } break;

                            case "CASHRETURN":
                                {
                                    if (patchmoneyTemp > 0)
                                    {
                                        drBalance[col.Caption] = patchmoneyTemp;
                                    }
                                    else
                                    {
                                        drBalance[col.Caption] = 0;
                                    }
                                } break;

                            case "CHEQUERETURN":
                                {
                                    drBalance[col.Caption] = 0;
                                } break;

                            case "OPERATEDATE":
                                {
                                    drBalance[col.Caption] = System.DateTime.Now;
                                } break;

                            case "OPERATORID":
                                {
                                    drBalance[col.Caption] = OperatorID;
                                } break;

                            case "PATCHMONEY":
                                {
                                    if (patchmoneyTemp < 0)
                                    {
                                        drBalance[col.Caption] = patchmoneyTemp * -1;
                                    }
                                    else
                                    {
                                        drBalance[col.Caption] = 0;
                                    }
                                } break;

                            case "PERSONALMONEY":
                                {
                                    drBalance[col.Caption] = totalConsumeMoney;
                                } break;

                            default:
                                {
                                    drBalance[col.Caption] = dr[col.Caption];
                                } break;
                        }
                    }
                    _addLeaveDetailBalanceData_BalanceData.Tables[0].Rows.Add(drBalance);
                }                              

                //出院登记信息
                EntityData.His.Inpatient.LeaveHosRecordData _LeaveHosRecordData = new EntityData.His.Inpatient.LeaveHosRecordData();             
                
                // The record key is the stay identifier followed by the mark. The first row's
                // ENTERHOSDATE, LEAVEHOSTRANSACTDATE and LEAVEHOSOPERATORID must be present.
                ArrayList leaveHosRecordKey = new ArrayList();
                leaveHosRecordKey.Add(InHosID);
                leaveHosRecordKey.Add(CurrentInHosMark);
                _LeaveHosRecordData = (EntityData.His.Inpatient.LeaveHosRecordData)_leaveHosRecordDAO.FindByPrimaryKey(leaveHosRecordKey);

                //中期结帐数据
                EntityData.His.Inpatient.BalanceReturnData addBalanceReturnData = new EntityData.His.Inpatient.BalanceReturnData();
                DataRow drAddBALANCERETURN = addBalanceReturnData.Tables[0].NewRow();

                // RETURNID is a new serial and is converted to Int32 further down, so the serial
                // must be numeric text.
                drAddBALANCERETURN["RETURNID"] = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxSerialNo(data, "RETURNID");
                // The return record copies the old settlement figures from row 0 before that row
                // is deleted, so the pre-recalculation values are preserved there.
                drAddBALANCERETURN["INHOSID"] = dsBalanceTemp.Tables[0].Rows[0]["INHOSID"];
                drAddBALANCERETURN["CURRENTINHOSMARK"] = dsBalanceTemp.Tables[0].Rows[0]["CURRENTINHOSMARK"];
                drAddBALANCERETURN["ENTERHOSDATE"] = _LeaveHosRecordData.Tables[0].Rows[0]["ENTERHOSDATE"];
                drAddBALANCERETURN["LEAVEHOSDATE"] = _LeaveHosRecordData.Tables[0].Rows[0]["LEAVEHOSTRANSACTDATE"];
                drAddBALANCERETURN["INHOSDAYS"] = dsBalanceTemp.Tables[0].Rows[0]["INHOSDAYS"];
                drAddBALANCERETURN["BALANCEOPERATORID"] = dsBalanceTemp.Tables[0].Rows[0]["OPERATORID"];
                drAddBALANCERETURN["BALANCETIME"] = dsBalanceTemp.Tables[0].Rows[0]["BALANCEDATE"];
                drAddBALANCERETURN["RETURNOPERATORID"] = OperatorID;
                drAddBALANCERETURN["RETURNTIME"] = dtkfxtTime; 
                drAddBALANCERETURN["RETURNMODE"] = 1;
                drAddBALANCERETURN["INVOICEID"] = dsBalanceTemp.Tables[0].Rows[0]["INVOICEID"];
                drAddBALANCERETURN["TOTALCONSUMEMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["TOTALCONSUMEMONEY"];
                drAddBALANCERETURN["PAYMENTMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["PAYMENTMONEY"];
                drAddBALANCERETURN["INFACTMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["INFACTMONEY"];
                drAddBALANCERETURN["CASHRETURN"] = dsBalanceTemp.Tables[0].Rows[0]["CASHRETURN"];
                drAddBALANCERETURN["CHEQUERETURN"] = dsBalanceTemp.Tables[0].Rows[0]["CHEQUERETURN"];
                drAddBALANCERETURN["CASHADVANCE"] = dsBalanceTemp.Tables[0].Rows[0]["CASHADVANCE"];
                drAddBALANCERETURN["CHEQUEADVANCE"] = dsBalanceTemp.Tables[0].Rows[0]["CHEQUEADVANCE"];
                drAddBALANCERETURN["POSADVANCE"] = dsBalanceTemp.Tables[0].Rows[0]["POSADVANCE"];
                drAddBALANCERETURN["PATCHMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["PATCHMONEY"];
                drAddBALANCERETURN["DISCOUNTPAY"] = dsBalanceTemp.Tables[0].Rows[0]["DISCOUNTPAY"];
                drAddBALANCERETURN["PERSONALMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["PERSONALMONEY"];
                drAddBALANCERETURN["AGREEMENTMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["AGREEMENTMONEY"];               
                drAddBALANCERETURN["OUTHOSARREARAGE"] = dsBalanceTemp.Tables[0].Rows[0]["OUTHOSARREARAGE"];  
                drAddBALANCERETURN["YEARDISCOUNTPAYACCUMULATIVE"] = dsBalanceTemp.Tables[0].Rows[0]["YEARDISCOUNTPAYACCUMULATIVE"];
                drAddBALANCERETURN["YEARDISCOUNTPAYMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["YEARDISCOUNTPAYMONEY"];
                drAddBALANCERETURN["STARTMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["STARTMONEY"]; 
                drAddBALANCERETURN["MEDICAREACCUMULATIVEMONEY"] = dsBalanceTemp.Tables[0].Rows[0]["MEDICAREACCUMULATIVEMONEY"];
                drAddBALANCERETURN["PERSONALACCOUNTPAY"] = dsBalanceTemp.Tables[0].Rows[0]["PERSONALACCOUNTPAY"];
                
                EntityDAO.His.Common.ReckonAccountsTimeDAO _ReckonAccountsTimeDAO = new EntityDAO.His.Common.ReckonAccountsTimeDAO(data);
                // The end time is looked up for the operator who registered the discharge, not for
                // the current operator.
                DateTime _time = _ReckonAccountsTimeDAO.GetEndTime(_LeaveHosRecordData.Tables[0].Rows[0]["LEAVEHOSOPERATORID"].ToString(), "住院");
                int returnDayMarkFlag = 0;
                // A discharge time equal to the end time counts as on or before it and gives 2.
                if (Convert.ToDateTime(_LeaveHosRecordData.Tables[0].Rows[0]["LEAVEHOSTRANSACTDATE"]) <= _time)
                {
                    //续缴
                    returnDayMarkFlag = 2;
                }
                else
                {
                    //退服
                    returnDayMarkFlag = 1;
                }
                drAddBALANCERETURN["RETURNDAYSMARK"] = returnDayMarkFlag;   

                addBalanceReturnData.Tables[0].Rows.Add(drAddBALANCERETURN);


                EntityDAO.His.Inpatient.BalanceReturnDAO _balanceDAO = new EntityDAO.His.Inpatient.BalanceReturnDAO(data);
                _balanceDAO.insertEntity(addBalanceReturnData);
                // The balance details are filed under the new return ID while the old settlement
                // rows still exist; they are deleted only a few steps later.
                _balanceDAO.InsertBalanceDetail(InHosID, CurrentInHosMark, Convert.ToInt32(drAddBALANCERETURN["RETURNID"]));

                //出院登记
                _leaveHosRecordDAO.updateLeaveHosOperator(InHosID, CurrentInHosMark, OperatorID, dtkfxtTime);

                // The old settlement rows are deleted first and the recalculated rows inserted
                // after, all inside the same transaction.
                _accountBalanceDAO.deleteEntity(dsBalanceTemp);
                _accountBalanceDAO.insertEntity(_addLeaveDetailBalanceData_BalanceData);

                #region  将balancedetail费用明细重新插入
                EntityDAO.His.Inpatient.BalanceDetailDAO balanceDetailDAO = new EntityDAO.His.Inpatient.BalanceDetailDAO(data);
                EntityData.His.Inpatient.BalanceDetailData balanceData = new EntityData.His.Inpatient.BalanceDetailData();

                // The details are built before the old detail rows are deleted, and every built
                // row then receives the last BALANCEID generated above.
                balanceData = (EntityData.His.Inpatient.BalanceDetailData)balanceDetailDAO.BuildBalanceDetail(InHosID, CurrentInHosMark);
                //加上结帐号
                foreach (DataRow dr in balanceData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["BALANCEID"] = balanceIDString;
                    dr.EndEdit();
                }
                //插入明细
                balanceDetailDAO.deleteBalanceDetail(InHosID, CurrentInHosMark);
                balanceDetailDAO.insertEntity(balanceData); 
                #endregion

                // Nothing is committed until the invoice void, the return record, the settlement
                // and the balance details have all been written.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 插入发票表，将发票状态设置为作废
        /// </summary>
        /// <param name="invoiceUseDetailData"></param>
        /// <param name="data"></param>
        public void OutHosInvoiceDepose(DataSet invoiceUseDetailData, IDataAccess data)
        {
            // This overload neither opens nor closes a connection and starts no transaction, so
            // its inserts belong to whatever transaction the caller started on data. Its errors
            // are wrapped here and, in postLeaveHosRefundInfo, wrapped again.
            try
            {
                EntityDAO.His.Common.ReckonAccountsDAO _reckonAccountsDAO = new EntityDAO.His.Common.ReckonAccountsDAO(data);
                #region 办理发票补打操作
                DataRow dr = invoiceUseDetailData.Tables[0].Rows[0];
                dr.BeginEdit();
                // Unlike the reprint path, the old invoice number is passed without zero padding,
                // and row 0 always ends with state 2 or 3.
                if (_reckonAccountsDAO.IsReckonAfterInvoiceUsed(dr["OLDINVOICE"].ToString(), dr["OPERATORID"].ToString()))
                {
                    //如果已经结算，则补发票之后就要进行封帐
                    dr["INVOICESTATE"] = 2;
                }
                else
                {
                    dr["INVOICESTATE"] = 3;
                }
                dr.EndEdit();


                // The branches match the single-argument overload. Row 0 can no longer be 0 or 1,
                // so only other Added rows can reach the new-number branches.
                foreach (DataRow drInvoice in invoiceUseDetailData.Tables[0].Rows)
                {
                    if (drInvoice.RowState == DataRowState.Added)
                    {
                        int InvoiceNo = 0;
                        string serialNoInvoiceUse = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "InvoiceUseDetail");
                        if (System.Convert.ToInt32(drInvoice["INVOICESTATE"]) == 0)
                        {
                            drInvoice.BeginEdit();
                            drInvoice["ID"] = serialNoInvoiceUse;
                            drInvoice["CURRENTINVOICE"] = EntityDAO.His.Clinic.MaxOrder.GetMaxInvoiceID(data, drInvoice["OPERATORID"].ToString(), drInvoice["INVOICETYPE"].ToString(), false, ref InvoiceNo);
                            drInvoice["OPERATEDATE"] = System.DateTime.Now;
                            drInvoice.EndEdit();

                            //作废发票，标记DetailAccount为新发票
                            EntityDAO.His.Clinic.DetailAccountDAO detailAccountDAO = new EntityDAO.His.Clinic.DetailAccountDAO(data);
                            detailAccountDAO.SetOverType(invoiceUseDetailData.Tables[0].Rows[0]["OLDINVOICE"].ToString());
                        }
                        else if (System.Convert.ToInt32(drInvoice["INVOICESTATE"]) == 1)
                        {
                            drInvoice.BeginEdit();
                            drInvoice["ID"] = serialNoInvoiceUse;
                            drInvoice["OPERATEDATE"] = System.DateTime.Now;
                            drInvoice["OLDINVOICE"] = EntityDAO.His.Clinic.MaxOrder.GetMaxInvoiceID(data, drInvoice["OPERATORID"].ToString(), drInvoice["INVOICETYPE"].ToString(), false, ref InvoiceNo);
                            drInvoice.EndEdit();
                        }
                        else
                        {
                            drInvoice.BeginEdit();
                            drInvoice["ID"] = serialNoInvoiceUse;
                            drInvoice["OPERATEDATE"] = System.DateTime.Now;
                            drInvoice.EndEdit();
                        }
                    }
                }
                EntityDAO.His.Common.InvoiceUseDetailDAO invoiceDAO = new EntityDAO.His.Common.InvoiceUseDetailDAO(data);
                invoiceDAO.insertEntity(invoiceUseDetailData);
                #endregion
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 用于住院收费项目统计
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryLeaveHosChargeReportItemStatic(DateTime StartTime, DateTime EndTime)
        {
            // The report returns the DAO's result for the time range unchanged; the summary DAO
            // built next to it is never called.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                EntityDAO.His.Common.SummaryInfoDAO summaryDAO = new EntityDAO.His.Common.SummaryInfoDAO(dataAccess);

                DataSet dsReportTemp = dao.QuaryLeaveHosChargeReportItemStatic(StartTime, EndTime);
                return dsReportTemp;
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
        /// 查找费用按时间，发票项式分类
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet QuaryLeaveHosChargeSort(string inHosID)
        {
            // The current admission mark is taken from the first row of the stay lookup, so a stay
            // with no record makes the indexer throw, and the error is wrapped.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                //获取当前住院标记
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                EntityDAO.His.Inpatient.LeaveHosRecordDAO _LeaveHosRecordDAO = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
                EntityData.His.Inpatient.LeaveHosRecordData _LeaveHosRecordData = new EntityData.His.Inpatient.LeaveHosRecordData();
                _LeaveHosRecordData = (EntityData.His.Inpatient.LeaveHosRecordData)_LeaveHosRecordDAO.FindByInHosID(inHosID);

                DataSet ds = dao.QuaryLeaveHosChargeSort(inHosID, Convert.ToInt32(_LeaveHosRecordData.Tables[0].Rows[0]["CURRENTINHOSMARK"]));

                // The pivot table starts with a string date column and one zero-defaulted decimal
                // column per invoice item.
                DataTable dtSort = BuildDataTable(dataAccess);

                // For each charge row the day key is OPERATEDATE formatted "yyyy-MM-dd", and MONEY
                // is placed in the column named after INVOICEITEM, trimmed. An item with no
                // matching column makes the row indexer throw.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {                    
                    //到table中查询是否有该日期的合计
                    if (dtSort.Select("日期 = '" + Convert.ToDateTime(dr["OPERATEDATE"]).ToString("yyyy-MM-dd") + "'").Length <= 0)
                    { 
                        //如果当前没有统计
                        DataRow drNew = dtSort.NewRow();
                        drNew["日期"] = Convert.ToDateTime(dr["OPERATEDATE"]).ToString("yyyy-MM-dd");
                        drNew[dr["INVOICEITEM"].ToString().Trim()] = dr["MONEY"];
                        dtSort.Rows.Add(drNew);
                    }
                    else
                    {
                        // The value is assigned, not added. If two rows share a day and an item,
                        // the cell ends with the later row's MONEY; items absent for a day keep
                        // the default 0.
                        DataRow[] drRowsTemp = dtSort.Select("日期 = '" + Convert.ToDateTime(dr["OPERATEDATE"]).ToString("yyyy-MM-dd") + "'");
                        drRowsTemp[0].BeginEdit();
                        drRowsTemp[0][dr["INVOICEITEM"].ToString().Trim()] = dr["MONEY"];
                        drRowsTemp[0].EndEdit();
                    }
                }

                // The table is attached to a new DataSet so the method can return the DataSet type
                // its callers use.
                DataSet dataSumSort = new DataSet();
                dataSumSort.Tables.Add(dtSort);
                return dataSumSort;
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
        /// Column names come from every row of the invoice item table, trimmed. Two items with the
        /// same trimmed name would make Columns.Add throw a DuplicateNameException.
        /// </summary>
        private DataTable BuildDataTable(IDataAccess data)
        {
            DataTable dtAll = new DataTable("DetailAccount");
            DataColumn col = new DataColumn();

            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "日期";
            dtAll.Columns.Add(col);

            EntityDAO.His.Common.InHosInvoiceDAO _InHosInvoiceDAO = new EntityDAO.His.Common.InHosInvoiceDAO(data);
            DataSet _AllInvoice = _InHosInvoiceDAO.FindAll();

            foreach (DataRow dr in _AllInvoice.Tables[0].Rows)
            {
                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Decimal");
                col.ColumnName = dr["INVOICEITEM"].ToString().Trim();
                // The default of 0 lets the pivot leave untouched items at zero instead of DBNull.
                col.DefaultValue = 0;
                dtAll.Columns.Add(col);
            }
            return dtAll;
        }


        /// <summary>
        /// 根据住院流水好以及住院标记获取结帐费用汇总表
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark)
        {
            // Settlement detail totals are read through the balance detail DAO rather than the
            // charge DAO, filtered by stay and mark.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.BalanceDetailDAO dao = new EntityDAO.His.Inpatient.BalanceDetailDAO(dataAccess);
                return dao.GetBalanceChargeByInHosIDandCurrentInHosMark(InHosID, CurrentInHosMark);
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
        /// 根据住院流水好以及住院标记获取结帐费用汇总表
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID)
        {
            // The overload without a mark passes only the stay identifier; the DAO decides which
            // admission it covers.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.BalanceDetailDAO dao = new EntityDAO.His.Inpatient.BalanceDetailDAO(dataAccess);
                return dao.GetBalanceChargeByInHosIDandCurrentInHosMark(InHosID);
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
        /// 获取出院费用清单
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetLeaveHosChargeByInHosIDandCurrentInHosMark(string InHosID, int CurrentInHosMark)
        {
            // A read-only pass-through for the discharge charge list of one stay and mark.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.GetLeaveHosChargeByInHosIDandCurrentInHosMark(InHosID, CurrentInHosMark);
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
        /// 出院登记页面病人费用清单。
        /// </summary>
        /// <returns></returns>
        public DataSet GetLeaveHosPatientChargeDetail(string InHosID, int CurrentInHosMark)
        {
            // A read-only pass-through for the charge detail shown on the discharge registration
            // page.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.GetLeaveHosPatientChargeDetail(InHosID, CurrentInHosMark);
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
        /// 出院登记页面病人费用账户
        /// </summary>
        /// <returns></returns>
        public DataSet GetLeaveHosPatientChargeAccount(string InHosID, int CurrentInHosMark)
        {
            // A read-only pass-through for the charge account view of the same page.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                return dao.GetLeaveHosPatientChargeAccount(InHosID, CurrentInHosMark);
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
        /// 部门消费统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet PatientChargeRateAccount_Office(DateTime startTime, DateTime endTime)
        {
            // A department consumption report for the time range, returned unchanged from the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO _LeaveHosChargeDetailDAO =
                    new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                DataSet re = _LeaveHosChargeDetailDAO.PatientChargeRateAccount_Office(startTime, endTime);
                return re;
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
        ///  收费员消费统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet PatientChargeRateAccount_Person(DateTime startTime, DateTime endTime)
        {
            // The same DAO method as the per-operator report is used, with the literal "all" as
            // the operator argument.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO _LeaveHosChargeDetailDAO =
                    new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                DataSet re = _LeaveHosChargeDetailDAO.PatientChargeRateAccount_Person(startTime, endTime, "all");
                return re;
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
        /// 个人工作量统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="operatorid"></param>
        /// <returns></returns>
        public DataSet PatientChargeRateAccount_Operator(DateTime startTime, DateTime endTime,string operatorid)
        {
            // This differs from the staff report only in passing the caller's operator identifier
            // instead of "all".
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO _LeaveHosChargeDetailDAO =
                    new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                DataSet re = _LeaveHosChargeDetailDAO.PatientChargeRateAccount_Person(startTime, endTime, operatorid);
                return re;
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
        /// 查询收费明细通过发票号
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet FindChargeDetailByInvoiceID(string invoiceID)
        {
            // A read-only lookup of charge details by invoice number, passed to the DAO unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO _LeaveHosChargeDetailDAO =
                    new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                DataSet re = _LeaveHosChargeDetailDAO.FindChargeDetailByInvoiceID(invoiceID);
                return re;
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
        /// 综合费用账单统计报表
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentInHosMark"></param>
        /// <param name="rebateid"></param>
        /// <returns></returns>
        public DataSet GetLOutOfHospitalReportData(string inhosid, int currentInHosMark, string rebateid)
        {
            // The stay identifier, mark and rebate identifier go unchanged to the DAO, which
            // builds the combined bill report.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO _LeaveHosChargeDetailDAO =
                    new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(dataAccess);
                DataSet re = _LeaveHosChargeDetailDAO.GetLOutOfHospitalReportData(inhosid, currentInHosMark, rebateid);
                return re;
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
