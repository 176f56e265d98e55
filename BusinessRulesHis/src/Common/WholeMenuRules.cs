/*
 * Provides insert, update, delete and lookup operations for whole-menu data by handing each call
 * to a WholeMenuDAO built on a fresh IDataAccess. Each method opens its own connection from
 * DataAccessFactory.instance and closes it in finally, so no connection, transaction or DAO is
 * shared between calls and no call order is required. The three writes run the DAO call inside a
 * SingleTransaction, committing on success and rolling back before rethrowing; the reads use no
 * transaction. Any exception raised inside the try block reaches the caller as a LogonException
 * with the original message and the original exception as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using IBusinessRules.His.Common;
using EntityDAO.His.Common;
using System.Data.SqlClient;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
/// <summary>
/// Holds no fields, so each instance is stateless and methods can be called in any order; every
/// result comes straight from the DAO.
/// </summary>
public class WholeMenuRules
{
	/// <summary>
        /// 增加一条记录。
        /// </summary>
        /// <param name="entityData">一行记录集。</param>
        public  void insertEntity(DataSet entityData)  //增加
        {
            // Open sits before the try, so a failure to open escapes as the provider's own
            // exception rather than a LogonException, and Close is not reached for it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The transaction is tied to this dataAccess, so the DAO created below on the same
            // dataAccess runs its write inside it.
            SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();
            try
            {
                WholeMenuDAO wholeMenuDAO = new WholeMenuDAO(dataAccess);
                wholeMenuDAO.insertEntity(entityData);
                // Commit is the last step in the try; if the DAO throws, Commit is skipped and the
                // catch rolls back instead.
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                // Rollback runs before the rethrow, so the transaction is undone while the
                // connection is still open; the finally closes it afterwards.
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                // Runs on success and on failure, after Commit or Rollback, so the connection is
                // released only once the transaction has ended.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新一条记录。
        /// </summary>
        /// <param name="entityData">一行记录集。</param>
        public  void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();
  
            try
            {
                WholeMenuDAO wholeMenuDAO = new WholeMenuDAO(dataAccess);
                wholeMenuDAO.updateEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
           
        }


       /// <summary>
        /// 删除一条记录。
        /// </summary>
        /// <param name="entityData">一行记录集。</param>
        public void deleteEntity(DataSet entityData) 
        {
          IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
          dataAccess.Open();
          SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
          singleTransaction.Begin();
          try
          {
              WholeMenuDAO wholeMenuDAO = new WholeMenuDAO(dataAccess);
              wholeMenuDAO.deleteEntity(entityData);
              singleTransaction.Commit();
          }
          catch (Exception exp)
          {
              singleTransaction.Rollback(); 
              throw new LogonException(exp.Message, exp);
           }
           finally
           {
               dataAccess.Close();
           }
       }
       
       /// <summary>
       /// 主键查询。
       /// </summary>
       /// <param name="strKeyValue">查询字符串</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads open no transaction; the connection only needs to stay open long enough for
            // the DAO to fill and return the DataSet.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WholeMenuDAO wholeMenuDAO = new WholeMenuDAO(dataAccess);
                DataSet dataSet = wholeMenuDAO.FindByPrimaryKey(strKeyValue);
                // Returning from inside try still runs the finally, so the connection is closed
                // before the caller receives the DataSet.
                return dataSet;
            }
            catch (Exception exp)
            {
                // Wrapping keeps exp as the inner exception, so the original stack trace stays
                // available to the caller.
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据关键字查询数据
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WholeMenuDAO wholeMenuDAO = new WholeMenuDAO(dataAccess);
                DataSet dataSet = wholeMenuDAO.FindByPrimaryKey(KeyValue);
                return dataSet;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 查询所有记录。
        /// </summary>
        /// <returns>符合条件的记录集。</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
               WholeMenuDAO wholeMenuDAO = new WholeMenuDAO(dataAccess);
               DataSet dataSet = wholeMenuDAO.FindAll();
               return dataSet;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///根据插件ID查询整体菜单
        /// </summary>
        /// <param name="PLUGINID"></param>
        public DataSet FindByPluginID(object PLUGINID)
        {
            // The plugin ID is passed through as an object without conversion, so its type must
            // suit whatever the DAO expects.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WholeMenuDAO wholeMenuDAO = new WholeMenuDAO(dataAccess);
                return wholeMenuDAO.FindByPluginID(PLUGINID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        ///根据插件ID查询整体菜单
        /// </summary>
        /// <param name="PLUGINID"></param>
        public DataSet FindByPluginID(object PLUGINID,string NodeName)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                WholeMenuDAO wholeMenuDAO = new WholeMenuDAO(dataAccess);
                return wholeMenuDAO.FindByPluginID(PLUGINID,NodeName);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
