/*
 * Implements the business rules for borrow and return slips held in PRS_INOUTBORROWRECORD (header)
 * and PRS_INOUTBORROWDETAIL (lines). Apart from the constructor and the Creat* builders, each
 * public method opens its own connection from DataAccessFactory, builds DAOs on that connection
 * and closes it in finally. Any exception is rethrown as LogonException with the original as inner
 * exception. insertEntity, updateEntity, deleteEntity, UpdateReturnData and both ExchangeAuditing
 * overloads run inside a SingleTransaction that commits on success and rolls back in the catch.
 * insertEntity numbers a new slip and its lines. Auditing moves package stock between storeroom
 * and office tables, records disinfection fees for borrowed packages, restocks durable items and
 * queues disinfection-management rows for returned packages, all through DataSets built by the
 * private and public Creat* helpers.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.ProvideService;
using EntityData.His.ProvideService;
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.ProvideService
{
	/// <summary>
	/// 描述:业务逻辑层-出入借换物品的实体业务规则。
	/// </summary>
	public class InOutBorrowRecordRules
	{
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public InOutBorrowRecordRules()
		{
			
		}


        #region 创建业务实体

        
        /// <summary>
        /// 新增出入借换物品的实体数据
        /// </summary>
        /// <param name="entityData">Data包对象数据</param>
        public void insertEntity(DataSet entityData)
        {   
            // The connection is opened before the transaction starts, and every DAO below is built
            // on this same connection, so the numbering, requisition-state and insert calls all
            // run on the connection the transaction was begun on.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction trans = new SingleTransaction(currentData);
            trans.Begin();  

            try
            {                       
                // This is a 1-based running counter that becomes EXCHANGESMALLNO for each detail
                // row in table order.
                int smallnocount=0;
                string maxID="";
                string Exchangemode = "";
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
            
                // The first header row is the slip being created. If the header table is empty
                // this throws, which leads to rollback and a LogonException. The exchange time is
                // overwritten with the server clock, whatever the caller sent.
                DataRow ExchangeNo = entityData.Tables["PRS_INOUTBORROWRECORD"].Rows[0];
                Exchangemode = ExchangeNo["EXCHANGEMODE"].ToString();
                ExchangeNo["EXCHANGETIME"]=System.DateTime.Now;
                // The next number is fetched with the slip mode as its key and then formatted per
                // mode. For example, if GetMaxID returns "123" for a borrow slip, PadLeft gives
                // "00000123" and the slip number becomes "JW00000123". For any mode other than the
                // two tested below, the raw value from GetMaxID is used unprefixed.
                maxID = ProvideServiceMaxID.GetMaxID(currentData, Exchangemode, "科室换物");
                if ("借物单" == Exchangemode)
                {
                    maxID = "JW" + maxID.PadLeft(8, '0');
                    // Only the first detail row's EXCHANGENO is examined, and it must be read
                    // here, before it is overwritten with the new slip number further down. When
                    // it contains "借物申请单", the text after the first '-' is treated as the
                    // requisition number: "借物申请单-456" yields "456". If there is no '-', IndexOf
                    // gives -1 and Substring(0) passes the whole string.
                    string ExChangeNo = entityData.Tables["PRS_INOUTBORROWDETAIL"].Rows[0]["EXCHANGENO"].ToString();
                    if (ExChangeNo.IndexOf("借物申请单")>-1)
                    {
                       PackageRequestDAO pRequestDao = new PackageRequestDAO(currentData);
     
                        pRequestDao.UpdataRequisitionNoState(ExChangeNo.Substring(ExChangeNo.IndexOf('-') + 1),2); //更新 借物申请单的标志位"2已拆包"
                    }
                    
                 
                }

                else if ("归还单" == Exchangemode)
                {
                    // A return slip gets the "GH" prefix with the same 8-digit zero padding, so
                    // "57" becomes "GH00000057".
                    maxID = "GH" + maxID.PadLeft(8, '0');

                    // This is the same first-row lookup as in the borrow branch, keyed on "还物申请单".
                    // The requisition found is set to state 2 before the detail rows are
                    // renumbered.
                    string ExChangeNo = entityData.Tables["PRS_INOUTBORROWDETAIL"].Rows[0]["EXCHANGENO"].ToString();
                    if (ExChangeNo.IndexOf("还物申请单")>-1)
                    {
                       PackageRequestDAO pRequestDao = new PackageRequestDAO(currentData);
                                            
                        pRequestDao.UpdataRequisitionNoState(ExChangeNo.Substring(ExChangeNo.IndexOf('-') + 1),2);
                    }
                    //更新返回状态:2已完成
                    if ("" != ExchangeNo["BORROWRENO"].ToString().Trim())
                    {
                        // BORROWRENO is trimmed before both the blank test and the call, so a
                        // value made only of spaces counts as absent and no return state is
                        // changed.
                        myDAO.UpdateReturnState(ExchangeNo["BORROWRENO"].ToString().Trim(), 2);
                    }
                }
             
                // The header number is assigned after the requisition lookups, because those read
                // the old EXCHANGENO text from the detail rows.
                ExchangeNo["EXCHANGENO"] = maxID;
                // Every detail row is given the header's number, and EXCHANGESMALLNO is renumbered
                // 1, 2, 3… in table order, replacing whatever the caller supplied. With three rows
                // the lines become 1, 2 and 3 under the same slip number.
                foreach (DataRow r in entityData.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                {
                    smallnocount++;
                    r["EXCHANGENO"] = maxID;
                    r["EXCHANGESMALLNO"] = smallnocount;
                }
                
                // The DAO writes header and details together only after all numbering is done. A
                // failure here rolls back the requisition and return-state updates made above.
                myDAO.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback undoes every change made on this connection since Begin, including
                // the requisition and return-state updates. The wrapped exception keeps the
                // original message and inner exception.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // The connection is closed on every path, including after a rollback.
                currentData.Close();
            }
        }


        /// <summary>
        /// 更新出入借换物品的实体数据
        /// </summary>
        /// <param name="entityData">Data包对象数据</param>
        public void  updateEntity(DataSet entityData)
        {
        	// This follows the same transaction pattern as insertEntity, but the DataSet goes to
        	// the DAO exactly as given, with no renumbering or time stamping.
        	IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
        	currentData.Open();
        	SingleTransaction trans = new SingleTransaction(currentData);
        	trans.Begin();  
        	
        	try
        	{
        	    InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData); 
                myDAO.updateEntity(entityData);
                trans.Commit();
        	}
        	catch(Exception ex)
        	{
        		trans.Rollback();
				throw new LogonException(ex.Message, ex);
        	}
        	finally
        	{
        		currentData.Close();
        	}
        }


        /// <summary>
        /// 删除出入借换物品的实体数据
        /// </summary>
        /// <param name="exchangeNo">换物单号</param>
        public void  deleteEntity(string exchangeNo)
        {
        	// This deletes by slip number inside a transaction, so a failure partway through the
        	// DAO's work is rolled back.
        	IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
        	currentData.Open();
        	SingleTransaction trans = new SingleTransaction(currentData);
        	trans.Begin();  
        	
        	try
        	{
        	    InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData); 
                myDAO.deleteEntity(exchangeNo);
                trans.Commit();
        	}
        	catch(Exception ex)
        	{
        		trans.Rollback();
				throw new LogonException(ex.Message, ex);
        	}
        	finally
        	{
        		currentData.Close();
        	}
        }

        #endregion


        #region 获取业务实体数据

            

        /// <summary>
        /// 获取出入借换物品的实体数据(重载1)
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>DataSet对象数据</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads use no transaction. The return value is computed before finally closes the
            // connection, so callers receive a detached DataSet.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData); 
                return myDAO.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }

        }


        /// <summary>
        /// 获取业务实体数据(重载2)
        /// </summary>
        /// <param name="KeyValue">主键值集合</param>
        /// <returns>DataSet对象数据</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This overload passes a list of key values straight to the DAO's matching overload.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData); 
                return myDAO.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }


		
        /// <summary>
        /// 获取出入借换物品的实体数据全部记录
        /// </summary>
        /// <returns>DataSet对象数据</returns>
        public DataSet FindAll()
        {
            // This returns whatever the DAO's FindAll produces, with no filtering here.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData); 
                return myDAO.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// 删除产入借换物品的实体数据
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Unlike deleteEntity, no SingleTransaction is begun here, so the DAO call runs
            // directly on the opened connection.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                myDAO.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }
        #endregion
       

        #region 自定义方法

        /// <summary>
        /// 获取出入库换物品的数据集 new
        /// </summary>
        /// <param name="storeroomId">库房ID</param>
        /// <param name="exchangeMode">出入库换物品ID</param>
        /// <param name="exchangeState">状态</param>
        /// <returns>出入库换物品的数据集</returns>
        public DataSet FindExchangeInfo(string storeroomId, string exchangeMode, int exchangeState)
        {
            // Pass-through query filtered by storeroom, mode and state. It opens and closes its
            // own connection.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData); 
                return myDAO.FindExchangeInfo(storeroomId, exchangeMode, exchangeState);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }


        /// <summary>
        /// 获取出入库换物品的数据集 new
        /// </summary>
        /// <param name="exchangeNo">出入库换物品ID</param>
        /// <param name="exchangeState">状态</param>
        /// <returns>出入库换物品单个确认时的数据集</returns>
        public DataSet FindExchangeInfo(string exchangeNo, int exchangeState)
        {
            // Pass-through query for a single slip number and state.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                return myDAO.FindExchangeInfo(exchangeNo, exchangeState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }


        /// <summary>
        /// 获取出入库换物品的数据集
        /// </summary>
        /// <param name="exchangeNo">出入库换物品ID</param>
        /// <param name="exchangeMode">出入库换物品方式</param>
        /// <param name="exchangeState">状态</param>
        /// <param name="storeroomId">库房ID</param>
        /// <returns>出入库换物品确认时的数据集</returns>
        public DataSet FindExchangeInfo(string exchangeNo, string exchangeMode, int exchangeState, string storeroomId)
        {
            // Pass-through query combining slip number, mode, state and storeroom.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                return myDAO.FindExchangeInfo(exchangeNo, exchangeMode, exchangeState, storeroomId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }
     
     
        /// <summary>
        /// 获取出入库换物品明细数据集
        /// </summary>
        /// <param name="exchangeNo">出入库换物品ID</param>
        /// <param name="exchangeMode">出入库换物品方式</param>
        /// <param name="exchangeState">状态</param>
        /// <returns>出入库换物品明细数据集</returns>
        public DataSet FindExchangeData(string exchangeNo, string exchangeMode, int exchangeState)
        {
            // Pass-through query returning detail lines rather than headers.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                return myDAO.FindExchangeData(exchangeNo, exchangeMode, exchangeState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }


        #region 出入库换物品确认 old

        /// <summary>
        /// 借物、归还单的审核
        /// </summary>
        /// <param name="ds">包含换物单和明细两个表的数据集合</param>
        /// <returns>返回一个数据集</returns>
        public DataSet ExchangeAuditing(DataSet ds)
        {
            // Older audit path. For a borrow slip it moves stock out of the storeroom into the
            // office. For a return slip it checks each line against the referenced borrow slip
            // and, on the first line that cannot be accepted, rolls everything back and returns a
            // DataSet naming that line. Null means the audit was committed.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction trans = new SingleTransaction(currentData);
            trans.Begin();
            try
            {
                DataRow dr = null;
                // A single timestamp is shared by the audit mark and the fee rows, so records
                // written in this audit agree on their time.
                DateTime operateDate = DateTime.Now;
                InOutBorrowRecordDAO inOutBorrowRecordDAO = new InOutBorrowRecordDAO(currentData);
                PackageStoreroomStorageDAO packageStoreroomStorageDAO = new PackageStoreroomStorageDAO(currentData);
                PackageCountStorageDAO packageCountStorageDAO = new PackageCountStorageDAO(currentData);
                PackageListStorageDAO packageListStorageDAO = new PackageListStorageDAO(currentData);
                ProvideServicePackedDetailDAO provideServicePackedDetailDAO = new ProvideServicePackedDetailDAO(currentData);
                MedicStorageDAO medicStorageDAO = new MedicStorageDAO(currentData);

                // The header is Tables[0].Rows[0]. Details are read by name here but by index
                // Tables[1] in the builders and clones, so the detail table must be the second
                // table.
                dr = ds.Tables[0].Rows[0];
                // 判断此单据是否已经审核，若已经审核直接抛出异常
                string auditStateMark = inOutBorrowRecordDAO.FindAuditStateMark(dr["EXCHANGENO"].ToString());
                // An audit mark of "1" means the slip was already audited. Throwing here goes to
                // the catch, which rolls back and wraps the exception, so stock is never moved a
                // second time for the same slip.
                if ("1" == auditStateMark)
                    throw new Exception("该" + ds.Tables[0].Rows[0]["EXCHANGEMODE"].ToString() + "已经审核!");
                // 执行申请单的审核
                inOutBorrowRecordDAO.ExchangeAuditing(dr["EXCHANGENO"].ToString(), dr["AUDITINGPERSONID"].ToString(), operateDate);

                // Borrow branch: fee rows are written first, then storeroom stock is decreased per
                // line, then the office count and list stock tables are updated from the
                // aggregated builders.
                if ("借物单" == dr["EXCHANGEMODE"].ToString())
                {
                    // 往消毒费用记录表中添加
                    DesinfectionFeeDAO desinfectionFeeDAO = new DesinfectionFeeDAO(currentData);
                    // The builder only produces fee rows for lines whose STOPFLAG equals Int32 0,
                    // and each fee row gets its own number from GetMaxID.
                    desinfectionFeeDAO.insertEntity(this.CreatDesinfectionFee(ds, currentData, operateDate));

                    // Each line's AMOUNT is negated before being passed to the DAO, so a line of 3
                    // packages is passed as -3 for that storeroom, package and batch. This loop
                    // does not test STOPFLAG, unlike the three builders.
                    foreach (DataRow row in ds.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                    {
                        // 更新库房总库存表
                        packageStoreroomStorageDAO.UpdateStoreroomAmount(dr["STOREROOMID"].ToString(), row["PACKAGEID"].ToString(), row["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(row["AMOUNT"]), dr["STOREROOMID"].ToString());
                    }
                    // 更新科室页包明细库存表（数量库存）
                    packageCountStorageDAO.UpdateOrInsertEntity(this.CreatPackageCountStorageData(ds));
                    // 更新科室页包明细库存表（单品种库存）
                    packageListStorageDAO.UpdateOrInsertEntity(this.CreatPackageListStorageData(ds));
                    // Commit and return null together mark a successful borrow audit.
                    trans.Commit();
                    return null;
                }
                else if ("归还单" == dr["EXCHANGEMODE"].ToString())
                {
                    // These counters track the disinfection-management number. maxID is fetched at
                    // most once per audit, and maxIDCount numbers the rows under it as 1, 2, 3….
                    int returnMedicCount = 0;
                    int returnMedicAmount = 0;
                    string returnMedicSerial = "";
                    bool isMaxID = false;
                    string maxID = "";
                    int maxIDCount = 0;
                    DataSet noBackList = null;
                    DataSet ds1 = null;
                    DesinfectionManageDAO desinfectionManageDAO = new DesinfectionManageDAO(currentData);
                    DataSet desinfectionManageDataSet = new DataSet();
                    DesinfectionManageData desinfectionManageData = new DesinfectionManageData();
                    // With a borrow reference, each line is validated against that borrow slip
                    // before stock moves. Without one, the else branch reduces stock and restocks
                    // durables with no validation.
                    if ("" != dr["BORROWRENO"].ToString())
                    {
                        // Cloning copies only the detail schema, giving two empty tables that hold
                        // rejected lines for the caller.
                        DataTable dtcomplete = ds.Tables[1].Clone();
                        DataTable dtnotreturn = ds.Tables[1].Clone();
                        dtcomplete.TableName = "RETURNCOMPLETE";
                        dtnotreturn.TableName = "NOTRETURN";
                        desinfectionManageDataSet.Tables.Add(dtcomplete);
                        desinfectionManageDataSet.Tables.Add(dtnotreturn);
                        foreach (DataRow row in ds.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                        {
                            #region
                            bool flag = false;
                            // The borrow-slip line for this package and batch is looked up, and
                            // only its first row is used. If the query returns no rows, Rows[0]
                            // throws and the whole audit is rolled back.
                            ds1 = inOutBorrowRecordDAO.FindBorrowInfo(dr["BORROWRENO"].ToString(), row["PACKAGEID"].ToString(), row["BATCHSERIAL"].ToString());
                            // The borrowed line is already fully returned. That line is reported
                            // as RETURNCOMPLETE, everything done so far (including the audit mark)
                            // is rolled back, and the method returns at once without examining
                            // later lines.
                            if (Convert.ToInt32(ds1.Tables[0].Rows[0]["AMOUNT"]) == Convert.ToInt32(ds1.Tables[0].Rows[0]["RETURNAMOUNT"]))
                            {
                                desinfectionManageDataSet.Tables["RETURNCOMPLETE"].ImportRow(row);
                                trans.Rollback();
                                return desinfectionManageDataSet;
                            }
                            else if (Convert.ToInt32(row["AMOUNT"]) + Convert.ToInt32(ds1.Tables[0].Rows[0]["RETURNAMOUNT"]) > Convert.ToInt32(ds1.Tables[0].Rows[0]["AMOUNT"]))
                            {
                                desinfectionManageDataSet.Tables["NOTRETURN"].ImportRow(row);
                                trans.Rollback();
                                return desinfectionManageDataSet;
                            }
                            else
                            {  
                                //更新换库表的归还总数
                                if (Convert.ToInt32(row["STOAMOUNT"]) == Convert.ToInt32(row["AMOUNT"]))
                                    inOutBorrowRecordDAO.UpdateReturnAmount(ds1.Tables[0].Rows[0]["EXCHANGENO"].ToString(), Convert.ToInt32(ds1.Tables[0].Rows[0]["EXCHANGESMALLNO"]), Convert.ToInt32(ds1.Tables[0].Rows[0]["AMOUNT"]) - Convert.ToInt32(ds1.Tables[0].Rows[0]["RETURNAMOUNT"]));
                                else
                                    inOutBorrowRecordDAO.UpdateReturnAmount(ds1.Tables[0].Rows[0]["EXCHANGENO"].ToString(), Convert.ToInt32(ds1.Tables[0].Rows[0]["EXCHANGESMALLNO"]), Convert.ToInt32(row["AMOUNT"]));
                                //减去科室页包明细库存表的数量 AMOUT ,(归还单上的数值)
                                packageCountStorageDAO.UpdateCountStorageAmout(dr["OFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), -1 * Convert.ToInt32(row["AMOUNT"]));
                                //减去科室页包明细库存表的数量 AMOUT ,(归还单上的数值)
                                packageListStorageDAO.UpdateAmount(dr["OFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), row["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(row["AMOUNT"]), dr["STOREROOMID"].ToString());
                                // 查询套餐,更新所有编号为耐用品的库存
                                ds1 = provideServicePackedDetailDAO.FindAllInfo(row["PACKAGEID"].ToString());
                                // Each component of the package marked "耐用品" is put back into
                                // storeroom stock. The quantity is the component AMOUNT times the
                                // returned package count, so 2 per package × 3 packages = 6,
                                // credited to the batch chosen by FindMinBatchserial.
                                foreach (DataRow r in ds1.Tables[0].Rows)
                                {
                                    if ("耐用品" == r["materialtype"].ToString())
                                    {
                                        flag = true;
                                        returnMedicCount = Convert.ToInt32(r["AMOUNT"]) * Convert.ToInt32(row["AMOUNT"]);
                                        returnMedicSerial = medicStorageDAO.FindMinBatchserial(dr["STOREROOMID"].ToString(), r["LEECHDOMNO"].ToString());
                                        returnMedicAmount = medicStorageDAO.UpdateMedicStorageAmout(dr["STOREROOMID"].ToString(), r["LEECHDOMNO"].ToString(), returnMedicSerial, returnMedicCount);
                                        // A result of 0 from the stock update is treated as
                                        // failure. The exception rolls back the entire audit,
                                        // including the lines already processed.
                                        if (0 == returnMedicAmount)
                                        {
                                            throw new Exception("更新编号为：" + r["LEECHDOMNO"].ToString() + " 的医材的库存时没有成功！");
                                        }
                                    }
                                }
                                // A disinfection-management row is added only when the package had
                                // at least one durable component.
                                if (flag)
                                {
                                    if (!isMaxID)
                                    {
                                        maxID = ProvideServiceMaxID.GetMaxID(currentData, "消毒管理表最大号", "");
                                        isMaxID = true;
                                    }
                                    maxIDCount++;
                                    this.CreatDesinfectionManageTable(desinfectionManageData, row, maxID, maxIDCount, currentData, dr["STOREROOMID"].ToString());
                                }
                            }
                            #endregion
                        }
                        // After every line is accepted, the borrow slip's return state is
                        // recalculated: the one-argument update when no package remains
                        // unreturned, and state 0 otherwise.
                        noBackList = inOutBorrowRecordDAO.FindNotReturnPackage(dr["BORROWRENO"].ToString());
                        if (0 == noBackList.Tables[0].Rows.Count)
                        {
                            inOutBorrowRecordDAO.UpdateReturnState(dr["BORROWRENO"].ToString());
                        }
                        else if (noBackList.Tables[0].Rows.Count > 0)
                        {
                            inOutBorrowRecordDAO.UpdateReturnState(dr["BORROWRENO"].ToString(), 0);
                        }
                    }
                    else
                    {
                        // Without a borrow reference there is nothing to validate against. Office
                        // stock is reduced by each line's amount, and durable components are
                        // restocked as in the branch above.
                        foreach (DataRow row in ds.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                        {
                            #region

                            bool flag = false;
                            // 科室页包明细库存表的数量 AMOUNT -(归还单上的数值)
                            packageCountStorageDAO.UpdateCountStorageAmout(dr["OFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), -1 * Convert.ToInt32(row["AMOUNT"]));          
                            packageListStorageDAO.UpdateAmount(dr["OFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), row["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(row["AMOUNT"]), dr["STOREROOMID"].ToString());
                           
                            ds1 = provideServicePackedDetailDAO.FindAllInfo(row["PACKAGEID"].ToString());
                            foreach (DataRow r in ds1.Tables[0].Rows)
                            {
                                if ("耐用品" == r["materialtype"].ToString())
                                {
                                    flag = true;
                                    returnMedicCount = Convert.ToInt32(r["AMOUNT"]) * Convert.ToInt32(row["AMOUNT"]);
                                    returnMedicSerial = medicStorageDAO.FindMinBatchserial(dr["STOREROOMID"].ToString(), r["LEECHDOMNO"].ToString());
                                    returnMedicAmount = medicStorageDAO.UpdateMedicStorageAmout(dr["STOREROOMID"].ToString(), r["LEECHDOMNO"].ToString(), returnMedicSerial, returnMedicCount);
                                    if (0 == returnMedicAmount)
                                    {
                                        throw new Exception("更新编号为：" + r["LEECHDOMNO"].ToString() + " 的医材的库存时没有成功！");
                                    }
                                }
                            }
                            if (flag)
                            {
                                if (!isMaxID)
                                {
                                    maxID = ProvideServiceMaxID.GetMaxID(currentData, "消毒管理表最大号", "");
                                    isMaxID = true;
                                }
                                maxIDCount++;
                                this.CreatDesinfectionManageTable(desinfectionManageData, row, maxID, maxIDCount, currentData, dr["STOREROOMID"].ToString());
                            }
                        }
 
                            #endregion
                    }
                    // Disinfection rows are inserted only if at least one returned package
                    // contained a durable component.
                    if (((DataSet)desinfectionManageData).Tables[0].Rows.Count > 0)
                    {
                        // 往消毒管理表中插入消毒数据（只插入给出去的包中的耐用品的消毒信息）
                        desinfectionManageDAO.insertEntity((DataSet)desinfectionManageData);
                    }
                    // The return branch also signals success with null after committing.
                    trans.Commit();
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        #endregion


       
        /// <summary>
        ///  借物、归还审核 new(用于归还部分处理)
        /// </summary>
        /// <param name="ds">包含换物单和明细两个表的数据集合</param>
        /// <param name="returnState">归还状态</param>
        /// <returns>空</returns>
        public DataSet ExchangeAuditing(DataSet ds, out int returnState)
        {
            // Newer audit path for partial returns. Rejected return lines are collected instead of
            // aborting, and the outcome is reported through returnState. The method always returns
            // null, so callers must read returnState rather than the return value.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction trans = new SingleTransaction(currentData);
            trans.Begin();
            try
            {
                // The out parameter is assigned first inside try, so it is set on every normal
                // return. It stays -1 for borrow slips and for any mode other than the two
                // handled.
                returnState = -1; //当前借还出状态	[0:还出] [1:部分换出] [2:换出]
                DataRow dr = null;
                DateTime operateDate = DateTime.Now;
                InOutBorrowRecordDAO inOutBorrowRecordDAO = new InOutBorrowRecordDAO(currentData);
                PackageStoreroomStorageDAO packageStoreroomStorageDAO = new PackageStoreroomStorageDAO(currentData);
                PackageCountStorageDAO packageCountStorageDAO = new PackageCountStorageDAO(currentData);
                PackageListStorageDAO packageListStorageDAO = new PackageListStorageDAO(currentData);
                ProvideServicePackedDetailDAO provideServicePackedDetailDAO = new ProvideServicePackedDetailDAO(currentData);
                MedicStorageDAO medicStorageDAO = new MedicStorageDAO(currentData);
                
                dr = ds.Tables[0].Rows[0];
                // 判断此单据是否已经审核，若已经审核直接抛出异常
                string auditStateMark = inOutBorrowRecordDAO.FindAuditStateMark(dr["EXCHANGENO"].ToString());
                // The same guard as the older overload: an already audited slip throws, which
                // rolls back and surfaces as a LogonException.
                if ("1" == auditStateMark)
                    throw new Exception("该" + ds.Tables[0].Rows[0]["EXCHANGEMODE"].ToString() + "已经审核!");
                // 执行申请单的审核
                inOutBorrowRecordDAO.ExchangeAuditing(dr["EXCHANGENO"].ToString(), dr["AUDITINGPERSONID"].ToString(), operateDate);

                // The borrow branch matches the older overload, except that the storeroom stock
                // update here takes four arguments with no trailing storeroom id.
                if ("借物单" == dr["EXCHANGEMODE"].ToString())
                {   
                    // 往消毒费用记录表中添加
                    DesinfectionFeeDAO desinfectionFeeDAO = new DesinfectionFeeDAO(currentData);
                    // Fee rows share operateDate with the audit mark. Lines whose STOPFLAG is not
                    // Int32 0 produce no fee row.
                    desinfectionFeeDAO.insertEntity(this.CreatDesinfectionFee(ds,currentData, operateDate));
                    
                    foreach (DataRow row in ds.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                    {
                        // 更新库房总库存表
                        packageStoreroomStorageDAO.UpdateStoreroomAmount(dr["STOREROOMID"].ToString(), row["PACKAGEID"].ToString(), row["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(row["AMOUNT"]));
                    }
                    // 更新科室页包明细库存表（数量库存）
                    packageCountStorageDAO.UpdateOrInsertEntity(this.CreatPackageCountStorageData(ds));
                    // 更新科室页包明细库存表（单品种库存）
                    packageListStorageDAO.UpdateOrInsertEntity(this.CreatPackageListStorageData(ds));
                    trans.Commit();
                    return null;
                }
                else if ("归还单" == dr["EXCHANGEMODE"].ToString())
                {
                    int returnMedicCount = 0;
                    int returnMedicAmount = 0;
                    string returnMedicSerial = "";
                    bool isMaxID = false;
                    string maxID = "";
                    int maxIDCount = 0;
                    DataSet noBackList = null;
                    DataSet ds1 = null;
                    DesinfectionManageDAO desinfectionManageDAO = new DesinfectionManageDAO(currentData);
                    DataSet desinfectionManageDataSet = new DataSet(); 
                    DesinfectionManageData desinfectionManageData = new DesinfectionManageData();  
                    // The clones are always created here, because this overload has no separate
                    // no-reference path. Every line is matched against BORROWRENO.
                    DataTable dtcomplete = ds.Tables[1].Clone();
                    DataTable dtnotreturn = ds.Tables[1].Clone();
                    dtcomplete.TableName = "RETURNCOMPLETE";
                    dtnotreturn.TableName = "NOTRETURN";
                    desinfectionManageDataSet.Tables.Add(dtcomplete);
                    desinfectionManageDataSet.Tables.Add(dtnotreturn);
                        // Unlike the older overload, a rejected line is recorded and the loop
                        // continues. Only the accepted lines update stock and return amounts.
                        foreach (DataRow row in ds.Tables["PRS_INOUTBORROWDETAIL"].Rows)
                        {
                            //查询此包此批次的行，不为0表示检查是否已经归还完
                                ds1 = inOutBorrowRecordDAO.FindBorrowInfo(dr["BORROWRENO"].ToString(), row["PACKAGEID"].ToString(), row["BATCHSERIAL"].ToString());

                                // A fully returned borrow line is skipped and recorded as
                                // RETURNCOMPLETE. Nothing is written for it.
                                if (Convert.ToInt32(ds1.Tables[0].Rows[0]["AMOUNT"]) == Convert.ToInt32(ds1.Tables[0].Rows[0]["RETURNAMOUNT"]))
                                {
                                    desinfectionManageDataSet.Tables["RETURNCOMPLETE"].ImportRow(row);
                                }
                                else if (Convert.ToInt32(row["AMOUNT"]) + Convert.ToInt32(ds1.Tables[0].Rows[0]["RETURNAMOUNT"]) > Convert.ToInt32(ds1.Tables[0].Rows[0]["AMOUNT"]))
                                {
                                     desinfectionManageDataSet.Tables["NOTRETURN"].ImportRow(row);
                                }
                                else
                                {  
                                    //更新换库表的归还总数
                                    inOutBorrowRecordDAO.UpdateReturnAmount(ds1.Tables[0].Rows[0]["EXCHANGENO"].ToString(), Convert.ToInt32(ds1.Tables[0].Rows[0]["EXCHANGESMALLNO"]), Convert.ToInt32(row["AMOUNT"]));
                                    //减去科室页包明细库存表的数量 AMOUT ,(归还单上的数值)
                                    packageCountStorageDAO.UpdateCountStorageAmout(dr["OFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), -1 * Convert.ToInt32(row["AMOUNT"]));
                                    //减去科室页包明细库存表的数量 AMOUT ,(归还单上的数值)
                                    packageListStorageDAO.UpdateAmount(dr["OFFICEID"].ToString(), Convert.ToInt32(row["PACKAGEID"]), row["BATCHSERIAL"].ToString(), -1 * Convert.ToInt32(row["AMOUNT"]), dr["STOREROOMID"].ToString());
                                    // 查询套餐,更新所有编号为耐用品的库存
                                    ds1 = provideServicePackedDetailDAO.FindAllInfo(row["PACKAGEID"].ToString());
                                    // Durable components of each accepted package are restocked at
                                    // component AMOUNT × package count. A zero update result
                                    // throws and undoes the whole audit.
                                    foreach (DataRow r in ds1.Tables[0].Rows)
                                    {
                                        if ("耐用品" == r["materialtype"].ToString())
                                        {
                                            returnMedicCount = Convert.ToInt32(r["AMOUNT"]) * Convert.ToInt32(row["AMOUNT"]);
                                            returnMedicSerial = medicStorageDAO.FindMinBatchserial(dr["STOREROOMID"].ToString(), r["LEECHDOMNO"].ToString());
                                            returnMedicAmount = medicStorageDAO.UpdateMedicStorageAmout(dr["STOREROOMID"].ToString(), r["LEECHDOMNO"].ToString(), returnMedicSerial, returnMedicCount);
                                            if (0 == returnMedicAmount)
                                            {
                                                throw new Exception("更新编号为：" + r["LEECHDOMNO"].ToString() + " 的医材的库存时没有成功！");
                                            }
                                        }
                                    }
                                    // Here a disinfection row is added for every accepted line,
                                    // whether or not its package has durable components. The
                                    // shared number is fetched on the first accepted line.
                                    if (!isMaxID)
                                    {
                                        maxID = ProvideServiceMaxID.GetMaxID(currentData, "消毒管理表最大号", "");
                                        isMaxID = true;
                                    }
                                    maxIDCount++;
                                    this.CreatDesinfectionManageTable(desinfectionManageData, row, maxID, maxIDCount, currentData, dr["STOREROOMID"].ToString());
                                }
                        }
                   
                        // The outcome is classified from the rejected-line counts. No rejections
                        // gives 0. Some rejections gives 1: for example, 4 lines with 1
                        // RETURNCOMPLETE and 0 NOTRETURN gives 1 < 4. All rejected gives 2.
                        if (desinfectionManageDataSet.Tables["RETURNCOMPLETE"].Rows.Count == 0 && 0 == desinfectionManageDataSet.Tables["NOTRETURN"].Rows.Count)//刚刚灌装的包全部退回
                        {
                            returnState = 0;
                            noBackList = inOutBorrowRecordDAO.FindNotReturnPackage(dr["BORROWRENO"].ToString());
                            
                            // The borrow slip's return state is updated only when no package on it
                            // remains unreturned. Otherwise it is left unchanged here.
                            if (0 == noBackList.Tables[0].Rows.Count) 
                            {
                                inOutBorrowRecordDAO.UpdateReturnState(dr["BORROWRENO"].ToString());
                            }
                            desinfectionManageDAO.insertEntity((DataSet)desinfectionManageData);
                        }
                        else if (desinfectionManageDataSet.Tables["RETURNCOMPLETE"].Rows.Count + desinfectionManageDataSet.Tables["NOTRETURN"].Rows.Count < ds.Tables["PRS_INOUTBORROWDETAIL"].Rows.Count)//部分退回
                        {
                            // Partial acceptance still writes stock and disinfection rows for the
                            // accepted lines before commit.
                            returnState = 1;
                            noBackList = inOutBorrowRecordDAO.FindNotReturnPackage(dr["BORROWRENO"].ToString());

                            if (0 == noBackList.Tables[0].Rows.Count)
                            {
                                inOutBorrowRecordDAO.UpdateReturnState(dr["BORROWRENO"].ToString());
                            }
                            desinfectionManageDAO.insertEntity((DataSet)desinfectionManageData);
                        }
                        else if (desinfectionManageDataSet.Tables["RETURNCOMPLETE"].Rows.Count + desinfectionManageDataSet.Tables["NOTRETURN"].Rows.Count == ds.Tables["PRS_INOUTBORROWDETAIL"].Rows.Count)
                        {
                            // When every line was rejected, nothing is inserted, but the commit
                            // below still keeps the audit mark set at the start.
                            returnState = 2; //此前已经退回完，现此次退回为0
                        }
                        trans.Commit();
                }//end gh
                // Borrow slips return earlier. This null covers the return branch and any other
                // mode, and the outcome travels only through returnState.
                return null;
            }
            catch (Exception ex)
            {
                // The rollback here undoes stock, return-amount and audit-mark changes together.
                // returnState is not needed on this path because the method throws.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// 新建消毒费用
        /// </summary>
        /// <param name="ds">包含换物单和明细两个表的数据集合</param>
        /// <param name="data">数据库连接</param>
        /// <param name="operateDate">操作时间</param>
        /// <returns>消毒费用表插入的数据</returns>
        private DataSet CreatDesinfectionFee(DataSet ds, IDataAccess data, DateTime operateDate)
        {
            // Builds one PRS_DESINFECTIONFEE row per active detail line. Office and storeroom come
            // from the header, and the operator is the header's auditing person.
            DataRow dr = null;
            PackageDesinfectionFeeData packageDesinfectionFeeData = new PackageDesinfectionFeeData();
            DataRow recordRow = ds.Tables["PRS_INOUTBORROWRECORD"].Rows[0];
            foreach (DataRow row in ds.Tables["PRS_INOUTBORROWDETAIL"].Rows)
            {
                // Equals(0) compares against a boxed Int32, so it is true only when the column
                // holds an Int32 zero. A zero stored as decimal, Int16 or string does not match,
                // and that line is skipped.
                if (row["STOPFLAG"].Equals(0))
                {
                    dr = ((DataSet)packageDesinfectionFeeData).Tables["PRS_DESINFECTIONFEE"].NewRow();
                    // GetMaxID is called once per fee row, so each row gets its own number on the
                    // same connection as the audit.
                    dr["DESINFECTIONNO"] = ProvideServiceMaxID.GetMaxID(data, "PRS_DESINFECTIONFEE", "消毒费用记录表");
                    dr["PACKAGEID"] = row["PACKAGEID"];
                    dr["DESINFECTIONPRICE"] = row["DESINFECTIONPRICE"];
                    dr["AMOUNT"] = row["AMOUNT"];
                    dr["MONEY"] = row["MONEY"];
                    dr["BATCHSERIAL"] = row["BATCHSERIAL"];
                    dr["STOREROOMID"] = recordRow["STOREROOMID"];
                    dr["OFFICEID"] = recordRow["OFFICEID"];
                    // The source is fixed to "借物" because this builder is only called from borrow
                    // branches.
                    dr["PACKAGESOURCE"] = "借物";
                    dr["OPERATEDATE"] = operateDate;
                    dr["OPERATORID"] = recordRow["AUDITINGPERSONID"];
                    ((DataSet)packageDesinfectionFeeData).Tables[0].Rows.Add(dr);
                }
            }
            // The typed data object is returned as a DataSet for the fee DAO's insertEntity.
            return packageDesinfectionFeeData; //表PRS_DESINFECTIONFEE的数据集
        }

        /// <summary>
        /// 科室请领表
        /// </summary>
        /// <param name="ds">包含换物单和明细两个表的数据集合</param>
        /// <returns>科室数量库存数据</returns>
        public DataSet CreatPackageCountStorageData(DataSet ds)
        {
            // Aggregates active detail lines into one row per office and package for the office
            // count-stock table, where the office comes from the header.
            DataRow dr = null;
            DataRow[] foundRows = null;
            PackageCountStorageData packageCountStorageData = new PackageCountStorageData();
            DataRow r = ds.Tables[0].Rows[0];
            foreach (DataRow row in ds.Tables[1].Rows)
            {
                if (row["STOPFLAG"].Equals(0))
                {
                    // Matching is done on the rows already built in this call. Two lines for
                    // package 7 with amounts 2 and 3 collapse into one row with amount 5. The
                    // filter is built by concatenating quoted values.
                    foundRows = ((DataSet)packageCountStorageData).Tables[0].Select("OFFICEID = '" + r["OFFICEID"].ToString() + "' AND " + "PACKAGEID = '" + row["PACKAGEID"].ToString() + "'");
                    // Since a row is added only when none matches, at most one match exists, and
                    // the else branch creates the first row for a key.
                    if (1 == foundRows.Length)
                    {
                        foundRows[0]["AMOUNT"] = Convert.ToInt32(foundRows[0]["AMOUNT"]) + Convert.ToInt32(row["AMOUNT"]);
                    }
                    else
                    {
                        dr = ((DataSet)packageCountStorageData).Tables[0].NewRow();
                        dr["OFFICEID"] = r["OFFICEID"].ToString();
                        dr["PACKAGEID"] = row["PACKAGEID"].ToString();
                        dr["AMOUNT"] = row["AMOUNT"];
                        // New rows start with limits of 0 and an empty place. Only AMOUNT carries
                        // data from the slip.
                        dr["STORAGEUPERLIMIT"] = 0;
                        dr["STORAGELOWERLIMIT"] = 0;
                        dr["PUTPLACE"] = "";
                        ((DataSet)packageCountStorageData).Tables[0].Rows.Add(dr);
                    }
                }
            }
            return packageCountStorageData;//表PRS_PACKAGE_COUNT_STORAGE的数据集合
        }

        /// <summary>
        /// 用包明细库存表
        /// </summary>
        /// <param name="ds">包含换物单和明细两个表的数据集合</param>
        /// <returns>科室单品种库存数据</returns>
        public DataSet CreatPackageListStorageData(DataSet ds)
        {
            // Aggregates active lines per office, package and batch for the office list-stock
            // table. Lines differing only by batch stay separate.
            DataRow dr = null;
            DataRow[] foundRows = null;
            DataRow r = ds.Tables[0].Rows[0];
            PackageListStorageData packageListStorageData = new PackageListStorageData();
            foreach (DataRow row in ds.Tables[1].Rows)
            {
                if (row["STOPFLAG"].Equals(0))
                {
                    foundRows = ((DataSet)packageListStorageData).Tables[0].Select("OFFICEID = '" + r["OFFICEID"].ToString() + "' AND " + "PACKAGEID = '" + row["PACKAGEID"].ToString() + "' AND " + "BATCHSERIAL = '" + row["BATCHSERIAL"].ToString() + "'");
                    if (1 == foundRows.Length)
                    {
                        // Only AMOUNT is summed for repeated keys. Price, disinfection price and
                        // validity come from the first line of each key.
                        foundRows[0]["AMOUNT"] = Convert.ToInt32(foundRows[0]["AMOUNT"]) + Convert.ToInt32(row["AMOUNT"]);
                    }
                    else
                    {
                        dr = ((DataSet)packageListStorageData).Tables[0].NewRow();
                        dr["OFFICEID"] = r["OFFICEID"].ToString();
                        dr["PACKAGEID"] = row["PACKAGEID"].ToString();
                        dr["BATCHSERIAL"] = row["BATCHSERIAL"].ToString();
                        dr["AMOUNT"] = row["AMOUNT"];
                        dr["PROVIDEPRICE"] = row["PROVIDEPRICE"];
                        dr["DESINFECTIONPRICE"] = row["DESINFECTIONPRICE"];
                        // The owning office is set to the header's storeroom, so list stock
                        // records where the packages came from.
                        dr["BELONGOFFICEID"] = r["STOREROOMID"].ToString();
                        dr["VALIDITYDATE"] = row["VALIDITYDATE"];
                        ((DataSet)packageListStorageData).Tables[0].Rows.Add(dr);
                    }
                }
            }
            return packageListStorageData;
        }


        /// <summary>
        /// 往消毒管理数据中添加一行消毒信息
        /// </summary>
        private void CreatDesinfectionManageTable(DesinfectionManageData desinfectionManageData, DataRow row, string maxId, int smallNo, IDataAccess data, string belongOfficeId)
        {
            // Appends one PRS_DESINFECTION_MANAGE row under the shared number maxId with line
            // number smallNo. Both STOREROOMID and BELONGOFFICEID receive the passed storeroom id.
            DataRow r = null;
            r = ((DataSet)desinfectionManageData).Tables["PRS_DESINFECTION_MANAGE"].NewRow();
            r["DESINFECTIONNO"] = maxId;
            r["DESINFECTIONSMALLNO"] = smallNo;
            // Values are copied as strings, and the DataRow converts them to each column's type on
            // assignment. A value that cannot be converted throws, and the caller's audit rolls
            // back.
            r["AMOUNT"] = row["AMOUNT"].ToString();
            r["STOREROOMID"] = belongOfficeId;
            r["BELONGOFFICEID"] = belongOfficeId;
            r["DESINFECTIONPRICE"] = row["DESINFECTIONPRICE"].ToString();
            r["MONEY"] = row["MONEY"].ToString();
            // The operate date is read from the clock here, not from the audit's operateDate, so
            // it can differ slightly from the audit mark.
            r["OPERATEDATE"] = System.DateTime.Now;
            r["PACKAGEID"] = row["PACKAGEID"].ToString();
            // New rows start with PACKSTATE and ADDSTATE at 0.
            r["PACKSTATE"] = 0;
            r["ADDSTATE"] = 0;
            r["PROVIDEPRICE"] = row["PROVIDEPRICE"].ToString();
            ((DataSet)desinfectionManageData).Tables["PRS_DESINFECTION_MANAGE"].Rows.Add(r);
           
        }

        /// <summary>
        /// 查询，获取换物单明细表中的信息
        /// </summary>
        /// <param name="storeroomId">发送方科室ID</param>
        /// <param name="officeId">接收方科室ID</param>
        /// <param name="exchangeMode">换物方式</param>
        /// <param name="exchangeState">换物单状态</param>
        /// <param name="returnState">归还单状态</param>
        /// <returns>换物单明细表信息</returns>
        public DataSet FindBorrowInfo(string storeroomId, string officeId, string exchangeMode, int exchangeState, int returnState)
        {
            // Pass-through query filtered by sending storeroom, receiving office, mode, slip state
            // and return state.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                return myDAO.FindBorrowInfo(storeroomId, officeId, exchangeMode, exchangeState, returnState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// 查询，根据换物单ID获取换物单明细表中的信息
        /// </summary>
        /// <param name="exchangeNo">换物单ID</param>
        /// <param name="exchangeState">换物单状态</param>
        /// <param name="returnState">归还单状态</param>
        /// <returns>换物单明细表信息</returns>
        public DataSet FindBorrowInfo(string exchangeNo, int exchangeState,int returnState)
        {
            // Pass-through query for one slip number, filtered by slip and return state.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                return myDAO.FindBorrowInfo(exchangeNo, exchangeState,returnState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// 获取借物单的信息(没有考虑归还的情况)
        /// </summary>
        /// <param name="exchangeState">换物单状态</param>
        /// <param name="exchangeMode">换物方式</param>
        /// <param name="storeroomId">发送方科室ID</param>
        /// <param name="officeId">接收方科室ID</param>
        /// <returns>归还单信息</returns>
        public DataSet FindBorrowInfo(int exchangeState, string exchangeMode, string storeroomId, string officeId)
        {
            // Pass-through query that takes the same filters in a different parameter order,
            // without a return-state filter.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                return myDAO.FindBorrowInfo(exchangeState, exchangeMode, storeroomId, officeId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }


        /// <summary>
        /// 更新归还单所有信息
        /// </summary>
        /// <param name="entityData">Data包对象数据</param>
        public void UpdateReturnData(DataSet entityData)
        {
            // Replaces a whole slip: the rows under the header's EXCHANGENO are deleted, then the
            // supplied DataSet is inserted as given.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            SingleTransaction trans = new SingleTransaction(currentData);
            trans.Begin();

            try
            {
                // 得到出入借换物品的实体操作数据库的对象

                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                // The delete runs before the insert inside one transaction, so a failed insert
                // also rolls back the delete and the old slip remains.
                myDAO.deleteEntity(entityData.Tables[0].Rows[0]["EXCHANGENO"].ToString());
                myDAO.insertEntity(entityData);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }

        /// <summary>
        /// 措置管理界面查询换物
        /// </summary>
        /// <param name="exchangeNo">换物单ID</param>
        /// <param name="exchangeState">换物单状态</param>
        /// <param name="officeID">科室ID</param>
        /// <param name="belongOfficeID">所属科室ID</param>
        /// <returns>换物单信息</returns>
        public DataSet FindExchangeInfo(string exchangeNo,int exchangeState, string officeID,string belongOfficeID)
        {
            // Pass-through query filtered by slip number, state, office and owning office.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData); 
                return myDAO.FindExchangeInfo(exchangeNo,exchangeState, officeID, belongOfficeID);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }
       
        /// <summary>
        /// 获取换的信息
        /// </summary>
        /// <param name="storeroomId">发送方科室ID</param>
        /// <param name="officeId">接收方科室ID</param>
        /// <param name="exchangeMode">换物方式</param>
        /// <param name="exchangeState">换物单状态</param>
        /// <returns>归还单信息</returns>
        public DataSet FindBorrowInfo(string storeroomId, string officeId, string exchangeMode, int exchangeState)
        {
            // Pass-through query by storeroom, office, mode and slip state, with no return-state
            // filter.
            IDataAccess currentData = DataAccessFactory.instance.CreateDataAccess();
            currentData.Open();
            try
            {
                InOutBorrowRecordDAO myDAO = new InOutBorrowRecordDAO(currentData);
                return myDAO.FindBorrowInfo(storeroomId,officeId,exchangeMode, exchangeState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentData.Close();
            }
        }
        #endregion

    }
}
