/*
 * Hands out the next serial number for a named operation from the PRS_MAXID table. It raises the
 * row's SERIALNO, or creates the row at 1 when none matched, then reads the value back as text,
 * all on the caller's IDataAccess.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ProvideService
{

    public class ProvideServiceMaxID
    {
        public ProvideServiceMaxID()
        {
        }

        public static string GetMaxID(IDataAccess data, string OperationMarkName, string mark)
        {
            try
            {
                string max;
                string sql;

                QueryParameterCollection parms = new QueryParameterCollection();
                QueryParameterCollection parms1 = new QueryParameterCollection();

                sql = "UPDATE PRS_MAXID SET SERIALNO = SERIALNO + 1 WHERE OPERATIONMARK = :OPERATIONMARK";
                parms.Add(":OPERATIONMARK", OperationMarkName);
                // Zero rows updated means no row exists yet for this mark, so the first number
                // issued is 1.
                int i = data.ExecuteNonQuery(sql, parms);


                if (i == 0)
                {
                    sql = "INSERT INTO PRS_MAXID(OPERATIONMARK,SERIALNO,MARK) VALUES(:OPERATIONMARK, 1,:MARK)";
                    parms1.Add(":OPERATIONMARK", OperationMarkName);
                    parms1.Add(":MARK", mark);

                    data.ExecuteNonQuery(sql, parms1);
                }

                sql = "SELECT SERIALNO FROM PRS_MAXID WHERE OPERATIONMARK=:OPERATIONMARK";
                // The SELECT reuses parms from the UPDATE, whose only entry is the operation mark.
                max = data.ExecuteScalar(sql, parms).ToString();
                return max;
            }
            catch (Exception er)
            {
                throw new LogonException("获取最大序列号失败！原因：\r\n" + er.Message, er);
            }
        }
    }
}
