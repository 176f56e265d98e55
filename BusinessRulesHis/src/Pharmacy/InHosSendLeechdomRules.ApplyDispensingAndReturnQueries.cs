/*
 * Dispenses a batch of inpatient drug records for one application number inside a single database
 * transaction, and provides read-only lookups of dispensed and returnable drugs. For each record
 * row, insertSendLeeByApplyId may swap an infusion drug for its exchange drug and marks the row as
 * sent. When configured, it also deducts stock through MinusInHosStoreAmountByApplyId and writes
 * an exchange record. After the loop it optionally bills the batch, inserts the dispensing rows
 * and writes the edited records back. Every query method opens its own connection, wraps one DAO
 * call in a begin/commit pair and closes the connection in finally.
 */
using System;
using System.Data;
using Sylatro.LoggingService;
using Sylatro.Data;
using Sylatro.Framework.Common;
using EntityData.His.Pharmacy;
using EntityDAO.His.Pharmacy;
using EntityData.His.Storeroom;
using EntityDAO.His.Storeroom;
using EntityData.His.Inpatient;
using EntityDAO.His.Inpatient;
using Sylatro.ExceptionManagement;
using EntityData.His.Doctor;
using BusinessRules.His.Storeroom;
namespace BusinessRules.His.Pharmacy
{
	public partial class InHosSendLeechdomRules
	{
		/// <summary>
		/// 按后台选择的发药申请单号进行发药
		/// </summary>
		/// <param name="dsInHosLeechdomRecord"></param>
		/// <param name="operateTime"></param>
		/// <param name="operatorId"></param>
		/// <param name="applyId"></param>
		/// <returns></returns>
		public DataSet insertSendLeeByApplyId(DataSet dsInHosLeechdomRecord,DateTime operateTime,string operatorId,string applyId)
		{
			// A non-zero value returned by the stock deduction is a failure code that ends the
			// whole batch.
			int affect = 0;
			DataRow tempRowOfSend = null;
			// Reading Rows[0] here makes at least one record row a precondition: an empty table
			// throws before the connection is opened. The variable is reused later to hold a drug
			// exchange lookup row.
			DataRow drlInHosLeechdomRecord = dsInHosLeechdomRecord.Tables[0].Rows[0];
			DataSet dsL = null;	
			// A value of "2" means stock is deducted at dispensing time within this method. Any
			// other value skips deduction and exchange records here.
			string minusStoreAmountTime = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
			// A value of "1" turns on billing at dispensing. It also copies the pricing-table
			// price into the charged price and enables the infusion drug exchange.
			string isUseSendChargeConfig = Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue;
			InHosSendLeechdomData inHosSendLeechdomData = new InHosSendLeechdomData();
			InHosLeechdomRecordData inHosLeechdomRecordData = new InHosLeechdomRecordData();
			// One connection and one transaction are shared by every DAO and helper below, so all
			// writes commit or roll back together.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			LeechdomChangeDAO leechdomChangeDAO = new LeechdomChangeDAO(da);
			InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(da);
			InHosLeechdomRecordDAO inHosLeechdomRecordDAO = new InHosLeechdomRecordDAO(da);
			SingleTransaction ts = new SingleTransaction(da);            
			int pharmacyMark=(int)dsInHosLeechdomRecord.Tables[0].Rows[0]["ISCHANGEPHARMACY"];//药品发药状态
			try
			{
				InsertLog("&&&&&&传到发药Rules层内的申请号："+applyId+"  发药时间："+operateTime.ToString());
				strOperatorId=operatorId;
				InsertLog("=====================按申请号发药Rule层开始发药,操作员ID:"+strOperatorId);
				// Everything from here to Commit runs in the transaction. Any exception rolls it
				// back and is rethrown wrapped in LogonException.
				ts.Begin();

				foreach (DataRow dr in dsInHosLeechdomRecord.Tables[0].Rows)
				{
					//发药时，划价金额等于发药金额
					if("1" == isUseSendChargeConfig)
					{
						// With billing enabled, the charged unit price and amount are overwritten
						// by the pricing values before any exchange or dispensing row reads them.
						dr.BeginEdit();
						dr["UNITPRICE"]=dr["TJHUNITPRICE"];
						dr["MONEY"]=dr["TJHMONEY"];
						dr.EndEdit();
					}

					//产生一个单位数量兑换记录
					//1.读取兑换表查询是否存在此药品的兑换情况
					//2.存在将该药品实体置为兑换后药品，并添加一个兑换记录
					if(("2" == minusStoreAmountTime) && ("1" == isUseSendChargeConfig) && ("输液" == dr["EXECTYPE"].ToString().Trim()))
					{
						
						// The exchange lookup runs only for infusion rows when stock is deducted
						// now and billing is on. If the lookup finds nothing, the row keeps its
						// original drug.
						dsL = leechdomChangeDAO.FindChangeInfo(dr["LEECHDOMNO"].ToString().Trim());

						if(dsL.Tables[0].Rows.Count>0)
						{
							// The first matching exchange row replaces the record's drug and
							// descriptive columns. Only the first one is used when several match.
							drlInHosLeechdomRecord = dsL.Tables[0].Rows[0];
							dr.BeginEdit();
							dr["LEECHDOMNO"]=drlInHosLeechdomRecord["NEWLEECHDOMNO"].ToString().Trim();
							dr["UnitPrice"]=Convert.ToDecimal(drlInHosLeechdomRecord["RETAILPRICE"]);//单价
							// The amount is converted to an integer before multiplying. For
							// example, 3 units at a retail price of 12.50 gives Money 37.50.
							// tjhMoney below holds the same product rounded to two decimals.
							dr["Money"]=Convert.ToInt32(dr["Amount"])*Convert.ToDecimal(drlInHosLeechdomRecord["RETAILPRICE"]);//金额=单价*数量
							dr["LeechdomClass"]= drlInHosLeechdomRecord["LeechdomClass"];   //药品类别
							dr["CURRENCYName"]=drlInHosLeechdomRecord["CURRENCYName"];//剂型
							dr["LeechdomName"]=drlInHosLeechdomRecord["TradeName"];//药品名称
							dr["Specs"]=drlInHosLeechdomRecord["Specs"];   //规格
							dr["Pack"]=drlInHosLeechdomRecord["Pack"];     //包装
							dr["Unit"]=drlInHosLeechdomRecord["Unit"];     //单位
							dr["ChangeRatio"]=drlInHosLeechdomRecord["ChangeRatio"];  //换算系数
							dr["tjhUnitPrice"]=Convert.ToDecimal(drlInHosLeechdomRecord["RETAILPRICE"]);
							dr["tjhMoney"]=DecimalRound.Round(Convert.ToInt32(dr["Amount"])*Convert.ToDecimal(drlInHosLeechdomRecord["RETAILPRICE"]),2);
							dr["MEDICARETYPE"]=drlInHosLeechdomRecord["MEDICARETYPE"];//药品医保类型
							//金额=划价单价*数量，保留两位小数
							dr.EndEdit();
						}					
					}
                
					// Setting the sent flag guarantees every row is modified. GetChanges later
					// therefore returns all of them for the record update.
					dr.BeginEdit();
					dr["SENDLEECHDOMMARK"]=1;//药品发送状态
					dr.EndEdit();
                    
					// Builds one dispensing row per record, copying the ordering, patient and
					// pharmacy fields, and stamps this call's time, operator and application
					// number.
					tempRowOfSend = ((DataSet)inHosSendLeechdomData).Tables[0].NewRow();
					tempRowOfSend["ID"]=1;                                                                       //设置主键Id
					tempRowOfSend["AMOUNT"]=dr["AMOUNT"].ToString().Trim();                                      //数量
					tempRowOfSend["BILLOFDOCTORID"]=dr["BILLOFDOCTORID"].ToString().Trim();                      //开单医师
					tempRowOfSend["BILLOFOFFICEID"]=dr["BILLOFOFFICEID"].ToString().Trim();                      //开单科室
					tempRowOfSend["CURRENTINHOSMARK"]=dr["CURRENTINHOSMARK"].ToString().Trim();                  //当前住院次数
					tempRowOfSend["DETAILACCOUNTID"]=dr["DETAILACCOUNTID"].ToString().Trim();                    //明细帐号
					tempRowOfSend["DOSAGE"]=dr["DOSAGE"].ToString().Trim();                                      //剂量
					tempRowOfSend["DOSAGEPHYSICIANID"]=dr["DOSAGEPHYSICIAN"].ToString();                         //用药医生
					tempRowOfSend["ECIPEOPERATEDATE"]=dr["OPERATEDATE"];                                         //处方开单时间
					tempRowOfSend["ECIPEOPERATORID"]=dr["OPERATORID"].ToString().Trim();                         //处方开单人
					tempRowOfSend["ECIPESTOREROOMID"]=dr["STOREROOMID"].ToString().Trim();                       //处方执行药房
					tempRowOfSend["EXECPHARMACYID"]=dr["SENDLEECHDOMPHARMACYID"].ToString().Trim();              //执行药房
					tempRowOfSend["INHOSID"]=dr["INHOSID"].ToString().Trim();                                    //住院号
					tempRowOfSend["LEAVEHOSLEECHDOM"]=dr["LEAVEHOSLEECHDOM"];                                    //离院带药
					tempRowOfSend["LEECHDOMSTATE"]=0;                                                            //药品发送状态
					tempRowOfSend["OCCUROFFICEID"]=dr["OCCUROFFICEID"].ToString().Trim();                        //发生科室
					tempRowOfSend["OPERATEDATE"]=operateTime;                                                    //操作时间
					tempRowOfSend["OPERATORID"]=operatorId;                                                      //操作员
					tempRowOfSend["APPLYID"]=applyId;                                                    //申请号
				
					InsertLog("&&&&&&Rules记录到发药表中的申请号："+applyId+"  发药时间："+operateTime.ToString());
					//单号(每个单号都唯一，是为了记录发药流水才用到的)
					tempRowOfSend["SERIALNO"]=dr["SERIALNO"];
					
					tempRowOfSend["LEECHSOURCETYPE"]=dr["LEECHSOURCETYPE"].ToString();   //药品来源类型（临时医嘱、长期医嘱）
					tempRowOfSend["EXECTYPE"]=dr["EXECTYPE"].ToString();                 //药品医嘱执行方式
					tempRowOfSend["FREQ"]=dr["FREQ"];                                   //药品医嘱执行频率
					tempRowOfSend["DOSE"]=dr["DOSE"];                                   //药品医嘱剂量数量
					tempRowOfSend["DOSEUNIT"]=dr["DOSEUNIT"];                           //药品医嘱剂量单位

					//记录药品编号、单价、小计  信息
					if(0==Convert.ToInt32(dr["ISCHANGELEECHDOMSTATE"]))
					{
						tempRowOfSend["LEECHDOMNO"]=dr["LEECHDOMNO"].ToString().Trim();
						tempRowOfSend["UNITPRICE"]=dr["UNITPRICE"];
						tempRowOfSend["MONEY"]=dr["MONEY"];
					}
					else if(1==Convert.ToInt32(dr["ISCHANGELEECHDOMSTATE"]))
					{
						tempRowOfSend["LEECHDOMNO"]=dr["CHANGELEECHDOMNO"].ToString().Trim();
						tempRowOfSend["UNITPRICE"]=dr["CHANGEUNITPRICE"];
						tempRowOfSend["MONEY"]=dr["CHANGEMONEY"];
					}
					((DataSet)inHosSendLeechdomData).Tables[0].Rows.Add(tempRowOfSend);
					InsertLog("    按申请号发药Rule层,生成住院发药实体,操作员ID:"+strOperatorId);
				
					//发药后立刻减库存
					if(minusStoreAmountTime == "2")
					{
						// Stock is deducted row by row, before the dispensing rows are inserted. A
						// shortage on any row stops the batch.
						affect = MinusInHosStoreAmountByApplyId(dr, da, operateTime, operatorId);
						if(0 != affect)
						{
							// On a failure code, the whole transaction is undone, including rows
							// already processed. The failing row, tagged with the code in
							// MESSAGESTATE, is copied into a new record set and returned. The
							// caller can tell this from success, which returns null. The finally
							// block still closes the connection.
							ts.Rollback();
							dr["MESSAGESTATE"]=affect;
							((DataSet)inHosLeechdomRecordData).Tables[0].ImportRow(dr);
							return inHosLeechdomRecordData;
						}	
						//产生一条兑换记录
						//存入一个临时表中记录 选择的原药品和转换后药品的名称编号单价对应（以便每个药品产生兑换记录时读取记录中的这些字段）
						if(1==Convert.ToInt32(dr["ISCHANGELEECHDOMSTATE"]))
						{
							// An exchange record is written only for rows dispensed as the
							// exchange drug, and only when stock is deducted at this point.
							InsertLeeChangeRecordData(dr,operateTime,operatorId,da);
							InsertLog("    按申请号发药Rule层,生成“住院药品兑换记录表”实体，插入数据库中,操作员ID:"+strOperatorId);
						}
					}		
				}
			
				//增加住院发药计费过程
				DataRow[] dtRow =dsInHosLeechdomRecord.Tables[0].Select();
                if ("1" == isUseSendChargeConfig)
                {
                    InHosChargeDetail(dtRow, operateTime, da, operatorId);

                    // Only the first row's source type is checked. For long-term or temporary
                    // orders, its patient, admission count and detail account are passed with flag
                    // 1 to update the order's charge status.
                    if ("长期" == dtRow[0]["LEECHSOURCETYPE"].ToString().Trim()
                    || "临时" == dtRow[0]["LEECHSOURCETYPE"].ToString().Trim()
                    || "长期医嘱" == dtRow[0]["LEECHSOURCETYPE"].ToString().Trim()
                    || "临时医嘱" == dtRow[0]["LEECHSOURCETYPE"].ToString().Trim())
                    {
                        UpdateMedOrdIsCharge(da, dtRow[0]["INHOSID"].ToString(),
                                                Convert.ToInt32(dtRow[0]["CURRENTINHOSMARK"]),
                                                dtRow[0]["DETAILACCOUNTID"].ToString(), 1);
                    }
                }

				//把住院药品发药表插入到数据库中
				inHosSendLeechdomDAO.insertEntity(inHosSendLeechdomData);
				InsertLog("    按申请号发药Rule层,将“住院发药实体”中的数据插入数据库中,操作员ID:"+strOperatorId);
				//更新住院（状态为已发药）住院药品记录表
				inHosLeechdomRecordDAO.updateEntityChangeLeechdom(dsInHosLeechdomRecord.GetChanges());
				InsertLog("    按申请号发药Rule层,在数据库中更新“住院药品记录表”中的数据,操作员ID:"+strOperatorId);
				dsInHosLeechdomRecord.AcceptChanges();
				InsertLog("    按申请号发药Rule层,在数据库中更新“住院明细帐表”中的数据,操作员ID:"+strOperatorId);
			
				//提交事务	
				ts.Commit();
				InsertLog("====================== 按申请号发药成功，事务提交,操作员ID:"+strOperatorId);
				// Null signals success. A non-null result only comes from the stock failure path
				// above.
				return null;
			}
			catch(Exception ex)
			{
				ts.Rollback();
				throw new LogonException(ex.Message,ex);            
			}
			finally
			{
				//资源释放
				da.Close();
			}
		}
	

