/*
 * Runs the stock-unit outbound collect report by passing the time range, unit and office to
 * StockUnitOutboundCollectReportDAO on a fresh connection, closing it afterwards and rethrowing
 * any failure as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    public class StockUnitOutboundCollectReportRules
    {
        public DataSet GetStockUnitOutboundCollectReport(DateTime startTime, DateTime endTime,string unitID,string officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Open sits inside the try here, so a failed open is wrapped as well and Close
                // still runs.
                dataAccess.Open();
                StockUnitOutboundCollectReportDAO medStockUnitOutboundCollectReportDAO = new StockUnitOutboundCollectReportDAO(dataAccess);

                return medStockUnitOutboundCollectReportDAO.GetStockUnitOutboundCollectReport(startTime, endTime, unitID, officeID);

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
    }
}
