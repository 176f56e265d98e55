/*
 * Serves stock usage summary report data to remote callers by delegating to
 * StockUnitCollectReportRules. The two GetStockUnitCollectReport overloads differ only by the
 * LeechdomClass filter, and GetReportNum returns a separate DataSet built from similar filters.
 * Each call makes its own rules object and rethrows any failure as LogonException around the
 * original exception.
 */
using System;
using System.Data;
using BusinessRules.His.ReportDesign;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ReportDesign
{
    /// <summary>
    /// 药剂科库存使用汇总表功能
    /// </summary>
    public class StockUnitCollectReportFacade : MarshalByRefObject
    {
        /// <summary>
        /// 获取药剂科库存使用返回结果
        /// </summary>
        /// <param name="UnitID">用药科室</param>
        /// <param name="StoreID">库存科室</param>
        /// <param name="LeechdomClass">药品类型</param>
        /// <param name="StartTime">统计开始时间</param>
        /// <param name="EndTime">统计截止时间</param>
        /// <returns>药剂科库存使用返回结果</returns>
        public DataSet GetStockUnitCollectReport(string UnitID, string StoreID, string LeechdomClass, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                StockUnitCollectReportRules rules = new StockUnitCollectReportRules();
                // The three leading parameters are all strings, so the overload is chosen by
                // argument count alone: five arguments reach this version and four reach the one
                // without LeechdomClass.
                return rules.GetStockUnitCollectReport(UnitID, StoreID, LeechdomClass, StartTime, EndTime);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

            /// <summary>
            /// 获取药剂科库存使用返回结果
            /// </summary>
            /// <param name="UnitID">用药科室</param>
            /// <param name="StoreID">库存科室</param>
            /// <param name="StartTime">统计开始时间</param>
            /// <param name="EndTime">统计截止时间</param>
            /// <returns>药剂科库存使用返回结果</returns>
        public DataSet GetStockUnitCollectReport(string UnitID, string StoreID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                StockUnitCollectReportRules rules = new StockUnitCollectReportRules();
                // Leaves out the class filter rather than passing an empty one; how the rules
                // layer treats the missing filter is decided there.
                return rules.GetStockUnitCollectReport(UnitID, StoreID, StartTime, EndTime);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
            /// <summary>
            /// 查询报表数量
            /// </summary>
            /// <param name="startTime">开始时间</param>
            /// <param name="endTime">结束时间</param>
            /// <param name="storeroomID">药房库房流水号</param>
            /// <param name="unitID">用药科室</param>
            /// <returns>报表数量</returns>
        public DataSet GetReportNum(DateTime startTime, DateTime endTime, string storeroomID, string unitID,string LeechdomClass)
        {
            try
            {
                StockUnitCollectReportRules rules = new StockUnitCollectReportRules();
                // Unlike the report overloads, the time range comes first here, with LeechdomClass
                // last; since storeroomID, unitID and LeechdomClass are all strings, swapping them
                // still compiles but sends the wrong filters.
                return rules.GetReportNum(startTime, endTime, storeroomID, unitID,LeechdomClass);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
    }
}
