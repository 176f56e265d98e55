/*
 * Supplies income totals from D_ClinicIncomeStatic grouped by the RegisterOffice and EXECOFFICE
 * pair, along with the label lists those totals are grouped under. The same p_TJLX switch picks
 * ReportItem or Summary in both FindReportItem and FindClinicIncomeData. Passing one value to both
 * gives labels that match the grouping column. None of these methods catches exceptions, so errors
 * from IDataAccess reach the caller as thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
 

namespace EntityDAO.His.ReportDesign
{
    public class ClinicIncomeStaticDAO
    {
        private IDataAccess data;
        /// <summary>
        /// Leaves data null. Every query method uses it, so an instance built this way throws
        /// NullReferenceException on any query.
        /// </summary>
        public ClinicIncomeStaticDAO()
	    {

	    }
        public ClinicIncomeStaticDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// A p_TJLX of 1 lists distinct REPORTITEM values; any other value, including 0 or 2, lists
        /// distinct SUMMARY values.
        /// </summary>
        public DataSet FindReportItem(int p_TJLX)
        {
            DataSet returnSet = new DataSet();
            string strSql = "";
            if (p_TJLX == 1)
            {
                strSql = "SELECT DISTINCT REPORTITEM FROM D_SUMMARY_INFO";
            }
            else
            {
                strSql = "SELECT DISTINCT SUMMARY FROM D_SUMMARY_INFO";
            }

            data.ExecuteDataset(strSql, returnSet);

            return returnSet;
        }

        /// <summary>
        /// GROUP BY with no aggregates returns each distinct RegisterOffice and EXECOFFICE pair
        /// once.
        /// </summary>
        public DataSet FindOfficeRecord()
        {
            string strSql = "select RegisterOffice,EXECOFFICE from D_ClinicIncomeStatic  group by RegisterOffice,EXECOFFICE";
            DataSet returnSet = new DataSet();
            data.ExecuteDataset(strSql, returnSet);
            return returnSet;
        }

        /// <summary>
        /// Chooses one of eight queries from three switches. A p_PatientType of "0" adds no
        /// SickType filter, while any other text filters SickType to that value. A p_TJLX of 1
        /// groups by ReportItem, otherwise Summary. A p_Tjzfje of 1 sums Money, otherwise
        /// SelfMoney, which also renames the result column, so readers must expect either Money or
        /// SelfMoney. Example: ("2", 1, 0, d1, d2) filters SickType = 2 and groups by office pair
        /// and ReportItem, returning SelfMoney and BillFee totals.
        /// </summary>
        public DataSet FindClinicIncomeData(string p_PatientType, int p_TJLX, int p_Tjzfje, DateTime dtStart, DateTime dtEnd)
        {
            DataSet returnSet = new DataSet();
            // Both branches below replace this collection, and only the one built there is passed
            // to ExecuteDataset.
            QueryParameterCollection parms = new QueryParameterCollection();
            string strSql = "";
            if (p_PatientType == "0")
            {
                // Only the two date parameters are bound here, since the "0" case has no SickType
                // condition in its SQL.
                parms = new QueryParameterCollection(2);
                parms.Add("@StartTime", dtStart);
                parms.Add("@EndTime", dtEnd);
                
                if (p_TJLX == 1)
                {
                    if (p_Tjzfje == 1)
                    {
                        strSql = " select RegisterOffice,EXECOFFICE,ReportItem,sum(Money) as Money,sum(BillFee) as BillFee " +
                                 " from D_ClinicIncomeStatic where OperateDate between @StartTime and @EndTime group by RegisterOffice,EXECOFFICE,reportItem";
                    }
                    else
                    {
                        strSql = " select RegisterOffice,EXECOFFICE,ReportItem,sum(SelfMoney) as SelfMoney,sum(BillFee) as BillFee " +
                                 " from D_ClinicIncomeStatic where OperateDate between @StartTime and @EndTime group by RegisterOffice,EXECOFFICE,reportItem";
                    }
                }
                else
                {
                    if (p_Tjzfje == 1)
                    {
                        strSql = "select RegisterOffice,EXECOFFICE,Summary,sum(Money) as Money,sum(BillFee) as BillFee " +
                                 " from D_ClinicIncomeStatic where OperateDate between @StartTime and @EndTime " +
                                 " group by RegisterOffice,EXECOFFICE,Summary";
                    }
                    else
                    {
                        strSql = "select RegisterOffice,EXECOFFICE,Summary,sum(SelfMoney) as SelfMoney,sum(BillFee) as BillFee " +
                                 " from D_ClinicIncomeStatic  where OperateDate between @StartTime and @EndTime group by RegisterOffice,EXECOFFICE,Summary";
                    }
                }
            }
            else
            {
                parms = new QueryParameterCollection(3);
                parms.Add("@p_PatientType", p_PatientType);
                parms.Add("@StartTime", dtStart);
                parms.Add("@EndTime", dtEnd);

                if (p_TJLX == 1)
                {
                    if (p_Tjzfje == 1)
                    {
                        strSql = " select RegisterOffice,EXECOFFICE,ReportItem,sum(Money) as Money,sum(BillFee) as BillFee " +
                                 " from D_ClinicIncomeStatic where SickType = @p_PatientType and OperateDate between @StartTime and @EndTime group by RegisterOffice,EXECOFFICE,reportItem";
                    }
                    else
                    {
                        strSql = " select RegisterOffice,EXECOFFICE,ReportItem,sum(SelfMoney) as SelfMoney,sum(BillFee) as BillFee " +
                                 " from D_ClinicIncomeStatic where SickType = @p_PatientType and OperateDate between @StartTime and @EndTime group by RegisterOffice,EXECOFFICE,reportItem";
                    }
                }
                else
                {
                    if (p_Tjzfje == 1)
                    {
                        strSql = "select RegisterOffice,EXECOFFICE,Summary,sum(Money) as Money,sum(BillFee) as BillFee " +
                                 " from D_ClinicIncomeStatic  where SickType = @p_PatientType and OperateDate between @StartTime and @EndTime " +
                                 " group by RegisterOffice,EXECOFFICE,Summary";
                    }
                    else
                    {
                        strSql = "select RegisterOffice,EXECOFFICE,Summary,sum(SelfMoney) as SelfMoney,sum(BillFee) as BillFee " +
                                 " from D_ClinicIncomeStatic  where SickType = @p_PatientType and OperateDate between @StartTime and @EndTime group by RegisterOffice,EXECOFFICE,Summary";
                    }
                }
            }         
            // Fills a table named REPORTDATA, whereas the other two methods pass no table name.
            data.ExecuteDataset(strSql, parms, returnSet, "REPORTDATA");

            return returnSet;
        }

    }
}
