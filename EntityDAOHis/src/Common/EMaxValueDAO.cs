/*
 * Hands out increasing numbers per table name from counter rows in E_MAXVALUE. Each call uses its
 * own connection from DataAccessFactory and its own transaction. GetMaxNo increments and reads the
 * counter, creating it at 1 when no row exists; UpdateMaxNo only increments it. On an error the
 * transaction is rolled back, the connection is closed, and the error is rethrown as
 * LogonException with a prefixed message.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    public class EMaxValueDAO
    {
        public EMaxValueDAO()
        { }

        /// <summary>
        /// The UPDATE runs before the SELECT inside one transaction, so the value read includes
        /// this call's increment. If NUM is 41, it becomes 42 and "42" is returned. A name with no
        /// row gets an inserted 1, and "1" is returned.
        /// </summary>
        public static string GetMaxNo(string tableName)
        {
            string maxNo;
            string strSql;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                strSql = @"UPDATE E_MAXVALUE SET NUM=NUM+1 WHERE TABLENAME= @TABLENAME ";
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@TABLENAME", tableName);
                int count = data.ExecuteNonQuery(strSql, parms);

                if (count == 0)
                {
                    strSql = @"INSERT INTO E_MAXVALUE(TABLENAME,NUM)";
                    strSql += @" VALUES(@TABLENAME, 1)";
                    // parms still holds @TABLENAME, so one collection serves all three statements.
                    data.ExecuteNonQuery(strSql, parms);
                }


                strSql = @"SELECT NUM FROM E_MAXVALUE WHERE TABLENAME=@TABLENAME";
                maxNo = data.ExecuteScalar(strSql, parms).ToString();
                trans.Commit();
                return maxNo;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException("获取唯一标识失败！原因：\r\n" + ex.Message,ex);
            }
            finally
    {
                data.Close();
            }
        }

        /// <summary>
        /// Increments without reading. A table name with no row updates nothing and creates
        /// nothing.
        /// </summary>
        public static void UpdateMaxNo(string tableName)
        {
            string strSql;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                strSql = @"UPDATE E_MAXVALUE SET NUM=NUM+1 WHERE TABLENAME= @TABLENAME ";
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@TABLENAME", tableName);
                data.ExecuteNonQuery(strSql, parms);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException("更新失败！原因：\r\n" + ex.Message,ex);
            }
            finally
            {
                data.Close();
            }

        }
    }
}
