/*
 * Gives report code three statistics queries and a count, each run through TopFirstPageStatistics
 * on its own IDataAccess, which is opened per call and closed in a finally block. The three report
 * methods pass the iTopType string into the DAO constructor and forward the date range. The count
 * method uses the constructor without it. Any exception from the DAO is rethrown as
 * LogonException, with the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.PatientCase.ReportObjects;


namespace BusinessRules.His.PatientCase.ReportObjects
{
    /// <summary>
    /// 病案返回统计
    /// </summary>
    public class Report_TopFirstPageStatistics
    {
        public Report_TopFirstPageStatistics()
        {
        }

        public DataSet CommTopFirstPageStatisticsDaoForRptOne(DateTime StartDate, DateTime EndDate, string iTopType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // iTopType is given to the DAO constructor rather than to the query method, so
                // each call builds a DAO bound to one type.
                TopFirstPageStatistics dao = new TopFirstPageStatistics(dataAccess, iTopType);
                return dao.CommTopFirstPageStatisticsDaoForRptOne(StartDate, EndDate);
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


        public DataSet CommTopFirstPageStatisticsDaoForRptTwo(DateTime StartDate, DateTime EndDate, string iTopType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                TopFirstPageStatistics dao = new TopFirstPageStatistics(dataAccess, iTopType);
                return dao.CommTopFirstPageStatisticsDaoForRptTwo(StartDate, EndDate);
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


        public DataSet CommTopFirstPageStatisticsDaoForRptThree(DateTime StartDate, DateTime EndDate, string iTopType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                TopFirstPageStatistics dao = new TopFirstPageStatistics(dataAccess, iTopType);
                return dao.CommTopFirstPageStatisticsDaoForRptThree(StartDate, EndDate);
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

        public int GetLeaveHosCountRules(DateTime StartDate, DateTime EndDate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            DataSet dataSet = new DataSet();
            try
            {
                TopFirstPageStatistics dao = new TopFirstPageStatistics(dataAccess);
                // The count is read from the first cell of the first table: a result row holding
                // 42 returns 42.
                dataSet = dao.GetLeaveHosCountDao(StartDate, EndDate);
                // A null DataSet or an empty first table both yield 0 rather than an error.
                if (dataSet == null)
                    return 0;
                // Tables[0] must exist; a DataSet with no tables throws here and is wrapped like
                // any other failure.
                if (dataSet.Tables[0].Rows.Count == 0)
                    return 0;
                // A DBNull first cell makes Convert.ToInt32 throw InvalidCastException, which
                // reaches the caller as LogonException.
                return Convert.ToInt32(dataSet.Tables[0].Rows[0][0]);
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
