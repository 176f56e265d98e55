/*
 * Business-layer wrapper around MIItemRelationYPDAO for the medicare drug mapping data. Every
 * public method takes a new connection from DataAccessFactory, opens it, builds a DAO on that
 * connection, forwards its arguments unchanged, and closes the connection in a finally block.
 * insertEntity, updateEntity and deleteEntity run the DAO call inside a SingleTransaction,
 * committing on success and rolling back on failure. The read, import and audit-state methods
 * start no transaction here. An exception raised inside a try block reaches the caller as a
 * LogonException that carries the original message and the original exception as its inner
 * exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// MIItemRelationYP 的摘要说明。
    /// </summary>
    public class MIItemRelationYPRules
    {
        /// <summary>
        /// The class has no fields to set up, so each method gets its own connection and DAO and
        /// does not depend on earlier calls.
        /// </summary>
        public MIItemRelationYPRules()
        { }


        #region 事务提交保存
        /// <summary>
        /// 生成新的主键并保存记录（可以启动事务）
        /// </summary>
        /// <param name="entityData">包含本表数据的DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets its own connection from the factory's static instance, so separate
            // method calls never share one connection or one transaction.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            // Open is outside the try, so if it fails the exception reaches the caller as thrown,
            // not wrapped in LogonException, and no rollback is attempted.
            dataAccessMgr.Open();
            SingleTransaction transactionMgr = new SingleTransaction(dataAccessMgr);
            // The transaction must begin after Open and on the same dataAccessMgr that the DAO
            // receives next, which places the DAO's insert inside it.
            transactionMgr.Begin();
            try
            {
                // The DAO is handed this connection rather than making its own, which is what puts
                // its statements under transactionMgr.
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                entityDAO.insertEntity(entityData);
                // Commit is reached only if insertEntity returns normally; any exception skips it
                // and goes to the catch.
                transactionMgr.Commit();
            }
            catch (System.Exception e)
            {
                // Rollback runs before the finally block closes the connection. If Rollback itself
                // throws, that exception propagates and the wrapping on the next line is never
                // reached.
                transactionMgr.Rollback();
                // The original exception is kept as the inner exception, so callers can still
                // inspect its type and stack trace through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // The finally block runs after both commit and rollback, so the connection is
                // closed on every path that got past Open.
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 修改记录（可以启动事务）
        /// </summary>
        /// <param name="entityData">包含本表数据的DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            // Same open, begin, DAO call, commit sequence as insertEntity; only the DAO method
            // differs.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            SingleTransaction transactionMgr = new SingleTransaction(dataAccessMgr);
            transactionMgr.Begin();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                // Whatever rows the DAO writes from entityData are committed together here, or all
                // undone by the rollback below.
                entityDAO.updateEntity(entityData);
                transactionMgr.Commit();

            }
            catch (System.Exception e)
            {
                // This undoes any updates the DAO applied before it failed, because they ran on
                // this transaction's connection.
                transactionMgr.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 删除记录（可以启动事务）
        /// </summary>
        /// <param name="entityData">包含本表数据的DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            // Same transactional sequence as insertEntity and updateEntity, applied to deletion.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            SingleTransaction transactionMgr = new SingleTransaction(dataAccessMgr);
            transactionMgr.Begin();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                // If the DAO fails after some deletions, the rollback in the catch restores them.
                entityDAO.deleteEntity(entityData);
                transactionMgr.Commit();
            }
            catch (System.Exception e)
            {
                // Rollback comes before Close for the same reason as in insertEntity.
                transactionMgr.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }
        /// <summary>
        /// 根据主键返回记录集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Reads begin no transaction. The connection is opened, queried once through the DAO
            // and closed.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                // The return expression is evaluated before the finally block runs, so the DataSet
                // is fully returned by the DAO before Close. Being an in-memory ADO.NET object, it
                // stays usable after the connection closes.
                return entityDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception e)
            {
                // No transaction exists here, so there is nothing to roll back; the exception is
                // only wrapped.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 根据主键返回记录集
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This overload passes the ArrayList unchanged to the DAO's matching overload, which
            // decides how each element is used as a key value.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }
        #endregion

        #region  自定义函数
        /// <summary>
        /// 返回药品基础数据记录集
        /// </summary>
        public DataSet FindAll()
        {
            // The unfiltered FindAll. The overload below narrows the same DAO query by clinicType.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FindAll();
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 返回药品基础数据记录集
        /// </summary>
        public DataSet FindAll(int clinicType)
        {
            // clinicType is forwarded as given, with no range check in this layer.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FindAll(clinicType);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 获得国家医保药品（两库）通过HIS药品ID
        /// </summary>
        public string GetItemIDMed(string itemid)
        {
            // The string from the DAO is returned unchanged, so whatever it yields for an unmapped
            // itemid, null or otherwise, reaches the caller as is.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.GetItemIDMed(itemid);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }


        /// <summary>
        /// 获得国家医保药品（两库）通过HIS药品ID
        /// </summary>
        public string GetItemIDMed(string itemid, int clinicType)
        {
            // Same lookup as the one-argument overload, with clinicType passed through to the DAO.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.GetItemIDMed(itemid, clinicType);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 导入国家附件二增加的药品和诊疗
        /// </summary>
        public void ImportNewData()
        {
            // No SingleTransaction is begun here, so whether a failed import leaves partial data
            // depends only on the DAO's own handling.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                entityDAO.ImportNewData();
            }
            catch (System.Exception e)
            {
                // A failure during import is wrapped like every other error in this class; nothing
                // is rolled back at this level.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 返回医保药品信息记录集
        /// </summary>
        public DataSet FindByItemIDMed(int medicareType, string itemidHis)
        {
            // Arguments go to the DAO in the same order, medicareType then itemidHis.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FindByItemIDMed(medicareType, itemidHis);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 返回 医保药品明细记录集
        /// </summary>
        public DataSet FindByItemIDMedAllInfo(int medicareType, string itemidHis)
        {
            // Counterpart of FindByItemIDMed with the same arguments, calling the DAO's AllInfo
            // query instead.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FindByItemIDMedAllInfo(medicareType, itemidHis);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 返回药品明细记录集
        /// </summary>
        public DataSet FindMedInfoByType(int medicareType)
        {
            // Forwards medicareType to the DAO's FindMedInfoByType and returns its DataSet.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FindMedInfoByType(medicareType);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }


        /// <summary>
        /// 返回中草药明细记录集
        /// </summary>
        public DataSet FindMedInfoCodexByType(int medicareType)
        {
            // Paired with FindMedInfoByType, calling the DAO's Codex query with the same
            // medicareType.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FindMedInfoCodexByType(medicareType);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 导入国家附件二增加的药品和诊疗
        /// </summary>
        public void ImportNewData(int medicareType)
        {
            // Overload of ImportNewData that passes medicareType to the DAO. Like the
            // parameterless one, it runs without a transaction here.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                entityDAO.ImportNewData(medicareType);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 导入国家附件五增加的中草药
        /// </summary>
        public void ImportNewCodexData(int medicareType)
        {
            // Calls the DAO's Codex import for the given medicareType, with the same connection
            // handling and no transaction.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                entityDAO.ImportNewCodexData(medicareType);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 获取所有药品对照关系记录集
        /// </summary>
        public DataSet FinAllRelation(int medicareType)
        {
            // Forwards medicareType to FinAllRelation on the DAO and returns the DataSet before
            // the connection closes.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FinAllRelation(medicareType);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }


        /// <summary>
        /// 获取所有药品对照关系记录集
        /// </summary>
        public DataSet FinAllCodexRelation(int medicareType)
        {
            // Same shape as FinAllRelation but calls the DAO's Codex relation query, mirroring the
            // FindMedInfoByType and FindMedInfoCodexByType pairing.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                return entityDAO.FinAllCodexRelation(medicareType);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        /// <summary>
        /// 修改候选关系的状态
        /// </summary>
        public void UpdateAuditingState(string medicareType, string hisNo, string nhNo, string auditingState)
        {
            // medicareType is a string here, while the other methods take an int. It is forwarded
            // as given, with no conversion or validation in this layer.
            IDataAccess dataAccessMgr = DataAccessFactory.instance.CreateDataAccess();
            dataAccessMgr.Open();
            try
            {
                EntityDAO.His.Medicare.MIItemRelationYPDAO entityDAO = new EntityDAO.His.Medicare.MIItemRelationYPDAO(dataAccessMgr);
                // All four strings go straight to the DAO. Because no transaction is started, the
                // state change is not committed or rolled back by this method.
                entityDAO.UpdateAuditingState(medicareType, hisNo, nhNo, auditingState);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                dataAccessMgr.Close();
            }
        }

        #endregion
    }
}
