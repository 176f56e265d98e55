/*
 * Records invalidated requisitions and, in the same transaction, moves each affected requisition
 * to a new state. insertEntity inserts the records and then walks every row of the first table.
 * Depending on the type argument, it either marks each requisition with
 * DrugRequisitionState.VerifyFail or calls UpdataStateByRequisitionNo on it. Update, delete and
 * the key lookups open a connection, call RequestInvalidRecordDAO and close the connection, with a
 * transaction around the writes. Failures are rolled back where a transaction exists and rethrown
 * as LogonException.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Pharmacy;
using EntityDAO.His.Storeroom;
using IBusinessRules.His.Storeroom;
using Sylatro.Data;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// 功能：申领失效记录的业务处理
    /// </summary>
    public class RequestInvalidRecordRules 
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RequestInvalidRecordRules()
        {
        }
        #endregion
        #region 新增单条数据
        /// <summary>
        /// 新增单条数据
        /// </summary>
        /// <param name="recordEntity"></param>
        /// <param name="type">药房或药库申领失效操作</param>
        public void insertEntity(DataSet entityData, string type)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The record DAO and the requisition DAO below both work on this connection.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            // The record insert and the state changes share one transaction, so a failed state
            // update also undoes the inserted records.
            try
            {
                //生成操作数据实体的DAO实例
                RequestInvalidRecordDAO DAO = new RequestInvalidRecordDAO(pDataAccess);
                //执行数据实体的更新
                DAO.insertEntity(entityData);
                // Built on the same pDataAccess, so its updates fall under the open transaction.
                PharmacyRequLeechDAO pharmacyRequLeechDAO = new PharmacyRequLeechDAO(pDataAccess);
                // Only the exact string 调拨 takes the first branch. Any other value, including
                // null, takes the second.
                if ("调拨" == type)
                {
                    //审核不通过
                    foreach (DataRow dr in entityData.Tables[0].Rows)
                    {
                        // Each requisition is updated separately, with the enum value passed as an
                        // int. A number that appears in two rows is updated twice, and an empty
                        // first table changes no state.
                        pharmacyRequLeechDAO.UpdateRequestionState(dr["REQUISITIONNO"].ToString(), (int)DrugRequisitionState.VerifyFail);
                    }
                }
                else
                {
                    //申领状态为失效
                    foreach (DataRow dr in entityData.Tables[0].Rows)
                    {
                        // Only the requisition number is passed here, and the state that gets
                        // written is chosen inside UpdataStateByRequisitionNo.
                        pharmacyRequLeechDAO.UpdataStateByRequisitionNo(dr["REQUISITIONNO"].ToString());
                    }
                }
                //事务提交
                pSingleTransaction.Commit();
            }
            catch(Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // Rethrown after the rollback, so neither the records nor any requisition state
                // change survive a failure.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Closes the shared connection after the commit or the rollback.
                pDataAccess.Close();
            }
        }
        #endregion
        #region 修改数据
        /// <summary>
        /// Updates only the invalidation records. Requisition states are left as they are.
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
                RequestInvalidRecordDAO DAO = new RequestInvalidRecordDAO(pDataAccess);
                //执行数据实体的更新
                DAO.updateEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // Rolled back and wrapped in LogonException with the original exception inside.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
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
            // Delete also touches only the records and does not restore any requisition state.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            try
            {
                //生成操作数据实体的DAO实例
                RequestInvalidRecordDAO DAO = new RequestInvalidRecordDAO(pDataAccess);
                //执行数据实体的更新
                DAO.deleteEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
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
            // Read-only lookup without a transaction. The connection is closed after the result is
            // obtained.
            pDataAccess.Open();
            try
            {
                RequestInvalidRecordDAO DAO = new RequestInvalidRecordDAO(pDataAccess);
                return DAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                pDataAccess.Close();
            }
        }
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            pDataAccess.Open();
            try
            {
                RequestInvalidRecordDAO DAO = new RequestInvalidRecordDAO(pDataAccess);
                // The cast makes the compiler pick the DAO's object-typed overload, so the list
                // travels the same path as the single key in the method above.
                return DAO.FindByPrimaryKey((Object)KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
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
