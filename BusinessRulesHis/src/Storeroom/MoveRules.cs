using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;

using EntityData.His.Storeroom;
using EntityDAO.His.Storeroom;
using EntityDAO.His.Common;
using EntityDAO.His.Pharmacy;
namespace BusinessRules.His.Storeroom
{
	/// <summary>
	/// MoveRules 的摘要说明。
	/// </summary>
	public class MoveRules
	{	
	    #region 构造函数
	    /// <summary>
	    /// The logger is the class's only field, so an instance holds no connection or transaction
	    /// between calls and each method stands on its own.
	    /// </summary>
	    private LogService log;
	    /// <summary>
	    /// The constructor only obtains the logger under the "HisServer" name and opens no database
	    /// connection, so creating a MoveRules is cheap.
	    /// </summary>
	    public MoveRules()
	    {
	        log = LogService.Createinstance("HisServer");
        }
	    #endregion

		//add new Move
		public void InsertMove(DataSet entityData)
		{			
			// InsertMove expects the order header in entityData.Tables[0].Rows[0] and the detail
			// lines in Tables[1]. The caller's header MOVENO is overwritten in place with a newly
			// generated number, so the caller can read the new number back from entityData after
			// the call.
			string operationNo = "";
			// Open is called before the try, so a failure to open escapes as the raw exception
			// rather than a LogonException. Every later step up to Commit uses this one
			// connection.
			IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
			dataAccessToUse.Open();			
			// transaction block
			SingleTransaction txn = new SingleTransaction(dataAccessToUse);
			txn.Begin();
			// The outer try exists so that the finally closes the connection on both success and
			// failure. Rollback and wrapping happen in the inner catch.
			try
			{
				//add new Move
				try
				{	
                    // The incoming MOVENO is saved before it is replaced below. Afterwards it is
                    // used only to find and update a linked requisition.
                    string SourceNo = entityData.Tables[0].Rows[0]["MOVENO"].ToString();

                    MoveDAO myMove = new MoveDAO( dataAccessToUse );
					// The next number is fetched through the same connection as the insert and is
					// keyed by the literal "DB".
					operationNo=OperationNo.GetMaxOperationNo(dataAccessToUse,"DB");//调拨入库
					// PadLeft pads to eight characters but never truncates. For example, "125"
					// becomes "00000125", while a value of nine digits stays as it is.
					operationNo=operationNo.PadLeft(8,'0');
					// The "DB" prefix follows the padding, so the finished number in the example
					// above is "DB00000125". This value is written to the header and to every
					// detail row.
					operationNo="DB" + operationNo;
					entityData.Tables[0].Rows[0]["MOVENO"]=operationNo;
					// MOVETIME takes the server's local clock and MOVESTATE is forced to 0 on
					// every new order, whatever values the caller supplied.
					entityData.Tables[0].Rows[0]["MOVETIME"]=DateTime.Now;
					entityData.Tables[0].Rows[0]["MOVESTATE"]=0;
					// AcceptChanges marks every row in every table as Unchanged. The detail edits
					// in the loop below then leave those detail rows in the Modified state.
					entityData.AcceptChanges();//保存

					// Detail sequence numbers start at 1 for each order and follow the current row
					// order of Tables[1]. Three detail rows get SMALLMOVENO 1, 2 and 3.
					int i=1;
					foreach(DataRow row in entityData.Tables[1].Rows)
					{
						// BeginEdit and EndEdit group the two column assignments into one edit per
						// row.
						row.BeginEdit();
						row["MOVENO"]=operationNo;//操作流水号
						row["SMALLMOVENO"]=i;//顺序号
						row.EndEdit();
						i++;
					}
					
				    // The insert runs only after the header and all detail rows carry the
				    // generated number. The whole DataSet is passed to insertEntity.
				    myMove.insertEntity(entityData);
                    // Only a source number containing the marker text 调拨申请单 triggers the
                    // requisition update. The requisition number is the text after the first '-',
                    // so "A-R0012" gives "R0012". With no '-', IndexOf returns -1, the start index
                    // becomes 0, and the whole string is used.
                    if (SourceNo.IndexOf("调拨申请单") != -1)
                    {
                        PharmacyRequLeechDAO myDAO = new PharmacyRequLeechDAO(dataAccessToUse);
                        // This update uses the same connection and runs before Commit, so if it
                        // fails the new order is also rolled back.
                        myDAO.UpdateByRequisitionNo(SourceNo.Substring(SourceNo.IndexOf('-') + 1), 6);
                    }
					// Commit is reached only after the insert and the optional requisition update
					// have both succeeded.
					txn.Commit();
				}
				catch(Exception ex)
				{
					// Rollback runs before rethrowing, so a failed insert leaves no partial header
					// or detail rows in the database. Note that the caller's DataSet still holds
					// the new number and values set above.
					txn.Rollback();
					throw new LogonException(ex.Message,ex);
				}
			}
			finally
			{
				dataAccessToUse.Close();
			}
		}

