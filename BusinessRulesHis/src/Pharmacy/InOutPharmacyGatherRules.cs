/*
 * Builds a pharmacy in/out summary for one office, or for all offices, over a time range. The
 * result is an InOutStoreroomGatherData whose rows carry a drug class, a gather class, a dosage
 * type and three summed prices (buy, wholesale, retail). Each gather class is fetched from a
 * different rules object and appended through AddDS, which also pads zero rows for drug classes
 * that have no data. After the previous balance is added, GathSameDosagetypeLeechdom merges rows
 * per drug class and CalThisTermRemain turns them into a signed closing balance, appended as 本期结余.
 * A system setting, read in several places, decides whether rows stay split by dosage type or
 * collapse to 全部; all rows are written through one shared InOutStoreroomGatherRules instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Storeroom;
using EntityData.His.Storeroom;
using BusinessRules.His.Storeroom;
using BusinessRules.His.Common;

namespace BusinessRules.His.Pharmacy
{
	public class InOutPharmacyGatherRules
	{
		/// <summary>
		/// Shared helper used by every method here to append rows (AddRow), read the previous
		/// balance and post-process the finished dataset; it lives as long as this object, so
		/// repeated calls reuse it.
		/// </summary>
		private BusinessRules.His.Storeroom.InOutStoreroomGatherRules inOutStoreroomGatherRules=new InOutStoreroomGatherRules();
		public InOutPharmacyGatherRules()
		{
		}

		#region 明细帐查询
        /// <summary>
        /// 查询DetailData
        /// </summary>
        /// <param name="OfficeID">科室编码</param>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">截止时间</param>
        /// <param name="OperatorID">当前操作人</param>
        /// <param name="OperatTime">当前操作时间</param>
        /// <returns></returns>
        public DataSet GetDetailData(
            string OfficeID,
            System.DateTime StartTime,
            System.DateTime EndTime,
            string OperatorID,
            System.DateTime OperatTime)
        {
            try
            {
                // Every AddDS call below appends to this one dataset, so the balance step further
                // down sees rows from every source added before it.
                InOutStoreroomGatherData GatherData = new InOutStoreroomGatherData();
                DataSet ds;

                LeechdomInitializeRules leechdomInitializeRules = new LeechdomInitializeRules();
                // First source: initial entries for the office and range, labelled 初始录入; each
                // later pair of lines fetches one more gather class and tags it with the label
                // passed to AddDS.
                ds = leechdomInitializeRules.GetInOutPharmacyGather(OfficeID, StartTime, EndTime);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "初始录入");
                OutStoreRoomRules outStoreRoomRules = new OutStoreRoomRules();
                ds = outStoreRoomRules.GetInOutPharmacyGather(OfficeID, StartTime, EndTime);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "入库");

                ListDiscardRules listDiscardRules = new ListDiscardRules();
                // The same discard source is queried twice, with 报损 and then 报增, and each result
                // is tagged with the matching label.
                ds = listDiscardRules.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报损", false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报损");
                ds = listDiscardRules.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报增", false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报增");

                BusinessRules.His.Clinic.EcipeDetailRules ecipeDetailRules = new BusinessRules.His.Clinic.EcipeDetailRules();
                ds = ecipeDetailRules.GetInOutPharmacyGather(OfficeID, StartTime, EndTime);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "发药");

                MoveRules moveRules = new MoveRules();
                // Rows from the call with true are tagged 调入 and rows from the call with false are
                // tagged 调出, which decides their sign in CalThisTermRemain.
                ds = moveRules.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, true, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调入");
                ds = moveRules.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, false, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调出");

                AdjustStorageRules adjustStorageRules = new AdjustStorageRules();
                ds = adjustStorageRules.GetAdjustStorageStoreRoomDataGather(OfficeID, StartTime, EndTime, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "库存调整");

                AdjustPriceRules adjustPriceRules = new AdjustPriceRules();
                ds = adjustPriceRules.GetAdjustPriceRoomDataGather(OfficeID, StartTime, EndTime, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调价");

                WithDrawLeechdomRules withDrawLeechdomRules = new WithDrawLeechdomRules();
                ds = withDrawLeechdomRules.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, false, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "药房退货");

                // The previous balance is added last; AddDS skips zero padding for it whenever
                // this query returns any rows.
                ds = inOutStoreroomGatherRules.GetLastBalance(OfficeID);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "上期结余");

                //计算本期结余
                decimal BUYPRICE = 0;
                decimal WHOLESALEPRICE = 0;
                decimal RETAILPRICE = 0;
                // Merging happens before any 本期结余 row is written, and the returned rows live in a
                // cloned dataset, so the AddRow calls below never change these arrays.
                DataRow[] drxy = GathSameDosagetypeLeechdom(GatherData, "西药");
                DataRow[] drzcy = GathSameDosagetypeLeechdom(GatherData, "中草药");
                DataRow[] drzyy = GathSameDosagetypeLeechdom(GatherData, "中成药");
                DataRow[] drfxyy = GathSameDosagetypeLeechdom(GatherData, "医材");
                BusinessRules.His.Common.SystemConfigRules systemConfigRules = new SystemConfigRules();
                // Only the exact string "1" selects per-dosage-type grouping; any other value,
                // including a missing one, takes the collapsed path.
                string isGroup = systemConfigRules.FindValueByTypeAndContext("药房系统", "药房出入库汇总表是否按照剂型分组统计");
                if (isGroup == "1")
                {
                    foreach (DataRow dr in drxy)
                    {
                        // In grouped mode each merged row is one gather class for one dosage type,
                        // so passing it alone yields only that row's signed value, e.g. a 发药 row
                        // of 30 gives -30.
                        DataRow[] drc = { dr };
                        CalThisTermRemain(out BUYPRICE, out WHOLESALEPRICE, out RETAILPRICE, drc);
                        inOutStoreroomGatherRules.AddRow(ref GatherData, OfficeID, StartTime, EndTime, "西药", "本期结余", dr["DOSAGETYPE"], BUYPRICE, WHOLESALEPRICE, RETAILPRICE, OperatorID, OperatTime);
                    }
                    // Called once per drug class, after all of that class's 本期结余 rows have been
                    // added.
                    inOutStoreroomGatherRules.GatherThisTermLeechdom(GatherData, "西药");
                    foreach (DataRow dr in drzcy)
                    {
                        DataRow[] drc = { dr };
                        CalThisTermRemain(out BUYPRICE, out WHOLESALEPRICE, out RETAILPRICE, drc);
                        inOutStoreroomGatherRules.AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中草药", "本期结余", dr["DOSAGETYPE"], BUYPRICE, WHOLESALEPRICE, RETAILPRICE, OperatorID, OperatTime);
                    }
                    inOutStoreroomGatherRules.GatherThisTermLeechdom(GatherData, "中草药");
                    foreach (DataRow dr in drzyy)
                    {
                        DataRow[] drc = { dr };
                        CalThisTermRemain(out BUYPRICE, out WHOLESALEPRICE, out RETAILPRICE, drc);
                        inOutStoreroomGatherRules.AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中成药", "本期结余", dr["DOSAGETYPE"], BUYPRICE, WHOLESALEPRICE, RETAILPRICE, OperatorID, OperatTime);
                    }
                    inOutStoreroomGatherRules.GatherThisTermLeechdom(GatherData, "中成药");
                    foreach (DataRow dr in drfxyy)
                    {
                        DataRow[] drc = { dr };
                        CalThisTermRemain(out BUYPRICE, out WHOLESALEPRICE, out RETAILPRICE, drc);
                        inOutStoreroomGatherRules.AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", "本期结余", dr["DOSAGETYPE"], BUYPRICE, WHOLESALEPRICE, RETAILPRICE, OperatorID, OperatTime);
                    }
                    inOutStoreroomGatherRules.GatherThisTermLeechdom(GatherData, "医材");
                }
                else
                {
                    // Collapsed mode sums every merged row of the class at once, e.g. 上期结余 100, 入库
                    // 50, 发药 30 gives a 本期结余 of 120 under dosage type 全部.
                    CalThisTermRemain(out BUYPRICE, out WHOLESALEPRICE, out RETAILPRICE, drxy);
                    inOutStoreroomGatherRules.AddRow(ref GatherData, OfficeID, StartTime, EndTime, "西药", "本期结余", "全部", BUYPRICE, WHOLESALEPRICE, RETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out BUYPRICE, out WHOLESALEPRICE, out RETAILPRICE, drzcy);
                    inOutStoreroomGatherRules.AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中草药", "本期结余", "全部", BUYPRICE, WHOLESALEPRICE, RETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out BUYPRICE, out WHOLESALEPRICE, out RETAILPRICE, drzyy);
                    inOutStoreroomGatherRules.AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中成药", "本期结余", "全部", BUYPRICE, WHOLESALEPRICE, RETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out BUYPRICE, out WHOLESALEPRICE, out RETAILPRICE, drfxyy);
                    inOutStoreroomGatherRules.AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", "本期结余", "全部", BUYPRICE, WHOLESALEPRICE, RETAILPRICE, OperatorID, OperatTime);
                }
                // Grouped data is returned as built; collapsed data is returned as whatever
                // GatherSameGtherClassLeechdom produces from it.
                if (isGroup == "1")
                {
                    return GatherData;
                }
                else
                {
                    return inOutStoreroomGatherRules.GatherSameGtherClassLeechdom(GatherData);
                }
            }
            catch (Exception e)
            {
                // Any failure in the pipeline, including an unknown drug class raised in AddDS, is
                // rethrown as LogonException with the original message and the original exception
                // as inner exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
            }
        }

		/// <summary>
		/// 查询所有科室药品入出库明细汇总
		/// </summary>
		/// <param name="StartTime"></param>
		/// <param name="EndTime"></param>
		/// <param name="OperatorID"></param>
		/// <param name="OperatTime"></param>
		/// <returns></returns>
		public DataSet GetAllOfficeDetailData(
			System.DateTime StartTime,
			System.DateTime EndTime,
			string OperatorID,
			System.DateTime OperatTime)
		{
			try
			{
				// Same pipeline as GetDetailData, but it uses the source overloads that take no
				// office and tags every row with the office label 全部科室.
				InOutStoreroomGatherData GatherData=new InOutStoreroomGatherData();
				DataSet ds;

				LeechdomInitializeRules leechdomInitializeRules=new LeechdomInitializeRules();
				ds=leechdomInitializeRules.GetInOutPharmacyGather(StartTime,EndTime);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"初始录入");
				OutStoreRoomRules outStoreRoomRules=new OutStoreRoomRules();
				ds=outStoreRoomRules.GetInOutPharmacyGather(StartTime,EndTime);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"入库");

				ListDiscardRules listDiscardRules=new ListDiscardRules();
				ds=listDiscardRules.GetDiscardStoreRoomDataGather(StartTime,EndTime,"报损",false);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"报损");
				ds=listDiscardRules.GetDiscardStoreRoomDataGather(StartTime,EndTime,"报增",false);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"报增");

				BusinessRules.His.Clinic.EcipeDetailRules ecipeDetailRules=new BusinessRules.His.Clinic.EcipeDetailRules();
				ds=ecipeDetailRules.GetInOutPharmacyGather(StartTime,EndTime);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"发药");

				MoveRules moveRules=new MoveRules();
				ds=moveRules.GetMoveStoreRoomDataGather(StartTime,EndTime,true,false);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"调入");
				ds=moveRules.GetMoveStoreRoomDataGather(StartTime,EndTime,false,false);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"调出");

				AdjustStorageRules adjustStorageRules=new AdjustStorageRules();
				ds=adjustStorageRules.GetAdjustStorageStoreRoomDataGather(StartTime,EndTime,false);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"库存调整");

				AdjustPriceRules adjustPriceRules=new AdjustPriceRules();
				ds=adjustPriceRules.GetAdjustPriceRoomDataGather(StartTime,EndTime,false);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"调价");

				WithDrawLeechdomRules withDrawLeechdomRules=new WithDrawLeechdomRules();
				ds=withDrawLeechdomRules.GetWithDrawStoreRoomDataGather(StartTime,EndTime,false,false);
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"药房退货");
 
				// The previous balance is looked up with the label 全部科室 in place of an office
				// code.
				ds=inOutStoreroomGatherRules.GetLastBalance("全部科室");
				AddDS(ds,ref GatherData,"全部科室",StartTime,EndTime,OperatorID,OperatTime,"上期结余");
				//计算本期结余
				decimal BUYPRICE=0;
				decimal WHOLESALEPRICE=0;
				decimal RETAILPRICE=0;
				DataRow[] drxy=GathSameDosagetypeLeechdom(GatherData,"西药");
				DataRow[] drzcy=GathSameDosagetypeLeechdom(GatherData,"中草药");
				DataRow[] drzyy=GathSameDosagetypeLeechdom(GatherData,"中成药");
				DataRow[] drfxyy=GathSameDosagetypeLeechdom(GatherData,"医材");
				BusinessRules.His.Common.SystemConfigRules systemConfigRules=new SystemConfigRules();
				string isGroup=systemConfigRules.FindValueByTypeAndContext("药房系统","药房出入库汇总表是否按照剂型分组统计");
				// The grouping branches and the final return mirror GetDetailData exactly,
				// differing only in the office label written to each row.
				if(isGroup=="1")
				{
					foreach(DataRow dr in drxy)
					{
						DataRow[] drc={dr};
						CalThisTermRemain(out BUYPRICE,out WHOLESALEPRICE,out RETAILPRICE,drc);
						inOutStoreroomGatherRules.AddRow(ref GatherData,"全部科室",StartTime,EndTime,"西药","本期结余",dr["DOSAGETYPE"],BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OperatorID,OperatTime);
					}
					inOutStoreroomGatherRules.GatherThisTermLeechdom(GatherData,"西药");
					foreach(DataRow dr in drzcy)
					{
						DataRow[] drc={dr};
						CalThisTermRemain(out BUYPRICE,out WHOLESALEPRICE,out RETAILPRICE,drc);
						inOutStoreroomGatherRules.AddRow(ref GatherData,"全部科室",StartTime,EndTime,"中草药","本期结余",dr["DOSAGETYPE"],BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OperatorID,OperatTime);
					}
					inOutStoreroomGatherRules.GatherThisTermLeechdom(GatherData,"中草药");
					foreach(DataRow dr in drzyy)
					{
						DataRow[] drc={dr};
						CalThisTermRemain(out BUYPRICE,out WHOLESALEPRICE,out RETAILPRICE,drc);
						inOutStoreroomGatherRules.AddRow(ref GatherData,"全部科室",StartTime,EndTime,"中成药","本期结余",dr["DOSAGETYPE"],BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OperatorID,OperatTime);
					}
					inOutStoreroomGatherRules.GatherThisTermLeechdom(GatherData,"中成药");
					foreach(DataRow dr in drfxyy)
					{
						DataRow[] drc={dr};
						CalThisTermRemain(out BUYPRICE,out WHOLESALEPRICE,out RETAILPRICE,drc);
						inOutStoreroomGatherRules.AddRow(ref GatherData,"全部科室",StartTime,EndTime,"医材","本期结余",dr["DOSAGETYPE"],BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OperatorID,OperatTime);
					}
					inOutStoreroomGatherRules.GatherThisTermLeechdom(GatherData,"医材");
				}
				else
				{
					CalThisTermRemain(out BUYPRICE,out WHOLESALEPRICE,out RETAILPRICE,drxy);
					inOutStoreroomGatherRules.AddRow(ref GatherData,"全部科室",StartTime,EndTime,"西药","本期结余","全部",BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OperatorID,OperatTime);
					CalThisTermRemain(out BUYPRICE,out WHOLESALEPRICE,out RETAILPRICE,drzcy);
					inOutStoreroomGatherRules.AddRow(ref GatherData,"全部科室",StartTime,EndTime,"中草药","本期结余","全部",BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OperatorID,OperatTime);
					CalThisTermRemain(out BUYPRICE,out WHOLESALEPRICE,out RETAILPRICE,drzyy);
					inOutStoreroomGatherRules.AddRow(ref GatherData,"全部科室",StartTime,EndTime,"中成药","本期结余","全部",BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OperatorID,OperatTime);
					CalThisTermRemain(out BUYPRICE,out WHOLESALEPRICE,out RETAILPRICE,drfxyy);
					inOutStoreroomGatherRules.AddRow(ref GatherData,"全部科室",StartTime,EndTime,"医材","本期结余","全部",BUYPRICE,WHOLESALEPRICE,RETAILPRICE,OperatorID,OperatTime);
				}
				if(isGroup=="1")
				{
					return GatherData;
				}
				else
				{
					return inOutStoreroomGatherRules.GatherSameGtherClassLeechdom(GatherData);
				}
			}
			catch(Exception e)
			{
				// Wraps failures the same way as GetDetailData.
				throw new LogonException(e.Message,e);
			}
			finally
			{
			}
		}
		#endregion

	
		#region 计算本期结余
		/// <summary>
		/// 计算本期结余
		/// </summary>
		/// <param name="BUYPRICE"></param>
		/// <param name="WHOLESALEPRICE"></param>
		/// <param name="RETAILPRICE"></param>
		/// <param name="drc"></param>
		private void CalThisTermRemain(out decimal BUYPRICE,out decimal WHOLESALEPRICE,out decimal RETAILPRICE,DataRow[] drc)
		{
			// Totals start at zero, so an empty array yields 0, 0, 0.
			BUYPRICE=0;
			WHOLESALEPRICE=0;
			RETAILPRICE=0;
			foreach(DataRow dr in drc)
			{
				// Opening amounts and additions add to the totals; losses, dispensing, transfers
				// out and pharmacy returns subtract from them. Any gather class not listed, such
				// as 本期结余, contributes nothing. The (decimal) casts require each price cell to
				// hold a boxed decimal.
				switch(dr["GATHERCLASS"].ToString())
				{
                    // Previous balance and initial entry both count as opening stock and are
                    // added.
                    case "上期结余":
					case "初始录入":
						BUYPRICE=BUYPRICE+(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE+(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE+(decimal)dr["RETAILPRICE"];
						break;
					case "入库":
						BUYPRICE=BUYPRICE+(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE+(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE+(decimal)dr["RETAILPRICE"];
						break;
					case "报损":
						BUYPRICE=BUYPRICE-(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE-(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE-(decimal)dr["RETAILPRICE"];
						break;
					case "报增":
						BUYPRICE=BUYPRICE+(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE+(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE+(decimal)dr["RETAILPRICE"];
						break;
                    // Dispensed drugs leave the pharmacy, so their amounts are subtracted.
                    case "发药":
                        BUYPRICE=BUYPRICE-(decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE=WHOLESALEPRICE-(decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE=RETAILPRICE-(decimal)dr["RETAILPRICE"];
                        break;
					case "调入":
						BUYPRICE=BUYPRICE+(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE+(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE+(decimal)dr["RETAILPRICE"];
						break;
					case "调出":
						BUYPRICE=BUYPRICE-(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE-(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE-(decimal)dr["RETAILPRICE"];
						break;
					case "库存调整":
						BUYPRICE=BUYPRICE+(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE+(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE+(decimal)dr["RETAILPRICE"];
						break;
					// Price adjustments are added as recorded, so a price drop reduces the balance
					// only if its stored amounts are negative.
					case "调价":
						BUYPRICE=BUYPRICE+(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE+(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE+(decimal)dr["RETAILPRICE"];
						break;
					case "药房退货":
						BUYPRICE=BUYPRICE-(decimal)dr["BUYPRICE"];
						WHOLESALEPRICE=WHOLESALEPRICE-(decimal)dr["WHOLESALEPRICE"];
						RETAILPRICE=RETAILPRICE-(decimal)dr["RETAILPRICE"];
						break;
				}
			}
		}
		#endregion


		/// <summary>
		/// 创建打印数据源
		/// </summary>
		/// <returns></returns>
		private DataTable BuildPrintTable()
		{
			// The connection is opened before the try, so the finally block closes it whether the
			// table is built or an exception is thrown.
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				DataTable dt=new DataTable();
				InOutStoreroomGatherDAO dao=new InOutStoreroomGatherDAO(dataAccess);
				DataSet ds=dao.GetPrintColumnName();
				// Without any gather class names the table would have no price columns, so this
				// fails early; the catch below rewraps the exception as LogonException.
				if(ds.Tables[0].Rows.Count==0)
				{
					throw new Exception("创建表结构错误！");
				}
				// Fixed leading columns: office, range and drug class.
				DataColumn col0=new DataColumn("OfficeID",System.Type.GetType("System.String"));
				dt.Columns.Add(col0);
				DataColumn col1=new DataColumn("StartTime",System.Type.GetType("System.DateTime"));
				dt.Columns.Add(col1);
				DataColumn col2=new DataColumn("EndTime",System.Type.GetType("System.DateTime"));
				dt.Columns.Add(col2);
				DataColumn col3=new DataColumn("LEECHDOMCLASS",System.Type.GetType("System.String"));
				dt.Columns.Add(col3);

				// Each gather class adds three decimal columns named by suffixing its name, e.g.
				// 入库 gives 入库BUYPRICE, 入库WHOLESALEPRICE and 入库RETAILPRICE; a repeated name would
				// make Columns.Add throw.
				foreach(DataRow drc in ds.Tables[0].Rows)
				{
					DataColumn col4=new DataColumn(drc["GATHERCLASS"].ToString()+"BUYPRICE",System.Type.GetType("System.Decimal"));
					dt.Columns.Add(col4);
					DataColumn col5=new DataColumn(drc["GATHERCLASS"].ToString()+"WHOLESALEPRICE",System.Type.GetType("System.Decimal"));
					dt.Columns.Add(col5);
					DataColumn col6=new DataColumn(drc["GATHERCLASS"].ToString()+"RETAILPRICE",System.Type.GetType("System.Decimal"));
					dt.Columns.Add(col6);
				}
				// Fixed trailing columns for the operator and operation time.
				DataColumn col7=new DataColumn("OPERATORID",System.Type.GetType("System.String"));
				dt.Columns.Add(col7);
				DataColumn col8=new DataColumn("OPERATTIME",System.Type.GetType("System.DateTime"));
				dt.Columns.Add(col8);
				return dt;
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
		/// 合并重复的药品类别
		/// </summary>
		/// <param name="GatherData"></param>
		/// <param name="leechdomclass"></param>
		private DataRow[] GathSameDosagetypeLeechdom(InOutStoreroomGatherData GatherData,string leechdomclass)
		{
			// DataSet.Clone copies the schema but no rows, so merging builds a separate set and
			// leaves GatherData unchanged.
			InOutStoreroomGatherData ds=(InOutStoreroomGatherData)GatherData.Clone();
			// Picks every row of the requested drug class, ordered by gather class.
			DataRow[] drzy=GatherData.Tables[0].Select("LEECHDOMCLASS='"+leechdomclass+"'","GATHERCLASS");
			DataRow[] dr1=null;
			BusinessRules.His.Common.SystemConfigRules systemConfigRules=new SystemConfigRules();
			// Reads the same grouping setting as the callers; it decides the merge key below.
			string isGroup=systemConfigRules.FindValueByTypeAndContext("药房系统","药房出入库汇总表是否按照剂型分组统计");
			foreach(DataRow dr in drzy)
			{
				if(isGroup=="1")
				{
					// In grouped mode rows merge only when both gather class and dosage type
					// match.
					dr1=ds.Tables[0].Select("GATHERCLASS='"+dr["GATHERCLASS"].ToString()+"' AND DOSAGETYPE='"+dr["DOSAGETYPE"].ToString()+"'");
				}
				else
				{
					// In collapsed mode all rows of a gather class merge into one.
					dr1=ds.Tables[0].Select("GATHERCLASS='"+dr["GATHERCLASS"].ToString()+"'");
				}
				// The first row for a key is copied in; later rows add their prices to that copy,
				// e.g. 入库 rows of 10 and 5 become one 入库 row of 15.
				if(dr1.Length==0)
				{
					ds.Tables[0].ImportRow(dr);
				}
				else
				{
					dr1[0].BeginEdit();
					dr1[0]["BUYPRICE"]=Convert.ToDecimal(dr1[0]["BUYPRICE"])+Convert.ToDecimal(dr["BUYPRICE"]);
					dr1[0]["RETAILPRICE"]=Convert.ToDecimal(dr1[0]["RETAILPRICE"])+Convert.ToDecimal(dr["RETAILPRICE"]);
					dr1[0]["WHOLESALEPRICE"]=Convert.ToDecimal(dr1[0]["WHOLESALEPRICE"])+Convert.ToDecimal(dr["WHOLESALEPRICE"]);
					dr1[0].EndEdit();
				}
			}
			// The returned rows belong to the clone, not to GatherData.
			return ds.Tables[0].Select("LEECHDOMCLASS='"+leechdomclass+"'");
		}

		/// <summary>
		/// 往数据集增加明细汇总数据
		/// </summary>
		/// <param name="ds">初始数据集</param>
		/// <param name="GatherData">最后返回的结果集</param>
		/// <param name="OfficeID"></param>
		/// <param name="StartTime"></param>
		/// <param name="EndTime"></param>
		/// <param name="OperatorID"></param>
		/// <param name="OperatTime"></param>
		/// <param name="GATHERCLASS">单据类别</param>
		private void AddDS(DataSet ds,ref InOutStoreroomGatherData GatherData,string OfficeID,System.DateTime StartTime,System.DateTime EndTime,string OperatorID,System.DateTime OperatTime,string GATHERCLASS)
		{
			BusinessRules.His.Common.SystemConfigRules systemConfigRules=new SystemConfigRules();
			// The setting decides whether each row keeps its source dosage type or is written as
			// 全部.
			string isGroup=systemConfigRules.FindValueByTypeAndContext("药房系统","药房出入库汇总表是否按照剂型分组统计");
			// Stays empty in grouped mode and becomes 全部 otherwise; it is used only for the zero
			// padding rows below.
			string DOSAGETYPE="";
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				// Only the four known drug classes are accepted; any other value aborts the whole
				// summary with an exception.
				string leechdomclass=dr["LEECHDOMCLASS"].ToString();
				switch(leechdomclass)
				{
					case "西药":
					case "中草药":
					case "中成药":
					case "医材":
						break;
					default:
						throw new Exception("药品类别错误！");
				}
				if(isGroup=="1")
				{
					// The source columns 购入价, 批发价 and 零售价 are passed in buy, wholesale, retail
					// order, alongside the row's own dosage type.
					inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,leechdomclass,GATHERCLASS,dr["DOSAGETYPE"],dr["购入价"],dr["批发价"],dr["零售价"],OperatorID,OperatTime);
				}
				else
				{
					// In collapsed mode the dosage type is replaced by 全部, so later merging keys
					// on gather class alone.
					inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,leechdomclass,GATHERCLASS,"全部",dr["购入价"],dr["批发价"],dr["零售价"],OperatorID,OperatTime);
				}
			}
			// A non-empty previous balance is written as is, with no zero rows for the drug
			// classes it lacks.
			if(ds.Tables[0].Rows.Count!=0 && GATHERCLASS=="上期结余")
			{
                return;
            }
			if(isGroup!="1")
				DOSAGETYPE="全部";
			// An empty source still yields one zero row for each of the four drug classes under
			// this gather class.
			if(ds.Tables[0].Rows.Count==0)
			{
				inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,"西药",GATHERCLASS,DOSAGETYPE,0,0,0,OperatorID,OperatTime);
				inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,"中草药",GATHERCLASS,DOSAGETYPE,0,0,0,OperatorID,OperatTime);
				inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,"中成药",GATHERCLASS,DOSAGETYPE,0,0,0,OperatorID,OperatTime);
				inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,"医材",GATHERCLASS,DOSAGETYPE,0,0,0,OperatorID,OperatTime);
			}
			else
			{
				// A partial source is padded only for the missing classes, e.g. an 入库 result with
				// only 西药 rows adds zero rows for 中草药, 中成药 and 医材.
				if(ds.Tables[0].Select("LEECHDOMCLASS='西药'").Length==0)
				{
					inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,"西药",GATHERCLASS,DOSAGETYPE,0,0,0,OperatorID,OperatTime);
				}
				if(ds.Tables[0].Select("LEECHDOMCLASS='中草药'").Length==0)
				{
					inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,"中草药",GATHERCLASS,DOSAGETYPE,0,0,0,OperatorID,OperatTime);
				}
				if(ds.Tables[0].Select("LEECHDOMCLASS='中成药'").Length==0)
				{
					inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,"中成药",GATHERCLASS,DOSAGETYPE,0,0,0,OperatorID,OperatTime);
				}
				if(ds.Tables[0].Select("LEECHDOMCLASS='医材'").Length==0)
				{
					inOutStoreroomGatherRules.AddRow(ref GatherData,OfficeID,StartTime,EndTime,"医材",GATHERCLASS,DOSAGETYPE,0,0,0,OperatorID,OperatTime);
				}
			}
		}
	}
}
