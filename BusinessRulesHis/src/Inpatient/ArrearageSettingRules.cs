/*
 * Wraps ArrearageSettingDAO in connection and transaction handling for arrearage-setting records
 * held in DataSets. Each public method gets its own IDataAccess from the factory, opens it, builds
 * a new DAO on it and closes it in a finally block, so no connection or DAO outlives a call and
 * the methods need no particular call order. Inserts, updates and deletes run inside a
 * SingleTransaction begun on that connection: it is committed on success and rolled back on any
 * exception. Reads run without a transaction. Every exception raised inside a try is rethrown as a
 * LogonException that carries the original message and keeps the original exception as its inner
 * cause.
 */
using System;
using System.Collections;
using System.Data;
using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// The class has no fields, so every connection, transaction and DAO is a local that starts and
    /// ends within a single call.
    /// </summary>
    public class ArrearageSettingRules
    {
        public ArrearageSettingRules()
        {
        }
        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="entityData">实体DataSet</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
   
            //开启数据链接
            data.Open();
    
            //开启数据处理事务
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            // Open and Begin both sit before the try, so an exception from either escapes as
            // thrown and is not wrapped in LogonException.
            trans.Begin();

            // The DAO is built on the same data object the transaction was begun on, so its insert
            // belongs to that transaction. Commit is reached only if insertEntity returns without
            // throwing; otherwise the catch rolls the insert back.
            try
            {
                //声明实体数据访问对象
                ArrearageSettingDAO myDAO = new ArrearageSettingDAO(data);

                //插入实体
                myDAO.insertEntity(entityData);

                //提交事务
                trans.Commit();
            }
            catch (System.Exception e)
            {
                //回滚数据
                trans.Rollback();

                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entityData">实体DataSet</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
   
            //开启数据链接
            data.Open();
    
            //开启数据处理事务
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            trans.Begin();

            // Follows the insert pattern: the DAO's update joins the transaction on this
            // connection, and any exception rolls it back before being rethrown as LogonException.
            try
            {
                //声明实体数据访问对象
                ArrearageSettingDAO myDAO = new ArrearageSettingDAO(data);
     
                //更新实体
                myDAO.updateEntity(entityData);

                //提交事务
                trans.Commit();
            }
            catch (System.Exception e)
            {
                //回滚数据
                trans.Rollback();

                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entityData">实体DataSet</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
   
            //开启数据链接
            data.Open();
    
            //开启数据处理事务
            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(data);
            trans.Begin();

            // The DAO's deletes run under the same transaction, so the rollback in the catch
            // undoes any rows already deleted before the wrapped exception is thrown.
            try
            {
                //声明实体数据访问对象
                ArrearageSettingDAO myDAO = new ArrearageSettingDAO(data);
	
                //删除实体
                myDAO.deleteEntity(entityData);

                //提交事务
                trans.Commit();
            }
            catch (System.Exception e)
            {
                //回滚数据
                trans.Rollback();

                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键获取数据集
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();
	
            // This lookup by one key value is read-only and starts no transaction. The return
            // expression is evaluated before the finally closes the connection.
            try
            {
                //声明实体数据访问对象
                ArrearageSettingDAO myDAO = new ArrearageSettingDAO(data);

                //根据主键查询返回实体数据集
                return myDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception e)
            {
                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键获取数据集
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();
	
            // This overload takes the key as an ArrayList and passes it unchanged to the DAO,
            // following the same open, query, close-in-finally path as the single-key version.
            try
            {
                //声明实体数据访问对象
                ArrearageSettingDAO myDAO = new ArrearageSettingDAO(data);

                //根据主键查询返回实体数据集
                return myDAO.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception e)
            {
                //抛出异常
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }
    }
}
