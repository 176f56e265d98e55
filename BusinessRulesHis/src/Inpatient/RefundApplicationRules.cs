/*
 * Exposes refund application records to callers by wrapping each RefundApplicationDAO call in the
 * same connection pattern: create an IDataAccess from DataAccessFactory.instance, open it, build a
 * DAO on it, and close it in finally. The class holds no state, so every call gets its own
 * connection and nothing is shared between calls. Only insertEntity, updateEntity and deleteEntity
 * start a SingleTransaction, committing on success and rolling back before rethrowing on failure;
 * the other methods run their DAO call on the open connection without one. Any exception raised
 * inside a try block reaches the caller as a LogonException carrying the original message and the
 * original exception as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Inpatient;
using Sylatro.ExceptionManagement;
using EntityDAO.His;

namespace BusinessRules.His.Inpatient
{
    public class RefundApplicationRules
    {
        #region 构造函数
        /// <summary>
        /// Nothing is set up here; each method acquires and releases its own IDataAccess, so one
        /// instance can be reused for any number of calls.
        /// </summary>
        public RefundApplicationRules()
        { }
        #endregion

        #region 新增记录
        /// <summary>
        /// Stamps every row of the first table with one new application number and a per-row detail
        /// number, inserts the set, and hands the number back through refundAppID, with the
        /// stamping and the insert inside one transaction.
        /// </summary>
        public void insertEntity(DataSet entityData,out string refundAppID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Open and Begin run before the try, so an exception from either reaches the caller as
            // thrown rather than wrapped in LogonException.
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                string serialNo = "";
                // The serial is read through the same dataAccess that the transaction wraps, and
                // it is fetched before any row is written.
                serialNo = InHosMaxSerialNo.GetMaxSerialNo(dataAccess, "H_REFUNDAPPLICATION_RECORD");
                // Short values are padded to ten characters, e.g. 4521 becomes 0000004521; a value
                // already ten or more characters long is left unchanged, and a null serial throws
                // here, which rolls back and surfaces as LogonException.
                serialNo = serialNo.PadLeft(10, '0');
                // Detail numbers start at 1 and follow row order, so three rows get
                // APPLICATIONDETAILID 1, 2 and 3, all sharing the same APPLICATIONID; only
                // Tables[0] is stamped, and an empty table skips the loop while the insert still
                // runs.
                int i = 1;
                //退药申请主键
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Between BeginEdit and EndEdit the two column writes are held as a proposed
                    // version and applied together.
                    row.BeginEdit();
                    row["APPLICATIONID"] = serialNo;
                    row["APPLICATIONDETAILID"] = i;
                    row.EndEdit();
                    i++;
                }
                //退药申请插入
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                // The DAO receives the DataSet with the keys assigned above already in each row of
                // the first table.
                refundApplicationDAO.insertEntity(entityData);


                // refundAppID is set before Commit; if Commit throws, the exception propagates and
                // the caller never reads this value.
                refundAppID = serialNo;
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the wrap so the stamped insert is undone; an exception
                // thrown by Rollback itself would replace the original one.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after a commit and after the rethrow alike, so the connection does
                // not outlive the call once the try has been entered.
                dataAccess.Close();
            }
        }
        #endregion

        #region 更新记录
        /// <summary>
        /// Hands the caller's DataSet straight to the DAO inside a transaction; unlike
        /// insertEntity, no keys or values are assigned here.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {

                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                refundApplicationDAO.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 删除记录
        /// <summary>
        /// Same transaction pattern as updateEntity; which rows are removed is left to the DAO,
        /// given the DataSet passed in.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                refundApplicationDAO.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据主键查找记录
        /// <summary>
        /// Read-only lookup with no transaction; the DataSet is returned before finally closes the
        /// connection, which works because an ADO.NET DataSet holds its data apart from the
        /// connection.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Overload taking an ArrayList of key values; the list is handed to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据退药申请单号查询是否存在记录
        /// <summary>
        /// Returns the DAO's answer as is; a database error is not turned into false but thrown as
        /// LogonException.
        /// </summary>
        public bool IsHaveRecord(string refundApplicationID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.IsHaveRecord(refundApplicationID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion


        #region 根据住院号及明细账户编号查询记录
        /// <summary>
        /// Fills two out DataSets in sequence on one connection: charge details first, then the
        /// Leechdom record only when the charge set has rows; callers must handle
        /// inHosLeechdomRecord being null when no charge detail matched.
        /// </summary>
        public void GetInHosChargeInfo(string refundApplicationID, out DataSet inHosChargeDetailData, out DataSet inHosLeechdomRecord, string strOperator, string OperatorOffice, bool Operation, bool YJ)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                inHosChargeDetailData = refundApplicationDAO.GetInHosChargeInfo(refundApplicationID, strOperator, OperatorOffice, Operation, YJ);
                // The lookup is by table name, so the charge DataSet has to contain a table named
                // H_INHOSCHARGE_DETAIL; if the indexer finds none it returns null and the Rows
                // access throws, surfacing as LogonException.
                if (inHosChargeDetailData.Tables["H_INHOSCHARGE_DETAIL"].Rows.Count > 0)
                {
                    inHosLeechdomRecord = refundApplicationDAO.GetLeechdomInfo(refundApplicationID);
                }
                else
                {
                    inHosLeechdomRecord = null;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Overload returning only the charge set, with no operator, office or flag arguments and
        /// no Leechdom query.
        /// </summary>
        public void GetInHosChargeInfo(string refundApplicationID, out DataSet dsCharge)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                dsCharge = refundApplicationDAO.GetInHosChargeInfo(refundApplicationID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Unlike the first GetInHosChargeInfo overload, the Leechdom query here is not gated on
        /// the charge set having rows; both calls run in order on the same connection.
        /// </summary>
        public void GetInHosChargeInfoBarringYJ(string refundApplicationID, out DataSet dsCharge, out DataSet dsLeechdom, string strOperator, string OperatorOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                dsCharge = refundApplicationDAO.GetInHosChargeByInHosIDBarringYJ(refundApplicationID, strOperator, OperatorOffice);
                dsLeechdom = refundApplicationDAO.GetLeechdomInfo(refundApplicationID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 查询退药申请剂数
        /// <summary>
        /// Parameterless overload; the three FindApplicationLeechdom overloads differ only in which
        /// arguments reach the DAO.
        /// </summary>
        public DataSet FindApplicationLeechdom()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindApplicationLeechdom();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据住院号申请退药标志明细账户编号查询申请单
        /// <summary>
        /// Returns the DAO's bool for the given inpatient ID, mark and detail account; the mark is
        /// passed as a string here, while UpdateEscapeChargeMarkByDetailAccountID takes it as an
        /// int.
        /// </summary>
        public bool FindIsHaveRecord(string inHosID, string crrentInhosMark, string detailAccountID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindIsHaveRecord(inHosID, crrentInhosMark, detailAccountID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据退药申请单号查询申请单剂数
        /// <summary>
        /// Takes one application number and passes it on; empty or null values reach the DAO as
        /// given.
        /// </summary>
        public DataSet FindApplicationLeechdom(string applicationID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindApplicationLeechdom(applicationID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据住院号查询退药申请信息
        /// <summary>
        /// Single-argument read keyed on the inpatient ID, run without a transaction.
        /// </summary>
        public DataSet FindApplicationInfoByInHosID(string inHosID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindApplicationInfoByInHosID(inHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据住院号查询退药剂数信息
        /// <summary>
        /// Three-argument form; the overload below adds applicationMark and otherwise follows the
        /// same open, query, close steps.
        /// </summary>
        public DataSet FindRefundapplication(string inHosID, string crrentInhosMark, string detailAccountID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindRefundapplication(inHosID, crrentInhosMark, detailAccountID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        /// <summary>
        /// applicationMark is forwarded as a fourth string with no checks at this layer.
        /// </summary>
        public DataSet FindRefundapplication(string inHosID, string crrentInhosMark, string detailAccountID, string applicationMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindRefundapplication(inHosID, crrentInhosMark, detailAccountID, applicationMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #region 根据住院号判断是不是首次退药及首次退药收据是否打印
        /// <summary>
        /// Read-only check with no transaction; the bool comes straight from the DAO, and errors
        /// surface as LogonException rather than as false.
        /// </summary>
        public bool IsLeechdomBack(string inHosID, string currentInhosMark, string detailAccountID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.IsLeechdomBack(inHosID, currentInhosMark, detailAccountID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据退药申请单号查询退药剂数按药局分组
        /// <summary>
        /// Adds pharmacyId to the application-number lookup; both strings go to the DAO unchecked,
        /// so null or empty values arrive as given.
        /// </summary>
        public DataSet FindApplicationLeechdom(string applicationID, string pharmacyId)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindApplicationLeechdom(applicationID, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据退药申请单ID查询相关记录
        /// <summary>
        /// Read-only; same open, query, close pattern as the other lookups, returning the DAO's
        /// DataSet directly.
        /// </summary>
        public DataSet QueryRecordByRefundApplicationID(string refundApplicationID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.QueryRecordByRefundApplicationID(refundApplicationID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据明细账户编号住院号当前子状态更新逃逸操作退药标志
        /// <summary>
        /// Returns the DAO's int unchanged; this write runs on the open connection without a
        /// SingleTransaction, so no Commit or Rollback happens at this layer and the DAO's work is
        /// not grouped with other calls here.
        /// </summary>
        public int UpdateEscapeChargeMarkByDetailAccountID(string detailAccountID, string inhosID, int currentInhosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.UpdateEscapeChargeMarkByDetailAccountID(detailAccountID, inhosID, currentInhosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据退药申请ID查询相关记录
        /// <summary>
        /// Differs from QueryRecordByRefundApplicationID only in which DAO method is called; both
        /// take a single application ID string and return the DataSet before the connection closes.
        /// </summary>
        public DataSet FindAllInfo(string applicationID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                RefundApplicationDAO refundApplicationDAO = new RefundApplicationDAO(dataAccess);
                return refundApplicationDAO.FindAllInfo(applicationID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
    }
}
