/*
 * Reverses an inpatient pharmacy dispense by appending negated copies of its dispensing, ledger,
 * charge and medication-record rows, and offers two pharmacy-period queries and a timing log
 * helper. ReturnInHosMedicine runs its writes in one SingleTransaction over a single connection.
 * It marks each original row as superseded (state or cancel mark 1) and adds a reversal row (state
 * or cancel mark 2) with amounts and money multiplied by -1. Which tables are touched depends on
 * the "何时减库存" and "住院退药时是否退费" system configs. The two query methods each open their own connection
 * and delegate to InHosSendLeechdomDAO. InsertLog relies on the beginTime, endTime, span, strLog
 * and log fields kept elsewhere in the class.
 */
#region Imports

using System;
using Sylatro.LoggingService;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Storeroom;
using EntityData.His.Inpatient;
using SystemInfo = Sylatro.Framework.Common.SystemInfo;


#endregion

namespace BusinessRules.His.Pharmacy
{
	public partial class InHosSendLeechdomRules
	{
		#region 退药

		/// <summary>
		/// Returns 0 when no dispensing row matches the patient and detail account, 1 when the
		/// first matching row already has state "1" or "2", and 2 after a committed return. Any
		/// failure is rolled back and rethrown as LogonException.
		/// </summary>
		public int ReturnInHosMedicine(DataSet ds, string strOP, DateTime operateTime)
		{

			string strInHosID = "";
			string strDetailID = "";
			int nCurrentInHosMark;
			// The mode is read once. "2" adjusts stock and the detail ledger per dispensing row.
			// "1" does its stock and ledger work only inside the refund branch below. Any other
			// value skips both.
			string strAutoMinus = SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();

			//打开数据库连接
			DataAccessFactory ldaFactory = DataAccessFactory.instance;
			IDataAccess oAccess = ldaFactory.CreateDataAccess();
			// The connection is opened before the try block, so the finally block closes it on
			// every path, including the early returns of 0 and 1.
			oAccess.Open();

			//采用单事务模式
			SingleTransaction oTransaction = new SingleTransaction(oAccess);

			try
			{

				DataSet data = null;
				//取出病人发药登记表

				#region  读取病人发药登记表

				InHosSendLeechdomDAO dcl = new InHosSendLeechdomDAO(oAccess);
				ArrayList alValues = new ArrayList();
				DataRow drUpdateSend;
				InHosLeechdomDetailDAO dld = new InHosLeechdomDetailDAO(oAccess);
				InHosLeechdomDetailData dsd = new InHosLeechdomDetailData();
				// Only the first row of the caller's ds is read, so ds must hold at least one row
				// in its first table. These three values key every later lookup.
				strInHosID = ds.Tables[0].Rows[0]["INHOSID"].ToString().Trim();
				strDetailID = ds.Tables[0].Rows[0]["DETAILACCOUNTID"].ToString().Trim();
				nCurrentInHosMark = Convert.ToInt32(ds.Tables[0].Rows[0]["CURRENTINHOSMARK"]);

				data = dcl.QueryInHosSendLeechdomByDetailID(strInHosID, strDetailID);
				if (data.Tables[0].Rows.Count == 0)
				{
					return 0;
				}
				// Only the first returned row's state is checked. If it is "1" or "2", nothing is
				// written and the method returns before the transaction begins.
				if (("1" == data.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString()) || ("2" == data.Tables[0].Rows[0]["LEECHDOMSTATE"].ToString()))
				{
					return 1;//单张药方明细药品已经确认；或者是已退药；
				}
				#endregion

				// The originals are edited in place and collected into a list first. Adding
				// reversal rows to the same Rows collection during this foreach would throw
				// InvalidOperationException for a modified collection.
				foreach (object o in data.Tables[0].Rows)
				{
					drUpdateSend = o as DataRow;
					drUpdateSend.BeginEdit();
					drUpdateSend["LEECHDOMSTATE"] = 1;
					drUpdateSend.EndEdit();
					alValues.Add(drUpdateSend);
				}

				#region 修改住院病人用药情况　　　　退药

				// The transaction starts only after the read-only checks, so the early returns
				// never begin or roll back a transaction.
				oTransaction.Begin();
				DataRow drDetail;
				DataRow drCharge;
				foreach (object o in alValues)
				{

					drDetail = o as DataRow;

					// Each reversal row copies the original's keys and prescribing data with state
					// 2 and the caller's operator and time. The original keeps state 1, so both
					// rows go through the single updateEntity call.
					drUpdateSend = data.Tables[0].NewRow();
					drUpdateSend["ID"] = 1;
					drUpdateSend["INHOSID"] = drDetail["INHOSID"].ToString().Trim();
					drUpdateSend["DETAILACCOUNTID"] = drDetail["DETAILACCOUNTID"].ToString().Trim();
					drUpdateSend["EXECPHARMACYID"] = drDetail["EXECPHARMACYID"].ToString().Trim();
					drUpdateSend["LEECHDOMSTATE"] = 2;
					drUpdateSend["DOSAGEPHYSICIANID"] = drDetail["DOSAGEPHYSICIANID"].ToString().Trim();
					drUpdateSend["OPERATEDATE"] = operateTime;
					drUpdateSend["OPERATORID"] = strOP;
					drUpdateSend["CURRENTINHOSMARK"] = drDetail["CURRENTINHOSMARK"];
					drUpdateSend["LEECHDOMNO"] = drDetail["LEECHDOMNO"].ToString().Trim();
					drUpdateSend["UNITPRICE"] = drDetail["UNITPRICE"];
					// Quantities are negated so the pair nets to zero. An original with AMOUNT 3
					// and MONEY 12.50 gets a reversal row with AMOUNT -3 and MONEY -12.50.
					drUpdateSend["AMOUNT"] = -1 * Convert.ToDecimal(drDetail["AMOUNT"]);
					drUpdateSend["MONEY"] = -1 * Convert.ToDecimal(drDetail["MONEY"]);
					drUpdateSend["DOSAGE"] = -1 * Convert.ToDecimal(drDetail["DOSAGE"]);
					drUpdateSend["BILLOFOFFICEID"] = drDetail["BILLOFOFFICEID"].ToString().Trim();
					drUpdateSend["BILLOFDOCTORID"] = drDetail["BILLOFDOCTORID"].ToString().Trim();
					drUpdateSend["ECIPESTOREROOMID"] = drDetail["ECIPESTOREROOMID"].ToString().Trim();
					drUpdateSend["OCCUROFFICEID"] = drDetail["OCCUROFFICEID"].ToString().Trim();
					drUpdateSend["ECIPEOPERATEDATE"] = drDetail["ECIPEOPERATEDATE"];
					drUpdateSend["ECIPEOPERATORID"] = drDetail["ECIPEOPERATORID"].ToString().Trim();
					drUpdateSend["LEAVEHOSLEECHDOM"] = drDetail["LEAVEHOSLEECHDOM"];
					drUpdateSend["APPLYID"] = drDetail["APPLYID"];
					drUpdateSend["SERIALNO"] = drDetail["SERIALNO"];
					drUpdateSend["LEECHSOURCETYPE"] = drDetail["LEECHSOURCETYPE"].ToString();
					drUpdateSend["EXECTYPE"] = drDetail["EXECTYPE"].ToString();
					drUpdateSend["FREQ"] = drDetail["FREQ"];
					drUpdateSend["DOSE"] = drDetail["DOSE"];
					drUpdateSend["DOSEUNIT"] = drDetail["DOSEUNIT"];

					data.Tables[0].Rows.Add(drUpdateSend);
					// In mode "2", AddInHosStore is called once per original dispensing row,
					// inside the open transaction.
					if (strAutoMinus == "2")//2:药品发药时
					{
						AddInHosStore(drDetail, oAccess, operateTime);
					}
				}

				// A single call writes the table, which holds both the state-1 edits and the newly
				// added state-2 rows.
				dcl.updateEntity(data);

				#endregion

				#region 插入住院药品明细账
				//插入住院药品明细账
				if (strAutoMinus == "2")//2:药品发药时
				{
					//抽取药品售价信息对象:ds begin2
					BusinessRules.His.Storeroom.AdjustPriceRules adjustBR = new BusinessRules.His.Storeroom.AdjustPriceRules();
					ArrayList alValuesDe = new ArrayList();
					dsd = (InHosLeechdomDetailData)dld.FindEcipeDetail(strInHosID, strDetailID, "0");

					// The pharmacy passed on comes from the caller's ds, not from the queried
					// dispensing rows.
					adjustBR.RefundProfitLoss(oAccess, strOP, operateTime, ds.Tables[0].Rows[0]["EXECPHARMACYID"].ToString(), dsd, "", "住院退药");

					//取出住院病人药品账目记录的Detail
					foreach (object o in dsd.Tables[0].Rows)
					{
						drUpdateSend = o as DataRow;
						drUpdateSend.BeginEdit();
						drUpdateSend["LEECHDOMSTATE"] = 1;
						drUpdateSend.EndEdit();
						alValuesDe.Add(drUpdateSend);
					}

					//添加住院药品明细账
					foreach (object o in alValuesDe)
					{
						drDetail = o as DataRow;

						drUpdateSend = dsd.Tables[0].NewRow();
						drUpdateSend["InHosID"] = drDetail["InHosID"].ToString().Trim();
						drUpdateSend["LeechdomNO"] = drDetail["LeechdomNO"].ToString().Trim();
						drUpdateSend["DetailAccountID"] = drDetail["DetailAccountID"].ToString().Trim();
						drUpdateSend["LeechdomState"] = 2;
						drUpdateSend["LeechdomBatch"] = drDetail["LeechdomBatch"].ToString().Trim();
						drUpdateSend["CurrentInHosMark"] = drDetail["CurrentInHosMark"].ToString().Trim();
						drUpdateSend["BuyPrice"] = Convert.ToDecimal(drDetail["BuyPrice"]);
						drUpdateSend["WholeSalePrice"] = drDetail["WholeSalePrice"];
						drUpdateSend["RetailPrice"] = drDetail["RetailPrice"];
						// Ledger Amount is converted with Convert.ToInt32 while Money stays
						// decimal. In this branch OperateDate is the caller's operateTime.
						drUpdateSend["Amount"] = -1 * Convert.ToInt32(drDetail["Amount"]);
						drUpdateSend["Money"] = -1 * Convert.ToDecimal(drDetail["Money"]);
						drUpdateSend["StoreRoomID"] = drDetail["StoreRoomID"].ToString().Trim();
						drUpdateSend["OperateDate"] = operateTime;
						dsd.Tables[0].Rows.Add(drUpdateSend);
					}
					dld.updateEntity(dsd);

					//抽取药品售价信息对象:ds end2	  
				}
				#endregion

				#region 退药时是否退费 为"0":退药 ,为"1":可以退费

				// Charges and medication records are reversed only when this config equals exactly
				// "0". Any other value commits after the dispensing and ledger changes alone.
				if (SystemInfo.SystemConfigs["住院退药时是否退费"].DefaultValue == "0")
				{
					ArrayList alValuesCharge = new ArrayList();
					InHosChargeDetailDAO dcd = new InHosChargeDetailDAO(oAccess);
					InHosChargeDetailData dsCharge = new InHosChargeDetailData();

					InHosLeechdomRecordDAO dre = new InHosLeechdomRecordDAO(oAccess);
					InHosLeechdomRecordData dsla = new InHosLeechdomRecordData();

					double dMoney = 0;
					#region 修改住院病人费用明细记录表　　　退药变为退费
					dsCharge = (InHosChargeDetailData)dcd.FindChargeInfo(strInHosID, strDetailID, nCurrentInHosMark, 0);//查找药品费用的状态:0表示没有退费
					// An empty charge result throws here. The catch block then rolls back every
					// write made so far in this call, including the dispensing reversal.
					if (0 == dsCharge.Tables[0].Rows.Count)
					{
						throw new Exception("'住院病人费用明细记录表'中没有明细号: " + strDetailID + " 费用的记录!");
					}
					foreach (object o in dsCharge.Tables[0].Rows)
					{
						drUpdateSend = o as DataRow;
						drUpdateSend.BeginEdit();
						drUpdateSend["CANCELMARK"] = 1;
						drUpdateSend.EndEdit();
						alValuesCharge.Add(drUpdateSend);

						// MONEY of the original, unrefunded rows is summed before negation. For
						// example, rows of 12.5 and 7.5 pass 20 to updateInHosCharge.
						dMoney = dMoney + Convert.ToDouble(drUpdateSend["MONEY"]);
					}
					//更新账户费用
					InHosRecordDAO siDAO = new InHosRecordDAO(oAccess);
					siDAO.updateInHosCharge(strInHosID, dMoney);

					foreach (object o in alValuesCharge)
					{
						drCharge = o as DataRow;
						drUpdateSend = dsCharge.Tables[0].NewRow();
						drUpdateSend["ORDERID"] = drCharge["ORDERID"].ToString().Trim();
						drUpdateSend["INHOSID"] = drCharge["INHOSID"].ToString().Trim();
						drUpdateSend["CURRENTINHOSMARK"] = drCharge["CURRENTINHOSMARK"];
						drUpdateSend["DIAGNOSEID"] = drCharge["DIAGNOSEID"].ToString().Trim();
						drUpdateSend["DETAILACCOUNTID"] = drCharge["DETAILACCOUNTID"].ToString().Trim();
						drUpdateSend["BILLID"] = drCharge["BILLID"].ToString().Trim();
						drUpdateSend["ITEMID"] = drCharge["ITEMID"].ToString().Trim();
						drUpdateSend["UNITPRICE"] = drCharge["UNITPRICE"].ToString().Trim();
						drUpdateSend["AMOUNT"] = -1 * Convert.ToDecimal(drCharge["AMOUNT"]);
						drUpdateSend["MONEY"] = -1 * Convert.ToDecimal(drCharge["MONEY"]);
						drUpdateSend["BILLOFOFFICEID"] = drCharge["BILLOFOFFICEID"].ToString().Trim();
						drUpdateSend["EXECOFFICEID"] = drCharge["EXECOFFICEID"].ToString().Trim();
						drUpdateSend["OCCUROFFICEID"] = drCharge["OCCUROFFICEID"].ToString().Trim();
						drUpdateSend["BILLOFDOCTORID"] = drCharge["BILLOFDOCTORID"].ToString().Trim();
						// Charge reversals stamp OPERATEDATE and OCCURDATE with DateTime.Now
						// rather than the operateTime argument.
						drUpdateSend["OPERATEDATE"] = DateTime.Now;
						drUpdateSend["OPERATORID"] = strOP;
						drUpdateSend["ACCOUNTSTYPE"] = drCharge["ACCOUNTSTYPE"].ToString().Trim();
						drUpdateSend["CASHDEFRAY"] = drCharge["CASHDEFRAY"].ToString().Trim();
						drUpdateSend["ACCOUNTDEFRAY"] = drCharge["ACCOUNTDEFRAY"].ToString().Trim();
						drUpdateSend["DISCOUNTPAY"] = drCharge["DISCOUNTPAY"].ToString().Trim();
						drUpdateSend["SELFMONEYPAY"] = drCharge["SELFMONEYPAY"].ToString().Trim();
						drUpdateSend["CANCELMARK"] = 2;
						drUpdateSend["MEDICARETYPE"] = drCharge["MEDICARETYPE"].ToString().Trim();
						drUpdateSend["OCCURDATE"] = DateTime.Now;
						drUpdateSend["ESCAPECHARGEMARK"] = drCharge["ESCAPECHARGEMARK"].ToString().Trim();

						dsCharge.Tables[0].Rows.Add(drUpdateSend);
					}
					dcd.updateEntity(dsCharge);
					#endregion

					// The list is cleared so it can be reused for the medication-record rows,
					// which would otherwise mix with charge rows.
					alValuesCharge.Clear();

					#region 修改住院病人药品记录表　退药变为退费
					dsla = (InHosLeechdomRecordData)dre.FindEcipeRecord(strInHosID, strDetailID, 0, 1);
					if (0 == dsla.Tables[0].Rows.Count)
					{
						// A missing medication record also aborts and rolls back the whole return.
						throw new Exception("'住院病人药品记录表'中没有明细帐号: " + strDetailID + " 的记录!");
					}
					foreach (object o in dsla.Tables[0].Rows)
					{
						drUpdateSend = o as DataRow;
						drUpdateSend.BeginEdit();
						drUpdateSend["LEECHDOMSTATE"] = 1;
						drUpdateSend.EndEdit();
						alValuesCharge.Add(drUpdateSend);
					}
					foreach (object o in alValuesCharge)
					{
						drCharge = o as DataRow;
						drUpdateSend = dsla.Tables[0].NewRow();
						drUpdateSend["ORDERID"] = drCharge["ORDERID"];
						drUpdateSend["InHosID"] = drCharge["InHosID"].ToString().Trim();
						drUpdateSend["DetailAccountID"] = drCharge["DetailAccountID"].ToString().Trim();
						drUpdateSend["LeechdomState"] = 2;
						drUpdateSend["LeechdomNo"] = drCharge["LeechdomNo"].ToString().Trim();
						drUpdateSend["EcipeNum"] = drCharge["EcipeNum"].ToString().Trim();
						drUpdateSend["UnitPrice"] = drCharge["UnitPrice"].ToString().Trim();
						drUpdateSend["Amount"] = -1 * Convert.ToInt32(drCharge["Amount"]);
						drUpdateSend["Money"] = -1 * Convert.ToDecimal(drCharge["Money"]);
						drUpdateSend["Dosage"] = -1 * Convert.ToInt32(drCharge["Dosage"]);
						drUpdateSend["BillOfofficeID"] = drCharge["BillOfofficeID"].ToString().Trim();
						drUpdateSend["BillOfDoctorID"] = drCharge["BillOfDoctorID"].ToString().Trim();
						drUpdateSend["StoreRoomID"] = drCharge["StoreRoomID"].ToString().Trim();
						drUpdateSend["OccurOfficeID"] = drCharge["OccurOfficeID"].ToString().Trim();
						drUpdateSend["OperateDate"] = DateTime.Now;
						drUpdateSend["OperatorID"] = strOP;
						drUpdateSend["LeaveHosLeechdom"] = Convert.ToInt32(drCharge["LeaveHosLeechdom"]);
						drUpdateSend["CURRENTINHOSMARK"] = Convert.ToInt32(drCharge["CURRENTINHOSMARK"]);
						drUpdateSend["SENDLEECHDOMMARK"] = Convert.ToInt32(drCharge["SENDLEECHDOMMARK"]);
						drUpdateSend["MEDICARETYPE"] = drCharge["MEDICARETYPE"].ToString().Trim();
						drUpdateSend["SERIALNO"] = drCharge["SERIALNO"];
						dsla.Tables[0].Rows.Add(drUpdateSend);
					}
					dre.updateEntity(dsla);
					#endregion

					#region 退药时是否退药 回退库存 为"0":退药 ,为"1":退药

					// Mode "1" stock restoration is nested in the refund branch, so it runs only
					// when the refund config is "0".
					if (strAutoMinus == "1")//1:发药确认时退药
					{
						//抽取药品售价信息对象:ds begin2
						alValuesCharge.Clear();
						dsd = (InHosLeechdomDetailData)dld.FindEcipeDetail(strInHosID, strDetailID, "0");

						BusinessRules.His.Storeroom.AdjustPriceRules adjustBR = new BusinessRules.His.Storeroom.AdjustPriceRules();
						adjustBR.RefundProfitLoss(oAccess, strOP, operateTime, ds.Tables[0].Rows[0]["EXECPHARMACYID"].ToString(), dsd, "", "住院退药");

						//取出住院病人药品账目记录的Detail
						foreach (object o in dsd.Tables[0].Rows)
						{
							drUpdateSend = o as DataRow;
							drUpdateSend.BeginEdit();
							drUpdateSend["LEECHDOMSTATE"] = 1;
							drUpdateSend.EndEdit();
							alValuesCharge.Add(drUpdateSend);
						}

						CountDrugstoreDAO cs = new CountDrugstoreDAO(oAccess);
						ListDrugStorageDAO ls = new ListDrugStorageDAO(oAccess);
						// This loop runs before any reversal rows are added to dsd, so it sees
						// only the original rows. Each row's Amount is passed unchanged to the
						// batch-level and total storage updates.
						foreach (DataRow drRefund in dsd.Tables[0].Rows)
						{
							ls.UpdateListdrugStorageAmout(drRefund["StoreRoomID"].ToString(), drRefund["LEECHDOMNO"].ToString().Trim(), drRefund["LeechdomBatch"].ToString().Trim(), Convert.ToInt32(drRefund["Amount"]));
							cs.UpdateCountStorageAmout(drRefund["StoreRoomID"].ToString(), drRefund["LEECHDOMNO"].ToString().Trim(), Convert.ToInt32(drRefund["Amount"]));
						}

						//添加住院药品明细账
						foreach (object o in alValuesCharge)
						{
							drDetail = o as DataRow;
							drUpdateSend = dsd.Tables[0].NewRow();
							drUpdateSend["InHosID"] = drDetail["InHosID"].ToString().Trim();
							drUpdateSend["LeechdomNO"] = drDetail["LeechdomNO"].ToString().Trim();
							drUpdateSend["DetailAccountID"] = drDetail["DetailAccountID"].ToString().Trim();
							drUpdateSend["LeechdomState"] = 2;
							drUpdateSend["LeechdomBatch"] = drDetail["LeechdomBatch"].ToString().Trim();
							drUpdateSend["CurrentInHosMark"] = drDetail["CurrentInHosMark"].ToString().Trim();
							drUpdateSend["BuyPrice"] = Convert.ToDecimal(drDetail["BuyPrice"]);
							drUpdateSend["WholeSalePrice"] = drDetail["WholeSalePrice"];
							drUpdateSend["RetailPrice"] = drDetail["RetailPrice"];
							drUpdateSend["Amount"] = -1 * Convert.ToInt32(drDetail["Amount"]);
							drUpdateSend["Money"] = -1 * Convert.ToDecimal(drDetail["Money"]);
							drUpdateSend["StoreRoomID"] = drDetail["StoreRoomID"].ToString().Trim();
							// Unlike the mode "2" ledger reversal, this branch stamps DateTime.Now
							// instead of operateTime.
							drUpdateSend["OperateDate"] = DateTime.Now;
							dsd.Tables[0].Rows.Add(drUpdateSend);
						}
						dld.updateEntity(dsd);
					}
					//抽取药品售价信息对象:ds end2	  

					#endregion

					//退药的时候把没有打印的医嘱费用打印状态改为已打印  以免补打发票时多次打印
					if (data.Tables[0].Rows[0]["LEECHSOURCETYPE"].ToString() == "长期" || data.Tables[0].Rows[0]["LEECHSOURCETYPE"].ToString() == "长期医嘱" ||
						data.Tables[0].Rows[0]["LEECHSOURCETYPE"].ToString() == "临时" || data.Tables[0].Rows[0]["LEECHSOURCETYPE"].ToString() == "临时医嘱")
					{
						#region 退药的时候把没有打印的医嘱费用打印状态改为已打印

						// The source-type test reads row 0 of the dispensing table, which is still
						// the original row because reversal rows are appended after it.
						BusinessRules.His.Inpatient.InpatientRefundRules inpatientBR = new BusinessRules.His.Inpatient.InpatientRefundRules();

						string orderTypeShowFlag = SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
						InHosRecordData dsChild = new InHosRecordData();
						// The child lookup happens only when the config is "0". Otherwise dsChild
						// stays an empty InHosRecordData and is never read.
						if (orderTypeShowFlag == "0")
						{
							dsChild = (InHosRecordData)siDAO.FindChildInfoByMotherID(strInHosID);
						}
						//修改上次的医嘱的打印状态

						inpatientBR.UpdateMedOrdIsCharge(oAccess, strInHosID, nCurrentInHosMark, strDetailID);
						if (orderTypeShowFlag == "0")
						{
							// Only the first child row found for the mother is updated, with the
							// child's own inpatient mark and the same detail account ID.
							if (dsChild.Tables[0].Rows.Count > 0)
							{
								DataRow drChild = dsChild.Tables[0].Rows[0];
								inpatientBR.UpdateMedOrdIsCharge(oAccess, drChild["INHOSID"].ToString(), Convert.ToInt32(drChild["CURRENTINHOSMARK"]), strDetailID);
							}
						}
						#endregion
					}
				}

				#endregion

				// All writes become permanent together here. Return code 2 is reached only on this
				// path.
				oTransaction.Commit();
				return 2;//药房对病人退药成功
			}
			catch (Exception oexp)
			{
				// Rollback runs before wrapping, so the caller sees a LogonException that carries
				// the original message and inner exception.
				oTransaction.Rollback();
				throw new LogonException(oexp.Message, oexp);
			}
			finally
			{
				oAccess.Close();
			}
		}

