/*
 * Business layer over DeliverDrawListDAO for supply-package delivery lists. Each public method
 * creates an IDataAccess, opens it, builds a DAO on it and closes the connection in a finally
 * block. Insert, update, delete and UpdateDrawData run inside a SingleTransaction that is
 * committed after the DAO work and rolled back on any exception. The lookups by primary key, by
 * delivery number and office, by requisition number and state, and by requisition number read
 * without a transaction. UpdateDrawData is the only method that combines two DAO calls, a delete
 * followed by an insert, so either both take effect or neither does. Errors leave as
 * LogonException wrapping the original exception.
 */
using System;
using System.Collections;
using System.Data;
//引入SkynetDAL命名空间
using Sylatro.Data;
//引入物流管理模块接口命名空间
//引入物流管理数据实体的DAO类
using EntityDAO.His.ProvideService;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// 功能：实现供应包发放处理业务
    /// </summary>
    public class DeliverDrawListRules 
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DeliverDrawListRules()
        {
        }
        #endregion

        #region 新增单条数据
        /// <summary>
        /// 新增单条数据
        /// </summary>
        /// <param name="deliverDrawListData"></param>
        public void insertEntity(DataSet entityData)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The transaction and the DAO share this connection, so the DAO's writes fall inside
            // the transaction.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            // The DAO call and the commit are guarded together, so a failing Commit is also rolled
            // back.
            try
            {
                //生成操作数据实体的DAO实例
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                //执行数据实体的更新
                DAO.insertEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // Rolls back first and then rethrows. The caller gets LogonException with the
                // original message, and the original exception is kept as inner exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection on both success and failure.
                pDataAccess.Close();
            }
        }
        #endregion

        #region 修改数据
        /// <summary>
        /// Same transactional wrapper as insertEntity, around DAO.updateEntity.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            try
            {
                //生成操作数据实体的DAO实例
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                //执行数据实体的更新
                DAO.updateEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed whether the update committed or was rolled back.
                pDataAccess.Close();
            }
        }

        /// <summary>
        /// 更新供应包配送数据
        /// </summary>
        /// <param name="deliverDrawListData">供应包配送数据</param>
        public void UpdateDrawData(DataSet deliverDrawListData) 
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Replaces the stored delivery list instead of editing it: rows with the given
            // delivery number are deleted, and then the whole data set is inserted.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            // The delete and the insert share one transaction. If insertEntity fails, the rollback
            // restores the rows that DeleteDeliverInfo removed.
            try
            {
                //生成操作数据实体的DAO实例
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                //执行数据实体的更新
                DAO.DeleteDeliverInfo(deliverDrawListData.Tables[0].Rows[0]["DELIVERDRAWNO"].ToString());
                // The delete must come first, or it would also remove the rows just inserted under
                // the same number. The delivery number is read only from the first row of the
                // first table, so rows in the set that carry another DELIVERDRAWNO are inserted
                // without their old rows being deleted. An empty first table makes Rows[0] throw
                // before anything is deleted, and that exception is caught and rolled back like
                // any other.
                DAO.insertEntity(deliverDrawListData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // Undoes a delete that already ran when the insert fails.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection after the commit or the rollback.
                pDataAccess.Close();
            }
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="recordEntity"></param>
        /// <returns></returns>
        public void deleteEntity(DataSet entityData)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Delete uses the same connection, transaction and rollback sequence, and entityData
            // reaches the DAO unchanged.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            try
            {
                //生成操作数据实体的DAO实例
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                //执行数据实体的更新
                DAO.deleteEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }
        #endregion

        #region 通过主键查询某一条数据
        /// <summary>
        /// 通过主键查询某一条数据
        /// </summary>
        /// <param name="KeyValue">键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Read-only lookup without a transaction. The DAO result is returned from the try
            // block, and the finally block then closes the connection.
            pDataAccess.Open();
            try
            {
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                return DAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }
        /// <summary>
        /// ArrayList key overload. The list is passed to the DAO's matching overload as it is.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            pDataAccess.Open();
            try
            {
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                return DAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }

        /// <summary>
        /// 根据供应包发放单号与发放状态查询发放信息
        /// </summary>
        /// <param name="deliverNo">供应包发放单号</param>
        /// <param name="officeId">科室ID</param>
        /// <returns>供应包配送信息</returns>
        public DataSet FindDeliverInfo(string deliverNo, string officeId)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Both the delivery number and the office ID go to the DAO unchanged. A null or empty
            // value is not checked here.
            pDataAccess.Open();
            try
            {
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                return DAO.FindDeliverInfo(deliverNo,officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }

        /// <summary>
        /// 查询供应包配送信息
        /// </summary>
        /// <param name="drawNo">请领单号</param>
        /// <param name="drawState">领取状态</param>
        /// <returns></returns>
        public DataSet FindDeliverPackageInfo(string drawNo, int drawState)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The requisition number and the numeric draw state are passed straight through. The
            // meaning of each state value is decided by the DAO query.
            pDataAccess.Open();
            try
            {
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                return DAO.FindDeliverPackageInfo(drawNo, drawState);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }

        /// <summary>
        /// 根据请领单号查询发包单
        /// </summary>
        /// <param name="drawNo">请领单号</param>
        /// <returns></returns>
        public DataSet FindDrawInfo(string drawNo)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Looks up the delivery records for one requisition number using the same open, call,
            // close pattern.
            pDataAccess.Open();
            try
            {
                DeliverDrawListDAO DAO = new DeliverDrawListDAO(pDataAccess);
                return DAO.FindDrawInfo(drawNo);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection after the lookup returns or throws.
                pDataAccess.Close();
            }
        }
        #endregion
    }
}
