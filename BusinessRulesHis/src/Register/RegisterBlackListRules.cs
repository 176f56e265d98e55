/*
 * Each public method makes a new connection from DataAccessFactory, opens it, builds a
 * RegisterBlackListDAO on it, makes one DAO call and closes the connection in finally. No state is
 * kept between calls, so the methods can be called in any order. The three DataSet writes (insert,
 * update, delete) wrap their DAO call in a SingleTransaction that is committed on success and
 * rolled back on failure. The lookups, the count and the lock-state update run without a
 * transaction. Every exception from the DAO is rethrown as LogonException with the original as
 * inner exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Collections;
using EntityDAO.His.Register;

namespace BusinessRules.His.Register
{
    /// <summary>
    /// 挂号黑名单 逻辑处理类;
    /// </summary>
    /// <CreateDate>
    /// 2009-9-16
    /// <CreateDate/>
    public class RegisterBlackListRules
    {
        /// <summary>
        /// The class declares no fields, so one instance can serve any number of calls; each call
        /// gets its own connection.
        /// </summary>
        public RegisterBlackListRules()
        {
        }
        
        #region 更新数据集
        /// <summary>
        /// 插入挂号黑名单信息;
        /// </summary>
        /// <param name="entityData">数据集;</param>
        public void insertEntity(DataSet entityData)
        {
            // A new connection is made per call and never shared, so two calls on this class never
            // take part in one transaction.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            // Insert, update and delete each run in their own transaction and roll back on any
            // failure.
            SingleTransaction trans = new SingleTransaction(conn);
            trans.Begin();

            try
            {
                // The DAO gets the same connection that SingleTransaction was built on, which is
                // how its insert joins the transaction begun above.
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                TBBLDAO.insertEntity(entityData);
                // Commit comes after the DAO call, so if the insert throws, Commit is skipped and
                // the catch rolls the work back.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                // Callers see only LogonException; the message is copied and the original
                // exception is kept as the inner exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 修改挂号黑名单信息;
        /// </summary>
        /// <param name="entityData">数据集;</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            SingleTransaction trans = new SingleTransaction(conn);
            trans.Begin();
            try
            {
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                // The update follows the insert's order exactly: begin, DAO call on the shared
                // connection, then commit.
                TBBLDAO.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }



        }

        /// <summary>
        /// 删除挂号黑名单信息;
        /// </summary>
        /// <param name="entityData">数据集;</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            SingleTransaction trans = new SingleTransaction(conn);
            trans.Begin();
            try
            {
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                // Delete also commits only after the DAO returns; any exception from the DAO leads
                // to Rollback and then LogonException.
                TBBLDAO.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        #endregion

        #region 查询挂号黑名单信息
        /// <summary>
        /// 通过主键查询挂号黑名单信息(strKeyValue);
        /// </summary>
        /// <param name="strKeyValue">字符串;</param>
        /// <returns>数据集;</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Queries open no transaction; the connection is closed in finally whether or not the
            // DAO throws.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                // The DataSet is obtained before finally runs, so it reaches the caller after the
                // connection has been closed.
                return TBBLDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 通过主键查询挂号黑名单信息(KeyValue);
        /// </summary>
        /// <param name="KeyValue">数组;</param>
        /// <returns>数据集;</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // This overload differs from the object overload only in passing the ArrayList to the
            // DAO's matching overload; how several key values are combined is decided there.
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                return TBBLDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 查询所有的挂号黑名单信息;
        /// </summary>
        /// <returns>数据集;</returns>
        public DataSet FindAll()
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                // FindAll takes no filter, so all rows the DAO returns come back in one DataSet.
                return TBBLDAO.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        #endregion

        #region 挂号业务使用;
        /// <summary>
        /// 通过病人身份证号,查询病人未退号挂号的数量,判断该病人是否被登记为黑名单上;
        /// </summary>
        /// <param name="patientIdentityNo">字符串;</param>
        /// <returns>整数,</returns>
        public int CountUnOfficalRegister(string patientIdentityNo)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                // The count is returned as the DAO gives it; this layer applies no threshold.
                return TBBLDAO.CountUnOfficalRegister(patientIdentityNo);
            }
            catch (Exception e)
            {
                // A failed count throws instead of returning zero, so a caller can tell a database
                // error from a patient with no matching records.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion

        #region 挂号黑名单管理使用;
        /// <summary>
        /// 通过身份证，查出挂号黑名单信息;
        /// </summary>
        /// <param name="identitycard">字符串;</param>
        /// <returns>数据集,</returns>
        public DataSet FindByIdentitycard(string identitycard)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                // The identity card string goes to the DAO as given, with no trimming or check for
                // null or empty values.
                return TBBLDAO.FindByIdentitycard(identitycard);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 更新挂号黑名单信息;
        /// </summary>
        /// <param name="identitycard">字符串;</param>
        /// <param name="lockstate">数字;</param>
        /// <returns>整数,</returns>
        public int UpdateLockState(string identitycard, int lockstate)
        {
            IDataAccess conn = DataAccessFactory.instance.CreateDataAccess();
            conn.Open();
            try
            {
                RegisterBlackListDAO TBBLDAO = new RegisterBlackListDAO(conn);
                // Returns the DAO's result unchanged, without a transaction.
                return TBBLDAO.UpdateLockState(identitycard, lockstate);
            }
            catch (Exception e)
            {
                // Unlike the catch blocks in the DataSet write methods, this one has no
                // transaction to roll back; it only wraps the exception.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                conn.Close();
            }
        } 
        #endregion
    }
}
