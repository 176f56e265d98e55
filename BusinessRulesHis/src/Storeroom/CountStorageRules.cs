/*
 * Business-layer wrapper for stock counting: each public method opens its own connection from
 * DataAccessFactory, hands the work to one or more storeroom DAOs on that connection, and closes
 * the connection in a finally block whether the call succeeds or fails. Any exception is rethrown
 * as a LogonException that keeps the original as its inner exception. Methods that write through
 * SingleTransaction commit only after every DAO call has returned and roll back on the first
 * exception. The read methods run without a transaction, and several of them reshape the returned
 * DataSet for display by adding columns and filling blanks.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;
using EntityDAO.His.Common;

namespace BusinessRules.His.Storeroom
{
	/// <summary>
	/// 用于库存盘点(管理公用)
	/// </summary>
	public class CountStorageRules
	{
		public CountStorageRules()
		{
		}
		/// <summary>
		/// 插入药品信息
		/// </summary>
		/// <param name="entityData"></param>
		/// <returns></returns>
		public void insertEntity(DataSet entityData)
		{
			// A fresh connection per call: nothing is shared between calls, so the class holds no
			// state and one instance can serve any number of requests.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			// The DAO is built on the same IDataAccess the transaction wraps, so its writes belong
			// to this transaction.
			SingleTransaction m_Trans = new SingleTransaction(data);
			m_Trans.Begin();
			try
			{				                
				CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(data);
				countDrugstoreDAO.insertEntity(entityData);
				m_Trans.Commit();
			}
			catch(Exception ex)
			{
				// Rollback runs for a failure in the DAO call and also for a failure in Commit
				// itself, because both sit inside the try.
				m_Trans.Rollback();
				// Callers see only LogonException; the original exception is kept as
				// InnerException with the same message.
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				// Runs after Commit or after Rollback and rethrow, so the connection is released
				// on both paths.
				data.Close();
			}
		}
		/// <summary>
		/// 更新药品信息
		/// </summary>
		/// <param name="entityData"></param>
		/// <returns></returns>
		public void updateEntity(DataSet entityData)
		{
			// Same transactional pattern as insertEntity, delegating to the DAO's updateEntity.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction m_Trans = new SingleTransaction(data);
			m_Trans.Begin();
			try
			{                 
				 CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(data);
				 countDrugstoreDAO.updateEntity(entityData);
				 m_Trans.Commit();
			}
			catch(Exception ex)
			{
				m_Trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 删除药品信息
		/// </summary>
		/// <param name="entityData"></param>
		/// <returns></returns>
		public void deleteEntity(DataSet entityData)
		{
			// Same transactional pattern as insertEntity, delegating to the DAO's deleteEntity.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction m_Trans = new SingleTransaction(data);
			m_Trans.Begin();
			try
			{				
				CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(data);
				countDrugstoreDAO.deleteEntity(entityData);
				m_Trans.Commit();
			}
			catch(Exception ex)
			{
				m_Trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
        /// <summary>
        ///  获取药品信息
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Reads open no transaction; the connection is closed in finally even when the DataSet
			// is returned from inside the try.
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				DataSet ds=countDrugstoreDAO.FindByPrimaryKey(strKeyValue);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}		
		}    
        /// <summary>
        /// 获取药品信息
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				// Casting the ArrayList to object makes overload resolution bind to the DAO's
				// object-typed FindByPrimaryKey, so both overloads here end at the same DAO
				// method.
				DataSet ds=countDrugstoreDAO.FindByPrimaryKey((object)KeyValue);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}		
		}		
		/// <summary>
		/// 盘点时查找查找药品变动信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="leechdomName"></param>
		/// <param name="specs"></param>
		/// <param name="dosageType"></param>
		/// <param name="barCode"></param>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public DataSet FindLeechdomChangeInfo( string pharmacyId, string leechdomName, string specs, string dosageType, string barCode,string leechdomNo)
		{			
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				// Arguments are passed through unchanged and in the same order; any filtering or
				// matching is decided in the DAO.
				DataSet ds=countDrugstoreDAO.FindLeechdomChangeInfo(pharmacyId,leechdomName,specs,dosageType,barCode,leechdomNo);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}	
		}
		/// <summary>
        /// 盘点时查找药品当前库存DataSet
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public DataSet FindLeechdomAmountInfo(string pharmacyId,string leechdomNo)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
					CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
					DataSet m_objDataSet=countDrugstoreDAO.FindLeechdomAmountInfo(pharmacyId,leechdomNo);
					return m_objDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				data.Close();
			}	
		}
		 /// <summary>
        /// 查找当前库存数量
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="officetype"></param>
		/// <returns></returns>
		public DataSet GetLeechdomAmount(string pharmacyId,string officetype)
		{
			// Builds the stock list for a count: fetches current stock for one storeroom from the
			// DAO chosen by officetype, then adds five display columns and fills them row by row.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				UnitToPack unitPack = new UnitToPack();
				DataSet dataSet=new DataSet();
				// All four DAOs share the one open connection; only the one matching officetype
				// reads the stock, and OutStoreRoomDAO is used only in the "二级库" branch.
				OutStoreRoomDAO outStoreRoomDAO=new OutStoreRoomDAO(data);
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
				MedicStorageDAO medicStorageDAO=new MedicStorageDAO(data);
				TwoStorageDAO twoStorageDAO=new TwoStorageDAO(data);
				// officetype is compared by exact string equality, so a value with extra spaces
				// matches none of the three branches and dataSet stays the empty DataSet created
				// above.
				if(officetype=="药房")
				{
					dataSet=countDrugstoreDAO.FindStorageAmount(pharmacyId);
				}
				else if(officetype=="药库")
				{
					dataSet=medicStorageDAO.FindStorageAmount(pharmacyId);
				}
				else if(officetype=="二级库")
				{
					dataSet=twoStorageDAO.FindStorageAmount(pharmacyId);
				}
				// These DataColumns are created without a type, so they default to string and
				// every value written into them below is stored as its string form.
				DataColumn dc=new DataColumn("OFFICEAMOUNT");
				DataColumn dc1=new DataColumn("SHOWRETAILPRICE");
				DataColumn dc2=new DataColumn("SHOWAMOUNT");
				DataColumn dc3=new DataColumn("SHOWUNIT");
				DataColumn dc4=new DataColumn("ID");
				dataSet.Tables[0].Columns.Add(dc);
				dataSet.Tables[0].Columns.Add(dc1);
				dataSet.Tables[0].Columns.Add(dc2);
				dataSet.Tables[0].Columns.Add(dc3);
				dataSet.Tables[0].Columns.Add(dc4);
				#region 数据处理
				// n is a 1-based row counter; ID receives "1", "2", … in the order the DAO
				// returned the rows.
				int n=0;
				foreach (DataRow dr in dataSet.Tables[0].Rows)
				{
					n++;
					// Both storeroom kinds show quantity and price per pack, using CHANGERATIO as
					// the number of base units per pack.
					if(officetype=="药库")
					{
						dr.BeginEdit();	
						dr["SHOWAMOUNT"]=unitPack.GetPackAmount( Convert.ToInt32(dr["CHANGERATIO"]),Convert.ToDecimal(dr["UNITAMOUNT"]));
						dr["SHOWUNIT"]=dr["PACK"];
						// Per-pack price is base-unit price times the ratio; for example
						// RETAILPRICE 0.5 with CHANGERATIO 20 gives 10.
						dr["SHOWRETAILPRICE"]=Convert.ToDecimal(dr["RETAILPRICE"])*Convert.ToInt32(dr["CHANGERATIO"]);
						// No outgoing quantity is looked up for this storeroom kind, so
						// OFFICEAMOUNT is 0.
						dr["OFFICEAMOUNT"]=0;
						dr["ID"]=n.ToString();
						dr.EndEdit();	
					}
					else if(officetype=="二级库")
					{
						dr.BeginEdit();	
						dr["SHOWAMOUNT"]=unitPack.GetPackAmount( Convert.ToInt32(dr["CHANGERATIO"]),Convert.ToDecimal(dr["UNITAMOUNT"]));
						dr["SHOWUNIT"]=dr["PACK"];
						dr["SHOWRETAILPRICE"]=Convert.ToDecimal(dr["RETAILPRICE"])*Convert.ToInt32(dr["CHANGERATIO"]);
						// One DAO query per row, on the open connection, for the outgoing quantity
						// of this drug detail number from this storeroom.
						dr["OFFICEAMOUNT"]=outStoreRoomDAO.GetOutDrugAmount(dr["LEECHDOMDETAILNO"].ToString(), pharmacyId);
						// MONEY is overwritten, so that column must already exist in the DAO
						// result; for example UNITAMOUNT 30 and OFFICEAMOUNT 10 at RETAILPRICE
						// 0.125 give 40 × 0.125 = 5, passed with 2 decimals to DecimalRound.Round.
						dr["MONEY"] = Sylatro.Framework.Common.DecimalRound.Round((Convert.ToDecimal(dr["UNITAMOUNT"])+ Convert.ToDecimal(dr["OFFICEAMOUNT"]))* Convert.ToDecimal(dr["RETAILPRICE"]),2);
						dr["ID"]=n.ToString();
						dr.EndEdit();	
					}
					else if(officetype=="药房")
					{
						dr.BeginEdit();	
						// Checked first, so an office whose name contains "住院西药房3" is always shown
						// by pack, even if it also contains "门诊".
						if(dr["OFFICE"].ToString().IndexOf("住院西药房3")>=0)
						{
							dr["SHOWAMOUNT"]=unitPack.GetPackAmount( Convert.ToInt32(dr["CHANGERATIO"]),Convert.ToDecimal(dr["UNITAMOUNT"]));
							dr["SHOWUNIT"]=dr["PACK"];
							dr["SHOWRETAILPRICE"]=Convert.ToDecimal(dr["RETAILPRICE"])*Convert.ToInt32(dr["CHANGERATIO"]);
							dr["OFFICEAMOUNT"]=0;
							dr["ID"]=n.ToString();
						}
						else if(dr["OFFICE"].ToString().IndexOf("门诊")>=0)
						{
							// For "门诊" offices the unit choice follows OUTPATIENTUNIT, and any
							// value containing "包装" selects pack display.
							if(dr["OUTPATIENTUNIT"].ToString().IndexOf("包装")>=0)
							{
								dr["SHOWAMOUNT"]=unitPack.GetPackAmount( Convert.ToInt32(dr["CHANGERATIO"]),Convert.ToDecimal(dr["UNITAMOUNT"]));
								dr["SHOWUNIT"]=dr["PACK"];
								dr["SHOWRETAILPRICE"]=Convert.ToDecimal(dr["RETAILPRICE"])*Convert.ToInt32(dr["CHANGERATIO"]);
								dr["OFFICEAMOUNT"]=0;
								dr["ID"]=n.ToString();
							}
							else
							{
								// Base-unit display: quantity, unit and price are copied unchanged
								// from the stock columns.
								dr["SHOWAMOUNT"]=dr["UNITAMOUNT"];
								dr["SHOWUNIT"]=dr["UNIT"];
								dr["SHOWRETAILPRICE"]=dr["RETAILPRICE"];
								dr["OFFICEAMOUNT"]=0;
								dr["ID"]=n.ToString();
							}
						}
						else
						{
							// Unlike the "门诊" branch, this needs INHOSPITALUNIT to equal "包装"
							// exactly after trimming; any other value falls back to base units.
							if(dr["INHOSPITALUNIT"].ToString().Trim()=="包装")
							{
								dr["SHOWAMOUNT"]=unitPack.GetPackAmount( Convert.ToInt32(dr["CHANGERATIO"]),Convert.ToDecimal(dr["UNITAMOUNT"]));
								dr["SHOWUNIT"]=dr["PACK"];
								dr["SHOWRETAILPRICE"]=Convert.ToDecimal(dr["RETAILPRICE"])*Convert.ToInt32(dr["CHANGERATIO"]);
								dr["OFFICEAMOUNT"]=0;
								dr["ID"]=n.ToString();
							}
							else
							{
								dr["SHOWAMOUNT"]=dr["UNITAMOUNT"];
								dr["SHOWUNIT"]=dr["UNIT"];
								dr["SHOWRETAILPRICE"]=dr["RETAILPRICE"];
								dr["OFFICEAMOUNT"]=0;
								dr["ID"]=n.ToString();
							}
						}
						dr.EndEdit();	
					}
					else
					{
						throw new Exception("科室类别选择错误！");
					}
				}
				#endregion
				// Returned with the edits still pending as row changes; unlike FindPharmacyAmount,
				// no AcceptChanges is called here.
				return dataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 库存盘点-变化药品--盘点
		/// </summary>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public DataSet FindPharmacyAmount(string leechdomNo)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO= new CountDrugstoreDAO(m_objAccess);
				DataSet dataSet=countDrugstoreDAO.FindPharmacyAmount(leechdomNo);
				#region 加列	 
				// PACKAMOUNT is typed string and holds the value from UnitToPack.GetPackAmount for
				// each row.
				dataSet.Tables[0].Columns.Add("PACKAMOUNT",typeof(string));
				UnitToPack unitPack = new UnitToPack();
				foreach (DataRow dr in dataSet.Tables[0].Rows)
				{
					dr.BeginEdit();	
					// AMOUNT is converted through its string form, so a DBNull AMOUNT becomes an
					// empty string and Convert.ToDecimal throws, which is then wrapped as
					// LogonException.
					dr["PACKAMOUNT"]=unitPack.GetPackAmount( Convert.ToInt32(dr["CHANGERATIO"]),Convert.ToDecimal(dr["AMOUNT"].ToString()));				 
					dr.EndEdit();	
				}
				#endregion
				// Marks every row Unchanged, so a caller that later saves this DataSet does not
				// see the added PACKAMOUNT values as pending edits.
				dataSet.AcceptChanges();
				return dataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}	
		}
		public DataSet FindStorageLeechdomInfo(string pharmacyId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
				// The DAO result is returned directly; the finally block still closes the
				// connection before the caller receives it.
				return countDrugstoreDAO.FindStorageLeechdomInfo(pharmacyId);				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				data.Close();
			}
		}
		
		public void UpdateLeechdomInfo(DataSet ds)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{				                
			    CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
			    // Each row is written by its own DAO call and no SingleTransaction is begun here;
			    // rows are processed in table order.
			    foreach(DataRow dr in ds.Tables[0].Rows)
			    {
			        // Key fields are trimmed before use, and AMOUNTLOWERLIMIT must convert to int;
			        // a DBNull there throws and stops the loop at that row.
			        countDrugstoreDAO.UpdateLeechdomInfo(dr["DRUGSTOREID"].ToString().Trim(),dr["LEECHDOMDETAILNO"].ToString().Trim(),Convert.ToInt32(dr["AMOUNTLOWERLIMIT"]),dr["BANSELL"].ToString().Trim(),dr["PUTPLACE"].ToString().Trim());
                }
			}
			catch(Exception ex)
			{				
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}			
		}
		
		public DataSet FindListStorageLeechdomInfo(string pharmacyId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
				return countDrugstoreDAO.FindListStorageLeechdomInfo(pharmacyId);				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				data.Close();
			}
		}
	 	/// <summary>
        /// 更新批次数量
		/// </summary>
		/// <param name="ds"></param>
		public void UpdateAmountAndLeechdomInfo(DataSet ds)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction m_Trans=new SingleTransaction(data);
			m_Trans.Begin();
			try
			{		                
				// dsNew is replaced on every row that changes an amount; it holds only the latest
				// batch total.
				DataSet dsNew=null;
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
				ListDrugStorageDAO listDrugStorageDAO=new ListDrugStorageDAO(data);
				CodexChildDAO codexChildDAO = new CodexChildDAO(data);
				int intNewAmount=0;
                #region 先修改批次的数量,然后修改离总的数量
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // CHANGEAMOUNT and CHANGELEECHDOM are checked separately, so a single row can
                    // change a batch quantity, the drug's master data, both, or neither.
                    if ("是" == dr["CHANGEAMOUNT"].ToString())
                    {
                        // The batch quantity is written first, so the sum read next already
                        // includes this row's new value.
                        listDrugStorageDAO.UpdateAmount(dr["DRUGSTOREID"].ToString(),
                            dr["LEECHDOMDETAILNO"].ToString(),
                            dr["BATCHSERIAL"].ToString(),
                           Convert.ToInt32(dr["AMOUNT"]));
                        // Re-reads the total over all batches of this drug in this storeroom on
                        // the same connection and transaction; for example batches of 5 and 7 with
                        // the first set to 3 give 10.
                        dsNew = listDrugStorageDAO.FindSumAmount(dr["DRUGSTOREID"].ToString(), dr["LEECHDOMDETAILNO"].ToString());
                        // The total is copied only when the sum query returns exactly one row;
                        // with zero or several rows the store total is left as it was.
                        if (1 == dsNew.Tables[0].Rows.Count)
                        {
                            intNewAmount = Convert.ToInt32(dsNew.Tables[0].Rows[0]["AMOUNT"]);
                            // A negative batch sum is not written, so the store total keeps its
                            // previous value while the batch change stays in the transaction.
                            if (intNewAmount >= 0)
                            {
                                countDrugstoreDAO.UpdateAmout(dr["DRUGSTOREID"].ToString(),
                                    dr["LEECHDOMDETAILNO"].ToString(),
                                    intNewAmount);
                            }
                        }
                    }
                    // Master-data fields are taken from the same row; CHANGERATIO must convert to
                    // int and RETAILPRICE to decimal, otherwise the whole transaction rolls back.
                    if ("是" == dr["CHANGELEECHDOM"].ToString())
                    {
                        codexChildDAO.UpdateLeechdomInfo(dr["LEECHDOMDETAILNO"].ToString(),
                           dr["SPECS"].ToString(),
                           dr["UNIT"].ToString(),
                           dr["PACK"].ToString(),
                           Convert.ToInt32(dr["CHANGERATIO"]),
                           dr["SPELLNO"].ToString(),
                           dr["CUSTOMNO"].ToString(),
                           dr["OUTPATIENTUNIT"].ToString(),
                           dr["INHOSPITALUNIT"].ToString(),
                           Convert.ToDecimal(dr["RETAILPRICE"]),
                           dr["ALIASNO"].ToString());
                    }
                }
                #endregion				
				// Commit happens once after all rows, so a failure on any row rolls back the
				// batch, total and master-data changes of every earlier row.
				m_Trans.Commit();  
			} 
			catch(Exception ex) 
			{
				m_Trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();				
			}
		}
		
		public void UpdateBansell(DataSet ds)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{				                
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
				// The whole DataSet goes to the DAO in one call with no SingleTransaction, so how
				// rows are applied depends on UpdateBansell.
				countDrugstoreDAO.UpdateBansell(ds);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}			
		}
		
		public DataSet FindLeechdomInfo(string pharmacyId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
				return countDrugstoreDAO.FindLeechdomInfo(pharmacyId);				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet FindMedicStorageInfo(string StoreRoomID,string LeechdomNo)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				MedicStorageDAO medicStorageDAO=new MedicStorageDAO(data);
				// The DAO takes the drug number first, so the arguments are passed in reverse of
				// this method's parameter order.
				return medicStorageDAO.FindMedicStorageByLeecodmno(LeechdomNo,StoreRoomID);				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet FindTwoStorageInfo(string StoreRoomID,string LeechdomNo)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				TwoStorageDAO twoStorageDAO=new TwoStorageDAO(data);
				// As in FindMedicStorageInfo, the drug number is passed first and the storeroom ID
				// second.
				return twoStorageDAO.FindTwoStorageNoBatchserial(LeechdomNo,StoreRoomID);				
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				data.Close();
			}
		}
        /// <summary>
        /// 查询药品信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindCodexDrugStorage(string strValue, string yfID, string type)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				DataSet dsLeechdom=countDrugstoreDAO.FindCodexDrugStorage(strValue,yfID,type);
				// Rows with a null AMOUNT get AMOUNT 0 and DRUGSTOREID set to yfID, so callers can
				// treat every row as stocked in the requested store.
				DataRow[] draResult=dsLeechdom.Tables[0].Select("AMOUNT IS NULL");
				foreach(DataRow dr in draResult)
				{
					dr.BeginEdit();
					dr["AMOUNT"]=0;
					dr["DRUGSTOREID"]=yfID;
					dr.EndEdit();
				}
				// Marks the filled-in values as original, so the returned DataSet carries no
				// pending changes.
				dsLeechdom.AcceptChanges();
				return dsLeechdom;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}		
		}
        /// <summary>
        /// 查询药品信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindCodexMedicStorage(string strValue, string yfID, string type)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				DataSet dsLeechdom=countDrugstoreDAO.FindCodexMedicStorage(strValue,yfID,type);
				// Same null-amount fill as FindCodexDrugStorage, applied to the result of the
				// DAO's FindCodexMedicStorage.
				DataRow[] draResult=dsLeechdom.Tables[0].Select("AMOUNT IS NULL");
				foreach(DataRow dr in draResult)
				{
					dr.BeginEdit();
					dr["AMOUNT"]=0;
					dr["DRUGSTOREID"]=yfID;
					dr.EndEdit();
				}
				dsLeechdom.AcceptChanges();
				return dsLeechdom;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}		
		}
        /// <summary>
        /// 查询药品信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindCodexTwoStorage(string strValue, string yfID, string type)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				DataSet dsLeechdom=countDrugstoreDAO.FindCodexTwoStorage(strValue,yfID,type);
				// Same null-amount fill as FindCodexDrugStorage, applied to the result of the
				// DAO's FindCodexTwoStorage.
				DataRow[] draResult=dsLeechdom.Tables[0].Select("AMOUNT IS NULL");
				foreach(DataRow dr in draResult)
				{
					dr.BeginEdit();
					dr["AMOUNT"]=0;
					dr["DRUGSTOREID"]=yfID;
					dr.EndEdit();
				}
				dsLeechdom.AcceptChanges();
				return dsLeechdom;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}
		}
		public DataSet FindDrugStorageByLeechdomNo(string drugStoreId,string leechdomNo)
		{
			IDataAccess m_objAccess= DataAccessFactory.instance.CreateDataAccess() ;
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				return countDrugstoreDAO.FindDrugStorageByLeechdomNo(drugStoreId,leechdomNo);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}
		}
	    
		/// <summary>
		/// 查询申领员库存
		/// </summary>
		/// <param name="strType">1:药品 2:材料</param>
		/// <param name="strValue">提成码</param>
		/// <returns></returns>
		public DataSet FindApplyStoreroomStorage(string storeroomID,string office,string strType, string strValue)
		{
			IDataAccess m_objAccess= DataAccessFactory.instance.CreateDataAccess() ;
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				// The type and value arguments are passed through unchanged; their meaning is
				// decided in the DAO.
				DataSet ds=countDrugstoreDAO.FindApplyStoreroomStorage(storeroomID,office,strType,strValue);
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}
		}

		public DataSet FindPharmacyOfficeInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
                CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(m_objAccess);
                DataSet ds = countDrugstoreDAO.FindPharmacyOfficeInfo(strValue, ykID, isMaterial, isShow0Amount);
                return ds;

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}		
		}


		#region 过程程封装
        /// <summary>
        /// 查询药品信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindByCustom(string strValue, string yfID, string type)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				// The DAO result is returned as-is, with no null filling, unlike the FindCodex
				// methods.
				return countDrugstoreDAO.FindByCustom(strValue,yfID,type);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}		
		}
		/// <summary>
        /// 查询药品批次信息
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="leechdomNo"></param>
		/// <param name="leechdomClass"></param>
		/// <param name="specs"></param>
		/// <returns></returns>
		public DataSet FindLeechdomByPaharmacyAndDId(string leechdomNo,string leechdomClass,string specs,string pharmacyId)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(m_objAccess);
				return countDrugstoreDAO.FindLeechdomByPaharmacyAndDId(leechdomNo,leechdomClass,specs,pharmacyId);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}
		}
		/// <summary>
		/// 盘点时查找药品当前库存DataSet
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <returns></returns>
		public DataSet FindLeechdomReQuestAmountInfo(string pharmacyId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				CountDrugstoreDAO countDrugstoreDAO=new CountDrugstoreDAO(data);
				DataSet m_objDataSet=countDrugstoreDAO.FindLeechdomReQuestAmountInfo(pharmacyId);
				return m_objDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				data.Close();
			}
		}
		#endregion

		#region 管理公用库存
		public DataSet GetMeterialOfficeInfo(string officeID, bool isShow0Amount)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
                CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(m_objAccess);
                DataSet ds = countDrugstoreDAO.GetMeterialOfficeInfo(officeID, isShow0Amount);
                return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}		
		}
		#endregion

		#region 查批次库存
		public int getStorageAmount(string leechdomNo,string batchSerial,string pharmacyid)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
				ListDrugStorageDAO listDrugStorageDAO=new ListDrugStorageDAO(m_objAccess);
				// Returns the DAO's integer for one drug, batch and storeroom, read on a
				// connection closed before the value reaches the caller.
				return listDrugStorageDAO.getDrugStoreAmount(leechdomNo,batchSerial,pharmacyid);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}
		}
		#endregion

		#region 插入药品信息
		/// <summary>
		/// 插入药品信息
		/// </summary>
		/// <param name="entityData"></param>
		/// <returns></returns>
		public void InsertVirtualEntity(DataSet entityData,string operatorID,out DataSet outDs)
		{
			// In one transaction, gives each input row its own "XN" number, updates stock, updates
			// the store table from a delta table, and writes the automatic records.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction m_Trans = new SingleTransaction(data);
			m_Trans.Begin();
			try
			{				
				// dtUpDrugstore collects one delta row per input row and is passed to
				// ListDrugStorageDAO.UpdateDrugstore after the loop.
				DataTable dtUpDrugstore=new DataTable();
				dtUpDrugstore.Columns.Add("STOREROOMID",typeof(string));
				dtUpDrugstore.Columns.Add("LEECHDOMNO",typeof(string));
				dtUpDrugstore.Columns.Add("MINUSVALUE",typeof(decimal));
                DataRow dr;
				// Captured once, so every row in this call gets the same CREATETIME.
				DateTime dt=DateTime.Now;
				string virtualNo;

				// The four columns are added to the caller's own table, so it must not already
				// contain them; a second call on the same DataSet throws on the duplicate names.
				entityData.Tables[0].Columns.Add("VIRTUALNO",typeof(string));
				entityData.Tables[0].Columns.Add("CREATETIME",typeof(string));
				entityData.Tables[0].Columns.Add("OPERATORID",typeof(string));
				entityData.Tables[0].Columns.Add("MINUSVALUE",typeof(string));
  
				foreach(DataRow dr1 in entityData.Tables[0].Rows)
				{
                    #region 准备
                    dr = dtUpDrugstore.NewRow();
                    dr["STOREROOMID"] = dr1["DRUGSTOREID"];
                    dr["LEECHDOMNO"] = dr1["LEECHDOMNO"];
                    // The delta is the upper limit minus the old amount; for example
                    // STORAGEUPERLIMIT 100 and OLDVISURALAMOUNT 60 give 40, and 60 over 100 gives
                    // -20.
                    dr["MINUSVALUE"] = Convert.ToInt32(dr1["STORAGEUPERLIMIT"]) - Convert.ToInt32(dr1["OLDVISURALAMOUNT"]);
                    dtUpDrugstore.Rows.Add(dr);
                    #endregion
                    #region 获取单号
				    virtualNo="";
					// A new number is fetched for each row inside the transaction, so rows in one
					// call get separate numbers.
					virtualNo=OperationNo.GetMaxOperationNo(data,"XN");
					// PadLeft only adds zeros up to 8 characters and never truncates; for example
					// "123" becomes "00000123", giving "XN00000123".
					virtualNo=virtualNo.PadLeft(8,'0');
					virtualNo="XN"+virtualNo;
                    #endregion
                    #region 赋值
                    dr1.BeginEdit();
                    dr1["VIRTUALNO"] = virtualNo;
                    // CREATETIME is a string column, so the DateTime is stored in its string form.
                    dr1["CREATETIME"] = dt;
                    dr1["OPERATORID"] = operatorID;
                    // Same delta as the one placed in dtUpDrugstore, so both tables carry the same
                    // value for a row; this column is a string column.
                    dr1["MINUSVALUE"] = Convert.ToInt32(dr1["STORAGEUPERLIMIT"]) - Convert.ToInt32(dr1["OLDVISURALAMOUNT"]);
                    dr1.EndEdit();
                    #endregion
                }
                #region 修改药库存数量 修改虚拟库存数量
                CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(data);
                // outDs is assigned only by this DAO call; if an exception is thrown before it,
                // control leaves through the catch and no value is returned.
                countDrugstoreDAO.UpdateEntity(entityData, out outDs);
                ListDrugStorageDAO listDrugStorageDAO = new ListDrugStorageDAO(data);
                // Runs after UpdateEntity on the same transaction, applying the per-row deltas
                // collected in the loop.
                listDrugStorageDAO.UpdateDrugstore(dtUpDrugstore);
                // Resets the rows to Unchanged after the updates and before the same table is
                // passed on for the insert below.
                entityData.Tables[0].AcceptChanges();
                #endregion
                #region 插入自动出库单
                // Writes from the same table that now carries VIRTUALNO, CREATETIME, OPERATORID
                // and MINUSVALUE for each row.
                countDrugstoreDAO.InsertVirtualEntity(entityData);
                #endregion
				m_Trans.Commit();
			}
			catch(Exception ex)
			{
				m_Trans.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion
		/// <summary>
		/// 查询药品信息
		/// </summary>
		/// <param name="strValue">提成码</param>
		/// <returns></returns>
		public DataSet FindCountSorageOfficeInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
		{
			IDataAccess m_objAccess = DataAccessFactory.instance.CreateDataAccess();
			m_objAccess.Open();
			try
			{
                CountDrugstoreDAO countDrugstoreDAO = new CountDrugstoreDAO(m_objAccess);
                // The four arguments are passed unchanged to the DAO method of the same name; the
                // result is returned without any reshaping.
                DataSet ds = countDrugstoreDAO.FindCountSorageOfficeInfo(strValue, ykID, isMaterial, isShow0Amount);
                return ds;

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e) ;
			}
			finally
			{
				m_objAccess.Close();
			}		
		}
    }
}
