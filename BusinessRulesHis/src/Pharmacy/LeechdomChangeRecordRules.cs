/*
 * Wraps the medicine change record DAO so that each public call opens its own connection, performs
 * one DAO operation and closes the connection again. Insert, update and delete run inside a
 * SingleTransaction that is committed once the DAO call returns and rolled back if anything
 * throws. The two key lookups run without a transaction. Every failure leaves as LogonException,
 * which carries the original message and keeps the caught exception as its inner exception. No
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections;
using System.Data;
//引入SkynetDAL命名空间
using Sylatro.Data;
//引入药房管理数据实体的DAO类
using EntityDAO.His.Pharmacy;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Pharmacy
{
    /// <summary>
    /// 功能：药品变更记录
    /// </summary>
    public class LeechdomChangeRecordRules 
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LeechdomChangeRecordRules()
        {
        }
        #endregion
        #region 新增单条数据
        /// <summary>
        /// 增加药品变更记录
        /// </summary>
        /// <param name="recordEntity">数据集</param>
        public void insertEntity(DataSet entityData)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            // The connection is opened first, and both the transaction and the DAO below are built
            // on this same IDataAccess. That shared connection is what places the DAO's insert
            // under the transaction.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            // Only the DAO call and the commit are inside the try block. If either one throws,
            // including Commit itself, the catch calls Rollback.
            try
            {
                //生成操作数据实体的DAO实例
                LeechdomChangeRecordDAO DAO = new LeechdomChangeRecordDAO(pDataAccess);
                //执行数据实体的更新
                DAO.insertEntity(entityData);
                //事务提交
                pSingleTransaction.Commit();
            }
            catch(Exception e)
            {
                //事务回滚
                pSingleTransaction.Rollback();
                // Rollback runs before the rethrow, so a caller that catches LogonException finds
                // no partial insert left behind. The original exception stays reachable as
                // InnerException.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on both success and failure, after the commit or the rollback, so the
                // connection opened at the start of the call is closed again.
                pDataAccess.Close();
            }
        }
        #endregion
        #region 修改数据
        /// <summary>
        /// Same open, begin, commit-or-rollback, close sequence as insertEntity. The whole data set
        /// goes to DAO.updateEntity in one transaction.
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
                LeechdomChangeRecordDAO DAO = new LeechdomChangeRecordDAO(pDataAccess);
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
            // Delete follows the same sequence, and entityData reaches the DAO unchanged.
            pDataAccess.Open();
            //根据SingleTransaction实例创建事务对象，该DAL构造函数自动开启一个事务
            SingleTransaction pSingleTransaction = new SingleTransaction(pDataAccess);
            pSingleTransaction.Begin();
            try
            {
                //生成操作数据实体的DAO实例
                LeechdomChangeRecordDAO DAO = new LeechdomChangeRecordDAO(pDataAccess);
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
            // No transaction is started for reads. The DAO result is returned from inside the try
            // block, and the finally block closes the connection after that value has been
            // obtained.
            pDataAccess.Open();
            try
            {
                LeechdomChangeRecordDAO DAO = new LeechdomChangeRecordDAO(pDataAccess);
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
        /// Overload for a key given as an ArrayList. The list goes to the DAO's ArrayList overload
        /// as it is, and the connection is handled as in the single-key version.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            //生成数据访问接口的实现类对象
            IDataAccess pDataAccess = DataAccessFactory.instance.CreateDataAccess();
            pDataAccess.Open();
            try
            {
                LeechdomChangeRecordDAO DAO = new LeechdomChangeRecordDAO(pDataAccess);
                return DAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Closes the connection even when the DAO lookup throws.
                pDataAccess.Close();
            }
        }
        #endregion
    }
}
