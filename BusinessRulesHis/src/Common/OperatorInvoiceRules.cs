/*
 * Each query and write method opens its own connection from DataAccessFactory.instance, builds an
 * OperatorInvoiceDAO on it, makes one DAO call and closes the connection in a finally block, so no
 * connection or other state is kept between calls. Any exception from the DAO call reaches the
 * caller as a LogonException that carries the original message and keeps the original as its inner
 * exception. InsertEntity and UpdateEntity run their work inside a SingleTransaction and roll it
 * back on failure. InsertEntity also gives each newly added row of the first table a fresh serial
 * ID before the insert.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Common;
using System.Data;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 統一密号档案管理
    /// </summary>
    public class OperatorInvoiceRules
    {
        #region OperatorInvoiceRules
        /// <summary>
        /// The class has no fields, so any instance behaves the same as any other.
        /// </summary>
        public OperatorInvoiceRules()
        {
        }
        #endregion
        #region FindByCustom
        /// <summary>
        /// 根据条件取得统一密号档案记录
        /// </summary>
        public DataSet FindByCustom(object strValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The DAO is built before the try, so a failure here skips the wrapping and leaves the
            // connection open.
            OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
            try
            {
                // The DataSet comes straight from the DAO, and strValue is passed through with no
                // check.
                return dao.FindByCustom(strValue);
            }
            catch (Exception ex)
            {
                // Every kind of failure is turned into one exception type. Callers still reach the
                // real cause through InnerException, and the message text stays the same.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs both after a normal return and after the wrapped exception is thrown.
                data.Close();
            }
        }
        #endregion

        #region FindAll
        /// <summary>
        /// 取得统一密号档案所有纪录
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
            try
            {
                return dao.FindAll();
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

        #endregion
        #region InsertEntity
        /// <summary>
        /// 新增统一密号档案（dataset）
        /// </summary>
        public void InsertEntity(DataSet EntityData)
        {
            // Both the serial number lookups and the insert run on this one connection, inside the
            // transaction started below.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {               
                OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
                //设置ID号
                string strID;
                // Only the first table is visited. Suppose it holds three rows, two Added and one
                // Modified: GetMaxSerialNo is called twice and each result goes into its own row.
                // A DataSet with no tables, or a null one, throws here, inside the try, so it is
                // rolled back and wrapped.
                foreach (DataRow row in EntityData.Tables[0].Rows)
                {
                    // Only Added rows get a new ID; other rows keep the ID they already have.
                    if (row.RowState == DataRowState.Added)
                    {
                        // Each serial number is taken on the same connection and inside the
                        // transaction, one call per new row.
                        strID = MaxSerialNo.GetMaxSerialNo(data, "T_OPERATOR_INVOICE");
                        
                        // This overwrites whatever ID the added row already held.
                        row["ID"] = strID;
                    }
                }
                // The insert runs only after the loop ends, so every added row already carries its
                // new ID.
                dao.insertEntity(EntityData);
                // Commit is reached only if every ID lookup and the insert returned without
                // throwing.
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow, and the finally block closes the connection
                // after both.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region UpdateEntity
        /// <summary>
        /// 更新统一密号档案（dataset）
        /// </summary>
        public void UpdateEntity(DataSet EntityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                // The whole DataSet goes to the DAO in one call. A failure there rolls back
                // whatever that call wrote inside the transaction.
                dao.updateEntity(EntityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion
        #region FindByBeginAndEnd
        /// <summary>
        /// 通过开始和终止号段查找数据
        /// </summary>
        public DataSet FindByBeginAndEnd(string BeginNumber, string EndNumber,string InvoiceType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
                // The three range arguments go to the DAO unchanged, and no operator filter is
                // passed.
                return dao.FindByBeginAndEnd(BeginNumber,EndNumber,InvoiceType);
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
        #endregion

        #region GetSumUseInvoive
        /// <summary>
        /// 操作员已经使用的号段
        /// </summary>
        public string GetSumUseInvoive(string strInvoiceType, string strOperatorNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
                // This overload returns the DAO's string for one invoice type and one operator,
                // where the other overload returns a DataSet.
                return dao.GetSumUseInvoive(strInvoiceType,strOperatorNo);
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
        /// <summary>
        /// Same total for one invoice type across all operators, returned as a DataSet.
        /// </summary>
        public DataSet GetSumUseInvoive(string strInvoiceType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
                return dao.GetSumUseInvoive(strInvoiceType);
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
        #endregion

        #region GetCurTemporaryInvoiceNo
        /// <summary>
        /// Passes the invoice type and operator ID to the DAO unchanged, and follows the same open,
        /// wrap and close pattern as the other reads.
        /// </summary>
        public DataSet GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
                return dao.GetCurTemporaryInvoiceNo(InvoiceType, OperatorID);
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
        #endregion

        public DataSet GetDistinctOperatorInvoive(string strOperatorNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
                // The operator number is passed through to the DAO with no check.
                return dao.GetDistinctOperatorInvoive(strOperatorNo);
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

        #region FindByBeginAndEnd[String BeginNumber, String EndNumber, String InvoiceType, String operatorId]
        /// <summary>
        /// 通过开始和终止号段查找数据
        /// </summary>
        public DataSet FindByBeginAndEnd(string BeginNumber, string EndNumber, string InvoiceType, string operatorId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OperatorInvoiceDAO dao = new OperatorInvoiceDAO(data);
                // Same as the three-argument FindByBeginAndEnd, except that operatorId is also
                // passed to the DAO.
                return dao.FindByBeginAndEnd(BeginNumber, EndNumber, InvoiceType, operatorId);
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
        #endregion
    }
}
