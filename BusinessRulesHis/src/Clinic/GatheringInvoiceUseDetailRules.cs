/*
 * Wraps the invoice use detail DAO so that each public call opens its own connection from
 * DataAccessFactory.instance, hands it to a new GatheringInvoiceUseDetailDAO, and closes it in a
 * finally block. The three writes (insert, update and delete of a DataSet) run inside a
 * SingleTransaction. That transaction is committed only when the DAO call returns, and rolled back
 * otherwise. The four reads use no transaction and return the DAO's DataSet directly. Every
 * failure is rethrown as LogonException carrying the original message and exception. The class
 * keeps no fields, so calls share no connection or state.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Clinic;

namespace BusinessRules.His.Clinic
{
    /// <summary>
    /// 门急诊挂号发票使用明细业务规则类
    /// </summary>
    public class GatheringInvoiceUseDetailRules
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GatheringInvoiceUseDetailRules()
        { }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // A new IDataAccess is created for each call. The connection is opened before the
            // transaction is begun on it, and the DAO below receives this same object.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                GatheringInvoiceUseDetailDAO dao = new GatheringInvoiceUseDetailDAO(data);
                dao.insertEntity(entityData);
                // Reached only if the DAO returned without throwing; any exception skips the
                // commit and lands in the catch.
                tx.Commit();
            }
            catch (Exception ex)
            {
                // The transaction is rolled back first and the exception wrapped after. Callers
                // always get LogonException, with the original exception kept as InnerException
                // for the real cause.
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after commit and after rollback alike, so the connection is closed on both
                // success and failure.
                data.Close();
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                GatheringInvoiceUseDetailDAO dao = new GatheringInvoiceUseDetailDAO(data);
                // Same open, begin, delegate and commit sequence as insertEntity; only the DAO
                // method differs.
                dao.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                GatheringInvoiceUseDetailDAO dao = new GatheringInvoiceUseDetailDAO(data);
                // Same sequence again; the DAO decides which rows of the DataSet are deleted.
                dao.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads skip the transaction. A DataSet is disconnected, so the one returned from the
            // try stays usable after the finally closes the connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                GatheringInvoiceUseDetailDAO dao = new GatheringInvoiceUseDetailDAO(data);
                // The key object is passed through untouched; null or type handling is left to the
                // DAO.
                return dao.FindByPrimaryKey(strKeyValue);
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
        /// 查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                GatheringInvoiceUseDetailDAO dao = new GatheringInvoiceUseDetailDAO(data);
                // Overload for a list of key values, passed as is to the DAO overload of the same
                // name.
                return dao.FindByPrimaryKey(KeyValue);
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
        /// 查询 挂号发票使用明细表
        /// </summary>
        /// <param name="gatheringID">交款分组号</param>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet FindByOperatorID(string gatheringID, string operatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                GatheringInvoiceUseDetailDAO dao = new GatheringInvoiceUseDetailDAO(data);
                // Looks up by payment group number and operator, passing both strings unchanged.
                return dao.FindByOperatorID(gatheringID, operatorID);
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
        /// 根据交款分组号和操作员ID查询
        /// </summary>
        /// <param name="gatheringID">交款分组号</param>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet FindInvoiceByOperatorID(string gatheringID, string operatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                GatheringInvoiceUseDetailDAO dao = new GatheringInvoiceUseDetailDAO(data);
                // Takes the same two arguments as FindByOperatorID but calls the DAO's
                // FindInvoiceByOperatorID instead.
                return dao.FindInvoiceByOperatorID(gatheringID, operatorID);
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
        /// 根据操作员ID及时间段查询
        /// </summary>
        /// <param name="OperatorID">操作员编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindInvoiceByOperatorID(string OperatorID, DateTime startTime, DateTime endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                GatheringInvoiceUseDetailDAO dao = new GatheringInvoiceUseDetailDAO(data);
                // Time-range variant; whether startTime and endTime are inclusive is decided by
                // the DAO.
                return dao.FindInvoiceByOperatorID(OperatorID, startTime, endTime);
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
    }
}
