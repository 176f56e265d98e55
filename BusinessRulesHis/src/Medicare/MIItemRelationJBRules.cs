/*
 * Exposes create, update, delete, lookup and import operations for the medical-insurance item
 * relation data as a thin layer over MIItemRelationJBDAO. Each public method opens its own
 * connection from DataAccessFactory, hands it to a fresh DAO, and closes the connection in a
 * finally block, so no state is shared between calls. Insert, update and delete run inside a
 * SingleTransaction that commits only after the DAO call returns, and rolls back on failure.
 * Lookups and ImportNewData run without a transaction at this layer. Any exception raised inside
 * the try blocks reaches callers as a LogonException carrying the original message and inner
 * exception.
 */
using System;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using System.Data;
using EntityDAO.His.Medicare;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 医疗保险收费项目与细分类化验,行政事业收费项目的对应关系表
    /// </summary>
    public class MIItemRelationJBRules
    {
        public MIItemRelationJBRules()
        {
        }
        /// <summary>
        /// 插入一条新数据
        /// </summary>
        /// <param name="entityData">医疗保险收费项目与细分类化验,行政事业收费项目的对应关系</param>
        public void insertEntity(DataSet entityData)
        {
            // A new connection is created per call and is never cached, so concurrent calls on one
            // instance do not share a connection.
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            // The transaction wraps the same connection the DAO receives, so every statement the
            // DAO issues belongs to this one commit or rollback.
            SingleTransaction sourceTran = new SingleTransaction(sourceDataAccess);
            sourceTran.Begin();

            try
            {
                // The DAO is built on the transaction's connection. A DAO made on any other
                // connection would write outside the transaction.
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);
                mideuleDAO.insertEntity(entityData);

                // Commit is reached only if the DAO call returns normally. An exception skips it
                // and goes to the rollback below.
                sourceTran.Commit();
            }
            catch (Exception e)
            {
                // Rollback comes before the rethrow so partial writes are undone first. The
                // original exception is kept as the inner exception, and its message is reused.
                sourceTran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The finally block runs after commit, after rollback or while the wrapped
                // exception propagates. Errors from Open or Begin happen before the try and reach
                // the caller unwrapped.
                sourceDataAccess.Close();
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData">医疗保险收费项目与细分类化验,行政事业收费项目的对应关系</param>
        public void updateEntity(DataSet entityData)
        {
            // Same connection, transaction and error pattern as insertEntity, with only the DAO
            // call changed.
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            SingleTransaction sourceTran = new SingleTransaction(sourceDataAccess);
            sourceTran.Begin();

            try
            {
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);
                mideuleDAO.updateEntity(entityData);

                sourceTran.Commit();
            }
            catch (Exception e)
            {
                sourceTran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">医疗保险收费项目与细分类化验,行政事业收费项目的对应关系</param>
        public void deleteEntity(DataSet entityData)
        {
            // Same connection, transaction and error pattern as insertEntity, with the DAO's
            // delete in place of insert.
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            SingleTransaction sourceTran = new SingleTransaction(sourceDataAccess);
            sourceTran.Begin();

            try
            {
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);
                mideuleDAO.deleteEntity(entityData);

                sourceTran.Commit();
            }
            catch (Exception e)
            {
                sourceTran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }

        /// <summary>
        /// 一个表
        /// </summary>
        /// <param name="strKeyValue">key的字符串  用','隔开格式</param>
        /// <returns>医疗保险收费项目与细分类化验,行政事业收费项目的对应关系</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // A read-only lookup, so no transaction is opened. The catch only wraps the exception
            // and has nothing to roll back.
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            try
            {
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);
                // The key object is passed to the DAO unchanged, and this layer does no parsing.
                // The DataSet is produced before the finally block closes the connection.
                return mideuleDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }

        /// <summary>
        /// 一个表
        /// </summary>
        /// <param name="KeyValue">key的数组</param>
        /// <returns>医疗保险收费项目与细分类化验,行政事业收费项目的对应关系</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            try
            {
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);
                // This overload differs from the one above only in passing an ArrayList of keys to
                // the DAO's matching overload.
                return mideuleDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }

        /// <summary>
        ///  一个表
        /// </summary>
        /// <returns>医疗保险收费项目与细分类化验,行政事业收费项目的对应关系</returns>
        public DataSet FindAll()
        {
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            try
            {
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);

                // Returns whatever DataSet the DAO builds. The DataSet is filled before Close runs
                // in the finally block.
                return mideuleDAO.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }

        /// <summary>
        ///  一个表
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll(Int32 clinicType)
        {
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            try
            {
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);

                // clinicType goes to the DAO's filtered FindAll unchanged, and this layer applies
                // no range check.
                return mideuleDAO.FindAll(clinicType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }


        /// <summary>
        /// 通过本院的收费项目Code,获取省会医保收费项目Code
        /// </summary>
        /// <param name="itemid">本院的收费项目Code</param>
        /// <returns></returns>
        public string GetItemIDMed(string itemid)
        {
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            try
            {
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);

                // The returned string comes straight from the DAO. What it holds when no mapping
                // exists is decided there, not here.
                return mideuleDAO.GetItemIDMed(itemid);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }
        /// <summary>
        /// 根据HIS收费项目获取对应省会医保收费项目信息
        /// </summary>
        /// <param name="itemid"></param>
        /// <param name="clinicType"></param>
        /// <returns></returns>
        public string GetItemIDMed(string itemid, int clinicType)
        {
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            try
            {
                MIItemRelationJBDAO mideuleDAO = new MIItemRelationJBDAO(sourceDataAccess);

                // This overload passes clinicType along with itemid, and the DAO's matching
                // overload performs the lookup.
                return mideuleDAO.GetItemIDMed(itemid, clinicType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }
        /// <summary>
        /// 根据新医保数据更新医保收费对应关系表
        /// </summary>
        public void ImportNewData()
        {
            // Unlike the write methods, no SingleTransaction is opened here. Whatever atomicity
            // the import has is left to the DAO.
            IDataAccess sourceDataAccess = DataAccessFactory.instance.CreateDataAccess();
            sourceDataAccess.Open();

            try
            {
                MIItemRelationJBDAO dao = new MIItemRelationJBDAO(sourceDataAccess);
                dao.ImportNewData();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                sourceDataAccess.Close();
            }
        }


    }
}
