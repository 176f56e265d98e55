/*
 * Hands out increasing serial numbers, one counter per operation mark, from the PRS_MAXID table.
 * The counter is incremented first; if no row matched, a row starting at 1 is inserted with the
 * given mark, and the stored value is then read back as a string.
 */
using System;
using Sylatro.Data;

namespace EntityDAO.His.Performance
{
    /// <summary>
    /// 绩效最大id存取类
    /// </summary>
    public class PerformanceMaxId
    {
        //构造函数
        public PerformanceMaxId()
        { }

        /// <summary>
        /// 获取绩效最大id
        /// </summary>
        /// <param name="data">SqlHelper</param>
        /// <param name="OperationMarkName">操作标识</param>
        /// <param name="mark">标记</param>
        /// <returns>用于记录id</returns>
        public static string GetMaxID(IDataAccess data, string OperationMarkName,string mark)
        {
            try
            {
                string returnVal;
                string SqlParameter;
                QueryParameterCollection param = new QueryParameterCollection();

                SqlParameter = "UPDATE PRS_MAXID SET SERIALNO = SERIALNO + 1 WHERE OPERATIONMARK = :OPERATIONMARK";

                param.Add(":OPERATIONMARK", OperationMarkName);
                param.Add(":MARK", mark);
                // Zero rows updated means this operation mark has no counter yet. For example, a
                // stored SERIALNO of 5 becomes 6 here, and "6" is returned.
                int count = data.ExecuteNonQuery(SqlParameter, param);//参照参数来更新数据库，返回0或1
                //插入流水号
                if (count == 0)
                {
                    // The new counter starts at 1, so a mark's first call returns "1" and stores
                    // the mark alongside it.
                    SqlParameter = "INSERT INTO PRS_MAXID(OPERATIONMARK,SERIALNO,MARK)";
                    SqlParameter += " VALUES(:OPERATIONMARK, 1,:MARK)";
                    data.ExecuteNonQuery(SqlParameter, param);
                }

                SqlParameter = "SELECT SERIALNO FROM PRS_MAXID WHERE OPERATIONMARK=:OPERATIONMARK";

                // This reads the value just written; any failure is rethrown as LogonException
                // with the cause appended.
                returnVal = (data.ExecuteScalar(SqlParameter, param)).ToString();
                return returnVal;

            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException("获取最大序列号失败！原因：\r\n" + e.Message, e);
            }
        }
    }
}
