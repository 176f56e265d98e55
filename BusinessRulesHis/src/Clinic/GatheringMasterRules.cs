/*
 * Settles outpatient cashier accounts and builds the financial report that such a settlement is
 * saved from. Each public method opens its own IDataAccess connection, rethrows any failure as a
 * LogonException built from the caught exception's message and the exception itself, and closes
 * the connection in finally. The writing methods also wrap their DAO calls in a SingleTransaction.
 * FinancingReportAll asks BuildDataTable for a column layout that is partly fixed and partly read
 * from report items, balance modes and charge kinds, then sums each operator's settlement rows
 * into it. insertGathering takes rows in that layout and splits each into master, detail and
 * invoice-use rows sharing one GATHERINGID.
 */
using System;
using System.Data;
using EntityDAO.His.Common;
using EntityDAO.His.Clinic;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.LoggingService;

namespace BusinessRules.His.Clinic
{
	/// <summary>
	/// GatheringMasterRules 的摘要说明。
	/// </summary>
	public class GatheringMasterRules
	{
		/// <summary>
		/// One logger per instance, created by the constructor and shared by every method. Only the
		/// multi-table settlement paths write to it, tracing each lookup and insert step so that a
		/// failed settlement can be followed in the log named HisServer. Methods keep no other
		/// state between calls, because each call opens and closes its own connection.
		/// </summary>
		private LogService logService;
		public GatheringMasterRules()
		{
			logService = Sylatro.LoggingService.LogService.Createinstance("HisServer");
		}


		#region 插入
		/// <summary>
		///表D_GATHERING_MASTER中插入一条数据
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			// Single-table write pattern shared with updateEntity and deleteEntity: create and
			// open a fresh connection, begin a transaction on it, let GatheringMasterDAO write the
			// whole DataSet, then commit. This layer passes entityData through untouched, so which
			// rows are inserted and how their keys are set is decided by the DAO.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			//打开数据库连接
			da.Open();
			SingleTransaction st = new SingleTransaction(da);
			st.Begin(); 

			
			//4。构造各层的类并进行操作
			try
			{
				//数据层
				GatheringMasterDAO dao = new GatheringMasterDAO(da);
				dao.insertEntity(entityData);

				// Commit comes only after the DAO returns, so anything it wrote for entityData is
				// either kept as a whole or undone by the Rollback in catch.
				st.Commit(); 
			}
			catch(Exception e)
			{
				st.Rollback();
				// The rethrown LogonException carries the original message and the caught
				// exception, so callers of every method here see one exception type for database,
				// cast and lookup failures alike.
				throw new LogonException(e.Message , e);
			}
			finally
			{
				// finally closes the connection on both the commit path and the rollback path, and
				// also while the LogonException is propagating to the caller.
				da.Close();
			}
		}
		/// <summary>
		/// Saves one settlement from prepared DataSets: master rows, detail rows and invoice-use
		/// rows, plus a handover time record when none exists yet. All three DataSets are changed
		/// in place before insert: master and detail rows all receive one shared GATHERINGID,
		/// master rows also get OPERATEDATE, and invoice-use rows also get their own ID. Row 0 of
		/// gatheringMasterData supplies OPERATORID, STARTDATE and ENDDATE, so that table must hold
		/// at least one row or the indexer throws before anything is written.
		/// </summary>
		public void insertEntity(DataSet gatheringMasterData,DataSet gatheringDetailData,DataSet gatheringInvoiceUseDetailData)
		{
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			//打开数据库连接
			da.Open();
			SingleTransaction st = new SingleTransaction(da);
			try
			{
				//门诊后台结帐传要将接交班时间一同插入
				EntityData.His.Common.ReckonAccountsTimeData raEntity = null;
				logService.Info("查询ReckonAccountsTime记录");
				// Looks for an outpatient (门诊) handover record for the first master row's operator
				// and end date; this query and its log lines run on the open connection before any
				// transaction is begun. Other master rows play no part in this lookup.
				DataSet ds = new EntityDAO.His.Common.ReckonAccountsTimeDAO(da).FindAccountInfo("门诊",gatheringMasterData.Tables[0].Rows[0]["OPERATORID"].ToString() , gatheringMasterData.Tables[0].Rows[0]["ENDDATE"].ToString());
				logService.Info("查询ReckonAccountsTime记录" + ds.Tables[0].Rows.Count.ToString());
				// No record found: a new one is prepared covering STARTDATE to ENDDATE with
				// ACCOUNTMARK 0, but it is only inserted after the transaction begins. When one
				// already exists, raEntity stays null, so a second settlement for the same
				// operator and end date adds no further handover row.
				if (ds.Tables[0].Rows.Count == 0)
				{
					raEntity = new EntityData.His.Common.ReckonAccountsTimeData();
					DataRow raDr = raEntity.Tables[0].NewRow();
					raDr["OPERATORID"] = gatheringMasterData.Tables[0].Rows[0]["OPERATORID"].ToString(); //操作员编号
					raDr["STARTTIME"] = gatheringMasterData.Tables[0].Rows[0]["STARTDATE"].ToString();
					raDr["ENDTIME"] = gatheringMasterData.Tables[0].Rows[0]["ENDDATE"].ToString();
					raDr["RECKONACCOUNTSTYPE"] = "门诊";
					raDr["ACCOUNTMARK"] = 0;
					raEntity.Tables[0].Rows.Add(raDr);
				}
				#region D_GATHERING_MASTER
				//生成GATHERINGID
				string markID = System.Convert.ToString(EntityDAO.His.Inpatient.InhosPersonPayReportBydayDAO.GetMaxSerialNo(da, gatheringMasterData.Tables[0].Rows[0]["OPERATORID"].ToString() , "门诊", ""));
				// GATHERINGID joins the current year, month and day, each printed without padding,
				// to the operator's next 门诊 serial padded with leading zeros to four digits.
				// Trace: serial 17 in month 3 on day 14 gives the year digits, then "3", "14" and
				// "0017". A serial of five or more digits is kept whole and simply makes the ID
				// longer.
				markID = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString() + markID.PadLeft(4, '0');
				#endregion
				#region D_Gathering_Detail
				// Each master row gets the shared ID and the current time as OPERATEDATE; detail
				// rows below get the same ID, which is what ties the three tables to this one
				// settlement.
				foreach (DataRow dr in gatheringMasterData.Tables[0].Rows)
				{
					dr["GATHERINGID"] = markID;
					dr["OPERATEDATE"] = System.DateTime.Now; //设置结账时间为最新时间,这个字段以前为了统计方便未使用current
				}
				foreach (DataRow dr in gatheringDetailData.Tables[0].Rows)
					dr["GATHERINGID"] = markID;
				foreach(DataRow dr in gatheringInvoiceUseDetailData.Tables[0].Rows)
				{
					// Each invoice-use row draws its own ID from the GATHERINGINVOICE sequence,
					// one MaxSerialNo call per row, all on the connection before the transaction
					// starts; the rows' other columns stay as the caller filled them.
					dr["ID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(da,"GATHERINGINVOICE");
					dr["GATHERINGID"] = markID;
				}
					
				#endregion
				// The transaction begins only here, after every lookup and ID assignment. The
				// inserts then run in a fixed order, the optional handover record first, then
				// master, detail and invoice-use rows, and they commit together at the Commit
				// below or are rolled back together in catch.
				st.Begin(); 
				if (raEntity != null)
				{
					logService.Info("插入ReckonAccountsTime记录");
					new EntityDAO.His.Common.ReckonAccountsTimeDAO(da).insertEntity(raEntity);
				}
				GatheringMasterDAO myGatheringM = new GatheringMasterDAO(da);
				myGatheringM.insertEntity(gatheringMasterData);
				GatheringDetailDAO myGatheringD = new GatheringDetailDAO(da);
				myGatheringD.insertEntity(gatheringDetailData);
				GatheringInvoiceUseDetailDAO myGatheringU = new GatheringInvoiceUseDetailDAO(da);
				myGatheringU.insertEntity(gatheringInvoiceUseDetailData);

				st.Commit(); 
			}
			catch(Exception e)
			{
				st.Rollback();
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}
		}

		#endregion

		#region 更新
		/// <summary>
		///表D_GATHERING_MASTER中更新一条数据
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			// Same open, begin, write, commit and rollback pattern as the single-table
			// insertEntity, handing the DataSet to GatheringMasterDAO.updateEntity; which rows
			// change and how they are matched is left to the DAO.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			//打开数据库连接
			da.Open();
			SingleTransaction st = new SingleTransaction(da);
			st.Begin(); 

			
			//4。构造各层的类并进行操作
			try
			{
				//数据层
				GatheringMasterDAO dao = new GatheringMasterDAO(da);
				dao.updateEntity(entityData);

				st.Commit(); 
			}
			catch(Exception e)
			{
				st.Rollback();
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}
		}

		#endregion

		#region 删除
		
		public void deleteEntity(DataSet entityData)
		{
			// Deletes through GatheringMasterDAO.deleteEntity inside its own transaction; this
			// method itself calls no detail or invoice-use DAO for rows written under the same
			// GATHERINGID.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			//打开数据库连接
			da.Open();
			SingleTransaction st = new SingleTransaction(da);
			st.Begin(); 

			
			//4。构造各层的类并进行操作
			try
			{
				//数据层
				GatheringMasterDAO dao = new GatheringMasterDAO(da);
				dao.deleteEntity(entityData);

				st.Commit(); 
			}
			catch(Exception e)
			{
				st.Rollback();
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}
		}

