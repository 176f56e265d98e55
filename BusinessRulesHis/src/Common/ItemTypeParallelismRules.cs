/*
 * Runs ItemTypeParallelismDAO queries and batch writes, each on a fresh connection from the shared
 * DataAccessFactory. Every public method opens the connection, builds a DAO on it, makes one DAO
 * call and closes the connection in finally. No state is kept between calls, so the methods can be
 * called in any order. Query results are the DAO's DataSet as returned, and the write methods hand
 * the caller's DataSet to the DAO unchanged.
 */
using System;
using System.Data;
using EntityDAO.His.Common;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// The class has no fields, so one shared instance behaves the same as a new instance per call.
    /// </summary>
    public class ItemTypeParallelismRules
    {
        #region 获得特定值集合
        /// <summary>
        /// 获得所有值的集合
        /// </summary>
        /// <returns>返回DataSet</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Open runs before the try block, so a failure to open escapes unwrapped and Close is
            // never called for it.
            data.Open();
            try
            {
                ItemTypeParallelismDAO dao = new ItemTypeParallelismDAO(data);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                // Unlike the other rules classes, failures here are rethrown as plain Exception,
                // not LogonException.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Close runs whether the DAO call returns or throws, so neither path leaves this
                // connection open.
                data.Close();
            }
        }

        /// <summary>
        /// 获得所有值明细的集合
        /// </summary>
        /// <returns>返回DataSet</returns>
        public DataSet FindAllSubject()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ItemTypeParallelismDAO dao = new ItemTypeParallelismDAO(data);
                // This follows the same pattern as FindAll; only the DAO query differs.
                return dao.FindAllSubject();
            }
            catch (Exception ex)
            {
                // The original exception survives only as InnerException, so callers must look
                // there to learn the real failure type.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获得匹配项目的集合
        /// </summary>
        /// <returns>返回DataSet</returns>
        public DataSet FindByRegID(int RegID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ItemTypeParallelismDAO dao = new ItemTypeParallelismDAO(data);
                // RegID is not checked here, so zero or negative values go straight to the DAO.
                return dao.FindByRegID(RegID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region 更新方法
        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="entityData"></param>
        public void DeleteEntity(DataSet entityData)
        {
            // 获取数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // 连接打开
            data.Open();
           
            // No transaction is opened, so a failure part way through the DataSet can leave some
            // rows deleted.
            try
            {
                // 创建数据访问对象实例
                ItemTypeParallelismDAO dao = new ItemTypeParallelismDAO(data);
                // 调用数据操作访问方法
                dao.DeleteEntity(entityData);
              
            }
            catch (Exception ex)
            {
              
                // This rethrow runs before finally closes the connection.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="entityData"></param>
        public void InsertEntity(DataSet entityData)
        {
            // 获取数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // 连接打开
            data.Open();

            // Without a transaction, rows inserted before a failure stay in the database.
            try
            {
                // 创建数据访问对象实例
                ItemTypeParallelismDAO dao = new ItemTypeParallelismDAO(data);
                // 调用数据操作访问方法
                dao.InsertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Catching and rethrowing changes only the exception type; the inserted rows are
                // not affected.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