		//减住院药品库存
		public int MinusInHosStoreAmount(DataRow drInHosLeechdomRecord, IDataAccess data, DateTime operateTime, string operatorId)
		{
			// Same steps as MinusInHosStoreAmountByApplyId, but it writes timing lines to the
			// logger instead of InsertLog. It returns 0 on success or the non-zero count from the
			// stock detail update.
			int intChangeMark;//是否兑换标志
			string strLeechdomNo=string.Empty;//药品编号

			//取药房库存总表的数据
			int countDrugStorage;
			string sendLeePharmacyID = drInHosLeechdomRecord["SENDLEECHDOMPHARMACYID"].ToString().Trim();
			int decAmount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);
			//取药房库存明细表的数据
			int myDataCount = 0;

			try
			{
				//是否兑换真假判断
				intChangeMark = Convert.ToInt32(drInHosLeechdomRecord["ISCHANGELEECHDOMSTATE"]);
				// The stock to deduct belongs to the drug actually dispensed: the original drug
				// when the state is 0, the exchange drug when it is 1.
				if(0 == intChangeMark)
				{
					strLeechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
				}
				else if(1 == intChangeMark)
				{
					strLeechdomNo = drInHosLeechdomRecord["CHANGELEECHDOMNO"].ToString().Trim();
				}

				//***********************
				//更新药房库存明细表信息
				//***********************
				log.Info("5 操作员ID:"+strOperatorId + "开始时间："+DateTime.Now+"."+DateTime.Now.Millisecond);
				ListDrugStorageDAO lsDSD = new ListDrugStorageDAO(data);
				// The detail update yields the dispensing detail rows and, through myDataCount, a
				// status. Any non-zero status is returned before anything else is written.
				DataSet dsListDrugStorage = lsDSD.MinusInHosListStoreAmount(drInHosLeechdomRecord, operateTime, out myDataCount);
				log.Info("6 操作员ID:"+strOperatorId + "开始时间："+DateTime.Now+"."+DateTime.Now.Millisecond);

				if( 0 != myDataCount)
				return myDataCount;//没有相匹配的数据

				//插入库存明细表
				InHosLeechdomDetailDAO inHosLeechdomDetailDAO = new InHosLeechdomDetailDAO(data);
				inHosLeechdomDetailDAO.insertEntity(dsListDrugStorage);
				log.Info("7 操作员ID:"+strOperatorId + "开始时间："+DateTime.Now+"."+DateTime.Now.Millisecond);

				//***********************
				//更新药房库存总表信息
				//***********************
				CountDrugstoreDAO cddao = new CountDrugstoreDAO(data);
				// The amount is negated so the total stock drops. For example, dispensing 5 units
				// passes -5 for this pharmacy and drug.
				countDrugStorage = cddao.UpdateStorageAmout(sendLeePharmacyID, strLeechdomNo, decAmount*-1);
				log.Info("8 操作员ID:"+strOperatorId + "开始时间："+DateTime.Now+"."+DateTime.Now.Millisecond);

				//插入账本
				AdjustPriceRules ARules = new AdjustPriceRules();
				// A ledger entry tagged "住院发药" is recorded from the same detail rows that were
				// just inserted.
				ARules.RefundProfitLossSendLee(data, operatorId, operateTime,sendLeePharmacyID,dsListDrugStorage,"","住院发药");
                log.Info("10 操作员ID:" + strOperatorId + "开始时间：" + DateTime.Now + "." + DateTime.Now.Millisecond);

				return 0;
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}


