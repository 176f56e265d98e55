/*
 * Links clinic material expense detail records to the storeroom stock ledgers. Each public method
 * gets its own data access object from DataAccessFactory, builds a ClinicMaterialsExpendDetailDAO
 * on it, and closes the connection in a finally block, so no connection outlives a call.
 * insertEntity and deleteEntity put the DAO write and the ledger changes in one SingleTransaction.
 * AddOrMinusMaterialAmount is the shared step that pushes a row's AMOUNT into the batch-level and
 * store-level ledgers. It reuses the caller's connection, so its updates join the caller's
 * transaction. Failures caught in the try blocks are rethrown as LogonException with the original
 * message and inner exception, and query methods return the DAO's DataSet unchanged.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His;
using EntityDAO.His.Storeroom;
namespace BusinessRules.His.Storeroom
{
	/// <summary>
	/// Holds no fields, so an instance carries nothing between calls and every method can run on
	/// its own.
	/// </summary>
	public class ClinicMaterialsExpendDetailRules
	{
		public ClinicMaterialsExpendDetailRules()
		{
		}

        /// <summary>
        /// Numbers and stamps new detail rows and deducts each one's AMOUNT from stock, then
        /// inserts the table. The stock step runs before the DAO insert, and both are inside the
        /// same transaction, so a failed insert also undoes the deductions.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(objDataAccess);
            Tran.Begin();

            try
            {
                String strNewID;
                // Only the first table of the DataSet is read. Rows whose RowState is not Added
                // get no new ID, no date and no stock change, but they are still handed to the DAO
                // insert below.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        // One serial is fetched per added row under the key CMATDETAIL, on the
                        // same connection that holds the open transaction.
                        strNewID = MaxSerialNo.GetMaxSerialNo(objDataAccess, "CMATDETAIL");

                        // Left-pads with zeros to ten characters, so "123" becomes "0000000123". A
                        // serial that is already ten or more characters long is left as it is.
                        strNewID = strNewID.PadLeft(10, '0');
                        row["DETAILACCOUNTID"] = strNewID;
                        // OPERATEDATE is overwritten with the local clock at save time, whatever
                        // the caller put in the row.
                        row["OPERATEDATE"] = DateTime.Now;
                        //修改帐本数据
                        //修改药品计数帐
                        this.AddOrMinusMaterialAmount(row, objDataAccess, "减");
                    }
                }
                // Reached only after every added row has been numbered and its stock deducted. If
                // this insert throws, the catch rolls back those ledger updates together with it.
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                objClinicDao.insertEntity(entityData);
                Tran.Commit();
            }
            catch (Exception objEx)
            {
                // Rollback runs before the rethrow, so deductions made earlier in the loop do not
                // persist after a failed save.
                Tran.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                // Runs on success and failure alike. The DETAILACCOUNTID and OPERATEDATE values
                // written into the caller's rows stay in memory even after a rollback.
                objDataAccess.Close();
            }

        }

        /// <summary>
        /// Same numbering, stamping and transactional insert as insertEntity, but
        /// AddOrMinusMaterialAmount is never called. Saving through this method changes no stock
        /// quantity.
        /// </summary>
        public void insertEntityNoUpdate(DataSet entityData)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(objDataAccess);
            Tran.Begin();

            try
            {
                String strNewID;
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        // Produces the same ten-character, zero-padded ID as insertEntity, drawn
                        // from the same CMATDETAIL serial.
                        strNewID = MaxSerialNo.GetMaxSerialNo(objDataAccess, "CMATDETAIL");
                        strNewID = strNewID.PadLeft(10, '0');
                        row["DETAILACCOUNTID"] = strNewID;
                        row["OPERATEDATE"] = DateTime.Now;
                    }
                }
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                objClinicDao.insertEntity(entityData);
                Tran.Commit();
            }
            catch (Exception objEx)
            {
                Tran.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }

        /// <summary>
        /// 删除数据 添加一条作废记录，并把数量加回计数帐和台帐
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess objDataAccess;


            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(objDataAccess);
            Tran.Begin();

            // Like insertEntity, the ledger updates and the detail-table write commit together;
            // if updateEntity fails after AddOrMinusMaterialAmount, both are rolled back.
            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Only Rows[0] of the first table is copied. Any further rows in the table take no
                // part in building the reversal.
                DataRow rowNew = entityData.Tables[0].NewRow();
                //复制一行数据
                foreach (DataColumn col in rowNew.Table.Columns)
                {
                    // Columns are matched by Caption, which equals ColumnName unless a caption was
                    // set. A caption that names no column makes this indexer throw, and the delete
                    // rolls back.
                    rowNew[col.Caption] = entityData.Tables[0].Rows[0][col.Caption];
                }
                // The copy is given CANCELMARK 2, while the original row keeps its own value.
                rowNew["CANCELMARK"] = 2;
                // Negation is done through text: an AMOUNT of 5 becomes "-5" and parses to -5. A
                // value that is already negative gives "--5", which decimal.Parse rejects, so the
                // whole delete rolls back. TOTALMONEY is handled the same way.
                rowNew["AMOUNT"] = decimal.Parse("-" + rowNew["AMOUNT"].ToString());
                rowNew["TOTALMONEY"] = decimal.Parse("-" + rowNew["TOTALMONEY"].ToString());
                // The reversing copy is stamped with the time of cancellation, not with the
                // original operation time.
                rowNew["OPERATEDATE"] = DateTime.Now;
                // The copy is added in the Added state next to the original row, and the whole
                // table then goes to the DAO update.
                entityData.Tables[0].Rows.Add(rowNew);
                // Stock is restored from the original row using "加", so its positive AMOUNT is
                // added back. For example, an original AMOUNT of 5 adds 5 to both ledgers. Passing
                // the negated copy instead would subtract 5.
                this.AddOrMinusMaterialAmount(entityData.Tables[0].Rows[0], objDataAccess, "加");
                objClinicDao.updateEntity(entityData);
                Tran.Commit();
            }
            catch (Exception objEx)
            {
                Tran.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }


        }

        /// <summary>
        /// Writes the DataSet through the DAO inside a transaction but has no ledger step. Editing
        /// AMOUNT through this method does not change stock quantities.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();
            SingleTransaction Tran = new SingleTransaction(objDataAccess);
            Tran.Begin();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                objClinicDao.updateEntity(entityData);
                Tran.Commit();
            }
            catch (Exception objEx)
            {
                Tran.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }
        /// <summary>
        /// Read-only lookup with no transaction. The return value is taken inside the try, and the
        /// finally then closes the connection before the DataSet reaches the caller.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList strKeyValue)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                return objClinicDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }

        /// <summary>
        /// Single-key form of the lookup above. The key object is passed to the DAO exactly as
        /// received.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                return objClinicDao.FindByPrimaryKey(strKeyValue);


            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室ID来查找
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindByOffice(string OfficeID)
        {
            // Follows the same open, query and close sequence as the other finders. The office ID
            // is handed over untrimmed.
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                return objClinicDao.FindByOfficeID(OfficeID);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

        /// <summary>
        /// 查出YB科室出库表中该部门和时间段的内容
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindbyOfficeIDandDate(String OfficeID, DateTime StartTime, DateTime EndTime)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Both dates go to the DAO as given. Whether the range includes its end points is
                // decided by the DAO query.
                return objClinicDao.FindbyOfficeIDandDate(OfficeID, StartTime, EndTime);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

        /// <summary>
        /// Moves one row's AMOUNT into both stock ledgers in the direction named by state. It does
        /// not open, close or commit anything, so callers must pass an open data access object and
        /// own the transaction around it.
        /// </summary>
        public void AddOrMinusMaterialAmount(DataRow rowMaterial, IDataAccess data, String state)
        {
            // The four fields are read before the try. A missing column or an unconvertible AMOUNT
            // therefore throws from here without being wrapped by this method, although every
            // caller in this class wraps it.
            string _DrugStoreID = rowMaterial["DRUGSTOREID"].ToString().Trim();
            string _DrugID = rowMaterial["LEECHDOMDETAILNO"].ToString().Trim();
            // Convert.ToInt32 rounds a fractional decimal to the nearest integer, with ties to
            // even, so 2.5 becomes 2. A DBNull AMOUNT throws instead.
            int _amount = System.Convert.ToInt32(rowMaterial["AMOUNT"]);
            string _BatchSerial = rowMaterial["BATCHSERIAL"].ToString().Trim();
            try
            {
                // Both DAOs are built on the caller's data access, so their writes commit or roll
                // back with whatever transaction the caller has open.
                CountDrugstoreDAO _CountDao = new CountDrugstoreDAO(data);
                ListDrugStorageDAO _ListDao = new ListDrugStorageDAO(data);
                // state is compared to exact strings. "减" sends minus AMOUNT (5 becomes -5), "加"
                // sends plus AMOUNT, and any other value updates nothing and raises no error.
                if ("减" == state)
                {
                    // The list ledger update receives the batch serial and the count ledger update
                    // does not. The same quantity therefore moves in the batch entry and in the
                    // store-wide total for the item.
                    _ListDao.UpdateListdrugStorageAmoutSends(_DrugStoreID, _DrugID, _BatchSerial, _amount * -1);
                    _CountDao.UpdateCountStorageAmout(_DrugStoreID, _DrugID, _amount * -1);
                }
                if ("加" == state)
                {
                    _ListDao.UpdateListdrugStorageAmoutSends(_DrugStoreID, _DrugID, _BatchSerial, _amount);
                    _CountDao.UpdateCountStorageAmout(_DrugStoreID, _DrugID, _amount);
                }
            }
            catch (Exception objEx)
            {
                // Wraps DAO failures only; the field reads above the try are outside this handler.
                throw new LogonException(objEx.Message, objEx);
            }


        }



        /// <summary>
        ///  查询出所有的记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <param name="mark"></param>
        /// <returns></returns>
        public DataSet Findallinfo(DateTime startTime, DateTime endTime, string officeID, int mark, string filter)
        {

            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // mark and filter reach the DAO unchanged. The overload without mark further down
                // calls a different DAO method.
                return objClinicDao.Findallinfo(startTime, endTime, officeID, mark, filter);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }


        }

        /// <summary>
        /// pre chareg out report
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindExpendAccount(DateTime startTime, DateTime endTime, string officeID, string retailPrice)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // retailPrice stays a string in this layer and is not parsed here.
                return objClinicDao.FindExpendAccount(startTime, endTime, officeID, retailPrice);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }
        /// <summary>
        /// preCharge out material account report
        /// 在查询时间，房间，到入小型支出的内容
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindExpendFeeAccount(DateTime startTime, DateTime endTime, string officeID)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Three-argument form. The overload below adds findType and calls the DAO's
                // four-argument method.
                return objClinicDao.FindExpendFeeAccount(startTime, endTime, officeID);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }
        public DataSet Findallinfo(DateTime startTime, DateTime endTime, string officeID, string filter)
        {

            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Form without mark. It uses only the date range, the office and the filter text.
                return objClinicDao.Findallinfo(startTime, endTime, officeID, filter);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }


        }

        /// <summary>
        /// 查物资支出消耗的统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindExpendFeeAccount(DateTime startTime, DateTime endTime, string officeID, string findType)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // findType is passed as a string and interpreted only by the DAO.
                return objClinicDao.FindExpendFeeAccount(startTime, endTime, officeID, findType);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }
        /// <summary>
        ///费用支出消耗的明细统计
        ///import department sum at the departmetn select time
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindExpendFeeAccountDetail(DateTime startTime, DateTime endTime, string officeID, string findType)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Detail counterpart of FindExpendFeeAccount, taking the same four arguments.
                return objClinicDao.FindExpendFeeAccountDetail(startTime, endTime, officeID, findType);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }

        /// <summary>
        /// 查询出符合条件的支出账信息
        /// </summary>
        /// <param name="cancelMark"></param>
        /// <returns></returns>
        public DataSet FindMaterialExpendInfo(string officeID, int cancelMark, DateTime startTime, DateTime endTime)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // cancelMark is passed as an integer together with the office and the date range.
                return objClinicDao.FindMaterialExpendInfo(officeID, cancelMark, startTime, endTime);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键修改该记录的数量
        /// </summary>
        /// <param name="detailAccountID"></param>
        public void UpdateAmount(string detailAccountID, int amount, decimal money)
        {
            // Runs without a SingleTransaction and touches neither ledger. Changing a record's
            // amount and money here does not move any stock.
            IDataAccess objDataAccess = null;
            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Sets the amount and money of the record keyed by detailAccountID. No other row
                // or ledger is affected.
                objClinicDao.UpdateAmount(detailAccountID, amount, money);

            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

        /// <summary>
        /// 根据ID删除所需要的数据
        /// </summary>
        /// <param name="detailAccountID"></param>
        public void DeleteData(string detailAccountID)
        {
            // Removes the record by ID without a transaction and without restoring stock.
            // deleteEntity, by contrast, writes a reversing row and adds the amount back.
            IDataAccess objDataAccess = null;
            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);

                // The ID string goes to the DAO untrimmed and unpadded, so it must already match
                // the stored ten-character form.
                objClinicDao.DeleteData(detailAccountID);

            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }


        /// <summary>
        ///部门材料账本统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <param name="retailPrice"></param>
        /// <param name="findType"></param>
        /// <returns></returns>
        public DataSet FindExpendAccount(DateTime startTime, DateTime endTime, string officeID, string retailPrice, string findType)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Five-argument form. findType is passed through alongside retailPrice.
                return objClinicDao.FindExpendAccount(startTime, endTime, officeID, retailPrice, findType);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

        /// <summary>
        /// 修改材料领用登记表的证明人
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateAuditingData(DataSet entityData)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();
            // The transaction object is created once, but Begin and Commit run inside the loop.
            // Each row's audit update and stock deduction are committed together before the next
            // row starts.
            SingleTransaction Tran = new SingleTransaction(objDataAccess);
            try
            {
                // One timestamp is taken before the loop, so every row audited in this call
                // receives the same time.
                DateTime dtNow = System.DateTime.Now;
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    Tran.Begin();
                    // DETAILACCOUNTID and AUDITINGPERSONID are sent as strings, and a DBNull value
                    // converts to an empty string. The row's AMOUNT is then deducted with "减"
                    // before the commit.
                    objClinicDao.UpdateAuditingData(row["DETAILACCOUNTID"].ToString(), row["AUDITINGPERSONID"].ToString(), dtNow);

                    //修改药品计数帐
                    this.AddOrMinusMaterialAmount(row, objDataAccess, "减");
                    Tran.Commit();
                }
            }
            catch (Exception objEx)
            {
                // The catch is shared by all loop passes, so it handles a failure in whichever row
                // was being processed.
                Tran.Rollback();
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }

        /// <summary>
        /// 材料支出消耗统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindMaterialConsumptionDetailInfo(DateTime startTime, DateTime endTime, string officeID)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Range and office go straight to the DAO. No transaction is opened for this read.
                return objClinicDao.FindMaterialConsumptionDetailInfo(startTime, endTime, officeID);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

        /// <summary>
        /// 材料支出消耗统计(统计低值品的所有支出记录)
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindMaterialAllConsumptionInfo(DateTime startTime, DateTime endTime, string officeID)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // Same arguments as the consumption detail query above, but it calls the DAO
                // method that returns all consumption records.
                return objClinicDao.FindMaterialAllConsumptionInfo(startTime, endTime, officeID);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }

        }

        /// <summary>
        /// pre chareg out report
        /// 获取单个物资的出库流水账。
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindALLExpendFeeAccount(DateTime startTime, DateTime endTime, string officeID, string leechdomNo)
        {
            IDataAccess objDataAccess;

            objDataAccess = DataAccessFactory.instance.CreateDataAccess();

            objDataAccess.Open();

            try
            {
                ClinicMaterialsExpendDetailDAO objClinicDao = new ClinicMaterialsExpendDetailDAO(objDataAccess);
                // leechdomNo is passed along with the office and range, so the result covers one
                // material's outbound entries.
                return objClinicDao.FindALLExpendFeeAccount(startTime, endTime, officeID, leechdomNo);
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
            finally
            {
                objDataAccess.Close();
            }
        }

    }
}
