/*
 * Exposes create, update, delete, save and query operations for ENewpadqualityctrlDetailData
 * records, and every public method is a thin pass-through to the business rules layer. Each call
 * builds a fresh ENewpadqualityctrlDetailRules instance inside a try block, forwards its arguments
 * unchanged, and returns whatever the rules object returns. Any exception, whether raised by the
 * constructor or by the call, is rethrown as a LogonException that keeps the original message and
 * holds the original exception as its inner exception. The class declares no fields, so no state
 * carries over between calls and no call order is required. Most operations come in pairs, where
 * the second overload adds an otherConnectionStringIndex that is handed on as-is to select the
 * database connection.
 */
using System;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;
using BusinessRules.His.ErpPad;
using IBusinessRules.His.ErpPad;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ErpPad
{
    /// <summary>
    /// 类名：ENewpadqualityctrlDetailFacade
    /// </summary>
    public class ENewpadqualityctrlDetailFacade : BusinessFacadeBase
    {
        #region - 新增 -
        /// <summary>
        /// 新增的方法扩展
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>返回状态码:－2:数据库连接错误;－1数据库源中已存在相同的记录;1数据库源中没有相同的记录，则插入记录</returns>
        public int Insert(ENewpadqualityctrlDetailData entity)
        {
            // The try opens before the rules object is created, so a failure in the
            // ENewpadqualityctrlDetailRules constructor is wrapped the same way as a failure in
            // Insert itself.
            try
            {
                // A new rules instance is made per call and never cached on the facade, so two
                // calls, even concurrent ones, never share a rules object.
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The status code comes back from the rules layer untouched. If a duplicate is
                // reported by returning -1, the caller gets that value as a return and not as an
                // exception; only thrown exceptions are converted here.
                return rules.Insert(entity);
            }
            catch (Exception err)
            {
                
                // Catches every exception type, including an existing LogonException, which then
                // ends up nested one level deeper. err.Message is copied to the new exception and
                // err is kept as InnerException, so the original stack trace can still be reached.
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 新增的方法扩展
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>返回状态码:－2:数据库连接错误;－1数据库源中已存在相同的记录;1数据库源中没有相同的记录，则插入记录</returns>
        public int Insert(ENewpadqualityctrlDetailData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The index is passed through even when it is null. This overload does not fall
                // back to the one-argument Insert, so how a null index is treated depends on the
                // rules layer's two-argument Insert.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 基类的新增方法
        /// </summary>
        /// <param name="list">实体类集合</param>
        public void Insert(EntityList<ENewpadqualityctrlDetailData> list)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // A bulk insert of the whole EntityList with no return value, so per-row outcomes
                // are not visible here and a failure surfaces only as an exception. Whether rows
                // before a failing one stay inserted is whatever the rules layer does.
                rules.Insert(list);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 基类的新增方法
        /// </summary>
        /// <param name="list">实体类集合</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        public void Insert(EntityList<ENewpadqualityctrlDetailData> list, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The same bulk insert against the connection chosen by
                // otherConnectionStringIndex; the list and the index go on in the declared order.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region - 修改 -
        /// <summary>
        /// 修改的方法扩展
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>返回状态码:－2:数据库连接错误;－1数据库源中不存在相应的记录;1成功</returns>
        public int Update(ENewpadqualityctrlDetailData entity)
        {
           try
           {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Returns the rules layer's status for the single-entity update. The facade does
                // not turn -1 or -2 into exceptions, so callers must check the number themselves.
                return rules.Update(entity);
           }
           catch (Exception err)
           {
               throw new LogonException(err.Message, err);
           }
        }
        /// <summary>
        /// 修改的方法扩展
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>返回状态码:－2:数据库连接错误;－1数据库源中不存在相应的记录;1成功</returns>
        public int Update(ENewpadqualityctrlDetailData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Forwards the entity and the connection index together in the same order, and
                // returns the rules layer's status as-is.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 基类的修改方法
        /// </summary>
        /// <param name="list">实体类集合</param>
        public void Update(EntityList<ENewpadqualityctrlDetailData> list)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Unlike the single-entity overload, no status code comes back, so a row that was
                // not found cannot be told apart from a success at this level.
                rules.Update(list);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 基类的修改方法
        /// </summary>
        /// <param name="list">实体类集合</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        public void Update(EntityList<ENewpadqualityctrlDetailData> list, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The list update against the chosen connection; like the one-argument list form,
                // it reports failure only by throwing.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region - 删除 -
        /// <summary>
        /// 删除的方法扩展
        /// </summary>
        /// <param name="qdetailid">主键值</param>
        /// <returns>返回状态码:－2:数据库连接错误;－1数据库源中不存在相应的记录;1成功</returns>
        public int Delete(string qdetailid)
        {
           try
           {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // qdetailid is forwarded verbatim. The facade does no trimming and no null or
                // empty check on it before the rules layer sees it.
                return rules.Delete(qdetailid);
           }
           catch (Exception err)
           {
               throw new LogonException(err.Message, err);
           }
        }
        /// <summary>
        /// 删除的方法扩展
        /// </summary>
        /// <param name="qdetailid">主键值</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>返回状态码:－2:数据库连接错误;－1数据库源中不存在相应的记录;1成功</returns>
        public int Delete(string qdetailid, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The keyed delete against the database selected by otherConnectionStringIndex,
                // returning the same status codes as the one-argument form.
                return rules.Delete(qdetailid, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 删除的方法扩展
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>返回状态码:－2:数据库连接错误;－1数据库源中不存在相应的记录;1成功</returns>
        public int Delete(ENewpadqualityctrlDetailData entity)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Delete by entity. The rules layer receives the whole
                // ENewpadqualityctrlDetailData, so which field identifies the row to remove is
                // decided there and not by this facade.
                return rules.Delete(entity);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 删除的方法扩展
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>返回状态码:－2:数据库连接错误;－1数据库源中不存在相应的记录;1成功</returns>
        public int Delete(ENewpadqualityctrlDetailData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The entity-based delete with an explicit connection index, with both forwarded
                // unchanged.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 基类的删除方法
        /// </summary>
        /// <param name="list">实体类集合</param>
        public void Delete(EntityList<ENewpadqualityctrlDetailData> list)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // A bulk delete of every entity in the list. Nothing is returned, so callers learn
                // nothing about rows that were already missing.
                rules.Delete(list);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 基类的删除方法
        /// </summary>
        /// <param name="list">实体类集合</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        public void Delete(EntityList<ENewpadqualityctrlDetailData> list, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The list delete routed to the connection chosen by otherConnectionStringIndex.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region - 修改 - 新增 -
        /// <summary>
        /// 修改 新增
        /// </summary>
        /// <param name="entity">实体类</param>
        public void Save(ENewpadqualityctrlDetailData entity)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The choice between updating and inserting this entity is made inside rules.Save;
                // the facade only forwards the entity and returns nothing.
                rules.Save(entity);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 修改 新增
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        public void Save(ENewpadqualityctrlDetailData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Save with an explicit connection index. As with the other void methods here,
                // only an exception signals that the save failed.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 修改 新增
        /// </summary>
        /// <param name="list">实体类</param>
        public void Save(EntityList<ENewpadqualityctrlDetailData> list)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The list form of Save; each entity's insert-or-update decision is left to the
                // rules layer.
                rules.Save(list);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 修改 新增
        /// </summary>
        /// <param name="list">实体类</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        public void Save(EntityList<ENewpadqualityctrlDetailData> list, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The list Save against the database selected by otherConnectionStringIndex.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region - 查询所有 -
        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> GetAll()
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Returns the rules layer's collection object directly, with no copy, filtering or
                // sorting added on the way out.
                return rules.GetAll();
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> GetAll(Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The same unfiltered read, but taken from the connection chosen by
                // otherConnectionStringIndex.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <param name="isOrderBy">是否排序 - False 默认 - 使用指定的排序方式 - True 不排序，根据主键</param>
        /// <param name="context">排序操作 上下文</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // isOrderBy and context are forwarded as a pair in the declared order. Their
                // meaning is applied entirely by the rules layer.
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <param name="isOrderBy">是否排序 - False 默认 - 使用指定的排序方式 - True 不排序，根据主键</param>
        /// <param name="context">排序操作 上下文</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The ordered read-all against a chosen connection, with all three arguments
                // passed on unchanged.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // orderBy comes before sqlText here and the call keeps that order. Both are
                // strings, so swapping them would still compile but would send the sort text where
                // the query is expected.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">查询语句</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Forwards the orderBy, sqlText and connection index in that order, and returns
                // the rules layer's list unchanged.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }


        #endregion

        #region - 条件查询 -
        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">sql语句</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // whereClause is SQL text handed straight to the rules layer; the facade neither
                // parses nor alters it.
                return rules.Get(whereClause);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">sql语句</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The filtered query against the database selected by otherConnectionStringIndex.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">sql语句</param>
        /// <param name="isOrderBy">是否排序 - False 默认 - 使用指定的排序方式 - True 不排序，根据主键</param>
        /// <param name="context">排序操作 上下文</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Adds the ordering pair to the filtered query. The three values keep their
                // declared positions when forwarded.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">sql语句</param>
        /// <param name="isOrderBy">是否排序 - False 默认 - 使用指定的排序方式 - True 不排序，根据主键</param>
        /// <param name="context">排序操作 上下文</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The filtered, ordered query on a chosen connection, with all four arguments
                // passed on in order.
                return rules.Get(whereClause, isOrderBy, context,otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">sql语句</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="sqlText">sql语句 多表联合查询等情况</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The argument order here is whereClause, orderBy, sqlText, unlike GetAll's
                // orderBy, sqlText. Each overload forwards in its own declared order, so callers
                // must match the signature they call.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="whereClause">sql语句</param>
        /// <param name="orderBy">排序方式</param>
        /// <param name="sqlText">sql语句 多表联合查询等情况</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>实体类集合</returns>
        public EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The same three-string query routed through otherConnectionStringIndex.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        #endregion

        #region - 主键查询 -

        /// <summary>
        /// 主键查询
        /// </summary>
        /// <param name="qdetailid">多个主键之间用逗号连接</param>
        /// <returns>实体类</returns>
        public ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Returns a single entity. What comes back when no row matches is decided by the
                // rules layer, because the facade adds no null check.
                return rules.GetByPrimaryKey(qdetailid);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 主键查询
        /// </summary>
        /// <param name="qdetailid">多个主键之间用逗号连接</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>实体类</returns>
        public ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The primary-key lookup against the chosen connection, with the key string
                // forwarded untouched.
                return rules.GetByPrimaryKey(qdetailid, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="qdetailid">主键</param>
        /// <param name="sqlText">多个表连接的视图</param>
        /// <returns>实体类</returns>
        public ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, string sqlText)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The second string is sqlText, the view or join used for the lookup, and not
                // another key. Both arguments go on unchanged.
                return rules.GetByPrimaryKey(qdetailid, sqlText);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="qdetailid">主键</param>
        /// <param name="sqlText">多个表连接的视图</param>
        /// <param name="otherConnectionStringIndex">连接数据库库的索引</param>
        /// <returns>实体类</returns>
        public ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // The view-based key lookup on the database selected by
                // otherConnectionStringIndex.
                return rules.GetByPrimaryKey(qdetailid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="KeyValue">主键值,多个主键值用逗号隔开</param>
        /// <returns>实体类数据集</returns>
        public EntityList<ENewpadqualityctrlDetailData> FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                // Here the variable is typed as the concrete ENewpadqualityctrlDetailRules rather
                // than IENewpadqualityctrlDetailRules, so the call binds to the class's own
                // FindByPrimaryKey.
                ENewpadqualityctrlDetailRules rule = new ENewpadqualityctrlDetailRules();
                // KeyValue is an untyped ArrayList forwarded unchanged, so its element types and
                // layout are whatever the rules layer expects.
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception err)
            {
               
                throw new LogonException(err.Message, err);
            }
        }
        #endregion

        #region - 扩展 -
        /// <summary>
        /// 扩展查询方法，查询质控登记表
        /// </summary>
        public System.Data.DataSet GetQuilityContrlDetialReportData(string strCondition)
        {
            try
            {
                // The extension methods also use the concrete rules type, so they call members of
                // ENewpadqualityctrlDetailRules directly.
                ENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // strCondition is forwarded as-is. The result is a raw DataSet rather than an
                // EntityList, so callers read its tables and columns by name.
                return rules.GetQuilityContrlDetialReportData(strCondition);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 修改子表检测状态
        /// </summary>
        public void UpdateStatus(System.Data.DataSet entity)
        {
            try
            {
                ENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Takes a DataSet named entity rather than an ENewpadqualityctrlDetailData. It
                // goes to rules.UpdateStatus unchanged and nothing is returned, so only an
                // exception signals failure.
                rules.UpdateStatus(entity);
            }
            catch (Exception err)
            {
                
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 获取通过首检的数量
        /// </summary>
        public int GetQuilityContrlDetialReportNum(string strCondition)
        {
            try
            {
                ENewpadqualityctrlDetailRules rules = new ENewpadqualityctrlDetailRules();
                // Returns the count computed by the rules layer for strCondition without adjusting
                // it.
                return rules.GetQuilityContrlDetialReportNum(strCondition);
            }
            catch (Exception err)
            {
                // As everywhere in this class, the failure surfaces as a LogonException whatever
                // its original type, so callers must look at InnerException to tell failures
                // apart.
                throw new LogonException(err.Message, err);
            }
        }
        #endregion
    }
}
