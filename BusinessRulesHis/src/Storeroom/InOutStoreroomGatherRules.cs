/*
 * Builds period summaries of stock movement amounts for a storeroom, and wraps the
 * InOutStoreroomGatherDAO calls in per-call connections. The GetDetailData methods fetch each
 * movement kind and the last balance, and AddDS-style helpers turn each result into rows of one
 * InOutStoreroomGatherData table. Each row is tagged with a drug class, a gather class and a
 * dosage type, and missing classes are padded with zero rows. GathSameDosagetypeLeechdom and
 * CalThisTermRemain then sum signed amounts into '本期结余' rows, and a SystemConfig dosage-grouping
 * flag decides how duplicates are collapsed. GetPrintDataTable pivots such a table into one print
 * row per class, with columns built by BuildPrintTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EntityData.His.Storeroom;
using Sylatro.Data;
using EntityDAO.His.Storeroom;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using BusinessRules.His.Common;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// Class InOutStoreroomGatherRules
    /// </summary>
    public class InOutStoreroomGatherRules
    {
        /// <summary>
        /// 往库中插入一个 InOutStoreroomGatherData
        /// </summary>
        /// <param name="entityData">库数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // A fresh data access is created and opened per call. The DAO is bound to it inside
            // one SingleTransaction, so the insert is committed only if the whole DAO call
            // succeeds.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            // Open and Begin run before the try, so only failures raised by the DAO call or by
            // Commit reach the rollback and the LogonException wrapping below.
            st.Begin();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                dao.insertEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                // The transaction is rolled back before the error is rethrown, so a partial insert
                // is not kept. The caller then receives a LogonException carrying the original
                // message, with the original exception as its inner exception.
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed on both the success and the failure path. It is closed
                // after Commit or Rollback has already run.
                da.Close();
            }
        }

        /// <summary>
        /// 修改库中一个 InOutStoreroomGatherData
        /// </summary>
        /// <param name="entityData">库数据集</param>
        public void updateEntity(DataSet entityData)
        {
            // Same open, begin, commit or rollback, and close sequence as insertEntity, but it
            // calls the DAO's update for the rows in the DataSet.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                dao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 将库中一个 InOutStoreroomGatherData 删除
        /// </summary>
        /// <param name="entityData">库数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            // Same transactional sequence as insertEntity, but the DAO deletes the rows described
            // by the DataSet. The overload further down that takes a storeroom ID and an end time
            // runs without a transaction.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                dao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 通过主键查找记录集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>记录集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads need no transaction: the connection is opened, the DAO result is returned, and
            // the finally block closes the connection before the caller receives the DataSet.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 通过主键查找记录集
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>记录集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Overload for a composite key: the ArrayList is handed unchanged to the DAO, which
            // decides how its items map onto key columns.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Returns whatever object the DAO yields for the office's last gather time. Callers must
        /// cast it themselves and check for an absent value.
        /// </summary>
        public object GetLastGatherTime(string OfficeID)
        {
            // Any DAO failure is wrapped in LogonException, the same as the other read methods,
            // and the connection is closed in the finally block.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.GetLastGatherTime(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's DataSet describing gather periods for the office, read on a connection
        /// opened for this call only.
        /// </summary>
        public DataSet GetGatherTimeSpan(string OfficeID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.GetGatherTimeSpan(OfficeID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }


        /// <summary>
        /// 取得一个药库上期结余，按截至时间进行统计
        /// </summary>
        /// <param name="StoreRoomID">药库ID</param>
        /// <returns>DataSet</returns>
        public DataSet GetLastBalance(string StoreRoomID)
        {
            // Used by every GetDetailData variant to fetch the '上期结余' rows. Each call opens its
            // own connection, even when the caller already holds one.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.GetLastBalance(StoreRoomID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 取得上期结余并附加剂型
        /// </summary>
        public DataSet GetLastBalance()
        {
            // Parameterless variant: the DAO chooses the scope of the balance, and the result is
            // returned unchanged.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.GetLastBalance();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 取得各种单据的明细数据，按照不同的药品类别进行统计。
        /// </summary>
        public DataSet GetDetailData(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID, DateTime OperatTime, bool MaterialFlag)
        {
            // Builds the pharmacy summary: each movement source is fetched through its rules class
            // and appended to GatherData under a fixed gather-class label. After that, one '本期结余'
            // row (or one per dosage type) is computed for each of the four drug classes. The data
            // source sets are read in sequence with no shared transaction, so rows written between
            // the reads can make the totals inconsistent.
            try
            {
                // Gather-class label used for the computed closing balance rows. CalThisTermRemain
                // has no case for it, so these rows never feed back into a balance.
                const string term = "本期结余";
                InOutStoreroomGatherData GatherData = new InOutStoreroomGatherData();
                InStoreRoomRules InRules = new InStoreRoomRules();//入库规则
                // In-storage types 1, 2 and 3 are fetched separately, so that each gets its own
                // gather-class label. CalThisTermRemain recognises exactly these three labels as
                // in-storage movements.
                DataSet ds = InRules.GetInStoreRoomDataGather(OfficeID, StartTime, EndTime, 1, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "初始入库");
                ds = InRules.GetInStoreRoomDataGather(OfficeID, StartTime, EndTime, 2, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "正式入库");
                ds = InRules.GetInStoreRoomDataGather(OfficeID, StartTime, EndTime, 3, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "挂账入库");

                OutStoreRoomRules OutRules = new OutStoreRoomRules();//出库规则
                // All out-storage is fetched as one set and labelled '出库'. The Full variant splits
                // it into three kinds instead.
                ds = OutRules.GetOutStoreRoomDataGather(OfficeID, StartTime, EndTime, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "出库");

                ListDiscardRules disRules = new ListDiscardRules();//报损规则
                // Discards and additions use the same rules call with the kind passed as text.
                // CalThisTermRemain subtracts '报损' and adds '报增'.
                ds = disRules.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报损", MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报损");
                ds = disRules.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报增", MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报增");

                WithDrawLeechdomRules WithdrawRules = new WithDrawLeechdomRules();//退库规则
                // The flag picks the withdraw kind: false is stored as '购入退货', which the balance
                // subtracts, and true as '出库退货', which it adds back.
                ds = WithdrawRules.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, false, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "购入退货");
                ds = WithdrawRules.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, true, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "出库退货");

                MoveRules MoveRules = new MoveRules();//调拨规则
                // The flag picks direction: true is labelled '调入' and added to the balance, while
                // false is labelled '调出' and subtracted.
                ds = MoveRules.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, true, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调入");
                ds = MoveRules.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, false, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调出");

                AdjustStorageRules astorageRules = new AdjustStorageRules();//库存调整规则
                ds = astorageRules.GetAdjustStorageStoreRoomDataGather(OfficeID, StartTime, EndTime, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "库存调整");

                AdjustPriceRules adjpriceRules = new AdjustPriceRules();//价格调整规则
                ds = adjpriceRules.GetAdjustPriceRoomDataGather(OfficeID, StartTime, EndTime, MaterialFlag);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调价");

                // When the last balance has rows, AddDS adds no zero padding for '上期结余'. A drug
                // class absent from the last balance therefore gets no '上期结余' row at all.
                ds = GetLastBalance(OfficeID);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "上期结余");

                // These are reassigned by every CalThisTermRemain call through out parameters. The
                // zero initialisers only satisfy definite assignment.
                decimal dcBUYPRICE = 0, dcWHOLESALEPRICE = 0, dcRETAILPRICE = 0;

                // The four class arrays are computed before any '本期结余' row is added. The returned
                // rows belong to a cloned table, so adding rows to GatherData below does not
                // change them.
                DataRow[] drc = GathSameDosagetypeLeechdom(GatherData, "西药");
                DataRow[] drcCao = GathSameDosagetypeLeechdom(GatherData, "中草药");
                DataRow[] drcchengyao = GathSameDosagetypeLeechdom(GatherData, "中成药");
                DataRow[] drcyicai = GathSameDosagetypeLeechdom(GatherData, "医材");

                // This read uses the '药房系统' key. AddDS and GathSameDosagetypeLeechdom read the
                // '药库系统' key, so the row shape built above follows that other setting.
                string IsGroupByDosagetype = new SystemConfigRules().FindValueByTypeAndContext("药房系统", "药房出入库汇总表是否按照剂型分组统计");
                if (IsGroupByDosagetype == "1")
                {
                    foreach (DataRow dr in drc)
                    {
                        // Each merged row is signed on its own. For example, '上期结余' 100 gives
                        // +100, '正式入库' 40 gives +40 and '出库' 30 gives -30, so three '本期结余' rows
                        // are added with the row's dosage type.
                        CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "西药", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    // Sums the per-row '本期结余' entries just added for '西药' into one row per dosage
                    // type. With the example above the result is 100 + 40 - 30 = 110.
                    GatherThisTermLeechdom(GatherData, "西药");
                    foreach (DataRow dr in drcCao)
                    {
                        CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中草药", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    GatherThisTermLeechdom(GatherData, "中草药");
                    foreach (DataRow dr in drcchengyao)
                    {
                        CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中成药", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    GatherThisTermLeechdom(GatherData, "中成药");
                    foreach (DataRow dr in drcyicai)
                    {
                        CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    GatherThisTermLeechdom(GatherData, "医材");
                }
                else
                {
                    // Ungrouped mode signs and sums all merged rows of a class in one call, and
                    // adds a single '本期结余' row with dosage '全部'.
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drc);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "西药", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drcCao);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中草药", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drcchengyao);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中成药", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drcyicai);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                }

                // Grouped results are returned as they stand, keeping one row per class, gather
                // class and dosage type.
                if (IsGroupByDosagetype == "1")
                {
                    return GatherData;
                }

                // Ungrouped results are collapsed to one row per drug class and gather class. The
                // collapsed set also has AcceptChanges applied.
                return GatherSameGtherClassLeechdom(GatherData);
            }
            catch (Exception e)
            {
                // Every failure, including the '药品类别错误！' check in AddDS, reaches the caller as
                // LogonException. The empty finally block has no effect.
                throw new LogonException(e.Message, e);
            }
            finally
            {
            }
        }

        public DataSet GetDetailDataFull(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID, DateTime OperatTime, bool MaterialFlag)
        {
            // Material-only counterpart of GetDetailData. Out-storage is split into three kinds,
            // AddDSFull keeps only '医材' rows, and only the '医材' closing balance is computed, using
            // CalThisTermRemainFull so that the three out-storage labels are subtracted.
            try
            {
                const string term = "本期结余";
                InOutStoreroomGatherData GatherData = new InOutStoreroomGatherData();
                InStoreRoomRules InRules = new InStoreRoomRules();//入库规则
                DataSet ds = InRules.GetInStoreRoomDataGather(OfficeID, StartTime, EndTime, 1, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "初始入库");
                ds = InRules.GetInStoreRoomDataGather(OfficeID, StartTime, EndTime, 2, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "正式入库");
                ds = InRules.GetInStoreRoomDataGather(OfficeID, StartTime, EndTime, 3, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "挂账入库");


                OutStoreRoomRules OutRules = new OutStoreRoomRules();//出库规则
                // Out-storage kinds 1, 2 and 3 are labelled '领用出库', '外售出库' and '捐赠出库'. Only
                // CalThisTermRemainFull knows these labels; CalThisTermRemain would skip them.
                ds = OutRules.GetOutStoreRoomDataGatherFull(OfficeID, StartTime, EndTime, 1, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "领用出库");

                ds = OutRules.GetOutStoreRoomDataGatherFull(OfficeID, StartTime, EndTime, 2, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "外售出库");

                ds = OutRules.GetOutStoreRoomDataGatherFull(OfficeID, StartTime, EndTime, 3, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "捐赠出库");


                ListDiscardRules disRules = new ListDiscardRules();//报损规则
                ds = disRules.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报损", MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报损");
                ds = disRules.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报增", MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报增");

                WithDrawLeechdomRules WithdrawRules = new WithDrawLeechdomRules();//退库规则
                ds = WithdrawRules.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, false, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "购入退货");
                ds = WithdrawRules.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, true, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "出库退货");

                MoveRules MoveRules = new MoveRules();//调拨规则
                ds = MoveRules.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, true, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调入");
                ds = MoveRules.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, false, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调出");

                AdjustStorageRules astorageRules = new AdjustStorageRules();//库存调整规则
                ds = astorageRules.GetAdjustStorageStoreRoomDataGather(OfficeID, StartTime, EndTime, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "库存调整");

                AdjustPriceRules adjpriceRules = new AdjustPriceRules();//价格调整规则
                ds = adjpriceRules.GetAdjustPriceRoomDataGather(OfficeID, StartTime, EndTime, MaterialFlag);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调价");

                ds = GetLastBalance(OfficeID);
                AddDSFull(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "上期结余");

                decimal dcBUYPRICE = 0, dcWHOLESALEPRICE = 0, dcRETAILPRICE = 0;

                // Only '医材' rows exist in GatherData at this point, because AddDSFull drops every
                // other class. That makes '医材' the only class worth merging.
                DataRow[] drc = GathSameDosagetypeLeechdom(GatherData, "医材");

                string IsGroupByDosagetype = new SystemConfigRules().FindValueByTypeAndContext("药房系统", "药房出入库汇总表是否按照剂型分组统计");
                if (IsGroupByDosagetype == "1")
                {
                    foreach (DataRow dr in drc)
                    {
                        // Must stay CalThisTermRemainFull. The plain version has no case for the
                        // three split out-storage labels and would leave them out of the balance.
                        CalThisTermRemainFull(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    GatherThisTermLeechdom(GatherData, "医材");
                }
                else
                {
                    CalThisTermRemainFull(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drc);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                }

                if (IsGroupByDosagetype == "1")
                {
                    return GatherData;
                }
                // As in GetDetailData, the ungrouped result is collapsed per drug class and gather
                // class.
                return GatherSameGtherClassLeechdom(GatherData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
            }
        }



        /// <summary>
        /// 取得各种单据的明细数据，按照不同的药品类别进行统计。
        /// </summary>
        /// <param name="OfficeID">药库ID</param>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">截至日期</param>
        /// <param name="OperatorID">操作员</param>
        /// <param name="OperatTime">操作时间</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailDataInfo(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID, DateTime OperatTime)
        {
            // Storeroom counterpart of GetDetailData. It uses DAOs on one shared connection
            // instead of rules classes, and fetches each in-storage mode listed in the
            // InStorageMode table instead of fixed types 1 to 3. It passes false as the material
            // flag throughout, and branches on the '药库系统' setting.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                const string term = "本期结余";
                InOutStoreroomGatherData GatherData = new InOutStoreroomGatherData();
                InStorageModeDAO ISMdao = new InStorageModeDAO(da);
                // Each in-storage mode's text becomes the gather-class label. Only modes whose
                // text equals one of CalThisTermRemain's case labels count toward the closing
                // balance; the switch skips any other mode.
                DataSet ds = ISMdao.FindAll();
                // The loop enumerates the mode rows of the DataSet held when it started.
                // Reassigning ds inside the body replaces only the variable, so the iteration
                // still walks the mode list.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    InStoreRoomDAO InDao = new InStoreRoomDAO(da);
                    ds = InDao.GetInStoreRoomDataGather(OfficeID, StartTime, EndTime, dr["INSTORAGEMODE"].ToString(), false);
                    AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, dr["INSTORAGEMODE"].ToString());
                }

                OutStoreRoomDAO OutDao = new OutStoreRoomDAO(da);
                // The trailing false is the material flag, matching the other DAO calls in this
                // method.
                ds = OutDao.GetOutStoreRoomDataGather(OfficeID, StartTime, EndTime, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "出库");

                ListDiscardDAO disDao = new ListDiscardDAO(da);
                ds = disDao.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报损", false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报损");
                ds = disDao.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报增", false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报增");

                WithDrawLeechdomDAO WithdrawDao = new WithDrawLeechdomDAO(da);
                ds = WithdrawDao.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, false, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "购入退货");
                ds = WithdrawDao.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, true, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "出库退货");

                MoveDAO moveDao = new MoveDAO(da);
                ds = moveDao.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, true, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调入");
                ds = moveDao.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, false, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调出");

                AdjustStorageDAO storageDao = new AdjustStorageDAO(da);//库存调整规则
                ds = storageDao.GetAdjustStorageStoreRoomDataGather(OfficeID, StartTime, EndTime, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "库存调整");

                AdjustPriceDAO adjpriceDao = new AdjustPriceDAO(da);//价格调整规则
                ds = adjpriceDao.GetAdjustPriceRoomDataGather(OfficeID, StartTime, EndTime, false);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调价");

                // This calls this class's GetLastBalance, which opens a second connection of its
                // own instead of using da.
                ds = GetLastBalance(OfficeID);
                AddDS(ds, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "上期结余");

                decimal dcBUYPRICE = 0, dcWHOLESALEPRICE = 0, dcRETAILPRICE = 0;

                DataRow[] drc = GathSameDosagetypeLeechdom(GatherData, "西药");
                DataRow[] drcCao = GathSameDosagetypeLeechdom(GatherData, "中草药");
                DataRow[] drcchengyao = GathSameDosagetypeLeechdom(GatherData, "中成药");
                DataRow[] drcyicai = GathSameDosagetypeLeechdom(GatherData, "医材");
                
                // The setting is read through a DAO on the shared connection. AddDS and
                // GathSameDosagetypeLeechdom read the same key again through SystemConfigRules.
                string IsGroupByDosagetype = new SystemConfigDAO(da).FindValueByTypeAndContext("药库系统", "药库出入库汇总表是否按照剂型分组统计");
                if (IsGroupByDosagetype == "1")
                {
                    foreach (DataRow dr in drc)
                    {
                        CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "西药", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    GatherThisTermLeechdom(GatherData, "西药");
                    foreach (DataRow dr in drcCao)
                    {
                        CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中草药", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    GatherThisTermLeechdom(GatherData, "中草药");
                    foreach (DataRow dr in drcchengyao)
                    {
                        CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中成药", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    GatherThisTermLeechdom(GatherData, "中成药");
                    foreach (DataRow dr in drcyicai)
                    {
                        CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, new DataRow[] { dr });
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", term, dr["DOSAGETYPE"], dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    }
                    GatherThisTermLeechdom(GatherData, "医材");
                }
                else
                {
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drc);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "西药", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drcCao);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中草药", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drcchengyao);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中成药", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drcyicai);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                }
                
                if (IsGroupByDosagetype == "1")
                {
                    return GatherData;
                }
                
                return GatherSameGtherClassLeechdom(GatherData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 合并药的同一类别的药
        /// </summary>
        /// <param name="GatherData">InOutStoreroomGatherData</param>
        /// <param name="leechdomclass">药品类别</param>
        public void GatherThisTermLeechdom(InOutStoreroomGatherData GatherData, string leechdomclass)
        {
            // Merges a class's '本期结余' rows by dosage type, in place. The rows are selected sorted
            // by DOSAGETYPE, so merged rows are re-added in dosage order.
            DataRow[] rows = GatherData.Tables[0].Select("LEECHDOMCLASS='" + leechdomclass + "' AND GATHERCLASS='本期结余'", "DOSAGETYPE");
            // A single row needs no merge and is left in place. With zero rows the loop below does
            // nothing, so the table is also unchanged.
            if (rows.Length == 1)
            {
                return;
            }
            // The clone has the same columns and no rows. It accumulates one merged row per dosage
            // type before anything is written back.
            DataTable dt = GatherData.Tables[0].Clone();
            DataRow[] drc = null;
            foreach (DataRow dr in rows)
            {
                // For example, rows (dosage A, 10), (A, 5) and (B, 7) become (A, 15) and (B, 7).
                // Only the three amount columns are summed; the other columns are taken from the
                // first row imported for that dosage.
                drc = dt.Select("DOSAGETYPE='" + dr["DOSAGETYPE"].ToString() + "'");
                if (drc.Length == 0)
                {
                    dt.ImportRow(dr);
                }
                else
                {
                    drc[0].BeginEdit();
                    drc[0]["BUYPRICE"] = Convert.ToDecimal(drc[0]["BUYPRICE"]) + Convert.ToDecimal(dr["BUYPRICE"]);
                    drc[0]["RETAILPRICE"] = Convert.ToDecimal(drc[0]["RETAILPRICE"]) + Convert.ToDecimal(dr["RETAILPRICE"]);
                    drc[0]["WHOLESALEPRICE"] = Convert.ToDecimal(drc[0]["WHOLESALEPRICE"]) + Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                    drc[0].EndEdit();
                }
                // Removing rows while looping is possible because rows is an array returned by
                // Select, not the live row collection.
                GatherData.Tables[0].Rows.Remove(dr);
            }
            foreach (DataRow dr in dt.Rows)
            {
                // The merged rows are imported back into GatherData as new rows, replacing the
                // originals removed above.
                GatherData.Tables[0].ImportRow(dr);
            }
        }

        /// <summary>
        /// 合并同一种类和名称的药
        /// </summary>
        public DataSet GatherSameGtherClassLeechdom(InOutStoreroomGatherData GatherData)
        {
            // Builds a new gather set with one row per drug class and gather class, summing the
            // three amounts. Dosage distinctions are dropped; the first row met for each key keeps
            // its DOSAGETYPE. The input set is left unmodified.
            InOutStoreroomGatherData mGatherData = (InOutStoreroomGatherData)GatherData.Clone();
            DataRow[] drc = null;
            foreach (DataRow dr in GatherData.Tables[0].Rows)
            {
                // Key is drug class plus gather class. For example, two '西药'/'出库' rows of 30 and
                // 20 under different dosages become one row of 50.
                drc = mGatherData.Tables[0].Select("LEECHDOMCLASS='" + dr["LEECHDOMCLASS"].ToString() + "' AND GATHERCLASS='" + dr["GATHERCLASS"].ToString() + "'");
                if (drc.Length == 0)
                {
                    mGatherData.Tables[0].ImportRow(dr);
                }
                else
                {
                    drc[0].BeginEdit();
                    drc[0]["BUYPRICE"] = Convert.ToDecimal(drc[0]["BUYPRICE"]) + Convert.ToDecimal(dr["BUYPRICE"]);
                    drc[0]["RETAILPRICE"] = Convert.ToDecimal(drc[0]["RETAILPRICE"]) + Convert.ToDecimal(dr["RETAILPRICE"]);
                    drc[0]["WHOLESALEPRICE"] = Convert.ToDecimal(drc[0]["WHOLESALEPRICE"]) + Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                    drc[0].EndEdit();
                }
            }
            // AcceptChanges marks every row Unchanged, so the returned set reports no pending
            // additions.
            mGatherData.AcceptChanges();
            return mGatherData;
        }

        /// <summary>
        /// 按照类别和剂型进行统计
        /// </summary>
        public DataRow[] GathSameDosagetypeLeechdom(InOutStoreroomGatherData GatherData, string leechdomclass)
        {
            // Returns, for one drug class, its rows merged per gather class, or per gather class
            // and dosage when grouping is on. The rows live in a cloned set, so GatherData itself
            // is not changed.
            InOutStoreroomGatherData mGatherData = (InOutStoreroomGatherData)GatherData.Clone();

            // Rows are taken sorted by gather class. Because the clone only ever receives rows of
            // this class, the lookups below need no class filter.
            DataRow[] rows = GatherData.Tables[0].Select("LEECHDOMCLASS='" + leechdomclass + "'", "GATHERCLASS");
            DataRow[] drc = null;
            // The grouping choice here comes from the '药库系统' setting, whichever setting the caller
            // branched on.
            string IsGroupByDosagetype = new SystemConfigRules().FindValueByTypeAndContext("药库系统", "药库出入库汇总表是否按照剂型分组统计");
            foreach (DataRow dr in rows)
            {
                if (IsGroupByDosagetype == "1")
                {
                    // With grouping, '出库' rows of dosages A and B stay separate. Without it they
                    // are summed into one '出库' row, keeping the first row's dosage.
                    drc = mGatherData.Tables[0].Select("GATHERCLASS='" + dr["GATHERCLASS"].ToString() + "' AND DOSAGETYPE='" + dr["DOSAGETYPE"].ToString() + "'");
                }
                else
                {
                    drc = mGatherData.Tables[0].Select("GATHERCLASS='" + dr["GATHERCLASS"].ToString() + "'");
                }
                if (drc.Length == 0)
                {
                    mGatherData.Tables[0].ImportRow(dr);
                }
                else
                {
                    drc[0].BeginEdit();
                    drc[0]["BUYPRICE"] = Convert.ToDecimal(drc[0]["BUYPRICE"]) + Convert.ToDecimal(dr["BUYPRICE"]);
                    drc[0]["RETAILPRICE"] = Convert.ToDecimal(drc[0]["RETAILPRICE"]) + Convert.ToDecimal(dr["RETAILPRICE"]);
                    drc[0]["WHOLESALEPRICE"] = Convert.ToDecimal(drc[0]["WHOLESALEPRICE"]) + Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                    drc[0].EndEdit();
                }
            }
            // The result holds one row per gather class (and dosage). Callers pass it to
            // CalThisTermRemain whole, or one row at a time.
            return mGatherData.Tables[0].Select("LEECHDOMCLASS='" + leechdomclass + "'");
        }

        /// <summary>
        /// 计算本期结余
        /// </summary>
        /// <param name="BUYPRICE">购入金额</param>
        /// <param name="WHOLESALEPRICE">批发金额</param>
        /// <param name="RETAILPRICE">零售金额</param>
        /// <param name="drc">DataRow[]</param>
        private void CalThisTermRemain(out decimal BUYPRICE, out decimal WHOLESALEPRICE, out decimal RETAILPRICE, DataRow[] drc)
        {
            // Sums one signed amount per row for each of the three price columns. In-storage,
            // '报增', '出库退货', '调入', '库存调整', '调价' and '上期结余' add; '出库', '报损', '购入退货' and '调出'
            // subtract. For example, last balance 100, formal in-storage 40 and out-storage 30
            // give 110.
            BUYPRICE = 0;
            WHOLESALEPRICE = 0;
            RETAILPRICE = 0;
            foreach (DataRow dr in drc)
            {
                // The switch has no default, so rows with any other gather class, including '本期结余'
                // and the Full out-storage labels, contribute nothing. An empty array yields three
                // zeros.
                switch (dr["GATHERCLASS"].ToString())
                {
                    case "初始入库":
                        // Each amount is unboxed with a direct (decimal) cast. The column value
                        // must already be a decimal, and a DBNull value throws
                        // InvalidCastException.
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "正式入库":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "挂账入库":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "出库":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "报损":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "报增":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "购入退货":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "出库退货":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "调入":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "调出":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "库存调整":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "调价":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "上期结余":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                }
            }
        }

        /// <summary>
        /// 计算本期结余
        /// </summary>
        /// <param name="BUYPRICE">购入金额</param>
        /// <param name="WHOLESALEPRICE">批发金额</param>
        /// <param name="RETAILPRICE">零售金额</param>
        /// <param name="drc">DataRow[]</param>
        private void CalThisTermRemainFull(out decimal BUYPRICE, out decimal WHOLESALEPRICE, out decimal RETAILPRICE, DataRow[] drc)
        {
            // Same signing rules as CalThisTermRemain, except that out-storage appears as '领用出库',
            // '外售出库' and '捐赠出库', each subtracted. A plain '出库' row is ignored here.
            BUYPRICE = 0;
            WHOLESALEPRICE = 0;
            RETAILPRICE = 0;
            foreach (DataRow dr in drc)
            {
                // For example, '上期结余' 200, '领用出库' 50 and '外售出库' 20 give 130 in each of the three
                // price columns.
                switch (dr["GATHERCLASS"].ToString())
                {
                    case "初始入库":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "正式入库":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "挂账入库":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "领用出库":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "外售出库":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "捐赠出库":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break; 
                    case "报损":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "报增":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "购入退货":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "出库退货":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "调入":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "调出":
                        BUYPRICE = BUYPRICE - (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE - (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE - (decimal)dr["RETAILPRICE"];
                        break;
                    case "库存调整":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "调价":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                    case "上期结余":
                        BUYPRICE = BUYPRICE + (decimal)dr["BUYPRICE"];
                        WHOLESALEPRICE = WHOLESALEPRICE + (decimal)dr["WHOLESALEPRICE"];
                        RETAILPRICE = RETAILPRICE + (decimal)dr["RETAILPRICE"];
                        break;
                }
            }
        }

        public void AddDS(DataSet ds, ref InOutStoreroomGatherData GatherData, string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID, DateTime OperatTime, string GATHERCLASS)
        {
            // The setting is fetched anew on each call, and every GetDetailData variant calls this
            // once per source set.
            string IsGroupByDosagetype = new SystemConfigRules().FindValueByTypeAndContext("药库系统", "药库出入库汇总表是否按照剂型分组统计");
            // This stays empty when grouping is on, so zero padding rows carry an empty dosage.
            // GetPrintDataTable's DOSAGETYPE<>'' filter relies on this to hide them when a class
            // has real dosage rows.
            string DosageType = "";

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string Leechdomclass = dr["LEECHDOMCLASS"].ToString();
                // Exactly four drug classes are accepted. Any other LEECHDOMCLASS value aborts the
                // whole summary with '药品类别错误！'.
                switch (Leechdomclass)
                {
                    case "西药":
                    case "中草药":
                    case "中成药":
                    case "医材":
                        break;
                    default:
                        throw new Exception("药品类别错误！");
                }
                // The source columns '购入价', '批发价' and '零售价' are copied into BUYPRICE,
                // WHOLESALEPRICE and RETAILPRICE. The dosage type is kept only when grouping is
                // on.
                if (IsGroupByDosagetype == "1")
                {
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, Leechdomclass, GATHERCLASS, dr["DOSAGETYPE"], dr["购入价"], dr["批发价"], dr["零售价"], OperatorID, OperatTime);
                }
                else
                {
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, Leechdomclass, GATHERCLASS, "全部", dr["购入价"], dr["批发价"], dr["零售价"], OperatorID, OperatTime);
                }
            }

            // Padding runs for every gather class, and for '上期结余' only when that set is empty.
            // Every class then has at least one row per gather class for the later per-class
            // merges.
            if (ds.Tables[0].Rows.Count == 0 || GATHERCLASS != "上期结余")//如果当前不是上期结余，则添加类别为药的全部药类
            {
                if (IsGroupByDosagetype != "1")
                {
                    DosageType = "全部";
                }

                // An empty source adds four zero rows. For example, no discards in the period
                // still yields '报损' rows of 0 for '西药', '中草药', '中成药' and '医材'.
                if (ds.Tables[0].Rows.Count == 0)//添加零值
                {
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "西药", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中草药", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中成药", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                }
                else
                {
                    // For a non-empty source, only classes with no rows get a zero row. If only
                    // '西药' moved, '中草药', '中成药' and '医材' get zeros.
                    if (ds.Tables[0].Select("LEECHDOMCLASS='西药'").Length == 0)
                    {
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "西药", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                    }
                    if (ds.Tables[0].Select("LEECHDOMCLASS='中草药'").Length == 0)
                    {
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中草药", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                    }
                    if (ds.Tables[0].Select("LEECHDOMCLASS='中成药'").Length == 0)
                    {
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "中成药", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                    }
                    if (ds.Tables[0].Select("LEECHDOMCLASS='医材'").Length == 0)
                    {
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                    }
                }
            }
        }

        public void AddDSFull(DataSet ds, ref InOutStoreroomGatherData GatherData, string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID, DateTime OperatTime, string GATHERCLASS)
        {
            // Material-only variant of AddDS. It has no class check: rows of classes other than
            // '医材' are silently skipped, and padding covers '医材' alone.
            string IsGroupByDosagetype = new SystemConfigRules().FindValueByTypeAndContext("药库系统", "药库出入库汇总表是否按照剂型分组统计");
            string DosageType = "";

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string Leechdomclass = dr["LEECHDOMCLASS"].ToString();
                // Only '医材' rows are copied; the rest of the source set is ignored.
                if (Leechdomclass == "医材")
                {
                    if (IsGroupByDosagetype == "1")
                    {
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, Leechdomclass, GATHERCLASS, dr["DOSAGETYPE"], dr["购入价"], dr["批发价"], dr["零售价"], OperatorID, OperatTime);
                    }
                    else
                    {
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, Leechdomclass, GATHERCLASS, "全部", dr["购入价"], dr["批发价"], dr["零售价"], OperatorID, OperatTime);
                    }
                }

            }

            // The padding check tests the whole source set. A source holding only non-'医材' rows
            // still gets a zero '医材' row, because the Select on '医材' finds nothing.
            if (ds.Tables[0].Rows.Count == 0 || GATHERCLASS != "上期结余")//如果当前不是上期结余，则添加类别为药的全部药类
            {
                if (IsGroupByDosagetype != "1")
                {
                    DosageType = "全部";
                }

                if (ds.Tables[0].Rows.Count == 0)//添加零值
                {
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                }
                else
                {
                    if (ds.Tables[0].Select("LEECHDOMCLASS='医材'").Length == 0)
                    {
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, "医材", GATHERCLASS, DosageType, 0, 0, 0, OperatorID, OperatTime);
                    }
                }
            }
        }

        public void AddRow(ref InOutStoreroomGatherData GatherData, object OfficeID, object StartTime, object EndTime, object LEECHDOMCLASS, object GATHERCLASS, object DOSAGETYPE, object BUYPRICE, object WHOLESALEPRICE, object RETAILPRICE, object OperatorID, object OperatTime)
        {
            // Appends a row to the first table of GatherData. The caller's values are assigned as
            // given, so the column types decide whether they are accepted or converted.
            DataRow dr = GatherData.Tables[0].NewRow();
            dr["OFFICEID"] = OfficeID;
            dr["STARTTIME"] = StartTime;
            dr["ENDTIME"] = EndTime;
            dr["LEECHDOMCLASS"] = LEECHDOMCLASS;
            dr["GATHERCLASS"] = GATHERCLASS;
            dr["BUYPRICE"] = BUYPRICE;
            dr["WHOLESALEPRICE"] = WHOLESALEPRICE;
            dr["RETAILPRICE"] = RETAILPRICE;
            dr["OPERATORID"] = OperatorID;
            dr["OPERATTIME"] = OperatTime;
            // The row is added in the Added state. It stays that way unless
            // GatherSameGtherClassLeechdom later accepts the changes.
            dr["DOSAGETYPE"] = DOSAGETYPE;
            GatherData.Tables[0].Rows.Add(dr);
        }

        /// <summary>
        /// 仅提供给报表，客户端汇总调用
        /// </summary>
        /// <param name="ds">要处理的数据集</param>
        /// <param name="MaterialFlag">是否只是医材级别的药</param>
        /// <param name="PrintType">药房，还是药库</param>
        /// <returns>处理过的数据集</returns>
        public DataTable GetPrintDataTable(DataSet ds, bool MaterialFlag, string PrintType)
        {
            try
            {
                // An empty input is rejected at once. Note that the catch below turns this into a
                // '构建PrintTable错误:' message.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("GetPrintDataTable 读入数据错误!");
                }

                // The print table gets one column triple per gather class listed by the DAO. It is
                // built before any rows are read.
                DataTable dt = this.BuildPrintTable();//报表主数据集

                DataSet dsLeechdomclass = new DataSet();//所有类型数据集
                string SearchLeechdomCheckType = string.Empty;//查询条件
                string fieldName = string.Empty;//列名

                string IsGroupByDosagetype = "";
                // The dosage-grouping setting is chosen by print type. Any other PrintType leaves
                // the flag empty, which acts as ungrouped.
                if (PrintType == "药房")
                {
                    IsGroupByDosagetype = new SystemConfigRules().FindValueByTypeAndContext("药房系统", "药房出入库汇总表是否按照剂型分组统计");
                }
                else if (PrintType == "药库")
                {
                    IsGroupByDosagetype = new SystemConfigRules().FindValueByTypeAndContext("药库系统", "药库出入库汇总表是否按照剂型分组统计");
                }

                // In material mode the categories are the distinct LEECHDOMCLASS values found in
                // the input, stored under a LEECHDOMPURPOSE column. Otherwise they are every class
                // from LeechdomClassRules.
                if (MaterialFlag)
                {
                    fieldName = "LEECHDOMPURPOSE";
                    DataRow drClassLeechdompurPose = null;
                    DataRow[] drArr = null;
                    dsLeechdomclass.Tables.Add();
                    dsLeechdomclass.Tables[0].Columns.Add("LEECHDOMPURPOSE", typeof(string));
                    foreach (DataRow drLeechdomclass in ds.Tables[0].Rows)
                    {
                        // Each class value is added once. For example, input classes X, X and Y
                        // give category rows X and Y, in first-seen order.
                        drArr = dsLeechdomclass.Tables[0].Select("LEECHDOMPURPOSE = '" + drLeechdomclass["LEECHDOMCLASS"].ToString() + "'");
                        if (0 == drArr.Length)
                        {
                            drClassLeechdompurPose = dsLeechdomclass.Tables[0].NewRow();
                            drClassLeechdompurPose["LEECHDOMPURPOSE"] = drLeechdomclass["LEECHDOMCLASS"].ToString();
                            dsLeechdomclass.Tables[0].Rows.Add(drClassLeechdompurPose);
                        }
                    }
                }
                else
                {
                    fieldName = "LEECHDOMCLASS";
                    // Every configured class becomes a category, including classes that have no
                    // rows in the input.
                    dsLeechdomclass = new LeechdomClassRules().FindAll();
                }

                foreach (DataRow dr in dsLeechdomclass.Tables[0].Rows)
                {
                    if (MaterialFlag)
                    {
                        SearchLeechdomCheckType = "LEECHDOMCLASS = '" + dr["LEECHDOMPURPOSE"].ToString() + "'";
                    }
                    else
                    {
                        SearchLeechdomCheckType = "LEECHDOMCLASS = '" + dr["LEECHDOMCLASS"].ToString() + "'";
                    }

                    // The class's rows are taken sorted by gather class; the print row's columns
                    // are filled in that order.
                    DataRow[] drArr = ds.Tables[0].Select(SearchLeechdomCheckType, "GATHERCLASS");

                    if (IsGroupByDosagetype == "1")
                    {
                        // The cloned set only records which dosage types have already produced a
                        // print row, so each dosage gets exactly one.
                        DataSet tempDataset = ds.Clone();  
                        DataRow[] TempDrc = null;
                        DataRow[] Tempds = null;
                        foreach (DataRow drT in drArr)
                        {
                            TempDrc = tempDataset.Tables[0].Select("DOSAGETYPE='" + drT["DOSAGETYPE"].ToString() + "'");
                            if (TempDrc.Length == 0)
                            {
                                tempDataset.Tables[0].ImportRow(drT);
                                // All rows of the class with this dosage go to AddRowData together
                                // and fill one print row.
                                Tempds = ds.Tables[0].Select(SearchLeechdomCheckType + " AND DOSAGETYPE='" + drT["DOSAGETYPE"].ToString() + "'");
                                this.AddRowData(dt, Tempds, dr[fieldName].ToString(), IsGroupByDosagetype);
                            }
                        }
                    }
                    else
                    {
                        // AddRowData reads drc[0], so a category with no rows in the input raises
                        // an exception here. The catch below rewraps it.
                        this.AddRowData(dt, drArr, dr[fieldName].ToString(), IsGroupByDosagetype);
                    }
                }

                // For each of the four classes, rows with a non-empty dosage are kept if any
                // exist; otherwise all of its rows are kept. Rows of any other class are dropped
                // by the filter.
                if (IsGroupByDosagetype=="1"&&!MaterialFlag)//按照剂型统计并且不是在医材统计
                {
                    string filter = "";
                    // For example, if '西药' has rows with dosage A and with an empty dosage, only A
                    // is shown. If it has only empty-dosage rows, those are shown.
                    if (dt.Select("LEECHDOMCLASS='西药' AND DOSAGETYPE<>''").Length == 0)
                    {
                        filter = "LEECHDOMCLASS='西药'";
                    }
                    else
                    {
                        filter = " DOSAGETYPE<>'' AND LEECHDOMCLASS='西药'";
                    }
                    if (dt.Select("LEECHDOMCLASS='中草药' AND DOSAGETYPE<>''").Length == 0)
                    {
                        // The first two parts are parenthesised and the later ones are appended
                        // with OR. AND binds tighter than OR, so each class's condition still
                        // applies only to its own class.
                        filter = "(" + filter + ") OR (LEECHDOMCLASS='中草药')";
                    }
                    else
                    {
                        filter = "("+filter+") OR (DOSAGETYPE<>'' AND LEECHDOMCLASS='中草药')";
                    }
                    if (dt.Select("LEECHDOMCLASS='中成药' AND DOSAGETYPE<>''").Length == 0)
                    {
                        filter += " OR (LEECHDOMCLASS='中成药')";
                    }
                    else
                    {
                        filter += " OR (DOSAGETYPE<>'' AND LEECHDOMCLASS='中成药')";
                    }
                    if (dt.Select("LEECHDOMCLASS='医材' AND DOSAGETYPE<>''").Length == 0)
                    {
                        filter += " OR (LEECHDOMCLASS='医材')";
                    }
                    else
                    {
                        filter += " OR (DOSAGETYPE<>'' AND LEECHDOMCLASS='医材')";
                    }

                    DataView DefaultDataView;
                    DefaultDataView = dt.DefaultView;
                    // The filter and sort are applied through the table's DefaultView. ToTable
                    // then returns a new table containing only the visible rows.
                    DefaultDataView.RowFilter = filter;
                    DefaultDataView.Sort = "LEECHDOMCLASS";
                    return DefaultDataView.ToTable();
                }
                else
                {
                    // Ungrouped and material outputs keep every built row, only sorted by class.
                    DataView DefaultDataView;
                    DefaultDataView = dt.DefaultView;
                    DefaultDataView.Sort = "LEECHDOMCLASS";
                    return DefaultDataView.ToTable();
                }
                
                

            }
            catch (Exception e)
            {
                // The caller gets a plain Exception whose message is '构建PrintTable错误:' followed by
                // the original message. The original exception is not attached as the inner
                // exception.
                throw new Exception("构建PrintTable错误:" + e.Message);
            }
        }

        /// <summary>
        /// 仅提供给报表打印汇总
        /// </summary>
        /// <param name="drc">要添加到PrintTable数据集</param>
        /// <param name="leechdomType">药品类别</param>
        /// <param name="isGroupByDosagetype">是否分组剂型统计</param>
        public void AddRowData(DataTable dt, DataRow[] drc, string leechdomType, string isGroupByDosagetype)
        {
            // Builds one print row from a set of gather rows sharing a class and, when grouped, a
            // dosage type. Header fields come from drc[0], so drc must hold at least one row.
            DataRow drT = dt.NewRow();
            drT["OfficeID"] = drc[0]["OfficeID"];
            drT["StartTime"] = drc[0]["StartTime"];
            drT["EndTime"] = drc[0]["EndTime"];
            drT["LEECHDOMCLASS"] = leechdomType;
            drT["OPERATORID"] = drc[0]["OPERATORID"];
            drT["OPERATTIME"] = drc[0]["OPERATTIME"];
            // With grouping, every row in drc has the same dosage type. Ungrouped, the first row's
            // dosage is used, which AddDS sets to '全部' in that mode.
            drT["DOSAGETYPE"] = drc[0]["DOSAGETYPE"];

            DataSet dsGetherClassName = null;
            // In grouped mode the list of all gather classes is loaded, on a connection of its own
            // for each print row.
            if (isGroupByDosagetype == "1")
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                da.Open();
                try
                {
                    InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                    dsGetherClassName = dao.GetPrintColumnName();
                    DataRow[] DrGather;
                    foreach (DataRow dr in drc)
                    {
                        // Gather classes present in drc are removed from the list. The classes
                        // left are those with no data for this dosage.
                        DrGather = dsGetherClassName.Tables[0].Select("GATHERCLASS='" + dr["GATHERCLASS"].ToString() + "'");
                        if (DrGather.Length != 0)
                            dsGetherClassName.Tables[0].Rows.Remove(DrGather[0]);
                    }
                }
                catch (Exception e)
                {
                    throw new LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }

            foreach (DataRow dr in drc)
            {
                // Columns are named gather class plus price kind, for example '出库BUYPRICE'. A
                // gather class with no such column throws. If two rows share a gather class, the
                // later row's amounts replace the earlier ones instead of being added.
                drT[dr["GATHERCLASS"].ToString() + "BUYPRICE"] = dr["BUYPRICE"];
                drT[dr["GATHERCLASS"].ToString() + "WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                drT[dr["GATHERCLASS"].ToString() + "RETAILPRICE"] = dr["RETAILPRICE"];

                if (isGroupByDosagetype == "1")
                {
                    //全部统计的话某种剂型下就没有空的产品大类
                    foreach (DataRow Tempdr in dsGetherClassName.Tables[0].Rows)
                    {
                        // Grouped rows get 0 instead of DBNull for every absent gather class. This
                        // is repeated for each row in drc with the same result; ungrouped rows
                        // leave absent classes as DBNull.
                        if (dt.Columns.Contains(Tempdr["GATHERCLASS"].ToString() + "BUYPRICE"))
                        {
                            drT[Tempdr["GATHERCLASS"].ToString() + "BUYPRICE"] = 0;
                            drT[Tempdr["GATHERCLASS"].ToString() + "WHOLESALEPRICE"] = 0;
                            drT[Tempdr["GATHERCLASS"].ToString() + "RETAILPRICE"] = 0;
                        }
                    }
                }
            }
            // The row joins the table only after all its columns are set.
            dt.Rows.Add(drT);
        }


        /// <summary>
        /// 建立打印需要的表头数据集，
        /// </summary>
        /// <returns>建立的结构根据 数据库中的药品分类类型数据集来定义 </returns>
        private DataTable BuildPrintTable()
        {
            // The table layout is OfficeID, StartTime, EndTime and LEECHDOMCLASS, then three
            // decimal columns per gather class from the DAO, then OPERATORID, OPERATTIME and
            // DOSAGETYPE.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DataTable dt = new DataTable();
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                DataSet ds = dao.GetPrintColumnName();
                // Without any gather class there would be no amount columns, so this is treated as
                // an error. It reaches the caller as LogonException.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("创建表结构错误！");
                }
                DataColumn dc = new DataColumn("OfficeID", System.Type.GetType("System.String"));
                dt.Columns.Add(dc);
                DataColumn dc1 = new DataColumn("StartTime", System.Type.GetType("System.DateTime"));
                dt.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("EndTime", System.Type.GetType("System.DateTime"));
                dt.Columns.Add(dc2);
                DataColumn dc3 = new DataColumn("LEECHDOMCLASS", System.Type.GetType("System.String"));
                dt.Columns.Add(dc3);

                // For example, gather classes '出库' and '调入' yield '出库BUYPRICE',
                // '出库WHOLESALEPRICE', '出库RETAILPRICE' and the same three for '调入'. A repeated
                // gather class would make Columns.Add throw.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DataColumn dc4BUYPRICE = new DataColumn(dr["GATHERCLASS"].ToString() + "BUYPRICE", System.Type.GetType("System.Decimal"));
                    dt.Columns.Add(dc4BUYPRICE);
                    DataColumn dc4WHOLESALEPRICE = new DataColumn(dr["GATHERCLASS"].ToString() + "WHOLESALEPRICE", System.Type.GetType("System.Decimal"));
                    dt.Columns.Add(dc4WHOLESALEPRICE);
                    DataColumn dc4RETAILPRICE = new DataColumn(dr["GATHERCLASS"].ToString() + "RETAILPRICE", System.Type.GetType("System.Decimal"));
                    dt.Columns.Add(dc4RETAILPRICE);
                }
                // These columns come after the amount columns, so their position depends on how
                // many gather classes exist.
                DataColumn dc5 = new DataColumn("OPERATORID", System.Type.GetType("System.String"));
                dt.Columns.Add(dc5);
                DataColumn dc6 = new DataColumn("OPERATTIME", System.Type.GetType("System.DateTime"));
                dt.Columns.Add(dc6);
                DataColumn dc7 = new DataColumn("DOSAGETYPE", System.Type.GetType("System.String"));
                dt.Columns.Add(dc7);
                
                return dt;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }


        /// <summary>
        /// 取得要打印的数据集(一级药库或药房)
        /// </summary>
        /// <param name="StoreRoomID">药库或药房编码</param>
        /// <param name="EndTime">截至时间</param>
        /// <param name="MaterialFlag">药品标志</param>
        /// <returns>要打印的数据集</returns>
        public DataSet GetPrintDataTable(string StoreRoomID, DateTime EndTime, bool MaterialFlag)
        {
            // Returns stored print data for a storeroom up to the end time, exactly as the DAO
            // produces it. The flag is passed through unchanged.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.GetPrintDataTable(StoreRoomID, EndTime, MaterialFlag);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 按照药库编码，结束时间删除记录
        /// </summary>
        /// <param name="StoreRoomID">药库编码</param>
        /// <param name="EndTime">截取时间</param>
        /// <returns>影响记录数</returns>
        public int deleteEntity(string StoreRoomID, DateTime EndTime)
        {
            // Deletes by storeroom and end time without a transaction. The DAO's count of affected
            // records is returned.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.deleteEntity(StoreRoomID, EndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        public DataSet GeMaterailtDetailDataInfo(string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID, DateTime OperatTime)
        {
            // Material summary keyed by material purposes instead of the four fixed drug classes.
            // Sources are read with the material flag set, on one shared connection; the last
            // balance is read on a connection of its own. One '本期结余' row with dosage '全部' is
            // appended per purpose.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                const string term = "本期结余";
                InOutStoreroomGatherData GatherData = new InOutStoreroomGatherData();
                DataSet LeechdomUseData = new DataSet();
                // The purpose list fixes which classes get zero padding and a closing balance row.
                LeechdomUseData = new LeechdomPurposeRules().FindMaterialAll();
                OfficeDAO officeDao = new OfficeDAO(da);//获取部门类型
                // The office type chooses the in-storage source. Rows[0] requires the office to
                // exist, and a missing office throws inside the try.
                DataSet dsOffice = officeDao.FindByPrimaryKey(OfficeID);
                DataSet ds;
                //二级库通过出库流水账获取出库数据
                if (dsOffice.Tables[0].Rows[0]["OFFICETYPE"].ToString() == "二级库")
                {
                    // For '二级库' offices, the out-storage ledger set is booked entirely as '正式入库',
                    // which CalThisTermRemain adds to the balance.
                    OutStoreRoomDAO OutDao = new OutStoreRoomDAO(da);
                    ds = OutDao.GetInOutTwoStorageGather(OfficeID, StartTime, EndTime);
                    AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "正式入库");
                }
                else
                {
                    //查询入库方式
                    InStorageModeDAO ISMDao = new InStorageModeDAO(da);
                    // Other offices fetch each configured in-storage mode, labelled with the mode
                    // text. Only modes equal to a CalThisTermRemain case label affect the balance.
                    DataSet dsIn = ISMDao.FindAll();
                    //根据入库方式查询相应数据
                    foreach (DataRow dr in dsIn.Tables[0].Rows)
                    {
                        InStoreRoomDAO InDao = new InStoreRoomDAO(da);
                        ds = InDao.GetInStoreRoomDataGather(OfficeID, StartTime, EndTime, dr["INSTORAGEMODE"].ToString(), true);
                        AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, dr["INSTORAGEMODE"].ToString());
                    }
                }

                OutStoreRoomDAO OutDao1 = new OutStoreRoomDAO(da);
                // The true flag limits the out-storage read to material data, as in the calls that
                // follow.
                ds = OutDao1.GetOutStoreRoomDataGather(OfficeID, StartTime, EndTime, true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "出库");

                ListDiscardDAO disDao = new ListDiscardDAO(da);
                ds = disDao.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报损", true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报损");
                ds = disDao.GetDiscardStoreRoomDataGather(OfficeID, StartTime, EndTime, "报增", true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "报增");

                WithDrawLeechdomDAO WithdrawDao = new WithDrawLeechdomDAO(da);
                ds = WithdrawDao.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, false, true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "购入退货");
                ds = WithdrawDao.GetWithDrawStoreRoomDataGather(OfficeID, StartTime, EndTime, true, true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "出库退货");

                MoveDAO moveDao = new MoveDAO(da);
                ds = moveDao.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, true, true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调入");
                ds = moveDao.GetMoveStoreRoomDataGather(OfficeID, StartTime, EndTime, false, true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调出");

                AdjustStorageDAO storageDao = new AdjustStorageDAO(da);
                ds = storageDao.GetAdjustStorageStoreRoomDataGather(OfficeID, StartTime, EndTime, true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "库存调整");

                AdjustPriceDAO adjpriceDao = new AdjustPriceDAO(da);
                ds = adjpriceDao.GetAdjustPriceRoomDataGather(OfficeID, StartTime, EndTime, true);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "调价");

                // When this set is non-empty, AddMaterialDS adds no zero rows for purposes missing
                // from it.
                ds = GetLastBalance(OfficeID);
                AddMaterialDS(ds, LeechdomUseData, ref GatherData, OfficeID, StartTime, EndTime, OperatorID, OperatTime, "上期结余");

                decimal dcBUYPRICE = 0, dcWHOLESALEPRICE = 0, dcRETAILPRICE = 0;

                DataRow[] drc = null;
                // For each purpose, its rows are signed and summed. For example, '上期结余' 80, '调入'
                // 20 and '调出' 10 give a '本期结余' of 90.
                foreach (DataRow dr in LeechdomUseData.Tables[0].Rows)
                {
                    drc = GatherData.Tables[0].Select("LEECHDOMCLASS= '" + dr["LEECHDOMPURPOSE"].ToString() + "'");
                    CalThisTermRemain(out dcBUYPRICE, out dcWHOLESALEPRICE, out dcRETAILPRICE, drc);
                    AddRow(ref GatherData, OfficeID, StartTime, EndTime, dr["LEECHDOMPURPOSE"].ToString(), term, "全部", dcBUYPRICE, dcWHOLESALEPRICE, dcRETAILPRICE, OperatorID, OperatTime);
                }

                // The set is returned without merging, so a purpose can hold several rows for the
                // same gather class.
                return GatherData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        public void AddMaterialDS(DataSet ds, DataSet LeechdomUseData, ref InOutStoreroomGatherData GatherData, string OfficeID, DateTime StartTime, DateTime EndTime, string OperatorID, DateTime OperatTime, string GATHERCLASS)
        {
            // Every source row is copied with dosage '全部', whatever its class; the class is not
            // checked against the purpose list.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                AddRow(ref GatherData, OfficeID, StartTime, EndTime, dr["LEECHDOMCLASS"].ToString(), GATHERCLASS, "全部", dr["购入价"], dr["批发价"], dr["零售价"], OperatorID, OperatTime);
            }

            // Purposes absent from the source get zero rows, except for a non-empty '上期结余' set.
            // For example, purposes P and Q with source rows only for P add one zero row for Q.
            if (ds.Tables[0].Rows.Count == 0 || GATHERCLASS != "上期结余")//如果当前不是上期结余，则添加类别为药的全部药类
            {
                foreach (DataRow dr in LeechdomUseData.Tables[0].Rows)
                {
                    if (ds.Tables[0].Select("LEECHDOMCLASS = '" + dr["LEECHDOMPURPOSE"].ToString() + "'").Length == 0)
                    {
                        AddRow(ref GatherData, OfficeID, StartTime, EndTime, dr["LEECHDOMPURPOSE"].ToString(), GATHERCLASS, "全部", 0, 0, 0, OperatorID, OperatTime);
                    }
                }
            }
        }

        /// <summary>
        /// 取得要打印的数据集(一级药库或药房)
        /// </summary>
        /// <param name="StoreRoomID">药库或药房编码</param>
        /// <param name="EndTime">截至时间</param>
        /// <returns>要打印的数据集</returns>
        public DataSet GetPrintDataTable(string StoreRoomID, DateTime EndTime)
        {
            // Two-argument overload: the DAO chooses the print data for the storeroom up to the
            // end time without a material flag.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.GetPrintDataTable(StoreRoomID, EndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

      /// <summary>
      /// 取得一级药库的要打印的数据集(医材等级)
      /// </summary>
      /// <param name="StoreRoomID">药库或药房编码</param>
      /// <param name="EndTime">截至时间</param>
      /// <returns>要打印的数据集</returns>
        public DataSet GetPrintDataTableinfor(string StoreRoomID, DateTime EndTime)
        {
            // Same as the three-argument GetPrintDataTable with the material flag fixed to true.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                InOutStoreroomGatherDAO dao = new InOutStoreroomGatherDAO(da);
                return dao.GetPrintDataTable(StoreRoomID, EndTime,true);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
    }
}
