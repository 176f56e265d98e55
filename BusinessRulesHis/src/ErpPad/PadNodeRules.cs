/*
 * Wraps calls to PadNodeDAO so that every write to the pad node data runs in one database
 * transaction and every read runs on its own short-lived connection. Each method asks
 * DataAccessFactory.instance for a new IDataAccess, opens it, hands it to a fresh PadNodeDAO and
 * closes it in a finally block, so no connection or DAO is kept between calls. Write methods
 * commit on success and roll back on any exception. Every error is rethrown as LogonException
 * carrying the original message and the original exception as its inner exception. Insertion also
 * assigns generated node IDs to rows that ask for one before the rows reach the DAO.
 */
using System;
using Sylatro.Data;
using BusinessRules.His.Common;
using EntityDAO.His.ErpPad;
using Sylatro.ExceptionManagement;
using System.Collections;
using System.Data;

namespace BusinessRules.His.ErpPad
{
    public class PadNodeRules
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public PadNodeRules()
        {
        }
        #endregion
        #region 插入
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData">要插入的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // The write methods share the same order: open the connection, begin the transaction,
            // do the DAO work, then commit. The serial number lookup below and the insert both go
            // through this one dataAccess, so both run inside the same transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();
            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);

                // Only the first table of the DataSet is scanned. If that table has no rows, no
                // IDs are generated and the DataSet is passed on as it is.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();

                    // Only rows whose NODEID text is exactly "1" get a new ID; rows with any other
                    // value keep the ID they came with.
                    if (dr["NODEID"].ToString() == "1")
                    {
                        // The serial number for "E_PADNODE" is padded on the left with zeros to
                        // four characters. For example, "7" becomes "0007". A value that is
                        // already four or more characters long is left unchanged.
                        dr["NODEID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "E_PADNODE").PadLeft(4, '0');
                    }

                    dr.EndEdit();
                }

                // Ends the edits at the DataSet level, so the rows report the Unchanged state
                // while still holding the new NODEID values when they are passed to the DAO.
                entityData.AcceptChanges();

                myDB.insertEntity(entityData);

                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back before wrapping, so nothing written before the failure, including the
                // generated IDs, stays in the database.
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after either commit or rollback, so the connection is released on every
                // path, including when the wrapped exception is thrown.
                dataAccess.Close();
            }
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData">要更新的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();
            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);
                // No ID assignment happens here; the DataSet goes to the DAO unchanged.
                myDB.updateEntity(entityData);
                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
        #region 刪除
        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="entityData">要刪除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();
            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);
                // Removes whatever the DataSet describes. deleteNode below removes by a single
                // node ID instead.
                myDB.deleteEntity(entityData);
                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="nodeID">要刪除的节点ID</param>
        public void deleteNode(string nodeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction myTransaction = new SingleTransaction(dataAccess);
            myTransaction.Begin();
            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);
                // The ID string is passed to the DAO as given, with no padding or check.
                myDB.deleteNode(nodeID);
                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 查询
        #region FindByPrimaryKey(object strKeyValue)
        /// <summary>
        /// 根据本资料表主键查询数据
        /// </summary>
        /// <param name="strKeyValue">主键属性的查询值</param>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The read methods open a connection but no transaction. The DAO result is computed
            // before the finally block closes the connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);
                return myDB.FindByPrimaryKey(strKeyValue);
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
        #region FindByPrimaryKey(ArrayList KeyValue)
        /// <summary>
        /// 根据本资料表主键查询数据
        /// </summary>
        /// <param name="KeyValue">主键属性的查询值</param>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);
                // Same as the single-key overload, but the key values are passed to the DAO as an
                // ArrayList.
                return myDB.FindByPrimaryKey(KeyValue);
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
        #region 获取流程信息
        /// <summary>
        /// 获取流程信息
        /// </summary>
        public System.Data.DataSet GetNodeInfo()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);
                return myDB.GetNodeInfo();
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
        #region 获取流程信息
        /// <summary>
        /// 获取流程信息
        /// </summary>
        public System.Data.DataSet GetNodeByNodeType(string nodetype, string applyitemID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);
                // Both filters go to the DAO unchanged. Any failure is wrapped the same way as in
                // the write methods.
                return myDB.GetNodeByNodeType(nodetype, applyitemID);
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
        #region 获取单项目的流程信息
        /// <summary>
        /// 获取单项目的流程信息
        /// </summary>
        public System.Data.DataSet GetNodeByApplyItem(string applyitemID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                PadNodeDAO myDB = new PadNodeDAO(dataAccess);
                // Filters only by applyitemID.
                return myDB.GetNodeByApplyItem(applyitemID);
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
        #endregion
    }
}
