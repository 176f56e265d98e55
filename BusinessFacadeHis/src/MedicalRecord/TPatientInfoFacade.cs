/*
 * Passes every create, update, delete, save and query request for TPatientInfoData records
 * straight on to TPatientInfoRules and hands back its result unchanged. Each public method builds
 * a new TPatientInfoRules, makes one call with its own arguments, and returns that call's value or
 * nothing. Any exception raised inside that try is caught and rethrown as a LogonException that
 * keeps the original message and holds the original exception as its inner exception. The
 * overloads come in pairs: one without a connection index and one that forwards a nullable
 * otherConnectionStringIndex. The class declares no fields, so calls need no set order and share
 * no state here.
 */
using BusinessRules.His.MedicalRecord;
using EntityData.His.MedicalRecord;
using Sylatro.ExceptionManagement;
using System;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.MedicalRecord
{
    /// <summary>
    /// Sits above TPatientInfoRules and derives from BusinessFacadeBase. Because it holds nothing
    /// itself, one instance can serve any number of calls, in any order.
    /// </summary>
    public  class TPatientInfoFacade : BusinessFacadeBase
    {/// <summary>
        /// 插入一条新的记录到数据库中
        /// </summary>
        /// <param name="entity">要进行写入操作的实体</param>
        /// <returns>此实体的主键值</returns>
        public int Insert(TPatientInfoData entity)
        {
            // The try wraps both the TPatientInfoRules constructor and the call. A failure while
            // building the rules object is therefore wrapped the same way as a failure in Insert.
            try
            {
                // A fresh rules object is created for every call and dropped when the method
                // returns. The facade keeps none between calls.
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The int comes straight from the rules layer with no check or change. The XML
                // comment above describes it as the new record's key value.
                int insertResult = TPatientInfoRules.Insert(entity);
                return insertResult;
            }
            catch (Exception err)
            {
                // Every exception type is caught, including one that is already a LogonException,
                // so callers get a LogonException. Its Message copies err.Message, and its
                // InnerException keeps the original type and stack trace for diagnosis.
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 插入一条新的记录到数据库中
        /// </summary>
        /// <param name="entity">要进行写入操作的实体</param>
        /// <returns>此实体的主键值</returns>
        public int Insert(TPatientInfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // otherConnectionStringIndex is handed on exactly as given, null included. How an
                // index picks a connection, and what null means, is decided in TPatientInfoRules,
                // not here.
                int insertResult = TPatientInfoRules.Insert(entity, otherConnectionStringIndex);
                return insertResult;
            }
            catch (Exception err)
            {
                // The wrapping matches the one-argument overload, so callers handle the same
                // exception type whichever overload they use.
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 插入新的记录到数据库中
        /// </summary>
        /// <param name="list">要进行写入操作的实体</param>
        public void Insert(EntityList<TPatientInfoData> list)
        {
            try
            {
                // The list overloads return nothing, so a caller learns of success only from the
                // absence of a LogonException.
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();;
                // The whole list goes to the rules layer in one call. The facade neither loops
                // over entries nor opens a transaction of its own. What happens on an empty list,
                // or on a failure partway through, is left to TPatientInfoRules.Insert.
                TPatientInfoRules.Insert(list);
            }
            catch (Exception err)
            {
                // A failure on any entry surfaces as one LogonException for the whole call.
                // Nothing here reports which entry failed.
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 插入新的记录到数据库中
        /// </summary>
        /// <param name="list">要进行写入操作的实体</param>
        public void Insert(EntityList<TPatientInfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules(); ;
                // Same as the one-argument list insert, with the connection index passed along. A
                // null index is forwarded rather than replaced by a default.
                TPatientInfoRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 更新数据库中的一条记录
        /// </summary>
        /// <param name="entity">要更新为指定内容的实体对象</param>
        public int Update(TPatientInfoData entity)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The update result is returned untouched. The facade treats no value, zero
                // included, as an error, so callers must inspect the number themselves.
                int updateResult = TPatientInfoRules.Update(entity);
                return updateResult;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 更新数据库中的一条记录
        /// </summary>
        /// <param name="entity">要更新为指定内容的实体对象</param>
        public int Update(TPatientInfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The entity and index go through unchanged. Which connection receives the update
                // is decided by the rules layer.
                int updateResult = TPatientInfoRules.Update(entity, otherConnectionStringIndex);
                return updateResult;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 更新数据库中的多行记录
        /// </summary>
        /// <param name="list">要更新为指定内容的实体对象</param>
        public void Update(EntityList<TPatientInfoData> list)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The list is passed whole to the rules layer, and this overload returns no
                // per-row result. A caller cannot tell from here how many rows changed.
                TPatientInfoRules.Update(list);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 更新数据库中的多行记录
        /// </summary>
        /// <param name="list">要更新为指定内容的实体对象</param>
        public void Update(EntityList<TPatientInfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The connection index travels with the list. Every entity in the list goes
                // through the single call made with that one index.
                TPatientInfoRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 根据实体对象包含的主键值删除数据库中的记录
        /// </summary>
        /// <param name="diagnoseid">要删除的对象的主键值</param>
        public int Delete(string diagnoseid)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // diagnoseid is the key string. Null or empty values are not checked here and
                // reach TPatientInfoRules.Delete as given.
                int deleteResult = TPatientInfoRules.Delete(diagnoseid);
                // The int from the rules layer is returned without being compared to anything. A
                // result of zero does not raise an exception at this level.
                return deleteResult;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据实体对象包含的主键值删除数据库中的记录
        /// </summary>
        /// <param name="diagnoseid">要删除的对象的主键值</param>
        public int Delete(string diagnoseid, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Identical key handling to the one-argument Delete, plus the forwarded connection
                // index.
                int deleteResult = TPatientInfoRules.Delete(diagnoseid, otherConnectionStringIndex);
                return deleteResult;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据实体对象包含的主键值删除数据库中的记录
        /// </summary>
        /// <param name="entity">要删除的对象</param>
        public int Delete(TPatientInfoData entity)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // When deleting by entity, the rules layer reads the key from the object, as the
                // XML comment describes. A null entity is not intercepted before the call.
                int deleteResult = TPatientInfoRules.Delete(entity);
                return deleteResult;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据实体对象包含的主键值删除数据库中的记录
        /// </summary>
        /// <param name="entity">要删除的对象</param>
        public int Delete(TPatientInfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The entity and connection index are forwarded together. The returned int is
                // passed back as received.
                int deleteResult = TPatientInfoRules.Delete(entity, otherConnectionStringIndex);
                return deleteResult;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 根据实体对象包含的主键值删除数据库中的记录
        /// </summary>
        /// <param name="list">要删除的对象列表</param>
        public void Delete(EntityList<TPatientInfoData> list)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The whole list is deleted through one rules call. Only an exception signals
                // failure, because no count is returned.
                TPatientInfoRules.Delete(list);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 根据实体对象包含的主键值删除数据库中的记录
        /// </summary>
        /// <param name="list">要删除的对象列表</param>
        public void Delete(EntityList<TPatientInfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The list delete with a connection index. The single index applies to the whole
                // call.
                TPatientInfoRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 在数据库中保存一条新记录或者更新一条已经存在的记录
        /// </summary>
        /// <param name="entity">实体对象</param>
        public void Save(TPatientInfoData entity)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The choice between inserting and updating is made entirely inside
                // TPatientInfoRules.Save. This method does no lookup of its own, and since it
                // returns void the caller cannot tell which path was taken.
                TPatientInfoRules.Save(entity);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 在数据库中保存一条新记录或者更新一条已经存在的记录
        /// </summary>
        /// <param name="entity">实体对象</param>
        public void Save(TPatientInfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Same insert-or-update delegation, with the connection index forwarded unchanged.
                TPatientInfoRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 在数据库中插入多行记录或者更新多行已经存在的记录
        /// </summary>
        /// <param name="list">实体对象</param>
        public void Save(EntityList<TPatientInfoData> list)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The list is saved through one rules call. The per-entity choice between insert
                // and update happens in the rules layer.
                TPatientInfoRules.Save(list);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 在数据库中插入多行记录或者更新多行已经存在的记录
        /// </summary>
        /// <param name="list">实体对象</param>
        public void Save(EntityList<TPatientInfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The list save with the connection index passed through as given.
                TPatientInfoRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的所有的实体
        /// </summary>
        /// <returns>所有 TPatientInfoData 的实体的列表或者空列表</returns>
        public EntityList<TPatientInfoData> GetAll()
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The list is returned as the rules layer built it. The XML comment promises an
                // empty list when no rows exist, but no null check is made here.
                EntityList<TPatientInfoData> list = TPatientInfoRules.GetAll();
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的所有的实体
        /// </summary>
        /// <returns>所有 TPatientInfoData 的实体的列表或者空列表</returns>
        public EntityList<TPatientInfoData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Reads every record through the indexed connection choice. The list is returned
                // without filtering or copying.
                EntityList<TPatientInfoData> list = TPatientInfoRules.GetAll(otherConnectionStringIndex);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的所有的实体
        /// </summary>
        /// <returns>所有 TPatientInfoData 的实体的列表或者空列表</returns>
        public EntityList<TPatientInfoData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // isOrderBy and context are forwarded without being read here. How they shape the
                // ordering of the returned list is defined in TPatientInfoRules.
                EntityList<TPatientInfoData> list = TPatientInfoRules.GetAll(isOrderBy, context);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的所有的实体
        /// </summary>
        /// <returns>所有 TPatientInfoData 的实体的列表或者空列表</returns>
        public EntityList<TPatientInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Combines the isOrderBy/context pair with a connection index, and forwards all
                // three arguments in order.
                EntityList<TPatientInfoData> list = TPatientInfoRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的所有的实体
        /// </summary>
        /// <returns>所有 TPatientInfoData 的实体的列表或者空列表</returns>
        public EntityList<TPatientInfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // orderBy and sqlText are passed as raw strings with no alteration. Their expected
                // syntax and effect are set by the rules layer.
                EntityList<TPatientInfoData> list = TPatientInfoRules.GetAll(orderBy, sqlText);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的所有的实体
        /// </summary>
        /// <returns>所有 TPatientInfoData 的实体的列表或者空列表</returns>
        public EntityList<TPatientInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The string-based ordering overload, plus the connection index. The facade adds
                // nothing to the query.
                EntityList<TPatientInfoData> list = TPatientInfoRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的指定条件的实体
        /// </summary>
        /// <param name="whereClause">SQL 检索语句</param>
        /// <returns>一组实体数组或者空数组</returns>
        public EntityList<TPatientInfoData> Get(string whereClause)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // whereClause travels unchanged to TPatientInfoRules.Get. The facade builds no SQL
                // itself, so a null or empty clause reaches the rules layer as is.
                EntityList<TPatientInfoData> list = TPatientInfoRules.Get(whereClause);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的指定条件的实体
        /// </summary>
        /// <param name="whereClause">SQL 检索语句</param>
        /// <returns>一组实体数组或者空数组</returns>
        public EntityList<TPatientInfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The filtered query, with the connection index forwarded. The result list is
                // returned as received.
                EntityList<TPatientInfoData> list = TPatientInfoRules.Get(whereClause, otherConnectionStringIndex);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的指定条件的实体
        /// </summary>
        /// <param name="whereClause">SQL 检索语句</param>
        /// <returns>一组实体数组或者空数组</returns>
        public EntityList<TPatientInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Applies the where clause together with the isOrderBy/context ordering pair, all
                // handed over in one call.
                EntityList<TPatientInfoData> list = TPatientInfoRules.Get(whereClause, isOrderBy, context);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的指定条件的实体
        /// </summary>
        /// <param name="whereClause">SQL 检索语句</param>
        /// <returns>一组实体数组或者空数组</returns>
        public EntityList<TPatientInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Filter, ordering pair and connection index go to the rules layer in the same
                // order as declared here.
                EntityList<TPatientInfoData> list = TPatientInfoRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的指定条件的实体
        /// </summary>
        /// <param name="whereClause">SQL 检索语句</param>
        /// <returns>一组实体数组或者空数组</returns>
        public EntityList<TPatientInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Combines the filter with the orderBy and sqlText strings. None of the three is
                // inspected before the call.
                EntityList<TPatientInfoData> list = TPatientInfoRules.Get(whereClause, orderBy, sqlText);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 检索某个表的指定条件的实体
        /// </summary>
        /// <param name="whereClause">SQL 检索语句</param>
        /// <returns>一组实体数组或者空数组</returns>
        public EntityList<TPatientInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The most general query overload: filter, ordering string, sqlText and connection
                // index, all forwarded unchanged.
                EntityList<TPatientInfoData> list = TPatientInfoRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
                return list;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 根据TPatientInfoData的主键的检索的实体
        /// </summary>
        public TPatientInfoData GetByPrimaryKey(string diagnoseid)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The entity is returned as received. Whatever the rules layer yields for a key
                // with no matching record reaches the caller unchanged, because this method adds
                // no check.
                TPatientInfoData entity = TPatientInfoRules.GetByPrimaryKey(diagnoseid);
                return entity;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 根据TPatientInfoData的主键的检索的实体
        /// </summary>
        public TPatientInfoData GetByPrimaryKey(string diagnoseid, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Key lookup on the chosen connection. A null index is forwarded rather than
                // defaulted here.
                TPatientInfoData entity = TPatientInfoRules.GetByPrimaryKey(diagnoseid, otherConnectionStringIndex);
                return entity;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据TPatientInfoData的主键的检索的实体
        /// </summary>
        public TPatientInfoData GetByPrimaryKey(string diagnoseid, string sqlText)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // The extra sqlText string goes along with the key. Its use in the lookup is
                // decided by TPatientInfoRules.GetByPrimaryKey.
                TPatientInfoData entity = TPatientInfoRules.GetByPrimaryKey(diagnoseid, sqlText);
                return entity;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据TPatientInfoData的主键的检索的实体
        /// </summary>
        public TPatientInfoData GetByPrimaryKey(string diagnoseid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                TPatientInfoRules TPatientInfoRules = new TPatientInfoRules();
                // Key, sqlText and connection index are forwarded together.
                TPatientInfoData entity = TPatientInfoRules.GetByPrimaryKey(diagnoseid, sqlText, otherConnectionStringIndex);
                return entity;
            }
            catch (Exception err)
            {
                // Like every other method here, a failure in the lookup reaches the caller only as
                // a LogonException wrapping the original error.
                throw new LogonException(err.Message, err);
            }
        }



    }
}
