/*
 * Wraps HQMSInterfaceDAO with one public method per operation: insert, update and delete of a
 * DataSet, lookups by a single key, a key list or condition text, a distinct interface-name list
 * and an existence test. Each method creates and opens its own data access, so calls share no
 * connection and the instance keeps no state. The three write methods run the DAO call inside a
 * SingleTransaction and commit only after it returns; on any exception they roll back and rethrow.
 * Read methods use no transaction. Every caught exception is rethrown as a LogonException carrying
 * the original, and the connection is closed in finally.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using System.Data;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// HQMS接口事故方法.
    /// </summary>
    public class HQMSInterfaceRules
    {
        /// <summary>
        /// HQMS接口事故方法.
        /// </summary>
        public HQMSInterfaceRules()
        { }

        /// <summary>
        /// 用于新增记录至C_Accident_Interface表 的方法.
        /// </summary>
        /// <param name="entityData">记录的集合</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Open and Begin sit before the try block, so an exception from either reaches the
            // caller as thrown, not as a LogonException, and no rollback is attempted.
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.Common.HQMSInterfaceDAO hQMSInterfaceDAO = new EntityDAO.His.Common.HQMSInterfaceDAO(dataAccess);
                hQMSInterfaceDAO.insertEntity(entityData);
                // Commit comes only after the DAO returns; if the DAO throws, control skips Commit
                // and the catch rolls the transaction back instead.
                tran.Commit();
            }
            catch (Exception spe)
            {
                // Rollback runs before the rethrow, so the transaction is undone by the time the
                // caller sees the LogonException.
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                // Close runs on success and failure alike, after Commit or Rollback, so each call
                // releases the data access it opened.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于更新C_Accident_Interface表特定的记录的方法.
        /// </summary>
        /// <param name="entityData">被更新的记录的集合</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.Common.HQMSInterfaceDAO hQMSInterfaceDAO = new EntityDAO.His.Common.HQMSInterfaceDAO(dataAccess);
                // No row filtering happens here; the DAO receives the DataSet exactly as passed.
                hQMSInterfaceDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 用于删除事故方法记录特定的记录的方法.
        /// </summary>
        /// <param name="entityData">被删除的记录的集合</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                EntityDAO.His.Common.HQMSInterfaceDAO hQMSInterfaceDAO = new EntityDAO.His.Common.HQMSInterfaceDAO(dataAccess);
                // If the DAO fails partway, Commit is skipped and the rollback covers the rows
                // already removed through this data access.
                hQMSInterfaceDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception spe)
            {
                tran.Rollback();
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 主键查找.
        /// </summary>
        /// <param name="strKeyValue">需要查找的关键字</param>
        /// <returns>被查到的记录数据</returns>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                HQMSInterfaceDAO hQMSInterfaceDAO = new HQMSInterfaceDAO(dataAccess);
                // Overload taking one key object; an argument whose static type is ArrayList binds
                // to the other overload at compile time, so a list held in an object variable
                // arrives here as a single key.
                return hQMSInterfaceDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 用于主键查找的方法.
        /// </summary>
        /// <param name="KeyValue">需要查找的关键字列表</param>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                HQMSInterfaceDAO hQMSInterfaceDAO = new HQMSInterfaceDAO(dataAccess);
                // The list is passed through unchanged; its content and order are whatever the DAO
                // expects.
                return hQMSInterfaceDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }

        }




        /// <summary>
        /// 根据条件查找C_Accident_Interface表的记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>该条件查询的记录数据</returns>
        public System.Data.DataSet FindByWhere(string where)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                HQMSInterfaceDAO hQMSInterfaceDAO = new HQMSInterfaceDAO(dataAccess);
                // The condition string is forwarded as is; an empty or malformed condition is left
                // to the DAO, and any error it raises comes back as a LogonException.
                return hQMSInterfaceDAO.FindByWhere(where);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查找接口名称
        /// </summary>
        /// <returns>接口名称数据集</returns>
        public DataSet FindInterfaceNameByDistinct()
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                HQMSInterfaceDAO hQMSInterfaceDAO = new HQMSInterfaceDAO(dataAccess);
                // Takes no filter; the result is whatever the DAO's distinct query returns.
                return hQMSInterfaceDAO.FindInterfaceNameByDistinct();
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据条件判断是否存在
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>是否存在</returns>
        public bool IsHasInfo(string where)
        {
            IDataAccess dataAccess = null;
            dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                HQMSInterfaceDAO hQMSInterfaceDAO = new HQMSInterfaceDAO(dataAccess);
                // The boolean comes entirely from the DAO; a failure becomes a LogonException
                // rather than false, so callers cannot read an exception as "not found".
                return hQMSInterfaceDAO.IsHasInfo(where);
            }
            catch (Exception spe)
            {
                throw new LogonException(spe.Message, spe);
            }
            finally
            {
                dataAccess.Close();
            }
        }

    }
}
