/*
 * Gives callers the full set of operations on patient record entities: single and batch insert,
 * update, delete and save, listing with optional filter, ordering and query text, primary-key
 * lookup, lookups by inpatient id and admission count, and record workflow steps such as lock,
 * unlock, signature, submit, archive and return. Each method builds a new EPatientpadrecordRules
 * object, calls the rules method of the same name with the same arguments, and returns its result
 * unchanged. Most operations come in pairs, one of which also takes a nullable connection index
 * that is passed straight through. No state is kept between calls. Any exception is rethrown as a
 * LogonException that wraps the original.
 */
using System;
using EntityData.His;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    ///  类   名：EPatientpadrecord_EMRFacade.cs
    ///  摘   要：病人病历门面层
    ///  当前版本：1.0
    ///  完成日期：2008/09/21
    ///  修改日期：2008/09/21
    /// </summary>
    public class EPatientpadrecord_EMRFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 新增 EPatientpadrecord
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <returns></returns>
        public int Insert(EntityData.His.EMRPAD.EPatientpadrecordData entity)
        {
            // Putting the whole body in the try makes failures in both the constructor and the
            // call come back in the same wrapped form.
            try
            {
                // The variable is typed as the IEPatientpadrecordRules interface, so only
                // interface members can be called. Switching to another implementation means
                // changing only this construction line in each method.
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The int result comes from the rules layer untouched; the facade gives it no
                // meaning of its own.
                return ePatientpadrecordRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // The original exception becomes the inner exception, so its type and stack trace
                // can still be read from the LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 新增 EPatientpadrecord
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public int Insert(EntityData.His.EMRPAD.EPatientpadrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The nullable index goes through exactly as received, including null. The facade
                // never puts in a default value of its own.
                return ePatientpadrecordRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 批量新增 EntityList表类
        /// </summary>
        /// <param name="list">批量数据实体</param>
        public void Insert(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // A batch insert returns nothing, so a failure shows up only as an exception. The
                // facade opens no transaction of its own around the batch.
                ePatientpadrecordRules.Insert(list); 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量新增 EntityList表类
        /// </summary>
        /// <param name="list">批量数据实体</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void Insert(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Same as the batch insert above, except that the connection index is forwarded as
                // well.
                ePatientpadrecordRules.Insert(list, otherConnectionStringIndex); 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新 EPatientpadrecord
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <returns></returns>
        public int Update(EntityData.His.EMRPAD.EPatientpadrecordData entity)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // As with Insert, the int returned by the rules layer is passed back with no check
                // or change.
                return ePatientpadrecordRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新 EPatientpadrecord
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public int Update(EntityData.His.EMRPAD.EPatientpadrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The connection index reaches the rules Update unchanged, so whatever database it
                // picks is decided entirely below this layer.
                return ePatientpadrecordRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量更新 EntityList表类
        /// </summary>
        /// <param name="list">批量数据实体</param>
        public void Update(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The whole list goes to the rules layer in one call, and nothing here loops over
                // it, counts it or checks it.
                ePatientpadrecordRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量更新 EntityList表类
        /// </summary>
        /// <param name="list">批量数据实体</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void Update(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Batch update with the connection index forwarded; as in the other batch methods,
                // no result is returned.
                ePatientpadrecordRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键删除 EPatientpadrecord
        /// </summary>
        /// <param name="padrecordno">病历编号</param>
        /// <returns></returns>
        public int Delete(string padrecordno)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The record number string is the only key passed, so this overload deletes by key
                // without needing a loaded entity.
                return ePatientpadrecordRules.Delete(padrecordno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键删除 EPatientpadrecord
        /// </summary>
        /// <param name="padrecordno">病历编号</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public int Delete(string padrecordno, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Key-based delete with the connection index forwarded unchanged.
                return ePatientpadrecordRules.Delete(padrecordno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除 EPatientpadrecord
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <returns></returns>
        public int Delete(EntityData.His.EMRPAD.EPatientpadrecordData entity)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Here the whole entity is passed, and the rules layer decides which of its values
                // identify the row to delete.
                return ePatientpadrecordRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除 EPatientpadrecord
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public int Delete(EntityData.His.EMRPAD.EPatientpadrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Entity-based delete that also forwards the connection index.
                return ePatientpadrecordRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量删除 EntityList表类
        /// </summary>
        /// <param name="list">批量数据实体</param>
        public void Delete(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Batch delete returns void, unlike the single-entity overloads, which return an
                // int.
                ePatientpadrecordRules.Delete(list); 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量删除 EntityList表类
        /// </summary>
        /// <param name="list">批量数据实体</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void Delete(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Batch delete that also forwards the connection index.
                ePatientpadrecordRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存 EPatientpadrecord
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        public void Save(EntityData.His.EMRPAD.EPatientpadrecordData entity)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Save returns nothing, so a caller cannot tell from the result whether a row was
                // inserted or updated.
                ePatientpadrecordRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存 EPatientpadrecord
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void Save(EntityData.His.EMRPAD.EPatientpadrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Single-entity save with the connection index passed straight through.
                ePatientpadrecordRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 批量保存 EntityList表类
        /// </summary>
        /// <param name="list">批量数据实体</param>
        public void Save(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The list goes to the rules Save as one call. Any split into inserts and updates
                // happens below this layer.
                ePatientpadrecordRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量保存 EntityList表类
        /// </summary>
        /// <param name="list">批量数据实体</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void Save(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Batch save with the connection index forwarded.
                ePatientpadrecordRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到所有 EPatientpadrecord
        /// </summary>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetAll()
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The list built by the rules layer is returned as is, and nothing here filters or
                // trims it.
                return ePatientpadrecordRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Unfiltered listing that reads through the given connection index.
                return ePatientpadrecordRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="isOrderBy">是否排序。true是，false否</param>
        /// <param name="context">排序条件</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // A bool first argument selects this overload over the string-string one below, so
                // the flag and the ordering text cannot be mixed up at compile time.
                return ePatientpadrecordRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="isOrderBy">是否排序。true是，false否</param>
        /// <param name="context">排序条件</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Sorted listing with the connection index forwarded.
                return ePatientpadrecordRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Both strings reach the rules layer exactly as given. Here the first one is the
                // ordering and the second the query text, which is the reverse of the filter-first
                // order used by the Get overloads.
                return ePatientpadrecordRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">查询语句</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Adds the connection index to the ordering and query-text form of GetAll.
                return ePatientpadrecordRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询条件得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> Get(string whereClause)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The filter text goes to the rules layer unchanged; this method does not build or
                // change any SQL.
                return ePatientpadrecordRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询条件得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Filtered query that reads through the given connection index.
                return ePatientpadrecordRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询条件得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序。true是，false否</param>
        /// <param name="context">排序条件</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Filter text first, then the sorting flag and ordering text, all passed on in the
                // same order.
                return ePatientpadrecordRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询条件得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序。true是，false否</param>
        /// <param name="context">排序条件</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Filtered and sorted query with the connection index added last.
                return ePatientpadrecordRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询条件得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Three strings with the filter first; because all three are strings, swapping
                // them compiles without error, so argument order matters.
                return ePatientpadrecordRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询条件得到所有 EPatientpadrecord
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="sqlText">查询语句</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The fullest query form: filter, ordering, query text and connection index, all
                // forwarded as given.
                return ePatientpadrecordRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据关键字得到主键，如果存在该实体类则返回实体，否则返回null
        /// </summary>
        /// <param name="padrecordno">病历编号</param>
        /// <returns></returns>
        public EntityData.His.EMRPAD.EPatientpadrecordData GetByPrimaryKey(string padrecordno)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // A record that is not found does not raise an error here, so only real failures
                // reach the catch and get wrapped.
                return ePatientpadrecordRules.GetByPrimaryKey(padrecordno);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据关键字得到主键，如果存在该实体类则返回实体，否则返回null
        /// </summary>
        /// <param name="padrecordno">病历编号</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityData.His.EMRPAD.EPatientpadrecordData GetByPrimaryKey(string padrecordno, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // A call such as GetByPrimaryKey(no, null) does not compile, because null fits
                // both this int? overload and the string overload below. Callers have to pass a
                // typed null.
                return ePatientpadrecordRules.GetByPrimaryKey(padrecordno, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据关键字和查询语句得到主键，如果存在该实体类则返回实体，否则返回null
        /// </summary>
        /// <param name="padrecordno">病历编号</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns></returns>
        public EntityData.His.EMRPAD.EPatientpadrecordData GetByPrimaryKey(string padrecordno, string sqlText)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The second argument here is query text, not a connection index; this is the
                // overload chosen whenever a string is passed.
                return ePatientpadrecordRules.GetByPrimaryKey(padrecordno, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据关键字和查询语句得到主键，如果存在该实体类则返回实体，否则返回null
        /// </summary>
        /// <param name="padrecordno">病历编号</param>
        /// <param name="sqlText">查询语句</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityData.His.EMRPAD.EPatientpadrecordData GetByPrimaryKey(string padrecordno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Key lookup with both query text and connection index, forwarded in that order.
                return ePatientpadrecordRules.GetByPrimaryKey(padrecordno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号和住院次数得到病人病历
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetPatientPadRecordByInhosidAndInhostimes(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // There is no overload without the index for this lookup, so callers have to give
                // one or pass null explicitly.
                return ePatientpadrecordRules.GetPatientPadRecordByInhosidAndInhostimes(inhosid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号、住院次数和病历名称编号得到病人病历
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="padnameid">病历名称编号</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetPatientPadRecordByInhosidInhostimesAndPadnameid(string inhosid, int inhostimes, string padnameid, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Narrows the inpatient-id and admission-count lookup by an extra record name id;
                // all four values go through unchanged.
                return ePatientpadrecordRules.GetPatientPadRecordByInhosidInhostimesAndPadnameid(inhosid, inhostimes, padnameid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 锁定病历
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <param name="lockoperatorid">锁定人编号</param>
        /// <param name="endoperatorcomputerip">操作电脑IP</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void LockPad(ref EntityData.His.EMRPAD.EPatientpadrecordData entity, string lockoperatorid, string endoperatorcomputerip, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Because the entity is passed by ref, the rules layer can replace the caller's
                // reference outright, and remoting copies ref arguments back to the caller when
                // the call returns.
                ePatientpadrecordRules.LockPad(ref entity, lockoperatorid, endoperatorcomputerip, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 解锁病历
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void UnLockPad(ref EntityData.His.EMRPAD.EPatientpadrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Also by ref, so after unlocking, the caller's variable holds whatever entity the
                // rules layer left in it.
                ePatientpadrecordRules.UnLockPad(ref entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键更新最后操作人信息
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <param name="endoperatorid">最后操作人编号</param>
        /// <param name="endoperatorcomputerip">操作电脑IP</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void UpdateEndOperatorInfoByPrimaryKey(ref EntityData.His.EMRPAD.EPatientpadrecordData entity, string endoperatorid, string endoperatorcomputerip, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The operator id and computer address are forwarded next to the by-ref entity, so
                // the caller's copy can pick up the values written by the rules layer.
                ePatientpadrecordRules.UpdateEndOperatorInfoByPrimaryKey(ref entity, endoperatorid, endoperatorcomputerip, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 签名病历
        /// </summary>
        /// <param name="entity">EPatientpadrecord 实体类</param>
        /// <param name="operatorid">操作人编号</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void Signature(ref EntityData.His.EMRPAD.EPatientpadrecordData entity, string operatorid, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Signing works on the by-ref entity, so changes made by the rules layer come back
                // in the caller's variable.
                ePatientpadrecordRules.Signature(ref entity, operatorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 批量提交病历
        /// </summary>
        /// <param name="list">批量数据实体</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void SubmitCase(EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Submits a whole list in one rules call, and the facade adds no per-item
                // handling.
                ePatientpadrecordRules.SubmitCase(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 是否存在未提交的病历
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public bool HasPadNotSubmit(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // A false result comes only from the rules layer. A failure during the check is
                // not turned into false but comes out as the wrapped exception.
                return ePatientpadrecordRules.HasPadNotSubmit(inhosid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号和住院次数提交病历
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void SubmitPadByInhosidAndInhostimes(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Submission is keyed by inpatient id and admission count, so the caller passes no
                // entity list for this form.
                ePatientpadrecordRules.SubmitPadByInhosidAndInhostimes(inhosid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号和住院次数签名病历
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="errorMessage">错误信息</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public bool SignaturePadByInhosidAndInhostimes(string inhosid, int inhostimes, ref string errorMessage, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Results arrive by two routes: the bool return and the ref message string, which
                // the rules layer can read as well as overwrite. Thrown errors are a third route
                // and arrive wrapped.
                return ePatientpadrecordRules.SignaturePadByInhosidAndInhostimes(inhosid, inhostimes, ref errorMessage, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 验证病历是否已签名
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public bool ValidatePadIsSignature(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The signature check returns a bool and has no message parameter, unlike the
                // signing method above.
                return ePatientpadrecordRules.ValidatePadIsSignature(inhosid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号和住院次数归档病历
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void PigeonholePadByInhosidAndInhostimes(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Keyed by inpatient id and admission count like the submit and sign methods, with
                // no return value.
                ePatientpadrecordRules.PigeonholePadByInhosidAndInhostimes(inhosid, inhostimes, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号和住院次数退回病历
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="eMessageData">消息实体类</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        public void UntreadPadByInhosidAndInhostimes(string inhosid, int inhostimes, EntityData.His.EMRPAD.EMessageData eMessageData, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // The message entity is forwarded as given and is not checked here, so any use of
                // it happens in the rules layer.
                ePatientpadrecordRules.UntreadPadByInhosidAndInhostimes(inhosid, inhostimes, eMessageData, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据住院号、病历状态和病人状态得到病人病历
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostimes">住院次数</param>
        /// <param name="padstate">病历状态</param>
        /// <param name="isinhos">是否在院</param>
        /// <param name="otherConnectionStringIndex">连接索引，subkjk连接为3</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.EPatientpadrecordData> GetPatientPadRecordByInhosidAndPadStateAndPatientState(string inhosid, int inhostimes, string padstate, bool isinhos, int? otherConnectionStringIndex)
        {
            try
            {
                IEPatientpadrecordRules ePatientpadrecordRules = new EPatientpadrecordRules();
                // Filters by record state and in-hospital flag as well as inpatient id and
                // admission count, and returns the rules list unchanged.
                return ePatientpadrecordRules.GetPatientPadRecordByInhosidAndPadStateAndPatientState(inhosid, inhostimes, padstate, isinhos, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // Same wrapping as the rest of the class: the original exception's message is
                // copied and the exception itself is kept as the inner one.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
