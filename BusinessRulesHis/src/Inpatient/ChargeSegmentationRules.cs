/*
 * Business logic over ChargeSegmentationDAO. Each public method creates a connection from
 * DataAccessFactory, hands it to a fresh DAO for a single operation, and closes it in a finally
 * block. insertEntity, updateEntity and deleteEntity are wrapped in a SingleTransaction that
 * commits after the DAO call and rolls back when the try block throws. The key lookups,
 * FindByInvoiceID and deleteAll run without a transaction. Unlike the deposit rules, no key or
 * timestamp is filled in before an insert, so the DataSet reaches the DAO exactly as the caller
 * built it. Errors inside each try are rethrown as LogonException with the original as inner
 * exception.
 */
#region
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using BusinessRules;

using EntityDAO.His.Common;
using EntityDAO.His.Inpatient;

using EntityData.His.Common;
using EntityData.His.Inpatient;
using EntityData.His.Pharmacy;

#endregion

/************************************************
 * 文件名称：  ChargeSegmentationRules.cs
 * 
 * 功能描述：  收费分段业务逻辑类 
 * 
 **********************************************/

namespace BusinessRules.His.Inpatient
{
    public class ChargeSegmentationRules
    {
        public ChargeSegmentationRules()
        {
        }


        #region 插入 ChargeSegmentation信息

        /// <summary>
        /// 插入 ChargeSegmentation信息 采用单个数据库的事务管理
        /// <returns></returns>
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin sit outside the try, so their failures reach the caller as the
            // original exception, and this method issues no Rollback or Close for them.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                ChargeSegmentationDAO dao = new ChargeSegmentationDAO(dataAccess);
                dao.insertEntity(entityData);
                // Commit is reached only if the DAO insert returns normally; otherwise the catch
                // rolls back before wrapping the error.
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
        #endregion

        #region 更新 ChargeSegmentation信息

        /// <summary>
        /// 更新 ChargeSegmentation信息 采用单个数据库的事务管理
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
                ChargeSegmentationDAO dao = new ChargeSegmentationDAO(dataAccess);
                // The DataSet is passed on untouched, so which rows change and how is decided
                // entirely by the DAO.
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
        #endregion

        #region 删除 ChargeSegmentation信息

        /// <summary>
        /// 删除 ChargeSegmentation信息 采用单个数据库的事务管理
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
                ChargeSegmentationDAO dao = new ChargeSegmentationDAO(dataAccess);
                // Rollback in the catch undoes the deletes done through this connection since
                // Begin, so a failure partway through a batch does not leave some rows removed.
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
        #endregion

        #region 查询 ChargeSegmentation信息

        /// <summary>
        /// 查询 ChargeSegmentation信息
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ChargeSegmentationDAO dao = new ChargeSegmentationDAO(dataAccess);
                // The DataSet is filled before finally closes the connection and, being an
                // in-memory container, stays usable after Close.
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
        #endregion

        #region 多主键查询 ChargeSegmentation信息

        /// <summary>
        /// 多主键查询 ChargeSegmentation信息
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ChargeSegmentationDAO dao = new ChargeSegmentationDAO(dataAccess);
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

        #endregion
        #region Find ChargeSegmentation by InvoiceID

        /// <summary>
        /// 查询 Find by InvoiceID
        /// <returns>DataSet</returns>
        /// </summary>
        public DataSet FindByInvoiceID(String invoiceID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ChargeSegmentationDAO dao = new ChargeSegmentationDAO(dataAccess);
                // invoiceID is passed through without a null or empty check, so any such handling
                // is left to the DAO query.
                return dao.FindByInvoiceID(invoiceID);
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
        #endregion

        /// <summary>
        /// 删除临时收费信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentinhosmark"></param>
        public void deleteAll(string inhosid, int currentinhosmark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ChargeSegmentationDAO dao = new ChargeSegmentationDAO(dataAccess);
                // Rows are chosen by inhosid together with currentinhosmark. With no
                // SingleTransaction here, the catch has no Rollback and only wraps the error as
                // LogonException.
                dao.deleteAll(inhosid, currentinhosmark);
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
