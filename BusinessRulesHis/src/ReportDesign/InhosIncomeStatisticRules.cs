/*
 * Builds an inpatient income table for a query date and report item by copying rows from one of
 * two DAO queries into a fixed table of office, report item and money. Checked selects the query:
 * 0 uses the full query that includes the office, and 1 uses the partial one without it. The new
 * table is returned inside a new DataSet. Any error is rethrown as LogonException after the
 * connection is closed.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.ReportDesign;

namespace BusinessRules.His.ReportDesign
{
    public class InhosIncomeStatisticRules
    {
        /// <summary>
        /// 根据所选时间段查询住院收入统计信息
        /// </summary>
        /// <param name="QueryTime">查询日期</param>
        /// <returns>住院收入统计信息</returns>
        public DataSet FindInhosData(DateTime QueryTime,int Checked,string ReportItem)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                dataAccess.Open();
                InhosIncomeStatisticDAO inhosincomestatisticdao = new InhosIncomeStatisticDAO(dataAccess);


                // Column types are resolved from type names. Money is decimal, so each copied
                // amount must convert to decimal or the row assignment throws, and the error is
                // rethrown as LogonException.
                DataTable InhosIncomeStatistic = new DataTable("InhosIncomeStatistic");
                DataColumn InhosIncomeStatisticcolumns = new DataColumn();
                InhosIncomeStatisticcolumns.DataType = System.Type.GetType("System.String");
                InhosIncomeStatisticcolumns.ColumnName = "Office";
                InhosIncomeStatistic.Columns.Add(InhosIncomeStatisticcolumns);
                InhosIncomeStatisticcolumns = new DataColumn();                               
                InhosIncomeStatisticcolumns.DataType = System.Type.GetType("System.String");                
                InhosIncomeStatisticcolumns.ColumnName = "ReportItem";
                InhosIncomeStatistic.Columns.Add(InhosIncomeStatisticcolumns);
                InhosIncomeStatisticcolumns = new DataColumn();
                InhosIncomeStatisticcolumns.DataType = System.Type.GetType("System.Decimal");
                InhosIncomeStatisticcolumns.ColumnName = "Money";
                InhosIncomeStatistic.Columns.Add(InhosIncomeStatisticcolumns);

                DataRow InhosIncomeStatisticrow;
                DataSet ds;
                DataRow dr;
                
                
                // Only 0 and 1 are handled. Any other value returns the table with its columns and
                // no rows.
                if (Checked == 0)
                {
                    ds = inhosincomestatisticdao.FindAllStatisticItem(QueryTime, ReportItem);
                    // Reads only the first table of the DAO result and maps its Chinese-named
                    // office, item and amount columns to Office, ReportItem and Money.
                    foreach (object ChargeDetailItemObject in ds.Tables[0].Rows)
                    {
                        dr = (DataRow)ChargeDetailItemObject;
                        InhosIncomeStatisticrow = InhosIncomeStatistic.NewRow();
                        InhosIncomeStatisticrow["Office"] = dr["住院科室"];                        
                        InhosIncomeStatisticrow["ReportItem"] = dr["报表项目"];                        
                        InhosIncomeStatisticrow["Money"] = dr["金额"];
                        InhosIncomeStatistic.Rows.Add(InhosIncomeStatisticrow);
                    }                    
                }
                // Rows from this query leave Office as DBNull because only the item and amount are
                // copied.
                if (Checked == 1)
                {
                    ds = inhosincomestatisticdao.FindPartStatisticItem(QueryTime, ReportItem);
                    foreach (object ChargeDetailItemObject in ds.Tables[0].Rows)
                    {
                        dr = (DataRow)ChargeDetailItemObject;
                        InhosIncomeStatisticrow = InhosIncomeStatistic.NewRow();
                        InhosIncomeStatisticrow["ReportItem"] = dr["报表项目"];
                        InhosIncomeStatisticrow["Money"] = dr["金额"];
                        InhosIncomeStatistic.Rows.Add(InhosIncomeStatisticrow);
                    }
                }
                // The table was created here and belongs to no other DataSet, which a DataSet
                // requires of a table it adds.
                return new DataSet
                {
                    Tables = {
                             InhosIncomeStatistic
                         }
                };
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs after the DataSet is built, and also when a query or a conversion throws.
                dataAccess.Close();
            }
        }
    }
}
