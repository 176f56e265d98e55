/*
 * Two report reads over a date range, each opening its own data access, querying the report DAO
 * and closing the connection in finally on every path. GetMedicareReporte hands back the DAO's
 * DataSet as it is, while DeparteReporte copies three columns of its first table into a new
 * one-table DataSet with Chinese column headers. Any failure inside the try is rethrown as
 * LogonException carrying the original message and exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 医保业务报表
    /// </summary>
    public class HNMedicareReporteRules
    {

        /// <summary>
        /// Returns whatever DataSet the DAO builds; data.Open runs before the try, so an Open
        /// failure escapes unwrapped and Close is not called for it.
        /// </summary>
        public DataSet GetMedicareReporte(DateTime startetime, DateTime endtime)
        {
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Medicare.HNMedicareReporte dao = new EntityDAO.His.Medicare.HNMedicareReporte(data);
                DataSet eList = dao.GetMedicareReporte(startetime, endtime);
                return eList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet DeparteReporte(DateTime startetime, DateTime endtime)
        {
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Medicare.HNMedicareReporte dao = new EntityDAO.His.Medicare.HNMedicareReporte(data);

                //封装的数据表和数据集
                DataSet dsTemp = new DataSet();
                // Column order here (unit, person type, amount) sets the output layout; the loop
                // below fills the columns by name, so its own assignment order does not matter.
                DataTable tcMyTable = new DataTable("mytable");
                DataColumn fdColumn;
                fdColumn = new DataColumn();
                fdColumn.DataType = System.Type.GetType("System.String");
                fdColumn.ColumnName = "医保单位";
                tcMyTable.Columns.Add(fdColumn);
                fdColumn = new DataColumn();
                fdColumn.DataType = System.Type.GetType("System.String");
                fdColumn.ColumnName = "人员类别";
                tcMyTable.Columns.Add(fdColumn);
                fdColumn = new DataColumn();
                fdColumn.DataType = System.Type.GetType("System.Decimal");
                fdColumn.ColumnName = "转账金额";
                tcMyTable.Columns.Add(fdColumn);

                //数据库查询工具得到的数据集
                DataSet dsReportTemp = new DataSet();
                dsReportTemp = dao.GetMedicareReporte(startetime, endtime);
                //对数据集转换
                foreach (DataRow dr in dsReportTemp.Tables[0].Rows)
                {
                    // Only Tables[0] is read: an empty result gives an empty table, and a DAO
                    // DataSet with no tables throws, surfacing as LogonException. DISCOUNTPAY must
                    // convert to decimal or be DBNull, or the assignment throws.
                    DataRow row = tcMyTable.NewRow();
                    row["医保单位"] = dr["MEDICALDEPART"];
                    row["转账金额"] = dr["DISCOUNTPAY"];
                    row["人员类别"] = dr["PERSONTYPE"];
                    tcMyTable.Rows.Add(row);
                }
                dsTemp.Tables.Add(tcMyTable);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
