/*
 * Runs each GatheringDetailDAO operation on its own connection: every public method gets a fresh
 * IDataAccess from DataAccessFactory.instance, opens it, passes it to a new GatheringDetailDAO,
 * and closes it in a finally block, so the connection is released whether the call succeeds or
 * fails. Insert, update and delete also start a SingleTransaction on that same connection and
 * commit only once the DAO call returns. Any failure is rethrown as LogonException carrying the
 * original message and the original exception as inner exception. No state is kept between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Clinic;
using EntityDAO.His.Clinic;
using IBusinessRules.His.Clinic;

namespace BusinessRules.His.Clinic
{
    public class GatheringDetailRules
    {
        /// <summary>
        /// The class has no fields, so one instance can serve any number of calls.
        /// </summary>
        public GatheringDetailRules()
        {
        }

        #region insert update delete
        public void insertEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            // The transaction wraps the same connection the DAO below is given, and Begin runs
            // before the try, so a failure in Begin skips the rollback but still escapes without
            // Close.
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                GatheringDetailDAO tmpDAO = new GatheringDetailDAO(da);
                tmpDAO.insertEntity(entityData);
                // Reached only when the DAO insert returned without throwing.
                st.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before wrapping; if Rollback itself throws, that exception
                // replaces the LogonException.
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs after both the commit path and the rethrow path, so the connection never
                // outlives the call.
                da.Close();
            }
        }

        /// <summary>
        /// Same open, begin, commit or roll back, close sequence as insertEntity, delegating to the
        /// DAO's update.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                GatheringDetailDAO tmpDAO = new GatheringDetailDAO(da);
                tmpDAO.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Same transactional sequence, delegating to the DAO's delete.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                GatheringDetailDAO tmpDAO = new GatheringDetailDAO(da);
                tmpDAO.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region findEntity-query
        /// 根据主键查询记录
        /// 参数KeyValue为主键值
        /// 返回记录值
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads open a connection but no transaction.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                GatheringDetailDAO tmpDAO = new GatheringDetailDAO(da);
                // The return value is produced before the finally block closes the connection, so
                // the DataSet is already filled when Close runs.
                return tmpDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>返回记录值</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // The ArrayList of key values goes to the DAO unchanged; no checks on its count or
            // contents happen here.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                GatheringDetailDAO tmpDAO = new GatheringDetailDAO(da);
                return tmpDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据收款代码和操作员代码查询收款明细记录
        /// </summary>
        /// <param name="gatheringID">收款代码</param>
        /// <param name="operatorID">操作员代码</param>
        /// <returns>收款明细记录</returns>
        public DataSet FindByOperatorID(string  gatheringID, string operatorID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                GatheringDetailDAO tmpDAO = new GatheringDetailDAO(da);
                // Both IDs go to the DAO unchanged, including null or empty values.
                return tmpDAO.FindByOperatorID(gatheringID, operatorID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion 
    }
}
