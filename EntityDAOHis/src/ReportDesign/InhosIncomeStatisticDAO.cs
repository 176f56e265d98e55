/*
 * Builds and runs a summed-charge query over hospital charge records as of a given time, returning
 * the totals in a DataSet. Both query methods follow the same path: an optional report-item filter
 * is spliced into the SQL text, named parameters are filled, and the query runs through the
 * IDataAccess passed to the constructor. Each query unions charges from h_inhos_record records
 * with those from h_leavehos_record records and sums the two parts in an outer query. Any
 * exception is rethrown as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.ReportDesign;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// 住院收入统计数据访问层
    /// </summary>
    public class InhosIncomeStatisticDAO
    {
        /// <summary>
        /// Set only by the IDataAccess constructor; both query methods call it, so that constructor
        /// must be used before querying.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Leaves data null, so the query methods cannot run on an instance made this way.
        /// </summary>
        public InhosIncomeStatisticDAO()
        {
        }
        public InhosIncomeStatisticDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 查询所有费用明细统计数据
        /// </summary>
        /// <param name="QueryTime">查询时间</param>
        /// <param name="ReportItem">报表项目字典项名称</param>
        /// <returns></returns>
        public DataSet FindAllStatisticItem(DateTime QueryTime, string ReportItem)
        {
            try
            {
                string strCondition1 = "";
                string strCondition2 = "";
                // An empty ReportItem drops the filter. A null ReportItem makes Length throw
                // inside the try, so it surfaces as the wrapped exception.
                if (ReportItem.Length > 0)
                {
                    // Two placeholders are needed because the filter appears once in each branch
                    // of the union.
                    strCondition1 = " and d.reportitem=:ReportItem1 ";
                    strCondition2 = " and d.reportitem=:ReportItem2 ";
                }
                // The first branch takes h_inhos_record rows with TRANSACTDATE at or before
                // QueryTime. The second takes h_leavehos_record rows with ENTERHOSTRANSACTDATE at
                // or before QueryTime and LEAVEHOSTRANSACTDATE after it. Both branches count only
                // charges with operatedate at or before QueryTime. Example: if a department and
                // report item total 100 in the first branch and 50 in the second, the outer
                // grouping returns 150.
                string strSql = "select 住院科室,报表项目,sum(金额) as 金额 from ( select c.office as 住院科室,d.reportitem as 报表项目,sum(b.money) as 金额  from h_inhos_record a,h_inhoscharge_detail b,t_office c,d_summary_info d where a.inhosid=b.inhosid and a.currentinhosmark=b.currentinhosmark" + strCondition1 + " and d.itemid=b.itemid and a.inhosofficeid=c.officeid  and a.TRANSACTDATE<=:QueryTime1 and b.operatedate<=:QueryTime2 group by c.office,d.reportitem union all select c.office as 住院科室,d.reportitem as 报表项目,sum(b.money) as 金额  from h_leavehos_record a,h_leavehoscharge_detail b,t_office c,d_summary_info d where a.inhosid=b.inhosid and a.currentinhosmark=b.currentinhosmark " + strCondition2 + " and d.itemid=b.itemid and a.inhosofficeid=c.officeid and a.ENTERHOSTRANSACTDATE<=:QueryTime3 and a.LEAVEHOSTRANSACTDATE>:QueryTime4 and b.operatedate<=:QueryTime5 group by c.office,d.reportitem) f group by 住院科室,报表项目";

                DataSet Result = new DataSet();
                QueryParameterCollection Param = new QueryParameterCollection();
                // Parameters are added in the order their placeholders appear in the SQL text,
                // with QueryTime bound to all five time slots.
                if (ReportItem.Length > 0)
                {
                    Param.Add(":ReportItem1", ReportItem);
                    Param.Add(":QueryTime1", QueryTime);
                    Param.Add(":QueryTime2", QueryTime);
                    Param.Add(":ReportItem2", ReportItem);
                    Param.Add(":QueryTime3", QueryTime);
                    Param.Add(":QueryTime4", QueryTime);
                    Param.Add(":QueryTime5", QueryTime);
                }
                else
                {
                    Param.Add(":QueryTime1", QueryTime);
                    Param.Add(":QueryTime2", QueryTime);
                    Param.Add(":QueryTime3", QueryTime);
                    Param.Add(":QueryTime4", QueryTime);
                    Param.Add(":QueryTime5", QueryTime);
                }

                // Result is filled by the data access layer and then returned to the caller.
                data.ExecuteDataset(strSql, Param, Result);
                return Result;
            }
            catch (Exception ex)
            {
                // The inner exception is kept, so the database error stays reachable.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询分项费用明细统计数据
        /// </summary>
        /// <param name="QueryTime">查询时间</param>
        /// <param name="ReportItem">报表项目字典项名称</param>
        /// <returns></returns>
        public DataSet FindPartStatisticItem(DateTime QueryTime, string ReportItem)
        {
            try
            {
                string strCondition1 = "";
                string strCondition2 = "";
                // Same optional filter as the per-department query, again one placeholder per
                // union branch.
                if (ReportItem.Length > 0)
                {
                    strCondition1 = " and d.reportitem=:ReportItem1 ";
                    strCondition2 = " and d.reportitem=:ReportItem2 ";
                }
                // Groups by report item only, across all departments. The join to t_office stays
                // even though no office column is selected, so charges whose inhosofficeid has no
                // t_office row are left out, just as in the per-department query.
                string strSql = "select 报表项目,sum(金额) as 金额 from ( select d.reportitem as 报表项目,sum(b.money) as 金额  from h_inhos_record a,h_inhoscharge_detail b,t_office c,d_summary_info d where a.inhosid=b.inhosid and a.currentinhosmark=b.currentinhosmark " + strCondition1 + " and d.itemid=b.itemid and a.inhosofficeid=c.officeid  and a.TRANSACTDATE<=:QueryTime1 and b.operatedate<=:QueryTime2 group by d.reportitem union all select d.reportitem as 报表项目,sum(b.money) as 金额  from h_leavehos_record a,h_leavehoscharge_detail b,t_office c,d_summary_info d where a.inhosid=b.inhosid and a.currentinhosmark=b.currentinhosmark " + strCondition2 + " and d.itemid=b.itemid and a.inhosofficeid=c.officeid and a.ENTERHOSTRANSACTDATE<=:QueryTime3 and a.LEAVEHOSTRANSACTDATE>:QueryTime4 and b.operatedate<=:QueryTime5 group by d.reportitem) f group by 报表项目";

                DataSet Result = new DataSet();
                QueryParameterCollection Param = new QueryParameterCollection();
                // Same placeholder order and time binding as in FindAllStatisticItem.
                if (ReportItem.Length > 0)
                {
                    Param.Add(":ReportItem1", ReportItem);
                    Param.Add(":QueryTime1", QueryTime);
                    Param.Add(":QueryTime2", QueryTime);
                    Param.Add(":ReportItem2", ReportItem);
                    Param.Add(":QueryTime3", QueryTime);
                    Param.Add(":QueryTime4", QueryTime);
                    Param.Add(":QueryTime5", QueryTime);
                }
                else
                {
                    Param.Add(":QueryTime1", QueryTime);
                    Param.Add(":QueryTime2", QueryTime);
                    Param.Add(":QueryTime3", QueryTime);
                    Param.Add(":QueryTime4", QueryTime);
                    Param.Add(":QueryTime5", QueryTime);
                }

                data.ExecuteDataset(strSql, Param, Result);
                return Result;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
