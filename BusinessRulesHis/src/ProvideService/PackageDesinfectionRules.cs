/*
 * Each public method wraps one call to PackageDesinfectionDAO in its own connection, which is
 * opened at the start and closed in a finally block, so no state or connection is shared between
 * calls. The insert, update and delete methods run inside a SingleTransaction that is committed
 * after the DAO call and rolled back on any exception. The reads and DeleteByPrimaryKey open no
 * transaction. Every failure reaches the caller as a LogonException that wraps the original
 * exception. Before inserting, insertEntity replaces each row's OFFICEID with a newly drawn serial
 * number.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Common;



namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// 包消毒回收费用计算参数
    /// </summary>
    public class PackageDesinfectionRules
    {
        
        /// <summary>
        /// The class has no fields, so one instance can serve any number of calls in turn.
        /// </summary>
        public PackageDesinfectionRules()
        {

        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="entityData">要执行存储的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);
            //开始事务
            tran.Begin();

            try
            {
                //实例化DAO
                PackageDesinfectionDAO DAO = new PackageDesinfectionDAO(data);
                // OFFICEID is overwritten whatever the caller put there, and the counter is read
                // once per row, so three rows make three calls to GetMaxSerialNo. Padding turns a
                // serial of 42 into 0000000042, and a serial longer than ten characters is left as
                // it is. An empty first table draws no serials and is still passed to the DAO.
                foreach (DataRow item in entityData.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit wrap the assignment so that row events fire once for
                    // each row.
                    item.BeginEdit();
                    //写入数据
                    item["OFFICEID"] = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "PRS_PACKAGEDESINFECTION").PadLeft(10, '0');
                    item.EndEdit();
                }
                // The keys are drawn inside the transaction, so a failed insert rolls back the
                // counter increments as well.
                DAO.insertEntity(entityData);

                // Commit is the last statement in the try block, so a failure while drawing
                // serials or inserting reaches the catch before anything is committed.
                tran.Commit();

            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Callers get LogonException for every failure, database errors included, and the
                // original exception is kept as its inner exception.
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                // This runs after the commit or the rollback, so the connection is closed on both
                // paths.
                data.Close();
            }

        }

        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="entityData">要执行存储的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);
            //开始事务
            tran.Begin();

            try
            {
                //实例化DAO
                PackageDesinfectionDAO DAO = new PackageDesinfectionDAO(data);
                //写入数据
                DAO.updateEntity(entityData);

                // A failing update reaches the catch before this line, so no partial update is
                // committed.
                tran.Commit();

            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);

            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 删除单个数据集
        /// </summary>
        /// <param name="entityData">删除用的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            //创建单事务
            SingleTransaction tran = new SingleTransaction(data);           
            //开始事务
            tran.Begin();

            // Deletion rows are handed to the DAO as they are, with no key generation and no
            // per-row changes.
            try
            {
                //实例化DAO
                PackageDesinfectionDAO DAO = new PackageDesinfectionDAO(data);
                //写入数据
                DAO.deleteEntity(entityData);

                tran.Commit();

            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            // Reads open no transaction. The finally block closes the connection before the
            // returned DataSet reaches the caller.
            try
            {
                PackageDesinfectionDAO DAO = new PackageDesinfectionDAO(data);
                return DAO.FindByPrimaryKey(strKeyValue);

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
        /// 读取数据
        /// </summary>
        /// <param name="KeyValue">主键值数组</param>
        /// <returns>返回数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            try
            {
                PackageDesinfectionDAO DAO = new PackageDesinfectionDAO(data);
                // The key list is passed to the DAO unchanged, so the order of its values is
                // whatever the DAO expects.
                return DAO.FindByPrimaryKey(KeyValue);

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
        /// 查询全表数据
        /// </summary>
        /// <returns>返回数据集</returns>
        public DataSet FindAll()
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            try
            {
                PackageDesinfectionDAO DAO = new PackageDesinfectionDAO(data);
                // Returns the whole table in one DataSet, with no filter or paging applied here.
                return DAO.FindAll();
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
        /// Unlike the other write methods here, this delete runs without an explicit transaction,
        /// so nothing is rolled back if it fails.
        /// </summary>
        public void DeleteByPrimaryKey(Object strKeyValue)
        {
            //创建数据库接口
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //先打开数据库
            data.Open();

            try
            {
                PackageDesinfectionDAO DAO = new PackageDesinfectionDAO(data);
                // Any rows removed before a failure stay removed, because there is no rollback.
                DAO.DeleteByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                // The exception is wrapped as in the other methods, but nothing is rolled back
                // first.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
    
}