		#endregion

		#region 查询
		/// <summary>
		/// 通过主键得到D_GATHERING_MASTER中数据。
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			// Read-only lookups open a connection but no transaction. The DataSet is returned from
			// inside try, yet finally still runs and closes the connection before the caller gets
			// the result, which works because a DataSet holds its rows in memory.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			DataSet myDataSet;
			//打开数据库连接
			da.Open();
			try
			{			
				//数据层		
				GatheringMasterDAO dao = new GatheringMasterDAO(da);

				myDataSet = dao.FindByPrimaryKey(strKeyValue);
				return myDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}

		}
		/// <summary>
		/// 通过主键得到D_GATHERING_MASTER中数据，发票名。
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			//获得一个dateset
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			// Overload taking an ArrayList of key values; how they are combined into a query is
			// left to GatheringMasterDAO, while connection handling and error wrapping match the
			// single-key version.
			DataSet myDataSet;
			//打开数据库连接
			da.Open();
			try
			{			
				//数据层		
				GatheringMasterDAO dao = new GatheringMasterDAO(da);

				myDataSet = dao.FindByPrimaryKey(KeyValue);
				return myDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}

		}
		/// <summary>
		/// 获得该操作员结账信息
		/// </summary>
		/// <param name="operatorID"></param>
		/// <returns></returns>
		public DataSet FindByOperatorID(string OperatorID)
		{
			// Returns GatheringMasterDAO's data for one operator; the connection is closed again
			// before the caller reads the result.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			DataSet myDataSet;
			//打开数据库连接
			da.Open();
			try
			{			
				//数据层		
				GatheringMasterDAO dao = new GatheringMasterDAO(da);
				myDataSet = dao.FindByOperatorID(OperatorID);
				return myDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}

		}
		/// <summary>
		/// 返回财务报表数据:所有统计类型
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public DataSet FinancingReportAll(string strOperatorID,System.DateTime startTime , System.DateTime endTime,int DetailMark)
		{
			//获得一个dateset
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			//打开数据库连接
			da.Open();
			// Builds the cashier report over startTime to endTime. strOperatorID holds
			// comma-separated operator IDs, and each operator's settlement rows are summed into
			// report rows of the BuildDataTable layout. DetailMark 0 merges all operators into one
			// row; any other value gives one row per operator that has data. Everything runs on
			// one connection without a transaction and only lookup methods are called; the
			// returned DataSet holds just that table, including any columns added on the fly for
			// other insurance items.
			try
			{	
				//操作类型
				GatheringMasterDAO myGM = new EntityDAO.His.Clinic.GatheringMasterDAO(da);
				GatheringDetailDAO myGD = new EntityDAO.His.Clinic.GatheringDetailDAO(da);
				// The three DAOs share the connection; mydealAcount supplies the collection count
				// added for each settlement row's date span.
				EntityDAO.His.Clinic.DetailAccountDAO mydealAcount = new EntityDAO.His.Clinic.DetailAccountDAO(da);
				//数据集合的结果是每个操作员一行，而原来的Sql是将所有操作员的操作进行合计，便于补充必填项目才参考该
				char[] splitflag = {','};
				// Split on commas only: "A,B" gives two IDs queried one after the other. Entries
				// are not trimmed, so "A, B" queries " B" with its leading space, and an ID listed
				// twice is queried and summed twice.
				String[] operators = strOperatorID.Split(splitflag);
				// The layout is read from the database on this same connection, so the report
				// items, balance modes and charge kinds configured at this moment decide which
				// amounts have a column; amounts for any other item are skipped below.
				DataTable table = BuildDataTable(da);
				#region 每个操作一行数据
				// Merged mode: one drReturn collects every operator's totals and is added after
				// the loop. It is added even when no operator had rows, giving one row whose
				// amounts are all 0 and whose operator columns hold no value.
				if (DetailMark == 0)
				{
					DataRow drReturn = table.NewRow();
					foreach (string oper in operators)
					{
						string strOperator = oper;
						DataSet myDataSet = new DataSet();
						//按照操作员明细表分类进行统计
						myDataSet = myGM.FindDetailByOperatorID(strOperator ,  startTime , endTime );
						// An operator with no settlement rows in the range is skipped entirely: no
						// name, no detail items and no insurance amounts are taken for it.
						if (myDataSet.Tables[0].Rows.Count == 0)
						{
							continue;
						}
						foreach(DataRow dr in myDataSet.Tables[0].Rows)
						{
							// Operator ID, name and code are recorded once per operator, the first
							// time one of its rows is met, by prepending to the text so far. Trace
							// for "A" then "B": the column starts as DBNull, which prints as an
							// empty string, so it becomes "A," and then "B,A,", keeping a trailing
							// comma; names and codes build up in the same order.
							if (drReturn["操作员编号"].ToString().IndexOf(strOperator) < 0)
							{
								drReturn["操作员编号"] = strOperator + "," + drReturn["操作员编号"].ToString();
								drReturn["操作员姓名"] = dr["OPERATORNAME"].ToString() + "," + drReturn["操作员姓名"].ToString();
								drReturn["操作员代码"] = dr["CODENO"].ToString() + "," + drReturn["操作员代码"].ToString();
							}
							// Amounts and counts add up over every settlement row of every
							// operator. Each target starts at its column default of 0, so the left
							// operand is never DBNull; a DBNull in the source row makes
							// Convert.ToDecimal throw, which ends the whole report as a
							// LogonException.
							drReturn["应收合计"] =  System.Convert.ToDecimal(drReturn["应收合计"]) + System.Convert.ToDecimal(dr["PAYMENTMONEY"]);
							drReturn["实收合计"] =  System.Convert.ToDecimal(drReturn["实收合计"]) + System.Convert.ToDecimal(dr["INFACTMONEY"]);
							drReturn["挂账合计"] =  System.Convert.ToDecimal(drReturn["挂账合计"]) + System.Convert.ToDecimal(dr["HANGMONEY"]);
							drReturn["发票数"] = System.Convert.ToDecimal(drReturn["发票数"]) + System.Convert.ToDecimal(dr["INVOICECOUNT"]);
							// The start invoice number keeps the smallest value seen, compared as
							// Int64 rather than as text so leading zeros do not matter. Trace:
							// with "00120" stored and "00098" arriving, 98 < 120, so "00098"
							// replaces it. Blank source values are ignored, a blank target takes
							// the first non-blank one, and a non-numeric value throws during
							// conversion.
							if (dr["STARTINVOICE"].ToString().Trim() != String.Empty)
							{
								if (drReturn["起始发票号"].ToString().Trim() != String.Empty)
								{
									if (System.Convert.ToInt64(dr["STARTINVOICE"]) < System.Convert.ToInt64(drReturn["起始发票号"]))
									{
										drReturn["起始发票号"] = dr["STARTINVOICE"];
									}
								}
								else
								{
									drReturn["起始发票号"] = dr["STARTINVOICE"];
								}
							}
							// Mirror rule for the end invoice number: the largest Int64 value seen
							// is kept and blanks never replace a stored value, so the two columns
							// span the lowest to the highest invoice over all rows summed.
							if (dr["ENDINVOICE"].ToString().Trim() != String.Empty)
							{
								if (drReturn["截止发票号"].ToString().Trim() != String.Empty)
								{
									if (System.Convert.ToInt64(dr["ENDINVOICE"]) > System.Convert.ToInt64(drReturn["截止发票号"]))
									{
										drReturn["截止发票号"] = dr["ENDINVOICE"];
									}
								}
								else
								{
									drReturn["截止发票号"] = dr["ENDINVOICE"];
								}
							}
							// 结帐人 is overwritten on every row, so in merged mode it ends as the
							// last operator, in list order, that had rows.
							drReturn["结帐人"] = strOperator;
							drReturn["退票数量"] =  System.Convert.ToDecimal(drReturn["退票数量"]) + System.Convert.ToDecimal(dr["RETURNCOUNT"]);
							drReturn["退票应收"] =  System.Convert.ToDecimal(drReturn["退票应收"]) + System.Convert.ToDecimal(dr["RETURNPAYMENT"]);
							drReturn["退票实收"] =  System.Convert.ToDecimal(drReturn["退票实收"]) + System.Convert.ToDecimal(dr["RETURNMONEY"]);
							drReturn["废票数量"] =  System.Convert.ToDecimal(drReturn["废票数量"]) + System.Convert.ToDecimal(dr["NULLITYCOUNT"]);
							drReturn["废票应收"] =  System.Convert.ToDecimal(drReturn["废票应收"]) + System.Convert.ToDecimal(dr["NULLITYPAYMENT"]);
							drReturn["废票实收"] =  System.Convert.ToDecimal(drReturn["废票实收"]) + System.Convert.ToDecimal(dr["NULLITYMONEY"]);
							drReturn["报损数量"] =  System.Convert.ToDecimal(drReturn["报损数量"]) + System.Convert.ToDecimal(dr["REJECTCOUNT"]);
							drReturn["重打数量"] =  System.Convert.ToDecimal(drReturn["重打数量"]) + System.Convert.ToDecimal(dr["REPRINTCOUNT"]);
							drReturn["POS应收金额"] =  System.Convert.ToDecimal(drReturn["POS应收金额"]) + System.Convert.ToDecimal(dr["POSPAYMENT"]);
							drReturn["POS实收金额"] =  System.Convert.ToDecimal(drReturn["POS实收金额"]) + System.Convert.ToDecimal(dr["POSMONEY"]);
							drReturn["POS挂账金额"] =  System.Convert.ToDecimal(drReturn["POS挂账金额"]) + System.Convert.ToDecimal(dr["POSHANG"]);
							drReturn["附加费应收金额"] =  System.Convert.ToDecimal(drReturn["附加费应收金额"]) + System.Convert.ToDecimal(dr["SUBJOINPAYMENT"]);
							drReturn["附加费实收金额"] =  System.Convert.ToDecimal(drReturn["附加费实收金额"]) + System.Convert.ToDecimal(dr["SUBJOINMONEY"]);
							drReturn["附加费挂账金额"] =  System.Convert.ToDecimal(drReturn["附加费挂账金额"]) + System.Convert.ToDecimal(dr["SUBJOINHANG"]);
							drReturn["挂号金额"] =  System.Convert.ToDecimal(drReturn["挂号金额"]) + System.Convert.ToDecimal(dr["REGISTERMONEY"]);
							drReturn["诊金"] =  System.Convert.ToDecimal(drReturn["诊金"]) + System.Convert.ToDecimal(dr["DIAGNOSISMONEY"]);
							drReturn["工本费"] =  System.Convert.ToDecimal(drReturn["工本费"]) + System.Convert.ToDecimal(dr["STUFFMONEY"]);
							drReturn["统筹挂账"] =  System.Convert.ToDecimal(drReturn["统筹挂账"]) + System.Convert.ToDecimal(dr["PLANMONEY"]);
							drReturn["优惠打折"] =  System.Convert.ToDecimal(drReturn["优惠打折"]) + System.Convert.ToDecimal(dr["REBATEMONEY"]);
							drReturn["卡支付额"] = System.Convert.ToDecimal(drReturn["卡支付额"]) + System.Convert.ToDecimal(dr["CARDPAY"]);  //卡支付额
							drReturn["不打票应收金额"] =  System.Convert.ToDecimal(drReturn["不打票应收金额"]) + System.Convert.ToDecimal(dr["NOPRINTMONEY"]);
							drReturn["不打票实收金额"] =  System.Convert.ToDecimal(drReturn["不打票实收金额"]) + System.Convert.ToDecimal(dr["NOPRINTSELFMONEY"]);
							drReturn["慢性病统筹"] =  System.Convert.ToDecimal(drReturn["慢性病统筹"]) + System.Convert.ToDecimal(dr["CHRONICPLAN"]);
							drReturn["挂号预约费"] =  System.Convert.ToDecimal(drReturn["挂号预约费"]) + System.Convert.ToDecimal(dr["BESPEAKMONEY"]);
							//考虑结算记录未生成的问题，应该根据每天的时间确定结算次数
							drReturn["收款次数"] = System.Convert.ToDecimal(drReturn["收款次数"]) + mydealAcount.FindWorkCount(strOperator,System.Convert.ToDateTime(dr["STARTDATE"]),System.Convert.ToDateTime(dr["ENDDATE"]));
						}
						DataSet myReportItemSet = new DataSet();
						// Per-item amounts for the same operator and range. Each row is matched by
						// ITEM against the five-column groups that BuildDataTable made from report
						// items and balance modes.
						myReportItemSet = myGD.FindByOperatorID(strOperator , startTime , endTime);
						//应收、实收、挂账
						foreach (DataRow drReportItem in myReportItemSet.Tables[0].Rows)
						{
							// Only the 应收 column is checked: BuildDataTable always adds all five
							// columns for a name together, so the other four exist whenever this
							// one does. Items with no such group, such as 实收现金, are skipped here
							// and read by the single-value lookups below.
							if (table.Columns.IndexOf(drReportItem["ITEM"].ToString() + "应收") < 0)
							{
								continue;
							}
							drReturn[drReportItem["ITEM"].ToString() + "应收"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "应收"]) + System.Convert.ToDecimal(drReportItem["PAYMENTMONEY"]);
							drReturn[drReportItem["ITEM"].ToString() + "实收"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "实收"]) + System.Convert.ToDecimal(drReportItem["INFACTMONEY"]);
							drReturn[drReportItem["ITEM"].ToString() + "挂账"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "挂账"]) + System.Convert.ToDecimal(drReportItem["HANGMONEY"]);
							drReturn[drReportItem["ITEM"].ToString() + "应收退费"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "应收退费"]) + System.Convert.ToDecimal(drReportItem["PAYMENTRETURN"]);
							drReturn[drReportItem["ITEM"].ToString() + "实收退费"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "实收退费"]) + System.Convert.ToDecimal(drReportItem["INFACTRETURN"]);
						}
						#region 给填报表值单独取出
						// Items kept outside the five-column groups are read one by one. For each,
						// only the first row whose ITEM matches is used, and only its INFACTMONEY
						// is added. Four names land in shorter columns: 现金支付 in 现金, 银联卡支付 in 银联卡,
						// 预交金支付 in 预交金 and 支票支付 in 支票; insertGathering maps them back to the
						// longer names.
						if (myReportItemSet.Tables[0].Select("ITEM = '预交金收款金额'").Length > 0)
						{
							drReturn["预交金收款金额"] = System.Convert.ToDecimal(drReturn["预交金收款金额"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '预交金收款金额'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '预交金退款金额'").Length > 0)
						{
							drReturn["预交金退款金额"] = System.Convert.ToDecimal(drReturn["预交金退款金额"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '预交金退款金额'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '实收现金'").Length > 0)
						{
							drReturn["实收现金"] = System.Convert.ToDecimal(drReturn["实收现金"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '实收现金'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '现金支付'").Length > 0)
						{
							drReturn["现金"] = System.Convert.ToDecimal(drReturn["现金"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '现金支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '银联卡支付'").Length > 0)
						{
							drReturn["银联卡"] = System.Convert.ToDecimal(drReturn["银联卡"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '银联卡支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '预交金支付'").Length > 0)
						{
							drReturn["预交金"] = System.Convert.ToDecimal(drReturn["预交金"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '预交金支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '支票支付'").Length > 0)
						{
							drReturn["支票"] = System.Convert.ToDecimal(drReturn["支票"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '支票支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '统筹支付'").Length > 0)
						{
							drReturn["统筹支付"] = System.Convert.ToDecimal(drReturn["统筹支付"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '统筹支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '账户支付'").Length > 0)
						{
							drReturn["账户支付"] = System.Convert.ToDecimal(drReturn["账户支付"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '账户支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '已结算退费金额'").Length > 0)
						{
							drReturn["已结算退费金额"] = System.Convert.ToDecimal(drReturn["已结算退费金额"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '已结算退费金额'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '应收退费合计'").Length > 0)
						{
							drReturn["应收退费合计"] = System.Convert.ToDecimal(drReturn["应收退费合计"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '应收退费合计'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '实收退费合计'").Length > 0)
						{
							drReturn["实收退费合计"] = System.Convert.ToDecimal(drReturn["实收退费合计"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '实收退费合计'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '挂号检查费'").Length > 0)
						{
							drReturn["挂号检查费"] = System.Convert.ToDecimal(drReturn["挂号检查费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '挂号检查费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '挂号金额退费'").Length > 0)
						{
							drReturn["挂号金额退费"] = System.Convert.ToDecimal(drReturn["挂号金额退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '挂号金额退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '诊金退费'").Length > 0)
						{
							drReturn["诊金退费"] = System.Convert.ToDecimal(drReturn["诊金退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '诊金退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '工本费退费'").Length > 0)
						{
							drReturn["工本费退费"] = System.Convert.ToDecimal(drReturn["工本费退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '工本费退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '挂号预约费退费'").Length > 0)
						{
							drReturn["挂号预约费退费"] = System.Convert.ToDecimal(drReturn["挂号预约费退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '挂号预约费退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '挂号检查费退费'").Length > 0)
						{
							drReturn["挂号检查费退费"] = System.Convert.ToDecimal(drReturn["挂号检查费退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '挂号检查费退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '不打票预交金'").Length > 0)
						{
							drReturn["不打票预交金"] = System.Convert.ToDecimal(drReturn["不打票预交金"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '不打票预交金'")[0]["INFACTMONEY"]);
						}
						#endregion
						//医保类型的统计
						EntityDAO.His.Common.ChargeKindDAO mycharge = new EntityDAO.His.Common.ChargeKindDAO(da);
						// Charge kinds are reloaded for each operator. The filter keeps kinds
						// whose ISNOTMEDINSURANCE is '是' and whose USECONFINE is not '住院', the
						// same one BuildDataTable uses, so every kind reaching the loop has its
						// two columns.
						DataSet myset = mycharge.FindAll();
						foreach(DataRow drCharge in myset.Tables[0].Select("ISNOTMEDINSURANCE = '是' and USECONFINE <> '住院'"))
						{
							string chargeKind = drCharge["CHARGEKIND"].ToString().Trim();
							// For a kind K the lookup wants ITEM equal to K统筹支付 or K账户支付 and adds
							// the first match's INFACTMONEY to the column of that same name; a
							// kind with no matching item leaves its columns at 0.
							if (myReportItemSet.Tables[0].Select("ITEM = '" + chargeKind + "统筹支付'").Length > 0)
							{
								drReturn[chargeKind + "统筹支付"] = System.Convert.ToDecimal(drReturn[chargeKind + "统筹支付"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '" + chargeKind + "统筹支付'")[0]["INFACTMONEY"]);
							}
							if (myReportItemSet.Tables[0].Select("ITEM = '" + chargeKind + "账户支付'").Length > 0)
							{
								drReturn[chargeKind + "账户支付"] = System.Convert.ToDecimal(drReturn[chargeKind + "账户支付"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '" + chargeKind + "账户支付'")[0]["INFACTMONEY"]);
							}
						}
						//其他医保类型的统计
						EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO otherMoney = new EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO(da);
						DataSet oMSum = otherMoney.FindItemMoney(strOperator , startTime , endTime, 1, 0, "2");	//1表示相加，alP为0 表示门诊,2表示统计集体结算
						// The other-money lookup may return no table at all, hence the table count
						// check; each returned row names its item in ITEMNAME and its amount in
						// ITEMVALUE.
						if (oMSum.Tables.Count > 0)
						{
							foreach(DataRow dr in oMSum.Tables[0].Rows)
							{
								// An ITEMNAME with no column yet gets a new Decimal column
								// defaulting to 0 on the shared table, so the same name found for
								// a later operator reuses that column instead of adding a
								// duplicate.
								if (table.Columns.IndexOf(dr["ITEMNAME"].ToString()) < 0)
								{
									DataColumn col = new DataColumn();
									col.DataType = System.Type.GetType("System.Decimal");
									col.ColumnName = dr["ITEMNAME"].ToString();
									col.DefaultValue = 0;
									table.Columns.Add(col);
								}
								drReturn[dr["ITEMNAME"].ToString()] =  System.Convert.ToDecimal(drReturn[dr["ITEMNAME"].ToString()]) + System.Convert.ToDecimal(dr["ITEMVALUE"]);
							}
						}
					}
					// The merged row joins the table only once, after all operators have been
					// summed into it.
					table.Rows.Add(drReturn);
				}
				#endregion
					#region 显示每个操作员的一天操作情况，每个操作员只建一行数据
				else
				{
					// Per-operator mode: the same summing steps run, but each operator with rows
					// gets a fresh drReturn, so totals never carry over, and the row is added at
					// the end of that operator's pass.
					foreach (string oper in operators)
					{
						string strOperator = oper;
						DataSet myDataSet = new DataSet();
						//按照操作员明细表分类进行统计
						myDataSet = myGM.FindDetailByOperatorID(strOperator ,  startTime , endTime );
						if (myDataSet.Tables[0].Rows.Count == 0)
						{
							continue;
						}
						DataRow drReturn = table.NewRow();
						foreach(DataRow dr in myDataSet.Tables[0].Rows)
						{
							// Here ID, name and code are simply overwritten on each settlement
							// row, so OPERATORNAME and CODENO come from the operator's last row
							// and no comma list is built.
							drReturn["操作员编号"] = strOperator;
							drReturn["操作员姓名"] = dr["OPERATORNAME"].ToString();
							drReturn["操作员代码"] = dr["CODENO"].ToString();
							drReturn["应收合计"] =  System.Convert.ToDecimal(drReturn["应收合计"]) + System.Convert.ToDecimal(dr["PAYMENTMONEY"]);
							drReturn["实收合计"] =  System.Convert.ToDecimal(drReturn["实收合计"]) + System.Convert.ToDecimal(dr["INFACTMONEY"]);
							drReturn["挂账合计"] =  System.Convert.ToDecimal(drReturn["挂账合计"]) + System.Convert.ToDecimal(dr["HANGMONEY"]);
							drReturn["发票数"] = System.Convert.ToDecimal(drReturn["发票数"]) + System.Convert.ToDecimal(dr["INVOICECOUNT"]);
							// Same smallest-start and largest-end invoice rules as merged mode,
							// applied per operator.
							if (dr["STARTINVOICE"].ToString().Trim() != String.Empty)
							{
								if (drReturn["起始发票号"].ToString().Trim() != String.Empty)
								{
									if (System.Convert.ToInt64(dr["STARTINVOICE"]) < System.Convert.ToInt64(drReturn["起始发票号"]))
									{
										drReturn["起始发票号"] = dr["STARTINVOICE"];
									}
								}
								else
								{
									drReturn["起始发票号"] = dr["STARTINVOICE"];
								}
							}
							if (dr["ENDINVOICE"].ToString().Trim() != String.Empty)
							{
								if (drReturn["截止发票号"].ToString().Trim() != String.Empty)
								{
									if (System.Convert.ToInt64(dr["ENDINVOICE"]) > System.Convert.ToInt64(drReturn["截止发票号"]))
									{
										drReturn["截止发票号"] = dr["ENDINVOICE"];
									}
								}
								else
								{
									drReturn["截止发票号"] = dr["ENDINVOICE"];
								}
							}
							drReturn["结帐人"] = strOperator;
							drReturn["退票数量"] =  System.Convert.ToDecimal(drReturn["退票数量"]) + System.Convert.ToDecimal(dr["RETURNCOUNT"]);
							drReturn["退票应收"] =  System.Convert.ToDecimal(drReturn["退票应收"]) + System.Convert.ToDecimal(dr["RETURNPAYMENT"]);
							drReturn["退票实收"] =  System.Convert.ToDecimal(drReturn["退票实收"]) + System.Convert.ToDecimal(dr["RETURNMONEY"]);
							drReturn["废票数量"] =  System.Convert.ToDecimal(drReturn["废票数量"]) + System.Convert.ToDecimal(dr["NULLITYCOUNT"]);
							drReturn["废票应收"] =  System.Convert.ToDecimal(drReturn["废票应收"]) + System.Convert.ToDecimal(dr["NULLITYPAYMENT"]);
							drReturn["废票实收"] =  System.Convert.ToDecimal(drReturn["废票实收"]) + System.Convert.ToDecimal(dr["NULLITYMONEY"]);
							drReturn["报损数量"] =  System.Convert.ToDecimal(drReturn["报损数量"]) + System.Convert.ToDecimal(dr["REJECTCOUNT"]);
							drReturn["重打数量"] =  System.Convert.ToDecimal(drReturn["重打数量"]) + System.Convert.ToDecimal(dr["REPRINTCOUNT"]);
							drReturn["POS应收金额"] =  System.Convert.ToDecimal(drReturn["POS应收金额"]) + System.Convert.ToDecimal(dr["POSPAYMENT"]);
							drReturn["POS实收金额"] =  System.Convert.ToDecimal(drReturn["POS实收金额"]) + System.Convert.ToDecimal(dr["POSMONEY"]);
							drReturn["POS挂账金额"] =  System.Convert.ToDecimal(drReturn["POS挂账金额"]) + System.Convert.ToDecimal(dr["POSHANG"]);
							drReturn["附加费应收金额"] =  System.Convert.ToDecimal(drReturn["附加费应收金额"]) + System.Convert.ToDecimal(dr["SUBJOINPAYMENT"]);
							drReturn["附加费实收金额"] =  System.Convert.ToDecimal(drReturn["附加费实收金额"]) + System.Convert.ToDecimal(dr["SUBJOINMONEY"]);
							drReturn["附加费挂账金额"] =  System.Convert.ToDecimal(drReturn["附加费挂账金额"]) + System.Convert.ToDecimal(dr["SUBJOINHANG"]);
							drReturn["挂号金额"] =  System.Convert.ToDecimal(drReturn["挂号金额"]) + System.Convert.ToDecimal(dr["REGISTERMONEY"]);
							drReturn["诊金"] =  System.Convert.ToDecimal(drReturn["诊金"]) + System.Convert.ToDecimal(dr["DIAGNOSISMONEY"]);
							drReturn["工本费"] =  System.Convert.ToDecimal(drReturn["工本费"]) + System.Convert.ToDecimal(dr["STUFFMONEY"]);
							drReturn["统筹挂账"] =  System.Convert.ToDecimal(drReturn["统筹挂账"]) + System.Convert.ToDecimal(dr["PLANMONEY"]);
							drReturn["优惠打折"] =  System.Convert.ToDecimal(drReturn["优惠打折"]) + System.Convert.ToDecimal(dr["REBATEMONEY"]);
							drReturn["卡支付额"] = System.Convert.ToDecimal(drReturn["卡支付额"]) + System.Convert.ToDecimal(dr["CARDPAY"]);  //卡支付额
							drReturn["不打票应收金额"] =  System.Convert.ToDecimal(drReturn["不打票应收金额"]) + System.Convert.ToDecimal(dr["NOPRINTMONEY"]);
							drReturn["不打票实收金额"] =  System.Convert.ToDecimal(drReturn["不打票实收金额"]) + System.Convert.ToDecimal(dr["NOPRINTSELFMONEY"]);
							drReturn["慢性病统筹"] =  System.Convert.ToDecimal(drReturn["慢性病统筹"]) + System.Convert.ToDecimal(dr["CHRONICPLAN"]);
							drReturn["挂号预约费"] =  System.Convert.ToDecimal(drReturn["挂号预约费"]) + System.Convert.ToDecimal(dr["BESPEAKMONEY"]);
							//考虑结算记录未生成的问题，应该根据每天的时间确定结算次数
							drReturn["收款次数"] = System.Convert.ToDecimal(drReturn["收款次数"]) + mydealAcount.FindWorkCount(strOperator,System.Convert.ToDateTime(dr["STARTDATE"]),System.Convert.ToDateTime(dr["ENDDATE"]));
						}
						DataSet myReportItemSet = new DataSet();
						// From here the merged mode's item, single-value, charge kind and
						// other-money steps repeat with the same rules, writing into this
						// operator's own row.
						myReportItemSet = myGD.FindByOperatorID(strOperator , startTime , endTime);
						//应收、实收、挂账
						foreach (DataRow drReportItem in myReportItemSet.Tables[0].Rows)
						{
							if (table.Columns.IndexOf(drReportItem["ITEM"].ToString() + "应收") < 0)
							{
								continue;
							}
							drReturn[drReportItem["ITEM"].ToString() + "应收"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "应收"]) + System.Convert.ToDecimal(drReportItem["PAYMENTMONEY"]);
							drReturn[drReportItem["ITEM"].ToString() + "实收"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "实收"]) + System.Convert.ToDecimal(drReportItem["INFACTMONEY"]);
							drReturn[drReportItem["ITEM"].ToString() + "挂账"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "挂账"]) + System.Convert.ToDecimal(drReportItem["HANGMONEY"]);
							drReturn[drReportItem["ITEM"].ToString() + "应收退费"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "应收退费"]) + System.Convert.ToDecimal(drReportItem["PAYMENTRETURN"]);
							drReturn[drReportItem["ITEM"].ToString() + "实收退费"] = System.Convert.ToDecimal(drReturn[drReportItem["ITEM"].ToString() + "实收退费"]) + System.Convert.ToDecimal(drReportItem["INFACTRETURN"]);
						}
						#region 给填报表值单独取出
						if (myReportItemSet.Tables[0].Select("ITEM = '预交金收款金额'").Length > 0)
						{
							drReturn["预交金收款金额"] = System.Convert.ToDecimal(drReturn["预交金收款金额"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '预交金收款金额'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '预交金退款金额'").Length > 0)
						{
							drReturn["预交金退款金额"] = System.Convert.ToDecimal(drReturn["预交金退款金额"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '预交金退款金额'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '实收现金'").Length > 0)
						{
							drReturn["实收现金"] = System.Convert.ToDecimal(drReturn["实收现金"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '实收现金'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '现金支付'").Length > 0)
						{
							drReturn["现金"] = System.Convert.ToDecimal(drReturn["现金"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '现金支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '银联卡支付'").Length > 0)
						{
							drReturn["银联卡"] = System.Convert.ToDecimal(drReturn["银联卡"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '银联卡支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '预交金支付'").Length > 0)
						{
							drReturn["预交金"] = System.Convert.ToDecimal(drReturn["预交金"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '预交金支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '支票支付'").Length > 0)
						{
							drReturn["支票"] = System.Convert.ToDecimal(drReturn["支票"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '支票支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '统筹支付'").Length > 0)
						{
							drReturn["统筹支付"] = System.Convert.ToDecimal(drReturn["统筹支付"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '统筹支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '账户支付'").Length > 0)
						{
							drReturn["账户支付"] = System.Convert.ToDecimal(drReturn["账户支付"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '账户支付'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '已结算退费金额'").Length > 0)
						{
							drReturn["已结算退费金额"] = System.Convert.ToDecimal(drReturn["已结算退费金额"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '已结算退费金额'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '应收退费合计'").Length > 0)
						{
							drReturn["应收退费合计"] = System.Convert.ToDecimal(drReturn["应收退费合计"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '应收退费合计'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '实收退费合计'").Length > 0)
						{
							drReturn["实收退费合计"] = System.Convert.ToDecimal(drReturn["实收退费合计"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '实收退费合计'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '挂号检查费'").Length > 0)
						{
							drReturn["挂号检查费"] = System.Convert.ToDecimal(drReturn["挂号检查费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '挂号检查费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '挂号金额退费'").Length > 0)
						{
							drReturn["挂号金额退费"] = System.Convert.ToDecimal(drReturn["挂号金额退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '挂号金额退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '诊金退费'").Length > 0)
						{
							drReturn["诊金退费"] = System.Convert.ToDecimal(drReturn["诊金退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '诊金退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '工本费退费'").Length > 0)
						{
							drReturn["工本费退费"] = System.Convert.ToDecimal(drReturn["工本费退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '工本费退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '挂号预约费退费'").Length > 0)
						{
							drReturn["挂号预约费退费"] = System.Convert.ToDecimal(drReturn["挂号预约费退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '挂号预约费退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '挂号检查费退费'").Length > 0)
						{
							drReturn["挂号检查费退费"] = System.Convert.ToDecimal(drReturn["挂号检查费退费"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '挂号检查费退费'")[0]["INFACTMONEY"]);
						}
						if (myReportItemSet.Tables[0].Select("ITEM = '不打票预交金'").Length > 0)
						{
							drReturn["不打票预交金"] = System.Convert.ToDecimal(drReturn["不打票预交金"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '不打票预交金'")[0]["INFACTMONEY"]);
						}
						#endregion
						//医保类型的统计
						EntityDAO.His.Common.ChargeKindDAO mycharge = new EntityDAO.His.Common.ChargeKindDAO(da);
						DataSet myset = mycharge.FindAll();
						foreach(DataRow drCharge in myset.Tables[0].Select("ISNOTMEDINSURANCE = '是' and USECONFINE <> '住院'"))
						{
							string chargeKind = drCharge["CHARGEKIND"].ToString().Trim();
							if (myReportItemSet.Tables[0].Select("ITEM = '" + chargeKind + "统筹支付'").Length > 0)
							{
								drReturn[chargeKind + "统筹支付"] = System.Convert.ToDecimal(drReturn[chargeKind + "统筹支付"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '" + chargeKind + "统筹支付'")[0]["INFACTMONEY"]);
							}
							if (myReportItemSet.Tables[0].Select("ITEM = '" + chargeKind + "账户支付'").Length > 0)
							{
								drReturn[chargeKind + "账户支付"] = System.Convert.ToDecimal(drReturn[chargeKind + "账户支付"]) + System.Convert.ToDecimal(myReportItemSet.Tables[0].Select("ITEM = '" + chargeKind + "账户支付'")[0]["INFACTMONEY"]);
							}
						}
						//其他医保类型的统计
						EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO otherMoney = new EntityDAO.His.Medicare.I_BALANCE_OTHERMONEYINFODAO(da);
						DataSet oMSum = otherMoney.FindItemMoney(strOperator , startTime , endTime, 1, 0, "2");	//1表示相加，alP为0 表示门诊,2表示统计集体结算
						if (oMSum.Tables.Count > 0)
						{
							foreach(DataRow dr in oMSum.Tables[0].Rows)
							{
								// A column added while handling one operator stays on the table
								// for every later operator.
								if (table.Columns.IndexOf(dr["ITEMNAME"].ToString()) < 0)
								{
									DataColumn col = new DataColumn();
									col.DataType = System.Type.GetType("System.Decimal");
									col.ColumnName = dr["ITEMNAME"].ToString();
									col.DefaultValue = 0;
									table.Columns.Add(col);
								}
								drReturn[dr["ITEMNAME"].ToString()] =  System.Convert.ToDecimal(drReturn[dr["ITEMNAME"].ToString()]) + System.Convert.ToDecimal(dr["ITEMVALUE"]);
							}
						}
						// Rows are added only for operators that had settlement rows, so the table
						// can hold fewer rows than IDs passed in, in the order the IDs were
						// listed.
						table.Rows.Add(drReturn);
					}
				}
				#endregion
				// The table, named DetailAccount by BuildDataTable, is wrapped in a new DataSet as
				// its only table.
				return new DataSet(){Tables={table}};
			}
			catch(Exception e)
			{
				// Any failure, such as a DBNull amount or a non-numeric invoice number, surfaces
				// as LogonException; finally still closes the connection, and no partial report is
				// returned.
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}

		}
		/// <summary>
		/// 建立统计表的蓝本 
		/// </summary>
		/// <returns></returns>
		private DataTable BuildDataTable(IDataAccess data)
		{
			// Builds an empty report table in a fixed column order: operator text fields, 收款次数 and
			// the totals, five columns per report item and per balance mode, the single-value
			// items, then two columns per eligible charge kind. Text columns have no default and
			// start as DBNull; counts are Int32 and amounts Decimal, both defaulting to 0 so the
			// summing code can add to them directly. The dynamic parts depend on the data read
			// through the IDataAccess passed in.
			DataTable table = new DataTable("DetailAccount");
			DataColumn tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.String");
			tempColumn.ColumnName = "操作员编号";
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.String");
			tempColumn.ColumnName = "操作员姓名";
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.String");
			tempColumn.ColumnName = "操作员代码";
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Int32");
			tempColumn.ColumnName = "收款次数";
			tempColumn.DefaultValue = 0;   //次数
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "应收合计";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "实收合计";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "挂账合计";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Int32");
			tempColumn.ColumnName = "发票数";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.String");
			tempColumn.ColumnName = "起始发票号";
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.String");
			tempColumn.ColumnName = "截止发票号";
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.String");
			// 发票号段 is not filled by FinancingReportAll; insertGathering copies whatever the caller
			// left in it to INVOICESEGMENT.
			tempColumn.ColumnName = "发票号段";
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.String");
			tempColumn.ColumnName = "结帐人";
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Int32");
			tempColumn.ColumnName = "退票数量";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "退票应收";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "退票实收";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Int32");
			tempColumn.ColumnName = "废票数量";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "废票应收";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "废票实收";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Int32");
			tempColumn.ColumnName = "报损数量";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Int32");
			tempColumn.ColumnName = "重打数量";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "POS应收金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "POS实收金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "POS挂账金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "附加费应收金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "附加费实收金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "附加费挂账金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "挂号金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "诊金";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "工本费";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "统筹挂账";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "优惠打折";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "卡支付额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "不打票应收金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "不打票实收金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "慢性病统筹";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "挂号预约费";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			//报表项目
			#region 动态增加
			//报表项目 
			EntityDAO.His.Common.SummaryInfoDAO mySummary = new EntityDAO.His.Common.SummaryInfoDAO(data);
			// Each report item X, trimmed, yields X应收, X应收退费, X实收, X实收退费 and X挂账. Column names
			// must be unique across the whole table, so a report item sharing a name with a
			// balance mode, or with any column already present, makes Columns.Add throw
			// DuplicateNameException and the report fails.
			DataSet SummarySet = mySummary.FindReportItem();
			foreach(DataRow dr in SummarySet.Tables[0].Rows)
			{
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["REPORTITEM"].ToString().Trim() + "应收";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["REPORTITEM"].ToString().Trim() + "应收退费";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["REPORTITEM"].ToString().Trim() + "实收";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["REPORTITEM"].ToString().Trim() + "实收退费";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["REPORTITEM"].ToString().Trim() + "挂账";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
			}

			//付款方式
			EntityDAO.His.Common.BalanceModeDAO myBalanceMode = new EntityDAO.His.Common.BalanceModeDAO(data);
			// Balance modes get the same five suffixes, so FinancingReportAll fills them from the
			// same detail rows as report items; insertGathering later saves only their 应收, 实收 and
			// 挂账 columns.
			DataSet balancModeSet = myBalanceMode.FindAll();
			foreach (DataRow dr in balancModeSet.Tables[0].Rows)
			{
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["BALANCEMODE"].ToString().Trim() + "应收";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["BALANCEMODE"].ToString().Trim() + "应收退费";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["BALANCEMODE"].ToString().Trim() + "实收";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["BALANCEMODE"].ToString().Trim() + "实收退费";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["BALANCEMODE"].ToString().Trim() + "挂账";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
			}
			#endregion
			// Single-value columns filled from named detail items, each saved by insertGathering
			// as one detail row. Four of them, 现金, 银联卡, 预交金 and 支票, are shorter than the item
			// names they are filled from.
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "预交金收款金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "预交金退款金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "实收现金";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "现金";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "银联卡";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "预交金";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "支票";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "统筹支付";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "账户支付";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "已结算退费金额";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "应收退费合计";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "实收退费合计";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "挂号检查费";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "挂号金额退费";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "诊金退费";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "工本费退费";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "挂号预约费退费";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "挂号检查费退费";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);
			tempColumn = new DataColumn();
			tempColumn.DataType = System.Type.GetType("System.Decimal");
			tempColumn.ColumnName = "不打票预交金";
			tempColumn.DefaultValue = 0;
			table.Columns.Add(tempColumn);

			//医保类型的统计
			EntityDAO.His.Common.ChargeKindDAO mycharge = new EntityDAO.His.Common.ChargeKindDAO(data);
			DataSet myset = mycharge.FindAll();
			// The same charge kind filter appears in FinancingReportAll and insertGathering; all
			// three must agree, since the other two index the K统筹支付 and K账户支付 columns directly and
			// a name missing here would throw there.
			foreach(DataRow dr in myset.Tables[0].Select("ISNOTMEDINSURANCE = '是' and USECONFINE <> '住院'"))
			{
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["CHARGEKIND"].ToString().Trim() + "统筹支付";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
				tempColumn = new DataColumn();
				tempColumn.DataType = System.Type.GetType("System.Decimal");
				tempColumn.ColumnName = dr["CHARGEKIND"].ToString().Trim() + "账户支付";
				tempColumn.DefaultValue = 0;
				table.Columns.Add(tempColumn);
			}
			return table;
		}
		/// <summary>
		/// 查询报表数据
		/// </summary>
		/// <param name="operatorID"></param>
		/// <returns></returns>
		public DataSet FindByOperatorIDAndTime(System.DateTime startDate,System.DateTime endDate,string operatorId)
		{
			// Passes the date range and operator straight to GatheringMasterDAO; whether the range
			// ends are inclusive is decided there.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			DataSet myDataSet;
			//打开数据库连接
			da.Open();
			try
			{			
				//数据层		
				GatheringMasterDAO dao = new GatheringMasterDAO(da);
				myDataSet = dao.FindByOperatorIDAndTime(startDate,endDate,operatorId);
				return myDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}
		}
		/// <summary>
		/// 今天的收费统计
		/// </summary>
		/// <param name="operatorID"></param>
		/// <returns></returns>
		public DataSet FindByOperatorIDAndTime(System.DateTime startDate,string operatorId)
		{
			// Single-date overload; how startDate becomes a query range is left to
			// GatheringMasterDAO.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			DataSet myDataSet;
			//打开数据库连接
			da.Open();
			try
			{			
				//数据层		
				GatheringMasterDAO dao = new GatheringMasterDAO(da);
				myDataSet = dao.FindByOperatorIDAndTime(startDate,operatorId);
				return myDataSet;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}
		}
		/// <summary>
		/// Saves report rows as settlements: dsMaster carries one row per operator in the
		/// BuildDataTable layout, and dsInvoiceDetail carries invoice-use rows matched to them by
		/// 操作员编号. Only the first master row's operator is checked for a handover record, looked up
		/// by endDate and, when missing, created to span startDate to endDate.
		/// </summary>
		public void insertGathering(System.DateTime startDate,System.DateTime endDate ,DataSet dsMaster, DataSet dsInvoiceDetail)
		{
			// Like the insertEntity overloads, this method starts a SingleTransaction. The
			// handover insert and the settlement inserts run on the open connection with a
			// shared Commit or Rollback.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			da.Open();
			SingleTransaction st = new SingleTransaction(da);
			st.Begin(); 
			//4。构造各层的类并进行操作
			try
			{
				//门诊后台结账传要将交接班时间一同插入
				EntityData.His.Common.ReckonAccountsTimeData raEntity = null;
				logService.Info("查询ReckonAccountsTime记录");
				DataSet ds = new EntityDAO.His.Common.ReckonAccountsTimeDAO(da).FindAccountInfo("门诊",dsMaster.Tables[0].Rows[0]["操作员编号"].ToString() , endDate.ToString());
				logService.Info("查询ReckonAccountsTime记录" + ds.Tables[0].Rows.Count.ToString());
				// Unlike the insertEntity overload, the new handover record is inserted at once,
				// before the settlement rows are built; any later failure rolls it back together
				// with them.
				if (ds.Tables[0].Rows.Count == 0)
				{
					raEntity = new EntityData.His.Common.ReckonAccountsTimeData();
					DataRow raDr = raEntity.Tables[0].NewRow();
					raDr["OPERATORID"] = dsMaster.Tables[0].Rows[0]["操作员编号"].ToString(); //操作员编号
					raDr["STARTTIME"] = startDate;
					raDr["ENDTIME"] = endDate;
					raDr["RECKONACCOUNTSTYPE"] = "门诊";
					raDr["ACCOUNTMARK"] = 0;
					raEntity.Tables[0].Rows.Add(raDr);
				}
				if (raEntity != null)
				{
					logService.Info("插入ReckonAccountsTime记录");
					new EntityDAO.His.Common.ReckonAccountsTimeDAO(da).insertEntity(raEntity);
				}
				// Delegates to the overload that takes the open IDataAccess, so its lookups and
				// inserts run inside this transaction.
				insertGathering(da , startDate , endDate , dsMaster , dsInvoiceDetail);

				st.Commit(); 
			}
			catch(Exception e)
			{
				st.Rollback();
				throw new LogonException(e.Message , e);
			}
			finally
			{
				da.Close();
			}
		}
		/// <summary>
		/// Builds every settlement row in memory first, then inserts them; it opens no connection
		/// or transaction, so the caller owns both and decides commit or rollback. For each
		/// dsMaster row it makes one master row, then detail rows: one per report item, one per
		/// balance mode, 19 fixed items and two per eligible charge kind. Trace: 3 report items, 2
		/// balance modes and 1 kind give 3 + 2 + 19 + 2 = 26 detail rows per operator.
		/// </summary>
		public void insertGathering(IDataAccess data, System.DateTime startDate,System.DateTime endDate ,DataSet dsMaster, DataSet dsInvoiceDetail)
		{
			// The clock is read once, so every operator in this call shares the same date prefix
			// in GATHERINGID and the same OPERATEDATE.
			System.DateTime currentTime = System.DateTime.Now;
			//Gathering
			EntityDAO.His.Clinic.GatheringMasterDAO myGatheringM = new EntityDAO.His.Clinic.GatheringMasterDAO(data);
			EntityDAO.His.Clinic.GatheringDetailDAO myGatheringD = new EntityDAO.His.Clinic.GatheringDetailDAO(data);
			EntityDAO.His.Clinic.GatheringInvoiceUseDetailDAO myGatheringInvoiceUseD = new EntityDAO.His.Clinic.GatheringInvoiceUseDetailDAO(data);
			//EntityData
			EntityData.His.Clinic.GatheringMasterData gatheringMasterData = new EntityData.His.Clinic.GatheringMasterData();
			EntityData.His.Clinic.GatheringDetailData gatheringDetailData = new EntityData.His.Clinic.GatheringDetailData();
			EntityData.His.Clinic.GatheringInvoiceUseDetailData gatheringInvoiceUseDetailData = new EntityData.His.Clinic.GatheringInvoiceUseDetailData();
			//报表项目
			logService.Info("查询报表项目");
			EntityDAO.His.Common.SummaryInfoDAO mySummary = new EntityDAO.His.Common.SummaryInfoDAO(data);
			// Report items and balance modes are loaded once and reused for every operator. They
			// must match the lookups that built dsMaster's columns, since the DataRow indexer
			// throws for any column name dsMaster lacks.
			DataSet SummarySet = mySummary.FindReportItem();
			//付款方式
			logService.Info("查询门诊支付方式");
			EntityDAO.His.Common.BalanceModeDAO myBalanceMode = new EntityDAO.His.Common.BalanceModeDAO(data);
			DataSet balancModeSet = myBalanceMode.FindAll();
			foreach (DataRow drMaster in dsMaster.Tables[0].Rows)
			{
				#region D_GATHERING_MASTER
				//生成GATHERINGID
				string markID = System.Convert.ToString(EntityDAO.His.Inpatient.InhosPersonPayReportBydayDAO.GetMaxSerialNo( data , drMaster["操作员编号"].ToString() , "门诊" , ""));
				// Each operator draws its own 门诊 serial, so each master row gets its own
				// GATHERINGID, built as in insertEntity: unpadded year, month and day, then the
				// serial padded to four digits.
				markID = currentTime.Year.ToString() + currentTime.Month.ToString() + currentTime.Day.ToString() + markID.PadLeft(4 , '0');
				logService.Info("开始构建D_GATHERING_MASTER实体");
				// Master columns are copied one to one from the report columns; STARTDATE and
				// ENDDATE come from the parameters rather than from dsMaster, and PERSONMONEY is
				// fixed at 0.
				DataRow drGatheringMaster = gatheringMasterData.Tables[0].NewRow();
				drGatheringMaster["GATHERINGID"] = markID;
				drGatheringMaster["STARTDATE"] = System.Convert.ToDateTime(startDate);
				drGatheringMaster["ENDDATE"] = System.Convert.ToDateTime(endDate);
				drGatheringMaster["INVOICECOUNT"] = drMaster["发票数"];
				drGatheringMaster["STARTINVOICE"] = drMaster["起始发票号"];
				drGatheringMaster["ENDINVOICE"] = drMaster["截止发票号"];
				drGatheringMaster["INVOICESEGMENT"] = drMaster["发票号段"];
				drGatheringMaster["RETURNCOUNT"] = drMaster["退票数量"];
				drGatheringMaster["RETURNPAYMENT"] = drMaster["退票应收"];
				drGatheringMaster["RETURNMONEY"] = drMaster["退票实收"];
				drGatheringMaster["NULLITYCOUNT"] = drMaster["废票数量"];
				drGatheringMaster["NULLITYPAYMENT"] = drMaster["废票应收"];
				drGatheringMaster["NULLITYMONEY"] = drMaster["废票实收"];
				drGatheringMaster["REJECTCOUNT"] = drMaster["报损数量"];
				drGatheringMaster["REPRINTCOUNT"] = drMaster["重打数量"];
				drGatheringMaster["POSPAYMENT"] = drMaster["POS应收金额"];
				drGatheringMaster["POSMONEY"] = drMaster["POS实收金额"];
				drGatheringMaster["POSHANG"] = drMaster["POS挂账金额"];
				drGatheringMaster["SUBJOINPAYMENT"] = drMaster["附加费应收金额"];
				drGatheringMaster["SUBJOINMONEY"] = drMaster["附加费实收金额"];
				drGatheringMaster["SUBJOINHANG"] = drMaster["附加费挂账金额"];
				drGatheringMaster["REGISTERMONEY"] = drMaster["挂号金额"];
				drGatheringMaster["DIAGNOSISMONEY"] = drMaster["诊金"];
				drGatheringMaster["STUFFMONEY"] = drMaster["工本费"];
				drGatheringMaster["REBATEMONEY"] = drMaster["优惠打折"];
				drGatheringMaster["PAYMENTMONEY"] = drMaster["应收合计"];
				drGatheringMaster["INFACTMONEY"] = drMaster["实收合计"];
				drGatheringMaster["HANGMONEY"] = drMaster["挂账合计"];
				drGatheringMaster["PLANMONEY"] = drMaster["统筹挂账"];
				drGatheringMaster["OPERATORID"] = drMaster["操作员编号"];
				if (drMaster["不打票应收金额"] != null)
				{
					drGatheringMaster["NOPRINTMONEY"] = drMaster["不打票应收金额"];
				}
				else
				{
					drGatheringMaster["NOPRINTMONEY"] = 0.0;
				}
				if (drMaster["不打票实收金额"] != null)
				{
					drGatheringMaster["NOPRINTSELFMONEY"] = drMaster["不打票实收金额"];
				}
				else
				{
					drGatheringMaster["NOPRINTSELFMONEY"] = 0.0;
				}
				drGatheringMaster["CHRONICPLAN"] = drMaster["慢性病统筹"];
				drGatheringMaster["BESPEAKMONEY"] = drMaster["挂号预约费"];
				drGatheringMaster["PERSONMONEY"] = 0;
				drGatheringMaster["CARDPAY"] = drMaster["卡支付额"];
				drGatheringMaster["OPERATEDATE"] = currentTime; //设置结账时间为最新时间,这个字段以前为了统计方便未使用current

				gatheringMasterData.Tables[0].Rows.Add(drGatheringMaster);
				#endregion
				#region D_GATHERING_DETAIL
				//动态生成数据
				logService.Info("开始构建D_GATHERING_DETAIL实体");
				// One detail row per report item, with all five amounts read from that item's
				// five-column group in dsMaster.
				foreach(DataRow drSummary in SummarySet.Tables[0].Rows)
				{
					DataRow drDetail = gatheringDetailData.Tables[0].NewRow();
					drDetail["GATHERINGID"] = markID;
					drDetail["ITEM"] = drSummary["REPORTITEM"];
					drDetail["PAYMENTMONEY"] = drMaster[drSummary["REPORTITEM"].ToString() + "应收"]; //付款方式应收\实收\挂账
					drDetail["INFACTMONEY"] = drMaster[drSummary["REPORTITEM"].ToString() + "实收"];
					drDetail["HANGMONEY"] = drMaster[drSummary["REPORTITEM"].ToString() + "挂账"];
					drDetail["PAYMENTRETURN"] = drMaster[drSummary["REPORTITEM"].ToString() + "应收退费"];
					drDetail["INFACTRETURN"] = drMaster[drSummary["REPORTITEM"].ToString() + "实收退费"];
					drDetail["OPERATORID"] = drMaster["操作员编号"];
					drDetail["PERSONMONEY"] = 0;
					drDetail["PLANMONEY"] = 0; //这个字段未用
					gatheringDetailData.Tables[0].Rows.Add(drDetail);
				}
				// One detail row per balance mode, taking 应收, 实收 and 挂账 from the columns named
				// after the mode.
				foreach(DataRow drBalance in balancModeSet.Tables[0].Rows)
				{
					DataRow drDetail = gatheringDetailData.Tables[0].NewRow();
					drDetail["GATHERINGID"] = markID;
					drDetail["ITEM"] = drBalance["BALANCEMODE"];
					drDetail["PAYMENTMONEY"] = drMaster[drBalance["BALANCEMODE"].ToString() + "应收"]; //付款方式应收\实收\挂账
					drDetail["INFACTMONEY"] = drMaster[drBalance["BALANCEMODE"].ToString() + "实收"];
					drDetail["HANGMONEY"] = drMaster[drBalance["BALANCEMODE"].ToString() + "挂账"];
					drDetail["PAYMENTRETURN"] = 0; //应收退费 及实收退费、挂账就不予以记录了
					drDetail["INFACTRETURN"] = 0; //应收退费 及实收退费、挂账就不予以记录了
					drDetail["OPERATORID"] = drMaster["操作员编号"];
					drDetail["PERSONMONEY"] = 0;
					drDetail["PLANMONEY"] = 0; //这个字段未用
					gatheringDetailData.Tables[0].Rows.Add(drDetail);
				}
				#endregion
				#region D_GATHERING_INVOICEDETAIL
				//发票使用的明细，先将四表法整理成一个表
				foreach(DataRow dr in dsInvoiceDetail.Tables[0].Select("操作员编号 = '" + drMaster["操作员编号"].ToString().Trim() + "'"))
				{
					// Invoice-use rows are chosen by comparing 操作员编号 with this master row's
					// trimmed operator ID, so each links to its own operator's GATHERINGID; an
					// invoice row whose operator has no master row is not saved. Each new row
					// draws an ID from the GATHERINGINVOICE sequence.
					DataRow drDetail = gatheringInvoiceUseDetailData.Tables[0].NewRow();
					drDetail["ID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "GATHERINGINVOICE"); 
					drDetail["GATHERINGID"] = markID;
					drDetail["OPERATORID"] = dr["操作员编号"];
					drDetail["OPERATETYPE"] = dr["类型"];
					drDetail["CURRENTINVOICE"] = dr["当前发票号"];
					drDetail["QUONDAMINVOICE"] = dr["原始发票号"];
					drDetail["SUMMARY"] = dr["摘要"];
					drDetail["MONEY"] = dr["金额"];
					drDetail["ACTUALMONEY"] = dr["应收金额"];
					gatheringInvoiceUseDetailData.Tables[0].Rows.Add(drDetail);
				}
				#endregion
				#region D_GATHERING_DETAIL - 单独统计项目
				//预交金收款金额 实收现金 现金支付 银联卡支付 预交金支付 支票支付 统筹支付 账户支付 已结算退费金额 应收退费合计 实收退费合计 
				//挂号检查费 挂号金额退费 诊金退费 工本费退费 挂号预约费退费 挂号检查费退费 不打票预交金

				DataRow drDetailOther = gatheringDetailData.Tables[0].NewRow();
				// The 19 single-value items follow, each one detail row whose PAYMENTMONEY and
				// INFACTMONEY both take the same report column while the other amounts are 0.
				// Their ITEM names are the ones FinancingReportAll matches when filling those
				// columns.
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "预交金收款金额";
				drDetailOther["PAYMENTMONEY"] = drMaster["预交金收款金额"]; //付款方式应收\实收\挂账
				drDetailOther["INFACTMONEY"] = drMaster["预交金收款金额"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0; //这个字段未用
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "预交金退款金额";
				drDetailOther["PAYMENTMONEY"] = drMaster["预交金退款金额"]; //付款方式应收\实收\挂账
				drDetailOther["INFACTMONEY"] = drMaster["预交金退款金额"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0; //这个字段未用
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "实收现金";
				drDetailOther["PAYMENTMONEY"] = drMaster["实收现金"];
				drDetailOther["INFACTMONEY"] = drMaster["实收现金"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "现金支付";
				// ITEM 现金支付 is filled from column 现金, reversing FinancingReportAll's mapping;
				// 银联卡支付, 预交金支付 and 支票支付 below do the same with their shorter columns.
				drDetailOther["PAYMENTMONEY"] = drMaster["现金"];
				drDetailOther["INFACTMONEY"] = drMaster["现金"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "银联卡支付";
				drDetailOther["PAYMENTMONEY"] = drMaster["银联卡"];
				drDetailOther["INFACTMONEY"] = drMaster["银联卡"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "预交金支付";
				drDetailOther["PAYMENTMONEY"] = drMaster["预交金"];
				drDetailOther["INFACTMONEY"] = drMaster["预交金"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "支票支付";
				drDetailOther["PAYMENTMONEY"] = drMaster["支票"];
				drDetailOther["INFACTMONEY"] = drMaster["支票"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0; //这个字段未用
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "统筹支付";
				drDetailOther["PAYMENTMONEY"] = drMaster["统筹支付"];
				drDetailOther["INFACTMONEY"] = drMaster["统筹支付"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "账户支付";
				drDetailOther["PAYMENTMONEY"] = drMaster["账户支付"];
				drDetailOther["INFACTMONEY"] = drMaster["账户支付"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "已结算退费金额";
				drDetailOther["PAYMENTMONEY"] = drMaster["已结算退费金额"];
				drDetailOther["INFACTMONEY"] = drMaster["已结算退费金额"];
				drDetailOther["HANGMONEY"] = 0; //应收退费 没有实收退费、挂账就不予以记录了
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "应收退费合计";
				drDetailOther["PAYMENTMONEY"] = drMaster["应收退费合计"];
				drDetailOther["INFACTMONEY"] = drMaster["应收退费合计"];
				drDetailOther["HANGMONEY"] = 0; //应收退费 没有实收退费、挂账就不予以记录了
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "实收退费合计";
				drDetailOther["PAYMENTMONEY"] = drMaster["实收退费合计"];
				drDetailOther["INFACTMONEY"] = drMaster["实收退费合计"];
				drDetailOther["HANGMONEY"] = 0; //应收退费 没有实收退费、挂账就不予以记录了
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "挂号检查费";
				drDetailOther["PAYMENTMONEY"] = drMaster["挂号检查费"];
				drDetailOther["INFACTMONEY"] = drMaster["挂号检查费"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "挂号金额退费";
				drDetailOther["PAYMENTMONEY"] = drMaster["挂号金额退费"];
				drDetailOther["INFACTMONEY"] = drMaster["挂号金额退费"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "诊金退费";
				drDetailOther["PAYMENTMONEY"] = drMaster["诊金退费"];
				drDetailOther["INFACTMONEY"] = drMaster["诊金退费"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "工本费退费";
				drDetailOther["PAYMENTMONEY"] = drMaster["工本费退费"];
				drDetailOther["INFACTMONEY"] = drMaster["工本费退费"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "挂号预约费退费";
				drDetailOther["PAYMENTMONEY"] = drMaster["挂号预约费退费"];
				drDetailOther["INFACTMONEY"] = drMaster["挂号预约费退费"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "挂号检查费退费";
				drDetailOther["PAYMENTMONEY"] = drMaster["挂号检查费退费"];
				drDetailOther["INFACTMONEY"] = drMaster["挂号检查费退费"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				drDetailOther = gatheringDetailData.Tables[0].NewRow();
				drDetailOther["GATHERINGID"] = markID;
				drDetailOther["ITEM"] = "不打票预交金";
				drDetailOther["PAYMENTMONEY"] = drMaster["不打票预交金"];
				drDetailOther["INFACTMONEY"] = drMaster["不打票预交金"];
				drDetailOther["HANGMONEY"] = 0;
				drDetailOther["PERSONMONEY"] = 0;
				drDetailOther["PLANMONEY"] = 0;
				drDetailOther["PAYMENTRETURN"] = 0;
				drDetailOther["INFACTRETURN"] = 0;
				drDetailOther["OPERATORID"] = drMaster["操作员编号"];
				gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

				//医保类型的统计
				EntityDAO.His.Common.ChargeKindDAO mycharge = new EntityDAO.His.Common.ChargeKindDAO(data);
				DataSet myset = mycharge.FindAll();
				// Charge kinds are queried again for each operator with the column-building
				// filter, adding one K统筹支付 and one K账户支付 detail row per kind.
				foreach(DataRow dr in myset.Tables[0].Select("ISNOTMEDINSURANCE = '是' and USECONFINE <> '住院'"))
				{
					drDetailOther = gatheringDetailData.Tables[0].NewRow();
					drDetailOther["GATHERINGID"] = markID;
					drDetailOther["ITEM"] = dr["CHARGEKIND"].ToString().Trim() + "统筹支付";
					drDetailOther["PAYMENTMONEY"] = drMaster[dr["CHARGEKIND"].ToString().Trim() + "统筹支付"];
					drDetailOther["INFACTMONEY"] = drMaster[dr["CHARGEKIND"].ToString().Trim() + "统筹支付"];
					drDetailOther["HANGMONEY"] = 0;
					drDetailOther["PERSONMONEY"] = 0;
					drDetailOther["PLANMONEY"] = 0;
					drDetailOther["PAYMENTRETURN"] = 0;
					drDetailOther["INFACTRETURN"] = 0;
					drDetailOther["OPERATORID"] = drMaster["操作员编号"];
					gatheringDetailData.Tables[0].Rows.Add(drDetailOther);

					drDetailOther = gatheringDetailData.Tables[0].NewRow();
					drDetailOther["GATHERINGID"] = markID;
					drDetailOther["ITEM"] = dr["CHARGEKIND"].ToString().Trim() + "账户支付";
					drDetailOther["PAYMENTMONEY"] = drMaster[dr["CHARGEKIND"].ToString().Trim() + "账户支付"];
					drDetailOther["INFACTMONEY"] = drMaster[dr["CHARGEKIND"].ToString().Trim() + "账户支付"];
					drDetailOther["HANGMONEY"] = 0;
					drDetailOther["PERSONMONEY"] = 0;
					drDetailOther["PLANMONEY"] = 0;
					drDetailOther["PAYMENTRETURN"] = 0;
					drDetailOther["INFACTRETURN"] = 0;
					drDetailOther["OPERATORID"] = drMaster["操作员编号"];
					gatheringDetailData.Tables[0].Rows.Add(drDetailOther);
				}
				#endregion
			}
			// Inserts start only after every operator's rows are built: master first, then detail,
			// then invoice-use. A failure while building or inserting leaves commit or rollback to
			// the caller's transaction.
			logService.Info("开始插入D_GATHERING_MASTER实体");
			myGatheringM.insertEntity(gatheringMasterData);
			logService.Info("开始插入D_GATHERING_DETAIL实体");
			myGatheringD.insertEntity(gatheringDetailData);
			logService.Info("开始插入D_GATHERING_INVOICEUSEDETAIL实体");
			myGatheringInvoiceUseD.insertEntity(gatheringInvoiceUseDetailData);
		}
		#endregion
	}
}
