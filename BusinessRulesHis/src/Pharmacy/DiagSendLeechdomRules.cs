using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;

using BusinessRules.His.Storeroom;
using EntityDAO.His.Clinic;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Storeroom;
using EntityData.His.Clinic;
using EntityData.His.Pharmacy;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// 功能说明: 门诊发药业务处理层
    /// </summary>
    public class DiagSendLeechdomRules
    {
        #region ...成员变量

        /// <summary>
        /// Created in the constructor and shared by every call on this instance. The dispense and
        /// stock helpers write numbered, millisecond-stamped progress lines to it; the query
        /// wrappers and insertEntity log nothing.
        /// </summary>
        private Sylatro.LoggingService.LogService log;
        private DateTime beginTime;

        #endregion

        public DiagSendLeechdomRules()
        {
            // Every dispensing step is logged through this "HisServer" logger.
            log = Sylatro.LoggingService.LogService.Createinstance("HisServer");
        }

        //为一般的门诊处方药发药
        #region 单一交易的操作方法

        //发药新增方法
        /// <summary>
        /// 功能说明：门诊药房发药新增方法
        /// </summary>
        public int insertEntity(DataSet entityData)
        {
            // Here it holds each new send number from PharmacyMaxID.getMaxDiagID, fetched inside
            // the loop on the same connection, and that number becomes the row's ID. It is never
            // returned: the method only returns 0 or 1, or throws.
            int messageState = 0;
            DateTime operateTime = new DateTime();

            DataSet dsTemp = new DataSet();
            // Starts with an empty send table. One row per prescription row is appended in the
            // loop, and the whole set goes to the DAO in a single insert after the loop.
            DiagSendLeechdomData diagSendLeechdomData = new DiagSendLeechdomData();
            EcipeMedicineData ecipeMedicineData = new EcipeMedicineData();
            EcipeDetailData ecipeDetailData = new EcipeDetailData();
            //获取何时减库存
            string reduceStockStyle =
                SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
            DataRow theRowToDimissDocumentCustomed = null;
            //根据 "换药材发药后是否需要打开「药品发退药/物资领退」制表" 来确定 制表状态

            int iIsChangePharmacy = (int)entityData.Tables[0].Rows[0]["ISCHANGEPHARMACY"];
            // One connection feeds every DAO here. The send insert, the prescription update and
            // the optional account update therefore all run under the transaction begun on it, and
            // they commit or roll back together.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
            EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(dataAccess);
            EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(dataAccess);

            // Begin is called only after the duplicate check. The early return of 1 therefore
            // leaves nothing to roll back, and the finally block still closes the connection on
            // that path.
            SingleTransaction trans = new SingleTransaction(dataAccess);

            #region 填写诊断发药需要的表结构，若有 "门诊药材" 发药, 需要填写药材发药需要的表结构

            {
                try
                {
                    //检查一下是不是已经手工发过药？
                    dsTemp = diagSendLeechdomDAO.QuerySendLeechdomByDetailID(entityData.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString());
                    // Only the first input row's DETAILACCOUNTID is checked, so the whole input
                    // stands for one account. Any send record already found for it stops the call
                    // before anything is written.
                    if (dsTemp.Tables[0].Rows.Count > 0)
                    {
                        return 1; //通知界面已经手工发过药了
                    }
                    //记录发药信息
                    //门诊药品处方明细表
                    ecipeMedicineData
                        = (EcipeMedicineData)ecipeMedicineDAO.FindEcipeMedicineBy(entityData.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim());
                    // Taken once, so every send row written by this call carries the same dispense
                    // time.
                    operateTime = DateTime.Now;

                    // The transaction begins after the prescription rows were read outside it. The
                    // number lookups, inserts and updates that follow are all inside it.
                    trans.Begin();
                    // Walks the prescription rows read from the database for the account, not the
                    // caller's rows. The input supplies only the pharmacy, dosage physician,
                    // operator and account, all from its first row. If no prescription rows are
                    // found, the insert runs on an empty set, the prescription update is skipped
                    // and the call still returns 0.
                    foreach (DataRow theRowToDimissMedicine in ecipeMedicineData.Tables[0].Rows)
                    {

                        // The two edits leave the row Modified. GetChanges picks that state up
                        // after the loop to decide whether the prescription update runs.
                        theRowToDimissMedicine.BeginEdit();
                        //已发标志
                        theRowToDimissMedicine["SENDLEECHDOMMARK"] = 1;
                        //药房ID
                        theRowToDimissMedicine["STOREROOMID"]
                            = entityData.Tables[0].Rows[0]["EXECPHARMACYID"].ToString().Trim();
                        //循环编辑处方表信息
                        theRowToDimissMedicine.EndEdit();

                        //门诊发药信息
                        //调用存储过程，取发药单号

                        messageState = PharmacyMaxID.getMaxDiagID(dataAccess);

                        // NewRow only gives the send table's schema. The row joins the table when
                        // Rows.Add runs at the end of this loop body, after EndEdit.
                        theRowToDimissDocumentCustomed = diagSendLeechdomData.Tables[0].NewRow();
                        theRowToDimissDocumentCustomed.BeginEdit();
                        //发药单号
                        theRowToDimissDocumentCustomed["ID"]
                            = messageState;
                        theRowToDimissDocumentCustomed["AMOUNT"]
                            = theRowToDimissMedicine["AMOUNT"];
                        //开药医生ID
                        theRowToDimissDocumentCustomed["CLINICDOCTORID"]
                            = theRowToDimissMedicine["DOCTORID"].ToString().Trim();
                        //明细帐号
                        theRowToDimissDocumentCustomed["DETAILACCOUNTID"]
                            = entityData.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim();
                        //挂号ID
                        theRowToDimissDocumentCustomed["DIAGNOSEID"]
                            = theRowToDimissMedicine["DIAGNOSEID"].ToString().Trim();
                        theRowToDimissDocumentCustomed["DOSAGE"]
                            = theRowToDimissMedicine["DOSAGE"];
                        //服药医生ID
                        theRowToDimissDocumentCustomed["DOSAGEPHYSICIANID"]
                            = entityData.Tables[0].Rows[0]["DOSAGEPHYSICIANID"].ToString().Trim();
                        //开药时间
                        theRowToDimissDocumentCustomed["ECIPEOPERATEDATE"]
                            = theRowToDimissMedicine["OPERATEDATE"].ToString().Trim(); ;
                        //开药操作员ID
                        theRowToDimissDocumentCustomed["ECIPEOPERATORID"]
                            = theRowToDimissMedicine["OPERATORID"].ToString().Trim();
                        //开药药房ID
                        theRowToDimissDocumentCustomed["ECIPESTOREROOMID"]
                            = theRowToDimissMedicine["STOREROOMID"].ToString().Trim();
                        //交药药房ID
                        theRowToDimissDocumentCustomed["EXECPHARMACYID"]
                            = entityData.Tables[0].Rows[0]["EXECPHARMACYID"].ToString().Trim();
                        //处方编号
                        theRowToDimissDocumentCustomed["LEECHDOMNO"]
                            = theRowToDimissMedicine["LEECHDOMNO"].ToString().Trim();
                        //处方状态
                        theRowToDimissDocumentCustomed["LEECHDOMSTATE"]
                            = 0;
                        //发药时间
                        theRowToDimissDocumentCustomed["OPERATEDATE"]
                            = operateTime;
                        //发药人操作员ID
                        theRowToDimissDocumentCustomed["OPERATORID"]
                            = entityData.Tables[0].Rows[0]["OPERATORID"].ToString().Trim();
                        //挂号部门
                        theRowToDimissDocumentCustomed["REGISTEROFFICEID"]
                            = theRowToDimissMedicine["REGISTEROFFICEID"].ToString().Trim();
                        //摘要
                        theRowToDimissDocumentCustomed["SUMMARY"]
                            = theRowToDimissMedicine["SUMMARY"].ToString().Trim();
                        theRowToDimissDocumentCustomed["TOTALMONEY"]
                            = theRowToDimissMedicine["TOTALMONEY"];
                        theRowToDimissDocumentCustomed["UNITPRICE"]
                            = theRowToDimissMedicine["UNITPRICE"];

                        theRowToDimissDocumentCustomed.EndEdit();
                        diagSendLeechdomData.Tables[0].Rows.Add(theRowToDimissDocumentCustomed);
                    }

                    //记录发药信息
                    //调用存储过程，写门诊发药信息
                    diagSendLeechdomDAO.insertEntity(diagSendLeechdomData);
                    //门诊处方药明细表
                    if (null != ecipeMedicineData.GetChanges())
                    {
                        // GetChanges returns null when no prescription row was edited, for example
                        // when the account had none. The update is then skipped, while the send
                        // insert just before has already been called.
                        ecipeMedicineDAO.updateEcipeEntity(ecipeMedicineData);
                    }

                    #region 根据 "换药材发药后是否需要打开「药品发退药/物资领退」制表" 来确定 制表状态

                    // The office is moved only when stock is reduced at dispense time and the
                    // pharmacy was switched, and only for a single account row.
                    if ("2" == reduceStockStyle
                        && 1 == iIsChangePharmacy)
                    {
                        // Looks up the account with the same DETAILACCOUNTID and a second argument
                        // of 0, on the shared connection, so the executing-office change commits
                        // or rolls back with the dispense.
                        DetailAccountDAO detailAccountDAO
                            = new DetailAccountDAO(dataAccess);
                        DataSet dsTemp2 = new DataSet();
                        dsTemp2 = detailAccountDAO.FindDetailAccountInfo(entityData.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim(), 0);
                        if (1 == dsTemp2.Tables[0].Rows.Count)
                        {
                            DataRow theRowToChangeExecOfficeFlag = dsTemp2.Tables[0].Rows[0];
                            theRowToChangeExecOfficeFlag.BeginEdit();
                            theRowToChangeExecOfficeFlag["ExecOfficeID"] = entityData.Tables[0].Rows[0]["EXECPHARMACYID"].ToString().Trim();
                            theRowToChangeExecOfficeFlag.EndEdit();
                        }
                        detailAccountDAO.updateEntity(dsTemp2);
                    }
                    #endregion
                    // A throw from any DAO call before this point lands in the catch. The catch
                    // rolls back the send rows, the prescription flags and the account change
                    // together.
                    trans.Commit();

                    // Return code 0 means the rows were dispensed, 1 means they had already been
                    // dispensed.
                    return 0;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    // Failures are rethrown as LogonException after rollback. That is the
                    // exception type callers of this class receive.
                    throw new LogonException(ex.Message, ex);
                }
                finally
                {
                    // Runs on every exit: the early return of 1, the return of 0 and the rethrow.
                    dataAccess.Close();
                }
            }
            #endregion
        }

        /// <summary>
        /// Saves the given send records in their own transaction. The changes in the DataSet decide
        /// what is written.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Each call opens its own connection and transaction, so this save never joins a
            // dispense or return already in progress. Begin runs before the try, so a failure to
            // begin reaches the caller unwrapped.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                diagSendLeechdomDAO.updateEntity(entityData);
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
        /// Deletes the given send records in one transaction. Any failure rolls back all of them.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Same pattern as updateEntity: its own connection, Begin before the try, and a
            // rollback plus LogonException on any DAO failure.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                diagSendLeechdomDAO.deleteEntity(entityData);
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
        /// A plain read with no transaction. One connection is opened for the lookup and closed in
        /// finally, whether the DAO returns or throws.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                return diagSendLeechdomDAO.FindByPrimaryKey(strKeyValue);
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
        /// Overload for several key values. The ArrayList goes to the DAO's list overload
        /// unchanged, so the order and meaning of its entries follow that DAO.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                return diagSendLeechdomDAO.FindByPrimaryKey(KeyValue);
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
        #endregion

        #region 多交易，需要做事务管理的方法
        /// <summary>
        /// 新增门诊发药记录
        /// </summary>
        /// <param name="dsClinicLeechdomRecord">门诊发药记录信息集</param>
        /// <param name="operateTime">药房的操作时间</param>
        /// <param name="operatorId">药房操作员</param>
        /// <returns>发药失败时返回出错的处方记录，成功时返回 null</returns>
        public DataSet insertSendLeeEntity(DataSet dsClinicLeechdomRecord, DateTime operateTime, string operatorId)
        {
            #region
            // Entry, the steps in between and the end are logged with millisecond times, so slow
            // stages of one dispense can be timed from the log.
            log.Info("×××门诊开始发药：门诊1 操作员ID:" + operatorId + ",明细帐号：" + dsClinicLeechdomRecord.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString() + ",开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
            // Status from MinusClinicStoreAmount for the current row. Any non-zero value ends the
            // call with a rollback, and the failing row is returned.
            int a = 0;
            DataSet dsMedicineList = new DataSet();
            // Collects one send row per input row. Nothing reaches the database until the single
            // insert after the loop, so a failure inside the loop leaves no send rows behind.
            DiagSendLeechdomData diagSendLeechdomData = new DiagSendLeechdomData();
            // Stays empty on success. On a stock failure it receives a copy of the failing row and
            // becomes the value returned.
            EcipeMedicineData ecipeMedicineData = new EcipeMedicineData();
            EcipeDetailData ecipeDetailData = new EcipeDetailData();
            //获取减库存的时机
            string reduceStockStyle = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
            //门诊医材减库存方式
            string clinicMaterialStyle = SystemInfo.SystemConfigs["门诊医材减库存方式"].DefaultValue;
            // 包药标记			
            string dosageState = SystemInfo.SystemConfigs["是否启用预摆药"].DefaultValue;

            DataRow theRowToDimissDocumentCustomed = null;

            //根据 "换药材发药后是否需要打开「药品发退药/物资领退」制表" 来确定 制表状态
            int iIsChangePharmacy = (int)dsClinicLeechdomRecord.Tables[0].Rows[0]["ISCHANGEPHARMACY"];
            #endregion

            #region
            // One connection serves this method, MinusClinicStoreAmount, InsertLeeChangeRecordData
            // and the pre-packing delete. All of them therefore commit or roll back with the
            // transaction begun below.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
            EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(dataAccess);
            EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(dataAccess);

            SingleTransaction trans = new SingleTransaction(dataAccess);
            string sDetailAccountID = string.Empty;

            #region 填写诊断发药需要的表结构，若有 "门诊药材" 发药, 需要填写药材发药需要的表结构
            try
            {
                #region 记录发药信息
                // beginTime is a field, so concurrent calls on one instance overwrite each other's
                // value.
                beginTime = DateTime.Now;

                log.Info("门诊2 操作员ID:" + operatorId + "进入循环，开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                // Begins before any row is processed. The per-row stock deductions, change records
                // and pre-packing deletes issued inside the loop all fall under it, as do the send
                // insert and the prescription update after it.
                trans.Begin();
                // Unlike insertEntity, this walks the caller's rows directly. SENDLEECHDOMMARK,
                // STOREROOMID and, on failure, MESSAGESTATE are set on the caller's DataSet, and
                // the prescription changes saved later come from that same set.
                foreach (DataRow theRowToDimissMedicine in dsClinicLeechdomRecord.Tables[0].Rows)
                {
                    theRowToDimissMedicine.BeginEdit();
                    //已发标志
                    theRowToDimissMedicine["SENDLEECHDOMMARK"] = 1;

                    //门诊发药信息
                    theRowToDimissDocumentCustomed = diagSendLeechdomData.Tables[0].NewRow();
                    //发药单号
                    theRowToDimissDocumentCustomed["ID"] = 1;
                    //数量
                    theRowToDimissDocumentCustomed["AMOUNT"] = theRowToDimissMedicine["AMOUNT"];
                    //开药医生ID 
                    theRowToDimissDocumentCustomed["CLINICDOCTORID"] = theRowToDimissMedicine["DOCTORID"].ToString().Trim();
                    //明细帐号ID
                    theRowToDimissDocumentCustomed["DETAILACCOUNTID"] = theRowToDimissMedicine["DETAILACCOUNTID"].ToString().Trim();
                    //挂号ID
                    theRowToDimissDocumentCustomed["DIAGNOSEID"] = theRowToDimissMedicine["DIAGNOSEID"].ToString().Trim();
                    //剂量数
                    theRowToDimissDocumentCustomed["DOSAGE"] = theRowToDimissMedicine["DOSAGE"];
                    //配药医师
                    theRowToDimissDocumentCustomed["DOSAGEPHYSICIANID"] = theRowToDimissMedicine["DOSAGEPHYSICIAN"].ToString();
                    // 配药时间
                    theRowToDimissDocumentCustomed["DOSAGETIME"] = theRowToDimissMedicine["DOSAGETIME"].ToString(); ;
                    //开药时间
                    theRowToDimissDocumentCustomed["ECIPEOPERATEDATE"] = theRowToDimissMedicine["OPERATEDATE"].ToString().Trim(); ;
                    //开药操作员ID
                    theRowToDimissDocumentCustomed["ECIPEOPERATORID"] = theRowToDimissMedicine["OPERATORID"].ToString().Trim();
                    //开药药房
                    theRowToDimissDocumentCustomed["ECIPESTOREROOMID"] = theRowToDimissMedicine["STOREROOMID"].ToString().Trim();
                    //交药药房ID
                    theRowToDimissDocumentCustomed["EXECPHARMACYID"] = theRowToDimissMedicine["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                    //处方状态
                    theRowToDimissDocumentCustomed["LEECHDOMSTATE"] = 0;
                    //发药时间
                    theRowToDimissDocumentCustomed["OPERATEDATE"] = operateTime;
                    //发药操作员ID
                    theRowToDimissDocumentCustomed["OPERATORID"] = operatorId;
                    //挂号部ID
                    theRowToDimissDocumentCustomed["REGISTEROFFICEID"] = theRowToDimissMedicine["REGISTEROFFICEID"].ToString().Trim();
                    //摘要
                    theRowToDimissDocumentCustomed["SUMMARY"] = theRowToDimissMedicine["ECIPENUM"].ToString().Trim();
                    //如果按正常的发药记录
                    theRowToDimissDocumentCustomed["SERIALNO"] = theRowToDimissMedicine["SERIALNO"];
                    // ISCHANGELEECHDOMSTATE chooses between the prescribed drug (0) and the
                    // substitute (1). Any other value leaves drug number, price and total empty on
                    // the send row.
                    if (0 == Convert.ToInt32(theRowToDimissMedicine["ISCHANGELEECHDOMSTATE"]))
                    {
                        //处方编号
                        theRowToDimissDocumentCustomed["LEECHDOMNO"] = theRowToDimissMedicine["LEECHDOMNO"].ToString().Trim();
                        theRowToDimissDocumentCustomed["UNITPRICE"] = theRowToDimissMedicine["UNITPRICE"];
                        theRowToDimissDocumentCustomed["TOTALMONEY"] = theRowToDimissMedicine["TOTALMONEY"];
                    }//如果替药发药
                    else if (1 == Convert.ToInt32(theRowToDimissMedicine["ISCHANGELEECHDOMSTATE"]))
                    {
                        //处方编号
                        theRowToDimissDocumentCustomed["LEECHDOMNO"] = theRowToDimissMedicine["CHANGELEECHDOMNO"].ToString().Trim();
                        theRowToDimissDocumentCustomed["UNITPRICE"] = theRowToDimissMedicine["CHANGEUNITPRICE"];
                        theRowToDimissDocumentCustomed["TOTALMONEY"] = theRowToDimissMedicine["CHANGEMONEY"];
                    }
                    // The send row is added before stock is deducted, so after a stock failure it
                    // is still in diagSendLeechdomData. The early return abandons that set without
                    // inserting it.
                    diagSendLeechdomData.Tables[0].Rows.Add(theRowToDimissDocumentCustomed);

                    log.Info("门诊3 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                    #region 若为医材，检查系统是否做了「发药时减库存」的配置
                    //若「处方摘要」为 “医材” 的，按门诊医材减库存方式判断；否则按「发药时减库存」的配置判断
                    string strSummary = theRowToDimissMedicine["SUMMARY"].ToString();
                    bool blIsNeedMinus = false;
                    // Ordinary drugs are deducted only when stock is reduced at dispense time
                    // (setting "2"). Under other settings the deduction happens elsewhere or not
                    // at all.
                    if (strSummary != "医材")
                    {
                        // reduceStockStyle was trimmed when read, so padding in the stored setting
                        // does not affect this test. clinicMaterialStyle and dosageState are
                        // compared without trimming.
                        if ("2" == reduceStockStyle)
                            blIsNeedMinus = true;
                    }
                    else
                    {
                        // Materials are deducted here only when the material setting is none of
                        // "1", "2" or "3".
                        if ("1" != clinicMaterialStyle && "2" != clinicMaterialStyle && "3" != clinicMaterialStyle)
                            blIsNeedMinus = true;
                        else
                            blIsNeedMinus = false;
                    }

                    if (blIsNeedMinus)
                    {
                        // Stock is deducted row by row inside the transaction. A failure code from
                        // any row ends the whole dispense.
                        a = MinusClinicStoreAmount(theRowToDimissMedicine, dataAccess, operateTime, operatorId);
                        if (0 != a)
                        {
                            // Rollback discards the earlier rows' deductions too. The call either
                            // dispenses every row or none of them.
                            trans.Rollback(); //a!=0就发生错误回滚
                            // The failing row is returned with its status code in MESSAGESTATE, so
                            // the screen can show which drug failed and why.
                            theRowToDimissMedicine["MESSAGESTATE"] = a;
                            // Ending the edit turns the pending values, including MESSAGESTATE and
                            // the dispensed mark, into current values before ImportRow copies the
                            // row.
                            theRowToDimissMedicine.EndEdit();
                            // ImportRow copies the row with its edit state into the empty result
                            // set. Success instead returns null, as the summary says.
                            ecipeMedicineData.Tables[0].ImportRow(theRowToDimissMedicine);
                            // Returning from inside the try skips the catch, so Rollback is not
                            // called a second time. The finally block still closes the connection.
                            return ecipeMedicineData;
                        }
                        //如果是替药发药
                        if (1 == Convert.ToInt32(theRowToDimissMedicine["ISCHANGELEECHDOMSTATE"]))
                        {
                            // Change records are written only for substituted rows whose stock was
                            // deducted here. Under settings that skip deduction, a substitute
                            // still gets its send row but no change record.
                            InsertLeeChangeRecordData(theRowToDimissMedicine, operateTime, operatorId, dataAccess);
                            log.Info("门诊8 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);

                        }
                    }
                    #endregion

                    #region 重置摆药标示的相匹配的药方为（包药）状态
                    // Pre-packing ("1") removes the packing data for each account once. Rows are
                    // assumed to be grouped by account, because sDetailAccountID only remembers
                    // the last one seen.
                    if ("1" == dosageState)
                    {
                        //匹配是否发药的挂号及配方
                        if (sDetailAccountID != theRowToDimissMedicine["DETAILACCOUNTID"].ToString().Trim())
                        {
                            // sDetailAccountID starts empty, so the first row always triggers the
                            // delete.
                            sDetailAccountID = theRowToDimissMedicine["DETAILACCOUNTID"].ToString().Trim();
                            DosageCompleteDAO dosageCompleteDAO = new DosageCompleteDAO(dataAccess);
                            //删除该明细帐号在发药药房的包药资料
                            dosageCompleteDAO.DeleteDosageInfoByDetailID(theRowToDimissMedicine["SENDLEECHDOMPHARMACYID"].ToString(), sDetailAccountID);
                        }
                    }
                    #endregion

                    //准备发药
                    theRowToDimissMedicine.BeginEdit();
                    // After dispensing, the prescription row records the dispensing pharmacy as
                    // its storeroom. This runs after MinusClinicStoreAmount, which reads the
                    // original STOREROOMID.
                    theRowToDimissMedicine["STOREROOMID"] = theRowToDimissMedicine["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                    // These edits stay in memory until updateEcipeEntity, after the loop, saves
                    // the caller's set.
                    theRowToDimissMedicine.EndEdit();
                }

                //写门诊发药信息
                //调用存储过程，写门诊发药信息
                diagSendLeechdomDAO.insertEntity(diagSendLeechdomData);
                log.Info("门诊9 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                //门诊处方药明细表
                if (null != dsClinicLeechdomRecord.GetChanges())
                {
                    // Saves the caller's rows, with their dispensed mark and new STOREROOMID,
                    // through the same transaction. The send rows were inserted just before, so
                    // both tables change together or not at all.
                    ecipeMedicineDAO.updateEcipeEntity(dsClinicLeechdomRecord);
                }

                log.Info("门诊10 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                #region 根据 "换药材发药后是否需要打开「药品发退药/物资领退」制表" 来确定 制表状态

                // When stock is reduced at dispense and the pharmacy was switched
                // (ISCHANGEPHARMACY 1), the account's executing office is moved to the dispensing
                // pharmacy.
                if ("2" == reduceStockStyle
                    && 1 == iIsChangePharmacy)
                {
                    // Only the first input row's account and SENDLEECHDOMPHARMACYID are used. If
                    // the input covers several accounts, only the first account's executing office
                    // moves.
                    DetailAccountDAO detailAccountDAO
                        = new DetailAccountDAO(dataAccess);
                    DataSet dsTemp = new DataSet();
                    dsTemp = detailAccountDAO.FindDetailAccountInfo(dsClinicLeechdomRecord.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim(), 0);
                    // The office is changed only when exactly one account row is found.
                    if (1 == dsTemp.Tables[0].Rows.Count)
                    {
                        DataRow theRowToChangeExecOfficeFlag = dsTemp.Tables[0].Rows[0];
                        theRowToChangeExecOfficeFlag.BeginEdit();
                        theRowToChangeExecOfficeFlag["ExecOfficeID"] = dsClinicLeechdomRecord.Tables[0].Rows[0]["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                        theRowToChangeExecOfficeFlag.EndEdit();
                    }
                    detailAccountDAO.updateEntity(dsTemp);
                }
                #endregion
                // Commits every deduction, change record, pre-packing delete, send row and flag
                // update of this call at once. None of them is final before this point.
                trans.Commit();
                log.Info("×××门诊完成发药：门诊11 操作员ID:" + operatorId + ",明细帐号：" + dsClinicLeechdomRecord.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString() + ",开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                #endregion
                #endregion

                return null;
            }
            catch (Exception ex)
            {
                // Also reached when MinusClinicStoreAmount, InsertLeeChangeRecordData or the
                // pre-packing delete throws, since all of them run inside this transaction. The
                // edits already made on the caller's rows are not reverted in memory.
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
            #endregion
        }

        /// <summary>
        /// 减少门诊药房在库药品数量
        /// </summary>
        /// <param name="drEcipeMedicine">门诊药品处方记录</param>
        /// <returns>消息状态，0 表示成功</returns>
        public int MinusClinicStoreAmount(DataRow drEcipeMedicine, IDataAccess data, DateTime operateTime, string operatorId)
        {
            int isChange;
            // Read without Trim here, unlike in insertSendLeeEntity, so only an exact "1" selects
            // STOREROOMID below.
            string isChangeTime = SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            string changeMedicine = SystemInfo.SystemConfigs["门诊医材减库存方式"].DefaultValue;
            string leechedomNo = string.Empty;
            string storeroomId = string.Empty;
            int messageState = 0;
            //确定减库存的药房

            if (drEcipeMedicine["SUMMARY"].ToString().Trim() == "医材费")
            {
                // Rows whose trimmed SUMMARY is exactly "医材费" follow the material setting. "1"
                // deducts from the prescribing storeroom STOREROOMID; any other value deducts from
                // SENDLEECHDOMPHARMACYID.
                if (changeMedicine == "1")
                {
                    storeroomId = drEcipeMedicine["STOREROOMID"].ToString().Trim();
                }
                else
                {
                    storeroomId = drEcipeMedicine["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                }
            }
            else
            {
                // From insertSendLeeEntity, a row whose SUMMARY is neither "医材" nor "医材费" arrives
                // only when the trimmed stock-timing setting is "2". That value can never equal
                // "1", so such rows always take the SENDLEECHDOMPHARMACYID branch.
                if (isChangeTime == "1")
                {
                    storeroomId = drEcipeMedicine["STOREROOMID"].ToString().Trim();
                }
                else
                {
                    storeroomId = drEcipeMedicine["SENDLEECHDOMPHARMACYID"].ToString().Trim();
                }
            }
            // The amount is truncated to int before the pharmacy total is reduced. A total stored
            // as 2.5 is reduced by 2.
            int amount = Convert.ToInt32(drEcipeMedicine["AMOUNT"]);
            try
            {

                // Any value other than 0 or 1 leaves leechedomNo empty, so the pharmacy total
                // update below is called with an empty drug number.
                isChange = Convert.ToInt32(drEcipeMedicine["ISCHANGELEECHDOMSTATE"]);

                // The drug number follows the substitution flag. The total for the substitute is
                // the one reduced, matching the send record.
                if (0 == isChange) //处方 没有替药
                {
                    leechedomNo = drEcipeMedicine["LEECHDOMNO"].ToString().Trim();
                }
                else if (1 == isChange) //处方 替代药
                {
                    leechedomNo = drEcipeMedicine["CHANGELEECHDOMNO"].ToString().Trim();
                }

                // Bound to the caller's connection. None of this method's DAOs opens or commits
                // anything, so the caller's transaction governs every write made here.
                ListDrugStorageDAO listDrugStorageDAO = new ListDrugStorageDAO(data);

                // The batch quantities are deducted first. A non-zero status (for example, too
                // little stock) returns before any detail row or total is written.
                DataSet dsEcipeDetails = listDrugStorageDAO.MinusClinicListStoreAmount(drEcipeMedicine, operateTime, out messageState);
                log.Info("门诊5 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                if (0 != messageState)
                {
                    return messageState;
                }

                EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(data);
                // The batch detail rows written here are what AddClinicStore and ReturnMedicine
                // read back later to restore stock batch by batch.
                ecipeDetailDAO.insertEntity(dsEcipeDetails);
                log.Info("门诊6 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                log.Info("门诊3.1 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);


                // Adjusts totals with UpdateStorageAmout. The return and re-dispense paths use
                // UpdateCountStorageAmout instead.
                CountDrugstoreDAO countDrugStorageDAO = new CountDrugstoreDAO(data);

                // The pharmacy total is reduced by the full amount, negated. Its status is
                // overwritten by the 0 returned below, so only the batch step can report failure.
                messageState = countDrugStorageDAO.UpdateStorageAmout(storeroomId, leechedomNo, amount * -1);
                log.Info("门诊4 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);

                #region 药品配件处理
                // A new rules object is created per row. It is given this method's connection, the
                // pharmacy chosen above, the batch details just written and the row's DIAGNOSEID.
                BusinessRules.His.Storeroom.AdjustPriceRules adjustPriceRules = new BusinessRules.His.Storeroom.AdjustPriceRules();
                // The price-adjustment postings use the same batch details and the pharmacy,
                // labelled "门诊发药".
                adjustPriceRules.RefundProfitLossSendLee(data, operatorId, operateTime, storeroomId, dsEcipeDetails, drEcipeMedicine["DIAGNOSEID"].ToString(), "门诊发药");
                #endregion

                log.Info("门诊7 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                // 0 is the only success value. The caller treats anything else as a failure code
                // for this row.
                return 0;
            }
            catch (Exception e)
            {
                // Errors are wrapped, not rolled back. The caller's transaction on the shared
                // connection decides what survives.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 写门诊替药记录
        /// </summary>
        /// <param name="drLeechdomRecord">处方记录</param>
        private void InsertLeeChangeRecordData(DataRow drLeechdomRecord, DateTime operateTime, string operatorId, IDataAccess data)
        {
            DataRow theRowToDimissChangeRecord = null;
            ClinicLeechdomChangeRecordDAO ClinicLeechdomChangeRecordDAO = null;
            // The DAO uses the caller's connection, so the change record is written inside
            // insertSendLeeEntity's transaction and is undone with it on rollback.
            ClinicLeechdomChangeRecordDAO = new ClinicLeechdomChangeRecordDAO(data);
            ClinicLeechdomChangeRecordData clinicLeechdomChangeRecordData = new ClinicLeechdomChangeRecordData();
            // One fresh set and row per call, so each substituted prescription row produces
            // exactly one change record.
            theRowToDimissChangeRecord = clinicLeechdomChangeRecordData.Tables[0].NewRow();
            //明细帐号
            theRowToDimissChangeRecord["DETAILACCOUNTID"] = drLeechdomRecord["DETAILACCOUNTID"].ToString();
            //原处方ID
            theRowToDimissChangeRecord["OLDLEECHDOMNO"] = drLeechdomRecord["LEECHDOMNO"].ToString();
            //新处方ID
            theRowToDimissChangeRecord["NEWLEECHDOMNO"] = drLeechdomRecord["CHANGELEECHDOMNO"].ToString();
            theRowToDimissChangeRecord["OPERATEDATE"] = operateTime;
            theRowToDimissChangeRecord["OPERATORID"] = operatorId;
            theRowToDimissChangeRecord["SERIALNO"] = drLeechdomRecord["SERIALNO"].ToString();
            //如果替药发药的处方总金额大于换药后的金额时，超出的金额要退回病人
            theRowToDimissChangeRecord["BALANCEMONEY"] = Convert.ToDecimal(drLeechdomRecord["TotalMoney"]) - Convert.ToDecimal(drLeechdomRecord["CHANGEMONEY"]);
            // BALANCEMONEY above is TotalMoney minus CHANGEMONEY. A prescription of 30.00 filled
            // by a substitute of 24.50 records 5.50; a dearer substitute records a negative
            // balance.
            clinicLeechdomChangeRecordData.Tables[0].Rows.Add(theRowToDimissChangeRecord);
            ClinicLeechdomChangeRecordDAO.insertEntity(clinicLeechdomChangeRecordData);
        }

        /// <summary>
        /// 门诊发药退药重发
        /// </summary>
        /// <param name="detailId">明细帐号</param>
        /// <param name="operatorId">退药重发操作员ID</param>
        public void ReturnLeechdomResend(string detailId, string operatorId)
        {
            // Its own connection. Every step of the re-dispense, including the private helpers it
            // calls, runs on it inside the transaction begun in the try.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
            EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(dataAccess);
            EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(dataAccess);
            ClinicLeechdomChangeRecordDAO clinicLeechdomChangeRecordDAO = new ClinicLeechdomChangeRecordDAO(dataAccess);
            SingleTransaction trans = new SingleTransaction(dataAccess);

            string reduceStockStyle = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();

            try
            {
                // One timestamp for every reset send row and for the price-adjustment postings.
                DateTime operatetime = System.DateTime.Now;
                trans.Begin();

                #region 退回门诊药房药品明细表数据和修改门诊处方药明细表的领药标志

                //按明细帐号从药品发药记录表中取出已发药标志( LEECHDOMSTATE )为“1”的数据
                DataSet dsReturnLeechdomInfo = diagSendLeechdomDAO.QueryReturnLeechdomByDetail(detailId, 1);
                //1.如果没有发过处方药信息，返回提示
                if (0 == dsReturnLeechdomInfo.Tables["P_DIAGSENDLEECHDOM"].Rows.Count)
                {
                    // Thrown inside the try, so the catch below rolls back and rethrows it wrapped
                    // with the same message.
                    throw new Exception("在门诊发药表中没有找到此明细帐号发药状态为1的记录！");
                }

                //2.1如果发过药，则修改该数据的发药状态为“0”－未发药；发药操作员为当前操作员；发药日期为当前系统日期
                foreach (DataRow drSendLeechdom in dsReturnLeechdomInfo.Tables["P_DIAGSENDLEECHDOM"].Rows)
                {
                    // The returned records are reset to state 0 (dispensed) under the current
                    // operator and time, not copied as new rows.
                    drSendLeechdom["LEECHDOMSTATE"] = 0;
                    // The operator and date are overwritten. After a re-dispense, the record shows
                    // who re-dispensed and when, not the first dispense.
                    drSendLeechdom["OPERATORID"] = operatorId;
                    drSendLeechdom["OPERATEDATE"] = operatetime;
                }


                //2.2存储修改第一步的数据集到数据库
                diagSendLeechdomDAO.insertEntity(dsReturnLeechdomInfo);

                //3.根据明细帐号到门诊处方药表中取出处方药表中对应的数据，将“已发药标志”改为“0-未发药”，“已取药标志”改为“0-新开处方”

                //3.1修改门诊药品处方表的数据
                ecipeMedicineDAO.UpdateEcipeInfo(detailId);

                //3.2判断重置库存方式
                if ("2" == reduceStockStyle)
                {
                    // Starts with no tables. The ref overload of MinusReturnResendListAmout
                    // replaces it with the first prescription row's details and merges the rest
                    // into it.
                    DataSet dsEcipeDetails = new DataSet();
                    // The batch figures are deducted first, and the detail rows are captured
                    // through ref for the price-adjustment step. The pharmacy totals follow.
                    MinusReturnResendListAmout(detailId, dataAccess, ref dsEcipeDetails);
                    // Lowers each pharmacy total by the AMOUNT of every send record it finds for
                    // the account. An empty result throws, which rolls back the batch deductions
                    // just made.
                    MinusReturnResendStorageAmout(detailId, dataAccess);

                    #region 药品配件处理
                    BusinessRules.His.Storeroom.AdjustPriceRules adjustPriceRules = new BusinessRules.His.Storeroom.AdjustPriceRules();
                    // The price-adjustment postings use the pharmacy and registration of the first
                    // send record only.
                    adjustPriceRules.RefundProfitLossSendLee(dataAccess, operatorId, operatetime, dsReturnLeechdomInfo.Tables[0].Rows[0]["EXECPHARMACYID"].ToString(), dsEcipeDetails, dsReturnLeechdomInfo.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), "门诊退药重发");
                    #endregion
                }
                // Commits the reset send rows and the prescription reset from UpdateEcipeInfo.
                // Under setting "2" it also commits the batch, detail, total and price-adjustment
                // writes, all together.
                trans.Commit();
                #endregion
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // Unlike the other entry points, the error is wrapped as a plain Exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 减去门诊药房库存药品数量
        /// </summary>
        /// <param name="detailId">明细帐号</param>
        /// <param name="data">数据连接</param>
        private void MinusReturnResendStorageAmout(string detailId, IDataAccess data)
        {
            DataSet dsReturnLeechdom = null;
            DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
            CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(data);

            //根据明细帐号取药品发药记录信息
            dsReturnLeechdom = diagSendLeechdomDAO.QuerySendLeechdomByDetailID(detailId, 1);

            //判断此明细帐号是否有发药记录,如果发药，则减去医药品处方药记录的发药数量
            if (dsReturnLeechdom.Tables[0].Rows.Count > 0)
            {
                // Each send record's AMOUNT is truncated to int and negated. A record of 3 lowers
                // that pharmacy's total for the drug by 3, and records for different drugs adjust
                // different totals.
                foreach (DataRow drReturnLeechdom in dsReturnLeechdom.Tables[0].Rows)
                {
                    //根据发药药房处方编号修改相应的库存数量
                    countDrugstoreDAO.UpdateCountStorageAmout(
                        drReturnLeechdom["EXECPHARMACYID"].ToString(),
                        drReturnLeechdom["LEECHDOMNO"].ToString(),
                        (Convert.ToInt32(drReturnLeechdom["AMOUNT"])) * -1);
                }
            }
            else
            {
                // An empty result throws. Under setting "2", a re-dispense therefore cannot
                // succeed without send records for the account found by this query.
                throw new Exception("在门诊发药表中没有找到当前明细帐号的数据!");
            }

        }

        /// <summary>
        /// 减少门诊药房药品明细表记录发药数量
        /// </summary>
        /// <param name="detailId">明细帐号</param>
        /// <param name="operatorId">操作员</param>
        private void MinusReturnResendListAmout(string detailId, IDataAccess data, string operatorId)
        {
            DataSet dsEcipeDetails = null;
            EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(data);
            ListDrugStorageDAO listDrugStorageDAO = new ListDrugStorageDAO(data);
            //取药品发药记录
            dsEcipeDetails = ecipeDetailDAO.FindEcipeDetail(detailId, 1);
            DateTime operateTime = DateTime.Now;
            //判断此明细帐号是否有发药记录,如果发药，则减去医药品处方药记录的发药数量
            if (dsEcipeDetails.Tables[0].Rows.Count > 0)
            {
                // Each stored batch line is deducted again by passing its LEECHDOMAMOUNT negated,
                // keyed by DRUGSTOREID, drug number and BATCHSERIAL. A line of 4 lowers that batch
                // by 4.
                foreach (DataRow drEcipeDetail in dsEcipeDetails.Tables[0].Rows)
                {
                    listDrugStorageDAO.UpdateListdrugStorageAmout(
                        drEcipeDetail["DRUGSTOREID"].ToString(),
                        drEcipeDetail["LEECHDOMNO"].ToString(),
                        drEcipeDetail["BATCHSERIAL"].ToString(),
                        (Convert.ToInt32(drEcipeDetail["LEECHDOMAMOUNT"])) * -1
                        );
                }
            }
            else
            {
                // An empty detail set throws instead of doing nothing. The rollback is left to the
                // caller's transaction.
                throw new Exception("在门诊处方药明细表中没有找到当前明细帐号的数据!");
            }
        }
        /// <summary>
        /// Overload used by the re-dispense path. It also hands back every written detail row.
        /// </summary>
        private void MinusReturnResendListAmout(string detailId, IDataAccess data, ref DataSet dsEcipeDetails)
        {
            EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(data);
            ListDrugStorageDAO listDrugStorageDAO = new ListDrugStorageDAO(data);

            //取处方药记录
            EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(data);
            // Prescription rows are read with flag 0. Each row deducts batches again and writes
            // new detail rows.
            DataSet dsLeechdomInfo = ecipeMedicineDAO.FindLeechdomInfoByAccountID(detailId, 0);

            // One time for every batch deduction in the loop, passed to MinusClinicListStore.
            DateTime operateTime = DateTime.Now;
            //判断此明细帐号是否有处方药记录,如果有，则减去药房药品明细的数量
            if (dsLeechdomInfo.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drLeechdom in dsLeechdomInfo.Tables[0].Rows)
                {
                    // Each pass's details are collected into dsEcipeDetails, so the caller sees
                    // the details of every row.
                    DataSet dsRowDetails = listDrugStorageDAO.MinusClinicListStore(drLeechdom, operateTime);
                    // Each row's details are written before they are merged. The rows in the
                    // database and the set handed back to the caller therefore match.
                    ecipeDetailDAO.insertEntity(dsRowDetails);
                    // The caller passes a DataSet with no tables, so the first pass takes that
                    // row's set itself and later passes merge into it. A null argument is handled
                    // the same way.
                    if (null == dsEcipeDetails || 0 == dsEcipeDetails.Tables.Count)
                        dsEcipeDetails = dsRowDetails;
                    else
                        dsEcipeDetails.Merge(dsRowDetails);
                }
            }
            else
            {
                // No prescription rows for the account throws, which rolls back the whole
                // re-dispense in the caller.
                throw new Exception("在门诊处方药明细表中没有找到当前明细帐号的数据!");
            }
        }

        /// <summary>
        /// 查询当前处方单对应处方明细表中的数据
        /// </summary>
        /// <param name="DetailID">处方ID</param>
        /// <returns>处方明细表集</returns>
        public DataSet QueryMedicinInfoByDetailID(string DetailID)
        {
            DataSet ecipeMedicineSet = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            // Read-only queries still open a transaction and commit it, so they run on the same
            // shared transaction wrapper as the writes.
            trans.Begin();
            try
            {
                EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(dataAccess);
                // Rows come from FindEcipeMedicineByID, keyed by the given ID. The commit only
                // ends the read transaction.
                ecipeMedicineSet = ecipeMedicineDAO.FindEcipeMedicineByID(DetailID);
                trans.Commit();
                return ecipeMedicineSet;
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
        /// 根据明细账号，查询退药信息
        /// </summary>
        /// <param name="DetailId">明细帐号</param>
        /// <returns>退药信息</returns>
        public DataSet QueryReturnLeechdomByDetail(string DetailId)
        {
            DataSet ecipeMedicineSet = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Calls the DAO's one-argument QueryReturnLeechdomByDetail. ReturnLeechdomResend
                // uses the overload that takes a second argument of 1.
                ecipeMedicineSet = diagSendLeechdomDAO.QueryReturnLeechdomByDetail(DetailId);
                trans.Commit();
                return ecipeMedicineSet;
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
        /// 查询门诊药品处方药记录表信息
        /// </summary>
        /// <returns>门诊药品处方药记录集</returns>
        public DataSet QueryMedicinInfo()
        {
            DataSet ecipeMedicineSet = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(dataAccess);
                // Takes no filter, so what comes back is decided entirely by
                // FindEcipeMedicineList.
                ecipeMedicineSet = ecipeMedicineDAO.FindEcipeMedicineList();
                trans.Commit();
                return ecipeMedicineSet;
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
        /// 查询退药代药的处方发药记录
        /// </summary>
        /// <param name="operatorOfficeId">当前药房ID</param>
        /// <returns>退药代药的处方药记录信息</returns>
        public DataSet FindReturnLeechdomInfo(string operatorOfficeId)
        {
            DataSet ecipeMedicineSet = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {

                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // The one-argument overload filters by pharmacy only. The next overload adds the
                // account.
                ecipeMedicineSet = diagSendLeechdomDAO.FindReturnLeechdomInfo(operatorOfficeId);
                trans.Commit();
                return ecipeMedicineSet;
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
        /// 查询退药代药的处方发药记录
        /// </summary>
        /// <param name="DetailAccountID">明细帐号</param>
        /// <param name="operatorOfficeId">当前药房ID</param>
        /// <returns>退药代药的处方药记录信息</returns>
        public DataSet FindReturnLeechdomInfo(string DetailAccountID, string operatorOfficeId)
        {
            DataSet ecipeMedicineSet = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {

                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Same DAO name with the account as an extra first argument. A read transaction
                // wraps it, as in the single-argument form.
                ecipeMedicineSet = diagSendLeechdomDAO.FindReturnLeechdomInfo(DetailAccountID, operatorOfficeId);
                trans.Commit();
                return ecipeMedicineSet;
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
        /// 门诊退药
        /// </summary>
        /// <param name="ecipeMedicineData">门诊药品处方表信息</param>
        /// <param name="strOP">操作员ID</param>
        /// <param name="operateTime">操作时间</param>
        /// <returns>退药结果状态</returns>
        public int ReturnMedicine(DataSet ecipeMedicineData, string strOP, DateTime operateTime)
        {
            DataSet dsSendLeechdom = null;
            DataSet returnMedicineData = null;
            ArrayList theRows = new ArrayList();
            string DetailId, storeroomId;

            //获取减库存的时机
            string reduceStockStyle = SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            // Both settings here are read without Trim, unlike in insertSendLeeEntity, so a padded
            // stored value fails the exact comparisons below.
            string medicineS = SystemInfo.SystemConfigs["门诊医材减库存方式"].DefaultValue;

            // Account and pharmacy come from the first input row only. All rows in one call are
            // expected to share one account and one dispensing pharmacy.
            DetailId = ecipeMedicineData.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim();
            // Used only for the price-adjustment postings at the end. Pharmacy totals are restored
            // to each send record's own ExecPharmacyID in AddClinicStore.
            storeroomId = ecipeMedicineData.Tables[0].Rows[0]["EXECPHARMACYID"].ToString().Trim();

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
            EcipeMedicineDAO ecipeMedicineDAO = new EcipeMedicineDAO(dataAccess);
            ClinicLeechdomChangeRecordDAO clinicLeechdomChangeRecordDAO = new ClinicLeechdomChangeRecordDAO(dataAccess);

            try
            {

                // The prescription rows for this account are read once, with the "0" filter. All
                // the matching below runs against this in-memory copy.
                DataSet ecipeMedicine = ecipeMedicineDAO.FindEcipeMedicineBy(DetailId, "0");



                #region 判断退药量是否在购买量范围以内,并修改处方表的现存量

                //原始领药:明细帐号对应处方表的记录信息
                //如果处方表中找不到该处方，按替药记录查找原处方

                foreach (DataRow drMedicine in ecipeMedicineData.Tables[0].Rows)
                {
                    //购买量不小于现存量时修改处方表记录
                    if (Convert.ToInt32(drMedicine["AMOUNT"]) >= Convert.ToInt32(drMedicine["EXISTINGAMOUNT"]))
                    {
                        //执行修改处方表记录操作
                        DataRow[] ecipeMedicineRows = ecipeMedicine.Tables[0].Select("LEECHDOMNO='" + drMedicine["LEECHDOMNO"].ToString() + "' AND SERIALNO = " + Convert.ToInt32(drMedicine["SERIALNO"]) + "");
                        // No prescription row matches the dispensed drug number. That happens when
                        // a substitute was dispensed, so the original number is looked up through
                        // the substitution record.
                        if (ecipeMedicineRows.Length == 0)    //新开处方
                        {
                            //查找对应的替药信息
                            DataSet dsFindLeechdomChangeInfo = clinicLeechdomChangeRecordDAO.FindLeechdomChangeInfo(DetailId, drMedicine["LEECHDOMNO"].ToString(), Convert.ToInt32(drMedicine["SERIALNO"]));
                            //没找到替药信息
                            if (0 == dsFindLeechdomChangeInfo.Tables[0].Rows.Count)
                            {
                                // Return code 100: the drug is neither on the prescription nor on
                                // a substitution record for this account and serial number.
                                return 100;
                            }
                            else
                            {
                                // The original drug number is looked up again with the same serial
                                // number, because the substitution record keeps the serial of the
                                // prescription line.
                                ecipeMedicineRows = ecipeMedicine.Tables[0].Select("LEECHDOMNO='" + dsFindLeechdomChangeInfo.Tables[0].Rows[0]["OLDLEECHDOMNO"].ToString() + "' AND SERIALNO = " + Convert.ToInt32(drMedicine["SERIALNO"]) + "");
                                // When several substitution records match, only the first one's
                                // OLDLEECHDOMNO is tried.
                                if (0 == ecipeMedicineRows.Length)	//原始药记录不存在
                                {
                                    // Return code 101: a substitution record exists, but its
                                    // original prescription row is gone.
                                    return 101;

                                }
                            }

                        }
                        // The held amount from the screen is copied onto the prescription row. It
                        // is written later by ecipeMedicineDAO.updateEntity.
                        ecipeMedicineRows[0].BeginEdit();
                        // Example: a line bought as 10 with 4 still held writes EXISTINGAMOUNT 4
                        // on the first matching prescription row. Input rows that hold more than
                        // they bought skip this step entirely.
                        ecipeMedicineRows[0]["EXISTINGAMOUNT"] = Convert.ToInt32(drMedicine["EXISTINGAMOUNT"]);
                        ecipeMedicineRows[0].EndEdit();
                    }
                }
                #endregion

                #region 取门诊发药记录表中明细帐号对应的数据，并修改退药药品及发药记录的状态
                // Reads every send record of the account, outside any transaction. The checks
                // below look only at the first row's state.
                dsSendLeechdom = diagSendLeechdomDAO.QuerySendLeechdomByDetailID(DetailId);

                //如果没有发过药返回信息
                if (dsSendLeechdom.Tables[0].Rows.Count == 0)
                {
                    // Return code 0 means nothing has been dispensed for this account, so there is
                    // nothing to return.
                    return 0;
                }

                //已退药的记录不再退药
                if ("1" == dsSendLeechdom.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString()
                    || "2" == dsSendLeechdom.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString())
                {
                    // Returns 1 when the first record is already returned (1) or is itself a
                    // return row (2). The EXISTINGAMOUNT edits made above are local to
                    // ecipeMedicine and are dropped.
                    return 1;
                }

                // Every send record is marked returned (state 1) before any return rows are added.
                // This keeps the loop below from walking rows it adds itself.
                foreach (DataRow drSendLeechdom in dsSendLeechdom.Tables[0].Rows)
                {
                    drSendLeechdom.BeginEdit();
                    drSendLeechdom["LEECHDOMSTATE"] = 1;
                    drSendLeechdom.EndEdit();
                    theRows.Add(drSendLeechdom);
                }
                // The caller's operateTime is replaced with the current time, so every return row
                // and reversal is stamped with the server clock, not the client value.
                operateTime = System.DateTime.Now;
                // The transaction begins only after every early return (100, 101, 0, 1). Those
                // paths therefore leave nothing open to roll back. Writes must not move above this
                // line.
                trans.Begin();

                //2.1 写门诊发药记录－退药信息
                foreach (DataRow drSendLeechdom in theRows)
                {
                    DataRow theRowToDimissDocumentCustomed = null;
                    // Return rows go into the same table as the originals, so updateSendLeechdom
                    // later saves both the state-1 edits and the new rows from one set.
                    theRowToDimissDocumentCustomed = dsSendLeechdom.Tables[0].NewRow();
                    //ID
                    theRowToDimissDocumentCustomed["ID"] = 1;
                    //数量-负数
                    theRowToDimissDocumentCustomed["AMOUNT"] = (-1) * Convert.ToDecimal(drSendLeechdom["AMOUNT"]);
                    //开药医生ID
                    theRowToDimissDocumentCustomed["CLINICDOCTORID"] = drSendLeechdom["CLINICDOCTORID"].ToString().Trim();
                    //明细帐号ID
                    theRowToDimissDocumentCustomed["DETAILACCOUNTID"] = drSendLeechdom["DETAILACCOUNTID"].ToString().Trim();
                    //挂号ID
                    theRowToDimissDocumentCustomed["DIAGNOSEID"] = drSendLeechdom["DIAGNOSEID"].ToString().Trim();
                    //剂量数
                    theRowToDimissDocumentCustomed["DOSAGE"] = (-1) * Convert.ToDecimal(drSendLeechdom["DOSAGE"]);
                    //服药医师
                    theRowToDimissDocumentCustomed["DOSAGEPHYSICIANID"] = drSendLeechdom["DOSAGEPHYSICIANID"].ToString().Trim();
                    //开药时间
                    theRowToDimissDocumentCustomed["ECIPEOPERATEDATE"] = drSendLeechdom["ECIPEOPERATEDATE"];
                    //开药操作员ID
                    theRowToDimissDocumentCustomed["ECIPEOPERATORID"] = drSendLeechdom["ECIPEOPERATORID"].ToString().Trim();
                    //开药药房
                    theRowToDimissDocumentCustomed["ECIPESTOREROOMID"] = drSendLeechdom["ECIPESTOREROOMID"].ToString().Trim();
                    //交药药房
                    theRowToDimissDocumentCustomed["EXECPHARMACYID"] = drSendLeechdom["EXECPHARMACYID"].ToString().Trim();
                    //处方编号
                    theRowToDimissDocumentCustomed["LEECHDOMNO"] = drSendLeechdom["LEECHDOMNO"].ToString().Trim();
                    //处方状态
                    theRowToDimissDocumentCustomed["LEECHDOMSTATE"] = 2;
                    //发药时间
                    theRowToDimissDocumentCustomed["OPERATEDATE"] = operateTime;
                    //发药操作员ID
                    theRowToDimissDocumentCustomed["OPERATORID"] = strOP;
                    //挂号部ID
                    theRowToDimissDocumentCustomed["REGISTEROFFICEID"] = drSendLeechdom["REGISTEROFFICEID"].ToString().Trim();
                    //摘要
                    theRowToDimissDocumentCustomed["SUMMARY"] = drSendLeechdom["SUMMARY"].ToString().Trim();
                    //总价
                    theRowToDimissDocumentCustomed["TOTALMONEY"] = (-1) * Convert.ToDecimal(drSendLeechdom["TOTALMONEY"]);
                    //单价
                    theRowToDimissDocumentCustomed["UNITPRICE"] = drSendLeechdom["UNITPRICE"];
                    // Example: a send row with AMOUNT 5, DOSAGE 2 and TOTALMONEY 12.50 yields a
                    // return row of -5, -2 and -12.50. UNITPRICE and SERIALNO are kept unchanged,
                    // so the return row pairs with the original.
                    theRowToDimissDocumentCustomed["SERIALNO"] = drSendLeechdom["SERIALNO"];
                    dsSendLeechdom.Tables[0].Rows.Add(theRowToDimissDocumentCustomed);


                    //判断是否需要增加库存
                    string strSummary = drSendLeechdom["ITEMID"].ToString();
                    bool blIsNeedAdd = false;
                    // Here the material test uses ITEMID "04". The dispense path tests SUMMARY
                    // against "医材" and MinusClinicStoreAmount tests SUMMARY against "医材费".
                    // Changing one of these checks does not change the others.
                    if (strSummary != "04")
                    {
                        //如果退药的药品不是医材，那么按减库存时机增加库存
                        if (reduceStockStyle == "2")
                            blIsNeedAdd = true;
                    }
                    else
                    {
                        //如果退药的药品是医材，那么按门诊医材减库存方式增加库存
                        if ("1" != medicineS && "2" != medicineS && "3" != medicineS)
                            blIsNeedAdd = true;
                    }

                    // When blIsNeedAdd is false, the return row is still written; only the stock
                    // is left unchanged.
                    if (blIsNeedAdd)
                    {
                        // AddClinicStore runs inside the open transaction with the shared
                        // connection. If it throws, the outer catch rolls back every row written
                        // so far in this return.
                        AddClinicStore(drSendLeechdom, dataAccess, operateTime);
                    }

                }
                //2.2 改门诊处方药记录表退药信息
                ecipeMedicineDAO.updateEntity(ecipeMedicine);
                //2.3写门诊发药记录
                diagSendLeechdomDAO.updateSendLeechdom(dsSendLeechdom);

                //根据退药药房设置退药成功后库存表的库存增加
                if (reduceStockStyle == "2")
                {
                    ArrayList dataRows = new ArrayList();
                    EcipeDetailDAO objEcipeDetailDAO = new EcipeDetailDAO(dataAccess);
                    // One rules object for the whole return, used once after the batch reversal.
                    BusinessRules.His.Storeroom.AdjustPriceRules adjustPriceRules = new BusinessRules.His.Storeroom.AdjustPriceRules();
                    DataRow ecipeDetailRow = null;
                    // Receives one mirror row per reversed batch line. It is inserted in one call
                    // after the loop.
                    DataSet ecipeDetailData = new EcipeDetailData();


                    // Only detail rows read with flag 0 are reversed. Each one is marked cancelled
                    // (CANCELMARK 1) and gets a mirror row with a negated quantity and CANCELMARK
                    // 2. For example, a batch line of 6 becomes a matching line of -6.
                    DataSet ecipeDetail = objEcipeDetailDAO.FindEcipeDetail(DetailId, 0);

                    // Walks the batch detail rows read for the account with a second argument of
                    // 0, separately from the send records handled above.
                    foreach (DataRow drEcipeDetail in ecipeDetail.Tables[0].Rows)
                    {
                        string strSumamry = drEcipeDetail["ITEMID"].ToString();
                        //医材不在此处冲销处方药明细
                        if (strSumamry == "04")
                        {
                            // Lines with ITEMID "04" keep their CANCELMARK and get no mirror row
                            // here.
                            continue;
                        }
                        else
                        {
                            if (strSumamry == "04" && ("1" == medicineS || "2" == medicineS || "3" == medicineS))
                                continue;
                        }

                        drEcipeDetail.BeginEdit();
                        drEcipeDetail["CANCELMARK"] = 1;
                        drEcipeDetail.EndEdit();
                        dataRows.Add(drEcipeDetail);
                        ecipeDetailRow = ecipeDetailData.Tables[0].NewRow();
                        ecipeDetailRow["DETAILACCOUNTID"] = drEcipeDetail["DETAILACCOUNTID"].ToString();
                        ecipeDetailRow["LEECHDOMNO"] = drEcipeDetail["LEECHDOMNO"].ToString();
                        ecipeDetailRow["BATCHSERIAL"] = drEcipeDetail["BATCHSERIAL"].ToString();
                        ecipeDetailRow["LEECHDOMAMOUNT"] = (-1) * Convert.ToInt32(drEcipeDetail["LEECHDOMAMOUNT"]);
                        ecipeDetailRow["DRUGSTOREID"] = drEcipeDetail["DRUGSTOREID"].ToString();
                        // Prices are copied as decimals, so the mirror line values the reversal at
                        // the same buy, wholesale and retail prices as the original batch line.
                        ecipeDetailRow["BUYPRICE"] = Convert.ToDecimal(drEcipeDetail["BUYPRICE"]);
                        ecipeDetailRow["WHOLESALEPRICE"] = Convert.ToDecimal(drEcipeDetail["WHOLESALEPRICE"]);
                        ecipeDetailRow["RETAILPRICE"] = Convert.ToDecimal(drEcipeDetail["RETAILPRICE"]);
                        // Stamped with the server time taken before the transaction began, not
                        // with the batch line's original time.
                        ecipeDetailRow["OPERATEDATE"] = operateTime;
                        ecipeDetailRow["CANCELMARK"] = 2;
                        ecipeDetailRow["SERIALNO"] = drEcipeDetail["SERIALNO"].ToString();
                        ecipeDetailData.Tables[0].Rows.Add(ecipeDetailRow);
                    }
                    // The CANCELMARK edits are accepted here, so the rows then count as unchanged.
                    // Whether updateEcipeEntity still writes them depends on how that DAO treats
                    // accepted rows. Moving this call, or removing it, changes what reaches the
                    // database.
                    ecipeDetail.AcceptChanges();
                    // An empty detail set skips the update. The insert is skipped in the same way
                    // when every line had ITEMID "04".
                    if (ecipeDetail.Tables[0].Rows.Count > 0)
                        objEcipeDetailDAO.updateEcipeEntity(ecipeDetail);
                    if (ecipeDetailData.Tables[0].Rows.Count > 0)
                        objEcipeDetailDAO.insertEntity(ecipeDetailData);

                    #region 药品配件处理
                    // The price-adjustment postings use the reversed detail set and the pharmacy
                    // of the first input row, under the label "门诊退药".
                    adjustPriceRules.RefundProfitLoss(dataAccess, strOP, operateTime, storeroomId,
                      ecipeDetail, ecipeMedicineData.Tables[0].Rows[0]["DIAGNOSEID"].ToString(), "门诊退药");
                    #endregion
                }
                // Commits together the return rows, the state changes, the prescription and detail
                // updates and every stock restore of this call.
                trans.Commit();
                #endregion

                // Return code 2 means success. The other codes are: 0 nothing dispensed, 1 already
                // returned, 100 no substitution record found, 101 original prescription row
                // missing.
                return 2;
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
        /// 退药时增加门诊药房在库药品数量
        /// </summary>
        /// <param name="rowSend">门诊发药记录</param>
        /// <param name="data">数据连接</param>
        /// <param name="operateTime">操作时间</param>
        public void AddClinicStore(DataRow rowSend, IDataAccess data, DateTime operateTime)
        {
            // The account and drug number locate this send record's batch details. pharmacyId is
            // the send record's own dispensing pharmacy, which receives the total back.
            string detailId = rowSend["DETAILACCOUNTID"].ToString().Trim();
            string pharmacyId = rowSend["ExecPharmacyID"].ToString().Trim();
            string leechdomNo = rowSend["LEECHDOMNO"].ToString().Trim();
            // The amount is converted to int. A fractional amount on the send record is truncated
            // when the pharmacy total is restored.
            int amount = Convert.ToInt32(rowSend["AMOUNT"]);

            try
            {
                // Example: a send record of AMOUNT 5 whose details are batches of 3 and 2 raises
                // those batches by 3 and 2, then raises the pharmacy total by 5.
                EcipeDetailData ecipeDetailData = null;

                // Both DAOs use the caller's connection, so the batch and total increases belong
                // to ReturnMedicine's transaction.
                EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(data);
                ListDrugStorageDAO listDrugstoreDAO = new ListDrugStorageDAO(data);
                //明细账号和发药单号数据
                ecipeDetailData = (EcipeDetailData)ecipeDetailDAO.QueryEcipeDetailByDetailIdLeechdomNo(detailId, leechdomNo, Convert.ToInt32(rowSend["SERIALNO"]));

                // A dispensed record with no batch detail throws. That rolls back the whole
                // return, so the batch figures and the pharmacy total cannot disagree.
                if (0 == ecipeDetailData.Tables[0].Rows.Count)
                {
                    throw new Exception("'门诊药品明细记录表'中没有此明细帐号的记录!");
                }

                //在记录的数据重读取做库存调整
                foreach (DataRow theRowToCalculate in ecipeDetailData.Tables[0].Rows)
                {
                    // Each batch gets back its own LEECHDOMAMOUNT. After that, the pharmacy total
                    // is raised by the record's full amount.
                    listDrugstoreDAO.UpdateListdrugStorageAmoutSend(
                        theRowToCalculate["DRUGSTOREID"].ToString(),
                        theRowToCalculate["LEECHDOMNO"].ToString().Trim(),
                        theRowToCalculate["BATCHSERIAL"].ToString().Trim(),
                        Convert.ToInt32(theRowToCalculate["LEECHDOMAMOUNT"])
                        );
                }

                //更新药方库存
                CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(data);
                // Positive amount: the pharmacy total is increased. The dispense path passes the
                // same call shape a negative amount.
                countDrugstoreDAO.UpdateCountStorageAmout(
                    pharmacyId,
                    leechdomNo,
                    amount
                    );
            }
            catch (Exception ex)
            {
                // ReturnMedicine's catch wraps this again, so its caller sees a LogonException
                // whose inner exception is this LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按明细帐号取某病人某次就诊的信息
        /// </summary>
        /// <param name="DetailAccountId">明细帐号</param>
        /// <returns>病人就诊的信息</returns>
        public DataSet GetDiagnosePrintData(string DetailAccountId)
        {
            DataSet dsDiagnosePrint = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Open runs before the try, so a failure to open reaches the caller unwrapped.
                // Only DAO errors are turned into LogonException.
                dsDiagnosePrint = diagSendLeechdomDAO.GetDiagnosePrintData(DetailAccountId);
                return dsDiagnosePrint;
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
        /// 按明细帐号取某病人某次就诊的信息 药盒打印
        /// </summary>
        /// <param name="DetailAccountId">DetailAccountId</param>
        /// <returns>DataSet</returns>
        public DataSet GetDiagnosePrintDataJY(string DetailAccountId)
        {
            DataSet dsDiagnosePrint = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Same shape as GetDiagnosePrintData, but calls the DAO's separate
                // GetDiagnosePrintDataJY query for the same account.
                dsDiagnosePrint = diagSendLeechdomDAO.GetDiagnosePrintDataJY(DetailAccountId);
                return dsDiagnosePrint;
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
        /// 读取今日的某次挂号内这个药房的所有发药记录
        /// </summary>
        /// <param name="diagnoseId">挂号ID</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns>符合条件的数据</returns>
        public DataSet FindDiagnoseIdSendLeeInfo(string diagnoseId, string pharmacyId)
        {
            DataSet dsDiafSendLeeRecord = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // The two-argument overload. Adding a DateTime third argument selects the overload
                // further down, which also filters by send time.
                dsDiafSendLeeRecord = diagSendLeechdomDAO.FindDiagnoseIdSendLeeInfo(diagnoseId, pharmacyId);
                return dsDiafSendLeeRecord;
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
        /// 根据明细帐号取某病人某次就诊的发药记录
        /// </summary>
        /// <param name="DetailAccountId">明细帐号</param>
        /// <returns>病人某次就诊的发药记录</returns>
        public DataSet GetDiafSendLeeByDetailAccountId(string DetailAccountId)
        {
            DataSet dsDiafSendLeeRecord = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Passes the account straight through. FindSendLeeInfoByDetailAccountId near the
                // end takes the same argument but calls a different DAO query.
                dsDiafSendLeeRecord = diagSendLeechdomDAO.GetDiafSendLeeByDetailAccountId(DetailAccountId);
                return dsDiafSendLeeRecord;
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
        /// 查询候药队列信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="state">挂号状态</param>
        /// <returns>候药队列信息</returns>
        public DataSet FindSendLeechdomInfo(DateTime startTime, DateTime endTime, int state)
        {
            DataSet dsSendMedicineTeamInfo = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // The int state is passed unchanged. The DateTime pair selects this overload; the
                // other FindSendLeechdomInfo overloads take strings.
                dsSendMedicineTeamInfo = diagSendLeechdomDAO.FindSendLeechdomInfo(startTime, endTime, state);
                return dsSendMedicineTeamInfo;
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
        /// 发药退药数量统计
        /// </summary>
        /// <param name="detailAccountId">明细帐号</param>
        /// <param name="pharmacyId">药房</param>
        /// <returns></returns>
        public DataSet FindLeechdomAmountInfo(string detailAccountId, string pharmacyId)
        {
            DataSet dsLeechdomAmountInfo = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Both strings go to the DAO as given, with no trimming or checks here.
                dsLeechdomAmountInfo = diagSendLeechdomDAO.FindLeechdomAmountInfo(detailAccountId, pharmacyId);
                return dsLeechdomAmountInfo;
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

        //根据时间按病人查门诊发药详细信息
        /// <summary>
        /// FindAllSendLeeDetailInfo
        /// </summary>
        /// <param name="LeechdomNo">LeechdomNo</param>
        /// <param name="StartTime">StartTime</param>
        /// <param name="EndTime">EndTime</param>
        /// <param name="Pharmacyid">Pharmacyid</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllSendLeeDetailInfo(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet dsLeechdomInfo = null;
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Start and end times are strings here and reach the DAO unconverted, so their
                // format is whatever that query expects.
                dsLeechdomInfo = diagSendLeechdomDAO.FindAllSendLeeDetailInfo(LeechdomNo, StartTime, EndTime, Pharmacyid);
                return dsLeechdomInfo;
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
        /// 根据条件取发药记录(By detailAccountId,pharmacyId,inOffId,windowId,sendId ,Time)
        /// </summary>
        /// <param name="detailAccountID">明细帐号</param>
        /// <param name="pharmacyId">药房</param>
        /// <param name="InOffId">医生</param>
        /// <param name="WindowID">窗口</param>
        /// <param name="sendId">操作员</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>发药记录</returns>
        public DataSet GetClinicSendLeechdomInfoByCondition(string detailAccountID, string pharmacyId, string InOffId, string WindowID, string sendId, DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet dsClinicRecord = null;
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // All seven filters are passed on in the same order. This method does not check
                // which of them are empty.
                dsClinicRecord = diagSendLeechdomDAO.GetClinicSendLeechdomInfoByCondition(detailAccountID, pharmacyId, InOffId, WindowID, sendId, startTime, endTime);
                return dsClinicRecord;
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
        /// 按时间（截止日期）查询医生开药统计
        /// 已领药标记（LEECHDOMSTATE）=1
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <returns>查询医生开药统计</returns>
        public DataSet FindSendLeechdomInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            DataSet dsSendLeechdomDrug = null;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // With a string start and a DateTime end, the pharmacy comes first here. The
                // three-string overload further down takes the times first and the pharmacy last,
                // and a call with three strings binds to that one.
                dsSendLeechdomDrug = diagSendLeechdomDAO.FindSendLeechdomInfo(pharmacyId, startTime, endTime);
                return dsSendLeechdomDrug;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按时间（截止日期）查询医生开药统计总数
        /// 已领药标记（LEECHDOMSTATE）=1
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <returns>处方总计一共有多少药品个数统计</returns>
        public DataSet FindSendLeechdomSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            DataSet dsSendLeechdomDrug = null;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // Same arguments as the FindSendLeechdomInfo overload just above, but calls
                // FindSendLeechdomSumInfo for the totals.
                dsSendLeechdomDrug = diagSendLeechdomDAO.FindSendLeechdomSumInfo(pharmacyId, startTime, endTime);
                return dsSendLeechdomDrug;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据明细帐号查询门诊发药记录表信息
        /// </summary>
        /// <param name="DetailID">明细帐号</param>
        /// <returns>门诊发药记录表信息</returns>
        public DataSet QuerySendLeechdomByDetailID(string DetailID)
        {
            DataSet ecipeMedicineSet = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // The same DAO query that insertEntity uses for its duplicate check and
                // ReturnMedicine uses to find send records. Here it runs on its own connection and
                // without a transaction.
                ecipeMedicineSet = diagSendLeechdomDAO.QuerySendLeechdomByDetailID(DetailID);
                return ecipeMedicineSet;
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
        /// 退药统计（By 时间段）（门诊）
        /// </summary>
        /// <param name="operatorOfficeId">操作药房ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>退药统计（门诊）</returns>
        public DataSet FindReturnLeechdomInfo(string operatorOfficeId, DateTime startTime, DateTime endTime)
        {
            DataSet dsLeechdomReturnLeechdom = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // The DateTime range makes this the time-based overload. Unlike the one- and
                // two-argument forms, it opens no transaction.
                dsLeechdomReturnLeechdom = diagSendLeechdomDAO.FindReturnLeechdomInfo(operatorOfficeId, startTime, endTime);
                return dsLeechdomReturnLeechdom;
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
        /// 据操作时间段药剂科发药信息(门诊召回)
        /// </summary>
        /// <param name="operatorId">OperatorId</param>
        /// <param name="startTime">查询起始日期</param>
        /// <returns>发药记录</returns>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime)
        {
            DataSet dsLeechdomInfo = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Takes only a start time. The overload below adds an end time and calls the DAO's
                // three-argument form.
                dsLeechdomInfo = diagSendLeechdomDAO.FindLeechdomStatisticInfo(operatorId, startTime);
                return dsLeechdomInfo;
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
        /// 根据开始、结束时间段查询门诊发药信息(门诊召回)
        /// </summary>
        /// <param name="operatorId">OperatorId</param>
        /// <param name="startTime">StartTime</param>
        /// <param name="endTime">EndTime</param>
        /// <returns>DataSet</returns>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime, DateTime endTime)
        {
            DataSet dsLeechdomInfo = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Both times are passed as DateTime. This method supplies no default when they are
                // equal or reversed.
                dsLeechdomInfo = diagSendLeechdomDAO.FindLeechdomStatisticInfo(operatorId, startTime, endTime);
                return dsLeechdomInfo;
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
        /// 查询药剂科工作量(发药)
        /// </summary>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Half">上下午</param>
        /// <returns>药剂科工作量(发药)</returns>
        public DataSet FindPharmacyOperatorWorkLoad(DateTime StartTime, DateTime EndTime, bool Half)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // This connection is closed in the finally block below.
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Open runs inside the try here, so a failed open is also reported as
                // LogonException. Half is passed on unchanged.
                return diagSendLeechdomDAO.FindPharmacyOperatorWorkLoad(StartTime, EndTime, Half);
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
        /// 重打处方药发药记录（二级审方）
        /// </summary>
        /// <param name="diagnoseId">门诊挂号序号ID</param>        
        /// <returns> 重打处方药发药记录表信息</returns>
        public DataSet FindClinicSendLeeJddReprintInfo(string diagnoseId)
        {
            DataSet dsSendLeeReprintInfo = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {

                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Keyed by DIAGNOSEID alone, with no pharmacy filter at this level.
                dsSendLeeReprintInfo = diagSendLeechdomDAO.FindClinicSendLeeJddReprintInfo(diagnoseId);
                return dsSendLeeReprintInfo;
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
        /// 查询候药队列页面上为了显示病人信息而添加的方法
        /// </summary>
        /// <param name="detailId">detailId</param>
        /// <returns>病人信息</returns>
        public DataSet FindDetailPatientInfo(string detailId)
        {
            DataSet dsDetailPatientInfo = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {

                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Looks up by account ID only and returns the result without change.
                dsDetailPatientInfo = diagSendLeechdomDAO.FindDetailPatientInfo(detailId);
                return dsDetailPatientInfo;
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
        /// 根据发药时间,从发药窗口界面,取出病人ID---病人的合计信息,根据病人ID的不同统计病人的不同挂号信息
        /// </summary>
        /// <param name="sendLee">发药时间</param>
        /// <returns>病人信息---病人的合计信息</returns>
        public DataSet FindPatientInfo(DateTime sendLee)
        {
            DataSet dsPatientInfo = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // The single DateTime is the only filter passed on. Any day boundaries come from
                // the DAO query.
                dsPatientInfo = diagSendLeechdomDAO.FindPatientInfo(sendLee);
                return dsPatientInfo;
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
        /// 退药统计,根据明细帐号ID查询明细帐号费用等的信息
        /// </summary>
        /// <param name="detailId">明细帐号</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns>退药统计</returns>
        public DataSet FindReturnLeechdomPatientInfo(string detailId, string pharmacyId)
        {
            DataSet dsReturnLeechdomInfo = null;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Account and pharmacy are passed on unchanged, in that order.
                dsReturnLeechdomInfo = diagSendLeechdomDAO.FindReturnLeechdomPatientInfo(detailId, pharmacyId);
                return dsReturnLeechdomInfo;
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
        /// 查询退药重发的处方发药记录
        /// </summary>
        /// <param name="detailId">明细帐号</param>
        /// <returns>退药重发的处方药记录信息</returns>
        public DataSet FindReSendLeechdomInfo(string detailId)
        {
            DataSet ecipeMedicineSet = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Reads by account alone, with no transaction. ReturnLeechdomResend, by contrast,
                // reads the send records inside its own transaction.
                ecipeMedicineSet = diagSendLeechdomDAO.FindReSendLeechdomInfo(detailId);
                return ecipeMedicineSet;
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
        /// 查询退药药品统计信息
        /// </summary>
        /// <param name="operatorId">当前操作时ID</param>
        /// <param name="startTime">起始时间</param>
        /// <returns>退药药品统计信息</returns>
        public DataSet FindStatisticInfo(string operatorId, DateTime startTime)
        {
            DataSet dsReturnLeechdomInfo = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Takes a DateTime start. The overload below takes string start and end times
                // instead.
                dsReturnLeechdomInfo = diagSendLeechdomDAO.FindStatisticInfo(operatorId, startTime);
                return dsReturnLeechdomInfo;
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
        /// 根据药房查询发药记录
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns>查询发药记录</returns>
        public DataSet FindSendLeechdomInfo(string startTime, string endTime, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataSet dsSendLeechdomInfo = null;
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Three strings, with the times first and the pharmacy last. The overload that
                // takes a DateTime end puts the pharmacy first.
                dsSendLeechdomInfo = diagSendLeechdomDAO.FindSendLeechdomInfo(startTime, endTime, pharmacyId);
                return dsSendLeechdomInfo;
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
        /// 查询退药药品统计信息
        /// </summary>
        /// <param name="operatorId">当前操作时ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <returns>退药药品统计信息</returns>
        public DataSet FindStatisticInfo(string operatorId, string startTime, string endTime)
        {
            DataSet dsReturnLeechdomInfo = null;

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // String times are forwarded unchanged, as in the other string-dated reports here.
                dsReturnLeechdomInfo = diagSendLeechdomDAO.FindStatisticInfo(operatorId, startTime, endTime);
                return dsReturnLeechdomInfo;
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
        /// 获取定价类药品的出入库统计情况
        /// </summary>
        /// <param name="PharmacyID">药房标示</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>出入库统计</returns>
        public DataSet GetInOutPharmacyGather(string PharmacyID, DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO clinicRecordDAO = new DiagSendLeechdomDAO(data);
                // Open is inside the try, so an open failure is wrapped too. This overload filters
                // by pharmacy; the next one covers the time range alone.
                return clinicRecordDAO.GetInOutPharmacyGather(PharmacyID, StartTime, EndTime);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 获取定价类药品的出入库统计情况
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>出入库统计</returns>
        public DataSet GetInOutPharmacyGather(DateTime StartTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO clinicRecordDAO = new DiagSendLeechdomDAO(data);
                // No pharmacy argument, so the DAO's two-argument GetInOutPharmacyGather runs.
                return clinicRecordDAO.GetInOutPharmacyGather(StartTime, EndTime);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 退药召回
        /// </summary>
        /// <param name="operatorOfficeId">药房</param>
        /// <param name="diagnoseId">识别号</param>
        /// <returns></returns>
        public DataSet FindReturnLeeInfo(string operatorOfficeId, string diagnoseId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            DataSet dsReturnLeechdomInfo = null;
            data.Open();
            try
            {
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // Pharmacy comes first and registration ID second, the reverse of
                // QueryReturnLeechdomByDiagnoseId further down.
                dsReturnLeechdomInfo = diagSendLeechdomDAO.FindReturnLeeInfo(operatorOfficeId, diagnoseId);
                return dsReturnLeechdomInfo;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据明细帐号取病人基本信息
        /// </summary>
        /// <param name="Detailaccountid">明细账号</param>
        /// <returns></returns>
        public DataSet QueryPatientInfo(string Detailaccountid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO ClinicRecordDAO = new DiagSendLeechdomDAO(data);
                // Returns the DAO result from inside the try. The finally block still closes the
                // connection after the value is computed.
                return ClinicRecordDAO.QueryPatientInfo(Detailaccountid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 医生工作量统计--开药医生ID,开药人数，开药次数
        /// </summary>
        /// <param name="officeId">处方归属科室</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>医生工作量统计信息</returns>
        public DataSet FindClinicRecipeDetail(string officeId, string startTime, string endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // Office and string times are forwarded in order. FindClinicRecipeSum below takes
                // the same arguments for the totals.
                return diagSendLeechdomDAO.FindClinicRecipeDetail(officeId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 医生工作量统计总人次
        /// </summary>
        /// <param name="officeId">处方归属科室</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>医生工作量统计信息</returns>
        public DataSet FindClinicRecipeSum(string officeId, string startTime, string endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // Same three arguments as FindClinicRecipeDetail, but a different DAO query.
                return diagSendLeechdomDAO.FindClinicRecipeSum(officeId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询领药情况(药剂科业务量按照人次统计，药剂科业务量统计表)
        /// </summary>
        /// <param name="pharmacyId">药房</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <returns>业务量统计表</returns>
        public DataSet FindRequestLeechdom(string pharmacyId, string startTime, string endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // Forwarded unchanged: the pharmacy first, then the string start and end times.
                return diagSendLeechdomDAO.FindRequestLeechdom(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 按照明细帐号查询的方法，用于 门诊发药―医生开药统计
        /// </summary>
        /// <param name="DetailAccountId">明细帐号</param>
        /// <returns>明细查询</returns>
        public DataSet FindDetailAccountIdLeechdomInfo(string DetailAccountId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // One account ID in, the DAO result out. Nothing is filtered or reshaped here.
                return diagSendLeechdomDAO.FindDetailAccountIdLeechdomInfo(DetailAccountId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 门诊带药二级审方明细账本
        /// </summary>
        /// <param name="pharmacyId">药房</param>
        /// <param name="toxicity">毒性</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>明细查询</returns>
        public DataSet FindPatientJmdLeechdomUseInfo(string pharmacyId, string toxicity, string startTime, string endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // toxicity is a string passed straight to the DAO. This method attaches no meaning
                // to its values.
                return diagSendLeechdomDAO.FindPatientJmdLeechdomUseInfo(pharmacyId, toxicity, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }



        /// <summary>
        /// 获取门诊处方药的明细/总价表查询信息
        /// </summary>
        /// <param name="registerId">RegisterId</param>
        /// <param name="detailId">DetailId</param>
        /// <param name="state">State</param>
        /// <param name="startTime">StartTime</param>
        /// <param name="endTime">EndTime</param>
        /// <param name="useLeechdomType">UseLeechdomType</param>
        /// <returns>DataSet</returns>
        public DataSet FindClinicShuYeLeechdomInfo(string registerId, string detailId, int state, string startTime, string endTime, string useLeechdomType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(data);
                // state is an int and the times are strings. All six values go to the DAO in the
                // order received.
                return diagSendLeechdomDAO.FindClinicShuYeLeechdomInfo(registerId, detailId, state, startTime, endTime, useLeechdomType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据门诊挂号号查询门诊处方药退药信息
        /// 门诊退药
        /// </summary>
        /// <param name="diagnoseId">门诊挂号号</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns>得到退药不退药的信息</returns>
        public DataSet QueryReturnLeechdomByDiagnoseId(string diagnoseId, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Registration ID first and pharmacy second here, the reverse of FindReturnLeeInfo
                // above.
                return diagSendLeechdomDAO.QueryReturnLeechdomByDiagnoseId(diagnoseId, pharmacyId);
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
        /// 退药统计（By 门诊号）
        /// </summary>
        /// <param name="diagnoseId">门诊挂号号</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <returns>退药统计因为门诊号</returns>
        public DataSet FindDiagnoseIdReturnLeechdomInfo(string diagnoseId, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Same argument order as QueryReturnLeechdomByDiagnoseId.
                return diagSendLeechdomDAO.FindDiagnoseIdReturnLeechdomInfo(diagnoseId, pharmacyId);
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
        /// 根据门诊挂号号取某病人某次就诊的信息
        /// </summary>
        /// <param name="diagnoseId">门诊挂号序号</param>
        /// <returns>病人就诊的信息</returns>
        public DataSet QueryPatientInfoByDiagnoseId(string diagnoseId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // By registration ID only. QueryPatientInfo above does the same lookup by account
                // ID.
                return diagSendLeechdomDAO.QueryPatientInfoByDiagnoseId(diagnoseId);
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
        /// 根据药房，处方ID,取门诊发药记录
        /// </summary>
        /// <param name="pharmacyId">药房</param>
        /// <param name="leechdomNo">处方编号</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <returns>发药联查医嘱</returns>
        public DataSet FindSendLeechdomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Four strings: pharmacy, then drug number, then times. FindReturnLeechdomInfo
                // below takes the same four in the same order.
                return diagSendLeechdomDAO.FindSendLeechdomInfo(pharmacyId, leechdomNo, startTime, endTime);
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
        /// 退药信息查询
        /// </summary>
        /// <param name="pharmacyId">药房</param>
        /// <param name="leechdomNo">处方编号</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <returns>退药联查医嘱</returns>
        public DataSet FindReturnLeechdomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Four-string overload of FindReturnLeechdomInfo. The overloads higher up take one
                // string, two strings, or a DateTime range instead.
                return diagSendLeechdomDAO.FindReturnLeechdomInfo(pharmacyId, leechdomNo, startTime, endTime);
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
        /// 根据门诊挂号号查询门诊处方药发药信息
        /// </summary>
        /// <param name="diagnoseId">门诊挂号号</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="sendLeeDateTime">发药时间</param>
        /// <returns>发药信息</returns>
        public DataSet FindDiagnoseIdSendLeeInfo(string diagnoseId, string pharmacyId, DateTime sendLeeDateTime)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // The DateTime third argument selects this overload over the two-argument
                // FindDiagnoseIdSendLeeInfo.
                return diagSendLeechdomDAO.FindDiagnoseIdSendLeeInfo(diagnoseId, pharmacyId, sendLeeDateTime);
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
        /// 根据明细帐号查询门诊处方药发药信息
        /// </summary>
        /// <param name="detailID">明细帐号</param>
        /// <param name="leechdomState">leechdomState</param>
        /// <returns>发药信息</returns>
        public DataSet FindSendLeechdomInfo(string detailID, int leechdomState)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // leechdomState is forwarded unchanged as an int.
                return diagSendLeechdomDAO.FindSendLeechdomInfo(detailID, leechdomState);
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
        /// 根据门诊挂号号查询门诊处方药发药信息
        /// </summary>
        /// <param name="diagnoseID">门诊挂号号</param>
        /// <param name="leechdomState">处方状态</param>
        /// <param name="pharmacyID">药房ID</param>
        /// <returns>发药信息</returns>
        public DataSet FindSendLeechdomInfoByDiagnoseID(string diagnoseID, int leechdomState, string pharmacyID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // The state sits between the registration ID and the pharmacy, unlike most methods
                // here, which put the pharmacy first or last.
                return diagSendLeechdomDAO.FindSendLeechdomInfoByDiagnoseID(diagnoseID, leechdomState, pharmacyID);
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
        /// 考虑重复挂号问题，发药直接查询退药情况
        /// </summary>
        /// <param name="pharmacyID">pharmacyID</param>
        /// <param name="diagnoseID">diagnoseID</param>
        /// <returns>退药情况</returns>
        public DataSet FindClinicRequestReturnLeechdomInfo(string pharmacyID, string diagnoseID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Pharmacy first, registration second. FindRequestReturnLeechdomInfoByDetail below
                // puts the account first and the pharmacy second.
                return diagSendLeechdomDAO.FindClinicRequestReturnLeechdomInfo(pharmacyID, diagnoseID);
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
        /// 按照明细帐号查询退药情况
        /// </summary>
        /// <param name="detailAccountID">detailAccountID</param>
        /// <param name="pharmacyID">pharmacyID</param>
        /// <returns>退药情况</returns>
        public DataSet FindRequestReturnLeechdomInfoByDetail(string detailAccountID, string pharmacyID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Account first, pharmacy second, both forwarded unchanged.
                return diagSendLeechdomDAO.FindRequestReturnLeechdomInfoByDetail(detailAccountID, pharmacyID);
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
        /// 药剂科工作量统计查询(药是否发出）
        /// </summary>
        /// <param name="pharmacyId">药房</param>
        /// <param name="operatorId">操作员</param>
        /// <returns>药剂科工作量统计</returns>
        public DataSet FindEnd5SendLeechdomInfo(string pharmacyId, string operatorId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Pharmacy and operator are passed unchanged. No time range is given at this
                // level.
                return diagSendLeechdomDAO.FindEnd5SendLeechdomInfo(pharmacyId, operatorId);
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
        /// 减少门诊药房在库药品数量
        /// </summary>
        /// <param name="drEcipeMedicine">门诊药品处方记录</param>
        /// <param name="operateTime">operateTime</param>
        /// <param name="operatorId">操作员ID</param>
        /// <param name="data">数据连接</param>
        /// <returns>消息状态，0 表示成功</returns>
        public int MinusStoreAmountForJs(DataRow drEcipeMedicine, IDataAccess data, DateTime operateTime, string operatorId)
        {
            ListDrugStorageProxy listDrugStorageProxy = null;
            // The proxy is created with the same connection but is not used below.
            if (null == listDrugStorageProxy) listDrugStorageProxy = new ListDrugStorageProxy(data);
            int messageState;
            string leechdomNo = string.Empty;
            string storeroomId = string.Empty;
            int messageMinus = 0;

            //减库存的药房
            storeroomId = drEcipeMedicine["STOREROOMID"].ToString().Trim();

            // Truncated to int, as in MinusClinicStoreAmount. Stock always comes from STOREROOMID,
            // with no stock-timing or material setting consulted.
            int amount = Convert.ToInt32(drEcipeMedicine["AMOUNT"]);

            try
            {
                // The prescribed drug number is always used; ISCHANGELEECHDOMSTATE is not read in
                // this method.
                leechdomNo = drEcipeMedicine["LEECHDOMNO"].ToString().Trim();
                ListDrugStorageDAO listDrugStorageDAO = new ListDrugStorageDAO(data);
                // Same order as MinusClinicStoreAmount: batch deduction first, with any non-zero
                // status returned before details or totals are written.
                DataSet dsEcipeDetails = listDrugStorageDAO.MinusListStoreAmountForJS(drEcipeMedicine, operateTime, out messageMinus);
                log.Info("便民药房5 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                if (0 != messageMinus)
                {
                    return messageMinus;
                }

                EcipeDetailDAO ecipeDetailDAO = new EcipeDetailDAO(data);
                // Details are written only after the batch step reports a zero status, in the same
                // order as MinusClinicStoreAmount.
                ecipeDetailDAO.insertEntity(dsEcipeDetails);
                log.Info("便民药房6 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                log.Info("便民药房3.1 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);

                CountDrugstoreDAO countDrugStorageDAO = new CountDrugstoreDAO(data);
                messageState = countDrugStorageDAO.UpdateStorageAmout(storeroomId, leechdomNo, amount * -1);

                log.Info("便民药房4 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);

                #region 药品配件处理
                BusinessRules.His.Storeroom.AdjustPriceRules adjustPriceRules = new BusinessRules.His.Storeroom.AdjustPriceRules();
                // Posted with the same "门诊发药" label as MinusClinicStoreAmount, using this row's
                // DIAGNOSEID and the STOREROOMID pharmacy.
                adjustPriceRules.RefundProfitLossSendLee(data, operatorId, operateTime, storeroomId, dsEcipeDetails, drEcipeMedicine["DIAGNOSEID"].ToString(), "门诊发药");
                #endregion

                log.Info("便民药房7 操作员ID:" + operatorId + "开始时间：" + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                // Neither opens nor commits anything. The writes above stand or fall with whatever
                // transaction the caller holds on data.
                return 0;
            }
            catch (Exception e)
            {
                // Wrapped without rollback, because the caller owns the transaction on data.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 门诊验药中药药品使用统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="statType">统计方式：医生 科室 诊断</param>
        /// <param name="pharmacyID">药房ID</param>
        /// <param name="officeID">科室ID</param>
        /// <param name="doctorID">医生ID</param>
        /// <returns>门诊验药中药药品使用统计</returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string statType,
            string pharmacyID, string officeID, string doctorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Six filters forwarded in order. statType is passed as given and interpreted by
                // the DAO.
                return diagSendLeechdomDAO.FindSendSelfLeechdomSum(startTime, endTime, statType, pharmacyID, officeID, doctorID);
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
        /// 根据发药时间为限制条件，查询门诊处方药发药信息
        /// </summary>
        /// <param name="diagnoseId">门诊挂号号</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="sendLeeDateTime">发药时间</param>
        /// <returns>发药信息</returns>
        public DataSet FindSendLeeInfoByDiagnoseId(string diagnoseId, string pharmacyId, DateTime sendLeeDateTime)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // Same parameters as the three-argument FindDiagnoseIdSendLeeInfo, but calls
                // FindSendLeeInfoByDiagnoseId, a separate DAO query.
                return diagSendLeechdomDAO.FindSendLeeInfoByDiagnoseId(diagnoseId, pharmacyId, sendLeeDateTime);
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
        /// 根据明细帐号取某病人某次就诊的发药记录
        /// </summary>
        /// <param name="DetailAccountID">明细帐号</param>
        /// <returns>病人某次就诊的发药记录</returns>
        public DataSet FindSendLeeInfoByDetailAccountId(string DetailAccountID)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                DiagSendLeechdomDAO diagSendLeechdomDAO = new DiagSendLeechdomDAO(dataAccess);
                // By account ID, like GetDiafSendLeeByDetailAccountId above, but through a
                // different DAO query.
                return diagSendLeechdomDAO.FindSendLeeInfoByDetailAccountId(DetailAccountID);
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
        #endregion
    }

}
