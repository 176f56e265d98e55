/*
 * Takes pending inpatient medication records, marks them as dispensed and writes matching
 * dispensing rows, optionally reducing pharmacy stock and posting a charge to the inpatient's
 * account. The entry points select records in different ways: by office and pharmacy, by inpatient
 * and pharmacy, by inpatient and detail account, or by an apply number. Each selects on its own
 * connection, closes it, then passes the records and the caller's send rows to insertEntity or the
 * three-set insertByApplyId. Those two open a fresh connection and run one transaction per matched
 * send row. MinusInHosStore and InHosChargeDetail get that same connection, so stock, detail and
 * charge writes commit or roll back with the dispensing rows. Two system settings, read on each
 * call, decide whether stock is reduced and whether charges are posted.
 */
using System;
using System.Data;
using Sylatro.Framework.Common;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

using BusinessRules.His.Pharmacy;

using EntityDAO.His.Pharmacy;
using EntityData.His.Pharmacy;
using EntityDAO.His.Doctor;
using EntityData.His.Doctor;
using EntityDAO.His.Storeroom;
using EntityDAO.His.Inpatient;
using EntityData.His.Inpatient;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// 描　　述：住院发药表业务规则层
    /// </summary>
    public partial class InHosSendLeechdomRules
    {
        private LogService log;
        private DateTime beginTime;
        private DateTime endTime;
        private TimeSpan span;
        private string strLog;
        private string strOperatorId;

        public InHosSendLeechdomRules()
        {
            // Only the log service is created here; the timing and operator fields keep their
            // default values until something assigns them.
            log = LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// 根据科室、药房获得处方表中数据
        /// </summary>
        /// <returns>执行结果</returns>
        public int insertByOfficeNamePharmacyId(DataSet ds, int state,out DateTime sendLeeTime)
        {
            int trans;
            DateTime operateTime;
            InHosLeechdomRecordData ecipeMedicineData = new InHosLeechdomRecordData();
            // This connection is used only to read the pending records; insertEntity opens a
            // separate one for the writes.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            InHosLeechdomRecordDAO eDAO = new InHosLeechdomRecordDAO(data);           

            try
            {
                // Office and pharmacy come from the first send row only, so every row in ds is
                // expected to share them; an empty first table throws here and is rethrown wrapped
                // as a LogonException.
                ecipeMedicineData = (InHosLeechdomRecordData)eDAO.GetLeechdomByOfficeIdPharmacyId(ds.Tables[0].Rows[0]["SENDLEECHDOMOFFICEID"].ToString().Trim(), ds.Tables[0].Rows[0]["EXECPHARMACYID"].ToString().Trim(),state);

                // Nothing is waiting for this office and pharmacy: the method reports 1 and stamps
                // the current time instead of a dispensing time.
                if (0 == ((DataSet)ecipeMedicineData).Tables["H_INHOSLEECHDOM_RECORD"].Rows.Count)
                {
                    sendLeeTime = DateTime.Now;
                    return 1;
                }
                
                // The read connection is closed before insertEntity opens its own; the finally
                // block then finds it closed and does nothing.
                data.Close();
                trans = insertEntity(ecipeMedicineData, ds, out operateTime);
                // The out time is the single timestamp insertEntity applied to every dispensing
                // row it wrote, so callers can use it to find that batch.
                sendLeeTime = operateTime;
                return trans;
            }
            catch (Exception exc)
            {
                // Any failure, including one raised inside insertEntity, reaches the caller as a
                // LogonException that keeps the original as inner exception.
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                if (!data.IsClosed)
                {
                    data.Close();
                }
            }
        }

        /// <summary>
        /// 根据住院号和药房Id查找医嘱执行表中的数据
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="state">状态</param>
        /// <returns>执行结果</returns>
        public int insertByInHosIdPharmacyId(DataSet ds, int state)
        {
            string where;
            DataRow[] rowList;
            DataRow newRow;
            int trans = 0;

            // Working table holding one entry per inpatient, so records are fetched once per
            // inpatient rather than once per send row.
            DataTable tmpIDTable = new DataTable();
            tmpIDTable.Columns.Add("INHOSID", typeof(string));
            tmpIDTable.Columns.Add("SENDLEECHDOMOFFICEID", typeof(string));
            tmpIDTable.Columns.Add("EXECPHARMACYID", typeof(string));

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                where = "INHOSID = '" + dr["INHOSID"].ToString().Trim() + "'";
                // The first send row for an inpatient fixes that inpatient's office and pharmacy;
                // later rows with the same INHOSID are ignored here. For example, send rows for
                // inpatients A, A and B give two entries, A and B.
                rowList = tmpIDTable.Select(where);

                if (rowList.Length == 0)
                {
                    newRow = tmpIDTable.NewRow();
                    newRow["INHOSID"] = dr["INHOSID"].ToString().Trim();
                    newRow["SENDLEECHDOMOFFICEID"] = dr["SENDLEECHDOMOFFICEID"].ToString().Trim();
                    newRow["EXECPHARMACYID"] = dr["EXECPHARMACYID"].ToString().Trim();                    
                    tmpIDTable.Rows.Add(newRow);
                }
            }

            DateTime operateTime;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            InHosLeechdomRecordData ecipeMedicineData = new InHosLeechdomRecordData();
            data.Open();
            InHosLeechdomRecordDAO eDAO = new InHosLeechdomRecordDAO(data);

            try
            {
                foreach (DataRow dr in tmpIDTable.Rows)
                { 
                     // Records are looked up by inpatient, office, pharmacy and the caller's state
                     // value.
                     ecipeMedicineData = (InHosLeechdomRecordData)eDAO.GetLeechdomData(dr["INHOSID"].ToString().Trim(), dr["SENDLEECHDOMOFFICEID"].ToString().Trim(), dr["EXECPHARMACYID"].ToString().Trim(),state);
                     if (0 == ((DataSet)ecipeMedicineData).Tables["H_INHOSLEECHDOM_RECORD"].Rows.Count)
                     {
                         // Code 2 marks "no pending records" for this inpatient; because trans is
                         // overwritten on each pass, the value returned reflects only the last
                         // inpatient processed.
                         trans = 2;
                     }
                     else
                     {
                         data.Close();
                         // The whole send set ds is passed, not just this inpatient's rows;
                         // insertEntity skips send rows that have no matching record in
                         // ecipeMedicineData.
                         trans = insertEntity(ecipeMedicineData, ds, out operateTime);
                    
                     }
                }
                    
               
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                if (!data.IsClosed)
                {
                    data.Close();
                }
            }
            // 0 comes from insertEntity on full success, 2 when the last inpatient had no records,
            // and 4 or -1 when stock reduction failed for all or some rows.
            return trans;
        }

        /// <summary>
        /// 根据住院号和明细账号
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <returns></returns>
        public int insertByInHosIdDetailId(DataSet ds)
        {
            int trans = 0;
            DateTime operateTime;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            InHosLeechdomRecordDAO eDAO = new InHosLeechdomRecordDAO(data);
            InHosLeechdomRecordData ecipeMedicineData = new InHosLeechdomRecordData();
            try
            {
                // Each send row is looked up by its own inpatient and detail account, so one send
                // row maps to the records of one charge detail.
                foreach (DataRow dr in ds.Tables[0].Rows)
                { 
                     ecipeMedicineData = (InHosLeechdomRecordData)eDAO.getLeechdomData(dr["INHOSID"].ToString().Trim(), dr["DETAILACCOUNTID"].ToString().Trim());
                     if (0 == ((DataSet)ecipeMedicineData).Tables["H_INHOSLEECHDOM_RECORD"].Rows.Count)
                     {
                         // Code 3 means this send row found no records; like the other loop, later
                         // iterations overwrite it.
                         trans = 3;
                     }
                     else
                     {
                         data.Close();
                         trans = insertEntity(ecipeMedicineData, ds, out operateTime);
                     
                     }
                }
                    
                
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                if (!data.IsClosed)
                {
                    data.Close();
                }
            }

            //返回值等于0表示执行正确
            return trans;
        }

        /// <summary>
        /// 根据申请单号和药房Id查找医嘱执行表中的数据
        /// </summary>
        /// <param name="applyId">申请单号</param>
        public int insertByApplyId(string applyId, DataSet ds)
        {
            string pharmacyId;
            InHosLeechdomRecordData ecipeMedicineData = new InHosLeechdomRecordData();
            ApplyDrawLeechdomData applyDrawLeechdomData = new ApplyDrawLeechdomData();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            InHosLeechdomRecordDAO eDAO = new InHosLeechdomRecordDAO(data);
            ApplyDrawLeechdomDAO applyDAO = new ApplyDrawLeechdomDAO(data);

            try
            {
                // The apply request is read with a fixed second argument of 0 before any
                // medication records are fetched.
                applyDrawLeechdomData = (ApplyDrawLeechdomData)applyDAO.FindRequestInfo(applyId, 0);

                // A missing apply request throws at once; the catch below rewraps it, so the
                // caller still sees this message.
                if (0 == applyDrawLeechdomData.Tables[0].Rows.Count)
                {
                    throw new LogonException("在申请表中没有查询到当前申请号的信息!");
                }
                // The executing pharmacy is taken from the apply request, not from the caller's
                // send rows.
                pharmacyId = applyDrawLeechdomData.Tables[0].Rows[0]["EXECPHARMACYID"].ToString().Trim();
                ecipeMedicineData = (InHosLeechdomRecordData)eDAO.FindLeechdomInfoByApplyIdPharmacyId(applyId, pharmacyId);
                if (0 == ecipeMedicineData.Tables[0].Rows.Count)
                {
                    throw new LogonException("没有此申请号的药品信息!");
                }

                // The read connection is closed before the overload below opens its own connection
                // for the writes.
                data.Close();
                return this.insertByApplyId(ecipeMedicineData, ds, applyDrawLeechdomData);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                if (!data.IsClosed)
                {
                    data.Close();
                }
            }
        }

        /// <summary>
        /// 保存住院发药表中数据
        /// </summary>
        /// <param name="ds">前台数据集</param> 
        /// <returns>操作Id</returns>
        public int insertEntity(DataSet ecipeMedicineData, DataSet ds, out DateTime operateTime)
        {
            // Counts send rows whose transaction was rolled back because stock could not be
            // reduced; it drives the return code.
            int insertNum = 0;//记录发药数量是否为0
            // Set to 1 after a successful stock reduction and 0 after a failure; the check after
            // the inner loop reads it.
            int execIsCurrent = 0;//记录执行是否成功

            DataRow newRow = null;
            string where;
            DataRow[] findRows;//根据条件查询数据行
            DataRow row;
            // Value "2" means stock is reduced here at dispensing time; any other value leaves
            // stock alone in this method.
            string reduceStore = SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            // Value "1" enables charge posting at dispensing, which also turns on price switching
            // and drug replacement below.
            string accountMark = SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue;

            DataSet changeDs;
            DataRow addRow;
            InHosSendLeechdomData inHosSendLeechdomData = new InHosSendLeechdomData();
            InHosChargeDetailData ihcdData = new InHosChargeDetailData();

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
            InHosLeechdomRecordDAO ecipeMedicineDAO = new InHosLeechdomRecordDAO(data);
            InHosChargeDetailDAO ihcdDAO = new InHosChargeDetailDAO(data);
            LeechdomChangeDAO lcDAO = new LeechdomChangeDAO(data);
            SingleTransaction trans = new SingleTransaction(data);
            // Read from the first send row only and cast straight to int, so the column must hold
            // an Int32; the value applies to every row.
            int isChangeMark = (int)ds.Tables[0].Rows[0]["ISCHANGEPHARMACY"];//药品根据药房是否替换 1 表示替换 0 表示不替换

            try
            {
                // Taken once, so every dispensing row, stock entry and charge in this call shares
                // the same time.
                operateTime = System.DateTime.Now;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    where = "INHOSID = '" + dr["INHOSID"].ToString().Trim() + "' and DETAILACCOUNTID = '" + dr["DETAILACCOUNTID"].ToString().Trim() + "'";
                    // Pending records matching this send row's inpatient and detail account; a
                    // send row with no match is skipped, gets no transaction and is not counted in
                    // insertNum.
                    findRows = ecipeMedicineData.Tables["H_INHOSLEECHDOM_RECORD"].Select(where);

                    if (!(findRows.Length > 0))
                    {
                        continue;
                    }
                    // The dispensing set is cleared so each transaction inserts only the rows
                    // built for the current send row.
                    inHosSendLeechdomData.Clear();
                    trans.Begin();
                    foreach (DataRow dc in findRows)
                    {
                        if ("1" == accountMark)
                        {
                            // For long-term and temporary orders the price and amount are swapped
                            // for the TJH-prefixed values before anything is copied or charged.
                            if ("长期" == dc["LEECHSOURCETYPE"].ToString().Trim() || "临时" == dc["LEECHSOURCETYPE"].ToString().Trim())
                            {
                                dc.BeginEdit();
                                dc["UNITPRICE"] = dc["TJHUNITPRICE"];
                                dc["MONEY"] = dc["TJHMONEY"];
                                dc.EndEdit();
                            }
                        }
                        //药品进行替换
                        if ("2" == reduceStore && "1" == accountMark)
                        {
                            // When a replacement is registered for this drug number, only the
                            // first match is used and the drug number and prices are rewritten to
                            // it.
                            changeDs = lcDAO.FindChangeInfo(dc["LEECHDOMNO"].ToString().Trim());
                            if (changeDs.Tables[0].Rows.Count > 0)
                            {
                                row = changeDs.Tables[0].Rows[0];
                                dc.BeginEdit();
                                dc["LEECHDOMNO"] = row["NEWLEECHDOMNO"].ToString().Trim();
                                dc["UnitPrice"] = System.Convert.ToDecimal(row["RETAILPRICE"]);
                                // The amount is recalculated at the new retail price: 3 units at
                                // 12.50 give 37.50.
                                dc["Money"] = System.Convert.ToInt32(dc["Amount"]) * System.Convert.ToDecimal(row["RETAILPRICE"]);
                                dc.EndEdit();
                            }
                        }
                        dc.BeginEdit();
                        // Flagging the record as dispensed is what makes it appear in GetChanges
                        // and be written back below.
                        dc["SENDLEECHDOMMARK"] = 1;
                        //库房初始化
                        dc["STOREROOMID"] = dr["EXECPHARMACYID"].ToString().Trim();
                        dc.EndEdit();
                        // Each dispensing row copies the record's values after the price and
                        // replacement edits above, with doctor, pharmacy and operator taken from
                        // the send row.
                        newRow = ((DataSet)inHosSendLeechdomData).Tables[0].NewRow();
                        newRow["ID"] = 1;
                        newRow["AMOUNT"] = dc["AMOUNT"].ToString().Trim();
                        newRow["BILLOFDOCTORID"] = dc["BILLOFDOCTORID"].ToString().Trim();
                        newRow["BILLOFOFFICEID"] = dc["BILLOFOFFICEID"].ToString().Trim();
                        newRow["CURRENTINHOSMARK"] = dc["CURRENTINHOSMARK"].ToString().Trim();
                        newRow["DETAILACCOUNTID"] = dc["DETAILACCOUNTID"].ToString().Trim();
                        newRow["DOSAGE"] = dc["DOSAGE"].ToString().Trim();
                        newRow["DOSAGEPHYSICIANID"] = dr["DOSAGEPHYSICIANID"].ToString().Trim();
                        newRow["ECIPEOPERATEDATE"] = dc["OPERATEDATE"];
                        newRow["ECIPEOPERATORID"] = dc["OPERATORID"].ToString().Trim();
                        newRow["ECIPESTOREROOMID"] = dc["STOREROOMID"].ToString().Trim();
                        newRow["EXECPHARMACYID"] = dr["EXECPHARMACYID"].ToString().Trim();
                        newRow["INHOSID"] = dc["INHOSID"].ToString().Trim();
                        newRow["LEAVEHOSLEECHDOM"] = dc["LEAVEHOSLEECHDOM"];
                        newRow["LEECHDOMNO"] = dc["LEECHDOMNO"].ToString().Trim();
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["MONEY"] = dc["MONEY"];
                        newRow["OCCUROFFICEID"] = dc["OCCUROFFICEID"].ToString().Trim();                        
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["OPERATORID"] = dr["OPERATORID"].ToString().Trim();                        
                        newRow["UNITPRICE"] = dc["UNITPRICE"];
                        ((DataSet)inHosSendLeechdomData).Tables[0].Rows.Add(newRow);
                        
                        //减库存
                        if (reduceStore == "2")
                        {
                            try
                            {
                                // Runs on the transaction's connection, so stock and detail writes
                                // roll back with the dispensing rows if the group fails.
                                MinusInHosStore(dc, data,operateTime);
                                execIsCurrent = 1;
                            }
                            catch 
                            {
                                execIsCurrent=0;  
                                // Only this record's pending edits are reverted; break stops the
                                // remaining records of this send row.
                                dc.RejectChanges(); 
                                break; 
                            }
                        }
                    }
                    
                    if ("2" == reduceStore)
                    {
                        if (execIsCurrent == 0)
                        {
                            // A failed stock reduction rolls back everything done for this send
                            // row and goes on to the next, so one bad drug does not stop the
                            // batch.
                            trans.Rollback();
                            insertNum++;
                            continue;
                        }
                    }
                    inHosSendLeechdomDAO.insertEntity((DataSet)inHosSendLeechdomData);
                    // Only edited records are written back; AcceptChanges then clears their state
                    // so the next send row does not write them again.
                    ecipeMedicineDAO.updateEntity(ecipeMedicineData.GetChanges());
                    ecipeMedicineData.AcceptChanges();
                    if ("1" != accountMark)
                    {
                        // Without charge posting, a pharmacy change is applied to the existing
                        // charge record instead, when stock is reduced here and the send set asked
                        // for replacement.
                        if ("2" == reduceStore && 1 == isChangeMark)
                        {
                            changeDs = new DataSet();
                            //修改药品收费记录的执行科室
                            changeDs = ihcdDAO.FindChargeInfo(dr["INHOSID"].ToString().Trim(),dr["DETAILACCOUNTID"].ToString().Trim(),System.Convert.ToInt32(dr["CURRENTINHOSMARK"]),0);
                            // The executing office is changed only when exactly one charge row
                            // matches; otherwise the update call below gets the set unchanged.
                            if (1 == changeDs.Tables[0].Rows.Count)
                            {
                                addRow = changeDs.Tables[0].Rows[0];
                                addRow.BeginEdit();
                                addRow["EXECOFFICEID"] = dr["EXECPHARMACYID"].ToString().Trim();
                                addRow.EndEdit();
                            }
                            ihcdDAO.updateEntity(changeDs);
                        }
                    }
                    else if ("1" == accountMark)
                    {
                        // With charge posting on, a new charge is built from the same matched
                        // records, inside this send row's transaction.
                        InHosChargeDetail(findRows, dr,operateTime, data);
                    }
                    trans.Commit();
                }
                
                // Codes: 0 when no send row failed, 4 when failures equal the total send-row
                // count, -1 for a partial failure. For example, 5 send rows with 2 failures give
                // -1.
                if (insertNum > 0)
                {
                    if (insertNum == ds.Tables[0].Rows.Count)
                    {
                        return 4;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception exc)
            {
                // An exception outside the stock step rolls back the open transaction; send rows
                // already committed stay committed.
                trans.Rollback();
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                // The connection this method opened is always closed, whatever the outcome.
                data.Close();
            }
        }

        /// <summary>
        ///  保存住院发药表中数据
        /// </summary>
        /// <param name="dsLeechdomInfo">药品信息</param>
        /// <param name="dsSendLeeInfo">发药信息</param>
        /// <param name="dsApply">申请表信息</param>
        /// <returns></returns>
        public int insertByApplyId(DataSet dsLeechdomInfo, DataSet dsSendLeeInfo, DataSet dsApply)
        {
            int insertNum = 0;
            int execIsCurrent = 0;
            DataRow newRow = null;
            string where;
            DataRow[] findRows;
            DataRow row;
            DataSet changeDs;

            // Same settings as in insertEntity: "2" reduces stock here, and "1" enables charging,
            // price switching and replacement.
            string reduceStore = SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            string accountMark = SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue;
            InHosSendLeechdomData inHosSendLeechdomData = new InHosSendLeechdomData();
            InHosChargeDetailData ihcdData = new InHosChargeDetailData();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);
            InHosLeechdomRecordDAO ecipeMedicineDAO = new InHosLeechdomRecordDAO(data);
            InHosChargeDetailDAO ihcdDAO = new InHosChargeDetailDAO(data);
            LeechdomChangeDAO lcDAO = new LeechdomChangeDAO(data);
            SingleTransaction trans = new SingleTransaction(data);
            ApplyDrawLeechdomDAO applyDAO = new ApplyDrawLeechdomDAO(data);
            DateTime operateTime;
            try
            {
                operateTime = System.DateTime.Now;

                foreach (DataRow dr in dsSendLeeInfo.Tables[0].Rows)
                {
                    where = "INHOSID = '" + dr["INHOSID"].ToString().Trim() + "' and DETAILACCOUNTID = '" + dr["DETAILACCOUNTID"].ToString().Trim() + "'";
                    // Records are matched on inpatient and detail account, as in insertEntity, but
                    // taken from the first table of the supplied set.
                    findRows = dsLeechdomInfo.Tables[0].Select(where);

                    if (!(findRows.Length > 0))
                    {
                        continue;
                    }
                    inHosSendLeechdomData.Clear();
                    trans.Begin();
                    foreach (DataRow dc in findRows)
                    {
                        if ("1" == accountMark)
                        {
                            if ("长期" == dc["LEECHSOURCETYPE"].ToString().Trim() || "临时" == dc["LEECHSOURCETYPE"].ToString().Trim())
                            {
                                dc.BeginEdit();
                                dc["UNITPRICE"] = dc["TJHUNITPRICE"];
                                dc["MONEY"] = dc["TJHMONEY"];
                                dc.EndEdit();
                            }
                        }

                        //药品进行替换
                        if ("2" == reduceStore && "1" == accountMark)
                        {
                            changeDs = lcDAO.FindChangeInfo(dc["LEECHDOMNO"].ToString().Trim());
                            if (changeDs.Tables[0].Rows.Count > 0)
                            {
                                row = changeDs.Tables[0].Rows[0];
                                dc.BeginEdit();
                                dc["LEECHDOMNO"] = row["NEWLEECHDOMNO"].ToString().Trim();
                                dc["UnitPrice"] = System.Convert.ToDecimal(row["RETAILPRICE"]);
                                dc["Money"] = System.Convert.ToInt32(dc["Amount"]) * System.Convert.ToDecimal(row["RETAILPRICE"]);
                                dc.EndEdit();
                            }
                        }

                        // Unlike insertEntity, the storeroom is not reassigned here, so stock is
                        // reduced in the record's own STOREROOMID.
                        dc.BeginEdit();
                        dc["SENDLEECHDOMMARK"] = 1;
                        dc.EndEdit();
                        newRow = ((DataSet)inHosSendLeechdomData).Tables[0].NewRow();
                        newRow["ID"] = 1;
                        newRow["AMOUNT"] = dc["AMOUNT"].ToString().Trim();
                        newRow["BILLOFDOCTORID"] = dc["BILLOFDOCTORID"].ToString().Trim();
                        newRow["BILLOFOFFICEID"] = dc["BILLOFOFFICEID"].ToString().Trim();
                        newRow["CURRENTINHOSMARK"] = dc["CURRENTINHOSMARK"].ToString().Trim();
                        newRow["DETAILACCOUNTID"] = dc["DETAILACCOUNTID"].ToString().Trim();
                        newRow["DOSAGE"] = dc["DOSAGE"].ToString().Trim();
                        newRow["DOSAGEPHYSICIANID"] = dr["DOSAGEPHYSICIANID"].ToString().Trim();
                        newRow["ECIPEOPERATEDATE"] = dc["OPERATEDATE"];
                        newRow["ECIPEOPERATORID"] = dc["OPERATORID"].ToString().Trim();
                        newRow["ECIPESTOREROOMID"] = dc["STOREROOMID"].ToString().Trim();
                        // The executing pharmacy is copied from the record's storeroom rather than
                        // from the send row.
                        newRow["EXECPHARMACYID"] = dc["STOREROOMID"].ToString().Trim();
                        newRow["INHOSID"] = dc["INHOSID"].ToString().Trim();
                        newRow["LEAVEHOSLEECHDOM"] = dc["LEAVEHOSLEECHDOM"];
                        newRow["LEECHDOMNO"] = dc["LEECHDOMNO"].ToString().Trim();
                        newRow["LEECHDOMSTATE"] = 0;
                        newRow["MONEY"] = dc["MONEY"];
                        newRow["OCCUROFFICEID"] = dc["OCCUROFFICEID"].ToString().Trim();
                        newRow["OPERATEDATE"] = operateTime;
                        newRow["OPERATORID"] = dr["OPERATORID"].ToString().Trim();
                        newRow["UNITPRICE"] = dc["UNITPRICE"];
                        // Every dispensing row is tied to the single apply request in the first
                        // row of dsApply.
                        newRow["APPLYID"] = dsApply.Tables[0].Rows[0]["APPLYID"].ToString().Trim();
                        ((DataSet)inHosSendLeechdomData).Tables[0].Rows.Add(newRow);

                        //减库存
                        if (reduceStore == "2")
                        {
                            try
                            {
                                // Stock, detail and count updates share this transaction, so a
                                // failure here can be rolled back with the group.
                                MinusInHosStore(dc, data, operateTime);
                                execIsCurrent = 1;
                            }
                            catch
                            {
                                execIsCurrent = 0;
                                // Reverts this record's edits and leaves the rest of the group
                                // unprocessed; the rollback below undoes any database writes.
                                dc.RejectChanges();
                                break;
                            }
                        }
                    }

                    if ("2" == reduceStore)
                    {
                        if (execIsCurrent == 0)
                        {
                            // The failed send row is counted and skipped; later send rows still
                            // get their own transactions.
                            trans.Rollback();
                            insertNum++;
                            continue;
                        }
                    }
                    inHosSendLeechdomDAO.insertEntity((DataSet)inHosSendLeechdomData);
                    // Writes back the dispensed flags and any price or drug changes made on the
                    // records.
                    ecipeMedicineDAO.updateEntity(dsLeechdomInfo.GetChanges());
                    
                    if ("1" == accountMark)
                    {
                        //增加收费记录
                        InHosChargeDetail(findRows, dr, operateTime, data);                        
                    }
                    trans.Commit();
                }
                // Here a complete failure returns 1 rather than 4; a partial failure still returns
                // -1.
                if (insertNum > 0)
                {
                    if (insertNum == dsSendLeeInfo.Tables[0].Rows.Count)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // Only when no send row failed is the apply request marked as sent, through
                    // its own update outside the per-row transactions.
                    dsApply.Tables[0].Rows[0].BeginEdit();
                    dsApply.Tables[0].Rows[0]["SENDMARK"] = 1;
                    dsApply.Tables[0].Rows[0].EndEdit();
                    applyDAO.updateEntity(dsApply);
                    return 0;
                }
            }
            catch (Exception exc)
            {
                trans.Rollback();
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 住院减库存
        /// </summary>
        public void MinusInHosStore(DataRow drInHosLeechdomRecord, IDataAccess data,DateTime operateTime)
        {
            // The storeroom, drug number and amount are read before the stock calls, so any caller
            // edits to these columns must be made first.
            string storeroomId = drInHosLeechdomRecord["STOREROOMID"].ToString().Trim();
            string leechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
            int amount = System.Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);
            try
            {
                ListDrugStorageDAO lsDao = new ListDrugStorageDAO(data);
                // Stock is taken from the list storage using the whole record; the returned set
                // holds the stock entries used and is saved as dispensing detail.
                DataSet inHosListStoreDs = lsDao.MinusInHosListStore(drInHosLeechdomRecord, operateTime);

                InHosLeechdomDetailDAO inHosLeechdomDetailDao = new InHosLeechdomDetailDAO(data);
                inHosLeechdomDetailDao.insertEntity(inHosListStoreDs);

                CountDrugstoreDAO countStoreDao = new CountDrugstoreDAO(data);
                // The drug's total count in this storeroom changes by the negated amount, so
                // dispensing 4 units adds -4.
                countStoreDao.UpdateCountStorageAmout(storeroomId, leechdomNo, amount * -1);
            }
            catch (Exception exc)
            {
                // Failures are rewrapped; the dispensing methods catch them to roll back the
                // affected send row.
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 增加药品记账收费信息
        /// </summary>
        public void InHosChargeDetail(DataRow[] rowList,DataRow rowSend,DateTime operatorTime, IDataAccess data)
        {
            string itemID = string.Empty;
            DataRow addRow;
            DataRow row;
            int addCount = 0;
            decimal money = 0;
            InHosChargeDetailData ihcdData = new InHosChargeDetailData();
            InHosChargeDetailDAO ihcdDAO = new InHosChargeDetailDAO(data);
            InHosRecordData ihrdData=new InHosRecordData();
            InHosRecordDAO ihrdDAO=new InHosRecordDAO(data);
            // The first record supplies the inpatient, class, doctor, office and other header
            // fields; rowList must not be empty, and the callers pass it only after a non-empty
            // match.
            row = rowList[0];
            // The first record's drug class picks the charge item code: Western medicine 01,
            // Chinese patent medicine 02, Chinese herbal medicine 03, medical materials 04; any
            // other class leaves the code empty.
            switch (row["LEECHDOMCLASS"].ToString().Trim())
            {
                case "西药":
                    itemID = "01";
                    break;
                case "中成药":
                    itemID = "02";
                    break;
                case "中草药":
                    itemID = "03";
                    break;
                case "医材":
                    itemID = "04";
                    break;
            }
          
            foreach (DataRow dc in rowList)
            {
                //计算总金额
                if (0 == System.Convert.ToInt32(dc["ISCHANGELEECHDOMSTATE"]))
                {
                    money += System.Convert.ToDecimal(dc["MONEY"]);
                }
                if (1 == System.Convert.ToInt32(dc["ISCHANGELEECHDOMSTATE"]))
                {
                    money += System.Convert.ToDecimal(dc["CHANGEMONEY"]);
                }
            }
            // The inpatient record for this stay is loaded so the charge can take its diagnosis
            // and the account balance can be updated.
            ihrdData = (InHosRecordData)ihrdDAO.FindInHosInfoByInHosID(row["INHOSID"].ToString().Trim(), System.Convert.ToInt32(row["CURRENTINHOSMARK"]));
            addRow = ((DataSet)ihcdData).Tables["H_INHOSCHARGE_DETAIL"].NewRow();
            // addCount starts at 0, so this single charge row always gets order id "1".
            addRow["ORDERID"] = (++addCount).ToString();
            addRow["ACCOUNTDEFRAY"]=0;
            addRow["ACCOUNTSTYPE"] = "划价";
            addRow["AMOUNT"] = 0;
            // The bill number is produced on the caller's connection, so it is part of the same
            // transaction.
            addRow["BILLID"]=InHosMaxSerialNo.GetMaxBillID(data, row["INHOSID"].ToString().Trim());
            addRow["BILLOFDOCTORID"] = row["BILLOFDOCTORID"].ToString().Trim();
            addRow["BILLOFOFFICEID"] = row["BILLOFOFFICEID"].ToString().Trim();
            addRow["CANCELMARK"] = 0;
            addRow["CASHDEFRAY"] = 0;
            addRow["CURRENTINHOSMARK"] = row["CURRENTINHOSMARK"];
            addRow["DETAILACCOUNTID"] = row["DETAILACCOUNTID"].ToString().Trim();
            // Diagnosis starts as the record's value and is replaced below when exactly one
            // inpatient record is found.
            addRow["DIAGNOSEID"] = row["DIAGNOSEID"].ToString().Trim();
            addRow["DISCOUNTPAY"] = 0;
            // The executing office is the send row's pharmacy, while the occurrence office is left
            // empty.
            addRow["EXECOFFICEID"] = rowSend["EXECPHARMACYID"].ToString().Trim();
            addRow["INHOSID"] = row["INHOSID"].ToString().Trim();
            addRow["ITEMID"] = itemID;
            addRow["MONEY"] =money;
            addRow["OCCUROFFICEID"] = "";
            addRow["OPERATEDATE"] = operatorTime;
            addRow["OCCURDATE"] = operatorTime;
            addRow["OPERATORID"] = rowSend["OPERATORID"].ToString().Trim();
            addRow["SELFMONEYPAY"] = 0;
            addRow["UNITPRICE"] = 0;
            addRow["MEDICARETYPE"] = row["MEDICARETYPE"].ToString().Trim();
            addRow["ESCAPECHARGEMARK"] = 0;  
            // Exactly one inpatient record must match; zero or several leave the record's
            // diagnosis in place.
            if (1 == ihrdData.Tables[0].Rows.Count)
            {
                addRow["DIAGNOSEID"] = ihrdData.Tables[0].Rows[0]["DIAGNOSEID"];
            }
                        
            ((DataSet)ihcdData).Tables["H_INHOSCHARGE_DETAIL"].Rows.Add(addRow);
            // One charge row is written for the whole group, carrying the summed amount instead of
            // one line per drug.
            ihcdDAO.insertEntity((DataSet)ihcdData);
            if (1 == ihrdData.Tables[0].Rows.Count)
            { 
                //修改金额
                row = ihrdData.Tables[0].Rows[0];
                row.BeginEdit();
                // The same sum moves the account: with money 15, a total consumed of 200 becomes
                // 215 and a balance of 500 becomes 485.
                row["TOTALCONSUMEMONEY"] =System.Convert.ToDecimal(row["TotalConsumeMoney"])+money ;
                row["BALANCEMONEY"] = System.Convert.ToDecimal(row["BalanceMoney"]) - money;
                row.EndEdit();
                ihrdDAO.updateEntity(ihrdData);
            }
        }
    }
}
