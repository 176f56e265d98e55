/*
 * Holds three report reads for a drug store's monthly statement. Each one opens its own
 * connection, passes its parameters unchanged to a StockUnitCollectReportDAO and returns the
 * DataSet that DAO produces. The two GetStockUnitCollectReport overloads differ only in whether
 * LeechdomClass is passed on, and GetReportNum reads the document count.
 */
using System;
//相关类的引用
using EntityDAO.His.ReportDesign;
using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement; 

namespace BusinessRules.His.ReportDesign
{
    /// <summary>
    /// 药库月结单取数
    /// </summary>
    public class StockUnitCollectReportRules
    {
        /// <summary>
        /// 获取药库月结单
        /// </summary>
        /// <param name="UnitID">月结单科室</param>
        /// <param name="StoreID">药库ID</param>
        /// <param name="StartTime">报表开始时间</param>
        /// <param name="EndTime">报表结束时间</param>
        /// <param name="LeechdomClass">药品类型（中药，西药，其他药）</param>
        /// <returns></returns>
        public System.Data.DataSet GetStockUnitCollectReport(string UnitID, string StoreID,
            string LeechdomClass, 
            DateTime StartTime, DateTime EndTime)
        {
            // Open is called inside the try, so a failure to open is also rethrown as
            // LogonException and Close still runs in finally. The DAO result is handed back only
            // after finally has closed the connection.
            IDataAccess dataAccess;
            dataAccess = DataAccessFactory.instance.CreateDataAccess(); //实例化DAL
            try
            {
                dataAccess.Open();//打开通道
                StockUnitCollectReportDAO stockUnitCollectReportService = new StockUnitCollectReportDAO(dataAccess);//实例化数据实体
                return stockUnitCollectReportService.GetStockUnitCollectReport(UnitID, StoreID, LeechdomClass, StartTime, EndTime);
            }
            catch (Exception ex)
            {
                // Only the message is copied to the new LogonException; the original exception is
                // kept as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close(); //关闭通道
            }
        }

        /// <summary>
        /// 获取药库月结单
        /// </summary>
        /// <param name="UnitID">月结单科室</param>
        /// <param name="StoreID">药库ID</param>
        /// <param name="StartTime">报表开始时间</param>
        /// <param name="EndTime">报表结束时间</param>
        /// <returns></returns>
        public System.Data.DataSet GetStockUnitCollectReport(string UnitID, string StoreID,
            DateTime StartTime, DateTime EndTime)
        {
            // Follows the same flow as the overload above, but passes no drug class to the DAO.
            IDataAccess dataAccess;
            dataAccess = DataAccessFactory.instance.CreateDataAccess(); //实例化DAL
            try
            {
                dataAccess.Open();//打开通道
                StockUnitCollectReportDAO stockUnitCollectReportService = new StockUnitCollectReportDAO(dataAccess);//实例化数据实体
                return stockUnitCollectReportService.GetStockUnitCollectReport(UnitID, StoreID,  StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close(); //关闭通道
            }
        }

        /// <summary>
        /// 获取单据总数
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">截止时间</param>
        /// <param name="storeroomID">药库ID</param>
        /// <param name="unitID">科室</param>
        /// <param name="LeechdomClass">药品类别（0,全部药剂；1，西药；2，中药）</param>
        /// <returns></returns>
        public System.Data.DataSet GetReportNum(DateTime startTime, DateTime endTime, string storeroomID, string unitID, string LeechdomClass)
        {
            // Follows the same open, delegate, wrap and close flow. The parameters are forwarded
            // in the DAO's order, which puts the times first, unlike the other two methods.
            IDataAccess dataAccess;
            dataAccess = DataAccessFactory.instance.CreateDataAccess(); //实例化DAL
            try
            {
                dataAccess.Open();//打开通道
                StockUnitCollectReportDAO stockUnitCollectReportService = new StockUnitCollectReportDAO(dataAccess);//实例化数据实体
                return stockUnitCollectReportService.GetReportNum( startTime, endTime,  storeroomID, unitID,  LeechdomClass);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close(); //关闭通道
            }
        }
    
    }
}
