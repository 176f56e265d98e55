/*
 * Provides charge-detail hang records through IInHosChargeDetailHangRules by passing each call to
 * InHosChargeDetailHangDAO. Each method creates and opens its own connection, builds a DAO on it
 * and closes the connection in finally, so no state carries over between calls. Only insertEntity,
 * updateEntity and deleteEntity wrap their DAO call in a SingleTransaction with commit and
 * rollback. The hang-specific methods, UpdateHangData among them, call the DAO on the bare
 * connection. Any exception raised inside a try is rethrown as LogonException, with the original
 * kept as inner exception.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// Implementing the interface lets callers depend on IInHosChargeDetailHangRules. The class
    /// itself keeps no fields.
    /// </summary>
    public class InHosChargeDetailHangRules : IBusinessRules.His.Inpatient.IInHosChargeDetailHangRules
    {

        public InHosChargeDetailHangRules()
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
            // Begin, like the Open above it, sits outside the try, so a failure there is not
            // wrapped in LogonException and triggers no rollback.
            trans.Begin();

            // The DAO is built on the same data object the transaction was begun on, so its insert
            // commits or rolls back with it.
            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);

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

            // Follows the insert pattern. On error the rollback runs before the wrapped rethrow,
            // so by the time the caller sees the exception the update has already been undone.
            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);
     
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

            // The DAO's deletes share the transaction, so any rows removed before an exception are
            // restored by the rollback in the catch.
            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);
	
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
	
            // This lookup by a single key value is read-only and starts no transaction; the result
            // is produced before the finally closes the connection.
            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);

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
	
            // Same as the single-key lookup, but the key parts arrive as an ArrayList and go to
            // the DAO unchanged.
            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);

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

        /// <summary>
        /// 查询挂账申请明细
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetHangList()
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();

            // The method takes no arguments, so which hang records come back is decided entirely
            // inside the DAO's GetHangList.
            try
            {
            
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);

                //查询返回实体数据集
                return myDAO.GetHangList();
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
        /// 为单个患者按项目补充费用明细
        /// </summary>
        /// <param name="hangId"></param>
        public System.Data.DataSet SetFullDetailAccountData(string hangId)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();

            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);

                // No SingleTransaction is begun here, so whatever the DAO does for hangId runs on
                // the bare connection and this method does not roll it back. The DataSet is
                // obtained before the finally closes the connection.
                return myDAO.SetFullDetailAccountData(hangId);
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
        /// 通过主键查询挂账停止明细
        /// </summary>
        /// <param name="hangId"></param>
        /// <returns></returns>
        public System.Data.DataSet FindHangData(string hangId)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();

            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);

                // FindHangData reads by hangId without a transaction. The returned DataSet is
                // obtained before the finally closes the connection, and a failure reaches the
                // caller as LogonException.
                return myDAO.FindHangData(hangId);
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
        /// 更新挂账停止费用
        /// </summary>
        /// <param name="hangId"></param>
        public void UpdateHangData(string hangId)
        {
            //声明数据链接对象
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            //开启数据链接
            data.Open();

            try
            {
                //声明实体数据访问对象
                EntityDAO.His.Inpatient.InHosChargeDetailHangDAO myDAO = new EntityDAO.His.Inpatient.InHosChargeDetailHangDAO(data);

                 // This is the only hang-specific method that returns nothing, and it has no
                 // Commit or Rollback. If the DAO throws, the exception is only wrapped and
                 // rethrown, and this method does nothing to undo writes already made.
                 myDAO.UpdateHangData(hangId);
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