		//去掉取药编号这个概念
		public int MinusInHosStoreAmountByApplyId(DataRow drInHosLeechdomRecord, IDataAccess data, DateTime operateTime, string operatorId)
		{
			// Deducts stock for one dispensed record on the caller's connection and transaction.
			// Steps run in order: detail stock update, dispensing detail insert, total stock
			// update, ledger entry. It returns 0 on success, or the non-zero status from the
			// detail update before any further write. Exceptions are wrapped in LogonException
			// without rolling back; rollback is left to the caller, which owns the transaction.
			int intChangeMark;//是否兑换标志
			string strLeechdomNo=string.Empty;//药品编号

			//取药房库存总表的数据
			int countDrugStorage;
			string sendLeePharmacyID = drInHosLeechdomRecord["SENDLEECHDOMPHARMACYID"].ToString().Trim();
			int decAmount = Convert.ToInt32(drInHosLeechdomRecord["AMOUNT"]);
			//取药房库存明细表的数据
			int myDataCount = 0;

			try
			{
				//是否兑换真假判断
				intChangeMark = Convert.ToInt32(drInHosLeechdomRecord["ISCHANGELEECHDOMSTATE"]);
				if(0 == intChangeMark)
				{
					strLeechdomNo = drInHosLeechdomRecord["LEECHDOMNO"].ToString().Trim();
				}
				else if(1 == intChangeMark)
				{
					strLeechdomNo = drInHosLeechdomRecord["CHANGELEECHDOMNO"].ToString().Trim();
				}

				//***********************
				//更新药房库存明细表信息
				//***********************
				ListDrugStorageDAO lsDSD = new ListDrugStorageDAO(data);
				//没有相匹配的数据(包括发药后库存为负值的情况)
				DataSet dsListDrugStorage = lsDSD.MinusInHosListStoreAmount(drInHosLeechdomRecord, operateTime, out myDataCount);
				InsertLog("    按申请号发药Rule层,完成“药房库存明细表”的更新，生成“住院处方药明细表”,操作员ID:"+strOperatorId);
				// A non-zero status covers both no matching stock and stock that would go
				// negative. The caller rolls back on it.
				if( 0 != myDataCount)
					return myDataCount;

				//插入库存明细表
				InHosLeechdomDetailDAO inHosLeechdomDetailDAO = new InHosLeechdomDetailDAO(data);
				inHosLeechdomDetailDAO.insertEntity(dsListDrugStorage);
				InsertLog("    按申请号发药Rule层,把“住院处方药明细表”的数据插入数据库中,操作员ID:"+strOperatorId);

				//***********************
				//更新药房库存总表信息
				//***********************
				CountDrugstoreDAO cddao = new CountDrugstoreDAO(data);
				// The total stock is reduced by the record's amount, converted to an integer at
				// the top of this method.
				countDrugStorage = cddao.UpdateStorageAmout(sendLeePharmacyID, strLeechdomNo, decAmount*-1);
				InsertLog("    按申请号发药Rule层,完成“药房库存总表”的更新,操作员ID:"+strOperatorId);

				//插入账本
				AdjustPriceRules ARules = new AdjustPriceRules();
				ARules.RefundProfitLossSendLee(data, operatorId, operateTime,sendLeePharmacyID,dsListDrugStorage,"","住院发药");
				InsertLog("    按申请号发药Rule层,生成“药房药品出入库明细帐表”的数据并插入数据库中,操作员ID:"+strOperatorId);

				return 0;
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		//住院药品兑换记录表 赋值
		private void InsertLeeChangeRecordData(DataRow dsInHosLeechdomRecord,DateTime operateTime,string operatorId,IDataAccess data)
		{
			// Writes one exchange record for a record row dispensed as a different drug, on the
			// caller's connection. The old and new drug numbers come from LEECHDOMNO and
			// CHANGELEECHDOMNO.
			DataRow tempRowOfSend = null;
			LeechdomChangeRecordDAO leechdomChangeRecordDAO = new LeechdomChangeRecordDAO(data);
			LeechdomChangeRecordData  leechdomChangeRecordData = new LeechdomChangeRecordData();
			tempRowOfSend = ((DataSet)leechdomChangeRecordData).Tables[0].NewRow();
			tempRowOfSend["INHOSID"]=dsInHosLeechdomRecord["INHOSID"].ToString();                                      //住院号
			tempRowOfSend["DETAILACCOUNTID"]=dsInHosLeechdomRecord["DETAILACCOUNTID"].ToString();                      //细帐号
			tempRowOfSend["OLDLEECHDOMNO"]=dsInHosLeechdomRecord["LEECHDOMNO"].ToString();                                  //更换前药品编号
			tempRowOfSend["NEWLEECHDOMNO"]=dsInHosLeechdomRecord["CHANGELEECHDOMNO"].ToString();                  //更换后药品编号
			tempRowOfSend["OPERATEDATE"]=operateTime;	                                              //操作时间
			tempRowOfSend["OPERATORID"]=operatorId;                                                      //操作员
			// The price difference is the original money minus the exchange drug's money. For
			// example, 30.00 - 24.50 = 5.50; it goes negative when the exchange drug costs more.
			tempRowOfSend["BALANCEMONEY"]=Convert.ToDecimal(dsInHosLeechdomRecord["MONEY"]) - Convert.ToDecimal(dsInHosLeechdomRecord["CHANGEMONEY"]);//医药差价
			((DataSet)leechdomChangeRecordData).Tables[0].Rows.Add(tempRowOfSend);
			leechdomChangeRecordDAO.insertEntity(leechdomChangeRecordData);
		}

		/// <summary>
		/// 用于保存医嘱药品被发药的计费表
		/// </summary>
		/// <param name="rowRecord">药品申领表记录</param>
		/// <param name="operatorTime">操作时间</param>
        /// <param name="data">数据库事务</param>
        /// <param name="operatorId"></param>
        public void InHosChargeDetail(DataRow rowRecord, DateTime operatorTime,IDataAccess data, string operatorId)
		{
			// Stays at its initial value when the drug class is not one of the four mapped below.
			string itemSort=string.Empty;//计费项目大类
			Decimal money = 0 ;
			// serialNum is local and starts at 0 on every call, so ORDERID is always "1" for the
			// single charge row written here.
			int serialNum =0;            //住院计费表里的“排序”字段，是为了统一入库，事后进行统计查询用的
			DataRow drChargeDetail;
			InHosChargeDetailData hosCDetailData = new InHosChargeDetailData();
			InHosChargeDetailDAO hosCDetailDAO = new InHosChargeDetailDAO(data);

			//查询住院帐表
			InHosRecordData inHosRecordData = new InHosRecordData();
			InHosRecordDAO inHosRecordDAO = new InHosRecordDAO(data);

			//发药的大类项目对应
			switch(rowRecord["LEECHDOMCLASS"].ToString().Trim())
			{
				case "西药":
					itemSort = "01";
					break;
				case "中成药":
					itemSort = "02";
					break;
				case "中草药":
					itemSort = "03";
					break;
				case "医材":
					itemSort = "04";
					break;
			}

			//0.划价, 1.医药差价
			if(0 == Convert.ToInt32(rowRecord["ISCHANGELEECHDOMSTATE"]))
			{
				money = Convert.ToDecimal(rowRecord["MONEY"]);
			}
			if(1 == Convert.ToInt32(rowRecord["ISCHANGELEECHDOMSTATE"]))
			{
				money =	Convert.ToDecimal(rowRecord["CHANGEMONEY"]);
			}

			// 查询住院帐户信息，主要是为了获取诊断编码
			inHosRecordData = (InHosRecordData)inHosRecordDAO.FindInHosInfoByInHosID(
				rowRecord["INHOSID"].ToString().Trim(),
				Convert.ToInt32(rowRecord["CURRENTINHOSMARK"]));

			// A single charge row of type "划价" is built. Quantity and unit price are 0, and only
			// the total money is carried.
			drChargeDetail = ((DataSet)hosCDetailData).Tables["H_INHOSCHARGE_DETAIL"].NewRow();            
			drChargeDetail["ORDERID"] = (++serialNum).ToString();            //记录的排序
			drChargeDetail["ACCOUNTDEFRAY"]=0;                                    //帐户结算
			drChargeDetail["ACCOUNTSTYPE"]="划价";	                              //帐户类型
			drChargeDetail["AMOUNT"]=0;                                           //数量
			// The bill number is obtained per inpatient ID on the same connection, so it falls
			// inside the caller's transaction.
			drChargeDetail["BILLID"]=InHosMaxSerialNo.GetMaxBillID(data,rowRecord["INHOSID"].ToString().Trim());           //单据号
			drChargeDetail["BILLOFDOCTORID"]=rowRecord["BILLOFDOCTORID"].ToString().Trim();       //开单医师 
			drChargeDetail["BILLOFOFFICEID"]=rowRecord["BILLOFOFFICEID"].ToString().Trim();       //开单科室
			drChargeDetail["CANCELMARK"]=0;                                       //注销标志

			drChargeDetail["CASHDEFRAY"]=0;                                       //现金结算
			drChargeDetail["CURRENTINHOSMARK"]=rowRecord["CURRENTINHOSMARK"];                  //住院次数
			drChargeDetail["DETAILACCOUNTID"]=rowRecord["DETAILACCOUNTID"].ToString().Trim();     //细帐号
			drChargeDetail["DIAGNOSEID"]=rowRecord["DIAGNOSEID"].ToString().Trim();               //疾病编码
			drChargeDetail["DISCOUNTPAY"]=0;                                      //减免金额
			drChargeDetail["EXECOFFICEID"]=rowRecord["STOREROOMID"].ToString().Trim();         //执行科室
			drChargeDetail["INHOSID"]=rowRecord["INHOSID"].ToString().Trim();                  //住院号
			drChargeDetail["ITEMID"]=itemSort;                                                 //计费项目
			drChargeDetail["MONEY"]=money;                                                     //金额
			drChargeDetail["OCCUROFFICEID"]=rowRecord["OCCUROFFICEID"].ToString().Trim();      //发生科室
			drChargeDetail["OPERATEDATE"]=operatorTime;                                        //操作时间	
			drChargeDetail["OCCURDATE"]=operatorTime;                                          //操作时间
			drChargeDetail["OPERATORID"]=operatorId;                                           //操作员
			drChargeDetail["SELFMONEYPAY"]=0;                                     //自费标志
			drChargeDetail["UNITPRICE"]=0;                                        //单价
			drChargeDetail["MEDICARETYPE"]=rowRecord["MEDICARETYPE"].ToString().Trim();        //医保类别

			// 默认属性，从划价表记账中转过来，双方带过
			drChargeDetail["ESCAPECHARGEMARK"] = 0;
			//住院表中是否有数据（就是要看该病人在没在医院中），没有要么就是出院了，要么就是异常
			if( 1 == ((DataSet)inHosRecordData).Tables[0].Rows.Count)
			{
				drChargeDetail["DIAGNOSEID"] = ((DataSet)inHosRecordData).Tables[0].Rows[0]["DIAGNOSEID"].ToString();
			}
			hosCDetailData.Tables["H_INHOSCHARGE_DETAIL"].Rows.Add(drChargeDetail);

			// 插入住院计费表
			hosCDetailDAO.insertEntity(hosCDetailData);

			//更改住院计费总帐
			if(1 == ((DataSet)inHosRecordData).Tables[0].Rows.Count)
			{
				DataRow TempRowOfTopaid= ((DataSet)inHosRecordData).Tables[0].Rows[0];

				TempRowOfTopaid.BeginEdit();
				// Consumption rises and the balance falls by the same money. For example, total
				// 1000.00 and balance 500.00 with money 37.50 become 1037.50 and 462.50.
				TempRowOfTopaid["TOTALCONSUMEMONEY"]=Convert.ToDecimal(TempRowOfTopaid["TotalConsumeMoney"]) + money;  //累计消费
				TempRowOfTopaid["BALANCEMONEY"]=Convert.ToDecimal(TempRowOfTopaid["BalanceMoney"]) - money;        //余额
				TempRowOfTopaid.EndEdit();
				inHosRecordDAO.updateEntity(inHosRecordData);
			}

		}
		#region 住院用药发药后查询
		/// <summary>
		/// 根据住院号和医嘱明细号查找发药药品信息
		/// </summary>
		/// <param name="strInHosID">住院患者Id</param>
		/// <param name="strDetailID">医嘱明细号</param>
		/// <returns>医嘱发药信息列表</returns>
		public DataSet QuerySendMedicineInfoByHosID(string strInHosID,string strDetailID)
		{
			//取得数据库连接
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			// Returns the dispensed drug details for one patient and one order detail number.
			DataSet dsM = null;
			da.Open();
			SingleTransaction ts = new SingleTransaction(da);            
			// The read runs inside a transaction that is committed straight after the DAO call, or
			// rolled back and wrapped in LogonException if it throws.
			ts.Begin();
			try
			{
				//生成Dao对象
				InHosLeechdomRecordDAO inHosLechdomRecordDAO; 
				inHosLechdomRecordDAO = new InHosLeechdomRecordDAO(da);
				//到数据里面查找数据
				dsM = inHosLechdomRecordDAO.QuerySendMedicineInfoByHosID(strInHosID,strDetailID);
				ts.Commit();
				return dsM;
			}
			catch(Exception exc)
			{
				ts.Rollback();
				throw new LogonException(exc.Message,exc);
			}
			finally
			{
				//释放资源
				da.Close();
			}
		}
	
		/// <summary>
		/// 根据经治医生科室查找某患者细帐明细号
		/// </summary>
		/// <param name="strInHosID">住院患者Id</param>
		/// <returns>某患者细帐明细号列表</returns>
		public DataSet QuerySendMedicineDetailIDByHosID(string strInHosID)
		{
			//取得数据库连接
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			// Returns the detail account numbers of one patient's dispensed drugs. The lookup is
			// delegated entirely to the record DAO.
			DataSet dsMDetailID = null;
			da.Open();
			SingleTransaction ts = new SingleTransaction(da);            
			ts.Begin();
			try
			{
				//生成Dao对象
				InHosLeechdomRecordDAO inHosLechdomRecordDAO; 
				inHosLechdomRecordDAO = new InHosLeechdomRecordDAO(da);
				//到数据里面查找数据
				dsMDetailID = inHosLechdomRecordDAO.QuerySendMedicineDetailIDByHosID(strInHosID);
				// Nothing is written, so the commit only closes the transaction opened for the
				// read.
				ts.Commit();
				return dsMDetailID;
			}
			catch(Exception exc)
			{
				ts.Rollback();
				throw new LogonException(exc.Message,exc);
			}
			finally
			{
				//释放资源
				da.Close();
			}
		}
		/// <summary>
		/// 通过细帐号查找患者医嘱流水号
		/// </summary>
		/// <param name="strInHosID">住院患者Id</param>
		/// <returns></returns>
		public DataSet GetDetailIdByInhosId(string strInHosID)
		{
			//取得数据库连接
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			// Returns the order detail numbers for one patient through the record DAO, with the
			// same open, read, commit and close pattern as the queries above.
			DataSet dsMDetailID = null;
			da.Open();
			SingleTransaction ts = new SingleTransaction(da);            
			ts.Begin();
			try
			{
				//生成Dao对象
				InHosLeechdomRecordDAO inHosLechdomRecordDAO; 
				inHosLechdomRecordDAO = new InHosLeechdomRecordDAO(da);
				//到数据里面查找数据
				dsMDetailID = inHosLechdomRecordDAO.GetDetailIdByInhosId(strInHosID);
				ts.Commit();
				return dsMDetailID;
			}
			catch(Exception exc)
			{
				ts.Rollback();
				throw new LogonException(exc.Message,exc);
			}
			finally
			{
				//释放资源
				da.Close();
			}
		}
		#endregion
			
		#region 住院药品退药

		/// <summary>
		/// 根据住院号查询药品退药信息
		/// </summary>
		/// <param name="inHosId"></param>
		/// <param name="operatorOfficeId"></param>
		/// <returns></returns>
		public DataSet FindReturnLeechdomInfo(string inHosId, string operatorOfficeId)
		{
			//取得数据库连接
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Returns a patient's returnable dispensed drugs, with the operator's office passed
			// through to the dispensing DAO.
			DataSet dsInHosLeechdomSend = null;
			// 打开数据库
			data.Open();
			SingleTransaction ts = new SingleTransaction(data);            
			ts.Begin();
			try
			{
				InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);

				//取住院发药表中的数据
                dsInHosLeechdomSend = inHosSendLeechdomDAO.FindReturnLeechdomInfo(inHosId, operatorOfficeId);
				// The result comes straight from the DAO; no filtering or change is done at this
				// level.
				ts.Commit();
				return dsInHosLeechdomSend;
			}
			catch(Exception exc)
			{
				ts.Rollback();
				throw new LogonException(exc.Message,exc);
			}
			finally
			{
				//释放资源
				data.Close();
			}
		}

        /// <summary>
        /// 根据住院号查询药品退药信息（HIS专用）
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomInfo(string inHosId)
        {
            //取得数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Overload without an office argument. It calls the single-argument DAO query, so no
            // office is passed.
            DataSet dsInHosLeechdomSend = null;
            // 打开数据库
            data.Open();
            SingleTransaction ts = new SingleTransaction(data);
            ts.Begin();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);

                //取住院发药表中的数据
                dsInHosLeechdomSend = inHosSendLeechdomDAO.FindReturnLeechdomInfo(inHosId);
                // Commit is reached only if the DAO call did not throw; the catch block handles
                // the other case.
                ts.Commit();
                return dsInHosLeechdomSend;
            }
            catch (Exception exc)
            {
                ts.Rollback();
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                //释放资源
                data.Close();
            }
        }

