/*
 * Provides insert, update, delete and lookup operations over WorkKindDAO, each call being a
 * self-contained unit of work. Every method obtains a fresh data-access object from the factory,
 * opens it, hands it to a new WorkKindDAO and closes it in a finally block. The three write
 * methods also run inside a SingleTransaction that commits on success and rolls back on any
 * exception, so each call applies its DataSet all-or-nothing. The reads use no transaction.
 * Failures inside the try are rethrown as LogonException carrying the original exception.
 */
using System;
using System.Data;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// WorkKindRules 的摘要说明。
    /// </summary>
    public class WorkKindRules
    {
        public WorkKindRules()
        {
        }

        #region 插入一个实体记录
        /// <summary>
		/// 插入一个实体记录
		/// </summary>
		/// <param name="entityData">包含记录的DataSet对象</param>
        public void insertEntity(DataSet entityData )
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction is created on the already opened connection; Open itself sits
            // outside the try, so an open failure escapes unwrapped and skips Close.
            SingleTransaction tran = new SingleTransaction( data );
            tran.Begin();
            try
            { 
                WorkKindDAO dao = new WorkKindDAO( data );
                // Whatever the DAO writes through this connection for the DataSet falls under one
                // transaction, so commit or rollback covers all of it, not row by row.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception sysEx)
            {
                // Rollback runs before the rethrow so nothing from a partial insert remains when
                // the caller sees the error.
                tran.Rollback();
                throw new LogonException(sysEx.Message,sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 修改一个实体记录
        /// <summary>
        /// 修改一个实体记录
        /// </summary>
		/// <param name="entityData">包含记录的DataSet对象</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                WorkKindDAO dao = new WorkKindDAO(data);
                // Same transaction order as insertEntity: begin, DAO call, commit, or rollback on
                // failure; only the DAO method differs.
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception sysEx)
            {
                tran.Rollback();
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 删除一个实体记录
        /// <summary>
        /// 删除一个实体记录
        /// </summary>
		/// <param name="entityData">包含记录的DataSet对象</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                WorkKindDAO dao = new WorkKindDAO(data);
                // Deletion follows the same begin, call, commit or rollback order, so a failed
                // delete leaves no rows removed.
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception sysEx)
            {
                tran.Rollback();
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 根据主键取得一个实体记录
        /// <summary>
        /// 根据主键取得一个实体记录
        /// </summary>
		/// <param name="strKeyValue">主键</param>
        /// <returns>包含一行数据的DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Reads open no transaction; the connection is still closed in finally once the
                // DAO has returned its DataSet.
                WorkKindDAO dao = new WorkKindDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键取得一个实体记录
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns>包含一行数据的DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                WorkKindDAO dao = new WorkKindDAO(data);
                // The ArrayList is passed through unchanged; how its values map to key columns is
                // decided by WorkKindDAO.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 得到职称表的所有记录
        /// <summary>
        /// 得到职称表的所有记录
        /// </summary>
        /// <returns>包含表的所有记录的Dataset</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                WorkKindDAO dao = new WorkKindDAO(data);
                // No filtering or checking happens here, so an empty result is returned as is
                // rather than treated as an error.
                return dao.FindAll();
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

    }
}
