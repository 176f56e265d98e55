/*
 * Business rules for exchanging sterilized packages between offices. Each public method that
 * touches the database opens its own connection and closes it in a finally block. Methods that
 * write also run their DAO calls in one transaction. Saving an exchange numbers the header and its
 * detail rows before writing both. Auditing first checks that the exchange is not already audited
 * and marks it audited. It then moves package counts, batch stocks and durable-material stocks
 * through several DAOs, and writes disinfection and fee rows built by the helper methods. Any
 * exception in a connection-opening method resurfaces as a LogonException carrying the original
 * message.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using EntityData.His.Storeroom;
using EntityData.His.ProvideService;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Storeroom;
using EntityDAO.His.Common;



namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// 消毒包对换业务规则
    /// </summary>
    public class PackExchangeRules
    {
        /// <summary>
        /// Holds no state; every method below creates, opens and closes its own IDataAccess, so
        /// instances can be reused freely.
        /// </summary>
        public PackExchangeRules()
        {

        }
        /// <summary>
        /// 保存单条数据--调整表格时用
        /// </summary>
        /// <param name="entityData">要执行存储的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);
            //开始事务
            tran.Begin();

            // The DAO is built on the same opened connection that the transaction wraps, so its
            // write is covered by the commit or rollback below.
            try
            {
                //实例化DAO
                PackExchangeDAO DAO = new PackExchangeDAO(data);
                //写入数据
                DAO.insertEntity(entityData);

                // Commit is reached only if the DAO call returned without throwing.
                tran.Commit();

            }
            catch (Exception ex)
            {
                // Rolling back before rethrowing leaves no partial write; the caller sees a
                // LogonException whose inner exception is the original error.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                // Runs after both commit and rollback, so the connection is closed on every path.
                data.Close();
            }


        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="exchangeData">主表数据集</param>
        /// <param name="exchangeListData">细表数据集</param>
        public void insertEntity(DataSet exchangeData, DataSet exchangeListData)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);
            //开始事务
            tran.Begin();

            // Everything from numbering to both inserts happens inside one transaction, so if any
            // later step fails, the header and detail writes are undone together.
            try
            {
                //定义局部变量
                //用来记录最大细单号
                int i = 0;
                // Gets the new exchange number, which is shared by the header row and every detail
                // row.
                string strExchangeNo = "";
                // Only the first header row is used; an empty PRS_PACKEXCHANGE table makes Rows[0]
                // throw, which ends in rollback.
                DataRow rowTemp = null;
                
                //实例化DAO
                PackExchangeDAO PEDAO = new PackExchangeDAO(data);
                // Both DAOs share the connection, so the header and detail inserts land in the
                // same transaction.
                PackExchangeListDAO PELDAO = new PackExchangeListDAO(data);

                //为主表最晚计算时间字段赋值、为表产生单号
                rowTemp = exchangeData.Tables["PRS_PACKEXCHANGE"].Rows[0];
                // The exchange time is set here from the server clock, replacing whatever the
                // caller put in the row.
                rowTemp["EXCHANGETIME"] = System.DateTime.Now;
                // The raw number comes from ProvideServiceMaxID through the open connection inside
                // the transaction.
                strExchangeNo = ProvideServiceMaxID.GetMaxID(data, "对换单", "消毒包对换单最大号");
                // Example: a raw number of "123" becomes "DH00000123". A raw number longer than 8
                // characters is not padded or cut, only prefixed.
                strExchangeNo = "DH" + strExchangeNo.PadLeft(8, '0');
                // The requisition marker is read from the first detail row after this point; that
                // must happen before the loop below, which overwrites every detail EXCHANGENO.
                rowTemp["EXCHANGENO"] = strExchangeNo;
                //如果是对换申请单生成的对换单，修改积极对换申请单的状态
                //在对换单细表的对换单号后，包含该过程，将对换申请单的单号插入其中
                string requisitionNoMark=exchangeListData.Tables["PRS_PACKEXCHANGELIST"].Rows[0]["EXCHANGENO"].ToString();
                // A first detail row whose EXCHANGENO contains the requisition label marks an
                // exchange created from a requisition; only the first row is checked.
                if (requisitionNoMark.IndexOf("对换申请单") > -1)
                {
                    // The requisition's state is set to 2 on the same connection, so a later
                    // failure also rolls this change back.
                    PackageRequestDAO PRDAO = new PackageRequestDAO(data);
                    //把“对换申请单-”删除得到单号使用
                    PRDAO.UpdataRequisitionNoState(requisitionNoMark.Substring(requisitionNoMark.IndexOf('-') + 1), 2);
                }

                //为细表生成细单号,对换单号和细单号
                foreach (DataRow row in exchangeListData.Tables["PRS_PACKEXCHANGELIST"].Rows)
                {
                    // Detail numbers run 1, 2, 3… in table order, restarting for each saved
                    // exchange.
                    i++;
                    // This replaces any requisition marker with the real exchange number, so the
                    // marker cannot reach the database.
                    row["EXCHANGENO"] = strExchangeNo;
                    // EXCHANGESMALLNO counts every detail row, stopped or not.
                    row["EXCHANGESMALLNO"] = i;
                }

                //写主表数据
                PEDAO.insertEntity(exchangeData);
                //写细表数据
                PELDAO.insertEntity(exchangeListData);

                // Commit happens only after both inserts succeed.
                tran.Commit();

            }
            catch (Exception ex)
            {
                // Undoes the requisition state change and both inserts together.
                tran.Rollback();
                // Every failure, including a missing table or row, is rethrown as LogonException
                // with the original as inner exception.
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                // Closes the connection whether the save committed or rolled back.
                data.Close();
            }

           
        }

        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="entityData">要执行存储的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);
            //开始事务
            tran.Begin();

            // Mirrors insertEntity: a single DAO update inside one transaction.
            try
            {
                //实例化DAO
                PackExchangeDAO DAO = new PackExchangeDAO(data);
                //写入数据
                DAO.updateEntity(entityData);

                // Commit happens only after updateEntity returns without throwing.
                tran.Commit();

            }
            catch (Exception ex)
            {
                // Undoes the update before the wrapped exception leaves the method.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                // Closes the connection on both the success and the failure path.
                data.Close();
            }

        }

        /// <summary>
        /// 删除单个数据集
        /// </summary>
        /// <param name="entityData">删除用的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);
            //开始事务
            tran.Begin();

            // Deletes only through PackExchangeDAO with the given data set; DeleteExchangeInfo is
            // the method that removes header and details together by number.
            try
            {
                //实例化DAO
                PackExchangeDAO DAO = new PackExchangeDAO(data);
                //写入数据
                DAO.deleteEntity(entityData);

                // Commit happens only after the delete returns without throwing.
                tran.Commit();

            }
            catch (Exception ex)
            {
                // Undoes the delete before rethrowing as LogonException.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on every path.
                data.Close();
            }

        }

        /// <summary> 
        /// 读取数据
        /// </summary> 
        /// <param name="strKeyValue">主键值</param> 
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            // Reads run without a transaction; the connection is opened only for this one query.
            try
            {
                // The DAO is created only after data.Open(), so the query runs on an open
                // connection.
                PackExchangeDAO DAO = new PackExchangeDAO(data);
                // The result set is computed before the finally block closes the connection, so
                // the returned DataSet is already filled.
                return DAO.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as in the write methods.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection after the return value has been computed.
                data.Close();
            }
        }

        /// <summary> 
        /// 读取数据
        /// </summary> 
        /// <param name="KeyValue">主键值数组</param> 
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            // Same pattern as the single-key overload, but passes an ArrayList of key values to
            // the DAO.
            try
            {
                // The DAO is created on the connection opened just above.
                PackExchangeDAO DAO = new PackExchangeDAO(data);
                // The whole key list goes to the DAO in one call; this method does not loop over
                // it.
                return DAO.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                // Failures are wrapped as LogonException, as in the single-key read.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection whether the read succeeded or threw.
                data.Close();
            }
        }

        /// <summary>
        /// Looks up exchanges by office and state number through PackExchangeDAO; no transaction,
        /// because nothing is written.
        /// </summary>
        public DataSet FindExchangeInfo(string officeId, int state)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            // The office id and state are passed to the DAO unchanged.
            try
            {
                // The DAO is bound to the connection opened above.
                PackExchangeDAO DAO = new PackExchangeDAO(data);
                // The result is ready before the finally block closes the connection.
                return DAO.FindExchangeInfo(officeId, state);

            }
            catch (Exception ex)
            {
                // Failures are wrapped as LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on every path.
                data.Close();
            }

        }
        /// <summary>
        /// Looks up one exchange by its number, such as the "DH…" value made in insertEntity.
        /// </summary>
        public DataSet FindExchangeInfo(string exchangeNo)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            // No transaction is used, because this is a read only.
            try
            {
                // The DAO is bound to the connection opened above.
                PackExchangeDAO DAO = new PackExchangeDAO(data);
                // The exchange number is passed through unchanged.
                return DAO.FindExchangeInfo(exchangeNo);

            }
            catch (Exception ex)
            {
                // Failures are wrapped as LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on every path.
                data.Close();
            }

        }

        /// <summary>
        /// Removes an exchange by number from both the header and detail tables in one transaction.
        /// </summary>
        public void DeleteExchangeInfo(string exchangeNo)//删除出库记录
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);
            //开始事务
            tran.Begin();

            // Both deletes use the same connection and transaction.
            try
            {
                //实例化DAO
                PackExchangeDAO PEDAO = new PackExchangeDAO(data);
                // The detail DAO shares the connection, so its delete is undone too if the header
                // delete fails.
                PackExchangeListDAO PELDAO = new PackExchangeListDAO(data);

                // The header is deleted before the details.
                PEDAO.DeleteExchangeInfo(exchangeNo);
                // If this throws after the header delete, the rollback below restores the header
                // as well.
                PELDAO.DeleteExchangeInfo(exchangeNo);

                // Commit happens only when both deletes succeed.
                tran.Commit();

            }
            catch (Exception ex)
            {
                // Undoes whichever of the two deletes already ran.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection after commit or rollback.
                data.Close();
            }

        }

        /// <summary>
        /// Audits an exchange. Every stock change, the audit mark, and the disinfection and fee
        /// inserts happen in one transaction, so any exception below undoes all of them.
        /// </summary>
        public void ExchangeAuditing(DataSet exchangeData, DataSet exchangeListData)	//对换单出库审核
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);
            //开始事务
            tran.Begin();

            // One timestamp is taken once and reused for the audit record and the fee rows.
            try
            {
                // Holds the first header row, used for office ids, operator and exchange number
                // throughout.
                DataRow rowTemp = null;
                // The disinfection-manage rows take their own DateTime.Now later, so their time
                // can differ slightly from this value.
                DateTime timeCurrent = System.DateTime.Now;

                //实例化DAO
                PackExchangeDAO DAO = new PackExchangeDAO(data);
                // All DAOs share the one connection, so their updates share the transaction.
                PackageStoreroomStorageDAO PSSDAO = new PackageStoreroomStorageDAO(data);
                // Used to list the materials each package contains.
                ProvideServicePackedDetailDAO PPDDAO = new ProvideServicePackedDetailDAO(data);
                // Used to change durable-material stock by batch.
                MedicStorageDAO MSDAO = new MedicStorageDAO(data);
                // Writes the disinfection-manage rows at the end.
                DesinfectionManageDAO DESDAO = new DesinfectionManageDAO(data);

                // Changes package count stock per office.
                PackageCountStorageDAO PCSDAO = new PackageCountStorageDAO(data);
                // Changes per-batch package stock per office.
                PackageListStorageDAO PLSDAO = new PackageListStorageDAO(data);

                //取得对换单信息
                rowTemp = exchangeData.Tables[0].Rows[0];

                //检查一下对换单是否已经审核
                string strTemp1 = DAO.FindAuditStateMark (rowTemp["EXCHANGENO"].ToString());
                // Only the exact string "1" counts as already audited; any other returned value
                // lets the audit go on.
                if ("1" == strTemp1)
                {
                    // Thrown inside the try, so it is caught, rolled back and wrapped like any
                    // other failure.
                    throw new Exception("该对换单已经审核!");
                }
                

                //修改对换单审核信息
                DAO.ExchangeAuditing(rowTemp["EXCHANGENO"].ToString(),rowTemp["AUDITINGOPERATORID"].ToString(),timeCurrent);

                // Reused by both detail loops below.
                DataRow row;
                // Holds the amount still to be taken from batches for the current detail row.
                int i;
                // Holds the batch rows found for the current package.
                DataSet dsTemp = null;
                //修改消供科科室包受理科室库存量 和 消毒包科室具体批号库存
                foreach (object item in exchangeListData.Tables["PRS_PACKEXCHANGELIST"].Rows)
                {
                    // For each detail row, in order: lower the package count in EXISTINGOFFICEID,
                    // draw the amount from that office's batches, then lower ORIGINALOFFICEID's
                    // storeroom batch. Stopped rows are not skipped in this loop.
                    row = (DataRow)item;
                    //修改受理科室包科室库存量
                    PCSDAO.UpdateCountStorageAmout(rowTemp["EXISTINGOFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), -1 * Convert.ToInt32(row["AMOUNT"]));//传"-1"参数，说明是从条码供应科库存中减去

                    #region 修改消毒包科室具体批号库存，程序逻辑：先查询出该包的所有批号及数量信息
                    //找到相应包和批号的库存位置
                    dsTemp = PLSDAO.FindListStorageInfo(rowTemp["EXISTINGOFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), rowTemp["EXISTINGOFFICEID"].ToString());

                    // If the package has no batch rows in that office, the audit stops with a
                    // message naming the package and the OFFICE field.
                    if (0 == dsTemp.Tables[0].Rows.Count)
                    {
                        //找不到该记录，给出相应的提示
                        throw new Exception("消毒包：" + row["PACKAGENAME"].ToString() + "在“" + rowTemp["OFFICE"].ToString() + "”中不存在！");
                    }
                    else //当包的名称能在PRS_PACKAGELISTSTORAGE中消毒找到相应库存数量大于等于要出库的数量时，可以出库
                    {
                        // Batches are used up in the order the DAO returns them. Each one that is
                        // short is emptied, and the remainder carries over to the next. Example:
                        // AMOUNT 10 against batches of 4 and 8 becomes -4, then -6. The last batch
                        // is asked for the whole remainder, so if every batch is short, UpdateAmount
                        // refuses it and the audit is rolled back.
                        i = Convert.ToInt32(row["AMOUNT"]);
                        // Batches are visited in the order the DAO returns them.
                        foreach (System.Data.DataRow rowItem in dsTemp.Tables[0].Rows)
                        {
                            // The != check compares row references, so only the final DataRow
                            // object always takes the else branch. A batch holding exactly the
                            // remainder (10 against 10) also goes to the else branch and ends the
                            // loop.
                            if (Convert.ToInt32(rowItem["AMOUNT"]) < i && rowItem != dsTemp.Tables[0].Rows[dsTemp.Tables[0].Rows.Count - 1])//	如果该批号无法完全出库
                            {
                                //先将该批号从数据库中清零，同时减去相应的细包数量
                                PLSDAO.UpdateAmount(rowTemp["EXISTINGOFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), rowItem["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(rowItem["AMOUNT"]), rowTemp["EXISTINGOFFICEID"].ToString());//传"-1"参数，说明是从科室包库存中减去

                                // This runs only for a batch that was short and not last, so i
                                // stays positive when the next batch is reached.
                                i -= Convert.ToInt32(rowItem["AMOUNT"]);
                            }
                            else //	该批号可以完全出库，那么将该批号从数据库中减去剩余出库数量
                            {
                                // Takes the remainder from this batch and stops; earlier batches
                                // were emptied in full.
                                PLSDAO.UpdateAmount(rowTemp["EXISTINGOFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), rowItem["BATCHSERIAL"].ToString(), -1 * i, rowTemp["EXISTINGOFFICEID"].ToString());//传"-1"参数，说明是从科室包库存中减去
                                // Stops after the first batch able to cover the remainder, so
                                // later batches are left untouched.
                                break;
                            }
                        }
                    }
                    #endregion


                    //修改消供科相应批号库存
                    PSSDAO.UpdateStoreroomAmount(rowTemp["ORIGINALOFFICEID"].ToString(),
                        Convert.ToInt32(row["PACKAGEID"]).ToString(), row["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(row["AMOUNT"]), rowTemp["ORIGINALOFFICEID"].ToString());//传"-1"参数，说明是从供应室库存中减去
                }
                //修改包科库存量
                PCSDAO.UpdateOrInsertEntity(CreatPackageCountStorageData(exchangeData, exchangeListData));
                //修改包科库存批号明细量
                PLSDAO.UpdateOrInsertEntity(CreatPackageListStorageData(exchangeData, exchangeListData));

                //修改消供科中该消毒包使用的医疗器材的库存数量
                int tempExe = 0;
                // Holds the DAO's result count; 0 means the material stock update changed nothing.
                int tempNum = 0;
                // The batch chosen by FindMinBatchserial for each material.
                string strBatchSerial = "";
                // Holds the material rows of the current package.
                DataSet dst = null;
                // This second pass over the same detail rows handles material stock only.
                foreach (object item in exchangeListData.Tables["PRS_PACKEXCHANGELIST"].Rows)
                {
                    // Rows whose STOPFLAG is not 0 are left out. Equals(0) is true only when the
                    // cell holds a boxed Int32 zero, so DBNull or another numeric type counts as
                    // stopped.
                    row = (DataRow)item;
                    //当该记录要消除时，不需要修改其中医疗器材的数量
                    if (row["STOPFLAG"].Equals(0))
                    {
                        //修改消供科相应医疗器材批号库存
                        dst = PPDDAO.FindAllInfo(Convert.ToInt32(row["PACKAGEID"]).ToString());   //检索出该包中部包含的医疗器材
                        // Each material row of the package is checked for its type.
                        foreach (System.Data.DataRow rowTempMat in dst.Tables[0].Rows)
                        {
                            // Only materials typed as durable goods change stock; other types are
                            // ignored here.
                            if ("耐用品" == rowTempMat["MATERIALTYPE"].ToString())
                            {
                                // Material amount per package times packages exchanged. Example: 2
                                // per package × 5 packages = 10, passed as a positive number,
                                // unlike the -1 multiplied amounts above.
                                tempExe = Convert.ToInt32(rowTempMat["AMOUNT"]) * Convert.ToInt32(row["AMOUNT"]);
                                // The batch is chosen per material from ORIGINALOFFICEID's stock.
                                strBatchSerial = MSDAO.FindMinBatchserial(rowTemp["ORIGINALOFFICEID"].ToString(), rowTempMat["LEECHDOMNO"].ToString());//查找消供科最早批号
                                // The returned count is checked right below.
                                tempNum = MSDAO.UpdateMedicStorageAmout(rowTemp["ORIGINALOFFICEID"].ToString(), rowTempMat["LEECHDOMNO"].ToString(), strBatchSerial, tempExe);
                                // A result of 0 is treated as failure and aborts the whole audit.
                                if (0 == tempNum)
                                {
                                    // Thrown inside the try, so all earlier stock changes and the
                                    // audit mark are rolled back.
                                    throw new Exception("更新编号为：" + rowTempMat["LEECHDOMNO"].ToString() + " 的医材库存时没有成功！");
                                }
                            }
                        }
                    }
                }

                //建立消毒回收处理表
                DesinfectionManageData dataTemp = CreatDesinfectionManageTable(exchangeListData, data, rowTemp["BELONGOFFICEID"].ToString());
                // The disinfection rows come from CreatDesinfectionManageTable; both the storeroom
                // and owning office are the header's BELONGOFFICEID.
                DESDAO.insertEntity(dataTemp);
                //产生消毒费用记录表
                DesinfectionFeeDAO DFDAO = new DesinfectionFeeDAO(data);
                // Fee rows use the shared audit timestamp and the header's audit operator.
                DFDAO.insertEntity(CreatDesinfectionFee(exchangeData, exchangeListData, data, timeCurrent));

                // Commit happens only after every stock change and both inserts succeed.
                tran.Commit();

            }
            catch (Exception ex)
            {
                // Undoes the audit mark, all stock changes and all inserts.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on every path.
                data.Close();
            }
        }

        /// <summary>
        /// 创建消毒回收处理表
        /// </summary>
        /// <param name="exchangeListData">细表数据集</param>
        /// <param name="data">数据库接口</param>
        private DesinfectionManageData CreatDesinfectionManageTable(DataSet exchangeListData, IDataAccess data, string belongOfficeId)
        {
            //声明消毒编号
            string desinfectionNo = "";
            //声明记录数量
            int amount = 0;
            //声明行对象
            DataRow row = null;
            // Rows are added to the typed PRS_DESINFECTION_MANAGE table, which must exist in
            // DesinfectionManageData.
            DesinfectionManageData returnData = new DesinfectionManageData();
            //产生消毒编号
            desinfectionNo = ProvideServiceMaxID.GetMaxID(data,"消毒管理表最大号","");

            // Iterates the detail rows in their stored order.
            foreach (DataRow rowTemp in exchangeListData.Tables["PRS_PACKEXCHANGELIST"].Rows)
            {
                // Stopped rows are skipped, and skipped rows do not advance the counter. Example:
                // STOPFLAG values 0, 1, 0 give small numbers 1 and 2.
                if (rowTemp["STOPFLAG"].Equals(0))
                {
                    //消毒记录累加
                    amount ++;
                    //创建行
                    row = returnData.Tables["PRS_DESINFECTION_MANAGE"].NewRow();
                    //写入消毒编号
                    row["DESINFECTIONNO"] = desinfectionNo;
                    //写入消毒记录号
                    row["DESINFECTIONSMALLNO"] = amount;
                    //写入消毒包数量
                    row["AMOUNT"] = rowTemp["AMOUNT"].ToString();
                    //写入消毒科室
                    row["STOREROOMID"] = belongOfficeId;
                    //写入所属科室
                    row["BELONGOFFICEID"] = belongOfficeId;
                    //写入消毒价格
                    row["DESINFECTIONPRICE"] = rowTemp["DESINFECTIONPRICE"].ToString();
                    //写入消毒金额
                    row["MONEY"] = rowTemp["MONEY"].ToString();
                    //写入操作日期
                    row["OPERATEDATE"] = DateTime.Now;
                    //写入包编码
                    row["PACKAGEID"] = rowTemp["PACKAGEID"].ToString();
                    //写入是否处理
                    row["PACKSTATE"] = 0;
                    //写入附加标志
                    row["ADDSTATE"] = 0;
                    //写入价格
                    row["PROVIDEPRICE"] = rowTemp["PROVIDEPRICE"].ToString();

                    // Every added row shares the single desinfectionNo fetched above; rows differ
                    // only by DESINFECTIONSMALLNO.
                    returnData.Tables["PRS_DESINFECTION_MANAGE"].Rows.Add(row);
                }
            }

            // If every detail row is stopped, the data set is returned with an empty table.
            return returnData;
        }

        /// <summary>
        /// Builds one fee row per non-stopped detail row. Office ids and operator come from the
        /// header; package, price, amount, money and batch come from the detail.
        /// </summary>
        private DataSet CreatDesinfectionFee(DataSet exchangeData, DataSet exchangeListData, IDataAccess data, DateTime operateDate)
        {
            // Reassigned for each fee row inside the loop.
            DataRow rowDF = null;
            // A new typed data set whose PRS_DESINFECTIONFEE table receives the fee rows.
            PackageDesinfectionFeeData retData = new PackageDesinfectionFeeData();
            // The header row supplies the offices and the audit operator for every fee row.
            DataRow rowTemp = exchangeData.Tables["PRS_PACKEXCHANGE"].Rows[0];
            // Iterates the detail rows in their stored order.
            foreach (DataRow row in exchangeListData.Tables["PRS_PACKEXCHANGELIST"].Rows)
            {
                // The same boxed-Int32 zero test as elsewhere decides which rows get fees.
                if(row["STOPFLAG"].Equals(0))
                {
                 
                    // Unlike the manage table, GetMaxID is called once per row here rather than
                    // once for the whole set.
                    rowDF = retData.Tables["PRS_DESINFECTIONFEE"].NewRow();
                    //写入消毒单号
                    rowDF["DESINFECTIONNO"] = ProvideServiceMaxID.GetMaxID(data,"PRS_DESINFECTIONFEE","消毒费用记录表");
                    //写入包编码
                    rowDF["PACKAGEID"] = row["PACKAGEID"];
                    //写入消毒价格
                    rowDF["DESINFECTIONPRICE"] = row["DESINFECTIONPRICE"];
                    //写入消毒数量
                    rowDF["AMOUNT"] = row["AMOUNT"];
                    //写入消毒金额
                    rowDF["MONEY"] = row["MONEY"];
                    //写入批号
                    rowDF["BATCHSERIAL"] = row["BATCHSERIAL"];
                    //写入消毒科室
                    rowDF["STOREROOMID"] = rowTemp["ORIGINALOFFICEID"];
                    // 写入科室编码
                    rowDF["OFFICEID"] = rowTemp["EXISTINGOFFICEID"];
                    //写入包来源
                    rowDF["PACKAGESOURCE"] = "包对换";
                    //写入操作日期
                    rowDF["OPERATEDATE"] = operateDate;
                    //写入操作人
                    rowDF["OPERATORID"] = rowTemp["AUDITINGOPERATORID"];

                    // Rows are added through Tables[0], so the fee table is expected to be the
                    // first table of PackageDesinfectionFeeData.
                    retData.Tables[0].Rows.Add(rowDF);
                }
            }
            // Returns an empty fee table when every row is stopped.
            return retData;
        }

        /// <summary>
        /// 根据对换单信息创建包科库存的数据集
        /// </summary>
        public DataSet CreatPackageCountStorageData(DataSet exchangeData, DataSet exchangeListData)
        {
            //声明行对象
            DataRow newRow = null;
            // Holds the result of the lookup for an existing row with the same key.
            DataRow[] rowsTemp = null;
            // Rows here are keyed by office and package, and the office is always the header's
            // EXISTINGOFFICEID.
            PackageCountStorageData retData = new PackageCountStorageData();
            //其库存的科室编码应为换入科室编码
            DataRow row = exchangeData.Tables[0].Rows[0];
            //遍历细表的数据集
            foreach (DataRow subRow in exchangeListData.Tables[0].Rows)
            {
                //只考虑没有撤销的部分
                if (subRow["STOPFLAG"].Equals(0))
                {
                    //查找是否已经包含了该包
                    rowsTemp = retData.Tables[0].Select("OFFICEID = '" + row["EXISTINGOFFICEID"].ToString()
                        + "' AND PACKAGEID = '" + subRow["PACKAGEID"].ToString() + "'");
                    // Rows are only added when no match exists, so the lookup finds 0 or 1 rows.
                    // Example: two detail rows for package 7 with 3 and 4 give one row with amount
                    // 7.
                    if (1 == rowsTemp.Length)
                    {
                        // The running total is converted to int on each add, so AMOUNT must hold
                        // an integer value.
                        rowsTemp[0]["AMOUNT"] = Convert.ToInt32(rowsTemp[0]["AMOUNT"]) + Convert.ToInt32(subRow["AMOUNT"]);
                    }
                    else
                    {
                        // The first occurrence of a package creates its row.
                        newRow = retData.Tables[0].NewRow();
                        // The office is the incoming office from the header, not a field of the
                        // detail row.
                        newRow["OFFICEID"] = row["EXISTINGOFFICEID"].ToString();
                        // The package id is stored as a string, matching the quoted filter used
                        // above.
                        newRow["PACKAGEID"] = subRow["PACKAGEID"].ToString();
                        // The starting amount is copied as is; later matches add to it.
                        newRow["AMOUNT"] = subRow["AMOUNT"];
                        // New rows get zero limits and an empty place.
                        newRow["STORAGEUPERLIMIT"] = 0;
                        // The lower limit is also set to zero.
                        newRow["STORAGELOWERLIMIT"] = 0;
                        // The place is empty rather than null.
                        newRow["PUTPLACE"] = "";
                        // Adding the row makes it visible to the next Select, which is what merges
                        // duplicates.
                        retData.Tables[0].Rows.Add(newRow);
                    }
                }
            }
            // Holds one row per package among the non-stopped detail rows.
            return retData;
        }

        /// <summary>
        /// 根据对换单信息创建包科库存细单的数据集
        /// </summary>
        public DataSet CreatPackageListStorageData(DataSet exchangeData, DataSet exchangeListData)
        {
            //声明行对象
            DataRow newRow = null;
            // Holds the result of the lookup for an existing row with the same key.
            DataRow[] rowsTemp = null;
            //其库存的科室编码应为换入科室编码
            DataRow row = exchangeData.Tables[0].Rows[0];
            // Rows here are keyed by office, package and batch, one level finer than
            // CreatPackageCountStorageData.
            PackageListStorageData retData = new PackageListStorageData();

            //遍历细表的数据集
            foreach (DataRow subRow in exchangeListData.Tables[0].Rows)
            {
                //只考虑没有撤销的部分
                if (subRow["STOPFLAG"].Equals(0))
                {
                    //查找是否已经包含了该包
                    rowsTemp = retData.Tables[0].Select("OFFICEID = '" + row["EXISTINGOFFICEID"].ToString()
                        + "' AND PACKAGEID = '" + subRow["PACKAGEID"].ToString()
                        + "' AND BATCHSERIAL = '" + subRow["BATCHSERIAL"].ToString() + "'");
                    // Only the same package in the same batch is merged. Example: package 7 in
                    // batches A and B stays as two rows.
                    if (1 == rowsTemp.Length)
                    {
                        // The amounts are added as integers.
                        rowsTemp[0]["AMOUNT"] = Convert.ToInt32(rowsTemp[0]["AMOUNT"]) + Convert.ToInt32(subRow["AMOUNT"]);
                    }
                    else
                    {
                        // The first occurrence of a package and batch pair creates its row.
                        newRow = retData.Tables[0].NewRow();
                        // The office is taken from the header, not from the detail row.
                        newRow["OFFICEID"] = row["EXISTINGOFFICEID"].ToString();
                        // The package id is stored as a string to match the quoted filter.
                        newRow["PACKAGEID"] = subRow["PACKAGEID"].ToString();
                        // The batch is part of the key, so it is copied exactly.
                        newRow["BATCHSERIAL"] = subRow["BATCHSERIAL"].ToString();
                        // The starting amount is copied; later matches add to it.
                        newRow["AMOUNT"] = subRow["AMOUNT"];
                        // The prices come from the first detail row of the pair; later duplicates
                        // do not change them.
                        newRow["PROVIDEPRICE"] = subRow["PROVIDEPRICE"];
                        // The disinfection price is taken from that same first row.
                        newRow["DESINFECTIONPRICE"] = subRow["DESINFECTIONPRICE"];
                        // The owning office is also set to EXISTINGOFFICEID.
                        newRow["BELONGOFFICEID"] = row["EXISTINGOFFICEID"].ToString();
                        // The validity date is copied from the first matching detail row.
                        newRow["VALIDITYDATE"] = subRow["VALIDITYDATE"];
                        // Adding the row lets later detail rows with the same key merge into it.
                        retData.Tables[0].Rows.Add(newRow);
                    }
                }
            }
            // Holds one row per package and batch pair among the non-stopped detail rows.
            return retData;
        }
    }

}
