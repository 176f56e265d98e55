/*
 * Business rules for the social-insurance drug information data, built over YBYPInfoDAO. Each
 * public method gets a new IDataAccess from DataAccessFactory, opens it, builds a YBYPInfoDAO on
 * that connection, makes one DAO call and closes the connection in a finally block. insertEntity,
 * updateEntity and the three deleteEntity overloads run inside a SingleTransaction. That
 * transaction is committed after the DAO call and rolled back on any exception. The reads run
 * without a transaction. No connection or transaction is kept between calls, so two calls never
 * share one transaction, and failures are rethrown with the original kept as inner exception.
 */
using System;
using IBusinessRules.His;
using EntityDAO.His;
using EntityData.His;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.LoggingService;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
    public class YBYPInfoRules 
    {
        public YBYPInfoRules()
        {
            // The log service is created once per instance under the "HisServer" name, and only
            // insertEntity writes to it.
            logService = Sylatro.LoggingService.LogService.Createinstance("HisServer");
        }
        private LogService logService;
        /// <summary>
        ///插入新社保用药信息数据集
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The transaction is begun before the try so the catch always has one to roll back.
            // The DAO is built on the same data object, so its writes take part in that
            // transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                
                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                myDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Only this method logs the message before rolling back. It rethrows as a plain
                // Exception while the other methods use LogonException, so a caller that catches
                // only LogonException does not catch insert failures.
                logService.Info(ex.Message);
                //事务回滚
                tran.Rollback();
                //写错误日志
                throw new Exception(ex.Message,ex);
               
            }
            finally
            {
                //数据库关闭
                data.Close();
            }

        }

        /// <summary>
        /// 更新社保用药信息数据集
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库 
            data.Open();
            //开始事务

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                myDAO.updateEntity(entityData);
                
                  // Commit runs only after the DAO update returns. An exception from the DAO or
                  // from Commit itself goes to the catch, is rolled back and is rethrown as
                  // LogonException.
                  tran.Commit();
            }
            catch (Exception ex)
            {
               
                //事务回滚
                tran.Rollback();
                //写错误日志
                throw new LogonException(ex.Message,ex);
                
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }

        /// <summary>
        /// 删除社保用药信息数据集
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库 
            data.Open();
            //开始事务

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
            
                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                myDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                //事务回滚
                tran.Rollback();
                //写错误日志
                throw new LogonException(ex.Message,ex);
                
                
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键得到社保用药信息数据集
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // This is the read path, so no transaction is used. Returning from inside the try
            // still runs finally, so the connection is closed after the DAO has produced the
            // DataSet.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();
            
            try
            {
               
                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                return myDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
           
        }

        /// <summary>
        ///根据主键得到社保用药信息数据集
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This works the same way as the single-key overload, passing the ArrayList to the
            // DAO's matching overload unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();
            try
            {
               
                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                return myDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }

        /// <summary>
        ///删除所有社保用药信息数据集
        /// </summary>
        public void deleteEntity()
        {
            // The parameterless DAO deleteEntity runs inside a transaction. Which rows it removes
            // is decided by the DAO alone.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库 
            data.Open();
            //开始事务

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {

                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                myDAO.deleteEntity();
                tran.Commit();
            }
            catch (Exception ex)
            {
                //事务回滚
                tran.Rollback();
                //写错误日志
                throw new LogonException(ex.Message,ex);
                
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }

        /// <summary>
        /// 得到所有的社保药品信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();
            try
            {
              
             YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
             return myDAO.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }
        /// <summary>
        /// 删除医保类别实体
        /// </summary>
        /// <param name="medicareType"></param>
        public void deleteEntity(int medicareType)
        {
            // medicareType is passed to the DAO unchanged, inside the same begin, commit or
            // rollback, then close sequence as the other deletes.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库 
            data.Open();
            //开始事务

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {

                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                myDAO.deleteEntity(medicareType);
                tran.Commit();
            }
            catch (Exception ex)
            {
                //事务回滚
                tran.Rollback();
                //写错误日志
                throw new LogonException(ex.Message,ex);
                

            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }
        /// <summary>
        /// 划价用商保接口
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll(int medicareType)
        {
            // This is a read filtered by medicareType. It has no transaction, and the connection
            // is closed in finally after the DAO result is returned.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();
            try
            {

                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                return myDAO.FindAll(medicareType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }

        /// <summary>
        /// Both arguments go to the DAO unchanged, with no transaction. Any failure is rewrapped as
        /// LogonException.
        /// </summary>
        public DataSet GetYBYPInfoByYBBM(int medicareType, string YBBM)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();
            try
            {

                YBYPInfoDAO myDAO = new YBYPInfoDAO(data);
                return myDAO.GetYBYPInfoByYBBM(medicareType,YBBM);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }
        }
    }
}
