/*
 * Hands out the next number of a per-operation counter kept in T_SERIALNO. It increments MAXVALUE
 * for the mark, inserts a row starting at 1 when no row was updated, then reads the value back as
 * a string. Example: a counter at 41 returns "42"; a new mark returns "1". One overload runs on
 * the caller's IDataAccess and transaction; the other opens its own connection and commits the
 * three statements together.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// 获取序列号类
	/// </summary>
	public class MaxSerialNo
	{
        /// <summary>
		/// 获取一个最大序列号，返回值是得到的最大值。
		/// </summary>
        public static string GetMaxSerialNo(IDataAccess data, string OperationMarkName)
		{
			try
			{
				string maxSerialNo;
                string sqlCmd;
                QueryParameterCollection paramList = new QueryParameterCollection(1);
        
                sqlCmd = "UPDATE T_SERIALNO SET MAXVALUE = MAXVALUE + 1 WHERE OPERATIONMARK = :OPERATIONMARK";
				paramList.Add(":OPERATIONMARK", OperationMarkName);

                // The increment runs before the read, so the returned number is the value this
                // call produced.
                int iRet = data.ExecuteNonQuery(sqlCmd, paramList);

				//如果没有找到相应的记录则添加一条记录
                if (iRet == 0)
				{
                    sqlCmd = "INSERT INTO T_SERIALNO(OPERATIONMARK,MAXVALUE)";
                    sqlCmd += " VALUES(@OPERATIONMARK, 1)";

                    data.ExecuteNonQuery(sqlCmd, paramList);
                }

                //获取最大序列号
                sqlCmd = "SELECT MAXVALUE FROM T_SERIALNO WHERE OPERATIONMARK=:OPERATIONMARK";
                maxSerialNo = data.ExecuteScalar(sqlCmd, paramList).ToString();

				return maxSerialNo;
			}
			catch(Exception e)
			{
				throw new LogonException("获取最大序列号失败！原因：\r\n" + e.Message, e);
			}
		}

        public static string GetMaxSerialNo(string OperationMarkName)
        {
            string maxSerialNo;
            string sqlCmd;
            IDataAccess data;

            data = DataAccessFactory.instance.CreateDataAccess(); 
            data.Open();
            // This overload owns its connection: it commits before returning, rolls back on any
            // failure, and the finally block closes the connection on both paths.
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                QueryParameterCollection paramList = new QueryParameterCollection(1);

                sqlCmd = "UPDATE T_SERIALNO SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK=:OPERATIONMARK";
                paramList.Add(":OPERATIONMARK", OperationMarkName);

                int iRet = data.ExecuteNonQuery(sqlCmd, paramList);

                //如果没有找到相应的记录则添加一条记录
                if (iRet == 0)
                {
                    sqlCmd = "INSERT INTO T_SERIALNO(OPERATIONMARK,MAXVALUE)";
                    sqlCmd += " VALUES(@OPERATIONMARK, 1)";
                    data.ExecuteNonQuery(sqlCmd, paramList);
                }

                //获取最大序列号
                sqlCmd = "SELECT MAXVALUE FROM T_SERIALNO WHERE OPERATIONMARK=:OPERATIONMARK";
                maxSerialNo = data.ExecuteScalar(sqlCmd, paramList).ToString();

                st.Commit();
                return maxSerialNo;
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException("获取最大序列号失败！原因：\r\n" + e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
	}
}
