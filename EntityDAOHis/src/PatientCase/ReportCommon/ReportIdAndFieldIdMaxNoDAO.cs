/*
 * Hands out per-operation serial numbers from table R_REPORTIDANDFIELDIDMAXNO. It increments the
 * stored counter, creates the counter at 1 if none existed, then reads the value back. Any failure
 * is rethrown as LogonException with the cause's message appended.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.PatientCase.ReportCommon
{
    /// <summary>
    /// 报告打印序列号取值(合格证等等) 的摘要说明。
    /// </summary>
    public class ReportIdAndFieldIdMaxNoDAO
    {
        public ReportIdAndFieldIdMaxNoDAO()
        {
        }
        /// <summary>
        /// 获得最大序列号
        /// </summary>
        /// <param name="OPERATIONID">项目编号</param>
        /// <returns>最大序列号</returns>
        public static string GetMaxSerialNo(IDataAccess data, string OPERATIONID)
        {
            try
            {
                string maxSerNo;
                string sql = "UPDATE R_REPORTIDANDFIELDIDMAXNO SET CURRENTVALUE =CURRENTVALUE + 1 WHERE OPERATIONID = @OPERATIONID";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add("@OPERATIONID", OPERATIONID);
                int ires = data.ExecuteNonQuery(sql, paras);
                // If the update touched no row, no counter exists for this id yet, so one is
                // inserted with value 1. The first call therefore returns "1" and later calls
                // return "2", "3" and so on.
                if (ires == 0)
                {
                    sql = "INSERT INTO R_REPORTIDANDFIELDIDMAXNO (OPERATIONID,CURRENTVALUE,PREFIXMARKER ) VALUES (@OPERATIONID,1,' ')";
                    data.ExecuteNonQuery(sql, paras);
                }
                sql = "SELECT CURRENTVALUE FROM R_ReportIdAndFieldIdMaxNo WHERE OPERATIONID = @OPERATIONID";
                // Reads back the value left by the increment or insert, reusing the same parameter
                // collection, and returns it as text.
                maxSerNo = data.ExecuteScalar(sql, paras).ToString();
                return maxSerNo;
            }
            catch (Exception e)
            {
                throw new LogonException("获取最大序列号失败！原因：\r\n" + e.Message, e);
            }
        }

    }
}