		/// <summary>
		/// UpdateMove saves the caller's edited MoveData through MoveDAO.updateEntity inside its
		/// own transaction. Which rows are written is decided by updateEntity.
		/// </summary>
		public void UpdateMove(MoveData ds)
		{			
			IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
			dataAccessToUse.Open();			
			// transaction block
			SingleTransaction txn = new SingleTransaction(dataAccessToUse);
			txn.Begin();
			try
			{
				try
				{	
					MoveDAO myMove = new MoveDAO( dataAccessToUse );
				
				    // The update is the only statement in the transaction, so Commit follows
				    // directly after it.
				    myMove.updateEntity(ds);

					txn.Commit();
				}
				catch(Exception ex)
				{
					txn.Rollback();
					// Any DAO failure is rolled back and rethrown as LogonException with the
					// message and inner exception kept.
					throw new LogonException(ex.Message,ex);
				}
			}
			finally
			{
				dataAccessToUse.Close();
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="ds"></param>
		public void DeleteMove(MoveData ds)
		{
			// DeleteMove refuses audited orders. The stored audit mark is looked up by the trimmed
			// header MOVENO before deleteEntity runs, and both steps share one transaction.
			IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
			dataAccessToUse.Open();			
			// transaction block
			SingleTransaction txn = new SingleTransaction(dataAccessToUse);
			txn.Begin();
			try
			{
				try
				{	
					MoveDAO myMove = new MoveDAO( dataAccessToUse );
                    
                    //判断记录是否已经审核
                    string AuditStateMark = myMove.FindAuditStateMark(ds.Tables[0].Rows[0]["MOVENO"].ToString().Trim());
                    // Only the exact string "1" blocks the deletion. Any other returned value lets
                    // the delete go ahead.
                    if (AuditStateMark == "1")
                    {
                        // This exception is caught by the catch below. The transaction is
                        // therefore rolled back and the caller receives a LogonException whose
                        // message is this text.
                        throw new Exception("该调拨单已经审核，不能删除!");
                    }

                    // deleteEntity runs only after the audit check has passed.
                    myMove.deleteEntity(ds);

					txn.Commit();
				}
				catch(Exception ex)
				{
					txn.Rollback();

					throw new LogonException(ex.Message,ex);
				}
			}
			finally
			{
				dataAccessToUse.Close();
			}
		}

		/// <summary>
		/// DeleteRow passes one DataRow to MoveDAO.deleteRow in its own transaction. No audit mark
		/// is checked here.
		/// </summary>
		public void DeleteRow(DataRow row)
		{
			IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
			dataAccessToUse.Open();			
			// transaction block
			SingleTransaction txn = new SingleTransaction(dataAccessToUse);
			txn.Begin();
			try
			{
				try
				{	
					MoveDAO myMove = new MoveDAO( dataAccessToUse );

					// The row is passed to the DAO unchanged. Its table and key columns decide
					// what deleteRow removes.
					myMove.deleteRow(row);

					txn.Commit();
				}
				catch(Exception ex)
				{
					txn.Rollback();

					throw new LogonException(ex.Message,ex);
				}
			}
			finally
			{
				dataAccessToUse.Close();
			}
		}

		/// <summary>
		/// FindByPrimaryKey loads one order by key without a transaction. It then fills PACKAMOUNT
		/// on every detail row in memory from CHANGERATIO and MOVEAMOUNT using
		/// UnitToPack.GetPackAmount.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
			dataAccessToUse.Open();
			try
			{
				MoveData ds = new MoveData();
				MoveDAO dao = new MoveDAO( dataAccessToUse );
			
				// The DAO result is cast to MoveData, so a DataSet of any other type throws
				// InvalidCastException. That exception is wrapped like any other failure.
				ds = (MoveData)dao.FindByPrimaryKey(strKeyValue);

                UnitToPack UToP = new UnitToPack();
                // The loop reads Tables[1], so the returned set must contain a detail table.
                // Convert.ToInt32 throws on DBNull or non-numeric values, so one detail row with a
                // null ratio or amount makes the whole lookup fail.
                foreach (DataRow dr in ds.Tables[1].Rows)
                {
                    dr.BeginEdit();
                    // PACKAMOUNT is computed for display only. It is set on the returned DataSet
                    // and is not written back to the database by this method.
                    dr["PACKAMOUNT"] = UToP.GetPackAmount(Convert.ToInt32(dr["CHANGERATIO"]), Convert.ToInt32(dr["MOVEAMOUNT"]));
                    dr.EndEdit();
                }

                return ds;
            }
			catch(Exception ex)
			{
				// Failures, including a bad cast or conversion, reach the caller as
				// LogonException. The finally still closes the connection.
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccessToUse.Close();
			}
		}


        /// <summary>
        /// 查找跨药库调拨单数据并修改药品单位、转换系数信息
        /// </summary>
        /// <param name="MoveNo">调拨单号</param>
        /// <param name="DrugstoreID">药库代码</param>
        /// <param name="MoveState">调拨单状态</param>
        /// <returns></returns>
        public DataSet FindTwoStorageMove(string MoveNo, string DrugstoreID, string MoveState)
        {
            // FindTwoStorageMove is a read-only pass-through to MoveDAO.FindTwoStorageMove. A
            // transaction is begun on the connection and rolled back only if the query throws, and
            // the connection is closed in the finally either way.
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                MoveData ds = new MoveData();
                MoveDAO dao = new MoveDAO(dataAccessToUse);

                // The DAO result is cast to MoveData before it is returned as a DataSet.
                ds = (MoveData)dao.FindTwoStorageMove(MoveNo, DrugstoreID, MoveState);

                return ds;
            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }

        }