		#endregion

		//查询药房记录
		public DataSet FindSendLeechdomInfo(string pharmacyId, string startTime, System.DateTime endTime)
		{
			// Opens its own connection, separate from any transaction, returns the DAO's DataSet
			// unchanged and closes the connection in finally. The start time is passed as a string
			// and the end time as a DateTime.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			DataSet dataSet = null;
			dataAccess.Open();
			try
			{

				InHosSendLeechdomDAO db = new InHosSendLeechdomDAO(dataAccess);
				dataSet = db.FindSendLeechdomInfo(pharmacyId, startTime, endTime);
				return dataSet;
			}
			catch (Exception se)
			{
				throw new LogonException(se.Message, se);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		#region 按发票汇总,查找统计信息
		/// <summary>
		/// Follows the same connection and exception pattern as FindSendLeechdomInfo, delegating to
		/// the DAO's summary query with the same pharmacy and time arguments.
		/// </summary>
		public DataSet FindSendLeechdomSumInfo(string pharmacyId, string startTime, System.DateTime endTime)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			DataSet dataSet = null;
			dataAccess.Open();
			try
			{

				InHosSendLeechdomDAO db = new InHosSendLeechdomDAO(dataAccess);
				dataSet = db.FindSendLeechdomSumInfo(pharmacyId, startTime, endTime);
				return dataSet;
			}
			catch (Exception se)
			{
				throw new LogonException(se.Message, se);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion

		//插入日志表
		private void InsertLog(string logInfo)
		{
			// The elapsed time is measured from beginTime, which the previous call set, so
			// successive calls log the interval between them.
			endTime = DateTime.Now;
			span = endTime - beginTime;
			// Only the Seconds and Milliseconds components are used, not the total. A 75.2-second
			// gap logs "15" and "200", because the minute part is dropped.
			strLog = logInfo + "时间 -- " + span.Seconds.ToString() + "：" + span.Milliseconds.ToString();
			// Resetting beginTime makes the next call measure from this moment rather than from
			// the first start.
			beginTime = endTime;
			log.Info(strLog);
		}
	}
}
