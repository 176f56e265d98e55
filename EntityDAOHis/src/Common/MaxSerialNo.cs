/*
 * Hands out increasing numbers kept in database counter tables, and hands out invoice numbers from
 * each operator's invoice batches. The counters are one per operation mark, one per LEECHDOMNO and
 * one per NODEID. Each counter method increments the row, inserts it at 1 when it is missing, then
 * reads the value back on the same connection. Overloads without an IDataAccess argument open
 * their own connection, run the work in a SingleTransaction, commit or roll back, and close.
 * Overloads that take an IDataAccess run on the caller's connection and leave the commit to the
 * caller. Failures in the counter and invoice methods come back as LogonException with the cause
 * kept as inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary> 
    /// MaxSerialNo 数据实体访问类。
    /// </summary> 
    public class MaxSerialNo:IEntityDAO
    {
        private IDataAccess data;
        /// <summary>
        /// The parameterless constructor leaves data null; the static helpers below take their
        /// IDataAccess as an argument instead.
        /// </summary>
        public MaxSerialNo()
        {
        }
        public MaxSerialNo(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 获得业务流水号，该方法只给自己调用
        /// </summary>
        /// <param name="OperationMarkName">业务流水号名称</param>
        public string GetMaxSerialNo(string OperationMarkName)
        {
            // Increments the counter for OperationMarkName in a connection and transaction of its
            // own, so the number is committed apart from any work the caller has open.
            string serialNo = "0";
            string strSQL = "";

            // A fresh connection from the factory is used here rather than the field, which keeps
            // this increment out of the caller's transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            // The transaction begins before the UPDATE, so the increment, the optional insert and
            // the read-back commit or roll back as one unit.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                // Incrementing before reading makes the returned value the one this call produced,
                // e.g. MAXVALUE 41 becomes 42 and "42" is returned.
                strSQL = "UPDATE T_SERIALNO SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK= @OPERATIONMARK ";
                QueryParameterCollection qp = new QueryParameterCollection(1);
                qp.Add("@OPERATIONMARK", OperationMarkName);
                int AffectedRows = data.ExecuteNonQuery(strSQL, qp);
                // Zero affected rows means there is no counter row for this mark yet; the insert
                // starts it at 1, which the read below then returns, and it reuses the same
                // parameter collection.
                if (AffectedRows == 0)
                {
                    strSQL = "INSERT INTO T_SERIALNO(OPERATIONMARK,MAXVALUE)";
                    strSQL += " VALUES(@OPERATIONMARK, 1)";

                    data.ExecuteNonQuery(strSQL, qp);
                }
                strSQL = "SELECT MAXVALUE FROM T_SERIALNO WHERE OPERATIONMARK=@OPERATIONMARK";
                // The initial "0" in serialNo is never returned, because any failure leaves
                // through the catch instead.
                serialNo = data.ExecuteScalar(strSQL, qp).ToString();

                trans.Commit();
                return serialNo;
            }
            catch (Exception ex)
            {
                // Rolling back undoes the increment, so a failed call uses up no number.
                trans.Rollback();
                throw new LogonException("获取最大序列号失败！原因：\r\n" + ex.Message, ex);
            }
            finally
            {
                // Close runs after commit, after rollback and after the rethrow, so the factory
                // connection is released on every path.
                data.Close();
            }
        }
        /// <summary>
        /// 获得业务流水号，该方法可以外部调用
        /// </summary>
        /// <param name="OperationMarkName">业务流水号名称</param>
        public static string GetMaxSerialNo(IDataAccess data, string OperationMarkName)
        {
            // Runs the same increment, insert and read sequence as the instance overload, but on
            // the caller's connection with no transaction of its own, so atomicity and the commit
            // are up to the caller.
            try
            {
                string serialNo;
                string strSQL = "";
                strSQL = "UPDATE T_SERIALNO SET MAXVALUE=MAXVALUE+1 WHERE OPERATIONMARK= @OPERATIONMARK ";
                QueryParameterCollection qp = new QueryParameterCollection(1);
                qp.Add("@OPERATIONMARK", OperationMarkName);
                int AffectedRows = data.ExecuteNonQuery(strSQL, qp);
                if (AffectedRows == 0)
                {
                    strSQL = "INSERT INTO T_SERIALNO(OPERATIONMARK,MAXVALUE)";
                    strSQL += " VALUES(@OPERATIONMARK, 1)";

                    data.ExecuteNonQuery(strSQL, qp);
                }
                strSQL = "SELECT MAXVALUE FROM T_SERIALNO WHERE OPERATIONMARK=@OPERATIONMARK";
                serialNo = data.ExecuteScalar(strSQL, qp).ToString();
                return serialNo;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大序列号失败！原因：\r\n" + ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取最大诊疗单序列号
        /// </summary>
        /// <param name="LeechdomNo">诊疗室号</param>
        /// <param name="Data">数据层</param>
        public static string GetLeechdomMaxValue(string LeechdomNo, IDataAccess Data)
        {
            // Runs the same increment, insert-at-1 and read-back pattern against
            // T_LEECHDOM_MAXVALUE keyed by LEECHDOMNO; Convert.ToString turns a null scalar into
            // an empty string instead of throwing.
            string value = string.Empty;
            string Sql = string.Empty;
            try
            {
                Sql = "UPDATE T_LEECHDOM_MAXVALUE SET MAXVALUE=MAXVALUE+1 WHERE LEECHDOMNO=@LEECHDOMNO";
                QueryParameterCollection qp = new QueryParameterCollection(1);
                qp.Add("@LEECHDOMNO", LeechdomNo);
                int AffectedRows = Data.ExecuteNonQuery(Sql, qp);
                if (AffectedRows == 0)
                {
                    Sql = "INSERT INTO T_LEECHDOM_MAXVALUE(LEECHDOMNO,MAXVALUE)";
                    Sql += " VALUES(@LEECHDOMNO,1)";
                    Data.ExecuteNonQuery(Sql, qp);
                }
                Sql = "SELECT MAXVALUE FROM T_LEECHDOM_MAXVALUE WHERE LEECHDOMNO=@LEECHDOMNO";
                value = Convert.ToString(Data.ExecuteScalar(Sql, qp));
                return value;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取最大序列号失败！原因：\r\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 返回发票最大号码
        /// </summary>
        /// <param name="data">数据访问接口</param>
        /// <param name="OperatorID">员工代码</param>
        /// <param name="InvoiceType">单据类型</param>
        /// <param name="OnlyShow">是否只查看</param>
        /// <param name="RemainNumber">剩余张数</param>
        /// <returns>发票EndNumber</returns>
        public static string GetMaxInvoiceID(IDataAccess data,
            string OperatorID, string InvoiceType, bool OnlyShow,ref int RemainNumber)
        {
             // Returns the current number of the operator's earliest invoice batch that still has
             // stock and, unless OnlyShow is set, advances that batch by one.
             DataSet dsInvoice = new DataSet();
            try
            {
                //从T_OPERATOR_INVOICE里取规则
                string strSQL = "SELECT ID,STARTNUMBER,CURRNUMBER,ENDNUMBER,SURPLUSNUMBER " +
                             "FROM T_OPERATOR_INVOICE WHERE INVOICETYPE=:INVOICETYPE " +
                             " AND OPERATORNO=:OPERATORNO AND SURPLUSNUMBER>'0' ORDER BY ID";
                 
                // Only batches with SURPLUSNUMBER above zero are read, ordered by ID, so row 0
                // below is the earliest such batch and batches are used up in ID order.
                QueryParameterCollection queryParameters = new QueryParameterCollection(2);
                queryParameters.Add(":INVOICETYPE", InvoiceType);
                queryParameters.Add(":OPERATORNO", OperatorID);

                data.ExecuteDataset(strSQL, queryParameters, dsInvoice);
                // When no batch has stock left, this LogonException is rewrapped by the catch
                // below with the same message.
                if (dsInvoice.Tables[0].Rows.Count == 0)
                {
                    throw new LogonException("您已经没有可用发票,请先领用发票!");
                }
                int CurrNumber = Convert.ToInt32(dsInvoice.Tables[0].Rows[0]["CURRNUMBER"]);

                // A CURRNUMBER past ENDNUMBER ends the call even if the batch's surplus count is
                // still above zero.
                if (CurrNumber > Convert.ToInt32(dsInvoice.Tables[0].Rows[0]["ENDNUMBER"]))
                    throw new LogonException("发票已经用完！请重新领取发票");

                // RemainNumber is the count left after this invoice, e.g. SURPLUSNUMBER 5 gives 4,
                // and it is set even when OnlyShow is true.
                RemainNumber = Convert.ToInt32(dsInvoice.Tables[0].Rows[0]["SURPLUSNUMBER"]) - 1; 

                if ( !OnlyShow)//不仅仅是浏览,更新currnumber的值
                {
                    // Matching on the old CURRNUMBER is an optimistic check: if another caller
                    // advanced the batch after the read, no row matches and the call fails instead
                    // of issuing one number twice; reading 1001 writes 1002.
                    strSQL = "UPDATE T_OPERATOR_INVOICE SET CURRNUMBER=:CURRNUMBER," +
                             "SURPLUSNUMBER=:SURPLUSNUMBER WHERE ID=:ID AND CURRNUMBER=:OLDCURRNUMBER";
                    // Clearing the collection drops the two query parameters, so it carries only
                    // the four that the UPDATE names.
                    queryParameters.Clear();
                    queryParameters.Add(":CURRNUMBER", CurrNumber + 1);
                    queryParameters.Add(":ID", dsInvoice.Tables[0].Rows[0]["ID"]);
                    queryParameters.Add(":OLDCURRNUMBER", CurrNumber);

                    queryParameters.Add(":SURPLUSNUMBER", RemainNumber);

                    int AffectedRows = data.ExecuteNonQuery(strSQL, queryParameters);
                    // Zero affected rows, for example when the old-number check fails, raises an
                    // exception so the caller's transaction can roll back.
                    if (!(AffectedRows > 0))
                    {
                      //no update row affected
                        throw new LogonException("您还没领取发票,请先领用发票!");
                     }
                }
                // The number returned is the one read before the update, left-padded to ten
                // digits, e.g. 1234 gives "0000001234".
                return (CurrNumber.ToString().PadLeft(10, '0'));
            }
            catch (Exception ex)
            {
                // The inner message is reused, so callers see the original text, such as the
                // message about having no invoices.
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 在独立事务中返回发票最大号码
        /// </summary>
        /// <param name="OperatorNo">员工代码</param>
        /// <param name="InvoiceType">单据类型</param>
        /// <param name="OnlyShow">是否只查看</param>
        /// <param name="RemainNumber">剩余张数</param>
        /// <returns>当前发票号码</returns>
        public static string GetMaxInvoiceID(string OperatorNo,string InvoiceType,bool OnlyShow,
            ref int RemainNumber)
        {
            // Runs the invoice lookup and the advance in a connection and transaction of their
            // own, so they commit or roll back as one unit.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                // RemainNumber passes through by ref, so the caller sees the value set inside even
                // if the commit then fails.
                string strInvoice = GetMaxInvoiceID(data,OperatorNo,InvoiceType,OnlyShow,ref RemainNumber);
                trans.Commit();
                return strInvoice;
            }
            catch (Exception ex)
            {
                // Rolling back undoes the CURRNUMBER advance when anything fails, so no invoice
                // number is used up.
                trans.Rollback();
                throw new LogonException("获取当前票号失败！原因：\r\n" + ex.Message, ex);
            }
            finally
            {
                // Close runs on every path, so the factory connection is always released.
                data.Close();
            }

        }
        /// <summary>
        /// 返回下一个节点编码
        /// </summary>
        /// <param name="data">数据访问接口</param>
        /// <param name="NodeID">节点编号</param>
        /// <returns>下一个节点编码</returns>
       public static string GetMaxNodeNo(IDataAccess data, string NodeID)
        {
            // Per-node counter in T_CODEX_NODENO, using the same increment, insert-at-1 and
            // read-back sequence on the caller's connection; the first call for a node returns
            // "1".
            try
            {
                string serialNo;
                string strSQL = "";
                strSQL = "UPDATE T_CODEX_NODENO SET NODEMAXNO=NODEMAXNO+1 WHERE NODEID= @NODEID ";
                QueryParameterCollection qp = new QueryParameterCollection(1);
                qp.Add("@NODEID", NodeID);
                int AffectedRows = data.ExecuteNonQuery(strSQL, qp);
                if (AffectedRows == 0)
                {
                    strSQL = "INSERT INTO T_CODEX_NODENO(NODEID,NODEMAXNO)";
                    strSQL += " VALUES(@NODEID, 1)";

                    data.ExecuteNonQuery(strSQL, qp);
                }
                strSQL = "SELECT NODEMAXNO FROM T_CODEX_NODENO WHERE NODEID=@NODEID";
                serialNo = data.ExecuteScalar(strSQL, qp).ToString();
                return serialNo;
            }
            catch (Exception ex)
            {
                throw new LogonException("获取树节点最大序列号失败！原因：\r\n" + ex.Message, ex);
            }
       }
            #region IEntityDAO 成员
        /// <summary>
        /// This class has no entity of its own to load or save, so each IEntityDAO member throws
        /// NotSupportedException.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            throw new NotSupportedException();
        }

        public void deleteEntity(DataSet entityData)
        {
            throw new NotSupportedException();
        }

        public void insertEntity(DataSet entityData)
        {
            throw new NotSupportedException();
        }

        public void updateEntity(DataSet entityData)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