        /// <summary>
        /// This two-argument overload forwards strValue and yfID to the DAO method of the same
        /// shape. It uses the same begin, rollback-on-failure and close pattern as
        /// FindTwoStorageMove.
        /// </summary>
        public DataSet FindTwoStorage(string strValue, string yfID)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindTwoStorage(strValue, yfID);
            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }            
        }

        /// <summary>
        /// This four-argument overload passes stopFlag and needZeroAmount to MoveDAO.FindTwoStorage
        /// unchanged. How they filter the rows is decided in the DAO.
        /// </summary>
        public DataSet FindTwoStorage(string strValue, string yfID, string stopFlag, bool needZeroAmount)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindTwoStorage(strValue, yfID, stopFlag, needZeroAmount);
            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// TwoMoveAuditing audits a two-storage transfer in one transaction. It refuses an already
        /// audited order, stamps the audit time and the auditor, checks that both departments exist
        /// in the office table, and then calls MoveDAO.TwoMoveAuditing.
        /// </summary>
        public void TwoMoveAuditing(MoveData ds)
        {
            string InOfficeType = "";
            string OutOfficeType = "";

            string OutOfficeID, InOfficeID;
            DataSet pds;
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                try
                {
                    OfficeDAO myOfficeDAO = new OfficeDAO( dataAccessToUse );
                    MoveDAO myMoveInDAO = new MoveDAO(dataAccessToUse);	  

                    // The header number is read through the column name "MoveNo".
                    // DataColumnCollection falls back to a case-insensitive match, so this
                    // resolves to MOVENO when that is the only candidate. Unlike DeleteMove, the
                    // value is not trimmed here.
                    string AuditStateMark = myMoveInDAO.FindAuditStateMark(ds.Tables[0].Rows[0]["MoveNo"].ToString());
                    // An order whose mark is "1" is rejected before anything is written. The
                    // exception is caught below, rolled back and wrapped.
                    if (AuditStateMark == "1")
                        throw new Exception("该调拨单已经审核!");

                    // The audit time and the current operator's ID are written into the caller's
                    // DataSet before the department checks. If a later check fails, the database
                    // is rolled back, but these in-memory values stay in the caller's rows.
                    ds.Tables[0].Rows[0]["AUDITINGTIME"] = DateTime.Now;
                    ds.Tables[0].Rows[0]["AUDITINGPERSONID"] = SysOperatorInfo.OperatorID ;

                    //药品科室类型
                    pds=myOfficeDAO.FindByOfficeID(ds.Tables[0].Rows[0]["ORIGINALDEPTID"].ToString().Trim());
                    
                    // An original department ID with no office row stops the audit before any DAO
                    // write, and the exception message becomes the LogonException text.
                    if (pds.Tables[0].Rows.Count > 0)
                    {
                        OutOfficeType = pds.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                        OutOfficeID = pds.Tables[0].Rows[0]["OFFICE"].ToString();
                    }
                    else
                    {
                        throw new Exception("错误的原部门代码！");
                    }

                    // The destination is checked the same way using the trimmed ExistingDeptID
                    // from the header.
                    pds=myOfficeDAO.FindByOfficeID(ds.Tables[0].Rows[0]["ExistingDeptID"].ToString().Trim());
				
                    if(pds.Tables[0].Rows.Count>0)
                    {
                        InOfficeType = pds.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim();
                        InOfficeID = pds.Tables[0].Rows[0]["OFFICE"].ToString();
                    }
                    else
                    {
                        throw new Exception("错误的现部门代码！");
                    }

                    // The DAO audit runs only after both department checks pass. It uses the same
                    // transaction and is followed directly by Commit.
                    myMoveInDAO.TwoMoveAuditing(ds);

				    txn.Commit();

                }
                catch (Exception ex)
                {
                    // Rollback covers the audit-mark read, the office lookups and the DAO audit
                    // alike.
                    txn.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }


        /// <summary>
        /// 查找库库调拨单数据并修改药品单位、转换系数信息
        /// </summary>
        /// <param name="MoveNo">调拨单号</param>
        /// <param name="DrugstoreID">药库代码</param>
        /// <param name="MoveState">调拨单状态</param>
        /// <returns></returns>
        public DataSet FindStorageMove(string MoveNo, string DrugstoreID, string MoveState)
        {
            // FindStorageMove is the storage-to-storage counterpart of FindTwoStorageMove: the
            // same transaction pattern, delegating to MoveDAO.FindStorageMove and casting the
            // result to MoveData.
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                MoveData ds = new MoveData();
                MoveDAO dao = new MoveDAO(dataAccessToUse);

                ds = (MoveData)dao.FindStorageMove(MoveNo, DrugstoreID, MoveState);

                return ds;
            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }

        }

        /// <summary>
        /// This two-argument overload forwards to MoveDAO.FindStorage with a transaction begun and
        /// rolled back only on failure.
        /// </summary>
        public DataSet FindStorage(string strValue, string yfID)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindStorage(strValue, yfID);
            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// This four-argument overload passes stopFlag and needZeroAmount through unchanged. Any
        /// filtering they control is done in MoveDAO.FindStorage.
        /// </summary>
        public DataSet FindStorage(string strValue, string yfID, string stopFlag, bool needZeroAmount)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindStorage(strValue, yfID, stopFlag, needZeroAmount);
            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// StorageMoveAuditing follows the same sequence as TwoMoveAuditing but calls
        /// MoveDAO.StorageMoveAuditing at the end.
        /// </summary>
        public void StorageMoveAuditing(MoveData ds)
        {
            string InOfficeType = "";
            string OutOfficeType = "";

            string OutOfficeID, InOfficeID;
            DataSet pds;
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                try
                {
                    OfficeDAO myOfficeDAO = new OfficeDAO(dataAccessToUse);
                    MoveDAO myMoveInDAO = new MoveDAO(dataAccessToUse);

                    string AuditStateMark = myMoveInDAO.FindAuditStateMark(ds.Tables[0].Rows[0]["MoveNo"].ToString());
                    if (AuditStateMark == "1")
                        throw new Exception("该调拨单已经审核!");

                    // Only AUDITINGTIME is stamped here. AUDITINGPERSONID keeps whatever value the
                    // caller's row already holds.
                    ds.Tables[0].Rows[0]["AUDITINGTIME"] = DateTime.Now;

                    //药品科室类型
                    pds = myOfficeDAO.FindByOfficeID(ds.Tables[0].Rows[0]["ORIGINALDEPTID"].ToString().Trim());

                    // A missing original department aborts the audit before the DAO call, with
                    // this message as the LogonException text.
                    if (pds.Tables[0].Rows.Count > 0)
                    {
                        OutOfficeType = pds.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                        OutOfficeID = pds.Tables[0].Rows[0]["OFFICE"].ToString();
                    }
                    else
                    {
                        throw new Exception("错误的原部门代码！");
                    }

                    // The destination department is validated with the trimmed ExistingDeptID, in
                    // the same way as the source.
                    pds = myOfficeDAO.FindByOfficeID(ds.Tables[0].Rows[0]["ExistingDeptID"].ToString().Trim());

                    if (pds.Tables[0].Rows.Count > 0)
                    {
                        InOfficeType = pds.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim();
                        InOfficeID = pds.Tables[0].Rows[0]["OFFICE"].ToString();
                    }
                    else
                    {
                        throw new Exception("错误的现部门代码！");
                    }

                    // The DAO audit and the Commit that follows run only if both office lookups
                    // returned rows.
                    myMoveInDAO.StorageMoveAuditing(ds);

                    txn.Commit();

                }
                catch (Exception ex)
                {
                    txn.Rollback();
                    throw new LogonException(ex.Message, ex);
                }
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// FindLDSMove reads the order without a transaction and casts the DAO result to MoveData,
        /// so the DAO must return that type.
        /// </summary>
        public DataSet FindLDSMove(string MoveNo, string DrugstoreID, string MoveState)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveData ds = new MoveData();
                MoveDAO dao = new MoveDAO(dataAccessToUse);

                ds = (MoveData)dao.FindLDSMove(MoveNo, DrugstoreID, MoveState);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }

        }

        /// <summary>
        /// This two-argument lookup has no transaction. Open is before the try, so only failures
        /// after opening are wrapped.
        /// </summary>
        public DataSet FindLDStorage(string strValue, string yfID)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindLDStorage(strValue, yfID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// This four-argument lookup forwards stopFlag and needZeroAmount unchanged to
        /// MoveDAO.FindLDStorage, with no transaction.
        /// </summary>
        public DataSet FindLDStorage(string strValue, string yfID, string stopFlag, bool needZeroAmount)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindLDStorage(strValue, yfID, stopFlag, needZeroAmount);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// LDSMoveAuditing adds a stock check to the usual audit. Every detail line's MOVEAMOUNT is
        /// compared with the stock AMOUNT for its LEECHDOMNO in the source department before the
        /// department checks and the DAO audit.
        /// </summary>
        public void LDSMoveAuditing(MoveData ds)
        {
            string OutOfficeType = "";
            string OutOfficeID = "";

            string Message;
            DataSet pds;
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            // The stock and office DAOs are created before the try and share the connection. All
            // their reads run after txn.Begin, within the transaction.
            CountDrugstoreDAO myCountDrugstoreDAO = new CountDrugstoreDAO(dataAccessToUse);
            OfficeDAO myOfficeDAO = new OfficeDAO(dataAccessToUse);
            txn.Begin();
            // This method has a single try level: its catch rolls back and wraps, and its finally
            // closes the connection.
            try
            {
                MoveDAO myMoveInDAO = new MoveDAO(dataAccessToUse);

                // The audit mark is checked first, so an already audited order is rejected before
                // any stock queries run.
                string AuditStateMark = myMoveInDAO.FindAuditStateMark(ds.Tables[0].Rows[0]["MoveNo"].ToString());
                if (AuditStateMark == "1")
                    throw new Exception("该调拨单已经审核!");

                foreach (DataRow dr in ds.Tables[1].Rows)
                {                    

                    // Stock is queried once per detail row, using the header's trimmed
                    // ORIGINALDEPTID as the source. An order with 20 lines costs 20 queries.
                    pds = myCountDrugstoreDAO.FindLeechdomAmount(ds.Tables[0].Rows[0]["ORIGINALDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim());
                    // A drug with no stock row in the source department is not checked and passes.
                    // Only the first returned row's AMOUNT is compared.
                    if (pds.Tables[0].Rows.Count > 0)
                    {
                        // The comparison is strict. MOVEAMOUNT 12 against AMOUNT 10 fails, while
                        // 10 against 10 passes. Both sides go through Convert.ToInt32, so DBNull
                        // or non-integer values abort the audit.
                        if (Convert.ToInt32(dr["MOVEAMOUNT"]) > Convert.ToInt32(pds.Tables[0].Rows[0]["AMOUNT"]))
                        {
                            // The message names the drug by its trimmed LEECHDOMNAME, so the user
                            // can tell which detail line to remove before saving again.
                            Message = "<" + dr["LEECHDOMNAME"].ToString().Trim() + ">库存数量不足，请将此药品删除后再保存！";
                            throw new Exception(Message);
                        }
                    }
                }


                //药品科室类型
                pds = myOfficeDAO.FindByOfficeID(ds.Tables[0].Rows[0]["ORIGINALDEPTID"].ToString().Trim());

                // The source department must exist in the office table, otherwise the audit stops
                // with this exception.
                if (pds.Tables[0].Rows.Count > 0)
                {
                    OutOfficeType = pds.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                    OutOfficeID = pds.Tables[0].Rows[0]["OFFICE"].ToString();
                }
                else
                {
                    throw new Exception("错误的原部门代码！");
                }

                //药品科室类型
                pds = myOfficeDAO.FindByOfficeID(ds.Tables[0].Rows[0]["ExistingDeptID"].ToString().Trim());

                // The destination department is validated the same way as the source, using the
                // trimmed ExistingDeptID.
                if (pds.Tables[0].Rows.Count > 0)
                {
                    OutOfficeType = pds.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim();
                    OutOfficeID = pds.Tables[0].Rows[0]["OFFICE"].ToString();
                }
                else
                {
                    throw new Exception("错误的现部门代码！");
                }

                // Here AUDITINGTIME is stamped only after every check has passed, and no auditor
                // ID is set.
                ds.Tables[0].Rows[0]["AUDITINGTIME"] = DateTime.Now;
                //审核
                myMoveInDAO.LDSMoveAuditing(ds);

                // Commit follows the DAO audit, so the stock checks and the audit apply to one
                // consistent transaction.
                txn.Commit();

            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }


        /// <summary>
        /// 查找未签收的调拨作业单
        /// </summary>
        /// <returns></returns>
        public DataSet FindNotAuditMoveNo()
        {
            // This overload returns the unaudited orders from MoveDAO.FindNotAuditMoveNo, with two
            // added columns holding the office names of the source and destination departments.
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                DataSet ds = new DataSet();
                MoveDAO dao = new MoveDAO(dataAccessToUse);

                ds = dao.FindNotAuditMoveNo();

                // Columns.Add with only a name creates string columns. If the DAO result already
                // contained a column with either name, Add throws DuplicateNameException.
                ds.Tables[0].Columns.Add("ORIGINALDEPT");
                ds.Tables[0].Columns.Add("EXISTINGDEPT");


                DataSet dss = new DataSet();

                OfficeDAO myOfficeDAO = new OfficeDAO(dataAccessToUse);

                // Each row costs two office-name lookups, so 50 orders mean 100 queries on this
                // connection.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dr.BeginEdit();

                    // Both department IDs are trimmed before lookup. The names come from
                    // OfficeDAO.FindOfficeNameID and are written into the new columns.
                    dr["ORIGINALDEPT"] = myOfficeDAO.FindOfficeNameID(dr["ORIGINALDEPTID"].ToString().Trim());
                    dr["EXISTINGDEPT"] = myOfficeDAO.FindOfficeNameID(dr["EXISTINGDEPTID"].ToString().Trim());

                    dr.EndEdit();
                }


                // The enriched set is returned without Commit. On failure the catch rolls back,
                // and the connection is closed in the finally.
                return ds;
            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// This overload is a plain pass-through that filters by operatorID and isEdit, with no
        /// transaction and no office-name columns added.
        /// </summary>
        public DataSet FindNotAuditMoveNo(string operatorID, string isEdit)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindNotAuditMoveNo(operatorID,isEdit);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }
        /// <summary>
        /// This single-argument overload forwards operatorID inside a begun transaction and adds no
        /// department names.
        /// </summary>
        public DataSet FindNotAuditMoveNo(string operatorID)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            SingleTransaction txn = new SingleTransaction(dataAccessToUse);
            txn.Begin();
            try
            {
                DataSet ds = new DataSet();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                ds = dao.FindNotAuditMoveNo(operatorID);
                return ds;
            }
            catch (Exception ex)
            {
                txn.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// MoveStatic passes the department IDs and date range straight to MoveDAO.MoveStatic. Open
        /// precedes the try, so a connection failure is not wrapped.
        /// </summary>
        public DataSet MoveStatic(string  originalDeptID, string  existingDeptID, DateTime startDate,DateTime endDate)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.MoveStatic(originalDeptID, existingDeptID, startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 发药划价类商品出库查询(按药剂科)
        /// </summary>
        /// <param name="MoveNo">调拨单号</param>
        /// <param name="OfficeId">药剂科ID</param>
        /// <param name="MoveState">调拨单状态</param>
        /// <returns></returns>
        public DataSet FindOfficeMove(string MoveNo, string OfficeId, string MoveState)
        {           
            // FindOfficeMove passes the order number, office and state to MoveDAO.FindOfficeMove
            // and wraps query failures in LogonException.
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {              
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindOfficeMove(MoveNo, OfficeId, MoveState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }            
        }

        /// <summary>
        /// 药剂科调拨单入库统计表
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyMoveInSumQuery(string pharmacyId, string startTime, DateTime endTime)
        {            
            // The start time arrives as a string and the end time as a DateTime. Both are passed
            // to the DAO unchanged.
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {                
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindPharmacyMoveInSumQuery(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// This X variant takes separate in and out pharmacy IDs and only an end time, and forwards
        /// them unchanged.
        /// </summary>
        public DataSet FindPharmacyMoveInSumQueryX(string InPharmacyId,string OutPharmacyId, DateTime endTime)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindPharmacyMoveInSumQueryX(InPharmacyId, OutPharmacyId, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 药剂科调拨单出库统计表
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyMoveOutSumQuery(string pharmacyId, string startTime, DateTime endTime)
        {
            // This is the outbound counterpart of FindPharmacyMoveInSumQuery, with the same
            // argument types and the same open-before-try pattern.
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindPharmacyMoveOutSumQuery(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// This outbound X variant takes in and out pharmacy IDs plus an end time, all passed
        /// straight to the DAO.
        /// </summary>
        public DataSet FindPharmacyMoveOutSumQueryX(string InPharmacyId,string OutPharmacyId, DateTime endTime)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindPharmacyMoveOutSumQueryX(InPharmacyId,OutPharmacyId, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// FindMoveInSumInfo is a pass-through with a string start time and a DateTime end time.
        /// </summary>
        public DataSet FindMoveInSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindMoveInSumInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// This X variant of the inbound summary takes in and out pharmacy IDs and an end time.
        /// </summary>
        public DataSet FindMoveInSumInfoX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindMoveInSumInfoX(InPharmacyId, OutPharmacyId, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// FindMoveOutSumInfo is an outbound summary pass-through with the same argument shape as
        /// FindMoveInSumInfo.
        /// </summary>
        public DataSet FindMoveOutSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindMoveOutSumInfo(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// This X variant of the outbound summary forwards in and out pharmacy IDs and the end time
        /// unchanged.
        /// </summary>
        public DataSet FindMoveOutSumInfoX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            dataAccessToUse.Open();
            try
            {
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindMoveOutSumInfoX(InPharmacyId, OutPharmacyId, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 药剂科调拨单销售统计表
        /// </summary>
        /// <param name="StoreRoomID">药剂科Id</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Mode">按品名/入库类型进行统计</param>
        /// <param name="MaterialFlag">材料标识</param>
        /// <returns></returns>
        public DataSet GetMoveStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool Mode, bool MaterialFlag)
        {
            //创建数据库访问对象
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // From here on, Open sits inside the try, so a connection failure is also wrapped
                // in LogonException and Close still runs from the finally.
                dataAccessToUse.Open();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                //获取数据
                return dao.GetMoveStoreRoomDataGather(StoreRoomID, StartTime, EndTime, Mode, MaterialFlag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }

        }

        /// <summary>
        /// 药剂科调拨单全部销售统计
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Mode">按品名/入库类型进行统计</param>
        /// <param name="MaterialFlag">材料标识</param>
        /// <returns></returns>
        public DataSet GetMoveStoreRoomDataGather(DateTime StartTime, DateTime EndTime, bool Mode, bool MaterialFlag)
        {
            //创建数据库访问对象
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // This overload without a storeroom ID forwards only the date range, Mode and
                // MaterialFlag to the DAO overload of the same shape.
                dataAccessToUse.Open();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                //获取数据
                return dao.GetMoveStoreRoomDataGather(StartTime, EndTime, Mode, MaterialFlag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 药剂科调拨单流向汇总表
        /// </summary>
        /// <param name="StoreRoomID">药剂科编号</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Mode">按品名/入库类型进行统计</param>
        /// <returns></returns>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool Mode)
        {
            //创建数据库访问对象
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // Mode is passed through unchanged, and its effect on grouping lies in
                // MoveDAO.GetLeechdomGather.
                dataAccessToUse.Open();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                //获取数据
                return dao.GetLeechdomGather(StoreRoomID, StartTime, EndTime, Mode);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 调拨作业统计
        /// </summary>
        /// <param name="originalDeptID">调出药剂科Id</param>
        /// <param name="existingDeptID">调入药剂科Id</param>
        /// <param name="startDate">统计开始时间</param>
        /// <param name="endDate">统计截至时间</param>
        /// <returns>调拨作业统计数据</returns>
        public DataSet FindMoveSum(string originalDeptID, string existingDeptID, string startDate, string endDate)
        {
            //创建数据库访问对象
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // The dates are strings here and are forwarded unchanged, so any parsing or format
                // rules come from the DAO.
                dataAccessToUse.Open();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindMoveSum(originalDeptID, existingDeptID, startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }   
            finally
            {
                dataAccessToUse.Close();
            }
        }

        public DataSet FindMoveInfo(string pharmacyId, string leechdomNo, string startTime, string endTime, string type)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // FindMoveInfo forwards all five string arguments, including type, to
                // MoveDAO.FindMoveInfo without a transaction.
                dataAccessToUse.Open();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.FindMoveInfo(pharmacyId, leechdomNo, startTime, endTime, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 根据药品编号查找库存信息(按药剂科)
        /// </summary>
        /// <param name="LeechdomNO">药品编号</param>
        /// <param name="StoreroomID">药剂科编号</param>
        /// <returns></returns>
        public DataSet FindMedicStorage(string LeechdomNO, string StoreroomID)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Stock per department comes from MedicStorageDAO rather than MoveDAO, using the
                // same connection lifetime.
                dataAccessToUse.Open();
                MedicStorageDAO dao = new MedicStorageDAO(dataAccessToUse);
                return dao.FindByLeechdomnoStoreroomID(LeechdomNO, StoreroomID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 根据药品编号查找库存信息(按药库)
        /// </summary>
        /// <param name="LeechdomNO">药品编号</param>
        /// <param name="Pharmacyid">药库代码</param>
        /// <returns></returns>
        public DataSet FindDrugStoreStorage(string LeechdomNO, string Pharmacyid)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Warehouse stock is read through ListDrugStorageDAO.FindByLeechdomPharmacyID
                // using the same open, wrap and close pattern.
                dataAccessToUse.Open();
                ListDrugStorageDAO dao = new ListDrugStorageDAO(dataAccessToUse);
                return dao.FindByLeechdomPharmacyID(LeechdomNO, Pharmacyid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 根据药品编号查找库存信息(按药剂科，静配中心)
        /// </summary>
        /// <param name="Leechdomno">药品编号</param>
        /// <param name="TwostoreroomID">药库代码</param>
        /// <returns></returns>
        public DataSet FindTwoStoreRoomStorage(string Leechdomno, string TwostoreroomID)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Stock for the storeroom given by TwostoreroomID is read through
                // TwoStorageDAO.FindByLeechdomnoDrugstoreid.
                dataAccessToUse.Open();
                TwoStorageDAO dao = new TwoStorageDAO(dataAccessToUse);
                return dao.FindByLeechdomnoDrugstoreid(Leechdomno, TwostoreroomID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 物资库房间调拨统计
        /// </summary>
        /// <param name="OutStoreroomID">调出库房Id</param>
        /// <param name="InStoreroomID">调入库房Id</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="staType">统计方式</param>
        /// <returns>返回库房间调拨统计统计报表数据</returns>
        public DataSet MertialMoveBetweenStoreroomSta(string OutStoreroomID, string InStoreroomID, string starttime, string endtime, string staType)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // All five arguments, including staType, go to
                // MoveDAO.MertialMoveBetweenStoreroomSta as strings, unchanged.
                dataAccessToUse.Open();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.MertialMoveBetweenStoreroomSta(OutStoreroomID, InStoreroomID, starttime, endtime, staType);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        /// <summary>
        /// 物资出库入库构成统计
        /// </summary>
        /// <param name="type">统计类型 1为出库统计,2位入库统计</param>
        /// <param name="outDepartmentID">出库科室Id</param>
        /// <param name="inDepartmentID">入库科室Id</param>
        /// <returns>返回物资出库入库构成统计统计报表数据</returns>
        public DataSet FindMedicStorageInfoByOutDepartmentMain(string type,string outDepartmentID,string inDepartmentID)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // This report is served by MedicStorageDAO. The type argument is forwarded without
                // any check here.
                dataAccessToUse.Open();
                MedicStorageDAO dao = new MedicStorageDAO(dataAccessToUse);
                return dao.FindMedicStorageInfoByOutDepartmentMain(type, outDepartmentID,inDepartmentID);              
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }


        /// <summary>
        /// 药品科室转移科室调拨单统计
        /// </summary>
        /// <param name="originalDeptID">调出药剂科Id</param>
        /// <param name="existingDeptID">调入药剂科Id</param>
        /// <param name="startDate">统计开始时间</param>
        /// <param name="endDate">统计截至时间</param>
        /// <returns>药品科室转移科室调拨作统计数据</returns>
        public DataSet MoveMateriadStatic(string originalDeptID, string existingDeptID, DateTime startDate, DateTime endDate)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // MoveMateriadStatic takes DateTime bounds, unlike FindMoveSum's strings, and
                // forwards them to MoveDAO.MoveMateriadStatic.
                dataAccessToUse.Open();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.MoveMateriadStatic(originalDeptID, existingDeptID, startDate, endDate);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

        public DataSet FindDataByLeechdomnoAndPharmacyid( string leechdomno, string pharmacyid)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // FindDataByLeechdomnoAndPharmacyid is a pass-through to MedicStorageDAO by drug
                // number and pharmacy ID.
                dataAccessToUse.Open();
                MedicStorageDAO dao = new MedicStorageDAO(dataAccessToUse);
                return dao.FindDataByLeechdomnoAndPharmacyid(leechdomno,pharmacyid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }
        /// <summary>
        /// 根据调拨单编码查询调拨单
        /// </summary>
        /// <param name="barcode">药剂单编码</param>
        public DataSet GetMoveByBarCode(string barcode)
        {
            IDataAccess dataAccessToUse = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // The barcode is passed to MoveDAO.GetMoveByBarCode as given, without trimming.
                dataAccessToUse.Open();
                MoveDAO dao = new MoveDAO(dataAccessToUse);
                return dao.GetMoveByBarCode(barcode);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessToUse.Close();
            }
        }

    }
}
