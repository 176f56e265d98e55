/*
 * Runs count queries over E_PATHOLOGICALFIRSTPAGE for records whose LEAVEHOSDATE falls between two
 * dates, either per LEAVEHOSDIAGNOSE_0 or as one total. The TopBaseSql text is inserted as raw SQL
 * into three of the queries, each at a different position, so what it must contain depends on the
 * method called. Only the two dates are bound as parameters. Each result comes back in a new
 * untyped DataSet, and errors are rethrown as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.PatientCase.ReportObjects
{
	/// <summary>
	/// TopFirstPageStatistics Data Access Object Class.(创建：2011-07-07)
	/// </summary>
	public class TopFirstPageStatistics
	{
        /// <summary>
        /// Empty by default. In that case RptOne and RptTwo add nothing to their SQL, and RptThree
        /// substitutes its own GROUP BY.
        /// </summary>
        private string _topBaseSql = "";

        /// <summary>
        /// topBaseSql
        /// </summary>
        public string TopBaseSql
        {
            set { _topBaseSql = value; }
            get { return _topBaseSql; }
        }
        /// <summary>
        /// Database access for every query; it is set only by the constructors.
        /// </summary>
        private IDataAccess data = null;
        public TopFirstPageStatistics(IDataAccess data)
        {
            this.data = data;
        }
        public TopFirstPageStatistics(IDataAccess data, string iTopType)
        {
            this.data = data;
            // iTopType is kept as the SQL fragment held in TopBaseSql.
            this.TopBaseSql = iTopType;
        }
        /// <summary>
        /// CommTopFirstPageStatisticsBean对象
        /// </summary>
        public DataSet CommTopFirstPageStatisticsDaoForRptOne(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string strSQL = String.Empty;
                QueryParameterCollection Params;
                DataSet data_ds = new DataSet();
                // The fragment sits after the date conditions and before GROUP BY, so it must
                // continue the WHERE clause, for example by starting with AND. DATE() compares
                // only the date part of LEAVEHOSDATE, so StartDate equal to EndDate selects that
                // one day. The result has one row per diagnosis, largest count first.
                strSQL = " SELECT LEAVEHOSDIAGNOSE_0,COUNT(INHOSID) AS ICOUNT FROM E_PATHOLOGICALFIRSTPAGE " +
                    " WHERE DATE(LEAVEHOSDATE)>=@StartDate AND DATE(LEAVEHOSDATE)<=@EndDate " +
                    this.TopBaseSql + " GROUP BY LEAVEHOSDIAGNOSE_0 ORDER BY ICOUNT  DESC ";
                Params = new QueryParameterCollection(2);
                Params.Add("@StartDate", StartDate);
                Params.Add("@EndDate", EndDate);
                data.ExecuteDataset(strSQL, Params, data_ds);
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// CommTopFirstPageStatisticsBean对象
        /// </summary>
        public DataSet CommTopFirstPageStatisticsDaoForRptTwo(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string strSQL = String.Empty;
                QueryParameterCollection Params;
                DataSet data_ds = new DataSet();
                // Here the fragment follows GROUP BY, so it can add a HAVING filter or an
                // ordering. With it empty, the groups come back in no specified order.
                strSQL = " SELECT LEAVEHOSDIAGNOSE_0,COUNT(INHOSID) AS ICOUNT FROM E_PATHOLOGICALFIRSTPAGE " +
                    " WHERE DATE(LEAVEHOSDATE)>=@StartDate AND DATE(LEAVEHOSDATE)<=@EndDate " +
                    " GROUP BY LEAVEHOSDIAGNOSE_0 " + this.TopBaseSql;
                Params = new QueryParameterCollection(2);
                Params.Add("@StartDate", StartDate);
                Params.Add("@EndDate", EndDate);
                data.ExecuteDataset(strSQL, Params, data_ds);
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// CommTopFirstPageStatisticsBean对象
        /// </summary>
        public DataSet CommTopFirstPageStatisticsDaoForRptThree(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string strSQL = String.Empty;
                QueryParameterCollection Params;
                DataSet data_ds = new DataSet();
                // The default is written back to the property, so later calls on this instance,
                // whatever the method, see this GROUP BY instead of an empty string.
                if (this.TopBaseSql == String.Empty)
                    this.TopBaseSql = "GROUP BY LEAVEHOSDIAGNOSE_0";
                // The fragment forms the whole tail after WHERE. A caller who sets it supplies its
                // own grouping for LEAVEHOSDIAGNOSE_0 next to COUNT.
                strSQL = " SELECT LEAVEHOSDIAGNOSE_0,COUNT(INHOSID) AS ICOUNT FROM E_PATHOLOGICALFIRSTPAGE " +
                    " WHERE DATE(LEAVEHOSDATE)>=@StartDate AND DATE(LEAVEHOSDATE)<=@EndDate " +
                        this.TopBaseSql;
                Params = new QueryParameterCollection(2);
                Params.Add("@StartDate", StartDate);
                Params.Add("@EndDate", EndDate);
                data.ExecuteDataset(strSQL, Params, data_ds);
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// CommTopFirstPageStatisticsBean对象
        /// </summary>
        public DataSet GetLeaveHosCountDao(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string strSQL = String.Empty;
                QueryParameterCollection Params;
                DataSet data_ds = new DataSet();
                // Ignores TopBaseSql and returns a single row with the total count for the period.
                // It is 0 when no record falls in the range.
                strSQL = " SELECT COUNT(INHOSID) AS ICOUNT FROM E_PATHOLOGICALFIRSTPAGE " +
                    " WHERE DATE(LEAVEHOSDATE)>=@StartDate AND DATE(LEAVEHOSDATE)<=@EndDate ";
                Params = new QueryParameterCollection(2);
                Params.Add("@StartDate", StartDate);
                Params.Add("@EndDate", EndDate);
                data.ExecuteDataset(strSQL, Params, data_ds);
                return data_ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
