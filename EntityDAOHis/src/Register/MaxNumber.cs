/*
 * Issues sequential numbers from counter rows in T_Reg_MaxValue (one row per OperationMark) and
 * invoice numbers from T_OPERATOR_INVOICE. The parameterless methods each open their own
 * connection and transaction. Each runs increment, insert-if-missing and read on a fixed mark,
 * commits, and returns the value padded to ten digits, rolling back on error. The overloads that
 * take an IDataAccess run the same steps on the caller's connection without committing, so the
 * caller decides when the increment becomes permanent.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Register
{
    /// <summary>
    /// 多用户并发执行sql时获取数据库中的最大值
    /// </summary>
    public class MaxNumber
    {
        public MaxNumber()
        {
        }
        /// <summary>
        /// 获取挂号最大号
        /// </summary>
        public static string GetMaxRegisterID()
        {
            string MAXID;
            int max = 0;
            string strSQLCommand;

            // Each call gets its own connection and transaction, so the increment, the optional
            // insert and the read are committed or rolled back together.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();

            try
            {
                int i;
                // Incrementing before reading, inside one transaction, lets the SELECT below
                // return the value this call wrote.
                strSQLCommand = "UPDATE T_Reg_MaxValue SET MaxValue=MaxValue+1 WHERE OperationMark='RegisterID'";
                i = data.ExecuteNonQuery(strSQLCommand);

                // No row for the mark yet: create it at 1, which becomes the first number
                // returned.
                if (0 == i)
                {
                    strSQLCommand = "insert into T_Reg_MaxValue(OperationMark,MaxValue) values('RegisterID',1)";
                    i = data.ExecuteNonQuery(strSQLCommand);
                }

                strSQLCommand = "SELECT MaxValue FROM T_Reg_MaxValue WHERE OperationMark='RegisterID'";
                max = Convert.ToInt32(data.ExecuteScalar(strSQLCommand));

                // Example: a counter of 57 becomes "0000000057"; PadLeft only adds zeros, so a
                // value wider than ten digits comes back unpadded.
                MAXID = max.ToString().PadLeft(10, '0');
                st.Commit();
                return MAXID;
            }
            catch (Exception er)
            {
                // Rollback undoes the increment, so a failed call leaves the counter unchanged;
                // the error is rethrown as LogonException with the original as inner exception.
                st.Rollback();
                throw new LogonException("获取最大挂号号失败！原因：\r\n" + er.Message, er);
            }
            finally
            {
                // Runs on success and failure alike, closing the connection opened above.
                data.Close();
            }
        }

        /// <summary>
        /// Uses registerDate itself as the OperationMark, so each distinct value gets its own
        /// sequence starting at 1; works on the caller's connection and neither commits nor closes
        /// it.
        /// </summary>
        public static string GetMaxRegisterID(IDataAccess data,string registerDate,string mark)
        {
            string MAXID;
            int max = 0;
            try
            {
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add(":OPERATIONMARK", registerDate);
                string sql = "UPDATE T_Reg_MaxValue SET MaxValue=MaxValue+1 WHERE OperationMark=:OPERATIONMARK";
                int i = data.ExecuteNonQuery(sql, parms);
                if (0 == i)
                {
                    string strSql = "insert into T_Reg_MaxValue(OPERATIONMARK,MAXVALUE) VALUES(:OPERATIONMARK,1)";
                    // The insert reuses parms, so the new row's OperationMark is registerDate.
                    data.ExecuteNonQuery(strSql, parms);
                }

                sql = "SELECT MaxValue FROM T_Reg_MaxValue WHERE OperationMark=:OPERATIONMARK";
                max = Convert.ToInt32(data.ExecuteScalar(sql, parms));

                // Example: registerDate "A" and counter 37 give "A0037"; counts above 9999 add
                // five or more digits after the prefix.
                MAXID = max.ToString().PadLeft(4, '0');

                MAXID = registerDate+MAXID;

                return MAXID;
            }
            catch (Exception er)
            {
                throw new LogonException("获取最大挂号号失败！原因：\r\n" + er.Message, er);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 获取最大门诊预约号
        /// </summary>
        public static string GetMaxBespeakID()
        {
            string MAXID;
            int max = 0;
            string strSQLCommand;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                int i;
                // Same steps as the parameterless GetMaxRegisterID, but on the 'BespeakID' row, a
                // sequence independent of the others.
                strSQLCommand = "UPDATE T_Reg_MaxValue SET MaxValue=MaxValue+1 WHERE OperationMark='BespeakID'";
                i = data.ExecuteNonQuery(strSQLCommand);

                if (0 == i)
                {
                    strSQLCommand = "insert into T_Reg_MaxValue(OperationMark,MaxValue) values('BespeakID',1)";
                    i = data.ExecuteNonQuery(strSQLCommand);
                }

                strSQLCommand = "SELECT MaxValue FROM T_Reg_MaxValue WHERE OperationMark='BespeakID'";
                max = Convert.ToInt32(data.ExecuteScalar(strSQLCommand));

                MAXID = max.ToString().PadLeft(10, '0');
                st.Commit();
                return MAXID;
            }
            catch (Exception er)
            {
                st.Rollback();
                throw new LogonException("获取最大预约号失败！原因：\r\n" + er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }



        /// <summary>
        /// 获取诊疗ＩＤ
        /// </summary>
        public static string GetMaxDiagnoseID()
        {
            string MAXID;
            int max = 0;
            string strSQLCommand;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                int i;
                // The 'DIAGNOSEID' row is shared with the overload below, so both draw numbers
                // from one sequence.
                strSQLCommand = "UPDATE T_Reg_MaxValue SET MaxValue=MaxValue+1 WHERE OperationMark='DIAGNOSEID'";
                i = data.ExecuteNonQuery(strSQLCommand);

                if (0 == i)
                {
                    strSQLCommand = "insert into T_Reg_MaxValue(OperationMark,MaxValue) values('DIAGNOSEID',1)";
                    i = data.ExecuteNonQuery(strSQLCommand);
                }

                strSQLCommand = "SELECT MaxValue FROM T_Reg_MaxValue WHERE OperationMark='DIAGNOSEID'";
                max = Convert.ToInt32(data.ExecuteScalar(strSQLCommand));

                MAXID = max.ToString().PadLeft(10, '0');
                st.Commit();
                return MAXID;
            }
            catch (Exception er)
            {
                st.Rollback();
                throw new LogonException("获取最大诊疗号失败！原因：\r\n" + er.Message, er);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 获取诊疗ＩＤ
        /// </summary>
        public static string GetMaxDiagnoseID(IDataAccess data)
        {
            string MAXID;
            int max = 0;
            try
            {
                // Runs on the caller's connection with no transaction of its own; whether the
                // increment persists depends on how the caller commits.
                string strSQLCommand = "UPDATE T_Reg_MaxValue SET MaxValue=MaxValue+1 WHERE OperationMark='DIAGNOSEID'";
                int i = data.ExecuteNonQuery(strSQLCommand);

                if (0 == i)
                {
                    strSQLCommand = "insert into T_Reg_MaxValue(OperationMark,MaxValue) values('DIAGNOSEID',1)";
                    i = data.ExecuteNonQuery(strSQLCommand);
                }
                strSQLCommand = "SELECT MaxValue FROM T_Reg_MaxValue WHERE OperationMark='DIAGNOSEID'";
                max = Convert.ToInt32(data.ExecuteScalar(strSQLCommand));

                MAXID = max.ToString().PadLeft(10, '0');
                return MAXID;
            }
            catch (Exception er)
            {
                throw new LogonException("获取最大诊疗号失败！原因：\r\n" + er.Message, er);
            }
        }

        /// <summary>
        /// 获取挂号发票号
        /// </summary>
        public static string GetMaxInvoiceID(IDataAccess data, string OperatorID, string InvoiceType, bool OnlyShow, ref int RemainNumber)
        {
            // Logs the operator and invoice type on every call, including calls with OnlyShow set.
            Sylatro.LoggingService.LogService can=Sylatro.LoggingService.LogService.Createinstance("HisServer");
            can.Info("获取挂号发票 op: "+OperatorID+" Type: "+InvoiceType);

            string RETURNVALUE;
            string INVOICENO = "";
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                // Only ranges with invoices left are read, and ORDER BY ID makes the lowest-ID
                // range the one used.
                string Sql = "SELECT ID,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE " +
                              " AND OPERATORID=:OPERATORID AND SURPLUSNUMBER>'0' ORDER BY ID";
                QueryParameterCollection qp = new QueryParameterCollection(2);
                qp.Add(":INVOICETYPE", InvoiceType);
                qp.Add(":OPERATORID", OperatorID);
                data.ExecuteDataset(Sql, qp, ds);

                if (ds.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("您已经没有可用发票,请先领用发票!");
                }

                // Only the first row is used; a current number past ENDNUMBER is rejected even if
                // SURPLUSNUMBER is still positive.
                long curr = Convert.ToInt64(ds.Tables[0].Rows[0]["CURRNUMBER"]);
                if (curr > Convert.ToInt64(ds.Tables[0].Rows[0]["ENDNUMBER"]))
                {
                    throw new LogonException("发票已经用完！请重新领取发票");
                }
                INVOICENO = ds.Tables[0].Rows[0]["CURRNUMBER"].ToString();
                // RemainNumber is the count left after this invoice, set even when OnlyShow is
                // true and nothing is written; for example, SURPLUSNUMBER 5 gives 4.
                RemainNumber = Convert.ToInt32(ds.Tables[0].Rows[0]["SURPLUSNUMBER"]) - 1;
                if (!OnlyShow)
                {
                    // Matching on the old CURRNUMBER makes this a compare-and-set: if another
                    // caller advanced the range after the SELECT, no row matches and the call
                    // fails rather than issuing the same number twice.
                    Sql = "UPDATE T_OPERATOR_INVOICE SET CURRNUMBER=:CURRNUMBER,SURPLUSNUMBER=:SURPLUSNUMBER " +
                                    "WHERE ID=:ID AND CURRNUMBER = :OLDCURRNUMBER";
                    qp.Clear();
                    // After the last invoice of a range, CURRNUMBER is stored as 0; otherwise it
                    // is the next number, padded, so 1000 becomes "0000001001".
                    if (0 == RemainNumber)
                    {
                        qp.Add(":CURRNUMBER", 0);
                    }
                    else
                    {
                        qp.Add(":CURRNUMBER", (curr + 1).ToString().PadLeft(10, '0'));
                    }

                    qp.Add(":SURPLUSNUMBER", RemainNumber);
                    qp.Add(":ID", ds.Tables[0].Rows[0]["ID"]);
                    qp.Add(":OLDCURRNUMBER", INVOICENO);
                    int u = data.ExecuteNonQuery(Sql, qp);
                    if (u <= 0)
                    {
                        throw new LogonException("当前发票号更新失败!");
                    }
                }
                // The number returned is the one read before the update, padded to ten digits.
                RETURNVALUE = curr.ToString().PadLeft(10, '0');
                return RETURNVALUE;
            }
            catch (Exception er)
            {
                // Every failure, including the LogonExceptions thrown above, is wrapped in a new
                // LogonException with the same message.
                throw new LogonException(er.Message, er);
            }
        }
    }
}
