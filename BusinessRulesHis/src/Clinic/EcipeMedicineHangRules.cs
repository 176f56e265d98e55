/*
 * Wraps EcipeMedicineHangDAO so that every call runs on a database connection of its own, which is
 * created from the Sylatro factory, opened, and closed in a finally block whether the call
 * succeeds or fails. The three write methods (insert, update and delete) also begin a
 * SingleTransaction on that connection. They commit after the DAO call returns and roll back on
 * any exception. The read methods use no transaction. Any exception raised after the connection is
 * opened is rethrown as a Sylatro LogonException that keeps the original message and carries the
 * original as InnerException. No state is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace BusinessRules.His.Clinic
{
    public class EcipeMedicineHangRules
    {
        /// <summary>
        /// The class has no fields and the constructor does nothing, so a new instance can be made
        /// for each use.
        /// </summary>
        public EcipeMedicineHangRules() { }


        #region 插入一条数据
        /// <summary>
        /// Hands the whole DataSet to the DAO inside one transaction. The commit happens only after
        /// the DAO call returns, and an exception from either the DAO or the commit triggers
        /// Rollback. Open runs before the try block, so if it fails, that exception propagates
        /// unwrapped and Close is not called.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets its own data-access object from the factory singleton, so no
            // connection is shared with other calls or with other methods of this class.
            Sylatro.Data.IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务
            try
            {
                EntityDAO.His.Clinic.EcipeMedicineHangDAO EcipeMedicineHangDAO = new EntityDAO.His.Clinic.EcipeMedicineHangDAO(dbConnection);//创建EcipeMedicineHangDAO对象
                EcipeMedicineHangDAO.insertEntity(entityData);//调用EcipeMedicineHangDAO的insertEntity方法
                singleTransaction.Commit();//提交数据库事务
            }
            catch (Exception exception)
            {
                // Rollback covers failures in both the DAO call and Commit. The exception is then
                // rewrapped, so callers of this method see a LogonException with the original as
                // InnerException.
                singleTransaction.Rollback();//回滚数据库事务
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);//发布异常
            }
            finally
            {
                // Close runs after a commit, after a rollback, and while the wrapped exception
                // propagates, so the connection does not outlive the call.
                dbConnection.Close();//关闭数据库连接
            }

        }
        #endregion


        #region 根据DATASET修改某个实体
        /// <summary>
        /// Has the same transactional shape as insertEntity but calls the DAO's updateEntity. Which
        /// rows get written depends on the DAO and on the contents of the DataSet, not on this
        /// method.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            Sylatro.Data.IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务

            try
            {
                EntityDAO.His.Clinic.EcipeMedicineHangDAO EcipeMedicineHangDAO = new EntityDAO.His.Clinic.EcipeMedicineHangDAO(dbConnection);//创建EcipeMedicineHangDAO对象

                EcipeMedicineHangDAO.updateEntity(entityData);//调用EcipeMedicineHangDAO的updateEntity方法

                singleTransaction.Commit();//提交数据库事务
            }
            catch (Exception exception)
            {
                singleTransaction.Rollback();//回滚数据库事务
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);//发布异常
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
        #endregion


        #region 根据主键删除某个实体,输入DATASET
        /// <summary>
        /// Deletes through the DAO using the keys carried in the DataSet. The transaction is
        /// committed only when the DAO call returns normally.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            Sylatro.Data.IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接
            Sylatro.Data.SingleTransaction singleTransaction = new Sylatro.Data.SingleTransaction(dbConnection);//创建单一的数据库事务对象
            singleTransaction.Begin();//打开数据库事务

            try
            {
                EntityDAO.His.Clinic.EcipeMedicineHangDAO EcipeMedicineHangDAO = new EntityDAO.His.Clinic.EcipeMedicineHangDAO(dbConnection);//创建EcipeMedicineHangDAO对象
                EcipeMedicineHangDAO.deleteEntity(entityData);//调用EcipeMedicineHangDAO的deleteEntity方法
                singleTransaction.Commit();//提交数据库事务
            }
            catch (Exception exception)
            {
                singleTransaction.Rollback();//回滚数据库事务
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);//发布异常
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }

        }
        #endregion


        #region 按照主键查找单条信息
        /// <summary>
        /// A read-only lookup, so no transaction is begun. The DAO builds the DataSet before
        /// finally closes the connection, and the caller receives a disconnected DataSet that stays
        /// usable after Close.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            Sylatro.Data.IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.Clinic.EcipeMedicineHangDAO EcipeMedicineHangDAO = new EntityDAO.His.Clinic.EcipeMedicineHangDAO(dbConnection);//创建EcipeMedicineHangDAO对象
                return EcipeMedicineHangDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }
        #endregion

        /// <summary>
        /// This overload passes an ArrayList of key values straight to the DAO's matching overload.
        /// The list is not inspected or checked here, so an empty list is handled however the DAO
        /// handles it.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            Sylatro.Data.IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.Clinic.EcipeMedicineHangDAO EcipeMedicineHangDAO = new EntityDAO.His.Clinic.EcipeMedicineHangDAO(dbConnection);//创建EcipeMedicineHangDAO对象
                return EcipeMedicineHangDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }


        #region 根据处方号查询药品表
        /// <summary>
        /// Passes hangId to the DAO unchanged. A null or empty id is not checked at this layer.
        /// </summary>
        public DataSet SetFullEcipeMedicineData(string hangId)
        {
            Sylatro.Data.IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.Clinic.EcipeMedicineHangDAO EcipeMedicineHangDAO = new EntityDAO.His.Clinic.EcipeMedicineHangDAO(dbConnection);//创建EcipeMedicineHangDAO对象
                return EcipeMedicineHangDAO.SetFullEcipeMedicineData(hangId);
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }
        #endregion

        #region 公费处方填充药品表
        /// <summary>
        /// Takes no parameters, so the DAO alone decides which rows are returned. Like the other
        /// reads, it uses its own connection and no transaction.
        /// </summary>
        public DataSet FreeChargeEcipeMedicineData()
        {
            Sylatro.Data.IDataAccess dbConnection = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbConnection.Open();//打开数据库连接

            try
            {
                EntityDAO.His.Clinic.EcipeMedicineHangDAO EcipeMedicineHangDAO = new EntityDAO.His.Clinic.EcipeMedicineHangDAO(dbConnection);//创建EcipeMedicineHangDAO对象
                return EcipeMedicineHangDAO.FreeChargeEcipeMedicineData();
            }
            catch (Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
            finally
            {
                dbConnection.Close();//关闭数据库连接
            }
        }
        #endregion
    }
}
