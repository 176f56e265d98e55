/*
 * Dispenses discharge medication and answers related queries for the inpatient pharmacy. Each
 * public method opens its own connection from DataAccessFactory and works through DAOs bound to
 * it. Failures are rethrown as LogonException, and the connection is closed in finally. The two
 * write paths, insertEntity and insertSendLeeEntity, turn discharge records into
 * LeaveHosSendLeechdom summary rows and mark the records as sent. When the "何时减库存" setting equals
 * "2", they also subtract stock and set EXECOFFICEID on the linked charge detail. The remaining
 * methods are read-only query pass-throughs and generators for dispensing list numbers.
 */
using System;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using System.Data;
using Sylatro.LoggingService;
using EntityData.His.Pharmacy;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Storeroom;
using EntityData.His.Inpatient;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// 住院药房数据库（出院带药历史）的数据存取类。
    /// </summary>
    public class LeaveHosSendLeechdomRules
    {
        /// <summary>建立实例</summary>
        public LeaveHosSendLeechdomRules()
		{
			// The logger is created once per instance under the "HisServer" name. Every log.Info
			// call in insertSendLeeEntity and MinusLeaveHosStoreAmount writes through it.
			log = LogService.Createinstance("HisServer");
		} 
        LogService log = null;

        /// <summary>
        /// Reassigned for every drug record in insertEntity when stock is subtracted at once. No
        /// other method reads it, so it carries nothing between calls.
        /// </summary>
        EntityDAO.His.Storeroom.CountDrugstoreProxy CDSProxy;
        /// <summary>
        /// Set at the start of insertSendLeeEntity and read only to build log text, including
        /// inside MinusLeaveHosStoreAmount. Those log lines therefore show the operator of the most
        /// recent insertSendLeeEntity call on this instance.
        /// </summary>
        string strOperatorId;
        /// <summary>
        /// Dispenses each input row, one per patient account keyed by INHOSID and DETAILACCOUNTID,
        /// in its own transaction. Returns 0 when no row failed stock subtraction, 1 when every
        /// input row failed, and -1 when only some did. Rows skipped by IsCanSendLeechdom or
        /// FindEcipeRecord count as neither success nor failure. Example: 3 input rows with 1 stock
        /// failure returns -1.
        /// </summary>
        public int insertEntity(DataSet entityData)
        {
            // Holds the last stock subtraction result for the current account: 1 after the proxy
            // succeeds, 0 after it throws. It is read only when the setting equals "2".
            int rsMinuStore = 0;
            // Counts input rows whose transaction was rolled back for a stock failure. At the end
            // it is compared with the number of input rows.
            int Exceptionflg = 0;
            DateTime date;
            DataSet resultSetLeave2 = new DataSet();
            //出院摆药PROXY
            LeaveHosSendLeechdomData dsLeaveHosSendLeechdom = new LeaveHosSendLeechdomData();
            //出院药品信息表
            LeaveHosLeechdomRecordData leehosrecord = new LeaveHosLeechdomRecordData();
            //药品汇总表（记录一条药品明细汇总到药品总表的记录）。
            DataRow drLeaveHosLeechdomRecord = null;
            // Read once per call. "2" is the only value tested, and it gates both stock
            // subtraction and the charge detail update.
            string MinusStorageAtOnce = SystemInfo.SystemConfigs["何时减库存"].DefaultValue;

            //通过收费来源判断是否需要联动收费项目信息
            int sourceType = (int)entityData.Tables[0].Rows[0]["ISCHANGEPHARMACY"];
           
            //初始化数据库存取类的实例
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
                        //打开连接
            data.Open();
            //出院记录(EcipeRecord)
            LeaveHosLeechdomRecordDAO daoEcieprecord = new LeaveHosLeechdomRecordDAO(data);
            //出院带药历史的数据存取类的实例。
            LeaveHosSendLeechdomDAO daoLeaveHosSendLeechdom = new LeaveHosSendLeechdomDAO(data);
            //开启事务
            SingleTransaction tran = new SingleTransaction(data);
            // All per-row work shares one connection and one SingleTransaction object. The
            // transaction is begun, then committed or rolled back, once per input row.
            try
            {
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    //判断是否已经缴费
                    resultSetLeave2 = daoLeaveHosSendLeechdom.IsCanSendLeechdom(dr["INHOSID"].ToString(), dr["DETAILACCOUNTID"].ToString());
                    // If any row is returned, the account is skipped before a transaction is
                    // started, and it does not count toward Exceptionflg.
                    if (resultSetLeave2.Tables[0].Rows.Count > 0)
                        continue;

                    // The records found here are edited in place below, then written back through
                    // daoEcieprecord.updateEntity.
                    leehosrecord = (LeaveHosLeechdomRecordData)daoEcieprecord.FindEcipeRecord(dr["INHOSID"].ToString().Trim(), dr["DETAILACCOUNTID"].ToString().Trim());
                    // No discharge record exists for this account, so there is nothing to dispense
                    // and no transaction is opened.
                    if (0 == leehosrecord.Tables[0].Rows.Count)
                    {
                        continue;
                    }
                    // Clears the summary rows built for the previous account, so the insert below
                    // writes only this account's rows.
                    dsLeaveHosSendLeechdom.Tables[0].Clear();
                    // One timestamp per account. It becomes OPERATEDATE on every summary row and
                    // is passed to every stock subtraction of that account.
                    date = DateTime.Now;
                    //开启事务
                    tran.Begin();
                    //为出院记录数据集对象赋值。
                    foreach (DataRow drLeaveHosLeechdomRe in leehosrecord.Tables[0].Rows)
                    {
                        // Marks the record as sent and assigns it to the executing pharmacy. If
                        // that record's stock subtraction fails, RejectChanges in the catch below
                        // reverts these edits on it.
                        drLeaveHosLeechdomRe.BeginEdit();
                        //如果是出院带药，记录为已发药
                        drLeaveHosLeechdomRe["SENDLEECHDOMMARK"] = 1;
                        drLeaveHosLeechdomRe["STOREROOMID"] = dr["EXECPHARMACYID"].ToString().Trim();
                        drLeaveHosLeechdomRe.EndEdit();
                        // Each record yields one summary row. The row mixes record fields (drug,
                        // amount, price, doctors, offices) with fields from the input row
                        // (pharmacy, dosage physician, operator, CURRENTINHOSMARK).
                        drLeaveHosLeechdomRecord = dsLeaveHosSendLeechdom.Tables[0].NewRow();
                        drLeaveHosLeechdomRecord["AMOUNT"] = drLeaveHosLeechdomRe["AMOUNT"];
                        drLeaveHosLeechdomRecord["BILLOFDOCTORID"] = drLeaveHosLeechdomRe["BILLOFDOCTORID"].ToString().Trim();
                        drLeaveHosLeechdomRecord["BILLOFOFFICEID"] = drLeaveHosLeechdomRe["BILLOFOFFICEID"].ToString().Trim();
                        drLeaveHosLeechdomRecord["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                        drLeaveHosLeechdomRecord["DETAILACCOUNTID"] = drLeaveHosLeechdomRe["DETAILACCOUNTID"].ToString().Trim();
                        drLeaveHosLeechdomRecord["DOSAGE"] = drLeaveHosLeechdomRe["DOSAGE"];
                        drLeaveHosLeechdomRecord["DOSAGEPHYSICIANID"] = dr["DOSAGEPHYSICIANID"].ToString().Trim();
                        drLeaveHosLeechdomRecord["ECIPEOPERATEDATE"] = drLeaveHosLeechdomRe["OPERATEDATE"];
                        drLeaveHosLeechdomRecord["ECIPEOPERATORID"] = drLeaveHosLeechdomRe["OPERATORID"].ToString().Trim();
                        drLeaveHosLeechdomRecord["EXECPHARMACYID"] = dr["EXECPHARMACYID"].ToString().Trim();
                        // ID is the constant 1 on every summary row, here and in
                        // insertSendLeeEntity.
                        drLeaveHosLeechdomRecord["ID"] = 1;
                        drLeaveHosLeechdomRecord["INHOSID"] = drLeaveHosLeechdomRe["INHOSID"].ToString().Trim();
                        drLeaveHosLeechdomRecord["LEAVEHOSLEECHDOM"] = drLeaveHosLeechdomRe["LEAVEHOSLEECHDOM"];
                        drLeaveHosLeechdomRecord["LEECHDOMNO"] = drLeaveHosLeechdomRe["LEECHDOMNO"].ToString().Trim();
                        // New summary rows start with LEECHDOMSTATE 0, the same starting value
                        // insertSendLeeEntity writes.
                        drLeaveHosLeechdomRecord["LEECHDOMSTATE"] = 0;
                        drLeaveHosLeechdomRecord["MONEY"] = drLeaveHosLeechdomRe["MONEY"];
                        drLeaveHosLeechdomRecord["OCCUROFFICEID"] = drLeaveHosLeechdomRe["OCCUROFFICEID"].ToString().Trim();
                        drLeaveHosLeechdomRecord["OPERATEDATE"] = date;
                        drLeaveHosLeechdomRecord["OPERATORID"] = dr["OPERATORID"].ToString().Trim();
                        drLeaveHosLeechdomRecord["UNITPRICE"] = drLeaveHosLeechdomRe["UNITPRICE"];
                        drLeaveHosLeechdomRecord["ECIPESTOREROOMID"] = drLeaveHosLeechdomRe["STOREROOMID"].ToString().Trim();
                        dsLeaveHosSendLeechdom.Tables[0].Rows.Add(drLeaveHosLeechdomRecord);

                        // Stock is subtracted record by record inside the open transaction. A
                        // failure on a later record can therefore still undo earlier subtractions
                        // for the same account.
                        if (MinusStorageAtOnce == "2")
                        {
                            try
                            {
                                //初始化药品库存表数据存取类的实例。
                                CDSProxy = new CountDrugstoreProxy(data);
                                // Each record gets a new proxy over the shared connection. The
                                // proxy receives the edited record row and the per-account
                                // timestamp.
                                CDSProxy.MinusLeaveHosStore(drLeaveHosLeechdomRe, date);
                                rsMinuStore = 1;
                            }
                            catch
                            {
                                //catch闭合(这里异常是，药房库存不足)
                                rsMinuStore = 0;
                                // Any exception from the proxy is treated as a stock failure. The
                                // failing record's edits are reverted, and break skips the
                                // remaining records of this account.
                                drLeaveHosLeechdomRe.RejectChanges();
                                break;
                            }
                        }
                    }
                    // After a failure, everything written for this account is discarded, including
                    // earlier successful subtractions. The loop then moves on to the next input
                    // row.
                    if ("2" == MinusStorageAtOnce)
                    {
                        if (rsMinuStore == 0)
                        {
                            tran.Rollback();
                            Exceptionflg++;
                            continue;
                        }
                    }

                    // Summary rows are inserted before the records are updated. Both writes, plus
                    // the charge update, take effect together at tran.Commit.
                    daoLeaveHosSendLeechdom.insertEntity(dsLeaveHosSendLeechdom);
                    // GetChanges returns null when no row in the set is modified; in that case the
                    // record update is skipped.
                    if (null != leehosrecord.GetChanges())
                    {
                        daoEcieprecord.updateEntity(leehosrecord);
                    }
                    if ("2" == MinusStorageAtOnce)
                    {
                        // The charge detail is touched only when stock was subtracted at once and
                        // the first input row's ISCHANGEPHARMACY was 1.
                        if (1 == sourceType)
                        {
                            EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(data);
                             DataSet ds = new DataSet();
                             // The key is built in the order INHOSID, CURRENTINHOSMARK,
                             // DETAILACCOUNTID, then the constant 0, all taken from the input row.
                             ArrayList primaryKeyValue = new ArrayList();
                             primaryKeyValue.Add(dr["INHOSID"].ToString().Trim());
                             primaryKeyValue.Add(dr["CURRENTINHOSMARK"].ToString().Trim());
                             primaryKeyValue.Add(dr["DETAILACCOUNTID"].ToString().Trim());
                             primaryKeyValue.Add(0);
                            ds = dao.FindByPrimaryKey(primaryKeyValue);
                            // EXECOFFICEID is set only when exactly one charge row matches. With
                            // zero or several matches, updateEntity still runs, but on the
                            // unedited set.
                            if (1 == ds.Tables[0].Rows.Count)
                            {
                                DataRow dataRow = ds.Tables[0].Rows[0];
                                dataRow.BeginEdit();
                                dataRow["EXECOFFICEID"] = dr["EXECPHARMACYID"].ToString().Trim();
                                dataRow.EndEdit();
                            }
                            dao.updateEntity(ds);
                        }
                    }
                    //提交事务
                    tran.Commit();
                }
                // Example: 4 input rows with 4 stock failures returns 1, and 4 rows with 1 failure
                // returns -1. No failures returns 0, even when every row was skipped.
                if (Exceptionflg > 0)
                {
                    if (Exceptionflg == entityData.Tables[0].Rows.Count)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                    return 0;

            }
            catch (Exception e)
            {
                // Rolls back the account being processed when the exception occurred; accounts
                // committed earlier in the loop stay committed. The original exception is kept as
                // the inner exception of LogonException.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 更新数据集中的所有出院带药历史的记录
        /// </summary>
        /// <param name="entityData">出院带药历史(LeaveHosSendLeechdom)的数据集对象</param>
        public void updateEntity(DataSet entityData)
        {
            //初始化数据库存取类的实例
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            //初始化事务处理类的实例。
            SingleTransaction tran = new SingleTransaction(data);
            //开启事务
            tran.Begin();
            // The whole data set is written in one transaction, so a failure on any row rolls back
            // all of them.
            try
            {
                //初始化出院带药历史的数据存取类的实例
                LeaveHosSendLeechdomDAO dao = new LeaveHosSendLeechdomDAO(data);
                //为出院带药历史的数据存取对象中的属性赋值，并调用数据存取对象方法完成更新操作。
                dao.updateEntity(entityData);
                //提交所有的对数据库的操作。
                tran.Commit();
            }
            catch (Exception e)
            {
                // Undoes every change of this call before the error is rethrown as LogonException.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 根据传入的出院带药历史的数据集对象删除此数据集中所有的出院带药历史。
        /// </summary>
        /// <param name="entityData">出院带药历史(LeaveHosSendLeechdom)的数据集对象</param> 
        public void deleteEntity(DataSet entityData)
        {
            //初始化数据库存取类的实例
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            //初始化事务处理类的实例。
            SingleTransaction tran = new SingleTransaction(data);
            //开启事务
            tran.Begin();
            // Every row of the data set is deleted in a single transaction, so the deletion is
            // all-or-nothing.
            try
            {
                //初始化出院带药历史的数据存取类的实例
                LeaveHosSendLeechdomDAO dao = new LeaveHosSendLeechdomDAO(data);
                //设置需要删除的出院带药历史的数据集，并调用数据存取对象方法将需要删除的信息对象<出院带药历史的数据集对象>保存到
                //数据存取类中。（注意：这里不需要具体的删除对象的值）
                dao.deleteEntity(entityData);
                //提交所有的对数据库的操作。
                tran.Commit();
            }
            catch (Exception e)
            {
                // A failed delete leaves no rows removed, and the cause is kept as the inner
                // exception.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }

        }

        /// <summary>
        /// 从数据库中找出符合条件的出院带药历史的数据集对象。
        /// </summary>
        /// <param name="strKeyValue">主键值（目前是住院号）</param>
        /// <returns>出院带药历史的数据集对象</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {

            // Read-only, so no transaction is used. The connection is closed in finally, even on
            // the path that returns the data set.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            try
            {
                LeaveHosSendLeechdomDAO dao = new LeaveHosSendLeechdomDAO(data);
                DataSet ds = dao.FindByPrimaryKey(strKeyValue);
                return ds;
            }
            catch (Exception e)
            {
                // Any DAO failure is rethrown as LogonException with the original as its inner
                // exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 从数据库中找出符合条件的出院带药历史的数据集对象。
        /// </summary>
        /// <param name="KeyValue">主键集合（住院号和明细账号）</param>
        /// <returns>出院带药历史的数据集对象</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {

            // Same as the object overload, but the key list is handed unchanged to the DAO's
            // ArrayList overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            try
            {
                LeaveHosSendLeechdomDAO dao = new LeaveHosSendLeechdomDAO(data);
                DataSet ds = dao.FindByPrimaryKey(KeyValue);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 出院带药历史插入
        /// </summary>
        /// <param name="dsLeaveHosLeechdomRecord">出院记录（LeaveHosLeechdomRecord）数据集对象</param>
        /// <param name="operateTime">操作时间</param>
        /// <param name="operatorId">操作员ID</param>
        public DataSet insertSendLeeEntity(DataSet dsLeaveHosLeechdomRecord, DateTime operateTime, string operatorId,string officeSendLeeNum)
        {
            // Dispenses all given discharge records in one transaction. On success it writes one
            // summary row per record, updates the records and returns null. On the first stock
            // failure it rolls everything back and returns a new data set holding only the failing
            // record, with MESSAGESTATE set to the non-zero code held in rsMinuStore.
            int rsMinuStore = 0;

            DataRow drLeaveHosLeechdomRecord = null;

            // Declared outside the loop, so after the loop it still refers to the last record.
            // That record's keys build the charge detail lookup below.
            DataRow drLeaveHosLeechdomRe = null;
            strOperatorId = operatorId;
            // The first record. Its SENDLEECHDOMPHARMACYID becomes the charge row's EXECOFFICEID,
            // and its DETAILACCOUNTID appears in the closing log line. An empty table throws
            // IndexOutOfRangeException here, outside the try, so it is not wrapped.
            DataRow dataRow = dsLeaveHosLeechdomRecord.Tables[0].Rows[0];

            // Log lines carry numbered steps with a millisecond part, so consecutive entries show
            // how long each step of the dispensing took.
            log.Info("×××出院开始发药：出院1 操作员ID:" + strOperatorId + ",明细帐号：" + dsLeaveHosLeechdomRecord.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString() + ",开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);

            // Only "2" is tested. It enables stock subtraction, change records and the charge
            // detail update.
            string MinusStorageAtOnce = SystemInfo.SystemConfigs["何时减库存"].DefaultValue;

            log.Info("出院2 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
            //出院摆药PROXY
            LeaveHosSendLeechdomData dsLeaveHosSendLeechdom = new LeaveHosSendLeechdomData();
            //药品汇总表（记录一条药品明细汇总到药品总表的记录）。
            LeaveHosLeechdomRecordData dsLeaveHosLeechdomRecordData = new LeaveHosLeechdomRecordData();
            //初始化数据库存取类的实例
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            //初始化出院摆药的数据存取类的实例。
            LeaveHosSendLeechdomDAO daoLeaveHosSendLeechdom = new LeaveHosSendLeechdomDAO(data);
            //出院记录(EcipeRecord)
            LeaveHosLeechdomRecordDAO daoEcieprecord = new LeaveHosLeechdomRecordDAO(data);
            //开启事务
            SingleTransaction tran = new SingleTransaction(data);
            //通过收费来源判断是否需要联动收费项目信息
            int sourceType = System.Convert.ToInt32(dsLeaveHosLeechdomRecord.Tables[0].Rows[0]["ISCHANGEPHARMACY"]);
            try
            {
                log.Info("出院3 操作员ID:" + strOperatorId + "进入循环，开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                //开启事务
                tran.Begin();
                int i = 0;
                for (; i < dsLeaveHosLeechdomRecord.Tables[0].Rows.Count; i++)
                {

                    drLeaveHosLeechdomRe = dsLeaveHosLeechdomRecord.Tables[0].Rows[i];
                    // Marks each record as sent. These edits are part of the changes later passed
                    // to updateEntityChangeLeechdom.
                    drLeaveHosLeechdomRe.BeginEdit();
                    //如果是出院带药，记录为已发药
                    drLeaveHosLeechdomRe["SENDLEECHDOMMARK"] = 1;
                    drLeaveHosLeechdomRe.EndEdit();

                    drLeaveHosLeechdomRecord = dsLeaveHosSendLeechdom.Tables[0].NewRow();
                    drLeaveHosLeechdomRecord["ID"] = 1;
                    // AMOUNT and DOSAGE are copied as trimmed strings. The DataRow converts them
                    // to the column type on assignment and throws if the text does not fit that
                    // type.
                    drLeaveHosLeechdomRecord["AMOUNT"] = drLeaveHosLeechdomRe["AMOUNT"].ToString().Trim();
                    drLeaveHosLeechdomRecord["BILLOFDOCTORID"] = drLeaveHosLeechdomRe["BILLOFDOCTORID"].ToString().Trim();
                    drLeaveHosLeechdomRecord["BILLOFOFFICEID"] = drLeaveHosLeechdomRe["BILLOFOFFICEID"].ToString().Trim();
                    drLeaveHosLeechdomRecord["CURRENTINHOSMARK"] = drLeaveHosLeechdomRe["CURRENTINHOSMARK"];
                    drLeaveHosLeechdomRecord["DETAILACCOUNTID"] = drLeaveHosLeechdomRe["DETAILACCOUNTID"].ToString().Trim();
                    drLeaveHosLeechdomRecord["DOSAGE"] = drLeaveHosLeechdomRe["DOSAGE"].ToString().Trim();
                    drLeaveHosLeechdomRecord["DOSAGEPHYSICIANID"] = drLeaveHosLeechdomRe["DOSAGEPHYSICIAN"].ToString();
                    drLeaveHosLeechdomRecord["ECIPEOPERATEDATE"] = drLeaveHosLeechdomRe["OPERATEDATE"];
                    drLeaveHosLeechdomRecord["ECIPEOPERATORID"] = drLeaveHosLeechdomRe["OPERATORID"].ToString().Trim();
                    // Copied before STOREROOMID is overwritten at the end of this loop body, so it
                    // keeps the record's earlier storeroom.
                    drLeaveHosLeechdomRecord["ECIPESTOREROOMID"] = drLeaveHosLeechdomRe["STOREROOMID"].ToString().Trim();
                    // The pharmacy comes from each record's own SENDLEECHDOMPHARMACYID, not from a
                    // separate input row as in insertEntity.
                    drLeaveHosLeechdomRecord["EXECPHARMACYID"] = drLeaveHosLeechdomRe["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                    drLeaveHosLeechdomRecord["INHOSID"] = drLeaveHosLeechdomRe["INHOSID"].ToString().Trim();
                    drLeaveHosLeechdomRecord["LEAVEHOSLEECHDOM"] = drLeaveHosLeechdomRe["LEAVEHOSLEECHDOM"];
                    drLeaveHosLeechdomRecord["LEECHDOMSTATE"] = 0;
                    drLeaveHosLeechdomRecord["OCCUROFFICEID"] = drLeaveHosLeechdomRe["OCCUROFFICEID"].ToString().Trim();
                    drLeaveHosLeechdomRecord["OPERATEDATE"] = operateTime;
                    drLeaveHosLeechdomRecord["OPERATORID"] = operatorId;
                    drLeaveHosLeechdomRecord["LEECHSOURCETYPE"] = drLeaveHosLeechdomRe["LEECHSOURCETYPE"].ToString();
                    drLeaveHosLeechdomRecord["EXECTYPE"] = drLeaveHosLeechdomRe["EXECTYPE"].ToString();
                    // Every summary row of this call carries the same officeSendLeeNum, which
                    // groups them under one dispensing list number.
                    drLeaveHosLeechdomRecord["OFFICESENDLEENUM"] = officeSendLeeNum;
                    // ISCHANGELEECHDOMSTATE decides drug and price. 0 keeps LEECHDOMNO, UNITPRICE
                    // and MONEY, while 1 takes CHANGELEECHDOMNO, CHANGEUNITPRICE and CHANGEMONEY.
                    // Any other value leaves those three summary columns unset. Example: state 1
                    // with CHANGEMONEY 24.50 records 24.50 as MONEY.
                    if (0 == Convert.ToInt32(drLeaveHosLeechdomRe["ISCHANGELEECHDOMSTATE"]))
                    {
                        drLeaveHosLeechdomRecord["LEECHDOMNO"] = drLeaveHosLeechdomRe["LEECHDOMNO"].ToString().Trim();
                        drLeaveHosLeechdomRecord["UNITPRICE"] = drLeaveHosLeechdomRe["UNITPRICE"];
                        drLeaveHosLeechdomRecord["MONEY"] = drLeaveHosLeechdomRe["MONEY"];
                    }
                    else if (1 == Convert.ToInt32(drLeaveHosLeechdomRe["ISCHANGELEECHDOMSTATE"]))
                    {
                        drLeaveHosLeechdomRecord["LEECHDOMNO"] = drLeaveHosLeechdomRe["CHANGELEECHDOMNO"].ToString().Trim();
                        drLeaveHosLeechdomRecord["UNITPRICE"] = drLeaveHosLeechdomRe["CHANGEUNITPRICE"];
                        drLeaveHosLeechdomRecord["MONEY"] = drLeaveHosLeechdomRe["CHANGEMONEY"];
                    }
                    dsLeaveHosSendLeechdom.Tables[0].Rows.Add(drLeaveHosLeechdomRecord);
                    log.Info("出院4 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);

                    // Stock is checked and subtracted per record, all on the shared connection and
                    // transaction.
                    if (MinusStorageAtOnce == "2")
                    {
                        //检查库存并减库存
                        rsMinuStore = MinusLeaveHosStoreAmount(drLeaveHosLeechdomRe, data, operateTime, operatorId);
                        log.Info("出院11 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                        // Any non-zero code aborts the call: the transaction rolls back and the
                        // failing record is returned. Records already processed keep their
                        // in-memory SENDLEECHDOMMARK edits in the caller's data set.
                        if (0 != rsMinuStore)
                        {
                            //汇总数据库减库存失败
                            //事物回滚
                            tran.Rollback();
                            // MESSAGESTATE is written on the caller's row after the rollback.
                            // ImportRow then copies that row, including the new value, into the
                            // returned set.
                            drLeaveHosLeechdomRe["MESSAGESTATE"] = rsMinuStore;
                            dsLeaveHosLeechdomRecordData.Tables[0].ImportRow(drLeaveHosLeechdomRe);
                            return dsLeaveHosLeechdomRecordData;
                        }
                        // A change record is written only after stock subtraction for the
                        // substitute drug has succeeded.
                        if (1 == Convert.ToInt32(drLeaveHosLeechdomRe["ISCHANGELEECHDOMSTATE"]))
                        {
                            InsertLeeChangeRecordData(drLeaveHosLeechdomRe, operateTime, operatorId, data);
                            log.Info("出院12 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                        }
                    }
                    // Overwritten after ECIPESTOREROOMID was copied, so the record update stores
                    // the dispensing pharmacy as the record's storeroom.
                    drLeaveHosLeechdomRe["STOREROOMID"] = drLeaveHosLeechdomRe["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                }
                log.Info("出院13 操作员ID:" + strOperatorId + "跳出循环，开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                //汇总表增加汇总结果
                daoLeaveHosSendLeechdom.insertEntity(dsLeaveHosSendLeechdom);
                log.Info("出院14 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                // Only modified rows are sent. AcceptChanges then clears the row states, so the
                // caller's data set shows no pending changes afterwards.
                daoEcieprecord.updateEntityChangeLeechdom(dsLeaveHosLeechdomRecord.GetChanges());
                log.Info("出院15 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                dsLeaveHosLeechdomRecord.AcceptChanges();
                //修改联动主表，添加执行科室
                if ("2" == MinusStorageAtOnce)
                {
                    // The key uses the last record's INHOSID, CURRENTINHOSMARK and
                    // DETAILACCOUNTID, followed by the constant 0, so one charge detail lookup is
                    // made per call.
                    if (1 == sourceType)
                    {
                        EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO dao = new EntityDAO.His.Inpatient.LeaveHosChargeDetailDAO(data);
                        DataSet dataSet = new DataSet();
                        ArrayList primaryKeyValue = new ArrayList();
                        primaryKeyValue.Add(drLeaveHosLeechdomRe["INHOSID"].ToString().Trim());
                        primaryKeyValue.Add(drLeaveHosLeechdomRe["CURRENTINHOSMARK"].ToString().Trim());
                        primaryKeyValue.Add(drLeaveHosLeechdomRe["DETAILACCOUNTID"].ToString().Trim());
                        primaryKeyValue.Add(0);
                        log.Info("出院16 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                        dataSet = dao.FindByPrimaryKey(primaryKeyValue);
                        // EXECOFFICEID comes from the first record's pharmacy. If the lookup does
                        // not return exactly one row, the set is saved unedited.
                        if (1 == dataSet.Tables[0].Rows.Count)
                        {
                            DataRow chargeDetailRow = dataSet.Tables[0].Rows[0];
                            chargeDetailRow.BeginEdit();
                            chargeDetailRow["EXECOFFICEID"] = dataRow["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                            chargeDetailRow.EndEdit();
                        }
                        log.Info("出院17 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                        dao.updateEntity(dataSet);
                        log.Info("出院18 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                    }
                }
                log.Info("×××出院完成发药：住院19 操作员ID:" + strOperatorId + ",明细帐号：" + dataRow["DETAILACCOUNTID"].ToString() + ",开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                //提交所有的对数据库的操作。
                tran.Commit();
                // null signals success, and a stock failure returns the one-row set instead, so
                // callers distinguish the two outcomes by testing for null.
                return null;
            }
            catch (Exception e)
            {
                // Any exception, including one wrapped by MinusLeaveHosStoreAmount, undoes all
                // records of the call and surfaces as LogonException.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                //关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 出院或出院带药时更新药嵌批次总帐信息(商品入库，药品批次减库存)
        /// </summary>
        /// <param name="drLeaveHosLeechdomRecord">药品发药汇总表的一行</param>
        /// <param name="data">数据存取对象</param>
        /// <param name="operateTime">操作时间</param>
        /// <param name="operatorId">操作员ID</param>
        /// <returns>返回大于或等于0：表示成功，其它表示失败</returns>
        public int MinusLeaveHosStoreAmount(DataRow drLeaveHosLeechdomRecord, IDataAccess data, DateTime operateTime, string operatorId)
        {
            // Subtracts one record's stock on the caller's connection and transaction, opening
            // nothing itself. The steps are batch-level subtraction through ListDrugStorageDAO,
            // dispensing detail rows, the storeroom ledger, then RefundProfitLossSendLee. It
            // returns execMark when that is non-zero, otherwise UpdateStorageAmout's result.
            // insertSendLeeEntity treats any non-zero return as failure.
            int flg;//数据库操作标识
            // Keeps its initial value when ISCHANGELEECHDOMSTATE is neither 0 nor 1.
            string leeid = string.Empty;
            int execstate = 0;
            // Stock is taken from the dispensing pharmacy, not from the record's STOREROOMID.
            string storeroomid = drLeaveHosLeechdomRecord["SENDLEECHDOMPHARMACYID"].ToString().Trim();
            // For a numeric column, Convert.ToInt32 rounds a fractional AMOUNT to the nearest
            // integer with halves to even, so 2.5 becomes 2. The ledger change below is the
            // negation of this value.
            int leechdomnumber = Convert.ToInt32(drLeaveHosLeechdomRecord["AMOUNT"]);
            int execMark = 0;

            try
            {
                // Same 0/1 switch as in insertSendLeeEntity: with 1, the substitute drug's stock
                // is reduced.
                flg = Convert.ToInt32(drLeaveHosLeechdomRecord["ISCHANGELEECHDOMSTATE"]);
                if (0 == flg)
                {
                    leeid = drLeaveHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
                }
                else if (1 == flg)
                {
                    leeid = drLeaveHosLeechdomRecord["CHANGELEECHDOMNO"].ToString().Trim();
                }
                log.Info("5 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                //库存数据表插入数据
                ListDrugStorageDAO objListDrugStorage = new ListDrugStorageDAO(data);
                //更新药品库存
                DataSet resultSet = objListDrugStorage.MinusLeaveHosListStoreAmount(drLeaveHosLeechdomRecord, operateTime, out execMark);
                log.Info("6 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);

                #region 根据库存情况，执行码判断
                // A non-zero mark returns before any detail or ledger write, and the caller is
                // left to roll back.
                if (0 != execMark)
                {
                    return execMark;
                }
                #endregion

                //出院发药明细表插入
                LeaveHosLeechdomDetailDAO objLeaveHosLeechdomDetailDAO = new LeaveHosLeechdomDetailDAO(data);
                objLeaveHosLeechdomDetailDAO.insertEntity(resultSet);
                log.Info("7 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                //修改药品批次总帐表数据（这里更新成功，必须不能失败）
                CountDrugstoreDAO objCS = new CountDrugstoreDAO(data);
                // Adjusts by the negated amount. Example: AMOUNT 5 changes the ledger for leeid in
                // this pharmacy by -5.
                execstate = objCS.UpdateStorageAmout(storeroomid, leeid, leechdomnumber * (-1));
                log.Info("8 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                BusinessRules.His.Storeroom.AdjustPriceRules rules = new BusinessRules.His.Storeroom.AdjustPriceRules();
                // Runs on the same data access object, so a failure here throws, and the caller's
                // catch rolls back the whole dispensing.
                rules.RefundProfitLossSendLee(data, operatorId, operateTime, storeroomid, resultSet, "", "出院发药");
                log.Info("10 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);
                return execstate;
            }
            catch (Exception e)
            {
                // Exceptions are wrapped rather than turned into return codes, so callers reach
                // their catch block, not their non-zero check.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 在出院发药的时候修改药品，产生药品更换记录
        /// </summary>
        /// <param name="dsLeaveHosLeechdomRecord">药品汇总表的一行</param>
        /// <param name="operateTime">操作时间</param>
        /// <param name="operatorId">操作员ID</param>
        /// <param name="data">数据库存取的实例</param>
        private void InsertLeeChangeRecordData(DataRow dsLeaveHosLeechdomRecord, DateTime operateTime, string operatorId, IDataAccess data)
        {
            // Writes one substitution record per changed drug on the caller's connection, with no
            // transaction of its own. It is called only after stock subtraction succeeds.
            DataRow drLeaveLeechdomChangeRecord = null;
            LeaveLeechdomChangeRecordDAO daoLeaveLeechdomChangeRecord = new LeaveLeechdomChangeRecordDAO(data);
            LeaveLeechdomChangeRecordData dsLeaveLeechdomChangeRecord = new LeaveLeechdomChangeRecordData();
            drLeaveLeechdomChangeRecord = dsLeaveLeechdomChangeRecord.Tables[0].NewRow();
            drLeaveLeechdomChangeRecord["INHOSID"] = dsLeaveHosLeechdomRecord["INHOSID"].ToString();
            drLeaveLeechdomChangeRecord["DETAILACCOUNTID"] = dsLeaveHosLeechdomRecord["DETAILACCOUNTID"].ToString();
            drLeaveLeechdomChangeRecord["OLDLEECHDOMNO"] = dsLeaveHosLeechdomRecord["LEECHDOMNO"].ToString();
            drLeaveLeechdomChangeRecord["NEWLEECHDOMNO"] = dsLeaveHosLeechdomRecord["CHANGELEECHDOMNO"].ToString();
            drLeaveLeechdomChangeRecord["OPERATEDATE"] = operateTime;
            drLeaveLeechdomChangeRecord["OPERATORID"] = operatorId;
            // Balance is original money minus substitute money. MONEY 30.00 with CHANGEMONEY 24.50
            // gives 5.50, and a dearer substitute gives a negative value. Convert.ToDecimal throws
            // if either column holds DBNull.
            drLeaveLeechdomChangeRecord["BALANCEMONEY"] = Convert.ToDecimal(dsLeaveHosLeechdomRecord["MONEY"]) - Convert.ToDecimal(dsLeaveHosLeechdomRecord["CHANGEMONEY"]);
            dsLeaveLeechdomChangeRecord.Tables[0].Rows.Add(drLeaveLeechdomChangeRecord);
            daoLeaveLeechdomChangeRecord.insertEntity(dsLeaveLeechdomChangeRecord);
        }

        /// <summary>
        /// 得到出院发药报表数据
        /// </summary>
        /// <param name="inHosId">住院流水号</param>
        /// <param name="detailAccountId">明细账号</param>
        /// <returns>出院发药报表数据</returns>
        public DataSet GetReportData(string inHosId, string detailAccountId)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            // Read-only pass-through. Open runs before the try, so an exception from Open is
            // thrown as is, not wrapped.
            try
            {
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.GetReportData(inHosId, detailAccountId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on every path, including the return from inside the try.
                data.Close();
            }
        }

        /// <summary>
        /// 得到出院发药单信息（按科室）
        /// </summary>
        /// <param name="sendLeeTime">发药时间</param>
        /// <param name="officeId">发药科室</param>
        /// <param name="pharmacyId">药房</param>
        /// <param name="state">状态</param>
        /// <returns>出院发药单信息（按科室）</returns>
        public DataSet GetOfficeSendLeechdomInfo(DateTime sendLeeTime, string officeId, string pharmacyId, int state)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            // Same open, query and close pattern; the DAO's data set is returned unchanged and
            // state is passed through as given.
            try
            {
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.GetOfficeSendLeechdomInfo(sendLeeTime, officeId, pharmacyId, state);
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
        /// 查询出院药品发药信息
        /// </summary>
        /// <param name="InHosID">住院流水号</param>
        /// <param name="DetailID">明细账号</param>
        /// <returns>处方主表的信息</returns>
        public DataSet QuerySendLeechdomData(string InHosID, string DetailID)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            // Same pattern; both identifiers go to the DAO untrimmed.
            try
            {
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.QuerySendLeechdomData(InHosID, DetailID);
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
        /// 得到出院科室发药单信息
        /// </summary>
        /// <param name="sendDate">发药时间</param>
        /// <param name="pharmacyId">药房</param>
        /// <returns>出院科室发药单信息</returns>
        public DataSet FindOfficeSendLeeInfo(DateTime sendDate, string pharmacyId)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            // Same pattern, querying by dispensing date and pharmacy.
            try
            {
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.FindOfficeSendLeeInfo(sendDate, pharmacyId);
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
        /// 得到出院科室发药单信息
        /// </summary>
        /// <param name="officeSendLeeNum">出院科室汇总药单号</param>
        /// <returns>出院科室发药单信息</returns>
        public DataSet FindOfficeSendLeeInfo(string officeSendLeeNum)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            // Same pattern, querying by the list number that insertSendLeeEntity stores in
            // OFFICESENDLEENUM.
            try
            {
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.FindOfficeSendLeeInfo(officeSendLeeNum);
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
        /// 生成出院科室汇总药单号
        /// </summary>
        /// <returns>出院科室汇总药单号</returns>
        public string FindLeaveHosOfficeSendLeeNum()
        {
            // Builds a list number from the PharmacyMaxID counter: 1234 becomes "00001234", then
            // "KS00001234". PadLeft never truncates, so a counter of nine or more digits gives a
            // longer number. No connection is opened here.
            try
            {
                //生成新的出院科室汇总药单号
                int endSendLeeMaxNum = PharmacyMaxID.GetLeaveHosOfficeSendLeeNum();
                string endSendLeeNum = endSendLeeMaxNum.ToString();
                //补足8位（左侧填0）
                endSendLeeNum = endSendLeeNum.PadLeft(8, '0');
                //连接处方前缀
                endSendLeeNum = "KS" + endSendLeeNum;
                return endSendLeeNum;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 生成出院住院流水汇总药单号
        /// </summary>
        /// <returns>出院住院流水号</returns>
        public string FindLeaveHosInHosIdSendLeeNum()
        {
            // Uses the same counter call as FindLeaveHosOfficeSendLeeNum but with the prefix "ZY",
            // so 57 gives "ZY00000057".
            try
            {
                //生成新的出院住院流水号
                int endInHosIdSendLeeMaxNum = PharmacyMaxID.GetLeaveHosOfficeSendLeeNum();
                string endSendLeeNum = endInHosIdSendLeeMaxNum.ToString();
                //补足8位（左侧填0）
                endSendLeeNum = endSendLeeNum.PadLeft(8, '0');
                //连接处方前缀
                endSendLeeNum = "ZY" + endSendLeeNum;
                return endSendLeeNum;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 生成明细账号汇总药单号
        /// </summary>
        /// <returns>明细账号汇总药单号</returns>
        public string FindLeaveHosDetailIdSendLeeNum()
        {
            // Same counter call with the prefix "MX", so 57 gives "MX00000057".
            try
            {
                //生成新的明细账号汇总药单号
                int endDetailSendLeeMaxNum = PharmacyMaxID.GetLeaveHosOfficeSendLeeNum();
                string endSendLeeNum = endDetailSendLeeMaxNum.ToString();
                //补足8位（左侧填0）
                endSendLeeNum = endSendLeeNum.PadLeft(8, '0');
                //连接处方前缀
                endSendLeeNum = "MX" + endSendLeeNum;
                return endSendLeeNum;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 出院科室发药单发药率统计
        /// </summary>
        /// <param name="startTime">发药开始时间</param>
        /// <param name="endTime">发药结束时间</param>
        /// <param name="leechdomClass">药品类型</param>
        /// <returns>出院科室发药单发药率统计</returns>
        public DataSet FindOfficeLeechdomUsePercent(string startTime, string endTime, string leechdomClass)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            // Same pattern; the time range and class are passed to the DAO as strings, without
            // parsing here.
            try
            {
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.FindOfficeLeechdomUsePercent(startTime, endTime, leechdomClass);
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
        /// 发药单明细查询
        /// </summary>
        /// <param name="LeechdomNo">药品通用编码</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Pharmacyid">药房ID</param>
        /// <returns>包含所有科室发药单明细信息的数据集</returns>
        public DataSet FindAllSendLeeDetailInfo(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //打开连接
            data.Open();
            // Same pattern; all four filters are handed to the DAO as strings, unchecked.
            try
            {
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.FindAllSendLeeDetailInfo(LeechdomNo, StartTime, EndTime, Pharmacyid);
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
        /// 查询起药时间大于二点小于五点的相关处方
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="operatorId"></param>
        /// <returns></returns>
        public DataSet FindEnd5SendLeechdomInfo(string pharmacyId, string operatorId)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Open is inside the try here, so a failing Open is wrapped as LogonException, and
            // Close still runs in finally.
            try
            {
                //打开连接
                data.Open();
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.FindEnd5SendLeechdomInfo(pharmacyId, operatorId);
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
        /// 出院药品汇总信息查询
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="statType"></param>
        /// <param name="pharmacyID"></param>
        /// <param name="officeID"></param>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string statType, string pharmacyID, string officeID, string doctorID)
        {
            //初始化数据存取层对象
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // As in FindEnd5SendLeechdomInfo, Open is inside the try. All six filters are passed
            // to the DAO unchanged.
            try
            {
                //打开连接
                data.Open();
                //初始化数据存取类dao对象
                LeaveHosSendLeechdomDAO leaveHosSendLeechdomDao = new LeaveHosSendLeechdomDAO(data);
                //通过数据存取类dao对象，得到数据集并返回
                return leaveHosSendLeechdomDao.FindSendSelfLeechdomSum(startTime, endTime, statType, pharmacyID, officeID, doctorID);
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
    }
}
