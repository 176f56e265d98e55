/*
 * Runs inpatient fee refunds: read methods load charge rows, dispensing rows and tree or
 * permission data, and two transactional methods turn the caller's edited rows into negated refund
 * records. Every read method opens its own data access, delegates to a DAO, wraps any failure in
 * LogonException and closes the connection in finally. postRefundInfo and postMidAccountRefundInfo
 * first build refund rows in memory, then begin a single transaction and write updates, inserts,
 * stock restores and order-flag resets through DAOs that all share one data access. Stock is
 * restored only when the 何时减库存 setting or the 住院医材减库存方式 setting is "1", and UpdateMedOrdIsCharge
 * must be given the caller's open data access so its writes join that transaction.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework.Common;

using EntityDAO.His.Inpatient;
using EntityDAO.His.Common;
using EntityDAO.His.Doctor;
using EntityDAO.His.Storeroom;
using EntityData.His.Inpatient;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// InpatientRefundRules 的摘要说明。
	/// </summary>
	public class InpatientRefundRules
	{
		/// <summary>
		/// The class has no fields, so instances share no state and one instance can serve any
		/// number of calls.
		/// </summary>
		public InpatientRefundRules()
		{
		}

		/// <summary>
		/// 获得住院退费数据集树
		/// 在病区合并模式的情况下专用数据方法
		/// </summary>
		/// <param name="dsInHos">传出参数，封装了由病人和科室信息构成的树型数据集</param>
		/// <param name="dsOffice">传出参数，封装了由病区和医生信息构成的树型数据集</param>
		/// <param name="Operator">操作员编号</param>
		/// <param name="OperatorOffice">操作员科室</param>
		/// <param name="Operation">病人状态</param>
		/// <param name="YJ">医技科室</param>
		public void GetTreeDs(out DataSet dsInHos,out DataSet dsOffice, string Operator, string OperatorOffice, bool Operation, bool YJ)
		{
			// Open runs before the try block, so a failure to open propagates unwrapped and Close
			// is not attempted.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				InHosChargeDetailDAO AllInDAO = new InHosChargeDetailDAO(dataAccess);

				// Both out data sets are filled by the DAO in a single call over the one
				// connection opened above.
				AllInDAO.GetTreeDs(out dsInHos, out dsOffice, Operator, OperatorOffice, Operation, YJ);
			}
			catch(Exception e)
			{
				// Callers see every failure, whether from the DAO or the database, as
				// LogonException with the original exception kept as the inner exception.
				throw new LogonException(e.Message,e);
			}
			finally
			{
				// Close runs on both success and failure, so no connection outlives the call.
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 获得住院患者的收费明细和领用明细
		/// </summary>
		/// <param name="InHosID">住院记录</param>
		/// <param name="dsCharge">传出参数:装入收费明细数据集的DataSet</param>
		/// <param name="dsLeechdom">传出参数:装入领用明细数据集的DataSet</param>
		/// <param name="strOperator">操作员</param>
		public void GetInHosChargeInfo(string InHosID, out DataSet dsCharge, out DataSet dsLeechdom, string strOperator)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
				InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess);

				// The charge query is filtered by operator, while the dispensing query below takes
				// only the inpatient ID, so the two sets can cover different scopes.
				dsCharge = ChargeDAO.GetInHosChargeByInHosID(InHosID, strOperator);
				dsLeechdom = LeechdomDAO.FindInHosLeechdomByInHosID(InHosID);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 获得住院患者的领用明细
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <returns>领用明细信息Dataset</returns>
		public DataSet GetInHosLeechdomDataByInHosID(string InHosID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess); 
				
				// Returns the DAO's data set directly; the connection is closed by finally after
				// the return value has been computed.
				return LeechdomDAO.GetInHosLeechdomDataByInHosID(InHosID);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 获得住院患者的收费明细
		/// </summary>
		/// <param name="InHosID">住院记录</param>
		/// <returns>收费明细信息Dataset</returns>
		public DataSet GetInHosChargeDataByInHosID(string InHosID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
				// Same pattern as the dispensing read above, but through the charge-detail DAO.
				return ChargeDAO.GetInHosChargeDataByInHosID(InHosID);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}

		}

		/// <summary>
		/// 退费业务
		/// </summary>
		/// <param name="InHosID">住院记录</param>
		/// <param name="dsCharge">收费退费明细信息</param>
		/// <param name="dsLeechdomRecord">领用退费明细信息</param>
		/// <param name="OperatorID">操作员</param>
		/// <skynetdoc>
		/// 整个过程要求做成事务的类型
		/// 1.把原有收费信息取出来
		/// 2.新插入数据 即执行退费处理
		/// 3.原来的数据退费标记设置为已退费
		/// 4.插入领用退费信息
		/// 5.修改原有的领用信息设置为已退费
		/// </skynetdoc>
		public void postRefundInfo(string InHosID, DataSet dsCharge,DataSet dsLeechdomRecord,string OperatorID)
		{
			// The setting is read before any connection is opened. "1" enables stock restore for
			// dispensing rows that are not 医材; the value is trimmed here, and the 医材 setting read
			// later is compared untrimmed.
			string IsReduce = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			// The transaction object is created now, but Begin is not called until all refund rows
			// are built, so the detail lookups below run outside it.
			SingleTransaction tran=new SingleTransaction(dataAccess);
			try
			{
				InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
				InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess);
				InHosLeechdomDetailDAO LeechdomDetailDAO = new InHosLeechdomDetailDAO(dataAccess);

				CountDrugstoreProxy CountDAO = null;
				ListDrugStorageProxy ListDAO = null;

				OfficeDAO OfficeDAO = null;

				
				InHosChargeDetailRefundData refundCharges = new InHosChargeDetailRefundData();
				InHosLeechdomRecordRefundData refundLeechdoms = new InHosLeechdomRecordRefundData();
				
				// Used only at the end of the stock-restore branch to record profit and loss for
				// the refunded details.
				BusinessRules.His.Storeroom.AdjustPriceRules AdjustUpdateRule = new BusinessRules.His.Storeroom.AdjustPriceRules();
				
				if(CountDAO == null)
					CountDAO = new CountDrugstoreProxy(dataAccess);
				if(ListDAO == null)
					ListDAO = new ListDrugStorageProxy(dataAccess);
				if(OfficeDAO == null)
					OfficeDAO = new OfficeDAO(dataAccess);

				// Sums the original, positive MONEY of each selected charge and is passed to
				// updateInHosCharge once the rows are written.
				double Money = 0;

				// One timestamp is captured so every refund charge row, and every
				// refund-application update, carries the same OPERATEDATE and OCCURDATE.
				DateTime date = DateTime.Now;
				
				//收费部分
				foreach(DataRow dataRow in dsCharge.Tables[0].Rows)
				{
					// A charge counts as selected for refund only if the caller edited it
					// (Modified); Unchanged, Added and Deleted rows are ignored.
					if(dataRow.RowState == DataRowState.Modified)
					{
						// The refund row is indexed by dsCharge's column captions, so
						// refundCharges must contain a column for every caption in dsCharge or the
						// assignment throws.
						DataRow refundRow = refundCharges.Tables[0].NewRow();
						refundRow.BeginEdit();

						foreach(DataColumn dataColumn in dsCharge.Tables[0].Columns)
						{
							// CANCELMARK becomes 2, MONEY, AMOUNT and DISCOUNTDEFRAY are negated,
							// dates and operator are replaced, TRANSNUMBER and UPLOADTIME are
							// blanked, and every other column is copied as is; for example MONEY
							// 25.00 becomes -25.00.
							if(dataColumn.Caption == "CANCELMARK")
								refundRow[dataColumn.Caption] = 2;
							else if(dataColumn.Caption == "MONEY")
								refundRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
							else if(dataColumn.Caption == "AMOUNT")
								refundRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
							else if(dataColumn.Caption == "OPERATEDATE")
								refundRow[dataColumn.Caption] = date;
							else if(dataColumn.Caption == "OCCURDATE")
								refundRow[dataColumn.Caption] = date;
							else if(dataColumn.Caption == "OPERATORID")
								refundRow[dataColumn.Caption] = OperatorID;
							else if(dataColumn.Caption == "TRANSNUMBER")
								refundRow[dataColumn.Caption] = string.Empty;
							else if(dataColumn.Caption == "UPLOADTIME")
								refundRow[dataColumn.Caption] = string.Empty;
							else if(dataColumn.Caption == "DISCOUNTDEFRAY")
							{
								if(dataRow[dataColumn.Caption].ToString().Trim()==string.Empty)
								{
									refundRow[dataColumn.Caption] = 0;
								}
								else
								{
									refundRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
								}
							}
							else
								refundRow[dataColumn.Caption] = dataRow[dataColumn.Caption];
						}
						refundRow.EndEdit();
						Money += Convert.ToDouble(dataRow["MONEY"]);
						refundCharges.Tables[0].Rows.Add(refundRow);
					}
				}

				//领用部分
				InHosLeechdomDetailData detailChargeData = null;
                //用于库存还原的药品明细数据
                InHosLeechdomDetailData detailChargeDatasotrageall = null;
                //药品明细的退费数据
				InHosLeechdomDetailData refundLeechdomsStorageMidst = null;
				// With no dispensing data set, all dispensing and stock work is skipped and only
				// charges are refunded.
				if (dsLeechdomRecord != null)
				{
					detailChargeData = new InHosLeechdomDetailData();
                    detailChargeDatasotrageall = new InHosLeechdomDetailData();
					refundLeechdomsStorageMidst = new InHosLeechdomDetailData();
					foreach(DataRow dataRow in dsLeechdomRecord.Tables[0].Rows)
					{
                        // 医材 rows are collected for stock restore only when 住院医材减库存方式 is "1"; all
                        // other rows only when 何时减库存 is "1". This filter applies only to the
                        // detail collection, not to the refund records built later.
                        if (dataRow["SUMMARY"].ToString() == "医材" && SystemInfo.SystemConfigs["住院医材减库存方式"].DefaultValue != "1")
                            continue;
                        if (dataRow["SUMMARY"].ToString() != "医材" && IsReduce!="1")
                            continue;

						// Only edited dispensing rows are treated as selected for refund.
						if(dataRow.RowState == DataRowState.Modified)
						{
                            //退费时药品子单数据
							detailChargeData = (InHosLeechdomDetailData)LeechdomDetailDAO.FindEcipeDetail(dataRow["INHOSID"].ToString(),dataRow["DETAILACCOUNTID"].ToString());
							// Each selected dispensing row must have at least one drug detail, or
							// the refund aborts before any write.
							if(detailChargeData.Tables[0].Rows.Count == 0)
								throw new LogonException("明细帐号" + dataRow["DETAILACCOUNTID"].ToString() + "对应的药品明细为空");
							foreach(DataRow dr in detailChargeData.Tables[0].Rows)
							{
								// The five values must match the primary key of the detail table
								// in this order; Rows.Find throws if that table has no primary
								// key.
								ArrayList al = new ArrayList(5);
									al.Add(dr["INHOSID" ]);
									al.Add(dr["DETAILACCOUNTID"]);
								    al.Add(dr["LEECHDOMNO"]);  
									al.Add(dr["LEECHDOMBATCH"]);
									al.Add(dr["LEECHDOMSTATE"]);
								// A detail row is collected once, even if several selected
								// dispensing rows lead to it, so stock is not restored twice for
								// the same batch.
								if(detailChargeDatasotrageall.Tables[0].Rows.Find(al.ToArray()) == null)
								{
                                    //退费时药品子单数据转移到临时变量detailChargeDatasotrageall
									DataRow refundDetailRow = detailChargeDatasotrageall.Tables[0].NewRow();
									refundDetailRow.BeginEdit();
										refundDetailRow["AMOUNT"] = dr["AMOUNT"]; 
										refundDetailRow["BUYPRICE"] = dr["BUYPRICE"]; 
										refundDetailRow["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"]; 
										refundDetailRow["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"]; 
										refundDetailRow["INHOSID"] = dr["INHOSID"]; 
										refundDetailRow["LEECHDOMBATCH"] = dr["LEECHDOMBATCH"]; 
										refundDetailRow["LEECHDOMNO"] = dr["LEECHDOMNO"]; 
										refundDetailRow["LEECHDOMSTATE"] = dr["LEECHDOMSTATE"]; 
										refundDetailRow["MONEY"] = dr["MONEY"]; 
										refundDetailRow["OPERATEDATE"] = dr["OPERATEDATE"];
										refundDetailRow["RETAILPRICE"] = dr["RETAILPRICE"]; 
										refundDetailRow["STOREROOMID"] = dr["STOREROOMID"]; 
										refundDetailRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"]; 
									refundDetailRow.EndEdit();
									detailChargeDatasotrageall.Tables[0].Rows.Add(refundDetailRow);
								}
							}
						}
					}

					//领用退费记录
					foreach(DataRow dataRow in dsLeechdomRecord.Tables[0].Rows)
					{
						// Every edited dispensing row gets a refund record, whether or not the
						// stock filter above skipped it.
						if(dataRow.RowState == DataRowState.Modified)
						{
							DataRow refundRow = refundLeechdoms.Tables[0].NewRow();
							foreach(DataColumn dataColumn in dsLeechdomRecord.Tables[0].Columns)
							{
								// Unlike the charge rows, ORDERID is set to 1 and OPERATEDATE is
								// read from the clock per row instead of using the shared
								// timestamp.
								if(dataColumn.Caption == "LEECHDOMSTATE")
									refundRow[dataColumn.Caption] = 2;
								else if(dataColumn.Caption == "MONEY")
									refundRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
								else if(dataColumn.Caption == "AMOUNT")
									refundRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
								else if(dataColumn.Caption == "ORDERID")
									refundRow[dataColumn.Caption] = 1;
								else if(dataColumn.Caption == "OPERATEDATE")
									refundRow[dataColumn.Caption] = DateTime.Now;
								else if(dataColumn.Caption == "OPERATORID")
									refundRow[dataColumn.Caption] = OperatorID;
								else if(dataColumn.Caption == "TRANSNUMBER")
									refundRow[dataColumn.Caption] = string.Empty;
								else if(dataColumn.Caption == "UPLOADTIME")
									refundRow[dataColumn.Caption] = string.Empty;
								else if(dataColumn.Caption == "DISCOUNTDEFRAY")
								{
									if(dataRow[dataColumn.Caption].ToString().Trim()==string.Empty)
									{
										refundRow[dataColumn.Caption] = 0;
									}
									else
									{
										refundRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
									}
								}
								else
									refundRow[dataColumn.Caption] = dataRow[dataColumn.Caption];
							}
							// The row is added without BeginEdit/EndEdit; assigning the columns
							// directly is enough for an unattached new row.
							refundLeechdoms.Tables[0].Rows.Add(refundRow);
						}
					}
				}
				// From here on every DAO call runs inside the transaction, so a failure in any of
				// them rolls back all the writes below.
				tran.Begin();
				
				//插入收费退费信息
				ChargeDAO.updateEntity(dsCharge);
				ChargeDAO.insertEntity(refundCharges);

				//插入领用退费信息 重点操作库存增减
				if(IsReduce=="1" || SystemInfo.SystemConfigs["住院医材减库存方式"].DefaultValue=="1")
				{
					// Nothing is restored when no detail was collected, for example when every
					// selected row was filtered out.
					if(detailChargeDatasotrageall != null &&  refundLeechdomsStorageMidst!=null && detailChargeDatasotrageall.Tables[0].Rows.Count > 0)
					{
						foreach(DataRow dataRow in detailChargeDatasotrageall.Tables[0].Rows)
						{
							// The collected original detail gets state 1, while its refund copy
							// below gets state 2.
							dataRow.BeginEdit();
							dataRow["LEECHDOMSTATE"] = 1;
							dataRow.EndEdit();
                            //药品子单数据生成对应的退药数据
							DataRow refundDetailRow = refundLeechdomsStorageMidst.Tables[0].NewRow();
							refundDetailRow.BeginEdit();
								refundDetailRow["AMOUNT"] = Convert.ToDouble(dataRow["AMOUNT"]) * -1; 
								refundDetailRow["BUYPRICE"] = dataRow["BUYPRICE"]; 
								refundDetailRow["CURRENTINHOSMARK"] = dataRow["CURRENTINHOSMARK"]; 
								refundDetailRow["DETAILACCOUNTID"] = dataRow["DETAILACCOUNTID"]; 
								refundDetailRow["INHOSID"] = dataRow["INHOSID"]; 
								refundDetailRow["LEECHDOMBATCH"] = dataRow["LEECHDOMBATCH"]; 
								refundDetailRow["LEECHDOMNO"] = dataRow["LEECHDOMNO"]; 
								refundDetailRow["LEECHDOMSTATE"] = 2; 
								refundDetailRow["MONEY"] = Convert.ToDouble(dataRow["MONEY"]) * -1;    
								refundDetailRow["OPERATEDATE"] = DateTime.Now; 
								refundDetailRow["RETAILPRICE"] = dataRow["RETAILPRICE"]; 
								refundDetailRow["STOREROOMID"] = dataRow["STOREROOMID"]; 
								refundDetailRow["WHOLESALEPRICE"] = dataRow["WHOLESALEPRICE"]; 
							refundDetailRow.EndEdit();
							refundLeechdomsStorageMidst.Tables[0].Rows.Add(refundDetailRow);

							// Both stock tables are given the positive original amount.
							// Convert.ToInt32 rounds a fractional double or decimal to the nearest
							// integer, ties to even, so 2.5 becomes 2.
							ListDAO.UpdateListdrugStorageAmout(dataRow["STOREROOMID"].ToString(),dataRow["LEECHDOMNO"].ToString(),dataRow["LEECHDOMBATCH"].ToString(),Convert.ToInt32(dataRow["AMOUNT"]));
							CountDAO.UpdateCountStorageAmout(dataRow["STOREROOMID"].ToString(),dataRow["LEECHDOMNO"].ToString(),Convert.ToDecimal(Convert.ToInt32(dataRow["AMOUNT"]))); 

							////增加发送药品数据的代码
							BusinessRules.His.Pharmacy.InHosSendLeechdomRules mysendLeechdomRules=new BusinessRules.His.Pharmacy.InHosSendLeechdomRules();
							DataTable SendLeechs=new DataTable();
							SendLeechs.Clear();
							DataColumn col=new DataColumn("INHOSID");
							SendLeechs.Columns.Add(col);
							DataColumn col1=new DataColumn("DETAILACCOUNTID");
							SendLeechs.Columns.Add(col1);
							DataColumn col2=new DataColumn("ExecPharmacyID");
							SendLeechs.Columns.Add(col2);
							DataColumn col3=new DataColumn("LEECHDOMNO");
							SendLeechs.Columns.Add(col3);
							DataColumn col4=new DataColumn("AMOUNT");
							SendLeechs.Columns.Add(col4);
							DataColumn col5=new DataColumn("OPERATORID");
							SendLeechs.Columns.Add(col5);
							DataRow newSend=SendLeechs.NewRow();
							newSend["INHOSID"]=dataRow["INHOSID"];
							newSend["DETAILACCOUNTID"]=dataRow["DETAILACCOUNTID"];
							newSend["ExecPharmacyID"]=dataRow["STOREROOMID"];
							newSend["LEECHDOMNO"]=dataRow["LEECHDOMNO"];
							newSend["AMOUNT"]=dataRow["AMOUNT"];
							newSend["OPERATORID"]=OperatorID;
						}
						
						
						// The originals, now state 1, are updated first, and then the negated
						// details are inserted.
						LeechdomDetailDAO.onlyUpdateEntity(detailChargeDatasotrageall);
						LeechdomDetailDAO.insertEntity(refundLeechdomsStorageMidst);

                        // Only the first collected row's STOREROOMID is passed, so details from
                        // other storerooms are recorded under that storeroom.
                        AdjustUpdateRule.RefundProfitLoss(dataAccess, OperatorID, System.DateTime.Now,
                            detailChargeDatasotrageall.Tables[0].Rows[0]["STOREROOMID"].ToString(), detailChargeDatasotrageall.GetChanges(),"","住院退费");

                        InHosChargeDetailDAO updateDetailDAO = new InHosChargeDetailDAO(dataAccess);
                        // Uses a separate charge-detail DAO instance on the same data access, so
                        // it also runs inside the transaction.
                        updateDetailDAO.UpdataStorageMidstRefund(detailChargeDatasotrageall);
                    }
				}

				if (dsLeechdomRecord != null)
				{
					// As with charges, the edited originals are updated before the negated refund
					// records are inserted.
					LeechdomDAO.updateEntity(dsLeechdomRecord);
					LeechdomDAO.insertEntity(refundLeechdoms);
				}

				InHosRecordDAO InDAO = new InHosRecordDAO(dataAccess);
				// Uses the Money sum built before the transaction, so it reflects only the charges
				// selected for refund.
				InDAO.updateInHosCharge(InHosID, Money);

                //母亲和新生儿发票是否分开打印 0不分开（根据母亲查找子女） 1 分开
                string IsMCNCInvoiceNoPrintSep = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
                // Stays an empty data set unless the setting is "0"; in that case the mother's
                // inpatient ID is used to load the infants' records.
                InHosRecordData ds = new InHosRecordData();
                if (IsMCNCInvoiceNoPrintSep == "0")  //不分开
                {
                    ds = (InHosRecordData)InDAO.FindChildInfoByMotherID(InHosID);//根据母亲的住院号查询婴儿的住院信息
                }
				// This loop goes over the refund rows only, so order flags are reset just for the
				// selected charges.
				foreach (DataRow dataRow in refundCharges.Tables[0].Rows)
				{
                    // 退药/退号后，同步还原医嘱测费标记
                    UpdateMedOrdIsCharge(dataAccess, dataRow["INHOSID"].ToString(), Convert.ToInt32(dataRow["CURRENTINHOSMARK"]), dataRow["DETAILACCOUNTID"].ToString());
                    // When mother and infant share an invoice, the order flags are also reset on
                    // each infant record.
                    if (IsMCNCInvoiceNoPrintSep == "0")  //不分开
                    {
                        // 退药/退号后，同步还原婴儿医嘱测费标记
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            
                            // Each infant's INHOSID and CURRENTINHOSMARK are paired with the
                            // mother's DETAILACCOUNTID.
                            UpdateMedOrdIsCharge(dataAccess, dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]), dataRow["DETAILACCOUNTID"].ToString());
                        }
                    }
				}
				// Each refunded charge row that carries an application ID marks its own refund
				// application as cancelled.
				{
					// Built on the transaction's data access, so the cancel marks are written or
					// rolled back together with the refund.
					RefundApplicationDAO ad = new RefundApplicationDAO(dataAccess);
					foreach (DataRow dataRow in refundCharges.Tables[0].Rows)
					{
						// DBNull and whitespace IDs both trim to empty and are skipped; each
						// update uses the same timestamp as the refund rows.
						if (dataRow["APPLICATIONID"].ToString().Trim() != string.Empty)
							ad.UpdateCancelmark(dataRow["APPLICATIONID"].ToString().Trim(), date,
								dataRow["INHOSID"].ToString().Trim(), dataRow["DETAILACCOUNTID"].ToString().Trim());
					}
				}
				// The transaction is committed only after the charges, stock, dispensing records,
				// inpatient total, order flags and applications have all been written.
				tran.Commit();
			}
			catch(Exception e)
			{
				// Any failure, including the explicit LogonException throws above, rolls back and
				// is rethrown wrapped in LogonException.
				tran.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 退费后更改医嘱表中最后测费时间
        /// </summary>
        /// <param name="data">外部事务</param>
        /// <param name="inHosID">住院记录</param>
        /// <param name="currentInHosmark">组序号</param>
        /// <param name="detailaccountID">领用明细账户</param>
        public void UpdateMedOrdIsCharge(IDataAccess data, string inHosID, int currentInHosmark, string detailaccountID)
        {
            // Every DAO wraps the caller's data access, so these reads and writes take part in the
            // caller's transaction.
            LTMedOrdExecDAO ltMedOrdExecDAO = new LTMedOrdExecDAO(data);
            TempMedOrdExecDAO tempMedOrdExecDAO=new TempMedOrdExecDAO(data);
            LongTermMedOrdDAO ltMedOrdDAO = new LongTermMedOrdDAO(data);
            TempMedOrdDAO tempMedOrdDAO = new TempMedOrdDAO(data);
            LTAttMedOrdExecDAO ltInspectionExecDAO = new LTAttMedOrdExecDAO(data);
            TempAttMedOrdExecDAO tempInspectionExecDAO = new TempAttMedOrdExecDAO(data);
            TempAttMedOrdDAO tempInspectionDAO = new TempAttMedOrdDAO(data);
            LTAttMedOrdDAO ltInspectionDAO = new LTAttMedOrdDAO(data);

            //长期医嘱药品查找
            DataSet ds = ltMedOrdExecDAO.FindByDetailAccountID(inHosID, currentInHosmark, detailaccountID);
            // The four execution tables are searched in a fixed order, and the first one that has
            // rows for this key is the only one changed.
            if (ds.Tables[0].Rows.Count != 0)
            {
                // Drug executions are kept, and their charge flag is set to 2.
                ltMedOrdExecDAO.UpdateIsCharge(inHosID, currentInHosmark, detailaccountID, 2);
                return;
            }
            //临时医嘱药品查找
            ds = tempMedOrdExecDAO.FindByDetailAccountID(inHosID, currentInHosmark, detailaccountID);
            if (ds.Tables[0].Rows.Count != 0)
            {
                tempMedOrdExecDAO.UpdateIsCharge(inHosID, currentInHosmark, detailaccountID, 2);
                return;
            }

            //长期医嘱医材项目查找
            ds = ltInspectionExecDAO.FindByDetailAccountID(inHosID, currentInHosmark, detailaccountID);
            if (ds.Tables[0].Rows.Count != 0)
            {
                // For attached (non-drug) order executions, the matching execution rows are
                // deleted instead of being flagged.
                ltInspectionExecDAO.deleteEntity(inHosID, currentInHosmark, detailaccountID);
                return;
            }
            //临时医嘱医材项目查找
            ds = tempInspectionExecDAO.FindByDetailAccountID(inHosID, currentInHosmark, detailaccountID);
            if (ds.Tables[0].Rows.Count != 0)
            {
                tempInspectionExecDAO.deleteEntity(inHosID, currentInHosmark, detailaccountID);
                // If none of the four tables matches, the method returns without writing anything.
                return;
            }

        }

		/// <summary>
		/// 返回该用户拥有的功能权限
		/// </summary>
		/// <param name="strOperator">操作员</param>
		/// <param name="strPrivid">权限编号</param>
		/// <returns></returns>
		public DataSet QueryDataPriv(string strOperator,string strPrivid)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				DataPrivDAO DAO = new DataPrivDAO(dataAccess);

				// A failure is reported as LogonException like the other read methods, even though
				// this is a permission lookup.
				return DAO.QueryDataPriv(strOperator,strPrivid);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 返回该用户功能权限
		/// </summary>
		/// <param name="strOperator">操作员</param>
		/// <param name="strPrivName">权限名称</param>
		/// <returns></returns>
		public DataSet QueryDataPrivByPrivName(string strOperator,string strPrivName)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				DataPrivDAO DAO = new DataPrivDAO(dataAccess);

				// Looks up the permission by name instead of by ID, otherwise the same as
				// QueryDataPriv.
				return DAO.QueryDataPrivByPrivName(strOperator,strPrivName);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 获得住院患者的收费明细和领用明细
		/// </summary>
		/// <param name="InHosID">住院记录</param>
		/// <param name="dsCharge">out参数传出收费记录</param>
		/// <param name="dsLeechdom">out参数传出领用记录</param>
		/// <param name="strOperator">当前操作员</param>
		/// <param name="Operation">当前病人状态</param>
		/// <param name="YJ">医技科室</param>
		public void GetInHosChargeInfo(string InHosID, out DataSet dsCharge, out DataSet dsLeechdom, string strOperator, string OperatorOffice, bool Operation,bool YJ)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
				InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess);

				// This overload also passes the operator's office, patient status and YJ flag to
				// the charge query; the dispensing query is the same as in the four-argument
				// overload.
				dsCharge = ChargeDAO.GetInHosChargeByInHosID(InHosID,strOperator,OperatorOffice,Operation,YJ);
				dsLeechdom = LeechdomDAO.FindInHosLeechdomByInHosID(InHosID);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        /// <summary>
        /// 获得住院退费数据集树,不查询医技科室
        /// </summary>
        /// <param name="dsInHos">传出参数，封装了由病人和科室信息构成的树型数据集</param>
        /// <param name="dsOffice">传出参数，封装了由病区和医生信息构成的树型数据集</param>
        /// <param name="Operator">操作员编号</param>
        /// <param name="OperatorOffice">操作员科室</param>
        public void GetTreeDsBarringYJ(out DataSet dsInHos, out DataSet dsOffice, string Operator, string OperatorOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                InHosChargeDetailDAO AllInDAO = new InHosChargeDetailDAO(dataAccess);

                // Same tree query as GetTreeDs, without the status and YJ parameters.
                AllInDAO.GetTreeDsBarringYJ(out dsInHos, out dsOffice, Operator, OperatorOffice);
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
        /// 查询收费信息，不查询医技科室
        /// </summary>
        /// <param name="InHosID">住院记录</param>
        /// <param name="dsCharge">out参数传出收费记录</param>
        /// <param name="dsLeechdom">out参数传出领用记录</param>
        /// <param name="strOperator">当前操作员</param>
        /// <param name="OperatorOffice">操作员科室</param>
        public void GetInHosChargeInfoBarringYJ(string InHosID, out DataSet dsCharge, out DataSet dsLeechdom, string strOperator, string OperatorOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
                InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess);

                // The charge query omits the YJ filter; the dispensing records are loaded the same
                // way as in the other overloads.
                dsCharge = ChargeDAO.GetInHosChargeByInHosIDBarringYJ(InHosID, strOperator, OperatorOffice);
                dsLeechdom = LeechdomDAO.FindInHosLeechdomByInHosID(InHosID);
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

        #region 中途结账退费

        ///<summary>
        /// 查询中途结账收费情况
        /// </summary>
        /// <param name="InHosID">住院记录</param>
        /// <param name="dsCharge">out参数传出收费记录</param>
        /// <param name="dsLeechdom">out参数传出领用记录</param>
        /// <param name="strOperator">当前操作员</param>
        /// <param name="Operation">当前病人状态</param>
        /// <param name="YJ">医技科室</param>
        public void GetMidAccountChargeInfo(string InHosID, out DataSet dsCharge, out DataSet dsLeechdom, string strOperator, string OperatorOffice, bool Operation, bool YJ)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
				InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess);

				// Both queries use the mid-account variants, so the rows come from the mid-account
				// settlement data rather than the ordinary inpatient lookups above.
				dsCharge = ChargeDAO.GetMidAccountChargeByInHosID(InHosID,strOperator,OperatorOffice,Operation,YJ);
				dsLeechdom = LeechdomDAO.FindMidAccountLeechdomByInHosID(InHosID);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}

        ///<summary>
        /// 查询中途结账收费情况,不查询医技科室
        /// </summary>
        /// <param name="InHosID">住院记录</param>
        /// <param name="dsCharge">out参数传出收费记录</param>
        /// <param name="dsLeechdom">out参数传出领用记录</param>
        /// <param name="strOperator">当前操作员</param>
        /// <param name="OperatorOffice">操作员科室</param>
        public void GetMidAccountChargeInfoBarringYJ(string InHosID, out DataSet dsCharge, out DataSet dsLeechdom, string strOperator, string OperatorOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
                InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess);

                // Mid-account read without the YJ filter.
                dsCharge = ChargeDAO.GetMidAccountChargeInfoBarringYJ(InHosID, strOperator, OperatorOffice);
                dsLeechdom = LeechdomDAO.FindMidAccountLeechdomByInHosID(InHosID);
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
		/// 中途结账退费业务
		/// </summary>
		/// <param name="InHosID">住院记录</param>
		/// <param name="CurrentInHosMark">组序号</param>
		/// <param name="dsCharge">收费退费明细信息</param>
		/// <param name="dsLeechdomRecord">领用退费明细信息</param>
		/// <param name="OperatorID">操作员</param>
		/// <skynetdoc>
		/// 整个过程要求做成事务的类型
		/// 1.把原有收费信息取出来
		/// 2.新插入数据 即执行退费处理
		/// 3.原来的数据退费标记设置为已退费
		/// 4.插入领用退费信息
		/// 5.修改原有的领用信息设置为已退费
		/// </skynetdoc>
		public void postMidAccountRefundInfo(string InHosID,int CurrentInHosMark, DataSet dsCharge,DataSet dsLeechdomRecord,string OperatorID)
		{
            // Here only 何时减库存 controls stock handling; the 医材 setting is not read in this method.
            string IsReduce = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			// As in postRefundInfo, rows are built and details are read before Begin is called.
			SingleTransaction tran=new SingleTransaction(dataAccess);
			try
			{
				InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
				InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess);
				InHosLeechdomDetailDAO LeechdomDetailDAO = new InHosLeechdomDetailDAO(dataAccess);
				LeaveHosLeechdomDetailDAO tmpLeaveHosLeechdominfoDAO = new LeaveHosLeechdomDetailDAO(dataAccess);

				CountDrugstoreProxy CountDAO = null;
				ListDrugStorageProxy ListDAO = null;

				OfficeDAO tmpOfficeDAO = null;
				
				InHosChargeDetailRefundData refundCharges = new InHosChargeDetailRefundData();
				InHosLeechdomRecordRefundData refundLeechdoms = new InHosLeechdomRecordRefundData();
				LeaveHosLeechdomDetailData refundLeechdomsStorageMidst = new LeaveHosLeechdomDetailData();

				// The stock DAOs exist only when the setting is "1", which is also the only branch
				// that uses them.
				if(IsReduce == "1")
				{
				if(CountDAO == null)
					CountDAO = new CountDrugstoreProxy(dataAccess);
				if(ListDAO == null)
					ListDAO = new ListDrugStorageProxy(dataAccess);
				if(tmpOfficeDAO == null)
					tmpOfficeDAO = new OfficeDAO(dataAccess);
				}

				// Sums the original MONEY of the selected charges and is applied to the inpatient
				// record at the end.
				double Money = 0;

				DateTime date = DateTime.Now;
				
				//收费部分
				foreach(DataRow dataRow in dsCharge.Tables[0].Rows)
				{
					// Only charges the caller edited are refunded.
					if(dataRow.RowState == DataRowState.Modified)
					{
						DataRow refundRow = refundCharges.Tables[0].NewRow();
						refundRow.BeginEdit();

						foreach(DataColumn dataColumn in dsCharge.Tables[0].Columns)
						{
							// CURRENTINHOSMARK is replaced by the parameter and
							// CANCELDETAILACCOUNTID is left unset. LOWMONEYPAY is written into
							// SELFMONEYPAY, so whichever of those two captions comes later in
							// dsCharge decides the stored value, and DISCOUNTDEFRAY is copied
							// without being negated.
							if(dataColumn.Caption == "CANCELMARK")
								refundRow[dataColumn.Caption] = 2;
							else if(dataColumn.Caption == "MONEY")
								refundRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
							else if(dataColumn.Caption == "AMOUNT")
								refundRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
							else if(dataColumn.Caption == "OPERATEDATE")
								refundRow[dataColumn.Caption] = date;
							else if(dataColumn.Caption == "OCCURDATE")
								refundRow[dataColumn.Caption] = date;
							else if(dataColumn.Caption == "OPERATORID")
								refundRow[dataColumn.Caption] = OperatorID;
							else if(dataColumn.Caption == "LOWMONEYPAY")
								refundRow["SELFMONEYPAY"] = dataRow[dataColumn.Caption];
							else if (dataColumn.Caption == "CANCELDETAILACCOUNTID")
								continue;
							else if (dataColumn.Caption == "CURRENTINHOSMARK")
                                refundRow[dataColumn.Caption] = CurrentInHosMark;
							else
								refundRow[dataColumn.Caption] = dataRow[dataColumn.Caption];
						}

						refundRow.EndEdit();
						// Example: edited charges of 8.00 and 2.00 give Money = 10.00.
						Money += Convert.ToDouble(dataRow["MONEY"]);
						refundCharges.Tables[0].Rows.Add(refundRow);
					}
				}

                //领用部分
				InHosLeechdomDetailData tmpdetailChargeData = null;
                //用于库存还原的药品明细数据
				InHosLeechdomDetailData tmpdetailChargeDatasotrageall = null;
                //药品明细的退费数据
				InHosLeechdomDetailData tmprefundLeechdomsStorageMidst = null;
				// Keeps the original selected dispensing rows so their dispensing marks can be
				// updated after the inserts.
				ArrayList refundLeechdomRows = new ArrayList();

				// Details are collected for stock restore only when 何时减库存 is "1".
				if(IsReduce == "1")
				{
					if(dsLeechdomRecord != null)
					{
						foreach(DataRow dataRow in dsLeechdomRecord.Tables[0].Rows)
						{
							if(dataRow.RowState == DataRowState.Modified)  //--DataSet数据改变
							{
								// The collecting table is created once, so the details of every
								// selected row are kept.
								if(tmpdetailChargeDatasotrageall == null)
									tmpdetailChargeDatasotrageall = new InHosLeechdomDetailData();
								//中途结账的药品明细
								refundLeechdomsStorageMidst = (LeaveHosLeechdomDetailData)tmpLeaveHosLeechdominfoDAO.FindMidAccountEcipeDetail(dataRow["INHOSID"].ToString(),dataRow["DETAILACCOUNTID"].ToString()); 
								// The details come from the mid-account data, and a selected row
								// without any detail aborts the refund.
								if(refundLeechdomsStorageMidst.Tables[0].Rows.Count == 0)
									throw new LogonException("明细帐号" + dataRow["DETAILACCOUNTID"].ToString() + "对应的药品明细为空");
								foreach(DataRow dr in refundLeechdomsStorageMidst.Tables[0].Rows)
								{
									ArrayList al = new ArrayList(5);
									al.Add(dr["INHOSID" ]);
									al.Add(dr["DETAILACCOUNTID"]);
									al.Add(dr["LEECHDOMNO"]);
									al.Add(dr["LEECHDOMBATCH"]);
									al.Add(dr["LEECHDOMSTATE"]);
									// Rows.Find relies on a five-column primary key in this order
									// and keeps each detail only once.
									if(tmpdetailChargeDatasotrageall.Tables[0].Rows.Find(al.ToArray()) == null)
									{
										//药品明细数据转移到临时变量tmpdetailChargeDatasotrageall
										DataRow refundDetailRow = tmpdetailChargeDatasotrageall.Tables[0].NewRow();
										refundDetailRow.BeginEdit();
										refundDetailRow["AMOUNT"] = dr["AMOUNT"]; 
										refundDetailRow["BUYPRICE"] = dr["BUYPRICE"]; 
										refundDetailRow["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"]; 
										refundDetailRow["DETAILACCOUNTID"] = dr["DETAILACCOUNTID"]; 
										refundDetailRow["INHOSID"] = dr["INHOSID"]; 
										refundDetailRow["LEECHDOMBATCH"] = dr["LEECHDOMBATCH"]; 
										refundDetailRow["LEECHDOMNO"] = dr["LEECHDOMNO"]; 
										refundDetailRow["LEECHDOMSTATE"] = dr["LEECHDOMSTATE"]; 
										refundDetailRow["MONEY"] = dr["MONEY"]; 
										refundDetailRow["OPERATEDATE"] = dr["OPERATEDATE"];
										refundDetailRow["RETAILPRICE"] = dr["RETAILPRICE"]; 
										refundDetailRow["STOREROOMID"] = dr["STOREROOMID"]; 
										refundDetailRow["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"]; 
										refundDetailRow.EndEdit();
										tmpdetailChargeDatasotrageall.Tables[0].Rows.Add(refundDetailRow);
									}
								}
							}
						}
					}
				}

				// This block runs whenever dispensing rows were passed, regardless of the stock
				// setting.
				if(dsLeechdomRecord != null)
				{
					tmpdetailChargeData = new InHosLeechdomDetailData();
					// Details gathered above are kept, so the later stock loop sees them.
					if(tmpdetailChargeDatasotrageall == null)
						tmpdetailChargeDatasotrageall = new InHosLeechdomDetailData();
					tmprefundLeechdomsStorageMidst = new InHosLeechdomDetailData();
					// Builds the negated refund records for the edited rows; ORDERID is 1, and
					// CURRENTINHOSMARK is taken from the parameter.
					foreach(DataRow dataRow in dsLeechdomRecord.Tables[0].Rows)
					{
						if(dataRow.RowState == DataRowState.Modified)
						{
							DataRow refundDetailRow = refundLeechdoms.Tables[0].NewRow();
							foreach(DataColumn dataColumn in dsLeechdomRecord.Tables[0].Columns)
							{
								if(dataColumn.Caption == "LEECHDOMSTATE")
									refundDetailRow[dataColumn.Caption] = 2;
								else if(dataColumn.Caption == "MONEY")
									refundDetailRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
								else if(dataColumn.Caption == "AMOUNT")
									refundDetailRow[dataColumn.Caption] = -Convert.ToDouble(dataRow[dataColumn.Caption]);
								else if(dataColumn.Caption == "ORDERID")
									refundDetailRow[dataColumn.Caption] = 1;
								else if(dataColumn.Caption == "OPERATEDATE")
									refundDetailRow[dataColumn.Caption] = System.DateTime.Now;
								else if(dataColumn.Caption == "OPERATORID")
									refundDetailRow[dataColumn.Caption] = OperatorID;
								else if (dataColumn.Caption == "CURRENTINHOSMARK")
                                    refundDetailRow[dataColumn.Caption] = CurrentInHosMark;
								else
									refundDetailRow[dataColumn.Caption] = dataRow[dataColumn.Caption];
							}

							refundLeechdoms.Tables[0].Rows.Add(refundDetailRow);
							// The original row is remembered so that its own INHOSID,
							// CURRENTINHOSMARK and account are used for the mark update.
							refundLeechdomRows.Add(dataRow);
						}
						// Every row of dsLeechdomRecord, selected or not, gets LEECHDOMSTATE 1 in
						// memory, so the caller's data set is changed and unedited rows become
						// Modified.
						dataRow.BeginEdit();
						dataRow["LEECHDOMSTATE"] = 1;
						dataRow.EndEdit();
					}
				}
				// New account IDs are generated only after Begin, so the serial numbers are taken
				// inside the transaction.
				tran.Begin();  //开始事务

				//对于每一条需要退费的信息生成一条新的明细账户，同时将原来的明细账户的处理状态标记为取消
				foreach(DataRow dataRow in refundCharges.Tables[0].Rows)
				{
					string userDetailAccountID = string.Empty;
					string deleteDetailAccountID = string.Empty;
                     //自动顺序生成领用帐户和退费帐户
                    deleteDetailAccountID = dataRow["DETAILACCOUNTID"].ToString();
					// Each refund charge gets a freshly generated account ID; for example old
					// account 0005 may become 0012, and 0005 is kept for matching.
					userDetailAccountID = InHosMaxSerialNo.GetMaxDetailAccountID(dataAccess, dataRow["INHOSID"].ToString());
					dataRow.BeginEdit();
					dataRow["DETAILACCOUNTID"] = userDetailAccountID;
					dataRow.EndEdit();
					if(refundLeechdoms!=null)
					{
						foreach(DataRow leachdom in refundLeechdoms.Tables[0].Rows)
						{
							// A refund dispensing record is moved to the new account only when
							// SUMMARY matches, STOREROOMID equals the charge's EXECOFFICEID, and
							// it still has the old account.
							if(dataRow["SUMMARY"].ToString().Trim()==leachdom["SUMMARY"].ToString().Trim() && dataRow["EXECOFFICEID"].ToString().Trim()==leachdom["STOREROOMID"].ToString().Trim() && deleteDetailAccountID==leachdom["DETAILACCOUNTID"].ToString())
							{
								leachdom.BeginEdit();
								leachdom["DETAILACCOUNTID"] = userDetailAccountID;
								leachdom.EndEdit();
							}
						}
					}

					//更改收费表
					foreach(DataRow dataChargeRow in dsCharge.Tables[0].Rows)
					{
						// Every original charge row on the old account is marked cancelled (1) and
						// linked to the new account through CANCELDETAILACCOUNTID.
						if(dataChargeRow["DETAILACCOUNTID"].ToString().Trim() == deleteDetailAccountID)
						{
							dataChargeRow.BeginEdit();
							dataChargeRow["CANCELDETAILACCOUNTID"] = userDetailAccountID;
							dataChargeRow["CANCELMARK"] = 1;
							dataChargeRow.EndEdit();
						}
					}
				}
				if (dsLeechdomRecord != null)
				{
                    if (IsReduce == "1")
                    {
                    // The collecting table can be empty here, so the loop may do nothing while the
                    // insert and update below still run.
                    if(tmpdetailChargeDatasotrageall != null && tmprefundLeechdomsStorageMidst != null)
					{
						foreach(DataRow dataRow in tmpdetailChargeDatasotrageall.Tables[0].Rows)
						{
							dataRow.BeginEdit();
							dataRow["LEECHDOMSTATE"] = 1;
							dataRow.EndEdit();

							DataRow refundDetailRow = tmprefundLeechdomsStorageMidst.Tables[0].NewRow();
							refundDetailRow.BeginEdit();
							refundDetailRow["AMOUNT"] = Convert.ToDouble(dataRow["AMOUNT"]) * -1; 
							refundDetailRow["BUYPRICE"] = dataRow["BUYPRICE"]; 
							// The refund detail takes the parameter's CURRENTINHOSMARK rather than
							// the original's.
							refundDetailRow["CURRENTINHOSMARK"] = CurrentInHosMark; 
							refundDetailRow["DETAILACCOUNTID"] = dataRow["DETAILACCOUNTID"]; 
							refundDetailRow["INHOSID"] = dataRow["INHOSID"]; 
							refundDetailRow["LEECHDOMBATCH"] = dataRow["LEECHDOMBATCH"]; 
							refundDetailRow["LEECHDOMNO"] = dataRow["LEECHDOMNO"]; 
							refundDetailRow["LEECHDOMSTATE"] = 2; 
							refundDetailRow["MONEY"] = Convert.ToDouble(dataRow["MONEY"]) * -1;    
							refundDetailRow["OPERATEDATE"] = DateTime.Now; 
							refundDetailRow["RETAILPRICE"] = dataRow["RETAILPRICE"]; 
							refundDetailRow["STOREROOMID"] = dataRow["STOREROOMID"]; 
							refundDetailRow["WHOLESALEPRICE"] = dataRow["WHOLESALEPRICE"]; 
							refundDetailRow.EndEdit();
							tmprefundLeechdomsStorageMidst.Tables[0].Rows.Add(refundDetailRow);							
							//更改药剂科库存
							ListDAO.UpdateListdrugStorageAmout(dataRow["STOREROOMID"].ToString(),dataRow["LEECHDOMNO"].ToString(),dataRow["LEECHDOMBATCH"].ToString(),Convert.ToInt32(dataRow["AMOUNT"]));
							CountDAO.UpdateCountStorageAmout(dataRow["STOREROOMID"].ToString(),dataRow["LEECHDOMNO"].ToString(),Convert.ToDecimal(Convert.ToInt32(dataRow["AMOUNT"]))); 						
						}
						
						
						// Only the negated details are inserted; the originals set to state 1
						// above are passed to UpdataStorageMidstRefund, not updated through this
						// DAO.
						LeechdomDetailDAO.insertEntity(tmprefundLeechdomsStorageMidst);
                        InHosChargeDetailDAO updateDetailDAO = new InHosChargeDetailDAO(dataAccess);
                        updateDetailDAO.UpdataStorageMidstRefund(tmpdetailChargeDatasotrageall);
					}
                    }
				}
				// Inserted after the account renumbering, so the refund charges carry the new
				// account IDs.
				ChargeDAO.insertEntity(refundCharges);


				if (dsLeechdomRecord != null)
				{
					// The refund dispensing records also carry the renumbered accounts set in the
					// loop above.
					LeechdomDAO.insertEntity(refundLeechdoms);
					LeaveHosLeechdomRecordDAO tmpLeaveHosLeechdomRecordDAO = new LeaveHosLeechdomRecordDAO(dataAccess);
					// Dispensing marks are updated once for the account of each refunded dispensing
					// row, using its INHOSID, CURRENTINHOSMARK and DetailAccountID.
					ArrayList markedAccounts = new ArrayList();
					foreach(DataRow leechdomRow in refundLeechdomRows)
					{
						// Rows that share INHOSID, CURRENTINHOSMARK and account produce the same
						// key, so the mark is updated once per account.
						string account = leechdomRow["INHOSID"] + "|" + leechdomRow["CURRENTINHOSMARK"] + "|" + leechdomRow["DetailAccountID"];
						if(markedAccounts.Contains(account))
							continue;
						markedAccounts.Add(account);
						tmpLeaveHosLeechdomRecordDAO.updateLeechdomMark(leechdomRow["INHOSID"].ToString(),
							leechdomRow["CURRENTINHOSMARK"].ToString(),
							leechdomRow["DetailAccountID"].ToString());
					}
				}
                LeaveHosChargeDetailDAO tmpLeaveHosChargeinfoDAO = new LeaveHosChargeDetailDAO(dataAccess);
                // Writes the CANCELMARK and CANCELDETAILACCOUNTID values set on dsCharge during
                // renumbering.
                tmpLeaveHosChargeinfoDAO.updateCancelEntity(dsCharge);
				InHosRecordDAO InDAO = new InHosRecordDAO(dataAccess);
				// Applies the Money sum of the selected originals to the inpatient record.
				InDAO.updateInHosCharge(InHosID, Money);
				// Commit follows the last write, so a failure anywhere above leaves none of the
				// refund stored.
				tran.Commit();
			}
			catch(Exception e)
			{
				tran.Rollback();
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion

		/// <summary>
		/// 查询退费记录
		/// 包括收费记录 和 领用记录
		/// </summary>
		/// <param name="InHosID">住院记录</param>
		public void GetInHosChargeReturnInfo(string InHosID ,out DataSet dsCharge,out DataSet dsLeechdom)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();

			try
			{
				InHosChargeDetailDAO ChargeDAO = new InHosChargeDetailDAO(dataAccess);
				InHosLeechdomRecordDAO LeechdomDAO = new InHosLeechdomRecordDAO(dataAccess);

				// Loads the refunded charges and the refunded dispensing records over one
				// connection.
				dsCharge = ChargeDAO.QuaryReturnChargeByInHosID(InHosID);
				dsLeechdom = LeechdomDAO.QuaryReturnLeechdom(InHosID);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
			finally
			{
				dataAccess.Close();
			}
		}
	}
}
