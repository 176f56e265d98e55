/*
 * Wraps SufferCaseDAO so that each public call opens its own connection from DataAccessFactory,
 * does one DAO operation on it and closes it in a finally block. insertEntity, updateEntity and
 * deleteEntity run inside a SingleTransaction that is committed after the DAO call and rolled back
 * when the try block throws. The lookups and DeleteByPrimaryKey run without a transaction.
 * Exceptions raised inside each try block are rethrown as LogonException, which carries the
 * original message and keeps the original exception as its inner exception. The class keeps no
 * fields, so nothing is shared between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using BusinessRules;

using EntityDAO.His.Infection;

using EntityData.His.Common;
using EntityData.His.Infection;


namespace BusinessRules.His.Infection
{
    public class SufferCaseRules
    {
        public SufferCaseRules()
        {
        }

        /// <summary>
        /// 插入 传染病上报卡 信息 采用单个数据库的事务管理
        /// <returns></returns>
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin sit before the try, so a failure there reaches the caller as the
            // original exception, and this method issues no Rollback or Close for it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                SufferCaseDAO dao = new SufferCaseDAO(dataAccess);
                // Every row of the first table gets a new CASEID whatever its RowState, so a row
                // that already carries a CASEID is overwritten. A DataSet without a table throws
                // here, and that is rolled back and rethrown.
                foreach (DataRow newRow in entityData.Tables[0].Rows)
                {
                    newRow.BeginEdit();
                    // The IF_SUFFERCASE serial number is read through the same dataAccess, so it
                    // is read inside the open transaction. It is left-padded with '0' to 10
                    // characters, so "123" becomes "0000000123". PadLeft never shortens, so a
                    // longer value is kept as it is.
                    newRow["CASEID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "IF_SUFFERCASE").PadLeft(10, '0');
                    newRow.EndEdit();
                }
                // The DAO receives the whole DataSet with the new keys already set. Commit runs
                // only if this call returns without throwing.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                // Rollback comes before the rethrow so the failed batch is not committed, and
                // Close still runs in finally.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新 传染病上报卡 信息 采用单个数据库的事务管理
        /// <returns></returns>
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                SufferCaseDAO dao = new SufferCaseDAO(dataAccess);
                dao.updateEntity(entityData);
                tran.Commit();

            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除 传染病上报卡 信息 采用单个数据库的事务管理
        /// <returns></returns>
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                SufferCaseDAO dao = new SufferCaseDAO(dataAccess);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询 传染病上报卡 信息
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SufferCaseDAO dao = new SufferCaseDAO(dataAccess);
                // The returned DataSet is built before finally closes the connection. A DataSet is
                // an in-memory container, so the caller can still use it after Close.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 多主键查询 传染病上报卡 信息
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SufferCaseDAO dao = new SufferCaseDAO(dataAccess);
                // The ArrayList is handed to the DAO unchanged; how its entries map to key columns
                // is decided there.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 全部查询 传染病上报卡 信息
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SufferCaseDAO dao = new SufferCaseDAO(dataAccess);
                // Returns every report card the DAO reads, in one DataSet, with no filtering or
                // paging here.
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键只删除传染病上报卡
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Unlike deleteEntity, no SingleTransaction is begun here, so the catch has no
            // Rollback and only wraps the error.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                SufferCaseDAO dao = new SufferCaseDAO(dataAccess);
                dao.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