		/// <summary>
		/// 根据住院号药品退药中，查找所有的医嘱明细号
		/// </summary>
		/// <param name="inHosId"></param>
		/// <param name="operatorOfficeId"></param>
		/// <returns></returns>
		public DataSet FindReturnLeechdomDetailId(string inHosId, string operatorOfficeId)
		{
			//取得数据库连接
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Returns the order detail numbers that have returnable dispensed drugs for a patient,
			// with the operator's office passed to the DAO.
			DataSet dsDetailIDOfInHosLeechdomSend = null;
			// 打开数据库
			data.Open();
			SingleTransaction ts = new SingleTransaction(data);            
			ts.Begin();
			try
			{
				InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);

				//取住院药品发药表中的数据
                dsDetailIDOfInHosLeechdomSend = inHosSendLeechdomDAO.FindReturnLeechdomDetailId(inHosId, operatorOfficeId);
				// Commit ends the read-only transaction before the data set is returned.
				ts.Commit();
				return dsDetailIDOfInHosLeechdomSend;
			}
			catch(Exception exc)
			{
				ts.Rollback();
				throw new LogonException(exc.Message,exc);
			}
			finally
			{
				//释放资源
				data.Close();
			}
		}

        /// <summary>
        /// 根据住院号药品退药中，查找所有的医嘱明细号（HIS专用）
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindReturnLeechdomDetailId(string inHosId)
        {
            //取得数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Overload without an office argument. It calls the single-argument DAO method.
            DataSet dsDetailIDOfInHosLeechdomSend = null;
            // 打开数据库
            data.Open();
            SingleTransaction ts = new SingleTransaction(data);
            ts.Begin();
            try
            {
                InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);

                //取住院药品发药表中的数据
                dsDetailIDOfInHosLeechdomSend = inHosSendLeechdomDAO.FindReturnLeechdomDetailId(inHosId);
                // As in the other queries, the connection is closed in finally whether this
                // returns or throws.
                ts.Commit();
                return dsDetailIDOfInHosLeechdomSend;
            }
            catch (Exception exc)
            {
                ts.Rollback();
                throw new LogonException(exc.Message, exc);
            }
            finally
            {
                //释放资源
                data.Close();
            }
        }

		/// <summary>
		/// 根据住院号和医嘱细帐明细号查找退药药品信息
		/// </summary>
		/// <param name="strInHosID"></param>
		/// <param name="strDetailID"></param>
		/// <param name="operatorOfficeId"></param>
		/// <returns></returns>
		public DataSet FindReturnLeechdomInfo(string strInHosID,string strDetailID, string operatorOfficeId)
		{
			//取得数据库连接
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Returns returnable drugs for one patient and one detail number, with the office
			// passed to the DAO as a third argument.
			DataSet dsInHosLeechdomSend = null;
			// 打开数据库
			data.Open();
			SingleTransaction ts = new SingleTransaction(data);            
			ts.Begin();
			try
			{
				InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);

				//取住院药品发药表中的数据
                dsInHosLeechdomSend = inHosSendLeechdomDAO.FindReturnLeechdomInfo(strInHosID, strDetailID, operatorOfficeId);
				// The DAO's data set is returned as is; an empty result is passed back unchanged.
				ts.Commit();
				return dsInHosLeechdomSend;
			}
			catch(Exception exc)
			{
				ts.Rollback();
				throw new LogonException(exc.Message,exc);
			}
			finally
			{
				//释放资源
				data.Close();
			}
		}
		/// <summary>
		/// 根据住院号和医嘱细帐明细号查找退药药品信息
		/// </summary>
		/// <param name="strInHosID"></param>
		/// <param name="strDetailID"></param>
		/// <returns></returns>
		public DataSet FindReturnLeechdom(string strInHosID,string strDetailID)
		{
			//取得数据库连接
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			// Two-argument lookup by patient and detail number. It calls the DAO's
			// FindReturnLeechdom, not the FindReturnLeechdomInfo overloads above.
			DataSet dsInHosLeechdomSend = null;
			// 打开数据库
			data.Open();
			SingleTransaction ts = new SingleTransaction(data);            
			ts.Begin();
			try
			{
				InHosSendLeechdomDAO inHosSendLeechdomDAO = new InHosSendLeechdomDAO(data);

				//取住院药品发药表中的数据
				dsInHosLeechdomSend = inHosSendLeechdomDAO.FindReturnLeechdom(strInHosID, strDetailID);
				// The commit happens before returning, and the finally block then closes the
				// connection.
				ts.Commit();
				return dsInHosLeechdomSend;
			}
			catch(Exception exc)
			{
				ts.Rollback();
				throw new LogonException(exc.Message,exc);
			}
			finally
			{
				//释放资源
				data.Close();
			}
		}
		#endregion
	}
}
