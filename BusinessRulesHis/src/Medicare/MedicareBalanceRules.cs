//========================================================================
// $File    : MedicareBalanceRules.cs
// $Description:
//     MedicareBalanceRules.cs类功能描述:医保病人支出费用结算表
//========================================================================


using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;

namespace BusinessRules.His.Medicare
{
    
    /// <summary>
    /// Business rules for settlement records. Writes run in one transaction per call and roll back
    /// on failure. Reads use no transaction.
    /// </summary>
    public class MedicareBalanceRules
    {
        /// <summary>
        /// The class has no fields, so instances hold no state. Every method opens its own
        /// connection, uses it for one call, and closes it.
        /// </summary>
        public MedicareBalanceRules()
        {
        }

        /// <summary>
        /// 插入数据库，实体传入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            // The transaction starts before try, so a failure in Begin is not wrapped as
            // LogonException, and nothing is rolled back.
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                // The DAO is built on the oda that carries the transaction, so the insert below is
                // committed or rolled back together with it.
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                myDao.insertEntity(entityData);
                st.Commit();
            }
            catch (Exception theException)
            {
                // The rollback runs before the rethrow, so the caller sees the failure only after
                // the database changes are undone.
                st.Rollback();
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 更新数据库数据，实体传入
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // Update uses the same order as insert. Commit runs only if the DAO call returns
                // without throwing.
                myDao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception theException)
            {
                st.Rollback();
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 删除数据库数据，实体传入
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // If the DAO throws partway through the delete, the catch rolls the transaction
                // back, so no partial delete is committed.
                myDao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception theException)
            {
                st.Rollback();
                // The wrapped exception keeps the original as InnerException, so the database
                // error stays reachable after the rethrow.
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 根据表的主键查找表的信息,返回DataSet结果集
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet
            FindByPrimaryKey(object strKeyValue)
        {
            // Reads start no transaction. The connection exists only for this query and is closed
            // in finally.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // finally runs after the return value is computed, so the connection is closed
                // before the caller receives the DataSet. A DataSet does not depend on the open
                // connection, so it can still be used.
                return myDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// KeyValue中存主键的ID
        /// </summary>
        /// <param name="KeyValue">ArrayList存储主键</param>
        /// <returns></returns>
        public DataSet
            FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // Overloads are chosen by the argument's compile-time type, so a call with an
                // ArrayList comes here, not to the object overload. The list reaches the DAO
                // unchanged.
                return myDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 根据住院号查找数据
        /// CurrentMark值为0;
        /// CurrentMark值为1;
        /// CurrentMark值为2;
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet getMedicareBalance(string inHosID, int currentMark)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // currentMark is passed through unchanged. This method does not restrict it to the
                // 0, 1 and 2 that the summary lists, so any other value goes straight to the DAO
                // query.
                return myDao.getMedicareBalance(inHosID, currentMark);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 根据时间、返利公司查找数据
        /// </summary>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="rebateID"></param>
        /// <returns></returns>
        public DataSet MedicareBalanceReport(string beginTime, string endTime,string rebateID)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // The dates arrive as strings and are passed on without parsing or checks, so
                // their format and the range bounds are decided entirely by the DAO's query.
                return myDao.MedicareBalanceReport(beginTime, endTime, rebateID);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// 根据住院号查找数据
        /// CurrentMark值为0;
        /// CurrentMark值为1;
        /// CurrentMark值为2;
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet getMedicareBalance_Leave(string inHosID, int currentMark)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // This takes the same arguments as getMedicareBalance but calls a separate DAO
                // query, so the two can return different rows for the same inHosID and
                // currentMark.
                return myDao.getMedicareBalance_Leave(inHosID, currentMark);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }

        /// <summary>
        /// Reverses a settlement in one transaction. It deletes or reverts the settlement, returns
        /// the discharge audit to its prior state, and deletes the insurance report entry for the
        /// stay. If any step fails, all three are rolled back, so the settlement, audit and report
        /// state never disagree.
        /// </summary>
        public void BalanceReturn(string balanceID, string inhosID,int currentMark)
        {
            // One connection is opened for the whole reversal and shared by all three DAOs created
            // below.
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            // Begin runs before the first DAO call, so every change made by the three steps below
            // belongs to this one transaction.
            st.Begin();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // All three DAOs share the same oda, which is what puts them inside the single
                // transaction begun above.
                myDao.BalanceReturn(balanceID);
                //退回医保状态---审批状态
                EntityDAO.His.Medicare.MedicareInOutAuditingDAO myInOutDao = new EntityDAO.His.Medicare.MedicareInOutAuditingDAO(oda);
                // inhosID and currentMark must identify the same stay as balanceID. This method
                // never checks that they match.
                myInOutDao.OutAuditingReturn(inhosID, currentMark);
                //退回医保状态---上报状态
                EntityDAO.His.Medicare.MedicareTypeReportDAO myReportDao = new EntityDAO.His.Medicare.MedicareTypeReportDAO(oda);
                // The report entry is removed last. If this step throws, the settlement and audit
                // changes already made are undone by the rollback in the catch block.
                myReportDao.deleteMedicareReport(inhosID, currentMark);
                // A single Commit covers all three steps. There is no commit between them, so no
                // step's change becomes permanent on its own.
                st.Commit();
            }
            catch (Exception theException)
            {
                // The rollback undoes whichever of the three steps had already run before the
                // failure.
                st.Rollback();
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                // The shared connection is closed only after the commit or rollback, so none of
                // the three DAOs may go on using it afterwards.
                oda.Close();
            }
        }
        #region 报表投保付款
        /// <summary>
        /// 医保付款报表投保付款
        /// </summary>
        /// <param name="strMonth"></param>
        /// <param name="rebateName"></param>
        /// <returns></returns>
        public DataSet ReportBofudan(string strMonth,string rebateName)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // strMonth and rebateName are passed through unchanged. This report is a read with
                // no transaction.
                return myDao.ReportBofudan(strMonth,rebateName);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }
        #endregion

        #region 追付费用明细
        /// <summary>
        /// 追付费用明细
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet ReportTbfymx(string beginDate, string endDate)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // beginDate and endDate are strings passed straight to the DAO. No parsing or
                // ordering check happens here.
                return myDao.ReportTbfymx(beginDate, endDate);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }
        #endregion


        #region 健康险更新数据状态
        /// <summary>
        /// 插入结算数据，实体传入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertBalanceEntity(System.Data.DataSet entityData)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            SingleTransaction st = new SingleTransaction(oda);
            st.Begin();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // This calls a separate DAO insert from insertEntity but follows the same pattern:
                // commit on success, rollback and LogonException on failure.
                myDao.insertBalanceEntity(entityData);
                st.Commit();
            }
            catch (Exception theException)
            {
                st.Rollback();
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                oda.Close();
            }
        }
        #endregion




        /// <summary>
        /// 根据住院号查找数据
        /// CurrentMark值为0;
        /// CurrentMark值为1;
        /// CurrentMark值为2;
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet getMedicareBalanceRecord(string inHosID, int currentMark)
        {
            IDataAccess oda = DataAccessFactory.instance.CreateDataAccess();
            oda.Open();
            try
            {
                EntityDAO.His.Medicare.MedicareBalanceDAO myDao = new EntityDAO.His.Medicare.MedicareBalanceDAO(oda);
                // This takes the same arguments as getMedicareBalance but uses its own DAO query,
                // so its results are not guaranteed to match that method's.
                return myDao.getMedicareBalanceRecord(inHosID, currentMark);
            }
            catch (Exception theException)
            {
                throw new LogonException(theException.Message, theException);
            }
            finally
            {
                // The finally block closes the connection whether the query returned or threw,
                // after any LogonException has been created.
                oda.Close();
            }
        }
    }
}
