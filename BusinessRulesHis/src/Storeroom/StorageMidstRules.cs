/*
 * Thin business layer over StorageMidstDAO. Each call creates and opens its own IDataAccess,
 * performs one DAO operation and closes the connection in a finally block. Insert, update and
 * delete each run in a SingleTransaction that commits after the DAO call and rolls back on any
 * exception. The two primary-key lookups use no transaction. Every error is rethrown as
 * LogonException with the original message and inner exception, and no state survives between
 * calls.
 */
using System;
using System.Collections;
using System.Data;
//引入SkynetDAL命名空间
using Sylatro.Data;
//引入系统管理模块接口命名空间
using IBusinessRules.His.Storeroom;
//引入系统管理数据实体的数据实体类和数据集
using EntityData.His.Storeroom;
//引入系统管理数据实体的DAO类
using EntityDAO.His.Storeroom;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// 功能：StorageMidst 数据的业务处理
    /// </summary>
    public class StorageMidstRules 
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public StorageMidstRules()
        {
        }
        #endregion
        #region 新增单条数据
        /// <summary>
        /// 新增单条数据
        /// </summary>
        /// <param name="recordEntity"></param>
        public void insertEntity(DataSet entityData)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The transaction and the DAO are both built on this connection, which puts the insert
            // under the transaction.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            // The DAO call and Commit are guarded together, so either failing leads to a rollback.
            try
            {
                //生成操作数据实体的DAO实例
                StorageMidstDAO DAO = new StorageMidstDAO(pDataAccess);
                //执行数据实体的更新
                DAO.insertEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch(Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // Rolls back before rethrowing, so a caller catching LogonException finds nothing
                // written.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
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
        /// Same wrapper as insertEntity around DAO.updateEntity, with the data set passed
        /// unchanged.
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
                StorageMidstDAO DAO = new StorageMidstDAO(pDataAccess);
                //执行数据实体的更新
                DAO.updateEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // The original exception stays reachable as InnerException of the LogonException.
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
            // Delete uses the same open, begin, commit-or-rollback, close order.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            try
            {
                //生成操作数据实体的DAO实例
                StorageMidstDAO DAO = new StorageMidstDAO(pDataAccess);
                //执行数据实体的更新
                DAO.deleteEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch (Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // Any partial delete is undone by the rollback before the exception leaves.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection after the commit or the rollback.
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
            // Read-only lookup that opens a connection but starts no transaction.
            pDataAccess.Open();
            try
            {
                StorageMidstDAO DAO = new StorageMidstDAO(pDataAccess);
                // The value returned here is captured before the finally block closes the
                // connection.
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
        /// <summary>
        /// ArrayList key overload. The list goes to the DAO's matching overload as it is.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            pDataAccess.Open();
            try
            {
                StorageMidstDAO DAO = new StorageMidstDAO(pDataAccess);
                return DAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                // Lookup failures are wrapped the same way as write failures.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection whether the lookup returned or threw.
                pDataAccess.Close();
            }
        }
        #endregion
    }
}
