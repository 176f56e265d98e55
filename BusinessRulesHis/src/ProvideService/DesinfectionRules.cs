/*
 * Business-layer operations on disinfection records (the PRS_DESINFECTION table), each running on
 * its own connection from DataAccessFactory that is opened at the start and closed in finally.
 * Inserts give every row in a call one shared "XD"-prefixed record number and a running serial.
 * Auditing marks the record as audited and reconciles each row's amount against its
 * disinfection-management record, splitting that record when only part was applied. It then adds
 * sterile-package storage rows that share one batch number and a season-based expiry date, or, in
 * the fee variant, fee rows. Every write runs inside a SingleTransaction, and any failure is
 * rethrown as LogonException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ProvideService;
using EntityData.His.ProvideService;
namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// DesinfectionBusinessRules 的摘要说明。
    /// </summary>
    public class DesinfectionRules
    {
        public DesinfectionRules()
        {
        }
        /// <summary>
        /// 添加消毒单信息，报错则抛出异常。
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Same shape in every write method: open a fresh connection, begin a SingleTransaction
            // on it, and pass that connection to every DAO so all their statements fall inside the
            // one transaction.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                // serialNo numbers the rows of this call from 1, in the order the DataTable holds
                // them.
                int serialNo = 0;
                string desinfectionRecordNo = "";
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                DesinfectionManageDAO desinfectionManage = new DesinfectionManageDAO(dataAccess);
                System.DateTime operateTime = System.DateTime.Now;

                // The record number is fetched on the same connection as the inserts, so a
                // rollback also covers whatever GetMaxID did to its counter.
                desinfectionRecordNo = ProvideServiceMaxID.GetMaxID(dataAccess, "消毒单", "消毒包消毒单最大号");
                // The counter is left-padded to eight digits behind "XD": a value of "125" becomes
                // "XD00000125". A value longer than eight digits is kept whole, because PadLeft
                // never truncates.
                desinfectionRecordNo = "XD" + desinfectionRecordNo.PadLeft(8, '0');

                // All rows get the same record number and operate time; only
                // DESINFECTIONRECORDSMALLNO differs. With three rows, the small numbers are 1, 2
                // and 3.
                foreach (DataRow newRow in entityData.Tables["PRS_DESINFECTION"].Rows)
                {
                    serialNo = serialNo + 1;
                    newRow["DESINFECTIONRECORDNO"] = desinfectionRecordNo;
                    newRow["DESINFECTIONRECORDSMALLNO"] = serialNo;
                    newRow["OPERATETIME"] = operateTime;

                    //下面的设置是因为用户修改时，一般插入新的数据再删除原来数据，这样会出现ADDSTATE值为0的情况，故在这进行了修正
                    desinfectionManage.UpdateDesinfectionAddState(newRow["DESINFECTIONNO"].ToString(), Convert.ToInt32(newRow["DESINFECTIONSMALLNO"]), 1);
                }
                // The DAO insert runs only after every row has been stamped. Any exception in the
                // loop, including a missing or non-numeric DESINFECTIONSMALLNO, skips it and rolls
                // back the ADDSTATE updates already made.
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // The rollback runs before the rethrow, so callers never see a partial insert. The
                // original exception is kept as the inner exception.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Like insertEntity, but it also assigns a fresh DESINFECTIONNO to every row instead of
        /// taking it from the input. It does not touch the management table's ADDSTATE.
        /// </summary>
        public void insertEntityWithDesinfectionNo(DataSet entityData)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                int serialNo = 0;
                string desinfectionRecordNo = "";
                string desinfectionNo = "";

                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                System.DateTime operateTime = System.DateTime.Now;

                desinfectionRecordNo = ProvideServiceMaxID.GetMaxID(dataAccess, "消毒单", "消毒包消毒单最大号");
                desinfectionRecordNo = "XD" + desinfectionRecordNo.PadLeft(8, '0');

                // A second counter, read under the key "DESINFECTIONNO" with an empty second key.
                // One value is shared by all rows of the call.
                desinfectionNo = ProvideServiceMaxID.GetMaxID(dataAccess, "DESINFECTIONNO", string.Empty);

                foreach (DataRow newRow in entityData.Tables["PRS_DESINFECTION"].Rows)
                {
                    serialNo = serialNo + 1;
                    newRow["DESINFECTIONRECORDNO"] = desinfectionRecordNo;
                    newRow["DESINFECTIONRECORDSMALLNO"] = serialNo;

                    // DESINFECTIONSMALLNO mirrors the record serial, so the first row gets 1,
                    // matching DESINFECTIONRECORDSMALLNO.
                    newRow["DESINFECTIONNO"] = desinfectionNo;
                    newRow["DESINFECTIONSMALLNO"] = serialNo;

                    newRow["OPERATETIME"] = operateTime;
                }
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 更新消毒单信息，报错则抛出异常。
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                // The DataSet is passed straight to the DAO with no stamping or numbering; which
                // rows change is left to the DAO.
                dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除消毒单信息，报错则抛出异常。
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                // The delete is transactional here, unlike DeleteDesinfectionInfo below, which
                // deletes by record number without a SingleTransaction.
                dao.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 从消毒单信息的主键模型查找数据,报错则抛出异常。
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookups open a connection but no transaction. The connection is still
            // closed in finally after the DataSet is returned.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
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
        /// 根据联合主键查询消毒单数据
        /// </summary>
        /// <param name="KeyValue">主键集合</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The overload taking an ArrayList passes a composite key to the DAO unchanged.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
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
        /// 查询所有指定科室消毒单信息的数据,报错则抛出异常。
        /// </summary>
        /// <param name="OfficeId">指定科室</param>   
        /// <param name="state">状态</param>   
        public DataSet FindDesinfectionInfo(string officeId, int state)
        {
            // Lists records for an office filtered by the numeric state. What each state value
            // means is decided inside DesinfectionDAO.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                return dao.FindDesinfectionInfo(officeId, state);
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
        /// 根据消毒包消毒单号，查询指定消毒单包的详细信息,报错则抛出异常。
        /// </summary>
        /// <param name="desinfectionNo">消毒包消毒单号</param>   
        public DataSet FindDesInfoByDesNo(string desinfectionNo)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                return dao.FindDesInfoByDesNo(desinfectionNo);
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
        /// Single-argument overload of FindDesinfectionInfo, forwarded to the DAO's matching
        /// overload by number.
        /// </summary>
        public DataSet FindDesinfectionInfo(string desinfectionNo)
        {
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                return dao.FindDesinfectionInfo(desinfectionNo);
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
        /// 根据消毒单号，删除消毒单信息,报错则抛出异常。
        /// </summary>
        /// <param name="desinfectionNo">消毒单号</param>   
        public void DeleteDesinfectionInfo(string desinfectionNo)
        {
            // No SingleTransaction is opened here; failures are only wrapped in LogonException.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                dao.DeleteDesinfectionInfo(desinfectionNo);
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
        /// 根据消毒单号，修改消毒单信息
        /// </summary>
        /// <param name="entityData">消毒单数据集</param>   
        public void UpdateDesinfectionData(DataSet entityData)
        {
            // Replaces a whole record: delete everything under the record number, then re-insert
            // the supplied rows. The row numbers are kept as supplied, not reassigned as in
            // insertEntity.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                // The record number is read from the first row of the first table, so the DataSet
                // must hold at least one row. An empty table throws, and the work is rolled back.
                dao.DeleteDesinfectionInfo(entityData.Tables[0].Rows[0]["DESINFECTIONRECORDNO"].ToString());
                // The delete and the insert share one transaction. If the insert fails, the
                // rollback restores the deleted rows.
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 消毒单审核
        /// </summary>
        public void DesinfectionAuditing(DataSet desinfectionData)
        {
            // The audit runs entirely inside one transaction: duplicate check, audit mark,
            // reconciliation of management records, and storage insert. Any failure undoes all of
            // them.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                int applyAmount = 0;
                int desinfectionAmount = 0;
                DataRow desinfectionRow = null;
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                DesinfectionManageDAO desinfectionManage = new DesinfectionManageDAO(dataAccess);
                DesinfectionManageData desinfectionManageData = new DesinfectionManageData();
                DesinfectionManageData newManageData = new DesinfectionManageData();
                System.DateTime operateTime = System.DateTime.Now;

                //临时保存审核人
                desinfectionRow = desinfectionData.Tables[0].Rows[0];

                //由于多人同时对同一个消毒单审核时，消毒管理表会不完整，故先在此进行检测是否已经审核

                string auditState = dao.FindAuditStateMark(desinfectionRow["DESINFECTIONRECORDNO"].ToString());
                // Only the exact string "1" counts as audited. Throwing inside the try sends this
                // through the rollback and out as LogonException with the message "该消毒单已经审核!".
                if ("1" == auditState)
                {
                    throw new Exception("该消毒单已经审核!");
                }

                // The auditor ID comes from the first row, like the record number. Other rows'
                // AUDITINGOPERATORID values are not read.
                dao.desinfectionAuditing(desinfectionRow["DESINFECTIONRECORDNO"].ToString(), desinfectionRow["AUDITINGOPERATORID"].ToString());

                foreach (DataRow desRow in desinfectionData.Tables["PRS_DESINFECTION"].Rows)
                {
                    //根据单号、单包号查询消毒管理
                    desinfectionManageData = (DesinfectionManageData)desinfectionManage.FindDesinfectionInfo(desRow["DESINFECTIONNO"].ToString(), Convert.ToInt32(desRow["DESINFECTIONSMALLNO"]));

                    applyAmount = Convert.ToInt32(desRow["AMOUNT"]);
                    // Only the first management row returned for the number and small number is
                    // used, so a lookup that returns no rows throws here.
                    desinfectionAmount = Convert.ToInt32(desinfectionManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"]);

                    // Three outcomes: equal amounts close the management record, a smaller applied
                    // amount splits it, and a larger applied amount matches neither branch,
                    // leaving the record unchanged.
                    if (applyAmount == desinfectionAmount)
                    {
                        // A full match sets the management state to 3 and resets ADDSTATE to 0.
                        // This undoes the ADDSTATE of 1 that insertEntity set.
                        desinfectionManage.UpdateDesinfectionState(desRow["DESINFECTIONNO"].ToString(), Convert.ToInt32(desRow["DESINFECTIONSMALLNO"]), 3);
                        //只有完全消毒审核时，才对消毒管理表的消毒完成标志进行修改
                        desinfectionManage.UpdateDesinfectionAddState(desRow["DESINFECTIONNO"].ToString(), Convert.ToInt32(desRow["DESINFECTIONSMALLNO"]), 0);
                    }
                    else if (applyAmount < desinfectionAmount)
                    {
                        // Clearing first makes the imported row the only one, so Rows[0] below is
                        // that row. Without it, a second split in the same audit would edit the
                        // previous row again.
                        newManageData.Clear();
                        newManageData.Tables["PRS_DESINFECTION_MANAGE"].ImportRow(desinfectionManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]);

                        // The new row carries the remainder. For example, if 10 are managed and 4
                        // are applied, the new row gets AMOUNT 6.
                        newManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"] = desinfectionAmount - applyAmount;
                        // The remainder is priced with this disinfection row's DESINFECTIONPRICE
                        // and rounded to 2 places: 6 × 12.5 gives 75.00.
                        newManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["MONEY"] = DecimalRound.Round((desinfectionAmount - applyAmount) * Convert.ToDecimal(desRow["DESINFECTIONPRICE"]), 2);
                        newManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["PACKSTATE"] = 2;
                        newManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["ADDSTATE"] = 0;
                        // The split row gets a small number one above the current maximum for this
                        // disinfection number, so it never collides with an existing row under it.
                        newManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["DESINFECTIONSMALLNO"] = desinfectionManage.FindMaxSmallNo(desRow["DESINFECTIONNO"].ToString()) + 1;
                        newManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["OPERATEDATE"] = operateTime;

                        // The remainder row is inserted before the original is updated. Both
                        // statements run on the same transaction.
                        desinfectionManage.insertEntity(newManageData);

                        //修改原有记录
                        desinfectionManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["AMOUNT"] = applyAmount;
                        // The original row keeps only the applied part: 4 × 12.5 = 50.00 in the
                        // example. Its PACKSTATE is set to 3, while the remainder row was given 2.
                        desinfectionManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["MONEY"] = DecimalRound.Round(applyAmount * Convert.ToDecimal(desRow["DESINFECTIONPRICE"]), 2);
                        desinfectionManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["PACKSTATE"] = 3;
                        desinfectionManageData.Tables["PRS_DESINFECTION_MANAGE"].Rows[0]["ADDSTATE"] = 0;
                        desinfectionManage.updateEntity(desinfectionManageData);
                    }
                }
                //产生存储无菌包信息
                #region 产生存储无菌包信息
                string bashNO = null;
                double days = 0;
                DateTime validityDate;
                DateTime nowDate = DateTime.Now;
                nowDate = nowDate.Date;
                string nowDateStr = nowDate.ToString("yyyyMMdd");
                // The batch counter is keyed by today's date string, so each day has its own
                // sequence.
                bashNO = ProvideServiceMaxID.GetMaxID(dataAccess, nowDateStr, "");
                // The batch number is the date as yyyyMMdd followed by the counter padded to three
                // digits: a counter of "7" yields the eight date digits then "007".
                bashNO = nowDateStr + bashNO.PadLeft(3, '0');

                #region 获取无菌包冬天、夏天消毒的天数
                days = 0;
                // Months 1–4 and 10–12 use the winter validity setting, and months 5–9 use the
                // summer one; March therefore counts as winter and July as summer. The setting's
                // DefaultValue must parse as a number.
                if (DateTime.Now.Month < 5 || DateTime.Now.Month >= 10)
                {
                    days = Convert.ToDouble(SystemInfo.SystemConfigs["无菌包冬天有效期"].DefaultValue);
                }
                else
                {
                    days = Convert.ToDouble(SystemInfo.SystemConfigs["无菌包夏天有效期"].DefaultValue);
                }
                #endregion
                // The expiry is counted from the current time including the time of day, while the
                // batch number above used only the date.
                nowDate = DateTime.Now;
                // Fractional days from the setting are honoured by AddDays; for example, 7.5 days
                // adds 7 days and 12 hours.
                validityDate = nowDate.AddDays(days);

                PackageStoreroomStorageDAO myStoreroomStorage = new PackageStoreroomStorageDAO(dataAccess);

                // One storage DataSet is built for all audited rows and inserted in one call, with
                // one batch number and one expiry date for all of them.
                PackageStoreroomStorageData packageStoreroomStorage = CreatStoreroomStorageData(desinfectionData, bashNO, validityDate);
                myStoreroomStorage.insertEntity(packageStoreroomStorage);
                #endregion
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 消毒费用记录审核
        /// </summary>
        public void DesinfectionFeeRecordAuditing(DataSet desinfectionData)
        {
            // Fee variant of the audit: the same duplicate check and audit mark, but it records
            // fee rows instead of reconciling management records or adding storage.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();
            try
            {
                //临时保存审核人
                DataRow desinfectionRow = desinfectionData.Tables[0].Rows[0];

                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);

                string auditState = dao.FindAuditStateMark(desinfectionRow["DESINFECTIONRECORDNO"].ToString());
                if ("1" == auditState)
                {
                    throw new Exception("该消毒单已经审核!");
                }

                // The record is marked audited before the fee rows are built, so a failure while
                // building fees also rolls back the mark.
                dao.desinfectionAuditing(desinfectionRow["DESINFECTIONRECORDNO"].ToString(), desinfectionRow["AUDITINGOPERATORID"].ToString());

                //添加费用信息
                DesinfectionFeeDAO desinfectionFeeDAO = new DesinfectionFeeDAO(dataAccess);
                // Fee rows are built on the same connection, so the IDs they draw from GetMaxID
                // belong to this transaction.
                desinfectionFeeDAO.insertEntity(CreatDesinfectionFee(desinfectionData, dataAccess));

                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 创建费用数据集
        /// </summary>
        /// <param name="ds">无菌物品消毒申请数据集</param>
        /// <param name="data">数据接口</param>
        /// <returns>费用数据集</returns>
        private DataSet CreatDesinfectionFee(DataSet ds, IDataAccess data)
        {
            // Builds one fee row per disinfection row, each with its own ID from GetMaxID under
            // "PRS_DESINFECTIONFEE". STOREROOMID and OPERATORID come from the first input row, so
            // an empty PRS_DESINFECTION table throws at the next line.
            DataRow row = null;
            //无菌包费用数据集
            PackageDesinfectionFeeData feedata = new PackageDesinfectionFeeData();
            //无菌物品发放申请表数据行
            DataRow provideRow = ds.Tables["PRS_DESINFECTION"].Rows[0];
            //将ApplyProvideSet中的数据信息添加到无菌包费用数据集中
            foreach (DataRow temprow in ds.Tables["PRS_DESINFECTION"].Rows)
            {
                //新建数据行
                row = feedata.Tables["PRS_DESINFECTIONFEE"].NewRow();
                //费用明细单号
                row["DESINFECTIONNO"] = ProvideServiceMaxID.GetMaxID(data, "PRS_DESINFECTIONFEE", "消毒费用记录表");
                //无菌包条目代码
                row["PACKAGEID"] = temprow["PACKAGEID"];
                //消毒价格
                row["DESINFECTIONPRICE"] = temprow["DESINFECTIONPRICE"];
                //数量
                row["AMOUNT"] = temprow["AMOUNT"];
                //金额
                row["MONEY"] = temprow["MONEY"];
                //批次号
                row["BATCHSERIAL"] = "消毒记账";
                //科室库房代码
                row["STOREROOMID"] = provideRow["STOREROOMID"];
                //科室代码
                row["OFFICEID"] = temprow["BELONGOFFICEID"];
                //无菌物品来源,需准备数据
                row["PACKAGESOURCE"] = "消毒记账";
                //操作时间
                row["OPERATEDATE"] = System.DateTime.Now;
                //操作员代码
                row["OPERATORID"] = provideRow["OPERATORID"];
                // The row is created from the table named PRS_DESINFECTIONFEE but added through
                // Tables[0], so that table must be the first in PackageDesinfectionFeeData.
                feedata.Tables[0].Rows.Add(row);
            }
            return feedata;
        }

        /// <summary>
        /// 创建无菌包的发放库房库存数据集
        /// </summary>
        /// <param name="desinfectionData">无菌物品申请发放的数据集</param>
        /// <param name="batchSerialNo">批次号</param>
        /// <param name="validityDate">有效期</param>
        /// <returns>无菌包的发放库房库存数据集</returns>
        public PackageStoreroomStorageData CreatStoreroomStorageData(DataSet desinfectionData,
           string batchSerialNo, DateTime validityDate)
        {
            // Rows with the same STOREROOMID, PACKAGEID and BELONGOFFICEID are merged into one
            // storage row. Rows with amounts 3 and 5 under the same three keys yield a single row
            // with AMOUNT 8.
            DataRow row = null;
            DataRow[] rows = null;

            PackageStoreroomStorageData storageData = new PackageStoreroomStorageData();

            foreach (DataRow tempRow in desinfectionData.Tables["PRS_DESINFECTION"].Rows)
            {
                // The filter reads the rows built so far in this call, not the database; each
                // value is embedded between single quotes in the Select expression.
                rows = storageData.Tables["PRS_PACKAGESTOREROOMSTORAGE"].Select("STOREROOMID = '" + tempRow["STOREROOMID"].ToString()
                    + "' AND PACKAGEID = '" + tempRow["PACKAGEID"].ToString() + "' AND BELONGOFFICEID = '" + tempRow["BELONGOFFICEID"].ToString() + "'");
                // Because duplicates are merged as they arrive, at most one row can match. Any
                // other count, which here means zero, adds a new row.
                if (1 == rows.Length)
                {
                    // When rows merge, only AMOUNT accumulates; the prices and other fields of the
                    // first matching input row are kept.
                    rows[0]["AMOUNT"] = Convert.ToInt32(rows[0]["AMOUNT"]) + Convert.ToInt32(tempRow["AMOUNT"]);
                }
                else
                {
                    row = storageData.Tables[0].NewRow();
                    row["STOREROOMID"] = tempRow["STOREROOMID"].ToString();
                    row["PACKAGEID"] = tempRow["PACKAGEID"].ToString();
                    // Every storage row from one call gets the same batch number and expiry date,
                    // and PUTPLACE is set to an empty string.
                    row["BATCHSERIAL"] = batchSerialNo;
                    row["AMOUNT"] = tempRow["AMOUNT"];
                    row["DESINFECTIONPRICE"] = tempRow["DESINFECTIONPRICE"].ToString();
                    row["PROVIDEPRICE"] = tempRow["PROVIDEPRICE"].ToString();
                    row["BELONGOFFICEID"] = tempRow["BELONGOFFICEID"].ToString();
                    row["PUTPLACE"] = "";
                    row["VALIDITYDATE"] = validityDate;
                    storageData.Tables[0].Rows.Add(row);
                }
            }
            return storageData;
        }

        /// <summary>
        /// 查询所有指定科室消毒单信息的数据,报错则抛出异常。
        /// </summary>
        /// <param name="OfficeId">指定科室</param>   
        /// <param name="state">状态</param>   
        public DataSet FindDesinfectionBelongOfficeInfo(string officeId, int state)
        {
            // Same pattern as FindDesinfectionInfo(officeId, state), forwarded to the DAO query
            // that filters by the owning office.
            IDataAccess dataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DesinfectionDAO dao = new DesinfectionDAO(dataAccess);
                return dao.FindDesinfectionBelongOfficeInfo(officeId, state);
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
